using System.Drawing;
using System.Windows.Forms;

namespace Pelrevan.CONEXLDS.Controls
{
    /// <summary>
    /// Small window that shows the current step of the performance check.
    /// </summary>
    public class CalibrationInfoForm : Form
    {
        private readonly Label m_labelInfo = new Label();

        public CalibrationInfoForm()
        {
            Text = "Performance check";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(320, 90);
            m_labelInfo.Dock = DockStyle.Fill;
            m_labelInfo.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(m_labelInfo);
        }

        public void UpdateInfo(string info)
        {
            m_labelInfo.Text = info;
        }

        /// <summary>
        /// A close by the user only hides the window: the performance check shows it again.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
