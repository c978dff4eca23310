/*
 * Reads and writes positioner compensation filter settings on a motion controller, and reads the
 * analog position tracking parameters, through text commands sent over a socket. Every method
 * builds a command of the form Name(arg,arg,...), sends it with m_socket.DeviceQuery, and turns
 * the comma-separated reply into out values and an error string. All of them share m_socket,
 * m_resManager and LogResponseError, and the setters also share the m_strPrecision number format.
 * m_socket must be set before any call, or the method stops at once with -1. Getters parse the
 * fields after the leading status into their outputs in a fixed order, while setters check only
 * the status. The return value is 0 or -1 and depends only on whether errstring ended up
 * non-empty.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Text;
using Pelrevan.Communication.TCPIP;

namespace CommandInterfaceXPS
{
    public partial class XPS
    {
        #region Method

        /// <summary>
        /// Get post excitation filter NotchMode n°[1..2]
        /// </summary>
        /// <param name="PositionerName">Concerned Positioner</param>
        /// <param name="NotchModeNumber">Notch mode filter number</param>
        /// <param name="NotchModeFr">Notch mode filter frequency of resonance</param> 
        /// <param name="NotchModeFa">Notch mode filter frequency of anti-resonance</param> 
        /// <param name="NotchModeZr">Notch mode filter damping at resonance</param> 
        /// <param name="NotchModeZa">Notch mode filter damping at anti-resonance</param> 
        /// <param name="errstring">Error string of the API function</param>
        /// <returns>Error code</returns>		
        public int PositionerCompensationPostExcitationNotchModeFilterGet(
            string PositionerName,
            int NotchModeNumber,
            out double NotchModeFr,
            out double NotchModeFa,
            out double NotchModeZr,
            out double NotchModeZa,
            out string errstring)
        {
            // errstring doubles as the failure flag: the final check returns -1 exactly when it is
            // non-empty, so it must start empty for the result to mean anything.
            errstring = string.Empty;

            // Double.MinValue marks an output that was never filled. It stays there after an early
            // return, a non-zero status, a short reply or a failed parse of its own field, so
            // callers should test the return code before trusting any output.
            NotchModeFr = Double.MinValue;
            NotchModeFa = Double.MinValue;
            NotchModeZr = Double.MinValue;
            NotchModeZa = Double.MinValue;

            // Without a socket nothing can be sent, so the method returns -1 here with the
            // Error_001 resource text. This happens before PositionerName is touched, so a null
            // name goes unnoticed in this case.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // This text becomes the part of the command before the opening parenthesis, so it must
            // match the controller's command name exactly.
            string strFunction = "PositionerCompensationPostExcitationNotchModeFilterGet";
            // The name is trimmed so stray spaces do not end up inside the command, and a null
            // name throws NullReferenceException here. The filter number uses the invariant
            // culture. Each "double*" placeholder stands for one value to be read back, four here,
            // matching the four fields parsed later. Example: name "G1.P1" and number 2 give
            // "G1.P1,2,double*,double*,double*,double*".
            string strAllParam = PositionerName.Trim()
            + "," + NotchModeNumber.ToString(CultureInfo.InvariantCulture)
            + "," + "double*" + "," + "double*" + "," + "double*" + "," + "double*";
            // With the parenthesis closed below, the example becomes
            // PositionerCompensationPostExcitationNotchModeFilterGet(G1.P1,2,double*,double*,double*,double*).
            // The same string is reused in error messages.
            string szBuf = strFunction + "(" + strAllParam;

            // close parenthesis
            szBuf += ")";
            // The initial value only keeps the variable assigned; DeviceQuery fills it through its
            // out parameter.
            string returnStr = string.Empty;
            // A retCode of 0 means the reply text is in returnStr, and -2 and -1 get their own
            // messages below. Any other value leaves errstring empty, so the method returns 0 with
            // every output still at Double.MinValue.
            int retCode = m_socket.DeviceQuery(szBuf, out returnStr);
            if (retCode == 0)
            {
                // An empty reply with retCode 0 goes to LogResponseError with the Error_005 key,
                // the command and the reply, and that call supplies errstring.
                if (returnStr.Length > 0)
                {
                    // Trimming strips surrounding whitespace and line endings, so the last field
                    // reaches TryParse without them.
                    returnStr = returnStr.Trim();
                    int iCode = 0;
                    // The reply is split on commas only. Field 0 is the status, and fields 1 to 4
                    // are Fr, Fa, Zr and Za in that order. Example: "0,120.5,150,0.05,0.1" gives
                    // five fields.
                    string[] splitRes = returnStr.Split(new char[] { ',' });
                    // Fewer than five fields cannot hold a status plus four values, so the whole
                    // reply is copied into errstring and the call fails. Any fields beyond the
                    // fifth are ignored.
                    if (splitRes.Length >= 5)
                    {
                        // The status must be a plain integer. A non-numeric first field takes the
                        // else branch and produces the "converstion to int type" message naming
                        // that field.
                        if (int.TryParse(splitRes[0], out iCode))
                        {
                            // A non-zero status such as "-17" is stored as its text in errstring,
                            // and no value field is read. The method still returns -1, not the
                            // status itself, so callers recover the controller code by parsing
                            // errstring.
                            if (iCode != 0)
                            {
                                errstring = iCode.ToString();
                            }
                            else
                            {
                                // One scratch variable serves every field. Each output is assigned
                                // only inside its own success branch, so a failed parse never
                                // leaves a partial value behind.
                                double tempDouble;
                                // Under the invariant culture "." is the decimal separator on any
                                // machine locale. NumberStyles.Any also accepts a sign, an
                                // exponent and surrounding white space. Example: " 120.5" yields
                                // 120.5 for NotchModeFr.
                                if (double.TryParse((splitRes[1]).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tempDouble))
                                {
                                    NotchModeFr = tempDouble;
                                }
                                else
                                {
                                    // On failure this output keeps Double.MinValue and parsing
                                    // goes on with the next field. A later failure overwrites this
                                    // message, so errstring names the last bad field, while the
                                    // fields that did parse keep their values and the call still
                                    // returns -1.
                                    errstring = szBuf + "() has failed: An Error has occurred during " + (splitRes[1].Trim()) + " converstion to double type";
                                }
                                // Field 2 feeds NotchModeFa under the same rules as field 1.
                                if (double.TryParse((splitRes[2]).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tempDouble))
                                {
                                    NotchModeFa = tempDouble;
                                }
                                else
                                {
                                    errstring = szBuf + "() has failed: An Error has occurred during " + (splitRes[2].Trim()) + " converstion to double type";
                                }
                                // Field 3 feeds NotchModeZr under the same rules.
                                if (double.TryParse((splitRes[3]).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tempDouble))
                                {
                                    NotchModeZr = tempDouble;
                                }
                                else
                                {
                                    errstring = szBuf + "() has failed: An Error has occurred during " + (splitRes[3].Trim()) + " converstion to double type";
                                }
                                // Field 4 feeds NotchModeZa, the last value this reply is expected
                                // to hold.
                                if (double.TryParse((splitRes[4]).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tempDouble))
                                {
                                    NotchModeZa = tempDouble;
                                }
                                else
                                {
                                    errstring = szBuf + "() has failed: An Error has occurred during " + (splitRes[4].Trim()) + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // Reached only when field 0 is not an integer. No value field is read,
                            // so all four outputs stay at Double.MinValue.
                            errstring = szBuf + "() has failed: An Error has occurred during " + splitRes[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // The raw trimmed reply becomes the error text. For example, a two-field
                        // reply "0,120.5" makes the call fail even though its status is 0.
                        errstring = returnStr;
                    }
                }
                else
                {
                    // errstring is passed by out, so LogResponseError must assign it, and the
                    // final check decides the result from whatever it wrote.
                    LogResponseError("Error_005", out errstring, szBuf, returnStr);
                }
            }
            else if (retCode == -2)
            {
                // -2 reuses the Error_001 text from the missing-socket check, so the message alone
                // does not tell these two cases apart.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (retCode == -1)
            {
                // For -1 the socket's own last error is read first and appended to the Error_007
                // resource text when it is non-empty, giving one combined message.
                string tempStr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (tempStr.Length > 0)
                {
                    errstring = errstring + tempStr;
                }
            }

            // In case an error was encountered update return value
            if (!string.IsNullOrEmpty(errstring))
            {
                // -1 covers every failure path above: missing socket, transport error, empty,
                // short or unparsable reply, non-zero status, and any value that failed to parse.
                return -1;
            }

            // 0 is returned when no branch set errstring. With retCode 0 and status 0, that means
            // all four outputs hold parsed values.
            return 0;
        }

        /// <summary>
        /// Set post excitation filter NotchMode n°[1..2]
        /// </summary>
        /// <param name="PositionerName">Concerned Positioner</param>
        /// <param name="NotchModeNumber">Notch mode filter number</param>
        /// <param name="NotchModeFr">Notch mode filter frequency of resonance</param> 
        /// <param name="NotchModeFa">Notch mode filter frequency of anti-resonance</param> 
        /// <param name="NotchModeZr">Notch mode filter damping at resonance</param> 
        /// <param name="NotchModeZa">Notch mode filter damping at anti-resonance</param> 
        /// <param name="errstring">Error string of the API function</param>
        /// <returns>Error code</returns>		
        public int PositionerCompensationPostExcitationNotchModeFilterSet(
        string PositionerName,
        int NotchModeNumber,
        double NotchModeFr,
        double NotchModeFa,
        double NotchModeZr,
        double NotchModeZa,
        out string errstring)
        {
            // Same convention as the getters: a non-empty errstring at the end turns the result
            // into -1.
            errstring = string.Empty;

            // The setter stops before formatting anything if there is no socket, returning the
            // Error_001 text and -1.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // The command name before the parenthesis, which must match the controller command.
            string strFunction = "PositionerCompensationPostExcitationNotchModeFilterSet";
            // Each double is formatted with the class-wide m_strPrecision format under the
            // invariant culture. The decimal mark is therefore always "." and never collides with
            // the commas between arguments. In a locale with a comma decimal mark, a
            // culture-sensitive 0.05 would read "0,05" and split into two arguments.
            string strAllParam = PositionerName.Trim()
                + "," + NotchModeNumber.ToString(CultureInfo.InvariantCulture)
                + "," + NotchModeFr.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                + "," + NotchModeFa.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                + "," + NotchModeZr.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                + "," + NotchModeZa.ToString(m_strPrecision, CultureInfo.InvariantCulture);

            // The four values follow the positioner name and filter number in the order Fr, Fa,
            // Zr, Za, and that order must match the getter's field order for a read-modify-write
            // round trip to work.
            string szBuf = strFunction + "(" + strAllParam;

            // close parenthesis
            szBuf += ")";
            // TmpBuf plays the role that returnStr plays in the getters and is filled by
            // DeviceQuery.
            string TmpBuf = string.Empty;
            // Only retCode 0, -2 and -1 are handled. Any other value leaves errstring empty and
            // yields 0.
            int retCode = m_socket.DeviceQuery(szBuf, out TmpBuf);
            if (retCode == 0)
            {
                // An empty reply with retCode 0 goes to LogResponseError under Error_005, which
                // sets errstring.
                if (TmpBuf.Length > 0)
                {
                    // Trimming removes line endings and spaces before splitting.
                    TmpBuf = TmpBuf.Trim();
                    int iCode = 0;
                    // A setter reads back no values, so only field 0, the status, is examined
                    // after the split.
                    string[] splitRes = TmpBuf.Split(new char[] { ',' });
                    // The check still requires at least two fields. A reply with a single field is
                    // copied whole into errstring, and the call returns -1 even if that field is
                    // "0".
                    if (splitRes.Length >= 2)
                    {
                        // Field 0 must parse as an integer, or the int-conversion message naming
                        // it is built instead.
                        if (int.TryParse(splitRes[0], out iCode))
                        {
                            // Status 0 leaves errstring empty, which is the only way to reach
                            // return 0. A non-zero status, e.g. "-8", becomes the text "-8".
                            if (iCode != 0)
                            {
                                errstring = iCode.ToString();
                            }
                        }
                        else
                        {
                            // The message embeds the full command szBuf, so the caller sees which
                            // positioner and values were sent.
                            errstring = szBuf + "() has failed: An Error has occurred during " + splitRes[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with too few fields is passed on verbatim as the error text.
                        errstring = TmpBuf;
                    }
                }
                else
                {
                    // LogResponseError assigns errstring through its out parameter from the
                    // Error_005 resource and the query details.
                    LogResponseError("Error_005", out errstring, szBuf, TmpBuf);
                }
            }
            else if (retCode == -2)
            {
                // The same Error_001 text as the missing-socket case.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (retCode == -1)
            {
                // The socket's last error text, when present, is appended to the Error_007 text.
                string tempStr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (tempStr.Length > 0)
                {
                    errstring = errstring + tempStr;
                }
            }

            // In case an error was encountered update return value
            if (!string.IsNullOrEmpty(errstring))
            {
                // Any message set above, including a bare non-zero status text, maps to -1.
                return -1;
            }

            // Success means the reply had at least two fields and a zero status.
            return 0;
        }

        /// <summary>
        /// Get post excitation filter PhaseCorrection n°[1..2]
        /// </summary>
        /// <param name="PositionerName">Concerned Positioner</param>
        /// <param name="PhaseCorrectionFilterNumber">Phase Correction filter number</param>
        /// <param name="PhaseCorrectionFn">Phase Correction filter natural frequency</param> 
        /// <param name="PhaseCorrectionFd">Phase Correction filter damping</param> 
        /// <param name="PhaseCorrectionGain">Phase Correction filter gain</param> 
        /// <param name="errstring">Error string of the API function</param>
        /// <returns>Error code</returns>		
        public int PositionerCompensationPostExcitationPhaseCorrectionFilterGet(
        string PositionerName,
        int PhaseCorrectionFilterNumber,
        out double PhaseCorrectionFn,
        out double PhaseCorrectionFd,
        out double PhaseCorrectionGain,
        out string errstring)
        {
            // The empty start value lets the final IsNullOrEmpty check act as the success test.
            errstring = string.Empty;

            // All three outputs start at Double.MinValue and keep it on any failure path,
            // including a failed parse of their own field.
            PhaseCorrectionFn = Double.MinValue;
            PhaseCorrectionFd = Double.MinValue;
            PhaseCorrectionGain = Double.MinValue;

            // A missing socket returns -1 with Error_001 before any command is built.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // The command name must match the controller's, since it heads the command text.
            string strFunction = "PositionerCompensationPostExcitationPhaseCorrectionFilterGet";
            // The filter number and three "double*" placeholders, one each for Fn, Fd and Gain.
            // Example: "G1.P1,1,double*,double*,double*".
            string strAllParam = PositionerName.Trim()
                + "," + PhaseCorrectionFilterNumber.ToString(CultureInfo.InvariantCulture)
            + "," + "double*" + "," + "double*" + "," + "double*";
            // With the parenthesis closed below, this gives the full command text that is sent and
            // later quoted in error messages.
            string szBuf = strFunction + "(" + strAllParam;

            // close parenthesis
            szBuf += ")";
            string returnStr = string.Empty;
            // retCode 0 puts the reply in returnStr. Codes other than 0, -2 and -1 leave errstring
            // empty and give 0 with unfilled outputs.
            int retCode = m_socket.DeviceQuery(szBuf, out returnStr);
            if (retCode == 0)
            {
                // An empty reply on retCode 0 is reported through LogResponseError with Error_005.
                if (returnStr.Length > 0)
                {
                    returnStr = returnStr.Trim();
                    int iCode = 0;
                    // Field 0 is the status, then Fn, Fd and Gain. Example: "0,45,0.7,1.2" yields
                    // Fn 45, Fd 0.7 and Gain 1.2.
                    string[] splitRes = returnStr.Split(new char[] { ',' });
                    // Four fields are the minimum for a status plus three values. A shorter reply
                    // becomes the error text, and extra trailing fields are ignored.
                    if (splitRes.Length >= 4)
                    {
                        // A non-integer status leads to the int-conversion message, and no output
                        // is set.
                        if (int.TryParse(splitRes[0], out iCode))
                        {
                            // A non-zero status is returned only as its text in errstring, with
                            // the outputs left at Double.MinValue.
                            if (iCode != 0)
                            {
                                errstring = iCode.ToString();
                            }
                            else
                            {
                                double tempDouble;
                                // Invariant-culture parsing with NumberStyles.Any, as in the notch
                                // getter, so "." is always the decimal separator.
                                if (double.TryParse((splitRes[1]).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tempDouble))
                                {
                                    PhaseCorrectionFn = tempDouble;
                                }
                                else
                                {
                                    // A failed field keeps Double.MinValue and parsing continues.
                                    // A later failure replaces this message, so only the last bad
                                    // field is named.
                                    errstring = szBuf + "() has failed: An Error has occurred during " + (splitRes[1].Trim()) + " converstion to double type";
                                }
                                // Field 2 feeds PhaseCorrectionFd under the same rules.
                                if (double.TryParse((splitRes[2]).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tempDouble))
                                {
                                    PhaseCorrectionFd = tempDouble;
                                }
                                else
                                {
                                    errstring = szBuf + "() has failed: An Error has occurred during " + (splitRes[2].Trim()) + " converstion to double type";
                                }
                                // Field 3 feeds PhaseCorrectionGain, the last value read from this
                                // reply.
                                if (double.TryParse((splitRes[3]).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tempDouble))
                                {
                                    PhaseCorrectionGain = tempDouble;
                                }
                                else
                                {
                                    errstring = szBuf + "() has failed: An Error has occurred during " + (splitRes[3].Trim()) + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // Reached when the status field is not an integer. The message quotes
                            // the full command and the offending text.
                            errstring = szBuf + "() has failed: An Error has occurred during " + splitRes[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // The raw trimmed reply is the error text when it has fewer than four
                        // fields.
                        errstring = returnStr;
                    }
                }
                else
                {
                    // LogResponseError assigns errstring through its out parameter.
                    LogResponseError("Error_005", out errstring, szBuf, returnStr);
                }
            }
            else if (retCode == -2)
            {
                // -2 shares the Error_001 message with the missing-socket check.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (retCode == -1)
            {
                // The socket's last error text is appended to the Error_007 resource text when
                // non-empty.
                string tempStr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (tempStr.Length > 0)
                {
                    errstring = errstring + tempStr;
                }
            }

            // In case an error was encountered update return value
            if (!string.IsNullOrEmpty(errstring))
            {
                // Any message set on the way ends here as -1.
                return -1;
            }

            // 0 only after a zero status with all three values parsed, or after an unhandled
            // retCode that set no message.
            return 0;
        }

        /// <summary>
        /// Set post excitation filter PhaseCorrection n°[1..2]
        /// </summary>
        /// <param name="PositionerName">Concerned Positioner</param>
        /// <param name="PhaseCorrectionFilterNumber">Phase Correction filter number</param>
        /// <param name="PhaseCorrectionFn">Phase Correction filter natural frequency</param> 
        /// <param name="PhaseCorrectionFd">Phase Correction filter damping</param> 
        /// <param name="PhaseCorrectionGain">Phase Correction filter gain</param> 
        /// <param name="errstring">Error string of the API function</param>
        /// <returns>Error code</returns>		
        public int PositionerCompensationPostExcitationPhaseCorrectionFilterSet(
        string PositionerName,
        int PhaseCorrectionFilterNumber,
        double PhaseCorrectionFn,
        double PhaseCorrectionFd,
        double PhaseCorrectionGain,
        out string errstring)
        {
            // errstring starts empty because the final check derives the return code from it.
            errstring = string.Empty;

            // A missing socket returns -1 with the Error_001 text.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // This name heads the command text and must match the controller's command.
            string strFunction = "PositionerCompensationPostExcitationPhaseCorrectionFilterSet";
            // Fn, Fd and Gain follow the filter number in the same order the getter reads them.
            // Each uses the m_strPrecision format and invariant culture, so the decimal mark is
            // always "." and never a comma that would add an argument.
            string strAllParam = PositionerName.Trim()
                   + "," + PhaseCorrectionFilterNumber.ToString(CultureInfo.InvariantCulture)
                   + "," + PhaseCorrectionFn.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                   + "," + PhaseCorrectionFd.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                   + "," + PhaseCorrectionGain.ToString(m_strPrecision, CultureInfo.InvariantCulture);

            // The resulting command is reused in the int-conversion error message below.
            string szBuf = strFunction + "(" + strAllParam;

            // close parenthesis
            szBuf += ")";
            string TmpBuf = string.Empty;
            // Only retCode 0, -2 and -1 produce messages. Other codes fall through to return 0.
            int retCode = m_socket.DeviceQuery(szBuf, out TmpBuf);
            if (retCode == 0)
            {
                // An empty reply is handed to LogResponseError under Error_005.
                if (TmpBuf.Length > 0)
                {
                    TmpBuf = TmpBuf.Trim();
                    int iCode = 0;
                    // Only the status in field 0 matters for a setter. The remaining fields are
                    // not read.
                    string[] splitRes = TmpBuf.Split(new char[] { ',' });
                    // At least two fields are required. A single-field reply is copied into
                    // errstring and makes the call fail.
                    if (splitRes.Length >= 2)
                    {
                        // A non-integer status gives the int-conversion message.
                        if (int.TryParse(splitRes[0], out iCode))
                        {
                            // A non-zero status becomes its text in errstring, and the method
                            // returns -1.
                            if (iCode != 0)
                            {
                                errstring = iCode.ToString();
                            }
                        }
                        else
                        {
                            errstring = szBuf + "() has failed: An Error has occurred during " + splitRes[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with too few fields is passed back verbatim.
                        errstring = TmpBuf;
                    }
                }
                else
                {
                    // LogResponseError supplies errstring for the empty-reply case.
                    LogResponseError("Error_005", out errstring, szBuf, TmpBuf);
                }
            }
            else if (retCode == -2)
            {
                // Same Error_001 text as the missing-socket case.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (retCode == -1)
            {
                // The socket's last error text is appended to Error_007 when present.
                string tempStr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (tempStr.Length > 0)
                {
                    errstring = errstring + tempStr;
                }
            }

            // In case an error was encountered update return value
            if (!string.IsNullOrEmpty(errstring))
            {
                // Every message set above maps to -1.
                return -1;
            }

            // Reached with a zero status or an unhandled retCode.
            return 0;
        }

        /// <summary>
        /// Get post excitation filter LowPassTwo
        /// </summary>
        /// <param name="PositionerName">Concerned Positioner</param>
        /// <param name="CutOffFrequency">Low pass two filter cutoff frequency</param> 
        /// <param name="errstring">Error string of the API function</param>
        /// <returns>Error code</returns>		
        public int PositionerCompensationLowPassTwoFilterGet(
            string PositionerName,
            out double CutOffFrequency,
            out string errstring)
        {
            // The empty start value makes errstring the success test at the end.
            errstring = string.Empty;

            // CutOffFrequency stays at Double.MinValue unless field 1 parses after a zero status.
            CutOffFrequency = Double.MinValue;

            // A missing socket returns -1 with Error_001 before the name is trimmed.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Unlike the notch and phase-correction commands, this one takes no filter number,
            // only the positioner name.
            string strFunction = "PositionerCompensationLowPassTwoFilterGet";
            // A single "double*" placeholder for the one value read back. Example:
            // "G1.P1,double*".
            string strAllParam = PositionerName.Trim()
            + "," + "double*";
            // With the parenthesis closed below, this gives
            // PositionerCompensationLowPassTwoFilterGet(G1.P1,double*).
            string szBuf = strFunction + "(" + strAllParam;

            // close parenthesis
            szBuf += ")";
            string returnStr = string.Empty;
            // retCode 0 means returnStr holds the reply. Unhandled codes leave errstring empty and
            // return 0 with CutOffFrequency unchanged.
            int retCode = m_socket.DeviceQuery(szBuf, out returnStr);
            if (retCode == 0)
            {
                // An empty reply goes to LogResponseError with Error_005.
                if (returnStr.Length > 0)
                {
                    returnStr = returnStr.Trim();
                    int iCode = 0;
                    // Field 0 is the status and field 1 the cutoff frequency. Example: "0,500.0"
                    // yields 500.
                    string[] splitRes = returnStr.Split(new char[] { ',' });
                    // Two fields are needed for a status plus one value. Otherwise the raw reply
                    // becomes the error text.
                    if (splitRes.Length >= 2)
                    {
                        // A non-integer status leads to the int-conversion message.
                        if (int.TryParse(splitRes[0], out iCode))
                        {
                            // A non-zero status is reported as text only, and the frequency is not
                            // parsed.
                            if (iCode != 0)
                            {
                                errstring = iCode.ToString();
                            }
                            else
                            {
                                double tempDouble;
                                // Invariant-culture parsing with NumberStyles.Any, so "." is the
                                // decimal separator on any locale.
                                if (double.TryParse((splitRes[1]).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tempDouble))
                                {
                                    CutOffFrequency = tempDouble;
                                }
                                else
                                {
                                    // On failure CutOffFrequency keeps Double.MinValue and the
                                    // message names the unparsable text.
                                    errstring = szBuf + "() has failed: An Error has occurred during " + (splitRes[1].Trim()) + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // The message quotes the full command and the bad status field.
                            errstring = szBuf + "() has failed: An Error has occurred during " + splitRes[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A single-field reply is returned as the error text.
                        errstring = returnStr;
                    }
                }
                else
                {
                    // LogResponseError assigns errstring through out.
                    LogResponseError("Error_005", out errstring, szBuf, returnStr);
                }
            }
            else if (retCode == -2)
            {
                // -2 shares the Error_001 text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (retCode == -1)
            {
                // The socket's last error text is appended to the Error_007 text when non-empty.
                string tempStr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (tempStr.Length > 0)
                {
                    errstring = errstring + tempStr;
                }
            }

            // In case an error was encountered update return value
            if (!string.IsNullOrEmpty(errstring))
            {
                // Any message from the branches above yields -1.
                return -1;
            }

            // 0 after a zero status and a parsed frequency, or after an unhandled retCode.
            return 0;
        }

        /// <summary>
        /// Set post excitation filter LowPassTwo
        /// </summary>
        /// <param name="PositionerName">Concerned Positioner</param>
        /// <param name="CutOffFrequency">Low pass two filter cutoff frequency</param> 
        /// <param name="errstring">Error string of the API function</param>
        /// <returns>Error code</returns>		
        public int PositionerCompensationLowPassTwoFilterSet(
        string PositionerName,
        double CutOffFrequency,
        out string errstring)
        {
            // Empty errstring at the end is the only way to return 0.
            errstring = string.Empty;

            // A missing socket returns -1 with Error_001.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // The command name heading the text sent to the controller.
            string strFunction = "PositionerCompensationLowPassTwoFilterSet";
            // The cutoff is formatted with m_strPrecision under the invariant culture, so it
            // always uses "." and adds no stray comma. Example: "G1.P1,500.0" for a format with
            // one decimal.
            string strAllParam = PositionerName.Trim()
                + "," + CutOffFrequency.ToString(m_strPrecision, CultureInfo.InvariantCulture);

            // The command text is reused in the int-conversion error message.
            string szBuf = strFunction + "(" + strAllParam;

            // close parenthesis
            szBuf += ")";
            string TmpBuf = string.Empty;
            // Only retCode 0, -2 and -1 set messages. Other codes return 0.
            int retCode = m_socket.DeviceQuery(szBuf, out TmpBuf);
            if (retCode == 0)
            {
                // An empty reply is reported through LogResponseError.
                if (TmpBuf.Length > 0)
                {
                    TmpBuf = TmpBuf.Trim();
                    int iCode = 0;
                    // Only the status field is checked. Later fields are ignored.
                    string[] splitRes = TmpBuf.Split(new char[] { ',' });
                    // A reply with fewer than two fields is copied into errstring and counts as
                    // failure.
                    if (splitRes.Length >= 2)
                    {
                        // A non-integer status gives the int-conversion message.
                        if (int.TryParse(splitRes[0], out iCode))
                        {
                            // A non-zero status is reported as its text, giving -1.
                            if (iCode != 0)
                            {
                                errstring = iCode.ToString();
                            }
                        }
                        else
                        {
                            errstring = szBuf + "() has failed: An Error has occurred during " + splitRes[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A short reply is passed back verbatim.
                        errstring = TmpBuf;
                    }
                }
                else
                {
                    // LogResponseError sets errstring for the empty reply.
                    LogResponseError("Error_005", out errstring, szBuf, TmpBuf);
                }
            }
            else if (retCode == -2)
            {
                // Same Error_001 text as the missing-socket case.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (retCode == -1)
            {
                // The socket's last error is appended to Error_007 when present.
                string tempStr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (tempStr.Length > 0)
                {
                    errstring = errstring + tempStr;
                }
            }

            // In case an error was encountered update return value
            if (!string.IsNullOrEmpty(errstring))
            {
                // Any error text means -1.
                return -1;
            }

            // 0 follows a zero status or an unhandled retCode.
            return 0;
        }

        /// <summary>
        /// Get post excitation filter NotchMode
        /// </summary>
        /// <param name="PositionerName">Concerned Positioner</param>
        /// <param name="NotchModeFr1">Notch mode filter n°1 frequency of resonance</param> 
        /// <param name="NotchModeFa1">Notch mode filter n°1 frequency of anti-resonance</param> 
        /// <param name="NotchModeZr1">Notch mode filter n°1 damping at resonance</param> 
        /// <param name="NotchModeZa1">Notch mode filter n°1 damping at anti-resonance</param> 
        /// <param name="NotchModeFr2">Notch mode filter n°2 frequency of resonance</param> 
        /// <param name="NotchModeFa2">Notch mode filter n°2 frequency of anti-resonance</param> 
        /// <param name="NotchModeZr2">Notch mode filter n°2 damping at resonance</param> 
        /// <param name="NotchModeZa2">Notch mode filter n°2 damping at anti-resonance</param> 
        /// <param name="errstring">Error string of the API function</param>
        /// <returns>Error code</returns>		
        public int PositionerCompensationNotchModeFiltersGet(
        string PositionerName,
        out double NotchModeFr1,
        out double NotchModeFa1,
        out double NotchModeZr1,
        out double NotchModeZa1,
        out double NotchModeFr2,
        out double NotchModeFa2,
        out double NotchModeZr2,
        out double NotchModeZa2,
        out string errstring)
        {
            // errstring's emptiness at the end decides between 0 and -1.
            errstring = string.Empty;

            // All eight outputs start at Double.MinValue. The first four belong to filter 1 and
            // the last four to filter 2, and each keeps the sentinel on any failure touching it.
            NotchModeFr1 = Double.MinValue;
            NotchModeFa1 = Double.MinValue;
            NotchModeZr1 = Double.MinValue;
            NotchModeZa1 = Double.MinValue;
            NotchModeFr2 = Double.MinValue;
            NotchModeFa2 = Double.MinValue;
            NotchModeZr2 = Double.MinValue;
            NotchModeZa2 = Double.MinValue;

            // A missing socket returns -1 with Error_001 before anything else runs.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // This command covers both notch filters at once, so no filter number is sent.
            string strFunction = "PositionerCompensationNotchModeFiltersGet";
            // Eight "double*" placeholders, one per value read back: Fr, Fa, Zr and Za for filter
            // 1, then the same for filter 2.
            string strAllParam = PositionerName.Trim()
            + "," + "double*" + "," + "double*" + "," + "double*" + "," + "double*" + "," + "double*" + "," + "double*" + "," + "double*" + "," + "double*";
            // The command is reused in every parse-error message below.
            string szBuf = strFunction + "(" + strAllParam;

            // close parenthesis
            szBuf += ")";
            string returnStr = string.Empty;
            // Only retCode 0, -2 and -1 are handled. Other codes give 0 with all eight outputs
            // unfilled.
            int retCode = m_socket.DeviceQuery(szBuf, out returnStr);
            if (retCode == 0)
            {
                // An empty reply is reported via LogResponseError under Error_005.
                if (returnStr.Length > 0)
                {
                    returnStr = returnStr.Trim();
                    int iCode = 0;
                    // Field 0 is the status, fields 1 to 4 are filter 1 and fields 5 to 8 are
                    // filter 2. Example: "0,120,150,0.05,0.1,300,320,0.02,0.03" gives nine fields,
                    // with NotchModeFr2 = 300.
                    string[] splitRes = returnStr.Split(new char[] { ',' });
                    // Nine fields are required, and fewer makes the raw reply the error text.
                    // Fields past the ninth are ignored.
                    if (splitRes.Length >= 9)
                    {
                        // A non-integer status leads to the int-conversion message.
                        if (int.TryParse(splitRes[0], out iCode))
                        {
                            // A non-zero status stops parsing, leaving all eight outputs at
                            // Double.MinValue.
                            if (iCode != 0)
                            {
                                errstring = iCode.ToString();
                            }
                            else
                            {
                                double tempDouble;
                                // The same invariant-culture parse as the single-filter getter,
                                // applied to field 1 for filter 1's Fr.
                                if (double.TryParse((splitRes[1]).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tempDouble))
                                {
                                    NotchModeFr1 = tempDouble;
                                }
                                else
                                {
                                    // A failed field keeps Double.MinValue while the rest still
                                    // parse. Later failures replace this message, so only the last
                                    // bad field is named.
                                    errstring = szBuf + "() has failed: An Error has occurred during " + (splitRes[1].Trim()) + " converstion to double type";
                                }
                                if (double.TryParse((splitRes[2]).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tempDouble))
                                {
                                    NotchModeFa1 = tempDouble;
                                }
                                else
                                {
                                    errstring = szBuf + "() has failed: An Error has occurred during " + (splitRes[2].Trim()) + " converstion to double type";
                                }
                                if (double.TryParse((splitRes[3]).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tempDouble))
                                {
                                    NotchModeZr1 = tempDouble;
                                }
                                else
                                {
                                    errstring = szBuf + "() has failed: An Error has occurred during " + (splitRes[3].Trim()) + " converstion to double type";
                                }
                                // Field 4 is the last value of filter 1.
                                if (double.TryParse((splitRes[4]).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tempDouble))
                                {
                                    NotchModeZa1 = tempDouble;
                                }
                                else
                                {
                                    errstring = szBuf + "() has failed: An Error has occurred during " + (splitRes[4].Trim()) + " converstion to double type";
                                }
                                // Field 5 starts filter 2 with its resonance frequency.
                                if (double.TryParse((splitRes[5]).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tempDouble))
                                {
                                    NotchModeFr2 = tempDouble;
                                }
                                else
                                {
                                    errstring = szBuf + "() has failed: An Error has occurred during " + (splitRes[5].Trim()) + " converstion to double type";
                                }
                                if (double.TryParse((splitRes[6]).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tempDouble))
                                {
                                    NotchModeFa2 = tempDouble;
                                }
                                else
                                {
                                    errstring = szBuf + "() has failed: An Error has occurred during " + (splitRes[6].Trim()) + " converstion to double type";
                                }
                                if (double.TryParse((splitRes[7]).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tempDouble))
                                {
                                    NotchModeZr2 = tempDouble;
                                }
                                else
                                {
                                    errstring = szBuf + "() has failed: An Error has occurred during " + (splitRes[7].Trim()) + " converstion to double type";
                                }
                                // Field 8 completes filter 2 with its anti-resonance damping.
                                if (double.TryParse((splitRes[8]).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tempDouble))
                                {
                                    NotchModeZa2 = tempDouble;
                                }
                                else
                                {
                                    errstring = szBuf + "() has failed: An Error has occurred during " + (splitRes[8].Trim()) + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // Reached when the status is not an integer. None of the eight outputs
                            // is set.
                            errstring = szBuf + "() has failed: An Error has occurred during " + splitRes[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with fewer than nine fields becomes the error text.
                        errstring = returnStr;
                    }
                }
                else
                {
                    // LogResponseError assigns errstring through out.
                    LogResponseError("Error_005", out errstring, szBuf, returnStr);
                }
            }
            else if (retCode == -2)
            {
                // -2 shares the Error_001 text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (retCode == -1)
            {
                // The socket's last error text is appended to Error_007 when non-empty.
                string tempStr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (tempStr.Length > 0)
                {
                    errstring = errstring + tempStr;
                }
            }

            // In case an error was encountered update return value
            if (!string.IsNullOrEmpty(errstring))
            {
                // Any message above yields -1, even if some outputs were filled.
                return -1;
            }

            // 0 with a zero status means all eight values were parsed.
            return 0;
        }

        /// <summary>
        /// Set post excitation filter NotchMode
        /// </summary>
        /// <param name="PositionerName">Concerned Positioner</param>
        /// <param name="NotchModeFr1">Notch mode filter n°1 frequency of resonance</param> 
        /// <param name="NotchModeFa1">Notch mode filter n°1 frequency of anti-resonance</param> 
        /// <param name="NotchModeZr1">Notch mode filter n°1 damping at resonance</param> 
        /// <param name="NotchModeZa1">Notch mode filter n°1 damping at anti-resonance</param> 
        /// <param name="NotchModeFr2">Notch mode filter n°2 frequency of resonance</param> 
        /// <param name="NotchModeFa2">Notch mode filter n°2 frequency of anti-resonance</param> 
        /// <param name="NotchModeZr2">Notch mode filter n°2 damping at resonance</param> 
        /// <param name="NotchModeZa2">Notch mode filter n°2 damping at anti-resonance</param> 
        /// <param name="errstring">Error string of the API function</param>
        /// <returns>Error code</returns>		
        public int PositionerCompensationNotchModeFiltersSet(
        string PositionerName,
        double NotchModeFr1,
        double NotchModeFa1,
        double NotchModeZr1,
        double NotchModeZa1,
        double NotchModeFr2,
        double NotchModeFa2,
        double NotchModeZr2,
        double NotchModeZa2,
        out string errstring)
        {
            // The final IsNullOrEmpty check turns any message into -1.
            errstring = string.Empty;

            // A missing socket returns -1 with Error_001.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Both notch filters are written in one command, with no filter number.
            string strFunction = "PositionerCompensationNotchModeFiltersSet";
            // The eight values go in the same order the paired getter reads them, filter 1 then
            // filter 2. Each uses m_strPrecision and the invariant culture, so decimal points
            // never turn into commas that would shift the arguments.
            string strAllParam = PositionerName.Trim()
                   + "," + NotchModeFr1.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                   + "," + NotchModeFa1.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                   + "," + NotchModeZr1.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                   + "," + NotchModeZa1.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                   + "," + NotchModeFr2.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                   + "," + NotchModeFa2.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                   + "," + NotchModeZr2.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                   + "," + NotchModeZa2.ToString(m_strPrecision, CultureInfo.InvariantCulture);

            // The command text is reused in the int-conversion error message.
            string szBuf = strFunction + "(" + strAllParam;

            // close parenthesis
            szBuf += ")";
            string TmpBuf = string.Empty;
            // Only retCode 0, -2 and -1 set a message. Other codes return 0.
            int retCode = m_socket.DeviceQuery(szBuf, out TmpBuf);
            if (retCode == 0)
            {
                // An empty reply goes to LogResponseError.
                if (TmpBuf.Length > 0)
                {
                    TmpBuf = TmpBuf.Trim();
                    int iCode = 0;
                    // Only the status in field 0 is examined.
                    string[] splitRes = TmpBuf.Split(new char[] { ',' });
                    // At least two fields are expected, and a shorter reply is copied into
                    // errstring.
                    if (splitRes.Length >= 2)
                    {
                        // A non-integer status gives the int-conversion message.
                        if (int.TryParse(splitRes[0], out iCode))
                        {
                            // A non-zero status becomes its text and yields -1.
                            if (iCode != 0)
                            {
                                errstring = iCode.ToString();
                            }
                        }
                        else
                        {
                            errstring = szBuf + "() has failed: An Error has occurred during " + splitRes[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A short reply is passed back verbatim.
                        errstring = TmpBuf;
                    }
                }
                else
                {
                    // LogResponseError sets errstring for the empty reply.
                    LogResponseError("Error_005", out errstring, szBuf, TmpBuf);
                }
            }
            else if (retCode == -2)
            {
                // Same Error_001 text as the missing-socket case.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (retCode == -1)
            {
                // The socket's last error is appended to Error_007 when present.
                string tempStr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (tempStr.Length > 0)
                {
                    errstring = errstring + tempStr;
                }
            }

            // In case an error was encountered update return value
            if (!string.IsNullOrEmpty(errstring))
            {
                // Any error text means -1.
                return -1;
            }

            // 0 after a zero status or an unhandled retCode.
            return 0;
        }

        /// <summary>
        /// Get post excitation filter PhaseCorrection
        /// </summary>
        /// <param name="PositionerName">Concerned Positioner</param>
        /// <param name="PhaseCorrectionFn1">Phase Correction filter n°1 natural frequency</param> 
        /// <param name="PhaseCorrectionFd1">Phase Correction filter n°1 damping</param> 
        /// <param name="PhaseCorrectionGain1">Phase Correction filter n°1 gain</param> 
        /// <param name="PhaseCorrectionFn2">Phase Correction filter n°2 natural frequency</param> 
        /// <param name="PhaseCorrectionFd2">Phase Correction filter n°2 damping</param> 
        /// <param name="PhaseCorrectionGain2">Phase Correction filter n°2 gain</param> 
        /// <param name="errstring">Error string of the API function</param>
        /// <returns>Error code</returns>		
        public int PositionerCompensationPhaseCorrectionFiltersGet(
        string PositionerName,
        out double PhaseCorrectionFn1,
        out double PhaseCorrectionFd1,
        out double PhaseCorrectionGain1,
        out double PhaseCorrectionFn2,
        out double PhaseCorrectionFd2,
        out double PhaseCorrectionGain2,
        out string errstring)
        {
            // errstring starts empty so that the final check can act as the success test.
            errstring = string.Empty;

            // Six outputs, three per filter, all starting at Double.MinValue.
            PhaseCorrectionFn1 = Double.MinValue;
            PhaseCorrectionFd1 = Double.MinValue;
            PhaseCorrectionGain1 = Double.MinValue;
            PhaseCorrectionFn2 = Double.MinValue;
            PhaseCorrectionFd2 = Double.MinValue;
            PhaseCorrectionGain2 = Double.MinValue;

            // A missing socket returns -1 with Error_001.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Both phase-correction filters are read in one command, with no filter number.
            string strFunction = "PositionerCompensationPhaseCorrectionFiltersGet";
            // Six "double*" placeholders: Fn, Fd and Gain for filter 1, then for filter 2.
            string strAllParam = PositionerName.Trim()
            + "," + "double*" + "," + "double*" + "," + "double*" + "," + "double*" + "," + "double*" + "," + "double*";
            // The command text is quoted again in the parse-error messages.
            string szBuf = strFunction + "(" + strAllParam;

            // close parenthesis
            szBuf += ")";
            string returnStr = string.Empty;
            // Unhandled retCode values leave errstring empty, so the method returns 0 with all six
            // outputs unfilled.
            int retCode = m_socket.DeviceQuery(szBuf, out returnStr);
            if (retCode == 0)
            {
                // An empty reply is reported through LogResponseError.
                if (returnStr.Length > 0)
                {
                    returnStr = returnStr.Trim();
                    int iCode = 0;
                    // Field 0 is the status, fields 1 to 3 are filter 1 and fields 4 to 6 are
                    // filter 2. Example: "0,45,0.7,1.2,60,0.5,0.9" sets PhaseCorrectionGain2 to
                    // 0.9.
                    string[] splitRes = returnStr.Split(new char[] { ',' });
                    // Seven fields are required. A shorter reply becomes the error text, and extra
                    // fields are ignored.
                    if (splitRes.Length >= 7)
                    {
                        // A non-integer status gives the int-conversion message.
                        if (int.TryParse(splitRes[0], out iCode))
                        {
                            // A non-zero status stops parsing, and every output keeps
                            // Double.MinValue.
                            if (iCode != 0)
                            {
                                errstring = iCode.ToString();
                            }
                            else
                            {
                                double tempDouble;
                                // Invariant-culture parse of field 1, filter 1's natural
                                // frequency.
                                if (double.TryParse((splitRes[1]).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tempDouble))
                                {
                                    PhaseCorrectionFn1 = tempDouble;
                                }
                                else
                                {
                                    // A failed field keeps Double.MinValue and parsing goes on.
                                    // The last failure's message is the one kept.
                                    errstring = szBuf + "() has failed: An Error has occurred during " + (splitRes[1].Trim()) + " converstion to double type";
                                }
                                if (double.TryParse((splitRes[2]).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tempDouble))
                                {
                                    PhaseCorrectionFd1 = tempDouble;
                                }
                                else
                                {
                                    errstring = szBuf + "() has failed: An Error has occurred during " + (splitRes[2].Trim()) + " converstion to double type";
                                }
                                if (double.TryParse((splitRes[3]).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tempDouble))
                                {
                                    PhaseCorrectionGain1 = tempDouble;
                                }
                                else
                                {
                                    errstring = szBuf + "() has failed: An Error has occurred during " + (splitRes[3].Trim()) + " converstion to double type";
                                }
                                // Field 4 begins filter 2.
                                if (double.TryParse((splitRes[4]).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tempDouble))
                                {
                                    PhaseCorrectionFn2 = tempDouble;
                                }
                                else
                                {
                                    errstring = szBuf + "() has failed: An Error has occurred during " + (splitRes[4].Trim()) + " converstion to double type";
                                }
                                if (double.TryParse((splitRes[5]).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tempDouble))
                                {
                                    PhaseCorrectionFd2 = tempDouble;
                                }
                                else
                                {
                                    errstring = szBuf + "() has failed: An Error has occurred during " + (splitRes[5].Trim()) + " converstion to double type";
                                }
                                // Field 6 is filter 2's gain, the last value read.
                                if (double.TryParse((splitRes[6]).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tempDouble))
                                {
                                    PhaseCorrectionGain2 = tempDouble;
                                }
                                else
                                {
                                    errstring = szBuf + "() has failed: An Error has occurred during " + (splitRes[6].Trim()) + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // A non-integer status leaves every output unset.
                            errstring = szBuf + "() has failed: An Error has occurred during " + splitRes[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with fewer than seven fields is passed back as the error text.
                        errstring = returnStr;
                    }
                }
                else
                {
                    // LogResponseError assigns errstring.
                    LogResponseError("Error_005", out errstring, szBuf, returnStr);
                }
            }
            else if (retCode == -2)
            {
                // -2 shares the Error_001 text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (retCode == -1)
            {
                // The socket's last error text is appended to Error_007 when non-empty.
                string tempStr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (tempStr.Length > 0)
                {
                    errstring = errstring + tempStr;
                }
            }

            // In case an error was encountered update return value
            if (!string.IsNullOrEmpty(errstring))
            {
                // Any message yields -1, even when some outputs parsed.
                return -1;
            }

            // 0 with a zero status means all six values parsed.
            return 0;
        }

        /// <summary>
        /// Set post excitation filter PhaseCorrection
        /// </summary>
        /// <param name="PositionerName">Concerned Positioner</param>
        /// <param name="PhaseCorrectionFn1">Phase Correction filter n°1 natural frequency</param> 
        /// <param name="PhaseCorrectionFd1">Phase Correction filter n°1 damping</param> 
        /// <param name="PhaseCorrectionGain1">Phase Correction filter n°1 gain</param> 
        /// <param name="PhaseCorrectionFn2">Phase Correction filter n°2 natural frequency</param> 
        /// <param name="PhaseCorrectionFd2">Phase Correction filter n°2 damping</param> 
        /// <param name="PhaseCorrectionGain2">Phase Correction filter n°2 gain</param> 
        /// <param name="errstring">Error string of the API function</param>
        /// <returns>Error code</returns>		
        public int PositionerCompensationPhaseCorrectionFiltersSet(
        string PositionerName,
        double PhaseCorrectionFn1,
        double PhaseCorrectionFd1,
        double PhaseCorrectionGain1,
        double PhaseCorrectionFn2,
        double PhaseCorrectionFd2,
        double PhaseCorrectionGain2,
        out string errstring)
        {
            // A non-empty errstring at the end produces -1.
            errstring = string.Empty;

            // A missing socket returns -1 with Error_001.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Both phase-correction filters are written at once.
            string strFunction = "PositionerCompensationPhaseCorrectionFiltersSet";
            // The six values follow the getter's field order: filter 1 Fn, Fd, Gain, then filter
            // 2. Each uses m_strPrecision and the invariant culture, so the commas remain the only
            // separators.
            string strAllParam = PositionerName.Trim()
                   + "," + PhaseCorrectionFn1.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                   + "," + PhaseCorrectionFd1.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                   + "," + PhaseCorrectionGain1.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                   + "," + PhaseCorrectionFn2.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                   + "," + PhaseCorrectionFd2.ToString(m_strPrecision, CultureInfo.InvariantCulture)
                   + "," + PhaseCorrectionGain2.ToString(m_strPrecision, CultureInfo.InvariantCulture);

            // The command text is reused in the int-conversion message.
            string szBuf = strFunction + "(" + strAllParam;

            // close parenthesis
            szBuf += ")";
            string TmpBuf = string.Empty;
            // Only retCode 0, -2 and -1 set messages.
            int retCode = m_socket.DeviceQuery(szBuf, out TmpBuf);
            if (retCode == 0)
            {
                // An empty reply goes to LogResponseError.
                if (TmpBuf.Length > 0)
                {
                    TmpBuf = TmpBuf.Trim();
                    int iCode = 0;
                    // Only field 0, the status, is used.
                    string[] splitRes = TmpBuf.Split(new char[] { ',' });
                    // Fewer than two fields makes the raw reply the error text.
                    if (splitRes.Length >= 2)
                    {
                        // A non-integer status gives the int-conversion message.
                        if (int.TryParse(splitRes[0], out iCode))
                        {
                            // A non-zero status becomes its text and yields -1.
                            if (iCode != 0)
                            {
                                errstring = iCode.ToString();
                            }
                        }
                        else
                        {
                            errstring = szBuf + "() has failed: An Error has occurred during " + splitRes[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A short reply is passed back verbatim.
                        errstring = TmpBuf;
                    }
                }
                else
                {
                    // LogResponseError sets errstring for the empty reply.
                    LogResponseError("Error_005", out errstring, szBuf, TmpBuf);
                }
            }
            else if (retCode == -2)
            {
                // Same Error_001 text as the missing-socket case.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (retCode == -1)
            {
                // The socket's last error is appended to Error_007 when present.
                string tempStr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (tempStr.Length > 0)
                {
                    errstring = errstring + tempStr;
                }
            }

            // In case an error was encountered update return value
            if (!string.IsNullOrEmpty(errstring))
            {
                // Any error text means -1.
                return -1;
            }

            // 0 after a zero status or an unhandled retCode.
            return 0;
        }

        /// <summary>
        /// Return position tracking parameters
        /// </summary>
        /// <param name="PositionerName">Concerned Positioner</param>
        /// <param name="GPIOName">One or 2 controller GPIO can analog input can be enabled. </param> 
        /// <param name="Offset">Position offset in control loop unit definelf in user unit</param> 
        /// <param name="Scale">Position scale in control loop unit defined in user unit</param> 
        /// <param name="Velocity">Profiler velocity in maximum velocity ratio [1..DISABLE]</param> 
        /// <param name="Acceleration">Profiler acceleration in maximum acceleration ration [1..DISABLE]</param> 
        /// <param name="errstring">Error string of the API function</param> 
        /// <returns>Error code</returns>
        public int PositionerAnalogTrackingPositionParametersGet(string PositionerName,
            out string GPIOName, out double Offset, out double Scale,
            out double Velocity, out double Acceleration, out string errstring)
        {
            // errstring starts empty so that it can serve as the success test at the end.
            errstring = string.Empty;
            // GPIOName starts as an empty string rather than a sentinel, so an empty name after a
            // failed call simply means it was never read.
            GPIOName = string.Empty;
            // The four numeric outputs use Double.MinValue as the not-filled marker, like the
            // filter getters.
            Offset = double.MinValue;
            Scale = double.MinValue;
            Velocity = double.MinValue;
            Acceleration = double.MinValue;

            // A missing socket returns -1 with Error_001.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // This command takes only the positioner name, with no filter number.
            string strFunction = "PositionerAnalogTrackingPositionParametersGet";
            // One "char*" placeholder for the GPIO name is followed by four "double*" placeholders
            // for Offset, Scale, Velocity and Acceleration, giving five values read back.
            string strAllParam = PositionerName.Trim()
            + "," + "char*" + "," + "double*" + "," + "double*" + "," + "double*" + "," + "double*";
            string szBuf = strFunction + "(" + strAllParam;

            // close parenthesis
            szBuf += ")";
            string returnStr = string.Empty;
            // Unhandled retCode values leave errstring empty, so the method returns 0 with
            // unfilled outputs.
            int retCode = m_socket.DeviceQuery(szBuf, out returnStr);
            if (retCode == 0)
            {
                // An empty reply is reported through LogResponseError.
                if (returnStr.Length > 0)
                {
                    returnStr = returnStr.Trim();
                    int iCode = 0;
                    // Field 0 is the status, field 1 the GPIO name and fields 2 to 5 the numbers.
                    // Example: "0,GPIO2.ADC1,0,1,0.5,0.5" gives GPIOName "GPIO2.ADC1" and Velocity
                    // 0.5.
                    string[] splitRes = returnStr.Split(new char[] { ',' });
                    // Six fields are required, and a shorter reply becomes the error text.
                    if (splitRes.Length >= 6)
                    {
                        // A non-integer status gives the int-conversion message.
                        if (int.TryParse(splitRes[0], out iCode))
                        {
                            // A non-zero status leaves GPIOName empty and the numbers at
                            // Double.MinValue.
                            if (iCode != 0)
                            {
                                errstring = iCode.ToString();
                            }
                            else
                            {
                                // The name is taken as trimmed text without any parsing, so it is
                                // set whenever the status is 0, even if a numeric field later
                                // fails.
                                GPIOName = splitRes[1].Trim();
                                double tempDouble;
                                // Numeric parsing starts at field 2, one place later than in the
                                // filter getters, because field 1 holds the name.
                                if (double.TryParse((splitRes[2]).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tempDouble))
                                {
                                    Offset = tempDouble;
                                }
                                else
                                {
                                    // A failed field keeps Double.MinValue. The last failure's
                                    // message is the one returned.
                                    errstring = szBuf + "() has failed: An Error has occurred during " + (splitRes[2].Trim()) + " converstion to double type";
                                }
                                if (double.TryParse((splitRes[3]).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tempDouble))
                                {
                                    Scale = tempDouble;
                                }
                                else
                                {
                                    errstring = szBuf + "() has failed: An Error has occurred during " + (splitRes[3].Trim()) + " converstion to double type";
                                }
                                if (double.TryParse((splitRes[4]).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tempDouble))
                                {
                                    Velocity = tempDouble;
                                }
                                else
                                {
                                    errstring = szBuf + "() has failed: An Error has occurred during " + (splitRes[4].Trim()) + " converstion to double type";
                                }
                                // Field 5, acceleration, is the last value read.
                                if (double.TryParse((splitRes[5]).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out tempDouble))
                                {
                                    Acceleration = tempDouble;
                                }
                                else
                                {
                                    errstring = szBuf + "() has failed: An Error has occurred during " + (splitRes[5].Trim()) + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // A non-integer status leaves all outputs at their start values.
                            errstring = szBuf + "() has failed: An Error has occurred during " + splitRes[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with fewer than six fields is passed back as the error text.
                        errstring = returnStr;
                    }
                }
                else
                {
                    // LogResponseError assigns errstring.
                    LogResponseError("Error_005", out errstring, szBuf, returnStr);
                }
            }
            else if (retCode == -2)
            {
                // -2 shares the Error_001 text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (retCode == -1)
            {
                // The socket's last error text is appended to Error_007 when non-empty.
                string tempStr = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (tempStr.Length > 0)
                {
                    errstring = errstring + tempStr;
                }
            }

            // In case an error was encountered update return value
            if (!string.IsNullOrEmpty(errstring))
            {
                // Any message yields -1.
                return -1;
            }

            // 0 with a zero status means the name and all four numbers were read.
            return 0;
        }
        #endregion
    }
}
