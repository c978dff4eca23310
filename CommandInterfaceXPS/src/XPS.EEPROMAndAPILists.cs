/*
 * Wraps controller functions as methods of the XPS partial class: each builds a text command of
 * the form Name(arg,...), sends it with m_socket.DeviceQuery, and splits the reply on commas, with
 * the controller's integer status in the first field. Every method follows the same steps: preset
 * the out values, stop at once if m_socket is null, parse the reply when DeviceQuery returns 0,
 * and turn -2 or -1 into m_resManager messages. The methods share only m_socket, m_resManager,
 * m_strPrecision and LogResponseError. Each returns 0 only when errstring is still empty at the
 * end, and -1 otherwise.
 */
using System;
using System.Globalization;
using System.Resources;

using Pelrevan.Communication.TCPIP;

namespace CommandInterfaceXPS
{
    /// <summary>
    /// XPS class definition
    /// </summary>
    public partial class XPS
    {
        /// <summary>
        /// Read single inline theta position (raw corrected)
        /// </summary>
        /// <returns></returns>
        public int SingleAxisThetaPositionRawCorrectedGet(string GroupName, out double RawCorrectedEncoderPosition1, out double RawCorrectedEncoderPosition2, out double RawCorrectedEncoderPosition3, out string errstring)
        {
            // Sends one query and expects a status code followed by three numbers. errstring
            // starts empty because the final return value depends only on whether any branch below
            // writes to it.
            errstring = string.Empty;
            // Double.MinValue marks an output that was never filled. It survives a null socket, a
            // timeout, a nonzero status and any single field that fails to parse, so callers can
            // tell a real reading from a missing one.
            RawCorrectedEncoderPosition1 = Double.MinValue;
            RawCorrectedEncoderPosition2 = Double.MinValue;
            RawCorrectedEncoderPosition3 = Double.MinValue;

            // This is checked before GroupName is used, so with no socket a null GroupName still
            // yields the Error_001 message instead of an exception.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // With GroupName " G1 " the command becomes
            // SingleAxisThetaPositionRawCorrectedGet(G1,double*,double*,double*). Only the outer
            // spaces are trimmed, and a null GroupName throws here. Each double* placeholder
            // matches one reply field after the status, which is why four fields are required
            // below.
            string sMethod = "SingleAxisThetaPositionRawCorrectedGet";
            // Parameters contruction
            string sArgument = GroupName.Trim() + ",double*,double*,double*";
            string sCmd = sMethod + "(" + sArgument;
            sCmd = sCmd + ")";
            string sOutput = String.Empty;
            // The branches below read iRet as 0 for a reply received, -2 for a timeout and -1 for
            // a socket error. sOutput is parsed only in the 0 case.
            int iRet = m_socket.DeviceQuery(sCmd, out sOutput);

            if (iRet == 0)
            {
                if (sOutput.Length > 0)
                {
                    // Trimming the whole reply first keeps a trailing line ending or space out of
                    // the last field. Each number is trimmed again before parsing to drop spaces
                    // around the commas.
                    sOutput = sOutput.Trim();
                    int iFunctionReturn = 0;
                    // A reply of 0,1.5,-2.25,3 yields four fields: status 0, then the positions
                    // 1.5, -2.25 and 3 in the order of the out parameters.
                    string[] fields = sOutput.Split(new char[] { ',' });
                    // Check the number of returned parameters(including error code)
                    if (fields.Length >= 4)
                    {
                        // fields[0] is the controller status. It must parse as an integer before
                        // any position is read; otherwise the reply is reported as unparsable.
                        if (Int32.TryParse(fields[0], out iFunctionReturn))
                        {
                            if (iFunctionReturn == 0)
                            {
                                double dRawCorrectedEncoderPosition1;
                                // Invariant number info makes '.' the decimal separator whatever
                                // the thread culture, so "1.5" reads as 1.5 everywhere.
                                // NumberStyles.Any also accepts a sign, an exponent and
                                // surrounding white space.
                                if ((Double.TryParse(fields[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out dRawCorrectedEncoderPosition1)))
                                {
                                    RawCorrectedEncoderPosition1 = dRawCorrectedEncoderPosition1;
                                }
                                else
                                {
                                    // A bad field does not stop the parsing. Later fields are
                                    // still tried, and errstring is overwritten by each later
                                    // failure, so it names only the last bad field. The method
                                    // then returns -1 even though the other positions may hold
                                    // valid values.
                                    errstring = sCmd + "() has failed: An Error has occurred during " + fields[1].Trim() + " converstion to double type";
                                }

                                double dRawCorrectedEncoderPosition2;
                                if ((Double.TryParse(fields[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out dRawCorrectedEncoderPosition2)))
                                {
                                    RawCorrectedEncoderPosition2 = dRawCorrectedEncoderPosition2;
                                }
                                else
                                {
                                    errstring = sCmd + "() has failed: An Error has occurred during " + fields[2].Trim() + " converstion to double type";
                                }

                                double dRawCorrectedEncoderPosition3;
                                if ((Double.TryParse(fields[3].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out dRawCorrectedEncoderPosition3)))
                                {
                                    RawCorrectedEncoderPosition3 = dRawCorrectedEncoderPosition3;
                                }
                                else
                                {
                                    errstring = sCmd + "() has failed: An Error has occurred during " + fields[3].Trim() + " converstion to double type";
                                }
                            }
                            else
                            {
                                // A nonzero status is returned as its digits alone, for example
                                // "-17", and all three positions stay at Double.MinValue. The
                                // caller can parse errstring back to an int to identify the code.
                                errstring = iFunctionReturn.ToString();
                            }
                        }
                        else
                        {
                            // sCmd already ends with ')', so this message reads
                            // SingleAxisThetaPositionRawCorrectedGet(G1,double*,double*,double*)()
                            // has failed, followed by the raw status field exactly as received.
                            errstring = sCmd + "() has failed: An Error has occurred during " + fields[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Socket error, errstring contains socket error message
                        errstring = sOutput;
                    }
                }
                else
                {
                    // A successful exchange with an empty reply is passed to LogResponseError with
                    // the Error_005 key, the command and the empty output. errstring is whatever
                    // that helper assigns through its out parameter.
                    LogResponseError("Error_005", out errstring, sCmd, sOutput);
                }
            }
            else if (iRet == -2)  // Time out
            {
                // A timeout reuses the Error_001 key from the null-socket check, so the caller
                // gets the same text in both cases.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRet == -1) // Socket error
            {
                // GetLastError is read first. Its text is appended directly after the Error_007
                // message, with no separator, and only when it is non-empty.
                string sErr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (sErr.Length > 0)
                {
                    errstring += sErr;
                }
            }

            // Any iRet other than 0, -2 or -1 reaches this point with errstring still empty, so it
            // is reported as success with the positions left at Double.MinValue.
            if (!String.IsNullOrEmpty(errstring))
                return -1;
            return 0;
        }

        /// <summary>
        /// Configurate CIE mapped on INT address
        /// </summary>
        /// <returns></returns>
        public int EEPROMCIESet(int CardNumber, string ReferenceString, out string errstring)
        {
            // Sends a reference string for the card given by CardNumber and checks only the
            // status. No value comes back, so errstring alone decides the result.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // CardNumber is printed with the invariant culture and ReferenceString is inserted
            // after trimming, so 3 and " ABC " give EEPROMCIESet(3,ABC). A comma inside
            // ReferenceString becomes an extra argument, and a null ReferenceString throws when
            // the argument is built.
            string sMethod = "EEPROMCIESet";
            // Parameters contruction
            string sArgument = CardNumber.ToString(CultureInfo.InvariantCulture) + "," + ReferenceString.Trim();
            string sCmd = sMethod + "(" + sArgument;
            sCmd = sCmd + ")";
            string sOutput = String.Empty;
            // The transport contract matches the other methods: 0 leads to reply parsing, while -2
            // and -1 lead to resource messages.
            int iRet = m_socket.DeviceQuery(sCmd, out sOutput);

            if (iRet == 0)
            {
                if (sOutput.Length > 0)
                {
                    sOutput = sOutput.Trim();
                    int iFunctionReturn = 0;
                    // At least two fields are required even though only fields[0] is read. A reply
                    // of just 0 fails that check and is copied verbatim into errstring, giving -1.
                    string[] fields = sOutput.Split(new char[] { ',' });
                    // Check the number of returned parameters(including error code)
                    if (fields.Length >= 2)
                    {
                        // Int32.TryParse with default styles accepts white space around the
                        // digits, so only non-numeric text in fields[0] reaches the else branch.
                        if (Int32.TryParse(fields[0], out iFunctionReturn))
                        {
                            // A zero status leaves errstring empty, which is the only way this
                            // method returns 0. A nonzero status becomes its decimal text.
                            if (iFunctionReturn != 0)
                            {
                                errstring = iFunctionReturn.ToString();
                            }
                        }
                        else
                        {
                            errstring = sCmd + "() has failed: An Error has occurred during " + fields[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Socket error, errstring contains socket error message
                        errstring = sOutput;
                    }
                }
                else
                {
                    // An empty reply is handled through LogResponseError with the Error_005 key,
                    // as in the other methods.
                    LogResponseError("Error_005", out errstring, sCmd, sOutput);
                }
            }
            else if (iRet == -2)  // Time out
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRet == -1) // Socket error
            {
                string sErr = m_socket.GetLastError();
                // The socket's own error text, when there is any, follows the Error_007 message.
                errstring = m_resManager.GetString("Error_007");
                if (sErr.Length > 0)
                {
                    errstring += sErr;
                }
            }

            // Any non-empty errstring means failure, whichever branch set it.
            if (!String.IsNullOrEmpty(errstring))
                return -1;
            return 0;
        }

        /// <summary>
        /// Set CIE DACOffsets in EEPROM
        /// </summary>
        /// <returns></returns>
        public int EEPROMDACOffsetCIESet(int PlugNumber, double DAC1Offset, double DAC2Offset, out string errstring)
        {
            // Sends two DAC offsets for the plug given by PlugNumber. Like EEPROMCIESet, it
            // returns only a status.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Both offsets are formatted with m_strPrecision and the invariant culture. They reach
            // the controller rounded to that format, always with '.' as the decimal mark. A
            // culture using ',' for decimals would otherwise split each offset into two arguments
            // and shift every argument after it.
            string sMethod = "EEPROMDACOffsetCIESet";
            // Parameters contruction
            string sArgument = PlugNumber.ToString(CultureInfo.InvariantCulture) + "," + DAC1Offset.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + DAC2Offset.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            string sCmd = sMethod + "(" + sArgument;
            sCmd = sCmd + ")";
            string sOutput = String.Empty;
            // The reply is handled exactly as for the other status-only setters.
            int iRet = m_socket.DeviceQuery(sCmd, out sOutput);

            if (iRet == 0)
            {
                if (sOutput.Length > 0)
                {
                    sOutput = sOutput.Trim();
                    int iFunctionReturn = 0;
                    // Two fields are required; fields[1] is never read.
                    string[] fields = sOutput.Split(new char[] { ',' });
                    // Check the number of returned parameters(including error code)
                    if (fields.Length >= 2)
                    {
                        if (Int32.TryParse(fields[0], out iFunctionReturn))
                        {
                            if (iFunctionReturn != 0)
                            {
                                // A nonzero controller status is passed back as its digits, and no
                                // retry is attempted.
                                errstring = iFunctionReturn.ToString();
                            }
                        }
                        else
                        {
                            errstring = sCmd + "() has failed: An Error has occurred during " + fields[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Socket error, errstring contains socket error message
                        errstring = sOutput;
                    }
                }
                else
                {
                    // An empty reply is reported through LogResponseError with the Error_005 key.
                    LogResponseError("Error_005", out errstring, sCmd, sOutput);
                }
            }
            else if (iRet == -2)  // Time out
            {
                // A timeout gives the same Error_001 text as a missing socket.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRet == -1) // Socket error
            {
                string sErr = m_socket.GetLastError();
                // The socket's last error text is appended to the Error_007 message when there is
                // any.
                errstring = m_resManager.GetString("Error_007");
                if (sErr.Length > 0)
                {
                    errstring += sErr;
                }
            }

            // The result depends only on errstring; there is no separate success flag.
            if (!String.IsNullOrEmpty(errstring))
                return -1;
            return 0;
        }

        /// <summary>
        /// Configure driver on address driver plug
        /// </summary>
        /// <returns></returns>
        public int EEPROMDriverSet(int PlugNumber, string ReferenceString, out string errstring)
        {
            // Same request and reply shape as EEPROMCIESet, with PlugNumber in place of
            // CardNumber.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // PlugNumber 2 and " XYZ " give EEPROMDriverSet(2,XYZ). ReferenceString is only
            // trimmed, not checked for null or commas, before it is inserted.
            string sMethod = "EEPROMDriverSet";
            // Parameters contruction
            string sArgument = PlugNumber.ToString(CultureInfo.InvariantCulture) + "," + ReferenceString.Trim();
            string sCmd = sMethod + "(" + sArgument;
            sCmd = sCmd + ")";
            string sOutput = String.Empty;
            int iRet = m_socket.DeviceQuery(sCmd, out sOutput);

            if (iRet == 0)
            {
                if (sOutput.Length > 0)
                {
                    sOutput = sOutput.Trim();
                    int iFunctionReturn = 0;
                    // A bare 0 reply has one field and is returned as errstring, so the controller
                    // must send at least two fields for success.
                    string[] fields = sOutput.Split(new char[] { ',' });
                    // Check the number of returned parameters(including error code)
                    if (fields.Length >= 2)
                    {
                        if (Int32.TryParse(fields[0], out iFunctionReturn))
                        {
                            if (iFunctionReturn != 0)
                            {
                                // The status is the only value read from the reply; any nonzero
                                // code becomes errstring.
                                errstring = iFunctionReturn.ToString();
                            }
                        }
                        else
                        {
                            // Non-numeric status text is quoted in the message after the full
                            // command string.
                            errstring = sCmd + "() has failed: An Error has occurred during " + fields[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Socket error, errstring contains socket error message
                        errstring = sOutput;
                    }
                }
                else
                {
                    // An empty reply is passed to LogResponseError, which fills errstring.
                    LogResponseError("Error_005", out errstring, sCmd, sOutput);
                }
            }
            else if (iRet == -2)  // Time out
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRet == -1) // Socket error
            {
                string sErr = m_socket.GetLastError();
                // Error_007 text, with the socket's last error appended when present.
                errstring = m_resManager.GetString("Error_007");
                if (sErr.Length > 0)
                {
                    errstring += sErr;
                }
            }

            // Returns 0 only when no branch wrote to errstring.
            if (!String.IsNullOrEmpty(errstring))
                return -1;
            return 0;
        }

        /// <summary>
        /// Configure INT mapped board
        /// </summary>
        /// <returns></returns>
        public int EEPROMINTSet(int CardNumber, string ReferenceString, out string errstring)
        {
            // Same request and reply shape as EEPROMCIESet: a card number plus a trimmed reference
            // string, with only the status read back.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // CardNumber 1 and " REF " give EEPROMINTSet(1,REF). The invariant culture keeps the
            // number free of group separators.
            string sMethod = "EEPROMINTSet";
            // Parameters contruction
            string sArgument = CardNumber.ToString(CultureInfo.InvariantCulture) + "," + ReferenceString.Trim();
            string sCmd = sMethod + "(" + sArgument;
            sCmd = sCmd + ")";
            string sOutput = String.Empty;
            int iRet = m_socket.DeviceQuery(sCmd, out sOutput);

            if (iRet == 0)
            {
                if (sOutput.Length > 0)
                {
                    sOutput = sOutput.Trim();
                    int iFunctionReturn = 0;
                    // At least two fields are required, and fields[1] is ignored.
                    string[] fields = sOutput.Split(new char[] { ',' });
                    // Check the number of returned parameters(including error code)
                    if (fields.Length >= 2)
                    {
                        if (Int32.TryParse(fields[0], out iFunctionReturn))
                        {
                            if (iFunctionReturn != 0)
                            {
                                // A nonzero status is returned as its digits, for example "-8",
                                // with -1.
                                errstring = iFunctionReturn.ToString();
                            }
                        }
                        else
                        {
                            errstring = sCmd + "() has failed: An Error has occurred during " + fields[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Socket error, errstring contains socket error message
                        errstring = sOutput;
                    }
                }
                else
                {
                    // An empty reply is handled through LogResponseError with the Error_005 key.
                    LogResponseError("Error_005", out errstring, sCmd, sOutput);
                }
            }
            else if (iRet == -2)  // Time out
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRet == -1) // Socket error
            {
                string sErr = m_socket.GetLastError();
                // The socket error text follows the Error_007 message without a separator.
                errstring = m_resManager.GetString("Error_007");
                if (sErr.Length > 0)
                {
                    errstring += sErr;
                }
            }

            if (!String.IsNullOrEmpty(errstring))
                return -1;
            return 0;
        }

        /// <summary>
        /// Controller internal core and board supply voltages
        /// </summary>
        /// <returns></returns>
        public int CPUCoreAndBoardSupplyVoltagesGet(out double VoltageCPUCore, out double SupplyVoltage1P5V, out double SupplyVoltage3P3V, out double SupplyVoltage5V, out double SupplyVoltage12V, out double SupplyVoltageM12V, out double SupplyVoltageM5V, out double SupplyVoltage5VSB, out string errstring)
        {
            // Reads eight voltages in one query. The out parameters map to fields[1] through
            // fields[8] in declaration order, so reordering either the parameters or the
            // placeholders means changing the indices below too.
            errstring = string.Empty;
            // All eight outputs start at Double.MinValue, so a missing or unparsable voltage is
            // visible to the caller.
            VoltageCPUCore = Double.MinValue;
            SupplyVoltage1P5V = Double.MinValue;
            SupplyVoltage3P3V = Double.MinValue;
            SupplyVoltage5V = Double.MinValue;
            SupplyVoltage12V = Double.MinValue;
            SupplyVoltageM12V = Double.MinValue;
            SupplyVoltageM5V = Double.MinValue;
            SupplyVoltage5VSB = Double.MinValue;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // No input is sent; the argument list is eight double* placeholders, one per voltage.
            // The reply must therefore hold those eight values plus the status, which is why nine
            // fields are required.
            string sMethod = "CPUCoreAndBoardSupplyVoltagesGet";
            // Parameters contruction
            string sArgument = "double*,double*,double*,double*,double*,double*,double*,double*";
            string sCmd = sMethod + "(" + sArgument;
            sCmd = sCmd + ")";
            string sOutput = String.Empty;
            int iRet = m_socket.DeviceQuery(sCmd, out sOutput);

            if (iRet == 0)
            {
                if (sOutput.Length > 0)
                {
                    sOutput = sOutput.Trim();
                    int iFunctionReturn = 0;
                    // A reply such as 0,1.2,1.5,3.3,5,12,-12,-5,5 splits into nine fields. Any
                    // tenth or later field is ignored.
                    string[] fields = sOutput.Split(new char[] { ',' });
                    // Check the number of returned parameters(including error code)
                    if (fields.Length >= 9)
                    {
                        if (Int32.TryParse(fields[0], out iFunctionReturn))
                        {
                            // Voltages are read only when the status is zero; otherwise all eight
                            // stay at Double.MinValue.
                            if (iFunctionReturn == 0)
                            {
                                double dVoltageCPUCore;
                                if ((Double.TryParse(fields[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out dVoltageCPUCore)))
                                {
                                    VoltageCPUCore = dVoltageCPUCore;
                                }
                                else
                                {
                                    // As with the theta positions, a failure here is recorded and
                                    // parsing continues. Later voltages are still filled, and
                                    // errstring ends up naming the last bad field.
                                    errstring = sCmd + "() has failed: An Error has occurred during " + fields[1].Trim() + " converstion to double type";
                                }

                                double dSupplyVoltage1P5V;
                                if ((Double.TryParse(fields[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out dSupplyVoltage1P5V)))
                                {
                                    SupplyVoltage1P5V = dSupplyVoltage1P5V;
                                }
                                else
                                {
                                    errstring = sCmd + "() has failed: An Error has occurred during " + fields[2].Trim() + " converstion to double type";
                                }

                                double dSupplyVoltage3P3V;
                                if ((Double.TryParse(fields[3].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out dSupplyVoltage3P3V)))
                                {
                                    SupplyVoltage3P3V = dSupplyVoltage3P3V;
                                }
                                else
                                {
                                    errstring = sCmd + "() has failed: An Error has occurred during " + fields[3].Trim() + " converstion to double type";
                                }

                                double dSupplyVoltage5V;
                                if ((Double.TryParse(fields[4].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out dSupplyVoltage5V)))
                                {
                                    SupplyVoltage5V = dSupplyVoltage5V;
                                }
                                else
                                {
                                    errstring = sCmd + "() has failed: An Error has occurred during " + fields[4].Trim() + " converstion to double type";
                                }

                                double dSupplyVoltage12V;
                                // Field 5 feeds SupplyVoltage12V and field 6 feeds
                                // SupplyVoltageM12V, so a swapped reply order would silently swap
                                // these values.
                                if ((Double.TryParse(fields[5].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out dSupplyVoltage12V)))
                                {
                                    SupplyVoltage12V = dSupplyVoltage12V;
                                }
                                else
                                {
                                    errstring = sCmd + "() has failed: An Error has occurred during " + fields[5].Trim() + " converstion to double type";
                                }

                                double dSupplyVoltageM12V;
                                if ((Double.TryParse(fields[6].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out dSupplyVoltageM12V)))
                                {
                                    SupplyVoltageM12V = dSupplyVoltageM12V;
                                }
                                else
                                {
                                    errstring = sCmd + "() has failed: An Error has occurred during " + fields[6].Trim() + " converstion to double type";
                                }

                                double dSupplyVoltageM5V;
                                if ((Double.TryParse(fields[7].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out dSupplyVoltageM5V)))
                                {
                                    SupplyVoltageM5V = dSupplyVoltageM5V;
                                }
                                else
                                {
                                    errstring = sCmd + "() has failed: An Error has occurred during " + fields[7].Trim() + " converstion to double type";
                                }

                                double dSupplyVoltage5VSB;
                                if ((Double.TryParse(fields[8].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out dSupplyVoltage5VSB)))
                                {
                                    SupplyVoltage5VSB = dSupplyVoltage5VSB;
                                }
                                else
                                {
                                    // fields[8] is the last field read, so this error can replace
                                    // an earlier field's message.
                                    errstring = sCmd + "() has failed: An Error has occurred during " + fields[8].Trim() + " converstion to double type";
                                }
                            }
                            else
                            {
                                // A nonzero status leaves every voltage at Double.MinValue and
                                // returns the code as text.
                                errstring = iFunctionReturn.ToString();
                            }
                        }
                        else
                        {
                            errstring = sCmd + "() has failed: An Error has occurred during " + fields[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Socket error, errstring contains socket error message
                        errstring = sOutput;
                    }
                }
                else
                {
                    // An empty reply goes to LogResponseError with the Error_005 key.
                    LogResponseError("Error_005", out errstring, sCmd, sOutput);
                }
            }
            else if (iRet == -2)  // Time out
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRet == -1) // Socket error
            {
                string sErr = m_socket.GetLastError();
                // Error_007 text, plus the socket's last error when it has any.
                errstring = m_resManager.GetString("Error_007");
                if (sErr.Length > 0)
                {
                    errstring += sErr;
                }
            }

            // A single failed voltage is enough to return -1, even with the other seven filled.
            if (!String.IsNullOrEmpty(errstring))
                return -1;
            return 0;
        }

        /// <summary>
        /// Controller internal CPU temperature and fans speed
        /// </summary>
        /// <returns></returns>
        public int CPUTemperatureAndFanSpeedGet(out double CPUTemperature, out double CPUFanSpeed, out string errstring)
        {
            // Reads two values in one query: temperature from fields[1] and fan speed from
            // fields[2]. At least three fields are required.
            errstring = string.Empty;
            CPUTemperature = Double.MinValue;
            CPUFanSpeed = Double.MinValue;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // The fixed command is CPUTemperatureAndFanSpeedGet(double*,double*), with one
            // placeholder per output.
            string sMethod = "CPUTemperatureAndFanSpeedGet";
            // Parameters contruction
            string sArgument = "double*,double*";
            string sCmd = sMethod + "(" + sArgument;
            sCmd = sCmd + ")";
            string sOutput = String.Empty;
            int iRet = m_socket.DeviceQuery(sCmd, out sOutput);

            if (iRet == 0)
            {
                if (sOutput.Length > 0)
                {
                    sOutput = sOutput.Trim();
                    int iFunctionReturn = 0;
                    // A reply of 0,45.5,3000 splits into three fields, giving a temperature of
                    // 45.5 and a fan speed of 3000.
                    string[] fields = sOutput.Split(new char[] { ',' });
                    // Check the number of returned parameters(including error code)
                    if (fields.Length >= 3)
                    {
                        if (Int32.TryParse(fields[0], out iFunctionReturn))
                        {
                            if (iFunctionReturn == 0)
                            {
                                double dCPUTemperature;
                                if ((Double.TryParse(fields[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out dCPUTemperature)))
                                {
                                    CPUTemperature = dCPUTemperature;
                                }
                                else
                                {
                                    // A bad temperature field does not stop the fan speed from
                                    // being parsed. If both fail, errstring names the fan speed
                                    // field.
                                    errstring = sCmd + "() has failed: An Error has occurred during " + fields[1].Trim() + " converstion to double type";
                                }

                                double dCPUFanSpeed;
                                if ((Double.TryParse(fields[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out dCPUFanSpeed)))
                                {
                                    CPUFanSpeed = dCPUFanSpeed;
                                }
                                else
                                {
                                    errstring = sCmd + "() has failed: An Error has occurred during " + fields[2].Trim() + " converstion to double type";
                                }
                            }
                            else
                            {
                                // A nonzero status leaves both outputs at Double.MinValue.
                                errstring = iFunctionReturn.ToString();
                            }
                        }
                        else
                        {
                            errstring = sCmd + "() has failed: An Error has occurred during " + fields[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Socket error, errstring contains socket error message
                        errstring = sOutput;
                    }
                }
                else
                {
                    // An empty reply goes to LogResponseError with the Error_005 key.
                    LogResponseError("Error_005", out errstring, sCmd, sOutput);
                }
            }
            else if (iRet == -2)  // Time out
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRet == -1) // Socket error
            {
                string sErr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (sErr.Length > 0)
                {
                    errstring += sErr;
                }
            }

            // Returns -1 whenever either value failed or any earlier step set errstring.
            if (!String.IsNullOrEmpty(errstring))
                return -1;
            return 0;
        }

        /// <summary>
        /// Read header of selected CIE
        /// </summary>
        /// <returns></returns>
        public int CIEHeaderGet(int CIEBoardIndex, out string HeaderString, out string errstring)
        {
            // HeaderString is set only when the status is zero. On every failure the caller gets
            // an empty string, not null.
            errstring = string.Empty;
            HeaderString = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // CIEBoardIndex 1 gives CIEHeaderGet(1,char*). The char* placeholder stands for the
            // text the controller returns in fields[1].
            string sMethod = "CIEHeaderGet";
            // Parameters contruction
            string sArgument = CIEBoardIndex.ToString(CultureInfo.InvariantCulture) + ",char*";
            string sCmd = sMethod + "(" + sArgument;
            sCmd = sCmd + ")";
            string sOutput = String.Empty;
            int iRet = m_socket.DeviceQuery(sCmd, out sOutput);

            if (iRet == 0)
            {
                if (sOutput.Length > 0)
                {
                    sOutput = sOutput.Trim();
                    int iFunctionReturn = 0;
                    // The reply is split on every comma, so a header containing commas is cut at
                    // the first one: 0,abc,def yields HeaderString "abc".
                    string[] fields = sOutput.Split(new char[] { ',' });
                    // Check the number of returned parameters(including error code)
                    if (fields.Length >= 2)
                    {
                        if (Int32.TryParse(fields[0], out iFunctionReturn))
                        {
                            if (iFunctionReturn != 0)
                            {
                                errstring = iFunctionReturn.ToString();
                            }
                            else
                            {
                                // Only the outer white space of the header is removed.
                                HeaderString = fields[1].Trim();
                            }
                        }
                        else
                        {
                            // A non-numeric status leaves HeaderString empty and quotes the raw
                            // field.
                            errstring = sCmd + "() has failed: An Error has occurred during " + fields[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Socket error, errstring contains socket error message
                        errstring = sOutput;
                    }
                }
                else
                {
                    // An empty reply is reported through LogResponseError.
                    LogResponseError("Error_005", out errstring, sCmd, sOutput);
                }
            }
            else if (iRet == -2)  // Time out
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRet == -1) // Socket error
            {
                string sErr = m_socket.GetLastError();
                // Error_007 text, with the socket's last error appended when present.
                errstring = m_resManager.GetString("Error_007");
                if (sErr.Length > 0)
                {
                    errstring += sErr;
                }
            }

            if (!String.IsNullOrEmpty(errstring))
                return -1;
            return 0;
        }

        /// <summary>
        /// Reset Digital I/O's on board and configure connectors
        /// </summary>
        /// <returns></returns>
        public int CIEReset(out string errstring)
        {
            // Takes no input and returns only a status.
            errstring = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // The empty argument produces CIEReset(). The reply must still contain at least two
            // fields, so a bare 0 is copied into errstring and gives -1.
            string sMethod = "CIEReset";
            // Parameters contruction
            string sArgument = String.Empty;
            string sCmd = sMethod + "(" + sArgument;
            sCmd = sCmd + ")";
            string sOutput = String.Empty;
            int iRet = m_socket.DeviceQuery(sCmd, out sOutput);

            if (iRet == 0)
            {
                if (sOutput.Length > 0)
                {
                    sOutput = sOutput.Trim();
                    int iFunctionReturn = 0;
                    string[] fields = sOutput.Split(new char[] { ',' });
                    // Check the number of returned parameters(including error code)
                    if (fields.Length >= 2)
                    {
                        if (Int32.TryParse(fields[0], out iFunctionReturn))
                        {
                            if (iFunctionReturn != 0)
                            {
                                // A nonzero status is returned as its digits; the reset's effect
                                // on the controller is not checked here.
                                errstring = iFunctionReturn.ToString();
                            }
                        }
                        else
                        {
                            errstring = sCmd + "() has failed: An Error has occurred during " + fields[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Socket error, errstring contains socket error message
                        errstring = sOutput;
                    }
                }
                else
                {
                    // An empty reply goes to LogResponseError with the Error_005 key.
                    LogResponseError("Error_005", out errstring, sCmd, sOutput);
                }
            }
            else if (iRet == -2)  // Time out
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRet == -1) // Socket error
            {
                string sErr = m_socket.GetLastError();
                // Error_007 text, plus the socket's last error when present.
                errstring = m_resManager.GetString("Error_007");
                if (sErr.Length > 0)
                {
                    errstring += sErr;
                }
            }

            if (!String.IsNullOrEmpty(errstring))
                return -1;
            return 0;
        }

        /// <summary>
        /// Get list of implemented actions
        /// </summary>
        /// <returns></returns>
        public int ActionListGet(out string ActionList, out string errstring)
        {
            // ActionList is built by joining reply fields with ", ". It is empty on every failure,
            // and also when the reply holds only the status and one more field.
            errstring = string.Empty;
            ActionList = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // The single char* placeholder gives ActionListGet(char*). The list comes back as
            // separate comma-delimited fields after the status.
            string sMethod = "ActionListGet";
            // Parameters contruction
            string sArgument = "char*";
            string sCmd = sMethod + "(" + sArgument;
            sCmd = sCmd + ")";
            string sOutput = String.Empty;
            int iRet = m_socket.DeviceQuery(sCmd, out sOutput);

            if (iRet == 0)
            {
                if (sOutput.Length > 0)
                {
                    sOutput = sOutput.Trim();
                    int iFunctionReturn = 0;
                    string[] fields = sOutput.Split(new char[] { ',' });
                    // The field count is kept because the loop below stops one short of it.
                    int iFieldNumber = fields.Length;
                    // Check the number of returned parameters(including error code)
                    if (iFieldNumber >= 2)
                    {
                        if (Int32.TryParse(fields[0], out iFunctionReturn))
                        {
                            if (iFunctionReturn != 0)
                            {
                                // A nonzero status leaves ActionList empty.
                                errstring = iFunctionReturn.ToString();
                            }
                            else
                            {
                                // The loop runs from fields[1] to the second-to-last field and
                                // never copies the final one. For example, 0,A,B,C gives "A, B",
                                // while 0,A gives an empty list and a return of 0.
                                for (int i = 1; i < iFieldNumber - 1; i++)
                                {
                                    // An empty field while the list is still empty adds nothing
                                    // and no separator, so 0,,B,C gives "B".
                                    if (String.IsNullOrEmpty(ActionList))
                                    {
                                        ActionList = fields[i].Trim();
                                    }
                                    else
                                    {
                                        // Each later item is trimmed and joined with a comma and a
                                        // space, so 0,A , B,C returns "A, B".
                                        ActionList = ActionList + ", " + fields[i].Trim();
                                    }

                                }
                            }
                        }
                        else
                        {
                            errstring = sCmd + "() has failed: An Error has occurred during " + fields[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Socket error, errstring contains socket error message
                        errstring = sOutput;
                    }
                }
                else
                {
                    // An empty reply goes to LogResponseError with the Error_005 key.
                    LogResponseError("Error_005", out errstring, sCmd, sOutput);
                }
            }
            else if (iRet == -2)  // Time out
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRet == -1) // Socket error
            {
                string sErr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (sErr.Length > 0)
                {
                    errstring += sErr;
                }
            }

            if (!String.IsNullOrEmpty(errstring))
                return -1;
            return 0;
        }

        /// <summary>
        /// Get list of implemented action extended
        /// </summary>
        /// <returns></returns>
        public int ActionExtendedListGet(out string ActionList, out string errstring)
        {
            // Same joining rules as ActionListGet; only the command name differs.
            errstring = string.Empty;
            ActionList = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // The command is ActionExtendedListGet(char*), with the list returned as
            // comma-delimited fields.
            string sMethod = "ActionExtendedListGet";
            // Parameters contruction
            string sArgument = "char*";
            string sCmd = sMethod + "(" + sArgument;
            sCmd = sCmd + ")";
            string sOutput = String.Empty;
            int iRet = m_socket.DeviceQuery(sCmd, out sOutput);

            if (iRet == 0)
            {
                if (sOutput.Length > 0)
                {
                    sOutput = sOutput.Trim();
                    int iFunctionReturn = 0;
                    string[] fields = sOutput.Split(new char[] { ',' });
                    int iFieldNumber = fields.Length;
                    // Check the number of returned parameters(including error code)
                    if (iFieldNumber >= 2)
                    {
                        if (Int32.TryParse(fields[0], out iFunctionReturn))
                        {
                            if (iFunctionReturn != 0)
                            {
                                errstring = iFunctionReturn.ToString();
                            }
                            else
                            {
                                // fields[1] through the second-to-last field are joined and the
                                // last field is dropped, so a two-field reply gives an empty list
                                // with success.
                                for (int i = 1; i < iFieldNumber - 1; i++)
                                {
                                    if (String.IsNullOrEmpty(ActionList))
                                    {
                                        ActionList = fields[i].Trim();
                                    }
                                    else
                                    {
                                        // Items are re-joined with ", " after trimming, so any
                                        // spacing from the controller is normalised.
                                        ActionList = ActionList + ", " + fields[i].Trim();
                                    }

                                }
                            }
                        }
                        else
                        {
                            errstring = sCmd + "() has failed: An Error has occurred during " + fields[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Socket error, errstring contains socket error message
                        errstring = sOutput;
                    }
                }
                else
                {
                    // An empty reply goes to LogResponseError with the Error_005 key.
                    LogResponseError("Error_005", out errstring, sCmd, sOutput);
                }
            }
            else if (iRet == -2)  // Time out
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRet == -1) // Socket error
            {
                string sErr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (sErr.Length > 0)
                {
                    errstring += sErr;
                }
            }

            if (!String.IsNullOrEmpty(errstring))
                return -1;
            return 0;
        }

        /// <summary>
        /// Gather list of implemented methods (basic and extended methods)
        /// </summary>
        /// <returns></returns>
        public int APIExtendedListGet(out string Method, out string errstring)
        {
            // Method receives the joined names. It stays empty unless the status is zero and the
            // reply holds at least three fields.
            errstring = string.Empty;
            Method = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // The command is APIExtendedListGet(char*); only the command name separates it from
            // the other list getters.
            string sMethod = "APIExtendedListGet";
            // Parameters contruction
            string sArgument = "char*";
            string sCmd = sMethod + "(" + sArgument;
            sCmd = sCmd + ")";
            string sOutput = String.Empty;
            int iRet = m_socket.DeviceQuery(sCmd, out sOutput);

            if (iRet == 0)
            {
                if (sOutput.Length > 0)
                {
                    sOutput = sOutput.Trim();
                    int iFunctionReturn = 0;
                    string[] fields = sOutput.Split(new char[] { ',' });
                    int iFieldNumber = fields.Length;
                    // Check the number of returned parameters(including error code)
                    if (iFieldNumber >= 2)
                    {
                        if (Int32.TryParse(fields[0], out iFunctionReturn))
                        {
                            if (iFunctionReturn != 0)
                            {
                                errstring = iFunctionReturn.ToString();
                            }
                            else
                            {
                                // The same index range as the other list getters: fields[1] up to
                                // but excluding the last field.
                                for (int i = 1; i < iFieldNumber - 1; i++)
                                {
                                    if (String.IsNullOrEmpty(Method))
                                    {
                                        Method = fields[i].Trim();
                                    }
                                    else
                                    {
                                        // Repeated string concatenation builds the result one name
                                        // at a time, in reply order.
                                        Method = Method + ", " + fields[i].Trim();
                                    }

                                }
                            }
                        }
                        else
                        {
                            errstring = sCmd + "() has failed: An Error has occurred during " + fields[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Socket error, errstring contains socket error message
                        errstring = sOutput;
                    }
                }
                else
                {
                    // An empty reply goes to LogResponseError with the Error_005 key.
                    LogResponseError("Error_005", out errstring, sCmd, sOutput);
                }
            }
            else if (iRet == -2)  // Time out
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRet == -1) // Socket error
            {
                string sErr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (sErr.Length > 0)
                {
                    errstring += sErr;
                }
            }

            if (!String.IsNullOrEmpty(errstring))
                return -1;
            return 0;
        }

        /// <summary>
        /// Get list of C API
        /// </summary>
        /// <returns></returns>
        public int APIListGet(out string Method, out string errstring)
        {
            // Joins the reply into Method exactly as APIExtendedListGet does, but for the
            // APIListGet command.
            errstring = string.Empty;
            Method = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // The fixed command is APIListGet(char*).
            string sMethod = "APIListGet";
            // Parameters contruction
            string sArgument = "char*";
            string sCmd = sMethod + "(" + sArgument;
            sCmd = sCmd + ")";
            string sOutput = String.Empty;
            int iRet = m_socket.DeviceQuery(sCmd, out sOutput);

            if (iRet == 0)
            {
                if (sOutput.Length > 0)
                {
                    sOutput = sOutput.Trim();
                    int iFunctionReturn = 0;
                    string[] fields = sOutput.Split(new char[] { ',' });
                    int iFieldNumber = fields.Length;
                    // Check the number of returned parameters(including error code)
                    if (iFieldNumber >= 2)
                    {
                        if (Int32.TryParse(fields[0], out iFunctionReturn))
                        {
                            if (iFunctionReturn != 0)
                            {
                                errstring = iFunctionReturn.ToString();
                            }
                            else
                            {
                                // 0,F1,F2,F3 yields "F1, F2"; the trailing field is never
                                // included.
                                for (int i = 1; i < iFieldNumber - 1; i++)
                                {
                                    if (String.IsNullOrEmpty(Method))
                                    {
                                        Method = fields[i].Trim();
                                    }
                                    else
                                    {
                                        Method = Method + ", " + fields[i].Trim();
                                    }

                                }
                            }
                        }
                        else
                        {
                            errstring = sCmd + "() has failed: An Error has occurred during " + fields[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Socket error, errstring contains socket error message
                        errstring = sOutput;
                    }
                }
                else
                {
                    // An empty reply goes to LogResponseError with the Error_005 key.
                    LogResponseError("Error_005", out errstring, sCmd, sOutput);
                }
            }
            else if (iRet == -2)  // Time out
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRet == -1) // Socket error
            {
                string sErr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (sErr.Length > 0)
                {
                    errstring += sErr;
                }
            }

            if (!String.IsNullOrEmpty(errstring))
                return -1;
            return 0;
        }

        /// <summary>
        /// Get list of C standard API
        /// </summary>
        /// <returns></returns>
        public int APIListStandardGet(out string Method, out string errstring)
        {
            // Same request, parsing and joining as APIListGet, for the APIListStandardGet command.
            errstring = string.Empty;
            Method = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // The fixed command is APIListStandardGet(char*).
            string sMethod = "APIListStandardGet";
            // Parameters contruction
            string sArgument = "char*";
            string sCmd = sMethod + "(" + sArgument;
            sCmd = sCmd + ")";
            string sOutput = String.Empty;
            int iRet = m_socket.DeviceQuery(sCmd, out sOutput);

            if (iRet == 0)
            {
                if (sOutput.Length > 0)
                {
                    sOutput = sOutput.Trim();
                    int iFunctionReturn = 0;
                    string[] fields = sOutput.Split(new char[] { ',' });
                    int iFieldNumber = fields.Length;
                    // Check the number of returned parameters(including error code)
                    if (iFieldNumber >= 2)
                    {
                        if (Int32.TryParse(fields[0], out iFunctionReturn))
                        {
                            if (iFunctionReturn != 0)
                            {
                                errstring = iFunctionReturn.ToString();
                            }
                            else
                            {
                                // Skips the final field, as in the other list getters; a reply of
                                // 0,X gives an empty Method and a return of 0.
                                for (int i = 1; i < iFieldNumber - 1; i++)
                                {
                                    if (String.IsNullOrEmpty(Method))
                                    {
                                        Method = fields[i].Trim();
                                    }
                                    else
                                    {
                                        Method = Method + ", " + fields[i].Trim();
                                    }

                                }
                            }
                        }
                        else
                        {
                            errstring = sCmd + "() has failed: An Error has occurred during " + fields[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Socket error, errstring contains socket error message
                        errstring = sOutput;
                    }
                }
                else
                {
                    // An empty reply goes to LogResponseError with the Error_005 key.
                    LogResponseError("Error_005", out errstring, sCmd, sOutput);
                }
            }
            else if (iRet == -2)  // Time out
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRet == -1) // Socket error
            {
                string sErr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (sErr.Length > 0)
                {
                    errstring += sErr;
                }
            }

            if (!String.IsNullOrEmpty(errstring))
                return -1;
            return 0;
        }

        /// <summary>
        /// Get list of ZENTETOR API
        /// </summary>
        /// <returns></returns>
        public int APIListZENTETORGet(out string Method, out string errstring)
        {
            // Same request, parsing and joining as APIListGet, for the APIListZENTETORGet command.
            errstring = string.Empty;
            Method = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // The fixed command is APIListZENTETORGet(char*).
            string sMethod = "APIListZENTETORGet";
            // Parameters contruction
            string sArgument = "char*";
            string sCmd = sMethod + "(" + sArgument;
            sCmd = sCmd + ")";
            string sOutput = String.Empty;
            int iRet = m_socket.DeviceQuery(sCmd, out sOutput);

            if (iRet == 0)
            {
                if (sOutput.Length > 0)
                {
                    sOutput = sOutput.Trim();
                    int iFunctionReturn = 0;
                    string[] fields = sOutput.Split(new char[] { ',' });
                    int iFieldNumber = fields.Length;
                    // Check the number of returned parameters(including error code)
                    if (iFieldNumber >= 2)
                    {
                        if (Int32.TryParse(fields[0], out iFunctionReturn))
                        {
                            if (iFunctionReturn != 0)
                            {
                                errstring = iFunctionReturn.ToString();
                            }
                            else
                            {
                                // Joins fields[1] through the second-to-last field with ", ".
                                for (int i = 1; i < iFieldNumber - 1; i++)
                                {
                                    if (String.IsNullOrEmpty(Method))
                                    {
                                        Method = fields[i].Trim();
                                    }
                                    else
                                    {
                                        Method = Method + ", " + fields[i].Trim();
                                    }

                                }
                            }
                        }
                        else
                        {
                            errstring = sCmd + "() has failed: An Error has occurred during " + fields[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Socket error, errstring contains socket error message
                        errstring = sOutput;
                    }
                }
                else
                {
                    // An empty reply goes to LogResponseError with the Error_005 key.
                    LogResponseError("Error_005", out errstring, sCmd, sOutput);
                }
            }
            else if (iRet == -2)  // Time out
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRet == -1) // Socket error
            {
                string sErr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (sErr.Length > 0)
                {
                    errstring += sErr;
                }
            }

            if (!String.IsNullOrEmpty(errstring))
                return -1;
            return 0;
        }

        /// <summary>
        /// TCL scripts list
        /// </summary>
        /// <returns></returns>
        public int TCLScriptsListGet(out string Method, out string errstring)
        {
            // Returns the controller's script list through Method, using the same joining rules as
            // the API list getters.
            errstring = string.Empty;
            Method = string.Empty;
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // The fixed command is TCLScriptsListGet(char*).
            string sMethod = "TCLScriptsListGet";
            // Parameters contruction
            string sArgument = "char*";
            string sCmd = sMethod + "(" + sArgument;
            sCmd = sCmd + ")";
            string sOutput = String.Empty;
            int iRet = m_socket.DeviceQuery(sCmd, out sOutput);

            if (iRet == 0)
            {
                if (sOutput.Length > 0)
                {
                    sOutput = sOutput.Trim();
                    int iFunctionReturn = 0;
                    string[] fields = sOutput.Split(new char[] { ',' });
                    int iFieldNumber = fields.Length;
                    // Check the number of returned parameters(including error code)
                    if (iFieldNumber >= 2)
                    {
                        if (Int32.TryParse(fields[0], out iFunctionReturn))
                        {
                            if (iFunctionReturn != 0)
                            {
                                errstring = iFunctionReturn.ToString();
                            }
                            else
                            {
                                // A reply of 0,a.tcl,b.tcl,c.tcl gives "a.tcl, b.tcl", because the
                                // last field is never copied.
                                for (int i = 1; i < iFieldNumber - 1; i++)
                                {
                                    if (String.IsNullOrEmpty(Method))
                                    {
                                        Method = fields[i].Trim();
                                    }
                                    else
                                    {
                                        Method = Method + ", " + fields[i].Trim();
                                    }

                                }
                            }
                        }
                        else
                        {
                            errstring = sCmd + "() has failed: An Error has occurred during " + fields[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Socket error, errstring contains socket error message
                        errstring = sOutput;
                    }
                }
                else
                {
                    // An empty reply goes to LogResponseError with the Error_005 key.
                    LogResponseError("Error_005", out errstring, sCmd, sOutput);
                }
            }
            else if (iRet == -2)  // Time out
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRet == -1) // Socket error
            {
                string sErr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (sErr.Length > 0)
                {
                    errstring += sErr;
                }
            }

            if (!String.IsNullOrEmpty(errstring))
                return -1;
            // Success means errstring stayed empty; Method may still be empty when the controller
            // listed nothing before the final field.
            return 0;
        }
    }
}
