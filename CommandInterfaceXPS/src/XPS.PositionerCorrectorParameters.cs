/*
 * Reads and writes a positioner's servo-corrector tuning values on a motion controller by
 * exchanging text commands over m_socket. Each method builds a call of the form
 * Name(positioner,arguments) and sends it with DeviceQuery. It then splits the comma-separated
 * reply into a leading integer status followed by any returned values. Setters format their
 * doubles with the shared m_strPrecision format and the invariant culture. Getters name their
 * output slots with type markers such as double* and fill their out parameters from the matching
 * reply fields. m_socket must be non-null before any call, and every method reports failure as a
 * -1 return with a message in errstring.
 */
using System;
using System.Text;
using System.Resources;
using System.Globalization;
using Pelrevan.Communication;

namespace CommandInterfaceXPS
{
    public partial class XPS
    {

        // CONTROLLER-BASED POSITIONER TUNING

        #region PositionerCorrectorDamperFilterGet
        /// <summary>
        /// Return the corrector damper filter settings
        /// </summary>
        public int PositionerCorrectorDamperFilterGet(string PositionerName, out double CutOffFrequency, out double DampingFactor, out double Gain, out string errstring)
        {
            // errstring starts empty because the check at the end returns -1 only when errstring
            // is non-empty; every failure path below signals itself solely by setting errstring.
            errstring = string.Empty;

            // double.MinValue marks a value the controller did not supply or that failed to parse;
            // out parameters must be assigned before any return, including the early one below.
            CutOffFrequency = double.MinValue;
            DampingFactor = double.MinValue;
            Gain = double.MinValue;
            // With no socket no query can be sent, so the Error_001 resource text is returned with
            // -1 and all three outputs keep their sentinels.
            if (m_socket == null) { errstring = m_resManager.GetString("Error_001"); return -1; }

            string commandStr = "PositionerCorrectorDamperFilterGet";

            // Trim throws on a null PositionerName before any query is made, so callers must pass
            // a name; surrounding spaces are removed from the name that is sent.
            string parameter = PositionerName.Trim();
            // The three double* markers stand for the controller function's output slots; their
            // number must match the three value fields parsed from the reply below.
            parameter += ",double*,double*,double*";


            // For a positioner named G1.P1 the text sent is
            // PositionerCorrectorDamperFilterGet(G1.P1,double*,double*,double*).
            string fullCommand = commandStr + "(" + parameter;
            fullCommand += ")";

            string hostReturn = string.Empty;
            // DeviceQuery sends the command and fills hostReturn with the reply; its result code
            // chooses which branch below explains the outcome.
            int hr = m_socket.DeviceQuery(fullCommand, out hostReturn);


            if (hr == 0)
            {
                // A success code with an empty reply goes to the else branch, where
                // LogResponseError fills errstring from the Error_005 resource.
                if (hostReturn.Length > 0)
                {


                    // Trimming removes whitespace or line endings around the reply, so they do not
                    // reach the last field before it is parsed.
                    hostReturn = hostReturn.Trim();

                    int index = 0;
                    // Field 0 is the controller's status code; fields 1 to 3 hold cut-off
                    // frequency, damping factor and gain, in the order of the double* markers.
                    string[] paramReturn = hostReturn.Split(',');
                    // Four fields are needed: the status plus three values. A short reply such as
                    // "-17" splits into one field and is returned as errstring at the else branch.
                    if (paramReturn.Length >= 4)
                    {
                        if (int.TryParse(paramReturn[0], out index))
                        {

                            // A nonzero status means the controller rejected the call; its number
                            // alone becomes errstring, for example "-17", and the outputs keep
                            // their sentinels.
                            if (index != 0)
                            {
                                errstring = index.ToString();
                            }
                            else
                            {
                                double value;
                                // NumberStyles.Any with the invariant culture takes a period as
                                // the decimal mark and accepts exponents, so "1.5e2" yields 150
                                // whatever the machine's culture is.
                                if (Double.TryParse(paramReturn[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    CutOffFrequency = value;
                                }
                                else
                                {
                                    // A field that fails to parse keeps its double.MinValue
                                    // sentinel, but the later fields are still tried; each failure
                                    // overwrites errstring, so the message names the last bad
                                    // field.
                                    errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[1].Trim() + " converstion to double type";
                                }
                                if (Double.TryParse(paramReturn[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    DampingFactor = value;
                                }
                                else
                                {
                                    // Damping factor comes from field 2. For the reply
                                    // "0,100,0.7,1" this gives CutOffFrequency 100, DampingFactor
                                    // 0.7 and Gain 1, with errstring empty and a 0 return.
                                    errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[2].Trim() + " converstion to double type";
                                }
                                if (Double.TryParse(paramReturn[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    Gain = value;
                                }
                                else
                                {
                                    errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[3].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // Reached when the status field is not an integer, such as a text
                            // message in its place; all three outputs keep their sentinels.
                            errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // The reply has already been trimmed here, so the caller sees the
                        // controller's text minus its outer whitespace.
                        errstring = hostReturn;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, fullCommand, hostReturn);
                }
            }
            else if (hr == -2)
            {
                // A -2 result from DeviceQuery is reported with the same Error_001 text used when
                // no socket exists.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (hr == -1)
            {

                // For -1 the socket's own last error text is appended to the Error_007 message
                // when it is non-empty, so the caller gets both the general and the specific
                // cause.
                string errorString = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (errorString.Length > 0)
                {
                    errstring += errorString;
                }

            }

            // The return value depends only on errstring: any branch that set it yields -1, and a
            // call that set nothing returns 0 with errstring empty.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }
        #endregion

        #region PositionerCorrectorPostFFSet
        /// <summary>
        /// Set the positioner corrector post FF settings
        /// </summary>
        public int PositionerCorrectorPostFFSet(string PositionerName, double PostKFeedForwardAcceleration, double PostKFeedForwardJerk, double PostKFeedForwardSlope, out string errstring)
        {
            // This setter has no out values to seed; only errstring needs a start value before the
            // early return below.
            errstring = string.Empty;
            // No socket means no command is sent, and -1 is returned with the Error_001 text.
            if (m_socket == null) { errstring = m_resManager.GetString("Error_001"); return -1; }

            string commandStr = "PositionerCorrectorPostFFSet";

            // Each double uses the m_strPrecision format and the invariant culture, so the decimal
            // mark is a period. Under a decimal-comma culture 0.5 would become "0,5" and be split
            // into two arguments. The order is acceleration, jerk, slope.
            string parameter = PositionerName.Trim() + "," + PostKFeedForwardAcceleration.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + PostKFeedForwardJerk.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + PostKFeedForwardSlope.ToString(m_strPrecision, CultureInfo.InvariantCulture);


            // The command is the function name with the comma-joined arguments in parentheses, for
            // example PositionerCorrectorPostFFSet(G1.P1,a,j,s) with the three formatted numbers
            // in place of a, j and s.
            string fullCommand = commandStr + "(" + parameter;
            fullCommand += ")";

            string hostReturn = string.Empty;
            // A setter sends no output markers, so only the status field of the reply is used.
            int hr = m_socket.DeviceQuery(fullCommand, out hostReturn);


            if (hr == 0)
            {
                if (hostReturn.Length > 0)
                {


                    hostReturn = hostReturn.Trim();

                    int index = 0;
                    string[] paramReturn = hostReturn.Split(',');
                    // Only field 0 is read, yet at least two fields are required; a single-field
                    // reply, such as a bare error code, is returned as errstring.
                    if (paramReturn.Length >= 2)
                    {
                        if (int.TryParse(paramReturn[0], out index))
                        {

                            // Status 0 leaves errstring empty, which gives the 0 return at the
                            // end; any other status is passed back as its number.
                            if (index != 0)
                            {
                                errstring = index.ToString();
                            }
                        }
                        else
                        {
                            // Raised when field 0 cannot be read as an integer; the message quotes
                            // that field as received.
                            errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply too short to hold two fields is passed back as the error text.
                        errstring = hostReturn;
                    }
                }
                else
                {
                    // A success code with nothing returned is still treated as a failure, with
                    // errstring filled by LogResponseError from the Error_005 resource.
                    LogResponseError("Error_005", out errstring, fullCommand, hostReturn);
                }
            }
            else if (hr == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (hr == -1)
            {

                // The socket's last error text, when present, follows the Error_007 message so the
                // specific cause is kept.
                string errorString = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (errorString.Length > 0)
                {
                    errstring += errorString;
                }

            }

            // Whether the write succeeded is judged only by errstring; a non-empty message of any
            // origin yields -1.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }
        #endregion

        #region PositionerCorrectorPostFFGet
        /// <summary>
        /// Return the corrector post FF settings
        /// </summary>
        public int PositionerCorrectorPostFFGet(string PositionerName, out double PostKFeedForwardAcceleration, out double PostKFeedForwardJerk, out double PostKFeedForwardSlope, out string errstring)
        {
            errstring = string.Empty;

            // All three outputs start at double.MinValue, so a caller can tell a field that was
            // never set from a real value.
            PostKFeedForwardAcceleration = double.MinValue;
            PostKFeedForwardJerk = double.MinValue;
            PostKFeedForwardSlope = double.MinValue;
            // Returning here leaves every output at its sentinel and errstring set to the
            // Error_001 text.
            if (m_socket == null) { errstring = m_resManager.GetString("Error_001"); return -1; }

            string commandStr = "PositionerCorrectorPostFFGet";

            string parameter = PositionerName.Trim();
            // The three markers match acceleration, jerk and slope, which are read back from
            // fields 1 to 3 in that order.
            parameter += ",double*,double*,double*";


            string fullCommand = commandStr + "(" + parameter;
            fullCommand += ")";

            string hostReturn = string.Empty;
            // The reply to this query is expected to carry the status followed by the three post
            // feed-forward values.
            int hr = m_socket.DeviceQuery(fullCommand, out hostReturn);


            if (hr == 0)
            {
                if (hostReturn.Length > 0)
                {


                    hostReturn = hostReturn.Trim();

                    int index = 0;
                    string[] paramReturn = hostReturn.Split(',');
                    // A status plus three values makes four fields. For example "0,0.1,0.02,0.5"
                    // gives acceleration 0.1, jerk 0.02 and slope 0.5.
                    if (paramReturn.Length >= 4)
                    {
                        if (int.TryParse(paramReturn[0], out index))
                        {

                            // When the controller reports a nonzero status the value fields are
                            // not read at all, even if present.
                            if (index != 0)
                            {
                                errstring = index.ToString();
                            }
                            else
                            {
                                double value;
                                // The invariant culture keeps a period as the decimal mark,
                                // matching how the setter sends these values.
                                if (Double.TryParse(paramReturn[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    PostKFeedForwardAcceleration = value;
                                }
                                else
                                {
                                    // A bad acceleration field leaves that output at its sentinel
                                    // while jerk and slope are still parsed.
                                    errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[1].Trim() + " converstion to double type";
                                }
                                if (Double.TryParse(paramReturn[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    PostKFeedForwardJerk = value;
                                }
                                else
                                {
                                    // If both jerk and slope fail, this message is replaced by the
                                    // slope message, because each failure overwrites errstring.
                                    errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[2].Trim() + " converstion to double type";
                                }
                                if (Double.TryParse(paramReturn[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    PostKFeedForwardSlope = value;
                                }
                                else
                                {
                                    errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[3].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // A non-integer status skips all value parsing, so every output keeps
                            // double.MinValue.
                            errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Fewer than four fields means the reply does not have the expected shape;
                        // it is handed back unchanged as errstring.
                        errstring = hostReturn;
                    }
                }
                else
                {
                    // An empty reply with a success code is reported through the Error_005
                    // resource by LogResponseError.
                    LogResponseError("Error_005", out errstring, fullCommand, hostReturn);
                }
            }
            else if (hr == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (hr == -1)
            {

                // For -1 the socket's own error description, when non-empty, is appended to the
                // Error_007 message.
                string errorString = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (errorString.Length > 0)
                {
                    errstring += errorString;
                }

            }

            // The outcome follows errstring alone: non-empty gives -1, empty gives 0.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }
        #endregion

        #region PositionerCorrectorExcitationSignalGainSet
        /// <summary>
        /// Set excitation signal gain
        /// </summary>
        public int PositionerCorrectorExcitationSignalGainSet(string PositionerName, double ExcitationSignalGain, out string errstring)
        {
            // errstring must start empty, since the result at the end is decided by whether
            // anything set it.
            errstring = string.Empty;
            if (m_socket == null) { errstring = m_resManager.GetString("Error_001"); return -1; }

            string commandStr = "PositionerCorrectorExcitationSignalGainSet";

            // A single value follows the name: the gain, formatted with m_strPrecision and the
            // invariant culture so its decimal mark is a period.
            string parameter = PositionerName.Trim() + "," + ExcitationSignalGain.ToString(m_strPrecision, CultureInfo.InvariantCulture);


            string fullCommand = commandStr + "(" + parameter;
            fullCommand += ")";

            string hostReturn = string.Empty;
            // The reply is expected to carry the status code as its first comma-separated field.
            int hr = m_socket.DeviceQuery(fullCommand, out hostReturn);


            if (hr == 0)
            {
                if (hostReturn.Length > 0)
                {


                    hostReturn = hostReturn.Trim();

                    int index = 0;
                    string[] paramReturn = hostReturn.Split(',');
                    // At least two fields are required even though only the status is read; a
                    // single-field reply is returned as the error text.
                    if (paramReturn.Length >= 2)
                    {
                        if (int.TryParse(paramReturn[0], out index))
                        {

                            // Any nonzero status is returned as its number; zero leaves errstring
                            // empty and the call returns 0.
                            if (index != 0)
                            {
                                errstring = index.ToString();
                            }
                        }
                        else
                        {
                            // Reached when the first field is not an integer; the message includes
                            // the offending text.
                            errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply without a comma has fewer than two fields and lands here
                        // unchanged.
                        errstring = hostReturn;
                    }
                }
                else
                {
                    // An empty reply despite a success code is reported through LogResponseError
                    // with the Error_005 resource.
                    LogResponseError("Error_005", out errstring, fullCommand, hostReturn);
                }
            }
            else if (hr == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (hr == -1)
            {

                // The socket's last error text, if any, is joined to the Error_007 message.
                string errorString = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (errorString.Length > 0)
                {
                    errstring += errorString;
                }

            }

            // A non-empty errstring from any branch turns into the -1 return.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }
        #endregion

        #region PositionerCorrectorExcitationSignalGainGet
        /// <summary>
        /// Return excitation signal gain
        /// </summary>
        public int PositionerCorrectorExcitationSignalGainGet(string PositionerName, out double ExcitationSignalGain, out string errstring)
        {
            errstring = string.Empty;

            // The gain starts at double.MinValue so that an unread or unparsable value is
            // recognisable.
            ExcitationSignalGain = double.MinValue;
            // Returns before any query when no socket exists; the gain keeps its sentinel.
            if (m_socket == null) { errstring = m_resManager.GetString("Error_001"); return -1; }

            string commandStr = "PositionerCorrectorExcitationSignalGainGet";

            string parameter = PositionerName.Trim();
            // One double* marker asks for one output, so the reply should hold the status and one
            // value.
            parameter += ",double*";


            string fullCommand = commandStr + "(" + parameter;
            fullCommand += ")";

            string hostReturn = string.Empty;
            // The reply is expected to carry the status and then the gain.
            int hr = m_socket.DeviceQuery(fullCommand, out hostReturn);


            if (hr == 0)
            {
                if (hostReturn.Length > 0)
                {


                    hostReturn = hostReturn.Trim();

                    int index = 0;
                    string[] paramReturn = hostReturn.Split(',');
                    // Two fields are needed: status and gain. A reply of "0,0.02" sets the gain to
                    // 0.02 and returns 0.
                    if (paramReturn.Length >= 2)
                    {
                        if (int.TryParse(paramReturn[0], out index))
                        {

                            // With a nonzero status the gain field is ignored and keeps its
                            // sentinel.
                            if (index != 0)
                            {
                                errstring = index.ToString();
                            }
                            else
                            {
                                double value;
                                // Parsing uses NumberStyles.Any and the invariant culture, so
                                // exponent forms such as "2e-2" are accepted as 0.02.
                                if (Double.TryParse(paramReturn[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    ExcitationSignalGain = value;
                                }
                                else
                                {
                                    // If the gain field cannot be parsed, the gain stays at
                                    // double.MinValue and the message quotes the field.
                                    errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[1].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // A non-integer status field means the reply is not in the expected
                            // form, so the gain is not read.
                            errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with a single field, such as a lone error code, is passed back
                        // as errstring.
                        errstring = hostReturn;
                    }
                }
                else
                {
                    // A success code with an empty reply still ends as an error through
                    // LogResponseError and Error_005.
                    LogResponseError("Error_005", out errstring, fullCommand, hostReturn);
                }
            }
            else if (hr == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (hr == -1)
            {

                // For -1 the socket's own error detail, if present, is added after the Error_007
                // message.
                string errorString = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (errorString.Length > 0)
                {
                    errstring += errorString;
                }

            }

            // The final result depends only on whether errstring was set.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }
        #endregion

        #region PositionerCorrectorPIDBaseSet
        /// <summary>
        /// Set PID Base Tuning Parameters
        /// </summary>
        public int PositionerCorrectorPIDBaseSet(string PositionerName, double MovingMass, double StaticMass, double Viscosity, double Stiffness, out string errstring)
        {
            // Setter: only errstring needs a start value, and it must be empty for a successful
            // call to return 0.
            errstring = string.Empty;
            if (m_socket == null) { errstring = m_resManager.GetString("Error_001"); return -1; }

            string commandStr = "PositionerCorrectorPIDBaseSet";

            // The four parameters are sent in the fixed order moving mass, static mass, viscosity,
            // stiffness; swapping them would hand a value to the wrong controller parameter. Each
            // uses m_strPrecision and the invariant culture so no decimal comma can split an
            // argument.
            string parameter = PositionerName.Trim() + "," + MovingMass.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + StaticMass.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + Viscosity.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + Stiffness.ToString(m_strPrecision, CultureInfo.InvariantCulture);


            // The finished text has the form PositionerCorrectorPIDBaseSet(name,m,s,v,k), with the
            // four formatted numbers in place of m, s, v and k.
            string fullCommand = commandStr + "(" + parameter;
            fullCommand += ")";

            string hostReturn = string.Empty;
            int hr = m_socket.DeviceQuery(fullCommand, out hostReturn);


            if (hr == 0)
            {
                if (hostReturn.Length > 0)
                {


                    hostReturn = hostReturn.Trim();

                    int index = 0;
                    string[] paramReturn = hostReturn.Split(',');
                    // Only the status is read, yet two fields are required; a bare single-field
                    // reply is reported as errstring.
                    if (paramReturn.Length >= 2)
                    {
                        if (int.TryParse(paramReturn[0], out index))
                        {

                            // A nonzero status means the controller did not accept the values; its
                            // number becomes the error text.
                            if (index != 0)
                            {
                                errstring = index.ToString();
                            }
                        }
                        else
                        {
                            // When the status field is not an integer, the message quotes it as
                            // received.
                            errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // An unexpectedly short reply is returned whole as the error message.
                        errstring = hostReturn;
                    }
                }
                else
                {
                    // An empty reply on a success code is turned into an error by LogResponseError
                    // using the Error_005 resource.
                    LogResponseError("Error_005", out errstring, fullCommand, hostReturn);
                }
            }
            else if (hr == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (hr == -1)
            {

                // The socket's last error text, when non-empty, follows the Error_007 message.
                string errorString = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (errorString.Length > 0)
                {
                    errstring += errorString;
                }

            }

            // A call succeeds, returning 0, only when no branch set errstring.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }
        #endregion

        #region PositionerCorrectorPIDBaseGet
        /// <summary>
        /// Return PID Base Tuning Parameters
        /// </summary>
        public int PositionerCorrectorPIDBaseGet(string PositionerName, out double MovingMass, out double StaticMass, out double Viscosity, out double Stiffness, out string errstring)
        {
            errstring = string.Empty;

            // All four outputs start at double.MinValue and keep it on any path that does not
            // reach their parse.
            MovingMass = double.MinValue;
            StaticMass = double.MinValue;
            Viscosity = double.MinValue;
            Stiffness = double.MinValue;
            // With no socket the method stops here, leaving the four sentinels and the Error_001
            // text.
            if (m_socket == null) { errstring = m_resManager.GetString("Error_001"); return -1; }

            string commandStr = "PositionerCorrectorPIDBaseGet";

            string parameter = PositionerName.Trim();
            // Four double* markers, one per output, in the order moving mass, static mass,
            // viscosity, stiffness.
            parameter += ",double*,double*,double*,double*";


            string fullCommand = commandStr + "(" + parameter;
            fullCommand += ")";

            string hostReturn = string.Empty;
            // The reply to this query should be the status followed by the four values in marker
            // order.
            int hr = m_socket.DeviceQuery(fullCommand, out hostReturn);


            if (hr == 0)
            {
                if (hostReturn.Length > 0)
                {


                    hostReturn = hostReturn.Trim();

                    int index = 0;
                    string[] paramReturn = hostReturn.Split(',');
                    // Five fields are needed, the status plus four values. For example
                    // "0,1.2,0.3,0.01,100" gives MovingMass 1.2, StaticMass 0.3, Viscosity 0.01
                    // and Stiffness 100.
                    if (paramReturn.Length >= 5)
                    {
                        if (int.TryParse(paramReturn[0], out index))
                        {

                            // A nonzero status skips every value field, so all four outputs keep
                            // their sentinels.
                            if (index != 0)
                            {
                                errstring = index.ToString();
                            }
                            else
                            {
                                double value;
                                // Each field is parsed on its own, so one bad field does not stop
                                // the others from being assigned.
                                if (Double.TryParse(paramReturn[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    MovingMass = value;
                                }
                                else
                                {
                                    errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[1].Trim() + " converstion to double type";
                                }
                                if (Double.TryParse(paramReturn[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    StaticMass = value;
                                }
                                else
                                {
                                    // A failed static mass parse leaves StaticMass at
                                    // double.MinValue; its message is replaced if a later field
                                    // also fails.
                                    errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[2].Trim() + " converstion to double type";
                                }
                                if (Double.TryParse(paramReturn[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    Viscosity = value;
                                }
                                else
                                {
                                    errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[3].Trim() + " converstion to double type";
                                }
                                if (Double.TryParse(paramReturn[4].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    Stiffness = value;
                                }
                                else
                                {
                                    // Stiffness is parsed last, so a failure here decides the
                                    // final error message even if earlier fields also failed.
                                    errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[4].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // A status field that is not an integer prevents all value parsing.
                            errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with fewer than five fields is returned whole as errstring, and
                        // the outputs stay at their sentinels.
                        errstring = hostReturn;
                    }
                }
                else
                {
                    // LogResponseError fills errstring from the Error_005 resource when a success
                    // code arrives with an empty reply.
                    LogResponseError("Error_005", out errstring, fullCommand, hostReturn);
                }
            }
            else if (hr == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (hr == -1)
            {

                // For -1 any socket error detail is appended to the Error_007 message.
                string errorString = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (errorString.Length > 0)
                {
                    errstring += errorString;
                }

            }

            // Partial results are possible: some outputs may be filled while errstring names a bad
            // field, yet the call still returns -1.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }
        #endregion

        #region PositionerPositionCompareScanAccelerationLimitGet
        /// <summary>
        /// Return scan acceleration limit
        /// </summary>
        public int PositionerPositionCompareScanAccelerationLimitGet(string PositionerName, out double ScanAccelerationLimit, out string errstring)
        {
            errstring = string.Empty;

            // The limit starts at double.MinValue, marking it as unread until the reply is parsed.
            ScanAccelerationLimit = double.MinValue;
            // An unset socket ends the call at once with the Error_001 text and the sentinel in
            // place.
            if (m_socket == null) { errstring = m_resManager.GetString("Error_001"); return -1; }

            string commandStr = "PositionerPositionCompareScanAccelerationLimitGet";

            string parameter = PositionerName.Trim();
            // A single double* marker, so the reply should hold the status and one value.
            parameter += ",double*";


            string fullCommand = commandStr + "(" + parameter;
            fullCommand += ")";

            string hostReturn = string.Empty;
            // The reply to this query is expected to carry the status and then the limit.
            int hr = m_socket.DeviceQuery(fullCommand, out hostReturn);


            if (hr == 0)
            {
                if (hostReturn.Length > 0)
                {


                    hostReturn = hostReturn.Trim();

                    int index = 0;
                    string[] paramReturn = hostReturn.Split(',');
                    // Two fields are needed: status and limit. For example "0,5000" sets
                    // ScanAccelerationLimit to 5000 and the call returns 0.
                    if (paramReturn.Length >= 2)
                    {
                        if (int.TryParse(paramReturn[0], out index))
                        {

                            // A nonzero status leaves the limit at its sentinel and returns the
                            // status number as text.
                            if (index != 0)
                            {
                                errstring = index.ToString();
                            }
                            else
                            {
                                double value;
                                // NumberStyles.Any with the invariant culture reads a period as
                                // the decimal mark regardless of the local culture.
                                if (Double.TryParse(paramReturn[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    ScanAccelerationLimit = value;
                                }
                                else
                                {
                                    // A limit field that does not parse keeps the sentinel, and
                                    // the message quotes the field.
                                    errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[1].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // Reached when the status field is not an integer; the limit is not
                            // read.
                            errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A one-field reply, such as a bare error code, is passed back as
                        // errstring.
                        errstring = hostReturn;
                    }
                }
                else
                {
                    // An empty reply on a success code becomes an Error_005 message through
                    // LogResponseError.
                    LogResponseError("Error_005", out errstring, fullCommand, hostReturn);
                }
            }
            else if (hr == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (hr == -1)
            {

                // When the socket reports last-error text, it is appended after the Error_007
                // message.
                string errorString = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (errorString.Length > 0)
                {
                    errstring += errorString;
                }

            }

            // As in the other methods, only a non-empty errstring produces -1.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }
        #endregion

        #region PositionerPositionCompareScanAccelerationLimitSet
        /// <summary>
        /// Set scan acceleration limit
        /// </summary>
        public int PositionerPositionCompareScanAccelerationLimitSet(string PositionerName, double ScanAccelerationLimit, out string errstring)
        {
            // errstring starts empty so that the final test can tell success from failure.
            errstring = string.Empty;
            if (m_socket == null) { errstring = m_resManager.GetString("Error_001"); return -1; }

            string commandStr = "PositionerPositionCompareScanAccelerationLimitSet";

            // The limit is formatted with m_strPrecision and the invariant culture, so its decimal
            // mark is a period and cannot be read as an argument separator.
            string parameter = PositionerName.Trim() + "," + ScanAccelerationLimit.ToString(m_strPrecision, CultureInfo.InvariantCulture);


            string fullCommand = commandStr + "(" + parameter;
            fullCommand += ")";

            string hostReturn = string.Empty;
            // As with the other setters, the reply is expected to begin with the status field.
            int hr = m_socket.DeviceQuery(fullCommand, out hostReturn);


            if (hr == 0)
            {
                if (hostReturn.Length > 0)
                {


                    hostReturn = hostReturn.Trim();

                    int index = 0;
                    string[] paramReturn = hostReturn.Split(',');
                    // Two fields are required although only the status is read; a single-field
                    // reply is returned as the error text.
                    if (paramReturn.Length >= 2)
                    {
                        if (int.TryParse(paramReturn[0], out index))
                        {

                            // A nonzero status is reported as its number; a zero status leaves
                            // errstring empty.
                            if (index != 0)
                            {
                                errstring = index.ToString();
                            }
                        }
                        else
                        {
                            // A status field that is not an integer is quoted in the message.
                            errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply that does not split into at least two fields is handed back
                        // unchanged.
                        errstring = hostReturn;
                    }
                }
                else
                {
                    // A success code with an empty reply is reported through LogResponseError and
                    // the Error_005 resource.
                    LogResponseError("Error_005", out errstring, fullCommand, hostReturn);
                }
            }
            else if (hr == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (hr == -1)
            {

                // For -1 the socket's last error text, if any, is added to the Error_007 message.
                string errorString = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (errorString.Length > 0)
                {
                    errstring += errorString;
                }

            }

            // A non-empty errstring yields -1; otherwise the call returns 0.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }
        #endregion

        #region PositionerCorrectorPIDDualFFVoltageSet
        /// <summary>
        /// Set PID dual feedforward voltage servo loop tuning parameters
        /// </summary>
        public int PositionerCorrectorPIDDualFFVoltageSet(string PositionerName, bool ClosedLoopStatus, double KP, double KI, double KD, double KS, double IntegrationTime, double DerivativeFilterCutOffFrequency, double GKP, double GKI, double GKD, double KForm, double KFeedForwardVelocity, double KFeedForwardAcceleration, double Friction, out string errstring)
        {
            // Setter: only errstring needs a start value before the early return.
            errstring = string.Empty;
            if (m_socket == null) { errstring = m_resManager.GetString("Error_001"); return -1; }

            string commandStr = "PositionerCorrectorPIDDualFFVoltageSet";

            // The bool is sent as an integer, because Convert.ToInt32 gives 1 for true and 0 for
            // false. Thirteen doubles follow, in the order KP, KI, KD, KS, IntegrationTime,
            // DerivativeFilterCutOffFrequency, GKP, GKI, GKD, KForm, KFeedForwardVelocity,
            // KFeedForwardAcceleration, Friction. The getter reads them back in this same order.
            string parameter = PositionerName.Trim() + "," + Convert.ToInt32(ClosedLoopStatus).ToString() + "," + KP.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + KI.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + KD.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + KS.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + IntegrationTime.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + DerivativeFilterCutOffFrequency.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + GKP.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + GKI.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + GKD.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + KForm.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + KFeedForwardVelocity.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + KFeedForwardAcceleration.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + Friction.ToString(m_strPrecision, CultureInfo.InvariantCulture);


            // With fifteen arguments after the name, any change in order or count here must match
            // the controller function's signature.
            string fullCommand = commandStr + "(" + parameter;
            fullCommand += ")";

            string hostReturn = string.Empty;
            // Only the status field of the reply is used by this setter.
            int hr = m_socket.DeviceQuery(fullCommand, out hostReturn);


            if (hr == 0)
            {
                if (hostReturn.Length > 0)
                {


                    hostReturn = hostReturn.Trim();

                    int index = 0;
                    string[] paramReturn = hostReturn.Split(',');
                    // At least two fields are needed even though only the status is read; a bare
                    // single-field reply is reported as errstring.
                    if (paramReturn.Length >= 2)
                    {
                        if (int.TryParse(paramReturn[0], out index))
                        {

                            // A nonzero status means the controller rejected the values; its
                            // number is returned as text.
                            if (index != 0)
                            {
                                errstring = index.ToString();
                            }
                        }
                        else
                        {
                            // Reached when the status field is not an integer.
                            errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A short reply is passed back whole as the error text.
                        errstring = hostReturn;
                    }
                }
                else
                {
                    // An empty reply on a success code is turned into an Error_005 message by
                    // LogResponseError.
                    LogResponseError("Error_005", out errstring, fullCommand, hostReturn);
                }
            }
            else if (hr == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (hr == -1)
            {

                // For -1 any socket error detail follows the Error_007 message.
                string errorString = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (errorString.Length > 0)
                {
                    errstring += errorString;
                }

            }

            // Only errstring decides the result: non-empty gives -1.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }
        #endregion

        #region PositionerCorrectorPIDDualFFVoltageGet
        /// <summary>
        /// Return PID dual feedforward voltage servo loop tuning parameters
        /// </summary>
        public int PositionerCorrectorPIDDualFFVoltageGet(string PositionerName, out bool ClosedLoopStatus, out double KP, out double KI, out double KD, out double KS, out double IntegrationTime, out double DerivativeFilterCutOffFrequency, out double GKP, out double GKI, out double GKD, out double KForm, out double KFeedForwardVelocity, out double KFeedForwardAcceleration, out double Friction, out string errstring)
        {
            errstring = string.Empty;

            // ClosedLoopStatus has no sentinel; its default false looks the same as a reported
            // open loop, so only the return value and errstring show whether it was read.
            ClosedLoopStatus = false;
            KP = double.MinValue;
            KI = double.MinValue;
            KD = double.MinValue;
            KS = double.MinValue;
            IntegrationTime = double.MinValue;
            DerivativeFilterCutOffFrequency = double.MinValue;
            GKP = double.MinValue;
            GKI = double.MinValue;
            GKD = double.MinValue;
            KForm = double.MinValue;
            KFeedForwardVelocity = double.MinValue;
            KFeedForwardAcceleration = double.MinValue;
            Friction = double.MinValue;
            // Returning here leaves all thirteen doubles at double.MinValue and ClosedLoopStatus
            // false.
            if (m_socket == null) { errstring = m_resManager.GetString("Error_001"); return -1; }

            string commandStr = "PositionerCorrectorPIDDualFFVoltageGet";

            string parameter = PositionerName.Trim();
            // One bool* marker followed by thirteen double* markers, fourteen outputs in the same
            // order the setter sends them.
            parameter += ",bool*,double*,double*,double*,double*,double*,double*,double*,double*,double*,double*,double*,double*,double*";


            string fullCommand = commandStr + "(" + parameter;
            fullCommand += ")";

            string hostReturn = string.Empty;
            // The reply should hold the status and then the fourteen values in marker order.
            int hr = m_socket.DeviceQuery(fullCommand, out hostReturn);


            if (hr == 0)
            {
                if (hostReturn.Length > 0)
                {


                    hostReturn = hostReturn.Trim();

                    int index = 0;
                    string[] paramReturn = hostReturn.Split(',');
                    // Fifteen fields are required: the status plus fourteen outputs. A reply with
                    // fewer, even by one, is returned as errstring and no output is set.
                    if (paramReturn.Length >= 15)
                    {
                        if (int.TryParse(paramReturn[0], out index))
                        {

                            // A nonzero status skips every value field, so all outputs keep their
                            // defaults.
                            if (index != 0)
                            {
                                errstring = index.ToString();
                            }
                            else
                            {
                                int valueInt;
                                // The bool arrives as an integer, not as true or false.
                                // Convert.ToBoolean maps 0 to false and any other integer to true,
                                // so "1" and "2" both give true.
                                if (int.TryParse(paramReturn[1].Trim(), out valueInt))
                                {
                                    ClosedLoopStatus = Convert.ToBoolean(valueInt);
                                }
                                else
                                {
                                    // If the bool field is not an integer, ClosedLoopStatus stays
                                    // false and parsing continues with the doubles.
                                    errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[1].Trim() + " converstion to bool type";
                                }
                                double value;
                                // Fields 2 to 14 fill KP through Friction in the order of the
                                // double* markers; each is parsed independently.
                                if (Double.TryParse(paramReturn[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    KP = value;
                                }
                                else
                                {
                                    errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[2].Trim() + " converstion to double type";
                                }
                                if (Double.TryParse(paramReturn[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    KI = value;
                                }
                                else
                                {
                                    // A bad field keeps only its own output at double.MinValue;
                                    // the following fields are still assigned.
                                    errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[3].Trim() + " converstion to double type";
                                }
                                if (Double.TryParse(paramReturn[4].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    KD = value;
                                }
                                else
                                {
                                    errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[4].Trim() + " converstion to double type";
                                }
                                if (Double.TryParse(paramReturn[5].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    KS = value;
                                }
                                else
                                {
                                    errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[5].Trim() + " converstion to double type";
                                }
                                if (Double.TryParse(paramReturn[6].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    IntegrationTime = value;
                                }
                                else
                                {
                                    errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[6].Trim() + " converstion to double type";
                                }
                                if (Double.TryParse(paramReturn[7].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    DerivativeFilterCutOffFrequency = value;
                                }
                                else
                                {
                                    // DerivativeFilterCutOffFrequency is field 7, the sixth double
                                    // after the bool.
                                    errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[7].Trim() + " converstion to double type";
                                }
                                if (Double.TryParse(paramReturn[8].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    GKP = value;
                                }
                                else
                                {
                                    errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[8].Trim() + " converstion to double type";
                                }
                                if (Double.TryParse(paramReturn[9].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    GKI = value;
                                }
                                else
                                {
                                    errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[9].Trim() + " converstion to double type";
                                }
                                if (Double.TryParse(paramReturn[10].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    GKD = value;
                                }
                                else
                                {
                                    errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[10].Trim() + " converstion to double type";
                                }
                                if (Double.TryParse(paramReturn[11].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    KForm = value;
                                }
                                else
                                {
                                    // KForm comes from field 11, between GKD and the two
                                    // feed-forward gains.
                                    errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[11].Trim() + " converstion to double type";
                                }
                                if (Double.TryParse(paramReturn[12].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    KFeedForwardVelocity = value;
                                }
                                else
                                {
                                    errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[12].Trim() + " converstion to double type";
                                }
                                if (Double.TryParse(paramReturn[13].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    KFeedForwardAcceleration = value;
                                }
                                else
                                {
                                    errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[13].Trim() + " converstion to double type";
                                }
                                if (Double.TryParse(paramReturn[14].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    Friction = value;
                                }
                                else
                                {
                                    // Friction is the last field parsed, so its failure message
                                    // replaces any earlier one in errstring.
                                    errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[14].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // A non-integer status field stops all value parsing.
                            errstring = fullCommand + "() has failed: An Error has occurred during " + paramReturn[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply of fewer than fifteen fields is returned unchanged as the error
                        // message.
                        errstring = hostReturn;
                    }
                }
                else
                {
                    // A success code with an empty reply is reported through LogResponseError and
                    // the Error_005 resource.
                    LogResponseError("Error_005", out errstring, fullCommand, hostReturn);
                }
            }
            else if (hr == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (hr == -1)
            {

                // For -1 the socket's own error text, when present, is appended after the
                // Error_007 message.
                string errorString = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (errorString.Length > 0)
                {
                    errstring += errorString;
                }

            }

            // Some outputs may be filled while errstring names a failed field; that case still
            // returns -1.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }
        #endregion

    }
}
