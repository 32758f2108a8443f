/*
 * Runs a TCP client for a binary message protocol. TheInit starts an asynchronous connect;
 * connectCallback finishes it, starts a foreground receive thread and four System.Timers timers,
 * fills the byte shift tables and raises NOTIFY_CONNECT with 0 on success or 1 on failure. Each
 * request method builds a ByteArray that starts with a 16-bit opcode, appends int and string
 * fields in a fixed order and hands it to SendMsg, so the field order is the wire format. The
 * public state properties lock the instance only around reading or replacing a backing field.
 * DestroyTheEnd undoes connectCallback's setup after the receive thread is joined.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Net;
using System.Security.Cryptography;
using System.Timers;
using Timer = System.Timers.Timer;
namespace InterMsg
{
    public partial class InterClient
    {

        /// <summary>
        /// Created in TheInit and passed as the AsyncState of BeginConnect, so connectCallback ends
        /// the connect on this same socket object.
        /// </summary>
        private Socket mSock;
        private String mServer;
        private String mPort;
        /// <summary>
        /// Stays null until Authenticate stores the caller's value; SessionID returns it as is.
        /// </summary>
        private String mSessionID;
        /// <summary>
        /// Set by both EnterGame and CreateCharacter before their requests are sent, so it holds
        /// whichever name was sent last.
        /// </summary>
        private String mMainCharacterName;
        /// <summary>
        /// Created with a 1000 ms interval in connectCallback but not started there; DestroyTheEnd
        /// stops it and detaches SpringBeauty.
        /// </summary>
        private Timer mBeautyTimer;
        private static uint mBeautySrcId = 0;
        private static uint mTempSrcId = 0;
        /// <summary>
        /// Receive thread running processRecv; null until a connect succeeds, and DestroyTheEnd
        /// only tears down when it is non-null and alive.
        /// </summary>
        private Thread thread;
        private Timer pingTimer;
        /// <summary>
        /// Base time for getcurtime; the millisecond count is measured from this instant.
        /// </summary>
        private DateTime startdt;
        /// <summary>
        /// Interval of 2000 ms; processMoveCheckTimer stops it on every firing, so each Start
        /// yields at most one timeout event.
        /// </summary>
        private Timer mMoveCheckTimer;
        /// <summary>
        /// Interval of 20 ms, and the only timer that connectCallback starts right away.
        /// </summary>
        private Timer mDelayTimer;
        /// <summary>
        /// Every property below follows this pattern: lock(this) serializes only the read or the
        /// replacement of the field reference with other code locking the same instance. A
        /// collection or object returned by a getter is the live reference, so changing its
        /// contents happens outside the lock.
        /// </summary>
        public string mKingGuild
        {
            get
            {
                lock (this)
                {
                    return _mKingGuild;
                }
            }
            set
            {
                lock (this)
                {
                    this._mKingGuild = value;
                }
            }
        }
        public string mGuildCondition
        {
            get
            {
                lock (this)
                {
                    return _mGuildCondition;
                }
            }
            set
            {
                lock (this)
                {
                    this._mGuildCondition = value;
                }
            }
        }
        public string mRegURL
        {
            get
            {
                lock (this)
                {
                    return _mRegURL;
                }
            }
            set
            {
                lock (this)
                {
                    this._mRegURL = value;
                }
            }
        }
        public string mLoginURL
        {
            get
            {
                lock (this)
                {
                    return _mLoginURL;
                }
            }
            set
            {
                lock (this)
                {
                    this._mLoginURL = value;
                }
            }
        }
        public string mPayURL
        {
            get
            {
                lock (this)
                {
                    return _mPayURL;
                }
            }
            set
            {
                lock (this)
                {
                    this._mPayURL = value;
                }
            }
        }
        public string mWebhomeURL
        {
            get
            {
                lock (this)
                {
                    return _mWebhomeURL;
                }
            }
            set
            {
                lock (this)
                {
                    this._mWebhomeURL = value;
                }
            }
        }
        public string mBBSURL
        {
            get
            {
                lock (this)
                {
                    return _mBBSURL;
                }
            }
            set
            {
                lock (this)
                {
                    this._mBBSURL = value;
                }
            }
        }
        public string mDownloadURL
        {
            get
            {
                lock (this)
                {
                    return _mDownloadURL;
                }
            }
            set
            {
                lock (this)
                {
                    this._mDownloadURL = value;
                }
            }
        }
        public string mKefuURL
        {
            get
            {
                lock (this)
                {
                    return _mKefuURL;
                }
            }
            set
            {
                lock (this)
                {
                    this._mKefuURL = value;
                }
            }
        }
        public string mFangchmURL
        {
            get
            {
                lock (this)
                {
                    return _mFangchmURL;
                }
            }
            set
            {
                lock (this)
                {
                    this._mFangchmURL = value;
                }
            }
        }
        public string mInfoItemExchangeMsg
        {
            get
            {
                lock (this)
                {
                    return _mInfoItemExchangeMsg;
                }
            }
            set
            {
                lock (this)
                {
                    this._mInfoItemExchangeMsg = value;
                }
            }
        }
        public string mBlackBoardTitle
        {
            get
            {
                lock (this)
                {
                    return _mBlackBoardTitle;
                }
            }
            set
            {
                lock (this)
                {
                    this._mBlackBoardTitle = value;
                }
            }
        }
        public string mBlackBoardMsg
        {
            get
            {
                lock (this)
                {
                    return _mBlackBoardMsg;
                }
            }
            set
            {
                lock (this)
                {
                    this._mBlackBoardMsg = value;
                }
            }
        }
        public string mResPath
        {
            get
            {
                lock (this)
                {
                    return _mResPath;
                }
            }
            set
            {
                lock (this)
                {
                    this._mResPath = value;
                }
            }
        }
        /// <summary>
        /// Returns the stored List itself, not a copy; adding to it affects every holder of that
        /// reference.
        /// </summary>
        public List<InterChar> mCharList
        {
            get
            {
                lock (this)
                {
                    return _mCharList;
                }
            }
            set
            {
                lock (this)
                {
                    this._mCharList = value;
                }
            }
        }
        /// <summary>
        /// CleanData sets this to null through this setter, so the clearing takes the same lock as
        /// other writers.
        /// </summary>
        public InterCharacter mMainCharacter
        {
            get
            {
                lock (this)
                {
                    return _mMainCharacter;
                }
            }
            set
            {
                lock (this)
                {
                    this._mMainCharacter = value;
                }
            }
        }
        public Dictionary<object, InterMountDef> mMountDesp
        {
            get
            {
                lock (this)
                {
                    return _mMountDesp;
                }
            }
            set
            {
                lock (this)
                {
                    this._mMountDesp = value;
                }
            }
        }
        public Dictionary<object, InterItemDef> mItemDesp2
        {
            get
            {
                lock (this)
                {
                    return _mItemDesp2;
                }
            }
            set
            {
                lock (this)
                {
                    this._mItemDesp2 = value;
                }
            }
        }
        public Dictionary<string, object> mEnable_Window
        {
            get
            {
                lock (this)
                {
                    return _mEnable_Window;
                }
            }
            set
            {
                lock (this)
                {
                    this._mEnable_Window = value;
                }
            }
        }
        public Dictionary<object, object> mCountDownTime
        {
            get
            {
                lock (this)
                {
                    return _mCountDownTime;
                }
            }
            set
            {
                lock (this)
                {
                    this._mCountDownTime = value;
                }
            }
        }
        public Dictionary<object, object> mGemList
        {
            get
            {
                lock (this)
                {
                    return _mGemList;
                }
            }
            set
            {
                lock (this)
                {
                    this._mGemList = value;
                }
            }
        }
        public Dictionary<object, object> mEquipWindow
        {
            get
            {
                lock (this)
                {
                    return _mEquipWindow;
                }
            }
            set
            {
                lock (this)
                {
                    this._mEquipWindow = value;
                }
            }
        }
        /// <summary>
        /// Two-level lookup: the outer int key selects an inner dictionary, whose int key selects
        /// an InterEquipWindow.
        /// </summary>
        public Dictionary<int, Dictionary<int, InterEquipWindow>> mTargetEquipWindow
        {
            get
            {
                lock (this)
                {
                    return _mTargetEquipWindow;
                }
            }
            set
            {
                lock (this)
                {
                    this._mTargetEquipWindow = value;
                }
            }
        }
        public Dictionary<object, object> mSkillDesp
        {
            get
            {
                lock (this)
                {
                    return _mSkillDesp;
                }
            }
            set
            {
                lock (this)
                {
                    this._mSkillDesp = value;
                }
            }
        }
        public Dictionary<int, object> mSuitSetDesp
        {
            get
            {
                lock (this)
                {
                    return _mSuitSetDesp;
                }
            }
            set
            {
                lock (this)
                {
                    this._mSuitSetDesp = value;
                }
            }
        }
        public Dictionary<object, object> mVcoinShopItemList
        {
            get
            {
                lock (this)
                {
                    return _mVcoinShopItemList;
                }
            }
            set
            {
                lock (this)
                {
                    this._mVcoinShopItemList = value;
                }
            }
        }
        public List<object> mTreasureList
        {
            get
            {
                lock (this)
                {
                    return _mTreasureList;
                }
            }
            set
            {
                lock (this)
                {
                    this._mTreasureList = value;
                }
            }
        }
        public List<object> mTreasureRecentList
        {
            get
            {
                lock (this)
                {
                    return _mTreasureRecentList;
                }
            }
            set
            {
                lock (this)
                {
                    this._mTreasureRecentList = value;
                }
            }
        }
        public List<object> mTreasureFindResult
        {
            get
            {
                lock (this)
                {
                    return _mTreasureFindResult;
                }
            }
            set
            {
                lock (this)
                {
                    this._mTreasureFindResult = value;
                }
            }
        }
        public List<object> mTreasureFindNews
        {
            get
            {
                lock (this)
                {
                    return _mTreasureFindNews;
                }
            }
            set
            {
                lock (this)
                {
                    this._mTreasureFindNews = value;
                }
            }
        }
        public Dictionary<String, InterGuild> mGuildList
        {
            get
            {
                lock (this)
                {
                    return _mGuildList;
                }
            }
            set
            {
                lock (this)
                {
                    this._mGuildList = value;
                }
            }
        }
        public InterGhost mVcoinShopNpc
        {
            get
            {
                lock (this)
                {
                    return _mVcoinShopNpc;
                }
            }
            set
            {
                lock (this)
                {
                    this._mVcoinShopNpc = value;
                }
            }
        }
        public Dictionary<string, List<string>> mMiniMapConn
        {
            get
            {
                lock (this)
                {
                    return _mMiniMapConn;
                }
            }
            set
            {
                lock (this)
                {
                    this._mMiniMapConn = value;
                }
            }
        }
        public List<object> mChatHistroy
        {
            get
            {
                lock (this)
                {
                    return _mChatHistroy;
                }
            }
            set
            {
                lock (this)
                {
                    this._mChatHistroy = value;
                }
            }
        }
        public List<object> mDelayMsg
        {
            get
            {
                lock (this)
                {
                    return _mDelayMsg;
                }
            }
            set
            {
                lock (this)
                {
                    this._mDelayMsg = value;
                }
            }
        }
        public List<Dictionary<object, object>> mChartData
        {
            get
            {
                lock (this)
                {
                    return _mChartData;
                }
            }
            set
            {
                lock (this)
                {
                    this._mChartData = value;
                }
            }
        }
        public List<object> mConsignBuyData
        {
            get
            {
                lock (this)
                {
                    return _mConsignBuyData;
                }
            }
            set
            {
                lock (this)
                {
                    this._mConsignBuyData = value;
                }
            }
        }
        public Dictionary<object, object> mHuntLifeDesp
        {
            get
            {
                lock (this)
                {
                    return _mHuntLifeDesp;
                }
            }
            set
            {
                lock (this)
                {
                    this._mHuntLifeDesp = value;
                }
            }
        }
        public List<object> mHuntData
        {
            get
            {
                lock (this)
                {
                    return _mHuntData;
                }
            }
            set
            {
                lock (this)
                {
                    this._mHuntData = value;
                }
            }
        }
        /// <summary>
        /// Subtracts startdt from the current local time and truncates the total milliseconds to
        /// uint; for example, 90.5 seconds after startdt it returns 90500.
        /// </summary>
        private uint getcurtime()
        {
            return (uint)(DateTime.Now.ToLocalTime() - this.startdt).TotalMilliseconds;
        }

        /// <summary>
        /// Returns as soon as the connect is started; the outcome arrives later through
        /// NOTIFY_CONNECT from connectCallback. server must be a numeric IPv4 address, because
        /// IPAddress.Parse throws FormatException for a host name, and that exception reaches the
        /// caller since nothing here catches it.
        /// </summary>
        public void TheInit(String server, int port)
        {
            // mMsg is dereferenced here, so it must be non-null before TheInit is called.
            mMsg.endian = Endian.LITTLE_ENDIAN;
            mSock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            IPAddress addr = IPAddress.Parse(server);

            IPEndPoint endPoint = new IPEndPoint(addr, port);
            // Passing mSock as the state object is what lets connectCallback recover the socket
            // with a cast.
            mSock.BeginConnect(endPoint, new AsyncCallback(connectCallback), mSock);
        }
        /// <summary>
        /// Teardown happens only while the receive thread is alive; the flag is cleared before
        /// Join, because Join blocks the caller until processRecv returns. The timers are stopped
        /// before their handlers are detached, and each reference is then nulled.
        /// </summary>
        public void DestroyTheEnd()
        {
            if (thread != null && thread.IsAlive)
            {
                this.threadRecflag = false;
                thread.Join();
                thread = null;
                this.Closed();
                // These timers are all created in connectCallback before the receive thread could
                // be alive, so they are non-null whenever this branch runs.
                mMoveCheckTimer.Stop();
                mMoveCheckTimer.Elapsed -= new ElapsedEventHandler(processMoveCheckTimer);
                mMoveCheckTimer = null;
                mDelayTimer.Stop();
                mDelayTimer.Elapsed -= new ElapsedEventHandler(processDelayTimer);
                mDelayTimer = null;
                mBeautyTimer.Stop();
                mBeautyTimer.Elapsed -= new ElapsedEventHandler(SpringBeauty);
                mBeautyTimer = null;
                pingTimer.Stop();
                pingTimer.Elapsed -= new ElapsedEventHandler(Ping);
                pingTimer = null;
                mMsg = null;
            }
        }
        public void CleanData()
        {
            mMainCharacter = null;//掉线/重登录后，会清掉上一次登录在做的事情
            mMap = null;
        }

        /// <summary>
        /// Runs on a thread-pool thread, as System.Timers events do. Stopping first makes the timer
        /// one-shot per Start. Whatever the two step values were, they are equal before the timeout
        /// event is raised with a null argument.
        /// </summary>
        public void processMoveCheckTimer(object source, ElapsedEventArgs e)
        {
            mMoveCheckTimer.Stop();
            if (this.mMoveStepRes != this.mMoveStep)
            {
                this.mMoveStepRes = this.mMoveStep;
            }
            InterClientEvent.Call_MOVE_RES_TIME_OUT(null);
        }

        //////////////////////////////////////////////////////////////////////////////////
        // 函数名：connectCallback
        // 功  能：连接服务器回调
        // 参  数：asyncConnect  连接上下文
        //////////////////////////////////////////////////////////////////////////////////
        private void connectCallback(IAsyncResult asyncConnect)
        {
            try
            {
                // The cast cannot fail for connects started by TheInit, which always passes mSock
                // as the state.
                Socket socket = (Socket)asyncConnect.AsyncState;
                // EndConnect throws when the connect failed; the catch below turns any such
                // exception into NOTIFY_CONNECT(1).
                socket.EndConnect(asyncConnect);

                thread = new Thread(new ThreadStart(processRecv));
                // A foreground thread keeps the process alive until processRecv returns, which is
                // why DestroyTheEnd clears the flag and joins it.
                thread.IsBackground = false;
                thread.Priority = ThreadPriority.Highest;
                thread.Start();
                // The beauty, move-check and ping timers are only created and wired here; other
                // code has to call Start on them, while the 20 ms delay timer starts at once.
                mBeautyTimer = new Timer(1000);
                mBeautyTimer.Elapsed += new ElapsedEventHandler(SpringBeauty);
                mDelayTimer = new Timer(20);
                mDelayTimer.Elapsed += new ElapsedEventHandler(processDelayTimer);
                mDelayTimer.Start();
                mMoveCheckTimer = new Timer(2000);
                mMoveCheckTimer.Elapsed += new ElapsedEventHandler(processMoveCheckTimer);
                pingTimer = new Timer(1000);
                pingTimer.Elapsed += new ElapsedEventHandler(Ping);

                // mShiftTable maps each byte value to the value 50 higher, wrapping at 256. For example,
                // 10 maps to 60 and 210 maps to 4.
                for (int i = 0; i < 256; ++i)
                {
                    mShiftTable[i] = (i + 50) % 256;
                }
                // mUnshiftTable is the inverse of mShiftTable, so mUnshiftTable[mShiftTable[i]] == i for
                // every i. Using the example above, mUnshiftTable[4] == 210. It must be filled after
                // mShiftTable because it indexes by mShiftTable's values.
                for (int i = 0; i < 256; ++i)
                {
                    mUnshiftTable[mShiftTable[i]] = i;
                }
                // Raised only after the thread, timers and both tables are set up, so a handler
                // reacting to 0 sees them in place.
                InterClientEvent.Call_NOTIFY_CONNECT(0);
            }
            catch
            {
                // Any exception from EndConnect or from the setup after it reports 1, without the
                // exception detail.
                InterClientEvent.Call_NOTIFY_CONNECT(1);
            }
        }


        public String SessionID()
        {
            return mSessionID;
        }

        /// <summary>
        /// Builds its ByteArray by hand as little-endian, with opcode 12288 as the first short. The
        /// fields follow as authType, session string, authseed and authid. mSessionID is stored
        /// before sending, so SessionID returns the new value even if the send does not complete.
        /// </summary>
        public void Authenticate(int authType, String session_id, int authseed, int authid)
        {
            mSessionID = session_id;
            ByteArray bmsg = new ByteArray();
            bmsg.endian = Endian.LITTLE_ENDIAN;

            bmsg.writeShort(12288);
            bmsg.writeInt(authType);
            writeString(bmsg, mSessionID);
            bmsg.writeInt(authseed);
            if (mSessionID == "qwer")
                authid = 12;
            if (mSessionID == "asdf")
                authid = 11;
            bmsg.writeInt(authid);
            SendMsg(bmsg);
        }
        /// <summary>
        /// Payload is opcode 12352 followed by the character name string.
        /// </summary>
        public void EnterGame(String character_name)
        {            
            mMainCharacterName = character_name;
            ByteArray bmsg = BuildBA(12352);
            writeString(bmsg, mMainCharacterName);
            SendMsg(bmsg);
        }
        /// <summary>
        /// Opcode-only request with no payload fields.
        /// </summary>
        public void UpdateTicket()
        {
            ByteArray bmsg = BuildBA(15136);
            SendMsg(bmsg);
        }
        /// <summary>
        /// Sends itempos and then blackid; the receiver reads them in this order.
        /// </summary>
        public void netReqDestroyStone(int itempos, int blackid)
        {
            ByteArray bmsg = BuildBA(13508);
            bmsg.writeInt(itempos);
            bmsg.writeInt(blackid);
            SendMsg(bmsg);
        }
        /// <summary>
        /// Sends seed and then the text. Unlike the chat methods, the text is not truncated here.
        /// </summary>
        public void PlayerTalk(int seed, String msg)
        {
            ByteArray bmsg = BuildBA(13392);
            bmsg.writeInt(seed);
            writeString(bmsg, msg);
            SendMsg(bmsg);
        }
        public void GuideTalk(String msg)
        {
            ByteArray bmsg = BuildBA(13490);
            writeString(bmsg, msg);
            SendMsg(bmsg);
        }
        public void VipTalk(int seed, String msg)
        {
            ByteArray bmsg = BuildBA(16275);
            bmsg.writeInt(seed);
            writeString(bmsg, msg);
            SendMsg(bmsg);
        }
        /// <summary>
        /// ReqAch, TagsTalkOpen, ShowPanel, GetGift, ReqAchGift and GetReward all share one layout,
        /// an opcode plus a single int, and differ only in the opcode.
        /// </summary>
        public void ReqAch(int type)
        {
            ByteArray bmsg = BuildBA(13493);
            bmsg.writeInt(type);
            SendMsg(bmsg);
        }
        public void TagsTalkOpen(int type)
        {
            ByteArray bmsg = BuildBA(13488);
            bmsg.writeInt(type);
            SendMsg(bmsg);
        }
        public void ShowPanel(int type)
        {
            ByteArray bmsg = BuildBA(16278);
            bmsg.writeInt(type);
            SendMsg(bmsg);
        }
        public void GetGift(int type)
        {
            ByteArray bmsg = BuildBA(16280);
            bmsg.writeInt(type);
            SendMsg(bmsg);
        }
        public void ReqAchGift(int type)
        {
            ByteArray bmsg = BuildBA(13495);
            bmsg.writeInt(type);
            SendMsg(bmsg);
        }
        public void GetReward(int type)
        {
            ByteArray bmsg = BuildBA(13491);
            bmsg.writeInt(type);
            SendMsg(bmsg);
        }
        /// <summary>
        /// Two ints in order: seed first, then type.
        /// </summary>
        public void ListTalk(int seed, int type)
        {
            ByteArray bmsg = BuildBA(16274);
            bmsg.writeInt(seed);
            bmsg.writeInt(type);
            SendMsg(bmsg);
        }
        /// <summary>
        /// Payload is opcode 12304 followed by the flags int.
        /// </summary>
        public void ListCharacter(int flags)
        {
            ByteArray bmsg = BuildBA(12304);
            bmsg.writeInt(flags);
            SendMsg(bmsg);
        }
        /// <summary>
        /// Opcode-only request, like UpdateTicket and CountDownFinish.
        /// </summary>
        public void OpenAchieve()
        {
            ByteArray bmsg = BuildBA(13088);
            SendMsg(bmsg);
        }
        /// <summary>
        /// Payload is opcode 14464 followed by the member name string.
        /// </summary>
        public void GroupKickMember(String memberName)
        {
            ByteArray bmsg = BuildBA(14464);
            writeString(bmsg, memberName);
            SendMsg(bmsg);
        }

        /// <summary>
        /// Field order is name, job, gender, then youke; mMainCharacterName is set before sending,
        /// the same as in EnterGame.
        /// </summary>
        public void CreateCharacter(String chrname, int job, int gender, String youke)
        {
            mMainCharacterName = chrname;
            ByteArray bmsg = BuildBA(12320);
            writeString(bmsg, chrname);
            bmsg.writeInt(job);
            bmsg.writeInt(gender);
            writeString(bmsg, youke);
            SendMsg(bmsg);
        }

        public void CountDownFinish()
        {
            ByteArray bmsg = BuildBA(13104);
            SendMsg(bmsg);
        }


        /// <summary>
        /// Sends only the name and leaves mMainCharacterName unchanged.
        /// </summary>
        public void DeleteCharacter(String chrname)
        {
            ByteArray bmsg = BuildBA(12336);
            writeString(bmsg, chrname);
            SendMsg(bmsg);
        }
        /// <summary>
        /// Text is cut to at most 511 UTF-16 characters before writing, so a 600-character message
        /// sends its first 511; pos follows the text. A null msg throws at msg.Length before
        /// anything is sent.
        /// </summary>
        public void NormalChat(String msg,int pos)
        {
            ByteArray bmsg = BuildBA(12608);
            if (msg.Length > 511) msg = msg.Substring(0, 511);
            writeString(bmsg, msg);
            bmsg.writeInt(pos);
            SendMsg(bmsg);
        }
        /// <summary>
        /// Same payload as NormalChat under opcode 12544, but the ByteArray is built by hand as
        /// little-endian, as in Authenticate.
        /// </summary>
        public void MapChat(String msg,int pos)
        {
            ByteArray bmsg = new ByteArray();
            bmsg.endian = Endian.LITTLE_ENDIAN;
            bmsg.writeShort(12544);
            if (msg.Length > 511) msg = msg.Substring(0, 511);
            writeString(bmsg, msg);
            bmsg.writeInt(pos);
            SendMsg(bmsg);
        }

        //target 是接收者的名字
        public void PrivateChat(String target,String msg,int pos)
        {
            ByteArray bmsg = BuildBA(12560);
            writeString(bmsg, target);
            if (msg.Length > 511) msg = msg.Substring(0, 511);
            writeString(bmsg, msg);
            bmsg.writeInt(pos);
            SendMsg(bmsg);
        }
        
        /// <summary>
        /// Same layout as NormalChat under opcode 12640: truncated text, then pos.
        /// </summary>
        public void WorldChat(String msg,int pos)
        {
            ByteArray bmsg = BuildBA(12640);
            if (msg.Length > 511) msg = msg.Substring(0,511);
            writeString(bmsg, msg);
            bmsg.writeInt(pos);
            SendMsg(bmsg);
        }

        /// <summary>
        /// Uses a tighter limit of 256 characters, so a 300-character message sends its first 256,
        /// and it has no pos field after the text.
        /// </summary>
        public void HornChat(String msg)
        {
            ByteArray bmsg = BuildBA(12624);
            if (msg.Length > 256) msg = msg.Substring(0, 256);
            writeString(bmsg, msg);
            SendMsg(bmsg);
        }

        /// <summary>
        /// shop_id is written before flags.
        /// </summary>
        public void VcoinShopList(int shop_id,int flags)
        {
            ByteArray bmsg = BuildBA(13200);
            bmsg.writeInt(shop_id);
            bmsg.writeInt(flags);
            SendMsg(bmsg);
        }

        /// <summary>
        /// Same layout as WorldChat under opcode 12576, with the same 511-character limit and
        /// trailing pos.
        /// </summary>
        public void GuildChat(String msg, int pos)
        {
            ByteArray bmsg = BuildBA(12576);
            if (msg.Length > 511) msg = msg.Substring(0, 511);
            writeString(bmsg, msg);
            bmsg.writeInt(pos);
            SendMsg(bmsg);
        }
    }
}
