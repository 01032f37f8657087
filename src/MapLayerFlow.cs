/*
 * Each physics step, shifts this object's local x left by camera velocity times _moveSpeed times
 * fixedDeltaTime, skipping the step when any factor is zero; for example, 10 times 0.5 times 0.02
 * moves it 0.1.
 */
using UnityEngine;

/// <summary> 전진 흐름에 따른 배경 이동에 처리 </summary>
public class MapLayerFlow : CachingMonoBehaviour
{
    [SerializeField]
    private float _moveSpeed;	// 이동 속도.

    void FixedUpdate()
    {
        if (_moveSpeed == 0f)
            return;

        float velocity = CameraEffector.GetCameraVelocity();
        if (velocity == 0f)
            return;
        float move = velocity * _moveSpeed * Time.fixedDeltaTime;
        if (move == 0f)
            return;

        Transform tr = this.cachingTR;
        Vector3 pos = tr.localPosition;
        pos.x -= move;
        tr.localPosition = pos;
    }
}
