using System;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.VisualBasic.PowerPacks;

namespace Pelrevan.CONEXLDS.Controls
{
    public partial class ProgressBarControl : UserControl
    {
        #region private members
        private int m_centerBarPosition;
        private int m_centerBarLength;
        private double m_LogMin;
        private double m_LogMax;
        #endregion
        #region constructor
        /// <summary>
        /// Class contructor
        /// </summary>
        public ProgressBarControl()
        {
            // The geometry is computed once from the designer size. Resizing the picture box later
            // does not change it.
            InitializeComponent();
            // Initialize interfals
            m_centerBarLength = m_pictureBoxBar.Width / 2;
            // Half width 320/2 = 160, and centre at 8 + 160 = 168.
            m_centerBarPosition = m_pictureBoxBar.Left + m_pictureBoxBar.Width / 2;

            // Initial values
            SetColor(Color.Blue);

            // Prepare logarithm bounds
            m_LogMin = Math.Log10(1.0);	// (microrad) Equals 0% of bar
            // The log scale spans 1 to 100: 1 or less gives an empty bar, and 100 gives a full
            // half bar.
            m_LogMax = Math.Log10(100.0); // (microrad) equals 100% of bar          
        }
        #endregion
        #region public methods
        /// <summary>
        /// Set display color bar
        /// </summary>
        /// <param name="newColor">New color</param>
        public void SetColor(Color newColor)
        {
            // Set color for border and fill
            m_rectangleShapeBar.BorderColor = newColor;
            m_rectangleShapeBar.FillColor = newColor;
        }

        /// <summary>
        /// Set bar value in Linear scale with a percentage (shows the bar in a positive or negative way)
        /// </summary>
        /// <param name="valueInPercent">Value in percent</param>
        public void SetValueInLinarScale(int valueInPercent) //Value Including Negative Values to display position
        {
            // Signed: a negative percent gives a negative length.
            int valueInBarLength = convertPercentToBarValue(valueInPercent);

            // Hide existing bar value
            m_pictureBoxBar.Invalidate();
            // Move bar shape
            // Keep left bound for negative value
            m_rectangleShapeBar.Left = valueInPercent < 0 ? this.m_centerBarPosition + valueInBarLength : this.m_centerBarPosition;
            // Change bar length depending on new value
            m_rectangleShapeBar.Width = Math.Abs(valueInBarLength);
        }

        /// <summary>
        /// Set bar value in LOGARITHMIC SCALE with a percentage.
        /// </summary>
        /// <param name="valueInPercent">Value in percent (between -100 and 100)</param>
        public void SetValueInLogarithmicScale(int valueInPercent) //Value Including Negative Values to display position
        {
            // The sign is dropped here. The result is always 0 or more, so the direction comes
            // from valueInPercent below.
            double valueLog = convertPercentToLogarithmicValue(valueInPercent);
            int valueInBarLength = LogarithmicValueToBarValue(valueLog);

            // Hide existing bar value
            m_pictureBoxBar.Invalidate();

            //Move bar shape
            // Keep left bound for negative value
            m_rectangleShapeBar.Left = valueInPercent < 0 ? this.m_centerBarPosition - valueInBarLength : this.m_centerBarPosition;
            // Change bar length depending on new value
            m_rectangleShapeBar.Width = Math.Abs(valueInBarLength);
        }

        #endregion
        #region private methods
        /// <summary>
        /// Tool method to Convert % value  bar length value
        /// </summary>
        /// <param name="percent">Value in percent</param>
        private int convertPercentToBarValue(int percent)
        {
            int barLengthValue = 0;
            // Multiplying before dividing keeps integer precision. With half length 160, 50% gives
            // 80 and -50% gives -80.
            barLengthValue = m_centerBarLength * percent / 100;
            return barLengthValue;
        }

        /// <summary>
        /// Tool method to Convert % value to Logarithmic value
        /// Based on the m_LogMin variable (min value in the log value)
        /// </summary>
        /// <param name="percentValue">Percent Value</param>
        private double convertPercentToLogarithmicValue(int percentValue)
        {
            double result = 0.0;
            try
            {
                // Math.Log10(0) returns negative infinity rather than throwing, and Math.Max
                // clamps it to m_LogMin, so 0% gives 0. Example: 50% gives log10(50) ≈ 1.699.
                result = Math.Max(m_LogMin, Math.Log10(Math.Abs(percentValue)));
            }
            catch (Exception)
            {
                MessageBox.Show(percentValue.ToString());
            }
            return result;

        }
        /// <summary>
        /// Tool method to convert Logarithmic value to Bar Length
        /// </summary>
        /// <param name="logValue">Logarithmic value</param>
        private int LogarithmicValueToBarValue(double logValue)
        {
            int result = 0;
            // Maps 0..m_LogMax onto 0..half length. With half length 160, 1.699 gives 160 / 2 *
            // 1.699 ≈ 135 pixels. Percentages over 100 exceed the half length.
            result = (int)(this.m_centerBarLength / this.m_LogMax * logValue);
            return result;

        }
        #endregion
    }
}
