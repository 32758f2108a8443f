/*
 * Drives the path from platform login into the game. Without a character list, EnterGame opens a
 * fresh server connection and returns. The list then arrives through server events, which call
 * EnterGame again. With a list, it enters a character, or creates one first.
 */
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
	public string mUid = string.Empty;	//平台登录的 uid
	public string mCharName;			//上次进入游戏的角色
	public bool mIsListed;				//角色列表已到，连接在用

	// 用角色列表中的角色进入游戏（自动登录时用上次的角色），没有角色就先建一个；
	// 还没有角色列表（平台登录后、收尾断开后）时先连接游戏服务器，用 uid 登录取列表
	public void EnterGame()
	{
		if(!mIsListed)
		{
			// gameServer is "host:port", so "host:7000" gives server[0] "host" and the port 7000.
			string[] server = Initializer.GetInstance().GetGameServer().Ip.Split(':');
			Global.mInterClient.DestroyTheEnd();
			Global.mInterClient = new InterClient();
			Global.mInterClient.TheInit(server[0], int.Parse(server[1]));
			return;
		}
		// Cleared so that a later call reconnects unless a new list arrives first.
		mIsListed = false;
		List<InterChar> chars = Global.mInterClient.mCharList;
		if(chars.Count == 0)
		{
			// The new name is the part of the uid after its first '_': "ab_123" gives "123". With
			// no '_', IndexOf returns -1 and the whole uid is used.
			Global.mInterClient.CreateCharacter(mUid.Substring(mUid.IndexOf('_') + 1), 100, 200, "");
			return;
		}
		// A match counts only during auto-login; otherwise, or when the saved name is missing, the
		// first character is used.
		InterChar last = chars.Find(c => DisplayMap.mIsAutoLogin && c.mName == mCharName);
		mCharName = last != null ? last.mName : chars[0].mName;
		Global.mInterClient.EnterGame(mCharName);
	}
}
