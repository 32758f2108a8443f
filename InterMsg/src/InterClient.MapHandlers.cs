/*
 * Decodes server notifications for map, ghost, item and game-setting messages from a ByteArray and
 * applies them to the client's shared state or forwards them as events. Each handler reads its
 * fields strictly in wire order, because every read takes the next value from the stream. Some
 * handlers only copy fields into a fresh dictionary and pass it to an InterClientEvent call.
 * Others update mMap.mGhosts, mMainCharacter item collections, mMiniMapConn, mCountDownTime or
 * mEnable_Window, usually under a lock on that collection, and raise an event only when a target
 * was found or updated. Listeners that get null, or only an id, must read the updated state back
 * from these fields.
 */
using System;
using System.Net.Sockets;

using System.Collections.Generic;

namespace InterMsg
{
	public partial class InterClient
	{
        /// <summary>
        /// Copies the game-wide tuning values into fields, one readInt per field. The assignment
        /// order is the wire layout: inserting, removing or reordering a line shifts every later
        /// value into the wrong field. No event is raised, so later code simply reads these fields.
        /// </summary>
        private void netNotifyGameParam(ByteArray msg)
		{
			mSteelEquipCostBase = msg.readInt();
			mSteelEquipCostMul = msg.readInt();
			mMaxMagicAnti = msg.readInt();
			mWalkSpeedWarriorClientParam = msg.readInt();
			mStandRelivePrice = msg.readInt();
			mChartOpenLimitLevel = msg.readInt();
			mAddDepotPrice = msg.readInt();
			
			// The five mExchangeUpd values come next on the wire, after the seven single settings
			// above and before the status groups.
			mExchangeUpdProbBase = msg.readInt();
			mExchangeUpdProbGap = msg.readInt();
			mExchangeUpdDropMax = msg.readInt();
			mExchangeUpdCostGM = msg.readInt();
			mExchangeUpdCostBV = msg.readInt();

			// Each status group below is a run of paired values, such as AC then ACMax. The
			// Qiseshendan group also carries Hpmax and Mpmax base and gap values.
			mStatusQiseshendanAC = msg.readInt();
			mStatusQiseshendanACMax = msg.readInt();
			mStatusQiseshendanMAC = msg.readInt();
			mStatusQiseshendanMACMax = msg.readInt();
			mStatusQiseshendanDC = msg.readInt();
			mStatusQiseshendanDCMax = msg.readInt();
			mStatusQiseshendanMC = msg.readInt();
			mStatusQiseshendanMCMax = msg.readInt();
			mStatusQiseshendanSC = msg.readInt();
			mStatusQiseshendanSCMax = msg.readInt();
			mStatusQiseshendanHpmaxBase = msg.readInt();
			mStatusQiseshendanHpmaxGap = msg.readInt();
			mStatusQiseshendanMpmaxBase = msg.readInt();
			mStatusQiseshendanMpmaxGap = msg.readInt();

			// The Yuanshenhuti group has only the ten paired values, with no Hp or Mp entries, so
			// it is ten ints shorter than its list might suggest.
			mStatusYuanshenhutiAC = msg.readInt();
			mStatusYuanshenhutiACMax = msg.readInt();
			mStatusYuanshenhutiMAC = msg.readInt();
			mStatusYuanshenhutiMACMax = msg.readInt();
			mStatusYuanshenhutiDC = msg.readInt();
			mStatusYuanshenhutiDCMax = msg.readInt();
			mStatusYuanshenhutiMC = msg.readInt();
			mStatusYuanshenhutiMCMax = msg.readInt();
			mStatusYuanshenhutiSC = msg.readInt();
			mStatusYuanshenhutiSCMax = msg.readInt();

			// The Vip group ends with a single mStatusVipHp value after its ten paired values.
			mStatusVipAC = msg.readInt();
			mStatusVipACMax = msg.readInt();
			mStatusVipMAC = msg.readInt();
			mStatusVipMACMax = msg.readInt();
			mStatusVipDC = msg.readInt();
			mStatusVipDCMax = msg.readInt();
			mStatusVipMC = msg.readInt();
			mStatusVipMCMax = msg.readInt();
			mStatusVipSC = msg.readInt();
			mStatusVipSCMax = msg.readInt();
			mStatusVipHp = msg.readInt();

			// The Baqihuti group again has exactly ten paired values.
			mStatusBaqihutiAC = msg.readInt();
			mStatusBaqihutiACMax = msg.readInt();
			mStatusBaqihutiMAC = msg.readInt();
			mStatusBaqihutiMACMax = msg.readInt();
			mStatusBaqihutiDC = msg.readInt();
			mStatusBaqihutiDCMax = msg.readInt();
			mStatusBaqihutiMC = msg.readInt();
			mStatusBaqihutiMCMax = msg.readInt();
			mStatusBaqihutiSC = msg.readInt();
			mStatusBaqihutiSCMax = msg.readInt();

			mDeleteExchangeUpdFromEquip = msg.readInt();

			mDieDropBagProb = msg.readInt();
			mDieDropLoadProb = msg.readInt();

			mDirectFlyPrice = msg.readInt();

			mProtectItemPrice = msg.readInt();
			mProtectItemProbMax = msg.readInt();
			mProtectItemProb = msg.readInt();
			mProtectItemAdd = msg.readInt();

			// The two name heights are the last ints read. Anything the server appends after them
			// stays unread in this handler.
			mPlayerNameHeight = msg.readInt();
			mNpcNameHeight = msg.readInt();
		}
        #region NotifyPlayEffect

        /// <summary>
        /// Forwards an effect notice as an untyped dictionary to Call_PLAY_EFFECT without touching
        /// any local state. The ids are read as unsigned values and the coordinates as signed ones.
        /// </summary>
        private void netNotifyPlayEffect(ByteArray msg)
		{
			Dictionary<object, object> data = new Dictionary<object, object>();
			data.Add("srcid",msg.readUnsignedInt());
			data.Add("skill_type",msg.readInt());
            // Reads back skill_type from the dictionary, so it must be added before this line. A
            // type of 12 gives the name "skill12".
            data.Add("skill_name", "skill" + data["skill_type"]);
            data.Add("paramX", msg.readInt());
			data.Add("paramY",msg.readInt());
			data.Add("paramID",msg.readUnsignedInt());
            data.Add("ownerID", msg.readUnsignedInt());
            data.Add("resID", msg.readInt());

            InterClientEvent.Call_PLAY_EFFECT(data);
        }
        #endregion

        #region NotifyUseSkillEx

        /// <summary>
        /// Forwards an extended skill use to Call_UseSkill_Ex. The seven reads run in the order
        /// srcid, two type ids, X, Y, target id and turn direction, and the dictionary keys keep
        /// that same order.
        /// </summary>
        private void netNotifyUseSkillEx(ByteArray msg)
		{
            Dictionary<object, object> data = new Dictionary<object, object>();
			data.Add("srcid",msg.readUnsignedInt());
            data.Add("skill_type_id", msg.readInt());
            data.Add("skill_type_id2", msg.readInt());
            data.Add("paramX", msg.readInt());
			data.Add("paramY", msg.readInt());
			data.Add("tagetID", msg.readUnsignedInt());
			data.Add("turnDir", msg.readInt());

            InterClientEvent.Call_UseSkill_Ex(data);
        }
        #endregion

        #region netNotifyMiniMapConn

        /// <summary>
        /// Records a one-way link between two minimap names in mMiniMapConn, a map from each source
        /// to a list of targets. The reverse link is not added.
        /// </summary>
        private void netNotifyMiniMapConn(ByteArray msg)
		{
			string from = this.readString(msg);
			string to = this.readString(msg);
            // Duplicates are skipped: receiving A to B twice leaves ["B"] under A. A new source
            // gets a one-element list.
            if (mMiniMapConn.ContainsKey(from))
            {
                var to_list = mMiniMapConn[from];
                if (!to_list.Contains(to))
                {
                    to_list.Add(to);
                }
            }
            else
            {
                var to_list = new List<string>();
                to_list.Add(to);
                mMiniMapConn.Add(from,to_list);
            }
        }
        #endregion

        #region NotifyCountDown
        /// <summary>
        /// Stores a countdown under its id and raises Call_COUNT_DOWN with the same dictionary. The
        /// reads are delay, text and id, which differs from the order of the keys added below.
        /// </summary>
        private void netNotifyCountDown(ByteArray msg)
        {
            Dictionary<object, object> countdownObj = new Dictionary<object, object>();
            int delay = msg.readInt();
            string showmsg = this.readString(msg);
            int showid = msg.readInt();
            countdownObj.Add("delay", delay);
            // UTC ticks count 100-nanosecond units, so dividing by 10,000,000 gives whole seconds.
            // For example, 25,000,000 ticks becomes 2. Storing this lets a reader work out how
            // much of the delay has passed since arrival.
            countdownObj.Add("NowTime", DateTime.Now.ToUniversalTime().Ticks / 10000000);
            countdownObj.Add("msg", showmsg);
            countdownObj.Add("id", showid);

            // A repeated id replaces the earlier countdown, so at most one entry exists per id.
            // The lock serialises this write with any other code that locks the same dictionary.
            lock (mCountDownTime)
            {
                if (mCountDownTime.ContainsKey(showid)) mCountDownTime[showid] = countdownObj;
                else mCountDownTime.Add(showid, countdownObj);
            }
            // The event is raised after the lock is released, so listeners can lock mCountDownTime
            // themselves.
            InterClientEvent.Call_COUNT_DOWN(countdownObj);
        }
        #endregion

        #region NotifyCountDown
        /// <summary>
        /// Forwards a flag, a limit time and a message to Call_FB_COUNT_DOWN. Nothing is stored
        /// locally.
        /// </summary>
        private void netNotifyFBCountDown(ByteArray msg)
        {
            Dictionary<object, object> CDObj = new Dictionary<object, object>();

            CDObj.Add("flag", msg.readInt());
            CDObj.Add("limittime", msg.readInt());
            CDObj.Add("msg", this.readString(msg));

            InterClientEvent.Call_FB_COUNT_DOWN(CDObj);
        }
        #endregion

        #region NotifyEnableWindow

        /// <summary>
        /// Updates the shared mEnable_Window dictionary from a header of three ints (flag, num,
        /// texiao) followed by num window ids. Only one readInt runs on each if/else pair, so each
        /// header key takes exactly one int.
        /// </summary>
        private void netNotifyEnableWindow(ByteArray msg)
        {
            lock (mEnable_Window)
            {
                if (mEnable_Window.ContainsKey("flag")) mEnable_Window["flag"] = msg.readInt();
                else mEnable_Window.Add("flag", msg.readInt());

                if (mEnable_Window.ContainsKey("num")) mEnable_Window["num"] = msg.readInt();
                else mEnable_Window.Add("num", msg.readInt());

                if (mEnable_Window.ContainsKey("texiao")) mEnable_Window["texiao"] = msg.readInt();
                else mEnable_Window.Add("texiao", msg.readInt());

                // This empty list is what ends up under "windownid" when flag is neither 1 nor 0.
                // In that case no window ids are read at all.
                List<int> winarray;
                winarray = new List<int>();
                // When flag is 1, the list is replaced outright by the num ids that follow.
                if ((int)mEnable_Window["flag"] == 1)
                {

                    for (int i = 0; i < (int)mEnable_Window["num"]; i++)
                    {
                        int windowid = msg.readInt();
                        winarray.Add(windowid);
                    }

                }
                else if ((int)mEnable_Window["flag"] == 0)
                {
                    // When flag is 0, each incoming id is toggled in the existing list: present
                    // ids are removed and absent ones appended. For example, [5, 7] with num 2 and
                    // ids 7 and 9 becomes [5, 9].
                    if (mEnable_Window.ContainsKey("windownid"))
                    {
                        // This takes the stored list itself, not a copy, so the toggles below
                        // change the shared list in place.
                        winarray = (List<int>)mEnable_Window["windownid"];
                        for (int j = 0; j < (int)mEnable_Window["num"]; j++)
                        {
                            int windowid = msg.readInt();
                            bool found = false;
                            for (int m = 0; m < winarray.Count; m++)
                            {
                                if (winarray[m] == windowid)
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if (found)
                            {
                                for (int m = 0; m < winarray.Count; m++)
                                {
                                    if (winarray[m] == windowid)
                                    {
                                        winarray.Remove(windowid);
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                winarray.Add(windowid);
                            }
                        }
                    }
                    else
                    {
                        // When there is no list yet, the empty one is stored first and then
                        // toggled. Every id is absent at that point, so each is appended, apart
                        // from any id repeated within the message.
                        mEnable_Window.Add("windownid", winarray);
                        winarray = (List<int>)mEnable_Window["windownid"];
                        for (int j = 0; j < (int)mEnable_Window["num"]; j++)
                        {
                            int windowid = msg.readInt();
                            bool found = false;
                            for (int m = 0; m < winarray.Count; m++)
                            {
                                if (winarray[m] == windowid)
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if (found)
                            {
                                for (int m = 0; m < winarray.Count; m++)
                                {
                                    if (winarray[m] == windowid)
                                    {
                                        winarray.Remove(windowid);
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                winarray.Add(windowid);
                            }
                        }
                    }

                }
                // Stores the resulting list whichever branch ran. This is also how flag 1 and the
                // other flags replace the earlier list.
                if (mEnable_Window.ContainsKey("windownid")) mEnable_Window["windownid"] = winarray;
                else mEnable_Window.Add("windownid", winarray);
            }
            // The event carries no data, so listeners must read flag, num, texiao and windownid
            // from mEnable_Window.
            InterClientEvent.Call_ENABLE_WINDOW(null);
        }
        #endregion

        #region NotifyPlayerAddInfo
        /// <summary>
        /// Applies level, job, gender and max HP to a known ghost and raises Call_PLAYER_ADD_INFO
        /// with its id. If the id is not in mMap.mGhosts, nothing changes and no event is raised.
        /// </summary>
        private void netNotifyPlayerAddInfo(ByteArray msg)
		{
			uint id = msg.readUnsignedInt();
			int level = msg.readInt();
			int job = msg.readInt();
			int gender = msg.readInt();
			int maxHp = msg.readInt();
			// This sixth int is read and thrown away so that the stream stays aligned for whatever
			// follows.
			msg.readInt();

            lock (mMap.mGhosts)
            {
                // Ghost keys are the decimal string of the id, so 42 is looked up as "42".
                if (mMap.mGhosts.ContainsKey(id.ToString()))
                {
                    InterGhost ghost = mMap.mGhosts[id.ToString()];
                    ghost.mLevel = level;
                    ghost.mGhostJob = job;
                    ghost.mGhostGender = gender;
                    ghost.mMaxHp = maxHp;
                    // When the ghost is the player's own character, job and gender are also
                    // mirrored onto mMainCharacter.
                    if (ghost.mID == mMainCharacter.mID)
                    {
                        mMainCharacter.mJob = job;
                        mMainCharacter.mGender = gender;
                    }
                    InterClientEvent.Call_PLAYER_ADD_INFO(id);
                }

            }
        }
        #endregion

        #region NotifyItemTalk

        private void netNotifyItemTalk(ByteArray msg)
        {
            int item_id = msg.readInt();
            int seed = msg.readInt();
            string title = readString(msg);
            string text = readString(msg);
            Dictionary<object, object> dic = new Dictionary<object, object>();
            dic.Add("item_id",item_id);
            dic.Add("seed", seed);
            dic.Add("title", title);
            dic.Add("msg", text);
            InterClientEvent.Call_ITEM_TALK(dic);
        }
        #endregion

        #region NotifyPlayerTalk

        private void netNotifyPlayerTalk(ByteArray msg)
        {
            int seed = msg.readInt();
            string text = this.readString(msg);
            Dictionary<object, object> data = new Dictionary<object, object>();            
            data.Add("seed", seed);
            data.Add("msg", text);
            
            InterClientEvent.Call_PLAYER_TALK(data);
        }
        #endregion

        #region NotifyStatusChange

        /// <summary>
        /// Creates or updates one status entry on a ghost, keyed by status id, and raises
        /// Call_STATUS_CHANGE with the ghost id and the InterStatus object. Unknown ghosts are
        /// ignored.
        /// </summary>
        private void netNotifyStatusChange(ByteArray msg)
        {
            uint ghostID = msg.readUnsignedInt();
            int statusID = msg.readInt();
            int dura = msg.readInt();
            int param = msg.readInt();

            lock (mMap.mGhosts)
            {
                if (mMap.mGhosts.ContainsKey(ghostID.ToString()))
                {
                    InterGhost ghost = mMap.mGhosts[ghostID.ToString()];
                    InterStatus s;
                    // The entry is read with "as", so a value that is not an InterStatus gives
                    // null and leaves s null.
                    if (ghost.mStatus.ContainsKey(statusID))
                    {
                        s = ghost.mStatus[statusID] as InterStatus;
                    }
                    else
                    {
                        // A missing status gets a new InterStatus, which is then read back through
                        // the same cast.
                        ghost.mStatus[statusID] = new InterStatus();
                        s = ghost.mStatus[statusID] as InterStatus;
                    }
                    // The fields are written and the event raised only when s is an InterStatus.
                    // The event passes the object itself, so listeners see later updates to it.
                    if (s != null)
                    {
                        s.id = statusID;
                        s.dura = dura;
                        s.param = param;
                        Dictionary<string, object> data = new Dictionary<string, object>();
                        data.Add("ID", ghostID);
                        data.Add("status", s);
                        InterClientEvent.Call_STATUS_CHANGE(data);
                    }
                }
            }
        }
        #endregion

        #region NotifyMonsterAddInfo
        /// <summary>
        /// Sets the level of a known ghost and raises Call_MONSTER_ADD_INFO with its id. Unknown
        /// ids are ignored.
        /// </summary>
        private void netNotifyMonsterAddInfo(ByteArray msg)
        {
            uint id = msg.readUnsignedInt();
            int level = msg.readInt();
            
            lock (mMap.mGhosts)
            {
                if (mMap.mGhosts.ContainsKey(id.ToString()))
                {
                    InterGhost ghost = mMap.mGhosts[id.ToString()];
                    ghost.mLevel = level;
                    InterClientEvent.Call_MONSTER_ADD_INFO(id);
                }

            }
        }
        #endregion

        #region NotifySlaveAddInfo

        /// <summary>
        /// Stores the ai string on a known ghost. No event is raised, so the new value is seen only
        /// by code that reads mAI later.
        /// </summary>
        private void netNotifySlaveAddInfo(ByteArray msg)
        {
            uint id = msg.readUnsignedInt();
            string ai = this.readString(msg);

            lock (mMap.mGhosts)
            {
                if (mMap.mGhosts.ContainsKey(id.ToString()))
                {
                    InterGhost ghost = mMap.mGhosts[id.ToString()];
                    ghost.mAI = ai;
                }

            }
        }
        #endregion
        #region notifyPKStateChange

        /// <summary>
        /// The wire order is id, then pkValue, then pkState. The event fires with the id only when
        /// the ghost exists.
        /// </summary>
        private void netNotifyPKStateChange(ByteArray msg)
        {
            uint id = msg.readUnsignedInt();
            int pkValue = msg.readInt();
            int pkState = msg.readInt();
            lock (mMap.mGhosts)
            {
                if (mMap.mGhosts.ContainsKey(id.ToString()))
                {
                    InterGhost ghost = mMap.mGhosts[id.ToString()];
                    ghost.mPKState = pkState;
                    ghost.mPKValue = pkValue;
                    InterClientEvent.Call_PKSTATE_CHANGE(id);
                }
            }
        }
        #endregion

        #region NotifyMapItemOwner

        /// <summary>
        /// Records the owner id and owner type on a known ghost. The ghost id is read as a signed
        /// int here, then turned into the same decimal-string key used elsewhere. No event is
        /// raised.
        /// </summary>
        private void netNotifyMapItemOwner(ByteArray msg)
        {
            int ghostID = msg.readInt();
            int ownerID = msg.readInt();
            int ownerType = msg.readInt();
            lock (mMap.mGhosts)
            {
                if (mMap.mGhosts.ContainsKey(ghostID.ToString()))
                {
                    InterGhost ghost = mMap.mGhosts[ghostID.ToString()];
                    ghost.mMapItemOwner = ownerID;
                    ghost.mMapItemType = ownerType;
                }

            }
        }
        #endregion
        #region netNotifyItemChange

        /// <summary>
        /// Decodes one full item record and routes it by position. Positions from 3000 up go to
        /// mConsignBuyItems, positions 100 to 105 go to mConsignSellItems, and every other position
        /// goes to mItems. For example, 3005 is a buy slot, 102 is a sell slot, and 50, 106 or 2999
        /// are normal item slots.
        /// </summary>
        private void netNotifyItemChange(ByteArray msg)
		{
            // The event payload carries only position and show_flags, so listeners must look the
            // item up by position to get the rest.
            Dictionary<string, int> dic = new Dictionary<string, int>(); 
			int position = -1;
            position = msg.readInt();
            InterItem itemObj;
			// All fields are read before any branching, so the whole record is taken from the
			// stream whichever collection ends up receiving it.
			int typeId = msg.readInt ();
			int subType = msg.readInt ();
			int duraMax = msg.readInt ();
			int duration = msg.readInt ();
			int validation = msg.readInt ();
			int remainTime = msg.readInt ();
			int flags = msg.readInt ();
			int level = msg.readInt ();
			int upgradeCount = msg.readInt ();
			int addAC = msg.readInt ();
			int addMAC = msg.readInt ();
			int addDC = msg.readInt ();
			int addMC = msg.readInt ();
			int addSC = msg.readInt ();
			int updAC = msg.readInt ();
			int updMAC = msg.readInt ();
			int updDC = msg.readInt ();
			int updMC = msg.readInt ();
			int updSC = msg.readInt ();
			int luck = msg.readInt ();
			int showFlag = msg.readInt ();
			int protect = msg.readInt ();
			int addHp = msg.readInt ();
			int addMp = msg.readInt ();
			int washPrayAdd = msg.readInt ();
			int washPrayflags = msg.readInt ();
			int critRate = msg.readInt ();
			int zipNum = msg.readInt ();
			int stone1 = msg.readInt ();
			int stone2 = msg.readInt ();
			int stone3 = msg.readInt ();
			int stone4 = msg.readInt ();
			
			// Thirteen talisman values follow the four stone values, ending with the MC pair.
			int talisman_level = msg.readInt ();
			int talisman_exp = msg.readInt ();
			int talisman_hp = msg.readInt ();
			int talisman_ac = msg.readInt ();
			int talisman_acm = msg.readInt ();
			int talisman_mac = msg.readInt ();
			int talisman_macm = msg.readInt ();
			int talisman_dc = msg.readInt ();
			int talisman_dcm = msg.readInt ();
			int talisman_sc = msg.readInt ();
			int talisman_scm = msg.readInt ();
			int talisman_mc = msg.readInt ();
			int talisman_mcm = msg.readInt ();

            // Combat effectiveness is the last field of the record.
            int combat_effectiveness = msg.readInt();

            // The buy branch does not lock mConsignBuyItems, unlike the mItems branch below, which
            // locks its collection.
            if (position >= 3000)
            {
                // An existing entry is overwritten field by field. Its mPosition is left as
                // stored, and references other code holds to the same object see the new values.
                if (mMainCharacter.mConsignBuyItems.ContainsKey(position))
                {
                    itemObj = (InterItem)mMainCharacter.mConsignBuyItems[position];
                    itemObj.mTypeID = typeId;
                    itemObj.mSubType = subType;
                    itemObj.mDuraMax = duraMax;
                    itemObj.mDuration = duration;
                    itemObj.mItemFlags = flags;
                    itemObj.mLevel = level;
                    itemObj.mUpgradeCount = upgradeCount;
                    itemObj.mAddAC = addAC;
                    itemObj.mAddMAC = addMAC;
                    itemObj.mAddDC = addDC;
                    itemObj.mAddMC = addMC;
                    itemObj.mAddSC = addSC;
                    itemObj.mAddHp = addHp;
                    itemObj.mAddMp = addMp;
                    itemObj.mUpdAC = updAC;
                    itemObj.mUpdMAC = updMAC;
                    itemObj.mUpdDC = updDC;
                    itemObj.mUpdMC = updMC;
                    itemObj.mUpdSC = updSC;
                    itemObj.mLuck = luck;
                    itemObj.mProtect = protect;
                    itemObj.mValidation = validation;
                    itemObj.mRemainTime = remainTime;
                    itemObj.mWashPrayAdd = washPrayAdd;
                    itemObj.mWashPrayflags = washPrayflags;
                    itemObj.mCritRate = critRate;
                    itemObj.mZipNum = zipNum;
                    itemObj.mStone1 = stone1;
                    itemObj.mStone2 = stone2;
                    itemObj.mStone3 = stone3;
                    itemObj.mStone4 = stone4;
                    itemObj.mTalisman_level = talisman_level;
                    itemObj.mTalisman_exp = talisman_exp;
                    itemObj.mTalisman_hp = talisman_hp;
                    itemObj.mTalisman_ac = talisman_ac;
                    itemObj.mTalisman_acm = talisman_acm;
                    itemObj.mTalisman_mac = talisman_mac;
                    itemObj.mTalisman_macm = talisman_macm;
                    itemObj.mTalisman_dc = talisman_dc;
                    itemObj.mTalisman_dcm = talisman_dcm;
                    itemObj.mTalisman_sc = talisman_sc;
                    itemObj.mTalisman_scm = talisman_scm;
                    itemObj.mTalisman_mc = talisman_mc;
                    itemObj.mTalisman_mcm = talisman_mcm;
                    itemObj.show_flags = showFlag;
                    itemObj.mComat_effectiveness = combat_effectiveness;
                }
                else
                {
                    itemObj = new InterItem();
                    itemObj.mPosition = position;
                    itemObj.mTypeID = typeId;
                    itemObj.mSubType = subType;
                    itemObj.mDuraMax = duraMax;
                    itemObj.mDuration = duration;
                    itemObj.mItemFlags = flags;
                    itemObj.mLevel = level;
                    itemObj.mUpgradeCount = upgradeCount;
                    itemObj.mAddAC = addAC;
                    itemObj.mAddMAC = addMAC;
                    itemObj.mAddDC = addDC;
                    itemObj.mAddMC = addMC;
                    itemObj.mAddSC = addSC;
                    itemObj.mAddHp = addHp;
                    itemObj.mAddMp = addMp;
                    itemObj.mUpdAC = updAC;
                    itemObj.mUpdMAC = updMAC;
                    itemObj.mUpdDC = updDC;
                    itemObj.mUpdMC = updMC;
                    itemObj.mUpdSC = updSC;
                    itemObj.mLuck = luck;
                    itemObj.mProtect = protect;
                    itemObj.mValidation = validation;
                    itemObj.mRemainTime = remainTime;
                    itemObj.mWashPrayAdd = washPrayAdd;
                    itemObj.mWashPrayflags = washPrayflags;
                    itemObj.mCritRate = critRate;
                    itemObj.mZipNum = zipNum;
                    itemObj.mStone1 = stone1;
                    itemObj.mStone2 = stone2;
                    itemObj.mStone3 = stone3;
                    itemObj.mStone4 = stone4;
                    itemObj.mTalisman_level = talisman_level;
                    itemObj.mTalisman_exp = talisman_exp;
                    itemObj.mTalisman_hp = talisman_hp;
                    itemObj.mTalisman_ac = talisman_ac;
                    itemObj.mTalisman_acm = talisman_acm;
                    itemObj.mTalisman_mac = talisman_mac;
                    itemObj.mTalisman_macm = talisman_macm;
                    itemObj.mTalisman_dc = talisman_dc;
                    itemObj.mTalisman_dcm = talisman_dcm;
                    itemObj.mTalisman_sc = talisman_sc;
                    itemObj.mTalisman_scm = talisman_scm;
                    itemObj.mTalisman_mc = talisman_mc;
                    itemObj.mTalisman_mcm = talisman_mcm;
                    itemObj.show_flags = showFlag;
                    itemObj.mComat_effectiveness = combat_effectiveness;
                    // A new buy entry is stored only when its type id is positive, so an empty
                    // slot notice for an unknown position adds nothing.
                    if (itemObj.mTypeID > 0)
                    {
                        mMainCharacter.mConsignBuyItems[itemObj.mPosition] = itemObj;
                    }
                }
                // The buy event carries no data, so listeners must read mConsignBuyItems
                // themselves.
                InterClientEvent.Call_CONSIGN_BUY_ITEM_CHANGE(null);
            }
            else if (position >= 100 && position <= 105)
            {
                if (mMainCharacter.mConsignSellItems.ContainsKey(position))
                {
                    itemObj = (InterItem)mMainCharacter.mConsignSellItems[position];
                    itemObj.mTypeID = typeId;
                    itemObj.mSubType = subType;
                    itemObj.mDuraMax = duraMax;
                    itemObj.mDuration = duration;
                    itemObj.mItemFlags = flags;
                    itemObj.mLevel = level;
                    itemObj.mUpgradeCount = upgradeCount;
                    itemObj.mAddAC = addAC;
                    itemObj.mAddMAC = addMAC;
                    itemObj.mAddDC = addDC;
                    itemObj.mAddMC = addMC;
                    itemObj.mAddSC = addSC;
                    itemObj.mAddHp = addHp;
                    itemObj.mAddMp = addMp;
                    itemObj.mUpdAC = updAC;
                    itemObj.mUpdMAC = updMAC;
                    itemObj.mUpdDC = updDC;
                    itemObj.mUpdMC = updMC;
                    itemObj.mUpdSC = updSC;
                    itemObj.mLuck = luck;
                    itemObj.mProtect = protect;
                    itemObj.mValidation = validation;
                    itemObj.mRemainTime = remainTime;
                    itemObj.mWashPrayAdd = washPrayAdd;
                    itemObj.mWashPrayflags = washPrayflags;
                    itemObj.mCritRate = critRate;
                    itemObj.mZipNum = zipNum;
                    itemObj.mStone1 = stone1;
                    itemObj.mStone2 = stone2;
                    itemObj.mStone3 = stone3;
                    itemObj.mStone4 = stone4;
                    itemObj.mTalisman_level = talisman_level;
                    itemObj.mTalisman_exp = talisman_exp;
                    itemObj.mTalisman_hp = talisman_hp;
                    itemObj.mTalisman_ac = talisman_ac;
                    itemObj.mTalisman_acm = talisman_acm;
                    itemObj.mTalisman_mac = talisman_mac;
                    itemObj.mTalisman_macm = talisman_macm;
                    itemObj.mTalisman_dc = talisman_dc;
                    itemObj.mTalisman_dcm = talisman_dcm;
                    itemObj.mTalisman_sc = talisman_sc;
                    itemObj.mTalisman_scm = talisman_scm;
                    itemObj.mTalisman_mc = talisman_mc;
                    itemObj.mTalisman_mcm = talisman_mcm;
                    itemObj.show_flags = showFlag;
                    itemObj.mComat_effectiveness = combat_effectiveness;

                    // A type id of zero or less means the slot is now empty. The updated object is
                    // removed, though it was already written to.
                    if (itemObj.mTypeID <= 0)
                    {
                        mMainCharacter.mConsignSellItems.Remove(position);
                    }
                }
                else
                {
                    itemObj = new InterItem();
                    itemObj.mPosition = position;
                    itemObj.mTypeID = typeId;
                    itemObj.mSubType = subType;
                    itemObj.mDuraMax = duraMax;
                    itemObj.mDuration = duration;
                    itemObj.mItemFlags = flags;
                    itemObj.mLevel = level;
                    itemObj.mUpgradeCount = upgradeCount;
                    itemObj.mAddAC = addAC;
                    itemObj.mAddMAC = addMAC;
                    itemObj.mAddDC = addDC;
                    itemObj.mAddMC = addMC;
                    itemObj.mAddSC = addSC;
                    itemObj.mAddHp = addHp;
                    itemObj.mAddMp = addMp;
                    itemObj.mUpdAC = updAC;
                    itemObj.mUpdMAC = updMAC;
                    itemObj.mUpdDC = updDC;
                    itemObj.mUpdMC = updMC;
                    itemObj.mUpdSC = updSC;
                    itemObj.mLuck = luck;
                    itemObj.mProtect = protect;
                    itemObj.mValidation = validation;
                    itemObj.mRemainTime = remainTime;
                    itemObj.mWashPrayAdd = washPrayAdd;
                    itemObj.mWashPrayflags = washPrayflags;
                    itemObj.mCritRate = critRate;
                    itemObj.mZipNum = zipNum;
                    itemObj.mStone1 = stone1;
                    itemObj.mStone2 = stone2;
                    itemObj.mStone3 = stone3;
                    itemObj.mStone4 = stone4;
                    itemObj.mTalisman_level = talisman_level;
                    itemObj.mTalisman_exp = talisman_exp;
                    itemObj.mTalisman_hp = talisman_hp;
                    itemObj.mTalisman_ac = talisman_ac;
                    itemObj.mTalisman_acm = talisman_acm;
                    itemObj.mTalisman_mac = talisman_mac;
                    itemObj.mTalisman_macm = talisman_macm;
                    itemObj.mTalisman_dc = talisman_dc;
                    itemObj.mTalisman_dcm = talisman_dcm;
                    itemObj.mTalisman_sc = talisman_sc;
                    itemObj.mTalisman_scm = talisman_scm;
                    itemObj.mTalisman_mc = talisman_mc;
                    itemObj.mTalisman_mcm = talisman_mcm;
                    itemObj.show_flags = showFlag;
                    itemObj.mComat_effectiveness = combat_effectiveness;

                    // As in the other branches, a new object is kept only when its type id is
                    // positive.
                    if (itemObj.mTypeID > 0)
                    {
                        mMainCharacter.mConsignSellItems[itemObj.mPosition] = itemObj;
                    }
                }

                dic["position"] = position;
                dic["show_flags"] = showFlag;
                // The sell event passes position and show_flags. When the item was removed, a
                // lookup by that position finds nothing.
                InterClientEvent.Call_CONSIGN_ITEM_CHANGE(dic);
            }
            else
            {
                // Only this branch holds a lock on its collection, which guards both the update
                // and the removal against other code that locks mItems.
                lock (mMainCharacter.mItems)
                {
                    // This is the same rule as the sell branch. An existing item is updated in
                    // place and then dropped if its type id is zero or less. A missing one is
                    // created and added only if its type id is positive.
                    if (mMainCharacter.mItems.ContainsKey(position))
                    {
                        itemObj = (InterItem)mMainCharacter.mItems[position];
                        itemObj.mTypeID = typeId;
                        itemObj.mSubType = subType;
                        itemObj.mDuraMax = duraMax;
                        itemObj.mDuration = duration;
                        itemObj.mItemFlags = flags;
                        itemObj.mLevel = level;
                        itemObj.mUpgradeCount = upgradeCount;
                        itemObj.mAddAC = addAC;
                        itemObj.mAddMAC = addMAC;
                        itemObj.mAddDC = addDC;
                        itemObj.mAddMC = addMC;
                        itemObj.mAddSC = addSC;
                        itemObj.mAddHp = addHp;
                        itemObj.mAddMp = addMp;
                        itemObj.mUpdAC = updAC;
                        itemObj.mUpdMAC = updMAC;
                        itemObj.mUpdDC = updDC;
                        itemObj.mUpdMC = updMC;
                        itemObj.mUpdSC = updSC;
                        itemObj.mLuck = luck;
                        itemObj.mProtect = protect;
                        itemObj.mValidation = validation;
                        itemObj.mRemainTime = remainTime;
                        itemObj.mWashPrayAdd = washPrayAdd;
                        itemObj.mWashPrayflags = washPrayflags;
                        itemObj.mCritRate = critRate;
                        itemObj.mZipNum = zipNum;
                        itemObj.mStone1 = stone1;
                        itemObj.mStone2 = stone2;
                        itemObj.mStone3 = stone3;
                        itemObj.mStone4 = stone4;
                        itemObj.mTalisman_level = talisman_level;
                        itemObj.mTalisman_exp = talisman_exp;
                        itemObj.mTalisman_hp = talisman_hp;
                        itemObj.mTalisman_ac = talisman_ac;
                        itemObj.mTalisman_acm = talisman_acm;
                        itemObj.mTalisman_mac = talisman_mac;
                        itemObj.mTalisman_macm = talisman_macm;
                        itemObj.mTalisman_dc = talisman_dc;
                        itemObj.mTalisman_dcm = talisman_dcm;
                        itemObj.mTalisman_sc = talisman_sc;
                        itemObj.mTalisman_scm = talisman_scm;
                        itemObj.mTalisman_mc = talisman_mc;
                        itemObj.mTalisman_mcm = talisman_mcm;
                        itemObj.show_flags = showFlag;
                        itemObj.mComat_effectiveness = combat_effectiveness;
                        if (itemObj.mTypeID <= 0)
                        {
                            mMainCharacter.mItems.Remove(position);
                        }
                    }
                    else
                    {
                        itemObj = new InterItem();
                        itemObj.mPosition = position;
                        itemObj.mTypeID = typeId;
                        itemObj.mSubType = subType;
                        itemObj.mDuraMax = duraMax;
                        itemObj.mDuration = duration;
                        itemObj.mItemFlags = flags;
                        itemObj.mLevel = level;
                        itemObj.mUpgradeCount = upgradeCount;
                        itemObj.mAddAC = addAC;
                        itemObj.mAddMAC = addMAC;
                        itemObj.mAddDC = addDC;
                        itemObj.mAddMC = addMC;
                        itemObj.mAddSC = addSC;
                        itemObj.mAddHp = addHp;
                        itemObj.mAddMp = addMp;
                        itemObj.mUpdAC = updAC;
                        itemObj.mUpdMAC = updMAC;
                        itemObj.mUpdDC = updDC;
                        itemObj.mUpdMC = updMC;
                        itemObj.mUpdSC = updSC;
                        itemObj.mLuck = luck;
                        itemObj.mProtect = protect;
                        itemObj.mValidation = validation;
                        itemObj.mRemainTime = remainTime;
                        itemObj.mWashPrayAdd = washPrayAdd;
                        itemObj.mWashPrayflags = washPrayflags;
                        itemObj.mCritRate = critRate;
                        itemObj.mZipNum = zipNum;
                        itemObj.mStone1 = stone1;
                        itemObj.mStone2 = stone2;
                        itemObj.mStone3 = stone3;
                        itemObj.mStone4 = stone4;
                        itemObj.mTalisman_level = talisman_level;
                        itemObj.mTalisman_exp = talisman_exp;
                        itemObj.mTalisman_hp = talisman_hp;
                        itemObj.mTalisman_ac = talisman_ac;
                        itemObj.mTalisman_acm = talisman_acm;
                        itemObj.mTalisman_mac = talisman_mac;
                        itemObj.mTalisman_macm = talisman_macm;
                        itemObj.mTalisman_dc = talisman_dc;
                        itemObj.mTalisman_dcm = talisman_dcm;
                        itemObj.mTalisman_sc = talisman_sc;
                        itemObj.mTalisman_scm = talisman_scm;
                        itemObj.mTalisman_mc = talisman_mc;
                        itemObj.mTalisman_mcm = talisman_mcm;
                        itemObj.show_flags = showFlag;
                        itemObj.mComat_effectiveness = combat_effectiveness;
                        if (itemObj.mTypeID > 0)
                        {
                            mMainCharacter.mItems[itemObj.mPosition] = itemObj;
                        }
                    }
                }

                // The event is raised after the lock on mItems is released, so listeners can lock
                // mItems again to read the item at this position.
                dic["position"] = position;
                dic["show_flags"] = showFlag;
                InterClientEvent.Call_ITEM_CHANGE(dic);
            }
		}

        #endregion
    }

}
