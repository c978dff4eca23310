using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Tests
{
    /// <summary>Starts the stand-ins the way the start command does.</summary>
    static class StandIns
    {
        public static readonly string Dir = Path.GetDirectoryName(typeof(StandIns).Assembly.Location);

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static Process Start(string file, string arguments)
        {
            Process process = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            process.OutputDataReceived += (s, e) => { };
            process.ErrorDataReceived += (s, e) => { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            EventHandler stop = (s, e) => { try { process.Kill(); } catch (Exception) { } };
            AppDomain.CurrentDomain.DomainUnload += stop;
            AppDomain.CurrentDomain.ProcessExit += stop;
            return process;
        }

        /// <summary>The XPS stand-in on 127.0.0.1; returns its port once it listens.</summary>
        public static int StartXps()
        {
            int port = FreePort();
            Start("mono", "\"" + Path.Combine(Dir, "XPSController.exe") + "\" " + port);
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) return port; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new TimeoutException("XPS stand-in did not start");
        }

        private static int s_nextDevice = 40;
        private static readonly Dictionary<string, Process> s_ptys = new Dictionary<string, Process>();

        /// <summary>
        /// Puts a program behind a pty linked at /dev/ttyUSB&lt;n&gt; with socat, as the start command
        /// does; returns the port name once it is there.
        /// </summary>
        public static string StartPty(string socatAddress)
        {
            string port = "/dev/ttyUSB" + Interlocked.Increment(ref s_nextDevice);
            // A link left by an earlier run would be opened before socat replaces it.
            File.Delete(port);
            s_ptys[port] = Start("socat", "PTY,link=" + port + ",raw,echo=0 \"" + socatAddress + "\"");
            for (int i = 0; i < 100 && !File.Exists(port); i++)
                Thread.Sleep(50);
            return port;
        }

        /// <summary>Stops the program behind the pty and removes its link.</summary>
        public static void StopPty(string port)
        {
            try { s_ptys[port].Kill(); } catch (Exception) { }
            File.Delete(port);
        }

        /// <summary>The CONEX-LDS device stand-in behind a pty.</summary>
        public static string StartDevice()
        {
            return StartPty("EXEC:mono " + Path.Combine(Dir, "ConexLDSDevice.exe"));
        }
    }

    public class DeviceFixture : IDisposable
    {
        public readonly string Port = StandIns.StartDevice();

        public void Dispose()
        {
            StandIns.StopPty(Port);
        }
    }

    public class XpsFixture
    {
        public readonly int Port = StandIns.StartXps();
    }
}
