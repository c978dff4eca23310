/*
 * A user control that turns mouse movements over a square panel into jog commands for up to two
 * motion axes, and shows each axis position as a dot inside a zoomable window of the stage travel.
 * Devices are attached per axis through initializeInterface, which subscribes to their position
 * and limit events; those handlers convert controller units to panel pixels and move the dot. A
 * configured mouse gesture calls MoveModeStart, which clips the pointer to the panel and starts a
 * background thread that sends each shown axis the jog percentage computed from the pointer's
 * offset from the panel centre, pausing 100 ms between passes. The matching exit gesture clears
 * the shared mode flag, which ends the thread, and stops the devices. Zoom gestures halve or
 * double the visible fraction of the travel, and RefreshPanel rebuilds the window, moves the mouse
 * pointer to the centre and repaints.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Pelrevan.XPS.AppletFormInterface;
using Pelrevan.XPS.AppletFormHandler;
using System.Runtime.InteropServices;

namespace Pelrevan.XPS.AppletToolBox
{
    public partial class JoystickControl : UserControl
    {
        #region Members

        /// <summary>
        /// X and Y are the indices used by every per-axis array in the control, which is why those
        /// arrays hold MAX_AXES entries: index 0 for the horizontal axis, index 1 for the vertical
        /// one.
        /// </summary>
        public const int X = 0;
        public const int Y = 1;
        private long m_frequency;
        private const int MAX_AXES = 2;
        /// <summary>
        /// Pause between two passes of the jog thread; each pass also spends the time of its device
        /// commands, so the real period is at least this value.
        /// </summary>
        private const int TEMPO= 100;               //100ms
        /// <summary>
        /// Slope of the dead-zone sectors: a jog vector whose Y part is smaller than a quarter of
        /// its X part in absolute value is snapped to pure X, and the inverse, 4, gives the
        /// matching test that snaps to pure Y. The same slopes draw the dotted zone lines.
        /// </summary>
        private const double COEF_Av = 0.25;        // %u/%v
        private const double COEF_Au = 1 / COEF_Av;  // %v/%u

        private const int DEFAULT_POS_MIN  =-1;
        private const int DEFAULT_POS_MAX  = 1;
        private const int DEFAULT_POS_HOME = 0;

        /// <summary>
        /// Base dot size in pixels; UpdatePanelLimits multiplies it by the zoom level, so zoom
        /// level 3 gives a 15-pixel dot.
        /// </summary>
        private const int CURSOR_HEIGHT = 5;
        private const int CURSOR_WIDTH = 5;

        private const float LINE_WIDTH_REPERE = 2.0F;

        /// <summary>
        /// Half length of the ticks drawn by drawGrid when only one axis is shown, so each tick is
        /// 10 pixels long.
        /// </summary>
        private const int SCALE_LENGTH = 5;
		/// <summary>
		/// Number of divisions per axis: the grid spacing m_GRID_STEP and the controller scale
		/// m_currentScale are both a tenth of their length.
		/// </summary>
		private const int NB_DIV= 10;							// During initialization, Set the value of nb_div = 10

        private const string STR_FORMAT_DOUBLE = "F6";      // format for string conversion

        /// <summary>
        /// Zoom bounds used by ModifyMoveLimits: the visible fraction starts at PRECISION_MAX, 1
        /// (the whole travel), and each zoom-in divides it by ZOOM_STEP while it is still above
        /// PRECISION_MIN; from 1 the sixteenth halving gives about 0.0000153, still above the
        /// bound, so a seventeenth is allowed and further zoom-ins do nothing.
        /// </summary>
        private const double PRECISION_MIN = 0.00001;
        private const int ZOOM_STEP = 2;
        private const int ZOOM_LEVEL_MAX = 20;
        private const int PRECISION_MAX = 1;
        private const int WHEEL_DELTA = 120;
        /// <summary>
        /// Assigned through FormInterface; the catch handlers of the drawing helpers write their
        /// log entries through it.
        /// </summary>
        private IAppletBaseForm m_formInterface = null;
        /// <summary>
        /// Format for the jog percentages shown in labelMessage; each device position event
        /// replaces it with the format the device passes.
        /// </summary>
        private string m_strPrecisionFormat = "F6";

        /// <summary>
        /// One device per axis index; a null entry marks a hidden axis, and initializeInterface
        /// keeps m_bShowAxis in step with it.
        /// </summary>
        private IJoystickDeviceInterface[] m_Device = new IJoystickDeviceInterface[MAX_AXES];

        #region Joystick And Panel Current Position variables 

        //When position change occurs
        private bool m_isJoystickPositionMode = false;         // For Joystick jogging mode
        /// <summary>
        /// Re-entrancy flag: while RefreshPanel or RefreshPanelPositionJoystick runs, a call to
        /// RefreshPanelPositionJoystick returns without moving the dot.
        /// </summary>
        private bool m_isRefreshing = false;
        private bool m_alreadyLoaded = false;                  // Set to true when form is loaded

        //Thread for joystick mode
        private int m_joystickTempo = TEMPO;
        /// <summary>
        /// Created anew by each StartJoystickMode; it runs Joystick and ends by itself once
        /// m_isJoystickPositionMode is false.
        /// </summary>
        private Thread m_threadJoystickPosition = null;
    
        //Automatic zoom
        private int m_zoomPosition;

        // Joystick panel size
        private int[] m_MIN = new int[MAX_AXES];                 // Start pixel for positioning joystick -> 0
        private int[] m_MAX = new int[MAX_AXES];                 // End pixel for position joystick -> width or height
        private double[] m_LENGTH = new double[MAX_AXES];        // Number of pixels for joystick positioning -> (MAX-MIN)
        /// <summary>
        /// Both setup paths set these ratios to 1, so the resized dot keeps the base CURSOR sizes.
        /// </summary>
        private double[] m_RATIO = new double[MAX_AXES];         // For resizing
        /// <summary>
        /// Pixel spacing of the grid lines, a tenth of the panel length: 27 pixels for the
        /// 270-pixel designer panel.
        /// </summary>
        private double[] m_GRID_STEP = new double[MAX_AXES];     // For repere on joystick panel
    
        // Joystick Parameters
        private bool[] m_bShowAxis = new bool[MAX_AXES];

        // Mouse movement reference point
        private Point m_CENTERPoint;

        /// <summary>
        /// Pixel offsets that make the dotted zone lines of drawJoystickZones pass through the
        /// panel centre: on a 270 by 270 panel the centre is (135, 135) and both entries are
        /// (int)(135 × 0.25) = 33.
        /// </summary>
        private int[] m_Coef_B = new int[MAX_AXES];
        private Point m_LOCATION_Panel;
        private Point m_LOCATION_AmplitudeX;
        private Point m_LOCATION_AmplitudeY;

        // Computed limit position
        private double[] m_cursor = new double[] { 0.0, 0.0 };

        // Joystick Position point
        private double m_precisionPurcent;
        /// <summary>
        /// Panel point the mouse pointer was last sent to by SetMouseCursorToCenter.
        /// </summary>
        private Point m_lastPoint;

        /// <summary>
        /// Panel point of the release that ended jog mode; MoveModeStop copies it into m_cursor.
        /// </summary>
        private Point m_mousePositionEnd;
        /// <summary>
        /// Tip of the stick drawn by drawJoystick; it is put back to the centre when jog mode
        /// starts or stops, so the stick is drawn at rest.
        /// </summary>
        private Point m_mousePositionCurrent;

        // Rectangles drawn on joystick panel
        private Rectangle m_nextPositionRect;
        /// <summary>
        /// m_positionRect is the dot currently drawn and m_nextPositionRect is where the latest
        /// position event wants it; RefreshPanelPositionJoystick copies next into current and keeps
        /// the old bounds in m_positionRectPrevious so its repaint covers both.
        /// </summary>
        private Rectangle m_positionRect;
        private Rectangle m_positionRectPrevious;
        /// <summary>
        /// Bounds of the 12-pixel knob at the stick tip, rebuilt on each paint.
        /// </summary>
        private Rectangle m_joystickRect;

        // Joystick Mouse events
        MouseEventManager mouseEventManager;                    // Store joystick mouse events
        /// <summary>
        /// Kept so MoveModeStart and MoveModeStop can swap the enter and exit handlers of the same
        /// configuration.
        /// </summary>
        private MouseConfiguration m_mouseConfiguration;
        private bool[] m_negativeAxis = new bool[MAX_AXES];    // Used to invert axis jogging

        //delegate to record current position
        private event VoidHandler m_memorizeCurrentPosition;

        // Usaed to update jog mode (cursor, jog percentage, ...)
        private double[] m_currentJogValue = new double[MAX_AXES];      // Percent current value, -100 < value < 100
        private double[] m_currentJogMin   = new double[MAX_AXES];      // Percent min (default -100)
        private double[] m_currentJogMax   = new double[MAX_AXES];      // Percent max (default 100)

        #endregion

        #region Controller stage limits
        /// <summary>
        /// These hold the full travel reported by each device; the m_current* arrays below hold the
        /// zoomed window inside it, which RefreshPanel and the position conversion recompute.
        /// </summary>
        private double[] m_stageMinPosition    = new double[MAX_AXES];     // Controller min 
        private double[] m_stageMaxPosition    = new double[MAX_AXES];     // Controller max
        private double[] m_stageCenterPosition = new double[MAX_AXES];     // Controller center
        private double[] m_stageAmplitude      = new double[MAX_AXES];     // Total amplitude of controller
        #endregion

        #region Memory for each axis updated
        /// <summary>
        /// Last position reported for the axis; initializePanelPositionJoystick sets it to 0, and
        /// UpdatePanelLimits uses it to place the dot after a zoom.
        /// </summary>
        private double[] m_currentPosition     = new double[MAX_AXES];      // Current axis device position
        private double[] m_currentMinPosition   = new double[MAX_AXES];     // Current stage, min (based on precision current value)
        private double[] m_currentMaxPosition   = new double[MAX_AXES];     // Current stage, max
        private double[] m_currentCenterPosition = new double[MAX_AXES];    // Current stage, center
        private double[] m_currentAmplitude     = new double[MAX_AXES];     // Current stage, amplitude, based on precision
        private double[] m_currentScale         = new double[MAX_AXES];     // Current scale (amplitude/10), distance between jog ticks on panel

        private double[] m_cursorCurrentPosition = new double[MAX_AXES];     // Used to repaint axis, contain m_currentPosition value
        #endregion

        #region P/Invoke counter discipline
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool QueryPerformanceFrequency(out long lpFrequency);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool QueryPerformanceCounter(out long lpPerformanceCount);
        #endregion

        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// MouseEventManager is handed panelPositionJoystick, which exists only once
        /// InitializeComponent has run; no gesture is bound until LoadMouseConfiguration is called.
        /// </summary>
        public JoystickControl()
        {
            QueryPerformanceFrequency(out m_frequency);
            InitializeComponent();

            mouseEventManager = new MouseEventManager(panelPositionJoystick);
            ContextMenuStrip = new ContextMenuStrip();
        }

        #endregion

        #region Events

        /// <summary>
        /// Handlers added here are called by OnMemorizeCurrentPosition when the configured memorize
        /// gesture occurs; with no handlers the gesture has no effect.
        /// </summary>
        public event VoidHandler MemorizeCurrentPosition
        {
            add { m_memorizeCurrentPosition += value; }
            remove { m_memorizeCurrentPosition -= value; }
        }

        /// <summary>
        /// Handler for new travel limits from a device: the full range, its amplitude and its
        /// centre are recomputed for that axis, then RefreshPanel derives the zoomed window again
        /// from them. Example: limits -10 and 10 give amplitude 20 and centre 0.
        /// </summary>
        private void Device_LimitChanged(int axis, double newLeftEndOfRun, double newRightEndOfRun)
        {
            // update controller limits
            m_stageMinPosition[axis] = newLeftEndOfRun;
            m_stageMaxPosition[axis] = newRightEndOfRun;
            m_stageAmplitude[axis] = m_stageMaxPosition[axis] - m_stageMinPosition[axis];
            m_stageCenterPosition[axis] = m_stageMinPosition[axis] + (m_stageAmplitude[axis] / 2);

            // redraw the zone according to new limits
            RefreshPanel();
        }

        /// <summary>
        /// Handler for a position report from a device. The position is converted to pixels twice:
        /// once as a centre coordinate and once shifted by half the dot size to serve as the dot
        /// rectangle's corner. Both conversions pass bCenterPosition false, so a report does not
        /// slide the zoomed window.
        /// </summary>
        private void Device_PositionChanged(int axis, double newPosition, string strFormat)
        {
            m_strPrecisionFormat = strFormat;
            m_currentPosition[axis] = newPosition;
            // The next rectangle takes the current dot size, which UpdatePanelLimits sets from the
            // zoom level, before its corner is set below.
            m_nextPositionRect.Height = m_positionRect.Height;
            m_nextPositionRect.Width = m_positionRect.Width;
            int posRect;
            if (m_bShowAxis[axis])
            {
                m_cursorCurrentPosition[axis] = ControllerPositionToCursorPosition(axis, newPosition, false, false);
                // Example: on a 270-pixel panel with a window of -10 to 10 and a 5-pixel dot,
                // position 5 on X gives centre 202 and corner 200.
                posRect = ControllerPositionToCursorPosition(axis, newPosition, false, true);
            }
            else
            {
                // Axis not displayed, use position 0
                m_cursorCurrentPosition[axis] = ControllerPositionToCursorPosition(axis, 0, false, false);
                posRect = ControllerPositionToCursorPosition(axis, 0, false, true);
            }

            // Only the coordinate of the reporting axis changes; the other one stays as set by
            // that axis's last report.
            switch (axis)
            {
                case X:
                    m_nextPositionRect.X = posRect;
                    break;
                case Y:
                    m_nextPositionRect.Y = posRect;
                    break;
            }
            // don't check for position when mouse moving on joystick panel, method is already called in mouse move event
            if (!m_isJoystickPositionMode)
            {
                // In jog mode the jog thread's UI callback calls RefreshPanelPositionJoystick on
                // each pass, so a report there only stores the target rectangle.
                RefreshPanelPositionJoystick();
            }
        }
        #endregion
        #region Properties

        /// <summary>
        /// Write-only; the log calls in the drawing helpers' catch handlers go through the value
        /// set here.
        /// </summary>
        public IAppletBaseForm FormInterface
        {
            //process used with DLL
            set
            {
                m_formInterface = value;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Attaches a device to axis index 0 (X) or 1 (Y), or detaches the axis when dev is null.
        /// Handlers on a previously attached device are removed first so its events no longer reach
        /// this control, and the new device is told its axis index so its events carry that index
        /// back. Reading the travel limits here fills the stage arrays before
        /// initializePanelPositionJoystick copies them into the zoomed window.
        /// </summary>
        public void initializeInterface(int axis, IJoystickDeviceInterface dev)
        {
            // remove devices events
            if (m_Device[axis] != null)
            {
                // Removing through a new delegate instance works because delegates for the same
                // method on the same object compare equal.
                m_Device[axis].PositionChanged -= new ChangedPositionHandler(Device_PositionChanged);
                m_Device[axis].LimitChanged -= new ChangedLimitHandler(Device_LimitChanged);
            }
            //get the selected axis
            m_Device[axis] = dev;

            // initialize device Events
            if (m_Device[axis] != null)
            {
                m_Device[axis].Axis = axis;
                m_Device[axis].PositionChanged += new ChangedPositionHandler(Device_PositionChanged);
                m_Device[axis].LimitChanged += new ChangedLimitHandler(Device_LimitChanged);
            }

            if (m_Device[axis] != null)
            {
                m_bShowAxis[axis] = true;

                // Stage limits
                m_stageMinPosition[axis] = m_Device[axis].GetLeftEndOfRun();
                m_stageMaxPosition[axis] = m_Device[axis].GetRightEndOfRun();
                m_stageAmplitude[axis] = m_stageMaxPosition[axis] - m_stageMinPosition[axis];
                m_stageCenterPosition[axis] = m_stageMinPosition[axis] + (m_stageAmplitude[axis] / 2);
            }
            else
            {
                m_bShowAxis[axis] = false;
            }
            
            //initialize 
            initializePanelPositionJoystick();

            // initializePanelPositionJoystick has just reset zoom, jog values and positions of
            // both axes, not only the one passed in. Before the control is loaded,
            // JoystickControl_Load performs the first RefreshPanel instead.
            if (m_alreadyLoaded)
            {
                RefreshPanel();
            }
        }

        /// <summary>
        /// Derives the panel geometry from the panel's current size and puts both axes back to an
        /// unzoomed, centred state: the visible window equals the full stage travel, jog values are
        /// zero and the cursor positions sit at the panel centre. For the 270 by 270 designer panel
        /// the lengths are 270, the grid step 27 and the centre (135, 135).
        /// </summary>
        private void initializePanelPositionJoystick()
        {
            // position joystick panel
            m_LOCATION_Panel = panelPositionJoystick.Location;

            //calculation of LENGTH based on MIN MAX
            m_MIN[0] = 0;                                                  //in pixel the start location of the joystick window for x-axis
            m_MIN[1] = 0;                                                  //in pixel the start location of the joystick window for y-axis
            m_MAX[0] = panelPositionJoystick.Size.Width;                    // in pixel the end location of the joystick window for x-axis
            m_MAX[1] = panelPositionJoystick.Size.Height;                   // in pixel the end location of the joystick window for y-axis
            m_LENGTH[0] = m_MAX[0] - m_MIN[0];                              // in pixel for the length of joystick window
            m_LENGTH[1] = m_MAX[1] - m_MIN[1];                              // in pixel for the length of joystick window  

            //initialize ration
            m_RATIO[X] = 1;
            m_RATIO[Y] = 1;

            //initialize Step
            m_GRID_STEP[0] = m_LENGTH[0] / NB_DIV;
            m_GRID_STEP[1] = m_LENGTH[1] / NB_DIV;

            // Initialize center point
            m_CENTERPoint.X = m_MIN[X] + (int)(m_LENGTH[X] / 2);
            m_CENTERPoint.Y = m_MIN[Y] + (int)(m_LENGTH[Y] / 2);
            m_mousePositionCurrent.X = m_CENTERPoint.X;
            m_mousePositionCurrent.Y = m_CENTERPoint.Y;

            //For calculation 
            m_Coef_B[Y] = (int)(COEF_Av * m_CENTERPoint.X);
            m_Coef_B[X] = (int)(m_CENTERPoint.Y / COEF_Au);

            // initialize precision
            m_zoomPosition = PRECISION_MAX;
            //set progressbar value
            double precision = 0.0F;
            // The sensibility bar starts at 0 %, meaning no zoom; RefreshPanel later shows 100
            // minus the visible fraction in percent.
            progressBarSensibility.Value = (int)precision;
            toolTipSensibility.SetToolTip(progressBarSensibility, precision.ToString("F2") + "%");
            // A visible fraction of 1 shows the whole stage travel; zooming in divides it.
            m_precisionPurcent = PRECISION_MAX;

            for (int i = 0; i < MAX_AXES; i++)
            {
                // Used to update Controller position continuously
                m_currentJogValue[i] = 0;
                m_currentJogMin[i] = -100;
                m_currentJogMax[i] = 100;

                // stage current limits
                m_currentPosition[i] = 0;
                // The window starts as the whole travel, and m_currentScale is one tenth of it,
                // the controller distance between two grid lines: a travel of 20 gives 2 per
                // division.
                m_currentMinPosition[i] = m_stageMinPosition[i];
                m_currentMaxPosition[i] = m_stageMaxPosition[i];
                m_currentCenterPosition[i] = m_stageCenterPosition[i];
                m_currentAmplitude[i] = m_stageAmplitude[i];
                m_currentScale[i] = m_stageAmplitude[i] / NB_DIV;

                // Cursor position
                if (i == Y)
                {
                    m_cursorCurrentPosition[i] = m_CENTERPoint.Y;
                }
                else
                {
                    m_cursorCurrentPosition[i] = m_CENTERPoint.X;
                }
                m_cursor[i] = m_cursorCurrentPosition[i];
            }
       }

        /// <summary>
        /// Swaps the enter and exit gesture handlers. With jogging true the enter gesture is
        /// detached and the exit gesture attached, so the enter gesture cannot start a second jog
        /// thread while one runs; with jogging false the reverse happens. A gesture whose button or
        /// event is not specified is left unbound.
        /// </summary>
        private void AddRemoveEnterExitPositionJoystick(MouseConfiguration mouseConfiguration, bool jogging)
        {
            // Joystick position
            if (mouseConfiguration.EnterPositionJoystick.MouseButtonSpecified && mouseConfiguration.EnterPositionJoystick.MouseEventSpecified)
            {
                if (jogging)
                {
                    mouseEventManager.MouseEvents[MouseEventManager.ConvertToMouseButtons(mouseConfiguration.EnterPositionJoystick.MouseButton)]
                        [mouseConfiguration.EnterPositionJoystick.MouseEvent] -= MoveModeStart;
                }
                else
                {
                    mouseEventManager.MouseEvents[MouseEventManager.ConvertToMouseButtons(mouseConfiguration.EnterPositionJoystick.MouseButton)]
                        [mouseConfiguration.EnterPositionJoystick.MouseEvent] += MoveModeStart;
                }
            }

            if (mouseConfiguration.ExitPositionJoystick.MouseButtonSpecified && mouseConfiguration.ExitPositionJoystick.MouseEventSpecified)
            {
                if (jogging)
                {
                    mouseEventManager.MouseEvents[MouseEventManager.ConvertToMouseButtons(mouseConfiguration.ExitPositionJoystick.MouseButton)]
                        [mouseConfiguration.ExitPositionJoystick.MouseEvent] += MoveModeStop;
                }
                else
                {
                    mouseEventManager.MouseEvents[MouseEventManager.ConvertToMouseButtons(mouseConfiguration.ExitPositionJoystick.MouseButton)]
                        [mouseConfiguration.ExitPositionJoystick.MouseEvent] -= MoveModeStop;
                }
            }
        }
        /// <summary>
        /// Replaces all gesture bindings: existing handlers are cleared first, so loading a
        /// configuration twice does not bind a handler twice. The enter and exit pair is bound
        /// according to the current mode, so loading while jogging binds only the exit gesture.
        /// </summary>
        public void LoadMouseConfiguration(MouseConfiguration mouseConfiguration)
        {
            mouseEventManager.ClearMouseEvents();
            m_mouseConfiguration = mouseConfiguration;
            AddRemoveEnterExitPositionJoystick(m_mouseConfiguration, m_isJoystickPositionMode);

            // Each optional gesture is bound only when both its button and its event are
            // specified.
            if (mouseConfiguration.SelectXaxis.MouseButtonSpecified && mouseConfiguration.SelectXaxis.MouseEventSpecified)
            {
                mouseEventManager.MouseEvents[MouseEventManager.ConvertToMouseButtons(mouseConfiguration.SelectXaxis.MouseButton)]
                    [mouseConfiguration.SelectXaxis.MouseEvent] += SelectXAxis;
            }
            if (mouseConfiguration.SelectYaxis.MouseButtonSpecified && mouseConfiguration.SelectYaxis.MouseEventSpecified)
            {
                mouseEventManager.MouseEvents[MouseEventManager.ConvertToMouseButtons(mouseConfiguration.SelectYaxis.MouseButton)]
                    [mouseConfiguration.SelectYaxis.MouseEvent] += SelectYAxis;
            }
            if (mouseConfiguration.IncreaseSensibility.MouseButtonSpecified && mouseConfiguration.IncreaseSensibility.MouseEventSpecified)
            {
                mouseEventManager.MouseEvents[MouseEventManager.ConvertToMouseButtons(mouseConfiguration.IncreaseSensibility.MouseButton)]
                    [mouseConfiguration.IncreaseSensibility.MouseEvent] += IncreaseSensibility;
            }
            if (mouseConfiguration.DecreaseSensibility.MouseButtonSpecified && mouseConfiguration.DecreaseSensibility.MouseEventSpecified)
            {
                mouseEventManager.MouseEvents[MouseEventManager.ConvertToMouseButtons(mouseConfiguration.DecreaseSensibility.MouseButton)]
                    [mouseConfiguration.DecreaseSensibility.MouseEvent] += DecreaseSensibility;
            }
            // Add memorize current position on device
            if (mouseConfiguration.MemorizeCurrentPosition.MouseButtonSpecified && mouseConfiguration.MemorizeCurrentPosition.MouseEventSpecified)
            {
                mouseEventManager.MouseEvents[MouseEventManager.ConvertToMouseButtons(mouseConfiguration.MemorizeCurrentPosition.MouseButton)]
                    [mouseConfiguration.MemorizeCurrentPosition.MouseEvent] += OnMemorizeCurrentPosition;
            }
        }
        #endregion
        #region Private methods

        /// <summary>
        /// Draws the dotted divisions: nine lines at multiples of m_GRID_STEP, every 27 pixels on a
        /// 270-pixel panel. With both axes shown they cross the whole panel as a grid; with only
        /// one axis shown they shrink to ticks of twice SCALE_LENGTH across that axis's centre
        /// line. Nothing is drawn when no axis is shown.
        /// </summary>
        private void drawGrid(PaintEventArgs e)
        {
            // draw in order to have separation on joystick zone
            Pen p = new Pen(Brushes.LightGray);
            p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            if (m_bShowAxis[X])
            {
                if (!m_bShowAxis[Y])
                {
                    for (int i = 1; i < NB_DIV; i++)
                    {
                        e.Graphics.DrawLine(p, (float)(m_GRID_STEP[X] * i), m_CENTERPoint.Y + SCALE_LENGTH, (float)(m_GRID_STEP[X] * i), m_CENTERPoint.Y - SCALE_LENGTH);
                    }
                }
                else
                {
                    for (int i = 1; i < NB_DIV; i++)
                    {
                        e.Graphics.DrawLine(p, (float)(m_GRID_STEP[X] * i), m_MIN[Y], (float)(m_GRID_STEP[X] * i), m_MAX[Y]);
                    }
                }
            }
            if (m_bShowAxis[Y])
            {
                if (!m_bShowAxis[X])
                {
                    for (int j = 1; j < NB_DIV; j++)
                    {
                        e.Graphics.DrawLine(p, m_CENTERPoint.X - SCALE_LENGTH, (float)(m_GRID_STEP[Y] * j), m_CENTERPoint.X + SCALE_LENGTH, (float)(m_GRID_STEP[Y] * j));
                    }
                }
                else
                {
                    for (int j = 1; j < NB_DIV; j++)
                    {
                        e.Graphics.DrawLine(p, m_MIN[X], (float)(m_GRID_STEP[Y] * j), m_MAX[X], (float)(m_GRID_STEP[Y] * j));
                    }
                }
            }
            p.Dispose();
        }

        /******************************************************/
        /**Draw repere of joystick panel (X axis, Y axis or both)***/
        /******************************************************/
        private void drawRepere(PaintEventArgs e)
        {
            try
            {
                Pen p = new Pen(Brushes.LightGray);
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                p.Width = LINE_WIDTH_REPERE;
       
                // With both axes shown, two solid 2-pixel lines cross at the panel centre.
                if (m_bShowAxis[Y] && m_bShowAxis[X])
                {
                    e.Graphics.DrawLine(p, m_MIN[X], m_CENTERPoint.Y , m_MAX[X], m_CENTERPoint.Y );
                    e.Graphics.DrawLine(p, m_CENTERPoint.X, m_MIN[Y], m_CENTERPoint.X, m_MAX[Y]);
                }
                else if (!m_bShowAxis[X])
                {
                    e.Graphics.DrawLine(p, m_MIN[Y], m_CENTERPoint.Y - SCALE_LENGTH, m_MAX[Y], m_CENTERPoint.Y + SCALE_LENGTH);
				}
				else if( !m_bShowAxis[ Y] )
				{
					e.Graphics.DrawLine( p, m_CENTERPoint.X - SCALE_LENGTH, m_MIN[X], m_CENTERPoint.X + SCALE_LENGTH, m_MAX[X]);
                }
                p.Dispose();
            }
            catch (OverflowException)
            {
                m_formInterface.ConexLog.Error(m_formInterface.LogSource, "Over flow exception occured when drawing repere.");
            }
			catch(NullReferenceException) 
			{
                m_formInterface.ConexLog.Error(m_formInterface.LogSource, "Null Reference exception occured when drawing repere.");
            }
        }

        /*************************************************************************/
        /**Draw current position on panel joystick according to current position **/
        /*************************************************************************/
        private void drawCurrentPosition(PaintEventArgs e)
        {
            try
            {
                SolidBrush MyBrush = new SolidBrush(Color.Black);
                // The dot is the ellipse inscribed in m_positionRect, whose size UpdatePanelLimits
                // sets to 5 pixels times the zoom level.
                e.Graphics.FillEllipse(MyBrush, m_positionRect);
            }
            catch (OverflowException)
            {
                m_formInterface.ConexLog.Error(m_formInterface.LogSource, "Over flow exception occured when drawing current position.");
            }
        }

        /**********************************************/
        /**Draw zones for preventing device collision *
        /*********************************************/
		private void drawJoystickZones(PaintEventArgs e) 
		{
			Pen p = new Pen( Brushes.LightGray) ;

			p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

			// The four dotted lines all pass through the panel centre, two with slope ±0.25 and
			// two with slope ±4. Example on a 270-pixel panel: the first runs from (0, 102) to
			// (270, 169), since 135 − 33 = 102 and (int)(0.25 × 270) + 102 = 169.
			int CP_Y_p =(int)(m_CENTERPoint.X + m_Coef_B[X]);
			int CP_Y_m =(int)(m_CENTERPoint.X - m_Coef_B[X]);
			int CP_X_p =(int)(m_CENTERPoint.Y + m_Coef_B[Y]);
			int CP_X_m =(int)(m_CENTERPoint.Y - m_Coef_B[Y]);

			// The zone lines are drawn only when both axes are shown.
			if (m_bShowAxis[Y] && m_bShowAxis[X])
			{
				e.Graphics.DrawLine( p, m_MIN[X],(int) ( COEF_Av * m_MIN[X]) + CP_X_m ,m_MAX[X] , (int)( COEF_Av * m_MAX[X]) + CP_X_m);
				e.Graphics.DrawLine( p, m_MIN[X] ,(int)( - 0.25 * m_MIN[X]) + CP_X_p , m_MAX[X] ,(int)( - 0.25 * m_MAX[X]) + CP_X_p);
				e.Graphics.DrawLine( p,(int)( m_MIN[Y] / COEF_Au) + CP_Y_m, m_MIN[Y] ,(int)( m_MAX[Y] / COEF_Au) + CP_Y_m , m_MAX[Y]);
				e.Graphics.DrawLine( p,(int)( m_MIN[Y] / -COEF_Au) + CP_Y_p, m_MIN[Y] ,(int)( m_MAX[Y] / -COEF_Au) + CP_Y_p , m_MAX[Y]);
			}
			p.Dispose();
		}

        /***********************************************************************************/
        /**Draw line from center point to current cursor position, aka where mouse cursor is*
        /**********************************************************************************/
        private void drawJoystick(PaintEventArgs e)
        {
            // The stick is a 3-pixel line from the centre to m_mousePositionCurrent, with a
            // 12-pixel knob centred on its tip by the offset of 6 on each side; at rest both ends
            // coincide and only the knob shows.
            Pen p = new Pen(Brushes.Black);
            p.Width = 3;
            p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            SolidBrush MyBrush = new SolidBrush(Color.Black);
          
            e.Graphics.DrawLine(p, m_CENTERPoint.X , m_CENTERPoint.Y, m_mousePositionCurrent.X, m_mousePositionCurrent.Y);
            m_joystickRect.X = m_mousePositionCurrent.X - 6;
            m_joystickRect.Y = m_mousePositionCurrent.Y - 6;
            m_joystickRect.Height = 12;
            m_joystickRect.Width = 12;
           
            e.Graphics.FillEllipse(MyBrush , m_joystickRect);
            p.Dispose();
        }

        /// <summary>
        /// Called when panel is resized by user
        /// </summary>
        private void resizePanelMouseMove()
        {
            // Recomputes the geometry of initializePanelPositionJoystick for the new panel size
            // and parks the dot at the centre with the base 5-pixel size. The zoomed window goes
            // back to the full stage travel while m_precisionPurcent and m_zoomPosition keep their
            // values, so the next RefreshPanel narrows the window again.
            m_MIN[1] = 0;
            m_MIN[0] = 0;
            m_MAX[1] = panelPositionJoystick.Size.Height;
            m_MAX[0] = panelPositionJoystick.Size.Width;

            m_LENGTH[1] = m_MAX[1] - m_MIN[1];
            m_LENGTH[0] = m_MAX[0] - m_MIN[0];

            //initialize ration
            m_RATIO[1] = 1;
            m_RATIO[0] = 1;

            //initialize Step
            m_GRID_STEP[1] = m_LENGTH[1] / NB_DIV;
            m_GRID_STEP[0] = m_LENGTH[0] / NB_DIV;

            // Initialize center point
            m_CENTERPoint.X = m_MIN[X] + (int)(m_LENGTH[X] / 2);
            m_CENTERPoint.Y = m_MIN[Y] + (int)(m_LENGTH[Y] / 2);
            m_mousePositionCurrent.X = m_CENTERPoint.X;
            m_mousePositionCurrent.Y = m_CENTERPoint.Y;

            //For calculation 
            m_Coef_B[Y] = (int)(COEF_Av * m_CENTERPoint.X);
            m_Coef_B[X] = (int)(m_CENTERPoint.Y / COEF_Au);

            m_cursorCurrentPosition[X] = m_CENTERPoint.X;
			m_cursorCurrentPosition[Y] = m_CENTERPoint.Y;

            // Update cursor position according to resizing
            m_positionRect.X = (int)(m_cursorCurrentPosition[X] - ((double)m_positionRect.Width / 2.0));
            m_positionRect.Y =(int)(m_cursorCurrentPosition[Y] - ((double)m_positionRect.Height / 2.0));
            m_positionRect.Height = (int)(CURSOR_HEIGHT * m_RATIO[Y]);
            m_positionRect.Width = (int)(CURSOR_WIDTH * m_RATIO[X]);
            m_nextPositionRect = m_positionRect;

            for (int i = 0; i < MAX_AXES; i++)
            {
                // Stage current limits
                m_currentMinPosition[i] = m_stageMinPosition[i];
                m_currentMaxPosition[i] = m_stageMaxPosition[i];
                // UpdateAmplitude recomputes centre, amplitude and grid scale from the reset
                // limits.
                UpdateAmplitude(ref m_currentMinPosition[i], ref m_currentMaxPosition[i], ref m_currentCenterPosition[i], ref m_currentAmplitude[i], ref m_currentScale[i]);
            }
        }

        /********************************************************/
        //Conversion from Controller unit to cursor joystick panel
        //The position relative position of ControllerPosition from the min position is used to calculate the position in cursor. 
        //This relative position should be similar on range of (0-> MAX) and range of (MIN-> 0)
        /********************************************************/
        private int ControllerPositionToCursorPosition(int axis, double ControllerPosition, bool bCenterPosition, bool bRectangleCoord)
        {
            // Maps a controller position linearly onto the pixels of the current window; positions
            // outside the stage limits return 0. X is measured rightwards from the window minimum,
            // Y downwards from the window maximum so larger positions appear higher. Example:
            // window -10 to 10 on 270 pixels, position 5 gives X = 202 and Y = 67. With
            // bRectangleCoord half the dot size is subtracted to give the rectangle corner.
            int cursorPos = 0;

            if (ControllerPosition >= m_stageMinPosition[axis] && ControllerPosition <= m_stageMaxPosition[axis])
            {

                // With bCenterPosition, a position on or beyond the window's edges slides the
                // window, keeping its amplitude, so the position becomes its centre; the window is
                // then pushed back inside the stage limits. Example: window -2.5 to 2.5, position
                // 9, stage -10 to 10: the window becomes 6.5 to 11.5, then shifts down by 1.5 to 5
                // to 10.
                if (bCenterPosition) 
                {
                    // set center position
                    //change the position center point if the position exceed the current limits.
                    if(ControllerPosition <= m_currentMinPosition[axis] || ControllerPosition >= m_currentMaxPosition[axis])
                    {
                       //Save current amplitude
                        double amp = m_currentAmplitude[axis] / 2;

                        //Set Min Max according to current position and last amplitude
                        m_currentMinPosition[axis] = ControllerPosition - amp;
                        m_currentMaxPosition[axis] = ControllerPosition + amp;

                        // Check limits
                        if (m_currentMinPosition[axis] < m_stageMinPosition[axis])
                        {
                            // compute new max
                            m_currentMaxPosition[axis] += m_stageMinPosition[axis] - m_currentMinPosition[axis];
                            // keep min to device min
                            m_currentMinPosition[axis] = m_stageMinPosition[axis];
                        }
                        if (m_currentMaxPosition[axis] > m_stageMaxPosition[axis])
                        {
                            // Compute new min
                            m_currentMinPosition[axis] -= m_currentMaxPosition[axis] - m_stageMaxPosition[axis];
                            // Keep max to device max
                            m_currentMaxPosition[axis] = m_stageMaxPosition[axis];
                        }

                        // Centre, amplitude and scale are recomputed for the slid window before
                        // the pixel conversion below uses it.
                        UpdateAmplitude(ref m_currentMinPosition[axis], ref m_currentMaxPosition[axis], ref m_currentCenterPosition[axis], ref m_currentAmplitude[axis], ref m_currentScale[axis]);
                    }
                }
                    switch (axis)
                    {
                        case X:
                            cursorPos = (int)(m_MIN[axis] + Math.Abs(ControllerPosition - m_currentMinPosition[axis]) *
                                              (m_MAX[axis] - m_MIN[axis]) / (m_currentMaxPosition[axis] - m_currentMinPosition[axis]));
                            if (bRectangleCoord)
                            {
                                cursorPos -= (int)(m_positionRect.Width / 2.0);
                            }
                            break;
                        case Y:
                            cursorPos = (int)(m_MIN[axis] + Math.Abs(m_currentMaxPosition[axis] - ControllerPosition) * 
                                              (m_MAX[axis] - m_MIN[axis]) / (m_currentMaxPosition[axis] - m_currentMinPosition[axis]));
                            if (bRectangleCoord)
                            {
                                cursorPos -= (int)(m_positionRect.Height / 2.0);
                            }
                            break;
                    }
            }
            return cursorPos;
        }

        /******************************************************************************/
        //Convert cursor unit to controller unit
        //The cursor relative position form the start is used to calculate the equivalant controller position in relative.
        //This relative position in controller position should be similar on range of (0-> MAX) and range of (MIN-> 0)
        /*****************************************************************************/
        private double CursorPositionToControllerPosition(int Type, double CursorPosition)
        {
            double position = 0;
            switch (Type)
            {
                case X:
                    if (CursorPosition > m_MIN[X] && CursorPosition < m_MAX[X])
                    {
                        position = m_currentMinPosition[X] + ((CursorPosition - m_MIN[X]) *
                                                              (m_currentMaxPosition[X] - m_currentMinPosition[X]) / (m_MAX[X] - m_MIN[X]));
                    }
                    else if (CursorPosition <= m_MIN[X])
                    {
                        position = m_currentMinPosition[X];
                    }
                    else
                    {
                        position = m_currentMaxPosition[X];
                    }
                    break;
                case Y:
                    if (CursorPosition >= m_MIN[Y] && CursorPosition <= m_MAX[Y])
                    {
                        position = m_currentMinPosition[Y] + ((m_MAX[Y] - CursorPosition) *
                                                              (m_currentMaxPosition[Y] - m_currentMinPosition[Y]) / (m_MAX[Y] - m_MIN[Y]));
                    }
                    else if (CursorPosition <= m_MIN[Y])
                    {
                        position = m_currentMaxPosition[Y];
                    }
                    else
                    {
                        position = m_currentMinPosition[Y];
                    }
                    break;
            }
            return (position);
        }

        /*************************************************************************************/
        // Conversion from DoubleSpinBox position to cursor position inside joystick panel 
        //DSBPosition SpinBox position from -100% to 100%
        /*************************************************************************************/
        private int PercentageToCursorPosition(int axis, double dPercentageValue, bool bCenterPosition, bool bRectangleCoord)
        {
            int ret = 0;
            double OldValue = 0;

            if (dPercentageValue >= -100 && dPercentageValue <= 100)
            {
                OldValue = dPercentageValue / 100;

                OldValue = Math.Pow(OldValue, 1.0 / 3.0);

                switch (axis)
                {
                    case X:
                        ret = (int)(((m_MAX[axis] - m_MIN[axis]) / 2.0) * OldValue) - m_MAX[axis];
                        break;
                    case Y:
                        ret = (int)(((m_MAX[axis] - m_MIN[axis]) / 2.0) * OldValue) + m_MIN[axis];
                        break;
                }
            }
            return ret;
        }

        /*********************************/
        //  COMPUTE PERCENTAGE VALUE
        /********* ************************/
        private double CursorPositionToPercentage(int Type, double CursorMousePosition)
        {
            // Turns a pixel coordinate into a jog percentage from -100 to 100. The pixel is first
            // mapped linearly to -1..1 (left or bottom edge -1, right or top edge 1, clamped
            // outside the panel), then cubed so small offsets near the centre give fine speeds.
            // Example on a 270-pixel panel: X = 189 gives 0.4, cubed 0.064, so 6.4 %; Y = 81 also
            // gives 0.4 because Y is flipped.
            double dNewValue = 0;
            switch (Type)
            {
                case X:
                    if (CursorMousePosition >= m_MIN[X] && CursorMousePosition <= m_MAX[X])
                    {
                        dNewValue = CursorMousePosition * (2.0 / (m_MAX[X] - m_MIN[X])) - 1.0;
                    }
                    else if (CursorMousePosition < m_MIN[X])
                    {
                        dNewValue = -1;
                    }
                    else if (CursorMousePosition > m_MAX[X])
                    {
                        dNewValue = 1;
                    }
                    break;
                case Y:
                    if (CursorMousePosition >= m_MIN[Y] && CursorMousePosition <= m_MAX[Y])
                    {
                        dNewValue = CursorMousePosition * (2.0 / (m_MIN[Y] - m_MAX[Y])) + 1.0;
                    }
                    else if (CursorMousePosition < m_MIN[Y])
                    {
                        dNewValue = 1;
                    }
                    else if (CursorMousePosition > m_MAX[Y])
                    {
                        dNewValue = -1;
                    }
                    break;
            }
            // Cubing keeps the sign, since Math.Pow with an odd whole exponent returns a negative
            // result for a negative base.
            dNewValue = Math.Pow(dNewValue, 3.0) * 100.00;

            // The inversion set by SetParameters is applied after cubing, so it flips only the
            // direction.
            if (m_negativeAxis[Type])
            {
                dNewValue = dNewValue * -1;
            }
            return dNewValue;
        }

        /// <summary>
        /// Update current device limit according to selected precision.
        /// Is used to zoom on device limits.
        /// </summary>
        private void UpdatePanelLimits()
        {
            // Recomputes each shown axis's window as the middle m_precisionPurcent fraction of the
            // stage travel around the stage centre, and sizes the dot to 5 pixels times
            // m_zoomPosition. Example: stage -10 to 10 and fraction 0.25 give a margin of (20 − 5)
            // / 2 = 7.5 and a window of -2.5 to 2.5. The dot is then placed from m_currentPosition
            // with sliding allowed, so a position at or beyond the new edges moves the window to
            // it. old starts from the current corner, so a hidden axis keeps its coordinate.
            int[] old = new int[MAX_AXES];
            old[X] = m_positionRect.X;
            old[Y] = m_positionRect.Y;
            m_positionRect.Height = CURSOR_HEIGHT * m_zoomPosition;
            m_positionRect.Width = CURSOR_WIDTH * m_zoomPosition;

            for (int i = 0; i < MAX_AXES; i++)
            {
                if (m_bShowAxis[i])
                {
                     //recalculate the MIN and MAX from the center point
                    double distanceAfterPrecision = (m_stageAmplitude[i] - ((m_stageMaxPosition[i] - m_stageMinPosition[i])
                                                           * m_precisionPurcent)) / 2;

                    double NEW_UMIN = m_stageMinPosition[i] + distanceAfterPrecision;
                    double NEW_UMAX = m_stageMaxPosition[i] - distanceAfterPrecision;

                    // The new window is applied only while it lies within the stage limits, which
                    // holds for a fraction of at most 1 on a positive travel.
                    if (NEW_UMIN >= m_stageMinPosition[i] && NEW_UMAX <= m_stageMaxPosition[i])
                    {
                        m_currentMinPosition[i] = NEW_UMIN;
                        m_currentMaxPosition[i] = NEW_UMAX;

                        UpdateAmplitude(ref m_currentMinPosition[i], ref m_currentMaxPosition[i], ref m_currentCenterPosition[i], ref m_currentAmplitude[i], ref m_currentScale[i]);
                        m_cursorCurrentPosition[i] = ControllerPositionToCursorPosition(i, m_currentPosition[i], true, false);
                        old[i] = ControllerPositionToCursorPosition(i, m_currentPosition[i], false, true);

                    }

                    switch (i)
                    {
                        case X:
                            m_positionRect.X = old[i];
                            break;
                        case Y:
                            m_positionRect.Y = old[i];
                            break;
                    }                  
                }
            }
        }

        /// <summary>
        /// Derives amplitude, centre and grid scale from a min and a max: min -2.5 and max 2.5 give
        /// amplitude 5, centre 0 and a scale of 0.5 per division.
        /// </summary>
        private void UpdateAmplitude(ref double minPosition, ref double maxPosition, ref double centerPosition, ref double distanceTotal, ref double distanceSegment)
        {
            distanceTotal = Math.Abs(maxPosition - minPosition);
            centerPosition = minPosition + (distanceTotal / 2.0);
            distanceSegment = distanceTotal / NB_DIV;
        }

        /// <summary>
        /// Set jog cursor according to current jog value (i.e angle mouse/center)
        /// </summary>
        private void selectCursor()
        {
            if (m_currentJogValue[X] == 0 && m_currentJogValue[Y] == 0)
            {
                this.panelPositionJoystick.Cursor = System.Windows.Forms.Cursors.Hand;
            }
            else if (m_currentJogValue[X] < 0 && m_currentJogValue[Y] < 0)
            {
                this.panelPositionJoystick.Cursor = Cursors.PanSW;
            }
            else if (m_currentJogValue[X] < 0 && m_currentJogValue[Y] > 0)
            {
                this.panelPositionJoystick.Cursor = Cursors.PanNW;
            }
            else if (m_currentJogValue[X] > 0 && m_currentJogValue[Y] < 0)
            {
                this.panelPositionJoystick.Cursor = Cursors.PanSE;
            }
            else if (m_currentJogValue[X] > 0 && m_currentJogValue[Y] > 0)
            {
                this.panelPositionJoystick.Cursor = Cursors.PanNE;
            }
            else if (m_currentJogValue[X] > 0 && m_currentJogValue[Y] == 0)
            {
                this.panelPositionJoystick.Cursor = Cursors.PanEast;
            }
            else if (m_currentJogValue[X] < 0 && m_currentJogValue[Y] == 0)
            {
                this.panelPositionJoystick.Cursor = Cursors.PanWest;
            }
            else if (m_currentJogValue[X] == 0 && m_currentJogValue[Y] > 0)
            {
                this.panelPositionJoystick.Cursor = Cursors.PanNorth;
            }
            else if (m_currentJogValue[X] == 0 && m_currentJogValue[Y] < 0)
            {
                this.panelPositionJoystick.Cursor = Cursors.PanSouth;
            }
        }

        /// <summary> 
        /// Used by zoom + and zoom - entry, compute the precision according to zoom in/zoom out
        /// </summary>
        /// <param name="nb"></param>
        private void ModifyMoveLimits(int nb)
        {
            // A step of zero or more zooms in by halving the visible fraction and raising
            // m_zoomPosition, which enlarges the dot; a negative step doubles the fraction while
            // it is below 1 and lowers m_zoomPosition, though not below 1 here. Example: from
            // fraction 1, one zoom-in gives 0.5 and a sensibility bar of 50 %, a second gives 0.25
            // and 75 %. At a bound the values stay but the panel still refreshes.
            if (nb >= 0 && m_precisionPurcent > PRECISION_MIN)
            {
                m_precisionPurcent = m_precisionPurcent / (double)ZOOM_STEP;
                m_zoomPosition++;
            }
            else if (nb <= 0 && m_precisionPurcent < PRECISION_MAX)
            {
                m_precisionPurcent = m_precisionPurcent * (double)ZOOM_STEP;
                if(m_zoomPosition > 1)
                {
                    m_zoomPosition--;
                }
            }
            
            RefreshPanel();
        }

        private void Zoom(int nb)
        {
            if (Math.Abs(nb) <= ZOOM_LEVEL_MAX)
            {
                if (nb > 0 && m_precisionPurcent > PRECISION_MIN)
                {
                    m_precisionPurcent = m_precisionPurcent / Math.Pow(ZOOM_STEP , nb);
                }
                else if (nb < 0 && m_precisionPurcent < PRECISION_MAX)
                {
                    m_precisionPurcent = m_precisionPurcent * Math.Pow(ZOOM_STEP, nb);
                }

                m_zoomPosition = nb;
                
                //Refresh panel with new values
                RefreshPanel();
            }
        }

        private void RefreshPanel()
        {
            // The flag blocks RefreshPanelPositionJoystick while the window and the dot rectangle
            // are rebuilt.
            m_isRefreshing = true;
            // Update max/min after zoom
            UpdatePanelLimits();
            // This moves the real mouse pointer to the panel centre on each refresh, including
            // after a zoom, a limit change and at the start of jog mode.
            SetMouseCursorToCenter();

            // The bar shows how much of the travel is hidden: fraction 0.25 gives 75, and any
            // fraction between 0 and 1 stays within the bar's default 0 to 100 range.
            double alpha = 100.0 - m_precisionPurcent * 100.0;

            //set progressbar value
            progressBarSensibility.Value = (int)alpha;
            toolTipSensibility.SetToolTip(progressBarSensibility, alpha.ToString("F2") + "%");
            panelPositionJoystick.Invalidate();

            // backup cursor position
            m_nextPositionRect = m_positionRect;

            // The dot copied into m_nextPositionRect just above keeps a later
            // RefreshPanelPositionJoystick from restoring the pre-zoom rectangle; the flag is
            // lowered only after that copy.
            m_isRefreshing = false;
        }

        private void SetMouseCursorToCenter()
        {
            // put cursor mouse to center
            m_lastPoint = new Point(m_CENTERPoint.X, m_CENTERPoint.Y);
            // PointToScreen turns the panel point into the screen coordinates that Cursor.Position
            // expects.
            Cursor.Position = panelPositionJoystick.PointToScreen(m_lastPoint);
        }

        /// <summary>
        /// Used by joystick mode, check if current position inside the joystick panel
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool checkMousePosition(MouseEventArgs e)
        {
            bool ret = false;
            if (e.X >= m_MIN[X] && e.X <= m_MAX[X] && e.Y >= m_MIN[Y] && e.Y <= m_MAX[Y])
            {
                ret = true;
            }
            return (ret);
        }

        private void SelectAxis(int axis)
        {
        }

        /// <summary>
        /// Each call starts a new jog thread; MoveModeStart detaches the enter gesture before
        /// calling it, so that gesture cannot start a second one. The thread is a background
        /// thread, so it does not keep the process running, and it runs at above-normal priority.
        /// </summary>
        public void StartJoystickMode()
        {
            // The mode flag is raised here, before the thread starts, so a release that comes
            // before the thread runs still ends the mode.
            m_isJoystickPositionMode = true;
            //set up a thread
            m_threadJoystickPosition = new Thread(new ParameterizedThreadStart(Joystick));
            m_threadJoystickPosition.Priority = ThreadPriority.AboveNormal;
            m_threadJoystickPosition.IsBackground = true;
            //start the thread
            m_threadJoystickPosition.Start();
        }

        /// <summary>
        /// Stops each attached device and zeroes the jog values, then clears the label and moves
        /// the dot to its pending rectangle. It leaves m_isJoystickPositionMode unchanged;
        /// MoveModeStop clears that flag first, which ends the jog thread's loop.
        /// </summary>
        public void StopJoystickMode()
        {
            // joystick movement stops on each axis, set current speed to 0
            for (int i = 0; i < MAX_AXES; i++)
            {
                if (m_Device[i] != null)
                    m_Device[i].StopMotion();
                m_currentJogValue[i] = 0;
            }

            labelMessage.Text = String.Empty;
            RefreshPanelPositionJoystick();
        }

        /// <summary>
        /// Body of the jog thread. Each pass sends each shown axis its current jog percentage, then
        /// asks the device for its error, re-checking the mode flag before each axis so a stop
        /// mid-pass skips the remaining axis. It then queues the label and dot update on the UI
        /// thread and sleeps m_joystickTempo. m_currentJogValue is written by the mouse-move
        /// handler on the UI thread, so each pass sends the latest pointer offset.
        /// </summary>
        private void Joystick(object obj)
        {
            //start a infinite moving
            while (m_isJoystickPositionMode)
            {
                for (int axis = 0; axis < MAX_AXES && m_isJoystickPositionMode; axis++)
                {
                    if (m_bShowAxis[axis])
                    {
                        // m_bShowAxis is set only for axes with a device attached, so the device
                        // entry used here is not null.
                        m_Device[axis].MoveJogging(m_currentJogValue[axis]);
                        m_Device[axis].ExecuteGetErrorCommand();
                    }
                }
                // The label and the dot are updated on the UI thread, and only while jog mode is
                // still on, so a stop that has cleared the label is not overwritten.
                MethodInvoker showJog = delegate
                {
                    if (m_isJoystickPositionMode)
                    {
                        //motor speed Text set
                        labelMessage.Text = "(" + m_currentJogValue[X].ToString(m_strPrecisionFormat) + ", " + m_currentJogValue[Y].ToString(m_strPrecisionFormat) + ")";
                        // update rectangle according to new position on panel
                        RefreshPanelPositionJoystick();
                    }
                };
                // BeginInvoke queues the update and returns at once, so this thread does not wait
                // on the UI thread.
                if (InvokeRequired)
                    BeginInvoke(showJog);
                else
                    showJog();
                // The pause is skipped once the mode has ended, so the thread leaves its loop at
                // once.
                if (m_isJoystickPositionMode)
                {
                    Thread.Sleep(m_joystickTempo);
                }
            }
        }

        /// <summary>
        /// Update rectangle current position and invalidate to draw on panel
        /// </summary>
        private void RefreshPanelPositionJoystick()
        {
            // Returns at once while RefreshPanel runs, since that method places the dot itself.
            if (m_isRefreshing)
            {
                return;
            }
            m_isRefreshing = true;
            m_positionRectPrevious = m_positionRect;
            m_positionRect = m_nextPositionRect;
            // Only the union of the old and new dot bounds is invalidated, which is enough to
            // erase the old dot and draw the new one.
            panelPositionJoystick.Invalidate(System.Drawing.Rectangle.Union(m_positionRectPrevious, m_positionRect));
            m_isRefreshing = false;
        }
        #endregion
        /////////////////////////////////////
        //EVENTS
        /////////////////////////////////////
        #region Private events

        private void MoveModeStart(object sender, MouseEventArgs e)
        {
            //set cursor into joystick panel
            //set joystick mode when the first button of mouse is clicked
            RefreshPanel();
            // RefreshPanel has just moved the pointer to the centre; focusing the panel and
            // clipping the pointer to its screen rectangle keeps the following moves inside the
            // panel.
            panelPositionJoystick.Focus();
            panelPositionJoystick.Cursor = Cursors.Hand;
            Cursor.Clip = panelPositionJoystick.RectangleToScreen(panelPositionJoystick.ClientRectangle);

            // This handler is detached and MoveModeStop attached before the thread starts.
            AddRemoveEnterExitPositionJoystick(m_mouseConfiguration, true);
            m_mousePositionCurrent.X = m_CENTERPoint.X;
            m_mousePositionCurrent.Y = m_CENTERPoint.Y;
            StartJoystickMode();
        }

        private void MoveModeStop(object sender, MouseEventArgs e)
        {
            //stop joystick mode when the first button is released
            m_isJoystickPositionMode = false;
            // With the mode flag cleared just above, the jog thread leaves its loop and its queued
            // UI updates, which test the flag, do nothing; the stick is drawn back at rest and
            // StopJoystickMode then halts the devices.
            m_mousePositionCurrent.X = m_CENTERPoint.X;
			m_mousePositionCurrent.Y= m_CENTERPoint.Y;
            panelPositionJoystick.Invalidate();
            StopJoystickMode();
            //set cursor out of joystick panel
            panelPositionJoystick.Cursor = Cursors.Default;
            // Rectangle.Empty releases the pointer clip set by MoveModeStart.
            Cursor.Clip = Rectangle.Empty;
            AddRemoveEnterExitPositionJoystick(m_mouseConfiguration, false);
            // The release point is stored in m_cursor but not turned into a jog value, because the
            // mode has already ended.
            m_mousePositionEnd.X = e.X;
            m_mousePositionEnd.Y = e.Y;
            m_cursor[X] = m_mousePositionEnd.X;
            m_cursor[Y] = m_mousePositionEnd.Y;
            labelMessage.Text = String.Empty;
        }

        private void JoystickMove(MouseEventArgs e)
        {
            // Only in jog mode: the pointer's panel point becomes the stick tip and the input of
            // the jog computation, and the whole panel is invalidated because the stick line can
            // cross any part of it.
            if (m_isJoystickPositionMode)
            {
                m_mousePositionCurrent.X = e.X;
                m_mousePositionCurrent.Y = e.Y;
                m_cursor[X] = m_mousePositionCurrent.X;
                m_cursor[Y] = m_mousePositionCurrent.Y;
                UpdateJogValueFormMouseLocation();

                panelPositionJoystick.Invalidate();
            }

        }

        private void UpdateJogValueFormMouseLocation()
        {
            // Compute new jog value according mouse position
            double[] jogValue = new double[] { 0, 0 };
            // Each axis is converted to a percentage and clamped to ±100 before the sector rules
            // below.
            for (int i = 0; i < MAX_AXES; i++)
            {
                // Controller min / max is already put in axis orientation
                jogValue[i] = CursorPositionToPercentage(i, m_cursor[i]);
                if (jogValue[i] < -100)
                {
                    jogValue[i] = -100;
                }
                else if (jogValue[i] > 100)
                {
                    jogValue[i] = 100;
                }
            }
            // With both axes shown, a vector close to one axis is snapped onto it: when |Y| is
            // less than a quarter of |X| the Y part is zeroed, and when |X| is less than a quarter
            // of |Y| the X part is zeroed. Example: (-80, 10) becomes (-80, 0), since 10 lies
            // between -20 and 20; (5, 40) becomes (0, 40), since 5 lies between -10 and 10. A Y
            // part zeroed by the first rule leaves X unchanged, because the second test cannot
            // hold for Y = 0.
            if (m_bShowAxis[Y] && m_bShowAxis[X])
            {
                // correct joystick value to prevent collision
                if (jogValue[X] < 0)
                {
                    if (jogValue[Y] < -0.25 * jogValue[X] && jogValue[Y] > COEF_Av * jogValue[X])
                    {
                        jogValue[Y] = 0;
                    }
                }
                else
                {
                    if (jogValue[Y] > -0.25 * jogValue[X] && jogValue[Y] < COEF_Av * jogValue[X])
                    {
                        jogValue[Y] = 0;
                    }
                }
                if (jogValue[Y] > 0)
                {
                    if (jogValue[X] > (jogValue[Y] / -COEF_Au) && jogValue[X] < (jogValue[Y] / COEF_Au))
                    {
                        jogValue[X] = 0;
                    }
                }
                else
                {
                    if (jogValue[X] < (jogValue[Y] / -COEF_Au) && jogValue[X] > (jogValue[Y] / COEF_Au))
                    {
                        jogValue[X] = 0;
                    }
                }
            }
            else if (!m_bShowAxis[Y])
            {
                // only X axis jog 
                jogValue[Y] = 0;
            }
            else if (!m_bShowAxis[X])
            {
                // only Y axis jog
                jogValue[X] = 0;
            }
            // The results go into m_currentJogValue, which the jog thread sends on its next pass.
            for (int i = 0; i < MAX_AXES; i++)
            {
                m_currentJogValue[i] = jogValue[i];
            }
        }
        #endregion

        /// <summary>
        /// Resizing rebuilds the geometry and repaints the whole panel; the designer attaches this
        /// handler after setting the panel size.
        /// </summary>
        private void panelPositionJoystick_Resize(object sender, EventArgs e)
        {
            //Called when desk location is changed
            resizePanelMouseMove();
            panelPositionJoystick.Invalidate();
        }

        /// <summary>
        /// Layers are painted back to front: grid, axes, zone lines, the position dot and finally
        /// the stick on top. A NullReferenceException ends the drawing of that paint at the layer
        /// that raised it.
        /// </summary>
        private void panelPositionJoystick_Paint(object sender, PaintEventArgs e)
        {            
            try
            {
                drawGrid(e);
                drawRepere(e);
				drawJoystickZones( e);
                drawCurrentPosition(e);
                
				// draw line between cursor and center point
				drawJoystick(e);
            }
			catch(NullReferenceException) 
			{
			}
        }
        private void panelPositionJoystick_MouseEnter(object sender, EventArgs e)
        {
            panelPositionJoystick.Focus();
        }

        /// <summary>
        /// Outside jog mode, moves are ignored here; gestures reach their handlers through
        /// MouseEventManager.
        /// </summary>
        private void panelPositionJoystick_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_isJoystickPositionMode)
            {
                JoystickMove(e);
            }
        }

        private void SelectXAxis(object sender, MouseEventArgs e)
        {
            SelectAxis(X);
        }

        private void SelectYAxis(object sender, MouseEventArgs e)
        {
            SelectAxis(Y);
        }

        /// <summary>
        /// IncreaseSensibility zooms in by halving the visible fraction; DecreaseSensibility below
        /// zooms out by doubling it.
        /// </summary>
        private void IncreaseSensibility(object sender, MouseEventArgs e)
        {
            ModifyMoveLimits(1);
        }

        private void DecreaseSensibility(object sender, MouseEventArgs e)
        {
            ModifyMoveLimits(-1);
        }

        /// <summary>
        /// The null check covers the case of no subscribers to MemorizeCurrentPosition.
        /// </summary>
        private void OnMemorizeCurrentPosition(object sender, MouseEventArgs e)
        {
            if (m_memorizeCurrentPosition != null)
            {
                m_memorizeCurrentPosition();
            }
        }

        /// <summary>
        /// RefreshPanel runs before the loaded flag is set, so initializeInterface refreshes the
        /// panel itself only after this first refresh.
        /// </summary>
        private void JoystickControl_Load(object sender, EventArgs e)
        {
            RefreshPanel();
            m_alreadyLoaded = true;
        }

        /// <summary>
        /// The flags are read by CursorPositionToPercentage on each mouse move in jog mode, so a
        /// change takes effect on the next move.
        /// </summary>
        public void SetParameters(bool isNegativeDirectionX, bool isNegativeDirectionY)
        {
            // Set axis negative jogging to reverse value upside/down left/right
            m_negativeAxis[X] = isNegativeDirectionX;
            m_negativeAxis[Y] = isNegativeDirectionY;
        }

    }
}
