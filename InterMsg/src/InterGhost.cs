/*
 * Holds the shared state of one entity: id, a type code, appearance, position, combat stats,
 * guild, group and team data, and a status table keyed by status id. DDX and DDY return its
 * coordinates, but answer -10000 once mHide is set. They set mHide themselves when status 16 has a
 * positive dura on an entity whose type is not GHOST_TYPE_THIS. DDType and DDColor simply return
 * mType and mNameColor.
 */
using System;
using System.Collections.Generic;
using System.Timers;

namespace InterMsg
{
    public class InterGhost
    {
        /// <summary>
        /// Type codes stored in mType; 506 is not defined, and GHOST_TYPE_THIS is the only one the
        /// methods below check.
        /// </summary>
        public const int GHOST_TYPE_NPC = 500;
        public const int GHOST_TYPE_PLAYER = 501;
        public const int GHOST_TYPE_MONSTER = 502;
        public const int GHOST_TYPE_MAP_ITEM = 503;
        public const int GHOST_TYPE_SLAVE = 504;
        public const int GHOST_TYPE_NEUTRAL = 505;
        public const int GHOST_TYPE_PLANT = 507;
        public const int GHOST_TYPE_THIS = 999;

        //====================================================================
        public UInt32 mID;
        /// <summary>
        /// Holds one of the GHOST_TYPE codes; DDX and DDY compare it with GHOST_TYPE_THIS.
        /// </summary>
        public int mType;
        public string mName;
        public int mCloth;
        public int mWeapon;
        public int mHair;
        public int mGhostGender;
        public int mGhostJob;
        public int mVip;
        public int mVipDraw;
        public int mWing;
        public int mMount;
        public int mX;
        public int mY;
        public int mDir;
        public int mAnger = 0;
        public int mAngerMax = 0;
        public int mHp;
        public int mMp;
        public int mShenshi = 0;
        public int mZhenqi = 0;
        public int mMaxAC = 0;
        public int mAC = 0;
        public int mMaxMAC = 0;
        public int mMAC = 0;
        public int mMaxDC = 0;
        public int mDC = 0;
        public int mMaxMC = 0;
        public int mMC = 0;
        public int mMaxSC = 0;
        public int mSC = 0;
        public int mAccuracy = 0;
        public int mDodge = 0;
        public int mCritRate = 0;
        public int mLuckyValue = 0;
        public int mRemainTimeTipEquipt;
        public int mMaxHp;
        public int mMaxMp;
        public int mNpcShowFlags = 0;
        public string mGuildName = "";
        public int mGuildTitle = 0;
        public int GuildDonation = 0;
        public int MemberDonation = 0;
        public int mNpcGoodPage;
        /// <summary>
        /// Not initialized, so it stays null until assigned.
        /// </summary>
        public List<InterGoods> mNpcGoods;
        public string mGroupName = "";
        public string mGroupLeader = "";
        public int mGroupID = 0;
        public int mNameColor = 0;
        public int mShowFlags;
        public int mMapItemOwner = 0;
        public int mMapItemType = 0;
        public int mPKState = 0;
        public int mPKValue = 0;
        public int mDead = 0;
        public int mLevel = 0;
        public int mRebornLevel = 0;
        public InterMount mInfoMounts;
        public int mTeXiao = 0;
        public int mEquipEffect = 0;
        public int mVcoinAccu = 0;
        public int timelevel;
        public int yuanshenlevel;
        /// <summary>
        /// Keyed by status id, with InterStatus values carrying a dura field. DDX, DDY and
        /// InterCharacter.IsStatus look ids up as int keys, so ids must be stored as boxed int to
        /// be found.
        /// </summary>
        public Dictionary<object, object> mStatus = new Dictionary<object, object>();
        public Dictionary<object, object> mInfoItems = new Dictionary<object, object>();

        public string mNamePre = "";
        public string mNamePro = "";
        public int mIconAdd = 0;
        public int mGameMoney = 0;
        public int mTeamID = 0;
        public string mTeamName = "";
        public Dictionary<object, object> mModel = new Dictionary<object, object>();
        /// <summary>
        /// Once true, DDX and DDY return -10000 without checking statuses, and neither method
        /// clears it.
        /// </summary>
        public bool mHide = false;
        public string mAI = "";
        public string mNpcTalk = "";
        public int mNpcTalkTime = 0;
        public int mAllce = 0;
        public int mNameHeight = 108;                                   //角色头顶地位置
        //====================================================================
        public int DDX()
        {
            // Scans status ids 0 to 36 but acts only on id 16. If it is present with dura above 0
            // and the entity is not GHOST_TYPE_THIS, this sets mHide and returns -10000; otherwise
            // it returns mX. Example: a monster with status 16 at dura 1 is hidden here, although
            // IsStatus would report that dura as inactive.
            if (mHide)
                return -10000;

            // dura stays 0 throughout, so the test below is simply dura > 0.
            int dura = 0;
            // Status ids of 37 and above are never examined.
            for (int i = 0; i < 37; ++i)
            {
                if (this.mStatus.ContainsKey(i) == true)
                {
                    InterStatus inStatus = this.mStatus[i] as InterStatus;
                    if (inStatus.dura > dura)
                    {
                        switch (i)
                        {
                            case 16:
                                if (mType != InterGhost.GHOST_TYPE_THIS)
                                {
                                    mHide = true;
                                    return -10000;
                                }
                                break;
                        }
                    }
                }
            }
            return mX;
        }

        /// <summary>
        /// Works like DDX for the Y coordinate. Both set the same mHide, so once either call hides
        /// the entity, the other returns -10000 as well.
        /// </summary>
        public int DDY()
        {
            if (mHide)
                return -10000;
            int dura = 0;
            for (int i = 0; i < 37; ++i)
            {
                if (this.mStatus.ContainsKey(i) == true)
                {
                    InterStatus inStatus = this.mStatus[i] as InterStatus;
                    if (inStatus.dura > dura)
                    {
                        switch (i)
                        {
                            case 16:
                                if (mType != InterGhost.GHOST_TYPE_THIS)
                                {
                                    mHide = true;
                                    return -10000;
                                }
                                break;
                        }
                    }
                }
            }
            return mY;
        }

        public int DDType()
        {
            return mType;
        }

        public int DDColor()
        {
            return mNameColor;
        }
    }
}
