/*
 * Extends InterGhost with the fuller state of one character. It holds experience, currencies,
 * carry limits, reborn and hunt-life stat values, and point increments. It also keeps object-keyed
 * dictionaries for items, equipment, consignment, skills, tasks, friends and trade, plus guild
 * goods. Apart from IsStatus, which checks an entry of the inherited mStatus table, the class only
 * holds values assigned from outside.
 */
using System.Collections.Generic;
using System.Timers;

namespace InterMsg
{
    public class InterCharacter : InterGhost
    {
        public int mAttackMode;
        /// <summary>
        /// A field of its own, distinct from the inherited mInfoMounts.
        /// </summary>
        public InterMount mMounts;

        /// <summary>
        /// True only when mStatus holds the id and its dura is above 1, so a status with dura 1
        /// counts as absent here even though DDX and DDY act on any dura above 0. The value under
        /// that key must be an InterStatus; anything else makes the as-cast null and the dura read
        /// throw.
        /// </summary>
        public bool IsStatus(int id)
        {
            if (this.mStatus.ContainsKey(id) == true)
            {
                InterStatus inStatus = this.mStatus[id] as InterStatus;
                if (inStatus.dura > 1)
                {
                    return true;
                }
            }
            return false;
        }

//#####################
            //原本的变量//
        //mapInfoPack//
        public uint mExperience = 0;
        /// <summary>
        /// The two experience fields are unsigned, unlike the other counters here.
        /// </summary>
        public uint mExperienceNext = 0;
        public int mGameMoneyBind = 0;
        public int mVCoin = 0;
        public int mVCoinBind = 0;
        public int mConsignGameMoney = 0;
        public int mConsignVcoin = 0;
        public int mMaxBurden = 0;
        public int mBurden = 0;
        public int mMaxLoad = 0;
        public int mLoad = 0;
        public int mMaxBrawn = 0;
        public int mBrawn = 0;
        /// <summary>
        /// mJob and mGender sit beside the inherited mGhostJob and mGhostGender; the two pairs are
        /// separate fields and this class keeps no link between them.
        /// </summary>
        public int mJob = 0;
        public int mGender = 0;
        public int mGhostMode = 0;
        public int mGroupPickMode = 0;
        /// <summary>
        /// Each member is an untyped dictionary, so readers must know its keys and cast the values.
        /// </summary>
        public List<Dictionary<object, object>> mGroupMembers = new List<Dictionary<object, object>>();

        //mMapInfoSelf//
        public int mRebornPropsPoint = 0;          //洗练点初始化
        public int mDCReb = 0;
        public int mMCReb = 0;
        public int mSCReb = 0;
        public int mACReb = 0;
        public int mMACReb = 0;
        public int mAccuracyReb = 0;
        public int mDodgeReb = 0;
        public int mHPMAXReb = 0;
        public int mMPMAXReb = 0;
        public int mRebornSuccessProb = 0;
            //新增//
        public int mGiftRebornTimes = 0;
        public int mRemainRebornTimes = 0;
        public int mRebornNeedGameMoney = 0;
        public int mRebornNeedVCoin = 0;
        public int mRemainAliveTimes = 0;
        public int mSpecialDead = 0;

        public int mHuntLifeDC = 0;
        public int mHuntLifeDCMAX = 0;
        public int mHuntLifeMC = 0;
        public int mHuntLifeMCMAX = 0;
        public int mHuntLifeSC = 0;
        public int mHuntLifeSCMAX = 0;
        public int mHuntLifeAC = 0;
        public int mHuntLifeACMAX = 0;
        public int mHuntLifeMAC = 0;
        public int mHuntLifeMACMAX = 0;
        public int mHuntLifeHP = 0;
        public int mHuntLifeMP = 0;
        public int mHuntLifeAccuracy = 0;
        public int mHuntLifeDodge = 0;
        public int mHuntLifeLuck = 0;
        public int mHuntLifeCritRate = 0;
        public int mHuntLifeAntiMagic = 0;
        public int mNeedLevel = 0;
        public int mDownLevel = 0;
        public int mAddAttrPoint = 0;
        /// <summary>
        /// IncrDCPoint through IncrMPMAXPoint are the only numeric fields here with nonzero
        /// defaults.
        /// </summary>
        public int IncrDCPoint = 17;
        public int IncrMCPoint = 20;
        public int IncrSCPoint = 20;
        public int IncrACPoint = 40;
        public int IncrMACPoint = 40;
        public int IncrAccuracyPoint = 400;
        public int IncrDodgePoint = 1000;
        public int IncrHPMAXPoint = 10;
        public int IncrMPMAXPoint = 20;

        //场景角色信息//
        public Dictionary<object, object> mItems = new Dictionary<object, object>();
        /// <summary>
        /// These tables use object keys, so a lookup matches only a key of the same boxed type: an
        /// int 5 does not find an entry stored under a long 5 or the string "5".
        /// </summary>
        public Dictionary<object, object> mEquipWindows = new Dictionary<object, object>();
        //消费寄售
        public Dictionary<object, object> mConsignSellItems = new Dictionary<object, object>();
        public Dictionary<object, object> mConsignSellItemsInfo = new Dictionary<object, object>();
        public Dictionary<object, object> mConsignBuyItems = new Dictionary<object, object>();
        public Dictionary<object, object> mSkills = new Dictionary<object, object>();
        public Dictionary<object, object> mTasks = new Dictionary<object, object>(); //任务列表
        public Dictionary<object, object> mFriends = new Dictionary<object, object>();
        public Dictionary<object, object> mThisTradeItems = new Dictionary<object, object>();
        public Dictionary<object, object> mDesTradeItems = new Dictionary<object, object>();
        /// <summary>
        /// The one typed table, keyed by int with InterGoods values.
        /// </summary>
        public Dictionary<int, InterGoods> mGuildGoods = new Dictionary<int, InterGoods>();
        public int mTradeGameMoney = 0;
        public int mTradeVcoin = 0; 
        public int mTradeSubmit = 0;
        /// <summary>
        /// Starts as an empty string rather than null, so comparisons work before any trade is set
        /// up.
        /// </summary>
        public string mTradeTarget = "";
        public bool mTradeAllow = true;
        public int mTradeDesGameMoney = 0;
        public int mTradeDesVcoin = 0;
        public int mTradeDesSubmit = 0;
        public int mTradeDesLevel = 0;

        public int mBagSlotAdd = 0;
        public int mDepotSlotAdd = 0;
        public int mLoadtime = 0;

        public InterCharacter()
        {
        }
    }
}
