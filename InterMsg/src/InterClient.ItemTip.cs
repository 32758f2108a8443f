/*
 * Builds the rich-text tooltip strings shown for items, and sends a set of client requests to the
 * server. ItemTip and ItemTip1 pick a builder by item kind. ItemTipEquipment and ItemTipGem then
 * stack sections such as name, durability, needs, stats, suit, slot bonuses, activation, price,
 * gems and description, each added only when its text is non-empty. The request methods each build
 * a message with BuildBA from a numeric id, write their arguments in a fixed order and pass it to
 * SendMsg. The two notify handlers parse a delimited string into records and raise a client event
 * with them.
 */
using System.Collections.Generic;
using System.Security;
using System;

namespace InterMsg
{
	public partial class InterClient
	{
		/// <summary>
		/// Builds the activation lines for one plus definition. The required plus level in
		/// ipd.mNeedParam1 is compared with item.mLevel in four level bands, which choose a success
		/// or failure style and whether the bonus counts as met (need_ok). Only when a band sets
		/// Actived does it emit one line per non-empty bonus, each with the requirement label
		/// before it and the styled crit note after it.
		/// </summary>
		private string tip_make_upgrade_activate(InterItem item, InterItemDef item_define, InterItemPlusDef ipd)
		{
			// rst starts empty and every emitted line is prefixed with "<br>", so a non-empty
			// result always begins with a line break.
			string rst = "";
			int need_ok = 0;
			string needLabel = "";
			string needString = "";
			bool Actived = false;
			string str = "";
			
			
			//暴击信息
			str = "(暴击+"+ipd.mCriteRate +")";

			//激活信息
			needString = "强化+"+ipd.mNeedParam1 +":";
			// Below level 6, any requirement of 6 or more is shown as unmet. A lower requirement
			// leaves Actived false, so the method returns an empty string.
			if(item.mLevel >= 0 && item.mLevel < 6)
			{
				if(6 <= ipd.mNeedParam1)
				{
					// needLabel uses += but the conditions inside each band exclude one another,
					// so it ends with at most one styled label and str is wrapped at most once.
					needLabel += makespan("i_title_plus_fail",needString);
					str = makespan("i_title_plus_fail",str);
					Actived = true;
				}
			}
			else if(item.mLevel >= 6 && item.mLevel < 8)
			{
				// Band 6 to 7: a requirement of 6 is met, and a requirement above the current
				// level is shown as unmet. Any other value, such as 7 at level 7, emits nothing.
				if(6 == ipd.mNeedParam1)
				{
					needLabel += makespan("i_title_plus_succ",needString);
					str = makespan("i_title_plus_succ",str);
					need_ok = 1;
					Actived = true;
				}
				if(item.mLevel < ipd.mNeedParam1)
				{
					needLabel += makespan("i_title_plus_fail",needString);
					str = makespan("i_title_plus_fail",str);
					Actived = true;
				}
			}
			else if(item.mLevel >= 8 && item.mLevel < 10)
			{
				// Band 8 to 9: requirements 6 and 8 are met. Example: level 9 with mNeedParam1 8
				// takes the success span and sets need_ok to 1, while mNeedParam1 10 takes the
				// failure span.
				if(6 == ipd.mNeedParam1)
				{
					needLabel += makespan("i_title_plus_succ",needString);
					str = makespan("i_title_plus_succ",str);
					need_ok = 1;
					Actived = true;
				}
				if(8 == ipd.mNeedParam1)
				{
					needLabel += makespan("i_title_plus_succ",needString);
					str = makespan("i_title_plus_succ",str);
					need_ok = 1;
					Actived = true;
				}	
				if(item.mLevel < ipd.mNeedParam1)
				{
					needLabel += makespan("i_title_plus_fail",needString);
					str = makespan("i_title_plus_fail",str);
					Actived = true;
				}		
			}
			else if(item.mLevel >= 10)
			{
				// From level 10 up, only requirements 6, 8 and 10 produce lines, all shown as met.
				// No failure case is checked in this band, so a value such as 7 or 12 emits
				// nothing.
				if(6 == ipd.mNeedParam1)
				{
					needLabel += makespan("i_title_plus_succ",needString);
					str = makespan("i_title_plus_succ",str);
					need_ok = 1;
					Actived = true;
				}
				if(8 == ipd.mNeedParam1)
				{
					needLabel += makespan("i_title_plus_succ",needString);
					str = makespan("i_title_plus_succ",str);
					need_ok = 1;
					Actived = true;
				}
				if(10 == ipd.mNeedParam1)
				{
					needLabel += makespan("i_title_plus_succ",needString);
					str = makespan("i_title_plus_succ",str);
					need_ok = 1;
					Actived = true;
				}
			}

			//装备+一些属性

			if(Actived)
			{
				// Each builder's line is kept only when it comes back non-empty. The same
				// needLabel and crit note are repeated on every line that is kept.
				string attrLine = "";
				// The ranged builder takes a min and a max value, for example mAC to mACMax.
				// need_ok, which is 1 only on success branches, is passed unchanged to every
				// builder call.
				attrLine= tip_make_equip_plus_attr2(PromptString.cItemTipActivateAC,ipd.mAC,ipd.mACMax,need_ok,"");
				if(attrLine.Length>0)
				{
					rst = rst + "<br>" + needLabel + attrLine + str;
				}
				attrLine= tip_make_equip_plus_attr2(PromptString.cItemTipActivateMAC,ipd.mMAC,ipd.mMACMax,need_ok,"");
				if(attrLine.Length>0)
				{
					rst = rst + "<br>" + needLabel + attrLine + str;
				}
				attrLine= tip_make_equip_plus_attr2(PromptString.cItemTipActivateDC,ipd.mDC,ipd.mDCMax,need_ok,"");
				if(attrLine.Length>0)
				{
					rst = rst + "<br>" + needLabel + attrLine + str ;
				}
				attrLine= tip_make_equip_plus_attr2(PromptString.cItemTipActivateMC,ipd.mMC,ipd.mMCMax,need_ok,"");
				if(attrLine.Length>0)
				{
					rst = rst + "<br>" + needLabel + attrLine + str;
				}
				attrLine= tip_make_equip_plus_attr2(PromptString.cItemTipActivateSC,ipd.mSC,ipd.mSCMax,need_ok,"");
				if(attrLine.Length>0)
				{
					rst = rst + "<br>" + needLabel + attrLine + str;
				}
				attrLine= tip_make_equip_plus_attr(PromptString.cItemTipLuck,ipd.mLuck,need_ok,"");
				if(attrLine.Length>0)
				{
					rst = rst + "<br>" + needLabel + attrLine + str;
				}
				attrLine= tip_make_equip_plus_attr(PromptString.cItemTipUnluck,ipd.mCurse,need_ok,"");
				if(attrLine.Length>0)
				{
					rst = rst + "<br>" + needLabel + attrLine + str;
				}
				attrLine= tip_make_equip_plus_attr(PromptString.cItemTipAcc,ipd.Accuracy,need_ok,"");
				if(attrLine.Length>0)
				{
					rst = rst + "<br>" + needLabel + attrLine + str;
				}
				attrLine= tip_make_equip_plus_attr(PromptString.cItemTipDodge,ipd.Dodge,need_ok,"");
				if(attrLine.Length>0)
				{
					rst = rst + "<br>" + needLabel + attrLine + str;
				}
				// Magic evasion is AntiMagic divided by mMaxMagicAnti, times 100, with a "%"
				// suffix. Poison evasion just multiplies AntiPosion by 10.
				attrLine= tip_make_equip_plus_attr(PromptString.cItemTipMDodge,ipd.AntiMagic/mMaxMagicAnti*100,need_ok,"%");
				if(attrLine.Length>0)
				{
					rst = rst + "<br>" + needLabel + attrLine + str;
				}
				attrLine= tip_make_equip_plus_attr(PromptString.cItemTipPosionDodge,ipd.AntiPosion*10,need_ok,"%");
				if(attrLine.Length>0)
				{
					rst = rst + "<br>" + needLabel + attrLine + str;
				}
				attrLine= tip_make_equip_plus_attr(PromptString.cItemTipHpRecover,ipd.HpRecover,need_ok,"%");
				if(attrLine.Length>0)
				{
					rst = rst + "<br>" + needLabel + attrLine + str;
				}
				attrLine= tip_make_equip_plus_attr(PromptString.cItemTipMPRecover,ipd.MpRecover,need_ok,"%");
				if(attrLine.Length>0)
				{
					rst = rst + "<br>" + needLabel + attrLine + str;
				}
				attrLine= tip_make_equip_plus_attr(PromptString.cItemTipPosionRecover,ipd.PosionRecover,need_ok,"%");
				if(attrLine.Length>0)
				{
					rst = rst + "<br>" + needLabel + attrLine + str;
				}
				attrLine= tip_make_equip_plus_attr(PromptString.cItemTipMaxHp,ipd.MaxHP,need_ok,"");
				if(attrLine.Length>0)
				{
					rst = rst + "<br>" + needLabel + attrLine + str;
				}
				attrLine= tip_make_equip_plus_attr(PromptString.cItemTipMaxMp,ipd.MaxMP,need_ok,"");
				if(attrLine.Length>0)
				{
					rst = rst + "<br>" + needLabel + attrLine + str;
				}
				// MaxHPPres and MaxMPPres reuse the max HP and MP labels, but a "%" suffix sets
				// them apart from the flat values above.
				attrLine= tip_make_equip_plus_attr(PromptString.cItemTipMaxHp,ipd.MaxHPPres,need_ok,"%");
				if(attrLine.Length>0)
				{
					rst = rst + "<br>" + needLabel + attrLine + str;
				}
				attrLine= tip_make_equip_plus_attr(PromptString.cItemTipMaxMp,ipd.MaxMPPres,need_ok,"%");
				if(attrLine.Length>0)
				{
					rst = rst + "<br>" + needLabel + attrLine + str;
				}

			}
			return(rst);
		}
		/// <summary>
		/// Lists the item's upgrade gains for five stats, with "&lt;br&gt;" only between non-empty
		/// lines. A header is added only if at least one line exists.
		/// </summary>
		private string tip_make_equip_upgrade(InterItem item, InterItemDef item_define)
		{
			string rst = "";
			string strTemp = "";
	
			strTemp = tip_make_equip_upgrade_base(PromptString.cItemTipMaxAC,item.mUpdAC);
			if(strTemp.Length>0)
			{
				if(0 < rst.Length)
				{
					rst += "<br>";
				}
				rst += strTemp;
			}
			strTemp = tip_make_equip_upgrade_base(PromptString.cItemTipMaxMAC,item.mUpdMAC);
			if(strTemp.Length>0)
			{
				if(0 < rst.Length)
				{
					rst += "<br>";
				}
				rst += strTemp;
			}
			strTemp = tip_make_equip_upgrade_base(PromptString.cItemTipMaxDC,item.mUpdDC);
			if(strTemp.Length>0)
			{
				if(0 < rst.Length)
				{
					rst += "<br>";
				}
				rst += strTemp;
			}
			strTemp = tip_make_equip_upgrade_base(PromptString.cItemTipMaxMC,item.mUpdMC);
			if(strTemp.Length>0)
			{
				if(0 < rst.Length)
				{
					rst += "<br>";
				}
				rst += strTemp;
			}
			strTemp = tip_make_equip_upgrade_base(PromptString.cItemTipMaxSC,item.mUpdSC);
			if(strTemp.Length>0)
			{
				if(0 < rst.Length)
				{
					rst += "<br>";
				}
				rst += strTemp;
			}
	
			if(rst.Length>0)
			{
				// The header shows the remaining upgrades as 10 minus mUpgradeCount. With
				// mUpgradeCount 3 it reads 7.
				rst = makespan("i_title_upgrade",PromptString.cItemTipUpdProp) + makespan("i_desp","(剩余强化次数"+(10-item.mUpgradeCount)+")") + "<br>" + rst;
			}
			return rst;
		}
		/// <summary>
		/// Returns a crit-rate line only when mCritRate is positive. Zero or a negative rate yields
		/// an empty string.
		/// </summary>
		private string tip_make_crite(InterItem item)
		{
			string rst = "";
			if(item.mCritRate > 0)
			{
				rst = makespan("i_title_upgrade",PromptString.cItemCriteRate + item.mCritRate);
			}
			return rst;
		}
		/// <summary>
		/// Assembles the full equipment tooltip in a fixed section order, so moving a call changes
		/// where its section is displayed. Name, durability and needs lines are indented with
		/// spaces, and the combat power block gets an extra trailing "&lt;br&gt;". Section headers
		/// from PromptString are added only when their section text is non-empty. target and
		/// targetID flow into the base stats, suit and equipment-slot sections.
		/// </summary>
		private string ItemTipEquipment(InterItem item, InterItemDef item_define, InterItem item_Icontrast, InterItemDef item_contrast, bool ChangeColor, bool sell_price, bool dura, int Strengthenlevel, int target=0, int targetID=-1)
		{
			string rst = "";
			string str = "";
			string altertext = "";

			rst += tip_make_name(item,item_define);
			str = tip_make_duration(item);
			if(str.Length>0)
			{
				rst = rst + "<br>            "+ str;
			}
			str = tip_make_need(item_define);
			if(str.Length>0)
			{
				rst = rst + "<br>            " + str;
			}
			str = tip_make_upgrade_star(item);
			if(str.Length>0)
			{
				rst = rst + "<br>" + str;
			}
			// A spacer line is always appended after the star section, even when the earlier
			// sections were empty.
			rst = rst + "<br>  ";
			str = tip_make_weight(item_define.mWeight);
			if(str.Length>0)
			{
				rst = rst + "<br>" + str;
			}
			//综合战力 
			str = tip_make_equip_CombatEffectiveness(item,item_define,item_Icontrast,item_contrast,ChangeColor);
			if(str.Length>0)
			{
				rst = rst + "<br>" + str + "<br>";
			}
			//添加装备的每个属性
			
			//状态
			altertext = "";
			str = tip_make_equip_base(item, item_define, item_Icontrast, item_contrast, ChangeColor, target);
			if(str.Length>0)
			{
				rst = rst + PromptString.cTipBaseAttribute + str;
			}
			
			//套装
			str = tip_make_equip_suit(item_define,targetID);
			if(str.Length>0)
			{
				rst = rst + PromptString.cTipSuitAttribute + str;
			}
			
			//装备栏
			str =  make_equipment_tips(item,targetID,target);
			
			if(str.Length>0)
			{
				rst = rst + PromptString.cTipEquipMent + str;
			}
			
			//激活
			str = tip_make_equip_plus_all(item,item_define);
			if(str.Length>0)
			{
				// The activation header repeats the remaining-upgrade count used in the upgrade
				// section, 10 minus mUpgradeCount.
				rst = rst + PromptString.cTipActivateAtrribute + makespan("i_desp","(剩余强化次数"+(10-item.mUpgradeCount)+")") + str;
			}
			
			//出售价格
			altertext = "";
			// The sell price appears only when sell_price is true and the builder returned text.
			// It passes through altertext, which gives it one more leading "<br>".
			if(sell_price)
			{
				str = tip_make_sell_price(item,item_define);
				if(str.Length>0)
				{
					altertext = altertext + "<br>" + str;
				}
			}
			if(altertext.Length>0)
			{
				rst = rst + "<br>" + altertext;
			}
			// Gem inlay and description sections follow the price. The binding line at the end is
			// padded with trailing spaces.
			str = tip_make_gem_stones(item);
			if(str.Length>0)
			{
				rst = rst + PromptString.cTipGemInaly + str ;
			}
			
			//描述
			str = tip_make_desp(item_define);
			if(str.Length>0)
			{
				rst = rst + PromptString.cTipItemDescription + str + "  ";
			}
			//绑定
			str = tip_make_validation(item);
			if(str.Length>0)
			{
				rst = rst + "<br>" + str + "    ";
			}
			rst = rst + "<br>";
			return rst;

		}

		/// <summary>
		/// Formats the bonuses stored for the equipment slot the item occupies, read either from
		/// the player's own slot table or from a viewed target's. Items with a non-negative
		/// mPosition return an empty string, so only negative positions reach the slot lookup.
		/// </summary>
		private string make_equipment_tips(InterItem item, int targetID, int target = 0)
		{
			if (item.mPosition >= 0)
			{
				return "";
			}
			//坐标参数
			int slotKey = 0;
			int keyBase = 0;
			int job = 100;

			//判断目标对象属性-人
			if (target == 0 || target == -1)
			{
				// target 0 or -1 takes the main character's job. Any other target value is itself
				// used as the job.
				job = mMainCharacter.mJob;
			}
			else
			{
				job = target;
			}

			//判断职业移动参数
			if (job == 100)
			{
				// Jobs 100, 101 and 102 map to key bases 100, 200 and 300, and any other job keeps
				// base 0.
				keyBase = 100;
			}
			else if (job == 101)
			{
				keyBase = 200;
			}
			else if (job == 102)
			{
				keyBase = 300;
			}

			//判断装备具体位置
			if( item.mPosition == (int)InterMap.PositionType.HELMET )
			{
				// Slot offsets run 0 to 10 in the order below, then 12 for the last slot, with 11
				// skipped. A position matching none of them leaves slotKey at 0. Example: job 101
				// with RING_RIGHT gives 200 + 5 = 205.
				slotKey = keyBase;
			}
			else if( item.mPosition == (int)InterMap.PositionType.NECKLACE )
			{
				slotKey = keyBase + 1;
			}
			else if( item.mPosition == (int)InterMap.PositionType.RING_LEFT )
			{
				slotKey = keyBase + 2;
			}
			else if( item.mPosition == (int)InterMap.PositionType.ARMRING_LEFT )
			{
				slotKey = keyBase + 3;
			}
			else if( item.mPosition == (int)InterMap.PositionType.ARMRING_RIGHT )
			{
				slotKey = keyBase + 4;
			}
			else if( item.mPosition == (int)InterMap.PositionType.RING_RIGHT )
			{
				slotKey = keyBase + 5;
			}
			else if( item.mPosition == (int)InterMap.PositionType.SHOUHUAN )
			{
				slotKey = keyBase + 6;
			}
			else if( item.mPosition == (int)InterMap.PositionType.SHOESE )
			{
				slotKey = keyBase + 7;
			}
			else if( item.mPosition == (int)InterMap.PositionType.BELT )
			{
				slotKey = keyBase + 8;
			}
			else if (item.mPosition == (int)InterMap.PositionType.LEFTHAND)
			{
				slotKey = keyBase + 9;
			}
			else if (item.mPosition == (int)InterMap.PositionType.RIGHTHAND)
			{
				slotKey = keyBase + 10;
			}
			else if (item.mPosition == (int)InterMap.PositionType.NISHANG)
			{
				slotKey = keyBase + 12;
			}
			//读取数据
			Dictionary<object, object> equipWindow = new Dictionary<object, object>();
			// Only target -1 reads the player's own mEquipWindow. target 0 takes the main
			// character's job above, yet it reads mTargetEquipWindow by targetID.
			if (target == -1)
			{
				// A missing slot logs the key and returns an empty string instead of throwing.
				if (!mEquipWindow.ContainsKey(slotKey))
				{
					InterClientEvent.debug("no contain:" + slotKey);
					return "";
				}
				// The entry is read under a lock on mEquipWindow and stored in a local dictionary.
				// The formatting below then reads it through equipWindow whichever table it came
				// from.
				lock (mEquipWindow)
				{
					equipWindow[slotKey] = mEquipWindow[slotKey];
				}
			}
			else
			{
				// Both the target's table and the slot inside it must exist, otherwise the section
				// is empty.
				if (mTargetEquipWindow != null && mTargetEquipWindow.ContainsKey(targetID)
					&& mTargetEquipWindow[targetID].ContainsKey(slotKey))
				{
					equipWindow[slotKey] = mTargetEquipWindow[targetID][slotKey];
				}
				else
					return "";
			}

			//格式化装备栏信息
			string rst = "";
			string str = "";
			// Each entry is cast to InterEquipWindow. The ranged builder gets the min and max add
			// values, plus zeros for its remaining arguments. Lines are joined with "<br>" only
			// between non-empty ones.
			str = tip_make_equip_base_base(PromptString.cItemTipAC, ((InterEquipWindow)equipWindow[slotKey]).mAddAC, 0, ((InterEquipWindow)equipWindow[slotKey]).mAddACMax, 0, 0);
			if (str.Length > 0)
			{
				if (rst.Length != 0)
				{
					rst += "<br>";
				}
				rst += str;
			}
			str = tip_make_equip_base_base(PromptString.cItemTipMAC, ((InterEquipWindow)equipWindow[slotKey]).mAddMAC, 0, ((InterEquipWindow)equipWindow[slotKey]).mAddMACMax, 0, 0);
			if (str.Length > 0)
			{
				if (rst.Length != 0)
				{
					rst += "<br>";
				}
				rst += str;
			}
			str = tip_make_equip_base_base(PromptString.cItemTipDC, ((InterEquipWindow)equipWindow[slotKey]).mAddDC, 0, ((InterEquipWindow)equipWindow[slotKey]).mAddDCMax, 0, 0);
			if (str.Length > 0)
			{
				if (rst.Length != 0)
				{
					rst += "<br>";
				}
				rst += str;
			}
			str = tip_make_equip_base_base(PromptString.cItemTipMC, ((InterEquipWindow)equipWindow[slotKey]).mAddMC, 0, ((InterEquipWindow)equipWindow[slotKey]).mAddMCMax, 0, 0);
			if (str.Length > 0)
			{
				if (rst.Length != 0)
				{
					rst += "<br>";
				}
				rst += str;
			}
			str = tip_make_equip_base_base(PromptString.cItemTipSC, ((InterEquipWindow)equipWindow[slotKey]).mAddSC, 0, ((InterEquipWindow)equipWindow[slotKey]).mAddSCMax, 0, 0);
			if (str.Length > 0)
			{
				if (rst.Length != 0)
				{
					rst += "<br>";
				}
				rst += str;
			}
			// HP and MP bonuses use the single-value builder with no suffix.
			str = tip_make_equip_base_adv(PromptString.cItemTipMaxHp, ((InterEquipWindow)equipWindow[slotKey]).mAddHp, 0, "", 0, 0);
			if (str.Length > 0)
			{
				if (rst.Length != 0)
				{
					rst += "<br>";
				}
				rst += str;
			}
			str = tip_make_equip_base_adv(PromptString.cItemTipMaxMp, ((InterEquipWindow)equipWindow[slotKey]).mAddMp, 0, "", 0, 0);
			if (str.Length > 0)
			{
				if (rst.Length != 0)
				{
					rst += "<br>";
				}
				rst += str;
			}
			return (rst);
		}
		
		/// <summary>
		/// Builds a tooltip from the item definition alone, used when there is no item instance.
		/// The name is indented and, for each listed quality, wrapped in a bracketed hex colour tag
		/// closed by "[-]". Quality 0 gets indentation only, and any other value leaves the name
		/// unpadded.
		/// </summary>
		private string ItemTipGem(InterItemDef item_define, bool sell_price, bool dura)
		{
			string rst = "";
			string altertext = "";
			string str = "";
			
			rst += item_define.mName;
			switch(item_define.mQuality)
			{
			case 0: rst = "            "+ rst;break;
			case (int)InterMap.Quality.COMMON: rst = "            [00b1ff]"+ rst+"[-]";break;
			case (int)InterMap.Quality.RARE: rst = "            [f100ff]"+ rst+"[-]";break;
			case (int)InterMap.Quality.EXCELLENT: rst = "            [fffa00]"+ rst+"[-]";break;
			case (int)InterMap.Quality.EPIC: rst = "            [ff8400]"+ rst+"[-]";break;
			case (int)InterMap.Quality.LEGENDARY: rst = "            [ff0000]"+ rst+"[-]";break;
			}
			// Durability shows mDurationMax / 1000 + 1 as both the current and the maximum value.
			// For example, mDurationMax 5000 gives "6/6".
			str = makespan("i_duration",PromptString.cItemDura+(item_define.mDurationMax/1000+1)+"/"+(item_define.mDurationMax/1000+1));
			if(str.Length>0)
			{
				rst = rst + "<br>            "+ str;
			}
			//添加装备的每个属性
			//主动技能
			str = tip_make_dissipative_define(item_define);
			if(str.Length>0)
			{
				rst = rst + "<br><br>" + str;
			}
			
			if(altertext.Length>0)
			{
				rst = rst + altertext;
			}
			//需求
			str = tip_make_need(item_define);
			if(str.Length>0)
			{
				rst = rst + "<br>            " + str;
			}
			//综合战力
			if(item_define.mComatEffectiveness > 0)
			{
				// A positive combat power gets its own block with blank lines around it. Otherwise
				// only an indented "<br>" is appended.
				str = makespan("i_power",PromptString.cItemTipPower + ":"+item_define.mComatEffectiveness);
				if(str.Length>0)
				{
					rst = rst + "<br><br>" + str + "<br>";
				}
			}
			else
			{
				rst = rst + "            <br>";
			}
			//每个属性
			str = make_gem_base_tip(item_define);
			if(str.Length>0)
			{
				rst = rst + PromptString.cTipBaseAttribute + str;
			}

			//描述
			str = tip_make_desp(item_define);
			if(str.Length>0)
			{
				rst = rst + PromptString.cTipItemDescription + str + "  ";
			}
			rst = rst + "<br>";
			return rst;


		}

		/// <summary>
		/// Lists base stats straight from the definition, but only for types that are equipment or
		/// shenqi and not magic equipment; every other type yields an empty string. Lines are
		/// joined with "&lt;br&gt;" only between non-empty ones. Only the three recovery stats
		/// carry a "%" suffix.
		/// </summary>
		private string make_gem_base_tip(InterItemDef item_define)
		{
			string rst = "";
			string str = "";

			if (InterItemDef.IsEquipment(item_define.mTypeID) || InterItemDef.Isshenqi(item_define.mTypeID))
			{
				if (!InterItemDef.IsMagicEquipment(item_define.mTypeID))
				{
					str = tip_make_equip_base_base(PromptString.cItemTipAC, item_define.mAC, 0, item_define.mACMax, 0, 0);
					if (str.Length > 0)
					{
						if (rst.Length != 0)
						{
							rst += "<br>";
						}
						rst += str;
					}
					str = tip_make_equip_base_base(PromptString.cItemTipMAC, item_define.mMAC, 0, item_define.mMACMax, 0, 0);
					if (str.Length > 0)
					{
						if (rst.Length != 0)
						{
							rst += "<br>";
						}
						rst += str;
					}
					str = tip_make_equip_base_base(PromptString.cItemTipDC, item_define.mDC, 0, item_define.mDCMax, 0, 0);
					if (str.Length > 0)
					{
						if (rst.Length != 0)
						{
							rst += "<br>";
						}
						rst += str;
					}
					str = tip_make_equip_base_base(PromptString.cItemTipMC, item_define.mMC, 0, item_define.mMCMax, 0, 0);
					if (str.Length > 0)
					{
						if (rst.Length != 0)
						{
							rst += "<br>";
						}
						rst += str;
					}
					str = tip_make_equip_base_base(PromptString.cItemTipSC, item_define.mSC, 0, item_define.mSCMax, 0, 0);
					if (str.Length > 0)
					{
						if (rst.Length != 0)
						{
							rst += "<br>";
						}
						rst += str;
					}
					str = tip_make_equip_base_adv(PromptString.cItemTipDodge, item_define.mDodge, 0, "", 0, 0);
					if (str.Length > 0)
					{
						if (rst.Length != 0)
						{
							rst += "<br>";
						}
						rst += str;
					}
					str = tip_make_equip_base_adv(PromptString.cItemTipHpRecover, item_define.mHpRecover, 0, "%", 0, 0);
					if (str.Length > 0)
					{
						if (rst.Length != 0)
						{
							rst += "<br>";
						}
						rst += str;
					}
					str = tip_make_equip_base_adv(PromptString.cItemTipMPRecover, item_define.mMpRecover, 0, "%", 0, 0);
					if (str.Length > 0)
					{
						if (rst.Length != 0)
						{
							rst += "<br>";
						}
						rst += str;
					}
					str = tip_make_equip_base_adv(PromptString.cItemTipPosionRecover, item_define.mPoisonRecover, 0, "%", 0, 0);
					if (str.Length > 0)
					{
						if (rst.Length != 0)
						{
							rst += "<br>";
						}
						rst += str;
					}
					str = tip_make_equip_base_adv(PromptString.cItemTipMaxHp, item_define.mMaxHp, 0, "", 0, 0);
					if (str.Length > 0)
					{
						if (rst.Length != 0)
						{
							rst += "<br>";
						}
						rst += str;
					}
					str = tip_make_equip_base_adv(PromptString.cItemTipMaxMp, item_define.mMaxMp, 0, "", 0, 0);
					if (str.Length > 0)
					{
						if (rst.Length != 0)
						{
							rst += "<br>";
						}
						rst += str;
					}
				}
			}
			return rst;
		}
		
		/// <summary>
		/// Chooses the tooltip builder by item kind. A null item is treated as a gem shown from
		/// item_define; otherwise the dissipative, gem stone, equipment and wing checks run in that
		/// order, and a type accepted by more than one check takes the first match. Gem stones,
		/// equipment and wings all share ItemTipEquipment. A type matching none of the checks
		/// returns an empty string.
		/// </summary>
		public string ItemTip(InterItem item, InterItemDef item_define, InterItem item_Icontrast, InterItemDef item_contrast, bool ChangeColor, bool sell_price, bool dura, int Strengthenlevel,int target=-1,int targetID=-1)
		{
			string rst = "";
			
			if(item == null)
			{
				//宝石
				return ItemTipGem(item_define,sell_price, dura);
			}
			else if(InterItemDef.IsDissipative(item.mTypeID))
			{
				return ItemTipDissipative(item,item_define,sell_price,dura);
			}
			//结晶
			else if(InterItemDef.IsGemStone(item.mTypeID))
			{
				//装备提示
				rst = ItemTipEquipment(item,item_define, item_Icontrast,item_contrast,ChangeColor,sell_price,dura,Strengthenlevel,target,targetID);
				return rst;
			}
			//装备
			else if(InterItemDef.IsEquipment(item.mTypeID))
			{
				return ItemTipEquipment(item,item_define, item_Icontrast,item_contrast,ChangeColor,sell_price,dura,Strengthenlevel,target,targetID);
			}
			//翅膀
			else if(InterItemDef.IsWingEquip(item.mTypeID))
			{
				return ItemTipEquipment(item,item_define, item_Icontrast,item_contrast,ChangeColor,sell_price,dura,Strengthenlevel,target,targetID);
			}
					
			return rst;
		}
		/// <summary>
		/// Shop variant. A null item still gets the definition-only gem tooltip. Every non-null
		/// item, whatever its type, goes to the shop dissipative builder, with the two extra
		/// dictionaries passed through.
		/// </summary>
		public string ItemTip1(InterItem item, InterItemDef item_define, bool sell_price, bool dura,Dictionary<object, object> o,Dictionary<object, object> dds)
		{
			if(item == null)
			{
				//宝石
				return ItemTipGem(item_define,sell_price, dura);
			}
			else 
				return ItemTipDissipativeShop(item,item_define,sell_price,dura,o,dds);

		}		
		
		/// <summary>
		/// Each request below builds a message from a numeric id with BuildBA, writes its arguments
		/// in the listed order and sends it. The write order is the wire layout, so reordering the
		/// writes changes what the receiver reads.
		/// </summary>
		public void ActGuildMasterAuth(int type_id)
		{
			ByteArray ba = BuildBA(14194);
			ba.writeInt(type_id);
			SendMsg(ba);
		}

		//捐助VIP经验
		public void Donate(int type_id) {
			ByteArray ba = BuildBA(16259);
			ba.writeInt(type_id);
			SendMsg(ba);
		}
		public void GetVipinfo(int level)
		{
			ByteArray ba = BuildBA(16262);
			ba.writeInt(level);
			SendMsg(ba);
		}
		/// <summary>
		/// Requests with no arguments send only the message id.
		/// </summary>
		public void GetVipGift()
		{
			ByteArray ba = BuildBA(16264);
			SendMsg(ba);
		}
		public void ReqUseItemGetBind()
		{
			ByteArray ba = BuildBA(14871);
			SendMsg(ba);
		}
		public void ReqOpenPanel(int id)
		{
			ByteArray ba = BuildBA(16234);
			ba.writeInt(id);
			SendMsg(ba);
		}
		public void GetDailySignGift()
		{
			ByteArray ba = BuildBA(16292);
			SendMsg(ba);
		}
		public void ChangeConsignSellStatus(int type,int pos,int priceType,int priceNum)
		{
			ByteArray ba = BuildBA(16293);
			ba.writeInt(type);
			ba.writeInt(pos);
			ba.writeInt(priceType);
			ba.writeInt(priceNum);
			SendMsg(ba);
		}
		public void ReqConsignBuyItem(int itemid1 , int itemid2)
		{
			ByteArray ba = BuildBA(16297);
			ba.writeInt(itemid1);
			ba.writeInt(itemid2);
			SendMsg(ba);
		}
		public void ReqGetConsignMoney()
		{
			ByteArray ba = BuildBA(16299);
			SendMsg(ba);
		}
		/// <summary>
		/// The two strings go through writeString between the two leading and the two trailing
		/// ints, keeping the parameter order.
		/// </summary>
		public void ReqGetConsignBuyInfo(int search_type,int page,string itemName,string consignerName,int moneyType,int sortType)
		{
			ByteArray ba = BuildBA(16295);
			ba.writeInt(search_type);
			ba.writeInt(page);
			
			writeString(ba,itemName);
			writeString(ba,consignerName);
			
			ba.writeInt(moneyType);
			ba.writeInt(sortType);
			SendMsg(ba);
		}


		public void OneWorldDirectFly(int srcid , int x , int y , int dir)
		{
			ByteArray ba = BuildBA(16260);
			ba.writeInt(srcid);
			ba.writeInt(x);
			ba.writeInt(y);
			ba.writeInt(dir);
			SendMsg(ba);
		}

		/// <summary>
		/// The cached guild goods are emptied, under a lock on the list itself, before the page
		/// request is sent.
		/// </summary>
		public void ReqGuildShop(int page)
		{
			lock (mMainCharacter.mGuildGoods)
			{
				mMainCharacter.mGuildGoods.Clear();
			}
			ByteArray ba = BuildBA(16337);
			ba.writeInt(page);
			SendMsg(ba);
		}
		
		/// <summary>
		/// All eight settings travel in one message in parameter order, so callers pass every limit
		/// on each request.
		/// </summary>
		public void ReqFast(int position, int autoUseProtectionProb , int autoBuyProtectionProb ,int UpgradeTime , int limitUseGold , int limitUseVcoin , int limitUseUpgradeItem,int limitUseProtectionItem)
		{
			ByteArray ba = BuildBA(16342);
			ba.writeInt(position);
			ba.writeInt(autoUseProtectionProb);
			ba.writeInt(autoBuyProtectionProb);
			ba.writeInt(UpgradeTime);
			ba.writeInt(limitUseGold);
			ba.writeInt(limitUseVcoin);
			ba.writeInt(limitUseUpgradeItem);
			ba.writeInt(limitUseProtectionItem);
			SendMsg(ba);
		}
		
		public void GuildBuy(int page , int index , int num)
		{
			ByteArray ba = BuildBA(16341);
			ba.writeInt(page);
			ba.writeInt(index);
			ba.writeInt(num);
			SendMsg(ba);
		}

		public void MainPlayerLocalPosition(int pos_x , int pos_y , int dir)
		{
			ByteArray ba = BuildBA(16358);
			
			ba.writeInt(pos_x);
			ba.writeInt(pos_y);
			ba.writeInt(dir);

			SendMsg(ba);
		}

		public void DivideItem(int Pos , int divide_num)
		{
			ByteArray ba = BuildBA(16360);
			
			ba.writeInt(Pos);
			ba.writeInt(divide_num);
			
			SendMsg(ba);
		}
		public void OpenMail() //打开邮箱
		{
			ByteArray ba = BuildBA(16363);
			SendMsg(ba);
		}

		public void GetMailTitle(int index) //读取邮箱列表
		{
			ByteArray ba = BuildBA(16365);
			ba.writeInt(index);
			SendMsg(ba);
		}
		public void GetMailData(int index)	// 打开邮件
		{
			ByteArray ba = BuildBA(16367);
			ba.writeInt(index);
			SendMsg(ba);
		}
		public void GetMailItem(int index) //领取物品
		{
			ByteArray ba = BuildBA(16369);
			ba.writeInt(index);
			SendMsg(ba);
		}
		public void OperatorMount(int Operator, int IndexId, int TypeId) //操作坐骑 Operator 1.骑乘 2.强化 3.喂养
		{
			ByteArray ba = BuildBA(16375);
			ba.writeInt(Operator);
			ba.writeInt(IndexId);
			ba.writeInt(TypeId);
			SendMsg(ba);
		}
		public void GetMountDesp(int TypeId)
		{
			ByteArray ba = BuildBA(16378);
			ba.writeInt(TypeId);
			SendMsg(ba);
		}
		
		/// <summary>
		/// The target name is written with writeString, the same helper the consign search uses for
		/// its text fields.
		/// </summary>
		public void FastTeam(string target_name)
		{
			ByteArray ba = BuildBA(16371);
			writeString(ba, target_name);
			SendMsg(ba);
		}

		public void SuperEquipComposite(int item1Pos, int item2Pos, int item3Pos, int item4Pos, int protectorPos, int reqType)
		{
			ByteArray ba = BuildBA(16382);
			ba.writeInt(item1Pos);
			ba.writeInt(item2Pos);
			ba.writeInt(item3Pos);
			ba.writeInt(item4Pos);
			ba.writeInt(protectorPos);
			ba.writeInt(reqType);
			SendMsg(ba);
		}

		//网络模块
		public void netNotifyItemStrongInfo(ByteArray msg)
		{
			// Reads one string, splits it into records on ';' and each record into fields on ','.
			// Each record is stored as a string[] in a list under the key "info". Example: "a,b;c"
			// gives two records, ["a","b"] and ["c"]. An empty string gives one record holding a
			// single empty field, and a trailing ';' adds such an empty record at the end.
			string item_msg = readString(msg);
			string[] recordTexts = item_msg.Split(';');
			List<object> records = new List<object>();
			for (int i = 0; i < recordTexts.Length; i++)
			{
				records.Add(recordTexts[i].Split(','));
			}
			
			Dictionary<object, object> paramMap = new Dictionary<object, object>();
			paramMap.Add("info", records);
			InterClientEvent.Call_NOTIFY_ITEM_STRONG_INFO(paramMap);
		}
		public void netNotifyGemFusionInfo(ByteArray msg)
		{
			// Parses the message the same way as the strong-info handler, but raises the result
			// through the gem fusion event.
			string item_msg = readString(msg);
			string[] recordTexts = item_msg.Split(';');
			List<object> records = new List<object>();
			for (int i = 0; i < recordTexts.Length; i++)
			{
				records.Add(recordTexts[i].Split(','));
			}

			Dictionary<object, object> paramMap = new Dictionary<object, object>();
			paramMap.Add("info", records);
			InterClientEvent.Call_NOTIFY_GEM_FUSION_INFO(paramMap);
		}

	}
	
}
