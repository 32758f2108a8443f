namespace InterMsg
{
	// 发给 uiToui 的界面消息号
	public class UI
	{
		/// <summary>
		/// param.param must be a Dictionary&lt;string, string&gt;. uiToui reads only "uid" from it.
		/// </summary>
		public const int UI_RECIEVE_LOGIN = 4097;		//平台登录完成，param 为 {uid, sessionId, pid}
		public const int UI_GUANBI_DENGLU = 4098;		//游戏中要求回到登录
	}
}
