/*
 * This class is the central dispatcher for UI messages, and Awake publishes it through
 * Global.mUIReceive. uiToui handles messages between screens, and gameToui handles the server
 * events that GameMsgReceive forwards on the main thread. OpenPanel builds panels from Prefabs
 * under the BGController, and NPC_TALKWINDOW loads windows at the server's request. ClosePanel
 * tears panels down, mapping each panel id to its GameObject field and open flag. Login runs as a
 * chain: platform login, then connect, authenticate, list characters, enter or create a character,
 * and finally character load.
 */
using System.Collections.Generic;
using UnityEngine;
using InterSource;

// UIMsgReceive 的另一半：界面编号、状态、界面对象和组件
public partial class UIMsgReceive
{
	//界面编号
	public const int OFFLINE = 1;
	public const int MOUNT = 2;
	public const int ZHUANSHENGSHIZHE = 3;
	public const int TSTIPS = 4;
	public const int SMELTERTIPS = 5;
	public const int CONNECTAGAINTIPS = 6;
	public const int SELECTCHAR = 7;
	public const int CREATECHAR = 8;
	public const int FULI = 9;
	public const int FBCOUNT = 10;
	public const int PKCOUNT = 11;
	public const int ZYZPANEL = 12;
	public const int TEAMINVITE = 13;
	public const int TEAMREQ = 14;
	public const int RCHDTIPS = 15;
	public const int GETSPIRITTIPS = 16;
	public const int SPIRITTIPS = 17;
	public const int BGPANEL = 18;
	public const int LOGINPANEL = 19;
	public const int NOTICE = 20;
	public const int SELECTSERV = 21;
	public const int REGISTER = 22;
	public const int LOADING = 23;
	public const int NONETWORKTIPS = 24;
	public const int RECHARGEACTIVITY = 25;

	//uiToui 的消息号
	public const int UI_BG_STATE = 1;					//收尾的最后一步：显示 mBgState 所指的登录阶段界面
	public const int UI_KEEP_ACCOUNT = 5138;			//回选角色、重连（不换账号）：显示登录背景
	public const int UI_CLEAN_BEGIN = 5142;				//清理游戏数据开始：显示进度轮
	public const int UI_OUT_GAME = 6657;				//离开游戏：收起游戏界面，关闭游戏中的窗口
	/// <summary>
	/// This message and UI_CONNECT_AGAIN open and close the same NoNetworkTips panel.
	/// </summary>
	public const int UI_NONETWORK_TIPS = 8192;			//打开断网提示
	public const int UI_CONNECT_AGAIN = 8194;			//重连：关闭断网提示
	public const int UI_CLOSE_NEWPLAYER_TIPS = 12545;	//关闭新手提示

	//状态
	public int UIPanelState;		//正在打开的界面
	/// <summary>
	/// In UI_BG_STATE, BACK_STATE_CONNECTAGAIN skips reopening a login-stage panel; in
	/// LIST_CHARACTER, BACK_STATE_SELECTCHAR stops the automatic EnterGame.
	/// </summary>
	public int mBackState;			//BackStateFromGame
	/// <summary>
	/// Picks the panel that UI_BG_STATE opens: STATE_LOGIN opens the login panel, STATE_SELECTCHAR
	/// opens character selection, and any other value opens nothing.
	/// </summary>
	public int mBgState;			//BgState
	public int LoginPanelState;
	public bool mDelayDialog;
	public bool mIsGameBack;

	//打开标志
	public bool rechargeActivityFlag;
	public bool offLineFlag;
	public bool MountFlag;
	public bool ZhuanShengShiZheFlag;
	public bool fuliFlag;
	public bool pkcountopenFlag;
	public bool TeamInviteopenFlag;
	public bool TeamReqopenFlag;
	public bool RCHDtipsFlag;

	//界面
	public GameObject rechargeActivityPanel;
	public GameObject offLinePanel;
	public GameObject MountPanel;
	public GameObject ZhuanshengPanel;
	public GameObject newPlayerTipsPanel;
	public GameObject noNetworkTipsPanel;
	public GameObject connectAgainTipsPanel;
	public GameObject selectCharacterPanel;
	public GameObject createCharacterPanel;
	public GameObject smelterTipsPanel;
	public GameObject fuliPanel;
	public GameObject fbcounttimePanel;
	public GameObject pkcounttimePanel;
	public GameObject zyzPanel;
	public GameObject teaminvitePanel;
	public GameObject teamreqPanel;
	public GameObject RCHDtips;
	public GameObject getSpiritTipsPanel;
	public GameObject spiritTipsPanel;
	public GameObject loginPanel;
	public RechargeActivity rechargeActivity;
	public Offline offline;
	public Mount mount;

	/// <summary>
	/// Each UI_NONETWORK_TIPS appends NONETWORKTIPS, even when the panel was already open, so an id
	/// can appear more than once.
	/// </summary>
	public List<int> TipsNum = new List<int>();					//打开的提示框
	public List<GameObject> mTSTIPSList = new List<GameObject>();
	/// <summary>
	/// The key is the window id, and the value tells whether its last flag was nonzero; a later
	/// flag for the same id overwrites the earlier value.
	/// </summary>
	public Dictionary<int, bool> mDisposeFlag;		//待处理的活动，收到第一个标志时建
	public Queue<Msgparam> queue = new Queue<Msgparam>();		//其他线程送来的消息

	//组件
	public LoginController _LoginController;
	public BGController _BGController;
	public GamePanelOut _GamePanelOut;
	public GamePanelController _GamePanelController;
	public TenLoopSound _tenLoopSound;
	public SmelterTipsSound _smelterTipsSound;
	public SceneSound _sceneSound;
	public GameMsgReceive _gameMsgReceive;
	public XmlDataParse _xmlDataParse;
	public ChatMessage _ChatMessage;
	public OtherPlayerPanel OplayerS;
	public LittleMapPanel littleMap;
	public GameCameraEffect GameCameraEffect;
	public ShortcutBar mShortcutBar;
	public HDTS _HDTS;
	public Recieve m_Recieve;
	public Activity mActivity;		//活动菜单
	public GameObject Windows;
	public Transform Windows_BG;
	public GameObject LeftTaskPanel;
	public GameObject mTaskTips;
	public GameObject JiaZai;		//进度轮

	void Awake()
	{
		// GameMsgReceive and LittleMapPanel reach this component through this reference.
		Global.mUIReceive = gameObject;
	}

	// 界面之间的消息：当场处理完（调用者会复用同一个 Msgparam）
	public void uiToui(Msgparam param)
	{
		switch(param.msgType)
		{
		// Closing any of the activity menus only quits the activity panel.
		case (int)MsgKind.MakeUpGiftPackMenu:
		case (int)MsgKind.GoldenWeaponMenu:
		case (int)MsgKind.UlitmateskillMenu:
		case (int)MsgKind.PingoneTestMenu:
		case (int)MsgKind.SupremeMembershipMenu:
		case (int)MsgKind.SupremeTreasureMenu:
		case (int)MsgKind.DailyActivityMenu:
			mActivity.QuitPanel();
			break;
		case UI_OUT_GAME:
			// Hides the game screen and the little map, then closes the recharge, offline, mount
			// and Zhuanshengshizhe windows as scene cleanup.
			_LoginController.GameCon.SetActive(false);
			_LoginController.LittleMap.SetActive(false);
			mActivity.QuitPanel();
			ClosePanel(RECHARGEACTIVITY, true);
			ClosePanel(OFFLINE, true);
			ClosePanel(MOUNT, true);
			ClosePanel(ZHUANSHENGSHIZHE, true);
			break;
		case UI_KEEP_ACCOUNT:
			_LoginController.mBg.SetActive(true);
			break;
		case UI_CLEAN_BEGIN:
			JiaZai.SetActive(true);
			break;
		case UI_CONNECT_AGAIN:
			ClosePanel(NONETWORKTIPS, true);
			break;
		case UI_CLOSE_NEWPLAYER_TIPS:
			DestroyPanel(ref newPlayerTipsPanel);
			break;
		case UI_NONETWORK_TIPS:
			// A repeated request while the panel is open creates nothing new.
			OpenPanel(ref noNetworkTipsPanel, "NoNetworkTips");
			TipsNum.Add(NONETWORKTIPS);
			break;
		case UI_BG_STATE:
			// The spinner turned on by UI_CLEAN_BEGIN is hidden in every case, reconnect included.
			JiaZai.SetActive(false);
			if(mBackState != BackStateFromGame.BACK_STATE_CONNECTAGAIN)		//重连直接回游戏，不回登录阶段
			{
				switch(mBgState)
				{
				case BgState.STATE_LOGIN: OpenPanel(ref loginPanel, "LoginPanel"); break;
				case BgState.STATE_SELECTCHAR: OpenPanel(ref selectCharacterPanel, "SelectCharacter"); break;
				}
			}
			break;
		case InterMsg.UI.UI_RECIEVE_LOGIN:
			// param must be a Dictionary<string, string> with a "uid" key; otherwise the cast or
			// the lookup throws.
			_LoginController.mUid = ((Dictionary<string, string>)param.param)["uid"];
			// Without a character list this only connects; the server events then carry login on
			// through NOTIFY_CONNECT, AUTHENTICATED and LIST_CHARACTER, back to EnterGame.
			_LoginController.EnterGame();
			break;
		case InterMsg.UI.UI_GUANBI_DENGLU:
			BackToLogin();
			break;
		default:
			Debug.Log("uiToui " + param.msgType);
			break;
		}
	}

	// 服务器事件（GameMsgReceive 在主线程交来）：登录、进入游戏、断线、会话结束、对话窗口、待处理的活动
	public void gameToui(Msgparam param)
	{
		switch(param.msgType)
		{
		case GameMsgReceive.NOTIFY_CONNECT:
			// The unboxing cast needs a boxed int, and 0 means connected.
			if((int)param.param == 0)
			{
				Global.mInterClient.Authenticate(0, _LoginController.mUid, 0, 0);
			}
			else
			{
				ShowNoNetworkTips();
			}
			break;
		case GameMsgReceive.NOTIFY_DISCONNECT:
			// A loaded main player means the connection dropped in game, so reconnect is offered
			// instead of the no-network tips.
			if(DisplayMap.mTarget != null)
			{
				ShowConnectAgainTips();
			}
			else
			{
				ShowNoNetworkTips();
			}
			break;
		case GameMsgReceive.AUTHENTICATED:
			// Only result 100 requests the list; any other result ends the chain without a
			// message.
			if((int)param.param == 100)
			{
				Global.mInterClient.ListCharacter(0);
			}
			break;
		case GameMsgReceive.LIST_CHARACTER:
			_LoginController.mIsListed = true;
			if(mBackState != BackStateFromGame.BACK_STATE_SELECTCHAR)		//回选角色时停在选角色界面，等进入按钮
			{
				_LoginController.EnterGame();
			}
			break;
		case GameMsgReceive.CREATE_CHARACTER:
			// Listing again makes LIST_CHARACTER call EnterGame, which now finds the new character
			// and enters with it, unless the player is returning to character selection.
			Global.mInterClient.ListCharacter(0);
			break;
		case GameMsgReceive.ENTER_GAME:
			// Only result 100 swaps the login screen for the game screen.
			if((int)param.param == 100)
			{
				CloseAllLoginPanel();
				_LoginController.mBg.SetActive(false);
				_LoginController.GameCon.SetActive(true);
				_LoginController.LittleMap.SetActive(true);
				_GamePanelController.gameObject.SetActive(true);
				ResetOtherPlayPanelPos();
			}
			break;
		case GameMsgReceive.CHARACTER_LOAD:
			// Each CHARACTER_LOAD creates a new GameObject named after the loaded character.
			DisplayMap.mTarget = new GameObject(Global.mInterClient.mMainCharacter.mName).AddComponent<MainPlayer>();
			// Reads settings.json again to record the game server's host:port.
			DisplayMap.mServerId = Initializer.GetInstance().GetGameServer().Ip;
			GetMountData();
			break;
		case GameMsgReceive.SESSION_CLOSED:
			// Runs as a coroutine, so this handling can span several frames.
			StartCoroutine(SessionClosed(param.param));
			break;
		case GameMsgReceive.NPC_TALKWINDOW:		//windowid 是要打开的界面编号
			Dictionary<object, object> info = (Dictionary<object, object>)param.param;
			// windowid must be a boxed int; ids other than these four are ignored.
			switch((int)info["windowid"])
			{
			case RECHARGEACTIVITY:
				UIPanelState = RECHARGEACTIVITY;
				rechargeActivityFlag = true;
				loadRECHARGEACTIVITY(Resources.Load("Prefabs/RechargeActivity", typeof(GameObject)), info);
				break;
			case OFFLINE:
				UIPanelState = OFFLINE;
				offLineFlag = true;
				loadOFFLINE(Resources.Load("Prefabs/Offline", typeof(GameObject)), info);
				break;
			case MOUNT:
				UIPanelState = MOUNT;
				MountFlag = true;
				loadMount(Resources.Load("Prefabs/Mount", typeof(GameObject)), info["msg"]);
				break;
			case ZHUANSHENGSHIZHE:
				UIPanelState = ZHUANSHENGSHIZHE;
				ZhuanShengShiZheFlag = true;
				loadZhuanShengShiZhe(Resources.Load("Prefabs/Zhuanshengshizhe", typeof(GameObject)), _xmlDataParse);
				break;
			}
			break;
		case GameMsgReceive.RES_DISPOSE_FLAG:
			Dictionary<string, int> dispose = (Dictionary<string, int>)param.param;
			// Created on the first flag, so mDisposeFlag stays null until then.
			if(mDisposeFlag == null)
			{
				mDisposeFlag = new Dictionary<int, bool>();
			}
			// For example, windowid 25 with flag 1 stores true; a later flag 0 for 25 stores
			// false, and the little map's count drops by one.
			mDisposeFlag[dispose["windowid"]] = dispose["flag"] != 0;
			littleMap.SetActivityParam();
			break;
		}
	}

	// 关闭该编号的界面并清掉它的打开标志（isClean：清理场景时为 true）；不改动 TipsNum
	public void ClosePanel(int id, bool isClean)
	{
		// Ids not listed here, such as NOTICE or LOADING, do nothing.
		switch(id)
		{
		case RECHARGEACTIVITY: DestroyPanel(ref rechargeActivityPanel); rechargeActivityFlag = false; break;
		case OFFLINE: DestroyPanel(ref offLinePanel); offLineFlag = false; break;
		case MOUNT: DestroyPanel(ref MountPanel); MountFlag = false; break;
		case ZHUANSHENGSHIZHE: DestroyPanel(ref ZhuanshengPanel); ZhuanShengShiZheFlag = false; break;
		case SMELTERTIPS: DestroyPanel(ref smelterTipsPanel); break;
		case CONNECTAGAINTIPS: DestroyPanel(ref connectAgainTipsPanel); break;
		case SELECTCHAR: DestroyPanel(ref selectCharacterPanel); break;
		case CREATECHAR: DestroyPanel(ref createCharacterPanel); break;
		case FULI: DestroyPanel(ref fuliPanel); fuliFlag = false; break;
		case FBCOUNT: DestroyPanel(ref fbcounttimePanel); break;
		case PKCOUNT: DestroyPanel(ref pkcounttimePanel); pkcountopenFlag = false; break;
		case ZYZPANEL: DestroyPanel(ref zyzPanel); break;
		case TEAMINVITE: DestroyPanel(ref teaminvitePanel); TeamInviteopenFlag = false; break;
		case TEAMREQ: DestroyPanel(ref teamreqPanel); TeamReqopenFlag = false; break;
		case RCHDTIPS: DestroyPanel(ref RCHDtips); RCHDtipsFlag = false; break;
		case GETSPIRITTIPS: DestroyPanel(ref getSpiritTipsPanel); break;
		case SPIRITTIPS: DestroyPanel(ref spiritTipsPanel); break;
		case LOGINPANEL: DestroyPanel(ref loginPanel); break;
		case NONETWORKTIPS: DestroyPanel(ref noNetworkTipsPanel); break;
		}
	}

	void DestroyPanel(ref GameObject panel)
	{
		// Destroy acts at the end of the frame, so the field is nulled now, letting OpenPanel
		// treat the panel as closed at once.
		Destroy(panel);
		panel = null;
	}

	// 打开 Prefabs/ 下的界面，已打开时不再建
	void OpenPanel(ref GameObject panel, string prefab)
	{
		// Unity's == also treats a destroyed panel as null, so a panel destroyed earlier is built
		// again.
		if(panel == null)
		{
			panel = (GameObject)Instantiate(Resources.Load("Prefabs/" + prefab, typeof(GameObject)));
			// Each panel hangs under the BGController, at unit scale and a local z of -50.
			panel.transform.parent = _BGController.transform;
			panel.transform.localScale = Vector3.one;
			panel.transform.localPosition = new Vector3(0f, 0f, -50f);
		}
	}

	// 关闭界面 panel，并清掉该编号的界面
	public void ClosePanelNormal(GameObject panel, int id)
	{
		// Destroys the object passed in; ClosePanel then destroys the id's field object too and
		// clears its flag.
		Destroy(panel);
		ClosePanel(id, false);
	}

	// 收起游戏界面（isAnim：断网提示时为 true）
	void PanelOut(bool isAnim)
	{
		// Only the main panel and the left task list are hidden; GameCon itself stays active.
		_GamePanelController.gameObject.SetActive(false);
		LeftTaskPanel.SetActive(false);
	}
}
