/*
 * Sends hexapod commands to the controller as text calls of the form Name(arg,arg,...) through
 * m_socket.DeviceQuery, then reads the comma-separated reply it returns. The first field of each
 * reply is an integer status, and the fields after it fill the output values in the same order as
 * the "double*" placeholders in the command. Every method follows one pattern: check that m_socket
 * is non-null, build the command, send it, then sort the outcome into errstring. A method returns
 * -1 exactly when errstring ends up non-empty, and 0 otherwise. The methods share only m_socket,
 * the m_resManager message lookup and the m_strPrecision number format, so they can be called in
 * any order.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.Resources;

namespace CommandInterfaceXPS
{
    public partial class XPS
    {
        /// <summary>
        /// Read Hexapod's current position 
        /// </summary>
        /// <param name="GroupName">GroupName</param>
        /// <param name="CurrentPosition">Current position</param>
        /// <param name="nbItems">Position size</param>
        /// <param name="errstring">Error Description Returned by the controller</param>
        /// <returns>Returns 0 if the function succeeded, -1 otherwise</returns>
        public int HexapodPositionCurrentGet(string GroupName, out double[] CurrentPosition, int nbItems, out string errstring)
        {
            // errstring starts empty and is the only thing the final check looks at, so every
            // failure branch below signals failure by putting text in it.
            errstring = string.Empty;
            // The caller chooses the array length through nbItems. A value of 0 gives an empty
            // array and a command that carries only the group name, and a negative value makes the
            // array allocation throw OverflowException.
            CurrentPosition = new double[nbItems];

            // Every slot is set to Double.MinValue before the query, so a slot that is never
            // parsed still holds that value when the method returns -1.
            for (int i = 0; i < nbItems; i++)
            {
                CurrentPosition[i] = Double.MinValue;
            }


            // This check runs before GroupName is touched, so a missing socket returns -1 with the
            // resource text even when GroupName is null.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string commandName = "HexapodPositionCurrentGet";
            // GroupName must be non-null, because Trim on null throws NullReferenceException.
            // Surrounding spaces are removed so they never reach the command text.
            string trimGroupName = GroupName.Trim();
            string strCommand = commandName + "(" + trimGroupName;
            string argument = string.Empty;
            // Adds one "double*" placeholder per requested value. For example, group "G1" with
            // nbItems 3 gives "HexapodPositionCurrentGet(G1,double*,double*,double*)". With an
            // empty group name, the first placeholder goes straight after the parenthesis without
            // a comma, giving "HexapodPositionCurrentGet(double*,double*,double*)".
            for (int i = 0; i < nbItems; i++)
            {

                argument = "double*";
                if ((i == 0) && string.IsNullOrEmpty(trimGroupName))
                {
                    strCommand += argument;
                }
                else
                {
                    strCommand = strCommand + "," + argument;
                }
            }
            strCommand += ")";

            string tempString = string.Empty;
            // DeviceQuery sends the command text and writes the raw reply into tempString. This
            // method handles the return codes 0, -1 and -2. Any other code leaves errstring empty,
            // so the method returns 0 with every slot still at Double.MinValue.
            int errCode = m_socket.DeviceQuery(strCommand, out tempString);
            if (errCode == 0)
            {
                // An empty reply is passed to LogResponseError with the "Error_005" key, the
                // command and the reply, and that call fills errstring through its out parameter.
                if (tempString.Length > 0)
                {
                    // The reply is trimmed before splitting, so a trailing newline or space does
                    // not stick to the last value or the status field. A reply made only of
                    // whitespace becomes a single empty field here.
                    tempString = tempString.Trim();
                    int error = 0;
                    string[] strVals = tempString.Split(new char[] { ',' });
                    // The reply needs the status field plus one field per requested value, so
                    // nbItems 6 needs at least 7 fields, and any extra fields are ignored. A
                    // shorter reply is copied whole into errstring.
                    if (strVals.Length >= nbItems + 1)
                    {
                        // The first field is the controller's integer status. If it does not parse
                        // as an integer, none of the value fields are read.
                        if (Int32.TryParse(strVals[0], out error))
                        {
                            // A non-zero status is returned as its decimal text, for example "-5",
                            // and all output slots keep Double.MinValue.
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                            else
                            {
                                // Each field is parsed into a temporary array and copied into the
                                // output only when the parse succeeds. A failed field therefore
                                // leaves its slot at Double.MinValue instead of TryParse's 0.
                                double[] checkPos = new double[nbItems];
                                for (int i = 0; i < nbItems; i++)
                                {
                                    // Parsing uses the invariant culture, so '.' is always the
                                    // decimal point whatever the thread culture. NumberStyles.Any
                                    // also accepts signs, exponents and surrounding whitespace.
                                    if (Double.TryParse(strVals[i + 1].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out checkPos[i]))
                                    {
                                        CurrentPosition[i] = checkPos[i];
                                    }
                                    else
                                    {
                                        // A failed field does not stop the loop, so later fields
                                        // are still parsed and errstring keeps the message for the
                                        // last bad field. For example, reply "0,1.5,abc,2.0" with
                                        // nbItems 3 gives [1.5, MinValue, 2.0] and returns -1.
                                        errstring = strCommand + "() has failed: An Error has occurred during " + strVals[i + 1].Trim() + " converstion to double type";
                                    }

                                }
                            }
                        }
                        else
                        {
                            // The message built here quotes the unparsed status field exactly as
                            // it was received.
                            errstring = strCommand + "() has failed: An Error has occurred during " + strVals[0] + " converstion to int type";
                        }
                    }
                    else
                        errstring = tempString;
                }
                else
                {
                    LogResponseError("Error_005", out errstring, strCommand, tempString);
                }
            }
            else if (errCode == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (errCode == -1)
            {
                // GetLastError is read from the same socket right after the failed query. Its text
                // is appended to the "Error_007" resource string only when it is not empty.
                string lastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lastError.Length > 0)
                    errstring = errstring + lastError;
            }
            // The return value comes only from errstring: any branch that wrote text into it gives
            // -1, and a status of 0 with every field parsed leaves it empty and gives 0.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Return current setpoint command
        /// </summary>
        /// <param name="GroupName">GroupName</param>
        /// <param name="SetPointPosition">Setpoint position</param>
        /// <param name="nbItems">Position size</param>
        /// <param name="errstring">Error Description Returned by the controller</param>
        /// <returns>Returns 0 if the function succeeded, -1 otherwise</returns>
        public int HexapodPositionSetpointGet(string GroupName, out double[] SetPointPosition, int nbItems, out string errstring)
        {
            // Follows the same steps as HexapodPositionCurrentGet but sends
            // HexapodPositionSetpointGet, so the rules on nbItems, the sentinel fill and partial
            // parsing are the same here.
            errstring = string.Empty;
            // The array length comes from nbItems, and a negative value throws before any socket
            // check.
            SetPointPosition = new double[nbItems];

            for (int i = 0; i < nbItems; i++)
            {
                // Double.MinValue marks every slot that no successful parse has written.
                SetPointPosition[i] = Double.MinValue;
            }


            // Returns the "Error_001" resource text when there is no socket. The -2 code from
            // DeviceQuery maps to the same text further down.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string commandName = "HexapodPositionSetpointGet";
            // GroupName must be non-null for Trim to succeed.
            string trimGroupName = GroupName.Trim();
            string strCommand = commandName + "(" + trimGroupName;
            string argument = string.Empty;
            // Adds nbItems placeholders separated by commas. If the trimmed group name is empty,
            // the first placeholder follows "(" directly, so no empty leading argument is sent.
            for (int i = 0; i < nbItems; i++)
            {

                argument = "double*";
                if ((i == 0) && string.IsNullOrEmpty(trimGroupName))
                {
                    strCommand += argument;
                }
                else
                {
                    strCommand = strCommand + "," + argument;
                }
            }
            strCommand += ")";
            string tempString = string.Empty;
            // The full reply text lands in tempString, and only return code 0 leads to it being
            // parsed.
            int errCode = m_socket.DeviceQuery(strCommand, out tempString);
            if (errCode == 0)
            {
                if (tempString.Length > 0)
                {
                    tempString = tempString.Trim();
                    int error = 0;
                    string[] strVals = tempString.Split(new char[] { ',' });
                    // Needs the status field plus nbItems value fields. For example, with nbItems
                    // 2, the reply "0,1.0" has only 2 fields and is put into errstring as it is.
                    if (strVals.Length >= nbItems + 1)
                    {
                        if (Int32.TryParse(strVals[0], out error))
                        {
                            // A non-zero controller status skips value parsing, so the output
                            // array stays filled with Double.MinValue.
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                            else
                            {
                                double[] checkPos = new double[nbItems];
                                for (int i = 0; i < nbItems; i++)
                                {
                                    // Each field is trimmed and parsed with the invariant culture,
                                    // and the value is copied into the output only when the parse
                                    // succeeds.
                                    if (Double.TryParse(strVals[i + 1].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out checkPos[i]))
                                    {
                                        SetPointPosition[i] = checkPos[i];
                                    }
                                    else
                                    {
                                        // Parsing continues after a bad field, so the output can
                                        // mix real setpoint values with Double.MinValue while the
                                        // method still returns -1.
                                        errstring = strCommand + "() has failed: An Error has occurred during " + strVals[i + 1].Trim() + " converstion to double type";
                                    }

                                }
                            }
                        }
                        else
                        {
                            errstring = strCommand + "() has failed: An Error has occurred during " + strVals[0] + " converstion to int type";
                        }
                    }
                    else
                        errstring = tempString;
                }
                else
                {
                    // An empty reply is handed to LogResponseError, which sets errstring through
                    // its out parameter.
                    LogResponseError("Error_005", out errstring, strCommand, tempString);
                }
            }
            else if (errCode == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (errCode == -1)
            {
                // The socket's last error text, when there is one, is appended to the "Error_007"
                // message.
                string lastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lastError.Length > 0)
                    errstring = errstring + lastError;
            }
            // Returns -1 whenever any branch left text in errstring.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Return current target position followed
        /// </summary>
        /// <param name="GroupName">GroupName</param>
        /// <param name="TargetPosition">Target position</param>
        /// <param name="nbItems">Position size</param>
        /// <param name="errstring">Error Description Returned by the controller</param>
        /// <returns>Returns 0 if the function succeeded, -1 otherwise</returns>
        public int HexapodPositionTargetGet(string GroupName, out double[] TargetPosition, int nbItems, out string errstring)
        {
            // Same request-and-parse scheme as the two position getters above, applied to
            // HexapodPositionTargetGet.
            errstring = string.Empty;
            // nbItems sets both the output length and the number of "double*" placeholders sent,
            // so it must match what the controller returns for the group.
            TargetPosition = new double[nbItems];

            for (int i = 0; i < nbItems; i++)
            {
                // Every slot starts at Double.MinValue so that unparsed entries are recognisable.
                TargetPosition[i] = Double.MinValue;
            }

            // Without a socket, no command is built or sent.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string commandName = "HexapodPositionTargetGet";
            // A null GroupName throws here, before any query is sent.
            string trimGroupName = GroupName.Trim();
            string strCommand = commandName + "(" + trimGroupName;
            string argument = string.Empty;
            // For example, group "G1" with nbItems 2 gives
            // "HexapodPositionTargetGet(G1,double*,double*)".
            for (int i = 0; i < nbItems; i++)
            {

                argument = "double*";
                if ((i == 0) && string.IsNullOrEmpty(trimGroupName))
                {
                    strCommand += argument;
                }
                else
                {
                    strCommand = strCommand + "," + argument;
                }
            }
            strCommand += ")";
            string tempString = string.Empty;
            // Return code 0 means a reply was received, -2 maps to the "Error_001" text, and -1
            // maps to "Error_007" plus the socket's last error.
            int errCode = m_socket.DeviceQuery(strCommand, out tempString);
            if (errCode == 0)
            {
                if (tempString.Length > 0)
                {
                    tempString = tempString.Trim();
                    int error = 0;
                    // Splitting on ',' alone works because the numbers come back in invariant
                    // format, where ',' never appears inside a value.
                    string[] strVals = tempString.Split(new char[] { ',' });
                    // At least nbItems + 1 fields are required, and a shorter reply becomes the
                    // error text as received.
                    if (strVals.Length >= nbItems + 1)
                    {
                        // If the status field is not an integer, the value fields are never read.
                        if (Int32.TryParse(strVals[0], out error))
                        {
                            // A non-zero status becomes errstring as plain digits, without any
                            // resource text added.
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                            else
                            {
                                // A temporary array holds each parse result so that a failed parse
                                // cannot overwrite the sentinel with 0.
                                double[] checkPos = new double[nbItems];
                                for (int i = 0; i < nbItems; i++)
                                {
                                    // Each field is trimmed again because the split keeps any
                                    // spaces written after commas.
                                    if (Double.TryParse(strVals[i + 1].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out checkPos[i]))
                                    {
                                        TargetPosition[i] = checkPos[i];
                                    }
                                    else
                                    {
                                        // errstring is overwritten on each bad field, so only the
                                        // last bad field is reported.
                                        errstring = strCommand + "() has failed: An Error has occurred during " + strVals[i + 1].Trim() + " converstion to double type";
                                    }

                                }
                            }
                        }
                        else
                        {
                            errstring = strCommand + "() has failed: An Error has occurred during " + strVals[0] + " converstion to int type";
                        }
                    }
                    else
                        errstring = tempString;
                }
                else
                {
                    // A successful query with a zero-length reply is reported through
                    // LogResponseError.
                    LogResponseError("Error_005", out errstring, strCommand, tempString);
                }
            }
            else if (errCode == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (errCode == -1)
            {
                // GetLastError is read only on the -1 path.
                string lastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lastError.Length > 0)
                    errstring = errstring + lastError;
            }
            // errstring decides the outcome: non-empty gives -1, empty gives 0.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Start a hexapod move with absolute displacement
        /// </summary>
        /// <param name="GroupName">GroupName</param>
        /// <param name="CoordinateSystem">CoordinateSystem ("Work" or "Tool")</param>
        /// <param name="X">X position</param>
        /// <param name="Y">Y position</param>
        /// <param name="Z">Z position</param>
        /// <param name="U">U position</param>
        /// <param name="V">V position</param>
        /// <param name="W">W position</param>
        /// <param name="errstring">Error Description Returned by the controller</param>
        /// <returns>Returns 0 if the function succeeded, -1 otherwise</returns>
        public int HexapodMoveAbsolute(string GroupName, string CoordinateSystem, double X, double Y, double Z, double U, double V, double W, out string errstring)
        {
            // Sends one command with six numeric values and reads back only the status field. No
            // output values are parsed.
            errstring = string.Empty;
            // The socket check comes first, so a null GroupName or CoordinateSystem does not throw
            // when there is no socket.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string commandName = "HexapodMoveAbsolute";
            // Each value is formatted with the m_strPrecision format and the invariant culture, so
            // the decimal separator is always '.' and cannot be mistaken for an argument
            // separator. GroupName and CoordinateSystem must both be non-null for Trim to succeed.
            string arguments = GroupName.Trim() + "," + CoordinateSystem.Trim() + "," +
                X.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture) + "," +
                Y.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture) + "," +
                Z.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture) + "," +
                U.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture) + "," +
                V.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture) + "," +
                W.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture);
            // The finished text has the form HexapodMoveAbsolute(group,system,X,Y,Z,U,V,W).
            string strCommand = commandName + "(" + arguments;
            strCommand += ")";
            string tempString = string.Empty;
            // The query waits for a reply, and only the reply's status decides success.
            int errCode = m_socket.DeviceQuery(strCommand, out tempString);
            if (errCode == 0)
            {
                if (tempString.Length > 0)
                {
                    tempString = tempString.Trim();
                    int error = 0;
                    string[] strVals = tempString.Split(new char[] { ',' });
                    // The reply must carry at least two comma-separated fields. A single-field
                    // reply is copied into errstring and gives -1.
                    if (strVals.Length >= 2)
                    {
                        // Only the first field is read, and any other fields are ignored.
                        if (Int32.TryParse(strVals[0], out error))
                        {
                            // A non-zero status is reported as its decimal text.
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            // This path runs when the first field of a two-field-or-longer reply
                            // is not an integer.
                            errstring = strCommand + "() has failed: An Error has occurred during " + strVals[0] + " converstion to int type";
                        }
                    }
                    else
                        errstring = tempString;
                }
                else
                {
                    // An empty reply is handed to LogResponseError with the "Error_005" key.
                    LogResponseError("Error_005", out errstring, strCommand, tempString);
                }
            }
            else if (errCode == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (errCode == -1)
            {
                // For the -1 code, the socket's own error text is appended when it has one.
                string lastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lastError.Length > 0)
                    errstring = errstring + lastError;
            }
            // Success requires a reply with a zero status field and no other error text.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Start a hexapod move with relative displacement
        /// </summary>
        /// <param name="GroupName">GroupName</param>
        /// <param name="CoordinateSystem">CoordinateSystem ("Work" or "Tool")</param>
        /// <param name="dX">X displacement of hexapod</param>
        /// <param name="dY">Y displacement of hexapod</param>
        /// <param name="dZ">Z displacement of hexapod</param>
        /// <param name="dU">U displacement of hexapod</param>
        /// <param name="dV">V displacement of hexapod</param>
        /// <param name="dW">W displacement of hexapod</param>
        /// <param name="errstring">Error Description Returned by the controller</param>
        /// <returns>Returns 0 if the function succeeded, -1 otherwise</returns>
        public int HexapodMoveIncremental(string GroupName, string CoordinateSystem, double dX, double dY, double dZ, double dU, double dV, double dW, out string errstring)
        {
            // Same send-and-check-status flow as HexapodMoveAbsolute, with the six values sent as
            // displacements.
            errstring = string.Empty;
            // A null socket returns -1 before any argument is formatted.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string commandName = "HexapodMoveIncremental";
            // The displacements are formatted with the m_strPrecision format and the invariant
            // culture. A negative value simply carries a leading '-', for example "-0.5" with a
            // suitable format.
            string arguments = GroupName.Trim() + "," + CoordinateSystem.Trim() + "," +
                dX.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture) + "," +
                dY.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture) + "," +
                dZ.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture) + "," +
                dU.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture) + "," +
                dV.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture) + "," +
                dW.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture);
            // The command sent is HexapodMoveIncremental(group,system,dX,dY,dZ,dU,dV,dW).
            string strCommand = commandName + "(" + arguments;
            strCommand += ")";
            string tempString = string.Empty;
            // Whatever the controller answers ends up in tempString and is checked below.
            int errCode = m_socket.DeviceQuery(strCommand, out tempString);
            if (errCode == 0)
            {
                if (tempString.Length > 0)
                {
                    tempString = tempString.Trim();
                    int error = 0;
                    string[] strVals = tempString.Split(new char[] { ',' });
                    // Two fields are the minimum, and only the first field is used.
                    if (strVals.Length >= 2)
                    {
                        // The status field is parsed as an Int32, and text that is not an integer
                        // goes to the conversion message.
                        if (Int32.TryParse(strVals[0], out error))
                        {
                            if (error != 0)
                            {
                                // A non-zero status is passed back as text.
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            // The message quotes the command and the field that could not be
                            // converted.
                            errstring = strCommand + "() has failed: An Error has occurred during " + strVals[0] + " converstion to int type";
                        }
                    }
                    else
                        errstring = tempString;
                }
                else
                {
                    // An empty reply is sent to LogResponseError together with the command.
                    LogResponseError("Error_005", out errstring, strCommand, tempString);
                }
            }
            else if (errCode == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (errCode == -1)
            {
                // Any text from GetLastError is added after the "Error_007" resource message.
                string lastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lastError.Length > 0)
                    errstring = errstring + lastError;
            }
            // The return code follows errstring alone.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Transform coordinates from one system to an other
        /// </summary>
        /// <param name="GroupName">GroupName</param>
        /// <param name="CoordinateSystemIn">Input coordinate system</param>
        /// <param name="CoordinateSystemOut">Output coordinate system</param>
        /// <param name="Xin">Input X</param>
        /// <param name="Yin">Input Y</param>
        /// <param name="Zin">Input Z</param>
        /// <param name="Uin">Input U</param>
        /// <param name="Vin">Input V</param>
        /// <param name="Win">Input W</param>
        /// <param name="Xout">Output X</param>
        /// <param name="Yout">Output Y</param>
        /// <param name="Zout">Output Z</param>
        /// <param name="Uout">Output U</param>
        /// <param name="Vout">Output V</param>
        /// <param name="Wout">Output W</param>
        /// <param name="errstring">Error Description Returned by the controller</param>
        /// <returns>Returns 0 if the function succeeded, -1 otherwise</returns>
        public int HexapodCoordinatesGet(string GroupName, string CoordinateSystemIn, string CoordinateSystemOut, double Xin, double Yin, double Zin, double Uin, double Vin, double Win, out double Xout, out double Yout, out double Zout, out double Uout, out double Vout, out double Wout, out string errstring)
        {
            // All six outputs start at Double.MinValue, so on failure every value that was not
            // parsed keeps that marker.
            errstring = string.Empty;
            Xout = Double.MinValue;
            Yout = Double.MinValue;
            Zout = Double.MinValue;
            Uout = Double.MinValue;
            Vout = Double.MinValue;
            Wout = Double.MinValue;
            // Without a socket, the outputs stay at Double.MinValue and the method returns -1.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string commandName = "HexapodCoordinatesGet";
            // Sends the group, both coordinate system names and the six input values, followed by
            // six "double*" placeholders for the converted values. All three strings must be
            // non-null.
            string arguments = GroupName.Trim() + "," + CoordinateSystemIn.Trim() + "," + CoordinateSystemOut.Trim() + "," +
                Xin.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture) + "," +
                Yin.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture) + "," +
                Zin.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture) + "," +
                Uin.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture) + "," +
                Vin.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture) + "," +
                Win.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture) +
                ",double*,double*,double*,double*,double*,double*";
            // The command has the form
            // HexapodCoordinatesGet(group,in,out,X,Y,Z,U,V,W,double*,double*,double*,double*,double*,double*).
            string strCommand = commandName + "(" + arguments;
            strCommand += ")";
            string tempString = string.Empty;
            // Only return code 0 leads to the reply being parsed.
            int errCode = m_socket.DeviceQuery(strCommand, out tempString);
            if (errCode == 0)
            {
                if (tempString.Length > 0)
                {
                    tempString = tempString.Trim();
                    int error = 0;
                    string[] strVals = tempString.Split(new char[] { ',' });
                    // Requires the status field plus six values, which is 7 fields. The fields are
                    // read by fixed position, from 1 for X to 6 for W.
                    if (strVals.Length >= 7)
                    {
                        // The value fields are read only when the status parses as an integer and
                        // equals 0.
                        if (Int32.TryParse(strVals[0], out error))
                        {
                            if (error != 0)
                            {
                                // A non-zero status leaves all six outputs at Double.MinValue.
                                errstring = error.ToString();
                            }
                            else
                            {
                                double TransXout;
                                // Each output is parsed separately with the invariant culture and
                                // assigned only if the parse succeeds, so one bad field does not
                                // stop the others.
                                if (Double.TryParse(strVals[1].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out TransXout))
                                {
                                    Xout = TransXout;
                                }
                                else
                                {
                                    // If several fields fail, the message for the last one is the
                                    // one that stays in errstring.
                                    errstring = strCommand + "() has failed: An Error has occurred during " + strVals[1].Trim() + " converstion to double type";
                                }
                                double TransYout;
                                // The second value field becomes Yout.
                                if (Double.TryParse(strVals[2].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out TransYout))
                                {
                                    Yout = TransYout;
                                }
                                else
                                {
                                    errstring = strCommand + "() has failed: An Error has occurred during " + strVals[2].Trim() + " converstion to double type";
                                }
                                double TransZout;
                                // The third value field becomes Zout.
                                if (Double.TryParse(strVals[3].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out TransZout))
                                {
                                    Zout = TransZout;
                                }
                                else
                                {
                                    errstring = strCommand + "() has failed: An Error has occurred during " + strVals[3].Trim() + " converstion to double type";
                                }
                                double TransUout;
                                // The fourth value field becomes Uout.
                                if (Double.TryParse(strVals[4].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out TransUout))
                                {
                                    Uout = TransUout;
                                }
                                else
                                {
                                    errstring = strCommand + "() has failed: An Error has occurred during " + strVals[4].Trim() + " converstion to double type";
                                }
                                double TransVout;
                                // The fifth value field becomes Vout.
                                if (Double.TryParse(strVals[5].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out TransVout))
                                {
                                    Vout = TransVout;
                                }
                                else
                                {
                                    errstring = strCommand + "() has failed: An Error has occurred during " + strVals[5].Trim() + " converstion to double type";
                                }
                                double TransWout;
                                // The sixth value field becomes Wout. For example, reply
                                // "0,1,2,3,4,5,x" sets Xout to Vout and leaves Wout at
                                // Double.MinValue, and the method returns -1.
                                if (Double.TryParse(strVals[6].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out TransWout))
                                {
                                    Wout = TransWout;
                                }
                                else
                                {
                                    errstring = strCommand + "() has failed: An Error has occurred during " + strVals[6].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // A status field that is not an integer means no output value is read.
                            errstring = strCommand + "() has failed: An Error has occurred during " + strVals[0] + " converstion to int type";
                        }
                    }
                    else
                        errstring = tempString;
                }
                else
                {
                    // An empty reply is reported through LogResponseError.
                    LogResponseError("Error_005", out errstring, strCommand, tempString);
                }
            }
            else if (errCode == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (errCode == -1)
            {
                // Any text the socket reports is appended to the "Error_007" resource message.
                string lastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lastError.Length > 0)
                    errstring = errstring + lastError;
            }
            // Non-empty errstring gives -1, even when some outputs were filled.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Redefines the user coordinate system with a new reference
        /// </summary>
        /// <param name="GroupName">GroupName</param>
        /// <param name="CoordinateSystem">CoordinateSystem ("Work" or "Tool")</param>
        /// <param name="X">New X user coordinate system</param>
        /// <param name="Y">New Y user coordinate system</param>
        /// <param name="Z">New Z user coordinate system</param>
        /// <param name="U">New U user coordinate system</param>
        /// <param name="V">New V user coordinate system</param>
        /// <param name="W">New W user coordinate system</param>
        /// <param name="errstring">Error Description Returned by the controller></param>
        /// <returns>Returns 0 if the function succeeded, -1 otherwise</returns>
        public int HexapodCoordinateSystemSet(string GroupName, string CoordinateSystem, double X, double Y, double Z, double U, double V, double W, out string errstring)
        {
            // Sends six values for the named coordinate system and reads back only a status. This
            // is the setter counterpart of HexapodCoordinateSystemGet.
            errstring = string.Empty;
            // The socket check runs before the string arguments are trimmed.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string commandName = "HexapodCoordinateSystemSet";
            // The group and system names are trimmed, and the six values are formatted with the
            // m_strPrecision format and the invariant culture, in X, Y, Z, U, V, W order.
            string arguments = GroupName.Trim() + "," + CoordinateSystem.Trim() + "," +
                X.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture) + "," +
                Y.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture) + "," +
                Z.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture) + "," +
                U.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture) + "," +
                V.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture) + "," +
                W.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture);
            // The command has the form HexapodCoordinateSystemSet(group,system,X,Y,Z,U,V,W).
            string strCommand = commandName + "(" + arguments;
            strCommand += ")";
            string tempString = string.Empty;
            // tempString receives the controller's reply for the status check.
            int errCode = m_socket.DeviceQuery(strCommand, out tempString);
            if (errCode == 0)
            {
                if (tempString.Length > 0)
                {
                    tempString = tempString.Trim();
                    int error = 0;
                    string[] strVals = tempString.Split(new char[] { ',' });
                    // At least two fields must come back, and only the first one is examined.
                    if (strVals.Length >= 2)
                    {
                        if (Int32.TryParse(strVals[0], out error))
                        {
                            // A non-zero status is returned in errstring as plain digits.
                            if (error != 0)
                            {
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            // This message is used when the first field cannot be read as an
                            // integer.
                            errstring = strCommand + "() has failed: An Error has occurred during " + strVals[0] + " converstion to int type";
                        }
                    }
                    else
                        errstring = tempString;
                }
                else
                {
                    // An empty reply goes through LogResponseError with the "Error_005" key.
                    LogResponseError("Error_005", out errstring, strCommand, tempString);
                }
            }
            else if (errCode == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (errCode == -1)
            {
                // On -1, the "Error_007" text is extended with the socket's last error.
                string lastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lastError.Length > 0)
                    errstring = errstring + lastError;
            }
            // The method returns -1 when any error text was recorded.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        ///  Return the current value of hexapod's coordinate system
        /// </summary>
        /// <param name="GroupName">GroupName</param>
        /// <param name="CoordinateSystem">CoordinateSystem ("Work" or "Tool")</param>
        /// <param name="X">Current X coordinate system</param>
        /// <param name="Y">Current Y coordinate system</param>
        /// <param name="Z">Current Z coordinate system</param>
        /// <param name="U">Current U coordinate system</param>
        /// <param name="V">Current V coordinate system</param>
        /// <param name="W">Current W coordinate system</param>
        /// <param name="errstring">Error Description Returned by the controller</param>
        /// <returns>Returns 0 if the function succeeded, -1 otherwise</returns>
        public int HexapodCoordinateSystemGet(string GroupName, string CoordinateSystem, out double X, out double Y, out double Z, out double U, out double V, out double W, out string errstring)
        {
            // All six outputs are set to Double.MinValue first, so every return path leaves each
            // out parameter assigned.
            errstring = string.Empty;
            X = Double.MinValue;
            Y = Double.MinValue;
            Z = Double.MinValue;
            U = Double.MinValue;
            V = Double.MinValue;
            W = Double.MinValue;
            // When the socket is missing, the method returns -1 and the outputs keep their
            // markers.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string commandName = "HexapodCoordinateSystemGet";
            // Sends only the two names and six "double*" placeholders, which gives the form
            // HexapodCoordinateSystemGet(group,system,double*,double*,double*,double*,double*,double*).
            string arguments = GroupName.Trim() + "," + CoordinateSystem.Trim() +
                ",double*,double*,double*,double*,double*,double*";
            string strCommand = commandName + "(" + arguments;
            strCommand += ")";
            string tempString = string.Empty;
            // The six values come back in the reply text, not through the placeholders.
            int errCode = m_socket.DeviceQuery(strCommand, out tempString);
            if (errCode == 0)
            {
                if (tempString.Length > 0)
                {
                    tempString = tempString.Trim();
                    int error = 0;
                    string[] strVals = tempString.Split(new char[] { ',' });
                    // Needs 7 fields: the status followed by X, Y, Z, U, V and W in that order.
                    if (strVals.Length >= 7)
                    {
                        // The status must be an integer before any value is read.
                        if (Int32.TryParse(strVals[0], out error))
                        {
                            if (error != 0)
                            {
                                // With a non-zero status, X through W keep Double.MinValue.
                                errstring = error.ToString();
                            }
                            else
                            {
                                double valueX;
                                // Each field is parsed on its own, and a value is written only
                                // when its parse succeeds.
                                if (Double.TryParse(strVals[1].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out valueX))
                                {
                                    X = valueX;
                                }
                                else
                                {
                                    // A failure here does not skip the later fields, and the last
                                    // failure's message is the one kept.
                                    errstring = strCommand + "() has failed: An Error has occurred during " + strVals[1].Trim() + " converstion to double type";
                                }
                                double valueY;
                                // The second value field becomes Y.
                                if (Double.TryParse(strVals[2].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out valueY))
                                {
                                    Y = valueY;
                                }
                                else
                                {
                                    errstring = strCommand + "() has failed: An Error has occurred during " + strVals[2].Trim() + " converstion to double type";
                                }
                                double valueZ;
                                // The third value field becomes Z.
                                if (Double.TryParse(strVals[3].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out valueZ))
                                {
                                    Z = valueZ;
                                }
                                else
                                {
                                    errstring = strCommand + "() has failed: An Error has occurred during " + strVals[3].Trim() + " converstion to double type";
                                }
                                double valueU;
                                // The fourth value field becomes U.
                                if (Double.TryParse(strVals[4].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out valueU))
                                {
                                    U = valueU;
                                }
                                else
                                {
                                    errstring = strCommand + "() has failed: An Error has occurred during " + strVals[4].Trim() + " converstion to double type";
                                }
                                double valueV;
                                // The fifth value field becomes V.
                                if (Double.TryParse(strVals[5].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out valueV))
                                {
                                    V = valueV;
                                }
                                else
                                {
                                    errstring = strCommand + "() has failed: An Error has occurred during " + strVals[5].Trim() + " converstion to double type";
                                }
                                double valueW;
                                // The sixth value field becomes W.
                                if (Double.TryParse(strVals[6].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out valueW))
                                {
                                    W = valueW;
                                }
                                else
                                {
                                    errstring = strCommand + "() has failed: An Error has occurred during " + strVals[6].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // If the status field is not an integer, all six outputs keep their
                            // initial markers.
                            errstring = strCommand + "() has failed: An Error has occurred during " + strVals[0] + " converstion to int type";
                        }
                    }
                    else
                        errstring = tempString;
                }
                else
                {
                    // A zero-length reply is handled by LogResponseError.
                    LogResponseError("Error_005", out errstring, strCommand, tempString);
                }
            }
            else if (errCode == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (errCode == -1)
            {
                // The socket's last error is added only when it has text.
                string lastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lastError.Length > 0)
                    errstring = errstring + lastError;
            }
            // Any recorded error text gives -1.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Enables / Disables the isolated translations along X and Y on top hexapod without acceleration profile
        /// </summary>
        /// <param name="GroupName">GroupName</param>
        /// <param name="CoordinateSystem">CoordinateSystem ("Work" or "Tool")</param>
        /// <param name="HexapodTrajectoryType">Type of incremental control ("ActiveTool" or "ActiveWork")</param>
        /// <param name="dX">X incremental displacement of hexapod's coordinate system</param>
        /// <param name="dY">Y incremental displacement of hexapod's coordinate system</param>
        /// <param name="dZ">Z incremental displacement of hexapod's coordinate system</param>
        /// <param name="errstring">Error Description Returned by the controller</param>
        /// <returns>Returns 0 if the function succeeded, -1 otherwise</returns>
        public int HexapodMoveIncrementalControl(string GroupName, string CoordinateSystem, string HexapodTrajectoryType, double dX, double dY, double dZ, out string errstring)
        {
            // Sends the group, the coordinate system, the trajectory type and three displacements,
            // then checks only the returned status.
            errstring = string.Empty;
            // A null socket gives -1 before the three strings are trimmed.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string commandName = "HexapodMoveIncrementalControl";
            // All three strings must be non-null. The displacements use the m_strPrecision format
            // with the invariant culture, so each one keeps '.' as its decimal point.
            string arguments = GroupName.Trim() + "," + CoordinateSystem.Trim() + "," + HexapodTrajectoryType.Trim() + "," +
                dX.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture) + "," +
                dY.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture) + "," +
                dZ.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture);
            // The command has the form HexapodMoveIncrementalControl(group,system,type,dX,dY,dZ).
            string strCommand = commandName + "(" + arguments;
            strCommand += ")";
            string tempString = string.Empty;
            // The reply is checked only for its leading status.
            int errCode = m_socket.DeviceQuery(strCommand, out tempString);
            if (errCode == 0)
            {
                if (tempString.Length > 0)
                {
                    tempString = tempString.Trim();
                    int error = 0;
                    string[] strVals = tempString.Split(new char[] { ',' });
                    // Fewer than two fields means the reply itself is returned as the error text.
                    if (strVals.Length >= 2)
                    {
                        // The status field is parsed as an Int32.
                        if (Int32.TryParse(strVals[0], out error))
                        {
                            if (error != 0)
                            {
                                // A non-zero status is returned as its digits.
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            // This message covers a status field that is not an integer.
                            errstring = strCommand + "() has failed: An Error has occurred during " + strVals[0] + " converstion to int type";
                        }
                    }
                    else
                        errstring = tempString;
                }
                else
                {
                    // An empty reply is handed to LogResponseError.
                    LogResponseError("Error_005", out errstring, strCommand, tempString);
                }
            }
            else if (errCode == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (errCode == -1)
            {
                // On -1, the socket's last error follows the "Error_007" text.
                string lastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lastError.Length > 0)
                    errstring = errstring + lastError;
            }
            // The result is -1 whenever errstring holds text.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Enable/disable the isolated translations along X and Y on top hexapod with target speed definition without acceleration profile
        /// </summary>
        /// <param name="GroupName">GroupName</param>
        /// <param name="CoordinateSystem">CoordinateSystem ("Work" or "Tool")</param>
        /// <param name="HexapodTrajectoryType">Type of incremental control ("ActiveTool" or "ActiveWork")</param>
        /// <param name="dX">X incremental displacement of hexapod's coordinate system</param>
        /// <param name="dY">Y incremental displacement of hexapod's coordinate system</param>
        /// <param name="dZ">Z incremental displacement of hexapod's coordinate system</param>
        /// <param name="Velocity">Desired translation velocity</param>
        /// <param name="errstring">Error Description Returned by the controller</param>
        /// <returns>Returns 0 if the function succeeded, -1 otherwise</returns>
        public int HexapodMoveIncrementalControlWithTargetVelocity(string GroupName, string CoordinateSystem, string HexapodTrajectoryType, double dX, double dY, double dZ, double Velocity, out string errstring)
        {
            // Same as HexapodMoveIncrementalControl, with a velocity added as a seventh argument
            // after the displacements.
            errstring = string.Empty;
            // The socket check guards every step that follows.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string commandName = "HexapodMoveIncrementalControlWithTargetVelocity";
            // Velocity is formatted with the same m_strPrecision format and invariant culture as
            // the displacements, and is appended last.
            string arguments = GroupName.Trim() + "," + CoordinateSystem.Trim() + "," + HexapodTrajectoryType.Trim() + "," +
                dX.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture) + "," +
                dY.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture) + "," +
                dZ.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture) + "," +
                Velocity.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture);
            // The command has the form
            // HexapodMoveIncrementalControlWithTargetVelocity(group,system,type,dX,dY,dZ,Velocity).
            string strCommand = commandName + "(" + arguments;
            strCommand += ")";
            string tempString = string.Empty;
            // The reply is expected to start with the status field.
            int errCode = m_socket.DeviceQuery(strCommand, out tempString);
            if (errCode == 0)
            {
                if (tempString.Length > 0)
                {
                    tempString = tempString.Trim();
                    int error = 0;
                    string[] strVals = tempString.Split(new char[] { ',' });
                    // At least two fields are needed, and only the status is used.
                    if (strVals.Length >= 2)
                    {
                        // The status is parsed before anything else is checked.
                        if (Int32.TryParse(strVals[0], out error))
                        {
                            if (error != 0)
                            {
                                // A non-zero status is reported as text.
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            // The message quotes the status field that failed to parse.
                            errstring = strCommand + "() has failed: An Error has occurred during " + strVals[0] + " converstion to int type";
                        }
                    }
                    else
                        errstring = tempString;
                }
                else
                {
                    // An empty reply goes through LogResponseError.
                    LogResponseError("Error_005", out errstring, strCommand, tempString);
                }
            }
            else if (errCode == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (errCode == -1)
            {
                // Any text from the socket's last error is appended on the -1 path.
                string lastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lastError.Length > 0)
                    errstring = errstring + lastError;
            }
            // Non-empty errstring gives -1.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        ///  Set pulse and gathering parameters for translation isolated control
        /// </summary>
        /// <param name="GroupName">GroupName</param>
        /// <param name="Divisor">Divisor</param>
        /// <param name="errstring">Error Description Returned by the controller</param>
        /// <returns>Returns 0 if the function succeeded, -1 otherwise</returns>
        public int HexapodMoveIncrementalControlPulseAndGatheringSet(string GroupName, int Divisor, out string errstring)
        {
            // Sends one integer setting for the group and reads back only the status.
            errstring = string.Empty;
            // Without a socket, nothing is sent.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string commandName = "HexapodMoveIncrementalControlPulseAndGatheringSet";
            // Divisor is an int, so it is written with the invariant culture and no precision
            // format, for example 10 gives "G1,10".
            string arguments = GroupName.Trim() + "," + Divisor.ToString(System.Globalization.CultureInfo.InvariantCulture);
            // The command has the form
            // HexapodMoveIncrementalControlPulseAndGatheringSet(group,Divisor).
            string strCommand = commandName + "(" + arguments;
            strCommand += ")";
            string tempString = string.Empty;
            // The reply is examined only for its status.
            int errCode = m_socket.DeviceQuery(strCommand, out tempString);
            if (errCode == 0)
            {
                if (tempString.Length > 0)
                {
                    tempString = tempString.Trim();
                    int error = 0;
                    string[] strVals = tempString.Split(new char[] { ',' });
                    // At least two fields are required, and only the first one is read.
                    if (strVals.Length >= 2)
                    {
                        // The status field is parsed as an Int32.
                        if (Int32.TryParse(strVals[0], out error))
                        {
                            if (error != 0)
                            {
                                // A non-zero status becomes the error text.
                                errstring = error.ToString();
                            }
                        }
                        else
                        {
                            // This path handles a status field that is not an integer.
                            errstring = strCommand + "() has failed: An Error has occurred during " + strVals[0] + " converstion to int type";
                        }
                    }
                    else
                        errstring = tempString;
                }
                else
                {
                    // A zero-length reply is reported via LogResponseError.
                    LogResponseError("Error_005", out errstring, strCommand, tempString);
                }
            }
            else if (errCode == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (errCode == -1)
            {
                // The socket's last error is appended when it has text.
                string lastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lastError.Length > 0)
                    errstring = errstring + lastError;
            }
            // Any text in errstring gives -1.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        ///  Get limitation in translation incremental control.
        /// </summary>
        /// <param name="GroupName">GroupName</param>
        /// <param name="CoordinateSystem">CoordinateSystem ("Work" or "Tool")</param>
        /// <param name="HexapodTrajectoryType">Type of incremental control
        /// ("ActiveTool" or "ActiveWork")</param>
        /// <param name="dX">X incremental displacement of hexapod's coordinate system</param>
        /// <param name="dY">Y incremental displacement of hexapod's coordinate system</param>
        /// <param name="dZ">Z incremental displacement of hexapod's coordinate system</param>
        /// <param name="MaximumVelocityCarriage">Maximum velocity of the carriage</param>
        /// <param name="TrajectoryPercent">Percentage of the trajectory needed to compute the limitation</param>
        /// <param name="errstring">Error Description Returned by the controller</param>
        /// <returns>Returns 0 if the function succeeded, -1 otherwise</returns>
        public int HexapodMoveIncrementalControlLimitGet(string GroupName, string CoordinateSystem, string HexapodTrajectoryType, double dX, double dY, double dZ, out double MaximumVelocityCarriage, out double TrajectoryPercent, out string errstring)
        {
            // Both outputs start at Double.MinValue and are replaced only by successfully parsed
            // reply fields.
            errstring = string.Empty;
            MaximumVelocityCarriage = Double.MinValue;
            TrajectoryPercent = Double.MinValue;
            // With no socket, both outputs stay at Double.MinValue and the method returns -1.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            string commandName = "HexapodMoveIncrementalControlLimitGet";
            // Sends the three names and three displacements, followed by two "double*"
            // placeholders for the values read back. The strings must be non-null for Trim to
            // succeed.
            string arguments = GroupName.Trim() + "," + CoordinateSystem.Trim() + "," + HexapodTrajectoryType.Trim() + "," +
                dX.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture) + "," +
                dY.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture) + "," +
                dZ.ToString(m_strPrecision, System.Globalization.CultureInfo.InvariantCulture) +
                ",double*,double*";
            // The command has the form
            // HexapodMoveIncrementalControlLimitGet(group,system,type,dX,dY,dZ,double*,double*).
            string strCommand = commandName + "(" + arguments;
            strCommand += ")";
            string tempString = string.Empty;
            // The reply carries the status followed by the two requested values.
            int errCode = m_socket.DeviceQuery(strCommand, out tempString);
            if (errCode == 0)
            {
                if (tempString.Length > 0)
                {
                    tempString = tempString.Trim();
                    int error = 0;
                    string[] strVals = tempString.Split(new char[] { ',' });
                    // Requires 3 fields: field 1 becomes MaximumVelocityCarriage and field 2
                    // becomes TrajectoryPercent.
                    if (strVals.Length >= 3)
                    {
                        // The value fields are read only when the status is an integer equal to 0.
                        if (Int32.TryParse(strVals[0], out error))
                        {
                            if (error != 0)
                            {
                                // A non-zero status leaves both outputs at Double.MinValue.
                                errstring = error.ToString();
                            }
                            else
                            {
                                double maxvelocity;
                                // The first value is parsed with the invariant culture and
                                // assigned only when the parse succeeds.
                                if (Double.TryParse(strVals[1].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out maxvelocity))
                                {
                                    MaximumVelocityCarriage = maxvelocity;
                                }
                                else
                                {
                                    // A failed first value does not stop the second one from being
                                    // parsed.
                                    errstring = strCommand + "() has failed: An Error has occurred during " + strVals[1].Trim() + " converstion to double type";
                                }
                                double Percent;
                                // The second value field becomes TrajectoryPercent. For example,
                                // reply "0,12.5,80" sets the outputs to 12.5 and 80 and returns 0.
                                if (Double.TryParse(strVals[2].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out Percent))
                                {
                                    TrajectoryPercent = Percent;
                                }
                                else
                                {
                                    // If both values fail to parse, this message replaces the
                                    // earlier one.
                                    errstring = strCommand + "() has failed: An Error has occurred during " + strVals[2].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // If the status field is not an integer, neither value is read.
                            errstring = strCommand + "() has failed: An Error has occurred during " + strVals[0] + " converstion to int type";
                        }
                    }
                    else
                        errstring = tempString;
                }
                else
                {
                    // An empty reply is passed to LogResponseError.
                    LogResponseError("Error_005", out errstring, strCommand, tempString);
                }
            }
            else if (errCode == -2)
                errstring = m_resManager.GetString("Error_001");
            else if (errCode == -1)
            {
                // The socket's own error text is appended for code -1.
                string lastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (lastError.Length > 0)
                    errstring = errstring + lastError;
            }
            // Any recorded error text gives -1, otherwise the method returns 0.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }
    }
}
