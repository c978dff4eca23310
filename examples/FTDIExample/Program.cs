// Example of the FTDI D2XX wrapper: lists the FTDI devices, opens the first and prints its reply
// to "1VE". Here the FTDI stand-in lists the port named by CONEXLDS_FTDI_PORT.
using System;
using System.Text;
using Pelrevan.Communication.FTDI;

class Program
{
    static int Main()
    {
        FTDIWrap ftdi = new FTDIWrap();
        string[] devices = ftdi.GetDevices();
        foreach (string device in devices)
            Console.WriteLine("FTDI device: " + device);
        if (devices.Length == 0 || ftdi.Open(devices[0]) != 0)
        {
            Console.WriteLine("No FTDI device could be opened");
            return 1;
        }
        StringBuilder reply = new StringBuilder();
        int status = ftdi.Query("1VE", ref reply);
        Console.WriteLine("1VE -> " + reply.ToString().Trim() + " (status " + status + ")");
        ftdi.Close();
        return 0;
    }
}
