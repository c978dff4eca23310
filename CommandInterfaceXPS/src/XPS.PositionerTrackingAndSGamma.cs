using System;
using System.Globalization;
using System.Net.Sockets;
using System.Text;
using System.Resources;

using CommandInterfaceXPS.ErrorCodes;
using Pelrevan.Communication.TCPIP;


namespace CommandInterfaceXPS
{
    public partial class XPS
    {
        /// <summary>
        /// Set Positioner Analog Trakcing Position (PAT) parameters
        /// Set new Analog Tracking Position values to be used for next XXX.AnalogTrackingEnable() 
        /// No move will be performed
        /// </summary>
        /// <param name="PositionerName">Positioner Name, format 'GroupName.PositionerName'</param>
        /// <param name="GPIOName">GPIO Output Name, format 'GPIOName'</param>
        /// <param name="Offset">Offset</param>
        /// <param name="Scale">Scale</param>
        /// <param name="Velocity">Velocity corresponding to input voltages higher than 10V</param>
        /// <param name="Acceleration">Acceleration</param>
        /// <param name="errstring">Output: Error string</param>
        /// <returns>Return 0 if successfull. Else return -1 and an error string is returned.</returns>
        public int PositionerAnalogTrackingPositionParametersSet(string PositionerName, string GPIOName, double Offset, double Scale, double Velocity, double Acceleration, out string errstring)
        {
            // errstring starts empty because the final return decides success only by whether
            // errstring is still null or empty. Any branch that leaves it untouched is reported as
            // 0.
            errstring = string.Empty;

            // Check error
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return (-1);
            }

            // The function name is sent as the command text and repeated in the parse-error
            // messages. It must match the controller's command name exactly.
            string strFunction = "PositionerAnalogTrackingPositionParametersSet";
            // Build API string
            string strAPI;
            // Every number is formatted with InvariantCulture so the decimal separator is always
            // '.'. Under a culture such as fr-FR, 1.5 would print as "1,5", and the extra comma
            // would split one argument into two on the controller side. Names are trimmed because
            // spaces around a name would become part of the argument.
            string strValue = PositionerName.Trim() + "," + GPIOName.Trim()
                            + "," + Offset.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                            + "," + Scale.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                            + "," + Velocity.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                            + "," + Acceleration.ToString(m_strPrecision, CultureInfo.InvariantCulture);

            // Example command for a positioner "G1.P1" on GPIO "GPIO2.DAC1":
            // "PositionerAnalogTrackingPositionParametersSet(G1.P1,GPIO2.DAC1,<offset>,<scale>,<velocity>,<acceleration>)".
            // The number text depends on m_strPrecision.
            strAPI = strFunction + "(" + strValue;

            // Close parameter list
            strAPI += ")";

            // Send message
            string strReceived = string.Empty;
            // DeviceQuery sends the command and waits for the reply text. Only SOCKET_INSTANCE_OK
            // means strReceived holds a reply worth parsing.
            int intRet = m_socket.DeviceQuery(strAPI, out strReceived);
            if (intRet == (int)SocketReturn.SOCKET_INSTANCE_OK)
            {
                // An empty reply is handled separately: LogResponseError fills errstring from
                // resource key Error_005 together with the command and reply.
                if (strReceived.Length > 0)
                {
                    // Remove ending line feed.
                    strReceived = strReceived.Trim();

                    // Split
                    int value;
                    // The reply is a comma-separated list. Field 0 is the controller's integer
                    // error code, and any following fields are returned values in the order of the
                    // command's pointer arguments.
                    string[] substrings = strReceived.Split(new char[] { ',' });
                    // A set command returns no values, yet at least two fields are required. A
                    // reply with fewer fields, such as a bare "0", is not parsed and is copied
                    // whole into errstring, so the call returns -1.
                    if (substrings.Length >= 2)
                    {
                        // Get error code
                        if (int.TryParse(substrings[0], out value) == true)
                        {
                            // Error returned by XPS if value != 0
                            if (value != 0)
                            {
                                // A nonzero controller code is returned as its decimal text, for
                                // example "-17". The caller has to translate it. No resource
                                // lookup happens here.
                                errstring = value.ToString();
                            }
                        }
                        else
                        {
                            // This message uses strAPI, which already ends with ")", so the text
                            // reads "...)() has failed".
                            errstring = strAPI + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with too few fields is passed back unchanged as the error text,
                        // so the caller sees exactly what the controller sent.
                        errstring = strReceived;
                    }

                }
                else
                {
                    // Reached only when the link reported success but the reply was empty after
                    // receipt. The untrimmed reply is passed, which here is always empty.
                    LogResponseError("Error_005", out errstring, strAPI, strReceived);
                }
            }
            else
                if (intRet == (int)SocketReturn.SOCKET_IS_MISSING)
                {
                    // Same resource message as the m_socket == null check above. Here the link
                    // layer itself reported that the socket is missing.
                    errstring = m_resManager.GetString("Error_001");
                }
                else
                    if (intRet == (int)SocketReturn.FAILURE_AFTER_SENDING)
                    {
                        // The link layer's own error text is appended after the Error_007 resource
                        // message when it is not empty.
                        string strLink = m_socket.GetLastError();

                        errstring = m_resManager.GetString("Error_007");
                        // strLink is read for Length directly, so this assumes GetLastError does
                        // not return null.
                        if (strLink.Length > 0)
                            errstring = errstring + strLink;
                    }

            // Return
            if (string.IsNullOrEmpty(errstring))
            {
                // 0 means the command was sent, the reply had enough fields, the error code was 0,
                // and, for get calls, every returned field parsed.
                return (0);
            }
            else
            {
                return (-1);
            }

        }

        /// <summary>
        /// Get Positioner Analog Trakcing Velocity (PVAT) parameters
        /// </summary>
        /// <param name="PositionerName">Positioner Name, format 'GroupName.PositionerName'</param>
        /// <param name="GPIOName">Output. GPIO Output Name, format 'GPIOName'</param>
        /// <param name="Offset">Output. Offset</param>
        /// <param name="Scale">Output. Scale</param>
        /// <param name="DeadBandThreshold">Output. Dead band threshold</param>
        /// <param name="Order">Output. Feedback order, 1 or 2</param>
        /// <param name="Velocity">Output. Enabling velocity limit</param>
        /// <param name="Acceleration">Output. Enabling acceleration limit</param>
        /// <param name="errstring">Output: Error string</param>
        /// <returns>Return 0 if successfull. Else return -1 and an error string is returned.</returns>
        public int PositionerAnalogTrackingVelocityParametersGet(string PositionerName, out string GPIOName, out double Offset, out double Scale, out double DeadBandThreshold, out int Order, out double Velocity, out double Acceleration, out string errstring)
        {
            // All out values are assigned before any return, as C# requires. The MinValue
            // sentinels stay in place for any value not parsed successfully, so callers should
            // check the return code rather than the values.
            errstring = string.Empty;
            GPIOName = string.Empty;
            // double.MinValue is used as a "not read" marker. A real controller value equal to it
            // cannot be told apart from failure.
            Offset = double.MinValue;
            Scale = double.MinValue;
            DeadBandThreshold = double.MinValue;
            // Order uses int.MinValue as its "not read" marker, matching the double fields.
            Order = int.MinValue;
            Velocity = double.MinValue;
            Acceleration = double.MinValue;

            // Check error
            if (m_socket == null)
            {
                // Returned before the command string is built, so PositionerName is not
                // dereferenced when there is no socket.
                errstring = m_resManager.GetString("Error_001");
                return (-1);
            }

            // The get command lists the type of each value to return ("char*", "double*", "int*").
            // Their count and order must match the field indexes read below.
            string strFunction = "PositionerAnalogTrackingVelocityParametersGet";
            // Build API string
            string strAPI;
            // Example:
            // "PositionerAnalogTrackingVelocityParametersGet(G1.P1,char*,double*,double*,double*,int*,double*,double*)"
            // asks for seven values. With the error code, that gives eight reply fields.
            string strValue = PositionerName.Trim() 
                            + ",char*,double*,double*,double*,int*,double*,double*";

            strAPI = strFunction + "(" + strValue;

            // Close parameter list
            strAPI += ")";

            // Send message
            string strReceived = string.Empty;
            // A successful reply looks like
            // "0,<gpio>,<offset>,<scale>,<deadband>,<order>,<velocity>,<acceleration>".
            int intRet = m_socket.DeviceQuery(strAPI, out strReceived);
            if (intRet == (int)SocketReturn.SOCKET_INSTANCE_OK)
            {
                if (strReceived.Length > 0)
                {
                    // Remove ending line feed.
                    strReceived = strReceived.Trim();

                    // Split
                    int value;
                    // Splitting on ',' means a GPIO name containing a comma would shift every
                    // later field by one.
                    string[] substrings = strReceived.Split(new char[] { ',' });
                    // Eight fields are the error code plus the seven values. Extra fields are
                    // ignored, and fewer fields are returned as the raw reply.
                    if (substrings.Length >= 8)
                    {
                        // Get error code
                        if (int.TryParse(substrings[0], out value) == true)
                        {
                            // Error returned by XPS if value != 0
                            if (value != 0)
                            {
                                // On a nonzero controller code no value is parsed, so every out
                                // value keeps its sentinel.
                                errstring = value.ToString();
                            }
                            else
                            {
                                // Get values if no error
                                // Prameter 1: GPIOName
                                GPIOName = substrings[1].Trim();
                                
                                // Prameter 2: Offset
                                double value1;
                                // NumberStyles.Any with invariant info accepts '.' decimals,
                                // exponents, signs and surrounding white space. It also accepts
                                // thousands separators and currency symbols.
                                if (double.TryParse(substrings[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value1) == true)
                                {
                                    Offset = value1;
                                }
                                else
                                {
                                    // Each parse failure overwrites errstring but parsing
                                    // continues. Only the last failing field's message remains,
                                    // and earlier good fields are still assigned.
                                    errstring = strAPI + "() has failed: An Error has occurred during " + substrings[2].Trim() + " converstion to double type";
                                }
                                
                                // Prameter 3: Scale
                                double value2;
                                if (double.TryParse(substrings[3].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value2) == true)
                                {
                                    Scale = value2;
                                }
                                else
                                {
                                    errstring = strAPI + "() has failed: An Error has occurred during " + substrings[3].Trim() + " converstion to double type";
                                }

                                // Prameter 4: DeadBandThreshold
                                double value3;
                                if (double.TryParse(substrings[4].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value3) == true)
                                {
                                    DeadBandThreshold = value3;
                                }
                                else
                                {
                                    errstring = strAPI + "() has failed: An Error has occurred during " + substrings[4].Trim() + " converstion to double type";
                                }

                                // Prameter 5: Order
                                int value4;
                                // Order is parsed as an int with NumberStyles.Any, so a reply such
                                // as "2.0" is accepted because its fraction is zero, while "2.5"
                                // fails.
                                if (int.TryParse(substrings[5].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value4) == true)
                                {
                                    Order = value4;
                                }
                                else
                                {
                                    // On failure Order stays int.MinValue.
                                    errstring = strAPI + "() has failed: An Error has occurred during " + substrings[5].Trim() + " converstion to Int32 type";
                                }


                                // Prameter 6: Velocity
                                double value5;
                                if (double.TryParse(substrings[6].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value5) == true)
                                {
                                    Velocity = value5;
                                }
                                else
                                {
                                    errstring = strAPI + "() has failed: An Error has occurred during " + substrings[6].Trim() + " converstion to double type";
                                }

                                // Prameter 7: Acceleration
                                double value6;
                                if (double.TryParse(substrings[7].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value6) == true)
                                {
                                    Acceleration = value6;
                                }
                                else
                                {
                                    errstring = strAPI + "() has failed: An Error has occurred during " + substrings[7].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // The error-code field is not trimmed before parsing. int.TryParse
                            // with default styles already allows leading and trailing white space.
                            errstring = strAPI + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Fewer than eight fields, including a short error reply such as "-17"
                        // with no values, ends up here as the raw reply text.
                        errstring = strReceived;
                    }

                }
                else
                {
                    // An empty reply leaves all outputs at their sentinels.
                    LogResponseError("Error_005", out errstring, strAPI, strReceived);
                }
            }
            else
                if (intRet == (int)SocketReturn.SOCKET_IS_MISSING)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else
                    if (intRet == (int)SocketReturn.FAILURE_AFTER_SENDING)
                    {
                        string strLink = m_socket.GetLastError();

                        errstring = m_resManager.GetString("Error_007");
                        if (strLink.Length > 0)
                            errstring = errstring + strLink;
                    }

            // Return
            if (string.IsNullOrEmpty(errstring))
            {
                return (0);
            }
            else
            {
                return (-1);
            }

        }

        /// <summary>
        /// Set Positioner Analog Trakcing Velocity (PVAT) parameters
        /// Calculation: R=SUM(Ci*V^Oi)  Ci=Vi-Scale*Ti
        /// </summary>
        /// <param name="PositionerName">Positioner Name, format 'GroupName.PositionerName'</param>
        /// <param name="GPIOName">GPIO Output Name, format 'GPIOName'</param>
        /// <param name="Offset">Offset</param>
        /// <param name="Scale">Scale</param>
        /// <param name="DeadBandThreshold">Dead band threshold</param>
        /// <param name="Order">Feedback order, 1 or 2</param>
        /// <param name="Velocity">Enabling velocity limit</param>
        /// <param name="Acceleration">Enabling acceleration limit</param>
        /// <param name="errstring">Output. Error string</param>
        /// <returns>Return 0 if successfull. Else return -1 and an error string is returned.</returns>
        public int PositionerAnalogTrackingVelocityParametersSet(string PositionerName, string GPIOName, double Offset, double Scale, double DeadBandThreshold, int Order, double Velocity, double Acceleration, out string errstring)
        {
            // Set commands have no out values other than errstring, so only errstring needs a
            // default.
            errstring = string.Empty;

            // Check error
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return (-1);
            }
 
            // The server side documents the response as R=SUM(Ci*V^Oi). This method only forwards
            // the parameters and does no calculation itself.
            string strFunction = "PositionerAnalogTrackingVelocityParametersSet";
            // Build API string
            string strAPI;
            // The argument order must match the controller's parameter order: positioner, GPIO,
            // offset, scale, dead band, order, velocity, acceleration.
            string strValue = PositionerName.Trim() + "," + GPIOName.Trim()
                            + "," + Offset.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                            + "," + Scale.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                            + "," + DeadBandThreshold.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                            + "," + Order.ToString(CultureInfo.InvariantCulture)
                            + "," + Velocity.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                            + "," + Acceleration.ToString(m_strPrecision, CultureInfo.InvariantCulture);

            strAPI = strFunction + "(" + strValue;

            // Close parameter list
            strAPI += ")";

            // Send message
            string strReceived = string.Empty;
            // The reply to a set command carries only the error code, and at least two fields are
            // still required below.
            int intRet = m_socket.DeviceQuery(strAPI, out strReceived);
            if (intRet == (int)SocketReturn.SOCKET_INSTANCE_OK)
            {
                if (strReceived.Length > 0)
                {
                    // Remove ending line feed.
                    strReceived = strReceived.Trim();

                    // Split
                    int value;
                    string[] substrings = strReceived.Split(new char[] { ',' });
                    // Same two-field minimum as the other set commands. A lone "0" reply is
                    // returned as error text "0" with -1.
                    if (substrings.Length >= 2)
                    {
                        // Get error code
                        if (int.TryParse(substrings[0], out value) == true)
                        {
                            // Error returned by XPS if value != 0
                            if (value != 0)
                            {
                                // Controller-side checks, such as Order outside 1 or 2, surface
                                // only as this numeric code. No range check is done in this
                                // method.
                                errstring = value.ToString();
                            }
                        }
                        else
                        {
                            errstring = strAPI + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = strReceived;
                    }

                }
                else
                {
                    // An empty reply means the parameters may or may not have been applied.
                    LogResponseError("Error_005", out errstring, strAPI, strReceived);
                }
            }
            else
                if (intRet == (int)SocketReturn.SOCKET_IS_MISSING)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else
                    if (intRet == (int)SocketReturn.FAILURE_AFTER_SENDING)
                    {
                        string strLink = m_socket.GetLastError();

                        errstring = m_resManager.GetString("Error_007");
                        if (strLink.Length > 0)
                            errstring = errstring + strLink;
                    }

            // Return
            if (string.IsNullOrEmpty(errstring))
            {
                return (0);
            }
            else
            {
                return (-1);
            }
        }

       
        /// <summary>
        /// Get Maximum jog velocity and acceleration for a given positioner
        /// </summary>
        /// <param name="PositionerName">Positioner Name, format 'GroupName.PositionerName'</param>
        /// <param name="MaximumVelocity">Returned Maximum joging velocity aloowed for this positioner</param>
        /// <param name="MaximumAcceleration">Returned Maximum joging acceleration aloowed for this positioner</param>
        /// <param name="errstring">Output: Error string</param>
        /// <returns>Return 0 if successfull. Else return -1 and an error string is returned.</returns>
        public int PositionerJogMaximumVelocityAndAccelerationGet(string PositionerName, out double MaximumVelocity, out double MaximumAcceleration, out string errstring)
        {
            // Both outputs start at double.MinValue and keep it on every failure path.
            errstring = string.Empty;
            MaximumVelocity = double.MinValue;
            MaximumAcceleration = double.MinValue;

            // Check error
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return (-1);
            }

            // These are the jog limits. They are distinct from the values read by
            // PositionerMaximumVelocityAndAccelerationGet, which sends a different command.
            string strFunction = "PositionerJogMaximumVelocityAndAccelerationGet";
            // Build API string
            string strAPI;
            // Two "double*" markers ask for two returned values, so three reply fields are
            // expected.
            string strValue = PositionerName.Trim()
                            + ",double*,double*";

            strAPI = strFunction + "(" + strValue;

            // Close parameter list
            strAPI += ")";

            // Send message
            string strReceived = string.Empty;
            int intRet = m_socket.DeviceQuery(strAPI, out strReceived);
            if (intRet == (int)SocketReturn.SOCKET_INSTANCE_OK)
            {
                if (strReceived.Length > 0)
                {
                    // Remove ending line feed.
                    strReceived = strReceived.Trim();

                    // Split
                    int value;
                    string[] substrings = strReceived.Split(new char[] { ',' });
                    // Three fields: error code, maximum velocity, maximum acceleration. Example:
                    // "0,20,80" gives MaximumVelocity 20 and MaximumAcceleration 80.
                    if (substrings.Length >= 3)
                    {
                        // Get error code
                        if (int.TryParse(substrings[0], out value) == true)
                        {
                            // Error returned by XPS if value != 0
                            if (value != 0)
                            {
                                // With a nonzero code both outputs remain double.MinValue.
                                errstring = value.ToString();
                            }
                            else
                            {
                                // Get values if no error
                                // Prameter 1: MaximumVelocity
                                double value1;
                                // Velocity and acceleration are parsed independently. If only the
                                // second fails, MaximumVelocity is still set and the method still
                                // returns -1.
                                if (double.TryParse(substrings[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value1) == true)
                                {
                                    MaximumVelocity = value1;
                                }
                                else
                                {
                                    errstring = strAPI + "() has failed: An Error has occurred during " + substrings[1].Trim() + " converstion to double type";
                                }
                                
                                // Prameter 2: MaximumAcceleration
                                double value2;
                                if (double.TryParse(substrings[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value2) == true)
                                {
                                    MaximumAcceleration = value2;
                                }
                                else
                                {
                                    errstring = strAPI + "() has failed: An Error has occurred during " + substrings[2].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // A non-integer first field means the reply is not in the expected
                            // code-first form.
                            errstring = strAPI + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A two-field reply such as "0,20" falls here even though its code is 0.
                        errstring = strReceived;
                    }

                }
                else
                {
                    LogResponseError("Error_005", out errstring, strAPI, strReceived);
                }
            }
            else
                if (intRet == (int)SocketReturn.SOCKET_IS_MISSING)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else
                    if (intRet == (int)SocketReturn.FAILURE_AFTER_SENDING)
                    {
                        string strLink = m_socket.GetLastError();

                        errstring = m_resManager.GetString("Error_007");
                        if (strLink.Length > 0)
                            errstring = errstring + strLink;
                    }

            // Return
            if (string.IsNullOrEmpty(errstring))
            {
                return (0);
            }
            else
            {
                return (-1);
            }

        }


        /// <summary>
        /// Get Positioner maximum velocity and acceleration for a given positioner.
        /// </summary>
        /// <remarks>These are the current values which are different from the limit values got by PositionerHardwareLimitsGet</remarks>
        /// <param name="PositionerName">Positioner Name, format 'GroupName.PositionerName'</param>
        /// <param name="MaximumVelocity">Returned Maximum positioner velocity</param>
        /// <param name="MaximumAcceleration">Returned Maximum positioner acceleration</param>
        /// <param name="errstring">Output: Error string</param>
        /// <returns>Return 0 if successfull. Else return -1 and an error string is returned.</returns>
        public int PositionerMaximumVelocityAndAccelerationGet(string PositionerName, out double MaximumVelocity, out double MaximumAcceleration, out string errstring)
        {
            // These are current values, distinct from the hardware limits. The same sentinel rules
            // apply as in the jog variant.
            errstring = string.Empty;
            MaximumVelocity = double.MinValue;
            MaximumAcceleration = double.MinValue;

            // Check error
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return (-1);
            }

            // Same argument pattern and reply shape as
            // PositionerJogMaximumVelocityAndAccelerationGet. Only the command name differs.
            string strFunction = "PositionerMaximumVelocityAndAccelerationGet";
            // Build API string
            string strAPI;
            string strValue = PositionerName.Trim()
                            + ",double*,double*";

            strAPI = strFunction + "(" + strValue;

            // Close parameter list
            strAPI += ")";

            // Send message
            string strReceived = string.Empty;
            int intRet = m_socket.DeviceQuery(strAPI, out strReceived);
            if (intRet == (int)SocketReturn.SOCKET_INSTANCE_OK)
            {
                if (strReceived.Length > 0)
                {
                    // Remove ending line feed.
                    strReceived = strReceived.Trim();

                    // Split
                    int value;
                    string[] substrings = strReceived.Split(new char[] { ',' });
                    // Three fields: error code, velocity, acceleration.
                    if (substrings.Length >= 3)
                    {
                        // Get error code
                        if (int.TryParse(substrings[0], out value) == true)
                        {
                            // Error returned by XPS if value != 0
                            if (value != 0)
                            {
                                errstring = value.ToString();
                            }
                            else
                            {
                                // Get values if no error
                                // Prameter 1: MaximumVelocity
                                double value1;
                                if (double.TryParse(substrings[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value1) == true)
                                {
                                    MaximumVelocity = value1;
                                }
                                else
                                {
                                    // If both values fail to parse, only the acceleration message
                                    // remains, because it is assigned last.
                                    errstring = strAPI + "() has failed: An Error has occurred during " + substrings[1].Trim() + " converstion to double type";
                                }
                                
                                // Prameter 2: MaximumAcceleration
                                double value2;
                                if (double.TryParse(substrings[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value2) == true)
                                {
                                    MaximumAcceleration = value2;
                                }
                                else
                                {
                                    errstring = strAPI + "() has failed: An Error has occurred during " + substrings[2].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            errstring = strAPI + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = strReceived;
                    }

                }
                else
                {
                    LogResponseError("Error_005", out errstring, strAPI, strReceived);
                }
            }
            else
                if (intRet == (int)SocketReturn.SOCKET_IS_MISSING)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else
                    if (intRet == (int)SocketReturn.FAILURE_AFTER_SENDING)
                    {
                        string strLink = m_socket.GetLastError();

                        errstring = m_resManager.GetString("Error_007");
                        if (strLink.Length > 0)
                            errstring = errstring + strLink;
                    }

            // Return
            if (string.IsNullOrEmpty(errstring))
            {
                return (0);
            }
            else
            {
                return (-1);
            }

        }

        /// <summary>
        /// Get Positioner software travel limits
        /// </summary>
        /// <param name="PositionerName">Positioner Name, format 'GroupName.PositionerName'</param>
        /// <param name="UserMinimumTarget">Output. User mimimum position limit</param>
        /// <param name="UserMaximumTarget">Output. User maximum position limit</param>
        /// <param name="errstring">Output: Error string</param>
        /// <returns>Return 0 if successfull. Else return -1 and an error string is returned.</returns>
        public int PositionerUserTravelLimitsGet(string PositionerName, out double UserMinimumTarget, out double UserMaximumTarget, out string errstring)
        {
            // Both limits start at double.MinValue. Because both sentinels are equal, a failed
            // call looks like a zero-width range at MinValue.
            errstring = string.Empty;
            UserMinimumTarget = double.MinValue;
            UserMaximumTarget = double.MinValue;

            // Check error
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return (-1);
            }

            // The user travel limits read back here are the values set through
            // PositionerUserTravelLimitsSet.
            string strFunction = "PositionerUserTravelLimitsGet";
            // Build API string
            string strAPI;
            string strValue = PositionerName.Trim()
                            + ",double*,double*";

            strAPI = strFunction + "(" + strValue;

            // Close parameter list
            strAPI += ")";

            // Send message
            string strReceived = string.Empty;
            int intRet = m_socket.DeviceQuery(strAPI, out strReceived);
            if (intRet == (int)SocketReturn.SOCKET_INSTANCE_OK)
            {
                if (strReceived.Length > 0)
                {
                    // Remove ending line feed.
                    strReceived = strReceived.Trim();

                    // Split
                    int value;
                    string[] substrings = strReceived.Split(new char[] { ',' });
                    // Three fields: error code, minimum target, maximum target. Example:
                    // "0,-12.5,12.5" gives minimum -12.5 and maximum 12.5.
                    if (substrings.Length >= 3)
                    {
                        // Get error code
                        if (int.TryParse(substrings[0], out value) == true)
                        {
                            // Error returned by XPS if value != 0
                            if (value != 0)
                            {
                                errstring = value.ToString();
                            }
                            else
                            {
                                // Get values if no error
                                // Prameter 1: UserMinimumTarget
                                double value1;
                                if (double.TryParse(substrings[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value1) == true)
                                {
                                    // Minimum and maximum are taken in reply order. No check is
                                    // made here that minimum is at most maximum.
                                    UserMinimumTarget = value1;
                                }
                                else
                                {
                                    errstring = strAPI + "() has failed: An Error has occurred during " + substrings[1].Trim() + " converstion to double type";
                                }
                                
                                // Prameter 2: UserMaximumTarget
                                double value2;
                                if (double.TryParse(substrings[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value2) == true)
                                {
                                    UserMaximumTarget = value2;
                                }
                                else
                                {
                                    errstring = strAPI + "() has failed: An Error has occurred during " + substrings[2].Trim() + " converstion to double type";
                                }
                                
                            }
                        }
                        else
                        {
                            errstring = strAPI + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = strReceived;
                    }

                }
                else
                {
                    LogResponseError("Error_005", out errstring, strAPI, strReceived);
                }
            }
            else
                if (intRet == (int)SocketReturn.SOCKET_IS_MISSING)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else
                    if (intRet == (int)SocketReturn.FAILURE_AFTER_SENDING)
                    {
                        string strLink = m_socket.GetLastError();

                        errstring = m_resManager.GetString("Error_007");
                        if (strLink.Length > 0)
                            errstring = errstring + strLink;
                    }

            // Return
            if (string.IsNullOrEmpty(errstring))
            {
                return (0);
            }
            else
            {
                return (-1);
            }

        }

        /// <summary>
        /// Set Positioner software travel limits
        /// </summary>
        /// <param name="PositionerName">Positioner Name, format 'GroupName.PositionerName'</param>
        /// <param name="UserMinimumTarget">User mimimum position limit</param>
        /// <param name="UserMaximumTarget">User maximum position limit</param>
        /// <param name="errstring">Output: Error string</param>
        /// <returns>Return 0 if successfull. Else return -1 and an error string is returned.</returns>
        public int PositionerUserTravelLimitsSet(string PositionerName, double UserMinimumTarget, double UserMaximumTarget, out string errstring)
        {
            // Only errstring needs defaulting because the limits are inputs.
            errstring = string.Empty;

            // Check error
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return (-1);
            }

            string strFunction = "PositionerUserTravelLimitsSet";
            // Build API string
            string strAPI;
            // Minimum is sent before maximum. Swapping the two arguments changes their meaning on
            // the controller, and this method does not reorder them. Example: -10 and 10 become
            // ",-10,...,10" after formatting with m_strPrecision.
            string strValue = PositionerName.Trim()
                            + "," + UserMinimumTarget.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                            + "," + UserMaximumTarget.ToString(m_strPrecision, CultureInfo.InvariantCulture);

            strAPI = strFunction + "(" + strValue;

            // Close parameter list
            strAPI += ")";

            // Send message
            string strReceived = string.Empty;
            int intRet = m_socket.DeviceQuery(strAPI, out strReceived);
            if (intRet == (int)SocketReturn.SOCKET_INSTANCE_OK)
            {
                if (strReceived.Length > 0)
                {
                    // Remove ending line feed.
                    strReceived = strReceived.Trim();

                    // Split
                    int value;
                    string[] substrings = strReceived.Split(new char[] { ',' });
                    // The reply to a set command needs at least two fields. Anything shorter is
                    // returned as raw error text.
                    if (substrings.Length >= 2)
                    {
                        // Get error code
                        if (int.TryParse(substrings[0], out value) == true)
                        {
                            // Error returned by XPS if value != 0
                            if (value != 0)
                            {
                                // Limits rejected by the controller, for example minimum greater
                                // than maximum, come back only as this numeric code.
                                errstring = value.ToString();
                            }
                        }
                        else
                        {
                            errstring = strAPI + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = strReceived;
                    }

                }
                else
                {
                    LogResponseError("Error_005", out errstring, strAPI, strReceived);
                }
            }
            else
                if (intRet == (int)SocketReturn.SOCKET_IS_MISSING)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else
                    if (intRet == (int)SocketReturn.FAILURE_AFTER_SENDING)
                    {
                        string strLink = m_socket.GetLastError();

                        errstring = m_resManager.GetString("Error_007");
                        if (strLink.Length > 0)
                            errstring = errstring + strLink;
                    }

            // Return
            if (string.IsNullOrEmpty(errstring))
            {
                return (0);
            }
            else
            {
                return (-1);
            }

        }

        /// <summary>
        /// Returns the number of encoder periods corresponding to the closest value of the desired displacement. The number of encoder periods represents a number of motor pulses in terms of encoder position.
        /// </summary>
        /// <param name="PositionerName">Positioner Name, format 'GroupName.PositionerName'
        /// If this method aims a group, it returns the AdjustedDisplacement of first positioner in this group.</param>
        /// <param name="DesiredDisplacement">Desired displacement in user units</param>
        /// <param name="AdjustedDisplacement">Returned value of adjusted displacement based on the desired displacement in user units</param>
        /// <param name="errstring">Output: Error string</param>
        /// <returns>Return 0 if successfull. Else return -1 and an error string is returned.</returns>
        public int PositionerSGammaExactVelocityAjustedDisplacementGet(string PositionerName, double DesiredDisplacement, out double AdjustedDisplacement, out string errstring)
        {
            // AdjustedDisplacement stays double.MinValue on every failure path.
            errstring = string.Empty;
            AdjustedDisplacement = double.MinValue;

            // Check error
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return (-1);
            }

            // The command name is spelled "Ajusted" and must stay that way to match the
            // controller's command, independent of the method name.
            string strFunction = "PositionerSGammaExactVelocityAjustedDisplacementGet";
            // Build API string
            string strAPI;
            // The input displacement comes before the single "double*" marker, so the reply holds
            // the error code followed by one value.
            string strValue = PositionerName.Trim()
                            + "," + DesiredDisplacement.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                            + ",double*";

            strAPI = strFunction + "(" + strValue;

            // Close parameter list
            strAPI += ")";

            // Send message
            string strReceived = string.Empty;
            int intRet = m_socket.DeviceQuery(strAPI, out strReceived);
            if (intRet == (int)SocketReturn.SOCKET_INSTANCE_OK)
            {
                if (strReceived.Length > 0)
                {
                    // Remove ending line feed.
                    strReceived = strReceived.Trim();

                    // Split
                    int value;
                    string[] substrings = strReceived.Split(new char[] { ',' });
                    // Two fields are enough here, because this get returns one value after the
                    // error code. Example: "0,10.002" gives AdjustedDisplacement 10.002.
                    if (substrings.Length >= 2)
                    {
                        // Get error code
                        if (int.TryParse(substrings[0], out value) == true)
                        {
                            // Error returned by XPS if value != 0
                            if (value != 0)
                            {
                                // A nonzero code leaves AdjustedDisplacement at its sentinel.
                                errstring = value.ToString();
                            }
                            else
                            {
                                // Get values if no error
                                // Prameter 1: AdjustedDisplacement
                                double value1;
                                // When a group name is passed, the value returned belongs to the
                                // group's first positioner.
                                if (double.TryParse(substrings[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value1) == true)
                                {
                                    AdjustedDisplacement = value1;
                                }
                                else
                                {
                                    errstring = strAPI + "() has failed: An Error has occurred during " + substrings[1].Trim() + " converstion to double type";
                                }
                                
                            }
                        }
                        else
                        {
                            errstring = strAPI + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = strReceived;
                    }

                }
                else
                {
                    LogResponseError("Error_005", out errstring, strAPI, strReceived);
                }
            }
            else
                if (intRet == (int)SocketReturn.SOCKET_IS_MISSING)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else
                    if (intRet == (int)SocketReturn.FAILURE_AFTER_SENDING)
                    {
                        string strLink = m_socket.GetLastError();

                        errstring = m_resManager.GetString("Error_007");
                        if (strLink.Length > 0)
                            errstring = errstring + strLink;
                    }

            // Return
            if (string.IsNullOrEmpty(errstring))
            {
                return (0);
            }
            else
            {
                return (-1);
            }

        }

        /// <summary>
        /// result of the last move in S-Gamma profile mode. i.e time and distance to accelerate, time and distance at constant speed, time and distance to decelerate, total time and executed displacement
        /// </summary>
        /// <param name="PositionerName">Positioner Name, format 'GroupName.PositionerName'
        /// If this method aims a group, it returns the final results of the LAST positioner in this group to end motion.
        /// </param>
        /// <param name="TimeToAccelerate">Output. Time to accelerate or to decelerate in second</param>
        /// <param name="RealAcceleration">Output. Real acceleration or deceleration in user units / second^2</param>
        /// <param name="DistanceToAccelerate">Output. Displacement to accelerate or to decelerate in user units</param>
        /// <param name="TimeAtConstantSpeed">Output. Time at constant speed in second</param>
        /// <param name="RealVelocity">Output. Real velocity in user units / second</param>
        /// <param name="DistanceAtConstantSpeed">Output. Displacement at constant speed in user units</param>
        /// <param name="TotalTimeToMove">Output. Total time to move in second</param>
        /// <param name="DistanceToDecelerate">Output. Displacement to decelerate in user units</param>
        /// <param name="ExecutedDisplacement">Output. Displacement executed by last move in user unit. This parameter could be different to the distance between departure and destination as a result of filtering effects.</param>
        /// <param name="errstring">Output: Error string</param>
        /// <returns>Return 0 if successfull. Else return -1 and an error string is returned.</returns>
        public int PositionerSGammaMoveResultGet(string PositionerName, out double TimeToAccelerate, out double RealAcceleration, out double DistanceToAccelerate,
            out double TimeAtConstantSpeed, out double RealVelocity, out double DistanceAtConstantSpeed,
            out double TotalTimeToMove, out double DistanceToDecelerate, out double ExecutedDisplacement, out string errstring)
        {
            // All nine outputs start at double.MinValue and keep it for any field not parsed.
            errstring = string.Empty;
            TimeToAccelerate = double.MinValue;
            RealAcceleration = double.MinValue;
            DistanceToAccelerate = double.MinValue;
            TimeAtConstantSpeed = double.MinValue;
            RealVelocity = double.MinValue;
            DistanceAtConstantSpeed = double.MinValue;
            TotalTimeToMove = double.MinValue;
            DistanceToDecelerate = double.MinValue;
            ExecutedDisplacement = double.MinValue;

            // Check error
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return (-1);
            }

            // This reads the result of the last S-Gamma move. It sends no motion command.
            string strFunction = "PositionerSGammaMoveResultGet";
            // Build API string
            string strAPI;
            // Nine "double*" markers, one per out value, in the same order as the method's out
            // parameters. The controller fills them in that order.
            string strValue = PositionerName.Trim()
                            + ",double*,double*,double*,double*,double*,double*,double*,double*,double*";

            strAPI = strFunction + "(" + strValue;

            // Close parameter list
            strAPI += ")";

            // Send message
            string strReceived = string.Empty;
            int intRet = m_socket.DeviceQuery(strAPI, out strReceived);
            if (intRet == (int)SocketReturn.SOCKET_INSTANCE_OK)
            {
                if (strReceived.Length > 0)
                {
                    // Remove ending line feed.
                    strReceived = strReceived.Trim();

                    // Split
                    int value;
                    string[] substrings = strReceived.Split(new char[] { ',' });
                    // Ten fields are the error code plus nine values. Each index below maps to one
                    // out parameter, so the marker count, this minimum and the indexes must change
                    // together.
                    if (substrings.Length >= 10)
                    {
                        // Get error code
                        if (int.TryParse(substrings[0], out value) == true)
                        {
                            // Error returned by XPS if value != 0
                            if (value != 0)
                            {
                                // With a nonzero code none of the nine results are set.
                                errstring = value.ToString();
                            }
                            else
                            {
                                // Get values if no error
                                // Prameter 1: TimeToAccelerate
                                double value1;
                                if (double.TryParse(substrings[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value1) == true)
                                {
                                    TimeToAccelerate = value1;
                                }
                                else
                                {
                                    // Like the other getters, a bad field does not stop parsing of
                                    // later fields. errstring holds the message of the last
                                    // failing one.
                                    errstring = strAPI + "() has failed: An Error has occurred during " + substrings[1].Trim() + " converstion to double type";
                                }
                                
                                // Prameter 2: RealAcceleration
                                double value2;
                                if (double.TryParse(substrings[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value2) == true)
                                {
                                    RealAcceleration = value2;
                                }
                                else
                                {
                                    errstring = strAPI + "() has failed: An Error has occurred during " + substrings[2].Trim() + " converstion to double type";
                                }
                                
                                // Prameter 3: DistanceToAccelerate
                                double value3;
                                if (double.TryParse(substrings[3].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value3) == true)
                                {
                                    DistanceToAccelerate = value3;
                                }
                                else
                                {
                                    errstring = strAPI + "() has failed: An Error has occurred during " + substrings[3].Trim() + " converstion to double type";
                                }
                                
                                // Prameter 4: TimeAtConstantSpeed
                                double value4;
                                if (double.TryParse(substrings[4].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value4) == true)
                                {
                                    TimeAtConstantSpeed = value4;
                                }
                                else
                                {
                                    errstring = strAPI + "() has failed: An Error has occurred during " + substrings[4].Trim() + " converstion to double type";
                                }

                                // Prameter 5: RealVelocity
                                double value5;
                                if (double.TryParse(substrings[5].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value5) == true)
                                {
                                    RealVelocity = value5;
                                }
                                else
                                {
                                    errstring = strAPI + "() has failed: An Error has occurred during " + substrings[5].Trim() + " converstion to double type";
                                }
                                
                                // Prameter 6: DistanceAtConstantSpeed
                                double value6;
                                if (double.TryParse(substrings[6].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value6) == true)
                                {
                                    DistanceAtConstantSpeed = value6;
                                }
                                else
                                {
                                    errstring = strAPI + "() has failed: An Error has occurred during " + substrings[6].Trim() + " converstion to double type";
                                }
                                
                                // Prameter 7: TotalTimeToMove
                                double value7;
                                if (double.TryParse(substrings[7].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value7) == true)
                                {
                                    TotalTimeToMove = value7;
                                }
                                else
                                {
                                    errstring = strAPI + "() has failed: An Error has occurred during " + substrings[7].Trim() + " converstion to double type";
                                }
                                
                                // Prameter 8: DistanceToDecelerate
                                double value8;
                                // Field 8 is the deceleration distance. There is no separate
                                // deceleration time field, because TimeToAccelerate covers both
                                // phases, as its parameter text says.
                                if (double.TryParse(substrings[8].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value8) == true)
                                {
                                    DistanceToDecelerate = value8;
                                }
                                else
                                {
                                    errstring = strAPI + "() has failed: An Error has occurred during " + substrings[8].Trim() + " converstion to double type";
                                }
                                
                                // Prameter 9: ExecutedDisplacement
                                double value9;
                                // ExecutedDisplacement is the last field and can differ from the
                                // commanded distance.
                                if (double.TryParse(substrings[9].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value9) == true)
                                {
                                    ExecutedDisplacement = value9;
                                }
                                else
                                {
                                    errstring = strAPI + "() has failed: An Error has occurred during " + substrings[9].Trim() + " converstion to double type";
                                }
                                
                            }
                        }
                        else
                        {
                            errstring = strAPI + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A short reply leaves all nine results at double.MinValue.
                        errstring = strReceived;
                    }

                }
                else
                {
                    LogResponseError("Error_005", out errstring, strAPI, strReceived);
                }
            }
            else
                if (intRet == (int)SocketReturn.SOCKET_IS_MISSING)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else
                    if (intRet == (int)SocketReturn.FAILURE_AFTER_SENDING)
                    {
                        string strLink = m_socket.GetLastError();

                        errstring = m_resManager.GetString("Error_007");
                        if (strLink.Length > 0)
                            errstring = errstring + strLink;
                    }

            // Return
            if (string.IsNullOrEmpty(errstring))
            {
                return (0);
            }
            else
            {
                return (-1);
            }

        }

        /// <summary>
        /// The s gamma profile mode (trapezoidal velocity profile mode) gets 4 specific parameters to tune it: maximum velocity and acceleration are the same as other modes; minimum time Tjerk and maximum time Tjerk are tuning parameters to smooth acceleration and deceleration.
        /// </summary>
        /// <param name="PositionerName">Positioner Name, format 'GroupName.PositionerName'
        /// If this method aims a group, it returns the SGamma parameters of first positioner in this group.</param>
        /// <param name="Velocity">Output. Velocity in user units / second</param>
        /// <param name="Acceleration">Output. Acceleration in  User units / second^2</param>
        /// <param name="MinimumTjerkTime">Output. Minimum value of Tjerk time in second</param>
        /// <param name="MaximumTjerkTime">Output. Maximum value of Tjerk time in second</param>
        /// <param name="errstring">Output: Error string</param>
        /// <returns>Return 0 if successfull. Else return -1 and an error string is returned.</returns>
        public int PositionerSGammaParametersGet(string PositionerName, out double Velocity, out double Acceleration, out double MinimumTjerkTime, out double MaximumTjerkTime, out string errstring)
        {
            // The four outputs start at double.MinValue and stay there on any failure.
            errstring = string.Empty;
            Velocity = double.MinValue;
            Acceleration = double.MinValue;
            MinimumTjerkTime = double.MinValue;
            MaximumTjerkTime = double.MinValue;

            // Check error
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return (-1);
            }

            string strFunction = "PositionerSGammaParametersGet";
            // Build API string
            string strAPI;
            // Four "double*" markers ask for velocity, acceleration, minimum and maximum Tjerk
            // time, in that order.
            string strValue = PositionerName.Trim()
                            + ",double*,double*,double*,double*";

            strAPI = strFunction + "(" + strValue;

            // Close parameter list
            strAPI += ")";

            // Send message
            string strReceived = string.Empty;
            int intRet = m_socket.DeviceQuery(strAPI, out strReceived);
            if (intRet == (int)SocketReturn.SOCKET_INSTANCE_OK)
            {
                if (strReceived.Length > 0)
                {
                    // Remove ending line feed.
                    strReceived = strReceived.Trim();

                    // Split
                    int value;
                    string[] substrings = strReceived.Split(new char[] { ',' });
                    // Five fields: error code and four values. Example: "0,20,80,0.005,0.05" gives
                    // Velocity 20, Acceleration 80, MinimumTjerkTime 0.005 and MaximumTjerkTime
                    // 0.05.
                    if (substrings.Length >= 5)
                    {
                        // Get error code
                        if (int.TryParse(substrings[0], out value) == true)
                        {
                            // Error returned by XPS if value != 0
                            if (value != 0)
                            {
                                // On a nonzero code all four values keep their sentinels.
                                errstring = value.ToString();
                            }
                            else
                            {
                                // Get values if no error
                                // Prameter 1: Velocity
                                double value1;
                                if (double.TryParse(substrings[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value1) == true)
                                {
                                    Velocity = value1;
                                }
                                else
                                {
                                    errstring = strAPI + "() has failed: An Error has occurred during " + substrings[1].Trim() + " converstion to double type";
                                }
                                
                                // Prameter 2: Acceleration
                                double value2;
                                if (double.TryParse(substrings[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value2) == true)
                                {
                                    Acceleration = value2;
                                }
                                else
                                {
                                    errstring = strAPI + "() has failed: An Error has occurred during " + substrings[2].Trim() + " converstion to double type";
                                }
                                
                                // Prameter 3: MinimumTjerkTime
                                double value3;
                                // Minimum Tjerk time is field 3 and maximum is field 4. Swapping
                                // the indexes would swap the two silently, since both are plain
                                // doubles.
                                if (double.TryParse(substrings[3].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value3) == true)
                                {
                                    MinimumTjerkTime = value3;
                                }
                                else
                                {
                                    errstring = strAPI + "() has failed: An Error has occurred during " + substrings[3].Trim() + " converstion to double type";
                                }
                                
                                // Prameter 4: MaximumTjerkTime
                                double value4;
                                if (double.TryParse(substrings[4].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value4) == true)
                                {
                                    MaximumTjerkTime = value4;
                                }
                                else
                                {
                                    errstring = strAPI + "() has failed: An Error has occurred during " + substrings[4].Trim() + " converstion to double type";
                                }
                                
                            }
                        }
                        else
                        {
                            errstring = strAPI + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = strReceived;
                    }

                }
                else
                {
                    LogResponseError("Error_005", out errstring, strAPI, strReceived);
                }
            }
            else
                if (intRet == (int)SocketReturn.SOCKET_IS_MISSING)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else
                    if (intRet == (int)SocketReturn.FAILURE_AFTER_SENDING)
                    {
                        string strLink = m_socket.GetLastError();

                        errstring = m_resManager.GetString("Error_007");
                        if (strLink.Length > 0)
                            errstring = errstring + strLink;
                    }

            // Return
            if (string.IsNullOrEmpty(errstring))
            {
                return (0);
            }
            else
            {
                return (-1);
            }

        }

        /// <summary>
        /// Set s gamma profile mode parameters . These parameters are maximum velocity, acceleration, minimum time and maximum time to smooth acceleration and deceleration.
        /// </summary>
        /// <param name="PositionerName">Positioner Name, format 'GroupName.PositionerName'
        /// If this method aims a group, the function cannot set SGamma parameters.</param>
        /// <param name="Velocity">Velocity in user units / second, not 0</param>
        /// <param name="Acceleration">Acceleration in  User units / second^2, not 0</param>
        /// <param name="MinimumTjerkTime">Minimum Tjerk time in second, not less than 0.001 second</param>
        /// <param name="MaximumTjerkTime">Maximum Tjerk time in second, greater than or equals to a half of MinimumTjerkTime.
        /// It could be 0 for 'trapezoidal velocity profile'</param>
        /// <param name="errstring">Output: Error string</param>
        /// <returns>Return 0 if successfull. Else return -1 and an error string is returned.</returns>
        public int PositionerSGammaParametersSet(string PositionerName, double Velocity, double Acceleration, double MinimumTjerkTime, double MaximumTjerkTime, out string errstring)
        {
            // Only errstring is defaulted because all tuning values are inputs.
            errstring = string.Empty;

            // Check error
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return (-1);
            }

            // Setting these parameters is rejected for a group name. That rejection comes back as
            // a nonzero code in the reply.
            string strFunction = "PositionerSGammaParametersSet";
            // Build API string
            string strAPI;
            // The order sent is velocity, acceleration, minimum Tjerk, maximum Tjerk. The
            // documented limits (nonzero velocity and acceleration, minimum Tjerk at least 0.001
            // s) are not checked here and are left to the controller.
            string strValue = PositionerName.Trim()
                            + "," + Velocity.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                            + "," + Acceleration.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                            + "," + MinimumTjerkTime.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                            + "," + MaximumTjerkTime.ToString(m_strPrecision, CultureInfo.InvariantCulture);

            strAPI = strFunction + "(" + strValue;

            // Close parameter list
            strAPI += ")";

            // Send message
            string strReceived = string.Empty;
            int intRet = m_socket.DeviceQuery(strAPI, out strReceived);
            if (intRet == (int)SocketReturn.SOCKET_INSTANCE_OK)
            {
                if (strReceived.Length > 0)
                {
                    // Remove ending line feed.
                    strReceived = strReceived.Trim();

                    // Split
                    int value;
                    string[] substrings = strReceived.Split(new char[] { ',' });
                    // A set reply needs two fields. Anything shorter is returned as raw error text
                    // with -1.
                    if (substrings.Length >= 2)
                    {
                        // Get error code
                        if (int.TryParse(substrings[0], out value) == true)
                        {
                            // Error returned by XPS if value != 0
                            if (value != 0)
                            {
                                // Parameter combinations the controller refuses surface only as
                                // this numeric code, and no value is changed by this method.
                                errstring = value.ToString();
                            }
                        }
                        else
                        {
                            errstring = strAPI + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = strReceived;
                    }

                }
                else
                {
                    LogResponseError("Error_005", out errstring, strAPI, strReceived);
                }
            }
            else
                if (intRet == (int)SocketReturn.SOCKET_IS_MISSING)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else
                    if (intRet == (int)SocketReturn.FAILURE_AFTER_SENDING)
                    {
                        string strLink = m_socket.GetLastError();

                        errstring = m_resManager.GetString("Error_007");
                        if (strLink.Length > 0)
                            errstring = errstring + strLink;
                    }

            // Return
            if (string.IsNullOrEmpty(errstring))
            {
                return (0);
            }
            else
            {
                return (-1);
            }

        }

        /// <summary>
        /// Set velocity and acceleration for S Gamma profile generator type.
        /// </summary>
        /// <param name="PositionerName">Positioner Name, format 'GroupName.PositionerName'
        /// If this method aims a group, Velocity and Acceleration are set to all positioners in the group..</param>
        /// <param name="Velocity">Velocity in user units / second, not 0</param>
        /// <param name="Acceleration">Acceleration in  User units / second^2, not 0</param>
        /// <param name="errstring">Output: Error string</param>
        /// <returns>Return 0 if successfull. Else return -1 and an error string is returned.</returns>
        public int PositionerSGammaVelocityAndAccelerationSet(string PositionerName, double Velocity, double Acceleration, out string errstring)
        {
            // Only errstring is defaulted because velocity and acceleration are inputs.
            errstring = string.Empty;

            // Check error
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return (-1);
            }

            // Unlike PositionerSGammaParametersSet, this command accepts a group name and applies
            // the values to every positioner in the group.
            string strFunction = "PositionerSGammaVelocityAndAccelerationSet";
            // Build API string
            string strAPI;
            // Only velocity and acceleration are sent. The Tjerk times are not part of this
            // command.
            string strValue = PositionerName.Trim()
                            + "," + Velocity.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                            + "," + Acceleration.ToString(m_strPrecision, CultureInfo.InvariantCulture);

            strAPI = strFunction + "(" + strValue;

            // Close parameter list
            strAPI += ")";

            // Send message
            string strReceived = string.Empty;
            int intRet = m_socket.DeviceQuery(strAPI, out strReceived);
            if (intRet == (int)SocketReturn.SOCKET_INSTANCE_OK)
            {
                if (strReceived.Length > 0)
                {
                    // Remove ending line feed.
                    strReceived = strReceived.Trim();

                    // Split
                    int value;
                    string[] substrings = strReceived.Split(new char[] { ',' });
                    // Same two-field minimum as the other set commands.
                    if (substrings.Length >= 2)
                    {
                        // Get error code
                        if (int.TryParse(substrings[0], out value) == true)
                        {
                            // Error returned by XPS if value != 0
                            if (value != 0)
                            {
                                // A zero velocity or acceleration is not rejected here. Any
                                // refusal arrives as this controller code.
                                errstring = value.ToString();
                            }
                        }
                        else
                        {
                            errstring = strAPI + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = strReceived;
                    }

                }
                else
                {
                    LogResponseError("Error_005", out errstring, strAPI, strReceived);
                }
            }
            else
                if (intRet == (int)SocketReturn.SOCKET_IS_MISSING)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else
                    if (intRet == (int)SocketReturn.FAILURE_AFTER_SENDING)
                    {
                        string strLink = m_socket.GetLastError();

                        errstring = m_resManager.GetString("Error_007");
                        if (strLink.Length > 0)
                            errstring = errstring + strLink;
                    }

            // Return
            if (string.IsNullOrEmpty(errstring))
            {
                return (0);
            }
            else
            {
                return (-1);
            }

        }
    }
}
