/*
 * Plain data for a skill: type id, level, experience, one parameter and an int active flag.
 */
namespace InterMsg
{
    /// <summary>
    /// 技能
    /// </summary>
    public class InterSkill
    {
        public int mTypeID;
        public int mLevel;
        public int mExp;
        public int mParam1;
        public int misactive;   // 是否激活
    }
}
