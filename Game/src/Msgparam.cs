namespace InterSource
{
	// 界面之间传递的消息：msgType 为消息号，param 为内容
	public class Msgparam
	{
		public int msgType;
		public object param;
	}
}
