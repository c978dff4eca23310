/*
 * Exercises the shared toolbox controls, from joystick, incremental and cyclic motion and
 * memorized positions to slides, range parsing, the axis box and the progress bar, against
 * RecordingAxis, an axis object that logs each move request as text. Tests reach private fields
 * and handlers by reflection through ProgramTests and then compare the logged calls or the control
 * state. Calls can be written from the joystick's worker, so every write and every read through
 * Snapshot takes its lock. The Held event lets a test park that worker in its error query.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Pelrevan.CONEXLDS.AppletFormInterface;
using Pelrevan.CONEXLDS.AppletToolBox;
using Pelrevan.CONEXLDS.CommonApplet.AppletToolBox;
using Pelrevan.CONEXLDS.Controls;
using Pelrevan.XPS.AppletFormHandler;
using Pelrevan.XPS.AppletFormInterface;
using Pelrevan.XPS.AppletToolBox;
using Pelrevan.XPS.AppletToolBox.Controls;
using Pelrevan.XPS.CommonApplet.AppletToolBox.Controls;
using Xunit;

namespace Tests
{
    /// <summary>An axis as an applet hands it to the toolbox controls; it records what they ask.</summary>
    class RecordingAxis : IJoystickDeviceInterface, ICyclicMotionDeviceInterface, IAxisDeviceInterface
    {
        /// <summary>
        /// Each request is added as "abs", "rel" or "jog" followed by the value in the current
        /// culture, or as "stop".
        /// </summary>
        public readonly List<string> Calls = new List<string>();
        /// <summary>
        /// Moves change it at once, with no travel time; Report publishes it.
        /// </summary>
        public double Position;
        public event ChangedPositionHandler PositionChanged;
        public event ChangedLimitHandler LimitChanged;
        /// <summary>
        /// The axis number the controls set is ignored, so one object serves any axis.
        /// </summary>
        public int Axis { set { } }
        public int NbDigits { get { return 4; } }
        public int PollingInterval { get { return 0; } }
        /// <summary>
        /// Fixed travel limits of -100 to 100 for every control that asks.
        /// </summary>
        public double LeftEndOfRun { get { return -100; } }
        public double RightEndOfRun { get { return 100; } }
        public double GetLeftEndOfRun() { return LeftEndOfRun; }
        public double GetRightEndOfRun() { return RightEndOfRun; }
        /// <summary>
        /// Raises PositionChanged with the current Position and an F4 format; a control must have
        /// subscribed first, since the event is raised without a null check.
        /// </summary>
        public void Report(int axis) { PositionChanged(axis, Position, "F4"); }
        public void MoveAbsolute(double target) { lock (Calls) Calls.Add("abs " + target); Position = target; }
        public void MoveRelative(double step) { lock (Calls) Calls.Add("rel " + step); Position += step; }
        public void MoveJogging(double jog) { lock (Calls) Calls.Add("jog " + jog); }
        public void StopMotion() { lock (Calls) Calls.Add("stop"); }
        /// <summary>Reset, it holds the joystick's worker in its error query until set.</summary>
        public readonly ManualResetEvent Held = new ManualResetEvent(true);
        /// <summary>
        /// Blocks the calling thread while Held is reset, and returns no error once it is set.
        /// </summary>
        public string ExecuteGetErrorCommand() { Held.WaitOne(); return string.Empty; }
        /// <summary>
        /// Every command counts as successful, and the state query further down always answers 1.
        /// </summary>
        public bool CheckErrorInCommand(string errMsg, string successMsg, string statusMsg, string command) { return true; }
        public int checkState() { return 1; }

        /// <summary>
        /// Axes 1 and 2 answer with a stage and group name and code 0; axis 3 answers -8 with an
        /// error message, which the axis box test expects as its third and last entry.
        /// </summary>
        public int GetAxisInformations(int axis, out string stageName, out string groupName, out string errorMessage)
        {
            stageName = "Stage" + axis;
            groupName = "Group" + axis;
            errorMessage = axis == 3 ? "Not an axis" : string.Empty;
            return axis == 3 ? -8 : 0;
        }

        /// <summary>
        /// A copy taken under the lock, so assertions read a fixed list while a worker may still
        /// append.
        /// </summary>
        public string[] Snapshot() { lock (Calls) return Calls.ToArray(); }
    }

    public class ToolboxTests
    {
        private static T Field<T>(object owner, string name)
        {
            return ProgramTests.Field<T>(owner, name);
        }

        /// <summary>
        /// Hooks two recording axes to the X and Y indexes of a new joystick control.
        /// </summary>
        private static JoystickControl Joystick(RecordingAxis x, RecordingAxis y)
        {
            JoystickControl joystick = new JoystickControl();
            joystick.initializeInterface(JoystickControl.X, x);
            joystick.initializeInterface(JoystickControl.Y, y);
            return joystick;
        }

        [Fact]
        public void JoystickJogReachesBothAxesAndStopsBoth()
        {
            RecordingAxis x = new RecordingAxis(), y = new RecordingAxis();
            using (Form form = new Form())
            {
                JoystickControl joystick = Joystick(x, y);
                form.Controls.Add(joystick);
                form.Show();
                // Jog values go straight into the control's private array instead of coming from
                // the cursor, so 40 and -20 must reach X and Y as their jogs.
                double[] jog = Field<double[]>(joystick, "m_currentJogValue");
                jog[JoystickControl.X] = 40;
                jog[JoystickControl.Y] = -20;
                joystick.StartJoystickMode();
                Assert.True(ProgramTests.Pump(() => x.Snapshot().Contains("jog 40") && y.Snapshot().Contains("jog -20")));
                Release(joystick);
                // After the release, stop is the last call on each axis, so no jog follows it.
                Assert.Equal("stop", x.Snapshot().Last());
                Assert.Equal("stop", y.Snapshot().Last());

                // A tick held in the Y axis' error query while the button is released leaves the
                // cleared label as it is.
                y.Held.Reset();
                // With Y held, its worker blocks after jogging; the wait is for "jog 0" to be Y's
                // latest entry.
                joystick.StartJoystickMode();
                Assert.True(ProgramTests.Pump(() => y.Snapshot().Last() == "jog 0"));
                Release(joystick);
                // Setting Held lets the blocked tick finish after the release; Pump then runs for
                // half a second, its result ignored, so any late label change happens before the
                // check.
                y.Held.Set();
                DateTime end = DateTime.Now.AddMilliseconds(500);
                ProgramTests.Pump(() => DateTime.Now > end);
                Assert.Equal(string.Empty, Field<Label>(joystick, "labelMessage").Text);
            }
        }

        /// <summary>Releasing the button ends the mode, then stops the jog, as MoveModeStop does.</summary>
        private static void Release(JoystickControl joystick)
        {
            typeof(JoystickControl).GetField("m_isJoystickPositionMode", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(joystick, false);
            joystick.StopJoystickMode();
        }

        [Fact]
        public void JoystickShowsTheStagePositionOnEachAxis()
        {
            RecordingAxis x = new RecordingAxis(), y = new RecordingAxis();
            JoystickControl joystick = new JoystickControl();
            Panel panel = Field<Panel>(joystick, "panelPositionJoystick");
            // The panel is sized to 300 by 200 before the axes are set; the grid steps must then
            // give the same number of cells across as down, to six digits.
            panel.Size = new Size(300, 200);
            joystick.initializeInterface(JoystickControl.X, x);
            joystick.initializeInterface(JoystickControl.Y, y);
            double[] step = Field<double[]>(joystick, "m_GRID_STEP");
            Assert.Equal(300 / step[0], 200 / step[1], 6);

            x.Position = 50;
            y.Position = -50;
            x.Report(JoystickControl.X);
            y.Report(JoystickControl.Y);
            // A zoom step rebuilds the window around the position.
            ProgramTests.Call(joystick, "ModifyMoveLimits", 1);
            Rectangle dot = Field<Rectangle>(joystick, "m_positionRect");
            // Calls the private conversion with false and true as its last two arguments; the
            // dot's X and Y must equal its results for 50 and -50.
            Func<int, double, int> cursor = (axis, position) => (int)typeof(JoystickControl)
                .GetMethod("ControllerPositionToCursorPosition", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(joystick, new object[] { axis, position, false, true });
            Assert.Equal(cursor(JoystickControl.X, 50), dot.X);
            Assert.Equal(cursor(JoystickControl.Y, -50), dot.Y);

            using (Bitmap bitmap = new Bitmap(panel.Width, panel.Height))
            {
                panel.DrawToBitmap(bitmap, new Rectangle(Point.Empty, panel.Size));
                // Drawing the panel to a bitmap and reading the pixel at the dot's centre shows
                // the dot is painted black there.
                Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(dot.X + dot.Width / 2, dot.Y + dot.Height / 2).ToArgb());
            }
        }

        [Fact]
        public void IncrementalStepMovesByPlusAndMinusTheStep()
        {
            // The step is typed in the group's first incremental control; "2.5" must then give a
            // relative move of +2.5 and one of -2.5, in that order.
            RecordingAxis axis = new RecordingAxis();
            IncrementalMotionGroupControl group = new IncrementalMotionGroupControl { Device = axis };
            IncrementalMotionControl step = Field<IncrementalMotionControl>(group, "incrementalMotionControl1");
            Field<TextBox>(step, "textBoxIMotion1").Text = "2.5";
            ProgramTests.Click(step, "buttonIncrement1_Click");
            ProgramTests.Click(step, "buttonDecrement1_Click");
            Assert.Equal(new[] { "rel 2.5", "rel -2.5" }, axis.Snapshot());
        }

        [Fact]
        public void CycleRunsItsCountBetweenTheTwoTargetsAndStops()
        {
            // A count of 2 between targets 1 and -1 gives five absolute moves: the first target
            // once, then -1 and 1 for each loop; each finished loop adds its number before the
            // status text.
            RecordingAxis axis = new RecordingAxis();
            AppletBaseForm form = new AppletBaseForm();
            CyclicMotionGroupControl cycle = new CyclicMotionGroupControl { Device = axis, FormInterface = form };
            Field<TextBox>(cycle, "textBoxLoop").Text = "2";
            Field<TextBox>(Field<TargetMotionControl>(cycle, "targetMotionControl1"), "textBoxTarget").Text = "1";
            Field<TextBox>(Field<TargetMotionControl>(cycle, "targetMotionControl2"), "textBoxTarget").Text = "-1";
            // The cycle button is usable once count and targets are filled in.
            Assert.True(Field<Button>(cycle, "buttonCyclic").Enabled);
            // A count of only the '-' the box lets through stops the run before any move.
            Field<TextBox>(cycle, "textBoxLoop").Text = "-";
            ProgramTests.Click(cycle, "buttonCyclic_Click");
            // The lone "-" run ends with m_startCycle false and a single stop line in the status
            // list, with no move logged.
            Assert.True(ProgramTests.Pump(() => !Field<bool>(cycle, "m_startCycle") && Field<ListBox>(form, "listBoxStatus").Items.Count == 1));
            Assert.Equal("Cyclic_Motion_Stop", Field<ListBox>(form, "listBoxStatus").Items[0].ToString());
            Assert.Empty(axis.Snapshot());
            // The status list is cleared so the second run's list holds only its own lines.
            Field<ListBox>(form, "listBoxStatus").Items.Clear();
            Field<TextBox>(cycle, "textBoxLoop").Text = "2";
            ProgramTests.Click(cycle, "buttonCyclic_Click");
            Assert.True(ProgramTests.Pump(() => axis.Snapshot().Length == 5 && !Field<bool>(cycle, "m_startCycle")));
            Assert.Equal(new[] { "abs 1", "abs -1", "abs 1", "abs -1", "abs 1" }, axis.Snapshot());
            // The current loop box shows the loops done over those asked.
            Assert.Equal("2/2", Field<TextBox>(cycle, "textBoxCurrentLoop").Text);
            Assert.Equal(new[] { "1Cycle_Complete", "2Cycle_Complete" }, Field<ListBox>(form, "listBoxStatus").Items.Cast<object>().Select(o => o.ToString()));
        }

        [Fact]
        public void MemorizedPositionIsListedAndRecalled()
        {
            RecordingAxis x = new RecordingAxis(), y = new RecordingAxis();
            // Built for two axes, indexed 0 and 1, each bound to its own recording axis.
            MemorizedPositionManager manager = new MemorizedPositionManager(2);
            manager.initializeInterface(0, x);
            manager.initializeInterface(1, y);
            MemorizePositionListBox list = new MemorizePositionListBox { Manager = manager };
            // A position maps axis index to value; the list shows it as "Position #1".
            manager.AddPosition(new Dictionary<int, double> { { 0, 1.5 }, { 1, -2 } });
            ListBox items = Field<ListBox>(list, "listBoxPositions");
            Assert.Equal("Position #1", items.Items[0].ToString());
            list.SelectedIndex = 0;
            // OnDoubleClick is protected on Control, so it is invoked by reflection on the inner
            // list box; each axis then gets one absolute move to its stored value.
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(items, new object[] { EventArgs.Empty });
            Assert.Equal(new[] { "abs 1.5" }, x.Snapshot());
            Assert.Equal(new[] { "abs -2" }, y.Snapshot());
        }

        [Fact]
        public void MemorizedPositionsRoundTripThroughTheirConfigurationString()
        {
            MemorizedPositionManager manager = new MemorizedPositionManager(2);
            // Three entries, each a name followed by one value per axis (two here), joined by ";"
            // with numbers in the current culture; loading then reading back must give the same
            // text.
            string saved = string.Join(";", "A", 1.5.ToString(), "2", "B", "0", (-3.25).ToString(), "C", "4", "5");
            manager.ConfigurationString = saved;
            Assert.Equal(saved, manager.ConfigurationString);
            // A string that is not whole entries loads nothing.
            manager.ConfigurationString = "A;1";
            // "A;1" has two fields where an entry needs three, so reading back gives an empty
            // string.
            Assert.Equal(string.Empty, manager.ConfigurationString);
        }

        [Fact]
        public void SlidesPlaceTheirValueWithinTheirRange()
        {
            // Range -10 to 10 with value 5 sits at (5 + 10) / 20 = 75% of the span, and the track
            // reads 7500, as it reads 5000 halfway below.
            Slide slide = new Slide { Range = Range.Parse("-10; 10") };
            slide.Value = 5;
            Assert.Equal(7500, Field<TrackBar>(slide, "trackBar1").Value);
            // The vertical slide is on a log scale: 10 lies halfway between 1 and 100.
            SlideVertical vertical = new SlideVertical { Range = new Range(1, 100) };
            vertical.Value = 10;
            // log10 10 = 1 is half of log10 100 = 2, hence 5000; reading Value back must return
            // 10.
            Assert.Equal(5000, Field<TrackBar>(vertical, "trackBar1").Value);
            Assert.Equal(10, vertical.Value);
            // Moved on its default range, the thumb gives a value within it.
            vertical = new SlideVertical { CursorEnabled = true };
            // CursorEnabled lets the thumb be moved; at 5000 the value must be √10, the geometric
            // middle of the default range, to four places.
            Field<TrackBar>(vertical, "trackBar1").Value = 5000;
            Assert.Equal(Math.Sqrt(10), vertical.Value, 4);
        }

        [Fact]
        public void RangeParsesMinimumAndMaximum()
        {
            // The "." is swapped for the current decimal separator, so the text parses in any
            // culture.
            Range range = Range.Parse("-5; 12.5".Replace(".", Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator));
            Assert.Equal(new[] { -5, 12.5 }, new[] { range.Minimum, range.Maximum });
            // Three fields leave both bounds at 0 without throwing, while a field that is no
            // number throws FormatException.
            range = Range.Parse("1;2;3");
            Assert.Equal(new double[] { 0, 0 }, new[] { range.Minimum, range.Maximum });
            Assert.Throws<FormatException>(() => Range.Parse("a;1"));
        }

        [Fact]
        public void AxisBoxListsTheDeviceAxes()
        {
            // SelectedAxisChanged fires during initialization and reports axis 1; axes count from
            // 1, so list index 1 is axis 2.
            AxisComboBox box = new AxisComboBox();
            int selected = 0;
            box.SelectedAxisChanged += (sender, e) => selected = box.SelectedAxis;
            box.initializeInterface(new RecordingAxis(), true);
            Assert.Equal(new[] { "1: Stage1 Group1", "2: Stage2 Group2", "3: Not an axis" }, box.Items.Cast<object>().Select(o => o.ToString()));
            Assert.Equal(1, selected);
            // A handler on the standard event sees the new axis too.
            int seen = 0;
            box.SelectedIndexChanged += (sender, e) => seen = box.SelectedAxis;
            box.SelectedIndex = 1;
            Assert.Equal(2, seen);
        }

        [Fact]
        public void ProgressBarDrawsASignedValueFromItsCentre()
        {
            ProgressBarControl bar = new ProgressBarControl();
            object shape = Field<object>(bar, "m_rectangleShapeBar");
            Func<string, int> shapeValue = name => (int)shape.GetType().GetProperty(name).GetValue(shape);
            int centre = Field<int>(bar, "m_centerBarPosition");
            int half = Field<int>(bar, "m_centerBarLength");
            // +50 starts the bar at the centre with half of m_centerBarLength as its width; -50
            // keeps that width and moves the left edge the same distance left of the centre, so
            // the bar grows either way from the middle.
            bar.SetValueInLinarScale(50);
            Assert.Equal(new[] { centre, half / 2 }, new[] { shapeValue("Left"), shapeValue("Width") });
            bar.SetValueInLinarScale(-50);
            Assert.Equal(new[] { centre - half / 2, half / 2 }, new[] { shapeValue("Left"), shapeValue("Width") });
        }
    }
}
