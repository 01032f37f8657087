/*
 * A CachingMonoBehaviour component whose Awake and Show methods do nothing.
 */
using UnityEngine;

public class SpellMagicDispelled : CachingMonoBehaviour {
    private void Awake() {
    }

    public void Show() {
    }
}
