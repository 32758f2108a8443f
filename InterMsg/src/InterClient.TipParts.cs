/*
 * Builds the HTML-like tooltip text for an item from the item instance, its InterItemDef
 * definition and the main character's current stats. Each tip_make_* helper returns one fragment,
 * usually wrapped by makespan with a style class, or an empty string when it has nothing to show.
 * ItemTipDissipative and ItemTipDissipativeShop call the helpers in a fixed order, test each
 * fragment's length and join only the non-empty ones with <br> breaks. Requirement and price
 * fragments pick an ok or fail style by comparing against mMainCharacter, and lookups in the
 * shared mItemDesp2 definition table are made while holding a lock on that table.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System;
namespace InterMsg
{
	public partial class InterClient {
		
		/// <summary>
		/// Returns the coloured title line: a 12-space indent, the name, an optional "(绑)" bound
		/// marker and an upgrade-level suffix, all wrapped in a colour tag chosen by the
		/// definition's quality.
		/// </summary>
		private string tip_make_name(InterItem item,InterItemDef item_define)
		{
			string name=item_define.mName;
			// Mount equipment takes its name from the item instance rather than the definition,
			// and appends "+" and mUpdMAC when that value is non-zero.
			if(InterItemDef.IsMounstEquip(item_define.mTypeID))
			{
				if(item.mUpdMAC!=0)
				{
					name=item.mName+"+"+item.mUpdMAC;
				}
				else
				{
					name=item.mName;
				}
			}
			int level=item.mLevel;
			// Digits are stripped only from names with no "(" or "[", so "Sword3" becomes "Sword"
			// while "Sword(3)" keeps its digit.
			if(name.IndexOf("(")<0&&name.IndexOf("[")<0)
			{
				name=Regex.Replace(name,"[0-9]","");
			}
			string text="            ";
			if((item.mItemFlags&InterItem.ITEM_FLAG_BIND)!=0)
			{
				text+=name+"(绑) ";
			}
			else
			{
				text+=name;
			}
			// The upgrade level is appended as its own makespan1 span after the name, for example
			// " +7" when mLevel is 7.
			if(level>0)
			{
				text+=makespan1("i_name_upgrade_lv"," +"+level);
			}
			// Qualities 1 to 5 wrap the whole line in a "[rrggbb]...[-]" colour pair; any other
			// quality, including 0, leaves the text uncoloured.
			switch(item_define.mQuality)
			{
				case 1:
					text="[00b1ff]"+text+"[-]";
					break;
				case 2:
					text="[f100ff]"+text+"[-]";
					break;
				case 3:
					text="[fffa00]"+text+"[-]";
					break;
				case 4:
					text="[ff8400]"+text+"[-]";
					break;
				case 5:
					text="[ff0000]"+text+"[-]";
					break;
			}
			return text;
		}
		
		/// <summary>
		/// A weight of zero or below yields an empty string, so the callers skip the weight line
		/// altogether.
		/// </summary>
		private string tip_make_weight(int weight)
		{
			if(weight>0)
			{
				return makespan("i_weight",PromptString.cItemTipWeight+weight);
			}
			return "";
		}
		
		/// <summary>
		/// Collects the bind and use-bind markers into one i_flag span, separated by a space when
		/// both appear; with neither flag set it returns an empty string.
		/// </summary>
		private string tip_make_flag(int typeid,int flag)
		{
			string text="";
			if((flag&InterItem.ITEM_FLAG_BIND)!=0)
			{
				if(text.Length>0)
				{
					text+=" ";
				}
				text+=PromptString.cItemTipBind;
			}
			// The use-bind marker is shown only for non-dissipative types, so consumables never
			// display it even when the flag is set.
			if(InterItemDef.IsDissipative(typeid)==false)
			{
				if((flag&InterItem.ITEM_FLAG_USE_BIND)!=0)
				{
					if(text.Length>0)
					{
						text+=" ";
					}
					text+=PromptString.cItemTipUseBind;
				}
			}
			if(text.Length>0)
			{
				text=makespan("i_flag",text);
			}
			return text;
		}
		
		/// <summary>
		/// Computes what the shop pays for the item, a third of the definition price, and labels it
		/// with the bound or unbound game-money suffix according to the item's bind flag.
		/// </summary>
		private string tip_make_sell_price(InterItem item,InterItemDef item_define)
		{
			string text="";
			// Integer division truncates here: a price of 100 gives 33.
			int price=item_define.mPrice/3;
			if(InterItemDef.IsEquipment(item.mTypeID)==true)
			{
				// Equipment is scaled by remaining durability in floating point, then truncated:
				// price 100 with mDuration 5000 of mDuraMax 10000 gives 33.33 * 0.5 = 16.67, shown
				// as 16.
				price=(int)(item_define.mPrice/3.0*item.mDuration/item.mDuraMax);
			}
			// Any result of zero or below is raised to 1, so even a worthless or fully worn item
			// shows a sell price of 1.
			if(price<=0)
			{
				price=1;
			}
			if((item.mItemFlags&InterItem.ITEM_FLAG_BIND)!=0)
			{
				text=makespan("i_sell_price",PromptString.cItemTipShopSell+price+PromptString.cItemTipBindGM);
			}
			else
			{
				text=makespan("i_sell_price",PromptString.cItemTipShopSell+price+PromptString.cItemTipGM);
			}
			return text;
		}
		
		/// <summary>
		/// The shop's buy price of the goods, from goods["price_type"] and goods["price"];
		/// tip_make_sell_price shows what the shop pays instead.
		/// Each price_type check sets DDcanbuy for the caller, so it follows the player's balance
		/// in the matching currency. 0 is game money, 1 is VCoin, 2 is bound VCoin and 3 is bound
		/// game money. Any other type leaves DDcanbuy unset and returns an empty string. The casts
		/// throw if "price_type" or "price" is missing or not a boxed int.
		/// </summary>
		private string tip_make_shop_price(InterItem item,InterItemDef item_define,Dictionary<object,object> goods,Dictionary<object,object> dds)
		{
			string text="";
			// The four price_type checks are independent ifs rather than else-ifs, but they test
			// distinct values, so at most one of them sets text and DDcanbuy.
			if((int)goods["price_type"]==3)
			{
				if(mMainCharacter.mGameMoneyBind>=(int)goods["price"])
				{
					// The limitok or limitfail span class is the only visual difference between an
					// affordable and an unaffordable price; the displayed amount is the raw
					// goods["price"] value.
					text="<br><span class='limitok'>"+PromptString.cShopPrice+":"+goods["price"]+PromptString.cItemTipBindGM+"</span>";
					dds["DDcanbuy"]=true;
				}
				else
				{
					text="<br><span class='limitfail'>"+PromptString.cShopPrice+":"+goods["price"]+PromptString.cItemTipBindGM+"</span>";
					dds["DDcanbuy"]=false;
				}
			}
			if((int)goods["price_type"]==2)
			{
				if(mMainCharacter.mVCoinBind>=(int)goods["price"])
				{
					text="<br><span class='limitok'>"+PromptString.cShopPrice+":"+goods["price"]+PromptString.cItemTipVcoinBind+"</span>";
					dds["DDcanbuy"]=true;
				}
				else
				{
					text="<br><span class='limitfail'>"+PromptString.cShopPrice+":"+goods["price"]+PromptString.cItemTipVcoinBind+"</span>";
					dds["DDcanbuy"]=false;
				}
			}
			if((int)goods["price_type"]==1)
			{
				if(mMainCharacter.mVCoin>=(int)goods["price"])
				{
					text="<br><span class='limitok'>"+PromptString.cShopPrice+":"+goods["price"]+PromptString.cItemTipVcoin+"</span>";
					dds["DDcanbuy"]=true;
				}
				else
				{
					text="<br><span class='limitfail'>"+PromptString.cShopPrice+":"+goods["price"]+PromptString.cItemTipVcoin+"</span>";
					dds["DDcanbuy"]=false;
				}
			}
			if((int)goods["price_type"]==0)
			{
				if(mMainCharacter.mGameMoney>=(int)goods["price"])
				{
					text="<br><span class='limitok'>"+PromptString.cShopPrice+":"+goods["price"]+PromptString.cItemTipGM+"</span>";
					dds["DDcanbuy"]=true;
				}
				else
				{
					text="<br><span class='limitfail'>"+PromptString.cShopPrice+":"+goods["price"]+PromptString.cItemTipGM+"</span>";
					dds["DDcanbuy"]=false;
				}
			}
			return text;
		}
		
		/// <summary>
		/// An empty description yields an empty string, so callers skip the description heading as
		/// well.
		/// </summary>
		private string tip_make_desp(InterItemDef item_define)
		{
			string text="";
			if(item_define.mDesp.Length>0)
			{
				text+=makespan("i_desp",item_define.mDesp);
			}
			return text;
		}
		
		/// <summary>
		/// Builds the requirement lines for reborn level, character level or yuanshen level, job
		/// and clothing gender, each styled i_need_ok or i_need_fail against mMainCharacter.
		/// </summary>
		private string tip_make_need(InterItemDef item_define)
		{
			string text="";
			bool hasRebornNeed=false;
			// The reborn requirement appears only when mNeedParam2 is positive, and it is followed
			// by a <br> so the level line starts on a new line.
			if(item_define.mNeedParam2>0)
			{
				if(item_define.mNeedParam2<=mMainCharacter.mRebornLevel)
				{
					text+=makespan("i_need_ok",PromptString.cItemNeedRebornLevel+item_define.mNeedParam2);
				}
				else
				{
					text+=makespan("i_need_fail",PromptString.cItemNeedRebornLevel+item_define.mNeedParam2);
				}
				hasRebornNeed=true;
				if(text.Length>0)
				{
					text+="<br>";
				}
			}
			// Type ids from 150000 to 310000 inclusive compare mNeedParam with yuanshenlevel;
			// every other id compares it with the character level.
			if(item_define.mTypeID<150000||item_define.mTypeID>310000)
			{
				string indent;
				indent="            ";
				// The level line is indented only when a reborn line precedes it, so a lone level
				// requirement stays flush with the start of the block.
				if(hasRebornNeed==false)
				{
					indent="";
				}
				if(item_define.mNeedParam<=mMainCharacter.mLevel)
				{
					// A level requirement of 0 that is met produces no line at all.
					if(item_define.mNeedParam!=0)
					{
						text+=makespan("i_need_ok",indent+PromptString.cItemNeedLevel+item_define.mNeedParam);
					}
				}
				else
				{
					// A too-low level still shows as met when the character's reborn level is
					// strictly above the required reborn level; for example, needing level 80 at
					// reborn 0 is met by a level-50 character at reborn 1.
					if(mMainCharacter.mRebornLevel>item_define.mNeedParam2)
						text+=makespan("i_need_ok",indent+PromptString.cItemNeedLevel+item_define.mNeedParam);
					else
						text+=makespan("i_need_fail",indent+PromptString.cItemNeedLevel+item_define.mNeedParam);
				}
			}
			else
			{
				if(item_define.mNeedParam<=mMainCharacter.yuanshenlevel)
				{
					if(item_define.mNeedParam!=0)
					{
						text+=makespan("i_need_ok",PromptString.cItemNeedYuanshenLevel+item_define.mNeedParam);
					}
				}
				else
				{
					text+=makespan("i_need_fail",PromptString.cItemNeedYuanshenLevel+item_define.mNeedParam);
				}
			}
			// Job ids 100, 101 and 102 map to the three job names; a matching job shows in the ok
			// style, a different non-zero job in the fail style, and 0 or any other value adds no
			// job line.
			if(item_define.mNeedType==mMainCharacter.mJob)
			{
				if(item_define.mNeedType==100)
				{
					text+=makespan("i_need_ok","<br/>            职业需求:"+PromptString.cItemNeedDC);
				}
				else if(item_define.mNeedType==101)
				{
					text+=makespan("i_need_ok","<br/>            职业需求:"+PromptString.cItemNeedMC);
				}
				else if(item_define.mNeedType==102)
				{
					text+=makespan("i_need_ok","<br/>            职业需求:"+PromptString.cItemNeedSC);
				}
			}
			else if(item_define.mNeedType!=0)
			{
				if(item_define.mNeedType==100)
				{
					text+=makespan("i_need_fail","<br/>            职业需求:"+PromptString.cItemNeedDC);
				}
				else if(item_define.mNeedType==101)
				{
					text+=makespan("i_need_fail","<br/>            职业需求:"+PromptString.cItemNeedMC);
				}
				else if(item_define.mNeedType==102)
				{
					text+=makespan("i_need_fail","<br/>            职业需求:"+PromptString.cItemNeedSC);
				}
			}
			if(InterItemDef.IsCloth(item_define.mTypeID)==true)
			{
				// For clothing, a resource id from 1 to 999 marks a male-only item and one above
				// 1000 a female-only item; resource id 0 or exactly 1000 adds no gender line.
				if(item_define.mResourceID<1000&&item_define.mResourceID!=0)
				{
					// Gender value 200 satisfies the male requirement and 201 the female one; any
					// other gender value shows both in the fail style.
					if(mMainCharacter.mGender==200)
					{
						if(text.Length>0)
						{
							text+="<br><br>";
						}
						text+=makespan("i_need_ok",PromptString.cItemNeedGenderMale);
					}
					else
					{
						if(text.Length>0)
						{
							text+="<br><br>";
						}
						text+=makespan("i_need_fail",PromptString.cItemNeedGenderMale);
					}
				}
				else if(item_define.mResourceID>1000)
				{
					if(mMainCharacter.mGender==201)
					{
						if(text.Length>0)
						{
							text+="<br><br>";
						}
						text+=makespan("i_need_ok",PromptString.cItemNeedGenderFamale);
					}
					else
					{
						if(text.Length>0)
						{
							text+="<br><br>";
						}
						text+=makespan("i_need_fail",PromptString.cItemNeedGenderFamale);
					}
				}
			}
			return text;
		}
		
		private string tip_make_duration(InterItem item)
		{
			// Both values are divided by 1000 and raised by 1 before formatting with no decimals,
			// so the display never shows 0 while the item still has durability.
			float dura=item.mDuration/1000+1;
			float durationmax=item.mDuraMax/1000+1;
			// Durability of zero or below shows the broken text in the fail style instead of the
			// ratio.
			if(item.mDuration>0)
			{
				return makespan("i_duration",PromptString.cItemDura+dura.ToString("0")+"/"+durationmax.ToString("0"));
			}
			else
			{
				return makespan("i_need_fail",PromptString.cItemBreak);
			}
		}
		
		/// <summary>
		/// mValidation of 0 shows the invalid marker whatever mRemainTime holds; otherwise a
		/// positive mRemainTime shows the countdown, and zero or below shows nothing.
		/// </summary>
		private string tip_make_validation(InterItem item)
		{
			if(item.mValidation==0)
			{
				return makespan("i_invalidate",PromptString.cItemInvidation);
			}
			else if(item.mRemainTime>0)
			{
				return makespan("i_validate",GetRemainTime(item.mRemainTime));
			}
			return "";
		}
		
		/// <summary>
		/// Splits a count of seconds into days, hours, minutes and seconds, leaving out zero day,
		/// hour and minute parts while always showing seconds with at least two digits.
		/// </summary>
		private string GetRemainTime(int remainTime)
		{
			int lefttime=remainTime;
			string secondStr;
			// Worked example: 90061 gives 1 day, leaves 3661, then 1 hour, leaves 61, then 1
			// minute and 1 second, shown as 1 day 1 hour 1 minute 01 seconds; 3605 gives 1 hour
			// and 05 seconds with the minute part left out.
			int day=(int)(lefttime/86400.0);
			lefttime=lefttime%86400;
			int hour=(int)(lefttime/3600.0);
			lefttime=lefttime%3600;
			int minute=(int)(lefttime/60.0);
			lefttime=lefttime%60;
			int second=lefttime;
			if(lefttime>=0)
			{
				string leftTimeStr=PromptString.cMSCRemainTime;
				if(day>=1)
				{
					leftTimeStr=leftTimeStr+day+PromptString.cMSCDay;
				}
				if(hour>=1)
				{
					leftTimeStr=leftTimeStr+hour+PromptString.cMSCHour;
				}
				if(minute>=1)
				{
					leftTimeStr=leftTimeStr+minute+PromptString.cMSCMinite;
				}
				if(second>=0)
				{
					secondStr=second+PromptString.cMSCSecond;
					// A single-digit second is padded by putting "0" in front of the number and
					// its suffix.
					if(second<=9)
					{
						leftTimeStr=leftTimeStr+"0"+secondStr;
					}
					else
					{
						leftTimeStr+=secondStr;
					}
				}
				return leftTimeStr;
			}
			else
				return "";
		}
		
		/// <summary>
		/// Describes a consumable from its definition alone, with no item instance, so use counts
		/// come from the definition's mDurationMax and not from remaining uses.
		/// </summary>
		private string tip_make_dissipative_define(InterItemDef item_define)
		{
			string text="";
			// Sub types 1, 2 and 7 use the plain recovery labels and 4, 5 and 8 the K-suffixed
			// ones; types 6 and 12 and any unlisted sub type produce an empty string.
			switch(item_define.SubType)
			{
				case 1:
				case 2:
				case 7:
					if(item_define.HPChange>0)
					{
						text+=makespan("i_domain_base",PromptString.cItemHPRevo)+makespan("i_value_base",item_define.HPChange.ToString());
					}
					if(item_define.MPChange>0)
					{
						if(text.Length>0)
						{
							text+="<br>";
						}
						text+=makespan("i_domain_base",PromptString.cItemMPRevo)+makespan("i_value_base",item_define.MPChange.ToString());
					}
					if(item_define.mDurationMax>1)
					{
						// In these cases the use-count line follows the recovery lines without a
						// <br>, unlike the MP line above it.
						text+=makespan("i_domain_base",PromptString.cItemCanUse)+makespan("i_value_base",item_define.mDurationMax.ToString())+makespan("i_domain_base",PromptString.cItemCi);
					}
					break;
				case 4:
				case 5:
				case 8:
					if(item_define.HPChange>0)
					{
						text+=makespan("i_domain_base",PromptString.cItemHPRevoK)+makespan("i_value_base",item_define.HPChange.ToString());
					}
					if(item_define.MPChange>0)
					{
						if(text.Length>0)
						{
							text+="<br>";
						}
						text+=makespan("i_domain_base",PromptString.cItemMPRevoK)+makespan("i_value_base",item_define.MPChange.ToString());
					}
					if(item_define.mDurationMax>1)
					{
						text+=makespan("i_domain_base",PromptString.cItemCanUse)+makespan("i_value_base",item_define.mDurationMax.ToString())+makespan("i_domain_base",PromptString.cItemCi);
					}
					break;
				case 9:
					InterItemDef zip_define;
					// The packed item's definition is found by ZipType in mItemDesp2 under the
					// table lock; if the key is missing, nothing is shown for this sub type.
					lock(mItemDesp2)
					{
						if(mItemDesp2.ContainsKey(item_define.ZipType))
						{
							zip_define=mItemDesp2[item_define.ZipType];
							text+=makespan("i_domain_base",PromptString.cItemTipContent)+makespan("i_value_base",zip_define.mName);
							text+="<br>"+makespan("i_domain_base",PromptString.cItemTipNumber)+makespan("i_value_base",item_define.ZipNumber.ToString());
						}
					}
					break;
				case 10:
					text+=makespan("i_domain_base",PromptString.cItemTipDownPK)+makespan("i_value_base",item_define.HPChange.ToString());
					break;
				case 11:
					text+="<br><br>"+makespan("i_domain_base",PromptString.cItemTipHPRevoPSec)+makespan("i_value_base", item_define.mHpRecover.ToString())+makespan("i_domain_base",PromptString.cItemTipDian)+
						"<br>"+makespan("i_domain_base",PromptString.cItemTipMPRevoPSec)+makespan("i_value_base",item_define.mMpRecover.ToString())+makespan("i_domain_base",PromptString.cItemTipDian);
					break;
				case 13:
					text+=makespan("i_domain_base",PromptString.cItemTipAddProb)+makespan("i_value_base",item_define.mAC+"%");
					break;
				case 3:
				case 30:
					if(item_define.mDurationMax>1)
					{
						text+=makespan("i_domain_base",PromptString.cItemCanUse)+makespan("i_value_base",item_define.mDurationMax.ToString())+makespan("i_domain_base",PromptString.cItemCi);
					}
					break;
				case 6:
					break;
				case 12:
					break;
			}
			return text;
		}
		
		/// <summary>
		/// Describes a consumable instance; unlike tip_make_dissipative_define it shows remaining
		/// uses from the item's own mDuration and adds per-instance sub types such as 12, 15 and
		/// 20.
		/// </summary>
		private string tip_make_dissipative(InterItem item,InterItemDef item_define)
		{
			string text="";
			InterItemDef zip_define;
			string pingJi;
			int i;
			switch(item_define.SubType)
			{
				case 1:
				case 2:
				case 7:
					if(item_define.HPChange>0)
					{
						text+=makespan("i_domain_base",PromptString.cItemHPRevo)+makespan("i_value_base",item_define.HPChange.ToString());
					}
					if(item_define.MPChange>0)
					{
						if(text.Length>0)
						{
							text+="<br>";
						}
						text+=makespan("i_domain_base",PromptString.cItemMPRevo)+makespan("i_value_base",item_define.MPChange.ToString());
					}
					// More than one remaining use shows the total across the stack: mDuration plus
					// mDuraMax for each further packed unit, so 3 uses left, mDuraMax 5 and
					// mZipNum 4 give 3 + 5 * 3 = 18.
					if(item.mDuration>1)
					{
						if(text.Length>0)
						{
							text+="<br>";
						}
						text+=makespan("i_domain_base",PromptString.cItemStellUse)+makespan("i_value_base",(item.mDuration+item.mDuraMax*(item.mZipNum-1)).ToString())+makespan("i_domain_base",PromptString.cItemCi);
					}
					else if(item.mDuration<=0)
					{
						if(item_define.mDurationMax>1)
						{
							text+=makespan("i_domain_base",PromptString.cItemCanUse)+makespan("i_value_base",item_define.mDurationMax.ToString())+makespan("i_domain_base",PromptString.cItemCi);
						}
					}
					break;
				case 4:
				case 5:
				case 8:
					if(item_define.HPChange>0)
					{
						text+=makespan("i_domain_base", PromptString.cItemHPRevoK)+makespan("i_value_base",item_define.HPChange.ToString());
					}
					if(item_define.MPChange>0)
					{
						if(text.Length>0)
						{
							text+="<br>";
						}
						text+=makespan("i_domain_base","            "+PromptString.cItemMPRevoK)+makespan("i_value_base",item_define.MPChange.ToString());
					}
					if(item.mDuration>1)
					{
						if(text.Length>0)
						{
							text+="<br>";
						}
						text+=makespan("i_domain_base",PromptString.cItemStellUse)+makespan("i_value_base",(item.mDuration+item.mDuraMax*(item.mZipNum-1)).ToString())+makespan("i_domain_base",PromptString.cItemCi);
					}
					else if(item.mDuration<=0)
					{
						if(item_define.mDurationMax>1)
						{
							text+=makespan("i_domain_base",PromptString.cItemCanUse)+makespan("i_value_base",item_define.mDurationMax.ToString())+makespan("i_domain_base", PromptString.cItemCi);
						}
					}
					break;
				case 20:
					// Sub type 20 shows mDuration itself as the obtainable amount.
					text+=makespan("i_domain_base",PromptString.cItemCanGet)+makespan("i_value_base",item.mDuration.ToString());
					break;
				case 9:
					lock(mItemDesp2)
					{
						if(mItemDesp2.ContainsKey(item_define.ZipType))
						{
							zip_define=mItemDesp2[item_define.ZipType];
							text+=makespan("i_domain_base",PromptString.cItemTipContent)+makespan("i_value_base",zip_define.mName);
							text+="<br>            "+makespan("i_domain_base",PromptString.cItemTipNumber)+makespan("i_value_base",item_define.ZipNumber.ToString());
						}
					}
					break;
				case 10:
					text+=makespan("i_domain_base",PromptString.cItemTipDownPK)+makespan("i_value_base",item_define.HPChange.ToString());
					break;
				case 11:
					// Sub type 11 prefixes the durability fragment before the per-second recovery
					// rates.
					text+=tip_make_duration(item);
					text+= "<br><br>"+ makespan("i_domain_base",PromptString.cItemTipHPRevoPSec)+makespan("i_value_base", item_define.mHpRecover.ToString())+makespan("i_domain_base",PromptString.cItemTipDian)+
						"<br>"+makespan("i_domain_base",PromptString.cItemTipMPRevoPSec)+makespan("i_value_base",item_define.mMpRecover.ToString())+makespan("i_domain_base",PromptString.cItemTipDian);
					break;
				case 12:
					// The rating shows the number followed by that many stars, so mDuraMax 3 gives
					// "3 ★★★"; zero or below gives just the number and a space.
					pingJi=item.mDuraMax+" ";
					for(i=0;i<item.mDuraMax;i++)
					{
						pingJi+="★";
					}
					text+=makespan("i_domain_base",PromptString.cItemTipPingJi)+makespan("i_value_base",pingJi);
					break;
				case 13:
					text+=makespan("i_domain_base",PromptString.cItemTipAddProb)+makespan("i_value_base",item_define.mAC+"%");
					break;
				case 15:
					text+=tip_make_duration(item);
					break;
				case 3:
				case 30:
					// For sub types 3 and 30 the remaining count is mDuration alone, with no stack
					// multiplication.
					if(item.mDuration>1)
					{
						text+=makespan("i_domain_base",PromptString.cItemStellUse)+makespan("i_value_base",item.mDuration.ToString())+makespan("i_domain_base",PromptString.cItemCi);
					}
					else if(item.mDuration<=0)
					{
						if(item_define.mDurationMax>1)
						{
							text+=makespan("i_domain_base",PromptString.cItemCanUse)+makespan("i_value_base",item_define.mDurationMax.ToString())+makespan("i_domain_base",PromptString.cItemCi);
						}
					}
					break;
				case 6:
					break;
				case 14:
					break;
				case 16:
					break;
				case 17:
					break;
				case 18:
					break;
				case 19:
					break;
			}
			return text;
		}
		
		/// <summary>
		/// Builds the shop version of a consumable tip: name with icon, weight, effects and
		/// requirements, the shop buy price, description, validity and the split hint, separated by
		/// a thin image divider.
		/// </summary>
		private string ItemTipDissipativeShop(InterItem item,InterItemDef item_define,bool sell_price,bool dura,Dictionary<object,object> o,Dictionary<object,object> dds)
		{
			string text="";
			string result="";
			string make_str="";
			string html="";
			// html is the divider image reused after each section; htmlurl places the item icon on
			// the right, pulled up to sit beside the name.
			html="<img src='"+mResPath+"data/tips/12.png' height='5' vspace='3' hspace='0'/>";
			string url=mResPath;
			// The icon path is mResPath plus "data/i/", the icon id converted by
			// ToolsID2String.tran, and ".png".
			url=url+"data/i/"+ToolsID2String.tran(item_define.mIconID)+".png";
			string htmlurl="<img src='"+url+"' vspace='-20' hspace='2' width='39' height='39' align='right' />";
			result=htmlurl+"<br><br>"+html;
			// The name is put in front of the icon markup, so the icon and divider follow the name
			// line.
			result=tip_make_name(item,item_define)+result;
			make_str=tip_make_weight(item_define.mWeight);
			if(make_str.Length>0)
			{
				result+="<br>"+make_str+html;
			}
			text="";
			make_str=tip_make_dissipative(item, item_define);
			if(make_str.Length>0)
				{
					text+=make_str;
				}
			make_str=tip_make_need(item_define);
			if(make_str.Length>0)
				{
					text+=make_str;
				}
			if(text.Length>0)
				{
					result+=("<br>"+text+html+"<br>");
				}
			text="";
			if(sell_price)
			{	make_str=tip_make_shop_price(item, item_define,o,dds);
				if(make_str.Length>0)
				{
					text+=make_str+html;
				}
			}
			
			if(text.Length>0)
				{
					result+=text;
				}
			
			make_str=tip_make_desp(item_define);
			if(make_str.Length>0)
				{
					result+=(PromptString.cTipItemDescription+make_str+"         <br>");
				}
			
			make_str=tip_make_validation(item);
			if(make_str.Length>0)
				{
					result+=("<br>"+make_str);
				}
			// Items that stack beyond 1 get the split hint as the last line.
			if(item_define.mOverLay>1 )
				{
					result+=("<br>"+PromptString.cSplitInfo);
				}
			
			return result;
		}
		
		/// <summary>
		/// Builds the inventory version of a consumable tip with the same sections as
		/// ItemTipDissipativeShop but without images, using what the shop pays from
		/// tip_make_sell_price instead of the shop's buy price.
		/// </summary>
		private string ItemTipDissipative(InterItem item,InterItemDef item_define,bool sell_price,bool dura)
		{
			string text="";
			string result="";
			string make_str="";
			result=tip_make_name(item,item_define)+result;
			make_str=tip_make_weight(item_define.mWeight);
			if(make_str.Length>0)
			{
				result+="<br>" + make_str;
			}
			text="";
			make_str=tip_make_dissipative(item, item_define);
			if(make_str.Length>0)
				{
					// The effects fragment gets its own break and indent, and the requirements
					// fragment is appended directly after it.
					text+="<br>            "+make_str;
				}
			make_str=tip_make_need(item_define);
			if(make_str.Length>0)
				{
					text+=make_str;
				}
			if(text.Length>0)
				{
					result+=("<br>            "+text);
				}
			
			text="";
			if(sell_price)
			{	make_str=tip_make_sell_price(item, item_define);
				if(make_str.Length>0)
				{
					text+=("<br>" + make_str);
				}
			}
			
			if(text.Length>0)
				{
					result+=("<br>" + text);
				}
			
			make_str=tip_make_desp(item_define);
			if(make_str.Length>0)
				{
					result+=("<br>"+PromptString.cTipItemDescription+make_str+"         ");
				}
			
			make_str=tip_make_validation(item);
			if(make_str.Length>0)
				{
					result+=("<br>"+make_str);
				}
			return result;
		}
		
		/// <summary>
		/// Returns one upgrade image whose file name carries mLevel, wrapped in an i_upgrade_star
		/// span, or an empty string when mLevel is 0 or below.
		/// </summary>
		private string tip_make_upgrade_star(InterItem item)
		{
			string text="";
			if(item.mLevel>0)
			{
				text="<img src='http://res.example/Res/data/u/diamond"+item.mLevel+".png' vspace='1' hspace='1' width='121' height='14' />";
			}
			if(text.Length>0)
			{
				return  makespan("i_upgrade_star",text);
			}
			else
			{
				return "";
			}
		}
		
		/// <summary>
		/// Lists the gem stones inlaid in the item, each with the bonus it activates.
		/// Four stone slots are sorted by their last digit and minLevel takes the smallest, so the
		/// bonus rate follows the weakest gem and stays 0 unless all four slots are above zero.
		/// Example: stones ending 6,4,9,7 give minLevel 4 and bonusRate 0.15, so a max value of 40 shows
		/// a bonus of 6. Below level 4 only the plain max is shown.
		/// </summary>
		private string tip_make_gem_stones(InterItem item)
		{
			string text="";
			if(item.mStone1>=0||item.mStone2>0||item.mStone3>0||item.mStone4>0)
			{
				string url="";
				// levellist holds the last digit of each stone id, and stays empty unless all four
				// stones are positive, so minLevel then stays 0.
				List<int> levellist=new List<int>();
				int minLevel=0;
				float bonusRate=0f;
				if(item.mStone1>0&&item.mStone2>0&&item.mStone3>0&&item.mStone4>0)
				{
					levellist.Add(item.mStone1%10);
					levellist.Add(item.mStone2%10);
					levellist.Add(item.mStone3%10);
					levellist.Add(item.mStone4%10);
					levellist.Sort();
					minLevel=levellist[0];
				}
				if(minLevel==4)
				{
					bonusRate=0.15f;
				}
				else if(minLevel==5)
				{
					bonusRate=0.3f;
				}
				else if(minLevel==6)
				{
					bonusRate=0.6f;
				}
				else if(minLevel==7)
				{
					bonusRate=0.65f;
				}
				else if(minLevel==8)
				{
					bonusRate=0.7f;
				}
				else if(minLevel>=9)
				{
					bonusRate=0.75f;
				}
				InterItemDef itemdef;
				// The lock covers the whole scan because it walks mItemDesp2.Values and also reads
				// entries by key.
				lock(mItemDesp2)
				{
					// The scan goes over definitions, not slots, so a gem type in two slots is
					// listed once, and entries follow the table's order rather than the slot
					// order.
					foreach(InterItemDef stoneDef in mItemDesp2.Values)
					{
						if(stoneDef.mTypeID==item.mStone1||stoneDef.mTypeID==item.mStone2||stoneDef.mTypeID==item.mStone3||stoneDef.mTypeID==item.mStone4)
						{
							if(InterItemDef.IsGemStone(stoneDef.mTypeID))
							{
								// itemdef is the same entry as stoneDef, read again by its type id
								// to build the icon url.
								itemdef=mItemDesp2[stoneDef.mTypeID];
								url=mResPath+"data/i/"+ToolsID2String.tran(itemdef.mIconID)+".png";
								text+=stoneDef.mName+"<br>";
								// Only the first matching stat is shown per stone, checked in the
								// order DC, MC, SC, max HP, max MP, AC, MAC; a gem with none of
								// them shows just its name.
								if(stoneDef.mDC>=0&&stoneDef.mDCMax>0)
								{
									text+= makespan("i_domain_base","  "+PromptString.cItemTipActivateDC+": ");
									text+=makespan("i_value_base",stoneDef.mDC+"-");
									if(minLevel<4)
									{
										text+=makespan("i_value_base",stoneDef.mDCMax.ToString());
									}
									else
									{
										// The bonus is the maximum times bonusRate, formatted with
										// no decimals, so 25 at 0.3 shows 8.
										text+=makespan("i_value_base",stoneDef.mDCMax+" [i_domain_base]加成:[-]"+(stoneDef.mDCMax*bonusRate).ToString("0"));
									}
								}
								else if(stoneDef.mMC>=0&&stoneDef.mMCMax>0)
								{
									text+= makespan("i_domain_base","  "+PromptString.cItemTipActivateMC+": ");
									text+=makespan("i_value_base",stoneDef.mMC+"-");
									if(minLevel<4)
									{
										text+=makespan("i_value_base",stoneDef.mMCMax.ToString());
									}
									else
									{
										text+=makespan("i_value_base",stoneDef.mMCMax+" [i_domain_base]加成:[-]"+(stoneDef.mMCMax*bonusRate).ToString("0"));
									}
								}
								else if(stoneDef.mSC>=0&&stoneDef.mSCMax>0)
								{
									text+= makespan("i_domain_base","  "+PromptString.cItemTipActivateSC+": ");
									text+=makespan("i_value_base",stoneDef.mSC+"-");
									if(minLevel<4)
									{
										text+=makespan("i_value_base",stoneDef.mSCMax.ToString());
									}
									else
									{
										text+=makespan("i_value_base",stoneDef.mSCMax+" [i_domain_base]加成:[-]"+(stoneDef.mSCMax*bonusRate).ToString("0"));
									}
								}
								else if(stoneDef.mMaxHp>0)
								{
									text+=makespan("i_domain_base","  "+PromptString.cItemTipMaxHp+": ");
									if(minLevel<4)
									{
										text+=makespan("i_value_base",stoneDef.mMaxHp.ToString());
									}
									else
									{
										text+=makespan("i_value_base",stoneDef.mMaxHp+" [i_domain_base]加成:[-]"+(stoneDef.mMaxHp*bonusRate).ToString("0"));
									}
								}
								else if(stoneDef.mMaxMp>0)
								{
									text+= makespan("i_domain_base","  "+PromptString.cItemTipMaxMp+": ");
									if(minLevel<4)
									{
										text+=makespan("i_value_base",stoneDef.mMaxMp.ToString());
									}
									else
									{
										text+=makespan("i_value_base",stoneDef.mMaxMp+" [i_domain_base]加成:[-]"+(stoneDef.mMaxMp*bonusRate).ToString("0"));
									}
								}
								else if(stoneDef.mAC>=0&&stoneDef.mACMax>0)
								{
									text+= makespan("i_domain_base","  "+PromptString.cItemTipActivateAC+": ");
									text+=makespan("i_value_base",stoneDef.mAC+"-");
									if(minLevel<4)
									{
										text+=makespan("i_value_base",stoneDef.mACMax.ToString());
									}
									else
									{
										text+=makespan("i_value_base",stoneDef.mACMax+" [i_domain_base]加成:[-]"+(stoneDef.mACMax*bonusRate).ToString("0"));
									}
								}
								else if(stoneDef.mMAC>=0&&stoneDef.mMACMax>0)
								{
									text+= makespan("i_domain_base","  "+PromptString.cItemTipActivateMAC+": ");
									text+=makespan("i_value_base",stoneDef.mMAC+"-");
									if(minLevel<4)
									{
										text+=makespan("i_value_base",stoneDef.mMACMax.ToString());
									}
									else
									{
										text+=makespan("i_value_base",stoneDef.mMACMax+" [i_domain_base]加成:[-]"+(stoneDef.mMACMax*bonusRate).ToString("0"));
									}
								}
							}
							else
							{
								// A matched definition that is not a gem stone adds the fixed
								// cItemOneGemStone text instead of a name and stats.
								text+= PromptString.cItemOneGemStone;
							}
							text+="<br/>";
						}
					}
				}
			}
			// All stone entries go into a single i_upgrade_star span; with no matching stones the
			// result is an empty string.
			if(text.Length>0)
			{
				return  makespan("i_upgrade_star",text);
			}
			else
			{
				return "";
			}
		}
	}
}
