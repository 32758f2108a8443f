using System.Collections.Generic;
using UnityEngine;
using InterMsg;

// 登录界面
public class LoginController : MonoBehaviour
{
	public static bool startChange;		//镜头缩放中

	public bool mCheckNet;				//检测网络
	public GameObject mBg;				//登录背景
	public GameObject GameCon;			//游戏界面
	public GameObject LittleMap;		//小地图
	public GameObject mAuthenTips;		//提示框
	public GameObject BullentinPanel;	//公告
	public UILabel tipsText;			//提示框文字

	// 用角色列表中的角色进入游戏
	public void EnterGame()
	{
		List<InterChar> chars = Global.mInterClient.mCharList;
		if(chars.Count > 0)
		{
			Global.mInterClient.EnterGame(chars[0].mName);
		}
	}
}
