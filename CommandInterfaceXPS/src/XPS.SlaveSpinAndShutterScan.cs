/*
 * Sends one text command per call to the controller reached through m_socket, and turns its
 * comma-separated reply into an int status, an errstring and, for the Get methods, typed out
 * values. Every method follows the same path: it sets its outputs to defaults, stops with -1 if
 * m_socket is null, builds "Name(args)" with doubles written by m_strPrecision in the invariant
 * culture, calls DeviceQuery, and then checks the transport code, the reply length, the field
 * count and the leading integer status. The return value depends only on errstring: any non-empty
 * text gives -1, and an empty one gives 0. m_socket, m_resManager, m_strPrecision and
 * LogResponseError belong to the rest of the partial class.
 */
using System;
using System.Globalization;
using System.Resources;
using Pelrevan.Communication.TCPIP;

namespace CommandInterfaceXPS
{
	public partial class XPS 
	{
		//**************************************************************************
		// Method name:		SingleAxisSlaveParametersGet
		// Description :	Get master and ratio for single axis slave
		// Input        :	(in)  GroupName 
		// Output       :	(out) PositionerName 
		//					(out) Ratio 
		//					(out) errstring
		// Return		:	0 : OK
		//					-1: Error
		//**************************************************************************
		public int SingleAxisSlaveParametersGet(string GroupName, out string PositionerName, out double Ratio, out string errstring)
		{
			// Initialize output parameters
			errstring = string.Empty;
			// PositionerName and Ratio get values before any early return, so the caller never
			// sees them unassigned. double.MinValue marks a Ratio that was not taken from a reply.
			PositionerName = string.Empty;
			Ratio = double.MinValue;

			// Without a socket, no query is attempted. The caller gets the Error_001 resource text
			// and -1 at once, with the outputs still at their defaults.
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}

			string cmdName  = "SingleAxisSlaveParametersGet";
			// The char* and double* tokens mark the two output slots that the reply is later
			// parsed for. A GroupName of " G1 " is trimmed, so the command text becomes
			// SingleAxisSlaveParametersGet(G1,char*,double*).
			string cmdFormat = GroupName.Trim() + ",char*,double*";
			// GroupName must not be null, because Trim is called on it above and would throw
			// before anything is sent.
			string cmdString = cmdName + "(" + cmdFormat;
			cmdString += ")";
			string returnString = string.Empty;

			// Send command and Read back response from XPS
			int retour = m_socket.DeviceQuery(cmdString, out returnString);

			// Check IO Error
			if (retour == 0)
			{
				// Check response
				if (returnString.Length > 0)
				{
					// The whole reply is trimmed before splitting, so leading whitespace does not
					// end up inside the status field.
					returnString = returnString.Trim();
					int err = 0;
					// Worked example: a reply of 0,Axis1,2.5 splits into three fields. Field 0 is
					// the status, field 1 becomes PositionerName, field 2 parses to a Ratio of
					// 2.5, and the method returns 0.
					string[] arrayOfString = returnString.Split(',');
					// With fewer than three fields, the reply cannot hold both outputs. The raw
					// trimmed reply then becomes errstring, the method returns -1, and both
					// outputs keep their defaults.
					if (arrayOfString.Length >= 3)
					{
						// First
						if (Int32.TryParse(arrayOfString[0], out err))
						{
							// error found
							if (err != 0)
							{
								// A non-zero status is passed up as its decimal text; for example,
								// a leading field of 5 gives errstring "5". The remaining fields
								// are not read, so PositionerName and Ratio stay at their
								// defaults.
								errstring = err.ToString();
							}
							else // Not error ==> continue function
							{
								// Second
								PositionerName = arrayOfString[1].Trim();

								// Third
								double d;
								// NumberStyles.Any with the invariant number format reads '.' as
								// the decimal point whatever the machine's culture is. It also
								// accepts signs, exponents and surrounding whitespace in the
								// field.
								if (Double.TryParse(arrayOfString[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out d))
								{
									// Ratio is overwritten only after a successful parse, so a
									// failed parse leaves it at double.MinValue.
									Ratio = d;
								}
								else
								{
									// At this point PositionerName has already been set from field
									// 1. A caller can therefore get a filled-in name together with
									// a -1 return and a Ratio still at double.MinValue.
									errstring = cmdString + "() has failed: An Error has occurred during " + arrayOfString[2].Trim() + " converstion to double type";
								}
							} // if (err != 0)
						}
						else
						{
							// A first field that is not an integer means the reply is not in the
							// status-first form. The message quotes that field untrimmed so it can
							// be seen as received.
							errstring = cmdString + "() has failed: An Error has occurred during " + arrayOfString[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = returnString;
					}
				}
				else
				{
					// An empty reply after a successful transfer is passed to LogResponseError
					// with the Error_005 key and the command text. That call assigns errstring
					// through its out parameter.
					LogResponseError("Error_005", out errstring, cmdString, returnString); // without parameter 0 response 
				}
			}
			// Check IO error
			else if (retour == -2)
			{
				// A DeviceQuery result of -2 is reported with the same Error_001 text used when
				// the socket is missing.
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				// For a result of -1, the socket's own last-error text is appended after the
				// Error_007 resource text, but only when that text is not empty.
				string strSocketErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (strSocketErr.Length > 0)
				{
					errstring += strSocketErr;
				}
			}
			// The outcome depends only on errstring, so every failure branch above must leave it
			// non-empty. A branch that left it empty would be reported as a 0 return.
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}

		//**************************************************************************
		// Method name:		SpindleSlaveModeEnable
		// Description :	Set the spindle mode to slave
		// Input        :	(in)  GroupName 
		// Output       :	(out) errstring
		// Return		:	0 : OK
		//					-1: Error
		//**************************************************************************
		public int SpindleSlaveModeEnable(string GroupName, out string errstring)
		{
			// Initialize output parameters
			errstring = string.Empty;

			// This check comes before GroupName is touched, so a missing socket is reported even
			// when GroupName is null.
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}

			string cmdName  = "SpindleSlaveModeEnable";
			// Only the trimmed group name goes between the parentheses, giving
			// SpindleSlaveModeEnable(name). No output tokens are added because nothing is read
			// back apart from the status.
			string cmdFormat = GroupName.Trim();
			string cmdString = cmdName + "(" + cmdFormat;
			cmdString += ")";
			string returnString = string.Empty;

			// Send command and Read back response from XPS
			int retour = m_socket.DeviceQuery(cmdString, out returnString);

			// Check IO Error
			if (retour == 0)
			{
				// Check response
				if (returnString.Length > 0)
				{
					returnString = returnString.Trim();
					int err = 0;
					// Splitting on ',' keeps empty fields, so a reply such as 0, still yields two
					// entries and passes the count check below.
					string[] arrayOfString = returnString.Split(',');
					// At least two fields are required even though only field 0 is used. A bare
					// reply of 0 with no comma fails this check, becomes errstring, and makes the
					// call return -1.
					if (arrayOfString.Length >= 2)
					{
						// First
						if (Int32.TryParse(arrayOfString[0], out err))
						{
							// error found
							if (err != 0)
							{
								// Because no outputs depend on the reply, a zero status simply
								// leaves errstring empty and the method returns 0.
								errstring = err.ToString();
							}
						}
						else
						{
							// The int conversion message embeds the whole command text, so the log
							// shows which group the failing reply belonged to.
							errstring = cmdString + "() has failed: An Error has occurred during " + arrayOfString[0] + " converstion to int type";
						}
					}
					else
					{
						// A short reply is returned as the error text itself, with no resource
						// lookup.
						errstring = returnString;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, cmdString, returnString); // without parameter 0 response 
				}
			}
			// Check IO error
			else if (retour == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				string strSocketErr = m_socket.GetLastError();
				// Error_007 comes first and the socket detail is appended directly after it, with
				// no separator added here.
				errstring = m_resManager.GetString("Error_007");
				if (strSocketErr.Length > 0)
				{
					errstring += strSocketErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}

		//**************************************************************************
		// Method name:		SpindleSlaveModeDisable
		// Description :	Set the spindle mode to standard
		// Input        :	(in)  GroupName 
		// Output       :	(out) errstring
		// Return		:	0 : OK
		//					-1: Error
		//**************************************************************************
		public int SpindleSlaveModeDisable(string GroupName, out string errstring)
		{
			// Initialize output parameters
			errstring = string.Empty;

			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}

			string cmdName  = "SpindleSlaveModeDisable";
			// Built and checked exactly like SpindleSlaveModeEnable, with only the command name
			// changed.
			string cmdFormat = GroupName.Trim();
			string cmdString = cmdName + "(" + cmdFormat;
			cmdString += ")";
			string returnString = string.Empty;

			// Send command and Read back response from XPS
			int retour = m_socket.DeviceQuery(cmdString, out returnString);

			// Check IO Error
			if (retour == 0)
			{
				// Check response
				if (returnString.Length > 0)
				{
					returnString = returnString.Trim();
					int err = 0;
					string[] arrayOfString = returnString.Split(',');
					// Field 0 carries the status, and nothing after it is inspected. Any content
					// in the later fields is ignored as long as there is at least one comma.
					if (arrayOfString.Length >= 2)
					{
						// First
						if (Int32.TryParse(arrayOfString[0], out err))
						{
							// error found
							if (err != 0)
							{
								// The numeric status is reported as text only, without a resource
								// message, so callers that need a description must look the code
								// up themselves.
								errstring = err.ToString();
							}
						}
						else
						{
							errstring = cmdString + "() has failed: An Error has occurred during " + arrayOfString[0] + " converstion to int type";
						}
					}
					else
					{
						// With a single field, the reply text itself becomes the error, whatever
						// it contains.
						errstring = returnString;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, cmdString, returnString); // without parameter 0 response 
				}
			}
			// Check IO error
			else if (retour == -2)
			{
				// A -2 transfer result ends in the same message as a null socket, so the two cases
				// cannot be told apart from errstring alone.
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				string strSocketErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (strSocketErr.Length > 0)
				{
					errstring += strSocketErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}

		//**************************************************************************
		// Method name:		SpindleSlaveParametersSet
		// Description :	Set master and ratio for spindle slave
		// Input        :	(in)  GroupName 
		//					(in)  PositionerName 
		//					(in)  Ratio 
		// Output       :	(out) errstring
		// Return		:	0 : OK
		//					-1: Error
		//**************************************************************************
		public int SpindleSlaveParametersSet(string GroupName, string PositionerName, double Ratio, out string errstring)
		{
			// Initialize output parameters
			errstring = string.Empty;

			if (m_socket == null)
			{
				// Returning here skips formatting Ratio, so m_strPrecision is not used when there
				// is no socket.
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}

			string cmdName  = "SpindleSlaveParametersSet";
			// Ratio is formatted with m_strPrecision in the invariant culture so its decimal
			// separator is always '.'. Under a culture that writes 0.5 as 0,5, the value would
			// otherwise put an extra comma into the comma-separated argument list.
			string cmdFormat = GroupName.Trim() + "," + PositionerName.Trim() + "," + Ratio.ToString(m_strPrecision, CultureInfo.InvariantCulture);
			string cmdString = cmdName + "(" + cmdFormat;
			cmdString += ")";
			string returnString = string.Empty;

			// Send command and Read back response from XPS
			int retour = m_socket.DeviceQuery(cmdString, out returnString);

			// Check IO Error
			if (retour == 0)
			{
				// Check response
				if (returnString.Length > 0)
				{
					returnString = returnString.Trim();
					int err = 0;
					string[] arrayOfString = returnString.Split(',');
					// Only the status is checked. The group, positioner and ratio are not echoed
					// back or compared after setting.
					if (arrayOfString.Length >= 2)
					{
						// First
						if (Int32.TryParse(arrayOfString[0], out err))
						{
							// error found
							if (err != 0)
							{
								// A non-zero status means the controller refused the settings.
								// This method does not change anything locally, so there is
								// nothing to undo.
								errstring = err.ToString();
							}
						}
						else
						{
							// The message names the unparsable first field; no attempt is made to
							// read the later fields.
							errstring = cmdString + "() has failed: An Error has occurred during " + arrayOfString[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = returnString;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, cmdString, returnString); // without parameter 0 response 
				}
			}
			// Check IO error
			else if (retour == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				string strSocketErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (strSocketErr.Length > 0)
				{
					errstring += strSocketErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}

		//**************************************************************************
		// Method name:		SpindleSlaveParametersGet
		// Description :	Get master and ratio for spindle slave
		// Input        :	(in)  GroupName 
		// Output       :	(out) PositionerName 
		//					(out) Ratio 
		//					(out) errstring
		// Return		:	0 : OK
		//					-1: Error
		//**************************************************************************
		public int SpindleSlaveParametersGet(string GroupName, out string PositionerName, out double Ratio, out string errstring)
		{
			// Initialize output parameters
			errstring = string.Empty;
			PositionerName = string.Empty;
			// As in SingleAxisSlaveParametersGet, double.MinValue is the marker for a Ratio that
			// was never parsed. Callers checking the return code do not need to test it.
			Ratio = double.MinValue;

			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}

			string cmdName  = "SpindleSlaveParametersGet";
			// The command differs from SingleAxisSlaveParametersGet only by name. It takes the
			// same char* and double* slots and yields the same three-field reply layout.
			string cmdFormat = GroupName.Trim() + ",char*,double*";
			string cmdString = cmdName + "(" + cmdFormat;
			cmdString += ")";
			string returnString = string.Empty;

			// Send command and Read back response from XPS
			int retour = m_socket.DeviceQuery(cmdString, out returnString);

			// Check IO Error
			if (retour == 0)
			{
				// Check response
				if (returnString.Length > 0)
				{
					returnString = returnString.Trim();
					int err = 0;
					string[] arrayOfString = returnString.Split(',');
					// Three fields are the minimum: status, positioner name and ratio. Any further
					// fields are ignored.
					if (arrayOfString.Length >= 3)
					{
						// First
						if (Int32.TryParse(arrayOfString[0], out err))
						{
							// error found
							if (err != 0)
							{
								errstring = err.ToString();
							}
							else // Not error ==> continue function
							{
								// Second
								PositionerName = arrayOfString[1].Trim();

								// Third
								double d;
								// Only field 2 is parsed as a number, so a reply like
								// 0,Spindle,1e-3 gives a Ratio of 0.001 through the exponent
								// support of NumberStyles.Any.
								if (Double.TryParse(arrayOfString[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out d))
								{
									Ratio = d;
								}
								else
								{
									// The failing text is quoted after Trim, and PositionerName
									// keeps whatever field 1 held.
									errstring = cmdString + "() has failed: An Error has occurred during " + arrayOfString[2].Trim() + " converstion to double type";
								}
							} // if (err != 0)
						}
						else
						{
							errstring = cmdString + "() has failed: An Error has occurred during " + arrayOfString[0] + " converstion to int type";
						}
					}
					else
					{
						// A reply with one or two fields is passed back whole as errstring.
						errstring = returnString;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, cmdString, returnString); // without parameter 0 response 
				}
			}
			// Check IO error
			else if (retour == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				string strSocketErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (strSocketErr.Length > 0)
				{
					errstring += strSocketErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}

		// *********************************************************************
		// *********************************************************************
		// *                                                                   *
		// *       Group functions                                             *
		// *                                                                   *
		// *********************************************************************
		// *********************************************************************

		//**************************************************************************
		// Method name:		GroupSpinParametersSet
		// Description :	Set spin parameters
		// Input        :	(in)  GroupName 
		//					(in)  Velocity 
		//					(in)  Acceleration 
		// Output       :	(out) errstring
		// Return		:	0 : OK
		//					-1: Error
		//**************************************************************************
		public int GroupSpinParametersSet(string GroupName, double Velocity, double Acceleration, out string errstring)
		{
			// Initialize output parameters
			errstring = string.Empty;

			// The socket is checked before Velocity and Acceleration are formatted, so nothing is
			// built when there is no connection.
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}

			string cmdName  = "GroupSpinParametersSet";
			// The group name, Velocity and Acceleration are joined in that order with commas. Both
			// doubles use m_strPrecision in the invariant culture, and neither is range-checked
			// before sending.
			string cmdFormat = GroupName.Trim() + "," + Velocity.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + Acceleration.ToString(m_strPrecision, CultureInfo.InvariantCulture);
			string cmdString = cmdName + "(" + cmdFormat;
			cmdString += ")";
			string returnString = string.Empty;

			// Send command and Read back response from XPS
			int retour = m_socket.DeviceQuery(cmdString, out returnString);

			// Check IO Error
			if (retour == 0)
			{
				// Check response
				if (returnString.Length > 0)
				{
					returnString = returnString.Trim();
					int err = 0;
					string[] arrayOfString = returnString.Split(',');
					// Only the status field decides success. The spin values are not read back, so
					// a caller wanting to confirm them has to call GroupSpinParametersGet.
					if (arrayOfString.Length >= 2)
					{
						// First
						if (Int32.TryParse(arrayOfString[0], out err))
						{
							// error found
							if (err != 0)
							{
								// A rejected setting returns just the numeric status as text, for
								// example "5" for a leading field of 5.
								errstring = err.ToString();
							}
						}
						else
						{
							errstring = cmdString + "() has failed: An Error has occurred during " + arrayOfString[0] + " converstion to int type";
						}
					}
					else
					{
						// A reply with no comma lands here and makes the call fail, even if its
						// single field is 0.
						errstring = returnString;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, cmdString, returnString); // without parameter 0 response 
				}
			}
			// Check IO error
			else if (retour == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				string strSocketErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (strSocketErr.Length > 0)
				{
					errstring += strSocketErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}

		//**************************************************************************
		// Method name:		GroupSpinParametersGet
		// Description :	Get spin parameters
		// Input        :	(in)  GroupName 
		// Output       :	(out) Velocity 
		//					(out) Acceleration 
		//					(out) errstring
		// Return		:	0 : OK
		//					-1: Error
		//**************************************************************************
		public int GroupSpinParametersGet(string GroupName, out double Velocity, out double Acceleration, out string errstring)
		{
			// Initialize output parameters
			errstring = string.Empty;
			// Velocity and Acceleration both start at double.MinValue, so a caller can spot which
			// one was not filled when the call fails part way.
			Velocity = double.MinValue;
			Acceleration = double.MinValue;

			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}

			string cmdName  = "GroupSpinParametersGet";
			// The two double* tokens match the two values parsed from fields 1 and 2 of the reply.
			string cmdFormat = GroupName.Trim() + ",double*,double*";
			string cmdString = cmdName + "(" + cmdFormat;
			cmdString += ")";
			string returnString = string.Empty;

			// Send command and Read back response from XPS
			int retour = m_socket.DeviceQuery(cmdString, out returnString);

			// Check IO Error
			if (retour == 0)
			{
				// Check response
				if (returnString.Length > 0)
				{
					returnString = returnString.Trim();
					int err = 0;
					string[] arrayOfString = returnString.Split(',');
					// Fewer than three fields leaves both values at double.MinValue and returns
					// the raw reply as errstring.
					if (arrayOfString.Length >= 3)
					{
						// First
						if (Int32.TryParse(arrayOfString[0], out err))
						{
							// error found
							if (err != 0)
							{
								// A non-zero status skips both parses, so neither output changes
								// from its default.
								errstring = err.ToString();
							}
							else // Not error ==> continue function
							{
								// Second
								double d;
								// Velocity and Acceleration are parsed independently, so one can
								// be set while the other fails. The method still returns -1 in
								// that case.
								if (Double.TryParse(arrayOfString[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out d))
								{
									Velocity = d;
								}
								else
								{
									// This message can be replaced if the Acceleration parse below
									// also fails.
									errstring = cmdString + "() has failed: An Error has occurred during " + arrayOfString[1].Trim() + " converstion to double type";
								}

								// Third
								double d2;
								if (Double.TryParse(arrayOfString[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out d2))
								{
									Acceleration = d2;
								}
								else
								{
									// When both fields fail, this message overwrites the one
									// written for Velocity, so errstring names only the last
									// failing field.
									errstring = cmdString + "() has failed: An Error has occurred during " + arrayOfString[2].Trim() + " converstion to double type";
								}
							} // if (err != 0)
						}
						else
						{
							errstring = cmdString + "() has failed: An Error has occurred during " + arrayOfString[0] + " converstion to int type";
						}
					}
					else
					{
						// A reply with too few fields is reported verbatim, with no parsing
						// attempted.
						errstring = returnString;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, cmdString, returnString); // without parameter 0 response 
				}
			}
			// Check IO error
			else if (retour == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				string strSocketErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (strSocketErr.Length > 0)
				{
					errstring += strSocketErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}

		//**************************************************************************
		// Method name:		GroupSpinCurrentGet
		// Description :	Get current spin parameters
		// Input        :	(in)  GroupName 
		// Output       :	(out) Velocity 
		//					(out) Acceleration 
		//					(out) errstring
		// Return		:	0 : OK
		//					-1: Error
		//**************************************************************************
		public int GroupSpinCurrentGet(string GroupName, out double Velocity, out double Acceleration, out string errstring)
		{
			// Initialize output parameters
			errstring = string.Empty;
			Velocity = double.MinValue;
			Acceleration = double.MinValue;

			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}

			// This differs from GroupSpinParametersGet only in the command name, and the reply is
			// parsed into Velocity then Acceleration in the same way.
			string cmdName  = "GroupSpinCurrentGet";
			string cmdFormat = GroupName.Trim() + ",double*,double*";
			string cmdString = cmdName + "(" + cmdFormat;
			cmdString += ")";
			string returnString = string.Empty;

			// Send command and Read back response from XPS
			int retour = m_socket.DeviceQuery(cmdString, out returnString);

			// Check IO Error
			if (retour == 0)
			{
				// Check response
				if (returnString.Length > 0)
				{
					returnString = returnString.Trim();
					int err = 0;
					string[] arrayOfString = returnString.Split(',');
					// Worked example: a reply of 0,10,100 splits into three fields, giving a
					// Velocity of 10, an Acceleration of 100 and a return of 0.
					if (arrayOfString.Length >= 3)
					{
						// First
						if (Int32.TryParse(arrayOfString[0], out err))
						{
							// error found
							if (err != 0)
							{
								errstring = err.ToString();
							}
							else // Not error ==> continue function
							{
								// Second
								double d;
								// Field 1 maps to Velocity. A value such as "-3.5" parses because
								// NumberStyles.Any allows a leading sign.
								if (Double.TryParse(arrayOfString[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out d))
								{
									Velocity = d;
								}
								else
								{
									errstring = cmdString + "() has failed: An Error has occurred during " + arrayOfString[1].Trim() + " converstion to double type";
								}

								// Third
								double d2;
								if (Double.TryParse(arrayOfString[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out d2))
								{
									// Acceleration is assigned only when field 2 parses. Otherwise
									// it keeps double.MinValue, even if Velocity was set.
									Acceleration = d2;
								}
								else
								{
									// As in the Get method above, a failure here overwrites any
									// earlier Velocity message in errstring.
									errstring = cmdString + "() has failed: An Error has occurred during " + arrayOfString[2].Trim() + " converstion to double type";
								}
							} // if (err != 0)
						}
						else
						{
							errstring = cmdString + "() has failed: An Error has occurred during " + arrayOfString[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = returnString;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, cmdString, returnString); // without parameter 0 response 
				}
			}
			// Check IO error
			else if (retour == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				string strSocketErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (strSocketErr.Length > 0)
				{
					errstring += strSocketErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}

		//**************************************************************************
		// Method name:		GroupSpinModeStop
		// Description :	Stop spin mode
		// Input        :	(in)  GroupName 
		//					(in)  Acceleration 
		// Output       :	(out) errstring
		// Return		:	0 : OK
		//					-1: Error
		//**************************************************************************
		public int GroupSpinModeStop(string GroupName, double Acceleration, out string errstring)
		{
			// Initialize output parameters
			errstring = string.Empty;

			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}

			string cmdName  = "GroupSpinModeStop";
			// Only the group name and one acceleration value are sent, formatted with
			// m_strPrecision in the invariant culture.
			string cmdFormat = GroupName.Trim() + "," + Acceleration.ToString(m_strPrecision, CultureInfo.InvariantCulture);
			string cmdString = cmdName + "(" + cmdFormat;
			cmdString += ")";
			string returnString = string.Empty;

			// Send command and Read back response from XPS
			int retour = m_socket.DeviceQuery(cmdString, out returnString);

			// Check IO Error
			if (retour == 0)
			{
				// Check response
				if (returnString.Length > 0)
				{
					returnString = returnString.Trim();
					int err = 0;
					string[] arrayOfString = returnString.Split(',');
					// The status in field 0 is all that matters for the stop request. The
					// remaining fields are ignored once there are at least two.
					if (arrayOfString.Length >= 2)
					{
						// First
						if (Int32.TryParse(arrayOfString[0], out err))
						{
							// error found
							if (err != 0)
							{
								// A non-zero status is reported as text, and the return value
								// becomes -1 through the final errstring check.
								errstring = err.ToString();
							}
						}
						else
						{
							errstring = cmdString + "() has failed: An Error has occurred during " + arrayOfString[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = returnString;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, cmdString, returnString); // without parameter 0 response 
				}
			}
			// Check IO error
			else if (retour == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				string strSocketErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (strSocketErr.Length > 0)
				{
					errstring += strSocketErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}

		// *********************************************************************
		// *********************************************************************
		// *                                                                   *
		// *       High-Level functions                                        *
		// *                                                                   *
		// *********************************************************************
		// *********************************************************************

		//**************************************************************************
		// Method name:		MultipleAxesDisableShutter
		// Description :	Disable Shutter
		// Input        :	(in)  GroupName 
		// Output       :	(out) errstring
		// Return		:	0 : OK
		//					-1: Error
		//**************************************************************************
		public int MultipleAxesDisableShutter(string GroupName, out string errstring)
		{
			// Initialize output parameters
			errstring = string.Empty;

			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}

			string cmdName  = "MultipleAxesDisableShutter";
			// No numeric arguments are sent, so m_strPrecision plays no part in this command.
			string cmdFormat = GroupName.Trim();
			string cmdString = cmdName + "(" + cmdFormat;
			cmdString += ")";
			string returnString = string.Empty;

			// Send command and Read back response from XPS
			int retour = m_socket.DeviceQuery(cmdString, out returnString);

			// Check IO Error
			if (retour == 0)
			{
				// Check response
				if (returnString.Length > 0)
				{
					returnString = returnString.Trim();
					int err = 0;
					string[] arrayOfString = returnString.Split(',');
					// The two-field minimum applies here too; a one-field reply becomes errstring
					// even when that field is 0.
					if (arrayOfString.Length >= 2)
					{
						// First
						if (Int32.TryParse(arrayOfString[0], out err))
						{
							// error found
							if (err != 0)
							{
								errstring = err.ToString();
							}
						}
						else
						{
							// The failing first field is quoted as received, without trimming.
							errstring = cmdString + "() has failed: An Error has occurred during " + arrayOfString[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = returnString;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, cmdString, returnString); // without parameter 0 response 
				}
			}
			// Check IO error
			else if (retour == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				string strSocketErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (strSocketErr.Length > 0)
				{
					errstring += strSocketErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}

		//**************************************************************************
		// Method name:		MultipleAxesScanPositions
		// Description :	Set trajectory positions
		// Input        :	(in)  GroupName 
		//					(in)  XStartOpeningPosition 
		//					(in)  XStartOpeningVelocity 
		//					(in)  XEndOpeningPosition 
		//					(in)  XEndOpeningVelocity 
		//					(in)  XStartClosingPosition 
		//					(in)  XStartClosingVelocity 
		//					(in)  XEndClosingPosition 
		//					(in)  XEndClosingVelocity 
		//					(in)  BeamOpeningPercentage 
		// Output       :	(out) errstring
		// Return		:	0 : OK
		//					-1: Error
		//**************************************************************************
		public int MultipleAxesScanPositions(string GroupName, double XStartOpeningPosition, double XStartOpeningVelocity, double XEndOpeningPosition, double XEndOpeningVelocity, double XStartClosingPosition, double XStartClosingVelocity, double XEndClosingPosition, double XEndClosingVelocity, double BeamOpeningPercentage, out string errstring)
		{
			// Initialize output parameters
			errstring = string.Empty;

			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}

			string cmdName  = "MultipleAxesScanPositions";
			// Nine doubles follow the group name in the order of the parameter list, each
			// formatted with m_strPrecision in the invariant culture. None are validated here, so
			// any swap made by the caller reaches the command text unchanged.
			string cmdFormat = GroupName.Trim() + "," + XStartOpeningPosition.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + XStartOpeningVelocity.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + XEndOpeningPosition.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + XEndOpeningVelocity.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + XStartClosingPosition.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + XStartClosingVelocity.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + XEndClosingPosition.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + XEndClosingVelocity.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + BeamOpeningPercentage.ToString(m_strPrecision, CultureInfo.InvariantCulture);
			string cmdString = cmdName + "(" + cmdFormat;
			cmdString += ")";
			string returnString = string.Empty;

			// Send command and Read back response from XPS
			int retour = m_socket.DeviceQuery(cmdString, out returnString);

			// Check IO Error
			if (retour == 0)
			{
				// Check response
				if (returnString.Length > 0)
				{
					returnString = returnString.Trim();
					int err = 0;
					string[] arrayOfString = returnString.Split(',');
					// Only the status field is examined; the scan positions are not echoed back or
					// checked after sending.
					if (arrayOfString.Length >= 2)
					{
						// First
						if (Int32.TryParse(arrayOfString[0], out err))
						{
							// error found
							if (err != 0)
							{
								// A non-zero status is the only sign that the controller rejected
								// the positions, and it comes back as plain digits.
								errstring = err.ToString();
							}
						}
						else
						{
							errstring = cmdString + "() has failed: An Error has occurred during " + arrayOfString[0] + " converstion to int type";
						}
					}
					else
					{
						// A reply of a single field is treated as an error and handed back
						// verbatim.
						errstring = returnString;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, cmdString, returnString); // without parameter 0 response 
				}
			}
			// Check IO error
			else if (retour == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				string strSocketErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (strSocketErr.Length > 0)
				{
					errstring += strSocketErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}

		//**************************************************************************
		// Method name:		MultipleAxesGetShutterPositions
		// Description :	Get shutter positions
		// Input        :	(in)  GroupName 
		// Output       :	(out) BeamBlockedMin 
		//					(out) BeamBlockedMax 
		//					(out) ShutterPosition2 
		//					(out) ShutterPosition3 
		//					(out) ShutterPosition4 
		//					(out) ShutterPosition5 
		//					(out) errstring
		// Return		:	0 : OK
		//					-1: Error
		//**************************************************************************
		public int MultipleAxesGetShutterPositions(string GroupName, out double BeamBlockedMin, out double BeamBlockedMax, out double ShutterPosition2, out double ShutterPosition3, out double ShutterPosition4, out double ShutterPosition5, out string errstring)
		{
			// Initialize output parameters
			errstring = string.Empty;
			// All six position outputs start at double.MinValue, so any value not parsed from the
			// reply stays recognisable to the caller.
			BeamBlockedMin = double.MinValue;
			BeamBlockedMax = double.MinValue;
			ShutterPosition2 = double.MinValue;
			ShutterPosition3 = double.MinValue;
			ShutterPosition4 = double.MinValue;
			ShutterPosition5 = double.MinValue;

			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}

			string cmdName  = "MultipleAxesGetShutterPositions";
			// Six double* tokens match the six outputs, so the reply must carry six values after
			// the status, seven fields in all.
			string cmdFormat = GroupName.Trim() + ",double*,double*,double*,double*,double*,double*";
			string cmdString = cmdName + "(" + cmdFormat;
			cmdString += ")";
			string returnString = string.Empty;

			// Send command and Read back response from XPS
			int retour = m_socket.DeviceQuery(cmdString, out returnString);

			// Check IO Error
			if (retour == 0)
			{
				// Check response
				if (returnString.Length > 0)
				{
					returnString = returnString.Trim();
					int err = 0;
					string[] arrayOfString = returnString.Split(',');
					// With fewer than seven fields, no position is parsed and the raw reply is
					// returned as errstring with every output at double.MinValue.
					if (arrayOfString.Length >= 7)
					{
						// First
						if (Int32.TryParse(arrayOfString[0], out err))
						{
							// error found
							if (err != 0)
							{
								errstring = err.ToString();
							}
							else // Not error ==> continue function
							{
								// Second
								double d;
								// Fields 1 to 6 map in order to BeamBlockedMin, BeamBlockedMax and
								// ShutterPosition2 to ShutterPosition5. For example, a reply of
								// 0,1,2,3,4,5,6 sets them to 1 through 6 and returns 0.
								if (Double.TryParse(arrayOfString[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out d))
								{
									BeamBlockedMin = d;
								}
								else
								{
									errstring = cmdString + "() has failed: An Error has occurred during " + arrayOfString[1].Trim() + " converstion to double type";
								}

								// Third
								double d2;
								// Each field has its own parse. A failure in one does not stop the
								// later fields from being read.
								if (Double.TryParse(arrayOfString[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out d2))
								{
									BeamBlockedMax = d2;
								}
								else
								{
									errstring = cmdString + "() has failed: An Error has occurred during " + arrayOfString[2].Trim() + " converstion to double type";
								}

								// Fourth
								double d3;
								// Field 3 belongs to ShutterPosition2, because fields 1 and 2 are
								// taken by the two beam-blocked limits.
								if (Double.TryParse(arrayOfString[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out d3))
								{
									ShutterPosition2 = d3;
								}
								else
								{
									errstring = cmdString + "() has failed: An Error has occurred during " + arrayOfString[3].Trim() + " converstion to double type";
								}

								// Fifth
								double d4;
								if (Double.TryParse(arrayOfString[4].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out d4))
								{
									ShutterPosition3 = d4;
								}
								else
								{
									errstring = cmdString + "() has failed: An Error has occurred during " + arrayOfString[4].Trim() + " converstion to double type";
								}

								// Sixth
								double d5;
								// Field 5 fills ShutterPosition4; a failure here leaves only that
								// output at double.MinValue.
								if (Double.TryParse(arrayOfString[5].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out d5))
								{
									ShutterPosition4 = d5;
								}
								else
								{
									errstring = cmdString + "() has failed: An Error has occurred during " + arrayOfString[5].Trim() + " converstion to double type";
								}

								// Seventh
								double d6;
								if (Double.TryParse(arrayOfString[6].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out d6))
								{
									ShutterPosition5 = d6;
								}
								else
								{
									// Every failed parse overwrites errstring, so only the last
									// failing field is named. Fields that did parse keep their
									// values even though the method returns -1.
									errstring = cmdString + "() has failed: An Error has occurred during " + arrayOfString[6].Trim() + " converstion to double type";
								}
							} // if (err != 0)
						}
						else
						{
							errstring = cmdString + "() has failed: An Error has occurred during " + arrayOfString[0] + " converstion to int type";
						}
					}
					else
					{
						// A short reply is passed back whole as errstring, and none of the six
						// outputs are touched.
						errstring = returnString;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, cmdString, returnString); // without parameter 0 response 
				}
			}
			// Check IO error
			else if (retour == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				string strSocketErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (strSocketErr.Length > 0)
				{
					errstring += strSocketErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}

		//**************************************************************************
		// Method name:		MultipleAxesSetShutterPositions
		// Description :	Set shutter positions
		// Input        :	(in)  GroupName 
		//					(in)  BeamBlockedMin 
		//					(in)  BeamBlockedMax 
		//					(in)  ShutterPosition2 
		//					(in)  ShutterPosition3 
		//					(in)  ShutterPosition4 
		//					(in)  ShutterPosition5 
		// Output       :	(out) errstring
		// Return		:	0 : OK
		//					-1: Error
		//**************************************************************************
		public int MultipleAxesSetShutterPositions(string GroupName, double BeamBlockedMin, double BeamBlockedMax, double ShutterPosition2, double ShutterPosition3, double ShutterPosition4, double ShutterPosition5, out string errstring)
		{
			// Initialize output parameters
			errstring = string.Empty;

			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}

			string cmdName  = "MultipleAxesSetShutterPositions";
			// The six values are sent in the same order that MultipleAxesGetShutterPositions reads
			// them from its reply, from BeamBlockedMin through ShutterPosition5.
			string cmdFormat = GroupName.Trim() + "," + BeamBlockedMin.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + BeamBlockedMax.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + ShutterPosition2.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + ShutterPosition3.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + ShutterPosition4.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + ShutterPosition5.ToString(m_strPrecision, CultureInfo.InvariantCulture);
			string cmdString = cmdName + "(" + cmdFormat;
			cmdString += ")";
			string returnString = string.Empty;

			// Send command and Read back response from XPS
			int retour = m_socket.DeviceQuery(cmdString, out returnString);

			// Check IO Error
			if (retour == 0)
			{
				// Check response
				if (returnString.Length > 0)
				{
					returnString = returnString.Trim();
					int err = 0;
					string[] arrayOfString = returnString.Split(',');
					// Only field 0 is used, so the positions just set are not confirmed. Reading
					// them back needs a separate call to MultipleAxesGetShutterPositions.
					if (arrayOfString.Length >= 2)
					{
						// First
						if (Int32.TryParse(arrayOfString[0], out err))
						{
							// error found
							if (err != 0)
							{
								// A rejected setting gives a -1 return with the status digits as
								// errstring.
								errstring = err.ToString();
							}
						}
						else
						{
							errstring = cmdString + "() has failed: An Error has occurred during " + arrayOfString[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = returnString;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, cmdString, returnString); // without parameter 0 response 
				}
			}
			// Check IO error
			else if (retour == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				string strSocketErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (strSocketErr.Length > 0)
				{
					errstring += strSocketErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}

		//**************************************************************************
		// Method name:		MultipleAxesTraceNextScan
		// Description :	Enable trace for next scan procedure
		// Input        :	(in)  GroupName 
		// Output       :	(out) errstring
		// Return		:	0 : OK
		//					-1: Error
		//**************************************************************************
		public int MultipleAxesTraceNextScan(string GroupName, out string errstring)
		{
			// Initialize output parameters
			errstring = string.Empty;

			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}

			string cmdName  = "MultipleAxesTraceNextScan";
			// The command takes only the group name. Any later scan that uses the trace is started
			// by other calls.
			string cmdFormat = GroupName.Trim();
			string cmdString = cmdName + "(" + cmdFormat;
			cmdString += ")";
			string returnString = string.Empty;

			// Send command and Read back response from XPS
			int retour = m_socket.DeviceQuery(cmdString, out returnString);

			// Check IO Error
			if (retour == 0)
			{
				// Check response
				if (returnString.Length > 0)
				{
					returnString = returnString.Trim();
					int err = 0;
					string[] arrayOfString = returnString.Split(',');
					// At least two fields are needed, and only the leading status is read from
					// them.
					if (arrayOfString.Length >= 2)
					{
						// First
						if (Int32.TryParse(arrayOfString[0], out err))
						{
							// error found
							if (err != 0)
							{
								errstring = err.ToString();
							}
						}
						else
						{
							// A non-numeric first field is reported with the full command text so
							// the failing request is visible.
							errstring = cmdString + "() has failed: An Error has occurred during " + arrayOfString[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = returnString;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, cmdString, returnString); // without parameter 0 response 
				}
			}
			// Check IO error
			else if (retour == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				string strSocketErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (strSocketErr.Length > 0)
				{
					errstring += strSocketErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}

		//**************************************************************************
		// Method name:		XYClampDisable
		// Description :	Disable XY positioners clamping
		// Input        :	(in)  GroupName 
		// Output       :	(out) errstring
		// Return		:	0 : OK
		//					-1: Error
		//**************************************************************************
		public int XYClampDisable(string GroupName, out string errstring)
		{
			// Initialize output parameters
			errstring = string.Empty;

			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}

			string cmdName  = "XYClampDisable";
			// Only the trimmed group name is sent; clamping is switched off for that group as a
			// whole.
			string cmdFormat = GroupName.Trim();
			string cmdString = cmdName + "(" + cmdFormat;
			cmdString += ")";
			string returnString = string.Empty;

			// Send command and Read back response from XPS
			int retour = m_socket.DeviceQuery(cmdString, out returnString);

			// Check IO Error
			if (retour == 0)
			{
				// Check response
				if (returnString.Length > 0)
				{
					returnString = returnString.Trim();
					int err = 0;
					string[] arrayOfString = returnString.Split(',');
					// Success needs two or more fields with a leading integer 0. Any other status
					// becomes errstring.
					if (arrayOfString.Length >= 2)
					{
						// First
						if (Int32.TryParse(arrayOfString[0], out err))
						{
							// error found
							if (err != 0)
							{
								errstring = err.ToString();
							}
						}
						else
						{
							errstring = cmdString + "() has failed: An Error has occurred during " + arrayOfString[0] + " converstion to int type";
						}
					}
					else
					{
						// A reply without a comma is returned as the error text itself.
						errstring = returnString;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, cmdString, returnString); // without parameter 0 response 
				}
			}
			// Check IO error
			else if (retour == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				string strSocketErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (strSocketErr.Length > 0)
				{
					errstring += strSocketErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}

		//**************************************************************************
		// Method name:		XYClampEnable
		// Description :	Enable XY positioners clamping
		// Input        :	(in)  GroupName 
		// Output       :	(out) errstring
		// Return		:	0 : OK
		//					-1: Error
		//**************************************************************************
		public int XYClampEnable(string GroupName, out string errstring)
		{
			// Initialize output parameters
			errstring = string.Empty;

			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}

			string cmdName  = "XYClampEnable";
			// This mirrors XYClampDisable, and the reply is checked in the same way.
			string cmdFormat = GroupName.Trim();
			string cmdString = cmdName + "(" + cmdFormat;
			cmdString += ")";
			string returnString = string.Empty;

			// Send command and Read back response from XPS
			int retour = m_socket.DeviceQuery(cmdString, out returnString);

			// Check IO Error
			if (retour == 0)
			{
				// Check response
				if (returnString.Length > 0)
				{
					returnString = returnString.Trim();
					int err = 0;
					string[] arrayOfString = returnString.Split(',');
					// The field count and status checks match XYClampDisable, so both methods fail
					// on the same reply shapes.
					if (arrayOfString.Length >= 2)
					{
						// First
						if (Int32.TryParse(arrayOfString[0], out err))
						{
							// error found
							if (err != 0)
							{
								// A non-zero status is returned as text and leads to -1 at the
								// final check.
								errstring = err.ToString();
							}
						}
						else
						{
							errstring = cmdString + "() has failed: An Error has occurred during " + arrayOfString[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = returnString;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, cmdString, returnString); // without parameter 0 response 
				}
			}
			// Check IO error
			else if (retour == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				string strSocketErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (strSocketErr.Length > 0)
				{
					errstring += strSocketErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}

		// *********************************************************************
		// *********************************************************************
		// *                                                                   *
		// *     Positioners functions                                         *
		// *                                                                   *
		// *********************************************************************
		// *********************************************************************

		//**************************************************************************
		// Method name:		PositionerFeedforwardAccDisable
		// Description :	Disable positioner feedforward acceleration
		// Input        :	(in)  PositionerName 
		// Output       :	(out) errstring
		// Return		:	0 : OK
		//					-1: Error
		//**************************************************************************
		public int PositionerFeedforwardAccDisable(string PositionerName, out string errstring)
		{
			// Initialize output parameters
			errstring = string.Empty;

			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}

			string cmdName  = "PositionerFeedforwardAccDisable";
			// Unlike the group commands in this file, the single argument is a positioner name,
			// trimmed and sent as it is.
			string cmdFormat = PositionerName.Trim();
			string cmdString = cmdName + "(" + cmdFormat;
			cmdString += ")";
			string returnString = string.Empty;

			// Send command and Read back response from XPS
			int retour = m_socket.DeviceQuery(cmdString, out returnString);

			// Check IO Error
			if (retour == 0)
			{
				// Check response
				if (returnString.Length > 0)
				{
					returnString = returnString.Trim();
					int err = 0;
					string[] arrayOfString = returnString.Split(',');
					// Only the leading status is read; a one-field reply fails this count check
					// and becomes errstring.
					if (arrayOfString.Length >= 2)
					{
						// First
						if (Int32.TryParse(arrayOfString[0], out err))
						{
							// error found
							if (err != 0)
							{
								errstring = err.ToString();
							}
						}
						else
						{
							errstring = cmdString + "() has failed: An Error has occurred during " + arrayOfString[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = returnString;
					}
				}
				else
				{
					// An empty reply is logged under the Error_005 key with the command text,
					// which fills errstring for the caller.
					LogResponseError("Error_005", out errstring, cmdString, returnString); // without parameter 0 response 
				}
			}
			// Check IO error
			else if (retour == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (retour == -1)
			{
				string strSocketErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (strSocketErr.Length > 0)
				{
					errstring += strSocketErr;
				}
			}
			// As in every method here, a non-empty errstring alone turns the result into -1.
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}
	}
}
