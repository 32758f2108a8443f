/*
 * Decodes server notifications from a ByteArray covering the guild shop and guild level,
 * strengthening tables, secret treasure, mail, mounts, equipment, suit sets, rearm results and
 * player profiles. Each handler reads its fields strictly in wire order. It then repackages them
 * into dictionaries for a static InterClientEvent callback, updates shared client state, or does
 * both. The shared state here includes the strengthen tables, mGuildList, mMountDesp,
 * mSuitSetDesp, mMainCharacter and the ghost tables in mMap. mMountDesp, mMap.mGhosts,
 * mMap.mMiniGhosts and the main character's items are touched here only under Monitor locks on
 * those dictionaries. A mount change needs the matching mount description handled first.
 */
namespace InterMsg
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Threading;
    public partial class InterClient
    {
        /// <summary>
        /// Reads five ints and forwards them unchanged under lowercase keys; the handler changes no
        /// client state itself, so everything it carries reaches the rest of the client only
        /// through the event argument.
        /// </summary>
        public void netNotifyGuildShop_Update(ByteArray mMsg)
        {
            // Each read advances the message cursor, so the order of these reads must match the
            // order in which the sender wrote the fields; swapping two reads silently swaps their
            // values.
            int playerId = mMsg.readInt();
            int page = mMsg.readInt();
            int index = mMsg.readInt();
            int itemId = mMsg.readInt();
            int count = mMsg.readInt();
            Dictionary<string, int> kvParam = new Dictionary<string, int>();
            kvParam.Add("playerid", playerId);
            kvParam.Add("page", page);
            kvParam.Add("index", index);
            kvParam.Add("itemid", itemId);
            kvParam.Add("num", count);
            InterClientEvent.Call_NOTIFY_GUILD_SHOP_UPDATE(kvParam);
        }

        /// <summary>
        /// Fills three nested lookup tables (group key to level to bonus) from a list of groups,
        /// each carrying its own entry list. Entries merge into what is already stored: a repeated
        /// level overwrites its bonus and other levels stay, so a later message adds to earlier
        /// data rather than clearing it. No event is raised.
        /// </summary>
        private void netNotifyStrengthenParam(ByteArray mMsg)
        {
            int groupCount = mMsg.readInt();
            for (int i = 0; i < groupCount; i++)
            {
                int key = mMsg.readInt();
                int entryCount = mMsg.readInt();
                // Overwritten for every group, so after the loop it holds the entry count of the
                // last group read; a message with zero groups leaves the previous value in place.
                this.StrengthenNum = entryCount;
                for (int j = 0; j < entryCount; j++)
                {
                    // Both values are read before the key is classified, so entries of a key that
                    // matches no case still consume their two ints and keep the stream aligned for
                    // the next entry.
                    int level = mMsg.readInt();
                    int bonus = mMsg.readInt();
                    // The hundreds part of the key picks the table. Key 105 gives 1 and goes to
                    // SoldiersStrengthen, 230 gives 2 and goes to MasterStrengthen, and 399 gives
                    // 3 and goes to PriestsStrengthen. Keys such as 42 or 450 give 0 or 4, match
                    // no case and are dropped. Integer division truncates toward zero, so -150
                    // gives -1 and is dropped too.
                    switch (key / 100)
                    {
                        case 1:
                            if (this.SoldiersStrengthen.ContainsKey(key))
                            {
                                this.SoldiersStrengthen[key][level] = bonus;
                            }
                            else
                            {
                                // The first entry for an unseen key creates its inner table; later
                                // entries for that key, in this message or a later one, take the
                                // branch above and extend it.
                                Dictionary<int, int> bonusByLevel = new Dictionary<int, int>();
                                bonusByLevel[level] = bonus;
                                this.SoldiersStrengthen[key] = bonusByLevel;
                            }
                            break;

                        case 2:
                            if (this.MasterStrengthen.ContainsKey(key))
                            {
                                this.MasterStrengthen[key][level] = bonus;
                            }
                            else
                            {
                                Dictionary<int, int> bonusByLevel = new Dictionary<int, int>();
                                bonusByLevel[level] = bonus;
                                this.MasterStrengthen[key] = bonusByLevel;
                            }
                            break;

                        case 3:
                            if (this.PriestsStrengthen.ContainsKey(key))
                            {
                                this.PriestsStrengthen[key][level] = bonus;
                            }
                            else
                            {
                                Dictionary<int, int> bonusByLevel = new Dictionary<int, int>();
                                bonusByLevel[level] = bonus;
                                this.PriestsStrengthen[key] = bonusByLevel;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Forwards nine ints from one fast strengthen result in wire order; listeners read them
        /// back only by these exact key strings, so a key renamed here must be renamed in every
        /// listener.
        /// </summary>
        private void netNotifyFastStrengthen(ByteArray mMsg)
        {
            int position = mMsg.readInt();
            int toLevel = mMsg.readInt();
            int upgradeStatus = mMsg.readInt();
            int useGold = mMsg.readInt();
            int useVcoin = mMsg.readInt();
            int useProtectionNum = mMsg.readInt();
            int autoBuyProtectionCnt = mMsg.readInt();
            int useStones = mMsg.readInt();
            int operateCnt = mMsg.readInt();
            Dictionary<string, int> kvParam = new Dictionary<string, int>();
            kvParam.Add("positon", position);
            kvParam.Add("toLevel", toLevel);
            kvParam.Add("upgradeStatus", upgradeStatus);
            kvParam.Add("useGold", useGold);
            kvParam.Add("useVcoin", useVcoin);
            kvParam.Add("useProtectionNum", useProtectionNum);
            kvParam.Add("autoBuyProtectionCnt", autoBuyProtectionCnt);
            kvParam.Add("useStones", useStones);
            kvParam.Add("operateCnt", operateCnt);
            InterClientEvent.Call_NOTIFY_FAST_STRENGTHEN(kvParam);
        }

        /// <summary>
        /// Mixes an int flag with three strings, so the dictionary holds object values and
        /// listeners must cast each one back to int or string. The int is read first, then the
        /// three strings through readString, matching the sender's layout.
        /// </summary>
        private void netNotifyNewFunction(ByteArray mMsg)
        {
            int flag = mMsg.readInt();
            string icon = this.readString(mMsg);
            string msg = this.readString(mMsg);
            string msgDetail = this.readString(mMsg);
            Dictionary<string, object> kvParam = new Dictionary<string, object>();
            kvParam.Add("flag", flag);
            kvParam.Add("Icon", icon);
            kvParam.Add("msg", msg);
            kvParam.Add("msgDetail", msgDetail);
            InterClientEvent.Call_NOTIFY_NEW_FUNCTION(kvParam);
        }

        /// <summary>
        /// Here the change type string comes first on the wire, before the three counters; moving
        /// it after them would misread every field of the message.
        /// </summary>
        private void netNotifyActivityLevel(ByteArray mMsg)
        {
            string addType = this.readString(mMsg);
            int addPoint = mMsg.readInt();
            int allPoint = mMsg.readInt();
            int addCnt = mMsg.readInt();
            Dictionary<string, object> kvParam = new Dictionary<string, object>();
            kvParam.Add("addtype", addType);
            kvParam.Add("addpoint", addPoint);
            kvParam.Add("allpoint", allPoint);
            kvParam.Add("addCnt", addCnt);
            InterClientEvent.Call_NOTIFY_ACTIVITY_LEVEL(kvParam);
        }

        /// <summary>
        /// Packs a name and a variable number of slots into one flat dictionary, with slot i stored
        /// under the key i.ToString(). With two slots the keys are secret_name, 0 and 1. No count
        /// key is added, so listeners find the slots by probing 0, 1 and onward until a key is
        /// missing.
        /// </summary>
        private void netNotifySecretParam(ByteArray mMsg)
        {
            Dictionary<string, object> kvParam = new Dictionary<string, object>();
            string secretName = this.readString(mMsg);
            int entryCount = mMsg.readInt();
            kvParam.Add("secret_name", secretName);
            for (int i = 0; i < entryCount; i++)
            {
                int pos = mMsg.readInt();
                int itemId = mMsg.readInt();
                int disable = mMsg.readInt();
                int count = mMsg.readInt();
                // Each slot becomes its own inner dictionary; its key names mix styles (iItemID,
                // iDisable, pos, num), and listeners must match them exactly.
                kvParam.Add(i.ToString(), new Dictionary<string, object> { 
                { 
                    "pos",
                    pos
                }, 
                { 
                    "iItemID",
                    itemId
                }, 
                { 
                    "iDisable",
                    disable
                }, 
                { 
                    "num",
                    count
                } });
            }
            InterClientEvent.Call_NOTIFY_SECRET_PARAM(kvParam);
        }

        /// <summary>
        /// Uses the same flat layout as netNotifySecretParam: three header keys, then each found
        /// treasure under 0, 1 and onward. The entry count is read after the three header fields,
        /// so it must stay after treasure_find_num in the read order.
        /// </summary>
        private void netNotifySecretResult(ByteArray mMsg)
        {
            Dictionary<string, object> kvParam = new Dictionary<string, object>();
            int sendType = mMsg.readInt();
            string name = this.readString(mMsg);
            int treasureFindNum = mMsg.readInt();
            kvParam.Add("send_type", sendType);
            kvParam.Add("name", name);
            kvParam.Add("treasure_find_num", treasureFindNum);
            int entryCount = mMsg.readInt();
            for (int i = 0; i < entryCount; i++)
            {
                int typeId = mMsg.readInt();
                string treasureName = this.readString(mMsg);
                int pos = mMsg.readInt();
                int count = mMsg.readInt();
                kvParam.Add(i.ToString(), new Dictionary<string, object> { 
                { 
                    "type_id",
                    typeId
                }, 
                { 
                    "treasure_name",
                    treasureName
                }, 
                { 
                    "pos",
                    pos
                }, 
                { 
                    "num",
                    count
                } });
            }
            InterClientEvent.Call_NOTIFY_SECRET_RESULT(kvParam);
        }

        /// <summary>
        /// Forwards a single int directly as the event argument, with no dictionary wrapper.
        /// </summary>
        private void netNotifySecretType(ByteArray mMsg)
        {
            int secretType = mMsg.readInt();
            InterClientEvent.Call_NOTIFY_SECRET_TYPE(secretType);
        }

        /// <summary>
        /// Updates the main character's own guild entry, found by the locally stored guild name
        /// rather than by anything in the message. If mGuildList has no entry under that name, the
        /// three values are read and discarded. The event still fires with a null argument, so
        /// listeners can only get the values from mGuildList.
        /// </summary>
        private void netNotifyGuildLevel(ByteArray mMsg)
        {
            string key = this.mMainCharacter.mGuildName;
            int level = mMsg.readInt();
            int donation = mMsg.readInt();
            int memberMax = mMsg.readInt();
            if (this.mGuildList.ContainsKey(key))
            {
                InterGuild guild = this.mGuildList[key];
                guild.mDonation = donation;
                guild.mLevel = level;
                guild.Member_Max = memberMax;
                this.mGuildList[key] = guild;
            }
            InterClientEvent.Call_NOTIFY_GUILD_LEVEL(null);
        }

        /// <summary>
        /// Passes one int straight through to the event.
        /// </summary>
        private void cNotifyEveryDayWindowid(ByteArray mMsg)
        {
            int windowId = mMsg.readInt();
            InterClientEvent.Call_NOTIFY_EVERY_DAY_WINDOWID(windowId);
        }

        /// <summary>
        /// Forwards two triples of x, y and direction, prefixed c and s, as plain ints without
        /// touching the map or the main character.
        /// </summary>
        private void netNotifyMainPlayerLocalPosition(ByteArray mMsg)
        {
            int cposX = mMsg.readInt();
            int cposY = mMsg.readInt();
            int cdir = mMsg.readInt();
            int sposX = mMsg.readInt();
            int sposY = mMsg.readInt();
            int sdir = mMsg.readInt();
            Dictionary<string, int> kvParam = new Dictionary<string, int>();
            kvParam.Add("cpos_x", cposX);
            kvParam.Add("cpos_y", cposY);
            kvParam.Add("cdir", cdir);
            kvParam.Add("spos_x", sposX);
            kvParam.Add("spos_y", sposY);
            kvParam.Add("sdir", sdir);
            InterClientEvent.Call_NOTIFY_MAIN_PLAYER_POSITION(kvParam);
        }

        /// <summary>
        /// Announces one new mail by index, title and content type; no local mail table is updated
        /// here.
        /// </summary>
        private void netNotifyNewMail(ByteArray mMsg)
        {
            Dictionary<string, object> kvParam = new Dictionary<string, object>();
            int index = mMsg.readInt();
            string title = this.readString(mMsg);
            int contentType = mMsg.readInt();
            kvParam.Add("index", index);
            kvParam.Add("strTitle", title);
            kvParam.Add("content_type", contentType);
            InterClientEvent.Call_NOTIFY_NEW_MAIL(kvParam);
        }

        /// <summary>
        /// The count read first bounds the loop, and size repeats it next to the list. A count of
        /// zero sends size 0 with an empty list; duplicate indexes are passed through as they
        /// arrive.
        /// </summary>
        private void netNotifyDeleteMessages(ByteArray mMsg)
        {
            Dictionary<string, object> kvParam = new Dictionary<string, object>();
            List<int> list = new List<int>();
            int count = mMsg.readInt();
            for (int i = 0; i < count; i++)
            {
                int item = mMsg.readInt();
                list.Add(item);
            }
            kvParam.Add("size", count);
            kvParam.Add("index", list);
            InterClientEvent.Call_NOTIFY_DELETE_MESSAGES(kvParam);
        }

        /// <summary>
        /// Sends the whole batch as one list, in wire order, with one dictionary per mail. The
        /// dictionaries have int values, so these entries carry no strings.
        /// </summary>
        private void netNotifyMail(ByteArray mMsg)
        {
            List<Dictionary<string, int>> list = new List<Dictionary<string, int>>();
            int mailCount = mMsg.readInt();
            for (int i = 0; i < mailCount; i++)
            {
                Dictionary<string, int> item = new Dictionary<string, int>();
                int index = mMsg.readInt();
                int state = mMsg.readInt();
                int mailTime = mMsg.readInt();
                int contentType = mMsg.readInt();
                item.Add("index", index);
                item.Add("istate", state);
                item.Add("mailtime", mailTime);
                item.Add("content_type", contentType);
                list.Add(item);
            }
            InterClientEvent.Call_NOTIFY_MAIL(list);
        }

        /// <summary>
        /// The title follows the two ints on the wire here, whereas netNotifyNewMail reads its
        /// title between the index and the content type; each handler must keep its own order.
        /// </summary>
        private void netNotifyMailTitle(ByteArray mMsg)
        {
            Dictionary<string, object> kvParam = new Dictionary<string, object>();
            int index = mMsg.readInt();
            int state = mMsg.readInt();
            string title = this.readString(mMsg);
            kvParam.Add("index", index);
            kvParam.Add("istate", state);
            kvParam.Add("strTitle", title);
            InterClientEvent.Call_NOTIFY_MAIL_TITLE(kvParam);
        }

        /// <summary>
        /// Reads the content string first, before index and state, then a counted list of
        /// attachments, each with type id, count and flag; a count of zero yields an empty items
        /// list.
        /// </summary>
        private void netNotifyMailData(ByteArray mMsg)
        {
            Dictionary<string, object> kvParam = new Dictionary<string, object>();
            List<Dictionary<string, int>> list = new List<Dictionary<string, int>>();
            string content = this.readString(mMsg);
            int index = mMsg.readInt();
            int state = mMsg.readInt();
            int itemCount = mMsg.readInt();
            for (int i = 0; i < itemCount; i++)
            {
                Dictionary<string, int> item = new Dictionary<string, int>();
                int typeId = mMsg.readInt();
                int count = mMsg.readInt();
                int flag = mMsg.readInt();
                item.Add("type_id", typeId);
                item.Add("num", count);
                item.Add("flag", flag);
                list.Add(item);
            }
            kvParam.Add("strContent", content);
            kvParam.Add("index", index);
            kvParam.Add("istate", state);
            kvParam.Add("items", list);
            InterClientEvent.Call_NOTIFY_MAIL_DATA(kvParam);
        }

        /// <summary>
        /// Forwards three ints as one flat int dictionary.
        /// </summary>
        private void netNotifyMailItem(ByteArray mMsg)
        {
            Dictionary<string, int> kvParam = new Dictionary<string, int>();
            int index = mMsg.readInt();
            int openState = mMsg.readInt();
            int mailNewState = mMsg.readInt();
            kvParam.Add("index", index);
            kvParam.Add("openstate", openState);
            kvParam.Add("mailnewstate", mailNewState);
            InterClientEvent.Call_NOTIFY_MAIL_ITEM(kvParam);
        }

        /// <summary>
        /// Decodes one mount definition: forty-seven ints and one unsigned experience value, then
        /// the name and description strings. It stores the result in mMountDesp keyed by type id.
        /// The field order is fixed by the sender, so inserting or moving one read shifts every
        /// later field.
        /// </summary>
        private void netNotifyMountDesp(ByteArray mMsg)
        {
            InterMountDef info = new InterMountDef();
            info.mType_id = mMsg.readInt();
            info.mResource_id = mMsg.readInt();
            info.mCoin_id = mMsg.readInt();
            info.mNextExp = mMsg.readUnsignedInt();
            info.mGrade = mMsg.readInt();
            info.mNeed_player_level = mMsg.readInt();
            info.mNeed_job = mMsg.readInt();
            info.mUp_to_type_id = mMsg.readInt();
            info.mSub_level_num = mMsg.readInt();
            info.mAdd_hp = mMsg.readInt();
            info.mAdd_mp = mMsg.readInt();
            info.mAdd_ac = mMsg.readInt();
            info.mAdd_acmax = mMsg.readInt();
            info.mAdd_mac = mMsg.readInt();
            info.mAdd_macmax = mMsg.readInt();
            info.mAdd_dc = mMsg.readInt();
            info.mAdd_dcmax = mMsg.readInt();
            info.mAdd_mc = mMsg.readInt();
            info.mAdd_mcmax = mMsg.readInt();
            info.mAdd_sc = mMsg.readInt();
            info.mAdd_sc_max = mMsg.readInt();
            info.mAdd_luck = mMsg.readInt();
            info.mAdd_crit_rate = mMsg.readInt();
            info.mAdd_accuracy = mMsg.readInt();
            info.mAdd_dodge = mMsg.readInt();
            info.mAdd_xuxue_prob = mMsg.readInt();
            info.mAdd_xuxue_pre = mMsg.readInt();
            info.mAdd_Speed = mMsg.readInt();
            info.mAdd_comat_effectiveness = mMsg.readInt();
            info.mAdd_hp_up = mMsg.readInt();
            info.mAdd_mp_up = mMsg.readInt();
            info.mAdd_ac_up = mMsg.readInt();
            info.mAdd_acmax_up = mMsg.readInt();
            info.mAdd_mac_up = mMsg.readInt();
            info.mAdd_macmax_up = mMsg.readInt();
            info.mAdd_dc_up = mMsg.readInt();
            info.mAdd_dcmax_up = mMsg.readInt();
            info.mAdd_mc_up = mMsg.readInt();
            info.mAdd_mcmax_up = mMsg.readInt();
            info.mAdd_sc_up = mMsg.readInt();
            info.mAdd_sc_max_up = mMsg.readInt();
            info.mAdd_luck_up = mMsg.readInt();
            info.mAdd_crit_rate_up = mMsg.readInt();
            info.mAdd_accuracy_up = mMsg.readInt();
            info.mAdd_dodge_up = mMsg.readInt();
            info.mAdd_xuxue_prob_up = mMsg.readInt();
            info.mAdd_xuxue_pres_up = mMsg.readInt();
            info.mAdd_comat_effectiveness_up = mMsg.readInt();
            info.mName = this.readString(mMsg);
            info.mDesp = this.readString(mMsg);
            Dictionary<object, InterMountDef> dictionary;
            // Monitor.Enter and Exit in try/finally is the expansion of a lock statement; the lock
            // is released even if the update throws, and it guards against code on other threads
            // that locks the same dictionary.
            Monitor.Enter(dictionary = this.mMountDesp);
            try
            {
                // A definition for a known type replaces the old one. The key type is object, so a
                // boxed int key matches only lookups with an int of equal value, not a uint.
                if (this.mMountDesp.ContainsKey(info.mType_id))
                {
                    this.mMountDesp[info.mType_id] = info;
                }
                else
                {
                    this.mMountDesp.Add(info.mType_id, info);
                }
            }
            finally
            {
                Monitor.Exit(dictionary);
            }
            // Raised after the lock is released, with no argument; listeners read the new
            // definition from mMountDesp.
            InterClientEvent.Call_NOTIFY_MOUNT_DESP(null);
        }

        /// <summary>
        /// Replaces the main character's mount record, then syncs the mount resource on the main
        /// character's map ghost. It needs mMountDesp to already hold a definition for the new type
        /// id, because the indexer throws KeyNotFoundException otherwise. So a mount description
        /// must be handled before any mount change that refers to it.
        /// </summary>
        private void netNotifyMountChange(ByteArray mMsg)
        {
            // The wire layout differs from netNotifyInfoMountChange: flags comes first and there
            // is no activation field, so the two read sequences are not interchangeable.
            InterMount mounts = new InterMount();
            mounts.mFlags = mMsg.readInt();
            mounts.mIndexId = mMsg.readInt();
            mounts.mTypeId = mMsg.readInt();
            mounts.mSubLevelNum = mMsg.readInt();
            mounts.mUExp = mMsg.readUnsignedInt();
            mounts.mAdd_hp = mMsg.readInt();
            mounts.mAdd_mp = mMsg.readInt();
            mounts.mAdd_ac = mMsg.readInt();
            mounts.mAdd_acmax = mMsg.readInt();
            mounts.mAdd_mac = mMsg.readInt();
            mounts.mAdd_macmax = mMsg.readInt();
            mounts.mAdd_dc = mMsg.readInt();
            mounts.mAdd_dcmax = mMsg.readInt();
            mounts.mAdd_mc = mMsg.readInt();
            mounts.mAdd_mcmax = mMsg.readInt();
            mounts.mAdd_sc = mMsg.readInt();
            mounts.mAdd_sc_max = mMsg.readInt();
            mounts.mAdd_luck = mMsg.readInt();
            mounts.mAdd_crit_rate = mMsg.readInt();
            mounts.mAdd_accuracy = mMsg.readInt();
            mounts.mAdd_dodge = mMsg.readInt();
            mounts.mAdd_xuxue_prob = mMsg.readInt();
            mounts.mAdd_xuxue_pres = mMsg.readInt();
            mounts.mAdd_comat_effectiveness = mMsg.readInt();
            // The record is assigned before the resource lookup, so it is already in place even if
            // that lookup throws.
            this.mMainCharacter.mMounts = mounts;
            int mResource_id = 0;
            Dictionary<object, InterMountDef> dictionary;
            Monitor.Enter(dictionary = this.mMountDesp);
            try
            {
                mResource_id = this.mMountDesp[mounts.mTypeId].mResource_id;
            }
            finally
            {
                Monitor.Exit(dictionary);
            }
            // The comparison uses the resource id, not the type id, so two mount types that share
            // a resource leave the ghost untouched and raise no PLAYER_CHANGE.
            if (this.mMainCharacter.mMount != mResource_id)
            {
                InterGhost ghost;
                Dictionary<string, InterGhost> dictionary2;
                // mGhosts is keyed by the decimal string of the id, the same form
                // netNotifyOperatorMount uses when it inserts ghosts.
                Monitor.Enter(dictionary2 = this.mMap.mGhosts);
                try
                {
                    // If the main character has no ghost on the map, nothing is updated and
                    // PLAYER_CHANGE is not raised, but NOTIFY_MOUNT_CHANGE still fires below.
                    if (this.mMap.mGhosts.ContainsKey(this.mMainCharacter.mID.ToString()))
                    {
                        ghost = this.mMap.mGhosts[this.mMainCharacter.mID.ToString()];
                        ghost.mMount = mResource_id;
                        InterClientEvent.Call_PLAYER_CHANGE(this.mMainCharacter.mID);
                    }
                }
                finally
                {
                    Monitor.Exit(dictionary2);
                }
            }
            InterClientEvent.Call_NOTIFY_MOUNT_CHANGE(null);
        }

        private void netNotifyActivatedMount(ByteArray mMsg)
        {
            int num = mMsg.readInt();
        }

        /// <summary>
        /// Handles any player's mount state, keyed by a player id whose ghost lives in
        /// mMap.mGhosts. A mount value of 0 leaves the ghosts untouched and sends flags 1. Any
        /// other value updates or creates the ghost and sends flags 0.
        /// </summary>
        private void netNotifyOperatorMount(ByteArray mMsg)
        {
            int playerId = mMsg.readInt();
            int mount = mMsg.readInt();
            Dictionary<string, int> kvParam = new Dictionary<string, int>();
            if (mount != 0)
            {
                InterGhost ghost;
                Dictionary<string, InterGhost> dictionary;
                Monitor.Enter(dictionary = this.mMap.mGhosts);
                try
                {
                    if (this.mMap.mGhosts.ContainsKey(playerId.ToString()))
                    {
                        ghost = this.mMap.mGhosts[playerId.ToString()];
                        // PLAYER_CHANGE fires only when the stored mount actually changes, so a
                        // repeated notification with the same mount raises only
                        // NOTIFY_OPERATOR_MOUNT.
                        if (ghost.mMount != mount)
                        {
                            ghost.mMount = mount;
                            InterClientEvent.Call_PLAYER_CHANGE(playerId);
                        }
                    }
                    else
                    {
                        // A player not yet on the map gets a placeholder ghost holding only its id
                        // and mount; no PLAYER_CHANGE is raised for it.
                        ghost = new InterGhost();
                        ghost.mID = (uint) playerId;
                        ghost.mMount = mount;
                        this.mMap.mGhosts.Add(ghost.mID.ToString(), ghost);
                    }
                }
                finally
                {
                    Monitor.Exit(dictionary);
                }
                kvParam.Add("id", playerId);
                kvParam.Add("flags", 0);
                InterClientEvent.Call_NOTIFY_OPERATOR_MOUNT(kvParam);
            }
            else
            {
                kvParam.Add("id", playerId);
                kvParam.Add("flags", 1);
                InterClientEvent.Call_NOTIFY_OPERATOR_MOUNT(kvParam);
            }
        }

        /// <summary>
        /// Stores another player's mount record on that player's mMiniGhosts entry, creating the
        /// entry if needed. No NOTIFY event is raised here, only PLAYER_CHANGE when the part of the
        /// type id compared below differs.
        /// </summary>
        private void netNotifyInfoMountChange(ByteArray mMsg)
        {
            InterMount mounts = new InterMount();
            int playerId = mMsg.readInt();
            mounts.mIndexId = mMsg.readInt();
            mounts.mTypeId = mMsg.readInt();
            mounts.mSubLevelNum = mMsg.readInt();
            mounts.mIsActivate = mMsg.readInt();
            mounts.mUExp = mMsg.readUnsignedInt();
            mounts.mAdd_hp = mMsg.readInt();
            mounts.mAdd_mp = mMsg.readInt();
            mounts.mAdd_ac = mMsg.readInt();
            mounts.mAdd_acmax = mMsg.readInt();
            mounts.mAdd_mac = mMsg.readInt();
            mounts.mAdd_macmax = mMsg.readInt();
            mounts.mAdd_dc = mMsg.readInt();
            mounts.mAdd_dcmax = mMsg.readInt();
            mounts.mAdd_mc = mMsg.readInt();
            mounts.mAdd_mcmax = mMsg.readInt();
            mounts.mAdd_sc = mMsg.readInt();
            mounts.mAdd_sc_max = mMsg.readInt();
            mounts.mAdd_luck = mMsg.readInt();
            mounts.mAdd_crit_rate = mMsg.readInt();
            mounts.mAdd_accuracy = mMsg.readInt();
            mounts.mAdd_dodge = mMsg.readInt();
            mounts.mAdd_xuxue_prob = mMsg.readInt();
            mounts.mAdd_xuxue_pres = mMsg.readInt();
            mounts.mAdd_comat_effectiveness = mMsg.readInt();
            InterGhost ghost;
            Dictionary<object, InterGhost> dictionary;
            Monitor.Enter(dictionary = this.mMap.mMiniGhosts);
            try
            {
                // mMiniGhosts is keyed by object holding a boxed uint, so every lookup casts to
                // uint; a boxed int of the same value would not match. The test compares type ids
                // divided by 10000000. For example, 20000003 and 20000105 both give 2 and raise
                // nothing, while 10000001 and 20000001 give 1 and 2 and raise PLAYER_CHANGE.
                if (this.mMap.mMiniGhosts.ContainsKey((uint) playerId))
                {
                    // The old mount is compared before the new one is stored; a ghost with no
                    // mount yet raises nothing.
                    if (this.mMap.mMiniGhosts[(uint) playerId].mInfoMounts != null && (this.mMap.mMiniGhosts[(uint) playerId].mInfoMounts.mTypeId / 10000000) != (mounts.mTypeId / 10000000))
                    {
                        InterClientEvent.Call_PLAYER_CHANGE((uint) playerId);
                    }
                    this.mMap.mMiniGhosts[(uint) playerId].mInfoMounts = mounts;
                }
                else
                {
                    // A new entry starts as an empty ghost with only its mount record set; the
                    // comparison is skipped, so no PLAYER_CHANGE is raised.
                    ghost = new InterGhost();
                    this.mMap.mMiniGhosts[(uint) playerId] = ghost;
                    this.mMap.mMiniGhosts[(uint) playerId].mInfoMounts = mounts;
                }
            }
            finally
            {
                Monitor.Exit(dictionary);
            }
        }

        /// <summary>
        /// Updates only the experience pair on the main character's current mount record and raises
        /// no event. The leading int is read to move past it, because the two unsigned values
        /// follow it on the wire.
        /// </summary>
        private void netNotifyMountExpChange(ByteArray mMsg)
        {
            int num = mMsg.readInt();
            uint exp = mMsg.readUnsignedInt();
            uint nextExp = mMsg.readUnsignedInt();
            this.mMainCharacter.mMounts.mUExp = exp;
            this.mMainCharacter.mMounts.mNextExp = nextExp;
        }

        /// <summary>
        /// Applies new bonuses, name, icon and quality to one existing equipment entry. The entry
        /// is either in the main character's items or in another player's mini-ghost items, chosen
        /// by comparing the player id with the main character's id. All fields are read before any
        /// lock is taken. The entry must already exist under keyIndex, since the indexer throws
        /// otherwise. No event is raised.
        /// </summary>
        private void netNotifyMountEquipChange(ByteArray mMsg)
        {
            int playerId = mMsg.readInt();
            int keyIndex = mMsg.readInt();
            int mAddHp = mMsg.readInt();
            int mAddAC = mMsg.readInt();
            int mAddACMax = mMsg.readInt();
            int mAddMAC = mMsg.readInt();
            int mAddMACMax = mMsg.readInt();
            int mAddDC = mMsg.readInt();
            int mAddDCMax = mMsg.readInt();
            int mAddMC = mMsg.readInt();
            int mAddMCMax = mMsg.readInt();
            int mAddSC = mMsg.readInt();
            int mAddSCMax = mMsg.readInt();
            string name = this.readString(mMsg);
            int mIconID = mMsg.readInt();
            int mQuality = mMsg.readInt();
            InterItem item;
            if (this.mMainCharacter.mID == playerId)
            {
                Dictionary<object, object> dictionary;
                Monitor.Enter(dictionary = this.mMainCharacter.mItems);
                try
                {
                    item = (InterItem) this.mMainCharacter.mItems[keyIndex];
                    item.mAddHp = mAddHp;
                    item.mAddAC = mAddAC;
                    item.mAddACMax = mAddACMax;
                    item.mAddMAC = mAddMAC;
                    item.mAddMACMax = mAddMACMax;
                    item.mAddDC = mAddDC;
                    item.mAddDCMax = mAddDCMax;
                    item.mAddMC = mAddMC;
                    item.mAddMCMax = mAddMCMax;
                    item.mAddSC = mAddSC;
                    item.mAddSCMax = mAddSCMax;
                    item.mName = name;
                    item.mIconID = mIconID;
                    item.mQuality = mQuality;
                }
                finally
                {
                    Monitor.Exit(dictionary);
                }
            }
            else
            {
                Dictionary<object, InterGhost> dictionary2;
                Monitor.Enter(dictionary2 = this.mMap.mMiniGhosts);
                try
                {
                    // The id is cast to uint to match how mMiniGhosts keys are stored; for other
                    // players the mMiniGhosts entry must exist as well, or this lookup throws.
                    item = (InterItem) this.mMap.mMiniGhosts[(uint) playerId].mInfoItems[keyIndex];
                    item.mAddHp = mAddHp;
                    item.mAddAC = mAddAC;
                    item.mAddACMax = mAddACMax;
                    item.mAddMAC = mAddMAC;
                    item.mAddMACMax = mAddMACMax;
                    item.mAddDC = mAddDC;
                    item.mAddDCMax = mAddDCMax;
                    item.mAddMC = mAddMC;
                    item.mAddMCMax = mAddMCMax;
                    item.mAddSC = mAddSC;
                    item.mAddSCMax = mAddSCMax;
                    item.mName = name;
                    item.mIconID = mIconID;
                    item.mQuality = mQuality;
                }
                finally
                {
                    Monitor.Exit(dictionary2);
                }
            }
        }

        /// <summary>
        /// Decodes a suit set description and caches it in mSuitSetDesp under its set id, replacing
        /// any earlier entry; no event is raised, so the data is reached only through that cache.
        /// </summary>
        private void netNotifySuitSetDesp(ByteArray mMsg)
        {
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            Dictionary<string, object> item = null;
            List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
            int key = mMsg.readInt();
            string name = this.readString(mMsg);
            int allSetNum = mMsg.readInt();
            int tierCount = mMsg.readInt();
            int suitNum = 0;
            string attribs = "";
            int valueCount = 0;
            // Each tier carries its own value count. For example, with tierCount 2 and a first
            // tier whose count is 3, the loop reads suitNum, the attribute string, 3 and then
            // three ints before starting the second tier.
            for (int i = 0; i < tierCount; i++)
            {
                item = new Dictionary<string, object>();
                suitNum = mMsg.readInt();
                attribs = this.readString(mMsg);
                valueCount = mMsg.readInt();
                List<int> values = new List<int>();
                for (int j = 0; j < valueCount; j++)
                {
                    values.Add(mMsg.readInt());
                }
                item.Add("suitNum", suitNum);
                item.Add("strAttribs", attribs);
                // size always equals values.Count, since the inner loop adds exactly valueCount
                // ints.
                item.Add("size", valueCount);
                item.Add("iValue", values);
                list.Add(item);
            }
            dictionary.Add("name", name);
            dictionary.Add("iSuitSetId", key);
            dictionary.Add("iAllSetNum", allSetNum);
            dictionary.Add("iSize", tierCount);
            dictionary.Add("paramlist", list);
            if (this.mSuitSetDesp.ContainsKey(key))
            {
                this.mSuitSetDesp[key] = dictionary;
            }
            else
            {
                this.mSuitSetDesp.Add(key, dictionary);
            }
        }

        /// <summary>
        /// Each Add reads from the message while its argument is evaluated, so the order of these
        /// Add calls is the wire order and reordering them would swap fields. remain_time and
        /// exp_add follow the goods list on the wire even though good_array is added last.
        /// </summary>
        private void netNotifyRearmResult(ByteArray mMsg)
        {
            int goodCount = 0;
            Dictionary<object, object> kvParam = new Dictionary<object, object>();
            List<object> list = new List<object>();
            kvParam.Add("type", mMsg.readInt());
            kvParam.Add("totalNum", mMsg.readInt());
            kvParam.Add("num", mMsg.readInt());
            goodCount = mMsg.readInt();
            for (int i = 0; i < goodCount; i++)
            {
                Dictionary<object, object> dictionary = new Dictionary<object, object>();
                // Inside each good, the type id, the name and a final int are read in this order,
                // again fixed by the order of the Add calls.
                dictionary.Add("type_id", mMsg.readInt());
                dictionary.Add("good_name", this.readString(mMsg));
                dictionary.Add("others", mMsg.readInt());
                list.Add(dictionary);
            }
            kvParam.Add("remain_time", mMsg.readInt());
            kvParam.Add("exp_add", mMsg.readInt());
            kvParam.Add("good_array", list);
            InterClientEvent.Call_NOTIFY_REARM_RESULT(kvParam);
        }

        /// <summary>
        /// Reads a full player profile into a dictionary with object keys and remembers the player
        /// id in mTempSrcId. It copies most values onto that player's mini ghost and forwards the
        /// whole dictionary. The coutry string is passed to listeners but not copied onto the
        /// ghost.
        /// </summary>
        private void netResInfoPlayer(ByteArray mMsg)
        {
            Dictionary<object, object> kvParam = new Dictionary<object, object>();
            kvParam.Add("player_id", mMsg.readUnsignedInt());
            // The (uint) cast unboxes, which needs the stored value to be exactly a uint; likewise
            // each (int) cast below needs an int, so changing a read's return type would make
            // these casts throw InvalidCastException.
            mTempSrcId = (uint) kvParam["player_id"];
            kvParam.Add("name", this.readString(mMsg));
            kvParam.Add("guild", this.readString(mMsg));
            kvParam.Add("guildTitle", mMsg.readInt());
            kvParam.Add("coutry", this.readString(mMsg));
            kvParam.Add("gender", mMsg.readInt());
            kvParam.Add("gamemoney", mMsg.readInt());
            kvParam.Add("rebornlevel", mMsg.readInt());
            kvParam.Add("viplevel", mMsg.readInt());
            kvParam.Add("job", mMsg.readInt());
            kvParam.Add("lucky", mMsg.readInt());
            kvParam.Add("max_hp", mMsg.readInt());
            kvParam.Add("max_mp", mMsg.readInt());
            kvParam.Add("ac", mMsg.readInt());
            kvParam.Add("maxac", mMsg.readInt());
            kvParam.Add("mac", mMsg.readInt());
            kvParam.Add("maxmac", mMsg.readInt());
            kvParam.Add("dc", mMsg.readInt());
            kvParam.Add("maxdc", mMsg.readInt());
            kvParam.Add("mc", mMsg.readInt());
            kvParam.Add("maxmc", mMsg.readInt());
            kvParam.Add("sc", mMsg.readInt());
            kvParam.Add("maxsc", mMsg.readInt());
            kvParam.Add("accuracy", mMsg.readInt());
            kvParam.Add("dodge", mMsg.readInt());
            kvParam.Add("timelevel", mMsg.readInt());
            kvParam.Add("yuanshenlevel", mMsg.readInt());
            kvParam.Add("mRemainTimeTipEquipt", mMsg.readInt());
            kvParam.Add("level", mMsg.readInt());
            kvParam.Add("allce", mMsg.readInt());
            InterGhost ghost;
            Dictionary<object, InterGhost> dictionary;
            // Only the lookup or creation happens under the lock; the field copies below run after
            // it is released, on the ghost reference obtained here.
            Monitor.Enter(dictionary = this.mMap.mMiniGhosts);
            try
            {
                if (this.mMap.mMiniGhosts.ContainsKey((uint) kvParam["player_id"]))
                {
                    ghost = this.mMap.mMiniGhosts[(uint) kvParam["player_id"]];
                }
                else
                {
                    uint playerId;
                    this.mMap.mMiniGhosts[playerId = (uint) kvParam["player_id"]] = new InterGhost();
                    ghost = this.mMap.mMiniGhosts[playerId];
                }
            }
            finally
            {
                Monitor.Exit(dictionary);
            }
            // mID is set even for an existing entry, which gives a newly created ghost its id.
            ghost.mID = (uint) kvParam["player_id"];
            ghost.mName = (string) kvParam["name"];
            ghost.mGuildName = (string) kvParam["guild"];
            ghost.mGuildTitle = (int) kvParam["guildTitle"];
            ghost.mGhostGender = (int) kvParam["gender"];
            ghost.mGameMoney = (int) kvParam["gamemoney"];
            ghost.mRebornLevel = (int) kvParam["rebornlevel"];
            ghost.mVip = (int) kvParam["viplevel"];
            ghost.mGhostJob = (int) kvParam["job"];
            ghost.mLuckyValue = (int) kvParam["lucky"];
            ghost.mMaxHp = (int) kvParam["max_hp"];
            ghost.mMaxMp = (int) kvParam["max_mp"];
            ghost.mMaxAC = (int) kvParam["maxac"];
            ghost.mAC = (int) kvParam["ac"];
            ghost.mMaxMAC = (int) kvParam["maxmac"];
            ghost.mMAC = (int) kvParam["mac"];
            ghost.mMaxDC = (int) kvParam["maxdc"];
            ghost.mDC = (int) kvParam["dc"];
            ghost.mMaxMC = (int) kvParam["maxmc"];
            ghost.mMC = (int) kvParam["mc"];
            ghost.mMaxSC = (int) kvParam["maxsc"];
            ghost.mSC = (int) kvParam["sc"];
            ghost.mAccuracy = (int) kvParam["accuracy"];
            ghost.mDodge = (int) kvParam["dodge"];
            ghost.timelevel = (int) kvParam["timelevel"];
            ghost.yuanshenlevel = (int) kvParam["yuanshenlevel"];
            ghost.mRemainTimeTipEquipt = (int) kvParam["mRemainTimeTipEquipt"];
            ghost.mLevel = (int) kvParam["level"];
            ghost.mAllce = (int) kvParam["allce"];
            // Listeners get the same dictionary, including values such as coutry and player_id
            // that they read by these keys.
            InterClientEvent.Call_INFO_PLAYER(kvParam);
        }

        private void processIOError()
        {
        }

        private void processSecurityError()
        {
        }

        /// <summary>
        /// Wraps the value in a bracketed class tag and a closing [-] tag, so makespan("ff0000",
        /// "Hi") returns [ff0000]Hi[-]. Null arguments concatenate as empty strings.
        /// </summary>
        public string makespan(string cls, string value)
        {
            return ("[" + cls + "]" + value + "[-]");
        }

        /// <summary>
        /// Builds the same string as makespan for the same arguments.
        /// </summary>
        public string makespan1(string cls, string value)
        {
            return ("[" + cls + "]" + value + "[-]");
        }
    }
}
