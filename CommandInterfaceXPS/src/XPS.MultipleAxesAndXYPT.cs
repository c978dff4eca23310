// CommandInterfaceXPSCS.cs : Defines XPS COMMAND INTERFACE REQUEST MESSAGE API functions.
//                            
using System;
using System.Globalization;
using System.Resources;
using Pelrevan.Communication.TCPIP;

namespace CommandInterfaceXPS
{
    /// <summary>
    /// class of XPS Interface
    /// </summary>
    public partial class XPS
    {
#region Positioner SGamma previous motion times
        /// <summary>
        /// Get in SettingTime and SettlingTime the previous motion times
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="SettingTime">Settling time</param>
        /// <param name="SettlingTime">Settling time</param>
        /// <param name="errstring">Error string returned by controller</param>
        /// <returns>Error code</returns>
        public int PositionerSGammaPreviousMotionTimesGet(string  PositionerName, out double SettingTime, out double SettlingTime, out string errstring)
        {
            // Success and failure travel together. The method returns -1 exactly when errstring
            // ends up non-empty and 0 otherwise. Clearing errstring first lets a run with no error
            // count as success.
            errstring = string.Empty;

            // Both outputs start at double.MinValue so a caller can spot a value that was never
            // filled in. They keep that sentinel on an early return, on a non-zero controller
            // code, or when their own reply field fails to parse.
            SettingTime = double.MinValue;
            SettlingTime = double.MinValue;

            // Test socket creation
            if (null == m_socket)
            {
                // The socket check comes before any parameter is read. With no socket, a null
                // PositionerName does no harm and the call returns -1 with the resource text for
                // Error_001. Once a socket exists, a null name throws NullReferenceException at
                // Trim.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Construct the message            
            string szAPI = "PositionerSGammaPreviousMotionTimesGet";
            // Each double* marker names one output slot the controller should fill. The reply is
            // expected to carry those values in the same order, right after the leading error
            // code.
            string szParam = PositionerName.Trim() + ",double*,double*";
            // For a positioner named GROUP1.POS the finished text is
            // PositionerSGammaPreviousMotionTimesGet(GROUP1.POS,double*,double*). The name is
            // inserted as is, with no quoting or escaping.
            string buffer = szAPI + "(" + szParam;
            
            // The closing parenthesis completes buffer, and that same complete call text is quoted
            // in every parse-failure message built below.
            buffer += ")";

            // DeviceQuery fills szReturn through its out parameter. The initial empty value only
            // satisfies definite assignment.
            string szReturn = string.Empty;
            // Send SendAndReceive
            int iRet = m_socket.DeviceQuery(buffer, out szReturn);

            // Three DeviceQuery results are handled. With 0 the reply is examined, and -2 and -1
            // each map to a resource message.
            if (iRet == 0)
            {
                // An empty reply goes to LogResponseError with the Error_005 key, the sent command
                // and the reply, and that call sets errstring through its out parameter. Splitting
                // an empty string would give one empty field and take the error-text branch.
                if (szReturn.Length > 0)
                {
                    // Trimming the whole reply strips surrounding whitespace and line endings
                    // before counting fields and before the last field is parsed.
                    szReturn = szReturn.Trim();
                    
                    int ipos = 0;
                    // The split happens at every comma. The fields only line up with the requested
                    // slots when no returned value itself contains a comma.
                    string[] substrings = szReturn.Split(',');
                    // Three fields are needed: the error code, then the two times. A shorter reply
                    // is not parsed at all; the whole trimmed reply becomes errstring, so the
                    // method returns -1 and both outputs stay at double.MinValue.
                    if (substrings.Length >= 3)
                    {
                        // split error code to detect if API call was successful.
                        if (int.TryParse(substrings[0], out ipos))
                        {
                            // A non-zero controller code is passed back as its decimal text. For
                            // example, a reply of "-17,0,0" gives errstring "-17" and a return of
                            // -1, and neither output is touched.
                            if (ipos != 0)
                            {
                                    errstring = ipos.ToString();
                            }
                            else
                            {
                                // call was successful
                                double doubleValue;
                                // Values are parsed with the invariant culture, so a dot is the
                                // decimal separator whatever the machine's regional settings.
                                // NumberStyles.Any also accepts a sign, an exponent and
                                // surrounding whitespace. Example: "0,0.0125,0.25" sets
                                // SettingTime to 0.0125 and SettlingTime to 0.25, leaves errstring
                                // empty and returns 0.
                                if (double.TryParse(substrings[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                                {
                                    SettingTime = doubleValue;
                                }
                                else
                                {
                                    // A bad field does not stop the next one from being parsed. If
                                    // both fail, the message about the second one overwrites the
                                    // first, so errstring names only the last failure.
                                    errstring = buffer + "() has failed: An Error has occurred during " + substrings[1].Trim() + " converstion to double type";
                                }

                                // This field is parsed independently of the first. A reply of
                                // "0,x,0.25" still sets SettlingTime to 0.25, leaves SettingTime
                                // at double.MinValue and returns -1 with a message naming x.
                                if (double.TryParse(substrings[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                                {
                                    SettlingTime = doubleValue;
                                }
                                else
                                {
                                    // Whatever was already parsed into SettingTime stays there
                                    // even though this failure makes the method return -1.
                                    errstring = buffer + "() has failed: An Error has occurred during " + substrings[2].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // The code field uses the default integer style and the current
                            // culture, unlike the value fields. When it is not an integer, the
                            // message quotes it untrimmed and no output is assigned.
                            errstring = buffer + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // the API returns error as string.
                        errstring = szReturn;
                    }
                }
                else
                {
                    // No return value : return error
                    LogResponseError("Error_005", out errstring, buffer, szReturn);
                }
            }
            else if (iRet == -2)
            {
                // A DeviceQuery result of -2 is reported with the same resource text as a missing
                // socket.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRet == -1)
            {
                // For -1 the Error_007 resource text is followed by whatever GetLastError reports.
                // The last TCP error is appended only when it is non-empty, so the message carries
                // the socket detail when one exists.
                string szTcpError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (szTcpError.Length > 0)
                {
                    errstring += szTcpError;
                }
            }

            // The result is decided from errstring alone, so every error branch above must leave a
            // non-empty string to produce -1.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }
#endregion

#region MultipleAxesPT group
        /// <summary>
        /// Verify trajectory has already been downloaded
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="TrajectoryFileName">Trajectory file name</param>
        /// <param name="errstring">Error string returned by controller</param>
        /// <returns>Error code</returns>
        public int MultipleAxesPTVerification(string  GroupName, string  TrajectoryFileName, out string  errstring)
        {
            // Sends a verification request for a trajectory file and checks only the leading
            // status code of the reply. The limits found by the controller are read afterwards
            // with MultipleAxesPTVerificationResultGet, which takes a positioner name rather than
            // this group name.
            errstring = string.Empty;
            // Test socket creation
            if (null == m_socket)
            {
                // The method fails here before either name is trimmed, so null arguments only
                // throw when a socket exists.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Construct the message            
            string szAPI = "MultipleAxesPTVerification";
            // Both names are trimmed and joined with one comma. For example, GroupName "MULTI "
            // and file "traj.trj" become MultipleAxesPTVerification(MULTI,traj.trj).
            string szParam = GroupName.Trim() + "," + TrajectoryFileName.Trim();
            string buffer = szAPI + "(" + szParam;
            
            buffer += ")";

            string szReturn = string.Empty;
            // Send SendAndReceive
            int iRet = m_socket.DeviceQuery(buffer, out szReturn);

            if (iRet == 0)
            {
                if (szReturn.Length > 0)
                {
                    // Trimming first keeps trailing whitespace or a line ending out of the split
                    // fields.
                    szReturn = szReturn.Trim();
                    
                    int ipos = 0;
                    string[] substrings = szReturn.Split(',');
                    // Even though nothing but the status is used, at least two fields are
                    // required. A reply made of a bare code such as "0" has one field, so it is
                    // copied into errstring and the method returns -1.
                    if (substrings.Length >= 2)
                    {
                        // split error code to detect if API call was successful.
                        if (int.TryParse(substrings[0], out ipos))
                        {
                            // Only the first field is inspected; anything after it is ignored. A
                            // non-zero code such as "-22,..." becomes errstring "-22" and the
                            // method returns -1.
                            if (ipos != 0)
                            {
                                    errstring = ipos.ToString();
                            }
                        }
                        else
                        {
                            // The failure text embeds the full command and the unparsed first
                            // field, which helps trace which call produced an unexpected reply.
                            errstring = buffer + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // the API returns error as string.
                        errstring = szReturn;
                    }
                }
                else
                {
                    // No return value : return error
                    LogResponseError("Error_005", out errstring, buffer, szReturn);
                }
            }
            else if (iRet == -2)
            {
                // Same handling as a missing socket: the Error_001 resource text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRet == -1)
            {
                // The Error_007 resource text, followed by the socket's last error when it has
                // one.
                string szTcpError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (szTcpError.Length > 0)
                {
                    errstring += szTcpError;
                }
            }

            // -1 whenever any branch above wrote to errstring, otherwise 0.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Get the result of previous MultipleAxesPTVerification
        /// </summary>
        /// <param name="PositionerName">Name of group and positioner</param>
        /// <param name="FileName">Trajectory file name</param>
        /// <param name="MinimumPosition">Minimum axis position allowable</param>
        /// <param name="MaximumPosition">Maximum axis position allowable</param>
        /// <param name="MaximumVelocity">Maximum axis absolute velocity found in file</param>
        /// <param name="MaximumAcceleration">Maximum axis absolute acceleration found in file</param>
        /// <param name="errstring">Error string returned by controller</param>
        /// <returns>Error code</returns>
        public int MultipleAxesPTVerificationResultGet(string  PositionerName, out string  FileName, out double  MinimumPosition, out double  MaximumPosition, out double  MaximumVelocity, out double  MaximumAcceleration, out string  errstring)
        {
            // Reads back what the controller recorded for a positioner during the last
            // verification: a file name and four limit values. Every output is reset first, the
            // name to empty and the numbers to double.MinValue, so a failed call never leaves a
            // caller's earlier values in place.
            errstring = string.Empty;
            FileName = string.Empty;
            MinimumPosition = double.MinValue;
            MaximumPosition = double.MinValue;
            MaximumVelocity = double.MinValue;
            MaximumAcceleration = double.MinValue;

            // Test socket creation
            if (null == m_socket)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Construct the message            
            string szAPI = "MultipleAxesPTVerificationResultGet";
            // The char* marker requests the file name and the four double* markers request the
            // numeric limits. The reply must list them in that order after the code.
            string szParam = PositionerName.Trim() + ",char*,double*,double*,double*,double*";
            string buffer = szAPI + "(" + szParam;
            
            buffer += ")";

            string szReturn = string.Empty;
            // Send SendAndReceive
            int iRet = m_socket.DeviceQuery(buffer, out szReturn);

            if (iRet == 0)
            {
                if (szReturn.Length > 0)
                {
                    szReturn = szReturn.Trim();
                    
                    int ipos = 0;
                    string[] substrings = szReturn.Split(',');
                    // Six fields are required: the code, the file name, then minimum position,
                    // maximum position, maximum velocity and maximum acceleration. With fewer, the
                    // raw reply becomes errstring and every output stays at its reset value.
                    if (substrings.Length >= 6)
                    {
                        // split error code to detect if API call was successful.
                        if (int.TryParse(substrings[0], out ipos))
                        {
                            // With a non-zero code nothing is assigned, not even FileName.
                            if (ipos != 0)
                            {
                                    errstring = ipos.ToString();
                            }
                            else
                            {
                                // call was successful
                                FileName = substrings[1].Trim();
                                // The file name is taken as trimmed text with no checking, so it
                                // is set even if every number after it fails. Example:
                                // "0,traj.trj,-10,10,5.5,20" gives traj.trj, -10, 10, 5.5 and 20,
                                // and returns 0.
                                double doubleValue;
                                // Each limit is parsed with the invariant culture and
                                // NumberStyles.Any, so values like "-1.5E-3" are accepted and the
                                // decimal separator is always a dot.
                                if (double.TryParse(substrings[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                                {
                                    MinimumPosition = doubleValue;
                                }
                                else
                                {
                                    // On failure MinimumPosition keeps double.MinValue, and
                                    // parsing continues with the following fields.
                                    errstring = buffer + "() has failed: An Error has occurred during " + substrings[2].Trim() + " converstion to double type";
                                }

                                if (double.TryParse(substrings[3].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                                {
                                    MaximumPosition = doubleValue;
                                }
                                else
                                {
                                    // Overwrites any earlier parse message, so only the last
                                    // failing field is named in errstring.
                                    errstring = buffer + "() has failed: An Error has occurred during " + substrings[3].Trim() + " converstion to double type";
                                }

                                if (double.TryParse(substrings[4].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                                {
                                    MaximumVelocity = doubleValue;
                                }
                                else
                                {
                                    // MaximumVelocity stays at double.MinValue if its field is not
                                    // a number, while the other limits keep whatever they parsed.
                                    errstring = buffer + "() has failed: An Error has occurred during " + substrings[4].Trim() + " converstion to double type";
                                }

                                if (double.TryParse(substrings[5].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                                {
                                    MaximumAcceleration = doubleValue;
                                }
                                else
                                {
                                    // This is the last field checked, so its message wins over any
                                    // earlier failure. Any limits that did parse remain set even
                                    // though the method returns -1.
                                    errstring = buffer + "() has failed: An Error has occurred during " + substrings[5].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // Not an integer code: nothing is assigned, and the message quotes the
                            // raw first field.
                            errstring = buffer + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // the API returns error as string.
                        errstring = szReturn;
                    }
                }
                else
                {
                    // No return value : return error
                    LogResponseError("Error_005", out errstring, buffer, szReturn);
                }
            }
            else if (iRet == -2)
            {
                // -2 reuses the Error_001 resource text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRet == -1)
            {
                // The -1 path combines the Error_007 resource text with any non-empty last TCP
                // error.
                string szTcpError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (szTcpError.Length > 0)
                {
                    errstring += szTcpError;
                }
            }

            // Any text in errstring, from the controller code, a parse failure or the transport,
            // yields -1.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Execute the trajectory
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="TrajectoryFileName">Trajectory file name</param>
        /// <param name="ExecutionNumber">Number of times to execute the file</param>
        /// <param name="errstring">Error string returned by controller</param>
        /// <returns>Error code</returns>
        public int MultipleAxesPTExecution(string  GroupName, string  TrajectoryFileName, int  ExecutionNumber, out string  errstring)
        {
            // Starts running a trajectory file on a group a given number of times. Only the
            // leading status code of the reply is checked.
            errstring = string.Empty;
            // Test socket creation
            if (null == m_socket)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Construct the message            
            string szAPI = "MultipleAxesPTExecution";
            // ExecutionNumber is written with invariant formatting. Group MULTI, file traj.trj and
            // 3 give MultipleAxesPTExecution(MULTI,traj.trj,3). No range check is made here, so
            // zero or negative counts are sent unchanged.
            string szParam = GroupName.Trim() + "," + TrajectoryFileName.Trim() + "," + ExecutionNumber.ToString(NumberFormatInfo.InvariantInfo);
            string buffer = szAPI + "(" + szParam;
            
            buffer += ")";

            string szReturn = string.Empty;
            // Send SendAndReceive
            int iRet = m_socket.DeviceQuery(buffer, out szReturn);

            if (iRet == 0)
            {
                if (szReturn.Length > 0)
                {
                    szReturn = szReturn.Trim();
                    
                    int ipos = 0;
                    string[] substrings = szReturn.Split(',');
                    // A reply needs at least two fields. A bare code is handled as error text and
                    // returns -1.
                    if (substrings.Length >= 2)
                    {
                        // split error code to detect if API call was successful.
                        if (int.TryParse(substrings[0], out ipos))
                        {
                            // A non-zero code is returned as text in errstring, and the method
                            // result is -1.
                            if (ipos != 0)
                            {
                                    errstring = ipos.ToString();
                            }
                        }
                        else
                        {
                            // The message quotes both the sent command and the raw code field.
                            errstring = buffer + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // the API returns error as string.
                        errstring = szReturn;
                    }
                }
                else
                {
                    // No return value : return error
                    LogResponseError("Error_005", out errstring, buffer, szReturn);
                }
            }
            else if (iRet == -2)
            {
                // -2 is mapped to the Error_001 resource text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRet == -1)
            {
                // -1 gives the Error_007 resource text plus any non-empty last TCP error.
                string szTcpError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (szTcpError.Length > 0)
                {
                    errstring += szTcpError;
                }
            }

            // Only the presence of error text decides the -1 return.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Get file name, current element number for MultipleAxesPT execution in progress
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="FileName">Trajectory file name</param>
        /// <param name="CurrentElementNumber">Return the number of current element number (-1 if trajectory is not being executed)</param>
        /// <param name="errstring">Error string returned by controller</param>
        /// <returns>Error code</returns>
        public int MultipleAxesPTParametersGet(string  GroupName, out string  FileName, out int  CurrentElementNumber, out string  errstring)
        {
            // Reads the file name and current element of a running trajectory.
            // CurrentElementNumber starts at int.MinValue, which differs from the -1 the doc
            // comment gives for a trajectory not being executed. That lets a caller tell a failed
            // call from an idle group.
            errstring = string.Empty;
            FileName = string.Empty;
            CurrentElementNumber = int.MinValue;

            // Test socket creation
            if (null == m_socket)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Construct the message            
            string szAPI = "MultipleAxesPTParametersGet";
            // The char* and int* markers request the file name and the element number, in that
            // order.
            string szParam = GroupName.Trim() + ",char*,int*";
            string buffer = szAPI + "(" + szParam;
            
            buffer += ")";

            string szReturn = string.Empty;
            // Send SendAndReceive
            int iRet = m_socket.DeviceQuery(buffer, out szReturn);

            if (iRet == 0)
            {
                if (szReturn.Length > 0)
                {
                    szReturn = szReturn.Trim();
                    
                    int ipos = 0;
                    string[] substrings = szReturn.Split(',');
                    // Three fields are required: code, file name and element number. A shorter
                    // reply is copied into errstring and both outputs stay at their reset values.
                    if (substrings.Length >= 3)
                    {
                        // split error code to detect if API call was successful.
                        if (int.TryParse(substrings[0], out ipos))
                        {
                            // A non-zero code leaves FileName empty and CurrentElementNumber at
                            // int.MinValue.
                            if (ipos != 0)
                            {
                                    errstring = ipos.ToString();
                            }
                            else
                            {
                                // call was successful
                                FileName = substrings[1].Trim();
                                // Example: "0,traj.trj,12" sets FileName to traj.trj and
                                // CurrentElementNumber to 12. "0,traj.trj,-1" returns -1 as the
                                // element number with a method result of 0.
                                int intValue;
                                // Parsed with NumberStyles.Any and the invariant culture. A value
                                // outside the Int32 range fails, leaving int.MinValue and an error
                                // message while FileName keeps its text.
                                if (int.TryParse(substrings[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out intValue))
                                {
                                    CurrentElementNumber = intValue;
                                }
                                else
                                {
                                    // FileName was already assigned before this point, so it
                                    // survives the failure and the -1 return.
                                    errstring = buffer + "() has failed: An Error has occurred during " + substrings[2].Trim() + " converstion to Int32 type";
                                }
                            }
                        }
                        else
                        {
                            // The code field could not be read as an integer, so neither output is
                            // set.
                            errstring = buffer + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // the API returns error as string.
                        errstring = szReturn;
                    }
                }
                else
                {
                    // No return value : return error
                    LogResponseError("Error_005", out errstring, buffer, szReturn);
                }
            }
            else if (iRet == -2)
            {
                // -2 gives the Error_001 resource text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRet == -1)
            {
                // -1 gives the Error_007 resource text with any non-empty last TCP error appended.
                string szTcpError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (szTcpError.Length > 0)
                {
                    errstring += szTcpError;
                }
            }

            // Non-empty errstring from any path becomes -1.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// PT pulse output configuration
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="StartElement">First element number where pulse is generated</param>
        /// <param name="EndElement">Last element number where pulse is generated</param>
        /// <param name="TimeInterval">Must be >= 100 microseconds (This is a multiple of HardwareInterruptPeriod)</param>
        /// <param name="errstring">Error string returned by controller</param>
        /// <returns>Error code</returns>
        public int MultipleAxesPTPulseOutputSet(string  GroupName, int  StartElement, int  EndElement, double  TimeInterval, out string  errstring)
        {
            // Sends a pulse output window and interval for a group and checks only the reply's
            // status code.
            errstring = string.Empty;
            // Test socket creation
            if (null == m_socket)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Construct the message            
            string szAPI = "MultipleAxesPTPulseOutputSet";
            // TimeInterval is formatted with the m_strPrecision format string and the invariant
            // culture. The number of digits sent therefore depends on that field, and a value
            // finer than the format allows is sent rounded. StartElement and EndElement are not
            // compared or range checked, and the minimum interval in the doc comment is not
            // enforced here.
            string szParam = GroupName.Trim() + "," + StartElement.ToString(NumberFormatInfo.InvariantInfo) + "," + EndElement.ToString(NumberFormatInfo.InvariantInfo) + "," + TimeInterval.ToString(m_strPrecision, NumberFormatInfo.InvariantInfo);
            string buffer = szAPI + "(" + szParam;
            
            buffer += ")";

            string szReturn = string.Empty;
            // Send SendAndReceive
            int iRet = m_socket.DeviceQuery(buffer, out szReturn);

            if (iRet == 0)
            {
                if (szReturn.Length > 0)
                {
                    szReturn = szReturn.Trim();
                    
                    int ipos = 0;
                    string[] substrings = szReturn.Split(',');
                    // At least two fields are needed, even though only the code is read.
                    if (substrings.Length >= 2)
                    {
                        // split error code to detect if API call was successful.
                        if (int.TryParse(substrings[0], out ipos))
                        {
                            // A non-zero code comes back as its text in errstring, and the method
                            // returns -1.
                            if (ipos != 0)
                            {
                                    errstring = ipos.ToString();
                            }
                        }
                        else
                        {
                            // The unparsable first field is quoted together with the full command
                            // text.
                            errstring = buffer + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // the API returns error as string.
                        errstring = szReturn;
                    }
                }
                else
                {
                    // No return value : return error
                    LogResponseError("Error_005", out errstring, buffer, szReturn);
                }
            }
            else if (iRet == -2)
            {
                // -2 uses the Error_001 resource text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRet == -1)
            {
                // -1 uses the Error_007 resource text plus any non-empty last TCP error.
                string szTcpError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (szTcpError.Length > 0)
                {
                    errstring += szTcpError;
                }
            }

            // The return value follows from whether errstring holds any text.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Get PT pulse output configuration
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="StartElement">First element number where pulse is generated</param>
        /// <param name="EndElement">Last element number where pulse is generated</param>
        /// <param name="TimeInterval">Must be >= 100 microseconds (This is a multiple of HardwareInterruptPeriod)</param>
        /// <param name="errstring">Error string returned by controller</param>
        /// <returns>Error code</returns>
        public int MultipleAxesPTPulseOutputGet(string  GroupName, out int  StartElement, out int  EndElement, out double  TimeInterval, out string  errstring)
        {
            // Reads back the pulse output window and interval of a group. The two element numbers
            // start at int.MinValue and the interval at double.MinValue, so a caller can spot any
            // field left unset.
            errstring = string.Empty;
            StartElement = int.MinValue;
            EndElement = int.MinValue;
            TimeInterval = double.MinValue;

            // Test socket creation
            if (null == m_socket)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Construct the message            
            string szAPI = "MultipleAxesPTPulseOutputGet";
            // The markers request two ints and one double, which must arrive in that order after
            // the code.
            string szParam = GroupName.Trim() + ",int*,int*,double*";
            string buffer = szAPI + "(" + szParam;
            
            buffer += ")";

            string szReturn = string.Empty;
            // Send SendAndReceive
            int iRet = m_socket.DeviceQuery(buffer, out szReturn);

            if (iRet == 0)
            {
                if (szReturn.Length > 0)
                {
                    szReturn = szReturn.Trim();
                    
                    int ipos = 0;
                    string[] substrings = szReturn.Split(',');
                    // Four fields are needed: code, start element, end element and interval. With
                    // fewer, all three outputs keep their sentinels.
                    if (substrings.Length >= 4)
                    {
                        // split error code to detect if API call was successful.
                        if (int.TryParse(substrings[0], out ipos))
                        {
                            // A non-zero code skips all parsing.
                            if (ipos != 0)
                            {
                                    errstring = ipos.ToString();
                            }
                            else
                            {
                                // call was successful
                                int intValue;
                                // Example: "0,1,100,0.0001" sets StartElement 1, EndElement 100
                                // and TimeInterval 0.0001, and returns 0.
                                if (int.TryParse(substrings[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out intValue))
                                {
                                    StartElement = intValue;
                                }
                                else
                                {
                                    // StartElement stays at int.MinValue, but EndElement and
                                    // TimeInterval are still parsed.
                                    errstring = buffer + "() has failed: An Error has occurred during " + substrings[1].Trim() + " converstion to Int32 type";
                                }

                                // The same intValue variable is reused; it only reaches EndElement
                                // when this parse succeeds.
                                if (int.TryParse(substrings[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out intValue))
                                {
                                    EndElement = intValue;
                                }
                                else
                                {
                                    errstring = buffer + "() has failed: An Error has occurred during " + substrings[2].Trim() + " converstion to Int32 type";
                                }

                                // The interval is parsed as a double with the invariant culture,
                                // independent of the two integers before it.
                                double doubleValue;
                                if (double.TryParse(substrings[3].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                                {
                                    TimeInterval = doubleValue;
                                }
                                else
                                {
                                    // The last check, so its message overwrites any earlier
                                    // element-number failure.
                                    errstring = buffer + "() has failed: An Error has occurred during " + substrings[3].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // The code could not be read, so all three outputs keep their
                            // sentinels.
                            errstring = buffer + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // the API returns error as string.
                        errstring = szReturn;
                    }
                }
                else
                {
                    // No return value : return error
                    LogResponseError("Error_005", out errstring, buffer, szReturn);
                }
            }
            else if (iRet == -2)
            {
                // -2 gives the Error_001 resource text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRet == -1)
            {
                // -1 gives the Error_007 resource text with any non-empty last TCP error.
                string szTcpError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (szTcpError.Length > 0)
                {
                    errstring += szTcpError;
                }
            }

            // Outputs that did parse keep their values even when -1 is returned here.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Load PVT part in controller memory
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="TrajectoryPart">Part of trajectory (START or MAIN or END)</param>
        /// <param name="errstring">Error string returned by controller</param>
        /// <returns>Error code</returns>
        public int MultipleAxesPTLoadToMemory(string  GroupName, string  TrajectoryPart, out string  errstring)
        {
            // Asks the controller to load one named part of a trajectory for a group, and checks
            // only the status code.
            errstring = string.Empty;
            // Test socket creation
            if (null == m_socket)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Construct the message            
            string szAPI = "MultipleAxesPTLoadToMemory";
            // TrajectoryPart is only trimmed; its case and its membership among the part names
            // listed in the doc comment are not checked here. For example, "MAIN" gives
            // MultipleAxesPTLoadToMemory(MULTI,MAIN).
            string szParam = GroupName.Trim() + "," + TrajectoryPart.Trim();
            string buffer = szAPI + "(" + szParam;
            
            buffer += ")";

            string szReturn = string.Empty;
            // Send SendAndReceive
            int iRet = m_socket.DeviceQuery(buffer, out szReturn);

            if (iRet == 0)
            {
                if (szReturn.Length > 0)
                {
                    szReturn = szReturn.Trim();
                    
                    int ipos = 0;
                    string[] substrings = szReturn.Split(',');
                    // A reply with a single field is treated as error text and returns -1.
                    if (substrings.Length >= 2)
                    {
                        // split error code to detect if API call was successful.
                        if (int.TryParse(substrings[0], out ipos))
                        {
                            // A non-zero code is reported as its text, and the method returns -1.
                            if (ipos != 0)
                            {
                                    errstring = ipos.ToString();
                            }
                        }
                        else
                        {
                            // The message names the command and the raw first field.
                            errstring = buffer + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // the API returns error as string.
                        errstring = szReturn;
                    }
                }
                else
                {
                    // No return value : return error
                    LogResponseError("Error_005", out errstring, buffer, szReturn);
                }
            }
            else if (iRet == -2)
            {
                // -2 is mapped to the Error_001 resource text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRet == -1)
            {
                // -1 appends any non-empty last TCP error to the Error_007 resource text.
                string szTcpError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (szTcpError.Length > 0)
                {
                    errstring += szTcpError;
                }
            }

            // -1 exactly when errstring is non-empty.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Reset PVT part in controller memory
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="errstring">Error string returned by controller</param>
        /// <returns>Error code</returns>
        public int MultipleAxesPTResetInMemory(string  GroupName, out string  errstring)
        {
            // Sends a reset of the group's in-memory trajectory parts and checks the status code
            // of the reply.
            errstring = string.Empty;
            // Test socket creation
            if (null == m_socket)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Construct the message            
            string szAPI = "MultipleAxesPTResetInMemory";
            // Only the trimmed group name is sent. For example, MULTI gives
            // MultipleAxesPTResetInMemory(MULTI).
            string szParam = GroupName.Trim();
            string buffer = szAPI + "(" + szParam;
            
            buffer += ")";

            string szReturn = string.Empty;
            // Send SendAndReceive
            int iRet = m_socket.DeviceQuery(buffer, out szReturn);

            if (iRet == 0)
            {
                if (szReturn.Length > 0)
                {
                    szReturn = szReturn.Trim();
                    
                    int ipos = 0;
                    string[] substrings = szReturn.Split(',');
                    // Two fields are still required, so a bare status code is returned as an error
                    // string.
                    if (substrings.Length >= 2)
                    {
                        // split error code to detect if API call was successful.
                        if (int.TryParse(substrings[0], out ipos))
                        {
                            // A non-zero controller code becomes errstring, and the method returns
                            // -1.
                            if (ipos != 0)
                            {
                                    errstring = ipos.ToString();
                            }
                        }
                        else
                        {
                            // The first field was not an integer, so it is quoted with the full
                            // command.
                            errstring = buffer + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // the API returns error as string.
                        errstring = szReturn;
                    }
                }
                else
                {
                    // No return value : return error
                    LogResponseError("Error_005", out errstring, buffer, szReturn);
                }
            }
            else if (iRet == -2)
            {
                // -2 gives the Error_001 resource text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRet == -1)
            {
                // -1 gives the Error_007 resource text followed by any non-empty last TCP error.
                string szTcpError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (szTcpError.Length > 0)
                {
                    errstring += szTcpError;
                }
            }

            // Any error text produces -1.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }
#endregion

#region XYPT group
        /// <summary>
        /// Verify trajectory has already been downloaded
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="TrajectoryFileName">Trajectory file name</param>
        /// <param name="errstring">Error string returned by controller</param>
        /// <returns>Error code</returns>
        public int XYPTVerification(string  GroupName, string  TrajectoryFileName, out string  errstring)
        {
            // Requests verification of a trajectory file for an XY group. It builds the call and
            // reads the reply the same way as MultipleAxesPTVerification, differing only in the
            // command name.
            errstring = string.Empty;
            // Test socket creation
            if (null == m_socket)
            {
                // No socket means -1 before the names are read.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Construct the message            
            string szAPI = "XYPTVerification";
            // The trimmed group and file names are joined with a comma. For example, "XY" and
            // "path.trj" become XYPTVerification(XY,path.trj).
            string szParam = GroupName.Trim() + "," + TrajectoryFileName.Trim();
            string buffer = szAPI + "(" + szParam;
            
            buffer += ")";

            string szReturn = string.Empty;
            // Send SendAndReceive
            int iRet = m_socket.DeviceQuery(buffer, out szReturn);

            if (iRet == 0)
            {
                if (szReturn.Length > 0)
                {
                    szReturn = szReturn.Trim();
                    
                    int ipos = 0;
                    string[] substrings = szReturn.Split(',');
                    // At least two fields are needed, so a reply holding only "0" is returned as
                    // error text with -1.
                    if (substrings.Length >= 2)
                    {
                        // split error code to detect if API call was successful.
                        if (int.TryParse(substrings[0], out ipos))
                        {
                            // Only the code matters; other fields are ignored.
                            if (ipos != 0)
                            {
                                    errstring = ipos.ToString();
                            }
                        }
                        else
                        {
                            // The failure text quotes the command and the raw first field.
                            errstring = buffer + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // the API returns error as string.
                        errstring = szReturn;
                    }
                }
                else
                {
                    // No return value : return error
                    LogResponseError("Error_005", out errstring, buffer, szReturn);
                }
            }
            else if (iRet == -2)
            {
                // -2 shares the Error_001 resource text with the missing-socket case.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRet == -1)
            {
                // -1 gives the Error_007 resource text plus any non-empty last TCP error.
                string szTcpError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (szTcpError.Length > 0)
                {
                    errstring += szTcpError;
                }
            }

            // Result decided from errstring alone.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Get the result of previous XYPTVerification
        /// </summary>
        /// <param name="PositionerName">Name of group and positioner</param>
        /// <param name="FileName">Trajectory file name</param>
        /// <param name="MinimumPosition">Minimum axis position allowable</param>
        /// <param name="MaximumPosition">Maximum axis position allowable</param>
        /// <param name="MaximumVelocity">Maximum axis absolute velocity found in file</param>
        /// <param name="MaximumAcceleration">Maximum axis absolute acceleration found in file</param>
        /// <param name="errstring">Error string returned by controller</param>
        /// <returns>Error code</returns>
        public int XYPTVerificationResultGet(string  PositionerName, out string  FileName, out double  MinimumPosition, out double  MaximumPosition, out double  MaximumVelocity, out double  MaximumAcceleration, out string  errstring)
        {
            // Reads the file name and four limits recorded by the last XY verification for a
            // positioner. All outputs are reset first, the name to empty and the numbers to
            // double.MinValue.
            errstring = string.Empty;
            FileName = string.Empty;
            MinimumPosition = double.MinValue;
            MaximumPosition = double.MinValue;
            MaximumVelocity = double.MinValue;
            MaximumAcceleration = double.MinValue;

            // Test socket creation
            if (null == m_socket)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Construct the message            
            string szAPI = "XYPTVerificationResultGet";
            // One char* and four double* markers; the reply must follow this order after its code.
            string szParam = PositionerName.Trim() + ",char*,double*,double*,double*,double*";
            string buffer = szAPI + "(" + szParam;
            
            buffer += ")";

            string szReturn = string.Empty;
            // Send SendAndReceive
            int iRet = m_socket.DeviceQuery(buffer, out szReturn);

            if (iRet == 0)
            {
                if (szReturn.Length > 0)
                {
                    szReturn = szReturn.Trim();
                    
                    int ipos = 0;
                    string[] substrings = szReturn.Split(',');
                    // Six fields are needed. With fewer, the whole reply becomes errstring and the
                    // outputs keep their reset values.
                    if (substrings.Length >= 6)
                    {
                        // split error code to detect if API call was successful.
                        if (int.TryParse(substrings[0], out ipos))
                        {
                            // A non-zero code leaves every output untouched.
                            if (ipos != 0)
                            {
                                    errstring = ipos.ToString();
                            }
                            else
                            {
                                // call was successful
                                FileName = substrings[1].Trim();
                                // FileName is set as plain trimmed text before any number is
                                // checked. Example: "0,path.trj,0,50,12.5,100" gives path.trj, 0,
                                // 50, 12.5 and 100.
                                double doubleValue;
                                // The invariant culture and NumberStyles.Any are used, so a dot is
                                // the decimal separator and exponents are accepted.
                                if (double.TryParse(substrings[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                                {
                                    MinimumPosition = doubleValue;
                                }
                                else
                                {
                                    // A failed minimum position does not stop the remaining limits
                                    // from being parsed.
                                    errstring = buffer + "() has failed: An Error has occurred during " + substrings[2].Trim() + " converstion to double type";
                                }

                                if (double.TryParse(substrings[3].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                                {
                                    MaximumPosition = doubleValue;
                                }
                                else
                                {
                                    // Replaces any earlier message, so errstring reports only the
                                    // latest failing field.
                                    errstring = buffer + "() has failed: An Error has occurred during " + substrings[3].Trim() + " converstion to double type";
                                }

                                if (double.TryParse(substrings[4].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                                {
                                    MaximumVelocity = doubleValue;
                                }
                                else
                                {
                                    // MaximumVelocity keeps double.MinValue when its field is not
                                    // numeric.
                                    errstring = buffer + "() has failed: An Error has occurred during " + substrings[4].Trim() + " converstion to double type";
                                }

                                if (double.TryParse(substrings[5].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                                {
                                    MaximumAcceleration = doubleValue;
                                }
                                else
                                {
                                    // Last field checked; its message is the one left if several
                                    // fail, and the parsed limits remain set.
                                    errstring = buffer + "() has failed: An Error has occurred during " + substrings[5].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // The code is not an integer, so nothing is assigned.
                            errstring = buffer + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // the API returns error as string.
                        errstring = szReturn;
                    }
                }
                else
                {
                    // No return value : return error
                    LogResponseError("Error_005", out errstring, buffer, szReturn);
                }
            }
            else if (iRet == -2)
            {
                // -2 is mapped to the Error_001 resource text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRet == -1)
            {
                // -1 gives the Error_007 resource text and any non-empty last TCP error.
                string szTcpError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (szTcpError.Length > 0)
                {
                    errstring += szTcpError;
                }
            }

            // -1 whenever errstring holds text.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Execute the trajectory
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="TrajectoryFileName">Trajectory file name</param>
        /// <param name="ExecutionNumber">Number of times to execute the file</param>
        /// <param name="errstring">Error string returned by controller</param>
        /// <returns>Error code</returns>
        public int XYPTExecution(string  GroupName, string  TrajectoryFileName, int  ExecutionNumber, out string  errstring)
        {
            // Starts an XY trajectory file a given number of times and checks only the status
            // code.
            errstring = string.Empty;
            // Test socket creation
            if (null == m_socket)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Construct the message            
            string szAPI = "XYPTExecution";
            // The count is written with invariant formatting. "XY", "path.trj" and 2 give
            // XYPTExecution(XY,path.trj,2), and the count is not range checked.
            string szParam = GroupName.Trim() + "," + TrajectoryFileName.Trim() + "," + ExecutionNumber.ToString(NumberFormatInfo.InvariantInfo);
            string buffer = szAPI + "(" + szParam;
            
            buffer += ")";

            string szReturn = string.Empty;
            // Send SendAndReceive
            int iRet = m_socket.DeviceQuery(buffer, out szReturn);

            if (iRet == 0)
            {
                if (szReturn.Length > 0)
                {
                    szReturn = szReturn.Trim();
                    
                    int ipos = 0;
                    string[] substrings = szReturn.Split(',');
                    // A reply of one field is handled as an error string.
                    if (substrings.Length >= 2)
                    {
                        // split error code to detect if API call was successful.
                        if (int.TryParse(substrings[0], out ipos))
                        {
                            // A non-zero code is returned as text with -1.
                            if (ipos != 0)
                            {
                                    errstring = ipos.ToString();
                            }
                        }
                        else
                        {
                            // The message quotes the command and the unparsed code.
                            errstring = buffer + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // the API returns error as string.
                        errstring = szReturn;
                    }
                }
                else
                {
                    // No return value : return error
                    LogResponseError("Error_005", out errstring, buffer, szReturn);
                }
            }
            else if (iRet == -2)
            {
                // -2 gives the Error_001 resource text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRet == -1)
            {
                // -1 gives the Error_007 resource text with any non-empty last TCP error.
                string szTcpError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (szTcpError.Length > 0)
                {
                    errstring += szTcpError;
                }
            }

            // Only error text decides the -1.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Get file name, current element number for XYPT execution in progress
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="FileName">Trajectory file name</param>
        /// <param name="CurrentElementNumber">Return the number of current element number (-1 if trajectory is not being executed)</param>
        /// <param name="errstring">Error string returned by controller</param>
        /// <returns>Error code</returns>
        public int XYPTParametersGet(string  GroupName, out string  FileName, out int  CurrentElementNumber, out string  errstring)
        {
            // Reads the file name and current element of a running XY trajectory. int.MinValue
            // marks an element number never filled, which is distinct from the -1 the doc comment
            // gives for an idle trajectory.
            errstring = string.Empty;
            FileName = string.Empty;
            CurrentElementNumber = int.MinValue;

            // Test socket creation
            if (null == m_socket)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Construct the message            
            string szAPI = "XYPTParametersGet";
            // Requests a string then an int after the status code.
            string szParam = GroupName.Trim() + ",char*,int*";
            string buffer = szAPI + "(" + szParam;
            
            buffer += ")";

            string szReturn = string.Empty;
            // Send SendAndReceive
            int iRet = m_socket.DeviceQuery(buffer, out szReturn);

            if (iRet == 0)
            {
                if (szReturn.Length > 0)
                {
                    szReturn = szReturn.Trim();
                    
                    int ipos = 0;
                    string[] substrings = szReturn.Split(',');
                    // Three fields are needed. Otherwise the raw reply becomes errstring and both
                    // outputs stay reset.
                    if (substrings.Length >= 3)
                    {
                        // split error code to detect if API call was successful.
                        if (int.TryParse(substrings[0], out ipos))
                        {
                            // A non-zero code leaves both outputs at their reset values.
                            if (ipos != 0)
                            {
                                    errstring = ipos.ToString();
                            }
                            else
                            {
                                // call was successful
                                FileName = substrings[1].Trim();
                                // Example: "0,path.trj,7" gives FileName path.trj and
                                // CurrentElementNumber 7 with a return of 0.
                                int intValue;
                                // Invariant culture with NumberStyles.Any. An out-of-range value
                                // fails and keeps int.MinValue.
                                if (int.TryParse(substrings[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out intValue))
                                {
                                    CurrentElementNumber = intValue;
                                }
                                else
                                {
                                    // FileName has already been set and stays set despite this
                                    // failure.
                                    errstring = buffer + "() has failed: An Error has occurred during " + substrings[2].Trim() + " converstion to Int32 type";
                                }
                            }
                        }
                        else
                        {
                            // Code not an integer, so neither output is assigned.
                            errstring = buffer + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // the API returns error as string.
                        errstring = szReturn;
                    }
                }
                else
                {
                    // No return value : return error
                    LogResponseError("Error_005", out errstring, buffer, szReturn);
                }
            }
            else if (iRet == -2)
            {
                // -2 gives the Error_001 resource text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRet == -1)
            {
                // -1 gives the Error_007 resource text plus any non-empty last TCP error.
                string szTcpError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (szTcpError.Length > 0)
                {
                    errstring += szTcpError;
                }
            }

            // -1 if errstring is non-empty.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// PT pulse output configuration
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="StartElement">First element number where pulse is generated</param>
        /// <param name="EndElement">Last element number where pulse is generated</param>
        /// <param name="TimeInterval">Must be >= 100 microseconds (This is a multiple of HardwareInterruptPeriod)</param>
        /// <param name="errstring">Error string returned by controller</param>
        /// <returns>Error code</returns>
        public int XYPTPulseOutputSet(string  GroupName, int  StartElement, int  EndElement, double  TimeInterval, out string  errstring)
        {
            // Sends the pulse output window and interval for an XY group and checks the status
            // code of the reply.
            errstring = string.Empty;
            // Test socket creation
            if (null == m_socket)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Construct the message            
            string szAPI = "XYPTPulseOutputSet";
            // The interval uses the m_strPrecision format with the invariant culture, so its
            // digits are set by that field. The element numbers are sent as given, without
            // ordering or range checks.
            string szParam = GroupName.Trim() + "," + StartElement.ToString(NumberFormatInfo.InvariantInfo) + "," + EndElement.ToString(NumberFormatInfo.InvariantInfo) + "," + TimeInterval.ToString(m_strPrecision, NumberFormatInfo.InvariantInfo);
            string buffer = szAPI + "(" + szParam;
            
            buffer += ")";

            string szReturn = string.Empty;
            // Send SendAndReceive
            int iRet = m_socket.DeviceQuery(buffer, out szReturn);

            if (iRet == 0)
            {
                if (szReturn.Length > 0)
                {
                    szReturn = szReturn.Trim();
                    
                    int ipos = 0;
                    string[] substrings = szReturn.Split(',');
                    // Two fields are required even though only the code is used.
                    if (substrings.Length >= 2)
                    {
                        // split error code to detect if API call was successful.
                        if (int.TryParse(substrings[0], out ipos))
                        {
                            // A non-zero code becomes errstring and yields -1.
                            if (ipos != 0)
                            {
                                    errstring = ipos.ToString();
                            }
                        }
                        else
                        {
                            // The message quotes the full command and the raw code field.
                            errstring = buffer + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // the API returns error as string.
                        errstring = szReturn;
                    }
                }
                else
                {
                    // No return value : return error
                    LogResponseError("Error_005", out errstring, buffer, szReturn);
                }
            }
            else if (iRet == -2)
            {
                // -2 gives the Error_001 resource text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRet == -1)
            {
                // -1 gives the Error_007 resource text and any non-empty last TCP error.
                string szTcpError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (szTcpError.Length > 0)
                {
                    errstring += szTcpError;
                }
            }

            // The return follows errstring.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Get PT pulse output configuration
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="StartElement">First element number where pulse is generated</param>
        /// <param name="EndElement">Last element number where pulse is generated</param>
        /// <param name="TimeInterval">Must be >= 100 microseconds (This is a multiple of HardwareInterruptPeriod)</param>
        /// <param name="errstring">Error string returned by controller</param>
        /// <returns>Error code</returns>
        public int XYPTPulseOutputGet(string  GroupName, out int  StartElement, out int  EndElement, out double  TimeInterval, out string  errstring)
        {
            // Reads back the XY pulse output window and interval. The integers start at
            // int.MinValue and the interval at double.MinValue.
            errstring = string.Empty;
            StartElement = int.MinValue;
            EndElement = int.MinValue;
            TimeInterval = double.MinValue;

            // Test socket creation
            if (null == m_socket)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Construct the message            
            string szAPI = "XYPTPulseOutputGet";
            // Two int markers then one double marker, matched in order against the reply fields.
            string szParam = GroupName.Trim() + ",int*,int*,double*";
            string buffer = szAPI + "(" + szParam;
            
            buffer += ")";

            string szReturn = string.Empty;
            // Send SendAndReceive
            int iRet = m_socket.DeviceQuery(buffer, out szReturn);

            if (iRet == 0)
            {
                if (szReturn.Length > 0)
                {
                    szReturn = szReturn.Trim();
                    
                    int ipos = 0;
                    string[] substrings = szReturn.Split(',');
                    // Four fields are required; otherwise the raw reply is the error and the
                    // sentinels remain.
                    if (substrings.Length >= 4)
                    {
                        // split error code to detect if API call was successful.
                        if (int.TryParse(substrings[0], out ipos))
                        {
                            // With a non-zero code no field is parsed.
                            if (ipos != 0)
                            {
                                    errstring = ipos.ToString();
                            }
                            else
                            {
                                // call was successful
                                int intValue;
                                // Example: "0,5,50,0.001" sets StartElement 5, EndElement 50 and
                                // TimeInterval 0.001.
                                if (int.TryParse(substrings[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out intValue))
                                {
                                    StartElement = intValue;
                                }
                                else
                                {
                                    // StartElement keeps int.MinValue, and the remaining fields
                                    // are still parsed.
                                    errstring = buffer + "() has failed: An Error has occurred during " + substrings[1].Trim() + " converstion to Int32 type";
                                }

                                // EndElement is assigned only when this parse succeeds, even
                                // though intValue is shared.
                                if (int.TryParse(substrings[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out intValue))
                                {
                                    EndElement = intValue;
                                }
                                else
                                {
                                    errstring = buffer + "() has failed: An Error has occurred during " + substrings[2].Trim() + " converstion to Int32 type";
                                }

                                double doubleValue;
                                // The interval is parsed with the invariant culture, separately
                                // from the element numbers.
                                if (double.TryParse(substrings[3].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out doubleValue))
                                {
                                    TimeInterval = doubleValue;
                                }
                                else
                                {
                                    // Being last, this message overwrites any earlier
                                    // element-number failure.
                                    errstring = buffer + "() has failed: An Error has occurred during " + substrings[3].Trim() + " converstion to double type";
                                }
                            }
                        }
                        else
                        {
                            // The code is unreadable, so every output keeps its sentinel.
                            errstring = buffer + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // the API returns error as string.
                        errstring = szReturn;
                    }
                }
                else
                {
                    // No return value : return error
                    LogResponseError("Error_005", out errstring, buffer, szReturn);
                }
            }
            else if (iRet == -2)
            {
                // -2 gives the Error_001 resource text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRet == -1)
            {
                // -1 gives the Error_007 resource text plus any non-empty last TCP error.
                string szTcpError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (szTcpError.Length > 0)
                {
                    errstring += szTcpError;
                }
            }

            // Fields that parsed stay set even when -1 is returned.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Load PVT part in controller memory
        /// </summary>
        /// <param name="GroupName">Group name</param>
        /// <param name="TrajectoryPart">Part of trajectory (START or MAIN or END)</param>
        /// <param name="errstring">Error string returned by controller</param>
        /// <returns>Error code</returns>
        public int XYPTLoadToMemory(string  GroupName, string  TrajectoryPart, out string  errstring)
        {
            // Loads one named part of an XY trajectory into controller memory and checks the
            // status code.
            errstring = string.Empty;
            // Test socket creation
            if (null == m_socket)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Construct the message            
            string szAPI = "XYPTLoadToMemory";
            // The part name is trimmed but not validated or case-changed. For example, "START"
            // gives XYPTLoadToMemory(XY,START).
            string szParam = GroupName.Trim() + "," + TrajectoryPart.Trim();
            string buffer = szAPI + "(" + szParam;
            
            buffer += ")";

            string szReturn = string.Empty;
            // Send SendAndReceive
            int iRet = m_socket.DeviceQuery(buffer, out szReturn);

            if (iRet == 0)
            {
                if (szReturn.Length > 0)
                {
                    szReturn = szReturn.Trim();
                    
                    int ipos = 0;
                    string[] substrings = szReturn.Split(',');
                    // A bare status code with no second field is returned as error text and -1.
                    if (substrings.Length >= 2)
                    {
                        // split error code to detect if API call was successful.
                        if (int.TryParse(substrings[0], out ipos))
                        {
                            // A non-zero code becomes errstring and yields -1.
                            if (ipos != 0)
                            {
                                    errstring = ipos.ToString();
                            }
                        }
                        else
                        {
                            // The message quotes the command and the unparsed first field.
                            errstring = buffer + "() has failed: An Error has occurred during " + substrings[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // the API returns error as string.
                        errstring = szReturn;
                    }
                }
                else
                {
                    // No return value : return error
                    LogResponseError("Error_005", out errstring, buffer, szReturn);
                }
            }
            else if (iRet == -2)
            {
                // -2 gives the Error_001 resource text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (iRet == -1)
            {
                // -1 gives the Error_007 resource text with any non-empty last TCP error appended.
                string szTcpError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (szTcpError.Length > 0)
                {
                    errstring += szTcpError;
                }
            }

            // Any text left in errstring by the branches above produces -1.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }
#endregion
    }
}
