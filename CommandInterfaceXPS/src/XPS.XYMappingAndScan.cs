/*
 * Wraps the controller's XY mapping and XY scan text commands as calls on the shared XPS instance.
 * Each method builds a command string, sends it through m_socket.DeviceQuery and parses the
 * comma-separated reply. The path is always the same: preset the outputs to MinValue and stop
 * early if m_socket is null. Then append the inputs, formatted with the invariant culture, plus
 * one "type*" placeholder per output. Field 0 of the reply is read as a status code and the later
 * fields as results, which come back through out parameters while errors come back through
 * errstring. The return value is -1 whenever errstring ends up set and 0 otherwise; the socket,
 * the resource manager, the m_strPrecision format and LogResponseError are shared with the rest of
 * the class.
 */
using System;
using System.Globalization;
using System.Resources;
//------------------------------------------
namespace CommandInterfaceXPS
{
    public partial class XPS
    {
        //------------------------------------------
        public int XYDualCorrectorMappingGet(string PositionerName, int LineNumber, out double[] Value, int nbItems, out string errstring)
        {
            // Reads one line of a dual-corrector mapping for a positioner. The reply's first field
            // is a status and the next nbItems fields become Value[0] to Value[nbItems-1]. It
            // returns 0 with every entry filled, or -1 with the reason in errstring.
            errstring             = string.Empty;
            // Value is allocated before the socket check because an out array must be assigned on
            // every exit. A negative nbItems makes this allocation throw OverflowException, and
            // zero gives an empty array.
            Value                 = new double[nbItems];
            Int32 ret             = 0;
			
            // Each entry starts at double.MinValue, so an entry the reply never filled, or one
            // whose text failed to parse, can be told apart from a real reading.
            for (Int32 count = 0; count < nbItems; count++)
            {
                Value[count] = double.MinValue;
            }
            // With no socket the method stops here, leaving Value all MinValue and putting the
            // Error_001 text in errstring.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string DequBuf         = "XYDualCorrectorMappingGet";
		
            // PositionerName must not be null, since Trim is called on it. The line number is
            // written with the invariant culture so no locale adds group separators or other
            // digits.
            string strType         = PositionerName.Trim() + "," + LineNumber.ToString(CultureInfo.InvariantCulture);
            DequBuf               += "(" + strType;
            string strTemp         = string.Empty;

            // One "double*" placeholder is appended per expected value, which tells the controller
            // how many outputs to return. For PositionerName "XY", LineNumber 3 and nbItems 2, the
            // finished request is "XYDualCorrectorMappingGet(XY,3,double*,double*)".
            for (Int32 count = 0; count < nbItems; count++)
            {

                strTemp            = "double*";

                // strType always holds the comma between name and line number, so it is never
                // empty. Every placeholder, including the first, therefore gets a leading comma.
                if ((count == 0) && (string.IsNullOrEmpty(strType)))
                {
                    DequBuf       += strTemp;
                }
                else
                {
                    DequBuf       += "," + strTemp;
                }
            }

            DequBuf               += ")";
			
            string strAnswer       = string.Empty;
		
            // ret reports the transport outcome and is separate from the status the controller
            // writes as the first field of strAnswer.
            ret                    = m_socket.DeviceQuery(DequBuf, out strAnswer);
            if (ret == 0)
            {
                // An empty reply skips all parsing and is handed to LogResponseError, which fills
                // errstring from the request and the reply.
                if (strAnswer.Length > 0)
                {
                    strAnswer                   = strAnswer.Trim();
                    Int32 retValue              = 0;

                    // The whole reply is trimmed before splitting, so field 0 has no leading
                    // blanks; the value fields are trimmed one by one before parsing.
                    string [] strSplit = strAnswer.Split(',');
                    // The reply must hold the status plus nbItems values, and extra fields are
                    // ignored. With nbItems 2, "0,1.5,-2" passes with three fields, while "0,1.5"
                    // fails and its whole text becomes errstring.
                    if (strSplit.Length >= nbItems + 1)
                    {

                        // Field 0 is parsed with the default integer style and the current
                        // culture, unlike the value fields, which use NumberStyles.Any and the
                        // invariant culture.
                        if (Int32.TryParse(strSplit[0], out retValue))
                        {
                            // A nonzero status is passed back as its decimal text and no value
                            // field is parsed, so Value stays all MinValue.
                            if (retValue != 0)
                            {
                                errstring       = retValue.ToString();
                            }
                            else
                            {
                                // TryParse writes into this scratch array, and only a successful
                                // parse is copied into Value, so a failed field keeps its MinValue
                                // preset.
                                double[] value  = new double[nbItems];

                                for (Int32 count = 0; count < nbItems; count++)
                                {

                                    // Field count+1 is read because field 0 is the status.
                                    // NumberStyles.Any with the invariant format accepts forms
                                    // such as "1.5", "-2" or "1e-3"; tracing "0,1.5,-2" gives
                                    // Value = {1.5, -2}.
                                    if ( double.TryParse(strSplit[count + 1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value[count]))
                                    {
                                        Value[count]    = value[count];
                                    }
                                    else
                                    {
                                        // The loop does not stop at a bad field, so later fields
                                        // still fill Value. If several fields fail, errstring
                                        // keeps only the message for the last one.
                                        errstring       = DequBuf + "() has failed: An Error has occurred during " + strSplit[count + 1].Trim() + " converstion to double type";
                                    }
                                }

                            }
                        }
                        else
                        {
                            // A status that is not an integer is reported together with the
                            // request text, so the failing command shows in the message; Value
                            // stays all MinValue.
                            errstring           = DequBuf + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring               =  strAnswer;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, DequBuf, strAnswer);
                }
            }
            else if (ret == -2)
            {
                // A transport result of -2 gives the same Error_001 text as a missing socket.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                // For a transport result of -1, the socket's own last error text, when it has one,
                // is appended to the Error_007 message.
                string strError    = m_socket.GetLastError();
                errstring          = m_resManager.GetString("Error_007");
			
                if (strError.Length > 0)
                {
                    errstring     += strError;
                }
            }

            // Only errstring decides the result. Any branch above that set a message makes the
            // call return -1, even if some entries were already copied into Value.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
		
            return 0;
        }
        //------------------------------------------
        public int XYDualCorrectorMappingSet(string PositionerName, int LineNumber, double[] Value, int nbItems, out string errstring)
        {
            // Writes nbItems values into one line of the dual-corrector mapping for a positioner
            // and reads back only a status. It returns 0 on success and -1 with errstring set
            // otherwise.
            errstring             = string.Empty;
            Int32 ret             = 0;
			
            // Without a socket no request is built and the caller's Value array is never read.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string DequBuf        = "XYDualCorrectorMappingSet";
		
            string strType        = PositionerName.Trim() + "," + LineNumber.ToString(CultureInfo.InvariantCulture);
            DequBuf              += "(" + strType;
            string strTemp        = string.Empty;

            // Value must hold at least nbItems entries, or indexing throws
            // IndexOutOfRangeException. Entries past nbItems are not sent, and nbItems 0 sends
            // only the name and line number.
            for (Int32 count = 0; count < nbItems; count++)
            {
                // Each value is formatted with the shared m_strPrecision format and the invariant
                // culture, so the decimal separator is a dot and cannot be mistaken for the comma
                // between arguments.
                strTemp            = Value[count].ToString(m_strPrecision, CultureInfo.InvariantCulture);

                if ((count == 0) && (string.IsNullOrEmpty(strType)))
                {
                    DequBuf       += strTemp;
                }
                else
                {
                    DequBuf       += "," + strTemp;
                }
            }

            DequBuf              += ")";
			
            string strAnswer      = string.Empty;
		
            // This is the same transport call as in the read method, but only the status field of
            // the reply is used.
            ret                   = m_socket.DeviceQuery(DequBuf, out strAnswer);
            if (ret == 0)
            {
                if (strAnswer.Length > 0)
                {
                    strAnswer            = strAnswer.Trim();
                    Int32 retValue       = 0;

                    string [] strSplit   = strAnswer.Split(',');
                    // A set reply must split into at least two fields. A single-field reply such
                    // as "0" fails this test, and its whole text becomes errstring.
                    if (strSplit.Length >= 2)
                    {
                        if(Int32.TryParse(strSplit[0], out retValue))
                        {
                            // Only field 0 is examined and any later fields are not checked. A
                            // nonzero status becomes errstring as decimal text, so the call
                            // returns -1.
                            if (retValue  != 0)
                            {
                                errstring = retValue.ToString();
                            }
                        }
                        else
                        {
                            // A non-numeric status is reported with the request text included, so
                            // the message names the command that produced it.
                            errstring  = DequBuf + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring      =  strAnswer;
                    }
                }
                else
                {
                    // An empty reply gets its message from LogResponseError rather than from the
                    // status parsing above.
                    LogResponseError("Error_005", out errstring, DequBuf, strAnswer);
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                string strError  = m_socket.GetLastError();
                // The Error_007 text is extended with the socket's last error only when that error
                // text is non-empty.
                errstring        = m_resManager.GetString("Error_007");
			
                if (strError.Length > 0)
                {
                    errstring   += strError;
                }
            }

            // A set call succeeds only when none of the branches above wrote a message.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
		
            return 0;
        }
        //------------------------------------------
        public int XYGantryDestressingMappingGet(string PositionerName, int LineNumber, out double[] Value, int nbItems, out string errstring)
        {
            // Reads one line of a gantry destressing mapping. The request and reply handling match
            // XYDualCorrectorMappingGet step for step, with only the command name differing.
            errstring             = string.Empty;
            Value                 = new double[nbItems];
            Int32 ret             = 0;
			
            // The MinValue preset marks every entry that no reply field overwrote, including all
            // entries when the call fails before parsing.
            for (Int32 count = 0; count < nbItems; count++)
            {
                Value[count] = double.MinValue;
            }
            // The early exit leaves Value at its preset and returns -1.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string DequBuf        = "XYGantryDestressingMappingGet";
		
            // PositionerName must not be null because it is trimmed; LineNumber uses the invariant
            // culture.
            string strType        = PositionerName.Trim() + "," + LineNumber.ToString(CultureInfo.InvariantCulture);
            DequBuf              += "(" + strType;
            string strTemp        = string.Empty;

            for (Int32 count = 0; count < nbItems; count++)
            {

                strTemp            = "double*";

                if ((count == 0) && (string.IsNullOrEmpty(strType)))
                {
                    DequBuf       += strTemp;
                }
                else
                {
                    DequBuf       += "," + strTemp;
                }
            }

            DequBuf              += ")";
			
            string strAnswer      = string.Empty;
		
            // strAnswer holds the raw reply, and ret is checked first to tell transport failures
            // from controller errors.
            ret                   = m_socket.DeviceQuery(DequBuf, out strAnswer);
            if (ret == 0)
            {
                if (strAnswer.Length > 0)
                {
                    strAnswer                     = strAnswer.Trim();
                    Int32 retValue                = 0;

                    string [ ] strSplit           = strAnswer.Split(',');
                    // With nbItems 3 the reply needs at least four fields: the status and three
                    // values.
                    if (strSplit.Length >= nbItems + 1)
                    {

                        if (Int32.TryParse(strSplit[0], out retValue))
                        {
                            // A nonzero controller status skips value parsing and becomes
                            // errstring as text.
                            if (retValue         != 0)
                            {
                                errstring         = retValue.ToString();
                            }
                            else
                            {
                                double[] value    = new double[nbItems];

                                for (Int32 count  = 0; count < nbItems; count++)
                                {

                                    // Values are parsed in order from field 1 onward with the
                                    // invariant culture; each success is copied into Value at the
                                    // same index.
                                    if (double.TryParse(strSplit[count + 1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value[count]))
                                    {
                                        Value[count]    = value[count];
                                    }
                                    else
                                    {
                                        // A bad field leaves its entry at MinValue. Parsing goes
                                        // on, so only the last failure's message survives.
                                        errstring       = DequBuf + "() has failed: An Error has occurred during " + strSplit[count + 1].Trim() + " converstion to double type";
                                    }
                                }

                            }
                        }
                        else
                        {
                            // A non-integer status field is reported with the full request text.
                            errstring           = DequBuf + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring               =  strAnswer;
                    }
                }
                else
                {
                    // An empty reply is turned into a message by LogResponseError.
                    LogResponseError("Error_005", out errstring, DequBuf, strAnswer);
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                // For a -1 transport result, the socket's last error, if any, is added after the
                // Error_007 text.
                string strError    = m_socket.GetLastError();
                errstring          = m_resManager.GetString("Error_007");
			
                if (strError.Length > 0)
                {
                    errstring     += strError;
                }
            }

            // A -1 return can still come with some Value entries filled, when only some fields
            // failed to parse.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
		
            return 0;
        }
        //------------------------------------------
        public int XYGantryDestressingMappingSet(string PositionerName, int LineNumber, double[] Value, int nbItems, out string errstring)
        {
            // Writes nbItems values into one line of a gantry destressing mapping. It mirrors
            // XYDualCorrectorMappingSet apart from the command name.
            errstring            = string.Empty;
            Int32 ret            = 0;
			
            // The socket check comes before Value is read, so a missing socket returns -1 even
            // when Value is null.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string DequBuf       = "XYGantryDestressingMappingSet";
		
            string strType       = PositionerName.Trim() + "," + LineNumber.ToString(CultureInfo.InvariantCulture);
            DequBuf             += "(" + strType;
            string strTemp       = string.Empty;

            for (Int32 count = 0; count < nbItems; count++)
            {
                // Each of the first nbItems entries of Value is read, so a shorter array throws.
                // Formatting uses m_strPrecision with the invariant culture.
                strTemp          = Value[count].ToString(m_strPrecision, CultureInfo.InvariantCulture);

                // The first branch is never taken because strType always contains a comma, so each
                // value is written as "," plus its text.
                if ((count == 0) && (string.IsNullOrEmpty(strType)))
                {
                    DequBuf     += strTemp;
                }
                else
                {
                    DequBuf     += "," + strTemp;
                }
            }

            DequBuf             += ")";
			
            string strAnswer     = string.Empty;
		
            // The request goes out as built, and the reply is checked only for a status.
            ret                  = m_socket.DeviceQuery(DequBuf, out strAnswer);
            if (ret == 0)
            {
                if (strAnswer.Length > 0)
                {
                    strAnswer        = strAnswer.Trim();
                    Int32 retValue   = 0;

                    string [] strSplit = strAnswer.Split(',');
                    // Fewer than two fields means the whole trimmed reply is used as the error
                    // text.
                    if (strSplit.Length >= 2)
                    {
                        if(Int32.TryParse(strSplit[0], out retValue))
                        {
                            if (retValue  != 0)
                            {
                                // A nonzero status is returned to the caller as decimal text in
                                // errstring.
                                errstring = retValue.ToString();
                            }
                        }
                        else
                        {
                            // A non-integer status field produces a message naming the request.
                            errstring     = DequBuf + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring         =  strAnswer;
                    }
                }
                else
                {
                    // An empty reply goes to LogResponseError.
                    LogResponseError("Error_005", out errstring, DequBuf, strAnswer);
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                string strError     = m_socket.GetLastError();
                // The socket's last error text is appended only when non-empty.
                errstring           = m_resManager.GetString("Error_007");
			
                if (strError.Length > 0)
                {
                    errstring      += strError;
                }
            }

            // A non-empty errstring from any branch maps to -1.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
		
            return 0;
        }
        //------------------------------------------
        public int XYMappingGet(string PositionerName, Int32 MappingNumber, int LineNumber, out double[] Value, int nbItems, out string errstring)
        {
            // Reads line LineNumber of mapping table MappingNumber for a positioner. It takes
            // three leading arguments instead of two, and otherwise parses exactly like the other
            // mapping reads.
            errstring             = string.Empty;
            Value                 = new double[nbItems];
            Int32 ret             = 0;
			
            // Entries start at MinValue so unparsed ones are recognisable after a failure.
            for (Int32 count = 0; count < nbItems; count++)
            {
                Value[count] = double.MinValue;
            }
            // With no socket the call returns -1 with the Error_001 text before any request is
            // built.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string DequBuf        = "XYMappingGet";
		
            string strType        = PositionerName.Trim() + "," + MappingNumber.ToString(CultureInfo.InvariantCulture) + "," + LineNumber.ToString(CultureInfo.InvariantCulture);
            DequBuf              += "(" + strType;
            string strTemp        = string.Empty;

            for (Int32 count = 0; count < nbItems; count++)
            {

                strTemp           = "double*";

                // strType holds two commas here, so it is never empty and each placeholder gets a
                // leading comma.
                if ((count == 0) && (string.IsNullOrEmpty(strType)))
                {
                    DequBuf      += strTemp;
                }
                else
                {
                    DequBuf      += "," + strTemp;
                }
            }

            DequBuf              += ")";
			
            string strAnswer      = string.Empty;
		
            // ret is the transport result; the controller's own status is field 0 of strAnswer.
            ret                   = m_socket.DeviceQuery(DequBuf, out strAnswer);
            if (ret == 0)
            {
                if (strAnswer.Length > 0)
                {
                    strAnswer                  = strAnswer.Trim();
                    Int32 retValue             = 0;

                    string [ ] strSplit        = strAnswer.Split(',');
                    // Field counting is the same as in the other mapping reads: nbItems 2 needs
                    // three fields, and extra fields are ignored.
                    if (strSplit.Length >= nbItems + 1)
                    {

                        if (Int32.TryParse(strSplit[0], out retValue))
                        {
                            // A nonzero status is reported as text and leaves Value at its preset.
                            if (retValue       != 0)
                            {
                                errstring      = retValue.ToString();
                            }
                            else
                            {
                                double[] value = new double[nbItems];
						
                                for (Int32 count = 0; count < nbItems; count++)
                                {

                                    // Field count+1 maps to Value[count]. Tracing "0, 4.25 ,7"
                                    // gives Value = {4.25, 7}, because each field is trimmed
                                    // before parsing.
                                    if (double.TryParse(strSplit[count + 1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value[count]))
                                    {
                                        Value[count]    = value[count];
                                    }
                                    else
                                    {
                                        // A failed field keeps MinValue, and the loop carries on
                                        // with the next field.
                                        errstring       = DequBuf + "() has failed: An Error has occurred during " + strSplit[count + 1].Trim() + " converstion to double type";
                                    }
                                }
						
                            }
                        }
                        else
                        {
                            // The message includes the request so the caller sees which command
                            // returned an unreadable status.
                            errstring           = DequBuf + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A short reply becomes the error text as it arrived, after trimming.
                        errstring               =  strAnswer;
                    }
                }
                else
                {
                    // LogResponseError supplies the message for an empty reply.
                    LogResponseError("Error_005", out errstring, DequBuf, strAnswer);
                }
            }
            else if (ret == -2)
            {
                // Transport result -2 reuses the missing-socket message.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                string strError    = m_socket.GetLastError();
                // The message is Error_007 followed by the socket's last error when that error
                // text is non-empty.
                errstring          = m_resManager.GetString("Error_007");

                if (strError.Length > 0)
                {
                    errstring     += strError;
                }
            }

            // Partial results may sit in Value even when this returns -1.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
		
            return 0;
        }
        //------------------------------------------
        public int XYMappingSet(string PositionerName, Int32 MappingNumber, int LineNumber, double[] Value, int nbItems, out string errstring)
        {
            // Writes nbItems values into line LineNumber of mapping table MappingNumber and reads
            // back only a status.
            errstring             = string.Empty;
            Int32 ret             = 0;
			
            // The socket check happens before any argument is touched.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string DequBuf        = "XYMappingSet";
		
            // The three leading arguments are the trimmed name and the two numbers in invariant
            // form, e.g. "XY,1,3".
            string strType        = PositionerName.Trim() + "," + MappingNumber.ToString(CultureInfo.InvariantCulture) + "," + LineNumber.ToString(CultureInfo.InvariantCulture);
            DequBuf              += "(" + strType;
            string strTemp        = string.Empty;

            for (Int32 count = 0; count < nbItems; count++)
            {
                // Reading Value[count] requires Value to hold at least nbItems entries. Each value
                // uses the shared precision format so every set call writes numbers the same way.
                strTemp           = Value[count].ToString(m_strPrecision, CultureInfo.InvariantCulture);

                // strType is never empty here, so each value follows a comma.
                if ((count == 0) && (string.IsNullOrEmpty(strType)))
                {
                    DequBuf      += strTemp;
                }
                else
                {
                    DequBuf      += "," + strTemp;
                }
            }

            DequBuf              += ")";
			
            string strAnswer      = string.Empty;
		
            // Only the status of the reply is used after this call.
            ret                   = m_socket.DeviceQuery(DequBuf, out strAnswer);
            if (ret == 0)
            {
                if (strAnswer.Length > 0)
                {
                    strAnswer            = strAnswer.Trim();
                    Int32 retValue       = 0;

                    string [ ] strSplit  = strAnswer.Split(',');
                    // A one-field reply is treated as a failure, and its text is returned in
                    // errstring.
                    if (strSplit.Length >= 2)
                    {
                        if(Int32.TryParse(strSplit[0], out retValue))
                        {
                            // A nonzero status becomes errstring as text.
                            if (retValue != 0)
                            {
                                errstring = retValue.ToString();
                            }
                        }
                        else
                        {
                            // An unreadable status is reported together with the request string.
                            errstring = DequBuf + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring     =  strAnswer;
                    }
                }
                else
                {
                    // Empty reply handling is left to LogResponseError.
                    LogResponseError("Error_005", out errstring, DequBuf, strAnswer);
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                string strError     = m_socket.GetLastError();
                // Error_007 is the base message, with the socket's last error appended when
                // present.
                errstring           = m_resManager.GetString("Error_007");

                if (strError.Length > 0)
                {
                    errstring      += strError;
                }
            }

            // The call returns 0 only when every check above passed without writing a message.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
		
            return 0;
        }
        //------------------------------------------
        public int XYScanNextGet(string GroupName, out double MinStartVelocity, out double MaxStartVelocity, out double StartCheckingTime, out double MinPositionForLaserEnable, out double MaxPositionForLaserEnable, out double MinPositionForNotchStart, out double MaxPositionForNotchEnd, out string errstring)
        {
            // Reads seven scan settings for a group in one query. The reply is a status followed
            // by seven values, assigned to the out parameters in the order they are declared.
            errstring                   = string.Empty;
            // All seven outputs start at double.MinValue so any that are not parsed are
            // recognisable.
            MinStartVelocity            = double.MinValue;
            MaxStartVelocity            = double.MinValue;
            StartCheckingTime           = double.MinValue;
            MinPositionForLaserEnable   = double.MinValue;
            MaxPositionForLaserEnable   = double.MinValue;
            MinPositionForNotchStart    = double.MinValue;
            MaxPositionForNotchEnd      = double.MinValue;
            Int32 ret                   = 0;
			
            // The early return happens after the presets, so every out parameter is already
            // assigned.
            if (m_socket == null)
            {
                errstring               = m_resManager.GetString("Error_001");
                return -1;
            }

            string DequBuf              = "XYScanNextGet";
		
            // The placeholder count is fixed at seven regardless of input, giving
            // "XYScanNextGet(Group,double*,double*,double*,double*,double*,double*,double*)" for
            // group "Group". GroupName must not be null.
            string strType              = GroupName.Trim() + ",double*,double*,double*,double*,double*,double*,double*";
            DequBuf                    += "(" + strType;

            DequBuf                    += ")";
			
            string strAnswer            = string.Empty;
		
            // Transport failures are handled by the ret branches at the end; only ret 0 leads to
            // parsing.
            ret                         = m_socket.DeviceQuery(DequBuf, out strAnswer);
            if (ret == 0)
            {
                if (strAnswer.Length > 0)
                {
                    strAnswer           = strAnswer.Trim();
                    Int32 retValue      = 0;

                    string [] strSplit  = strAnswer.Split(',');
                    // Eight fields are needed: the status plus seven values. Extra fields are
                    // ignored.
                    if (strSplit.Length >= 8)
                    {
                        if (Int32.TryParse(strSplit[0], out retValue))
                        {
                            // A nonzero status leaves all seven outputs at MinValue.
                            if (retValue != 0)
                            {
                                errstring   = retValue.ToString();
                            }
                            else
                            {
                                // One scratch variable is reused for all seven fields. That is
                                // sound only because each out parameter is assigned in its success
                                // branch; a failed TryParse leaves that output at MinValue.
                                double value;
						
                                // Field 1 goes to MinStartVelocity; the reply fields follow the
                                // parameter order exactly.
                                if (double.TryParse(strSplit[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    MinStartVelocity            = value;
                                }
                                else
                                {
                                    // Each failure overwrites errstring and parsing continues, so
                                    // only the last bad field is named.
                                    errstring                   = DequBuf + "() has failed: An Error has occurred during " + strSplit[1].Trim() + " converstion to double type";
                                }

                                // Field 2 is MaxStartVelocity.
                                if (double.TryParse(strSplit[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    MaxStartVelocity            = value;
                                }
                                else
                                {
                                    errstring                   = DequBuf + "() has failed: An Error has occurred during " + strSplit[2].Trim() + " converstion to double type";
                                }

                                // Field 3 is StartCheckingTime.
                                if (double.TryParse(strSplit[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    StartCheckingTime           = value;
                                }
                                else
                                {
                                    errstring                   = DequBuf + "() has failed: An Error has occurred during " + strSplit[3].Trim() + " converstion to double type";
                                }

                                // Fields 4 and 5 fill the laser-enable position pair, minimum
                                // first.
                                if (double.TryParse(strSplit[4].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    MinPositionForLaserEnable   = value;
                                }
                                else
                                {
                                    errstring                   = DequBuf + "() has failed: An Error has occurred during " + strSplit[4].Trim() + " converstion to double type";
                                }

                                if (double.TryParse(strSplit[5].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    MaxPositionForLaserEnable   = value;
                                }
                                else
                                {
                                    errstring                   = DequBuf + "() has failed: An Error has occurred during " + strSplit[5].Trim() + " converstion to double type";
                                }

                                // Fields 6 and 7 fill the notch start and notch end positions.
                                if (double.TryParse(strSplit[6].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    MinPositionForNotchStart    = value;
                                }
                                else
                                {
                                    errstring                   = DequBuf + "() has failed: An Error has occurred during " + strSplit[6].Trim() + " converstion to double type";
                                }

                                if (double.TryParse(strSplit[7].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    MaxPositionForNotchEnd      = value;
                                }
                                else
                                {
                                    errstring                   = DequBuf + "() has failed: An Error has occurred during " + strSplit[7].Trim() + " converstion to double type";
                                }
						
						
                            }
                        }
                        else
                        {
                            // An unreadable status leaves all seven outputs at MinValue and names
                            // the request in the message.
                            errstring                           = DequBuf + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with fewer than eight fields is returned as the error text.
                        errstring                               =  strAnswer;
                    }
                }
                else
                {
                    // An empty reply is passed to LogResponseError.
                    LogResponseError("Error_005", out errstring, DequBuf, strAnswer);
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                string strError    = m_socket.GetLastError();
                // For transport result -1, the socket's last error text follows Error_007 when
                // there is one.
                errstring          = m_resManager.GetString("Error_007");

                if (strError.Length > 0)
                {
                    errstring     += strError;
                }
            }

            // A -1 return may still come with some outputs filled when only later fields failed.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
		
            return 0;
        }
        //------------------------------------------
        public int XYScanNextSet(string GroupName, double  MinStartVelocity, double  MaxStartVelocity, double  StartCheckingTime, double  MinPositionForLaserEnable, double  MaxPositionForLaserEnable, double  MinPositionForNotchStart, double  MaxPositionForNotchEnd, out string errstring)
        {
            // Sends seven scan settings for a group and reads back only a status.
            errstring               = string.Empty;
            Int32 ret               = 0;
			
            // Nothing is formatted when the socket is missing.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string DequBuf          = "XYScanNextSet";
		
            // The seven values follow GroupName in parameter order, each formatted with
            // m_strPrecision and the invariant culture so dots, not commas, mark decimals.
            string strType          = GroupName.Trim() + "," + MinStartVelocity.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + MaxStartVelocity.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + StartCheckingTime.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + MinPositionForLaserEnable.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + MaxPositionForLaserEnable.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + MinPositionForNotchStart.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + MaxPositionForNotchEnd.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            DequBuf                += "(" + strType;

            DequBuf                += ")";
			
            string strAnswer       = string.Empty;
		
            // The reply's status is the only result of interest.
            ret                    = m_socket.DeviceQuery(DequBuf, out strAnswer);
            if (ret == 0)
            {
                if (strAnswer.Length > 0)
                {
                    strAnswer             = strAnswer.Trim();
                    Int32 retValue        = 0;
                    string [] strSplit    = strAnswer.Split(',');
                    // At least two fields are required; a single-field reply becomes errstring.
                    if (strSplit.Length >= 2)
                    {
                        if(Int32.TryParse(strSplit[0], out retValue))
                        {
                            if (retValue  != 0)
                            {
                                // A nonzero status is returned as text, making the call return -1.
                                errstring = retValue.ToString();
                            }
                        }
                        else
                        {
                            // An unreadable status is reported together with the full request.
                            errstring     = DequBuf + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring     =  strAnswer;
                    }
                }
                else
                {
                    // LogResponseError produces the message for an empty reply.
                    LogResponseError("Error_005", out errstring, DequBuf, strAnswer);
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                string strError    = m_socket.GetLastError();
                // The socket's last error is appended after Error_007 when non-empty.
                errstring          = m_resManager.GetString("Error_007");

                if (strError.Length > 0)
                {
                    errstring     += strError;
                }
            }

            // 0 is returned only when no branch wrote to errstring.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
		
            return 0;
        }
        //------------------------------------------
        public int XYScanMoveAbsolute(string GroupName, double TargetPositionX, double TargetPositionY, double StartPosition, out Int32 ScanErrorCode, out double MinimumRecordedVelocity, out double MaximumRecordedVelocity, out double AverageScanVelocity, out string errstring)
        {
            // Starts an XY scan move to an absolute target from a start position. It returns a
            // scan error code and three recorded velocities taken from reply fields 1 to 4.
            errstring                       = string.Empty;
            // ScanErrorCode starts at int.MinValue and the velocities at double.MinValue, so
            // unparsed outputs can be recognised.
            ScanErrorCode                   = int.MinValue;
            MinimumRecordedVelocity         = double.MinValue;
            MaximumRecordedVelocity         = double.MinValue;
            AverageScanVelocity             = double.MinValue;
            Int32 ret                       = 0;
			
            // The early return keeps all outputs at their presets.
            if (m_socket == null)
            {
                errstring                   = m_resManager.GetString("Error_001");
                return -1;
            }

            string DequBuf                  = "XYScanMoveAbsolute";
		
            // Three doubles in precision format are followed by one int and three double
            // placeholders. Group "XY" gives
            // "XYScanMoveAbsolute(XY,x,y,s,int*,double*,double*,double*)", where x, y and s are
            // the formatted inputs.
            string strType                  = GroupName.Trim() + "," + TargetPositionX.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + TargetPositionY.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + StartPosition.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",int*,double*,double*,double*";
            DequBuf                        += "(" + strType;

            DequBuf                        += ")";
			
            string strAnswer                = string.Empty;
		
            // Transport outcome in ret, controller reply in strAnswer.
            ret                             = m_socket.DeviceQuery(DequBuf, out strAnswer);
            if (ret == 0)
            {
                if (strAnswer.Length > 0)
                {
                    strAnswer               = strAnswer.Trim();
                    Int32 retValue          = 0;

                    string [] strSplit      = strAnswer.Split(',');
                    // Five fields are needed: the status, the scan error code and three
                    // velocities.
                    if (strSplit.Length >= 5)
                    {
                        if (Int32.TryParse(strSplit[0], out retValue))
                        {
                            // Field 0 is the command status and field 1 is the separate scan error
                            // code. A zero status with a nonzero scan code still returns 0, so
                            // callers must check ScanErrorCode themselves.
                            if (retValue != 0)
                            {
                                errstring   = retValue.ToString();
                            }
                            else
                            {
                                Int32  value;
						
                                // The scan code is parsed with NumberStyles.Any and the invariant
                                // culture, so "3" and "3.0" both give 3 while "3.5" fails and
                                // leaves int.MinValue.
                                if ( Int32.TryParse(strSplit[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    ScanErrorCode           = value;
                                }
                                else
                                {
                                    errstring               = DequBuf + "() has failed: An Error has occurred during " + strSplit[1].Trim() + " converstion to Int32 type";
                                }

                                // dValue is reused for the three velocities, and each output is
                                // assigned only when its own parse succeeds.
                                double dValue;

                                // Field 2 is the minimum recorded velocity.
                                if (double.TryParse(strSplit[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    MinimumRecordedVelocity = dValue;
                                }
                                else
                                {
                                    errstring               = DequBuf + "() has failed: An Error has occurred during " + strSplit[2].Trim() + " converstion to double type";
                                }

                                // Field 3 is the maximum recorded velocity.
                                if (double.TryParse(strSplit[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    MaximumRecordedVelocity = dValue;
                                }
                                else
                                {
                                    errstring              = DequBuf + "() has failed: An Error has occurred during " + strSplit[3].Trim() + " converstion to double type";
                                }

                                // Field 4 is the average scan velocity; a failure here overwrites
                                // any earlier parse message.
                                if (double.TryParse(strSplit[4].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    AverageScanVelocity     = dValue;
                                }
                                else
                                {
                                    errstring               = DequBuf + "() has failed: An Error has occurred during " + strSplit[4].Trim() + " converstion to double type";
                                }

                            }
						
                        }
                        else
                        {
                            // An unreadable status leaves every output at its preset.
                            errstring                       = DequBuf + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with fewer than five fields is returned whole as the error text.
                        errstring                           =  strAnswer;
                    }
                }
                else
                {
                    // An empty reply is passed to LogResponseError.
                    LogResponseError("Error_005", out errstring, DequBuf, strAnswer);
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                string strError    = m_socket.GetLastError();
                // Error_007 is extended with the socket's last error when present.
                errstring          = m_resManager.GetString("Error_007");

                if (strError.Length > 0)
                {
                    errstring     += strError;
                }
            }

            // Any message set above turns the result into -1, even when some outputs were parsed.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
		
            return 0;
        }
        //------------------------------------------
        public int XYScanMoveRelative(string GroupName, double TargetDisplacementX, double TargetDisplacementY, double StartDisplacement, out Int32 ScanErrorCode, out double MinimumRecordedVelocity, out double MaximumRecordedVelocity, out double AverageScanVelocity, out string errstring)
        {
            // Starts an XY scan move by displacements from the current position. It builds and
            // parses exactly like XYScanMoveAbsolute, with relative inputs in place of absolute
            // ones.
            errstring                       = string.Empty;
            // Presets let the caller spot outputs the reply did not fill.
            ScanErrorCode                   = int.MinValue;
            MinimumRecordedVelocity         = double.MinValue;
            MaximumRecordedVelocity         = double.MinValue;
            AverageScanVelocity             = double.MinValue;
            Int32 ret                       = 0;
			
            // A missing socket returns -1 before any formatting.
            if (m_socket == null)
            {
                errstring      = m_resManager.GetString("Error_001");
                return -1;
            }

            string DequBuf                  = "XYScanMoveRelative";
		
            // The displacements use the shared precision format, followed by the same four output
            // placeholders as the absolute move.
            string strType                  = GroupName.Trim() + "," + TargetDisplacementX.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + TargetDisplacementY.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + StartDisplacement.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",int*,double*,double*,double*";
            DequBuf                         += "(" + strType;

            DequBuf                         += ")";
			
            string strAnswer                = string.Empty;
		
            // The reply is parsed only when ret is 0.
            ret                             = m_socket.DeviceQuery(DequBuf, out strAnswer);
            if (ret == 0)
            {
                if (strAnswer.Length > 0)
                {
                    strAnswer               = strAnswer.Trim();
                    Int32 retValue          = 0;

                    string [] strSplit      = strAnswer.Split(',');
                    // The status, the scan code and three velocities make five required fields.
                    if (strSplit.Length >= 5)
                    {
                        if (Int32.TryParse(strSplit[0], out retValue))
                        {
                            // A nonzero status skips all output parsing.
                            if (retValue != 0)
                            {
                                errstring    = retValue.ToString();
                            }
                            else
                            {
                                Int32  value;

                                // The scan code field accepts integer text, and decimal text only
                                // with zero fractional digits.
                                if (Int32.TryParse(strSplit[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    ScanErrorCode           = value;
                                }
                                else
                                {
                                    // A bad scan code leaves int.MinValue and the velocity fields
                                    // are still parsed.
                                    errstring               = DequBuf + "() has failed: An Error has occurred during " + strSplit[1].Trim() + " converstion to Int32 type";
                                }

                                // A single scratch double serves fields 2, 3 and 4 in turn.
                                double dValue;
						
                                // Field 2 goes to MinimumRecordedVelocity.
                                if (double.TryParse(strSplit[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    MinimumRecordedVelocity = dValue;
                                }
                                else
                                {
                                    errstring               = DequBuf + "() has failed: An Error has occurred during " + strSplit[2].Trim() + " converstion to double type";
                                }

                                // Field 3 goes to MaximumRecordedVelocity.
                                if (double.TryParse(strSplit[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    MaximumRecordedVelocity = dValue;
                                }
                                else
                                {
                                    errstring               = DequBuf + "() has failed: An Error has occurred during " + strSplit[3].Trim() + " converstion to double type";
                                }

                                // Field 4 goes to AverageScanVelocity.
                                if (double.TryParse(strSplit[4].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    AverageScanVelocity     = dValue;
                                }
                                else
                                {
                                    errstring               = DequBuf + "() has failed: An Error has occurred during " + strSplit[4].Trim() + " converstion to double type";
                                }

                            }
						
                        }
                        else
                        {
                            // An unreadable status is reported with the request text.
                            errstring                       = DequBuf + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A short reply becomes the error text.
                        errstring                           =  strAnswer;
                    }
                }
                else
                {
                    // An empty reply is handled by LogResponseError.
                    LogResponseError("Error_005", out errstring, DequBuf, strAnswer);
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                string strError   = m_socket.GetLastError();
                // Error_007 is followed by the socket's last error when non-empty.
                errstring         = m_resManager.GetString("Error_007");

                if (strError.Length > 0)
                {
                    errstring    += strError;
                }
            }

            // errstring alone decides between -1 and 0.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
		
            return 0;
        }
        //------------------------------------------
        public int XYScanExecutePVT(string GroupName, string FileName, Int32 ExecutionNumber, out Int32 ScanErrorCode, out double MinimumRecordedVelocity, out double MaximumRecordedVelocity, out double AverageScanVelocity, out string errstring)
        {
            // Runs a PVT file scan for a group and returns the same four results as the scan
            // moves: a scan error code and three recorded velocities.
            errstring                       = string.Empty;
            // The outputs are preset the same way as in the scan moves.
            ScanErrorCode                   = int.MinValue;
            MinimumRecordedVelocity         = double.MinValue;
            MaximumRecordedVelocity         = double.MinValue;
            AverageScanVelocity             = double.MinValue;
            Int32 ret                       = 0;
			
            // With no socket the presets are returned unchanged with -1.
            if (m_socket == null)
            {
                errstring                   = m_resManager.GetString("Error_001");
                return -1;
            }

            string DequBuf                  = "XYScanExecutePVT";
		
            // FileName is trimmed like GroupName, and both must not be null. ExecutionNumber is
            // written in invariant form, so group "XY", file "a.pvt" and count 2 give
            // "XYScanExecutePVT(XY,a.pvt,2,int*,double*,double*,double*)".
            string strType                  = GroupName.Trim() + "," + FileName.Trim() + "," + ExecutionNumber.ToString(CultureInfo.InvariantCulture) + ",int*,double*,double*,double*";
            DequBuf                        += "(" + strType;

            DequBuf                        += ")";
			
            string strAnswer                = string.Empty;
		
            // ret carries the transport result; the reply is parsed only on 0.
            ret                             = m_socket.DeviceQuery(DequBuf, out strAnswer);
            if (ret == 0)
            {
                if (strAnswer.Length > 0)
                {
                    strAnswer               = strAnswer.Trim();
                    Int32 retValue          = 0;

                    string [] strSplit      = strAnswer.Split(',');
                    // Five fields are required; extra fields are ignored.
                    if (strSplit.Length >= 5)
                    {
                        if (Int32.TryParse(strSplit[0], out retValue))
                        {
                            // A nonzero status is reported as text and no output is parsed.
                            if (retValue != 0)
                            {
                                errstring   = retValue.ToString();
                            }
                            else
                            {
                                Int32  value;

                                // Field 1 is the scan error code, parsed with the invariant
                                // culture. It stays int.MinValue when unreadable and does not
                                // affect the return value when readable.
                                if (Int32.TryParse(strSplit[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                                {
                                    ScanErrorCode           = value;
                                }
                                else
                                {
                                    errstring               = DequBuf + "() has failed: An Error has occurred during " + strSplit[1].Trim() + " converstion to Int32 type";
                                }

                                // dValue is shared by the three velocity fields, and each output
                                // is set only on its own success.
                                double dValue;

                                // Field 2 is the minimum recorded velocity.
                                if (double.TryParse(strSplit[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    MinimumRecordedVelocity = dValue;
                                }
                                else
                                {
                                    errstring               = DequBuf + "() has failed: An Error has occurred during " + strSplit[2].Trim() + " converstion to double type";
                                }

                                // Field 3 is the maximum recorded velocity.
                                if (double.TryParse(strSplit[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    MaximumRecordedVelocity = dValue;
                                }
                                else
                                {
                                    errstring               = DequBuf + "() has failed: An Error has occurred during " + strSplit[3].Trim() + " converstion to double type";
                                }

                                // Field 4 is the average scan velocity.
                                if (double.TryParse(strSplit[4].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dValue))
                                {
                                    AverageScanVelocity     = dValue;
                                }
                                else
                                {
                                    errstring               = DequBuf + "() has failed: An Error has occurred during " + strSplit[4].Trim() + " converstion to double type";
                                }

                            }
						
                        }
                        else
                        {
                            // An unreadable status leaves every output at its preset.
                            errstring                       = DequBuf + "() has failed: An Error has occurred during " + strSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with fewer than five fields becomes errstring as is.
                        errstring                           =  strAnswer;
                    }
                }
                else
                {
                    // LogResponseError supplies the message for an empty reply.
                    LogResponseError("Error_005", out errstring, DequBuf, strAnswer);
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                string strError    = m_socket.GetLastError();
                // The socket's last error is appended after Error_007 when present.
                errstring          = m_resManager.GetString("Error_007");

                if (strError.Length > 0)
                {
                    errstring     += strError;
                }
            }
            // Any message collected above makes the call return -1.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
		
            return 0;
        }
    }
}
//-------------
// End of File
//-------------
