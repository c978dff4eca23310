/*
 * Wraps controller commands as text queries over the shared m_socket connection, with one public
 * method per command; each method returns 0 on success or -1 with a message in errstring. Each
 * method builds a "Name(arg,arg,...)" string. Doubles are printed through m_strPrecision under the
 * invariant culture, and output slots are written as type placeholders such as "double*". The
 * string is sent with DeviceQuery, which hands back one reply. The reply is trimmed and split on
 * commas: field 0 is the controller's integer error code, and later fields carry returned values
 * in the order of the placeholders. Messages come from m_resManager keys, the socket's last error
 * text or locally built parse-failure text, and the return value depends only on whether errstring
 * ended up non-empty.
 */
using System;
using System.Linq;
using System.Text;
using System.Resources;
using System.Globalization;
using System.Threading;

using Pelrevan.Communication;
using Pelrevan.Communication.TCPIP;

namespace CommandInterfaceXPS
{
    public partial class XPS
    {
        #region Application specific functions
        /// <summary>
        /// Runs the PDSA escalade search for one group and collects six results: a threshold flag,
        /// a signal value, a search time and three peak positions. Five inputs go out as formatted
        /// numbers, followed by six placeholders. The reply must carry at least seven fields: the
        /// error code plus one per result. Each result is parsed on its own, so a bad field leaves
        /// only that output at its MinValue sentinel while the others are still filled. If several
        /// fields fail, errstring holds the message for the last one.
        /// </summary>
        public int MultipleAxesPDSAEscaladeContinuousExecution(string GroupName, double XYStep, double XYrange, double ZStep, double Speed, out int IsTresholdReached, out double SignalValue, out double SearchTime, out double FirstPositionerPeakLocation, out double SecondPositionerPeakLocation, out double ZPeakLocation, out string errstring)
        {
            // Outputs start at MinValue sentinels so a caller can tell a value never received from
            // a real reading. C# also requires every out parameter to be assigned on every path,
            // including the early return when there is no socket.
            errstring = string.Empty;
            IsTresholdReached = int.MinValue;
            SignalValue = double.MinValue;
            SearchTime = double.MinValue;
            FirstPositionerPeakLocation = double.MinValue;
            SecondPositionerPeakLocation = double.MinValue;
            ZPeakLocation = double.MinValue;

            // Without a socket no query can be made. Error_001 is the same resource message used
            // when DeviceQuery reports a disconnect, so a missing connection and a dropped one
            // read alike to the caller.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string method = "MultipleAxesPDSAEscaladeContinuousExecution";
            // The invariant culture keeps the decimal separator a dot. Under a culture that uses a
            // comma, 1.5 would print as "1,5" and add an extra field to the comma-separated
            // argument list. GroupName is trimmed and sent without quotes, and a null GroupName
            // throws a NullReferenceException at Trim once the socket check has passed.
            string buffer = GroupName.Trim() + "," + XYStep.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + XYrange.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + ZStep.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + Speed.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",int*,double*,double*,double*,double*,double*";
            // With GroupName "G1", the command reads
            // "MultipleAxesPDSAEscaladeContinuousExecution(G1,a,b,c,d,int*,double*,double*,double*,double*,double*)",
            // where a to d are the four formatted numbers. The six placeholders stand in the
            // positions of the six outputs, in the same order the reply fields are read below.
            string cmd = method + "(" + buffer;

            cmd += ")";
            string response = string.Empty;
            // DeviceQuery sends the command and returns the reply text through response. This
            // method acts on three of its return codes: 0 when a reply arrived, -2 for a dropped
            // connection and -1 for a failure whose detail is read back through GetLastError.
            int iRetCode = m_socket.DeviceQuery(cmd, out response);
            if (iRetCode == 0)
            {
                // An empty reply is handed to LogResponseError under the key Error_005, which must
                // fill errstring because it is passed as an out parameter; whatever text it
                // produces then decides the return value.
                if (response.Length > 0)
                {
                    // Trimming first strips surrounding whitespace and line endings, so field 0
                    // parses as a bare integer and the last field carries no trailing line break.
                    response = response.Trim();
                    int error = 0;
                    string[] parse = response.Split(',');
                    // Fewer than seven fields means the reply cannot hold the code and all six
                    // results. The raw reply text then becomes errstring, which also makes the
                    // method return -1 even though the query itself succeeded.
                    if (parse.Length >= 7)
                    {
                        // Field 0 is the controller's error code. Any non-zero code is passed back
                        // as its decimal text, for example "-17", so a caller can recover the
                        // number with int.Parse on errstring. The result outputs are then left at
                        // their sentinels.
                        if (int.TryParse(parse[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                            else
                            {
                                int valueIntResult;
                                // NumberStyles.Any with the invariant format accepts a sign,
                                // exponent notation and a decimal point with zero fractional
                                // digits. "1" and "1.0" both give 1, while "1.5" fails and writes
                                // a conversion message into errstring.
                                if (Int32.TryParse(parse[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out valueIntResult))
                                {
                                    IsTresholdReached = valueIntResult;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + parse[1].Trim() + " converstion to Int32 type";
                                }
                                // valueResult is reused for every double field and is copied into
                                // an output only when that field's own TryParse succeeds, so a
                                // failed field never carries over the previous field's value.
                                double valueResult;
                                if (double.TryParse(parse[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out valueResult))
                                {
                                    SignalValue = valueResult;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + parse[2].Trim() + " converstion to double type";
                                }
                                if (double.TryParse(parse[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out valueResult))
                                {
                                    SearchTime = valueResult;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + parse[3].Trim() + " converstion to double type";
                                }
                                if (double.TryParse(parse[4].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out valueResult))
                                {
                                    FirstPositionerPeakLocation = valueResult;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + parse[4].Trim() + " converstion to double type";
                                }
                                if (double.TryParse(parse[5].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out valueResult))
                                {
                                    SecondPositionerPeakLocation = valueResult;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + parse[5].Trim() + " converstion to double type";
                                }
                                if (double.TryParse(parse[6].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out valueResult))
                                {
                                    ZPeakLocation = valueResult;
                                }
                                else
                                {
                                    // As the last check, a failure here overwrites any earlier
                                    // conversion message, so errstring names field 6 even if
                                    // fields 2 to 5 also failed. Any output parsed successfully
                                    // keeps its value despite the -1 return.
                                    errstring = cmd + "() has failed: An Error has occurred during " + parse[6].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // Reached when field 0 is not an integer, for instance when the reply
                            // is plain text. None of the six outputs is touched, so all keep their
                            // MinValue sentinels.
                            errstring = cmd + "() has failed: An Error has occurred during " + parse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmd, response);
                }
            }
            else if (iRetCode == -2)
            {// socket has been disconnected
                // A -2 from DeviceQuery reports a dropped connection and maps to the same
                // Error_001 text as a missing socket.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRetCode == -1)
            {// error occurred
                // For -1, the socket's last error text is appended to the Error_007 message only
                // when it has content, so the caller sees the generic message followed by the
                // cause.
                string error = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (error.Length > 0) errstring = errstring + error;
            }
            // errstring is the only success signal. Every path that wrote a non-empty message
            // returns -1, and every path that left it empty returns 0.
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        #endregion

        #region General Motion functions
        /// <summary>
        /// Returns the controller version
        /// </summary>
        /// <param name="Version">Controller Version</param>
        /// <param name="errstring">Error</param>
        /// <returns>0 if success, -1 if an error occurred (described in errstring)</returns>
        public int GetVerCommand(out string Version, out string errstring)
        {
            // Asks the controller for its version text using a single "char*" placeholder. Version
            // starts empty, and that empty string is what the caller gets on every failure path,
            // because Version is written only inside the success loop below.
            errstring = string.Empty;
            Version = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string method = "GetVerCommand";
            string buffer = "char*";
            // With the single placeholder, the command sent is exactly "GetVerCommand(char*)".
            string cmd = method + "(" + buffer;

            cmd += ")";
            string response = string.Empty;
            int iRetCode = m_socket.DeviceQuery(cmd, out response);
            if (iRetCode == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();
                    int error = 0;
                    string[] parse = response.Split(',');
                    int nb = parse.Length;
                    // At least two fields are required: the error code and one more. With exactly
                    // two fields, the joining loop below does not run, so Version comes back empty
                    // while the method still returns 0.
                    if (nb >= 2)
                    {
                        if (int.TryParse(parse[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                            else
                            {
                                // The loop joins fields 1 through nb-2 and skips the last field.
                                // For example, the reply "0,A,B,C" gives nb = 4; the loop visits i
                                // = 1 and 2, and Version becomes "A, B". A version text that
                                // itself contains commas is split and then rejoined with ", ".
                                for (int i = 1; i < nb - 1; i++)
                                {
                                    // The empty check avoids a leading separator. It also means an
                                    // empty field 1 is replaced by field 2 rather than joined to
                                    // it.
                                    if (string.IsNullOrEmpty(Version))
                                        Version = parse[i].Trim();
                                    else
                                        Version = Version + ", " + parse[i].Trim();
                                }
                            }
                        }
                        else
                        {
                            errstring = cmd + "() has failed: An Error has occurred during " + parse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmd, response);
                }
            }
            else if (iRetCode == -2)
            {// socket has been disconnected
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRetCode == -1)
            {// error occurred
                string error = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (error.Length > 0) errstring = errstring + error;
            }
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        /// <summary>
        /// Sets gantry configuration
        /// </summary>
        /// <param name="Option">Can have value:"H1 H2 Y YS","H1 H2 Y","H1 Y YS","H2 Y YS","H1 H2","H2 Y","H1 Y", "H1","H2"</param>
        /// <param name="errstring">Error</param>
        /// <returns>0 if success, -1 if an error occurred (described in errstring)</returns>
        public int SetGantryMode(string Option, out string errstring)
        {
            // Sends a gantry configuration string and checks only the controller's error code;
            // nothing from the reply is returned to the caller.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string method = "SetGantryMode";
            // Option is trimmed and inserted without quotes, so "H1 H2" becomes "SetGantryMode(H1
            // H2)". The value is not checked against the documented list before sending. A null
            // Option throws a NullReferenceException at Trim, but only after the socket check has
            // passed.
            string buffer = Option.Trim();
            string cmd = method + "(" + buffer;

            cmd += ")";
            string response = string.Empty;
            int iRetCode = m_socket.DeviceQuery(cmd, out response);
            if (iRetCode == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();
                    int error = 0;
                    string[] parse = response.Split(',');
                    // Two fields is the minimum accepted. The second field is never read; only
                    // field 0 decides success.
                    if (parse.Length >= 2)
                    {
                        if (int.TryParse(parse[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            errstring = cmd + "() has failed: An Error has occurred during " + parse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A single-field reply, such as text with no comma, is returned verbatim
                        // as the error message and makes the method return -1.
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmd, response);
                }
            }
            else if (iRetCode == -2)
            {// socket has been disconnected
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRetCode == -1)
            {// error occurred
                string error = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (error.Length > 0) errstring = errstring + error;
            }
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        /// <summary>
        /// Gets gantry configuration
        /// </summary>
        /// <param name="Option">Returns value:"H1 H2 Y YS","H1 H2 Y","H1 Y YS","H2 Y YS","H1 H2","H2 Y","H1 Y","H1","H2"</param>
        /// <param name="errstring">Error</param>
        /// <returns>0 if success, -1 if an error occurred (described in errstring)</returns>
        public int GetGantryMode(out string Option, out string errstring)
        {
            // Reads the gantry configuration back with the same reply handling as GetVerCommand:
            // the fields between the error code and the last field are joined into Option.
            errstring = string.Empty;
            Option = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string method = "GetGantryMode";
            string buffer = "char*";
            string cmd = method + "(" + buffer;

            cmd += ")";
            string response = string.Empty;
            int iRetCode = m_socket.DeviceQuery(cmd, out response);
            if (iRetCode == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();
                    int error = 0;
                    string[] parse = response.Split(',');
                    int nb = parse.Length;
                    if (nb >= 2)
                    {
                        if (int.TryParse(parse[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                            else
                            {
                                // For the reply "0,H1 H2 Y,X", nb = 3 and the loop runs only for i
                                // = 1, so Option becomes "H1 H2 Y". A configuration containing
                                // spaces stays in one field because only commas split the reply.
                                for (int i = 1; i < nb - 1; i++)
                                {
                                    if (string.IsNullOrEmpty(Option))
                                        Option = parse[i].Trim();
                                    else
                                        Option = Option + ", " + parse[i].Trim();
                                }
                            }
                        }
                        else
                        {
                            errstring = cmd + "() has failed: An Error has occurred during " + parse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmd, response);
                }
            }
            else if (iRetCode == -2)
            {// socket has been disconnected
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRetCode == -1)
            {// error occurred
                string error = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (error.Length > 0) errstring = errstring + error;
            }
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        /// <summary>
        /// X &amp; Y axes initialization
        /// </summary>
        /// <param name="Option">Can have value:"H1 H2 Y YS","H1 H2 Y","H1 Y YS","H2 Y YS","H1 H2","H2 Y","H1 Y", "H1","H2"</param>
        /// <param name="errstring">Error</param>
        /// <returns>0 if success, -1 if an error occurred (described in errstring)</returns>
        public int InitializeAndHomeXY(string Option, out string errstring)
        {
            // Sends one initialize-and-home request for the axes named by Option and reports only
            // the controller's error code. Nothing else from the reply is read.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string method = "InitializeAndHomeXY";
            // "H1 Y" becomes "InitializeAndHomeXY(H1 Y)". As with SetGantryMode, there is no local
            // check of the option text, and a null Option throws at Trim after the socket check.
            string buffer = Option.Trim();
            string cmd = method + "(" + buffer;

            cmd += ")";
            string response = string.Empty;
            int iRetCode = m_socket.DeviceQuery(cmd, out response);
            if (iRetCode == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();
                    int error = 0;
                    string[] parse = response.Split(',');
                    // The reply must have at least two fields. A shorter reply is treated as an
                    // error message in its own right rather than as an error code.
                    if (parse.Length >= 2)
                    {
                        if (int.TryParse(parse[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            errstring = cmd + "() has failed: An Error has occurred during " + parse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmd, response);
                }
            }
            else if (iRetCode == -2)
            {// socket has been disconnected
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRetCode == -1)
            {// error occurred
                string error = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (error.Length > 0) errstring = errstring + error;
            }
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        /// <summary>
        /// Y axis only initialization
        /// </summary>
        /// <param name="errstring">Error</param>
        /// <returns>0 if success, -1 if an error occurred (described in errstring)</returns>
        public int InitializeAndHomeY(out string errstring)
        {
            // Takes no arguments. The empty buffer produces the command "InitializeAndHomeY()",
            // and only field 0 of the reply is examined.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string method = "InitializeAndHomeY";
            string buffer = string.Empty;
            string cmd = method + "(" + buffer;

            cmd += ")";
            string response = string.Empty;
            int iRetCode = m_socket.DeviceQuery(cmd, out response);
            if (iRetCode == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();
                    int error = 0;
                    string[] parse = response.Split(',');
                    // Even a command with no outputs needs a two-field reply to count as success;
                    // a lone "0" falls into the short-reply branch and returns -1 with "0" as
                    // errstring.
                    if (parse.Length >= 2)
                    {
                        if (int.TryParse(parse[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            errstring = cmd + "() has failed: An Error has occurred during " + parse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmd, response);
                }
            }
            else if (iRetCode == -2)
            {// socket has been disconnected
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRetCode == -1)
            {// error occurred
                string error = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (error.Length > 0) errstring = errstring + error;
            }
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        /// <summary>
        /// X axes initialization
        /// </summary>
        /// <param name="Option">Can have value:"H1","H2" or "H1 H2"</param>
        /// <param name="errstring">Error</param>
        /// <returns>0 if success, -1 if an error occurred (described in errstring)</returns>
        public int InitializeAndHomeX(string Option, out string errstring)
        {
            // Homes the X axes named by Option, using the same send-and-check pattern as the other
            // initialization methods.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string method = "InitializeAndHomeX";
            // "H1 H2" becomes "InitializeAndHomeX(H1 H2)". The option text is passed through as
            // given apart from trimming.
            string buffer = Option.Trim();
            string cmd = method + "(" + buffer;

            cmd += ")";
            string response = string.Empty;
            int iRetCode = m_socket.DeviceQuery(cmd, out response);
            if (iRetCode == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();
                    int error = 0;
                    string[] parse = response.Split(',');
                    if (parse.Length >= 2)
                    {
                        if (int.TryParse(parse[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            errstring = cmd + "() has failed: An Error has occurred during " + parse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmd, response);
                }
            }
            else if (iRetCode == -2)
            {// socket has been disconnected
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRetCode == -1)
            {// error occurred
                string error = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (error.Length > 0) errstring = errstring + error;
            }
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        /// <summary>
        /// Moves X &amp; Y axes to asbolute position
        /// </summary>
        /// <param name="PositonAbsoluteX_um">Absolute position X</param>
        /// <param name="PositionAbsoluteY_um">Absolute position Y</param>
        /// <param name="errstring">Error</param>
        /// <returns>0 if success, -1 if an error occurred (described in errstring)</returns>
        public int MoveAbsolute(double PositonAbsoluteX_um, double PositionAbsoluteY_um, out string errstring)
        {
            // Requests an absolute move of X and Y. Success means only that the single query was
            // answered with code 0; this method makes no further query to follow the motion.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string method = "MoveAbsolute";
            // X comes first, then Y. Both go through m_strPrecision and the invariant culture, so
            // each coordinate is one comma-free field, and negative values keep their leading
            // minus sign.
            string buffer = PositonAbsoluteX_um.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + PositionAbsoluteY_um.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            string cmd = method + "(" + buffer;

            cmd += ")";
            string response = string.Empty;
            int iRetCode = m_socket.DeviceQuery(cmd, out response);
            if (iRetCode == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();
                    int error = 0;
                    string[] parse = response.Split(',');
                    // Only the error code is read back. The coordinates are not echoed or checked
                    // against the values sent.
                    if (parse.Length >= 2)
                    {
                        if (int.TryParse(parse[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            errstring = cmd + "() has failed: An Error has occurred during " + parse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmd, response);
                }
            }
            else if (iRetCode == -2)
            {// socket has been disconnected
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRetCode == -1)
            {// error occurred
                string error = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (error.Length > 0) errstring = errstring + error;
            }
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        /// <summary>
        /// Scans an image slice with synchronous detector integration
        /// </summary>
        /// <param name="y_end_um">End position on Y axis</param>
        /// <param name="x_end_um">End position on X axis</param>
        /// <param name="scan_angle_urad">Scan angle</param>
        /// <param name="errstring">Error</param>
        /// <returns>0 if success, -1 if an error occurred (described in errstring)</returns>
        public int MoveSlice(double y_end_um, double x_end_um, double scan_angle_urad, out string errstring)
        {
            // Sends end positions and a scan angle in the order Y, X, angle, which is the reverse
            // axis order of MoveAbsolute. A call site that passes X first would swap the two end
            // coordinates.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string method = "MoveSlice";
            // With y_end_um 100, x_end_um 200 and scan_angle_urad 0, the arguments appear as three
            // formatted numbers in that order, each printed through m_strPrecision.
            string buffer = y_end_um.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + x_end_um.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + scan_angle_urad.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            string cmd = method + "(" + buffer;

            cmd += ")";
            string response = string.Empty;
            int iRetCode = m_socket.DeviceQuery(cmd, out response);
            if (iRetCode == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();
                    int error = 0;
                    string[] parse = response.Split(',');
                    // As with the other command-only methods, a reply of code 0 plus at least one
                    // further field is the whole success condition.
                    if (parse.Length >= 2)
                    {
                        if (int.TryParse(parse[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            errstring = cmd + "() has failed: An Error has occurred during " + parse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmd, response);
                }
            }
            else if (iRetCode == -2)
            {// socket has been disconnected
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRetCode == -1)
            {// error occurred
                string error = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (error.Length > 0) errstring = errstring + error;
            }
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        /// <summary>
        /// Waits for motion end on all positioners
        /// </summary>
        /// <param name="time_out_ms">Timeout in milliseconds</param>
        /// <param name="y_end_um"> Y endposition of move</param>
        /// <param name="x_end_um">X endposition of move</param>
        /// <param name="errstring">Error</param>
        /// <returns>0 if success, -1 if an error occurred (described in errstring)</returns>
        public int WaitMotionEnd(double time_out_ms, double y_end_um, double x_end_um, out string errstring)
        {
            // Sends a wait request with a timeout and the expected end positions. The timeout is a
            // double and is formatted like the positions through m_strPrecision, rather than being
            // converted to an integer here.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string method = "WaitMotionEnd";
            // The argument order is timeout, Y, X, matching the Y-before-X order of MoveSlice, so
            // the end positions from a MoveSlice call can be passed through in the same order.
            string buffer = time_out_ms.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + y_end_um.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + x_end_um.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            string cmd = method + "(" + buffer;

            cmd += ")";
            string response = string.Empty;
            int iRetCode = m_socket.DeviceQuery(cmd, out response);
            if (iRetCode == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();
                    int error = 0;
                    string[] parse = response.Split(',');
                    if (parse.Length >= 2)
                    {
                        if (int.TryParse(parse[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            errstring = cmd + "() has failed: An Error has occurred during " + parse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmd, response);
                }
            }
            else if (iRetCode == -2)
            {// socket has been disconnected
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRetCode == -1)
            {// error occurred
                string error = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (error.Length > 0) errstring = errstring + error;
            }
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        /// <summary>
        /// Aborts motion and detector integration (always valid)
        /// </summary>
        /// <param name="errstring">Error</param>
        /// <returns>0 if success, -1 if an error occurred (described in errstring)</returns>
        public int AbortMove(out string errstring)
        {
            // Sends "AbortMove()" with no arguments. Like every other method here, it returns -1
            // with Error_001 when m_socket is null, so no abort can be sent without a connection.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string method = "AbortMove";
            string buffer = string.Empty;
            string cmd = method + "(" + buffer;

            cmd += ")";
            string response = string.Empty;
            int iRetCode = m_socket.DeviceQuery(cmd, out response);
            if (iRetCode == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();
                    int error = 0;
                    string[] parse = response.Split(',');
                    // The abort reply is handled exactly like any setter's reply: a non-zero code
                    // in field 0 becomes errstring, and any other field is ignored.
                    if (parse.Length >= 2)
                    {
                        if (int.TryParse(parse[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            errstring = cmd + "() has failed: An Error has occurred during " + parse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmd, response);
                }
            }
            else if (iRetCode == -2)
            {// socket has been disconnected
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRetCode == -1)
            {// error occurred
                string error = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (error.Length > 0) errstring = errstring + error;
            }
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        /// <summary>
        /// Gets X &amp; Y axes acceleration parameters
        /// </summary>
        /// <param name="x_acc_time_ms">X axis acceleration time in ms</param>
        /// <param name="x_smooth_factor_ms">X axis smooth factor in ms</param>
        /// <param name="y_acc_time_ms">Y axis acceleration time in ms</param>
        /// <param name="y_smooth_factor_ms">Y axis smooth factor in ms</param>
        /// <param name="errstring">Error</param>
        /// <returns>0 if success, -1 if an error occurred (described in errstring)</returns>
        public int GetAccParams(out int x_acc_time_ms, out int x_smooth_factor_ms, out int y_acc_time_ms, out int y_smooth_factor_ms, out string errstring)
        {
            // Reads four integer parameters. The reply needs at least five fields: the code, then
            // X acceleration, X smoothing, Y acceleration and Y smoothing in that order. All four
            // outputs start at Int32.MinValue.
            errstring = string.Empty;
            x_acc_time_ms = Int32.MinValue;
            x_smooth_factor_ms = Int32.MinValue;
            y_acc_time_ms = Int32.MinValue;
            y_smooth_factor_ms = Int32.MinValue;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string method = "GetAccParams";
            // Four "int*" placeholders give the command "GetAccParams(int*,int*,int*,int*)", one
            // slot per output in reply order.
            string buffer = "int*,int*,int*,int*";
            string cmd = method + "(" + buffer;

            cmd += ")";
            string response = string.Empty;
            int iRetCode = m_socket.DeviceQuery(cmd, out response);
            if (iRetCode == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();
                    int error = 0;
                    string[] parse = response.Split(',');
                    if (parse.Length >= 5)
                    {
                        if (int.TryParse(parse[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                            else
                            {
                                int valueResult;
                                // A field such as "200" parses to 200. A field outside the Int32
                                // range, or one with a non-zero fractional part, fails; that
                                // output stays at Int32.MinValue and the conversion message is
                                // recorded.
                                if (Int32.TryParse(parse[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out valueResult))
                                {
                                    x_acc_time_ms = valueResult;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + parse[1].Trim() + " converstion to Int32 type";
                                }
                                if (Int32.TryParse(parse[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out valueResult))
                                {
                                    x_smooth_factor_ms = valueResult;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + parse[2].Trim() + " converstion to Int32 type";
                                }
                                if (Int32.TryParse(parse[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out valueResult))
                                {
                                    y_acc_time_ms = valueResult;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + parse[3].Trim() + " converstion to Int32 type";
                                }
                                if (Int32.TryParse(parse[4].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out valueResult))
                                {
                                    y_smooth_factor_ms = valueResult;
                                }
                                else
                                {
                                    // As the final parse, a failure here replaces any earlier
                                    // conversion message in errstring. Outputs that did parse are
                                    // still returned alongside the -1.
                                    errstring = cmd + "() has failed: An Error has occurred during " + parse[4].Trim() + " converstion to Int32 type";
                                }
                            }
                        }
                        else
                        {
                            errstring = cmd + "() has failed: An Error has occurred during " + parse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmd, response);
                }
            }
            else if (iRetCode == -2)
            {// socket has been disconnected
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRetCode == -1)
            {// error occurred
                string error = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (error.Length > 0) errstring = errstring + error;
            }
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        /// <summary>
        /// Sets X &amp; Y axes acceleration parameters
        /// </summary>
        /// <param name="x_acc_time_ms">X axis acceleration time in ms ; values greater than 200 ms (greater than 50 ms since firmware v1.2.0) is recommended</param>
        /// <param name="x_smooth_factor_ms">X axis smooth factor in ms</param>
        /// <param name="y_acc_time_ms">Y axis acceleration time in ms; values greater than 200 ms (greater than 50 ms since firmware v1.2.0) iare recommended</param>
        /// <param name="y_smooth_factor_ms">Y axis smooth factor in ms</param>
        /// <param name="errstring">Error</param>
        /// <returns>0 if success, -1 if an error occurred (described in errstring)</returns>
        public int SetAccParams(int x_acc_time_ms, int x_smooth_factor_ms, int y_acc_time_ms, int y_smooth_factor_ms, out string errstring)
        {
            // Sends four integer acceleration parameters. The recommended minimums in the
            // parameter documentation are not enforced here; any int value is sent as given.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string method = "SetAccParams";
            // Integers use ToString with the invariant culture and no m_strPrecision format, so
            // they go out as plain digits. For example, 200 gives "200" and -5 gives "-5", with no
            // group separators.
            string buffer = x_acc_time_ms.ToString(CultureInfo.InvariantCulture) + "," + x_smooth_factor_ms.ToString(CultureInfo.InvariantCulture) + "," + y_acc_time_ms.ToString(CultureInfo.InvariantCulture) + "," + y_smooth_factor_ms.ToString(CultureInfo.InvariantCulture);
            string cmd = method + "(" + buffer;

            cmd += ")";
            string response = string.Empty;
            int iRetCode = m_socket.DeviceQuery(cmd, out response);
            if (iRetCode == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();
                    int error = 0;
                    string[] parse = response.Split(',');
                    if (parse.Length >= 2)
                    {
                        if (int.TryParse(parse[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            errstring = cmd + "() has failed: An Error has occurred during " + parse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmd, response);
                }
            }
            else if (iRetCode == -2)
            {// socket has been disconnected
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRetCode == -1)
            {// error occurred
                string error = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (error.Length > 0) errstring = errstring + error;
            }
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        /// <summary>
        /// Gets X &amp; Y axes velocity parameters
        /// </summary>
        /// <param name="vel_x">X axis velocity in positioner (EGTH or SGTH) unit</param>
        /// <param name="vel_y">Y axis velocity in positioner (EGTH or SGTH) unit </param>
        /// <param name="errstring">Error</param>
        /// <returns>0 if success, -1 if an error occurred (described in errstring)</returns>
        public int GetVelParams(out double vel_x, out double vel_y, out string errstring)
        {
            // Reads both axis velocities as doubles. The reply needs three fields: the code, then
            // X, then Y. Both outputs start at Double.MinValue so unparsed values stand out.
            errstring = string.Empty;
            vel_x = Double.MinValue;
            vel_y = Double.MinValue;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string method = "GetVelParams";
            string buffer = "double*,double*";
            string cmd = method + "(" + buffer;

            cmd += ")";
            string response = string.Empty;
            int iRetCode = m_socket.DeviceQuery(cmd, out response);
            if (iRetCode == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();
                    int error = 0;
                    string[] parse = response.Split(',');
                    // A two-field reply, which would carry only one velocity, is not partially
                    // accepted; the whole reply becomes errstring.
                    if (parse.Length >= 3)
                    {
                        if (int.TryParse(parse[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                            else
                            {
                                double valueResult;
                                // Field 1 is X and field 2 is Y, matching the order of the two
                                // "double*" placeholders in the command.
                                if (double.TryParse(parse[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out valueResult))
                                {
                                    vel_x = valueResult;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + parse[1].Trim() + " converstion to double type";
                                }
                                if (double.TryParse(parse[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out valueResult))
                                {
                                    vel_y = valueResult;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + parse[2].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            errstring = cmd + "() has failed: An Error has occurred during " + parse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmd, response);
                }
            }
            else if (iRetCode == -2)
            {// socket has been disconnected
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRetCode == -1)
            {// error occurred
                string error = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (error.Length > 0) errstring = errstring + error;
            }
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        /// <summary>
        /// Sets X &amp; Y axes velocity parameters
        /// </summary>
        /// <param name="vel_x">X axis velocity in positioner (EGTH or SGTH) unit ; values lower than 1000 (lower than 20000 since firmware v1.2.0) are recommended</param>
        /// <param name="vel_y">Y axis velocity in positioner (EGTH or SGTH) unit; values lower than 1000 (lower than 20000 since firmware v1.2.0) are recommended</param>
        /// <param name="errstring">Error</param>
        /// <returns>0 if success, -1 if an error occurred (described in errstring)</returns>
        public int SetVelParams(double vel_x, double vel_y, out string errstring)
        {
            // Sends both axis velocities. The recommended upper limits in the parameter
            // documentation are not checked before sending.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string method = "SetVelParams";
            // X is formatted before Y. Because of the invariant culture, a value like 1500.5 keeps
            // its dot and stays one argument.
            string buffer = vel_x.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + vel_y.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            string cmd = method + "(" + buffer;

            cmd += ")";
            string response = string.Empty;
            int iRetCode = m_socket.DeviceQuery(cmd, out response);
            if (iRetCode == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();
                    int error = 0;
                    string[] parse = response.Split(',');
                    if (parse.Length >= 2)
                    {
                        if (int.TryParse(parse[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            errstring = cmd + "() has failed: An Error has occurred during " + parse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmd, response);
                }
            }
            else if (iRetCode == -2)
            {// socket has been disconnected
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRetCode == -1)
            {// error occurred
                string error = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (error.Length > 0) errstring = errstring + error;
            }
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        /// <summary>
        /// Gets X axis velocity parameter
        /// </summary>
        /// <param name="vel_x">X axis velocity in positioner (EGTH or SGTH) unit</param>
        /// <param name="errstring">Error</param>
        /// <returns>0 if success, -1 if an error occurred (described in errstring)</returns>
        public int GetXVelParams(out double vel_x, out string errstring)
        {
            // Reads the X velocity alone. Two fields are required, field 1 holds the value, and
            // vel_x stays at Double.MinValue on any failure path.
            errstring = string.Empty;
            vel_x = Double.MinValue;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string method = "GetXVelParams";
            string buffer = "double*";
            string cmd = method + "(" + buffer;

            cmd += ")";
            string response = string.Empty;
            int iRetCode = m_socket.DeviceQuery(cmd, out response);
            if (iRetCode == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();
                    int error = 0;
                    string[] parse = response.Split(',');
                    if (parse.Length >= 2)
                    {
                        if (int.TryParse(parse[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                            else
                            {
                                double valueResult;
                                // A value such as "1E3" is accepted because NumberStyles.Any
                                // allows exponent notation, giving 1000.
                                if (double.TryParse(parse[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out valueResult))
                                {
                                    vel_x = valueResult;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + parse[1].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            errstring = cmd + "() has failed: An Error has occurred during " + parse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmd, response);
                }
            }
            else if (iRetCode == -2)
            {// socket has been disconnected
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRetCode == -1)
            {// error occurred
                string error = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (error.Length > 0) errstring = errstring + error;
            }
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        /// <summary>
        /// Sets X axis velocity parameter
        /// </summary>
        /// <param name="vel_x">X axis velocity in positioner (EGTH or SGTH) unit ; values lower than 1000 (lower than 20000 since firmware v1.2.0) are recommended</param>
        /// <param name="errstring">Error</param>
        /// <returns>0 if success, -1 if an error occurred (described in errstring)</returns>
        public int SetXVelParams(double vel_x, out string errstring)
        {
            // Sends only the X velocity as a single formatted double, giving "SetXVelParams(v)"
            // where v is the value printed through m_strPrecision.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string method = "SetXVelParams";
            string buffer = vel_x.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            string cmd = method + "(" + buffer;

            cmd += ")";
            string response = string.Empty;
            int iRetCode = m_socket.DeviceQuery(cmd, out response);
            if (iRetCode == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();
                    int error = 0;
                    string[] parse = response.Split(',');
                    // Only field 0 is examined. A short reply without a comma becomes errstring
                    // verbatim.
                    if (parse.Length >= 2)
                    {
                        if (int.TryParse(parse[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            errstring = cmd + "() has failed: An Error has occurred during " + parse[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmd, response);
                }
            }
            else if (iRetCode == -2)
            {// socket has been disconnected
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRetCode == -1)
            {// error occurred
                string error = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (error.Length > 0) errstring = errstring + error;
            }
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
        #endregion
    }
}
