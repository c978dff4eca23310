/*
 * Tests the XPS command interface against the XPS controller program that XpsFixture starts once
 * for the whole class on a free loopback port, and against a local listener that answers badly.
 * Each test opens its own XPS object, so the tests share only that process. Expected error texts
 * are read from resources rather than written out.
 */
using System.Net;
using System.Net.Sockets;
using System.Resources;
using System.Threading;
using CommandInterfaceXPS;
using Xunit;

namespace Tests
{
    public class XPSCommandInterfaceTests : IClassFixture<XpsFixture>
    {
        private readonly XpsFixture m_fixture;
        /// <summary>
        /// Reads the expected messages from the resources of the assembly that holds XPS, so the
        /// tests follow the same texts and culture lookup.
        /// </summary>
        private static readonly ResourceManager Texts = new ResourceManager("Pelrevan.XPS.ResourceXPS", typeof(XPS).Assembly);

        public XPSCommandInterfaceTests(XpsFixture fixture)
        {
            m_fixture = fixture;
        }

        [Fact]
        public void CallsReturnTheControllersValues()
        {
            XPS xps = new XPS();
            Assert.Equal(0, xps.OpenInstrument("127.0.0.1", m_fixture.Port, 5000));
            Assert.True(xps.IsDeviceConnected());
            string version, error;
            int id;
            Assert.Equal(0, xps.FirmwareVersionGet(out version, out error));
            Assert.Equal("XPS stand-in firmware 1.0", version);
            Assert.Equal(0, xps.EventExtendedStart(out id, out error));
            // A positive identifier shows the controller registered the event that the next call
            // removes.
            Assert.True(id > 0);
            Assert.Equal(0, xps.EventExtendedRemove(id, out error));
            xps.CloseInstrument();
        }

        [Fact]
        public void ControllerErrorCodeGivesFailureWithTheCode()
        {
            XPS xps = new XPS();
            xps.OpenInstrument("127.0.0.1", m_fixture.Port, 5000);
            string error;
            // 987654 was never returned by EventExtendedStart, so the controller answers with an
            // error code, which comes back as the error string.
            Assert.Equal(XPS.FAILURE, xps.EventExtendedRemove(987654, out error));
            Assert.Equal("-83", error);
            xps.CloseInstrument();
        }

        [Fact]
        public void NoLinkGivesLinkNotOpenText()
        {
            XPS xps = new XPS();
            string version, error;
            // No OpenInstrument has run yet, so the call fails before anything is sent.
            Assert.Equal(XPS.FAILURE, xps.FirmwareVersionGet(out version, out error));
            Assert.Equal(Texts.GetString("Error_001"), error);
            // FreePort releases its port at once, so nothing listens there and opening must fail.
            Assert.NotEqual(0, xps.OpenInstrument("127.0.0.1", StandIns.FreePort(), 5000));
        }

        [Fact]
        public void ReplyThatNeverCompletesFailsAfterTheTimeout()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Reads one request, then sends only "0," and nothing more, so the client waits on an
            // unfinished reply.
            new Thread(() =>
            {
                TcpClient client = listener.AcceptTcpClient();
                client.GetStream().Read(new byte[256], 0, 256);
                client.GetStream().Write(new byte[] { (byte)'0', (byte)',' }, 0, 2);
            }) { IsBackground = true }.Start();
            XPS xps = new XPS();
            xps.OpenInstrument("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, 5000);
            // Short timeouts make the unfinished reply fail in about half a second instead of the
            // opening's 5000.
            xps.SetTimeout(500, 500);
            int status;
            string error;
            Assert.Equal(XPS.FAILURE, xps.ControllerStatusGet(out status, out error));
            Assert.StartsWith(Texts.GetString("Error_007"), error);
            listener.Stop();
        }
    }
}
