/*
 * Drives a serial-connected controller with short ASCII commands made of a numeric controller
 * address, a two-letter code and either a value (set), a question mark (query) or nothing. A
 * getter builds a string such as "1GX?" and sends it through m_COM.Query. It trims the reply, and
 * checkReturnCodeAndResponse accepts it only if the port returned 0 and the reply echoes the
 * command. A decode helper then strips the echo and parses the value. A setter formats "1GX1.5"
 * with invariant number formatting and sends it through m_COM.Write, checking only the port's
 * return code. All command methods share the one VCPWrap port, which OpenInstrument must open
 * first, plus the resource strings and optional log set up in the constructors; WriteToInstrument
 * is a raw pass-through that classifies a command string by substring matching.
 */
#define         LOGGING_ENABLED

using Diagnostics.Logging.Applet;
using Pelrevan.Communication.VCP;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Text;
using System.Threading;
using Pelrevan.CONEXLDS;

namespace CommandInterfaceConexLDS
{
    /// <summary>
    /// Each instance owns exactly one VCPWrap and one optional Log. The controller address is a
    /// per-call argument, so a single open port can send commands to different addresses.
    /// </summary>
    public class ConexLDS
    {
        #region  Constant Variables

        /// <summary>
        /// Appending QMark turns a command into a query, so "1GX" becomes "1GX?".
        /// IsOnlyWriteCommand and WriteToInstrument also use its presence to choose Query over
        /// Write.
        /// </summary>
        public const string QMark = "?";
        /// <summary>
        /// SUCCESS and FAILURE are what the command methods return. checkReturnCode also compares
        /// the port's return code against SUCCESS, so a VCPWrap result of 0 is treated as success.
        /// WriteToInstrument instead returns 0 or 1.
        /// </summary>
        public const Int32 SUCCESS = 0;
        public const Int32 FAILURE = -1;

        /// <summary>
        /// The classification helpers match these codes with Contains, so a code counts as present
        /// anywhere in a longer string: "1GX?" contains "GX", and a value that happens to contain
        /// two code letters also matches.
        /// </summary>
        public const string CMD_CD = "CD";
        public const string CMD_GP = "GP";
        public const string CMD_GX = "GX";
        public const string CMD_GY = "GY";
        public const string CMD_ID = "ID";
        public const string CMD_LB = "LB";
        public const string CMD_LF = "LF";
        public const string CMD_PW = "PW";
        public const string CMD_PX = "PX";
        public const string CMD_PY = "PY";
        public const string CMD_RG = "RG";
        public const string CMD_RS = "RS";
        /// <summary>
        /// The "##" characters are part of the literal and are sent as is, so address 1 gives
        /// "1RS##". Because it contains "RS", any test for CMD_RS also matches it.
        /// </summary>
        public const string CMD_RS485 = "RS##";
        public const string CMD_SA = "SA";
        public const string CMD_SL = "SL";
        public const string CMD_SR = "SR";
        public const string CMD_SU = "SU";
        public const string CMD_TB = "TB";
        public const string CMD_TE = "TE";
        public const string CMD_TS = "TS";
        public const string CMD_VE = "VE";
        public const string CMD_XX = "XX";
        public const string CMD_ZT = "ZT";
        public const string CMD_GH = "OH";
        public const string CMD_OF = "OF";
        public const string CMD_OH = "OH";
        public const string CMD_OX = "OX";
        public const string CMD_OY = "OY";
        public const string CMD_RA = "RA";
        public const string CMD_RC = "RC";

        /// <summary>
        /// Sixteen single-bit masks covering bits 0 through 15 of the four-hex-digit status word
        /// that TS receives. GetTSError tests each one and appends the resource text whose key is
        /// "ControllerError" plus the mask's suffix.
        /// </summary>
        private const int Error_D1 = 0x0001;	// Data     fault                                                                        
        private const int Error_D2 = 0x0002;	// Data     initialization error detected                                                
        private const int Error_D3 = 0x0004;	// Data     processing error detected, no possibility to track laser after such error   
        private const int Error_D4 = 0x0008;	// Control  ve module do not answer - board not exist or not match to hw version
        private const int Error_C1 = 0x0010;	// Control  function not exist                                                           
        private const int Error_C2 = 0x0020;	// Control  illegal value for command Ox                                                 
        private const int Error_C3 = 0x0040;	// Control  illegal value for command Oy                                                 
        private const int Error_C4 = 0x0080;	// Control  illegal value for command Ax                                                 
        private const int Error_B1 = 0x0100;	// Parameter function Inactive - No Track Position, On Power Low, On Power High              
        private const int Error_B2 = 0x0200;	// Customer error - No Power or Received Power too high on positioner                   
        private const int Error_B3 = 0x0400;	// Gain error - Correction span of mirrors too small, no possibility to track laser beam
        private const int Error_B4 = 0x0800;	// Overload of error mirrors - stabilization out of scope, no possibility to track laser b.Start using Bxxx command   
        private const int Error_A1 = 0x1000;	// Maximum mirrors mispositioning exceed 1 milliradian - stabilization not completedStart using Bxxx command
        private const int Error_A2 = 0x2000;	// Maximum deviation from track position too bigStart using Bxxx command 
        private const int Error_A3 = 0x4000;	// Auto calibration error                                                                    
        private const int Error_A4 = 0x8000;	// Multiple errors detected - system calibration error                                      

        #endregion

        #region Variables declaration

        /// <summary>
        /// Supplies every user-facing message and log label through key lookups.
        /// ResourceManager.GetString returns null for a key that is not present, and that null then
        /// flows into errstring or the log text.
        /// </summary>
        private ResourceManager m_resManager = null;
        /// <summary>
        /// Source tag passed with every log call this class makes.
        /// </summary>
        private string m_logSource = "CommandInterface";

        /// <summary>Interface serial port</summary>
        private VCPWrap m_COM = null;

        /// <summary>Interface log file</summary>
        private Log m_logData = null;

        /// <summary>
        /// Both labels are read once, in the constructor. They are placed around the command and
        /// the reply in trace and error log lines, in the form "&lt;start label&gt; 1GX =&gt;
        /// &lt;end label&gt; 1.5".
        /// </summary>
        private string m_getResourceCmdStr = string.Empty;
        private string m_getResourceResponseStr = string.Empty;

        /// <summary> Event that tells us an instrument has become available</summary>
        private AutoResetEvent m_EventDiscoverInstrument = new AutoResetEvent(false);

        /// <summary>
        /// OpenInstrument reads this only while opening, so a new rate must be set before the port
        /// is opened to take effect.
        /// </summary>
        public Int32 VCP_BAUDRATE = 921600;

        #endregion Variables declaration

        #region Constructor

        /// <summary>
        /// Uses the shared log obtained from LogManager under a fixed file name. The port object is
        /// created here but stays closed until OpenInstrument is called.
        /// </summary>
        public ConexLDS()
        {
            // The base name must match the embedded resource's full name. Loading is lazy, so a
            // wrong name shows up only at the first GetString, which throws
            // MissingManifestResourceException.
            m_resManager = new ResourceManager("Pelrevan.CONEXLDS.ResourceConexLDS", typeof(ResourceConexLDS).Assembly);

            m_getResourceCmdStr = m_resManager.GetString("Info_start_CMD");
            m_getResourceResponseStr = m_resManager.GetString("Info_end_CMD");

            m_logData = LogManager.Instance.GetLog("ConexLDSCommandInterface.log");
            m_COM = new VCPWrap();
        }

        /// <summary>
        /// Takes the caller's log, which may be null; every log write in the class is guarded by a
        /// null check, so passing null turns logging off.
        /// </summary>
        public ConexLDS(Log logData)
        {
            m_resManager = new ResourceManager("Pelrevan.CONEXLDS.ResourceConexLDS", typeof(ResourceConexLDS).Assembly);

            m_getResourceCmdStr = m_resManager.GetString("Info_start_CMD");
            m_getResourceResponseStr = m_resManager.GetString("Info_end_CMD");
           
            m_logData = logData;
            m_COM = new VCPWrap();
        }

        #endregion Constructor

        #region Instrument communication

        public Int32 OpenInstrument(string strDeviceKey)
        {
            // VCPWrap's return code is passed through unchanged, so any nonzero code it reports
            // reaches the caller as is. Only an exception is turned into FAILURE, after being
            // logged.
            try
            {
                return m_COM.Open(strDeviceKey, VCP_BAUDRATE);
            }
            catch (Exception exp)
            {
                if (m_logData != null)
                    m_logData.Error(m_logSource, string.Format("Exception in OpenInstrument {0}", exp.ToString()));
            }
            return FAILURE;
        }

        public Int32 CloseInstrument()
        {
            try
            {
                // Mirrors OpenInstrument: a thrown exception is logged and becomes FAILURE, and
                // any other result is returned untouched.
                return m_COM.Close();
            }
            catch (Exception exp)
            {
                if (m_logData != null)
                    m_logData.Error(m_logSource, string.Format("Exception in CloseInstrument {0}", exp.ToString()));
            }
            return FAILURE;
        }

        public string[] GetDevices()
        {
            // A static call on VCPWrap; it needs neither an open port nor any instance state, so
            // it can run before OpenInstrument to find a device key.
            return VCPWrap.GetInstruments();
        }

        public Int32 WriteToInstrument(string command, ref string response, Int32 stage)
        {
            // The text is uppercased before classification and this uppercased form is what gets
            // sent, so "1gx?" goes out as "1GX?".
            command = command.ToUpper();
            // Commands not recognised by IsConexLDSCommand are never sent; they fall to the else
            // branch at the end.
            if (IsConexLDSCommand(command))
            {
                System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
                int j = 0;
                // Write-only commands, such as "1GX1.5" or "1RS", expect no reply. The result
                // depends only on the port code: 0 maps to 0 and anything else to 1, and response
                // is left as the caller passed it.
                if (IsOnlyWriteCommand(command))
                {
                    j = m_COM.Write(command);
                    if (j != 0)
                        return 1; // ERROR
                    else
                        return 0; // OK
                }
                else
                {
                    // In this branch the port code j is not examined; success or failure is
                    // decided further down from the reply text alone.
                    j = m_COM.Query(command, ref strBuilder);
                    // remove ? from command string
                    if (command.Contains("?"))
                    {
                        int index = command.IndexOf("?");
                        if (index != -1)
                            command = command.Substring(0, index);
                    }
                    // The reply is returned untrimmed. After this, any command containing ZT
                    // counts as success whatever came back, and every other query succeeds only if
                    // the reply contains the stripped command text.
                    response = strBuilder.ToString();
                }

                //  Based on documentation - Normal commands do not return any answers.

                if (command.Contains(CMD_ZT))
                    return 0; // OK
                else if (response.Contains(command))
                    return 0; // OK
                else
                    return 1;
            }
            else
            {
                // The caller receives the Error_004 resource text in response. The rejection is
                // logged at Info level rather than Error, and no bytes are sent.
                response = m_resManager.GetString("Error_004");
                if (m_logData != null)
                    m_logData.Info(m_logSource, string.Format("Error in WriteToInstrument {0}", response));
                return 1; // error
            }
        }

        #endregion Instrument communication

        #region Public interface

        /// <summary>
        /// Get Factory Calibration Information (supported at D-HHH 2.4.0 or superior)
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="FactoryCalibrationInformation"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 CD(Int32 controllerAddress, out string FactoryCalibrationInformation, out string errstring)
        {
            // Both outputs start empty, so a failure anywhere leaves FactoryCalibrationInformation
            // as "" rather than null.
            errstring = string.Empty;
            FactoryCalibrationInformation = string.Empty;

            // The address is written in decimal directly before the code, so address 1 gives "1CD"
            // and the query sent is "1CD?".
            string strCmd = string.Format("{0}{1}", controllerAddress.ToString(), CMD_CD);
            string strCmdResponse = strCmd + QMark;

            string strResponse = string.Empty;
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            int j = m_COM.Query(strCmdResponse, ref strBuilder);
            strResponse = strBuilder.ToString();
            strResponse = strResponse.Trim();

            // The echo is checked against "1CD" without the question mark. errstring stays empty
            // only when the port returned 0 and the trimmed reply is non-empty and contains "1CD".
            errstring = checkReturnCodeAndResponse(strCmd, j, strResponse);

            // Decoding runs only on a clean reply. decodeStringFromResponse keeps whatever follows
            // the first "1CD" in the reply.
            if (j == 0 && string.IsNullOrEmpty(errstring))
                decodeStringFromResponse(strCmd, strResponse, out FactoryCalibrationInformation);

            // The return value is derived only from errstring, so the SUCCESS or FAILURE code and
            // the message always agree.
            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }


        /// <summary>
        /// Get Currect mirror position and power
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="PositionX"></param>
        /// <param name="PositionY"></param>
        /// <param name="LaserPower"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 GP(Int32 controllerAddress, out double PositionX, out double PositionY, out double LaserPower, out string errstring)
        {
            errstring = string.Empty;
            // Double.MinValue marks "not read". All three values keep it if the exchange fails
            // before decoding starts.
            PositionX = Double.MinValue;
            PositionY = Double.MinValue;
            LaserPower = Double.MinValue;
            string strCmd = string.Format("{0}{1}", controllerAddress.ToString(), CMD_GP);
            // Unlike most getters, no question mark is appended; GP is sent bare as "1GP" and is
            // listed as query-only in IsOnlyQueryCommand.
            string strCmdResponse = strCmd;

            string strResponse = string.Empty;
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            int comHandle = m_COM.Query(strCmdResponse, ref strBuilder);
            strResponse = strBuilder.ToString();
            strResponse = strResponse.Trim();

            errstring = checkReturnCodeAndResponse(strCmd, comHandle, strResponse);


            if (comHandle == 0 && string.IsNullOrEmpty(errstring))
            {
                // The reply is expected as three comma-separated fields. For "1GP0.1,0.2,5" the
                // fields are "1GP0.1", "0.2" and "5".
                string[] args = strResponse.Split(',');
                // Any other field count makes the raw reply the error text and the call returns
                // FAILURE. For example "1GP0.1,0.2" gives 2 fields, and all three outputs keep
                // Double.MinValue.
                if (args.Length == 3)
                {
                    // Only the first field carries the echo. The decoder cuts after its first 'P',
                    // giving "0.1"; the other two fields contain no 'P' and are parsed as they
                    // are. A field that fails to parse becomes 0 without setting errstring.
                    decodeDoubleFromResponse(strCmd, args[0].Trim(), out PositionX);
                    decodeDoubleFromResponse(strCmd, args[1].Trim(), out PositionY);
                    decodeDoubleFromResponse(strCmd, args[2].Trim(), out LaserPower);
                }
                else
                    errstring = strResponse;
            }

            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }


        /// <summary>
        /// Request gain factor correction (X or X&Y axes)
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 GX_Get(Int32 controllerAddress, out double GainX, out string errstring)
        {
            errstring = string.Empty;
            GainX = Double.MinValue;

            // Sends "1GX?". The reply must contain "1GX" to pass the echo check.
            string strCmd = string.Format("{0}{1}", controllerAddress.ToString(), CMD_GX);
            string strCmdResponse = strCmd + QMark;

            string strResponse = string.Empty;
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            int j = m_COM.Query(strCmdResponse, ref strBuilder);
            strResponse = strBuilder.ToString();
            strResponse = strResponse.Trim();

            errstring = checkReturnCodeAndResponse(strCmd, j, strResponse);

            // decodeDoubleFromResponse cuts the reply after the first 'X', so "1GX1.25" yields
            // 1.25. An unparsable remainder yields 0 while the method still returns SUCCESS.
            if (j == 0 && string.IsNullOrEmpty(errstring))
                decodeDoubleFromResponse(strCmd, strResponse, out GainX);

            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }

        /// <summary>
        /// Set gain factor correction (X or X&Y axes)
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="recordingSensitivity"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 GX_Set(Int32 controllerAddress, double GainX, out string errstring)
        {
            errstring = string.Empty;
            System.Text.StringBuilder strCmd = new StringBuilder();
            // The invariant number format makes the decimal separator a dot on any machine
            // culture: 1.5 becomes "1GX1.5", never "1GX1,5".
            strCmd.AppendFormat(System.Globalization.CultureInfo.InvariantCulture.NumberFormat, "{0}{1}{2}", controllerAddress.ToString(), CMD_GX, GainX);
            string strCmd1 = strCmd.ToString();

            // A set command reads no reply, so nothing confirms that the controller accepted the
            // value.
            int j = m_COM.Write(strCmd1);

            // Only the port code is checked; a nonzero code becomes "1GX1.5 command: Communication
            // error <code>", which is also logged.
            errstring = checkReturnCode(strCmd1, j);
            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }

        /// <summary>
        /// Get gain factor correction (X or X&Y axes)
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="GainY"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 GY_Get(Int32 controllerAddress, out double GainY, out string errstring)
        {
            errstring = string.Empty;
            GainY = Double.MinValue;

            // Sends "1GY?". The decoder later cuts the reply after its first 'Y', so an echo
            // "1GY0.8" gives 0.8.
            string strCmd = string.Format("{0}{1}", controllerAddress.ToString(), CMD_GY);
            string strCmdResponse = strCmd + QMark;

            string strResponse = string.Empty;
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            int j = m_COM.Query(strCmdResponse, ref strBuilder);
            strResponse = strBuilder.ToString();
            strResponse = strResponse.Trim();

            errstring = checkReturnCodeAndResponse(strCmd, j, strResponse);

            // Decoding is skipped on any error, so GainY keeps Double.MinValue in that case. It
            // becomes 0 only when decoding runs but parsing fails.
            if (j == 0 && string.IsNullOrEmpty(errstring))
                decodeDoubleFromResponse(strCmd, strResponse, out GainY);

            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }

        /// <summary>
        /// Set gain factor correction (X or X&Y axes)
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="recordingSensitivity"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 GY_Set(Int32 controllerAddress, double GainY, out string errstring)
        {
            errstring = string.Empty;
            System.Text.StringBuilder strCmd = new StringBuilder();
            // GainY is formatted with the invariant culture, so 0.75 is sent as "1GY0.75".
            strCmd.AppendFormat(System.Globalization.CultureInfo.InvariantCulture.NumberFormat, "{0}{1}{2}", controllerAddress.ToString(), CMD_GY, GainY);
            string strCmd1 = strCmd.ToString();

            // Like the other setters, the command goes out with Write, and only VCPWrap's return
            // code decides the outcome.
            int j = m_COM.Write(strCmd1);

            errstring = checkReturnCode(strCmd1, j);
            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }

        /// <summary>
        /// Get controller identifier
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="ControllerIdentifier"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 ID_Get(Int32 controllerAddress, out string ControllerIdentifier, out string errstring)
        {
            errstring = string.Empty;
            ControllerIdentifier = string.Empty;
            // Sends "1ID?"; the identifier is taken as text rather than a number.
            string strCmd = string.Format("{0}{1}", controllerAddress.ToString(), CMD_ID);
            string strCmdResponse = strCmd + QMark;

            string strResponse = string.Empty;
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            int j = m_COM.Query(strCmdResponse, ref strBuilder);
            strResponse = strBuilder.ToString();
            strResponse = strResponse.Trim();

            errstring = checkReturnCodeAndResponse(strCmd, j, strResponse);

            // decodeStringFromResponse keeps everything after "1ID" and trims only leading
            // whitespace, so spaces inside or at the end of the identifier survive.
            if (j == 0 && string.IsNullOrEmpty(errstring))
                decodeStringFromResponse(strCmd, strResponse, out ControllerIdentifier);

            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }

        /// <summary>
        /// Set controller identifier
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="ControllerIdentifier"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 ID_Set(Int32 controllerAddress, string ControllerIdentifier, out string errstring)
        {
            errstring = string.Empty;
            System.Text.StringBuilder strCmd = new StringBuilder();
            // The identifier is appended verbatim. The invariant format provider has no effect on
            // a string, so ID_Set(1, "AB C", ...) sends "1IDAB C".
            strCmd.AppendFormat(System.Globalization.CultureInfo.InvariantCulture.NumberFormat, "{0}{1}{2}", controllerAddress.ToString(), CMD_ID, ControllerIdentifier);
            string strCmd1 = strCmd.ToString();

            int j = m_COM.Write(strCmd1);

            errstring = checkReturnCode(strCmd1, j);
            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }
       


        /// <summary>
        /// Get laser on/off state
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="LaserState"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 LB_Get(Int32 controllerAddress, out Int32 LaserState, out string errstring)
        {
            errstring = string.Empty;
            LaserState = Int32.MinValue;
            // Sends "1LB?". The value is read as an integer, and Int32.MinValue marks "not read".
            string strCmd = string.Format("{0}{1}", controllerAddress.ToString(), CMD_LB);
            string strCmdResponse = strCmd + QMark;

            string strResponse = string.Empty;
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();

            int j = m_COM.Query(strCmdResponse, ref strBuilder);

            strResponse = strBuilder.ToString();
            strResponse = strResponse.Trim();

            errstring = checkReturnCodeAndResponse(strCmd, j, strResponse);

            // The integer decoder cuts after the first 'B', so a reply "1LB1" gives 1. If parsing
            // fails, LaserState is Int32.MinValue but the call still returns SUCCESS.
            if (j == 0 && string.IsNullOrEmpty(errstring))
                decodeIntegerFromResponse(strCmd, strResponse, out LaserState);

            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }


        /// <summary>
        /// Turn laser ON or OFF option state
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="LaserState"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 LB_Set(Int32 controllerAddress, Int32 LaserState, out string errstring)
        {
            errstring = string.Empty;
            System.Text.StringBuilder strCmd = new StringBuilder();
            // The state is written as a plain integer, so LB_Set(1, 0, ...) sends "1LB0".
            strCmd.AppendFormat(System.Globalization.CultureInfo.InvariantCulture.NumberFormat, "{0}{1}{2}", controllerAddress.ToString(), CMD_LB, LaserState);
            string strCmd1 = strCmd.ToString();

            int j = m_COM.Write(strCmd1);

            errstring = checkReturnCode(strCmd1, j);
            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }


        /// <summary>
        /// Get modulation laser frequency
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="Frequency"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 LF_Get(Int32 controllerAddress, out double Frequency, out string errstring)
        {
            errstring = string.Empty;
            // The sentinel here is float.MinValue widened to double, a different value from the
            // Double.MinValue that the other double getters use.
            Frequency = float.MinValue;

            string strCmd = string.Format("{0}{1}", controllerAddress.ToString(), CMD_LF);
            string strCmdResponse = strCmd + QMark;

            string strResponse = string.Empty;
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            int j = m_COM.Query(strCmdResponse, ref strBuilder);
            strResponse = strBuilder.ToString();
            strResponse = strResponse.Trim();

            errstring = checkReturnCodeAndResponse(strCmd, j, strResponse);

            // The reply is cut after its first 'F', so "1LF10.5" gives 10.5.
            if (j == 0 && string.IsNullOrEmpty(errstring))
                decodeDoubleFromResponse(strCmd, strResponse, out Frequency);

            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }


        /// <summary>
        /// Set modulation laser frequency
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="Frequency"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 LF_Set(Int32 controllerAddress, double Frequency, out string errstring)
        {
            errstring = string.Empty;
            System.Text.StringBuilder strCmd = new StringBuilder();
            // Invariant formatting keeps the decimal point, so 10.5 is sent as "1LF10.5".
            strCmd.AppendFormat(System.Globalization.CultureInfo.InvariantCulture.NumberFormat, "{0}{1}{2}", controllerAddress.ToString(), CMD_LF, Frequency);
            string strCmd1 = strCmd.ToString();

            int j = m_COM.Write(strCmd1);

            errstring = checkReturnCode(strCmd1, j);
            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }
       


        /// <summary>
        /// Get current configuration state
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="ConfigurationState"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 PW_Get(Int32 controllerAddress, out Int32 ConfigurationState, out string errstring)
        {
            errstring = string.Empty;
            ConfigurationState = Int32.MinValue;
            // Sends "1PW?" and reads an integer state, cutting the reply after its first 'W'.
            string strCmd = string.Format("{0}{1}", controllerAddress.ToString(), CMD_PW);
            string strCmdResponse = strCmd + QMark;

            string strResponse = string.Empty;
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            int j = m_COM.Query(strCmdResponse, ref strBuilder);
            strResponse = strBuilder.ToString();
            strResponse = strResponse.Trim();

            errstring = checkReturnCodeAndResponse(strCmd, j, strResponse);

            // Decoding happens only after the echo check passes. A non-numeric remainder leaves
            // Int32.MinValue while errstring stays empty.
            if (j == 0 && string.IsNullOrEmpty(errstring))
                decodeIntegerFromResponse(strCmd, strResponse, out ConfigurationState);

            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }


        /// <summary>
        /// Change connfiguration state
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="ConfigurationState"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 PW_Set(Int32 controllerAddress, Int32 ConfigurationState, out string errstring)
        {
            errstring = string.Empty;
            System.Text.StringBuilder strCmd = new StringBuilder();
            // The state integer follows the code directly, so PW_Set(1, 1, ...) sends "1PW1".
            strCmd.AppendFormat(System.Globalization.CultureInfo.InvariantCulture.NumberFormat, "{0}{1}{2}", controllerAddress.ToString(), CMD_PW, ConfigurationState);
            string strCmd1 = strCmd.ToString();

            int j = m_COM.Write(strCmd1);

            errstring = checkReturnCode(strCmd1, j);
            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }


        /// <summary>
        /// Get calibration coefficient PX, 
        /// the conversion coefficent (bits/?m) is used for converting internal units to real units
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="CalibrationCoefficientX"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 PX_Get(Int32 controllerAddress, out double CalibrationCoefficientX, out string errstring)
        {
            errstring = string.Empty;
            CalibrationCoefficientX = Double.MinValue;
            
            // Sends "1PX?". The reply is cut after the first 'X', which belongs to the echoed
            // "PX".
            string strCmd = string.Format("{0}{1}", controllerAddress.ToString(), CMD_PX);
            string strCmdResponse = strCmd + QMark;

            string strResponse = string.Empty;
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            int j = m_COM.Query(strCmdResponse, ref strBuilder);
            strResponse = strBuilder.ToString();
            strResponse = strResponse.Trim();

            errstring = checkReturnCodeAndResponse(strCmd, j, strResponse);

            // A parse failure sets the coefficient to 0 rather than leaving Double.MinValue, and
            // it is not reported in errstring.
            if (j == 0 && string.IsNullOrEmpty(errstring))
                decodeDoubleFromResponse(strCmd, strResponse, out CalibrationCoefficientX);

            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }

        /// <summary>
        /// Set calibration coefficient PX
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="CalibrationCoefficientX"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 PX_Set(Int32 controllerAddress, double CalibrationCoefficientX, out string errstring)
        {
            errstring = string.Empty;
            System.Text.StringBuilder strCmd = new StringBuilder();
            // The coefficient is sent with a dot decimal separator whatever the current culture
            // is.
            strCmd.AppendFormat(System.Globalization.CultureInfo.InvariantCulture.NumberFormat, "{0}{1}{2}", controllerAddress.ToString(), CMD_PX, CalibrationCoefficientX);
            string strCmd1 = strCmd.ToString();

            int j = m_COM.Write(strCmd1);

            errstring = checkReturnCode(strCmd1, j);
            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }


        /// <summary>
        /// Get calibration coefficient PY, 
        /// the conversion coefficent (bits/?m) is used for converting internal units to real units
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="CalibrationCoefficientY"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 PY_Get(Int32 controllerAddress, out double CalibrationCoefficientY, out string errstring)
        {
            errstring = string.Empty;
            CalibrationCoefficientY = Double.MinValue;

            // Sends "1PY?"; decoding cuts after the first 'Y' in the reply.
            string strCmd = string.Format("{0}{1}", controllerAddress.ToString(), CMD_PY);
            string strCmdResponse = strCmd + QMark;

            string strResponse = string.Empty;
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            int j = m_COM.Query(strCmdResponse, ref strBuilder);
            strResponse = strBuilder.ToString();
            strResponse = strResponse.Trim();

            errstring = checkReturnCodeAndResponse(strCmd, j, strResponse);

            // Same decode rules as PX_Get: the value is 0 on a parse failure, and Double.MinValue
            // if the exchange itself failed.
            if (j == 0 && string.IsNullOrEmpty(errstring))
                decodeDoubleFromResponse(strCmd, strResponse, out CalibrationCoefficientY);

            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }

        /// <summary>
        /// Set calibration coefficient PY
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="CalibrationCoefficientY"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 PY_Set(Int32 controllerAddress, double CalibrationCoefficientY, out string errstring)
        {
            errstring = string.Empty;
            System.Text.StringBuilder strCmd = new StringBuilder();
            // A coefficient of 0.001 is sent as "1PY0.001"; the default double formatting may
            // switch to exponent notation for very small or very large values.
            strCmd.AppendFormat(System.Globalization.CultureInfo.InvariantCulture.NumberFormat, "{0}{1}{2}", controllerAddress.ToString(), CMD_PY, CalibrationCoefficientY);
            string strCmd1 = strCmd.ToString();

            int j = m_COM.Write(strCmd1);

            errstring = checkReturnCode(strCmd1, j);
            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }


        /// <summary>
        /// Request rotation field
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="range"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 RG_Get(Int32 controllerAddress, out Int32 range, out string errstring)
        {
            errstring = string.Empty;
            // The 2000 default survives only when decoding is skipped because of an error. If
            // decoding runs and parsing fails, the integer decoder overwrites it with
            // Int32.MinValue.
            range = 2000; // default is 2000
            string strCmd = string.Format("{0}{1}", controllerAddress.ToString(), CMD_RG);
            string strCmdResponse = strCmd + QMark;

            string strResponse = string.Empty;
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            int j = m_COM.Query(strCmdResponse, ref strBuilder);
            strResponse = strBuilder.ToString();
            strResponse = strResponse.Trim();

            errstring = checkReturnCodeAndResponse(strCmd, j, strResponse);

            // The reply is cut after its first 'G', so "1RG2000" gives 2000.
            if (j == 0 && string.IsNullOrEmpty(errstring))
                decodeIntegerFromResponse(strCmd, strResponse, out range);

            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }


        /// <summary>
        /// Set rotation field, default is 2000
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="range"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 RG_Set(Int32 controllerAddress, double range, out string errstring)
        {
            errstring = string.Empty;
            System.Text.StringBuilder strCmd = new StringBuilder();
            // range is a double, so whole values print without a fraction (2000.0 is sent as
            // "1RG2000") and fractional ones with a dot ("1RG2000.5").
            strCmd.AppendFormat(System.Globalization.CultureInfo.InvariantCulture.NumberFormat, "{0}{1}{2}", controllerAddress.ToString(), CMD_RG, range);
            string strCmd1 = strCmd.ToString();

            int j = m_COM.Write(strCmd1);

            errstring = checkReturnCode(strCmd1, j);
            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }


        /// <summary>
        /// Reset device
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 RS(Int32 controllerAddress, out string errstring)
        {
            errstring = string.Empty;

            System.Text.StringBuilder strCmd = new StringBuilder();
            // Reset carries no value and no question mark, so address 1 sends "1RS".
            strCmd.AppendFormat(System.Globalization.CultureInfo.InvariantCulture.NumberFormat, "{0}{1}", controllerAddress.ToString(), CMD_RS);
            string strCmd1 = strCmd.ToString();

            // Sent with Write and no reply is read; the result depends only on the port code.
            int j = m_COM.Write(strCmd1);

            errstring = checkReturnCode(strCmd1, j);
            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }


        /// <summary>
        /// Reset RS-485 state
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 RS485(Int32 controllerAddress, out string errstring)
        {
            errstring = string.Empty;

            System.Text.StringBuilder strCmd = new StringBuilder();
            // Address 1 sends "1RS##", including the literal hash characters from CMD_RS485.
            strCmd.AppendFormat(System.Globalization.CultureInfo.InvariantCulture.NumberFormat, "{0}{1}", controllerAddress.ToString(), CMD_RS485);
            string strCmd1 = strCmd.ToString();

            int j = m_COM.Write(strCmd1);

            errstring = checkReturnCode(strCmd1, j);
            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }


        /// <summary>
        /// Get controller address in multi-drop RS485 bus
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="Address"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 SA_Get(Int32 controllerAddress, out Int32 Address, out string errstring)
        {
            errstring = string.Empty;
            Address = Int32.MinValue;
            // Sends "1SA?". The integer decoder cuts after the first 'A', so a reply "1SA3" gives
            // 3.
            string strCmd = string.Format("{0}{1}", controllerAddress.ToString(), CMD_SA);
            string strCmdResponse = strCmd + QMark;

            string strResponse = string.Empty;
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            int j = m_COM.Query(strCmdResponse, ref strBuilder);

            strResponse = strBuilder.ToString();
            strResponse = strResponse.Trim();

            errstring = checkReturnCodeAndResponse(strCmd, j, strResponse);

            // Address stays Int32.MinValue both when the exchange fails and when the reply's
            // remainder does not parse.
            if (j == 0 && string.IsNullOrEmpty(errstring))
                decodeIntegerFromResponse(strCmd, strResponse, out Address);

            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }


        /// <summary>
        /// Change controller address in multi-drop RS485 bus
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="Address"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 SA_Set(Int32 controllerAddress, Int32 Address, out string errstring)
        {
            errstring = string.Empty;
            System.Text.StringBuilder strCmd = new StringBuilder();
            // The command is sent to controllerAddress and carries the new address as its value,
            // so SA_Set(1, 2, ...) sends "1SA2".
            strCmd.AppendFormat(System.Globalization.CultureInfo.InvariantCulture.NumberFormat, "{0}{1}{2}", controllerAddress.ToString(), CMD_SA, Address);
            string strCmd1 = strCmd.ToString();

            int j = m_COM.Write(strCmd1);

            errstring = checkReturnCode(strCmd1, j);
            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }


        /// <summary>
        /// Get low band power threshold
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="LowlevelPowerThreshold"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 SL_Get(Int32 controllerAddress, out Int32 LowlevelPowerThreshold, out string errstring)
        {
            errstring = string.Empty;
            LowlevelPowerThreshold = Int32.MinValue;
            // Sends "1SL?"; the decoder cuts after the first 'L' of the echo and parses the rest
            // as an integer.
            string strCmd = string.Format("{0}{1}", controllerAddress.ToString(), CMD_SL);
            string strCmdResponse = strCmd + QMark;

            string strResponse = string.Empty;
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();

            int j = m_COM.Query(strCmdResponse, ref strBuilder);

            strResponse = strBuilder.ToString();
            strResponse = strResponse.Trim();

            errstring = checkReturnCodeAndResponse(strCmd, j, strResponse);

            // A successful exchange with a non-numeric remainder still returns SUCCESS, with
            // Int32.MinValue as the threshold.
            if (j == 0 && string.IsNullOrEmpty(errstring))
                decodeIntegerFromResponse(strCmd, strResponse, out LowlevelPowerThreshold);

            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }


        /// <summary>
        /// Set low band power threshold
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="LowlevelPowerThreshold"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 SL_Set(Int32 controllerAddress, Int32 LowlevelPowerThreshold, out string errstring)
        {
            errstring = string.Empty;
            System.Text.StringBuilder strCmd = new StringBuilder();
            // The threshold is sent as a plain integer, for example "1SL100".
            strCmd.AppendFormat(System.Globalization.CultureInfo.InvariantCulture.NumberFormat, "{0}{1}{2}", controllerAddress.ToString(), CMD_SL, LowlevelPowerThreshold);
            string strCmd1 = strCmd.ToString();

            int j = m_COM.Write(strCmd1);

            errstring = checkReturnCode(strCmd1, j);
            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }


        /// <summary>
        /// Get high band power threshold
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="HighlevelPowerThreshold"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 SR_Get(Int32 controllerAddress, out Int32 HighlevelPowerThreshold, out string errstring)
        {
            errstring = string.Empty;
            HighlevelPowerThreshold = Int32.MinValue;
            // Sends "1SR?" and cuts the reply after its first 'R' before parsing an integer.
            string strCmd = string.Format("{0}{1}", controllerAddress.ToString(), CMD_SR);
            string strCmdResponse = strCmd + QMark;

            string strResponse = string.Empty;
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();

            int j = m_COM.Query(strCmdResponse, ref strBuilder);

            strResponse = strBuilder.ToString();
            strResponse = strResponse.Trim();

            errstring = checkReturnCodeAndResponse(strCmd, j, strResponse);

            // Only the single decode call below is conditional; the return statement runs in every
            // case.
            if (j == 0 && string.IsNullOrEmpty(errstring))
            decodeIntegerFromResponse(strCmd, strResponse, out HighlevelPowerThreshold);

            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }

        /// <summary>
        /// Set high band power threshold
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="HighlevelPowerThreshold"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 SR_Set(Int32 controllerAddress, Int32 HighlevelPowerThreshold, out string errstring)
        {
            errstring = string.Empty;
            System.Text.StringBuilder strCmd = new StringBuilder();
            // SR_Set(1, 500, ...) sends "1SR500".
            strCmd.AppendFormat(System.Globalization.CultureInfo.InvariantCulture.NumberFormat, "{0}{1}{2}", controllerAddress.ToString(), CMD_SR, HighlevelPowerThreshold);
            string strCmd1 = strCmd.ToString();

            int j = m_COM.Write(strCmd1);

            errstring = checkReturnCode(strCmd1, j);
            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }



        /// <summary>
        /// Get range value units
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="Units"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 SU_Get(Int32 controllerAddress, out string Units, out string errstring)
        {
            errstring = string.Empty;
            Units = string.Empty;
            // Sends "1SU?"; the units come back as text, not a number.
            string strCmd = string.Format("{0}{1}", controllerAddress.ToString(), CMD_SU);
            string strCmdResponse = strCmd + QMark;

            string strResponse = string.Empty;
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            int j = m_COM.Query(strCmdResponse, ref strBuilder);
            strResponse = strBuilder.ToString();
            strResponse = strResponse.Trim();

            errstring = checkReturnCodeAndResponse(strCmd, j, strResponse);

            // The units are everything after "1SU" with leading whitespace removed.
            if (j == 0 && string.IsNullOrEmpty(errstring))
                decodeStringFromResponse(strCmd, strResponse, out Units);

            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }

        /// <summary>
        /// Set range value units
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="Units"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 SU_Set(Int32 controllerAddress, string Units, out string errstring)
        {
            errstring = string.Empty;
            System.Text.StringBuilder strCmd = new StringBuilder();
            // The units string is appended as given, with no trimming or validation.
            strCmd.AppendFormat(System.Globalization.CultureInfo.InvariantCulture.NumberFormat, "{0}{1}{2}", controllerAddress.ToString(), CMD_SU, Units);
            string strCmd1 = strCmd.ToString();

            int j = m_COM.Write(strCmd1);

            errstring = checkReturnCode(strCmd1, j);
            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }


        /// <summary>
        /// Get error message by error number
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="inCommandError"></param>
        /// <param name="outCommandError"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 TB(Int32 controllerAddress, string inCommandError, out string outCommandError, out string errstring)
        {
            errstring = string.Empty;
            outCommandError = string.Empty;
            // An address below 1 is rejected before anything is sent, returning Error_004 as the
            // message and FAILURE.
            if (controllerAddress < 1)
            {
                errstring = m_resManager.GetString("Error_004");
                return (FAILURE);
            }
            string strCmd = controllerAddress.ToString() + CMD_TB;
            // The error code is appended after the code with surrounding whitespace trimmed, so "
            // X " becomes "1TBX". A null inCommandError throws NullReferenceException here,
            // because ToString is called on it.
            string strCmdResponse = strCmd + inCommandError.ToString().Trim();

            string strResponse = string.Empty;
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            int j = m_COM.Query(strCmdResponse, ref strBuilder);

            strResponse = strBuilder.ToString();
            strResponse = strResponse.Trim();
            // The echo is checked against "1TB" only, not against the full string that was sent,
            // so a reply echoing "1TB" with any error code passes.
            errstring = checkReturnCodeAndResponse(strCmd, j, strResponse);

            // The decoded text is whatever follows the first "1TB" in the reply, with leading
            // whitespace trimmed.
            if (j == 0 && string.IsNullOrEmpty(errstring))
                decodeStringFromResponse(strCmd, strResponse, out outCommandError);

            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }


        /// <summary>
        /// Get last instruction error
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="LastCommandError"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 TE(Int32 controllerAddress, out string LastCommandError, out string errstring)
        {
            errstring = string.Empty;
            LastCommandError = string.Empty;

            // Sent bare as "1TE" with no question mark; TE is listed among the query-only codes.
            string strCmd = string.Format("{0}{1}", controllerAddress.ToString(), CMD_TE);
            string strCmdResponse = strCmd;

            string strResponse = string.Empty;
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            int j = m_COM.Query(strCmdResponse, ref strBuilder);
            strResponse = strBuilder.ToString();
            strResponse = strResponse.Trim();

            errstring = checkReturnCodeAndResponse(strCmd, j, strResponse);


            // LastCommandError receives the text after "1TE". An empty remainder still counts as
            // SUCCESS.
            if (j == 0 && string.IsNullOrEmpty(errstring))
                decodeStringFromResponse(strCmd, strResponse, out LastCommandError);

            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }


        /// <summary>
        /// Get controller status
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="errorCode"></param>
        /// <param name="controllerState"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 TS(Int32 controllerAddress, out string errorCode, out string controllerState, out string errstring)
        {
            errstring = string.Empty;
            errorCode = string.Empty;
            controllerState = string.Empty;
            // string.Concat formats the integer directly, so address 12 gives "12TS", matching the
            // string.Format form that the other methods use.
            string strCmd = string.Concat(controllerAddress, CMD_TS);
            string strResponse = string.Empty;
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            int j = m_COM.Query(strCmd, ref strBuilder);
            strResponse = strBuilder.ToString();
            strResponse = strResponse.Trim();
            errstring = checkReturnCodeAndResponse(strCmd, j, strResponse);

            if (j == 0 && string.IsNullOrEmpty(errstring))
            {
                // A reply shorter than 9 characters is rejected with a literal, non-resource
                // message that is also logged. For example "1TS0000" has only 7 characters.
                if (strResponse.Length < 9)
                {
                    errstring = "Bad response format.";
                    if (m_logData != null)
                        m_logData.Error(m_logSource, string.Format("{0} {1} => {2}", m_getResourceCmdStr, strCmd, errstring));
                }
                else
                {
                    // The reply is cut after its first 'S', the last letter of "TS". "1TS000032"
                    // leaves "000032", and "12TS00200A" leaves "00200A".
                    int index = strResponse.IndexOf(CMD_TS[CMD_TS.Length - 1]);
                    if (index >= 0)
                        strResponse = strResponse.Substring(index + 1, strResponse.Length - index - 1);

                    if (strResponse.Length >= 4)
                    {
                        // The first four characters are the hex error word; "000032" gives "0000",
                        // so errorCode is "". A non-hex field makes Convert.ToInt32 throw out of
                        // TS, because this code is not inside a try block.
                        var strError = strResponse.Substring(0, 4);
                        errorCode = GetTSError(strError);
                    }
                    // The state is the raw remainder after the error word, "32" in the example,
                    // and is not translated to text. A remainder of 4 or 5 characters leaves
                    // controllerState empty.
                    if (strResponse.Length >= 6)
                        controllerState = strResponse.Substring(4, strResponse.Length - 4);
                }
            }

            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }


        /// <summary>
        /// Get controller version
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="ControllerVersion"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 VE(Int32 controllerAddress, out String ControllerVersion, out string errstring)
        {
            errstring = string.Empty;
            ControllerVersion = string.Empty;

            // Sent bare as "1VE". The version is the text after "1VE" in the reply.
            string strCmd = string.Format("{0}{1}", controllerAddress.ToString(), CMD_VE);
            string strCmdResponse = strCmd;

            string strResponse = string.Empty;
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            int j = m_COM.Query(strCmdResponse, ref strBuilder);
            strResponse = strBuilder.ToString();
            strResponse = strResponse.Trim();

            errstring = checkReturnCodeAndResponse(strCmd, j, strResponse);

            // Leading whitespace is removed from the version text, but trailing content is kept as
            // received after the earlier Trim.
            if (j == 0 && string.IsNullOrEmpty(errstring))
                decodeStringFromResponse(strCmd, strResponse, out ControllerVersion);

            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }


        /// <summary>
        /// Request commands supported by controller (XX) or implementation feature (XY - XZ)
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="modeXX"></param>
        /// <param name="respXX"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 XX_Get(Int32 controllerAddress, int modeXX, out string respXX, out string errstring)
        {
            errstring = string.Empty;
            respXX = string.Empty;
            string strCmd = string.Format("{0}{1}", controllerAddress.ToString(), CMD_XX);
            // The mode integer is appended to the query, so mode 0 sends "1XX0". The echo check
            // and the decoding use "1XX" without the mode.
            string strCmdResponse = string.Format("{0}{1}", strCmd, modeXX);

            string strResponse = string.Empty;
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            int j = m_COM.Query(strCmdResponse, ref strBuilder);
            strResponse = strBuilder.ToString();
            strResponse = strResponse.Trim();

            errstring = checkReturnCodeAndResponse(strCmd, j, strResponse);

            // respXX receives the reply text after "1XX". Its structure, such as commas, is left
            // for the caller to split.
            if (j == 0 && string.IsNullOrEmpty(errstring))
                decodeStringFromResponse(strCmd, strResponse, out respXX);

            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }


        
        /// <summary>
        /// Get controller configuration information
        /// </summary>
        /// <param name="controllerAddress"></param>
        /// <param name="ConfigurationParameters"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public Int32 ZT(Int32 controllerAddress, out List<string> ConfigurationParameters, out string errstring)
        {
            errstring = string.Empty;
            // The list is created before any I/O, so the caller always receives a non-null list,
            // which is empty on failure.
            ConfigurationParameters = new List<string>();

            string strCmd = string.Format("{0}{1}", controllerAddress.ToString(), CMD_ZT);
            string strCmdResponse = strCmd;

            string strResponse = string.Empty;
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            int j = m_COM.Query(strCmdResponse, ref strBuilder);
            strResponse = strBuilder.ToString();
            strResponse = strResponse.Trim();

            // Only the port code is checked here; there is no echo check, so a reply that does not
            // contain "1ZT" is still accepted.
            errstring = checkReturnCode(strCmd, j);

            if (j == 0 && string.IsNullOrEmpty(errstring))
            {
                // An empty trimmed reply is reported through LogResponseError with Error_005, and
                // the call returns FAILURE.
                if (strResponse.Length > 0)
                {
                    try
                    {
                        // The reply is split on single spaces and each piece is trimmed.
                        // Consecutive spaces therefore produce empty entries, and any echoed "1ZT"
                        // prefix stays in the first token.
                        ConfigurationParameters.AddRange(strResponse.Split(' ').Select(p => p.Trim()));
                    }
                    catch
                    {
                        errstring = strResponse;
                    }
                }
                else
                    LogResponseError("Error_005", out errstring, strCmd, strResponse);
            }
            return (string.IsNullOrEmpty(errstring) ? SUCCESS : FAILURE);
        }

        #endregion Public interface

        #region Private methods

        /// <summary>
        /// Returns true if command is only write command
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        private bool IsOnlyWriteCommand(string command)
        {
            // Decides only whether WriteToInstrument uses Write or Query; callers have already
            // checked the string with IsConexLDSCommand.
            command = command.ToUpper().Trim();

            // Anything containing "RS" counts as write-only, even with a question mark, so "1RS?"
            // is sent with Write. This also covers "1RS##".
            if (command.Contains(CMD_RS))
                return true;
            else if (command.Contains(CMD_RS485))
                return true;
            else if (!command.Contains(QMark))
            {
                // Without a question mark, a command is a write unless its code is query-only.
                // "1GX1.5" is a write, while "1TS" is a query; any string with a question mark
                // that does not contain "RS" is a query.
                if (IsOnlyQueryCommand(command))
                    return false;
                else
                    return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Returns true if command is only query command
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        private bool IsOnlyQueryCommand(string command)
        {
            // Lists codes that are queried without a question mark. The first matching Contains
            // returns true, so "1ZT" and "1GP" both return true here.
            command = command.ToUpper().Trim();

            if (command.Contains(CMD_RA))
                return true;
            else if (command.Contains(CMD_RC))
                return true;
            else if (command.Contains(CMD_CD))
                return true;
            else if (command.Contains(CMD_GP))
                return true;
            else if (command.Contains(CMD_TB))
                return true;
            else if (command.Contains(CMD_TE))
                return true;
            else if (command.Contains(CMD_TS))
                return true;
            else if (command.Contains(CMD_VE))
                return true;
            else if (command.Contains(CMD_XX))
                return true;
            else if (command.Contains(CMD_ZT))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns true if command is CONEXLDS command
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        private  bool IsConexLDSCommand(string command)
        {
            // Acts as the allow-list for WriteToInstrument. Checks run top to bottom and the first
            // Contains match wins, so any listed two-letter code anywhere in the string is enough.
            command = command.ToUpper().Trim();

            // In the chain below, RS is accepted only when the whole string is shorter than 4
            // characters ("1RS" but not "10RS"). A longer string still passes if it contains
            // "RS##" or another listed code.
            if (command.Contains(CMD_GH))
                return true;
            else if (command.Contains(CMD_OF))
                return true;
            else if (command.Contains(CMD_OX))
                return true;
            else if (command.Contains(CMD_OY))
                return true;
            else if (command.Contains(CMD_OH))
                return true;
            else if (command.Contains(CMD_RA))
                return true;
            else if (command.Contains(CMD_RC))
                return true;
            else if (command.Contains(CMD_RG))
                return true;
            else if (command.Contains(CMD_CD))
                return true;
            else if (command.Contains(CMD_GP))
                return true;
            else if (command.Contains(CMD_GX))
                return true;
            else if (command.Contains(CMD_GY))
                return true;
            else if (command.Contains(CMD_ID))
                return true;
            else if (command.Contains(CMD_LB))
                return true;
            else if (command.Contains(CMD_LF))
                return true;
            else if (command.Contains(CMD_PW))
                return true;
            else if (command.Contains(CMD_PX))
                return true;
            else if (command.Contains(CMD_PY))
                return true;
            else if (command.Contains(CMD_RS) && command.Length < 4)
                return true;
            else if (command.Contains(CMD_RS485))
                return true;
            else if (command.Contains(CMD_SA))
                return true;
            else if (command.Contains(CMD_SL))
                return true;
            else if (command.Contains(CMD_SR))
                return true;
            else if (command.Contains(CMD_SU))
                return true;
            else if (command.Contains(CMD_TB))
                return true;
            else if (command.Contains(CMD_TE))
                return true;
            else if (command.Contains(CMD_TS))
                return true;
            else if (command.Contains(CMD_VE))
                return true;
            else if (command.Contains(CMD_ZT))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns controller state string
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        private string GetTSState(string state)
        {
            // Matching is exact and case-sensitive on two hex characters: "0A" finds its resource
            // text, "0a" or "0A " returns "". Any unlisted code also returns "".
            if (state == "0A")
                return m_resManager.GetString("ControllerState0A");
            else if (state == "0B")
                return m_resManager.GetString("ControllerState0B");
            else if (state == "0C")
                return m_resManager.GetString("ControllerState0C");
            else if (state == "0D")
                return m_resManager.GetString("ControllerState0D");
            else if (state == "0E")
                return m_resManager.GetString("ControllerState0E");
            else if (state == "0F")
                return m_resManager.GetString("ControllerState0F");
            else if (state == "10")
                return m_resManager.GetString("ControllerState10");
            else if (state == "14")
                return m_resManager.GetString("ControllerState14");			// configuration state 
            else if (state == "1E")
                return m_resManager.GetString("ControllerState1E");
            else if (state == "28")
                return m_resManager.GetString("ControllerState28");
            else if (state == "32")
                return m_resManager.GetString("ControllerState32");
            else if (state == "33")
                return m_resManager.GetString("ControllerState33");
            else if (state == "34")
                return m_resManager.GetString("ControllerState34");
            else if (state == "3C")
                return m_resManager.GetString("ControllerState3C");
            else if (state == "3D")
                return m_resManager.GetString("ControllerState3D");
            else
                return "";
        }

        /// <summary>
        /// Returns controller error states
        /// </summary>
        /// <param name="error"></param>
        /// <returns></returns>
        private string GetTSError(string error)
        {
            // The result starts empty and stays empty when no bit is set.
            string strErrors = "";

            // The four characters are hex digits, like the masks above: "0020" gives C2.
            int errors = Convert.ToInt32(error, 16);

            // An all-zero word returns "" at once, so callers can test for no errors with
            // string.IsNullOrEmpty.
            if (errors == 0)
                return strErrors;

            // Masks are tested from bit 0 upward and each hit adds its text plus a comma, so the
            // result always ends with a comma. For example "0011" sets 0x10 and 0x01 and yields
            // "<D1 text>,<C1 text>,".
            if ((errors & Error_D1) == Error_D1) strErrors = strErrors + m_resManager.GetString("ControllerErrorD1") + ",";
            if ((errors & Error_D2) == Error_D2) strErrors = strErrors + m_resManager.GetString("ControllerErrorD2") + ",";
            if ((errors & Error_D3) == Error_D3) strErrors = strErrors + m_resManager.GetString("ControllerErrorD3") + ",";
            if ((errors & Error_D4) == Error_D4) strErrors = strErrors + m_resManager.GetString("ControllerErrorD4") + ",";
            if ((errors & Error_C1) == Error_C1) strErrors = strErrors + m_resManager.GetString("ControllerErrorC1") + ",";
            if ((errors & Error_C2) == Error_C2) strErrors = strErrors + m_resManager.GetString("ControllerErrorC2") + ",";
            if ((errors & Error_C3) == Error_C3) strErrors = strErrors + m_resManager.GetString("ControllerErrorC3") + ",";
            if ((errors & Error_C4) == Error_C4) strErrors = strErrors + m_resManager.GetString("ControllerErrorC4") + ",";
            if ((errors & Error_B1) == Error_B1) strErrors = strErrors + m_resManager.GetString("ControllerErrorB1") + ",";
            if ((errors & Error_B2) == Error_B2) strErrors = strErrors + m_resManager.GetString("ControllerErrorB2") + ",";
            if ((errors & Error_B3) == Error_B3) strErrors = strErrors + m_resManager.GetString("ControllerErrorB3") + ",";
            if ((errors & Error_B4) == Error_B4) strErrors = strErrors + m_resManager.GetString("ControllerErrorB4") + ",";
            if ((errors & Error_A1) == Error_A1) strErrors = strErrors + m_resManager.GetString("ControllerErrorA1") + ",";
            if ((errors & Error_A2) == Error_A2) strErrors = strErrors + m_resManager.GetString("ControllerErrorA2") + ",";
            if ((errors & Error_A3) == Error_A3) strErrors = strErrors + m_resManager.GetString("ControllerErrorA3") + ",";
            if ((errors & Error_A4) == Error_A4) strErrors = strErrors + m_resManager.GetString("ControllerErrorA4") + ",";

            return strErrors;
        }

        /// <summary>
        /// Check Return Code
        /// </summary>
        /// <param name="command"></param>
        /// <param name="returnCode"></param>
        /// <returns></returns>
        private string checkReturnCode(string command, int returnCode)
        {
            // Returns "" for success, so callers test the outcome with string.IsNullOrEmpty.
            string errstring = string.Empty;

            // Any code other than 0 counts as failure. The message names the full command string,
            // for example "1GX1.5 command: Communication error -1", and is logged when a log
            // exists.
            if (returnCode != SUCCESS)
            {
                errstring = string.Format("{0} command: Communication error {1}", command, returnCode);
                if (m_logData != null)
                    m_logData.Error(m_logSource, errstring);
            }

            return errstring;
        }

        /// <summary>
        /// Check Return Code and response
        /// </summary>
        /// <param name="commandString"></param>
        /// <param name="returnCode"></param>
        /// <param name="responseString"></param>
        /// <returns></returns>
        private string checkReturnCodeAndResponse(string commandString, int returnCode, string responseString)
        {
            string errstring = string.Empty;

            // With a good port code, a reply is still rejected when it is empty (Error_005) or
            // does not contain the command echo (Error_006).
            if (returnCode == SUCCESS)
            {
                if (responseString.Length > 0)
                {
                    // This is a substring test, so the echo may sit anywhere in the reply. With
                    // commandString "1GX", a reply "11GX2" also passes, because it contains "1GX".
                    if (!responseString.Contains(commandString))
                    {
                        LogResponseError("Error_006",out errstring, commandString, responseString);
                    }
                }
                else
                {
                    LogResponseError("Error_005",out errstring, commandString, responseString);
                }
            }
            else
            {
                // On a port error, a standard communication message is built first. It is replaced
                // below when the port still delivered some text.
                errstring = string.Format("{0} command: Communication error {1}", commandString, returnCode);
                if (responseString.Length > 0)
                {
                    if (m_logData != null)
                        m_logData.Error(m_logSource, responseString);
                    // A non-empty reply becomes the error message itself, so the caller sees the
                    // device's text rather than the numeric code. That text is logged without any
                    // command context.
                    errstring = responseString;
                }
            }

            return errstring;
        }

        /// <summary>
        /// Decode string from Conex response
        /// </summary>
        /// <param name="command"></param>
        /// <param name="response"></param>
        /// <param name="strValue"></param>
        private void decodeStringFromResponse(string command, string response, out string strValue)
        {
            // strValue is empty whenever the reply is empty or an exception occurs.
            strValue = string.Empty;
            try
            {
                if (response.Length > 0)
                {
                    // The text after the command code: for "1ID" and reply "1IDABC", the result
                    // is "ABC"; for "1XX" and "1XX1.0,2.0", "1.0,2.0".
                    int index = response.IndexOf(command);
                    // When the command is not found, the whole reply is kept as the value, with
                    // leading whitespace trimmed.
                    if (index >= 0)
                        response = response.Substring(index + command.Length);

                    if (m_logData != null)
                        m_logData.Trace(m_logSource, string.Format("{0} {1} => {2} {3}", m_getResourceCmdStr, command, m_getResourceResponseStr, response));
                    // Only leading whitespace is removed; the callers' earlier Trim already
                    // removed trailing whitespace.
                    strValue = response.TrimStart();
                }
            }
            catch (Exception exp)
            {
                // Exceptions are shown to the user in a Windows Forms message box rather than
                // logged, which blocks the calling thread until the box is dismissed.
                System.Windows.Forms.MessageBox.Show(string.Format("decodeStringFromResponse : {0}", exp.Message));
            }
        }


        /// <summary>
        /// Decode double from Conex response
        /// </summary>
        /// <param name="command"></param>
        /// <param name="response"></param>
        /// <param name="dblValue"></param>
        private void decodeDoubleFromResponse(string command, string response, out double dblValue)
        {
            // The fallback is 0, so after this call a caller's Double.MinValue sentinel becomes 0
            // whenever decoding is attempted and parsing fails.
            dblValue = 0;
            // Every exception, including FormatException and OverflowException from parsing, is
            // swallowed here. The caller therefore sees success with a 0 value.
            try
            {
                if (response.Length > 0)
                {
                    // The cut is made after the first occurrence of the command's last letter, not
                    // after the full echo. For "1PX" and the reply "1PX3.2" that letter is 'X',
                    // leaving "3.2"; if the letter is absent the whole text is parsed.
                    int index = response.IndexOf(command[command.Length - 1]);
                    if (index >= 0)
                        response = response.Substring(index + 1, response.Length - index - 1);
                    if (m_logData != null)
                        m_logData.Trace(m_logSource, string.Format("{0} {1} => {2} {3}", m_getResourceCmdStr, command, m_getResourceResponseStr, response));
                    // NumberStyles.Any with the invariant culture accepts surrounding whitespace,
                    // a sign, thousands separators, an exponent and currency symbols, so "1,000.5"
                    // parses as 1000.5.
                    dblValue = Double.Parse(response, NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Decode integer from Conex response
        /// </summary>
        /// <param name="command"></param>
        /// <param name="response"></param>
        /// <param name="iValue"></param>
        private void decodeIntegerFromResponse(string command, string response, out Int32 iValue)
        {
            // The fallback is Int32.MinValue, which replaces any default a caller set beforehand,
            // such as 2000 in RG_Get.
            iValue = Int32.MinValue;
            try
            {
                if (response.Length > 0)
                {
                    // Uses the same cut rule as the double decoder, keyed on the command's last
                    // letter: "1SL" and "1SL250" give "250".
                    int index = response.IndexOf(command[command.Length - 1]);
                    if (index >= 0)
                        response = response.Substring(index + 1, response.Length - index - 1);
                    if (m_logData != null)
                        m_logData.Trace(m_logSource, string.Format("{0} {1} => {2} {3}", m_getResourceCmdStr, command, m_getResourceResponseStr, response));

                    // The integer parse uses NumberStyles.Any, so "250.0" parses to 250 but
                    // "250.5" throws OverflowException. That exception is swallowed below, leaving
                    // Int32.MinValue.
                    iValue = Int32.Parse(response, NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                }
            }
            catch (Exception)
            {
            }
        }
        
       
        /// <summary>
        /// Decode Binary data from Conex response
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private Int32[,] ConvertStringToBitArray(string s)
        {
            // Builds one row of 8 bits for each character, with the least significant bit in
            // column 0.
            int[,] returnArray = new int[s.Length, 8];

            for (int i = 0; i < s.Length; i++)
            {
                // The character's UTF-16 code is used, and only its low 8 bits are kept; higher
                // bits of codes above 255 are dropped.
                int number = s[i];

                for (int j = 0; j < 8; j++)
                {
                    // Repeated modulo 2 and halving extracts bits from low to high, so 'A' (65)
                    // gives the row 1,0,0,0,0,0,1,0.
                    returnArray[i, j] = number % 2;
                    number /= 2;
                }
            }

            return returnArray;
        }


        /// <summary>
        /// Log Response error
        /// </summary>
        /// <param name="resourceErrorString"></param>
        /// <param name="errorDesc"></param>
        /// <param name="command"></param>
        /// <param name="response"></param>
        private void LogResponseError(string resourceErrorString, out string errorDesc, string command, string response)
        {
            // The out message is the resource text for the given key. The log line adds the
            // command and the reply between the start and end labels, so both the caller and the
            // log get the same description.
            errorDesc = m_resManager.GetString(resourceErrorString);
            if (m_logData != null)
                m_logData.Error(m_logSource, string.Format("{0}: {1} {2} => {3} {4}",
                    errorDesc, m_getResourceCmdStr, command, m_getResourceResponseStr, response));
        }
        #endregion Private methods

    }
}
