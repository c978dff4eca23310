/*
 * Sends commands to a controller over the shared m_socket connection and turns each reply into an
 * int status plus an errstring. Each command is a text request of the form Name(arg,arg,...), with
 * the group name first. Every method takes the same path: check m_socket, build the query, call
 * DeviceQuery, then split the comma-separated reply and read field 0 as the controller status. The
 * enable/disable methods and the parameter setter only look at that status. The three getters
 * parse the later fields as invariant-culture doubles into out parameters, and only when the
 * status is 0. Each method returns 0 when errstring is still empty at the end and -1 otherwise,
 * and all of them share m_socket, m_resManager and m_strPrecision.
 */
using Pelrevan.Communication.TCPIP;
using System;
using System.Globalization;
using System.Resources;
using System.Text;

namespace CommandInterfaceXPS
{
    public partial class XPS
    {
        /// <summary>
        /// Disable XY scan shutter
        /// </summary>
        public int XYScanShutterDisable(string GroupName, out string errstring)
        {
            // errstring is also the success flag: the final check returns 0 only if it is still
            // empty. Every failure branch below reports itself by writing text into it rather than
            // by returning early.
            errstring = string.Empty;
            // Error while TCPIP socket creation
            if (m_socket == null)
            {
                // With no socket the method stops before any query is built. The same Error_001
                // text is used again when DeviceQuery returns -2, so errstring alone does not tell
                // these two cases apart.
                errstring = m_resManager.GetString("Error_001");
                // This is the only early return in the method; every other path falls through to
                // the errstring check at the end.
                return -1;
            }

            // The command name is sent as written, so its spelling and case must match what the
            // controller expects.
            string str = "XYScanShutterDisable";

            // Build string for TCP/IP socket client
            string strGroup = GroupName.Trim();

            // The group name was trimmed just above, so ' G1 ' and 'G1' both give the query
            // 'XYScanShutterDisable(G1)'. A null GroupName throws from Trim before anything is
            // sent, instead of returning -1.
            string query = str + "(" + strGroup;

            // No output placeholders are added because this command yields only a status. The
            // closing parenthesis is appended on its own, after the argument list.
            query += ")";
            // Send request to socket for query
            string buffer = string.Empty;
            // DeviceQuery sends the query and fills buffer with the reply. Its return code picks
            // the branch below: 0 means a reply was received, while -2 and -1 lead to the two
            // socket-error messages at the end.
            int iRetCode = m_socket.DeviceQuery(query, out buffer);
            if (iRetCode == 0)
            {
                // AR_ command has been sent with success
                if (buffer.Length > 0)
                {
                    // Trimming removes surrounding whitespace, such as a line ending, so that it
                    // neither sticks to the last field nor shows up in a reply copied verbatim
                    // into errstring.
                    buffer = buffer.Trim();
                    int i = 0;
                    // The reply is a comma-separated list with the controller status in field 0.
                    // For example, a reply of '0,x' splits into ["0", "x"].
                    string[] strSplit = buffer.Split(new char[] { ',' });

                    // Two fields are required even though only field 0 is read. A one-field reply
                    // such as '-3' is never parsed as a status; it is copied whole into errstring,
                    // so the method still returns -1.
                    if (strSplit.Length >= 2)
                    {
                        // int.TryParse uses the current culture and the default integer style,
                        // which accepts a leading sign. A status field of '-17' therefore parses
                        // to -17.
                        if (int.TryParse(strSplit[0], out i))
                        {
                            // A status of 0 leaves errstring empty, which is the only way this
                            // method returns 0 after a reply. Any other value is turned back into
                            // text, so status -17 gives errstring "-17" for the caller to
                            // interpret.
                            if (i != 0)
                            {
                                // Error detected: Return function with error
                                errstring = i.ToString();
                            }
                        }
                        else
                        {
                            // The message places "()" after the query, which already ends in ')'.
                            // A status field of 'abc' thus yields "XYScanShutterDisable(G1)() has
                            // failed: ... abc ...".
                            errstring = query + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                        errstring = buffer;
                }
                else
                    LogResponseError("Error_005", out errstring, query, buffer);
            }
            else if (iRetCode == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (iRetCode == -1)
            {
                // Socket error code is AR_
                string strSocketErrorMsg = m_socket.GetLastError();
                // Error_007 from the resource table is the base text. The socket's own last-error
                // text is appended straight after it, with no separator, and only when that text
                // is non-empty.
                errstring = m_resManager.GetString("Error_007");

                if (strSocketErrorMsg.Length > 0)
                    errstring = errstring + strSocketErrorMsg;
            }

            // Return function status
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }

        /// <summary>
        /// Enable XY scan shutter
        /// </summary>
        public int XYScanShutterEnable(string GroupName, out string errstring)
        {
            // The request and reply handling is identical to XYScanShutterDisable; only the
            // command name differs. A change to the reply parsing here should therefore be made in
            // the other enable/disable methods too.
            errstring = string.Empty;
            // Error while TCPIP socket creation
            if (m_socket == null)
            {
                // A missing socket returns -1 with Error_001 before GroupName is touched, so a
                // null group name does not throw on this path.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // This name and XYScanShutterDisable are two separate commands; each call sends
            // exactly one request.
            string str = "XYScanShutterEnable";

            // Build string for TCP/IP socket client
            string strGroup = GroupName.Trim();

            // For GroupName 'G1' the finished query is 'XYScanShutterEnable(G1)': no extra
            // arguments, only the trimmed group name.
            string query = str + "(" + strGroup;

            query += ")";
            // Send request to socket for query
            string buffer = string.Empty;
            // buffer is only inspected when DeviceQuery returns 0. With -1 or -2 its content is
            // ignored.
            int iRetCode = m_socket.DeviceQuery(query, out buffer);
            if (iRetCode == 0)
            {
                // AR_ command has been sent with success
                if (buffer.Length > 0)
                {
                    // The reply is trimmed before splitting, so a trailing line ending does not
                    // make the last field unreadable.
                    buffer = buffer.Trim();
                    int i = 0;
                    // Splitting on ',' alone means a field that itself contains a comma would be
                    // cut in two. The status field is expected to be a plain integer.
                    string[] strSplit = buffer.Split(new char[] { ',' });

                    // Same two-field minimum as the disable call. A reply like '0' with nothing
                    // after it is returned as the error text '0', and the method returns -1 even
                    // though the status looks like success.
                    if (strSplit.Length >= 2)
                    {
                        // Only field 0 is parsed; any further fields in the reply are not read by
                        // this method.
                        if (int.TryParse(strSplit[0], out i))
                        {
                            // A non-zero status is reported as its number alone, e.g. '-8'. No
                            // resource lookup happens here, unlike the socket-failure branches.
                            if (i != 0)
                            {
                                // Error detected: Return function with error
                                errstring = i.ToString();
                            }
                        }
                        else
                        {
                            // The unparsable status text is embedded in the message so the caller
                            // can see what the controller actually sent.
                            errstring = query + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                        errstring = buffer;
                }
                else
                    LogResponseError("Error_005", out errstring, query, buffer);
            }
            else if (iRetCode == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (iRetCode == -1)
            {
                // Socket error code is AR_
                string strSocketErrorMsg = m_socket.GetLastError();
                // When the socket has no last-error text, errstring is just the Error_007 resource
                // string.
                errstring = m_resManager.GetString("Error_007");

                if (strSocketErrorMsg.Length > 0)
                    errstring = errstring + strSocketErrorMsg;
            }

            // Return function status
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }

        /// <summary>
        /// Disable XY shutter interlock monitoring
        /// </summary>
        public int XYShutterInterlockMonitoringDisable(string GroupName, out string errstring)
        {
            // The pattern is the same as the scan-shutter methods above. errstring starts empty
            // and any branch that sets it makes the method return -1.
            errstring = string.Empty;
            // Error while TCPIP socket creation
            if (m_socket == null)
            {
                // Error_001 is looked up in the resource table when it is needed, so its wording
                // comes from m_resManager rather than from this method.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // The command name goes before the parenthesis unchanged; the group name is its only
            // argument.
            string str = "XYShutterInterlockMonitoringDisable";

            // Build string for TCP/IP socket client
            string strGroup = GroupName.Trim();

            // With GroupName 'G2' the query becomes 'XYShutterInterlockMonitoringDisable(G2)'.
            string query = str + "(" + strGroup;

            query += ")";
            // Send request to socket for query
            string buffer = string.Empty;
            // The return code of the exchange, not the reply text, decides whether the reply is
            // parsed at all.
            int iRetCode = m_socket.DeviceQuery(query, out buffer);
            if (iRetCode == 0)
            {
                // AR_ command has been sent with success
                if (buffer.Length > 0)
                {
                    buffer = buffer.Trim();
                    int i = 0;
                    // Reply fields are taken in order; field 0 is the status and later fields are
                    // ignored here.
                    string[] strSplit = buffer.Split(new char[] { ',' });

                    // At least two fields must come back. Otherwise the trimmed reply itself
                    // becomes the error text.
                    if (strSplit.Length >= 2)
                    {
                        if (int.TryParse(strSplit[0], out i))
                        {
                            // For example, status 0 keeps errstring empty and the method returns
                            // 0, while status 5 sets errstring to "5" and the method returns -1.
                            if (i != 0)
                            {
                                // Error detected: Return function with error
                                errstring = i.ToString();
                            }
                        }
                        else
                        {
                            // A status that is not an integer, such as 'ok', is reported together
                            // with the full query that produced it.
                            errstring = query + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                        errstring = buffer;
                }
                else
                    LogResponseError("Error_005", out errstring, query, buffer);
            }
            else if (iRetCode == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (iRetCode == -1)
            {
                // Socket error code is AR_
                string strSocketErrorMsg = m_socket.GetLastError();
                // The resource message and the socket's last error are concatenated so that both
                // reach the caller in the one errstring.
                errstring = m_resManager.GetString("Error_007");

                if (strSocketErrorMsg.Length > 0)
                    errstring = errstring + strSocketErrorMsg;
            }

            // Return function status
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }

        /// <summary>
        /// Enable XY shutter interlock monitoring
        /// </summary>
        public int XYShutterInterlockMonitoringEnable(string GroupName, out string errstring)
        {
            // Same flow as XYShutterInterlockMonitoringDisable, differing only in the command name
            // sent.
            errstring = string.Empty;
            // Error while TCPIP socket creation
            if (m_socket == null)
            {
                // With a null socket nothing is sent and the caller gets -1 with the Error_001
                // text.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // The name is sent exactly as written, followed by the parenthesised group name.
            string str = "XYShutterInterlockMonitoringEnable";

            // Build string for TCP/IP socket client
            string strGroup = GroupName.Trim();

            // For GroupName 'G2' the query is 'XYShutterInterlockMonitoringEnable(G2)'.
            string query = str + "(" + strGroup;

            query += ")";
            // Send request to socket for query
            string buffer = string.Empty;
            // The reply arrives in buffer through the out parameter. An empty reply with code 0 is
            // passed to LogResponseError, which sets errstring through its own out parameter.
            int iRetCode = m_socket.DeviceQuery(query, out buffer);
            if (iRetCode == 0)
            {
                // AR_ command has been sent with success
                if (buffer.Length > 0)
                {
                    buffer = buffer.Trim();
                    int i = 0;
                    // A reply of '-21,x' splits into ["-21", "x"]; only "-21" is examined.
                    string[] strSplit = buffer.Split(new char[] { ',' });

                    // Two or more fields are needed before the status is read.
                    if (strSplit.Length >= 2)
                    {
                        if (int.TryParse(strSplit[0], out i))
                        {
                            // Any non-zero status counts as failure and its number becomes the
                            // error text.
                            if (i != 0)
                            {
                                // Error detected: Return function with error
                                errstring = i.ToString();
                            }
                        }
                        else
                        {
                            // This branch covers a status field that int.TryParse rejects, for
                            // example an empty string produced by a reply starting with a comma.
                            errstring = query + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                        errstring = buffer;
                }
                else
                    LogResponseError("Error_005", out errstring, query, buffer);
            }
            else if (iRetCode == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (iRetCode == -1)
            {
                // Socket error code is AR_
                string strSocketErrorMsg = m_socket.GetLastError();
                // Error_007 is the base text for a -1 return code from DeviceQuery.
                errstring = m_resManager.GetString("Error_007");

                if (strSocketErrorMsg.Length > 0)
                    errstring = errstring + strSocketErrorMsg;
            }

            // Return function status
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }

        /// <summary>
        /// Get XY shutter interlock parameters
        /// </summary>
        public int XYShutterInterlockParametersGet(string GroupName, out double IRefX, out double IRefY, out double l1, out double l2, out double l3, out double l4, out double r1, out double r2, out double r3, out double r4, out double L1, out double L2, out double L3, out double L4, out double R1, out double R2, out double R3, out double R4, out double WMP, out double WMVMin, out double WMVInit, out double SMP, out double SMVMin, out double SMVInit, out double OMP, out double OMVMin, out double OMVInit, out double mL1, out double mL2, out double mR, out string errstring)
        {
            // errstring and all thirty outputs are set before anything else because C# requires
            // out parameters to be assigned on every return path, including the early return for a
            // null socket. double.MinValue marks any value that was not read from a reply.
            errstring = string.Empty;
            IRefX = double.MinValue;
            IRefY = double.MinValue;
            l1 = double.MinValue;
            l2 = double.MinValue;
            l3 = double.MinValue;
            l4 = double.MinValue;
            r1 = double.MinValue;
            r2 = double.MinValue;
            r3 = double.MinValue;
            r4 = double.MinValue;
            L1 = double.MinValue;
            L2 = double.MinValue;
            L3 = double.MinValue;
            L4 = double.MinValue;
            R1 = double.MinValue;
            R2 = double.MinValue;
            R3 = double.MinValue;
            R4 = double.MinValue;
            WMP = double.MinValue;
            WMVMin = double.MinValue;
            WMVInit = double.MinValue;
            SMP = double.MinValue;
            SMVMin = double.MinValue;
            SMVInit = double.MinValue;
            OMP = double.MinValue;
            OMVMin = double.MinValue;
            OMVInit = double.MinValue;
            mL1 = double.MinValue;
            mL2 = double.MinValue;
            // The outputs are set in the same order as the placeholders and reply fields below.
            // After that, any output left at double.MinValue was not read, because of an error
            // status, a short reply or a failed parse.
            mR = double.MinValue;
            // Error while TCPIP socket creation
            if (m_socket == null)
            {
                // An early return here leaves all thirty outputs at double.MinValue.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // The query name and the placeholder count below must match what the controller
            // expects for this command.
            string str = "XYShutterInterlockParametersGet";

            // Build string for TCP/IP socket client
            string strinput = GroupName.Trim() + ",";

            // Each 'double*' token is a placeholder for one output. Thirty placeholders in this
            // fixed order stand for IRefX through mR, and the values come back in the same order
            // in reply fields 1 to 30.
            strinput = strinput + "double*,";  //IRefX
            strinput = strinput + "double*,";  //IRefY
            strinput = strinput + "double*,";  //l1
            strinput = strinput + "double*,";  //l2
            strinput = strinput + "double*,";  //l3
            strinput = strinput + "double*,";  //l4
            strinput = strinput + "double*,";  //r1
            strinput = strinput + "double*,";  //r2
            strinput = strinput + "double*,";  //r3
            strinput = strinput + "double*,";  //r4
            strinput = strinput + "double*,";  //L1
            strinput = strinput + "double*,";  //L2
            strinput = strinput + "double*,";  //L3
            strinput = strinput + "double*,";  //L4
            strinput = strinput + "double*,";  //R1
            strinput = strinput + "double*,";  //R2
            strinput = strinput + "double*,";  //R3
            strinput = strinput + "double*,";  //R4
            strinput = strinput + "double*,";  //WMP
            strinput = strinput + "double*,";  //WMVMin
            strinput = strinput + "double*,";  //WMVInit
            strinput = strinput + "double*,";  //SMP
            strinput = strinput + "double*,";  //SMVMin
            strinput = strinput + "double*,";  //SMVInit
            strinput = strinput + "double*,";  //OMP
            strinput = strinput + "double*,";  //OMVMin
            strinput = strinput + "double*,";  //OMVInit
            strinput = strinput + "double*,";  //mL1
            strinput = strinput + "double*,";  //mL2
            // The last placeholder has no trailing comma, so the argument list closes cleanly
            // before the ')' appended below.
            strinput = strinput + "double*";  //mR

            // For GroupName 'G1' the query reads
            // 'XYShutterInterlockParametersGet(G1,double*,...,double*)', with thirty placeholders.
            string query = str + "(" + strinput;

            query += ")";
            // Send request to socket for query
            string buffer = string.Empty;
            // One exchange returns every parameter at once; nothing is re-queried if a single
            // field fails to parse.
            int iRetCode = m_socket.DeviceQuery(query, out buffer);
            if (iRetCode == 0)
            {
                // AR_ command has been sent with success
                if (buffer.Length > 0)
                {
                    buffer = buffer.Trim();
                    int i = 0;
                    // With a status of 0 the split array holds 31 entries: index 0 is the status
                    // and indexes 1 to 30 are the values.
                    string[] strSplit = buffer.Split(new char[] { ',' });

                    // 31 fields means the status plus thirty values. A shorter reply, such as
                    // '-17,x', skips status parsing and is copied whole, so errstring becomes
                    // "-17,x" rather than "-17".
                    if (strSplit.Length >= 31)
                    {
                        // The status must parse before any value is read. If it does not, every
                        // output stays at double.MinValue.
                        if (int.TryParse(strSplit[0], out i))
                        {
                            // On a non-zero status no value field is parsed, so all outputs remain
                            // double.MinValue.
                            if (i != 0)
                            {
                                // Error detected: Return function with error
                                errstring = i.ToString();
                            }
                            else
                            {
                                // IRefX parameter
                                double dIRefX;
                                // NumberStyles.Any with the invariant culture means '.' is the
                                // decimal separator and exponent forms such as '1.5e-3' are
                                // accepted whatever the machine locale. A field that fails leaves
                                // its output at double.MinValue.
                                if (double.TryParse(strSplit[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dIRefX))
                                    IRefX = dIRefX;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[1].Trim() + " converstion to double type";

                                // IRefY parameter
                                double dIRefY;
                                // Parsing continues after a failed field. errstring then holds the
                                // message for the last field that failed, and fields that did
                                // parse keep their values even though the method returns -1.
                                if (double.TryParse(strSplit[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dIRefY))
                                    IRefY = dIRefY;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[2].Trim() + " converstion to double type";

                                // l1 parameter
                                double dl1;
                                // Fields 3 to 6 feed l1 to l4 and fields 7 to 10 feed r1 to r4.
                                // The indexes are hard-coded, so inserting a parameter means
                                // shifting every later index and raising the 31-field check.
                                if (double.TryParse(strSplit[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dl1))
                                    l1 = dl1;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[3].Trim() + " converstion to double type";

                                // l2 parameter
                                double dl2;
                                if (double.TryParse(strSplit[4].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dl2))
                                    l2 = dl2;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[4].Trim() + " converstion to double type";

                                // l3 parameter
                                double dl3;
                                if (double.TryParse(strSplit[5].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dl3))
                                    l3 = dl3;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[5].Trim() + " converstion to double type";

                                // l4 parameter
                                double dl4;
                                if (double.TryParse(strSplit[6].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dl4))
                                    l4 = dl4;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[6].Trim() + " converstion to double type";

                                // r1 parameter
                                double dr1;
                                // r1 reads field 7, directly after l4 at field 6.
                                if (double.TryParse(strSplit[7].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dr1))
                                    r1 = dr1;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[7].Trim() + " converstion to double type";

                                // r2 parameter
                                double dr2;
                                if (double.TryParse(strSplit[8].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dr2))
                                    r2 = dr2;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[8].Trim() + " converstion to double type";

                                // r3 parameter
                                double dr3;
                                if (double.TryParse(strSplit[9].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dr3))
                                    r3 = dr3;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[9].Trim() + " converstion to double type";

                                // r4 parameter
                                double dr4;
                                if (double.TryParse(strSplit[10].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dr4))
                                    r4 = dr4;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[10].Trim() + " converstion to double type";

                                // L1 parameter
                                double dL1;
                                // L1 to L4 and R1 to R4 are outputs of their own, separate from l1
                                // to l4 and r1 to r4 because C# names are case-sensitive. They
                                // take fields 11 to 18.
                                if (double.TryParse(strSplit[11].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dL1))
                                    L1 = dL1;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[11].Trim() + " converstion to double type";

                                // L2 parameter
                                double dL2;
                                if (double.TryParse(strSplit[12].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dL2))
                                    L2 = dL2;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[12].Trim() + " converstion to double type";

                                // L3 parameter
                                double dL3;
                                if (double.TryParse(strSplit[13].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dL3))
                                    L3 = dL3;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[13].Trim() + " converstion to double type";

                                // L4 parameter
                                double dL4;
                                if (double.TryParse(strSplit[14].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dL4))
                                    L4 = dL4;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[14].Trim() + " converstion to double type";

                                // R1 parameter
                                double dR1;
                                // R1 to R4 follow at fields 15 to 18, in the same order as their
                                // placeholders in the query.
                                if (double.TryParse(strSplit[15].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dR1))
                                    R1 = dR1;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[15].Trim() + " converstion to double type";

                                // R2 parameter
                                double dR2;
                                if (double.TryParse(strSplit[16].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dR2))
                                    R2 = dR2;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[16].Trim() + " converstion to double type";

                                // R3 parameter
                                double dR3;
                                if (double.TryParse(strSplit[17].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dR3))
                                    R3 = dR3;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[17].Trim() + " converstion to double type";

                                // R4 parameter
                                double dR4;
                                if (double.TryParse(strSplit[18].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dR4))
                                    R4 = dR4;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[18].Trim() + " converstion to double type";

                                // WM_P parameter
                                double dWMP;
                                // WMP, WMVMin and WMVInit come from fields 19 to 21. The SM and OM
                                // triplets follow in the same P, VMin, VInit order at fields 22 to
                                // 24 and 25 to 27.
                                if (double.TryParse(strSplit[19].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dWMP))
                                    WMP = dWMP;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[19].Trim() + " converstion to double type";

                                // WM_V_min parameter
                                double dWMVMin;
                                if (double.TryParse(strSplit[20].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dWMVMin))
                                    WMVMin = dWMVMin;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[20].Trim() + " converstion to double type";

                                // WM_V_init parameter
                                double dWMVInit;
                                if (double.TryParse(strSplit[21].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dWMVInit))
                                    WMVInit = dWMVInit;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[21].Trim() + " converstion to double type";

                                // SM_P parameter
                                double dSMP;
                                // SMP is field 22, the first of the second triplet.
                                if (double.TryParse(strSplit[22].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dSMP))
                                    SMP = dSMP;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[22].Trim() + " converstion to double type";

                                // SM_V_min parameter
                                double dSMVMin;
                                if (double.TryParse(strSplit[23].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dSMVMin))
                                    SMVMin = dSMVMin;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[23].Trim() + " converstion to double type";

                                // SM_V_init parameter
                                double dSMVInit;
                                if (double.TryParse(strSplit[24].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dSMVInit))
                                    SMVInit = dSMVInit;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[24].Trim() + " converstion to double type";

                                // OM_P parameter
                                double dOMP;
                                // OMP is field 25, the first of the third triplet.
                                if (double.TryParse(strSplit[25].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dOMP))
                                    OMP = dOMP;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[25].Trim() + " converstion to double type";

                                // OM_V_min parameter
                                double dOMVMin;
                                if (double.TryParse(strSplit[26].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dOMVMin))
                                    OMVMin = dOMVMin;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[26].Trim() + " converstion to double type";

                                // OM_V_init parameter
                                double dOMVInit;
                                if (double.TryParse(strSplit[27].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dOMVInit))
                                    OMVInit = dOMVInit;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[27].Trim() + " converstion to double type";

                                // m_L1 parameter
                                double dmL1;
                                // mL1, mL2 and mR take the final fields 28 to 30.
                                if (double.TryParse(strSplit[28].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dmL1))
                                    mL1 = dmL1;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[28].Trim() + " converstion to double type";

                                // m_L2 parameter
                                double dmL2;
                                if (double.TryParse(strSplit[29].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dmL2))
                                    mL2 = dmL2;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[29].Trim() + " converstion to double type";

                                // m_R parameter
                                double dmR;
                                // Field 30 is the highest index the 31-field check guarantees. Any
                                // extra fields beyond it are ignored.
                                if (double.TryParse(strSplit[30].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dmR))
                                    mR = dmR;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[30].Trim() + " converstion to double type";

                            }
                        }
                        else
                        {
                            // An unparsable status leaves all thirty outputs at double.MinValue,
                            // and the message quotes the raw status text.
                            errstring = query + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                        errstring = buffer;
                }
                else
                    LogResponseError("Error_005", out errstring, query, buffer);
            }
            else if (iRetCode == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (iRetCode == -1)
            {
                // Socket error code is AR_
                string strSocketErrorMsg = m_socket.GetLastError();
                // On a -1 return code no output is touched, so they all stay at double.MinValue.
                errstring = m_resManager.GetString("Error_007");

                if (strSocketErrorMsg.Length > 0)
                    errstring = errstring + strSocketErrorMsg;
            }

            // Return function status
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }

        /// <summary>
        /// Set XY(Z) shutter interlock parameters
        /// </summary>
        public int XYShutterInterlockParametersSet(string GroupName, double IRefX, double IRefY, double l1, double l2, double l3, double l4, double r1, double r2, double r3, double r4, double L1, double L2, double L3, double L4, double R1, double R2, double R3, double R4, double WMP, double WMVMin, double WMVInit, double SMP, double SMVMin, double SMVInit, double OMP, double OMVMin, double OMVInit, double mL1, double mL2, double mR, out string errstring)
        {
            // Unlike the getter, this method has no out values to preset; only errstring needs a
            // starting value.
            errstring = string.Empty;
            // Error while TCPIP socket creation
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // The setter sends the same thirty parameters, in the same order, that
            // XYShutterInterlockParametersGet reads back.
            string str = "XYShutterInterlockParametersSet";

            // Build string for TCP/IP socket client
            string strinput = GroupName.Trim();

            // Each value is written with the m_strPrecision format string and the invariant
            // culture, so its decimal separator is '.'. A separator of ',' would split one number
            // across two fields of the comma-separated argument list. The comma after the group
            // name is added here rather than at the Trim.
            strinput = strinput + "," + IRefX.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //IRefX              
            strinput = strinput + IRefY.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //IRefY
            strinput = strinput + l1.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //l1
            strinput = strinput + l2.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //l2
            strinput = strinput + l3.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //l3
            strinput = strinput + l4.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //l4
            strinput = strinput + r1.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //r1
            strinput = strinput + r2.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //r2
            strinput = strinput + r3.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //r3
            strinput = strinput + r4.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //r4
            // Upper-case L1 to L4 follow r4 in the argument list, matching their position in the
            // getter's reply.
            strinput = strinput + L1.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //L1
            strinput = strinput + L2.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //L2
            strinput = strinput + L3.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //L3
            strinput = strinput + L4.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //L4
            strinput = strinput + R1.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //R1
            strinput = strinput + R2.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //R2
            strinput = strinput + R3.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //R3
            strinput = strinput + R4.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //R4
            // The three triplets go out in WM, SM, OM order, each as P, VMin, VInit.
            strinput = strinput + WMP.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //WM_P
            strinput = strinput + WMVMin.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //WM_V_min
            strinput = strinput + WMVInit.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //WM_V_init
            strinput = strinput + SMP.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //SM_P
            strinput = strinput + SMVMin.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //SM_V_min
            strinput = strinput + SMVInit.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //SM_V_init
            strinput = strinput + OMP.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //OM_P
            strinput = strinput + OMVMin.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //OM_V_min
            strinput = strinput + OMVInit.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //OM_V_init
            strinput = strinput + mL1.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //m_L1
            strinput = strinput + mL2.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //m_L2
            // mR is the last argument and has no trailing comma before the closing parenthesis.
            strinput = strinput + mR.ToString(m_strPrecision, CultureInfo.InvariantCulture);  //m_R


            // For GroupName 'G1' the query reads 'XYShutterInterlockParametersSet(G1,v1,...,v30)',
            // where each v is one formatted value.
            string query = str + "(" + strinput;

            query += ")";
            // Send request to socket for query
            string buffer = string.Empty;
            // All thirty values go out in a single request; this method does not read them back
            // afterwards.
            int iRetCode = m_socket.DeviceQuery(query, out buffer);
            if (iRetCode == 0)
            {
                // AR_ command has been sent with success
                if (buffer.Length > 0)
                {
                    buffer = buffer.Trim();
                    int i = 0;
                    string[] strSplit = buffer.Split(new char[] { ',' });

                    // Only the status is checked; a reply needs at least two fields before that
                    // status is read.
                    if (strSplit.Length >= 2)
                    {
                        if (int.TryParse(strSplit[0], out i))
                        {
                            // A non-zero status reports the controller's rejection as its number
                            // alone. A zero status means the values were accepted, with nothing
                            // more read from the reply.
                            if (i != 0)
                            {
                                // Error detected: Return function with error
                                errstring = i.ToString();
                            }
                        }
                        else
                        {
                            // A non-numeric status is reported together with the full query, which
                            // contains every formatted value sent.
                            errstring = query + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                        errstring = buffer;
                }
                else
                    LogResponseError("Error_005", out errstring, query, buffer);
            }
            else if (iRetCode == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (iRetCode == -1)
            {
                // Socket error code is AR_
                string strSocketErrorMsg = m_socket.GetLastError();
                // A -1 return code leaves the result of the set undetermined from the caller's
                // side; only the error text is reported.
                errstring = m_resManager.GetString("Error_007");

                if (strSocketErrorMsg.Length > 0)
                    errstring = errstring + strSocketErrorMsg;
            }

            // Return function status
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }

        /// <summary>
        /// Get XYZ corrected profiler positions
        /// </summary>
        public int XYZGroupPositionCorrectedProfilerGet(string GroupName, double PositionX, double PositionY, double PositionZ, out double CorrectedProfilerPositionX, out double CorrectedProfilerPositionY, out double CorrectedProfilerPositionZ, out string errstring)
        {
            // The three outputs start at double.MinValue and keep that value on every path that
            // does not parse them.
            errstring = string.Empty;
            CorrectedProfilerPositionX = double.MinValue;
            CorrectedProfilerPositionY = double.MinValue;
            CorrectedProfilerPositionZ = double.MinValue;
            // Error while TCPIP socket creation
            if (m_socket == null)
            {
                // With a null socket the outputs stay at double.MinValue and the method returns
                // -1.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // The query carries three input positions and three output placeholders after the
            // group name.
            string str = "XYZGroupPositionCorrectedProfilerGet";

            // Build string for TCP/IP socket client
            string strinput = GroupName.Trim() + ",";

            // The X, Y and Z inputs are formatted the same way as in the parameter setter:
            // m_strPrecision with the invariant culture, so commas appear only between arguments.
            strinput = strinput + PositionX.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //Position X              
            strinput = strinput + PositionY.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //Position Y              
            strinput = strinput + PositionZ.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //Position Z              
            // The three 'double*' placeholders come after the inputs, and the corrected X, Y and Z
            // come back in reply fields 1 to 3.
            strinput = strinput + "double*,";  //Corrected positon X
            strinput = strinput + "double*,";  //Corrected positon Y
            strinput = strinput + "double*";  //Corrected positon Z
            // With GroupName 'G1' the query reads
            // 'XYZGroupPositionCorrectedProfilerGet(G1,x,y,z,double*,double*,double*)'.
            string query = str + "(" + strinput;

            query += ")";
            // Send request to socket for query
            string buffer = string.Empty;
            // One exchange per call; the inputs are echoed in any error message built from the
            // query.
            int iRetCode = m_socket.DeviceQuery(query, out buffer);
            if (iRetCode == 0)
            {
                // AR_ command has been sent with success
                if (buffer.Length > 0)
                {
                    buffer = buffer.Trim();
                    int i = 0;
                    string[] strSplit = buffer.Split(new char[] { ',' });

                    // Four fields are the status plus three values. A shorter reply is returned
                    // verbatim as errstring with all three outputs at double.MinValue.
                    if (strSplit.Length >= 4)
                    {
                        // The status is parsed without trimming the field, but leading and
                        // trailing whitespace is accepted by int.TryParse.
                        if (int.TryParse(strSplit[0], out i))
                        {
                            // A non-zero status skips all three value parses.
                            if (i != 0)
                            {
                                // Error detected: Return function with error
                                errstring = i.ToString();
                            }
                            else
                            {
                                // CorrectedProfilerPositionX parameter
                                double dCorrectedProfilerPositionX;
                                // Field 1 is parsed with the invariant culture, so '12.5' reads as
                                // 12.5 on any locale.
                                if (double.TryParse(strSplit[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dCorrectedProfilerPositionX))
                                    CorrectedProfilerPositionX = dCorrectedProfilerPositionX;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[1].Trim() + " converstion to double type";

                                // CorrectedProfilerPositionY parameter
                                double dCorrectedProfilerPositionY;
                                // As in the interlock getter, a failed field does not stop the
                                // later ones, and the last failure's message wins.
                                if (double.TryParse(strSplit[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dCorrectedProfilerPositionY))
                                    CorrectedProfilerPositionY = dCorrectedProfilerPositionY;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[2].Trim() + " converstion to double type";

                                // CorrectedProfilerPositionZ parameter
                                double dCorrectedProfilerPositionZ;
                                // Field 3 is the last value the four-field check guarantees;
                                // further fields are ignored.
                                if (double.TryParse(strSplit[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dCorrectedProfilerPositionZ))
                                    CorrectedProfilerPositionZ = dCorrectedProfilerPositionZ;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[3].Trim() + " converstion to double type";
                            }
                        }
                        else
                        {
                            // A status that will not parse leaves all three outputs at
                            // double.MinValue.
                            errstring = query + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                        errstring = buffer;
                }
                else
                    LogResponseError("Error_005", out errstring, query, buffer);
            }
            else if (iRetCode == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (iRetCode == -1)
            {
                // Socket error code is AR_
                string strSocketErrorMsg = m_socket.GetLastError();
                // Error_007 plus any socket error text, with the outputs unchanged from their
                // double.MinValue start.
                errstring = m_resManager.GetString("Error_007");

                if (strSocketErrorMsg.Length > 0)
                    errstring = errstring + strSocketErrorMsg;
            }

            // Return function status
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }

        /// <summary>
        /// Get XYZ PCO raw positions
        /// </summary>
        public int XYZGroupPositionPCORawEncoderGet(string GroupName, double PositionX, double PositionY, double PositionZ, out double PCORawPositionX, out double PCORawPositionY, out double PCORawPositionZ, out string errstring)
        {
            // Same structure as XYZGroupPositionCorrectedProfilerGet; only the command name and
            // the output names differ.
            errstring = string.Empty;
            PCORawPositionX = double.MinValue;
            PCORawPositionY = double.MinValue;
            PCORawPositionZ = double.MinValue;
            // Error while TCPIP socket creation
            if (m_socket == null)
            {
                // An early return here reports Error_001 and leaves PCORawPositionX, Y and Z at
                // double.MinValue.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Both XYZ getters send three formatted input positions followed by three output
            // placeholders.
            string str = "XYZGroupPositionPCORawEncoderGet";

            // Build string for TCP/IP socket client
            string strinput = GroupName.Trim() + ",";

            // The input positions use m_strPrecision and the invariant culture, so the request
            // text does not depend on the machine locale.
            strinput = strinput + PositionX.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //Position X              
            strinput = strinput + PositionY.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //Position Y              
            strinput = strinput + PositionZ.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";  //Position Z              
            // The placeholders map in order to reply fields 1, 2 and 3 for X, Y and Z.
            strinput = strinput + "double*,";  //PCO raw position X
            strinput = strinput + "double*,";  //PCO raw position Y
            strinput = strinput + "double*";  //PCO raw position Z
            // For GroupName 'G1' the query reads
            // 'XYZGroupPositionPCORawEncoderGet(G1,x,y,z,double*,double*,double*)'.
            string query = str + "(" + strinput;

            query += ")";
            // Send request to socket for query
            string buffer = string.Empty;
            // buffer holds the reply only when the return code is 0; other codes go to the error
            // branches at the end.
            int iRetCode = m_socket.DeviceQuery(query, out buffer);
            if (iRetCode == 0)
            {
                // AR_ command has been sent with success
                if (buffer.Length > 0)
                {
                    buffer = buffer.Trim();
                    int i = 0;
                    string[] strSplit = buffer.Split(new char[] { ',' });

                    // At least four fields: the status plus three values. A reply of '0,1.0' has
                    // only two fields and becomes the error text unchanged.
                    if (strSplit.Length >= 4)
                    {
                        // The outputs are only parsed once the status reads as an integer.
                        if (int.TryParse(strSplit[0], out i))
                        {
                            // With a non-zero status such as -4, errstring becomes "-4" and the
                            // three outputs are not touched.
                            if (i != 0)
                            {
                                // Error detected: Return function with error
                                errstring = i.ToString();
                            }
                            else
                            {
                                // PCORawPositionX parameter
                                double dPCORawPositionX;
                                // A field such as 'nan' fails to parse and leaves PCORawPositionX
                                // at double.MinValue, with errstring naming the bad text.
                                if (double.TryParse(strSplit[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dPCORawPositionX))
                                    PCORawPositionX = dPCORawPositionX;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[1].Trim() + " converstion to double type";

                                // PCORawPositionY parameter
                                double dPCORawPositionY;
                                // Each of the three fields is parsed independently; one failure
                                // does not clear values that parsed before it.
                                if (double.TryParse(strSplit[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dPCORawPositionY))
                                    PCORawPositionY = dPCORawPositionY;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[2].Trim() + " converstion to double type";

                                // PCORawPositionZ parameter
                                double dPCORawPositionZ;
                                // Z comes from field 3, the last value read from the reply.
                                if (double.TryParse(strSplit[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dPCORawPositionZ))
                                    PCORawPositionZ = dPCORawPositionZ;
                                else
                                    errstring = query + "() has failed: An Error has occurred during " + strSplit[3].Trim() + " converstion to double type";
                            }
                        }
                        else
                        {
                            // The raw status text goes into the message, placed after the query
                            // and "()".
                            errstring = query + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                        errstring = buffer;
                }
                else
                    LogResponseError("Error_005", out errstring, query, buffer);
            }
            else if (iRetCode == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (iRetCode == -1)
            {
                // Socket error code is AR_
                string strSocketErrorMsg = m_socket.GetLastError();
                // When GetLastError returns an empty string only the Error_007 resource text is
                // reported.
                errstring = m_resManager.GetString("Error_007");

                if (strSocketErrorMsg.Length > 0)
                    errstring = errstring + strSocketErrorMsg;
            }

            // Return function status
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }
    }
}
