/*
 * Builds the attribute part of an equipment tooltip as one string, with one line per shown
 * attribute joined by "<br>". First a single wash-and-pray bonus is taken from the item into one
 * of eleven locals. Then one of four paths runs: with or without a comparison item, crossed with
 * whether InterItemDef.IsMounstEquip accepts the definition's type. Each attribute line is
 * formatted by a helper: tip_make_equip_contrastColor or tip_make_equip_base_adv_contrastColor
 * when comparing, tip_make_equip_base_base or tip_make_equip_base_adv otherwise.
 * get_equip_plus_attr supplies each attribute's plus value, looked up by a string key.
 */
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Text;	//ASCII编码
using System.Diagnostics;	//程序的启动
using System.Globalization;	//字符比较

namespace InterMsg
{
    public partial class InterClient
    {
        /// <summary>
        /// 装备物品tip的制作
        /// </summary>
        /// <param name="item">装备物品的包裹InterItem</param>
        /// <param name="item_define">物品定义InterItemDef</param>
        /// <param name="item_contrast">用于装备对比对应的装备定义InterItemDef</param>
        /// <param name="item_Icontrast">用于装备对比对应的装备信息InterItem</param>
        /// <param name="ChangeColor">装备对比或是表示装备自身属性</param>
        /// <param name="targetId">对应role的ID，ID一致说明是自己的人物角色，不一致是查看对应role的属性</param>
        private string tip_make_equip_base(InterItem item, InterItemDef item_define, InterItem item_Icontrast, InterItemDef item_contrast, bool ChangeColor, int targetId)
        {
            // The result is built piece by piece. Each helper result goes into strting_one, and
            // only a non-empty piece is appended to strting_all, preceded by "<br>" only when
            // strting_all already holds text. So the result never starts or ends with a break, and
            // an item with nothing to show yields an empty string. item and item_define are
            // dereferenced with no null check, so both must be non-null; the two comparison
            // arguments are checked further down.
            string strting_all = "";				// 所有属性的拼接字符串
            string strting_one = "";				// 一项属性的字符串
            int iLuck = 0;							// 幸运1级的属性
            // The locals from iDC to iMaxHp hold the wash-and-pray bonus. At most one of them
            // becomes non-zero, chosen by one of the switches below. The rest stay 0, so they add
            // nothing when passed to the helpers.
            int iDC = 0;							// 主人的DC
            int iDCMax = 0;							// 主人的DC上限
            int iMC = 0;							// 主人的MC
            int iMCMax = 0;							// 主人的MC上限
            int iSC = 0;							// 主人的SC
            int iSCMax = 0;							// 主人的SC上限
            int iAC = 0;							// 主人的AC
            int iACMax = 0;							// 主人的AC上限
            int iMAC = 0;							// 主人的MAC
            int iMACMax = 0;						// 主人的MAC上限
            int iMaxHp = 0;					// 主人的MaxHp

            // 主人的信息
            if (targetId == mMainCharacter.mID || targetId == -1)
            {
                // This branch runs when the tip is for the main character or targetId is -1, and
                // reads the mWashPrayflags/mWashPrayAdd pair. The flag picks the slot: for example
                // flag 3 with mWashPrayAdd 5 sets iMCMax to 5. A flag outside 0 to 10 matches no
                // case and leaves every bonus at 0.
                switch (item.mWashPrayflags)
                {
                    case 0: iDC = item.mWashPrayAdd; break;
                    case 1: iDCMax = item.mWashPrayAdd; break;
                    case 2: iMC = item.mWashPrayAdd; break;
                    case 3: iMCMax = item.mWashPrayAdd; break;
                    case 4: iSC = item.mWashPrayAdd; break;
                    case 5: iSCMax = item.mWashPrayAdd; break;
                    case 6: iAC = item.mWashPrayAdd; break;
                    case 7: iACMax = item.mWashPrayAdd; break;
                    case 8: iMAC = item.mWashPrayAdd; break;
                    case 9: iMACMax = item.mWashPrayAdd; break;
                    case 10: iMaxHp = item.mWashPrayAdd; break;
                }
            }
            else
            {
                // For any other role the lower-case washprayflags/washprayadd pair is read
                // instead. The flag-to-slot mapping is identical, so the two switches have to be
                // kept in step if a slot is added or moved.
                switch (item.washprayflags)
                {
                    case 0: iDC = item.washprayadd; break;
                    case 1: iDCMax = item.washprayadd; break;
                    case 2: iMC = item.washprayadd; break;
                    case 3: iMCMax = item.washprayadd; break;
                    case 4: iSC = item.washprayadd; break;
                    case 5: iSCMax = item.washprayadd; break;
                    case 6: iAC = item.washprayadd; break;
                    case 7: iACMax = item.washprayadd; break;
                    case 8: iMAC = item.washprayadd; break;
                    case 9: iMACMax = item.washprayadd; break;
                    case 10: iMaxHp = item.washprayadd; break;
                }
            }

            // 当需要装备对比
            if (ChangeColor && item_Icontrast != null && item_contrast != null)
            {
                // 与对比对象的属性对比
                if (InterItemDef.IsMounstEquip(item_define.mTypeID))
                {
                    // This is the comparison path for types that IsMounstEquip accepts. The lower
                    // and upper additions come straight from item.mAddAC and item.mAddACMax, with
                    // no wash-and-pray bonus mixed in. Only the comparison definition's mACMax is
                    // passed as the value to compare against; the comparison item's own additions
                    // are not used for these five lines.
                    strting_one = tip_make_equip_contrastColor(PromptString.cItemTipAC, item_define.mAC, item.mAddAC,
                        item_define.mACMax, item.mAddACMax, get_equip_plus_attr(item, item_define, "mACMax"), item_contrast.mACMax);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    // MAC takes its arguments in the same order as AC: label, definition value,
                    // item addition, definition upper value, item upper addition, plus value,
                    // comparison upper value.
                    strting_one = tip_make_equip_contrastColor(PromptString.cItemTipMAC, item_define.mMAC, item.mAddMAC,
                        item_define.mMACMax, item.mAddMACMax, get_equip_plus_attr(item, item_define, "mMACMax"), item_contrast.mMACMax);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    // DC, MC and SC repeat the pattern. The keys passed to get_equip_plus_attr are
                    // plain string literals, so a misspelt key is not caught at compile time and
                    // must match whatever that method looks for.
                    strting_one = tip_make_equip_contrastColor(PromptString.cItemTipDC, item_define.mDC, item.mAddDC,
                        item_define.mDCMax, item.mAddDCMax, get_equip_plus_attr(item, item_define, "mDCMax"), item_contrast.mDCMax);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    strting_one = tip_make_equip_contrastColor(PromptString.cItemTipMC, item_define.mMC, item.mAddMC,
                        item_define.mMCMax, item.mAddMCMax, get_equip_plus_attr(item, item_define, "mMCMax"), item_contrast.mMCMax);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    strting_one = tip_make_equip_contrastColor(PromptString.cItemTipSC, item_define.mSC, item.mAddSC,
                        item_define.mSCMax, item.mAddSCMax, get_equip_plus_attr(item, item_define, "mSCMax"), item_contrast.mSCMax);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }

                    // Net luck is the definition's luck plus the item's own luck minus the
                    // definition's curse; for example 2 + 1 - 0 gives 3. The comparison side's net
                    // luck is computed the same way from item_contrast and item_Icontrast.
                    iLuck = item_define.mLuck + item.mLuck - item_define.mCurse;
                    int iLuck_Contrast = item_contrast.mLuck + item_Icontrast.mLuck - item_contrast.mCurse;
                    // A positive total is shown under the luck label and a negative one under the
                    // unluck label. A total of exactly 0 adds no line at all, whatever the
                    // comparison item's luck is.
                    if (iLuck > 0)
                    {
                        strting_one = tip_make_equip_base_adv_contrastColor(PromptString.cItemTipLuck, iLuck, 0, iLuck_Contrast, "", get_equip_plus_attr(item, item_define, "mLuck"), 0);
                        if (strting_one.Length > 0)
                        {
                            if (strting_all.Length > 0)
                                strting_all += "<br>";
                            strting_all += strting_one;
                        }
                    }
                    else if (iLuck < 0)
                    {
                        // Both this item's luck and the comparison value are negated before the
                        // call. With iLuck -2 and iLuck_Contrast -1 the helper receives 2 and 1.
                        strting_one = tip_make_equip_base_adv_contrastColor(PromptString.cItemTipUnluck, -iLuck, 0, -iLuck_Contrast, "", get_equip_plus_attr(item, item_define, "mLuck"), 0);
                        if (strting_one.Length > 0)
                        {
                            if (strting_all.Length > 0)
                                strting_all += "<br>";
                            strting_all += strting_one;
                        }
                    }

                    // Accuracy adds the item's own mPAccuracy to the definition value. The
                    // comparison side does the same with item_contrast.mAccuracy and
                    // item_Icontrast.mPAccuracy, so per-item additions appear on both sides.
                    strting_one = tip_make_equip_base_adv_contrastColor(PromptString.cItemTipAcc, item_define.mAccuracy + item.mPAccuracy, 0, item_contrast.mAccuracy + item_Icontrast.mPAccuracy, "", get_equip_plus_attr(item, item_define, "Accuracy"), 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    // Dodge follows accuracy: definition mDodge plus item mPDodge, compared
                    // against the same sum taken from the comparison definition and comparison
                    // item.
                    strting_one = tip_make_equip_base_adv_contrastColor(PromptString.cItemTipDodge, item_define.mDodge + item.mPDodge, 0, item_contrast.mDodge + item_Icontrast.mPDodge, "", get_equip_plus_attr(item, item_define, "Dodge"), 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    // Critical rate is read only from the item instances, not the definitions. It
                    // is shown only when this item's rate is positive and passes 0 as its plus
                    // value.
                    if (item.mCritRate > 0)
                    {
                        strting_one = tip_make_equip_base_adv_contrastColor(PromptString.cItemCriteRate, item.mCritRate, 0, item_Icontrast.mCritRate, "", 0, 0);
                        if (strting_one.Length > 0)
                        {
                            if (strting_all.Length > 0)
                                strting_all += "<br>";
                            strting_all += strting_one;
                        }
                    }

                    // Magic dodge divides the definition's mAntiMagic by mMaxMagicAnti and then
                    // multiplies by 100. The comparison value and the plus value get the same
                    // scaling, and the line carries a '%' suffix.
                    strting_one = tip_make_equip_base_adv_contrastColor(PromptString.cItemTipMDodge, item_define.mAntiMagic / mMaxMagicAnti * 100, 0, item_contrast.mAntiMagic / mMaxMagicAnti * 100, "%", get_equip_plus_attr(item, item_define, "AntiMagic") / mMaxMagicAnti * 100, 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    // Poison dodge is the stored value times 10 with a '%' suffix, so mAntiPoison
                    // 3 is shown as 30. The plus value is scaled the same way so that both are in
                    // the same unit.
                    strting_one = tip_make_equip_base_adv_contrastColor(PromptString.cItemTipPosionDodge, item_define.mAntiPoison * 10, 0, item_contrast.mAntiPoison * 10, "%", get_equip_plus_attr(item, item_define, "AntiPosion") * 10, 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }

                    // The recovery values are passed unscaled and only gain the '%' suffix. Their
                    // comparison values come from the comparison definition alone.
                    strting_one = tip_make_equip_base_adv_contrastColor(PromptString.cItemTipHpRecover, item_define.mHpRecover, 0, item_contrast.mHpRecover, "%", get_equip_plus_attr(item, item_define, "HpRecover"), 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    strting_one = tip_make_equip_base_adv_contrastColor(PromptString.cItemTipMPRecover, item_define.mMpRecover, 0, item_contrast.mMpRecover, "%", get_equip_plus_attr(item, item_define, "MpRecover"), 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    // Poison recovery uses the key "PosionRecover" for the plus lookup, spelt as
                    // it stands in all four paths.
                    strting_one = tip_make_equip_base_adv_contrastColor(PromptString.cItemTipPosionRecover, item_define.mPoisonRecover, 0, item_contrast.mPoisonRecover, "%", get_equip_plus_attr(item, item_define, "PosionRecover"), 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }

                    // Max HP is the only attribute in this path that receives a wash-and-pray
                    // bonus, passed as the last argument, while item.mAddHp is the item's own
                    // addition. With flag 10 and an add of 50, iMaxHp is 50 here.
                    strting_one = tip_make_equip_base_adv_contrastColor(PromptString.cItemTipMaxHp, item_define.mMaxHp, item.mAddHp, item_contrast.mMaxHp, "", get_equip_plus_attr(item, item_define, "MaxHP"), iMaxHp);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    // Max MP gets the item's mAddMp, but no wash-and-pray slot exists for it, so
                    // its last argument is always 0.
                    strting_one = tip_make_equip_base_adv_contrastColor(PromptString.cItemTipMaxMp, item_define.mMaxMp, item.mAddMp, item_contrast.mMaxMp, "", get_equip_plus_attr(item, item_define, "MaxMP"), 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }

                    // The percentage HP and MP bonuses reuse the flat max HP and max MP labels.
                    // Only the '%' suffix and the MaxHPPres/MaxMPPres keys set them apart from the
                    // flat lines above.
                    strting_one = tip_make_equip_base_adv_contrastColor(PromptString.cItemTipMaxHp, item_define.mMaxHpPres, 0, item_contrast.mMaxHpPres, "%", get_equip_plus_attr(item, item_define, "MaxHPPres"), 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    strting_one = tip_make_equip_base_adv_contrastColor(PromptString.cItemTipMaxMp, item_define.mMaxMpPres, 0, item_contrast.mMaxMpPres, "%", get_equip_plus_attr(item, item_define, "MaxMPPres"), 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                }
                else
                {
                    // This is the comparison path for other equipment. The lower addition is the
                    // wash-and-pray value iAC, the upper addition is item.mAddAC plus iACMax, and
                    // the plus value is item.mUpdAC plus the lookup. For example, mAddAC 2 with
                    // wash flag 7 and an add of 3 gives an upper addition of 5, while the lower
                    // addition stays 0.
                    strting_one = tip_make_equip_contrastColor(PromptString.cItemTipAC, item_define.mAC, iAC,
                        item_define.mACMax, item.mAddAC + iACMax, item.mUpdAC + get_equip_plus_attr(item, item_define, "mACMax"), item_contrast.mACMax);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }

                    // MAC uses the same mapping with iMAC, iMACMax and item.mUpdMAC. A
                    // wash-and-pray flag for any other attribute leaves both bonuses here at 0.
                    strting_one = tip_make_equip_contrastColor(PromptString.cItemTipMAC, item_define.mMAC, iMAC,
                        item_define.mMACMax, item.mAddMAC + iMACMax, item.mUpdMAC + get_equip_plus_attr(item, item_define, "mMACMax"), item_contrast.mMACMax);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }

                    // For DC, flag 0 raises only the lower figure and flag 1 only the upper one;
                    // both end up in this single line.
                    strting_one = tip_make_equip_contrastColor(PromptString.cItemTipDC, item_define.mDC, iDC,
                        item_define.mDCMax, item.mAddDC + iDCMax, item.mUpdDC + get_equip_plus_attr(item, item_define, "mDCMax"), item_contrast.mDCMax);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }

                    // MC takes iMC and iMCMax from flags 2 and 3, together with item.mAddMC on the
                    // upper figure and item.mUpdMC in the plus value.
                    strting_one = tip_make_equip_contrastColor(PromptString.cItemTipMC, item_define.mMC, iMC,
                        item_define.mMCMax, item.mAddMC + iMCMax, item.mUpdMC + get_equip_plus_attr(item, item_define, "mMCMax"), item_contrast.mMCMax);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }

                    // SC takes flags 4 and 5. With every wash-and-pray slot at 0, this reduces to
                    // mAddSC on the upper figure and mUpdSC plus the lookup as the plus value.
                    strting_one = tip_make_equip_contrastColor(PromptString.cItemTipSC, item_define.mSC, iSC,
                        item_define.mSCMax, item.mAddSC + iSCMax, item.mUpdSC + get_equip_plus_attr(item, item_define, "mSCMax"), item_contrast.mSCMax);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }

                    // From here to the end of this path the lines match the other comparison path
                    // exactly. Only the five combat-value lines above differ between the two
                    // comparison paths.
                    iLuck = item_define.mLuck + item.mLuck - item_define.mCurse;
                    int iLuck_Contrast = item_contrast.mLuck + item_Icontrast.mLuck - item_contrast.mCurse;
                    if (iLuck > 0)
                    {
                        strting_one = tip_make_equip_base_adv_contrastColor(PromptString.cItemTipLuck, iLuck, 0, iLuck_Contrast, "", get_equip_plus_attr(item, item_define, "mLuck"), 0);
                        if (strting_one.Length > 0)
                        {
                            if (strting_all.Length > 0)
                                strting_all += "<br>";
                            strting_all += strting_one;
                        }
                    }
                    else if (iLuck < 0)
                    {
                        // As in the other path, the unluck line gets both values negated so that
                        // the helper sees magnitudes.
                        strting_one = tip_make_equip_base_adv_contrastColor(PromptString.cItemTipUnluck, -iLuck, 0, -iLuck_Contrast, "", get_equip_plus_attr(item, item_define, "mLuck"), 0);
                        if (strting_one.Length > 0)
                        {
                            if (strting_all.Length > 0)
                                strting_all += "<br>";
                            strting_all += strting_one;
                        }
                    }

                    // Accuracy and dodge again include mPAccuracy and mPDodge from both this item
                    // and the comparison item.
                    strting_one = tip_make_equip_base_adv_contrastColor(PromptString.cItemTipAcc, item_define.mAccuracy + item.mPAccuracy, 0, item_contrast.mAccuracy + item_Icontrast.mPAccuracy, "", get_equip_plus_attr(item, item_define, "Accuracy"), 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    strting_one = tip_make_equip_base_adv_contrastColor(PromptString.cItemTipDodge, item_define.mDodge + item.mPDodge, 0, item_contrast.mDodge + item_Icontrast.mPDodge, "", get_equip_plus_attr(item, item_define, "Dodge"), 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    if (item.mCritRate > 0)
                    {
                        // item_Icontrast.mCritRate is passed as the comparison even when it is 0.
                        // Only this item's own rate decides whether the line appears.
                        strting_one = tip_make_equip_base_adv_contrastColor(PromptString.cItemCriteRate, item.mCritRate, 0, item_Icontrast.mCritRate, "", 0, 0);
                        if (strting_one.Length > 0)
                        {
                            if (strting_all.Length > 0)
                                strting_all += "<br>";
                            strting_all += strting_one;
                        }
                    }

                    // Magic dodge uses the same scaling against mMaxMagicAnti as in the other
                    // comparison path.
                    strting_one = tip_make_equip_base_adv_contrastColor(PromptString.cItemTipMDodge, item_define.mAntiMagic / mMaxMagicAnti * 100, 0, item_contrast.mAntiMagic / mMaxMagicAnti * 100, "%", get_equip_plus_attr(item, item_define, "AntiMagic") / mMaxMagicAnti * 100, 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    // Poison dodge is again multiplied by 10 on all three values that are passed.
                    strting_one = tip_make_equip_base_adv_contrastColor(PromptString.cItemTipPosionDodge, item_define.mAntiPoison * 10, 0, item_contrast.mAntiPoison * 10, "%", get_equip_plus_attr(item, item_define, "AntiPosion") * 10, 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }

                    // Recovery lines compare against the comparison definition only, with a '%'
                    // suffix.
                    strting_one = tip_make_equip_base_adv_contrastColor(PromptString.cItemTipHpRecover, item_define.mHpRecover, 0, item_contrast.mHpRecover, "%", get_equip_plus_attr(item, item_define, "HpRecover"), 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    strting_one = tip_make_equip_base_adv_contrastColor(PromptString.cItemTipMPRecover, item_define.mMpRecover, 0, item_contrast.mMpRecover, "%", get_equip_plus_attr(item, item_define, "MpRecover"), 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    strting_one = tip_make_equip_base_adv_contrastColor(PromptString.cItemTipPosionRecover, item_define.mPoisonRecover, 0, item_contrast.mPoisonRecover, "%", get_equip_plus_attr(item, item_define, "PosionRecover"), 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }

                    // iMaxHp is applied here as well. A flag-10 wash-and-pray bonus therefore
                    // reaches the max HP line for every kind of equipment, while the other ten
                    // slots only affect this non-mount case.
                    strting_one = tip_make_equip_base_adv_contrastColor(PromptString.cItemTipMaxHp, item_define.mMaxHp, item.mAddHp, item_contrast.mMaxHp, "", get_equip_plus_attr(item, item_define, "MaxHP"), iMaxHp);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    // Max MP receives no wash-and-pray value in this path either.
                    strting_one = tip_make_equip_base_adv_contrastColor(PromptString.cItemTipMaxMp, item_define.mMaxMp, item.mAddMp, item_contrast.mMaxMp, "", get_equip_plus_attr(item, item_define, "MaxMP"), 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }

                    // These are the percentage HP and MP lines again, reusing the flat labels and
                    // marked only by '%'.
                    strting_one = tip_make_equip_base_adv_contrastColor(PromptString.cItemTipMaxHp, item_define.mMaxHpPres, 0, item_contrast.mMaxHpPres, "%", get_equip_plus_attr(item, item_define, "MaxHPPres"), 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    strting_one = tip_make_equip_base_adv_contrastColor(PromptString.cItemTipMaxMp, item_define.mMaxMpPres, 0, item_contrast.mMaxMpPres, "%", get_equip_plus_attr(item, item_define, "MaxMPPres"), 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                }
            }
            else // 没有对比对象
            {
                // 物品的属性
                if (InterItemDef.IsMounstEquip(item_define.mTypeID))
                {
                    // This path runs when ChangeColor is false or either comparison object is
                    // null, so a comparison request with a missing partner falls back here.
                    // tip_make_equip_base_base takes the same values as the comparison helper
                    // minus the comparison argument. For types that IsMounstEquip accepts, it uses
                    // item.mAddAC and item.mAddACMax with no wash-and-pray bonus.
                    strting_one = tip_make_equip_base_base(PromptString.cItemTipAC, item_define.mAC, item.mAddAC,
                        item_define.mACMax, item.mAddACMax, get_equip_plus_attr(item, item_define, "mACMax"));
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    // MAC, like AC, uses the item's own mAddMAC and mAddMACMax and the lookup
                    // under "mMACMax".
                    strting_one = tip_make_equip_base_base(PromptString.cItemTipMAC, item_define.mMAC, item.mAddMAC,
                        item_define.mMACMax, item.mAddMACMax, get_equip_plus_attr(item, item_define, "mMACMax"));
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    // DC, MC and SC keep the separate lower and upper additions, as AC and MAC do.
                    strting_one = tip_make_equip_base_base(PromptString.cItemTipDC, item_define.mDC, item.mAddDC,
                        item_define.mDCMax, item.mAddDCMax, get_equip_plus_attr(item, item_define, "mDCMax"));
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    // MC uses mAddMC and mAddMCMax directly, with no mUpdMC added to the plus
                    // value in this path.
                    strting_one = tip_make_equip_base_base(PromptString.cItemTipMC, item_define.mMC, item.mAddMC,
                        item_define.mMCMax, item.mAddMCMax, get_equip_plus_attr(item, item_define, "mMCMax"));
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    // SC uses mAddSC and mAddSCMax, with the plus value taken from the "mSCMax"
                    // lookup alone.
                    strting_one = tip_make_equip_base_base(PromptString.cItemTipSC, item_define.mSC, item.mAddSC,
                        item_define.mSCMax, item.mAddSCMax, get_equip_plus_attr(item, item_define, "mSCMax"));
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }

                    // Luck is computed from the same three fields as in the comparison paths, but
                    // no comparison value is needed.
                    iLuck = item_define.mLuck + item.mLuck - item_define.mCurse;
                    if (iLuck > 0)
                    {
                        strting_one = tip_make_equip_base_adv(PromptString.cItemTipLuck, iLuck, 0, "", get_equip_plus_attr(item, item_define, "mLuck"), 0);
                        if (strting_one.Length > 0)
                        {
                            if (strting_all.Length > 0)
                                strting_all += "<br>";
                            strting_all += strting_one;
                        }
                    }
                    else if (iLuck < 0)
                    {
                        // The unluck label receives the magnitude, so a net luck of -2 prints as
                        // 2.
                        strting_one = tip_make_equip_base_adv(PromptString.cItemTipUnluck, -iLuck, 0, "", get_equip_plus_attr(item, item_define, "mLuck"), 0);
                        if (strting_one.Length > 0)
                        {
                            if (strting_all.Length > 0)
                                strting_all += "<br>";
                            strting_all += strting_one;
                        }
                    }

                    // Accuracy is the definition value plus the item's mPAccuracy; there is
                    // nothing to compare it against here.
                    strting_one = tip_make_equip_base_adv(PromptString.cItemTipAcc, item_define.mAccuracy + item.mPAccuracy, 0, "", get_equip_plus_attr(item, item_define, "Accuracy"), 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    // Dodge is the definition value plus the item's mPDodge.
                    strting_one = tip_make_equip_base_adv(PromptString.cItemTipDodge, item_define.mDodge + item.mPDodge, 0, "", get_equip_plus_attr(item, item_define, "Dodge"), 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    if (item.mCritRate > 0)
                    {
                        // Critical rate passes 0 for both the addition and the plus value, so only
                        // item.mCritRate goes in.
                        strting_one = tip_make_equip_base_adv(PromptString.cItemCriteRate, item.mCritRate, 0, "", 0, 0);
                        if (strting_one.Length > 0)
                        {
                            if (strting_all.Length > 0)
                                strting_all += "<br>";
                            strting_all += strting_one;
                        }
                    }

                    // Magic dodge is divided by mMaxMagicAnti, then multiplied by 100, and
                    // suffixed with '%', both for the value and for the plus value.
                    strting_one = tip_make_equip_base_adv(PromptString.cItemTipMDodge, item_define.mAntiMagic / mMaxMagicAnti * 100, 0, "%", get_equip_plus_attr(item, item_define, "AntiMagic") / mMaxMagicAnti * 100, 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    // Poison dodge is multiplied by 10 and suffixed with '%', and its plus lookup
                    // is scaled by the same factor.
                    strting_one = tip_make_equip_base_adv(PromptString.cItemTipPosionDodge, item_define.mAntiPoison * 10, 0, "%", get_equip_plus_attr(item, item_define, "AntiPosion") * 10, 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }

                    // HP, MP and poison recovery pass their raw definition values with a '%'
                    // suffix.
                    strting_one = tip_make_equip_base_adv(PromptString.cItemTipHpRecover, item_define.mHpRecover, 0, "%", get_equip_plus_attr(item, item_define, "HpRecover"), 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    strting_one = tip_make_equip_base_adv(PromptString.cItemTipMPRecover, item_define.mMpRecover, 0, "%", get_equip_plus_attr(item, item_define, "MpRecover"), 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    strting_one = tip_make_equip_base_adv(PromptString.cItemTipPosionRecover, item_define.mPoisonRecover, 0, "%", get_equip_plus_attr(item, item_define, "PosionRecover"), 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }

                    // Max HP keeps the wash-and-pray bonus iMaxHp as the last argument in this
                    // path too, next to the item's own mAddHp.
                    strting_one = tip_make_equip_base_adv(PromptString.cItemTipMaxHp, item_define.mMaxHp, item.mAddHp, "", get_equip_plus_attr(item, item_define, "MaxHP"), iMaxHp);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    // Max MP adds the item's mAddMp and has no wash-and-pray slot, so its last
                    // argument is 0.
                    strting_one = tip_make_equip_base_adv(PromptString.cItemTipMaxMp, item_define.mMaxMp, item.mAddMp, "", get_equip_plus_attr(item, item_define, "MaxMP"), 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }

                    // The percentage HP and MP lines reuse the flat labels and are told apart only
                    // by the '%' suffix.
                    strting_one = tip_make_equip_base_adv(PromptString.cItemTipMaxHp, item_define.mMaxHpPres, 0, "%", get_equip_plus_attr(item, item_define, "MaxHPPres"), 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    strting_one = tip_make_equip_base_adv(PromptString.cItemTipMaxMp, item_define.mMaxMpPres, 0, "%", get_equip_plus_attr(item, item_define, "MaxMPPres"), 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                }
                else
                {
                    // The plain path for other equipment mirrors its comparison counterpart. iAC
                    // is the lower addition, mAddAC plus iACMax is the upper addition, and mUpdAC
                    // plus the lookup is the plus value.
                    strting_one = tip_make_equip_base_base(PromptString.cItemTipAC, item_define.mAC, iAC,
                        item_define.mACMax, item.mAddAC + iACMax, item.mUpdAC + get_equip_plus_attr(item, item_define, "mACMax"));
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    // MAC takes iMAC, mAddMAC plus iMACMax, and mUpdMAC plus the lookup.
                    strting_one = tip_make_equip_base_base(PromptString.cItemTipMAC, item_define.mMAC, iMAC,
                        item_define.mMACMax, item.mAddMAC + iMACMax, item.mUpdMAC + get_equip_plus_attr(item, item_define, "mMACMax"));
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    // DC takes iDC, mAddDC plus iDCMax, and mUpdDC plus the lookup. With wash flag
                    // 0 and an add of 4, only the lower addition becomes 4.
                    strting_one = tip_make_equip_base_base(PromptString.cItemTipDC, item_define.mDC, iDC,
                        item_define.mDCMax, item.mAddDC + iDCMax, item.mUpdDC + get_equip_plus_attr(item, item_define, "mDCMax"));
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    // MC takes iMC, mAddMC plus iMCMax, and mUpdMC plus the lookup.
                    strting_one = tip_make_equip_base_base(PromptString.cItemTipMC, item_define.mMC, iMC,
                        item_define.mMCMax, item.mAddMC + iMCMax, item.mUpdMC + get_equip_plus_attr(item, item_define, "mMCMax"));
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    // SC takes iSC, mAddSC plus iSCMax, and mUpdSC plus the lookup.
                    strting_one = tip_make_equip_base_base(PromptString.cItemTipSC, item_define.mSC, iSC,
                        item_define.mSCMax, item.mAddSC + iSCMax, item.mUpdSC + get_equip_plus_attr(item, item_define, "mSCMax"));
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }

                    // The remaining lines are the same as in the plain path for mount equipment.
                    iLuck = item_define.mLuck + item.mLuck - item_define.mCurse;
                    if (iLuck > 0)
                    {
                        strting_one = tip_make_equip_base_adv(PromptString.cItemTipLuck, iLuck, 0, "", get_equip_plus_attr(item, item_define, "mLuck"), 0);
                        if (strting_one.Length > 0)
                        {
                            if (strting_all.Length > 0)
                                strting_all += "<br>";
                            strting_all += strting_one;
                        }
                    }
                    else if (iLuck < 0)
                    {
                        // A negative net luck is negated and shown under the unluck label, and a
                        // net luck of 0 adds nothing.
                        strting_one = tip_make_equip_base_adv(PromptString.cItemTipUnluck, -iLuck, 0, "", get_equip_plus_attr(item, item_define, "mLuck"), 0);
                        if (strting_one.Length > 0)
                        {
                            if (strting_all.Length > 0)
                                strting_all += "<br>";
                            strting_all += strting_one;
                        }
                    }

                    strting_one = tip_make_equip_base_adv(PromptString.cItemTipAcc, item_define.mAccuracy + item.mPAccuracy, 0, "", get_equip_plus_attr(item, item_define, "Accuracy"), 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    strting_one = tip_make_equip_base_adv(PromptString.cItemTipDodge, item_define.mDodge + item.mPDodge, 0, "", get_equip_plus_attr(item, item_define, "Dodge"), 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    if (item.mCritRate > 0)
                    {
                        // The critical rate line appears only for a positive item.mCritRate.
                        strting_one = tip_make_equip_base_adv(PromptString.cItemCriteRate, item.mCritRate, 0, "", 0, 0);
                        if (strting_one.Length > 0)
                        {
                            if (strting_all.Length > 0)
                                strting_all += "<br>";
                            strting_all += strting_one;
                        }
                    }

                    // Magic dodge is scaled against mMaxMagicAnti and times 100, as in every other
                    // path.
                    strting_one = tip_make_equip_base_adv(PromptString.cItemTipMDodge, item_define.mAntiMagic / mMaxMagicAnti * 100, 0, "%", get_equip_plus_attr(item, item_define, "AntiMagic") / mMaxMagicAnti * 100, 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    // Poison dodge is multiplied by 10 with a '%' suffix.
                    strting_one = tip_make_equip_base_adv(PromptString.cItemTipPosionDodge, item_define.mAntiPoison * 10, 0, "%", get_equip_plus_attr(item, item_define, "AntiPosion") * 10, 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }

                    strting_one = tip_make_equip_base_adv(PromptString.cItemTipHpRecover, item_define.mHpRecover, 0, "%", get_equip_plus_attr(item, item_define, "HpRecover"), 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    strting_one = tip_make_equip_base_adv(PromptString.cItemTipMPRecover, item_define.mMpRecover, 0, "%", get_equip_plus_attr(item, item_define, "MpRecover"), 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    strting_one = tip_make_equip_base_adv(PromptString.cItemTipPosionRecover, item_define.mPoisonRecover, 0, "%", get_equip_plus_attr(item, item_define, "PosionRecover"), 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }

                    // Max HP takes iMaxHp, so the flag-10 bonus shows here as well.
                    strting_one = tip_make_equip_base_adv(PromptString.cItemTipMaxHp, item_define.mMaxHp, item.mAddHp, "", get_equip_plus_attr(item, item_define, "MaxHP"), iMaxHp);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    strting_one = tip_make_equip_base_adv(PromptString.cItemTipMaxMp, item_define.mMaxMp, item.mAddMp, "", get_equip_plus_attr(item, item_define, "MaxMP"), 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }

                    // The percentage HP and MP lines use the flat labels with a '%' suffix.
                    strting_one = tip_make_equip_base_adv(PromptString.cItemTipMaxHp, item_define.mMaxHpPres, 0, "%", get_equip_plus_attr(item, item_define, "MaxHPPres"), 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                    strting_one = tip_make_equip_base_adv(PromptString.cItemTipMaxMp, item_define.mMaxMpPres, 0, "%", get_equip_plus_attr(item, item_define, "MaxMPPres"), 0);
                    if (strting_one.Length > 0)
                    {
                        if (strting_all.Length > 0)
                            strting_all += "<br>";
                        strting_all += strting_one;
                    }
                }
            }

            // The returned text contains only helper outputs and "<br>" separators; nothing is
            // wrapped around it here.
            return strting_all;
        }
    }
}
