/*
 * Holds one equipped item's slot position, luck, upgrade level and paired min/max stat bonuses,
 * and the static slot numbers those positions are compared with. The constructor zeroes every
 * instance field, so a new object is a blank slot record.
 */
namespace InterMsg
{
    /// <summary>
    /// 装备
    /// 物品格子中的格子
    /// </summary>
    public class InterEquipWindow
    {
        public int mPosition;
        public int mLuck;      // 幸运值
        public int mLevel;     // 升级等级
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

        /// <summary>
        /// Each assignment restates the value an int field already has when the object is created,
        /// so a new instance reads all zeros.
        /// </summary>
        public InterEquipWindow() 
        {
            mPosition = 0;
            mLuck = 0;
            mLevel = 0;
            mAddAC = 0;
            mAddACMax = 0;
            mAddMAC = 0;
            mAddMACMax = 0;
            mAddDC = 0;
            mAddDCMax = 0;
            mAddMC = 0;
            mAddMCMax = 0;
            mAddSC = 0;
            mAddSCMax = 0;
            mAddHp = 0;
            mAddMp = 0;
        }

        /// <summary>
        /// These are static but neither const nor readonly, so any code can reassign them at run
        /// time. Their numbers match the InterItem constants of the same names, and InterItem also
        /// defines slots -16, -22 and -24.
        /// </summary>
        public static int ITEM_WEAPON_POSITION = -4;
        public static int ITEM_CLOTH_POSITION = -6;
        public static int ITEM_HAT_POSITION = -8;
        public static int ITEM_RING1_POSITION = -10;
        public static int ITEM_RING2_POSITION = -11;
        public static int ITEM_GLOVE1_POSITION = -12;
        public static int ITEM_GLOVE2_POSITION = -13;
        public static int ITEM_NICKLACE_POSITION = -14;//项链
        public static int ITEM_BELT_POSITION = -18;//腰带
        public static int ITEM_BOOT_POSITION = -20;
    }
}
