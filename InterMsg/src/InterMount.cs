/*
 * InterMount is the state of one owned mount: flags, index, activation, type id, sub level,
 * unsigned experience values, and the stats it adds. InterMountDef is the per-type definition:
 * resource and coin ids, required player level and job, an upgrade target type id, base stat
 * additions with matching _up additions, and a name and description. GetPhase derives a phase
 * number from a type id alone.
 */
namespace InterMsg
{
    public class InterMount
    {
        public int mFlags;
        public int mIndexId;
        public int mIsActivate;
        public int mTypeId;
        public int mSubLevelNum;
        /// <summary>
        /// uint, so experience cannot go negative, and values above int.MaxValue still fit.
        /// </summary>
        public uint mUExp;
        public uint mNextExp;
        public int mAdd_hp;
        public int mAdd_mp;
        public int mAdd_ac;
        public int mAdd_acmax;
        public int mAdd_mac;
        public int mAdd_macmax;
        public int mAdd_dc;
        public int mAdd_dcmax;
        public int mAdd_mc;
        public int mAdd_mcmax;
        public int mAdd_sc;
        public int mAdd_sc_max;
        public int mAdd_luck;
        public int mAdd_crit_rate;
        public int mAdd_accuracy;
        public int mAdd_dodge;
        public int mAdd_xuxue_prob;
        public int mAdd_xuxue_pres;
        public int mAdd_comat_effectiveness;
    }
    public class InterMountDef
    {
        public int mType_id;
        public int mResource_id;
        public int mCoin_id;
        public uint mNextExp;
        public int mGrade;

        public int mNeed_player_level;
        public int mNeed_job;

        public int mUp_to_type_id;
        public int mSub_level_num;
        public int mAdd_hp;
        public int mAdd_mp;
        public int mAdd_ac;
        public int mAdd_acmax;
        public int mAdd_mac;
        public int mAdd_macmax;
        public int mAdd_dc;
        public int mAdd_dcmax;
        public int mAdd_mc;
        public int mAdd_mcmax;
        public int mAdd_sc;
        public int mAdd_sc_max;
        public int mAdd_luck;
        public int mAdd_crit_rate;
        public int mAdd_accuracy;
        public int mAdd_dodge;
        public int mAdd_xuxue_prob;
        public int mAdd_xuxue_pre;
        public int mAdd_Speed;
        public int mAdd_comat_effectiveness;

        /// <summary>
        /// Each _up field pairs with the mAdd_ field of the same stat above.
        /// </summary>
        public int mAdd_hp_up;
        public int mAdd_mp_up;
        public int mAdd_ac_up;
        public int mAdd_acmax_up;
        public int mAdd_mac_up;
        public int mAdd_macmax_up;
        public int mAdd_dc_up;
        public int mAdd_dcmax_up;
        public int mAdd_mc_up;
        public int mAdd_mcmax_up;
        public int mAdd_sc_up;
        public int mAdd_sc_max_up;
        public int mAdd_luck_up;
        public int mAdd_crit_rate_up;
        public int mAdd_accuracy_up;
        public int mAdd_dodge_up;
        public int mAdd_xuxue_prob_up;
        public int mAdd_xuxue_pres_up;
        public int mAdd_comat_effectiveness_up;
        public string mName;
        public string mDesp;
        public static int GetPhase(int Type_id)
        {
            // The initial 1 is always overwritten. Integer division by 10,000,000 truncates toward
            // zero: 30000123 gives 3, any id from 0 to 9,999,999 gives 0, and a negative id gives
            // 0 or a negative phase.
            int phase = 1;
            phase = Type_id / 10000000;
            return phase;
        }
    }
}
