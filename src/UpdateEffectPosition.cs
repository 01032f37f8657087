/*
 * Moves its GameObject every frame to a position computed by EffectManager.GetEffectPos, from the
 * order type, offset and characters given to Init. Update does nothing until Init has run. The
 * object destroys itself once GetEffectPos returns the origin.
 */
using System;
using UnityEngine;

public class UpdateEffectPosition : MonoBehaviour {
    private Vector3ex vEffectOrderPos = new Vector3ex();
    private EffectManager.ORDERTYPE eEffectOrderType;
    private Char MyChar;
    private Char TargetChar;
    private Vector3 MyCharPos;
    private bool bInitEffectPosition;

    public void Init(EffectManager.ORDERTYPE orderType, Vector3ex orderPos, Char myChar, Char targetChar) {
        this.eEffectOrderType = orderType;
        this.vEffectOrderPos = orderPos;
        this.MyChar = myChar;
        // This is a snapshot taken at Init, so later movement of myChar does not change the stored
        // value.
        this.MyCharPos = myChar.cachingTR.position;
        this.TargetChar = targetChar;
        this.bInitEffectPosition = true;
    }

    private void Update() {
        if (this.bInitEffectPosition) {
            Vector3 vector = Vector3.zero;
            // The transform takes the position written into vector through ref; the return value
            // is only checked as an end signal.
            Vector3 effectPos = EffectManager.GetEffectPos(ref vector, this.eEffectOrderType, (Vector3)this.vEffectOrderPos, this.MyChar, this.TargetChar, this.MyCharPos);
            // A returned position at the origin, within float tolerance, ends the effect.
            if (Mathf.Approximately(Vector3.Distance(effectPos, Vector3.zero), 0f)) {
                this.bInitEffectPosition = false;
                UnityEngine.Object.Destroy(base.gameObject);
            }
            base.transform.position = vector;
        }
    }
}
