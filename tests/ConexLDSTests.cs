using System.IO;
using System.Resources;
using CommandInterfaceConexLDS;
using Diagnostics.Logging.Applet;
using Xunit;

namespace Tests
{
    public class ConexLDSTests : IClassFixture<DeviceFixture>
    {
        /// <summary>
        /// The expected messages are read from the command layer's own resources, so the asserts
        /// follow whatever text that assembly carries.
        /// </summary>
        private static readonly ResourceManager Texts = new ResourceManager("Pelrevan.CONEXLDS.ResourceConexLDS", typeof(ConexLDS).Assembly);
        private readonly DeviceFixture m_fixture;

        public ConexLDSTests(DeviceFixture fixture)
        {
            m_fixture = fixture;
        }

        private ConexLDS Open(string port)
        {
            ConexLDS conex = new ConexLDS(null);
            Assert.Equal(ConexLDS.SUCCESS, conex.OpenInstrument(port));
            return conex;
        }

        [Fact]
        public void ReadsVersionPositionsAndLightLevelAndASetterReadsBack()
        {
            ConexLDS conex = Open(m_fixture.Port);
            string version, error, offsets;
            double x, y, power, gain;
            Assert.Equal(ConexLDS.SUCCESS, conex.VE(1, out version, out error));
            Assert.Contains("CONEX-LDS", version);
            Assert.Equal(ConexLDS.SUCCESS, conex.LB_Set(1, 1, out error));
            Assert.Equal(ConexLDS.SUCCESS, conex.GP(1, out x, out y, out power, out error));
            Assert.True(power > 0);
            Assert.Equal(ConexLDS.SUCCESS, conex.GX_Set(1, 0.25, out error));
            Assert.Equal(ConexLDS.SUCCESS, conex.GX_Get(1, out gain, out error));
            Assert.Equal(0.25, gain);
            // The XX value is what follows the command code.
            Assert.Equal(ConexLDS.SUCCESS, conex.XX_Get(1, 3, out offsets, out error));
            Assert.Equal("0,0,0,0", offsets);
            conex.LB_Set(1, 0, out error);
            conex.CloseInstrument();
        }

        [Fact]
        public void StatusDecodesHexErrorBitsAndState()
        {
            ConexLDS conex = Open(m_fixture.Port);
            string errors, state, error;
            // Switching the laser off first makes the expected status independent of what another
            // test left on the shared port.
            conex.LB_Set(1, 0, out error);
            // Laser off: error field "0200" is the B2 bit (no power) alone; state 32 is ready.
            Assert.Equal(ConexLDS.SUCCESS, conex.TS(1, out errors, out state, out error));
            // The decoded errors string is one text per set bit, each followed by a comma, so a
            // single bit gives one text and a trailing comma.
            Assert.Equal(Texts.GetString("ControllerErrorB2") + ",", errors);
            Assert.Equal("32", state);
            conex.CloseInstrument();
        }

        [Fact]
        public void TextThatIsNoCommandIsNotSent()
        {
            ConexLDS conex = Open(m_fixture.Port);
            string response = string.Empty;
            // "hello" has no leading address and two-letter code, so the call returns 1 and puts
            // the Error_004 text in the response.
            Assert.Equal(1, conex.WriteToInstrument("hello", ref response, 0));
            Assert.Equal(Texts.GetString("Error_004"), response);
            conex.CloseInstrument();
        }

        [Fact]
        public void ReplyWithoutTheCommandOrNoReplyFails()
        {
            string error;
            double gain;
            // sed -u rewrites the leading address, code and '?' of each line to 1ZZ9 and flushes
            // each line, so "1GX?" comes back as "1ZZ9", a reply that does not echo 1GX.
            string otherPort = StandIns.StartPty("EXEC:sed -u s/^[0-9A-Z?]*/1ZZ9/");
            ConexLDS other = Open(otherPort);
            Assert.Equal(ConexLDS.FAILURE, other.GX_Get(1, out gain, out error));
            Assert.Equal(Texts.GetString("Error_006"), error);
            other.CloseInstrument();
            StandIns.StopPty(otherPort);

            // sleep 600 never answers, so the query can only time out; the test checks just that
            // some error text is given.
            string silentPort = StandIns.StartPty("EXEC:sleep 600");
            ConexLDS silent = Open(silentPort);
            Assert.Equal(ConexLDS.FAILURE, silent.GX_Get(1, out gain, out error));
            Assert.NotEmpty(error);
            silent.CloseInstrument();
            StandIns.StopPty(silentPort);
        }

        [Fact]
        public void LogWritesEntriesAtOrAboveItsLevel()
        {
            string folder = Path.Combine(Path.GetTempPath(), "conexlds-log-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // This is set before the log is created, so TestLog's files go into the fresh folder.
            LogManager.Instance.SetBaseProperty("logFilePath", folder + Path.DirectorySeparatorChar);
            Log log = LogManager.Instance.GetLog("TestLog");
            // With the level at WARNING, Error is at or above it and kept, and Info is below it
            // and dropped.
            LogManager.Instance.SetBaseProperty(log, "loggingLevel", Log.LOG_LEVEL_WARNING.ToString());
            log.Error("Test", "kept-entry");
            log.Info("Test", "dropped-entry");
            log.Shutdown();
            string text = string.Empty;
            // Every file under the folder is read, at any depth, so the test does not depend on
            // the log's file name or layout.
            foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
                text += File.ReadAllText(file);
            Assert.Contains("kept-entry", text);
            Assert.DoesNotContain("dropped-entry", text);
        }
    }
}
