/*
 * Guild record holding names, master level, donations, member cap and four object-keyed
 * dictionaries for members, applicants, enemy guilds and friendly guilds. The empty constructor
 * creates none of these dictionaries, so each one stays null until something assigns it.
 */
using System.Collections.Generic;

namespace InterMsg
{
    /// <summary>
    /// 帮派
    /// </summary>
    public class InterGuild
    {
        public string mName;
        public int mMemberNumber;
        public int mMasterLevel;
        public string mDesp;
        public string mNotice;
        public int mDonation;
        public string mMasterName;
        public int mMydonation;    //个人贡献
        public int mLevel;

        public int IsKingGuild;    //是否是内政方
        public int Member_Max;     //成员上限

        public Dictionary<object, object> mRealMembers;    //帮派成员 
        public Dictionary<object, object> mEnteringMembers;//申请进帮成员
        public Dictionary<object, object> mEnemys;         //敌对帮派
        public Dictionary<object, object> mFriends;        //友好帮派

        public InterGuild() { }
    }
}
