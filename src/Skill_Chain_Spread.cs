/*
 * Adds nothing, so it chains exactly as Skill_Chain does.
 */
using UnityEngine;

public class Skill_Chain_Spread : Skill_Chain
{

}
