using System.Collections.Generic;
using Def;
using UnityEngine;
using Xunit;

// MonoSingleton and the destroying form of DicDeleteAllToKeyInt work on the engine's live objects.
[Collection("Engine")]
public class BaseClassTests
{
	class Probe : MonoSingleton<Probe>
	{
	}

	class AreaProbe : Skill_Area_Main
	{
		public void Place(SkillObject effect, Weapon_Area area)
		{
			SetAreaPosition(effect, area);
		}
	}

	// instance makes the object once; a second copy added later destroys itself at the end of the frame.
	[Fact]
	public void MonoSingletonKeepsOneLiveInstance()
	{
		UnityEngine.Engine.Reset();
		Probe first = Probe.instance;
		Assert.Equal("Probe", first.gameObject.name);
		Assert.Same(first, Probe.instance);

		Probe duplicate = new GameObject("duplicate").AddComponent<Probe>();
		Assert.True(duplicate != null);
		UnityEngine.Engine.Step();
		Assert.True(duplicate == null);
		Assert.Same(first, Probe.instance);
		Assert.True(first != null);
		UnityEngine.Engine.Reset();
	}

	// Destroyed on quit, instance is null instead of a new object; the next singleton that wakes clears the quit.
	[Fact]
	public void MonoSingletonIsNullOnceDestroyedOnQuit()
	{
		UnityEngine.Engine.Reset();
		Assert.True(Probe.instance != null);
		UnityEngine.Engine.Shutdown();
		Assert.Null(Probe.instance);

		Probe woken = new GameObject("again").AddComponent<Probe>();
		Assert.Same(woken, Probe.instance);
		UnityEngine.Engine.Reset();
		Assert.True(Probe.instance != null);
		UnityEngine.Engine.Reset();
	}

	// Thousands separators from 1000 on; the minus sign stays; the signed form adds '+' above 0 only.
	[Fact]
	public void NumbersGetCommasAndSign()
	{
		Assert.Equal("0", Util.ConvNumberToStringWithComma(0));
		Assert.Equal("999", Util.ConvNumberToStringWithComma(999));
		Assert.Equal("1,000", Util.ConvNumberToStringWithComma(1000));
		Assert.Equal("-1,234,567", Util.ConvNumberToStringWithComma(-1234567));
		Assert.Equal("+1,234", Util.ConvNumberToStringWithSignAndComma(1234));
		Assert.Equal("0", Util.ConvNumberToStringWithSignAndComma(0));
		Assert.Equal("-1", Util.ConvNumberToStringWithSignAndComma(-1));
	}

	// The unit steps up at 1024, one decimal at most.
	[Fact]
	public void ByteSizeStepsUpAt1024()
	{
		Assert.Equal("1023 B", Util.ConvertByteToSize(1023));
		Assert.Equal("1 KB", Util.ConvertByteToSize(1024));
		Assert.Equal("1.5 MB", Util.ConvertByteToSize(1572864));
		Assert.Equal("2 GB", Util.ConvertByteToSize(2L * 1024 * 1024 * 1024));
	}

	// The ref forms drop the caller's field; the others empty in place; list values are emptied unless told not to.
	[Fact]
	public void DeleteAllEmptiesAndRefFormsDrop()
	{
		List<int> kept = new List<int> { 1, 2 };
		Util.ListDeleteAll(kept);
		Assert.Empty(kept);
		List<int> dropped = new List<int> { 1 };
		Util.ListDeleteAll(ref dropped);
		Assert.Null(dropped);
		Dictionary<string, int> dic = new Dictionary<string, int> { { "a", 1 } };
		Util.DicDeleteAll(ref dic);
		Assert.Null(dic);
		Util.ListDeleteAll<int>(null);

		List<int> inner = new List<int> { 7 };
		Dictionary<byte, List<int>> byByte = new Dictionary<byte, List<int>> { { 1, inner } };
		Util.DicDeleteAllToKeyByte(byByte);
		Assert.Empty(byByte);
		Assert.Empty(inner);

		List<int> shared = new List<int> { 7 };
		Dictionary<int, List<int>> byInt = new Dictionary<int, List<int>> { { 1, shared } };
		Util.DicDeleteAllToKeyIntList(byInt, false);
		Assert.Empty(byInt);
		Assert.Single(shared);
		byInt[1] = shared;
		Util.DicDeleteAllToKeyIntList(byInt, true);
		Assert.Empty(shared);
	}

	// With bDeleteValue the GameObject of each value goes at the end of the frame; without, the objects stay.
	[Fact]
	public void DicDeleteAllToKeyIntDestroysValuesOnlyWhenAsked()
	{
		UnityEngine.Engine.Reset();
		Transform kept = new GameObject("kept").transform;
		GameObject gone = new GameObject("gone");
		Transform goneByComponent = new GameObject("goneByComponent").transform;
		Dictionary<int, Transform> panels = new Dictionary<int, Transform> { { 1, kept } };
		Util.DicDeleteAllToKeyInt(panels, false);
		Dictionary<int, Object> objects = new Dictionary<int, Object> { { 1, gone }, { 2, goneByComponent } };
		Util.DicDeleteAllToKeyInt(objects, true);
		Assert.Empty(panels);
		Assert.Empty(objects);
		UnityEngine.Engine.Step();
		Assert.True(kept != null);
		Assert.True(gone == null);
		Assert.True(goneByComponent == null);
		UnityEngine.Engine.Reset();
	}

	// Slot 0 is open at once, slot 1 at +1, slot 2 at +3, slot 3 at +6; never more than the unit's slots.
	[Fact]
	public void OpenSkillCountFollowsEnhance()
	{
		Assert.Equal(1, ValCheck.GetOpenSkillCount(0, 4));
		Assert.Equal(2, ValCheck.GetOpenSkillCount(1, 4));
		Assert.Equal(2, ValCheck.GetOpenSkillCount(2, 4));
		Assert.Equal(3, ValCheck.GetOpenSkillCount(5, 4));
		Assert.Equal(4, ValCheck.GetOpenSkillCount(6, 4));
		Assert.Equal(4, ValCheck.GetOpenSkillCount(11, 4));
		Assert.Equal(2, ValCheck.GetOpenSkillCount(11, 2));
		Assert.Equal(0, ValCheck.GetOpenSkillCount(11, 0));
	}

	// Only the enhances that open a slot name one (Info_Char.GetSkillPIDByEnhance gives no skill for -1).
	[Fact]
	public void SlotOpenedByEnhanceOnlyAtItsStep()
	{
		Assert.Equal(-1, ValCheck.GetOpenSkillSlotIndexByEnhance(0));
		Assert.Equal(1, ValCheck.GetOpenSkillSlotIndexByEnhance(1));
		Assert.Equal(-1, ValCheck.GetOpenSkillSlotIndexByEnhance(2));
		Assert.Equal(2, ValCheck.GetOpenSkillSlotIndexByEnhance(3));
		Assert.Equal(3, ValCheck.GetOpenSkillSlotIndexByEnhance(6));
		Assert.Equal(-1, ValCheck.GetOpenSkillSlotIndexByEnhance(7));
	}

	// Five stars is full: evolving stops there and more stars are capped to five.
	[Fact]
	public void EvolutionIsFullAtFive()
	{
		Assert.False(ValCheck.IsFullEvolution(4));
		Assert.True(ValCheck.IsFullEvolution(5));
		Assert.True(ValCheck.IsEnableEvolutionMore(4));
		Assert.False(ValCheck.IsEnableEvolutionMore(5));
		byte over = 6, top = 5, none = 0;
		ValCheck.AdjustEvolution(ref over);
		ValCheck.AdjustEvolution(ref top);
		ValCheck.AdjustEvolution(ref none);
		Assert.Equal(5, over);
		Assert.Equal(5, top);
		Assert.Equal(0, none);
	}

	// Units and spells stop at +11.
	[Fact]
	public void EnhanceIsFullAtEleven()
	{
		Assert.False(ValCheck.IsCharFullEnhance(10));
		Assert.True(ValCheck.IsCharFullEnhance(11));
		Assert.True(ValCheck.IsCharEnableEnhanceMore(10));
		Assert.False(ValCheck.IsCharEnableEnhanceMore(11));
		Assert.False(ValCheck.IsSpellFullEnhance(10));
		Assert.True(ValCheck.IsSpellFullEnhance(11));
	}

	// The event panel's per-second pass goes on over the methods it started with when one is removed mid-pass, and the
	// next passes run only the methods still registered.
	[Fact]
	public void EventPanelSecondRefreshGoesOnWhenAMethodIsRemovedMidPass()
	{
		UnityEngine.Engine.Reset();
		UI_Event_Panel panel = new GameObject("Event").AddComponent<UI_Event_Panel>();
		int first = 0, second = 0;
		UI_Event_Panel.SecondsRefreshMethod a = () => first++;
		panel.AddSecondRefreshMethod(a);
		panel.AddSecondRefreshMethod(() => second++);
		panel.StartCoroutine("SecondRefresh");
		Assert.Equal(1, first);
		panel.RemoveSecondRefreshMethod(a);
		for (int i = 0; i < 45; i++)
		{
			UnityEngine.Engine.Step();
		}
		Assert.Equal(1, first);
		Assert.Equal(2, second);
		UnityEngine.Engine.Reset();
	}

	// An area laid at a set point by a caster facing left mirrors its x offset; its y offset still lifts it.
	[Fact]
	public void AreaAtASetPointMirrorsOnlyItsXOffset()
	{
		UnityEngine.Engine.Reset();
		AreaProbe skill = new GameObject("skill").AddComponent<AreaProbe>();
		skill.nSkillNum = 1;
		skill._TargetPos_ = new Vector3(100f, 50f, 0f);
		skill.Area_Info = new Info_Skill.cSkill_Area { iAreaStartPosition_Type = (int)Info_Skill.eSkill_Area_StartPositionType.SET_POS, vecTargetPos = new Vector2(30f, 20f) };
		Weapon_Area area = new GameObject("area").AddComponent<Weapon_Area>();
		area._fCasterFlip_ = -1f;
		skill.Place(area, area);
		Assert.Equal(new Vector3(70f, 70f, 0f), area.transform.position);
		UnityEngine.Engine.Reset();
	}
}
