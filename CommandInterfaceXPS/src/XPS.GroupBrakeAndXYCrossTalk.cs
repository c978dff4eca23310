/*
 * Sends brake, XY cross-talk compensation and XY position-conversion commands to the controller as
 * text calls of the form Name(arg1,arg2,...) through m_socket.DeviceQuery, and turns the
 * comma-separated replies into typed outputs. Each reply starts with a numeric result code, and
 * further fields are read only when that code is zero. All methods share m_socket, m_resManager
 * and m_strPrecision with the rest of the partial XPS class, so m_socket has to be set before any
 * call. Errors of every kind are written into errstring, and the final -1 or 0 return is decided
 * from errstring alone.
 */
using System;
using System.Text;
using Pelrevan.Communication.TCPIP;
using System.Globalization;

namespace CommandInterfaceXPS
{
    public partial class XPS
    {
        /// <summary>
        /// Activates or deactivates group brake
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="Command">0 = Activate brake   1 = Deactivate brake</param>
        /// <param name="errstring">Error. If no error the string is empty</param>
        /// <returns>If it succeeds, the method returns 0. If it fails, the method returns -1. Error code could be found in outputted string.</returns>
        public int GroupBrakeSet(string GroupName, int Command, out string errstring)
        {
            // errstring starts empty because the final check treats any non-empty value as
            // failure, and the error paths below only ever assign it.
            errstring = string.Empty;

            // With no socket nothing can be sent, so the method returns -1 at once with the
            // resource text keyed "Error_001".
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            /// Specific command formating
            string strCommand = "GroupBrakeSet";

            // Command is formatted with invariant number formatting so its digits carry no
            // culture-specific symbols. GroupName must not be null, since Trim on null throws.
            // Example: GroupName " G1 " with Command 1 gives args "G1,1".
            string args = GroupName.Trim() + "," + Command.ToString(CultureInfo.InvariantCulture.NumberFormat);

            // Continuing the example, cmdString becomes "GroupBrakeSet(G1,1)" once the closing
            // parenthesis is appended below.
            string cmdString = strCommand + "(" + args;

            cmdString += ")";

            string response = string.Empty;
            // The return code drives the branches below: 0 leads to reply parsing, and -2 and -1
            // each produce their own error text.
            int ret = m_socket.DeviceQuery(cmdString, out response);

            if (ret == 0)
            {
                // An empty reply is not parsed. LogResponseError fills errstring through its out
                // parameter, using key "Error_005" together with the command and the reply.
                if (response.Length > 0)
                {
                    response = response.Trim();

                    int nResult = 0;

                    // The first comma-separated field is the controller's result code. Any later
                    // fields are not read by this setter.
                    string[] tabValues = response.Split(new char[] { ',' });

                    // A reply that splits into fewer than two fields cannot be interpreted, so the
                    // whole trimmed reply text becomes the error string.
                    if (tabValues.Length >= 2)
                    {
                        string strResult = tabValues[0];

                        // The result field is parsed with the current culture. It has no trimming
                        // of its own beyond the reply-wide Trim above.
                        if (int.TryParse(strResult, out nResult))
                        {
                            // A non-zero code is handed back as its decimal text. For example, a
                            // first field of -8 gives errstring "-8" and a return of -1.
                            if (nResult != 0)
                            {
                                errstring = nResult.ToString();
                            }
                        }
                        else
                        {
                            // The message embeds the full command with its arguments, so it reads
                            // like "GroupBrakeSet(G1,1)() has failed: ...".
                            errstring = cmdString + "() has failed: An Error has occurred during " + strResult + " converstion to int type";
                        }

                    }
                    else
                    {
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmdString, response);                  
                }
            }
            else if (ret == -2)
            {
                // A DeviceQuery result of -2 reuses the same "Error_001" text as the
                // missing-socket check.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                // For a result of -1, the socket's last error text is appended to the "Error_007"
                // message, but only when it is non-empty.
                string strErr = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");

                if (strErr.Length > 0)
                    errstring += strErr;
            }

            // Success is judged only by errstring, so every branch above that set it turns into a
            // -1 return.
            if (!String.IsNullOrEmpty(errstring))
                return -1;

            return 0;
        }


        /// <summary>
        /// Returns group brake state
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="CommandState">0 = brake activated   1 = brake deactivated</param>
        /// <param name="errstring">Error. If no error the string is empty</param>
        /// <returns>If it succeeds, the method returns 0. If it fails, the method returns -1. Error code could be found in outputted string.</returns>
        public int GroupBrakeStateGet(string GroupName, out int CommandState, out string errstring)
        {
            errstring = string.Empty;
            // CommandState starts at Int32.MinValue so that a caller can see no state was read
            // whenever the method fails before parsing succeeds.
            CommandState = Int32.MinValue;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            /// Specific command formating
            string strCommand = "GroupBrakeStateGet";

            // The ",int*" placeholder asks for one integer output. The expected reply therefore
            // has two fields, the result code followed by the brake state.
            string arg = GroupName.Trim() + ",int*";

            string cmdString = strCommand + "(" + arg;

            cmdString += ")";

            string response = string.Empty;
            int ret = m_socket.DeviceQuery(cmdString, out response);

            if (ret == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();

                    int nResult = 0;

                    string[] tabValues = response.Split(new char[] { ',' });

                    // Two fields are enough here: field 0 is the result code and field 1 is the
                    // state.
                    if (tabValues.Length >= 2)
                    {
                        string strResult = tabValues[0];

                        if (int.TryParse(strResult, out nResult))
                        {
                            if (nResult != 0)
                            {
                                errstring = nResult.ToString();
                            }
                            else
                            {
                                // The state is read only when the result code is 0. On a non-zero
                                // code CommandState keeps its Int32.MinValue sentinel.
                                string strQuadrant = tabValues[1];
                                int numValue;

                                // The state field is trimmed and parsed with NumberStyles.Any
                                // under invariant culture, so a reply "0, 1" sets CommandState to
                                // 1.
                                if (int.TryParse(strQuadrant.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out numValue))
                                {
                                    CommandState = numValue;
                                }
                                else
                                {
                                    // If the state field is not an integer, CommandState stays at
                                    // Int32.MinValue and the method returns -1 with this message.
                                    errstring = cmdString + "() has failed: An Error has occurred during " + strQuadrant.Trim() + " converstion to Int32 type";
                                }
                            }

                        }
                        else
                        {
                            errstring = cmdString + "() has failed: An Error has occurred during " + strResult + " converstion to int type";
                        }

                    }
                    else
                    {
                        errstring = response;
                    }
                }
                else
                {
                    // An empty reply leaves CommandState at its sentinel while LogResponseError
                    // supplies the error text.
                    LogResponseError("Error_005", out errstring, cmdString, response);                 
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                string strErr = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");

                if (strErr.Length > 0)
                    errstring += strErr;
            }

           
            // A return of 0 means CommandState holds the parsed state. A return of -1 means it may
            // still be the sentinel.
            if (!String.IsNullOrEmpty(errstring))
                return -1;

            return 0;
        }


        /// <summary>
        /// Feedforward and cross-coupling compensation setting
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="Mode">Compesation mode (0 = Off   1 = Cross-Talk   2 = Feed-Forward   3 = Cross-Talk and Feed-Forward) </param>
        /// <param name="YToX1FFAccRatio">Y to X1 cross-coupling feedforward</param>
        /// <param name="YToX2FFAccRatio">Y to X2 cross-coupling feedforward</param>
        /// <param name="X1ToYFFAccRatio">X to Y cross-coupling feedforward</param>
        /// <param name="X2ToYFFAccRatio">X2 to Y cross-coupling feedforward</param>
        /// <param name="errstring">Error. If no error the string is empty</param>
        /// <returns>If it succeeds, the method returns 0. If it fails, the method returns -1. Error code could be found in outputted string.</returns>
        public int XYCrossTalkCompensationMotorDecouplingSet(string GroupName, int Mode, double YToX1FFAccRatio, double YToX2FFAccRatio, double X1ToYFFAccRatio, double X2ToYFFAccRatio, out string errstring)
        {
            errstring = string.Empty;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            /// Specific command formating
            string strCommand = "XYCrossTalkCompensationMotorDecouplingSet";

            // Arguments are sent in a fixed positional order: group, Mode, then YToX1, YToX2,
            // X1ToY and X2ToY. Each ratio is formatted with m_strPrecision under invariant
            // culture, so its decimal mark is '.' and never a comma that would split the argument
            // list. Mode is not range-checked here.
            string args = GroupName.Trim() + "," + 
                          Mode.ToString(CultureInfo.InvariantCulture.NumberFormat) + "," + 
                          YToX1FFAccRatio.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," +
                          YToX2FFAccRatio.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," +
                          X1ToYFFAccRatio.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + 
                          X2ToYFFAccRatio.ToString(m_strPrecision, CultureInfo.InvariantCulture);

            // With group "XY" and Mode 0, the text starts
            // "XYCrossTalkCompensationMotorDecouplingSet(XY,0," and continues with the four
            // formatted ratios.
            string cmdString = strCommand + "(" + args;

            cmdString += ")";

            string response = string.Empty;
            int ret = m_socket.DeviceQuery(cmdString, out response);

            if (ret == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();

                    int nResult = 0;

                    string[] tabValues = response.Split(new char[] { ',' });

                    // Like the other setters, this method reads only the result code, and it needs
                    // at least two reply fields.
                    if (tabValues.Length >= 2)
                    {
                        string strResult = tabValues[0];

                        if (int.TryParse(strResult, out nResult))
                        {
                            if (nResult != 0)
                            {
                                // Any non-zero result code becomes the error text as plain digits,
                                // which the caller can look up.
                                errstring = nResult.ToString();
                            }
                        }
                        else
                        {
                            errstring = cmdString + "() has failed: An Error has occurred during " + strResult + " converstion to int type";
                        }

                    }
                    else
                    {
                        errstring = response;
                    }
                }
                else
                {
                    // LogResponseError handles the empty-reply case here in the same way as the
                    // brake commands.
                    LogResponseError("Error_005", out errstring, cmdString, response);             
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                string strErr = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");

                if (strErr.Length > 0)
                    errstring += strErr;
            }

           
            // A return of 0 requires a zero result code in a reply of at least two fields.
            if (!String.IsNullOrEmpty(errstring))
                return -1;

            return 0;
        }


        /// <summary>
        /// Get feedforward and cross-coupling compensation parameters
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="Mode">Compesation mode (0 = Off   1 = Cross-Talk   2 = Feed-Forward   3 = Cross-Talk and Feed-Forward) </param>
        /// <param name="YToX1FFAccRatio">Y to X1 cross-coupling feedforward</param>
        /// <param name="YToX2FFAccRatio">Y to X2 cross-coupling feedforward</param>
        /// <param name="X1ToYFFAccRatio">X to Y cross-coupling feedforward</param>
        /// <param name="X2ToYFFAccRatio">X2 to Y cross-coupling feedforward</param>
        /// <param name="errstring">Error. If no error the string is empty</param>
        /// <returns>If it succeeds, the method returns 0. If it fails, the method returns -1. Error code could be found in outputted string.</returns>
        public int XYCrossTalkCompensationMotorDecouplingGet(string GroupName, out int Mode, out double YToX1FFAccRatio, out double YToX2FFAccRatio, out double X1ToYFFAccRatio, out double X2ToYFFAccRatio, out string errstring)
        {
            errstring = string.Empty;
            // Mode and the four ratios start at Int32.MinValue and double.MinValue. Any value the
            // reply does not supply is left at these sentinels.
            Mode = Int32.MinValue;
            YToX1FFAccRatio = double.MinValue; 
            YToX2FFAccRatio = double.MinValue; 
            X1ToYFFAccRatio = double.MinValue;
            X2ToYFFAccRatio = double.MinValue;


            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            /// Specific command formating
            string strCommand = "XYCrossTalkCompensationMotorDecouplingGet";


            // One int and four double placeholders request five outputs, so a full reply has six
            // fields once the result code is counted.
            string arg = GroupName.Trim() + ",int*,double*,double*,double*,double*";

            string cmdString = strCommand + "(" + arg;

            cmdString += ")";

            string response = string.Empty;
            int ret = m_socket.DeviceQuery(cmdString, out response);

            if (ret == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();

                    int nResult = 0;

                    string[] tabValues = response.Split(new char[] { ',' });

                    // At least six fields are required: result code, Mode and the four ratios.
                    // With fewer, the whole reply becomes the error and every output keeps its
                    // sentinel.
                    if (tabValues.Length >= 6)
                    {
                        string strResult = tabValues[0];

                        if (int.TryParse(strResult, out nResult))
                        {
                            if (nResult != 0)
                            {
                                errstring = nResult.ToString();
                            }
                            else
                            {
                                // Fields 1 to 5 are read in order into Mode, YToX1FFAccRatio,
                                // YToX2FFAccRatio, X1ToYFFAccRatio and X2ToYFFAccRatio.
                                string strMode = tabValues[1];
                                int numValue;

                                if (int.TryParse(strMode.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out numValue))
                                {
                                    Mode = numValue;
                                }
                                else
                                {
                                    // A bad field does not stop the rest. Later fields are still
                                    // parsed and assigned, and errstring ends up holding the
                                    // message for the last field that failed. Example: if fields 1
                                    // and 3 fail, Mode and YToX2FFAccRatio keep their sentinels,
                                    // the other three are filled, errstring names field 3's text,
                                    // and the method returns -1.
                                    errstring = cmdString + "() has failed: An Error has occurred during " + strMode.Trim() + " converstion to Int32 type";
                                }
                                
                                string strYToX1FFAccRatio = tabValues[2];
                                
                                double dblValue;

                                // NumberStyles.Any with invariant culture accepts forms such as
                                // "-2.5E-3". Each ratio is trimmed first because spaces may follow
                                // the commas.
                                if (double.TryParse(strYToX1FFAccRatio.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dblValue))
                                {
                                    YToX1FFAccRatio = dblValue;
                                }
                                else
                                {
                                    errstring = cmdString + "() has failed: An Error has occurred during " + strYToX1FFAccRatio.Trim() + " converstion to double type";
                                }

                                string strYToX2FFAccRatio = tabValues[3];

                                double dblValue2;

                                if (double.TryParse(strYToX2FFAccRatio.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dblValue2))
                                {
                                    YToX2FFAccRatio = dblValue2;
                                }
                                else
                                {
                                    errstring = cmdString + "() has failed: An Error has occurred during " + strYToX2FFAccRatio.Trim() + " converstion to double type";
                                }

                                string strX1ToYFFAccRatio = tabValues[4];

                                double dblValue3;

                                if (double.TryParse(strX1ToYFFAccRatio.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dblValue3))
                                {
                                    X1ToYFFAccRatio = dblValue3;
                                }
                                else
                                {
                                    errstring = cmdString + "() has failed: An Error has occurred during " + strX1ToYFFAccRatio.Trim() + " converstion to double type";
                                }

                                string strX2ToYFFAccRatio = tabValues[5];

                                double dblValue4;

                                // The last ratio is parsed the same way. A failure here overwrites
                                // any earlier field's message.
                                if (double.TryParse(strX2ToYFFAccRatio.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dblValue4))
                                {
                                    X2ToYFFAccRatio = dblValue4;
                                }
                                else
                                {
                                    errstring = cmdString + "() has failed: An Error has occurred during " + strX2ToYFFAccRatio.Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // When the result code itself is not an integer, none of the five
                            // fields is read.
                            errstring = cmdString + "() has failed: An Error has occurred during " + strResult + " converstion to int type";
                        }

                    }
                    else
                    {
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmdString, response);                 
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                string strErr = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");

                if (strErr.Length > 0)
                    errstring += strErr;
            }

          
            if (!String.IsNullOrEmpty(errstring))
                return -1;

            return 0;
        }


        /// <summary>
        /// Get raw PCO encoder position in XY group with given actual position
        /// </summary>
        /// <param name="GroupName">Group name</param> 
        /// <param name="PositionX">Desired X user unit position</param>
        /// <param name="PositionY">Desired Y user unit position</param>
        /// <param name="PCORawPositionX">PCO raw X user unit position</param>
        /// <param name="PCORawPositionY">PCO raw Y user unit position</param>
        /// <param name="errstring">Error. If no error the string is empty</param>
        /// <returns>If it succeeds, the method returns 0. If it fails, the method returns -1. Error code could be found in outputted string.</returns>
        public int XYGroupPositionPCORawEncoderGet(string GroupName, double PositionX, double PositionY, out double PCORawPositionX, out double PCORawPositionY, out string errstring)
        {
            errstring = string.Empty;
            PCORawPositionX = double.MinValue;
            PCORawPositionY = double.MinValue;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            /// Specific command formating
            string strCommand = "XYGroupPositionPCORawEncoderGet";

            // Two input coordinates, formatted with m_strPrecision under invariant culture, are
            // followed by two double* placeholders for the X and Y outputs the reply returns.
            string args = GroupName.Trim() + "," + PositionX.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + PositionY.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",double*,double*";

            string cmdString = strCommand + "(" + args;

            cmdString += ")";

            string response = string.Empty;
            int ret = m_socket.DeviceQuery(cmdString, out response);

            if (ret == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();

                    int nResult = 0;

                    string[] tabValues = response.Split(new char[] { ',' });

                    // Three fields are expected: result code, raw X and raw Y.
                    if (tabValues.Length >= 3)
                    {
                        string strResult = tabValues[0];

                        if (int.TryParse(strResult, out nResult))
                        {
                            if (nResult != 0)
                            {
                                errstring = nResult.ToString();
                            }
                            else
                            {
                                // Field 1 fills PCORawPositionX and field 2 fills PCORawPositionY.
                                // Both are parsed even if the first one fails.
                                string strValue1 = tabValues[1];
                                
                                double dblValue1;

                                if (double.TryParse(strValue1.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dblValue1))
                                {
                                    PCORawPositionX = dblValue1;
                                }
                                else
                                {
                                    errstring = cmdString + "() has failed: An Error has occurred during " + strValue1.Trim() + " converstion to double type";
                                }

                                string strValue2 = tabValues[2];

                                double dblValue2;

                                if (double.TryParse(strValue2.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dblValue2))
                                {
                                    PCORawPositionY = dblValue2;
                                }
                                else
                                {
                                    // If only Y fails to parse, PCORawPositionX still holds its
                                    // parsed value, but the method returns -1.
                                    errstring = cmdString + "() has failed: An Error has occurred during " + strValue2.Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            errstring = cmdString + "() has failed: An Error has occurred during " + strResult + " converstion to int type";
                        }

                    }
                    else
                    {
                        errstring = response;
                    }
                }
                else
                {
                    // An empty reply leaves both raw positions at double.MinValue.
                    LogResponseError("Error_005", out errstring, cmdString, response);  
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                string strErr = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");

                if (strErr.Length > 0)
                    errstring += strErr;
            }

            
            // Callers should use the two positions only after a 0 return, since -1 can come with
            // one of them already filled.
            if (!String.IsNullOrEmpty(errstring))
                return -1;

            return 0;
        }


        /// <summary>
        /// Get corrected profiler position in XY Group with given Position and parameters loaded in memory
        /// </summary>
        /// <param name="GroupName">Group name</param> 
        /// <param name="PositionX">Desired X user unit position</param>
        /// <param name="PositionY">Desired Y user unit position</param>
        /// <param name="CorrectedProfilerPositionX">Corrected profiler X user unit position</param>
        /// <param name="CorrectedProfilerPositionY">Corrected profiler Y user unit position</param>
        /// <param name="errstring">Error. If no error the string is empty</param>
        /// <returns>If it succeeds, the method returns 0. If it fails, the method returns -1. Error code could be found in outputted string.</returns>
        public int XYGroupPositionCorrectedProfilerGet(string GroupName, double PositionX, double PositionY, out double CorrectedProfilerPositionX, out double CorrectedProfilerPositionY, out string errstring)
        {
            errstring = string.Empty;
            // Both corrected positions default to double.MinValue until the reply's fields parse.
            CorrectedProfilerPositionX = double.MinValue;
            CorrectedProfilerPositionY = double.MinValue;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            /// Specific command formating
            string strCommand = "XYGroupPositionCorrectedProfilerGet";

            // The request layout matches the raw-encoder query: group, X, Y, then two double*
            // placeholders.
            string args = GroupName.Trim() + "," + PositionX.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + PositionY.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",double*,double*";

            string cmdString = strCommand + "(" + args;

            cmdString += ")";

            string response = string.Empty;
            int ret = m_socket.DeviceQuery(cmdString, out response);

            if (ret == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();

                    int nResult = 0;

                    string[] tabValues = response.Split(new char[] { ',' });

                    // Fewer than three fields makes the whole reply text the error, and both
                    // outputs remain at their sentinels.
                    if (tabValues.Length >= 3)
                    {
                        string strResult = tabValues[0];

                        if (int.TryParse(strResult, out nResult))
                        {
                            if (nResult != 0)
                            {
                                errstring = nResult.ToString();
                            }
                            else
                            {
                                // Field 1 fills CorrectedProfilerPositionX and field 2 fills
                                // CorrectedProfilerPositionY. Each is assigned independently of
                                // the other's success.
                                string strValue1 = tabValues[1];

                                double dblValue1;

                                if (double.TryParse(strValue1.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dblValue1))
                                {
                                    CorrectedProfilerPositionX = dblValue1;
                                }
                                else
                                {
                                    errstring = cmdString + "() has failed: An Error has occurred during " + strValue1.Trim() + " converstion to double type";
                                }

                                string strValue2 = tabValues[2];

                                double dblValue2;

                                if (double.TryParse(strValue2.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dblValue2))
                                {
                                    CorrectedProfilerPositionY = dblValue2;
                                }
                                else
                                {
                                    // When both coordinates fail, errstring describes only the Y
                                    // field, because its message is written last.
                                    errstring = cmdString + "() has failed: An Error has occurred during " + strValue2.Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            errstring = cmdString + "() has failed: An Error has occurred during " + strResult + " converstion to int type";
                        }

                    }
                    else
                    {
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, cmdString, response);                 
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                string strErr = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");

                if (strErr.Length > 0)
                    errstring += strErr;
            }

           
            // The result follows the same rule as every method here: a non-empty errstring means
            // -1.
            if (!String.IsNullOrEmpty(errstring))
                return -1;

            return 0;
        }

    }
}
