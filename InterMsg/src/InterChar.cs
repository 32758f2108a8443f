/*
 * A plain holder for one character's name, level, job, gender and online flag.
 */
using System.Timers;

namespace InterMsg
{
    public class InterChar
    {
        public string mName;
        public int mLevel;
        public int mJob;
        public int mGender;
        public int mOnline;

        public InterChar()
        {
        }
    }
}
