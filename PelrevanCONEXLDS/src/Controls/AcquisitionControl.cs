/*
 * Records X/Y positions reported by a DeviceInterfaceLDS object, plots them against time and as an
 * X-versus-Y point cloud, and saves them to a tab-separated text file; a second tab starts an
 * XPSAcquisition run on a worker thread. DeviceLDS_PositionsChanged is the producer: it stamps
 * each reported position with the performance counter and, during a dynamic run, appends it to
 * m_currentPositions at m_indexCurrentPosition. The refresh timer drives DynamicAcquisition, which
 * drains that buffer into m_aquiredPositions and the chart series until m_nbPoints samples are
 * plotted, while the manual trigger copies only the latest position on each press. The flags
 * m_bAcquisitionDynamicIsActivated and m_bManualAcquisitionIsActived decide what the event handler
 * records and which header SaveInFile writes. A dynamic run reads and writes
 * m_DeviceLDS.PollingInterval, so initializeInterface must have attached a device before one
 * starts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.IO;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using System.Threading;

using Pelrevan.XPS.AppletFormInterface;
using System.Globalization;


namespace Pelrevan.CONEXLDS.Controls
{
    /// <summary>
    /// Control for acquisition using CONEX-LDS
    /// </summary>
    public partial class AcquisitionControl : UserControl
    {
        /// <summary>
        /// Define a string format for double (display)
        /// </summary>
        const string STR_FORMAT_DOUBLE = "F2";

        /// <summary>
        /// Define a constant for buffer capacity
        /// </summary>
        const int BUFFER_CAPACITY_MAX = 10000;

        /// <summary>
        /// Define a constant for the default depth of the Y-Axis on the charts
        /// </summary>
        const int INTERVAL_DEPTH = 30;

        /// <summary>
        /// Define a constant for the default steps on the Y-axis on the charts
        /// </summary>
        const int INTERVAL_STEP = 9;

        /// <summary>
        /// Define a constant for the default intervals on the Y-axis on the charts
        /// </summary>
        const int NB_INTERVALS = 5;

        /// <summary>
        /// Define a constant for the minimal value and the maximal value of LDS limit 
        /// </summary>
        const int MINIMUM_LDS_LIMIT = -2000;
        /// <summary>
        /// Default symmetric range for both axes; in the constructor (2000 - (-2000)) /
        /// NB_INTERVALS gives an interval of 800 per axis until updateMaxValue replaces it.
        /// </summary>
        const int MAXIMUM_LDS_LIMIT = 2000;

        /// <summary>
        /// Define a constant for the default intervals on the Y-axis on the charts
        /// </summary>
        const int INTERVAL_LDS_MAX = 800;

        /// <summary>
        /// Define a constant for the graph display type
        /// </summary>
        const int GRAPH_SIMPLE = 0;
        /// <summary>
        /// Index of the cluster-view page in m_tabGraphSelection; UpdateTabSelection treats any
        /// index other than GRAPH_SIMPLE as this page.
        /// </summary>
        const int GRAPH_XY = 1;

        /// <summary>
        /// Define a constant for the default refresh period of a position on the charts
        /// </summary>
        const int RFRESH_TEMPO_IN_MILLISECONDS = 200;

        /// <summary>
        /// Define a constant for the messages 
        /// </summary>
        public delegate void RefreshMessage(string myMessage);
        /// <summary>
        /// These delegate types match RefreshMessageMethod, AddMessageMethod, SetButtonTextMethod
        /// and SetButtonEnableMethod; the constructor wraps those methods in the public myDelegate*
        /// fields so that code on another thread can hand them to Control.Invoke and have them run
        /// on the UI thread.
        /// </summary>
        public delegate void AddMessage(string myMessage);
        public delegate void ChangeButtonText(string strCaption);
        public delegate void ChangeButtonEnable(bool bEnabled);

        const int TEMPO_IN_MILLISECONDS = 100;
        const int TIMEOUT_IN_MILLISECONDS = 5000;

        /// <summary>
        /// Define the XPS triggers
        /// </summary>
        const int XPS_START_IMMEDIATE_TRIGGER = 0;
        /// <summary>
        /// The values are positions in comboBoxTriggerList, whose items are listed in the same
        /// order, so SelectedIndex is compared with them directly.
        /// </summary>
        const int XPS_START_ON_EXTERNAL_TRIGGER = 1;
        const int XPS_SYNCHRONIZED_ON_EXTERNAL_TRIGGER = 2;

        /// <summary>
        /// Define the position
        /// </summary>
        private struct stPositionLDS
        {
            public double X;
            public double Y;
        };
        // Define a LDS position
        private stPositionLDS[] m_aquiredPositions;
        /// <summary>
        /// Latest position from the device, overwritten on every PositionsChanged event even when
        /// no acquisition is running, so a manual trigger always copies the most recent sample.
        /// </summary>
        private stPositionLDS m_currentPosition;
        /// <summary>
        /// Producer buffer for dynamic runs: the event handler writes slots 0 to
        /// m_indexCurrentPosition - 1, and DynamicAcquisition copies them into m_aquiredPositions
        /// in the same order.
        /// </summary>
        private stPositionLDS[] m_currentPositions;

        /// <summary>
        /// Define a delegate instance 
        /// </summary>
        public RefreshMessage myDelegateRefresh;
        /// <summary>
        /// Created in the constructor; StartAcquisitionFilterXPS-side code on the worker thread
        /// uses myDelegateRefresh through Invoke to show parse errors in labelXPSMessage.
        /// </summary>
        public AddMessage myDelegateAdd;
        public ChangeButtonText myDelegateButtonSet;
        public ChangeButtonEnable myDelegateButtonEnable;

        // Define form interface
        public IAppletBaseForm m_formInterface;
        /// <summary>
        /// Stored only for ManualAcquisition, which casts it to IStatusContainer to report a full
        /// buffer, so whatever is assigned here is expected to implement that interface as well.
        /// </summary>
        public IAppletBaseForm FormInterface
        {
            set { m_formInterface = value; }
        }
        // Define device
        private DeviceInterfaceLDS m_DeviceLDS;
        public DeviceInterfaceLDS DeviceLDS
        {
            get { return m_DeviceLDS; }
            private set
            {
                // Events are detached from the previous device before the field is replaced and
                // attached to the new one, so only one device feeds this control and assigning the
                // same device again does not double the handlers; removing with a new delegate
                // instance works because delegates compare by target and method.
                if (m_DeviceLDS != null)
                {
                    m_DeviceLDS.ControllerStateChanged -= new AppletFormHandler.ChangedStateHandler(this.DeviceLDS_ControllerStateChanged);
                    m_DeviceLDS.PositionsChanged -= new AppletFormHandler.ChangedPositionsHandler(this.DeviceLDS_PositionsChanged);
                }
                m_DeviceLDS = value;
                if (m_DeviceLDS != null)
                {
                    m_DeviceLDS.ControllerStateChanged += new AppletFormHandler.ChangedStateHandler(this.DeviceLDS_ControllerStateChanged);
                    m_DeviceLDS.PositionsChanged += new AppletFormHandler.ChangedPositionsHandler(this.DeviceLDS_PositionsChanged);
                }
            }
        }
        private DeviceInterfaceXPS m_DeviceXPS;
        public DeviceInterfaceXPS DeviceXPS
        {
            get { return m_DeviceXPS; }
            private set
            {
                // No events are attached here; the device is only copied into XPSAcquisition when
                // a data-logger run starts.
                m_DeviceXPS = value;
            }
        }

        // Max of the X axis
        public double MaxX
        {
            // Index 0 is the X axis and 1 the Y axis throughout m_Min, m_Max and m_Interval; for
            // example setting 500 gives the range -500 to 500.
            set { updateMaxValue(0, value); }
        }
        // Max of the Y axis
        public double MaxY
        {
            set { updateMaxValue(1, value); }
        }
        // Folder to save positions
        public string CurrentFolder
        {
            // Used as the initial directory of the save dialog each time the Save button is
            // pressed.
            set { m_currentFolder = value; }
        }
        // XPS inputs
        public string ExternalTriggerDigitalInputName
        {
            // These names are not used by this control itself; StartAcquisitionXPS copies them
            // into the XPSAcquisition object at the start of each run.
            set { m_ExternalTriggerDigitalInputName = value; }
        }
        public string AnalogInputNameForX
        {
            set { m_AnalogInputNameX = value; }
        }
        public string AnalogInputNameForY
        {
            set { m_AnalogInputNameY = value; }
        }
        // Delay between acquisitions
        public int Delay
        {
            // The value set here only lasts until the next dynamic run, because
            // StartDynamicAcquisition reloads m_delay from the period text box.
            set { m_delay = value; }
        }

        // XPS acquisition thread
        private System.Threading.Thread m_threadAcquisitionXPS;
        /// <summary>
        /// Created anew by each StartAcquisitionXPS call; StopAcquisitionXPS forwards to the most
        /// recent one and does nothing while it is still null.
        /// </summary>
        private XPSAcquisition myThreadClassObject;

        // Buffers
        private double[] m_acquiredTime;

        // Variable to manage the time stamps
        private long m_acquisitionStartTime, m_acquisitionCurrentTime;
        /// <summary>
        /// Seconds and milliseconds since the first position event of the current session;
        /// ManualAcquisition stores the seconds value as the time of each manual sample.
        /// </summary>
        private double m_timeStampInMilliseconds, m_timeStampInSeconds;
        private double[] m_timeStampArray;
        /// <summary>
        /// m_indexCurrentPosition counts samples written by the event handler, m_indexPosition
        /// counts samples copied and plotted; the second one also becomes the point count and row
        /// count written by SaveInFile.
        /// </summary>
        private int m_indexCurrentPosition, m_indexPosition;
        // Define the Chart series 
        private Series m_SerieX;
        /// <summary>
        /// These series are created in InitializeSeries and swapped into the three charts by
        /// UpdateGraph, so AddPositionToChart adds points to whatever each chart displays as its
        /// first series.
        /// </summary>
        private Series m_SerieY;
        private Series m_SerieXY;

        // Define the number of points on a buffer/chart
        private int m_nbPoints;

        // Define a period to acquire the positions in milliseconds
        private int m_delay;

        // Define a period to acquire the positions in milliseconds
        private int m_period;

        // Axis min + max + interval
        private double[] m_Min;
        /// <summary>
        /// Two-element arrays indexed by axis; only the cluster chart's axis limits follow them,
        /// while the time charts rescale through ResetAutoValues.
        /// </summary>
        private double[] m_Max;
        private double[] m_Interval;

        // Constant for chart's title
        private string m_AxisNameX = "X";
        /// <summary>
        /// Defaults shown in the chart titles until UpdateUnits, UpdateUnitsWithUserUnit or
        /// UpdateAxisNames replace them.
        /// </summary>
        private string m_AxisNameY = "Y";
        private string m_UnitX = "urad";
        private string m_UnitY = "urad";

        // device activity
        private bool m_bXPSDataLoggerIsPossible = true;
        /// <summary>
        /// Only one of the two is meant to be true at a time: StartDynamicAcquisition clears the
        /// manual flag, and OneShot only opens a manual session while the dynamic flag is false.
        /// </summary>
        private bool m_bManualAcquisitionIsActived;
        private bool m_bAcquisitionDynamicIsActivated;

        // Print
        private PrintPreviewDialog printPreviewDlg = new PrintPreviewDialog();
        private System.Drawing.Printing.PrintDocument printDocument = new System.Drawing.Printing.PrintDocument();
        /// <summary>
        /// Filled by CaptureScreen and drawn by printDocument_PrintPage, so a capture must happen
        /// before a page is printed.
        /// </summary>
        private Bitmap memoryImage;

        // Define a directory for save positions
        private string m_currentFolder;
        /// <summary>
        /// Keeps the path of the last file written by SaveInFile.
        /// </summary>
        private string m_pathData;

        // Filter for acquisition
        private double m_lowPassFilterInMilliseconds;

        // Trigger for XPS acquisition
        private int m_selectedTriggerXPS;
        /// <summary>
        /// Together with m_selectedTriggerXPS these settings are copied into each new
        /// XPSAcquisition; the control keeps the last values set until they are assigned again.
        /// </summary>
        private string m_ExternalTriggerDigitalInputName;
        private string m_AnalogInputNameX;
        private string m_AnalogInputNameY;

        // Counter to get a timestamp
        private long m_PerformanceFrequency;
        /// <summary>
        /// Windows high-resolution counter; the frequency read once in the constructor converts
        /// counter differences into seconds in DeviceLDS_PositionsChanged.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool QueryPerformanceCounter(out long lpPerformanceCount);
        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool QueryPerformanceFrequency(out long lpFrequency);

        /// <summary>
        /// Constructor
        /// </summary>
        public AcquisitionControl()
        {
            // InitializeComponent must run first because the delegates, the default values and the
            // chart setup below all read controls it creates.
            InitializeComponent();
            myDelegateRefresh = new RefreshMessage(this.RefreshMessageMethod);
            myDelegateAdd = new AddMessage(this.AddMessageMethod);
            myDelegateButtonSet = new ChangeButtonText(this.SetButtonTextMethod);
            myDelegateButtonEnable = new ChangeButtonEnable(this.SetButtonEnableMethod);

            // To calculate the speed
            QueryPerformanceFrequency(out m_PerformanceFrequency);
            
            // Initialize the min max of data to display
            m_Min = new double[2];
            m_Max = new double[2];
            m_Interval = new double[2];
            for (int axis = 0; axis < 2; axis++)
            {
                m_Min[axis] = MINIMUM_LDS_LIMIT;
                m_Max[axis] = MAXIMUM_LDS_LIMIT;
                m_Interval[axis] = (m_Max[axis] - m_Min[axis]) / NB_INTERVALS;
            }

            // The starting point count and delay come from the designer text of the two text
            // boxes, 1000 and 100, so those texts must stay valid integers.
            m_nbPoints = Convert.ToInt32(m_textBoxNbPoints.Text);
            m_delay = Convert.ToInt32(m_textBoxPeriod.Text);
            m_period = RFRESH_TEMPO_IN_MILLISECONDS;

            // Allocate capacity for global data buffer
            m_acquiredTime = new double[BUFFER_CAPACITY_MAX];
            // All buffers are allocated once at full capacity; runs reuse them, and
            // BUFFER_CAPACITY_MAX is the hard limit checked before starting and while storing
            // manual samples.
            m_aquiredPositions = new stPositionLDS[BUFFER_CAPACITY_MAX];
            m_currentPositions = new stPositionLDS[BUFFER_CAPACITY_MAX];

            // Allocate capacity for time buffer
            m_timeStampArray = new double[BUFFER_CAPACITY_MAX];

            // Reset buffers
            ResetBuffer();

            // Set focus on button
            buttonOneShot.Focus();

            // Define events
            this.buttonRun.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.buttonOneShot_KeyPress);
            // Pressing space on any of these buttons triggers a manual sample through
            // buttonOneShot_KeyPress, just as on the manual trigger button itself.
            this.buttonAcquisitionSave.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.buttonOneShot_KeyPress);
            this.buttonClear.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.buttonOneShot_KeyPress);

            // Initialize Chart for LDS 
            InitializeSeries();
            // InitializeSeries has to come before InitializeCharts, because InitializeCharts ends
            // with UpdateGraph, which places m_SerieX, m_SerieY and m_SerieXY into the charts.
            InitializeCharts();
            // Initialize XPS Data Logger
            InitializeXPSDataLogger();

            // update the tab selection
            UpdateTabSelection();
        }

        /// <summary>
        /// Initialize the interface
        /// </summary>
        /// <param name="devLDS">device LDS</param>
        /// <param name="devXPS">device XPS</param>
        /// <param name="bCommOK">true if the communication is OK</param>
        public void initializeInterface(DeviceInterfaceLDS devLDS, DeviceInterfaceXPS devXPS, bool bCommOK)
        {
            // Define the Device
            DeviceLDS = devLDS;
            // Assigning through the DeviceLDS property, not the field, is what moves the
            // PositionsChanged and ControllerStateChanged handlers to the new device.
            DeviceXPS = devXPS;

            // Update UI
            if (devLDS != null)
            {
                // Controller settings are read only when the device exists, its communication is
                // not stopped and the caller reports a working link; otherwise the charts keep
                // their previous ranges, units and names.
                if (!devLDS.m_CommunicationIsStopped)
                {
                    // Update LDS parameters from controller
                    if (bCommOK)
                    {
                        // Update low pass filter frequency
                        UpdateLowPassFilter();

                        // Update the Max of Chart
                        UpdateMax();

                        // Update unit
                        UpdateUnits();

                        // Update axis names
                        UpdateAxisNames();

                        // Update Chart titles 
                        InitializeCharts();
                    }
                }
            }

            // DataLogger
            if (devXPS != null)
            {
                // When no data-logger device is given or the link failed, the data-logger tab page
                // is removed from the tab control, so only the LDS page remains visible.
                if (bCommOK)
                {
                    m_bXPSDataLoggerIsPossible = true;
                }
                else
                {
                    m_bXPSDataLoggerIsPossible = false;
                    // Remove page
                    m_tabControlAcquisition.TabPages.Remove(m_tabPageXPSDataLogger);
                }
            }
            else
            {
                m_bXPSDataLoggerIsPossible = false;
                // Remove page
                m_tabControlAcquisition.TabPages.Remove(m_tabPageXPSDataLogger);
            }
        }

        // Methods which show messages from thread
        public void RefreshMessageMethod(string myMessage)
        {
            // These four methods touch UI controls directly, so code on another thread must call
            // them through Invoke with the matching myDelegate* field.
            labelXPSMessage.Text = myMessage;
        }
        public void AddMessageMethod(string myMessage)
        {
            labelXPSMessage.Text += myMessage;
        }
        public void SetButtonTextMethod(string strCaption)
        {
            buttonRunXPS.Text = strCaption;
        }
        public void SetButtonEnableMethod(bool bEnabled)
        {
            buttonRunXPS.Enabled = bEnabled;
        }

        /// <summary>
        /// Enable Buttons
        /// </summary>
        /// <param name="bEnabled">if true buttons is enabled</param>
        public void EnableButtons(bool bEnabled)
        {
            // Unlike EnableAcquisitionPage, this also covers the data-logger Run button and the
            // zoom reset button.
            buttonAcquisitionSave.Enabled = bEnabled;
            buttonOneShot.Enabled = bEnabled;
            buttonRun.Enabled = bEnabled;
            buttonRunXPS.Enabled = bEnabled;
            buttonReset.Enabled = bEnabled;
            buttonClear.Enabled = bEnabled;
        }



        /// <summary>
        /// Convert the frequency value into milliseconds 
        /// </summary>
        private double ConvertHzInMilliseconds(double FreqHz)
        {
            // Converts a frequency into a period: for 50 Hz, (1 / 50) * 1000 gives 20 ms. A
            // frequency of 0 returns 0 instead of the infinite value a double division would
            // produce.
            double convertedValue = 0;
            if (FreqHz != 0)
            {
                convertedValue = (1 / FreqHz) * 1000;
            }
            return convertedValue;
        }

        public void UpdateLowPassFilter()
        {
            if (m_DeviceLDS != null)
            {
                if (!m_DeviceLDS.m_CommunicationIsStopped)
                {
                    // The stored filter period is only written into the header of files saved
                    // after a dynamic run.
                    m_lowPassFilterInMilliseconds = ConvertHzInMilliseconds(m_DeviceLDS.GetLowPassFilterFrequency());
                }
            }
        }
        public void UpdateMax()
        {
            if (m_DeviceLDS != null)
            {
                if (!m_DeviceLDS.m_CommunicationIsStopped)
                {
                    // The device is expected to return at least two limits, X then Y; each becomes
                    // a symmetric range for the cluster view.
                    double[] limits = new double[2];
                    limits = m_DeviceLDS.GetMaxValues();
                    for (int axis = 0; axis < 2; axis++)
                    {
                        updateMaxValue(axis, limits[axis]);
                    }
                }
            }
        }
        public void UpdateMaxWithUserRange(int range)
        {

            // The same range is applied to both axes, so the cluster view becomes square in data
            // units.
            for (int axis = 0; axis < 2; axis++)
            {
                updateMaxValue(axis, range);
            }
        }
        public void updateMaxValue(int index, double value)
        {
            // The range is always symmetric around zero: value 1000 gives min -1000, max 1000 and
            // interval 2000 / 5 = 400. A negative value would make the minimum larger than the
            // maximum.
            m_Max[index] = value;
            m_Min[index] = -value;
            m_Interval[index] = (m_Max[index] - m_Min[index]) / NB_INTERVALS;
            if (index == 0)
            {
                m_chartXYClusterView.ChartAreas[0].AxisX.Maximum = m_Max[index];
                m_chartXYClusterView.ChartAreas[0].AxisX.Minimum = m_Min[index];
            }
            else
            {
                m_chartXYClusterView.ChartAreas[0].AxisY.Maximum = m_Max[index];
                m_chartXYClusterView.ChartAreas[0].AxisY.Minimum = m_Min[index];
            }
        }

        /// <summary>
        /// Reset buffers of data
        /// </summary>
        private void ResetBuffer()
        {
            // Both the producer and consumer indexes restart at 0, so a new dynamic run fills the
            // buffers from the start; the time arrays are not cleared because every slot is
            // rewritten before it is read.
            m_indexCurrentPosition = 0;
            m_indexPosition = 0;
            for (int idx = 0; idx < BUFFER_CAPACITY_MAX; idx++)
            {
                // Position
                m_aquiredPositions[idx].X = 0;
                m_aquiredPositions[idx].Y = 0;
                m_currentPositions[idx].X = 0;
                m_currentPositions[idx].Y = 0;
            }
        }

        /// <summary>
        /// Print button click
        /// </summary>
        private void printButton_Click(object sender, EventArgs e)
        {
            // The control's screen area is captured first, then Print raises PrintPage, which
            // draws that capture at the page's top-left corner.
            CaptureScreen();
            printDocument.Print();
        }
        /// <summary>
        /// Print
        /// </summary>
        private void printDocument_PrintPage(System.Object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            e.Graphics.DrawImage(memoryImage, 0, 0);
        }
        private void CaptureScreen()
        {
            // CopyFromScreen copies whatever pixels are on screen at the control's location, so
            // overlapping windows are captured too; the bitmap has the control's current size.
            Graphics myGraphics = this.CreateGraphics();
            Size s = this.Size;
            memoryImage = new Bitmap(s.Width, s.Height, myGraphics);
            Graphics memoryGraphics = Graphics.FromImage(memoryImage);
            Rectangle rr, sr;
            rr = new Rectangle(0, 0, s.Width, s.Height);
            sr = this.RectangleToScreen(rr);
            memoryGraphics.CopyFromScreen(sr.X, sr.Y, 0, 0, s);
        }


        /// <summary>
        /// Initialize the Chart Series
        /// </summary>
        private void InitializeSeries()
        {
            // Serie for display
            m_SerieX = new Series();
            // The names come from resources and replace the designer series "X", "Y" and "XY" once
            // UpdateGraph runs; X and Y use fast lines against time, XY uses separate points.
            m_SerieY = new Series();
            m_SerieXY = new Series();

            // Serie X
            m_SerieX.Name = Properties.Resources.AcquisitionXPoints;
            m_SerieX.Color = System.Drawing.Color.Orange;
            m_SerieX.ChartType = SeriesChartType.FastLine;
            m_SerieX.XValueType = ChartValueType.Double;

            // Serie Y
            m_SerieY.Name = Properties.Resources.AcquisitionYPoints;
            m_SerieY.Color = System.Drawing.Color.Green;
            m_SerieY.ChartType = SeriesChartType.FastLine;
            m_SerieY.XValueType = ChartValueType.Double;

            // Serie XY
            m_SerieXY.Name = Properties.Resources.AcquisitionXYPoints;
            m_SerieXY.Color = System.Drawing.Color.Gray;
            m_SerieXY.ChartType = SeriesChartType.Point;
            m_SerieXY.XValueType = ChartValueType.Double;
        }
        public void UpdateUnits()
        {
            if (m_DeviceLDS != null)
            {
                if (!m_DeviceLDS.m_CommunicationIsStopped)
                {
                    // The device unit is lowercased and used for both axes, then pushed into the
                    // chart titles right away.
                    string Unit = m_DeviceLDS.GetUnit();
                    m_UnitX = Unit.ToLower();
                    m_UnitY = Unit.ToLower();
                    // Update Chart titles 
                    UpdateChartTitles();
                }
            }
        }
        public void UpdateUnitsWithUserUnit(string strUserUnit)
        {
            // Overrides the device unit with a caller-supplied one for both axes.
            m_UnitX = strUserUnit.ToLower();
            m_UnitY = strUserUnit.ToLower();
            // Update Chart titles 
            UpdateChartTitles();
        }
        public void UpdateAxisNames()
        {
            if (m_DeviceLDS != null)
            {
                if (!m_DeviceLDS.m_CommunicationIsStopped)
                {
                    // The names shown as chart titles come from the device; UpdateChartTitles
                    // applies them immediately.
                    m_AxisNameX = m_DeviceLDS.AxisNameX;
                    m_AxisNameY = m_DeviceLDS.AxisNameY;
                    // Update Chart titles 
                    UpdateChartTitles();
                }
            }
        }
        private void UpdateChartTitles()
        {
            // For Chart X
            m_chartPositionsX.Titles[0].Text = m_AxisNameX;
            // The time charts show the axis name as title, a resource text on the time axis and
            // the unit on the value axis; the cluster chart combines name and unit, for example "X
            // (urad)" with the defaults.
            m_chartPositionsX.ChartAreas[0].AxisX.Title = Properties.Resources.AcquisitionSeconds;
            m_chartPositionsX.ChartAreas[0].AxisY.Title = m_UnitX;
            // For Chart Y
            m_chartPositionsY.Titles[0].Text = m_AxisNameY;
            m_chartPositionsY.ChartAreas[0].AxisX.Title = Properties.Resources.AcquisitionSeconds;
            m_chartPositionsY.ChartAreas[0].AxisY.Title = m_UnitY;
            // For Chart XY
            m_chartXYClusterView.ChartAreas[0].AxisX.Title = m_AxisNameX + " (" + m_UnitX + ")";
            m_chartXYClusterView.ChartAreas[0].AxisY.Title = m_AxisNameY + " (" + m_UnitY + ")";
        }
        public void InitializeCharts()
        {
            // Chart x
            // Set title attributes
            m_chartPositionsX.Titles[0].TextOrientation = TextOrientation.Rotated270;
            // Set X Display
            m_chartPositionsX.ChartAreas[0].AxisX.Title = Properties.Resources.AcquisitionSeconds;
            // Fixing the time axis minimum at 0 makes each new run start at the left edge;
            // ClearChart moves it during a live clear, and OneShot and StartDynamicAcquisition set
            // it back to 0.
            m_chartPositionsX.ChartAreas[0].AxisX.Minimum = 0.0;
            m_chartPositionsX.ChartAreas[0].AxisX.IsStartedFromZero = false;
            // Set Y Display
            m_chartPositionsX.ChartAreas[0].AxisY.Title = m_UnitX;
            m_chartPositionsX.ChartAreas[0].AxisY.IsStartedFromZero = false;
            // X Cursor
            m_chartPositionsX.ChartAreas[0].CursorX.IsUserEnabled = true;
            m_chartPositionsX.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            m_chartPositionsX.ChartAreas[0].CursorX.LineColor = System.Drawing.Color.Yellow;
            // X-axis scroll bar and zoom
            m_chartPositionsX.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
            m_chartPositionsX.ChartAreas[0].AxisX.ScrollBar.IsPositionedInside = true;
            m_chartPositionsX.ChartAreas[0].AxisX.ScrollBar.BackColor = System.Drawing.Color.LightGray;
            m_chartPositionsX.ChartAreas[0].AxisX.ScrollBar.ButtonColor = System.Drawing.Color.Gray;
            m_chartPositionsX.ChartAreas[0].AxisX.ScrollBar.LineColor = System.Drawing.Color.DarkGray;
            m_chartPositionsX.ChartAreas[0].AxisX.ScrollBar.Size = 8;
            m_chartPositionsX.ChartAreas[0].AxisX.ScrollBar.ButtonStyle = ScrollBarButtonStyles.ResetZoom;
            // Y-axis scroll bar and zoom
            m_chartPositionsX.ChartAreas[0].AxisY.ScaleView.Zoomable = true;
            m_chartPositionsX.ChartAreas[0].AxisY.ScrollBar.IsPositionedInside = true;
            m_chartPositionsX.ChartAreas[0].AxisY.ScrollBar.BackColor = System.Drawing.Color.LightGray;
            m_chartPositionsX.ChartAreas[0].AxisY.ScrollBar.ButtonColor = System.Drawing.Color.Gray;
            m_chartPositionsX.ChartAreas[0].AxisY.ScrollBar.LineColor = System.Drawing.Color.DarkGray;
            m_chartPositionsX.ChartAreas[0].AxisY.ScrollBar.Size = 8;
            m_chartPositionsX.ChartAreas[0].AxisY.ScrollBar.ButtonStyle = ScrollBarButtonStyles.ResetZoom;

            // Chart y 
            // Set title attributes
            m_chartPositionsY.Titles[0].TextOrientation = TextOrientation.Rotated270;
            // Set X Display
            m_chartPositionsY.ChartAreas[0].AxisX.Title = Properties.Resources.AcquisitionSeconds;
            m_chartPositionsY.ChartAreas[0].AxisX.Minimum = 0.0;
            m_chartPositionsY.ChartAreas[0].AxisX.IsStartedFromZero = false;
            // Set Y Display
            m_chartPositionsY.ChartAreas[0].AxisY.Title = m_UnitY;
            m_chartPositionsY.ChartAreas[0].AxisY.IsStartedFromZero = false;
            // X and Y Cursors
            m_chartPositionsY.ChartAreas[0].CursorX.IsUserEnabled = true;
            m_chartPositionsY.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            m_chartPositionsY.ChartAreas[0].CursorX.LineColor = System.Drawing.Color.Yellow;
            // X-axis scroll bar and zoom
            m_chartPositionsY.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
            m_chartPositionsY.ChartAreas[0].AxisX.ScrollBar.IsPositionedInside = true;
            m_chartPositionsY.ChartAreas[0].AxisX.ScrollBar.BackColor = System.Drawing.Color.LightGray;
            m_chartPositionsY.ChartAreas[0].AxisX.ScrollBar.ButtonColor = System.Drawing.Color.Gray;
            m_chartPositionsY.ChartAreas[0].AxisX.ScrollBar.LineColor = System.Drawing.Color.DarkGray;
            m_chartPositionsY.ChartAreas[0].AxisX.ScrollBar.Size = 8;
            m_chartPositionsY.ChartAreas[0].AxisX.ScrollBar.ButtonStyle = ScrollBarButtonStyles.ResetZoom;
            // Y-axis scroll bar and zoom
            m_chartPositionsY.ChartAreas[0].AxisY.ScaleView.Zoomable = true;
            m_chartPositionsY.ChartAreas[0].AxisY.ScrollBar.IsPositionedInside = true;
            m_chartPositionsY.ChartAreas[0].AxisY.ScrollBar.BackColor = System.Drawing.Color.LightGray;
            m_chartPositionsY.ChartAreas[0].AxisY.ScrollBar.ButtonColor = System.Drawing.Color.Gray;
            m_chartPositionsY.ChartAreas[0].AxisY.ScrollBar.LineColor = System.Drawing.Color.DarkGray;
            m_chartPositionsY.ChartAreas[0].AxisY.ScrollBar.Size = 8;
            m_chartPositionsY.ChartAreas[0].AxisY.ScrollBar.ButtonStyle = ScrollBarButtonStyles.ResetZoom;

            // Chart xy
            // Set X-axis min & max
            m_chartXYClusterView.ChartAreas[0].AxisX.Maximum = m_Max[0];
            m_chartXYClusterView.ChartAreas[0].AxisX.Minimum = m_Min[0];
            // Set Y-axis min & max
            m_chartXYClusterView.ChartAreas[0].AxisY.Maximum = m_Max[1];
            m_chartXYClusterView.ChartAreas[0].AxisY.Minimum = m_Min[1];
            // Cursors settings
            // X-axis cursor
            m_chartXYClusterView.ChartAreas[0].CursorX.IsUserEnabled = true;
            m_chartXYClusterView.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            m_chartXYClusterView.ChartAreas[0].CursorX.LineColor = System.Drawing.Color.Yellow;
            // X-axis scroll bar and zoom
            m_chartXYClusterView.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
            m_chartXYClusterView.ChartAreas[0].AxisX.ScrollBar.IsPositionedInside = true;
            m_chartXYClusterView.ChartAreas[0].AxisX.ScrollBar.ButtonStyle = ScrollBarButtonStyles.ResetZoom;
            m_chartXYClusterView.ChartAreas[0].AxisX.ScrollBar.ButtonColor = System.Drawing.Color.Gray;
            m_chartXYClusterView.ChartAreas[0].AxisX.ScrollBar.BackColor = System.Drawing.Color.LightGray;
            m_chartXYClusterView.ChartAreas[0].AxisX.ScrollBar.LineColor = System.Drawing.Color.DarkGray;
            m_chartXYClusterView.ChartAreas[0].AxisX.ScrollBar.Size = 8;
            // Y-axis cursor
            m_chartXYClusterView.ChartAreas[0].CursorY.IsUserEnabled = true;
            m_chartXYClusterView.ChartAreas[0].CursorY.IsUserSelectionEnabled = true;
            m_chartXYClusterView.ChartAreas[0].CursorY.LineColor = System.Drawing.Color.Yellow;
            // Y-axis scroll bar and zoom
            m_chartXYClusterView.ChartAreas[0].AxisY.ScaleView.Zoomable = true;
            m_chartXYClusterView.ChartAreas[0].AxisY.ScrollBar.IsPositionedInside = true;
            m_chartXYClusterView.ChartAreas[0].AxisY.ScrollBar.ButtonStyle = ScrollBarButtonStyles.ResetZoom;
            m_chartXYClusterView.ChartAreas[0].AxisY.ScrollBar.ButtonColor = System.Drawing.Color.Gray;
            m_chartXYClusterView.ChartAreas[0].AxisY.ScrollBar.BackColor = System.Drawing.Color.LightGray;
            m_chartXYClusterView.ChartAreas[0].AxisY.ScrollBar.LineColor = System.Drawing.Color.DarkGray;
            m_chartXYClusterView.ChartAreas[0].AxisY.ScrollBar.Size = 8;

            // Clear graph
            ClearChart();

            // Refresh
            refreshPositionsChart();

            // Update Graph
            UpdateGraph();
        }
        private void UpdateGraph()
        {
            // Replacing series index 0 in each chart puts the shared series objects on display;
            // ClearChart and AddPositionToChart both rely on Series[0] being these same objects.
            this.m_chartPositionsX.Series[0] = m_SerieX;
            this.m_chartPositionsY.Series[0] = m_SerieY;
            this.m_chartXYClusterView.Series[0] = m_SerieXY;
        }

        /// <summary>
        /// Update panels depending on graph selection 
        /// </summary>
        private void m_tabGraphSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Relabels the tabs, then puts the shared series back into the charts.
            UpdateTabSelection();
            UpdateGraph();
        }
        private void UpdateTabSelection()
        {
            // The selected page's caption is wrapped as ">> name <<" and the other page gets the
            // plain name; index 0 is the X and Y page, any other index the cluster page.
            if (m_tabGraphSelection.SelectedIndex == GRAPH_SIMPLE)
            {
                m_tabGraphSelection.TabPages[0].Text = string.Format(">> {0} <<", Properties.Resources.AcquisitionXandY);
                m_tabGraphSelection.TabPages[1].Text = Properties.Resources.AcquisitionXY;
            }
            else
            {
                m_tabGraphSelection.TabPages[0].Text = Properties.Resources.AcquisitionXandY;
                m_tabGraphSelection.TabPages[1].Text = string.Format(">> {0} <<", Properties.Resources.AcquisitionXY);
            }
            m_tabGraphSelection.TabPages[0].Update();
            m_tabGraphSelection.TabPages[1].Update();
        }

        /// <summary>
        /// Enable the Acquisition Tab
        /// </summary>
        /// <param name="bEnabled">true to enable</param>
        private void EnableAcquisitionPage(bool bEnabled)
        {
            // Called with the controller's measurement state on each state change; the zoom reset
            // and data-logger Run buttons are not affected.
            buttonRun.Enabled = bEnabled;
            buttonOneShot.Enabled = bEnabled;
            buttonAcquisitionSave.Enabled = bEnabled;
            buttonClear.Enabled = bEnabled;
        }

        /// <summary>
        /// start / stop acquisition
        /// </summary>
        private void buttonRun_Click(object sender, EventArgs e)
        {
            // The button text chooses the action: the dynamic-trigger resource text starts a run,
            // and any other text, such as the stop text set during a run, stops it.
            if (buttonRun.Text == Properties.Resources.LabelButtonDynamicTrigger)
            {
                // Start acquisition
                // Get the period and the number of points to display if button is dynamic trigger
                m_period = Convert.ToInt32(m_textBoxPeriod.Text);
                m_nbPoints = Convert.ToInt32(m_textBoxNbPoints.Text);
                // A count above BUFFER_CAPACITY_MAX is clamped in the text box and shown as a
                // warning, and no run starts. A count of 0 or less starts a run that the first
                // timer tick stops at once.
                if (m_nbPoints <= BUFFER_CAPACITY_MAX)
                {
                    StartDynamicAcquisition();
                }
                else
                {
                    m_textBoxNbPoints.Text = BUFFER_CAPACITY_MAX.ToString();
                    MessageBox.Show(Properties.Resources.MessageBufferCapacity,
                                    Properties.Resources.TitleWarningDialogBox,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                }
            }
            else
            {
                // Stop the acquisition
                StopDynamicAcquisition();
            }
        }
        private void buttonOneShot_Click(object sender, EventArgs e)
        {
            OneShot();
        }
        private void buttonOneShot_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the space character counts; focus is moved to the manual trigger button before
            // sampling, so the keypress is handled there.
            if (e.KeyChar == ' ')
            { 
                // Set focus on button
                buttonOneShot.Focus();
                OneShot();
            }
        }
        private void buttonReset_Click(object sender, EventArgs e)
        {
            // Restores the full view on the time axes of both time charts and on both axes of the
            // cluster chart.
            m_chartPositionsX.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
            m_chartPositionsY.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
            m_chartXYClusterView.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
            m_chartXYClusterView.ChartAreas[0].AxisY.ScaleView.ZoomReset(0);
        }
        /// <summary>
        /// Get the current position when the manual trigger is pressed
        /// </summary>
        private void OneShot()
        {
            // The first press after a clear or a dynamic run opens a manual session: index and
            // timestamps restart at 0 and the charts are emptied. Later presses append, so the
            // first sample is at time 0 and later ones carry the time of the most recent position
            // event.
            if ((m_bAcquisitionDynamicIsActivated == false) &&
                (m_bManualAcquisitionIsActived == false) )
            {
                m_chartPositionsX.ChartAreas[0].AxisX.Minimum = 0.0;
                m_chartPositionsY.ChartAreas[0].AxisX.Minimum = 0.0;
                m_indexPosition = 0;
                m_timeStampInSeconds = 0;       // Reset the start time 
                m_acquisitionStartTime = 0;     // Reset the start time
                ClearChart();
                m_bManualAcquisitionIsActived = true;
            }
            ManualAcquisition();
        }
        private void timerRefreshPositionsChart_Tick(object sender, EventArgs e)
        {
            // Once m_nbPoints samples have been copied the next tick ends the run; for example
            // with 1000 points the run stops on the first tick after m_indexPosition reaches 1000.
            if ((m_indexPosition >= 0) && (m_indexPosition < m_nbPoints))
            {
                DynamicAcquisition();
            }
            else
            {
                StopDynamicAcquisition();
            }
        }

        /// <summary>
        /// Start the acquisition - dynamic trigger
        /// </summary>
        public void StartDynamicAcquisition()
        {
            // Reset chart
            m_chartPositionsX.ChartAreas[0].AxisX.Minimum = 0.0;
            m_chartPositionsY.ChartAreas[0].AxisX.Minimum = 0.0;

            // Buffers and charts are emptied and redrawn before anything else, so a run never
            // shows points from the previous one.
            ResetBuffer();
            ClearChart();
            // Refresh
            refreshPositionsChart();

            // Desactivate my text box
            m_textBoxNbPoints.Enabled = false;
            // Locking both boxes keeps the point count and period fixed for the whole run;
            // StopDynamicAcquisition unlocks them again.
            m_textBoxPeriod.Enabled = false;
            // Desactivate One shot button
            buttonOneShot.Enabled = false;
            // Desactivate Save button
            buttonAcquisitionSave.Enabled = false;
            // Change text in the Start button
            buttonRun.Text = Properties.Resources.LabelButtonStop;

            // Initialize timestamp
            m_timeStampInSeconds = 0;
            // Zeroing m_acquisitionStartTime makes the next position event the time origin. The
            // period text then sets both the device polling interval and the timer interval, so
            // about one sample arrives per tick; a Windows Forms timer rejects intervals below 1,
            // so the text must parse to a positive integer.
            m_timeStampInMilliseconds = 0;
            // Reset the start time 
            m_acquisitionStartTime = 0;

            // Update LDS parameters
            m_delay = Convert.ToInt32(m_textBoxPeriod.Text);
            // Update LDS polling interval
            m_DeviceLDS.PollingInterval = m_delay;
            // Start timer for display
            timerRefreshPositionsChart.Interval = m_delay;

            // Update state
            m_bAcquisitionDynamicIsActivated = true;
            // The dynamic flag is raised only after the buffers, indexes and start time are reset,
            // so the first sample stored by DeviceLDS_PositionsChanged lands at index 0 with time
            // 0.
            m_bManualAcquisitionIsActived = false;

            // Start or activate this timer 
            if (timerRefreshPositionsChart.Enabled == false)
            {
                // ClearChart may already have restarted the timer, so it is started only if it is
                // not running.
                timerRefreshPositionsChart.Start();
            }
        }
        /// <summary>
        /// Stop the acquisition - dynamic trigger
        /// </summary>
        public void StopDynamicAcquisition()
        {
            // Update state
            m_bAcquisitionDynamicIsActivated = false;
            // Stop the timer
            if (timerRefreshPositionsChart.Enabled == true)
            {
                // The acquired data and m_indexPosition are kept, so the run can still be saved;
                // the device goes back to its configured polling interval.
                timerRefreshPositionsChart.Stop();
            }
            // Reset LDS polling interval
            m_DeviceLDS.PollingInterval = m_DeviceLDS.ConfigPollingInterval;
            // Change text in the Start button
            buttonRun.Text = Properties.Resources.LabelButtonDynamicTrigger;
            // Reactivate One shot button
            buttonOneShot.Enabled = true;
            // Reactivate Save button
            buttonAcquisitionSave.Enabled = true;
            // Activate text box
            m_textBoxNbPoints.Enabled = true;
            m_textBoxPeriod.Enabled = true;
        }

        /// <summary>
        /// Dynamic acquisition for LDS
        /// </summary>
        public void DynamicAcquisition()
        {
            // limitIndex is a snapshot of how many samples the event handler has written; only
            // samples below it and below m_nbPoints are copied. Example: producer at 7 and
            // consumer at 3 copies slots 3 to 6, plots four points and leaves m_indexPosition at
            // 7.
            int limitIndex = m_indexCurrentPosition;
            if (m_indexPosition < m_nbPoints)
            {
                while ((m_indexPosition < limitIndex) && (m_indexPosition < m_nbPoints))
                {
                    // Store data
                    m_aquiredPositions[m_indexPosition].X = m_currentPositions[m_indexPosition].X;
                    m_aquiredPositions[m_indexPosition].Y = m_currentPositions[m_indexPosition].Y;
                    m_acquiredTime[m_indexPosition] = m_timeStampArray[m_indexPosition];
                    AddPositionToChart(m_indexPosition);
                    refreshPositionsChart();
                    m_indexPosition++;
                }
            }
            else
            {
                // Reached when a tick arrives after the target count; the run is ended here as
                // well as in the timer handler.
                StopDynamicAcquisition();
            }
        }

        /// <summary>
        /// Manual acquisition 
        /// </summary>
        public void ManualAcquisition()
        {
            // Store positions
            if (m_indexPosition < BUFFER_CAPACITY_MAX)
            {
                // Store the current position with time
                m_aquiredPositions[m_indexPosition].X = m_currentPosition.X;
                // Stores the newest reported position, not one sampled at the moment of the press;
                // its time is the timestamp computed by the last position event in this manual
                // session.
                m_aquiredPositions[m_indexPosition].Y = m_currentPosition.Y;
                m_acquiredTime[m_indexPosition] = m_timeStampInSeconds;
                // Add to the graph
                AddPositionToChart(m_indexPosition);
                refreshPositionsChart();
                // Once 10000 samples are stored further presses only post a buffer-full message to
                // the status list and store nothing.
                m_indexPosition++;
            }
            else
            {
                ((IStatusContainer)m_formInterface).InsertTextInStatusListBox(Properties.Resources.MessageBufferFull);
            }
        }

        /// <summary>
        /// Refresh X, Y charts and XY cluster view charts
        /// </summary>
        private void AddPositionToChart(int index)
        {
            try
            {
                // add new point and draw X vs T chart
                if (index < BUFFER_CAPACITY_MAX)
                {
                    // The same index feeds all three series: X and Y against time, and Y against X
                    // in the cluster view. Any exception from the chart is shown in a message box
                    // instead of stopping the caller.
                    m_SerieX.Points.AddXY(m_acquiredTime[index], m_aquiredPositions[index].X);
                    m_SerieY.Points.AddXY(m_acquiredTime[index], m_aquiredPositions[index].Y);
                    m_SerieXY.Points.AddXY(m_aquiredPositions[index].X, m_aquiredPositions[index].Y);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(string.Format("AquisitionControl::AddPositionToChart exception {0}",e.Message));
            }
        }
        private void refreshPositionsChart()
        {
            try
            {
                // Update chart data
                m_chartPositionsX.ResetAutoValues();
                // ResetAutoValues lets the two time charts recompute their automatic axis ranges
                // for the new points; the cluster chart has fixed limits and only needs to be
                // invalidated.
                m_chartPositionsY.ResetAutoValues();

                // Refresh chart X , Y , XandY 
                m_chartPositionsX.Invalidate();
                m_chartPositionsY.Invalidate();
                m_chartXYClusterView.Invalidate();
            }
            catch (Exception)
            {
                // Window is closing, UI shutdown happens before thread ends
            }
        }

        private void buttonAcquisitionSave_Click(object sender, EventArgs e)
        {
            // Set parameters
            saveFileDlg.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
            // The initial directory follows CurrentFolder on every save, so the folder set by the
            // host wins over the folder last used in the dialog.
            saveFileDlg.FilterIndex = 0;
            saveFileDlg.InitialDirectory = m_currentFolder;
            // Display dialog 
            System.Windows.Forms.DialogResult saveFileDlgResult = saveFileDlg.ShowDialog();
            if (saveFileDlgResult == System.Windows.Forms.DialogResult.OK)
            {
                // Save in file
                SaveInFile(saveFileDlg.FileName);
            }
        }
        private void SaveInFile(string selectedPath)
        {
            // The file is rebuilt from scratch: a header with the acquisition kind, the current
            // date, the comment and the point count, then one tab-separated row of time, X and Y
            // per stored sample.
            string comment = string.Empty;

            // Path with filename
            m_pathData = selectedPath;

            // Deleting the file if it exists
            if (File.Exists(m_pathData))
            {
                // Deleting first and then creating means an existing file is replaced entirely,
                // never appended to.
                File.Delete(m_pathData);
            }

            using (FileStream fs = File.Create(m_pathData))
            {
                // General information : type of acquisition & date
                if (m_bManualAcquisitionIsActived)
                    AddText(fs, string.Format("{0}\r\n", Properties.Resources.AcquisitionManual) );                
                else
                    AddText(fs, string.Format("{0}\r\n", Properties.Resources.AcquisitionDynamic));
                // Dates and numbers are formatted with the current culture, so the decimal
                // separator in the file follows the machine settings.
                AddText(fs, (string.Format("{0}\r\n", System.DateTime.Now) ));

                // Comment
                if (textBoxComment.Text != string.Empty && textBoxComment.Text != Properties.Resources.CommentDefaultMessage)
                {
                    // The placeholder text put back by textBoxComment_Leave is not saved; an empty
                    // comment field is written instead.
                    comment = textBoxComment.Text;
                }
                AddText(fs, (string.Format(Properties.Resources.Comment + "\t{0}\r\n", comment)) );

                // nb of points
                AddText(fs, (string.Format(Properties.Resources.NbPoints + "\t{0}\r\n", m_indexPosition)) );

                // Only a dynamic run writes the period text and the low-pass filter period; a
                // manual session has no fixed period.
                if (m_bManualAcquisitionIsActived == false)
                {
                    // period
                    AddText(fs, (string.Format(Properties.Resources.Period + "\t{0}\r\n", m_textBoxPeriod.Text)) );
                    // Low pass filter frequency
                    AddText(fs, (string.Format(Properties.Resources.LowPassFilterMilliseconds + "\t{0}\r\n", m_lowPassFilterInMilliseconds)) );
                }

                // Header for X & Y 
                AddText(fs, "X \tY \r\n");
                // Data with time stamp 
                for (int idx = 0; idx < m_indexPosition; idx++)
                {
                    // Rows run from 0 to m_indexPosition - 1, the same count written in the
                    // header, so after a dynamic run only the samples actually plotted are saved.
                    AddText(fs, string.Format("{0} \t{1} \t{2} \r\n", m_acquiredTime[idx], m_aquiredPositions[idx].X, m_aquiredPositions[idx].Y));
                }

                // close
                fs.Close();
            }
        }
        private static void AddText(FileStream fs, string value)
        {
            byte[] info;
            // GetBytes returns the encoded text without the preamble, so no byte-order mark is
            // written even though the encoding is created with it enabled; each call writes its
            // string straight to the stream.
            System.Text.UTF8Encoding encodingUTF8 = new System.Text.UTF8Encoding(true);
            info = encodingUTF8.GetBytes(value);
            fs.Write(info, 0, info.Length);
        }

        /// <summary>
        /// Clear the acquired data
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            // Ends the manual session so the next manual press starts over at time 0; the stored
            // buffers and m_indexPosition are left as they are until then.
            m_bManualAcquisitionIsActived = false;
            ClearChart();
            refreshPositionsChart();
        }

        /// <summary>
        /// Clear the chart
        /// </summary>
        private void ClearChart()
        {
            try
            {
                // During a dynamic run the timer is paused so no tick adds points while the series
                // are being cleared, and it is restarted at the end.
                if (m_bAcquisitionDynamicIsActivated == true)
                {
                    if (timerRefreshPositionsChart.Enabled)
                    {
                        timerRefreshPositionsChart.Stop();
                    }
                }

                // Clear graph
                m_chartXYClusterView.Series[0].Points.Clear();
                m_chartPositionsX.Series[0].Points.Clear();
                m_chartPositionsY.Series[0].Points.Clear();

                if (m_bAcquisitionDynamicIsActivated == true)
                {
                    // Clear Buffers
                    if (m_indexPosition > 0)
                    {
                        // After a live clear the time axes restart near the newest time instead of
                        // at 0: with an axis maximum of 12.4 seconds the minimum becomes
                        // Math.Ceiling(11.4) = 12.
                        double minView = Math.Ceiling(m_chartPositionsX.ChartAreas[0].AxisX.Maximum - 1);
                        m_chartPositionsX.ChartAreas[0].AxisX.Minimum = minView;
                        m_chartPositionsY.ChartAreas[0].AxisX.Minimum = minView;
                    }
                    // Start timer again
                    if (timerRefreshPositionsChart.Enabled == false)
                    {
                        timerRefreshPositionsChart.Start();
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(string.Format("AcquisitionControl::ClearChart exception {0}",e.Message));
            }
        }

        /// <summary>
        /// Initial comment
        /// </summary>
        private void textBoxComment_Leave(object sender, EventArgs e)
        {
            // Leaving the comment box empty puts the placeholder text back.
            if (String.IsNullOrEmpty(textBoxComment.Text))
            {
                textBoxComment.Text = Properties.Resources.CommentDefaultMessage;
            }
        }
        private void textBoxComment_Enter(object sender, EventArgs e)
        {
            // Entering the box removes the placeholder so the user types into an empty field; any
            // other text is kept.
            if (textBoxComment.Text == Properties.Resources.CommentDefaultMessage)
            {
                textBoxComment.Text = string.Empty;
            }
        }

        /// <summary>
        /// Chart's cursor 
        /// </summary>
        private void m_chartPositionsX_SelectionRangeChanged(object sender, System.Windows.Forms.DataVisualization.Charting.CursorEventArgs e)
        {

        }
        private void m_chartPositionsY_SelectionRangeChanged(object sender, System.Windows.Forms.DataVisualization.Charting.CursorEventArgs e)
        {

        }

        #region XPS Data Logger

        /// <summary>
        /// Initialize XPS Data Logger
        /// </summary>
        private void InitializeXPSDataLogger()
        {
            // The flag starts as true, so when called from the constructor this always selects the
            // X and Y graph page.
            if (m_bXPSDataLoggerIsPossible == true)
            {
                // Initialize the trigger
                m_tabGraphSelection.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Changed the trigger
        /// </summary>
        private void comboBoxTriggerList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is stored for the next run and the message tells which file the chosen
            // trigger mode uses; immediate and start-on-trigger share one message.
            m_selectedTriggerXPS = comboBoxTriggerList.SelectedIndex;

            // update message
            switch (m_selectedTriggerXPS)
            {
                case XPS_START_IMMEDIATE_TRIGGER:
                case XPS_START_ON_EXTERNAL_TRIGGER:
                    labelXPSMessage.Text = "The acquired data will be stored in Gathering.dat file";
                    break;
                case XPS_SYNCHRONIZED_ON_EXTERNAL_TRIGGER:
                    labelXPSMessage.Text = "The acquired data will be stored in ExternalGathering.dat file";
                    break;
            }
        }

        /// <summary>
        /// Actions for acquisition on XPS 
        /// </summary>
        private void buttonRunXPS_Click(object sender, EventArgs e)
        {
            // The action depends on the literal button text: "Run" starts a new worker thread,
            // "STOP" stops the current run, and any other text does nothing. SetButtonTextMethod,
            // exposed as myDelegateButtonSet, is the member here that changes that text.
            if (buttonRunXPS.Text == "Run")
            {
                // Start thread
                m_threadAcquisitionXPS = new System.Threading.Thread(new System.Threading.ThreadStart(this.StartAcquisitionXPS));
                m_threadAcquisitionXPS.Start();
            }
            else
            {
                if (buttonRunXPS.Text == "STOP")
                {
                    // Stop acquisition
                    StopAcquisitionXPS();
                }
            }
        }
        public void StartAcquisitionXPS()
        {
            // Set parameters
            string nbPointsText = (string)this.Invoke(new Func<string>(() => textBoxNbPoints.Text));
            // This method runs on the worker thread, and Windows Forms controls may only be read
            // on the thread that created them, so both text boxes are read through Invoke.
            string periodText = (string)this.Invoke(new Func<string>(() => textBoxPeriod.Text));
            int nbPoints;
            double periodInMilliseconds;
            try
            {
                // Both values are parsed with the current culture, so "0,5" is a valid period
                // where the comma is the decimal separator; on a format error the message is shown
                // in labelXPSMessage and no run starts.
                nbPoints = Convert.ToInt32(nbPointsText, System.Globalization.CultureInfo.CurrentCulture.NumberFormat);
                periodInMilliseconds = Convert.ToDouble(periodText, System.Globalization.CultureInfo.CurrentCulture.NumberFormat);
            }
            catch (FormatException ex)
            {
                this.Invoke(myDelegateRefresh, new object[] { ex.Message });
                return;
            }
            // All settings are copied into a fresh XPSAcquisition object before AcquisitionXPS is
            // called on this same worker thread, which keeps the UI thread free while it runs.
            myThreadClassObject = new XPSAcquisition(this);
            myThreadClassObject.m_DeviceXPS = m_DeviceXPS;
            myThreadClassObject.m_nbPoints = nbPoints;
            myThreadClassObject.m_periodInMilliseconds = periodInMilliseconds;
            myThreadClassObject.m_selectedTriggerXPS = m_selectedTriggerXPS;
            myThreadClassObject.m_ExternalTriggerDigitalInputName = m_ExternalTriggerDigitalInputName;
            myThreadClassObject.m_AnalogInputNameX = m_AnalogInputNameX;
            myThreadClassObject.m_AnalogInputNameY = m_AnalogInputNameY;
            // Start acquisition
            myThreadClassObject.AcquisitionXPS();
        }
        public void StopAcquisitionXPS()
        {
            // Stopping goes through the most recent worker object; before any run has been started
            // there is nothing to stop.
            if (myThreadClassObject != null)
            {
                myThreadClassObject.StopAcquisitionXPS();
            }
        }
        public void AbortAcquisitionXPSThread()
        {
            // If thread is alive
            if (m_threadAcquisitionXPS != null)
            {
                // The field holds the thread created by the last Run press, so this acts on that
                // thread only and does nothing before the first run.
                m_threadAcquisitionXPS.Abort();
            }
        }

        #endregion

        #region Events to get the LDS positions
        /// <summary>
        /// Acquisites the current positions when a new value is set
        /// </summary>
        private void DeviceLDS_PositionsChanged(double[] newPosition)
        {
            // Current position
            m_currentPosition.X = newPosition[0];
            // Index 0 of the reported array is X and index 1 is Y; the array is expected to hold
            // at least two values.
            m_currentPosition.Y = newPosition[1];

            // Timestamps are computed only while a manual or dynamic session is active, so idle
            // events only update m_currentPosition.
            if ((m_bAcquisitionDynamicIsActivated == true) ||
                (m_bManualAcquisitionIsActived == true))
            {               
                // Manage timer
                QueryPerformanceCounter(out m_acquisitionCurrentTime);
                // First time : store as a started time
                if (m_acquisitionStartTime == 0)
                {
                    // A start time of 0 marks a new session: the first event after OneShot or
                    // StartDynamicAcquisition reset it becomes time 0 for the run.
                    m_acquisitionStartTime = m_acquisitionCurrentTime;
                }
                // The counter difference is divided by the counter frequency: with a frequency of
                // 10,000,000 and a difference of 2,500,000 this gives 0.25 s, or 250 ms.
                m_timeStampInSeconds = (m_acquisitionCurrentTime - m_acquisitionStartTime) / (double)m_PerformanceFrequency;
                // To get the relative time in millisec
                m_timeStampInMilliseconds = m_timeStampInSeconds * 1000;

                // Dynamic positions store 
                if ((m_bAcquisitionDynamicIsActivated == true) && (m_indexCurrentPosition < m_nbPoints))
                {
                    // Store positions into the buffer
                    m_timeStampArray[m_indexCurrentPosition] = m_timeStampInSeconds;
                    // In dynamic mode every event up to m_nbPoints is appended, even between timer
                    // ticks; samples beyond m_nbPoints are dropped, and DynamicAcquisition later
                    // copies them in order.
                    m_currentPositions[m_indexCurrentPosition].X = m_currentPosition.X;
                    m_currentPositions[m_indexCurrentPosition].Y = m_currentPosition.Y;
                    // Increment index
                    m_indexCurrentPosition++;
                }
            }
        }
        /// <summary>
        /// Updates UI if state of the controller changes
        /// </summary>
        private void DeviceLDS_ControllerStateChanged(string newError, int newState)
        {
            // The error text and state code are not used; the acquisition buttons simply follow
            // whether the controller reports it is in measurement.
            EnableAcquisitionPage(m_DeviceLDS.IsMeasurement());
        }

        #endregion


    }
}
