using System;
using System.Collections;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;

namespace Pelrevan.Communication.VCP
{
  /// <summary>
  /// Wraps one shared SerialPort per port name, which is kept in Global_COM. Several SerialCom
  /// objects may open the same name and then write through the same SerialPort instance.
  /// </summary>
  public class SerialCom
  {
    // Function status
    public const int NO_ERROR             = 0;
    /// <summary>
    /// Failures are negative and success is zero, so callers can test "&lt; 0" for any error.
    /// </summary>
    public const int ERR_PORT_NOT_OPENED  = -100;
    public const int ERR_TIMEOUT          = -101;
    public const int ERR_ARGUMENT_NULL    = -102;

    // Serial port baudrate on the device
    public int  BAUDRATE_VCP              = 921600;

    // Serial port terminators
    public string m_strTerminatorIN       = "\r\n";
    /// <summary>
    /// The terminators are named from the device side. m_strTerminatorIN is used when writing
    /// commands, and m_strTerminatorOUT when reading replies.
    /// </summary>
    public string m_strTerminatorOUT      = "\r\n";
    private const string STR_TERMINATOR   = "\r\n";

    // Timeout for serial port operations
    private const int TIMEOUT_W           = 2000;
    /// <summary>
    /// Milliseconds. ReadResponse and SendAndWaitResponse also reuse ReadTimeout as the quiet-line
    /// limit in their read loops.
    /// </summary>
    private const int TIMEOUT_R           = 5000;

    // Semaphore to protect Serial port operations
    private Semaphore m_semVCP            = null;
    /// <summary>
    /// The semaphore is created empty and released once in the constructor. Its count is therefore
    /// 1, so it acts as a mutex around one port operation per object.
    /// </summary>
    private const int SEMAPHORE_INITIAL_COUNT = 0;
    private const int SEMAPHORE_MAXIMUM_COUNT = 1;

    // Serial port handle
    public SerialPort m_COMM              = null;
    // Serial port name
    private string m_strSerialPortName;
    // Performance counter parameters
    [DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.Winapi)]
    public static extern bool QueryPerformanceFrequency(out long lpFrequency);
    [DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.Winapi)]
    public static extern bool QueryPerformanceCounter(out long lpPerformanceCount);
    /// <summary>
    /// Ticks per second of the performance counter. It is used to turn counter differences into
    /// milliseconds.
    /// </summary>
    private long m_frequency;

    // Reading flag to know if a write command has been sent
    public bool m_bReadingFlag;
    // Terminator recognized flag
    public bool m_bTerminatorFlag;

    /// <summary>
    /// Constructor
    /// </summary>
    public SerialCom()
    {
      m_strSerialPortName       = string.Empty;
      m_bReadingFlag            = false;
      m_bTerminatorFlag         = false;

      QueryPerformanceFrequency(out m_frequency);

      // Created at count 0 and immediately released up to the maximum of 1. Releasing again while
      // the count is already 1 throws SemaphoreFullException.
      m_semVCP = new Semaphore(SEMAPHORE_INITIAL_COUNT, SEMAPHORE_MAXIMUM_COUNT);
      if (m_semVCP != null)
        m_semVCP.Release(SEMAPHORE_MAXIMUM_COUNT);
    }

    /// <summary>
    /// Get available serial ports
    /// </summary>
    /// <returns>Serial ports name</returns>
    public static string[] GetSerialPorts()
    {
      return SerialPort.GetPortNames ();
    }

    /// <summary>
    /// Open serial port with strPortName name and the default baudrate
    /// </summary>
    /// <param name="strPortName">Serial port name</param>
    /// <returns>Function status</returns>
    public int Open(string strPortName)
    {
      try
      {
        m_strSerialPortName = strPortName;
        // Returns the registered instance for this name if one exists, otherwise a fresh
        // unregistered SerialPort.
        m_COMM = Global_COM.GetSerialPortInstance (strPortName);
        // Settings are applied only when the shared port is not open yet. A second opener of an
        // already-open port keeps the first opener's baud rate and timeouts.
        if ((m_COMM != null) && (!m_COMM.IsOpen))
        {
          m_COMM.PortName = strPortName;
          m_COMM.BaudRate = BAUDRATE_VCP;
          m_COMM.DataBits = 8;
          m_COMM.Parity = Parity.None;
          m_COMM.StopBits = StopBits.One;
          m_COMM.DtrEnable = false;
          m_COMM.RtsEnable = true;
          m_COMM.NewLine = STR_TERMINATOR;
          m_COMM.WriteTimeout = TIMEOUT_W;
          m_COMM.ReadTimeout = TIMEOUT_R;
          m_COMM.Open();
          if (!m_COMM.IsOpen)
            return ERR_PORT_NOT_OPENED;
        }
        if ((m_COMM != null) && (m_COMM.IsOpen))
        {
          // The first successful Open registers the port with a counter of 0, and the increment
          // then makes it 1. Each later Open on the same name adds one more.
          Global_COM.AddSerialPortInstance (strPortName, m_COMM);
          Global_COM.IncrementPortCounter (strPortName);
        }
      }
      catch (System.UnauthorizedAccessException eUnauthorizedAccessException)
      {
        // Errors are shown in a dialog box here, so Open needs a UI-capable thread to avoid
        // blocking.
        System.Windows.Forms.MessageBox.Show (eUnauthorizedAccessException.Message);
        return ERR_PORT_NOT_OPENED;
      }
      catch (System.IO.IOException eIOException)
      {
        System.Windows.Forms.MessageBox.Show (eIOException.Message);
        return ERR_PORT_NOT_OPENED;
      }
      catch (Exception e)
      {
        System.Windows.Forms.MessageBox.Show (e.Message);
        return ERR_PORT_NOT_OPENED;
      }

      return NO_ERROR;
    }

    /// <summary>
    /// Open serial port with strPortName name and the ibaudrate baudrate
    /// </summary>
    /// <param name="strPortName">Serial port name</param>
    /// <param name="ibaudrate">Serial port baudrate</param>
    /// <returns>Function status</returns>
    public int Open(string strPortName, int ibaudrate)
    {
      try
      {
        m_strSerialPortName = strPortName;
        m_COMM = Global_COM.GetSerialPortInstance (strPortName);
        // Same sequence as Open(string), except that ibaudrate replaces BAUDRATE_VCP.
        if ((m_COMM != null) && (!m_COMM.IsOpen))
        {
          m_COMM.PortName = strPortName;
          m_COMM.BaudRate = ibaudrate;
          m_COMM.DataBits = 8;
          m_COMM.Parity = Parity.None;
          m_COMM.StopBits = StopBits.One;
          m_COMM.DtrEnable = false;
          m_COMM.RtsEnable = true;
          m_COMM.NewLine = STR_TERMINATOR;
          m_COMM.WriteTimeout = TIMEOUT_W;
          m_COMM.ReadTimeout = TIMEOUT_R;
          m_COMM.Open();
          if (!m_COMM.IsOpen)
            return ERR_PORT_NOT_OPENED;
        }
        if ((m_COMM != null) && (m_COMM.IsOpen))
        {
          Global_COM.AddSerialPortInstance (strPortName, m_COMM);
          Global_COM.IncrementPortCounter (strPortName);
        }
      }
      catch (System.UnauthorizedAccessException eUnauthorizedAccessException)
      {
        System.Windows.Forms.MessageBox.Show (eUnauthorizedAccessException.Message);
        return ERR_PORT_NOT_OPENED;
      }
      catch (System.IO.IOException eIOException)
      {
        System.Windows.Forms.MessageBox.Show (eIOException.Message);
        return ERR_PORT_NOT_OPENED;
      }
      catch (Exception e)
      {
        System.Windows.Forms.MessageBox.Show (e.Message);
        return ERR_PORT_NOT_OPENED;
      }
      return NO_ERROR;
    }

    /// <summary>
    /// Close serial port
    /// </summary>
    public void Close()
    {
      if ((m_COMM != null) && (m_COMM.IsOpen))
      {
        if (m_semVCP != null)
          m_semVCP.WaitOne();

        // The shared entry is dropped only when the last registered user leaves.
        // DecrementPortCounter never goes below 0.
        if (Global_COM.DecrementPortCounter(m_strSerialPortName) == 0)
        {
          Global_COM.RemoveSerialPortInstance(m_strSerialPortName);
          m_COMM.Close();
        }

        if (m_semVCP != null)
          m_semVCP.Release();
      }
    }

    /// <summary>
    /// Give the state of the serial port
    /// </summary>
    /// <returns>The state of the serial port</returns>
    public bool IsOpened()
    {
      bool bOpenedFlag = false;
      if (null != m_COMM)
        bOpenedFlag = m_COMM.IsOpen;

      return bOpenedFlag;
    }

    /// <summary>
    /// Send a command to the device connected to the serial port
    /// </summary>
    /// <param name="strCommand">Command to send to the device</param>
    /// <returns>Function status</returns>
    public int SendCommand(string strCommand)
    {
      try
      {
        if ((m_COMM != null) && (m_COMM.IsOpen))
        {
          if (m_semVCP != null)
            if (!m_semVCP.WaitOne(TIMEOUT_W))
              return ERR_TIMEOUT;

          // NewLine is shared state on the shared port. It is reset before each write because
          // another method may have left the read terminator set.
          m_COMM.NewLine = m_strTerminatorIN;
          // WriteLine appends NewLine to the command. A null command raises ArgumentNullException,
          // which returns ERR_ARGUMENT_NULL.
          m_COMM.WriteLine(strCommand);

          if (m_semVCP != null)
            m_semVCP.Release();

          return NO_ERROR;
        }
        else
          return ERR_PORT_NOT_OPENED;
      }
      catch (TimeoutException )
      {
        if (m_semVCP != null)
          m_semVCP.Release();
        return ERR_TIMEOUT;
      }
      catch (InvalidOperationException )
      {
        if (m_semVCP != null)
          m_semVCP.Release();
        return ERR_PORT_NOT_OPENED;
      }
      catch (ArgumentNullException )
      {
        if (m_semVCP != null)
          m_semVCP.Release();
        return ERR_ARGUMENT_NULL;
      }
    }

    /// <summary>
    /// Read a response from the device connected to the serial port
    /// </summary>
    /// <param name="sbResponse">Response sent from the device</param>
    /// <returns>Function status</returns>
    public int ReadResponse(StringBuilder sbResponse)
    {
      try
      {
        int iResult = ERR_PORT_NOT_OPENED;
        bool bNullLine = false;

        if ((m_COMM != null) && (m_COMM.IsOpen))
        {
          if (m_semVCP != null)
            if (!m_semVCP.WaitOne(TIMEOUT_R))
              return ERR_TIMEOUT;

          // ReadTimeout serves two purposes. It is the per-ReadLine limit inside SerialPort, and
          // the maximum quiet time allowed since the last non-empty line.
          int iTimeouter = m_COMM.ReadTimeout;
          iResult = 0;
          string strLine = string.Empty;
          m_COMM.NewLine = m_strTerminatorOUT;

          long tStart;
          QueryPerformanceCounter(out tStart);
          long tEnd;
          
          do
          {           
            // ReadLine blocks until m_strTerminatorOUT arrives. If none arrives within ReadTimeout
            // it throws TimeoutException, which returns ERR_TIMEOUT after releasing the semaphore.
            strLine = m_COMM.ReadLine(); // Read a line                
            if (strLine.Length > 0) // The device has sent some data
            {
              bNullLine = false;
              sbResponse.AppendLine(strLine); // The output string builder
              // Restarting the clock on each non-empty line makes the limit measure time since the
              // last data, not the total read time.
              QueryPerformanceCounter(out tStart);
            }
            // While nothing has been collected yet, the loop keeps reading even if no bytes are
            // pending. This waits for the first reply line.
            if (sbResponse.Length == 0) // null line or blank line or vide ( \r\n )
              bNullLine = true;
            // The loop continues while data is pending, or nothing has arrived yet, and the
            // elapsed time is within the limit. Example: with a frequency of 10,000,000 and a tick
            // difference of 25,000,000, the elapsed time is 2500 ms.
            QueryPerformanceCounter(out tEnd);
          } while ((m_COMM.BytesToRead > 0 || bNullLine) &&
                   ((((tEnd - tStart) * 1000f) / m_frequency) <= iTimeouter));

          if (m_semVCP != null)
            m_semVCP.Release();
        }
        // Returns 0 after a read attempt, or ERR_PORT_NOT_OPENED when the port was closed. The
        // reply lines are appended to sbResponse, each followed by a newline.
        return iResult;
      }
      catch (TimeoutException )
      {
        if (m_semVCP != null)
          m_semVCP.Release();
        return ERR_TIMEOUT;
      }
      catch (InvalidOperationException )
      {
        if (m_semVCP != null)
          m_semVCP.Release();
        return ERR_PORT_NOT_OPENED;
      }
      catch (ArgumentNullException )
      {
        if (m_semVCP != null)
          m_semVCP.Release();
        return ERR_ARGUMENT_NULL;
      }
    }

    /// <summary>
    /// Send a command to the device connected to the serial port and read the response
    /// </summary>
    /// <param name="strCommand">Command to send to the device</param>
    /// <param name="sbResponse">Response sent from the device</param>
    /// <returns>Function status</returns>
    public int SendAndWaitResponse(string strCommand, StringBuilder sbResponse)
    {
      try
      {
        int iResult = ERR_PORT_NOT_OPENED;
        bool bNullLine = false;

        if ((m_COMM != null) && (m_COMM.IsOpen))
        {
          if (m_semVCP != null)
            if (!m_semVCP.WaitOne(1000 * 7)) // 7 second max wait
              return ERR_TIMEOUT;

          m_COMM.NewLine = m_strTerminatorIN;
          m_COMM.WriteLine (strCommand);

          int iTimeouter = m_COMM.ReadTimeout;
          iResult = 0;
          string strLine = string.Empty;
          // The terminator is switched after writing so that reply lines split on
          // m_strTerminatorOUT.
          m_COMM.NewLine = m_strTerminatorOUT;

          long tStart ;
          QueryPerformanceCounter (out tStart);
          long tEnd;
            
          do
          {
            // Same read loop as ReadResponse. sbResponse is appended to rather than cleared, so
            // callers pass an empty builder for each command.
            strLine = m_COMM.ReadLine (); // Read a line
            if (strLine.Length > 0) // The device has sent some data
            {
              bNullLine = false;
              sbResponse.AppendLine (strLine); // The output string builder
              QueryPerformanceCounter (out tStart);
            }
            if (sbResponse.Length == 0) // null line or blank line or vide ( \r\n )
              bNullLine = true;

            QueryPerformanceCounter (out tEnd);
          } while ((m_COMM.BytesToRead > 0 || bNullLine) &&
                   ((((tEnd - tStart) * 1000f) / m_frequency) <= iTimeouter));

          if (m_semVCP != null)
            m_semVCP.Release();
        }
        return iResult;
      }
      catch (TimeoutException timeoutException)
      {
        if (m_semVCP != null)
          m_semVCP.Release();
        return ERR_TIMEOUT;
      }
      catch (InvalidOperationException invalidOperationException)
      {
        if (m_semVCP != null)
          m_semVCP.Release();
        return ERR_PORT_NOT_OPENED;
      }
      catch (ArgumentNullException argumentNullException)
      {
        if (m_semVCP != null)
          m_semVCP.Release();
        return ERR_ARGUMENT_NULL;
      }
    }
  }

  /// <summary>
  /// Store all the instance of serial port object in order to be able to open several device on the same serial port
  /// </summary>
  public static class Global_COM
  {
    // Serial port instance
    private static SortedList m_SerialPortList = new SortedList();
    // Number of device using the same serial port
    private static SortedList m_SerialPortCounter = new SortedList();

    /// <summary>
    /// Return the serial port instance corresponding to name strSerialPortName
    /// </summary>
    /// <param name="strSerialPortName">Name of the serial port</param>
    /// <returns>SerialPort instance</returns>
    public static SerialPort GetSerialPortInstance(string strSerialPortName)
    {
      // Lookups use the SortedList default comparer, which is case-sensitive, so "COM3" and "com3"
      // are separate entries.
      SerialPort COMMinstance = null;
      if (m_SerialPortList != null)
      {
        if (m_SerialPortList.ContainsKey(strSerialPortName))
        {
          int iIdx = m_SerialPortList.IndexOfKey(strSerialPortName);
          if (iIdx >= 0)
            COMMinstance = (SerialPort)m_SerialPortList.GetByIndex(iIdx);
        }
      }
      // An unknown name yields a new, unregistered SerialPort. It enters the list only through
      // AddSerialPortInstance.
      if (COMMinstance == null)
        COMMinstance = new SerialPort();
      return COMMinstance;
    }

    /// <summary>
    /// Add the COM instance of serial port named strSerialPortName
    /// </summary>
    /// <param name="strSerialPortName">Name of the serial port</param>
    /// <param name="COM">SerialPort instance</param>
    public static void AddSerialPortInstance(string strSerialPortName, SerialPort COM)
    {
      if (m_SerialPortList != null)
      {
        // A duplicate add is ignored and the existing counter is kept. The counter starts at 0,
        // and IncrementPortCounter raises it.
        if (!m_SerialPortList.ContainsKey(strSerialPortName))
        {
          m_SerialPortList.Add(strSerialPortName, COM);
          m_SerialPortCounter.Add(strSerialPortName, 0);
        }
      }
    }

    /// <summary>
    /// Remove the corresponding serial port instance from the list
    /// </summary>
    /// <param name="strSerialPortName">Name of the serial port</param>
    public static void RemoveSerialPortInstance(string strSerialPortName)
    {
      if (m_SerialPortList != null)
      {
        if (m_SerialPortList.ContainsKey(strSerialPortName))
        {
          // The port and its counter are removed together, which keeps both lists keyed by the
          // same names.
          m_SerialPortList.Remove(strSerialPortName);
          m_SerialPortCounter.Remove(strSerialPortName);
        }
      }
    }

    /// <summary>
    /// Get the number of device using the serial port named strSerialPortName
    /// </summary>
    /// <param name="strSerialPortName">Serial port name</param>
    /// <returns>The number of device</returns>
    public static int GetPortCounter(string strSerialPortName)
    {
      // An unknown name reads as 0.
      int iPortCounter = 0;
      if (m_SerialPortCounter != null)
      {
        int iIdx = m_SerialPortCounter.IndexOfKey(strSerialPortName);
        if (iIdx >= 0)
          iPortCounter = (int)m_SerialPortCounter.GetByIndex(iIdx);
      }
      return iPortCounter;
    }

    /// <summary>
    /// Increment the device counter on the serial port named strSerialPortName
    /// </summary>
    /// <param name="strSerialPortName">Serial port name</param>
    /// <returns>The number of device</returns>
    public static int IncrementPortCounter(string strSerialPortName)
    {
      int iPortCounter = 0;
      if (m_SerialPortCounter != null)
      {
        int iIdx = m_SerialPortCounter.IndexOfKey(strSerialPortName);
        // An unknown name is not added here, and the method returns 0 for it.
        if (iIdx >= 0)
        {
          iPortCounter = (int)m_SerialPortCounter.GetByIndex(iIdx);
          iPortCounter++;
          m_SerialPortCounter.SetByIndex(iIdx, iPortCounter);
        }
      }
      return iPortCounter;
    }

    /// <summary>
    /// Decrement de device counter on the serial port named strSerialPortName
    /// </summary>
    /// <param name="strSerialPortName">Serial port named</param>
    /// <returns>The number of device</returns>
    public static int DecrementPortCounter(string strSerialPortName)
    {
      int iPortCounter = 0;
      if (m_SerialPortCounter != null)
      {
        int iIdx = m_SerialPortCounter.IndexOfKey(strSerialPortName);
        if (iIdx >= 0)
        {
          iPortCounter = (int)m_SerialPortCounter.GetByIndex(iIdx);
          // Floors at 0, so an unbalanced Close cannot make the counter negative.
          if (iPortCounter > 0)
          {
            iPortCounter--;
            m_SerialPortCounter.SetByIndex(iIdx, iPortCounter);
          }
        }
      }
      return iPortCounter;
    }
  }
}
