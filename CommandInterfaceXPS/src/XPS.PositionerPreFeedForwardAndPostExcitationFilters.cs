using System;
using System.Net.Sockets;
using System.Text;
using System.Globalization;
using Pelrevan.Communication;
using Pelrevan.Communication.TCPIP;
using System.Resources;

namespace CommandInterfaceXPS
{
    public partial class XPS
    {
        #region API Commands
        /// <summary>
        /// Return Position filters numbers and coefficients for a given positioner
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="PhaseCorrectionFilterNumber">Positioner filter number</param>
        /// <param name="PhaseCorrectionFn">Output Cutt-off frequency of the low pass filter (set 0 to disable it) (unit=Hz)</param>
        /// <param name="PhaseCorrectionFd">Output Width of the notch filter (set 0 to disable it) (unit=Hz)</param>
        /// <param name="PhaseCorrectionGain">Output Output Gain of the notch filter (set 0 to disable it) (unit=none)</param>
        /// <param name="errstring">error string</param>
        /// <returns>0 if OK, -1 otherwise</returns>
        public int PositionerCompensationPreFeedForwardPhaseCorrectionFilterGet(string PositionerName, int PhaseCorrectionFilterNumber, out double PhaseCorrectionFn, out double PhaseCorrectionFd, out double PhaseCorrectionGain, out string errstring)
        {
            // Init error string
            errstring = string.Empty;
            // Init output values
            PhaseCorrectionFn = double.MinValue;
            // Outputs start at double.MinValue so that a caller can tell a value the device never
            // supplied from a real reading. A genuine 0 can mean "disabled" for these filters.
            PhaseCorrectionFd = double.MinValue;
            PhaseCorrectionGain = double.MinValue;

            // Return an error if socket is null
            if (m_socket == null)
            {
                // Error: not connected
                errstring = m_resManager.GetString("Error_001");
                // This returns before anything is sent. PositionerName is not touched on this
                // path, so a null name does not throw here.
                return -1;
            }

            // Execute Query
            string cmdName = "PositionerCompensationPreFeedForwardPhaseCorrectionFilterGet";
            // Each "double*" token reserves one output slot that the device fills in its reply.
            // The three here match the three values read back from fields 1 to 3. Adding or
            // removing a token without changing the field checks below shifts every parsed value.
            string parameters = PositionerName.Trim() + "," + PhaseCorrectionFilterNumber.ToString("d", CultureInfo.InvariantCulture) + ",double*,double*,double*";
            string cmd = cmdName + "(" + parameters;
            cmd += ")";

            string retString = string.Empty;
            // The reply is expected as comma-separated fields: the device error code first, then
            // one field per "double*" slot in the order they were sent. For example,
            // "0,100,20,0.5" gives Fn = 100, Fd = 20 and Gain = 0.5.
            int nRet = m_socket.DeviceQuery(cmd, out retString);
            if (nRet == 0)
            {
                if (retString.Length > 0)
                {
                    // Trim the response
                    retString = retString.Trim();

                    int nRetCommand = 0;

                    // Parse response using comma for the separator
                    string[] strRet = retString.Split(new char[] { ',' });

                    // At least four fields are needed: the error code plus the three values. A
                    // shorter reply is not parsed and its whole trimmed text becomes the error
                    // string. Extra trailing fields are ignored.
                    if (strRet.Length >= 4)
                    {
                        // Parse error code to response error value
                        if (int.TryParse(strRet[0], out nRetCommand))
                        {
                            // A nonzero device code is returned only as its digits, for example
                            // "-17". The outputs then stay at double.MinValue because the value
                            // fields are never read.
                            if (nRetCommand != 0)
                            {
                                errstring = nRetCommand.ToString();
                            }
                            else
                            {   // Parse response to an array of parameters value

                                // Each field is parsed on its own, so one bad field does not stop
                                // the others. A field that fails keeps its double.MinValue
                                // sentinel. If several fail, each failure overwrites errstring, so
                                // only the message for the last bad field survives.
                                double dValue;
                                if (double.TryParse(strRet[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    PhaseCorrectionFn = dValue;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + strRet[1].Trim() + " converstion to double type";
                                }
                                if (double.TryParse(strRet[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    PhaseCorrectionFd = dValue;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + strRet[2].Trim() + " converstion to double type";
                                }
                                if (double.TryParse(strRet[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    PhaseCorrectionGain = dValue;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + strRet[3].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            errstring = cmd + "() has failed: An Error has occurred during " + strRet[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = retString;
                    }
                }
                else
                {
                    // The connection worked but the reply was empty. The message is built by
                    // LogResponseError from the "Error_005" resource, and the outputs stay at
                    // double.MinValue.
                    LogResponseError("Error_005", out errstring, cmd, retString);
                }
            }
            else if (nRet == -2)
            {
                // Error: not connected
                errstring = m_resManager.GetString("Error_001");
            }
            else if (nRet == -1)
            {
                // On a socket error, the socket's own last-error text is appended to the localized
                // "Error_007" prefix, but only when that text is non-empty.
                string lerStr =  m_socket.GetLastError();

                // Error: Socket error
                errstring = m_resManager.GetString("Error_007");
                if (lerStr.Length > 0)
                {
                    errstring += lerStr;
                }
            }

            // Return if an error has been detected
            if (!string.IsNullOrEmpty(errstring))
            {
                // Success is decided only by errstring being empty. Any branch that sets a message
                // makes the method return -1, even after some outputs were parsed.
                return -1;
            }

            return 0;
        }


        /// <summary>
        /// Set Position filters numbers and coefficients for a given positioner
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="PhaseCorrectionFilterNumber">Positioner filter number</param>
        /// <param name="PhaseCorrectionFn">Cutt-off frequency of the low pass filter (set 0 to disable it) (unit=Hz)</param>
        /// <param name="PhaseCorrectionFd">Width of the notch filter (set 0 to disable it) (unit=Hz)</param>
        /// <param name="PhaseCorrectionGain">Output Gain of the notch filter (set 0 to disable it) (unit=none)</param>
        /// <param name="errstring">error string</param>
        /// <returns>0 if OK, -1 otherwise</returns>
        public int PositionerCompensationPreFeedForwardPhaseCorrectionFilterSet(string PositionerName, int PhaseCorrectionFilterNumber, double PhaseCorrectionFn, double PhaseCorrectionFd, double PhaseCorrectionGain, out string errstring)
        {
            // Init error string
            errstring = string.Empty;

            // Return an error if socket is null
            if (m_socket == null)
            {
                // Error: not connected
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Execute Query
            string cmdName = "PositionerCompensationPreFeedForwardPhaseCorrectionFilterSet";
            // Every value is formatted with the invariant culture, so the decimal mark is always
            // '.'. A culture that writes 12.5 as "12,5" would add a comma inside a value and shift
            // every later argument by one position in the comma-separated command.
            string parameters = PositionerName.Trim() + "," + PhaseCorrectionFilterNumber.ToString("d", CultureInfo.InvariantCulture) + "," + PhaseCorrectionFn.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + PhaseCorrectionFd.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + PhaseCorrectionGain.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            string cmd = cmdName + "(" + parameters;
            cmd += ")";

            string retString = string.Empty;
            // The reply text is reused for error reporting, so its exact content matters when the
            // device replies with fewer fields than expected.
            int nRet = m_socket.DeviceQuery(cmd, out retString);
            if (nRet == 0)
            {
                if (retString.Length > 0)
                {
                    // Trim the response
                    retString = retString.Trim();

                    int nRetCommand = 0;

                    // Parse response using comma for the separator
                    string[] strRet = retString.Split(new char[] { ',' });

                    // A set command has no output slots, yet the reply must still hold at least
                    // two fields. A reply that is only the error code, such as "0", has one field,
                    // so its text becomes the error string and the call returns -1.
                    if (strRet.Length >= 2)
                    {
                        // Parse error code to response error value
                        if (int.TryParse(strRet[0], out nRetCommand))
                        {
                            // Only field 0 is checked. Any further fields in the reply are ignored
                            // for set commands.
                            if (nRetCommand != 0)
                            {
                                errstring = nRetCommand.ToString();
                            }
                        }
                        else
                        {
                            errstring = cmd + "() has failed: An Error has occurred during " + strRet[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Here the trimmed reply itself is the error message. This path covers any
                        // reply that has fewer than two comma-separated fields.
                        errstring = retString;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmd, retString);
                }
            }
            else if (nRet == -2)
            {
                // Error: not connected
                errstring = m_resManager.GetString("Error_001");
            }
            else if (nRet == -1)
            {
                string lerStr = m_socket.GetLastError();

                // Error: Socket error
                errstring = m_resManager.GetString("Error_007");
                if (lerStr.Length > 0)
                {
                    errstring += lerStr;
                }
            }

            // Return if an error has been detected
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            // A return of 0 means the device accepted the command with code 0. It does not confirm
            // which values the device actually stored.
            return 0;
        }

        /// <summary>
        /// Return Frequency notchs filters numbers and coefficients for a given positioner
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="NotchFrequency1">Output Center Frequency of the filter number 1 (unit=Hz)</param>
        /// <param name="NotchBandwidth1">Output Width of the notch filter 1 (unit=Hz)</param>
        /// <param name="NotchGain1">Output Output Gain of the notch filter 1 (set 0 to disable it) (unit=none)</param>
        /// <param name="NotchFrequency2">Output Center Frequency of the filter number 2 (unit=Hz)</param>
        /// <param name="NotchBandwidth2">Output Width of the notch filter 2 (unit=Hz)</param>
        /// <param name="NotchGain2">Output Output Gain of the notch filter 2 (set 0 to disable it) (unit=none)</param>
        /// <param name="NotchFrequency3">Output Center Frequency of the filter number 3 (unit=Hz)</param>
        /// <param name="NotchBandwidth3">Output Width of the notch filter 3 (unit=Hz)</param>
        /// <param name="NotchGain3">Output Output Gain of the notch filter 3 (set 0 to disable it) (unit=none)</param>
        /// <param name="errstring">error string</param>
        /// <returns>0 if OK, -1 otherwise</returns>
        public int PositionerCompensationFrequencyNotchsGet(string PositionerName, out double NotchFrequency1, out double NotchBandwidth1, out double NotchGain1, out double NotchFrequency2, out double NotchBandwidth2, out double NotchGain2, out double NotchFrequency3, out double NotchBandwidth3, out double NotchGain3, out string errstring)
        {
            // Init error string
            errstring = string.Empty;
            // Init output values
            NotchFrequency1 = double.MinValue;
            // Every output is preset so that all nine are definitely assigned before any early
            // return.
            NotchBandwidth1 = double.MinValue;
            NotchGain1 = double.MinValue;
            NotchFrequency2 = double.MinValue;
            NotchBandwidth2 = double.MinValue;
            NotchGain2 = double.MinValue;
            NotchFrequency3 = double.MinValue;
            NotchBandwidth3 = double.MinValue;
            NotchGain3 = double.MinValue;

            // Return an error if socket is null
            if (m_socket == null)
            {
                // Error: not connected
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Execute Query
            string cmdName = "PositionerCompensationFrequencyNotchsGet";
            // Nine "double*" slots are sent, three per notch in the order frequency, bandwidth,
            // gain. This order must match the field indexes 1 to 9 read below.
            string parameters = PositionerName.Trim() + ",double*,double*,double*,double*,double*,double*,double*,double*,double*";
            string cmd = cmdName + "(" + parameters;
            cmd += ")";

            string retString = string.Empty;
            int nRet = m_socket.DeviceQuery(cmd, out retString);
            if (nRet == 0)
            {
                if (retString.Length > 0)
                {
                    // Trim the response
                    retString = retString.Trim();

                    int nRetCommand = 0;

                    // Parse response using comma for the separator
                    string[] strRet = retString.Split(new char[] { ',' });

                    // Ten fields are required: the error code plus nine values. A reply such as
                    // "0,50,5,0.1,120,10,0.2,0,0,0" gives notch 1 = 50 Hz, 5 Hz wide, gain 0.1,
                    // notch 2 = 120 Hz, and notch 3 all zero.
                    if (strRet.Length >= 10)
                    {
                        // Parse error code to response error value
                        if (int.TryParse(strRet[0], out nRetCommand))
                        {
                            if (nRetCommand != 0)
                            {
                                errstring = nRetCommand.ToString();
                            }
                            else
                            {   // Parse response to an array of parameters value

                                // The nine fields are parsed independently. A failed field keeps
                                // double.MinValue, while the fields after it are still filled in.
                                double dValue;
                                if (double.TryParse(strRet[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    NotchFrequency1 = dValue;
                                }
                                else
                                {
                                    // Messages from later failures replace this one. With several
                                    // bad fields, the caller sees only the last of them.
                                    errstring = cmd + "() has failed: An Error has occurred during " + strRet[1].Trim() + " converstion to double type";
                                }
                                if (double.TryParse(strRet[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    NotchBandwidth1 = dValue;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + strRet[2].Trim() + " converstion to double type";
                                }
                                if (double.TryParse(strRet[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    NotchGain1 = dValue;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + strRet[3].Trim() + " converstion to double type";
                                }
                                if (double.TryParse(strRet[4].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    NotchFrequency2 = dValue;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + strRet[4].Trim() + " converstion to double type";
                                }
                                if (double.TryParse(strRet[5].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    NotchBandwidth2 = dValue;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + strRet[5].Trim() + " converstion to double type";
                                }
                                if (double.TryParse(strRet[6].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    NotchGain2 = dValue;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + strRet[6].Trim() + " converstion to double type";
                                }
                                if (double.TryParse(strRet[7].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    NotchFrequency3 = dValue;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + strRet[7].Trim() + " converstion to double type";
                                }
                                if (double.TryParse(strRet[8].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    NotchBandwidth3 = dValue;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + strRet[8].Trim() + " converstion to double type";
                                }
                                if (double.TryParse(strRet[9].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    NotchGain3 = dValue;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + strRet[9].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            errstring = cmd + "() has failed: An Error has occurred during " + strRet[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with fewer than ten fields is treated as an error text, and none
                        // of the nine outputs is assigned.
                        errstring = retString;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmd, retString);
                }
            }
            else if (nRet == -2)
            {
                // Error: not connected
                errstring = m_resManager.GetString("Error_001");
            }
            else if (nRet == -1)
            {
                string lerStr = m_socket.GetLastError();

                // Error: Socket error
                errstring = m_resManager.GetString("Error_007");
                if (lerStr.Length > 0)
                {
                    errstring += lerStr;
                }
            }

            // Return if an error has been detected
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Set Position filters numbers and coefficients for a given positioner
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="NotchFrequency1">Center Frequency of the notch filter 1 (set 0 to disable it) (unit=Hz)</param>
        /// <param name="NotchBandwidth1">Width of the notch filter 1 (set 0 to disable it) (unit=Hz)</param>
        /// <param name="NotchGain1">Output Gain of the notch filter 1 (set 0 to disable it) (unit=none)</param>
        /// <param name="NotchFrequency2">Center Frequency of the notch filter  2 (set 0 to disable it) (unit=Hz)</param>
        /// <param name="NotchBandwidth2">Width of the notch filter 2 (set 0 to disable it) (unit=Hz)</param>
        /// <param name="NotchGain2">Output Gain of the notch filter 2 (set 0 to disable it) (unit=none)</param>
        /// <param name="NotchFrequency3">Center Frequency of the notch filter  3 (set 0 to disable it) (unit=Hz)</param>
        /// <param name="NotchBandwidth3">Width of the notch filter 3 (set 0 to disable it) (unit=Hz)</param>
        /// <param name="NotchGain3">Output Gain of the notch filter 3 (set 0 to disable it) (unit=none)</param>
        /// <param name="errstring">error string</param>
        /// <returns>0 if OK, -1 otherwise</returns>
        public int PositionerCompensationFrequencyNotchsSet(string PositionerName, double NotchFrequency1, double NotchBandwidth1, double NotchGain1, double NotchFrequency2, double NotchBandwidth2, double NotchGain2, double NotchFrequency3, double NotchBandwidth3, double NotchGain3, out string errstring)
        {
            // Init error string
            errstring = string.Empty;

            // Return an error if socket is null
            if (m_socket == null)
            {
                // Error: not connected
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Execute Query
            string cmdName = "PositionerCompensationFrequencyNotchsSet";
            // The argument order must match the device's expected order: frequency, bandwidth and
            // gain for notch 1, then notch 2, then notch 3. Each value uses the shared
            // m_strPrecision format with the invariant culture, so the precision of what is sent
            // depends on that format string.
            string parameters = PositionerName.Trim() + "," + NotchFrequency1.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + NotchBandwidth1.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + NotchGain1.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + NotchFrequency2.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + NotchBandwidth2.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + NotchGain2.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + NotchFrequency3.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + NotchBandwidth3.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + NotchGain3.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            string cmd = cmdName + "(" + parameters;
            cmd += ")";

            string retString = string.Empty;
            int nRet = m_socket.DeviceQuery(cmd, out retString);
            if (nRet == 0)
            {
                if (retString.Length > 0)
                {
                    // Trim the response
                    retString = retString.Trim();

                    int nRetCommand = 0;

                    // Parse response using comma for the separator
                    string[] strRet = retString.Split(new char[] { ',' });

                    // As with the other set commands, a reply with only one field fails this check
                    // even if that field is "0".
                    if (strRet.Length >= 2)
                    {
                        // Parse error code to response error value
                        if (int.TryParse(strRet[0], out nRetCommand))
                        {
                            if (nRetCommand != 0)
                            {
                                errstring = nRetCommand.ToString();
                            }
                        }
                        else
                        {
                            errstring = cmd + "() has failed: An Error has occurred during " + strRet[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = retString;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmd, retString);
                }
            }
            else if (nRet == -2)
            {
                // Error: not connected
                errstring = m_resManager.GetString("Error_001");
            }
            else if (nRet == -1)
            {
                string lerStr = m_socket.GetLastError();

                // Error: Socket error
                errstring = m_resManager.GetString("Error_007");
                if (lerStr.Length > 0)
                {
                    errstring += lerStr;
                }
            }

            // Return if an error has been detected
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Return Spatial Pediodic notchs filters numbers and coefficients for a given positioner
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="SpatialNotchStep1">Output Center Step number of the filter number 1 (unit=Hz)</param>
        /// <param name="SpatialNotchBandwidth1">Output Width of the spatial Notch 1 (unit=Hz)</param>
        /// <param name="SpatialNotchGain1">Output Output Gain of the spatial Notch 1 (unit=none)</param>
        /// <param name="SpatialNotchStep2">Output Center Step number of the filter number 2 (unit=Hz)</param>
        /// <param name="SpatialNotchBandwidth2">Output Width of the spatial Notch 2 (unit=Hz)</param>
        /// <param name="SpatialNotchGain2">Output Output Gain of the spatial Notch 2  (unit=none)</param>
        /// <param name="SpatialNotchStep3">Output Center Step number of the filter number 3 (unit=Hz)</param>
        /// <param name="SpatialNotchBandwidth3">Output Width of the spatial Notch 3 (unit=Hz)</param>
        /// <param name="SpatialNotchGain3">Output Output Gain of the spatial Notch 3 (unit=none)</param>
        /// <param name="errstring">error string</param>
        /// <returns>0 if OK, -1 otherwise</returns>
        public int PositionerCompensationSpatialPeriodicNotchsGet(string PositionerName, out double SpatialNotchStep1, out double SpatialNotchBandwidth1, out double SpatialNotchGain1, out double SpatialNotchStep2, out double SpatialNotchBandwidth2, out double SpatialNotchGain2, out double SpatialNotchStep3, out double SpatialNotchBandwidth3, out double SpatialNotchGain3, out string errstring)
        {
            // Init error string
            errstring = string.Empty;
            // Init output values
            SpatialNotchStep1 = double.MinValue;
            SpatialNotchBandwidth1 = double.MinValue;
            SpatialNotchGain1 = double.MinValue;
            SpatialNotchStep2 = double.MinValue;
            SpatialNotchBandwidth2 = double.MinValue;
            SpatialNotchGain2 = double.MinValue;
            SpatialNotchStep3 = double.MinValue;
            SpatialNotchBandwidth3 = double.MinValue;
            SpatialNotchGain3 = double.MinValue;

            // Return an error if socket is null
            if (m_socket == null)
            {
                // Error: not connected
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Execute Query
            string cmdName = "PositionerCompensationSpatialPeriodicNotchsGet";
            // The same nine-slot layout as the frequency notches: step, bandwidth and gain for
            // spatial notches 1, 2 and 3 in that order.
            string parameters = PositionerName.Trim() + ",double*,double*,double*,double*,double*,double*,double*,double*,double*";
            string cmd = cmdName + "(" + parameters;
            cmd += ")";

            string retString = string.Empty;
            int nRet = m_socket.DeviceQuery(cmd, out retString);
            if (nRet == 0)
            {
                if (retString.Length > 0)
                {
                    // Trim the response
                    retString = retString.Trim();

                    int nRetCommand = 0;

                    // Parse response using comma for the separator
                    string[] strRet = retString.Split(new char[] { ',' });

                    // Ten fields are required: the error code plus nine values read from indexes 1
                    // to 9.
                    if (strRet.Length >= 10)
                    {
                        // Parse error code to response error value
                        if (int.TryParse(strRet[0], out nRetCommand))
                        {
                            if (nRetCommand != 0)
                            {
                                errstring = nRetCommand.ToString();
                            }
                            else
                            {   // Parse response to an array of parameters value

                                // The outputs are filled field by field. A reply whose fields are
                                // partly unparseable still fills the good ones, but the method
                                // returns -1.
                                double dValue;
                                if (double.TryParse(strRet[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    SpatialNotchStep1 = dValue;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + strRet[1].Trim() + " converstion to double type";
                                }
                                if (double.TryParse(strRet[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    SpatialNotchBandwidth1 = dValue;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + strRet[2].Trim() + " converstion to double type";
                                }
                                if (double.TryParse(strRet[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    SpatialNotchGain1 = dValue;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + strRet[3].Trim() + " converstion to double type";
                                }
                                if (double.TryParse(strRet[4].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    SpatialNotchStep2 = dValue;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + strRet[4].Trim() + " converstion to double type";
                                }
                                if (double.TryParse(strRet[5].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    SpatialNotchBandwidth2 = dValue;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + strRet[5].Trim() + " converstion to double type";
                                }
                                if (double.TryParse(strRet[6].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    SpatialNotchGain2 = dValue;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + strRet[6].Trim() + " converstion to double type";
                                }
                                if (double.TryParse(strRet[7].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    SpatialNotchStep3 = dValue;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + strRet[7].Trim() + " converstion to double type";
                                }
                                if (double.TryParse(strRet[8].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    SpatialNotchBandwidth3 = dValue;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + strRet[8].Trim() + " converstion to double type";
                                }
                                if (double.TryParse(strRet[9].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    SpatialNotchGain3 = dValue;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + strRet[9].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            errstring = cmd + "() has failed: An Error has occurred during " + strRet[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = retString;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmd, retString);
                }
            }
            else if (nRet == -2)
            {
                // Error: not connected
                errstring = m_resManager.GetString("Error_001");
            }
            else if (nRet == -1)
            {
                string lerStr = m_socket.GetLastError();

                // Error: Socket error
                errstring = m_resManager.GetString("Error_007");
                if (lerStr.Length > 0)
                {
                    errstring += lerStr;
                }
            }

            // Return if an error has been detected
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Set Spatial Pediodic notchs filters numbers and coefficients for a given positioner
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="SpatialNotchStep1">Center Step number of the Notch Filter number 1 (unit=Hz)</param>
        /// <param name="SpatialNotchBandwidth1">Width of the spatial Notch 1 (unit=Hz)</param>
        /// <param name="SpatialNotchGain1">Output Gain of the spatial Notch 1 (unit=none)</param>
        /// <param name="SpatialNotchStep2">Center Step number of the Notch Filter number 2 (unit=Hz)</param>
        /// <param name="SpatialNotchBandwidth2">Width of the spatial Notch 2 (unit=Hz)</param>
        /// <param name="SpatialNotchGain2">Output Gain of the spatial Notch 2  (unit=none)</param>
        /// <param name="SpatialNotchStep3">Center Step number of the Notch Filter number 3 (unit=Hz)</param>
        /// <param name="SpatialNotchBandwidth3">Width of the spatial Notch 3 (unit=Hz)</param>
        /// <param name="SpatialNotchGain3">Output Gain of the spatial Notch 3 (unit=none)</param>
        /// <param name="errstring">error string</param>
        /// <returns>0 if OK, -1 otherwise</returns>
        public int PositionerCompensationSpatialPeriodicNotchsSet(string PositionerName, double SpatialNotchStep1, double SpatialNotchBandwidth1, double SpatialNotchGain1, double SpatialNotchStep2, double SpatialNotchBandwidth2, double SpatialNotchGain2, double SpatialNotchStep3, double SpatialNotchBandwidth3, double SpatialNotchGain3, out string errstring)
        {
            // Init error string
            errstring = string.Empty;

            // Return an error if socket is null
            if (m_socket == null)
            {
                // Error: not connected
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Execute Query
            string cmdName = "PositionerCompensationSpatialPeriodicNotchsSet";
            // The steps, bandwidths and gains are all sent as doubles in the m_strPrecision
            // format, including the step numbers. Whether a fractional step is accepted depends on
            // the device.
            string parameters = PositionerName.Trim() + "," + SpatialNotchStep1.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + SpatialNotchBandwidth1.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + SpatialNotchGain1.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + SpatialNotchStep2.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + SpatialNotchBandwidth2.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + SpatialNotchGain2.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + SpatialNotchStep3.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + SpatialNotchBandwidth3.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + SpatialNotchGain3.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            string cmd = cmdName + "(" + parameters;
            cmd += ")";

            string retString = string.Empty;
            int nRet = m_socket.DeviceQuery(cmd, out retString);
            if (nRet == 0)
            {
                if (retString.Length > 0)
                {
                    // Trim the response
                    retString = retString.Trim();

                    int nRetCommand = 0;

                    // Parse response using comma for the separator
                    string[] strRet = retString.Split(new char[] { ',' });

                    // Only the first field decides acceptance, but the reply must contain at least
                    // two fields to be parsed at all.
                    if (strRet.Length >= 2)
                    {
                        // Parse error code to response error value
                        if (int.TryParse(strRet[0], out nRetCommand))
                        {
                            if (nRetCommand != 0)
                            {
                                errstring = nRetCommand.ToString();
                            }
                        }
                        else
                        {
                            errstring = cmd + "() has failed: An Error has occurred during " + strRet[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = retString;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmd, retString);
                }
            }
            else if (nRet == -2)
            {
                // Error: not connected
                errstring = m_resManager.GetString("Error_001");
            }
            else if (nRet == -1)
            {
                string lerStr = m_socket.GetLastError();

                // Error: Socket error
                errstring = m_resManager.GetString("Error_007");
                if (lerStr.Length > 0)
                {
                    errstring += lerStr;
                }
            }

            // Return if an error has been detected
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Return Post Excitation Low Pass Filter settings for a given positioner
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="CutOffFrequency">Output Cut off frequency of the low pass filter</param>
        /// <param name="errstring">error string</param>
        /// <returns>0 if OK, -1 otherwise</returns>
        public int PositionerCompensationPostExcitationLowPassFilterGet(string PositionerName, out double CutOffFrequency, out string errstring)
        {
            // Init error string
            errstring = string.Empty;
            // Init output values
            CutOffFrequency = double.MinValue;

            // Return an error if socket is null
            if (m_socket == null)
            {
                // Error: not connected
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Execute Query
            string cmdName = "PositionerCompensationPostExcitationLowPassFilterGet";
            // One output slot is sent, so the reply must carry the error code and the cut-off
            // frequency.
            string parameters = PositionerName.Trim() + ",double*";
            string cmd = cmdName + "(" + parameters;
            cmd += ")";

            string retString = string.Empty;
            int nRet = m_socket.DeviceQuery(cmd, out retString);
            if (nRet == 0)
            {
                if (retString.Length > 0)
                {
                    // Trim the response
                    retString = retString.Trim();

                    int nRetCommand = 0;

                    // Parse response using comma for the separator
                    string[] strRet = retString.Split(new char[] { ',' });

                    // Two fields are needed: the code and the single value. For example, "0,250"
                    // gives CutOffFrequency = 250.
                    if (strRet.Length >= 2)
                    {
                        // Parse error code to response error value
                        if (int.TryParse(strRet[0], out nRetCommand))
                        {
                            if (nRetCommand != 0)
                            {
                                errstring = nRetCommand.ToString();
                            }
                            else
                            {   // Parse response to an array of parameters value

                                // If the value field does not parse, CutOffFrequency stays at
                                // double.MinValue and the method returns -1.
                                double dValue;
                                if (double.TryParse(strRet[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    CutOffFrequency = dValue;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + strRet[1].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            errstring = cmd + "() has failed: An Error has occurred during " + strRet[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with only one field lands here even if that field is the code 0,
                        // so the output is not set.
                        errstring = retString;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmd, retString);
                }
            }
            else if (nRet == -2)
            {
                // Error: not connected
                errstring = m_resManager.GetString("Error_001");
            }
            else if (nRet == -1)
            {
                string lerStr = m_socket.GetLastError();

                // Error: Socket error
                errstring = m_resManager.GetString("Error_007");
                if (lerStr.Length > 0)
                {
                    errstring += lerStr;
                }
            }

            // Return if an error has been detected
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Set Post Excitation Low Pass Filter settings for a given positioner
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="CutOffFrequency">Cut off frequency of the low pass filter</param>
        /// <param name="errstring">error string</param>
        /// <returns>0 if OK, -1 otherwise</returns>
        public int PositionerCompensationPostExcitationLowPassFilterSet(string PositionerName, double CutOffFrequency, out string errstring)
        {
            // Init error string
            errstring = string.Empty;

            // Return an error if socket is null
            if (m_socket == null)
            {
                // Error: not connected
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Execute Query
            string cmdName = "PositionerCompensationPostExcitationLowPassFilterSet";
            // The single value is formatted with m_strPrecision in the invariant culture, so its
            // decimal point cannot be mistaken for a field separator.
            string parameters = PositionerName.Trim() + "," + CutOffFrequency.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            string cmd = cmdName + "(" + parameters;
            cmd += ")";

            string retString = string.Empty;
            int nRet = m_socket.DeviceQuery(cmd, out retString);
            if (nRet == 0)
            {
                if (retString.Length > 0)
                {
                    // Trim the response
                    retString = retString.Trim();

                    int nRetCommand = 0;

                    // Parse response using comma for the separator
                    string[] strRet = retString.Split(new char[] { ',' });

                    // A bare "0" reply has one field and fails this check.
                    if (strRet.Length >= 2)
                    {
                        // Parse error code to response error value
                        if (int.TryParse(strRet[0], out nRetCommand))
                        {
                            if (nRetCommand != 0)
                            {
                                errstring = nRetCommand.ToString();
                            }
                        }
                        else
                        {
                            errstring = cmd + "() has failed: An Error has occurred during " + strRet[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = retString;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmd, retString);
                }
            }
            else if (nRet == -2)
            {
                // Error: not connected
                errstring = m_resManager.GetString("Error_001");
            }
            else if (nRet == -1)
            {
                string lerStr = m_socket.GetLastError();

                // Error: Socket error
                errstring = m_resManager.GetString("Error_007");
                if (lerStr.Length > 0)
                {
                    errstring += lerStr;
                }
            }

            // Return if an error has been detected
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Return Post Excitation Frequency notch filters settings for a given positioner
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="NotchFrequencyNumber">Filter number (1, 2 or 3)</param>
        /// <param name="NotchFrequency">Output Center frequency</param>
        /// <param name="NotchBandwidth">Output Bandwidth</param>
        /// <param name="NotchGain">Output Gain</param>
        /// <param name="errstring">error string</param>
        /// <returns>0 if OK, -1 otherwise</returns>
        public int PositionerCompensationPostExcitationFrequencyNotchFilterGet(string PositionerName, int NotchFrequencyNumber, out double NotchFrequency, out double NotchBandwidth, out double NotchGain, out string errstring)
        {
            // Init error string
            errstring = string.Empty;
            // Init output values
            NotchFrequency = double.MinValue;
            // Preset so all outputs are assigned on every return path, including the null-socket
            // return.
            NotchBandwidth = double.MinValue;
            NotchGain = double.MinValue;

            // Return an error if socket is null
            if (m_socket == null)
            {
                // Error: not connected
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Execute Query
            string cmdName = "PositionerCompensationPostExcitationFrequencyNotchFilterGet";
            // The filter number goes out as a plain invariant integer ("d" format). The range 1 to
            // 3 given in the summary is not checked here, so an out-of-range number reaches the
            // device unchanged.
            string parameters = PositionerName.Trim() + "," + NotchFrequencyNumber.ToString("d", CultureInfo.InvariantCulture) + ",double*,double*,double*";
            string cmd = cmdName + "(" + parameters;
            cmd += ")";

            string retString = string.Empty;
            int nRet = m_socket.DeviceQuery(cmd, out retString);
            if (nRet == 0)
            {
                if (retString.Length > 0)
                {
                    // Trim the response
                    retString = retString.Trim();

                    int nRetCommand = 0;

                    // Parse response using comma for the separator
                    string[] strRet = retString.Split(new char[] { ',' });

                    // Four fields are needed: the code plus the center frequency, bandwidth and
                    // gain, read from indexes 1 to 3.
                    if (strRet.Length >= 4)
                    {
                        // Parse error code to response error value
                        if (int.TryParse(strRet[0], out nRetCommand))
                        {
                            if (nRetCommand != 0)
                            {
                                errstring = nRetCommand.ToString();
                            }
                            else
                            {   // Parse response to an array of parameters value

                                // The fields are parsed independently. Each output that fails
                                // keeps its double.MinValue sentinel, and only the last failure's
                                // message is kept.
                                double dValue;
                                if (double.TryParse(strRet[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    NotchFrequency = dValue;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + strRet[1].Trim() + " converstion to double type";
                                }
                                if (double.TryParse(strRet[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    NotchBandwidth = dValue;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + strRet[2].Trim() + " converstion to double type";
                                }
                                if (double.TryParse(strRet[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    NotchGain = dValue;
                                }
                                else
                                {
                                    errstring = cmd + "() has failed: An Error has occurred during " + strRet[3].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            errstring = cmd + "() has failed: An Error has occurred during " + strRet[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A short reply becomes the error text unchanged, apart from trimming.
                        errstring = retString;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmd, retString);
                }
            }
            else if (nRet == -2)
            {
                // Error: not connected
                errstring = m_resManager.GetString("Error_001");
            }
            else if (nRet == -1)
            {
                string lerStr = m_socket.GetLastError();

                // Error: Socket error
                errstring = m_resManager.GetString("Error_007");
                if (lerStr.Length > 0)
                {
                    errstring += lerStr;
                }
            }

            // Return if an error has been detected
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Set Post Excitation Frequency notch filters settings for a given positioner
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="NotchFrequencyNumber">Filter number (1, 2 or 3)</param>
        /// <param name="NotchFrequency">Center frequency</param>
        /// <param name="NotchBandwidth">Bandwidth</param>
        /// <param name="NotchGain">Gain</param>
        /// <param name="errstring">error string</param>
        /// <returns>0 if OK, -1 otherwise</returns>
        public int PositionerCompensationPostExcitationFrequencyNotchFilterSet(string PositionerName, int NotchFrequencyNumber, double NotchFrequency, double NotchBandwidth, double NotchGain, out string errstring)
        {
            // Init error string
            errstring = string.Empty;

            // Return an error if socket is null
            if (m_socket == null)
            {
                // Error: not connected
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Execute Query
            string cmdName = "PositionerCompensationPostExcitationFrequencyNotchFilterSet";
            // The filter number is sent as an integer and the three coefficients in the
            // m_strPrecision format. The order must stay number, frequency, bandwidth, gain.
            string parameters = PositionerName.Trim() + "," + NotchFrequencyNumber.ToString("d", CultureInfo.InvariantCulture) + "," + NotchFrequency.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + NotchBandwidth.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + NotchGain.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            string cmd = cmdName + "(" + parameters;
            cmd += ")";

            string retString = string.Empty;
            int nRet = m_socket.DeviceQuery(cmd, out retString);
            if (nRet == 0)
            {
                if (retString.Length > 0)
                {
                    // Trim the response
                    retString = retString.Trim();

                    int nRetCommand = 0;

                    // Parse response using comma for the separator
                    string[] strRet = retString.Split(new char[] { ',' });

                    // A set reply must have at least two fields. Only field 0, the device code, is
                    // evaluated.
                    if (strRet.Length >= 2)
                    {
                        // Parse error code to response error value
                        if (int.TryParse(strRet[0], out nRetCommand))
                        {
                            if (nRetCommand != 0)
                            {
                                errstring = nRetCommand.ToString();
                            }
                        }
                        else
                        {
                            errstring = cmd + "() has failed: An Error has occurred during " + strRet[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = retString;
                    }
                }
                else
                {
                    // An empty reply from a successful query is reported through LogResponseError
                    // with the "Error_005" resource.
                    LogResponseError("Error_005", out errstring, cmd, retString);
                }
            }
            else if (nRet == -2)
            {
                // Error: not connected
                errstring = m_resManager.GetString("Error_001");
            }
            else if (nRet == -1)
            {
                // Socket failures return the localized "Error_007" text followed by any socket
                // detail, which is appended only when non-empty.
                string lerStr = m_socket.GetLastError();

                // Error: Socket error
                errstring = m_resManager.GetString("Error_007");
                if (lerStr.Length > 0)
                {
                    errstring += lerStr;
                }
            }

            // Return if an error has been detected
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }
        #endregion
    }
}
