// Stand-in for the XPS motion controller (a server that commands other machines; not rebuilt here).
// A TCP server on 127.0.0.1 (port from the command line) that answers the XPS text protocol:
// a request "Name(arg,...)" gets "0,<one value per output placeholder>,EndOfAPI". It keeps the
// little state the applet and the toolbox example need: the gathering sample count that grows
// after a start, event ids, and each positioner's position for moves and jogs in its two groups,
// Group1 and Group2.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace XPSController
{
    class Program
    {
        static readonly object Sync = new object();
        static readonly Dictionary<string, double> Positions = new Dictionary<string, double>();
        static readonly Dictionary<string, double> JogVelocity = new Dictionary<string, double>();
        static readonly HashSet<int> Events = new HashSet<int>();
        static readonly HashSet<string> Groups = new HashSet<string> { "Group1", "Group2" };
        static int s_nextEvent = 1;
        static int s_pendingPoints = 1000;
        static int s_gatheringPoints;
        static DateTime s_gatheringStart = DateTime.MaxValue;
        static DateTime s_lastJog = DateTime.Now;
        const int MaxSamples = 1000000;

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5001;
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("XPS stand-in listening on 127.0.0.1:" + port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient client)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                StringBuilder pending = new StringBuilder();
                byte[] buffer = new byte[4096];
                int count;
                try
                {
                    while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        pending.Append(Encoding.ASCII.GetString(buffer, 0, count));
                        int end;
                        while ((end = RequestEnd(pending.ToString())) >= 0)
                        {
                            string request = pending.ToString(0, end + 1).Trim();
                            pending.Remove(0, end + 1);
                            byte[] reply = Encoding.ASCII.GetBytes(Answer(request) + ",EndOfAPI");
                            stream.Write(reply, 0, reply.Length);
                        }
                    }
                }
                catch (Exception) { }
            }
        }

        // Index of the ')' closing the first request, or -1 while it is incomplete.
        static int RequestEnd(string text)
        {
            int depth = 0;
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '(') depth++;
                else if (text[i] == ')' && --depth == 0) return i;
            }
            return -1;
        }

        static string Answer(string request)
        {
            Match m = Regex.Match(request, @"^(\w+)\((.*)\)$", RegexOptions.Singleline);
            if (!m.Success) return "-7";
            string name = m.Groups[1].Value;
            string[] all = m.Groups[2].Value.Length == 0 ? new string[0] : m.Groups[2].Value.Split(',').Select(a => a.Trim()).ToArray();
            string[] outputs = all.Where(a => a.EndsWith("*")).ToArray();
            string[] inputs = all.Where(a => !a.EndsWith("*")).ToArray();
            lock (Sync)
            {
                UpdateJogs();
                // -19: the group does not exist.
                if (name.StartsWith("Group") && (inputs.Length == 0 || !Groups.Contains(inputs[0]))) return "-19";
                switch (name)
                {
                    case "FirmwareVersionGet": return "0,XPS stand-in firmware 1.0";
                    case "ControllerStatusGet": return "0,0";
                    case "GatheringReset": s_gatheringStart = DateTime.MaxValue; return "0";
                    case "EventExtendedConfigurationActionSet":
                        // The first action parameter of a gathering run is its number of points.
                        int points;
                        if (inputs.Length > 1 && int.TryParse(inputs[1], out points)) s_pendingPoints = points;
                        return "0";
                    case "EventExtendedStart":
                        s_gatheringPoints = s_pendingPoints;
                        s_gatheringStart = DateTime.Now;
                        Events.Add(s_nextEvent);
                        return "0," + s_nextEvent++;
                    case "EventExtendedRemove":
                        int id;
                        // -83: the event id is not defined.
                        return inputs.Length == 1 && int.TryParse(inputs[0], out id) && Events.Remove(id) ? "0" : "-83";
                    case "GatheringCurrentNumberGet":
                    case "GatheringExternalCurrentNumberGet":
                        return "0," + GatheredSamples() + "," + MaxSamples;
                    case "GroupMoveAbsolute":
                    case "GroupMoveRelative":
                        for (int i = 1; i < inputs.Length; i++)
                        {
                            string key = inputs[0] + "#" + i;
                            double value = Parse(inputs[i]);
                            Positions[key] = name == "GroupMoveAbsolute" ? value : Position(key) + value;
                        }
                        return "0";
                    case "GroupJogParametersSet":
                        // A velocity and an acceleration per positioner, positioner by positioner.
                        for (int i = 1; 2 * i - 1 < inputs.Length; i++) JogVelocity[inputs[0] + "#" + i] = Parse(inputs[2 * i - 1]);
                        return "0";
                    case "GroupMoveAbort":
                        foreach (string key in JogVelocity.Keys.Where(k => k.StartsWith(inputs[0] + "#")).ToList()) JogVelocity[key] = 0;
                        return "0";
                    case "GroupPositionCurrentGet":
                        return "0" + string.Concat(outputs.Select((o, i) => "," + Position(inputs[0] + "#" + (i + 1)).ToString(CultureInfo.InvariantCulture)));
                }
                // Any other call: one plain value per output placeholder.
                return "0" + string.Concat(outputs.Select(o => ",0"));
            }
        }

        static int GatheredSamples()
        {
            if (s_gatheringStart == DateTime.MaxValue) return 0;
            // One hundred samples a second, up to the number of points asked.
            return (int)Math.Min(s_gatheringPoints, (DateTime.Now - s_gatheringStart).TotalMilliseconds / 10);
        }

        static void UpdateJogs()
        {
            double seconds = (DateTime.Now - s_lastJog).TotalSeconds;
            s_lastJog = DateTime.Now;
            foreach (KeyValuePair<string, double> jog in JogVelocity.ToList())
                Positions[jog.Key] = Position(jog.Key) + jog.Value * seconds;
        }

        static double Position(string key)
        {
            double value;
            return Positions.TryGetValue(key, out value) ? value : 0;
        }

        static double Parse(string text)
        {
            double value;
            return double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out value) ? value : 0;
        }
    }
}
