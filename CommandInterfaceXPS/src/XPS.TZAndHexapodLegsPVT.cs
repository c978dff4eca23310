/*
 * Wraps controller commands as C# methods. Each method formats one text command of the form
 * Name(arg1,arg2,...), sends it through m_socket.DeviceQuery, and turns the comma-separated reply
 * into an int status plus any out values. The methods form two parallel families, TZPVT and
 * HexapodLegsPVT, built on the same request/reply pattern; HexapodLegsPVTSave appears only in the
 * second family. All methods read the shared fields m_socket, m_resManager and m_strPrecision and
 * write no fields, so the code imposes no call order of its own. Each returns 0 when errstring
 * ends up empty and -1 otherwise.
 */
using System;
using System.Text;
using Pelrevan.Communication.TCPIP;
using System.Resources;
using System.Globalization;

namespace CommandInterfaceXPS
{
    public partial class XPS
    {

        /// <summary>
        /// Sends TZPVTVerification with a group and a trajectory file name and reports only success
        /// or failure; the reply's fields after the status are not handed back to the caller. The
        /// body is the template the other methods in this file follow: guard the socket, build the
        /// command, query, then fold every failure into errstring.
        /// </summary>
        public int TZPVTVerification(string GroupName, string TrajectoryFileName, out string errstring)  
        {
            // errstring starts empty because the final check decides the return value only by
            // whether some branch has written to it.
            errstring = string.Empty;

            // With no socket nothing is sent. Error_001 is the same resource message used below
            // for ret == -2, so the text alone does not tell a missing socket apart from a failed
            // query.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string functionName = "TZPVTVerification";
            // Both names are trimmed and joined with one comma, with no quoting or escaping, so
            // any text they contain goes into the command as it is. Trim is called on them, so
            // neither may be null. Example: " G1 " and "traj.trj" produce
            // TZPVTVerification(G1,traj.trj).
            string parametersString = GroupName.Trim() + "," +TrajectoryFileName.Trim();

            // str is kept whole because the parse-failure messages below quote it, so those
            // messages show the exact command that was sent.
            string str = functionName + "(" + parametersString ;
            str += ")";

            // Send command
            string outputString = string.Empty;
            // The int returned by DeviceQuery selects the branch: 0 means a reply string is
            // available in outputString, while -2 and -1 are handled further down as transport
            // failures.
            int ret = m_socket.DeviceQuery(str, out outputString);

            // Check if the command have succeeded
            if (ret == 0)
            {
                // An empty reply takes its own path through LogResponseError. That method fills
                // errstring through its out parameter, and the method then returns -1 only if the
                // text it wrote is non-empty.
                if (outputString.Length > 0)
                {
                    // Trim string 
                    outputString = outputString.Trim();

                    // Parse output values
                    int functionErrorCode = 0;

                    // Check output
                    string[] outputVal = outputString.Split(',');

                    // At least two fields are required even though only the first is read. A reply
                    // with no comma at all, such as "0", splits into one field and is not parsed
                    // as a status.
                    if (outputVal.Length >= 2)
                    {
                        // Check the return value 
                        if (Int32.TryParse(outputVal[0], out functionErrorCode))
                        {

                            // A parsed status other than ErrorCodeXPS.Success is reported as its
                            // decimal text; for example, status -8 leaves errstring as "-8", a
                            // number rather than a sentence.
                            if (functionErrorCode != (int)ErrorCodeXPS.Success)
                            {
                                errstring = functionErrorCode.ToString();
                            }
                        }
                        else
                        {
                            // Reached when the first field is not an integer. The message embeds
                            // both str and the offending field so the failing exchange can be read
                            // from errstring alone.
                            errstring = str + "() has failed: An Error has occurred during " + outputVal[0]
                              + " converstion to int type";
                        }


                    }
                    else
                    {
                        // The whole trimmed reply becomes the error text. Any one-field reply
                        // therefore makes the method return -1, even "0", which would otherwise
                        // parse as a status.
                        errstring = outputString;
                    }
                }
                else
                {
                    // Log error
                    LogResponseError("Error_005", out errstring, str, outputString);
                }
            }
            // Error when send command or receive response, Timeout, SocketException, SocketNotConnected
            else if (ret == -2)
            {
                // For -2 only the resource text is reported; no detail from the socket is added.
                errstring = m_resManager.GetString("Error_001");
            }
            // SocketException occurred
            else if (ret == -1)
            {
                // For -1 the socket's last error text is appended directly after the Error_007
                // message, with no separator added here. GetLastError must return a non-null
                // string, since its Length is read.
                string exceptionMessage = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");

                // An empty exception text leaves just the resource message, which still counts as
                // a failure.
                if (exceptionMessage.Length > 0)
                {
                    errstring += exceptionMessage;
                }
            }

            // Return error flag
            if (string.IsNullOrEmpty(errstring))
            {
                // A status of Success with at least two reply fields is the normal way to reach
                // this point with errstring still empty.
                return 0;
            }

            return -1;

        }

        /// <summary>
        /// Requests the verification results for PositionerName and fills a file name and four
        /// doubles from the reply. The parameter string passes type placeholders for the outputs,
        /// and the values are expected back in that order right after the status field.
        /// </summary>
        public int TZPVTVerificationResultGet(string PositionerName, out string FileName, out double MinimumPosition, out double MaximumPosition, out double MaximumVelocity, out double MaximumAcceleration, out string errstring) 
        {
            errstring = string.Empty;
            FileName = string.Empty;
            // Every output is preset before the socket check so the out parameters are assigned on
            // every return path. Values that were never parsed stay at double.MinValue (or an
            // empty FileName) and can be recognised by the caller.
            MinimumPosition = double.MinValue;
            MaximumPosition = double.MinValue;
            MaximumVelocity = double.MinValue;
            MaximumAcceleration = double.MinValue;

            // This early return leaves all outputs at their presets.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string functionName = "TZPVTVerificationResultGet";
            // Only PositionerName is a real argument; the rest is a literal list of output types.
            // Example: "P1" produces
            // TZPVTVerificationResultGet(P1,char*,double*,double*,double*,double*).
            string parametersString = PositionerName.Trim() + ",char*,double*,double*,double*,double*";

            string str = functionName + "(" + parametersString ;
            str += ")";

            // Send command
            string outputString = string.Empty;
            int ret = m_socket.DeviceQuery(str, out outputString);

            // Check if the command have succeeded
            if (ret == 0)
            {
                if (outputString.Length > 0)
                {
                    // Trim string 
                    outputString = outputString.Trim();

                    // Parse output values
                    int functionErrorCode = 0;
      
                    // Check output
                    string[] outputVal = outputString.Split(',');

                    // Six fields are needed: status, file name and four numbers. With fewer, the
                    // raw reply becomes errstring and every output keeps its preset.
                    if (outputVal.Length >= 6)
                    {
                        // Check the return value 
                        if (Int32.TryParse(outputVal[0], out functionErrorCode))
                        {

                            // A non-success status skips all parsing, so the outputs stay at their
                            // presets while errstring holds the status number.
                            if (functionErrorCode != (int)ErrorCodeXPS.Success)
                            {
                                errstring = functionErrorCode.ToString();
                            }
                            else
                            {
                                // Fields are taken purely by position after the comma split: field
                                // 1 is the file name and fields 2 to 5 are the numbers. Any fields
                                // beyond the sixth are ignored.
                                FileName = outputVal[1].Trim();
                                double val;
                                // Doubles are parsed with invariant number formatting, so '.' is
                                // the decimal point whatever the machine's locale, and
                                // NumberStyles.Any also accepts signs, exponents and surrounding
                                // white space. Example: the reply "0,traj.trj,-1.5,2,10,100" gives
                                // FileName "traj.trj", MinimumPosition -1.5, MaximumPosition 2,
                                // MaximumVelocity 10 and MaximumAcceleration 100.
                                if(double.TryParse(outputVal[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo,out val))
                                {
                                    MinimumPosition = val;
                                }
                                else
                                {
                                    // The four parses are independent. A failure here does not
                                    // stop the following fields from being parsed and assigned,
                                    // and a later failure overwrites this message, so errstring
                                    // names only the last bad field while the good values still
                                    // come back.
                                    errstring = str + "() has failed: An Error has occurred during " + outputVal[2].Trim()
                                        + " converstion to double type";
                                }
                                // val is reused for each field; an output is assigned only after
                                // its own parse succeeds, so a failed field keeps double.MinValue
                                // rather than a neighbour's value.
                                if(double.TryParse(outputVal[3].Trim(),NumberStyles.Any,	NumberFormatInfo.InvariantInfo,out val))
                                {
                                    MaximumPosition = val;
                                }
                                else
                                {
                                    errstring = str + "() has failed: An Error has occurred during " + outputVal[3].Trim()
                                        + " converstion to double type";
                                }
                                // A failure here still returns -1, even though MinimumPosition and
                                // MaximumPosition may already hold valid numbers.
                                if(double.TryParse(outputVal[4].Trim(),NumberStyles.Any,	NumberFormatInfo.InvariantInfo,out val))
                                {
                                    MaximumVelocity = val;
                                }
                                else
                                {
                                    errstring = str + "() has failed: An Error has occurred during " + outputVal[4].Trim()
                                        + " converstion to double type";
                                }
                                // The last numeric field; if only this one fails, errstring quotes
                                // field 5 and the other three outputs are valid.
                                if(double.TryParse(outputVal[5].Trim(),NumberStyles.Any,	NumberFormatInfo.InvariantInfo,out val))
                                {
                                    MaximumAcceleration = val;
                                }
                                else
                                {
                                    errstring = str + "() has failed: An Error has occurred during " + outputVal[5].Trim()
                                        + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // When the status itself is unreadable, no output is touched and the
                            // message quotes field 0 as it was split.
                            errstring = str + "() has failed: An Error has occurred during " + outputVal[0]
                              + " converstion to int type";
                        }


                    }
                    else
                    {
                        // Covers replies with two to five fields as well as one-field replies; the
                        // raw text is returned as the error.
                        errstring = outputString;
                    }
                }
                else
                {
                    // Log error
                    LogResponseError("Error_005", out errstring, str, outputString);
                }
            }
            // Error when send command or receive response, Timeout, SocketException, SocketNotConnected
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            // SocketException occurred
            else if (ret == -1)
            {
                // This socket-failure branch matches the one in TZPVTVerification: resource text
                // first, then any socket error text.
                string exceptionMessage = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");

                if (exceptionMessage.Length > 0)
                {
                    errstring += exceptionMessage;
                }
            }

            // Return error flag
            if (string.IsNullOrEmpty(errstring))
            {
                // A return of 0 means the status was Success and all four numbers parsed; any
                // single parse failure turns it into -1.
                return 0;
            }

            return -1;
        }

        /// <summary>
        /// Sends TZPVTExecution with a group, a trajectory file name and an execution number, and
        /// reports only success or failure. The reply is checked in the same way as in
        /// TZPVTVerification.
        /// </summary>
        public int TZPVTExecution(string GroupName, string TrajectoryFileName, int ExecutionNumber, out string errstring) 
        {
            errstring = string.Empty;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string functionName = "TZPVTExecution";
            // ExecutionNumber is formatted with the invariant culture so it is written as plain
            // digits with an optional '-'. No range check is made here, so zero or negative values
            // are sent as given. Example: G1, traj.trj and 3 produce
            // TZPVTExecution(G1,traj.trj,3).
            string parametersString = GroupName.Trim() + "," +TrajectoryFileName.Trim() + "," +  ExecutionNumber.ToString(CultureInfo.InvariantCulture);

            string str = functionName + "(" + parametersString ;
            str += ")";

            // Send command
            string outputString = string.Empty;
            // The call returns only once DeviceQuery has a result code; any waiting or timeout
            // handling belongs to m_socket.
            int ret = m_socket.DeviceQuery(str, out outputString);

            // Check if the command have succeeded
            if (ret == 0)
            {
                if (outputString.Length > 0)
                {
                    // Trim string 
                    outputString = outputString.Trim();

                    // Parse output values
                    int functionErrorCode = 0;

                    // Check output
                    string[] outputVal = outputString.Split(',');

                    // Two or more fields are required; the value after the status is not read.
                    if (outputVal.Length >= 2)
                    {
                        // Check the return value 
                        if (Int32.TryParse(outputVal[0], out functionErrorCode))
                        {

                            if (functionErrorCode != (int)ErrorCodeXPS.Success)
                            {
                                // The caller receives only the numeric status as text, not the
                                // command that produced it.
                                errstring = functionErrorCode.ToString();
                            }
                        }
                        else
                        {
                            errstring = str + "() has failed: An Error has occurred during " + outputVal[0]
                              + " converstion to int type";
                        }


                    }
                    else
                    {
                        // A one-field reply is returned as it is, with the method reporting
                        // failure.
                        errstring = outputString;
                    }
                }
                else
                {
                    // Log error
                    LogResponseError("Error_005", out errstring, str, outputString);
                }
            }
            // Error when send command or receive response, Timeout, SocketException, SocketNotConnected
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            // SocketException occurred
            else if (ret == -1)
            {
                string exceptionMessage = m_socket.GetLastError();

                // As elsewhere, this resource message may be extended with the socket's own error
                // text.
                errstring = m_resManager.GetString("Error_007");

                if (exceptionMessage.Length > 0)
                {
                    errstring += exceptionMessage;
                }
            }

            // Return error flag
            if (string.IsNullOrEmpty(errstring))
            {
                // Success here depends only on the status field and the field count, since no
                // other fields are parsed.
                return 0;
            }

            return -1;
        }

        /// <summary>
        /// Reads back a file name and an element number for GroupName. The reply is expected to
        /// hold the status, then the file name, then an integer.
        /// </summary>
        public int TZPVTParametersGet(string GroupName, out string FileName, out int CurrentElementNumber, out string errstring) 
        {
            errstring = string.Empty;
            FileName = string.Empty;
            // Int32.MinValue marks CurrentElementNumber as not read, so it can be told apart from
            // any element number that was parsed.
            CurrentElementNumber = Int32.MinValue;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string functionName = "TZPVTParametersGet";
            // The ",char*,int*" suffix lists the two output types. Example: "G1" produces
            // TZPVTParametersGet(G1,char*,int*).
            string parametersString = GroupName.Trim() + ",char*,int*";

            string str = functionName + "(" + parametersString ;
            str += ")";

            // Send command
            string outputString = string.Empty;
            int ret = m_socket.DeviceQuery(str, out outputString);

            // Check if the command have succeeded
            if (ret == 0)
            {
                if (outputString.Length > 0)
                {
                    // Trim string 
                    outputString = outputString.Trim();

                    // Parse output values
                    int functionErrorCode = 0;
        
                    // Check output
                    string[] outputVal = outputString.Split(',');

         
                    // Three fields are needed for status, name and number; a shorter reply is
                    // returned verbatim as errstring.
                    if (outputVal.Length >= 3)
                    {
                        // Check the return value 
                        if (Int32.TryParse(outputVal[0], out functionErrorCode))
                        {

                            // A failing status skips both assignments, leaving FileName empty and
                            // CurrentElementNumber at Int32.MinValue.
                            if (functionErrorCode != (int)ErrorCodeXPS.Success)
                            {
                                errstring = functionErrorCode.ToString();
                            }
                            else
                            {
                                // FileName is assigned before the integer is parsed, so on an
                                // integer parse failure the caller gets a valid FileName together
                                // with a -1 return.
                                FileName = outputVal[1].Trim();
                                int intval;
                                // With NumberStyles.Any an integer field may carry a decimal point
                                // only if every fractional digit is zero: "12.0" parses as 12,
                                // while "12.5" fails, as does any value outside the Int32 range.
                                if (Int32.TryParse(outputVal[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out intval))
                                {
                                    CurrentElementNumber = intval;
                                }
                                else
                                {
                                    // This message says Int32 where the status failure message
                                    // says int; both come from failed integer parsing.
                                    errstring = str + "() has failed: An Error has occurred during "
                                        + outputVal[2].Trim() + " converstion to Int32 type";
                                }
                               
                               
                            }
                        }
                        else
                        {
                            // Reached only when the first field is not an integer; FileName and
                            // CurrentElementNumber keep their presets.
                            errstring = str + "() has failed: An Error has occurred during " + outputVal[0]
                              + " converstion to int type";
                        }


                    }
                    else
                    {
                        // The raw reply is passed back unchanged whenever it has fewer than three
                        // fields.
                        errstring = outputString;
                    }
                }
                else
                {
                    // Log error
                    LogResponseError("Error_005", out errstring, str, outputString);
                }
            }
            // Error when send command or receive response, Timeout, SocketException, SocketNotConnected
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            // SocketException occurred
            else if (ret == -1)
            {
                string exceptionMessage = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");

                if (exceptionMessage.Length > 0)
                {
                    errstring += exceptionMessage;
                }
            }

            // Return error flag
            if (string.IsNullOrEmpty(errstring))
            {
                return 0;
            }

            return -1;
        }

        /// <summary>
        /// Sends TZPVTPulseOutputSet with a group, a start element, an end element and a time
        /// interval, and reports only success or failure. No values are checked on this side, so
        /// the start element is not required to be less than or equal to the end element, and the
        /// interval is not required to be positive.
        /// </summary>
        public int TZPVTPulseOutputSet(string GroupName, int StartElement, int EndElement, double TimeInterval, out string errstring) 
        {
            errstring = string.Empty;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string functionName = "TZPVTPulseOutputSet";
            // Both integers and the double are formatted with the invariant culture. This matters
            // because a culture with a decimal comma would turn 0.5 into "0,5" and add an extra
            // comma to the command. The interval's digits follow the format string held in
            // m_strPrecision, which is shared with TZPVTPulseOutputGet's counterpart in the other
            // family.
            string parametersString = GroupName.Trim() + "," +StartElement.ToString(CultureInfo.InvariantCulture) + "," 
                                         + EndElement.ToString(CultureInfo.InvariantCulture) + "," + TimeInterval.ToString(m_strPrecision, CultureInfo.InvariantCulture);

            string str = functionName + "(" + parametersString ;
            str += ")";

            // Send command
            string outputString = string.Empty;
            // The command is sent even for extreme inputs such as Int32.MinValue, since nothing
            // earlier restricts them.
            int ret = m_socket.DeviceQuery(str, out outputString);

            // Check if the command have succeeded
            if (ret == 0)
            {
                if (outputString.Length > 0)
                {
                    // Trim string 
                    outputString = outputString.Trim();

                    // Parse output values
                    int functionErrorCode = 0;

                    // Check output
                    string[] outputVal = outputString.Split(',');

                    // The same two-field minimum as the other commands that return no values.
                    if (outputVal.Length >= 2)
                    {
                        // Check the return value 
                        if (Int32.TryParse(outputVal[0], out functionErrorCode))
                        {

                            if (functionErrorCode != (int)ErrorCodeXPS.Success)
                            {
                                // A non-success status from the controller is reported as its
                                // number only.
                                errstring = functionErrorCode.ToString();
                            }
                        }
                        else
                        {
                            errstring = str + "() has failed: An Error has occurred during " + outputVal[0]
                              + " converstion to int type";
                        }


                    }
                    else
                    {
                        // A one-field reply, even one holding a valid status, is treated as a
                        // failure with the reply as the message.
                        errstring = outputString;
                    }
                }
                else
                {
                    // Log error
                    LogResponseError("Error_005", out errstring, str, outputString);
                }
            }
            // Error when send command or receive response, Timeout, SocketException, SocketNotConnected
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            // SocketException occurred
            else if (ret == -1)
            {
                string exceptionMessage = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");

                if (exceptionMessage.Length > 0)
                {
                    // The socket text is appended straight onto the resource message, so any
                    // separator has to come from one of the two strings.
                    errstring += exceptionMessage;
                }
            }

            // Return error flag
            if (string.IsNullOrEmpty(errstring))
            {
                return 0;
            }

            return -1;
        }

        /// <summary>
        /// Reads the pulse output settings for GroupName into two integers and a double. The reply
        /// is expected as the status followed by start element, end element and time interval.
        /// </summary>
        public int TZPVTPulseOutputGet(string GroupName, out int StartElement, out int EndElement, out double TimeInterval, out string errstring)
        {
            errstring = string.Empty;
            // The Int32.MinValue and double.MinValue presets are what the caller sees for any
            // field that was not parsed.
            StartElement = Int32.MinValue;
            EndElement = Int32.MinValue;
            TimeInterval = double.MinValue;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string functionName = "TZPVTPulseOutputGet";
            // The suffix lists the three output types in the order they are read from the reply.
            // Example: "G1" produces TZPVTPulseOutputGet(G1,int*,int*,double*).
            string parametersString = GroupName.Trim() + ",int*,int*,double*";

            string str = functionName + "(" + parametersString ;
            str += ")";

            // Send command
            string outputString = string.Empty;
            int ret = m_socket.DeviceQuery(str, out outputString);

            // Check if the command have succeeded
            if (ret == 0)
            {
                if (outputString.Length > 0)
                {
                    // Trim string 
                    outputString = outputString.Trim();

                    // Parse output values
                    int functionErrorCode = 0;

                    // Check output
                    string[] outputVal = outputString.Split(',');

                    // Four fields are needed; extra trailing fields are ignored.
                    if (outputVal.Length >= 4)
                    {
                        // Check the return value 
                        if (Int32.TryParse(outputVal[0], out functionErrorCode))
                        {

                            if (functionErrorCode != (int)ErrorCodeXPS.Success)
                            {
                                // A non-success status leaves all three outputs at their presets.
                                errstring = functionErrorCode.ToString();
                            }
                            else
                            {

                                // intval is shared by both integer parses, but each output is
                                // written only after its own parse succeeds.
                                int intval;
                                // Example: the reply "0,10,20,0.005" gives StartElement 10,
                                // EndElement 20 and TimeInterval 0.005. A field such as "10.0"
                                // would also parse as 10 under NumberStyles.Any.
                                if (Int32.TryParse(outputVal[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out intval))
                                {
                                    StartElement = intval;
                                }
                                else
                                {
                                    errstring = str + "() has failed: An Error has occurred during " + outputVal[1].Trim()
                                        + " converstion to Int32 type";
                                }
                                // A failed StartElement parse does not stop EndElement and
                                // TimeInterval from being read.
                                if (Int32.TryParse(outputVal[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out intval))
                                {
                                    EndElement = intval;
                                }
                                else
                                {
                                    errstring = str + "() has failed: An Error has occurred during " + outputVal[2].Trim()
                                        + " converstion to Int32 type";
                                }
                                double val;
                                // The interval uses the same invariant double parsing as the
                                // verification results, so '.' is the decimal point.
                                if(double.TryParse(outputVal[3].Trim(),NumberStyles.Any,NumberFormatInfo.InvariantInfo,out val))
                                {
                                    TimeInterval = val;
                                }
                                else
                                {
                                    // When more than one field fails, this last message replaces
                                    // the earlier ones, so errstring names only the final failure.
                                    errstring = str + "() has failed: An Error has occurred during " + outputVal[3].Trim()
                                        + " converstion to double type";
                                }
                             }
                        }
                        else
                        {
                            // The status field could not be read, so none of the three outputs is
                            // parsed.
                            errstring = str + "() has failed: An Error has occurred during " + outputVal[0]
                              + " converstion to int type";
                        }


                    }
                    else
                    {
                        // Any reply with fewer than four fields is passed back as the error text.
                        errstring = outputString;
                    }
                }
                else
                {
                    // Log error
                    LogResponseError("Error_005", out errstring, str, outputString);
                }
            }
            // Error when send command or receive response, Timeout, SocketException, SocketNotConnected
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            // SocketException occurred
            else if (ret == -1)
            {
                string exceptionMessage = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");

                if (exceptionMessage.Length > 0)
                {
                    errstring += exceptionMessage;
                }
            }

            // Return error flag
            if (string.IsNullOrEmpty(errstring))
            {
                return 0;
            }

            return -1;
        }

        /// <summary>
        /// Sends TZPVTLoadToMemory with a group and a trajectory part, and reports only success or
        /// failure. TrajectoryPart is the second argument of the command.
        /// </summary>
        public int TZPVTLoadToMemory(string GroupName, string TrajectoryPart, out string errstring) 
        {
            errstring = string.Empty;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string functionName = "TZPVTLoadToMemory";
            // TrajectoryPart is trimmed and then inserted verbatim, so any commas it holds go into
            // the command exactly as written. Example: G1 and "1,2,3" produce
            // TZPVTLoadToMemory(G1,1,2,3).
            string parametersString = GroupName.Trim() + "," + TrajectoryPart.Trim();

            string str = functionName + "(" + parametersString ;
            str += ")";

            // Send command
            string outputString = string.Empty;
            int ret = m_socket.DeviceQuery(str, out outputString);

            // Check if the command have succeeded
            if (ret == 0)
            {
                if (outputString.Length > 0)
                {
                    // Trim string 
                    outputString = outputString.Trim();

                    // Parse output values
                    int functionErrorCode = 0;

                    // Check output
                    string[] outputVal = outputString.Split(',');

                    // Only the status field decides success; any fields after it are not read.
                    if (outputVal.Length >= 2)
                    {
                        // Check the return value 
                        if (Int32.TryParse(outputVal[0], out functionErrorCode))
                        {

                            if (functionErrorCode != (int)ErrorCodeXPS.Success)
                            {
                                errstring = functionErrorCode.ToString();
                            }
                        }
                        else
                        {
                            errstring = str + "() has failed: An Error has occurred during " + outputVal[0]
                              + " converstion to int type";
                        }


                    }
                    else
                    {
                        // A reply with no comma is returned verbatim and the method fails.
                        errstring = outputString;
                    }
                }
                else
                {
                    // Log error
                    LogResponseError("Error_005", out errstring, str, outputString);
                }
            }
            // Error when send command or receive response, Timeout, SocketException, SocketNotConnected
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            // SocketException occurred
            else if (ret == -1)
            {
                string exceptionMessage = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");

                if (exceptionMessage.Length > 0)
                {
                    errstring += exceptionMessage;
                }
            }

            // Return error flag
            if (string.IsNullOrEmpty(errstring))
            {
                return 0;
            }

            return -1;
        }

        /// <summary>
        /// Sends TZPVTResetInMemory for a single group and reports only success or failure.
        /// </summary>
        public int TZPVTResetInMemory(string GroupName, out string errstring) 
        {
            errstring = string.Empty;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string functionName = "TZPVTResetInMemory";
            // The group name is the only argument. Example: " G1 " produces
            // TZPVTResetInMemory(G1).
            string parametersString = GroupName.Trim();

            string str = functionName + "(" + parametersString ;
            str += ")";

            // Send command
            string outputString = string.Empty;
            int ret = m_socket.DeviceQuery(str, out outputString);

            // Check if the command have succeeded
            if (ret == 0)
            {
                if (outputString.Length > 0)
                {
                    // Trim string 
                    outputString = outputString.Trim();

                    // Parse output values
                    int functionErrorCode = 0;

                    // Check output
                    string[] outputVal = outputString.Split(',');

                    // The same two-field requirement applies, even though this command takes no
                    // outputs.
                    if (outputVal.Length >= 2)
                    {
                        // Check the return value 
                        if (Int32.TryParse(outputVal[0], out functionErrorCode))
                        {

                            if (functionErrorCode != (int)ErrorCodeXPS.Success)
                            {
                                errstring = functionErrorCode.ToString();
                            }
                        }
                        else
                        {
                            errstring = str + "() has failed: An Error has occurred during " + outputVal[0]
                              + " converstion to int type";
                        }


                    }
                    else
                    {
                        errstring = outputString;
                    }
                }
                else
                {
                    // Log error
                    LogResponseError("Error_005", out errstring, str, outputString);
                }
            }
            // Error when send command or receive response, Timeout, SocketException, SocketNotConnected
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            // SocketException occurred
            else if (ret == -1)
            {
                string exceptionMessage = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");

                if (exceptionMessage.Length > 0)
                {
                    errstring += exceptionMessage;
                }
            }

            // Return error flag
            if (string.IsNullOrEmpty(errstring))
            {
                return 0;
            }

            return -1;
        }

        /// <summary>
        /// HexapodLegsPVT counterpart of TZPVTVerification: the same arguments and the same reply
        /// handling, with only the command name changed.
        /// </summary>
        public int HexapodLegsPVTVerification(string GroupName, string TrajectoryFileName, out string errstring) 
        {
            errstring = string.Empty;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string functionName = "HexapodLegsPVTVerification";
            // Trimmed group and file name joined by one comma. Example: G1 and legs.trj produce
            // HexapodLegsPVTVerification(G1,legs.trj).
            string parametersString = GroupName.Trim() + ","+ TrajectoryFileName.Trim();

            string str = functionName + "(" + parametersString;
            str += ")";

            // Send command
            string outputString = string.Empty;
            int ret = m_socket.DeviceQuery(str, out outputString);

            // Check if the command have succeeded
            if (ret == 0)
            {
                if (outputString.Length > 0)
                {
                    // Trim string 
                    outputString = outputString.Trim();

                    // Parse output values
                    int functionErrorCode = 0;

                    // Check output
                    string[] outputVal = outputString.Split(',');

                    // A two-field minimum before the status is read; the fields after the status
                    // are not returned.
                    if (outputVal.Length >= 2)
                    {
                        // Check the return value 
                        if (Int32.TryParse(outputVal[0], out functionErrorCode))
                        {

                            if (functionErrorCode != (int)ErrorCodeXPS.Success)
                            {
                                errstring = functionErrorCode.ToString();
                            }
                        }
                        else
                        {
                            errstring = str + "() has failed: An Error has occurred during " + outputVal[0]
                              + " converstion to int type";
                        }


                    }
                    else
                    {
                        // A single-field reply becomes errstring as it is.
                        errstring = outputString;
                    }
                }
                else
                {
                    // Log error
                    LogResponseError("Error_005", out errstring, str, outputString);
                }
            }
            // Error when send command or receive response, Timeout, SocketException, SocketNotConnected
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            // SocketException occurred
            else if (ret == -1)
            {
                string exceptionMessage = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");

                if (exceptionMessage.Length > 0)
                {
                    errstring += exceptionMessage;
                }
            }

            // Return error flag
            if (string.IsNullOrEmpty(errstring))
            {
                return 0;
            }

            return -1;
        }

        /// <summary>
        /// HexapodLegsPVT counterpart of TZPVTVerificationResultGet. It has the same five outputs,
        /// the same six-field minimum and the same independent parsing of each number.
        /// </summary>
        public int HexapodLegsPVTVerificationResultGet(string PositionerName, out string FileName, out double MinimumPosition, out double MaximumPosition, out double MaximumVelocity, out double MaximumAcceleration, out string errstring) 
        {
            // The outputs are preset first so every one of them is assigned on all return paths,
            // including the missing-socket return.
            errstring = string.Empty;
            FileName = string.Empty;
            MinimumPosition = double.MinValue;
            MaximumPosition = double.MinValue;
            MaximumVelocity = double.MinValue;
            MaximumAcceleration = double.MinValue;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string functionName = "HexapodLegsPVTVerificationResultGet";
            // Example: "P1" produces
            // HexapodLegsPVTVerificationResultGet(P1,char*,double*,double*,double*,double*).
            string parametersString = PositionerName.Trim() + ",char*,double*,double*,double*,double*";

            string str = functionName + "(" + parametersString;
            str += ")";

            // Send command
            string outputString = string.Empty;
            int ret = m_socket.DeviceQuery(str, out outputString);

            // Check if the command have succeeded
            if (ret == 0)
            {
                if (outputString.Length > 0)
                {
                    // Trim string 
                    outputString = outputString.Trim();

                    // Parse output values
                    int functionErrorCode = 0;

                    // Check output
                    string[] outputVal = outputString.Split(',');

                    // With fewer than six fields, nothing is parsed and the raw reply is returned
                    // as the error.
                    if (outputVal.Length >= 6)
                    {
                        // Check the return value 
                        if (Int32.TryParse(outputVal[0], out functionErrorCode))
                        {

                            if (functionErrorCode != (int)ErrorCodeXPS.Success)
                            {
                                errstring = functionErrorCode.ToString();
                            }
                            else
                            {
                                // The file name is taken from field 1 after trimming. No check is
                                // made that it is non-empty, so an empty field gives an empty
                                // FileName on success.
                                FileName = outputVal[1].Trim();
                                double val;
                                // Example: the reply "0,legs.trj,1e-3,2.5,30,400" gives
                                // MinimumPosition 0.001, because NumberStyles.Any accepts the
                                // exponent, then 2.5, 30 and 400 for the other three values.
                                if (double.TryParse(outputVal[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out val))
                                {
                                    MinimumPosition = val;
                                }
                                else
                                {
                                    errstring = str + "() has failed: An Error has occurred during " + outputVal[2].Trim()
                                        + " converstion to double type";
                                }
                                if (double.TryParse(outputVal[3].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out val))
                                {
                                    MaximumPosition = val;
                                }
                                else
                                {
                                    errstring = str + "() has failed: An Error has occurred during " + outputVal[3].Trim()
                                        + " converstion to double type";
                                }
                                if (double.TryParse(outputVal[4].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out val))
                                {
                                    MaximumVelocity = val;
                                }
                                else
                                {
                                    // As in the TZ version, a failed field keeps double.MinValue
                                    // and only the last failure's message survives in errstring.
                                    errstring = str + "() has failed: An Error has occurred during " + outputVal[4].Trim()
                                        + " converstion to double type";
                                }
                                if (double.TryParse(outputVal[5].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out val))
                                {
                                    MaximumAcceleration = val;
                                }
                                else
                                {
                                    errstring = str + "() has failed: An Error has occurred during " + outputVal[5].Trim()
                                        + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            errstring = str + "() has failed: An Error has occurred during " + outputVal[0]
                              + " converstion to int type";
                        }


                    }
                    else
                    {
                        // The raw reply is returned whenever the six-field requirement is not met.
                        errstring = outputString;
                    }
                }
                else
                {
                    // Log error
                    LogResponseError("Error_005", out errstring, str, outputString);
                }
            }
            // Error when send command or receive response, Timeout, SocketException, SocketNotConnected
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            // SocketException occurred
            else if (ret == -1)
            {
                string exceptionMessage = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");

                if (exceptionMessage.Length > 0)
                {
                    errstring += exceptionMessage;
                }
            }

            // Return error flag
            if (string.IsNullOrEmpty(errstring))
            {
                return 0;
            }

            return -1;
        }

        /// <summary>
        /// HexapodLegsPVT counterpart of TZPVTExecution, with the execution number as the third
        /// argument and only a status to check.
        /// </summary>
        public int HexapodLegsPVTExecution(string GroupName, string TrajectoryFileName, int ExecutionNumber, out string errstring) 
        {
            errstring = string.Empty;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string functionName = "HexapodLegsPVTExecution";
            // The execution number is written with invariant formatting. Example: G1, legs.trj and
            // 2 produce HexapodLegsPVTExecution(G1,legs.trj,2).
            string parametersString = GroupName.Trim() + "," + TrajectoryFileName.Trim() + "," + ExecutionNumber.ToString(CultureInfo.InvariantCulture);

            string str = functionName + "(" + parametersString;
            str += ")";

            // Send command
            string outputString = string.Empty;
            int ret = m_socket.DeviceQuery(str, out outputString);

            // Check if the command have succeeded
            if (ret == 0)
            {
                if (outputString.Length > 0)
                {
                    // Trim string 
                    outputString = outputString.Trim();

                    // Parse output values
                    int functionErrorCode = 0;

                    // Check output
                    string[] outputVal = outputString.Split(',');

                    // Success needs at least two fields and a status equal to
                    // ErrorCodeXPS.Success.
                    if (outputVal.Length >= 2)
                    {
                        // Check the return value 
                        if (Int32.TryParse(outputVal[0], out functionErrorCode))
                        {

                            if (functionErrorCode != (int)ErrorCodeXPS.Success)
                            {
                                errstring = functionErrorCode.ToString();
                            }
                        }
                        else
                        {
                            errstring = str + "() has failed: An Error has occurred during " + outputVal[0]
                              + " converstion to int type";
                        }


                    }
                    else
                    {
                        errstring = outputString;
                    }
                }
                else
                {
                    // Log error
                    LogResponseError("Error_005", out errstring, str, outputString);
                }
            }
            // Error when send command or receive response, Timeout, SocketException, SocketNotConnected
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            // SocketException occurred
            else if (ret == -1)
            {
                string exceptionMessage = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");

                if (exceptionMessage.Length > 0)
                {
                    errstring += exceptionMessage;
                }
            }

            // Return error flag
            if (string.IsNullOrEmpty(errstring))
            {
                return 0;
            }

            return -1;
        }

        /// <summary>
        /// HexapodLegsPVT counterpart of TZPVTParametersGet, returning a file name and an element
        /// number.
        /// </summary>
        public int HexapodLegsPVTParametersGet(string GroupName, out string FileName, out int CurrentElementNumber, out string errstring) 
        {
            errstring = string.Empty;
            FileName = string.Empty;
            // Int32.MinValue stays in CurrentElementNumber whenever the number was not parsed.
            CurrentElementNumber = Int32.MinValue;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string functionName = "HexapodLegsPVTParametersGet";
            // Example: "G1" produces HexapodLegsPVTParametersGet(G1,char*,int*).
            string parametersString = GroupName.Trim() +",char*,int*";

            string str = functionName + "(" + parametersString;
            str += ")";

            // Send command
            string outputString = string.Empty;
            int ret = m_socket.DeviceQuery(str, out outputString);

            // Check if the command have succeeded
            if (ret == 0)
            {
                if (outputString.Length > 0)
                {
                    // Trim string 
                    outputString = outputString.Trim();

                    // Parse output values
                    int functionErrorCode = 0;

                    // Check output
                    string[] outputVal = outputString.Split(',');

                    // Three fields are required before anything is parsed.
                    if (outputVal.Length >= 3)
                    {
                        // Check the return value 
                        if (Int32.TryParse(outputVal[0], out functionErrorCode))
                        {

                            if (functionErrorCode != (int)ErrorCodeXPS.Success)
                            {
                                errstring = functionErrorCode.ToString();
                            }
                            else
                            {
                                // FileName is set first, so it survives a later integer parse
                                // failure even though the method returns -1.
                                FileName = outputVal[1].Trim();
                                int intval;
                                // Integer parsing uses NumberStyles.Any with invariant formatting,
                                // so "7" and "7.00" both give 7, while "7.5" fails.
                                if (Int32.TryParse(outputVal[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out intval))
                                {
                                    CurrentElementNumber = intval;
                                }
                                else
                                {
                                    errstring = str + "() has failed: An Error has occurred during "
                                        + outputVal[2].Trim() + " converstion to Int32 type";
                                }

                            }
                        }
                        else
                        {
                            errstring = str + "() has failed: An Error has occurred during " + outputVal[0]
                              + " converstion to int type";
                        }


                    }
                    else
                    {
                        errstring = outputString;
                    }
                }
                else
                {
                    // Log error
                    LogResponseError("Error_005", out errstring, str, outputString);
                }
            }
            // Error when send command or receive response, Timeout, SocketException, SocketNotConnected
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            // SocketException occurred
            else if (ret == -1)
            {
                string exceptionMessage = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");

                if (exceptionMessage.Length > 0)
                {
                    errstring += exceptionMessage;
                }
            }

            // Return error flag
            if (string.IsNullOrEmpty(errstring))
            {
                return 0;
            }

            return -1;
        }

        /// <summary>
        /// HexapodLegsPVT counterpart of TZPVTPulseOutputSet, sending a start element, an end
        /// element and a time interval with no checks on this side.
        /// </summary>
        public int HexapodLegsPVTPulseOutputSet(string GroupName, int StartElement, int EndElement, double TimeInterval, out string errstring) 
        {
            errstring = string.Empty;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string functionName = "HexapodLegsPVTPulseOutputSet";
            // All three numbers use the invariant culture so the command keeps exactly four
            // comma-separated arguments. The interval's digits are shaped by the m_strPrecision
            // format string.
            string parametersString = GroupName.Trim() + "," + StartElement.ToString(CultureInfo.InvariantCulture) + ","
                                          + EndElement.ToString(CultureInfo.InvariantCulture) + "," +TimeInterval.ToString(m_strPrecision, CultureInfo.InvariantCulture);

            string str = functionName + "(" + parametersString ;
            str += ")";

            // Send command
            string outputString = string.Empty;
            int ret = m_socket.DeviceQuery(str, out outputString);

            // Check if the command have succeeded
            if (ret == 0)
            {
                if (outputString.Length > 0)
                {
                    // Trim string 
                    outputString = outputString.Trim();

                    // Parse output values
                    int functionErrorCode = 0;

                    // Check output
                    string[] outputVal = outputString.Split(',');

                    // Only the status is read from the reply, and at least two fields must be
                    // present.
                    if (outputVal.Length >= 2)
                    {
                        // Check the return value 
                        if (Int32.TryParse(outputVal[0], out functionErrorCode))
                        {

                            if (functionErrorCode != (int)ErrorCodeXPS.Success)
                            {
                                errstring = functionErrorCode.ToString();
                            }
                        }
                        else
                        {
                            errstring = str + "() has failed: An Error has occurred during " + outputVal[0]
                              + " converstion to int type";
                        }


                    }
                    else
                    {
                        errstring = outputString;
                    }
                }
                else
                {
                    // Log error
                    LogResponseError("Error_005", out errstring, str, outputString);
                }
            }
            // Error when send command or receive response, Timeout, SocketException, SocketNotConnected
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            // SocketException occurred
            else if (ret == -1)
            {
                string exceptionMessage = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");

                if (exceptionMessage.Length > 0)
                {
                    errstring += exceptionMessage;
                }
            }

            // Return error flag
            if (string.IsNullOrEmpty(errstring))
            {
                return 0;
            }

            return -1;
        }

        /// <summary>
        /// HexapodLegsPVT counterpart of TZPVTPulseOutputGet, reading two integers and a double in
        /// reply order.
        /// </summary>
        public int HexapodLegsPVTPulseOutputGet(string GroupName, out int StartElement, out int EndElement, out double TimeInterval, out string errstring) 
        {
            errstring = string.Empty;
            // The presets show the caller which of the three values were never parsed.
            StartElement = Int32.MinValue;
            EndElement = Int32.MinValue;
            TimeInterval = double.MinValue;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string functionName = "HexapodLegsPVTPulseOutputGet";
            // Example: "G1" produces HexapodLegsPVTPulseOutputGet(G1,int*,int*,double*).
            string parametersString = GroupName.Trim() + ",int*,int*,double*";

            string str = functionName + "(" + parametersString;
            str += ")";

            // Send command
            string outputString = string.Empty;
            int ret = m_socket.DeviceQuery(str, out outputString);

            // Check if the command have succeeded
            if (ret == 0)
            {
                if (outputString.Length > 0)
                {
                    // Trim string 
                    outputString = outputString.Trim();

                    // Parse output values
                    int functionErrorCode = 0;

                    // Check output
                    string[] outputVal = outputString.Split(',');

                    // Four fields are needed: status, start element, end element and time
                    // interval.
                    if (outputVal.Length >= 4)
                    {
                        // Check the return value 
                        if (Int32.TryParse(outputVal[0], out functionErrorCode))
                        {

                            if (functionErrorCode != (int)ErrorCodeXPS.Success)
                            {
                                errstring = functionErrorCode.ToString();
                            }
                            else
                            {

                                int intval;
                                // Each integer field is parsed on its own. A failure leaves that
                                // output at Int32.MinValue, while the later fields are still read.
                                if (Int32.TryParse(outputVal[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out intval))
                                {
                                    StartElement = intval;
                                }
                                else
                                {
                                    errstring = str + "() has failed: An Error has occurred during " + outputVal[1].Trim()
                                        + " converstion to Int32 type";
                                }
                                if (Int32.TryParse(outputVal[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out intval))
                                {
                                    EndElement = intval;
                                }
                                else
                                {
                                    errstring = str + "() has failed: An Error has occurred during " + outputVal[2].Trim()
                                        + " converstion to Int32 type";
                                }
                                double val;
                                // The interval is parsed last; if it alone fails, StartElement and
                                // EndElement are valid but the method still returns -1.
                                if (double.TryParse(outputVal[3].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out val))
                                {
                                    TimeInterval = val;
                                }
                                else
                                {
                                    errstring = str + "() has failed: An Error has occurred during " + outputVal[3].Trim()
                                        + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            errstring = str + "() has failed: An Error has occurred during " + outputVal[0]
                              + " converstion to int type";
                        }


                    }
                    else
                    {
                        errstring = outputString;
                    }
                }
                else
                {
                    // Log error
                    LogResponseError("Error_005", out errstring, str, outputString);
                }
            }
            // Error when send command or receive response, Timeout, SocketException, SocketNotConnected
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            // SocketException occurred
            else if (ret == -1)
            {
                string exceptionMessage = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");

                if (exceptionMessage.Length > 0)
                {
                    errstring += exceptionMessage;
                }
            }

            // Return error flag
            if (string.IsNullOrEmpty(errstring))
            {
                return 0;
            }

            return -1;
        }

        /// <summary>
        /// Sends HexapodLegsPVTSave for one group and reports only success or failure; this command
        /// has no TZPVT counterpart in this class.
        /// </summary>
        public int HexapodLegsPVTSave(string GroupName, out string errstring) 
        {
            errstring = string.Empty;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string functionName = "HexapodLegsPVTSave";
            // The group name is the only argument. Example: "G1" produces HexapodLegsPVTSave(G1).
            string parametersString = GroupName.Trim() ;

            string str = functionName + "(" + parametersString;
            str += ")";

            // Send command
            string outputString = string.Empty;
            int ret = m_socket.DeviceQuery(str, out outputString);

            // Check if the command have succeeded
            if (ret == 0)
            {
                if (outputString.Length > 0)
                {
                    // Trim string 
                    outputString = outputString.Trim();

                    // Parse output values
                    int functionErrorCode = 0;

                    // Check output
                    string[] outputVal = outputString.Split(',');

                    // The reply must have at least two fields before its status is checked.
                    if (outputVal.Length >= 2)
                    {
                        // Check the return value 
                        if (Int32.TryParse(outputVal[0], out functionErrorCode))
                        {

                            if (functionErrorCode != (int)ErrorCodeXPS.Success)
                            {
                                // A non-success status comes back as its number in errstring.
                                errstring = functionErrorCode.ToString();
                            }
                        }
                        else
                        {
                            errstring = str + "() has failed: An Error has occurred during " + outputVal[0]
                              + " converstion to int type";
                        }


                    }
                    else
                    {
                        errstring = outputString;
                    }
                }
                else
                {
                    // Log error
                    LogResponseError("Error_005", out errstring, str, outputString);
                }
            }
            // Error when send command or receive response, Timeout, SocketException, SocketNotConnected
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            // SocketException occurred
            else if (ret == -1)
            {
                string exceptionMessage = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");

                if (exceptionMessage.Length > 0)
                {
                    errstring += exceptionMessage;
                }
            }

            // Return error flag
            if (string.IsNullOrEmpty(errstring))
            {
                return 0;
            }

            return -1;
        }

        /// <summary>
        /// HexapodLegsPVT counterpart of TZPVTLoadToMemory, sending a group and a trajectory part.
        /// </summary>
        public int HexapodLegsPVTLoadToMemory(string GroupName, string TrajectoryPart, out string errstring) 
        {
            errstring = string.Empty;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string functionName = "HexapodLegsPVTLoadToMemory";
            // TrajectoryPart is trimmed but not escaped, so its text, including any commas,
            // becomes part of the command unchanged.
            string parametersString = GroupName.Trim() +"," + TrajectoryPart.Trim();

            string str = functionName + "(" + parametersString;
            str += ")";

            // Send command
            string outputString = string.Empty;
            int ret = m_socket.DeviceQuery(str, out outputString);

            // Check if the command have succeeded
            if (ret == 0)
            {
                if (outputString.Length > 0)
                {
                    // Trim string 
                    outputString = outputString.Trim();

                    // Parse output values
                    int functionErrorCode = 0;

                    // Check output
                    string[] outputVal = outputString.Split(',');

                    // Only the status field is checked; the rest of the reply is ignored.
                    if (outputVal.Length >= 2)
                    {
                        // Check the return value 
                        if (Int32.TryParse(outputVal[0], out functionErrorCode))
                        {

                            if (functionErrorCode != (int)ErrorCodeXPS.Success)
                            {
                                errstring = functionErrorCode.ToString();
                            }
                        }
                        else
                        {
                            errstring = str + "() has failed: An Error has occurred during " + outputVal[0]
                              + " converstion to int type";
                        }


                    }
                    else
                    {
                        errstring = outputString;
                    }
                }
                else
                {
                    // Log error
                    LogResponseError("Error_005", out errstring, str, outputString);
                }
            }
            // Error when send command or receive response, Timeout, SocketException, SocketNotConnected
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            // SocketException occurred
            else if (ret == -1)
            {
                string exceptionMessage = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");

                if (exceptionMessage.Length > 0)
                {
                    errstring += exceptionMessage;
                }
            }

            // Return error flag
            if (string.IsNullOrEmpty(errstring))
            {
                return 0;
            }

            return -1;
        }

        /// <summary>
        /// HexapodLegsPVT counterpart of TZPVTResetInMemory, taking only a group name.
        /// </summary>
        public int HexapodLegsPVTResetInMemory(string GroupName, out string errstring) 
        {
            errstring = string.Empty;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string functionName = "HexapodLegsPVTResetInMemory";
            // Example: " G1 " is trimmed to produce HexapodLegsPVTResetInMemory(G1).
            string parametersString = GroupName.Trim() ;

            string str = functionName + "(" + parametersString;
            str += ")";

            // Send command
            string outputString = string.Empty;
            int ret = m_socket.DeviceQuery(str, out outputString);

            // Check if the command have succeeded
            if (ret == 0)
            {
                if (outputString.Length > 0)
                {
                    // Trim string 
                    outputString = outputString.Trim();

                    // Parse output values
                    int functionErrorCode = 0;

                    // Check output
                    string[] outputVal = outputString.Split(',');

                    // The same two-field minimum applies before the status is parsed.
                    if (outputVal.Length >= 2)
                    {
                        // Check the return value 
                        if (Int32.TryParse(outputVal[0], out functionErrorCode))
                        {

                            if (functionErrorCode != (int)ErrorCodeXPS.Success)
                            {
                                errstring = functionErrorCode.ToString();
                            }
                        }
                        else
                        {
                            errstring = str + "() has failed: An Error has occurred during " + outputVal[0]
                              + " converstion to int type";
                        }


                    }
                    else
                    {
                        errstring = outputString;
                    }
                }
                else
                {
                    // Log error
                    LogResponseError("Error_005", out errstring, str, outputString);
                }
            }
            // Error when send command or receive response, Timeout, SocketException, SocketNotConnected
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            // SocketException occurred
            else if (ret == -1)
            {
                string exceptionMessage = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");

                if (exceptionMessage.Length > 0)
                {
                    // The socket's error text, when there is any, is joined to the Error_007
                    // message with nothing between them.
                    errstring += exceptionMessage;
                }
            }

            // Return error flag
            if (string.IsNullOrEmpty(errstring))
            {
                // 0 is returned only when no branch has written a non-empty message into
                // errstring.
                return 0;
            }

            return -1;
        }

    }

}
