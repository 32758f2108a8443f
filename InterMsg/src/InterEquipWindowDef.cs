/*
 * Carries the same stat fields as InterEquipWindow but has no constructor and no slot numbers, so
 * every field starts at the int default of 0.
 */
namespace InterMsg
{
    public class InterEquipWindowDef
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
    }
}
