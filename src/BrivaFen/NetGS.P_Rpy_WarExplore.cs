/*
 * Logs each decoded server reply, then hands it to NetManager_GS. Every public handler writes the
 * reply's scalar fields as one line through SendLogMessage and walks each list in the reply, one
 * line per element. It then passes the reply and its common header, with a fixed number of its
 * own, to the matching Recv_ method on the NetManager_GS singleton. Logging always runs first, so
 * anything thrown while formatting skips the hand-off. The catch logs through SendLogErrorMessage,
 * and every handler returns true either way. The handlers read no fields of the class and share
 * nothing beyond the logging calls and the singleton.
 */
using UnityEngine;
using Nettention.Proud;
using System;

namespace BrivaFen
{
	public partial class NetGS : MonoSingleton <NetGS>
	{
		# region Receive 투기장


		/// <summary>
		/// Logs the matched user's summary, then one line per character in lstWarMatchChar, then
		/// forwards. True is returned on both the normal and the exception path, so the caller
		/// cannot tell from the result whether forwarding happened.
		/// </summary>
		public bool P_Rpy_War_MatchUser( HostID remote, RmiContext rmiContext , _CommonHeader Hd, Rpy_War_MatchUser rpy )
		{

			try
			{
				string strWriteData = "Rpy_War_MatchUser도착,로그확인";

				// Every field goes through ToString(), so a null strName or a null lstWarMatchChar
				// throws a NullReferenceException here, and the catch below runs instead of the
				// forward.
				strWriteData = "byRet:"+rpy.byRet.ToString()+ ",byWarMatch_Step:"+rpy.sWarMatchUser.byWarMatch_Step.ToString()
								+ ",lUser_UID:"+rpy.sWarMatchUser.lUser_UID.ToString()+ ",strName:"+rpy.sWarMatchUser.strName.ToString()
								+ ",iExp:"+rpy.sWarMatchUser.iExp.ToString()+ ",Char.Count:"+rpy.sWarMatchUser.lstWarMatchChar.Count
								+ ",iCharIconPID:"+rpy.sWarMatchUser.iCharIconPID.ToString()+ ",iFrameIconPID:"+rpy.sWarMatchUser.iFrameIconPID.ToString();

				SendLogMessage(strWriteData);

				// Count is read once before the loop. For an empty list the body never runs and
				// only the summary line is logged. Each line carries an "[i/count]" prefix, so
				// three characters log "[0/3]", "[1/3]" and "[2/3]".
				int iCharCount = rpy.sWarMatchUser.lstWarMatchChar.Count;
				for(int i=0;i < iCharCount ; i++)
				{
					strWriteData = "["+i.ToString()+"/"+iCharCount.ToString()+
						"]iChar_PID:"+rpy.sWarMatchUser.lstWarMatchChar[i].iChar_PID.ToString()+
							",iExp:"+rpy.sWarMatchUser.lstWarMatchChar[i].iExp.ToString()+

							",byEvolution:"+rpy.sWarMatchUser.lstWarMatchChar[i].byEvolution.ToString()+
							",byEnhance:"+rpy.sWarMatchUser.lstWarMatchChar[i].byEnhance.ToString()+

							",iHP:"+rpy.sWarMatchUser.lstWarMatchChar[i].sMatchChar_State.iHP.ToString()+
							",iEnergy:"+rpy.sWarMatchUser.lstWarMatchChar[i].sMatchChar_State.iEnergy.ToString();

					SendLogMessage(strWriteData);

				}

				// Reached only after every log line was written without throwing. The third
				// argument is this handler's own fixed number, passed along with the reply and
				// header.
				Singleton<NetManager_GS>.instance.Recv_Rpy_War_MatchUser(rpy, Hd, 6033);
				return true;
			}
			catch (System.Exception e)
			{
				// The exception's full text is logged and swallowed. Nothing is rethrown and the
				// reply is not forwarded.
				string strWriteData = "### P_Rpy_War_MatchUser catch! e : " + e.ToString();
				SendLogErrorMessage(strWriteData);
			}

			// Reached only through the catch, yet it returns the same true as the success path.
			return true;

		}
		/// <summary>
		/// Logs the result and deck type, then every card with its three nested lists, then the
		/// spell list and both guild buff lists, in that order, and finally forwards the reply.
		/// </summary>
		public bool P_Rpy_War_Start( HostID remote, RmiContext rmiContext , _CommonHeader Hd, Rpy_War_Start rpy )
		{		
			try
			{
				string strWriteData = "Rpy_War_Start도착,로그확인";
				strWriteData = "byRet:" + rpy.byRet.ToString()
					+"byDeckType:" + rpy.byDeckType.ToString();
				SendLogMessage(strWriteData);

				// Each card gets one summary line with its three nested list counts, then one line
				// per artifact PID, per enhance point and per skill level. A card with 2
				// artifacts, 2 enhance points and 3 skill levels therefore produces 1 + 2 + 2 + 3
				// = 8 lines.
				int iMatchUser_CardListCnt = rpy.lstMatchUser_CardList.Count;
				for(int i=0; i < iMatchUser_CardListCnt; ++i)
				{
					SCard sCard = rpy.lstMatchUser_CardList[i];

					strWriteData = "["+i.ToString()+"/"+iMatchUser_CardListCnt.ToString()+
						"]카드,UID:"+sCard.lCard_UID.ToString()+
						",PID:"+sCard.iChar_PID.ToString()+
						",byCharType:"+sCard.byCharType.ToString()+
						",iDeckInfo:"+sCard.iDeckInfo.ToString()+
						",iDeckLocationInfo:"+sCard.iDeckLocationInfo.ToString()+
						",byEvolution:"+sCard.byEvolution.ToString()+
						",byEnhance:"+sCard.byEnhance.ToString()+
						",iExp:"+sCard.iExp.ToString()+
						",아티팩트cnt:"+sCard.list_Artifact_PID.Count.ToString()+
						",아티팩트강화포인트cnt:"+sCard.list_Artifact_EnhancePoint.Count.ToString()+
						",스킬레벨cnt:"+sCard.list_Skill_Level.Count.ToString()+
						",iSummonTrainExp:"+sCard.iSummonTrainExp.ToString()+
						",byTrainDeckPos:"+sCard.byTrainDeckPos.ToString();

					SendLogMessage(strWriteData);

					int iArtifactCount = sCard.list_Artifact_PID.Count;
					for(int j=0; j < iArtifactCount;++j)
					{
						int iArtifactPID = sCard.list_Artifact_PID[j];
						strWriteData = "["+j.ToString()+"/"+iArtifactCount.ToString()+
							"]아티팩트,PID:"+iArtifactPID.ToString();


						SendLogMessage(strWriteData);
					}

					// iArtifactCount is reassigned to the enhance-point list's Count here, and
					// below to the skill-level list's. Each loop reads its own list's length
					// before running, so the lists may differ in size.
					iArtifactCount = sCard.list_Artifact_EnhancePoint.Count;
					for(int j=0; j < iArtifactCount;++j)
					{
						int iArtifactEnhancePoint = sCard.list_Artifact_EnhancePoint[j];
						strWriteData = "["+j.ToString()+"/"+iArtifactCount.ToString()+
							"]아티팩트강화포인트:"+iArtifactEnhancePoint.ToString();

						SendLogMessage(strWriteData);
					}
					iArtifactCount = sCard.list_Skill_Level.Count;
					for(int j=0; j < iArtifactCount;++j)
					{
						// Skill levels are held as bytes, while the artifact entries above are
						// ints.
						byte iSkillLevel = sCard.list_Skill_Level[j];
						strWriteData = "["+j.ToString()+"/"+iArtifactCount.ToString()+
							"]스킬레벨:"+iSkillLevel.ToString();

						SendLogMessage(strWriteData);
					}
				}	

				int iMatchUser_SpellListCount = rpy.lstMatchUser_SpellList.Count;
				for(int i=0; i < iMatchUser_SpellListCount;++i)
				{
					// Spell lines use a "[lstSpell][i]" prefix that omits the total count, unlike
					// the card lines.
					strWriteData = "[lstSpell]["+i+"],lSpell_UID:"+rpy.lstMatchUser_SpellList[i].lSpell_UID.ToString()+
						",iSpell_PID:"+rpy.lstMatchUser_SpellList[i].iSpell_PID.ToString()+
						",byEvolution:"+rpy.lstMatchUser_SpellList[i].byEvolution.ToString()+
						",byEnhance:"+rpy.lstMatchUser_SpellList[i].byEnhance.ToString();

					SendLogMessage(strWriteData);
				}

				// The card-count variable is reused for the opponent's guild buff list. The card
				// loop has finished by now, so its old value is no longer needed.
				iMatchUser_CardListCnt = rpy.lstMatchUser_GuildBattleBuff.Count;
				for(int i=0; i < iMatchUser_CardListCnt; ++i)
				{
					SGuild_Buff sGuildBuff = rpy.lstMatchUser_GuildBattleBuff[i];

					strWriteData = "[lstMatchUser_GuildBattleBuff]iBuffPID:" + sGuildBuff.iBuffPID.ToString()+
						"iLevel:" + sGuildBuff.iLevel.ToString();

					SendLogMessage(strWriteData);
				}

				// The player's own guild buff list is logged in the same format, told apart only
				// by the "[lst_GuildBattleBuff]" tag.
				iMatchUser_CardListCnt = rpy.lst_MyGuildBattleBuff.Count;
				for(int i=0; i < iMatchUser_CardListCnt; ++i)
				{
					SGuild_Buff sGuildBuff = rpy.lst_MyGuildBattleBuff[i];

					strWriteData = "[lst_GuildBattleBuff]iBuffPID:" + sGuildBuff.iBuffPID.ToString()+
						"iLevel:" + sGuildBuff.iLevel.ToString();

					SendLogMessage(strWriteData);
				}

				// The reply is forwarded only after all five sections have been logged without an
				// exception.
				Singleton<NetManager_GS>.instance.Recv_Rpy_War_Start(rpy, Hd, 6034);
				return true;
			}
			catch (System.Exception e)
			{
				string strWriteData = "### P_Rpy_War_Start catch! e : " + e.ToString();
				SendLogErrorMessage(strWriteData);
			}

			return true;

		}
		/// <summary>
		/// Logs the result code, game-mode result and match step in a single line, then forwards.
		/// This reply carries no lists to walk.
		/// </summary>
		public bool P_Rpy_War_Finish( HostID remote, RmiContext rmiContext , _CommonHeader Hd, Rpy_War_Finish rpy )
		{
			try
			{
				string strWriteData = "Rpy_War_Finish도착,로그확인";
				strWriteData = "byRet:" + rpy.byRet.ToString()
					+"byIsWin:" + rpy.byGamemodeResult.ToString()
					+"byWarMatch_Step:" + rpy.byWarMatch_Step.ToString();
				SendLogMessage(strWriteData);

				Singleton<NetManager_GS>.instance.Recv_Rpy_War_Finish(rpy, Hd, 6035);
				return true;
			}
			catch (System.Exception e)
			{
				string strWriteData = "### P_Rpy_War_Finish catch! e : " + e.ToString();
				SendLogErrorMessage(strWriteData);
			}

			return true;

		}
		/// <summary>
		/// Logs the reward header, the reply's single card and single item, and a status text
		/// chosen by byRet, then forwards.
		/// </summary>
		public bool P_Rpy_War_Reward( HostID remote, RmiContext rmiContext , _CommonHeader Hd, Rpy_War_Reward rpy )
		{
			try
			{
				string strWriteData = "Rpy_War_Reward도착,로그확인";
				strWriteData = "byRet:" + rpy.byRet.ToString()
					+"byWarMatch_Step:" + rpy.byWarMatch_Step.ToString()
					+"iGold:" + rpy.iGold.ToString()
					+"iWarCoin:" + rpy.iWarCoin.ToString()
					+"byObjectType:" + rpy.sCard.ToString()
					+"byObjectType:" + rpy.byObjectType.ToString();
				SendLogMessage(strWriteData);

				// The card's three list counts are read here. If any of those lists is null, this
				// line throws and the catch runs without forwarding.
				SCard sCard = rpy.sCard;
				strWriteData = "카드,UID:"+sCard.lCard_UID.ToString()+
					",PID:"+sCard.iChar_PID.ToString()+
					",byCharType:"+sCard.byCharType.ToString()+
					",iDeckInfo:"+sCard.iDeckInfo.ToString()+
					",iDeckLocationInfo:"+sCard.iDeckLocationInfo.ToString()+
					",byEvolution:"+sCard.byEvolution.ToString()+
					",byEnhance:"+sCard.byEnhance.ToString()+
					",iExp:"+sCard.iExp.ToString()+
					",아티팩트cnt:"+sCard.list_Artifact_PID.Count.ToString()+
					",아티팩트강화포인트cnt:"+sCard.list_Artifact_EnhancePoint.Count.ToString()+
					",스킬레벨cnt:"+sCard.list_Skill_Level.Count.ToString()+
					",iSummonTrainExp:"+sCard.iSummonTrainExp.ToString()+
					",byTrainDeckPos:"+sCard.byTrainDeckPos.ToString();

				SendLogMessage(strWriteData);



				SItem sItem = rpy.sItem;
				strWriteData = "아이템,UID:"+sItem.lUID.ToString()+
					",PID:"+sItem.iPID.ToString()+
					",iQty:"+sItem.iQty.ToString();

				SendLogMessage(strWriteData);

				// Values 0 through 6 each replace the message with a fixed status text. Any other
				// value falls to default.
				switch(rpy.byRet)
				{
				case 0:
					strWriteData = ",실패.";
					break;
				case 1:
					strWriteData = ",성공";
					break;
				case 2:
					strWriteData = ",실패, 유저정보를 찾을수 없다.공";
					break;
				case 3:
					strWriteData = ",실패 , 더이상 보유할수 없다.";
					break;
				case 4:
					strWriteData = ",  최대단계이상 진행할수 없다.";
					break;
				case 5:
					strWriteData = ",  게임단계가 아니다.( 보상단계 )";
					break;
				case 6:
					strWriteData = ",  보상단계가 아니다.( 게임단계 )";
					break;
				default:
					// Default appends to the message still held, which is the item line. For byRet
					// 9, the item line is logged a second time with ",실패" on the end.
					strWriteData += ",실패";
					break;
				}


				SendLogMessage(strWriteData);

				Singleton<NetManager_GS>.instance.Recv_Rpy_War_Reward(rpy, Hd, 6036);
				return true;
			}
			catch (System.Exception e)
			{
				string strWriteData = "### P_Rpy_War_Reward catch! e : " + e.ToString();
				SendLogErrorMessage(strWriteData);
			}

			return true;

		}
		/// <summary>
		/// Logs the result code and reset count, then a status text for byRet, then forwards.
		/// </summary>
		public bool P_Rpy_War_Reset( HostID remote, RmiContext rmiContext , _CommonHeader Hd, Rpy_War_Reset rpy )
		{
			try
			{
				string strWriteData = "Rpy_War_Reset도착,로그확인";
				strWriteData = "byRet:" + rpy.byRet.ToString()
					+",byWarResetCnt:" + rpy.byWarResetCnt.ToString();
				SendLogMessage(strWriteData);


				// Codes 0 through 6 reuse the reward handler's texts, and codes 7, 8 and 9 add
				// three more.
				switch(rpy.byRet)
				{
				case 0:
					strWriteData = ",실패.";
					break;
				case 1:
					strWriteData = ",성공";
					break;
				case 2:
					strWriteData = ",실패, 유저정보를 찾을수 없다.공";
					break;
				case 3:
					strWriteData = ",실패 , 더이상 보유할수 없다.";
					break;
				case 4:
					strWriteData = ",  최대단계이상 진행할수 없다.";
					break;
				case 5:
					strWriteData = ",  게임단계가 아니다.( 보상단계 )";
					break;
				case 6:
					strWriteData = ",  보상단계가 아니다.( 게임단계 )";
					break;
				case 7:
					strWriteData = ",리셋카운트가 부족하다.";
					break;

				case 8:
					strWriteData = "보상정보가 존재하지 않는다.";
					break;
				case 9:
					strWriteData = "입장할 수 없습니다.";
					break;
				default:
					// Default appends to the header line. For byRet 12 with byWarResetCnt 2,
					// "byRet:12,byWarResetCnt:2,실패" is logged as a second line.
					strWriteData += ",실패";
					break;
				}


				SendLogMessage(strWriteData);

				Singleton<NetManager_GS>.instance.Recv_Rpy_War_Reset(rpy, Hd, 6037);
				return true;
			}
			catch (System.Exception e)
			{
				string strWriteData = "### P_Rpy_War_Reset catch! e : " + e.ToString();
				SendLogErrorMessage(strWriteData);
			}

			return true;

		}
		#endregion

		#region Recieve 탐사기지

		/// <summary>
		/// Logs farm type, farm time, deck type and lRegExploreUID, then one line per deck slot
		/// with its UID and slot type, then forwards.
		/// </summary>
		public bool P_Rpy_Explore_Farm_Start( HostID remote, RmiContext rmiContext , _CommonHeader Hd, Rpy_Explore_Farm_Start rpy )
		{
			try
			{
				string strWriteData = "Rpy_Explore_Farm_Start도착,로그확인";
				strWriteData = "byRet:" + rpy.byRet.ToString()
					+",byExplore_FarmType:" + rpy.byExplore_FarmType.ToString()
					+",byExplore_FarmTime:" + rpy.byExplore_FarmTime.ToString()
						+",byDeckType:" + rpy.byDeckType.ToString()
						+",lRegExploreUID:" + rpy.lRegExploreUID.ToString();

				SendLogMessage(strWriteData);

				// For an empty lstDeckSlot only the header line is logged before forwarding.
				int iDeckSlotCount = rpy.lstDeckSlot.Count;
				for(int i=0; i < iDeckSlotCount;++i)
				{
					DeckSlot deck = rpy.lstDeckSlot[i];
					strWriteData = "["+i.ToString()+"/"+iDeckSlotCount.ToString()+
						"]카드,UID:"+deck.lUID.ToString()+
						"]카드,DeckType:"+deck.byDeckSlotType.ToString();

					SendLogMessage(strWriteData);
				}

				Singleton<NetManager_GS>.instance.Recv_Rpy_Explore_Farm_Start(rpy, Hd, 6040);
				return true;
			}
			catch (System.Exception e)
			{
				string strWriteData = "### P_Rpy_Explore_Farm_Start catch! e : " + e.ToString();
				SendLogErrorMessage(strWriteData);
			}

			return true;

		}
		/// <summary>
		/// Logs stamina, its next time, attack end time, attack count and the mode flag, then the
		/// guild buff. It then walks three lists: own character states, attack-match users with
		/// their characters, and farm users with their characters.
		/// </summary>
		public bool P_Rpy_Explore_My_Farm_State( HostID remote, RmiContext rmiContext , _CommonHeader Hd, Rpy_Explore_My_Farm_State rpy ) 
		{
			try
			{
				string strWriteData = "Rpy_Explore_My_Farm_State도착,로그확인";

				strWriteData = "byRet:" + rpy.byRet.ToString()
				+",iExploreStamina:" + rpy.iExploreStamina.ToString()	
				+",lExploreStamina_NextTime:" + rpy.lExploreStamina_NextTime.ToString()
					+",lAtkEndTime:" + rpy.lAtkEndTime.ToString()
					+",iExploreAtkCnt:" + rpy.iExploreAtkCnt.ToString()
					+",byIsOpen_RuinMode:" + rpy.byIsOpen_RuinMode.ToString();


				SendLogMessage(strWriteData);

				// The buff fields are concatenated without ToString(). String concatenation
				// formats value fields in the same way.
				strWriteData = "BuffPID : "+rpy.sGuildExploreBuff.iBuffPID+ "BuffLevel : "+rpy.sGuildExploreBuff.iLevel;
				SendLogMessage(strWriteData);

				int lstMyCharStateCount = rpy.lstMyChar_State.Count;
				for(int i=0; i < lstMyCharStateCount;++i)
				{
					strWriteData = "["+i.ToString()+"/"+lstMyCharStateCount.ToString()+
						"]mychar_state,lCard_UID:"+rpy.lstMyChar_State[i].lCard_UID.ToString()
						+",iHP:"+rpy.lstMyChar_State[i].iHP.ToString()
						+",iEnergy:"+rpy.lstMyChar_State[i].iEnergy.ToString();

					SendLogMessage(strWriteData);
				}

				// This is a two-level walk: each match user gets a summary line, then one line per
				// entry of its own lstFarmMatchChar. With 2 users of 3 characters each, this
				// section logs 2 + 6 = 8 lines.
				int lstAtkFarmMatchUserCount = rpy.lstAtkFarmMatchUser.Count;
				for(int i=0; i < lstAtkFarmMatchUserCount;++i)
				{
					strWriteData = "["+i.ToString()+"/"+lstAtkFarmMatchUserCount.ToString()+
						"]약탈상대,lExploreUID:"+rpy.lstAtkFarmMatchUser[i].lExploreUID.ToString()
						+"bySlotNum:"+rpy.lstAtkFarmMatchUser[i].bySlotNum.ToString()
						+",User_UID:"+rpy.lstAtkFarmMatchUser[i].lUser_UID.ToString()
						+",strName:"+rpy.lstAtkFarmMatchUser[i].strName.ToString()
						+",iExp:"+rpy.lstAtkFarmMatchUser[i].iExp.ToString()
						+",Battle_Power:"+rpy.lstAtkFarmMatchUser[i].iBattle_Power.ToString()
						+",FarmType:"+rpy.lstAtkFarmMatchUser[i].byExplore_FarmType.ToString()
						+",FarmTime:"+rpy.lstAtkFarmMatchUser[i].byExplore_FarmTime.ToString()
						+",iWin_Value:"+rpy.lstAtkFarmMatchUser[i].iWin_Value.ToString()
						+",iLose_Value:"+rpy.lstAtkFarmMatchUser[i].iLose_Value.ToString()
						+",iAtkValue:"+rpy.lstAtkFarmMatchUser[i].iAtkValue.ToString();


					SendLogMessage(strWriteData);

					// The inner count is read per user, so users with different character counts
					// are each walked in full.
					int count = rpy.lstAtkFarmMatchUser[i].lstFarmMatchChar.Count;
					for(int j=0; j < count;++j)
					{
						strWriteData = "["+j.ToString()+"/"+lstAtkFarmMatchUserCount.ToString()+
							"]iChar_PID:"+rpy.lstAtkFarmMatchUser[i].lstFarmMatchChar[j].iChar_PID.ToString()
							+",iExp:"+rpy.lstAtkFarmMatchUser[i].lstFarmMatchChar[j].iExp.ToString()
							+",byEvolution:"+rpy.lstAtkFarmMatchUser[i].lstFarmMatchChar[j].byEvolution.ToString()
							+",byEnhance:"+rpy.lstAtkFarmMatchUser[i].lstFarmMatchChar[j].byEnhance.ToString()
							+",iHP:"+rpy.lstAtkFarmMatchUser[i].lstFarmMatchChar[j].sMatchChar_State.iHP.ToString()
							+",iEnergy:"+rpy.lstAtkFarmMatchUser[i].lstFarmMatchChar[j].sMatchChar_State.iEnergy.ToString();
						SendLogMessage(strWriteData);
					}

				}
				// Farm users get the same two-level walk. The value logged under the iRemainTime
				// label is iFarmEndTime.
				int lstFarmUserCount = rpy.lstFarmUser.Count;
				for(int i=0; i < lstFarmUserCount;++i)
				{
					strWriteData = "["+i.ToString()+"/"+lstFarmUserCount.ToString()+
						"]탐사파티정보,lExploreUID:"+rpy.lstFarmUser[i].lExploreUID.ToString()
						+"bySlotNum:"+rpy.lstFarmUser[i].bySlotNum.ToString()
						+",User_UID:"+rpy.lstFarmUser[i].lUser_UID.ToString()
						+",strName:"+rpy.lstFarmUser[i].strName.ToString()
						+",iExp:"+rpy.lstFarmUser[i].iExp.ToString()
						+",Battle_Power:"+rpy.lstFarmUser[i].iBattle_Power.ToString()
						+",FarmType:"+rpy.lstFarmUser[i].byExplore_FarmType.ToString()
						+",FarmTime:"+rpy.lstFarmUser[i].byExplore_FarmTime.ToString()
						+",iWin_Value:"+rpy.lstFarmUser[i].iWin_Value.ToString()
						+",iLose_Value:"+rpy.lstFarmUser[i].iLose_Value.ToString()
						+",iRemainTime:"+rpy.lstFarmUser[i].iFarmEndTime.ToString()
						+",iValue:"+rpy.lstFarmUser[i].iValue.ToString()
						+",iValuePerHour:"+rpy.lstFarmUser[i].iValuePerHour.ToString();


					SendLogMessage(strWriteData);

					int count = rpy.lstFarmUser[i].lstFarmMatchChar.Count;
					for(int j=0; j < count;++j)
					{
						strWriteData = "["+j.ToString()+"/"+ lstFarmUserCount.ToString()+
							"]iChar_PID:"+rpy.lstFarmUser[i].lstFarmMatchChar[j].iChar_PID.ToString()
							+",iExp:"+rpy.lstFarmUser[i].lstFarmMatchChar[j].iExp.ToString()
							+",byEvolution:"+rpy.lstFarmUser[i].lstFarmMatchChar[j].byEvolution.ToString()
							+",byEnhance:"+rpy.lstFarmUser[i].lstFarmMatchChar[j].byEnhance.ToString()
							+",iHP:"+rpy.lstFarmUser[i].lstFarmMatchChar[j].sMatchChar_State.iHP.ToString()
							+",iEnergy:"+rpy.lstFarmUser[i].lstFarmMatchChar[j].sMatchChar_State.iEnergy.ToString();
						SendLogMessage(strWriteData);
					}

				}

				// The reply is forwarded only after all three list sections have been logged.
				Singleton<NetManager_GS>.instance.Recv_Rpy_Explore_My_Farm_State(rpy, Hd, 6041);
				return true;
			}
			catch (System.Exception e)
			{
				string strWriteData = "### P_Rpy_Explore_My_Farm_State catch! e : " + e.ToString();
				SendLogErrorMessage(strWriteData);
			}

			return true;

		}
		/// <summary>
		/// Logs the result code and slot number, then one line per reward item with its UID, PID
		/// and quantity, then forwards.
		/// </summary>
		public bool P_Rpy_Explore_Farm_Reward( HostID remote, RmiContext rmiContext , _CommonHeader Hd, Rpy_Explore_Farm_Reward rpy )
		{
			try
			{
				string strWriteData = "Rpy_Explore_Farm_Reward도착,로그확인";

				strWriteData = "byRet:" + rpy.byRet.ToString()
					+"byExplore_SlotNum:" + rpy.byExplore_SlotNum.ToString();

				SendLogMessage(strWriteData);

				// For an empty lstReward_Item only the header line is written before forwarding.
				int lstReward_ItemCount = rpy.lstReward_Item.Count;
				for(int i=0; i < lstReward_ItemCount;++i)
				{
					strWriteData = "["+i.ToString()+"/"+lstReward_ItemCount.ToString()+
						"]보상아이템,uid:" + rpy.lstReward_Item[i].lUID.ToString()+
						"iPID:" + rpy.lstReward_Item[i].iPID.ToString()+
						",iQty:"+rpy.lstReward_Item[i].iQty.ToString();

					SendLogMessage(strWriteData);
				}


				Singleton<NetManager_GS>.instance.Recv_Rpy_Explore_Farm_Reward(rpy, Hd, 6042);
				return true;
			}
			catch (System.Exception e)
			{
				string strWriteData = "### P_Rpy_Explore_Farm_Reward catch! e : " + e.ToString();
				SendLogErrorMessage(strWriteData);
			}

			return true;

		}
		/// <summary>
		/// Logs the result code and gold, then each candidate in lstMatchUser with its icon PIDs
		/// and attack value, followed by one line per character of that candidate, then forwards.
		/// </summary>
		public bool P_Rpy_Explore_Atk_Find( HostID remote, RmiContext rmiContext , _CommonHeader Hd, Rpy_Explore_Atk_Find rpy ) 
		{
			try
			{
				string strWriteData = "Rpy_Explore_Atk_Find도착,로그확인";
				strWriteData = "byRet:" + rpy.byRet.ToString()
					+"iGold:" + rpy.iGold.ToString();

				SendLogMessage(strWriteData);

				// Each candidate's character list is walked inside its own iteration, so its lines
				// follow directly after that candidate's summary line.
				int lstMatchUserCount = rpy.lstMatchUser.Count;
				for(int i=0; i < lstMatchUserCount;++i)
				{
					strWriteData = "["+i.ToString()+"/"+lstMatchUserCount.ToString()+
						"]약탈상대,lExploreUID:"+rpy.lstMatchUser[i].lExploreUID.ToString()
						+"bySlotNum:"+rpy.lstMatchUser[i].bySlotNum.ToString()
						+",User_UID:"+rpy.lstMatchUser[i].lUser_UID.ToString()
						+",strName:"+rpy.lstMatchUser[i].strName.ToString()
						+",iExp:"+rpy.lstMatchUser[i].iExp.ToString()
						+",Battle_Power:"+rpy.lstMatchUser[i].iBattle_Power.ToString()
						+",FarmType:"+rpy.lstMatchUser[i].byExplore_FarmType.ToString()
						+",FarmTime:"+rpy.lstMatchUser[i].byExplore_FarmTime.ToString()
						+",iWin_Value:"+rpy.lstMatchUser[i].iWin_Value.ToString()
						+",iLose_Value:"+rpy.lstMatchUser[i].iLose_Value.ToString()
						+",iCharIconPID:"+rpy.lstMatchUser[i].iCharIconPID.ToString()
						+",iFrameIconPID:"+rpy.lstMatchUser[i].iFrameIconPID.ToString()
						+",iAtkValue:"+rpy.lstMatchUser[i].iAtkValue.ToString();


					SendLogMessage(strWriteData);

					int count = rpy.lstMatchUser[i].lstFarmMatchChar.Count;
					for(int j=0; j < count;++j)
					{
						strWriteData = "["+j.ToString()+"/"+lstMatchUserCount.ToString()+
							"]iChar_PID:"+rpy.lstMatchUser[i].lstFarmMatchChar[j].iChar_PID.ToString()
							+",iExp:"+rpy.lstMatchUser[i].lstFarmMatchChar[j].iExp.ToString()
							+",byEvolution:"+rpy.lstMatchUser[i].lstFarmMatchChar[j].byEvolution.ToString()
							+",byEnhance:"+rpy.lstMatchUser[i].lstFarmMatchChar[j].byEnhance.ToString()
							+",iHP:"+rpy.lstMatchUser[i].lstFarmMatchChar[j].sMatchChar_State.iHP.ToString()
							+",iEnergy:"+rpy.lstMatchUser[i].lstFarmMatchChar[j].sMatchChar_State.iEnergy.ToString();
						SendLogMessage(strWriteData);
					}
				}


				// Forwarding runs after every candidate and character line has been logged. An
				// exception in any of them ends in the catch instead.
				Singleton<NetManager_GS>.instance.Recv_Rpy_Explore_Atk_Find(rpy, Hd, 6043);
				return true;
			}
			catch (System.Exception e)
			{
				string strWriteData = "### P_Rpy_Explore_Atk_Find catch! e : " + e.ToString();
				SendLogErrorMessage(strWriteData);
			}

			return true;

		}
		#endregion





	}
}
