using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LaunchAppletEXE;
using Pelrevan.CONEXLDS;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The program's start: the launcher and the applet, with their files under the parent of the
    /// folder that holds CONEXLDS.exe, as in the run layout.
    /// </summary>
    public class ProgramTests : IClassFixture<DeviceFixture>
    {
        private static readonly string ConfigFolder = Path.Combine(Path.GetDirectoryName(StandIns.Dir), "Config");
        private static readonly string DefaultConfiguration = Path.Combine(ConfigFolder, "Pelrevan.CONEXLDS.Configuration.xml");
        private readonly DeviceFixture m_fixture;

        public ProgramTests(DeviceFixture fixture)
        {
            m_fixture = fixture;
            CopyDefaultConfiguration();
        }

        /// <summary>Puts the shipped default configuration where the applet looks for it.</summary>
        internal static void CopyDefaultConfiguration()
        {
            Directory.CreateDirectory(ConfigFolder);
            File.Copy(Path.Combine(StandIns.Dir, "../../../../Pelrevan/Config/Pelrevan.CONEXLDS.Configuration.xml"), DefaultConfiguration, true);
        }

        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        internal static void Call(object owner, string name, params object[] arguments)
        {
            owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, arguments);
        }

        /// <summary>Runs a control's click handler as a click on it does.</summary>
        internal static void Click(object owner, string handler)
        {
            Call(owner, handler, null, EventArgs.Empty);
        }

        /// <summary>Starts the applet as the launcher does, with a fresh per-caption configuration.</summary>
        internal static CONEXLDSApplet StartApplet(string port, string caption, string xpsKey = null)
        {
            CONEXLDSApplet applet = new CONEXLDSApplet();
            if (xpsKey == null)
                applet.StartApplet(new[] { "InstrumentKey", "Caption" }, new[] { port, caption });
            else
                applet.StartApplet(new[] { "InstrumentKey", "XPS_InstrumentKey", "Caption" }, new[] { port, xpsKey, caption });
            return applet;
        }

        /// <summary>Runs the message loop, as the program's would, until the condition holds or 20 s pass.</summary>
        internal static bool Pump(Func<bool> until)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return until();
        }

        /// <summary>
        /// Runs the action and answers each message box it shows as a user would; returns their
        /// texts.
        /// </summary>
        internal static List<string> Answer(DialogResult answer, Action action)
        {
            List<string> texts = new List<string>();
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    texts.Add(box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box) as string);
                    box.DialogResult = answer;
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return texts;
        }

        [Fact]
        public void LauncherOpensTheAppletOnTheDiscoveredDevice()
        {
            File.WriteAllText(Path.Combine(ConfigFolder, "Pelrevan.CONEXLDS.Configuration.ini"),
                "[Conex-LDS Applet]\r\nCONEXLDS_InstrumentKey=" + m_fixture.Port + "\r\nLog=0\r\n");
            LaunchApplet launcher = new LaunchApplet();
            Call(launcher, "buttonDiscover_Click", null, EventArgs.Empty);
            Assert.Contains(m_fixture.Port, Field<CheckedListBox>(launcher, "DiscoveredInstrumentList").CheckedItems.Cast<object>().Select(o => o.ToString()));
            List<CONEXLDSApplet> before = Application.OpenForms.OfType<CONEXLDSApplet>().ToList();
            Call(launcher, "buttonlaunch_Click", null, EventArgs.Empty);
            CONEXLDSApplet applet = Application.OpenForms.OfType<CONEXLDSApplet>().Single(a => !before.Contains(a));
            DeviceInterfaceLDS device = Field<DeviceInterfaceLDS>(applet, "m_ConexDevice");
            Assert.False(device.IsCommunicationStopped);
            Assert.Equal(m_fixture.Port, device.InstrumentKey);
            applet.Hide();
            device.StopApplet();

            // A key saved with XPS checked and its address box empty is read at the next start.
            File.WriteAllText(Path.Combine(ConfigFolder, "Pelrevan.CONEXLDS.Configuration.ini"),
                "[Conex-LDS Applet]\r\nXPS_InstrumentKey=TCPIP::::5001::SOCKET:XPS\r\nLog=0\r\n");
            System.Threading.Thread start = new System.Threading.Thread(() => launcher = new LaunchApplet()) { IsBackground = true };
            start.Start();
            Assert.True(start.Join(10000));
            Assert.Equal("5001", Field<TextBox>(launcher, "m_textBox_XPS_IPPort").Text);
        }

        [Fact]
        public void AppletStartReadsTheSerialNumberAndLivePositions()
        {
            string caption = "Test" + Guid.NewGuid().ToString("N");
            CONEXLDSApplet applet = StartApplet(m_fixture.Port, caption);
            DeviceInterfaceLDS device = Field<DeviceInterfaceLDS>(applet, "m_ConexDevice");
            Assert.Equal("LDS00001", device.FactorySerialNumber);
            // The per-caption configuration is made from the default one and takes the serial number.
            string configuration = Path.Combine(ConfigFolder, "Pelrevan.CONEXLDS.Configuration_" + caption + ".xml");
            Assert.True(File.Exists(configuration));
            XmlViewer.XmlGrid grid = Field<XmlViewer.XmlGrid>(applet, "m_xmlGridsetup");
            Assert.Equal("LDS00001", grid.XmlGridDocument.RootNode.XmlNode["LDSInformation"].Attributes["LDSSerialNumber"].Value);
            device.SetCurrentLaserState(1);
            device.UpdateControllerStatus();
            double[] positions = device.GetCurrentPositionsAndLaserPower();
            Assert.True(positions[0] != 0 || positions[1] != 0);
            device.SetCurrentLaserState(0);
            device.StopApplet();
            applet.Dispose();
            File.Delete(configuration);
        }
    }
}
