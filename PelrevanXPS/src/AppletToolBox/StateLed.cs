/*
 * Led with a tooltip that sets its colors, blink mode, interval, enabled state and tooltip text in
 * one call. ToolTipDelegate exposes SetToolTip as a ToolTipHandler.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
namespace Pelrevan.XPS.AppletToolBox
{
    public partial class StateLed : Led
    {

        private AppletFormHandler.ToolTipHandler m_ToolTipDelegate;
        public AppletFormHandler.ToolTipHandler ToolTipDelegate
        {
            get
            {
                return m_ToolTipDelegate;
            }
        }
        public StateLed()
        {
            // Created before InitializeComponent, but calling it needs the tooltip that
            // InitializeComponent creates.
            m_ToolTipDelegate = new Pelrevan.XPS.AppletFormHandler.ToolTipHandler(SetToolTip);
            InitializeComponent();
        }

        public void SetLedState(Color onColor, Color offColor, Led.LedBlinkMode blinkMode, TimeSpan interval, bool enabled, String controllerStatus)
        {
            this.OnColor = onColor;
            this.OffColor = offColor;
            this.BlinkMode = blinkMode;
            this.BlinkInterval = interval;
            // Enabled is set after OffColor, so a call that disables the lamp leaves OffColor
            // Transparent through Led_EnabledChanged.
            this.Enabled = enabled;
            this.SetToolTip(controllerStatus);

        }
        
        public void SetToolTip(String text)
        {
            toolTipControllerStatus.SetToolTip(this, text);
        }

    }
}
