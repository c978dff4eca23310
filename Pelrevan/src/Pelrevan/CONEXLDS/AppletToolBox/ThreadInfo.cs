using System;

namespace Pelrevan.CONEXLDS.AppletToolBox
{
	/// <summary>
    /// Define a structure encapsulating the information to transmit to the thread
	/// </summary>
    public class ThreadInfo
    {
        /// <summary>
        /// Public fields carry a thread and its string values together so one object can be handed
        /// to the thread.
        /// </summary>
        public System.Threading.Thread m_threadForCycle;
        public String m_targetValue;
        public String m_listBoxStatusValue;
        public String m_currentLoopValue;

        public ThreadInfo( )
        {
        }
    }
}
