/*
 * Keeps the client's shared state and the low-level socket helpers. A gift-list notification is
 * read from a ByteArray in a fixed order, each listed item is looked up, and the raw values are
 * passed on through InterClientEvent. Socket reads take only as many bytes as are already
 * buffered. When an asynchronous send fails, the callback raises a disconnect event and stops the
 * ping timer. Closing and sending share sendMutex, and the many fields below hold server settings,
 * status values, cached lists and the receive state that persist between messages.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Timers;

namespace InterMsg
{
    /// <summary>
    /// 通讯客户端
    /// </summary>
    public partial class InterClient
    {
        /// <summary>
        /// Handles one gift-list packet and raises NOTIFY_SHOW_GIFT_LIST with a dictionary built
        /// from the packet's fields. Each named item is looked up before the event fires.
        /// </summary>
        public void netNotifyShowGiftList(ByteArray msg)
        {
            Dictionary<object, object> lParam = new Dictionary<object, object>();
            // The reads must follow the packet layout: an int, then a string, then an int.
            // Changing their order would shift every later value.
            int type = msg.readInt();
            string itemNames = readString(msg);
            int stat = msg.readInt();
            // For example, "a,b" splits into two names and causes two lookups. An empty string
            // still yields one empty element, so GetItemDesp is called once with "".
            string[] names = itemNames.Split(new char[] { ',' });
            for(int i = 0; i < names.Length; ++ i)
            {
                GetItemDesp(0, names[i], 1);
            }
            // The handler gets the whole comma-joined string under "itemname", not the split
            // array. It reads the values under the keys "type", "itemname" and "stat".
            lParam.Add("type", type);
            lParam.Add("itemname", itemNames);
            lParam.Add("stat", stat);
            InterClientEvent.Call_NOTIFY_SHOW_GIFT_LIST(lParam);
        }

        /// <summary>
        /// Returns up to byteCount bytes. When fewer are buffered it returns only what is
        /// available, so the result may be shorter than asked and callers must check its length.
        /// A null socket gives an empty array.
        /// </summary>
        private byte[] readByteBySocket(Socket socket, int byteCount)
        {
            byte[] buffer;
            if (socket == null)
            {
                return new byte[0];
            }
            // For example, asking for 8 bytes when only 3 are buffered allocates a 3-byte buffer.
            // Sizing from Available keeps the read to data that has already arrived.
            if (socket.Available >= byteCount)
            {
                buffer = new byte[byteCount];
            }
            else
            {
                buffer = new byte[socket.Available];
            }
            socket.Receive(buffer);
            return buffer;
        }

        /// <summary>
        /// Completes a send started with this socket as its AsyncState. A cast or EndSend failure
        /// lands in the catch.
        /// </summary>
        private void sendCallback(IAsyncResult asyncSend)
        {
            try
            {
                Socket workingSocket = (Socket)asyncSend.AsyncState;
                int bytesSent = workingSocket.EndSend(asyncSend);
            }
            catch (Exception)
            {
                // Any exception is treated as a lost connection. The "sendCallback" tag is passed
                // to the disconnect handler, and pinging stops so no further pings are sent on the
                // dead socket.
                InterClientEvent.Call_NOTIFY_DISCONNECT("sendCallback");
                pingTimer.Stop();
            }
        }

        /// <summary>
        /// Holds sendMutex so a close cannot interleave with a send that takes the same mutex.
        /// mSock is closed, connected or not, and set to null, so later sends see no socket.
        /// </summary>
        public void Closed()
        {
            sendMutex.WaitOne();
            try
            {
                if (mSock != null)
                {
                    // If Close throws, the catch swallows the exception and the null assignment
                    // below is skipped, so mSock keeps its old reference.
                    mSock.Close();
                }

                mSock = null;
            }
            catch(Exception)
            {

            }
            // The release sits after the try/catch, so the mutex is freed even when Close throws.
            // Because the catch swallows every exception, control always reaches this line.
            sendMutex.ReleaseMutex();
        }

        //字段


        public Int32 mCharListChinaLimit = 0;
        public UInt32 mCharListChinaLimitTick = 0;
        public UInt32 mVcoinShopNpcID = 0;
        public Int32 mMoveStep = 0;
        public Int32 mMoveStepRes = 0;
        public Int32 mSteelEquipCostBase = 1000;
        public Int32 mSteelEquipCostMul = 2;
        public Int32 mMaxMagicAnti = 10;
        public Int32 mWalkSpeedWarriorClientParam = 3;
        public Int32 mStandRelivePrice = 100;
        public Int32 mChartOpenLimitLevel = 20;
        public Int32 mAddDepotPrice = 100;
        public Int32 mExchangeUpdProbBase = 50;
        public Int32 mExchangeUpdProbGap = 5;
        public Int32 mExchangeUpdDropMax = 3;
        public Int32 mExchangeUpdCostGM = 1000;
        public Int32 mExchangeUpdCostBV = 100;

        // 飞行石相关
        public Int32 mDirectFlyPrice = 10;
        public Int32 mFreeDirectFly = 0;
        public Int32 mWarState = 0;
        
        public Int32 mFreeReliveLevel = 0;

        public Int32 mChinaLimitLv = 0;
        public Int32 mChinaLimitTime = 0;
        public UInt32 mChinaLimitTimeTick = 0;
        public Int32 mOfflineTime = 0;
        public Int32 mOfflineTimeValide = 0;
        public Int32 mOfflineTimeValideMax = 0;
        public Int32 mOfflineExp = 0;
        public Int32 mOfflinePrice1 = 0;
        public Int32 mOfflinePrice2 = 0;
        public Int32 mOfflinePrice4 = 0;
        
        //祝福油相关
        public Int32 mDeleteExchangeUpdFromEquip = 0;
        public Int32 mDieDropBagProb = 0;
        public Int32 mDieDropLoadProb = 0;

        // 游戏防外挂机制
        public UInt32 mPingTick = 0;
        public UInt32 mPingTime = 0;
        public UInt32 mPingWatchDog = 0;

	    // 市场相关
	    public Int32 mProtectItemPrice = 100;
	    public Int32 mProtectItemProbMax = 100;
	    public Int32 mProtectItemProb = 30;
	    public Int32 mProtectItemAdd = 3;

	    public Int32 mSkillSendTag = 100;        
	    public Int32 mUseItemSendTag = 100;

	    public Int32 mPlayerNameHeight = 80;
	    public Int32 mNpcNameHeight = 80;

        /// <summary>
        /// These strings start as "" rather than null, so reading one before it is set gives an
        /// empty string.
        /// </summary>
        private String _mKingGuild = "";
        private String _mGuildCondition = "";
	    private String _mRegURL = "";
	    private String _mLoginURL = "";
        private String _mPayURL = "";
        private String _mWebhomeURL = "";
	    private String _mBBSURL = "";
        private String _mDownloadURL = "";
        private String _mKefuURL = "";
        private String _mFangchmURL = "";
        private String _mResPath = "";

	    /// <summary>
	    /// The map object is created with the client, so mMap is never null unless it is
	    /// reassigned.
	    /// </summary>
	    public InterMap mMap = new InterMap();

        private String _mInfoItemExchangeMsg = "";
        public Int32 mInfoItemExchangeResult = 0;
        public Int32 mInfoItemExchangePos = 0;
        public Int32 mInfoItemExchangeTypeID = 0;

        public Int32 mBlackBoardFlags = 0;
        private String _mBlackBoardTitle = "";
        private String _mBlackBoardMsg = "";

        public Int32 mStatusQiseshendanAC = 0;
        public Int32 mStatusQiseshendanACMax = 0;
        public Int32 mStatusQiseshendanMAC = 0;
        public Int32 mStatusQiseshendanMACMax = 0;
        public Int32 mStatusQiseshendanDC = 0;
        public Int32 mStatusQiseshendanDCMax = 0;
        public Int32 mStatusQiseshendanMC = 0;
        public Int32 mStatusQiseshendanMCMax = 0;
        public Int32 mStatusQiseshendanSC = 0;
        public Int32 mStatusQiseshendanSCMax = 0;
        public Int32 mStatusQiseshendanHpmaxBase = 0;
        public Int32 mStatusQiseshendanHpmaxGap = 0;
        public Int32 mStatusQiseshendanMpmaxBase = 0;
        public Int32 mStatusQiseshendanMpmaxGap = 0;

        public Int32 mStatusYuanshenhutiAC = 0;
        public Int32 mStatusYuanshenhutiACMax = 0;
        public Int32 mStatusYuanshenhutiMAC = 0;
        public Int32 mStatusYuanshenhutiMACMax = 0;
        public Int32 mStatusYuanshenhutiDC = 0;
        public Int32 mStatusYuanshenhutiDCMax = 0;
        public Int32 mStatusYuanshenhutiMC = 0;
        public Int32 mStatusYuanshenhutiMCMax = 0;
        public Int32 mStatusYuanshenhutiSC = 0;
        public Int32 mStatusYuanshenhutiSCMax = 0;
        
        public Int32 mStatusVipAC = 0;
        public Int32 mStatusVipACMax = 0;
        public Int32 mStatusVipMAC = 0;
        public Int32 mStatusVipMACMax = 0;
        public Int32 mStatusVipDC = 0;
        public Int32 mStatusVipDCMax = 0;
        public Int32 mStatusVipMC = 0;
        public Int32 mStatusVipMCMax = 0;
        public Int32 mStatusVipSC = 0;
        public Int32 mStatusVipSCMax = 0;
        public Int32 mStatusVipHp = 0;

        public Int32 mStatusBaqihutiAC = 0;
        public Int32 mStatusBaqihutiACMax = 0;
        public Int32 mStatusBaqihutiMAC = 0;
        public Int32 mStatusBaqihutiMACMax = 0;
        public Int32 mStatusBaqihutiDC = 0;
        public Int32 mStatusBaqihutiDCMax = 0;
        public Int32 mStatusBaqihutiMC = 0;
        public Int32 mStatusBaqihutiMCMax = 0;
        public Int32 mStatusBaqihutiSC = 0;
        public Int32 mStatusBaqihutiSCMax = 0;

        private InterCharacter _mMainCharacter = new InterCharacter();
        /// <summary>
        /// Dictionaries keyed by object compare boxed keys with Equals. An Int32 1 and an Int64 1
        /// are therefore different keys, and callers must use the same key type for storing and
        /// looking up.
        /// </summary>
        private Dictionary<object, InterItemDef> _mItemDesp2 = new Dictionary<object, InterItemDef>();

        private Dictionary<object, InterMountDef> _mMountDesp = new Dictionary<object, InterMountDef>();
        private Dictionary<object, object> _mGemList = new Dictionary<object, object>();
        private Dictionary<object, object> _mEquipWindow = new Dictionary<object, object>();
        /// <summary>
        /// Outer key maps to an inner dictionary of InterEquipWindow entries keyed by Int32. Both
        /// levels are needed to reach one entry.
        /// </summary>
        private Dictionary<Int32, Dictionary<Int32, InterEquipWindow>> _mTargetEquipWindow = new Dictionary<Int32, Dictionary<Int32, InterEquipWindow>>();
        private Dictionary<object, object> _mSkillDesp = new Dictionary<object, object>();
        private Dictionary<Int32, object> _mSuitSetDesp = new Dictionary<Int32,object>();
        private Dictionary<object, object> _mVcoinShopItemList = new Dictionary<object, object>();

        /// <summary>
        /// String keys use the default ordinal, case-sensitive comparison.
        /// </summary>
        private Dictionary<String, object> _mEnable_Window = new Dictionary<String, object>();

        private List<InterChar> _mCharList = new List<InterChar>();                            // 玩家的角色列表
        private Dictionary<object, object> _mCountDownTime = new Dictionary<object, object>();

	    private List<object> _mTreasureList = new List<object>();
	    private List<object> _mTreasureRecentList = new List<object>();
	    private List<object> _mTreasureFindResult = new List<object>();
	    private List<object> _mTreasureFindNews = new List<object>();

        private Dictionary<String, InterGuild> _mGuildList = new Dictionary<string, InterGuild>();

	    // 市场相关
	    private InterGhost _mVcoinShopNpc = new InterGhost();       // 材料商

	    private Dictionary<String, List<String>> _mMiniMapConn = new Dictionary<String, List<String>>();

	    // 聊天记录
	    private List<object> _mChatHistroy = new List<object>();
	    private List<object> _mDelayMsg = new List<object>();

	    // 排行榜
	    private List<Dictionary<object, object>> _mChartData = new List<Dictionary<object, object>>();

	    // 搜索寄卖
	    private List<object> _mConsignBuyData = new List<object>();

	    private Dictionary<object, object> _mHuntLifeDesp = new Dictionary<object, object>();
	    private List<object> _mHuntData = new List<object>();

	    public  Int32 mChartType = 0;
	    public  Int32 mChartPage = 0;
	    public  Int32 mConsignBuyType = 0;
	    public  Int32 mConsignBuyPage = 0;

	    public  Int32 mHuntType = 0;
	    /// <summary>
	    /// Hunt paging starts at 1, while the chart and consign pages above start at 0.
	    /// </summary>
	    public  Int32 mHuntPage = 1;
	    public  Int32 mCurHuntPage = 1;

	    public  Int32 mFreeHuntTimes = 0;
	    public  Int32 mHuntLifeTimes = 0;
	    public  Int32 mHuntBuyTimes = 0;
	    public  Int32 mLightHuntTimes = 0;

	    public  Int32 mProsperity = 0;
        public Int32 mProsperityNext = 0;

	    /// <summary>
	    /// There is one slot for each byte value 0 to 255. Both tables start as all zeros.
	    /// </summary>
	    private int[] mShiftTable = new int[256];
	    private int[] mUnshiftTable = new int[256];

        /// <summary>
        /// Receive-side state kept between socket reads: a flag, a length and a ByteArray buffer.
        /// They start as false, 0 and empty, and as instance fields they persist from one read to
        /// the next.
        /// </summary>
        Boolean mMsgLengthReaded = false;
        Int32 mMsgLength = 0;
        ByteArray mMsg = new ByteArray();

        Int32 mLastCommand = 0;

        /// <summary>
        /// Starts true.
        /// </summary>
        private Boolean threadRecflag = true;

        public Int32 StrengthenNum = 0;


        /// <summary>
        /// Three public nested tables with Int32 keys at both levels and Int32 values. They start
        /// empty and are created with the client.
        /// </summary>
        public Dictionary<Int32, Dictionary<Int32, Int32>> SoldiersStrengthen = new Dictionary<Int32, Dictionary<Int32, Int32>>();
        public Dictionary<Int32, Dictionary<Int32, Int32>> MasterStrengthen = new Dictionary<Int32, Dictionary<Int32, Int32>>();
        public Dictionary<Int32, Dictionary<Int32, Int32>> PriestsStrengthen = new Dictionary<Int32, Dictionary<Int32, Int32>>();

        /// <summary>
        /// These fields are static, so they are shared by every InterClient instance in the
        /// process, not kept per connection.
        /// </summary>
        private static Int32 mBeautyFlag = 0;     // 美颜的状态
        private static Int32 mOldCloth = 0;
        private static Int32 mOldWeapon = 0;
        private static Int32 mOldTexiao = 0;
        private static Int32 mOldEquipef = 0;
        
        /// <summary>
        /// Static and not readonly, so any code in the class can change it for all instances.
        /// </summary>
        private static Int32 HEAD_Length = 4;
	    
        /// <summary>
        /// An unnamed Mutex is local to this process and owned by a thread. ReleaseMutex must be
        /// called on the thread that called WaitOne, or it throws ApplicationException. Each
        /// WaitOne needs exactly one matching release.
        /// </summary>
        private Mutex sendMutex = new Mutex();
    }
}
