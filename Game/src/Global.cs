/*
 * Holds process-wide references: the UIMsgReceive object, the game-server client and the UI audio
 * source, plus a logging alert and the panel-open sound.
 */
using UnityEngine;
using InterMsg;

public static class Global
{
	public static GameObject mUIReceive;						//UIMsgReceive 所在的对象
	/// <summary>
	/// Created at startup; LoginController.EnterGame replaces it with a new client before each
	/// fresh connection.
	/// </summary>
	public static InterClient mInterClient = new InterClient();	//唯一的游戏服务器连接
	public static AudioSource mUISound;							//界面音效

	public static void Alert(string msg)
	{
		Debug.Log("[Alert] " + msg);
	}

	// 打开界面的音效
	public static void UIOpenSound()
	{
		// The clip is loaded from Resources on every call, and mUISound must already be assigned.
		mUISound.clip = Resources.Load("Audio/UIOpen", typeof(AudioClip)) as AudioClip;
		mUISound.Play();
	}
}
