/*
 * Wraps controller commands as synchronous text queries: each public method checks that m_socket
 * exists, builds a command string of the form Name(arg,arg,...), sends it with
 * m_socket.DeviceQuery and parses the comma-separated reply. Field 0 of the reply is an integer
 * status, and the fields after it carry output values in the same order as the placeholder
 * arguments (such as double* or char*) written into the command. Failures become text in
 * errstring, taken from m_resManager resource strings, from the socket's last error or from the
 * device status, and a non-empty errstring makes the method return -1, otherwise 0. Output
 * parameters are preset to double.MinValue or an empty string before anything is sent, so a failed
 * call leaves them at those values. The methods share only the instance fields m_socket,
 * m_resManager and, for number formatting, m_strPrecision.
 */
using System;
using System.Globalization;
using System.Resources;
using Pelrevan.Communication.TCPIP;

namespace CommandInterfaceXPS
{
    public partial class XPS
    {
        /// <summary>
        /// Returns port number to reserve a socket for module kernel communication.
        /// (module 0, Socket Reservation from 5001, module 1 Socket Reservation from 5002)
        /// </summary>
        /// <param name="ModuleNumber">Module number of the kernel</param>
        /// <param name="errstring">Error if running the function</param>
        /// <returns>Error if running the function</returns>
        public int ExternalModuleSocketReserve(int ModuleNumber, out string errstring)
        {
            // errstring starts empty because the check at the end of the method turns any
            // non-empty text into -1. Every failing branch below therefore has to leave some text
            // in it, and the success path has to leave it untouched.
            errstring = string.Empty;
            // Without a socket no query can be sent. The method returns -1 at once with the
            // Error_001 resource text, before any command string is built.
            if (m_socket == null)
            {
                // This is the same resource key that a DeviceQuery return code of -2 maps to
                // further down, so callers cannot tell the two cases apart from the message.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string funcName = "ExternalModuleSocketReserve";
            // Invariant culture formats the module number as plain digits with an ASCII minus
            // sign, whatever the machine's regional settings. For example, module 1 gives "1", and
            // the command becomes "ExternalModuleSocketReserve(1)".
            string strArguments = ModuleNumber.ToString(CultureInfo.InvariantCulture);
            string commandFunc  = funcName + "(" + strArguments;
            commandFunc += ")";

            string response = string.Empty;
            // DeviceQuery sends the command text and hands back the reply through response. Its
            // return code chooses the path below: 0 means a reply is there to parse, while -2 and
            // -1 mean the exchange itself failed and response is not read.
            int returnCode = m_socket.DeviceQuery(commandFunc, out response);

            if (returnCode == 0)
            {
                // An exchange that succeeds but returns nothing is not treated as success. The
                // empty reply goes to LogResponseError with key Error_005, which has to assign
                // errstring through its out parameter.
                if (response.Length > 0)
                {
                    // Remove end spaces in reading the line
                    response = response.Trim();

                    // ret receives the parsed status field. It stays 0 only when the device
                    // reports 0 in field 0.
                    int ret = 0;

                    // Parse the response	
                    string[] keyWords = response.Split(',');

                    //Check if keywords.length is minimun
                    if(keyWords.Length >= 2)
                    {
                        // At least two fields are required even though this command reads back no
                        // value. For example, the reply "0,abc" splits into ["0","abc"]; the
                        // status is 0, errstring stays empty and the method returns 0. A reply
                        // with no comma, such as "5", skips this block and is copied whole into
                        // errstring by the else branch.
                        if (int.TryParse(keyWords[0], out ret))
                        {
                            // A nonzero status reaches the caller only as its decimal text in
                            // errstring. For example, status -3 gives errstring "-3", while the
                            // int return value is still just -1.
                            if (ret != 0)
                            {
                                // ret.ToString() uses the current culture, unlike the invariant
                                // formatting used when the command is built.
                                errstring = ret.ToString();
                            }
                        }
                        else
                        {
                            // This runs when field 0 is not an integer, as in the reply "abc,1".
                            // The message quotes the offending field so the caller can see what
                            // came back.
                            errstring = (commandFunc + "() has failed: An Error has occurred during " + keyWords[0] + " converstion to int type");
                        }
                    }
                    else
                    {
                        // Fewer than two fields means the reply has no status/value structure, so
                        // the raw trimmed text itself becomes the error message.
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, commandFunc, response);
                }
            }
            else
            {
                // Only -2 and -1 are mapped to messages here. Both branches put resource text into
                // errstring, which forces the -1 return below.
                if (returnCode == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnCode == -1)
                {
                    // The socket's own description of the failure is read first, so it can be
                    // added after the generic Error_007 text.
                    string recSocketError = m_socket.GetLastError();

                    errstring = m_resManager.GetString("Error_007");

                    // The socket text is appended directly, with no separator, and only when it is
                    // non-empty. Otherwise the bare Error_007 text stands alone.
                    if (recSocketError.Length > 0)
                    {
                        errstring = errstring + recSocketError;
                    }
                }
            }
            // This is the single rule that turns all the branches above into a result: any message
            // means -1, and no message means 0. String.IsNullOrEmpty also treats null as "no
            // message".
            if (!String.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Releases port number reserved by function ‘ExternalModuleSocketReserve’ for this module.
        /// </summary>
        /// <param name="ModuleNumber">Module number of the kernel</param>
        /// <param name="errstring">Error if running the function</param>
        /// <returns>Error if running the function</returns>
        public int ExternalModuleSocketFree(int ModuleNumber, out string errstring)
        {
            // This method follows the same path as ExternalModuleSocketReserve: socket check,
            // one-argument command, status parse. Only the command name differs.
            errstring = string.Empty;
            if (m_socket == null)
            {
                // Returns before building a command, so no text is sent when m_socket is null.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string funcName = "ExternalModuleSocketFree";
            // For example, module 0 gives "ExternalModuleSocketFree(0)". The argument is formatted
            // with the invariant culture, so it never picks up locale-specific characters.
            string strArguments = ModuleNumber.ToString(CultureInfo.InvariantCulture);
            string commandFunc  = funcName + "(" + strArguments;
            commandFunc += ")";

            string response = string.Empty;
            // The call blocks until DeviceQuery returns. The reply string is only used when
            // returnCode is 0.
            int returnCode = m_socket.DeviceQuery(commandFunc, out response);

            if (returnCode == 0)
            {
                // An empty reply on a successful exchange is reported through LogResponseError
                // under key Error_005, rather than being read as success.
                if (response.Length > 0)
                {
                    // Remove end spaces in reading the line
                    response = response.Trim();

                    // ret is the device status parsed from field 0 of the reply.
                    int ret = 0;

                    // Parse the response	
                    string[] keyWords = response.Split(',');

                    //Check if keywords.length is minimun
                    if(keyWords.Length >= 2)
                    {
                        // Success requires at least two comma-separated fields and an integer 0 in
                        // the first. For example, "0,x" succeeds, "2,x" fails with errstring "2",
                        // and "0" alone fails with errstring "0", because a single field never
                        // reaches this parse.
                        if (int.TryParse(keyWords[0], out ret))
                        {
                            if (ret != 0)
                            {
                                // The device's nonzero status becomes the error text, so a caller
                                // who wants the numeric code has to parse errstring back.
                                errstring = ret.ToString();
                            }
                        }
                        else
                        {
                            // A non-integer first field, for example "ok,1", gives a conversion
                            // message that quotes that field.
                            errstring = (commandFunc + "() has failed: An Error has occurred during " + keyWords[0] + " converstion to int type");
                        }
                    }
                    else
                    {
                        // With fewer than two fields, the whole trimmed reply is handed back as
                        // the error text.
                        errstring = response;
                    }
                }
                else
                {
                    // Empty response text is passed along with the command so LogResponseError can
                    // build its Error_005 message; errstring is set by that call.
                    LogResponseError("Error_005", out errstring, commandFunc, response);
                }
            }
            else
            {
                // Return code -2 is reported with the same Error_001 text as a missing socket.
                if (returnCode == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnCode == -1)
                {
                    // For return code -1, the socket's last error text is fetched so it can be
                    // appended after the Error_007 text.
                    string recSocketError = m_socket.GetLastError();

                    errstring = m_resManager.GetString("Error_007");

                    if (recSocketError.Length > 0)
                    {
                        errstring = errstring + recSocketError;
                    }
                }
            }
            // Every failing branch above leaves text in errstring, so this check is what makes the
            // method return -1.
            if (!String.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Returns firmware version of a kernel
        /// </summary>
        /// <param name="ModuleNumber">Module number of the kernel</param>
        /// <param name="Version">Firmware version</param>
        /// <param name="errstring">Error if running the function</param>
        /// <returns>Error if running the function</returns>
        public int ExternalModuleFirmwareVersionGet(int ModuleNumber, out string Version, out string errstring)
        {
            errstring = string.Empty;
            // Version is preset to empty, so every failure path, including the early null-socket
            // return, leaves it as an empty string and never as stale data.
            Version = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string funcName = "ExternalModuleFirmwareVersionGet";
            // The char* placeholder holds the slot of the output value the reply carries back. For
            // example, module 0 gives "ExternalModuleFirmwareVersionGet(0,char*)".
            string strArguments = ModuleNumber.ToString(CultureInfo.InvariantCulture) + ",char*";
            string commandFunc  = funcName + "(" + strArguments;
            commandFunc += ")";

            string response = string.Empty;
            // The reply is expected as "status,version". Nothing is assigned to Version until the
            // status has been checked.
            int returnCode = m_socket.DeviceQuery(commandFunc, out response);

            if (returnCode == 0)
            {
                // An empty reply leaves Version empty and reports Error_005 through
                // LogResponseError.
                if (response.Length > 0)
                {
                    // Remove end spaces in reading the line
                    response = response.Trim();

                    int ret = 0;

                    // Parse the response	
                    string[] keyWords = response.Split(',');

                    //Check if keywords.length is minimun
                    if(keyWords.Length >= 2)
                    {
                        // Field 1 is read only after field 0 parses as integer 0. Any other status
                        // leaves Version empty.
                        if (int.TryParse(keyWords[0], out ret))
                        {
                            if (ret != 0)
                            {
                                // With a nonzero status, Version is not taken from the reply even
                                // if field 1 is present.
                                errstring = ret.ToString();
                            }
                            else
                            {
                                // Only the text between the first and second commas is kept,
                                // trimmed. For example, " 0, V1 " becomes "0, V1" after the outer
                                // Trim, splits into ["0"," V1"] and yields Version "V1". Any
                                // commas inside the version text would cut it at the first comma.
                                Version =  keyWords[1].Trim();
                            }
                        }
                        else
                        {
                            // A non-integer status field leaves Version empty and quotes the bad
                            // field in the message.
                            errstring = (commandFunc + "() has failed: An Error has occurred during " + keyWords[0] + " converstion to int type");
                        }
                    }
                    else
                    {
                        // A one-field reply becomes the error text, and Version stays empty.
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, commandFunc, response);
                }
            }
            else
            {
                // Transport failures leave Version empty and set the resource text chosen by the
                // return code.
                if (returnCode == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnCode == -1)
                {
                    // The last socket error is only read on return code -1; on -2 it is never
                    // read.
                    string recSocketError = m_socket.GetLastError();

                    errstring = m_resManager.GetString("Error_007");

                    if (recSocketError.Length > 0)
                    {
                        errstring = errstring + recSocketError;
                    }
                }
            }
            // Version can only be non-empty when this check passes, because it is only assigned on
            // the status-0 branch.
            if (!String.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Returns error description corresponding to ExternalModuleError code
        /// This function retrieves ONLY the strings which are specific
        /// to ExternalModule
        /// </summary>
        /// <param name="ModuleNumber">Module number of the kernel</param>
        /// <param name="Error">ExternalModule error</param>
        /// <param name="ErrorDescription">Error description</param>
        /// <param name="errstring">Error if running the function</param>
        /// <returns>Error if running the function</returns>
        public int ExternalModuleErrorStringGet(int ModuleNumber, int Error, out string ErrorDescription, out string errstring)
        {
            errstring = string.Empty;
            // ErrorDescription is preset to empty, so every failure path leaves it empty.
            ErrorDescription = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string funcName = "ExternalModuleErrorStringGet";
            // Both numbers are formatted with the invariant culture, and char* holds the slot of
            // the returned text. For example, module 1 and error -5 give
            // "ExternalModuleErrorStringGet(1,-5,char*)".
            string strArguments = ModuleNumber.ToString(CultureInfo.InvariantCulture) + "," + Error.ToString(CultureInfo.InvariantCulture) + ",char*";
            string commandFunc  = funcName + "(" + strArguments;
            commandFunc += ")";

            string response = string.Empty;
            // The reply is expected as "status,description". The status here describes the query
            // itself, not the Error value being looked up.
            int returnCode = m_socket.DeviceQuery(commandFunc, out response);

            if (returnCode == 0)
            {
                // An empty reply leaves ErrorDescription empty and goes to LogResponseError under
                // Error_005.
                if (response.Length > 0)
                {
                    // Remove end spaces in reading the line
                    response = response.Trim();

                    int ret = 0;

                    // Parse the response	
                    string[] keyWords = response.Split(',');

                    //Check if keywords.length is minimun
                    if(keyWords.Length >= 2)
                    {
                        // The description is only read after field 0 parses as an integer equal to
                        // 0.
                        if (int.TryParse(keyWords[0], out ret))
                        {
                            if (ret != 0)
                            {
                                // A nonzero status means the lookup failed. errstring carries that
                                // status, and ErrorDescription stays empty.
                                errstring = ret.ToString();
                            }
                            else
                            {
                                // Field 1 is trimmed and returned as the description. Because the
                                // reply was split on commas, a description that itself contains
                                // commas is cut at the first one: for example, "0,first part,
                                // second part" yields "first part".
                                ErrorDescription =  keyWords[1].Trim();
                            }
                        }
                        else
                        {
                            // The conversion message quotes field 0 as it was received, after the
                            // outer trim.
                            errstring = (commandFunc + "() has failed: An Error has occurred during " + keyWords[0] + " converstion to int type");
                        }
                    }
                    else
                    {
                        // A reply without a comma is returned as the error text.
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, commandFunc, response);
                }
            }
            else
            {
                // Return code -2 reuses Error_001, and -1 appends the socket's error text to
                // Error_007.
                if (returnCode == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnCode == -1)
                {
                    string recSocketError = m_socket.GetLastError();

                    errstring = m_resManager.GetString("Error_007");

                    if (recSocketError.Length > 0)
                    {
                        errstring = errstring + recSocketError;
                    }
                }
            }
            // Success requires an empty errstring. ErrorDescription may still be empty on success
            // if the device sent an empty second field.
            if (!String.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Returns corrector, profiler, reserved1 and reserved2 ISR durations
        /// </summary>
        /// <param name="ModuleNumber">Module number of the kernel</param>
        /// <param name="CurrentCorrectorISRDuration">Corrector ISR duration in microseconds since last gathering start or trajectory start</param>
        /// <param name="MaximumCorrectorISRDuration">Maximum corrector ISR duration in microseconds since the function ExternalModuleISRTimeDurationsGet was called or the kernel started </param>
        /// <param name="CurrentProfilerISRDuration">Profiler ISR duration in microseconds since last gathering start or trajectory start</param>
        /// <param name="MaximumProfilerISRDuration">Maximum profiler ISR duration in microseconds since the function ExternalModuleISRTimeDurationsGet was called or the kernel started</param>
        /// <param name="errstring">Error if running the function</param>
        /// <returns>Error if running the function</returns>
        public int ExternalModuleISRTimeDurationsGet(int ModuleNumber, out double CurrentCorrectorISRDuration, out double MaximumCorrectorISRDuration, out double CurrentProfilerISRDuration, out double MaximumProfilerISRDuration, out string errstring)
        {
            // errstring is cleared first; the four durations get sentinel values next.
            errstring = string.Empty;
            
            // double.MinValue marks "not received". Each duration keeps it if the call fails early
            // or if that particular field fails to parse.
            CurrentCorrectorISRDuration = double.MinValue;
            MaximumCorrectorISRDuration = double.MinValue;
            CurrentProfilerISRDuration = double.MinValue;
            MaximumProfilerISRDuration = double.MinValue;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string funcName = "ExternalModuleISRTimeDurationsGet";
            // Four double* placeholders hold the slots of the four durations the reply returns in
            // this order: current corrector, maximum corrector, current profiler, maximum
            // profiler. For example, module 0 gives
            // "ExternalModuleISRTimeDurationsGet(0,double*,double*,double*,double*)".
            string strArguments = ModuleNumber.ToString(CultureInfo.InvariantCulture) + ",double*,double*,double*,double*";
            string commandFunc  = funcName + "(" + strArguments;
            commandFunc += ")";

            string response = string.Empty;
            // The reply must carry a status plus four numbers, so five fields at minimum.
            int returnCode = m_socket.DeviceQuery(commandFunc, out response);

            if (returnCode == 0)
            {
                // An empty reply leaves all four durations at double.MinValue.
                if (response.Length > 0)
                {
                    // Remove end spaces in reading the line
                    response = response.Trim();

                    // ret is parsed from field 0 only after the reply has at least five fields.
                    int ret = 0;

                    // Parse the response	
                    string[] keyWords = response.Split(',');

                    //Check if keywords.length is minimun
                    if(keyWords.Length >= 5)
                    {
                        // The five-field minimum is checked before any index is used, so
                        // keyWords[1] through keyWords[4] are always present here. Fields beyond
                        // the fifth are ignored.
                        if (int.TryParse(keyWords[0], out ret))
                        {
                            if (ret != 0)
                            {
                                // A nonzero status skips all four parses, so every duration stays
                                // at double.MinValue.
                                errstring = ret.ToString();
                            }
                            else
                            {
                                double tmpCurrentCorrectorISRDuration; 
                                // Each field is trimmed and parsed with NumberStyles.Any and the
                                // invariant culture, so '.' is the decimal point regardless of
                                // machine settings. For example, the reply "0,12.5,30,8,20.25"
                                // gives 12.5, 30, 8 and 20.25 in the four outputs.
                                if (double.TryParse(keyWords[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tmpCurrentCorrectorISRDuration))
                                {
                                    CurrentCorrectorISRDuration = tmpCurrentCorrectorISRDuration;
                                }
                                else
                                {
                                    // A failed field keeps its sentinel, but parsing continues
                                    // with the next field. If several fields fail, errstring holds
                                    // the message for the last one.
                                    errstring = (commandFunc + "() has failed: An Error has occurred during " + keyWords[1].Trim() + " converstion to double type");
                                }
                                
                                double tmpMaximumCorrectorISRDuration; 
                                // Parsed independently of field 1, so a bad current value does not
                                // block the maximum value from being set.
                                if (double.TryParse(keyWords[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tmpMaximumCorrectorISRDuration))
                                {
                                    MaximumCorrectorISRDuration = tmpMaximumCorrectorISRDuration;
                                }
                                else
                                {
                                    errstring = (commandFunc + "() has failed: An Error has occurred during " + keyWords[2].Trim() + " converstion to double type");
                                }
                                
                                double tmpCurrentProfilerISRDuration; 
                                // Field 3 maps to the current profiler duration. The order here
                                // must match the order of the double* placeholders in the command.
                                if (double.TryParse(keyWords[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tmpCurrentProfilerISRDuration))
                                {
                                    CurrentProfilerISRDuration = tmpCurrentProfilerISRDuration;
                                }
                                else
                                {
                                    errstring = (commandFunc + "() has failed: An Error has occurred during " + keyWords[3].Trim() + " converstion to double type");
                                }
                                
                                double tmpMaximumProfilerISRDuration; 
                                // This is the last field read. Its failure message overwrites any
                                // earlier conversion message.
                                if (double.TryParse(keyWords[4].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tmpMaximumProfilerISRDuration))
                                {
                                    MaximumProfilerISRDuration = tmpMaximumProfilerISRDuration;
                                }
                                else
                                {
                                    errstring = (commandFunc + "() has failed: An Error has occurred during " + keyWords[4].Trim() + " converstion to double type");
                                }
                                
                            }
                        }
                        else
                        {
                            // A non-integer status field skips all value parsing and leaves every
                            // duration at its sentinel.
                            errstring = (commandFunc + "() has failed: An Error has occurred during " + keyWords[0] + " converstion to int type");
                        }
                    }
                    else
                    {
                        // A reply with fewer than five fields is returned whole as the error text,
                        // even if it starts with status 0.
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, commandFunc, response);
                }
            }
            else
            {
                // Transport failures leave the durations at double.MinValue and choose the message
                // by return code.
                if (returnCode == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnCode == -1)
                {
                    string recSocketError = m_socket.GetLastError();

                    errstring = m_resManager.GetString("Error_007");

                    if (recSocketError.Length > 0)
                    {
                        errstring = errstring + recSocketError;
                    }
                }
            }
            // Any conversion failure above sets errstring, so the method returns -1 even though
            // some durations may already hold parsed values.
            if (!String.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Logs in XPS. 12 tries allowed with 10s interval to enter the right password. After the 12th try, access to XPS is refused during 60s
        /// </summary>
        /// <param name="Name">Log in Name (Administrator)</param>
        /// <param name="Password">Password (Administrator)</param>
        /// <param name="errstring">Error if running the function</param>
        /// <returns>Error if running the function</returns>
        public int LoginCheck(string Name, string Password, out string errstring)
        {
            // errstring is cleared first. This method has no output values, so the status is its
            // only result.
            errstring = string.Empty;
            if (m_socket == null)
            {
                // Returns before Name and Password are touched, so null arguments are not
                // dereferenced when there is no socket.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string funcName = "LoginCheck";
            // Both values are trimmed and joined with a comma, with no quoting. For example, Name
            // " user " and Password "pw" give "LoginCheck(user,pw)". Calling Trim on a null
            // argument throws NullReferenceException.
            string strArguments = (Name.Trim()) + "," + (Password.Trim());
            string commandFunc  = funcName + "(" + strArguments;
            commandFunc += ")";

            string response = string.Empty;
            // The command is sent with the password as plain text inside the command string.
            int returnCode = m_socket.DeviceQuery(commandFunc, out response);

            if (returnCode == 0)
            {
                // An empty reply is reported through LogResponseError, and the returned message is
                // built with the full command text passed in.
                if (response.Length > 0)
                {
                    // Remove end spaces in reading the line
                    response = response.Trim();

                    int ret = 0;

                    // Parse the response	
                    string[] keyWords = response.Split(',');

                    //Check if keywords.length is minimun
                    if(keyWords.Length >= 2)
                    {
                        // A status of 0 with at least two fields is the only success. Any nonzero
                        // status becomes errstring.
                        if (int.TryParse(keyWords[0], out ret))
                        {
                            if (ret != 0)
                            {
                                // The status text is all the caller gets back about a refused
                                // login.
                                errstring = ret.ToString();
                            }
                        }
                        else
                        {
                            // The conversion message embeds commandFunc, so it carries the name
                            // and password as they were sent.
                            errstring = (commandFunc + "() has failed: An Error has occurred during " + keyWords[0] + " converstion to int type");
                        }
                    }
                    else
                    {
                        // A one-field reply is returned as is.
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, commandFunc, response);
                }
            }
            else
            {
                // Return code -2 reuses the Error_001 text used for a missing socket.
                if (returnCode == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnCode == -1)
                {
                    string recSocketError = m_socket.GetLastError();

                    errstring = m_resManager.GetString("Error_007");

                    if (recSocketError.Length > 0)
                    {
                        errstring = errstring + recSocketError;
                    }
                }
            }
            // The method returns 0 only when no branch left a message.
            if (!String.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Login with crypted password. 
        /// 12 tries allowed with 10s interval to enter the right password. 
        /// After the 12th try, access to XPS is refused during 60s
        /// </summary>
        /// <param name="Name">Log in Name (Administrator)</param>
        /// <param name="CryptedPassword">Crypted Password (Administrator)</param>
        /// <param name="errstring">Error if running the function</param>
        /// <returns>Error if running the function</returns>
        public int LoginSCheck(string Name, string CryptedPassword, out string errstring)
        {
            // This method matches LoginCheck except for the command name and the argument it
            // sends.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string funcName = "LoginSCheck";
            // CryptedPassword is sent exactly as given after trimming; nothing in this method
            // encrypts or transforms it. For example, Name "user" and CryptedPassword "abc" give
            // "LoginSCheck(user,abc)".
            string strArguments = (Name.Trim()) + "," + (CryptedPassword.Trim());
            string commandFunc  = funcName + "(" + strArguments;
            commandFunc += ")";

            string response = string.Empty;
            // The call blocks on DeviceQuery, and a nonzero return code skips reply parsing
            // entirely.
            int returnCode = m_socket.DeviceQuery(commandFunc, out response);

            if (returnCode == 0)
            {
                // Empty replies are routed to LogResponseError with Error_005.
                if (response.Length > 0)
                {
                    // Remove end spaces in reading the line
                    response = response.Trim();

                    int ret = 0;

                    // Parse the response	
                    string[] keyWords = response.Split(',');

                    //Check if keywords.length is minimun
                    if(keyWords.Length >= 2)
                    {
                        // Field 0 must parse as an integer. A nonzero value becomes the error
                        // text.
                        if (int.TryParse(keyWords[0], out ret))
                        {
                            if (ret != 0)
                            {
                                errstring = ret.ToString();
                            }
                        }
                        else
                        {
                            // The message quotes the non-integer field that appeared where the
                            // status was expected.
                            errstring = (commandFunc + "() has failed: An Error has occurred during " + keyWords[0] + " converstion to int type");
                        }
                    }
                    else
                    {
                        // Fewer than two fields: the raw reply becomes errstring.
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, commandFunc, response);
                }
            }
            else
            {
                if (returnCode == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnCode == -1)
                {
                    // On return code -1, the socket's own last error text is appended after the
                    // Error_007 text if it is non-empty.
                    string recSocketError = m_socket.GetLastError();

                    errstring = m_resManager.GetString("Error_007");

                    if (recSocketError.Length > 0)
                    {
                        errstring = errstring + recSocketError;
                    }
                }
            }
            // A non-empty errstring from any branch gives -1.
            if (!String.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Run position trace on all axis in a MultipleAxes group. Position trace contains current positions of positioners
        /// </summary>
        /// <param name="GroupName">Name of MultipleAxes group</param>
        /// <param name="TitleTrace">Title trace</param>
        /// <param name="errstring">Error if running the function</param>
        /// <returns>Error if running the function</returns>
        public int GroupAllPositionTrace(string GroupName, string TitleTrace, out string errstring)
        {
            // The status is this method's only result; nothing is read back from the reply's later
            // fields.
            errstring = string.Empty;
            if (m_socket == null)
            {
                // Returns before GroupName or TitleTrace are trimmed when there is no socket.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string funcName = "GroupAllPositionTrace";
            // Both strings are trimmed and sent unquoted, separated by a comma. For example, "G1"
            // and "T1" give "GroupAllPositionTrace(G1,T1)". A null argument throws on Trim.
            string strArguments = (GroupName.Trim()) + "," + (TitleTrace.Trim());
            string commandFunc  = funcName + "(" + strArguments;
            commandFunc += ")";

            string response = string.Empty;
            // The query blocks until the reply arrives. Only return code 0 leads to parsing.
            int returnCode = m_socket.DeviceQuery(commandFunc, out response);

            if (returnCode == 0)
            {
                // An empty reply counts as a failure and is reported under Error_005.
                if (response.Length > 0)
                {
                    // Remove end spaces in reading the line
                    response = response.Trim();

                    int ret = 0;

                    // Parse the response	
                    string[] keyWords = response.Split(',');

                    //Check if keywords.length is minimun
                    if(keyWords.Length >= 2)
                    {
                        // At least two fields are still required, although field 1 is never read.
                        if (int.TryParse(keyWords[0], out ret))
                        {
                            if (ret != 0)
                            {
                                // A nonzero device status is passed back as decimal text.
                                errstring = ret.ToString();
                            }
                        }
                        else
                        {
                            // This runs when the status field cannot be read as an integer.
                            errstring = (commandFunc + "() has failed: An Error has occurred during " + keyWords[0] + " converstion to int type");
                        }
                    }
                    else
                    {
                        // A single-field reply is copied into errstring.
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, commandFunc, response);
                }
            }
            else
            {
                // The return code selects Error_001 for -2, or Error_007 plus socket text for -1.
                if (returnCode == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnCode == -1)
                {
                    string recSocketError = m_socket.GetLastError();

                    errstring = m_resManager.GetString("Error_007");

                    if (recSocketError.Length > 0)
                    {
                        errstring = errstring + recSocketError;
                    }
                }
            }
            // The method returns 0 only when every check above passed without setting a message.
            if (!String.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Run motor matrix trace on all axis in a MultipleAxes group. Position trace contains control voltages on the positioners
        /// </summary>
        /// <param name="GroupName">Name of MultipleAxes group</param>
        /// <param name="TitleTrace">Title trace</param>
        /// <param name="errstring">Error if running the function</param>
        /// <returns>Error if running the function</returns>
        public int GroupMotorMatrixTrace(string GroupName, string TitleTrace, out string errstring)
        {
            // This method follows the same steps as GroupAllPositionTrace; only the command name
            // differs.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string funcName = "GroupMotorMatrixTrace";
            // For example, GroupName "G1" and TitleTrace "T1" give "GroupMotorMatrixTrace(G1,T1)".
            // Leading and trailing spaces are removed before sending.
            string strArguments = (GroupName.Trim()) + "," + (TitleTrace.Trim());
            string commandFunc  = funcName + "(" + strArguments;
            commandFunc += ")";

            string response = string.Empty;
            // The reply is parsed only when DeviceQuery returns 0.
            int returnCode = m_socket.DeviceQuery(commandFunc, out response);

            if (returnCode == 0)
            {
                // A successful exchange with an empty reply still fails, via LogResponseError.
                if (response.Length > 0)
                {
                    // Remove end spaces in reading the line
                    response = response.Trim();

                    int ret = 0;

                    // Parse the response	
                    string[] keyWords = response.Split(',');

                    //Check if keywords.length is minimun
                    if(keyWords.Length >= 2)
                    {
                        // A reply such as "0,x" succeeds. "1,x" fails with errstring "1".
                        if (int.TryParse(keyWords[0], out ret))
                        {
                            if (ret != 0)
                            {
                                errstring = ret.ToString();
                            }
                        }
                        else
                        {
                            // The status field is quoted in the conversion error message.
                            errstring = (commandFunc + "() has failed: An Error has occurred during " + keyWords[0] + " converstion to int type");
                        }
                    }
                    else
                    {
                        // A reply without a comma becomes the error text.
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, commandFunc, response);
                }
            }
            else
            {
                // -2 and -1 are mapped to resource messages. Both lead to a -1 return.
                if (returnCode == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnCode == -1)
                {
                    string recSocketError = m_socket.GetLastError();

                    errstring = m_resManager.GetString("Error_007");

                    if (recSocketError.Length > 0)
                    {
                        errstring = errstring + recSocketError;
                    }
                }
            }
            // Any error text from the branches above makes the result -1.
            if (!String.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Run motor matrix inverse trace on all axis in a MultipleAxes group. Position trace contains control voltages on the pivot points
        /// </summary>
        /// <param name="GroupName">Name of MultipleAxes group</param>
        /// <param name="TitleTrace">Title trace</param>
        /// <param name="errstring">Error if running the function</param>
        /// <returns>Error if running the function</returns>
        public int GroupMotorMatrixInverseTrace(string GroupName, string TitleTrace, out string errstring)
        {
            // This method has the same shape as GroupMotorMatrixTrace, with a different command
            // name.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string funcName = "GroupMotorMatrixInverseTrace";
            // For example, "G1" and "T1" give "GroupMotorMatrixInverseTrace(G1,T1)". Both
            // arguments are trimmed, and a null argument throws.
            string strArguments = (GroupName.Trim()) + "," + (TitleTrace.Trim());
            string commandFunc  = funcName + "(" + strArguments;
            commandFunc += ")";

            string response = string.Empty;
            // The reply is only inspected when the return code is 0.
            int returnCode = m_socket.DeviceQuery(commandFunc, out response);

            if (returnCode == 0)
            {
                // An empty reply is reported through LogResponseError under Error_005.
                if (response.Length > 0)
                {
                    // Remove end spaces in reading the line
                    response = response.Trim();

                    int ret = 0;

                    // Parse the response	
                    string[] keyWords = response.Split(',');

                    //Check if keywords.length is minimun
                    if(keyWords.Length >= 2)
                    {
                        // Status 0 in the first of at least two fields is success. No further
                        // fields are read.
                        if (int.TryParse(keyWords[0], out ret))
                        {
                            if (ret != 0)
                            {
                                // A nonzero status is handed back as text.
                                errstring = ret.ToString();
                            }
                        }
                        else
                        {
                            // A non-integer first field produces a conversion message.
                            errstring = (commandFunc + "() has failed: An Error has occurred during " + keyWords[0] + " converstion to int type");
                        }
                    }
                    else
                    {
                        // With fewer than two fields, the raw reply becomes errstring.
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, commandFunc, response);
                }
            }
            else
            {
                // On -2 the message is the same Error_001 text used for a null socket.
                if (returnCode == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnCode == -1)
                {
                    string recSocketError = m_socket.GetLastError();

                    errstring = m_resManager.GetString("Error_007");

                    if (recSocketError.Length > 0)
                    {
                        errstring = errstring + recSocketError;
                    }
                }
            }
            // A non-empty errstring means -1.
            if (!String.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Returns raw current encoder position in group
        /// </summary>
        /// <param name="GroupName">Group name for MultipleAxes, single axis or spindle group</param>
        /// <param name="RawCurrentEncoderPosition">Current raw encoder position</param>
        /// <param name="nbItems">Number of items</param>
        /// <param name="errstring">Error if running the function</param>
        /// <returns>Error if running the function</returns>
        public int GroupPositionCurrentRawGet(string GroupName, out double[] RawCurrentEncoderPosition, int nbItems, out string errstring)
        {
            // The output array is allocated before the socket check, so it always exists when the
            // method returns. A negative nbItems makes the array allocation throw
            // OverflowException before anything is sent.
            errstring = string.Empty;
            // nbItems sets both the array length and, below, the number of double* placeholders
            // and the minimum reply length, so all three stay in step.
            RawCurrentEncoderPosition = new double[nbItems];
            // Every slot starts at Double.MinValue, so on failure a slot that was never filled can
            // be told apart from a parsed value.
            for (int i = 0; i < nbItems; i++)
            {
                RawCurrentEncoderPosition[i] = Double.MinValue;
            }
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string funcName = "GroupPositionCurrentRawGet";
            // strArguments is used both as the first argument and, below, to decide whether a
            // comma precedes the first placeholder.
            string strArguments = (GroupName.Trim());
            string commandFunc = funcName + "(" + strArguments;
            // strArgument is reassigned to "double*" on every loop pass, one placeholder per
            // expected position value.
            string strArgument = string.Empty;
            // Build Arguments
            for (int i= 0; i < nbItems; i++)
            {
                // Current raw encoder position
				strArgument = "double*";
				// The first placeholder gets no leading comma only when the trimmed group name is
				// empty. For example, GroupName "G1" with nbItems 2 builds
				// "GroupPositionCurrentRawGet(G1,double*,double*)", while a blank GroupName builds
				// "GroupPositionCurrentRawGet(double*,double*)".
				if ((i == 0) && (String.IsNullOrEmpty(strArguments)))
					commandFunc += strArgument;
				else
					commandFunc = commandFunc + "," + strArgument;
            }
            // With nbItems 0 the loop adds nothing, and the command is just
            // "GroupPositionCurrentRawGet(G1)".
            commandFunc += ")";

            string response = string.Empty;
            // The reply is expected to carry the status followed by nbItems numbers.
            int returnCode = m_socket.DeviceQuery(commandFunc, out response);

            if (returnCode == 0)
            {
                // An empty reply leaves every slot at Double.MinValue.
                if (response.Length > 0)
                {
                    // Remove end spaces in reading the line
                    response = response.Trim();

                    // ret is parsed only after the reply is long enough to index every requested
                    // position.
                    int ret = 0;

                    // Parse the response	
                    string[] keyWords = response.Split(',');

                    //Check if keywords.length is minimun
                    if(keyWords.Length >= (nbItems+1))
                    {
                        // The reply needs nbItems+1 fields, so keyWords[i+1] is valid for every i
                        // below. With nbItems 0, one field is enough, so a bare "0" succeeds here,
                        // unlike in the fixed-argument methods. Fields beyond nbItems+1 are
                        // ignored.
                        if (int.TryParse(keyWords[0], out ret))
                        {
                            if (ret != 0)
                            {
                                // A nonzero status leaves the whole array at Double.MinValue.
                                errstring = ret.ToString();
                            }
                            else
                            {
                                // dblParam is a scratch array, so a failed parse does not
                                // overwrite the sentinel in the output slot.
                                double[] dblParam = new double[nbItems];
                                // Each position is parsed on its own, so one bad field does not
                                // stop the rest. For example, nbItems 2 and reply "0,1.5,-2" give
                                // [1.5, -2.0].
                                for (int i= 0 ; i < nbItems ; i++)
                                {
                                    // Trimmed fields are parsed with the invariant culture, so '.'
                                    // is always the decimal point.
                                    if (double.TryParse(keyWords[i+1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dblParam[i]))
                                    {
                                        // A slot is only written when its field parsed, so a bad
                                        // field i leaves RawCurrentEncoderPosition[i] at
                                        // Double.MinValue.
                                        RawCurrentEncoderPosition[i] = dblParam[i];
                                    }
                                    else
                                    {
                                         // If several fields fail, errstring ends up holding the
                                         // message for the last failing one.
                                         errstring = (commandFunc + "() has failed: An Error has occurred during " + keyWords[i+1].Trim() + " converstion to double type");
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A non-integer status skips value parsing, so every slot keeps its
                            // sentinel.
                            errstring = (commandFunc + "() has failed: An Error has occurred during " + keyWords[0] + " converstion to int type");
                        }
                    }
                    else
                    {
                        // A reply shorter than nbItems+1 fields is returned whole as the error
                        // text, even when its status is 0.
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, commandFunc, response);
                }
            }
            else
            {
                // On transport failure the array stays filled with Double.MinValue.
                if (returnCode == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnCode == -1)
                {
                    string recSocketError = m_socket.GetLastError();

                    errstring = m_resManager.GetString("Error_007");

                    if (recSocketError.Length > 0)
                    {
                        errstring = errstring + recSocketError;
                    }
                }
            }
            // The method can return -1 with some slots already filled, when only some conversions
            // failed.
            if (!String.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Returns motor output offsets: two differential settings
        /// </summary>
        /// <param name="PositionerName">GroupName.PositionerName</param>
        /// <param name="PrimaryDAC1">Primary DAC offset for output 1</param>
        /// <param name="PrimaryDAC2">Primary DAC offset for output 2</param>
        /// <param name="PrimaryDACDifferentialGain">Differential gain for output 1 and 2 (i.e. DAC1 = +PrimaryDifferentialGain*Voltage PrimaryDAC2 = -PrimaryDifferentialGain*Voltage)</param>
        /// <param name="SecondaryDAC1">Secondary DAC offset for output 1</param>
        /// <param name="SecondaryDAC2">Secondary DAC offset for output 2</param>
        /// <param name="SecondaryDACDifferentialGain">Differential gain for output 1 and 2 (i.e. DAC1 = +SecondaryDifferentialGain*Voltage SecondaryDAC2 = –SecondaryDifferentialGain*Voltage)</param>
        /// <param name="errstring">Error if running the function</param>
        /// <returns>Error if running the function</returns>
        public int PositionerMotorOutputOffsetGet(string PositionerName, out double PrimaryDAC1, out double PrimaryDAC2, out double PrimaryDACDifferentialGain, out double SecondaryDAC1, out double SecondaryDAC2, out double SecondaryDACDifferentialGain, out string errstring)
        {
            // errstring is cleared first; all six outputs are then preset to double.MinValue.
            errstring = string.Empty;
            // Each value keeps double.MinValue unless its own reply field parses, so callers can
            // spot unset values individually.
            PrimaryDAC1 = double.MinValue;
            PrimaryDAC2 = double.MinValue;
            PrimaryDACDifferentialGain = double.MinValue;
            SecondaryDAC1 = double.MinValue;
            SecondaryDAC2 = double.MinValue;
            SecondaryDACDifferentialGain = double.MinValue;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string funcName = "PositionerMotorOutputOffsetGet";
            // Six double* placeholders hold the slots of the six values, in the order primary
            // DAC1, primary DAC2, primary gain, secondary DAC1, secondary DAC2, secondary gain.
            // For example, "G1.P1" gives
            // "PositionerMotorOutputOffsetGet(G1.P1,double*,double*,double*,double*,double*,double*)".
            string strArguments = (PositionerName.Trim()) + ",double*,double*,double*,double*,double*,double*";
            string commandFunc  = funcName + "(" + strArguments;
            commandFunc += ")";

            string response = string.Empty;
            // The reply must carry a status plus six values, so seven fields at minimum.
            int returnCode = m_socket.DeviceQuery(commandFunc, out response);

            if (returnCode == 0)
            {
                // An empty reply leaves all six outputs at their sentinel.
                if (response.Length > 0)
                {
                    // Remove end spaces in reading the line
                    response = response.Trim();

                    // ret is parsed only after the reply is confirmed to have at least seven
                    // fields.
                    int ret = 0;

                    // Parse the response	
                    string[] keyWords = response.Split(',');

                    //Check if keywords.length is minimun
                    if(keyWords.Length >= 7)
                    {
                        // The seven-field minimum guarantees keyWords[1] through keyWords[6] exist
                        // below. Fields beyond the seventh are ignored.
                        if (int.TryParse(keyWords[0], out ret))
                        {
                            if (ret != 0)
                            {
                                // A nonzero status skips all six parses.
                                errstring = ret.ToString();
                            }
                            else
                            {
                                double tmpPrimaryDAC1; 
                                // Fields are mapped by position only, so the order of these blocks
                                // must match the placeholder order in the command. For example,
                                // the reply "0,0.1,-0.1,1,0,0,1" sets PrimaryDAC1 0.1, PrimaryDAC2
                                // -0.1, PrimaryDACDifferentialGain 1, the secondary offsets 0 and
                                // SecondaryDACDifferentialGain 1.
                                if (double.TryParse(keyWords[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tmpPrimaryDAC1))
                                {
                                    PrimaryDAC1 = tmpPrimaryDAC1;
                                }
                                else
                                {
                                    // A failed field keeps its sentinel, and parsing continues
                                    // with the next field.
                                    errstring = (commandFunc + "() has failed: An Error has occurred during " + keyWords[1].Trim() + " converstion to double type");
                                }
                                
                                double tmpPrimaryDAC2; 
                                if (double.TryParse(keyWords[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tmpPrimaryDAC2))
                                {
                                    PrimaryDAC2 = tmpPrimaryDAC2;
                                }
                                else
                                {
                                    errstring = (commandFunc + "() has failed: An Error has occurred during " + keyWords[2].Trim() + " converstion to double type");
                                }
                                
                                double tmpPrimaryDACDifferentialGain; 
                                // Field 3 is the primary differential gain.
                                if (double.TryParse(keyWords[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tmpPrimaryDACDifferentialGain))
                                {
                                    PrimaryDACDifferentialGain = tmpPrimaryDACDifferentialGain;
                                }
                                else
                                {
                                    errstring = (commandFunc + "() has failed: An Error has occurred during " + keyWords[3].Trim() + " converstion to double type");
                                }
                                
                                double tmpSecondaryDAC1; 
                                // Field 4 starts the secondary set, in the same order as the
                                // primary set.
                                if (double.TryParse(keyWords[4].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tmpSecondaryDAC1))
                                {
                                    SecondaryDAC1 = tmpSecondaryDAC1;
                                }
                                else
                                {
                                    errstring = (commandFunc + "() has failed: An Error has occurred during " + keyWords[4].Trim() + " converstion to double type");
                                }
                                
                                double tmpSecondaryDAC2; 
                                if (double.TryParse(keyWords[5].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tmpSecondaryDAC2))
                                {
                                    SecondaryDAC2 = tmpSecondaryDAC2;
                                }
                                else
                                {
                                    errstring = (commandFunc + "() has failed: An Error has occurred during " + keyWords[5].Trim() + " converstion to double type");
                                }
                                
                                double tmpSecondaryDACDifferentialGain; 
                                // This is the last field read. Its conversion message overwrites
                                // any earlier one.
                                if (double.TryParse(keyWords[6].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tmpSecondaryDACDifferentialGain))
                                {
                                    SecondaryDACDifferentialGain = tmpSecondaryDACDifferentialGain;
                                }
                                else
                                {
                                    errstring = (commandFunc + "() has failed: An Error has occurred during " + keyWords[6].Trim() + " converstion to double type");
                                }
                                
                            }
                        }
                        else
                        {
                            // A non-integer status leaves all six values unset.
                            errstring = (commandFunc + "() has failed: An Error has occurred during " + keyWords[0] + " converstion to int type");
                        }
                    }
                    else
                    {
                        // A reply with fewer than seven fields is returned as the error text.
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, commandFunc, response);
                }
            }
            else
            {
                // On a transport failure no output is assigned beyond its sentinel.
                if (returnCode == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnCode == -1)
                {
                    string recSocketError = m_socket.GetLastError();

                    errstring = m_resManager.GetString("Error_007");

                    if (recSocketError.Length > 0)
                    {
                        errstring = errstring + recSocketError;
                    }
                }
            }
            // A single failed conversion is enough to make the method return -1, even if the other
            // values were set.
            if (!String.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Sets motor output offsets: two differential settings
        /// </summary>
        /// <param name="PositionerName">GroupName.PositionerName</param>
        /// <param name="PrimaryDAC1">Primary DAC offset for output 1</param>
        /// <param name="PrimaryDAC2">Primary DAC offset for output 2</param>
        /// <param name="PrimaryDACDifferentialGain">Differential gain for output 1 and 2 (i.e. DAC1 = +PrimaryDifferentialGain*Voltage PrimaryDAC2 = -PrimaryDifferentialGain*Voltage)</param>
        /// <param name="SecondaryDAC1">Secondary DAC offset for output 1</param>
        /// <param name="SecondaryDAC2">Secondary DAC offset for output 2</param>
        /// <param name="SecondaryDACDifferentialGain">Differential gain for output 1 and 2 (i.e. DAC1 = +SecondaryDifferentialGain*Voltage SecondaryDAC2 = –SecondaryDifferentialGain*Voltage)</param>
        /// <param name="errstring">Error if running the function</param>
        /// <returns>Error if running the function</returns>
        public int PositionerMotorOutputOffsetSet(string PositionerName, double PrimaryDAC1, double PrimaryDAC2, double PrimaryDACDifferentialGain, double SecondaryDAC1, double SecondaryDAC2, double SecondaryDACDifferentialGain, out string errstring)
        {
            // Only the status is read back from the reply; the six values travel out in the
            // command.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string funcName = "PositionerMotorOutputOffsetSet";
            // Each double is formatted with m_strPrecision and the invariant culture. The
            // invariant culture guarantees a '.' decimal point: a culture that uses ',' as its
            // decimal separator would add extra comma-separated arguments to the command. For
            // example, 0.5 is written as 0.5, never as 0,5.
            string strArguments = (PositionerName.Trim()) + "," + (PrimaryDAC1.ToString(m_strPrecision, CultureInfo.InvariantCulture)) + "," + (PrimaryDAC2.ToString(m_strPrecision, CultureInfo.InvariantCulture)) + "," + (PrimaryDACDifferentialGain.ToString(m_strPrecision, CultureInfo.InvariantCulture)) + "," + (SecondaryDAC1.ToString(m_strPrecision, CultureInfo.InvariantCulture)) + "," + (SecondaryDAC2.ToString(m_strPrecision, CultureInfo.InvariantCulture)) + "," + (SecondaryDACDifferentialGain.ToString(m_strPrecision, CultureInfo.InvariantCulture));
            string commandFunc  = funcName + "(" + strArguments;
            commandFunc += ")";

            string response = string.Empty;
            // The full command with all six values is sent in one query.
            int returnCode = m_socket.DeviceQuery(commandFunc, out response);

            if (returnCode == 0)
            {
                // An empty reply is reported through LogResponseError.
                if (response.Length > 0)
                {
                    // Remove end spaces in reading the line
                    response = response.Trim();

                    int ret = 0;

                    // Parse the response	
                    string[] keyWords = response.Split(',');

                    //Check if keywords.length is minimun
                    if(keyWords.Length >= 2)
                    {
                        // Status 0 in a reply of at least two fields is success. The device is not
                        // asked to echo the values back.
                        if (int.TryParse(keyWords[0], out ret))
                        {
                            if (ret != 0)
                            {
                                // A nonzero status means the device did not accept the command;
                                // the status text is returned.
                                errstring = ret.ToString();
                            }
                        }
                        else
                        {
                            // A non-integer status field gives a conversion message.
                            errstring = (commandFunc + "() has failed: An Error has occurred during " + keyWords[0] + " converstion to int type");
                        }
                    }
                    else
                    {
                        // A single-field reply becomes errstring.
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, commandFunc, response);
                }
            }
            else
            {
                // -2 and -1 select their resource messages, as in the other commands.
                if (returnCode == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnCode == -1)
                {
                    string recSocketError = m_socket.GetLastError();

                    errstring = m_resManager.GetString("Error_007");

                    if (recSocketError.Length > 0)
                    {
                        errstring = errstring + recSocketError;
                    }
                }
            }
            // The method returns 0 only when the device status was 0 and no other branch set a
            // message.
            if (!String.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Returns PositionerName stage servo off reference position
        /// </summary>
        /// <param name="PositionerName">GroupName.PositionerName</param>
        /// <param name="ReferencePosition">Servo off reference position</param>
        /// <param name="errstring">Error if running the function</param>
        /// <returns>Error if running the function</returns>
        public int PositionerMotorReferencePositionGet(string PositionerName, out double ReferencePosition, out string errstring)
        {
            // errstring is cleared first, and ReferencePosition is preset next.
            errstring = string.Empty;
            // ReferencePosition stays at double.MinValue on every failure path.
            ReferencePosition = double.MinValue;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string funcName = "PositionerMotorReferencePositionGet";
            // A single double* placeholder holds the slot of the returned position. For example,
            // "G1.P1" gives "PositionerMotorReferencePositionGet(G1.P1,double*)".
            string strArguments = (PositionerName.Trim()) + ",double*";
            string commandFunc  = funcName + "(" + strArguments;
            commandFunc += ")";

            string response = string.Empty;
            // The reply is expected as "status,position".
            int returnCode = m_socket.DeviceQuery(commandFunc, out response);

            if (returnCode == 0)
            {
                // An empty reply leaves ReferencePosition at its sentinel.
                if (response.Length > 0)
                {
                    // Remove end spaces in reading the line
                    response = response.Trim();

                    int ret = 0;

                    // Parse the response	
                    string[] keyWords = response.Split(',');

                    //Check if keywords.length is minimun
                    if(keyWords.Length >= 2)
                    {
                        // The position is only parsed when field 0 is integer 0.
                        if (int.TryParse(keyWords[0], out ret))
                        {
                            if (ret != 0)
                            {
                                // A nonzero status leaves ReferencePosition unset.
                                errstring = ret.ToString();
                            }
                            else
                            {
                                double tmpReferencePosition; 
                                // The field is parsed with the invariant culture. For example, the
                                // reply "0,12.75" gives 12.75.
                                if (double.TryParse(keyWords[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tmpReferencePosition))
                                {
                                    ReferencePosition = tmpReferencePosition;
                                }
                                else
                                {
                                    // If the field cannot be parsed, ReferencePosition keeps
                                    // double.MinValue and the method returns -1.
                                    errstring = (commandFunc + "() has failed: An Error has occurred during " + keyWords[1].Trim() + " converstion to double type");
                                }
                                
                            }
                        }
                        else
                        {
                            errstring = (commandFunc + "() has failed: An Error has occurred during " + keyWords[0] + " converstion to int type");
                        }
                    }
                    else
                    {
                        // A reply without a comma is returned as the error text.
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, commandFunc, response);
                }
            }
            else
            {
                // Transport errors map to resource messages, and ReferencePosition stays unset.
                if (returnCode == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnCode == -1)
                {
                    string recSocketError = m_socket.GetLastError();

                    errstring = m_resManager.GetString("Error_007");

                    if (recSocketError.Length > 0)
                    {
                        errstring = errstring + recSocketError;
                    }
                }
            }
            // A non-empty errstring from any branch means -1.
            if (!String.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Returns absolute encoder hard configuration
        /// </summary>
        /// <param name="PositionerName">GroupName.PositionerName</param>
        /// <param name="Configuration">Configuration
        /// 0 = Encoder absolute feature is not set (Pelrevan hardware)
        /// 1 = Encoder absolute feature is set and is valid
        /// 2 = Encoder is not absolute
        /// </param>
        /// <param name="errstring">Error if running the function</param>
        /// <returns>Error if running the function</returns>
        public int PositionerEncoderAbsoluteHardConfigurationGet(string PositionerName, out double Configuration, out string errstring)
        {
            // errstring is cleared first, and Configuration is preset next.
            errstring = string.Empty;
            // Configuration is a double and keeps double.MinValue on any failure, which is outside
            // the range of codes the device reports.
            Configuration = double.MinValue;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string funcName = "PositionerEncoderAbsoluteHardConfigurationGet";
            // For example, "G1.P1" gives
            // "PositionerEncoderAbsoluteHardConfigurationGet(G1.P1,double*)".
            string strArguments = (PositionerName.Trim()) + ",double*";
            string commandFunc  = funcName + "(" + strArguments;
            commandFunc += ")";

            string response = string.Empty;
            // The reply is expected as "status,configuration".
            int returnCode = m_socket.DeviceQuery(commandFunc, out response);

            if (returnCode == 0)
            {
                // An empty reply is a failure reported through LogResponseError.
                if (response.Length > 0)
                {
                    // Remove end spaces in reading the line
                    response = response.Trim();

                    int ret = 0;

                    // Parse the response	
                    string[] keyWords = response.Split(',');

                    //Check if keywords.length is minimun
                    if(keyWords.Length >= 2)
                    {
                        // The configuration field is read only when the status is 0.
                        if (int.TryParse(keyWords[0], out ret))
                        {
                            if (ret != 0)
                            {
                                // A nonzero status is returned as its text, and Configuration
                                // stays unset.
                                errstring = ret.ToString();
                            }
                            else
                            {
                                double tmpConfiguration; 
                                // The code is parsed as a double, not an integer. For example, the
                                // reply "0,2" gives Configuration 2.0, and callers comparing
                                // against whole numbers get exact values for such replies.
                                if (double.TryParse(keyWords[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tmpConfiguration))
                                {
                                    Configuration = tmpConfiguration;
                                }
                                else
                                {
                                    // An unparseable field leaves the sentinel and produces a
                                    // conversion message.
                                    errstring = (commandFunc + "() has failed: An Error has occurred during " + keyWords[1].Trim() + " converstion to double type");
                                }
                                
                            }
                        }
                        else
                        {
                            errstring = (commandFunc + "() has failed: An Error has occurred during " + keyWords[0] + " converstion to int type");
                        }
                    }
                    else
                    {
                        // Fewer than two fields means the raw reply is the error text.
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, commandFunc, response);
                }
            }
            else
            {
                // -2 gives Error_001, and -1 gives Error_007 plus the socket's text.
                if (returnCode == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnCode == -1)
                {
                    string recSocketError = m_socket.GetLastError();

                    errstring = m_resManager.GetString("Error_007");

                    if (recSocketError.Length > 0)
                    {
                        errstring = errstring + recSocketError;
                    }
                }
            }
            // The method returns 0 only when Configuration has been set from the reply.
            if (!String.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Gets raw user theta position for SingleAxisTheta group
        /// </summary>
        /// <param name="GroupName">GroupName</param>
        /// <param name="RawEncoderPosition1">Raw encoder Position 1</param>
        /// <param name="RawEncoderPosition2">Raw encoder Position 2</param>
        /// <param name="RawEncoderPosition3">Raw encoder Position 3</param>
        /// <param name="errstring">Error if running the function</param>
        /// <returns>Error if running the function</returns>
        public int SingleAxisThetaPositionRawGet(string GroupName, out double RawEncoderPosition1, out double RawEncoderPosition2, out double RawEncoderPosition3, out string errstring)
        {
            // errstring is cleared first; the three raw positions are preset next.
            errstring = string.Empty;
            // All three outputs start at double.MinValue. Each one is replaced only if its own
            // reply field parses.
            RawEncoderPosition1 = double.MinValue;
            RawEncoderPosition2 = double.MinValue;
            RawEncoderPosition3 = double.MinValue;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Build command
            string funcName = "SingleAxisThetaPositionRawGet";
            // Three double* placeholders hold the slots of raw encoder positions 1 to 3, in that
            // order. For example, "G1" gives
            // "SingleAxisThetaPositionRawGet(G1,double*,double*,double*)".
            string strArguments = (GroupName.Trim()) + ",double*,double*,double*";
            string commandFunc  = funcName + "(" + strArguments;
            commandFunc += ")";

            string response = string.Empty;
            // The reply must carry a status plus three values.
            int returnCode = m_socket.DeviceQuery(commandFunc, out response);

            if (returnCode == 0)
            {
                // An empty reply leaves all three positions unset.
                if (response.Length > 0)
                {
                    // Remove end spaces in reading the line
                    response = response.Trim();

                    // ret is parsed only after the four-field minimum is confirmed.
                    int ret = 0;

                    // Parse the response	
                    string[] keyWords = response.Split(',');

                    //Check if keywords.length is minimun
                    if(keyWords.Length >= 4)
                    {
                        // Four fields at least, so keyWords[1] to keyWords[3] are always valid
                        // below. Fields beyond the fourth are ignored.
                        if (int.TryParse(keyWords[0], out ret))
                        {
                            if (ret != 0)
                            {
                                // A nonzero status skips all three parses.
                                errstring = ret.ToString();
                            }
                            else
                            {
                                double tmpRawEncoderPosition1; 
                                // For example, the reply "0,100.5,200,-3.25" gives 100.5, 200 and
                                // -3.25 for positions 1, 2 and 3.
                                if (double.TryParse(keyWords[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tmpRawEncoderPosition1))
                                {
                                    RawEncoderPosition1 = tmpRawEncoderPosition1;
                                }
                                else
                                {
                                    // A failed field keeps its sentinel, and the next field is
                                    // still parsed.
                                    errstring = (commandFunc + "() has failed: An Error has occurred during " + keyWords[1].Trim() + " converstion to double type");
                                }
                                
                                double tmpRawEncoderPosition2; 
                                // Field 2 is parsed whether or not field 1 succeeded.
                                if (double.TryParse(keyWords[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tmpRawEncoderPosition2))
                                {
                                    RawEncoderPosition2 = tmpRawEncoderPosition2;
                                }
                                else
                                {
                                    errstring = (commandFunc + "() has failed: An Error has occurred during " + keyWords[2].Trim() + " converstion to double type");
                                }
                                
                                double tmpRawEncoderPosition3; 
                                // This is the last field; its failure message replaces any earlier
                                // conversion message.
                                if (double.TryParse(keyWords[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tmpRawEncoderPosition3))
                                {
                                    RawEncoderPosition3 = tmpRawEncoderPosition3;
                                }
                                else
                                {
                                    errstring = (commandFunc + "() has failed: An Error has occurred during " + keyWords[3].Trim() + " converstion to double type");
                                }
                                
                            }
                        }
                        else
                        {
                            // A non-integer status leaves all three positions at double.MinValue.
                            errstring = (commandFunc + "() has failed: An Error has occurred during " + keyWords[0] + " converstion to int type");
                        }
                    }
                    else
                    {
                        // A reply shorter than four fields becomes the error text, even if it
                        // begins with 0.
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, commandFunc, response);
                }
            }
            else
            {
                // A transport failure sets a resource message and leaves the positions unset.
                if (returnCode == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnCode == -1)
                {
                    string recSocketError = m_socket.GetLastError();

                    errstring = m_resManager.GetString("Error_007");

                    if (recSocketError.Length > 0)
                    {
                        errstring = errstring + recSocketError;
                    }
                }
            }
            // Partial results are possible: some positions can hold parsed values while the method
            // still returns -1 because another field failed.
            if (!String.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }
    }
}
