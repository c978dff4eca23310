/*
 * Each public method sends one text command about a named group through m_socket.DeviceQuery, then
 * turns the comma-separated reply into an int result and an errstring. Setters append their
 * numbers after the trimmed group name. Getters append literal typed placeholders such as int* or
 * double* and read their out values from reply fields 1 to n. Field 0 is always an integer status.
 * Every method uses m_socket for transport and m_resManager for message text, and any path that
 * leaves errstring non-empty makes the method return -1.
 */
using System;
using System.Text;

using System.Security.Permissions;

using Pelrevan.Communication.TCPIP;

using System.Globalization;
using System.Resources;

namespace CommandInterfaceXPS
{
    public partial class XPS
    {
        /// <summary>
        /// Sends the nine matrix values in row order (11, 12, 13, then 21 to 23, then 31 to 33) as
        /// one command and reads back only a status. The method returns 0 only when the query
        /// succeeds and the reply's first field parses to 0.
        /// </summary>
        public int TZMotorDecouplingMatrixSet(string GroupName, double Value11, double Value12, double Value13, double Value21, double Value22, double Value23, double Value31, double Value32, double Value33, out string errstring)
        {
            // errstring starts empty because the final check decides the return value. Any branch
            // below that fills it turns the result into -1.
            errstring = string.Empty;
            // When there is no socket, the method returns before any command is built. It uses the
            // same Error_001 resource text that a DeviceQuery result of -2 produces further down.
            if (m_socket == null) {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strApiName = "TZMotorDecouplingMatrixSet";
            string strInput;
            string strReturned = string.Empty;

            
	  // Every number is formatted with the invariant culture because commas separate the
	  // arguments. Under a culture whose decimal separator is a comma, 0.5 would print as "0,5"
	  // and add a spurious field, while invariant formatting gives "0.5". How many decimals appear
	  // depends on the shared m_strPrecision format string. A null GroupName throws
	  // NullReferenceException at Trim before anything is sent.
	  strInput = GroupName.Trim()
 + "," + Value11.ToString(m_strPrecision, CultureInfo.InvariantCulture)
 + "," + Value12.ToString(m_strPrecision, CultureInfo.InvariantCulture)
 + "," + Value13.ToString(m_strPrecision, CultureInfo.InvariantCulture)
 + "," + Value21.ToString(m_strPrecision, CultureInfo.InvariantCulture)
 + "," + Value22.ToString(m_strPrecision, CultureInfo.InvariantCulture)
 + "," + Value23.ToString(m_strPrecision, CultureInfo.InvariantCulture)
 + "," + Value31.ToString(m_strPrecision, CultureInfo.InvariantCulture)
 + "," + Value32.ToString(m_strPrecision, CultureInfo.InvariantCulture)
 + "," + Value33.ToString(m_strPrecision, CultureInfo.InvariantCulture)

;
            // Wraps the arguments as Name(args). For example, group "G" with an identity matrix
            // becomes TZMotorDecouplingMatrixSet(G,1,0,0,0,1,0,0,0,1), with each value rendered as
            // m_strPrecision dictates.
            string strControl = strApiName + "(" + strInput;
		strControl += ")";
            
            // The reply comes back through strReturned, and ret selects one of three branches: 0
            // means a reply was received, while -2 and -1 are mapped to resource messages below.
            int ret = m_socket.DeviceQuery(strControl, out strReturned);
            if (ret == 0)
            {
                // An empty reply has no status field to inspect, so it is passed to
                // LogResponseError, which sets errstring through its out parameter.
                if(strReturned.Length > 0 )
                {
                    strReturned = strReturned.Trim();
                    int iret = 0;
                    // Splitting on commas puts the status in strTab[0] and any further fields
                    // after it.
                    string[] strTab = strReturned.Split(new Char[] {','});
                    // At least two fields are required. A reply with no comma is not parsed but
                    // copied whole into errstring, so it always counts as a failure.
                    if(strTab.Length >= 2)
                    {
                        // Worked example: the reply "0,x" gives iret 0, errstring stays empty and
                        // the method returns 0. The reply "-8,x" gives errstring "-8" and a return
                        // of -1.
                        if(int.TryParse(strTab[0], out iret))
                        {
                            if(iret != 0)
                            {
				    // Only the numeric status text is stored here. No resource lookup is made for
				    // it, so callers see codes such as "-8" rather than a sentence.
				    errstring = iret.ToString();
                            }
                        }
                        else
                        {
                            // This runs when the first field is not an integer. Because strControl
                            // already ends in ")", the message reads like
                            // TZMotorDecouplingMatrixSet(G,...)() has failed.
                            errstring = strControl + "() has failed: An Error has occurred during " + strTab[0] + " converstion to int type";
                        }
                        
                    }
	            else
		    {
			errstring = strReturned;
		    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, strControl, strReturned);
                }
            }
            else if (ret == -2)
            {
                // A DeviceQuery result of -2 is reported with the same text as a missing socket.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                // For a result of -1, the Error_007 text is followed directly, with no separator,
                // by the socket's own last-error text when that text is non-empty.
                string strLastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastError.Length > 0)
                {
                    errstring += strLastError;
                }
            }

            // This is the single success rule: the result is -1 if any branch above wrote
            // errstring, otherwise 0.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Reads one integer mode for the group. Mode receives a value only when the status field
        /// is 0 and the second field parses.
        /// </summary>
        public int TZMotorDecouplingModeGet(string GroupName, out int Mode, out string errstring)
        {
            errstring = string.Empty;
		// int.MinValue is a sentinel that Mode keeps on every failure path, including the early
		// return for a null socket, so callers should check the return value before trusting Mode.
		Mode = int.MinValue;
            if (m_socket == null) {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strApiName = "TZMotorDecouplingModeGet";
            string strInput;
            string strReturned = string.Empty;

            
	  // The literal ",int*" is sent as part of the command, for example
	  // TZMotorDecouplingModeGet(G,int*). The reply is then read as a status followed by one
	  // integer.
	  strInput = GroupName.Trim()
 + ",int*"

;
            string strControl = strApiName + "(" + strInput;
		strControl += ")";
            
            int ret = m_socket.DeviceQuery(strControl, out strReturned);
            if (ret == 0)
            {
                if(strReturned.Length > 0 )
                {
                    strReturned = strReturned.Trim();
                    int iret = 0;
                    string[] strTab = strReturned.Split(new Char[] {','});
                    // Two fields are needed: the status and the mode. A one-field reply becomes
                    // errstring unchanged.
                    if(strTab.Length >= 2)
                    {
                        if(int.TryParse(strTab[0], out iret))
                        {
                            // When the status is non-zero, the mode field is never read, so Mode
                            // stays int.MinValue.
                            if(iret != 0)
                            {
				    errstring = iret.ToString();
                            }
				else
				{
					int temp;
					// The field is parsed with NumberStyles.Any and invariant formatting, so "3"
					// and even "3.0" both yield 3, because a zero fraction is accepted. "3.5"
					// fails and leads to the message below.
					if( int.TryParse(strTab[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out temp))
					{
						Mode = temp;
					}
					else
					{
						// On a parse failure Mode remains int.MinValue, and the message names the
						// rejected text.
						errstring = strControl + "() has failed: An Error has occurred during " + strTab[1].Trim() + " converstion to Int32 type";
					}
				}
                        }
                        else
                        {
                            // This runs when the status field itself is not an integer; Mode is
                            // left at its sentinel.
                            errstring = strControl + "() has failed: An Error has occurred during " + strTab[0] + " converstion to int type";
                        }
                        
                    }
	            else
		    {
			errstring = strReturned;
		    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, strControl, strReturned);
                }
            }
            else if (ret == -2)
            {
                // Result -2 is reported with Error_001; Mode is untouched.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                string strLastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastError.Length > 0)
                {
                    errstring += strLastError;
                }
            }

            // The return value follows errstring, as in every method in this class.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Sends one integer mode for the group and checks only the reply status. Unlike the
        /// getters, it has no out value to reset.
        /// </summary>
        public int TZMotorDecouplingModeSet(string GroupName, int Mode, out string errstring)
        {
            errstring = string.Empty;
            if (m_socket == null) {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strApiName = "TZMotorDecouplingModeSet";
            string strInput;
            string strReturned = string.Empty;

            
	  // Invariant formatting keeps a negative mode as "-1" regardless of the machine's culture
	  // settings. The resulting command is, for example, TZMotorDecouplingModeSet(G,2).
	  strInput = GroupName.Trim()
 + "," + Mode.ToString(CultureInfo.InvariantCulture)

;
            string strControl = strApiName + "(" + strInput;
		strControl += ")";
            
            int ret = m_socket.DeviceQuery(strControl, out strReturned);
            if (ret == 0)
            {
                if(strReturned.Length > 0 )
                {
                    strReturned = strReturned.Trim();
                    int iret = 0;
                    // The reply is split into fields, and only the status field is examined
                    // afterwards.
                    string[] strTab = strReturned.Split(new Char[] {','});
                    if(strTab.Length >= 2)
                    {
                        // A status of 0 leaves errstring empty and yields 0. Any other integer
                        // becomes errstring as plain text.
                        if(int.TryParse(strTab[0], out iret))
                        {
                            if(iret != 0)
                            {
				    errstring = iret.ToString();
                            }
                        }
                        else
                        {
                            errstring = strControl + "() has failed: An Error has occurred during " + strTab[0] + " converstion to int type";
                        }
                        
                    }
	            else
		    {
			// A reply with fewer than two fields is returned to the caller verbatim as the error.
			errstring = strReturned;
		    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, strControl, strReturned);
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                // On a transport failure, the socket's last error is appended directly after the
                // Error_007 text when present.
                string strLastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastError.Length > 0)
                {
                    errstring += strLastError;
                }
            }

            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Reads a 3x3 matrix for the group. Fields 1 to 9 of the reply map in row order onto
        /// Value11 through Value33.
        /// </summary>
        public int TZEncoderCouplingMatrixGet(string GroupName, out double Value11, out double Value12, out double Value13, out double Value21, out double Value22, out double Value23, out double Value31, out double Value32, out double Value33, out string errstring)
        {
            errstring = string.Empty;
			// All nine outputs start at double.MinValue, so any entry that is never parsed stays
			// recognisable as unset.
			Value11 = double.MinValue;
			Value12 = double.MinValue;
			Value13 = double.MinValue;
			Value21 = double.MinValue;
			Value22 = double.MinValue;
			Value23 = double.MinValue;
			Value31 = double.MinValue;
			Value32 = double.MinValue;
			Value33 = double.MinValue;
            if (m_socket == null) {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strApiName = "TZEncoderCouplingMatrixGet";
            string strInput;
            string strReturned = string.Empty;

            
	  // Nine double* placeholders are sent literally. The reply must then carry nine values after
	  // the status.
	  strInput = GroupName.Trim()
 + ",double*,double*,double*,double*,double*,double*,double*,double*,double*"

;
            string strControl = strApiName + "(" + strInput;
		strControl += ")";
            
            int ret = m_socket.DeviceQuery(strControl, out strReturned);
            if (ret == 0)
            {
                if(strReturned.Length > 0 )
                {
                    strReturned = strReturned.Trim();
                    int iret = 0;
                    string[] strTab = strReturned.Split(new Char[] {','});
                    // The reply needs at least 10 fields: one status plus nine matrix entries. A
                    // shorter reply is copied whole into errstring.
                    if(strTab.Length >= 10)
                    {
                        if(int.TryParse(strTab[0], out iret))
                        {
                            // A non-zero status skips all nine parses, leaving every entry at
                            // double.MinValue.
                            if(iret != 0)
                            {
				    errstring = iret.ToString();
                            }
				else
				{
					// The nine parses run one after another, and a failure does not stop the later
					// ones. Entries that parse are still assigned even though the method then
					// returns -1. Example: if fields 2 and 5 are bad, Value12 and Value21 stay at
					// MinValue and errstring names field 5's text.
					double temp;
					// double.TryParse with NumberStyles.Any and invariant formatting accepts a dot
					// decimal, a sign and an exponent, so "1.5e-3" parses as 0.0015.
					if( double.TryParse(strTab[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out temp))
					{
						Value11 = temp;
					}
					else
					{
						errstring = strControl + "() has failed: An Error has occurred during " + strTab[1].Trim() + " converstion to double type";
					}
					if( double.TryParse(strTab[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out temp))
					{
						Value12 = temp;
					}
					else
					{
						errstring = strControl + "() has failed: An Error has occurred during " + strTab[2].Trim() + " converstion to double type";
					}
					if( double.TryParse(strTab[3].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out temp))
					{
						Value13 = temp;
					}
					else
					{
						errstring = strControl + "() has failed: An Error has occurred during " + strTab[3].Trim() + " converstion to double type";
					}
					if( double.TryParse(strTab[4].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out temp))
					{
						Value21 = temp;
					}
					else
					{
						errstring = strControl + "() has failed: An Error has occurred during " + strTab[4].Trim() + " converstion to double type";
					}
					// Field 5 is the centre entry of the matrix, Value22.
					if( double.TryParse(strTab[5].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out temp))
					{
						Value22 = temp;
					}
					else
					{
						errstring = strControl + "() has failed: An Error has occurred during " + strTab[5].Trim() + " converstion to double type";
					}
					if( double.TryParse(strTab[6].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out temp))
					{
						Value23 = temp;
					}
					else
					{
						errstring = strControl + "() has failed: An Error has occurred during " + strTab[6].Trim() + " converstion to double type";
					}
					if( double.TryParse(strTab[7].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out temp))
					{
						Value31 = temp;
					}
					else
					{
						errstring = strControl + "() has failed: An Error has occurred during " + strTab[7].Trim() + " converstion to double type";
					}
					if( double.TryParse(strTab[8].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out temp))
					{
						Value32 = temp;
					}
					else
					{
						errstring = strControl + "() has failed: An Error has occurred during " + strTab[8].Trim() + " converstion to double type";
					}
					// Field 9 is the last entry, Value33. Any failure here overwrites an earlier
					// parse message in errstring.
					if( double.TryParse(strTab[9].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out temp))
					{
						Value33 = temp;
					}
					else
					{
						errstring = strControl + "() has failed: An Error has occurred during " + strTab[9].Trim() + " converstion to double type";
					}
				}
                        }
                        else
                        {
                            // A non-integer status leaves all nine outputs at their sentinels.
                            errstring = strControl + "() has failed: An Error has occurred during " + strTab[0] + " converstion to int type";
                        }
                        
                    }
	            else
		    {
			// This branch also covers a well-formed but short reply, for example one carrying only
			// five values.
			errstring = strReturned;
		    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, strControl, strReturned);
                }
            }
            else if (ret == -2)
            {
                // Result -2 is reported with the missing-socket text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                string strLastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastError.Length > 0)
                {
                    errstring += strLastError;
                }
            }

            // Partial success still counts as failure: one bad field is enough for -1.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Sends nine matrix values in row order, in the same layout as the motor decoupling
        /// setter, and reads back only a status.
        /// </summary>
        public int TZEncoderCouplingMatrixSet(string GroupName, double Value11, double Value12, double Value13, double Value21, double Value22, double Value23, double Value31, double Value32, double Value33, out string errstring)
        {
            errstring = string.Empty;
            if (m_socket == null) {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strApiName = "TZEncoderCouplingMatrixSet";
            string strInput;
            string strReturned = string.Empty;

            
	  // The values are formatted invariantly with m_strPrecision so that no value can introduce an
	  // extra comma into the argument list.
	  strInput = GroupName.Trim()
 + "," + Value11.ToString(m_strPrecision, CultureInfo.InvariantCulture)
 + "," + Value12.ToString(m_strPrecision, CultureInfo.InvariantCulture)
 + "," + Value13.ToString(m_strPrecision, CultureInfo.InvariantCulture)
 + "," + Value21.ToString(m_strPrecision, CultureInfo.InvariantCulture)
 + "," + Value22.ToString(m_strPrecision, CultureInfo.InvariantCulture)
 + "," + Value23.ToString(m_strPrecision, CultureInfo.InvariantCulture)
 + "," + Value31.ToString(m_strPrecision, CultureInfo.InvariantCulture)
 + "," + Value32.ToString(m_strPrecision, CultureInfo.InvariantCulture)
 + "," + Value33.ToString(m_strPrecision, CultureInfo.InvariantCulture)

;
            // For example, this produces TZEncoderCouplingMatrixSet(G,v11,...,v33).
            string strControl = strApiName + "(" + strInput;
		strControl += ")";
            
            int ret = m_socket.DeviceQuery(strControl, out strReturned);
            if (ret == 0)
            {
                if(strReturned.Length > 0 )
                {
                    strReturned = strReturned.Trim();
                    int iret = 0;
                    string[] strTab = strReturned.Split(new Char[] {','});
                    // Only the status field matters for this setter, but at least two fields must
                    // still be present.
                    if(strTab.Length >= 2)
                    {
                        if(int.TryParse(strTab[0], out iret))
                        {
                            // A non-zero status is returned as its text, for example "-8", with a
                            // return of -1.
                            if(iret != 0)
                            {
				    errstring = iret.ToString();
                            }
                        }
                        else
                        {
                            errstring = strControl + "() has failed: An Error has occurred during " + strTab[0] + " converstion to int type";
                        }
                        
                    }
	            else
		    {
			// A one-field reply becomes the error text as it was received.
			errstring = strReturned;
		    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, strControl, strReturned);
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                // On a result of -1, the socket error text is appended when the socket reports
                // one.
                string strLastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastError.Length > 0)
                {
                    errstring += strLastError;
                }
            }

            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Reads one integer mode in the same way as the motor decoupling mode getter, using a
        /// different command name.
        /// </summary>
        public int TZEncoderCouplingModeGet(string GroupName, out int Mode, out string errstring)
        {
            errstring = string.Empty;
		// Mode keeps int.MinValue unless a status of 0 is followed by a parsable value.
		Mode = int.MinValue;
            if (m_socket == null) {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strApiName = "TZEncoderCouplingModeGet";
            string strInput;
            string strReturned = string.Empty;

            
	  // This produces, for example, TZEncoderCouplingModeGet(G,int*).
	  strInput = GroupName.Trim()
 + ",int*"

;
            string strControl = strApiName + "(" + strInput;
		strControl += ")";
            
            int ret = m_socket.DeviceQuery(strControl, out strReturned);
            if (ret == 0)
            {
                if(strReturned.Length > 0 )
                {
                    strReturned = strReturned.Trim();
                    int iret = 0;
                    string[] strTab = strReturned.Split(new Char[] {','});
                    if(strTab.Length >= 2)
                    {
                        if(int.TryParse(strTab[0], out iret))
                        {
                            if(iret != 0)
                            {
				    errstring = iret.ToString();
                            }
				else
				{
					int temp;
					// The second field is trimmed before parsing. NumberStyles.Any means "2.0"
					// gives 2, while "abc" fails.
					if( int.TryParse(strTab[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out temp))
					{
						Mode = temp;
					}
					else
					{
						// Mode is left at int.MinValue and errstring names the rejected field.
						errstring = strControl + "() has failed: An Error has occurred during " + strTab[1].Trim() + " converstion to Int32 type";
					}
				}
                        }
                        else
                        {
                            errstring = strControl + "() has failed: An Error has occurred during " + strTab[0] + " converstion to int type";
                        }
                        
                    }
	            else
		    {
			// A reply without a comma is returned as the error and Mode keeps its sentinel.
			errstring = strReturned;
		    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, strControl, strReturned);
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                string strLastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastError.Length > 0)
                {
                    errstring += strLastError;
                }
            }

            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Sends one integer mode and reads back a status, mirroring the motor decoupling mode
        /// setter.
        /// </summary>
        public int TZEncoderCouplingModeSet(string GroupName, int Mode, out string errstring)
        {
            errstring = string.Empty;
            if (m_socket == null) {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strApiName = "TZEncoderCouplingModeSet";
            string strInput;
            string strReturned = string.Empty;

            
	  // The integer is formatted invariantly; for example, mode 1 gives
	  // TZEncoderCouplingModeSet(G,1).
	  strInput = GroupName.Trim()
 + "," + Mode.ToString(CultureInfo.InvariantCulture)

;
            string strControl = strApiName + "(" + strInput;
		strControl += ")";
            
            int ret = m_socket.DeviceQuery(strControl, out strReturned);
            if (ret == 0)
            {
                if(strReturned.Length > 0 )
                {
                    strReturned = strReturned.Trim();
                    int iret = 0;
                    string[] strTab = strReturned.Split(new Char[] {','});
                    if(strTab.Length >= 2)
                    {
                        if(int.TryParse(strTab[0], out iret))
                        {
                            // Status 0 means success; any other value is reported as its text.
                            if(iret != 0)
                            {
				    errstring = iret.ToString();
                            }
                        }
                        else
                        {
                            errstring = strControl + "() has failed: An Error has occurred during " + strTab[0] + " converstion to int type";
                        }
                        
                    }
	            else
		    {
			// A reply with fewer than two fields is treated as a failure message.
			errstring = strReturned;
		    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, strControl, strReturned);
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                // For result -1, Error_007 is combined with the socket's last error text.
                string strLastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastError.Length > 0)
                {
                    errstring += strLastError;
                }
            }

            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Reads the group's integer mapping mode using the same reply layout as the other mode
        /// getters: a status followed by one integer.
        /// </summary>
        public int TZMappingModeGet(string GroupName, out int Mode, out string errstring)
        {
            errstring = string.Empty;
		// This sentinel survives every failure path, so a caller seeing int.MinValue in Mode
		// should also see -1 returned.
		Mode = int.MinValue;
            if (m_socket == null) {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strApiName = "TZMappingModeGet";
            string strInput;
            string strReturned = string.Empty;

            
	  strInput = GroupName.Trim()
 + ",int*"

;
            string strControl = strApiName + "(" + strInput;
		strControl += ")";
            
            int ret = m_socket.DeviceQuery(strControl, out strReturned);
            if (ret == 0)
            {
                if(strReturned.Length > 0 )
                {
                    strReturned = strReturned.Trim();
                    int iret = 0;
                    string[] strTab = strReturned.Split(new Char[] {','});
                    // Two fields are required: the status and the mode.
                    if(strTab.Length >= 2)
                    {
                        if(int.TryParse(strTab[0], out iret))
                        {
                            if(iret != 0)
                            {
				    errstring = iret.ToString();
                            }
				else
				{
					int temp;
					// The mode is parsed only after the status has been confirmed as 0.
					if( int.TryParse(strTab[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out temp))
					{
						Mode = temp;
					}
					else
					{
						// A parse failure leaves Mode unset and makes the method return -1.
						errstring = strControl + "() has failed: An Error has occurred during " + strTab[1].Trim() + " converstion to Int32 type";
					}
				}
                        }
                        else
                        {
                            errstring = strControl + "() has failed: An Error has occurred during " + strTab[0] + " converstion to int type";
                        }
                        
                    }
	            else
		    {
			errstring = strReturned;
		    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, strControl, strReturned);
                }
            }
            else if (ret == -2)
            {
                // Result -2 uses the same message as a missing socket.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                string strLastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastError.Length > 0)
                {
                    errstring += strLastError;
                }
            }

            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Sends the group's integer mapping mode and checks the reply status.
        /// </summary>
        public int TZMappingModeSet(string GroupName, int Mode, out string errstring)
        {
            errstring = string.Empty;
            if (m_socket == null) {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strApiName = "TZMappingModeSet";
            string strInput;
            string strReturned = string.Empty;

            
	  // This produces, for example, TZMappingModeSet(G,0).
	  strInput = GroupName.Trim()
 + "," + Mode.ToString(CultureInfo.InvariantCulture)

;
            string strControl = strApiName + "(" + strInput;
		strControl += ")";
            
            int ret = m_socket.DeviceQuery(strControl, out strReturned);
            if (ret == 0)
            {
                if(strReturned.Length > 0 )
                {
                    strReturned = strReturned.Trim();
                    int iret = 0;
                    string[] strTab = strReturned.Split(new Char[] {','});
                    if(strTab.Length >= 2)
                    {
                        if(int.TryParse(strTab[0], out iret))
                        {
                            // Only a zero status keeps errstring empty and gives a return of 0.
                            if(iret != 0)
                            {
				    errstring = iret.ToString();
                            }
                        }
                        else
                        {
                            errstring = strControl + "() has failed: An Error has occurred during " + strTab[0] + " converstion to int type";
                        }
                        
                    }
	            else
		    {
			// A comma-less reply is passed back whole as the error.
			errstring = strReturned;
		    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, strControl, strReturned);
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                // The transport error text is appended directly after the Error_007 text.
                string strLastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastError.Length > 0)
                {
                    errstring += strLastError;
                }
            }

            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Reads three values, for Z1, Z2 and Z3, from reply fields 1 to 3.
        /// </summary>
        public int TZTrackingCutOffFrequencyGet(string GroupName, out double CutOffFrequencyZ1, out double CutOffFrequencyZ2, out double CutOffFrequencyZ3, out string errstring)
        {
            errstring = string.Empty;
			// All three outputs start at double.MinValue and keep it unless their own field
			// parses.
			CutOffFrequencyZ1 = double.MinValue;
			CutOffFrequencyZ2 = double.MinValue;
			CutOffFrequencyZ3 = double.MinValue;
            if (m_socket == null) {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strApiName = "TZTrackingCutOffFrequencyGet";
            string strInput;
            string strReturned = string.Empty;

            
	  // Three double* placeholders are sent, so a complete reply has four fields.
	  strInput = GroupName.Trim()
 + ",double*,double*,double*"

;
            string strControl = strApiName + "(" + strInput;
		strControl += ")";
            
            int ret = m_socket.DeviceQuery(strControl, out strReturned);
            if (ret == 0)
            {
                if(strReturned.Length > 0 )
                {
                    strReturned = strReturned.Trim();
                    int iret = 0;
                    string[] strTab = strReturned.Split(new Char[] {','});
                    // A reply with fewer than four fields, such as "0,10,20", is copied into
                    // errstring instead of being parsed.
                    if(strTab.Length >= 4)
                    {
                        if(int.TryParse(strTab[0], out iret))
                        {
                            if(iret != 0)
                            {
				    errstring = iret.ToString();
                            }
				else
				{
					// The three parses are independent: a bad Z2 field still lets Z1 and Z3 be
					// assigned, but errstring is set and the method returns -1.
					double temp;
					// Invariant parsing expects a dot decimal separator, so "12.5" reads as 12.5
					// on any machine.
					if( double.TryParse(strTab[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out temp))
					{
						CutOffFrequencyZ1 = temp;
					}
					else
					{
						errstring = strControl + "() has failed: An Error has occurred during " + strTab[1].Trim() + " converstion to double type";
					}
					if( double.TryParse(strTab[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out temp))
					{
						CutOffFrequencyZ2 = temp;
					}
					else
					{
						errstring = strControl + "() has failed: An Error has occurred during " + strTab[2].Trim() + " converstion to double type";
					}
					if( double.TryParse(strTab[3].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out temp))
					{
						CutOffFrequencyZ3 = temp;
					}
					else
					{
						// A failure on Z3 replaces any earlier Z1 or Z2 message, so only the last
						// failure is reported.
						errstring = strControl + "() has failed: An Error has occurred during " + strTab[3].Trim() + " converstion to double type";
					}
				}
                        }
                        else
                        {
                            // A non-integer status leaves all three outputs at their sentinels.
                            errstring = strControl + "() has failed: An Error has occurred during " + strTab[0] + " converstion to int type";
                        }
                        
                    }
	            else
		    {
			errstring = strReturned;
		    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, strControl, strReturned);
                }
            }
            else if (ret == -2)
            {
                // Result -2 is reported with Error_001.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                string strLastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastError.Length > 0)
                {
                    errstring += strLastError;
                }
            }

            // A partial parse still returns -1 because errstring is non-empty.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Sends three values in Z1, Z2, Z3 order and reads back only a status.
        /// </summary>
        public int TZTrackingCutOffFrequencySet(string GroupName, double CutOffFrequencyZ1, double CutOffFrequencyZ2, double CutOffFrequencyZ3, out string errstring)
        {
            errstring = string.Empty;
            if (m_socket == null) {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strApiName = "TZTrackingCutOffFrequencySet";
            string strInput;
            string strReturned = string.Empty;

            
	  // Each value uses m_strPrecision with the invariant culture, for example
	  // TZTrackingCutOffFrequencySet(G,a,b,c).
	  strInput = GroupName.Trim()
 + "," + CutOffFrequencyZ1.ToString(m_strPrecision, CultureInfo.InvariantCulture)
 + "," + CutOffFrequencyZ2.ToString(m_strPrecision, CultureInfo.InvariantCulture)
 + "," + CutOffFrequencyZ3.ToString(m_strPrecision, CultureInfo.InvariantCulture)

;
            string strControl = strApiName + "(" + strInput;
		strControl += ")";
            
            int ret = m_socket.DeviceQuery(strControl, out strReturned);
            if (ret == 0)
            {
                if(strReturned.Length > 0 )
                {
                    strReturned = strReturned.Trim();
                    int iret = 0;
                    string[] strTab = strReturned.Split(new Char[] {','});
                    // Two fields are needed so that the status can be separated from the rest of
                    // the reply.
                    if(strTab.Length >= 2)
                    {
                        if(int.TryParse(strTab[0], out iret))
                        {
                            // A non-zero status becomes errstring as text.
                            if(iret != 0)
                            {
				    errstring = iret.ToString();
                            }
                        }
                        else
                        {
                            errstring = strControl + "() has failed: An Error has occurred during " + strTab[0] + " converstion to int type";
                        }
                        
                    }
	            else
		    {
			// A short reply is returned as the error message.
			errstring = strReturned;
		    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, strControl, strReturned);
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                // Error_007 is combined with the socket's last error when available.
                string strLastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastError.Length > 0)
                {
                    errstring += strLastError;
                }
            }

            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Sends a command whose only argument is the group, then checks the returned status.
        /// </summary>
        public int TZFocusModeEnable(string GroupName, out string errstring)
        {
            errstring = string.Empty;
            if (m_socket == null) {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strApiName = "TZFocusModeEnable";
            string strInput;
            string strReturned = string.Empty;

            
	  // Nothing follows the group name, so the command is, for example, TZFocusModeEnable(G).
	  strInput = GroupName.Trim()

;
            string strControl = strApiName + "(" + strInput;
		strControl += ")";
            
            int ret = m_socket.DeviceQuery(strControl, out strReturned);
            if (ret == 0)
            {
                if(strReturned.Length > 0 )
                {
                    strReturned = strReturned.Trim();
                    int iret = 0;
                    string[] strTab = strReturned.Split(new Char[] {','});
                    // A reply still needs a second field; a bare status such as "0" with no comma
                    // is returned as an error.
                    if(strTab.Length >= 2)
                    {
                        if(int.TryParse(strTab[0], out iret))
                        {
                            // A zero status means success and leaves errstring empty.
                            if(iret != 0)
                            {
				    errstring = iret.ToString();
                            }
                        }
                        else
                        {
                            errstring = strControl + "() has failed: An Error has occurred during " + strTab[0] + " converstion to int type";
                        }
                        
                    }
	            else
		    {
			// The whole reply becomes errstring when it has fewer than two fields.
			errstring = strReturned;
		    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, strControl, strReturned);
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                // Transport failure produces the Error_007 text plus the socket's error detail.
                string strLastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastError.Length > 0)
                {
                    errstring += strLastError;
                }
            }

            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// This counterpart of TZFocusModeEnable sends only the group name and checks the status.
        /// </summary>
        public int TZFocusModeDisable(string GroupName, out string errstring)
        {
            errstring = string.Empty;
            if (m_socket == null) {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strApiName = "TZFocusModeDisable";
            string strInput;
            string strReturned = string.Empty;

            
	  // This produces, for example, TZFocusModeDisable(G).
	  strInput = GroupName.Trim()

;
            string strControl = strApiName + "(" + strInput;
		strControl += ")";
            
            int ret = m_socket.DeviceQuery(strControl, out strReturned);
            if (ret == 0)
            {
                if(strReturned.Length > 0 )
                {
                    strReturned = strReturned.Trim();
                    int iret = 0;
                    string[] strTab = strReturned.Split(new Char[] {','});
                    // As in the other commands, the reply must contain a comma to be parsed at
                    // all.
                    if(strTab.Length >= 2)
                    {
                        if(int.TryParse(strTab[0], out iret))
                        {
                            if(iret != 0)
                            {
				    errstring = iret.ToString();
                            }
                        }
                        else
                        {
                            errstring = strControl + "() has failed: An Error has occurred during " + strTab[0] + " converstion to int type";
                        }
                        
                    }
	            else
		    {
			// A reply without a comma is passed back verbatim as the error.
			errstring = strReturned;
		    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, strControl, strReturned);
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                // The socket's last error is appended directly after the Error_007 text when it is
                // non-empty.
                string strLastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastError.Length > 0)
                {
                    errstring += strLastError;
                }
            }

            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Reads one double from reply field 1 into UserMaximumZZZTargetDifference.
        /// </summary>
        public int TZTrackingUserMaximumZZZTargetDifferenceGet(string GroupName, out double UserMaximumZZZTargetDifference, out string errstring)
        {
            errstring = string.Empty;
			// The output keeps double.MinValue unless the status is 0 and field 1 parses.
			UserMaximumZZZTargetDifference = double.MinValue;
            if (m_socket == null) {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strApiName = "TZTrackingUserMaximumZZZTargetDifferenceGet";
            string strInput;
            string strReturned = string.Empty;

            
	  // One double* placeholder is sent, for example
	  // TZTrackingUserMaximumZZZTargetDifferenceGet(G,double*).
	  strInput = GroupName.Trim()
 + ",double*"

;
            string strControl = strApiName + "(" + strInput;
		strControl += ")";
            
            int ret = m_socket.DeviceQuery(strControl, out strReturned);
            if (ret == 0)
            {
                if(strReturned.Length > 0 )
                {
                    strReturned = strReturned.Trim();
                    int iret = 0;
                    string[] strTab = strReturned.Split(new Char[] {','});
                    // Two fields are needed: the status and the value.
                    if(strTab.Length >= 2)
                    {
                        if(int.TryParse(strTab[0], out iret))
                        {
                            if(iret != 0)
                            {
				    errstring = iret.ToString();
                            }
				else
				{
					double temp;
					// NumberStyles.Any with invariant formatting accepts forms such as "-0.25" or
					// "2.5E+1" (which is 25).
					if( double.TryParse(strTab[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out temp))
					{
						UserMaximumZZZTargetDifference = temp;
					}
					else
					{
						// On a parse failure the output remains double.MinValue and errstring
						// names the rejected text.
						errstring = strControl + "() has failed: An Error has occurred during " + strTab[1].Trim() + " converstion to double type";
					}
				}
                        }
                        else
                        {
                            errstring = strControl + "() has failed: An Error has occurred during " + strTab[0] + " converstion to int type";
                        }
                        
                    }
	            else
		    {
			// A short reply is returned as the error and the output keeps its sentinel.
			errstring = strReturned;
		    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, strControl, strReturned);
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                string strLastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastError.Length > 0)
                {
                    errstring += strLastError;
                }
            }

            // The method returns -1 whenever any path set errstring, including a failed parse.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Sends one double for the group and reads back only a status.
        /// </summary>
        public int TZTrackingUserMaximumZZZTargetDifferenceSet(string GroupName, double UserMaximumZZZTargetDifference, out string errstring)
        {
            errstring = string.Empty;
            if (m_socket == null) {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            string strApiName = "TZTrackingUserMaximumZZZTargetDifferenceSet";
            string strInput;
            string strReturned = string.Empty;

            
	  // The value is formatted invariantly with m_strPrecision so that its decimal separator
	  // cannot be a comma.
	  strInput = GroupName.Trim()
 + "," + UserMaximumZZZTargetDifference.ToString(m_strPrecision, CultureInfo.InvariantCulture)

;
            string strControl = strApiName + "(" + strInput;
		strControl += ")";
            
            int ret = m_socket.DeviceQuery(strControl, out strReturned);
            if (ret == 0)
            {
                if(strReturned.Length > 0 )
                {
                    strReturned = strReturned.Trim();
                    int iret = 0;
                    string[] strTab = strReturned.Split(new Char[] {','});
                    // The reply must contain a status plus at least one further field.
                    if(strTab.Length >= 2)
                    {
                        if(int.TryParse(strTab[0], out iret))
                        {
                            // A non-zero status is surfaced as its plain text, and the method
                            // returns -1.
                            if(iret != 0)
                            {
				    errstring = iret.ToString();
                            }
                        }
                        else
                        {
                            errstring = strControl + "() has failed: An Error has occurred during " + strTab[0] + " converstion to int type";
                        }
                        
                    }
	            else
		    {
			// A comma-less reply is treated as the error message.
			errstring = strReturned;
		    }
                }
                else
                {
                    LogResponseError("Error_005", out errstring, strControl, strReturned);
                }
            }
            else if (ret == -2)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (ret == -1)
            {
                // On a result of -1, the socket's last error text is appended after Error_007.
                string strLastError = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (strLastError.Length > 0)
                {
                    errstring += strLastError;
                }
            }

            // Success is reported only when no branch wrote errstring.
            if (!string.IsNullOrEmpty(errstring))
            {
                return -1;
            }
            return 0;
        }
    }
}
