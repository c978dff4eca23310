/*
 * Button whose caption and enabled state are set together in one call.
 */
using System;
using System.Windows.Forms;

namespace Pelrevan.XPS.AppletToolBox
{
    public class StateButton : Button
    {
        public void SetState(String text, bool enabled)
        {
            this.Text = text;
            this.Enabled = enabled;
        }
    }
}
