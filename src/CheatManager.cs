/*
 * Declares an empty CheatManager singleton component with no members of its own.
 */
using UnityEngine;
using BrivaFen;

public class CheatManager : MonoSingleton<CheatManager> 
{
}
