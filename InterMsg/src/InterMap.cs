/*
 * Describes a loaded map: its id, weather, ghosts keyed by string and by object for the minimap,
 * connections, safe areas, minimap NPCs, and PK, movement, revive and mount options. IsInSafeArea
 * is the only logic: it scans mSafeArea under a lock and tests each area as a diamond around a
 * centre. The enums supply numeric slot, quality and flag values, and InterMapConn,
 * InterMapMiniNpc and InterMapSafeArea are plain records.
 */
using System;
using System.Collections.Generic;

namespace InterMsg
{
    public class InterMap
    {
        public string mMap_ID = "";  // 地图ID标识
        /// <summary>
        /// -1 until assigned; the constructor does not change it.
        /// </summary>
        public int mWeather = -1;    // 显示天气
        public Dictionary<string, InterGhost> mGhosts = new Dictionary<string, InterGhost>();
        public Dictionary<object, InterGhost> mMiniGhosts = new Dictionary<object,InterGhost>();   //小地图上显示的玩家
        public List<object> mConn;   // 傳送點  
        public string mLastMap_ID;      // 进入此地图前的地图ID

        // to support Room masktype
        public int mMaskType = 0; //0=nomask ,part 1=normal mask,other masktype see interClient
        public string mMapFile;   //map file name (not fullname, only zhongzhou)
        public int mMiniMapID;    //小地图ID
        public string mName;

        /// <summary>
        /// Null until assigned. IsInSafeArea treats null as a map with no safe areas and returns
        /// false.
        /// </summary>
        public List<InterMapSafeArea> mSafeArea = null;
        public List<InterMapMiniNpc> mMiniNpc = null; //小地图NPC

        public bool mRunMonster = false;  //是否允许怪物跑动 到临近地图
        public bool mRunPlayer = false;   //是否允许玩家跑动 到临近地图

        public int mOptionPKProhibit = 0; //禁止PK类型
        public int mOptionPKAllow = 0;    //允许PK类型

        public int mOptionAutoAlive = 0;  //地图是否自动复活；利用此属性，实现了地下迷宫等地图自动恢复
        public int mNotmount = 0;		//是否可以骑上坐骑

        // 装备位置
        public enum PositionType
        {
            /// <summary>
            /// These share the numbers -4 to -22 with the InterItem slot constants. Casting a slot
            /// number to this enum picks the member with that value; for example, -4 gives HELMET.
            /// </summary>
            HELMET = -4,
            RING_LEFT = -6,
            NISHANG = -8,
            ARMRING_LEFT = -10,
            ARMRING_RIGHT = -11,
            RING_RIGHT = -12,
            SHOUHUAN = -13,
            NECKLACE = -14,
            SHOESE = -16,
            BELT = -18,
            LEFTHAND = -20,
            RIGHTHAND = -22
        }

        // 品质
        public enum Quality
        {
            /// <summary>
            /// Ranked 1 to 5. No member has the value 0, so default(Quality) has no named member.
            /// </summary>
            COMMON = 1,
            RARE = 2,
            EXCELLENT = 3,
            EPIC = 4,
            LEGENDARY = 5
        }

        public enum ItemFlags
        {
            /// <summary>
            /// Same bit value 8 as InterItemDef.ITEM_FLAG_JIANDING, so it can be tested against a
            /// flag int with &amp;.
            /// </summary>
            IDENTIFIED = InterItemDef.ITEM_FLAG_JIANDING
        }

        public InterMap() 
        {
            // Set to -1 rather than the int default of 0.
            mMiniMapID = -1;
        }

        /// <summary>
        /// 取得角色是否在安全区
        /// </summary>
        /// <param name="x">人物坐标0-2166</param>
        /// <param name="y">人物坐标0-2122</param>
        /// <returns>true=在安全区</returns>
        public bool IsInSafeArea(int x, int y)
        {
            if (mSafeArea != null)
            {
                int i;
                InterMapSafeArea area;
                // Locks on the list object itself, so code that changes mSafeArea under the same
                // lock cannot alter it mid-scan.
                lock (mSafeArea)
                {
                    for (i = 0; i < mSafeArea.Count; ++i)
                    {
                        area = mSafeArea[i];
                        // Manhattan distance within mSize. Example: an area at (100,100) with size
                        // 5 contains (103,102), since 3 + 2 = 5, but not (104,102), at distance 6.
                        // The first matching area returns true.
                        if (Math.Abs(area.mX - x) + Math.Abs(area.mY - y) <= area.mSize)
                            return true;
                    }
                }
            }
            return false;
        }
    }//END class Map

    /// <summary>
    /// A link from (mFromX, mFromY) on map mMapID to (mDesX, mDesY) on map mDesMapID, with the
    /// destination name kept alongside.
    /// </summary>
    public class InterMapConn
    {
        public string mMapID;
        public int mFromX;
        public int mFromY;
        public string mDesMapID;
        public string mDesMapName;
        public int mDesX;
        public int mDesY;
        public int mSize;
    }

    //小地图NPC
    public  class InterMapMiniNpc
    {
        public string mMapID; //地图ID


        public string mNpcName; //NPC标识
        public string mAliasName; //NPC别名

        public string mNpcAddName; //NPC名后缀.表示NPC所要执行的操作，比如买卖，任务，驿站等。 

        public int mX, mY; //X,Y

        /// <summary>
        /// The DD accessors return their fields unchanged.
        /// </summary>
        public String DDMapID()
        {
            return mMapID;
        }

        public String DDNpcName()
        {
            return mNpcName;
        }

        /// <summary>
        /// Returns mNpcName, the same value as DDNpcName.
        /// </summary>
        public String DDFullNpcName()
        {
            return mNpcName;
        }

        public int DDX()
        {
            return mX;
        }

        public int DDY()
        {
            return mY;
        }
    }//end class InterMapMiniNpc

    /// <summary>
    /// Centre and size of one safe area. InterMap.IsInSafeArea uses mSize as the Manhattan radius
    /// around (mX, mY).
    /// </summary>
    public class InterMapSafeArea
    {
        public string mMapID;
        public int mX;
        public int mY;
        public int mSize;
    }
}//END namespace
