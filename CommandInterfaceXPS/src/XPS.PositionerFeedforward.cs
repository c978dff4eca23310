/*
 * Sends positioner feed-forward commands to the controller: switching acceleration and position
 * feed-forward on or off, setting and reading their output names, scales and offset, and reading
 * their status text. Every method builds a Name(args) text call, passes it to
 * m_socket.DeviceQuery, and interprets the comma-split reply, whose first field is the
 * controller's numeric result code. Getters preset their outputs to empty strings or
 * double.MinValue and fill them only after a zero result code. m_socket must be non-null before
 * any call. m_resManager supplies error texts, and m_strPrecision controls how doubles are
 * written. Each method returns -1 exactly when errstring ends up non-empty.
 */
using System;
using System.Globalization;
using System.Text;
using Pelrevan.Communication.TCPIP;

namespace CommandInterfaceXPS
{
    public partial class XPS
    {
        /// <summary>
        /// Computes the jerk and acceleration parameters necessary for acceleration feedforward
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="errstring">Error. If no error the string is empty</param>
        /// <returns>If it succeeds, the method returns 0. If it fails, the method returns -1. Error code could be found in outputted string.</returns>
        public int PositionerFeedforwardAccEnable(string PositionerName, out string errstring)
        {
            // errstring starts empty because its emptiness at the end is the only success test.
            errstring = string.Empty;

            // A null socket ends the call immediately with the "Error_001" resource text and -1.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            /// Specific command formating
            string strCommand = "PositionerFeedforwardAccEnable";

           
            // Only the trimmed positioner name is sent, so "P1" produces the text
            // "PositionerFeedforwardAccEnable(P1)". PositionerName must not be null, because Trim
            // would throw.
            string arg = PositionerName.Trim();

            string cmdString = strCommand + "(" + arg;

            cmdString += ")";

            string response = string.Empty;
            // The reply text comes back through response. The result code selects between parsing
            // it and building one of the two transport error messages.
            int ret = m_socket.DeviceQuery(cmdString, out response);

            if (ret == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();

                    int nResult = 0;

                    string[] tabValues = response.Split(new char[] { ',' });

                    // At least two fields are needed before the reply is trusted, even though only
                    // field 0 is read.
                    if (tabValues.Length >= 2)
                    {
                        string strResult = tabValues[0];

                        if (int.TryParse(strResult, out nResult))
                        {
                            // A zero result code leaves errstring empty, and that alone produces
                            // the 0 return.
                            if (nResult != 0)
                            {                                               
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
                        // A reply with no comma becomes the error text verbatim.
                        errstring = response;
                    }
                }
                else
                {
                    // The empty-reply case delegates to LogResponseError, which sets errstring
                    // from key "Error_005".
                    LogResponseError("Error_005", out errstring, cmdString, response);                
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                // GetLastError text is appended to the "Error_007" message only when there is
                // something to add.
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
        /// Returns the two scalar output names and scales used in the acceleration feedforward
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="OutputName1">Output name 1 ("$" for not used)</param>
        /// <param name="Scale1">Scale 1 (not used if "$")</param>
        /// <param name="OutputName2">Output name 2 ("$" for not used)</param>
        /// <param name="Scale2">Scale 2 (not used if "$")</param>
        /// <param name="errstring">Error. If no error the string is empty</param>
        /// <returns>If it succeeds, the method returns 0. If it fails, the method returns -1. Error code could be found in outputted string.</returns>
        public int PositionerFeedforwardAccGet(string PositionerName, out string OutputName1, out double Scale1, out string OutputName2, out double Scale2, out string errstring)
        {
            errstring = string.Empty;
            
            // The names start as empty strings and the scales as double.MinValue, so a failed call
            // leaves recognisable defaults.
            OutputName1 = string.Empty;
            Scale1 = double.MinValue;

            OutputName2 = string.Empty;
            Scale2 = double.MinValue;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            /// Specific command formating
            string strCommand = "PositionerFeedforwardAccGet";


            // Four placeholders (char*, double*, char*, double*) request two name/scale pairs. The
            // reply therefore needs five fields, including the result code.
            string arg = PositionerName.Trim() + ",char*,double*,char*,double*";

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

                    // With fewer than five fields the whole reply becomes the error, and all four
                    // outputs keep their defaults.
                    if (tabValues.Length >= 5)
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
                                // Output names are copied as trimmed text with no conversion, so
                                // they cannot fail. Only the two scales can produce a parse error.
                                OutputName1 = tabValues[1].Trim();
                                
                                string strScale1 = tabValues[2];
                                
                                double dblVel;

                                // Scale1 comes from field 2 and is parsed under invariant culture
                                // with NumberStyles.Any after trimming.
                                if (double.TryParse(strScale1.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dblVel))
                                {
                                    Scale1 = dblVel;
                                }
                                else
                                {
                                    // A bad Scale1 does not stop parsing: OutputName2 and Scale2
                                    // are still read afterwards.
                                    errstring = cmdString + "() has failed: An Error has occurred during " + strScale1.Trim() + " converstion to double type";
                                }


                                OutputName2 = tabValues[3].Trim();

                                string strScale2 = tabValues[4];

                                double dblOffset;

                                // Scale2 comes from field 4. If both scales fail, errstring keeps
                                // only this later message.
                                if (double.TryParse(strScale2.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dblOffset))
                                {
                                    Scale2 = dblOffset;
                                }
                                else
                                {
                                    errstring = cmdString + "() has failed: An Error has occurred during " + strScale2.Trim() + " converstion to double type";
                                }

                            }

                        }
                        else
                        {
                            // A non-numeric result code skips every output field, so all four keep
                            // their defaults.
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

          
            // A -1 can come with some outputs already filled when only one scale failed to parse.
            if (!String.IsNullOrEmpty(errstring))
                return -1;

            return 0;
        }


        /// <summary>
        /// Configures acceleration feedforward parameters
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="OutputName1">Output name 1 ("$" for not used)</param>
        /// <param name="Scale1">Scale 1</param>
        /// <param name="OutputName2">Output name 2 ("$" for not used)</param>
        /// <param name="Scale2">Scale 2</param>
        /// <param name="errstring">Error. If no error the string is empty</param>
        /// <returns>If it succeeds, the method returns 0. If it fails, the method returns -1. Error code could be found in outputted string.</returns>
        public int PositionerFeedforwardAccSet(string PositionerName, string OutputName1, double Scale1, string OutputName2, double Scale2, out string errstring)
        {
            errstring = string.Empty;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }


            /// Specific command formating
            string strCommand = "PositionerFeedforwardAccSet";

            // Arguments are positioner, first name, first scale, second name, second scale. Names
            // are trimmed and must not be null. Scales are written with m_strPrecision under
            // invariant culture, so their decimal point never clashes with the comma separators.
            string args = PositionerName.Trim() + "," + OutputName1.Trim() + "," + Scale1.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + OutputName2.Trim() + "," + Scale2.ToString(m_strPrecision, CultureInfo.InvariantCulture);

            // For example, positioner "P1" with OutputName2 "$" places "$" as the fourth argument
            // in "PositionerFeedforwardAccSet(P1,...)".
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

                    // As a setter, this method reads only field 0, the result code, from a reply
                    // of at least two fields.
                    if (tabValues.Length >= 2)
                    {
                        string strResult = tabValues[0];

                        if (int.TryParse(strResult, out nResult))
                        {
                            if (nResult != 0)
                            {
                                errstring = nResult.ToString();
                            }
                        }
                        else
                        {
                            // The message quotes the whole command, including the formatted
                            // scales, which helps in matching the error to the values sent.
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

            // The 0 return requires a zero result code, and only the controller's reply decides
            // that.
            if (!String.IsNullOrEmpty(errstring))
                return -1;

            return 0;
        }


        /// <summary>
        /// Returns the acceleration feedforward enable status
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="Status">Acceleration feedforward enable status: "Disabled" or "Enabled"</param>
        /// <param name="errstring">Error. If no error the string is empty</param>
        /// <returns>If it succeeds, the method returns 0. If it fails, the method returns -1. Error code could be found in outputted string.</returns>
        public int PositionerFeedforwardAccStatusGet(string PositionerName, out string Status, out string errstring)
        {
            errstring = string.Empty;
            // Status starts empty and stays empty on any failure path.
            Status = string.Empty;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            /// Specific command formating
            string strCommand = "PositionerFeedforwardAccStatusGet";

            // A single char* placeholder requests the status text, so the reply has two fields.
            string arg = PositionerName.Trim() + ",char*";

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
                                // The status text is copied after trimming. It is not checked
                                // against any fixed set of values here.
                                Status = tabValues[1].Trim();
                            }
                        }
                        else
                        {
                            // A non-integer result code leaves Status empty.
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

            // After a 0 return, Status holds field 1 of the reply.
            if (!String.IsNullOrEmpty(errstring))
                return -1;

            return 0;
        }


        /// <summary>
        /// Disables position feedforward modeling
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="errstring">Error. If no error the string is empty</param>
        /// <returns>If it succeeds, the method returns 0. If it fails, the method returns -1. Error code could be found in outputted string.</returns>
        public int PositionerFeedforwardPositionDisable(string PositionerName, out string errstring)
        {
            errstring = string.Empty;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            /// Specific command formating
            string strCommand = "PositionerFeedforwardPositionDisable";

            // Disabling sends only the trimmed positioner name, mirroring the enable command
            // below.
            string arg = PositionerName.Trim();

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

                    // Two fields are required, and only the result code among them decides
                    // success.
                    if (tabValues.Length >= 2)
                    {
                        string strResult = tabValues[0];

                        if (int.TryParse(strResult, out nResult))
                        {
                            if (nResult != 0)
                            {
                                // The controller's non-zero code is returned as text for the
                                // caller to interpret.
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
                    // An empty reply is reported through LogResponseError, so errstring gets the
                    // "Error_005"-based text.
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

            // Success here means the controller answered with a zero code.
            if (!String.IsNullOrEmpty(errstring))
                return -1;

            return 0;
        }

        /// <summary>
        /// Enables position feedforward modeling in position tracking mode
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="errstring">Error. If no error the string is empty</param>
        /// <returns>If it succeeds, the method returns 0. If it fails, the method returns -1. Error code could be found in outputted string.</returns>
        public int PositionerFeedforwardPositionEnable(string PositionerName, out string errstring)
        {
            errstring = string.Empty;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            /// Specific command formating
            string strCommand = "PositionerFeedforwardPositionEnable";

            // The request has the same shape as the disable command, with only the command name
            // changed, for example "PositionerFeedforwardPositionEnable(P1)".
            string arg = PositionerName.Trim();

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

                    // Replies with fewer than two fields are passed back whole as the error text.
                    if (tabValues.Length >= 2)
                    {
                        string strResult = tabValues[0];

                        if (int.TryParse(strResult, out nResult))
                        {
                            if (nResult != 0)
                            {
                                // A non-zero code leaves nothing else to read from the reply.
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
                    LogResponseError("Error_005", out errstring, cmdString, response);
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                // The socket's own description, if any, follows the "Error_007" text in errstring.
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
        /// Returns scalar output names, scale and offset used for position feedforward modeling
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="OutputName">Output name</param>
        /// <param name="Scale">Scale</param>
        /// <param name="Offset">Offset</param>
        /// <param name="errstring">Error. If no error the string is empty</param>
        /// <returns>If it succeeds, the method returns 0. If it fails, the method returns -1. Error code could be found in outputted string.</returns>
        public int PositionerFeedforwardPositionGet(string PositionerName, out string OutputName, out double Scale, out double Offset, out string errstring)
        {
            errstring = string.Empty;

            // OutputName defaults to empty, and Scale and Offset default to double.MinValue, until
            // a zero-code reply is parsed.
            OutputName = string.Empty;
            Scale = double.MinValue;
            Offset = double.MinValue;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            /// Specific command formating
            string strCommand = "PositionerFeedforwardPositionGet";


            // Three placeholders (char*, double*, double*) ask for name, scale and offset, so a
            // full reply has four fields.
            string arg = PositionerName.Trim() + ",char*,double*,double*";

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

                    // Four fields are the minimum: result code, output name, scale and offset.
                    if (tabValues.Length >= 4)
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
                                // The output name is taken as trimmed text from field 1, without
                                // any conversion.
                                OutputName = tabValues[1].Trim();

                                string strScale = tabValues[2];

                                double dblVel;

                                // Scale is parsed from field 2 with NumberStyles.Any under
                                // invariant culture, so "1.5E2" gives 150.
                                if (double.TryParse(strScale.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dblVel))
                                {
                                    Scale = dblVel;
                                }
                                else
                                {
                                    errstring = cmdString + "() has failed: An Error has occurred during " + strScale.Trim() + " converstion to double type";
                                }

                                string strOffset= tabValues[3];

                                double dblMaxUF;

                                // Offset is parsed from field 3 even when Scale has failed. A
                                // failure here replaces any Scale message in errstring.
                                if (double.TryParse(strOffset.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dblMaxUF))
                                {
                                    Offset = dblMaxUF;
                                }
                                else
                                {
                                    errstring = cmdString + "() has failed: An Error has occurred during " + strOffset.Trim() + " converstion to double type";
                                }

                            }

                        }
                        else
                        {
                            // When the result code is unreadable, the name, scale and offset keep
                            // their defaults.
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

           
            // A -1 return may still carry a filled OutputName, because name copying happens before
            // the numeric parses.
            if (!String.IsNullOrEmpty(errstring))
                return -1;

            return 0;
        }


        /// <summary>
        /// Configures position feedforward parameters
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="OutputName">Output name </param>
        /// <param name="Scale">Scale</param>
        /// <param name="Offset">Offset</param>
        /// <param name="errstring">Error. If no error the string is empty</param>
        /// <returns>If it succeeds, the method returns 0. If it fails, the method returns -1. Error code could be found in outputted string.</returns>
        public int PositionerFeedforwardPositionSet(string PositionerName, string OutputName, double Scale, double Offset, out string errstring)
        {
            errstring = string.Empty;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            /// Specific command formating
            string strCommand = "PositionerFeedforwardPositionSet";

            // Arguments are sent as positioner, output name, scale, then offset. Both doubles use
            // m_strPrecision under invariant culture, and both strings are trimmed and must not be
            // null.
            string args = PositionerName.Trim() + "," + OutputName.Trim() + "," + Scale.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + Offset.ToString(m_strPrecision, CultureInfo.InvariantCulture);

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

                    // Only the result code is checked, and it comes from a reply of at least two
                    // fields.
                    if (tabValues.Length >= 2)
                    {
                        string strResult = tabValues[0];

                        if (int.TryParse(strResult, out nResult))
                        {
                            if (nResult != 0)
                            {
                                errstring = nResult.ToString();
                            }
                        }
                        else
                        {
                            // An unparseable result code becomes a message quoting the full
                            // command with its formatted scale and offset.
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

            // The outcome depends only on errstring, as in every other method in this class.
            if (!String.IsNullOrEmpty(errstring))
                return -1;

            return 0;
        }


        /// <summary>
        /// Returns the position feedforward modeling enable status
        /// </summary>
        /// <param name="PositionerName">Positioner name</param>
        /// <param name="Status">Position feedforward modeling enable status: "Disabled" or "Enabled"</param>
        /// <param name="errstring">Error. If no error the string is empty</param>
        /// <returns>If it succeeds, the method returns 0. If it fails, the method returns -1. Error code could be found in outputted string.</returns>
        public int PositionerFeedforwardPositionStatusGet(string PositionerName, out string Status, out string errstring)
        {
            errstring = string.Empty;
            // Status remains empty unless a zero-code reply supplies it.
            Status = string.Empty;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            /// Specific command formating
            string strCommand = "PositionerFeedforwardPositionStatusGet";

            // One char* placeholder requests the status text, so the reply carries two fields.
            string arg = PositionerName.Trim()  + ",char*";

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

                    // A reply with fewer than two fields is returned whole as the error.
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
                                // Field 1 is trimmed and copied as the status text without
                                // validation.
                                Status = tabValues[1].Trim();                               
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

            
            // A return of 0 guarantees that Status came from the reply.
            if (!String.IsNullOrEmpty(errstring))
                return -1;

            return 0;
        }


    }
}
