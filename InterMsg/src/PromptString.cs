/*
 * Constant display strings for chat channels, item tooltips, remaining-time units, the shop and
 * tooltip section headings. Being const, they are compiled into the code that uses them, so a
 * changed value reaches other assemblies only after those are rebuilt. Labels that end in a colon
 * are prefixes, with a value written after them. The section headings carry "<br>" markup for line
 * breaks.
 */
namespace InterMsg
{
    //提示文字
    public static class PromptString
    {
        /// <summary>
        /// Chat channel names, one per channel.
        /// </summary>
        public const string cChatGroup = "队伍";
        public const string cChatGuild = "行会";
        public const string cChatHorn = "喇叭";
        public const string cChatMap = "地图";
        public const string cChatNormal = "普通";
        public const string cChatPrivate = "私聊";
        public const string cChatWorld = "世界";

        /// <summary>
        /// Item status and requirement text; the need-level, reborn-level and remaining-use labels
        /// end in a colon or are followed by a number.
        /// </summary>
        public const string cItemBreak = "已损坏";
        public const string cItemCanGet = "可领取:";
        public const string cItemCanUse = "可使用";
        public const string cItemCi = "次";
        public const string cItemCriteRate = "暴击";
        public const string cItemDura = "持久:";
        public const string cItemHPRevo = "恢复生命:";
        public const string cItemHPRevoK = "瞬间恢复生命:";
        public const string cItemInvidation = "已过期";
        public const string cItemMPRevo = "恢复魔法:";
        public const string cItemMPRevoK = "瞬间恢复魔法:";
        public const string cItemNeedDC = "战士";
        public const string cItemNeedGenderFamale = "性别需求:女";
        public const string cItemNeedGenderMale = "性别需求:男";
        public const string cItemNeedLevel = "需要等级:";
        public const string cItemNeedMC = "法师";
        public const string cItemNeedRebornLevel = "需要转生等级:";
        public const string cItemNeedSC = "道士";
        public const string cItemNeedYuanshenLevel = "需要元神等级:";
        public const string cItemOneGemStone = "已镶嵌一颗宝石";
        public const string cItemStellUse = "还可使用";

        /// <summary>
        /// Tooltip attribute labels; some of them differ only by a max or activate prefix in the
        /// field name, so pick them by field name rather than by text.
        /// </summary>
        public const string cItemTipAC = "物理防御";
        public const string cItemTipAcc = "准确";
        public const string cItemTipActivateAC = "防御";
        public const string cItemTipActivateDC = "攻击";
        public const string cItemTipActivateMAC = "魔御";
        public const string cItemTipActivateMC = "魔法";
        public const string cItemTipActivateSC = "道术";
        public const string cItemTipAddProb = "增加几率:";
        public const string cItemTipAddProp = "极品属性";
        public const string cItemTipBind = "已绑定";
        public const string cItemTipBindGM = "绑定金币";
        public const string cItemTipContent = "内含物品:";
        public const string cItemTipDC = "物理攻击";
        public const string cItemTipDian = "点";
        public const string cItemTipDodge = "敏捷";
        public const string cItemTipDownPK = "减少PK值:";
        public const string cItemTipGM = "金币";
        public const string cItemTipHPRevoPSec = "每秒恢复生命:";
        public const string cItemTipHpRecover = "生命恢复";
        public const string cItemTipLuck = "幸运";
        public const string cItemTipMAC = "魔法防御";
        public const string cItemTipMC = "魔法攻击";
        public const string cItemTipMDodge = "魔法躲避";
        public const string cItemTipMPRecover = "魔法恢复";
        public const string cItemTipMPRevoPSec = "每秒恢复魔法:";
        public const string cItemTipMaxAC = "最大物理防御";
        public const string cItemTipMaxDC = "最大物理攻击";
        public const string cItemTipMaxHp = "生命上限";
        public const string cItemTipMaxMAC = "最大魔法防御";
        public const string cItemTipMaxMC = "最大魔法攻击";
        public const string cItemTipMaxMp = "魔法上限";
        public const string cItemTipMaxSC = "最大道术攻击";
        public const string cItemTipNumber = "数量:";
        public const string cItemTipPingJi = "评级:";
        public const string cItemTipPosionDodge = "毒物躲避";
        public const string cItemTipPosionRecover = "中毒恢复";
        public const string cItemTipPower = "战斗力";
        public const string cItemTipSC = "道术攻击";
        public const string cItemTipShopSell = "出售价格:";
        public const string cItemTipUnluck = "诅咒";
        public const string cItemTipUpdProp = "强化属性";
        public const string cItemTipUseBind = "使用后绑定";
        public const string cItemTipVampire = "吸血";
        public const string cItemTipVampireTrigger = "吸血几率";
        public const string cItemTipVcoin = "元宝";
        public const string cItemTipVcoinBind = "绑定元宝";
        public const string cItemTipWeight = "重量:";

        /// <summary>
        /// Remaining-time units from day down to second, plus a heading ending in a colon for the
        /// time itself.
        /// </summary>
        public const string cMSCDay = "天";
        public const string cMSCHour = "小时";
        public const string cMSCMinite = "分";
        public const string cMSCRemainTime = "剩余时间:";
        public const string cMSCSecond = "秒";

        /// <summary>
        /// Labels for prices, splitting and the shop.
        /// </summary>
        public const string cShopPrice = "价格";
        public const string cSplitInfo = "可拆分";
        public const string cVcoinShop = "元宝商城";

        /// <summary>
        /// Tooltip section headings; all but the activate heading start and end with "&lt;br&gt;",
        /// so the activate heading runs straight into the text written after it.
        /// </summary>
        public const string cTipActivateAtrribute = "<br>激活属性";
        public const string cTipBaseAttribute = "<br>基础属性<br>";
        public const string cTipEquipMent = "<br>装备栏<br>";
        public const string cTipGemInaly = "<br>宝石镶嵌<br>";
        public const string cTipItemDescription = "<br>物品描述<br>";
        public const string cTipSuitAttribute = "<br>套装属性<br>";
    }
}
