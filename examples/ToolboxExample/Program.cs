// Example of the toolbox library: an XPS applet's two-axis form with the toolbox controls, each
// handed the positioners of an XPS controller. mono ToolboxExample.exe <address> <port>
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CommandInterfaceXPS;
using Pelrevan.CONEXLDS.AppletFormInterface;
using Pelrevan.CONEXLDS.AppletToolBox;
using Pelrevan.CONEXLDS.CommonApplet.AppletToolBox;
using Pelrevan.CONEXLDS.Controls;
using Pelrevan.XPS.AppletFormHandler;
using Pelrevan.XPS.AppletFormInterface;
using Pelrevan.XPS.AppletToolBox;
using Pelrevan.XPS.CommonApplet.AppletToolBox.Controls;
using StateButton = Pelrevan.CONEXLDS.AppletToolBox.StateButton;

/// <summary>One positioner, alone in its group ("Group1.Pos"), driven through the XPS library.</summary>
class XpsPositioner : IJoystickDeviceInterface, ICyclicMotionDeviceInterface, IAxisDeviceInterface
{
    /// <summary>
    /// The same XPS object is shared by both positioners, so every call goes over the one
    /// connection Main opened.
    /// </summary>
    private readonly XPS m_xps;
    /// <summary>
    /// Passed to every XPS call; each group holds one positioner, so the position and velocity
    /// arrays have one element.
    /// </summary>
    private readonly string m_group;
    /// <summary>
    /// Written only through Axis and sent back with PositionChanged so listeners can tell the
    /// positioners apart; stays 0 until Axis is set.
    /// </summary>
    private int m_axis;
    /// <summary>
    /// Return code of the last move, jog or abort; 0 is success, and ExecuteGetErrorCommand,
    /// CheckErrorInCommand and checkState all derive from it. Position reads leave it unchanged.
    /// </summary>
    private int m_lastResult;

    public XpsPositioner(XPS xps, string group)
    {
        m_xps = xps;
        m_group = group;
        // 10 units per second at full joystick until the Apply button sets a new value on both
        // positioners.
        MaximumVelocity = 10;
    }

    /// <summary>
    /// Raised only from Report, not by the moves, so listeners see positions at the form's timer
    /// rate.
    /// </summary>
    public event ChangedPositionHandler PositionChanged;
    public event ChangedLimitHandler LimitChanged;

    /// <summary>Jog velocity at 100 % of the joystick, in units per second.</summary>
    public double MaximumVelocity { get; set; }
    public int Axis { set { m_axis = value; } }
    /// <summary>
    /// Four decimals, matching the F4 format Report sends and the status bar uses.
    /// </summary>
    public int NbDigits { get { return 4; } }
    public int PollingInterval { get { return 100; } }
    /// <summary>
    /// Fixed travel of -100 to 100, the same range given to the horizontal slide; nothing here
    /// reads it from the controller.
    /// </summary>
    public double LeftEndOfRun { get { return -100; } }
    public double RightEndOfRun { get { return 100; } }
    public double GetLeftEndOfRun() { return LeftEndOfRun; }
    public double GetRightEndOfRun() { return RightEndOfRun; }

    public double Position
    {
        get
        {
            double[] position;
            string error;
            // Asks for one value because the group holds a single positioner, and returns the
            // first element of the array the library fills.
            m_xps.GroupPositionCurrentGet(m_group, out position, 1, out error);
            return position[0];
        }
    }

    /// <summary>Reads the position, hands it to the controls that listen and returns it.</summary>
    public double Report()
    {
        double position = Position;
        // Listeners get the axis index, the reading and F4, so 12.34567 shows as 12.3457; the
        // returned value is the same reading.
        if (PositionChanged != null)
            PositionChanged(m_axis, position, "F4");
        return position;
    }

    public void MoveAbsolute(double targetPosition)
    {
        string error;
        m_lastResult = m_xps.GroupMoveAbsolute(m_group, new[] { targetPosition }, 1, out error);
    }

    public void MoveRelative(double step)
    {
        string error;
        m_lastResult = m_xps.GroupMoveRelative(m_group, new[] { step }, 1, out error);
    }

    public void MoveJogging(double jogValue)
    {
        string error;
        // jogValue is a percentage of MaximumVelocity: with the default 10, a jogValue of 50 gives
        // 50 / 100 * 10 = 5 units per second, and -50 gives -5. Acceleration is fixed at ten times
        // MaximumVelocity, 100 by default.
        m_lastResult = m_xps.GroupJogParametersSet(m_group, new[] { jogValue / 100 * MaximumVelocity }, new[] { 10 * MaximumVelocity }, 1, out error);
    }

    public void StopMotion()
    {
        string error;
        // Stops whatever move or jog the group is running; its code also replaces m_lastResult.
        m_lastResult = m_xps.GroupMoveAbort(m_group, out error);
    }

    public string ExecuteGetErrorCommand()
    {
        // An empty string for success, otherwise the code as text, so -1 gives "-1".
        return m_lastResult == 0 ? string.Empty : m_lastResult.ToString();
    }

    public bool CheckErrorInCommand(string errMsg, string successMsg, string statusMsg, string command)
    {
        // All four arguments are ignored; only whether the last command returned 0 counts.
        return m_lastResult == 0;
    }

    /// <summary>1 once the last move is done (the controller answers a move when it ends), 0 when it failed.</summary>
    public int checkState()
    {
        return m_lastResult == 0 ? 1 : 0;
    }

    public int GetAxisInformations(int axis, out string stageName, out string groupName, out string errorMessage)
    {
        int status;
        // Axis numbers map to groups by the fixed pattern Group<n>: axis 2 gives Group2 and stage
        // Group2.Pos, the names Main uses.
        groupName = "Group" + axis;
        stageName = groupName + ".Pos";
        // The return value is the status of this call; the group state read into status is not
        // passed out.
        return m_xps.GroupStatusGet(groupName, out status, out errorMessage);
    }
}

/// <summary>The two-axis form with the toolbox controls on its tabs.</summary>
class ToolboxForm : AppletTwoAxesForm
{
    private readonly XpsPositioner m_x;
    private readonly XpsPositioner m_y;
    private readonly MemorizedPositionManager m_memorized = new MemorizedPositionManager(2);
    private readonly JoystickControl m_joystick = new JoystickControl();
    private readonly Slide m_slideX = new Slide();
    private readonly SlideVertical m_slideY = new SlideVertical();
    private readonly ProgressBarControl m_barX = new ProgressBarControl();
    private readonly ParameterControl m_velocity = new ParameterControl();
    private readonly StateButton m_apply = new StateButton();
    private readonly AxisComboBox m_axes = new AxisComboBox();
    /// <summary>
    /// Each tick costs two controller queries, one per axis; a Windows Forms timer ticks on the UI
    /// thread, so ShowPositions may touch controls directly.
    /// </summary>
    private readonly Timer m_timer = new Timer { Interval = 200 };

    public ToolboxForm(XpsPositioner x, XpsPositioner y)
    {
        m_x = x;
        m_y = y;
        Text = "Toolbox example";
        tabPageMainX.AutoScroll = tabPageMainY.AutoScroll = tabPageTracking.AutoScroll = true;
        LogSource = "Toolbox example";
        InitializeLog();
        Diagnostics.Logging.Applet.LogManager.Instance.SetBaseProperty("logFilePath", Path.GetTempPath());
        ConexLog = Diagnostics.Logging.Applet.LogManager.Instance.GetLog("ToolboxExample");
        UpdateTabVisible(true, true, true);

        // Main X: steps, cycles, the position on a slide.
        IncrementalMotionGroupControl steps = new IncrementalMotionGroupControl { Location = new Point(5, 5), Device = m_x };
        CyclicMotionGroupControl cycles = new CyclicMotionGroupControl { Location = new Point(5, 130), Device = m_x, FormInterface = this };
        m_slideX.SetBounds(5, 230, 450, 90);
        // Range.Parse takes "min;max" here; -100;100 matches LeftEndOfRun and RightEndOfRun.
        m_slideX.Range = Range.Parse("-100;100");
        m_barX.Location = new Point(100, 140);
        m_velocity.Location = new Point(100, 200);
        m_velocity.Label = "Jog velocity";
        m_velocity.DefaultValue = x.MaximumVelocity.ToString();
        m_apply.SetBounds(100, 260, 80, 23);
        m_apply.SetState("Apply", true);
        m_apply.Click += (sender, e) =>
        {
            double velocity;
            // TryParse here follows the current culture, unlike TargetMotionControl's invariant
            // parsing, so the decimal separator depends on system settings; on failure Warning
            // flags the field and both velocities stay unchanged.
            if (double.TryParse(m_velocity.NewValue, out velocity))
            {
                // One value feeds both axes, so after Apply X and Y always jog at the same maximum
                // speed.
                m_x.MaximumVelocity = m_y.MaximumVelocity = velocity;
                m_velocity.CurrentValue = velocity.ToString();
                m_velocity.Reset();
            }
            else
                m_velocity.Warning();
        };
        // Only steps, cycles and the X slide go on this tab; the X bar, velocity field and Apply
        // button get their coordinates above but are added to Main Y below.
        tabPageMainX.Controls.AddRange(new Control[] { steps, cycles, m_slideX });

        // Main Y: the axes of the controller, steps, the position on a vertical slide, X on a bar, the
        // jog velocity.
        m_axes.SetBounds(5, 5, 250, 21);
        m_axes.initializeInterface(m_y, true);
        IncrementalMotionGroupControl stepsY = new IncrementalMotionGroupControl { Location = new Point(5, 35), Device = m_y };
        m_slideY.SetBounds(5, 140, 90, 220);
        // The vertical slide is on a log scale, so its range lies above zero.
        m_slideY.Range = Range.Parse("1;100");
        tabPageMainY.Controls.AddRange(new Control[] { m_axes, stepsY, m_slideY, m_barX, m_velocity, m_apply });

        // Tracking: the joystick on both axes, and the memorized positions (right click).
        m_joystick.Location = new Point(5, 5);
        m_joystick.FormInterface = this;
        // The joystick takes one device per axis; both jog through MoveJogging, scaled by their
        // own MaximumVelocity.
        m_joystick.initializeInterface(JoystickControl.X, m_x);
        m_joystick.initializeInterface(JoystickControl.Y, m_y);
        m_joystick.LoadMouseConfiguration(new MouseConfiguration
        {
            EnterPositionJoystick = Binding(MouseParametersMouseButton.Left, MouseParametersMouseEvent.Down),
            ExitPositionJoystick = Binding(MouseParametersMouseButton.Left, MouseParametersMouseEvent.Up),
            SelectXaxis = new MouseParameters(),
            SelectYaxis = new MouseParameters(),
            IncreaseSensibility = Binding(MouseParametersMouseButton.None, MouseParametersMouseEvent.Wheelup),
            DecreaseSensibility = Binding(MouseParametersMouseButton.None, MouseParametersMouseEvent.Wheeldown),
            MemorizeCurrentPosition = Binding(MouseParametersMouseButton.Right, MouseParametersMouseEvent.Click)
        });
        // Each memorized position reads both axes anew, two controller queries, keyed by the same
        // X and Y used to bind the manager just below.
        m_joystick.MemorizeCurrentPosition += () =>
            m_memorized.AddPosition(new Dictionary<int, double> { { X, m_x.Position }, { Y, m_y.Position } });
        m_memorized.initializeInterface(X, m_x);
        m_memorized.initializeInterface(Y, m_y);
        // The list's Manager setter clears the list and subscribes to the manager's insert,
        // delete, rename and reset events, so positions added later appear there.
        memorizePositionListBox2.Manager = m_memorized;
        tabPageTracking.Controls.Add(m_joystick);

        m_timer.Tick += (sender, e) => ShowPositions();
        m_timer.Start();
    }

    /// <summary>
    /// Each value is set with a true Specified flag, the pattern XmlSerializer-generated classes
    /// use to mark an optional value as present.
    /// </summary>
    private static MouseParameters Binding(MouseParametersMouseButton button, MouseParametersMouseEvent mouseEvent)
    {
        return new MouseParameters { MouseButton = button, MouseButtonSpecified = true, MouseEvent = mouseEvent, MouseEventSpecified = true };
    }

    private void ShowPositions()
    {
        // One query an axis a tick.
        double x = m_x.Report();
        double y = m_y.Report();
        // The slides take values within their range only.
        m_slideX.Value = Math.Max(-100, Math.Min(100, x));
        // Clamped into each slide's range: x = 150 shows as 100, and y = -20 shows as 1, since the
        // log-scale Y slide starts at 1.
        m_slideY.Value = Math.Max(1, Math.Min(100, y));
        // The cast truncates toward zero: 12.9 gives 12 and -3.7 gives -3.
        m_barX.SetValueInLinarScale((int)x);
        labelStatusBar.Text = string.Format("X = {0:F4}  Y = {1:F4}", x, y);
    }
}

static class Program
{
    /// <summary>
    /// Windows Forms needs its UI thread in a single-threaded apartment.
    /// </summary>
    [STAThread]
    static int Main(string[] args)
    {
        XPS xps = new XPS();
        // args must hold an address and a port; a missing argument or a non-numeric port throws
        // here before any connection is made.
        if (xps.OpenInstrument(args[0], int.Parse(args[1]), XPS.TIMEOUT) != XPS.SUCCESS)
        {
            Console.WriteLine("Cannot open the XPS controller at " + args[0] + ":" + args[1]);
            return 1;
        }
        Application.EnableVisualStyles();
        // Run blocks until the form closes, so CloseInstrument runs only after the window, and
        // both positioners sharing the connection, are done.
        Application.Run(new ToolboxForm(new XpsPositioner(xps, "Group1"), new XpsPositioner(xps, "Group2")));
        xps.CloseInstrument();
        return 0;
    }
}
