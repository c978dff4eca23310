using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Pelrevan.CONEXLDS;
using Xunit;

namespace Tests
{
    /// <summary>The applet's jobs on the device stand-in, through the applet as it joins its parts.</summary>
    public class AppletJobsTests : IClassFixture<DeviceFixture>
    {
        private readonly DeviceFixture m_fixture;

        public AppletJobsTests(DeviceFixture fixture)
        {
            m_fixture = fixture;
            ProgramTests.CopyDefaultConfiguration();
        }

        [Fact]
        public void AboutTabShowsEachCalibrationCoefficientUnderItsAxis()
        {
            CONEXLDSApplet applet = ProgramTests.StartApplet(m_fixture.Port, "Test" + Guid.NewGuid().ToString("N"));
            DeviceInterfaceLDS device = ProgramTests.Field<DeviceInterfaceLDS>(applet, "m_ConexDevice");
            ProgramTests.Call(applet, "FillAboutDataGrid");
            ListView about = ProgramTests.Field<ListView>(applet, "listViewAbout");
            Func<string, string> value = label => about.Items.Cast<ListViewItem>().First(i => i.Text == label).SubItems[1].Text;
            Assert.Equal(device.FactoryCalibrationCoefficientX.ToString(), value("Calibration coefficient X"));
            Assert.Equal(device.FactoryCalibrationCoefficientY.ToString(), value("Calibration coefficient Y"));
            Assert.Equal("LDS00001", value("Serial number"));
            device.StopApplet();
            applet.Dispose();
        }

        [Fact]
        public void EveryUserConfigurationSlotIsKept()
        {
            DeviceInterfaceLDS device = new DeviceInterfaceLDS("CONEX-LDS");
            // Slots 0-2 hold the factory, arc-sec and mdeg configurations, 3-12 the ten user ones.
            device.AddUserLDSConfiguration(12, "Last;urad;100;1;1");
            Assert.Equal("Last;urad;100;1;1", device.GetUserLDSConfigurationFromIndex(12));
        }
    }
}
