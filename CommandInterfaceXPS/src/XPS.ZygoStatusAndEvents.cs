/*
 * Wraps controller gateway commands for the Zygo interferometer board and for event and action
 * triggering, one public method per command, each sending a single text command through m_socket
 * and turning the reply into output values plus an error string. Every method follows the same
 * path: it exits with the Error_001 resource text when m_socket is null, then builds a
 * "Name(arg,arg,...)" string with integers in invariant culture and strings trimmed, sends it with
 * DeviceQuery, and splits the trimmed reply on commas. A reply whose first field parses as 0
 * counts as success and may carry a value in the following fields, while a non-zero first field
 * becomes the error string as its decimal text. Apart from the early null-socket exit, the result
 * is decided once at the end: 0 when errstring is empty, -1 otherwise. The methods share only the
 * m_socket and m_resManager members and the LogResponseError helper, and the code itself imposes
 * no order between calls.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Globalization;
using System.Resources;
using Pelrevan.Communication;

namespace CommandInterfaceXPS
{
    public partial class XPS
    {
        #region XPS Gateway Commands
        /// <summary>
        /// Zygo interferometers P2 start sequence.
        /// </summary>
        /// <param name="Kv">Axis velocity proportional gain (1000-20000).</param>
        /// <param name="Kp">Axis position proportional gain (1000-20000).</param>
        /// <param name="ReverseDirectionSenseChannel1">equal to 1 if direction sense is reversed, 0 otherwise (Channel 1).</param>
        /// <param name="ReverseDirectionSenseChannel2">equal to 1 if direction sense is reversed, 0 otherwise (Channel 2).</param>
        /// <param name="DataAgeAdjust">Delay between Zygo position capture and processing in 10 us unit (0 to 2000).</param>
        /// <param name="errstring">Error string.</param>
        public int ZygoStartBoardP2(int Kv, int Kp, bool ReverseDirectionSenseChannel1, bool ReverseDirectionSenseChannel2, int DataAgeAdjust, out string errstring)
        {
            // Starts empty because the final test treats any non-empty errstring as failure; each
            // failing branch below writes into it, and success paths leave it untouched.
            errstring = string.Empty;
            // Without a connection there is nothing to query, so the localized Error_001 text is
            // returned at once, before any command text is built or any argument is read.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCommand = "ZygoStartBoardP2";
            // Integers are formatted in invariant culture so the text carries no culture-specific
            // digits or signs, and the two flags become 1 or 0 through Convert.ToInt32. For
            // Kv=5000, Kp=8000, channel 1 reversed, channel 2 not and DataAgeAdjust=100 the
            // argument list is "5000,8000,1,0,100". The ranges in the summary are not checked
            // here; the values go out exactly as formatted.
            string sParameters = Kv.ToString(CultureInfo.InvariantCulture) + "," +
                                 Kp.ToString(CultureInfo.InvariantCulture) + "," +
                                 Convert.ToInt32(ReverseDirectionSenseChannel1).ToString() + "," +
                                 Convert.ToInt32(ReverseDirectionSenseChannel2).ToString() + "," +
                                 DataAgeAdjust.ToString(CultureInfo.InvariantCulture);
            // With the example arguments above the full command reads
            // ZygoStartBoardP2(5000,8000,1,0,100); the closing parenthesis is appended on the next
            // line, the same way as in every other method here.
            string sCommand2 = sCommand + "(" + sParameters;
            sCommand2 += ")";
            string sResponse = string.Empty;

            // DeviceQuery sends the text and fills sResponse. A return of 0 means a reply came
            // back and is parsed below; -2 maps to the same Error_001 text used for a null socket,
            // so callers cannot tell those two cases apart; -1 builds the Error_007 text plus the
            // socket's last error.
            int ret = m_socket.DeviceQuery(sCommand2, out sResponse);
            if (ret == 0)
            {
                // An empty reply is handed to LogResponseError with the Error_005 key, which fills
                // errstring through its out parameter, so the call ends as a failure.
                if (sResponse.Length > 0)
                {
                    // Trimming before the split keeps leading and trailing whitespace out of the
                    // first and last fields, so the status code can parse as an integer.
                    sResponse = sResponse.Trim();
                    int error = 0;
                    // The reply is split on every comma; field 0 is the controller's status code
                    // and any later fields carry results.
                    string[] args = sResponse.Split(',');

                    // At least two fields are required even though this command returns no value.
                    // A reply with a single field, such as a bare "0", falls to the else branch,
                    // is copied whole into errstring and makes the call return -1.
                    if (args.Length >= 2)
                    {
                        // The status field is parsed with the default integer rules of
                        // int.TryParse, so surrounding spaces and a leading sign are accepted.
                        if (int.TryParse(args[0], out error))
                        {
                            if (error != 0)
                            {
                                // A non-zero code is stored as its decimal text; a reply "-17,x"
                                // leaves errstring as "-17", so callers receive a number, not a
                                // message.
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            // A status field that is not an integer yields a composed message
                            // naming the command text and the unparsed field.
                            errstring = sCommand2 + "() has failed: An Error has occurred during " + args[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // With no comma in the reply there is no status/result pair to read, so
                        // the whole trimmed reply becomes the error text.
                        errstring = sResponse;
                    }
                }
                else
                    LogResponseError("Error_005", out errstring, sCommand2, sResponse);
            }
            else if (ret == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (ret == -1)
            {
                // The socket's own last error, when present, is appended directly after the
                // Error_007 text with no separator added.
                string strLastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastError.Length > 0)
                    errstring += strLastError;
            }

            // Success is decided only by whether some branch above wrote errstring; no separate
            // flag is kept.
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        /// <summary>
        /// Get last error concerning a given system register interrupt.
        /// </summary>
        /// <param name="axis">Axis number (integer from 1 to 3).</param>
        /// <param name="ErrorStatus">Error status string.</param>
        /// <param name="errstring">Error string.</param>
        public int ZygoErrorStatusStringGet(int axis, out string ErrorStatus, out string errstring)
        {
            // Both outputs start empty so that on every failure path ErrorStatus is an empty
            // string, not left unassigned.
            errstring = string.Empty;
            ErrorStatus = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCommand = "ZygoErrorStatusStringGet";
            // The axis is sent as given with no range check. The literal token char* fills the
            // output slot in the command text, so axis 2 gives ZygoErrorStatusStringGet(2,char*);
            // the text itself comes back as the second reply field.
            string sParameters = axis.ToString(CultureInfo.InvariantCulture) + ",char*";
            string sCommand2 = sCommand + "(" + sParameters;
            sCommand2 += ")";
            string sResponse = string.Empty;

            // Same DeviceQuery return handling as ZygoStartBoardP2: 0 parses the reply, -2 gives
            // Error_001, -1 gives Error_007 plus the last socket error.
            int ret = m_socket.DeviceQuery(sCommand2, out sResponse);
            if (ret == 0)
            {
                if (sResponse.Length > 0)
                {
                    sResponse = sResponse.Trim();
                    int error = 0;
                    // Because the reply is split on every comma, only the text between the first
                    // and second comma can reach ErrorStatus; any further fields are dropped.
                    string[] args = sResponse.Split(',');

                    if (args.Length >= 2)
                    {
                        // A non-numeric status field fails the call and ErrorStatus stays empty.
                        if (int.TryParse(args[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                            else
                            {
                                // Reached only when the status code is 0; for a reply "0,abc"
                                // ErrorStatus becomes "abc", trimmed of surrounding spaces.
                                ErrorStatus = args[1].Trim();
                            }
                        }
                        else
                        {
                            // The message embeds sCommand2, so it shows the axis that was queried.
                            errstring = sCommand2 + "() has failed: An Error has occurred during " + args[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with no comma, such as a bare status code, becomes the error
                        // text and ErrorStatus stays empty.
                        errstring = sResponse;
                    }
                }
                else
                    LogResponseError("Error_005", out errstring, sCommand2, sResponse);
            }
            else if (ret == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (ret == -1)
            {
                // The appended socket error helps tell a transport failure from a controller-side
                // error code.
                string strLastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastError.Length > 0)
                    errstring += strLastError;
            }

            // ErrorStatus and the return value agree: ErrorStatus is set only on the success path,
            // where errstring stays empty.
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        /// <summary>
        /// Get last error concerning member of the Axis register structure associated with a given axis.
        /// </summary>
        /// <param name="axis">Axis number (integer from 1 to 3).</param>
        /// <param name="ErrorStatus">Error status string.</param>
        /// <param name="errstring">Error string.</param>
        public int ZygoErrorStatusGet(int axis, out string ErrorStatus, out string errstring)
        {
            // Reply handling matches the string variant above; only the command name differs, and
            // the result is still returned as text, not parsed to a number.
            errstring = string.Empty;
            ErrorStatus = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCommand = "ZygoErrorStatusGet";
            // Axis 1 produces ZygoErrorStatusGet(1,char*).
            string sParameters = axis.ToString(CultureInfo.InvariantCulture) + ",char*";
            string sCommand2 = sCommand + "(" + sParameters;
            sCommand2 += ")";
            string sResponse = string.Empty;

            // The reply is awaited inside DeviceQuery; this method adds no timeout of its own.
            int ret = m_socket.DeviceQuery(sCommand2, out sResponse);
            if (ret == 0)
            {
                if (sResponse.Length > 0)
                {
                    sResponse = sResponse.Trim();
                    int error = 0;
                    string[] args = sResponse.Split(',');

                    if (args.Length >= 2)
                    {
                        if (int.TryParse(args[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                            else
                            {
                                // ErrorStatus keeps the second reply field as text, so a numeric
                                // status arrives as digits that the caller has to parse itself.
                                ErrorStatus = args[1].Trim();
                            }
                        }
                        else
                        {
                            errstring = sCommand2 + "() has failed: An Error has occurred during " + args[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Here too a single-field reply is reported as the error text rather than
                        // as a status.
                        errstring = sResponse;
                    }
                }
                else
                    LogResponseError("Error_005", out errstring, sCommand2, sResponse);
            }
            else if (ret == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (ret == -1)
            {
                // Reached only when DeviceQuery returns -1; the message combines the resource text
                // with whatever the socket reports.
                string strLastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastError.Length > 0)
                    errstring += strLastError;
            }

            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        /// <summary>
        /// Get Zygo status string of a given axis.
        /// </summary>
        /// <param name="axis">Axis number (integer from 1 to 3).</param>
        /// <param name="ErrorStatus">Status string.</param>
        /// <param name="errstring">Error string.</param>
        public int ZygoStatusStringGet(int axis, out string ErrorStatus, out string errstring)
        {
            // ErrorStatus is reused as the name of the status output; on failure it is always the
            // empty string set here.
            errstring = string.Empty;
            ErrorStatus = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCommand = "ZygoStatusStringGet";
            // Axis 3 produces ZygoStatusStringGet(3,char*); values outside 1 to 3 are sent
            // unchanged.
            string sParameters = axis.ToString(CultureInfo.InvariantCulture) + ",char*";
            string sCommand2 = sCommand + "(" + sParameters;
            sCommand2 += ")";
            string sResponse = string.Empty;

            // A return of -2 maps to Error_001, the same text as a missing socket.
            int ret = m_socket.DeviceQuery(sCommand2, out sResponse);
            if (ret == 0)
            {
                if (sResponse.Length > 0)
                {
                    sResponse = sResponse.Trim();
                    int error = 0;
                    // As in the other getters, a comma inside the returned status text would split
                    // it, and only the part before that comma is kept.
                    string[] args = sResponse.Split(',');

                    if (args.Length >= 2)
                    {
                        if (int.TryParse(args[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                            else
                            {
                                // Only a zero status code lets the second field through; for
                                // "0,abc" the output is "abc".
                                ErrorStatus = args[1].Trim();
                            }
                        }
                        else
                        {
                            errstring = sCommand2 + "() has failed: An Error has occurred during " + args[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // For a reply like "12" the caller gets errstring "12" and an empty
                        // status.
                        errstring = sResponse;
                    }
                }
                else
                    LogResponseError("Error_005", out errstring, sCommand2, sResponse);
            }
            else if (ret == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (ret == -1)
            {
                string strLastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastError.Length > 0)
                    errstring += strLastError;
            }

            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        /// <summary>
        /// Get Zygo status of a given axis.
        /// </summary>
        /// <param name="axis">Axis number (integer from 1 to 3).</param>
        /// <param name="ErrorStatus">Status string.</param>
        /// <param name="errstring">Error string.</param>
        public int ZygoStatusGet(int axis, out string ErrorStatus, out string errstring)
        {
            // Both outputs reset first so no value from an earlier call can leak into this one's
            // results.
            errstring = string.Empty;
            ErrorStatus = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCommand = "ZygoStatusGet";
            // Axis 2 produces ZygoStatusGet(2,char*).
            string sParameters = axis.ToString(CultureInfo.InvariantCulture) + ",char*";
            string sCommand2 = sCommand + "(" + sParameters;
            sCommand2 += ")";
            string sResponse = string.Empty;

            // Any parse below happens only when DeviceQuery returned 0.
            int ret = m_socket.DeviceQuery(sCommand2, out sResponse);
            if (ret == 0)
            {
                if (sResponse.Length > 0)
                {
                    sResponse = sResponse.Trim();
                    int error = 0;
                    // The split gives at least one element even for text without commas, so
                    // args[0] is always present.
                    string[] args = sResponse.Split(',');

                    if (args.Length >= 2)
                    {
                        if (int.TryParse(args[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                            else
                            {
                                // The status is passed back as trimmed text, not converted.
                                ErrorStatus = args[1].Trim();
                            }
                        }
                        else
                        {
                            errstring = sCommand2 + "() has failed: An Error has occurred during " + args[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply without a comma is treated as an error message rather than a
                        // status.
                        errstring = sResponse;
                    }
                }
                else
                    LogResponseError("Error_005", out errstring, sCommand2, sResponse);
            }
            else if (ret == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (ret == -1)
            {
                string strLastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastError.Length > 0)
                    errstring += strLastError;
            }

            // Returns -1 whenever a status code, parse problem, empty reply or socket error filled
            // errstring.
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        /// <summary>
        /// Set Zygo register value.
        /// </summary>
        /// <param name="PositionerName">GroupName.PositionerName.</param>
        /// <param name="Register">Register value.</param>
        /// <param name="Value">Value.</param>
        /// <param name="errstring">Error string.</param>
        public int ZygoRegisterSet(string PositionerName, int Register, int Value, out string errstring)
        {
            // Set commands have no output other than errstring, so only the status code of the
            // reply matters.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCommand = "ZygoRegisterSet";
            // PositionerName is trimmed and inserted as is; a null name throws from Trim before
            // anything is sent, though only after the socket check. Register 3 and Value 10 on
            // positioner G1.P1 give the arguments "G1.P1,3,10", both integers in invariant
            // culture.
            string sParameters = PositionerName.Trim() + "," +
                                 Register.ToString(CultureInfo.InvariantCulture) + "," +
                                 Value.ToString(CultureInfo.InvariantCulture);
            string sCommand2 = sCommand + "(" + sParameters;
            sCommand2 += ")";
            string sResponse = string.Empty;

            // The full command for the example is ZygoRegisterSet(G1.P1,3,10).
            int ret = m_socket.DeviceQuery(sCommand2, out sResponse);
            if (ret == 0)
            {
                if (sResponse.Length > 0)
                {
                    sResponse = sResponse.Trim();
                    int error = 0;
                    string[] args = sResponse.Split(',');

                    // The length check still demands a second field even though its content is
                    // ignored.
                    if (args.Length >= 2)
                    {
                        if (int.TryParse(args[0], out error))
                        {
                            // A zero status means the write was accepted; the second field is not
                            // read.
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            errstring = sCommand2 + "() has failed: An Error has occurred during " + args[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply consisting of one field only, even "0", makes the call fail
                        // here.
                        errstring = sResponse;
                    }
                }
                else
                    LogResponseError("Error_005", out errstring, sCommand2, sResponse);
            }
            else if (ret == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (ret == -1)
            {
                // The -1 branch reads the socket's last error text so it can be appended to the
                // Error_007 message.
                string strLastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastError.Length > 0)
                    errstring += strLastError;
            }

            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        /// <summary>
        /// Get Zygo register value
        /// </summary>
        /// <param name="PositionerName">GroupName.PositionerName</param>
        /// <param name="Register">Register value</param>
        /// <param name="Value">Value</param>
        /// <param name="errstring">Error string</param>
        public int ZygoRegisterGet(string PositionerName, int Register, out int Value, out string errstring)
        {
            // errstring starts empty; Value gets its own sentinel on the next line.
            errstring = string.Empty;
            // int.MinValue marks that no value was read; Value keeps it on every failure path,
            // since only a successful parse overwrites it. Because a register could in principle
            // hold that number too, the return code is what tells success apart.
            Value = int.MinValue;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCommand = "ZygoRegisterGet";
            // int* is sent literally in the output slot: register 3 on G1.P1 gives
            // ZygoRegisterGet(G1.P1,3,int*).
            string sParameters = PositionerName.Trim() + "," +
                                 Register.ToString(CultureInfo.InvariantCulture) + "," +
                                 "int*";
            string sCommand2 = sCommand + "(" + sParameters;
            sCommand2 += ")";
            string sResponse = string.Empty;

            // The reply is parsed only when DeviceQuery returns 0.
            int ret = m_socket.DeviceQuery(sCommand2, out sResponse);
            if (ret == 0)
            {
                if (sResponse.Length > 0)
                {
                    sResponse = sResponse.Trim();
                    int error = 0;
                    string[] args = sResponse.Split(',');

                    // Two fields are needed: the status code and the register value.
                    if (args.Length >= 2)
                    {
                        if (int.TryParse(args[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                            else
                            {
                                int interf;
                                // The value field is parsed with NumberStyles.Any in invariant
                                // culture, so forms such as " 42", "+42", "(42)" (read as -42) or
                                // "42.0" are accepted, while "42.5", a value outside the int range
                                // or hexadecimal text fails. A thousands separator cannot appear
                                // because the reply was already split on commas.
                                if (int.TryParse(args[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out interf))
                                {
                                    // For a reply "0,1234" Value becomes 1234 and the call returns
                                    // 0.
                                    Value = interf;
                                }
                                else
                                {
                                    // A zero status with an unparsable value still fails: Value
                                    // stays int.MinValue and the message names the offending
                                    // field.
                                    errstring = sCommand2 + "() has failed: An Error has occurred during " + args[1].Trim() + " converstion to Int32 type";
                                }
                            }
                        }
                        else
                        {
                            // A bad status field is reported before the value field is looked at.
                            errstring = sCommand2 + "() has failed: An Error has occurred during " + args[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = sResponse;
                    }
                }
                else
                    LogResponseError("Error_005", out errstring, sCommand2, sResponse);
            }
            else if (ret == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (ret == -1)
            {
                string strLastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastError.Length > 0)
                    errstring += strLastError;
            }

            // Callers should test the return code before using Value.
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        /// <summary>
        /// Add an event with its parameter(s) to be recognized.
        /// </summary>
        /// <param name="PositionerName">GroupName.PositionerName</param>
        /// <param name="EventName">Event name</param>
        /// <param name="EventParameter">Event name parameter separated by commas ',' (optional, this field depends on the event).</param>
        /// <param name="ActionName">Action name</param>
        /// <param name="ActionParameter1">First action name parameter - optional, this field depends on the event name.</param>
        /// <param name="ActionParameter2">Second action name parameter - optional, this field depends on the event name.</param>
        /// <param name="ActionParameter3">Third action name parameter - optional, this field depends on the event name.</param>
        /// <param name="errstring">Error string</param>
        public int EventAdd(string PositionerName, string EventName, string EventParameter, string ActionName, string ActionParameter1, string ActionParameter2, string ActionParameter3, out string errstring)
        {
            // Only errstring is produced; EventAdd reports success or the controller's status
            // code.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCommand = "EventAdd";
            // All seven strings are trimmed and joined with commas in order, and empty optional
            // parameters keep their slots. Positioner G1.P1, event Ev, no event parameter, action
            // Act with only p1 gives "G1.P1,Ev,,Act,p1,,". Commas inside EventParameter pass
            // through unchanged and become extra fields in the command. A null argument throws
            // from Trim.
            string sParameters = PositionerName.Trim() + "," +
                                 EventName.Trim() + "," +
                                 EventParameter.Trim() + "," +
                                 ActionName.Trim() + "," +
                                 ActionParameter1.Trim() + "," +
                                 ActionParameter2.Trim() + "," +
                                 ActionParameter3.Trim();
            string sCommand2 = sCommand + "(" + sParameters;
            sCommand2 += ")";
            string sResponse = string.Empty;

            // The full command is EventAdd(...) around the joined list built above.
            int ret = m_socket.DeviceQuery(sCommand2, out sResponse);
            if (ret == 0)
            {
                if (sResponse.Length > 0)
                {
                    sResponse = sResponse.Trim();
                    int error = 0;
                    string[] args = sResponse.Split(',');

                    // The second reply field is required but carries nothing this method reads.
                    if (args.Length >= 2)
                    {
                        if (int.TryParse(args[0], out error))
                        {
                            // A non-zero status is returned as its number so callers can match it
                            // against the controller's error codes.
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            errstring = sCommand2 + "() has failed: An Error has occurred during " + args[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with a single field fails the call, whatever its content.
                        errstring = sResponse;
                    }
                }
                else
                    LogResponseError("Error_005", out errstring, sCommand2, sResponse);
            }
            else if (ret == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (ret == -1)
            {
                string strLastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastError.Length > 0)
                    errstring += strLastError;
            }

            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        /// <summary>
        /// Get all events with their actions to recognized it.
        /// </summary>
        /// <param name="PositionerName">GroupName.PositionerName</param>
        /// <param name="EventsAndActionsList">Events and Actions string.</param>
        /// <param name="errstring">Error string</param>
        public int EventGet(string PositionerName, out string EventsAndActionsList, out string errstring)
        {
            // Both outputs start empty; EventsAndActionsList is filled only on a zero status.
            errstring = string.Empty;
            // An empty list on return means failure or an empty second field, so the return code
            // tells the two apart.
            EventsAndActionsList = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCommand = "EventGet";
            // Positioner G1.P1 gives EventGet(G1.P1,char*).
            string sParameters = PositionerName.Trim() + "," +
                                 "char*";
            string sCommand2 = sCommand + "(" + sParameters;
            sCommand2 += ")";
            string sResponse = string.Empty;

            // Parsing follows only when DeviceQuery returns 0.
            int ret = m_socket.DeviceQuery(sCommand2, out sResponse);
            if (ret == 0)
            {
                if (sResponse.Length > 0)
                {
                    sResponse = sResponse.Trim();
                    int error = 0;
                    string[] args = sResponse.Split(',');

                    if (args.Length >= 2)
                    {
                        if (int.TryParse(args[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                            else
                            {
                                // Only args[1] is copied: a reply "0,a,b" leaves
                                // EventsAndActionsList as "a". The multi-field join used by the
                                // extended getters further down is not applied here.
                                EventsAndActionsList = args[1].Trim();
                            }
                        }
                        else
                        {
                            errstring = sCommand2 + "() has failed: An Error has occurred during " + args[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with no comma becomes the error text.
                        errstring = sResponse;
                    }
                }
                else
                    LogResponseError("Error_005", out errstring, sCommand2, sResponse);
            }
            else if (ret == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (ret == -1)
            {
                string strLastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastError.Length > 0)
                    errstring += strLastError;
            }

            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
            }


        /// <summary>
        /// Remove an event.
        /// </summary>
        /// <param name="PositionerName">GroupName.PositionerName</param>
        /// <param name="EventName">Event name</param>
        /// <param name="EventParameter">Event name parameter separated by commas ',' (optional, this field depends on the event)</param>
        /// <param name="errstring">Error string</param>
        public int EventRemove(string PositionerName, string EventName, string EventParameter, out string errstring)
        {
            // EventRemove reports only through errstring and the return value.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCommand = "EventRemove";
            // Built like the first three fields of EventAdd; an empty EventParameter leaves a
            // trailing comma, for example EventRemove(G1.P1,Ev,).
            string sParameters = PositionerName.Trim() + "," +
                                 EventName.Trim() + "," +
                                 EventParameter.Trim();
            string sCommand2 = sCommand + "(" + sParameters;
            sCommand2 += ")";
            string sResponse = string.Empty;

            // Same DeviceQuery return handling as the other methods: 0 parses, -2 gives Error_001,
            // -1 gives Error_007 plus the last socket error.
            int ret = m_socket.DeviceQuery(sCommand2, out sResponse);
            if (ret == 0)
            {
                if (sResponse.Length > 0)
                {
                    sResponse = sResponse.Trim();
                    int error = 0;
                    string[] args = sResponse.Split(',');

                    if (args.Length >= 2)
                    {
                        if (int.TryParse(args[0], out error))
                        {
                            // The non-zero code is passed back as text.
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            errstring = sCommand2 + "() has failed: An Error has occurred during " + args[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Single-field replies are reported as the error text.
                        errstring = sResponse;
                    }
                }
                else
                    LogResponseError("Error_005", out errstring, sCommand2, sResponse);
            }
            else if (ret == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (ret == -1)
            {
                string strLastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastError.Length > 0)
                    errstring += strLastError;
            }

            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        /// <summary>
        /// Wait for an event to be raised.
        /// </summary>
        /// <param name="PositionerName">GroupName.PositionerName</param>
        /// <param name="EventName">Event name</param>
        /// <param name="EventParameter">Event name parameter separated by commas ',' (optional, this field depends on the event)</param>
        /// <param name="errstring">Error string</param>
        public int EventWait(string PositionerName, string EventName, string EventParameter, out string errstring)
        {
            // EventWait returns nothing but the status of the wait.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCommand = "EventWait";
            // Arguments are formed exactly as for EventRemove; the same null and comma rules
            // apply.
            string sParameters = PositionerName.Trim() + "," +
                                 EventName.Trim() + "," +
                                 EventParameter.Trim();
            string sCommand2 = sCommand + "(" + sParameters;
            sCommand2 += ")";
            string sResponse = string.Empty;

            // This method adds no timeout of its own and returns only when DeviceQuery does.
            int ret = m_socket.DeviceQuery(sCommand2, out sResponse);
            if (ret == 0)
            {
                if (sResponse.Length > 0)
                {
                    sResponse = sResponse.Trim();
                    int error = 0;
                    string[] args = sResponse.Split(',');

                    if (args.Length >= 2)
                    {
                        if (int.TryParse(args[0], out error))
                        {
                            if (error != 0)
                            {
                                // A non-zero status after the wait is returned as its number.
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            errstring = sCommand2 + "() has failed: An Error has occurred during " + args[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // As elsewhere, a reply with no comma is treated as an error.
                        errstring = sResponse;
                    }
                }
                else
                    LogResponseError("Error_005", out errstring, sCommand2, sResponse);
            }
            else if (ret == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (ret == -1)
            {
                string strLastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastError.Length > 0)
                    errstring += strLastError;
            }

            // Returns 0 only when the reply carried a zero status and no socket error occurred.
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        /// <summary>
        /// Configure and start extended event/action.
        /// </summary>
        /// <param name="ExtendedEventName">Event name</param>
        /// <param name="EventParameter1">First event name parameter - optional, this field depends on the event name</param>
        /// <param name="EventParameter2">Second event name parameter - optional, this field depends on the event name</param>
        /// <param name="EventParameter3">Third event name parameter - optional, this field depends on the event name</param>
        /// <param name="EventParameter4">Fourth event name parameter - optional, this field depends on the event name</param>
        /// <param name="ExtendedActionName">Action name</param>
        /// <param name="ActionParameter1">First action name parameter - optional, this field depends on the event name</param>
        /// <param name="ActionParameter2">Second action name parameter - optional, this field depends on the event name</param>
        /// <param name="ActionParameter3">Third action name parameter - optional, this field depends on the event name</param>
        /// <param name="ActionParameter4">Fourth action name parameter - optional, this field depends on the event name</param>
        /// <param name="ID">ID value</param>
        /// <param name="errstring">Error string</param>
        public int EventActionSetAndStart(string ExtendedEventName, string EventParameter1, string EventParameter2, string EventParameter3, string EventParameter4, string ExtendedActionName,
            string ActionParameter1, string ActionParameter2, string ActionParameter3, string ActionParameter4, out int ID, out string errstring)
        {
            // errstring reports failure; ID receives the value parsed from the reply.
            errstring = string.Empty;
            // ID keeps int.MinValue unless the second reply field parses as an integer.
            ID = int.MinValue;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCommand = "EventActionSetAndStart";
            // Ten trimmed fields, the event name with four parameters and then the action name
            // with four parameters, are followed by the literal int* for the returned ID, eleven
            // arguments in all. Unused parameters must be passed as empty strings, not null,
            // because each one is trimmed.
            string sParameters = ExtendedEventName.Trim() + "," +
                                 EventParameter1.Trim() + "," +
                                 EventParameter2.Trim() + "," +
                                 EventParameter3.Trim() + "," +
                                 EventParameter4.Trim() + "," +
                                 ExtendedActionName.Trim() + "," +
                                 ActionParameter1.Trim() + "," +
                                 ActionParameter2.Trim() + "," +
                                 ActionParameter3.Trim() + "," +
                                 ActionParameter4.Trim() + "," +
                                 "int*";
            string sCommand2 = sCommand + "(" + sParameters;
            sCommand2 += ")";
            string sResponse = string.Empty;

            // The reply is awaited inside DeviceQuery before any parsing.
            int ret = m_socket.DeviceQuery(sCommand2, out sResponse);
            if (ret == 0)
            {
                if (sResponse.Length > 0)
                {
                    sResponse = sResponse.Trim();
                    int error = 0;
                    string[] args = sResponse.Split(',');

                    // Two fields are needed: status code and ID.
                    if (args.Length >= 2)
                    {
                        if (int.TryParse(args[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                            else
                            {
                                int interf;
                                // Same invariant, NumberStyles.Any parse as ZygoRegisterGet; a
                                // reply "0,5" sets ID to 5.
                                if (int.TryParse(args[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out interf))
                                {
                                    ID = interf;
                                }
                                else
                                {
                                    // A zero status with a non-numeric ID still fails, and ID
                                    // stays int.MinValue.
                                    errstring = sCommand2 + "() has failed: An Error has occurred during " + args[1].Trim() + " converstion to Int32 type";
                                }
                            }
                        }
                        else
                        {
                            errstring = sCommand2 + "() has failed: An Error has occurred during " + args[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = sResponse;
                    }
                }
                else
                    LogResponseError("Error_005", out errstring, sCommand2, sResponse);
            }
            else if (ret == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (ret == -1)
            {
                string strLastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastError.Length > 0)
                    errstring += strLastError;
            }

            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        /// <summary>
        /// Configure extended event.
        /// </summary>
        /// <param name="ExtendedEventName">Event name string separated with a semi-colon ';'</param>
        /// <param name="EventParameter1">First event name parameter string separated with a semi-colon ';' - optional, this field depends on the event name</param>
        /// <param name="EventParameter2">Second event name parameter string separated with a semi-colon ';' - optional, this field depends on the event name</param>
        /// <param name="EventParameter3">Third event name parameter string separated with a semi-colon ';' - optional, this field depends on the event name</param>
        /// <param name="EventParameter4">Fourth event name parameter string separated with a semi-colon ';' - optional, this field depends on the event name</param>
        /// <param name="errstring">Error string</param>
        public int EventExtendedConfigurationTriggerSet(string[] ExtendedEventName, string[] EventParameter1, string[] EventParameter2, string[] EventParameter3, string[] EventParameter4,
                                                        out string errstring)
        {
            // This method sends an event list and reads back only a status.
            errstring = string.Empty;
            // The event name array sets the count and is read before the socket check, so a null
            // array throws even when not connected. Each of the four parameter arrays must hold at
            // least this many entries, or indexing below throws IndexOutOfRangeException; extra
            // entries are ignored.
            int nbEvents = ExtendedEventName.Length;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCommand = "EventExtendedConfigurationTriggerSet";
            // sParameters stays empty throughout; it only lets the first pass omit the leading
            // comma.
            string sParameters = string.Empty;
            string sCommand2 = sCommand + "(" + sParameters;
            string param = string.Empty;
            // Each event adds five comma-joined fields in order. Two events e1 and e2 with empty
            // parameters give EventExtendedConfigurationTriggerSet(e1,,,,,e2,,,,). With zero
            // events the command is EventExtendedConfigurationTriggerSet() and is still sent.
            for (int i = 0; i < nbEvents; i++)
            {
                param = ExtendedEventName[i].Trim() + "," +
                        EventParameter1[i].Trim() + "," +
                        EventParameter2[i].Trim() + "," +
                        EventParameter3[i].Trim() + "," +
                        EventParameter4[i].Trim();
                // Since sParameters is never filled, the i == 0 test alone decides whether a
                // separator comes first.
                if (i == 0 && string.IsNullOrEmpty(sParameters))
                    sCommand2 += param;
                else
                    sCommand2 += "," + param;
            }
            sCommand2 += ")";
            string sResponse = string.Empty;

            // Reply handling from here matches the other set commands.
            int ret = m_socket.DeviceQuery(sCommand2, out sResponse);
            if (ret == 0)
            {
                if (sResponse.Length > 0)
                {
                    sResponse = sResponse.Trim();
                    int error = 0;
                    // The status code is field 0; the remaining fields are not read.
                    string[] args = sResponse.Split(',');

                    if (args.Length >= 2)
                    {
                        if (int.TryParse(args[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            errstring = sCommand2 + "() has failed: An Error has occurred during " + args[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply without a comma becomes the error text.
                        errstring = sResponse;
                    }
                }
                else
                    LogResponseError("Error_005", out errstring, sCommand2, sResponse);
            }
            else if (ret == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (ret == -1)
            {
                string strLastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastError.Length > 0)
                    errstring += strLastError;
            }

            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        /// <summary>
        /// Get last extended event configuration trigger.
        /// </summary>
        /// <param name="EventTriggerConfiguration">Event trigger configuration string.</param>
        /// <param name="errstring">Error string</param>
        public int EventExtendedConfigurationTriggerGet(out string EventTriggerConfiguration, out string errstring)
        {
            // Both outputs start empty; EventTriggerConfiguration is built from several reply
            // fields on success.
            errstring = string.Empty;
            EventTriggerConfiguration = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCommand = "EventExtendedConfigurationTriggerGet";
            // Only the output token is sent: EventExtendedConfigurationTriggerGet(char*).
            string sParameters = "char*";
            string sCommand2 = sCommand + "(" + sParameters;
            sCommand2 += ")";
            string sResponse = string.Empty;

            int ret = m_socket.DeviceQuery(sCommand2, out sResponse);
            if (ret == 0)
            {
                if (sResponse.Length > 0)
                {
                    sResponse = sResponse.Trim();
                    int error = 0;
                    // Splitting also cuts the configuration itself wherever it contains commas;
                    // the loop below rejoins the pieces.
                    string[] args = sResponse.Split(',');

                    // The field count is kept because the join below stops one field short of it.
                    int length = args.Length;
                    if (length >= 2)
                    {
                        if (int.TryParse(args[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                            else
                            {
                                // Fields 1 through length-2 are joined with ", "; the last field
                                // is never copied. For "0,a,b,c" the result is "a, b", and a
                                // two-field reply such as "0,a" yields an empty string while the
                                // call still returns 0.
                                for (int j = 1; j < (length - 1); j++)
                                {
                                    // The empty test also restarts the text when earlier fields
                                    // trimmed to nothing: for "0, ,a,b,x" the first result field
                                    // is empty, so the output begins at "a" and reads "a, b".
                                    if (string.IsNullOrEmpty(EventTriggerConfiguration))
                                        EventTriggerConfiguration = args[j].Trim();
                                    else
                                        EventTriggerConfiguration = EventTriggerConfiguration + ", " + args[j].Trim();
                                }
                            }
                        }
                        else
                        {
                            errstring = sCommand2 + "() has failed: An Error has occurred during " + args[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A single-field reply fails the call and the configuration stays empty.
                        errstring = sResponse;
                    }
                }
                else
                    LogResponseError("Error_005", out errstring, sCommand2, sResponse);
            }
            else if (ret == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (ret == -1)
            {
                string strLastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastError.Length > 0)
                    errstring += strLastError;
            }

            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        /// <summary>
        /// Configure extended action.
        /// </summary>
        /// <param name="ExtendedActionName">Action name string separated with a semi-colon ';'</param>
        /// <param name="ActionParameter1">First action name parameter - optional, this field depends on the event name</param>
        /// <param name="ActionParameter2">Second action name parameter - optional, this field depends on the event name</param>
        /// <param name="ActionParameter3">Third action name parameter - optional, this field depends on the event name</param>
        /// <param name="ActionParameter4">Fourth action name parameter - optional, this field depends on the event name</param>
        /// <param name="errstring">Error string</param>
        public int EventExtendedConfigurationActionSet(string[] ExtendedActionName, string[] ActionParameter1, string[] ActionParameter2, string[] ActionParameter3, string[] ActionParameter4,
                                                       out string errstring)
        {
            // Action setup mirrors the trigger setter, with actions in place of events.
            errstring = string.Empty;
            // The action count comes from ExtendedActionName, with the same preconditions as the
            // trigger setter: non-null arrays, parameter arrays at least this long, no null
            // elements. It is read before the socket check.
            int nbActions = ExtendedActionName.Length;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCommand = "EventExtendedConfigurationActionSet";
            // Never filled; it only steers the first iteration below.
            string sParameters = string.Empty;
            string sCommand2 = sCommand + "(" + sParameters;
            string param = string.Empty;
            // Each action adds five fields. One action a1 with parameters x, "", "", "" gives
            // EventExtendedConfigurationActionSet(a1,x,,,).
            for (int i = 0; i < nbActions; i++)
            {
                param = ExtendedActionName[i].Trim() + "," +
                        ActionParameter1[i].Trim() + "," +
                        ActionParameter2[i].Trim() + "," +
                        ActionParameter3[i].Trim() + "," +
                        ActionParameter4[i].Trim();
                // Only the first action goes in without a leading comma.
                if (i == 0 && string.IsNullOrEmpty(sParameters))
                    sCommand2 += param;
                else
                    sCommand2 += "," + param;
            }
            sCommand2 += ")";
            string sResponse = string.Empty;

            // Sent even for an empty action list, as EventExtendedConfigurationActionSet().
            int ret = m_socket.DeviceQuery(sCommand2, out sResponse);
            if (ret == 0)
            {
                if (sResponse.Length > 0)
                {
                    sResponse = sResponse.Trim();
                    int error = 0;
                    string[] args = sResponse.Split(',');

                    if (args.Length >= 2)
                    {
                        if (int.TryParse(args[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            errstring = sCommand2 + "() has failed: An Error has occurred during " + args[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with one field becomes the error text.
                        errstring = sResponse;
                    }
                }
                else
                    LogResponseError("Error_005", out errstring, sCommand2, sResponse);
            }
            else if (ret == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (ret == -1)
            {
                string strLastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastError.Length > 0)
                    errstring += strLastError;
            }

            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        /// <summary>
        /// Get last extended event configuration action.
        /// </summary>
        /// <param name="ActionConfiguration">Action configuration string.</param>
        /// <param name="errstring">Error string</param>
        public int EventExtendedConfigurationActionGet(out string ActionConfiguration, out string errstring)
        {
            // ActionConfiguration is built from several reply fields on a zero status.
            errstring = string.Empty;
            ActionConfiguration = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCommand = "EventExtendedConfigurationActionGet";
            // The command is EventExtendedConfigurationActionGet(char*).
            string sParameters = "char*";
            string sCommand2 = sCommand + "(" + sParameters;
            sCommand2 += ")";
            string sResponse = string.Empty;

            int ret = m_socket.DeviceQuery(sCommand2, out sResponse);
            if (ret == 0)
            {
                if (sResponse.Length > 0)
                {
                    sResponse = sResponse.Trim();
                    int error = 0;
                    string[] args = sResponse.Split(',');

                    // The count bounds the join below, which excludes the final field.
                    int length = args.Length;
                    if (length >= 2)
                    {
                        if (int.TryParse(args[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                            else
                            {
                                // Same join as the trigger getter: fields 1 to length-2 with ", ",
                                // so "0,a1,x,y" gives "a1, x".
                                for (int j = 1; j < (length - 1); j++)
                                {
                                    // Empty leading fields are skipped by restarting the text, as
                                    // in the trigger getter.
                                    if (string.IsNullOrEmpty(ActionConfiguration))
                                        ActionConfiguration = args[j].Trim();
                                    else
                                        ActionConfiguration = ActionConfiguration + ", " + args[j].Trim();
                                }
                            }
                        }
                        else
                        {
                            errstring = sCommand2 + "() has failed: An Error has occurred during " + args[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Without a comma in the reply, the call fails with the reply as its error
                        // text.
                        errstring = sResponse;
                    }
                }
                else
                    LogResponseError("Error_005", out errstring, sCommand2, sResponse);
            }
            else if (ret == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (ret == -1)
            {
                string strLastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastError.Length > 0)
                    errstring += strLastError;
            }

            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        /// <summary>
        /// Start extended event/action.
        /// </summary>
        /// <param name="ID">ID value</param>
        /// <param name="errstring">Error string</param>
        public int EventExtendedStart(out int ID, out string errstring)
        {
            // EventExtendedStart returns the ID parsed from the reply.
            errstring = string.Empty;
            // ID stays int.MinValue on every failure path.
            ID = int.MinValue;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCommand = "EventExtendedStart";
            // Only the output slot is sent: EventExtendedStart(int*). This class keeps no
            // configuration, so nothing from the configuration Set methods is sent again here.
            string sParameters = "int*";
            string sCommand2 = sCommand + "(" + sParameters;
            sCommand2 += ")";
            string sResponse = string.Empty;

            // Parsing starts only after DeviceQuery returns 0.
            int ret = m_socket.DeviceQuery(sCommand2, out sResponse);
            if (ret == 0)
            {
                if (sResponse.Length > 0)
                {
                    sResponse = sResponse.Trim();
                    int error = 0;
                    string[] args = sResponse.Split(',');

                    if (args.Length >= 2)
                    {
                        if (int.TryParse(args[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                            else
                            {
                                int interf;
                                // A reply "0,3" sets ID to 3, using the same permissive invariant
                                // parse as the other integer getters.
                                if (int.TryParse(args[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out interf))
                                {
                                    ID = interf;
                                }
                                else
                                {
                                    // A non-numeric second field fails the call while ID keeps
                                    // int.MinValue.
                                    errstring = sCommand2 + "() has failed: An Error has occurred during " + args[1].Trim() + " converstion to Int32 type";
                                }
                            }
                        }
                        else
                        {
                            errstring = sCommand2 + "() has failed: An Error has occurred during " + args[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A single-field reply fails the call.
                        errstring = sResponse;
                    }
                }
                else
                    LogResponseError("Error_005", out errstring, sCommand2, sResponse);
            }
            else if (ret == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (ret == -1)
            {
                string strLastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastError.Length > 0)
                    errstring += strLastError;
            }

            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        /// <summary>
        /// Get all extended event configuration triggers and actions.
        /// </summary>
        /// <param name="EventActionConfigurations">Event/Action configuration string.</param>
        /// <param name="errstring">Error string</param>
        public int EventExtendedAllGet(out string EventActionConfigurations, out string errstring)
        {
            // Returns all extended configurations as one joined string.
            errstring = string.Empty;
            EventActionConfigurations = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sCommand = "EventExtendedAllGet";
            // The command is EventExtendedAllGet(char*).
            string sParameters = "char*";
            string sCommand2 = sCommand + "(" + sParameters;
            sCommand2 += ")";
            string sResponse = string.Empty;

            int ret = m_socket.DeviceQuery(sCommand2, out sResponse);
            if (ret == 0)
            {
                if (sResponse.Length > 0)
                {
                    sResponse = sResponse.Trim();
                    int error = 0;
                    string[] args = sResponse.Split(',');

                    // The join below uses this count and leaves out the last field.
                    int length = args.Length;
                    if (length >= 2)
                    {
                        if (int.TryParse(args[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                            else
                            {
                                // Joined like the configuration getters: a reply "0,t,a,end" gives
                                // "t, a", and a two-field reply gives an empty string with a
                                // return of 0.
                                for (int j = 1; j < (length - 1); j++)
                                {
                                    // Fields that trim to nothing before the first non-empty one
                                    // are dropped by this restart.
                                    if (string.IsNullOrEmpty(EventActionConfigurations))
                                        EventActionConfigurations = args[j].Trim();
                                    else
                                        EventActionConfigurations = EventActionConfigurations + ", " + args[j].Trim();
                                }
                            }
                        }
                        else
                        {
                            errstring = sCommand2 + "() has failed: An Error has occurred during " + args[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with no comma becomes the error text.
                        errstring = sResponse;
                    }
                }
                else
                    LogResponseError("Error_005", out errstring, sCommand2, sResponse);
            }
            else if (ret == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (ret == -1)
            {
                string strLastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastError.Length > 0)
                    errstring += strLastError;
            }

            // Returns -1 only when errstring was written above.
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        #endregion
    }
}
