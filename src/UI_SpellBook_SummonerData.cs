/*
 * Builds and holds spell-book data for the player's summoner cards, outside any MonoBehaviour.
 * InitSummonerList wraps each card from GetSummonerCardList in a SummonerSpellData, stored both in
 * a dictionary by card PID and in a list kept in that order, then selects the deck's current
 * summoner. SetCurrSummoner and the training reply both go through getInfos, which turns training
 * experience into a class entry, a class name string and the next spell to open. InitSummonerList
 * must run before SetCurrSummoner, which reads the dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_SpellBook_SummonerData
{
	/// <summary>
	/// Per-card data: the card, its summoner master row (which stays null if TryGetSummoner fails),
	/// and its master spell list.
	/// </summary>
	public class SummonerSpellData
	{
		public readonly int iCard_PID;
		public readonly long nCard_UID;
		public readonly PlayerMyCharInfo infoMyCard;
		public readonly Info_Char.Master_SummonerChar masterSummonerRef;
		private List<Info_Spell.Master_Spell> _lstSpell;

		public SummonerSpellData(PlayerMyCharInfo infoCard)
		{
			this.iCard_PID = infoCard.iCard_PID;
			this.nCard_UID = infoCard.nCard_UID;
			this.infoMyCard = infoCard;

			MonoSingleton<Info_Manager>.instance.Char.TryGetSummoner(this.iCard_PID, out this.masterSummonerRef);
			this._lstSpell = MonoSingleton<Info_Manager>.instance.Spell.GetSpellList(this.iCard_PID);
		}

		public List<Info_Spell.Master_Spell> lstSpell { get { return this._lstSpell; } }

		public string GetSummonerClassName(Info_Spell.ESUMMON_GRADE eSummonGrade)
		{
			return (this.masterSummonerRef == null) ? string.Empty : this.masterSummonerRef.GetSummonerClassName(eSummonGrade);
		}
		public List<Info_Spell.Master_Spell> Recv_Rpy_Spell_Inprint()
		{
			// Sorts through a ref parameter, so the stored list may be replaced; the returned list
			// is the one now held.
			MonoSingleton<Info_Manager>.instance.Spell.SortSpellList(this.iCard_PID, ref this._lstSpell);
			return this._lstSpell;
		}
	}


	/// <summary>
	/// Lookup by card PID; the list beside it holds the same objects in display order.
	/// </summary>
	private Dictionary<int, SummonerSpellData> _dicSummonerSpell;
	private List<SummonerSpellData> _lstSummonerSpell;
	private SummonerSpellData _currSummonerData;

	private int _iCurrSummonExp;
	private int _iCurrSummonLevel;
	private Info_Spell.Master_SummonExp _infoSummonExp;
	private Info_Spell.Master_Spell _infoNextOpenSpell;
	private string _strSummonerClassName = string.Empty;

	public List<SummonerSpellData> lstSummonerSpell { get { return this._lstSummonerSpell; } }
	public int iCurrSummonerCardPID { get { return this._currSummonerData == null ? 0 : this._currSummonerData.iCard_PID; } }
	public long nCurrSummonerCardUID { get { return this._currSummonerData == null ? 0L : this._currSummonerData.nCard_UID; } }

	public int iSummonTrainExp { get { return this._iCurrSummonExp; } }
	public string summonerClassName { get { return this._strSummonerClassName; } }
	public Info_Spell.Master_SummonExp infoSummonExp { get { return this._infoSummonExp; } }
	public Info_Spell.Master_Spell infoNextOpenSpell { get { return this._infoNextOpenSpell; } }

	/// <summary>
	/// Releases the data and nulls the caller's reference; a null reference is ignored.
	/// </summary>
	public static void Destroy(ref UI_SpellBook_SummonerData td)
	{
		if (td != null)
		{
			td.doDestroy();
			td = null;
		}
	}
	private void doDestroy()
	{
		Util.DicDeleteAll(ref this._dicSummonerSpell);
		if (this._lstSummonerSpell != null)
		{
			this._lstSummonerSpell.Clear();
			this._lstSummonerSpell = null;
		}

		this._infoSummonExp = null;
		this._infoNextOpenSpell = null;
	}

	/// <summary>
	/// Resets the selection state only; the summoner dictionary and list stay.
	/// </summary>
	public void Clear()
	{
		this._currSummonerData = null;
		this._iCurrSummonExp = 0;
		this._iCurrSummonLevel = 0;
		this._strSummonerClassName = string.Empty;

		this._infoSummonExp = null;
		this._infoNextOpenSpell = null;
	}

	public void InitSummonerList()
	{
		this._dicSummonerSpell = new Dictionary<int, SummonerSpellData>();
		this._lstSummonerSpell = new List<SummonerSpellData>();

		List<PlayerMyCharInfo> lstMyFirst8CardList = MonoSingleton<Info_Manager>.instance.Card.GetSummonerCardList();
		foreach (PlayerMyCharInfo infoCard in lstMyFirst8CardList)
		{
			SummonerSpellData td = new SummonerSpellData(infoCard);
			// Dictionary.Add throws if a second card has the same PID.
			this._dicSummonerSpell.Add(infoCard.iCard_PID, td);
			this._lstSummonerSpell.Add(td);
		}

		int iCard_PID = MonoSingleton<Info_Manager>.instance.Deck.CurrentSummoner.PID;
		this.SetCurrSummoner(iCard_PID);
	}

	public bool SetCurrSummoner(int iCard_PID)
	{
		// 초기화
		this.Clear();

		// An unknown PID leaves no summoner selected and returns false, with all selection fields
		// already cleared.
		if (this._dicSummonerSpell.TryGetValue(iCard_PID, out this._currSummonerData) == false)
		{
			return false;
		}

		return this.getInfos(this._currSummonerData.infoMyCard.iSummonTrainExp);
	}

	public List<Info_Spell.Master_Spell> GetSpellList()
	{
		return this._currSummonerData == null ? null : this._currSummonerData.lstSpell;
	}

	private bool getInfos(int iSumExp)
	{
		this._iCurrSummonExp = iSumExp;

		// Class info is looked up again only when none is cached or the experience passes the
		// cached entry's end exp. For example, with an end of 500, 480 keeps the cached entry and
		// 520 fetches a new one.
		if (this._infoSummonExp == null || this._iCurrSummonExp > this._infoSummonExp.iCom_EndExp)
		{
			if (MonoSingleton<Info_Manager>.instance.Spell.TryGetSummonerClassInfo(
				this._iCurrSummonExp,
				out this._infoSummonExp))
			{
				int iCurrSumLevel = this._infoSummonExp.iSumLevel;

				// The name (level, the Spell28 string, then the class name) is rebuilt only when
				// the level rises. Because SetCurrSummoner's Clear sets the level to 0, a new
				// selection rebuilds it for any positive level.
				if (this._iCurrSummonLevel < iCurrSumLevel)
				{
					this._strSummonerClassName = string.Format("{0}{1} {2}",
						this._infoSummonExp.iSumLevel,
						MonoSingleton<Info_Manager>.instance.String.GetString("Spell28"),
						(this._currSummonerData == null) ? string.Empty : this._currSummonerData.GetSummonerClassName(_infoSummonExp.eSummonGrade));
				}

				// The cached next spell is replaced when none is held or it is already open at the
				// new level.
				if (this._infoNextOpenSpell == null || this._infoNextOpenSpell.IsEnableOpen(iCurrSumLevel) == true)
				{
					// 자리가 비었으면 놓쳤을 수 있으니 갱신
					MonoSingleton<Info_Manager>.instance.Spell.TryGetNextOpenSpell(this.iCurrSummonerCardPID, iCurrSumLevel, out this._infoNextOpenSpell);
				}
				this._iCurrSummonLevel = iCurrSumLevel;
			}
			else
			{
				this._infoNextOpenSpell = null;
			}
		}
		// Returns whether class info is held after the update.
		return this._infoSummonExp != null;
	}

	public void Send_Req_Spell_Train(byte reqType)
	{
		Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Spell_Train(this.nCurrSummonerCardUID, reqType);
	}
	public bool Recv_Rpy_Spell_Train(int iSumExp)
	{
		return this.getInfos(iSumExp);
	}

	public List<Info_Spell.Master_Spell> Recv_Rpy_Spell_Inprint()
	{
		return this._currSummonerData == null ? null : this._currSummonerData.Recv_Rpy_Spell_Inprint();
	}
}
