using System;
using Pelrevan.XPS.AppletToolBox;
using System.Diagnostics;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;

namespace Pelrevan.CONEXLDS.AppletToolBox
{
    public class MouseEventManager
    {
        #region Members

        /// <summary>
        /// Outer key is a Windows mouse button, inner key the event kind; every pair exists from
        /// construction on, with a null handler meaning no subscriber.
        /// </summary>
        private Dictionary<MouseButtons, Dictionary<MouseParametersMouseEvent, MouseEventHandler>> mouseEvents;
        public Dictionary<MouseButtons, Dictionary<MouseParametersMouseEvent, MouseEventHandler>> MouseEvents
        {
            get { return mouseEvents; }
            set { mouseEvents = value; }
        }
        private bool isDoubleClick = false;

        #endregion

        #region Constructor
        /// <summary>
        /// Initialize the class, and make all the subscription for the events.
        /// </summary>
        /// <param name="control"></param>
        public MouseEventManager(Control control)
        {
            InitMouseEvents(control);
        }
        #endregion

        #region Methods

        private void InitMouseEvents(Control control)
        {
            // Initialize the structure: 
            // - Every button entry has the same type.
            // - Every button entry contains one entry for each type of mouse event.
            mouseEvents = new Dictionary<MouseButtons, Dictionary<MouseParametersMouseEvent, MouseEventHandler>>();
            Dictionary<MouseParametersMouseEvent, MouseEventHandler> temp;
            // Enumerating MouseButtons includes None, so wheel and move events that report no
            // button still find an entry.
            foreach (MouseButtons button in Enum.GetValues(typeof(MouseButtons)))
            {
                temp = new Dictionary<MouseParametersMouseEvent, MouseEventHandler>();
                foreach (MouseParametersMouseEvent mouseEvent in Enum.GetValues(typeof(MouseParametersMouseEvent)))
                    temp.Add(mouseEvent, null);
                mouseEvents.Add(button, temp);
            }

            // Add the mouse events of the controller in order to dispatch the event to the
            // subscribers.
            control.MouseClick += new MouseEventHandler(control_MouseClick);
            // The control keeps a reference to this manager through these handlers for as long as
            // the control lives.
            control.MouseDoubleClick += new MouseEventHandler(control_MouseDoubleClick);
            control.MouseWheel += new MouseEventHandler(control_MouseWheel);
            control.MouseDown += new MouseEventHandler(control_MouseDown);
            control.MouseUp += new MouseEventHandler(control_MouseUp);
        }

        /// <summary>
        /// Clear all the subscriber to the events.
        /// </summary>
        public void ClearMouseEvents()
        {
            foreach (MouseButtons button in Enum.GetValues(typeof(MouseButtons)))
            {
                foreach (MouseParametersMouseEvent mouseEvent in Enum.GetValues(typeof(MouseParametersMouseEvent)))
                    mouseEvents[button][mouseEvent] = null;
            }

        }

        /// <summary>
        /// Convert a collection of MouseButton into a flaged collection of buttons.
        /// This is used in order to convert form the applet paramter to a windows
        /// mouse button.
        /// </summary>
        /// <param name="button"></param>
        /// <returns></returns>
        public static MouseButtons ConvertToMouseButtons(MouseParametersMouseButton button)
        {
            // Starts at None, so an unlisted parameter value maps to MouseButtons.None.
            MouseButtons temp = MouseButtons.None;
            switch (button)
            {
                case MouseParametersMouseButton.XButton1:
                    temp |= MouseButtons.XButton1;
                    break;
                case MouseParametersMouseButton.XButton2:
                    temp |= MouseButtons.XButton2;
                    break;
                case MouseParametersMouseButton.Left:
                    temp |= MouseButtons.Left;
                    break;
                case MouseParametersMouseButton.Middle:
                    temp |= MouseButtons.Middle;
                    break;
                case MouseParametersMouseButton.Right:
                    temp |= MouseButtons.Right;
                    break;
            }

            return temp;
        }
        #endregion

        #region Controller Mouse Events
        // All the utility code to decode the windows' mouse events and dispatch the
        // code to the appropriate subscriber.

        void control_MouseWheel(object sender, MouseEventArgs e)
        {
            // Wheel events usually arrive with no button pressed, so handlers for that button are
            // tried first, then the Middle button handlers serve as the fallback; a zero Delta
            // calls nothing.
            if (e.Delta > 0 && mouseEvents[e.Button][MouseParametersMouseEvent.Wheelup] != null)
                mouseEvents[e.Button][MouseParametersMouseEvent.Wheelup](sender, e);
            else if (e.Delta < 0 && mouseEvents[e.Button][MouseParametersMouseEvent.Wheeldown] != null)
                mouseEvents[e.Button][MouseParametersMouseEvent.Wheeldown](sender, e);
            else if (e.Delta > 0 && mouseEvents[MouseButtons.Middle][MouseParametersMouseEvent.Wheelup] != null)
                mouseEvents[MouseButtons.Middle][MouseParametersMouseEvent.Wheelup](sender, e);
            else if (e.Delta < 0 && mouseEvents[MouseButtons.Middle][MouseParametersMouseEvent.Wheeldown] != null)
                mouseEvents[MouseButtons.Middle][MouseParametersMouseEvent.Wheeldown](sender, e);

        }

        void control_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Set here so a single-click wait still running in the loop below sees the second
            // click and skips its Click handler.
            isDoubleClick = true;
            if (mouseEvents[e.Button][MouseParametersMouseEvent.DoubleClick] != null)
                mouseEvents[e.Button][MouseParametersMouseEvent.DoubleClick](sender, e);
        }

        void control_MouseClick(object sender, MouseEventArgs e)
        {
            isDoubleClick = false;
            // Wait for the windows mouse event system for the double click timeframe
            // in order to identify the sequence of event between a single click
            // event and a double click one.
            // Note: using the stop watch means that the thread is going to be hung
            // waiting until the system find out that a double click is not going
            // to happen and can finaly report the simple single mouse click.
            if (mouseEvents[e.Button][MouseParametersMouseEvent.DoubleClick] != null)
            {
                // The wait happens only when a double-click subscriber exists for this button;
                // otherwise Click fires at once.
                Stopwatch watch = new Stopwatch();
                watch.Start();
                // Pumping messages with DoEvents lets a MouseDoubleClick arrive during the wait;
                // with a 500 ms double-click time a lone click is reported about half a second
                // late, and the UI thread is busy all that time.
                while (watch.ElapsedMilliseconds < SystemInformation.DoubleClickTime
                    && !isDoubleClick)
                {
                    System.Threading.Thread.Sleep(1);
                    Application.DoEvents();
                }
            }

            if (!isDoubleClick)
            {
                if (mouseEvents[e.Button][MouseParametersMouseEvent.Click] != null)
                    mouseEvents[e.Button][MouseParametersMouseEvent.Click](sender, e);
            }
        }

        void control_MouseDown(object sender, MouseEventArgs e)
        {
            if (mouseEvents[e.Button][MouseParametersMouseEvent.Down] != null)
                mouseEvents[e.Button][MouseParametersMouseEvent.Down](sender, e);
        }

        void control_MouseUp(object sender, MouseEventArgs e)
        {
            if (mouseEvents[e.Button][MouseParametersMouseEvent.Up] != null)
                mouseEvents[e.Button][MouseParametersMouseEvent.Up](sender, e);
        }
 
        #endregion
    }
}
