/*
 * Stat block for one tavern hunter: an id, a name, a prob value, paired min/max attack and defence
 * stats, hp and mp, and secondary ratings. Every field is initialised explicitly: ints to 0 and
 * the name to an empty string rather than null.
 */
namespace InterMsg
{
    /// <summary>
    /// 酒馆猎手  // 猎手身上的属性
    /// </summary>
    public class InterHuntLifeDef
    {
        public int huntlifeid=0;
        public string huntname="";
        public int prob = 0;
        public int dc=0;
        public int dcmax=0;
        public int mc=0;
        public int mcmax=0;
        public int sc = 0;
        public int scmax = 0;
        public int ac = 0;
        public int acmax = 0;
        public int mac=0;
        public int macmax=0;
        public int hp=0;
        public int mp=0;
        public int accuracy=0; 
        public int dodge=0;
        public int luck=0;
	    public int critrate=0;
	    public int antimagic=0;
	
    }
}
