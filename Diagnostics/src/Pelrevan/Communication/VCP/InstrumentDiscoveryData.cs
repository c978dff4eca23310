/*
 * Finds USB serial devices by querying WMI for Plug and Play entities and cutting the product ID,
 * COM port and trailing serial text out of each device's ID and name. It keeps those whose ID
 * contains FTDIBUS and whose product ID passes IsCONEX, and returns one InstrumentDiscoveryData
 * per match. GetControllerTypeFromPID turns the four-character product ID into a controller name
 * for that record. The file also holds shared status, timeout and error constants, a WMI check for
 * a running process, and helpers that turn assembly code-base URIs into Windows folder paths.
 */
using System;
using System.Collections;
using System.Management;
using System.Reflection;

namespace Pelrevan.Communication.VCP
{
  /// <summary>
  /// Plain holder for one discovered device: the constructor stores its six arguments without
  /// checks, and each property reads or writes its field directly, so nulls pass through.
  /// </summary>
  public class InstrumentDiscoveryData : IInstrumentDiscovery
  {
    private string m_Comport;				    // physical layer connection information (e.g. COM port)
    private string m_PlugInName;			    // used in conjunction with the comport

    private string m_InstrumentType;		  // friendly string or other kind of string the user sees in the interface
    private string m_InstrumentKey;			  // physical layer connection information 	 

    private string m_Serialnumber;			  // serial number for information on the actual device connected to the port
    private string m_CommunicationChannel;  // describes the type of communication protocol that was discovered 

    // we don't want an empty constructor
    private InstrumentDiscoveryData() {}

    public InstrumentDiscoveryData( string comPort, string pluginName , string instrumentType, 
      string instrumentKey, string serialnumber , string cChannel )
    {
      this.m_Comport = comPort;
      this.m_PlugInName = pluginName;
      this.m_InstrumentType = instrumentType;
      this.m_InstrumentKey = instrumentKey;
      this.m_Serialnumber = serialnumber;
      this.m_CommunicationChannel = cChannel;
    }

    public string PluginName
    {
      get { return this.m_PlugInName; }
      set { this.m_PlugInName = value;  }
    }
    public string ComPort
    {
      get { return this.m_Comport; }
      set { this.m_Comport = value;  }
    }

    public string InstumentType
    {
      get { return this.m_InstrumentType; }
      set { this.m_InstrumentType = value; }
    }

    public string InstumentKey
    {
      get { return this.m_InstrumentKey; }
      set { this.m_InstrumentKey = value; }
    }

    public string Serialnumber
    {
      get { return this.m_Serialnumber; }
      set { this.m_Serialnumber = value; }
    }
    public string CommunicationChannel
    {
      get { return this.m_CommunicationChannel; }
      set { this.m_CommunicationChannel = value; }
    }
  }

	/// <summary>
	/// Only ERROR_CLIENT_BUSY is positive; the failure codes are negative, so a sign test separates
	/// them from success and busy.
	/// </summary>
	public class ErrCodes
	{
    // Define no error 0
    public const int ERROR_NO_ERROR         =  0;
    public const int ERROR_CLIENT_BUSY      =  1;
    public const int ERROR_CLIENT_ERROR     = -1;
    public const int ERROR_CLIENT_UNKNOWN   = -2;
    public const int ERROR_WRITING          = -3;
    public const int ERROR_READING          = -4;
    public const int ERROR_QUERY            = -5;
  }

  public class Utils
  {	
    public const int MAX_PORTS = 5000;
    /// <summary>
    /// Only iPortType 0 yields entries. With bPelrevanFilter false the vendor test is skipped, but
    /// IsCONEX still rejects every product ID other than 3002 to 3006. Any exception, whether from
    /// WMI or from parsing one device, ends the whole scan, and the devices gathered so far are
    /// returned.
    /// </summary>
    public static IInstrumentDiscovery[] ScanIOPorts(int iPortType, bool bPelrevanFilter)
    {
      ArrayList arrDevices = new ArrayList();
      try
      {
        // Define the Query
	      ManagementScope msScope = new ManagementScope("\\\\localhost\\root\\cimv2");
	      msScope.Connect();
	      ObjectQuery oqQuery = new ObjectQuery("SELECT * FROM Win32_PNPEntity");

	      // Execute the WMI Query
	      ManagementObjectSearcher mosSearcher = new ManagementObjectSearcher(msScope, oqQuery);
	      ManagementObjectCollection moc = mosSearcher.Get();

        string strDeviceId = string.Empty;
        string strName = string.Empty;
        string strVendorId = string.Empty;
        string strProductId = string.Empty;
        string strPortName = string.Empty;
        string strComments = string.Empty;
        string strType = string.Empty;
        bool bIsPelrevanDeviceFlag;
        bool bIsUsb;
        bool bIsVcp;
        bool bIsDefiningPort;

        foreach (ManagementObject currentObject in moc)
	      {
          // A device without DeviceID or Name is skipped.
          if (currentObject["DeviceID"] == null || currentObject["Name"] == null)
            continue;
          strDeviceId = currentObject["DeviceID"].ToString();
          strName = currentObject["Name"].ToString();

          bIsPelrevanDeviceFlag = strDeviceId.Contains ("VID_104D");
          if (bPelrevanFilter && !bIsPelrevanDeviceFlag)
            continue;

          bIsUsb = strDeviceId.Contains ("USB\\");
          bIsVcp = strDeviceId.Contains ("FTDIBUS\\");
          bIsDefiningPort = strName.Contains ("(COM");

          // Reset per device so that a device without VID_ cannot inherit the previous device's
          // product ID.
          strVendorId = string.Empty;
          strProductId = string.Empty;

          const string vid = "VID_";
          // Both IDs are taken as four characters, with one separator after the product ID.
          // Example: "FTDIBUS\VID_104D+PID_3002+A123B\0000" is trimmed to
          // "VID_104D+PID_3002+A123B\0000"; PID_ is then at index 9, the product ID is
          // Substring(13, 4) = "3002", and Substring(18) leaves "A123B\0000" as the serial. A
          // shorter ID makes Substring throw, which ends the scan.
          int idxCmp = strDeviceId.IndexOf (vid, 0);
          if (idxCmp != -1)
          {
            strDeviceId = strDeviceId.Substring (idxCmp);
            strVendorId = strDeviceId.Substring (vid.Length, vid.Length);

            const string pid = "PID_";
            idxCmp = strDeviceId.IndexOf (pid, 0);
            if (idxCmp != -1)
            {
              strProductId = strDeviceId.Substring (idxCmp + pid.Length, vid.Length);
              strDeviceId = strDeviceId.Substring (idxCmp + pid.Length + vid.Length + 1);
            }
          }

          // The filter is always applied whatever bPelrevanFilter is. Entries without a PID get an
          // empty ID and are skipped.
          if (!IsCONEX(strProductId))
          {
            continue;
          }

          // Reset so that a device whose name lacks a COM suffix does not reuse the previous
          // device's port.
          strPortName = string.Empty;

          if (bIsDefiningPort)
          {
            // For "USB Serial Port (COM3)", strPortName becomes "COM3)" and then "COM3", and
            // strName keeps "USB Serial Port " with its trailing space.
            idxCmp = strName.IndexOf ("(COM");
            if (idxCmp >= 0 )
            {
              strPortName = strName.Substring(idxCmp + 1);
              strName = strName.Remove(idxCmp);
              idxCmp = strPortName.IndexOf(")");
              if (idxCmp >= 0)
                strPortName = strPortName.Remove (idxCmp);
            }
          }
          strType = GetControllerTypeFromPID(strProductId);
          if (strType.Length == 0)
            strType = strName;

          string strComPortName = string.Empty;

          switch (iPortType)
          {
          case 0: // VCP
            if (bIsVcp)
              strComPortName = strPortName;
            break;
          default:
            break;
          }
          if (strComPortName.Length > 0)
          {
            // With the example above, the key reads "COM3: CONEX-CC (A123B\0000)", and the trimmed
            // device ID also becomes the serial number.
            IInstrumentDiscovery deviceFirst = new InstrumentDiscoveryData 
              (strComPortName, "VCP", strType, strComPortName + ": " + strType + " (" + strDeviceId + ")", strDeviceId, "USB");
            arrDevices.Add(deviceFirst);
          }
        }
      }
      catch (Exception eBaseException)
      {
      }
      // When nothing matched or the scan stopped at once, this returns an empty array, not null.
      IInstrumentDiscovery[] aDevices = new IInstrumentDiscovery[arrDevices.Count];
      for (int i = 0; i < arrDevices.Count; i++)
      {
        aDevices[i] = (IInstrumentDiscovery)arrDevices[i];
      }
      return aDevices;
    }

    public const int TIME_OUT_DISCOVER = 60; // On scope second
    public const int TIME_OUT_OPENING  = 60; // On scope second
    public const int TIME_OUT_WRITING  = 10; // On scope second
    public const int TIME_OUT_READING  = 20; // On scope second
    public const int TIME_OUT_QUERY    = 50; // On scope second

    public const int STATUS_CLIENT_NOT_REGISTERED = 0;
    public const int STATUS_CLIENT_READY = 1;
    public const int STATUS_CLIENT_WAITING = 2;
    public const int STATUS_CLIENT_ERROR = 3;

    public const int EVENT_MESSAGE_RECEIVE  = 0;
    public const int EVENT_MESSAGE_SEND     = 0;
    public const int EVENT_MESSAGE_SHUTDOWN =  1;
    
    private const string str_PELREVAN = "PELREVAN";

    public const string VID_PELREVAN       =  "104D";
    /// <summary>
    /// These are compared with the text cut from the device ID by culture-sensitive CompareTo, so a
    /// lowercase "cec7" would not match.
    /// </summary>
    public const string PID_AGILIS_UC2    =  "3000";
    public const string PID_ESP301        =  "3001";
    public const string PID_CONEX_CC      =  "3002";
    public const string PID_CONEX_PP      =  "3003";
    public const string PID_CONEX_PSD     =  "3004";
    public const string PID_CONEX_IOD     =  "3005";
    public const string PID_CONEX_AGP     =  "3006";
    public const string PID_POWER_METER   =  "CEC7";

    private const string str_AGILIS_UC2   =  "AGILIS";
    private const string str_ESP301       =  "ESP301";
    private const string str_CONEX_CC     =  "CONEX-CC";
    private const string str_CONEX_PP     =   "CONEX-PP";
    private const string str_CONEX_PSD    =  "CONEX-PSD";
    private const string str_CONEX_IOD    =  "CONEX-IOD";
    private const string str_CONEX_AGP    =  "CONEX-AGP";
    private const string str_POWER_METER  =  "POWER METER";

    /// <summary>
    /// Returns the name for one of eight known product IDs, or an empty string for an empty or
    /// unknown ID. A null argument throws NullReferenceException at Length.
    /// </summary>
    public static string GetControllerTypeFromPID(string strPID)
    {
      if (strPID.Length > 0)
      {
        if (strPID.CompareTo (PID_AGILIS_UC2) == 0)
          return str_AGILIS_UC2;
        else if (strPID.CompareTo (PID_ESP301) == 0)
          return str_ESP301;
        else if (strPID.CompareTo (PID_CONEX_CC) == 0)
          return str_CONEX_CC;
        else if (strPID.CompareTo (PID_CONEX_PP) == 0)
          return str_CONEX_PP;
        else if (strPID.CompareTo (PID_CONEX_PSD) == 0)
          return str_CONEX_PSD;
        else if (strPID.CompareTo (PID_CONEX_IOD) == 0)
          return str_CONEX_IOD;
        else if (strPID.CompareTo (PID_POWER_METER) == 0)
          return str_POWER_METER;
        else if (strPID.CompareTo (PID_CONEX_AGP) == 0)
          return str_CONEX_AGP;
        else
          return string.Empty;
      }
      return string.Empty;
    }

    /// <summary>
    /// Returns true for exactly five IDs, 3002 through 3006; 3000, 3001 and CEC7 have names in
    /// GetControllerTypeFromPID but are rejected here.
    /// </summary>
    public static bool IsCONEX(string strPID)
    {
      if (strPID.Length > 0)
      {
        if (strPID.CompareTo(PID_CONEX_CC) == 0)
          return true;
        else if (strPID.CompareTo(PID_CONEX_PP) == 0)
          return true;
        else if (strPID.CompareTo(PID_CONEX_PSD) == 0)
          return true;
        else if (strPID.CompareTo(PID_CONEX_IOD) == 0)
          return true;
        else if (strPID.CompareTo(PID_CONEX_AGP) == 0)
          return true;
        else
          return false;
      }
      return false;
    }

    /// <summary>
    /// Returns true when at least one process has exactly this name as WMI reports it, extension
    /// included. Any failure yields false, so false does not prove the process is absent.
    /// </summary>
    public static bool ScanProcess(string strProcessName)
    {
      bool bScanProcessFlag = false;
      try
      {
        // Define the Query
        ManagementScope msScope = new ManagementScope("\\\\localhost\\root\\cimv2");
        msScope.Connect();
        // Backslashes and single quotes are escaped for the WQL string literal, so o'k.exe is
        // queried as o\'k.exe. A null name is queried as an empty string rather than throwing.
        string strEscapedName = (strProcessName ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
        ObjectQuery oqQuery = new ObjectQuery("SELECT * FROM Win32_Process WHERE Name = '" + strEscapedName + "'");

        // Execute the WMI Query
        ManagementObjectSearcher mosSearcher = new ManagementObjectSearcher(msScope, oqQuery);
        ManagementObjectCollection moc = mosSearcher.Get();

        if (moc.Count != 0)
          bScanProcessFlag = true;
      }
      catch
      {
      }
      return bScanProcessFlag;
    }

    public static string GetEntryPath ()
    // Returns the path of launched executable
    {
      return Assembly.GetEntryAssembly().CodeBase.Remove(0, 8).Replace("/", "\\");
    }

    /// <summary>
    /// The trailing backslash is kept, so C:\Tools\app.exe becomes C:\Tools\. A path with no
    /// backslash gives -1, and Remove(0) returns an empty string.
    /// </summary>
    public static string GetEntryFolder ()
    // Returns the path without exe name from executable path
    {
      string path = GetEntryPath ();

      // looking for last \ in the path
      int i = path.LastIndexOf ('\\');

      // removing exe path
      return path.Remove (i + 1);
    }

    /// <summary>
    /// Unlike GetEntryPath, this names the file of the assembly holding this code, which differs
    /// from the program file when Utils is loaded as a library.
    /// </summary>
    public static string GetExePath ()
      // Returns the path of the executing assembly
    {
      // removing "file:///" and changing those "/" into "\" 
      return Assembly.GetExecutingAssembly().CodeBase.Remove(0, 8).Replace("/", "\\");
    }

    public static string GetExeFolder ()
      // Returns the path without file name from the executing assembly path
    {
      string path = GetExePath ();

      // looking for last \ in the path
      int i = path.LastIndexOf ('\\');

      // removing exe path
      return path.Remove (i + 1);
    }

    /// <summary>
    /// A trailing backslash is stepped over so it is not taken as the last separator. Both C:\A\B\
    /// and C:\A\B give C:\A\. An empty path throws at path[i] because i is -1.
    /// </summary>
    public static string GetParentFolder(string path)
    {
      // starting at the second last char
      int  i = path.Length - 1;
      if (path[i] == '\\')
      {
        i--;
      }

      // find the second last \ in the path 
      i = path.LastIndexOf("\\", i);

      // remove the deepest folder 
      return path.Remove(i + 1);
    }
  }
}
