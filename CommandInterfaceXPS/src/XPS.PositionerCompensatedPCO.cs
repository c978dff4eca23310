/*
 * Sends the controller's compensated PCO, compensated fast PCO and encoder notch filter commands
 * as methods of the partial XPS class, and every method follows one request/reply pattern. Each
 * method formats its arguments into a text call of the form Name(arg1,arg2,...), sends it with
 * m_socket.DeviceQuery, then splits the comma-separated reply, whose first field is the
 * controller's error code. A failure returns -1 with a message in errstring; success returns 0
 * and, for the getters, fills the out parameters. The methods share m_socket, m_resManager for
 * error texts and m_strPrecision for formatting doubles, and m_socket must be assigned before any
 * call.
 */
using System;
using System.Globalization;
using System.Text;
using Pelrevan.Communication.TCPIP;
using System.Resources;

namespace CommandInterfaceXPS
{
	public partial class XPS
	{
		//******************************************************************************
		// Public methods
		//******************************************************************************

		public int PositionerCompensatedPCOCurrentStatusGet(string PositionerName, out int Status, out string errstring)
		{
			// Status starts at Int32.MinValue so that every early exit, failed query, non-zero
			// controller code or unparsable reply leaves a recognisable sentinel instead of a
			// plausible status; only a fully successful parse overwrites it.
			errstring = string.Empty;
			Status = Int32.MinValue;

			// With no socket assigned the method returns at once, before DeviceQuery is reached,
			// so no command is built or sent.
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return (-1);
			}

			//function name
			const string funcName = "PositionerCompensatedPCOCurrentStatusGet";

			//Build string to send
			string cmd = PositionerName.Trim() + ",int*";
			// The int* token stands in the position of the output argument, and the value comes
			// back in the reply's second field; for a positioner named Pos1 the request reads
			// PositionerCompensatedPCOCurrentStatusGet(Pos1,int*). PositionerName must not be
			// null, because Trim on null throws.
			string strCmd = funcName + "(" + cmd;
			strCmd += ")";
			string answer = string.Empty;

			// Send request
			int retour = m_socket.DeviceQuery(strCmd, out answer);

			// The DeviceQuery return picks the branch: 0 means a reply arrived and is parsed, -2
			// is reported with the same text as a missing socket, and -1 pulls extra detail from
			// the socket's GetLastError.
			if (retour == 0)
			{
				if (answer.Length > 0)
				{
					// Trimming removes surrounding whitespace or line endings from the reply
					// before it is split, so the last field does not carry them.
					answer = answer.Trim();
					//Check if an error has occured
					int errCode = 0;

					//parse the returned answer to have something like "errCode,parameter1,parameter2..." 
					string[] parameters = answer.Split(new char[] { ',' });
					// Two fields are needed: the error code and the status. Example: the reply 0,3
					// splits into [0, 3], the code 0 passes the check below, and Status becomes 3.
					if (parameters.Length >= 2)
					{
						// This parse uses the current culture and the default integer style,
						// unlike the invariant parse of the value field further down.
						if (Int32.TryParse(parameters[0], out errCode) == true)
						{
							if (errCode != 0)
							{
								// A non-zero controller code is passed back as its number only;
								// for example, the reply -5,0 gives errstring "-5" and a -1
								// return, and Status keeps its sentinel.
								errstring = errCode.ToString();
							}
							else
							{
								int toutBasOut;
								// NumberStyles.Any with the invariant format accepts surrounding
								// whitespace, a sign and a decimal point, but the result must
								// still fit in an int with no fraction, so 3.0 is accepted as 3
								// while 3.5 is rejected.
								if (Int32.TryParse(parameters[1].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out toutBasOut) == true)
								{
									//Output parameter
									Status = toutBasOut;
								}
								else
								{
									// The message embeds the command that was sent and the raw
									// field, so the caller can see which text failed to convert.
									errstring = strCmd + "() has failed: An Error has occurred during " + parameters[1].Trim() + " converstion to Int32 type";
								}
							}
						}
						else
						{
							errstring = strCmd + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
						}
					}
					else
					{
						// With fewer than two fields, the whole trimmed reply becomes the error
						// text, and the method returns -1.
						errstring = answer;
					}
				}
				else
				{
					// An empty reply is handed to LogResponseError with the Error_005 key, the
					// command and the reply; that helper sets errstring through its out parameter.
					LogResponseError("Error_005", out errstring, strCmd, answer);
				}
			}
			else if (retour == -2)
			{
				// -2 uses Error_001, the same text as the null-socket check, so errstring alone
				// does not tell these two cases apart.
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				// GetLastError gives the socket layer's own description, which is appended to the
				// Error_007 text only when it is non-empty.
				string strTmp = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (strTmp.Length > 0)
				{
					errstring += strTmp;
				}
			}

			// The return code depends only on whether errstring was set along the way, so any
			// branch above that reports a problem has to leave a non-empty string for the call to
			// fail.
			if (!string.IsNullOrEmpty(errstring))
			{
				return (-1);
			}

			return 0;
		}

		/// <summary>
		/// Sends a call whose only argument is the trimmed positioner name, and succeeds when the
		/// reply's first field parses as 0. Reply fields after the error code are not read.
		/// </summary>
		public int PositionerCompensatedPCOEnable(string PositionerName, out string errstring)
		{
			errstring = string.Empty;

			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return (-1);
			}

			//function name
			const string funcName = "PositionerCompensatedPCOEnable";

			//Build string to send
			string cmd = PositionerName.Trim();
			string strCmd = funcName + "(" + cmd;
			strCmd += ")";
			string answer = string.Empty;

			// Send request
			int retour = m_socket.DeviceQuery(strCmd, out answer);

			if (retour == 0)
			{
				if (answer.Length > 0)
				{
					answer = answer.Trim();
					//Check if an error has occured
					int errCode = 0;

					//parse the returned answer to have something like "errCode,parameter1,parameter2..." 
					string[] parameters = answer.Split(new char[] { ',' });
					// Only the code field is used here, yet the same two-field minimum applies as
					// in the status getter; shorter replies go to the verbatim error text below.
					if (parameters.Length >= 2)
					{
						if (Int32.TryParse(parameters[0], out errCode) == true)
						{
							if (errCode != 0)
							{
								// The numeric code alone becomes the message; no resource lookup
								// translates it.
								errstring = errCode.ToString();
							}
						}
						else
						{
							errstring = strCmd + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = answer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, strCmd, answer);
				}
			}
			else if (retour == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				// Same socket-failure handling as the status getter: Error_007 text plus any
				// GetLastError detail.
				string strTmp = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (strTmp.Length > 0)
				{
					errstring += strTmp;
				}
			}

			if (!string.IsNullOrEmpty(errstring))
			{
				return (-1);
			}

			return 0;
		}

		/// <summary>
		/// Sends the positioner and a data file name as two trimmed arguments; for Pos1 and
		/// data.txt the request reads PositionerCompensatedPCOFromFile(Pos1,data.txt). The file
		/// name is placed into the text as given, so a comma inside it would appear as an extra
		/// argument of the call. Neither argument may be null, since both are trimmed.
		/// </summary>
		public int PositionerCompensatedPCOFromFile(string PositionerName, string DataFileName, out string errstring)
		{
			errstring = string.Empty;

			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return (-1);
			}

			//function name
			const string funcName = "PositionerCompensatedPCOFromFile";

			//Build string to send
			string cmd = PositionerName.Trim() + "," + DataFileName.Trim();
			string strCmd = funcName + "(" + cmd;
			strCmd += ")";
			string answer = string.Empty;

			// Send request
			int retour = m_socket.DeviceQuery(strCmd, out answer);

			if (retour == 0)
			{
				if (answer.Length > 0)
				{
					answer = answer.Trim();
					//Check if an error has occured
					int errCode = 0;

					//parse the returned answer to have something like "errCode,parameter1,parameter2..." 
					string[] parameters = answer.Split(new char[] { ',' });
					// Only the controller's error code decides success; the rest of the reply is
					// ignored.
					if (parameters.Length >= 2)
					{
						if (Int32.TryParse(parameters[0], out errCode) == true)
						{
							if (errCode != 0)
							{
								errstring = errCode.ToString();
							}
						}
						else
						{
							errstring = strCmd + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = answer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, strCmd, answer);
				}
			}
			else if (retour == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				string strTmp = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (strTmp.Length > 0)
				{
					errstring += strTmp;
				}
			}

			if (!string.IsNullOrEmpty(errstring))
			{
				return (-1);
			}

			return 0;
		}

		/// <summary>
		/// DataLines is trimmed at both ends and appended after the positioner name with no
		/// escaping, so commas inside it are sent as further arguments of the same call. Interior
		/// content, including line breaks in the middle, passes through unchanged.
		/// </summary>
		public int PositionerCompensatedPCOLoadToMemory(string PositionerName, string DataLines, out string errstring)
		{
			errstring = string.Empty;

			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return (-1);
			}

			//function name
			const string funcName = "PositionerCompensatedPCOLoadToMemory";

			//Build string to send
			string cmd = PositionerName.Trim() + "," + DataLines.Trim();
			string strCmd = funcName + "(" + cmd;
			strCmd += ")";
			string answer = string.Empty;

			// Send request
			int retour = m_socket.DeviceQuery(strCmd, out answer);

			if (retour == 0)
			{
				if (answer.Length > 0)
				{
					answer = answer.Trim();
					//Check if an error has occured
					int errCode = 0;

					//parse the returned answer to have something like "errCode,parameter1,parameter2..." 
					string[] parameters = answer.Split(new char[] { ',' });
					// As in the other setters, success is a reply of at least two fields with 0 as
					// the first.
					if (parameters.Length >= 2)
					{
						if (Int32.TryParse(parameters[0], out errCode) == true)
						{
							if (errCode != 0)
							{
								errstring = errCode.ToString();
							}
						}
						else
						{
							errstring = strCmd + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = answer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, strCmd, answer);
				}
			}
			else if (retour == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				string strTmp = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (strTmp.Length > 0)
				{
					errstring += strTmp;
				}
			}

			if (!string.IsNullOrEmpty(errstring))
			{
				return (-1);
			}

			return 0;
		}

		/// <summary>
		/// Takes only the positioner name, and the reply is checked for its error code alone; the
		/// result is 0 when that code is 0.
		/// </summary>
		public int PositionerCompensatedPCOMemoryReset(string PositionerName, out string errstring)
		{
			errstring = string.Empty;

			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return (-1);
			}

			//function name
			const string funcName = "PositionerCompensatedPCOMemoryReset";

			//Build string to send
			string cmd = PositionerName.Trim();
			string strCmd = funcName + "(" + cmd;
			strCmd += ")";
			string answer = string.Empty;

			// Send request
			int retour = m_socket.DeviceQuery(strCmd, out answer);

			if (retour == 0)
			{
				if (answer.Length > 0)
				{
					answer = answer.Trim();
					//Check if an error has occured
					int errCode = 0;

					//parse the returned answer to have something like "errCode,parameter1,parameter2..." 
					string[] parameters = answer.Split(new char[] { ',' });
					if (parameters.Length >= 2)
					{
						if (Int32.TryParse(parameters[0], out errCode) == true)
						{
							if (errCode != 0)
							{
								errstring = errCode.ToString();
							}
						}
						else
						{
							errstring = strCmd + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = answer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, strCmd, answer);
				}
			}
			else if (retour == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				string strTmp = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (strTmp.Length > 0)
				{
					errstring += strTmp;
				}
			}

			if (!string.IsNullOrEmpty(errstring))
			{
				return (-1);
			}

			return 0;
		}

		/// <summary>
		/// Builds a variable-length call: positioner name, scan direction, then nbItems start
		/// positions. StartPosition must hold at least nbItems values, or indexing throws
		/// IndexOutOfRangeException; an nbItems of zero or less sends only the name and the scan
		/// direction.
		/// </summary>
		public int PositionerCompensatedPCOPrepare(string PositionerName, int ScanDirection, double[] StartPosition, int nbItems, out string errstring)
		{
			errstring = string.Empty;

			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return (-1);
			}

			//function name
			const string funcName = "PositionerCompensatedPCOPrepare";

			//Build string to send
			string cmd = PositionerName.Trim() + "," + ScanDirection.ToString(CultureInfo.InvariantCulture);
			// The opening parenthesis is added here, but the closing one only after the loop, so
			// the positions land inside the argument list.
			string strCmd = funcName + "(" + cmd;
			string strTmp = string.Empty;

			// Each position is appended with a leading comma that separates it from the scan
			// direction or the previous position. Example: ScanDirection 1, nbItems 2 and
			// StartPosition {1.5, -2} give PositionerCompensatedPCOPrepare(Pos1,1,1.5,-2), with
			// the digits of each position as produced by m_strPrecision.
			for (int i = 0; i < nbItems; i++)
			{
				// Invariant culture keeps the decimal separator a dot, so on a machine whose
				// locale uses a comma the value is not split into two arguments.
				strTmp = StartPosition[i].ToString(m_strPrecision, CultureInfo.InvariantCulture);
				if (i == 0 && string.IsNullOrEmpty(cmd))
				{
					strCmd += strTmp;
				}
				else
				{
					strCmd += ("," + strTmp);
				}
			}

			strCmd += ")";
			string answer = string.Empty;

			// Send request
			int retour = m_socket.DeviceQuery(strCmd, out answer);

			if (retour == 0)
			{
				if (answer.Length > 0)
				{
					answer = answer.Trim();
					//Check if an error has occured
					int errCode = 0;

					//parse the returned answer to have something like "errCode,parameter1,parameter2..." 
					string[] parameters = answer.Split(new char[] { ',' });
					// Reply handling matches the other setters: two or more fields and a zero code
					// mean success.
					if (parameters.Length >= 2)
					{
						if (Int32.TryParse(parameters[0], out errCode) == true)
						{
							if (errCode != 0)
							{
								errstring = errCode.ToString();
							}
						}
						else
						{
							errstring = strCmd + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = answer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, strCmd, answer);
				}
			}
			else if (retour == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				// The local is named str because strTmp is already declared in this method's scope
				// for the loop above.
				string str = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (str.Length > 0)
				{
					errstring += str;
				}
			}

			if (!string.IsNullOrEmpty(errstring))
			{
				return (-1);
			}

			return 0;
		}

		/// <summary>
		/// Sends the positioner name and four doubles, Start, Stop, Distance and Width, in that
		/// order. Each double is formatted with m_strPrecision under the invariant culture, so its
		/// decimal separator is always a dot and cannot collide with the comma delimiter.
		/// </summary>
		public int PositionerCompensatedPCOSet(string PositionerName, double Start, double Stop, double Distance, double Width, out string errstring)
		{
			errstring = string.Empty;

			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return (-1);
			}

			//function name
			const string funcName = "PositionerCompensatedPCOSet";

			//Build string to send
			string cmd = PositionerName.Trim() + "," + Start.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + Stop.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + Distance.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + Width.ToString(m_strPrecision, CultureInfo.InvariantCulture);
			string strCmd = funcName + "(" + cmd;
			strCmd += ")";
			string answer = string.Empty;

			// Send request
			int retour = m_socket.DeviceQuery(strCmd, out answer);

			if (retour == 0)
			{
				if (answer.Length > 0)
				{
					answer = answer.Trim();
					//Check if an error has occured
					int errCode = 0;

					//parse the returned answer to have something like "errCode,parameter1,parameter2..." 
					string[] parameters = answer.Split(new char[] { ',' });
					// Success needs a reply of at least two fields whose first field is 0; nothing
					// else in the reply is read.
					if (parameters.Length >= 2)
					{
						if (Int32.TryParse(parameters[0], out errCode) == true)
						{
							if (errCode != 0)
							{
								errstring = errCode.ToString();
							}
						}
						else
						{
							errstring = strCmd + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = answer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, strCmd, answer);
				}
			}
			else if (retour == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				// Socket error detail from GetLastError is appended after the Error_007 text when
				// present.
				string str = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (str.Length > 0)
				{
					errstring += str;
				}
			}

			if (!string.IsNullOrEmpty(errstring))
			{
				return (-1);
			}

			return 0;
		}

		/// <summary>
		/// Name-only call like the non-fast enable and reset methods; the reply is checked for its
		/// error code only.
		/// </summary>
		public int PositionerCompensatedFastPCOAbort(string PositionerName, out string errstring)
		{
			errstring = string.Empty;

			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return (-1);
			}

			//function name
			const string funcName = "PositionerCompensatedFastPCOAbort";

			//Build string to send
			string cmd = PositionerName.Trim();
			string strCmd = funcName + "(" + cmd;
			strCmd += ")";
			string answer = string.Empty;

			// Send request
			int retour = m_socket.DeviceQuery(strCmd, out answer);

			if (retour == 0)
			{
				if (answer.Length > 0)
				{
					answer = answer.Trim();
					//Check if an error has occured
					int errCode = 0;

					//parse the returned answer to have something like "errCode,parameter1,parameter2..." 
					string[] parameters = answer.Split(new char[] { ',' });
					// A shorter reply is returned verbatim as the error text.
					if (parameters.Length >= 2)
					{
						if (Int32.TryParse(parameters[0], out errCode) == true)
						{
							if (errCode != 0)
							{
								errstring = errCode.ToString();
							}
						}
						else
						{
							errstring = strCmd + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = answer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, strCmd, answer);
				}
			}
			else if (retour == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				string strTmp = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (strTmp.Length > 0)
				{
					errstring += strTmp;
				}
			}

			if (!string.IsNullOrEmpty(errstring))
			{
				return (-1);
			}

			return 0;
		}

		/// <summary>
		/// Same flow as the non-fast status getter, including the Int32.MinValue sentinel and the
		/// int* output token; only the function name in the request differs.
		/// </summary>
		public int PositionerCompensatedFastPCOCurrentStatusGet(string PositionerName, out int Status, out string errstring)
		{
			errstring = string.Empty;
			Status = Int32.MinValue;

			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return (-1);
			}

			//function name
			const string funcName = "PositionerCompensatedFastPCOCurrentStatusGet";

			//Build string to send
			string cmd = PositionerName.Trim() + ",int*";
			string strCmd = funcName + "(" + cmd;
			strCmd += ")";
			string answer = string.Empty;

			// Send request
			int retour = m_socket.DeviceQuery(strCmd, out answer);

			if (retour == 0)
			{
				if (answer.Length > 0)
				{
					answer = answer.Trim();
					//Check if an error has occured
					int errCode = 0;

					//parse the returned answer to have something like "errCode,parameter1,parameter2..." 
					string[] parameters = answer.Split(new char[] { ',' });
					if (parameters.Length >= 2)
					{
						if (Int32.TryParse(parameters[0], out errCode) == true)
						{
							if (errCode != 0)
							{
								errstring = errCode.ToString();
							}
							else
							{
								int toutBasOut;
								// The explicit Trim and NumberStyles.Any both tolerate a space
								// after the comma, so the reply 0, 2 still sets Status to 2.
								if (Int32.TryParse(parameters[1].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out toutBasOut) == true)
								{
									//Output parameter
									Status = toutBasOut;
								}
								else
								{
									errstring = strCmd + "() has failed: An Error has occurred during " + parameters[1].Trim() + " converstion to Int32 type";
								}
							}
						}
						else
						{
							// Reached when the first field is not an integer, for example when the
							// controller sends text instead of a code.
							errstring = strCmd + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = answer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, strCmd, answer);
				}
			}
			else if (retour == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				string strTmp = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (strTmp.Length > 0)
				{
					errstring += strTmp;
				}
			}

			if (!string.IsNullOrEmpty(errstring))
			{
				return (-1);
			}

			return 0;
		}

		/// <summary>
		/// Sends the positioner name alone under the fast PCO enable name; success is a zero error
		/// code in a reply of at least two fields.
		/// </summary>
		public int PositionerCompensatedFastPCOEnable(string PositionerName, out string errstring)
		{
			errstring = string.Empty;

			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return (-1);
			}

			//function name
			const string funcName = "PositionerCompensatedFastPCOEnable";

			//Build string to send
			string cmd = PositionerName.Trim();
			string strCmd = funcName + "(" + cmd;
			strCmd += ")";
			string answer = string.Empty;

			// Send request
			int retour = m_socket.DeviceQuery(strCmd, out answer);

			if (retour == 0)
			{
				if (answer.Length > 0)
				{
					answer = answer.Trim();
					//Check if an error has occured
					int errCode = 0;

					//parse the returned answer to have something like "errCode,parameter1,parameter2..." 
					string[] parameters = answer.Split(new char[] { ',' });
					if (parameters.Length >= 2)
					{
						if (Int32.TryParse(parameters[0], out errCode) == true)
						{
							if (errCode != 0)
							{
								errstring = errCode.ToString();
							}
						}
						else
						{
							errstring = strCmd + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = answer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, strCmd, answer);
				}
			}
			else if (retour == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				string strTmp = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (strTmp.Length > 0)
				{
					errstring += strTmp;
				}
			}

			if (!string.IsNullOrEmpty(errstring))
			{
				return (-1);
			}

			return 0;
		}

		/// <summary>
		/// Same argument layout as the non-fast file variant: positioner name, then the trimmed
		/// data file name, with no escaping of the name.
		/// </summary>
		public int PositionerCompensatedFastPCOFromFile(string PositionerName, string DataFileName, out string errstring)
		{
			errstring = string.Empty;

			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return (-1);
			}

			//function name
			const string funcName = "PositionerCompensatedFastPCOFromFile";

			//Build string to send
			string cmd = PositionerName.Trim() + "," + DataFileName.Trim();
			string strCmd = funcName + "(" + cmd;
			strCmd += ")";
			string answer = string.Empty;

			// Send request
			int retour = m_socket.DeviceQuery(strCmd, out answer);

			if (retour == 0)
			{
				if (answer.Length > 0)
				{
					answer = answer.Trim();
					//Check if an error has occured
					int errCode = 0;

					//parse the returned answer to have something like "errCode,parameter1,parameter2..." 
					string[] parameters = answer.Split(new char[] { ',' });
					// Reply fields after the error code are ignored.
					if (parameters.Length >= 2)
					{
						if (Int32.TryParse(parameters[0], out errCode) == true)
						{
							if (errCode != 0)
							{
								errstring = errCode.ToString();
							}
						}
						else
						{
							errstring = strCmd + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = answer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, strCmd, answer);
				}
			}
			else if (retour == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				string strTmp = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (strTmp.Length > 0)
				{
					errstring += strTmp;
				}
			}

			if (!string.IsNullOrEmpty(errstring))
			{
				return (-1);
			}

			return 0;
		}

		/// <summary>
		/// Mirrors the non-fast load-to-memory call: DataLines is trimmed and appended after the
		/// positioner name, with interior commas becoming extra arguments.
		/// </summary>
		public int PositionerCompensatedFastPCOLoadToMemory(string PositionerName, string DataLines, out string errstring)
		{
			errstring = string.Empty;

			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return (-1);
			}

			//function name
			const string funcName = "PositionerCompensatedFastPCOLoadToMemory";

			//Build string to send
			string cmd = PositionerName.Trim() + "," + DataLines.Trim();
			string strCmd = funcName + "(" + cmd;
			strCmd += ")";
			string answer = string.Empty;

			// Send request
			int retour = m_socket.DeviceQuery(strCmd, out answer);

			if (retour == 0)
			{
				if (answer.Length > 0)
				{
					answer = answer.Trim();
					//Check if an error has occured
					int errCode = 0;

					//parse the returned answer to have something like "errCode,parameter1,parameter2..." 
					string[] parameters = answer.Split(new char[] { ',' });
					// Success depends only on the leading error code.
					if (parameters.Length >= 2)
					{
						if (Int32.TryParse(parameters[0], out errCode) == true)
						{
							if (errCode != 0)
							{
								errstring = errCode.ToString();
							}
						}
						else
						{
							errstring = strCmd + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = answer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, strCmd, answer);
				}
			}
			else if (retour == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				string strTmp = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (strTmp.Length > 0)
				{
					errstring += strTmp;
				}
			}

			if (!string.IsNullOrEmpty(errstring))
			{
				return (-1);
			}

			return 0;
		}

		/// <summary>
		/// Name-only call under the fast PCO memory reset name; the return is 0 only when the
		/// reply's code is 0.
		/// </summary>
		public int PositionerCompensatedFastPCOMemoryReset(string PositionerName, out string errstring)
		{
			errstring = string.Empty;

			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return (-1);
			}

			//function name
			const string funcName = "PositionerCompensatedFastPCOMemoryReset";

			//Build string to send
			string cmd = PositionerName.Trim();
			string strCmd = funcName + "(" + cmd;
			strCmd += ")";
			string answer = string.Empty;

			// Send request
			int retour = m_socket.DeviceQuery(strCmd, out answer);

			if (retour == 0)
			{
				if (answer.Length > 0)
				{
					answer = answer.Trim();
					//Check if an error has occured
					int errCode = 0;

					//parse the returned answer to have something like "errCode,parameter1,parameter2..." 
					string[] parameters = answer.Split(new char[] { ',' });
					if (parameters.Length >= 2)
					{
						if (Int32.TryParse(parameters[0], out errCode) == true)
						{
							if (errCode != 0)
							{
								errstring = errCode.ToString();
							}
						}
						else
						{
							errstring = strCmd + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = answer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, strCmd, answer);
				}
			}
			else if (retour == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				string strTmp = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (strTmp.Length > 0)
				{
					errstring += strTmp;
				}
			}

			if (!string.IsNullOrEmpty(errstring))
			{
				return (-1);
			}

			return 0;
		}

		/// <summary>
		/// Same construction as the non-fast prepare: name, scan direction, then the first nbItems
		/// entries of StartPosition, each with a leading comma. StartPosition must have at least
		/// nbItems elements.
		/// </summary>
		public int PositionerCompensatedFastPCOPrepare(string PositionerName, int ScanDirection, double[] StartPosition, int nbItems, out string errstring)
		{
			errstring = string.Empty;

			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return (-1);
			}

			//function name
			const string funcName = "PositionerCompensatedFastPCOPrepare";

			//Build string to send
			string cmd = PositionerName.Trim() + "," + ScanDirection.ToString(CultureInfo.InvariantCulture);
			// The closing parenthesis is added after the positions, not here.
			string strCmd = funcName + "(" + cmd;
			string strTmp = string.Empty;

			for (int i = 0; i < nbItems; i++)
			{
				strTmp = StartPosition[i].ToString(m_strPrecision, CultureInfo.InvariantCulture);
				if (i == 0 && string.IsNullOrEmpty(cmd))
				{
					strCmd += strTmp;
				}
				else
				{
					strCmd += ("," + strTmp);
				}
			}

			strCmd += ")";
			string answer = string.Empty;

			// Send request
			int retour = m_socket.DeviceQuery(strCmd, out answer);

			if (retour == 0)
			{
				if (answer.Length > 0)
				{
					answer = answer.Trim();
					//Check if an error has occured
					int errCode = 0;

					//parse the returned answer to have something like "errCode,parameter1,parameter2..." 
					string[] parameters = answer.Split(new char[] { ',' });
					if (parameters.Length >= 2)
					{
						if (Int32.TryParse(parameters[0], out errCode) == true)
						{
							if (errCode != 0)
							{
								errstring = errCode.ToString();
							}
						}
						else
						{
							errstring = strCmd + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = answer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, strCmd, answer);
				}
			}
			else if (retour == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				// Named str because strTmp is already in use in this method's scope for the loop.
				string str = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (str.Length > 0)
				{
					errstring += str;
				}
			}

			if (!string.IsNullOrEmpty(errstring))
			{
				return (-1);
			}

			return 0;
		}

		/// <summary>
		/// Sends the positioner name and three doubles, Start, Stop and Step, one fewer numeric
		/// argument than the non-fast set, which also sends a width. Each double goes through
		/// m_strPrecision and the invariant culture.
		/// </summary>
		public int PositionerCompensatedFastPCOSet(string PositionerName, double Start, double Stop, double Step, out string errstring)
		{
			errstring = string.Empty;

			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return (-1);
			}

			//function name
			const string funcName = "PositionerCompensatedFastPCOSet";

			//Build string to send
			string cmd = PositionerName.Trim() + "," + Start.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + Stop.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + Step.ToString(m_strPrecision, CultureInfo.InvariantCulture);
			string strCmd = funcName + "(" + cmd;
			strCmd += ")";
			string answer = string.Empty;

			// Send request
			int retour = m_socket.DeviceQuery(strCmd, out answer);

			if (retour == 0)
			{
				if (answer.Length > 0)
				{
					answer = answer.Trim();
					//Check if an error has occured
					int errCode = 0;

					//parse the returned answer to have something like "errCode,parameter1,parameter2..." 
					string[] parameters = answer.Split(new char[] { ',' });
					// As in the other setters, nothing after the error code is read.
					if (parameters.Length >= 2)
					{
						if (Int32.TryParse(parameters[0], out errCode) == true)
						{
							if (errCode != 0)
							{
								errstring = errCode.ToString();
							}
						}
						else
						{
							errstring = strCmd + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = answer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, strCmd, answer);
				}
			}
			else if (retour == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				string str = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (str.Length > 0)
				{
					errstring += str;
				}
			}

			if (!string.IsNullOrEmpty(errstring))
			{
				return (-1);
			}

			return 0;
		}

		/// <summary>
		/// Requests three outputs with the double*, int* and bool* tokens and reads them from reply
		/// fields 1 to 3, after the error code in field 0.
		/// </summary>
		public int PositionerCompensatedFastPCOPulseParametersGet(string PositionerName, out double PulseWidth, out int PulsePolarity, out bool PulseToggle, out string errstring)
		{
			errstring = string.Empty;
			// The failure values are Double.MinValue, Int32.MinValue and false. Because false is
			// also a valid parsed toggle, callers must use the return code, not PulseToggle, to
			// detect failure.
			PulseWidth = Double.MinValue;
			PulsePolarity = Int32.MinValue;
			PulseToggle = false;

			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return (-1);
			}

			//function name
			const string funcName = "PositionerCompensatedFastPCOPulseParametersGet";

			//Build string to send
			string cmd = PositionerName.Trim() + ",double*,int*,bool*";
			string strCmd = funcName + "(" + cmd;
			strCmd += ")";
			string answer = string.Empty;

			// Send request
			int retour = m_socket.DeviceQuery(strCmd, out answer);

			if (retour == 0)
			{
				if (answer.Length > 0)
				{
					answer = answer.Trim();
					//Check if an error has occured
					int errCode = 0;

					//parse the returned answer to have something like "errCode,parameter1,parameter2..." 
					string[] parameters = answer.Split(new char[] { ',' });
					// Four fields are required: the code plus three values. Example: the reply
					// 0,0.5,1,0 yields PulseWidth 0.5, PulsePolarity 1 and PulseToggle false; a
					// reply with fewer fields becomes the error text.
					if (parameters.Length >= 4)
					{
						if (Int32.TryParse(parameters[0], out errCode) == true)
						{
							if (errCode != 0)
							{
								errstring = errCode.ToString();
							}
							else
							{
								//Convert each output parameter to the corresponding type
								double dTmp;
								// The three conversions run independently. A failed one sets
								// errstring but does not stop the others, so out parameters
								// already parsed keep their values, and if several fail, errstring
								// holds the message of the last failing field.
								if (Double.TryParse(parameters[1].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out dTmp) == true)
								{
									//Output parameter
									PulseWidth = dTmp;
								}
								else
								{
									errstring = strCmd + "() has failed: An Error has occurred during " + parameters[1].Trim() + " converstion to double type";
								}

								int toutBasOut2;
								// The polarity is parsed with the same invariant rules as the
								// width, so a whole number written as 1.0 is still accepted.
								if (Int32.TryParse(parameters[2].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out toutBasOut2) == true)
								{
									//Output parameter
									PulsePolarity = toutBasOut2;
								}
								else
								{
									errstring = strCmd + "() has failed: An Error has occurred during " + parameters[2].Trim() + " converstion to Int32 type";
								}

								int toutBasOut3;
								// The toggle arrives as an integer and is parsed with the current
								// culture's default integer rules; Convert.ToBoolean then maps 0
								// to false and any other value, such as 1 or -1, to true.
								if (Int32.TryParse(parameters[3].Trim(), out toutBasOut3) == true)
								{
									//Output parameter
									PulseToggle = Convert.ToBoolean(toutBasOut3);
								}
								else
								{
									errstring = strCmd + "() has failed: An Error has occurred during " + parameters[3].Trim() + " converstion to bool type";
								}
							}
						}
						else
						{
							errstring = strCmd + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = answer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, strCmd, answer);
				}
			}
			else if (retour == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				string strTmp = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (strTmp.Length > 0)
				{
					errstring += strTmp;
				}
			}

			if (!string.IsNullOrEmpty(errstring))
			{
				return (-1);
			}

			return 0;
		}

		/// <summary>
		/// Encodes PulseToggle as 1 or 0 through Convert.ToInt32, the same integer form the getter
		/// reads back. Width goes through m_strPrecision and polarity through invariant integer
		/// formatting, both under the invariant culture.
		/// </summary>
		public int PositionerCompensatedFastPCOPulseParametersSet(string PositionerName, double PulseWidth, int PulsePolarity, bool PulseToggle, out string errstring)
		{
			errstring = string.Empty;

			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return (-1);
			}

			//function name
			const string funcName = "PositionerCompensatedFastPCOPulseParametersSet";

			//Build string to send
			string cmd = PositionerName.Trim() + "," + PulseWidth.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + PulsePolarity.ToString(CultureInfo.InvariantCulture) + "," + Convert.ToInt32(PulseToggle).ToString();
			string strCmd = funcName + "(" + cmd;
			strCmd += ")";
			string answer = string.Empty;

			// Send request
			int retour = m_socket.DeviceQuery(strCmd, out answer);

			if (retour == 0)
			{
				if (answer.Length > 0)
				{
					answer = answer.Trim();
					//Check if an error has occured
					int errCode = 0;

					//parse the returned answer to have something like "errCode,parameter1,parameter2..." 
					string[] parameters = answer.Split(new char[] { ',' });
					// Only the error code is checked, as for the other setters.
					if (parameters.Length >= 2)
					{
						if (Int32.TryParse(parameters[0], out errCode) == true)
						{
							if (errCode != 0)
							{
								errstring = errCode.ToString();
							}
						}
						else
						{
							errstring = strCmd + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = answer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, strCmd, answer);
				}
			}
			else if (retour == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				string str = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (str.Length > 0)
				{
					errstring += str;
				}
			}

			if (!string.IsNullOrEmpty(errstring))
			{
				return (-1);
			}

			return 0;
		}

		/// <summary>
		/// Update encoder notch filter settings
		/// </summary>
		/// <param name="PositionerName">Positioner name</param>
		/// <param name="NotchNumber">Encoder Notch Filter Number</param>
		/// <param name="NotchFrequency">Notch filter center frequency, Hz</param>
		/// <param name="NotchBandwidth">Notch filter bandwidth, Hz</param>
		/// <param name="NotchGain">Notch filter Gain, dB</param>
		/// <param name="errstring">Error string to be set with the error description</param>
		/// <returns> &lt; 0 if function call has failed</returns>
		public int PositionerCompensationEncoderNotchFilterSet(string PositionerName, int NotchNumber, double NotchFrequency, double NotchBandwidth, double NotchGain, out string errstring)
		{
			// The arguments go out in the order name, notch number, frequency, bandwidth, gain;
			// the number uses invariant integer formatting, and the three doubles use
			// m_strPrecision with the invariant culture. The reply is checked only for its leading
			// error code.
			errstring = string.Empty;

			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return (-1);
			}

			//function name
			const string funcName = "PositionerCompensationEncoderNotchFilterSet";

			//Build string to send
			string cmd = PositionerName.Trim() + "," + NotchNumber.ToString(CultureInfo.InvariantCulture) + "," + NotchFrequency.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + NotchBandwidth.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + NotchGain.ToString(m_strPrecision, CultureInfo.InvariantCulture);
			string strCmd = funcName + "(" + cmd;
			strCmd += ")";
			string answer = string.Empty;

			// Send request
			int retour = m_socket.DeviceQuery(strCmd, out answer);

			if (retour == 0)
			{
				if (answer.Length > 0)
				{
					answer = answer.Trim();
					//Check if an error has occured
					int errCode = 0;

					//parse the returned answer to have something like "errCode,parameter1,parameter2..." 
					string[] parameters = answer.Split(new char[] { ',' });
					// A reply of at least two fields with code 0 is the only success path; shorter
					// replies are returned verbatim as error text.
					if (parameters.Length >= 2)
					{
						if (Int32.TryParse(parameters[0], out errCode) == true)
						{
							if (errCode != 0)
							{
								errstring = errCode.ToString();
							}
						}
						else
						{
							errstring = strCmd + "() has failed: An Error has occurred during " + parameters[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = answer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, strCmd, answer);
				}
			}
			else if (retour == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				// On -1 the message is the Error_007 text followed by any detail the socket
				// reports.
				string strTmp = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (strTmp.Length > 0)
				{
					errstring += strTmp;
				}
			}

			if (!string.IsNullOrEmpty(errstring))
			{
				return (-1);
			}

			return 0;
		}
	}
}
