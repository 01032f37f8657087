/*
 * Passes a color and a value to an optional sprite and slider set in the inspector, and skips any
 * reference that is unassigned.
 */
using UnityEngine;

public class UIGaugeCtrl : CachingMonoBehaviour
{
    [SerializeField] protected UISlider _uiSlider = null;
    [SerializeField] protected UISprite _uiSprite = null;

    public virtual void SetColor( Color color )
    {
        if( _uiSprite != null ) {
            _uiSprite.color = color;
        }
    }

    public virtual void SetValue( float value )
    {
        if( _uiSlider != null )
        {
            _uiSlider.value = value;
        }
    }
}
