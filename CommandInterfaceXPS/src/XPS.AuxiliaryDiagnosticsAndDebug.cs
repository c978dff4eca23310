/*
 * Sends diagnostic, register and debug commands to the controller over the shared `m_socket`
 * connection and decodes each reply into out parameters. Each public method first sets its outputs
 * to default values and stops with `Error_001` if `m_socket` is null. It then builds a text
 * command of the form `Name(arg,arg,...)`, in which type markers such as `char*`, `int*` or
 * `double*` stand in the slots the controller fills with output values. The command goes through
 * `DeviceQuery`, which reads the reply back. The reply is trimmed and split on commas: field 0 is
 * an integer status, and any further fields carry results in the order of those markers. Error
 * text comes from `m_resManager` resources or from `LogResponseError`, and the method returns -1
 * whenever `errstring` ends up non-empty and 0 otherwise.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Resources;
using System.Globalization;
using System.Xml.Serialization;
using System.Diagnostics;
using Pelrevan.Communication.TCPIP;

namespace CommandInterfaceXPS
{
    public partial class XPS
    {
        #region Methods

        #region Auxiliary functions
        /// <summary>
        /// Read a parameter value from a section of the firmware reference
        /// </summary>
        /// <param name="SectionName">Section name</param>
        /// <param name="ParameterName">Reference key name</param>
        /// <param name="ParameterValue">Parameter value</param>
        /// <param name="errstring">Error string</param>
        /// <returns></returns>
        public int FirmwareRefParameterGet(string SectionName, string ParameterName, out string ParameterValue, out string errstring)
        {
            // Both out parameters get empty strings before any early return, so a caller that
            // ignores the return code still reads defined values. A failed call leaves
            // `ParameterValue` empty.
            errstring = "";
            ParameterValue = "";
            // With no socket object there is nothing to query, so the method returns -1 at once
            // with the `Error_001` resource text. It sends nothing.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            // The command is built as name, opening parenthesis, arguments, closing parenthesis.
            // For section `Axis` and key `Gain` the text sent is
            // `FirmwareRefParameterGet(Axis,Gain,char*)`.
            string complete_command = "FirmwareRefParameterGet";
            // Both names are trimmed and inserted verbatim, with no quoting. A comma inside either
            // name therefore becomes an extra separator in the command text. A null name throws
            // `NullReferenceException` at `Trim()` before anything is sent.
            string strParam = SectionName.Trim() + "," + ParameterName.Trim() + ",char*";

            complete_command += "(" + strParam;
            complete_command += ")";
            string latest_response = "";
            // `DeviceQuery` sends the command and fills `latest_response`. Its return code selects
            // the path below: 0 means a reply was read, -2 and -1 are decoded in the else branch.
            int returnvalue = m_socket.DeviceQuery(complete_command, out latest_response);

            if (returnvalue == 0)
            {
                // An empty reply cannot be parsed. It goes to `LogResponseError` with the
                // `Error_005` key, the command and the reply, and that call produces `errstring`.
                if (latest_response.Length > 0)
                {
                    // Trimming first removes surrounding whitespace, such as a line terminator, so
                    // the last field does not carry it into parsing.
                    latest_response = latest_response.Trim();
                    int error = 0;
                    // Splitting on commas gives status and value as separate fields. For reply
                    // `0,1.5` the fields are `0` and `1.5`. A value that itself contains commas
                    // yields only its text up to the first comma in `s[1]`.
                    string[] s = latest_response.Split(new char[] { ',' });
                    // At least two fields are needed, status plus value. A one-field reply such as
                    // `-3` skips status parsing, and the whole reply becomes the error text.
                    if (s.Length >= 2)
                    {
                        // `int.TryParse` with its default integer style accepts surrounding
                        // whitespace and a sign. So a status of ` -17` still parses.
                        if (int.TryParse(s[0], out error))
                        {
                            if (error != 0)
                            {
                                // A non-zero status is handed back as its decimal text. For reply
                                // `-17,x`, `errstring` becomes `-17`, the method returns -1, and
                                // `ParameterValue` stays empty.
                                errstring = error.ToString();
                            }
                            else
                            {
                                // Only a zero status publishes the value, trimmed of spaces around
                                // the comma-separated field.
                                ParameterValue = s[1].Trim();
                            }
                        }
                        else
                        {
                            // A first field that is not an integer means the reply is not in the
                            // expected format. The message repeats the command text and quotes the
                            // offending field.
                            errstring = complete_command + "() has failed: An Error has occurred during " + s[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // The raw reply is surfaced as-is so the caller sees whatever the
                        // controller sent.
                        errstring = latest_response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, complete_command, latest_response);
                }
            }
            else
            {
                // A -2 from `DeviceQuery` is reported with the same `Error_001` text as a missing
                // socket.
                if (returnvalue == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnvalue == -1)
                {
                    // For -1, the transport's last error is read from the socket and appended
                    // after the `Error_007` resource text. It is appended only when non-empty, so
                    // no empty suffix is added.
                    string lasterror = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");
                    if (lasterror.Length > 0)
                    {
                        errstring += lasterror;
                    }
                }
            }
            // Success is judged only by whether any branch wrote an error text. Whichever branch
            // set `errstring` decides the -1 result.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
        #endregion
        #region Diagnostics functions
        /// <summary>
        /// Reads sixteen doubles in one round trip. Each is decoded from its own reply field, so
        /// one bad field does not stop the others being read.
        /// </summary>
        public int GatheringUserDatasGet(out double UserData1, out double UserData2, out double UserData3, out double UserData4, out double UserData5, out double UserData6, out double UserData7, out double UserData8, out double UserData9, out double UserData10, out double UserData11, out double UserData12, out double UserData13, out double UserData14, out double UserData15, out double UserData16, out string errstring)
        {
            // All sixteen outputs start at `double.MinValue` rather than 0. A slot that was never
            // filled can then be told apart from a genuine zero reading.
            errstring = "";
            UserData1 = double.MinValue;
            UserData2 = double.MinValue;
            UserData3 = double.MinValue;
            UserData4 = double.MinValue;
            UserData5 = double.MinValue;
            UserData6 = double.MinValue;
            UserData7 = double.MinValue;
            UserData8 = double.MinValue;
            UserData9 = double.MinValue;
            UserData10 = double.MinValue;
            UserData11 = double.MinValue;
            UserData12 = double.MinValue;
            UserData13 = double.MinValue;
            UserData14 = double.MinValue;
            UserData15 = double.MinValue;
            UserData16 = double.MinValue;
            // The socket check comes after the defaults, so even a missing-socket failure leaves
            // every output at `double.MinValue`.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string complete_command = "GatheringUserDatasGet";
            // Sixteen `double*` markers request sixteen values. Their order matches `UserData1`
            // through `UserData16` and reply fields 1 to 16.
            string strParam = "double*,double*,double*,double*,double*,double*,double*,double*,double*,double*,double*,double*,double*,double*,double*,double*";

            complete_command += "(" + strParam;
            complete_command += ")";
            string latest_response = "";
            // The command sent is `GatheringUserDatasGet(double*,...,double*)` with the sixteen
            // markers listed in order.
            int returnvalue = m_socket.DeviceQuery(complete_command, out latest_response);

            if (returnvalue == 0)
            {
                if (latest_response.Length > 0)
                {
                    latest_response = latest_response.Trim();
                    int error = 0;
                    string[] s = latest_response.Split(new char[] { ',' });
                    // Seventeen fields are required: the status plus sixteen values. A shorter
                    // reply, for example status and fifteen values, is returned whole as the error
                    // text, and every output keeps its `double.MinValue` default.
                    if (s.Length >= 17)
                    {
                        // Value fields are read only when this status parses and equals zero. A
                        // non-zero status leaves all sixteen outputs at their defaults.
                        if (int.TryParse(s[0], out error))
                        {
                            if (error != 0)
                            {
                                // The numeric status text becomes the error, as in the other
                                // methods, and no value field is examined.
                                errstring = error.ToString();
                            }
                            else
                            {
                                // `val` is reused for all sixteen parses. Each field's result is
                                // copied into its own output before the next `TryParse` overwrites
                                // it.
                                double val;
                                // The parse uses invariant-culture formatting, so `1.5` always
                                // reads as one and a half, whatever the machine's locale.
                                // `NumberStyles.Any` also lets signs, exponents and group
                                // separators through.
                                if (
                                    double.TryParse(
                                        s[1].Trim(),
                                        NumberStyles.Any,
                                        CultureInfo.InvariantCulture.NumberFormat,
                                        out
                                            val))
                                {
                                    UserData1 = val;
                                }
                                else
                                {
                                    // A field that fails to parse leaves its output at
                                    // `double.MinValue` and sets the error, but parsing continues.
                                    // If fields 3 and 7 both fail, the message for field 7 is the
                                    // one kept, and the method returns -1 with the other fifteen
                                    // outputs already filled.
                                    errstring = complete_command + "() has failed: An Error has occurred during " + s[1].Trim() + " converstion to double type";
                                }
                                // The second value comes from field 2. The indices are offset by
                                // one from the output numbers because field 0 holds the status.
                                if (
                                    double.TryParse(
                                        s[2].Trim(),
                                        NumberStyles.Any,
                                        CultureInfo.InvariantCulture.NumberFormat,
                                        out
                                            val))
                                {
                                    UserData2 = val;
                                }
                                else
                                {
                                    errstring = complete_command + "() has failed: An Error has occurred during " + s[2].Trim() + " converstion to double type";
                                }
                                if (
                                    double.TryParse(
                                        s[3].Trim(),
                                        NumberStyles.Any,
                                        CultureInfo.InvariantCulture.NumberFormat,
                                        out
                                            val))
                                {
                                    UserData3 = val;
                                }
                                else
                                {
                                    errstring = complete_command + "() has failed: An Error has occurred during " + s[3].Trim() + " converstion to double type";
                                }
                                if (
                                    double.TryParse(
                                        s[4].Trim(),
                                        NumberStyles.Any,
                                        CultureInfo.InvariantCulture.NumberFormat,
                                        out
                                            val))
                                {
                                    UserData4 = val;
                                }
                                else
                                {
                                    errstring = complete_command + "() has failed: An Error has occurred during " + s[4].Trim() + " converstion to double type";
                                }
                                if (
                                    double.TryParse(
                                        s[5].Trim(),
                                        NumberStyles.Any,
                                        CultureInfo.InvariantCulture.NumberFormat,
                                        out
                                            val))
                                {
                                    UserData5 = val;
                                }
                                else
                                {
                                    errstring = complete_command + "() has failed: An Error has occurred during " + s[5].Trim() + " converstion to double type";
                                }
                                // The sixth value is parsed the same way. A later failure replaces
                                // any earlier message, since each assignment overwrites
                                // `errstring`.
                                if (
                                    double.TryParse(
                                        s[6].Trim(),
                                        NumberStyles.Any,
                                        CultureInfo.InvariantCulture.NumberFormat,
                                        out
                                            val))
                                {
                                    UserData6 = val;
                                }
                                else
                                {
                                    errstring = complete_command + "() has failed: An Error has occurred during " + s[6].Trim() + " converstion to double type";
                                }
                                if (
                                    double.TryParse(
                                        s[7].Trim(),
                                        NumberStyles.Any,
                                        CultureInfo.InvariantCulture.NumberFormat,
                                        out
                                            val))
                                {
                                    UserData7 = val;
                                }
                                else
                                {
                                    errstring = complete_command + "() has failed: An Error has occurred during " + s[7].Trim() + " converstion to double type";
                                }
                                if (
                                    double.TryParse(
                                        s[8].Trim(),
                                        NumberStyles.Any,
                                        CultureInfo.InvariantCulture.NumberFormat,
                                        out
                                            val))
                                {
                                    UserData8 = val;
                                }
                                else
                                {
                                    errstring = complete_command + "() has failed: An Error has occurred during " + s[8].Trim() + " converstion to double type";
                                }
                                if (
                                    double.TryParse(
                                        s[9].Trim(),
                                        NumberStyles.Any,
                                        CultureInfo.InvariantCulture.NumberFormat,
                                        out
                                            val))
                                {
                                    UserData9 = val;
                                }
                                else 
                                {
                                    errstring = complete_command + "() has failed: An Error has occurred during " + s[9].Trim() + " converstion to double type";
                                }
                                // The tenth value uses the same invariant rules. Field 10 in the
                                // reply corresponds to `UserData10`.
                                if (
                                    double.TryParse(
                                        s[10].Trim(),
                                        NumberStyles.Any,
                                        CultureInfo.InvariantCulture.NumberFormat,
                                        out
                                            val))
                                {
                                    UserData10 = val;
                                }
                                else
                                {
                                    errstring = complete_command + "() has failed: An Error has occurred during " + s[10].Trim() + " converstion to double type";
                                }
                                if (
                                    double.TryParse(
                                        s[11].Trim(),
                                        NumberStyles.Any,
                                        CultureInfo.InvariantCulture.NumberFormat,
                                        out
                                            val))
                                {
                                    UserData11 = val;
                                }
                                else
                                {
                                    errstring = complete_command + "() has failed: An Error has occurred during " + s[11].Trim() + " converstion to double type";
                                }
                                if (
                                    double.TryParse(
                                        s[12].Trim(),
                                        NumberStyles.Any,
                                        CultureInfo.InvariantCulture.NumberFormat,
                                        out
                                            val))
                                {
                                    UserData12 = val;
                                }
                                else
                                {
                                    errstring = complete_command + "() has failed: An Error has occurred during " + s[12].Trim() + " converstion to double type";
                                }
                                if (
                                    double.TryParse(
                                        s[13].Trim(),
                                        NumberStyles.Any,
                                        CultureInfo.InvariantCulture.NumberFormat,
                                        out
                                            val))
                                {
                                    UserData13 = val;
                                }
                                else
                                {
                                    errstring = complete_command + "() has failed: An Error has occurred during " + s[13].Trim() + " converstion to double type";
                                }
                                // Reply field 14 fills `UserData14`. The earlier count check
                                // guarantees this index exists.
                                if (
                                    double.TryParse(
                                        s[14].Trim(),
                                        NumberStyles.Any,
                                        CultureInfo.InvariantCulture.NumberFormat,
                                        out
                                            val))
                                {
                                    UserData14 = val;
                                }
                                else
                                {
                                    errstring = complete_command + "() has failed: An Error has occurred during " + s[14].Trim() + " converstion to double type";
                                }
                                if (
                                    double.TryParse(
                                        s[15].Trim(),
                                        NumberStyles.Any,
                                        CultureInfo.InvariantCulture.NumberFormat,
                                        out
                                            val))
                                {
                                    UserData15 = val;
                                }
                                else
                                {
                                    errstring = complete_command + "() has failed: An Error has occurred during " + s[15].Trim() + " converstion to double type";
                                }
                                // The last value is field 16, which the check for at least
                                // seventeen fields makes safe to index. Any fields beyond it are
                                // ignored.
                                if (
                                    double.TryParse(
                                        s[16].Trim(),
                                        NumberStyles.Any,
                                        CultureInfo.InvariantCulture.NumberFormat,
                                        out
                                            val))
                                {
                                    UserData16 = val;
                                }
                                else
                                {
                                    errstring = complete_command + "() has failed: An Error has occurred during " + s[16].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // A non-numeric status field stops all value parsing. The message
                            // names the field as text, and the outputs keep their defaults.
                            errstring = complete_command + "() has failed: An Error has occurred during " + s[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = latest_response;
                    }
                }
                else
                {
                    // An empty reply is handed to `LogResponseError` with `Error_005`, so the
                    // caller gets the resource-based message. It does not get sixteen parse
                    // errors.
                    LogResponseError("Error_005", out errstring, complete_command, latest_response);
                }
            }
            else
            {
                if (returnvalue == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnvalue == -1)
                {
                    string lasterror = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");
                    if (lasterror.Length > 0)
                    {
                        errstring += lasterror;
                    }
                }
            }
            // A single error text is enough to return -1, even if fifteen of the sixteen values
            // were filled. Callers should check the return code before trusting any output.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Reset all datas in GatheringUserDatas structures table
        /// </summary>
        /// <param name="errstring">Error string</param>
        /// <returns></returns>
        public int GatheringUserDatasReset(out string errstring)
        {
            // This command has no out value, so only the error string needs a default.
            errstring = "";
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string complete_command = "GatheringUserDatasReset";
            // An empty parameter string makes the sent text `GatheringUserDatasReset()`, with
            // nothing between the parentheses.
            string strParam = "";

            complete_command += "(" + strParam;
            complete_command += ")";
            string latest_response = "";
            int returnvalue = m_socket.DeviceQuery(complete_command, out latest_response);

            if (returnvalue == 0)
            {
                if (latest_response.Length > 0)
                {
                    latest_response = latest_response.Trim();
                    int error = 0;
                    string[] s = latest_response.Split(new char[] { ',' });
                    // The reply must still carry at least two fields even though no value is read.
                    // A bare `0` with no second field is returned as the error text, so the call
                    // reports -1.
                    if (s.Length >= 2)
                    {
                        if (int.TryParse(s[0], out error))
                        {
                            // Only the status is inspected. Any content after the first comma is
                            // ignored on success.
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            errstring = complete_command + "() has failed: An Error has occurred during " + s[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = latest_response;
                    }
                }
                else
                {
                    // An empty reply goes to `LogResponseError` with `Error_005` rather than being
                    // treated as success.
                    LogResponseError("Error_005", out errstring, complete_command, latest_response);
                }
            }
            else
            {
                // These branches map the `DeviceQuery` codes to resource messages, as in the other
                // methods.
                if (returnvalue == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnvalue == -1)
                {
                    string lasterror = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");
                    if (lasterror.Length > 0)
                    {
                        errstring += lasterror;
                    }
                }
            }
            // A zero return here means only that the controller answered with a zero status.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Return all actives sockets
        /// </summary>
        /// <param name="SocketsStatus">Socket status (Actives sockets)</param>
        /// <param name="errstring">Error string</param>
        /// <returns></returns>
        public int SocketsStatusGet(out string SocketsStatus, out string errstring)
        {
            // `SocketsStatus` starts empty. That empty string is also what the join loop below
            // tests to tell its first element from later ones.
            errstring = "";
            SocketsStatus = "";
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string complete_command = "SocketsStatusGet";
            // A single `char*` marker asks for one output. The reply, however, is read as a
            // variable number of comma-separated fields.
            string strParam = "char*";

            complete_command += "(" + strParam;
            complete_command += ")";
            string latest_response = "";
            int returnvalue = m_socket.DeviceQuery(complete_command, out latest_response);

            if (returnvalue == 0)
            {
                if (latest_response.Length > 0)
                {
                    latest_response = latest_response.Trim();
                    int error = 0;
                    string[] s = latest_response.Split(new char[] { ',' });
                    // The field count is kept because the loop bound depends on it.
                    int param_length = s.Length;
                    // A reply with only a status field is treated as malformed and returned as the
                    // error text.
                    if (param_length >= 2)
                    {
                        if (int.TryParse(s[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                            else
                            {
                                // The loop takes fields 1 through `param_length - 2`, so the last
                                // field is never copied. For reply `0,1,0,1,X` there are five
                                // fields, `i` runs 1 to 3, and the result is `1, 0, 1`. With
                                // exactly two fields the loop does not run and the status text
                                // stays empty.
                                for (int i = 1; i < param_length - 1; i++)
                                {
                                    // Testing for an empty accumulator decides whether a separator
                                    // is needed. That keeps a leading `, ` off the first element.
                                    if (string.IsNullOrEmpty(SocketsStatus))
                                    {
                                        SocketsStatus = s[i].Trim();
                                    }
                                    else
                                    {
                                        // Later elements are joined with a comma and a space, each
                                        // trimmed first. Any spacing in the reply therefore does
                                        // not change the output format.
                                        SocketsStatus += ", " + s[i].Trim();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A non-integer status field means no socket fields are read, and the
                            // message quotes that field.
                            errstring = complete_command + "() has failed: An Error has occurred during " + s[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = latest_response;
                    }
                }
                else
                {
                    // An empty reply is routed to `LogResponseError` with the `Error_005` key.
                    LogResponseError("Error_005", out errstring, complete_command, latest_response);
                }
            }
            else
            {
                if (returnvalue == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnvalue == -1)
                {
                    string lasterror = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");
                    if (lasterror.Length > 0)
                    {
                        errstring += lasterror;
                    }
                }
            }
            // On any error `SocketsStatus` may be empty or partly built. The -1 return is what
            // marks it unusable.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// TCP test function with 1 input string
        /// </summary>
        /// <param name="InputString">Input char * string</param>
        /// <param name="ReturnString">Returned char * string</param>
        /// <param name="errstring">Error string</param>
        /// <returns></returns>
        public int TestTCP(string InputString, out string ReturnString, out string errstring)
        {
            // The echo output starts empty, so failures return an empty `ReturnString`.
            errstring = "";
            ReturnString = "";
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string complete_command = "TestTCP";
            // The trimmed input precedes a `char*` marker for the reply slot. Input `hello` gives
            // `TestTCP(hello,char*)`, and a null input throws at `Trim()` before sending.
            string strParam = InputString.Trim() + ",char*";

            complete_command += "(" + strParam;
            complete_command += ")";
            string latest_response = "";
            // One `DeviceQuery` exchange carries the whole round trip. Its return code separates
            // transport problems from controller-level errors.
            int returnvalue = m_socket.DeviceQuery(complete_command, out latest_response);

            if (returnvalue == 0)
            {
                if (latest_response.Length > 0)
                {
                    latest_response = latest_response.Trim();
                    int error = 0;
                    string[] s = latest_response.Split(new char[] { ',' });
                    // At least the status and one returned string are required.
                    if (s.Length >= 2)
                    {
                        if (int.TryParse(s[0], out error))
                        {
                            // A non-zero status is reported as its number and `ReturnString` stays
                            // empty.
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                            else
                            {
                                // Only field 1 is returned, trimmed. If the echoed text contains
                                // commas, the parts after the first comma are dropped by the
                                // split.
                                ReturnString = s[1].Trim();
                            }
                        }
                        else
                        {
                            // A non-numeric first field means the reply is not in status-first
                            // form.
                            errstring = complete_command + "() has failed: An Error has occurred during " + s[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = latest_response;
                    }
                }
                else
                {
                    // An empty reply produces the `Error_005`-based message through
                    // `LogResponseError`.
                    LogResponseError("Error_005", out errstring, complete_command, latest_response);
                }
            }
            else
            {
                if (returnvalue == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnvalue == -1)
                {
                    string lasterror = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");
                    if (lasterror.Length > 0)
                    {
                        errstring += lasterror;
                    }
                }
            }
            // The return code mirrors whether `errstring` was set anywhere above.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Start optional module execution.
        /// </summary>
        /// <param name="ModuleFileName">Module filename</param>
        /// <param name="errstring">Error string</param>
        /// <returns></returns>
        public int OptionalModuleExecute(string ModuleFileName, out string errstring)
        {
            // Only the error string is an output. The module result is judged solely by the status
            // field.
            errstring = "";
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string complete_command = "OptionalModuleExecute";
            // The file name is trimmed and sent as the only argument, with no quoting. The text
            // becomes `OptionalModuleExecute(name)`, and a comma in the name would split it into
            // two arguments.
            string strParam = ModuleFileName.Trim();

            complete_command += "(" + strParam;
            complete_command += ")";
            string latest_response = "";
            int returnvalue = m_socket.DeviceQuery(complete_command, out latest_response);

            if (returnvalue == 0)
            {
                if (latest_response.Length > 0)
                {
                    latest_response = latest_response.Trim();
                    int error = 0;
                    string[] s = latest_response.Split(new char[] { ',' });
                    // Two fields are required, so a bare status reply counts as malformed and is
                    // returned as the error text.
                    if (s.Length >= 2)
                    {
                        if (int.TryParse(s[0], out error))
                        {
                            // The non-zero status code text is the only failure detail passed back
                            // from the controller.
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            errstring = complete_command + "() has failed: An Error has occurred during " + s[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = latest_response;
                    }
                }
                else
                {
                    // An empty reply is reported through `LogResponseError` with the `Error_005`
                    // key.
                    LogResponseError("Error_005", out errstring, complete_command, latest_response);
                }
            }
            else
            {
                // The -2 and -1 codes from `DeviceQuery` are decoded here.
                if (returnvalue == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnvalue == -1)
                {
                    string lasterror = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");
                    if (lasterror.Length > 0)
                    {
                        errstring += lasterror;
                    }
                }
            }
            // Returns 0 only when no branch recorded an error.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Optional module kill
        /// </summary>
        /// <param name="TaskName">Task name</param>
        /// <param name="errstring">Error string</param>
        /// <returns></returns>
        public int OptionalModuleKill(string TaskName, out string errstring)
        {
            // No value is returned besides the error text.
            errstring = "";
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string complete_command = "OptionalModuleKill";
            // The task name is trimmed and sent as the only argument, unquoted. A null name throws
            // before anything is sent.
            string strParam = TaskName.Trim();

            complete_command += "(" + strParam;
            complete_command += ")";
            string latest_response = "";
            int returnvalue = m_socket.DeviceQuery(complete_command, out latest_response);

            if (returnvalue == 0)
            {
                if (latest_response.Length > 0)
                {
                    latest_response = latest_response.Trim();
                    int error = 0;
                    string[] s = latest_response.Split(new char[] { ',' });
                    // Success still needs a second field after the status.
                    if (s.Length >= 2)
                    {
                        if (int.TryParse(s[0], out error))
                        {
                            // A non-zero status becomes the error text, and the caller gets -1.
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            errstring = complete_command + "() has failed: An Error has occurred during " + s[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = latest_response;
                    }
                }
                else
                {
                    // An empty reply falls through to `LogResponseError` with `Error_005`.
                    LogResponseError("Error_005", out errstring, complete_command, latest_response);
                }
            }
            else
            {
                if (returnvalue == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnvalue == -1)
                {
                    string lasterror = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");
                    if (lasterror.Length > 0)
                    {
                        errstring += lasterror;
                    }
                }
            }
            // The result depends only on whether an error string was produced.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
        #endregion
        #region CIE registers functions
        /// <summary>
        /// Reads one register value for a positioner at a given board offset. The reply's second
        /// field is decoded as a 32-bit integer.
        /// </summary>
        public int CIERegister32ValueGet(string PositionerName, short BoardOffset, out int RegisterValue, out string errstring)
        {
            errstring = "";
            // `Int32.MinValue` is the not-read marker and stays in place on every failure path.
            RegisterValue = Int32.MinValue;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string complete_command = "CIERegister32ValueGet";
            // The offset is formatted with the invariant culture so its digits are not affected by
            // the local number format. Positioner `G1` at offset 12 gives
            // `CIERegister32ValueGet(G1,12,int*)`.
            string strParam = PositionerName.Trim() + "," + BoardOffset.ToString(CultureInfo.InvariantCulture) + ",int*";

            complete_command += "(" + strParam;
            complete_command += ")";
            string latest_response = "";
            // The reply comes back through the same `DeviceQuery` exchange used for every command
            // here.
            int returnvalue = m_socket.DeviceQuery(complete_command, out latest_response);

            if (returnvalue == 0)
            {
                if (latest_response.Length > 0)
                {
                    latest_response = latest_response.Trim();
                    int error = 0;
                    string[] s = latest_response.Split(new char[] { ',' });
                    // The reply needs the status and the register field.
                    if (s.Length >= 2)
                    {
                        if (int.TryParse(s[0], out error))
                        {
                            // A non-zero status leaves `RegisterValue` at `Int32.MinValue`.
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                            else
                            {
                                int val;
                                // The field is parsed with invariant `NumberStyles.Any`. This
                                // accepts signs and group separators but not hex notation, so text
                                // like `0x1F` fails and the error below is set.
                                if (int.TryParse(s[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out val))
                                {
                                    RegisterValue = val;
                                }
                                else
                                {
                                    // On a parse failure the output keeps its `Int32.MinValue`
                                    // default and the message quotes the field text.
                                    errstring = complete_command + "() has failed: An Error has occurred during " + s[1].Trim() + " converstion to Int32 type";
                                } 
                            }
                        }
                        else
                        {
                            // The status field itself failed integer parsing, so no register value
                            // is read.
                            errstring = complete_command + "() has failed: An Error has occurred during " + s[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = latest_response;
                    }
                }
                else
                {
                    // An empty reply is reported through `LogResponseError` with `Error_005`.
                    LogResponseError("Error_005", out errstring, complete_command, latest_response);
                }
            }
            else
            {
                if (returnvalue == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnvalue == -1)
                {
                    string lasterror = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");
                    if (lasterror.Length > 0)
                    {
                        errstring += lasterror;
                    }
                }
            }
            // A -1 return means `RegisterValue` should not be used.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Sends the `CIERegister64ValueGet` command. The arguments, parsing and output are built
        /// and decoded exactly as in `CIERegister32ValueGet`, with an `int` out value.
        /// </summary>
        public int CIERegister64ValueGet(string PositionerName, short BoardOffset, out int RegisterValue, out string errstring)
        {
            errstring = "";
            // The out value defaults to `Int32.MinValue` before anything is sent.
            RegisterValue = Int32.MinValue;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string complete_command = "CIERegister64ValueGet";
            // Offset 12 on positioner `G1` yields `CIERegister64ValueGet(G1,12,int*)`.
            string strParam = PositionerName.Trim() + "," + BoardOffset.ToString(CultureInfo.InvariantCulture) + ",int*";

            complete_command += "(" + strParam;
            complete_command += ")";
            string latest_response = "";
            int returnvalue = m_socket.DeviceQuery(complete_command, out latest_response);

            if (returnvalue == 0)
            {
                if (latest_response.Length > 0)
                {
                    latest_response = latest_response.Trim();
                    int error = 0;
                    string[] s = latest_response.Split(new char[] { ',' });
                    // Status and one value field must both be present.
                    if (s.Length >= 2)
                    {
                        if (int.TryParse(s[0], out error))
                        {
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                            else
                            {
                                int val;
                                // Field 1 is decoded with `int.TryParse` under the invariant
                                // culture. A value outside the 32-bit range fails to parse and
                                // sets the error below.
                                if (int.TryParse(s[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out val))
                                {
                                    RegisterValue = val;
                                }
                                else
                                {
                                    // The message names the target type `Int32`, matching the
                                    // parse used.
                                    errstring = complete_command + "() has failed: An Error has occurred during " + s[1].Trim() + " converstion to Int32 type";
                                }
                            }
                        }
                        else
                        {
                            // A non-integer status stops parsing before the register field.
                            errstring = complete_command + "() has failed: An Error has occurred during " + s[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = latest_response;
                    }
                }
                else
                {
                    // An empty reply goes to `LogResponseError` with the `Error_005` key.
                    LogResponseError("Error_005", out errstring, complete_command, latest_response);
                }
            }
            else
            {
                if (returnvalue == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnvalue == -1)
                {
                    string lasterror = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");
                    if (lasterror.Length > 0)
                    {
                        errstring += lasterror;
                    }
                }
            }
            // The caller must check this return code before trusting `RegisterValue`.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Set register bits on CIE board (write in WB RAM)
        /// </summary>
        /// <param name="PositionerName">PositionerName</param>
        /// <param name="BoardOffset">CIE board offset in WB RAM</param>
        /// <param name="RegisterValue">Register value to set</param>
        /// <param name="errstring">Error string</param>
        /// <returns></returns>
        public int CIERegisterValueSet(string PositionerName, short BoardOffset, int RegisterValue, out string errstring)
        {
            // A write returns no data, so only the error string is initialised.
            errstring = "";
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string complete_command = "CIERegisterValueSet";
            // All three arguments are literal values, with no output markers. Offset 12 with value
            // -1 on `G1` gives `CIERegisterValueSet(G1,12,-1)`, both numbers formatted
            // invariantly.
            string strParam = PositionerName.Trim() + "," + BoardOffset.ToString(CultureInfo.InvariantCulture) + "," + RegisterValue.ToString(CultureInfo.InvariantCulture);

            complete_command += "(" + strParam;
            complete_command += ")";
            string latest_response = "";
            // The write is confirmed only by the status in the reply.
            int returnvalue = m_socket.DeviceQuery(complete_command, out latest_response);

            if (returnvalue == 0)
            {
                if (latest_response.Length > 0)
                {
                    latest_response = latest_response.Trim();
                    int error = 0;
                    string[] s = latest_response.Split(new char[] { ',' });
                    // Even a write must be answered with at least two fields to count as a valid
                    // reply.
                    if (s.Length >= 2)
                    {
                        if (int.TryParse(s[0], out error))
                        {
                            // A non-zero status means the controller refused or failed the write.
                            // The code text is passed back.
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            errstring = complete_command + "() has failed: An Error has occurred during " + s[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = latest_response;
                    }
                }
                else
                {
                    // An empty reply is reported through `LogResponseError` with `Error_005`.
                    LogResponseError("Error_005", out errstring, complete_command, latest_response);
                }
            }
            else
            {
                if (returnvalue == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnvalue == -1)
                {
                    string lasterror = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");
                    if (lasterror.Length > 0)
                    {
                        errstring += lasterror;
                    }
                }
            }
            // Returns 0 only when the controller reported status 0 for the write.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Return DRV11 status register
        /// </summary>
        /// <param name="PositionerName"></param>
        /// <param name="DriverStatusByte1"></param>
        /// <param name="DriverStatusByte2"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public int DRV11StatusGet(string PositionerName, out ushort DriverStatusByte1, out ushort DriverStatusByte2, out string errstring)
        {
            // Both status words default to 0 before the query. A 0 on a failed call is therefore
            // indistinguishable from a read zero, and only the return code tells them apart.
            errstring = "";
            DriverStatusByte1 = 0;
            DriverStatusByte2 = 0;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string complete_command = "DRV11StatusGet";
            // Two `unsigned short*` markers request two outputs. The marker text contains a space,
            // which is sent as written.
            string strParam = PositionerName.Trim() + "," + "unsigned short*,unsigned short*";

            complete_command += "(" + strParam;
            complete_command += ")";
            string latest_response = "";
            // The command is sent through the same `DeviceQuery` path as every other method here.
            int returnvalue = m_socket.DeviceQuery(complete_command, out latest_response);

            if (returnvalue == 0)
            {
                if (latest_response.Length > 0)
                {
                    latest_response = latest_response.Trim();
                    int error = 0;
                    string[] s = latest_response.Split(new char[] { ',' });
                    // Three fields are needed: status, first word and second word.
                    if (s.Length >= 3)
                    {
                        if (int.TryParse(s[0], out error))
                        {
                            // A non-zero status leaves both words at 0.
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                            else
                            {
                                ushort val;
                                // Each word is parsed as `ushort`, so values from 0 to 65535 are
                                // accepted. A negative value or one above 65535 fails and keeps
                                // that output at 0.
                                if (ushort.TryParse(s[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out val))
                                {
                                    DriverStatusByte1 = val;
                                }
                                else
                                {
                                    errstring = complete_command + "() has failed: An Error has occurred during " + s[1].Trim() + " converstion to UInt16 type";
                                }
                                // The second word is parsed even if the first failed. If both
                                // fail, the error text names the second field.
                                if (ushort.TryParse(s[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out val))
                                {
                                    DriverStatusByte2 = val;
                                }
                                else
                                {
                                    errstring = complete_command + "() has failed: An Error has occurred during " + s[2].Trim() + " converstion to UInt16 type";
                                } 
                            }
                        }
                        else
                        {
                            // A non-numeric status means neither word is read.
                            errstring = complete_command + "() has failed: An Error has occurred during " + s[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = latest_response;
                    }
                }
                else
                {
                    // An empty reply produces the `Error_005` message through `LogResponseError`.
                    LogResponseError("Error_005", out errstring, complete_command, latest_response);
                }
            }
            else
            {
                if (returnvalue == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnvalue == -1)
                {
                    string lasterror = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");
                    if (lasterror.Length > 0)
                    {
                        errstring += lasterror;
                    }
                }
            }
            // Check the return before using the two words.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
        #endregion
        #region Debug functions
        /// <summary>
        /// Tells to the traceLogger that a new file will be created by the controller.
        /// </summary>
        /// <param name="errstring">Error string</param>
        /// <returns></returns>
        public int DebugTraceCommunicationReset(out string errstring)
        {
            // No output beyond the error text.
            errstring = "";
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string complete_command = "DebugTraceCommunicationReset";
            // No arguments, so the command is `DebugTraceCommunicationReset()`.
            string strParam = "";

            complete_command += "(" + strParam;
            complete_command += ")";
            string latest_response = "";
            int returnvalue = m_socket.DeviceQuery(complete_command, out latest_response);

            if (returnvalue == 0)
            {
                if (latest_response.Length > 0)
                {
                    latest_response = latest_response.Trim();
                    int error = 0;
                    string[] s = latest_response.Split(new char[] { ',' });
                    // The reply still has to hold at least two fields for the call to count as
                    // successful.
                    if (s.Length >= 2)
                    {
                        if (int.TryParse(s[0], out error))
                        {
                            // A non-zero status is passed back as its digits.
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            errstring = complete_command + "() has failed: An Error has occurred during " + s[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = latest_response;
                    }
                }
                else
                {
                    // An empty reply is reported through `LogResponseError` with `Error_005`.
                    LogResponseError("Error_005", out errstring, complete_command, latest_response);
                }
            }
            else
            {
                if (returnvalue == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnvalue == -1)
                {
                    string lasterror = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");
                    if (lasterror.Length > 0)
                    {
                        errstring += lasterror;
                    }
                }
            }
            // The result follows solely from `errstring`.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Save cross call traces and waist times into output file without controller reset
        /// </summary>
        /// <param name="errstring">Error string</param>
        /// <returns></returns>
        public int DebugTraceCommunicationSave(out string errstring)
        {
            // Only the error string is set up here, since the command returns no data.
            errstring = "";
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string complete_command = "DebugTraceCommunicationSave";
            // Sent as `DebugTraceCommunicationSave()` with an empty argument list.
            string strParam = "";

            complete_command += "(" + strParam;
            complete_command += ")";
            string latest_response = "";
            int returnvalue = m_socket.DeviceQuery(complete_command, out latest_response);

            if (returnvalue == 0)
            {
                if (latest_response.Length > 0)
                {
                    latest_response = latest_response.Trim();
                    int error = 0;
                    string[] s = latest_response.Split(new char[] { ',' });
                    // A reply with only the status field is returned as the error text.
                    if (s.Length >= 2)
                    {
                        if (int.TryParse(s[0], out error))
                        {
                            // A non-zero status becomes the error text.
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            errstring = complete_command + "() has failed: An Error has occurred during " + s[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = latest_response;
                    }
                }
                else
                {
                    // An empty reply is routed to `LogResponseError` with `Error_005`.
                    LogResponseError("Error_005", out errstring, complete_command, latest_response);
                }
            }
            else
            {
                if (returnvalue == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnvalue == -1)
                {
                    string lasterror = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");
                    if (lasterror.Length > 0)
                    {
                        errstring += lasterror;
                    }
                }
            }
            // Returns -1 if any step above produced an error text.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// "Tool: traceLogger"
        /// </summary>
        /// <param name="TraceloggerTime"></param>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public int RunTraceloggerProcessWithTimeSetting(int TraceloggerTime, out string errstring)
        {
            // Only the error string is initialised, because nothing else is returned.
            errstring = "";
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string complete_command = "RunTraceloggerProcessWithTimeSetting";
            // The time value is sent as an invariant-culture integer. A value of 30 gives
            // `RunTraceloggerProcessWithTimeSetting(30)`, and negatives are sent with a leading
            // minus.
            string strParam = TraceloggerTime.ToString(CultureInfo.InvariantCulture);

            complete_command += "(" + strParam;
            complete_command += ")";
            string latest_response = "";
            int returnvalue = m_socket.DeviceQuery(complete_command, out latest_response);

            if (returnvalue == 0)
            {
                if (latest_response.Length > 0)
                {
                    latest_response = latest_response.Trim();
                    int error = 0;
                    string[] s = latest_response.Split(new char[] { ',' });
                    // Status plus one further field are required.
                    if (s.Length >= 2)
                    {
                        if (int.TryParse(s[0], out error))
                        {
                            // A non-zero status is returned as its number.
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            errstring = complete_command + "() has failed: An Error has occurred during " + s[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = latest_response;
                    }
                }
                else
                {
                    // An empty reply produces the `Error_005` message through `LogResponseError`.
                    LogResponseError("Error_005", out errstring, complete_command, latest_response);
                }
            }
            else
            {
                if (returnvalue == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnvalue == -1)
                {
                    string lasterror = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");
                    if (lasterror.Length > 0)
                    {
                        errstring += lasterror;
                    }
                }
            }
            // Returns 0 only when the controller replied with status 0.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// "Tool: traceLogger"
        /// </summary>
        /// <param name="errstring"></param>
        /// <returns></returns>
        public int RunTraceloggerProcessWithRollingBuffer(out string errstring)
        {
            // The error string is the only output set.
            errstring = "";
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string complete_command = "RunTraceloggerProcessWithRollingBuffer";
            // Takes no arguments, so the sent text is `RunTraceloggerProcessWithRollingBuffer()`.
            string strParam = "";

            complete_command += "(" + strParam;
            complete_command += ")";
            string latest_response = "";
            int returnvalue = m_socket.DeviceQuery(complete_command, out latest_response);

            if (returnvalue == 0)
            {
                if (latest_response.Length > 0)
                {
                    latest_response = latest_response.Trim();
                    int error = 0;
                    string[] s = latest_response.Split(new char[] { ',' });
                    // Fewer than two fields count as a malformed reply.
                    if (s.Length >= 2)
                    {
                        if (int.TryParse(s[0], out error))
                        {
                            // A non-zero status is passed back as its numeric text.
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            errstring = complete_command + "() has failed: An Error has occurred during " + s[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = latest_response;
                    }
                }
                else
                {
                    // An empty reply is reported through `LogResponseError` with `Error_005`.
                    LogResponseError("Error_005", out errstring, complete_command, latest_response);
                }
            }
            else
            {
                if (returnvalue == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnvalue == -1)
                {
                    string lasterror = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");
                    if (lasterror.Length > 0)
                    {
                        errstring += lasterror;
                    }
                }
            }
            // Success requires that no branch wrote an error.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Create a QNX event on demand
        /// </summary>
        /// <param name="EventNumber">Event number</param>
        /// <param name="EventName">Event name</param>
        /// <param name="errstring">Error string</param>
        /// <returns></returns>
        public int CreateQNXEvent(int EventNumber, string EventName, out string errstring)
        {
            // Only the error string is set up, as the command returns no data.
            errstring = "";
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string complete_command = "CreateQNXEvent";
            // The number comes first and the trimmed name second, with no quoting. Number 5 and
            // name `Stop` give `CreateQNXEvent(5,Stop)`, and a null name throws before sending.
            string strParam = EventNumber.ToString(CultureInfo.InvariantCulture) + "," + EventName.Trim();

            complete_command += "(" + strParam;
            complete_command += ")";
            string latest_response = "";
            int returnvalue = m_socket.DeviceQuery(complete_command, out latest_response);

            if (returnvalue == 0)
            {
                if (latest_response.Length > 0)
                {
                    latest_response = latest_response.Trim();
                    int error = 0;
                    string[] s = latest_response.Split(new char[] { ',' });
                    // Status plus at least one more field are required.
                    if (s.Length >= 2)
                    {
                        if (int.TryParse(s[0], out error))
                        {
                            // A non-zero status becomes the error text.
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            errstring = complete_command + "() has failed: An Error has occurred during " + s[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = latest_response;
                    }
                }
                else
                {
                    // An empty reply is routed to `LogResponseError` with `Error_005`.
                    LogResponseError("Error_005", out errstring, complete_command, latest_response);
                }
            }
            else
            {
                if (returnvalue == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (returnvalue == -1)
                {
                    string lasterror = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");
                    if (lasterror.Length > 0)
                    {
                        errstring += lasterror;
                    }
                }
            }
            // The return value reflects only whether an error text was recorded.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
        #endregion

        #endregion

    }
}
