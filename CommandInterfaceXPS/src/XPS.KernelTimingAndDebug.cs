/*
 * Wraps a set of controller commands, each sent as text through the shared m_socket object and
 * answered with a comma-separated reply. Every method takes the same path: set errstring to empty
 * and each out value to a MinValue sentinel, return -1 at once if m_socket is null, build a
 * command of the form Name(type*,type*,...), call DeviceQuery, then split the reply. Field 0 of
 * the reply is read as the controller's error code, and the later fields are read in order as the
 * requested values. Each method returns -1 when errstring ends non-empty and 0 otherwise, and
 * shares only m_socket and m_resManager with the others.
 */
using System;

namespace CommandInterfaceXPS {
    public partial class XPS {

        /// <summary>
        /// Reads eleven double timings in one query. outputParams holds eleven double* markers, and
        /// the reply must carry one field more than that for the leading error code. When the error
        /// code is zero but some fields fail to parse, the fields that did parse are still stored
        /// before -1 is returned, so a caller can get real values mixed with double.MinValue
        /// sentinels.
        /// </summary>
        public int DebugCorrectorTimeUsageGet( out double ISRCorrectorStartTime, out double PreviousISRCorrectorPeriod, out double ISRInitParam0Duration, out double ISRInitParam1Duration, out double ISRTimerDuration, out double ISRGPIODuration, out double ISRGroupsDuration, out double ISREventDuration, out double ISRGeneralInhibDuration, out double ISRGatheringDuration, out double ISRInitParam2Duration, out string errstring )
        {
            // errstring must start empty because the single test at the end of the method picks
            // the return code from it alone, and every branch below only ever assigns it.
            errstring = string.Empty;
            // double.MinValue marks an output that no reply field has filled. Paths that end
            // before the value blocks, such as a null socket, a non-zero error code or a short
            // reply, leave these sentinels in place.
            ISRCorrectorStartTime = double.MinValue;
            PreviousISRCorrectorPeriod = double.MinValue;
            ISRInitParam0Duration = double.MinValue;
            ISRInitParam1Duration = double.MinValue;
            ISRTimerDuration = double.MinValue;
            ISRGPIODuration = double.MinValue;
            ISRGroupsDuration = double.MinValue;
            ISREventDuration = double.MinValue;
            ISRGeneralInhibDuration = double.MinValue;
            ISRGatheringDuration = double.MinValue;
            ISRInitParam2Duration = double.MinValue;

            // Checked before any command text is built. Error_001 comes from m_resManager, and the
            // same text is used later when DeviceQuery returns -2, so a caller cannot tell those
            // two cases apart by message.
            if (m_socket == null)
            {
                errstring= m_resManager.GetString("Error_001");
                return -1;
            }

            // The method name is sent verbatim as the command name, so it must match the name the
            // controller expects.
            string inputParams = "DebugCorrectorTimeUsageGet";
            // The order of these markers is the order in which value fields are read back: marker
            // n corresponds to substrings[n]. Adding or removing one means changing the length
            // check and the parse blocks to match.
            string outputParams = "double*,double*,double*,double*,double*,double*,double*,double*,double*,double*,double*";

            // Produces DebugCorrectorTimeUsageGet(double*,...,double*). szTemp is also reused as
            // the prefix of every parse error message below, so those messages name the full
            // command that was sent.
            string szTemp   = inputParams+"("+outputParams;
                   szTemp  += ")";

            string szRespond = string.Empty;
            // DeviceQuery sends szTemp and writes the reply into szRespond. Its return code picks
            // the branch: 0 goes on to parse the reply, -2 maps to the Error_001 text, and -1 maps
            // to Error_007 plus the socket's own last error.
            int retourCode = m_socket.DeviceQuery( szTemp, out szRespond );
            if( retourCode == 0 )
            {
                // A zero-length reply is not parsed at all and is handed to LogResponseError in
                // the matching else branch.
                if( szRespond.Length > 0 )
                {
                    // Trimming the whole reply strips a trailing line end or spaces, which would
                    // otherwise stick to the last field. Spaces after interior commas are handled
                    // by the Trim on each field.
                    szRespond = szRespond.Trim();

                    // Parse argument list
                    int  errnumber = 0;
                                
                    // The split is on ',' alone, with no quoting, so each field is taken purely by
                    // position. A comma inside a value would shift every later field by one.
                    string [] substrings = szRespond.Split(new Char [] {','});

                    // Twelve fields means the error code plus eleven values; fields past index 11
                    // are ignored. A reply such as a bare -3 splits into one field, fails this
                    // test and is passed back whole as errstring, giving -1.
                    if( substrings.Length >= 12 )
                    {
                        // Field 0 is the controller's status. If it is not an integer, nothing
                        // else is read and the message at the else branch quotes that raw field.
                        if( int.TryParse(substrings[0], out errnumber) )
                        {
                            // A non-zero status skips all value parsing, so every out value keeps
                            // its sentinel.
                            if( errnumber != 0 )
                            {
                                // The status number itself becomes the error text. For example, a
                                // reply of -17 followed by eleven fields gives errstring "-17" and
                                // a return of -1.
                                errstring = errnumber.ToString();
                            }
                            else
                            {
                                // One scratch variable is reused for every field; TryParse
                                // overwrites it on each call, including on failure, so it is
                                // copied to an out value only when parsing succeeds.
                                double paramValue;
                                // NumberStyles.Any with the invariant format reads '.' as the
                                // decimal point and accepts an exponent, so "1.25e-3" gives
                                // 0.00125 whatever the machine locale is. A commas-as-decimal
                                // locale would otherwise read "0.5" wrongly.
                                if( double.TryParse(substrings[1].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    ISRCorrectorStartTime = paramValue;
                                }
                                else
                                {
                                    // Parsing does not stop on a bad field. Each later failure
                                    // overwrites errstring, so only the last bad field is named,
                                    // while earlier and later good fields are still stored.
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[1].Trim() + " converstion to double type";
                                }

                                // Field 2 goes to PreviousISRCorrectorPeriod. These blocks are
                                // positional, so their order must follow the marker order in
                                // outputParams.
                                if( double.TryParse(substrings[2].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    PreviousISRCorrectorPeriod = paramValue;
                                }
                                else
                                {
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[2].Trim() + " converstion to double type";
                                }

                                if( double.TryParse(substrings[3].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    ISRInitParam0Duration = paramValue;
                                }
                                else
                                {
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[3].Trim() + " converstion to double type";
                                }

                                if( double.TryParse(substrings[4].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    ISRInitParam1Duration = paramValue;
                                }
                                else
                                {
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[4].Trim() + " converstion to double type";
                                }

                                // Fields 3 and 4 have filled the two init-param durations; field 5
                                // is ISRTimerDuration.
                                if( double.TryParse(substrings[5].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    ISRTimerDuration = paramValue;
                                }
                                else
                                {
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[5].Trim() + " converstion to double type";
                                }

                                if( double.TryParse(substrings[6].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    ISRGPIODuration = paramValue;
                                }
                                else
                                {
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[6].Trim() + " converstion to double type";
                                }

                                if( double.TryParse(substrings[7].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    ISRGroupsDuration = paramValue;
                                }
                                else
                                {
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[7].Trim() + " converstion to double type";
                                }

                                // Field 8 is ISREventDuration, and fields 9 to 11 follow in the
                                // same pattern.
                                if( double.TryParse(substrings[8].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    ISREventDuration = paramValue;
                                }
                                else
                                {
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[8].Trim() + " converstion to double type";
                                }

                                if( double.TryParse(substrings[9].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    ISRGeneralInhibDuration = paramValue;
                                }
                                else
                                {
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[9].Trim() + " converstion to double type";
                                }

                                if( double.TryParse(substrings[10].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    ISRGatheringDuration = paramValue;
                                }
                                else
                                {
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[10].Trim() + " converstion to double type";
                                }

                                // Field 11 is the last index that the check for twelve fields
                                // guarantees exists. Reading a twelfth value would need that check
                                // raised to thirteen first, or this indexing would throw.
                                if( double.TryParse(substrings[11].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    ISRInitParam2Duration = paramValue;
                                }
                                else
                                {
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[11].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // The quoted field is not trimmed here, unlike the value messages, so
                            // the message shows field 0 exactly as it was split.
                            errstring = szTemp + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // The trimmed reply is passed up unchanged as the error text, because a
                        // reply too short for the value list is taken to be a message from the
                        // controller.
                        errstring = szRespond;
                    }
                }
                else
                {
                    // LogResponseError gets the resource key, the command and the empty reply, and
                    // sets errstring through its out parameter. The final test then decides the
                    // return code from whatever it leaves there.
                    LogResponseError( "Error_005", out errstring, szTemp, szRespond );
                }
            }
            else if( retourCode == -2 )
            {
                // Same text as the null-socket case at the top of the method.
                errstring = m_resManager.GetString("Error_001");
            }
            else if( retourCode == -1 )
            {
                // The socket's last error is read before the message is built and appended only if
                // non-empty, so errstring is either the Error_007 text alone or that text followed
                // directly by the socket's error, with no separator.
                string sockError = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");

                if( sockError.Length > 0 )
                {
                    errstring += sockError;
                }
            }

            // This is the single exit test. A controller error code, a short reply, any one bad
            // field or a transport failure each leave errstring non-empty and give -1.
            if( !string.IsNullOrEmpty(errstring) )
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Reads three double values in one query, so the reply needs four fields. Parsing,
        /// sentinels and error handling follow the same pattern as DebugCorrectorTimeUsageGet,
        /// which shares the output name ISRGroupsDuration but is a separate command.
        /// </summary>
        public int DebugProfilerTimeUsageGet( out double ISRCorrectProfilDelta, out double ISRGroupsDuration, out double ISRInitParamDuration, out string errstring )
        {
            errstring = string.Empty;
            // Each output starts at double.MinValue so that a value the reply never supplied can
            // be told apart from one that parsed.
            ISRCorrectProfilDelta = double.MinValue;
            ISRGroupsDuration = double.MinValue;
            ISRInitParamDuration = double.MinValue;

            // Returns before sending anything, leaving all three outputs at their sentinels.
            if (m_socket == null)
            {
                errstring= m_resManager.GetString("Error_001");
                return -1;
            }

            string inputParams = "DebugProfilerTimeUsageGet";
            string outputParams = "double*,double*,double*";

            // The command becomes DebugProfilerTimeUsageGet(double*,double*,double*).
            string szTemp   = inputParams+"("+outputParams;
                   szTemp  += ")";

            string szRespond = string.Empty;
            // Return code 0 leads to parsing; -2 and -1 are mapped to resource messages below.
            int retourCode = m_socket.DeviceQuery( szTemp, out szRespond );
            if( retourCode == 0 )
            {
                if( szRespond.Length > 0 )
                {
                    szRespond = szRespond.Trim();

                    // Parse argument list
                    int  errnumber = 0;
                                
                    // Fields are separated by commas only; each value field is trimmed again
                    // before parsing.
                    string [] substrings = szRespond.Split(new Char [] {','});

                    // Four fields are the status plus three values. Fewer fields send the whole
                    // reply back as the error text.
                    if( substrings.Length >= 4 )
                    {
                        if( int.TryParse(substrings[0], out errnumber) )
                        {
                            // A non-zero status stops here with its number as the error text, and
                            // none of the value fields are examined.
                            if( errnumber != 0 )
                            {
                                errstring = errnumber.ToString();
                            }
                            else
                            {
                                double paramValue;
                                // Field 1 goes to ISRCorrectProfilDelta, field 2 to
                                // ISRGroupsDuration and field 3 to ISRInitParamDuration, matching
                                // the three markers in order.
                                if( double.TryParse(substrings[1].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    ISRCorrectProfilDelta = paramValue;
                                }
                                else
                                {
                                    // A failure on field 1 is kept only if fields 2 and 3 both
                                    // parse; otherwise a later message replaces it.
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[1].Trim() + " converstion to double type";
                                }

                                if( double.TryParse(substrings[2].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    ISRGroupsDuration = paramValue;
                                }
                                else
                                {
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[2].Trim() + " converstion to double type";
                                }

                                if( double.TryParse(substrings[3].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    ISRInitParamDuration = paramValue;
                                }
                                else
                                {
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[3].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // Reached when field 0 is not an integer, for example a reply that
                            // begins with text.
                            errstring = szTemp + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with fewer than four fields is treated as a controller message
                        // and returned as-is.
                        errstring = szRespond;
                    }
                }
                else
                {
                    // An empty reply is turned into error text by LogResponseError.
                    LogResponseError( "Error_005", out errstring, szTemp, szRespond );
                }
            }
            else if( retourCode == -2 )
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if( retourCode == -1 )
            {
                // The socket's error detail is appended to the Error_007 text only when there is
                // one.
                string sockError = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");

                if( sockError.Length > 0 )
                {
                    errstring += sockError;
                }
            }

            // Any branch that wrote errstring makes the call return -1.
            if( !string.IsNullOrEmpty(errstring) )
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Reads four double values, so the reply needs five fields. The structure is the same as
        /// the other timing getters: sentinels first, then the null check, the query, the length
        /// check, the status check and positional parsing.
        /// </summary>
        public int DebugServitudesTimeUsageGet( out double ISRProfilServDelta, out double ISRErrorCheckDuration, out double ISRGroupsDuration, out double ISRInitParamDuration, out string errstring )
        {
            errstring = string.Empty;
            // All four outputs start at double.MinValue and keep it on every path that ends before
            // the value blocks.
            ISRProfilServDelta = double.MinValue;
            ISRErrorCheckDuration = double.MinValue;
            ISRGroupsDuration = double.MinValue;
            ISRInitParamDuration = double.MinValue;

            // A missing socket ends the call with the Error_001 text before any command is sent.
            if (m_socket == null)
            {
                errstring= m_resManager.GetString("Error_001");
                return -1;
            }

            string inputParams = "DebugServitudesTimeUsageGet";
            string outputParams = "double*,double*,double*,double*";

            // The command becomes DebugServitudesTimeUsageGet with four double* markers.
            string szTemp   = inputParams+"("+outputParams;
                   szTemp  += ")";

            string szRespond = string.Empty;
            // The reply text is only read further when the return code is 0.
            int retourCode = m_socket.DeviceQuery( szTemp, out szRespond );
            if( retourCode == 0 )
            {
                if( szRespond.Length > 0 )
                {
                    szRespond = szRespond.Trim();

                    // Parse argument list
                    int  errnumber = 0;
                                
                    string [] substrings = szRespond.Split(new Char [] {','});

                    // Five fields are the status plus four values. For example, "0,1,2,3" has only
                    // four fields and is returned whole as errstring.
                    if( substrings.Length >= 5 )
                    {
                        if( int.TryParse(substrings[0], out errnumber) )
                        {
                            // A non-zero status is reported as its number, and none of the four
                            // values are read.
                            if( errnumber != 0 )
                            {
                                errstring = errnumber.ToString();
                            }
                            else
                            {
                                double paramValue;
                                // Field 1 goes to ISRProfilServDelta and field 2 to
                                // ISRErrorCheckDuration, then groups and init-param durations
                                // follow in fields 3 and 4.
                                if( double.TryParse(substrings[1].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    ISRProfilServDelta = paramValue;
                                }
                                else
                                {
                                    // Parsing continues after this message, so a later failure can
                                    // replace it.
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[1].Trim() + " converstion to double type";
                                }

                                if( double.TryParse(substrings[2].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    ISRErrorCheckDuration = paramValue;
                                }
                                else
                                {
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[2].Trim() + " converstion to double type";
                                }

                                if( double.TryParse(substrings[3].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    ISRGroupsDuration = paramValue;
                                }
                                else
                                {
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[3].Trim() + " converstion to double type";
                                }

                                // Field 4 is the last one the five-field check guarantees.
                                if( double.TryParse(substrings[4].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    ISRInitParamDuration = paramValue;
                                }
                                else
                                {
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[4].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // The quoted status field is shown untrimmed.
                            errstring = szTemp + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A short reply is passed back whole as the error text.
                        errstring = szRespond;
                    }
                }
                else
                {
                    // An empty reply goes through LogResponseError, which fills errstring.
                    LogResponseError( "Error_005", out errstring, szTemp, szRespond );
                }
            }
            else if( retourCode == -2 )
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if( retourCode == -1 )
            {
                // The socket's own error detail is appended to Error_007 when it is non-empty.
                string sockError = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");

                if( sockError.Length > 0 )
                {
                    errstring += sockError;
                }
            }

            // A non-empty errstring from any branch gives -1.
            if( !string.IsNullOrEmpty(errstring) )
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Reads eight double load ratios as four minimum/maximum pairs: total, corrector, profiler
        /// and servitudes. The reply therefore needs nine fields. The code does not check that a
        /// minimum is at most its maximum; each field is stored independently.
        /// </summary>
        public int ControllerMotionKernelMinMaxTimeLoadGet( out double MinimumCPUTotalLoadRatio, out double MaximumCPUTotalLoadRatio, out double MinimumCPUCorrectorLoadRatio, out double MaximumCPUCorrectorLoadRatio, out double MinimumCPUProfilerLoadRatio, out double MaximumCPUProfilerLoadRatio, out double MinimumCPUServitudesLoadRatio, out double MaximumCPUServitudesLoadRatio, out string errstring )
        {
            errstring = string.Empty;
            // All eight outputs start at double.MinValue, which also marks values missing after a
            // partial parse failure.
            MinimumCPUTotalLoadRatio = double.MinValue;
            MaximumCPUTotalLoadRatio = double.MinValue;
            MinimumCPUCorrectorLoadRatio = double.MinValue;
            MaximumCPUCorrectorLoadRatio = double.MinValue;
            MinimumCPUProfilerLoadRatio = double.MinValue;
            MaximumCPUProfilerLoadRatio = double.MinValue;
            MinimumCPUServitudesLoadRatio = double.MinValue;
            MaximumCPUServitudesLoadRatio = double.MinValue;

            // Without a socket the call ends with Error_001 and leaves all eight sentinels.
            if (m_socket == null)
            {
                errstring= m_resManager.GetString("Error_001");
                return -1;
            }

            string inputParams = "ControllerMotionKernelMinMaxTimeLoadGet";
            string outputParams = "double*,double*,double*,double*,double*,double*,double*,double*";

            // The command carries eight double* markers, one per ratio, in pair order.
            string szTemp   = inputParams+"("+outputParams;
                   szTemp  += ")";

            string szRespond = string.Empty;
            // Branches below map the DeviceQuery code 0, -2 or -1.
            int retourCode = m_socket.DeviceQuery( szTemp, out szRespond );
            if( retourCode == 0 )
            {
                if( szRespond.Length > 0 )
                {
                    szRespond = szRespond.Trim();

                    // Parse argument list
                    int  errnumber = 0;
                                
                    // Each comma-separated field is taken by position.
                    string [] substrings = szRespond.Split(new Char [] {','});

                    // Nine fields are the status plus eight values; extra trailing fields are
                    // ignored.
                    if( substrings.Length >= 9 )
                    {
                        if( int.TryParse(substrings[0], out errnumber) )
                        {
                            // A non-zero status leaves all ratios at their sentinels.
                            if( errnumber != 0 )
                            {
                                errstring = errnumber.ToString();
                            }
                            else
                            {
                                double paramValue;
                                // Odd fields 1, 3, 5 and 7 hold minimums and even fields 2, 4, 6
                                // and 8 hold the matching maximums. Swapping two blocks would
                                // silently swap the pair.
                                if( double.TryParse(substrings[1].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    MinimumCPUTotalLoadRatio = paramValue;
                                }
                                else
                                {
                                    // The message names the command and the field text that
                                    // failed; later failures overwrite it.
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[1].Trim() + " converstion to double type";
                                }

                                if( double.TryParse(substrings[2].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    MaximumCPUTotalLoadRatio = paramValue;
                                }
                                else
                                {
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[2].Trim() + " converstion to double type";
                                }

                                if( double.TryParse(substrings[3].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    MinimumCPUCorrectorLoadRatio = paramValue;
                                }
                                else
                                {
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[3].Trim() + " converstion to double type";
                                }

                                if( double.TryParse(substrings[4].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    MaximumCPUCorrectorLoadRatio = paramValue;
                                }
                                else
                                {
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[4].Trim() + " converstion to double type";
                                }

                                if( double.TryParse(substrings[5].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    MinimumCPUProfilerLoadRatio = paramValue;
                                }
                                else
                                {
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[5].Trim() + " converstion to double type";
                                }

                                if( double.TryParse(substrings[6].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    MaximumCPUProfilerLoadRatio = paramValue;
                                }
                                else
                                {
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[6].Trim() + " converstion to double type";
                                }

                                // Fields 7 and 8 are the servitudes pair, the last two values the
                                // nine-field check guarantees.
                                if( double.TryParse(substrings[7].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    MinimumCPUServitudesLoadRatio = paramValue;
                                }
                                else
                                {
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[7].Trim() + " converstion to double type";
                                }

                                if( double.TryParse(substrings[8].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    MaximumCPUServitudesLoadRatio = paramValue;
                                }
                                else
                                {
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[8].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // Field 0 could not be read as an integer, so no value is parsed.
                            errstring = szTemp + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with fewer than nine fields becomes the error text unchanged.
                        errstring = szRespond;
                    }
                }
                else
                {
                    // An empty reply is converted to an error text by LogResponseError.
                    LogResponseError( "Error_005", out errstring, szTemp, szRespond );
                }
            }
            else if( retourCode == -2 )
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if( retourCode == -1 )
            {
                // The socket's error detail, if any, follows the Error_007 text directly.
                string sockError = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");

                if( sockError.Length > 0 )
                {
                    errstring += sockError;
                }
            }

            // The return code comes only from whether errstring was set.
            if( !string.IsNullOrEmpty(errstring) )
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Sends a command with no outputs, so the text is
        /// ControllerMotionKernelMinMaxTimeLoadReset(), and only the status field matters. It
        /// returns 0 when the controller reports status 0.
        /// </summary>
        public int ControllerMotionKernelMinMaxTimeLoadReset( out string errstring )
        {
            // No out values exist here, so errstring is the only result besides the return code.
            errstring = string.Empty;

            // A null socket returns -1 before any command is sent.
            if (m_socket == null)
            {
                errstring= m_resManager.GetString("Error_001");
                return -1;
            }

            string inputParams = "ControllerMotionKernelMinMaxTimeLoadReset";
            string outputParams = string.Empty;

            // With outputParams empty, the command ends in empty parentheses.
            string szTemp   = inputParams+"("+outputParams;
                   szTemp  += ")";

            string szRespond = string.Empty;
            // The reply is parsed only when DeviceQuery returns 0.
            int retourCode = m_socket.DeviceQuery( szTemp, out szRespond );
            if( retourCode == 0 )
            {
                if( szRespond.Length > 0 )
                {
                    szRespond = szRespond.Trim();

                    // Parse argument list
                    int  errnumber = 0;
                                
                    // Only field 0 is used, but the split still decides whether the reply passes
                    // the length check.
                    string [] substrings = szRespond.Split(new Char [] {','});

                    // Two fields are required even though no value is read. A reply that is just
                    // "0" splits into one field, fails this test and is returned as the error
                    // text, giving -1.
                    if( substrings.Length >= 2 )
                    {
                        if( int.TryParse(substrings[0], out errnumber) )
                        {
                            // A zero status with no further reads means success, and fields after
                            // index 0 are not inspected.
                            if( errnumber != 0 )
                            {
                                errstring = errnumber.ToString();
                            }
                        }
                        else
                        {
                            // A non-integer status is reported with the raw field text.
                            errstring = szTemp + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // The short reply itself becomes the error text.
                        errstring = szRespond;
                    }
                }
                else
                {
                    // An empty reply is converted by LogResponseError.
                    LogResponseError( "Error_005", out errstring, szTemp, szRespond );
                }
            }
            else if( retourCode == -2 )
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if( retourCode == -1 )
            {
                // The socket's error text is appended to Error_007 when present.
                string sockError = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");

                if( sockError.Length > 0 )
                {
                    errstring += sockError;
                }
            }

            // A non-empty errstring from any branch gives -1.
            if( !string.IsNullOrEmpty(errstring) )
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Reads six double periods as three minimum/maximum pairs: corrector, profiler and
        /// servitudes. The reply needs seven fields. It is the period counterpart of
        /// ControllerMotionKernelMinMaxTimeLoadGet and follows the same parsing rules.
        /// </summary>
        public int ControllerMotionKernelPeriodMinMaxGet( out double MinimumCorrectorPeriod, out double MaximumCorrectorPeriod,out double MinimumProfilerPeriod, out double MaximumProfilerPeriod, out double MinimumServitudesPeriod, out double MaximumServitudesPeriod, out string errstring )
        {
            errstring = string.Empty;
            // Sentinel start values, kept for any field that is never parsed.
            MinimumCorrectorPeriod = double.MinValue;
            MaximumCorrectorPeriod = double.MinValue;
            MinimumProfilerPeriod = double.MinValue;
            MaximumProfilerPeriod = double.MinValue;
            MinimumServitudesPeriod = double.MinValue;
            MaximumServitudesPeriod = double.MinValue;

            // Ends with Error_001 when no socket is present.
            if (m_socket == null)
            {
                errstring= m_resManager.GetString("Error_001");
                return -1;
            }

            string inputParams = "ControllerMotionKernelPeriodMinMaxGet";
            string outputParams = "double*,double*,double*,double*,double*,double*";

            // The command becomes ControllerMotionKernelPeriodMinMaxGet with six double* markers.
            string szTemp   = inputParams+"("+outputParams;
                   szTemp  += ")";

            string szRespond = string.Empty;
            // DeviceQuery's return code picks the branch below.
            int retourCode = m_socket.DeviceQuery( szTemp, out szRespond );
            if( retourCode == 0 )
            {
                if( szRespond.Length > 0 )
                {
                    szRespond = szRespond.Trim();

                    // Parse argument list
                    int  errnumber = 0;
                                
                    // Fields are read by position after a comma split.
                    string [] substrings = szRespond.Split(new Char [] {','});

                    // Seven fields are the status plus six periods.
                    if( substrings.Length >= 7 )
                    {
                        if( int.TryParse(substrings[0], out errnumber) )
                        {
                            // A non-zero status skips every period field.
                            if( errnumber != 0 )
                            {
                                errstring = errnumber.ToString();
                            }
                            else
                            {
                                double paramValue;
                                // Fields 1 and 2 are the corrector minimum and maximum, 3 and 4
                                // the profiler pair, and 5 and 6 the servitudes pair.
                                if( double.TryParse(substrings[1].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    MinimumCorrectorPeriod = paramValue;
                                }
                                else
                                {
                                    // Later parse failures replace this message; good fields are
                                    // still stored.
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[1].Trim() + " converstion to double type";
                                }

                                if( double.TryParse(substrings[2].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    MaximumCorrectorPeriod = paramValue;
                                }
                                else
                                {
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[2].Trim() + " converstion to double type";
                                }

                                if( double.TryParse(substrings[3].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    MinimumProfilerPeriod = paramValue;
                                }
                                else
                                {
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[3].Trim() + " converstion to double type";
                                }

                                if( double.TryParse(substrings[4].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    MaximumProfilerPeriod = paramValue;
                                }
                                else
                                {
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[4].Trim() + " converstion to double type";
                                }

                                if( double.TryParse(substrings[5].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    MinimumServitudesPeriod = paramValue;
                                }
                                else
                                {
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[5].Trim() + " converstion to double type";
                                }

                                if( double.TryParse(substrings[6].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    MaximumServitudesPeriod = paramValue;
                                }
                                else
                                {
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[6].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // A non-integer status stops parsing.
                            errstring = szTemp + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply shorter than seven fields is returned as the error text.
                        errstring = szRespond;
                    }
                }
                else
                {
                    // An empty reply is handled by LogResponseError.
                    LogResponseError( "Error_005", out errstring, szTemp, szRespond );
                }
            }
            else if( retourCode == -2 )
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if( retourCode == -1 )
            {
                // The socket error detail is added after Error_007 if present.
                string sockError = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");

                if( sockError.Length > 0 )
                {
                    errstring += sockError;
                }
            }

            // A set errstring means -1.
            if( !string.IsNullOrEmpty(errstring) )
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Sends ControllerMotionKernelPeriodMinMaxReset() and checks only the status field. The
        /// reply must still contain at least two fields for a zero status to count as success.
        /// </summary>
        public int ControllerMotionKernelPeriodMinMaxReset( out string errstring )
        {
            // errstring is the only output here.
            errstring = string.Empty;

            // Returns -1 before sending when there is no socket.
            if (m_socket == null)
            {
                errstring= m_resManager.GetString("Error_001");
                return -1;
            }

            string inputParams = "ControllerMotionKernelPeriodMinMaxReset";
            string outputParams = string.Empty;

            string szTemp   = inputParams+"("+outputParams;
                   szTemp  += ")";

            string szRespond = string.Empty;
            // Only a return code of 0 leads to reading the status.
            int retourCode = m_socket.DeviceQuery( szTemp, out szRespond );
            if( retourCode == 0 )
            {
                if( szRespond.Length > 0 )
                {
                    szRespond = szRespond.Trim();

                    // Parse argument list
                    int  errnumber = 0;
                                
                    string [] substrings = szRespond.Split(new Char [] {','});

                    // A single-field reply such as "0" fails this check and is passed back as
                    // error text.
                    if( substrings.Length >= 2 )
                    {
                        if( int.TryParse(substrings[0], out errnumber) )
                        {
                            // A non-zero status becomes the error text as its decimal number.
                            if( errnumber != 0 )
                            {
                                errstring = errnumber.ToString();
                            }
                        }
                        else
                        {
                            // A non-integer status field is quoted in the message.
                            errstring = szTemp + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // The short reply is returned unchanged as the error text.
                        errstring = szRespond;
                    }
                }
                else
                {
                    // An empty reply goes to LogResponseError.
                    LogResponseError( "Error_005", out errstring, szTemp, szRespond );
                }
            }
            else if( retourCode == -2 )
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if( retourCode == -1 )
            {
                // The socket's error detail is appended when non-empty.
                string sockError = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");

                if( sockError.Length > 0 )
                {
                    errstring += sockError;
                }
            }

            // The return code follows errstring alone.
            if( !string.IsNullOrEmpty(errstring) )
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Reads two counters as int values through int* markers, so the reply needs three fields.
        /// It is the one method here whose outputs are integers, and it uses int.MinValue as the
        /// unfilled sentinel.
        /// </summary>
        public int ISRCorrectorCompensateOverrunNumberGet( out int CorrectorOverrunCompensationNumber, out int CorrectorOverrunCompensationMissNumber, out string errstring )
        {
            errstring = string.Empty;
            // int.MinValue marks a counter the reply did not supply.
            CorrectorOverrunCompensationNumber = int.MinValue;
            CorrectorOverrunCompensationMissNumber = int.MinValue;

            // A null socket ends the call before the query is sent.
            if (m_socket == null)
            {
                errstring= m_resManager.GetString("Error_001");
                return -1;
            }

            string inputParams = "ISRCorrectorCompensateOverrunNumberGet";
            string outputParams = "int*,int*";

            // The command becomes ISRCorrectorCompensateOverrunNumberGet(int*,int*).
            string szTemp   = inputParams+"("+outputParams;
                   szTemp  += ")";

            string szRespond = string.Empty;
            // Parsing happens only when DeviceQuery returns 0.
            int retourCode = m_socket.DeviceQuery( szTemp, out szRespond );
            if( retourCode == 0 )
            {
                if( szRespond.Length > 0 )
                {
                    szRespond = szRespond.Trim();

                    // Parse argument list
                    int  errnumber = 0;
                                
                    string [] substrings = szRespond.Split(new Char [] {','});

                    // Three fields are the status plus the two counters.
                    if( substrings.Length >= 3 )
                    {
                        if( int.TryParse(substrings[0], out errnumber) )
                        {
                            // A non-zero status leaves both counters at int.MinValue.
                            if( errnumber != 0 )
                            {
                                errstring = errnumber.ToString();
                            }
                            else
                            {
                                int paramValue;
                                // NumberStyles.Any lets the integer parse accept a decimal point
                                // only when the fraction is zero, so "12.0" gives 12 while "12.5"
                                // fails. A value past Int32 range, such as "3000000000", also
                                // fails and produces the Int32 message.
                                if( Int32.TryParse(substrings[1].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    CorrectorOverrunCompensationNumber = paramValue;
                                }
                                else
                                {
                                    // If field 2 also fails, its message replaces this one.
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[1].Trim() + " converstion to Int32 type";
                                }

                                // Field 2 goes to CorrectorOverrunCompensationMissNumber.
                                if( Int32.TryParse(substrings[2].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out paramValue) )
                                {
                                    CorrectorOverrunCompensationMissNumber = paramValue;
                                }
                                else
                                {
                                    errstring = szTemp + "() has failed: An Error has occurred during " + substrings[2].Trim() + " converstion to Int32 type";
                                }
                            }
                        }
                        else
                        {
                            // A non-integer status field stops parsing.
                            errstring = szTemp + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // A reply with fewer than three fields is returned as the error text.
                        errstring = szRespond;
                    }
                }
                else
                {
                    // LogResponseError fills errstring for an empty reply.
                    LogResponseError( "Error_005", out errstring, szTemp, szRespond );
                }
            }
            else if( retourCode == -2 )
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if( retourCode == -1 )
            {
                // The socket's error detail follows Error_007 when present.
                string sockError = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");

                if( sockError.Length > 0 )
                {
                    errstring += sockError;
                }
            }

            // The return code depends only on errstring.
            if( !string.IsNullOrEmpty(errstring) )
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Sends ISRCorrectorCompensateOverrunNumberReset() and succeeds only on a status of 0 in a
        /// reply of at least two fields. It is the reset counterpart of the getter above.
        /// </summary>
        public int ISRCorrectorCompensateOverrunNumberReset( out string errstring )
        {
            // errstring is the only out value.
            errstring = string.Empty;

            // Returns -1 without sending when there is no socket.
            if (m_socket == null)
            {
                errstring= m_resManager.GetString("Error_001");
                return -1;
            }

            string inputParams = "ISRCorrectorCompensateOverrunNumberReset";
            string outputParams = string.Empty;

            string szTemp   = inputParams+"("+outputParams;
                   szTemp  += ")";

            string szRespond = string.Empty;
            // DeviceQuery's return code selects the branch below.
            int retourCode = m_socket.DeviceQuery( szTemp, out szRespond );
            if( retourCode == 0 )
            {
                if( szRespond.Length > 0 )
                {
                    szRespond = szRespond.Trim();

                    // Parse argument list
                    int  errnumber = 0;
                                
                    string [] substrings = szRespond.Split(new Char [] {','});

                    // A reply must split into at least two fields; a bare status is treated as
                    // error text.
                    if( substrings.Length >= 2 )
                    {
                        if( int.TryParse(substrings[0], out errnumber) )
                        {
                            // A non-zero status is reported as its number.
                            if( errnumber != 0 )
                            {
                                errstring = errnumber.ToString();
                            }
                        }
                        else
                        {
                            // The raw status field is quoted when it is not an integer.
                            errstring = szTemp + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // The short reply becomes the error text.
                        errstring = szRespond;
                    }
                }
                else
                {
                    // An empty reply is handled by LogResponseError.
                    LogResponseError( "Error_005", out errstring, szTemp, szRespond );
                }
            }
            else if( retourCode == -2 )
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if( retourCode == -1 )
            {
                // The socket's last error is appended to Error_007 if non-empty.
                string sockError = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");

                if( sockError.Length > 0 )
                {
                    errstring += sockError;
                }
            }

            // A non-empty errstring gives -1.
            if( !string.IsNullOrEmpty(errstring) )
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Sends the command RunQconn() with no outputs and reports only the controller's status.
        /// It uses the same two-field minimum and error mapping as the reset methods.
        /// </summary>
        public int RunQconn( out string errstring )
        {
            // errstring is the only out value.
            errstring = string.Empty;

            // A null socket gives Error_001 and -1 before anything is sent.
            if (m_socket == null)
            {
                errstring= m_resManager.GetString("Error_001");
                return -1;
            }

            string inputParams = "RunQconn";
            string outputParams = string.Empty;

            // The empty outputParams yields the command text RunQconn().
            string szTemp   = inputParams+"("+outputParams;
                   szTemp  += ")";

            string szRespond = string.Empty;
            // The reply is inspected only on return code 0.
            int retourCode = m_socket.DeviceQuery( szTemp, out szRespond );
            if( retourCode == 0 )
            {
                if( szRespond.Length > 0 )
                {
                    szRespond = szRespond.Trim();

                    // Parse argument list
                    int  errnumber = 0;
                                
                    string [] substrings = szRespond.Split(new Char [] {','});

                    // At least two fields are needed; a shorter reply is returned as error text.
                    if( substrings.Length >= 2 )
                    {
                        if( int.TryParse(substrings[0], out errnumber) )
                        {
                            // Only a non-zero status sets errstring; zero leaves it empty so the
                            // call returns 0.
                            if( errnumber != 0 )
                            {
                                errstring = errnumber.ToString();
                            }
                        }
                        else
                        {
                            // A non-integer status field is quoted in the message.
                            errstring = szTemp + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // The reply text is passed back unchanged.
                        errstring = szRespond;
                    }
                }
                else
                {
                    // An empty reply goes through LogResponseError.
                    LogResponseError( "Error_005", out errstring, szTemp, szRespond );
                }
            }
            else if( retourCode == -2 )
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if( retourCode == -1 )
            {
                // The socket error detail is appended when present.
                string sockError = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");

                if( sockError.Length > 0 )
                {
                    errstring += sockError;
                }
            }

            // The return code comes from errstring alone.
            if( !string.IsNullOrEmpty(errstring) )
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Sends the command RelockFiles() with no outputs and returns the controller's status as
        /// success or error text. Parsing and error mapping match RunQconn exactly.
        /// </summary>
        public int RelockFiles( out string errstring )
        {
            // errstring is the only out value.
            errstring = string.Empty;

            // Returns -1 with Error_001 when there is no socket.
            if (m_socket == null)
            {
                errstring= m_resManager.GetString("Error_001");
                return -1;
            }

            string inputParams = "RelockFiles";
            string outputParams = string.Empty;

            // The command text is RelockFiles() because outputParams is empty.
            string szTemp   = inputParams+"("+outputParams;
                   szTemp  += ")";

            string szRespond = string.Empty;
            // Parsing happens only when DeviceQuery returns 0.
            int retourCode = m_socket.DeviceQuery( szTemp, out szRespond );
            if( retourCode == 0 )
            {
                if( szRespond.Length > 0 )
                {
                    szRespond = szRespond.Trim();

                    // Parse argument list
                    int  errnumber = 0;
                                
                    string [] substrings = szRespond.Split(new Char [] {','});

                    // A reply with fewer than two fields is treated as a controller message.
                    if( substrings.Length >= 2 )
                    {
                        if( int.TryParse(substrings[0], out errnumber) )
                        {
                            // A non-zero status becomes the error text as its number.
                            if( errnumber != 0 )
                            {
                                errstring = errnumber.ToString();
                            }
                        }
                        else
                        {
                            // The message quotes the status field when it is not an integer.
                            errstring = szTemp + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // The short reply itself is the error text.
                        errstring = szRespond;
                    }
                }
                else
                {
                    // An empty reply is converted by LogResponseError.
                    LogResponseError( "Error_005", out errstring, szTemp, szRespond );
                }
            }
            else if( retourCode == -2 )
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if( retourCode == -1 )
            {
                // Error_007 gets the socket's last error appended when it is non-empty.
                string sockError = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");

                if( sockError.Length > 0 )
                {
                    errstring += sockError;
                }
            }

            // Any set errstring makes the call return -1.
            if( !string.IsNullOrEmpty(errstring) )
            {
                return -1;
            }

            return 0;
        }
    }
}
