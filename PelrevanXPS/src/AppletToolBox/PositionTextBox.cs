/*
 * Read-only text box that shows a number in a format the caller chooses and clears itself when
 * disabled.
 */
using System;
using System.Windows.Forms;

namespace Pelrevan.XPS.AppletToolBox
{
    public class PositionTextBox : TextBox
    {
        private const String STR_FORMAT_DOUBLE = "F4";
        private const String STR_UNIT = "mm";

        public PositionTextBox()
        {
            InitializeComponent();
           
        }

       /// <param name="strFormat">"F4" (4 digits), "F6" (6 digits)</param>
        public void Device_PositionChanged(int axis, double position, string strFormat)
       {
            // axis is ignored; the current culture formats the number, so 12.345678 with "F4"
            // shows 12.3457. Text is set directly, so call this on the UI thread.
            this.Text = (position.ToString(strFormat));         
       }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ReadOnly = true;
            this.EnabledChanged += new System.EventHandler(this.PositionTextBox_EnabledChanged);
            this.ResumeLayout(false);
        }

        private void PositionTextBox_EnabledChanged(object sender, EventArgs e)
        {
            if (!this.Enabled)
            {
                this.Text = "";
            }
        }

    }
}
