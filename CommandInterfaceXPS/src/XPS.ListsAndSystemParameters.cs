/*
 * Sends text queries to a motion controller over the TCP link and parses the replies. Each public
 * method works the same way. It checks m_socket, formats a command of the form Name(arguments),
 * sends it with DeviceQuery and splits the comma-separated reply, whose first field is an integer
 * code. The list getters join the middle fields with ", ". The parameter getters take only the
 * second field, and the parameter setters check only the code. Every method returns 0 with
 * errstring empty on success and -1 with errstring set for each failure it handles; m_socket and
 * m_resManager come from elsewhere in the partial class.
 */
using System;
using System.Text;
using System.Resources;

// Add for connection
using Pelrevan.Communication.TCPIP;

namespace CommandInterfaceXPS
{
    public partial class XPS
    {
        /// <summary>
        /// Asks for the trajectory file list and returns it in Method as one ", "-joined string.
        /// Method stays empty unless the reply code parses to 0.
        /// </summary>
        public int TrajectoryFilesListGet(out string Method, out string errstring)
        {
            // Both outputs are cleared first so every return path leaves them assigned; the return
            // value is later derived only from whether errstring ended up non-empty.
            errstring = string.Empty;
            Method = string.Empty;

            // With no link nothing can be sent. The same Error_001 resource text is also used when
            // DeviceQuery returns -2, so the message text alone does not tell these two cases
            // apart.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strMethodName = "TrajectoryFilesListGet";
            // "char*" is sent literally as the argument text, so the command built below reads
            // TrajectoryFilesListGet(char*).
            string strParameters = "char*";
            string strCommand;
            string strRecv;

            strCommand = strMethodName + "(" + strParameters;
            strCommand += ")";
            strRecv = string.Empty;

            // DeviceQuery sends the command and fills strRecv with the reply text. Its return code
            // selects the branch: 0 for a reply, -2 or -1 for the failures handled below.
            int error = m_socket.DeviceQuery(strCommand, out strRecv);

            if (error == 0)
            {
                if (strRecv.Length > 0)
                {	// No error, read the output
                    // Trimming before the split keeps surrounding whitespace and line endings out
                    // of the first field, so a reply such as "0,a,X\r\n" still parses its code.
                    strRecv = strRecv.Trim();
                    int errorNumber = 0;

                    // Every comma starts a new field, including a comma inside a returned name, so
                    // the item boundaries after rejoining follow the comma positions in the reply.
                    string[] recvBuffer = strRecv.Split(new char[] { ',' });
                    int bufferSize = recvBuffer.Length;
                    // A code and at least one more field are required. A one-field reply such as
                    // "-17" goes to the else branch and becomes errstring verbatim.
                    if ((bufferSize >= 2))
                    {
                        // TryParse keeps a non-numeric first field from throwing; that case is
                        // turned into a conversion message instead.
                        if (Int32.TryParse(recvBuffer[0], out errorNumber))
                        {
                            if (errorNumber != 0)
                            {
                                // A nonzero code is returned as its decimal text. Reply "-8,x"
                                // gives errstring "-8", a -1 return and an empty Method.
                                errstring = errorNumber.ToString();
                            }
                            else
                            {
                                // The loop stops one short of the end, so the last field is never
                                // copied. For "0,a.trj,b.trj,X", bufferSize is 4, index takes 1
                                // and 2, and Method becomes "a.trj, b.trj". For a two-field reply
                                // "0,X" the loop does not run, and the method returns 0 with
                                // Method empty.
                                for (int index = 1; index < bufferSize - 1; index++)
                                {
                                    // The empty test decides whether a separator is needed. A
                                    // field that trims to nothing leaves Method empty, so the next
                                    // field is placed without a leading ", ".
                                    if (string.IsNullOrEmpty(Method))
                                    {
                                        Method = recvBuffer[index].Trim();
                                    }
                                    else
                                    {
                                        Method = Method + ", " + recvBuffer[index].Trim();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The message starts with the command text, which already ends in ")",
                            // and then quotes the first field that failed to parse, for example
                            // "abc".
                            errstring = strCommand + "() has failed: An Error has occurred during " + recvBuffer[0] + " converstion to int type";
                        }

                    }
                    else
                    {   // The reply is not a valid reply:  EE,data or EE
                        // The whole trimmed reply becomes the error text. A lone "0" therefore
                        // still gives errstring "0" and a -1 return.
                        errstring = strRecv;
                    }
                }
                else
                {	// No error but the data are not valid
                    // An empty reply after a successful DeviceQuery is passed to LogResponseError
                    // with resource key Error_005, the command and the reply, and errstring comes
                    // back through its out parameter.
                    this.LogResponseError("Error_005", out errstring, strCommand, strRecv);
                }
            }
            else if (error == -2)
            {	// Invalide argument parameter(s)
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                // GetLastError is read only on the -1 path. Its text is appended directly after
                // the Error_007 resource message with no separator, and nothing is appended when
                // it is empty.
                string strLastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastErrorMsg.Length > 0)
                {
                    errstring = errstring + strLastErrorMsg;
                }
            }

            // errstring is the only failure flag: any branch that set it produces -1, and on those
            // paths Method is still empty.
            if (!string.IsNullOrEmpty(errstring))
            {	// Error
                return -1;
            }
            // No Error
            return 0;
        }
        /// <summary>
        /// Runs the same query and parse sequence for ControllerStatusListGet and puts the joined
        /// middle fields of the reply into ControllerStatusList.
        /// </summary>
        public int ControllerStatusListGet(out string ControllerStatusList, out string errstring)
        {
            errstring = string.Empty;
            ControllerStatusList = string.Empty;

            // A null m_socket returns at once with ControllerStatusList already cleared above.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strMethodName = "ControllerStatusListGet";
            string strParameters = "char*";
            string strCommand;
            string strRecv;

            // The command text is built in two steps; the result is
            // ControllerStatusListGet(char*).
            strCommand = strMethodName + "(" + strParameters;
            strCommand += ")";
            strRecv = string.Empty;

            int error = m_socket.DeviceQuery(strCommand, out strRecv);

            if (error == 0)
            {
                // An empty reply goes to the Error_005 branch below instead of being split.
                if (strRecv.Length > 0)
                {	// No error, read the output
                    strRecv = strRecv.Trim();
                    int errorNumber = 0;

                    string[] recvBuffer = strRecv.Split(new char[] { ',' });
                    int bufferSize = recvBuffer.Length;
                    // Split on a non-empty string always gives at least one field, so this test
                    // only separates one-field replies from replies that have a code and data.
                    if ((bufferSize >= 2))
                    {
                        if (Int32.TryParse(recvBuffer[0], out errorNumber))
                        {
                            if (errorNumber != 0)
                            {
                                // Only the numeric code is kept. Any data that followed a nonzero
                                // code is discarded, and ControllerStatusList stays empty.
                                errstring = errorNumber.ToString();
                            }
                            else
                            {
                                // Fields 1 to bufferSize - 2 are copied. Example: "0,s0,s1,s2,X"
                                // has five fields, so indexes 1 to 3 give "s0, s1, s2".
                                for (int index = 1; index < bufferSize - 1; index++)
                                {
                                    if (string.IsNullOrEmpty(ControllerStatusList))
                                    {
                                        ControllerStatusList = recvBuffer[index].Trim();
                                    }
                                    else
                                    {
                                        // Each repeated concatenation builds a new string, so a
                                        // reply with n items is copied about n times while the
                                        // result grows.
                                        ControllerStatusList = ControllerStatusList + ", " + recvBuffer[index].Trim();
                                    }
                                }
                            }
                        }
                        else
                        {
                            errstring = strCommand + "() has failed: An Error has occurred during " + recvBuffer[0] + " converstion to int type";
                        }

                    }
                    else
                    {   // The reply is not a valid reply:  EE,data or EE
                        // A reply of one field, numeric or not, reaches this line. Its text is
                        // returned as the error message and the code field is not parsed.
                        errstring = strRecv;
                    }
                }
                else
                {	// No error but the data are not valid
                    this.LogResponseError("Error_005", out errstring, strCommand, strRecv);
                }
            }
            else if (error == -2)
            {	// Invalide argument parameter(s)
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                // The socket's last error text is read here, after the failed query, and added to
                // the resource message.
                string strLastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastErrorMsg.Length > 0)
                {
                    errstring = errstring + strLastErrorMsg;
                }
            }

            if (!string.IsNullOrEmpty(errstring))
            {	// Error
                return -1;
            }
            // No Error
            return 0;
        }
        /// <summary>
        /// Fetches the error list and joins every reply field between the code field and the last
        /// field into ErrorsList with ", ".
        /// </summary>
        public int ErrorListGet(out string ErrorsList, out string errstring)
        {
            errstring = string.Empty;
            ErrorsList = string.Empty;

            if (m_socket == null)
            {
                // Missing link: returns -1 with the Error_001 text before any command is
                // formatted.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strMethodName = "ErrorListGet";
            string strParameters = "char*";
            string strCommand;
            string strRecv;

            // Gives ErrorsList(char*)… precisely "ErrorListGet(char*)"; the method name and the
            // argument are concatenated with no spaces.
            strCommand = strMethodName + "(" + strParameters;
            strCommand += ")";
            strRecv = string.Empty;

            int error = m_socket.DeviceQuery(strCommand, out strRecv);

            if (error == 0)
            {
                if (strRecv.Length > 0)
                {	// No error, read the output
                    strRecv = strRecv.Trim();
                    int errorNumber = 0;

                    // Splitting uses only ',' as separator, so spaces after commas are removed by
                    // the Trim on each item in the loop, not by the split.
                    string[] recvBuffer = strRecv.Split(new char[] { ',' });
                    int bufferSize = recvBuffer.Length;
                    // Example: "0" alone has bufferSize 1 and is reported as an error, while "0,X"
                    // has bufferSize 2 and succeeds with an empty ErrorsList.
                    if ((bufferSize >= 2))
                    {
                        if (Int32.TryParse(recvBuffer[0], out errorNumber))
                        {
                            if (errorNumber != 0)
                            {
                                // errstring receives the code as text, so a caller can parse it
                                // back to an integer; resource lookup is not used on this path.
                                errstring = errorNumber.ToString();
                            }
                            else
                            {
                                // For "0,E1, E2 ,X" the fields are "0", "E1", " E2 " and "X".
                                // Trimming each copied field gives ErrorsList "E1, E2".
                                for (int index = 1; index < bufferSize - 1; index++)
                                {
                                    if (string.IsNullOrEmpty(ErrorsList))
                                    {
                                        ErrorsList = recvBuffer[index].Trim();
                                    }
                                    else
                                    {
                                        ErrorsList = ErrorsList + ", " + recvBuffer[index].Trim();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // TryParse accepts a leading sign and surrounding white space but not
                            // decimals, so "1.5" as a first field lands here.
                            errstring = strCommand + "() has failed: An Error has occurred during " + recvBuffer[0] + " converstion to int type";
                        }

                    }
                    else
                    {   // The reply is not a valid reply:  EE,data or EE
                        errstring = strRecv;
                    }
                }
                else
                {	// No error but the data are not valid
                    // Error_005 is the resource key used for a successful transfer that returned
                    // no text.
                    this.LogResponseError("Error_005", out errstring, strCommand, strRecv);
                }
            }
            else if (error == -2)
            {	// Invalide argument parameter(s)
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                // Error_007 is used only when DeviceQuery reports -1; the socket's own message,
                // when present, gives the detail.
                string strLastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastErrorMsg.Length > 0)
                {
                    errstring = errstring + strLastErrorMsg;
                }
            }

            // The return value is derived from errstring alone, so every error branch above has to
            // leave it non-empty to produce -1.
            if (!string.IsNullOrEmpty(errstring))
            {	// Error
                return -1;
            }
            // No Error
            return 0;
        }
        /// <summary>
        /// Queries the event list; EventList receives the reply fields between the leading code and
        /// the final field, joined by ", ".
        /// </summary>
        public int EventListGet(out string EventList, out string errstring)
        {
            errstring = string.Empty;
            EventList = string.Empty;

            if (m_socket == null)
            {
                // Same null-link guard as the other getters: -1 and the Error_001 text.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strMethodName = "EventListGet";
            string strParameters = "char*";
            string strCommand;
            string strRecv;

            // Produces EventListGet(char*) as the text sent to the controller.
            strCommand = strMethodName + "(" + strParameters;
            strCommand += ")";
            strRecv = string.Empty;

            int error = m_socket.DeviceQuery(strCommand, out strRecv);

            if (error == 0)
            {
                if (strRecv.Length > 0)
                {	// No error, read the output
                    strRecv = strRecv.Trim();
                    int errorNumber = 0;

                    // Every comma in the trimmed reply yields a field, and an empty segment
                    // between two commas becomes an empty field.
                    string[] recvBuffer = strRecv.Split(new char[] { ',' });
                    int bufferSize = recvBuffer.Length;
                    if ((bufferSize >= 2))
                    {
                        // The code field must parse as Int32. A value outside the Int32 range also
                        // fails TryParse and is reported as a conversion error.
                        if (Int32.TryParse(recvBuffer[0], out errorNumber))
                        {
                            if (errorNumber != 0)
                            {
                                errstring = errorNumber.ToString();
                            }
                            else
                            {
                                // Example: "0,ev1,,ev2,X" gives fields "0", "ev1", "", "ev2" and
                                // "X". The empty field adds ", " with nothing after it, so
                                // EventList becomes "ev1, , ev2".
                                for (int index = 1; index < bufferSize - 1; index++)
                                {
                                    if (string.IsNullOrEmpty(EventList))
                                    {
                                        EventList = recvBuffer[index].Trim();
                                    }
                                    else
                                    {
                                        EventList = EventList + ", " + recvBuffer[index].Trim();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Conversion failure: EventList stays empty and this message becomes
                            // errstring.
                            errstring = strCommand + "() has failed: An Error has occurred during " + recvBuffer[0] + " converstion to int type";
                        }

                    }
                    else
                    {   // The reply is not a valid reply:  EE,data or EE
                        // A reply with no comma at all comes here, and its whole text becomes
                        // errstring.
                        errstring = strRecv;
                    }
                }
                else
                {	// No error but the data are not valid
                    // An empty reply does not reach the split; the logging helper supplies
                    // errstring instead.
                    this.LogResponseError("Error_005", out errstring, strCommand, strRecv);
                }
            }
            else if (error == -2)
            {	// Invalide argument parameter(s)
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                string strLastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastErrorMsg.Length > 0)
                {
                    // With an empty last-error string, errstring is exactly the Error_007 resource
                    // text.
                    errstring = errstring + strLastErrorMsg;
                }
            }

            if (!string.IsNullOrEmpty(errstring))
            {	// Error
                return -1;
            }
            // No Error
            return 0;
        }
        /// <summary>
        /// Fetches the gathering list as one ", "-joined string in list. The parsing is the same as
        /// in the other list getters.
        /// </summary>
        public int GatheringListGet(out string list, out string errstring)
        {
            errstring = string.Empty;
            list = string.Empty;

            if (m_socket == null)
            {
                // Guard against calling before a link exists; list is already empty here.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strMethodName = "GatheringListGet";
            string strParameters = "char*";
            string strCommand;
            string strRecv;

            // The command is GatheringListGet(char*); the literal "char*" is part of the text
            // sent.
            strCommand = strMethodName + "(" + strParameters;
            strCommand += ")";
            strRecv = string.Empty;

            int error = m_socket.DeviceQuery(strCommand, out strRecv);

            if (error == 0)
            {
                if (strRecv.Length > 0)
                {	// No error, read the output
                    strRecv = strRecv.Trim();
                    int errorNumber = 0;

                    // The split runs on the trimmed reply, so the last field carries no trailing
                    // newline.
                    string[] recvBuffer = strRecv.Split(new char[] { ',' });
                    int bufferSize = recvBuffer.Length;
                    // The code field plus at least one more field are needed to go on parsing.
                    if ((bufferSize >= 2))
                    {
                        if (Int32.TryParse(recvBuffer[0], out errorNumber))
                        {
                            if (errorNumber != 0)
                            {
                                // For reply "-3,anything", errstring becomes "-3" and the method
                                // returns -1.
                                errstring = errorNumber.ToString();
                            }
                            else
                            {
                                // Worked case: "0,G.Pos,G.Vel,X" gives list "G.Pos, G.Vel"; the
                                // final field X is left out.
                                for (int index = 1; index < bufferSize - 1; index++)
                                {
                                    if (string.IsNullOrEmpty(list))
                                    {
                                        list = recvBuffer[index].Trim();
                                    }
                                    else
                                    {
                                        // list gains ", " and the next trimmed field for every
                                        // item after the first non-empty one.
                                        list = list + ", " + recvBuffer[index].Trim();
                                    }
                                }
                            }
                        }
                        else
                        {
                            errstring = strCommand + "() has failed: An Error has occurred during " + recvBuffer[0] + " converstion to int type";
                        }

                    }
                    else
                    {   // The reply is not a valid reply:  EE,data or EE
                        // A single-field reply is returned as the error text unchanged.
                        errstring = strRecv;
                    }
                }
                else
                {	// No error but the data are not valid
                    // Helper call for an empty reply after a successful query.
                    this.LogResponseError("Error_005", out errstring, strCommand, strRecv);
                }
            }
            else if (error == -2)
            {	// Invalide argument parameter(s)
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                string strLastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastErrorMsg.Length > 0)
                {
                    // The socket detail is appended directly to the resource text with no
                    // separator.
                    errstring = errstring + strLastErrorMsg;
                }
            }

            if (!string.IsNullOrEmpty(errstring))
            {	// Error
                return -1;
            }
            // No Error
            return 0;
        }
        /// <summary>
        /// Same query and parse sequence for GatheringExtendedListGet; list holds the joined middle
        /// fields of the reply.
        /// </summary>
        public int GatheringExtendedListGet(out string list, out string errstring)
        {
            errstring = string.Empty;
            list = string.Empty;

            if (m_socket == null)
            {
                // -1 and the Error_001 text when there is no link.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strMethodName = "GatheringExtendedListGet";
            string strParameters = "char*";
            string strCommand;
            string strRecv;

            // The resulting command text is GatheringExtendedListGet(char*).
            strCommand = strMethodName + "(" + strParameters;
            strCommand += ")";
            strRecv = string.Empty;

            int error = m_socket.DeviceQuery(strCommand, out strRecv);

            if (error == 0)
            {
                if (strRecv.Length > 0)
                {	// No error, read the output
                    strRecv = strRecv.Trim();
                    int errorNumber = 0;

                    // Field 0 holds the code and later fields hold the data; the last field is
                    // skipped by the loop below.
                    string[] recvBuffer = strRecv.Split(new char[] { ',' });
                    int bufferSize = recvBuffer.Length;
                    // Replies of one field are treated as errors whatever their content.
                    if ((bufferSize >= 2))
                    {
                        if (Int32.TryParse(recvBuffer[0], out errorNumber))
                        {
                            if (errorNumber != 0)
                            {
                                errstring = errorNumber.ToString();
                            }
                            else
                            {
                                // For a reply with k fields and code 0, k - 2 items are copied.
                                // Five fields give three items, and two fields give none.
                                for (int index = 1; index < bufferSize - 1; index++)
                                {
                                    if (string.IsNullOrEmpty(list))
                                    {
                                        list = recvBuffer[index].Trim();
                                    }
                                    else
                                    {
                                        list = list + ", " + recvBuffer[index].Trim();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The unparsed first field is quoted in the message, and list stays
                            // empty.
                            errstring = strCommand + "() has failed: An Error has occurred during " + recvBuffer[0] + " converstion to int type";
                        }

                    }
                    else
                    {   // The reply is not a valid reply:  EE,data or EE
                        // The raw trimmed reply is passed back as errstring.
                        errstring = strRecv;
                    }
                }
                else
                {	// No error but the data are not valid
                    // An empty reply goes to the shared logging helper.
                    this.LogResponseError("Error_005", out errstring, strCommand, strRecv);
                }
            }
            else if (error == -2)
            {	// Invalide argument parameter(s)
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                string strLastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastErrorMsg.Length > 0)
                {
                    // Last-error text is added only when the socket reports some.
                    errstring = errstring + strLastErrorMsg;
                }
            }

            if (!string.IsNullOrEmpty(errstring))
            {	// Error
                return -1;
            }
            // No Error
            return 0;
        }
        /// <summary>
        /// Same sequence for GatheringExternalListGet; list receives the reply fields between the
        /// code and the final field.
        /// </summary>
        public int GatheringExternalListGet(out string list, out string errstring)
        {
            errstring = string.Empty;
            list = string.Empty;

            if (m_socket == null)
            {
                // The null-socket guard returns before any formatting or I/O.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strMethodName = "GatheringExternalListGet";
            string strParameters = "char*";
            string strCommand;
            string strRecv;

            // The command sent is GatheringExternalListGet(char*).
            strCommand = strMethodName + "(" + strParameters;
            strCommand += ")";
            strRecv = string.Empty;

            int error = m_socket.DeviceQuery(strCommand, out strRecv);

            if (error == 0)
            {
                if (strRecv.Length > 0)
                {	// No error, read the output
                    strRecv = strRecv.Trim();
                    int errorNumber = 0;

                    // Trim first, then split on ','. Commas inside an item are not escaped, so
                    // such an item splits into several fields.
                    string[] recvBuffer = strRecv.Split(new char[] { ',' });
                    int bufferSize = recvBuffer.Length;
                    if ((bufferSize >= 2))
                    {
                        if (Int32.TryParse(recvBuffer[0], out errorNumber))
                        {
                            if (errorNumber != 0)
                            {
                                // A nonzero code ends parsing, and only the code text is returned.
                                errstring = errorNumber.ToString();
                            }
                            else
                            {
                                // Example: "0,Ext1,X" has three fields, index runs only at 1, and
                                // list becomes "Ext1".
                                for (int index = 1; index < bufferSize - 1; index++)
                                {
                                    if (string.IsNullOrEmpty(list))
                                    {
                                        list = recvBuffer[index].Trim();
                                    }
                                    else
                                    {
                                        list = list + ", " + recvBuffer[index].Trim();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A first field such as "OK" cannot parse as Int32 and is reported
                            // here.
                            errstring = strCommand + "() has failed: An Error has occurred during " + recvBuffer[0] + " converstion to int type";
                        }

                    }
                    else
                    {   // The reply is not a valid reply:  EE,data or EE
                        // A one-field reply is used as the error text.
                        errstring = strRecv;
                    }
                }
                else
                {	// No error but the data are not valid
                    // With no reply text, errstring comes from LogResponseError.
                    this.LogResponseError("Error_005", out errstring, strCommand, strRecv);
                }
            }
            else if (error == -2)
            {	// Invalide argument parameter(s)
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                string strLastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastErrorMsg.Length > 0)
                {
                    // The socket message is appended without a separator.
                    errstring = errstring + strLastErrorMsg;
                }
            }

            if (!string.IsNullOrEmpty(errstring))
            {	// Error
                return -1;
            }
            // No Error
            return 0;
        }
        /// <summary>
        /// Fetches the group status list and joins the middle reply fields into GroupStatusList
        /// with ", ".
        /// </summary>
        public int GroupStatusListGet(out string GroupStatusList, out string errstring)
        {
            errstring = string.Empty;
            GroupStatusList = string.Empty;

            if (m_socket == null)
            {
                // -1 with the Error_001 text when m_socket is null.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strMethodName = "GroupStatusListGet";
            string strParameters = "char*";
            string strCommand;
            string strRecv;

            // Forms GroupStatusListGet(char*).
            strCommand = strMethodName + "(" + strParameters;
            strCommand += ")";
            strRecv = string.Empty;

            int error = m_socket.DeviceQuery(strCommand, out strRecv);

            if (error == 0)
            {
                if (strRecv.Length > 0)
                {	// No error, read the output
                    strRecv = strRecv.Trim();
                    int errorNumber = 0;

                    // Fields are split on ',' only. Spaces around items are removed later, one
                    // field at a time, by Trim.
                    string[] recvBuffer = strRecv.Split(new char[] { ',' });
                    int bufferSize = recvBuffer.Length;
                    // Fewer than two fields means there is no data part and the reply is treated
                    // as invalid.
                    if ((bufferSize >= 2))
                    {
                        if (Int32.TryParse(recvBuffer[0], out errorNumber))
                        {
                            if (errorNumber != 0)
                            {
                                // The code is converted back to text, so a reply code of "+5"
                                // becomes "5", because TryParse drops the sign.
                                errstring = errorNumber.ToString();
                            }
                            else
                            {
                                // Example: "0,0:NOTINIT,1:READY,X" gives GroupStatusList
                                // "0:NOTINIT, 1:READY"; the last field is not copied.
                                for (int index = 1; index < bufferSize - 1; index++)
                                {
                                    if (string.IsNullOrEmpty(GroupStatusList))
                                    {
                                        GroupStatusList = recvBuffer[index].Trim();
                                    }
                                    else
                                    {
                                        GroupStatusList = GroupStatusList + ", " + recvBuffer[index].Trim();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Non-integer code field: conversion message, and GroupStatusList
                            // stays empty.
                            errstring = strCommand + "() has failed: An Error has occurred during " + recvBuffer[0] + " converstion to int type";
                        }

                    }
                    else
                    {   // The reply is not a valid reply:  EE,data or EE
                        // A reply with no comma becomes errstring.
                        errstring = strRecv;
                    }
                }
                else
                {	// No error but the data are not valid
                    // Empty reply: errstring is set by LogResponseError through its out parameter.
                    this.LogResponseError("Error_005", out errstring, strCommand, strRecv);
                }
            }
            else if (error == -2)
            {	// Invalide argument parameter(s)
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                string strLastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastErrorMsg.Length > 0)
                {
                    // The socket detail is appended when it exists.
                    errstring = errstring + strLastErrorMsg;
                }
            }

            if (!string.IsNullOrEmpty(errstring))
            {	// Error
                return -1;
            }
            // No Error
            return 0;
        }
        /// <summary>
        /// Fetches the internal hardware list into InternalHardwareList, joining the reply fields
        /// between the code field and the final field.
        /// </summary>
        public int HardwareInternalListGet(out string InternalHardwareList, out string errstring)
        {
            errstring = string.Empty;
            InternalHardwareList = string.Empty;

            if (m_socket == null)
            {
                // The link check comes before any command text is built.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strMethodName = "HardwareInternalListGet";
            string strParameters = "char*";
            string strCommand;
            string strRecv;

            // Sent as HardwareInternalListGet(char*).
            strCommand = strMethodName + "(" + strParameters;
            strCommand += ")";
            strRecv = string.Empty;

            int error = m_socket.DeviceQuery(strCommand, out strRecv);

            if (error == 0)
            {
                if (strRecv.Length > 0)
                {	// No error, read the output
                    strRecv = strRecv.Trim();
                    int errorNumber = 0;

                    // Each comma-separated segment becomes one entry in recvBuffer.
                    string[] recvBuffer = strRecv.Split(new char[] { ',' });
                    int bufferSize = recvBuffer.Length;
                    // A reply needs at least two fields for the code to be parsed at all.
                    if ((bufferSize >= 2))
                    {
                        if (Int32.TryParse(recvBuffer[0], out errorNumber))
                        {
                            if (errorNumber != 0)
                            {
                                // A nonzero code is returned as text, and InternalHardwareList is
                                // left empty.
                                errstring = errorNumber.ToString();
                            }
                            else
                            {
                                // Example: "0,h1,h2,h3,h4,X" has six fields, so four items are
                                // joined: "h1, h2, h3, h4".
                                for (int index = 1; index < bufferSize - 1; index++)
                                {
                                    if (string.IsNullOrEmpty(InternalHardwareList))
                                    {
                                        InternalHardwareList = recvBuffer[index].Trim();
                                    }
                                    else
                                    {
                                        InternalHardwareList = InternalHardwareList + ", " + recvBuffer[index].Trim();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Conversion failure: the message names the command and the bad first
                            // field.
                            errstring = strCommand + "() has failed: An Error has occurred during " + recvBuffer[0] + " converstion to int type";
                        }

                    }
                    else
                    {   // The reply is not a valid reply:  EE,data or EE
                        // A one-field reply is returned unchanged as the error text.
                        errstring = strRecv;
                    }
                }
                else
                {	// No error but the data are not valid
                    // An empty reply is logged through the helper, which sets errstring.
                    this.LogResponseError("Error_005", out errstring, strCommand, strRecv);
                }
            }
            else if (error == -2)
            {	// Invalide argument parameter(s)
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                string strLastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastErrorMsg.Length > 0)
                {
                    // The socket's last error text follows the Error_007 message directly.
                    errstring = errstring + strLastErrorMsg;
                }
            }

            if (!string.IsNullOrEmpty(errstring))
            {	// Error
                return -1;
            }
            // No Error
            return 0;
        }
        /// <summary>
        /// Fetches the objects list and returns the middle fields of the reply joined with ", " in
        /// ObjectsList.
        /// </summary>
        public int ObjectsListGet(out string ObjectsList, out string errstring)
        {
            errstring = string.Empty;
            ObjectsList = string.Empty;

            if (m_socket == null)
            {
                // Without a link the method returns -1 at once.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strMethodName = "ObjectsListGet";
            string strParameters = "char*";
            string strCommand;
            string strRecv;

            // Command text: ObjectsListGet(char*).
            strCommand = strMethodName + "(" + strParameters;
            strCommand += ")";
            strRecv = string.Empty;

            int error = m_socket.DeviceQuery(strCommand, out strRecv);

            if (error == 0)
            {
                if (strRecv.Length > 0)
                {	// No error, read the output
                    strRecv = strRecv.Trim();
                    int errorNumber = 0;

                    // A long reply gives a large array. Because of the string concatenation in the
                    // loop, the work grows with both the number of items and their length.
                    string[] recvBuffer = strRecv.Split(new char[] { ',' });
                    int bufferSize = recvBuffer.Length;
                    // At least two fields are required to parse the code.
                    if ((bufferSize >= 2))
                    {
                        if (Int32.TryParse(recvBuffer[0], out errorNumber))
                        {
                            if (errorNumber != 0)
                            {
                                // Any nonzero parsed code, positive or negative, is treated as a
                                // failure.
                                errstring = errorNumber.ToString();
                            }
                            else
                            {
                                // With reply "0,A,X", only "A" is copied.
                                for (int index = 1; index < bufferSize - 1; index++)
                                {
                                    if (string.IsNullOrEmpty(ObjectsList))
                                    {
                                        ObjectsList = recvBuffer[index].Trim();
                                    }
                                    else
                                    {
                                        ObjectsList = ObjectsList + ", " + recvBuffer[index].Trim();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The code field could not be parsed as an integer.
                            errstring = strCommand + "() has failed: An Error has occurred during " + recvBuffer[0] + " converstion to int type";
                        }

                    }
                    else
                    {   // The reply is not a valid reply:  EE,data or EE
                        // A single-field reply is passed back as the error text.
                        errstring = strRecv;
                    }
                }
                else
                {	// No error but the data are not valid
                    // An empty reply with a successful transfer comes here.
                    this.LogResponseError("Error_005", out errstring, strCommand, strRecv);
                }
            }
            else if (error == -2)
            {	// Invalide argument parameter(s)
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                string strLastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastErrorMsg.Length > 0)
                {
                    // The socket message, when present, is appended to the resource text.
                    errstring = errstring + strLastErrorMsg;
                }
            }

            if (!string.IsNullOrEmpty(errstring))
            {	// Error
                return -1;
            }
            // No Error
            return 0;
        }
        /// <summary>
        /// Fetches the positioner error list. The code field decides between success and error, and
        /// the middle fields fill PositionerErrorList.
        /// </summary>
        public int PositionerErrorListGet(out string PositionerErrorList, out string errstring)
        {
            errstring = string.Empty;
            PositionerErrorList = string.Empty;

            if (m_socket == null)
            {
                // -1 and the Error_001 text when m_socket is null.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strMethodName = "PositionerErrorListGet";
            string strParameters = "char*";
            string strCommand;
            string strRecv;

            // Produces PositionerErrorListGet(char*).
            strCommand = strMethodName + "(" + strParameters;
            strCommand += ")";
            strRecv = string.Empty;

            int error = m_socket.DeviceQuery(strCommand, out strRecv);

            if (error == 0)
            {
                if (strRecv.Length > 0)
                {	// No error, read the output
                    strRecv = strRecv.Trim();
                    int errorNumber = 0;

                    // Fields are split on commas after trimming.
                    string[] recvBuffer = strRecv.Split(new char[] { ',' });
                    int bufferSize = recvBuffer.Length;
                    if ((bufferSize >= 2))
                    {
                        if (Int32.TryParse(recvBuffer[0], out errorNumber))
                        {
                            if (errorNumber != 0)
                            {
                                // Reply "-1,..." gives errstring "-1" and an empty
                                // PositionerErrorList.
                                errstring = errorNumber.ToString();
                            }
                            else
                            {
                                // For a two-field reply the condition 1 < 1 fails at once, so
                                // success comes with an empty list.
                                for (int index = 1; index < bufferSize - 1; index++)
                                {
                                    if (string.IsNullOrEmpty(PositionerErrorList))
                                    {
                                        PositionerErrorList = recvBuffer[index].Trim();
                                    }
                                    else
                                    {
                                        PositionerErrorList = PositionerErrorList + ", " + recvBuffer[index].Trim();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The message quotes the unparsed first field.
                            errstring = strCommand + "() has failed: An Error has occurred during " + recvBuffer[0] + " converstion to int type";
                        }

                    }
                    else
                    {   // The reply is not a valid reply:  EE,data or EE
                        // The trimmed reply becomes the message when it has only one field.
                        errstring = strRecv;
                    }
                }
                else
                {	// No error but the data are not valid
                    // An empty reply is sent to LogResponseError.
                    this.LogResponseError("Error_005", out errstring, strCommand, strRecv);
                }
            }
            else if (error == -2)
            {	// Invalide argument parameter(s)
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                string strLastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastErrorMsg.Length > 0)
                {
                    // The last-error text is concatenated onto the resource message.
                    errstring = errstring + strLastErrorMsg;
                }
            }

            if (!string.IsNullOrEmpty(errstring))
            {	// Error
                return -1;
            }
            // No Error
            return 0;
        }
        /// <summary>
        /// Fetches the positioner hardware status list into PositionerHardwareStatusList, with the
        /// same split, parse and join steps as the other list getters.
        /// </summary>
        public int PositionerHardwareStatusListGet(out string PositionerHardwareStatusList, out string errstring)
        {
            errstring = string.Empty;
            PositionerHardwareStatusList = string.Empty;

            if (m_socket == null)
            {
                // The null-link guard returns -1 before any I/O.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strMethodName = "PositionerHardwareStatusListGet";
            string strParameters = "char*";
            string strCommand;
            string strRecv;

            // The command is PositionerHardwareStatusListGet(char*).
            strCommand = strMethodName + "(" + strParameters;
            strCommand += ")";
            strRecv = string.Empty;

            int error = m_socket.DeviceQuery(strCommand, out strRecv);

            if (error == 0)
            {
                if (strRecv.Length > 0)
                {	// No error, read the output
                    strRecv = strRecv.Trim();
                    int errorNumber = 0;

                    // Splitting happens only after the reply is known to be non-empty.
                    string[] recvBuffer = strRecv.Split(new char[] { ',' });
                    int bufferSize = recvBuffer.Length;
                    if ((bufferSize >= 2))
                    {
                        if (Int32.TryParse(recvBuffer[0], out errorNumber))
                        {
                            if (errorNumber != 0)
                            {
                                // A nonzero code gives errstring as its numeric text and leaves
                                // the list empty.
                                errstring = errorNumber.ToString();
                            }
                            else
                            {
                                // Example: "0,bit0,bit1,X" gives "bit0, bit1".
                                for (int index = 1; index < bufferSize - 1; index++)
                                {
                                    if (string.IsNullOrEmpty(PositionerHardwareStatusList))
                                    {
                                        PositionerHardwareStatusList = recvBuffer[index].Trim();
                                    }
                                    else
                                    {
                                        PositionerHardwareStatusList = PositionerHardwareStatusList + ", " + recvBuffer[index].Trim();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A non-numeric code field is reported with the command text.
                            errstring = strCommand + "() has failed: An Error has occurred during " + recvBuffer[0] + " converstion to int type";
                        }

                    }
                    else
                    {   // The reply is not a valid reply:  EE,data or EE
                        // One field only: the reply is used as the error message.
                        errstring = strRecv;
                    }
                }
                else
                {	// No error but the data are not valid
                    // An empty reply: the helper sets errstring.
                    this.LogResponseError("Error_005", out errstring, strCommand, strRecv);
                }
            }
            else if (error == -2)
            {	// Invalide argument parameter(s)
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                string strLastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastErrorMsg.Length > 0)
                {
                    // Socket detail text is appended.
                    errstring = errstring + strLastErrorMsg;
                }
            }

            if (!string.IsNullOrEmpty(errstring))
            {	// Error
                return -1;
            }
            // No Error
            return 0;
        }
        /// <summary>
        /// Fetches the positioner driver status list into PositionerDriverStatusList; the middle
        /// reply fields are joined with ", ".
        /// </summary>
        public int PositionerDriverStatusListGet(out string PositionerDriverStatusList, out string errstring)
        {
            errstring = string.Empty;
            PositionerDriverStatusList = string.Empty;

            if (m_socket == null)
            {
                // Same Error_001 guard as the other methods.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strMethodName = "PositionerDriverStatusListGet";
            string strParameters = "char*";
            string strCommand;
            string strRecv;

            // Command: PositionerDriverStatusListGet(char*).
            strCommand = strMethodName + "(" + strParameters;
            strCommand += ")";
            strRecv = string.Empty;

            int error = m_socket.DeviceQuery(strCommand, out strRecv);

            if (error == 0)
            {
                if (strRecv.Length > 0)
                {	// No error, read the output
                    strRecv = strRecv.Trim();
                    int errorNumber = 0;

                    // Comma split of the trimmed reply.
                    string[] recvBuffer = strRecv.Split(new char[] { ',' });
                    int bufferSize = recvBuffer.Length;
                    if ((bufferSize >= 2))
                    {
                        if (Int32.TryParse(recvBuffer[0], out errorNumber))
                        {
                            if (errorNumber != 0)
                            {
                                // Only the code text survives a nonzero result.
                                errstring = errorNumber.ToString();
                            }
                            else
                            {
                                // Items 1 to bufferSize - 2 are joined. With four fields, items 1
                                // and 2 go in.
                                for (int index = 1; index < bufferSize - 1; index++)
                                {
                                    if (string.IsNullOrEmpty(PositionerDriverStatusList))
                                    {
                                        PositionerDriverStatusList = recvBuffer[index].Trim();
                                    }
                                    else
                                    {
                                        PositionerDriverStatusList = PositionerDriverStatusList + ", " + recvBuffer[index].Trim();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The message names the command and the field that failed to parse.
                            errstring = strCommand + "() has failed: An Error has occurred during " + recvBuffer[0] + " converstion to int type";
                        }

                    }
                    else
                    {   // The reply is not a valid reply:  EE,data or EE
                        // A single-field reply is returned as the error text.
                        errstring = strRecv;
                    }
                }
                else
                {	// No error but the data are not valid
                    // An empty reply goes to the logging helper.
                    this.LogResponseError("Error_005", out errstring, strCommand, strRecv);
                }
            }
            else if (error == -2)
            {	// Invalide argument parameter(s)
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                string strLastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastErrorMsg.Length > 0)
                {
                    // Any last-error text is appended after Error_007.
                    errstring = errstring + strLastErrorMsg;
                }
            }

            if (!string.IsNullOrEmpty(errstring))
            {	// Error
                return -1;
            }
            // No Error
            return 0;
        }
        /// <summary>
        /// Fetches the referencing action list into list, as the ", "-joined middle fields of the
        /// reply.
        /// </summary>
        public int ReferencingActionListGet(out string list, out string errstring)
        {
            errstring = string.Empty;
            list = string.Empty;

            if (m_socket == null)
            {
                // -1 when no link is present.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strMethodName = "ReferencingActionListGet";
            string strParameters = "char*";
            string strCommand;
            string strRecv;

            // Command: ReferencingActionListGet(char*).
            strCommand = strMethodName + "(" + strParameters;
            strCommand += ")";
            strRecv = string.Empty;

            int error = m_socket.DeviceQuery(strCommand, out strRecv);

            if (error == 0)
            {
                if (strRecv.Length > 0)
                {	// No error, read the output
                    strRecv = strRecv.Trim();
                    int errorNumber = 0;

                    // The reply is split on each comma.
                    string[] recvBuffer = strRecv.Split(new char[] { ',' });
                    int bufferSize = recvBuffer.Length;
                    if ((bufferSize >= 2))
                    {
                        if (Int32.TryParse(recvBuffer[0], out errorNumber))
                        {
                            if (errorNumber != 0)
                            {
                                // errstring holds the code in decimal, and list stays empty.
                                errstring = errorNumber.ToString();
                            }
                            else
                            {
                                // Example: "0,A1,A2,A3,X" gives list "A1, A2, A3".
                                for (int index = 1; index < bufferSize - 1; index++)
                                {
                                    if (string.IsNullOrEmpty(list))
                                    {
                                        list = recvBuffer[index].Trim();
                                    }
                                    else
                                    {
                                        list = list + ", " + recvBuffer[index].Trim();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The first field is not an integer.
                            errstring = strCommand + "() has failed: An Error has occurred during " + recvBuffer[0] + " converstion to int type";
                        }

                    }
                    else
                    {   // The reply is not a valid reply:  EE,data or EE
                        // A one-field reply becomes errstring.
                        errstring = strRecv;
                    }
                }
                else
                {	// No error but the data are not valid
                    // An empty reply: the helper supplies errstring.
                    this.LogResponseError("Error_005", out errstring, strCommand, strRecv);
                }
            }
            else if (error == -2)
            {	// Invalide argument parameter(s)
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                string strLastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastErrorMsg.Length > 0)
                {
                    // The socket detail is appended directly.
                    errstring = errstring + strLastErrorMsg;
                }
            }

            if (!string.IsNullOrEmpty(errstring))
            {	// Error
                return -1;
            }
            // No Error
            return 0;
        }
        /// <summary>
        /// Fetches the referencing sensor list into list, with the same parse as the other list
        /// getters.
        /// </summary>
        public int ReferencingSensorListGet(out string list, out string errstring)
        {
            errstring = string.Empty;
            list = string.Empty;

            if (m_socket == null)
            {
                // The guard returns before the command is built.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strMethodName = "ReferencingSensorListGet";
            string strParameters = "char*";
            string strCommand;
            string strRecv;

            // Command: ReferencingSensorListGet(char*).
            strCommand = strMethodName + "(" + strParameters;
            strCommand += ")";
            strRecv = string.Empty;

            int error = m_socket.DeviceQuery(strCommand, out strRecv);

            if (error == 0)
            {
                if (strRecv.Length > 0)
                {	// No error, read the output
                    strRecv = strRecv.Trim();
                    int errorNumber = 0;

                    // Split on commas after the trim.
                    string[] recvBuffer = strRecv.Split(new char[] { ',' });
                    int bufferSize = recvBuffer.Length;
                    if ((bufferSize >= 2))
                    {
                        if (Int32.TryParse(recvBuffer[0], out errorNumber))
                        {
                            if (errorNumber != 0)
                            {
                                // A nonzero code is returned as text.
                                errstring = errorNumber.ToString();
                            }
                            else
                            {
                                // Example: "0,S1,X" gives list "S1"; "0,X" gives an empty list
                                // with a 0 return.
                                for (int index = 1; index < bufferSize - 1; index++)
                                {
                                    if (string.IsNullOrEmpty(list))
                                    {
                                        list = recvBuffer[index].Trim();
                                    }
                                    else
                                    {
                                        list = list + ", " + recvBuffer[index].Trim();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Conversion failure message.
                            errstring = strCommand + "() has failed: An Error has occurred during " + recvBuffer[0] + " converstion to int type";
                        }

                    }
                    else
                    {   // The reply is not a valid reply:  EE,data or EE
                        // A single-field reply is returned as the error text.
                        errstring = strRecv;
                    }
                }
                else
                {	// No error but the data are not valid
                    // An empty reply is logged through the helper.
                    this.LogResponseError("Error_005", out errstring, strCommand, strRecv);
                }
            }
            else if (error == -2)
            {	// Invalide argument parameter(s)
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                string strLastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastErrorMsg.Length > 0)
                {
                    // Last-error text, when any, follows the resource message.
                    errstring = errstring + strLastErrorMsg;
                }
            }

            if (!string.IsNullOrEmpty(errstring))
            {	// Error
                return -1;
            }
            // No Error
            return 0;
        }
        /// <summary>
        /// Reads one parameter by section and name. ParameterValue receives only the second field
        /// of the reply, trimmed, when the code is 0.
        /// </summary>
        public int SystemIniParameterGet(string SectionName, string ParameterName, out string ParameterValue, out string errstring)
        {
            errstring = string.Empty;
            ParameterValue = string.Empty;

            if (m_socket == null)
            {
                // Checked before the arguments are touched, so a null link returns -1 even when
                // SectionName is null.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strMethodName = "SystemIniParameterGet";
            // Both names are trimmed and joined with commas, and Trim on a null name throws
            // NullReferenceException. Example: " Sec " and "Key" give the command
            // SystemIniParameterGet(Sec,Key,char*).
            string strParameters = SectionName.Trim() + "," + ParameterName.Trim() + "," + "char*";
            string strCommand;
            string strRecv;

            strCommand = strMethodName + "(" + strParameters;
            strCommand += ")";
            strRecv = string.Empty;

            int error = m_socket.DeviceQuery(strCommand, out strRecv);

            if (error == 0)
            {
                if (strRecv.Length > 0)
                {	// No error, read the output
                    strRecv = strRecv.Trim();
                    int errorNumber = 0;

                    // A value that itself contains commas is split like any other reply text.
                    string[] recvBuffer = strRecv.Split(new char[] { ',' });
                    // Unlike the list getters, the length is tested directly; two fields are
                    // enough for a value.
                    if ((recvBuffer.Length >= 2))
                    {
                        if (Int32.TryParse(recvBuffer[0], out errorNumber))
                        {
                            if (errorNumber != 0)
                            {
                                // A nonzero code leaves ParameterValue empty and returns the code
                                // as text.
                                errstring = errorNumber.ToString();
                            }
                            else
                            {
                                // Only field 1 is taken. Reply "0,12,5" gives "12", and every
                                // later field is dropped, where the list getters keep all fields
                                // but the last.
                                ParameterValue = recvBuffer[1].Trim();
                            }
                        }
                        else
                        {
                            // The message quotes the first field that failed to parse.
                            errstring = strCommand + "() has failed: An Error has occurred during " + recvBuffer[0] + " converstion to int type";
                        }

                    }
                    else
                    {   // The reply is not a valid reply:  EE,data or EE
                        // A lone code such as "0" ends here and gives -1 with errstring "0".
                        errstring = strRecv;
                    }
                }
                else
                {	// No error but the data are not valid
                    // An empty reply goes to the helper with key Error_005.
                    this.LogResponseError("Error_005", out errstring, strCommand, strRecv);
                }
            }
            else if (error == -2)
            {	// Invalide argument parameter(s)
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                string strLastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastErrorMsg.Length > 0)
                {
                    // The socket message is appended without a separator.
                    errstring = errstring + strLastErrorMsg;
                }
            }

            if (!string.IsNullOrEmpty(errstring))
            {	// Error
                return -1;
            }
            // No Error
            return 0;
        }
        /// <summary>
        /// Writes one parameter by section and name. It succeeds only when the reply has at least
        /// two fields and its first field parses to 0.
        /// </summary>
        public int SystemIniParameterSet(string SectionName, string ParameterName, string ParameterValue, out string errstring)
        {
            errstring = string.Empty;

            if (m_socket == null)
            {
                // The null-link guard comes before the arguments are trimmed.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string strMethodName = "SystemIniParameterSet";
            // All three arguments are trimmed, and any one that is null throws here. The value is
            // sent unescaped, so "1,2" makes the command SystemIniParameterSet(Sec,Key,1,2).
            string strParameters = SectionName.Trim() + "," + ParameterName.Trim() + "," + ParameterValue.Trim();
            string strCommand;
            string strRecv;

            strCommand = strMethodName + "(" + strParameters;
            strCommand += ")";
            strRecv = string.Empty;

            int error = m_socket.DeviceQuery(strCommand, out strRecv);

            if (error == 0)
            {
                if (strRecv.Length > 0)
                {	// No error, read the output
                    strRecv = strRecv.Trim();
                    int errorNumber = 0;

                    // Only the code field is used; any later fields are ignored.
                    string[] recvBuffer = strRecv.Split(new char[] { ',' });
                    // The reply "0" has one field and so fails with errstring "0". "0,X" passes
                    // the test.
                    if ((recvBuffer.Length >= 2))
                    {
                        if (Int32.TryParse(recvBuffer[0], out errorNumber))
                        {
                            if (errorNumber != 0)
                            {
                                // There is no else branch, so with code 0 nothing more is read and
                                // errstring stays empty.
                                errstring = errorNumber.ToString();
                            }
                        }
                        else
                        {
                            // A non-integer code field gives the conversion message.
                            errstring = strCommand + "() has failed: An Error has occurred during " + recvBuffer[0] + " converstion to int type";
                        }

                    }
                    else
                    {   // The reply is not a valid reply:  EE,data or EE
                        // A single-field reply is returned as errstring.
                        errstring = strRecv;
                    }
                }
                else
                {	// No error but the data are not valid
                    // An empty reply: the helper sets errstring.
                    this.LogResponseError("Error_005", out errstring, strCommand, strRecv);
                }
            }
            else if (error == -2)
            {	// Invalide argument parameter(s)
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                string strLastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastErrorMsg.Length > 0)
                {
                    // The socket detail text is appended.
                    errstring = errstring + strLastErrorMsg;
                }
            }

            if (!string.IsNullOrEmpty(errstring))
            {	// Error
                return -1;
            }
            // No Error
            return 0;
        }
        /// <summary>
        /// Reads one parameter by section and name with the SystemRefParameterGet command and
        /// returns the second reply field, trimmed, in ParameterValue.
        /// </summary>
        public int SystemRefParameterGet(string SectionName, string ParameterName, out string ParameterValue, out string errstring)
        {
            errstring = string.Empty;
            ParameterValue = string.Empty;

            if (m_socket == null)
            {
                // Returns -1 before any argument is trimmed when there is no link.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strMethodName = "SystemRefParameterGet";
            // Builds SystemRefParameterGet(Sec,Key,char*) from the trimmed names; a null name
            // throws NullReferenceException.
            string strParameters = SectionName.Trim() + "," + ParameterName.Trim() + "," + "char*";
            string strCommand;
            string strRecv;

            strCommand = strMethodName + "(" + strParameters;
            strCommand += ")";
            strRecv = string.Empty;

            int error = m_socket.DeviceQuery(strCommand, out strRecv);

            if (error == 0)
            {
                if (strRecv.Length > 0)
                {	// No error, read the output
                    strRecv = strRecv.Trim();
                    int errorNumber = 0;

                    string[] recvBuffer = strRecv.Split(new char[] { ',' });
                    // Two fields are enough: the code and the value.
                    if ((recvBuffer.Length >= 2))
                    {
                        if (Int32.TryParse(recvBuffer[0], out errorNumber))
                        {
                            if (errorNumber != 0)
                            {
                                // A nonzero code leaves ParameterValue empty.
                                errstring = errorNumber.ToString();
                            }
                            else
                            {
                                // Reply "0, 3.5 ,X" gives ParameterValue "3.5"; later fields are
                                // ignored.
                                ParameterValue = recvBuffer[1].Trim();
                            }
                        }
                        else
                        {
                            // The first field did not parse as Int32.
                            errstring = strCommand + "() has failed: An Error has occurred during " + recvBuffer[0] + " converstion to int type";
                        }

                    }
                    else
                    {   // The reply is not a valid reply:  EE,data or EE
                        // A one-field reply, "0" included, becomes errstring, and the method
                        // returns -1.
                        errstring = strRecv;
                    }
                }
                else
                {	// No error but the data are not valid
                    // An empty reply goes to the logging helper.
                    this.LogResponseError("Error_005", out errstring, strCommand, strRecv);
                }
            }
            else if (error == -2)
            {	// Invalide argument parameter(s)
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                string strLastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastErrorMsg.Length > 0)
                {
                    // The socket message is appended after Error_007.
                    errstring = errstring + strLastErrorMsg;
                }
            }

            if (!string.IsNullOrEmpty(errstring))
            {	// Error
                return -1;
            }
            // No Error
            return 0;
        }
        /// <summary>
        /// Writes one parameter with the SystemRefParameterSet command and checks only the integer
        /// code in the reply.
        /// </summary>
        public int SystemRefParameterSet(string SectionName, string ParameterName, string ParameterValue, out string errstring)
        {
            errstring = string.Empty;

            if (m_socket == null)
            {
                // Returns -1 when there is no link, before anything is formatted.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string strMethodName = "SystemRefParameterSet";
            // Each argument is trimmed and joined with commas, with no escaping, so a comma in
            // ParameterValue becomes an extra argument in the command text.
            string strParameters = SectionName.Trim() + "," + ParameterName.Trim() + "," + ParameterValue.Trim();
            string strCommand;
            string strRecv;

            strCommand = strMethodName + "(" + strParameters;
            strCommand += ")";
            strRecv = string.Empty;

            int error = m_socket.DeviceQuery(strCommand, out strRecv);

            if (error == 0)
            {
                if (strRecv.Length > 0)
                {	// No error, read the output
                    strRecv = strRecv.Trim();
                    int errorNumber = 0;

                    // Only recvBuffer[0] matters on this path.
                    string[] recvBuffer = strRecv.Split(new char[] { ',' });
                    // The reply needs a code and at least one more field; "0" alone fails.
                    if ((recvBuffer.Length >= 2))
                    {
                        if (Int32.TryParse(recvBuffer[0], out errorNumber))
                        {
                            if (errorNumber != 0)
                            {
                                // A nonzero code is returned as text; with code 0, errstring stays
                                // empty and the method returns 0.
                                errstring = errorNumber.ToString();
                            }
                        }
                        else
                        {
                            // Conversion failure message for a non-numeric code field.
                            errstring = strCommand + "() has failed: An Error has occurred during " + recvBuffer[0] + " converstion to int type";
                        }

                    }
                    else
                    {   // The reply is not a valid reply:  EE,data or EE
                        // A single-field reply is passed back as the error text.
                        errstring = strRecv;
                    }
                }
                else
                {	// No error but the data are not valid
                    // An empty reply is handled by LogResponseError.
                    this.LogResponseError("Error_005", out errstring, strCommand, strRecv);
                }
            }
            else if (error == -2)
            {	// Invalide argument parameter(s)
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                string strLastErrorMsg = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastErrorMsg.Length > 0)
                {
                    // Any socket detail is appended to the resource text.
                    errstring = errstring + strLastErrorMsg;
                }
            }

            if (!string.IsNullOrEmpty(errstring))
            {	// Error
                return -1;
            }
            // No Error
            return 0;
        }
    }
}
