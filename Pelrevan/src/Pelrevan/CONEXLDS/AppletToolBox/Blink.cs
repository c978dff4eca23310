using System.Threading;

using Pelrevan.XPS.AppletFormHandler;

namespace Pelrevan.CONEXLDS.AppletToolBox
{
    /// <summary>
    /// Raises Blinked from a background thread, so handlers run off the UI thread.
    /// </summary>
    public class Blink
    {
        #region Public Events

		public event VoidHandler Blinked;     

        #endregion

        #region Private Members

        /// <summary>
        /// Used to indicate to the thread that it should be running
        /// </summary>
        private bool m_Blink = false;

        /// <summary>
        /// Thread raising the blink events
        /// </summary>
        private Thread m_blinkThread = null;

        #endregion

        #region Public Members

        public int BlinkInterval = 500;

        #endregion

        #region BlinkMethod

        /// <summary>
        /// Raise the blink event twice per blink interval
        /// </summary>
        private void BlinkThread()
        {
            // The flag is checked once per cycle, so after Stop up to two more events can fire
            // before the thread ends.
            while (m_Blink == true && Thread.CurrentThread == m_blinkThread)
            {
                // blink
                VoidHandler blinked = Blinked;
                if (blinked != null)
                    blinked();
                
                // Two toggles per interval: with 500 ms the lamp flips every 250 ms, a full on-off
                // cycle per interval.
                System.Threading.Thread.Sleep(BlinkInterval / 2);
                
                blinked = Blinked;
                if (blinked != null && Thread.CurrentThread == m_blinkThread)
                    blinked();

                System.Threading.Thread.Sleep(BlinkInterval / 2);
            }
        }

        /// <summary>
        /// Starts a thread if the thread is not already running.
        /// </summary>
        public void Start()
        {
            // Calling Start while running does nothing.
            if (m_Blink == false)
            {
                m_Blink = true;

                // Instantiate the thread object
                m_blinkThread = new Thread(new ThreadStart(BlinkThread));

                // Run in the background.
                m_blinkThread.IsBackground = true;

                // Start the blink thread.
                m_blinkThread.Start();
            }
        }

        /// <summary>
        /// Stops a thread if the thread is running.
        /// </summary>
        public void Stop()
        {
            // Only clears the flag and does not wait for the thread to exit.
            m_Blink = false;
        }

        #endregion
    }
}
