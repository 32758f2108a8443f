/*
 * Plain data for a task: id, flags, state, four parameters, name, short and full descriptions, and
 * a description state.
 */
namespace InterMsg
{
    /// <summary>
    /// 任务
    /// </summary>
    public class InterTask
    {
        public int mTaskID;
        public int mFlags;
        public int mState;
        public int mParam_1;
        public int mParam_2;
        public int mParam_3;
        public int mParam_4;
        public string mName;
        public string mShortDesp;   // 简要描述
        public int mDespState;
        public string mDesp;        // 描述
    }
}
