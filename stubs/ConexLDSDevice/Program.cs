// Stand-in for the CONEX-LDS laser position sensor (a device; not rebuilt here). A console
// program on stdin/stdout that socat puts behind a pty: one command a line ("\r\n"), one reply
// line per query, nothing after a write-only command. It keeps what the setters store and
// answers it back; positions and power come from a simple model (a slow drift, power only while
// the laser is on).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ConexLDSDevice
{
    class Program
    {
        static readonly DateTime Start = DateTime.Now;
        static readonly Dictionary<string, string> Defaults = new Dictionary<string, string>
        {
            { "GX", "1" }, { "GY", "1" }, { "ID", "LDS stand-in" }, { "LB", "0" }, { "LF", "100" },
            { "PW", "0" }, { "PX", "83300001.44" }, { "PY", "24580141.52" }, { "RG", "2000" },
            { "SA", "1" }, { "SL", "10" }, { "SR", "90" }, { "SU", "urad" }, { "OX", "0" },
            { "OY", "0" }, { "OF", "0,0,0,0" }, { "TE", "@" }
        };
        static readonly Dictionary<string, string> Stored = new Dictionary<string, string>(Defaults);

        static void Main()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string reply = Answer(line.Trim());
                if (reply != null)
                {
                    Console.Out.Write(reply + "\r\n");
                    Console.Out.Flush();
                }
            }
        }

        // The reply to one command, or null for a write-only command.
        static string Answer(string command)
        {
            // Command codes are case-insensitive; arguments (a unit name) keep their case.
            Match m = Regex.Match(command, @"^(\d+)(RS##|[A-Za-z]{2})(.*)$");
            if (!m.Success) return null;
            string address = m.Groups[1].Value, code = m.Groups[2].Value.ToUpperInvariant(), argument = m.Groups[3].Value;
            string echo = address + code;
            bool laserOn = Stored["LB"] == "1" && Stored["PW"] != "1";
            switch (code)
            {
                case "GP":
                    double t = (DateTime.Now - Start).TotalSeconds;
                    double power = laserOn ? 75 + 5 * Math.Sin(t / 3) : 0;
                    return echo + Format(100 * Math.Sin(t / 10)) + "," + Format(80 * Math.Cos(t / 13)) + "," + Format(power);
                case "TS":
                    // 0x0200: no power while the laser is off; state 14 configuration, 28 measurement, 32 ready.
                    string state = Stored["PW"] == "1" ? "14" : laserOn ? "28" : "32";
                    return echo + (laserOn ? "0000" : "0200") + state;
                case "TE":
                    // The last error is kept until TE reads it.
                    string error = Stored["TE"];
                    Stored["TE"] = "@";
                    return echo + error;
                case "TB":
                    return echo + argument + " " + (argument == "@" || argument == "" ? "No error" : "Error " + argument);
                case "VE":
                    return echo + " CONEX-LDS stand-in 1.0.0";
                case "CD":
                    // Factory data: the values the device started with, whatever was set since; dates are
                    // month/day/year, as the Calibration tab reads them.
                    return echo + "LDS00001;01/01/2026;01/01/2027;" + Defaults["PX"] + ";" + Defaults["PY"] + ";" + Defaults["OF"].Replace(',', ';')
                        + ";" + Defaults["OX"] + ";" + Defaults["OY"] + ";" + Defaults["RG"];
                case "XX":
                    return echo + Stored["OF"];
                case "ZT":
                    List<string> settings = new List<string>();
                    foreach (KeyValuePair<string, string> entry in Stored)
                        if (entry.Key != "TE") settings.Add(address + entry.Key + entry.Value);
                    return string.Join(" ", settings);
                case "RS":
                case "RS##":
                    foreach (KeyValuePair<string, string> entry in Defaults)
                        if (entry.Key == "LB" || entry.Key == "PW") Stored[entry.Key] = entry.Value;
                    return null;
            }
            if (!Stored.ContainsKey(code))
            {
                // Command not found.
                Stored["TE"] = "A";
                return null;
            }
            if (argument == "?") return echo + Stored[code];
            if (argument.Length > 0) Stored[code] = argument;
            return null;
        }

        static string Format(double value)
        {
            return value.ToString("F4", CultureInfo.InvariantCulture);
        }
    }
}
