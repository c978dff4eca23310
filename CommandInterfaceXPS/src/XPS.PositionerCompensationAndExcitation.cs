/*
 * Sends positioner tuning, compensation and excitation commands to the controller through m_socket
 * and turns each reply into return values. Every public method follows one path: it checks that
 * m_socket exists, builds a text command of the form Name(arg1,arg2,...) with numbers in invariant
 * culture, calls DeviceQuery, then splits the reply on commas, reads field 0 as an integer error
 * code and, for Get-style commands, parses the later fields into out parameters. Set-style
 * commands send values, while Get-style commands send "double*" or "int*" markers in the slots the
 * reply fills. All methods share m_socket, m_resManager (error texts looked up by key),
 * m_strPrecision (the double format) and LogResponseError, which are declared elsewhere in the
 * partial class XPS. Each method returns 0 when errstring stays empty and -1 otherwise, with
 * errstring telling which step failed.
 */
using System;
using System.Globalization;
using Pelrevan.Communication.TCPIP;

namespace CommandInterfaceXPS
{
    public partial class XPS
    {
        #region PositionerWarningFollowingErrorSet
        /// <summary>
        /// Set warning following error of a positioner
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="WarningFollowingError">Warning following error (user unit)</param>
        /// <param name="errstring">Error message</param>
        /// <returns>0 : Success, -1 : Error (see errstring)</returns>
        public int PositionerWarningFollowingErrorSet(string PositionerName, double WarningFollowingError, out string errstring)
        {
            // Initialize variables
            errstring = String.Empty;

            // If socket is null, error
            if (m_socket == null)
            {
                // Without a socket no command can be sent, so the method stops here with the
                // resource text stored under key Error_001 and none of the steps below run.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string cmdName = "PositionerWarningFollowingErrorSet";
            // Trim is called on PositionerName, so a null name throws NullReferenceException here.
            // The double is formatted with the m_strPrecision format and invariant culture, so its
            // decimal separator is always '.' and the comma stays free to separate arguments. For
            // the name "Axis1" the command reads
            // PositionerWarningFollowingErrorSet(Axis1,<value>).
            string cmdParameters = PositionerName.Trim()
                                    + "," + WarningFollowingError.ToString(m_strPrecision, CultureInfo.InvariantCulture);

            // Concatenates string to be sent
            string cmdSent = cmdName + "(" + cmdParameters;
            // The closing parenthesis completes the call syntax. Nothing else, such as a
            // terminator, is appended by this method.
            cmdSent += ")";

            // Query device
            string cmdReadback = String.Empty;
            // DeviceQuery's out parameter cmdReadback receives the reply text, and its return code
            // picks the branch below. 0 means a reply is available to parse, and -2 and -1 are the
            // failure codes handled after this block.
            int cmdResult = m_socket.DeviceQuery(cmdSent, out cmdReadback);

            // If no error, analyze response
            if (cmdResult == 0)
            {
                // Analyze response
                if (cmdReadback.Length > 0)
                {
                    // Surrounding whitespace is removed before splitting, so the last field does
                    // not carry stray spaces into the parse.
                    cmdReadback = cmdReadback.Trim();
                    int errCode = 0;
                    // The reply is a comma-separated list whose first field is the controller's
                    // error code. For example, "0,x" splits into ["0","x"].
                    string[] cmdResultArray = cmdReadback.Split(new Char[] { ',' });
                    // Even a Set command's reply must have at least two fields. A reply with no
                    // comma is copied whole into errstring below, which makes the call return -1.
                    if (cmdResultArray.Length >= 2)
                    {
                        // Field 0 must parse as an integer. If it does not, the message below
                        // quotes the text that failed so the raw reply can be seen.
                        if (Int32.TryParse(cmdResultArray[0], out errCode))
                        {
                            // A nonzero code is the controller's own error number and is returned
                            // as its decimal text. For example, the reply "-17,x" gives errstring
                            // "-17" and a return of -1. Code 0 leaves errstring empty, so this Set
                            // call succeeds.
                            if (errCode != 0)
                            {
                                errstring = errCode.ToString();
                            }
                        }
                        else
                            errstring = cmdSent + "() has failed: An Error has occurred during " + cmdResultArray[0] + " converstion to int type";
                    }
                    else
                        errstring = cmdReadback;
                }
                else
                {
                    // An empty reply carries no error code, so LogResponseError assigns errstring
                    // through its out parameter, using key Error_005, the command sent and the
                    // empty readback.
                    LogResponseError("Error_005", out errstring, cmdSent, cmdReadback);
                }
            }
            // If error, -2 = Socket closed inside error
            else if (cmdResult == -2)
            {
                // Result -2 is reported with the same Error_001 text used when no socket exists at
                // all.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (cmdResult == -1)
            {
                // For result -1 the socket's own last-error text is fetched so it can be appended
                // to the generic Error_007 text.
                string lastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lastErrorMsg.Length > 0)
                {
                    // Only non-empty detail is appended, so without it errstring is just the
                    // Error_007 text.
                    errstring += lastErrorMsg;
                }
            }

            // Return
            if (!String.IsNullOrEmpty(errstring))
                return -1;

            // No error
            return 0;
        }
        #endregion

        #region PositionerWarningFollowingErrorGet
        /// <summary>
        /// Return warning following error of a positioner
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="WarningFollowingError">Warning following error (user unit)</param>
        /// <param name="errstring">Error message</param>
        /// <returns>0 : Success, -1 : Error (see errstring)</returns>
        public int PositionerWarningFollowingErrorGet(string PositionerName, out double WarningFollowingError, out string errstring)
        {
            // Initialize variables
            errstring = String.Empty;
            // Double.MinValue marks the value as not read. It stays in WarningFollowingError on
            // every error path, so callers must test the return code rather than the number.
            WarningFollowingError = Double.MinValue;

            // If socket is null, error
            if (m_socket == null)
            {
                // The output already holds Double.MinValue when this early exit is taken, so the
                // out parameter is never left unassigned.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string cmdName = "PositionerWarningFollowingErrorGet";
            // The "double*" token fills the slot of the value the controller sends back. With the
            // name "Axis1" the command becomes PositionerWarningFollowingErrorGet(Axis1,double*).
            string cmdParameters = PositionerName.Trim()
                                    + ",double*";

            // Concatenates string to be sent
            string cmdSent = cmdName + "(" + cmdParameters;
            cmdSent += ")";

            // Query device
            string cmdReadback = String.Empty;
            // On return, cmdReadback holds whatever reply text the socket produced, and the parse
            // below depends on it.
            int cmdResult = m_socket.DeviceQuery(cmdSent, out cmdReadback);

            // If no error, analyze response
            if (cmdResult == 0)
            {
                // Analyze response
                if (cmdReadback.Length > 0)
                {
                    cmdReadback = cmdReadback.Trim();
                    int errCode = 0;
                    string[] cmdResultArray = cmdReadback.Split(new Char[] { ',' });
                    // Two fields are needed: the error code and the returned value. A shorter
                    // reply becomes errstring unchanged.
                    if (cmdResultArray.Length >= 2)
                    {
                        if (Int32.TryParse(cmdResultArray[0], out errCode))
                        {
                            if (errCode != 0)
                            {
                                // When the controller reports an error, field 1 is not read, so
                                // WarningFollowingError keeps Double.MinValue.
                                errstring = errCode.ToString();
                            }
                            else
                            {
                                double value;
                                // The value field is trimmed and parsed with NumberStyles.Any and
                                // the invariant number format. A '.' decimal point, a sign and an
                                // exponent are accepted whatever the machine's locale, so the
                                // reply "0,0.25" yields 0.25.
                                if (Double.TryParse(cmdResultArray[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    // Only a successful parse replaces the Double.MinValue
                                    // placeholder.
                                    WarningFollowingError = value;
                                }
                                else
                                    errstring = cmdSent + "() has failed: An Error has occurred during " + cmdResultArray[1].Trim() + " converstion to double type";
                            }
                        }
                        else
                            errstring = cmdSent + "() has failed: An Error has occurred during " + cmdResultArray[0] + " converstion to int type";
                    }
                    else
                        errstring = cmdReadback;
                }
                else
                {
                    // A zero-length reply after a successful query is turned into the Error_005
                    // message by LogResponseError, and the output keeps its placeholder.
                    LogResponseError("Error_005", out errstring, cmdSent, cmdReadback);
                }
            }
            // If error, -2 = Socket closed inside error
            else if (cmdResult == -2)
            {
                // A -2 result also leaves the output at Double.MinValue and reports the Error_001
                // text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (cmdResult == -1)
            {
                // The socket detail, if any, is added after the Error_007 text, and the output is
                // not touched.
                string lastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lastErrorMsg.Length > 0)
                {
                    errstring += lastErrorMsg;
                }
            }

            // Return
            if (!String.IsNullOrEmpty(errstring))
                return -1;

            // No error
            return 0;
        }
        #endregion

        #region PositionerCompensationPositionFilterGet
        /// <summary>
        /// Get compensation position filter parameters
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="FilterNumber">Filter number (1 to 2 range)</param>
        /// <param name="Frequency">Cut off frequency</param>
        /// <param name="DampingFactor">Damping factor</param>
        /// <param name="errstring">Error message</param>
        /// <returns>0 : Success, -1 : Error (see errstring)</returns>
        public int PositionerCompensationPositionFilterGet(string PositionerName, int FilterNumber, out double Frequency, out double DampingFactor,  out string errstring)
        {
            // Initialize variables
            errstring = String.Empty;
            // Both outputs start at Double.MinValue, and each is replaced only if its own field
            // parses.
            Frequency = Double.MinValue;
            DampingFactor = Double.MinValue;

            // If socket is null, error
            if (m_socket == null)
            {
                // Both outputs already hold their placeholders when this early exit is taken.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string cmdName = "PositionerCompensationPositionFilterGet";
            // FilterNumber is sent as an invariant integer ahead of the two "double*" output
            // slots. The summary gives its range as 1 to 2, but the number is passed through
            // without a check here. For filter 1 on "Axis1" the command is
            // PositionerCompensationPositionFilterGet(Axis1,1,double*,double*).
            string cmdParameters = PositionerName.Trim()
                                 + "," + FilterNumber.ToString(CultureInfo.InvariantCulture)
                                 + ",double*,double*";

            // Concatenates string to be sent
            string cmdSent = cmdName + "(" + cmdParameters;
            cmdSent += ")";

            // Query device
            string cmdReadback = String.Empty;
            // The command and its placeholders go out in one query, and both results come back in
            // one reply.
            int cmdResult = m_socket.DeviceQuery(cmdSent, out cmdReadback);

            // If no error, analyze response
            if (cmdResult == 0)
            {
                // Analyze response
                if (cmdReadback.Length > 0)
                {
                    cmdReadback = cmdReadback.Trim();
                    int errCode = 0;
                    string[] cmdResultArray = cmdReadback.Split(new Char[] { ',' });
                    // Three fields are required: error code, frequency and damping factor. For
                    // example, "0,100,0.7" yields Frequency 100 and DampingFactor 0.7.
                    if (cmdResultArray.Length >= 3)
                    {
                        if (Int32.TryParse(cmdResultArray[0], out errCode))
                        {
                            if (errCode != 0)
                            {
                                // With a nonzero code neither value field is read, and both
                                // outputs keep Double.MinValue.
                                errstring = errCode.ToString();
                            }
                            else
                            {
                                double value;
                                // Frequency and damping factor are parsed independently, so a bad
                                // frequency field does not stop the damping factor from being
                                // read.
                                if (Double.TryParse(cmdResultArray[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    Frequency = value;
                                }
                                else
                                    errstring = cmdSent + "() has failed: An Error has occurred during " + cmdResultArray[1].Trim() + " converstion to double type";
                                // If both fields fail, errstring holds only this second message,
                                // because each failure overwrites the last. A field that did parse
                                // keeps its value even though the method then returns -1.
                                if (Double.TryParse(cmdResultArray[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    DampingFactor = value;
                                }
                                else
                                    errstring = cmdSent + "() has failed: An Error has occurred during " + cmdResultArray[2].Trim() + " converstion to double type";
                            }
                        }
                        else
                            errstring = cmdSent + "() has failed: An Error has occurred during " + cmdResultArray[0] + " converstion to int type";
                    }
                    else
                        errstring = cmdReadback;
                }
                else
                {
                    // An empty reply is reported through LogResponseError with key Error_005, and
                    // both outputs stay at Double.MinValue.
                    LogResponseError("Error_005", out errstring, cmdSent, cmdReadback);
                }
            }
            // If error, -2 = Socket closed inside error
            else if (cmdResult == -2)
            {
                // Result -2 gives the Error_001 text, the same as a missing socket.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (cmdResult == -1)
            {
                // The last socket error is read only in this branch, and only to extend the
                // Error_007 message.
                string lastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lastErrorMsg.Length > 0)
                {
                    errstring += lastErrorMsg;
                }
            }

            // Return
            if (!String.IsNullOrEmpty(errstring))
                return -1;

            // No error
            return 0;
        }
        #endregion

        #region PositionerCompensationPositionFilterSet
        /// <summary>
        /// Set compensation position filter parameters
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="FilterNumber">Filter number (1 to 2 range)</param>
        /// <param name="Frequency">Frequency</param>
        /// <param name="DampingFactor">Damping factor</param>   
        /// <param name="errstring">Error message</param>
        /// <returns>0 : Success, -1 : Error (see errstring)</returns>
        public int PositionerCompensationPositionFilterSet(string PositionerName, int FilterNumber, double Frequency, double DampingFactor,  out string errstring)
        {
            // Initialize variables
            errstring = String.Empty;

            // If socket is null, error
            if (m_socket == null)
            {
                // With no socket the filter settings are not sent and Error_001 is returned.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string cmdName = "PositionerCompensationPositionFilterSet";
            // The four arguments go in the order name, filter number, frequency, damping factor.
            // The integer uses invariant culture and the doubles use the m_strPrecision format, so
            // no locale can put a ',' inside a number and shift the later arguments.
            string cmdParameters = PositionerName.Trim()
                                    + "," + FilterNumber.ToString(CultureInfo.InvariantCulture)
                                    + "," + Frequency.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                                    + "," + DampingFactor.ToString(m_strPrecision, CultureInfo.InvariantCulture);

            // Concatenates string to be sent
            string cmdSent = cmdName + "(" + cmdParameters;
            cmdSent += ")";

            // Query device
            string cmdReadback = String.Empty;
            // One query both applies the settings and returns the controller's status code for
            // them.
            int cmdResult = m_socket.DeviceQuery(cmdSent, out cmdReadback);

            // If no error, analyze response
            if (cmdResult == 0)
            {
                // Analyze response
                if (cmdReadback.Length > 0)
                {
                    cmdReadback = cmdReadback.Trim();
                    int errCode = 0;
                    string[] cmdResultArray = cmdReadback.Split(new Char[] { ',' });
                    // Although this Set returns no values, the reply check still requires at least
                    // two comma-separated fields.
                    if (cmdResultArray.Length >= 2)
                    {
                        if (Int32.TryParse(cmdResultArray[0], out errCode))
                        {
                            if (errCode != 0)
                            {
                                // A nonzero code is passed back as its number in text form, for
                                // example "-8", and the method returns -1.
                                errstring = errCode.ToString();
                            }
                        }
                        else
                            errstring = cmdSent + "() has failed: An Error has occurred during " + cmdResultArray[0] + " converstion to int type";
                    }
                    else
                        errstring = cmdReadback;
                }
                else
                {
                    // An empty reply means no status code could be read, so Error_005 handling
                    // fills errstring.
                    LogResponseError("Error_005", out errstring, cmdSent, cmdReadback);
                }
            }
            // If error, -2 = Socket closed inside error
            else if (cmdResult == -2)
            {
                // Result -2 is mapped to Error_001.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (cmdResult == -1)
            {
                // The socket's last error text is kept so it can be appended to Error_007.
                string lastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lastErrorMsg.Length > 0)
                {
                    errstring += lastErrorMsg;
                }
            }

            // Return
            if (!String.IsNullOrEmpty(errstring))
                return -1;

            // No error
            return 0;
        }
        #endregion

        #region PositionerCorrectorPlantFeedForwardDelayGet
        /// <summary>
        /// Get position feed forward delay of corrector plant
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="CorrectorISRPeriodNumber">CorrectorISRPeriodNumber</param>
        /// <param name="errstring">Error message</param>
        /// <returns>0 : Success, -1 : Error (see errstring)</returns>
        public int PositionerCorrectorPlantFeedForwardDelayGet(string PositionerName, out int CorrectorISRPeriodNumber, out string errstring)
        {
            // Initialize variables
            errstring = String.Empty;
            // Int32.MinValue marks an unread period count and remains in place on any failure.
            CorrectorISRPeriodNumber = Int32.MinValue;

            // If socket is null, error
            if (m_socket == null)
            {
                // The out parameter is already set to Int32.MinValue, so this early return leaves
                // it defined.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string cmdName = "PositionerCorrectorPlantFeedForwardDelayGet";
            // An "int*" slot asks the controller for an integer result, giving
            // PositionerCorrectorPlantFeedForwardDelayGet(Axis1,int*) for the name "Axis1".
            string cmdParameters = PositionerName.Trim()
                                 + ",int*";

            // Concatenates string to be sent
            string cmdSent = cmdName + "(" + cmdParameters;
            cmdSent += ")";

            // Query device
            string cmdReadback = String.Empty;
            // The reply must carry both the error code and the period count.
            int cmdResult = m_socket.DeviceQuery(cmdSent, out cmdReadback);

            // If no error, analyze response
            if (cmdResult == 0)
            {
                // Analyze response
                if (cmdReadback.Length > 0)
                {
                    cmdReadback = cmdReadback.Trim();
                    int errCode = 0;
                    string[] cmdResultArray = cmdReadback.Split(new Char[] { ',' });
                    // Two fields are required: the error code and the count.
                    if (cmdResultArray.Length >= 2)
                    {
                        if (Int32.TryParse(cmdResultArray[0], out errCode))
                        {
                            if (errCode != 0)
                            {
                                // On a controller error the count is not parsed and stays at
                                // Int32.MinValue.
                                errstring = errCode.ToString();
                            }
                            else
                            {
                                int iValue;
                                // The count is parsed as an Int32 with NumberStyles.Any and
                                // invariant culture, so the reply "0,3" yields 3. Text that does
                                // not fit an Int32 fails the parse and sets the message below.
                                if (Int32.TryParse(cmdResultArray[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out iValue))
                                {
                                    // Only a parsed value overwrites the Int32.MinValue
                                    // placeholder.
                                    CorrectorISRPeriodNumber = iValue;
                                }
                                else
                                    errstring = cmdSent + "() has failed: An Error has occurred during " + cmdResultArray[1].Trim() + " converstion to Int32 type";
                            }
                        }
                        else
                            errstring = cmdSent + "() has failed: An Error has occurred during " + cmdResultArray[0] + " converstion to int type";
                    }
                    else
                        errstring = cmdReadback;
                }
                else
                {
                    // An empty reply is reported through LogResponseError with key Error_005.
                    LogResponseError("Error_005", out errstring, cmdSent, cmdReadback);
                }
            }
            // If error, -2 = Socket closed inside error
            else if (cmdResult == -2)
            {
                // Result -2 gives the Error_001 text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (cmdResult == -1)
            {
                // For -1, any detail from the socket is joined to the Error_007 text.
                string lastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lastErrorMsg.Length > 0)
                {
                    errstring += lastErrorMsg;
                }
            }

            // Return
            if (!String.IsNullOrEmpty(errstring))
                return -1;

            // No error
            return 0;
        }
        #endregion

        #region PositionerCorrectorPlantFeedForwardDelaySet
        /// <summary>
        /// Set position feed forward delay of corrector plant
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="CorrectorISRPeriodNumber">CorrectorISRPeriodNumber</param>
        /// <param name="errstring">Error message</param>
        /// <returns>0 : Success, -1 : Error (see errstring)</returns>
        public int PositionerCorrectorPlantFeedForwardDelaySet(string PositionerName, int CorrectorISRPeriodNumber, out string errstring)
        {
            // Initialize variables
            errstring = String.Empty;

            // If socket is null, error
            if (m_socket == null)
            {
                // No socket means the delay is not sent and Error_001 is returned at once.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string cmdName = "PositionerCorrectorPlantFeedForwardDelaySet";
            // The period count is sent as a plain invariant integer. No range check is made here,
            // so any Int32 value, including a negative one, is passed on as written.
            string cmdParameters = PositionerName.Trim()
                                    + "," + CorrectorISRPeriodNumber.ToString(CultureInfo.InvariantCulture);

            // Concatenates string to be sent
            string cmdSent = cmdName + "(" + cmdParameters;
            cmdSent += ")";

            // Query device
            string cmdReadback = String.Empty;
            // The controller's answer to the Set comes back in cmdReadback and is checked only for
            // its error code.
            int cmdResult = m_socket.DeviceQuery(cmdSent, out cmdReadback);

            // If no error, analyze response
            if (cmdResult == 0)
            {
                // Analyze response
                if (cmdReadback.Length > 0)
                {
                    cmdReadback = cmdReadback.Trim();
                    int errCode = 0;
                    string[] cmdResultArray = cmdReadback.Split(new Char[] { ',' });
                    // At least two fields are expected even though only field 0 is used.
                    if (cmdResultArray.Length >= 2)
                    {
                        if (Int32.TryParse(cmdResultArray[0], out errCode))
                        {
                            if (errCode != 0)
                            {
                                // A nonzero code becomes errstring as text, so a rejected delay
                                // returns -1.
                                errstring = errCode.ToString();
                            }
                        }
                        else
                            errstring = cmdSent + "() has failed: An Error has occurred during " + cmdResultArray[0] + " converstion to int type";
                    }
                    else
                        errstring = cmdReadback;
                }
                else
                {
                    // An empty reply is handled through LogResponseError with key Error_005.
                    LogResponseError("Error_005", out errstring, cmdSent, cmdReadback);
                }
            }
            // If error, -2 = Socket closed inside error
            else if (cmdResult == -2)
            {
                // Result -2 gives the Error_001 text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (cmdResult == -1)
            {
                // For result -1 the socket's last error text is read for the message.
                string lastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lastErrorMsg.Length > 0)
                {
                    errstring += lastErrorMsg;
                }
            }

            // Return
            if (!String.IsNullOrEmpty(errstring))
                return -1;

            // No error
            return 0;
        }
        #endregion

        #region PositionerCompensationDisturbanceDisable
        /// <summary>
        /// Disable compensation on disturbance in corrector loop
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="DisabledDirection">Enabler direction : Positive or Negative or Both</param>   
        /// <param name="errstring">Error message</param>
        /// <returns>0 : Success, -1 : Error (see errstring)</returns>
        public int PositionerCompensationDisturbanceDisable(string PositionerName, string DisabledDirection,  out string errstring)
        {
            // Initialize variables
            errstring = String.Empty;

            // If socket is null, error
            if (m_socket == null)
            {
                // No socket means the disable command is not sent.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string cmdName = "PositionerCompensationDisturbanceDisable";
            // DisabledDirection is sent as trimmed text and is not compared with any list here, so
            // whatever word is given reaches the controller. A null direction throws at Trim.
            // Disabling the positive side of "Axis1" sends
            // PositionerCompensationDisturbanceDisable(Axis1,Positive).
            string cmdParameters = PositionerName.Trim()
                                 + "," + DisabledDirection.Trim();

            // Concatenates string to be sent
            string cmdSent = cmdName + "(" + cmdParameters;
            cmdSent += ")";

            // Query device
            string cmdReadback = String.Empty;
            // The query's reply shows whether the controller accepted the direction.
            int cmdResult = m_socket.DeviceQuery(cmdSent, out cmdReadback);

            // If no error, analyze response
            if (cmdResult == 0)
            {
                // Analyze response
                if (cmdReadback.Length > 0)
                {
                    cmdReadback = cmdReadback.Trim();
                    int errCode = 0;
                    string[] cmdResultArray = cmdReadback.Split(new Char[] { ',' });
                    // A reply needs at least two fields, or it is returned as the error text.
                    if (cmdResultArray.Length >= 2)
                    {
                        if (Int32.TryParse(cmdResultArray[0], out errCode))
                        {
                            if (errCode != 0)
                            {
                                // A nonzero code is returned as text, for example when the
                                // direction word is not accepted.
                                errstring = errCode.ToString();
                            }
                        }
                        else
                            errstring = cmdSent + "() has failed: An Error has occurred during " + cmdResultArray[0] + " converstion to int type";
                    }
                    else
                        errstring = cmdReadback;
                }
                else
                {
                    // Error_005 handling covers an empty reply.
                    LogResponseError("Error_005", out errstring, cmdSent, cmdReadback);
                }
            }
            // If error, -2 = Socket closed inside error
            else if (cmdResult == -2)
            {
                // Result -2 gives Error_001.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (cmdResult == -1)
            {
                // The socket detail extends Error_007 when present.
                string lastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lastErrorMsg.Length > 0)
                {
                    errstring += lastErrorMsg;
                }
            }

            // Return
            if (!String.IsNullOrEmpty(errstring))
                return -1;

            // No error
            return 0;
        }
        #endregion

        #region PositionerCompensationDisturbanceEnable
        /// <summary>
        /// Enable compensation in corrector loop on disturbance from external sensor
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="EnabledDirection">Enabler direction : Positive or Negative or Both</param>   
        /// <param name="errstring">Error message</param>
        /// <returns>0 : Success, -1 : Error (see errstring)</returns>
        public int PositionerCompensationDisturbanceEnable(string PositionerName, string EnabledDirection,  out string errstring)
        {
            // Initialize variables
            errstring = String.Empty;

            // If socket is null, error
            if (m_socket == null)
            {
                // No socket means the enable command is not sent.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string cmdName = "PositionerCompensationDisturbanceEnable";
            // Enable takes the same two arguments as the disable command, so the two differ only
            // in the command name. EnabledDirection is sent trimmed and unchecked, and a null
            // value throws at Trim.
            string cmdParameters = PositionerName.Trim()
                                 + "," + EnabledDirection.Trim();

            // Concatenates string to be sent
            string cmdSent = cmdName + "(" + cmdParameters;
            cmdSent += ")";

            // Query device
            string cmdReadback = String.Empty;
            // The reply returns the controller's verdict on the enable request.
            int cmdResult = m_socket.DeviceQuery(cmdSent, out cmdReadback);

            // If no error, analyze response
            if (cmdResult == 0)
            {
                // Analyze response
                if (cmdReadback.Length > 0)
                {
                    cmdReadback = cmdReadback.Trim();
                    int errCode = 0;
                    string[] cmdResultArray = cmdReadback.Split(new Char[] { ',' });
                    // Fewer than two fields makes the whole reply the error text.
                    if (cmdResultArray.Length >= 2)
                    {
                        if (Int32.TryParse(cmdResultArray[0], out errCode))
                        {
                            if (errCode != 0)
                            {
                                // Code 0 leaves errstring empty, so the method returns 0.
                                errstring = errCode.ToString();
                            }
                        }
                        else
                            errstring = cmdSent + "() has failed: An Error has occurred during " + cmdResultArray[0] + " converstion to int type";
                    }
                    else
                        errstring = cmdReadback;
                }
                else
                {
                    // An empty reply goes through LogResponseError with key Error_005.
                    LogResponseError("Error_005", out errstring, cmdSent, cmdReadback);
                }
            }
            // If error, -2 = Socket closed inside error
            else if (cmdResult == -2)
            {
                // Result -2 gives the Error_001 text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (cmdResult == -1)
            {
                // The socket's last error text is added to Error_007 when it is not empty.
                string lastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lastErrorMsg.Length > 0)
                {
                    errstring += lastErrorMsg;
                }
            }

            // Return
            if (!String.IsNullOrEmpty(errstring))
                return -1;

            // No error
            return 0;
        }
        #endregion

        #region PositionerCompensationDisturbanceFileLoad
        /// <summary>
        /// Load compensation value file on disturbance
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="Direction">Direction: Positive or Negative</param>   
        /// <param name="FileName">File name</param>   
        /// <param name="errstring">Error message</param>
        /// <returns>0 : Success, -1 : Error (see errstring)</returns>
        public int PositionerCompensationDisturbanceFileLoad(string PositionerName, string Direction, string FileName,  out string errstring)
        {
            // Initialize variables
            errstring = String.Empty;

            // If socket is null, error
            if (m_socket == null)
            {
                // No socket means no file load is requested.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string cmdName = "PositionerCompensationDisturbanceFileLoad";
            // Three text arguments are sent trimmed and unquoted: name, direction and file name.
            // Because arguments are only joined with commas, each value must be free of ',' and
            // ')' to keep the argument list intact. A null in any of the three throws at Trim.
            string cmdParameters = PositionerName.Trim()
                                 + "," + Direction.Trim()
                                 + "," + FileName.Trim();

            // Concatenates string to be sent
            string cmdSent = cmdName + "(" + cmdParameters;
            cmdSent += ")";

            // Query device
            string cmdReadback = String.Empty;
            // The file name is passed as text in the command, and no local file is opened by this
            // method.
            int cmdResult = m_socket.DeviceQuery(cmdSent, out cmdReadback);

            // If no error, analyze response
            if (cmdResult == 0)
            {
                // Analyze response
                if (cmdReadback.Length > 0)
                {
                    cmdReadback = cmdReadback.Trim();
                    int errCode = 0;
                    string[] cmdResultArray = cmdReadback.Split(new Char[] { ',' });
                    // The reply needs at least two fields.
                    if (cmdResultArray.Length >= 2)
                    {
                        if (Int32.TryParse(cmdResultArray[0], out errCode))
                        {
                            if (errCode != 0)
                            {
                                // A nonzero code is returned as its number in text form.
                                errstring = errCode.ToString();
                            }
                        }
                        else
                            errstring = cmdSent + "() has failed: An Error has occurred during " + cmdResultArray[0] + " converstion to int type";
                    }
                    else
                        errstring = cmdReadback;
                }
                else
                {
                    // An empty reply is reported via LogResponseError with key Error_005.
                    LogResponseError("Error_005", out errstring, cmdSent, cmdReadback);
                }
            }
            // If error, -2 = Socket closed inside error
            else if (cmdResult == -2)
            {
                // Result -2 gives the Error_001 text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (cmdResult == -1)
            {
                // The socket detail, if present, is appended to Error_007.
                string lastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lastErrorMsg.Length > 0)
                {
                    errstring += lastErrorMsg;
                }
            }

            // Return
            if (!String.IsNullOrEmpty(errstring))
                return -1;

            // No error
            return 0;
        }
        #endregion

        #region PositionerCompensationDisturbanceStatusGet
        /// <summary>
        /// Get compensation status on disturbance
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="PositiveCompensationEnabledStatus">Positive compensation status</param>   
        /// <param name="NegativeCompensationEnabledStatus">Negative compensation status</param>    
        /// <param name="errstring">Error message</param>
        /// <returns>0 : Success, -1 : Error (see errstring)</returns>
        public int PositionerCompensationDisturbanceStatusGet(string PositionerName, out int PositiveCompensationEnabledStatus, out int NegativeCompensationEnabledStatus,  out string errstring)
        {
            // Initialize variables
            errstring = String.Empty;
            // Both status outputs start at Int32.MinValue, so a status that was never read cannot
            // be mistaken for a real one.
            PositiveCompensationEnabledStatus = Int32.MinValue;
            NegativeCompensationEnabledStatus = Int32.MinValue;

            // If socket is null, error
            if (m_socket == null)
            {
                // The placeholders are already set when this early exit is taken.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string cmdName = "PositionerCompensationDisturbanceStatusGet";
            // Two "int*" slots request the positive and then the negative status values, in that
            // order.
            string cmdParameters = PositionerName.Trim()
                                 + ",int*,int*";

            // Concatenates string to be sent
            string cmdSent = cmdName + "(" + cmdParameters;
            cmdSent += ")";

            // Query device
            string cmdReadback = String.Empty;
            // Both statuses arrive in the same reply, after the error code.
            int cmdResult = m_socket.DeviceQuery(cmdSent, out cmdReadback);

            // If no error, analyze response
            if (cmdResult == 0)
            {
                // Analyze response
                if (cmdReadback.Length > 0)
                {
                    cmdReadback = cmdReadback.Trim();
                    int errCode = 0;
                    string[] cmdResultArray = cmdReadback.Split(new Char[] { ',' });
                    // Three fields are needed: code, positive status and negative status. For
                    // example, "0,1,0" gives a positive status of 1 and a negative status of 0.
                    if (cmdResultArray.Length >= 3)
                    {
                        if (Int32.TryParse(cmdResultArray[0], out errCode))
                        {
                            if (errCode != 0)
                            {
                                // On a controller error neither status is parsed.
                                errstring = errCode.ToString();
                            }
                            else
                            {
                                int iValue;
                                // The positive status is parsed first and is set even if the
                                // negative field later fails.
                                if (Int32.TryParse(cmdResultArray[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out iValue))
                                {
                                    PositiveCompensationEnabledStatus = iValue;
                                }
                                else
                                    errstring = cmdSent + "() has failed: An Error has occurred during " + cmdResultArray[1].Trim() + " converstion to Int32 type";
                                // A failure here overwrites any message from the positive field,
                                // so errstring names only the last field that failed.
                                if (Int32.TryParse(cmdResultArray[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out iValue))
                                {
                                    NegativeCompensationEnabledStatus = iValue;
                                }
                                else
                                    errstring = cmdSent + "() has failed: An Error has occurred during " + cmdResultArray[2].Trim() + " converstion to Int32 type";
                            }
                        }
                        else
                            errstring = cmdSent + "() has failed: An Error has occurred during " + cmdResultArray[0] + " converstion to int type";
                    }
                    else
                        errstring = cmdReadback;
                }
                else
                {
                    // An empty reply leaves both statuses at Int32.MinValue and goes through
                    // Error_005 handling.
                    LogResponseError("Error_005", out errstring, cmdSent, cmdReadback);
                }
            }
            // If error, -2 = Socket closed inside error
            else if (cmdResult == -2)
            {
                // Result -2 gives the Error_001 text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (cmdResult == -1)
            {
                // For -1, any socket detail is joined to the Error_007 text.
                string lastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lastErrorMsg.Length > 0)
                {
                    errstring += lastErrorMsg;
                }
            }

            // Return
            if (!String.IsNullOrEmpty(errstring))
                return -1;

            // No error
            return 0;
        }
        #endregion
        #region PositionerCorrectorAutoTuning
        /// <summary>
        /// Process auto tuning in position correction loop (servitudes or participation)
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="TuningMode">Tuning mode</param>   
        /// <param name="KP">Proportional gain</param>   
        /// <param name="KI">Integral gain</param>   
        /// <param name="KD">Derivative gain</param>   
        /// <param name="errstring">Error message</param>
        /// <returns>0 : Success, -1 : Error (see errstring)</returns>
        public int PositionerCorrectorAutoTuning(string PositionerName, int TuningMode, out double KP, out double KI, out double KD,  out string errstring)
        {
            // Initialize variables
            errstring = String.Empty;
            // All three gains start at Double.MinValue, and each is set only from its own reply
            // field.
            KP = Double.MinValue;
            KI = Double.MinValue;
            KD = Double.MinValue;

            // If socket is null, error
            if (m_socket == null)
            {
                // With no socket no tuning is started and all gains keep their placeholders.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string cmdName = "PositionerCorrectorAutoTuning";
            // TuningMode is sent as an invariant integer, followed by three "double*" slots for
            // KP, KI and KD in that order. Mode 1 on "Axis1" sends
            // PositionerCorrectorAutoTuning(Axis1,1,double*,double*,double*).
            string cmdParameters = PositionerName.Trim()
                                 + "," + TuningMode.ToString(CultureInfo.InvariantCulture)
                                 + ",double*,double*,double*";

            // Concatenates string to be sent
            string cmdSent = cmdName + "(" + cmdParameters;
            cmdSent += ")";

            // Query device
            string cmdReadback = String.Empty;
            // DeviceQuery comes back with the reply, which carries the computed gains, already in
            // cmdReadback.
            int cmdResult = m_socket.DeviceQuery(cmdSent, out cmdReadback);

            // If no error, analyze response
            if (cmdResult == 0)
            {
                // Analyze response
                if (cmdReadback.Length > 0)
                {
                    cmdReadback = cmdReadback.Trim();
                    int errCode = 0;
                    string[] cmdResultArray = cmdReadback.Split(new Char[] { ',' });
                    // Four fields are required. For the reply "0,1.2,0.3,0.01" the code is 0, and
                    // KP, KI and KD become 1.2, 0.3 and 0.01.
                    if (cmdResultArray.Length >= 4)
                    {
                        if (Int32.TryParse(cmdResultArray[0], out errCode))
                        {
                            if (errCode != 0)
                            {
                                // With a nonzero code none of the gains are parsed.
                                errstring = errCode.ToString();
                            }
                            else
                            {
                                double value;
                                // KP comes from field 1, parsed with invariant culture.
                                if (Double.TryParse(cmdResultArray[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    KP = value;
                                }
                                else
                                    errstring = cmdSent + "() has failed: An Error has occurred during " + cmdResultArray[1].Trim() + " converstion to double type";
                                // KI is read from field 2 whether or not KP parsed.
                                if (Double.TryParse(cmdResultArray[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    KI = value;
                                }
                                else
                                    errstring = cmdSent + "() has failed: An Error has occurred during " + cmdResultArray[2].Trim() + " converstion to double type";
                                // KD is read from field 3. When more than one gain fails, only the
                                // message for the last failing field survives in errstring.
                                if (Double.TryParse(cmdResultArray[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    KD = value;
                                }
                                else
                                    errstring = cmdSent + "() has failed: An Error has occurred during " + cmdResultArray[3].Trim() + " converstion to double type";
                            }
                        }
                        else
                            errstring = cmdSent + "() has failed: An Error has occurred during " + cmdResultArray[0] + " converstion to int type";
                    }
                    else
                        errstring = cmdReadback;
                }
                else
                {
                    // An empty reply means no gains were returned, and Error_005 handling fills
                    // errstring.
                    LogResponseError("Error_005", out errstring, cmdSent, cmdReadback);
                }
            }
            // If error, -2 = Socket closed inside error
            else if (cmdResult == -2)
            {
                // Result -2 gives the Error_001 text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (cmdResult == -1)
            {
                // The socket's last error is appended to the Error_007 text when present.
                string lastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lastErrorMsg.Length > 0)
                {
                    errstring += lastErrorMsg;
                }
            }

            // Return
            if (!String.IsNullOrEmpty(errstring))
                return -1;

            // No error
            return 0;
        }
        #endregion

        #region PositionerAccelerationAutoScaling
        /// <summary>
        /// Return acceleration scaling computed by auto-tuning process
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="Scaling">Acceleration scaling</param>
        /// <param name="errstring">Error message</param>
        /// <returns>0 : Success, -1 : Error (see errstring)</returns>
        public int PositionerAccelerationAutoScaling(string PositionerName, out double Scaling,  out string errstring)
        {
            // Initialize variables
            errstring = String.Empty;
            // Scaling keeps Double.MinValue unless field 1 parses.
            Scaling = Double.MinValue;

            // If socket is null, error
            if (m_socket == null)
            {
                // No socket means no query and a -1 return.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string cmdName = "PositionerAccelerationAutoScaling";
            // One "double*" slot requests the scaling value:
            // PositionerAccelerationAutoScaling(Axis1,double*).
            string cmdParameters = PositionerName.Trim()
                                 + ",double*";

            // Concatenates string to be sent
            string cmdSent = cmdName + "(" + cmdParameters;
            cmdSent += ")";

            // Query device
            string cmdReadback = String.Empty;
            // The scaling value arrives in the reply text.
            int cmdResult = m_socket.DeviceQuery(cmdSent, out cmdReadback);

            // If no error, analyze response
            if (cmdResult == 0)
            {
                // Analyze response
                if (cmdReadback.Length > 0)
                {
                    cmdReadback = cmdReadback.Trim();
                    int errCode = 0;
                    string[] cmdResultArray = cmdReadback.Split(new Char[] { ',' });
                    // Two fields are needed: the code and the scaling value.
                    if (cmdResultArray.Length >= 2)
                    {
                        if (Int32.TryParse(cmdResultArray[0], out errCode))
                        {
                            if (errCode != 0)
                            {
                                // A controller error skips the value parse.
                                errstring = errCode.ToString();
                            }
                            else
                            {
                                double value;
                                // The value is parsed with NumberStyles.Any and invariant culture,
                                // so the reply "0,1.05" yields 1.05.
                                if (Double.TryParse(cmdResultArray[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    // Only a successful parse replaces the placeholder.
                                    Scaling = value;
                                }
                                else
                                    errstring = cmdSent + "() has failed: An Error has occurred during " + cmdResultArray[1].Trim() + " converstion to double type";
                            }
                        }
                        else
                            errstring = cmdSent + "() has failed: An Error has occurred during " + cmdResultArray[0] + " converstion to int type";
                    }
                    else
                        errstring = cmdReadback;
                }
                else
                {
                    // An empty reply is reported via LogResponseError with key Error_005.
                    LogResponseError("Error_005", out errstring, cmdSent, cmdReadback);
                }
            }
            // If error, -2 = Socket closed inside error
            else if (cmdResult == -2)
            {
                // Result -2 gives the Error_001 text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (cmdResult == -1)
            {
                // For -1, the socket's detail is appended when it is not empty.
                string lastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lastErrorMsg.Length > 0)
                {
                    errstring += lastErrorMsg;
                }
            }

            // Return
            if (!String.IsNullOrEmpty(errstring))
                return -1;

            // No error
            return 0;
        }
        #endregion

        #region PositionerExcitationSignalGet
        /// <summary>
        /// Get excitation signal setup
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="Mode">Mode</param>   
        /// <param name="Frequency">Frequency</param>   
        /// <param name="Amplitude">Amplitude</param>   
        /// <param name="Time">Time</param>   
        /// <param name="errstring">Error message</param>
        /// <returns>0 : Success, -1 : Error (see errstring)</returns>
        public int PositionerExcitationSignalGet(string PositionerName, out int Mode, out double Frequency, out double Amplitude, out double Time,  out string errstring)
        {
            // Initialize variables
            errstring = String.Empty;
            // Mode uses Int32.MinValue as its unread marker, while the three doubles below use
            // Double.MinValue.
            Mode = Int32.MinValue;
            Frequency = Double.MinValue;
            Amplitude = Double.MinValue;
            Time = Double.MinValue;

            // If socket is null, error
            if (m_socket == null)
            {
                // All four placeholders are in place before this early exit.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string cmdName = "PositionerExcitationSignalGet";
            // The slot markers follow the out parameters' types: one "int*" for Mode, then three
            // "double*" for frequency, amplitude and time.
            string cmdParameters = PositionerName.Trim()
                                 + ",int*,double*,double*,double*";

            // Concatenates string to be sent
            string cmdSent = cmdName + "(" + cmdParameters;
            cmdSent += ")";

            // Query device
            string cmdReadback = String.Empty;
            // All four setup values come back together in one reply.
            int cmdResult = m_socket.DeviceQuery(cmdSent, out cmdReadback);

            // If no error, analyze response
            if (cmdResult == 0)
            {
                // Analyze response
                if (cmdReadback.Length > 0)
                {
                    cmdReadback = cmdReadback.Trim();
                    int errCode = 0;
                    string[] cmdResultArray = cmdReadback.Split(new Char[] { ',' });
                    // Five fields are needed: code, mode, frequency, amplitude and time.
                    if (cmdResultArray.Length >= 5)
                    {
                        if (Int32.TryParse(cmdResultArray[0], out errCode))
                        {
                            if (errCode != 0)
                            {
                                // A nonzero code skips all four value parses.
                                errstring = errCode.ToString();
                            }
                            else
                            {
                                int iValue;
                                // Mode is read as an Int32, while fields 2 to 4 are doubles. The
                                // reply "0,1,10,0.5,2" gives Mode 1, Frequency 10, Amplitude 0.5
                                // and Time 2.
                                if (Int32.TryParse(cmdResultArray[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out iValue))
                                {
                                    Mode = iValue;
                                }
                                else
                                    errstring = cmdSent + "() has failed: An Error has occurred during " + cmdResultArray[1].Trim() + " converstion to Int32 type";
                                // A single double variable is reused for the three remaining
                                // fields, since each parse is copied out before the next one runs.
                                double value;
                                if (Double.TryParse(cmdResultArray[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    Frequency = value;
                                }
                                else
                                    errstring = cmdSent + "() has failed: An Error has occurred during " + cmdResultArray[2].Trim() + " converstion to double type";
                                // Amplitude is parsed even if the frequency field failed.
                                if (Double.TryParse(cmdResultArray[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    Amplitude = value;
                                }
                                else
                                    errstring = cmdSent + "() has failed: An Error has occurred during " + cmdResultArray[3].Trim() + " converstion to double type";
                                // Time is the last field read. A failure here leaves its message
                                // as the one in errstring.
                                if (Double.TryParse(cmdResultArray[4].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    Time = value;
                                }
                                else
                                    errstring = cmdSent + "() has failed: An Error has occurred during " + cmdResultArray[4].Trim() + " converstion to double type";
                            }
                        }
                        else
                            errstring = cmdSent + "() has failed: An Error has occurred during " + cmdResultArray[0] + " converstion to int type";
                    }
                    else
                        errstring = cmdReadback;
                }
                else
                {
                    // An empty reply leaves all four outputs at their placeholders and goes
                    // through Error_005 handling.
                    LogResponseError("Error_005", out errstring, cmdSent, cmdReadback);
                }
            }
            // If error, -2 = Socket closed inside error
            else if (cmdResult == -2)
            {
                // Result -2 gives the Error_001 text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (cmdResult == -1)
            {
                // The socket detail is added to the Error_007 text when present.
                string lastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lastErrorMsg.Length > 0)
                {
                    errstring += lastErrorMsg;
                }
            }

            // Return
            if (!String.IsNullOrEmpty(errstring))
                return -1;

            // No error
            return 0;
        }
        #endregion

        #region PositionerExcitationSignalSet
        /// <summary>
        /// Set excitation signal to show its effets on corrector loop
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="Mode">Mode</param>   
        /// <param name="Frequency">Frequency</param>   
        /// <param name="Amplitude">Amplitude</param>   
        /// <param name="Time">Time</param>   
        /// <param name="errstring">Error message</param>
        /// <returns>0 : Success, -1 : Error (see errstring)</returns>
        public int PositionerExcitationSignalSet(string PositionerName, int Mode, double Frequency, double Amplitude, double Time,  out string errstring)
        {
            // Initialize variables
            errstring = String.Empty;

            // If socket is null, error
            if (m_socket == null)
            {
                // No socket means the excitation setup is not sent.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string cmdName = "PositionerExcitationSignalSet";
            // The arguments follow the same order as the outputs of PositionerExcitationSignalGet:
            // mode as an integer, then frequency, amplitude and time formatted with
            // m_strPrecision. Values read there can be sent back here in the same positions.
            string cmdParameters = PositionerName.Trim()
                                    + "," + Mode.ToString(CultureInfo.InvariantCulture)
                                    + "," + Frequency.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                                    + "," + Amplitude.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                                    + "," + Time.ToString(m_strPrecision, CultureInfo.InvariantCulture);

            // Concatenates string to be sent
            string cmdSent = cmdName + "(" + cmdParameters;
            cmdSent += ")";

            // Query device
            string cmdReadback = String.Empty;
            // The reply carries only the controller's status for this setup.
            int cmdResult = m_socket.DeviceQuery(cmdSent, out cmdReadback);

            // If no error, analyze response
            if (cmdResult == 0)
            {
                // Analyze response
                if (cmdReadback.Length > 0)
                {
                    cmdReadback = cmdReadback.Trim();
                    int errCode = 0;
                    string[] cmdResultArray = cmdReadback.Split(new Char[] { ',' });
                    // At least two reply fields are required.
                    if (cmdResultArray.Length >= 2)
                    {
                        if (Int32.TryParse(cmdResultArray[0], out errCode))
                        {
                            if (errCode != 0)
                            {
                                // A rejected setup returns the controller's code as text and -1.
                                errstring = errCode.ToString();
                            }
                        }
                        else
                            errstring = cmdSent + "() has failed: An Error has occurred during " + cmdResultArray[0] + " converstion to int type";
                    }
                    else
                        errstring = cmdReadback;
                }
                else
                {
                    // An empty reply is handled through LogResponseError with key Error_005.
                    LogResponseError("Error_005", out errstring, cmdSent, cmdReadback);
                }
            }
            // If error, -2 = Socket closed inside error
            else if (cmdResult == -2)
            {
                // Result -2 gives the Error_001 text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (cmdResult == -1)
            {
                // For -1 the socket's last error is included in the message.
                string lastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lastErrorMsg.Length > 0)
                {
                    errstring += lastErrorMsg;
                }
            }

            // Return
            if (!String.IsNullOrEmpty(errstring))
                return -1;

            // No error
            return 0;
        }
        #endregion

        #region PositionerExcitationSignalCorrectorOutSet
        /// <summary>
        /// Inject excitation signal after corrector to compute plant transfert
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="Mode">Mode</param>   
        /// <param name="Frequency">Frequency</param>   
        /// <param name="Amplitude">Amplitude</param>   
        /// <param name="Time">Time</param>   
        /// <param name="errstring">Error message</param>
        /// <returns>0 : Success, -1 : Error (see errstring)</returns>
        public int PositionerExcitationSignalCorrectorOutSet(string PositionerName, int Mode, double Frequency, double Amplitude, double Time,  out string errstring)
        {
            // Initialize variables
            errstring = String.Empty;

            // If socket is null, error
            if (m_socket == null)
            {
                // No socket means no signal is injected.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string cmdName = "PositionerExcitationSignalCorrectorOutSet";
            // This method takes the same argument list and formatting as
            // PositionerExcitationSignalSet. Only the command name differs, so choosing between
            // them is a matter of which method is called.
            string cmdParameters = PositionerName.Trim()
                                    + "," + Mode.ToString(CultureInfo.InvariantCulture)
                                    + "," + Frequency.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                                    + "," + Amplitude.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                                    + "," + Time.ToString(m_strPrecision, CultureInfo.InvariantCulture);

            // Concatenates string to be sent
            string cmdSent = cmdName + "(" + cmdParameters;
            cmdSent += ")";

            // Query device
            string cmdReadback = String.Empty;
            // The reply holds the status code for the injection request.
            int cmdResult = m_socket.DeviceQuery(cmdSent, out cmdReadback);

            // If no error, analyze response
            if (cmdResult == 0)
            {
                // Analyze response
                if (cmdReadback.Length > 0)
                {
                    cmdReadback = cmdReadback.Trim();
                    int errCode = 0;
                    string[] cmdResultArray = cmdReadback.Split(new Char[] { ',' });
                    // Fewer than two fields makes the raw reply the error text.
                    if (cmdResultArray.Length >= 2)
                    {
                        if (Int32.TryParse(cmdResultArray[0], out errCode))
                        {
                            if (errCode != 0)
                            {
                                // A nonzero code is returned as text.
                                errstring = errCode.ToString();
                            }
                        }
                        else
                            errstring = cmdSent + "() has failed: An Error has occurred during " + cmdResultArray[0] + " converstion to int type";
                    }
                    else
                        errstring = cmdReadback;
                }
                else
                {
                    // An empty reply goes through Error_005 handling.
                    LogResponseError("Error_005", out errstring, cmdSent, cmdReadback);
                }
            }
            // If error, -2 = Socket closed inside error
            else if (cmdResult == -2)
            {
                // Result -2 gives the Error_001 text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (cmdResult == -1)
            {
                // The socket detail is appended to Error_007 when it is not empty.
                string lastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lastErrorMsg.Length > 0)
                {
                    errstring += lastErrorMsg;
                }
            }

            // Return
            if (!String.IsNullOrEmpty(errstring))
                return -1;

            // No error
            return 0;
        }
        #endregion
        #region PositionerCurrentVelocityAccelerationFiltersSet

        /// <summary>
        /// Set cut off frequencies of current velocity and acceleration filters
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="CurrentVelocityCutOffFrequency">Current velocity cut off frequency</param>   
        /// <param name="CurrentAccelerationCutOffFrequency">Current acceleration cut off frequency</param>   
        /// <param name="errstring">Error message</param>
        /// <returns>0 : Success, -1 : Error (see errstring)</returns>
        public int PositionerCurrentVelocityAccelerationFiltersSet(string PositionerName, double CurrentVelocityCutOffFrequency, double CurrentAccelerationCutOffFrequency, out string errstring)
        {
            // Initialize variables
            errstring = String.Empty;

            // If socket is null, error
            if (m_socket == null)
            {
                // No socket means the filter frequencies are not sent.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string cmdName = "PositionerCurrentVelocityAccelerationFiltersSet";
            // Two cut-off frequencies follow the name, velocity first and acceleration second,
            // both formatted with m_strPrecision in invariant culture. Swapping the two arguments
            // would set each filter to the other's value without any error being reported here.
            string cmdParameters = PositionerName.Trim()
                                    + "," + CurrentVelocityCutOffFrequency.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                                    + "," + CurrentAccelerationCutOffFrequency.ToString(m_strPrecision, CultureInfo.InvariantCulture);

            // Concatenates string to be sent
            string cmdSent = cmdName + "(" + cmdParameters;
            cmdSent += ")";

            // Query device
            string cmdReadback = String.Empty;
            // The controller's reply reports whether both frequencies were accepted.
            int cmdResult = m_socket.DeviceQuery(cmdSent, out cmdReadback);

            // If no error, analyze response
            if (cmdResult == 0)
            {
                // Analyze response
                if (cmdReadback.Length > 0)
                {
                    cmdReadback = cmdReadback.Trim();
                    int errCode = 0;
                    string[] cmdResultArray = cmdReadback.Split(new Char[] { ',' });
                    // The reply must split into at least two fields.
                    if (cmdResultArray.Length >= 2)
                    {
                        if (Int32.TryParse(cmdResultArray[0], out errCode))
                        {
                            if (errCode != 0)
                            {
                                // A nonzero code is returned as text, and the method returns -1.
                                errstring = errCode.ToString();
                            }
                        }
                        else
                            errstring = cmdSent + "() has failed: An Error has occurred during " + cmdResultArray[0] + " converstion to int type";
                    }
                    else
                        errstring = cmdReadback;
                }
                else
                {
                    // An empty reply is reported through LogResponseError with key Error_005.
                    LogResponseError("Error_005", out errstring, cmdSent, cmdReadback);
                }
            }
            // If error, -2 = Socket closed inside error
            else if (cmdResult == -2)
            {
                // Result -2 gives the Error_001 text, as for a missing socket.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (cmdResult == -1)
            {
                // For -1, the socket's last error text is appended to Error_007 when there is one.
                string lastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lastErrorMsg.Length > 0)
                {
                    errstring += lastErrorMsg;
                }
            }

            // Return
            if (!String.IsNullOrEmpty(errstring))
                return -1;

            // No error
            return 0;
        }
        #endregion
    }
}
