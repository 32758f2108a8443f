/*
 * Decodes one incoming server message from the sequential reader mMsg. It reads a short message id
 * and then, in one switch, either parses the payload in place or hands the same reader to a
 * netRes/netNotify helper that does its own parsing. Parsed values update shared client state: the
 * main character, the map and its ghost table (locked whenever it is touched here), the guild
 * list, the chat history, the delayed-hit queue and the skill, hunt-life and shenqi definition
 * tables. Most cases then raise the matching InterClientEvent callback with a typed object, a
 * count or a Dictionary of boxed values. After any case returns normally, including an unknown id,
 * the id is kept in mLastCommand.
 */
using System;
using System.Collections.Generic;

namespace InterMsg
{
    public partial class InterClient
    {
        /// <summary>
        /// Handles exactly one message whose bytes are already in mMsg. Every case consumes fields
        /// in the exact order the server wrote them. Swapping two reads, or adding or dropping one,
        /// shifts every later field of that message. Event listeners run synchronously inside this
        /// call. They see client state that has already been updated for this message, except in
        /// the few cases noted below where the event is raised first.
        /// </summary>
        private void ParseMsg()
        {
            // The id is always the first field. Cases further down test the id against fixed
            // values and then read the rest of the payload themselves.
            int msgId = mMsg.readShort();
            // One scratch variable is shared by many cases. Each case that uses it assigns a fresh
            // Dictionary before adding keys, so no entries carry over from one message to the
            // next. Values are boxed, so later casts such as (int)info["dir"] must name the exact
            // boxed type: int for readInt or readShort results, uint for readUnsignedInt.
            Dictionary<object, object> info;
            // Only the map-meet and name-prefix cases assign this local. In every other case it
            // stays null.
            InterGhost ghost = null;

            switch (msgId)
            {
                case 12289:
                    // The payload is a single int, which goes straight to the listener with no
                    // client state changed.
                    InterClientEvent.Call_AUTHENTICATED(mMsg.readInt());
                    break;

                case 12353:
                {
                    // Only a result of 100 starts the keep-alive cycle. Any other result is still
                    // passed to ENTER_GAME, but no ping is sent.
                    int result = mMsg.readInt();
                    if (result == 100)
                    {
                        // Each ping sent here raises mPingWatchDog by one. The reply handled under
                        // message 15121 sets it back to 0, so a value that keeps rising means
                        // pings are going unanswered.
                        startdt = DateTime.Now.ToLocalTime();
                        mPingTick = getcurtime();
                        mPingWatchDog++;
                        ByteArray ping = BuildBA(15120);
                        SendMsg(ping);
                        // The timer is started only if one has been created. A null timer skips
                        // this without error.
                        if (pingTimer != null) pingTimer.Start();
                    }
                    InterClientEvent.Call_ENTER_GAME(result);
                    break;
                }

                case 12305:
                {
                    // The leading int and the time it arrived are stored together before the
                    // character records are read, so the value can later be compared with
                    // getcurtime().
                    mCharListChinaLimit = mMsg.readInt();
                    mCharListChinaLimitTick = getcurtime();
                    int charCount = mMsg.readInt();
                    // The list is emptied before it is refilled, so after this message it holds
                    // exactly charCount entries. A count of 0 leaves it empty.
                    mCharList.RemoveRange(0, mCharList.Count);
                    for (int i = 0; i < charCount; i++)
                    {
                        InterChar character = new InterChar();
                        character.mLevel = mMsg.readInt();
                        character.mJob = mMsg.readInt();
                        character.mGender = mMsg.readInt();
                        character.mOnline = mMsg.readInt();
                        // Each character record is four ints followed by a string. The listener
                        // receives only the count and reads the entries from mCharList.
                        character.mName = readString(mMsg);
                        mCharList.Add(character);
                    }
                    InterClientEvent.Call_LIST_CHARACTER(charCount);
                    break;
                }

                case 12321:
                    InterClientEvent.Call_CREATE_CHARACTER(mMsg.readInt());
                    break;

                case 12337:
                    InterClientEvent.Call_DELETE_CHARACTER(mMsg.readInt());
                    break;

                case 12291:
                    // The fields below are read in the order the load message carries them. The
                    // assignments that read nothing (the ghost gender and job copies, the type and
                    // the name copy) can sit anywhere, but mLoadtime must stay the last read.
                    mMainCharacter.mName = readString(mMsg);
                    mMainCharacter.mID = mMsg.readUnsignedInt();
                    // The new id is also copied into mTempSrcId at the moment it is read.
                    mTempSrcId = mMainCharacter.mID;
                    mMainCharacter.mX = mMsg.readInt();
                    mMainCharacter.mY = mMsg.readInt();
                    mMainCharacter.mDir = mMsg.readInt();
                    mMainCharacter.mCloth = mMsg.readInt();
                    mMainCharacter.mWeapon = mMsg.readInt();
                    mMainCharacter.mHair = mMsg.readInt();
                    mMainCharacter.mWing = mMsg.readInt();
                    mMainCharacter.mExperience = mMsg.readUnsignedInt();
                    mMainCharacter.mLevel = mMsg.readInt();
                    mMainCharacter.mHp = mMsg.readInt();
                    mMainCharacter.mMaxHp = mMsg.readInt();
                    mMainCharacter.mMp = mMsg.readInt();
                    mMainCharacter.mMaxMp = mMsg.readInt();
                    mMainCharacter.mBurden = mMsg.readInt();
                    mMainCharacter.mJob = mMsg.readInt();
                    mMainCharacter.mGender = mMsg.readInt();
                    mMainCharacter.mTeXiao = mMsg.readInt();
                    mMainCharacter.mEquipEffect = mMsg.readInt();
                    mMainCharacter.mVcoinAccu = mMsg.readInt();
                    mMainCharacter.mVip = mMsg.readInt();
                    mMainCharacter.mVipDraw = mMsg.readInt();
                    mMainCharacter.timelevel = mMsg.readInt();
                    mMainCharacter.yuanshenlevel = mMsg.readInt();
                    mMainCharacter.mRemainTimeTipEquipt = mMsg.readInt();
                    // Gender and job are copied into the ghost-side fields because other ghosts
                    // get mGhostJob from the wire, while the main character only has mJob and
                    // mGender.
                    mMainCharacter.mGhostGender = mMainCharacter.mGender;
                    mMainCharacter.mGhostJob = mMainCharacter.mJob;
                    mMainCharacter.mType = InterGhost.GHOST_TYPE_THIS;
                    mMainCharacterName = mMainCharacter.mName;
                    mMainCharacter.mLoadtime = mMsg.readInt();
                    // Ghost keys are the decimal string of the unsigned id, for example id 70001
                    // gives key "70001". If that key already exists, the existing entry is kept.
                    // The table then does not point at this mMainCharacter object, and later hp
                    // updates for this id go to that older entry.
                    lock (mMap.mGhosts)
                    {
                        if (!mMap.mGhosts.ContainsKey(mMainCharacter.mID.ToString()))
                            mMap.mGhosts[mMainCharacter.mID.ToString()] = mMainCharacter;
                    }
                    InterClientEvent.Call_CHARACTER_LOAD(mMainCharacter);
                    break;

                case 12546:
                    // Map chat carries the sender id, name and text. The type tag added here is
                    // the only thing that tells the entries of the shared history list apart.
                    info = new Dictionary<object, object>();
                    info.Add("srcid", mMsg.readUnsignedInt());
                    info.Add("name", readString(mMsg));
                    info.Add("msg", readString(mMsg));
                    info.Add("type", PromptString.cChatMap);
                    // The entry is appended and handed to the listener before the cap is checked.
                    // The listener therefore may briefly see 1001 entries.
                    mChatHistroy.Add(info);
                    InterClientEvent.Call_MAP_CHAT(info);
                    // All chat kinds share mChatHistroy, so the 1000-entry cap counts map, horn,
                    // private, guild and world lines together. At 1001 entries, the single oldest
                    // line is dropped, bringing the list back to 1000.
                    if (mChatHistroy.Count > 1000)
                        mChatHistroy.RemoveRange(0, 1);
                    break;

                case 12626:
                    // The horn layout is the same as map chat. Only the type tag and the event
                    // differ.
                    info = new Dictionary<object, object>();
                    info.Add("srcid", mMsg.readUnsignedInt());
                    info.Add("name", readString(mMsg));
                    info.Add("msg", readString(mMsg));
                    info.Add("type", PromptString.cChatHorn);
                    mChatHistroy.Add(info);
                    InterClientEvent.Call_HORN_CHAT(info);
                    if (mChatHistroy.Count > 1000)
                        mChatHistroy.RemoveRange(0, 1);
                    break;

                case 12562:
                    // Private chat uses the same three fields as map chat, with its own type tag.
                    info = new Dictionary<object, object>();
                    info.Add("srcid", mMsg.readUnsignedInt());
                    info.Add("name", readString(mMsg));
                    info.Add("msg", readString(mMsg));
                    info.Add("type", PromptString.cChatPrivate);
                    mChatHistroy.Add(info);
                    InterClientEvent.Call_PRIVATE_CHAT(info);
                    if (mChatHistroy.Count > 1000)
                        mChatHistroy.RemoveRange(0, 1);
                    break;

                case 12578:
                    // Guild chat has no sender id field, so its history entries lack the "srcid"
                    // key that the other chat kinds carry.
                    info = new Dictionary<object, object>();
                    info.Add("name", readString(mMsg));
                    info.Add("msg", readString(mMsg));
                    info.Add("type", PromptString.cChatGuild);
                    mChatHistroy.Add(info);
                    InterClientEvent.Call_GUILD_CHAT(info);
                    if (mChatHistroy.Count > 1000)
                        mChatHistroy.RemoveRange(0, 1);
                    break;

                case 12834:
                    info = new Dictionary<object, object>();
                    // A turn changes only the direction of a ghost already in the table. An
                    // unknown id is not added, but INTER_TURN is still raised with the parsed
                    // values.
                    info.Add("srcid", mMsg.readUnsignedInt());
                    info.Add("dir", mMsg.readInt());
                    lock (mMap.mGhosts)
                    {
                        // info["srcid"] holds a boxed uint, and its ToString gives the same
                        // decimal form used as the table key.
                        string key = info["srcid"].ToString();
                        if (mMap.mGhosts.ContainsKey(key))
                            mMap.mGhosts[key].mDir = (int)info["dir"];
                    }
                    InterClientEvent.Call_INTER_TURN(info);
                    break;

                case 12802:
                {
                    info = new Dictionary<object, object>();
                    // The field order in this message is x, dir, id, y, walk type. The dictionary
                    // keys make the order invisible to listeners, but it must be kept in the
                    // reads.
                    info.Add("newx", mMsg.readInt());
                    info.Add("dir", mMsg.readInt());
                    info.Add("srcid", mMsg.readUnsignedInt());
                    info.Add("newy", mMsg.readInt());
                    int walkType = mMsg.readInt();
                    lock (mMap.mGhosts)
                    {
                        string key = info["srcid"].ToString();
                        if (mMap.mGhosts.ContainsKey(key))
                        {
                            mMap.mGhosts[key].mDir = (int)info["dir"];
                            mMap.mGhosts[key].mX = (int)info["newx"];
                            mMap.mGhosts[key].mY = (int)info["newy"];
                        }
                    }
                    // Walk type 0 raises the slow-walk event and 1 the normal-walk event. Any
                    // other value still moves the ghost in the table but raises no event.
                    if (walkType == 0)
                        InterClientEvent.Call_INTER_SLOW_WALK(info);
                    else if (walkType == 1)
                        InterClientEvent.Call_INTER_WALK(info);
                    break;
                }

                case 12801:
                {
                    // A negative step leaves mMoveStepRes unchanged. A step of 0 or more records
                    // the server's latest acknowledged step number.
                    int step = mMsg.readInt();
                    if (step >= 0)
                        mMoveStepRes = step;
                    info = new Dictionary<object, object>();
                    info.Add("dir", mMsg.readInt());
                    info.Add("newy", mMsg.readInt());
                    info.Add("newx", mMsg.readInt());
                    // The position is applied to the main character whatever the step check below
                    // decides. If the load message inserted this same object into the ghost table,
                    // the table sees the new position too.
                    mMainCharacter.mDir = (int)info["dir"];
                    mMainCharacter.mX = (int)info["newx"];
                    mMainCharacter.mY = (int)info["newy"];
                    // An event fires only when the acknowledged step equals the client's own
                    // mMoveStep. For example, with mMoveStep 5: step 5 raises WALK_RES, step 4
                    // moves the character silently, and step -1 raises INTER_WALK only if
                    // mMoveStepRes was already 5.
                    if (mMoveStep == mMoveStepRes)
                    {
                        if (step < 0)
                        {
                            // For the negative-step case, srcid is added so the dictionary has the
                            // same shape as another player's walk, and INTER_WALK listeners can
                            // handle it unchanged.
                            info.Add("srcid", mMainCharacter.mID);
                            InterClientEvent.Call_INTER_WALK(info);
                        }
                        else
                        {
                            InterClientEvent.Call_WALK_RES(info);
                        }
                    }
                    break;
                }

                case 12817:
                {
                    info = new Dictionary<object, object>();
                    // The run reply reads x first, then the step, then dir and y. This differs
                    // from the walk reply and must stay as written.
                    info.Add("newx", mMsg.readInt());
                    int step = mMsg.readInt();
                    if (step >= 0)
                        mMoveStepRes = step;
                    info.Add("dir", mMsg.readInt());
                    info.Add("newy", mMsg.readInt());
                    mMainCharacter.mDir = (int)info["dir"];
                    mMainCharacter.mX = (int)info["newx"];
                    mMainCharacter.mY = (int)info["newy"];
                    // The step check is the same as for walking: the result goes to RUN with a
                    // srcid when step is negative, or to RUN_RES otherwise, and nothing fires
                    // unless mMoveStep equals mMoveStepRes.
                    if (mMoveStep == mMoveStepRes)
                    {
                        if (step < 0)
                        {
                            info.Add("srcid", mMainCharacter.mID);
                            InterClientEvent.Call_RUN(info);
                        }
                        else
                        {
                            InterClientEvent.Call_RUN_RES(info);
                        }
                    }
                    break;
                }

                case 12818:
                    info = new Dictionary<object, object>();
                    // Another player's run uses the order x, id, y, dir. It updates a known ghost
                    // and raises RUN even when the id is not in the table.
                    info.Add("newx", mMsg.readInt());
                    info.Add("srcid", mMsg.readUnsignedInt());
                    info.Add("newy", mMsg.readInt());
                    info.Add("dir", mMsg.readInt());
                    lock (mMap.mGhosts)
                    {
                        string key = info["srcid"].ToString();
                        if (mMap.mGhosts.ContainsKey(key))
                        {
                            mMap.mGhosts[key].mDir = (int)info["dir"];
                            mMap.mGhosts[key].mX = (int)info["newx"];
                            mMap.mGhosts[key].mY = (int)info["newy"];
                        }
                    }
                    InterClientEvent.Call_RUN(info);
                    break;

                case 13313:
                    info = new Dictionary<object, object>();
                    // The NPC dialog fields are passed through untouched. Nothing here is stored
                    // in client state.
                    info.Add("srcid", mMsg.readUnsignedInt());
                    info.Add("flags", mMsg.readInt());
                    info.Add("param", mMsg.readInt());
                    info.Add("title", readString(mMsg));
                    info.Add("msg", readString(mMsg));
                    InterClientEvent.Call_NPC_TALK(info);
                    break;

                case 13314:
                    info = new Dictionary<object, object>();
                    // The window and talk ids are read as plain ints and forwarded to the
                    // talk-window listener.
                    info.Add("srcid", mMsg.readUnsignedInt());
                    info.Add("windowid", mMsg.readInt());
                    info.Add("talkid", mMsg.readInt());
                    info.Add("msg", readString(mMsg));
                    InterClientEvent.Call_NPC_TALKWINDOW(info);
                    break;

                case 12992:
                    info = new Dictionary<object, object>();
                    // The title message carries only a name string.
                    info.Add("name", readString(mMsg));
                    InterClientEvent.Call_PLAYER_TITLE(info);
                    break;

                case 13492:
                    info = new Dictionary<object, object>();
                    // The four fields are forwarded as-is to NPC_NAME.
                    info.Add("srcid", mMsg.readUnsignedInt());
                    info.Add("time", mMsg.readInt());
                    info.Add("title", readString(mMsg));
                    info.Add("msg", readString(mMsg));
                    InterClientEvent.Call_NPC_NAME(info);
                    break;

                case 12850:
                    info = new Dictionary<object, object>();
                    // The attack message carries a source id and one int parameter, both forwarded
                    // unchanged.
                    info.Add("srcid", mMsg.readUnsignedInt());
                    info.Add("param", mMsg.readInt());
                    InterClientEvent.Call_ATTACK(info);
                    break;

                case 12882:
                    info = new Dictionary<object, object>();
                    info.Add("srcid", mMsg.readUnsignedInt());
                    info.Add("skill_type", mMsg.readInt());
                    // The skill name is built from the type just read, for example type 7 gives
                    // "skill7". This line must follow the skill_type read because it reads the
                    // boxed value back from info.
                    info.Add("skill_name", "skill" + info["skill_type"]);
                    info.Add("paramX", mMsg.readInt());
                    info.Add("paramY", mMsg.readInt());
                    // paramID is unsigned like the other object ids, while paramX, paramY and
                    // resID are signed.
                    info.Add("paramID", mMsg.readUnsignedInt());
                    info.Add("resID", mMsg.readInt());
                    InterClientEvent.Call_USE_SKILL(info);
                    break;

                case 13329:
                {
                    List<InterGoods> goodsList = new List<InterGoods>();
                    info = new Dictionary<object, object>();
                    info.Add("srcid", mMsg.readUnsignedInt());
                    info.Add("msg", readString(mMsg));
                    info.Add("page", mMsg.readInt());
                    info.Add("num", mMsg.readInt());
                    // Each goods record is seven ints. The loop bound is unboxed from info["num"],
                    // so a count of 0 yields an empty list, and that empty list still replaces any
                    // earlier page.
                    for (int i = 0; i < (int)info["num"]; i++)
                    {
                        InterGoods goods = new InterGoods();
                        goods.pos = mMsg.readInt();
                        goods.good_id = mMsg.readInt();
                        goods.type_id = mMsg.readInt();
                        goods.number = mMsg.readInt();
                        goods.price_type = mMsg.readInt();
                        goods.price = mMsg.readInt();
                        goods.oldprice = mMsg.readInt();
                        goodsList.Add(goods);
                    }
                    // The same list object is stored in info, on the ghost and possibly on the
                    // vcoin shop NPC. Changing one changes what all three see.
                    info.Add("data", goodsList);
                    lock (mMap.mGhosts)
                    {
                        string key = info["srcid"].ToString();
                        if (mMap.mGhosts.ContainsKey(key))
                        {
                            mMap.mGhosts[key].mNpcGoodPage = (int)info["page"];
                            mMap.mGhosts[key].mNpcGoods = goodsList;
                        }
                    }
                    // The vcoin shop NPC is kept outside the ghost table, so its goods are updated
                    // here by comparing ids, even if no ghost with that id exists.
                    if (mVcoinShopNpcID == (uint)info["srcid"])
                    {
                        mVcoinShopNpc.mNpcGoodPage = (int)info["page"];
                        mVcoinShopNpc.mNpcGoods = goodsList;
                    }
                    InterClientEvent.Call_NPC_SHOP(info);
                    break;
                }

                case 13361:
                    info = new Dictionary<object, object>();
                    // The buy result is keyed "npcid" rather than "srcid", unlike the other NPC
                    // messages.
                    info.Add("npcid", mMsg.readUnsignedInt());
                    info.Add("result", mMsg.readInt());
                    InterClientEvent.Call_NPC_BUY(info);
                    break;

                case 13121:
                {
                    info = new Dictionary<object, object>();
                    // Shortcut entries are keyed by their position as a string ("0", "1", ...),
                    // not by shortcut_id. Listeners walk them by index.
                    int shortcutCount = mMsg.readInt();
                    for (int i = 0; i < shortcutCount; i++)
                    {
                        int shortcutId = mMsg.readInt();
                        Dictionary<object, object> shortcut = new Dictionary<object, object>();
                        shortcut.Add("shortcut_id", shortcutId);
                        shortcut.Add("type", mMsg.readInt());
                        shortcut.Add("param", mMsg.readInt());
                        info.Add(i.ToString(), shortcut);
                    }
                    InterClientEvent.Call_LOAD_SHORTCUT(info);
                    break;
                }

                case 13217:
                {
                    // The play settings arrive as a count followed by that many ints. They are
                    // passed on as a list in wire order.
                    List<int> settings = new List<int>();
                    int settingCount = mMsg.readInt();
                    for (int i = 0; i < settingCount; i++)
                        settings.Add(mMsg.readInt());
                    InterClientEvent.Call_LOAD_PLAYSETTING(settings);
                    break;
                }

                case 14081:
                {
                    int guildCount = mMsg.readInt();
                    // The guild list is replaced, not merged, so guilds missing from this message
                    // are gone afterward. Names are the keys, so a repeated name keeps only its
                    // last record.
                    mGuildList = new Dictionary<string, InterGuild>();
                    for (int i = 0; i < guildCount; i++)
                    {
                        InterGuild guild = new InterGuild();
                        guild.mName = readString(mMsg);
                        guild.mMemberNumber = mMsg.readInt();
                        guild.mDesp = readString(mMsg);
                        guild.mMasterLevel = mMsg.readInt();
                        mGuildList[guild.mName] = guild;
                    }
                    // The event carries no payload. Listeners read mGuildList, which is already
                    // rebuilt at this point.
                    InterClientEvent.Call_LIST_GUILD(null);
                    break;
                }

                case 14097:
                {
                    // The detail record builds a new InterGuild and overwrites the list entry of
                    // that name. Member, enemy or friend tables attached to the previous object
                    // are not copied over.
                    InterGuild guild = new InterGuild();
                    guild.mName = readString(mMsg);
                    guild.mMemberNumber = mMsg.readInt();
                    guild.mDesp = readString(mMsg);
                    guild.mNotice = readString(mMsg);
                    guild.mDonation = mMsg.readInt();
                    guild.mMasterName = readString(mMsg);
                    guild.mMydonation = mMsg.readInt();
                    guild.mMasterLevel = mMsg.readInt();
                    guild.mLevel = mMsg.readInt();
                    guild.IsKingGuild = mMsg.readInt();
                    guild.Member_Max = mMsg.readInt();
                    mGuildList[guild.mName] = guild;
                    InterClientEvent.Call_GET_GUILD_INFO(null);
                    break;
                }

                case 14161:
                {
                    // The member records below use several readShort fields mixed with readInt.
                    // The sizes must match the wire exactly.
                    string guildName = readString(mMsg);
                    int listType = mMsg.readInt();
                    Dictionary<object, object> members = new Dictionary<object, object>();
                    int memberCount = mMsg.readInt();
                    for (int i = 0; i < memberCount; i++)
                    {
                        info = new Dictionary<object, object>();
                        info.Add("nick_name", readString(mMsg));
                        info.Add("title", mMsg.readShort());
                        info.Add("online", mMsg.readShort());
                        info.Add("gender", mMsg.readShort());
                        info.Add("job", mMsg.readShort());
                        info.Add("level", mMsg.readShort());
                        info.Add("lasttime", mMsg.readInt());
                        info.Add("vip", mMsg.readInt());
                        info.Add("donation", mMsg.readInt());
                        info.Add("rebornlevel", mMsg.readInt());
                        // Members are keyed by nick name, so a duplicate name keeps the last
                        // record.
                        members[info["nick_name"]] = info;
                    }
                    // Members are only kept when the named guild is already in mGuildList. List
                    // type 101 fills mRealMembers, 100 fills mEnteringMembers, and any other type
                    // is parsed and then discarded.
                    if (mGuildList.ContainsKey(guildName))
                    {
                        InterGuild guild = mGuildList[guildName];
                        if (listType == 101)
                            guild.mRealMembers = members;
                        if (listType == 100)
                            guild.mEnteringMembers = members;
                    }
                    InterClientEvent.Call_LIST_GUILD_MEMBER(null);
                    break;
                }

                case 13057:
                    // The attack mode is stored on the main character before the event, so
                    // listeners read it from there.
                    mMainCharacter.mAttackMode = mMsg.readInt();
                    InterClientEvent.Call_CHANGE_ATTACK_MODE_RES(null);
                    break;

                case 13201:
                    // The id arrives as a signed int and is cast to uint so it can be compared
                    // with the unsigned source ids in the shop message.
                    mVcoinShopNpcID = (uint)mMsg.readInt();
                    mVcoinShopNpc.mName = PromptString.cVcoinShop;
                    break;

                case 13137:
                {
                    // The description state is a short and the text a string. Both are applied
                    // only to a task the character already has, and TASK_DESP is raised only in
                    // that case.
                    int taskId = mMsg.readInt();
                    int despState = mMsg.readShort();
                    string desp = readString(mMsg);
                    if (mMainCharacter.mTasks.ContainsKey(taskId))
                    {
                        InterTask task = mMainCharacter.mTasks[taskId] as InterTask;
                        task.mDespState = despState;
                        task.mDesp = desp;
                        InterClientEvent.Call_TASK_DESP(taskId);
                    }
                    break;
                }

                case 12945:
                    // Each delegated case passes the same reader, positioned just after the
                    // message id, and the helper parses the rest of the payload.
                    netResInfoPlayer(mMsg);
                    break;
                case 12881:
                    netResUseSkill(mMsg);
                    break;
                case 13937:
                    netResInfoItemExchange(mMsg);
                    break;
                case 13953:
                    netResItemExchange(mMsg);
                    break;
                case 12545:
                    netResMapChat(mMsg);
                    break;
                case 12561:
                    netResPrivateChat(mMsg);
                    break;
                case 12593:
                    netResGroupChat(mMsg);
                    break;
                case 12577:
                    netResGuildChat(mMsg);
                    break;
                case 12641:
                    netResWorldChat(mMsg);
                    break;
                case 12625:
                    netResHornChat(mMsg);
                    break;
                case 12609:
                    netResNormalChat(mMsg);
                    break;
                case 13985:
                    netResProtectItem(mMsg);
                    break;
                case 13424:
                    netNotifyTreasuresList(mMsg);
                    break;
                case 13494:
                    netAchListRes(mMsg);
                    break;
                case 13505:
                    netNotifyEquipWindow(mMsg);
                    break;
                case 13498:
                    netNotifyWashAdd(mMsg);
                    break;
                case 13510:
                    netNotifyTargetEquipWindow(mMsg);
                    break;
                case 13506:
                    netNotifyEquipData(mMsg);
                    break;
                case 13496:
                    netNotifyAchCount(mMsg);
                    break;
                case 13489:
                    netNotifyVipChange(mMsg);
                    break;
                case 13473:
                    netNotifyRearmResult(mMsg);
                    break;

                case 13474:
                    info = new Dictionary<object, object>();
                    // The confirmation carries a single type int, wrapped in a dictionary for the
                    // listener.
                    info.Add("type", mMsg.readInt());
                    InterClientEvent.Call_NOTIFY_REARM_FINISHED_CONFIRM(info);
                    break;

                case 16167:
                    // The session id string replaces any earlier one, and listeners are notified
                    // with no payload.
                    mSessionID = readString(mMsg);
                    InterClientEvent.Call_YOUKE_SESSIONID(null);
                    break;

                case 16137:
                    // The attribute record is a fixed run of ints in the order below. The main
                    // character's stored values are overwritten directly and only the mAllce
                    // change is reported.
                    mMainCharacter.mMaxHp = mMsg.readInt();
                    mMainCharacter.mMaxMp = mMsg.readInt();
                    mMainCharacter.mMaxBurden = mMsg.readInt();
                    mMainCharacter.mBurden = mMsg.readInt();
                    mMainCharacter.mMaxLoad = mMsg.readInt();
                    mMainCharacter.mLoad = mMsg.readInt();
                    mMainCharacter.mMaxBrawn = mMsg.readInt();
                    mMainCharacter.mBrawn = mMsg.readInt();
                    mMainCharacter.mMaxAC = mMsg.readInt();
                    mMainCharacter.mAC = mMsg.readInt();
                    mMainCharacter.mMaxMAC = mMsg.readInt();
                    mMainCharacter.mMAC = mMsg.readInt();
                    mMainCharacter.mMaxDC = mMsg.readInt();
                    mMainCharacter.mDC = mMsg.readInt();
                    mMainCharacter.mMaxMC = mMsg.readInt();
                    mMainCharacter.mMC = mMsg.readInt();
                    mMainCharacter.mMaxSC = mMsg.readInt();
                    mMainCharacter.mSC = mMsg.readInt();
                    mMainCharacter.mAccuracy = mMsg.readInt();
                    mMainCharacter.mDodge = mMsg.readInt();
                    mMainCharacter.mCritRate = mMsg.readInt();
                    mMainCharacter.mLuckyValue = mMsg.readInt();
                    mMainCharacter.mVip = mMsg.readInt();
                    mMainCharacter.mAngerMax = mMsg.readInt();
                    mMainCharacter.mShenshi = mMsg.readInt();
                    mMainCharacter.mZhenqi = mMsg.readInt();
                    info = new Dictionary<object, object>();
                    // The old value is boxed into info before mAllce is overwritten, so listeners
                    // get both. For example, 1200 becomes 1350 with oldAllce 1200 and newAllce
                    // 1350.
                    info.Add("oldAllce", mMainCharacter.mAllce);
                    mMainCharacter.mAllce = mMsg.readInt();
                    info.Add("newAllce", mMainCharacter.mAllce);
                    InterClientEvent.Call_ATTRIBUTE_CHANGE(info);
                    break;

                case 16290:
                {
                    int rebornLevel = mMsg.readInt();
                    // The first int selects between two layouts. Below 100000 it is the main
                    // character's full reborn record. From 100000 up it is a short record for one
                    // object, whose reborn level is the value minus 100000.
                    if (rebornLevel < 100000)
                    {
                        mMainCharacter.mRebornLevel = rebornLevel;
                        mMainCharacter.mRebornPropsPoint = mMsg.readInt();
                        mMainCharacter.mDCReb = mMsg.readInt();
                        mMainCharacter.mMCReb = mMsg.readInt();
                        mMainCharacter.mSCReb = mMsg.readInt();
                        mMainCharacter.mACReb = mMsg.readInt();
                        mMainCharacter.mMACReb = mMsg.readInt();
                        mMainCharacter.mAccuracyReb = mMsg.readInt();
                        mMainCharacter.mDodgeReb = mMsg.readInt();
                        mMainCharacter.mHPMAXReb = mMsg.readInt();
                        mMainCharacter.mMPMAXReb = mMsg.readInt();
                        mMainCharacter.mRebornSuccessProb = mMsg.readInt();
                        mMainCharacter.mGiftRebornTimes = mMsg.readInt();
                        mMainCharacter.mRemainRebornTimes = mMsg.readInt();
                        mMainCharacter.mRebornNeedGameMoney = mMsg.readInt();
                        mMainCharacter.mRebornNeedVCoin = mMsg.readInt();
                        mMainCharacter.mNeedLevel = mMsg.readInt();
                        mMainCharacter.mDownLevel = mMsg.readInt();
                        mMainCharacter.mAddAttrPoint = mMsg.readInt();
                        mMainCharacter.IncrDCPoint = mMsg.readInt();
                        mMainCharacter.IncrMCPoint = mMsg.readInt();
                        mMainCharacter.IncrSCPoint = mMsg.readInt();
                        mMainCharacter.IncrACPoint = mMsg.readInt();
                        mMainCharacter.IncrMACPoint = mMsg.readInt();
                        mMainCharacter.IncrHPMAXPoint = mMsg.readInt();
                        mMainCharacter.IncrMPMAXPoint = mMsg.readInt();
                        mMainCharacter.IncrAccuracyPoint = mMsg.readInt();
                        mMainCharacter.IncrDodgePoint = mMsg.readInt();
                        InterClientEvent.Call_REBORNATTRIBUTE_CHANGE(null);
                    }
                    else
                    {
                        // In the short layout a ghost id of 0 means the main character. For
                        // example, 100012 with id 0 sets the main reborn level to 12. Only the
                        // ghost branch raises an event, and only when that ghost is in the table.
                        int ghostId = mMsg.readInt();
                        if (ghostId == 0)
                        {
                            if (mMainCharacter != null)
                                mMainCharacter.mRebornLevel = rebornLevel - 100000;
                        }
                        else
                        {
                            lock (mMap.mGhosts)
                            {
                                if (mMap.mGhosts != null && mMap.mGhosts.ContainsKey(ghostId.ToString()))
                                {
                                    mMap.mGhosts[ghostId.ToString()].mRebornLevel = rebornLevel - 100000;
                                    InterClientEvent.Call_NEW_REBORNATTRIBUTE_CHANGE(ghostId);
                                }
                            }
                        }
                    }
                    break;
                }

                case 16333:
                    // This refreshes the three values the load message also set, with no event.
                    mMainCharacter.timelevel = mMsg.readInt();
                    mMainCharacter.yuanshenlevel = mMsg.readInt();
                    mMainCharacter.mRemainTimeTipEquipt = mMsg.readInt();
                    break;

                case 16128:
                {
                    // Pending delayed hit and death entries are dropped on map entry so that none
                    // from the old map fire on the new one.
                    mDelayMsg.RemoveRange(0, mDelayMsg.Count);
                    mMap.mMap_ID = readString(mMsg);
                    mMainCharacter.mX = mMsg.readInt();
                    mMainCharacter.mY = mMsg.readInt();
                    mMainCharacter.mDir = mMsg.readInt();
                    mMap.mMiniMapID = mMsg.readInt();
                    mMap.mMapFile = readString(mMsg);
                    mMap.mName = readString(mMsg);
                    int mapFlags = mMsg.readInt();
                    mMap.mMaskType = mMsg.readInt();
                    mMap.mWeather = mMsg.readInt();
                    // The flag int is split into bits. Bit 0 sets mRunMonster and bit 1 sets
                    // mRunPlayer, so 3 sets both, 2 only players and 0 neither.
                    mMap.mRunMonster = (mapFlags & 1) != 0;
                    mMap.mRunPlayer = (mapFlags & 2) != 0;
                    // The connection, safe-area, mini-NPC and mini-ghost collections start empty
                    // for the new map. The ghost table itself is not cleared here. Later
                    // connection, safe-area and mini-NPC messages append to these only when their
                    // map id matches mMap_ID.
                    mMap.mConn = new List<object>();
                    mMap.mSafeArea = new List<InterMapSafeArea>();
                    mMap.mMiniNpc = new List<InterMapMiniNpc>();
                    mMap.mMiniGhosts = new Dictionary<object, InterGhost>();
                    InterClientEvent.Call_MAP_ENTER(mMap);
                    break;
                }

                case 16129:
                    ghost = new InterGhost();
                    // The ghost record has a fixed order. The new object replaces any table entry
                    // with the same id rather than updating it, so values set by other messages on
                    // the old object are lost.
                    ghost.mID = mMsg.readUnsignedInt();
                    ghost.mType = mMsg.readInt();
                    ghost.mName = readString(mMsg);
                    ghost.mCloth = mMsg.readInt();
                    ghost.mWeapon = mMsg.readInt();
                    ghost.mHair = mMsg.readInt();
                    ghost.mWing = mMsg.readInt();
                    ghost.mX = mMsg.readInt();
                    ghost.mY = mMsg.readInt();
                    ghost.mDir = mMsg.readInt();
                    ghost.mHp = mMsg.readInt();
                    ghost.mMaxHp = mMsg.readInt();
                    ghost.mShowFlags = mMsg.readInt();
                    ghost.mTeXiao = mMsg.readInt();
                    ghost.mEquipEffect = mMsg.readInt();
                    ghost.mLevel = mMsg.readInt();
                    ghost.mGhostJob = mMsg.readInt();
                    ghost.yuanshenlevel = mMsg.readInt();
                    ghost.mVip = mMsg.readInt();
                    lock (mMap.mGhosts)
                    {
                        // An indexer write is used, so a repeated meet for the same id simply
                        // replaces the entry without error.
                        mMap.mGhosts[ghost.mID.ToString()] = ghost;
                    }
                    InterClientEvent.Call_MAP_MEET(ghost);
                    break;

                case 16130:
                    // The current map id moves to mLastMap_ID and mMap_ID becomes empty.
                    // Map-scoped messages that arrive later will not match the old map. The main
                    // character's position is zeroed.
                    mMap.mLastMap_ID = mMap.mMap_ID;
                    mMap.mMap_ID = "";
                    mMainCharacter.mX = 0;
                    mMainCharacter.mY = 0;
                    // This passes the method's ghost local, which no step in this case assigns.
                    InterClientEvent.Call_MAP_LEAVE(ghost);
                    break;

                case 16131:
                {
                    uint leaveId = mMsg.readUnsignedInt();
                    // MAP_BYE is raised before the ghost is removed, so listeners can still look
                    // the leaving object up in the table.
                    InterClientEvent.Call_MAP_BYE(leaveId);
                    lock (mMap.mGhosts)
                    {
                        if (mMap.mGhosts.ContainsKey(leaveId.ToString()))
                            mMap.mGhosts.Remove(leaveId.ToString());
                    }
                    break;
                }

                case 16208:
                    info = new Dictionary<object, object>();
                    info.Add("srcid", mMsg.readUnsignedInt());
                    // World chat adds a vip flag before the name and a check int after the text.
                    // Both are kept in the history entry.
                    info.Add("vipflag", mMsg.readInt());
                    info.Add("name", readString(mMsg));
                    info.Add("msg", readString(mMsg));
                    info.Add("type", PromptString.cChatWorld);
                    info.Add("check", mMsg.readInt());
                    mChatHistroy.Add(info);
                    InterClientEvent.Call_WORLD_CHAT(info);
                    if (mChatHistroy.Count > 1000)
                        mChatHistroy.RemoveRange(0, 1);
                    break;

                case 16149:
                    info = new Dictionary<object, object>();
                    // The forced move overwrites a known ghost's position and direction.
                    // FORCE_MOVE still fires for unknown ids.
                    info.Add("srcid", mMsg.readUnsignedInt());
                    info.Add("newx", mMsg.readInt());
                    info.Add("newy", mMsg.readInt());
                    info.Add("dir", mMsg.readInt());
                    lock (mMap.mGhosts)
                    {
                        string key = info["srcid"].ToString();
                        if (mMap.mGhosts.ContainsKey(key))
                        {
                            mMap.mGhosts[key].mDir = (int)info["dir"];
                            mMap.mGhosts[key].mX = (int)info["newx"];
                            mMap.mGhosts[key].mY = (int)info["newy"];
                        }
                    }
                    InterClientEvent.Call_FORCE_MOVE(info);
                    break;

                case 16132:
                    info = new Dictionary<object, object>();
                    // Hit results are not dispatched here. They are queued with a due time, and
                    // "msgid" lets the consumer of mDelayMsg tell this kind from the death kind.
                    info.Add("msgid", 16132);
                    info.Add("srcid", mMsg.readUnsignedInt());
                    info.Add("newhp", mMsg.readInt());
                    info.Add("change", mMsg.readInt());
                    info.Add("ttdelay", mMsg.readInt());
                    info.Add("attacker", mMsg.readInt());
                    // The due time is the current time plus the delay, computed through long and
                    // narrowed back to int. For example, now 50000 and ttdelay 300 give tttime
                    // 50300. No byte is read here, so placing this line between reads does not
                    // shift the stream.
                    info.Add("tttime", (int)((long)getcurtime() + (int)info["ttdelay"]));
                    info.Add("flags", mMsg.readInt());
                    mDelayMsg.Add(info);
                    break;

                case 16133:
                    info = new Dictionary<object, object>();
                    // Death entries use the same queue and due-time rule, with their own field
                    // order: id, delay, lives left, special flag, attacker.
                    info.Add("msgid", 16133);
                    info.Add("srcid", mMsg.readUnsignedInt());
                    info.Add("ttdelay", mMsg.readInt());
                    info.Add("tttime", (int)((long)getcurtime() + (int)info["ttdelay"]));
                    info.Add("remainAliveTimes", mMsg.readInt());
                    info.Add("specialDead", mMsg.readInt());
                    info.Add("attacker", mMsg.readInt());
                    mDelayMsg.Add(info);
                    break;

                case 16282:
                    // Slave death is passed straight to the listener as a single int.
                    InterClientEvent.Call_NOTIFY_SLAVE_DIE(mMsg.readInt());
                    break;

                case 16134:
                    netNotifyItemChange(mMsg);
                    break;
                case 16139:
                    netNotifyConsignItemChange(mMsg);
                    break;
                case 16135:
                    netNotifyPlayerChange(mMsg);
                    break;

                case 16215:
                {
                    uint ghostId = mMsg.readUnsignedInt();
                    // The prefix and suffix strings are read even when the id is unknown, so the
                    // stream stays aligned, and then they are discarded.
                    string namePre = readString(mMsg);
                    string namePro = readString(mMsg);
                    lock (mMap.mGhosts)
                    {
                        if (mMap.mGhosts.ContainsKey(ghostId.ToString()))
                        {
                            ghost = mMap.mGhosts[ghostId.ToString()];
                            ghost.mNamePre = namePre;
                            // A prefix containing the "##icon##" marker sets mIconAdd to 1 and has
                            // every copy of the marker removed. For example, "##icon##Lord" is
                            // stored as "Lord". mIconAdd is not reset when a later prefix lacks
                            // the marker.
                            if (ghost.mNamePre.IndexOf("##icon##") >= 0)
                            {
                                ghost.mIconAdd = 1;
                                ghost.mNamePre = ghost.mNamePre.Replace("##icon##", "");
                            }
                            ghost.mNamePro = namePro;
                            InterClientEvent.Call_NAME_ADD(ghostId);
                        }
                    }
                    break;
                }

                case 16136:
                {
                    // All five values are read before the lock, so the stream is consumed the same
                    // way whether the skill is new or known.
                    int skillType = mMsg.readInt();
                    int skillLevel = mMsg.readInt();
                    int skillExp = mMsg.readInt();
                    int skillParam = mMsg.readInt();
                    int skillActive = mMsg.readInt();
                    lock (mMainCharacter.mSkills)
                    {
                        InterSkill skill;
                        // A known skill is updated in place. An unknown type gets a new InterSkill
                        // stored under that type.
                        if (mMainCharacter.mSkills.ContainsKey(skillType))
                        {
                            skill = (InterSkill)mMainCharacter.mSkills[skillType];
                            skill.mLevel = skillLevel;
                            skill.mExp = skillExp;
                            skill.mParam1 = skillParam;
                            skill.misactive = skillActive;
                        }
                        else
                        {
                            skill = new InterSkill();
                            skill.mTypeID = skillType;
                            skill.mLevel = skillLevel;
                            skill.mExp = skillExp;
                            skill.mParam1 = skillParam;
                            skill.misactive = skillActive;
                            mMainCharacter.mSkills[skillType] = skill;
                        }
                        // A record with type 0 first stores a type-0 skill and then replaces the
                        // whole skill table with an empty one. The net effect is that all skills
                        // are cleared. SKILL_CHANGE still fires afterward.
                        if (skillType == 0)
                            mMainCharacter.mSkills = new Dictionary<object, object>();
                    }
                    info = new Dictionary<object, object>();
                    info.Add("skill_isactive", skillActive);
                    info.Add("skill_type", skillType);
                    InterClientEvent.Call_SKILL_CHANGE(info);
                    break;
                }

                case 16144:
                    // Six running totals are stored on the main character. The six change amounts
                    // that follow go only into the event dictionary, in a different order: game
                    // money, vcoin, then the bound amounts.
                    mMainCharacter.mGameMoney = mMsg.readInt();
                    mMainCharacter.mGameMoneyBind = mMsg.readInt();
                    mMainCharacter.mVCoin = mMsg.readInt();
                    mMainCharacter.mVCoinBind = mMsg.readInt();
                    mMainCharacter.mConsignGameMoney = mMsg.readInt();
                    mMainCharacter.mConsignVcoin = mMsg.readInt();
                    info = new Dictionary<object, object>();
                    info.Add("gm_change", mMsg.readInt());
                    info.Add("vc_change", mMsg.readInt());
                    info.Add("gmb_change", mMsg.readInt());
                    info.Add("vcb_change", mMsg.readInt());
                    info.Add("consign_gm_change", mMsg.readInt());
                    info.Add("consign_vc_change", mMsg.readInt());
                    InterClientEvent.Call_GAMEMONEY_CHANGE(info);
                    break;

                case 16145:
                    info = new Dictionary<object, object>();
                    info.Add("id", mMsg.readUnsignedInt());
                    info.Add("hp", mMsg.readInt());
                    info.Add("mp", mMsg.readInt());
                    info.Add("anger", mMsg.readInt());
                    info.Add("flag", mMsg.readInt());
                    // Negative hp, mp and anger are clamped to 0 before they are stored or
                    // reported. For example, hp -15 is stored and reported as 0.
                    if ((int)info["hp"] < 0)
                        info["hp"] = 0;
                    if ((int)info["mp"] < 0)
                        info["mp"] = 0;
                    if ((int)info["anger"] < 0)
                        info["anger"] = 0;
                    lock (mMap.mGhosts)
                    {
                        string key = info["id"].ToString();
                        if (mMap.mGhosts.ContainsKey(key))
                        {
                            // hp_change is added only for the main character when its id is in the
                            // table. It is the new hp minus mMainCharacter.mHp, read before the
                            // table entry is written. For example, 80 after 100 gives -20.
                            if (mMainCharacter.mID == (uint)info["id"])
                                info.Add("hp_change", (int)info["hp"] - mMainCharacter.mHp);
                            mMap.mGhosts[key].mHp = (int)info["hp"];
                            mMap.mGhosts[key].mMp = (int)info["mp"];
                            mMap.mGhosts[key].mAnger = (int)info["anger"];
                        }
                    }
                    InterClientEvent.Call_HPMP_CHANGE(info);
                    break;

                case 16146:
                {
                    // Each task message builds a new InterTask and replaces any entry with the
                    // same id, so a description set earlier by the description message is not
                    // carried over.
                    InterTask task = new InterTask();
                    task.mTaskID = mMsg.readInt();
                    task.mFlags = mMsg.readInt();
                    task.mState = mMsg.readShort();
                    task.mParam_1 = mMsg.readShort();
                    task.mParam_2 = mMsg.readShort();
                    task.mParam_3 = mMsg.readShort();
                    task.mParam_4 = mMsg.readInt();
                    task.mName = readString(mMsg);
                    task.mShortDesp = readString(mMsg);
                    mMainCharacter.mTasks[task.mTaskID] = task;
                    InterClientEvent.Call_TASK_CHANGE(task);
                    break;
                }

                case 16147:
                    // Experience totals are unsigned. The change amount is signed and goes only
                    // into the event.
                    mMainCharacter.mExperience = mMsg.readUnsignedInt();
                    mMainCharacter.mExperienceNext = mMsg.readUnsignedInt();
                    info = new Dictionary<object, object>();
                    info.Add("ExperienceChangeValue", mMsg.readInt());
                    InterClientEvent.Call_EXP_CHANGE(info);
                    break;

                case 16148:
                    // Only the level is updated. Listeners read it from the main character.
                    mMainCharacter.mLevel = mMsg.readInt();
                    InterClientEvent.Call_LEVEL_CHANGE(null);
                    break;

                case 16151:
                    netNotifyItemDesp(mMsg);
                    break;

                case 16166:
                {
                    // Skill definitions fill a lookup table keyed by skill id, and a later record
                    // for the same id replaces the earlier one. No event is raised.
                    InterSkillDef skillDef = new InterSkillDef();
                    skillDef.skill_id = mMsg.readInt();
                    skillDef.L1_train = mMsg.readInt();
                    skillDef.L1_need = mMsg.readInt();
                    skillDef.L2_train = mMsg.readInt();
                    skillDef.L2_need = mMsg.readInt();
                    skillDef.L3_train = mMsg.readInt();
                    skillDef.L3_need = mMsg.readInt();
                    skillDef.spell_def = mMsg.readInt();
                    skillDef.spell = mMsg.readInt();
                    mSkillDesp[skillDef.skill_id] = skillDef;
                    break;
                }

                case 16286:
                {
                    // Hunt-life definitions are stored the same way, keyed by huntlifeid, with no
                    // event.
                    InterHuntLifeDef huntDef = new InterHuntLifeDef();
                    huntDef.huntlifeid = mMsg.readInt();
                    huntDef.huntname = readString(mMsg);
                    huntDef.prob = mMsg.readInt();
                    huntDef.dc = mMsg.readInt();
                    huntDef.dcmax = mMsg.readInt();
                    huntDef.mc = mMsg.readInt();
                    huntDef.mcmax = mMsg.readInt();
                    huntDef.sc = mMsg.readInt();
                    huntDef.scmax = mMsg.readInt();
                    huntDef.ac = mMsg.readInt();
                    huntDef.acmax = mMsg.readInt();
                    huntDef.mac = mMsg.readInt();
                    huntDef.macmax = mMsg.readInt();
                    huntDef.hp = mMsg.readInt();
                    huntDef.mp = mMsg.readInt();
                    huntDef.accuracy = mMsg.readInt();
                    huntDef.dodge = mMsg.readInt();
                    huntDef.luck = mMsg.readInt();
                    huntDef.critrate = mMsg.readInt();
                    huntDef.antimagic = mMsg.readInt();
                    mHuntLifeDesp[huntDef.huntlifeid] = huntDef;
                    break;
                }

                case 16287:
                    // The main character's hunt-life bonuses are overwritten field by field in
                    // this fixed order, then listeners are notified with no payload.
                    mMainCharacter.mHuntLifeDC = mMsg.readInt();
                    mMainCharacter.mHuntLifeDCMAX = mMsg.readInt();
                    mMainCharacter.mHuntLifeMC = mMsg.readInt();
                    mMainCharacter.mHuntLifeMCMAX = mMsg.readInt();
                    mMainCharacter.mHuntLifeSC = mMsg.readInt();
                    mMainCharacter.mHuntLifeSCMAX = mMsg.readInt();
                    mMainCharacter.mHuntLifeAC = mMsg.readInt();
                    mMainCharacter.mHuntLifeACMAX = mMsg.readInt();
                    mMainCharacter.mHuntLifeMAC = mMsg.readInt();
                    mMainCharacter.mHuntLifeMACMAX = mMsg.readInt();
                    mMainCharacter.mHuntLifeHP = mMsg.readInt();
                    mMainCharacter.mHuntLifeMP = mMsg.readInt();
                    mMainCharacter.mHuntLifeAccuracy = mMsg.readInt();
                    mMainCharacter.mHuntLifeDodge = mMsg.readInt();
                    mMainCharacter.mHuntLifeLuck = mMsg.readInt();
                    mMainCharacter.mHuntLifeCritRate = mMsg.readInt();
                    mMainCharacter.mHuntLifeAntiMagic = mMsg.readInt();
                    InterClientEvent.Call_HUNTLIFE_ADD_ATTRINFO(null);
                    break;

                case 16289:
                    InterClientEvent.Call_HUNTLIFE_SUC(mMsg.readInt());
                    break;

                case 16152:
                    // Guild name, title and both donation values for the main character are
                    // replaced together before GUILD_INFO fires.
                    mMainCharacter.mGuildName = readString(mMsg);
                    mMainCharacter.mGuildTitle = mMsg.readInt();
                    mMainCharacter.GuildDonation = mMsg.readInt();
                    mMainCharacter.MemberDonation = mMsg.readInt();
                    InterClientEvent.Call_GUILD_INFO(null);
                    break;

                case 16241:
                    // Clearing the list here, with 16243 records following and 16242 raising
                    // LIST_GUILD, lets the list be rebuilt over several messages rather than in
                    // one.
                    mGuildList.Clear();
                    break;

                case 16242:
                    InterClientEvent.Call_LIST_GUILD(null);
                    break;

                case 16243:
                {
                    InterGuild guild = new InterGuild();
                    guild.mName = readString(mMsg);
                    guild.mMemberNumber = mMsg.readInt();
                    guild.mMasterLevel = mMsg.readInt();
                    guild.mMasterName = readString(mMsg);
                    guild.mDonation = mMsg.readInt();
                    guild.mLevel = mMsg.readInt();
                    guild.IsKingGuild = mMsg.readInt();
                    guild.Member_Max = mMsg.readInt();
                    // Unlike the indexer writes used elsewhere, Dictionary.Add throws
                    // ArgumentException when the name is already a key, so each name may appear
                    // only once after the clear.
                    mGuildList.Add(guild.mName, guild);
                    break;
                }

                case 15121:
                    // Any reply of this id zeroes the ping counter raised when the ping was sent.
                    mPingWatchDog = 0u;
                    break;

                case 14177:
                {
                    string guildName = readString(mMsg);
                    Dictionary<object, object> enemies = new Dictionary<object, object>();
                    int enemyCount = mMsg.readInt();
                    for (int i = 0; i < enemyCount; i++)
                    {
                        info = new Dictionary<object, object>();
                        info.Add("guild_name", readString(mMsg));
                        // Enemy guilds are keyed by name, so a repeated name keeps one entry.
                        enemies[info["guild_name"]] = info;
                    }
                    if (mGuildList.ContainsKey(guildName))
                    {
                        InterGuild guild = mGuildList[guildName];
                        // A count of 0 sets mEnemys to null, not an empty table. Code reading
                        // mEnemys must allow for null. The friends case below always stores a
                        // dictionary.
                        if (enemyCount == 0)
                            guild.mEnemys = null;
                        else
                            guild.mEnemys = enemies;
                    }
                    InterClientEvent.Call_LIST_GUILD_ENEMY(null);
                    break;
                }

                case 14193:
                {
                    string guildName = readString(mMsg);
                    Dictionary<object, object> friends = new Dictionary<object, object>();
                    int friendCount = mMsg.readInt();
                    for (int i = 0; i < friendCount; i++)
                    {
                        info = new Dictionary<object, object>();
                        info.Add("guild_name", readString(mMsg));
                        // Friend guilds are collected the same way and stored on the guild only
                        // when it is listed. Otherwise they are dropped, and LIST_GUILD_FRIEND
                        // fires either way.
                        friends[info["guild_name"]] = info;
                    }
                    if (mGuildList.ContainsKey(guildName))
                    {
                        InterGuild guild = mGuildList[guildName];
                        guild.mFriends = friends;
                    }
                    InterClientEvent.Call_LIST_GUILD_FRIEND(null);
                    break;
                }

                case 16153:
                    info = new Dictionary<object, object>();
                    // The guild name and title are copied onto a known ghost. The event gets the
                    // parsed values even when the ghost is unknown.
                    info.Add("id", mMsg.readUnsignedInt());
                    info.Add("guild_name", readString(mMsg));
                    info.Add("guild_title", mMsg.readInt());
                    lock (mMap.mGhosts)
                    {
                        string key = info["id"].ToString();
                        if (mMap.mGhosts.ContainsKey(key))
                        {
                            mMap.mGhosts[key].mGuildName = (string)info["guild_name"];
                            mMap.mGhosts[key].mGuildTitle = (int)info["guild_title"];
                        }
                    }
                    InterClientEvent.Call_GHOST_GUILD_INFO(info);
                    break;

                case 16165:
                    info = new Dictionary<object, object>();
                    info.Add("id", mMsg.readUnsignedInt());
                    // The group fields are copied onto a known ghost in the same way and always
                    // forwarded to GROUP_INFO.
                    info.Add("group_id", mMsg.readInt());
                    info.Add("group_name", readString(mMsg));
                    info.Add("group_leader", readString(mMsg));
                    lock (mMap.mGhosts)
                    {
                        string key = info["id"].ToString();
                        if (mMap.mGhosts.ContainsKey(key))
                        {
                            mMap.mGhosts[key].mGroupID = (int)info["group_id"];
                            mMap.mGhosts[key].mGroupName = (string)info["group_name"];
                            mMap.mGhosts[key].mGroupLeader = (string)info["group_leader"];
                        }
                    }
                    InterClientEvent.Call_GROUP_INFO(info);
                    break;

                case 16160:
                    // Changing ghost mode also empties the main character's skill and item tables,
                    // each under its own lock.
                    mMainCharacter.mGhostMode = mMsg.readInt();
                    lock (mMainCharacter.mSkills)
                    {
                        mMainCharacter.mSkills = new Dictionary<object, object>();
                    }
                    lock (mMainCharacter.mItems)
                    {
                        mMainCharacter.mItems = new Dictionary<object, object>();
                    }
                    InterClientEvent.Call_GHOST_MODE_NOTIFY(null);
                    break;

                case 16161:
                    info = new Dictionary<object, object>();
                    // The alert level, flags and text are forwarded with nothing stored.
                    info.Add("lv", mMsg.readInt());
                    info.Add("flags", mMsg.readInt());
                    info.Add("msg", readString(mMsg));
                    InterClientEvent.Call_ALERT_NOTIFY(info);
                    break;

                case 16162:
                    info = new Dictionary<object, object>();
                    // This id is read with readInt, unlike the unsigned reads elsewhere. Its
                    // ToString must still produce the same decimal text as the table keys to find
                    // the ghost.
                    info.Add("srcid", mMsg.readInt());
                    info.Add("type", mMsg.readInt());
                    // Reviving drops every pending delayed hit and death entry, not only those for
                    // this id.
                    mDelayMsg.RemoveRange(0, mDelayMsg.Count);
                    lock (mMap.mGhosts)
                    {
                        string key = info["srcid"].ToString();
                        if (mMap.mGhosts.ContainsKey(key))
                            mMap.mGhosts[key].mDead = 0;
                    }
                    InterClientEvent.Call_RELIVE_NOTIFY(info);
                    break;

                case 16163:
                {
                    mMainCharacter.mGroupID = mMsg.readInt();
                    mMainCharacter.mGroupPickMode = mMsg.readInt();
                    mMainCharacter.mGroupName = readString(mMsg);
                    mMainCharacter.mGroupLeader = readString(mMsg);
                    int memberCount = mMsg.readInt();
                    // The old member list is copied into an array before clearing, because the
                    // rebuild below needs the previous state, hp and mp for the members who
                    // remain.
                    Dictionary<object, object>[] oldMembers = new Dictionary<object, object>[mMainCharacter.mGroupMembers.Count];
                    mMainCharacter.mGroupMembers.CopyTo(oldMembers);
                    mMainCharacter.mGroupMembers.Clear();
                    for (int i = 0; i < memberCount; i++)
                    {
                        info = new Dictionary<object, object>();
                        info.Add("name", readString(mMsg));
                        info.Add("levels", mMsg.readInt());
                        info.Add("jobs", mMsg.readInt());
                        info.Add("genders", mMsg.readInt());
                        info.Add("vips", mMsg.readInt());
                        info.Add("rebornlevel", mMsg.readInt());
                        for (int j = 0; j < oldMembers.Length; j++)
                        {
                            // A returning member keeps its last state, hp and mp only if the old
                            // entry already had "state", meaning a 16164 message filled it in.
                            // Names are matched with object.Equals, which compares the boxed
                            // strings by value.
                            if (object.Equals(oldMembers[j]["name"], info["name"]) && oldMembers[j].ContainsKey("state"))
                            {
                                info["state"] = oldMembers[j]["state"];
                                info["hp"] = oldMembers[j]["hp"];
                                info["mp"] = oldMembers[j]["mp"];
                            }
                        }
                        mMainCharacter.mGroupMembers.Add(info);
                    }
                    InterClientEvent.Call_GROUP_INFO_CHANGE(null);
                    break;
                }

                case 16164:
                {
                    mMainCharacter.mGroupID = mMsg.readInt();
                    int memberCount = mMsg.readInt();
                    for (int i = 0; i < memberCount; i++)
                    {
                        // State updates are matched to members by position, so they rely on the
                        // order 16163 used. Three ints are read only for positions that exist in
                        // the stored list.
                        if (i < mMainCharacter.mGroupMembers.Count)
                        {
                            info = mMainCharacter.mGroupMembers[i];
                            info["state"] = mMsg.readInt();
                            info["hp"] = mMsg.readInt();
                            info["mp"] = mMsg.readInt();
                        }
                    }
                    InterClientEvent.Call_GROUP_STATE(null);
                    break;
                }

                case 16168:
                {
                    InterMapConn conn = new InterMapConn();
                    conn.mMapID = readString(mMsg);
                    conn.mDesMapID = readString(mMsg);
                    conn.mDesMapName = readString(mMsg);
                    conn.mFromX = mMsg.readInt();
                    conn.mFromY = mMsg.readInt();
                    conn.mDesX = mMsg.readInt();
                    conn.mDesY = mMsg.readInt();
                    conn.mSize = mMsg.readInt();
                    // A connection is kept and announced only when it belongs to the current map.
                    // One that arrives for another map is read and dropped.
                    if (mMap.mMap_ID == conn.mMapID)
                    {
                        mMap.mConn.Add(conn);
                        InterClientEvent.Call_MAP_CONN(conn);
                    }
                    break;
                }

                case 16169:
                {
                    InterMapSafeArea safeArea = new InterMapSafeArea();
                    safeArea.mMapID = readString(mMsg);
                    safeArea.mX = mMsg.readInt();
                    safeArea.mY = mMsg.readInt();
                    safeArea.mSize = mMsg.readInt();
                    // Safe areas use the same current-map check. The list is appended under its
                    // own lock.
                    if (mMap.mMap_ID == safeArea.mMapID)
                    {
                        lock (mMap.mSafeArea)
                        {
                            mMap.mSafeArea.Add(safeArea);
                        }
                        InterClientEvent.Call_MAP_SAFEAREA(safeArea);
                    }
                    break;
                }

                case 16228:
                {
                    InterMapMiniNpc miniNpc = new InterMapMiniNpc();
                    miniNpc.mMapID = readString(mMsg);
                    miniNpc.mNpcName = readString(mMsg);
                    miniNpc.mAliasName = readString(mMsg);
                    miniNpc.mX = mMsg.readInt();
                    miniNpc.mY = mMsg.readInt();
                    // Mini-map NPC entries are also filtered to the current map, and no event is
                    // raised.
                    if (mMap.mMap_ID == miniNpc.mMapID)
                        mMap.mMiniNpc.Add(miniNpc);
                    break;
                }

                case 16176:
                {
                    uint npcId = mMsg.readUnsignedInt();
                    int showFlags = mMsg.readInt();
                    lock (mMap.mGhosts)
                    {
                        // The show flags are applied to a known ghost and announced with the ghost
                        // object. An unknown id is ignored without an event.
                        if (mMap.mGhosts.ContainsKey(npcId.ToString()))
                        {
                            InterGhost npc = mMap.mGhosts[npcId.ToString()];
                            npc.mNpcShowFlags = showFlags;
                            InterClientEvent.Call_NPC_SHOW_FLAGS(npc);
                        }
                    }
                    break;
                }

                case 16339:
                    netNotifyRefreshGuildShop();
                    break;
                case 16340:
                    netNotifyGuildShop_Update(mMsg);
                    break;
                case 16177:
                    netNotifyJoinGroupToLeader(mMsg);
                    break;
                case 16261:
                    netNotifyGroupOneWorld(mMsg);
                    break;
                case 16178:
                    netNotifyInviteGroupToMember(mMsg);
                    break;
                case 16179:
                    netNotifyFindRoadGoto(mMsg);
                    break;
                case 16332:
                    netResScreenCountDown(mMsg);
                    break;
                case 16303:
                    netNotifyDisposeFlag(mMsg);
                    break;
                case 16180:
                    netNotifyGroupChat(mMsg);
                    break;
                case 16181:
                    netNotifyNormalChat(mMsg);
                    break;
                case 16182:
                    netNotifyTradeInvite(mMsg);
                    break;
                case 16183:
                    netNotifyTradeInfo(mMsg);
                    break;
                case 16184:
                    netNotifyTradeItemChange(mMsg);
                    break;
                case 16185:
                    netNotifyMapItemOwner(mMsg);
                    break;
                case 16192:
                    netNotifyPKStateChange(mMsg);
                    break;
                case 16193:
                    netNotifyMonsterAddInfo(mMsg);
                    break;
                case 16277:
                    netNotifySlaveAddInfo(mMsg);
                    break;
                case 16194:
                    netNotifyStatusChange(mMsg);
                    break;
                case 16195:
                    netNotifyItemTalk(mMsg);
                    break;
                case 16231:
                    netNotifyPlayerTalk(mMsg);
                    break;
                case 16196:
                    netNotifyPlayerAddInfo(mMsg);
                    break;
                case 16197:
                    netNotifyCountDown(mMsg);
                    break;
                case 16300:
                    netNotifyFBCountDown(mMsg);
                    break;
                case 16301:
                    netNotifyEnableWindow(mMsg);
                    break;
                case 16198:
                    netNotifyMiniMapConn(mMsg);
                    break;
                case 16199:
                    netNotifyPlayEffect(mMsg);
                    break;
                case 16336:
                    netNotifyUseSkillEx(mMsg);
                    break;
                case 16200:
                    netNotifyGameParam(mMsg);
                    break;
                case 16201:
                    netNotifyInfoItemChange(mMsg);
                    break;
                case 216184:
                    netNotifyInfoItemChange(mMsg);
                    break;
                case 16209:
                    netNotifySessionClosed(mMsg);
                    break;
                case 16211:
                    netNotifyWarInfo(mMsg);
                    break;
                case 16212:
                    netNotifyMapOption(mMsg);
                    break;
                case 16213:
                    netNotifyGuildCondition(mMsg);
                    break;
                case 16214:
                    netNotifySlotAdd(mMsg);
                    break;
                case 14849:
                    netResMergeSteel(mMsg);
                    break;
                case 14865:
                    netResUpgradeEquip(mMsg);
                    break;
                case 14897:
                    netResExchangeUpgrade(mMsg);
                    break;
                case 14881:
                    netResReRandAdd(mMsg);
                    break;
                case 14945:
                    netResClean(mMsg);
                    break;
                case 14867:
                    netResGemStoneFusion(mMsg);
                    break;
                case 14869:
                    netResGemStoneInlay(mMsg);
                    break;
                case 16216:
                    netNotifyURL(mMsg);
                    break;
                case 16217:
                    netNotifyFreeReliveLevel(mMsg);
                    break;
                case 16224:
                    netNotifyGUIShowTag(mMsg);
                    break;
                case 16225:
                    netNotifySetModel(mMsg);
                    break;
                case 16226:
                    netNotifyChinaLimitLv(mMsg);
                    break;
                case 16291:
                    netNotifySignTime(mMsg);
                    break;
                case 16227:
                    netNotifyMonsterChat(mMsg);
                    break;
                case 15137:
                    netResUpdateTicket(mMsg);
                    break;
                case 16229:
                    netNotifyOfflineExpInfo(mMsg);
                    break;
                case 16230:
                    netNotifyTeamInfo(mMsg);
                    break;
                case 15185:
                    netResGetChartInfo(mMsg);
                    break;
                case 16296:
                    netResGetConsignBuyInfo(mMsg);
                    break;
                case 16294:
                    netResConsignSellStatusChange(mMsg);
                    break;
                case 16285:
                    netResGetHuntLifeInfo(mMsg);
                    break;
                case 16232:
                    netNotifyProsperityChange(mMsg);
                    break;
                case 14870:
                    netResUpgradeNoGold(mMsg);
                    break;
                case 16233:
                    netNotifyGuiOpenPanel(mMsg);
                    break;
                case 14593:
                    netNotifyFriendChange(mMsg);
                    break;
                case 14609:
                    netNotifyFriendFresh(mMsg);
                    break;
                case 16240:
                    netNotifyBlackBoard(mMsg);
                    break;
                case 16244:
                    netNotifyItemPlusDesp(mMsg);
                    break;
                case 16245:
                    netNotifyHighFocus(mMsg);
                    break;
                case 16246:
                    netNotifyGuiShowMergeEquip(mMsg);
                    break;
                case 16247:
                    netNotifyListTalkList(mMsg);
                    break;
                case 16248:
                    netNotifyListTalkContent(mMsg);
                    break;
                case 16249:
                    netNotifyListTalkTitle(mMsg);
                    break;
                case 16256:
                    netNotifyAchieveDone(mMsg);
                    break;
                case 16257:
                    netNotifyFreeDirectFly(mMsg);
                    break;
                case 16258:
                    netNotifyGotoEnd(mMsg);
                    break;
                case 16263:
                    netNotifyVipInfo(mMsg);
                    break;
                case 16266:
                    netNotifyIfVip(mMsg);
                    break;
                case 16304:
                    netNotifyVipDrawStatus(mMsg);
                    break;
                case 16268:
                    netNotifyHaveNoVipProps(mMsg);
                    break;
                case 16276:
                    netNotifyItemStrongInfo(mMsg);
                    break;
                case 16138:
                    netNotifyGemFusionInfo(mMsg);
                    break;
                case 16279:
                    netNotifyShowGiftList(mMsg);
                    break;

                case 16281:
                    info = new Dictionary<object, object>();
                    info.Add("type", mMsg.readInt());
                    info.Add("stat", mMsg.readInt());
                    InterClientEvent.Call_NOTIFY_SHOW_ICON(info);
                    break;

                case 16283:
                    netNotifyAutoFight(mMsg);
                    break;
                case 16338:
                    netNotifyGuildShop(mMsg);
                    break;
                case 16344:
                    netNotifyStrengthenParam(mMsg);
                    break;
                case 16343:
                    netNotifyFastStrengthen(mMsg);
                    break;
                case 16345:
                    netNotifyNewFunction(mMsg);
                    break;
                case 16352:
                    netNotifyActivityLevel(mMsg);
                    break;
                case 16353:
                    netNotifySecretParam(mMsg);
                    break;
                case 16354:
                    netNotifySecretResult(mMsg);
                    break;
                case 16355:
                    netNotifySecretType(mMsg);
                    break;
                case 16356:
                    netNotifyGuildLevel(mMsg);
                    break;
                case 16357:
                    cNotifyEveryDayWindowid(mMsg);
                    break;
                case 16359:
                    netNotifyMainPlayerLocalPosition(mMsg);
                    break;
                case 16361:
                    netNotifyNewMail(mMsg);
                    break;
                case 16362:
                    netNotifyDeleteMessages(mMsg);
                    break;
                case 16364:
                    netNotifyMail(mMsg);
                    break;
                case 16366:
                    netNotifyMailTitle(mMsg);
                    break;
                case 16368:
                    netNotifyMailData(mMsg);
                    break;
                case 16370:
                    netNotifyMailItem(mMsg);
                    break;
                case 16372:
                    netNotifyMountDesp(mMsg);
                    break;
                case 16373:
                    netNotifyMountChange(mMsg);
                    break;
                case 16374:
                    netNotifyActivatedMount(mMsg);
                    break;
                case 16377:
                    netNotifyInfoMountChange(mMsg);
                    break;
                case 16376:
                    netNotifyOperatorMount(mMsg);
                    break;
                case 16379:
                    netNotifyMountExpChange(mMsg);
                    break;
                case 16383:
                    netNotifyMountEquipChange(mMsg);
                    break;
                case 16380:
                    netNotifySuitSetDesp(mMsg);
                    break;

                case 16334:
                {
                    // Each entry is three ints. InterItemDef.shenqi is a static table, so it lasts
                    // beyond this client's current map.
                    int shenqiCount = mMsg.readInt();
                    for (int i = 0; i < shenqiCount; i++)
                    {
                        int shenqiId = mMsg.readInt();
                        int shenqiType = mMsg.readInt();
                        int shenqiLevel = mMsg.readInt();
                        // The first definition seen for an id is kept, and later records for the
                        // same id are read and ignored.
                        if (!InterItemDef.shenqi.ContainsKey(shenqiId))
                        {
                            Dictionary<string, int> shenqi = new Dictionary<string, int>();
                            shenqi.Add("id", shenqiId);
                            shenqi.Add("type", shenqiType);
                            shenqi.Add("level", shenqiLevel);
                            InterItemDef.shenqi.Add(shenqiId, shenqi);
                        }
                    }
                    break;
                }

                // An unknown id is ignored. Only its id has been consumed from the reader.
                default:
                    break;
            }

            // This is set after the switch, so it records the message just handled, including
            // unknown ids, once its case has finished.
            mLastCommand = msgId;
        }
    }
}
