/*
 * Wraps controller commands for the HexapodLegs and TZPT point-time trajectory sets, plus one XYPT
 * reset, as methods on the partial XPS class. Each method trims its text arguments, builds a
 * command of the form Name(arg1,arg2,...), sends it through the shared m_socket with DeviceQuery,
 * and parses the comma-separated reply, whose first field is the controller's integer error code.
 * Getters send type placeholders such as char* or double* where outputs are expected and read back
 * one reply field per placeholder, converting numbers with invariant culture. After a query, every
 * method returns -1 if errstring holds text and 0 if it is empty. The methods share only m_socket,
 * m_resManager and m_strPrecision; none of them checks or enforces an order between verification,
 * loading, execution, pulse setup and reset, so sequencing is left to the caller and the
 * controller.
 */
using Pelrevan.Communication;
using Pelrevan.Communication.TCPIP;
using System;
using System.Globalization;
using System.Resources;
using System.Text;

namespace CommandInterfaceXPS
{
    public partial class XPS
    {
        #region HexapodLegsPT

        /// <summary>
        /// /// HexapodLegsPTVerification
        /// /// Checks the position and velocity range of the trajectory within the limits
        /// </summary>
        /// <param name='GroupName'>Positioner name</param>
        /// <param name='TrajectoryFileName'>Trajectory file name</param>
        /// <param name='errstring'>Error string if command was not executed successfully</param>
        /// <returns>Function error return code</returns>
        public int HexapodLegsPTVerification(string GroupName, string TrajectoryFileName, out string errstring)
        {
            // errstring starts empty because the exit check at the end of the method decides
            // success only by whether some branch filled it. Every failure path below must
            // therefore write a non-empty message, or the call reports 0.
            errstring = string.Empty;
            // Without a socket there is nothing to query, so the method returns -1 at once with
            // the Error_001 resource text and never builds the command.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string functionName = "HexapodLegsPTVerification";
            // Both values are trimmed and joined with a comma, so GroupName " G1 " and
            // TrajectoryFileName "t.trj" give the command "HexapodLegsPTVerification(G1,t.trj)".
            // Neither may be null, because Trim is called on each, and a comma inside either value
            // is sent as an extra argument.
            string functionArguments = GroupName.Trim() + "," + TrajectoryFileName.Trim();
            string command = functionName + "(" + functionArguments;
            command = command + ")";
            string buffer = string.Empty;
            // DeviceQuery returns a status and hands the reply back in buffer. Status 0 leads to
            // parsing, -2 and -1 get their own messages below, and any other status leaves
            // errstring empty, so the method returns 0.
            int errorCode = m_socket.DeviceQuery(command, out buffer);
            if (errorCode == 0)
            {
                // An empty reply is never split; it goes to LogResponseError in the else branch.
                if (buffer.Length > 0)
                {
                    buffer = buffer.Trim();
                    int error = 0;
                    // The reply is split on every comma, with the controller error code expected
                    // first. This command reads no value after the code, but the reply still needs
                    // at least two fields before the code is looked at.
                    string[] strSplit = buffer.Split(new char[] { ',' });
                    if (strSplit.Length >= 2)
                    {
                        if (int.TryParse(strSplit[0], out error))
                        {
                            // A nonzero controller code is passed on only as its decimal text. For
                            // example, a reply "-17,x" gives errstring "-17" and a return of -1,
                            // and the caller must interpret the number.
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            // Reached when the first field is not an integer under int.TryParse's
                            // default rules and current culture. The message embeds the full
                            // command text.
                            errstring = command + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A trimmed reply with no comma, such as a lone "0", is one field and is
                        // returned whole as errstring, so the method reports -1 with that text.
                        errstring = buffer;
                    }
                }
                else
                {
                    // LogResponseError fills errstring through its out parameter from the
                    // Error_005 key, the command and the empty buffer. Whether the call then fails
                    // depends on that string being non-empty.
                    LogResponseError("Error_005", out errstring, command, buffer);
                }
            }
            else if (errorCode == -2)
            {
                // Status -2 is given the same Error_001 text as a missing socket.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (errorCode == -1)
            {
                // For status -1, the Error_007 resource text is used and the socket's last error
                // text is appended directly after it, with no separator, when there is any.
                string lasterror = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lasterror.Length > 0)
                {
                    errstring = errstring + lasterror;
                }
            }
            // One exit rule covers all branches. A parsed reply succeeds only when it has at least
            // two fields and a first field of 0.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// /// HexapodLegsPTVerificationResultGet
        /// /// Return HexapodLegsPTVerification result
        /// </summary>
        /// <param name='PositionerName'>Positioner name</param>
        /// <param name='FileName'>File name</param>
        /// <param name='MinimumPosition'>Minimum positioner position</param>
        /// <param name='MaximumPosition'>Maximum positioner position</param>
        /// <param name='MaximumVelocity'>Maximum positioner velocity</param>
        /// <param name='MaximumAcceleration'>Maximum positioner acceleration</param>
        /// <param name='errstring'>Error string if command was not executed successfully</param>
        /// <returns>Function error return code</returns>
        public int HexapodLegsPTVerificationResultGet(string PositionerName, out string FileName, out double MinimumPosition, out double MaximumPosition, out double MaximumVelocity, out double MaximumAcceleration, out string errstring)
        {
            // C# requires every out parameter to be assigned on every path, so all outputs are set
            // before any check. FileName empty and double.MinValue are what the caller sees for
            // any field that was not parsed, including after the early return.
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
            string functionName = "HexapodLegsPTVerificationResultGet";
            // The placeholders are sent literally after the positioner name, e.g.
            // "HexapodLegsPTVerificationResultGet(P1,char*,double*,double*,double*,double*)". The
            // reply is read as the error code followed by one field per placeholder, in the same
            // order.
            string functionArguments = PositionerName.Trim() + ",char*,double*,double*,double*,double*";
            string command = functionName + "(" + functionArguments;
            command = command + ")";
            string buffer = string.Empty;
            // Only PositionerName is sent as a real argument; the file name comes back in the
            // reply rather than being passed in.
            int errorCode = m_socket.DeviceQuery(command, out buffer);
            if (errorCode == 0)
            {
                if (buffer.Length > 0)
                {
                    buffer = buffer.Trim();
                    int error = 0;
                    string[] strSplit = buffer.Split(new char[] { ',' });
                    // Six fields are needed: the error code plus five outputs. A shorter reply,
                    // including a bare nonzero error code, is returned whole as errstring, and all
                    // outputs keep their initial values.
                    if (strSplit.Length >= 6)
                    {
                        if (int.TryParse(strSplit[0], out error))
                        {
                            if (error != 0)
                            {
                                // When the code is nonzero, none of the outputs is read, even if
                                // the reply carried them.
                                errstring = error.ToString();
                            }
                            else
                            {
                                // FileName is taken as text without any check. Because the reply
                                // is split on every comma, a file name containing a comma would
                                // move each numeric field one place along.
                                FileName = strSplit[1].Trim();
                                double convValueDouble = 0.0;
                                // Each number is parsed with NumberStyles.Any and invariant
                                // culture, so forms such as " -2.25" or "1.5E-3" are accepted and
                                // the decimal separator must be a point. For example, reply
                                // "0,t.trj,-1.5,2.5,10,100" gives FileName "t.trj",
                                // MinimumPosition -1.5, MaximumPosition 2.5, MaximumVelocity 10
                                // and MaximumAcceleration 100.
                                if (double.TryParse(strSplit[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out convValueDouble))
                                {
                                    MinimumPosition = convValueDouble;
                                }
                                else
                                {
                                    // A failed field keeps double.MinValue, but the later fields
                                    // are still parsed and assigned. The method then returns -1
                                    // even though the other outputs are filled.
                                    errstring = command + "() has failed: An Error has occurred during " + strSplit[2].Trim() + " converstion to double type";
                                }
                                if (double.TryParse(strSplit[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out convValueDouble))
                                {
                                    MaximumPosition = convValueDouble;
                                }
                                else
                                {
                                    errstring = command + "() has failed: An Error has occurred during " + strSplit[3].Trim() + " converstion to double type";
                                }
                                if (double.TryParse(strSplit[4].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out convValueDouble))
                                {
                                    MaximumVelocity = convValueDouble;
                                }
                                else
                                {
                                    errstring = command + "() has failed: An Error has occurred during " + strSplit[4].Trim() + " converstion to double type";
                                }
                                // The acceleration is parsed last, so if several fields fail, its
                                // message replaces any earlier one; errstring reports only the
                                // last failing field.
                                if (double.TryParse(strSplit[5].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out convValueDouble))
                                {
                                    MaximumAcceleration = convValueDouble;
                                }
                                else
                                {
                                    errstring = command + "() has failed: An Error has occurred during " + strSplit[5].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            errstring = command + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = buffer;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, command, buffer);
                }
            }
            else if (errorCode == -2)
            {
                // Status -2 takes the Error_001 text, and the outputs stay at their initial
                // values.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (errorCode == -1)
            {
                // For status -1, the socket's last error text is joined to the Error_007 text when
                // it is non-empty.
                string lasterror = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lasterror.Length > 0)
                {
                    errstring = errstring + lasterror;
                }
            }
            // A -1 return does not mean every output is unset. A parse failure in one field still
            // leaves the fields that parsed filled in.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// /// HexapodLegsPTExecution
        /// /// Executes a part of the loaded PT trajectory
        /// </summary>
        /// <param name='GroupName'>Positioner name</param>
        /// <param name='TrajectoryFileName'>Trajectory file name</param>
        /// <param name='ExecutionNumber'>Execution count</param>
        /// <param name='errstring'>Error string if command was not executed successfully</param>
        /// <returns>Function error return code</returns>
        public int HexapodLegsPTExecution(string GroupName, string TrajectoryFileName, int ExecutionNumber, out string errstring)
        {
            // Only errstring is an output here, so it is the sole thing cleared before the socket
            // check.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string functionName = "HexapodLegsPTExecution";
            // ExecutionNumber is formatted with invariant culture, so 3 becomes "3" and -1 becomes
            // "-1" on any machine locale. No range check is made here; any int is passed on, e.g.
            // "HexapodLegsPTExecution(G1,t.trj,3)".
            string functionArguments = GroupName.Trim() + "," + TrajectoryFileName.Trim() + "," + ExecutionNumber.ToString(CultureInfo.InvariantCulture);
            string command = functionName + "(" + functionArguments;
            command = command + ")";
            string buffer = string.Empty;
            // The reply comes back through DeviceQuery's out parameter. This method adds no
            // timeout or retry of its own, so any such handling belongs to the socket layer.
            int errorCode = m_socket.DeviceQuery(command, out buffer);
            if (errorCode == 0)
            {
                if (buffer.Length > 0)
                {
                    buffer = buffer.Trim();
                    int error = 0;
                    string[] strSplit = buffer.Split(new char[] { ',' });
                    // Only the error code matters here. Success needs a code of 0 and at least one
                    // comma in the reply.
                    if (strSplit.Length >= 2)
                    {
                        if (int.TryParse(strSplit[0], out error))
                        {
                            if (error != 0)
                            {
                                // The controller's nonzero code is reported as text, and no output
                                // other than errstring changes.
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            // A non-numeric first field is reported with the command embedded, so
                            // the message shows which group, file and count were sent.
                            errstring = command + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Reached when the reply, after trimming, has no comma at all.
                        errstring = buffer;
                    }
                }
                else
                {
                    // Only an empty reply gets the Error_005 handling.
                    LogResponseError("Error_005", out errstring, command, buffer);
                }
            }
            else if (errorCode == -2)
            {
                // Status -2 maps to Error_001, the same text as a missing socket.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (errorCode == -1)
            {
                // Status -1 uses the socket's own last error text to add detail to Error_007.
                string lasterror = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lasterror.Length > 0)
                {
                    errstring = errstring + lasterror;
                }
            }
            // Status values other than 0, -1 and -2 leave errstring empty, so they return 0 here.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// /// HexapodLegsPTParametersGet
        /// /// Get parameters used by HexapodLegsPTPulseOutput
        /// </summary>
        /// <param name='GroupName'>Positioner name</param>
        /// <param name='FileName'>File name</param>
        /// <param name='CurrentElementNumber'>Current element number</param>
        /// <param name='errstring'>Error string if command was not executed successfully</param>
        /// <returns>Function error return code</returns>
        public int HexapodLegsPTParametersGet(string GroupName, out string FileName, out int CurrentElementNumber, out string errstring)
        {
            // FileName and CurrentElementNumber start at empty and int.MinValue, which is what the
            // caller sees when no element number was read.
            errstring = string.Empty;
            FileName = string.Empty;
            CurrentElementNumber = int.MinValue;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string functionName = "HexapodLegsPTParametersGet";
            // Two placeholders are sent, char* and int*, so the reply is expected as the error
            // code, the file name and the element number.
            string functionArguments = GroupName.Trim() + ",char*,int*";
            string command = functionName + "(" + functionArguments;
            command = command + ")";
            string buffer = string.Empty;
            int errorCode = m_socket.DeviceQuery(command, out buffer);
            if (errorCode == 0)
            {
                if (buffer.Length > 0)
                {
                    buffer = buffer.Trim();
                    int error = 0;
                    string[] strSplit = buffer.Split(new char[] { ',' });
                    // Three fields are required. A two-field reply is not partly read; it is
                    // returned whole as errstring.
                    if (strSplit.Length >= 3)
                    {
                        // The error code uses int.TryParse's default rules, but the element number
                        // below uses NumberStyles.Any with invariant culture, so the two fields
                        // are not parsed the same way.
                        if (int.TryParse(strSplit[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                            else
                            {
                                // FileName is assigned before the element number is parsed, so a
                                // reply whose third field is bad still returns the file name
                                // together with -1.
                                FileName = strSplit[1].Trim();
                                Int32 convValueInt32 = 0;
                                // With NumberStyles.Any, "12" and "12.0" both give 12, because a
                                // decimal point is allowed when the fractional digits are zero,
                                // while "12.5" fails. A reply "0,t.trj,12" gives FileName "t.trj"
                                // and CurrentElementNumber 12.
                                if (Int32.TryParse(strSplit[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out convValueInt32))
                                {
                                    CurrentElementNumber = convValueInt32;
                                }
                                else
                                {
                                    // On failure CurrentElementNumber keeps int.MinValue, and the
                                    // message quotes the rejected field.
                                    errstring = command + "() has failed: An Error has occurred during " + strSplit[2].Trim() + " converstion to Int32 type";
                                }
                            }
                        }
                        else
                        {
                            errstring = command + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with fewer than three fields leaves both outputs at their
                        // initial values.
                        errstring = buffer;
                    }
                }
                else
                {
                    // The empty-reply path does not touch FileName or CurrentElementNumber.
                    LogResponseError("Error_005", out errstring, command, buffer);
                }
            }
            else if (errorCode == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (errorCode == -1)
            {
                // For status -1, errstring becomes Error_007 followed by the socket's last error
                // text, if any.
                string lasterror = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lasterror.Length > 0)
                {
                    errstring = errstring + lasterror;
                }
            }
            // Success requires code 0 and a parsable element number. The file name text itself is
            // never checked.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// /// HexapodLegsPTPulseOutputSet
        /// /// Configure HexapodLegsPT triggering
        /// </summary>
        /// <param name='GroupName'>Positioner name</param>
        /// <param name='StartElement'>First element used for HexapodLegsPT triggering</param>
        /// <param name='EndElement'>Last element used for HexapodLegsPT triggering</param>
        /// <param name='TimeInterval'>Time interval in seconds</param>
        /// <param name='errstring'>Error string if command was not executed successfully</param>
        /// <returns>Function error return code</returns>
        public int HexapodLegsPTPulseOutputSet(string GroupName, int StartElement, int EndElement, double TimeInterval, out string errstring)
        {
            // errstring is the only output, so it is the only value reset before the socket check.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string functionName = "HexapodLegsPTPulseOutputSet";
            // Elements are sent as invariant integers, and TimeInterval uses the m_strPrecision
            // format string with invariant culture, so its decimal separator is a point whatever
            // the locale. For example, StartElement 1 and EndElement 10 give
            // "HexapodLegsPTPulseOutputSet(G1,1,10,...)" with the formatted interval last. No
            // local check ties StartElement to EndElement or requires a positive interval.
            string functionArguments = GroupName.Trim() + "," + StartElement.ToString(CultureInfo.InvariantCulture) + "," + EndElement.ToString(CultureInfo.InvariantCulture) + "," + TimeInterval.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            string command = functionName + "(" + functionArguments;
            command = command + ")";
            string buffer = string.Empty;
            // The controller applies the settings. This method only reports its error code and
            // does not read the values back; use HexapodLegsPTPulseOutputGet for that.
            int errorCode = m_socket.DeviceQuery(command, out buffer);
            if (errorCode == 0)
            {
                if (buffer.Length > 0)
                {
                    buffer = buffer.Trim();
                    int error = 0;
                    string[] strSplit = buffer.Split(new char[] { ',' });
                    // Only the error code is examined, and at least one comma is required in the
                    // reply.
                    if (strSplit.Length >= 2)
                    {
                        if (int.TryParse(strSplit[0], out error))
                        {
                            if (error != 0)
                            {
                                // A nonzero code becomes errstring, and -1 is returned.
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            // A first field that is not an integer is reported with the full
                            // command, including the formatted interval.
                            errstring = command + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A one-field reply is passed through as errstring.
                        errstring = buffer;
                    }
                }
                else
                {
                    // An empty reply goes through LogResponseError's out parameter.
                    LogResponseError("Error_005", out errstring, command, buffer);
                }
            }
            else if (errorCode == -2)
            {
                // Status -2 shares Error_001 with the missing-socket case.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (errorCode == -1)
            {
                // Status -1 uses Error_007 plus the socket's last error text when there is any.
                string lasterror = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lasterror.Length > 0)
                {
                    errstring = errstring + lasterror;
                }
            }
            // Any other DeviceQuery status leaves errstring empty and returns 0.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// /// HexapodLegsPTPulseOutputGet
        /// /// Get the HexapodLegsPT configuration for triggering
        /// </summary>
        /// <param name='GroupName'>Positioner name</param>
        /// <param name='StartElement'>First element used for HexapodLegsPT triggering</param>
        /// <param name='EndElement'>Last element used for HexapodLegsPT triggering</param>
        /// <param name='TimeInterval'>Time interval in seconds</param>
        /// <param name='errstring'>Error string if command was not executed successfully</param>
        /// <returns>Function error return code</returns>
        public int HexapodLegsPTPulseOutputGet(string GroupName, out int StartElement, out int EndElement, out double TimeInterval, out string errstring)
        {
            // All three outputs get sentinels: int.MinValue for both elements and double.MinValue
            // for the interval, meaning not read.
            errstring = string.Empty;
            StartElement = int.MinValue;
            EndElement = int.MinValue;
            TimeInterval = double.MinValue;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string functionName = "HexapodLegsPTPulseOutputGet";
            // The three placeholders, int*, int* and double*, set the reply layout: error code,
            // start element, end element, time interval.
            string functionArguments = GroupName.Trim() + ",int*,int*,double*";
            string command = functionName + "(" + functionArguments;
            command = command + ")";
            string buffer = string.Empty;
            int errorCode = m_socket.DeviceQuery(command, out buffer);
            if (errorCode == 0)
            {
                if (buffer.Length > 0)
                {
                    buffer = buffer.Trim();
                    int error = 0;
                    string[] strSplit = buffer.Split(new char[] { ',' });
                    // Four fields are needed. Anything shorter is returned whole as errstring, and
                    // the sentinels stay.
                    if (strSplit.Length >= 4)
                    {
                        if (int.TryParse(strSplit[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                            else
                            {
                                // One Int32 temporary is reused for both element fields. It needs
                                // no reset between them, because each output is assigned only
                                // inside its own successful TryParse branch.
                                Int32 convValueInt32 = 0;
                                // A reply "0,1,10,0.01" gives StartElement 1, EndElement 10 and
                                // TimeInterval 0.01. The integer fields accept "10.0" but not
                                // "10.5".
                                if (Int32.TryParse(strSplit[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out convValueInt32))
                                {
                                    StartElement = convValueInt32;
                                }
                                else
                                {
                                    // A bad start field does not stop the end field and the
                                    // interval from being parsed and assigned.
                                    errstring = command + "() has failed: An Error has occurred during " + strSplit[1].Trim() + " converstion to Int32 type";
                                }
                                if (Int32.TryParse(strSplit[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out convValueInt32))
                                {
                                    EndElement = convValueInt32;
                                }
                                else
                                {
                                    // If both element fields fail, this message replaces the one
                                    // for the start field.
                                    errstring = command + "() has failed: An Error has occurred during " + strSplit[2].Trim() + " converstion to Int32 type";
                                }
                                double convValueDouble = 0.0;
                                // The interval is read with invariant culture, as it was written
                                // by the matching set method, so a decimal point is expected.
                                if (double.TryParse(strSplit[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out convValueDouble))
                                {
                                    TimeInterval = convValueDouble;
                                }
                                else
                                {
                                    // The interval is checked last, so its failure message wins
                                    // over any earlier one, while the parsed element outputs
                                    // remain set.
                                    errstring = command + "() has failed: An Error has occurred during " + strSplit[3].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            errstring = command + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with fewer than four fields is returned as errstring, with no
                        // partial parse.
                        errstring = buffer;
                    }
                }
                else
                {
                    // LogResponseError sets errstring for an empty reply.
                    LogResponseError("Error_005", out errstring, command, buffer);
                }
            }
            else if (errorCode == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (errorCode == -1)
            {
                // For status -1, the socket's last error text is appended to Error_007 when
                // present.
                string lasterror = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lasterror.Length > 0)
                {
                    errstring = errstring + lasterror;
                }
            }
            // A -1 return can come with some outputs filled, so callers should read the outputs
            // only when the method returns 0.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Save the HexapodLegsPT results
        /// </summary>
        /// <param name="GroupName">Positioner group name</param>
        /// <param name="errstring">returned error message string.</param>
        /// <returns>0 if success or -1 if fail.</returns>
        public int HexapodLegsPTSave(string GroupName, out string errstring)
        {
            // Only errstring is an output, so it is the only value cleared here.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string functionName = "HexapodLegsPTSave";
            // Only the trimmed group name is sent, e.g. "HexapodLegsPTSave(G1)". This method
            // neither receives nor writes any result data itself.
            string functionArguments = GroupName.Trim();
            string command = functionName + "(" + functionArguments;
            command = command + ")";
            string buffer = string.Empty;
            // Any results are kept by the controller. The caller learns only the error code from
            // the reply.
            int errorCode = m_socket.DeviceQuery(command, out buffer);
            if (errorCode == 0)
            {
                if (buffer.Length > 0)
                {
                    buffer = buffer.Trim();
                    int error = 0;
                    string[] strSplit = buffer.Split(new char[] { ',' });
                    // At least two fields are required even though only the code is read.
                    if (strSplit.Length >= 2)
                    {
                        if (int.TryParse(strSplit[0], out error))
                        {
                            if (error != 0)
                            {
                                // A nonzero code is returned as its decimal text.
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            // A non-numeric first field produces a message embedding the command
                            // text.
                            errstring = command + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply without a comma is passed through as errstring.
                        errstring = buffer;
                    }
                }
                else
                {
                    // An empty reply is handled by LogResponseError.
                    LogResponseError("Error_005", out errstring, command, buffer);
                }
            }
            else if (errorCode == -2)
            {
                // Status -2 uses the Error_001 text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (errorCode == -1)
            {
                // For status -1, Error_007 is extended with the socket's last error text.
                string lasterror = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lasterror.Length > 0)
                {
                    errstring = errstring + lasterror;
                }
            }
            // As elsewhere, a non-empty errstring means -1 and an empty one means 0.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// /// HexapodLegsPTLoadToMemory
        /// /// Uploads point by point a part of the loaded PT trajectory file to the memory
        /// </summary>
        /// <param name='GroupName'>Positioner name</param>
        /// <param name='TrajectoryPart'>Trajectory part</param>
        /// <param name='errstring'>Error string if command was not executed successfully</param>
        /// <returns>Function error return code</returns>
        public int HexapodLegsPTLoadToMemory(string GroupName, string TrajectoryPart, out string errstring)
        {
            // Only errstring is an output, so it is cleared before the socket check.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string functionName = "HexapodLegsPTLoadToMemory";
            // TrajectoryPart is trimmed and appended as is, so only its outer whitespace is
            // removed. Any commas or other separators inside it reach the controller unchanged as
            // part of the argument list, e.g. "HexapodLegsPTLoadToMemory(G1,<part>)".
            string functionArguments = GroupName.Trim() + "," + TrajectoryPart.Trim();
            string command = functionName + "(" + functionArguments;
            command = command + ")";
            string buffer = string.Empty;
            // The whole trajectory part travels in one command string. This method does no
            // chunking, so the caller decides how much to send in each call.
            int errorCode = m_socket.DeviceQuery(command, out buffer);
            if (errorCode == 0)
            {
                if (buffer.Length > 0)
                {
                    buffer = buffer.Trim();
                    int error = 0;
                    string[] strSplit = buffer.Split(new char[] { ',' });
                    // The reply is judged only by its first field, and at least two fields are
                    // required.
                    if (strSplit.Length >= 2)
                    {
                        if (int.TryParse(strSplit[0], out error))
                        {
                            if (error != 0)
                            {
                                // A nonzero code from the controller is returned as text, with -1.
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            // A non-numeric first field is reported with the command embedded, and
                            // that includes the full trajectory part.
                            errstring = command + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with no comma becomes errstring as it stands.
                        errstring = buffer;
                    }
                }
                else
                {
                    // An empty reply goes to LogResponseError.
                    LogResponseError("Error_005", out errstring, command, buffer);
                }
            }
            else if (errorCode == -2)
            {
                // Status -2 shares the Error_001 text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (errorCode == -1)
            {
                // Status -1 uses Error_007 plus the socket's last error text, if any.
                string lasterror = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lasterror.Length > 0)
                {
                    errstring = errstring + lasterror;
                }
            }
            // Success means the controller accepted this part; earlier parts are not tracked here.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }

        #endregion HexapodLegsPT

        #region TZPT

        /// <summary>
        /// /// TZPTVerificationResultGet
        /// /// Return TZPTVerification result
        /// </summary>
        /// <param name='PositionerName'>Positioner name</param>
        /// <param name='FileName'>File name</param>
        /// <param name='MinimumPosition'>Minimum positioner position</param>
        /// <param name='MaximumPosition'>Maximum positioner position</param>
        /// <param name='MaximumVelocity'>Maximum positioner velocity</param>
        /// <param name='MaximumAcceleration'>Maximum positioner acceleration</param>
        /// <param name='errstring'>Error string if command was not executed successfully</param>
        /// <returns>Function error return code</returns>
        public int TZPTVerificationResultGet(string PositionerName, out string FileName, out double MinimumPosition, out double MaximumPosition, out double MaximumVelocity, out double MaximumAcceleration, out string errstring)
        {
            // This method mirrors HexapodLegsPTVerificationResultGet except for the command name.
            // Outputs start at empty and double.MinValue so unparsed fields are recognisable.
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
            string functionName = "TZPTVerificationResultGet";
            // The same five placeholders are sent after the positioner name, and the reply is read
            // as the code followed by the file name and four numbers in that order.
            string functionArguments = PositionerName.Trim() + ",char*,double*,double*,double*,double*";
            string command = functionName + "(" + functionArguments;
            command = command + ")";
            string buffer = string.Empty;
            int errorCode = m_socket.DeviceQuery(command, out buffer);
            if (errorCode == 0)
            {
                if (buffer.Length > 0)
                {
                    buffer = buffer.Trim();
                    int error = 0;
                    string[] strSplit = buffer.Split(new char[] { ',' });
                    // A reply with fewer than six fields is returned whole, and all outputs keep
                    // their initial values.
                    if (strSplit.Length >= 6)
                    {
                        if (int.TryParse(strSplit[0], out error))
                        {
                            if (error != 0)
                            {
                                // With a nonzero code, no output field is read.
                                errstring = error.ToString();
                            }
                            else
                            {
                                // The file name is taken as received. A comma inside it would move
                                // each following value one field along.
                                FileName = strSplit[1].Trim();
                                double convValueDouble = 0.0;
                                // Invariant culture with NumberStyles.Any means a reply
                                // "0,t.trj,-0.5,0.5,4,40" yields MinimumPosition -0.5,
                                // MaximumPosition 0.5, MaximumVelocity 4 and MaximumAcceleration
                                // 40.
                                if (double.TryParse(strSplit[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out convValueDouble))
                                {
                                    MinimumPosition = convValueDouble;
                                }
                                else
                                {
                                    // A failed field keeps double.MinValue, while the fields after
                                    // it are still parsed.
                                    errstring = command + "() has failed: An Error has occurred during " + strSplit[2].Trim() + " converstion to double type";
                                }
                                if (double.TryParse(strSplit[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out convValueDouble))
                                {
                                    MaximumPosition = convValueDouble;
                                }
                                else
                                {
                                    errstring = command + "() has failed: An Error has occurred during " + strSplit[3].Trim() + " converstion to double type";
                                }
                                if (double.TryParse(strSplit[4].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out convValueDouble))
                                {
                                    MaximumVelocity = convValueDouble;
                                }
                                else
                                {
                                    errstring = command + "() has failed: An Error has occurred during " + strSplit[4].Trim() + " converstion to double type";
                                }
                                if (double.TryParse(strSplit[5].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out convValueDouble))
                                {
                                    MaximumAcceleration = convValueDouble;
                                }
                                else
                                {
                                    // When several numbers fail, the acceleration message is kept,
                                    // because it is written last.
                                    errstring = command + "() has failed: An Error has occurred during " + strSplit[5].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            errstring = command + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A short reply is passed through as errstring.
                        errstring = buffer;
                    }
                }
                else
                {
                    // An empty reply is delegated to LogResponseError.
                    LogResponseError("Error_005", out errstring, command, buffer);
                }
            }
            else if (errorCode == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (errorCode == -1)
            {
                // For status -1, Error_007 gets the socket's last error text appended.
                string lasterror = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lasterror.Length > 0)
                {
                    errstring = errstring + lasterror;
                }
            }
            // A -1 return may come with some outputs filled from the fields that did parse.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// /// TZPTExecution
        /// /// Executes a part of the loaded PT trajectory
        /// </summary>
        /// <param name='GroupName'>Positioner name</param>
        /// <param name='TrajectoryFileName'>Trajectory file name</param>
        /// <param name='ExecutionNumber'>Execution count</param>
        /// <param name='errstring'>Error string if command was not executed successfully</param>
        /// <returns>Function error return code</returns>
        public int TZPTExecution(string GroupName, string TrajectoryFileName, int ExecutionNumber, out string errstring)
        {
            // Only errstring is an output, so it is cleared here.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string functionName = "TZPTExecution";
            // The execution count is written with invariant culture and not range-checked, e.g.
            // "TZPTExecution(G1,t.trj,2)". The controller decides whether the value is acceptable.
            string functionArguments = GroupName.Trim() + "," + TrajectoryFileName.Trim() + "," + ExecutionNumber.ToString(CultureInfo.InvariantCulture);
            string command = functionName + "(" + functionArguments;
            command = command + ")";
            string buffer = string.Empty;
            // No local state changes here. The outcome is known only from the reply code.
            int errorCode = m_socket.DeviceQuery(command, out buffer);
            if (errorCode == 0)
            {
                if (buffer.Length > 0)
                {
                    buffer = buffer.Trim();
                    int error = 0;
                    string[] strSplit = buffer.Split(new char[] { ',' });
                    // Only the first field is used, and at least two fields are required.
                    if (strSplit.Length >= 2)
                    {
                        if (int.TryParse(strSplit[0], out error))
                        {
                            if (error != 0)
                            {
                                // A nonzero code becomes the error text.
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            // A non-numeric code yields a message that embeds the command.
                            errstring = command + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A one-field reply is returned as errstring.
                        errstring = buffer;
                    }
                }
                else
                {
                    // LogResponseError handles an empty reply.
                    LogResponseError("Error_005", out errstring, command, buffer);
                }
            }
            else if (errorCode == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (errorCode == -1)
            {
                // For status -1, the socket's last error text extends the Error_007 message.
                string lasterror = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lasterror.Length > 0)
                {
                    errstring = errstring + lasterror;
                }
            }
            // Statuses other than 0, -1 and -2 fall through with an empty errstring and return 0.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// /// TZPTParametersGet
        /// /// Get parameters used by TZPTPulseOutput
        /// </summary>
        /// <param name='GroupName'>Positioner name</param>
        /// <param name='FileName'>File name</param>
        /// <param name='CurrentElementNumber'>Current element number</param>
        /// <param name='errstring'>Error string if command was not executed successfully</param>
        /// <returns>Function error return code</returns>
        public int TZPTParametersGet(string GroupName, out string FileName, out int CurrentElementNumber, out string errstring)
        {
            // The outputs start at empty and int.MinValue, marking them as not read.
            errstring = string.Empty;
            FileName = string.Empty;
            CurrentElementNumber = int.MinValue;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string functionName = "TZPTParametersGet";
            // Placeholders char* and int* make the reply layout code, file name, element number.
            string functionArguments = GroupName.Trim() + ",char*,int*";
            string command = functionName + "(" + functionArguments;
            command = command + ")";
            string buffer = string.Empty;
            int errorCode = m_socket.DeviceQuery(command, out buffer);
            if (errorCode == 0)
            {
                if (buffer.Length > 0)
                {
                    buffer = buffer.Trim();
                    int error = 0;
                    string[] strSplit = buffer.Split(new char[] { ',' });
                    // Three fields are needed. A shorter reply goes back whole as errstring.
                    if (strSplit.Length >= 3)
                    {
                        if (int.TryParse(strSplit[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                            else
                            {
                                // The file name is stored before the element number is checked, so
                                // it survives a bad third field.
                                FileName = strSplit[1].Trim();
                                Int32 convValueInt32 = 0;
                                // "7" and "7.0" both parse to 7 under NumberStyles.Any, while
                                // "7.5" fails and leaves int.MinValue. A reply "0,t.trj,7" gives
                                // CurrentElementNumber 7.
                                if (Int32.TryParse(strSplit[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out convValueInt32))
                                {
                                    CurrentElementNumber = convValueInt32;
                                }
                                else
                                {
                                    // The message quotes the rejected text, and the method returns
                                    // -1 with FileName already set.
                                    errstring = command + "() has failed: An Error has occurred during " + strSplit[2].Trim() + " converstion to Int32 type";
                                }
                            }
                        }
                        else
                        {
                            errstring = command + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Short replies are returned verbatim.
                        errstring = buffer;
                    }
                }
                else
                {
                    // An empty reply is handled by LogResponseError.
                    LogResponseError("Error_005", out errstring, command, buffer);
                }
            }
            else if (errorCode == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (errorCode == -1)
            {
                // For status -1, Error_007 is followed by the socket's last error text, if any.
                string lasterror = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lasterror.Length > 0)
                {
                    errstring = errstring + lasterror;
                }
            }
            // Success needs code 0 and a parsed element number.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// /// TZPTPulseOutputSet
        /// /// Configure TZPT triggering
        /// </summary>
        /// <param name='GroupName'>Positioner name</param>
        /// <param name='StartElement'>First element used for TZPT triggering</param>
        /// <param name='EndElement'>Last element used for TZPT triggering</param>
        /// <param name='TimeInterval'>Time interval in seconds</param>
        /// <param name='errstring'>Error string if command was not executed successfully</param>
        /// <returns>Function error return code</returns>
        public int TZPTPulseOutputSet(string GroupName, int StartElement, int EndElement, double TimeInterval, out string errstring)
        {
            // Only errstring is an output, so it is cleared before the socket check.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string functionName = "TZPTPulseOutputSet";
            // Elements go out as invariant integers and TimeInterval through m_strPrecision with
            // invariant culture, so the decimal separator is a point. No local check orders
            // StartElement against EndElement or limits the interval.
            string functionArguments = GroupName.Trim() + "," + StartElement.ToString(CultureInfo.InvariantCulture) + "," + EndElement.ToString(CultureInfo.InvariantCulture) + "," + TimeInterval.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            string command = functionName + "(" + functionArguments;
            command = command + ")";
            string buffer = string.Empty;
            // The settings are only sent here. Reading them back is the job of TZPTPulseOutputGet.
            int errorCode = m_socket.DeviceQuery(command, out buffer);
            if (errorCode == 0)
            {
                if (buffer.Length > 0)
                {
                    buffer = buffer.Trim();
                    int error = 0;
                    string[] strSplit = buffer.Split(new char[] { ',' });
                    // At least two fields are required, and only the first is parsed.
                    if (strSplit.Length >= 2)
                    {
                        if (int.TryParse(strSplit[0], out error))
                        {
                            if (error != 0)
                            {
                                // A nonzero code is returned as text, with -1.
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            // A non-numeric code gives a message that embeds the command,
                            // including the formatted interval.
                            errstring = command + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply without a comma is passed through.
                        errstring = buffer;
                    }
                }
                else
                {
                    // An empty reply is handled by LogResponseError.
                    LogResponseError("Error_005", out errstring, command, buffer);
                }
            }
            else if (errorCode == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (errorCode == -1)
            {
                // Status -1 adds the socket's last error text to Error_007.
                string lasterror = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lasterror.Length > 0)
                {
                    errstring = errstring + lasterror;
                }
            }
            // An empty errstring at this point, from any branch, means success.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// /// TZPTPulseOutputGet
        /// /// Get the TZPT configuration for triggering
        /// </summary>
        /// <param name='GroupName'>Positioner name</param>
        /// <param name='StartElement'>First element used for TZPT triggering</param>
        /// <param name='EndElement'>Last element used for TZPT triggering</param>
        /// <param name='TimeInterval'>Time interval in seconds</param>
        /// <param name='errstring'>Error string if command was not executed successfully</param>
        /// <returns>Function error return code</returns>
        public int TZPTPulseOutputGet(string GroupName, out int StartElement, out int EndElement, out double TimeInterval, out string errstring)
        {
            // The three outputs start at int.MinValue and double.MinValue, so a value left there
            // was not read.
            errstring = string.Empty;
            StartElement = int.MinValue;
            EndElement = int.MinValue;
            TimeInterval = double.MinValue;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string functionName = "TZPTPulseOutputGet";
            // The placeholders int*, int* and double* fix the reply order: code, start element,
            // end element, interval.
            string functionArguments = GroupName.Trim() + ",int*,int*,double*";
            string command = functionName + "(" + functionArguments;
            command = command + ")";
            string buffer = string.Empty;
            int errorCode = m_socket.DeviceQuery(command, out buffer);
            if (errorCode == 0)
            {
                if (buffer.Length > 0)
                {
                    buffer = buffer.Trim();
                    int error = 0;
                    string[] strSplit = buffer.Split(new char[] { ',' });
                    // Four fields are required. Fewer are returned whole, and the outputs stay
                    // unset.
                    if (strSplit.Length >= 4)
                    {
                        if (int.TryParse(strSplit[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                            else
                            {
                                // The integer temporary is shared by both element fields, but each
                                // output is written only inside its own successful parse branch.
                                Int32 convValueInt32 = 0;
                                // A reply "0,5,50,0.02" gives StartElement 5, EndElement 50 and
                                // TimeInterval 0.02.
                                if (Int32.TryParse(strSplit[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out convValueInt32))
                                {
                                    StartElement = convValueInt32;
                                }
                                else
                                {
                                    // A bad start field leaves int.MinValue there, while parsing
                                    // continues with the end field and the interval.
                                    errstring = command + "() has failed: An Error has occurred during " + strSplit[1].Trim() + " converstion to Int32 type";
                                }
                                if (Int32.TryParse(strSplit[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out convValueInt32))
                                {
                                    EndElement = convValueInt32;
                                }
                                else
                                {
                                    errstring = command + "() has failed: An Error has occurred during " + strSplit[2].Trim() + " converstion to Int32 type";
                                }
                                double convValueDouble = 0.0;
                                // The interval must use a decimal point, because invariant culture
                                // is used.
                                if (double.TryParse(strSplit[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out convValueDouble))
                                {
                                    TimeInterval = convValueDouble;
                                }
                                else
                                {
                                    // Parsed last, a bad interval's message replaces any earlier
                                    // parse message.
                                    errstring = command + "() has failed: An Error has occurred during " + strSplit[3].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            errstring = command + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A short reply is passed through as errstring.
                        errstring = buffer;
                    }
                }
                else
                {
                    // An empty reply goes to LogResponseError.
                    LogResponseError("Error_005", out errstring, command, buffer);
                }
            }
            else if (errorCode == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (errorCode == -1)
            {
                // For status -1, the socket's last error text follows the Error_007 text.
                string lasterror = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lasterror.Length > 0)
                {
                    errstring = errstring + lasterror;
                }
            }
            // Outputs may be partly filled on a -1 return, so trust them only on 0.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// /// TZPTLoadToMemory
        /// /// Uploads point by point a part of the loaded PT trajectory file to the memory
        /// </summary>
        /// <param name='GroupName'>Positioner name</param>
        /// <param name='TrajectoryPart'>Trajectory part</param>
        /// <param name='errstring'>Error string if command was not executed successfully</param>
        /// <returns>Function error return code</returns>
        public int TZPTLoadToMemory(string GroupName, string TrajectoryPart, out string errstring)
        {
            // Only errstring is an output, so it is cleared here.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string functionName = "TZPTLoadToMemory";
            // TrajectoryPart loses only its outer whitespace. Its inner text, commas included,
            // goes into the argument list unchanged, e.g. "TZPTLoadToMemory(G1,<part>)".
            string functionArguments = GroupName.Trim() + "," + TrajectoryPart.Trim();
            string command = functionName + "(" + functionArguments;
            command = command + ")";
            string buffer = string.Empty;
            // Each call sends one part in one command, and the method keeps no count of the parts
            // already sent.
            int errorCode = m_socket.DeviceQuery(command, out buffer);
            if (errorCode == 0)
            {
                if (buffer.Length > 0)
                {
                    buffer = buffer.Trim();
                    int error = 0;
                    string[] strSplit = buffer.Split(new char[] { ',' });
                    // Only the first field is checked, and at least two fields are required.
                    if (strSplit.Length >= 2)
                    {
                        if (int.TryParse(strSplit[0], out error))
                        {
                            if (error != 0)
                            {
                                // A nonzero code is returned as text.
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            // The failure message embeds the whole command, trajectory part
                            // included.
                            errstring = command + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A one-field reply becomes errstring.
                        errstring = buffer;
                    }
                }
                else
                {
                    // An empty reply is delegated to LogResponseError.
                    LogResponseError("Error_005", out errstring, command, buffer);
                }
            }
            else if (errorCode == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (errorCode == -1)
            {
                // For status -1, Error_007 gets the socket's last error text appended.
                string lasterror = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lasterror.Length > 0)
                {
                    errstring = errstring + lasterror;
                }
            }
            // Success means only that this part's reply carried code 0.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// /// TZPTResetInMemory
        /// /// Erase the configuration of the previously uploaded PT trajectory file
        /// </summary>
        /// <param name='GroupName'>Positioner group name</param>
        /// <param name='errstring'>Error string if command was not executed successfully</param>
        /// <returns>Function error return code</returns>
        public int TZPTResetInMemory(string GroupName, out string errstring)
        {
            // Only errstring is an output, so it is cleared before the socket check.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string functionName = "TZPTResetInMemory";
            // Only the trimmed group name is sent, e.g. "TZPTResetInMemory(G1)". No local record
            // of loaded parts exists to be cleared alongside the controller's.
            string functionArguments = GroupName.Trim();
            string command = functionName + "(" + functionArguments;
            command = command + ")";
            string buffer = string.Empty;
            // The reset happens on the controller, and this method reports only its reply code.
            int errorCode = m_socket.DeviceQuery(command, out buffer);
            if (errorCode == 0)
            {
                if (buffer.Length > 0)
                {
                    buffer = buffer.Trim();
                    int error = 0;
                    string[] strSplit = buffer.Split(new char[] { ',' });
                    // At least two reply fields are required, and only the first is parsed.
                    if (strSplit.Length >= 2)
                    {
                        if (int.TryParse(strSplit[0], out error))
                        {
                            if (error != 0)
                            {
                                // A nonzero code is passed back as text.
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            // A non-numeric code gives a message embedding the command.
                            errstring = command + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with no comma is returned verbatim.
                        errstring = buffer;
                    }
                }
                else
                {
                    // An empty reply is handled by LogResponseError.
                    LogResponseError("Error_005", out errstring, command, buffer);
                }
            }
            else if (errorCode == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (errorCode == -1)
            {
                // For status -1, the socket's last error text extends Error_007.
                string lasterror = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lasterror.Length > 0)
                {
                    errstring = errstring + lasterror;
                }
            }
            // A non-empty errstring here means -1, and an empty one means 0.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// /// XYPTResetInMemory
        /// /// Erase the configuration of the previously uploaded PT trajectory file
        /// </summary>
        /// <param name='GroupName'>Positioner group name</param>
        /// <param name='errstring'>Error string if command was not executed successfully</param>
        /// <returns>Function error return code</returns>
        public int XYPTResetInMemory(string GroupName, out string errstring)
        {
            // The command sent is XYPTResetInMemory, though the method sits in the TZPT region;
            // only errstring is cleared as output.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string functionName = "XYPTResetInMemory";
            // The trimmed group name is the only argument, e.g. "XYPTResetInMemory(G1)".
            string functionArguments = GroupName.Trim();
            string command = functionName + "(" + functionArguments;
            command = command + ")";
            string buffer = string.Empty;
            // As with the TZPT reset, only the controller's reply code is reported back.
            int errorCode = m_socket.DeviceQuery(command, out buffer);
            if (errorCode == 0)
            {
                if (buffer.Length > 0)
                {
                    buffer = buffer.Trim();
                    int error = 0;
                    string[] strSplit = buffer.Split(new char[] { ',' });
                    // At least two fields are required, and only the code is read.
                    if (strSplit.Length >= 2)
                    {
                        if (int.TryParse(strSplit[0], out error))
                        {
                            if (error != 0)
                            {
                                // A nonzero code is returned as its decimal text.
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            // A non-numeric code produces a message naming the command.
                            errstring = command + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply without a comma is passed through as errstring.
                        errstring = buffer;
                    }
                }
                else
                {
                    // An empty reply goes to LogResponseError.
                    LogResponseError("Error_005", out errstring, command, buffer);
                }
            }
            else if (errorCode == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (errorCode == -1)
            {
                // For status -1, Error_007 gains the socket's last error text, if any.
                string lasterror = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lasterror.Length > 0)
                {
                    errstring = errstring + lasterror;
                }
            }
            // Any other DeviceQuery status returns 0 with errstring empty.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// /// TZPTVerification
        /// /// Checks the position and velocity range of the trajectory within the limits
        /// </summary>
        /// <param name='GroupName'>Positioner name</param>
        /// <param name='TrajectoryFileName'>Trajectory file name</param>
        /// <param name='errstring'>Error string if command was not executed successfully</param>
        /// <returns>Function error return code</returns>
        public int TZPTVerification(string GroupName, string TrajectoryFileName, out string errstring)
        {
            // Only errstring is an output, so it is cleared here.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string functionName = "TZPTVerification";
            // The trimmed group and file names are joined into "TZPTVerification(G1,t.trj)". The
            // method reads no results; per the summaries, those come from
            // TZPTVerificationResultGet.
            string functionArguments = GroupName.Trim() + "," + TrajectoryFileName.Trim();
            string command = functionName + "(" + functionArguments;
            command = command + ")";
            string buffer = string.Empty;
            // Nothing is stored locally from this call, so the two calls share only the
            // controller's state.
            int errorCode = m_socket.DeviceQuery(command, out buffer);
            if (errorCode == 0)
            {
                if (buffer.Length > 0)
                {
                    buffer = buffer.Trim();
                    int error = 0;
                    string[] strSplit = buffer.Split(new char[] { ',' });
                    // At least two fields are required, and only the code is examined.
                    if (strSplit.Length >= 2)
                    {
                        if (int.TryParse(strSplit[0], out error))
                        {
                            if (error != 0)
                            {
                                // A nonzero code means the controller rejected the verification,
                                // and its number is returned as text.
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            // A non-numeric code yields a message embedding the command.
                            errstring = command + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A one-field reply is returned as errstring.
                        errstring = buffer;
                    }
                }
                else
                {
                    // An empty reply is handled by LogResponseError.
                    LogResponseError("Error_005", out errstring, command, buffer);
                }
            }
            else if (errorCode == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (errorCode == -1)
            {
                // For status -1, the socket's last error text is joined to Error_007.
                string lasterror = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lasterror.Length > 0)
                {
                    errstring = errstring + lasterror;
                }
            }
            // Success requires two or more reply fields and a leading 0.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }
        #endregion TZPT
    }
}
