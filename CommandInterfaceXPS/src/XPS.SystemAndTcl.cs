/*
 * Sends text commands to a motion controller over a TCP/IP link and turns each reply into a status
 * code, an error text and, for getters, output values. Every public method follows the same path.
 * It builds a command such as Name(arg1,arg2) from trimmed arguments and sends it with
 * m_socket.DeviceQuery. It then splits the comma-separated reply and reads the first field as a
 * status, where 0 means success. The methods share the m_socket connection and the m_resManager
 * message table from the rest of the partial class and keep no state of their own between calls.
 * m_socket must be non-null before any call, and the methods can run in any order. Each call
 * returns 0 with an empty errstring on success and -1 with a message otherwise, and out values
 * keep their starting defaults when a call fails.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Text;
using System.IO;

using Pelrevan.Communication.TCPIP;
using System.Resources;

namespace CommandInterfaceXPS
{
	public partial class XPS
	{
		#region Misc
		/// <summary>
		/// Gets if user is authentified
		/// </summary>
		/// <param name="Name">Name</param>
		/// <param name="Password">Password</param>
		/// <param name="errstring">Error description string</param>
		/// <returns>0 if OK, -1 if NOK</returns>
		public int Login(string Name, string Password, out string errstring)
		{
			// All out values are assigned before any return, as C# requires. An empty errstring at
			// the end is the only signal of success, because the final test turns any non-empty
			// text into -1.
			errstring = string.Empty;
			// Without a socket nothing can be sent, so the Error_001 resource text is returned at
			// once and no command leaves the process.
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string function = "Login";
			// Both values are trimmed and joined with a bare comma, with no quoting. Name " user1
			// " and Password "pw" give Login(user1,pw). A comma inside either value becomes an
			// extra argument, and a null value throws at Trim.
			string ArgumentName = Name.Trim() + "," + Password.Trim();

			string FullInputParameters = function + "(" + ArgumentName;
			FullInputParameters += ")";
			string ReceivedMessage = string.Empty;
			// DeviceQuery returns a code that selects the branch below. 0 means a reply text
			// arrived and is decoded here, while -2 and -1 are mapped to resource messages.
			int ret = m_socket.DeviceQuery(FullInputParameters, out ReceivedMessage);
			if (ret == 0)
			{
				if (ReceivedMessage.Length > 0)
				{
					ReceivedMessage = ReceivedMessage.Trim();
					int retInt = 0;
					// The reply is read positionally: field 0 is the status and later fields carry
					// data. For example, "0,x" splits into ["0","x"].
					string[] ReceivedMessageTable = ReceivedMessage.Split(new char[] { ',' });
					// A status plus at least one more field is required. A shorter reply such as
					// "Bad" is not decoded and is passed back whole as the error text.
					if (ReceivedMessageTable.Length >= 2)
					{
						// int.TryParse with its default style accepts surrounding spaces and a
						// sign, so " -17" parses to -17 even though field 0 is not trimmed.
						if (int.TryParse(ReceivedMessageTable[0], out retInt))
						{
							// A nonzero status becomes the error text as plain digits, for example
							// "-17", which makes the method return -1. Status 0 leaves errstring
							// empty, and Login reads nothing further from the reply.
							if (retInt != 0)
							{
								errstring = retInt.ToString();
							}
						}
						else
						{
							// Reached when field 0 is not an integer, for example the reply
							// "OK,x". The message quotes the command text and the unparsable
							// field.
							errstring = FullInputParameters + "() has failed: An Error has occurred during " + ReceivedMessageTable[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = ReceivedMessage;
					}
				}
				else
				{
					// An empty reply from a successful query is handed to LogResponseError with
					// the Error_005 key, the command and the reply, and that method sets errstring
					// through its out parameter.
					LogResponseError("Error_005", out errstring, FullInputParameters, ReceivedMessage);
				}
			}
			else if (ret == -2)
			{
				// A -2 result from DeviceQuery is reported with the same Error_001 text as a
				// missing socket.
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				// The socket's last error is appended only when it has text. The caller sees the
				// Error_007 text alone, or that text directly followed by the socket detail.
				string LastErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (LastErr.Length > 0)
				{
					errstring = errstring + LastErr;
				}
			}
			// All failure branches meet here. None of them sets the return value itself, so any
			// path that leaves text in errstring yields -1.
			if (!string.IsNullOrEmpty(errstring)) return -1;
			return 0;
		}
		/// <summary>
		/// Gets if user is authentified
		/// </summary>
		/// <param name="Name">Name</param>
		/// <param name="CryptedPassword">CryptedPassword</param>
		/// <param name="errstring">Error description string</param>
		/// <returns>0 if OK, -1 if NOK</returns>
		public int LoginS(string Name, string CryptedPassword, out string errstring)
		{
			// Uses the same send, split and status check as Login. Only the command name differs,
			// and the second argument is forwarded exactly as given apart from trimming.
			errstring = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string function = "LoginS";
			// The crypted password is trimmed like a plain one, so spaces at either end of the
			// encoded text are dropped before sending. The command then reads
			// LoginS(user1,<encoded>).
			string ArgumentName = Name.Trim() + "," + CryptedPassword.Trim();

			string FullInputParameters = function + "(" + ArgumentName;
			FullInputParameters += ")";
			string ReceivedMessage = string.Empty;
			int ret = m_socket.DeviceQuery(FullInputParameters, out ReceivedMessage);
			if (ret == 0)
			{
				if (ReceivedMessage.Length > 0)
				{
					ReceivedMessage = ReceivedMessage.Trim();
					int retInt = 0;
					string[] ReceivedMessageTable = ReceivedMessage.Split(new char[] { ',' });
					// Only the status field is used after the split. Any further fields are
					// ignored, but at least one must be present for the reply to count as valid.
					if (ReceivedMessageTable.Length >= 2)
					{
						if (int.TryParse(ReceivedMessageTable[0], out retInt))
						{
							if (retInt != 0)
							{
								errstring = retInt.ToString();
							}
						}
						else
						{
							errstring = FullInputParameters + "() has failed: An Error has occurred during " + ReceivedMessageTable[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = ReceivedMessage;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, FullInputParameters, ReceivedMessage);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				string LastErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (LastErr.Length > 0)
				{
					errstring = errstring + LastErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring)) return -1;
			return 0;
		}
		/// <summary>
		/// Closes all opened TCP/IP socket, except the one used to execute this command
		/// </summary>
		/// <param name="errstring">Error description string</param>
		/// <returns>0 if OK, -1 if NOK</returns>
		public int CloseAllOtherSockets(out string errstring)
		{
			// This command takes no arguments, so the command goes out as CloseAllOtherSockets()
			// with empty parentheses.
			errstring = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string function = "CloseAllOtherSockets";
			string ArgumentName = string.Empty;

			string FullInputParameters = function + "(" + ArgumentName;
			FullInputParameters += ")";
			string ReceivedMessage = string.Empty;
			// The query uses this object's own socket, and m_socket itself is not modified here,
			// so the same instance can keep sending commands after a successful call.
			int ret = m_socket.DeviceQuery(FullInputParameters, out ReceivedMessage);
			if (ret == 0)
			{
				if (ReceivedMessage.Length > 0)
				{
					ReceivedMessage = ReceivedMessage.Trim();
					int retInt = 0;
					string[] ReceivedMessageTable = ReceivedMessage.Split(new char[] { ',' });
					// A bare "0" reply has one field and therefore fails with "0" as the error
					// text. Success needs a status and at least one more field.
					if (ReceivedMessageTable.Length >= 2)
					{
						if (int.TryParse(ReceivedMessageTable[0], out retInt))
						{
							if (retInt != 0)
							{
								errstring = retInt.ToString();
							}
						}
						else
						{
							errstring = FullInputParameters + "() has failed: An Error has occurred during " + ReceivedMessageTable[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = ReceivedMessage;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, FullInputParameters, ReceivedMessage);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				string LastErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (LastErr.Length > 0)
				{
					errstring = errstring + LastErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring)) return -1;
			return 0;
		}
		/// <summary>
		/// Gets driver and stage names
		/// </summary>
		/// <param name="PlugNumber">PlugNumber</param>
		/// <param name="DriverName">DriverName</param>
		/// <param name="StageName">StageName</param>
		/// <param name="errstring">Error description string</param>
		/// <returns>0 if OK, -1 if NOK</returns>
		public int HardwareDriverAndStageGet(int PlugNumber, out string DriverName, out string StageName, out string errstring)
		{
			// Both names start empty and are filled only when the status is 0 and the reply has at
			// least three fields. On any failure the caller receives empty strings.
			errstring = string.Empty;
			DriverName = string.Empty;
			StageName = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string function = "HardwareDriverAndStageGet";
			// The plug number is formatted with the invariant culture so its digits and sign do
			// not depend on the machine culture. The two char* texts fill the output slots, so
			// plug 3 sends HardwareDriverAndStageGet(3,char*,char*).
			string ArgumentName = PlugNumber.ToString(CultureInfo.InvariantCulture) + ",char*,char*";

			string FullInputParameters = function + "(" + ArgumentName;
			FullInputParameters += ")";
			string ReceivedMessage = string.Empty;
			int ret = m_socket.DeviceQuery(FullInputParameters, out ReceivedMessage);
			if (ret == 0)
			{
				if (ReceivedMessage.Length > 0)
				{
					ReceivedMessage = ReceivedMessage.Trim();
					int retInt = 0;
					string[] ReceivedMessageTable = ReceivedMessage.Split(new char[] { ',' });
					// Three fields are needed here: the status and two names. A shorter reply is
					// returned whole even when it carries a nonzero status, so "-8,x" yields the
					// error text "-8,x" rather than "-8".
					if (ReceivedMessageTable.Length >= 3)
					{
						if (int.TryParse(ReceivedMessageTable[0], out retInt))
						{
							if (retInt != 0)
							{
								errstring = retInt.ToString();
							}
							else
							{
								// The names are read by position from fields 1 and 2. A name
								// containing a comma is cut at that comma and its remainder is
								// read as the next name. Fields after the third are ignored.
								DriverName = ReceivedMessageTable[1].Trim();
								StageName = ReceivedMessageTable[2].Trim();
							}
						}
						else
						{
							// The message quotes only field 0, not the whole reply, so the caller
							// sees which status text failed to parse.
							errstring = FullInputParameters + "() has failed: An Error has occurred during " + ReceivedMessageTable[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = ReceivedMessage;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, FullInputParameters, ReceivedMessage);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				string LastErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (LastErr.Length > 0)
				{
					errstring = errstring + LastErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring)) return -1;
			return 0;
		}
		/// <summary>
		/// Reads date and time from hardware
		/// </summary>
		/// <param name="DateAndTime">DateAndTime</param>
		/// <param name="errstring">Error description string</param>
		/// <returns>0 if OK, -1 if NOK</returns>
		public int HardwareDateAndTimeGet(out string DateAndTime, out string errstring)
		{
			errstring = string.Empty;
			// DateAndTime stays empty unless the status is 0 and the reply has at least three
			// fields. With exactly two fields the loop below adds nothing.
			DateAndTime = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string function = "HardwareDateAndTimeGet";
			// The literal char* fills the output slot, giving HardwareDateAndTimeGet(char*).
			string ArgumentName = "char*";

			string FullInputParameters = function + "(" + ArgumentName;
			FullInputParameters += ")";
			string ReceivedMessage = string.Empty;
			int ret = m_socket.DeviceQuery(FullInputParameters, out ReceivedMessage);
			if (ret == 0)
			{
				if (ReceivedMessage.Length > 0)
				{
					ReceivedMessage = ReceivedMessage.Trim();
					int retInt = 0;
					string[] ReceivedMessageTable = ReceivedMessage.Split(new char[] { ',' });
					// Len is kept because the loop below stops one field short of it and never
					// reads the final field.
					int Len = ReceivedMessageTable.Length;
					if (Len >= 2)
					{
						if (int.TryParse(ReceivedMessageTable[0], out retInt))
						{
							if (retInt != 0)
							{
								errstring = retInt.ToString();
							}
							else
							{
								// Fields 1 to Len-2 are trimmed and rejoined with ", " so that a
								// value split by the comma splitter is rebuilt. The reply "0,ab,
								// cd,x" splits into 4 fields and yields "ab, cd", and the final
								// "x" is dropped.
								for (int i = 1; i < Len - 1; i++)
								{
									// The empty test checks the text built so far, not the loop
									// index. A first piece that trims to empty is therefore
									// replaced by the next one, so "0, ,b,x" gives "b".
									if (string.IsNullOrEmpty(DateAndTime))
									{
										DateAndTime = ReceivedMessageTable[i].Trim();
									}
									else
									{
										DateAndTime = DateAndTime +", " + ReceivedMessageTable[i].Trim();
									}
								}
							}
						}
						else
						{
							errstring = FullInputParameters + "() has failed: An Error has occurred during " + ReceivedMessageTable[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = ReceivedMessage;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, FullInputParameters, ReceivedMessage);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				string LastErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (LastErr.Length > 0)
				{
					errstring = errstring + LastErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring)) return -1;
			return 0;
		}
		/// <summary>
		/// Sets date and time to hardware
		/// </summary>
		/// <param name="DateAndTime">DateAndTime</param>
		/// <param name="errstring">Error description string</param>
		/// <returns>0 if OK, -1 if NOK</returns>
		public int HardwareDateAndTimeSet(string DateAndTime, out string errstring)
		{
			errstring = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string function = "HardwareDateAndTimeSet";
			// The date text is trimmed and placed between the parentheses unchanged. Its format is
			// not checked here, and any commas in it reach the controller as separate arguments.
			string ArgumentName = DateAndTime.Trim();

			string FullInputParameters = function + "(" + ArgumentName;
			FullInputParameters += ")";
			string ReceivedMessage = string.Empty;
			int ret = m_socket.DeviceQuery(FullInputParameters, out ReceivedMessage);
			if (ret == 0)
			{
				if (ReceivedMessage.Length > 0)
				{
					ReceivedMessage = ReceivedMessage.Trim();
					int retInt = 0;
					string[] ReceivedMessageTable = ReceivedMessage.Split(new char[] { ',' });
					if (ReceivedMessageTable.Length >= 2)
					{
						// Only the status matters for a setter. Status 0 with at least two fields
						// returns 0, and any data in later fields is ignored.
						if (int.TryParse(ReceivedMessageTable[0], out retInt))
						{
							if (retInt != 0)
							{
								errstring = retInt.ToString();
							}
						}
						else
						{
							errstring = FullInputParameters + "() has failed: An Error has occurred during " + ReceivedMessageTable[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = ReceivedMessage;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, FullInputParameters, ReceivedMessage);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				string LastErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (LastErr.Length > 0)
				{
					errstring = errstring + LastErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring)) return -1;
			return 0;
		}
		/// <summary>
		/// Backups current TCL file and generate new one
		/// </summary>
		/// <param name="TCLFileName">TCLFileName</param>
		/// <param name="errstring">Error description string</param>
		/// <returns>0 if OK, -1 if NOK</returns>
		public int FileScriptHistoryRename(string TCLFileName, out string errstring)
		{
			errstring = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string function = "FileScriptHistoryRename";
			// Only the trimmed file name is sent. An empty name produces FileScriptHistoryRename()
			// with nothing between the parentheses.
			string ArgumentName = TCLFileName.Trim();

			string FullInputParameters = function + "(" + ArgumentName;
			FullInputParameters += ")";
			string ReceivedMessage = string.Empty;
			int ret = m_socket.DeviceQuery(FullInputParameters, out ReceivedMessage);
			if (ret == 0)
			{
				if (ReceivedMessage.Length > 0)
				{
					ReceivedMessage = ReceivedMessage.Trim();
					int retInt = 0;
					string[] ReceivedMessageTable = ReceivedMessage.Split(new char[] { ',' });
					if (ReceivedMessageTable.Length >= 2)
					{
						// Success here depends on the status alone. Nothing in the reply says
						// which file was produced, so the caller learns only whether the
						// controller accepted the command.
						if (int.TryParse(ReceivedMessageTable[0], out retInt))
						{
							if (retInt != 0)
							{
								errstring = retInt.ToString();
							}
						}
						else
						{
							errstring = FullInputParameters + "() has failed: An Error has occurred during " + ReceivedMessageTable[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = ReceivedMessage;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, FullInputParameters, ReceivedMessage);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				string LastErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (LastErr.Length > 0)
				{
					errstring = errstring + LastErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring)) return -1;
			return 0;
		}
		/// <summary>
		/// Rename gathering data file
		/// </summary>
		/// <param name="FileName">File name</param>
		/// <param name="errstring">Error description string</param>
		/// <returns>0 if OK, -1 if NOK</returns>
		public int FileGatheringRename(string FileName, out string errstring)
		{
			errstring = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string function = "FileGatheringRename";
			// The trimmed name is the sole argument. Spaces at either end of FileName are removed,
			// but spaces inside the name are kept.
			string ArgumentName = FileName.Trim();

			string FullInputParameters = function + "(" + ArgumentName;
			FullInputParameters += ")";
			string ReceivedMessage = string.Empty;
			int ret = m_socket.DeviceQuery(FullInputParameters, out ReceivedMessage);
			if (ret == 0)
			{
				if (ReceivedMessage.Length > 0)
				{
					ReceivedMessage = ReceivedMessage.Trim();
					int retInt = 0;
					string[] ReceivedMessageTable = ReceivedMessage.Split(new char[] { ',' });
					if (ReceivedMessageTable.Length >= 2)
					{
						// As with the other setters, no reply field after the status is read. Any
						// nonzero status is returned to the caller as its digit text.
						if (int.TryParse(ReceivedMessageTable[0], out retInt))
						{
							if (retInt != 0)
							{
								errstring = retInt.ToString();
							}
						}
						else
						{
							errstring = FullInputParameters + "() has failed: An Error has occurred during " + ReceivedMessageTable[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = ReceivedMessage;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, FullInputParameters, ReceivedMessage);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				string LastErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (LastErr.Length > 0)
				{
					errstring = errstring + LastErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring)) return -1;
			return 0;
		}
		/// <summary>
		/// Gets CPU's core status
		/// </summary>
		/// <param name="INTServitudesStatus">CPU's core status</param>
		/// <param name="errstring">Error description string</param>
		/// <returns>0 if OK, -1 if NOK</returns>
		public int INTServitudesStatusGet(out Int16 INTServitudesStatus, out string errstring)
		{
			errstring = string.Empty;
			// Int16.MinValue marks the absence of a value and stays in the out parameter on every
			// failure path. Callers should test the return code rather than compare the value.
			INTServitudesStatus = Int16.MinValue;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string function = "INTServitudesStatusGet";
			// The literal short* fills the argument slot for the value that the reply carries back
			// in field 1.
			string ArgumentName = "short*";

			string FullInputParameters = function + "(" + ArgumentName;
			FullInputParameters += ")";
			string ReceivedMessage = string.Empty;
			int ret = m_socket.DeviceQuery(FullInputParameters, out ReceivedMessage);
			if (ret == 0)
			{
				if (ReceivedMessage.Length > 0)
				{
					ReceivedMessage = ReceivedMessage.Trim();
					int retInt = 0;
					string[] ReceivedMessageTable = ReceivedMessage.Split(new char[] { ',' });
					if (ReceivedMessageTable.Length >= 2)
					{
						if (int.TryParse(ReceivedMessageTable[0], out retInt))
						{
							if (retInt != 0)
							{
								errstring = retInt.ToString();
							}
							else
							{
								Int16 myINTServitudesStatus;
								// Field 1 is parsed with NumberStyles.Any and invariant
								// formatting, which accepts a sign, spaces and a zero fraction.
								// "12" and "12.0" give 12, while "12.5" fails, as does "40000"
								// because it is above Int16.MaxValue 32767.
								if (Int16.TryParse(ReceivedMessageTable[1].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out myINTServitudesStatus))
								{
									INTServitudesStatus = myINTServitudesStatus;
								}
								else
								{
									// A reply that passes the status check but fails the Int16
									// parse still makes the call return -1. The message quotes the
									// trimmed field so the caller sees the rejected text.
									errstring = FullInputParameters + "() has failed: An Error has occurred during " + ReceivedMessageTable[1].Trim() + " converstion to Int16 type";
								}
							}
						}
						else
						{
							// Field 0 is checked before field 1, so a bad status text is reported
							// even when field 1 holds a valid number.
							errstring = FullInputParameters + "() has failed: An Error has occurred during " + ReceivedMessageTable[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = ReceivedMessage;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, FullInputParameters, ReceivedMessage);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				string LastErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (LastErr.Length > 0)
				{
					errstring = errstring + LastErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring)) return -1;
			return 0;
		}
		/// <summary>
		/// Gets CPU's core command
		/// </summary>
		/// <param name="INTServitudesCommand">CPU's core command</param>
		/// <param name="errstring">Error description string</param>
		/// <returns>0 if OK, -1 if NOK</returns>
		public int INTServitudesCommandGet(out Int16 INTServitudesCommand, out string errstring)
		{
			errstring = string.Empty;
			// Starts from the same Int16.MinValue default as the status getter. The value is
			// replaced only after both the status and the value parse succeed.
			INTServitudesCommand = Int16.MinValue;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string function = "INTServitudesCommandGet";
			// The request shape matches the status getter; only the command name differs:
			// INTServitudesCommandGet(short*).
			string ArgumentName = "short*";

			string FullInputParameters = function + "(" + ArgumentName;
			FullInputParameters += ")";
			string ReceivedMessage = string.Empty;
			int ret = m_socket.DeviceQuery(FullInputParameters, out ReceivedMessage);
			if (ret == 0)
			{
				if (ReceivedMessage.Length > 0)
				{
					ReceivedMessage = ReceivedMessage.Trim();
					int retInt = 0;
					string[] ReceivedMessageTable = ReceivedMessage.Split(new char[] { ',' });
					if (ReceivedMessageTable.Length >= 2)
					{
						if (int.TryParse(ReceivedMessageTable[0], out retInt))
						{
							if (retInt != 0)
							{
								errstring = retInt.ToString();
							}
							else
							{
								Int16 myINTServitudesCommand;
								// A value outside -32768 to 32767, or one with a nonzero fraction,
								// fails this parse. It is reported as an Int16 conversion error,
								// and the out value is left at MinValue.
								if (Int16.TryParse(ReceivedMessageTable[1].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out myINTServitudesCommand))
								{
									INTServitudesCommand = myINTServitudesCommand;
								}
								else
								{
									errstring = FullInputParameters + "() has failed: An Error has occurred during " + ReceivedMessageTable[1].Trim() + " converstion to Int16 type";
								}
							}
						}
						else
						{
							errstring = FullInputParameters + "() has failed: An Error has occurred during " + ReceivedMessageTable[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = ReceivedMessage;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, FullInputParameters, ReceivedMessage);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				string LastErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (LastErr.Length > 0)
				{
					errstring = errstring + LastErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring)) return -1;
			return 0;
		}
		#endregion

		#region Tcl
		/// <summary>
		/// Executes Tcl script
		/// </summary>
		/// <param name="TCLFileName">TCLFileName</param>
		/// <param name="TaskName">TaskName</param>
		/// <param name="ParametersList">ParametersList</param>
		/// <param name="errstring">Error description string</param>
		/// <returns>0 if OK, -1 if NOK</returns>
		public int TCLScriptExecute(string TCLFileName, string TaskName, string ParametersList, out string errstring)
		{
			errstring = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string function = "TCLScriptExecute";
			// File, task and parameter list are trimmed and joined with commas. ParametersList is
			// neither split nor quoted, so "1,2" becomes two more arguments:
			// TCLScriptExecute(a.tcl,T1,1,2).
			string ArgumentName = TCLFileName.Trim() + "," + TaskName.Trim() + "," + ParametersList.Trim();

			string FullInputParameters = function + "(" + ArgumentName;
			FullInputParameters += ")";
			string ReceivedMessage = string.Empty;
			int ret = m_socket.DeviceQuery(FullInputParameters, out ReceivedMessage);
			if (ret == 0)
			{
				if (ReceivedMessage.Length > 0)
				{
					ReceivedMessage = ReceivedMessage.Trim();
					int retInt = 0;
					string[] ReceivedMessageTable = ReceivedMessage.Split(new char[] { ',' });
					// Only the status is checked. The method returns as soon as DeviceQuery hands
					// back the reply and reads no outcome of the script from it.
					if (ReceivedMessageTable.Length >= 2)
					{
						if (int.TryParse(ReceivedMessageTable[0], out retInt))
						{
							if (retInt != 0)
							{
								errstring = retInt.ToString();
							}
						}
						else
						{
							errstring = FullInputParameters + "() has failed: An Error has occurred during " + ReceivedMessageTable[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = ReceivedMessage;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, FullInputParameters, ReceivedMessage);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				string LastErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (LastErr.Length > 0)
				{
					errstring = errstring + LastErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring)) return -1;
			return 0;
		}
		/// <summary>
		/// Executes Tcl script and wait
		/// </summary>
		/// <param name="TCLFileName">TCLFileName</param>
		/// <param name="InputParametersList">InputParametersList</param>
		/// <param name="TaskName">TaskName</param>
		/// <param name="OutputParametersList">OutputParametersList</param>
		/// <param name="errstring">Error description string</param>
		/// <returns>0 if OK, -1 if NOK</returns>
		public int TCLScriptExecuteAndWait(string TCLFileName, string TaskName, string InputParametersList, out string OutputParametersList, out string errstring)
		{
			errstring = string.Empty;
			// OutputParametersList stays empty unless the status is 0 and the reply has three or
			// more fields.
			OutputParametersList = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string function = "TCLScriptExecuteAndWait";
			// Arguments go in the order file, task, inputs, followed by char* for the output slot.
			// Inputs "1" send TCLScriptExecuteAndWait(f.tcl,T1,1,char*). The order follows the
			// signature, not the order of the param tags above.
			string ArgumentName = TCLFileName.Trim() + "," + TaskName.Trim() + "," + InputParametersList.Trim() + ",char*";

			string FullInputParameters = function + "(" + ArgumentName;
			FullInputParameters += ")";
			string ReceivedMessage = string.Empty;
			int ret = m_socket.DeviceQuery(FullInputParameters, out ReceivedMessage);
			if (ret == 0)
			{
				if (ReceivedMessage.Length > 0)
				{
					ReceivedMessage = ReceivedMessage.Trim();
					int retInt = 0;
					string[] ReceivedMessageTable = ReceivedMessage.Split(new char[] { ',' });
					int Len = ReceivedMessageTable.Length;
					if (Len >= 2)
					{
						if (int.TryParse(ReceivedMessageTable[0], out retInt))
						{
							if (retInt != 0)
							{
								errstring = retInt.ToString();
							}
							else
							{
								// Output values are rebuilt from fields 1 to Len-2 joined with ",
								// ". "0,5,6,x" gives "5, 6", and any original separators between
								// outputs come back as comma-space.
								for (int i = 1; i < Len - 1; i++)
								{
									if (string.IsNullOrEmpty(OutputParametersList))
									{
										OutputParametersList = ReceivedMessageTable[i].Trim();
									}
									else
									{
										OutputParametersList = OutputParametersList +", " + ReceivedMessageTable[i].Trim();
									}
								}
							}
						}
						else
						{
							errstring = FullInputParameters + "() has failed: An Error has occurred during " + ReceivedMessageTable[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = ReceivedMessage;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, FullInputParameters, ReceivedMessage);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				string LastErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (LastErr.Length > 0)
				{
					errstring = errstring + LastErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring)) return -1;
			return 0;
		}
		/// <summary>
		/// Executes a Tcl script with a defined priority level
		/// </summary>
		/// <param name="TCLFileName">TCLFileName</param>
		/// <param name="TaskName">TaskName</param>
		/// <param name="TaskPriorityLevel">TaskPriorityLevel</param>
		/// <param name="ParametersList">ParametersList</param>
		/// <param name="errstring">Error description string</param>
		/// <returns>0 if OK, -1 if NOK</returns>
		public int TCLScriptExecuteWithPriority(string TCLFileName, string TaskName, string TaskPriorityLevel, string ParametersList, out string errstring)
		{
			errstring = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string function = "TCLScriptExecuteWithPriority";
			// The priority arrives as text and is only trimmed, never parsed, so any value is
			// forwarded and only the reply status decides success. The order is file, task,
			// priority, parameters.
			string ArgumentName = TCLFileName.Trim() + "," + TaskName.Trim() + "," + TaskPriorityLevel.Trim() + "," + ParametersList.Trim();

			string FullInputParameters = function + "(" + ArgumentName;
			FullInputParameters += ")";
			string ReceivedMessage = string.Empty;
			int ret = m_socket.DeviceQuery(FullInputParameters, out ReceivedMessage);
			if (ret == 0)
			{
				if (ReceivedMessage.Length > 0)
				{
					ReceivedMessage = ReceivedMessage.Trim();
					int retInt = 0;
					string[] ReceivedMessageTable = ReceivedMessage.Split(new char[] { ',' });
					if (ReceivedMessageTable.Length >= 2)
					{
						// The same two-field minimum and status rule apply as for
						// TCLScriptExecute. A rejected priority shows up only as a nonzero status
						// in errstring.
						if (int.TryParse(ReceivedMessageTable[0], out retInt))
						{
							if (retInt != 0)
							{
								errstring = retInt.ToString();
							}
						}
						else
						{
							errstring = FullInputParameters + "() has failed: An Error has occurred during " + ReceivedMessageTable[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = ReceivedMessage;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, FullInputParameters, ReceivedMessage);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				string LastErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (LastErr.Length > 0)
				{
					errstring = errstring + LastErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring)) return -1;
			return 0;
		}
		/// <summary>
		/// Kills Tcl script
		/// </summary>
		/// <param name="TaskName">TaskName</param>
		/// <param name="errstring">Error description string</param>
		/// <returns>0 if OK, -1 if NOK</returns>
		public int TCLScriptKill(string TaskName, out string errstring)
		{
			errstring = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string function = "TCLScriptKill";
			// Only the task name is sent. It must match the name used when the script was started,
			// apart from the spaces that Trim removes.
			string ArgumentName = TaskName.Trim();

			string FullInputParameters = function + "(" + ArgumentName;
			FullInputParameters += ")";
			string ReceivedMessage = string.Empty;
			int ret = m_socket.DeviceQuery(FullInputParameters, out ReceivedMessage);
			if (ret == 0)
			{
				if (ReceivedMessage.Length > 0)
				{
					ReceivedMessage = ReceivedMessage.Trim();
					int retInt = 0;
					string[] ReceivedMessageTable = ReceivedMessage.Split(new char[] { ',' });
					if (ReceivedMessageTable.Length >= 2)
					{
						// A nonzero status, for example for an unknown task, reaches the caller
						// only as its digit text. No resource message is looked up for it.
						if (int.TryParse(ReceivedMessageTable[0], out retInt))
						{
							if (retInt != 0)
							{
								errstring = retInt.ToString();
							}
						}
						else
						{
							errstring = FullInputParameters + "() has failed: An Error has occurred during " + ReceivedMessageTable[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = ReceivedMessage;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, FullInputParameters, ReceivedMessage);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				string LastErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (LastErr.Length > 0)
				{
					errstring = errstring + LastErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring)) return -1;
			return 0;
		}
		/// <summary>
		/// Kills all Tcl script
		/// </summary>
		/// <param name="errstring">Error description string</param>
		/// <returns>0 if OK, -1 if NOK</returns>
		public int TCLScriptKillAll(out string errstring)
		{
			errstring = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string function = "TCLScriptKillAll";
			// This command takes no arguments and is sent as TCLScriptKillAll(). Apart from the
			// command name it shares every step with the other no-argument calls.
			string ArgumentName = string.Empty;

			string FullInputParameters = function + "(" + ArgumentName;
			FullInputParameters += ")";
			string ReceivedMessage = string.Empty;
			int ret = m_socket.DeviceQuery(FullInputParameters, out ReceivedMessage);
			if (ret == 0)
			{
				if (ReceivedMessage.Length > 0)
				{
					ReceivedMessage = ReceivedMessage.Trim();
					int retInt = 0;
					string[] ReceivedMessageTable = ReceivedMessage.Split(new char[] { ',' });
					if (ReceivedMessageTable.Length >= 2)
					{
						if (int.TryParse(ReceivedMessageTable[0], out retInt))
						{
							if (retInt != 0)
							{
								errstring = retInt.ToString();
							}
						}
						else
						{
							errstring = FullInputParameters + "() has failed: An Error has occurred during " + ReceivedMessageTable[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = ReceivedMessage;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, FullInputParameters, ReceivedMessage);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				string LastErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (LastErr.Length > 0)
				{
					errstring = errstring + LastErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring)) return -1;
			return 0;
		}
		/// <summary>
		/// Gets Tcl running tasks list
		/// </summary>
		/// <param name="TCLTaskList">TCLTaskList</param>
		/// <param name="errstring">Error description string</param>
		/// <returns>0 if OK, -1 if NOK</returns>
		public int TCLScriptRunningListGet(out string TCLTaskList, out string errstring)
		{
			errstring = string.Empty;
			// The list stays empty both on failure and when the reply holds only a status and one
			// field, so an empty string with return 0 means no tasks were listed.
			TCLTaskList = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string function = "TCLScriptRunningListGet";
			// A single char* slot asks for the whole list, giving TCLScriptRunningListGet(char*).
			string ArgumentName = "char*";

			string FullInputParameters = function + "(" + ArgumentName;
			FullInputParameters += ")";
			string ReceivedMessage = string.Empty;
			int ret = m_socket.DeviceQuery(FullInputParameters, out ReceivedMessage);
			if (ret == 0)
			{
				if (ReceivedMessage.Length > 0)
				{
					ReceivedMessage = ReceivedMessage.Trim();
					int retInt = 0;
					string[] ReceivedMessageTable = ReceivedMessage.Split(new char[] { ',' });
					int Len = ReceivedMessageTable.Length;
					if (Len >= 2)
					{
						if (int.TryParse(ReceivedMessageTable[0], out retInt))
						{
							if (retInt != 0)
							{
								errstring = retInt.ToString();
							}
							else
							{
								// Task names come back as separate fields and are joined into one
								// ", "-separated string without the final field. "0,A,B,x" gives
								// "A, B", and "0,x" gives "".
								for (int i = 1; i < Len - 1; i++)
								{
									if (string.IsNullOrEmpty(TCLTaskList))
									{
										// Each name is trimmed before joining, so the spacing in
										// the reply does not change the result.
										TCLTaskList = ReceivedMessageTable[i].Trim();
									}
									else
									{
										TCLTaskList = TCLTaskList +", " + ReceivedMessageTable[i].Trim();
									}
								}
							}
						}
						else
						{
							errstring = FullInputParameters + "() has failed: An Error has occurred during " + ReceivedMessageTable[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = ReceivedMessage;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, FullInputParameters, ReceivedMessage);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				string LastErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (LastErr.Length > 0)
				{
					errstring = errstring + LastErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring)) return -1;
			return 0;
		}
		#endregion

		#region Timer
		/// <summary>
		/// Gets timer frequency for internal time generation purpose
		/// </summary>
		/// <param name="TimerName">TimerName</param>
		/// <param name="FrequencyTicks">FrequencyTicks</param>
		/// <param name="errstring">Error description string</param>
		/// <returns>0 if OK, -1 if NOK</returns>
		public int TimerGet(string TimerName, out int FrequencyTicks, out string errstring)
		{
			errstring = string.Empty;
			// Int32.MinValue is the not-set value and stays in FrequencyTicks on every failure
			// path.
			FrequencyTicks = Int32.MinValue;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string function = "TimerGet";
			// The timer name is trimmed and followed by the int* output slot, so a timer named T1
			// sends TimerGet(T1,int*).
			string ArgumentName = TimerName.Trim() + ",int*";

			string FullInputParameters = function + "(" + ArgumentName;
			FullInputParameters += ")";
			string ReceivedMessage = string.Empty;
			int ret = m_socket.DeviceQuery(FullInputParameters, out ReceivedMessage);
			if (ret == 0)
			{
				if (ReceivedMessage.Length > 0)
				{
					ReceivedMessage = ReceivedMessage.Trim();
					int retInt = 0;
					string[] ReceivedMessageTable = ReceivedMessage.Split(new char[] { ',' });
					if (ReceivedMessageTable.Length >= 2)
					{
						if (int.TryParse(ReceivedMessageTable[0], out retInt))
						{
							if (retInt != 0)
							{
								errstring = retInt.ToString();
							}
							else
							{
								int myFrequencyTicks;
								// This is the same tolerant parse as the Int16 getters but into
								// int, so values from -2147483648 to 2147483647 are accepted and
								// larger ones fail the parse.
								if (int.TryParse(ReceivedMessageTable[1].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out myFrequencyTicks))
								{
									FrequencyTicks = myFrequencyTicks;
								}
								else
								{
									// A status of 0 with an unreadable value still fails the call.
									// The message names Int32 and quotes the trimmed field.
									errstring = FullInputParameters + "() has failed: An Error has occurred during " + ReceivedMessageTable[1].Trim() + " converstion to Int32 type";
								}
							}
						}
						else
						{
							errstring = FullInputParameters + "() has failed: An Error has occurred during " + ReceivedMessageTable[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = ReceivedMessage;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, FullInputParameters, ReceivedMessage);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				string LastErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (LastErr.Length > 0)
				{
					errstring = errstring + LastErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring)) return -1;
			return 0;
		}
		/// <summary>
		/// Sets timer frequency for internal time generation purpose
		/// </summary>
		/// <param name="TimerName">TimerName</param>
		/// <param name="FrequencyTicks">FrequencyTicks</param>
		/// <param name="errstring">Error description string</param>
		/// <returns>0 if OK, -1 if NOK</returns>
		public int TimerSet(string TimerName, int FrequencyTicks, out string errstring)
		{
			errstring = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string function = "TimerSet";
			// FrequencyTicks is formatted with the invariant culture, so the value 100 sends
			// TimerSet(T1,100). No range check is made here, and zero or negative values are sent
			// as they are.
			string ArgumentName = TimerName.Trim() + "," + FrequencyTicks.ToString(CultureInfo.InvariantCulture);

			string FullInputParameters = function + "(" + ArgumentName;
			FullInputParameters += ")";
			string ReceivedMessage = string.Empty;
			int ret = m_socket.DeviceQuery(FullInputParameters, out ReceivedMessage);
			if (ret == 0)
			{
				if (ReceivedMessage.Length > 0)
				{
					ReceivedMessage = ReceivedMessage.Trim();
					int retInt = 0;
					string[] ReceivedMessageTable = ReceivedMessage.Split(new char[] { ',' });
					if (ReceivedMessageTable.Length >= 2)
					{
						// Only the status is checked, so the call gives no read-back. TimerGet
						// must be called to see the value the controller holds.
						if (int.TryParse(ReceivedMessageTable[0], out retInt))
						{
							if (retInt != 0)
							{
								errstring = retInt.ToString();
							}
						}
						else
						{
							errstring = FullInputParameters + "() has failed: An Error has occurred during " + ReceivedMessageTable[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = ReceivedMessage;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, FullInputParameters, ReceivedMessage);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				string LastErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (LastErr.Length > 0)
				{
					errstring = errstring + LastErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring)) return -1;
			return 0;
		}
		#endregion

		#region System
		/// <summary>
		/// Cleans temporary folder
		/// </summary>
		/// <param name="errstring">Error description string</param>
		/// <returns>0 if OK, -1 if NOK</returns>
		public int CleanTmpFolder(out string errstring)
		{
			errstring = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string function = "CleanTmpFolder";
			// An empty argument string leaves the parentheses empty, giving CleanTmpFolder().
			string ArgumentName = string.Empty;

			string FullInputParameters = function + "(" + ArgumentName;
			FullInputParameters += ")";
			string ReceivedMessage = string.Empty;
			int ret = m_socket.DeviceQuery(FullInputParameters, out ReceivedMessage);
			if (ret == 0)
			{
				if (ReceivedMessage.Length > 0)
				{
					ReceivedMessage = ReceivedMessage.Trim();
					int retInt = 0;
					string[] ReceivedMessageTable = ReceivedMessage.Split(new char[] { ',' });
					if (ReceivedMessageTable.Length >= 2)
					{
						// The status alone decides the result. The reply carries nothing about
						// what was removed, so success means only that the controller returned 0.
						if (int.TryParse(ReceivedMessageTable[0], out retInt))
						{
							if (retInt != 0)
							{
								errstring = retInt.ToString();
							}
						}
						else
						{
							errstring = FullInputParameters + "() has failed: An Error has occurred during " + ReceivedMessageTable[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = ReceivedMessage;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, FullInputParameters, ReceivedMessage);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				string LastErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (LastErr.Length > 0)
				{
					errstring = errstring + LastErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring)) return -1;
			return 0;
		}
		/// <summary>
		/// Cleans core dump folder
		/// </summary>
		/// <param name="errstring">Error description string</param>
		/// <returns>0 if OK, -1 if NOK</returns>
		public int CleanCoreDumpFolder(out string errstring)
		{
			errstring = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string function = "CleanCoreDumpFolder";
			// This call sends CleanCoreDumpFolder() and uses the same no-argument pattern and
			// status rule as CleanTmpFolder.
			string ArgumentName = string.Empty;

			string FullInputParameters = function + "(" + ArgumentName;
			FullInputParameters += ")";
			string ReceivedMessage = string.Empty;
			int ret = m_socket.DeviceQuery(FullInputParameters, out ReceivedMessage);
			if (ret == 0)
			{
				if (ReceivedMessage.Length > 0)
				{
					ReceivedMessage = ReceivedMessage.Trim();
					int retInt = 0;
					string[] ReceivedMessageTable = ReceivedMessage.Split(new char[] { ',' });
					if (ReceivedMessageTable.Length >= 2)
					{
						// A nonzero status is returned as its digit text. A reply whose first
						// field is not an integer is reported with the command text instead.
						if (int.TryParse(ReceivedMessageTable[0], out retInt))
						{
							if (retInt != 0)
							{
								errstring = retInt.ToString();
							}
						}
						else
						{
							errstring = FullInputParameters + "() has failed: An Error has occurred during " + ReceivedMessageTable[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = ReceivedMessage;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, FullInputParameters, ReceivedMessage);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				string LastErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (LastErr.Length > 0)
				{
					errstring = errstring + LastErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring)) return -1;
			return 0;
		}
		#endregion

		#region Hidden commands
		/// <summary>
		/// Gets a string from an array of 20 global strings (highest size of each string is 250 chars)
		/// </summary>
		/// <param name="Number">Array element number range from 0 to 19</param>
		/// <param name="ValueString">Element string</param>
		/// <param name="errstring">Error description string</param>
		/// <returns>0 if OK, -1 if NOK</returns>
		public int GlobalArrayGet(int Number, out string ValueString, out string errstring)
		{
			errstring = string.Empty;
			// ValueString stays empty on every failure. An empty string with return 0 can also
			// mean the element itself was empty.
			ValueString = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string function = "GlobalArrayGet";
			// Number is formatted with the invariant culture and sent without any check, so the 0
			// to 19 range in the summary is not enforced here. An index outside it is still sent,
			// and only a nonzero status or a short reply makes the call fail.
			string ArgumentName = Number.ToString(CultureInfo.InvariantCulture) + ",char*";

			string FullInputParameters = function + "(" + ArgumentName;
			FullInputParameters += ")";
			string ReceivedMessage = string.Empty;
			int ret = m_socket.DeviceQuery(FullInputParameters, out ReceivedMessage);
			if (ret == 0)
			{
				if (ReceivedMessage.Length > 0)
				{
					ReceivedMessage = ReceivedMessage.Trim();
					int retInt = 0;
					string[] ReceivedMessageTable = ReceivedMessage.Split(new char[] { ',' });
					if (ReceivedMessageTable.Length >= 2)
					{
						if (int.TryParse(ReceivedMessageTable[0], out retInt))
						{
							if (retInt != 0)
							{
								errstring = retInt.ToString();
							}
							else
							{
								// Only field 1 is kept, so a stored string containing a comma
								// comes back cut at the first comma: "0,ab,cd,x" gives "ab".
								// Fields after it are ignored.
								ValueString = ReceivedMessageTable[1].Trim();
							}
						}
						else
						{
							// As in every method here, a status that is not an integer is reported
							// with the full command text and the offending field.
							errstring = FullInputParameters + "() has failed: An Error has occurred during " + ReceivedMessageTable[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = ReceivedMessage;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, FullInputParameters, ReceivedMessage);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				string LastErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (LastErr.Length > 0)
				{
					errstring = errstring + LastErr;
				}
			}
			if (!string.IsNullOrEmpty(errstring)) return -1;
			return 0;
		}
		#endregion
	}
}
