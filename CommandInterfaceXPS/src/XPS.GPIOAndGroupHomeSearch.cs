/*
 * Wraps a set of controller commands for GPIO channels and single-axis groups as methods that each
 * turn their arguments into one text command of the form Name(arg,arg,...). Each method sends that
 * text through m_socket.DeviceQuery and parses the comma-separated reply. Read commands add a type
 * placeholder such as double*, int* or unsigned short* for each value they expect back, and the
 * reply then carries an integer status followed by one field per placeholder. All methods share
 * m_socket and the m_resManager error texts, and the setters that send doubles format them with
 * m_strPrecision. The return value is decided at the end of each method: 0 while errstring is
 * still empty and -1 otherwise, so writing errstring is how a branch signals failure.
 */
using System;
using System.Resources;
using System.Globalization;
using Pelrevan.Communication.TCPIP;

namespace CommandInterfaceXPS
{
    public partial class XPS
    {
        #region Public user function

        /// <summary>
        /// Read several fast sampling GPIO voltage output
        /// </summary>
        /// <param name="GPIOName">Array of GPIO name</param>
        /// <param name="AnalogValue">Array of analog ouput values</param>
        /// <param name="errstring">Error message string</param>
        /// <returns>Zero if success, otherwise -1</returns>
        public int GPIOAnalogGet(string[] GPIOName, out double[] AnalogValue, out string errstring)
        {
            // errstring is cleared first because the closing success test looks only at whether it
            // is still empty; any branch below that assigns it turns the result into -1.
            errstring           = string.Empty;
            // GPIOName must not be null, since its Length is read before any check. Its length
            // fixes both the number of placeholders sent and the number of values expected back.
            Int32 nbGPIO        = GPIOName.Length;

            // Create in parameter string
            string strParam     = string.Empty;
            // strGPIOPin is still empty when it is copied into strParam below, so strParam stays
            // empty and the loop never puts a comma before the first pin.
            string strGPIOPin   = string.Empty;

            // Initialize return value
            AnalogValue = new double[nbGPIO];
            // Each slot starts at double.MinValue so a caller can tell which channels were never
            // filled: the socket was missing, the reply was short, or that one field failed to
            // parse.
            for (int i = 0; i < nbGPIO; i++)
            {
                AnalogValue[i] = double.MinValue;
            }

            // Test if the instance is still valid
            if (m_socket == null)
            {
                // Reached when no connection object exists. The out array has already been
                // allocated and filled with sentinels, so callers still get an array of the
                // requested length.
                errstring       = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build the command and parameters
            string cmd  = "GPIOAnalogGet";
            strParam    = strGPIOPin;
            // Because strParam is empty, cmdString holds only the command name and an opening
            // parenthesis at this point.
            string cmdString    = cmd + "(" + strParam;

            // Each name is trimmed and followed by a double* placeholder, so for names A and B the
            // finished command reads GPIOAnalogGet(A,double*,B,double*). A null entry in GPIOName
            // throws on Trim.
            for (int i = 0; i < nbGPIO; i++)
            {
                strGPIOPin = GPIOName[i].Trim() + ",double*";
                // Only the first pair skips the separator, and only because strParam is empty.
                // With an empty GPIOName array the command becomes GPIOAnalogGet().
                if (i == 0 && string.IsNullOrEmpty(strParam))
                {
                    cmdString += strGPIOPin;
                }
                else
                {
                    cmdString += "," + strGPIOPin;
                }
            }
            cmdString += ")";

            // Send command
            string returnString = string.Empty;
            // DeviceQuery sends the text and returns a status from
            // Pelrevan.Communication.ErrorCode. The reply text comes back in returnString and is
            // inspected only when that status is ERROR_NONE.
            int retcode         = m_socket.DeviceQuery(cmdString, out returnString);
            if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_NONE)
            {
                // An empty reply is handled apart from a malformed one: it goes to
                // LogResponseError with the Error_005 resource key instead of being copied into
                // errstring.
                if (returnString.Length > 0)
                {
                    // Trimming the whole reply strips surrounding whitespace and line endings, so
                    // the first and last fields parse cleanly.
                    returnString = returnString.Trim();
                    int errorCode           = 0;
                    // The reply is a plain comma list: field 0 is the controller status and fields
                    // 1 to n hold the values in the same order as the names sent.
                    string[] parameters     = returnString.Split(',');
                    // The reply needs one status field plus one field per requested channel; a
                    // shorter reply is passed back whole as the error text, and extra trailing
                    // fields are ignored. For two channels, "0,1.5,2.25" passes because 3 fields
                    // meet the minimum of 3.
                    if (parameters.Length >= (nbGPIO + 1))
                    {
                        if (int.TryParse(parameters[0], out errorCode))
                        {
                            // A non-zero status is reported as its decimal text, so a reply
                            // beginning "3," makes errstring "3" and the method return -1. The
                            // value fields are then not parsed and stay at double.MinValue.
                            if (errorCode != 0)
                            {
                                errstring   = errorCode.ToString();
                            }
                            else
                            {
                                double rdValue;
                                for (int i = 0; i < nbGPIO; i++)
                                {
                                    // Parsing uses the invariant culture, so the decimal separator
                                    // is a dot on any machine and a value such as 1.5 is not
                                    // misread where the local culture uses a comma. Each field is
                                    // trimmed because spaces may follow the commas.
                                    if (double.TryParse(parameters[i + 1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out rdValue))
                                    {
                                        // Values that parse are kept even if another field fails,
                                        // so a partly failed call can return real readings
                                        // alongside -1.
                                        AnalogValue[i]  = rdValue;
                                    }
                                    else
                                    {
                                        // Each failed field overwrites errstring, so when several
                                        // fields are bad only the last one is named; its slot
                                        // keeps double.MinValue. The message begins with the full
                                        // command text, so it shows what was sent.
                                        errstring       = cmdString + "() has failed: An Error has occurred during " + parameters[i + 1].Trim() + " converstion to double type";
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The status field itself is not an integer, so no value field is read
                            // and the whole array keeps its sentinels.
                            errstring       = cmdString + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // With fewer fields than expected, the controller's text is passed back
                        // unchanged, so whatever message it sent reaches the caller.
                        errstring           = returnString;
                    }
                }
                else
                {
                    // LogResponseError fills errstring through its out parameter, so this path
                    // ends in -1 as long as the text it sets is non-empty.
                    LogResponseError("Error_005", out errstring, cmdString, returnString);
                }
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_SOCKETNOTINITIALIZED)
            {
                // The socket object exists but reports it is not initialised. The same Error_001
                // text as the null-socket check is used, so callers see one message for both
                // cases.
                errstring       = m_resManager.GetString("Error_001");
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR)
            {
                // The socket's own last error is read here so its detail can be appended to the
                // generic Error_007 text.
                string tmpError = m_socket.GetLastError();

                errstring       = m_resManager.GetString("Error_007");

                // Only a non-empty socket message is appended; otherwise the caller gets the
                // Error_007 text alone.
                if (tmpError.Length > 0)
                {
                    errstring   = errstring + tmpError;
                }
            }

            // This one test decides the result for every path that did not return early: 0 only
            // when no branch above wrote an error text.
            if (string.IsNullOrEmpty(errstring))
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Set several fast sampling GPIO voltage outputs
        /// </summary>
        /// <param name="GPIOName">Array of GPIO name</param>
        /// <param name="AnalogOutputValue">Array of analog ouput values</param>
        /// <param name="errstring">Error message string</param>
        /// <returns>Zero if success, otherwise -1</returns>
        public int GPIOAnalogSet(string[] GPIOName, double[] AnalogOutputValue, out string errstring)
        {
            // Sends a name and a value for each channel and expects only a status back; nothing is
            // written to the caller's arrays.
            errstring           = string.Empty;
            // AnalogOutputValue is indexed with the same counter as GPIOName. It must have at
            // least as many entries, or the loop throws IndexOutOfRangeException; extra values are
            // ignored.
            Int32 nbGPIO        = GPIOName.Length;
 
            // Test if the instance is still valid
            if (m_socket == null)
            {
                // No output needs defaults here, so the null-socket check can return straight
                // away.
                errstring       = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build the command and parameters
            string cmd          = "GPIOAnalogSet";
            string strParam     = string.Empty;
            // strParam is empty, so the command starts with just its name and the opening
            // parenthesis, and the first pair below is written without a leading comma.
            string cmdString    = cmd + "(" + strParam;
            string strGPIOPin   = string.Empty;

            for (int i = 0; i < nbGPIO; i++)
            {
                // Each pair is the trimmed name followed by the value formatted with the
                // m_strPrecision format string in the invariant culture, so the decimal point is a
                // dot and cannot clash with the comma separators. For names A and B the command
                // takes the form GPIOAnalogSet(A,v1,B,v2).
                strGPIOPin = GPIOName[i].Trim() + "," + AnalogOutputValue[i].ToString(m_strPrecision, CultureInfo.InvariantCulture);
                if (i == 0 && string.IsNullOrEmpty(strParam))
                {
                    cmdString += strGPIOPin;
                }
                else
                {
                    cmdString += "," + strGPIOPin;
                }
            }
            cmdString += ")";

            // Send command
            string returnString = string.Empty;
            // The whole multi-channel write goes out as one query, so the controller answers with
            // a single status for all channels together.
            int retcode         = m_socket.DeviceQuery(cmdString, out returnString);
            if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_NONE)
            {
                if (returnString.Length > 0)
                {
                    returnString = returnString.Trim();
                    int errorCode       = 0;
                    string[] parameters = returnString.Split(',');
                    // Even a pure write expects at least two comma-separated fields in the reply.
                    // A reply holding only a status is treated as malformed and returned as the
                    // error text.
                    if (parameters.Length >= 2)
                    {
                        if (int.TryParse(parameters[0], out errorCode))
                        {
                            // A zero status leaves errstring empty and the method returns 0; no
                            // later field of the reply is examined.
                            if (errorCode != 0)
                            {
                                errstring   = errorCode.ToString();
                            }
                        }
                        else
                        {
                            errstring       = cmdString + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring           = returnString;
                    }
                }
                else
                {
                    // An empty reply after a successful send ends up with the Error_005 text from
                    // LogResponseError.
                    LogResponseError("Error_005", out errstring, cmdString, returnString);
                }
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_SOCKETNOTINITIALIZED)
            {
                errstring       = m_resManager.GetString("Error_001");
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR)
            {
                // Same transport-error handling as the readers: the generic Error_007 text, with
                // the socket's last error appended when it has one.
                string tmpError = m_socket.GetLastError();

                errstring       = m_resManager.GetString("Error_007");

                if (tmpError.Length > 0)
                {
                    errstring   = errstring + tmpError;
                }
            }

            if (string.IsNullOrEmpty(errstring))
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Read fast sampling GPIO ADC gain
        /// </summary>
        /// <param name="GPIOName">Array of GPIO name</param>
        /// <param name="AnalogInputGainValue">Array of analog input gain</param>
        /// <param name="errstring">Error message string</param>
        /// <returns>Zero if success, otherwise -1</returns>
        public int GPIOAnalogGainGet(string[] GPIOName, out int[] AnalogInputGainValue, out string errstring)
        {
            // Mirrors GPIOAnalogGet but reads integer gains: each channel gets an int* placeholder
            // and each returned field is parsed as an int.
            errstring               = string.Empty;
            Int32 nbGPIO            = GPIOName.Length;
            // The array is sized from GPIOName before the socket check, so it is returned with
            // sentinels even on early failure.
            AnalogInputGainValue    = new int[nbGPIO];

            // Create in parameter string
            string strParam     = string.Empty;
            string strGPIOPin   = string.Empty;

            // Initialize return values
            for (int i = 0; i < nbGPIO; i++)
            {
                // int.MinValue marks a gain that was never read. Callers should still go by the
                // return value, because the parser below would also accept that number if the
                // controller sent it.
                AnalogInputGainValue[i] = int.MinValue;
            }

            // Test if the instance is still valid
            if (m_socket == null)
            {
                // Early return with Error_001 when there is no connection object; the gains stay
                // at int.MinValue.
                errstring       = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build the command and parameters
            string cmd          = "GPIOAnalogGainGet";
            // strGPIOPin is empty at this point, so strParam and cmdString start with no argument
            // text.
            strParam            = strGPIOPin;
            string cmdString    = cmd + "(" + strParam;
            for (int i = 0; i < nbGPIO; i++)
            {
                // For names A and B the command becomes GPIOAnalogGainGet(A,int*,B,int*).
                strGPIOPin = GPIOName[i].Trim() + ",int*";
                if (i == 0 && string.IsNullOrEmpty(strParam))
                {
                    cmdString += strGPIOPin;
                }
                else
                {
                    cmdString += "," + strGPIOPin;
                }
            }
            cmdString += ")";

            // Send command
            string returnString = string.Empty;
            int retcode         = m_socket.DeviceQuery(cmdString, out returnString);
            if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_NONE)
            {
                if (returnString.Length > 0)
                {
                    returnString = returnString.Trim();
                    int errorCode           = 0;
                    string[] parameters     = returnString.Split(',');
                    // One status field plus one field per channel is the minimum; for three
                    // channels that is four fields.
                    if (parameters.Length >= (nbGPIO + 1))
                    {
                        if (int.TryParse(parameters[0], out errorCode))
                        {
                            if (errorCode != 0)
                            {
                                // A non-zero controller status skips value parsing and is reported
                                // as its number in text form.
                                errstring   = errorCode.ToString();
                            }
                            else
                            {
                                int gainValue;
                                for (int i = 0; i < nbGPIO; i++)
                                {
                                    // int.TryParse with NumberStyles.Any and the invariant culture
                                    // accepts a sign and surrounding spaces. A field with a
                                    // non-zero fraction such as 2.5 fails and is reported, while
                                    // 2.0 is read as 2; a value beyond the int range also fails.
                                    if (int.TryParse(parameters[i + 1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out gainValue))
                                    {
                                        AnalogInputGainValue[i]     = gainValue;
                                    }
                                    else
                                    {
                                        // Only the last bad field is named in errstring. That
                                        // channel keeps int.MinValue while the channels that
                                        // parsed keep their gains.
                                        errstring   = cmdString + "() has failed: An Error has occurred during " + parameters[i + 1].Trim() + " converstion to Int32 type";
                                    }
                                }
                            }
                        }
                        else
                        {
                            errstring       = cmdString + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring           = returnString;
                    }
                }
                else
                {
                    // An empty reply is passed to LogResponseError with the Error_005 key, as in
                    // the other methods.
                    LogResponseError("Error_005", out errstring, cmdString, returnString);
                }
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_SOCKETNOTINITIALIZED)
            {
                errstring       = m_resManager.GetString("Error_001");
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR)
            {
                string tmpError = m_socket.GetLastError();

                errstring       = m_resManager.GetString("Error_007");

                if (tmpError.Length > 0)
                {
                    errstring   = errstring + tmpError;
                }
            }

            if (string.IsNullOrEmpty(errstring))
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Set several fast sampling GPIO ADC gains
        /// </summary>
        /// <param name="GPIOName">Array of GPIO name</param>
        /// <param name="AnalogInputGainValue">Array of analog input gain</param>
        /// <param name="errstring">Error message string</param>
        /// <returns>Zero if success, otherwise -1</returns>
        public int GPIOAnalogGainSet(string[] GPIOName, int[] AnalogInputGainValue, out string errstring)
        {
            // Writes one gain per channel in a single command and checks only the status in the
            // reply.
            errstring           = string.Empty;
            // AnalogInputGainValue shares the loop counter with GPIOName, so it must be at least
            // as long; any surplus entries are not sent.
            Int32 nbGPIO        = GPIOName.Length;
 
            // Test if the instance is still valid
            if (m_socket == null)
            {
                errstring       = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build the command and parameters
            string cmd          = "GPIOAnalogGainSet";
            string strParam     = string.Empty;
            // Starts as the command name and an opening parenthesis, because strParam is empty.
            string cmdString    = cmd + "(" + strParam;
            string strGPIOPin   = string.Empty;

            for (int i = 0; i < nbGPIO; i++)
            {
                // The integer gain is formatted with the m_strPrecision format string in the
                // invariant culture, the same format string used for the doubles in the other
                // setters. For names A and B the command reads GPIOAnalogGainSet(A,g1,B,g2).
                strGPIOPin = GPIOName[i].Trim() + "," + AnalogInputGainValue[i].ToString(m_strPrecision, CultureInfo.InvariantCulture);
                if (i == 0 && string.IsNullOrEmpty(strParam))
                {
                    cmdString += strGPIOPin;
                }
                else
                {
                    cmdString += "," + strGPIOPin;
                }
            }
            cmdString += ")";

            // Send command
            string returnString = string.Empty;
            int retcode         = m_socket.DeviceQuery(cmdString, out returnString);
            if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_NONE)
            {
                if (returnString.Length > 0)
                {
                    returnString = returnString.Trim();
                    int errorCode       = 0;
                    string[] parameters = returnString.Split(',');
                    // As with the other setters, the reply needs at least two fields, and only the
                    // first is read.
                    if (parameters.Length >= 2)
                    {
                        if (int.TryParse(parameters[0], out errorCode))
                        {
                            if (errorCode != 0)
                            {
                                // The controller's non-zero status becomes the error text, and the
                                // method returns -1.
                                errstring   = errorCode.ToString();
                            }
                        }
                        else
                        {
                            errstring       = cmdString + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring           = returnString;
                    }
                }
                else
                {
                    // An empty reply falls through to LogResponseError with the Error_005 key.
                    LogResponseError("Error_005", out errstring, cmdString, returnString);
                }
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_SOCKETNOTINITIALIZED)
            {
                errstring       = m_resManager.GetString("Error_001");
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR)
            {
                string tmpError = m_socket.GetLastError();

                errstring       = m_resManager.GetString("Error_007");

                if (tmpError.Length > 0)
                {
                    errstring   = errstring + tmpError;
                }
            }

            if (string.IsNullOrEmpty(errstring))
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Read the fast sampling GPIO analog output range
        /// </summary>
        /// <param name="GPIOName">GPIO name</param>
        /// <param name="DACRange">Analog output range</param>
        /// <param name="errstring">Error message string</param>
        /// <returns>Zero if success, otherwise -1</returns>
        public int GPIOAnalogRangeConfigurationGet(string GPIOName, out double DACRange, out string errstring)
        {
            // Single-channel reader: one name and one double* placeholder go out, and one status
            // plus one value come back.
            errstring       = string.Empty;
            // DACRange starts at double.MinValue, so a failed call leaves a recognisable value
            // instead of 0.
            DACRange        = double.MinValue;

            // Test if the instance is still valid
            if (m_socket == null)
            {
                errstring   = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build the command and parameters
            string cmd          = "GPIOAnalogRangeConfigurationGet";
            // For name A the command is GPIOAnalogRangeConfigurationGet(A,double*); the name is
            // trimmed before it is sent.
            string strParam     = GPIOName.Trim() + ",double*";
            string cmdString    = cmd + "(" + strParam;
            cmdString           += ")";

            // Send command
            string returnString = string.Empty;
            int retcode         = m_socket.DeviceQuery(cmdString, out returnString);
            if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_NONE)
            {
                if (returnString.Length > 0)
                {
                    returnString = returnString.Trim();
                    int errorCode           = 0;
                    string[] parameters     = returnString.Split(',');
                    // Two fields are needed, the status and the single range value; anything
                    // shorter becomes the error text unchanged.
                    if (parameters.Length >= 2)
                    {
                        if (int.TryParse(parameters[0], out errorCode))
                        {
                            if (errorCode != 0)
                            {
                                // A non-zero status leaves DACRange at its sentinel and reports
                                // the code as text.
                                errstring   = errorCode.ToString();
                            }
                            else
                            {
                                double dValue;
                                // Parsed with the invariant culture, so a reply of "0,5.5" gives
                                // DACRange 5.5 whatever the machine's culture.
                                if (double.TryParse(parameters[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    DACRange        = dValue;
                                }
                                else
                                {
                                    // On a parse failure DACRange keeps double.MinValue and
                                    // errstring names the field that failed.
                                    errstring       = cmdString + "() has failed: An Error has occurred during " + parameters[1].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            errstring       = cmdString + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring           = returnString;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmdString, returnString);
                }
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_SOCKETNOTINITIALIZED)
            {
                errstring       = m_resManager.GetString("Error_001");
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR)
            {
                string tmpError = m_socket.GetLastError();

                errstring       = m_resManager.GetString("Error_007");

                if (tmpError.Length > 0)
                {
                    errstring   = errstring + tmpError;
                }
            }

            if (string.IsNullOrEmpty(errstring))
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Set fast sampling GPIO DAC range
        /// </summary>
        /// <param name="GPIOName">GPIO name</param>
        /// <param name="DACRange">Analog output range</param>
        /// <param name="errstring">Error message string</param>
        /// <returns>Zero if success, otherwise -1</returns>
        public int GPIOAnalogRangeConfigurationSet(string GPIOName, double DACRange, out string errstring)
        {
            // Single-channel setter: the range value is sent formatted with m_strPrecision in the
            // invariant culture, and only the reply status is checked.
            errstring       = string.Empty;
 
            // Test if the instance is still valid
            if (m_socket == null)
            {
                errstring   = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build the command and parameters
            string cmd          = "GPIOAnalogRangeConfigurationSet";
            // The command takes the form GPIOAnalogRangeConfigurationSet(A,value) with the name
            // trimmed. A null GPIOName throws on Trim before anything is sent.
            string strParam     = GPIOName.Trim() + "," + DACRange.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            string cmdString    = cmd + "(" + strParam;
            cmdString           += ")";

            // Send command
            string returnString = string.Empty;
            int retcode         = m_socket.DeviceQuery(cmdString, out returnString);
            if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_NONE)
            {
                if (returnString.Length > 0)
                {
                    returnString = returnString.Trim();
                    int errorCode           = 0;
                    string[] parameters     = returnString.Split(',');
                    // A reply with fewer than two fields is returned as the error text, even when
                    // it holds only a zero status.
                    if (parameters.Length >= 2)
                    {
                        if (int.TryParse(parameters[0], out errorCode))
                        {
                            if (errorCode != 0)
                            {
                                // Only a non-zero status counts as failure here; the value field
                                // is not read back.
                                errstring   = errorCode.ToString();
                            }
                        }
                        else
                        {
                            errstring       = cmdString + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring           = returnString;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmdString, returnString);
                }
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_SOCKETNOTINITIALIZED)
            {
                errstring       = m_resManager.GetString("Error_001");
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR)
            {
                string tmpError = m_socket.GetLastError();

                errstring       = m_resManager.GetString("Error_007");

                if (tmpError.Length > 0)
                {
                    errstring   = errstring + tmpError;
                }
            }

            if (string.IsNullOrEmpty(errstring))
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Read a GPIO digital IO value
        /// </summary>
        /// <param name="GPIOName">GPIO name</param>
        /// <param name="DigitalValue">Digital value</param>
        /// <param name="errstring">Error message string</param>
        /// <returns>Zero if success, otherwise -1</returns>
        public int GPIODigitalGet(string GPIOName, out ushort DigitalValue, out string errstring)
        {
            errstring           = string.Empty;
            // Unlike the analog readers, the default is 0 rather than a MinValue sentinel. Because
            // 0 is also a valid reading, callers must use the return value to know whether
            // DigitalValue was filled.
            DigitalValue        = 0;

            // Test if the instance is still valid
            if (m_socket == null)
            {
                // With no connection object, DigitalValue stays 0 and the method returns -1.
                errstring   = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build the command and parameters
            string cmd          = "GPIODigitalGet";
            // The placeholder unsigned short* contains a space and is sent as it stands, so name A
            // gives GPIODigitalGet(A,unsigned short*).
            string strParam     = GPIOName.Trim() + ",unsigned short*";
            string cmdString    = cmd + "(" + strParam;
            cmdString           += ")";

            // Send command
            string returnString = string.Empty;
            int retcode         = m_socket.DeviceQuery(cmdString, out returnString);
            if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_NONE)
            {
                if (returnString.Length > 0)
                {
                    returnString = returnString.Trim();
                    int errorCode       = 0;
                    string[] parameters = returnString.Split(',');
                    // Needs the status and one value field; extra fields after the second are
                    // ignored.
                    if (parameters.Length >= 2)
                    {
                        if (int.TryParse(parameters[0], out errorCode))
                        {
                            if (errorCode != 0)
                            {
                                // With a non-zero status, DigitalValue stays 0 and only the code
                                // is reported.
                                errstring   = errorCode.ToString();
                            }
                            else
                            {
                                ushort usValue;
                                // ushort.TryParse rejects negative numbers and anything above
                                // 65535. An out-of-range field leaves DigitalValue at 0 and sets
                                // the conversion error text.
                                if (ushort.TryParse(parameters[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out usValue))
                                {
                                    DigitalValue    = usValue;
                                }
                                else
                                {
                                    errstring       = cmdString + "() has failed: An Error has occurred during " + parameters[1].Trim() + " converstion to UInt16 type";
                                }
                            }
                        }
                        else
                        {
                            errstring       = cmdString + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring           = returnString;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmdString, returnString);
                }
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_SOCKETNOTINITIALIZED)
            {
                errstring       = m_resManager.GetString("Error_001");
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR)
            {
                string tmpError = m_socket.GetLastError();

                errstring       = m_resManager.GetString("Error_007");

                if (tmpError.Length > 0)
                {
                    errstring   = errstring + tmpError;
                }
            }

            if (string.IsNullOrEmpty(errstring))
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Set GPIO digital IO values
        /// </summary>
        /// <param name="GPIOName">GPIO name</param>
        /// <param name="Mask">Mask</param>
        /// <param name="DigitalOutputValue">Digital output value</param>
        /// <param name="errstring">Error message string</param>
        /// <returns>Zero if success, otherwise -1</returns>
        public int GPIODigitalSet(string GPIOName, ushort Mask, ushort DigitalOutputValue, out string errstring)
        {
            // Sends a mask and a value for one channel and checks only the reply status.
            errstring           = string.Empty;
 
            // Test if the instance is still valid
            if (m_socket == null)
            {
                errstring       = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build the command and parameters
            string cmd          = "GPIODigitalSet";
            // Mask and value are written as plain decimal integers with no precision format. For
            // Mask 255 and value 15 on channel A the command is GPIODigitalSet(A,255,15). Both are
            // ushort, so they lie between 0 and 65535 by type.
            string strParam     = GPIOName.Trim() + "," + Mask.ToString(CultureInfo.InvariantCulture) + "," + DigitalOutputValue.ToString(CultureInfo.InvariantCulture);
            string cmdString    = cmd + "(" + strParam;
            cmdString           += ")";

            // Send command
            string returnString = string.Empty;
            int retcode         = m_socket.DeviceQuery(cmdString, out returnString);
            if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_NONE)
            {
                if (returnString.Length > 0)
                {
                    returnString = returnString.Trim();
                    int errorCode       = 0;
                    string[] parameters = returnString.Split(',');
                    // At least two reply fields are required before the status is examined.
                    if (parameters.Length >= 2)
                    {
                        if (int.TryParse(parameters[0], out errorCode))
                        {
                            if (errorCode != 0)
                            {
                                // A non-zero status becomes the error text, and the method returns
                                // -1.
                                errstring   = errorCode.ToString();
                            }
                        }
                        else
                        {
                            errstring       = cmdString + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring           = returnString;
                    }
                }
                else
                {
                    // An empty reply is reported through LogResponseError with the Error_005 key.
                    LogResponseError("Error_005", out errstring, cmdString, returnString);
                }
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_SOCKETNOTINITIALIZED)
            {
                errstring       = m_resManager.GetString("Error_001");
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR)
            {
                string tmpError = m_socket.GetLastError();

                errstring       = m_resManager.GetString("Error_007");

                if (tmpError.Length > 0)
                {
                    errstring   = errstring + tmpError;
                }
            }

            if (string.IsNullOrEmpty(errstring))
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Read the GPIO trigger pulse width
        /// </summary>
        /// <param name="GPIOName">GPIO name</param>
        /// <param name="PulseWidth">Trigger pulse width</param>
        /// <param name="errstring">Error message string</param>
        /// <returns>Zero if success, otherwise -1</returns>
        public int GPIODigitalPulseWidthGet(string GPIOName, out double PulseWidth, out string errstring)
        {
            // Reads one double for one channel, with the same single-value flow as
            // GPIOAnalogRangeConfigurationGet.
            errstring       = string.Empty;
            // double.MinValue marks a pulse width that was not read, whether the cause was the
            // socket, the reply shape or the parse.
            PulseWidth      = double.MinValue;

            // Test if the instance is still valid
            if (m_socket == null)
            {
                errstring   = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build the command and parameters
            string cmd          = "GPIODigitalPulseWidthGet";
            // For name A the command is GPIODigitalPulseWidthGet(A,double*).
            string strParam     = GPIOName.Trim() + ",double*";
            string cmdString    = cmd + "(" + strParam;
            cmdString           += ")";

            // Send command
            string returnString = string.Empty;
            int retcode         = m_socket.DeviceQuery(cmdString, out returnString);
            if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_NONE)
            {
                if (returnString.Length > 0)
                {
                    returnString = returnString.Trim();
                    int errorCode           = 0;
                    string[] parameters     = returnString.Split(',');
                    // Two fields are required: the status, then the width.
                    if (parameters.Length >= 2)
                    {
                        if (int.TryParse(parameters[0], out errorCode))
                        {
                            if (errorCode != 0)
                            {
                                // A non-zero status leaves PulseWidth at double.MinValue and
                                // reports the code.
                                errstring   = errorCode.ToString();
                            }
                            else
                            {
                                double dValue;
                                // The width is read with the invariant culture and
                                // NumberStyles.Any, so exponent forms such as 1e-3 are accepted as
                                // well as plain decimals.
                                if (double.TryParse(parameters[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    PulseWidth      = dValue;
                                }
                                else
                                {
                                    // A field that does not parse leaves PulseWidth at its
                                    // sentinel, and the message quotes the field text.
                                    errstring       = cmdString + "() has failed: An Error has occurred during " + parameters[1].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            errstring       = cmdString + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring           = returnString;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmdString, returnString);
                }
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_SOCKETNOTINITIALIZED)
            {
                errstring       = m_resManager.GetString("Error_001");
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR)
            {
                string tmpError = m_socket.GetLastError();

                errstring       = m_resManager.GetString("Error_007");

                if (tmpError.Length > 0)
                {
                    errstring   = errstring + tmpError;
                }
            }

            if (string.IsNullOrEmpty(errstring))
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Set the GPIO trigger pulse width
        /// </summary>
        /// <param name="GPIOName">GPIO name</param>
        /// <param name="PulseWidth">Trigger pulse width</param>
        /// <param name="errstring">Error message string</param>
        /// <returns>Zero if success, otherwise -1</returns>
        public int GPIODigitalPulseWidthSet(string GPIOName, double PulseWidth, out string errstring)
        {
            // Writes one pulse width for one channel, then checks only the reply status.
            errstring       = string.Empty;
 
            // Test if the instance is still valid
            if (m_socket == null)
            {
                errstring   = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build the command and parameters
            string cmd          = "GPIODigitalPulseWidthSet";
            // The width is formatted with m_strPrecision in the invariant culture, so the command
            // reads GPIODigitalPulseWidthSet(A,w) with a dot as the decimal point.
            string strParam     = GPIOName.Trim() + "," + PulseWidth.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            string cmdString    = cmd + "(" + strParam;
            cmdString           += ")";

            // Send command
            string returnString = string.Empty;
            int retcode         = m_socket.DeviceQuery(cmdString, out returnString);
            if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_NONE)
            {
                if (returnString.Length > 0)
                {
                    returnString = returnString.Trim();
                    int errorCode           = 0;
                    string[] parameters     = returnString.Split(',');
                    // A reply needs two fields, although only the status is read.
                    if (parameters.Length >= 2)
                    {
                        if (int.TryParse(parameters[0], out errorCode))
                        {
                            if (errorCode != 0)
                            {
                                // A non-zero controller status becomes the error text.
                                errstring   = errorCode.ToString();
                            }
                        }
                        else
                        {
                            errstring       = cmdString + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring           = returnString;
                    }
                }
                else
                {
                    // An empty reply goes to LogResponseError with the Error_005 key.
                    LogResponseError("Error_005", out errstring, cmdString, returnString);
                }
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_SOCKETNOTINITIALIZED)
            {
                errstring       = m_resManager.GetString("Error_001");
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR)
            {
                string tmpError = m_socket.GetLastError();

                errstring       = m_resManager.GetString("Error_007");

                if (tmpError.Length > 0)
                {
                    errstring   = errstring + tmpError;
                }
            }

            if (string.IsNullOrEmpty(errstring))
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Return the current acceleration of a Single axis group
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="CurrentAcceleration">Current acceleration array</param>
        /// <param name="errstring">Error message string</param>
        /// <param name="nbItems">Group size</param>
        /// <returns>Zero if success, otherwise -1</returns>
        public int GroupAccelerationCurrentGet(string GroupName, out double[] CurrentAcceleration, int nbItems, out string errstring)
        {
            // nbItems comes from the caller, not from the controller. It sets the placeholder
            // count, the array size and the reply-length check together, so it must match the
            // number of positioners in the group.
            errstring               = string.Empty;
            // A negative nbItems makes this allocation throw OverflowException. Zero gives an
            // empty array and a command with no placeholders, which still needs a two-field reply.
            CurrentAcceleration     = new double[nbItems];

            // Create in parameter string
            string strParam     = GroupName.Trim();

            // Initialize return values
            for (int i = 0; i < nbItems; i++)
            {
                // Each value starts at double.MinValue, so an unread slot is recognisable after a
                // failure.
                CurrentAcceleration[i]  = double.MinValue;
            }

            // Test if the instance is still valid
            if (m_socket == null)
            {
                // Early return with Error_001; the array of nbItems sentinels is already in place.
                errstring       = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build the command and parameters
            string cmd          = "GroupAccelerationCurrentGet";
            string cmdString    = cmd + "(" + strParam;
            string inParam      = string.Empty;
            for (int i = 0; i < nbItems; i++)
            {
                inParam = "double*";
                // Because strParam holds the group name, this test is true only when the trimmed
                // name is empty; normally every placeholder gets a leading comma. With group G and
                // nbItems 2 the command is GroupAccelerationCurrentGet(G,double*,double*).
                if (i == 0 && string.IsNullOrEmpty(strParam))
                {
                    cmdString += inParam;
                }
                else
                {
                    cmdString += "," + inParam;
                }
            }
            cmdString += ")";

            // Send command
            string returnString = string.Empty;
            int retcode         = m_socket.DeviceQuery(cmdString, out returnString);
            if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_NONE)
            {
                if (returnString.Length > 0)
                {
                    returnString = returnString.Trim();
                    int errorCode           = 0;
                    string[] parameters     = returnString.Split(',');
                    // With nbItems 2 the reply needs at least three fields, for example
                    // "0,1.5,-2"; a shorter reply becomes the error text as sent.
                    if (parameters.Length >= (nbItems + 1))
                    {
                        if (int.TryParse(parameters[0], out errorCode))
                        {
                            if (errorCode != 0)
                            {
                                // A non-zero status skips parsing, so every slot keeps
                                // double.MinValue.
                                errstring   = errorCode.ToString();
                            }
                            else
                            {
                                double rdValue;
                                for (int i = 0; i < nbItems; i++)
                                {
                                    // Field i+1 goes to slot i, so the values keep the order in
                                    // which the controller lists the group's positioners.
                                    if (double.TryParse(parameters[i + 1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out rdValue))
                                    {
                                        CurrentAcceleration[i]  = rdValue;
                                    }
                                    else
                                    {
                                        // A bad field overwrites any earlier message, leaving only
                                        // the last failure named while the good slots keep their
                                        // values.
                                        errstring       = cmdString + "() has failed: An Error has occurred during " + parameters[i + 1].Trim() + " converstion to double type";
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The status could not be read as an integer, so no acceleration is
                            // taken from the reply.
                            errstring       = cmdString + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring           = returnString;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmdString, returnString);
                }
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_SOCKETNOTINITIALIZED)
            {
                errstring       = m_resManager.GetString("Error_001");
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR)
            {
                string tmpError = m_socket.GetLastError();

                errstring       = m_resManager.GetString("Error_007");

                if (tmpError.Length > 0)
                {
                    errstring   = errstring + tmpError;
                }
            }

            if (string.IsNullOrEmpty(errstring))
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Return the setpoint acceleration of all single axis group positioners
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="SetpointAcceleration">Setpoint acceleration array</param>
        /// <param name="errstring">Error message string</param>
        /// <param name="nbItems">Group size</param>
        /// <returns>Zero if success, otherwise -1</returns>
        public int GroupAccelerationSetpointGet(string GroupName, out double[] SetpointAcceleration, int nbItems, out string errstring)
        {
            // Same flow as GroupAccelerationCurrentGet, with only the command name and the output
            // array differing.
            errstring               = string.Empty;
            // The array length equals nbItems, and so does the number of double* placeholders
            // sent; a negative count throws here.
            SetpointAcceleration    = new double[nbItems];

            // Create in parameter string
            string strParam     = GroupName.Trim();

            // Initialize return values
            for (int i = 0; i < nbItems; i++)
            {
                // double.MinValue marks each positioner whose setpoint was not read.
                SetpointAcceleration[i]  = double.MinValue;
            }

            // Test if the instance is still valid
            if (m_socket == null)
            {
                // With no connection object the method returns -1 with the sentinel-filled array.
                errstring       = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build the command and parameters
            string cmd          = "GroupAccelerationSetpointGet";
            string cmdString    = cmd + "(" + strParam;
            string inParam      = string.Empty;
            for (int i = 0; i < nbItems; i++)
            {
                inParam     = "double*";
                // The group name is already in strParam, so each placeholder is written with a
                // comma unless the trimmed name is empty.
                if (i == 0 && string.IsNullOrEmpty(strParam))
                {
                    cmdString   += inParam;
                }
                else
                {
                    cmdString   += "," + inParam;
                }
            }
            cmdString += ")";

            // Send command
            string returnString = string.Empty;
            int retcode         = m_socket.DeviceQuery(cmdString, out returnString);
            if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_NONE)
            {
                if (returnString.Length > 0)
                {
                    returnString = returnString.Trim();
                    int errorCode           = 0;
                    string[] parameters     = returnString.Split(',');
                    // Needs nbItems + 1 fields; any fields beyond that are ignored.
                    if (parameters.Length >= (nbItems + 1))
                    {
                        if (int.TryParse(parameters[0], out errorCode))
                        {
                            if (errorCode != 0)
                            {
                                // A non-zero status is reported as its number in text form, and
                                // parsing is skipped.
                                errstring   = errorCode.ToString();
                            }
                            else
                            {
                                double rdValue;
                                for (int i = 0; i < nbItems; i++)
                                {
                                    // Each value is trimmed and parsed with the invariant culture
                                    // before it is stored.
                                    if (double.TryParse(parameters[i + 1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out rdValue))
                                    {
                                        SetpointAcceleration[i]     = rdValue;
                                    }
                                    else
                                    {
                                        // Only the last unparsable field is named; its slot keeps
                                        // the sentinel.
                                        errstring   = cmdString + "() has failed: An Error has occurred during " + parameters[i + 1].Trim() + " converstion to double type";
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The status field is not an integer, so every setpoint keeps its
                            // sentinel.
                            errstring       = cmdString + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring           = returnString;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmdString, returnString);
                }
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_SOCKETNOTINITIALIZED)
            {
                errstring       = m_resManager.GetString("Error_001");
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR)
            {
                string tmpError = m_socket.GetLastError();

                errstring       = m_resManager.GetString("Error_007");

                if (tmpError.Length > 0)
                {
                    errstring   = errstring + tmpError;
                }
            }

            if (string.IsNullOrEmpty(errstring))
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Enable analog tracking mode
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="Type">Server lag(=0) or external lag(=1)</param>
        /// <param name="errstring">Error message string</param>
        /// <returns>Zero if success, otherwise -1</returns>
        public int GroupAnalogTrackingModeEnable(string GroupName, string Type, out string errstring)
        {
            // Sends the group name and a mode argument and checks only the reply status.
            errstring       = string.Empty;

            // Test if the instance is still valid
            if (m_socket == null)
            {
                errstring   = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build the command and parameters
            string cmd          = "GroupAnalogTrackingModeEnable";
            // Type is sent as trimmed text and is not checked or converted, so for group G and
            // Type "1" the command is GroupAnalogTrackingModeEnable(G,1). A null GroupName or Type
            // throws on Trim.
            string strParam     = GroupName.Trim() + "," + Type.Trim();
            string cmdString    = cmd + "(" + strParam;
            cmdString           += ")";

            // Send command
            string returnString = string.Empty;
            int retcode         = m_socket.DeviceQuery(cmdString, out returnString);
            if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_NONE)
            {
                if (returnString.Length > 0)
                {
                    returnString = returnString.Trim();
                    int errorCode       = 0;
                    string[] parameters = returnString.Split(',');
                    // The reply must hold at least two fields before its status is read.
                    if (parameters.Length >= 2)
                    {
                        if (int.TryParse(parameters[0], out errorCode))
                        {
                            if (errorCode != 0)
                            {
                                // Any non-zero status becomes the error text.
                                errstring   = errorCode.ToString();
                            }
                        }
                        else
                        {
                            errstring       = cmdString + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring           = returnString;
                    }
                }
                else
                {
                    // An empty reply is handed to LogResponseError with the Error_005 key.
                    LogResponseError("Error_005", out errstring, cmdString, returnString);
                }
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_SOCKETNOTINITIALIZED)
            {
                errstring       = m_resManager.GetString("Error_001");
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR)
            {
                string tmpError = m_socket.GetLastError();

                errstring       = m_resManager.GetString("Error_007");

                if (tmpError.Length > 0)
                {
                    errstring   = errstring + tmpError;
                }
            }

            if (string.IsNullOrEmpty(errstring))
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Disable analog tracking mode
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="errstring">Error message string</param>
        /// <returns>Zero if success, otherwise -1</returns>
        public int GroupAnalogTrackingModeDisable(string GroupName, out string errstring)
        {
            // Takes only a group name; the command for group G is
            // GroupAnalogTrackingModeDisable(G).
            errstring       = string.Empty;

            // Test if the instance is still valid
            if (m_socket == null)
            {
                errstring   = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build the command and parameters
            string cmd          = "GroupAnalogTrackingModeDisable";
            // The trimmed group name is the only argument, so no separator logic is needed.
            string strParam     = GroupName.Trim();
            string cmdString    = cmd + "(" + strParam;
            cmdString           += ")";

            // Send command
            string returnString = string.Empty;
            int retcode         = m_socket.DeviceQuery(cmdString, out returnString);
            if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_NONE)
            {
                if (returnString.Length > 0)
                {
                    returnString = returnString.Trim();
                    int errorCode       = 0;
                    string[] parameters = returnString.Split(',');
                    // A two-field minimum applies here as in the other status-only commands.
                    if (parameters.Length >= 2)
                    {
                        if (int.TryParse(parameters[0], out errorCode))
                        {
                            if (errorCode != 0)
                            {
                                // A non-zero status makes the method return -1 with that code as
                                // text.
                                errstring   = errorCode.ToString();
                            }
                        }
                        else
                        {
                            errstring       = cmdString + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring           = returnString;
                    }
                }
                else
                {
                    // An empty reply goes to LogResponseError with the Error_005 key.
                    LogResponseError("Error_005", out errstring, cmdString, returnString);
                }
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_SOCKETNOTINITIALIZED)
            {
                errstring       = m_resManager.GetString("Error_001");
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR)
            {
                string tmpError = m_socket.GetLastError();

                errstring       = m_resManager.GetString("Error_007");

                if (tmpError.Length > 0)
                {
                    errstring   = errstring + tmpError;
                }
            }

            if (string.IsNullOrEmpty(errstring))
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Return the corrector output of all single axis group positioners
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="CorrectorOutput">Corrector output array </param>
        /// <param name="errstring">Error message string</param>
        /// <param name="nbItems">Group size</param>
        /// <returns>Zero if success, otherwise -1</returns>
        public int GroupCorrectorOutputGet(string GroupName, out double[] CorrectorOutput, int nbItems, out string errstring)
        {
            // Follows the same nbItems-driven flow as the acceleration readers, here reading one
            // corrector output per positioner.
            errstring               = string.Empty;
            // Sized by nbItems before the socket check, so the caller always receives an array of
            // that length unless nbItems is negative, in which case this line throws.
            CorrectorOutput         = new double[nbItems];

            // Create in parameter string
            string strParam     = GroupName.Trim();

            // Initialize return values
            for (int i = 0; i < nbItems; i++)
            {
                // double.MinValue marks outputs that were not read.
                CorrectorOutput[i]  = double.MinValue;
            }

            // Test if the instance is still valid
            if (m_socket == null)
            {
                errstring       = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build the command and parameters
            string cmd          = "GroupCorrectorOutputGet";
            string cmdString    = cmd + "(" + strParam;
            string inParam      = string.Empty;
            for (int i = 0; i < nbItems; i++)
            {
                inParam     = "double*";
                // True only for an empty trimmed group name; otherwise each double* follows a
                // comma, as in GroupCorrectorOutputGet(G,double*,double*) for nbItems 2.
                if (i == 0 && string.IsNullOrEmpty(strParam))
                {
                    cmdString   += inParam;
                }
                else
                {
                    cmdString   += "," + inParam;
                }
            }
            cmdString += ")";

            // Send command
            string returnString = string.Empty;
            int retcode         = m_socket.DeviceQuery(cmdString, out returnString);
            if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_NONE)
            {
                if (returnString.Length > 0)
                {
                    returnString = returnString.Trim();
                    int errorCode           = 0;
                    string[] parameters     = returnString.Split(',');
                    // The reply must supply the status plus nbItems values.
                    if (parameters.Length >= (nbItems + 1))
                    {
                        if (int.TryParse(parameters[0], out errorCode))
                        {
                            if (errorCode != 0)
                            {
                                // A non-zero status is reported as its code, and all outputs keep
                                // the sentinel.
                                errstring   = errorCode.ToString();
                            }
                            else
                            {
                                double rdValue;
                                for (int i = 0; i < nbItems; i++)
                                {
                                    // Invariant-culture parsing keeps a dot as the decimal
                                    // separator, which the comma-split reply depends on.
                                    if (double.TryParse(parameters[i + 1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out rdValue))
                                    {
                                        CorrectorOutput[i]  = rdValue;
                                    }
                                    else
                                    {
                                        // On a bad field, that slot keeps double.MinValue and
                                        // errstring names the field.
                                        errstring       = cmdString + "() has failed: An Error has occurred during " + parameters[i + 1].Trim() + " converstion to double type";
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The status is not numeric, so no output value is read.
                            errstring       = cmdString + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring           = returnString;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmdString, returnString);
                }
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_SOCKETNOTINITIALIZED)
            {
                errstring       = m_resManager.GetString("Error_001");
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR)
            {
                string tmpError = m_socket.GetLastError();

                errstring       = m_resManager.GetString("Error_007");

                if (tmpError.Length > 0)
                {
                    errstring   = errstring + tmpError;
                }
            }

            if (string.IsNullOrEmpty(errstring))
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Return current following error of all single axis group positioners
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="CurrentFollowingError">Current following error array</param>
        /// <param name="errstring">Error message string</param>
        /// <param name="nbItems">Group size</param>
        /// <returns>Zero if success, otherwise -1</returns>
        public int GroupCurrentFollowingErrorGet(string GroupName, out double[] CurrentFollowingError, int nbItems, out string errstring)
        {
            // Reads one following-error value per positioner with the same flow as
            // GroupCorrectorOutputGet.
            errstring               = string.Empty;
            // nbItems fixes this array's length, the placeholder count and the reply minimum, so a
            // wrong count either rejects a valid reply as short or leaves trailing values unread.
            CurrentFollowingError   = new double[nbItems];

            // Create in parameter string
            string strParam     = GroupName.Trim();

            // Initialize return values
            for (int i = 0; i < nbItems; i++)
            {
                // Each slot starts at double.MinValue until a reply field fills it.
                CurrentFollowingError[i]  = double.MinValue;
            }

            // Test if the instance is still valid
            if (m_socket == null)
            {
                // Early return with Error_001 when there is no connection object.
                errstring       = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build the command and parameters
            string cmd          = "GroupCurrentFollowingErrorGet";
            string cmdString    = cmd + "(" + strParam;
            string inParam      = string.Empty;
            for (int i = 0; i < nbItems; i++)
            {
                inParam = "double*";
                // For group G and nbItems 3 the command becomes
                // GroupCurrentFollowingErrorGet(G,double*,double*,double*).
                if (i == 0 && string.IsNullOrEmpty(strParam))
                {
                    cmdString += inParam;
                }
                else
                {
                    cmdString += "," + inParam;
                }
            }
            cmdString += ")";

            // Send command
            string returnString = string.Empty;
            int retcode         = m_socket.DeviceQuery(cmdString, out returnString);
            if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_NONE)
            {
                if (returnString.Length > 0)
                {
                    returnString = returnString.Trim();
                    int errorCode           = 0;
                    string[] parameters     = returnString.Split(',');
                    // For nbItems 3 at least four fields are needed.
                    if (parameters.Length >= (nbItems + 1))
                    {
                        if (int.TryParse(parameters[0], out errorCode))
                        {
                            if (errorCode != 0)
                            {
                                // A non-zero status becomes the error text and no values are
                                // parsed.
                                errstring   = errorCode.ToString();
                            }
                            else
                            {
                                double rdValue;
                                for (int i = 0; i < nbItems; i++)
                                {
                                    // Fields are trimmed and parsed in order, and field i+1 fills
                                    // slot i.
                                    if (double.TryParse(parameters[i + 1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out rdValue))
                                    {
                                        CurrentFollowingError[i]  = rdValue;
                                    }
                                    else
                                    {
                                        // Values parsed before and after a failing field are still
                                        // stored; only the failing slot keeps its sentinel.
                                        errstring       = cmdString + "() has failed: An Error has occurred during " + parameters[i + 1].Trim() + " converstion to double type";
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without a numeric status, every slot stays at double.MinValue.
                            errstring           = cmdString + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring               = returnString;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmdString, returnString);
                }
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_SOCKETNOTINITIALIZED)
            {
                errstring           = m_resManager.GetString("Error_001");
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR)
            {
                string tmpError     = m_socket.GetLastError();

                errstring           = m_resManager.GetString("Error_007");

                if (tmpError.Length > 0)
                {
                    errstring       = errstring + tmpError;
                }
            }

            if (string.IsNullOrEmpty(errstring))
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }
        /// <summary>
        /// Search home mechanical zero for a SingleAxis group
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="errstring">Error message string</param>
        /// <returns>Zero if success, otherwise -1</returns>
        public int GroupHomeSearch(string GroupName, out string errstring)
        {
            // Sends the group name alone and reports success or failure from the reply status; no
            // value is returned.
            errstring       = string.Empty;

            // Test if the instance is still valid
            if (m_socket == null)
            {
                errstring   = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build the command and parameters
            string cmd          = "GroupHomeSearch";
            // The trimmed group name is the only argument, so group G yields GroupHomeSearch(G).
            string strParam     = GroupName.Trim();
            string cmdString    = cmd + "(" + strParam;
            cmdString           += ")";

            // Send command
            string returnString = string.Empty;
            // The method finishes only after DeviceQuery has returned a status and reply, so the
            // caller waits as long as that call takes to answer.
            int retcode         = m_socket.DeviceQuery(cmdString, out returnString);
            if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_NONE)
            {
                if (returnString.Length > 0)
                {
                    returnString = returnString.Trim();
                    int errorCode       = 0;
                    string[] parameters = returnString.Split(',');
                    // As with the other status-only commands, fewer than two reply fields makes
                    // the whole reply the error text.
                    if (parameters.Length >= 2)
                    {
                        if (int.TryParse(parameters[0], out errorCode))
                        {
                            if (errorCode != 0)
                            {
                                // A non-zero status is returned as its code in text form, and the
                                // method returns -1.
                                errstring   = errorCode.ToString();
                            }
                        }
                        else
                        {
                            // The message begins with the full command text, so it shows which
                            // group the failed command was sent for.
                            errstring       = cmdString + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring           = returnString;
                    }
                }
                else
                {
                    // An empty reply is reported through LogResponseError with the Error_005 key.
                    LogResponseError("Error_005", out errstring, cmdString, returnString);
                }
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR_SOCKETNOTINITIALIZED)
            {
                errstring       = m_resManager.GetString("Error_001");
            }
            else if (retcode == (int)Pelrevan.Communication.ErrorCode.ERROR)
            {
                string tmpError = m_socket.GetLastError();

                errstring       = m_resManager.GetString("Error_007");

                if (tmpError.Length > 0)
                {
                    errstring   = errstring + tmpError;
                }
            }

            // As in every method here, the result depends only on whether errstring was written.
            if (string.IsNullOrEmpty(errstring))
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        #endregion
    }
}
