/*
 * Extends Led with a tooltip and one call that sets its colours, blink mode, blink interval,
 * enabled state and tooltip text together. The tooltip is created in InitializeComponent, so
 * SetToolTip, and through it SetLedState and ToolTipDelegate, work only once the constructor has
 * run. Dispose releases the container and the tooltip, then the base Led, which stops blinking.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Pelrevan.XPS.AppletFormHandler;

namespace Pelrevan.CONEXLDS.AppletToolBox
{
	public class StateLed : Led
	{
        // Set tooltip delegate
        private ToolTipHandler m_ToolTipDelegate;

        private ToolTip toolTipControllerStatus = null;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// ToolTipController delegate "setter"
        /// </summary>
        public ToolTipHandler ToolTipDelegate
        {
            get
            {
                return m_ToolTipDelegate;
            }
        }

        public StateLed()
        {
            // The delegate is bound before the tooltip exists; it must not be invoked until
            // InitializeComponent below has run.
            m_ToolTipDelegate = SetToolTip;

            InitializeComponent();
        }

        protected override void Dispose( bool disposing )
        {
            try
            {
                if( disposing && (components != null) )
                {
                    components.Dispose();
                }
                if (disposing && toolTipControllerStatus != null)
                {
                    toolTipControllerStatus.Dispose();
                }

                base.Dispose( disposing );
            }
            catch (Exception)
            { 
            }
        }

        public void SetLedState(Color onColor, Color offColor, LedBlinkMode blinkMode, TimeSpan interval, bool enabled, string controllerStatus)
		{
			OnColor = onColor;
			OffColor = offColor;
			// Changing the mode turns the LED off and starts or stops the blink thread; the
			// interval set next is read by that thread at its next half-cycle sleep.
			BlinkMode = blinkMode;
			BlinkInterval = interval;
			// Disabling raises Led's EnabledChanged handler, which sets OffColor to Transparent
			// and so replaces the off colour just set.
			Enabled = enabled;
			SetToolTip(controllerStatus);
		}

		public void SetToolTip(string text)
		{
			toolTipControllerStatus.SetToolTip(this, text);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTipControllerStatus = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // StateLed
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "StateLed";
            this.ResumeLayout(false);

		}

		#endregion
	}
}
