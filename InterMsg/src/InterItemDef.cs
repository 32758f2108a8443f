/*
 * Static helpers that sort item type ids and slot positions into categories by fixed numeric
 * ranges. Alongside them are the per-type definition fields and the InterItemPlusDef bonus rows,
 * which sort by mItemPlusDef. Most helpers are standalone range tests. IsEquipment also calls
 * IsWingEquip and IsMounstEquip, IsAllBag borrows InterItem.ITEM_DIAMOND_POSITION, and IsDrug and
 * Isshenqi read the static Drug array and shenqi table. Bounds differ between strict and inclusive
 * from method to method, so the comments spell out the exact ids each accepts.
 */
using System.Collections.Generic;

namespace InterMsg
{
    public class InterItemDef
    {
        /// <summary>
        /// Bag slots run from 0 up to but not including 49, i.e. 0..48. END and SIZE coincide only
        /// because the bag begins at 0.
        /// </summary>
        private const int ITEM_BAG_BEGIN      = 0;
        private const int ITEM_BAG_SIZE       = 49;  // 背包大小
         private const int ITEM_BAG_END        = 49;

        /// <summary>
        /// The depot starts at 1000. IsPosInDepot widens its 48-slot base by the add argument it is
        /// given.
        /// </summary>
        private const int ITEM_DEPOT_BEGIN    = 1000;  // 仓库
        private const int ITEM_DEPOT_SIZE     = 48; //原始48格
        // 寄售系统
        private const int ITEM_CONSIGN_BEGIN    = 100;  
        /// <summary>
        /// Consign slots are 100..104; END is BEGIN + SIZE and is exclusive.
        /// </summary>
        private const int ITEM_CONSIGN_SIZE     = 5;    // 寄售格子数
        private const int ITEM_CONSIGN_END      = 105;

        private const int ITEM_YUANSHEN_BEGIN = -1000;
        private const int ITEM_YUANSHEN_SIZE = 20;

        /// <summary>
        /// The treasure depot covers 2000..2359. END is BEGIN + SIZE and is exclusive, as
        /// IsPosInTreasureDepot uses it.
        /// </summary>
        private const int TREASURE_DEPOT_BEGIN = 2000;  // 藏宝屋
        private const int TREASURE_DEPOT_SIZE = 360;
        private const int TREASURE_DEPOT_END = 2360;

        // 升级石类型开始和结束
        public const int ITEM_UPGRADE_STONE_BEGIN = 19016;
        /// <summary>
        /// IsPosInUpgradeStone treats both bounds as inclusive, so the five type ids 19016 through
        /// 19020 count.
        /// </summary>
        public const int ITEM_UPGRADE_STONE_END   = 19020;

        /// <summary>
        /// Same bit values as InterItem's flags, plus JIANDING = 8 as the fourth bit.
        /// InterMap.ItemFlags.IDENTIFIED reuses this value.
        /// </summary>
        public const int ITEM_FLAG_BIND = 1;
        public const int ITEM_FLAG_USE_BIND = 2;
        public const int ITEM_FLAG_JIPING = 4;
        public const int ITEM_FLAG_JIANDING = 8;

        public string mName;
        public string mDesp;
        public int mTypeID;
        public int mIconID;
        public int mPrice;
        public int mTeXiao;
        public int mWeight;
        public int mDurationMax;
        public int mNeedType;
        public int mNeedParam;
        public int mNeedParam2;
        public int mColor;
        public int mResourceID;
        public int mAC;
        public int mACMax;
        public int mMAC;
        public int mMACMax;
        public int mDC;
        public int mDCMax;
        public int mMC;
        public int mMCMax;
        public int mSC;
        public int mSCMax;
        public int mLuck;
        public int mCurse;
        public int mAccuracy;
        public int mDodge;
        public int mAntiMagic;
        public int mAntiPoison;
        public int mHpRecover;
        public int mMpRecover;
        public int mPoisonRecover;
        public int mXixueProb;
        public int mXixuePres;
        public int mFantanProb;
        public int mFantanPres;
        public int mMaxHp;
        public int mMaxMp;
        public int mMaxHpPres;
        public int mMaxMpPres;
        public int mOverLay;                //限制最大堆数量
        public int SubType;
        public int HPChange;
        public int MPChange;
        public int ZipType;
        public int ZipNumber;
        public int mComatEffectiveness;
        public int mQuality;
        public int mCompositeId;
        public int mDoActionType;

        /// <summary>
        /// Declared as a list of objects, but sorting it goes through InterItemPlusDef.CompareTo,
        /// which casts each element. Any element of another type therefore makes the sort fail.
        /// </summary>
        public List<object> mPlusA = new List<object>();

        /// <summary>
        /// 神器属性
        /// </summary>
        public static Dictionary<int, Dictionary<string, int>> shenqi = new Dictionary<int, Dictionary<string, int>>();
        /// <summary>
        /// Exact type ids that IsDrug accepts before it falls back to its ranges. Order does not
        /// matter, because the scan stops at the first match.
        /// </summary>
        public static int[] Drug = new int[] { 100755, 100788, 10161, 10250, 10157, 10156, 10146, 10145, 10130, 10129, 10090, 10089, 10078, 10077, 10251, 10288, 10266, 10277 };

        /// <summary>
        /// Returns the fixed 49, which is the number of positions IsPosInBag accepts.
        /// </summary>
        public static int BagSize()
        {
            return ITEM_BAG_SIZE;
        }

        // 是否是放置在包裹中的包袱格子
        public static bool IsPosInBag(int pos)
        {
            // Example: 0 and 48 are bag slots; 49 and -4 are not.
            if (pos >= ITEM_BAG_BEGIN && pos < ITEM_BAG_SIZE)
                return true;
            else
                return false;
        }

        public static bool IsAllBag(int pos)
        {
            // Covers every equipped slot from -24 upward and every bag slot up to 48. Example: -24
            // and 48 pass, -25 and 49 fail; positions -3..-1 also pass.
            if (pos >= InterItem.ITEM_DIAMOND_POSITION && pos < ITEM_BAG_END)
                return true;
            else
                return false;
        }
        public static bool IsPosInYuanShen(int pos)
        {
            // Inclusive range from -48 to -30, 19 positions, all below the lowest equip slot of
            // -24.
            if (pos >= -48 && pos <= -30)
                return true;
            else
                return false;
        }

        // 是否是存放在仓库中的包袱格子
        public static bool IsPosInDepot(int pos, int add)
        {
            // The upper bound is exclusive and grows with add. With add = 0, positions 1000..1047
            // pass; with add = 12, positions up to 1059 pass. A negative add shrinks the range.
            if (pos >= ITEM_DEPOT_BEGIN && pos < (ITEM_DEPOT_BEGIN + ITEM_DEPOT_SIZE + add))
                return true;
            else
                return false;
        }

        // 是否是藏宝屋的包袱格子
        public static bool IsPosInTreasureDepot(int pos)
        {
            // Example: 2000 and 2359 pass; 2360 fails.
            if (pos >= TREASURE_DEPOT_BEGIN && pos < TREASURE_DEPOT_END)
                return true;
            else
                return false;
        }

        public static bool IsYuanShenEquip(int typeID)
        {
            // Both ends are inclusive. The range overlaps the third range of IsEquipment
            // (120100..249998), so an id such as 200000 satisfies both checks.
            if (typeID >= 150000 && typeID <= 300039)
                return true;
            else
                return false;
        }

        public static bool IsPosInUpgradeStone(int typeID)
        {
            // Compares a type id, not a slot position, against the inclusive stone range.
            if (typeID >= ITEM_UPGRADE_STONE_BEGIN && typeID <= ITEM_UPGRADE_STONE_END)
                return true;
            else
                return false;
        }
        public static bool IsPosOnLoad(int pos)
        {
            // True for any position below -1. That includes every equipped slot constant (-4 to
            // -24) and the -48..-30 range of IsPosInYuanShen; 0 and -1 return false.
            if (pos < -1)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 是否是消耗品
        /// </summary>
        /// <param name="type_id"></param>
        /// <returns></returns>
        public static bool IsDissipative(int type_id)
        {
            // With strict bounds the accepted ids are 10001..19998 and 120001..129998. The second
            // range is the same one IsMagicEquipment tests, so an id like 125000 passes both.
            if ((type_id > 10000 && type_id < 19999) || (type_id > 120000 && type_id < 129999))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否是翅膀类型,暂时只允许穿一件
        /// </summary>
        /// <param name="type_id"></param>
        /// <returns></returns>
        public static bool IsWingEquip(int type_id)
        {
            // Strict bounds leave only 310001..310049, 49 ids in all.
            if (type_id > 310000 && type_id < 310050)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 能否吃，不管是什么类型
        /// </summary>
        /// <param name="type_id"></param>
        /// <returns></returns>
        public static bool IsDrug(int type_id)
        {
            // Example: 10156 is found in Drug. 10070 is not in the list but falls in the
            // 10069..10071 range. 10061 fails both, because the first range stops at 10060.
            bool bRet = false;
            for (int i = 0; i < Drug.Length; i++)
            {
                if (Drug[i] == type_id)
                {
                    bRet = true;
                    break;
                }
            }
            // Runs only when the list has no match. It then tries four ranges, which resolve to
            // 10042..10060, 120001..120099, 10069..10071 and 10116..10120.
            if (!bRet)
                if ((type_id > 10041 && type_id < 10061) || (type_id > 120000 && type_id < 120100)|| (type_id > 10068 && type_id <=10071) ||(type_id >= 10116 && type_id < 10121))
                {
                    bRet = true;
                }
          
            // bRet already holds the answer, so this just returns it.
            if (bRet)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 能否装备，不仅仅包括人的
        /// </summary>
        /// <param name="type_id"></param>
        /// <returns></returns>
        public static bool IsEquipment(int type_id)
        {
            // Accepts 20001..100243, 110001..120000 and 120100..249998, then wing and mount ids.
            // The ids 120001..120099 fall outside all three ranges, and those are the ids IsDrug's
            // second range accepts.
            if ((type_id > 20000 && type_id < 100244) || (type_id > 110000 && type_id < 120001) || (type_id > 120099 && type_id < 249999)
                || IsWingEquip(type_id) || IsMounstEquip(type_id))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否是魔器
        /// </summary>
        /// <param name="type_id"></param>
        /// <returns></returns>
        public static bool IsMagicEquipment(int type_id)
        {
            // Accepts 120001..129998. This overlaps IsDissipative's second range and part of
            // IsEquipment's third.
            if (type_id > 120000 && type_id < 129999)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 宝石
        /// </summary>
        /// <param name="type_id"></param>
        /// <returns></returns>
        public static bool IsGemStone(int type_id)
        {
            // The lower bound is inclusive and the upper exclusive, giving 130000..139998.
            if (type_id >= 130000 && type_id < 139999)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 武器类型
        /// </summary>
        /// <param name="type_id"></param>
        /// <returns></returns>
        public static bool IsWeapon(int type_id)
        {
            // Accepts 20001..29998, a range that lies inside the first range of IsEquipment.
            if (type_id > 20000 && type_id < 29999)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 衣服类型
        /// </summary>
        /// <param name="type_id"></param>
        /// <returns></returns>
        public static bool IsCloth(int type_id)
        {
            // Accepts 30001..39998.
            if (type_id > 30000 && type_id < 39999)
            {
                return true;
            }
            return false;
        }
        public static bool IsLoadEquipment(int type_id)
        {
            // Accepts 30001..129998. Weapon ids (20001..29998) fall below this range, so an id
            // that passes IsWeapon returns false here.
            if (type_id > 30000 && type_id < 129999)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 青石秘卷和传送珠
        /// </summary>
        /// <param name="type_id"></param>
        /// <returns></returns>
        public static bool IsEscapeItems(int type_id)
        {
            // Accepts 10001..10006 plus the single id 10041, which is one below the first range
            // IsDrug accepts.
            if ((type_id > 10000 && type_id < 10007) || type_id == 10041)
            {
                return true;
            }
            return false;
        }
        public static bool IsMedalItems(int type_id)
        {
            // Accepts 80001..89999.
            if (type_id > 80000 && type_id < 90000)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 是否是神器
        /// </summary>
        /// <param name="type_id"></param>
        /// <returns></returns>
        public static bool Isshenqi(int type_id)
        {
            // While the static table is empty this returns false for every id; the result for an
            // id changes as soon as an entry for it is added.
            if (shenqi.ContainsKey(type_id))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 坐骑装备
        /// </summary>
        /// <param name="type_id"></param>
        /// <returns></returns>
        public static bool IsMounstEquip(int type_id)
        {
            // Accepts 600001..699999; IsEquipment includes these ids through its final check.
            if (type_id > 600000 && type_id < 700000)
            {
                return true;
            }
            return false;
        }
    }//End of ItemDef



    /// <summary>
    /// One bonus row for an item type: a requirement type with five parameters, min/max stat
    /// bonuses and secondary ratings, each exposed as a property over a private field. IComparable
    /// lets lists of these rows sort ascending by mItemPlusDef.
    /// </summary>
    public class InterItemPlusDef : System.IComparable
    {
        private int _mItemPlusDef;
        private int _mItemTypeID;
        private int _mNeedType;              // 道具类型
        private int _mNeedParam1;            // 参数
        private int _mNeedParam2;
        private int _mNeedParam3;
        private int _mNeedParam4;
        private int _mNeedParam5;
        private int _mAC;
        private int _mACMax;
        private int _mMAC;
        private int _mMACMax;
        private int _mDC;
        private int _mDCMax;
        private int _mMC;
        private int _mMCMax;
        private int _mSC;
        private int _mSCMax;
        private int _mLuck;
        private int _mCurse;
        private int _Accuracy;
        private int _Dodge;
        private int _CriteRate;
        private int _AntiMagic;
        private int _AntiPosion;
        private int _HpRecover;
        private int _MpRecover;
        private int _PosionRecover;
        private int _XixueProb;
        private int _XixuePres;
        private int _FantanProb;
        private int _FantanPres;
        private int _MaxHP;
        private int _MaxMP;
        private int _MaxHPPres;
        private int _MaxMPPres;

        public int mItemPlusDef
        {
            get { return _mItemPlusDef; }
            set { _mItemPlusDef = value; }
        }

        public int mItemTypeID
        {
            get { return _mItemTypeID; }
            set { _mItemTypeID = value; }
        }

        public int mNeedType
        {
            get { return _mNeedType; }
            set { _mNeedType = value; }
        }

        public int mNeedParam1
        {
            get { return _mNeedParam1; }
            set { _mNeedParam1 = value; }
        }

        public int mNeedParam2
        {
            get { return _mNeedParam2; }
            set { _mNeedParam2 = value; }
        }

        public int mNeedParam3
        {
            get { return _mNeedParam3; }
            set { _mNeedParam3 = value; }
        }

        public int mNeedParam4
        {
            get { return _mNeedParam4; }
            set { _mNeedParam4 = value; }
        }

        public int mNeedParam5
        {
            get { return _mNeedParam5; }
            set { _mNeedParam5 = value; }
        }

        public int mAC
        {
            get { return _mAC; }
            set { _mAC = value; }
        }

        public int mACMax
        {
            get { return _mACMax; }
            set { _mACMax = value; }
        }

        public int mMAC
        {
            get { return _mMAC; }
            set { _mMAC = value; }
        }

        public int mMACMax
        {
            get { return _mMACMax; }
            set { _mMACMax = value; }
        }

        public int mDC
        {
            get { return _mDC; }
            set { _mDC = value; }
        }

        public int mDCMax
        {
            get { return _mDCMax; }
            set { _mDCMax = value; }
        }

        public int mMC
        {
            get { return _mMC; }
            set { _mMC = value; }
        }

        public int mMCMax
        {
            get { return _mMCMax; }
            set { _mMCMax = value; }
        }

        public int mSC
        {
            get { return _mSC; }
            set { _mSC = value; }
        }

        public int mSCMax
        {
            get { return _mSCMax; }
            set { _mSCMax = value; }
        }

        public int mLuck
        {
            get { return _mLuck; }
            set { _mLuck = value; }
        }

        public int mCurse
        {
            get { return _mCurse; }
            set { _mCurse = value; }
        }

        public int Accuracy
        {
            get { return _Accuracy; }
            set { _Accuracy = value; }
        }

        public int Dodge
        {
            get { return _Dodge; }
            set { _Dodge = value; }
        }

        public int mCriteRate
        {
            get { return _CriteRate; }
            set { _CriteRate = value; }
        }

        public int AntiMagic
        {
            get { return _AntiMagic; }
            set { _AntiMagic = value; }
        }

        public int AntiPosion
        {
            get { return _AntiPosion; }
            set { _AntiPosion = value; }
        }

        public int HpRecover
        {
            get { return _HpRecover; }
            set { _HpRecover = value; }
        }

        public int MpRecover
        {
            get { return _MpRecover; }
            set { _MpRecover = value; }
        }

        public int PosionRecover
        {
            get { return _PosionRecover; }
            set { _PosionRecover = value; }
        }

        public int XixueProb
        {
            get { return _XixueProb; }
            set { _XixueProb = value; }
        }

        public int XixuePres
        {
            get { return _XixuePres; }
            set { _XixuePres = value; }
        }

        public int FantanProb
        {
            get { return _FantanProb; }
            set { _FantanProb = value; }
        }

        public int FantanPres
        {
            get { return _FantanPres; }
            set { _FantanPres = value; }
        }

        public int MaxHP
        {
            get { return _MaxHP; }
            set { _MaxHP = value; }
        }

        public int MaxMP
        {
            get { return _MaxMP; }
            set { _MaxMP = value; }
        }

        public int MaxHPPres
        {
            get { return _MaxHPPres; }
            set { _MaxHPPres = value; }
        }

        public int MaxMPPres
        {
            get { return _MaxMPPres; }
            set { _MaxMPPres = value; }
        }
        public InterItemPlusDef()
        {
            // Restates the int default; every backing field here already starts at 0.
            mCriteRate = 0;
        }

        // mPlusA.Sort() orders the plus definitions by their rank
        public int CompareTo(object obj)
        {
            // Ascending order: a row with 2 sorts before a row with 5. A direct call with an
            // object of another type throws InvalidCastException, and a call with null throws
            // NullReferenceException.
            return mItemPlusDef.CompareTo(((InterItemPlusDef)obj).mItemPlusDef);
        }
    }

}//End namespace
