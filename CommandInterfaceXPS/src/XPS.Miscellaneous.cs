/*
 * Sends parameterless commands to the controller over m_socket and turns each reply into an int
 * status and an error string. Each public method checks m_socket first, then builds "Name()",
 * passes it to DeviceQuery, and maps the transport result and the reply's first comma-separated
 * field into errstring. The method returns -1 whenever errstring ends up non-empty and 0
 * otherwise. LogResponseError supplies the message for an empty reply. ConvertStringToBitArray
 * splits each character of a string into its eight low bits, least significant first.
 */
using System;
using System.Text;
using System.Resources;


namespace CommandInterfaceXPS
{
    public partial class XPS
    {
        #region <-----------Miscellaneous--------->
        /// <summary>
        /// Change TCL file status to NOT_LOCKED
        /// </summary>
        /// <param name="errstring">Output error string</param>
        /// <returns>
        ///  Command line return:
        /// 0: No error
        /// -1: Controller not initialized
        /// </returns>
        public int UnlockFiles(out string errstring)
        {
            // Cleared first so that the final check reports success only when no branch below has
            // set a message.
            errstring = string.Empty;

            // Without a socket no query can be sent, so the method returns -1 at once with the
            // Error_001 resource text.
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string commandFormat = "UnlockFiles";
            string commandInputs = string.Empty;

            // With no inputs this yields "UnlockFiles()".
            string fullCommand = commandFormat + "(" + commandInputs;
            fullCommand += ")";

            string response = string.Empty;
            // DeviceQuery's return picks the branch: 0 means a reply was read, and -2 and -1 are
            // handled below. Any other value leaves errstring empty, so the method then returns 0.
            int retint = m_socket.DeviceQuery(fullCommand, out response);
            if (retint == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();
                    int iRetVal = 0;
                    // For example, a reply of "0" followed by a comma and more text parses to 0
                    // and leaves errstring empty, giving 0. A reply starting "-5," sets errstring
                    // to "-5", giving -1.
                    string[] responseSplit = response.Split(',');
                    // A reply with no comma is not parsed at all; its trimmed text becomes the
                    // error message.
                    if (responseSplit.Length >= 2)
                    {
                        if (int.TryParse(responseSplit[0], out iRetVal))
                        {
                            if (iRetVal != 0)
                                errstring = iRetVal.ToString();
                        }
                        else
                        {
                            // Reached when the first field is not an integer; the unparsed field
                            // is quoted in the message.
                            errstring = fullCommand + "() has failed: An Error has occurred during " + responseSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = response;
                    }
                }
                else
                {
                    // An empty reply maps to the Error_005 resource text; LogResponseError does
                    // not use the command or response it is given.
                    LogResponseError("Error_005", out errstring, fullCommand, response);
                }
            }
            else if (retint == -2)
            {
                errstring = m_resManager.GetString("Error_001");     // Class is not instantiated
            }
            else if (retint == -1)
            {
                // On a transport failure the socket's last error text is appended to the Error_007
                // message, but only when that text is non-empty.
                string tmpError = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");
                if (tmpError.Length > 0)
                {
                    errstring += tmpError;
                }
            }

            // The result depends only on whether errstring is set. A nonzero controller code, a
            // parse failure and a transport failure all return -1, so callers must read errstring
            // to tell them apart.
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }


        /// <param name="errstring">Output error string</param>
        /// <returns>
        ///  Command line return:
        /// 0: No error
        /// -1: Controller not initialized
        /// </returns>
        public int Crash(out string errstring)
        {
            // Follows the same steps as UnlockFiles, with the same reply handling and -1/0
            // outcome.
            errstring = string.Empty;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string commandFormat = "Crash";
            string commandInputs = string.Empty;

            string fullCommand = commandFormat + "(" + commandInputs;
            fullCommand += ")";

            string response = string.Empty;
            // The command sent is "Crash()"; the reply is split and checked exactly as in
            // UnlockFiles.
            int retint = m_socket.DeviceQuery(fullCommand, out response);
            if (retint == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();
                    int iRetVal = 0;
                    string[] responseSplit = response.Split(',');
                    if (responseSplit.Length >= 2)
                    {
                        if (int.TryParse(responseSplit[0], out iRetVal))
                        {
                            if (iRetVal != 0)
                                errstring = iRetVal.ToString();
                        }
                        else
                        {
                            errstring = fullCommand + "() has failed: An Error has occurred during " + responseSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, fullCommand, response);
                }
            }
            else if (retint == -2)
            {
                errstring = m_resManager.GetString("Error_001");     // Class is not instantiated
            }
            else if (retint == -1)
            {
                string tmpError = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");
                if (tmpError.Length > 0)
                {
                    errstring += tmpError;
                }
            }

            // As in UnlockFiles, -1 only signals that some branch wrote an error message.
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }

        /// <param name="errstring">Output error string</param>
        /// <returns>
        ///  Command line return:
        /// 0: No error
        /// -1: Controller not initialized
        /// </returns>
        public int RunPidin(out string errstring)
        {
            // Follows the same steps as UnlockFiles, but sends a different command name.
            errstring = string.Empty;

            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string commandFormat = "RunPidin";
            string commandInputs = string.Empty;

            string fullCommand = commandFormat + "(" + commandInputs;
            fullCommand += ")";

            string response = string.Empty;
            // The command sent is "RunPidin()". Any text after the first comma of the reply is not
            // kept.
            int retint = m_socket.DeviceQuery(fullCommand, out response);
            if (retint == 0)
            {
                if (response.Length > 0)
                {
                    response = response.Trim();
                    int iRetVal = 0;
                    string[] responseSplit = response.Split(',');
                    if (responseSplit.Length >= 2)
                    {
                        if (int.TryParse(responseSplit[0], out iRetVal))
                        {
                            if (iRetVal != 0)
                                errstring = iRetVal.ToString();
                        }
                        else
                        {
                            errstring = fullCommand + "() has failed: An Error has occurred during " + responseSplit[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        errstring = response;
                    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, fullCommand, response);
                }
            }
            else if (retint == -2)
            {
                errstring = m_resManager.GetString("Error_001");     // Class is not instantiated
            }
            else if (retint == -1)
            {
                string tmpError = m_socket.GetLastError();

                errstring = m_resManager.GetString("Error_007");
                if (tmpError.Length > 0)
                {
                    errstring += tmpError;
                }
            }

            // Returns -1 or 0 under the same rule as the methods above.
            if (!string.IsNullOrEmpty(errstring))
                return -1;
            else
                return 0;
        }

        #endregion


        #region << Private methods >>
        /// <summary>
        /// Sets errorDesc to whatever the resource manager returns for the given key; the command
        /// and response arguments are accepted but not read.
        /// </summary>
        private void LogResponseError(string resourceErrorString, out string errorDesc, string command, string response)
        {
            // Error Description
            errorDesc = m_resManager.GetString(resourceErrorString);
        }

        /// <summary>
        /// Convert a string in input to an array of int x chars x 8 bits
        /// </summary>
        /// <param name="s"> string input</param>
        /// <returns>an matrix int[nbofchars, 8] where nbofchars is the number of chars in input string</returns>
        private int[,] ConvertStringToBitArray(string s)
        {
            // One row per character and eight columns per row; an empty string gives a 0-by-8
            // array.
            int[,] retarray = new int[s.Length, 8];
            for (int i = 0; i < s.Length; i++)
            {
                // get char code
                int v = s[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    // Repeated remainder and halving stores bits least significant first. For
                    // example, 'A' (65) gives 1,0,0,0,0,0,1,0. Characters above 255 keep only
                    // their low eight bits, because the loop stops after eight steps.
                    retarray[i, bit] = v % 2;
                    v /= 2;
                }
            }
            return retarray;
        }
        #endregion
    }
}
