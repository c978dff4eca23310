/*
 * Sends positioner corrector and compensation-filter settings to a controller through
 * m_socket.DeviceQuery and turns its text replies into a return code, an error string and, for the
 * Get methods, out values. Each Set method builds a command of the form Name(arg,arg,...), with
 * the loop flag as 1 or 0 and doubles formatted by m_strPrecision under the invariant culture, and
 * then checks only the leading error code of the reply. Each Get method sends the positioner name,
 * and any selector number, followed by one type placeholder such as bool* or double* per value it
 * wants back, then reads the comma-separated reply by position into its out parameters. All
 * methods share one outcome rule: errstring starts empty, every failure path writes text into it,
 * and a non-empty errstring at the end means -1, otherwise 0. When m_socket is null, nothing is
 * sent.
 */
#region Using Directives

using System;
using System.Text;
using System.Globalization;

using Pelrevan.Communication.TCPIP;
#endregion

namespace CommandInterfaceXPS
{
    public partial class XPS
    {
        #region PositionerCorrectorPIDFFVelocity

        /// <summary>
        /// Set corrector settings for <paramref name="PositionerName"/> PIDFFVelocity servitudes
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="ClosedLoopStatus">Closed-loop status (true = Closed-loop activated(default), false = Closed-loop desactivated)</param>
        /// <param name="KP">Corrector proportionnal gain (any zero or positive double)</param>
        /// <param name="KI">Corrector integral gain (any zero or positive double)</param>
        /// <param name="KD">Corrector differential gain (any zero or positive double)</param>
        /// <param name="KS">Corrector low pass filter (any zero or positive double)</param>
        /// <param name="IntegrationTime">Corrector integrator cut off frequency (zero or positive double in s from 0 to1)</param>
        /// <param name="DerivativeFilterCutOffFrequency">Corrector low pass filter cut off frequency (positive double in Hz)</param>
        /// <param name="GKP">Corrector proportionnal gain on speed (any zero or positive double)</param>
        /// <param name="GKI">Corrector integral gain on speed (any zero or positive double)</param>
        /// <param name="GKD">Corrector differential gain on speed (any zero or positive double)</param>
        /// <param name="KForm">Form factor (any zero or positive double)</param>
        /// <param name="KFeedForwardVelocity">Corrector feed forward gain on velocity (any zero or positive double)</param>
        /// <param name="errstring">Error or return string depending on the execute success (see Errors.txt)</param>
        /// <returns>0: If succeed, -1: If an error occurred</returns>
        public int PositionerCorrectorPIDFFVelocitySet(string PositionerName, bool ClosedLoopStatus, double KP, double KI, double KD, double
            KS, double IntegrationTime, double DerivativeFilterCutOffFrequency, double GKP, double GKI, double GKD, double
            KForm, double KFeedForwardVelocity, out string errstring)
        {
            // Cleared first so that the final IsNullOrEmpty test reflects only what this call
            // wrote. Every failure path below sets this string, and that alone decides the -1
            // return.
            errstring = string.Empty;

            // This guard runs before any string is built. With no socket object, nothing is sent
            // and the caller gets the resource text for Error_001 and -1 at once.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            
            // The function name is also the command verb that is sent, so the text must match the
            // controller's command name exactly. The argument order in the next statement is the
            // order on the wire: name, loop flag, KP, KI, KD, KS, IntegrationTime,
            // DerivativeFilterCutOffFrequency, GKP, GKI, GKD, KForm, KFeedForwardVelocity.
            string sFunctionName = "PositionerCorrectorPIDFFVelocitySet";
            // Trim removes surrounding spaces from the name, and a null name throws
            // NullReferenceException here. Convert.ToInt32 turns the flag into 1 or 0. The
            // invariant culture keeps a period as the decimal separator, because a comma would
            // split one value into two arguments. For example, name " G1.P1 " and true begin the
            // text as "G1.P1,1,".
            string sConcatArg = PositionerName.Trim() + "," + Convert.ToInt32(ClosedLoopStatus).ToString() + "," +
			KP.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + KI.ToString(m_strPrecision, CultureInfo.InvariantCulture)
             + "," + KD.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + KS.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + IntegrationTime.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + DerivativeFilterCutOffFrequency.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + GKP.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + GKI.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + GKD.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + KForm.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + KFeedForwardVelocity.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            
            // Wraps the arguments as Name(args), giving
            // PositionerCorrectorPIDFFVelocitySet(G1.P1,1,<KP>,...,<KFeedForwardVelocity>) with
            // thirteen comma-separated items inside the parentheses.
            string command = sFunctionName + "(" + sConcatArg;
            command += ")";

            string outputString = string.Empty;

            // A single round trip. Only a result of 0 leads to parsing outputString; the results
            // -2 and -1 are turned into messages in the else branch further down.
            int socketResult = m_socket.DeviceQuery(command, out outputString);
          
            if (socketResult == 0)
            {
                // An empty reply is not parsed. It goes to LogResponseError with the key
                // Error_005, and that call fills errstring through its out parameter.
                if (outputString.Length > 0)
                {
                    // trim string
                    outputString = outputString.Trim();

                    // Extract error
                    int error = 0;
                    // The reply is positional and comma-separated, and field 0 holds the
                    // controller's error code.
                    string[] strSplit = outputString.Split(new Char[] { ',' });

                    // A Set reply is checked only for its error code, but it must still contain at
                    // least two fields. A shorter reply, such as text with no comma, is returned
                    // verbatim as errstring, so the call ends with -1.
                    if (strSplit.Length >= 2)
                    {
                        // The first field is parsed as an integer. A reply that starts with "-17,"
                        // gives error -17 and sets errstring to "-17". A non-numeric first field
                        // produces the conversion message below instead.
                        if (Int32.TryParse(strSplit[0], out error) == true)
                        {
                           
                                // A code of 0 leaves errstring empty, and that is the only way
                                // this reply branch ends in success.
                                if (error != 0)
                                    errstring = error.ToString();
                        }
                        else
                        {
                            // The message quotes the full command and the first field that could
                            // not be parsed, so the caller sees both what was sent and what came
                            // back.
                            errstring = command + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = outputString;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, command, outputString);
                }
            }
            else
            {
                // Handles socket-level failures. A result of -2 reuses the Error_001 text from the
                // null-socket guard. A result of -1 takes the Error_007 text and appends the
                // socket's own last-error text when there is any.
                if (socketResult == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (socketResult == -1)
                {
                    // Read before the message is built. If GetLastError returns an empty string,
                    // only the Error_007 text remains.
                    string str = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");

                    if (str.Length > 0)
                        errstring = errstring + str;
                }
            }

            // This single exit decision is shared by every path. Any text in errstring, whether a
            // controller code, a parse message or a socket message, makes the method return -1.
            if (!string.IsNullOrEmpty(errstring))
                return -1;

            return 0;
        }

        /// <summary>
        /// Get corrector settings for <paramref name="PositionerName"/> PIDFFVelocity servitudes
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="ClosedLoopStatus">[OUT] Closed-loop status (true = Closed-loop activated(default), false = Closed-loop desactivated)</param>
        /// <param name="KP">[OUT] Corrector proportionnal gain (any zero or positive double)</param>
        /// <param name="KI">[OUT] Corrector integral gain (any zero or positive double)</param>
        /// <param name="KD">[OUT] Corrector differential gain (any zero or positive double)</param>
        /// <param name="KS">[OUT] Corrector low pass filter (any zero or positive double)</param>
        /// <param name="IntegrationTime">[OUT] Corrector integrator cut off frequency (zero or positive double in s from 0 to1)</param>
        /// <param name="DerivativeFilterCutOffFrequency">[OUT] Corrector low pass filter cut off frequency (positive double in Hz)</param>
        /// <param name="GKP">[OUT] Corrector proportionnal gain on speed (any zero or positive double)</param>
        /// <param name="GKI">[OUT] Corrector integral gain on speed (any zero or positive double)</param>
        /// <param name="GKD">[OUT] Corrector differential gain on speed (any zero or positive double)</param>
        /// <param name="KForm">[OUT] Form factor (any zero or positive double)</param>
        /// <param name="KFeedForwardVelocity">[OUT] Corrector feed forward gain on velocity (any zero or positive double)</param>
        /// <param name="errstring">Error or return string depending on the execute success (see Errors.txt)</param>
        /// <returns>0: If succeed, -1: If an error occurred</returns>
        public int PositionerCorrectorPIDFFVelocityGet(string PositionerName, out bool ClosedLoopStatus, out double KP, out double KI, out double KD, 
            out double KS, out double IntegrationTime, out double DerivativeFilterCutOffFrequency, out double GKP, out double GKI, out double GKD, 
            out double KForm, out double KFeedForwardVelocity, out string errstring)
        {
            // errstring and every out parameter are assigned before the socket check because C#
            // requires each out parameter to be set on every return path, including the early -1.
            errstring = string.Empty;

            // false is the loop status the caller sees whenever the reply is never parsed or its
            // flag field fails.
            ClosedLoopStatus = false;

            // double.MinValue marks a value that was not read. Any field that is never parsed, or
            // fails to parse, keeps this value, so callers can tell an unread gain from a real 0.
            KP = double.MinValue;

            KI = double.MinValue;

            KD = double.MinValue;

            KS = double.MinValue;

            IntegrationTime = double.MinValue;

            DerivativeFilterCutOffFrequency = double.MinValue;

            GKP= double.MinValue;

            GKI= double.MinValue;

            GKD= double.MinValue;

            KForm= double.MinValue;

            KFeedForwardVelocity = double.MinValue;

            // Same guard as in the Set methods. Returning here leaves every output at the defaults
            // set just above.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sFunctionName = "PositionerCorrectorPIDFFVelocityGet";
            // Instead of values, the command carries one placeholder per out value: bool* for the
            // loop status, then eleven double* for KP through KFeedForwardVelocity. That makes
            // twelve placeholders, in the same order the reply fields are read below.
            string sConcatArg = PositionerName.Trim() + ",bool*,double*,double*,double*,double*,double*,double*,double*,double*,double*,double*,double*";
            
            string command = sFunctionName + "(" + sConcatArg;
            command += ")";

            string outputString = string.Empty;

            // The reply to this query is expected to carry the error code followed by the twelve
            // requested values, all separated by commas.
            int socketResult = m_socket.DeviceQuery(command, out outputString);
          
            if (socketResult == 0)
            {
                if (outputString.Length > 0)
                {
                    // trim string
                    outputString = outputString.Trim();

                    // Extract error
                    int error = 0;
                    string[] strSplit = outputString.Split(new Char[] { ',' });

                    // Requires 13 fields: the error code at index 0 plus twelve values at indexes
                    // 1 to 12. A shorter reply becomes errstring unchanged, and no value is
                    // parsed.
                    if (strSplit.Length >= 13)
                    {
                        // Outputs are filled only after field 0 parses as an integer. If it does
                        // not, every out parameter keeps its default.
                        if (Int32.TryParse(strSplit[0], out error) == true)
                        {
                           
                                // Values are read only when the controller reports code 0. Any
                                // other code leaves all outputs at their defaults and becomes
                                // errstring through the else branch.
                                if (error == 0)
                                {
                                    Int32 nClosedLoopStatus;
                                    // The loop flag arrives as an integer, and Convert.ToBoolean
                                    // makes any non-zero value true and 0 false. So "1" gives true
                                    // and "0" gives false. Text such as "on" leaves
                                    // ClosedLoopStatus false and sets errstring.
                                    if (Int32.TryParse(strSplit[1].Trim(), out nClosedLoopStatus) == true)
                                    {
                                        ClosedLoopStatus = Convert.ToBoolean(nClosedLoopStatus);
                                    }
                                    else
                                    {
                                        errstring = command + "() has failed: An Error has occurred during " + strSplit[1].Trim() + " converstion to bool type";
                                    }

                                    double dKP;
                                    // Each double is trimmed and parsed with NumberStyles.Any
                                    // under the invariant culture, so text such as "2.5" or "1e-3"
                                    // is accepted with a period as the decimal point. On failure
                                    // the out value keeps double.MinValue.
                                    if (Double.TryParse(strSplit[2].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out dKP) == true)
                                    {
                                        KP = dKP;
                                    }
                                    else
                                    {
                                        // Parsing does not stop at the first failure. Later fields
                                        // are still read, so errstring ends up holding the message
                                        // of the last field that failed. Every field that did
                                        // parse keeps its value, even though the method returns
                                        // -1.
                                        errstring = command + "() has failed: An Error has occurred during " + strSplit[2].Trim() + " converstion to double type";
                                    }

                                    double dKI;
                                    if (Double.TryParse(strSplit[3].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out dKI) == true)
                                    {
                                        KI = dKI;
                                    }
                                    else
                                    {
                                        errstring = command + "() has failed: An Error has occurred during " + strSplit[3].Trim() + " converstion to double type";
                                    }

                                    double dKD;
                                    if (Double.TryParse(strSplit[4].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out dKD) == true)
                                    {
                                        KD = dKD;
                                    }
                                    else
                                    {
                                        errstring = command + "() has failed: An Error has occurred during " + strSplit[4].Trim() + " converstion to double type";
                                    }

                                    double dKS;
                                    // Index 5 is KS. This corrector has KS between KD and
                                    // IntegrationTime, so its later indexes sit one above those in
                                    // the dual corrector.
                                    if (Double.TryParse(strSplit[5].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out dKS) == true)
                                    {
                                        KS = dKS;
                                    }
                                    else
                                    {
                                        errstring = command + "() has failed: An Error has occurred during " + strSplit[5].Trim() + " converstion to double type";
                                    }

                                    double dIntegrationTime;
                                    // Index 6 is IntegrationTime. The indexes must stay in step
                                    // with the placeholder list in the command, so adding a
                                    // parameter means shifting every later index and raising the
                                    // length check.
                                    if (Double.TryParse(strSplit[6].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out dIntegrationTime) == true)
                                    {
                                        IntegrationTime = dIntegrationTime;
                                    }
                                    else
                                    {
                                        errstring = command + "() has failed: An Error has occurred during " + strSplit[6].Trim() + " converstion to double type";
                                    }

                                    double dDerivativeFilterCutOffFrequency;
                                    if (Double.TryParse(strSplit[7].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out dDerivativeFilterCutOffFrequency) == true)
                                    {
                                        DerivativeFilterCutOffFrequency = dDerivativeFilterCutOffFrequency;
                                    }
                                    else
                                    {
                                        errstring = command + "() has failed: An Error has occurred during " + strSplit[7].Trim() + " converstion to double type";
                                    }

                                    double dGKP;
                                    // Indexes 8 to 10 carry GKP, GKI and GKD in that order,
                                    // matching the three double* placeholders that follow
                                    // DerivativeFilterCutOffFrequency in the command.
                                    if (Double.TryParse(strSplit[8].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out dGKP) == true)
                                    {
                                        GKP = dGKP;
                                    }
                                    else
                                    {
                                        errstring = command + "() has failed: An Error has occurred during " + strSplit[8].Trim() + " converstion to double type";
                                    }

                                    double dGKI;
                                    if (Double.TryParse(strSplit[9].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out dGKI) == true)
                                    {
                                        GKI = dGKI;
                                    }
                                    else
                                    {
                                        errstring = command + "() has failed: An Error has occurred during " + strSplit[9].Trim() + " converstion to double type";
                                    }

                                    double dGKD;
                                    if (Double.TryParse(strSplit[10].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out dGKD) == true)
                                    {
                                        GKD = dGKD;
                                    }
                                    else
                                    {
                                        errstring = command + "() has failed: An Error has occurred during " + strSplit[10].Trim() + " converstion to double type";
                                    }

                                    double dKForm;
                                    // Index 11 is KForm, read exactly like the gains. An
                                    // unparsable value leaves it at double.MinValue and overwrites
                                    // errstring.
                                    if (Double.TryParse(strSplit[11].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out dKForm) == true)
                                    {
                                        KForm = dKForm;
                                    }
                                    else
                                    {
                                        errstring = command + "() has failed: An Error has occurred during " + strSplit[11].Trim() + " converstion to double type";
                                    }

                                    double dKFeedForwardVelocity;
                                    // Index 12 is the last field used. Any fields beyond it pass
                                    // the length check and are ignored.
                                    if (Double.TryParse(strSplit[12].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out dKFeedForwardVelocity) == true)
                                    {
                                        KFeedForwardVelocity = dKFeedForwardVelocity;
                                    }
                                    else
                                    {
                                        errstring = command + "() has failed: An Error has occurred during " + strSplit[12].Trim() + " converstion to double type";
                                    }
                                }
                                else
                                errstring = error.ToString();
                        }
                        else
                        {
                            // Reached when field 0 is not an integer. No value is read, so every
                            // output keeps its default.
                            errstring = command + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Returns the raw reply as the error text, for example a reply with only
                        // six fields. The outputs stay at their defaults.
                        errstring = outputString;
                    }
                }
                else
                {
                    // An empty reply is handled as in the Set methods, and every output keeps its
                    // default.
                    LogResponseError("Error_005", out errstring, command, outputString);
                }
            }
            else
            {
                // Socket failures leave all out values at the defaults assigned at the top of the
                // method.
                if (socketResult == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (socketResult == -1)
                {
                    string str = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");

                    if (str.Length > 0)
                        errstring = errstring + str;
                }
            }

            // Same exit rule as before. The method returns -1 whenever errstring holds anything,
            // including a partial parse in which some outputs were already filled.
            if (!string.IsNullOrEmpty(errstring))
                return -1;

            return 0;
        }

        #endregion

        #region PositionerCorrectorPIPosition
        /// <summary>
        /// Set corrector settings for <paramref name="PositionerName"/> PIPosition servitudes
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="ClosedLoopStatus">Closed-loop status (true = Closed-loop activated(default), false = Closed-loop desactivated)</param>
        /// <param name="KP">Corrector proportionnal gain (any zero or positive double)</param>
        /// <param name="KI">Corrector integral gain (any zero or positive double)</param>
        /// <param name="IntegrationTime">Corrector integrator cut off frequency (zero or positive double in s from 0 to1)</param>
        /// <param name="errstring">Error or return string depending on the execute success (see Errors.txt)</param>
        /// <returns>0: If succeed, -1: If an error occurred</returns>
        public int PositionerCorrectorPIPositionSet(string PositionerName, bool ClosedLoopStatus, double KP, double KI, double IntegrationTime, out string errstring)
        {
            // Cleared so that only failures from this call decide the return value.
            errstring = string.Empty;

            // Without a socket object, the method returns -1 with the Error_001 text before
            // building any command.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            
            // The command name sent to the controller. It must match the controller's name for
            // this operation exactly.
            string sFunctionName = "PositionerCorrectorPIPositionSet";
            // Five arguments: the trimmed name, 1 or 0 for the loop flag, then KP, KI and
            // IntegrationTime formatted by m_strPrecision under the invariant culture. With name
            // "G1.P1" and false, the command starts with
            // PositionerCorrectorPIPositionSet(G1.P1,0,.
            string sConcatArg = PositionerName.Trim() + "," + Convert.ToInt32(ClosedLoopStatus).ToString() + "," +
			KP.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + KI.ToString(m_strPrecision, CultureInfo.InvariantCulture)
             + "," + IntegrationTime.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            
            string command = sFunctionName + "(" + sConcatArg;
            command += ")";

            string outputString = string.Empty;

            // Sends the command and waits for the reply text. Only a result of 0 leads to parsing.
            int socketResult = m_socket.DeviceQuery(command, out outputString);
          
            if (socketResult == 0)
            {
                if (outputString.Length > 0)
                {
                    // trim string
                    outputString = outputString.Trim();

                    // Extract error
                    int error = 0;
                    string[] strSplit = outputString.Split(new Char[] { ',' });

                    // Needs at least two fields even though only the code is used. A shorter reply
                    // is passed back verbatim as the error.
                    if (strSplit.Length >= 2)
                    {
                        // A non-zero code such as -8 becomes the string "-8", which makes the
                        // method return -1.
                        if (Int32.TryParse(strSplit[0], out error) == true)
                        {
                           
                                if (error != 0)
                                    errstring = error.ToString();
                        }
                        else
                        {
                            errstring = command + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = outputString;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, command, outputString);
                }
            }
            else
            {
                // Result -2 gives the Error_001 text. Result -1 gives the Error_007 text followed
                // by any text from GetLastError.
                if (socketResult == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (socketResult == -1)
                {
                    string str = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");

                    if (str.Length > 0)
                        errstring = errstring + str;
                }
            }

            // Returns -1 for any text in errstring and 0 only when every step left it empty.
            if (!string.IsNullOrEmpty(errstring))
                return -1;

            return 0;
        }

        /// <summary>
        /// Get corrector settings for <paramref name="PositionerName"/> PIPosition servitudes
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="ClosedLoopStatus">[OUT] Closed-loop status (true = Closed-loop activated(default), false = Closed-loop desactivated)</param>
        /// <param name="KP">[OUT] Corrector proportionnal gain (any zero or positive double)</param>
        /// <param name="KI">[OUT] Corrector integral gain (any zero or positive double)</param>
        /// <param name="IntegrationTime">[OUT] Corrector integrator cut off frequency (zero or positive double in s from 0 to1)</param>
        /// <param name="errstring">Error or return string depending on the execute success (see Errors.txt)</param>
        /// <returns>0: If succeed, -1: If an error occurred</returns>
        public int PositionerCorrectorPIPositionGet(string PositionerName, out bool ClosedLoopStatus, out double KP, out double KI, out double IntegrationTime, out string errstring)
        {
            // All outputs receive defaults first, so an early return still satisfies the
            // out-parameter rule and leaves recognisable values.
            errstring = string.Empty;

            ClosedLoopStatus = false;

            // double.MinValue stands for "not read" in KP, KI and IntegrationTime until a reply
            // field replaces it.
            KP = double.MinValue;

            KI = double.MinValue;

            IntegrationTime = double.MinValue;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sFunctionName = "PositionerCorrectorPIPositionGet";
            // Four placeholders, bool* and three double*, ask for the loop status, KP, KI and
            // IntegrationTime, in that order.
            string sConcatArg = PositionerName.Trim() + ",bool*,double*,double*,double*";
            
            string command = sFunctionName + "(" + sConcatArg;
            command += ")";

            string outputString = string.Empty;

            int socketResult = m_socket.DeviceQuery(command, out outputString);
          
            if (socketResult == 0)
            {
                if (outputString.Length > 0)
                {
                    // trim string
                    outputString = outputString.Trim();

                    // Extract error
                    int error = 0;
                    string[] strSplit = outputString.Split(new Char[] { ',' });

                    // Requires 5 fields: the code plus four values. For example,
                    // "0,1,<KP>,<KI>,<IntegrationTime>" fills all four outputs and sets the loop
                    // status to true.
                    if (strSplit.Length >= 5)
                    {
                        // The error code is parsed before anything else. A non-integer first field
                        // skips every value below.
                        if (Int32.TryParse(strSplit[0], out error) == true)
                        {
                           
                                // Only a code of 0 lets the values be read. Any other code becomes
                                // errstring.
                                if (error == 0)
                                {
                                    Int32 nClosedLoopStatus;
                                    // Field 1 is the loop flag as an integer. Non-zero gives true.
                                    // A non-integer leaves false and records the failure.
                                    if (Int32.TryParse(strSplit[1].Trim(), out nClosedLoopStatus) == true)
                                    {
                                        ClosedLoopStatus = Convert.ToBoolean(nClosedLoopStatus);
                                    }
                                    else
                                    {
                                        errstring = command + "() has failed: An Error has occurred during " + strSplit[1].Trim() + " converstion to bool type";
                                    }

                                    double dKP;
                                    // Field 2 is KP, parsed with the invariant culture so that a
                                    // period is the decimal separator.
                                    if (Double.TryParse(strSplit[2].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out dKP) == true)
                                    {
                                        KP = dKP;
                                    }
                                    else
                                    {
                                        errstring = command + "() has failed: An Error has occurred during " + strSplit[2].Trim() + " converstion to double type";
                                    }

                                    double dKI;
                                    if (Double.TryParse(strSplit[3].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out dKI) == true)
                                    {
                                        KI = dKI;
                                    }
                                    else
                                    {
                                        errstring = command + "() has failed: An Error has occurred during " + strSplit[3].Trim() + " converstion to double type";
                                    }

                                    double dIntegrationTime;
                                    // Field 4 is IntegrationTime and the last field read. Trailing
                                    // fields are ignored.
                                    if (Double.TryParse(strSplit[4].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out dIntegrationTime) == true)
                                    {
                                        IntegrationTime = dIntegrationTime;
                                    }
                                    else
                                    {
                                        // A failure here overwrites any earlier parse message, so
                                        // errstring names the last field that failed.
                                        errstring = command + "() has failed: An Error has occurred during " + strSplit[4].Trim() + " converstion to double type";
                                    }
                                }
                                else
                                errstring = error.ToString();
                        }
                        else
                        {
                            // No value is read when field 0 is not an integer, so every output
                            // keeps its default.
                            errstring = command + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with fewer than five fields becomes errstring unchanged.
                        errstring = outputString;
                    }
                }
                else
                {
                    // An empty reply goes to LogResponseError, which fills errstring.
                    LogResponseError("Error_005", out errstring, command, outputString);
                }
            }
            else
            {
                // Socket failures leave the outputs at the defaults set at the top.
                if (socketResult == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (socketResult == -1)
                {
                    string str = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");

                    if (str.Length > 0)
                        errstring = errstring + str;
                }
            }

            // Returns -1 if any step wrote to errstring, even when some outputs were filled before
            // a later field failed.
            if (!string.IsNullOrEmpty(errstring))
                return -1;

            return 0;
        }

        #endregion

        #region PositionerCorrectorDual

        /// <summary>
        /// Set corrector settings for <paramref name="PositionerName"/> dual PID servitudes
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="ClosedLoopStatus">Closed-loop status (true = Closed-loop activated(default), false = Closed-loop desactivated)</param>
        /// <param name="KP">Corrector proportionnal gain (any zero or positive double)</param>
        /// <param name="KI">Corrector integral gain (any zero or positive double)</param>
        /// <param name="KD">Corrector differential gain (any zero or positive double)</param>
        /// <param name="IntegrationTime">Corrector integrator cut off frequency (zero or positive double in s from 0 to1)</param>
        /// <param name="DerivativeFilterCutOffFrequency">Corrector low pass filter cut off frequency (positive double in Hz)</param>
        /// <param name="KFeedForwardAcceleration">Corrector feed forward gain on pre-calculated acceleration (any zero or positive double)</param>
        /// <param name="KFeedForwardJerk">Corrector feed forward gain on pre-calculated jerk (any zero or positive double)</param>
        /// <param name="AntiWindUpTime">Corrector PID Anti-wind up time (zero or positive double in s)</param>
        /// <param name="errstring">Error or return string depending on the execute success (see Errors.txt)</param>
        /// <returns>0: If succeed, -1: If an error occurred</returns>
        public int PositionerCorrectorDualSet(string PositionerName, bool ClosedLoopStatus, double KP, double KI, double KD, double
            IntegrationTime, double DerivativeFilterCutOffFrequency, double KFeedForwardAcceleration, double KFeedForwardJerk, double AntiWindUpTime, out string errstring)
        {
            // Cleared so that only this call's failures make the method return -1.
            errstring = string.Empty;

            // Without a socket object, the method returns -1 with the Error_001 text before
            // building any command.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            
            // The command name sent to the controller for the dual corrector.
            string sFunctionName = "PositionerCorrectorDualSet";
            // Ten arguments: name, flag, KP, KI, KD, IntegrationTime,
            // DerivativeFilterCutOffFrequency, KFeedForwardAcceleration, KFeedForwardJerk,
            // AntiWindUpTime. There is no KS here, unlike in the PIDFFVelocity command. Each
            // double is formatted by m_strPrecision under the invariant culture.
            string sConcatArg = PositionerName.Trim() + "," + Convert.ToInt32(ClosedLoopStatus).ToString() + "," +
			KP.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + KI.ToString(m_strPrecision, CultureInfo.InvariantCulture)
             + "," + KD.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + IntegrationTime.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + DerivativeFilterCutOffFrequency.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + KFeedForwardAcceleration.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + KFeedForwardJerk.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + AntiWindUpTime.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            
            string command = sFunctionName + "(" + sConcatArg;
            command += ")";

            string outputString = string.Empty;

            // Sends the ten-argument command and waits for the reply. Only a result of 0 leads to
            // parsing.
            int socketResult = m_socket.DeviceQuery(command, out outputString);
          
            if (socketResult == 0)
            {
                if (outputString.Length > 0)
                {
                    // trim string
                    outputString = outputString.Trim();

                    // Extract error
                    int error = 0;
                    string[] strSplit = outputString.Split(new Char[] { ',' });

                    // A reply must have at least two fields before its error code is trusted. A
                    // shorter reply becomes errstring.
                    if (strSplit.Length >= 2)
                    {
                        if (Int32.TryParse(strSplit[0], out error) == true)
                        {
                           
                                // A non-zero code becomes the error text, and a code of 0 leaves
                                // errstring empty for success.
                                if (error != 0)
                                    errstring = error.ToString();
                        }
                        else
                        {
                            // Quotes the command and the unparsable first field so the caller sees
                            // both.
                            errstring = command + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = outputString;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, command, outputString);
                }
            }
            else
            {
                // Maps socket results: -2 gives the Error_001 text, and -1 gives the Error_007
                // text plus any socket error text.
                if (socketResult == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (socketResult == -1)
                {
                    string str = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");

                    if (str.Length > 0)
                        errstring = errstring + str;
                }
            }

            // A non-empty errstring from any branch makes the method return -1.
            if (!string.IsNullOrEmpty(errstring))
                return -1;

            return 0;
        }

        /// <summary>
        /// Get corrector settings for <paramref name="PositionerName"/> dual PID servitudes
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="ClosedLoopStatus">[OUT] Closed-loop status (true = Closed-loop activated(default), false = Closed-loop desactivated)</param>
        /// <param name="KP">[OUT] Corrector proportionnal gain (any zero or positive double)</param>
        /// <param name="KI">[OUT] Corrector integral gain (any zero or positive double)</param>
        /// <param name="KD">[OUT] Corrector differential gain (any zero or positive double)</param>
        /// <param name="IntegrationTime">[OUT] Corrector integrator cut off frequency (zero or positive double in s from 0 to1)</param>
        /// <param name="DerivativeFilterCutOffFrequency">[OUT] Corrector low pass filter cut off frequency (positive double in Hz)</param>
        /// <param name="KFeedForwardAcceleration">[OUT] Corrector feed forward gain on pre-calculated acceleration (any zero or positive double)</param>
        /// <param name="KFeedForwardJerk">[OUT] Corrector feed forward gain on pre-calculated jerk (any zero or positive double)</param>
        /// <param name="AntiWindUpTime">[OUT] Corrector PID Anti-wind up time (zero or positive double in s)</param>
        /// <param name="errstring">Error or return string depending on the execute success (see Errors.txt)</param>
        /// <returns>0: If succeed, -1: If an error occurred</returns>
        public int PositionerCorrectorDualGet(string PositionerName, out bool ClosedLoopStatus, out double KP, out double KI, out double KD, out double
            IntegrationTime, out double DerivativeFilterCutOffFrequency, out double KFeedForwardAcceleration, out double KFeedForwardJerk, out double AntiWindUpTime, out string errstring)
        {
            // errstring and all outputs receive defaults before the socket check so every return
            // path leaves them assigned.
            errstring = string.Empty;

            ClosedLoopStatus = false;

            // The nine values start at double.MinValue, or false for the flag, and change only
            // when their reply field parses.
            KP = double.MinValue;

            KI = double.MinValue;

            KD = double.MinValue;

            IntegrationTime= double.MinValue;

            DerivativeFilterCutOffFrequency= double.MinValue;

            KFeedForwardAcceleration= double.MinValue;

            KFeedForwardJerk= double.MinValue;

            AntiWindUpTime= double.MinValue;

            // With no socket object, the method returns -1 and the outputs keep the defaults set
            // just above.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sFunctionName = "PositionerCorrectorDualGet";
            // Nine placeholders follow the name: bool* for the loop status and eight double* for
            // KP through AntiWindUpTime. Their order sets the field indexes used below.
            string sConcatArg = PositionerName.Trim() + ",bool*,double*,double*,double*,double*,double*,double*,double*,double*";
            
            string command = sFunctionName + "(" + sConcatArg;
            command += ")";

            string outputString = string.Empty;

            int socketResult = m_socket.DeviceQuery(command, out outputString);
          
            if (socketResult == 0)
            {
                if (outputString.Length > 0)
                {
                    // trim string
                    outputString = outputString.Trim();

                    // Extract error
                    int error = 0;
                    string[] strSplit = outputString.Split(new Char[] { ',' });

                    // Requires 10 fields: the code at index 0 and nine values at indexes 1 to 9.
                    // Anything shorter is returned as the error text.
                    if (strSplit.Length >= 10)
                    {
                        if (Int32.TryParse(strSplit[0], out error) == true)
                        {
                           
                                // Values are read only for code 0. Any other code becomes
                                // errstring and leaves every output at its default.
                                if (error == 0)
                                {
                                    Int32 nClosedLoopStatus;
                                    // Field 1 is the loop status, where any non-zero integer gives
                                    // true. A non-integer leaves false and sets errstring.
                                    if (Int32.TryParse(strSplit[1].Trim(), out nClosedLoopStatus) == true)
                                    {
                                        ClosedLoopStatus = Convert.ToBoolean(nClosedLoopStatus);
                                    }
                                    else
                                    {
                                        errstring = command + "() has failed: An Error has occurred during " + strSplit[1].Trim() + " converstion to bool type";
                                    }

                                    double dKP;
                                    if (Double.TryParse(strSplit[2].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out dKP) == true)
                                    {
                                        KP = dKP;
                                    }
                                    else
                                    {
                                        errstring = command + "() has failed: An Error has occurred during " + strSplit[2].Trim() + " converstion to double type";
                                    }

                                    double dKI;
                                    if (Double.TryParse(strSplit[3].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out dKI) == true)
                                    {
                                        KI = dKI;
                                    }
                                    else
                                    {
                                        errstring = command + "() has failed: An Error has occurred during " + strSplit[3].Trim() + " converstion to double type";
                                    }

                                    double dKD;
                                    // Field 4 is KD, and field 5 follows immediately as
                                    // IntegrationTime because this corrector has no KS field.
                                    if (Double.TryParse(strSplit[4].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out dKD) == true)
                                    {
                                        KD = dKD;
                                    }
                                    else
                                    {
                                        errstring = command + "() has failed: An Error has occurred during " + strSplit[4].Trim() + " converstion to double type";
                                    }

                                    double dIntegrationTime;
                                    // Index 5 is IntegrationTime here but index 6 in the
                                    // PIDFFVelocity reply, so the two parsers cannot share
                                    // indexes.
                                    if (Double.TryParse(strSplit[5].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out dIntegrationTime) == true)
                                    {
                                        IntegrationTime = dIntegrationTime;
                                    }
                                    else
                                    {
                                        errstring = command + "() has failed: An Error has occurred during " + strSplit[5].Trim() + " converstion to double type";
                                    }

                                    double dDerivativeFilterCutOffFrequency;
                                    if (Double.TryParse(strSplit[6].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out dDerivativeFilterCutOffFrequency) == true)
                                    {
                                        DerivativeFilterCutOffFrequency = dDerivativeFilterCutOffFrequency;
                                    }
                                    else
                                    {
                                        errstring = command + "() has failed: An Error has occurred during " + strSplit[6].Trim() + " converstion to double type";
                                    }

                                    double dKFeedForwardAcceleration;
                                    // Indexes 7 and 8 hold the acceleration and jerk feed-forward
                                    // gains, in the order of their placeholders.
                                    if (Double.TryParse(strSplit[7].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out dKFeedForwardAcceleration) == true)
                                    {
                                        KFeedForwardAcceleration = dKFeedForwardAcceleration;
                                    }
                                    else
                                    {
                                        errstring = command + "() has failed: An Error has occurred during " + strSplit[7].Trim() + " converstion to double type";
                                    }

                                    double dKFeedForwardJerk;
                                    if (Double.TryParse(strSplit[8].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out dKFeedForwardJerk) == true)
                                    {
                                        KFeedForwardJerk = dKFeedForwardJerk;
                                    }
                                    else
                                    {
                                        errstring = command + "() has failed: An Error has occurred during " + strSplit[8].Trim() + " converstion to double type";
                                    }

                                    double dAntiWindUpTime;
                                    // Index 9 is AntiWindUpTime and the last field read. A parse
                                    // failure leaves it at double.MinValue.
                                    if (Double.TryParse(strSplit[9].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out dAntiWindUpTime) == true)
                                    {
                                        AntiWindUpTime = dAntiWindUpTime;
                                    }
                                    else
                                    {
                                        // Parsing continues past failures, so errstring holds the
                                        // message of the last failing field, and fields parsed
                                        // before it keep their values.
                                        errstring = command + "() has failed: An Error has occurred during " + strSplit[9].Trim() + " converstion to double type";
                                    }
                                }
                                else
                                errstring = error.ToString();
                        }
                        else
                        {
                            // A non-integer error code skips all value parsing, and the outputs
                            // keep their defaults.
                            errstring = command + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with fewer than ten fields is returned as the error text.
                        errstring = outputString;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, command, outputString);
                }
            }
            else
            {
                // Socket failures leave all nine outputs at their defaults.
                if (socketResult == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (socketResult == -1)
                {
                    string str = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");

                    if (str.Length > 0)
                        errstring = errstring + str;
                }
            }

            // Returns -1 whenever any text was written to errstring, including after a partial
            // parse.
            if (!string.IsNullOrEmpty(errstring))
                return -1;

            return 0;
        }

        #endregion

        #region PositionerCompensationDualLoopNotchFilter
        /// <summary>
        /// Set settings for <paramref name="PositionerName"/> correction notch filter to limit an oscillating frequency from the current 
        /// Proportional Integral Derivative (PID) loop
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="NotchNumber">Selected notch number (1 or 2)</param>
        /// <param name="NotchFrequency">Correction frequency (zero or positive double in Hz from 0 to Nyquist frequency 0-8kHz)</param>
        /// <param name="NotchBandwidth">Correction frequency spread (zero or positive double in Hz)</param>
        /// <param name="NotchGain">Gain correction (zero or positive double)</param>
        /// <param name="errstring">Error or return string depending on the execute success (see Errors.txt)</param>
        /// <returns>0: If succeed, -1: If an error occurred</returns>
        public int PositionerCompensationDualLoopNotchFilterSet(string PositionerName, int NotchNumber, double NotchFrequency, double NotchBandwidth, double NotchGain, out string errstring)
        {
            // Cleared so that only this call's failures count toward the return value.
            errstring = string.Empty;

            // Without a socket object, the method returns -1 with the Error_001 text before
            // anything is built.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            
            // The command name sent for the notch-filter settings.
            string sFunctionName = "PositionerCompensationDualLoopNotchFilterSet";
            // NotchNumber is written as a plain integer under the invariant culture rather than
            // through m_strPrecision. It is not range-checked here, so a value such as 3 is sent
            // as is, and any rejection comes back as a controller error code. The three doubles
            // follow in frequency, bandwidth, gain order.
            string sConcatArg = PositionerName.Trim() + "," + NotchNumber.ToString(CultureInfo.InvariantCulture) + "," +
			NotchFrequency.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + NotchBandwidth.ToString(m_strPrecision, CultureInfo.InvariantCulture)
             + "," + NotchGain.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            
            string command = sFunctionName + "(" + sConcatArg;
            command += ")";

            string outputString = string.Empty;

            // One query per call, and only a result of 0 leads to reply parsing.
            int socketResult = m_socket.DeviceQuery(command, out outputString);
          
            if (socketResult == 0)
            {
                if (outputString.Length > 0)
                {
                    // trim string
                    outputString = outputString.Trim();

                    // Extract error
                    int error = 0;
                    string[] strSplit = outputString.Split(new Char[] { ',' });

                    // Needs at least two fields. A shorter reply is returned as the error text.
                    if (strSplit.Length >= 2)
                    {
                        if (Int32.TryParse(strSplit[0], out error) == true)
                        {
                           
                                // A non-zero code, for example -17, becomes errstring "-17" and
                                // makes the method return -1.
                                if (error != 0)
                                    errstring = error.ToString();
                        }
                        else
                        {
                            errstring = command + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = outputString;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, command, outputString);
                }
            }
            else
            {
                // Result -2 gives the Error_001 text. Result -1 gives the Error_007 text plus the
                // socket's last error, if any.
                if (socketResult == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (socketResult == -1)
                {
                    string str = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");

                    if (str.Length > 0)
                        errstring = errstring + str;
                }
            }

            // Success means nothing on any path wrote to errstring.
            if (!string.IsNullOrEmpty(errstring))
                return -1;

            return 0;
        }

        /// <summary>
        /// Get settings for <paramref name="PositionerName"/> correction notch filter to limit an oscillating frequency from the current 
        /// Proportional Integral Derivative (PID) loop
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="NotchNumber">Selected notch number (1 or 2)</param>
        /// <param name="NotchFrequency">[OUT] Correction frequency (zero or positive double in Hz from 0 to Nyquist frequency 0-8kHz)</param>
        /// <param name="NotchBandwidth">[OUT] Correction frequency spread (zero or positive double in Hz)</param>
        /// <param name="NotchGain">[OUT] Gain correction (zero or positive double)</param>
        /// <param name="errstring">Error or return string depending on the execute success (see Errors.txt)</param>
        /// <returns>0: If succeed, -1: If an error occurred</returns>
        public int PositionerCompensationDualLoopNotchFilterGet(string PositionerName, int NotchNumber, out double NotchFrequency, out double NotchBandwidth, out double NotchGain, out string errstring)
        {
            // All outputs get defaults first so the early return and every failure path leave them
            // assigned.
            errstring = string.Empty;

            // The three notch values stay at double.MinValue unless their reply fields parse. This
            // method has no loop-status output.
            NotchFrequency = double.MinValue;

            NotchBandwidth = double.MinValue;

            NotchGain = double.MinValue;

            // Without a socket object, the method returns -1 and the three outputs keep
            // double.MinValue.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string sFunctionName = "PositionerCompensationDualLoopNotchFilterGet";
            // NotchNumber is a real input value placed before the three double* placeholders, so
            // it selects which notch's frequency, bandwidth and gain are asked for.
            string sConcatArg = PositionerName.Trim() + "," + NotchNumber.ToString(CultureInfo.InvariantCulture) + ",double*,double*,double*";
            
            string command = sFunctionName + "(" + sConcatArg;
            command += ")";

            string outputString = string.Empty;

            // Sends the query. The reply should hold the code followed by three values.
            int socketResult = m_socket.DeviceQuery(command, out outputString);
          
            if (socketResult == 0)
            {
                if (outputString.Length > 0)
                {
                    // trim string
                    outputString = outputString.Trim();

                    // Extract error
                    int error = 0;
                    string[] strSplit = outputString.Split(new Char[] { ',' });

                    // Requires 4 fields: the code plus the three values. Fewer fields makes the
                    // raw reply the error text.
                    if (strSplit.Length >= 4)
                    {
                        // A non-integer first field skips the value parsing entirely.
                        if (Int32.TryParse(strSplit[0], out error) == true)
                        {
                           
                                // The three values are read only when the code is 0.
                                if (error == 0)
                                {
                                    double dNotchFrequency;
                                    // With no boolean in this reply, index 1 is already a double:
                                    // the notch frequency, parsed with the invariant culture.
                                    if (Double.TryParse(strSplit[1].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out dNotchFrequency) == true)
                                    {
                                        NotchFrequency = dNotchFrequency;
                                    }
                                    else
                                    {
                                        errstring = command + "() has failed: An Error has occurred during " + strSplit[1].Trim() + " converstion to double type";
                                    }

                                    double dNotchBandwidth;
                                    // Index 2 is the bandwidth. A failure leaves double.MinValue
                                    // and records the message.
                                    if (Double.TryParse(strSplit[2].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out dNotchBandwidth) == true)
                                    {
                                        NotchBandwidth = dNotchBandwidth;
                                    }
                                    else
                                    {
                                        errstring = command + "() has failed: An Error has occurred during " + strSplit[2].Trim() + " converstion to double type";
                                    }

                                    double dNotchGain;
                                    // Index 3 is the gain and the last field read. A failure here
                                    // overwrites any earlier message in errstring.
                                    if (Double.TryParse(strSplit[3].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out dNotchGain) == true)
                                    {
                                        NotchGain = dNotchGain;
                                    }
                                    else
                                    {
                                        errstring = command + "() has failed: An Error has occurred during " + strSplit[3].Trim() + " converstion to double type";
                                    }
                                }
                                else
                                errstring = error.ToString();
                        }
                        else
                        {
                            // A non-integer code leaves all three outputs at double.MinValue.
                            errstring = command + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with fewer than four fields becomes errstring unchanged.
                        errstring = outputString;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, command, outputString);
                }
            }
            else
            {
                // Socket failures leave the outputs at their defaults.
                if (socketResult == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (socketResult == -1)
                {
                    string str = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");

                    if (str.Length > 0)
                        errstring = errstring + str;
                }
            }

            // Returns -1 if any path, including a single failed field, wrote to errstring.
            if (!string.IsNullOrEmpty(errstring))
                return -1;

            return 0;
        }

        #endregion

        #region PositionerCompensationDualLoopPhaseCorrectionFilter
        /// <summary>
        /// Set settings for <paramref name="PositionerName"/> correction phase lead filter to adjust the phase of the current 
        /// Proportional Integral Derivative (PID) loop by preventing from phase rolling at final stage
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="PhaseCorrectionFilterNumber">Phase correction filter number (1 or 2)</param>
        /// <param name="PhaseCorrectionFn">Numerator frequency correction (zero and positive double in Hz from 0 to Nyquist 0-8kHz)</param>
        /// <param name="PhaseCorrectionFd">Denominator frequency correction (zero and positive double in Hz from 0 to Nyquist 0-8kHz)</param>
        /// <param name="PhaseCorrectionGain">Phase correction gain (zero or positive double)</param>
        /// <param name="errstring">Error or return string depending on the execute success (see Errors.txt)</param>
        /// <returns>0: If succeed, -1: If an error occurred</returns>
        public int PositionerCompensationDualLoopPhaseCorrectionFilterSet(string PositionerName, int PhaseCorrectionFilterNumber, double PhaseCorrectionFn, double PhaseCorrectionFd, double PhaseCorrectionGain, out string errstring)
        {
            // Cleared so that only this call's failures decide the return value.
            errstring = string.Empty;

            // Without a socket object, the method returns -1 with the Error_001 text and sends
            // nothing.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }
            
            // The command name sent for the phase-correction filter settings.
            string sFunctionName = "PositionerCompensationDualLoopPhaseCorrectionFilterSet";
            // The filter number is written as a plain integer and is not range-checked here. Fn,
            // Fd and the gain follow, formatted by m_strPrecision under the invariant culture,
            // giving a command such as
            // PositionerCompensationDualLoopPhaseCorrectionFilterSet(G1.P1,1,<Fn>,<Fd>,<Gain>).
            string sConcatArg = PositionerName.Trim() + "," + PhaseCorrectionFilterNumber.ToString(CultureInfo.InvariantCulture) + "," +
			PhaseCorrectionFn.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + PhaseCorrectionFd.ToString(m_strPrecision, CultureInfo.InvariantCulture)
             + "," + PhaseCorrectionGain.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            
            string command = sFunctionName + "(" + sConcatArg;
            command += ")";

            string outputString = string.Empty;

            // Sends the command. Only a result of 0 reaches the reply checks.
            int socketResult = m_socket.DeviceQuery(command, out outputString);
          
            if (socketResult == 0)
            {
                if (outputString.Length > 0)
                {
                    // trim string
                    outputString = outputString.Trim();

                    // Extract error
                    int error = 0;
                    string[] strSplit = outputString.Split(new Char[] { ',' });

                    // At least two fields are required. A shorter reply is returned as the error
                    // text.
                    if (strSplit.Length >= 2)
                    {
                        if (Int32.TryParse(strSplit[0], out error) == true)
                        {
                           
                                // A non-zero code becomes errstring, and a code of 0 leaves it
                                // empty.
                                if (error != 0)
                                    errstring = error.ToString();
                        }
                        else
                        {
                            errstring = command + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = outputString;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, command, outputString);
                }
            }
            else
            {
                // Result -2 gives the Error_001 text. Result -1 gives the Error_007 text with the
                // socket's last error appended when there is one.
                if (socketResult == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (socketResult == -1)
                {
                    string str = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");

                    if (str.Length > 0)
                        errstring = errstring + str;
                }
            }

            // As in every method here, a non-empty errstring means -1, otherwise 0.
            if (!string.IsNullOrEmpty(errstring))
                return -1;

            return 0;
        }

        #endregion
    }
}
