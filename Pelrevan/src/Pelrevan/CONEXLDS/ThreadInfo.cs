/*
 * Holds a thread and three strings in public fields, for use by code that runs a cycle; it has no
 * logic, and its empty constructor leaves every field null.
 */
using System.Threading;

namespace Pelrevan.CONEXLDS
{
    //*************************************************
    /// <summary> Thread information for a cycle</summary>
    //*************************************************
    public class ThreadInfo
    {
        //--------------------------------------
        public Thread m_threadForCycle;
        /// <summary>
        /// None of these three strings is given a format or a check here, so any parsing is up to
        /// the code that reads them.
        /// </summary>
        public string m_targetValue;
        public string m_listBoxStatusValue;
        public string m_currentLoopValue;
        //--------------------------------------
        /// <summary> Construct a new ThreadInfo object</summary>
        public ThreadInfo()
        {
            //--------------------------------------
        }
    }
}
