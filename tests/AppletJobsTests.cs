/*
 * Runs the applet's user jobs end to end against the device program on the fixture's port and an
 * XPS fixture, reaching private controls, fields and handlers by name through the ProgramTests
 * helpers. xUnit builds a new instance for each test, so the constructor's configuration copy runs
 * before every test, while the two fixtures are shared across the whole class. Start opens the
 * applet, takes its device interface and shows it. The device program keeps its settings between
 * tests, so Dispose switches the laser off, stops the applet and deletes its configuration file.
 * Tests that build a CalibrationControl or DeviceInterfaceLDS directly never call Start, and
 * Dispose then does nothing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pelrevan.CONEXLDS;
using Xunit;

namespace Tests
{
    /// <summary>The applet's jobs on the device stand-in, through the applet as it joins its parts.</summary>
    public class AppletJobsTests : IClassFixture<DeviceFixture>, IClassFixture<XpsFixture>, IDisposable
    {
        private readonly DeviceFixture m_fixture;
        private readonly XpsFixture m_xps;
        /// <summary>
        /// A new caption for each test instance, handed to StartApplet, so no two tests' applets
        /// share one.
        /// </summary>
        private readonly string m_caption = "Test" + Guid.NewGuid().ToString("N");
        /// <summary>
        /// Both are set only by Start; tests that never call it leave them null, which Dispose
        /// checks.
        /// </summary>
        private CONEXLDSApplet m_applet;
        private DeviceInterfaceLDS m_device;

        /// <summary>
        /// xUnit creates one instance per test, so the default configuration copy below runs before
        /// each test, while both fixtures stay shared across the class.
        /// </summary>
        public AppletJobsTests(DeviceFixture fixture, XpsFixture xps)
        {
            m_fixture = fixture;
            m_xps = xps;
            ProgramTests.CopyDefaultConfiguration();
        }

        /// <summary>
        /// Opens the applet on the fixture's port with this instance's caption and, when given, an
        /// XPS resource string, then takes its private device interface so tests can drive and read
        /// the device directly.
        /// </summary>
        private CONEXLDSApplet Start(string xpsKey = null)
        {
            m_applet = ProgramTests.StartApplet(m_fixture.Port, m_caption, xpsKey);
            m_device = ProgramTests.Field<DeviceInterfaceLDS>(m_applet, "m_ConexDevice");
            // Shown as the launcher shows it: loading starts the polling on the main page.
            m_applet.Show();
            return m_applet;
        }

        /// <summary>
        /// The laser is switched off before the applet stops because the device program keeps LB
        /// for the next test; the configuration file at the applet's path is removed last.
        /// </summary>
        public void Dispose()
        {
            // Tests that only build controls or device interfaces never start the applet, so there
            // is nothing to undo.
            if (m_applet == null)
                return;
            // Closing the applet ends the process, as the program does; it is hidden instead.
            m_applet.Hide();
            m_device.SetCurrentLaserState(0);
            m_device.StopApplet();
            File.Delete(m_applet.GetConfigurationXMLPath());
        }

        /// <summary>Selects a page of the applet as the user does.</summary>
        private void Select(string page)
        {
            // The tab control and the page are both private fields of the applet, found by their
            // names through reflection.
            Field<TabControl>("tabControl").SelectedTab = Field<TabPage>(page);
        }

        /// <summary>
        /// Shorthands that pass the started applet to the reflection helpers; they need Start to
        /// have run first.
        /// </summary>
        private T Field<T>(string name) { return ProgramTests.Field<T>(m_applet, name); }
        private void Call(string name, params object[] arguments) { ProgramTests.Call(m_applet, name, arguments); }

        /// <summary>A text of the applet's resources, as the user sees it.</summary>
        private static string Text(string name)
        {
            // Reads the generated resource class by name; its properties may be internal, hence
            // NonPublic, and the target is null because they are static. A name that does not
            // exist makes GetProperty return null, and GetValue then throws.
            return (string)typeof(CONEXLDSApplet).Assembly.GetType("Pelrevan.CONEXLDS.Properties.Resources")
                .GetProperty(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static).GetValue(null);
        }

        private static string TempFile()
        {
            // A new name in the temp folder on each call, so repeated tests never write the same
            // file; each caller deletes it when done.
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
        }

        /// <summary>
        /// Clicking the laser button must raise exactly one question, the class 2 warning, and Yes
        /// must set the device's laser state to 1.
        /// </summary>
        [Fact]
        public void HeaderLaserOnAsksTheWarningThenShowsTheLightLevel()
        {
            Start();
            List<string> asked = ProgramTests.Answer(DialogResult.Yes, () => ProgramTests.Click(m_applet, "buttonLaser_Click"));
            Assert.Equal(new[] { Text("WarningLaserClass2") }, asked);
            Assert.Equal(1, m_device.CurrentLaserState);
            TextBox level = Field<TextBox>("textBoxLightLevel");
            // The device program's GP power is 75 ± 5 while LB is 1 and PW is not 1, and 0
            // otherwise, so 50 lies between the two cases; the check is polled through Pump, with
            // the box text as the failure message.
            Assert.True(ProgramTests.Pump(() => level.Text != string.Empty && double.Parse(level.Text, CultureInfo.CurrentCulture) > 50), level.Text);
            // Once on, the button offers the off action.
            Assert.Equal(Text("LabelButtonLaserOFF"), Field<Button>("buttonLaser").Text);
            // Off needs no confirmation.
            Assert.Empty(ProgramTests.Answer(DialogResult.No, () => ProgramTests.Click(m_applet, "buttonLaser_Click")));
            Assert.Equal(0, m_device.CurrentLaserState);
        }

        /// <summary>
        /// Turns the laser on through the device interface, lets the cluster view gather points and
        /// save them, then zeroes the big-font positions.
        /// </summary>
        [Fact]
        public void MainViewGathersTheClusterSavesItAndZeroesThePositions()
        {
            Start();
            m_device.SetCurrentLaserState(1);
            m_device.UpdateControllerStatus();
            UserControl main = Field<UserControl>("m_Main");
            TabControl views = ProgramTests.Field<TabControl>(main, "m_tabControl");
            views.SelectedTab = ProgramTests.Field<TabPage>(main, "tabPageCloud");
            UserControl cluster = ProgramTests.Field<UserControl>(main, "m_clusterViewControl");
            string file = TempFile();
            // Saves again and again until the file has at least 4 + 5 = 9 lines; line index 4, the
            // first after four leading lines, must then hold exactly two tab-separated fields.
            Assert.True(ProgramTests.Pump(() =>
            {
                ProgramTests.Call(cluster, "SaveInFile", file);
                return File.ReadAllLines(file).Length >= 4 + 5;
            }));
            string[] point = File.ReadAllLines(file)[4].Split('\t');
            Assert.Equal(2, point.Length);
            File.Delete(file);

            views.SelectedTab = ProgramTests.Field<TabPage>(main, "tabPageBigFont");
            UserControl positions = ProgramTests.Field<UserControl>(main, "m_positionControl");
            // The local zero must show X as zero with four decimals; the expected text uses the
            // same F4 format in the current culture, so a decimal comma still matches.
            ProgramTests.Click(positions, "buttonLocalZero_Click");
            Assert.Equal(0.0.ToString("F4"), ProgramTests.Field<TextBox>(positions, "m_textBoxPositionX").Text);
        }

        /// <summary>
        /// Asks for 5 points at a period of 100, waits for the run to finish, then checks the file
        /// it saves.
        /// </summary>
        [Fact]
        public void DynamicTriggerTakesTheAskedPointsAndSavesThem()
        {
            Start();
            Select("tabPageAcquisition");
            m_device.SetCurrentLaserState(1);
            m_device.UpdateControllerStatus();
            UserControl acquisition = Field<UserControl>("m_acquisitionControl");
            ProgramTests.Field<TextBox>(acquisition, "m_textBoxNbPoints").Text = "5";
            ProgramTests.Field<TextBox>(acquisition, "m_textBoxPeriod").Text = "100";
            Button run = ProgramTests.Field<Button>(acquisition, "buttonRun");
            string idle = run.Text;
            ProgramTests.Click(acquisition, "buttonRun_Click");
            // The button caption changes while the run lasts, so its return to the idle text marks
            // the end of the run.
            Assert.NotEqual(idle, run.Text);
            Assert.True(ProgramTests.Pump(() => run.Text == idle));
            string file = TempFile();
            ProgramTests.Call(acquisition, "SaveInFile", file);
            string[] lines = File.ReadAllLines(file);
            Assert.Equal(Text("AcquisitionDynamic"), lines[0]);
            Assert.Equal(Text("NbPoints") + "\t5", lines[3]);
            Assert.Equal(5, lines.Length - Array.IndexOf(lines, "X \tY ") - 1);
            File.Delete(file);
        }

        /// <summary>
        /// Points the applet at the XPS fixture with a TCPIP socket resource string, then uses the
        /// first trigger of the list with 30 points every 10.
        /// </summary>
        [Fact]
        public void XpsDataLoggerRunsToItsDoneMessage()
        {
            Start("TCPIP::127.0.0.1::" + m_xps.Port + "::SOCKET:XPS");
            Select("tabPageAcquisition");
            UserControl acquisition = Field<UserControl>("m_acquisitionControl");
            ProgramTests.Field<ComboBox>(acquisition, "comboBoxTriggerList").SelectedIndex = 0;
            ProgramTests.Field<TextBox>(acquisition, "textBoxNbPoints").Text = "30";
            ProgramTests.Field<TextBox>(acquisition, "textBoxPeriod").Text = "10";
            Button run = ProgramTests.Field<Button>(acquisition, "buttonRunXPS");
            Label message = ProgramTests.Field<Label>(acquisition, "labelXPSMessage");
            // A count that is no number is shown and nothing runs.
            ProgramTests.Field<TextBox>(acquisition, "textBoxNbPoints").Text = "3O";
            ProgramTests.Click(acquisition, "buttonRunXPS_Click");
            // "3O" ends with the letter O in place of a zero; the message must mention format and
            // the button caption stays "Run".
            Assert.True(ProgramTests.Pump(() => message.Text.Contains("format")), message.Text);
            Assert.Equal("Run", run.Text);
            ProgramTests.Field<TextBox>(acquisition, "textBoxNbPoints").Text = "30";
            ProgramTests.Click(acquisition, "buttonRunXPS_Click");
            // The run is over once the done text is shown and the button reads "Run" again.
            Assert.True(ProgramTests.Pump(() => message.Text.Contains(Text("AcquisitionXpsDone")) && run.Text == "Run"), message.Text);
        }

        /// <summary>
        /// Saves a named configuration and applies it, sends filter and gains as volatile settings,
        /// removes the user configurations, then tries a range that does not parse.
        /// </summary>
        [Fact]
        public void SetupSavesAConfigurationAndSendsFilterAndGainsToTheDevice()
        {
            Start();
            Select("tabPageParameters");
            Field<TextBox>("textBoxUnit").Text = "mdeg";
            Field<TextBox>("textBoxRange").Text = "100";
            // Ratios are typed in the current culture, as a user would type them.
            Field<TextBox>("textBoxRatioX").Text = 0.057296.ToString(CultureInfo.CurrentCulture);
            Field<TextBox>("textBoxRatioY").Text = 0.5.ToString(CultureInfo.CurrentCulture);
            Call("SaveNewLDSConfiguration", "Mine");
            // Index 3 is the first user slot; the stored string carries both ratios with eight
            // decimals and a dot whatever the culture.
            Assert.Equal("Mine;mdeg;100;0.05729600;0.50000000", m_device.GetUserLDSConfigurationFromIndex(3));
            Assert.Contains("Mine", Field<ComboBox>("comboBoxConfigName").Items.Cast<object>().Select(o => o.ToString()));
            // The grid's document holds it; Configuration Save (or closing) writes the file.
            ProgramTests.Click(m_applet, "buttonSetupSave_Click");
            // In the file the first user configuration is named Configuration1, though its slot
            // index is 3.
            Assert.Contains("Configuration1=\"Mine;mdeg;100;0.05729600;0.50000000\"", File.ReadAllText(m_applet.GetConfigurationXMLPath()));
            Assert.Equal("mdeg", m_device.GetUnit());
            // The Y coefficient must become the factory one times the Y ratio of 0.5, compared to
            // one decimal place.
            Assert.Equal(m_device.FactoryCalibrationCoefficientY * 0.5, m_device.GetCalibrationCoefficients()[1], 1);

            Field<TextBox>("paramUserLowPassFilterFreq").Text = "50";
            ProgramTests.Click(m_applet, "buttonSetFilterVolatile_Click");
            // Each volatile button sends what was typed; reading back gives 50 for the filter and
            // 5 and 2 for the X and Y gains.
            Assert.Equal(50, m_device.GetLowPassFilterFrequency());
            Field<ComboBox>("comboBoxGainX").SelectedItem = "5";
            Field<ComboBox>("comboBoxGainY").SelectedItem = "2";
            ProgramTests.Click(m_applet, "buttonSetAnalogOutputsVolatile_Click");
            Assert.Equal(new double[] { 5, 2 }, m_device.GetGainsForAnalogImage());

            ProgramTests.Answer(DialogResult.Yes, () => ProgramTests.Click(m_applet, "buttonConfigRemoveAll_Click"));
            // Remove all is confirmed with Yes, after which slot 3 reads back as an empty string.
            Assert.Equal(string.Empty, m_device.GetUserLDSConfigurationFromIndex(3));

            // A range that is no number leaves the setup buttons usable.
            Field<TextBox>("textBoxRange").Text = "1OO";
            // "1OO" spells the range with letters O; even after the confirmed set attempt the set
            // button must stay enabled.
            ProgramTests.Answer(DialogResult.Yes, () => ProgramTests.Click(m_applet, "buttonConfigSetVolatile_Click"));
            Assert.True(Field<Button>("buttonConfigSetVolatile").Enabled);
        }

        /// <summary>
        /// Runs the four-position check on the device: start, then next shows the step window, then
        /// the four captures in order.
        /// </summary>
        [Fact]
        public void PerformanceCheckTakesTheFourPositionsAndShowsItsResult()
        {
            Start();
            Select("tabPageCalibration");
            m_device.SetCurrentLaserState(1);
            m_device.UpdateControllerStatus();
            UserControl calibration = Field<UserControl>("m_calibrationControl");
            ProgramTests.Click(calibration, "buttonCalibrationStart_Click");
            ProgramTests.Click(calibration, "buttonNext_Click");
            Form info = ProgramTests.Field<Form>(calibration, "dlgCalibrationInfo");
            Assert.True(info.Visible);
            // Closed by the user, the step window is only hidden.
            info.Close();
            // Close must not dispose the step window, so the same Form object can be checked again
            // below.
            Assert.False(info.IsDisposed);
            for (int i = 1; i <= 4; i++)
                ProgramTests.Click(calibration, "buttonGetPositions" + i + "_Click");
            // The stand-in's spot does not follow a kit: the four positions nearly agree, far from
            // the reference angle.
            Assert.NotEqual(string.Empty, ProgramTests.Field<TextBox>(calibration, "ErrorX").Text);
            // The result must be the error message, and ErrorX only has to hold some text.
            Assert.Equal(Text("CalibrationError"), ProgramTests.Field<Label>(calibration, "labelResultMessage").Text);
            // The next check shows the same window again.
            ProgramTests.Click(calibration, "buttonCalibrationStart_Click");
            ProgramTests.Click(calibration, "buttonNext_Click");
            // Shown again after a second start, the same hidden window was reused.
            Assert.True(info.Visible);
        }

        [Fact]
        public void PerformanceCheckPassesWithinItsLimitOnly()
        {
            // ErrorX reads 2.0 for captures of ±1.02 against the 1.0 reference, so it shows a
            // percentage; captures off by 2% on X with 2.5% on Y pass, while 3.1% on X or 4% on Y
            // fails.
            CalibrationCheck(1.02, -1.02, 0.975, -0.975);
            Assert.Equal(Text("CalibrationSuccessful"), m_result.Text);
            // Replacing a comma lets the check pass in cultures that write a decimal comma.
            Assert.Equal("2.0", m_errorX.Text.Replace(',', '.'));
            CalibrationCheck(1.031, -1.031, 1, -1);
            Assert.Equal(Text("CalibrationError"), m_result.Text);
            CalibrationCheck(1, -1, 0.96, -0.96);
            Assert.Equal(Text("CalibrationError"), m_result.Text);
        }

        /// <summary>
        /// NextDate takes the month/day/year text the CD reply carries; a date a year ahead must
        /// turn the box green, today orange, and a year past red.
        /// </summary>
        [Fact]
        public void NextCalibrationDateIsColouredByHowSoonItIsDue()
        {
            Pelrevan.CONEXLDS.Controls.CalibrationControl calibration = new Pelrevan.CONEXLDS.Controls.CalibrationControl();
            TextBox next = ProgramTests.Field<TextBox>(calibration, "NextRecommendedCalibrationDate");
            Func<DateTime, System.Drawing.Color> colour = date =>
            {
                calibration.NextDate = date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
                return next.ForeColor;
            };
            Assert.Equal(System.Drawing.Color.Green, colour(DateTime.Today.AddYears(1)));
            Assert.Equal(System.Drawing.Color.Orange, colour(DateTime.Today));
            Assert.Equal(System.Drawing.Color.Red, colour(DateTime.Today.AddYears(-1)));
        }

        /// <summary>
        /// Set by each CalibrationCheck call to the new control's result label and X error box, so
        /// assertions read the latest check.
        /// </summary>
        private Label m_result;
        private TextBox m_errorX;

        /// <summary>Checks four captures (+X, +Y, -X, -Y) against the default 1.0 reference angle.</summary>
        private void CalibrationCheck(double x1, double x3, double y2, double y4)
        {
            // A new control for each check, so captures from an earlier call never mix in.
            Pelrevan.CONEXLDS.Controls.CalibrationControl calibration = new Pelrevan.CONEXLDS.Controls.CalibrationControl();
            double[] x = ProgramTests.Field<double[]>(calibration, "m_positionX");
            double[] y = ProgramTests.Field<double[]>(calibration, "m_positionY");
            // Indexes 0 and 2 hold the X captures and 1 and 3 the Y captures, matching +X, +Y, -X,
            // -Y; every other slot keeps 0.
            x[0] = x1; x[2] = x3; y[1] = y2; y[3] = y4;
            // The private check works on these arrays alone, so no device is involved.
            ProgramTests.Call(calibration, "CheckCalibration");
            m_result = ProgramTests.Field<Label>(calibration, "labelResultMessage");
            m_errorX = ProgramTests.Field<TextBox>(calibration, "ErrorX");
        }

        [Fact]
        public void DiagnosticsSendsACommandFileLineByLine()
        {
            Start();
            Select("tabPageDiagnostics");
            string file = TempFile();
            File.WriteAllLines(file, new[] { "1VE", "1ID?" });
            Call("ReadCommandFile", file, m_device);
            string response = Field<RichTextBox>("richTextBoxResponse").Text;
            Assert.Contains("1VE CONEX-LDS stand-in 1.0.0", response);
            Assert.Contains("<<1IDLDS stand-in", response);
            File.Delete(file);
        }

        [Fact]
        public void ACommandTheDeviceRefusesShowsItsError()
        {
            Start();
            Select("tabPageDiagnostics");
            // OH is a command code the library knows and the stand-in does not: no reply comes.
            Field<TextBox>("textBoxCommand").Text = "1OH?";
            // In the device program an unknown code sets its TE value to "A", which the next TE
            // query returns once before it goes back to "@"; the status line below expects that A.
            ProgramTests.Click(m_applet, "buttonSend_Click");
            Assert.Contains(Text("Error_InCommandExecution"), Field<Label>("labelStatusBar").Text);
            Assert.Contains("CONEX-LDS>>1OH?", Field<RichTextBox>("richTextBoxResponse").Text);
            // The history entry carries the device name before the command, without the ">>"
            // marker of the response box.
            Assert.Equal("CONEX-LDS:1OH?", Field<ListBox>("listBoxCommandHistory").Items.Cast<object>().Last().ToString());
            // The device's error for it reaches the status list.
            Assert.Contains(Field<ListBox>("listBoxStatus").Items.Cast<object>(), o => o.ToString().EndsWith("1OH?: Error code = A"));
        }

        /// <summary>
        /// Edits the setup grid's XML nodes in place and saves; the device interface must then hold
        /// the new polling interval, X axis name and Y direction, and the file the new interval.
        /// </summary>
        [Fact]
        public void ConfigurationSaveReappliesItsSettings()
        {
            Start();
            Select("tabPageSetUp");
            System.Xml.XmlNode root = Field<XmlViewer.XmlGrid>("m_xmlGridsetup").XmlGridDocument.RootNode.XmlNode;
            root["InstrumentInformation"].Attributes["PollingInterval"].Value = "350";
            root["LDS"].Attributes["XAxisName"].Value = "Tilt";
            root["LDS"].Attributes["YDirection"].Value = "negative";
            ProgramTests.Click(m_applet, "buttonSetupSave_Click");
            Assert.Equal(350, m_device.ConfigPollingInterval);
            Assert.Equal("Tilt", m_device.AxisNameX);
            Assert.True(m_device.NegativeDirectionY);
            Assert.Contains("PollingInterval=\"350\"", File.ReadAllText(m_applet.GetConfigurationXMLPath()));
        }

        [Fact]
        public void LoggingWritesTheLogUnderTheConfiguredPath()
        {
            // The window begins one second before Start, so a log file whose write time falls
            // close to the start still counts.
            DateTime start = DateTime.Now.AddSeconds(-1);
            Start();
            m_applet.EnableLog(true);
            Assert.NotNull(m_applet.ConexLog);
            // LogPath "\Log" is under the parent of the folder that holds the program.
            string folder = Path.Combine(Path.GetDirectoryName(StandIns.Dir), "Log");
            // Waits for a .log file in that folder, written since the window began, whose text
            // holds the Load_Config resource text.
            Assert.True(ProgramTests.Pump(() => Directory.Exists(folder) && Directory.GetFiles(folder, "*.log")
                .Any(f => File.GetLastWriteTime(f) >= start && File.ReadAllText(f).Contains(Text("Load_Config")))));
        }

        /// <summary>
        /// An empty name must raise only the config-empty message, answered with OK, and the first
        /// free slot stays 3, so nothing was added.
        /// </summary>
        [Fact]
        public void AnEmptyConfigurationNameIsRefusedWithItsMessage()
        {
            Start();
            Select("tabPageParameters");
            Assert.Equal(new[] { Text("MessageConfigEmpty") }, ProgramTests.Answer(DialogResult.OK, () => Call("SaveNewLDSConfiguration", string.Empty)));
            Assert.Equal(3, m_device.GetUserLDSConfigurationIndexFree());
        }

        /// <summary>
        /// Each About row has its label as text and its value in the second column; coefficients
        /// are compared through ToString in the current culture, and the serial comes from the
        /// device program's CD reply.
        /// </summary>
        [Fact]
        public void AboutTabShowsEachCalibrationCoefficientUnderItsAxis()
        {
            Start();
            DeviceInterfaceLDS device = m_device;
            Call("FillAboutDataGrid");
            ListView about = Field<ListView>("listViewAbout");
            Func<string, string> value = label => about.Items.Cast<ListViewItem>().First(i => i.Text == label).SubItems[1].Text;
            Assert.Equal(device.FactoryCalibrationCoefficientX.ToString(), value("Calibration coefficient X"));
            Assert.Equal(device.FactoryCalibrationCoefficientY.ToString(), value("Calibration coefficient Y"));
            Assert.Equal("LDS00001", value("Serial number"));
        }

        [Fact]
        public void EveryUserConfigurationSlotIsKept()
        {
            DeviceInterfaceLDS device = new DeviceInterfaceLDS("CONEX-LDS");
            // Slots 0-2 hold the factory, arc-sec and mdeg configurations, 3-12 the ten user ones.
            device.AddUserLDSConfiguration(12, "Last;urad;100;1;1");
            // Reading back the exact string shows the last slot is stored and not dropped.
            Assert.Equal("Last;urad;100;1;1", device.GetUserLDSConfigurationFromIndex(12));
        }
        [Fact]
        public void ConfigurationStringDecodesWithItsDefaults()
        {
            DeviceInterfaceLDS device = new DeviceInterfaceLDS("CONEX-LDS");
            string name = null, unit = null;
            int range = 0;
            double ratioX = 0, ratioY = 0;
            // A full string fills all five outputs: name and unit as text, range as an int, both
            // ratios as doubles.
            device.DecodeLDSConfiguration("ArcSec;arcsec;400;0.206265;0.5", ref name, ref unit, ref range, ref ratioX, ref ratioY);
            Assert.Equal(new object[] { "ArcSec", "arcsec", 400, 0.206265, 0.5 }, new object[] { name, unit, range, ratioX, ratioY });
            // Empty numbers keep their defaults; fewer than five fields keep every default.
            device.DecodeLDSConfiguration("Empty;urad;;;", ref name, ref unit, ref range, ref ratioX, ref ratioY);
            Assert.Equal(new object[] { "Empty", "urad", 2000, 1.0, 1.0 }, new object[] { name, unit, range, ratioX, ratioY });
            device.DecodeLDSConfiguration("Short;mdeg;100", ref name, ref unit, ref range, ref ratioX, ref ratioY);
            // The failed decode still overwrites name and unit with empty text instead of keeping
            // "Empty" and "urad" from the call before.
            Assert.Equal(new object[] { "", "", 2000, 1.0, 1.0 }, new object[] { name, unit, range, ratioX, ratioY });
            // Names match whatever their case; the first free slot follows the used ones.
            device.AddUserLDSConfiguration(0, "Factory;urad;2000;1;1");
            device.AddUserLDSConfiguration(1, "Mine;mdeg;100;0.057296;0.057296");
            Assert.Equal(1, device.GetUserLDSConfigurationIndexFromConfigName("MINE"));
            Assert.Equal(-1, device.GetUserLDSConfigurationIndexFromConfigName("Other"));
            Assert.Equal(2, device.GetUserLDSConfigurationIndexFree());
        }
    }
}
