/*
 * Wraps one TCP/IP connection to a motion controller and runs text commands over it.
 * OpenInstrument, SetTimeout, IsDeviceConnected and CloseInstrument manage the socket that the
 * constructor creates, and every query method sends through that same socket. WriteToInstrument
 * passes a raw command through and checks only the status field of the reply. Each
 * MultipleAxesPDSA method builds a command of the form name(arg,arg,...), formats doubles with the
 * shared six-decimal invariant format and sends it with DeviceQuery. It then splits the
 * comma-separated reply into a status code followed by values, copied into the out parameters in a
 * fixed order. Any non-empty error string, set by a transport, status or parse failure, makes the
 * method return FAILURE.
 */
using System;
using System.Resources;
using System.Globalization;
using Pelrevan.Communication.TCPIP;
using Pelrevan.XPS;

namespace CommandInterfaceXPS
{
    /// <summary>
    /// The XPS-Universal .Net Interface class
    /// </summary>
    public partial class XPS
    {
        /// <summary>
        /// Looks up localised texts by key, such as Error_001, Error_005 and Error_007, when a
        /// query fails; the constructor also reads two keys from it.
        /// </summary>
        private ResourceManager m_resManager;
        /// <summary>
        /// Returned as is by GetLibraryVersion; no other shown code reads or changes it.
        /// </summary>
        private string m_strLibraryVersion = "XPS-Unified CommandInterface .Net library version 2.3.0";
        private string m_logSource = "CommandInterface";
        private string m_getResourceCmdStr = string.Empty; // Initialised in ctor()
        private string m_getResourceResponseStr = string.Empty; // Initialised in ctor()
        /// <summary>
        /// The numeric format string applied to every double sent to the device.
        /// Every double argument is formatted with this, so values are rounded to 6 decimals before
        /// they reach the controller. For example, 0.0000004 is sent as "0.000000".
        /// </summary>
        private string m_strPrecision = "F6"; // 6 digits after coma is enough
        /// <summary>
        /// The single socket that every open, timeout, query and close call on this instance goes
        /// through, so all commands from one XPS object share one connection.
        /// </summary>
        private TCPIPSocket m_socket;

        /// <summary>
        /// Public integer codes that callers can compare results against; the methods themselves
        /// return casts of ErrorCodeEnum members rather than these constants.
        /// </summary>
        public const int SUCCESS = 0;
        public const int FAILURE = -1;
        public const int TIMEOUT = 1000;

        /// <summary>
        /// Constructor
        /// </summary>
        public XPS()
        {
            // ResourceManager matches the base name against the embedded resource's full name; if
            // they differ, the first GetString call throws MissingManifestResourceException rather
            // than returning null.
            m_resManager = new ResourceManager("Pelrevan.XPS.ResourceXPS", typeof(ResourceXPS).Assembly);
            // Cache the strings.
            m_getResourceCmdStr = m_resManager.GetString("Info_start_CMD");
            m_getResourceResponseStr = m_resManager.GetString("Info_end_CMD");
            // The socket is only created here, not connected; OpenInstrument connects it with an
            // address, port and timeout.
            m_socket = new TCPIPSocket();
        }

	    /// <summary>
	    /// Get Library version
	    /// </summary>
	    /// <returns>version</returns>
        public string GetLibraryVersion()
        {
            return m_strLibraryVersion;
        }

        /// <summary>
        /// Open TCP/IP connection with instrument
        /// </summary>
        /// <param name="address">Instrument IP address</param>
        /// <param name="port">Instrument TCP/IP port</param>
        /// <param name="timeout">TCP/IP time out in milliseconds</param>
        /// <returns>If success, return value is 0 (otherwise -1)</returns>
        public int OpenInstrument(string address, int port, int timeout)
        {
            // Overwritten on both branches, so the value returned is either DeviceOpen's own
            // result, passed through unchanged, or FAILURE when there is no socket.
            int retVal = (int)ErrorCodeEnum.SUCCESS;

            if (m_socket != null)
            {
                // The timeout is in milliseconds and is handed straight to the socket layer; no
                // range check is done here.
                retVal = m_socket.DeviceOpen(address, port, timeout);
            }
            else
            {
                retVal = (int)ErrorCodeEnum.FAILURE;
            }

            return retVal;
        }

        /// <summary>
        /// Close TCP/IP connection with instrument
        /// </summary>
        /// <returns>If success, return value is 0 (otherwise -1)</returns>
        public int CloseInstrument()
        {
            // Unlike OpenInstrument, a missing socket leaves this at SUCCESS, so closing with no
            // socket counts as having nothing to do.
            int retVal = (int)ErrorCodeEnum.SUCCESS;

            if (m_socket != null)
            {
                // Whatever DeviceClose returns is passed back to the caller unchanged.
                retVal = m_socket.DeviceClose();
            }

            return retVal;
        }

        /// <summary>
        /// Test if device is connected
        /// </summary>
        /// <returns>True / False</returns>
        public Boolean IsDeviceConnected()
        {
            // The && stops evaluating at a null socket, so IsConnected is only called on an
            // existing object.
            return ((m_socket != null) && (m_socket.IsConnected()));
        }

        /// <summary>
        /// Update TCP/IP transmiting and timeout reveice timeout
        /// </summary>
        /// <param name="sendingTimeout">Sending timeout</param>
        /// <param name="readingTimeout">Reading timeout</param>
        public int SetTimeout(int sendingTimeout, int readingTimeout)
        {
            // Set to FAILURE when there is no socket; otherwise DeviceTimeout's result is returned
            // unchanged.
            int retVal = (int)ErrorCodeEnum.SUCCESS;

            if (m_socket != null)
            {
                // Both values go to the socket in this order, sending timeout first and then
                // reading timeout.
                retVal = m_socket.DeviceTimeout(sendingTimeout, readingTimeout);
            }           
            else
            {
                retVal = (int)ErrorCodeEnum.FAILURE;
            }

            return retVal;
        }

        /// <summary>
        /// Write and read instrument
        /// </summary>
        /// <param name="command">Command</param>
        /// <param name="response">Response</param>
        /// <param name="errstring">Error string description</param>
        public int WriteToInstrument(string command, out string response, out string errstring)
        {
            // Both out values are set before any other step so that every exit, including the
            // early return for a missing socket, leaves them defined and never null.
            errstring = string.Empty;
            response = string.Empty;

            // A missing socket is reported with the Error_001 text and FAILURE, and nothing is
            // sent.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return (int)ErrorCodeEnum.FAILURE;
            }

            // DeviceQuery sends the command and fills response; a status of 0 means a reply was
            // received, and -1 and -2 are handled further down.
            int returnStatus = m_socket.DeviceQuery(command, out response);

            if (returnStatus == 0)
            {
                // A reply of zero length is passed to LogResponseError; errstring is an out
                // parameter there, so that call always assigns it.
                if (response.Length > 0)
                {
                    //Analyse the returned string
                    response = response.Trim();

                    //If start by 0 test return -> error
                    int intRes = 0;
                    // A reply with fewer than two comma-separated fields is treated as an error
                    // text. For example "-17" splits into ["-17"] and becomes errstring "-17", and
                    // "0,1.5" splits into ["0","1.5"] and goes on to the status check.
                    string[] str = response.Split(',');

                    if (str.Length >= 2)
                    {
                        // Only the first field is read; any later fields are left in response for
                        // the caller to parse.
                        if (Int32.TryParse(str[0], out intRes))
                        {
                            // A non-zero status makes errstring just its digits, e.g. a reply
                            // "-8,..." gives errstring "-8", which the final check turns into
                            // FAILURE.
                            if (intRes != (int)ErrorCodeEnum.SUCCESS)
                            {
                                errstring = intRes.ToString();
                            }
                        }
                        else
                        {
                            // A first field that is not an integer yields a message built from the
                            // command text and the field that failed to convert.
                            errstring = command + "() has failed: An Error has occurred during "
                                        + str[0] + " conversion to int type";
                        }
                    }
                    else
                    {
                        // The whole trimmed reply is used as the error text, so the caller sees
                        // exactly what the device sent.
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, command, response);
                }
            }
            else
            {
                // -2 gets the Error_001 text, the same one used for a missing socket.
                if (returnStatus == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if ( returnStatus == -1)
                {
                    // With -1, the socket's own last error text is used when there is one, and
                    // Error_007 only when it is empty; the execution methods below append the two
                    // texts instead.
                    string lastError = m_socket.GetLastError();

                    if (lastError.Length == 0)
                    {
                        errstring = m_resManager.GetString("Error_007") ;
                    }
                    else
                    {
                        errstring = lastError;
                    }
                }               
            }

            // The single place where the result is chosen: any non-empty errstring from any branch
            // above gives FAILURE, and response keeps the trimmed reply either way.
            if (!string.IsNullOrEmpty(errstring))
            {
                return (int) ErrorCodeEnum.FAILURE;
            }

            return (int)ErrorCodeEnum.SUCCESS;
        }

        /// <summary>
        /// Does the MultipleAxesPDSAAxisByAxisExecution Process
        /// </summary>
        /// <param name="IsTresholdReached">1 if found peak detection signal value is greater than ‘SignalThreshold’ value - otherwise 0.</param>
        /// <param name="SignalValue">Best detection signal value found during research</param>
        /// <param name="SearchTime">Search time duration (in seconds)</param>
        /// <param name="PositionerName">positioner name list</param>
        /// <param name="Range">Research range list</param>
        /// <param name="PositionerPeakLocation">Locations of positioners where signal is maximum</param>
        /// <param name="nbItems">Length of the list</param>
        /// <param name="errstring">Error returning string</param>
        /// <returns></returns>
        public int MultipleAxesPDSAAxisByAxisExecution(out int IsTresholdReached, out double SignalValue, out double SearchTime, string[] PositionerName, double[] Range, out double[] PositionerPeakLocation, int nbItems, out string errstring)
        {
            // Every out value starts at its type's MinValue, so after a partial parse the caller
            // can see which fields were never filled.
            errstring = string.Empty;
            IsTresholdReached = int.MinValue;
            SignalValue = double.MinValue;
            SearchTime = double.MinValue;
            // The array is made before the socket check, so the caller always gets nbItems
            // entries; a negative nbItems makes this allocation throw OverflowException.
            PositionerPeakLocation = new double [nbItems];
            for (int i = 0; i < nbItems; i++)
                PositionerPeakLocation[i] = double.MinValue;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            //start creating the query
            string cmd = "MultipleAxesPDSAAxisByAxisExecution";
            //fixed size parameters

                string comArg1, comArg = "int*,double*,double*";
                // The three fixed tokens mark the output slots that come back, in order, as the
                // threshold flag, the signal value and the search time.
                string strParam = cmd + "(" + comArg;

                comArg1 = string.Empty;
                // complementary arguments for each positioner
                // e.g. :pos1,range1,pos2,range2,pos,range3, ... , posn,rangen
                for (int i = 0; i < nbItems; i++)
                {
                    // Each positioner adds a name, a range and one double* slot for its peak
                    // location. For example "G1.X" with range 0.5 gives "G1.X,0.500000,double*".
                    // PositionerName and Range must each hold at least nbItems entries, and every
                    // name must be non-null because Trim is called on it.
                    comArg1 = PositionerName[i].Trim() + "," + Range[i].ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",double*";

                    // comArg is a non-empty literal, so the else branch always runs and each
                    // positioner block is joined with a leading comma.
                    if (i == 0 && string.IsNullOrEmpty(comArg))
                    {
                        strParam = strParam + comArg1;
                    }
                    else
                    {
                        strParam = strParam + ("," + comArg1);
                    }
                }
                // close query
                strParam = strParam + ")";
           //end creating the query

            string response = string.Empty;
            // With two positioners "G1.X" at 0.5 and "G1.Y" at 1 the text sent is
            // "MultipleAxesPDSAAxisByAxisExecution(int*,double*,double*,G1.X,0.500000,double*,G1.Y,1.000000,double*)".
            // With nbItems 0 it is just the three fixed tokens in parentheses.
            int returnStatus = m_socket.DeviceQuery(strParam, out response);

            if (returnStatus == 0)
            {
                if (response.Length > 0)
                {
                    //Analyse the returned string
                    response = response.Trim();

                    //If start by 0 test return -> error
                    int intRes = 0;
                    string[] str = response.Split(',');

                    // The reply must hold a status, the threshold flag, the signal, the search
                    // time and one peak per positioner, so nbItems + 4 fields. For two positioners
                    // "0,1,3.2,0.8,0.12,-0.04" has six fields and is parsed; anything shorter is
                    // copied whole into errstring.
                    if (str.Length >= (nbItems + 4))
                    {
                        if (Int32.TryParse(str[0], out intRes))
                        {
                            // A non-zero device status stops parsing, so every value output keeps
                            // its MinValue sentinel.
                            if (intRes != (int)ErrorCodeEnum.SUCCESS)
                            {
                                errstring = intRes.ToString();
                            }
                            else
                            {
                                // Each field is parsed on its own. A failed conversion writes
                                // errstring but does not stop the others, so every field that
                                // parses is still stored, and errstring keeps only the message of
                                // the last field that failed.
                                int itmp = 0;
                                //is AboveThreshold
                                if (Int32.TryParse(str[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out itmp))
                                {
                                    // The flag is stored exactly as the device sent it; no check
                                    // limits it to 0 or 1.
                                    IsTresholdReached = itmp;
                                }
                                else
                                {
                                    errstring = strParam + "() has failed: An Error has occurred during "
                                        + str[1].Trim() + " converstion to Int32 type";
                                }

                                //signal value at maximim peak detection value
                                double dtmp = 0.0;
                                // NumberStyles.Any with the invariant format takes '.' as the
                                // decimal separator whatever the machine culture is, and also
                                // accepts exponents, thousands separators and currency signs.
                                if (Double.TryParse(str[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dtmp))
                                {
                                    SignalValue = dtmp;
                                }
                                else
                                {
                                    errstring = strParam + "() has failed: An Error has occurred during "
                                        + str[2].Trim() + " converstion to double type";
                                }

                                //the search time
                                if (Double.TryParse(str[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dtmp))
                                {
                                    // dtmp is reused from the signal parse; on failure TryParse
                                    // resets it, but the out value is only assigned on success, so
                                    // SearchTime stays at its sentinel.
                                    SearchTime = dtmp;
                                }
                                else
                                {
                                    errstring = strParam + "() has failed: An Error has occurred during "
                                        + str[3].Trim() + " converstion to double type";
                                }

                                // The parse writes into this scratch array, so
                                // PositionerPeakLocation[i] is only replaced when that field
                                // converts, and otherwise keeps double.MinValue.
                                double[] peakTmp = new double[nbItems];

                                for (int i = 0; i < nbItems; i++)
                                {
                                    // The offset of 4 skips the status, flag, signal and time
                                    // fields, so positioner i reads reply field i + 4, in the
                                    // order the names were sent.
                                    if (Double.TryParse(str[i + 4].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out peakTmp[i]))
                                    {
                                        PositionerPeakLocation[i] = peakTmp[i];
                                    }
                                    else
                                    {
                                        errstring = strParam + "() has failed: An Error has occurred during "
                                            + str[i + 4].Trim() + " converstion to double type";
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The first field is parsed with the current culture's integer rules,
                            // unlike the invariant-culture parses of the value fields.
                            errstring = strParam + "() has failed: An Error has occurred during "
                                        + str[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Also reached when the device sends fewer fields than expected, for
                        // example a status-only reply such as "-17".
                        errstring = response;
                    }
                }
                else
                {
                    // An empty reply goes to LogResponseError with the full command text that was
                    // sent.
                    LogResponseError("Error_005", out errstring, strParam, response);
                }
            }
            else
            {
                // -2 is reported with the same Error_001 text as a missing socket.
                if (returnStatus == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnStatus == -1)
                {
                    string lastError = m_socket.GetLastError();
                    // The socket's last error text, when there is one, is appended straight after
                    // the Error_007 text with no separator.
                    errstring = m_resManager.GetString("Error_007");

                    if (lastError.Length > 0)
                        errstring = errstring + lastError;
                }
            }

            // The result depends only on errstring, so one failed field conversion makes the whole
            // call return FAILURE even though the other outputs hold parsed values.
            if (!string.IsNullOrEmpty(errstring))
            {
                return (int)ErrorCodeEnum.FAILURE;
            }

            return (int)ErrorCodeEnum.SUCCESS;
        }

        /// <summary>
        /// Does the PDSASpiralStepExecution Process
        /// </summary>
        /// <param name="FirstPositionerName">Name of the first positioner</param>
        /// <param name="SecondPositionerName">Name of the second positioner</param>
        /// <param name="Step">Step value</param>
        /// <param name="Range">Research range value</param>
        /// <param name="IsTresholdReached">1 if found peak detection signal value is greater than ‘SignalThreshold’ value - otherwise 0.</param>
        /// <param name="SignalValue">Best detection signal value found during research</param>
        /// <param name="SearchTime">>Search time duration (in seconds)</param>
        /// <param name="FirstPositionerPeakLocation">First positioner best location where signal was maximum</param>
        /// <param name="SecondPositionerPeakLocation">Second positioner best location where signal was maximum</param>
        /// <param name="errstring">Error returning string</param>
        public int MultipleAxesPDSASpiralStepExecution(string FirstPositionerName, string SecondPositionerName, double Step, double Range,
            out int IsTresholdReached, out double SignalValue, out double SearchTime, out double FirstPositionerPeakLocation, out double SecondPositionerPeakLocation, out string errstring)
        {
            // All five outputs start at MinValue so that each field the reply does not fill can be
            // told apart from a real value.
            errstring = string.Empty;
            IsTresholdReached = int.MinValue;
            SignalValue = double.MinValue;
            SearchTime = double.MinValue;
            FirstPositionerPeakLocation = double.MinValue;
            SecondPositionerPeakLocation = double.MinValue;

            // A missing socket returns -1 directly with the Error_001 text, and nothing is sent.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            //start creating the query
            string cmd = "MultipleAxesPDSASpiralStepExecution";
            //fixed size parameters
            string comArg = FirstPositionerName.Trim() + "," + SecondPositionerName.Trim() + ","
                                + Step.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + Range.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",int*,double*,double*,double*,double*";

            // Both names are trimmed, so they must be non-null. For example "G1.X", "G1.Y", Step
            // 0.01 and Range 1 give
            // "MultipleAxesPDSASpiralStepExecution(G1.X,G1.Y,0.010000,1.000000,int*,double*,double*,double*,double*)".
            string strParam = cmd + "(" + comArg;
            strParam = strParam + ")";
            //end creating the query

            string response = string.Empty;
            // The reply is handled by the same status, field-count and parse sequence as the other
            // execution methods, with a fixed count of fields.
            int returnStatus = m_socket.DeviceQuery(strParam, out response);

            if (returnStatus == 0)
            {
                if (response.Length > 0)
                {
                    //Analyse the returned string
                    response = response.Trim();

                    //If start by 0 test return -> error
                    int intRes = 0;
                    string[] str = response.Split(',');

                    // Six fields are needed: status, threshold flag, signal, search time, and the
                    // first and second peak locations. A shorter reply becomes the error text.
                    if (str.Length >= 6)
                    {
                        if (Int32.TryParse(str[0], out intRes))
                        {
                            // Any non-zero status leaves all five outputs at their sentinels and
                            // reports only the code.
                            if (intRes != (int)ErrorCodeEnum.SUCCESS)
                            {
                                errstring = intRes.ToString();
                            }
                            else
                            {
                                int itmp = 0;
                                //is AboveThreshold
                                if (Int32.TryParse(str[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out itmp))
                                {
                                    // Stored without a range check, as the device sent it.
                                    IsTresholdReached = itmp;
                                }
                                else
                                {
                                    errstring = strParam + "() has failed: An Error has occurred during "
                                        + str[1].Trim() + " converstion to Int32 type";
                                }

                                //signal value at maximim peak detection value
                                double dtmp = 0.0;
                                if (Double.TryParse(str[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dtmp))
                                {
                                    // Parsed with the invariant culture, so '.' is the only
                                    // decimal separator accepted.
                                    SignalValue = dtmp;
                                }
                                else
                                {
                                    errstring = strParam + "() has failed: An Error has occurred during "
                                        + str[2].Trim() + " converstion to double type";
                                }

                                //the search time
                                if (Double.TryParse(str[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dtmp))
                                {
                                    // A failure here overwrites any message from an earlier field,
                                    // because each parse failure assigns errstring.
                                    SearchTime = dtmp;
                                }
                                else
                                {
                                    errstring = strParam + "() has failed: An Error has occurred during "
                                        + str[3].Trim() + " converstion to double type";
                                }

                                //1st positioner peak detection value
                                if (Double.TryParse(str[4].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dtmp))
                                {
                                    // Field 4 maps to the first name sent and field 5 to the
                                    // second, in the same order as the command arguments.
                                    FirstPositionerPeakLocation = dtmp;
                                }
                                else
                                {
                                    errstring = strParam + "() has failed: An Error has occurred during "
                                        + str[4].Trim() + " converstion to double type";
                                }

                                //2nd positioner peak detection value
                                if (Double.TryParse(str[5].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dtmp))
                                {
                                    // The last value field; any fields past index 5 are ignored.
                                    SecondPositionerPeakLocation = dtmp;
                                }
                                else
                                {
                                    errstring = strParam + "() has failed: An Error has occurred during "
                                        + str[5].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            errstring = strParam + "() has failed: An Error has occurred during "
                                        + str[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Any reply with fewer than six fields, for example a status-only "-17",
                        // is returned as the error text.
                        errstring = response;
                    }
                }
                else
                {
                    // An empty reply is reported through LogResponseError with the command text
                    // that was sent.
                    LogResponseError("Error_005", out errstring, strParam, response);
                }
            }
            else
            {
                if (returnStatus == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnStatus == -1)
                {
                    // As in the other execution methods, the socket's text is appended to
                    // Error_007 rather than used instead of it.
                    string lastError = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");

                    if (lastError.Length > 0)
                        errstring = errstring + lastError;
                }
            }

            // Any error text from any branch gives FAILURE, even when some outputs were parsed.
            if (!string.IsNullOrEmpty(errstring))
            {
                return (int)ErrorCodeEnum.FAILURE;
            }

            return (int)ErrorCodeEnum.SUCCESS;
        }

        /// <summary>
        /// Does the PDSASpiralContinuousExecution Process
        /// </summary>
        /// <param name="FirstPositionerName">Name of the first positioner</param>
        /// <param name="SecondPositionerName">Name of the second positioner</param>
        /// <param name="Step">Step value</param>
        /// <param name="Range">Research range value</param>
        /// <param name="Speed">Scanning speed</param>
        /// <param name="IsTresholdReached">1 if found peak detection signal value is greater than ‘SignalThreshold’ value - otherwise 0.</param>
        /// <param name="SignalValue">Best detection signal value found during research</param>
        /// <param name="SearchTime">>Search time duration (in seconds)</param>
        /// <param name="FirstPositionerPeakLocation">First positioner best location where signal was maximum</param>
        /// <param name="SecondPositionerPeakLocation">Second positioner best location where signal was maximum</param>
        /// <param name="errstring">Error returning string</param>
        /// <returns></returns>
        public int MultipleAxesPDSASpiralContinuousExecution(string FirstPositionerName, string SecondPositionerName, double Step, double Range, double Speed,
            out int IsTresholdReached, out double SignalValue, out double SearchTime, out double FirstPositionerPeakLocation, out double SecondPositionerPeakLocation, out string errstring)
        {
            // All outputs get MinValue sentinels before any early return.
            errstring = string.Empty;
            IsTresholdReached = int.MinValue;
            SignalValue = double.MinValue;
            SearchTime = double.MinValue;
            FirstPositionerPeakLocation = double.MinValue;
            SecondPositionerPeakLocation = double.MinValue;

            // No socket means -1 with the Error_001 text and nothing sent.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            //start creating the query
            string cmd = "MultipleAxesPDSASpiralContinuousExecution";
            //fixed size parameters
            string comArg = FirstPositionerName.Trim() + "," + SecondPositionerName.Trim() + ","
                                + Step.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + Range.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ","
                                + Speed.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",int*,double*,double*,double*,double*";

            // Speed follows Range in the argument list and is rounded to six decimals like the
            // others. For example "G1.X", "G1.Y", Step 0.01, Range 1, Speed 2 give
            // "MultipleAxesPDSASpiralContinuousExecution(G1.X,G1.Y,0.010000,1.000000,2.000000,int*,double*,double*,double*,double*)".
            string strParam = cmd + "(" + comArg;
            strParam = strParam + ")";
            //end creating the query

            string response = string.Empty;
            // The reply layout is the same as for the spiral step command: six fields in the same
            // order.
            int returnStatus = m_socket.DeviceQuery(strParam, out response);

            if (returnStatus == 0)
            {
                if (response.Length > 0)
                {
                    //Analyse the returned string
                    response = response.Trim();

                    //If start by 0 test return -> error
                    int intRes = 0;
                    string[] str = response.Split(',');

                    // Fewer than six fields means the reply is treated as an error text and copied
                    // into errstring.
                    if (str.Length >= 6)
                    {
                        if (Int32.TryParse(str[0], out intRes))
                        {
                            // A non-zero status leaves every output at its sentinel.
                            if (intRes != (int)ErrorCodeEnum.SUCCESS)
                            {
                                errstring = intRes.ToString();
                            }
                            else
                            {
                                int itmp = 0;
                                //is AboveThreshold
                                if (Int32.TryParse(str[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out itmp))
                                {
                                    // The flag is stored as sent.
                                    IsTresholdReached = itmp;
                                }
                                else
                                {
                                    errstring = strParam + "() has failed: An Error has occurred during "
                                        + str[1].Trim() + " converstion to Int32 type";
                                }

                                //signal value at maximim peak detection value
                                double dtmp = 0.0;
                                if (Double.TryParse(str[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dtmp))
                                {
                                    // The value is parsed with the invariant culture, independent
                                    // of the local culture.
                                    SignalValue = dtmp;
                                }
                                else
                                {
                                    errstring = strParam + "() has failed: An Error has occurred during "
                                        + str[2].Trim() + " converstion to double type";
                                }

                                //the search time
                                if (Double.TryParse(str[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dtmp))
                                {
                                    // The search time goes to field 3 and is stored only when it
                                    // parses.
                                    SearchTime = dtmp;
                                }
                                else
                                {
                                    errstring = strParam + "() has failed: An Error has occurred during "
                                        + str[3].Trim() + " converstion to double type";
                                }

                                //1st positioner peak detection value
                                if (Double.TryParse(str[4].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dtmp))
                                {
                                    // The peak locations follow the order of the two names in the
                                    // command.
                                    FirstPositionerPeakLocation = dtmp;
                                }
                                else
                                {
                                    errstring = strParam + "() has failed: An Error has occurred during "
                                        + str[4].Trim() + " converstion to double type";
                                }

                                //2nd positioner peak detection value
                                if (Double.TryParse(str[5].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dtmp))
                                {
                                    // Only a value that parses is stored; otherwise the sentinel
                                    // stays.
                                    SecondPositionerPeakLocation = dtmp;
                                }
                                else
                                {
                                    errstring = strParam + "() has failed: An Error has occurred during "
                                        + str[5].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            errstring = strParam + "() has failed: An Error has occurred during "
                                        + str[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Also covers short replies such as a single error code.
                        errstring = response;
                    }
                }
                else
                {
                    // An empty reply is logged through LogResponseError, which fills errstring.
                    LogResponseError("Error_005", out errstring, strParam, response);
                }
            }
            else
            {
                if (returnStatus == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnStatus == -1)
                {
                    // The socket's text is appended directly after the Error_007 text.
                    string lastError = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");

                    if (lastError.Length > 0)
                        errstring = errstring + lastError;
                }
            }

            // One failed field is enough to return FAILURE.
            if (!string.IsNullOrEmpty(errstring))
            {
                return (int)ErrorCodeEnum.FAILURE;
            }

            return (int)ErrorCodeEnum.SUCCESS;
        }

        /// <summary>
        /// Does the PDSADichotomyExecution Process
        /// </summary>
        /// <param name="ReductionFactor">Reduction Factor –Restart search after reducing ‘Step’ by ‘ReductionFactor’.</param>
        /// <param name="MaxReductionFactor">Max Reduction Factor – End search when ‘(initial Step / Step) = ‘MaxReductionFactor’ .</param>
        /// <param name="IsTresholdReached">1 if found peak detection signal value is greater than ‘SignalThreshold’ value - otherwise 0.</param>
        /// <param name="SignalValue">Best detection signal value found during research</param>
        /// <param name="SearchTime">Search time duration (in seconds)</param>
        /// <param name="PositionerName">positioner name list</param>
        /// <param name="Step">Step list</param>
        /// <param name="PositionerPeakLocation">Locations of positioners where signal is maximum</param>
        /// <param name="nbItems">Length of the list</param>
        /// <param name="errstring">Error returning string</param>
        /// <returns></returns>
        public int MultipleAxesPDSADichotomyExecution(double ReductionFactor, double MaxReductionFactor,
            out int IsTresholdReached, out double SignalValue, out double SearchTime, string[] PositionerName, double[] Step, out double[] PositionerPeakLocation, int nbItems, out string errstring)
        {
            // The peak array always has nbItems entries after this point, each set to
            // double.MinValue, and a negative nbItems throws here.
            errstring = string.Empty;
            IsTresholdReached = int.MinValue;
            SignalValue = double.MinValue;
            SearchTime = double.MinValue;
            PositionerPeakLocation = new double[nbItems];
            for (int i = 0; i < nbItems; i++)
                PositionerPeakLocation[i] = double.MinValue;

            // No socket means -1 with the Error_001 text and nothing sent.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            //start creating the query
            string cmd = "MultipleAxesPDSADichotomyExecution";
            //fixed size parameters
            string comArg = ReductionFactor.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + MaxReductionFactor.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",int*,double*,double*";

            // Unlike the axis-by-axis command, the two numeric factors come before the fixed
            // output tokens, so strParam starts e.g.
            // "MultipleAxesPDSADichotomyExecution(2.000000,16.000000,int*,double*,double*".
            string strParam = cmd + "(" + comArg;

            string comArg1 = string.Empty;
            // complementary arguments for each positioner
            // e.g. :pos1,range1,pos2,range2,pos,range3, ... , posn,rangen
            for (int i = 0; i < nbItems; i++)
            {
                // Each positioner adds its name, its own step and one peak slot, e.g.
                // "G1.X,0.100000,double*". PositionerName and Step must each have at least nbItems
                // entries, and every name must be non-null.
                comArg1 = PositionerName[i].Trim() + "," + Step[i].ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",double*";

                // comArg always holds the formatted factors, so it is never empty and each block
                // is joined with a comma.
                if (i == 0 && string.IsNullOrEmpty(comArg))
                {
                    strParam = strParam + comArg1;
                }
                else
                {
                    strParam = strParam + ("," + comArg1);
                }
            }
            // close query
            strParam = strParam + ")";
            //end creating the query

            string response = string.Empty;
            // With one positioner the full text is e.g.
            // "MultipleAxesPDSADichotomyExecution(2.000000,16.000000,int*,double*,double*,G1.X,0.100000,double*)".
            int returnStatus = m_socket.DeviceQuery(strParam, out response);

            if (returnStatus == 0)
            {
                if (response.Length > 0)
                {
                    //Analyse the returned string
                    response = response.Trim();

                    //If start by 0 test return -> error
                    int intRes = 0;
                    string[] str = response.Split(',');

                    // The four fixed fields plus one peak per positioner are needed; with nbItems
                    // 3 a reply needs seven fields.
                    if (str.Length >= (nbItems + 4))
                    {
                        if (Int32.TryParse(str[0], out intRes))
                        {
                            // A non-zero status leaves the flag, signal, time and every peak at
                            // MinValue.
                            if (intRes != (int)ErrorCodeEnum.SUCCESS)
                            {
                                errstring = intRes.ToString();
                            }
                            else
                            {
                                int itmp = 0;
                                //is AboveThreshold
                                if (Int32.TryParse(str[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out itmp))
                                {
                                    // Stored as sent, with no check that it is 0 or 1.
                                    IsTresholdReached = itmp;
                                }
                                else
                                {
                                    errstring = strParam + "() has failed: An Error has occurred during "
                                        + str[1].Trim() + " converstion to Int32 type";
                                }

                                //signal value at maximim peak detection value
                                double dtmp = 0.0;
                                if (Double.TryParse(str[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dtmp))
                                {
                                    // The signal is parsed with the invariant culture.
                                    SignalValue = dtmp;
                                }
                                else
                                {
                                    errstring = strParam + "() has failed: An Error has occurred during "
                                        + str[2].Trim() + " converstion to double type";
                                }

                                //the search time
                                if (Double.TryParse(str[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dtmp))
                                {
                                    // The search time is stored only on a successful parse.
                                    SearchTime = dtmp;
                                }
                                else
                                {
                                    errstring = strParam + "() has failed: An Error has occurred during "
                                        + str[3].Trim() + " converstion to double type";
                                }

                                // The scratch array keeps a failed parse from overwriting the
                                // MinValue sentinel in the output array.
                                double[] peakTmp = new double[nbItems];

                                for (int i = 0; i < nbItems; i++)
                                {
                                    // Field i + 4 belongs to the i-th name sent, since the four
                                    // fixed fields come first.
                                    if (Double.TryParse(str[i + 4].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out peakTmp[i]))
                                    {
                                        PositionerPeakLocation[i] = peakTmp[i];
                                    }
                                    else
                                    {
                                        errstring = strParam + "() has failed: An Error has occurred during "
                                            + str[i + 4].Trim() + " converstion to double type";
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The status field failed to convert, so no value fields are read.
                            errstring = strParam + "() has failed: An Error has occurred during "
                                        + str[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A short reply is returned whole as the error text.
                        errstring = response;
                    }
                }
                else
                {
                    // An empty reply goes through LogResponseError.
                    LogResponseError("Error_005", out errstring, strParam, response);
                }
            }
            else
            {
                if (returnStatus == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnStatus == -1)
                {
                    // The socket's text, when present, is appended to Error_007.
                    string lastError = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");

                    if (lastError.Length > 0)
                        errstring = errstring + lastError;
                }
            }

            // Any error text gives FAILURE, whatever was parsed.
            if (!string.IsNullOrEmpty(errstring))
            {
                return (int)ErrorCodeEnum.FAILURE;
            }

            return (int)ErrorCodeEnum.SUCCESS;
        }

        /// <summary>
        /// Does the PDSARasterExecution Process
        /// </summary>
        /// <param name="FirstPositionerName">Name of the first positioner</param>
        /// <param name="SecondPositionerName">Name of the second positioner</param>
        /// <param name="Length">Scan length along the first positioner direction.</param>
        /// <param name="Step">Step value</param>
        /// <param name="Width">Scan width along the second positioner direction.</param>
        /// <param name="IsTresholdReached">1 if found peak detection signal value is greater than ‘SignalThreshold’ value - otherwise 0.</param>
        /// <param name="SignalValue">Best detection signal value found during research</param>
        /// <param name="SearchTime">>Search time duration (in seconds)</param>
        /// <param name="FirstPositionerPeakLocation">First positioner best location where signal was maximum</param>
        /// <param name="SecondPositionerPeakLocation">Second positioner best location where signal was maximum</param>
        /// <param name="errstring">Error returning string</param>
        public int MultipleAxesPDSARasterExecution(string FirstPositionerName, string SecondPositionerName, double Length, double Step, double Width,
            out int IsTresholdReached, out double SignalValue, out double SearchTime, out double FirstPositionerPeakLocation, out double SecondPositionerPeakLocation, out string errstring)
        {
            // Outputs start at MinValue so that unparsed fields can be seen.
            errstring = string.Empty;
            IsTresholdReached = int.MinValue;
            SignalValue = double.MinValue;
            SearchTime = double.MinValue;
            FirstPositionerPeakLocation = double.MinValue;
            SecondPositionerPeakLocation = double.MinValue;

            // No socket means -1 with the Error_001 text and nothing sent.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            //start creating the query
            string cmd = "MultipleAxesPDSARasterExecution";
            //fixed size parameters
            string comArg = FirstPositionerName.Trim() + "," + SecondPositionerName.Trim() + ","
                                + Length.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + Step.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ","
                                + Width.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",int*,double*,double*,double*,double*";

            // Length, Step and Width are sent in that order after the two names. For example
            // "G1.X", "G1.Y", 1, 0.1, 0.5 give
            // "MultipleAxesPDSARasterExecution(G1.X,G1.Y,1.000000,0.100000,0.500000,int*,double*,double*,double*,double*)".
            string strParam = cmd + "(" + comArg;
            strParam = strParam + ")";
            //end creating the query

            string response = string.Empty;
            // The reply has the same six-field layout as the spiral commands.
            int returnStatus = m_socket.DeviceQuery(strParam, out response);

            if (returnStatus == 0)
            {
                if (response.Length > 0)
                {
                    //Analyse the returned string
                    response = response.Trim();

                    //If start by 0 test return -> error
                    int intRes = 0;
                    string[] str = response.Split(',');

                    // Fewer than six fields means the reply is copied into errstring as an error.
                    if (str.Length >= 6)
                    {
                        if (Int32.TryParse(str[0], out intRes))
                        {
                            // A non-zero status reports only the code and leaves the outputs at
                            // their sentinels.
                            if (intRes != (int)ErrorCodeEnum.SUCCESS)
                            {
                                errstring = intRes.ToString();
                            }
                            else
                            {
                                int itmp = 0;
                                //is AboveThreshold
                                if (Int32.TryParse(str[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out itmp))
                                {
                                    // The flag is stored as sent.
                                    IsTresholdReached = itmp;
                                }
                                else
                                {
                                    errstring = strParam + "() has failed: An Error has occurred during "
                                        + str[1].Trim() + " converstion to Int32 type";
                                }

                                //signal value at maximim peak detection value
                                double dtmp = 0.0;
                                if (Double.TryParse(str[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dtmp))
                                {
                                    // The signal is parsed with the invariant culture.
                                    SignalValue = dtmp;
                                }
                                else
                                {
                                    errstring = strParam + "() has failed: An Error has occurred during "
                                        + str[2].Trim() + " converstion to double type";
                                }

                                //the search time
                                if (Double.TryParse(str[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dtmp))
                                {
                                    // The time is stored only on success.
                                    SearchTime = dtmp;
                                }
                                else
                                {
                                    errstring = strParam + "() has failed: An Error has occurred during "
                                        + str[3].Trim() + " converstion to double type";
                                }

                                //1st positioner peak detection value
                                if (Double.TryParse(str[4].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dtmp))
                                {
                                    // Peak location for the first name sent, along its length
                                    // direction.
                                    FirstPositionerPeakLocation = dtmp;
                                }
                                else
                                {
                                    errstring = strParam + "() has failed: An Error has occurred during "
                                        + str[4].Trim() + " converstion to double type";
                                }

                                //2nd positioner peak detection value
                                if (Double.TryParse(str[5].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dtmp))
                                {
                                    // Peak location for the second name sent.
                                    SecondPositionerPeakLocation = dtmp;
                                }
                                else
                                {
                                    errstring = strParam + "() has failed: An Error has occurred during "
                                        + str[5].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            errstring = strParam + "() has failed: An Error has occurred during "
                                        + str[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Short replies are returned as the error text.
                        errstring = response;
                    }
                }
                else
                {
                    // An empty reply goes through LogResponseError.
                    LogResponseError("Error_005", out errstring, strParam, response);
                }
            }
            else
            {
                if (returnStatus == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnStatus == -1)
                {
                    // The socket's text is appended to Error_007 when it is non-empty.
                    string lastError = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");

                    if (lastError.Length > 0)
                        errstring = errstring + lastError;
                }
            }

            // FAILURE whenever any branch set an error text.
            if (!string.IsNullOrEmpty(errstring))
            {
                return (int)ErrorCodeEnum.FAILURE;
            }

            return (int)ErrorCodeEnum.SUCCESS;
        }

        /// <summary>
        /// Does the PDSAEscaladeStepExecution Process
        /// </summary>
        /// <param name="GroupName">Group Name</param>
        /// <param name="XYStep">XY-Step value</param>
        /// <param name="XYrange">XY-Search range</param>
        /// <param name="ZStep">Z-Step value</param>
        /// <param name="IsTresholdReached">1 if found peak detection signal value is greater than ‘SignalThreshold’ value - otherwise 0.</param>
        /// <param name="SignalValue">Best detection signal value found during research</param>
        /// <param name="SearchTime">Search time duration (in seconds)</param>
        /// <param name="FirstPositionerPeakLocation">First positioner peak detection location</param>
        /// <param name="SecondPositionerPeakLocation">Second positioner peak detection location</param>
        /// <param name="ZPeakLocation">Z positioner peak detection location</param>
        /// <param name="errstring">Error returning string</param>
        public int MultipleAxesPDSAEscaladeStepExecution(string GroupName, double XYStep, double XYrange, double ZStep,
            out int IsTresholdReached, out double SignalValue, out double SearchTime, out double FirstPositionerPeakLocation, out double SecondPositionerPeakLocation, out double ZPeakLocation, out string errstring)
        {
            // Six outputs, including the Z location, start at MinValue.
            errstring = string.Empty;
            IsTresholdReached = int.MinValue;
            SignalValue = double.MinValue;
            SearchTime = double.MinValue;
            FirstPositionerPeakLocation = double.MinValue;
            SecondPositionerPeakLocation = double.MinValue;
            ZPeakLocation = double.MinValue;

            // No socket means -1 with the Error_001 text and nothing sent.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            //start creating the query
            string cmd = "MultipleAxesPDSAEscaladeStepExecution";
            //fixed size parameters
            string comArg = GroupName.Trim() + "," + XYStep.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + XYrange.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ","
                                + ZStep.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",int*,double*,double*,double*,double*,double*";

            // Only a group name is sent, not separate positioner names, followed by XYStep,
            // XYrange and ZStep, e.g.
            // "MultipleAxesPDSAEscaladeStepExecution(G1,0.010000,1.000000,0.005000,int*,double*,double*,double*,double*,double*)",
            // with one more double* slot than the two-positioner commands.
            string strParam = cmd + "(" + comArg;
            strParam = strParam + ")";
            //end creating the query

            string response = string.Empty;
            // The reply carries one more value than the spiral and raster commands: the Z peak.
            int returnStatus = m_socket.DeviceQuery(strParam, out response);

            if (returnStatus == 0)
            {
                if (response.Length > 0)
                {
                    //Analyse the returned string
                    response = response.Trim();

                    //If start by 0 test return -> error
                    int intRes = 0;
                    string[] str = response.Split(',');

                    // Seven fields are needed: status, flag, signal, time and three peak
                    // locations. Six or fewer are treated as an error text.
                    if (str.Length >= 7)
                    {
                        if (Int32.TryParse(str[0], out intRes))
                        {
                            // A non-zero status leaves all six outputs at their sentinels.
                            if (intRes != (int)ErrorCodeEnum.SUCCESS)
                            {
                                errstring = intRes.ToString();
                            }
                            else
                            {
                                int itmp = 0;
                                //is AboveThreshold
                                if (Int32.TryParse(str[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out itmp))
                                {
                                    // The flag is stored as sent.
                                    IsTresholdReached = itmp;
                                }
                                else
                                {
                                    errstring = strParam + "() has failed: An Error has occurred during "
                                        + str[1].Trim() + " converstion to Int32 type";
                                }

                                //signal value at maximim peak detection value
                                double dtmp = 0.0;
                                if (Double.TryParse(str[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dtmp))
                                {
                                    // The signal is parsed with the invariant culture.
                                    SignalValue = dtmp;
                                }
                                else
                                {
                                    errstring = strParam + "() has failed: An Error has occurred during "
                                        + str[2].Trim() + " converstion to double type";
                                }

                                //the search time
                                if (Double.TryParse(str[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dtmp))
                                {
                                    // The time is stored only on success.
                                    SearchTime = dtmp;
                                }
                                else
                                {
                                    errstring = strParam + "() has failed: An Error has occurred during "
                                        + str[3].Trim() + " converstion to double type";
                                }

                                //1st positioner peak detection value
                                if (Double.TryParse(str[4].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dtmp))
                                {
                                    // Field 4 is the first peak location.
                                    FirstPositionerPeakLocation = dtmp;
                                }
                                else
                                {
                                    errstring = strParam + "() has failed: An Error has occurred during "
                                        + str[4].Trim() + " converstion to double type";
                                }

                                //2nd positioner peak detection value
                                if (Double.TryParse(str[5].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dtmp))
                                {
                                    // Field 5 is the second peak location.
                                    SecondPositionerPeakLocation = dtmp;
                                }
                                else
                                {
                                    errstring = strParam + "() has failed: An Error has occurred during "
                                        + str[5].Trim() + " converstion to double type";
                                }

                                //3rd positioner peak detection value
                                if (Double.TryParse(str[6].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dtmp))
                                {
                                    // Field 6, the last one read, fills ZPeakLocation; any fields
                                    // beyond it are ignored.
                                    ZPeakLocation = dtmp;
                                }
                                else
                                {
                                    errstring = strParam + "() has failed: An Error has occurred during "
                                        + str[6].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            errstring = strParam + "() has failed: An Error has occurred during "
                                        + str[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Short replies are returned whole as the error text.
                        errstring = response;
                    }
                }
                else
                {
                    // An empty reply goes through LogResponseError with the command text.
                    LogResponseError("Error_005", out errstring, strParam, response);
                }
            }
            else
            {
                if (returnStatus == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnStatus == -1)
                {
                    // The socket's last error is appended to the Error_007 text when it has
                    // content.
                    string lastError = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");

                    if (lastError.Length > 0)
                        errstring = errstring + lastError;
                }
            }

            // As in every method here, a non-empty errstring alone decides FAILURE.
            if (!string.IsNullOrEmpty(errstring))
            {
                return (int)ErrorCodeEnum.FAILURE;
            }

            return (int)ErrorCodeEnum.SUCCESS;
        }
    } // XPS class
} // CommandInterfaceXPS namespace
