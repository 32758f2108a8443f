namespace InterMsg
{
    /// <summary>
    /// 状态 (kept in mStatus under its status id)
    /// </summary>
    public class InterStatus
    {
        public int id;
        public int dura;     // 持续
        public int param;
    }
}
