// Example of the XPS command interface library: mono XPSExample.exe <address> <port>
using System;
using CommandInterfaceXPS;

class Program
{
    static int Main(string[] args)
    {
        XPS xps = new XPS();
        if (xps.OpenInstrument(args[0], int.Parse(args[1]), XPS.TIMEOUT) != XPS.SUCCESS)
        {
            Console.WriteLine("Cannot open the XPS controller at " + args[0] + ":" + args[1]);
            return 1;
        }
        string version, error;
        int status;
        xps.FirmwareVersionGet(out version, out error);
        Console.WriteLine("FirmwareVersionGet: " + version);
        xps.ControllerStatusGet(out status, out error);
        Console.WriteLine("ControllerStatusGet: " + status);
        // The controller refuses to remove an event that was never started.
        int result = xps.EventExtendedRemove(12345, out error);
        Console.WriteLine("EventExtendedRemove(12345): " + result + " error " + error);
        xps.CloseInstrument();
        return 0;
    }
}
