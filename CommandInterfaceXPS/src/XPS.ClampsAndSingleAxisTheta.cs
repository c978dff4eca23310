/*
 * Wraps controller commands for clamps, single-axis theta servo and slave settings, hexapod
 * S-gamma distances and a t-z decoupling matrix, one public method per command. Every method
 * follows the same path: preset its out values, refuse at once when m_socket is null, build a text
 * command "Name(arg,arg,...)", send it through m_socket.DeviceQuery, then split the
 * comma-separated reply and read an integer error code followed by any returned values. The
 * methods share the fields m_socket, m_resManager and m_strPrecision, and none of them calls
 * another. Results come back through out parameters, and the int return is decided only by whether
 * errstring ended up non-empty: 0 when empty, -1 otherwise.
 */
using System;
using System.Text;
using System.Resources;
using System.Globalization;

using Pelrevan.Communication.TCPIP;

namespace CommandInterfaceXPS
{
    public partial class XPS
    {
		/// <summary>
        /// Get distance during Acc and Vel to go out from a Sgamma
        /// </summary>
        /// <remarks>
		/// The 5th & 6th parameter represent the minimum and maximum time, in seconds, during which the jerk is constant
        /// </remarks>
        /// <returns>
        /// 0 : successful execution
        /// -1 : error, description in errstring
        /// </returns>
        public int HexapodSGammaParametersDistanceGet(string PositionerName, double Displacement, double Velocity, double Acceleration, double MinJerkTime, double MaxJerkTime, out double DisplacementDuringAcc, out double DisplacementDuringVel, out string errstring) {
            // Sends six numeric inputs plus two output type tokens and expects a reply holding an
            // error code followed by two doubles. C# requires every out parameter to be assigned
            // on every path, including the early return below, so all three are preset before
            // anything else runs.
            errstring = string.Empty;
            // double.MinValue marks a value that was never received; it survives when the
            // controller reports an error, when the reply is too short, or when its field fails to
            // parse.
            DisplacementDuringAcc = double.MinValue;
            DisplacementDuringVel = double.MinValue;

            // Without this check the DeviceQuery call below would throw a NullReferenceException;
            // instead the caller gets -1 and the resource text stored under "Error_001".
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Controller command build
			string commandname = "HexapodSGammaParametersDistanceGet";

            // Numbers are formatted with the invariant culture so the decimal separator is always
            // '.'. Under a culture that writes 0.5 as "0,5", the comma would split one value into
            // two arguments of this comma-separated list. The same format string m_strPrecision is
            // used for every number, so it controls how many digits reach the controller. A null
            // PositionerName throws at Trim before anything is sent.
            string parameters = PositionerName.Trim()
                              + "," + Displacement.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                              + "," + Velocity.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                              + "," + Acceleration.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                              + "," + MinJerkTime.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                              + "," + MaxJerkTime.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                              + ",double*,double*";
            
            // With PositionerName " P1 ", the text starts "HexapodSGammaParametersDistanceGet(P1,"
            // and ends ",double*,double*)". The two type tokens stand for the two values read back
            // from the reply.
            string fullcommand = commandname + "(" + parameters + ")";

            // Send command to controller and get answer
            string outString = string.Empty;
            // The return code picks the branch below: 0 means a reply arrived in outString, while
            // -2 and -1 get their own messages. Any other code leaves errstring empty, so the
            // method returns 0 with the out values still at double.MinValue.
            int error = m_socket.DeviceQuery(fullcommand, out outString);

            if (error == 0)
            {
                // An empty reply cannot be split into fields, so it is passed to LogResponseError
                // instead of being parsed.
                if (outString.Length > 0)
                {
                    // Remove \n and \r in string
                    outString = outString.Trim();

                    // Convert and get returned values
                    int Error = 0;
                    // A reply such as "0,1.5,2.25" splits into "0", "1.5" and "2.25": the error
                    // code first, then DisplacementDuringAcc and DisplacementDuringVel in that
                    // order.
                    string[] tabString = outString.Split(',');
                    // Three fields are the minimum for the code plus two values. A shorter reply,
                    // for example a bare "-3" that splits into one item, is copied whole into
                    // errstring, and the method returns -1.
                    if (tabString.Length >= 3)
                    {
                        // Error value
                        if (int.TryParse(tabString[0], out Error))
                        {
                            // Check errors
                            if (Error != 0)
                            {
                                // A non-zero controller code is reported as its own digits; for
                                // example -17 becomes the text "-17". Neither displacement is
                                // parsed, so both stay at double.MinValue.
                                errstring = Error.ToString();
                            }
                            else
                            {
                                // DisplacementDuringAcc value
                                double tmpDisplacementDuringAcc = 0.0;
                                // NumberStyles.Any with the invariant format accepts forms such as
                                // "-2.5" and "1.5E-3". Trim removes spaces the controller may
                                // place after a comma.
                                if (double.TryParse(tabString[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tmpDisplacementDuringAcc))
                                {
                                    DisplacementDuringAcc = tmpDisplacementDuringAcc;
                                } 
                                else
                                {
                                    // A failure here does not stop parsing, so
                                    // DisplacementDuringVel can still be filled even though the
                                    // method will return -1.
                                    errstring = fullcommand + "() has failed: An Error has occurred during " + tabString[1].Trim() + " converstion to double type";
                                }

                                // DisplacementDuringVel value
                                double tmpDisplacementDuringVel = 0.0;
                                if (double.TryParse(tabString[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tmpDisplacementDuringVel))
                                {
                                    DisplacementDuringVel = tmpDisplacementDuringVel;
                                } 
                                else
                                {
                                    // When both fields fail, this message overwrites the one set
                                    // for the first field, so only the last bad field is named.
                                    errstring = fullcommand + "() has failed: An Error has occurred during " + tabString[2].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // Used when the first field is not an integer; the reply's first field
                            // is quoted as it was received.
                            errstring = fullcommand + "() has failed: An Error has occurred during " + tabString[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // The raw trimmed reply becomes the error text, so a caller sees exactly
                        // what the controller sent.
                        errstring = outString;
                    }
                }
                else
                {
                    // LogResponseError fills errstring through its out parameter, using the
                    // resource key, the sent command and the empty reply.
                    LogResponseError("Error_005", out errstring, fullcommand, outString);
                }
            }
            else if (error == -2)
            {
                // A -2 result from DeviceQuery is given the same resource message as a missing
                // socket.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                // A -1 result means the socket layer failed; its own last-error text, when
                // non-empty, is appended after the "Error_007" resource message.
                string socketError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (socketError.Length > 0) {
                    errstring = errstring + socketError;
                }
            }

            // This is the single place where the result is decided: any branch above that left a
            // non-empty errstring turns into -1.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            // Reached only with an empty errstring, that is, a zero error code and every value
            // parsed, or a DeviceQuery code outside 0, -2 and -1.
            return 0;
        }
		
		/// <summary>
        /// Disable MaskedClamp of X and Z Axis of RoundTableX
        /// </summary>
        /// <remarks>
        /// Function to send the signal to disable the clamps of the stage (signal called cl or clamp).
        /// </remarks>
        /// <returns>
        /// 0 : successful execution
        /// -1 : error, description in errstring
        /// </returns>
        public int MaskClampDisable(string GroupName, out string errstring) {
            // An action command whose only argument is the group name; the reply carries just an
            // error code, so errstring is the method's only out value.
            errstring = string.Empty;

            // Checked before GroupName.Trim, so a missing socket is reported even when GroupName
            // is null.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Controller command build
			string commandname = "MaskClampDisable";

            // Trimming keeps stray spaces out of the command; " G1 " and "G1" both produce
            // "MaskClampDisable(G1)".
            string parameters = GroupName.Trim();

            string fullcommand = commandname + "(" + parameters + ")";

            // Send command to controller and get answer
            string outString = string.Empty;
            // Same return-code handling as the other methods: a reply on 0, messages for -2 and
            // -1, and no error text for any other code.
            int error = m_socket.DeviceQuery(fullcommand, out outString);

            if (error == 0)
            {
                if (outString.Length > 0)
                {
                    // Remove \n and \r in string
                    outString = outString.Trim();

                    // Convert and get returned values
                    int Error = 0;
                    string[] tabString = outString.Split(',');
                    // Two fields are required even though only the first is read. A reply of just
                    // "0" splits into one item, lands in the else branch below, and returns -1
                    // with errstring "0".
                    if (tabString.Length >= 2)
                    {
                        // Error value
                        if (int.TryParse(tabString[0], out Error))
                        {
                            // Check errors
                            if (Error != 0)
                            {
                                // For action commands a non-zero code is the only thing checked;
                                // the second field is never examined.
                                errstring = Error.ToString();
                            }
                        }
                        else
                        {
                            // The first field failed integer parsing, so the method cannot tell
                            // success from failure and reports the field it received.
                            errstring = fullcommand + "() has failed: An Error has occurred during " + tabString[0] + " converstion to int type";
                        }

                    }
                    else
                    {
                        // The short reply is passed back unchanged as the error description.
                        errstring = outString;
                    }
                }
                else
                {
                    // An empty reply is turned into an error message by LogResponseError rather
                    // than treated as success.
                    LogResponseError("Error_005", out errstring, fullcommand, outString);
                }
            }
            else if (error == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                string socketError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (socketError.Length > 0) {
                    errstring = errstring + socketError;
                }
            }

            // errstring is empty only when the code was 0 and the socket call returned 0 or an
            // unhandled code.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Enable MaskedClamp of X and Z Axis of RoundTableX
        /// </summary>
        /// <remarks>
        /// Function to send the signal to enable the clamps of the stage (signal called cl or clamp).
        /// </remarks>
        /// <returns>
        /// 0 : successful execution
        /// -1 : error, description in errstring
        /// </returns>
        public int MaskClampEnable(string GroupName, out string errstring) {
            // Follows the same steps as MaskClampDisable; only the command name differs, so any
            // change to one should usually be mirrored in the other. The value last sent can be
            // read back with MaskClampStateGet.
            errstring = string.Empty;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Controller command build
			string commandname = "MaskClampEnable";

            // The group name is the only argument, so the full command is "MaskClampEnable(" plus
            // the trimmed name plus ")".
            string parameters = GroupName.Trim();

            string fullcommand = commandname + "(" + parameters + ")";

            // Send command to controller and get answer
            string outString = string.Empty;
            // outString receives the controller reply only when the return code is 0; for the
            // failure codes it is not inspected.
            int error = m_socket.DeviceQuery(fullcommand, out outString);

            if (error == 0)
            {
                if (outString.Length > 0)
                {
                    // Remove \n and \r in string
                    outString = outString.Trim();

                    // Convert and get returned values
                    int Error = 0;
                    string[] tabString = outString.Split(',');
                    // A minimum of two fields, as in the other action commands; a one-field reply
                    // is treated as an error description.
                    if (tabString.Length >= 2)
                    {
                        // Error value
                        if (int.TryParse(tabString[0], out Error))
                        {
                            // Check errors
                            if (Error != 0)
                            {
                                // Controller error codes are passed on as plain digits, not looked
                                // up in the resource manager.
                                errstring = Error.ToString();
                            }
                        }
                        else
                        {
                            // Reached when the first reply field is not an integer.
                            errstring = fullcommand + "() has failed: An Error has occurred during " + tabString[0] + " converstion to int type";
                        }

                    }
                    else
                    {
                        // The raw reply is reported as is.
                        errstring = outString;
                    }
                }
                else
                {
                    // Empty reply: the error message comes from LogResponseError.
                    LogResponseError("Error_005", out errstring, fullcommand, outString);
                }
            }
            else if (error == -2)
            {
                // Same message as the null-socket case at the top of the method.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                string socketError = m_socket.GetLastError();
                // The socket detail, when present, is appended directly after the resource text
                // without a separator.
                errstring = m_resManager.GetString("Error_007");
                if (socketError.Length > 0) {
                    errstring = errstring + socketError;
                }
            }

            // Any non-empty errstring from the branches above means failure.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Get State of Masked Clamp of X and Z Axis of RoundTableX
        /// </summary>
        /// <remarks>
        /// Function recovering the value of the MaskedClamp sent to the hardware. False = disable, true = enable.
        /// </remarks>
        /// <returns>
        /// 0 : successful execution
        /// -1 : error, description in errstring
        /// </returns>
        public int MaskClampStateGet(string GroupName, out bool Status, out string errstring) {
            // Reads back the clamp mask state as a single flag: the reply must hold an error code
            // and an integer that becomes Status.
            errstring = string.Empty;
            // Status defaults to false, so on failure it looks the same as a disabled clamp;
            // callers must check the return value before trusting it.
            Status = false;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Controller command build
			string commandname = "MaskClampStateGet";

            // The single ",bool*" token stands for the one value expected back, giving
            // "MaskClampStateGet(G1,bool*)" for group "G1".
            string parameters = GroupName.Trim()
                              + ",bool*";
            
            string fullcommand = commandname + "(" + parameters + ")";

            // Send command to controller and get answer
            string outString = string.Empty;
            // The reply is read only on a 0 return; -2 and -1 produce messages below.
            int error = m_socket.DeviceQuery(fullcommand, out outString);

            if (error == 0)
            {
                if (outString.Length > 0)
                {
                    // Remove \n and \r in string
                    outString = outString.Trim();

                    // Convert and get returned values
                    int Error = 0;
                    string[] tabString = outString.Split(',');
                    // The code plus the flag need two fields; "0,1" qualifies, while a bare "0"
                    // becomes the error text.
                    if (tabString.Length >= 2)
                    {
                        // Error value
                        if (int.TryParse(tabString[0], out Error))
                        {
                            // Check errors
                            if (Error != 0)
                            {
                                // On a non-zero code Status is not parsed and stays false.
                                errstring = Error.ToString();
                            }
                            else
                            {
                                // Status value
                                int tmpStatus = 0;
                                // The flag is parsed as an integer rather than as a bool, so a
                                // reply field of "true" fails here and yields an error, while "1"
                                // or "0" succeed.
                                if (int.TryParse(tabString[1].Trim(), out tmpStatus))
                                {
                                    // Convert.ToBoolean maps 0 to false and any non-zero integer
                                    // to true, so "0,1" and "0,2" both give Status = true.
                                    Status = Convert.ToBoolean(tmpStatus);
                                } 
                                else
                                {
                                    // The error text names the field that could not be read as a
                                    // number.
                                    errstring = fullcommand + "() has failed: An Error has occurred during " + tabString[1].Trim() + " converstion to bool type";
                                }
                            }
                        }
                        else
                        {
                            // Reached when the error-code field itself is not an integer.
                            errstring = fullcommand + "() has failed: An Error has occurred during " + tabString[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with fewer than two fields is returned as the error description.
                        errstring = outString;
                    }
                }
                else
                {
                    // Empty reply handled by LogResponseError.
                    LogResponseError("Error_005", out errstring, fullcommand, outString);
                }
            }
            else if (error == -2)
            {
                // DeviceQuery result -2 is reported with the same resource message as a missing
                // socket.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                string socketError = m_socket.GetLastError();
                // Socket-level failure: the resource message is followed by the socket's last
                // error text when there is one.
                errstring = m_resManager.GetString("Error_007");
                if (socketError.Length > 0) {
                    errstring = errstring + socketError;
                }
            }

            // Final decision: a non-empty errstring means -1, even if Status was set before a
            // later problem.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Disable theta clamp of a roundtable
        /// </summary>
        /// <remarks>
        /// Function to send the signal to disable the clamps of the stage (signal called cl or clamp).
        /// </remarks>
        /// <returns>
        /// 0 : successful execution
        /// -1 : error, description in errstring
        /// </returns>
        public int SingleAxisThetaClampDisable(string GroupName, out string errstring) {
            // Same command shape as MaskClampDisable but for the theta clamp: the group name is
            // the only argument and only an error code is read back.
            errstring = string.Empty;

            if (m_socket == null)
            {
                // Returned before GroupName is touched, so nothing is sent without a socket.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Controller command build
			string commandname = "SingleAxisThetaClampDisable";

            // For group "RT" this gives the command "SingleAxisThetaClampDisable(RT)".
            string parameters = GroupName.Trim();

            string fullcommand = commandname + "(" + parameters + ")";

            // Send command to controller and get answer
            string outString = string.Empty;
            // The return code selects how errstring is built below.
            int error = m_socket.DeviceQuery(fullcommand, out outString);

            if (error == 0)
            {
                if (outString.Length > 0)
                {
                    // Remove \n and \r in string
                    outString = outString.Trim();

                    // Convert and get returned values
                    int Error = 0;
                    string[] tabString = outString.Split(',');
                    // At least two comma-separated fields are required; anything shorter is
                    // returned as the error text.
                    if (tabString.Length >= 2)
                    {
                        // Error value
                        if (int.TryParse(tabString[0], out Error))
                        {
                            // Check errors
                            if (Error != 0)
                            {
                                // A non-zero controller code, e.g. -5, is passed up as "-5".
                                errstring = Error.ToString();
                            }
                        }
                        else
                        {
                            // Reached when the first field cannot be read as an integer.
                            errstring = fullcommand + "() has failed: An Error has occurred during " + tabString[0] + " converstion to int type";
                        }

                    }
                    else
                    {
                        // The short reply becomes the error text as is.
                        errstring = outString;
                    }
                }
                else
                {
                    // Empty reply: the message is built by LogResponseError.
                    LogResponseError("Error_005", out errstring, fullcommand, outString);
                }
            }
            else if (error == -2)
            {
                // The -2 case shares the null-socket message.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                string socketError = m_socket.GetLastError();
                // The "Error_007" text, followed by any socket error detail.
                errstring = m_resManager.GetString("Error_007");
                if (socketError.Length > 0) {
                    errstring = errstring + socketError;
                }
            }

            // A non-empty errstring from any branch gives -1.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Enable thetaClamp of a roundtable
        /// </summary>
        /// <remarks>
        /// Function to send the signal to enable the clamps of the stage (signal called cl or clamp).
        /// </remarks>
        /// <returns>
        /// 0 : successful execution
        /// -1 : error, description in errstring
        /// </returns>
        public int SingleAxisThetaClampEnable(string GroupName, out string errstring) {
            // Mirror of SingleAxisThetaClampDisable with only the command name changed.
            errstring = string.Empty;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Controller command build
			string commandname = "SingleAxisThetaClampEnable";

            // Only the trimmed group name goes into the parentheses.
            string parameters = GroupName.Trim();

            string fullcommand = commandname + "(" + parameters + ")";

            // Send command to controller and get answer
            string outString = string.Empty;
            // The reply is read only when DeviceQuery returns 0.
            int error = m_socket.DeviceQuery(fullcommand, out outString);

            if (error == 0)
            {
                if (outString.Length > 0)
                {
                    // Remove \n and \r in string
                    outString = outString.Trim();

                    // Convert and get returned values
                    int Error = 0;
                    string[] tabString = outString.Split(',');
                    // A reply must split into two or more fields before its error code is read.
                    if (tabString.Length >= 2)
                    {
                        // Error value
                        if (int.TryParse(tabString[0], out Error))
                        {
                            // Check errors
                            if (Error != 0)
                            {
                                // Non-zero codes are returned as their decimal text.
                                errstring = Error.ToString();
                            }
                        }
                        else
                        {
                            // The first field was not an integer.
                            errstring = fullcommand + "() has failed: An Error has occurred during " + tabString[0] + " converstion to int type";
                        }

                    }
                    else
                    {
                        // A one-field reply is passed back as the error text.
                        errstring = outString;
                    }
                }
                else
                {
                    // Empty reply delegated to LogResponseError.
                    LogResponseError("Error_005", out errstring, fullcommand, outString);
                }
            }
            else if (error == -2)
            {
                // Same message as a missing socket.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                string socketError = m_socket.GetLastError();
                // Socket failure message with the optional detail appended.
                errstring = m_resManager.GetString("Error_007");
                if (socketError.Length > 0) {
                    errstring = errstring + socketError;
                }
            }

            // Success is an empty errstring; anything else is -1.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Get the axis theta KFeedforwardX and KFeedforwardY.
        /// </summary>
        /// <remarks>
        /// Get the axis theta feedforward parameters KFeedforwardX and KFeedforwardY (servo parameters).
        /// </remarks>
        /// <returns>
        /// 0 : successful execution
        /// -1 : error, description in errstring
        /// </returns>
        public int SingleAxisThetaFeedforwardParametersGet(string GroupName, out double KFeedforwardX, out double KFeedforwardY, out string errstring) {
            // Reads two feedforward gains; both are preset to double.MinValue and are replaced
            // only by successfully parsed reply fields.
            errstring = string.Empty;
            KFeedforwardX = double.MinValue;
            KFeedforwardY = double.MinValue;

            if (m_socket == null)
            {
                // Early exit leaves both gains at double.MinValue.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Controller command build
			string commandname = "SingleAxisThetaFeedforwardParametersGet";

            // Two ",double*" tokens, one for each gain read back from the reply.
            string parameters = GroupName.Trim()
                              + ",double*,double*";
            
            string fullcommand = commandname + "(" + parameters + ")";

            // Send command to controller and get answer
            string outString = string.Empty;
            // Same three-way handling of the DeviceQuery code as the other methods.
            int error = m_socket.DeviceQuery(fullcommand, out outString);

            if (error == 0)
            {
                if (outString.Length > 0)
                {
                    // Remove \n and \r in string
                    outString = outString.Trim();

                    // Convert and get returned values
                    int Error = 0;
                    string[] tabString = outString.Split(',');
                    // One code plus two gains needs three fields; "0,0.8,1.2" yields KFeedforwardX
                    // = 0.8 and KFeedforwardY = 1.2.
                    if (tabString.Length >= 3)
                    {
                        // Error value
                        if (int.TryParse(tabString[0], out Error))
                        {
                            // Check errors
                            if (Error != 0)
                            {
                                // With a non-zero code, neither gain is read.
                                errstring = Error.ToString();
                            }
                            else
                            {
                                // KFeedforwardX value
                                double tmpKFeedforwardX = 0.0;
                                // Invariant parsing, so a '.' decimal is always expected whatever
                                // the machine's culture.
                                if (double.TryParse(tabString[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tmpKFeedforwardX))
                                {
                                    KFeedforwardX = tmpKFeedforwardX;
                                } 
                                else
                                {
                                    // Parsing continues to the Y gain after this failure, so
                                    // KFeedforwardY may still be set.
                                    errstring = fullcommand + "() has failed: An Error has occurred during " + tabString[1].Trim() + " converstion to double type";
                                }

                                // KFeedforwardY value
                                double tmpKFeedforwardY = 0.0;
                                if (double.TryParse(tabString[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tmpKFeedforwardY))
                                {
                                    KFeedforwardY = tmpKFeedforwardY;
                                } 
                                else
                                {
                                    // If both gains fail, this message replaces the X one.
                                    errstring = fullcommand + "() has failed: An Error has occurred during " + tabString[2].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // The error-code field was not an integer.
                            errstring = fullcommand + "() has failed: An Error has occurred during " + tabString[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with fewer than three fields is returned as the error text.
                        errstring = outString;
                    }
                }
                else
                {
                    // Empty reply handled by LogResponseError.
                    LogResponseError("Error_005", out errstring, fullcommand, outString);
                }
            }
            else if (error == -2)
            {
                // The -2 result shares the null-socket message.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                string socketError = m_socket.GetLastError();
                // Socket failure text plus any detail from GetLastError.
                errstring = m_resManager.GetString("Error_007");
                if (socketError.Length > 0) {
                    errstring = errstring + socketError;
                }
            }

            // Returns -1 whenever any step above recorded an error, even if one gain was set.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Set the theta axis KFeedforwardX and KFeedforwardY.
        /// </summary>
        /// <remarks>
        /// Set the theta axis feedforward parameters (servo parameters).
        /// </remarks>
        /// <returns>
        /// 0 : successful execution
        /// -1 : error, description in errstring
        /// </returns>
        public int SingleAxisThetaFeedforwardParametersSet(string GroupName, double KFeedforwardX, double KFeedforwardY, out string errstring) {
            // Writes the two feedforward gains that SingleAxisThetaFeedforwardParametersGet reads;
            // only an error code comes back.
            errstring = string.Empty;

            if (m_socket == null)
            {
                // No command is built when there is no socket.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Controller command build
			string commandname = "SingleAxisThetaFeedforwardParametersSet";

            // Both gains are formatted with m_strPrecision and the invariant culture, so they are
            // written with '.' decimals and separated only by the list commas. Any rounding from
            // the format string happens here, so a read-back value may differ from the value
            // passed in.
            string parameters = GroupName.Trim()
                              + "," + KFeedforwardX.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                              + "," + KFeedforwardY.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            
            string fullcommand = commandname + "(" + parameters + ")";

            // Send command to controller and get answer
            string outString = string.Empty;
            // The reply is read only on a 0 return.
            int error = m_socket.DeviceQuery(fullcommand, out outString);

            if (error == 0)
            {
                if (outString.Length > 0)
                {
                    // Remove \n and \r in string
                    outString = outString.Trim();

                    // Convert and get returned values
                    int Error = 0;
                    string[] tabString = outString.Split(',');
                    // Two fields are the minimum even though only the code is used.
                    if (tabString.Length >= 2)
                    {
                        // Error value
                        if (int.TryParse(tabString[0], out Error))
                        {
                            // Check errors
                            if (Error != 0)
                            {
                                // A non-zero code means the controller rejected the command; its
                                // digits become errstring.
                                errstring = Error.ToString();
                            }
                        }
                        else
                        {
                            // The first field was not an integer.
                            errstring = fullcommand + "() has failed: An Error has occurred during " + tabString[0] + " converstion to int type";
                        }

                    }
                    else
                    {
                        // A short reply is passed back unchanged.
                        errstring = outString;
                    }
                }
                else
                {
                    // Empty reply: LogResponseError builds the message.
                    LogResponseError("Error_005", out errstring, fullcommand, outString);
                }
            }
            else if (error == -2)
            {
                // Same message as the missing-socket case.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                string socketError = m_socket.GetLastError();
                // The resource text, with the socket detail appended when there is one.
                errstring = m_resManager.GetString("Error_007");
                if (socketError.Length > 0) {
                    errstring = errstring + socketError;
                }
            }

            // Any recorded error gives -1.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Get the axis theta KFeedforwardJerkX and KFeedforwardJerkY.
        /// </summary>
        /// <remarks>
        /// Get the axis theta feedforward jerk parameters KFeedforwardJerkX and KFeedforwardJerkY (servo parameters).
        /// </remarks>
        /// <returns>
        /// 0 : successful execution
        /// -1 : error, description in errstring
        /// </returns>
        public int SingleAxisThetaFeedforwardJerkParametersGet(string GroupName, out double KFeedforwardJerkX, out double KFeedforwardJerkY, out string errstring) {
            // The jerk counterpart of SingleAxisThetaFeedforwardParametersGet, with the same reply
            // layout: error code, X value, Y value.
            errstring = string.Empty;
            KFeedforwardJerkX = double.MinValue;
            KFeedforwardJerkY = double.MinValue;

            if (m_socket == null)
            {
                // Both outputs keep double.MinValue on this early return.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Controller command build
			string commandname = "SingleAxisThetaFeedforwardJerkParametersGet";

            // One output token per jerk gain, in X then Y order, matching the parse order below.
            string parameters = GroupName.Trim()
                              + ",double*,double*";
            
            string fullcommand = commandname + "(" + parameters + ")";

            // Send command to controller and get answer
            string outString = string.Empty;
            // Replies are parsed only when DeviceQuery returns 0.
            int error = m_socket.DeviceQuery(fullcommand, out outString);

            if (error == 0)
            {
                if (outString.Length > 0)
                {
                    // Remove \n and \r in string
                    outString = outString.Trim();

                    // Convert and get returned values
                    int Error = 0;
                    string[] tabString = outString.Split(',');
                    // Three fields are needed; a reply of "0,5" splits into two and is returned
                    // whole as the error text.
                    if (tabString.Length >= 3)
                    {
                        // Error value
                        if (int.TryParse(tabString[0], out Error))
                        {
                            // Check errors
                            if (Error != 0)
                            {
                                // The gains are left unset when the controller reports an error.
                                errstring = Error.ToString();
                            }
                            else
                            {
                                // KFeedforwardJerkX value
                                double tmpKFeedforwardJerkX = 0.0;
                                // tabString[1] always maps to the X gain and tabString[2] to the Y
                                // gain.
                                if (double.TryParse(tabString[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tmpKFeedforwardJerkX))
                                {
                                    KFeedforwardJerkX = tmpKFeedforwardJerkX;
                                } 
                                else
                                {
                                    // The Y gain is still attempted after this failure.
                                    errstring = fullcommand + "() has failed: An Error has occurred during " + tabString[1].Trim() + " converstion to double type";
                                }

                                // KFeedforwardJerkY value
                                double tmpKFeedforwardJerkY = 0.0;
                                if (double.TryParse(tabString[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tmpKFeedforwardJerkY))
                                {
                                    KFeedforwardJerkY = tmpKFeedforwardJerkY;
                                } 
                                else
                                {
                                    // A second failure overwrites the first message.
                                    errstring = fullcommand + "() has failed: An Error has occurred during " + tabString[2].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // The error code field could not be parsed.
                            errstring = fullcommand + "() has failed: An Error has occurred during " + tabString[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // The raw reply becomes the error text.
                        errstring = outString;
                    }
                }
                else
                {
                    // Empty reply handled by LogResponseError.
                    LogResponseError("Error_005", out errstring, fullcommand, outString);
                }
            }
            else if (error == -2)
            {
                // The -2 case shares the null-socket message.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                string socketError = m_socket.GetLastError();
                // Socket failure message with its detail.
                errstring = m_resManager.GetString("Error_007");
                if (socketError.Length > 0) {
                    errstring = errstring + socketError;
                }
            }

            // -1 if anything set errstring.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Set the theta axis KFeedforwardJerkX and KFeedforwardJerkY.
        /// </summary>
        /// <remarks>
        /// Set the theta axis feedforward jerk parameters (servo parameters).
        /// </remarks>
        /// <returns>
        /// 0 : successful execution
        /// -1 : error, description in errstring
        /// </returns>
        public int SingleAxisThetaFeedforwardJerkParametersSet(string GroupName, double KFeedforwardJerkX, double KFeedforwardJerkY, out string errstring) {
            // Sets the two jerk gains read by SingleAxisThetaFeedforwardJerkParametersGet; the
            // reply carries only an error code.
            errstring = string.Empty;

            if (m_socket == null)
            {
                // Returns before formatting any value when the socket is missing.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Controller command build
			string commandname = "SingleAxisThetaFeedforwardJerkParametersSet";

            // Invariant formatting keeps each gain a single argument; for example, -0.25 is
            // written with '.' and cannot turn into two fields.
            string parameters = GroupName.Trim()
                              + "," + KFeedforwardJerkX.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                              + "," + KFeedforwardJerkY.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            
            string fullcommand = commandname + "(" + parameters + ")";

            // Send command to controller and get answer
            string outString = string.Empty;
            // The reply is examined only on a 0 result.
            int error = m_socket.DeviceQuery(fullcommand, out outString);

            if (error == 0)
            {
                if (outString.Length > 0)
                {
                    // Remove \n and \r in string
                    outString = outString.Trim();

                    // Convert and get returned values
                    int Error = 0;
                    string[] tabString = outString.Split(',');
                    // At least two fields, as for every command that returns no values.
                    if (tabString.Length >= 2)
                    {
                        // Error value
                        if (int.TryParse(tabString[0], out Error))
                        {
                            // Check errors
                            if (Error != 0)
                            {
                                // Controller rejection reported as its numeric code.
                                errstring = Error.ToString();
                            }
                        }
                        else
                        {
                            // The error code field was not an integer.
                            errstring = fullcommand + "() has failed: An Error has occurred during " + tabString[0] + " converstion to int type";
                        }

                    }
                    else
                    {
                        // A short reply is returned as the error text.
                        errstring = outString;
                    }
                }
                else
                {
                    // Empty reply: the message comes from LogResponseError.
                    LogResponseError("Error_005", out errstring, fullcommand, outString);
                }
            }
            else if (error == -2)
            {
                // Same message as a missing socket.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                string socketError = m_socket.GetLastError();
                // Socket failure text, plus detail when available.
                errstring = m_resManager.GetString("Error_007");
                if (socketError.Length > 0) {
                    errstring = errstring + socketError;
                }
            }

            // Non-empty errstring gives -1.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }
		/// <summary>
        /// Enable single axis slave mode
        /// </summary>
        /// <returns>
        /// 0 : successful execution
        /// -1 : error, description in errstring
        /// </returns>
        public int SingleAxisThetaSlaveModeEnable(string GroupName, out string errstring) {
            // Action command for the theta slave mode, taking the group name only;
            // SingleAxisThetaSlaveModeDisable has the same shape.
            errstring = string.Empty;

            if (m_socket == null)
            {
                // No command is sent without a socket.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Controller command build
			string commandname = "SingleAxisThetaSlaveModeEnable";

            // Only the trimmed group name is placed between the parentheses.
            string parameters = GroupName.Trim();

            string fullcommand = commandname + "(" + parameters + ")";

            // Send command to controller and get answer
            string outString = string.Empty;
            // The DeviceQuery result decides which error branch, if any, runs.
            int error = m_socket.DeviceQuery(fullcommand, out outString);

            if (error == 0)
            {
                if (outString.Length > 0)
                {
                    // Remove \n and \r in string
                    outString = outString.Trim();

                    // Convert and get returned values
                    int Error = 0;
                    string[] tabString = outString.Split(',');
                    // Two or more fields are required before the code is read.
                    if (tabString.Length >= 2)
                    {
                        // Error value
                        if (int.TryParse(tabString[0], out Error))
                        {
                            // Check errors
                            if (Error != 0)
                            {
                                // Non-zero codes are reported as their digits.
                                errstring = Error.ToString();
                            }
                        }
                        else
                        {
                            // Reached when the code field is not numeric.
                            errstring = fullcommand + "() has failed: An Error has occurred during " + tabString[0] + " converstion to int type";
                        }

                    }
                    else
                    {
                        // A one-field reply is returned as the description.
                        errstring = outString;
                    }
                }
                else
                {
                    // Empty reply handled by LogResponseError.
                    LogResponseError("Error_005", out errstring, fullcommand, outString);
                }
            }
            else if (error == -2)
            {
                // The -2 result uses the null-socket message.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                string socketError = m_socket.GetLastError();
                // Socket failure, followed by GetLastError text when it is non-empty.
                errstring = m_resManager.GetString("Error_007");
                if (socketError.Length > 0) {
                    errstring = errstring + socketError;
                }
            }

            // -1 when errstring was set anywhere above.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Disable single axis slave mode
        /// </summary>
        /// <returns>
        /// 0 : successful execution
        /// -1 : error, description in errstring
        /// </returns>
        public int SingleAxisThetaSlaveModeDisable(string GroupName, out string errstring) {
            // Same steps as SingleAxisThetaSlaveModeEnable with the command name changed.
            errstring = string.Empty;

            if (m_socket == null)
            {
                // Early failure before any command is built.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Controller command build
			string commandname = "SingleAxisThetaSlaveModeDisable";

            // The group name, trimmed, is the whole argument list.
            string parameters = GroupName.Trim();

            string fullcommand = commandname + "(" + parameters + ")";

            // Send command to controller and get answer
            string outString = string.Empty;
            // The reply is parsed only when the query returns 0.
            int error = m_socket.DeviceQuery(fullcommand, out outString);

            if (error == 0)
            {
                if (outString.Length > 0)
                {
                    // Remove \n and \r in string
                    outString = outString.Trim();

                    // Convert and get returned values
                    int Error = 0;
                    string[] tabString = outString.Split(',');
                    // At least two fields, otherwise the reply itself is the error.
                    if (tabString.Length >= 2)
                    {
                        // Error value
                        if (int.TryParse(tabString[0], out Error))
                        {
                            // Check errors
                            if (Error != 0)
                            {
                                // The controller's error code becomes errstring.
                                errstring = Error.ToString();
                            }
                        }
                        else
                        {
                            // The first field was not an integer.
                            errstring = fullcommand + "() has failed: An Error has occurred during " + tabString[0] + " converstion to int type";
                        }

                    }
                    else
                    {
                        // A short reply is passed back as the error text.
                        errstring = outString;
                    }
                }
                else
                {
                    // Empty reply: LogResponseError supplies the text.
                    LogResponseError("Error_005", out errstring, fullcommand, outString);
                }
            }
            else if (error == -2)
            {
                // Same message as a missing socket.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                string socketError = m_socket.GetLastError();
                // The resource message, with the socket's last error appended.
                errstring = m_resManager.GetString("Error_007");
                if (socketError.Length > 0) {
                    errstring = errstring + socketError;
                }
            }

            // Any non-empty errstring means -1.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            // 0 only when no branch recorded an error.
            return 0;
        }

        /// <summary>
        /// Get the axis reference and relative divider for the slave theta movement
        /// </summary>
        /// <returns>
        /// 0 : successful execution
        /// -1 : error, description in errstring
        /// </returns>
        public int SingleAxisThetaSlaveParametersGet(string GroupName, out string PositionerName, out double Ratio, out string errstring) {
            // Reads back a positioner name and a ratio. The name is preset to string.Empty and the
            // ratio to double.MinValue, so either sentinel means that field was not obtained.
            errstring = string.Empty;
            PositionerName = string.Empty;
            Ratio = double.MinValue;

            if (m_socket == null)
            {
                // Both outputs keep their presets on this early return.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Controller command build
			string commandname = "SingleAxisThetaSlaveParametersGet";

            // ",char*" stands for the text value and ",double*" for the numeric one, matching
            // tabString[1] and tabString[2] below.
            string parameters = GroupName.Trim()
                              + ",char*,double*";
            
            string fullcommand = commandname + "(" + parameters + ")";

            // Send command to controller and get answer
            string outString = string.Empty;
            // Only a 0 return leads to parsing the reply.
            int error = m_socket.DeviceQuery(fullcommand, out outString);

            if (error == 0)
            {
                if (outString.Length > 0)
                {
                    // Remove \n and \r in string
                    outString = outString.Trim();

                    // Convert and get returned values
                    int Error = 0;
                    string[] tabString = outString.Split(',');
                    // Code, name and ratio need three fields; "0,P1,2" gives PositionerName "P1"
                    // and Ratio 2.
                    if (tabString.Length >= 3)
                    {
                        // Error value
                        if (int.TryParse(tabString[0], out Error))
                        {
                            // Check errors
                            if (Error != 0)
                            {
                                // On a controller error, neither output is read.
                                errstring = Error.ToString();
                            }
                            else
                            {
                                // The name is copied as text with no conversion, so it is set even
                                // when the ratio that follows fails to parse.
                                PositionerName = tabString[1].Trim();

                                // Ratio value
                                double tmpRatio = 0.0;
                                // Invariant parsing of the ratio, so "0.5" is read as one half on
                                // every culture.
                                if (double.TryParse(tabString[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tmpRatio))
                                {
                                    Ratio = tmpRatio;
                                } 
                                else
                                {
                                    // Only the ratio can fail conversion here; the name has
                                    // already been stored.
                                    errstring = fullcommand + "() has failed: An Error has occurred during " + tabString[2].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // The code field was not an integer.
                            errstring = fullcommand + "() has failed: An Error has occurred during " + tabString[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply shorter than three fields is returned as the error text.
                        errstring = outString;
                    }
                }
                else
                {
                    // Empty reply handled by LogResponseError.
                    LogResponseError("Error_005", out errstring, fullcommand, outString);
                }
            }
            else if (error == -2)
            {
                // The -2 case shares the null-socket message.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                string socketError = m_socket.GetLastError();
                // Socket failure text plus its detail.
                errstring = m_resManager.GetString("Error_007");
                if (socketError.Length > 0) {
                    errstring = errstring + socketError;
                }
            }

            // -1 if any step recorded an error, even when PositionerName was already filled.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Set the axis reference and relative divider for the slave theta movement
        /// </summary>
        /// <returns>
        /// 0 : successful execution
        /// -1 : error, description in errstring
        /// </returns>
        public int SingleAxisThetaSlaveParametersSet(string GroupName, string PositionerName, double Ratio, out string errstring) {
            // Writes the positioner name and ratio that SingleAxisThetaSlaveParametersGet reads;
            // only an error code comes back.
            errstring = string.Empty;

            if (m_socket == null)
            {
                // Nothing is formatted or sent without a socket.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Controller command build
			string commandname = "SingleAxisThetaSlaveParametersSet";

            // Argument order is group, positioner, ratio. Both names are trimmed, and a null for
            // either throws at Trim before sending. The ratio uses invariant formatting, so for
            // group "RT", positioner "P1" and ratio 0.5 the arguments read "RT,P1," followed by
            // the formatted ratio.
            string parameters = GroupName.Trim()
                              + "," + PositionerName.Trim()
                              + "," + Ratio.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            
            string fullcommand = commandname + "(" + parameters + ")";

            // Send command to controller and get answer
            string outString = string.Empty;
            // The reply is parsed only on a 0 result.
            int error = m_socket.DeviceQuery(fullcommand, out outString);

            if (error == 0)
            {
                if (outString.Length > 0)
                {
                    // Remove \n and \r in string
                    outString = outString.Trim();

                    // Convert and get returned values
                    int Error = 0;
                    string[] tabString = outString.Split(',');
                    // Two fields minimum, as for the other commands that return no values.
                    if (tabString.Length >= 2)
                    {
                        // Error value
                        if (int.TryParse(tabString[0], out Error))
                        {
                            // Check errors
                            if (Error != 0)
                            {
                                // A non-zero code is returned as its digits.
                                errstring = Error.ToString();
                            }
                        }
                        else
                        {
                            // The first field could not be read as an integer.
                            errstring = fullcommand + "() has failed: An Error has occurred during " + tabString[0] + " converstion to int type";
                        }

                    }
                    else
                    {
                        // A short reply is passed back as the error text.
                        errstring = outString;
                    }
                }
                else
                {
                    // Empty reply: LogResponseError builds the message.
                    LogResponseError("Error_005", out errstring, fullcommand, outString);
                }
            }
            else if (error == -2)
            {
                // Same message as a missing socket.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                string socketError = m_socket.GetLastError();
                // The resource text, with the socket detail appended when non-empty.
                errstring = m_resManager.GetString("Error_007");
                if (socketError.Length > 0) {
                    errstring = errstring + socketError;
                }
            }

            // -1 whenever errstring is non-empty.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Get the t-z axis decoupling matrix elements
        /// </summary>
        /// <returns>
        /// 0 : successful execution
        /// -1 : error, description in errstring
        /// </returns>
        public int TZMotorDecouplingMatrixGet(string GroupName, out double Value11, out double Value12, out double Value13, out double Value21, out double Value22, out double Value23, out double Value31, out double Value32, out double Value33, out string errstring) {
            // Reads a 3x3 matrix as nine separate out values named by row and column. Each starts
            // at double.MinValue and is replaced only by a successfully parsed field.
            errstring = string.Empty;
            Value11 = double.MinValue;
            Value12 = double.MinValue;
            Value13 = double.MinValue;
            Value21 = double.MinValue;
            Value22 = double.MinValue;
            Value23 = double.MinValue;
            Value31 = double.MinValue;
            Value32 = double.MinValue;
            Value33 = double.MinValue;

            if (m_socket == null)
            {
                // All nine values keep double.MinValue on this early return.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Controller command build
			string commandname = "TZMotorDecouplingMatrixGet";

            // Nine ",double*" tokens, one per matrix element, in the same order as the parse
            // below.
            string parameters = GroupName.Trim()
                              + ",double*,double*,double*,double*,double*,double*,double*,double*,double*";
            
            string fullcommand = commandname + "(" + parameters + ")";

            // Send command to controller and get answer
            string outString = string.Empty;
            // The reply is parsed only when the query returns 0.
            int error = m_socket.DeviceQuery(fullcommand, out outString);

            if (error == 0)
            {
                if (outString.Length > 0)
                {
                    // Remove \n and \r in string
                    outString = outString.Trim();

                    // Convert and get returned values
                    int Error = 0;
                    string[] tabString = outString.Split(',');
                    // Ten fields are needed: the error code plus nine elements. A reply with eight
                    // elements splits into nine items and is returned whole as the error text.
                    if (tabString.Length >= 10)
                    {
                        // Error value
                        if (int.TryParse(tabString[0], out Error))
                        {
                            // Check errors
                            if (Error != 0)
                            {
                                // With a non-zero code, no element is read.
                                errstring = Error.ToString();
                            }
                            else
                            {
                                // Value11 value
                                double tmpValue11 = 0.0;
                                // Elements are read row by row: fields 1-3 fill row 1, fields 4-6
                                // row 2, and fields 7-9 row 3. The reply "0,1,0,0,0,1,0,0,0,1"
                                // gives Value11 = Value22 = Value33 = 1 and zero elsewhere.
                                if (double.TryParse(tabString[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tmpValue11))
                                {
                                    Value11 = tmpValue11;
                                } 
                                else
                                {
                                    // Parsing goes on after a failed element, so the other
                                    // elements are still assigned.
                                    errstring = fullcommand + "() has failed: An Error has occurred during " + tabString[1].Trim() + " converstion to double type";
                                }

                                // Value12 value
                                double tmpValue12 = 0.0;
                                // Field 2 is row 1, column 2.
                                if (double.TryParse(tabString[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tmpValue12))
                                {
                                    Value12 = tmpValue12;
                                } 
                                else
                                {
                                    errstring = fullcommand + "() has failed: An Error has occurred during " + tabString[2].Trim() + " converstion to double type";
                                }

                                // Value13 value
                                double tmpValue13 = 0.0;
                                // Field 3 completes row 1.
                                if (double.TryParse(tabString[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tmpValue13))
                                {
                                    Value13 = tmpValue13;
                                } 
                                else
                                {
                                    errstring = fullcommand + "() has failed: An Error has occurred during " + tabString[3].Trim() + " converstion to double type";
                                }

                                // Value21 value
                                double tmpValue21 = 0.0;
                                // Field 4 starts row 2.
                                if (double.TryParse(tabString[4].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tmpValue21))
                                {
                                    Value21 = tmpValue21;
                                } 
                                else
                                {
                                    errstring = fullcommand + "() has failed: An Error has occurred during " + tabString[4].Trim() + " converstion to double type";
                                }

                                // Value22 value
                                double tmpValue22 = 0.0;
                                // Field 5 is the diagonal element of row 2.
                                if (double.TryParse(tabString[5].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tmpValue22))
                                {
                                    Value22 = tmpValue22;
                                } 
                                else
                                {
                                    errstring = fullcommand + "() has failed: An Error has occurred during " + tabString[5].Trim() + " converstion to double type";
                                }

                                // Value23 value
                                double tmpValue23 = 0.0;
                                // Field 6 completes row 2.
                                if (double.TryParse(tabString[6].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tmpValue23))
                                {
                                    Value23 = tmpValue23;
                                } 
                                else
                                {
                                    errstring = fullcommand + "() has failed: An Error has occurred during " + tabString[6].Trim() + " converstion to double type";
                                }

                                // Value31 value
                                double tmpValue31 = 0.0;
                                // Field 7 starts row 3.
                                if (double.TryParse(tabString[7].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tmpValue31))
                                {
                                    Value31 = tmpValue31;
                                } 
                                else
                                {
                                    errstring = fullcommand + "() has failed: An Error has occurred during " + tabString[7].Trim() + " converstion to double type";
                                }

                                // Value32 value
                                double tmpValue32 = 0.0;
                                // Field 8 is row 3, column 2.
                                if (double.TryParse(tabString[8].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tmpValue32))
                                {
                                    Value32 = tmpValue32;
                                } 
                                else
                                {
                                    errstring = fullcommand + "() has failed: An Error has occurred during " + tabString[8].Trim() + " converstion to double type";
                                }

                                // Value33 value
                                double tmpValue33 = 0.0;
                                // Field 9 is the last diagonal element; anything after it in the
                                // reply is ignored.
                                if (double.TryParse(tabString[9].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tmpValue33))
                                {
                                    Value33 = tmpValue33;
                                } 
                                else
                                {
                                    // Each failure overwrites errstring, so when several elements
                                    // fail, only the last bad field is named.
                                    errstring = fullcommand + "() has failed: An Error has occurred during " + tabString[9].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // The error-code field was not an integer, so no element is read.
                            errstring = fullcommand + "() has failed: An Error has occurred during " + tabString[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with fewer than ten fields is returned as the error text.
                        errstring = outString;
                    }
                }
                else
                {
                    // Empty reply handled by LogResponseError.
                    LogResponseError("Error_005", out errstring, fullcommand, outString);
                }
            }
            else if (error == -2)
            {
                // The -2 case shares the null-socket message.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (error == -1)
            {
                string socketError = m_socket.GetLastError();
                // Socket failure message, followed by GetLastError text when present.
                errstring = m_resManager.GetString("Error_007");
                if (socketError.Length > 0) {
                    errstring = errstring + socketError;
                }
            }

            // -1 if any element or the code failed, even though the elements that did parse keep
            // their values.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            // 0 means the code was 0 and all nine elements parsed, or DeviceQuery returned a code
            // outside 0, -2 and -1.
            return 0;
        }
    }
}
