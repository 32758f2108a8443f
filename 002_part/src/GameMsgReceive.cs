using System.Collections.Generic;
using UnityEngine;
using InterMsg;
using InterSource;

// 游戏消息：服务器事件排队后在主线程处理
public class GameMsgReceive : MonoBehaviour
{
	public Queue<Msgparam> queue = new Queue<Msgparam>();
	public List<InterGhost> MeetList = new List<InterGhost>();		//遇到的玩家
	public List<GameObject> mPlayerItem = new List<GameObject>();	//场景中的其他玩家

	public void CleanPlayerItem()
	{
		for(int i = 0; i < mPlayerItem.Count; i++)
		{
			Destroy(mPlayerItem[i]);
		}
		mPlayerItem.Clear();
	}
}
