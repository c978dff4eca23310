using System;
using System.Globalization;
using System.Windows.Forms;

using Pelrevan.XPS.AppletFormInterface;
using Pelrevan.CONEXLDS.StandAlone.Properties;

namespace Pelrevan.CONEXLDS.Controls
{
    public partial class PositionControl : UserControl
    {
        /// <summary>
        /// Four decimals, e.g. 0.00052 shows as "0.0005" with the current culture's decimal
        /// separator.
        /// </summary>
        private const string STR_FORMAT_DOUBLE = "F4";

        #region private members
        // Default values
        private string              m_AxisNameX = "X";
        private string              m_AxisNameY = "Y";
        /// <summary>
        /// Default labels read "X (µrad)" and "Y (µrad)" until a device supplies names and units.
        /// </summary>
        private string              m_UnitX = "µrad";
        private string              m_UnitY = "µrad";

        // Interface to the applet main form
        public IAppletBaseForm     m_formInterface;

        // Buffer share by dataport handler
        private double              m_positionX;
        /// <summary>
        /// Written by device events and read only on timer ticks. The display lags by up to one
        /// timer interval.
        /// </summary>
        private double              m_positionY;

        // Reference positions for "Local Zero"
        private double              m_referencePosX;
        /// <summary>
        /// Subtracted from the raw positions. Zero means absolute values are shown.
        /// </summary>
        private double              m_referencePosY;

        #endregion
        #region constructor
        /// <summary>
        /// Class contructor
        /// </summary>
        public PositionControl()
        {
            InitializeComponent();

            // Start with default values
             labelAxisNameX.Text = m_AxisNameX + " (" + m_UnitX + ")";
             labelAxisNameY.Text = m_AxisNameY + " (" + m_UnitY + ")";

            // Reset reference positions
            m_referencePosX = 0.0;
            // The refresh timer runs from construction, so the text boxes update even before a
            // device is set.
            m_referencePosY = 0.0;

            // Start the timer
            timerRefreshPositions.Start();
        }
        #endregion
        #region public properties

        /// <summary>
        /// Accessor for LDS interface
        /// </summary>
        public IAppletBaseForm FormInterface
        {
            set                 { m_formInterface = value; }

        }
        /// <summary>
        /// Accessor for PositionX
        /// </summary>
        public double PositionX
        {
            set                 { m_positionX = value; }

        }
        /// <summary>
        /// Accessor for PositionY
        /// </summary>
        public double PositionY
        {
            set                 { m_positionY = value; }
        }
        /// <summary>
        /// Accessor for unit
        /// </summary>
        public string Units
        {
            set
            {
                // Stored only. The labels show it at the next UpdateAxisNames call.
                m_UnitX = value;
                m_UnitY = value;
            }
        }

        #endregion
        #region public methods

        /// <summary>
        /// Update axis names
        /// </summary>
        /// <param name="NameX">Name of X axis</param>
        /// <param name="NameY">Name of Y axis</param>
        public void  UpdateAxisNames(string NameX, string NameY)
        {
         m_AxisNameX = NameX;
         m_AxisNameY = NameY;

         // Labels are rebuilt from the current unit, e.g. "Tilt" and "µrad" give "Tilt (µrad)".
         labelAxisNameX.Text = m_AxisNameX + " (" + m_UnitX + ")";
         labelAxisNameY.Text = m_AxisNameY + " (" + m_UnitY + ")";
        }

        /// <summary>
        /// Reset reference positions for "Local Zero"
        /// </summary>
        public void ResetReferencePositions()
        {
            // Reset reference positions
            m_referencePosX = 0.0;
            m_referencePosY = 0.0;
        }

        #endregion
        #region private methods

        /// <summary>
        /// Update Position Textbox value
        /// </summary>
        private void updatePositionTextbox()
        {
            // Relative value. With reference 12.5 and raw 13.0, "0.5000" is shown.
            double posX = m_positionX - m_referencePosX;
            double posY = m_positionY - m_referencePosY;

            // Update text boxes with current values  
            m_textBoxPositionX.Text = posX.ToString(STR_FORMAT_DOUBLE, CultureInfo.CurrentCulture.NumberFormat);
            m_textBoxPositionY.Text = posY.ToString(STR_FORMAT_DOUBLE, CultureInfo.CurrentCulture.NumberFormat);

        }

        private void buttonFreeze_Click(object sender, EventArgs e)
        {

            // The button caption is the freeze state. The caption must keep matching the resource
            // strings, or Freeze can never be detected.
            if (this.buttonFreeze.Text == Resources.LabelButtonFreeze)
            {
                // Freeze is pressed: stop refreshing the value

                timerRefreshPositions.Stop();

                // Change the button's name to Resume
                this.buttonFreeze.Text = Resources.LabelButtonResume;
            }
            else
            {
                // Resume is pressed: start refreshing the value

                timerRefreshPositions.Start();

                // Change the button's name to Freeze
                this.buttonFreeze.Text = Resources.LabelButtonFreeze;
            }
        }

        private void buttonLocalZero_Click(object sender, EventArgs e)
        {
            // Save the position
            m_referencePosX = m_positionX;
            // Zeroes the display at the current raw position. Refreshing at once shows "0.0000"
            // even while frozen.
            m_referencePosY = m_positionY;

            // Update display
            updatePositionTextbox();
        }

        private void timerRefreshPositions_Tick(object sender, EventArgs e)
        {
            updatePositionTextbox();
        }

        private void splitContainer1_Panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        private void m_textBoxPositionX_SizeChanged(object sender, EventArgs e)
        {

        }

        private void m_textBoxPositionY_SizeChanged(object sender, EventArgs e)
        {

        }

        #endregion
    }
}
