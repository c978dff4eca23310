/*
 * Wraps positioner encoder and corrector commands of the controller's text API as methods of the
 * partial XPS class. Each method builds one command of the form Name(arg,arg,...), sends it
 * through m_socket.DeviceQuery and turns the comma-separated reply into out parameters. Every
 * method follows the same path: reset errstring to empty and the outputs to Double.MinValue or
 * false, stop at once when m_socket is null, format doubles with m_strPrecision in the invariant
 * culture, then split the reply and read field 0 as the controller's error code. Only when that
 * code parses as 0 are the later fields parsed, in the order the command lists them. Problems are
 * reported as text in errstring, and the final return value is -1 when errstring holds text and 0
 * otherwise. The methods share m_socket, m_resManager and m_strPrecision, and none of them relies
 * on another being called first.
 */
using System;
using System.Text;
using System.Globalization;

using Pelrevan.Communication.TCPIP;

namespace CommandInterfaceXPS
{
	/// <summary>
	/// To send XPS TCP/IP ASCII API commands to Pelrevan XPS when you are using
	/// C#
	/// </summary>

    public partial class XPS
    {
        #region Positioners

        #region Commands

		/// <summary>
		/// Returns the velocity and acceleration cut-off frequencies of a firmware filter
		/// </summary>
        /// <remarks>Command: PositionerCurrentVelocityAccelerationFiltersGet</remarks>
        /// <param name="PositionerName">Positioner name</param> 
        /// <param name="CurrentVelocityCutOffFrequency">Current velocity cut-off frequency in Hz</param>
        /// <param name="CurrentAccelerationCutOffFrequency">Current acceleration cut-off frequency in Hz</param>
		/// <param name="errstring">Error returned if the api has failed</param>
		/// <returns>Function results:0=ok, otherwise value=fail</returns>
        public int PositionerCurrentVelocityAccelerationFiltersGet(string PositionerName, out double CurrentVelocityCutOffFrequency, 
                            out double CurrentAccelerationCutOffFrequency, out string errstring)
        {
            // errstring is cleared first because the check at the bottom uses it alone to decide
            // -1 or 0; the branches below report problems by writing text into it rather than
            // returning early.
            errstring = string.Empty;
            // Both frequencies start at Double.MinValue, so after a -1 return any field the reply
            // did not fill is left at that marker value rather than at 0.
            CurrentVelocityCutOffFrequency = Double.MinValue;
            CurrentAccelerationCutOffFrequency = Double.MinValue;

            // With no socket object nothing can be queried, so the method returns -1 at once with
            // the Error_001 resource text and both outputs still at Double.MinValue.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strCommand;
            string strArg;
            string buf;

            strCommand = "PositionerCurrentVelocityAccelerationFiltersGet";
            // Each double* marker asks for one returned value, in the order the reply will list
            // them; with PositionerName " Pos1 " the trim gives
            // PositionerCurrentVelocityAccelerationFiltersGet(Pos1,double*,double*).
            strArg = PositionerName.Trim() + ",double*,double*";
            buf = strCommand + "(" + strArg;
            buf = buf + ")";

            string strRecvbuf = string.Empty;
            // DeviceQuery sends the whole command and fills strRecvbuf with the reply; ipret only
            // describes the exchange, while the controller's own verdict is the first field of the
            // reply.
            int ipret = m_socket.DeviceQuery(buf, out strRecvbuf);
            if (ipret == 0) //sucess
            {
                //verify if the query has succeed
                //Received string: 
                //"-17, CurrentVelocityCutOffFrequency, CurrentAccelerationCutOffFrequency, EndOfAPI"
                if (strRecvbuf.Length > 0)
                {
                    // Trimming removes leading and trailing whitespace such as a line ending, so
                    // the last field does not carry it into the parse.
                    strRecvbuf = strRecvbuf.Trim();
                    int iErrorCode = 0;
                    // For a reply of 0,100,50,EndOfAPI the split gives "0", "100", "50" and
                    // "EndOfAPI": the error code at index 0 and the velocity and acceleration
                    // cut-off frequencies at indexes 1 and 2.
                    string[] sTemp = strRecvbuf.Split(',');

                    // Three fields are the minimum that lets indexes 0 to 2 be read without
                    // running past the array; a shorter reply is copied whole into errstring and
                    // becomes the reported failure.
                    if (sTemp.Length >= 3)
                    {
                        // Field 0 is not trimmed here, but Int32.TryParse with its default integer
                        // style accepts surrounding spaces, so " 0" still parses as 0.
                        if (Int32.TryParse(sTemp[0], out iErrorCode))
                        {
                            // A non-zero controller code is passed back as its bare number, so a
                            // reply starting -17 leaves errstring as "-17"; the value fields are
                            // then skipped and both outputs keep Double.MinValue.
                            if (iErrorCode != 0)
                            {
                                errstring = iErrorCode.ToString();
                            } 
                            else
                            {
                                double dCurrentVelocityCutOffFrequency;
                                // NumberStyles.Any with the invariant number format reads a point
                                // as the decimal separator whatever the machine's culture: "12.5"
                                // becomes 12.5, whereas a culture that uses the point for digit
                                // grouping could read it as 125.
                                if (Double.TryParse(sTemp[1].Trim(),
                                                    NumberStyles.Any,
                                                    CultureInfo.InvariantCulture.NumberFormat,
                                                    out dCurrentVelocityCutOffFrequency))
                                {
                                    CurrentVelocityCutOffFrequency = dCurrentVelocityCutOffFrequency;
                                }
                                else
                                {
                                    // A bad field only records a message naming the command and
                                    // the field; parsing carries on to the next field, and this
                                    // output keeps Double.MinValue.
                                    errstring = buf + "() has failed: An Error has occurred during " + sTemp[1].Trim() + " converstion to double type";
                                }

                                double dCurrentAccelerationCutOffFrequency;
                                // The acceleration frequency is parsed on its own, so one output
                                // can be filled while the other is not; if both fields fail, this
                                // second message overwrites the first in errstring.
                                if (Double.TryParse(sTemp[2].Trim(),
                                                    NumberStyles.Any,
                                                    CultureInfo.InvariantCulture.NumberFormat,
                                                    out dCurrentAccelerationCutOffFrequency))
                                {
                                    CurrentAccelerationCutOffFrequency = dCurrentAccelerationCutOffFrequency;
                                }
                                else
                                {
                                    errstring = buf + "() has failed: An Error has occurred during " + sTemp[2].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // If field 0 is not an integer, no value field is read at all;
                            // errstring quotes the raw first field inside a message that also
                            // holds the command text.
                            errstring = buf + "() has failed: An Error has occurred during " + sTemp[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = strRecvbuf;
                    }
                }
                else
                {
                    // An exchange that completed but returned no text is handed to
                    // LogResponseError with the Error_005 key, the command and the empty reply,
                    // and errstring takes whatever that helper writes to its out parameter.
                    LogResponseError("Error_005", out errstring, buf, strRecvbuf);
                }

            }
            else
            {
                // Exchange code -2 is reported with the same Error_001 text as a missing socket.
                if (ipret == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (ipret == -1)
                {
                    // For exchange code -1 the Error_007 text comes first and the socket's own
                    // last-error text is appended only when it holds characters, so an empty
                    // detail adds nothing.
                    string tempstring = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");
                    if (tempstring.Length > 0)
                    {
                        errstring += tempstring;
                    }
                }
            }

            // The outcome rests only on errstring: a controller code, a conversion message or a
            // transport message all give -1, and 0 is returned when none of them was set.
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            return 0;

        }


        /// <summary>
		/// Returns the encoder amplitudes
		/// </summary>
        /// <remarks>Command: PositionerEncoderAmplitudeValuesGet</remarks>
        /// <param name="PositionerName">Positioner name</param> 
        /// <param name="CalibrationSinusAmplitude">En-unit sinus calibration signal</param>
        /// <param name="CurrentSinusAmplitude">Current sinus signal amplitude</param>
        /// <param name="CalibrationCosinusAmplitude">En-unit cosinus calibration signal</param>
        /// <param name="CurrentCosinusAmplitude">Current cosinus signal amplitude</param>
		/// <param name="errstring">Error returned if the api has failed</param>
		/// <returns>Function results:0=ok, otherwise value=fail</returns>
        public int PositionerEncoderAmplitudeValuesGet(string PositionerName, out double CalibrationSinusAmplitude, out double CurrentSinusAmplitude,
                            out double CalibrationCosinusAmplitude, out double CurrentCosinusAmplitude, out string errstring)
        {
            // All four amplitudes start at Double.MinValue, so after a failed call any amplitude
            // the reply did not supply is left at that value.
            errstring = string.Empty;
            CalibrationSinusAmplitude = Double.MinValue;
            CurrentSinusAmplitude = Double.MinValue;
            CalibrationCosinusAmplitude = Double.MinValue;
            CurrentCosinusAmplitude = Double.MinValue;

            // Same early exit as the other commands: without m_socket the call returns -1 with the
            // Error_001 text before any command is built.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strCommand;
            string strArg;
            string buf;

            strCommand = "PositionerEncoderAmplitudeValuesGet";
            // Four double* markers request the calibration and current amplitudes of the sinus and
            // cosinus signals; the order of the markers is the order in which the reply fields are
            // read below.
            strArg = PositionerName.Trim() + ",double*,double*,double*,double*";
            buf = strCommand + "(" + strArg;
            buf = buf + ")";

            string strRecvbuf = string.Empty;
            // The reply text comes back through strRecvbuf; ipret only says whether the exchange
            // with the controller completed, and is examined in the final else branch when it is
            // not 0.
            int ipret = m_socket.DeviceQuery(buf, out strRecvbuf);
            if (ipret == 0) //sucess
            {
                //verify if the query has succeed
                //Received string: 
                //"-17, CalibrationSinusAmplitude, CurrentSinusAmplitude, CalibrationCosinusAmplitude, CurrentCosinusAmplitude EndOfAPI"
                if (strRecvbuf.Length > 0)
                {
                    strRecvbuf = strRecvbuf.Trim();
                    int iErrorCode = 0;
                    // A reply such as 0,1.02,0.98,1.01,0.97,EndOfAPI splits into six fields;
                    // indexes 1 to 4 carry calibration sinus, current sinus, calibration cosinus
                    // and current cosinus in that order.
                    string[] sTemp = strRecvbuf.Split(',');

                    // Five fields, the error code plus four amplitudes, must be present before any
                    // index up to 4 is touched; fewer fields send the trimmed reply itself back as
                    // the error text.
                    if (sTemp.Length >= 5)
                    {
                        if (Int32.TryParse(sTemp[0], out iErrorCode))
                        {
                            if (iErrorCode != 0)
                            {
                                // A non-zero code stops the value parsing; errstring gets only the
                                // code's digits and the four amplitudes remain Double.MinValue.
                                errstring = iErrorCode.ToString();
                            }
                            else
                            {
                                double dCalibrationSinusAmplitude;
                                // Index 1 is the calibration sinus amplitude; each of the four
                                // parses is independent and uses the invariant format, so a point
                                // is the decimal separator.
                                if (Double.TryParse(sTemp[1].Trim(),
                                                    NumberStyles.Any,
                                                    CultureInfo.InvariantCulture.NumberFormat,
                                                    out dCalibrationSinusAmplitude))
                                {
                                    CalibrationSinusAmplitude = dCalibrationSinusAmplitude;
                                }
                                else
                                {
                                    // On a bad field the message is recorded and the remaining
                                    // parses still run; the same pattern repeats for indexes 2 to
                                    // 4.
                                    errstring = buf + "() has failed: An Error has occurred during " + sTemp[1].Trim() + " converstion to double type";
                                }

                                double dCurrentSinusAmplitude;
                                // Index 2 holds the current sinus amplitude and is read even when
                                // index 1 failed.
                                if (Double.TryParse(sTemp[2].Trim(),
                                                    NumberStyles.Any,
                                                    CultureInfo.InvariantCulture.NumberFormat,
                                                    out dCurrentSinusAmplitude))
                                {
                                    CurrentSinusAmplitude = dCurrentSinusAmplitude;
                                }
                                else
                                {
                                    errstring = buf + "() has failed: An Error has occurred during " + sTemp[2].Trim() + " converstion to double type";
                                }

                                double dCalibrationCosinusAmplitude;
                                // Index 3 is the calibration cosinus amplitude; if several indexes
                                // fail, errstring keeps only the message of the last one, so
                                // failures at 1 and 3 leave just the message quoting field 3.
                                if (Double.TryParse(sTemp[3].Trim(),
                                                    NumberStyles.Any,
                                                    CultureInfo.InvariantCulture.NumberFormat,
                                                    out dCalibrationCosinusAmplitude))
                                {
                                    CalibrationCosinusAmplitude = dCalibrationCosinusAmplitude; ;
                                }
                                else
                                {
                                    errstring = buf + "() has failed: An Error has occurred during " + sTemp[3].Trim() + " converstion to double type";
                                }

                                double dCurrentCosinusAmplitude;
                                // Index 4 is the last value read; fields after it are not
                                // examined.
                                if (Double.TryParse(sTemp[4].Trim(),
                                                    NumberStyles.Any,
                                                    CultureInfo.InvariantCulture.NumberFormat,
                                                    out dCurrentCosinusAmplitude))
                                {
                                    CurrentCosinusAmplitude = dCurrentCosinusAmplitude;
                                }
                                else
                                {
                                    errstring = buf + "() has failed: An Error has occurred during " + sTemp[4].Trim() + " converstion to double type";
                                }
                        }
                    }
                    else
                    {
                        // A non-numeric first field means the reply cannot be interpreted, so no
                        // amplitude is read and the message quotes that field as received.
                        errstring = buf + "() has failed: An Error has occurred during " + sTemp[0] + " converstion to int type";
                    }
                } 
                else
                {
                    // Fewer than five fields: the trimmed reply is returned as the error text.
                    errstring = strRecvbuf;
                }
            }
            else
            {
                // Empty reply after a completed exchange: errstring is set by LogResponseError
                // from the Error_005 key, the command and the reply.
                LogResponseError("Error_005", out errstring, buf, strRecvbuf);
            }

            }
            else
            {
                // Exchange failures are split by code: -2 reuses the Error_001 text, -1 combines
                // Error_007 with the socket's last error.
                if (ipret == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (ipret == -1)
                {
                    string tempstring = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");
                    if (tempstring.Length > 0)
                    {
                        errstring += tempstring;
                    }
                }
            }

            // A non-empty errstring from any branch becomes -1; an empty one gives 0.
            if (!string.IsNullOrEmpty(errstring))
                return -1;

            return 0;
        }


        /// <summary>
        /// Returns the encoder calibration parameters
        /// </summary>
        /// <remarks>Command: PositionerEncoderCalibrationParametersGet</remarks>
        /// <param name="PositionerName">Positioner name</param> 
        /// <param name="SinusOffset">Sinus offset compensation</param>
        /// <param name="CosinusOffset">Cosinus offset compensation</param>
        /// <param name="DifferentialGain">Differential gain compensation</param>
        /// <param name="PhaseCompensation">Phase compensation</param>
        /// <param name="errstring">Error returned if the api has failed</param>
        /// <returns>Function results:0=ok, otherwise value=fail</returns>
        public int PositionerEncoderCalibrationParametersGet(string PositionerName, out double SinusOffset, out double CosinusOffset, 
                            out double DifferentialGain, out double PhaseCompensation, out string errstring)
        {
            // errstring is reset to empty and the four calibration outputs to Double.MinValue, the
            // values they keep unless a reply field replaces them.
            errstring = string.Empty;
            SinusOffset = Double.MinValue;
            CosinusOffset = Double.MinValue;
            DifferentialGain = Double.MinValue;
            PhaseCompensation = Double.MinValue;

            // No socket means no exchange; the method leaves with -1 and the Error_001 text,
            // before building the command.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strCommand;
            string strArg;
            string buf;

            strCommand = "PositionerEncoderCalibrationParametersGet";
            // The argument list is the trimmed positioner name plus four double* markers, one per
            // calibration parameter; trimming keeps surrounding spaces of the name out of the
            // parentheses.
            strArg = PositionerName.Trim() + ",double*,double*,double*,double*";
            buf = strCommand + "(" + strArg;
            buf = buf + ")";

            string strRecvbuf = string.Empty;
            // DeviceQuery performs the exchange; a result of 0 leads into reply parsing, anything
            // else into the transport error handling at the end.
            int ipret = m_socket.DeviceQuery(buf, out strRecvbuf);
            if (ipret == 0) //sucess
            {
                //verify if the query has succeed
                //Received string: 
                //"-17, SinusOffset, CosinusOffset, DifferentialGain, PhaseCompensation EndOfAPI"
                if (strRecvbuf.Length > 0)
                {
                    strRecvbuf = strRecvbuf.Trim();
                    int iErrorCode = 0;
                    // For a reply 0,0.01,-0.02,1.001,0.5,EndOfAPI the fields map as SinusOffset
                    // 0.01, CosinusOffset -0.02, DifferentialGain 1.001 and PhaseCompensation 0.5.
                    string[] sTemp = strRecvbuf.Split(',');

                    // The check on five fields guards the reads of indexes 1 to 4; a reply holding
                    // only an error code fails it and is returned verbatim in errstring.
                    if (sTemp.Length >= 5)
                    {
                        // Field 0 is parsed untrimmed; the default integer style accepts
                        // surrounding spaces, so " 0" still reads as 0.
                        if (Int32.TryParse(sTemp[0], out iErrorCode))
                        {
                            if (iErrorCode != 0)
                            {
                                // A non-zero code is reported as its number and none of the four
                                // offsets and gains are read.
                                errstring = iErrorCode.ToString();
                            }
                            else
                            {
                                double dSinusOffset;
                                // Offsets can be negative; NumberStyles.Any accepts a leading
                                // minus, so "-0.02" parses as -0.02 rather than failing.
                                if (Double.TryParse(sTemp[1].Trim(),
                                                    NumberStyles.Any,
                                                    CultureInfo.InvariantCulture.NumberFormat,
                                                    out dSinusOffset))
                                {
                                    SinusOffset = dSinusOffset;
                                }
                                else
                                {
                                    errstring = buf + "() has failed: An Error has occurred during " + sTemp[1].Trim() + " converstion to double type";
                                }

                                double dCosinusOffset;
                                // CosinusOffset at index 2 is parsed whether or not SinusOffset
                                // succeeded.
                                if (Double.TryParse(sTemp[2].Trim(),
                                                    NumberStyles.Any,
                                                    CultureInfo.InvariantCulture.NumberFormat,
                                                    out dCosinusOffset))
                                {
                                    CosinusOffset = dCosinusOffset;
                                }
                                else
                                {
                                    errstring = buf + "() has failed: An Error has occurred during " + sTemp[2].Trim() + " converstion to double type";
                                }

                                // DifferentialGain at index 3 follows the same rule: a parse
                                // failure keeps Double.MinValue and sets a message that names the
                                // command and the field.
                                double dDifferentialGain;
                                if (Double.TryParse(sTemp[3].Trim(),
                                                    NumberStyles.Any,
                                                    CultureInfo.InvariantCulture.NumberFormat,
                                                    out dDifferentialGain))
                                {
                                    DifferentialGain = dDifferentialGain; ;
                                }
                                else
                                {
                                    errstring = buf + "() has failed: An Error has occurred during " + sTemp[3].Trim() + " converstion to double type";
                                }

                                double dPhaseCompensation;
                                // PhaseCompensation at index 4 is the last field read; a failure
                                // here overwrites any earlier conversion message.
                                if (Double.TryParse(sTemp[4].Trim(),
                                                    NumberStyles.Any,
                                                    CultureInfo.InvariantCulture.NumberFormat,
                                                    out dPhaseCompensation))
                                {
                                    PhaseCompensation = dPhaseCompensation;
                                }
                                else
                                {
                                    errstring = buf + "() has failed: An Error has occurred during " + sTemp[4].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // An unreadable error code leaves every output at Double.MinValue and
                            // reports the raw first field.
                            errstring = buf + "() has failed: An Error has occurred during " + sTemp[0] + " converstion to int type";
                        }
                    } 
                    else
                    {
                        // A reply with too few fields is handed back as it is, so the caller sees
                        // the controller's text directly.
                        errstring = strRecvbuf;
                    }
                }
                else
                {
                    // Empty reply after a successful exchange: the Error_005 key, command and
                    // reply go to LogResponseError, which sets errstring.
                    LogResponseError("Error_005", out errstring, buf, strRecvbuf);
                }

            }
            else
            {
                // Exchange code -2 maps to the Error_001 text, the same one used for a missing
                // socket.
                if (ipret == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (ipret == -1)
                {
                    // Exchange code -1 gives the Error_007 text plus the socket's last error when
                    // that is non-empty.
                    string tempstring = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");
                    if (tempstring.Length > 0)
                    {
                        errstring += tempstring;
                    }
                }
            }

            // Any text collected in errstring makes the result -1; an empty errstring gives 0.
            if (!string.IsNullOrEmpty(errstring))
                return -1;

            return 0;
        }


        /// <summary>
        /// Return the linear correction factor for encoder segmentation
        /// </summary>
        /// <remarks>Command: PositionerEncoderLinearCorrectionGet</remarks>
        /// <param name="PositionerName">Positioner name</param> 
        /// <param name="LinearEncoderCorrection">Linear correction</param>
        /// <param name="errstring">Error returned if the api has failed</param>
        /// <returns>Function results:0=ok, otherwise value=fail</returns>
        public int PositionerEncoderLinearCorrectionGet(string PositionerName, out double LinearEncoderCorrection, out string errstring)
        {
            // Only one output, LinearEncoderCorrection, starts at Double.MinValue and keeps it
            // unless the reply's second field parses.
            errstring = string.Empty;
            LinearEncoderCorrection = Double.MinValue;

            // Without a socket the method returns -1 with the Error_001 text and the output
            // untouched.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strCommand;
            string strArg;
            string buf;

            strCommand = "PositionerEncoderLinearCorrectionGet";
            // A single double* marker asks for one returned value; with name Pos1 the command
            // becomes PositionerEncoderLinearCorrectionGet(Pos1,double*).
            strArg = PositionerName.Trim() + ",double*";
            buf = strCommand + "(" + strArg;
            buf = buf + ")";

            string strRecvbuf = string.Empty;
            // The exchange result decides the branch: 0 leads into parsing the reply text, other
            // codes into the transport messages below.
            int ipret = m_socket.DeviceQuery(buf, out strRecvbuf);
            if (ipret == 0) //sucess
            {
                //verify if the query has succeed
                //Received string: 
                //"-17, LinearEncoderCorrection EndOfAPI"
                if (strRecvbuf.Length > 0)
                {
                    strRecvbuf = strRecvbuf.Trim();
                    int iErrorCode = 0;
                    // For a reply 0,1.0002,EndOfAPI the split gives the code at index 0 and the
                    // correction factor at index 1.
                    string[] sTemp = strRecvbuf.Split(',');

                    // Two fields are enough here: the code and the single value.
                    if (sTemp.Length >= 2)
                    {
                        if (Int32.TryParse(sTemp[0], out iErrorCode))
                        {
                            if (iErrorCode != 0)
                            {
                                // A non-zero code is returned as its digits and the correction
                                // factor is not read.
                                errstring = iErrorCode.ToString();
                            }
                            else
                            {
                                double dLinearEncoderCorrection;
                                // The correction factor is parsed with the invariant format, so
                                // "1.0002" is read with a point as the decimal separator.
                                if (Double.TryParse(sTemp[1].Trim(),
                                                    NumberStyles.Any,
                                                    CultureInfo.InvariantCulture.NumberFormat,
                                                    out dLinearEncoderCorrection))
                                {
                                    LinearEncoderCorrection = dLinearEncoderCorrection;
                                }
                                else
                                {
                                    // A failed conversion leaves LinearEncoderCorrection at
                                    // Double.MinValue and sets the message that makes the method
                                    // return -1.
                                    errstring = buf + "() has failed: An Error has occurred during " + sTemp[1].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // A first field that is not an integer blocks reading the value and is
                            // quoted in the message.
                            errstring = buf + "() has failed: An Error has occurred during " + sTemp[0] + " converstion to int type";
                        }
                    } 
                    else
                    {
                        // A single-field reply is returned as the error text.
                        errstring = strRecvbuf;
                    }
                }
                else
                {
                    // Empty reply after a completed exchange goes to LogResponseError with the
                    // Error_005 key, which sets errstring.
                    LogResponseError("Error_005", out errstring, buf, strRecvbuf);
                }
            }
            else
            {
                // Exchange code -2 reuses the Error_001 text.
                if (ipret == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (ipret == -1)
                {
                    // Exchange code -1 joins the Error_007 text with the socket's last error when
                    // there is one.
                    string tempstring = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");
                    if (tempstring.Length > 0)
                    {
                        errstring += tempstring;
                    }
                }
            }

            // The result follows errstring alone: text means -1, empty means 0.
            if (!string.IsNullOrEmpty(errstring))
                return -1;

            return 0;
        }


        /// <summary>
        /// Set linear correction factor for encoder segmentation
        /// </summary>
        /// <remarks>Command: PositionerEncoderLinearCorrectionSet</remarks>
        /// <param name="PositionerName">Positioner name</param> 
        /// <param name="LinearEncoderCorrection">Linear correction</param>
        /// <param name="errstring">Error returned if the api has failed</param>
        /// <returns>Function results:0=ok, otherwise value=fail</returns>
        public int PositionerEncoderLinearCorrectionSet(string PositionerName, double LinearEncoderCorrection, out string errstring)
        {
            // This setter has no outputs to reset; only errstring is cleared because it alone
            // decides the return value.
            errstring = string.Empty;

            // The socket check comes before any formatting, so a missing socket returns -1 with
            // the Error_001 text without touching the argument.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strCommand;
            string strArg;
            string buf;

            strCommand = "PositionerEncoderLinearCorrectionSet";
            // The new factor is formatted with the class-wide m_strPrecision format string and the
            // invariant culture, so the decimal separator is a point; under a culture using a
            // comma, 1.5 would be written 1,5 and the comma-separated command would carry one
            // argument too many.
            strArg = PositionerName.Trim() + "," + LinearEncoderCorrection.ToString(this.m_strPrecision, CultureInfo.InvariantCulture);
            buf = strCommand + "(" + strArg;
            buf = buf + ")";

            string strRecvbuf = string.Empty;
            // The reply to a set command carries only the controller's verdict, read from its
            // first field.
            int ipret = m_socket.DeviceQuery(buf, out strRecvbuf);
            if (ipret == 0) //sucess
            {
                //verify if the query has succeed
                //Received string: 
                //"-17, EndOfAPI"
                if (strRecvbuf.Length > 0)
                {
                    strRecvbuf = strRecvbuf.Trim();
                    int iErrorCode = 0;
                    // For a reply 0,EndOfAPI the split yields the code and the trailing field.
                    string[] sTemp = strRecvbuf.Split(',');

                    // Two fields is the minimum accepted; a reply with a single field is handed
                    // back as the error text.
                    if (sTemp.Length >= 2)
                    {
                        if (Int32.TryParse(sTemp[0], out iErrorCode))
                        {
                            // Only a non-zero code is an error; a parsed 0 leaves errstring empty,
                            // which is what lets the call return 0.
                            if (iErrorCode != 0)
                            {
                                errstring = iErrorCode.ToString();
                            }
                        }
                        else
                        {
                            // A first field that does not parse as an integer is quoted in a
                            // conversion message, giving -1.
                            errstring = buf + "() has failed: An Error has occurred during " + sTemp[0] + " converstion to int type";
                        }
                    } 
                    else
                    {
                        // Too few fields: the trimmed reply itself becomes errstring.
                        errstring = strRecvbuf;
                    }
                }
                else
                {
                    // A completed exchange with an empty reply is passed to LogResponseError with
                    // the Error_005 key, which sets errstring.
                    LogResponseError("Error_005", out errstring, buf, strRecvbuf);
                }

            }
            else
            {
                // Exchange code -2 gives the Error_001 text.
                if (ipret == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (ipret == -1)
                {
                    // Exchange code -1 gives the Error_007 text followed by the socket's last
                    // error when it is non-empty.
                    string tempstring = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");
                    if (tempstring.Length > 0)
                    {
                        errstring += tempstring;
                    }
                }
            }

            // Any text in errstring turns the result into -1; otherwise 0 is returned.
            if (!string.IsNullOrEmpty(errstring))
                return -1;

            return 0;
        }


        /// <summary>
        /// Convert UserEncoderPosition into RawEncoderPosition using clibration parameters
        /// </summary>
        /// <remarks>Command: PositionerRawEncoderPositionGet</remarks>
        /// <param name="PositionerName">Positioner name</param> 
        /// <param name="UserEncoderPosition">User encoder position</param> 
        /// <param name="RawEncoderPosition">Raw encoder position</param>
        /// <param name="errstring">Error returned if the api has failed</param>
        /// <returns>Function results:0=ok, otherwise value=fail</returns>
        public int PositionerRawEncoderPositionGet(string PositionerName, double UserEncoderPosition, out double RawEncoderPosition, out string errstring)
        {
            // RawEncoderPosition starts at Double.MinValue; it is the only output and is changed
            // only from a parsed reply field.
            errstring = string.Empty;
            RawEncoderPosition = Double.MinValue;

            // A missing socket ends the call with -1 and the Error_001 text before the position is
            // formatted.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strCommand;
            string strArg;
            string buf;

            strCommand = "PositionerRawEncoderPositionGet";
            // The arguments mix an input and an output: the trimmed name, the user position
            // formatted with m_strPrecision in the invariant culture, then one double* for the raw
            // position the controller returns.
            strArg = PositionerName.Trim() + "," + UserEncoderPosition.ToString(this.m_strPrecision, CultureInfo.InvariantCulture) + ",double*";
            buf = strCommand + "(" + strArg;
            buf = buf + ")";

            string strRecvbuf = string.Empty;
            // DeviceQuery carries out the exchange; a result of 0 leads into reading the converted
            // position from the reply.
            int ipret = m_socket.DeviceQuery(buf, out strRecvbuf);
            if (ipret == 0) //sucess
            {
                //verify if the query has succeed
                //Received string: 
                //"-17, RawEncoderPosition EndOfAPI"
                if (strRecvbuf.Length > 0)
                {
                    strRecvbuf = strRecvbuf.Trim();
                    int iErrorCode = 0;
                    // A reply 0,1234.5,EndOfAPI gives the code at index 0 and the raw position at
                    // index 1.
                    string[] sTemp = strRecvbuf.Split(',');

                    // Two fields, the code and the position, are required before index 1 is read.
                    if (sTemp.Length >= 2)
                    {
                        if (Int32.TryParse(sTemp[0], out iErrorCode))
                        {
                            if (iErrorCode != 0)
                            {
                                // A non-zero code is returned as its number and RawEncoderPosition
                                // stays Double.MinValue.
                                errstring = iErrorCode.ToString();
                            }
                            else
                            {
                                double dRawEncoderPosition;
                                // The raw position is parsed with the invariant format;
                                // NumberStyles.Any also accepts exponent notation such as 1.2E3.
                                if (Double.TryParse(sTemp[1].Trim(),
                                                    NumberStyles.Any,
                                                    CultureInfo.InvariantCulture.NumberFormat,
                                                    out dRawEncoderPosition))
                                {
                                    RawEncoderPosition = dRawEncoderPosition;
                                }
                                else
                                {
                                    // A failed conversion keeps the Double.MinValue default and
                                    // records the command and the bad field.
                                    errstring = buf + "() has failed: An Error has occurred during " + sTemp[1].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // A non-integer first field is quoted and no position is read.
                            errstring = buf + "() has failed: An Error has occurred during " + sTemp[0] + " converstion to int type";
                        }
                    } 
                    else
                    {
                        // A reply with fewer than two fields is returned as the error text.
                        errstring = strRecvbuf;
                    }
                }
                else
                {
                    // Empty reply after a completed exchange: errstring comes from
                    // LogResponseError with the Error_005 key.
                    LogResponseError("Error_005", out errstring, buf, strRecvbuf);
                }
            }
            else
            {
                // Exchange code -2 maps to the Error_001 text.
                if (ipret == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (ipret == -1)
                {
                    // Exchange code -1 maps to the Error_007 text plus the socket's last error
                    // when present.
                    string tempstring = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");
                    if (tempstring.Length > 0)
                    {
                        errstring += tempstring;
                    }
                }
            }

            // The return value is -1 when errstring holds text and 0 when it is empty.
            if (!string.IsNullOrEmpty(errstring))
                return -1;

            return 0;
        }
        #endregion
        #region Corrector

        /// <summary>
        /// Set PIDFFAcceleration corrector parameters for a given closed-loop status
        /// </summary>
        /// <remarks>Command: PositionerCorrectorPIDFFAccelerationSet</remarks>
        /// <param name="PositionerName">Positioner name</param> 
        /// <param name="ClosedLoopStatus">Closed-loop status (true or false)</param>
        /// <param name="KP">Corrector proportionnal gain</param>
        /// <param name="KI">Corrector integral gain</param>
        /// <param name="KD">Corrector derivative gain</param>
        /// <param name="KS">Corrector derivative low-pass filter time constant</param>
        /// <param name="IntegrationTime">Corrector integration time</param>
        /// <param name="DerivativeFilterCutOffFrequency">Corrector derivative filter cut-off frequency</param>
        /// <param name="GKP">Corrector gain proportionnal</param>
        /// <param name="GKI">Corrector gain integral</param>
        /// <param name="GKD">Corrector gain derivative</param>
        /// <param name="KForm">Corrector feedforward gain</param>
        /// <param name="KFeedForwardAcceleration">Corrector acceleration feedforward gain</param>
        /// <param name="KFeedForwardJerk">Corrector jerk feedforward gain</param>
        /// <param name="errstring">Error returned if the api has failed</param>
        /// <returns>Function results:0=ok, otherwise value=fail</returns>
        public int PositionerCorrectorPIDFFAccelerationSet(string PositionerName, bool ClosedLoopStatus, double KP, double KI, double KD,
                            double KS, double IntegrationTime, double DerivativeFilterCutOffFrequency, double GKP, double GKI, double GKD, 
                            double KForm, double KFeedForwardAcceleration, double KFeedForwardJerk, out string errstring)
        {
            // This setter returns no values, so only errstring is reset; it alone decides the
            // result.
            errstring = string.Empty;

            // Without a socket the call ends with -1 and the Error_001 text before any of the
            // thirteen arguments is formatted.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strCommand;
            string strArg;
            string buf;

            strCommand = "PositionerCorrectorPIDFFAccelerationSet";
            // The closed-loop flag goes out through Convert.ToInt32, true as 1 and false as 0,
            // followed by the twelve gains and times, each formatted with m_strPrecision in the
            // invariant culture. The order is the same one in which
            // PositionerCorrectorPIDFFAccelerationGet reads them back, so values from that Get can
            // be passed here in the same positions.
            strArg = PositionerName.Trim() + "," + Convert.ToInt32(ClosedLoopStatus).ToString() + "," +
                                                   KP.ToString(this.m_strPrecision, CultureInfo.InvariantCulture) + "," +
                                                   KI.ToString(this.m_strPrecision, CultureInfo.InvariantCulture) + "," +
                                                   KD.ToString(this.m_strPrecision, CultureInfo.InvariantCulture) + "," +
                                                   KS.ToString(this.m_strPrecision, CultureInfo.InvariantCulture) + "," +
                                                   IntegrationTime.ToString(this.m_strPrecision, CultureInfo.InvariantCulture) + "," +
                                                   DerivativeFilterCutOffFrequency.ToString(this.m_strPrecision, CultureInfo.InvariantCulture) + "," +
                                                   GKP.ToString(this.m_strPrecision, CultureInfo.InvariantCulture) + "," +
                                                   GKI.ToString(this.m_strPrecision, CultureInfo.InvariantCulture) + "," +
                                                   GKD.ToString(this.m_strPrecision, CultureInfo.InvariantCulture) + "," +
                                                   KForm.ToString(this.m_strPrecision, CultureInfo.InvariantCulture) + "," +
                                                   KFeedForwardAcceleration.ToString(this.m_strPrecision, CultureInfo.InvariantCulture) + "," +
                                                   KFeedForwardJerk.ToString(this.m_strPrecision, CultureInfo.InvariantCulture);
            buf = strCommand + "(" + strArg;
            buf = buf + ")";

            string strRecvbuf = string.Empty;
            // For this command only the exchange status and the error code field matter; the reply
            // carries no parameter values.
            int ipret = m_socket.DeviceQuery(buf, out strRecvbuf);
            if (ipret == 0) //sucess
            {
                //verify if the query has succeed
                //Received string: 
                //"-17, EndOfAPI"
                if (strRecvbuf.Length > 0)
                {
                    strRecvbuf = strRecvbuf.Trim();
                    int iErrorCode = 0;
                    // A reply 0,EndOfAPI splits into the code and the trailing field.
                    string[] sTemp = strRecvbuf.Split(',');

                    // At least two fields are required; a single-field reply becomes the error
                    // text.
                    if (sTemp.Length >= 2)
                    {
                        if (Int32.TryParse(sTemp[0], out iErrorCode))
                        {
                            // A non-zero code is the controller's refusal of the parameters and is
                            // returned as its number.
                            if (iErrorCode != 0)
                            {
                                errstring = iErrorCode.ToString();
                            }
                        }
                        else
                        {
                            // A first field that is not an integer is quoted in a conversion
                            // message.
                            errstring = buf + "() has failed: An Error has occurred during " + sTemp[0] + " converstion to int type";
                        }
                    } 
                    else
                    {
                        // Too few fields: the trimmed reply is returned as errstring.
                        errstring = strRecvbuf;
                    }
                }
                else
                {
                    // An empty reply after a completed exchange is passed to LogResponseError with
                    // the Error_005 key, which sets errstring.
                    LogResponseError("Error_005", out errstring, buf, strRecvbuf);
                }

            }
            else
            {
                // Exchange code -2 gives the Error_001 text.
                if (ipret == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (ipret == -1)
                {
                    // Exchange code -1 gives the Error_007 text followed by the socket's last
                    // error when it is non-empty.
                    string tempstring = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");
                    if (tempstring.Length > 0)
                    {
                        errstring += tempstring;
                    }
                }
            }

            // Text in errstring from any branch means -1; an empty errstring means 0.
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            return 0;
        }


        /// <summary>
        /// Get PIDFFAcceleration corrector parameters for a given closed-loop status
        /// </summary>
        /// <remarks>Command: PositionerCorrectorPIDFFAccelerationGet</remarks>
        /// <param name="PositionerName">Positioner name</param> 
        /// <param name="ClosedLoopStatus">Closed-loop status (true or false)</param>
        /// <param name="KP">Corrector proportionnal gain</param>
        /// <param name="KI">Corrector integral gain</param>
        /// <param name="KD">Corrector derivative gain</param>
        /// <param name="KS">Corrector derivative low-pass filter time constant</param>
        /// <param name="IntegrationTime">Corrector integration time</param>
        /// <param name="DerivativeFilterCutOffFrequency">Corrector derivative filter cut-off frequency</param>
        /// <param name="GKP">Corrector gain proportionnal</param>
        /// <param name="GKI">Corrector gain integral</param>
        /// <param name="GKD">Corrector gain derivative</param>
        /// <param name="KForm">Corrector feedforward gain</param>
        /// <param name="KFeedForwardAcceleration">Corrector acceleration feedforward gain</param>
        /// <param name="KFeedForwardJerk">Corrector jerk feedforward gain</param>
        /// <param name="errstring">Error returned if the api has failed</param>
        /// <returns>Function results:0=ok, otherwise value=fail</returns>
        public int PositionerCorrectorPIDFFAccelerationGet(string PositionerName, out bool ClosedLoopStatus, out double KP, out double KI, out double KD,
                            out double KS, out double IntegrationTime, out double DerivativeFilterCutOffFrequency, out double GKP, out double GKI, out double GKD, 
                            out double KForm, out double KFeedForwardAcceleration, out double KFeedForwardJerk, out string errstring)
        {
            // errstring starts empty, as the final check uses it alone to decide -1 or 0.
            errstring = string.Empty;
            // ClosedLoopStatus defaults to false, which a successful reply can also return, so the
            // return value must be checked before relying on it; every double below defaults to
            // Double.MinValue.
            ClosedLoopStatus = false;
            KP = Double.MinValue;
            KI = Double.MinValue;
            KD = Double.MinValue;
            KS = Double.MinValue;
            IntegrationTime = Double.MinValue;
            DerivativeFilterCutOffFrequency = Double.MinValue;
            GKP = Double.MinValue;
            GKI = Double.MinValue;
            GKD = Double.MinValue;
            KForm = Double.MinValue;
            KFeedForwardAcceleration = Double.MinValue;
            KFeedForwardJerk = Double.MinValue;

            // A missing socket ends the call with -1, the Error_001 text and all defaults in
            // place.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strCommand;
            string strArg;
            string buf;

            strCommand = "PositionerCorrectorPIDFFAccelerationGet";
            // A bool* marker for the closed-loop status is followed by double* markers for the
            // gains and times, in the same order as the Set method's arguments.
            strArg = PositionerName.Trim() + ",bool*,double*,double*,double*,double*,double*,double*,double*,double*,double*,double*,double*,double*";
            buf = strCommand + "(" + strArg;
            buf = buf + ")";

            string strRecvbuf = string.Empty;
            // DeviceQuery performs the exchange; only a result of 0 leads into parsing the
            // fourteen-field reply.
            int ipret = m_socket.DeviceQuery(buf, out strRecvbuf);
            if (ipret == 0) //sucess
            {
                //verify if the query has succeed
                //Received string: 
                //"-17, ClosedLoopStatus, KP, KI, KD, KS, IntegrationTime, DerivativeFilterCutOffFrequency, GKP, GKI, GKD, KForm, KFeedForwardAcceleration, KFeedForwardJerk EndOfAPI"
                if (strRecvbuf.Length > 0)
                {
                    strRecvbuf = strRecvbuf.Trim();
                    int iErrorCode = 0;
                    // A full reply splits into the code at index 0, the status flag at index 1 and
                    // twelve doubles at indexes 2 to 13: KP, KI, KD, KS, IntegrationTime,
                    // DerivativeFilterCutOffFrequency, GKP, GKI, GKD, KForm,
                    // KFeedForwardAcceleration and KFeedForwardJerk.
                    string[] sTemp = strRecvbuf.Split(',');

                    // Fourteen fields cover indexes 0 to 13; anything shorter is returned as the
                    // error text before any index is read.
                    if (sTemp.Length >= 14)
                    {
                        if (Int32.TryParse(sTemp[0], out iErrorCode))
                        {
                            if (iErrorCode != 0)
                            {
                                // A non-zero code is returned as its digits and none of the
                                // thirteen values is read.
                                errstring = iErrorCode.ToString();
                            }
                            else
                            {
                                int tmpClosedLoopStatus;
                                // The status flag arrives as an integer: Convert.ToBoolean turns 0
                                // into false and any other value, e.g. 1, into true. A word such
                                // as "true" fails TryParse and records a bool conversion message.
                                if (Int32.TryParse(sTemp[1].Trim(),
                                                    out tmpClosedLoopStatus))
                                {
                                    ClosedLoopStatus = Convert.ToBoolean(tmpClosedLoopStatus);
                                }
                                else
                                {
                                    errstring = buf + "() has failed: An Error has occurred during " + sTemp[1].Trim() + " converstion to bool type";
                                }

                                double dKP;
                                // KP at index 2 starts the run of double fields; each is parsed
                                // separately, so a bad KP does not stop KI from being read.
                                if (Double.TryParse(sTemp[2].Trim(),
                                                    NumberStyles.Any,
                                                    CultureInfo.InvariantCulture.NumberFormat,
                                                    out dKP))
                                {
                                    KP = dKP;
                                }
                                else
                                {
                                    errstring = buf + "() has failed: An Error has occurred during " + sTemp[2].Trim() + " converstion to double type";
                                }

                                double dKI;
                                if (Double.TryParse(sTemp[3].Trim(),
                                                    NumberStyles.Any,
                                                    CultureInfo.InvariantCulture.NumberFormat,
                                                    out dKI))
                                {
                                    KI = dKI;
                                }
                                else
                                {
                                    errstring = buf + "() has failed: An Error has occurred during " + sTemp[3].Trim() + " converstion to double type";
                                }

                                double dKD;
                                // KD at index 4 is read with the same invariant rules as KP and
                                // KI.
                                if (Double.TryParse(sTemp[4].Trim(),
                                                    NumberStyles.Any,
                                                    CultureInfo.InvariantCulture.NumberFormat,
                                                    out dKD))
                                {
                                    KD = dKD;
                                }
                                else
                                {
                                    errstring = buf + "() has failed: An Error has occurred during " + sTemp[4].Trim() + " converstion to double type";
                                }

                                double dKS;
                                if (Double.TryParse(sTemp[5].Trim(),
                                                    NumberStyles.Any,
                                                    CultureInfo.InvariantCulture.NumberFormat,
                                                    out dKS))
                                {
                                    KS = dKS;
                                }
                                else
                                {
                                    errstring = buf + "() has failed: An Error has occurred during " + sTemp[5].Trim() + " converstion to double type";
                                }

                                double dIntegrationTime;
                                // IntegrationTime at index 6 uses the same invariant rules;
                                // NumberStyles.Any accepts exponents such as 1E-3.
                                if (Double.TryParse(sTemp[6].Trim(),
                                                    NumberStyles.Any,
                                                    CultureInfo.InvariantCulture.NumberFormat,
                                                    out dIntegrationTime))
                                {
                                    IntegrationTime = dIntegrationTime;
                                }
                                else
                                {
                                    errstring = buf + "() has failed: An Error has occurred during " + sTemp[6].Trim() + " converstion to double type";
                                }

                                double dDerivativeFilterCutOffFrequency;
                                // DerivativeFilterCutOffFrequency sits at index 7, between KS and
                                // the G-prefixed gains.
                                if (Double.TryParse(sTemp[7].Trim(),
                                                    NumberStyles.Any,
                                                    CultureInfo.InvariantCulture.NumberFormat,
                                                    out dDerivativeFilterCutOffFrequency))
                                {
                                    DerivativeFilterCutOffFrequency = dDerivativeFilterCutOffFrequency;
                                }
                                else
                                {
                                    errstring = buf + "() has failed: An Error has occurred during " + sTemp[7].Trim() + " converstion to double type";
                                }

                                double dGKP;
                                // GKP, GKI and GKD at indexes 8 to 10 are parsed exactly like KP,
                                // KI and KD.
                                if (Double.TryParse(sTemp[8].Trim(),
                                                    NumberStyles.Any,
                                                    CultureInfo.InvariantCulture.NumberFormat,
                                                    out dGKP))
                                {
                                    GKP = dGKP;
                                }
                                else
                                {
                                    errstring = buf + "() has failed: An Error has occurred during " + sTemp[8].Trim() + " converstion to double type";
                                }

                                double dGKI;
                                if (Double.TryParse(sTemp[9].Trim(),
                                                    NumberStyles.Any,
                                                    CultureInfo.InvariantCulture.NumberFormat,
                                                    out dGKI))
                                {
                                    GKI = dGKI;
                                }
                                else
                                {
                                    errstring = buf + "() has failed: An Error has occurred during " + sTemp[9].Trim() + " converstion to double type";
                                }

                                double dGKD;
                                if (Double.TryParse(sTemp[10].Trim(),
                                                    NumberStyles.Any,
                                                    CultureInfo.InvariantCulture.NumberFormat,
                                                    out dGKD))
                                {
                                    GKD = dGKD;
                                }
                                else
                                {
                                    errstring = buf + "() has failed: An Error has occurred during " + sTemp[10].Trim() + " converstion to double type";
                                }

                                double dKForm;
                                // KForm at index 11 comes right before the two feedforward gains.
                                if (Double.TryParse(sTemp[11].Trim(),
                                                    NumberStyles.Any,
                                                    CultureInfo.InvariantCulture.NumberFormat,
                                                    out dKForm))
                                {
                                    KForm = dKForm;
                                }
                                else
                                {
                                    errstring = buf + "() has failed: An Error has occurred during " + sTemp[11].Trim() + " converstion to double type";
                                }

                                double dKFeedForwardAcceleration;
                                if (Double.TryParse(sTemp[12].Trim(),
                                                    NumberStyles.Any,
                                                    CultureInfo.InvariantCulture.NumberFormat,
                                                    out dKFeedForwardAcceleration))
                                {
                                    KFeedForwardAcceleration = dKFeedForwardAcceleration;
                                }
                                else
                                {
                                    errstring = buf + "() has failed: An Error has occurred during " + sTemp[12].Trim() + " converstion to double type";
                                }

                                double dKFeedForwardJerk;
                                // KFeedForwardJerk at index 13 is the last field read. If, say,
                                // indexes 4 and 13 both fail, errstring ends up holding only the
                                // message for index 13, since each failure overwrites the previous
                                // one.
                                if (Double.TryParse(sTemp[13].Trim(),
                                                    NumberStyles.Any,
                                                    CultureInfo.InvariantCulture.NumberFormat,
                                                    out dKFeedForwardJerk))
                                {
                                    KFeedForwardJerk = dKFeedForwardJerk;
                                }
                                else
                                {
                                    errstring = buf + "() has failed: An Error has occurred during " + sTemp[13].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // A non-integer first field is quoted in a conversion message and no
                            // value is read.
                            errstring = buf + "() has failed: An Error has occurred during " + sTemp[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with fewer than fourteen fields is returned as the error text.
                        errstring = strRecvbuf;
                    }
                }
                else
                {
                    // Empty reply after a completed exchange: LogResponseError sets errstring from
                    // the Error_005 key, the command and the reply.
                    LogResponseError("Error_005", out errstring, buf, strRecvbuf);
                }

            }
            else
            {
                // Exchange code -2 reuses the Error_001 text.
                if (ipret == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (ipret == -1)
                {
                    // Exchange code -1 joins the Error_007 text with the socket's last error when
                    // there is one.
                    string tempstring = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");
                    if (tempstring.Length > 0)
                    {
                        errstring += tempstring;
                    }
                }
            }

            // The return is -1 whenever errstring holds text and 0 when it is empty.
            if (!string.IsNullOrEmpty(errstring))
                return -1;

            return 0;
        }


        /// <summary>
        /// Set PIDAcceleration corrector filter parameters
        /// </summary>
        /// <remarks>Command: PositionerCorrectorPIDAccelerationFilterSet</remarks>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="FilterControlStatus">Filter Control Only True if Corrector Type set to PIDACceleration</param>
        /// <param name="KD">Corrector derivative gain</param>
        /// <param name="DerivativeFilterCutOffFrequency">Corrector derivative filter cut-off frequency</param>
        /// <param name="errstring">Error returned if the api has failed</param>
        /// <returns>Function results:0=ok, otherwise value=fail</returns>
        public int PositionerCorrectorPIDAccelerationFilterSet(string PositionerName, bool FilterControlStatus,  double KD,
                            double DerivativeFilterCutOffFrequency, out string errstring)
        {
            // Only errstring is reset here; this setter has no outputs.
            errstring = string.Empty;

            // A missing socket ends the call with -1 and the Error_001 text.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strCommand;
            string strArg;
            string buf;

            strCommand = "PositionerCorrectorPIDAccelerationFilterSet";
            // FilterControlStatus is sent as 1 or 0 through Convert.ToInt32, then KD and the
            // derivative filter cut-off are formatted with m_strPrecision in the invariant
            // culture; the order matches the fields PositionerCorrectorPIDAccelerationFilterGet
            // reads back.
            strArg = PositionerName.Trim() + "," + Convert.ToInt32(FilterControlStatus).ToString() + "," +
                                                   KD.ToString(this.m_strPrecision, CultureInfo.InvariantCulture) + "," +
                                                   DerivativeFilterCutOffFrequency.ToString(this.m_strPrecision, CultureInfo.InvariantCulture);
            buf = strCommand + "(" + strArg;
            buf = buf + ")";

            string strRecvbuf = string.Empty;
            // DeviceQuery performs the exchange; a result of 0 leads into checking the
            // controller's code.
            int ipret = m_socket.DeviceQuery(buf, out strRecvbuf);
            if (ipret == 0) //sucess
            {
                //verify if the query has succeed
                //Received string: 
                //"-17, EndOfAPI"
                if (strRecvbuf.Length > 0)
                {
                    strRecvbuf = strRecvbuf.Trim();
                    int iErrorCode = 0;
                    string[] sTemp = strRecvbuf.Split(',');

                    // At least two fields are required; a single-field reply becomes the error
                    // text.
                    if (sTemp.Length >= 2)
                    {
                        if (Int32.TryParse(sTemp[0], out iErrorCode))
                        {
                            // A non-zero code is returned as its number; a parsed 0 leaves
                            // errstring empty and the call succeeds.
                            if (iErrorCode != 0)
                            {
                                errstring = iErrorCode.ToString();
                            }
                        }
                        else
                        {
                            // A first field that does not parse as an integer is quoted in the
                            // message.
                            errstring = buf + "() has failed: An Error has occurred during " + sTemp[0] + " converstion to int type";
                        }
                    } 
                    else 
                    {
                        // Too few fields: the trimmed reply becomes errstring.
                        errstring = strRecvbuf;
                    }
                }
                else
                {
                    // Empty reply after a completed exchange goes to LogResponseError with the
                    // Error_005 key, which sets errstring.
                    LogResponseError("Error_005", out errstring, buf, strRecvbuf);
                }

            }
            else
            {
                // Exchange code -2 gives the Error_001 text.
                if (ipret == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (ipret == -1)
                {
                    // Exchange code -1 gives the Error_007 text plus the socket's last error when
                    // it is non-empty.
                    string tempstring = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");
                    if (tempstring.Length > 0)
                    {
                        errstring += tempstring;
                    }
                }
            }

            // errstring alone decides the result: text gives -1, empty gives 0.
            if (!string.IsNullOrEmpty(errstring))
                return -1;

            return 0;
        }


        
        /// <summary>
        /// Get PIDAcceleration corrector filter parameters
        /// </summary>
        /// <remarks>Command: PositionerCorrectorPIDAccelerationFilterGet</remarks>
        /// <param name="PositionerName">Positioner name</param> 
        /// <param name="FilterControlStatus">Filter Control Only True if Corrector Type set to PIDACceleration</param>
        /// <param name="KD">Corrector derivative gain</param>
        /// <param name="DerivativeFilterCutOffFrequency">Corrector derivative filter cut-off frequency</param>
        /// <param name="errstring">Error returned if the api has failed</param>
        /// <returns>Function results:0=ok, otherwise value=fail</returns>
        public int PositionerCorrectorPIDAccelerationFilterGet(string PositionerName, out bool FilterControlStatus, out double KD,
                            out double DerivativeFilterCutOffFrequency, out string errstring)
        {
            // errstring starts empty so that only text written by a failing branch turns the
            // result into -1.
            errstring = string.Empty;
            // FilterControlStatus defaults to false and KD and the cut-off to Double.MinValue; a
            // false default looks the same as a real false reply, so the return value has to be
            // checked.
            FilterControlStatus = false; ;
            KD = Double.MinValue;
            DerivativeFilterCutOffFrequency = Double.MinValue;

            // Without a socket the method returns -1 with the Error_001 text and all three
            // defaults.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strCommand;
            string strArg;
            string buf;

            strCommand = "PositionerCorrectorPIDAccelerationFilterGet";
            // One bool* and two double* markers request the filter flag, KD and the cut-off
            // frequency in that order.
            strArg = PositionerName.Trim() + ",bool*,double*,double*";
            buf = strCommand + "(" + strArg;
            buf = buf + ")";

            string strRecvbuf = string.Empty;

            // The exchange result decides the branch: 0 leads into parsing, other codes into the
            // transport messages below.
            int ipret = m_socket.DeviceQuery(buf, out strRecvbuf);
            if (ipret == 0) //sucess
            {
                //verify if the query has succeed
                //Received string: 
                //"-17, FilterControlStatus, KD, DerivativeFilterCutOffFrequency EndOfAPI"
                if (strRecvbuf.Length > 0)
                {
                    strRecvbuf = strRecvbuf.Trim();
                    int iErrorCode = 0;
                    // A reply 0,1,0.5,200,EndOfAPI maps to FilterControlStatus true, KD 0.5 and a
                    // cut-off of 200.
                    string[] sTemp = strRecvbuf.Split(',');

                    // Four fields are the code plus three values; shorter replies are returned as
                    // the error text before any index is read.
                    if (sTemp.Length >= 4)
                    {
                        if (Int32.TryParse(sTemp[0], out iErrorCode))
                        {
                            if (iErrorCode != 0)
                            {
                                // A non-zero code is returned as its digits and the three outputs
                                // keep their defaults.
                                errstring = iErrorCode.ToString();
                            }
                            else
                            {
                                int tmpFilterControlStatus;
                                // The flag is read as an integer and converted with
                                // Convert.ToBoolean: 0 gives false, any non-zero value gives true.
                                if (Int32.TryParse(sTemp[1].Trim(),
                                                    out tmpFilterControlStatus))
                                {
                                    FilterControlStatus = Convert.ToBoolean(tmpFilterControlStatus);
                                }
                                else
                                {
                                    errstring = buf + "() has failed: An Error has occurred during " + sTemp[1].Trim() + " converstion to bool type";
                                }

                                double dKD;
                                // KD at index 2 is parsed even if the flag failed, using the
                                // invariant format.
                                if (Double.TryParse(sTemp[2].Trim(),
                                                    NumberStyles.Any,
                                                    CultureInfo.InvariantCulture.NumberFormat,
                                                    out dKD))
                                {
                                    KD = dKD;
                                }
                                else
                                {
                                    errstring = buf + "() has failed: An Error has occurred during " + sTemp[2].Trim() + " converstion to double type";
                                }


                                double dDerivativeFilterCutOffFrequency;
                                // The cut-off frequency at index 3 is the last field read; a
                                // failure here overwrites any earlier message.
                                if (Double.TryParse(sTemp[3].Trim(),
                                                    NumberStyles.Any,
                                                    CultureInfo.InvariantCulture.NumberFormat,
                                                    out dDerivativeFilterCutOffFrequency))
                                {
                                    DerivativeFilterCutOffFrequency = dDerivativeFilterCutOffFrequency;
                                }
                                else
                                {
                                    errstring = buf + "() has failed: An Error has occurred during " + sTemp[3].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // A non-integer first field is quoted and nothing else is read.
                            errstring = buf + "() has failed: An Error has occurred during " + sTemp[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with fewer than four fields becomes the error text as it is.
                        errstring = strRecvbuf;
                    }
                }
                else
                {
                    // Empty reply after a completed exchange: errstring is set by LogResponseError
                    // from the Error_005 key.
                    LogResponseError("Error_005", out errstring, buf, strRecvbuf);   
                }

            }
            else
            {
                // Exchange code -2 maps to the Error_001 text.
                if (ipret == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (ipret == -1)
                {
                    // Exchange code -1 maps to the Error_007 text plus the socket's last error
                    // when present.
                    string tempstring = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");
                    if (tempstring.Length > 0)
                    {
                        errstring += tempstring;
                    }
                }
            }

            // Any text in errstring yields -1; an empty one yields 0.
            if (!string.IsNullOrEmpty(errstring))
                return -1;

            return 0;
        }


        /// <summary>
        /// Configure one corrector firmware filter parameters
        /// </summary>
        /// <remarks>Command: PositionerCorrectorDamperFilterSet</remarks>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="CutOffFrequency">cut-off frequency</param>
        /// <param name="DampingFactor">Positive damping value</param>
        /// <param name="Gain">Filter gain</param>
        /// <param name="errstring">Error returned if the api has failed</param>
        /// <returns>Function results:0=ok, otherwise value=fail</returns>
        public int PositionerCorrectorDamperFilterSet(string PositionerName, double CutOffFrequency,  double DampingFactor,
                            double Gain, out string errstring)
        {
            // Only errstring needs resetting; the damper filter values are inputs only.
            errstring = string.Empty;

            // A missing socket returns -1 with the Error_001 text before the three values are
            // formatted.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strCommand;
            string strArg;
            string buf;

            strCommand = "PositionerCorrectorDamperFilterSet";
            // The three filter values are formatted with m_strPrecision in the invariant culture,
            // so a cut-off of 50, a damping of 0.7 and a gain of 1 are sent with points as decimal
            // separators and commas only between the four arguments.
            strArg = PositionerName.Trim() + "," + CutOffFrequency.ToString(this.m_strPrecision, CultureInfo.InvariantCulture) + "," +
                                                   DampingFactor.ToString(this.m_strPrecision, CultureInfo.InvariantCulture) + "," +
                                                   Gain.ToString(this.m_strPrecision, CultureInfo.InvariantCulture);
            buf = strCommand + "(" + strArg;
            buf = buf + ")";

            string strRecvbuf = string.Empty;
            // DeviceQuery performs the exchange; the reply carries only the controller's code.
            int ipret = m_socket.DeviceQuery(buf, out strRecvbuf);
            if (ipret == 0) //sucess
            {
                //verify if the query has succeed
                //Received string: 
                //"-17, EndOfAPI"
                if (strRecvbuf.Length > 0)
                {
                    strRecvbuf = strRecvbuf.Trim();
                    int iErrorCode = 0;
                    // A reply 0,EndOfAPI splits into the code and the trailing field.
                    string[] sTemp = strRecvbuf.Split(',');

                    // At least two fields are required; a single-field reply is handed back as the
                    // error text.
                    if (sTemp.Length >= 2)
                    {
                        if (Int32.TryParse(sTemp[0], out iErrorCode))
                        {
                            // A non-zero code is returned as its number; a parsed 0 leaves
                            // errstring empty.
                            if (iErrorCode != 0)
                            {
                                errstring = iErrorCode.ToString();
                            }
                        }
                        else
                        {
                            // A first field that is not an integer is quoted in a conversion
                            // message.
                            errstring = buf + "() has failed: An Error has occurred during " + sTemp[0] + " converstion to int type";
                        }
                    } 
                    else
                    {
                        // Too few fields: the trimmed reply becomes errstring.
                        errstring = strRecvbuf;
                    }
                }
                else
                {
                    // Empty reply after a completed exchange goes to LogResponseError with the
                    // Error_005 key, which sets errstring.
                    LogResponseError("Error_005", out errstring, buf, strRecvbuf);
                }

            }
            else
            {
                // Exchange code -2 gives the Error_001 text.
                if (ipret == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (ipret == -1)
                {
                    // Exchange code -1 gives the Error_007 text followed by the socket's last
                    // error when it is non-empty.
                    string tempstring = m_socket.GetLastError();
                    errstring = m_resManager.GetString("Error_007");
                    if (tempstring.Length > 0)
                    {
                        errstring += tempstring;
                    }
                }
            }

            // The filter settings count as accepted only when errstring is still empty; any text
            // gives -1.
            if (!string.IsNullOrEmpty(errstring))
                return -1;

            return 0;
        }

        #endregion


        #endregion
    }
}
