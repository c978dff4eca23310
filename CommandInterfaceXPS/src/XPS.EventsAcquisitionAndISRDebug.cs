/*
 * Sends debug commands to the controller over m_socket and reads back ISR load and usage figures.
 * The commands start and stop event acquisition, set an event trigger and reset ISR debugging.
 * Each public method builds a text command of the form Name(types) and passes it to
 * m_socket.DeviceQuery. It then splits the comma-separated reply and reads the first field as a
 * status code, where zero means success. The getter methods parse the remaining fields, in fixed
 * order, into their out parameters using the invariant culture. Every method returns 0 when
 * errstring is still empty at the end and -1 otherwise; the methods share only m_socket and
 * m_resManager, and nothing here enforces an order of calls.
 */
using Pelrevan.Communication;
using Pelrevan.Communication.TCPIP;
using System;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Text;

/// <summary>
/// XPS command interface class
/// </summary>

namespace CommandInterfaceXPS
{
    public partial class XPS
    {
        // <summary>
        // The StartEventsAcqusition function requires the Debug level
        // </summary>
        // <param name="errstring">Output error as a string</param>
        // <returns>0 if OK</returns>
        public int StartEventsAcqusition(out string errstring)
        {
            // errstring is assigned before anything else because C# requires every out parameter
            // to be set before any return, including the early return just below.
            errstring = string.Empty;
            // Without a socket there is nothing to query, so the method fails at once with the
            // resource text for Error_001 and sends no command.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // The command has no arguments, so the text sent is the bare name followed by empty
            // parentheses: StartEventsAcqusition().
            string function = "StartEventsAcqusition";
            string inputMandatoryParameters = string.Empty;
            string command = function + "(" + inputMandatoryParameters;
            command += ")";

            string response = string.Empty;
            // DeviceQuery sends the command and returns a code. The branches below handle 0, -2
            // and -1, and the reply text is read only when the code is 0.
            int ret = m_socket.DeviceQuery(command, out response);

            if (ret == 0)
            {
                // An empty reply with a success code is passed to LogResponseError under the
                // Error_005 key, and that call fills errstring through its out parameter.
                if (response.Length > 0)
                {
                    response = response.Trim();
                    int result = 0;
                    // The whole reply is trimmed first, so surrounding whitespace or a trailing
                    // line break does not end up inside the first or last field. The status code
                    // is the first field.
                    string[] responseArray = response.Split(',');
                    // For example, the reply "0,0" gives two fields, the status parses as 0,
                    // errstring stays empty and the method returns 0. Any fields beyond the second
                    // are ignored.
                    if (responseArray.Length >= 2)
                    {
                        // The error text here embeds the full command string along with the field
                        // that would not parse as an integer.
                        if (!Int32.TryParse(responseArray[0], out result))
                        {
                            errstring = command + "() has failed: An Error has occurred during " + responseArray[0] + " converstion to int type";
                        }
                        else if (result != 0)
                        {
                            // A nonzero status is handed back only as its decimal text, with no
                            // resource lookup. For example, status -17 makes errstring "-17" and
                            // the method returns -1.
                            errstring = result.ToString();
                        }
                    }
                    else
                    {
                        // A reply with fewer than two fields, such as a single token with no
                        // comma, is copied whole into errstring. The call then reports failure
                        // even when that token is 0.
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, command, response);
                }
            }
            else if (ret == -2)
            {
                // A DeviceQuery code of -2 is reported with the same Error_001 text used when
                // there is no socket at all.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                // On -1 the socket's last-error text is appended to the Error_007 resource text,
                // but only when it is not empty, so the caller sees both parts.
                string LocalErrstring = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");
                if (LocalErrstring.Length > 0)
                {
                    errstring += LocalErrstring;
                }
            }

            // The outcome is decided only by whether errstring is still empty, not by ret. A
            // DeviceQuery code other than 0, -2 or -1 leaves errstring empty, so the method
            // returns 0.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }

        }

        // <summary>
        // The StopEventsAcqusition function requires the Debug level
        // </summary>
        // <param name="errstring">Output error as a string</param>
        // <returns>0 if OK</returns>
        public int StopEventsAcqusition(out string errstring)
        {
            // This follows StartEventsAcqusition step for step, and only the command name differs.
            // A change to the reply handling in one of them needs the same change in the other to
            // keep them consistent.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Sent as StopEventsAcqusition() with no arguments. The empty inputMandatoryParameters
            // adds nothing between the parentheses.
            string function = "StopEventsAcqusition";
            string inputMandatoryParameters = string.Empty;
            string command = function + "(" + inputMandatoryParameters;
            command += ")";

            string response = string.Empty;
            // ret decides which branch runs. The reply is only inspected on 0, while -2 and -1 are
            // turned into resource-based messages.
            int ret = m_socket.DeviceQuery(command, out response);

            if (ret == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();
                    int result = 0;
                    string[] responseArray = response.Split(',');
                    // At least two fields are needed. "0,0" succeeds, while "5,0" fails with
                    // errstring "5".
                    if (responseArray.Length >= 2)
                    {
                        if (!Int32.TryParse(responseArray[0], out result))
                        {
                            errstring = command + "() has failed: An Error has occurred during " + responseArray[0] + " converstion to int type";
                        }
                        else if (result != 0)
                        {
                            // The status is echoed as plain digits. Callers that need the meaning
                            // of the code must look it up themselves.
                            errstring = result.ToString();
                        }
                    }
                    else
                    {
                        // A one-field reply becomes the error text verbatim, so the caller gets
                        // back whatever the controller sent.
                        errstring = response;
                    }
                }
                else
                {
                    // An empty reply on a successful query is treated as an error through
                    // LogResponseError, not as success.
                    LogResponseError("Error_005", out errstring, command, response);
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                // GetLastError is called only on this path. Its text is added after the Error_007
                // message when non-empty.
                string LocalErrstring = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");
                if (LocalErrstring.Length > 0)
                {
                    errstring += LocalErrstring;
                }
            }

            // Return value and errstring always agree: -1 exactly when errstring holds text, 0
            // exactly when it is empty.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }

        }

        // <summary>
        // The EventTriggerSet function requires the Debug level
        // </summary>
        // <param name="errstring">Output error as a string</param>
        // <returns>0 if OK</returns>
        public int EventTriggerSet(out string errstring)
        {
            // As in the other no-argument commands, errstring starts empty, and only the checks
            // below can make it non-empty.
            errstring = string.Empty;
            // A missing socket returns -1 immediately with Error_001, before any command text is
            // built.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // The command is sent as EventTriggerSet() with no argument list.
            string function = "EventTriggerSet";
            string inputMandatoryParameters = string.Empty;
            string command = function + "(" + inputMandatoryParameters;
            command += ")";

            string response = string.Empty;
            // Only a DeviceQuery return of 0 leads to parsing. The reply stays an empty string if
            // the other branches are taken.
            int ret = m_socket.DeviceQuery(command, out response);

            if (ret == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();
                    int result = 0;
                    string[] responseArray = response.Split(',');
                    // The reply must hold at least a status field and one more field. A status of
                    // 0 is the only success case.
                    if (responseArray.Length >= 2)
                    {
                        if (!Int32.TryParse(responseArray[0], out result))
                        {
                            errstring = command + "() has failed: An Error has occurred during " + responseArray[0] + " converstion to int type";
                        }
                        else if (result != 0)
                        {
                            // A nonzero status such as 3 sets errstring to "3", and the method
                            // then returns -1.
                            errstring = result.ToString();
                        }
                    }
                    else
                    {
                        // When the reply has no comma, the full trimmed reply becomes errstring.
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, command, response);
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                string LocalErrstring = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");
                if (LocalErrstring.Length > 0)
                {
                    errstring += LocalErrstring;
                }
            }

            // Whichever branch ran, the single check on errstring decides between -1 and 0.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }

        }

        // <summary>
        // The DebugISRReset function requires the Debug level
        // </summary>
        // <param name="errstring">Output error as a string</param>
        // <returns>0 if OK</returns>
        public int DebugISRReset(out string errstring)
        {
            // The outcome is reported only through errstring and the return code, since this
            // command has no value outputs.
            errstring = string.Empty;
            // With no socket, Error_001 is returned at once and nothing is sent.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Sent as DebugISRReset() with an empty argument list.
            string function = "DebugISRReset";
            string inputMandatoryParameters = string.Empty;
            string command = function + "(" + inputMandatoryParameters;
            command += ")";

            string response = string.Empty;
            // The query result code drives the branches below, and only 0 leads to reading the
            // reply.
            int ret = m_socket.DeviceQuery(command, out response);

            if (ret == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();
                    int result = 0;
                    string[] responseArray = response.Split(',');
                    // With a reply of "0,0" the reset counts as done and the method returns 0. A
                    // reply of "-1,0" instead returns -1 with errstring "-1".
                    if (responseArray.Length >= 2)
                    {
                        if (!Int32.TryParse(responseArray[0], out result))
                        {
                            errstring = command + "() has failed: An Error has occurred during " + responseArray[0] + " converstion to int type";
                        }
                        else if (result != 0)
                        {
                            errstring = result.ToString();
                        }
                    }
                    else
                    {
                        // A reply with a single field is kept unchanged as the error message.
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, command, response);
                }
            }
            else if (ret == -2)
            {
                // -2 reuses the Error_001 resource text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                string LocalErrstring = m_socket.GetLastError();

                // Error_007 text is the base message, and the socket's own error is appended when
                // available.
                errstring = m_resManager.GetString("Error_007");
                if (LocalErrstring.Length > 0)
                {
                    errstring += LocalErrstring;
                }
            }

            // The final check on errstring turns any message set above into -1.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }

        }

        // <summary>
        // The DebugISRCorrectorLoadRatioGet function requires the Debug level
        // </summary>
        // <param name="ISRCorrectorLoadRatio">Returns the ratio of current time of servitudes that lasts the corrector</param>
        // <param name="ISRCorrectorLoadRatioMin">Returns the minimum ratio of time of servitudes that lasts the corrector</param>
        // <param name="ISRCorrectorLoadRatioMax">Returns the maximum ratio of time of servitudes that lasts the corrector</param>
        // <param name="errstring">Output error as a string</param>
        // <returns>0 if OK</returns>
        public int DebugISRCorrectorLoadRatioGet(out double ISRCorrectorLoadRatio, out double ISRCorrectorLoadRatioMin, out double ISRCorrectorLoadRatioMax, out string errstring)
        {
            // Each output starts at double.MinValue, so a value that was never supplied can be
            // told apart from a real reading. Outputs keep that value on every failure path.
            errstring = string.Empty;
            ISRCorrectorLoadRatio = double.MinValue;
            ISRCorrectorLoadRatioMin = double.MinValue;
            ISRCorrectorLoadRatioMax = double.MinValue;
            // The out values are already assigned when this early return is taken, which the
            // compiler requires.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string function = "DebugISRCorrectorLoadRatioGet";
            // The type list describes three double outputs. The reply is therefore expected to
            // carry the status field followed by three numbers, one per listed type.
            string inputMandatoryParameters = "double*,double*,double*";
            string command = function + "(" + inputMandatoryParameters;
            command += ")";

            string response = string.Empty;
            int ret = m_socket.DeviceQuery(command, out response);

            if (ret == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();
                    int result = 0;
                    string[] responseArray = response.Split(',');
                    // At least four fields are required. For example, "0,12.5,3.1,40.2" sets the
                    // current, minimum and maximum ratio to 12.5, 3.1 and 40.2 and returns 0.
                    if (responseArray.Length >= 4)
                    {
                        if (!Int32.TryParse(responseArray[0], out result))
                        {
                            errstring = command + "() has failed: An Error has occurred during " + responseArray[0] + " converstion to int type";
                        }
                        else if (result != 0)
                        {
                            // On a nonzero status no value field is read, so all three outputs
                            // remain double.MinValue.
                            errstring = result.ToString();
                        }
                        else
                        {
                            double doubleValue = 0;
                            // Each value field is trimmed and parsed with the invariant culture,
                            // so a period is the decimal separator whatever the machine locale.
                            // NumberStyles.Any also accepts forms such as 1.5E-3.
                            if (double.TryParse(responseArray[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                            {
                                ISRCorrectorLoadRatio = doubleValue;
                            }
                            else
                            {
                                // A field that fails to parse leaves its output at
                                // double.MinValue, and parsing continues with the next field.
                                errstring = command + "() has failed: An Error has occurred during " + responseArray[1].Trim() + " converstion to double type";
                            }
                            if (double.TryParse(responseArray[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                            {
                                ISRCorrectorLoadRatioMin = doubleValue;
                            }
                            else
                            {
                                // Each failure overwrites errstring, so when several fields are
                                // bad the message names only the last one. Fields that did parse
                                // keep their values even though the method returns -1.
                                errstring = command + "() has failed: An Error has occurred during " + responseArray[2].Trim() + " converstion to double type";
                            }
                            if (double.TryParse(responseArray[3].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                            {
                                ISRCorrectorLoadRatioMax = doubleValue;
                            }
                            else
                            {
                                errstring = command + "() has failed: An Error has occurred during " + responseArray[3].Trim() + " converstion to double type";
                            }
                        }
                    }
                    else
                    {
                        // A reply with fewer than four fields is returned verbatim as errstring,
                        // and all three outputs stay at double.MinValue.
                        errstring = response;
                    }
                }
                else
                {
                    // An empty reply on a successful query goes to LogResponseError with
                    // Error_005.
                    LogResponseError("Error_005", out errstring, command, response);
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                string LocalErrstring = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");
                if (LocalErrstring.Length > 0)
                {
                    errstring += LocalErrstring;
                }
            }

            // Callers should read the three ratios only when this returns 0. With -1, some or all
            // of them may still be double.MinValue.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }

        }

        // <summary>
        // The DebugISRProfilerLoadRatioGet function requires the Debug level
        // </summary>
        // <param name="ISRProfilerLoadRatio">Returns the ratio of current time of servitudes that lasts the profiler</param>
        // <param name="ISRProfilerLoadRatioMin">Returns the minimum ratio of time of servitudes that lasts the profiler</param>
        // <param name="ISRProfilerLoadRatioMax">Returns the maximum ratio of time of servitudes that lasts the profiler</param>
        // <param name="errstring">Output error as a string</param>
        // <returns>0 if OK</returns>
        public int DebugISRProfilerLoadRatioGet(out double ISRProfilerLoadRatio, out double ISRProfilerLoadRatioMin, out double ISRProfilerLoadRatioMax, out string errstring)
        {
            // All three profiler outputs start at double.MinValue as a not-set marker. They are
            // overwritten only by a field that parses successfully.
            errstring = string.Empty;
            ISRProfilerLoadRatio = double.MinValue;
            ISRProfilerLoadRatioMin = double.MinValue;
            ISRProfilerLoadRatioMax = double.MinValue;
            // A missing socket fails with Error_001 before the command is built.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string function = "DebugISRProfilerLoadRatioGet";
            // Three double outputs are declared in the command text, matching the three value
            // fields read after the status.
            string inputMandatoryParameters = "double*,double*,double*";
            string command = function + "(" + inputMandatoryParameters;
            command += ")";

            string response = string.Empty;
            // Only a 0 result from DeviceQuery leads into the parsing branch.
            int ret = m_socket.DeviceQuery(command, out response);

            if (ret == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();
                    int result = 0;
                    string[] responseArray = response.Split(',');
                    // For example, "0,7.25,2,19.5" yields 7.25, 2 and 19.5 in the current, minimum
                    // and maximum outputs. Fewer than four fields is treated as an error message.
                    if (responseArray.Length >= 4)
                    {
                        if (!Int32.TryParse(responseArray[0], out result))
                        {
                            errstring = command + "() has failed: An Error has occurred during " + responseArray[0] + " converstion to int type";
                        }
                        else if (result != 0)
                        {
                            // A nonzero status skips all value parsing and is returned as its
                            // digits.
                            errstring = result.ToString();
                        }
                        else
                        {
                            double doubleValue = 0;
                            // Fields are read by fixed position: 1 is the current ratio, 2 the
                            // minimum and 3 the maximum. Reordering the outputs would need
                            // matching index changes.
                            if (double.TryParse(responseArray[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                            {
                                ISRProfilerLoadRatio = doubleValue;
                            }
                            else
                            {
                                // A bad field keeps its output at double.MinValue, while the
                                // following fields are still tried.
                                errstring = command + "() has failed: An Error has occurred during " + responseArray[1].Trim() + " converstion to double type";
                            }
                            if (double.TryParse(responseArray[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                            {
                                ISRProfilerLoadRatioMin = doubleValue;
                            }
                            else
                            {
                                errstring = command + "() has failed: An Error has occurred during " + responseArray[2].Trim() + " converstion to double type";
                            }
                            if (double.TryParse(responseArray[3].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                            {
                                ISRProfilerLoadRatioMax = doubleValue;
                            }
                            else
                            {
                                errstring = command + "() has failed: An Error has occurred during " + responseArray[3].Trim() + " converstion to double type";
                            }
                        }
                    }
                    else
                    {
                        // A short reply is copied into errstring unchanged.
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, command, response);
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                string LocalErrstring = m_socket.GetLastError();

                // On -1, Error_007 text is combined with any non-empty socket error.
                errstring = m_resManager.GetString("Error_007");
                if (LocalErrstring.Length > 0)
                {
                    errstring += LocalErrstring;
                }
            }

            // -1 means at least one check above set errstring, and some outputs may still hold
            // double.MinValue.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }

        }

        // <summary>
        // The DebugISRServitudesLoadRatioGet function requires the Debug level
        // </summary>
        // <param name="ISRServitudesLoadRatio">Returns the ratio of time of other servitudes</param>
        // <param name="ISRServitudesLoadRatioMin">Returns the minimum ratio of time of other servitudes</param>
        // <param name="ISRServitudesLoadRatioMax">Returns the maximum ratio of time of other servitudes</param>
        // <param name="errstring">Output error as a string</param>
        // <returns>0 if OK</returns>
        public int DebugISRServitudesLoadRatioGet(out double ISRServitudesLoadRatio, out double ISRServitudesLoadRatioMin, out double ISRServitudesLoadRatioMax, out string errstring)
        {
            // The servitude outputs start at double.MinValue so unset values stay recognisable
            // after a failure.
            errstring = string.Empty;
            ISRServitudesLoadRatio = double.MinValue;
            ISRServitudesLoadRatioMin = double.MinValue;
            ISRServitudesLoadRatioMax = double.MinValue;
            // Without a socket the method stops with Error_001 while the outputs are still
            // double.MinValue.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string function = "DebugISRServitudesLoadRatioGet";
            // The command declares three double outputs, so a success reply has four
            // comma-separated fields.
            string inputMandatoryParameters = "double*,double*,double*";
            string command = function + "(" + inputMandatoryParameters;
            command += ")";

            string response = string.Empty;
            // The reply is only parsed when ret is 0. The -2 and -1 codes map to resource messages
            // instead.
            int ret = m_socket.DeviceQuery(command, out response);

            if (ret == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();
                    int result = 0;
                    string[] responseArray = response.Split(',');
                    // Example: "0,0.4,0.1,0.9" gives a current ratio of 0.4, a minimum of 0.1 and
                    // a maximum of 0.9, and the method returns 0.
                    if (responseArray.Length >= 4)
                    {
                        if (!Int32.TryParse(responseArray[0], out result))
                        {
                            errstring = command + "() has failed: An Error has occurred during " + responseArray[0] + " converstion to int type";
                        }
                        else if (result != 0)
                        {
                            // A nonzero status returns -1 and leaves every ratio at
                            // double.MinValue.
                            errstring = result.ToString();
                        }
                        else
                        {
                            double doubleValue = 0;
                            // Parsing uses invariant culture and NumberStyles.Any, the same as the
                            // other getters. Each field is trimmed because spaces after the commas
                            // are not removed by the split.
                            if (double.TryParse(responseArray[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                            {
                                ISRServitudesLoadRatio = doubleValue;
                            }
                            else
                            {
                                errstring = command + "() has failed: An Error has occurred during " + responseArray[1].Trim() + " converstion to double type";
                            }
                            if (double.TryParse(responseArray[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                            {
                                ISRServitudesLoadRatioMin = doubleValue;
                            }
                            else
                            {
                                errstring = command + "() has failed: An Error has occurred during " + responseArray[2].Trim() + " converstion to double type";
                            }
                            if (double.TryParse(responseArray[3].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                            {
                                ISRServitudesLoadRatioMax = doubleValue;
                            }
                            else
                            {
                                // If the last field fails, its text replaces any earlier parse
                                // error in errstring.
                                errstring = command + "() has failed: An Error has occurred during " + responseArray[3].Trim() + " converstion to double type";
                            }
                        }
                    }
                    else
                    {
                        // Fewer than four fields makes the raw reply the error text.
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, command, response);
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                string LocalErrstring = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");
                if (LocalErrstring.Length > 0)
                {
                    errstring += LocalErrstring;
                }
            }

            // Success needs errstring to be empty after the status check and all three parses.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }

        }

        // <summary>
        // The DebugISRCorrectorUsageGet function requires the Debug level
        // </summary>
        // <param name="ISRCorrectorUsageCurrent">Returns the percentage of time that lasts the corrector</param>
        // <param name="ISRCorrectorPeriodUsageCurrent">Returns the ISR period in us</param>
        // <param name="ISRCorrectorUsageMin">Returns the minimum percentage of time that lasts the corrector</param>
        // <param name="ISRCorrectorPeriodUsageMin">Returns the minimum ISR period in us</param>
        // <param name="ISRCorrectorUsageMax">Returns the maximum percentage of time that lasts the corrector</param>
        // <param name="ISRCorrectorPeriodUsageMax">Returns the maximum ISR period in us</param>
        // <param name="errstring">Output error as a string</param>
        // <returns>0 if OK</returns>
        public int DebugISRCorrectorUsageGet(out double ISRCorrectorUsageCurrent, out double ISRCorrectorPeriodUsageCurrent, out double ISRCorrectorUsageMin, out double ISRCorrectorPeriodUsageMin, out double ISRCorrectorUsageMax, out double ISRCorrectorPeriodUsageMax, out string errstring)
        {
            // Six outputs start at double.MinValue and change only when their own field parses.
            errstring = string.Empty;
            ISRCorrectorUsageCurrent = double.MinValue;
            ISRCorrectorPeriodUsageCurrent = double.MinValue;
            ISRCorrectorUsageMin = double.MinValue;
            ISRCorrectorPeriodUsageMin = double.MinValue;
            ISRCorrectorUsageMax = double.MinValue;
            ISRCorrectorPeriodUsageMax = double.MinValue;
            // A missing socket returns before any query, with all six outputs still at
            // double.MinValue.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string function = "DebugISRCorrectorUsageGet";
            // Six double outputs are declared. A success reply therefore carries the status and
            // then six numbers.
            string inputMandatoryParameters = "double*,double*,double*,double*,double*,double*";
            string command = function + "(" + inputMandatoryParameters;
            command += ")";

            string response = string.Empty;
            // The result code from DeviceQuery is checked before the reply is touched.
            int ret = m_socket.DeviceQuery(command, out response);

            if (ret == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();
                    int result = 0;
                    string[] responseArray = response.Split(',');
                    // Fields alternate usage and period rather than grouping by kind: current
                    // usage, current period, minimum usage, minimum period, maximum usage, maximum
                    // period. For example, "0,42,100,38.5,99,47.1,101" sets current usage 42 with
                    // period 100, minimum 38.5 with 99, and maximum 47.1 with 101.
                    if (responseArray.Length >= 7)
                    {
                        if (!Int32.TryParse(responseArray[0], out result))
                        {
                            errstring = command + "() has failed: An Error has occurred during " + responseArray[0] + " converstion to int type";
                        }
                        else if (result != 0)
                        {
                            // A nonzero status returns its digits and leaves all six outputs
                            // unset.
                            errstring = result.ToString();
                        }
                        else
                        {
                            double doubleValue = 0;
                            // Index 1 feeds the current usage. The period for the same sample
                            // follows at index 2.
                            if (double.TryParse(responseArray[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                            {
                                ISRCorrectorUsageCurrent = doubleValue;
                            }
                            else
                            {
                                errstring = command + "() has failed: An Error has occurred during " + responseArray[1].Trim() + " converstion to double type";
                            }
                            if (double.TryParse(responseArray[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                            {
                                ISRCorrectorPeriodUsageCurrent = doubleValue;
                            }
                            else
                            {
                                errstring = command + "() has failed: An Error has occurred during " + responseArray[2].Trim() + " converstion to double type";
                            }
                            if (double.TryParse(responseArray[3].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                            {
                                // Index 3 starts the minimum pair, made of usage here and period
                                // at index 4.
                                ISRCorrectorUsageMin = doubleValue;
                            }
                            else
                            {
                                errstring = command + "() has failed: An Error has occurred during " + responseArray[3].Trim() + " converstion to double type";
                            }
                            if (double.TryParse(responseArray[4].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                            {
                                ISRCorrectorPeriodUsageMin = doubleValue;
                            }
                            else
                            {
                                errstring = command + "() has failed: An Error has occurred during " + responseArray[4].Trim() + " converstion to double type";
                            }
                            if (double.TryParse(responseArray[5].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                            {
                                // Index 5 starts the maximum pair, made of usage here and period
                                // at index 6.
                                ISRCorrectorUsageMax = doubleValue;
                            }
                            else
                            {
                                errstring = command + "() has failed: An Error has occurred during " + responseArray[5].Trim() + " converstion to double type";
                            }
                            if (double.TryParse(responseArray[6].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                            {
                                ISRCorrectorPeriodUsageMax = doubleValue;
                            }
                            else
                            {
                                // Any failed field leaves its own output at double.MinValue, and
                                // the last failure decides the wording of errstring.
                                errstring = command + "() has failed: An Error has occurred during " + responseArray[6].Trim() + " converstion to double type";
                            }
                        }
                    }
                    else
                    {
                        // Fewer than seven fields is reported by returning the raw reply as
                        // errstring.
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, command, response);
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                string LocalErrstring = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");
                if (LocalErrstring.Length > 0)
                {
                    errstring += LocalErrstring;
                }
            }

            // A return of 0 means every one of the six fields parsed.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }

        }

        // <summary>
        // The DebugISRProfilerUsageGet function requires the Debug level
        // </summary>
        // <param name="ISRProfilerUsageCurrent">Returns the percentage of time that lasts the profiler</param>
        // <param name="ISRProfilerPeriodUsageCurrent">Returns the ISR period in us</param>
        // <param name="ISRProfilerUsageMin">Returns the minimum percentage of time that lasts the profiler</param>
        // <param name="ISRProfilerPeriodUsageMin">Returns the minimum ISR period in us</param>
        // <param name="ISRProfilerUsageMax">Returns the maximum percentage of time that lasts the profiler</param>
        // <param name="ISRProfilerPeriodUsageMax">Returns the maximum ISR period in us</param>
        // <param name="ISRProfilerLostCounter">Returns the counter of ISR lost</param>
        // <param name="errstring">Output error as a string</param>
        // <returns>0 if OK</returns>
        public int DebugISRProfilerUsageGet(out double ISRProfilerUsageCurrent, out double ISRProfilerPeriodUsageCurrent, out double ISRProfilerUsageMin, out double ISRProfilerPeriodUsageMin, out double ISRProfilerUsageMax, out double ISRProfilerPeriodUsageMax, out long ISRProfilerLostCounter, out string errstring)
        {
            // The six double outputs start at double.MinValue and the counter at long.MinValue,
            // marking values not yet read.
            errstring = string.Empty;
            ISRProfilerUsageCurrent = double.MinValue;
            ISRProfilerPeriodUsageCurrent = double.MinValue;
            ISRProfilerUsageMin = double.MinValue;
            ISRProfilerPeriodUsageMin = double.MinValue;
            ISRProfilerUsageMax = double.MinValue;
            ISRProfilerPeriodUsageMax = double.MinValue;
            ISRProfilerLostCounter = long.MinValue;
            // A missing socket ends the call here with Error_001 and every output at its minimum
            // value.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string function = "DebugISRProfilerUsageGet";
            // The last declared type is a 64-bit integer pointer. This is why the seventh value is
            // parsed as Int64 rather than double.
            string inputMandatoryParameters = "double*,double*,double*,double*,double*,double*,long long int*";
            string command = function + "(" + inputMandatoryParameters;
            command += ")";

            string response = string.Empty;
            // Parsing happens only when DeviceQuery returns 0.
            int ret = m_socket.DeviceQuery(command, out response);

            if (ret == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();
                    int result = 0;
                    string[] responseArray = response.Split(',');
                    // Eight fields are needed: the status, six alternating usage and period
                    // values, then the counter. For example, "0,30,100,25,98,35,102,4" sets the
                    // counter to 4.
                    if (responseArray.Length >= 8)
                    {
                        if (!Int32.TryParse(responseArray[0], out result))
                        {
                            errstring = command + "() has failed: An Error has occurred during " + responseArray[0] + " converstion to int type";
                        }
                        else if (result != 0)
                        {
                            // With a nonzero status neither the doubles nor the counter are read.
                            errstring = result.ToString();
                        }
                        else
                        {
                            double doubleValue = 0;
                            // The double fields use the same pairing as the corrector usage reply.
                            // Odd indexes hold usage, and the even index that follows holds the
                            // period.
                            if (double.TryParse(responseArray[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                            {
                                ISRProfilerUsageCurrent = doubleValue;
                            }
                            else
                            {
                                errstring = command + "() has failed: An Error has occurred during " + responseArray[1].Trim() + " converstion to double type";
                            }
                            if (double.TryParse(responseArray[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                            {
                                ISRProfilerPeriodUsageCurrent = doubleValue;
                            }
                            else
                            {
                                errstring = command + "() has failed: An Error has occurred during " + responseArray[2].Trim() + " converstion to double type";
                            }
                            if (double.TryParse(responseArray[3].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                            {
                                ISRProfilerUsageMin = doubleValue;
                            }
                            else
                            {
                                errstring = command + "() has failed: An Error has occurred during " + responseArray[3].Trim() + " converstion to double type";
                            }
                            if (double.TryParse(responseArray[4].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                            {
                                ISRProfilerPeriodUsageMin = doubleValue;
                            }
                            else
                            {
                                errstring = command + "() has failed: An Error has occurred during " + responseArray[4].Trim() + " converstion to double type";
                            }
                            if (double.TryParse(responseArray[5].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                            {
                                ISRProfilerUsageMax = doubleValue;
                            }
                            else
                            {
                                errstring = command + "() has failed: An Error has occurred during " + responseArray[5].Trim() + " converstion to double type";
                            }
                            if (double.TryParse(responseArray[6].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                            {
                                ISRProfilerPeriodUsageMax = doubleValue;
                            }
                            else
                            {
                                errstring = command + "() has failed: An Error has occurred during " + responseArray[6].Trim() + " converstion to double type";
                            }
                            Int64 intValue = 0;
                            // The counter is parsed as Int64 with the invariant culture. Text that
                            // is not a whole number fails and leaves the counter at long.MinValue.
                            if (Int64.TryParse(responseArray[7].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out intValue))
                            {
                                ISRProfilerLostCounter = intValue;
                            }
                            else
                            {
                                // This message names the Int64 conversion. Being written last, it
                                // replaces any earlier double-parse message.
                                errstring = command + "() has failed: An Error has occurred during " + responseArray[7].Trim() + " converstion to Int64 type";
                            }
                        }
                    }
                    else
                    {
                        // A reply with fewer than eight fields is copied unchanged into errstring.
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, command, response);
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                string LocalErrstring = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");
                if (LocalErrstring.Length > 0)
                {
                    errstring += LocalErrstring;
                }
            }

            // Only a fully parsed reply with status 0 gives a return of 0 here.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }

        }

        // <summary>
        // The DebugISRServitudesUsageGet function requires the Debug level
        // </summary>
        // <param name="ISRServitudesUsageCurrent">Returns percentage of other servitudes</param>
        // <param name="ISRServitudesPeriodUsageCurrent">Returns the ISR period in us</param>
        // <param name="ISRServitudesUsageMin">Returns the minimum percentage of other servitudes</param>
        // <param name="ISRServitudesPeriodUsageMin">Returns the minimum ISR period in us</param>
        // <param name="ISRServitudesUsageMax">Returns the maximum percentage of other servitudes</param>
        // <param name="ISRServitudesPeriodUsageMax">Returns the maximum ISR period in us</param>
        // <param name="errstring">Output error as a string</param>
        // <returns>0 if OK</returns>
        public int DebugISRServitudesUsageGet(out double ISRServitudesUsageCurrent, out double ISRServitudesPeriodUsageCurrent, out double ISRServitudesUsageMin, out double ISRServitudesPeriodUsageMin, out double ISRServitudesUsageMax, out double ISRServitudesPeriodUsageMax, out string errstring)
        {
            // Six servitude outputs begin at double.MinValue and are overwritten field by field on
            // success.
            errstring = string.Empty;
            ISRServitudesUsageCurrent = double.MinValue;
            ISRServitudesPeriodUsageCurrent = double.MinValue;
            ISRServitudesUsageMin = double.MinValue;
            ISRServitudesPeriodUsageMin = double.MinValue;
            ISRServitudesUsageMax = double.MinValue;
            ISRServitudesPeriodUsageMax = double.MinValue;
            // A missing socket fails immediately, with Error_001 and no query sent.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string function = "DebugISRServitudesUsageGet";
            // The command lists six double outputs, so the reply must hold a status plus six
            // values.
            string inputMandatoryParameters = "double*,double*,double*,double*,double*,double*";
            string command = function + "(" + inputMandatoryParameters;
            command += ")";

            string response = string.Empty;
            // A DeviceQuery result of 0 is required before any field is read.
            int ret = m_socket.DeviceQuery(command, out response);

            if (ret == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();
                    int result = 0;
                    string[] responseArray = response.Split(',');
                    // Layout matches the corrector usage reply. For example,
                    // "0,12,100,10,99,15,101" gives current 12 with period 100, minimum 10 with
                    // 99, and maximum 15 with 101.
                    if (responseArray.Length >= 7)
                    {
                        if (!Int32.TryParse(responseArray[0], out result))
                        {
                            errstring = command + "() has failed: An Error has occurred during " + responseArray[0] + " converstion to int type";
                        }
                        else if (result != 0)
                        {
                            // A nonzero status returns its digits, and all outputs keep
                            // double.MinValue.
                            errstring = result.ToString();
                        }
                        else
                        {
                            double doubleValue = 0;
                            // Each field is trimmed and parsed with invariant culture, so decimal
                            // points read the same on every locale.
                            if (double.TryParse(responseArray[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                            {
                                ISRServitudesUsageCurrent = doubleValue;
                            }
                            else
                            {
                                errstring = command + "() has failed: An Error has occurred during " + responseArray[1].Trim() + " converstion to double type";
                            }
                            if (double.TryParse(responseArray[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                            {
                                ISRServitudesPeriodUsageCurrent = doubleValue;
                            }
                            else
                            {
                                errstring = command + "() has failed: An Error has occurred during " + responseArray[2].Trim() + " converstion to double type";
                            }
                            if (double.TryParse(responseArray[3].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                            {
                                ISRServitudesUsageMin = doubleValue;
                            }
                            else
                            {
                                errstring = command + "() has failed: An Error has occurred during " + responseArray[3].Trim() + " converstion to double type";
                            }
                            if (double.TryParse(responseArray[4].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                            {
                                ISRServitudesPeriodUsageMin = doubleValue;
                            }
                            else
                            {
                                errstring = command + "() has failed: An Error has occurred during " + responseArray[4].Trim() + " converstion to double type";
                            }
                            if (double.TryParse(responseArray[5].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                            {
                                ISRServitudesUsageMax = doubleValue;
                            }
                            else
                            {
                                errstring = command + "() has failed: An Error has occurred during " + responseArray[5].Trim() + " converstion to double type";
                            }
                            if (double.TryParse(responseArray[6].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                            {
                                ISRServitudesPeriodUsageMax = doubleValue;
                            }
                            else
                            {
                                // A failure on the last field overwrites any earlier error text,
                                // while the fields already parsed keep their values.
                                errstring = command + "() has failed: An Error has occurred during " + responseArray[6].Trim() + " converstion to double type";
                            }
                        }
                    }
                    else
                    {
                        // Fewer than seven fields is treated as an error and returned as the raw
                        // reply.
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, command, response);
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                string LocalErrstring = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");
                if (LocalErrstring.Length > 0)
                {
                    errstring += LocalErrstring;
                }
            }

            // The result is -1 whenever any branch above left text in errstring, and 0 otherwise.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }

        }


    }

}
