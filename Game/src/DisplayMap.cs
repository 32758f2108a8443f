/*
 * Static state for the current map session lives here: the server id, the main player, skill
 * effects, the preloader, and flags and counters that several scripts read. CleanData and
 * DestroyTheEnd reset parts of it when the player leaves a map. Their isLogin argument widens the
 * reset: it clears the server id and turns auto-login off. Selecting a character or reconnecting
 * keeps both.
 */
using System.Collections.Generic;
using UnityEngine;

// 当前地图和主角的状态
public static class DisplayMap
{
	public static string mServerId = string.Empty;		//所在服务器
	public static MainPlayer mTarget;						//主角，null 表示不在游戏中
	public static List<LayerEffect> mLayerEffect = new List<LayerEffect>();	//技能特效
	public static VDDPreLoader mVDDPreLoader;				//资源预加载

	public static bool ChangeCameraSize;
	public static bool mIsCrossAuto;
	public static bool mUpdatePos;
	public static bool mIsOutHookPoint;
	public static bool mIsAutoLogin;
	public static bool ChangeMapLoading;
	public static bool initflag;
	public static bool mFlyToFight;
	public static bool mIsDoTask;

	public static int mConnectState;
	public static int mAutoFightState;
	public static int mOneSkill;
	public static int mLastFindTargetID;
	public static string mLastFindTargetName = string.Empty;
	public static string mTmzcState = string.Empty;

	// 清空地图数据；回登录(isLogin)时连服务器也清掉，选角色和重连时保留
	public static void CleanData(bool isLogin)
	{
		// Clearing the list drops only the references; the effect objects themselves are not
		// destroyed here.
		mLayerEffect.Clear();
		mLastFindTargetID = 0;
		mLastFindTargetName = string.Empty;
		mTmzcState = string.Empty;
		if(isLogin)
		{
			mServerId = string.Empty;
		}
	}

	// 地图上的主角和预加载已由调用者销毁，这里放掉；回登录(isLogin)时不再自动登录
	public static void DestroyTheEnd(bool isLogin)
	{
		// Nulling these fields destroys nothing, so the caller must destroy the player and
		// preloader objects first.
		mTarget = null;
		mVDDPreLoader = null;
		if(isLogin)
		{
			mIsAutoLogin = false;
		}
	}
}
