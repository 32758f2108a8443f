/*
 * Decodes server notifications about items, trading, chat, grouping, achievements, equipment and
 * the guild shop, and turns them into client-side state changes and InterClientEvent callbacks.
 * Handlers that carry data read their ByteArray strictly in wire order, so the order of reads in
 * each method must match what the server writes; one skipped or extra read shifts every later
 * value. The three item-change handlers share one pattern: they update the InterItem already
 * stored at a position or build a new one, and they treat a type id of zero or less as removal.
 * The other handlers either store values on mMainCharacter, mMap, mEquipWindow, mTargetEquipWindow
 * or mItemDesp2, or pack the fields into a dictionary for the event. Several of them read from the
 * mMsg field rather than from the argument they are passed.
 */
using System;
using System.Collections.Generic;

namespace InterMsg {
public partial class InterClient
{
    /// <summary>
    /// Applies one consignment slot update to mMainCharacter.mConsignSellItems, keyed by slot
    /// position. All 46 ints are read before any lookup, so the record is fully consumed even when
    /// the slot ends up ignored. Unlike the trade and info records, this layout has no sub type
    /// field.
    /// </summary>
    void netNotifyConsignItemChange(ByteArray msg)
    {
        // From here the wire order is fixed. Validation and remainTime follow duration directly,
        // show_flags sits between luck and protect, and the washpray pair comes before critRate.
        int position = msg.readInt();
        int type_id = msg.readInt();
        int durationMax = msg.readInt();
        int duration = msg.readInt();
        int validation = msg.readInt();
        int remainTime = msg.readInt();
        int itemFlags = msg.readInt();
        int level = msg.readInt();
        int upgradeCount = msg.readInt();
        int addAC = msg.readInt();
        int addMAC = msg.readInt();
        int addDC = msg.readInt();
        int addMC = msg.readInt();
        int addSC = msg.readInt();
        int updAC = msg.readInt();
        int updMAC = msg.readInt();
        int updDC = msg.readInt();
        int updMC = msg.readInt();
        int updSC = msg.readInt();
        int luck = msg.readInt();
        int show_flags = msg.readInt();
        int protect = msg.readInt();
        int addHp = msg.readInt();
        int addMp = msg.readInt();
        int washprayadd = msg.readInt();
        int washprayflags = msg.readInt();
        int critRate = msg.readInt();
        int zipNum = msg.readInt();
        int stone1 = msg.readInt();
        int stone2 = msg.readInt();
        int stone3 = msg.readInt();
        int stone4 = msg.readInt();
        int talisman_level = msg.readInt();
        int talisman_exp = msg.readInt();
        int talisman_hp = msg.readInt();
        int talisman_ac = msg.readInt();
        int talisman_acm = msg.readInt();
        int talisman_mac = msg.readInt();
        int talisman_macm = msg.readInt();
        int talisman_dc = msg.readInt();
        int talisman_dcm = msg.readInt();
        int talisman_sc = msg.readInt();
        int talisman_scm = msg.readInt();
        int talisman_mc = msg.readInt();
        int talisman_mcm = msg.readInt();
        int combat_effectiveness = msg.readInt();
        // For a known slot, every field is overwritten on the same InterItem object, so any code
        // holding that object sees the new values without a new lookup.
        if (this.mMainCharacter.mConsignSellItems.ContainsKey(position))
        {
            InterItem interItem = this.mMainCharacter.mConsignSellItems[position] as InterItem;
            interItem.mTypeID = type_id;
            interItem.mDuraMax = durationMax;
            interItem.mDuration = duration;
            interItem.mItemFlags = itemFlags;
            interItem.mLevel = level;
            interItem.mUpgradeCount = upgradeCount;
            interItem.mAddAC = addAC;
            interItem.mAddMAC = addMAC;
            interItem.mAddDC = addDC;
            interItem.mAddMC = addMC;
            interItem.mAddSC = addSC;
            interItem.mAddHp = addHp;
            interItem.mAddMp = addMp;
            interItem.mUpdAC = updAC;
            interItem.mUpdMAC = updMAC;
            interItem.mUpdDC = updDC;
            interItem.mUpdMC = updMC;
            interItem.mUpdSC = updSC;
            interItem.mLuck = luck;
            interItem.mProtect = protect;
            interItem.mValidation = validation;
            interItem.mRemainTime = remainTime;
            interItem.washprayadd = washprayadd;
            interItem.washprayflags = washprayflags;
            interItem.mCritRate = critRate;
            interItem.mZipNum = zipNum;
            interItem.mStone1 = stone1;
            interItem.mStone2 = stone2;
            interItem.mStone3 = stone3;
            interItem.mStone4 = stone4;
            interItem.mTalisman_level = talisman_level;
            interItem.mTalisman_exp = talisman_exp;
            interItem.mTalisman_hp = talisman_hp;
            interItem.mTalisman_ac = talisman_ac;
            interItem.mTalisman_acm = talisman_acm;
            interItem.mTalisman_mac = talisman_mac;
            interItem.mTalisman_macm = talisman_macm;
            interItem.mTalisman_dc = talisman_dc;
            interItem.mTalisman_dcm = talisman_dcm;
            interItem.mTalisman_sc = talisman_sc;
            interItem.mTalisman_scm = talisman_scm;
            interItem.mTalisman_mc = talisman_mc;
            interItem.mTalisman_mcm = talisman_mcm;
            interItem.mComat_effectiveness = combat_effectiveness;
            interItem.show_flags = show_flags;
            // A type id of 0 or below means the slot is now empty. The entry is updated first and
            // then removed; for example, type_id 0 at position 3 drops key 3.
            if (interItem.mTypeID <= 0)
            {
                this.mMainCharacter.mConsignSellItems.Remove(position);
            }
        }
        else
        {
            // For an unknown slot a fresh item is built. It is stored only when it carries a
            // positive type id, so an empty-slot notice for a position not yet present leaves the
            // dictionary unchanged.
            InterItem newItem = new InterItem();
            newItem.mPosition = position;
            newItem.mTypeID = type_id;
            newItem.mDuraMax = durationMax;
            newItem.mDuration = duration;
            newItem.mItemFlags = itemFlags;
            newItem.mLevel = level;
            newItem.mUpgradeCount = upgradeCount;
            newItem.mAddAC = addAC;
            newItem.mAddMAC = addMAC;
            newItem.mAddDC = addDC;
            newItem.mAddMC = addMC;
            newItem.mAddSC = addSC;
            newItem.mAddHp = addHp;
            newItem.mAddMp = addMp;
            newItem.mUpdAC = updAC;
            newItem.mUpdMAC = updMAC;
            newItem.mUpdDC = updDC;
            newItem.mUpdMC = updMC;
            newItem.mUpdSC = updSC;
            newItem.mLuck = luck;
            newItem.mProtect = protect;
            newItem.mValidation = validation;
            newItem.mRemainTime = remainTime;
            newItem.washprayadd = washprayadd;
            newItem.washprayflags = washprayflags;
            newItem.mCritRate = critRate;
            newItem.mZipNum = zipNum;
            newItem.mStone1 = stone1;
            newItem.mStone2 = stone2;
            newItem.mStone3 = stone3;
            newItem.mStone4 = stone4;
            newItem.mTalisman_level = talisman_level;
            newItem.mTalisman_exp = talisman_exp;
            newItem.mTalisman_hp = talisman_hp;
            newItem.mTalisman_ac = talisman_ac;
            newItem.mTalisman_acm = talisman_acm;
            newItem.mTalisman_mac = talisman_mac;
            newItem.mTalisman_macm = talisman_macm;
            newItem.mTalisman_dc = talisman_dc;
            newItem.mTalisman_dcm = talisman_dcm;
            newItem.mTalisman_sc = talisman_sc;
            newItem.mTalisman_scm = talisman_scm;
            newItem.mTalisman_mc = talisman_mc;
            newItem.mTalisman_mcm = talisman_mcm;
            newItem.mComat_effectiveness = combat_effectiveness;
            newItem.show_flags = show_flags;

            if (newItem.mTypeID > 0)
            {
                this.mMainCharacter.mConsignSellItems[newItem.mPosition] = newItem;
            }
        }
        // Fires for every record, including removals and ignored empty slots, and passes the
        // position so listeners can refresh just that slot.
        InterClientEvent.Call_CONSIGN_ITEM_CHANGE(position);
    }

    /// <summary>
    /// Applies one trade-window slot update. fromType picks the side: 100 is the local player's
    /// offered items and 101 is the counterpart's. Any other value reads the whole record but
    /// stores nothing, and the trade event still fires.
    /// </summary>
    void netNotifyTradeItemChange(ByteArray msg)
    {
        int position = -1;
        InterItem interItem;
        int fromType = 0;

        // fromType and position lead the record, followed by the type id and the sub type; after
        // that the layout matches the consign record.
        fromType = msg.readInt();
        position = msg.readInt();
        int type_id = msg.readInt();
        int subType = msg.readInt();
        int durationMax = msg.readInt();
        int duration = msg.readInt();
        int validation = msg.readInt();
        int remainTime = msg.readInt();
        int itemFlags = msg.readInt();
        int level = msg.readInt();
        int upgradeCount = msg.readInt();
        int addAC = msg.readInt();
        int addMAC = msg.readInt();
        int addDC = msg.readInt();
        int addMC = msg.readInt();
        int addSC = msg.readInt();
        int updAC = msg.readInt();
        int updMAC = msg.readInt();
        int updDC = msg.readInt();
        int updMC = msg.readInt();
        int updSC = msg.readInt();
        int luck = msg.readInt();
        int show_flags = msg.readInt();
        int protect = msg.readInt();
        int addHp = msg.readInt();
        int addMp = msg.readInt();
        int washprayadd = msg.readInt();
        int washprayflags = msg.readInt();
        int critRate = msg.readInt();
        int zipNum = msg.readInt();
        int stone1 = msg.readInt();
        int stone2 = msg.readInt();
        int stone3 = msg.readInt();
        int stone4 = msg.readInt();
        int talisman_level = msg.readInt();
        int talisman_exp = msg.readInt();
        int talisman_hp = msg.readInt();
        int talisman_ac = msg.readInt();
        int talisman_acm = msg.readInt();
        int talisman_mac = msg.readInt();
        int talisman_macm = msg.readInt();
        int talisman_dc = msg.readInt();
        int talisman_dcm = msg.readInt();
        int talisman_sc = msg.readInt();
        int talisman_scm = msg.readInt();
        int talisman_mc = msg.readInt();
        int talisman_mcm = msg.readInt();
        int combat_effectiveness = msg.readInt();
        // op aliases one of mMainCharacter's dictionaries, so the changes below act directly on
        // the live trade state and not on a copy.
        Dictionary<object, object> op = null;
        if (fromType == 100)
        {
            op = this.mMainCharacter.mThisTradeItems;
        }
        if (fromType == 101)
        {
            op = this.mMainCharacter.mDesTradeItems;
        }
        if (op != null)
        {
            if (op.ContainsKey(position))
            {
                // The update and any removal run while holding the monitor of mDesTradeItems,
                // whichever dictionary op refers to. Other code that touches trade items only
                // serializes with this method if it locks that same object.
                lock (this.mMainCharacter.mDesTradeItems)
                {
                    interItem = (InterItem)op[position];
                    interItem.mTypeID = type_id;
                    interItem.mSubType = subType;
                    interItem.mDuraMax = durationMax;
                    interItem.mDuration = duration;
                    interItem.mValidation = validation;
                    interItem.mRemainTime = remainTime;
                    interItem.mItemFlags = itemFlags;
                    interItem.mLevel = level;
                    interItem.mUpgradeCount = upgradeCount;
                    interItem.mAddAC = addAC;
                    interItem.mAddMAC = addMAC;
                    interItem.mAddDC = addDC;
                    interItem.mAddMC = addMC;
                    interItem.mAddSC = addSC;
                    interItem.mAddHp = addHp;
                    interItem.mAddMp = addMp;
                    interItem.mUpdAC = updAC;
                    interItem.mUpdMAC = updMAC;
                    interItem.mUpdDC = updDC;
                    interItem.mUpdMC = updMC;
                    interItem.mUpdSC = updSC;
                    interItem.show_flags = show_flags;
                    interItem.mLuck = luck;
                    interItem.mProtect = protect;
                    interItem.mCritRate = critRate;
                    interItem.washprayadd = washprayadd;
                    interItem.washprayflags = washprayflags;
                    interItem.mZipNum = zipNum;
                    interItem.mStone1 = stone1;
                    interItem.mStone2 = stone2;
                    interItem.mStone3 = stone3;
                    interItem.mStone4 = stone4;
                    interItem.mTalisman_level = talisman_level;
                    interItem.mTalisman_exp = talisman_exp;
                    interItem.mTalisman_hp = talisman_hp;
                    interItem.mTalisman_ac = talisman_ac;
                    interItem.mTalisman_acm = talisman_acm;
                    interItem.mTalisman_mac = talisman_mac;
                    interItem.mTalisman_macm = talisman_macm;
                    interItem.mTalisman_dc = talisman_dc;
                    interItem.mTalisman_dcm = talisman_dcm;
                    interItem.mTalisman_sc = talisman_sc;
                    interItem.mTalisman_scm = talisman_scm;
                    interItem.mTalisman_mc = talisman_mc;
                    interItem.mTalisman_mcm = talisman_mcm;
                    interItem.mComat_effectiveness = combat_effectiveness;
                    // As with consignment, a non-positive type id empties the slot after the
                    // fields are written.
                    if (interItem.mTypeID <= 0)
                    {
                        op.Remove(position);
                    }
                }
            }
            else
            {
                interItem = new InterItem();
                interItem.mPosition = position;
                interItem.mTypeID = type_id;
                interItem.mSubType = subType;
                interItem.mDuraMax = durationMax;
                interItem.mDuration = duration;
                interItem.mValidation = validation;
                interItem.mRemainTime = remainTime;
                interItem.mItemFlags = itemFlags;
                interItem.mLevel = level;
                interItem.mUpgradeCount = upgradeCount;
                interItem.mAddAC = addAC;
                interItem.mAddMAC = addMAC;
                interItem.mAddDC = addDC;
                interItem.mAddMC = addMC;
                interItem.mAddSC = addSC;
                interItem.mAddHp = addHp;
                interItem.mAddMp = addMp;
                interItem.mUpdAC = updAC;
                interItem.mUpdMAC = updMAC;
                interItem.mUpdDC = updDC;
                interItem.mUpdMC = updMC;
                interItem.mUpdSC = updSC;
                interItem.mLuck = luck;
                interItem.show_flags = show_flags;
                interItem.mProtect = protect;
                interItem.mCritRate = critRate;
                interItem.washprayadd = washprayadd;
                interItem.washprayflags = washprayflags;
                interItem.mZipNum = zipNum;
                interItem.mStone1 = stone1;
                interItem.mStone2 = stone2;
                interItem.mStone3 = stone3;
                interItem.mStone4 = stone4;
                interItem.mTalisman_level = talisman_level;
                interItem.mTalisman_exp = talisman_exp;
                interItem.mTalisman_hp = talisman_hp;
                interItem.mTalisman_ac = talisman_ac;
                interItem.mTalisman_acm = talisman_acm;
                interItem.mTalisman_mac = talisman_mac;
                interItem.mTalisman_macm = talisman_macm;
                interItem.mTalisman_dc = talisman_dc;
                interItem.mTalisman_dcm = talisman_dcm;
                interItem.mTalisman_sc = talisman_sc;
                interItem.mTalisman_scm = talisman_scm;
                interItem.mTalisman_mc = talisman_mc;
                interItem.mTalisman_mcm = talisman_mcm;
                interItem.mComat_effectiveness = combat_effectiveness;
                // A new item is inserted only when its type id is positive, and the insert takes
                // the same mDesTradeItems lock as the update path.
                if (interItem.mTypeID > 0)
                {
                    lock (this.mMainCharacter.mDesTradeItems)
                    {
                        op[interItem.mPosition] = interItem;
                    }
                }
            }
        }
        // Raised with null after every record, so listeners must read the trade dictionaries
        // themselves to see what changed.
        InterClientEvent.Call_TRADE_INFO(null);
    }

    /// <summary>
    /// Applies one item update for another map object's inspected equipment, kept in that object's
    /// mInfoItems keyed by position. This handler raises no event, so listeners learn of the change
    /// some other way.
    /// </summary>
    void netNotifyInfoItemChange(ByteArray msg)
    {
        int position = -1;
        InterItem interItem;
        // The object id arrives as an int and is reinterpreted as a uint. A negative wire value
        // therefore maps to a large id, for example -1 becomes 4294967295, and it still keys the
        // same entry each time.
        uint mobj_id = (uint)msg.readInt();
        position = msg.readInt();
        int type_id = msg.readInt();
        int subType = msg.readInt();
        int durationMax = msg.readInt();
        int duration = msg.readInt();
        // This record has no validation, remaining time or show_flags fields. critRate comes
        // before the washpray pair, which is the reverse of the consign and trade layouts.
        int itemFlags = msg.readInt();
        int level = msg.readInt();
        int upgradeCount = msg.readInt();
        int addAC = msg.readInt();
        int addMAC = msg.readInt();
        int addDC = msg.readInt();
        int addMC = msg.readInt();
        int addSC = msg.readInt();
        int updAC = msg.readInt();
        int updMAC = msg.readInt();
        int updDC = msg.readInt();
        int updMC = msg.readInt();
        int updSC = msg.readInt();
        int luck = msg.readInt();
        int protect = msg.readInt();
        int addHp = msg.readInt();
        int addMp = msg.readInt();
        int critRate = msg.readInt();
        int washprayadd = msg.readInt();
        int washprayflags = msg.readInt();

        int zipNum = msg.readInt();
        int stone1 = msg.readInt();
        int stone2 = msg.readInt();
        int stone3 = msg.readInt();
        int stone4 = msg.readInt();

        int talisman_level = msg.readInt();
        int talisman_exp = msg.readInt();
        int talisman_hp = msg.readInt();
        int talisman_ac = msg.readInt();
        int talisman_acm = msg.readInt();
        int talisman_mac = msg.readInt();
        int talisman_macm = msg.readInt();
        int talisman_dc = msg.readInt();
        int talisman_dcm = msg.readInt();
        int talisman_sc = msg.readInt();
        int talisman_scm = msg.readInt();
        int talisman_mc = msg.readInt();
        int talisman_mcm = msg.readInt();
        int combat_effectiveness = msg.readInt();
        InterGhost iGhost;
        // Looks up or creates the ghost under the mMiniGhosts lock. An item notice for an object
        // not yet known creates an empty InterGhost that later data can fill in.
        lock (mMap.mMiniGhosts)
        {
            if (mMap.mMiniGhosts.ContainsKey(mobj_id))
            {
                iGhost = mMap.mMiniGhosts[mobj_id];
            }
            else
            {
                this.mMap.mMiniGhosts[mobj_id] = new InterGhost();
                iGhost = this.mMap.mMiniGhosts[mobj_id];
            }
        }

        // The item edits below run after the mMiniGhosts lock has been released and take no lock
        // on mInfoItems.
        if (iGhost != null)
        {
            if (iGhost.mInfoItems.ContainsKey(position))
            {
                interItem = (InterItem)iGhost.mInfoItems[position];
                interItem.mTypeID = type_id;
                interItem.mSubType = subType;
                interItem.mDuraMax = durationMax;
                interItem.mDuration = duration;
                interItem.mItemFlags = itemFlags;
                interItem.mLevel = level;
                interItem.mUpgradeCount = upgradeCount;
                interItem.mAddAC = addAC;
                interItem.mAddMAC = addMAC;
                interItem.mAddDC = addDC;
                interItem.mAddMC = addMC;
                interItem.mAddSC = addSC;
                interItem.mAddHp = addHp;
                interItem.mAddMp = addMp;
                interItem.mUpdAC = updAC;
                interItem.mUpdMAC = updMAC;
                interItem.mUpdDC = updDC;
                interItem.mUpdMC = updMC;
                interItem.mUpdSC = updSC;
                interItem.mLuck = luck;
                interItem.mProtect = protect;
                interItem.mCritRate = critRate;
                interItem.washprayadd = washprayadd;
                interItem.washprayflags = washprayflags;
                interItem.mZipNum = zipNum;
                interItem.mStone1 = stone1;
                interItem.mStone2 = stone2;
                interItem.mStone3 = stone3;
                interItem.mStone4 = stone4;
                interItem.mTalisman_level = talisman_level;
                interItem.mTalisman_exp = talisman_exp;
                interItem.mTalisman_hp = talisman_hp;
                interItem.mTalisman_ac = talisman_ac;
                interItem.mTalisman_acm = talisman_acm;
                interItem.mTalisman_mac = talisman_mac;
                interItem.mTalisman_macm = talisman_macm;
                interItem.mTalisman_dc = talisman_dc;
                interItem.mTalisman_dcm = talisman_dcm;
                interItem.mTalisman_sc = talisman_sc;
                interItem.mTalisman_scm = talisman_scm;
                interItem.mTalisman_mc = talisman_mc;
                interItem.mTalisman_mcm = talisman_mcm;
                interItem.mComat_effectiveness = combat_effectiveness;
                // The same removal rule applies: the fields are written, then a non-positive type
                // id drops the position.
                if (interItem.mTypeID <= 0)
                {
                    iGhost.mInfoItems.Remove(position);
                }
            }
            else
            {
                interItem = new InterItem();
                interItem.mPosition = position;
                interItem.mTypeID = type_id;
                interItem.mSubType = subType;
                interItem.mDuraMax = durationMax;
                interItem.mDuration = duration;
                interItem.mItemFlags = itemFlags;
                interItem.mLevel = level;
                interItem.mUpgradeCount = upgradeCount;
                interItem.mAddAC = addAC;
                interItem.mAddMAC = addMAC;
                interItem.mAddDC = addDC;
                interItem.mAddMC = addMC;
                interItem.mAddSC = addSC;
                interItem.mAddHp = addHp;
                interItem.mAddMp = addMp;
                interItem.mUpdAC = updAC;
                interItem.mUpdMAC = updMAC;
                interItem.mUpdDC = updDC;
                interItem.mUpdMC = updMC;
                interItem.mUpdSC = updSC;
                interItem.mLuck = luck;
                interItem.mProtect = protect;
                interItem.mCritRate = critRate;
                interItem.washprayadd = washprayadd;
                interItem.washprayflags = washprayflags;
                interItem.mZipNum = zipNum;
                interItem.mStone1 = stone1;
                interItem.mStone2 = stone2;
                interItem.mStone3 = stone3;
                interItem.mStone4 = stone4;
                interItem.mTalisman_level = talisman_level;
                interItem.mTalisman_exp = talisman_exp;
                interItem.mTalisman_hp = talisman_hp;
                interItem.mTalisman_ac = talisman_ac;
                interItem.mTalisman_acm = talisman_acm;
                interItem.mTalisman_mac = talisman_mac;
                interItem.mTalisman_macm = talisman_macm;
                interItem.mTalisman_dc = talisman_dc;
                interItem.mTalisman_dcm = talisman_dcm;
                interItem.mTalisman_sc = talisman_sc;
                interItem.mTalisman_scm = talisman_scm;
                interItem.mTalisman_mc = talisman_mc;
                interItem.mTalisman_mcm = talisman_mcm;
                interItem.mComat_effectiveness = combat_effectiveness;
                // Only items with a positive type id are stored, so an empty-slot notice for an
                // unknown position is a no-op.
                if (interItem.mTypeID > 0)
                {
                    iGhost.mInfoItems[interItem.mPosition] = interItem;
                }
            }
        }
    }

    /// <summary>
    /// Copies the trade-session summary onto mMainCharacter in wire order. First come the local
    /// gold, vcoin and submit state, then the target name, then the counterpart's gold, vcoin,
    /// submit state and level.
    /// </summary>
    void netNotifyTradeInfo(ByteArray msg)
    {
        mMainCharacter.mTradeGameMoney = msg.readInt();
        mMainCharacter.mTradeVcoin = msg.readInt();
        mMainCharacter.mTradeSubmit = msg.readInt();
        mMainCharacter.mTradeTarget = readString(msg);
        mMainCharacter.mTradeDesGameMoney = msg.readInt();
        mMainCharacter.mTradeDesVcoin = msg.readInt();
        mMainCharacter.mTradeDesSubmit = msg.readInt();
        mMainCharacter.mTradeDesLevel = msg.readInt();

        // An empty target name means there is no trade session. Both item dictionaries are
        // replaced with new empty ones rather than cleared, so any reference to the old
        // dictionaries taken earlier keeps its old contents.
        if (mMainCharacter.mTradeTarget.Length <= 0)
        {
            this.mMainCharacter.mThisTradeItems = new Dictionary<Object, Object>();
            this.mMainCharacter.mDesTradeItems = new Dictionary<Object, Object>();

        }

        // Raised with null, as on the item path, so listeners re-read the trade fields from
        // mMainCharacter.
        InterClientEvent.Call_TRADE_INFO(null);
    }

    /// <summary>
    /// The invite carries only a single string, which is passed straight to the event.
    /// </summary>
    void netNotifyTradeInvite(ByteArray msg)
    {
        string field = readString(msg);
        InterClientEvent.Call_TRADE_INVITE(field);
    }

    /// <summary>
    /// Packs the two ints of a skill-use reply under "skill_param" and then "skill_type", matching
    /// the wire order.
    /// </summary>
    void netResUseSkill(ByteArray msg)
    {
        Dictionary<object, object> res = new Dictionary<object, object>();
        res.Add("skill_param", msg.readInt());
        res.Add("skill_type", msg.readInt());
        InterClientEvent.Call_RSE_SKILL(res);
    }

    /// <summary>
    /// Builds a normal-chat entry, appends it to the shared chat history and then notifies. The VIP
    /// flag is read from the mMsg field, while the name and text are read from msg.
    /// </summary>
    void netNotifyNormalChat(ByteArray msg)
    {
        Dictionary<object, object> mdata = new Dictionary<object, object>();
        mdata.Add("vipflag", this.mMsg.readInt());
        // The sender name is wrapped in brackets for display; for example, "abc" becomes "[abc]".
        mdata.Add("name", "[" + readString(msg) + "]");
        mdata.Add("msg", readString(msg));
        mdata.Add("type", PromptString.cChatNormal);

        // The entry is appended before the event fires, so listeners that read mChatHistroy
        // already see this line.
        mChatHistroy.Add(mdata);
        InterClientEvent.Call_NORMAL_CHAT(mdata);


        // Keeps the history at 1000 entries. Each call adds exactly one entry, so the count peaks
        // at 1001, and removing index 0 drops the oldest entry to return to 1000.
        if (mChatHistroy.Count > 1000)
        {
            mChatHistroy.RemoveRange(0, 1);
        }
    }

    /// <summary>
    /// Works like normal chat but reads no VIP flag and adds no brackets around the name. It shares
    /// mChatHistroy and its 1000-entry cap.
    /// </summary>
    void netNotifyGroupChat(ByteArray mMsg)
    {
        Dictionary<object, object> mdata = new Dictionary<object, object>();
        mdata.Add("name", readString(mMsg));
        mdata.Add("msg", readString(mMsg));
        mdata.Add("type", PromptString.cChatGroup);

        mChatHistroy.Add(mdata);
        InterClientEvent.Call_GROUP_CHAT(mdata);


        if (mChatHistroy.Count > 1000)
        {
            mChatHistroy.RemoveRange(0, 1);
        }
    }

    void netNotifyFindRoadGoto(ByteArray mMsg)
    {
        // Wire order is string map, int x, int y, string target, int walk, and the reads must stay
        // in that sequence.
        Dictionary<object, object> mdata = new Dictionary<object, object>();
        mdata.Add("map", readString(mMsg));
        mdata.Add("x", mMsg.readInt());
        mdata.Add("y", mMsg.readInt());
        mdata.Add("target", readString(mMsg));
        mdata.Add("walk", mMsg.readInt());
        InterClientEvent.Call_FIND_ROAD_GOTO(mdata);
    }

    void netNotifyInviteGroupToMember(ByteArray mMsg)
    {
        // The leader name string comes before the group id int.
        Dictionary<object, object> mdata = new Dictionary<object, object>();
        mdata.Add("leader_name", readString(mMsg));
        mdata.Add("group_id", mMsg.readInt());
        InterClientEvent.Call_INVITE_GROUP_TO_MEMBER(mdata);
    }

    void netNotifyGroupOneWorld(ByteArray mMsg)
    {
        // srcid is read as a string, followed by the new x, y and direction as ints.
        Dictionary<object, object> mdata = new Dictionary<object, object>();
        mdata.Add("srcid", readString(mMsg));
        mdata.Add("newx", mMsg.readInt());
        mdata.Add("newy", mMsg.readInt());
        mdata.Add("dir", mMsg.readInt());
        InterClientEvent.Call_NOTIFY_ONEWORLD_DIRECTFLY(mdata);
    }

    void netNotifyJoinGroupToLeader(ByteArray mMsg)
    {
        // The payload is just the joining player's name, forwarded as a plain string rather than a
        // dictionary.
        string playerName = readString(mMsg);
        InterClientEvent.Call_JOIN_GROUP_TO_LEADER(playerName);
    }

    /// <summary>
    /// Reads nothing from msg, and the event receives an empty dictionary.
    /// </summary>
    void netNotifyAutoFight(ByteArray msg)
    {
        Dictionary<object, object> mdata = new Dictionary<object, object>();
        InterClientEvent.Call_NOTIFY_AUTO_FIGHT(mdata);
    }

    /// <summary>
    /// Parses an achievement list from the mMsg field: eight header ints, then "num" entries of
    /// three ints each. With num 2 it reads 8 + 6 = 14 ints in total.
    /// </summary>
    void netAchListRes(ByteArray msg)
    {
        Dictionary<object, object> mdata = new Dictionary<object, object>();
        Dictionary<object, object> mchadata;
        List<object> mdatalist = new List<object>();
        mdata.Add("type", this.mMsg.readInt());
        mdata.Add("num", this.mMsg.readInt());
        mdata.Add("totalpoint", this.mMsg.readInt());
        mdata.Add("countnum", this.mMsg.readInt());
        mdata.Add("pa", this.mMsg.readInt());
        mdata.Add("pb", this.mMsg.readInt());
        mdata.Add("pc", this.mMsg.readInt());
        mdata.Add("pd", this.mMsg.readInt());

        // "num" is unboxed from the dictionary on each iteration. A value of zero or below reads
        // no entries, and the empty list is still attached as "listres".
        for (int i = 0; i < (int)mdata["num"]; i++)
        {
            mchadata = new Dictionary<object, object>();
            mchadata.Add("mId", this.mMsg.readInt());
            mchadata.Add("mState", this.mMsg.readInt());
            mchadata.Add("mParam", this.mMsg.readInt());
            mdatalist.Add(mchadata);
        }
        mdata.Add("listres", mdatalist);
        InterClientEvent.Call_RES_ACH_RES(mdata);
    }

    void netNotifyAchCount(ByteArray msg)
    {
        Dictionary<object, object> mdata = new Dictionary<object, object>();
        // Carries a single count, read from the mMsg field and stored under "countnum".
        mdata.Add("countnum", this.mMsg.readInt());
        InterClientEvent.Call_NOTIFY_ACH_COUNT(mdata);
    }

    /// <summary>
    /// Packs equipment upgrade data from the mMsg field. The "arrtib" string sits between the level
    /// int and the gold int, so the mix of string and int reads must keep this order.
    /// </summary>
    void netNotifyEquipData(ByteArray msg)
    {
        Dictionary<object, object> mdata = new Dictionary<object, object>();
        mdata.Add("position", this.mMsg.readInt());
        mdata.Add("level", this.mMsg.readInt());

        mdata.Add("arrtib", this.readString(mMsg));
        mdata.Add("gold", this.mMsg.readInt());
        mdata.Add("point", this.mMsg.readInt());

        mdata.Add("prob", this.mMsg.readInt());
        // The probability is capped at 100 before it reaches listeners; for example, 130 becomes
        // 100. Values below 0 pass through unchanged.
        if ((int)mdata["prob"] > 100)
            mdata["prob"] = 100;
        mdata.Add("stone", this.mMsg.readInt());
        InterClientEvent.Call_NOTIFY_EQUIP_RES(mdata);
    }

    void netNotifyWashAdd(ByteArray msg)
    {
        Dictionary<object, object> mdata = new Dictionary<object, object>();
        // The attribute name string comes first, then the amount int.
        mdata.Add("attr", this.readString(mMsg));
        mdata.Add("add", this.mMsg.readInt());
        InterClientEvent.Call_NOTIFY_WASH_RES(mdata);
    }

    /// <summary>
    /// Reads 15 ints into an InterEquipWindow for the local player and stores it by position in
    /// mEquipWindow, replacing any earlier window at that position.
    /// </summary>
    void netNotifyEquipWindow(ByteArray msg)
    {
        InterEquipWindow iEquipWindow = new InterEquipWindow();
        iEquipWindow.mPosition = this.mMsg.readInt();
        // mLuck is second on the wire, between position and level, even though it is not grouped
        // with the stat fields.
        iEquipWindow.mLuck = mMsg.readInt();
        iEquipWindow.mLevel = this.mMsg.readInt();
        iEquipWindow.mAddAC = this.mMsg.readInt();
        iEquipWindow.mAddACMax = this.mMsg.readInt();
        iEquipWindow.mAddMAC = this.mMsg.readInt();
        iEquipWindow.mAddMACMax = this.mMsg.readInt();
        iEquipWindow.mAddDC = this.mMsg.readInt();
        iEquipWindow.mAddDCMax = this.mMsg.readInt();
        iEquipWindow.mAddMC = this.mMsg.readInt();
        iEquipWindow.mAddMCMax = this.mMsg.readInt();
        iEquipWindow.mAddSC = this.mMsg.readInt();
        iEquipWindow.mAddSCMax = this.mMsg.readInt();
        iEquipWindow.mAddHp = this.mMsg.readInt();
        iEquipWindow.mAddMp = this.mMsg.readInt();

        // The store happens under the mEquipWindow lock, and the change event is raised only after
        // the lock is released, with null, so listeners read mEquipWindow themselves.
        lock (this.mEquipWindow)
        {
            InterClientEvent.debug("add pos:" + iEquipWindow.mPosition);
            this.mEquipWindow[iEquipWindow.mPosition] = iEquipWindow;
        }
        InterClientEvent.Call_NOTIFY_EQUIP_CHANGE(null);
    }

    /// <summary>
    /// Uses the same 15-int layout as the local equip window, followed by a player id. The window
    /// is stored in a two-level map from player id to position to window. No lock is taken and no
    /// event is raised.
    /// </summary>
    void netNotifyTargetEquipWindow(ByteArray msg)
    {
        InterEquipWindow iEquipWindow = new InterEquipWindow();
        iEquipWindow.mPosition = this.mMsg.readInt();
        iEquipWindow.mLuck = mMsg.readInt();
        iEquipWindow.mLevel = this.mMsg.readInt();
        iEquipWindow.mAddAC = this.mMsg.readInt();
        iEquipWindow.mAddACMax = this.mMsg.readInt();
        iEquipWindow.mAddMAC = this.mMsg.readInt();
        iEquipWindow.mAddMACMax = this.mMsg.readInt();
        iEquipWindow.mAddDC = this.mMsg.readInt();
        iEquipWindow.mAddDCMax = this.mMsg.readInt();
        iEquipWindow.mAddMC = this.mMsg.readInt();
        iEquipWindow.mAddMCMax = this.mMsg.readInt();
        iEquipWindow.mAddSC = this.mMsg.readInt();
        iEquipWindow.mAddSCMax = this.mMsg.readInt();
        iEquipWindow.mAddHp = this.mMsg.readInt();
        iEquipWindow.mAddMp = this.mMsg.readInt();

        int playerid = this.mMsg.readInt();
        // The first window for a player creates that player's inner dictionary, and later windows
        // overwrite by position. For example, two notices for player 7 at position 0 leave a
        // single entry.
        if (mTargetEquipWindow.ContainsKey(playerid))
        {
            mTargetEquipWindow[playerid][iEquipWindow.mPosition] = iEquipWindow;
        }
        else
        {
            Dictionary<int, InterEquipWindow> interEquip = new Dictionary<int, InterEquipWindow>();
            interEquip[iEquipWindow.mPosition] = iEquipWindow;
            mTargetEquipWindow[playerid] = interEquip;
        }
    }

    /// <summary>
    /// The new VIP level is stored on the character before the event, so listeners reading mVip
    /// agree with the "level" value they receive.
    /// </summary>
    void netNotifyVipChange(ByteArray msg)
    {
        Dictionary<object, object> mdata = new Dictionary<object, object>();
        this.mMainCharacter.mVip = this.mMsg.readInt();
        mdata.Add("level", this.mMainCharacter.mVip);
        InterClientEvent.Call_NOTIFY_VIP_CHANGE(mdata);
    }

    /// <summary>
    /// "x" is read as a string while "y" is read as an int. These types and the order of all seven
    /// reads must match the sender.
    /// </summary>
    void netResScreenCountDown(ByteArray mMsg)
    {
        Dictionary<object, object> mdata = new Dictionary<object, object>();
        mdata.Add("id", mMsg.readInt());
        mdata.Add("time", mMsg.readInt());
        mdata.Add("x", readString(mMsg));
        mdata.Add("y", mMsg.readInt());
        mdata.Add("path", readString(mMsg));
        mdata.Add("talkid", readString(mMsg));
        mdata.Add("str", readString(mMsg));
        InterClientEvent.Call_RES_SCREEN_COUNT_DOWN(mdata);
    }

    /// <summary>
    /// Uses Dictionary&lt;string, int&gt; instead of the object-keyed dictionaries the other
    /// handlers use, so listeners must cast to that type.
    /// </summary>
    void netNotifyDisposeFlag(ByteArray mMsg)
    {
        Dictionary<string, int> mdata = new Dictionary<string, int>();
        int windowid = mMsg.readInt();
        int flag = mMsg.readInt();
        mdata.Add("windowid", windowid);
        mdata.Add("flag", flag);
        InterClientEvent.Call_RES_DISPOSE_FLAG(mdata);
    }

    /// <summary>
    /// Builds an item definition from two strings, name and then description, followed by 48 ints.
    /// It is cached in mItemDesp2 by type id, so a later definition for the same id replaces the
    /// earlier one.
    /// </summary>
    void netNotifyItemDesp(ByteArray mMsg)
    {
        InterItemDef itemDef = new InterItemDef();
        itemDef.mName = readString(mMsg);
        itemDef.mDesp = readString(mMsg);
        itemDef.mTypeID = mMsg.readInt();
        itemDef.mIconID = mMsg.readInt();
        itemDef.mPrice = mMsg.readInt();
        itemDef.mTeXiao = mMsg.readInt();
        itemDef.mWeight = mMsg.readInt();
        itemDef.mDurationMax = mMsg.readInt();
        itemDef.mNeedType = mMsg.readInt();
        itemDef.mNeedParam = mMsg.readInt();
        itemDef.mNeedParam2 = mMsg.readInt();
        itemDef.mColor = mMsg.readInt();
        itemDef.mResourceID = mMsg.readInt();
        itemDef.mAC = mMsg.readInt();
        itemDef.mACMax = mMsg.readInt();
        itemDef.mMAC = mMsg.readInt();
        itemDef.mMACMax = mMsg.readInt();
        itemDef.mDC = mMsg.readInt();
        itemDef.mDCMax = mMsg.readInt();
        itemDef.mMC = mMsg.readInt();
        itemDef.mMCMax = mMsg.readInt();
        itemDef.mSC = mMsg.readInt();
        itemDef.mSCMax = mMsg.readInt();
        itemDef.mLuck = mMsg.readInt();
        itemDef.mCurse = mMsg.readInt();
        itemDef.mAccuracy = mMsg.readInt();
        itemDef.mDodge = mMsg.readInt();
        itemDef.mAntiMagic = mMsg.readInt();
        itemDef.mAntiPoison = mMsg.readInt();
        itemDef.mHpRecover = mMsg.readInt();
        itemDef.mMpRecover = mMsg.readInt();
        itemDef.mPoisonRecover = mMsg.readInt();
        itemDef.SubType = mMsg.readInt();
        itemDef.HPChange = mMsg.readInt();
        itemDef.MPChange = mMsg.readInt();
        itemDef.ZipType = mMsg.readInt();
        itemDef.ZipNumber = mMsg.readInt();
        itemDef.mXixueProb = mMsg.readInt();
        itemDef.mXixuePres = mMsg.readInt();
        itemDef.mFantanProb = mMsg.readInt();
        itemDef.mFantanPres = mMsg.readInt();
        itemDef.mMaxHp = mMsg.readInt();
        itemDef.mMaxMp = mMsg.readInt();
        itemDef.mMaxHpPres = mMsg.readInt();
        itemDef.mMaxMpPres = mMsg.readInt();
        itemDef.mOverLay = mMsg.readInt();
        itemDef.mComatEffectiveness = mMsg.readInt();
        itemDef.mQuality = mMsg.readInt();
        itemDef.mCompositeId = mMsg.readInt();
        itemDef.mDoActionType = mMsg.readInt();
        // The write is locked on mItemDesp2, so readers that take the same lock never see a
        // half-finished update.
        lock (mItemDesp2)
        {
            mItemDesp2[itemDef.mTypeID] = itemDef;
        }
        // Raised with null; listeners look up the definition in mItemDesp2 themselves.
        InterClientEvent.Call_NOTIFY_ITEM_DESP(null);
    }

    /// <summary>
    /// Parses the guild shop: one leading int, then the goods count, then seven ints per item. With
    /// goodsNum 3 it reads 2 + 21 = 23 ints.
    /// </summary>
    public void netNotifyGuildShop(ByteArray mMsg)
    {
        Dictionary<object, InterGoods> mdata = new Dictionary<object, InterGoods>();
        int tentbuyCount = mMsg.readInt();
        int goodsNum = mMsg.readInt();
        for (int i = 0; i < goodsNum; i++)
        {
            InterGoods goods = new InterGoods();
            goods.pos = mMsg.readInt();
            goods.type_id = mMsg.readInt();
            goods.price = mMsg.readInt();
            goods.price_type = mMsg.readInt();
            goods.limit_type = mMsg.readInt();
            goods.limit_param = mMsg.readInt();
            goods.need_param = mMsg.readInt();
            // Dictionary.Add throws ArgumentException if the same pos appears twice in one
            // message, which would stop parsing before the event is raised.
            mdata.Add(goods.pos, goods);

            // mGuildGoods is merged rather than replaced, so positions missing from this message
            // keep their old goods. The event, by contrast, receives only this message's goods.
            if (this.mMainCharacter.mGuildGoods.ContainsKey(goods.pos))
                this.mMainCharacter.mGuildGoods[goods.pos] = goods;
            else
                this.mMainCharacter.mGuildGoods.Add(goods.pos, goods);
        }
        InterClientEvent.Call_NOTIFY_GUILD_SHOP(mdata);
    }

    /// <summary>
    /// Takes no message body and only forwards the refresh event with null.
    /// </summary>
    private void netNotifyRefreshGuildShop()
    {
        InterClientEvent.Call_NOTIFY_REFRESH_GUILD_SHOP(null);
    }
}
}
