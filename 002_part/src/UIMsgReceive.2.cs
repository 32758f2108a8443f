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

	//状态
	public int UIPanelState;		//正在打开的界面
	public int mBackState;			//BackStateFromGame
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
	public GameObject bgPanel;
	public GameObject loginPanel;
	public GameObject noticePanel;
	public GameObject selectServerPanel;
	public GameObject registerPanel;
	public GameObject loadingPanel;
	public RechargeActivity rechargeActivity;
	public Offline offline;
	public Mount mount;

	public List<int> TipsNum = new List<int>();					//打开的提示框
	public List<GameObject> mTSTIPSList = new List<GameObject>();
	public Dictionary<int, bool> mDisposeFlag = new Dictionary<int, bool>();	//待处理的活动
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
	public GameObject Windows;
	public Transform Windows_BG;
	public GameObject LeftTaskPanel;
	public GameObject mTaskTips;
	public GameObject JiaZai;		//进度轮

	// 界面之间的消息
	public void uiToui(Msgparam param)
	{
		switch(param.msgType)
		{
		default:
			Debug.Log("uiToui " + param.msgType);
			break;
		}
	}

	// 关闭该编号的界面（isClean：清理场景时为 true）；不改动 TipsNum
	public void ClosePanel(int id, bool isClean)
	{
		switch(id)
		{
		case OFFLINE: DestroyPanel(ref offLinePanel); break;
		case MOUNT: DestroyPanel(ref MountPanel); break;
		case ZHUANSHENGSHIZHE: DestroyPanel(ref ZhuanshengPanel); break;
		case SMELTERTIPS: DestroyPanel(ref smelterTipsPanel); break;
		case CONNECTAGAINTIPS: DestroyPanel(ref connectAgainTipsPanel); break;
		case SELECTCHAR: DestroyPanel(ref selectCharacterPanel); break;
		case CREATECHAR: DestroyPanel(ref createCharacterPanel); break;
		case FULI: DestroyPanel(ref fuliPanel); break;
		case FBCOUNT: DestroyPanel(ref fbcounttimePanel); break;
		case PKCOUNT: DestroyPanel(ref pkcounttimePanel); break;
		case ZYZPANEL: DestroyPanel(ref zyzPanel); break;
		case TEAMINVITE: DestroyPanel(ref teaminvitePanel); break;
		case TEAMREQ: DestroyPanel(ref teamreqPanel); break;
		case RCHDTIPS: DestroyPanel(ref RCHDtips); break;
		case GETSPIRITTIPS: DestroyPanel(ref getSpiritTipsPanel); break;
		case SPIRITTIPS: DestroyPanel(ref spiritTipsPanel); break;
		case BGPANEL: DestroyPanel(ref bgPanel); break;
		case LOGINPANEL: DestroyPanel(ref loginPanel); break;
		case NOTICE: DestroyPanel(ref noticePanel); break;
		case SELECTSERV: DestroyPanel(ref selectServerPanel); break;
		case REGISTER: DestroyPanel(ref registerPanel); break;
		case LOADING: DestroyPanel(ref loadingPanel); break;
		case NONETWORKTIPS: DestroyPanel(ref noNetworkTipsPanel); break;
		}
	}

	void DestroyPanel(ref GameObject panel)
	{
		Destroy(panel);
		panel = null;
	}

	// 关闭界面 panel，并清掉该编号的界面
	public void ClosePanelNormal(GameObject panel, int id)
	{
		Destroy(panel);
		ClosePanel(id, false);
	}

	// 收起游戏界面（isAnim：断网提示时为 true）
	void PanelOut(bool isAnim)
	{
		_GamePanelController.gameObject.SetActive(false);
		LeftTaskPanel.SetActive(false);
	}
}
