/*
 * Button variant of the object tag that adds no members and inherits everything from MLObjectTag.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MLButtonTag : MLObjectTag {
}
