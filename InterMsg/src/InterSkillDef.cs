namespace InterMsg
{
    /// <summary>
    /// 技能定义: training and need values of the three levels
    /// </summary>
    public class InterSkillDef
    {
        public int skill_id;
        public int L1_train;
        public int L1_need;
        public int L2_train;
        public int L2_need;
        public int L3_train;
        public int L3_need;
        public int spell_def;
        public int spell;
    }
}
