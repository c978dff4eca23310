/*
 * Read-only text box that shows a position with four decimals and empties itself when disabled.
 */
using System;
using System.Windows.Forms;

namespace Pelrevan.CONEXLDS.AppletToolBox
{
	public partial class PositionTextBox : TextBox
	{
		#region Private members

		private const string STR_FORMAT_DOUBLE = "F4";
        private const string STR_UNIT = "mm";

        #endregion

        #region Constructor
        public PositionTextBox()
		{
            // required by VC#
            InitializeComponent();
		}
        #endregion

        #region Methods

        /// <summary>
		/// Raised when position changed message event
		/// </summary>
		public void Device_PositionChanged(int axis, double position)
		{
            // F4 gives four decimals and no unit, e.g. 12.5 shows as 12.5000; the axis argument
            // does not change the text.
            this.Text = position.ToString(STR_FORMAT_DOUBLE);
		}
		#endregion

		#region Handlers
		private void PositionTextBox_EnabledChanged(object sender, EventArgs e)
		{
			// Clears the text so a disabled box shows no stale position.
			if (!Enabled)
				Text = "";
		}
		#endregion
	}
}
