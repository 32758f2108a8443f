namespace InterSource
{
	// 活动界面关闭时发给 uiToui 的消息号（与其他消息号不重复）
	public enum MsgKind
	{
		/// <summary>
		/// The following members count up from here, so DailyActivityMenu is 20487. Inserting a
		/// member shifts every value after it.
		/// </summary>
		MakeUpGiftPackMenu = 20481,	//首冲礼包
		GoldenWeaponMenu,				//黄金武器
		UlitmateskillMenu,				//终极技能
		PingoneTestMenu,				//灵符赐福
		SupremeMembershipMenu,			//至尊会员
		SupremeTreasureMenu,			//至尊宝器
		DailyActivityMenu				//每日活动
	}
}
