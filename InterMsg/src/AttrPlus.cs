namespace InterMsg
{
    /// <summary>
    /// 附加属性的激活条件 (InterItemPlusDef.mNeedType).
    /// </summary>
    public enum AttrPlus
    {
        PLUS_NEED_UPGRADE = 1,   // 强化
        PLUS_NEED_JIANDING = 2,  // 鉴定
        PLUS_NEED_JIPIN = 3,     // 极品
        PLUS_NEED_LEVEL = 4      // 等级
    }
}
