/*
 * Describes one concrete item instance: its slot position, type id, durability, flag bits, level
 * and upgrade counts, stat bonuses, washing and talisman extras, and four stone values. The flag
 * constants are single bits combined in mItemFlags. The position constants are negative slot
 * numbers, while bag slots count up from 0 (see InterItemDef). The constructor differs from the
 * field defaults only by setting mSubType to -1.
 */
namespace InterMsg
{
    /// <summary>
    /// 物品类型定义
    /// </summary>
    public class InterItem
    {
        /// <summary>
        /// Each flag is a power of two, so several can be set in mItemFlags at once. To test one,
        /// use (mItemFlags &amp; ITEM_FLAG_BIND) != 0. InterItemDef adds 8 as the next bit.
        /// </summary>
        public const int ITEM_FLAG_BIND      =  1;
        public const int ITEM_FLAG_USE_BIND  =  2;
        public const int ITEM_FLAG_JIPING    =  4;

        // 装备位置属性
        public const int ITEM_WEAPON_POSITION   = -4;
        public const int ITEM_CLOTH_POSITION    = -6;
        public const int ITEM_HAT_POSITION      = -8;
        /// <summary>
        /// Slots step by 2, except the ring pair (-10/-11) and the glove pair (-12/-13), which sit
        /// next to each other. Every slot value is below -1, which is exactly what
        /// InterItemDef.IsPosOnLoad tests.
        /// </summary>
        public const int ITEM_RING1_POSITION    = -10;
        public const int ITEM_RING2_POSITION    = -11;
        public const int ITEM_GLOVE1_POSITION   = -12;
        public const int ITEM_GLOVE2_POSITION   = -13;
        public const int ITEM_NICKLACE_POSITION = -14; //项练
        public const int ITEM_HUIZHANG_POSITION = -16; //徽章
        public const int ITEM_BELT_POSITION     = -18; //腰带
        public const int ITEM_BOOT_POSITION     = -20;
        public const int ITEM_HUNQI_POSITION    = -22;
        /// <summary>
        /// -24 is the lowest slot, and it is the inclusive lower bound of InterItemDef.IsAllBag.
        /// </summary>
        public const int ITEM_DIAMOND_POSITION  = -24;

        /// <summary>
        /// Negative when the item is equipped (one of the constants above); 0 to 48 when it sits in
        /// the bag, per InterItemDef.IsPosInBag.
        /// </summary>
        public int mPosition;         // 位置
        public string mName = "";           // 物品名称
        public int mTypeID;           // 类型标识
        public int mIconID = 0;
        public int mSubType;          // 子类型标识
        public int mDuraMax;          // 最大持久
        public int mDuration;         // 当前持久
        /// <summary>
        /// Bit set built from the ITEM_FLAG_ values above.
        /// </summary>
        public int mItemFlags;        // 属性
        /// <summary>
        /// Starts at 1, unlike most numeric fields here, which start at 0.
        /// </summary>
        public int mValidation = 1;
        public int mLevel;            // 等级
        public int mUpgradeCount;     // 升级次数
        public int mRemainTime = 0;
        public int mAddAC;
        public int mAddACMax;
        public int mAddMAC;
        public int mAddMACMax;
        public int mAddDC;
        public int mAddDCMax;
        public int mAddMC;
        public int mAddMCMax;
        public int mAddSC;
        public int mAddSCMax;
        public int mAddHp;
        public int mAddMp;
        public int mUpdAC;
        public int mUpdMAC;
        public int mUpdDC;
        public int mUpdMC;
        public int mUpdSC;
        public int mLuck;      // 幸运值
        public int mProtect;	 // 防止装备操过这个值才能升级
        public int mNum = 0;
        public int washprayadd = 0;
        public int washprayflags = 0;

        //比别人多的几个属性，对应在ITEM_PLUS_DEF表
        public int mWashPrayAdd = 0;
        public int mWashPrayflags = 0;
        public int mPAC = 0;
        public int mPMAC = 0;
        public int mPDC = 0;
        public int mPMC = 0;
        public int mPSC = 0;
        public int mPAccuracy = 0;
        public int mPDodge = 0;
        public int mCritRate = 0;
        public int mComat_effectiveness;
        public int mQuality;
        public int mTalisman_level = 0;
        public int mTalisman_exp = 0;
        public int mTalisman_hp = 0;
        public int mTalisman_ac = 0;
        public int mTalisman_acm = 0;
        public int mTalisman_mac = 0;
        public int mTalisman_macm = 0;
        public int mTalisman_dc = 0;
        public int mTalisman_dcm = 0;
        public int mTalisman_sc = 0;
        public int mTalisman_scm = 0;
        public int mTalisman_mc = 0;
        public int mTalisman_mcm = 0;
        public int mZipNum = 0;
        public int mStone1 = 0;
        public int mStone2 = 0;
        public int mStone3 = 0;
        public int mStone4 = 0;
        public int show_flags = 0;
        public InterItem() 
        {
            mPosition = 0;
            mTypeID = 0;
            // Set to -1 instead of 0; most other assignments in this constructor only restate the
            // int default of 0.
            mSubType = -1;
            mDuraMax = 0;
            mDuration = 0;
            mItemFlags = 0;
            mLevel = 0;
            mUpgradeCount = 0;
            mAddAC = 0;
            mAddMAC = 0;
            mAddDC = 0;
            mAddMC = 0;
            mAddSC = 0;
            mAddHp = 0;
            mAddMp = 0;
            mUpdAC = 0;
            mUpdMAC = 0;
            mUpdDC = 0;
            mUpdMC = 0;
            mUpdSC = 0;
            mLuck = 0;
            mProtect = 0;
            mStone1 = 0;
            mStone2 = 0;
            mStone3 = 0;
            mStone4 = 0;
            show_flags = 0;
        }

    }//END 物品类型定义  
}//END namespace
