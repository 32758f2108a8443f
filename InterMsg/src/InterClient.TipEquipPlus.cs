/*
 * Builds the rich-text tooltip sections for an equipment item: the suit-set progress block, the
 * bonus stat block, the conditional bonus lines whose style depends on whether each condition is
 * met, and the strengthening-level lines. Each builder joins fragments produced by makespan with
 * "<br>" separators and returns an empty string when it has nothing to show, so callers can skip
 * empty sections. Data comes from the shared client state: item definitions (mItemDesp2,
 * mSuitSetDesp), the main character, map ghosts, the equip-window tables and the per-job
 * strengthening plans. tip_make_equip_plus_all feeds every entry of a definition's mPlusA list to
 * either tip_make_upgrade_activate or tip_make_equip_plus_one. is_equip_plus_attr_open and
 * get_equip_plus_attr check the same conditions without building text.
 */
using System;
using System.Collections.Generic;

namespace InterMsg
{
    public partial class InterClient
    {
   
        /// <summary>
        /// Returns "" when no suit description exists for this item; otherwise returns a header
        /// with the worn count and total, then one line per attribute of each tier. The suit key is
        /// SubType minus 100000, so SubType 100005 reads entry 5. targetId equal to the main
        /// character's id, or -1, counts the main character's gear; any other value counts that map
        /// ghost's gear.
        /// </summary>
        private string tip_make_equip_suit(InterItemDef interItemDef, int targetId)
        {
            string ret = "";
            //设置字典查找该ID对应装备是否有属性
            if (!mSuitSetDesp.ContainsKey(interItemDef.SubType-100000))
                return ret;

            // The description dictionary is read by key: "name", "iAllSetNum", "iSize" and
            // "paramlist", and each tier has "iValue", "strAttribs", "suitNum" and "size"; a
            // missing key or a wrong type throws.
            Dictionary<string, object> suitDes = (Dictionary<string, object>)mSuitSetDesp[interItemDef.SubType-100000];

            // DressNum counts the pieces of the same suit that are currently worn, and it decides
            // which tiers are drawn as active below.
            int DressNum = 0;      //计算该套装是否已经凑满
            bool isBloodSuck = false;
            //匹配现在装备上的套装数量
            int[] addPosition = new int[11] { (int)InterMap.PositionType.HELMET,
                                                (int)InterMap.PositionType.RING_LEFT,
                                                (int)InterMap.PositionType.NISHANG,
                                                (int)InterMap.PositionType.ARMRING_LEFT,
                                                (int)InterMap.PositionType.ARMRING_RIGHT,
                                                (int)InterMap.PositionType.RING_RIGHT,
                                                (int)InterMap.PositionType.SHOUHUAN,
                                                (int)InterMap.PositionType.NECKLACE,
                                                (int)InterMap.PositionType.BELT,
                                                (int)InterMap.PositionType.LEFTHAND,
                                                (int)InterMap.PositionType.RIGHTHAND
                                            };

            // Only the eleven slots in addPosition are checked, and a slot counts when the worn
            // item's definition has exactly this item's SubType. For example, a helmet and a belt
            // from the same suit give DressNum 2.
            if (targetId == mMainCharacter.mID || targetId == -1)
            {
                for (int i = 0; i < addPosition.Length; i++)
                {
                    if (mMainCharacter.mItems.ContainsKey(addPosition[i]))
                    {
                        // The worn item's definition is looked up by mTypeID in mItemDesp2; an id
                        // without an entry throws instead of being skipped.
                        if (mItemDesp2[((InterItem)mMainCharacter.mItems[addPosition[i]]).mTypeID].SubType == interItemDef.SubType)
                        {
                            DressNum++;
                        }
                    }
                }
            }
            else
            {
                // An unknown ghost id ends the tip with an empty string, so the method returns no
                // suit section for that target.
                if (!mMap.mMiniGhosts.ContainsKey((uint)targetId))
                    return ret;

                for (int i = 0; i < addPosition.Length; i++)
                {
                    if (mMap.mMiniGhosts[(uint)targetId].mInfoItems.ContainsKey(addPosition[i]))
                    {
                        if (mItemDesp2[((InterItem)mMap.mMiniGhosts[(uint)targetId].mInfoItems[addPosition[i]]).mTypeID].SubType == interItemDef.SubType)
                        {
                            DressNum++;
                        }
                    }
                }
            }

            // This uncoloured header is kept only when mQuality matches none of the five cases
            // below; each matching case replaces ret with the same text wrapped in its colour tag.
            ret = ret + suitDes["name"] + "(" + DressNum + "/" + suitDes["iAllSetNum"] + ")<br>";

            switch (interItemDef.mQuality)
            {
                case (int)InterMap.Quality.COMMON:
                    ret = "[00b1ff]" + suitDes["name"] + "[-](" + DressNum + "/" + suitDes["iAllSetNum"] + ")<br>";
                    break;
                case (int)InterMap.Quality.RARE:
                    ret = "[f100ff]" + suitDes["name"] + "[-](" + DressNum + "/" + suitDes["iAllSetNum"] + ")<br>";
                    break;
                case (int)InterMap.Quality.EXCELLENT:
                    ret = "[fffa00]" + suitDes["name"] + "[-](" + DressNum + "/" + suitDes["iAllSetNum"] + ")<br>";
                    break;
                case (int)InterMap.Quality.EPIC:
                    ret = "[ff8400]" + suitDes["name"] + "[-](" + DressNum + "/" + suitDes["iAllSetNum"] + ")<br>";
                    break;
                case (int)InterMap.Quality.LEGENDARY:
                    ret = "[ff0000]" + suitDes["name"] + "[-](" + DressNum + "/" + suitDes["iAllSetNum"] + ")<br>";
                    break;
            }

            // Tiers are read in list order, and iSize must not exceed the length of paramlist.
            for (int i = 0; i < (int)suitDes["iSize"]; i++)
            {

                Dictionary<string, object> tier = ((List<Dictionary<string, object>>)suitDes["paramlist"])[i];
                List<int> iValueList = (List<int>)tier["iValue"];
                // strAttribs holds colon-separated attribute codes that line up by index with
                // iValue. For example, "dc:hp" with values [5, 40] gives two lines, and "size"
                // must not exceed either count.
                string[] strAttribList = ((string)tier["strAttribs"]).Split(new Char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                // A tier is drawn active once the worn count reaches its suitNum. With suitNum 3
                // and DressNum 2 the tier stays i_gray; with DressNum 3 it uses i_domain_base.
                string colorBegin = (int)tier["suitNum"] <= DressNum ? "i_domain_base" : "i_gray";
                string strType = "";

                for (int j = 0; j < (int)tier["size"]; j++)
                {
                    isBloodSuck = false;
                    // strType is reset only once per tier, so a code that matches no case reuses
                    // the previous label from the same tier, or "" for the first code.
                    switch (strAttribList[j])
                    {
                        case "dc":
                            strType = PromptString.cItemTipDC;
                            break;
                        case "mdc":
                            strType = PromptString.cItemTipMaxDC;
                            break;
                        case "mc":
                            strType = PromptString.cItemTipMC;
                            break;
                        case "mmc":
                            strType = PromptString.cItemTipMaxMC;
                            break;
                        case "sc":
                            strType = PromptString.cItemTipSC;
                            break;
                        case "msc":
                            strType = PromptString.cItemTipMaxSC;
                            break;
                        case "hp":
                            strType = PromptString.cItemTipMaxHp;
                            break;
                        case "mp":
                            strType = PromptString.cItemTipMaxMp;
                            break;
                        case "ac":
                            strType = PromptString.cItemTipAC;
                            break;
                        case "acm":
                            strType = PromptString.cItemTipMaxAC;
                            break;
                        case "mac":
                            strType = PromptString.cItemTipMAC;
                            break;
                        case "macm":
                            strType = PromptString.cItemTipMaxMAC;
                            break;
                        case "luck":
                            strType = PromptString.cItemTipLuck;
                            break;
                        case "cr":
                            strType = PromptString.cItemCriteRate;
                            break;
                        case "acc":
                            strType = PromptString.cItemTipAcc;
                            break;
                        case "dod":
                            strType = PromptString.cItemTipDodge;
                            break;
                        case "xxb":
                            strType = PromptString.cItemTipVampireTrigger;
                            isBloodSuck = true;
                            break;
                        case "xxs":
                            strType = PromptString.cItemTipVampire;
                            isBloodSuck = true;
                            break;
                    }
                    // The two vampire codes get a "%" suffix, while every other code shows a plain
                    // "+value".
                    if (isBloodSuck)
                        ret = ret + makespan(colorBegin, "<" + tier["suitNum"]+">" + strType + "：+" + iValueList[j] + "%<br>");
                    else
                        ret = ret + makespan(colorBegin, "<" + tier["suitNum"] + ">" + strType + "：+" + iValueList[j] + "<br>");
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns one styled "+value label" fragment, or "" when the value is zero or negative, so
        /// the caller can test Length to decide whether to add a separator.
        /// </summary>
        private string tip_make_equip_jiping_base(string domain, int _value)
        {
            string retString = "";
            if (_value > 0)
            {
                string valueText = "+" + _value + " " + domain;
                retString = makespan("i_value_jiping", valueText);
            }

            return retString;
        }

        /// <summary>
        /// Joins the item's seven extra-stat bonuses in a fixed order: AC, MAC, DC, MC, SC, then
        /// the two literal labels for the HP and MP bonuses. Each fragment is added with a
        /// "&lt;br&gt;" only between entries. For example, mAddAC 2 and mAddDC 3 give "+2
        /// …&lt;br&gt;+3 …", and all other zero values are left out.
        /// </summary>
        private string tip_make_equip_jiping(InterItem item, InterItemDef item_define)
        {
            string ret = "";
            string temp = "";
            temp = tip_make_equip_jiping_base(PromptString.cItemTipMaxAC, item.mAddAC);
            if (temp.Length > 0)
            {
                if (ret.Length > 0)
                {
                    ret += "<br>";
                }
                ret += temp;
            }

            temp = tip_make_equip_jiping_base(PromptString.cItemTipMaxMAC, item.mAddMAC);
            if (temp.Length > 0)
            {
                if (ret.Length > 0)
                {
                    ret += "<br>";
                }
                ret += temp;
            }

            temp = tip_make_equip_jiping_base(PromptString.cItemTipMaxDC, item.mAddDC);
            if (temp.Length > 0)
            {
                if (ret.Length > 0)
                {
                    ret += "<br>";
                }
                ret += temp;
            }

            temp = tip_make_equip_jiping_base(PromptString.cItemTipMaxMC, item.mAddMC);
            if (temp.Length > 0)
            {
                if (ret.Length > 0)
                {
                    ret += "<br>";
                }
                ret += temp;
            }

            temp = tip_make_equip_jiping_base(PromptString.cItemTipMaxSC, item.mAddSC);
            if (temp.Length > 0)
            {
                if (ret.Length > 0)
                {
                    ret += "<br>";
                }
                ret += temp;
            }

            temp = tip_make_equip_jiping_base("最大生命值", item.mAddHp);
            if (temp.Length > 0)
            {
                if (ret.Length > 0)
                {
                    ret += "<br>";
                }
                ret += temp;
            }

            temp = tip_make_equip_jiping_base("最大魔法值", item.mAddMp);
            if (temp.Length > 0)
            {
                if (ret.Length > 0)
                {
                    ret += "<br>";
                }
                ret += temp;
            }            

            // The section title is prepended only when at least one bonus was written, so an item
            // with no bonuses gives "".
            if (ret.Length > 0)
            {
                ret = makespan("i_title_jiping", PromptString.cItemTipAddProp) + "<br>" + ret;
            }

            return ret;
        }

        /// <summary>
        /// Same shape as tip_make_equip_jiping_base but uses the i_value_upgrade style;
        /// non-positive values give "".
        /// </summary>
        private string tip_make_equip_upgrade_base(string domain, int _value)
        {
            string retString = "";
            if (_value > 0)
            {
                string valueText = "+" + _value + " " + domain;
                retString = makespan("i_value_upgrade", valueText);
            }

            return retString;
        }

        /// <summary>
        /// Produces "label:" followed by the value and its unit. need_ok equal to 1 picks the
        /// success styles and any other value picks the fail styles. A value of zero or below gives
        /// "".
        /// </summary>
        private string tip_make_equip_plus_attr(string domain, int _value, int need_ok, string unit = "")
        {
            string retString = "";
            if (_value > 0)
            {
                if (need_ok == 1)
                {
                    retString =
                        makespan("i_domain_plus_succ", domain + ":") +
                        makespan("i_value_plus_succ", _value + unit);
                }
                else
                {
                    retString =
                        makespan("i_domain_plus_fail", domain + ":") +
                        makespan("i_value_plus_fail", _value + unit);
                }
            }

            return retString;

        }

        /// <summary>
        /// Range form of tip_make_equip_plus_attr: it prints "value1-value2" with no colon after
        /// the label, and it is shown if either end is positive. For example, (0, 5) gives "0-5".
        /// </summary>
        public string tip_make_equip_plus_attr2(string domain, int value1, int value2, int need_ok, string unit = "")
        {
            string retString = "";
            if ((value1 > 0) || (value2 > 0))
            {
                if (need_ok == 1)
                {
                    retString =
                        makespan("i_domain_plus_succ", domain) +
                        makespan("i_value_plus_succ", value1 + "-" + value2 + unit);
                }
                else
                {
                    retString =
                        makespan("i_domain_plus_fail", domain) +
                        makespan("i_value_plus_fail", value1 + "-" + value2 + unit);
                }
            }

            return retString;

        }

        /// <summary>
        /// Builds the text for one conditional bonus entry. The switch sets need_ok and a condition
        /// prefix (addString), and every non-empty attribute line is then emitted as "&lt;br&gt;" +
        /// prefix + line. The result therefore starts with "&lt;br&gt;" whenever it is non-empty,
        /// and it is "" when the entry has no positive attribute.
        /// </summary>
        private string tip_make_equip_plus_one(InterItem item, InterItemDef item_define, InterItemPlusDef ipd)
        {
            string ret = "";
            int need_ok = 0;
            string needString = "";
            string addString = "";
            switch (ipd.mNeedType)
            {
                // Upgrade-type entries are sent to tip_make_upgrade_activate by
                // tip_make_equip_plus_all. If one reaches this method anyway, it gets no prefix
                // and need_ok stays 0, so its lines use the fail style.
                case (int)AttrPlus.PLUS_NEED_UPGRADE:
                    //在上面做了
                    break;
                case (int)AttrPlus.PLUS_NEED_JIANDING:
                    {
                        if ((item.mItemFlags & (int)InterMap.ItemFlags.IDENTIFIED) != 0)
                        {
                            need_ok = 1;
                            needString = "( 鉴定 ) ";
                            addString += makespan("i_title_plus_succ", needString);
                        }
                        else
                        {
                            needString = "(未鉴定) ";
                            addString += makespan("i_title_plus_fail", needString);
                        }
                    }
                    break;
                case (int)AttrPlus.PLUS_NEED_JIPIN:
                    {
                        needString = "(极品+" + ipd.mNeedParam1 + ") ";
                        // Only the five AC/MAC/DC/MC/SC bonuses count toward the threshold; HP and
                        // MP bonuses do not. For example, 2+1+0+0+0 = 3 against mNeedParam1 5
                        // fails.
                        int value = item.mAddAC + item.mAddMAC + item.mAddDC + item.mAddMC + item.mAddSC;

                        if (value >= ipd.mNeedParam1)
                        {
                            need_ok = 1;
                            addString += makespan("i_title_plus_succ", needString);
                        }
                        else
                        {
                            addString += makespan("i_title_plus_fail", needString);
                        }
                    }
                    break;
                case (int)AttrPlus.PLUS_NEED_LEVEL:
                    {
                        needString = "(等级 " + ipd.mNeedParam1 + ") ";
                        // This check uses the main character's level even when the tooltip is for
                        // another target's item.
                        if (mMainCharacter.mLevel >= ipd.mNeedParam1)
                        {
                            need_ok = 1;
                            addString += makespan("i_title_plus_succ", needString);
                        }
                        else
                        {
                            addString += makespan("i_title_plus_fail", needString);
                        }
                    }
                    break;
            }

            //通用处理。
            string attrLine = tip_make_equip_plus_attr2(PromptString.cItemTipAC, ipd.mAC, ipd.mACMax, need_ok);
            // Attribute order here sets display order. All lines of one entry share the same
            // prefix and the same success or fail styling.
            if (attrLine.Length > 0) { ret += "<br>" + addString + attrLine; }
            attrLine = tip_make_equip_plus_attr2(PromptString.cItemTipMAC, ipd.mMAC, ipd.mMACMax, need_ok);
            if (attrLine.Length > 0) { ret += "<br>" + addString + attrLine; }
            attrLine = tip_make_equip_plus_attr2(PromptString.cItemTipDC, ipd.mDC, ipd.mDCMax, need_ok);
            if (attrLine.Length > 0) { ret += "<br>" + addString + attrLine; }
            attrLine = tip_make_equip_plus_attr2(PromptString.cItemTipMC, ipd.mMC, ipd.mMCMax, need_ok);
            if (attrLine.Length > 0) { ret += "<br>" + addString + attrLine; }
            attrLine = tip_make_equip_plus_attr2(PromptString.cItemTipSC, ipd.mSC, ipd.mSCMax, need_ok);
            if (attrLine.Length > 0) { ret += "<br>" + addString + attrLine; }
            attrLine = tip_make_equip_plus_attr(PromptString.cItemTipLuck, ipd.mLuck, need_ok);
            if (attrLine.Length > 0) { ret += "<br>" + addString + attrLine; }
            attrLine = tip_make_equip_plus_attr(PromptString.cItemTipUnluck, ipd.mCurse, need_ok);
            if (attrLine.Length > 0) { ret += "<br>" + addString + attrLine; }
            attrLine = tip_make_equip_plus_attr(PromptString.cItemTipAcc, ipd.Accuracy, need_ok);
            if (attrLine.Length > 0) { ret += "<br>" + addString + attrLine; }
            attrLine = tip_make_equip_plus_attr(PromptString.cItemTipDodge, ipd.Dodge, need_ok);
            if (attrLine.Length > 0) { ret += "<br>" + addString + attrLine; }
            // AntiMagic is shown as a percentage of mMaxMagicAnti and truncated by the int cast.
            // For example, 3 out of 10 gives 30%, and 1 out of 3 gives 33%.
            attrLine = tip_make_equip_plus_attr(PromptString.cItemTipMDodge, (int)((float)ipd.AntiMagic / (float)mMaxMagicAnti * 100), need_ok, "%");
            if (attrLine.Length > 0) { ret += "<br>" + addString + attrLine; }
            // AntiPosion is scaled by 10 to get a percentage, so 3 is shown as 30%.
            attrLine = tip_make_equip_plus_attr(PromptString.cItemTipPosionDodge, ipd.AntiPosion*10, need_ok, "%");
            if (attrLine.Length > 0) { ret += "<br>" + addString + attrLine; }
            attrLine = tip_make_equip_plus_attr(PromptString.cItemTipHpRecover, ipd.HpRecover, need_ok, "%");
            if (attrLine.Length > 0) { ret += "<br>" + addString + attrLine; }
            attrLine = tip_make_equip_plus_attr(PromptString.cItemTipMPRecover, ipd.MpRecover, need_ok, "%");
            if (attrLine.Length > 0) { ret += "<br>" + addString + attrLine; }
            attrLine = tip_make_equip_plus_attr(PromptString.cItemTipPosionRecover, ipd.PosionRecover, need_ok, "%");
            if (attrLine.Length > 0) { ret += "<br>" + addString + attrLine; }
            attrLine = tip_make_equip_plus_attr(PromptString.cItemTipMaxHp, ipd.MaxHP, need_ok);
            if (attrLine.Length > 0) { ret += "<br>" + addString + attrLine; }
            attrLine = tip_make_equip_plus_attr(PromptString.cItemTipMaxMp, ipd.MaxMP, need_ok);
            if (attrLine.Length > 0) { ret += "<br>" + addString + attrLine; }
            // These reuse the max HP and max MP labels but show the percentage fields, so the flat
            // bonus and the percent bonus appear as two lines with the same label.
            attrLine = tip_make_equip_plus_attr(PromptString.cItemTipMaxHp, ipd.MaxHPPres, need_ok, "%");
            if (attrLine.Length > 0) { ret += "<br>" + addString + attrLine; }
            attrLine = tip_make_equip_plus_attr(PromptString.cItemTipMaxMp, ipd.MaxMPPres, need_ok, "%");
            if (attrLine.Length > 0) { ret += "<br>" + addString + attrLine; }
            return ret;
        }

        //判断是否激活
        private bool is_equip_plus_attr_open(InterItem item, InterItemDef item_define, InterItemPlusDef ipd)
        {

            // Reports whether one conditional bonus entry is active, using the same tests as
            // tip_make_equip_plus_one. The upgrade type also compares the item's own mLevel with
            // mNeedParam1.
            switch (ipd.mNeedType)
            {
                case (int)InterMsg.AttrPlus.PLUS_NEED_UPGRADE:
                    if (item.mLevel >= ipd.mNeedParam1) return true; else return false;
                case (int)InterMsg.AttrPlus.PLUS_NEED_JIANDING:
                    if ((item.mItemFlags & (int)InterMap.ItemFlags.IDENTIFIED) != 0)
                        return true;
                    else
                        return false;
                case (int)InterMsg.AttrPlus.PLUS_NEED_JIPIN:
                    {
                        int value = item.mAddAC + item.mAddMAC + item.mAddDC + item.mAddMC + item.mAddSC;

                        if (value >= ipd.mNeedParam1)
                            return true;
                        else
                            return false;
                    }
                case (int)InterMsg.AttrPlus.PLUS_NEED_LEVEL:
                    if (mMainCharacter.mLevel >= ipd.mNeedParam1)
                        return true;
                    else
                        return false;
            }
            // Any mNeedType outside the four handled values counts as not active.
            return false;
        }

        //取得激活属性的强化值
        private int get_equip_plus_attr(InterItem item, InterItemDef item_define, string att)
        {
            int ret = 0;
            // Adds up one attribute over every active entry in the definition's mPlusA list. For
            // example, att "MaxHP" with two active entries of 50 and 30 returns 80, and with none
            // active it returns 0.
            foreach (InterItemPlusDef ipd in item_define.mPlusA)
            {
                if (is_equip_plus_attr_open(item, item_define, ipd))
                {
                    // The property is found by name through reflection, so att must be the exact
                    // name of a public property whose value unboxes to int. GetProperty returns
                    // null for an unknown name, which makes this line throw.
                    ret += (int)ipd.GetType().GetProperty(att).GetValue(ipd, null);
                }
            }
            return ret;
        }

        /// <summary>
        /// Builds the strengthening tip lines for an item, but only when mPosition is negative; any
        /// other position returns "". target 0 uses the main character's job and the main
        /// equip-window table. Any other target value is used as the job and reads
        /// mTargetEquipWindow.
        /// </summary>
        private string tip_make_equip_plus_all_AF(InterItem item, InterItemDef item_define, int Strengthenlevel, int target)
        {

            if (item.mPosition < 0)
            {
                int slotKey = 0;
                int keyBase = 0;
                int Occupation = 100;
                if (target == 0)
                {
                    Occupation = mMainCharacter.mJob;
                }
                else
                {
                    Occupation = target;
                }
                // Jobs 100, 101 and 102 map to key bases 100, 200 and 300. Any other job leaves
                // the base at 0, and the switch below then returns "".
                if (Occupation == 100)
                {
                    keyBase = 100;
                }
                else if (Occupation == 101)
                {
                    keyBase = 200;
                }
                else if (Occupation == 102)
                {
                    keyBase = 300;
                }
                // The slot key is the base plus a per-slot offset. For example, job 101 with
                // LEFTHAND gives 200 + 9 = 209. Offset 11 is never produced, and a position
                // matching none of the cases leaves slotKey at 0.
                if (item.mPosition == (int)InterMap.PositionType.HELMET)
                {
                    slotKey = keyBase;
                }
                else if (item.mPosition == (int)InterMap.PositionType.NECKLACE)
                {
                    slotKey = keyBase + 1;
                }
                else if (item.mPosition == (int)InterMap.PositionType.RING_LEFT)
                {
                    slotKey = keyBase + 2;
                }
                else if (item.mPosition == (int)InterMap.PositionType.ARMRING_LEFT)
                {
                    slotKey = keyBase + 3;
                }
                else if (item.mPosition == (int)InterMap.PositionType.ARMRING_RIGHT)
                {
                    slotKey = keyBase + 4;
                }
                else if (item.mPosition == (int)InterMap.PositionType.RING_RIGHT)
                {
                    slotKey = keyBase + 5;
                }
                else if (item.mPosition == (int)InterMap.PositionType.SHOUHUAN)
                {
                    slotKey = keyBase + 6;
                }
                else if (item.mPosition == (int)InterMap.PositionType.SHOESE)
                {
                    slotKey = keyBase + 7;
                }
                else if (item.mPosition == (int)InterMap.PositionType.BELT)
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
                // The entry for the one slot key is copied into a local dictionary, so the seven
                // lines below read that copy instead of the shared table.
                Dictionary<object, object> equipWindow = new Dictionary<object, object>();
                Dictionary<int, int> Plan;

                if (target == 0)
                {
                    if (!mEquipWindow.ContainsKey(slotKey))
                        return "";
                    // The main table's entry is read while holding a lock on mEquipWindow; the
                    // ContainsKey check just above runs before the lock is taken.
                    lock (mEquipWindow)
                    {
                        equipWindow[slotKey] = mEquipWindow[slotKey];
                    }
                }
                else
                {
                    // A missing target table, or a table without this slot, gives an empty tip
                    // instead of an exception.
                    if (mTargetEquipWindow == null)
                        return "";
                    else if (!mTargetEquipWindow.ContainsKey(slotKey))
                        return "";
                    equipWindow[slotKey] = mTargetEquipWindow[slotKey];
                }


                // The strengthening plan is picked by job and indexed by the same slot key; a key
                // that is missing from the chosen plan table throws.
                switch (Occupation)
                {
                    case 100:
                        Plan = SoldiersStrengthen[slotKey];
                        break;
                    case 101:
                        Plan = MasterStrengthen[slotKey];
                        break;
                    case 102:
                        Plan = PriestsStrengthen[slotKey];
                        break;
                    default:
                        return "";
                }

                string levelTip = "";
                string ret = "";

                // Each stat passes its min and max bonus from the equip window, and non-empty
                // lines are joined with "<br>" only between entries.
                levelTip = tip_make_equip_plus_LevelTip(PromptString.cItemTipAC, ((InterEquipWindow)equipWindow[slotKey]).mAddAC, ((InterEquipWindow)equipWindow[slotKey]).mAddACMax, Strengthenlevel, Plan);
                if (levelTip.Length > 0)
                {
                    if (ret.Length > 0)
                    {
                        ret += "<br>";
                    }
                    ret += levelTip;
                }

                levelTip = tip_make_equip_plus_LevelTip(PromptString.cItemTipMAC, ((InterEquipWindow)equipWindow[slotKey]).mAddMAC, ((InterEquipWindow)equipWindow[slotKey]).mAddMACMax, Strengthenlevel, Plan);
                if (levelTip.Length > 0)
                {
                    if (ret.Length > 0)
                    {
                        ret += "<br>";
                    }
                    ret += levelTip;
                }

                levelTip = tip_make_equip_plus_LevelTip(PromptString.cItemTipDC, ((InterEquipWindow)equipWindow[slotKey]).mAddDC, ((InterEquipWindow)equipWindow[slotKey]).mAddDCMax, Strengthenlevel, Plan);
                if (levelTip.Length > 0)
                {
                    if (ret.Length > 0)
                    {
                        ret += "<br>";
                    }
                    ret += levelTip;
                }

                levelTip = tip_make_equip_plus_LevelTip(PromptString.cItemTipMC, ((InterEquipWindow)equipWindow[slotKey]).mAddMC, ((InterEquipWindow)equipWindow[slotKey]).mAddMCMax, Strengthenlevel, Plan);
                if (levelTip.Length > 0)
                {
                    if (ret.Length > 0)
                    {
                        ret += "<br>";
                    }
                    ret += levelTip;
                }

                levelTip = tip_make_equip_plus_LevelTip(PromptString.cItemTipSC, ((InterEquipWindow)equipWindow[slotKey]).mAddSC, ((InterEquipWindow)equipWindow[slotKey]).mAddSCMax, Strengthenlevel, Plan);
                if (levelTip.Length > 0)
                {
                    if (ret.Length > 0)
                    {
                        ret += "<br>";
                    }
                    ret += levelTip;
                }

                // HP and MP have no range, so -1 is passed as max, which selects the single-value
                // "&" format in tip_make_equip_plus_LevelTip.
                levelTip = tip_make_equip_plus_LevelTip(PromptString.cItemTipMaxHp, ((InterEquipWindow)equipWindow[slotKey]).mAddHp, -1, Strengthenlevel, Plan);
                if (levelTip.Length > 0)
                {
                    if (ret.Length > 0)
                    {
                        ret += "<br>";
                    }
                    ret += levelTip;
                }

                levelTip = tip_make_equip_plus_LevelTip(PromptString.cItemTipMaxMp, ((InterEquipWindow)equipWindow[slotKey]).mAddMp, -1, Strengthenlevel, Plan);
                if (levelTip.Length > 0)
                {
                    if (ret.Length > 0)
                    {
                        ret += "<br>";
                    }
                    ret += levelTip;
                }
                return ret;
            }
            else
                return "";
        }

        /// <summary>
        /// Returns "" when neither min nor max is positive. Otherwise the label gets a prefix
        /// chosen by whether min is 0, and a line is built for each plan level key. A level is
        /// drawn with i_name when Strengthenlevel has reached it, and with the fail style when it
        /// has not.
        /// </summary>
        private string tip_make_equip_plus_LevelTip(string domain, int min, int max, int Strengthenlevel, Dictionary<int, int> param)
        {
            string retString = "";
            string PlusString = "";

            if ((min > 0) || (max > 0))
            {
                PlusString += makespan("i_value_base", (min + "-"));
                PlusString += makespan("i_value_base", max.ToString());
            }

            if (PlusString.Length == 0)
                return PlusString;

            // The two literal HP and MP labels get whole replacement labels; every other label is
            // wrapped with one of two prefixes plus a full-width colon.
            switch (domain)
            {
                case "生命上限":
                    if (min == 0)
                        domain = "最大生命值：";
                    else
                        domain = "最小生命值：";
                    break;
                case "魔法上限":
                    if (min == 0)
                        domain = "最大魔法值：";
                    else
                        domain = "最小魔法值：";
                    break;
                default:
                    if (min == 0)
                        domain = "最大" + domain + "：";
                    else
                        domain = "最小" + domain + "：";
                    break;
            }

            // retString is replaced on every pass, so the result is the line for the last key the
            // dictionary enumerates. For example, with keys 3 then 6 and Strengthenlevel 5, the
            // returned line is the fail-styled "+6" line.
            foreach (int level in param.Keys)
            {
                if (Strengthenlevel >= level)
                {
                    // When max is -1 the line shows only the plan value followed by "&". When min
                    // is 0 it shows the plan value added to min, and otherwise the plan value
                    // added to max.
                    if (max == -1)
                    {
                        retString = makespan("i_name", "[强化+" + level + "] " + domain + ":") + param[level] + "&";
                    }
                    else if (min == 0)
                    {
                        retString = makespan("i_name", "[强化+" + level + "] " + domain + ":") + min + "+" + param[level];
                    }
                    else
                    {
                        retString = makespan("i_name", "[强化+" + level + "] " + domain + ":") + param[level] + "+" + max;
                    }
                }
                else
                {
                    if (max == -1)
                    {
                        retString = makespan("i_title_plus_fail", "[强化+" + level + "] " + domain + ":") + param[level] + "&";
                    }
                    else if (min == 0)
                    {
                        // Unlike the reached branch, the fail branches put the numbers inside the
                        // styled span rather than after it, except in the max == -1 case.
                        retString = makespan("i_title_plus_fail", "[强化+" + level + "] " + domain + ":" + min + "+" + param[level]);
                    }
                    else
                    {
                        retString = makespan("i_title_plus_fail", "[强化+" + level + "] " + domain + ":" + param[level] + "+" + max);
                    }
                }
            }
            return retString;
        }

        /// <summary>
        /// Collects the text for every conditional bonus entry of the definition in sorted order.
        /// Each entry's text already starts with "&lt;br&gt;", so the pieces are joined with no
        /// separator.
        /// </summary>
        private string tip_make_equip_plus_all(InterItem item, InterItemDef item_define)
        {

            string ret = "";
            string plusTip;

            // Sorts the definition's own mPlusA list in place by InterItemPlusDef's comparison, so
            // the new order persists for later callers that iterate the same list.
            item_define.mPlusA.Sort();
            foreach (InterItemPlusDef ipd in item_define.mPlusA)
            {
                // Upgrade-condition entries are built by tip_make_upgrade_activate; the other
                // three condition types go through tip_make_equip_plus_one.
                if ((int)AttrPlus.PLUS_NEED_UPGRADE == ipd.mNeedType)
                {
                    plusTip = tip_make_upgrade_activate(item, item_define, ipd);
                }
                else
                {
                    plusTip = tip_make_equip_plus_one(item, item_define, ipd);
                }
                if (plusTip.Length > 0) { ret += plusTip; }
            }
            return ret;
        }
    }
}
