/*
 * Base component for skill targets that answers tag checks through CompareTag, against the Player,
 * Monster, Object and Account tags or any given tag. GetChar returns null unless a subclass
 * overrides it.
 */
using UnityEngine;

public class Char_Skill_Object : CachingMonoBehaviour
{
	protected const string c_tagPlayer = "Player";
	protected const string c_tagMonster = "Monster";
	protected const string c_tagObject = "Object";
	protected const string c_tagAccount = "Account";

	private bool checkTag(string ckTag)
	{
		return CompareTag(ckTag);
	}

	public bool IsPlayerTag()
	{
		return checkTag(c_tagPlayer);
	}

	public bool IsMonsterTag()
	{
		return checkTag(c_tagMonster);
	}

	public bool IsObjectTag()
	{
		return checkTag(c_tagObject);
	}

	public bool IsAccountTag()
	{
		return checkTag(c_tagAccount);
	}

	public bool IsSameTag(string ckTag)
	{
		return checkTag(ckTag);
	}

	public virtual Char GetChar()
	{
		return null;
	}
}
