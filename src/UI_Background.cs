/*
 * Declares a panel with no members of its own, so all of its behavior comes from PanelBase.
 */
using DG.Tweening;
using UnityEngine;

public class UI_Background : PanelBase
{
}
