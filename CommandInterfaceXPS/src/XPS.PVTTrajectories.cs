/*
 * Trajectory and hexapod-leg commands for the device are exposed here as methods of the partial
 * XPS class. Each method builds a text call of the form Name(arg,...), sends it with
 * m_socket.DeviceQuery, and turns the comma-separated reply into a return of 0 or -1 plus an error
 * text. All of them share the fields m_socket for transport and m_resManager for error texts, and
 * the two pulse-output setters also use m_strPrecision to format the time interval. Setter-style
 * methods only read the reply's leading status. Getter-style methods send type placeholders such
 * as "char*" or "double*" in place of their outputs, then parse the fields after the status into
 * out parameters. No method writes any field, and each call needs m_socket to be set beforehand,
 * or it fails at once with the "Error_001" text.
 */
using System;
using System.IO;
using System.Resources;
using System.IO.Ports;
using System.Globalization;
using Pelrevan.Communication.TCPIP;

namespace CommandInterfaceXPS
{
    public partial class XPS
    {
        #region Hexapod Legs Profiler

        /// <summary>
        /// This function reset the Hexapod groups legs profiler arrays in memory
        /// </summary>
        /// <param name="GroupName">Positioner's GroupName</param>
        /// <param name="errstring">Error string description when function returns error code</param>
        /// <returns>
        /// OK or Error code
        /// </returns>
        public int HexapodLegsPTResetInMemory(string GroupName, out string errstring)
        {
            // errstring is cleared first because the final test is whether it is still empty:
            // every failure path below works by writing text into it, and success is simply the
            // absence of any such text.
            errstring = string.Empty;
            // Without a socket no query can be made, so the method stops here with the "Error_001"
            // resource text and -1, before any command is built or sent.
            if(m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // header is the device function name; it becomes the text in front of the opening
            // parenthesis of the command.
            string header = "HexapodLegsPTResetInMemory";
            //Build command string
            string data = GroupName.Trim();
            // For a group named " G1 " the trimmed name gives the finished command
            // "HexapodLegsPTResetInMemory(G1)". GroupName must not be null, because Trim is called
            // on it directly and would throw NullReferenceException.
            string command = header + "(" + data;
            command = command + ")";

            //Send command
            String responseString = String.Empty;
            // The int result reports only whether the transport worked and is compared with
            // TCPIPSocket.ErrorCode values below. The device's own answer arrives separately as
            // text in responseString.
            int ret = m_socket.DeviceQuery(command, out responseString);
            if(ret == (int)TCPIPSocket.ErrorCode.ERROR_NO_ERROR)
            {
                // A transport success can still come with an empty reply; that case is handed to
                // LogResponseError with the "Error_005" key, which assigns errstring through its
                // out parameter.
                if(responseString.Length > 0)
                {
                    // Trimming before the split keeps surrounding whitespace or line endings out
                    // of the first and last fields.
                    responseString = responseString.Trim();
                    Int32 intRet = 0;
                    // The reply is read as a comma-separated list whose first field is the
                    // device's integer status; the fields after it are not used by this method.
                    String[] splitResponse = responseString.Split(',');
                    // Fewer than two fields means the reply lacks the status-plus-rest shape. In
                    // that case the whole reply text becomes the error, so a bare "abc" ends up in
                    // errstring and the method returns -1.
                    if(splitResponse.Length >= 2)
                    {
                        // A status of "0" parses to zero and leaves errstring empty, which is the
                        // only route to a 0 return from this branch; a non-numeric first field
                        // goes to the else branch.
                        if(Int32.TryParse(splitResponse[0], out intRet))
                        {
                            if(0 != intRet)
                            {
                                // The nonzero device status is not passed back as the int result
                                // but as its decimal text. A reply "-17,A" gives errstring "-17"
                                // and a return of -1, so a caller who needs the device code must
                                // parse errstring.
                                errstring = intRet.ToString();
                            }
                        }
                        else
                        {
                            // The message embeds the full command text and the unparsable first
                            // field, so the failing call and the bad value can be identified from
                            // the string alone.
                            errstring = command + "() has failed: An Error has occurred during " + splitResponse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = responseString;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, command, responseString);
                }
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_SEND)
            {
                // A send failure yields the same "Error_001" text as the missing-socket check, so
                // errstring alone does not tell the two situations apart.
                errstring = m_resManager.GetString("Error_001");
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_RECEIVED)
            {
                // GetLastError supplies transport detail for the receive failure. It is appended
                // directly after the "Error_007" text, with no separator, only when it is
                // non-empty.
                String strErr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if(strErr.Length > 0)
                {
                    errstring = errstring + strErr;
                }
            }

            //Return
            if(!String.IsNullOrEmpty(errstring))
            {
                // Any text written by the branches above turns into -1 here; a non-empty errstring
                // is the sole failure signal checked.
                return -1;
            }

            return 0;	//OK
        }

        #endregion


        #region PVT Trajectories

        /// <summary>
        /// This function verify the PVT trajectory
        /// </summary>
        /// <param name="GroupName">Positioner's GroupName</param>
        /// <param name="TrajectoryFileName">Trajectory file name</param>
        /// <param name="errstring">Error string description when function returns error code</param>
        /// <returns>
        /// OK or Error code
        /// </returns>
        public int MultipleAxesPVTVerification(string GroupName, string TrajectoryFileName, out string errstring)
        {
            // The group name and a trajectory file name are sent as two arguments, and only the
            // status of the reply decides the result. No data from the reply is returned to the
            // caller.
            errstring = string.Empty;
            if(m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string header = "MultipleAxesPVTVerification";
            //Build command string
            string data = GroupName.Trim() + "," + TrajectoryFileName.Trim();
            // With GroupName "G1" and TrajectoryFileName "traj.txt" the command is
            // "MultipleAxesPVTVerification(G1,traj.txt)". Both names are trimmed but not otherwise
            // checked, so a comma inside either one becomes an extra argument separator in the
            // command text.
            string command = header + "(" + data;
            command = command + ")";

            //Send command
            String responseString = String.Empty;
            // The query carries the file name as text only; the file itself is not opened or read
            // on this side.
            int ret = m_socket.DeviceQuery(command, out responseString);
            if(ret == (int)TCPIPSocket.ErrorCode.ERROR_NO_ERROR)
            {
                // An empty reply skips all parsing and goes to LogResponseError below.
                if(responseString.Length > 0)
                {
                    responseString = responseString.Trim();
                    Int32 intRet = 0;
                    String[] splitResponse = responseString.Split(',');
                    // Two fields are the minimum here because only field 0 is inspected; anything
                    // after the status is accepted without being looked at.
                    if(splitResponse.Length >= 2)
                    {
                        // Field 0 is parsed with Int32.TryParse and its defaults, unlike the
                        // getters' value fields, which use NumberStyles.Any with invariant
                        // formatting.
                        if(Int32.TryParse(splitResponse[0], out intRet))
                        {
                            if(0 != intRet)
                            {
                                // Storing the status text instead of a message keeps the device's
                                // numeric code available to the caller, for example "-22" when
                                // verification is refused.
                                errstring = intRet.ToString();
                            }
                        }
                        else
                        {
                            errstring = command + "() has failed: An Error has occurred during " + splitResponse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // The raw reply is passed through unchanged so the caller sees exactly
                        // what the device sent.
                        errstring = responseString;
                    }
                }
                else
                {
                    // Only the empty-reply case is logged through LogResponseError; the other
                    // reply errors are written directly into errstring.
                    LogResponseError("Error_005", out errstring, command, responseString);
                }
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_SEND)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_RECEIVED)
            {
                // The socket's last error text is fetched only in the receive-failure branch; the
                // send-failure branch does not consult it.
                String strErr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if(strErr.Length > 0)
                {
                    errstring = errstring + strErr;
                }
            }

            //Return
            if(!String.IsNullOrEmpty(errstring))
            {
                // -1 is the only failure value; the kind of failure has to be read from errstring.
                return -1;
            }

            return 0;	//OK
        }

        /// <summary>
        /// This function gets PVT result file name, minimum and maximum position, 
        /// maximum velocity and accelerationn
        /// </summary>
        /// <param name="PositionerName">Positioner's Name</param>
        /// <param name="FileName">File Name</param>
        /// <param name="MinimumPosition">Minimum Position</param>
        /// <param name="MaximumPosition">Maximum Position</param>
        /// <param name="MaximumVelocity">Maximum Velocity</param>
        /// <param name="MaximumAcceleration">Maximum Acceleration</param>
        /// <param name="errstring">Error string description when function returns error code</param>
        /// <returns>
        /// OK or Error code
        /// </returns>
        public int MultipleAxesPVTVerificationResultGet(string PositionerName, out string FileName, out double MinimumPosition, out double MaximumPosition, out double MaximumVelocity, out double MaximumAcceleration, out string errstring)
        {
            // Every output is given a value before the socket check, as C# requires for out
            // parameters on all return paths. Callers therefore see string.Empty and
            // double.MinValue wherever a path ends without a successful parse.
            errstring = string.Empty;
            FileName = string.Empty;
            MinimumPosition = double.MinValue;
            MaximumPosition = double.MinValue;
            MaximumVelocity = double.MinValue;
            MaximumAcceleration = double.MinValue;

            if(m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // This function name is paired with placeholder words instead of output variables: the
            // device receives the text "char*,double*,..." literally.
            string header = "MultipleAxesPVTVerificationResultGet";
            //Build command string
            string data = PositionerName.Trim() + "," + "char*,double*,double*,double*,double*";
            // For positioner "P1" the command is
            // "MultipleAxesPVTVerificationResultGet(P1,char*,double*,double*,double*,double*)".
            // The five placeholders match the five values read back after the status.
            string command = header + "(" + data;
            command = command + ")";

            //Send command
            String responseString = String.Empty;
            // Only the positioner name comes from the caller; every other part of the command is
            // fixed text.
            int ret = m_socket.DeviceQuery(command, out responseString);
            if(ret == (int)TCPIPSocket.ErrorCode.ERROR_NO_ERROR)
            {
                if(responseString.Length > 0)
                {
                    responseString = responseString.Trim();
                    Int32 intRet = 0;
                    String[] splitResponse = responseString.Split(',');
                    // Six fields are required: the status, a file name and four numbers. A shorter
                    // reply is copied whole into errstring, leaving every output at its preset
                    // value.
                    if(splitResponse.Length >= 6)
                    {
                        if(Int32.TryParse(splitResponse[0], out intRet))
                        {
                            // When the status is nonzero, no value field is read, so all outputs
                            // keep the values set at the top of the method.
                            if(0 != intRet)
                            {
                                errstring = intRet.ToString();
                            }
                            else
                            {
                                // FileName is exactly field 1 after the comma split, so a name
                                // containing a comma would be cut there. The rest of that name
                                // would then shift into the numeric fields.
                                FileName = splitResponse[1].Trim();

                                // One doubleRet is reused for all four parses; each output is
                                // assigned only inside its own success branch, so a reused value
                                // never leaks into a field that failed.
                                Double doubleRet = 0;
                                // NumberStyles.Any with the invariant format treats "." as the
                                // decimal mark whatever the machine's culture, and it accepts
                                // signs and exponents. A reply "0,f,-10.5,10.5,2e1,100" sets
                                // -10.5, 10.5, 20 and 100.
                                if(Double.TryParse(splitResponse[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleRet))
                                {
                                    MinimumPosition = doubleRet;
                                }
                                else
                                {
                                    // A failed field keeps double.MinValue, but parsing still goes
                                    // on with the next field instead of stopping here.
                                    errstring = command + "() has failed: An Error has occurred during " + splitResponse[2].Trim() + " converstion to double type";
                                }

                                // Each of the four fields is parsed independently. If several
                                // fail, every failure overwrites errstring, so only the message
                                // for the last failing field survives.
                                if(Double.TryParse(splitResponse[3].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleRet))
                                {
                                    MaximumPosition = doubleRet;
                                }
                                else
                                {
                                    errstring = command + "() has failed: An Error has occurred during " + splitResponse[3].Trim() + " converstion to double type";
                                }

                                // Field 4 is the third number after the file name and goes to
                                // MaximumVelocity.
                                if(Double.TryParse(splitResponse[4].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleRet))
                                {
                                    MaximumVelocity = doubleRet;
                                }
                                else
                                {
                                    errstring = command + "() has failed: An Error has occurred during " + splitResponse[4].Trim() + " converstion to double type";
                                }

                                // Field 5 is the last one read; any further fields in the reply
                                // are ignored.
                                if(Double.TryParse(splitResponse[5].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleRet))
                                {
                                    MaximumAcceleration = doubleRet;
                                }
                                else
                                {
                                    // Any parse failure among the four makes the method return -1,
                                    // even though the fields that did parse keep their values.
                                    // Callers should check the return before using any output.
                                    errstring = command + "() has failed: An Error has occurred during " + splitResponse[5].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // An unparsable status leaves all outputs at their preset values,
                            // since the value fields are read only after a zero status.
                            errstring = command + "() has failed: An Error has occurred during " + splitResponse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // The reply text replaces the error text as is; the preset outputs stay
                        // untouched.
                        errstring = responseString;
                    }
                }
                else
                {
                    // The out values were already set at the top of the method, so the empty-reply
                    // path leaves them at their presets.
                    LogResponseError("Error_005", out errstring, command, responseString);
                }
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_SEND)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_RECEIVED)
            {
                // A receive failure means no reply fields exist, so the outputs keep their presets
                // here as well.
                String strErr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if(strErr.Length > 0)
                {
                    errstring = errstring + strErr;
                }
            }

            //Return
            if(!String.IsNullOrEmpty(errstring))
            {
                // On -1 the outputs may be a mix of parsed values and presets, depending on which
                // step failed.
                return -1;
            }

            return 0;	//OK
        }

        /// <summary>
        /// This function executes the PVT trajectory
        /// </summary>
        /// <param name="GroupName">Positioner's Name</param>
        /// <param name="TrajectoryFileName">Trajectory file name</param>
        /// <param name="ExecutionNumber">Number of trajectory executions</param>
        /// <param name="errstring">Error string description when function returns error code</param>
        /// <returns>
        /// OK or Error code
        /// </returns>
        public int MultipleAxesPVTExecution(string GroupName, string TrajectoryFileName, int ExecutionNumber, out string errstring)
        {
            // Sends the group, the trajectory file name and a repeat count; only the reply's
            // status decides the result.
            errstring = string.Empty;
            if(m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string header = "MultipleAxesPVTExecution";
            //Build command string
            string data = GroupName.Trim() + "," + TrajectoryFileName.Trim() + "," + ExecutionNumber.ToString(CultureInfo.InvariantCulture);
            // ExecutionNumber is written with InvariantCulture, so it is plain digits with an
            // optional minus sign. With 3 the command is
            // "MultipleAxesPVTExecution(G1,traj.txt,3)". No range check is made here, so a zero or
            // negative count is passed through unchanged.
            string command = header + "(" + data;
            command = command + ")";

            //Send command
            String responseString = String.Empty;
            // The status reflects only the device's answer to this single query; this method does
            // not poll or wait for anything beyond that one reply.
            int ret = m_socket.DeviceQuery(command, out responseString);
            if(ret == (int)TCPIPSocket.ErrorCode.ERROR_NO_ERROR)
            {
                if(responseString.Length > 0)
                {
                    responseString = responseString.Trim();
                    Int32 intRet = 0;
                    String[] splitResponse = responseString.Split(',');
                    // The two-field minimum is the same as for the other status-only commands; any
                    // trailing fields are ignored.
                    if(splitResponse.Length >= 2)
                    {
                        if(Int32.TryParse(splitResponse[0], out intRet))
                        {
                            if(0 != intRet)
                            {
                                // The status text is returned in errstring, so a refused execution
                                // shows as its numeric code and a -1 return.
                                errstring = intRet.ToString();
                            }
                        }
                        else
                        {
                            // This text is also used when the first field is empty, for example in
                            // a reply that starts with a comma.
                            errstring = command + "() has failed: An Error has occurred during " + splitResponse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = responseString;
                    }
                }
                else
                {
                    // LogResponseError receives both the command and the empty reply, so it has
                    // the call text available for its own handling.
                    LogResponseError("Error_005", out errstring, command, responseString);
                }
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_SEND)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_RECEIVED)
            {
                String strErr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if(strErr.Length > 0)
                {
                    // The detail text follows the resource text directly, with no separator added
                    // between them.
                    errstring = errstring + strErr;
                }
            }

            //Return
            if(!String.IsNullOrEmpty(errstring))
            {
                // Errors from any stage, whether transport, format, status or empty reply, all end
                // in the same -1.
                return -1;
            }

            return 0;	//OK
        }

        /// <summary>
        /// This function gets PVT trajectirt execution parameters
        /// </summary>
        /// <param name="GroupName">Positioner's Name</param>
        /// <param name="FileName">File Name</param>
        /// <param name="CurrentElementNumber">Current Element Number</param>
        /// <param name="errstring">Error string description when function returns error code</param>
        /// <returns>
        /// OK or Error code
        /// </returns>
        public int MultipleAxesPVTParametersGet(string GroupName, out string FileName, out int CurrentElementNumber, out string errstring)
        {
            // The file name starts empty and the element number starts at Int32.MinValue. These
            // are the values a caller reads whenever the method fails before parsing them.
            errstring = string.Empty;
            FileName = string.Empty;
            CurrentElementNumber = Int32.MinValue;

            if(m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // The "char*,int*" placeholders tell the device to report a text value and an integer
            // after the status. For group "G1" the command is
            // "MultipleAxesPVTParametersGet(G1,char*,int*)".
            string header = "MultipleAxesPVTParametersGet";
            //Build command string
            string data = GroupName.Trim() + "," + "char*,int*";
            string command = header + "(" + data;
            command = command + ")";

            //Send command
            String responseString = String.Empty;
            // GroupName is the only caller-supplied part of this query.
            int ret = m_socket.DeviceQuery(command, out responseString);
            if(ret == (int)TCPIPSocket.ErrorCode.ERROR_NO_ERROR)
            {
                if(responseString.Length > 0)
                {
                    responseString = responseString.Trim();
                    Int32 intRet = 0;
                    String[] splitResponse = responseString.Split(',');
                    // Three fields are needed: the status, the file name and the element number.
                    // Fewer means the raw reply becomes the error.
                    if(splitResponse.Length >= 3)
                    {
                        if(Int32.TryParse(splitResponse[0], out intRet))
                        {
                            // A nonzero status skips both outputs, so FileName stays empty and
                            // CurrentElementNumber stays Int32.MinValue.
                            if(0 != intRet)
                            {
                                errstring = intRet.ToString();
                            }
                            else
                            {
                                // The file name is trimmed but not otherwise checked; an empty
                                // field 1 gives an empty FileName with no error.
                                FileName = splitResponse[1].Trim();

                                Int32 intNew;
                                // NumberStyles.Any for an integer allows a decimal point only when
                                // the fractional digits are zero. So "12" and "12.0" both give 12,
                                // while "12.5" fails; an exponent form such as "1e2" gives 100.
                                if(Int32.TryParse(splitResponse[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out intNew))
                                {
                                    CurrentElementNumber = intNew;
                                }
                                else
                                {
                                    // On this failure FileName has already been set from field 1,
                                    // so the caller gets a file name together with a -1 return.
                                    errstring = command + "() has failed: An Error has occurred during " + splitResponse[2].Trim() + " converstion to Int32 type";
                                }
                            }
                        }
                        else
                        {
                            // The status parse uses the default integer style, so "12.0" would be
                            // rejected here even though the element-number parse accepts it.
                            errstring = command + "() has failed: An Error has occurred during " + splitResponse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // With too few fields, no output is touched.
                        errstring = responseString;
                    }
                }
                else
                {
                    // An empty reply leaves both outputs at their starting values.
                    LogResponseError("Error_005", out errstring, command, responseString);
                }
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_SEND)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_RECEIVED)
            {
                String strErr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if(strErr.Length > 0)
                {
                    errstring = errstring + strErr;
                }
            }

            //Return
            if(!String.IsNullOrEmpty(errstring))
            {
                // A -1 return can still come with a valid FileName when only the element number
                // failed to parse.
                return -1;
            }

            return 0;	//OK
        }


        /// <summary>
        /// This function sets an output trigger for several positioners during a PVT trajectory
        /// </summary>
        /// <param name="GroupName">Positioner's Name</param>
        /// <param name="StartElement">Start ouput trigger element</param>
        /// <param name="EndElement">End ouput trigger element</param>
        /// <param name="TimeInterval">Time interval for pulses</param>
        /// <param name="errstring">Error string description when function returns error code</param>
        /// <returns>
        /// OK or Error code
        /// </returns>
        public int MultipleAxesPVTPulseOutputSet(string GroupName, int StartElement, int EndElement, double TimeInterval, out string errstring)
        {
            // Sends the group, a start and an end element, and a pulse time interval as four
            // arguments. Nothing here checks that StartElement is not above EndElement or that
            // TimeInterval is positive.
            errstring = string.Empty;
            if(m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string header = "MultipleAxesPVTPulseOutputSet";
            //Build command string
            string data = GroupName.Trim() + "," + StartElement.ToString(CultureInfo.InvariantCulture) + "," + EndElement.ToString(CultureInfo.InvariantCulture) + "," + TimeInterval.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            // The integers use InvariantCulture, and TimeInterval uses the m_strPrecision format
            // with InvariantCulture, which keeps "." as the decimal mark. A culture comma would be
            // read as an extra argument separator. With 2 and 10 the command starts
            // "MultipleAxesPVTPulseOutputSet(G1,2,10,".
            string command = header + "(" + data;
            command = command + ")";

            //Send command
            String responseString = String.Empty;
            // How many digits of TimeInterval reach the device depends on the format held in
            // m_strPrecision.
            int ret = m_socket.DeviceQuery(command, out responseString);
            if(ret == (int)TCPIPSocket.ErrorCode.ERROR_NO_ERROR)
            {
                if(responseString.Length > 0)
                {
                    responseString = responseString.Trim();
                    Int32 intRet = 0;
                    String[] splitResponse = responseString.Split(',');
                    // Only the status is read back; the reply does not echo the values that were
                    // set.
                    if(splitResponse.Length >= 2)
                    {
                        if(Int32.TryParse(splitResponse[0], out intRet))
                        {
                            if(0 != intRet)
                            {
                                // A nonzero status means the device refused the settings, and it
                                // is reported as its code text with -1.
                                errstring = intRet.ToString();
                            }
                        }
                        else
                        {
                            // The message carries the full command including the formatted
                            // interval, which shows the exact value that was sent.
                            errstring = command + "() has failed: An Error has occurred during " + splitResponse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = responseString;
                    }
                }
                else
                {
                    // The empty-reply case is handled in the same way as in the other setters.
                    LogResponseError("Error_005", out errstring, command, responseString);
                }
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_SEND)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_RECEIVED)
            {
                // The socket's stored error text is appended to the "Error_007" text when present.
                String strErr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if(strErr.Length > 0)
                {
                    errstring = errstring + strErr;
                }
            }

            //Return
            if(!String.IsNullOrEmpty(errstring))
            {
                // A 0 return only means the device accepted the command; it carries no value back.
                return -1;
            }

            return 0;	//OK
        }

        /// <summary>
        /// This function gets an output trigger for several positioners during a PVT trajectory
        /// </summary>
        /// <param name="GroupName">Positioner's Name</param>
        /// <param name="StartElement">Start ouput trigger element</param>
        /// <param name="EndElement">End ouput trigger element</param>
        /// <param name="TimeInterval">Time interval for pulses</param>
        /// <param name="errstring">Error string description when function returns error code</param>
        /// <returns>
        /// OK or Error code
        /// </returns>
        public int MultipleAxesPVTPulseOutputGet(string GroupName, out int StartElement, out int EndElement, out double TimeInterval, out string errstring)
        {
            // Both element numbers start at Int32.MinValue and the interval at Double.MinValue, so
            // a failed call is recognisable from the outputs as well as from the -1 return.
            errstring = string.Empty;
            StartElement = Int32.MinValue;
            EndElement = Int32.MinValue;
            TimeInterval = Double.MinValue;

            if(m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Counterpart of MultipleAxesPVTPulseOutputSet: the same three values are requested
            // back, here through placeholders instead of values.
            string header = "MultipleAxesPVTPulseOutputGet";
            //Build command string
            string data = GroupName.Trim() + "," + "int*,int*,double*";
            // For group "G1" the command is "MultipleAxesPVTPulseOutputGet(G1,int*,int*,double*)",
            // with one placeholder per value expected after the status.
            string command = header + "(" + data;
            command = command + ")";

            //Send command
            String responseString = String.Empty;
            int ret = m_socket.DeviceQuery(command, out responseString);
            if(ret == (int)TCPIPSocket.ErrorCode.ERROR_NO_ERROR)
            {
                if(responseString.Length > 0)
                {
                    responseString = responseString.Trim();
                    Int32 intRet = 0;
                    String[] splitResponse = responseString.Split(',');
                    // Four fields are required: the status, two element numbers and the interval.
                    if(splitResponse.Length >= 4)
                    {
                        if(Int32.TryParse(splitResponse[0], out intRet))
                        {
                            // A nonzero status leaves all three outputs at their starting values.
                            if(0 != intRet)
                            {
                                errstring = intRet.ToString();
                            }
                            else
                            {
                                Int32 intNew;
                                // StartElement parsing follows the same integer rules as
                                // elsewhere: "5" or "5.0" give 5, while "5.5" fails and keeps
                                // Int32.MinValue.
                                if(Int32.TryParse(splitResponse[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out intNew))
                                {
                                    StartElement = intNew;
                                }
                                else
                                {
                                    errstring = command + "() has failed: An Error has occurred during " + splitResponse[1].Trim() + " converstion to Int32 type";
                                }

                                // intNew2 is a separate variable, and EndElement is set only from
                                // it on success, so a failure here never copies StartElement's
                                // value.
                                Int32 intNew2;
                                // This parse runs even if StartElement failed, so a reply like
                                // "0,x,7,0.5" still sets EndElement to 7 and TimeInterval to 0.5
                                // before returning -1.
                                if(Int32.TryParse(splitResponse[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out intNew2))
                                {
                                    EndElement = intNew2;
                                }
                                else
                                {
                                    errstring = command + "() has failed: An Error has occurred during " + splitResponse[2].Trim() + " converstion to Int32 type";
                                }

                                double doubleRet = 0;
                                // The interval is parsed with invariant formatting, so "0.001"
                                // reads as one thousandth on any machine culture.
                                if(Double.TryParse(splitResponse[3].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleRet))
                                {
                                    TimeInterval = doubleRet;
                                }
                                else
                                {
                                    // As in the other getters, a later failure message overwrites
                                    // an earlier one, so only the last failing field is named.
                                    errstring = command + "() has failed: An Error has occurred during " + splitResponse[3].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // The status field could not be read as an integer, so none of the
                            // three values is parsed.
                            errstring = command + "() has failed: An Error has occurred during " + splitResponse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply shorter than four fields ends up verbatim in errstring.
                        errstring = responseString;
                    }
                }
                else
                {
                    // The empty reply is passed to LogResponseError along with the command.
                    LogResponseError("Error_005", out errstring, command, responseString);
                }
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_SEND)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_RECEIVED)
            {
                String strErr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if(strErr.Length > 0)
                {
                    errstring = errstring + strErr;
                }
            }

            //Return
            if(!String.IsNullOrEmpty(errstring))
            {
                // The outputs hold whatever was parsed before the failure, with Int32.MinValue or
                // Double.MinValue in every field that was not.
                return -1;
            }

            return 0;	//OK
        }

        /// <summary>
        /// This function loads a PVT trajectory part to the XPS memory
        /// </summary>
        /// <param name="GroupName">Positioner's GroupName </param>
        /// <param name="TrajectoryPart">Trajectory part to be loaded</param>
        /// <param name="errstring">Error string description when function returns error code</param>
        /// <returns>
        /// OK or Error code
        /// </returns>
        public int MultipleAxesPVTLoadToMemory(string GroupName, string TrajectoryPart, out string errstring)
        {
            // Sends one trajectory part as a single argument after the group name. After trimming,
            // its text is inserted unchanged, so any commas inside it become argument separators
            // in the command text.
            errstring = string.Empty;
            if(m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Only the reply's status is checked after the part is sent.
            string header = "MultipleAxesPVTLoadToMemory";
            //Build command string
            string data = GroupName.Trim() + "," + TrajectoryPart.Trim();
            // With group "G1" and part "a,b" the command is "MultipleAxesPVTLoadToMemory(G1,a,b)";
            // the part is neither escaped nor split here.
            string command = header + "(" + data;
            command = command + ")";

            //Send command
            String responseString = String.Empty;
            // The whole part goes out in one query, so its length is limited only by what
            // DeviceQuery and the device accept.
            int ret = m_socket.DeviceQuery(command, out responseString);
            if(ret == (int)TCPIPSocket.ErrorCode.ERROR_NO_ERROR)
            {
                if(responseString.Length > 0)
                {
                    responseString = responseString.Trim();
                    Int32 intRet = 0;
                    String[] splitResponse = responseString.Split(',');
                    // Two fields are enough because only the status is used.
                    if(splitResponse.Length >= 2)
                    {
                        if(Int32.TryParse(splitResponse[0], out intRet))
                        {
                            if(0 != intRet)
                            {
                                // A nonzero status shows the part was refused, and its code text
                                // is returned in errstring.
                                errstring = intRet.ToString();
                            }
                        }
                        else
                        {
                            // The command in this message includes the full part text, which can
                            // make the message long.
                            errstring = command + "() has failed: An Error has occurred during " + splitResponse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = responseString;
                    }
                }
                else
                {
                    // An empty reply is logged with the whole command, which here includes the
                    // trajectory part.
                    LogResponseError("Error_005", out errstring, command, responseString);
                }
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_SEND)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_RECEIVED)
            {
                String strErr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if(strErr.Length > 0)
                {
                    errstring = errstring + strErr;
                }
            }

            //Return
            if(!String.IsNullOrEmpty(errstring))
            {
                // Each call loads one part; this method keeps no record of earlier calls.
                return -1;
            }

            return 0;	//OK
        }

        /// <summary>
        /// This function resets PVT loaded trajectory in memory
        /// </summary>
        /// <param name="GroupName">Positioner's GroupName</param>
        /// <param name="errstring">Error string description when function returns error code</param>
        /// <returns>
        /// OK or Error code
        /// </returns>
        public int MultipleAxesPVTResetInMemory(string GroupName, out string errstring)
        {
            // Takes only the group name and sends no other argument.
            errstring = string.Empty;
            if(m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // For group "G1" the command is "MultipleAxesPVTResetInMemory(G1)".
            string header = "MultipleAxesPVTResetInMemory";
            //Build command string
            string data = GroupName.Trim();
            string command = header + "(" + data;
            command = command + ")";

            //Send command
            String responseString = String.Empty;
            // Only the status of the reply is used to decide success.
            int ret = m_socket.DeviceQuery(command, out responseString);
            if(ret == (int)TCPIPSocket.ErrorCode.ERROR_NO_ERROR)
            {
                if(responseString.Length > 0)
                {
                    responseString = responseString.Trim();
                    Int32 intRet = 0;
                    String[] splitResponse = responseString.Split(',');
                    // A single-field reply is treated as malformed and returned verbatim.
                    if(splitResponse.Length >= 2)
                    {
                        if(Int32.TryParse(splitResponse[0], out intRet))
                        {
                            if(0 != intRet)
                            {
                                // A nonzero status is returned as text along with -1.
                                errstring = intRet.ToString();
                            }
                        }
                        else
                        {
                            // A non-numeric status yields a message that quotes the command and
                            // the bad field.
                            errstring = command + "() has failed: An Error has occurred during " + splitResponse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = responseString;
                    }
                }
                else
                {
                    // The empty-reply case goes to LogResponseError.
                    LogResponseError("Error_005", out errstring, command, responseString);
                }
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_SEND)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_RECEIVED)
            {
                String strErr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if(strErr.Length > 0)
                {
                    errstring = errstring + strErr;
                }
            }

            //Return
            if(!String.IsNullOrEmpty(errstring))
            {
                // Any recorded error text means -1; otherwise the method returns 0.
                return -1;
            }

            return 0;	//OK
        }


        /// <summary>
        /// This function verify the XY PVT trajectory
        /// </summary>
        /// <param name="GroupName">Positioner's GroupName</param>
        /// <param name="TrajectoryFileName">Trajectory file name</param>
        /// <param name="errstring">Error string description when function returns error code</param>
        /// <returns>
        /// OK or Error code
        /// </returns>
        public int XYPVTVerification(string GroupName, string TrajectoryFileName, out string errstring)
        {
            // Same request and reply handling as MultipleAxesPVTVerification, but sent under the
            // XYPVTVerification function name with the same two arguments.
            errstring = string.Empty;
            if(m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string header = "XYPVTVerification";
            //Build command string
            string data = GroupName.Trim() + "," + TrajectoryFileName.Trim();
            // With group "XY1" and file "path.txt" the command is
            // "XYPVTVerification(XY1,path.txt)"; both names are trimmed, and a null name throws
            // from Trim.
            string command = header + "(" + data;
            command = command + ")";

            //Send command
            String responseString = String.Empty;
            // Nothing in the reply beyond the status is read.
            int ret = m_socket.DeviceQuery(command, out responseString);
            if(ret == (int)TCPIPSocket.ErrorCode.ERROR_NO_ERROR)
            {
                if(responseString.Length > 0)
                {
                    responseString = responseString.Trim();
                    Int32 intRet = 0;
                    String[] splitResponse = responseString.Split(',');
                    // The reply must have at least a status and one more field.
                    if(splitResponse.Length >= 2)
                    {
                        if(Int32.TryParse(splitResponse[0], out intRet))
                        {
                            if(0 != intRet)
                            {
                                // The device's code is returned as text in errstring, for example
                                // "-22", and the method returns -1.
                                errstring = intRet.ToString();
                            }
                        }
                        else
                        {
                            // This error arises when the first field is not an integer.
                            errstring = command + "() has failed: An Error has occurred during " + splitResponse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = responseString;
                    }
                }
                else
                {
                    // An empty reply is passed to LogResponseError with the "Error_005" key.
                    LogResponseError("Error_005", out errstring, command, responseString);
                }
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_SEND)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_RECEIVED)
            {
                // The receive failure's detail text comes from the socket.
                String strErr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if(strErr.Length > 0)
                {
                    errstring = errstring + strErr;
                }
            }

            //Return
            if(!String.IsNullOrEmpty(errstring))
            {
                // Success requires an empty errstring at this point.
                return -1;
            }

            return 0;	//OK
        }

        /// <summary>
        /// This function gets XY PVT result file name, minimum and maximum position, 
        /// maximum velocity and accelerationn
        /// </summary>
        /// <param name="PositionerName">Positioner's Name</param>
        /// <param name="FileName">File Name</param>
        /// <param name="MinimumPosition">Minimum Position</param>
        /// <param name="MaximumPosition">Maximum Position</param>
        /// <param name="MaximumVelocity">Maximum Velocity</param>
        /// <param name="MaximumAcceleration">Maximum Acceleration</param>
        /// <param name="errstring">Error string description when function returns error code</param>
        /// <returns>
        /// OK or Error code
        /// </returns>
        public int XYPVTVerificationResultGet(string PositionerName, out string FileName, out double MinimumPosition, out double MaximumPosition, out double MaximumVelocity, out double MaximumAcceleration, out string errstring)
        {
            // Same sentinel scheme as MultipleAxesPVTVerificationResultGet: empty file name and
            // double.MinValue for all four numbers until parsing succeeds.
            errstring = string.Empty;
            FileName = string.Empty;
            MinimumPosition = double.MinValue;
            MaximumPosition = double.MinValue;
            MaximumVelocity = double.MinValue;
            MaximumAcceleration = double.MinValue;

            if(m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // The placeholder list matches the MultipleAxes variant: one text value and four
            // doubles.
            string header = "XYPVTVerificationResultGet";
            //Build command string
            string data = PositionerName.Trim() + "," + "char*,double*,double*,double*,double*";
            // For positioner "P1" the command is
            // "XYPVTVerificationResultGet(P1,char*,double*,double*,double*,double*)".
            string command = header + "(" + data;
            command = command + ")";

            //Send command
            String responseString = String.Empty;
            int ret = m_socket.DeviceQuery(command, out responseString);
            if(ret == (int)TCPIPSocket.ErrorCode.ERROR_NO_ERROR)
            {
                if(responseString.Length > 0)
                {
                    responseString = responseString.Trim();
                    Int32 intRet = 0;
                    String[] splitResponse = responseString.Split(',');
                    // The six-field minimum covers the status, the file name and four numbers;
                    // with only five, nothing is parsed and the reply becomes the error.
                    if(splitResponse.Length >= 6)
                    {
                        if(Int32.TryParse(splitResponse[0], out intRet))
                        {
                            if(0 != intRet)
                            {
                                // A nonzero status leaves every output at its sentinel.
                                errstring = intRet.ToString();
                            }
                            else
                            {
                                // The file name is cut at the first comma, because the reply was
                                // split on every comma.
                                FileName = splitResponse[1].Trim();

                                Double doubleRet = 0;
                                // Invariant parsing with NumberStyles.Any accepts forms such as
                                // "-0.25" or "1E-3" regardless of the machine's culture.
                                if(Double.TryParse(splitResponse[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleRet))
                                {
                                    MinimumPosition = doubleRet;
                                }
                                else
                                {
                                    // A bad minimum-position field keeps its sentinel, and the
                                    // remaining three fields are still parsed.
                                    errstring = command + "() has failed: An Error has occurred during " + splitResponse[2].Trim() + " converstion to double type";
                                }

                                // Field 3 goes to MaximumPosition; the same doubleRet is reused
                                // but assigned only on success.
                                if(Double.TryParse(splitResponse[3].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleRet))
                                {
                                    MaximumPosition = doubleRet;
                                }
                                else
                                {
                                    errstring = command + "() has failed: An Error has occurred during " + splitResponse[3].Trim() + " converstion to double type";
                                }

                                // Field 4 goes to MaximumVelocity.
                                if(Double.TryParse(splitResponse[4].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleRet))
                                {
                                    MaximumVelocity = doubleRet;
                                }
                                else
                                {
                                    errstring = command + "() has failed: An Error has occurred during " + splitResponse[4].Trim() + " converstion to double type";
                                }

                                // Field 5 goes to MaximumAcceleration; any fields after it are
                                // ignored.
                                if(Double.TryParse(splitResponse[5].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleRet))
                                {
                                    MaximumAcceleration = doubleRet;
                                }
                                else
                                {
                                    // The last failing field's message replaces earlier ones, so
                                    // errstring names only one bad field.
                                    errstring = command + "() has failed: An Error has occurred during " + splitResponse[5].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // A non-numeric status means no value field is read.
                            errstring = command + "() has failed: An Error has occurred during " + splitResponse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // The reply text is returned in place of a message.
                        errstring = responseString;
                    }
                }
                else
                {
                    // Empty-reply handling is the same as in the other methods.
                    LogResponseError("Error_005", out errstring, command, responseString);
                }
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_SEND)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_RECEIVED)
            {
                // The socket's stored error text is used only in this receive-failure branch.
                String strErr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if(strErr.Length > 0)
                {
                    errstring = errstring + strErr;
                }
            }

            //Return
            if(!String.IsNullOrEmpty(errstring))
            {
                // A -1 here can come with some outputs already holding parsed values.
                return -1;
            }

            return 0;	//OK
        }

        /// <summary>
        /// This function executes the XY PVT trajectory
        /// </summary>
        /// <param name="GroupName">Positioner's Name</param>
        /// <param name="TrajectoryFileName">Trajectory file name</param>
        /// <param name="ExecutionNumber">Number of trajectory executions</param>
        /// <param name="errstring">Error string description when function returns error code</param>
        /// <returns>
        /// OK or Error code
        /// </returns>
        public int XYPVTExecution(string GroupName, string TrajectoryFileName, int ExecutionNumber, out string errstring)
        {
            // Same shape as MultipleAxesPVTExecution: the group, the file name and an
            // invariant-formatted repeat count.
            errstring = string.Empty;
            if(m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string header = "XYPVTExecution";
            //Build command string
            string data = GroupName.Trim() + "," + TrajectoryFileName.Trim() + "," + ExecutionNumber.ToString(CultureInfo.InvariantCulture);
            // With a count of 1 the command is "XYPVTExecution(XY1,path.txt,1)". The count is not
            // range-checked before sending.
            string command = header + "(" + data;
            command = command + ")";

            //Send command
            String responseString = String.Empty;
            // The result reflects only the device's reply to this query.
            int ret = m_socket.DeviceQuery(command, out responseString);
            if(ret == (int)TCPIPSocket.ErrorCode.ERROR_NO_ERROR)
            {
                if(responseString.Length > 0)
                {
                    responseString = responseString.Trim();
                    Int32 intRet = 0;
                    String[] splitResponse = responseString.Split(',');
                    // Only the status of the reply is used.
                    if(splitResponse.Length >= 2)
                    {
                        if(Int32.TryParse(splitResponse[0], out intRet))
                        {
                            if(0 != intRet)
                            {
                                // A refusal appears as the device's code text in errstring.
                                errstring = intRet.ToString();
                            }
                        }
                        else
                        {
                            // The first field of the reply was not an integer.
                            errstring = command + "() has failed: An Error has occurred during " + splitResponse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = responseString;
                    }
                }
                else
                {
                    // The empty reply is logged with the command text.
                    LogResponseError("Error_005", out errstring, command, responseString);
                }
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_SEND)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_RECEIVED)
            {
                // Receive-failure detail is appended to the resource text when present.
                String strErr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if(strErr.Length > 0)
                {
                    errstring = errstring + strErr;
                }
            }

            //Return
            if(!String.IsNullOrEmpty(errstring))
            {
                // Any error text becomes -1.
                return -1;
            }

            return 0;	//OK
        }

        /// <summary>
        /// This function gets XY PVT trajectirt execution parameters
        /// </summary>
        /// <param name="GroupName">Positioner's Name</param>
        /// <param name="FileName">File Name</param>
        /// <param name="CurrentElementNumber">Current Element Number</param>
        /// <param name="errstring">Error string description when function returns error code</param>
        /// <returns>
        /// OK or Error code
        /// </returns>
        public int XYPVTParametersGet(string GroupName, out string FileName, out int CurrentElementNumber, out string errstring)
        {
            // Same preset values as MultipleAxesPVTParametersGet: an empty file name and
            // Int32.MinValue.
            errstring = string.Empty;
            FileName = string.Empty;
            CurrentElementNumber = Int32.MinValue;

            if(m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // The placeholders request a text value and an integer back.
            string header = "XYPVTParametersGet";
            //Build command string
            string data = GroupName.Trim() + "," + "char*,int*";
            // For group "XY1" the command is "XYPVTParametersGet(XY1,char*,int*)".
            string command = header + "(" + data;
            command = command + ")";

            //Send command
            String responseString = String.Empty;
            int ret = m_socket.DeviceQuery(command, out responseString);
            if(ret == (int)TCPIPSocket.ErrorCode.ERROR_NO_ERROR)
            {
                if(responseString.Length > 0)
                {
                    responseString = responseString.Trim();
                    Int32 intRet = 0;
                    String[] splitResponse = responseString.Split(',');
                    // Three fields are needed: the status, the file name and the element number.
                    if(splitResponse.Length >= 3)
                    {
                        if(Int32.TryParse(splitResponse[0], out intRet))
                        {
                            // A nonzero status means neither output is parsed.
                            if(0 != intRet)
                            {
                                errstring = intRet.ToString();
                            }
                            else
                            {
                                // FileName is set before the element number is parsed, so it
                                // survives a later parse failure.
                                FileName = splitResponse[1].Trim();

                                Int32 intNew;
                                // Invariant NumberStyles.Any parsing accepts "7" or "7.00" as 7,
                                // but rejects "7.5".
                                if(Int32.TryParse(splitResponse[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out intNew))
                                {
                                    CurrentElementNumber = intNew;
                                }
                                else
                                {
                                    // CurrentElementNumber stays Int32.MinValue when this parse
                                    // fails.
                                    errstring = command + "() has failed: An Error has occurred during " + splitResponse[2].Trim() + " converstion to Int32 type";
                                }
                            }
                        }
                        else
                        {
                            // A non-numeric status is reported along with the full command text.
                            errstring = command + "() has failed: An Error has occurred during " + splitResponse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Too few fields: the raw reply becomes the error.
                        errstring = responseString;
                    }
                }
                else
                {
                    // Empty-reply handling goes through LogResponseError.
                    LogResponseError("Error_005", out errstring, command, responseString);
                }
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_SEND)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_RECEIVED)
            {
                String strErr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if(strErr.Length > 0)
                {
                    errstring = errstring + strErr;
                }
            }

            //Return
            if(!String.IsNullOrEmpty(errstring))
            {
                // -1 may come with FileName already filled in.
                return -1;
            }

            return 0;	//OK
        }


        /// <summary>
        /// This function sets an output trigger for several positioners during a XY PVT trajectory
        /// </summary>
        /// <param name="GroupName">Positioner's Name</param>
        /// <param name="StartElement">Start ouput trigger element</param>
        /// <param name="EndElement">End ouput trigger element</param>
        /// <param name="TimeInterval">Time interval for pulses</param>
        /// <param name="errstring">Error string description when function returns error code</param>
        /// <returns>
        /// OK or Error code
        /// </returns>
        public int XYPVTPulseOutputSet(string GroupName, int StartElement, int EndElement, double TimeInterval, out string errstring)
        {
            // Same argument formatting as MultipleAxesPVTPulseOutputSet: two invariant integers
            // and an interval formatted with m_strPrecision.
            errstring = string.Empty;
            if(m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string header = "XYPVTPulseOutputSet";
            //Build command string
            string data = GroupName.Trim() + "," + StartElement.ToString(CultureInfo.InvariantCulture) + "," + EndElement.ToString(CultureInfo.InvariantCulture) + "," + TimeInterval.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            // With 1 and 50 the command starts "XYPVTPulseOutputSet(XY1,1,50,", followed by the
            // interval text. Invariant formatting keeps the interval's decimal mark from being a
            // comma.
            string command = header + "(" + data;
            command = command + ")";

            //Send command
            String responseString = String.Empty;
            // Neither the element order nor the interval's sign is checked before sending.
            int ret = m_socket.DeviceQuery(command, out responseString);
            if(ret == (int)TCPIPSocket.ErrorCode.ERROR_NO_ERROR)
            {
                if(responseString.Length > 0)
                {
                    responseString = responseString.Trim();
                    Int32 intRet = 0;
                    String[] splitResponse = responseString.Split(',');
                    // The reply only needs to contain a status; the values set are not echoed
                    // back.
                    if(splitResponse.Length >= 2)
                    {
                        if(Int32.TryParse(splitResponse[0], out intRet))
                        {
                            if(0 != intRet)
                            {
                                // A refused setting is reported as the device's code text.
                                errstring = intRet.ToString();
                            }
                        }
                        else
                        {
                            // The message shows the exact command, including the formatted
                            // interval.
                            errstring = command + "() has failed: An Error has occurred during " + splitResponse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = responseString;
                    }
                }
                else
                {
                    // The empty reply is logged together with the command.
                    LogResponseError("Error_005", out errstring, command, responseString);
                }
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_SEND)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_RECEIVED)
            {
                // Receive-failure detail comes from the socket.
                String strErr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if(strErr.Length > 0)
                {
                    errstring = errstring + strErr;
                }
            }

            //Return
            if(!String.IsNullOrEmpty(errstring))
            {
                // A 0 return means only that the device accepted the command.
                return -1;
            }

            return 0;	//OK
        }

        /// <summary>
        /// This function gets an output trigger for several positioners during a XY PVT trajectory
        /// </summary>
        /// <param name="GroupName">Positioner's Name</param>
        /// <param name="StartElement">Start ouput trigger element</param>
        /// <param name="EndElement">End ouput trigger element</param>
        /// <param name="TimeInterval">Time interval for pulses</param>
        /// <param name="errstring">Error string description when function returns error code</param>
        /// <returns>
        /// OK or Error code
        /// </returns>
        public int XYPVTPulseOutputGet(string GroupName, out int StartElement, out int EndElement, out double TimeInterval, out string errstring)
        {
            // Sentinel presets let a caller tell parsed values from untouched ones: Int32.MinValue
            // for the elements and Double.MinValue for the interval.
            errstring = string.Empty;
            StartElement = Int32.MinValue;
            EndElement = Int32.MinValue;
            TimeInterval = Double.MinValue;

            if(m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Reads back the values that XYPVTPulseOutputSet sends, using placeholders in their
            // place.
            string header = "XYPVTPulseOutputGet";
            //Build command string
            string data = GroupName.Trim() + "," + "int*,int*,double*";
            // For group "XY1" the command is "XYPVTPulseOutputGet(XY1,int*,int*,double*)".
            string command = header + "(" + data;
            command = command + ")";

            //Send command
            String responseString = String.Empty;
            int ret = m_socket.DeviceQuery(command, out responseString);
            if(ret == (int)TCPIPSocket.ErrorCode.ERROR_NO_ERROR)
            {
                if(responseString.Length > 0)
                {
                    responseString = responseString.Trim();
                    Int32 intRet = 0;
                    String[] splitResponse = responseString.Split(',');
                    // Four fields are needed; a three-field reply sets nothing and becomes the
                    // error text.
                    if(splitResponse.Length >= 4)
                    {
                        if(Int32.TryParse(splitResponse[0], out intRet))
                        {
                            // A nonzero status means no value is parsed.
                            if(0 != intRet)
                            {
                                errstring = intRet.ToString();
                            }
                            else
                            {
                                Int32 intNew;
                                // StartElement accepts integers written with an all-zero
                                // fractional part, such as "3.0".
                                if(Int32.TryParse(splitResponse[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out intNew))
                                {
                                    StartElement = intNew;
                                }
                                else
                                {
                                    errstring = command + "() has failed: An Error has occurred during " + splitResponse[1].Trim() + " converstion to Int32 type";
                                }

                                Int32 intNew2;
                                // EndElement is parsed whether or not StartElement succeeded.
                                if(Int32.TryParse(splitResponse[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out intNew2))
                                {
                                    EndElement = intNew2;
                                }
                                else
                                {
                                    errstring = command + "() has failed: An Error has occurred during " + splitResponse[2].Trim() + " converstion to Int32 type";
                                }

                                double doubleRet = 0;
                                // The interval is parsed invariantly, so "0.5" always reads as one
                                // half.
                                if(Double.TryParse(splitResponse[3].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleRet))
                                {
                                    TimeInterval = doubleRet;
                                }
                                else
                                {
                                    // Only the last failing field's message remains in errstring.
                                    errstring = command + "() has failed: An Error has occurred during " + splitResponse[3].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // The status could not be read as an integer, so the values are
                            // skipped.
                            errstring = command + "() has failed: An Error has occurred during " + splitResponse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A short reply is returned verbatim.
                        errstring = responseString;
                    }
                }
                else
                {
                    // Empty-reply handling goes through LogResponseError.
                    LogResponseError("Error_005", out errstring, command, responseString);
                }
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_SEND)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_RECEIVED)
            {
                String strErr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if(strErr.Length > 0)
                {
                    errstring = errstring + strErr;
                }
            }

            //Return
            if(!String.IsNullOrEmpty(errstring))
            {
                // Outputs that parsed keep their values even on a -1 return.
                return -1;
            }

            return 0;	//OK
        }

        /// <summary>
        /// This function loads a XY PVT trajectory part to the XPS memory
        /// </summary>
        /// <param name="GroupName">Positioner's GroupName </param>
        /// <param name="TrajectoryPart">Trajectory part to be loaded</param>
        /// <param name="errstring">Error string description when function returns error code</param>
        /// <returns>
        /// OK or Error code
        /// </returns>
        public int XYPVTLoadToMemory(string GroupName, string TrajectoryPart, out string errstring)
        {
            // Same as MultipleAxesPVTLoadToMemory: the trimmed part text goes in unchanged as the
            // second argument, so its commas become separators.
            errstring = string.Empty;
            if(m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string header = "XYPVTLoadToMemory";
            //Build command string
            string data = GroupName.Trim() + "," + TrajectoryPart.Trim();
            // With part "1,2,3" the command is "XYPVTLoadToMemory(XY1,1,2,3)".
            string command = header + "(" + data;
            command = command + ")";

            //Send command
            String responseString = String.Empty;
            // The whole part is sent in a single query.
            int ret = m_socket.DeviceQuery(command, out responseString);
            if(ret == (int)TCPIPSocket.ErrorCode.ERROR_NO_ERROR)
            {
                if(responseString.Length > 0)
                {
                    responseString = responseString.Trim();
                    Int32 intRet = 0;
                    String[] splitResponse = responseString.Split(',');
                    // Only the status of the reply is used.
                    if(splitResponse.Length >= 2)
                    {
                        if(Int32.TryParse(splitResponse[0], out intRet))
                        {
                            if(0 != intRet)
                            {
                                // A refused part is reported as the device's code text.
                                errstring = intRet.ToString();
                            }
                        }
                        else
                        {
                            // The message repeats the full command, including the part text.
                            errstring = command + "() has failed: An Error has occurred during " + splitResponse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = responseString;
                    }
                }
                else
                {
                    // The empty-reply log receives the command with the part text.
                    LogResponseError("Error_005", out errstring, command, responseString);
                }
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_SEND)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_RECEIVED)
            {
                String strErr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if(strErr.Length > 0)
                {
                    errstring = errstring + strErr;
                }
            }

            //Return
            if(!String.IsNullOrEmpty(errstring))
            {
                // Each call's result covers only the part sent in that call.
                return -1;
            }

            return 0;	//OK
        }

        /// <summary>
        /// This function resets XY PVT loaded trajectory in memory
        /// </summary>
        /// <param name="GroupName">Positioner's GroupName</param>
        /// <param name="errstring">Error string description when function returns error code</param>
        /// <returns>
        /// OK or Error code
        /// </returns>
        public int XYPVTResetInMemory(string GroupName, out string errstring)
        {
            // Takes only the group name, like MultipleAxesPVTResetInMemory.
            errstring = string.Empty;
            if(m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // For group "XY1" the command is "XYPVTResetInMemory(XY1)".
            string header = "XYPVTResetInMemory";
            //Build command string
            string data = GroupName.Trim();
            string command = header + "(" + data;
            command = command + ")";

            //Send command
            String responseString = String.Empty;
            // The device's reply status decides success.
            int ret = m_socket.DeviceQuery(command, out responseString);
            if(ret == (int)TCPIPSocket.ErrorCode.ERROR_NO_ERROR)
            {
                if(responseString.Length > 0)
                {
                    responseString = responseString.Trim();
                    Int32 intRet = 0;
                    String[] splitResponse = responseString.Split(',');
                    // At least two fields are expected; fewer means the reply is returned as the
                    // error.
                    if(splitResponse.Length >= 2)
                    {
                        if(Int32.TryParse(splitResponse[0], out intRet))
                        {
                            if(0 != intRet)
                            {
                                // A nonzero status is returned as text with -1.
                                errstring = intRet.ToString();
                            }
                        }
                        else
                        {
                            // The first field of the reply was not an integer.
                            errstring = command + "() has failed: An Error has occurred during " + splitResponse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = responseString;
                    }
                }
                else
                {
                    // Empty-reply handling goes through LogResponseError.
                    LogResponseError("Error_005", out errstring, command, responseString);
                }
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_SEND)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if(ret == (int)TCPIPSocket.ErrorCode.ERROR_EXCEPTION_RECEIVED)
            {
                String strErr = m_socket.GetLastError();
                // The resource text is followed by the socket's detail when there is any.
                errstring = m_resManager.GetString("Error_007");
                if(strErr.Length > 0)
                {
                    errstring = errstring + strErr;
                }
            }

            //Return
            if(!String.IsNullOrEmpty(errstring))
            {
                // Any recorded error text produces -1; otherwise the method returns 0.
                return -1;
            }

            return 0;	//OK
        }
        #endregion
    }
}
