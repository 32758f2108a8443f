/*
 * Builds several game panels from loaded prefabs, and tears down in-game state when the player
 * leaves a session. The load methods match the loadAssetBundleComplete signature. Each creates its
 * panel only when its state, its flag and its empty panel field allow it, then parents it, resets
 * its transform and passes it the param. BackToLogin, BackToSelectChar and GoConnectAgain record
 * mBackState, send uiToui messages, then call a matching Clean method. That method empties the
 * message queues, destroys the target, closes the panels in TipsNum, resets DisplayMap statics and
 * ends with an asset unload and a forced garbage collection. ShowNoNetworkTips stops sounds,
 * clears queues and closes panels without calling a Clean method.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using InterSource;
public partial class UIMsgReceive : MonoBehaviour {

    /// <summary>
    /// The param must be a Dictionary&lt;object, object&gt; holding "talkid" as a boxed Int32 and
    /// "msg" as a string. An unboxing cast needs the exact type, so a long or short under "talkid"
    /// throws InvalidCastException.
    /// </summary>
    private void loadRECHARGEACTIVITY(UnityEngine.Object prefab, object param)
    {
        // The null check on rechargeActivityPanel keeps a second callback from creating a
        // duplicate panel while one is already open.
        if (this.rechargeActivityPanel == null && this.rechargeActivityFlag && param != null)
        {
                this.rechargeActivityPanel = (GameObject)GameObject.Instantiate(prefab);
                // Setting transform.parent keeps the world transform, so scale and local position
                // are reset on the next lines to place the panel at the parent's origin with local
                // z of -50.
                this.rechargeActivityPanel.transform.parent = this._BGController.transform;
                this.rechargeActivityPanel.transform.localScale = Vector3.one;
                this.rechargeActivityPanel.transform.localPosition = new Vector3(0f, 0f, -50f);
                this.rechargeActivity = rechargeActivityPanel.GetComponent<RechargeActivity>();
                // The back-reference is set before Init so that the panel can already reach this
                // receiver while it initialises.
                this.rechargeActivity._UiMsgReceive = this;
                Global.UIOpenSound();
                this.JiaZai.SetActive(false);
                // When this panel is created, _GamePanelOut.OutTarget is set so that it names the
                // recharge activity exit.
                this._GamePanelOut.OutTarget = GamePanelOut.PanelName.QUITRECHARGEACTIVITY;
                Dictionary<object, object> dic = (Dictionary<object, object>)param;

                this.rechargeActivity.Init((Int32)dic["talkid"], (string)dic["msg"]);
 
        }
    }

    private void loadOFFLINE(UnityEngine.Object prefab, object param)
    {
        // Unlike the recharge panel, this one also requires UIPanelState to equal OFFLINE, so a
        // callback that arrives after the state has changed creates nothing.
        if (this.UIPanelState == OFFLINE && this.offLineFlag && this.offLinePanel == null && param != null)
        {
            this.offLinePanel = (GameObject)GameObject.Instantiate(prefab);
            this.offLinePanel.transform.parent = this._BGController.transform;
            this.offLinePanel.transform.localScale = Vector3.one;
            this.offLinePanel.transform.localPosition = new Vector3(0f, 0f, -50f);
            this.offline = offLinePanel.GetComponent<Offline>();
            Global.UIOpenSound();
            this.JiaZai.SetActive(false);
            Dictionary<object, object> dic = (Dictionary<object, object>)param;
            // mlittleMap is assigned before Init, so Init can already use it.
            this.offline.mlittleMap = this.littleMap;
            this.offline.Init((string)dic["msg"]);
        } 
    }

	private void loadMount(UnityEngine.Object prefab, object param)
	{
		// There is no null check on param here. Casting a null object to string gives null, so
		// Init receives null rather than throwing.
		if (this.UIPanelState == MOUNT && this.MountFlag && this.MountPanel == null)
		{
			this.MountPanel = (GameObject)GameObject.Instantiate(prefab);
			this.MountPanel.transform.parent = this._BGController.transform;
			this.MountPanel.transform.localScale = Vector3.one;
			this.MountPanel.transform.localPosition = new Vector3(0f, 0f, -50f);
			this.mount = MountPanel.GetComponent<Mount>();
			this.mount.mUiMsgReceive = this;
			this.mount.Init((string)param);
			// IconTalk is sent only when the panel is actually created, because it sits inside the
			// guard.
			Global.mInterClient.IconTalk("MountSystem", "", "200");
			Global.UIOpenSound();
			this.JiaZai.SetActive(false);
		}
	}

	private void loadZhuanShengShiZhe(UnityEngine.Object prefab, object param)
	{

		// This panel is parented under Windows rather than _BGController, unlike the other load
		// methods above.
		if(this.UIPanelState == ZHUANSHENGSHIZHE && this.ZhuanShengShiZheFlag && this.ZhuanshengPanel == null)
		{
			ZhuanshengPanel = (GameObject)GameObject.Instantiate(prefab);
			this.ZhuanshengPanel.transform.parent = Windows.transform;
			this.ZhuanshengPanel.transform.localScale = Vector3.one;
			this.ZhuanshengPanel.transform.localPosition = new Vector3(0f, 0f, -50f);
			Zhuanshengshizhe zhuansheng = ZhuanshengPanel.GetComponent<Zhuanshengshizhe>();
			// The "as" cast yields null when param is not an XmlDataParse, so setMessage can
			// receive null.
			zhuansheng.setMessage(param as XmlDataParse);
			Global.UIOpenSound();
			this.JiaZai.SetActive(false);
		}
	}

	/// <summary>
	/// When shouldCallLogin is false, the teardown still runs in full, but m_Recieve.SwitchAccount
	/// is skipped.
	/// </summary>
	void BackToLogin(bool shouldCallLogin = true)
	{
		this.GameCameraEffect.InMap();
		_LoginController.mCheckNet = false;
        this.mDelayDialog = false;
		if(DisplayMap.mLayerEffect!=null)
		{
			// Each non-null effect is ended, re-initialised and deactivated before the list is
			// cleared. The list then holds no references, while the effect objects stay alive but
			// inactive.
			for(int i=0;i<DisplayMap.mLayerEffect.Count;i++)
			{
				if(DisplayMap.mLayerEffect[i]!=null)
				{
					DisplayMap.mLayerEffect[i].DestroyTheEnd();
					DisplayMap.mLayerEffect[i].Init();
					DisplayMap.mLayerEffect[i].gameObject.SetActive(false);
				}
			}
			DisplayMap.mLayerEffect.Clear();
		}
		// mBackState and mBgState are assigned before UI_OUT_GAME is sent, so they already hold
		// the login values when uiToui runs.
		mBackState = BackStateFromGame.BACK_STATE_LOGIN;//记录是从游戏到登录
		mBgState = BgState.STATE_LOGIN;
		Msgparam param = new Msgparam();
		param.msgType = UI_OUT_GAME;
		uiToui(param);
		CleanQueue();
		// mDisposeFlag is set to null rather than only emptied, which is why ActivityNumHangder
		// checks it for null.
		if(mDisposeFlag!=null)
		{
			mDisposeFlag.Clear();
			mDisposeFlag = null;
		}

		this._tenLoopSound.audio.Stop();
		if(_GamePanelController.gameObject.activeSelf)
		{
			mShortcutBar.NewFunctionTip.OutTip();
		}

		_LoginController.mBg.SetActive(true);
		CleanLoginData();


		// CleanLoginData sets mIsGameBack to true just above. This block consumes that flag and,
		// when requested, switches account.
		if(mIsGameBack)
		{
			mIsGameBack = false;
			if(shouldCallLogin)
			{
				m_Recieve.SwitchAccount();
			}
		}
	}

	void CleanLoginData()
	{

		// One Msgparam is reused for each uiToui call here; only msgType changes between sends.
		Msgparam param = new Msgparam();
		CleanQueue();
		//清理技能特效
		if(DisplayMap.mLayerEffect!=null)
		{
			for(int i=0;i<DisplayMap.mLayerEffect.Count;i++)
			{
				if(DisplayMap.mLayerEffect[i]!=null)
				{
					DisplayMap.mLayerEffect[i].DestroyTheEnd();
					DisplayMap.mLayerEffect[i].Init();
					DisplayMap.mLayerEffect[i].gameObject.SetActive(false);
				}
			}
			DisplayMap.mLayerEffect.Clear();
		}
		// This flag is the one BackToLogin checks after this method returns.
		mIsGameBack = true;
		_ChatMessage.ItemTypeid.Clear();
		_ChatMessage.ItemPosition.Clear();
		ChatMessage.isChangItem = false;
		OplayerS.OpenOtherPlayer(false);
		if(DisplayMap.mVDDPreLoader!=null)
		{
			DisplayMap.mVDDPreLoader.DestroyTheEnd();
			DisplayMap.mVDDPreLoader=null;
		}
		if(DisplayMap.ChangeCameraSize)
		{
			LoginController.startChange = false;
			UICamera.mainCamera.orthographicSize = 1f;
		}
		if(DisplayMap.mTarget!=null)
		{
			DisplayMap.mTarget.StopMove();
		}
		// Clearing mIsAutoLogin here contrasts with GoConnectAgain, which sets it to true.
		DisplayMap.mIsCrossAuto = false;
		DisplayMap.mUpdatePos = false;
		DisplayMap.mIsOutHookPoint = false;
		OplayerS.CloseAllPanel();
		DisplayMap.mConnectState = 0;
		DisplayMap.mIsAutoLogin = false;

		if(newPlayerTipsPanel!=null)
		{
			param.msgType = UI_CLOSE_NEWPLAYER_TIPS;
			uiToui(param);
		}

		Global.mInterClient.DestroyTheEnd();
		if(DisplayMap.mTarget!=null)
		{
			DisplayMap.mTarget.DestroyTheEnd(true);
			Destroy(DisplayMap.mTarget.gameObject);
		}
		littleMap.CancelTips();
		// Login teardown passes true to CleanData and DestroyTheEnd, whereas the select-character
		// and reconnect paths pass false.
		DisplayMap.CleanData(true);
		_xmlDataParse.CleanData();
		DisplayMap.DestroyTheEnd(true);
		this._gameMsgReceive.MeetList.Clear ();
		this._gameMsgReceive.CleanPlayerItem ();
		CloseSpecialPanels();
		foreach(int TagWindows in TipsNum)
        {
			// TSTIPS entries are not closed through ClosePanel. Instead every tip object in
			// mTSTIPSList has its iTween stopped and is destroyed.
			if(TagWindows == TSTIPS)
			{
				if(mTSTIPSList.Count > 0)
				{
					for(int k=0; k<mTSTIPSList.Count; k++)
					{
						if(mTSTIPSList[k]!=null)
						{
							iTween.Stop(mTSTIPSList[k]);
							Destroy(mTSTIPSList[k]);
						}
					}
					mTSTIPSList.Clear();
				}
			}
			else
			{
				ClosePanel(TagWindows, true);
			}

		}
		// TipsNum is emptied only after the foreach has finished enumerating it.
		TipsNum.Clear();

		if(_HDTS.gameObject.activeSelf)
		{
			_HDTS.gameObject.SetActive(false);
		}


		DisplayMap.mAutoFightState = 0;
		_LoginController.GameCon.SetActive(false);
		_LoginController.LittleMap.SetActive(false);
		CloseTips();
		param.msgType = UI_BG_STATE;
		uiToui(param);
        DisplayMap.ChangeMapLoading = false;
		DisplayMap.initflag = false;
		DisplayMap.mFlyToFight = false;
		DisplayMap.mOneSkill = 0;
		DisplayMap.mIsDoTask = false;
		DisplayMap.mLastFindTargetID = 0;
		DisplayMap.mLastFindTargetName = string.Empty;
		DisplayMap.mTmzcState = string.Empty;
		XmlDataParse.mIsFirstOpenTask = true;
		PanelOut(false);
		if(mTaskTips.activeSelf)
		{
			mTaskTips.SetActive(false);
		}

		// After the normal close, a smelter tips panel still referenced is destroyed directly, and
		// its sound is stopped if present.
		ClosePanelNormal(smelterTipsPanel, SMELTERTIPS);
		if(this.smelterTipsPanel != null)
		{
			GameObject.Destroy(this.smelterTipsPanel);
			this.smelterTipsPanel = null;
			if(this._smelterTipsSound != null)
			{
				this._smelterTipsSound.audio.Stop();
			}
		}
		// Once the panels, effects and target have been released, unloading unused assets and
		// collecting frees what nothing references any more.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
    }

	/// <summary>
	/// Flips state and stops sounds, then hands the heavier teardown to CleanSelectCharData.
	/// </summary>
	void BackToSelectChar()
	{
		_LoginController.mCheckNet = false;
        this.mDelayDialog = false;
		mBackState = BackStateFromGame.BACK_STATE_SELECTCHAR;
		mBgState = BgState.STATE_SELECTCHAR;

		Msgparam param = new Msgparam();
		// UI_KEEP_ACCOUNT is sent before UI_OUT_GAME. GoConnectAgain uses the same order, while
		// BackToLogin sends only UI_OUT_GAME.
		param.msgType = UI_KEEP_ACCOUNT;
		uiToui(param);

		param.msgType = UI_OUT_GAME;
		uiToui(param);
		CleanQueue();
		if(DisplayMap.mLayerEffect!=null)
		{
			for(int i=0;i<DisplayMap.mLayerEffect.Count;i++)
			{
				if(DisplayMap.mLayerEffect[i]!=null)
				{
					DisplayMap.mLayerEffect[i].DestroyTheEnd();
					DisplayMap.mLayerEffect[i].Init();
					DisplayMap.mLayerEffect[i].gameObject.SetActive(false);
				}
			}
			DisplayMap.mLayerEffect.Clear();
		}
		if(mDisposeFlag!=null)
		{
			mDisposeFlag.Clear();
			mDisposeFlag = null;
		}
		
		this._tenLoopSound.audio.Stop();
		if(_GamePanelController.gameObject.activeSelf)
		{
			mShortcutBar.NewFunctionTip.OutTip();
		}
		CleanSelectCharData();
	}

	void CleanSelectCharData()
	{
		// Unlike CleanLoginData, this path calls _LoginController.EnterGame and leaves mIsGameBack
		// and mIsAutoLogin unchanged.
		this.GameCameraEffect.InMap();
		Msgparam param = new Msgparam();
		param.msgType = UI_CLEAN_BEGIN;
		uiToui(param);
		if(DisplayMap.mLayerEffect!=null)
		{
			for(int i=0;i<DisplayMap.mLayerEffect.Count;i++)
			{
				if(DisplayMap.mLayerEffect[i]!=null)
				{
					DisplayMap.mLayerEffect[i].DestroyTheEnd();
					DisplayMap.mLayerEffect[i].Init();
					DisplayMap.mLayerEffect[i].gameObject.SetActive(false);
				}
			}
			DisplayMap.mLayerEffect.Clear();
		}
		OplayerS.OpenOtherPlayer(false);
		if(DisplayMap.mVDDPreLoader!=null)
		{
			DisplayMap.mVDDPreLoader.DestroyTheEnd();
			DisplayMap.mVDDPreLoader=null;
		}
		if(DisplayMap.ChangeCameraSize)
		{
			LoginController.startChange = false;
			UICamera.mainCamera.orthographicSize = 1f;
		}
		if(DisplayMap.mTarget!=null)
		{
			DisplayMap.mTarget.StopMove();
		}
		DisplayMap.mIsCrossAuto = false;
		DisplayMap.mUpdatePos = false;
		DisplayMap.mIsOutHookPoint = false;
		CleanQueue();
		OplayerS.CloseAllPanel();

		// queue is cleared a second time under its lock, after OplayerS.CloseAllPanel has run.
		lock(queue)
		{
			queue.Clear();
		}
		if(newPlayerTipsPanel!=null)
		{
			param.msgType = UI_CLOSE_NEWPLAYER_TIPS;
			uiToui(param);
		}

		Global.mInterClient.DestroyTheEnd();
		if(DisplayMap.mTarget!=null)
		{
			DisplayMap.mTarget.DestroyTheEnd(true);
			Destroy(DisplayMap.mTarget.gameObject);
		}
		CloseSpecialPanels();
		// Here every TipsNum id goes through ClosePanel, including TSTIPS, without the separate
		// mTSTIPSList handling used on the login path.
		foreach(int TagWindows in TipsNum)
        {
			ClosePanel(TagWindows, true);
		}
		TipsNum.Clear();
		if(_HDTS.gameObject.activeSelf)
		{
			_HDTS.gameObject.SetActive(false);
		}
		littleMap.CancelTips();
		_ChatMessage.ItemTypeid.Clear();
		_ChatMessage.ItemPosition.Clear();
		ChatMessage.isChangItem = false;
		DisplayMap.ChangeMapLoading = false;
		DisplayMap.mAutoFightState = 0;
		DisplayMap.CleanData(false);
		_xmlDataParse.CleanData();
		DisplayMap.DestroyTheEnd(false);
		_gameMsgReceive.MeetList.Clear();
		_gameMsgReceive.CleanPlayerItem();
		_LoginController.GameCon.SetActive(false);
		_LoginController.LittleMap.SetActive(false);
		_LoginController.EnterGame();
		param.msgType = UI_BG_STATE;
		uiToui(param);
		DisplayMap.initflag = false;
		DisplayMap.mFlyToFight = false;
		DisplayMap.mOneSkill = 0;
		DisplayMap.mIsDoTask = false;
		DisplayMap.mLastFindTargetID = 0;
		DisplayMap.mLastFindTargetName = string.Empty;
		DisplayMap.mTmzcState = string.Empty;
		XmlDataParse.mIsFirstOpenTask = true;
		CloseTips();
		PanelOut(false);
		if(mTaskTips.activeSelf)
		{
			mTaskTips.SetActive(false);
		}
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}

	void ShowNoNetworkTips()
	{
		// The method does nothing when the no-network panel already exists or a target is still
		// present.
		if(noNetworkTipsPanel!=null || DisplayMap.mTarget!=null)
			return;
		DisplayMap.ChangeMapLoading = false;
		_LoginController.mCheckNet = false;

		this._tenLoopSound.audio.Stop();
		// The sound is restarted only when the clip from Audio/10300 is not already playing. The
		// clip is reloaded into _sceneSound._10300 before PlaySound is called.
		if (this._sceneSound.audio.isPlaying && this._sceneSound.audio.clip == this._sceneSound._10300)
		{
		}
		else
		{
			this._sceneSound.audio.Stop();
			this._sceneSound._10300 = Resources.Load("Audio/10300", typeof(AudioClip)) as AudioClip;
			this._sceneSound.PlaySound(10300);
		}
		CleanQueue();
		Msgparam param = new Msgparam();
		OplayerS.OpenOtherPlayer(false);
		if(DisplayMap.mVDDPreLoader!=null)
		{
			DisplayMap.mVDDPreLoader.DestroyTheEnd();
			DisplayMap.mVDDPreLoader=null;
		}
		if(DisplayMap.ChangeCameraSize)
		{
			LoginController.startChange = false;
			UICamera.mainCamera.orthographicSize = 1f;
		}
		// An open reconnect tips panel is closed first, so the no-network panel does not appear
		// alongside it.
		if(connectAgainTipsPanel!=null)
		{
			ClosePanel(CONNECTAGAINTIPS, true);
		}
		if(noNetworkTipsPanel==null)
		{
			param.msgType = UI_NONETWORK_TIPS;
			uiToui(param);
		}
		ClosePanelNormal(smelterTipsPanel, SMELTERTIPS);
		DisplayMap.mUpdatePos = false;
		DisplayMap.mIsOutHookPoint = false;
		// This is the only exit path in this file that calls PanelOut with true; the Clean methods
		// pass false.
		PanelOut(true);
		OplayerS.CloseAllPanel();
	}

	void ShowConnectAgainTips()
	{
		// mIsConnecting acts as a guard. Nothing in this file clears it, so later calls do nothing
		// until m_Recieve resets it.
		if (m_Recieve.mIsConnecting == false)
		{
			m_Recieve.mIsConnecting = true;
			m_Recieve.isSessionValid();
		}



	}
	/// <summary>
	/// Both queues are locked because other threads feed them.
	/// </summary>
	void CleanQueue()
	{
		// The two locks are taken one after the other and are never held at the same time.
		lock(queue)
		{
			queue.Clear();
		}
		lock(_gameMsgReceive.queue)
		{
			_gameMsgReceive.queue.Clear();
		}
	}

	void GoConnectAgain()
	{
		// An existing reconnect panel makes the method return at once, so repeated triggers start
		// only one teardown.
		if(connectAgainTipsPanel!=null)
			return;
		_LoginController.mCheckNet = false;
		this.GameCameraEffect.InMap();
		this.mDelayDialog = false;
		// mIsAutoLogin is set to true here, whereas CleanLoginData sets it to false.
		DisplayMap.mIsAutoLogin = true;
		mBackState = BackStateFromGame.BACK_STATE_CONNECTAGAIN;
		if(DisplayMap.ChangeCameraSize)
		{
			LoginController.startChange = false;
			UICamera.mainCamera.orthographicSize = 1f;
		}
		// GameCameraEffect.InMap and then Over are both called before the UI messages are sent.
		this.GameCameraEffect.Over();

		Msgparam param = new Msgparam();
		param.msgType = UI_KEEP_ACCOUNT;
		uiToui(param);
		
		param.msgType = UI_OUT_GAME;
		uiToui(param);
		// The teardown runs before the sounds are handled, so the reconnect sound starts after the
		// panels are closed.
		CleanConnectAgainData();
		
		this._tenLoopSound.audio.Stop();
		if (this._sceneSound.audio.isPlaying && this._sceneSound.audio.clip == this._sceneSound._10300)
		{    
		
		}
		else
		{
			this._sceneSound.audio.Stop();
			this._sceneSound._10300 = Resources.Load("Audio/10300", typeof(AudioClip)) as AudioClip;
			this._sceneSound.PlaySound(10300);
		}
		
		if(_GamePanelController.gameObject.activeSelf)
		{
			mShortcutBar.NewFunctionTip.OutTip();
		}
	
	}
	void CleanConnectAgainData()
	{
		Msgparam param = new Msgparam();
		param.msgType = UI_CLEAN_BEGIN;
		uiToui(param);

		param.msgType = UI_CONNECT_AGAIN;
		uiToui(param);
		if(DisplayMap.mTarget!=null)
		{
			DisplayMap.mTarget.StopMove();
		}

		DisplayMap.ChangeMapLoading = false;
		DisplayMap.mIsCrossAuto = false;
		DisplayMap.mUpdatePos = false;
		DisplayMap.mIsOutHookPoint = false;
		CleanQueue();

		// The character selection and creation fields are set to null after ClosePanel, so later
		// null checks see them as gone.
		if(selectCharacterPanel!=null)
		{
			ClosePanel(SELECTCHAR, true);
			selectCharacterPanel = null;
		}
		if(createCharacterPanel!=null)
		{
			ClosePanel(CREATECHAR, true);
			createCharacterPanel = null;
		}
		Global.mInterClient.DestroyTheEnd();
		if(newPlayerTipsPanel!=null)
		{
			param.msgType = UI_CLOSE_NEWPLAYER_TIPS;
			uiToui(param);
		}
		if(DisplayMap.mTarget!=null)
		{
			DisplayMap.mTarget.DestroyTheEnd(true);
			Destroy(DisplayMap.mTarget.gameObject);
		}
		CloseSpecialPanels();
		foreach(int TagWindows in TipsNum)
        {
			ClosePanel(TagWindows, true);
		}
		TipsNum.Clear();
		if(_HDTS.gameObject.activeSelf)
		{
			_HDTS.gameObject.SetActive(false);
		}
		littleMap.CancelTips();
		_ChatMessage.ItemTypeid.Clear();
		_ChatMessage.ItemPosition.Clear();
		ChatMessage.isChangItem = false;
		OplayerS.CloseAllPanel();
		DisplayMap.mAutoFightState = 0;
		DisplayMap.CleanData(false);
        DisplayMap.DestroyTheEnd(false);
		_LoginController.GameCon.SetActive(false);
		_LoginController.LittleMap.SetActive(false);
		_gameMsgReceive.CleanPlayerItem();
		_xmlDataParse.CleanData();
		XmlDataParse.mIsFirstOpenTask = true;
		PanelOut(false);
		if(mTaskTips.activeSelf)
		{
			mTaskTips.SetActive(false);
		}
		CloseTips();
		_LoginController.EnterGame();
		param.msgType = UI_BG_STATE;
		uiToui(param);
		DisplayMap.initflag = false;
		DisplayMap.mFlyToFight = false;
		DisplayMap.mOneSkill = 0;
		DisplayMap.mIsDoTask = false;
		DisplayMap.mLastFindTargetID = 0;
		DisplayMap.mLastFindTargetName = string.Empty;
		DisplayMap.mTmzcState = string.Empty;
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}



	public void CloseSpecialPanels()//对于在切换场景的时候需要关闭的窗口
	{
		// The fuli, pkcount, team invite and team request flags are reset only when their panel
		// field is still non-null after ClosePanelNormal returns. The fbcount, zyz and smelter
		// panels have no flag reset here.
		ClosePanelNormal(fuliPanel, FULI);
		if(fuliPanel != null)
		{
			fuliFlag = false;
		}
		ClosePanelNormal(fbcounttimePanel, FBCOUNT);

		ClosePanelNormal(pkcounttimePanel, PKCOUNT);
		if(pkcounttimePanel != null)
		{
			pkcountopenFlag = false;
		}

		ClosePanelNormal(zyzPanel, ZYZPANEL);

		ClosePanelNormal(teaminvitePanel, TEAMINVITE);
		if(teaminvitePanel != null)
		{
			TeamInviteopenFlag = false;
		}

		ClosePanelNormal(teamreqPanel, TEAMREQ);
		if(teamreqPanel != null)
		{
			TeamReqopenFlag = false;
		}
		ClosePanelNormal(smelterTipsPanel, SMELTERTIPS);
	}

	public void IsBackToLogin(bool is_backtologin)
	{
		// Passing false runs the full return to login; passing true runs GoConnectAgain instead.
		if(!is_backtologin)
		{
			BackToLogin();
		}
		else
		{
			GoConnectAgain();
		}
	}
	/// <summary>
	/// These are the values stored in mBackState, one for each way of leaving the game; NONE is 0.
	/// </summary>
	public class BackStateFromGame
	{
		public const int BACK_STATE_NONE = 0;
		public const int BACK_STATE_LOGIN = 1;
		public const int BACK_STATE_SELECTCHAR = 2;
		public const int BACK_STATE_CONNECTAGAIN = 3;
	}

	void CloseTips()
	{
		// Each tip is closed with false and its field set to null. The RCHD tip also clears
		// RCHDtipsFlag so that it can be opened again.
		if(RCHDtips!=null)
		{
			ClosePanel(RCHDTIPS, false);
			RCHDtips = null;
			RCHDtipsFlag = false;
		}
		if(getSpiritTipsPanel!=null)
		{
			ClosePanel(GETSPIRITTIPS, false);
			getSpiritTipsPanel = null;
		}
		if(spiritTipsPanel!=null)
		{
			ClosePanel(SPIRITTIPS, false);
			spiritTipsPanel = null;
		}
	}
	IEnumerator SessionClosed(object param)
	{
		// The tip text is shown one second after the coroutine starts. A null or empty string
		// shows nothing, and a non-string param throws when cast.
		yield return new WaitForSeconds(1f);
		string Tips = (string)param;
		if(!string.IsNullOrEmpty(Tips))
		{
			_LoginController.tipsText.text = Tips;
			_LoginController.mAuthenTips.SetActive(true);
		}
	}
	public void ActivityNumHangder(int windowsId)
	{
		// Removing the id is skipped when mDisposeFlag is null or lacks the key, but the activity
		// parameters on littleMap are refreshed either way.
		if(mDisposeFlag!=null && mDisposeFlag.ContainsKey(windowsId))
		{
			mDisposeFlag.Remove(windowsId);
		}
		littleMap.SetActivityParam();
	}

	void WindowsOpenAnim()
	{
		// The tween moves Windows_BG to local x=0 and y=0 and keeps its current z. It runs over
		// 1.5 seconds with easeOutBack, which overshoots slightly before settling.
		iTween.MoveTo(Windows_BG.gameObject, iTween.Hash("position", new Vector3(0, 0f, Windows_BG.gameObject.transform.localPosition.z), "time", 1.5f, "EaseType", iTween.EaseType.easeOutBack, "islocal", true));
	}

	void GetMountData()//初始化获得坐骑的数据库
    {
        int MouldUid = 0;
        // Six tiers are queried for each job, three entries per tier. For mJob 100 and i=1,
        // MouldUid becomes 10101001 + 10000000 = 20101001, and j adds 0, 1000 and 2000. For a job
        // outside 100 to 102, the switch leaves MouldUid unchanged, so each tier offset adds onto
        // the previous value.
        for (int i = 0; i < 6; i++)
        {
            switch (Global.mInterClient.mMainCharacter.mJob)
            {
                case 100:
                    MouldUid = 10101001;
                    break;
                case 101:
                    MouldUid = 10201001;
                    break;
                case 102:
                    MouldUid = 10301001;
                    break;
            }
            MouldUid = MouldUid + 10000000 * i;
            for (int j = 0; j < 3; j++)
            {
                Global.mInterClient.GetMountDesp(MouldUid + 1000 * j);
            }
        }
    }
    void ResetOtherPlayPanelPos()
    {
        LeftTaskPanel.SetActive(true);
        // Setting alpha to 0 hides the portrait. It is then re-parented under OplayerS and given a
        // fixed local position.
        OplayerS.PortraitPanel.alpha = 0;
        OplayerS.PortraitPanel.transform.parent = OplayerS.gameObject.transform;
        OplayerS.PortraitPanel.transform.localPosition = new Vector3(0, -374.67f, 0);
    }
    public void CloseAllLoginPanel()
    {
        this._LoginController.BullentinPanel.SetActive(false);
        this._LoginController.mBg.SetActive(true);
        ClosePanel(BGPANEL, false);
        ClosePanel(LOGINPANEL, false);
        ClosePanel(SELECTCHAR, false);
        ClosePanel(CREATECHAR, false);
        ClosePanel(NOTICE, false);
        ClosePanel(SELECTSERV, false);
        ClosePanel(REGISTER, false);
        ClosePanel(LOADING, false);
        ClosePanel(NONETWORKTIPS, false);
        ClosePanel(CONNECTAGAINTIPS, false);
        // Closing every login-flow panel with false then sets LoginPanelState to 0, followed by an
        // asset unload and a collection.
        LoginPanelState = 0;
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
    void OnDisable()
    {
        // Stopping the Windows_BG tween keeps the animation from WindowsOpenAnim from running on
        // while this component is disabled.
        if (this.Windows_BG != null)
        {
            iTween.Stop(this.Windows_BG.gameObject);
        }
    }

	/// <summary>
	/// These are the values stored in mBgState. The exit paths in this file assign only LOGIN and
	/// SELECTCHAR.
	/// </summary>
	public class BgState
	{
		public const int STATE_LOGIN = 1;
		public const int STATE_SELECTCHAR = 2;
		public const int STATE_NONETWORKTIPS = 3;
	}

    /// <summary>
    /// Every load method above has this parameter list, so each can be passed as the completion
    /// callback of a bundle load.
    /// </summary>
    public delegate void loadAssetBundleComplete(UnityEngine.Object bundle, object param);
}
