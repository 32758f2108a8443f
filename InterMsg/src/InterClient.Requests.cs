/*
 * Builds and sends the client's request messages to the game server, and runs the matching receive
 * and delayed-event loops. Each request method starts a little-endian buffer through BuildBA with
 * a 2-byte message type. It appends its arguments in wire order as ints, unsigned ints, or UTF-8
 * strings ended by a zero byte through writeString, then hands the buffer to SendMsg. SendMsg
 * prefixes a masked length header, XOR-encodes the body and starts an asynchronous send under
 * sendMutex. processRecv undoes the same framing for incoming data, keeps partial-frame state in
 * mMsgLengthReaded and mMsgLength between polls, and passes decoded bytes to ParseMsg, while Ping
 * and processDelayTimer run as timer handlers.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;

using System.Timers;

namespace InterMsg
{
    public partial class InterClient
    {
        /// <summary>
        /// Nothing is returned; SendMsg only starts an asynchronous send. The payload is chart_type
        /// then page, each as a 4-byte little-endian int after the 2-byte type.
        /// </summary>
        public void GetChartInfo(int chart_type, int page)
        {
            ByteArray ba = BuildBA(0x3b50);
            ba.writeInt(chart_type);
            ba.writeInt(page);
            SendMsg(ba);
        }

        /// <summary>
        /// The payload is type then param, each a 4-byte int after the message type.
        /// </summary>
        public void PushHuntLifeReq(int type, int param)
        {
            ByteArray ba = BuildBA(0x3f9c);
           
            ba.writeInt(type);
            ba.writeInt(param);
            SendMsg(ba);         
        }

        /// <summary>
        /// InfoItemExchange and ItemExchange write the same three ints in the same order (pos,
        /// type_id, exchange_type) and differ only in message type.
        /// </summary>
        public void InfoItemExchange(int pos, int type_id, int exchange_type)
        {
            ByteArray ba = BuildBA(0x3670);
            
            ba.writeInt(pos);
            ba.writeInt(type_id);
            ba.writeInt(exchange_type);
            SendMsg(ba);

        }
        /// <summary>
        /// Same field layout as InfoItemExchange under its own message type.
        /// </summary>
        public void ItemExchange(int pos, int type_id, int exchange_type)
        {
           ByteArray ba = BuildBA(0x3680);
           ba.writeInt(pos);
            ba.writeInt(type_id);
            ba.writeInt(exchange_type);
            SendMsg(ba);
        }

        //方便飞行
        public void DirectFly(int id)
        {
            // Only the destination id is sent; unlike Fly, no map tag or coordinates are included.
            ByteArray ba = BuildBA(0x3460);//0x3460 
            ba.writeInt(id);
            SendMsg(ba);//sendmessage
        }

        public void SteelEquip(int pos, int type_id)
        {
             // The bag position comes first, then the item type id. ProtectEquip, TradeAddItem,
             // NPCSell and DropItem also use this pos/type_id pair.
             ByteArray ba = BuildBA(0x3a50);//0x3a50
          ba.writeInt(pos);
              ba.writeInt(type_id);
            SendMsg(ba);
                    }


        public void ProtectEquip(int pos, int type_id)
        {
            // Same pos and type_id layout as SteelEquip under its own message type.
            ByteArray ba = BuildBA(0x36a0 );//0x36a0
                    ba.writeInt(pos);
            ba.writeInt(type_id);
            SendMsg(ba);

            

        }

        public void TradeInvite(string target_player_name)//0x3500
        {
            // writeString sends the name as UTF-8 plus one terminating zero byte, with no length
            // prefix.
            ByteArray ba = BuildBA(0x3500);

            writeString(ba, target_player_name);
            SendMsg(ba);
        }

        public void AddDepotSlot(int num)//0x3b00
        {
            // A single int count, passed through unchecked, so zero or negative values are sent as
            // given.
            ByteArray ba = BuildBA(0x3b00);
                    ba.writeInt(num);
            SendMsg(ba);
        }


        public void FreshGift()//0x3b70
        {
            // Header-only message: SendMsg gets a 2-byte body with no whole 4-byte word, so only
            // its leftover-byte step encodes it.
            ByteArray ba = BuildBA(0x3b70);
            SendMsg(ba);
        }

        public void AgreeTradeInvite(string inviter)//0x3510
        {
            // The inviter's name is the only field.
            ByteArray ba = BuildBA(0x3510);
            writeString(ba, inviter);
            SendMsg(ba);

        }

        public void GroupPickMode()//0x3870
        {
            // No payload follows the message type.
            ByteArray ba = BuildBA(0x3870);//0x3870
            SendMsg(ba);
        }

        public void GetItemDesp(int item_id, string item_name, int force)//0x3690
        {
            // The fields are the id, the zero-terminated name, then force; the two-argument
            // overload below sends force as 0.
            ByteArray ba = BuildBA(0x3690);
            ba.writeInt(item_id);
            writeString(ba, item_name);
            ba.writeInt(force);
            SendMsg(ba);

        }

        public void GetItemDesp(int item_id, string item_name)//0x3690
        {
            // Delegates with force 0, so both overloads produce the same message type and layout.
            GetItemDesp(item_id, item_name, 0);
            return;
        }

        public void CloseTrade()//0x3520
        {
            // Header-only, like TradeSubmit.
            ByteArray ba = BuildBA(0x3520);
            SendMsg(ba);
        }
        //0x3540
        public void TradeAddGameMoney(int val)//0x3540
        {
            // The amount is a signed int, so values above int.MaxValue cannot be expressed here.
            ByteArray ba = BuildBA(0x3540);
            ba.writeInt(val);
            SendMsg(ba);

        }
        //0x3560
        public void TradeAddVcoin(int val)//0x3560
        {
            // Same single-int layout as TradeAddGameMoney under its own type.
            ByteArray ba = BuildBA(0x3560);
            ba.writeInt(val);
            SendMsg(ba);
        }
        //0x3530
        public void TradeSubmit()//0x3530
        {
            ByteArray ba = BuildBA(0x3530);
            SendMsg(ba);
        }


        //0x35a0
        public void TradeAddItem(int pos, int type_id)//0x35a0
        {
            ByteArray ba = BuildBA(0x35a0);
            ba.writeInt(pos);
            ba.writeInt(type_id);
            SendMsg(ba);

        }

        public void Turn(int dir)
        {
            // The direction is sent as a plain int with no range check.
            ByteArray ba = BuildBA(0x3220);
            ba.writeInt(dir);
            SendMsg(ba);
        }


        public void freshHPMP()
        {
            // Header-only request; processDelayTimer also calls this after applying an injury.
            ByteArray ba = BuildBA(0x3280);
            SendMsg(ba);
        }

        public void Walk(int dir, int newx, int newy)
        {
            // The counter is bumped before it is written. Walk, SlowWalk and Run share mMoveStep,
            // so each movement message carries a value one higher than the previous one.
            mMoveStep ++;
            // Built by hand instead of through BuildBA, with the same little-endian 2-byte type
            // header.
            ByteArray ba = new ByteArray();
            ba.endian = Endian.LITTLE_ENDIAN;
            ba.writeShort(0x3200);
            // y is written before x, then the getcurtime value, the direction and the step number.
            ba.writeInt(newy);
            ba.writeInt(newx);
            ba.writeUnsignedInt(getcurtime());
            ba.writeInt(dir);
            ba.writeInt(mMoveStep);
            SendMsg(ba);
            // Each move sets mMoveCheckTimer to 2000 ms and starts it. On a running
            // System.Timers.Timer, setting Interval restarts the count, so the timer fires only
            // after 2 s without another move.
            mMoveCheckTimer.Interval = 2000;
            mMoveCheckTimer.Start();
        }

        public void SlowWalk(int dir, int newx, int newy)
        {
            // Same field order and shared step counter as Walk, under its own message type.
            mMoveStep ++;
            ByteArray ba = new ByteArray();
            ba.endian = Endian.LITTLE_ENDIAN;
            ba.writeShort(0x34C5);
            ba.writeInt(newy);
            ba.writeInt(newx);
            ba.writeUnsignedInt(getcurtime());
            ba.writeInt(dir);
            ba.writeInt(mMoveStep);
            SendMsg(ba);
            mMoveCheckTimer.Interval = 2000;
            mMoveCheckTimer.Start();
        }



        //0x3210
        public void Run(int dir, int newx, int newy)
        {
            mMoveStep ++;
            
            ByteArray ba = new ByteArray();
            ba.endian = Endian.LITTLE_ENDIAN;
            // Run's field order differs from Walk's: step, direction, y, x, then the time.
            ba.writeShort(0x3210);
            ba.writeInt(mMoveStep);
            ba.writeInt(dir);
            ba.writeInt(newy);
            ba.writeInt(newx);
            ba.writeUnsignedInt(getcurtime());
            
            SendMsg(ba);
            mMoveCheckTimer.Interval = 2000;
            mMoveCheckTimer.Start();

        }

        //0x3f91
        public void Fly(string maptag, int newx, int newy, int level = 1, string npcname = "", int type = 0)
        {
            // The defaults are level 1, an empty npcname (sent as a lone zero byte) and type 0.
            // All six fields are always written, so the layout is fixed.
            ByteArray ba = BuildBA(0x3f91);
            writeString(ba, maptag);
            ba.writeInt(newx);
            ba.writeInt(newy);
            ba.writeInt(level);
            writeString(ba, npcname);
            ba.writeInt(type);
            SendMsg(ba);

        }

        //0x3250
        public void UseSkill(int skill_type, int paramX, int paramY, uint paramID, int auto = 0)
        {
            // mSkillSendTag is incremented on every call and sent with the skill, so each skill
            // message carries its own sequence value.
            mSkillSendTag++;
            
            ByteArray ba = BuildBA(0x3250);
            // A skill_type of 0 is replaced by 100 on the wire, so passing 0 and passing 100
            // produce the same skill field.
            if (skill_type != 0)
            {
                ba.writeInt(skill_type);
            }
            else
            {
                ba.writeInt(100);
            }
            ba.writeInt(paramX);
            ba.writeInt(paramY);
            // paramID is written unsigned while paramX and paramY are signed. It is followed by
            // the tag, the current time and the auto flag.
            ba.writeUnsignedInt(paramID);
            ba.writeInt(mSkillSendTag);
            ba.writeUnsignedInt(getcurtime());
            ba.writeInt(auto);
            SendMsg(ba);

        }

        //0x32b0
        public void CollectPlant(uint paramID)
        {
            // The target id is written as an unsigned int.
            ByteArray ba = BuildBA(0x32b0);
            ba.writeUnsignedInt(paramID);
            SendMsg(ba);
		
        }

        //0x3230
        public void Attack(int param)
        {
            ByteArray ba = BuildBA(0x3230);
            ba.writeInt(param);
            SendMsg(ba);
                                  
        }

        //0x3400
        public void NpcTalk(int npcid, string param)
        {
            // The cast to uint keeps the bit pattern, so a negative npcid is sent in two's
            // complement: -1 becomes 0xFFFFFFFF.
            ByteArray ba = BuildBA(0x3400);
            ba.writeUnsignedInt((uint)npcid);
            writeString(ba, param);
            SendMsg(ba);
        }
        //0x3404
        public void IconTalk(string npcname, string map, string param)
        {
            // Three zero-terminated strings back to back; an empty string costs one byte.
            ByteArray ba = BuildBA(0x3404);
            writeString(ba, npcname);
            writeString(ba, map);
            writeString(ba, param);
            SendMsg(ba);
        }

        //0x37b0
        public void LeaveGuild()
        {
            // Header-only request.
            ByteArray ba = BuildBA(0x37b0);
            SendMsg(ba);
        }
       
        //0x3660
        public void ItemTalk(int item_id, int seed, string param)
        {
            // The item id and seed come first, then the string parameter.
            ByteArray ba = BuildBA(0x3660);
            ba.writeInt(item_id);
            ba.writeInt(seed);
            writeString(ba, param);
            SendMsg(ba);        
        }

        //0x3410
        public void NpcShop(uint npcid, int page)
        {
            // The npc id is unsigned, followed by the page.
            ByteArray ba = BuildBA(0x3410);
            ba.writeUnsignedInt(npcid);
            ba.writeInt(page);
            SendMsg(ba);
        }

        //0x3430
        public void NpcBuy(uint npcid, int page, int pos, int good_id, int type_id, int num)
        {
            // Six fields in fixed order, starting with the unsigned npc id and ending with num.
            ByteArray ba = BuildBA(0x3430);
            ba.writeUnsignedInt(npcid);
            ba.writeInt(page);
            ba.writeInt(pos);
            ba.writeInt(good_id);
            ba.writeInt(type_id);
            ba.writeInt(num);
            SendMsg(ba);
        }

        //0x3290
        public void InfoPlayer(string player_name)
        {
            // Cached equipment in slot 0 of mTargetEquipWindow is cleared first, when that slot
            // exists.
            if (mTargetEquipWindow.ContainsKey(0))
                mTargetEquipWindow[0].Clear();

            // The enumeration runs under a lock on mMiniGhosts. Every entry whose name matches, or
            // whose key is 0, has its info items emptied before the request is sent.
            lock (mMap.mMiniGhosts)
            {
                foreach (object id in mMap.mMiniGhosts.Keys)
                {

                    InterGhost g = mMap.mMiniGhosts[id];
                    // Each key is unboxed as uint, so a key stored as any other type would throw
                    // InvalidCastException here.
                    if (g.mName == player_name || (uint)id == 0)
                    {
                        g.mInfoItems.Clear();
                    }
                }
            }


            ByteArray ba = BuildBA(0x3290);
            writeString(ba, player_name);
            SendMsg(ba);
        }

        //0x3420
        public void NpcRepair(uint npcid, int pos, int type_id, int flags)
        {
            // The unsigned npc id is followed by position, type id and flags.
            ByteArray ba = BuildBA(0x3420);
            ba.writeUnsignedInt(npcid);
            ba.writeInt(pos);
            ba.writeInt(type_id);
            ba.writeInt(flags);
            SendMsg(ba);

        }

        //0x3240
        public void PickUp(uint itemid)
        {
            ByteArray ba = BuildBA(0x3240);
            ba.writeUnsignedInt(itemid);
            SendMsg(ba);

        }


        //0x3B30
        public void UpdateChinaLimit(string id, string name, int type)
        {
            // Two zero-terminated strings, then an int.
            ByteArray ba = BuildBA(0x3b30);
            writeString(ba, id);
            writeString(ba, name);
            ba.writeInt(type);
            SendMsg(ba);
        }

        //0x3A20
        public void EquipReRandAdd(int posEquip, int posAdd)
        {
            ByteArray ba = BuildBA(0x3A20);
            ba.writeInt(posEquip);
            ba.writeInt(posAdd);
            SendMsg(ba);
        }

        public void ReqEquipData(int pos,int level)
        {
            // Position then level, as ints.
            ByteArray ba = BuildBA(0x34C3);
            ba.writeInt(pos);
            ba.writeInt(level);
            SendMsg(ba);
 
        }

        //0x3A60
        public void EquipClean(int posEquip)
        {
            ByteArray ba = BuildBA(0x3A60);
            ba.writeInt(posEquip);
            SendMsg(ba);        
        }

        //0x3A30
        public void EquipExchangeUpgrade(int posEquipFrom, int posEquipTo, int posAdd,int payType )
        {
            // Four ints in order: source slot, target slot, additive slot, pay type.
            ByteArray ba = BuildBA(0x3A30);
            ba.writeInt(posEquipFrom);
            ba.writeInt(posEquipTo);
            ba.writeInt(posAdd);
            ba.writeInt(payType);    
            SendMsg(ba);        
        }


        //0x34B9
        public void EquipPrayerUpgrade(int posEquip, int type)
        {
            ByteArray ba = BuildBA(0x34B9);
            ba.writeInt(posEquip);
            ba.writeInt(type);
            SendMsg(ba);
        }


        //0x3380
        public void SwithSlaveAIMode()
        {
            // Header-only request.
            ByteArray ba = BuildBA(0x3380);
            SendMsg(ba);
        }

        //0x3130
        public void GroupChat(string msg, int pos)
        {
            ByteArray ba = BuildBA(0x3130);
            // Messages over 511 characters are cut to the first 511. The limit counts UTF-16
            // chars, so the UTF-8 bytes can exceed 511: 511 CJK characters take 1533 bytes.
            if (msg.Length > 511) 
            {
                msg = msg.Substring(0, 511);
            }
            writeString(ba, msg);
            ba.writeInt(pos);
            SendMsg(ba);

        }
        
        //0x3360
        public void TaskClick(int task_id, string param)
        {
            // The task id, then the string parameter.
            ByteArray ba = BuildBA(0x3360);
            ba.writeInt(task_id);
            writeString(ba, param);
            SendMsg(ba);
        }
        
        //0x34C7
        public void SplitItem(int position, int type_id, int num)
        {
            // Position, type id, then the count.
            ByteArray ba = BuildBA(0x34C7);
            ba.writeInt(position);
            ba.writeInt(type_id);
            ba.writeInt(num);
            SendMsg(ba);
        }

        //0x3600
        public void BagUseItem(int position, int type_id, int use_count = 1)
        {
            // use_count defaults to 1. mUseItemSendTag is incremented and appended after the three
            // ints, so each use-item message carries a new tag.
            ByteArray ba = BuildBA(0x3600);
            ba.writeInt(position);
            ba.writeInt(type_id);
            ba.writeInt(use_count);
            mUseItemSendTag ++;
            ba.writeInt(mUseItemSendTag);
            
            SendMsg(ba);
        }

        //0x3650
        public void SortItem(int flags)
        {
            // Same message type as SortTreasureDepot, so the two methods produce identical bytes
            // for the same flags.
            ByteArray ba = BuildBA(0x3650);
            ba.writeInt(flags);
            SendMsg(ba);
        }

        //0x3a00
        public void MergeSteel(int pos1, int pos2, int pos3, int posadd, int pay_type)
        {
            // Five ints: three positions, the additive position, then pay type.
            ByteArray ba = BuildBA(0x3a00);
            ba.writeInt(pos1);
            ba.writeInt(pos2);
            ba.writeInt(pos3);
            ba.writeInt(posadd);
            ba.writeInt(pay_type);
            SendMsg(ba);
        }

        //0x3a10
        public void UpgradeEquip(int posEquip, int fupos)
        {
            ByteArray ba = BuildBA(0x3a10);
            ba.writeInt(posEquip);
            ba.writeInt(fupos);
            SendMsg(ba);
        }
        //0x3a12
        public void DoGemStoneFusion(int gemPosOne, int gemPosTwo,
		int gemPosCenter,int fupos)
        {
            // Three gem positions followed by fupos.
            ByteArray ba = BuildBA(0x3a12);
            ba.writeInt(gemPosOne);
            ba.writeInt(gemPosTwo);
            ba.writeInt(gemPosCenter);
            ba.writeInt(fupos);
            SendMsg(ba);        
        }
        //0x3a14
        public void DoGemStoneInlay(int stone1pos, int stone2pos, 
		int stone3pos, int stone4pos,int equipPos)
        {
            // Four stone positions followed by the equipment position last.
            ByteArray ba = BuildBA(0x3a14);
            ba.writeInt(stone1pos);
            ba.writeInt(stone2pos);
            ba.writeInt(stone3pos);
            ba.writeInt(stone4pos);
            ba.writeInt(equipPos);
            SendMsg(ba);
        }

        //0x3640
        public void DestoryItem(int position, int type_id)
        {
            ByteArray ba = BuildBA(0x3640);
            ba.writeInt(position);
            ba.writeInt(type_id);
            SendMsg(ba);

        }


        //0x3620
        public void ItemPositionExchange(int _from, int to)
        {
            // The source slot is written first, then the destination.
            ByteArray ba = BuildBA(0x3620);
            ba.writeInt(_from);
            ba.writeInt(to);
            SendMsg(ba);
        }

        //0x3700 公会查询
        public void ListGuild(int flags)
        {
            // flags is the only field.
            ByteArray ba = BuildBA(0x3700);
            ba.writeInt(flags);
            SendMsg(ba);
        }

        //0x3740
        public void SetGuildInfo(string guild_name, string desp, string notice)
        {
            // Three zero-terminated strings in order: name, description, notice.
            ByteArray ba = BuildBA(0x3740);
            writeString(ba, guild_name);
            writeString(ba, desp);
            writeString(ba, notice);
            SendMsg(ba);

        }

        //0x3b10
        public void Ping(Object source, ElapsedEventArgs e)
        {
           
            // Runs on each pingTimer tick. It stores the send time in mPingTick and counts the
            // tick in mPingWatchDog, which this method never resets.
            this.mPingTick = this.getcurtime();
            mPingWatchDog ++;

            // Once the counter passes 30 (the 31st tick with no reset elsewhere), a disconnect is
            // raised and the timer stops. The ping for that tick is still sent below.
            if (mPingWatchDog > 30)
            {
                InterClientEvent.Call_NOTIFY_DISCONNECT("Ping");
                pingTimer.Stop();
            }
            ByteArray ba = BuildBA(0x3b10);
            SendMsg(ba);
        }


       


        //0x3710
        public void GetGuildInfo(string guild_name, int flags)
        {
            // The guild name, then flags.
            ByteArray ba = BuildBA(0x3710);
            writeString(ba, guild_name);
            ba.writeInt(flags);
            SendMsg(ba);
        }

        //0x3900 设置好友
        public void FriendChange(string name, int title)
        {
            // The name, then the title value as an int.
            ByteArray ba = BuildBA(0x3900);
            writeString(ba, name);
            ba.writeInt(title);
            SendMsg(ba);
        }
        //0x3910 刷新
        public void FriendFresh()
        {
            ByteArray ba = BuildBA(0x3910);
            SendMsg(ba);
        }

        //0x3730
        public void JoinGuild(string guild_name, int flags)
        {
            // Same name-plus-flags layout as CreateGuild under its own type.
            ByteArray ba = BuildBA(0x3730);
            writeString(ba, guild_name);
            ba.writeInt(flags);
            SendMsg(ba);
        }

        //0x3720
        public void CreateGuild(string guild_name, int flags)
        {
            ByteArray ba = BuildBA(0x3720);
            writeString(ba, guild_name);
            ba.writeInt(flags);
            SendMsg(ba);
        }

        //0x3b60
        public void ServerScript(string param)
        {
            // One arbitrary string parameter is the only field.
            ByteArray ba = BuildBA(0x3B60);
            writeString(ba, param);
            SendMsg(ba);
        }

        //0x3750
        public void ListGuildMember(string guild_name, int list_type)
        {
            // The guild name, then list_type.
            ByteArray ba = BuildBA(0x3750);
            writeString(ba, guild_name);
            ba.writeInt(list_type);
            SendMsg(ba);
        }

        //0x3760
        public void ListGuildEnemy(string guild_name)
        {
            ByteArray ba = BuildBA(0x3760);
            writeString(ba, guild_name);
            SendMsg(ba);
        }

        //0x3770
        public void ListGuildFriend(string guild_name)
        {
            ByteArray ba = BuildBA(0x3770);
            writeString(ba, guild_name);
            SendMsg(ba);
        }

        //0x3780
        public void ChangeGuildMemberTitle(string guild_name, string nick_name, int dir)
        {
            // The guild name, the member's name, then dir.
            ByteArray ba = BuildBA(0x3780);
            writeString(ba, guild_name);
            writeString(ba, nick_name);
            ba.writeInt(dir);
            SendMsg(ba);
        }

        //0x3790
        public void ChangeEnemyGuild(string guild_name, string enemy_guild_name, int action)
        {
            // The guild name, the other guild's name, then the action int; ChangeFriendGuild uses
            // the same layout.
            ByteArray ba = BuildBA(0x3790);
            writeString(ba, guild_name);
            writeString(ba, enemy_guild_name);
            ba.writeInt(action);
            SendMsg(ba);
        }

        //0x37A0
        public void ChangeFriendGuild(string guild_name, string friend_guild_name, int action)
        {
            ByteArray ba = BuildBA(0x37A0);
            writeString(ba, guild_name);
            writeString(ba, friend_guild_name);
            ba.writeInt(action);
            SendMsg(ba);
        }

        //0x3610
        public void UndressItem(int position)
        {
            // Only the equipment position is sent.
            ByteArray ba = BuildBA(0x3610);
            ba.writeInt(position);
            SendMsg(ba);
        }

        //0x3370
        public void CancelTask(int task_id)
        {
            ByteArray ba = BuildBA(0x3370);
            ba.writeInt(task_id);
            SendMsg(ba);

        }

        //0x3440
        public void NPCSell(uint npc_id, int pos, int type_id)
        {
            // The unsigned npc id, then position and type id.
            ByteArray ba = BuildBA(0x3440);
            ba.writeUnsignedInt(npc_id);
            ba.writeInt(pos);
            ba.writeInt(type_id);
            SendMsg(ba);
        }

        //0x3630
        public void DropItem(int pos, int type_id)
        {
            ByteArray ba = BuildBA(0x3630);
            ba.writeInt(pos);
            ba.writeInt(type_id);
            SendMsg(ba);

        }


        //0x3310
        public void OpenRong()
        {
            ByteArray ba = BuildBA(0x3310);
            SendMsg(ba);
        }

        //0x3340
        public void SaveShortcut(System.Collections.Generic.List<object> shortcuts)
        {
            // shortcuts.Count is written first, then three ints per entry. Each entry must be a
            // Dictionary<object, object> whose shortcut_id, type and param values are boxed ints,
            // or the cast throws before anything is sent.
            ByteArray ba = BuildBA(0x3340);
            ba.writeInt(shortcuts.Count);
            foreach (System.Collections.Generic.Dictionary<object, object> item in shortcuts)
            {
                ba.writeInt((int)item["shortcut_id"]);
                ba.writeInt((int)item["type"]);
                ba.writeInt((int)item["param"]);
            }
            SendMsg(ba);

        }

        //0x33a0
        public void SavePlayerSetting(int size, object[] values)
        {
            // size drives both the count field and the loop. values must hold at least size boxed
            // ints, and the count sent is size, not values.Length.
            ByteArray ba = BuildBA(0x33a0);
            ba.writeInt(size);
            for (int i = 0; i < size; i++)
            {
                ba.writeInt((int)values[i]);
            }
            SendMsg(ba);
        }

        //0x3350
        public void TaskDesp(int task_id)
        {
            ByteArray ba = BuildBA(0x3350);
            ba.writeInt(task_id);
            SendMsg(ba);
        }

        //0x3300
        public void ChangeAttackMode(int attack_mode)
        {
            ByteArray ba = BuildBA(0x3300);
            ba.writeInt(attack_mode);
            SendMsg(ba);
        }


        //0x3270
        
        public void Relive(int type, int cost = 100)
        {
            // cost defaults to 100 and is always written after type.
            ByteArray ba = BuildBA(0x3270);
            ba.writeInt(type);
            ba.writeInt(cost);
            SendMsg(ba);
        }

        //0x3800
        public void CreateGroup(int flags)
        {
            ByteArray ba = BuildBA(0x3800);
            ba.writeInt(flags);
            SendMsg(ba);
        }

        //0x3a40
        public void MergeEquip(int target_id, int param1, int param2, int param3, int param4, int param5, int param6)
        {
            // Seven ints with target_id first.
            ByteArray ba = BuildBA(0x3a40);
            ba.writeInt(target_id);
            ba.writeInt(param1);
            ba.writeInt(param2);
            ba.writeInt(param3);
            ba.writeInt(param4);
            ba.writeInt(param5);
            ba.writeInt(param6);
            SendMsg(ba);            
        }

        //0x3810
        public void LeaveGroup()
        {
            ByteArray ba = BuildBA(0x3810);
            SendMsg(ba);
        }

        //0x3f84
        public void OneWorldGroup(string srcid, int newx, int newy, int dir)
        {
            // A string id, then x, y and direction.
            ByteArray ba = BuildBA(0x3f84);
            writeString(ba, srcid);
            ba.writeInt(newx);
            ba.writeInt(newy);
            ba.writeInt(dir);
            SendMsg(ba);
        }

        //0x3820
        public void JoinGroup(int group_id)
        {
            ByteArray ba = BuildBA(0x3820);
            ba.writeInt(group_id);
            SendMsg(ba);
        }

        //0x3840
        public void InviteGroup(string player_name)
        {
            ByteArray ba = BuildBA(0x3840);
            writeString(ba, player_name);
            SendMsg(ba);
        }
        
        //0x3570
        public void FreshVcoin()
        {
            ByteArray ba = BuildBA(0x3570);
            SendMsg(ba);
        }

        //0x3830
        public void AgreeJoinGroup(string player_name)
        {
            ByteArray ba = BuildBA(0x3830);
            writeString(ba, player_name);
            SendMsg(ba);
        }

        //0x3850
        public void AgreeInviteGroup(string player_name, int group_id)
        {
            ByteArray ba = BuildBA(0x3850);
            writeString(ba, player_name);
            ba.writeInt(group_id);
            SendMsg(ba);
        }

        //0x3860
        public void GroupSetLeader(string player_name)
        {
            ByteArray ba = BuildBA(0x3860);
            writeString(ba, player_name);
            SendMsg(ba);
        }

        //0x3F89
        public void RebornAttributeChange(int type, int dcReb=0,int mcReb=0,int scReb=0,
            int acReb=0,int macReb=0,int accuracyReb=0,int dodgeReb=0,
            int hpReb=0,int mpReb=0)
        {
            // type, then nine attribute amounts that each default to 0. All are always written, so
            // the layout is fixed at ten ints.
            ByteArray ba = BuildBA(0x3f89);
            ba.writeInt(type);

            ba.writeInt(dcReb);
            ba.writeInt(mcReb);
            ba.writeInt(scReb);
            ba.writeInt(acReb);
            ba.writeInt(macReb);
            ba.writeInt(accuracyReb);
            ba.writeInt(dodgeReb);
            ba.writeInt(hpReb);
            ba.writeInt(mpReb);
            SendMsg(ba);

        }

        //0x3F90
        public void RebornUpdate(int type,int times)
        {

            // type, then times.
            ByteArray ba = BuildBA(0x3f90);
            ba.writeInt(type);
            ba.writeInt(times);
            SendMsg(ba);

        }


        //0x3480
        public void FindTreasure(int findnum)
        {

            ByteArray ba = BuildBA(0x3480);
            ba.writeInt(findnum);
            SendMsg(ba);
        }

        //0x3650
        public void SortTreasureDepot(int flags)
        {

            ByteArray ba = BuildBA(0x3650);
            ba.writeInt(flags);
            SendMsg(ba);
        }

        //0x3490
        public void GetFromTreasuresDepot(int getNum = 0)
        {
            // getNum defaults to 0.
            ByteArray ba = BuildBA(0x3490);
            ba.writeInt(getNum);
            SendMsg(ba);


        }

        //0x3495
        public void RecoverEquipmentFromTreasuresDepot()
        {
            ByteArray ba = BuildBA(0x3495);
            SendMsg(ba);
        }

        //0x34A0 重新武装
        public void RearmReqest(int type, int num, string fubenName)
        {
            // Two ints, then the name string last.
            ByteArray ba = BuildBA(0x34A0);	
            ba.writeInt(type);
            ba.writeInt(num);
            writeString(ba,fubenName);
            SendMsg(ba);
        }

        //0x3f8b vip
        public void ReqToBeVip(int type)
        {
            ByteArray ba = BuildBA(0x3F8B);
            ba.writeInt(type);
            SendMsg(ba);
        }

        public void ReqToDraw(int type1,int type2,int type3)
        {
            // Three ints in argument order.
            ByteArray ba = BuildBA(0x3F8F);
            ba.writeInt(type1);
            ba.writeInt(type2);
            ba.writeInt(type3);
            SendMsg(ba);
            
        }

        public void ReqToBuyVip(int type)
        {
            ByteArray ba = BuildBA(0x3F8D);
            ba.writeInt(type);
            SendMsg(ba);
            
        }

        //0x3FAE : 美女变身-变回
        public void BeautyOverReqest(int type)
        {
            ByteArray ba = BuildBA(0x3FAE);
            ba.writeInt(type);
            SendMsg(ba);
        }

        /// <summary>
        /// Starts every request buffer: little-endian, with the message type written as a 2-byte
        /// short at offset 0. Callers append fields after it and pass the result to SendMsg.
        /// </summary>
        ByteArray BuildBA(int msgtype)
        {
            ByteArray ba = new ByteArray();
            ba.endian = Endian.LITTLE_ENDIAN;
            ba.writeShort(msgtype);
            return ba;
        }

        /// <summary>
        /// Frames one request and starts an asynchronous send: a 4-byte masked header, then the
        /// payload encoded word by word. sendMutex lets only one thread build and issue a send at a
        /// time.
        /// </summary>
        private void SendMsg(ByteArray ba)
        {
            ByteArray BA = new ByteArray();
            BA.endian = Endian.LITTLE_ENDIAN;
            sendMutex.WaitOne();
            try
            {
                // With no connected socket the message is dropped. The mutex is released here
                // because this return skips the release at the end.
                if (mSock == null || !mSock.Connected)
                {
                    sendMutex.ReleaseMutex();
                    return;
                }

                // The length counts the 4-byte header too: a 10-byte payload (type plus two ints)
                // gives 14.
                int val_len = ba.length + 4;
                BA.length = 0;
                // Length and its bitwise complement are written as two shorts; processRecv rejects
                // a header whose second half is not the complement of the first.
                BA.writeShort(val_len);
                BA.writeShort(~val_len);

                BA.position = 0;
                int val_header = BA.readInt();
                // The two shorts are read back as one int and XORed with a fixed mask; processRecv
                // applies the same mask.
                val_header = (int)(val_header ^ 3321411199L);
                BA.length = 0;
                BA.writeInt(val_header);

                BA.position = 0;
                int byte0 = BA.readByte();
                int byte1 = BA.readByte();
                int byte2 = BA.readByte();
                int byte3 = BA.readByte();

                BA.length = 0;
                // The bytes are rotated so the last goes first (3,0,1,2); processRecv restores
                // them by reading positions 1,2,3,0.
                BA.writeByte(byte3);
                BA.writeByte(byte0);
                BA.writeByte(byte1);
                BA.writeByte(byte2);

                BA.position = 0;
                int rotated_header = BA.readInt();

                // The masked header starts the outgoing packet, and the encoded body is appended
                // after it.
                System.Collections.Generic.List<byte> packet = new System.Collections.Generic.List<byte>();
                packet.AddRange(BA.bytes);


                BA.length = 0;
                int i;
                int va;
                // Whole 4-byte words go from the end of the payload back to the start, each XORed
                // with one of four keys picked by its word index modulo 4. For a 10-byte payload,
                // word 1 (bytes 4-7) is written first with the index-1 key, then word 0 with the
                // index-0 key.
                for (i = ba.length / 4 - 1; i >= 0; i--)
                {
                    ba.position = i * 4;
                    va = ba.readInt();
                    if (0 == i % 4)
                        BA.writeInt(va ^ 969778920);
                    else if (1 == i % 4)
                        BA.writeInt((int)(va ^ 3903440445L));
                    else if (2 == i % 4)
                        BA.writeInt((int)(va ^ 2822358765L));
                    else
                        BA.writeInt((int)(va ^ 1856227545L));

                }

                // The 0-3 leftover bytes follow in their original order. i counts down from the
                // remainder, and i % 3 picks one of three byte keys: with 2 leftovers, byte
                // length-2 uses the i=2 branch and the last byte the i=1 branch.
                i = ba.length % 4;
                for (; i > 0; i--)
                {
                    ba.position = ba.length - i;
                    va = ba.readByte();
                    if (0 == i % 3)
                        BA.writeByte(va ^ 168);
                    else if (1 == i % 3)
                        BA.writeByte(va ^ 62);
                    else
                        BA.writeByte(va ^ 115);
                }


                BA.position = 0;


                foreach (byte b in BA.bytes)
                {
                    packet.Add(b);
                }

                 // The send completes in sendCallback; an error raised while starting it goes to
                 // the catch below.
                 mSock.BeginSend(packet.ToArray(), 0, packet.ToArray().Length, SocketFlags.None, new AsyncCallback(sendCallback), mSock);
              
                 
            }
            catch (Exception)
            {

                // Any failure while framing or starting the send is reported as a disconnect
                // tagged SendMsg and stops the ping timer. The mutex is then released below.
                InterClientEvent.Call_NOTIFY_DISCONNECT("SendMsg");
                pingTimer.Stop();
            }
            sendMutex.ReleaseMutex();
        }
        /// <summary>
        /// Strings go out as UTF-8 followed by one zero byte, with no length prefix.
        /// </summary>
        void writeString(ByteArray ba, string str)
        {
            ba.writeMultiByte(str, "utf-8");
            ba.writeByte(0);
        }


        /// <summary>
        /// Reads bytes up to a zero terminator, consuming it, and decodes them as UTF-8. At most
        /// 8192 bytes are read; with no zero by then, those bytes are returned and the reader stays
        /// just after them. An immediate zero returns an empty string.
        /// </summary>
        string readString(ByteArray ba)
        {
            ByteArray bytes = new ByteArray();
            int byteValue;
            int count = 0;
            for (int i = 0; i < 8192; i++)
            {
                byteValue = ba.readByte();
                if (byteValue == 0)
                {
                    break;
                }
                else
                {
                    bytes.writeByte(byteValue);
                    count++;
                }
            }
            bytes.position = 0;
            if (count > 0)
                return bytes.readMultiByte(count, "utf-8");
            else return "";
        }        


        private void processConnect()
        {
 
        }

        private void processClose()
        {

        }



        /// <summary>
        /// Receive loop that runs while threadRecflag is set. Each pass polls for up to 20 ms (Poll
        /// takes microseconds), then reads as many buffered frames as are complete. A body that has
        /// not fully arrived is resumed on a later pass through mMsgLengthReaded and mMsgLength.
        /// </summary>
        private void processRecv()
        {

            ByteArray BA = new ByteArray();
            BA.endian = Endian.LITTLE_ENDIAN;
            while (threadRecflag)
            {
               

                try
                {
                    byte[] probe = new byte[0];
                    if (mSock != null && mSock.Poll(20000, SelectMode.SelectRead))
                    {

                        mSock.Receive(probe);
                        // A socket that polls readable but has no bytes available was closed by
                        // the peer. That case becomes a ConnectionReset exception handled by the
                        // catch below.
                        if (mSock.Available == 0)
                            throw new SocketException((int)SocketError.ConnectionReset);
 
                    // Continues while a new header can be read or while a header has been read and
                    // its body is pending.
                    while ((mSock != null) && ((mSock.Available > HEAD_Length) || mMsgLengthReaded))
                    {
                      
                      

                        if (!mMsgLengthReaded)
                        {

                            int len = 0;
                            int lenComplement = 0;
                            // The header bytes are unrotated (1,2,3,0) and unmasked, reversing
                            // SendMsg's steps, then split into length and complement.
                            byte[] headBytes = readByteBySocket(mSock, 4);
                            int byte0 = headBytes[0];
                            int byte1 = headBytes[1];
                            int byte2 = headBytes[2];
                            int byte3 = headBytes[3];
                            BA.length = 0;
                            BA.writeByte(byte1);
                            BA.writeByte(byte2);
                            BA.writeByte(byte3);
                            BA.writeByte(byte0);
                            BA.position = 0;
                            int header = BA.readInt();
                            header = (int)(header ^ 3321411199L);
                            BA.length = 0;
                            BA.writeInt(header);
                            BA.position = 0;
                            len = BA.readShort();
                            lenComplement = BA.readShort();
                            // A header is valid only if the complement check passes and the length
                            // is nonzero; the body size is the length minus HEAD_Length.
                            if (~len == lenComplement && len!=0)
                            {

                                mMsgLength = len - HEAD_Length;
                                mMsgLengthReaded = true;
                            }
                            else
                            {                              
                                // On a bad header, all currently available bytes are drained into
                                // mMsg and not parsed; mMsg is cleared before the next body is
                                // decoded.
                                byte[] rest = new byte[mSock.Available];
                                mSock.Receive(rest, 0, mSock.Available, SocketFlags.None);

                                mMsg = (ByteArray)rest;
                                break;
                        
                            }
                        }
                        // The body is read only once all mMsgLength bytes are buffered. Otherwise
                        // the loop breaks, and the stored header state waits for the next poll.
                        if (mMsgLengthReaded && (mSock.Available) >= mMsgLength)
                        {
                            BA.length = 0;
                            BA.position = 0;
                            byte[] body = readByteBySocket(mSock, mMsgLength); 
                            BA = (ByteArray)body;

                             
                            mMsg.position = 0;
                            mMsg.length = 0;
                            int i = BA.length / 4 - 1;
                            int va;
                            // Words are read from the last back to the first, each XORed with one
                            // of the four SendMsg keys picked by its position in the received body
                            // modulo 4. They are written into mMsg in that reversed order.
                            for (; i >= 0; i--)
                            {
                                BA.position = i * 4;
                                va = BA.readInt();
                                if (0 == i % 4)
                                    mMsg.writeInt(va ^ 969778920);
                                else if (1 == i % 4)
                                    mMsg.writeInt((int)(va ^ 3903440445L));
                                else if (2 == i % 4)
                                    mMsg.writeInt((int)(va ^ 2822358765L));
                                else
                                    mMsg.writeInt((int)(va ^ 1856227545L));

                            }

                            // Leftover bytes use the same three byte keys as SendMsg, picked by a
                            // countdown from the remainder.
                            i = BA.length % 4;
                            for (; i > 0; i--)
                            {
                                BA.position = BA.length - i;
                                va = BA.readByte();
                                if (0 == i % 3)
                                    mMsg.writeByte(va ^ 168);
                                else if (1 == i % 3)
                                    mMsg.writeByte(va ^ 62);
                                else
                                    mMsg.writeByte(va ^ 115);
                            }

                           


                            mMsg.position = 0;
                            // ParseMsg handles one message at a time. Parsing continues only while
                            // more than 2 bytes remain and the next short read equals 0x303; any
                            // other value, or mMsg becoming null, ends the frame.
                            while (mMsg.length - mMsg.position > 2)
                            {
                                ParseMsg();
                                if (mMsg != null)
                                {
                                    int msgid = mMsg.readShort();
                                    if (msgid != 0x303)
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }

                            // The header state is cleared so the next pass reads a fresh header.
                            mMsgLengthReaded = false;
                            mMsgLength = 0;

                        }
                        else
                        {
                            break;
                        }

                    }
                    }
                }

                catch (Exception)
                {
                    // Any exception ends receiving: a disconnect tagged processRecv is raised and
                    // the ping timer stops. The thread then sleeps in 500 ms steps until
                    // threadRecflag is cleared, and returns.
                    InterClientEvent.Call_NOTIFY_DISCONNECT("processRecv");
                    pingTimer.Stop();
                    while (threadRecflag) 
                    {
                        System.Threading.Thread.Sleep(500);
                    }
                    return;
                
                }           
            }

        }

   




        /// <summary>
        /// Timer handler that applies queued events from mDelayMsg whose tttime is earlier than
        /// getcurtime. Handled entries are removed without advancing i, so the next entry moves
        /// into the same index. Entries not yet due, and null entries, stay and are skipped; a due
        /// entry whose msgid matches neither case is removed unhandled.
        /// </summary>
        private void processDelayTimer(Object source, ElapsedEventArgs e)
        {
            uint curtime = getcurtime();

           

            int i = 0;
            while (i < mDelayMsg.Count)
            {
                System.Collections.Generic.Dictionary<object,object> smap = (System.Collections.Generic.Dictionary<object, object>)this.mDelayMsg[i];
                if (smap != null && ((int)smap["tttime"]) < curtime) 
                {
                    switch ((int)smap["msgid"])
                    {
                        case 0x3F04://INJURY
                            // Under the mGhosts lock, the ghost's hp becomes newhp, or 0 if it is
                            // already marked dead.
                            System.Threading.Monitor.Enter(mMap.mGhosts);
                            try
                            {
                                if (mMap.mGhosts.ContainsKey(smap["srcid"].ToString()))
                                {
                                    mMap.mGhosts[smap["srcid"].ToString()].mHp = (int)smap["newhp"];
                                    if (mMap.mGhosts[smap["srcid"].ToString()].mDead != 0)//已经死亡
                                    {
                                        mMap.mGhosts[smap["srcid"].ToString()].mHp = 0;
                                    }
                                }
                            }
                            finally
                            {
                                System.Threading.Monitor.Exit(mMap.mGhosts);
                            }
                            // The lock is released before freshHPMP sends its request, then taken
                            // again to clamp a negative hp to 0 before the event fires.
                            freshHPMP();
                            System.Threading.Monitor.Enter(mMap.mGhosts);
                            try
                            {
                                if (mMap.mGhosts.ContainsKey(smap["srcid"].ToString()))
                                {
                                    if (mMap.mGhosts[smap["srcid"].ToString()].mHp < 0)
                                    {
                                        mMap.mGhosts[smap["srcid"].ToString()].mHp = 0;
                                    }
                                }
                            }
                            finally
                            {
                                System.Threading.Monitor.Exit(mMap.mGhosts);
                            }

                            InterClientEvent.Call_INJURY(smap);
                            break;

                        case 0x3F05://DIE
                            // change stays 0 when the ghost is unknown. Otherwise it becomes minus
                            // the last hp (hp 35 gives -35) before hp is zeroed and the ghost
                            // marked dead.
                            smap["change"] = 0;

                            System.Threading.Monitor.Enter(mMap.mGhosts);
                            try
                            {
                                if (mMap.mGhosts.ContainsKey(smap["srcid"].ToString()))
                                {
                                    smap["change"] = -mMap.mGhosts[smap["srcid"].ToString()].mHp;
                                    mMap.mGhosts[smap["srcid"].ToString()].mHp = 0;
                                    mMap.mGhosts[smap["srcid"].ToString()].mDead = 1;
                                }
                            }
                            finally
                            {
                                System.Threading.Monitor.Exit(mMap.mGhosts);
                            }


                            InterClientEvent.Call_DIE(smap);
                            break;
                    }
                    this.mDelayMsg.RemoveRange(i, 1);
                }
                else
                    i++;
            }

        }



    }
}
