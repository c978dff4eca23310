/*
 * Button whose caption and enabled state are set in one call.
 */
using System.Windows.Forms;

namespace Pelrevan.CONEXLDS.AppletToolBox
{
	public class StateButton : Button
	{
		public void SetState(string text, bool enabled)
		{
			this.Text = text;
			this.Enabled = enabled;
		}
	}
}
