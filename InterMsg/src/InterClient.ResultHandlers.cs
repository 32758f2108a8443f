/*
 * Decodes server messages for the client. Each handler reads its fields from a ByteArray in a
 * fixed order that must match how the server wrote them. A handler then either raises an
 * InterClientEvent.Call_* event, with a dictionary, an int, a string or null as payload, or stores
 * the values in InterClient fields. Some handlers do both, and for a null payload the listeners
 * read the fields. Shared state such as mMainCharacter collections, mMap.mGhosts, mMap.mMiniGhosts
 * and mItemDesp2 is changed under a lock on that collection. netNotifyPlayerChange and the
 * SpringBeauty timer callback together swap a player's look for a while and then restore it.
 */
using System;
using System.Collections.Generic;

using System.Net.Sockets;


using System.Timers;

namespace InterMsg
{
    public partial class InterClient
    {
        #region 网络数据处理函数

        /// <summary>
        /// The fields come in the order level, nextreq, levelreq, then desp. The three ints are
        /// read through the mMsg field, and only desp is read through readString(msg).
        /// </summary>
        public void netNotifyVipInfo(ByteArray msg)
        {
            Dictionary<object, object> data = new Dictionary<object, object>();
            data.Add("level", mMsg.readInt());
            data.Add("nextreq", mMsg.readInt());
            data.Add("levelreq", mMsg.readInt());
            data.Add("desp", readString(msg));
            InterClientEvent.Call_NOTIFY_VIP_INFO(data);
        }

        /// <summary>
        /// The payload is a one-entry dictionary whose "draw" value is a single int read from msg.
        /// </summary>
        public void netNotifyVipDrawStatus(ByteArray msg)
        {
            Dictionary<object, object> data = new Dictionary<object, object>();
            data.Add("draw", msg.readInt());
            InterClientEvent.Call_NOTIFY_VIPDRAW_STATUS(data);
        }

        /// <summary>
        /// A single int is read through mMsg and passed under the key "level".
        /// </summary>
        public void netNotifyIfVip(ByteArray msg)
        {
            Dictionary<object, object> data = new Dictionary<object, object>();
            data.Add("level", mMsg.readInt());
            InterClientEvent.Call_NOTIFY_IF_VIP(data);
        }

        /// <summary>
        /// A single int is read through mMsg and passed under "havevipprop" to the
        /// NOTIFY_HAVE_VIP_PROPS event.
        /// </summary>
        public void netNotifyHaveNoVipProps(ByteArray msg)
        {
            Dictionary<object, object> data = new Dictionary<object, object>();
            data.Add("havevipprop", mMsg.readInt());
            InterClientEvent.Call_NOTIFY_HAVE_VIP_PROPS(data);
        }

        public void netNotifyGotoEnd(ByteArray msg)
        {
            String data = readString(msg);
        }

        /// <summary>
        /// The value is only stored in mFreeDirectFly and no event is raised, so other code has to
        /// read the field itself.
        /// </summary>
        public void netNotifyFreeDirectFly(ByteArray msg)
        {
            mFreeDirectFly = msg.readInt();
        }
        /// <summary>
        /// Two ints are read through mMsg in the order aid, then ap.
        /// </summary>
        public void netNotifyAchieveDone(ByteArray msg)
        {
            Dictionary<object, object> data = new Dictionary<object, object>();
            data.Add("aid", mMsg.readInt());
            data.Add("ap", mMsg.readInt());
            InterClientEvent.Call_NOTIFY_ACHIEVE_DONE(data);
        }

        /// <summary>
        /// The whole payload is one string, passed to listeners as it is.
        /// </summary>
        public void netNotifyListTalkList(ByteArray msg)
        {
            String data = readString(msg);
            InterClientEvent.Call_NOTIFY_LIST_TALK_LIST(data);
        }
        public void netNotifyListTalkContent(ByteArray msg)
        {
            String data = readString(msg);
            InterClientEvent.Call_NOTIFY_LIST_TALK_CONTENT(data);
        }
        /// <summary>
        /// The string "m" comes before the int "seed" here, and seed is read through mMsg.
        /// </summary>
        public void netNotifyListTalkTitle(ByteArray msg)
        {
            Dictionary<object, object> data = new Dictionary<object, object>();
            data.Add("m", readString(msg));
            data.Add("seed", mMsg.readInt());
            InterClientEvent.Call_NOTIFY_LIST_TALK_TITLE(data);
        }

        /// <summary>
        /// The wire holds target_id and seed, then six (id, upd) pairs, then an info string.
        /// </summary>
        public void netNotifyGuiShowMergeEquip(ByteArray msg)
        {
            Dictionary<object, object> data = new Dictionary<object, object>();
            data.Add("target_id", msg.readInt());
            data.Add("seed", mMsg.readInt());

            System.Collections.Generic.List<object> need_id = new System.Collections.Generic.List<object>();
            System.Collections.Generic.List<object> need_upd = new System.Collections.Generic.List<object>();
            // The count of six is fixed and not sent. The pairs are interleaved on the wire and
            // split into two parallel lists, so index i in need_id belongs with index i in
            // need_upd. For example, id0,upd0,id1,upd1,… becomes need_id=[id0,id1,…] and
            // need_upd=[upd0,upd1,…].
            for (int i = 0; i < 6; ++i)
            {
                need_id.Add(msg.readInt());
                need_upd.Add(msg.readInt());
            }
            data.Add("need_id", need_id);
            data.Add("need_upd", need_upd);

            data.Add("info", readString(msg));
            InterClientEvent.Call_GUI_SHOW_MERGE_EQUIP(data);
        }

        /// <summary>
        /// The order is window, txt, xx, yy, goodname, with two strings around three ints.
        /// </summary>
        public void netNotifyHighFocus(ByteArray msg)
        {
            Dictionary<object, object> data = new Dictionary<object, object>();
            data.Add("window", msg.readInt());
            data.Add("txt", readString(msg));
            data.Add("xx", msg.readInt());
            data.Add("yy", msg.readInt());
            data.Add("goodname", readString(msg));
            InterClientEvent.Call_NOTIFY_HIGH_FOCUS(data);
        }

        /// <summary>
        /// The single int result is passed straight through as the event payload.
        /// </summary>
        public void netResProtectItem(ByteArray msg)
        {
            int data = msg.readInt();
            InterClientEvent.Call_RES_PROTECT_ITEM(data);
        }

        /// <summary>
        /// Reads one add-on record of 36 ints and attaches it to the matching entry in mItemDesp2.
        /// No event is raised.
        /// </summary>
        public void netNotifyItemPlusDesp(ByteArray msg)
        {
            int recycle_rank;
            int mItemTypeID;
            int mNeedType;
            int mNeedParam1;
            int mNeedParam2;
            int mNeedParam3;
            int mNeedParam4;
            int mNeedParam5;
            int mAC;
            int mACMax;
            int mMAC;
            int mMACMax;
            int mDC;
            int mDCMax;
            int mMC;
            int mMCMax;
            int mSC;
            int mSCMax;
            int mLuck;
            int mCurse;
            int Accuracy;
            int Dodge;
            int mCriteRate;
            int AntiMagic;
            int AntiPosion;
            int HpRecover;
            int MpRecover;
            int PosionRecover;
            int XixueProb;
            int XixuePres;
            int FantanProb;
            int FantanPres;
            int MaxHP;
            int MaxMP;
            int MaxHPPres;
            int MaxMPPres;

            // All 36 ints are read before the lookup, so the whole record is used up from msg even
            // when the item type is unknown and the values are thrown away.
            recycle_rank = msg.readInt();
            mItemTypeID = msg.readInt();
            mNeedType = msg.readInt();
            mNeedParam1 = msg.readInt();
            mNeedParam2 = msg.readInt();
            mNeedParam3 = msg.readInt();
            mNeedParam4 = msg.readInt();
            mNeedParam5 = msg.readInt();
            mAC = msg.readInt();
            mACMax = msg.readInt();
            mMAC = msg.readInt();
            mMACMax = msg.readInt();
            mDC = msg.readInt();
            mDCMax = msg.readInt();
            mMC = msg.readInt();
            mMCMax = msg.readInt();
            mSC = msg.readInt();
            mSCMax = msg.readInt();
            mLuck = msg.readInt();
            mCurse = msg.readInt();
            Accuracy = msg.readInt();
            Dodge = msg.readInt();
            mCriteRate = msg.readInt();
            AntiMagic = msg.readInt();
            AntiPosion = msg.readInt();
            HpRecover = msg.readInt();
            MpRecover = msg.readInt();
            PosionRecover = msg.readInt();
            XixueProb = msg.readInt();
            XixuePres = msg.readInt();
            FantanProb = msg.readInt();
            FantanPres = msg.readInt();
            MaxHP = msg.readInt();
            MaxMP = msg.readInt();
            MaxHPPres = msg.readInt();
            MaxMPPres = msg.readInt();

            InterItemDef itemdef;
            // The lock on mItemDesp2 makes the lookup and the append to mPlusA one step for any
            // other code that locks the same dictionary.
            lock (mItemDesp2)
            {
                // If the type id is not in mItemDesp2, or its entry is null, the record is dropped
                // without any notice.
                if (mItemDesp2.ContainsKey(mItemTypeID))
                {
                    itemdef = mItemDesp2[mItemTypeID];
                    if (itemdef != null)
                    {
                        InterItemPlusDef plusDef = new InterItemPlusDef();

                        // The first int on the wire, recycle_rank, is stored in the mItemPlusDef
                        // field.
                        plusDef.mItemPlusDef = recycle_rank;
                        plusDef.mItemTypeID = mItemTypeID;
                        plusDef.mNeedType = mNeedType;
                        plusDef.mNeedParam1 = mNeedParam1;
                        plusDef.mNeedParam2 = mNeedParam2;
                        plusDef.mNeedParam3 = mNeedParam3;
                        plusDef.mNeedParam4 = mNeedParam4;
                        plusDef.mNeedParam5 = mNeedParam5;

                        plusDef.mAC = mAC;
                        plusDef.mACMax = mACMax;
                        plusDef.mMAC = mMAC;
                        plusDef.mMACMax = mMACMax;
                        plusDef.mDC = mDC;
                        plusDef.mDCMax = mDCMax;
                        plusDef.mMC = mMC;
                        plusDef.mMCMax = mMCMax;
                        plusDef.mSC = mSC;
                        plusDef.mSCMax = mSCMax;
                        plusDef.mLuck = mLuck;
                        plusDef.mCurse = mCurse;
                        plusDef.Accuracy = Accuracy;
                        plusDef.Dodge = Dodge;
                        plusDef.mCriteRate = mCriteRate;
                        plusDef.AntiMagic = AntiMagic;
                        plusDef.AntiPosion = AntiPosion;
                        plusDef.HpRecover = HpRecover;
                        plusDef.MpRecover = MpRecover;
                        plusDef.PosionRecover = PosionRecover;
                        plusDef.XixueProb = XixueProb;
                        plusDef.XixuePres = XixuePres;
                        plusDef.FantanProb = FantanProb;
                        plusDef.FantanPres = FantanPres;
                        plusDef.MaxHP = MaxHP;
                        plusDef.MaxMP = MaxMP;
                        plusDef.MaxHPPres = MaxHPPres;
                        plusDef.MaxMPPres = MaxMPPres;

                        // Each message appends a new entry. Repeated messages for the same type id
                        // pile up in mPlusA and nothing is replaced.
                        itemdef.mPlusA.Add(plusDef);
                    }
                }
            }
        }

        /// <summary>
        /// The header is type, offset, count, and type picks which list the count records fill.
        /// Types 1 to 4 read (type_id, name, color) records. Type 5 reads (type_id, name, position)
        /// records and removes inventory items. For any other type only the header is read.
        /// </summary>
        public void netNotifyTreasuresList(ByteArray msg)
        {
            int type = msg.readInt();
            int offset = msg.readInt();
            int count = msg.readInt();

            int i = 0;
            Dictionary<object, object> data = new Dictionary<object, object>();
            if (1 == type)///search for
            {
                // For type 1 the old list is cleared before it is replaced, so code still holding
                // the old mTreasureFindResult reference sees it empty. Types 2 to 4 only swap the
                // reference and leave the old list as it was.
                mTreasureFindResult.Clear();
                mTreasureFindResult = null;
                mTreasureFindResult = new List<object>();

                for (i = 0; i < count; ++i)
                {
                    data = new Dictionary<object, object>();
                    data.Add("type_id", msg.readInt());
                    data.Add("treasure_name", readString(msg));
                    data.Add("treasure_color", msg.readInt());
                    mTreasureFindResult.Add(data);
                }

            }
            else if (2 == type)///my collect
            {
                // Type 2 replaces mTreasureList with a new list, and no event is raised for it.
                mTreasureList = null;
                mTreasureList = new List<object>();

                for (i = 0; i < count; ++i)
                {
                    data = new Dictionary<object, object>();
                    data.Add("type_id", msg.readInt());
                    data.Add("treasure_name", readString(msg));
                    data.Add("treasure_color", msg.readInt());
                    mTreasureList.Add(data);
                }
            }
            else if (3 == type)///recent
            {
                // Type 3 replaces mTreasureRecentList in the same way, again with no event.
                mTreasureRecentList = null;
                mTreasureRecentList = new List<object>();

                for (i = 0; i < count; ++i)
                {
                    data = new Dictionary<object, object>();
                    data.Add("type_id", msg.readInt());
                    data.Add("treasure_name", readString(msg));
                    data.Add("treasure_color", msg.readInt());
                    mTreasureRecentList.Add(data);
                }
            }
            else if (4 == type)///find news
            {
                mTreasureFindNews = null;
                mTreasureFindNews = new List<object>();

                for (i = 0; i < count; ++i)
                {
                    data = new Dictionary<object, object>();
                    data.Add("type_id", msg.readInt());
                    data.Add("treasure_name", readString(msg));
                    data.Add("treasure_color", msg.readInt());
                    mTreasureFindNews.Add(data);
                }
                // Of types 1 to 4, only type 4 raises an event. Its payload is null and listeners
                // read mTreasureFindNews.
                InterClientEvent.Call_NOTIFY_TREASURE_FIND_NEWS(null);
            }
            else if (5 == type)///depot update
            {
                // For each record, the item at the given position is removed from
                // mMainCharacter.mItems if it is there. type_id and the name are read only to move
                // past them in the stream.
                for (i = 0; i < count; ++i)
                {
                    data = new Dictionary<object, object>();
                    data.Add("type_id", msg.readInt());
                    data.Add("treasure_name", readString(msg));
                    data.Add("position", msg.readInt());
                    // The lock is taken again for each record, not once for the whole batch.
                    lock (mMainCharacter.mItems)
                    {
                        if (mMainCharacter.mItems.ContainsKey(data["position"]))
                        {
                            mMainCharacter.mItems.Remove(data["position"]);
                        }
                    }
                }
                // One event follows all the removals, with a null payload.
                InterClientEvent.Call_NOTIFY_TREASURE_DEPOT_UPDATE(null);
            }
            else
            {
            }
        }

        /// <summary>
        /// The fields are flags, title, then text. They are stored before the null-payload event so
        /// that listeners can read mBlackBoardFlags, mBlackBoardTitle and mBlackBoardMsg.
        /// </summary>
        public void netNotifyBlackBoard(ByteArray msg)
        {
            int flags = msg.readInt();
            String title = readString(msg);
            String text = readString(msg);

            mBlackBoardFlags = flags;
            mBlackBoardTitle = title;
            mBlackBoardMsg = text;

            InterClientEvent.Call_BLACK_BOARD_NOTIFY(null);
        }

        /// <summary>
        /// Keeps mMainCharacter.mFriends, keyed by name, up to date. A negative titleid means the
        /// friend is removed, and a value of 0 or more adds or updates the entry. For example,
        /// titleid -1 for a listed name removes it, while -1 for an unknown name does nothing. This
        /// handler raises no event; netNotifyFriendFresh raises RES_FRIEND_FRESH.
        /// </summary>
        public void netNotifyFriendChange(ByteArray msg)
        {
            String name = readString(msg);
            int titleid = msg.readInt();
            int online = msg.readInt();
            int job = msg.readInt();
            int level = msg.readInt();
            int rebirth = msg.readInt();

            lock (mMainCharacter.mFriends)
            {
                if (mMainCharacter.mFriends.ContainsKey(name))
                {
                    if (titleid < 0) // remove it after we recieve a remove type
                    {
                        mMainCharacter.mFriends.Remove(name);
                    }
                    else
                    {
                        Dictionary<object, object> fri = (Dictionary<object, object>)mMainCharacter.mFriends[name];

                        fri["title"] = titleid;
                        fri["online_state"] = online;
                        fri["job"] = job;
                        fri["level"] = level;
                        fri["rebornlevel"] = rebirth;
                    }
                }
                else
                {
                    if (titleid > -1) // skip it for remove reason
                    {
                        Dictionary<object, object> fri = new Dictionary<object, object>();

                        fri.Add("name", name);
                        fri.Add("title", titleid);
                        fri.Add("online_state", online);
                        fri.Add("job", job);
                        fri.Add("level", level);
                        fri.Add("rebornlevel", rebirth);
                        mMainCharacter.mFriends[name] = fri;
                    }
                }
            }
        }

        /// <summary>
        /// No fields are read; this only signals listeners to re-read the friend data.
        /// </summary>
        public void netNotifyFriendFresh(ByteArray msg)
        {
            InterClientEvent.Call_RES_FRIEND_FRESH(null);
        }

        /// <summary>
        /// The int panel type is passed as the payload.
        /// </summary>
        public void netNotifyGuiOpenPanel(ByteArray msg)
        {
            int type = msg.readInt();

            InterClientEvent.Call_NOTIFY_GUI_OPEN_PANEL(type);
        }

        public void netResMapChat(ByteArray msg)
        {
            String data = readString(msg);
            InterClientEvent.Call_RES_MAP_CHAT(data);
        }
        /// <summary>
        /// targetname is read before msg, and both are strings.
        /// </summary>
        public void netResPrivateChat(ByteArray msg)
        {
            Dictionary<object, object> data = new Dictionary<object, object>();
            data.Add("targetname", readString(msg));
            data.Add("msg", readString(msg));
            InterClientEvent.Call_RES_PRIVATE_CHAT(data);
        }
        public void netResGroupChat(ByteArray msg)
        {
            String data = readString(msg);
            InterClientEvent.Call_RES_GROUP_CHAT(data);
        }
        public void netResGuildChat(ByteArray msg)
        {
            String data = readString(msg);
            InterClientEvent.Call_RES_GUILD_CHAT(data);
        }
        public void netResNormalChat(ByteArray msg)
        {
            String data = readString(msg);
            InterClientEvent.Call_RES_NORMAL_CHAT(data);
        }
        /// <summary>
        /// The single int from msg becomes the RES_UPGRADE_NOGOLD payload.
        /// </summary>
        public void netResUpgradeNoGold(ByteArray msg)
        {
            int data = msg.readInt();
            InterClientEvent.Call_RES_UPGRADE_NOGOLD(data);
        }
        public void netResWorldChat(ByteArray msg)
        {
            String data = readString(msg);
            InterClientEvent.Call_RES_WORLD_CHAT(data);
        }
        public void netResHornChat(ByteArray msg)
        {
            String data = readString(msg);
            InterClientEvent.Call_RES_HORN_CHAT(data);
        }
        /// <summary>
        /// Two ints are stored, the current value and then the next value, before a null-payload
        /// event.
        /// </summary>
        public void netNotifyProsperityChange(ByteArray msg)
        {
            mProsperity = msg.readInt();
            mProsperityNext = msg.readInt();
            InterClientEvent.Call_PROSPERITY_CHANGE(null);
        }

        /// <summary>
        /// pos, type_id, ret and msg are passed in the dictionary and also copied to the
        /// mInfoItemExchange* fields. This keeps the last result readable after the event. The
        /// casts only unbox the values added just above.
        /// </summary>
        public void netResInfoItemExchange(ByteArray msg)
        {
            Dictionary<object, object> data = new Dictionary<object, object>();
            data.Add("pos", msg.readInt());
            data.Add("type_id", msg.readInt());
            data.Add("ret", msg.readInt());
            data.Add("msg", readString(msg));
            mInfoItemExchangeResult = (int)data["ret"];
            mInfoItemExchangePos = (int)data["pos"];
            mInfoItemExchangeMsg = (String)data["msg"];
            mInfoItemExchangeTypeID = (int)data["type_id"];
            InterClientEvent.Call_RES_INFO_ITEM_EXCHANGE(data);
        }
        /// <summary>
        /// This has the same first three fields as netResInfoItemExchange, with no message string
        /// and no cached fields.
        /// </summary>
        public void netResItemExchange(ByteArray msg)
        {
            Dictionary<object, object> data = new Dictionary<object, object>();
            data.Add("pos", msg.readInt());
            data.Add("type_id", msg.readInt());
            data.Add("ret", msg.readInt());
            InterClientEvent.Call_RES_ITEM_EXCHANGE(data);
        }
        /// <summary>
        /// The header is type, page, count, followed by count rows. The header type and page are
        /// copied into every row as DDType and DDPage. When count is 0, mChartData becomes an empty
        /// list and the event still fires.
        /// </summary>
        public void netResGetChartInfo(ByteArray msg)
        {
            int type = msg.readInt();
            int page = msg.readInt();
            int count = msg.readInt();
            List<Dictionary<object, object>> data = new List<Dictionary<object, object>>();
            for (int i = 0; i < count; ++i)
            {
                Dictionary<object, object> item = new Dictionary<object, object>();
                item.Add("DDType", type);
                item.Add("DDPage", page);
                item.Add("DDName", readString(msg));
                item.Add("DDLevel", msg.readInt());
                item.Add("DDJob", msg.readInt());
                item.Add("DDVip", msg.readInt());
                item.Add("DDRebornLevel", msg.readInt());
                item.Add("DDGuildName", readString(msg));
                item.Add("DDParam", msg.readInt());
                data.Add(item);
            }
            // mChartType, mChartPage and mChartData are replaced as a set before the event, which
            // gets the same list object.
            mChartType = type;
            mChartPage = page;
            mChartData = data;
            InterClientEvent.Call_CHART_INFO(data);
        }

        /// <summary>
        /// Updates one consignment slot, keyed by position, in mConsignSellItemsInfo. A
        /// null-payload event follows in every case.
        /// </summary>
        public void netResConsignSellStatusChange(ByteArray msg)
        {
            Dictionary<object, object> data;

            int position = msg.readInt();
            int remainTime = msg.readInt();
            int moneyType = msg.readInt();
            int moneyNum = msg.readInt();
            int itemStatus = msg.readInt();

            if (mMainCharacter.mConsignSellItemsInfo.ContainsKey(position))
            {
                data = (Dictionary<object, object>)mMainCharacter.mConsignSellItemsInfo[position];
                // The check uses the status already stored, not the one just received. An entry
                // stored with status 3 is removed, whatever the new values are.
                if ((int)data["mItemStatus"] == 3)
                {
                    mMainCharacter.mConsignSellItemsInfo.Remove(position);
                }
                else
                {
                    data["mPosition"] = position;
                    data["mRemainTime"] = remainTime;
                    data["mMoneyType"] = moneyType;
                    data["mMoneyNum"] = moneyNum;
                    data["mItemStatus"] = itemStatus;
                }
            }
            else
            {
                data = new Dictionary<object, object>();
                data.Add("mPosition", position);
                data.Add("mRemainTime", remainTime);
                data.Add("mMoneyType", moneyType);
                data.Add("mMoneyNum", moneyNum);
                data.Add("mItemStatus", itemStatus);

                // A new position is only recorded if its status is 1, 2 or 4. A first message with
                // status 3, for example, adds nothing.
                if ((int)data["mItemStatus"] == 1 || (int)data["mItemStatus"] == 2 || (int)data["mItemStatus"] == 4)
                {
                    mMainCharacter.mConsignSellItemsInfo[data["mPosition"]] = data;
                }
            }

            InterClientEvent.Call_CONSIGN_ITEM_STATUS_CHANGE(null);
        }

        /// <summary>
        /// Type and page go straight into fields, and then itemsCount records of two item ids,
        /// consigner, remaining time, price type and price number follow. mConsignBuyData is
        /// replaced as a whole.
        /// </summary>
        public void netResGetConsignBuyInfo(ByteArray msg)
        {
            mConsignBuyType = msg.readInt();
            mConsignBuyPage = msg.readInt();
            int itemsCount = msg.readInt();
            List<object> itemsInfo = new List<object>();
            for (int i = 0; i < itemsCount; ++i)
            {
                Dictionary<object, object> item = new Dictionary<object, object>();
                item.Add("DDitemid1", msg.readInt());
                item.Add("DDitemid2", msg.readInt());
                item.Add("DDconsigner", readString(msg));
                item.Add("DDremainTime", msg.readInt());
                item.Add("DDpriceType", msg.readInt());
                item.Add("DDpriceNum", msg.readInt());
                itemsInfo.Add(item);
            }
            mConsignBuyData = itemsInfo;
            InterClientEvent.Call_CONSIGN_BUY_INFO(null);
        }

        /// <summary>
        /// Six header ints are stored in fields, followed by exactly nine (huntid, enable) pairs.
        /// There is no count on the wire for the pairs.
        /// </summary>
        public void netResGetHuntLifeInfo(ByteArray msg)
        {
            mCurHuntPage = msg.readInt();
            mHuntPage = msg.readInt();
            mFreeHuntTimes = msg.readInt();
            mHuntLifeTimes = msg.readInt();
            mHuntBuyTimes = msg.readInt();
            mLightHuntTimes = msg.readInt();
            List<object> data = new List<object>();
            for (int i = 0; i < 9; ++i)
            {
                Dictionary<object, object> item = new Dictionary<object, object>();
                item.Add("huntid", msg.readInt());
                item.Add("enable", msg.readInt());
                data.Add(item);
            }
            mHuntData = data;
            InterClientEvent.Call_HUNTLIFE_INFO(null);
        }

        /// <summary>
        /// Ghosts are keyed by the id's string form. The event fires only when the ghost is found.
        /// For an unknown id the values are read and dropped.
        /// </summary>
        public void netNotifyTeamInfo(ByteArray msg)
        {
            int target_id = msg.readInt();
            int team_id = msg.readInt();
            String teamname = readString(msg);
            lock (mMap.mGhosts)
            {
                if (mMap.mGhosts.ContainsKey(target_id.ToString()))
                {
                    InterGhost g = mMap.mGhosts[target_id.ToString()];
                    g.mTeamID = team_id;
                    g.mTeamName = teamname;
                    InterClientEvent.Call_TEAM_INFO(target_id);
                }
            }
        }

        /// <summary>
        /// Seven ints are read through mMsg into the offline fields, and no event is raised.
        /// </summary>
        public void netNotifyOfflineExpInfo(ByteArray msg)
        {
            mOfflineTime = mMsg.readInt();
            mOfflineTimeValide = mMsg.readInt();
            mOfflineTimeValideMax = mMsg.readInt();
            mOfflineExp = mMsg.readInt();
            mOfflinePrice1 = mMsg.readInt();
            mOfflinePrice2 = mMsg.readInt();
            mOfflinePrice4 = mMsg.readInt();
        }

        /// <summary>
        /// Elapsed callback for mBeautyTimer. It puts the clothing, weapon, effect and equip effect
        /// saved by netNotifyPlayerChange back on the ghost mBeautySrcId and clears mBeautyFlag. It
        /// then calls BeautyOverReqest(1) and stops the timer. All of this, stopping the timer
        /// included, only happens while that ghost is in mMap.mGhosts. The wing is not restored.
        /// </summary>
        public void SpringBeauty(Object source, ElapsedEventArgs e)
        {
            // This lock is the same one the network handlers take on mMap.mGhosts, so the restore
            // does not overlap with their ghost updates.
            lock (mMap.mGhosts)
            {
                if (mMap.mGhosts.ContainsKey(mBeautySrcId.ToString()))
                {
                    InterGhost g = mMap.mGhosts[mBeautySrcId.ToString()];
                    g.mCloth = mOldCloth;
                    g.mWeapon = mOldWeapon;
                    g.mTeXiao = mOldTexiao;
                    g.mEquipEffect = mOldEquipef;
                    mBeautyFlag = 0;
                    InterClientEvent.Call_PLAYER_CHANGE(mBeautySrcId);
                    BeautyOverReqest(1);
                    mBeautyTimer.Stop();
                }
            }
        }

        /// <summary>
        /// Applies a look change to a ghost. When interval is greater than 0, it first saves the
        /// values to restore and sets up mBeautyTimer. cloth is saved as the cloth to restore,
        /// while cloth2 is put on the ghost now.
        /// </summary>
        public void netNotifyPlayerChange(ByteArray msg)
        {
            uint target_id = mMsg.readUnsignedInt();
            int cloth = mMsg.readInt();
            int cloth2 = mMsg.readInt();
            int interval = mMsg.readInt();
            int weapon = mMsg.readInt();
            int wing = mMsg.readInt();
            int texiao = mMsg.readInt();
            int equipef = mMsg.readInt();
            if (interval > 0)
            {
                // Timer.Interval is in milliseconds, so interval counts tenths of a second. For
                // example, 50 gives 5000 ms.
                mBeautyTimer.Interval = interval * 100;
                mBeautyFlag = 1;
                mBeautySrcId = target_id;
                mOldCloth = cloth;
                mOldWeapon = weapon;
                mOldTexiao = texiao;
                mOldEquipef = equipef;
            }
            // The ghost is updated and the event raised only if target_id is on the current map.
            // The timer below is started either way.
            lock (mMap.mGhosts)
            {
                if (mMap.mGhosts.ContainsKey(target_id.ToString()))
                {
                    InterGhost g = mMap.mGhosts[target_id.ToString()];
                    g.mCloth = cloth2;
                    g.mWeapon = weapon;
                    g.mWing = wing;
                    g.mTeXiao = texiao;
                    g.mEquipEffect = equipef;
                    InterClientEvent.Call_PLAYER_CHANGE(target_id);
                }
            }

            // The timer is started after the lock is released, so SpringBeauty cannot run before
            // the new look is in place.
            if (mBeautyFlag == 1)
            {
                mBeautyTimer.Start();
            }
        }

        public void netResUpdateTicket(ByteArray msg)
        {
            InterClientEvent.Call_UPDATE_TICKET(null);
        }

        /// <summary>
        /// srcid is read as an unsigned int, followed by the message string.
        /// </summary>
        public void netNotifyMonsterChat(ByteArray msg)
        {
            Dictionary<object, object> data = new Dictionary<object, object>();
            data.Add("srcid", msg.readUnsignedInt());
            data.Add("msg", readString(msg));
            InterClientEvent.Call_MONSTER_CHAT(data);
        }
        /// <summary>
        /// Level and time go into fields, and getcurtime() at arrival is kept in
        /// mChinaLimitTimeTick. The string is passed as the event payload and is not stored.
        /// </summary>
        public void netNotifyChinaLimitLv(ByteArray msg)
        {
            mChinaLimitLv = msg.readInt();
            mChinaLimitTime = msg.readInt();
            String url = readString(msg);

            mChinaLimitTimeTick = getcurtime();
            InterClientEvent.Call_CHINA_LIMIT_LV(url);
        }

        /// <summary>
        /// Four ints in the order online_time_today, continuous_sign_day, is_sign_ok,
        /// is_signed_today.
        /// </summary>
        public void netNotifySignTime(ByteArray msg)
        {
            Dictionary<object, object> data = new Dictionary<object, object>();
            data.Add("online_time_today", msg.readInt());
            data.Add("continuous_sign_day", msg.readInt());
            data.Add("is_sign_ok", msg.readInt());
            data.Add("is_signed_today", msg.readInt());
            InterClientEvent.Call_SIGN_TIME(data);
        }

        /// <summary>
        /// Sets one model slot, mModel[type] = value. For the main character an event follows. Any
        /// other srcid goes to mMap.mMiniGhosts, and an unknown srcid gets a new InterGhost there
        /// so the value is kept. No event is raised for other characters.
        /// </summary>
        public void netNotifySetModel(ByteArray msg)
        {
            uint srcid = msg.readUnsignedInt();
            int type = msg.readInt();
            int value = msg.readInt();

            if (mMainCharacter.mID == srcid)
            {
                mMainCharacter.mModel[type] = value;
                InterClientEvent.Call_SET_MODEL(null);
            }
            else
            {
                InterGhost g;
                lock (mMap.mMiniGhosts)
                {
                    if (mMap.mMiniGhosts.ContainsKey(srcid))
                    {
                        g = mMap.mMiniGhosts[srcid];
                    }
                    else
                    {
                        g = new InterGhost();
                        mMap.mMiniGhosts[srcid] = g;
                    }
                }
                if (g != null)
                {
                    g.mModel[type] = value;
                }
            }
        }

        /// <summary>
        /// The single int is passed straight through as the payload.
        /// </summary>
        public void netNotifyGUIShowTag(ByteArray msg)
        {
            int data = msg.readInt();
            InterClientEvent.Call_NOTIFY_GUI_SHOW_TAG(data);
        }

        /// <summary>
        /// Stored only, with no event.
        /// </summary>
        public void netNotifyFreeReliveLevel(ByteArray msg)
        {
            mFreeReliveLevel = msg.readInt();
        }
        /// <summary>
        /// Eight strings in a fixed order fill the URL fields. An extra or missing string on the
        /// wire would shift every later one.
        /// </summary>
        private void netNotifyURL(ByteArray msg)
        {
            mRegURL = readString(msg);
            mLoginURL = readString(msg);
            mPayURL = readString(msg);
            mWebhomeURL = readString(msg);
            mBBSURL = readString(msg);
            mDownloadURL = readString(msg);
            mKefuURL = readString(msg);
            mFangchmURL = readString(msg);
        }

        /// <summary>
        /// Each of these handlers reads one int result code from msg and passes it on as the event
        /// payload.
        /// </summary>
        private void netResMergeSteel(ByteArray msg)
        {
            int data = msg.readInt();
            InterClientEvent.Call_RES_MERGE_STEEL(data);
        }

        private void netResUpgradeEquip(ByteArray msg)
        {
            int data = msg.readInt();
            InterClientEvent.Call_RES_UPGRADE_EQUIP(data);
        }

        private void netResExchangeUpgrade(ByteArray msg)
        {
            int data = msg.readInt();
            InterClientEvent.Call_RES_EXCHANGE_UPGRADE(data);
        }

        private void netResReRandAdd(ByteArray msg)
        {
            int data = msg.readInt();
            InterClientEvent.Call_RES_RERANDADD(data);
        }

        private void netResClean(ByteArray msg)
        {
            int data = msg.readInt();
            InterClientEvent.Call_RES_CLEAN(data);
        }

        /// <summary>
        /// The order is type_id, gem_pos, res, and the inlay handler below uses the same order with
        /// equip_pos.
        /// </summary>
        private void netResGemStoneFusion(ByteArray msg)
        {
            Dictionary<object, object> data = new Dictionary<object, object>();
            data.Add("type_id", msg.readInt());
            data.Add("gem_pos", msg.readInt());
            data.Add("res", msg.readInt());
            InterClientEvent.Call_RES_GEM_STONE_FUSION(data);
        }

        private void netResGemStoneInlay(ByteArray msg)
        {
            Dictionary<object, object> data = new Dictionary<object, object>();
            data.Add("type_id", msg.readInt());
            data.Add("equip_pos", msg.readInt());
            data.Add("res", msg.readInt());
            InterClientEvent.Call_RES_GEM_STONE_INLAY(data);
        }

        /// <summary>
        /// The depot value comes before the bag value, and both are written to mMainCharacter
        /// before the null-payload event.
        /// </summary>
        private void netNotifySlotAdd(ByteArray msg)
        {
            mMainCharacter.mDepotSlotAdd = msg.readInt();
            mMainCharacter.mBagSlotAdd = msg.readInt();

            InterClientEvent.Call_SLOT_ADD(null);
        }

        /// <summary>
        /// Stored only, with no event.
        /// </summary>
        private void netNotifyGuildCondition(ByteArray msg)
        {
            mGuildCondition = readString(msg);
        }

        /// <summary>
        /// map_id is followed by four single-byte flags. The flags are applied only if map_id
        /// equals the current mMap.mMap_ID, but MAP_OPTION fires either way.
        /// </summary>
        private void netNotifyMapOption(ByteArray msg)
        {
            String map_id = readString(msg);
            int pkprohibit = msg.readByte();
            int pkallow = msg.readByte();
            int autoalive = msg.readByte();
            int notmount = msg.readByte();

            if (map_id == mMap.mMap_ID)
            {
                mMap.mOptionPKProhibit = pkprohibit;
                mMap.mOptionPKAllow = pkallow;
                mMap.mOptionAutoAlive = autoalive;
                mMap.mNotmount = notmount;
            }

            InterClientEvent.Call_MAP_OPTION(null);
        }

        /// <summary>
        /// warstate and kingguild are stored before the null-payload event so that listeners can
        /// read them.
        /// </summary>
        private void netNotifyWarInfo(ByteArray msg)
        {
            int warstate = msg.readInt();
            String kingguild = readString(msg);

            mWarState = warstate;
            mKingGuild = kingguild;
            InterClientEvent.Call_WAR_INFO(null);
        }

        /// <summary>
        /// The connection id string is the payload, and nothing is stored in this handler.
        /// </summary>
        private void netNotifySessionClosed(ByteArray msg)
        {
            String connectid = readString(msg);

            InterClientEvent.Call_SESSION_CLOSED(connectid);
        }

        #endregion
    }
}
