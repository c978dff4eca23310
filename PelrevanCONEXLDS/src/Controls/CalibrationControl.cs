/*
 * Runs a four-position angular check against an LDS device and shows the calibration dates,
 * reference angle and device coefficients. Start shows an instruction line, Next opens a popup and
 * starts a timer, and each "Get positions" button reads the device, stores the X/Y pair in its
 * slot and moves to the next phase. After the fourth reading, CheckCalibration turns the readings
 * into percentage errors and phase 6 shows them. The device's PositionsChanged event caches the
 * live position, and the timer copies it into the row of the current step, so m_calibrationStep is
 * shared state that NextCalibrationStep must keep in line with the visible row.
 * initializeInterface has to supply a device before any Get positions button is pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelrevan.XPS.AppletFormInterface;
using Pelrevan.CONEXLDS.AppletToolBox;
using Pelrevan.CONEXLDS.AppletFormHandler;
using Pelrevan.CONEXLDS.Properties;
using System.Globalization;

namespace Pelrevan.CONEXLDS.Controls
{
    public partial class CalibrationControl : UserControl
    {

        #region Attributes
        /// <summary>
        /// Allowed error in percent, because CheckCalibration scales errors by 100 and the result
        /// is shown next to a "%" label.
        /// </summary>
        private const double DEFAULT_CALIBRATION_LIMIT = 3;
        private const string STR_FORMAT_DOUBLE = "F4";

        public IAppletBaseForm m_formInterface;

        private DeviceInterfaceLDS m_DeviceLDS;

        /// <summary>
        /// Latest device reading: index 0 is X and index 1 is Y, and only those two are used here.
        /// </summary>
        private double[] m_LDS_Values = new double[3];
        public Point m_AppletLocation;
        private CalibrationInfoForm dlgCalibrationInfo;							//message popup

        /// <summary>
        /// Decides whether the start button begins a run or stops one; phase 6 clears it as well
        /// when a run completes.
        /// </summary>
        private bool bCalibrationInProgress;							//calibration is started
        private double m_refAngle = 1.0;							//reference angle for both X,Y
        private double m_errorCalibrationLimit;							//calibration maximum allowed error
        private double m_errorCalibrationX;								//actual calibration X
        private double m_errorCalibrationY;								//actual calibration Y
        /// <summary>
        /// Captured readings, one slot per step (0 to 3); step n writes slot n-1.
        /// </summary>
        private double[] m_positionX;									//position of each step
        private double[] m_positionY;				
        /// <summary>
        /// Replaced by the array the device returns; indices 0 and 1 feed the Coef X and Coef Y
        /// boxes.
        /// </summary>
        private double[] m_paramValues;									//calibration parameters
        private string m_kitSerialNumber;


        /// <summary>
        /// Live position written by the PositionsChanged handler or the public setters, and shown
        /// by the timer; whichever writes last wins.
        /// </summary>
        private double m_currentPositionX;
        private double m_currentPositionY;
        /// <summary>
        /// 0 means no live row; 1 to 4 name the row the timer refreshes.
        /// </summary>
        private int m_calibrationStep;									//current step of the calibration procedure
        #endregion

        #region Public Methods
        public IAppletBaseForm FormInterface
        {
            set { m_formInterface = value; }
        }

        public DeviceInterfaceLDS DeviceLDS
        {
            get
            {
                return m_DeviceLDS;
            }
            // Detaches the handler from the previous device before attaching to the new one, so a
            // replaced device stops writing the cached position and the handler is never attached
            // twice to one device.
            private set
            {
                if( m_DeviceLDS != null )
                {
                    m_DeviceLDS.PositionsChanged -= DeviceLDS_PositionsChanged;
                }
                m_DeviceLDS = value;
                if( m_DeviceLDS != null )
                {
                    m_DeviceLDS.PositionsChanged += DeviceLDS_PositionsChanged;
                }
            }
        }


        public string LastDate
        {
            set { LastCalibrationDate.Text = value.ToString(); }
        }
        public string NextDate
        {
            // The text is recoloured straight away, so it must be in month/day/year form with '/'
            // separators, or the parsing in CheckRecalibrationDate throws.
            set { NextRecommendedCalibrationDate.Text = value.ToString(); CheckRecalibrationDate(); }
        }

        public double KitReferenceAngle
        {
            // Showing the angle and refreshing the expected table together keeps them in step:
            // setting 1.5 shows "1.5000" (with the current culture's decimal separator) and
            // expected rows of (1.5,0), (0,1.5), (-1.5,0), (0,-1.5).
            set
            {
                m_refAngle = value;
                ReferenceAngle.Text = m_refAngle.ToString(STR_FORMAT_DOUBLE, System.Globalization.CultureInfo.CurrentCulture.NumberFormat);
                UpdateExpectedPositions();
            }
        }

        public string KitSerialNumber
        {
            set
            {
                m_kitSerialNumber = value;
            }
        }


        public double PositionX
        {
            // Writes the same field as the device event handler, so it is overwritten by the next
            // PositionsChanged event.
            set { m_currentPositionX = value; }
        }
        public double PositionY
        {
            set { m_currentPositionY = value; }
        }

        #endregion

        #region Constructeur
        public CalibrationControl()
        {
            InitializeComponent();

            // A single popup is created here and reused: each run shows and hides it rather than
            // making a new one.
            dlgCalibrationInfo = new CalibrationInfoForm();

            m_calibrationStep = 0;

            m_errorCalibrationLimit = DEFAULT_CALIBRATION_LIMIT;
            m_errorCalibrationX = 0;
            m_errorCalibrationY = 0;
            // Four slots, one per measured position.
            m_positionX = new double[4];
            m_positionY = new double[4];
            m_LDS_Values = new double[3];
            m_paramValues = new double[2];

            labelReferenceAngle.Text = Resources.CalibrationReferenceAngleLabel;
            // Colours the designer default "00/00/0000": year 0 is earlier than the current year,
            // so the box starts red.
            CheckRecalibrationDate();

        }
        #endregion

        public void initializeInterface( DeviceInterfaceLDS devLDS, bool bCommOK )
        {
            //pass in m_DeviceLDS and initialize interface
            DeviceLDS = devLDS;
            if( devLDS != null && !( devLDS.m_CommunicationIsStopped ) )
            {
                if( !bCommOK ) return;
                UpdateCoefficients();
            }
        }

        private void UpdateCoefficients()
        {
            // Reading coefficients needs a live link, so nothing changes while communication is
            // stopped and the boxes keep their last text ("1000" from the designer).
            if( m_DeviceLDS != null && !( m_DeviceLDS.m_CommunicationIsStopped ) )
            {
                m_paramValues = m_DeviceLDS.GetCalibrationCoefficients();
                textBoxCoefX.Text = m_paramValues[0].ToString( STR_FORMAT_DOUBLE, CultureInfo.CurrentCulture.NumberFormat );
                textBoxCoefY.Text = m_paramValues[1].ToString( STR_FORMAT_DOUBLE, CultureInfo.CurrentCulture.NumberFormat );
            }
        }

        /// <summary>
        /// Expected pattern: step 1 is +ref on X, step 2 is +ref on Y, step 3 is -ref on X, step 4
        /// is -ref on Y; CheckCalibration assumes this order.
        /// </summary>
        private void UpdateExpectedPositions()
        {
            ExpectedPositionX1.Text = m_refAngle.ToString( STR_FORMAT_DOUBLE, CultureInfo.CurrentCulture.NumberFormat );
            ExpectedPositionY1.Text = "0";
            ExpectedPositionX2.Text = "0";
            ExpectedPositionY2.Text = m_refAngle.ToString( STR_FORMAT_DOUBLE, CultureInfo.CurrentCulture.NumberFormat );
            ExpectedPositionX3.Text = ( -m_refAngle ).ToString( STR_FORMAT_DOUBLE, CultureInfo.CurrentCulture.NumberFormat );
            ExpectedPositionY3.Text = "0";
            ExpectedPositionX4.Text = "0";
            ExpectedPositionY4.Text = ( -m_refAngle ).ToString( STR_FORMAT_DOUBLE, CultureInfo.CurrentCulture.NumberFormat );
        }

        private void buttonCalibrationStart_Click( object sender, EventArgs e )
        {
            // The same button starts and stops a run, depending on bCalibrationInProgress.
            if( !bCalibrationInProgress )
            {
                bCalibrationInProgress = true;
                buttonCalibrationStart.Text = "Stop performance calibration";
                // Clears the previous run's readings and hides its results before phase 1 shows
                // the first instruction.
                ResetCalibrationValues();
                HideCalibrationControls();
                NextCalibrationStep( 1 );
            }
            else
            {
                bCalibrationInProgress = false;
                buttonCalibrationStart.Text = "Start performance calibration";
                // Phase 0 stops the timer, hides every step control and closes the popup.
                NextCalibrationStep( 0 );
            }
        }

        private void buttonNext_Click( object sender, EventArgs e )
        {
            // Next is only shown in phase 1, so this always moves to phase 2, the first position.
            NextCalibrationStep( 2 );
        }

        private void ResetCalibrationValues()
        {
            PositionX1.Text = string.Empty;
            PositionY1.Text = string.Empty;
            PositionX2.Text = string.Empty;
            PositionY2.Text = string.Empty;
            PositionX3.Text = string.Empty;
            PositionY3.Text = string.Empty;
            PositionX4.Text = string.Empty;
            PositionY4.Text = string.Empty;

            // Zeroes the stored readings so a new run starts from zero rather than from the last
            // run's values.
            for( int i = 0; i < 4; i++ )
            {
                m_positionX[i] = 0;
                m_positionY[i] = 0;
            }
        }


        private void timerPositionUpdating_Tick( object sender, EventArgs e )
        {
            // With step 0, updateCurrentPositions matches no case, so no box is written between
            // runs. The interval is never set, so the Windows Forms default of 100 ms applies.
            updateCurrentPositions( m_calibrationStep );
        }

        private void startPositionRefresh()
        {
            timerPositionUpdating.Start();
        }

        private void stopPositionRefresh()
        {
            timerPositionUpdating.Stop();
        }

        /// <summary>
        /// Shows the live position in the row of the given step. After its Get positions click, the
        /// step moves on, so the captured value stays in that row and later ticks write the next
        /// row instead.
        /// </summary>
        private void updateCurrentPositions( int number )
        {
            switch( number )
            {
                case 1:
                    PositionX1.Text = m_currentPositionX.ToString( STR_FORMAT_DOUBLE, System.Globalization.CultureInfo.CurrentCulture.NumberFormat );
                    PositionY1.Text = m_currentPositionY.ToString( STR_FORMAT_DOUBLE, System.Globalization.CultureInfo.CurrentCulture.NumberFormat );
                    break;
                case 2:
                    PositionX2.Text = m_currentPositionX.ToString( STR_FORMAT_DOUBLE, System.Globalization.CultureInfo.CurrentCulture.NumberFormat );
                    PositionY2.Text = m_currentPositionY.ToString( STR_FORMAT_DOUBLE, System.Globalization.CultureInfo.CurrentCulture.NumberFormat );
                    break;
                case 3:
                    PositionX3.Text = m_currentPositionX.ToString( STR_FORMAT_DOUBLE, System.Globalization.CultureInfo.CurrentCulture.NumberFormat );
                    PositionY3.Text = m_currentPositionY.ToString( STR_FORMAT_DOUBLE, System.Globalization.CultureInfo.CurrentCulture.NumberFormat );
                    break;
                case 4:
                    PositionX4.Text = m_currentPositionX.ToString( STR_FORMAT_DOUBLE, System.Globalization.CultureInfo.CurrentCulture.NumberFormat );
                    PositionY4.Text = m_currentPositionY.ToString( STR_FORMAT_DOUBLE, System.Globalization.CultureInfo.CurrentCulture.NumberFormat );
                    break;
            }
        }

        /// <summary>
        /// Colours the next-date box by comparing its month and year with today. A later year, or a
        /// later month in the current year, gives green. The current or previous month gives
        /// orange, and anything earlier (overdue) gives red.
        /// </summary>
        private void CheckRecalibrationDate()
        {
            // The month comes from the first '/'-separated part and the year from the third; the
            // day is ignored, and a text with fewer than three parts or non-numeric parts throws.
            string[] splitTab = NextRecommendedCalibrationDate.Text.Split( '/' );
            int month = System.Convert.ToInt32( splitTab[0] );
            int year = System.Convert.ToInt32( splitTab[2] );

            if( year > System.DateTime.Today.Year )
            {
                NextRecommendedCalibrationDate.ForeColor = Color.Green;
            }
            else if( year == System.DateTime.Today.Year )
            {
                if( month > System.DateTime.Today.Month )
                {
                    NextRecommendedCalibrationDate.ForeColor = Color.Green;
                }
                else
                {
                    // Example: with today in June of the same year, May or June gives orange and
                    // April or earlier gives red.
                    if( ( month == System.DateTime.Today.Month - 1 ) || ( month == System.DateTime.Today.Month ) )
                    {
                        NextRecommendedCalibrationDate.ForeColor = Color.Orange;
                    }
                    else
                    {
                        NextRecommendedCalibrationDate.ForeColor = Color.Red;
                    }
                }
            }
            else
            {
                NextRecommendedCalibrationDate.ForeColor = Color.Red;
            }
        }

        private void buttonGetPositions1_Click( object sender, EventArgs e )
        {
            // Takes a fresh reading from the device rather than the event-fed cached position, so
            // m_DeviceLDS must be set by then.
            m_LDS_Values = m_DeviceLDS.GetCurrentPositionsAndLaserPower();
            m_positionX[0] = m_LDS_Values[0];
            m_positionY[0] = m_LDS_Values[1];

            PositionX1.Text = m_positionX[0].ToString( STR_FORMAT_DOUBLE, System.Globalization.CultureInfo.CurrentCulture.NumberFormat );
            PositionY1.Text = m_positionY[0].ToString( STR_FORMAT_DOUBLE, System.Globalization.CultureInfo.CurrentCulture.NumberFormat );

            // Phase 3 sets step 2, so the timer stops updating row 1 and this captured value stays
            // on screen.
            NextCalibrationStep( 3 );
        }

        private void buttonGetPositions2_Click( object sender, EventArgs e )
        {
            m_LDS_Values = m_DeviceLDS.GetCurrentPositionsAndLaserPower();
            m_positionX[1] = m_LDS_Values[0];
            m_positionY[1] = m_LDS_Values[1];

            PositionX2.Text = m_positionX[1].ToString( STR_FORMAT_DOUBLE, System.Globalization.CultureInfo.CurrentCulture.NumberFormat );
            PositionY2.Text = m_positionY[1].ToString( STR_FORMAT_DOUBLE, System.Globalization.CultureInfo.CurrentCulture.NumberFormat );

            NextCalibrationStep( 4 );
        }

        private void buttonGetPositions3_Click( object sender, EventArgs e )
        {
            m_LDS_Values = m_DeviceLDS.GetCurrentPositionsAndLaserPower();
            m_positionX[2] = m_LDS_Values[0];
            m_positionY[2] = m_LDS_Values[1];

            PositionX3.Text = m_positionX[2].ToString( STR_FORMAT_DOUBLE, System.Globalization.CultureInfo.CurrentCulture.NumberFormat );
            PositionY3.Text = m_positionY[2].ToString( STR_FORMAT_DOUBLE, System.Globalization.CultureInfo.CurrentCulture.NumberFormat );

            NextCalibrationStep( 5 );
        }

        private void buttonGetPositions4_Click( object sender, EventArgs e )
        {
            m_LDS_Values = m_DeviceLDS.GetCurrentPositionsAndLaserPower();
            m_positionX[3] = m_LDS_Values[0];
            m_positionY[3] = m_LDS_Values[1];

            PositionX4.Text = m_positionX[3].ToString( STR_FORMAT_DOUBLE, System.Globalization.CultureInfo.CurrentCulture.NumberFormat );
            PositionY4.Text = m_positionY[3].ToString( STR_FORMAT_DOUBLE, System.Globalization.CultureInfo.CurrentCulture.NumberFormat );

            // CheckCalibration runs before phase 6 so the LED colour and message are set before
            // phase 6 makes them visible.
            CheckCalibration();
            NextCalibrationStep( 6 );
        }

        private void CheckCalibration()
        {
            double x = 0;
            double y = 0;

            // Half the span between opposite readings cancels any common offset: X readings 1.02
            // at +ref and -0.98 at -ref give (1.02 - (-0.98)) / 2 = 1.0. Only X of steps 1 and 3
            // and Y of steps 2 and 4 are used.
            x = ( m_positionX[0] - m_positionX[2] ) / 2;
            y = ( m_positionY[1] - m_positionY[3] ) / 2;

            // Relative error in percent against the reference angle: with ref 1.0, y = 1.04 gives
            // 4.0, which is over the 3 limit. If ref is 0 the result is infinite or NaN, the
            // comparison below fails, and the red branch is taken.
            m_errorCalibrationX = ( ( x - m_refAngle ) / m_refAngle ) * 100;
            m_errorCalibrationY = ( ( y - m_refAngle ) / m_refAngle ) * 100;
            ErrorX.Text = m_errorCalibrationX.ToString( "F1", System.Globalization.CultureInfo.CurrentCulture.NumberFormat );
            ErrorY.Text = m_errorCalibrationY.ToString( "F1", System.Globalization.CultureInfo.CurrentCulture.NumberFormat );

            // Both axes must be within the limit (limit included) for a pass; one failing axis is
            // enough for red.
            if( ( Math.Abs( m_errorCalibrationX ) <= m_errorCalibrationLimit ) && ( Math.Abs( m_errorCalibrationY ) <= m_errorCalibrationLimit ) )
            {
                // On and Off colours are set the same so the LED shows one colour whatever state
                // it is in.
                stateLedControllerStatus.OnColor = Color.Lime;
                stateLedControllerStatus.OffColor = Color.Lime;
                labelResultMessage.Text = Resources.CalibrationSuccessful;
                return;
            }
            else
            {
                stateLedControllerStatus.OnColor = Color.Red;
                stateLedControllerStatus.OffColor = Color.Red;
                labelResultMessage.Text = Resources.CalibrationError;
                return;
            }
        }

        public void CloseCalibrationInfo()
        {
            dlgCalibrationInfo.Hide();
        }

        /// <summary>
        /// Phase numbers and steps differ: phase 1 shows instructions with step 0, phases 2 to 5
        /// set steps 1 to 4, phase 6 finishes, and 0 or any other value cancels.
        /// </summary>
        private void NextCalibrationStep( int phaseNumber )
        {
            switch( phaseNumber )
            {
                case 1:             //launch procedure
                    {
                        labelCalibrationStep1.Text = Resources.CalibrationStepInitial;
                        groupBoxCurrentAngularPositions.Visible = true;
                        labelCalibrationStep1.Visible = true;
                        buttonNext.Visible = true;

                        // Keeps the timer off and the step at 0 during the instruction phase so no
                        // row is written before the first position.
                        stopPositionRefresh();
                        m_calibrationStep = 0;
                        break;
                    }
                case 2:             //1st position
                    {
                        labelCalibrationStep1.Visible = false;
                        buttonNext.Visible = false;
                        m_calibrationStep = 1;
                        // The timer starts only after the step is set to 1, so the first tick
                        // already fills row 1.
                        startPositionRefresh();

                        // Manual start position is needed for Location to take effect;
                        // m_AppletLocation is whatever the owner has set, or (0,0) if never set.
                        dlgCalibrationInfo.StartPosition = FormStartPosition.Manual;
                        dlgCalibrationInfo.Location = m_AppletLocation;

                        dlgCalibrationInfo.UpdateInfo( Resources.CalibrationStep1 );
                        dlgCalibrationInfo.Show();

                        groupBoxCurrentAngularPositions.Visible = true;
                        labelAngularPosX.Visible = true;
                        labelAngularPosY.Visible = true;
                        buttonGetPositions1.Visible = true;
                        PositionX1.Visible = true;
                        PositionY1.Visible = true;
                        labelPosition1.Visible = true;
                        break;
                    }
                case 3:         //2nd position
                    {
                        m_calibrationStep = 2;

                        dlgCalibrationInfo.UpdateInfo( Resources.CalibrationStep2 );
                        buttonGetPositions1.Visible = false;
                        buttonGetPositions2.Visible = true;
                        PositionX2.Visible = true;
                        PositionY2.Visible = true;
                        labelPosition2.Visible = true;
                        break;
                    }
                case 4:         //3rd position
                    {
                        m_calibrationStep = 3;

                        dlgCalibrationInfo.UpdateInfo( Resources.CalibrationStep3 );
                        buttonGetPositions2.Visible = false;
                        buttonGetPositions3.Visible = true;
                        PositionX3.Visible = true;
                        PositionY3.Visible = true;
                        labelPosition3.Visible = true;
                        break;
                    }
                case 5:         //4th position
                    {
                        m_calibrationStep = 4;

                        dlgCalibrationInfo.UpdateInfo( Resources.CalibrationStep4 );
                        buttonGetPositions3.Visible = false;
                        buttonGetPositions4.Visible = true;
                        PositionX4.Visible = true;
                        PositionY4.Visible = true;
                        labelPosition4.Visible = true;
                        break;
                    }
                case 6:         //process end
                    {
                        // Stopping the timer and resetting the step first keeps row 4 holding the
                        // captured value.
                        stopPositionRefresh();
                        m_calibrationStep = 0;
                        dlgCalibrationInfo.Hide();

                        // Cleared here so the next press of the start button begins a new run
                        // instead of taking the stop branch.
                        bCalibrationInProgress = false;
                        buttonCalibrationStart.Text = "Start performance calibration";
                        buttonGetPositions4.Visible = false;

                        labelCalibrationEnd.Text = Resources.CalibrationEnd;

                        labelCalibrationEnd.Visible = true;
                        ErrorX.Visible = true;
                        ErrorY.Visible = true;
                        labelError.Visible = true;
                        labelPercent.Visible = true;
                        stateLedControllerStatus.Visible = true;
                        labelResultMessage.Visible = true;
                        break;
                    }
                case 0:
                default:
                    {
                        // Does not touch bCalibrationInProgress; the stop branch of the start
                        // button clears it before calling this.
                        stopPositionRefresh();
                        buttonCalibrationStart.Text = "Start performance calibration";

                        m_calibrationStep = 0;
                        HideCalibrationControls();
                        dlgCalibrationInfo.Hide();
                        break;
                    }
            }
        }


        /// <summary>
        /// Resets the panel to its idle look, including the group box, which phase 1 shows again.
        /// </summary>
        private void HideCalibrationControls()
        {
            labelCalibrationEnd.Visible = false;
            labelCalibrationStep1.Visible = false;
            buttonNext.Visible = false;
            labelAngularPosX.Visible = false;
            labelAngularPosY.Visible = false;
            buttonGetPositions1.Visible = false;
            buttonGetPositions2.Visible = false;
            buttonGetPositions3.Visible = false;
            buttonGetPositions4.Visible = false;
            PositionX1.Visible = false;
            PositionY1.Visible = false;
            PositionX2.Visible = false;
            PositionY2.Visible = false;
            PositionX3.Visible = false;
            PositionY3.Visible = false;
            PositionX4.Visible = false;
            PositionY4.Visible = false;
            ErrorX.Visible = false;
            ErrorY.Visible = false;
            labelPosition1.Visible = false;
            labelPosition2.Visible = false;
            labelPosition3.Visible = false;
            labelPosition4.Visible = false;
            labelError.Visible = false;
            labelPercent.Visible = false;
            stateLedControllerStatus.Visible = false;
            labelResultMessage.Visible = false;
            groupBoxCurrentAngularPositions.Visible = false;
        }

        /// <summary>
        /// Only the start button is affected; Next and the Get positions buttons of a run in
        /// progress stay enabled.
        /// </summary>
        public void EnableButtons( bool bEnabled )
        {
            buttonCalibrationStart.Enabled = bEnabled;
        }

        /// <summary>
        /// Only caches the values; the timer shows them. newPosition must hold at least two values,
        /// X then Y.
        /// </summary>
        private void DeviceLDS_PositionsChanged( double[] newPosition )
        {
            m_currentPositionX = newPosition[0];
            m_currentPositionY = newPosition[1];
        }
    }

}
