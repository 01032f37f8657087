/*
 * Eases a slider gauge down to a lower value along a sine quarter curve, while a rise only resets
 * the stored values and stops the animation. OnChangeValue chooses between starting the drop,
 * retargeting it mid-run, or resetting, and retargetValue restarts the coroutine from the current
 * eased value. calcCurrValue advances the shared angle each frame, and Co_DecUpdate writes the
 * result to the slider until the target is reached, then deactivates.
 */
using UnityEngine;
using System.Collections;

public class UIGaugeDecEfx : UIGaugeCtrl
{
    /// <summary>
    /// Sine reaches 1 at this angle, so the ease lands exactly on the target.
    /// </summary>
    private const float c_radianMax = Mathf.PI/2;
    [SerializeField] private float _decSpeed = 1.5f;
    private float _toValue;
    private float _fromValue;
    private float _currValue;
    private float _diffValue;
    private float _currRadian;

    private void Awake()
    {
        SetActive( false );
    }

    public override void SetColor( Color col )
    {
        base.SetColor(col);
        if( _uiSlider != null ) {
            _uiSlider.alpha = col.a;
        }
    }

    public void OnChangeValue( float toValue )
    {
        if(_uiSlider == null) {
            return;
        }

        bool isAct = IsActive();
        if( toValue < _toValue )
        {
            //下げる。
            if(isAct) {
                retargetValue(toValue);
            }
            else
            {
                SetActive( true );
                if( activeInHierarchy )
                {
                    //現在の値起点で下げていく。
                    setTargetValue( toValue );
                    StartCoroutine( Co_DecUpdate() );
                }
                else
                {
                    // A coroutine cannot start while the object is inactive in the hierarchy, so
                    // the effect is switched back off.
                    SetActive( false );
                }
            }
        }
        else if( toValue < _currValue && isAct ) 
        {
            retargetValue(toValue);
        }
        else
        {
            //増える。 or 下げてる途中で増えると⇒処理なし。
            _toValue = _fromValue = _currValue = toValue;
            if(isAct) {
                SetActive(false);
            }
        }
    }

    private void retargetValue(float toValue)
    {
        calcCurrValue();
        // The new run starts from the value shown mid-animation, so the bar does not jump back.
        setTargetValue( _currValue, toValue );
        StopAllCoroutines();
        StartCoroutine( Co_DecUpdate() );
    }

    private void setTargetValue( float toValue )
    {
        setTargetValue( _toValue, toValue );
        _currValue = _fromValue;
    }
    
    private void setTargetValue( float fromValue, float toValue )
    {
        _fromValue = fromValue;
        _toValue = toValue;
        _diffValue = _toValue - _fromValue;
        _currRadian = 0f;
    }

    private void calcCurrValue()
    {
        // With _decSpeed 1.5, the angle reaches π/2 (about 1.571) after about 1.05 seconds.
        _currRadian += _decSpeed*Time.deltaTime;
        if( _currRadian < c_radianMax )
        {
            float param = Mathf.Sin( _currRadian );
            _currValue = _fromValue + _diffValue*param;
        }
        else
        {
            _currRadian = c_radianMax;
            _currValue = _toValue;
        }
    }

    private IEnumerator Co_DecUpdate()
    {
        do
        {
            _uiSlider.value = _currValue;
            yield return null;
            calcCurrValue();
        }
        while( _currValue > _toValue );
        
        SetActive( false );
    }
}
