/*
 * Routes the mouse events of one WinForms control to handlers that callers register per button and
 * per event kind in a nested table. The constructor fills the table with null entries and
 * subscribes to the control's click, double-click, wheel, down and up events. Each private handler
 * looks up the entry for e.Button and invokes it only when it is not null. Single clicks are held
 * back while a double-click may still arrive, using a flag shared by the click and double-click
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace Pelrevan.XPS.AppletToolBox
{
    public class MouseEventManager
    {
        /// <summary>
        /// The outer key is the button and the inner key is the event kind; a null value means
        /// nothing is registered.
        /// </summary>
        Dictionary<MouseButtons, Dictionary<MouseParametersMouseEvent, MouseEventHandler>> mouseEvents;
        /// <summary>
        /// The double-click handler sets this flag and each click clears it first, so the click
        /// handler can tell whether a double-click arrived while it waited.
        /// </summary>
        bool isDoubleClick;

        public Dictionary<MouseButtons, Dictionary<MouseParametersMouseEvent, MouseEventHandler>> MouseEvents
        {
            get
            {
                return mouseEvents;
            }
            set
            {
                mouseEvents = value;
            }
        }

        public MouseEventManager(Control control)
        {
            InitMouseEvents(control);
        }

        private void InitMouseEvents(Control control)
        {
            mouseEvents = new Dictionary<MouseButtons, Dictionary<MouseParametersMouseEvent, MouseEventHandler>>();
            // Every value of both enums gets a key up front, so the handlers can index the table
            // without checking for missing keys.
            foreach (MouseButtons button in Enum.GetValues(typeof(MouseButtons)))
            {
                Dictionary<MouseParametersMouseEvent, MouseEventHandler> mEvents = new Dictionary<MouseParametersMouseEvent, MouseEventHandler>();
                foreach (MouseParametersMouseEvent mEvent in Enum.GetValues(typeof(MouseParametersMouseEvent)))
                {
                    mEvents.Add(mEvent, null);
                }
                mouseEvents.Add(button, mEvents);
            }
            control.MouseClick += new MouseEventHandler(control_MouseClick);
            control.MouseDoubleClick += new MouseEventHandler(control_MouseDoubleClick);
            control.MouseWheel += new MouseEventHandler(control_MouseWheel);
            control.MouseDown += new MouseEventHandler(control_MouseDown);
            control.MouseUp += new MouseEventHandler(control_MouseUp);
        }

        /// <summary>
        /// Resets every handler to null but keeps the keys and the control subscriptions, so
        /// handlers can be registered again afterwards.
        /// </summary>
        public void ClearMouseEvents()
        {
            foreach (MouseButtons button in Enum.GetValues(typeof(MouseButtons)))
            {
                foreach (MouseParametersMouseEvent mEvent in Enum.GetValues(typeof(MouseParametersMouseEvent)))
                {
                    mouseEvents[button][mEvent] = null;
                }
            }
        }

        /// <summary>
        /// None, and any value not listed, yields MouseButtons.None.
        /// </summary>
        public static MouseButtons ConvertToMouseButtons(MouseParametersMouseButton button)
        {
            MouseButtons mouseButton = MouseButtons.None;
            switch (button)
            {
                case MouseParametersMouseButton.XButton1:
                    mouseButton = MouseButtons.XButton1;
                    break;
                case MouseParametersMouseButton.XButton2:
                    mouseButton = MouseButtons.XButton2;
                    break;
                case MouseParametersMouseButton.Left:
                    mouseButton = MouseButtons.Left;
                    break;
                case MouseParametersMouseButton.Middle:
                    mouseButton = MouseButtons.Middle;
                    break;
                case MouseParametersMouseButton.Right:
                    mouseButton = MouseButtons.Right;
                    break;
            }
            return mouseButton;
        }

        /// <summary>
        /// First tries the handler for the button held during the scroll, then falls back to the
        /// Middle entries; a delta of zero runs nothing. For example, scrolling up by 120 with no
        /// button held checks None/Wheelup, and if that is null, runs Middle/Wheelup.
        /// </summary>
        private void control_MouseWheel(object sender, MouseEventArgs e)
        {
            if ((e.Delta > 0) && (mouseEvents[e.Button][MouseParametersMouseEvent.Wheelup] != null))
            {
                mouseEvents[e.Button][MouseParametersMouseEvent.Wheelup](sender, e);
            }
            else if ((e.Delta < 0) && (mouseEvents[e.Button][MouseParametersMouseEvent.Wheeldown] != null))
            {
                mouseEvents[e.Button][MouseParametersMouseEvent.Wheeldown](sender, e);
            }
            else if ((e.Delta > 0) && (mouseEvents[MouseButtons.Middle][MouseParametersMouseEvent.Wheelup] != null))
            {
                mouseEvents[MouseButtons.Middle][MouseParametersMouseEvent.Wheelup](sender, e);
            }
            else if ((e.Delta < 0) && (mouseEvents[MouseButtons.Middle][MouseParametersMouseEvent.Wheeldown] != null))
            {
                mouseEvents[MouseButtons.Middle][MouseParametersMouseEvent.Wheeldown](sender, e);
            }
        }

        private void control_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            isDoubleClick = true;
            if (mouseEvents[e.Button][MouseParametersMouseEvent.DoubleClick] != null)
            {
                mouseEvents[e.Button][MouseParametersMouseEvent.DoubleClick](sender, e);
            }
        }

        private void control_MouseClick(object sender, MouseEventArgs e)
        {
            isDoubleClick = false;
            // The wait happens only when a double-click handler exists, so buttons without one get
            // their click at once.
            if (mouseEvents[e.Button][MouseParametersMouseEvent.DoubleClick] != null)
            {
                //Wait until double-click or timeout  
                Stopwatch watch = new Stopwatch();
                watch.Start();
                // Polls until the system double-click time passes or a double-click is seen.
                // Application.DoEvents dispatches the pending double-click message on this same UI
                // thread, which is how the flag can be set while the loop runs.
                while ((watch.ElapsedMilliseconds < SystemInformation.DoubleClickTime) && (!isDoubleClick))
                {
                    System.Threading.Thread.Sleep(1);
                    Application.DoEvents();
                }
            }
            // A click that became a double-click is dropped, so only the double-click handler runs
            // for it.
            if ((!isDoubleClick) && (mouseEvents[e.Button][MouseParametersMouseEvent.Click] != null))
            {
                mouseEvents[e.Button][MouseParametersMouseEvent.Click](sender, e);
            }
        }

        private void control_MouseDown(object sender, MouseEventArgs e)
        {
            if (mouseEvents[e.Button][MouseParametersMouseEvent.Down] != null)
            {
                mouseEvents[e.Button][MouseParametersMouseEvent.Down](sender, e);
            }
        }

        private void control_MouseUp(object sender, MouseEventArgs e)
        {
            if (mouseEvents[e.Button][MouseParametersMouseEvent.Up] != null)
            {
                mouseEvents[e.Button][MouseParametersMouseEvent.Up](sender, e);
            }
        }
    }

    
}
