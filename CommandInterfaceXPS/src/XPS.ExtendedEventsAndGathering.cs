/*
 * Wraps a group of event and data-gathering functions of a remote controller as methods of the
 * partial XPS class, each of which turns its arguments into a text command, sends it through the
 * shared m_socket with DeviceQuery and parses the comma-separated reply. Every method follows the
 * same steps: check that m_socket is set, build "Name(args)" with invariant-culture numbers and
 * literal type names such as char* or int* for the outputs, query, then split the reply on commas,
 * read a status integer from the first field and copy later fields into the out parameters. Errors
 * come back through errstring, built from m_resManager resource texts, the status number's text or
 * the raw reply, and any non-empty errstring makes the method return -1 instead of 0. Besides
 * m_socket, the methods share only m_resManager and LogResponseError with the rest of the class,
 * so a connection must exist in m_socket before any call.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Resources;


using Pelrevan.Communication;
using Pelrevan.Communication.TCPIP;

namespace CommandInterfaceXPS
{
	public partial class XPS
    {
/// <summary>
        ///  This API is used to get an existing event configuration (configuration parameters only), specified by its ID.
        /// </summary>
        /// <param name="ID">specific event ID</param>
        /// <param name="EventTriggerConfiguration">A string of the event configuration for a particular registered event.</param>
        /// <param name="ActionConfiguration">A string of the actions configuration for a particular registered event.</param>
        /// <param name="errstring">Error string if any</param>
        public int EventExtendedGet(Int32 ID, out string EventTriggerConfiguration, out string ActionConfiguration, out string errstring)
		{	
			// All three outputs start empty, so every early return, including the null-socket one,
			// leaves them defined; they are overwritten only when the device reports status 0 and
			// enough fields arrive.
			errstring = string.Empty;
			EventTriggerConfiguration = string.Empty ;
			ActionConfiguration = string.Empty ;
			
			// Without a connection no command is sent at all; the caller gets the Error_001
			// resource text and -1, the same text used later when DeviceQuery returns -2.
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			
			string Function;
			string InputParRet;
			string Command;
			string ErrorStr;
			int ret;
			
			
			Function = "EventExtendedGet";
			// The ID is formatted with the invariant number format, so the text does not depend on
			// the local culture, and the two outputs appear only as the literal type names char*;
			// for ID 5 the command becomes EventExtendedGet(5,char*,char*).
			InputParRet = ID.ToString( CultureInfo.InvariantCulture.NumberFormat ) + "," +  "char*" + "," +  "char*";
			Command = Function + "(" + InputParRet;
			Command += ")";
			
			// DeviceQuery sends the command and puts the reply text in ErrorStr; its return value
			// selects the branch below, with 0 meaning a reply arrived and -2 and -1 handled as
			// two different failures.
			ret = m_socket.DeviceQuery(Command, out ErrorStr);
			if (ret==0)
			{
				// An empty reply goes to LogResponseError with the Error_005 key, the command and
				// the reply, and that call assigns errstring through its out parameter.
				if (ErrorStr.Length > 0)
				{
					ErrorStr=ErrorStr.Trim();
					Int32 funcRet = 0;
					// The reply is trimmed and split on every comma, and the first field is read
					// as the device status; this call needs at least three fields so that
					// strRet[1] and strRet[2] exist. Example: a reply "0,T,A,X" splits into four
					// fields, giving status 0, trigger configuration T and action configuration A.
					string[] strRet = ErrorStr.Split(',');
					int arrayLength = strRet.Length;
					// A reply with too few fields is returned as the error text itself, so a
					// one-field reply such as "0" becomes errstring "0" and the method returns -1.
					if (arrayLength >=3)
					{
						// TryParse with its default integer style accepts leading and trailing
						// spaces, so the first field is not trimmed first; a status that is not an
						// integer yields a message quoting that field.
						if (Int32.TryParse(strRet[0], out funcRet ))
						{ 
							// A non-zero status is handed back only as its decimal text in
							// errstring, and the two outputs keep their empty start values.
							if (funcRet !=0)
								errstring = funcRet.ToString();
							else
							{
								// Each configuration field is trimmed because splitting on commas
								// keeps any spaces that followed a separator in the reply.
								EventTriggerConfiguration = strRet[1].Trim();
								ActionConfiguration = strRet[2].Trim();
							}
						}
						else
							errstring = Command + "() has failed: An Error has occurred during " + strRet[0] + " converstion to int type";
					}
					else
						errstring = ErrorStr;
				}
				else
					LogResponseError("Error_005", out errstring, Command, ErrorStr);
				
			}	
			else if (ret==-2)
				errstring = m_resManager.GetString("Error_001");
			else if (ret==-1)
			{
				// For return -1 the socket's own last error text is appended directly after the
				// Error_007 resource text, with no separator between them.
				string RetErrStr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (RetErrStr.Length > 0)
					errstring = errstring + RetErrStr;
			}
			// One exit rule covers every path above: any non-empty errstring means -1, otherwise
			// 0.
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			
			return 0;
		}
		
		/// <summary>
		/// This API is used to unregister an existing event.
		/// </summary>
		/// <param name="errstring">Error string if any</param>
		 public int EventExtendedRemove(Int32 ID, out string errstring)
		{	
			// Same send-and-parse steps as EventExtendedGet, but with no outputs, so only the
			// status field decides the result.
			errstring = string.Empty;
			
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			
			string Function;
			string InputParRet;
			string Command;
			string ErrorStr;
			int ret;
			
			
			Function = "EventExtendedRemove";
			// Only the ID is sent, in invariant format; ID 12 gives the command
			// EventExtendedRemove(12).
			InputParRet = ID.ToString( CultureInfo.InvariantCulture.NumberFormat ) ;
			Command = Function + "(" + InputParRet;
			Command += ")";
			
			ret = m_socket.DeviceQuery(Command, out ErrorStr);
			if (ret==0)
			{
				if (ErrorStr.Length > 0)
				{
					ErrorStr=ErrorStr.Trim();
					Int32 funcRet = 0;
					string[] strRet = ErrorStr.Split(',');
					int arrayLength = strRet.Length;
					// Two fields are required although only strRet[0] is read; a one-field reply
					// is passed back unchanged as the error text and the method returns -1.
					if (arrayLength >=2)
					{
						if (Int32.TryParse(strRet[0], out funcRet ))
						{ 
							// Status 0 leaves errstring empty, which is the only way this method
							// returns 0.
							if (funcRet !=0)
								errstring = funcRet.ToString();
						}
						else
							errstring = Command + "() has failed: An Error has occurred during " + strRet[0] + " converstion to int type";
					}
					else
						errstring = ErrorStr;
				}
				else
					LogResponseError("Error_005", out errstring, Command, ErrorStr);
				
			}	
			else if (ret==-2)
				errstring = m_resManager.GetString("Error_001");
			else if (ret==-1)
			{
				// The socket's last error text, when it has any, is added after the Error_007 text
				// so the caller sees both.
				string RetErrStr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (RetErrStr.Length > 0)
					errstring = errstring + RetErrStr;
			}
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			
			return 0;
		}

		/// <summary>
		/// This API is used request a result when a particular event is registered.
		/// </summary>
		/// <param name="errstring">Error string if any</param>
		 public int EventExtendedWait( out string errstring)
		{	
			// Takes no input and returns nothing but success or failure; the outcome rests
			// entirely on the status field of the reply.
			errstring = string.Empty;
			
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			
			string Function;
			string InputParRet;
			string Command;
			string ErrorStr;
			int ret;
			
			
			// With an empty argument list the command is exactly EventExtendedWait().
			Function = "EventExtendedWait";
			InputParRet = string.Empty ;
			Command = Function + "(" + InputParRet;
			Command += ")";
			
			ret = m_socket.DeviceQuery(Command, out ErrorStr);
			if (ret==0)
			{
				if (ErrorStr.Length > 0)
				{
					ErrorStr=ErrorStr.Trim();
					Int32 funcRet = 0;
					string[] strRet = ErrorStr.Split(',');
					int arrayLength = strRet.Length;
					// As in the other status-only calls, at least two fields must come back, and
					// only a parsable status of 0 gives a return value of 0.
					if (arrayLength >=2)
					{
						if (Int32.TryParse(strRet[0], out funcRet ))
						{ 
							if (funcRet !=0)
								errstring = funcRet.ToString();
						}
						else
							errstring = Command + "() has failed: An Error has occurred during " + strRet[0] + " converstion to int type";
					}
					else
						errstring = ErrorStr;
				}
				else
					LogResponseError("Error_005", out errstring, Command, ErrorStr);
				
			}	
			else if (ret==-2)
				errstring = m_resManager.GetString("Error_001");
			else if (ret==-1)
			{
				string RetErrStr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (RetErrStr.Length > 0)
					errstring = errstring + RetErrStr;
			}
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			
			return 0;
		}

        /// <summary>
        /// This API is used to get the configuration type of the next gathering data record.
        /// </summary>
        /// <param name="Type">Gathering card memory configuration type</param>
        /// <param name="errstring">Error string if any</param>
        public int GatheringConfigurationGet(out string Type, out string errstring)
		{	
			errstring = string.Empty;
			// Type starts empty and stays empty on every failure path, and also on success when
			// the reply holds no fields between the status and the last one.
			Type = string.Empty ;
			
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			
			string Function;
			string InputParRet;
			string Command;
			string ErrorStr;
			int ret;
			
			
			Function = "GatheringConfigurationGet";
			// The single output is sent as the literal type name, giving the command
			// GatheringConfigurationGet(char*).
			InputParRet = "char*";
			Command = Function + "(" + InputParRet;
			Command += ")";
			
			ret = m_socket.DeviceQuery(Command, out ErrorStr);
			if (ret==0)
			{
				if (ErrorStr.Length > 0)
				{
					ErrorStr=ErrorStr.Trim();
					Int32 funcRet = 0;
					string[] strRet = ErrorStr.Split(',');
					int arrayLength = strRet.Length;
					// Two fields suffice to pass this check, but with exactly two the loop below
					// copies nothing and Type stays empty while the method still returns 0.
					if (arrayLength >=2)
					{
						if (Int32.TryParse(strRet[0], out funcRet ))
						{ 
							if (funcRet !=0)
								errstring = funcRet.ToString();
							else
							{
								// Every field from index 1 up to, but not including, the last one
								// is copied; the last field never reaches Type. Example: reply
								// "0,A,B,C" gives arrayLength 4, the loop runs for i = 1 and 2,
								// and Type becomes "A, B".
								for (int i = 1; i < arrayLength - 1; i++)
								{
									// The first copied field starts the string so the result has
									// no leading separator; later fields are joined with a comma
									// and a space, not the bare comma of the reply.
									if(string.IsNullOrEmpty(Type))
										Type = strRet[i].Trim();
									else
										Type = Type + ", " + strRet[i].Trim();
								}
							}
						}
						else
							errstring = Command + "() has failed: An Error has occurred during " + strRet[0] + " converstion to int type";
					}
					else
						errstring = ErrorStr;
				}
				else
					LogResponseError("Error_005", out errstring, Command, ErrorStr);
				
			}	
			else if (ret==-2)
				errstring = m_resManager.GetString("Error_001");
			else if (ret==-1)
			{
				string RetErrStr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (RetErrStr.Length > 0)
					errstring = errstring + RetErrStr;
			}
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			
			return 0;
		}

        /// <summary>
        ///  This API is used to set the configuration to gather in the next gathering acquire.
        /// </summary>
        /// <param name="Type">Describe the gathering card memory configuration type</param>
        /// <param name="errstring">Error string if any</param>
        public int GatheringConfigurationSet(string[] Type, out string errstring)
		{	
			errstring = string.Empty;
			// Type must not be null: its Length is read here, before the socket check, so a null
			// array raises NullReferenceException instead of producing an error string and -1.
			int arrayLength = Type.Length; 
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			
			string Function;
			string InputParRet;
			string Command;
			string ErrorStr;
			int ret;
			
			
			// Unlike the getters, the argument list is built from the caller's array rather than
			// from fixed text, so InputParRet stays empty and the loop below writes the arguments
			// straight into Command.
			Function = "GatheringConfigurationSet";
			InputParRet = string.Empty;
			Command = Function + "(" + InputParRet;
			string tmpStr = string.Empty;
			// Each element is trimmed and appended, separated by commas; because InputParRet is
			// always empty here, only the first element goes in without a leading comma. Example:
			// { " A", "B " } gives GatheringConfigurationSet(A,B), and an empty array gives
			// GatheringConfigurationSet(). Every element must be non-null, since Trim is called on
			// it.
			for (int i = 0; i < arrayLength; i++)
			{
				tmpStr = Type[i].Trim();
				if( i == 0 && string.IsNullOrEmpty(InputParRet))
					Command = Command + tmpStr;
				else
					Command = Command + "," + tmpStr;
			}
			Command += ")";
			
			// ErrorStr is assigned by DeviceQuery through its out parameter either way, so this
			// start value is always replaced before it is read.
			ErrorStr = string.Empty;
			ret = m_socket.DeviceQuery(Command, out ErrorStr);
			if (ret==0)
			{
				if (ErrorStr.Length > 0)
				{
					ErrorStr=ErrorStr.Trim();
					Int32 funcRet = 0;
					string[] strRet = ErrorStr.Split(',');
					// A separate name is needed because arrayLength already holds the number of
					// configuration entries sent.
					int arrayLength1 = strRet.Length;
					if (arrayLength1 >=2)
					{
						if (Int32.TryParse(strRet[0], out funcRet ))
						{ 
							if (funcRet !=0)
								errstring = funcRet.ToString();
						}
						else
							errstring = Command + "() has failed: An Error has occurred during " + strRet[0] + " converstion to int type";
					}
					else
						errstring = ErrorStr;
				}
				else
					LogResponseError("Error_005", out errstring, Command, ErrorStr);
				
			}	
			else if (ret==-2)
				errstring = m_resManager.GetString("Error_001");
			else if (ret==-1)
			{
				// A -1 from DeviceQuery is reported as the Error_007 text plus whatever
				// GetLastError returns, which may be empty.
				string RetErrStr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (RetErrStr.Length > 0)
					errstring = errstring + RetErrStr;
			}
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			
			return 0;
		}

        /// <summary>
        ///  This API is used to get the current number of data in the gathering memory. (It can be greater than the number of lines in ASCII file ).
        /// </summary>
        /// <param name="CurrentNumber">Current number of gathering with acquisition from the start</param>
        /// <param name="MaximumSamplesNumber">Maximum number of samples without decimation</param>
        /// <param name="errstring">Error string if any</param>
        public int GatheringCurrentNumberGet(out Int32 CurrentNumber, out Int32 MaximumSamplesNumber, out string errstring)
		{	
			errstring = string.Empty;
			// Int32.MinValue marks an output that was never filled; it stays when the call fails
			// before parsing or when its own field does not parse.
			CurrentNumber = Int32.MinValue;
			MaximumSamplesNumber = Int32.MinValue;
			
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			
			string Function;
			string InputParRet;
			string Command;
			string ErrorStr;
			int ret;
			
			
			Function = "GatheringCurrentNumberGet";
			// Both outputs are sent as the literal type names, giving
			// GatheringCurrentNumberGet(int*,int*).
			InputParRet = "int*,int*";
			Command = Function + "(" + InputParRet;
			Command += ")";
			
			ret = m_socket.DeviceQuery(Command, out ErrorStr);
			if (ret==0)
			{
				if (ErrorStr.Length > 0)
				{
					ErrorStr=ErrorStr.Trim();
					Int32 funcRet = 0;
					string[] strRet = ErrorStr.Split(',');
					int arrayLength = strRet.Length;
					// Three fields are needed: status, current number and maximum sample count;
					// fewer makes the whole reply the error text.
					if (arrayLength >=3)
					{
						if (Int32.TryParse(strRet[0], out funcRet ))
						{ 
							if (funcRet !=0)
								errstring = funcRet.ToString();
							else
							{
								Int32 temp;
								// Each count is parsed on its own with NumberStyles.Any and the
								// invariant culture, so one bad field does not stop the other from
								// being read. Example: reply "0,250,1000,X" gives CurrentNumber
								// 250 and MaximumSamplesNumber 1000 and returns 0.
								if ( Int32.TryParse(strRet[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out temp))
									CurrentNumber = temp;
								else
									errstring = Command + "() has failed: An Error has occurred during " + strRet[1].Trim() + " converstion to Int32 type";
								// If only this field fails, CurrentNumber already holds its value
								// while the method returns -1; if both fail, this message replaces
								// the one written for strRet[1], so errstring names only the later
								// bad field.
								if ( Int32.TryParse(strRet[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out temp))
									MaximumSamplesNumber = temp;
								else
									errstring = Command + "() has failed: An Error has occurred during " + strRet[2].Trim() + " converstion to Int32 type";
						
							}
						}
						else
							errstring = Command + "() has failed: An Error has occurred during " + strRet[0] + " converstion to int type";
					}
					else
						errstring = ErrorStr;
				}
				else
					LogResponseError("Error_005", out errstring, Command, ErrorStr);
				
			}	
			else if (ret==-2)
				errstring = m_resManager.GetString("Error_001");
			else if (ret==-1)
			{
				string RetErrStr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (RetErrStr.Length > 0)
					errstring = errstring + RetErrStr;
			}
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			
			return 0;
		}

        /// <summary>
        /// This API is used to get the current index of the gathering memory.
        /// </summary>
        /// <param name="CurrentIndex">Current index of acquired data in gathering memory (Destructive)</param>
        /// <param name="CurrentNumber">Current number of gathering with acquisition from the start</param>
        /// <param name="errstring">Error string if any</param>
        public int GatheringCurrentIndexGet(out Int32 CurrentIndex, out Int32 CurrentNumber, out string errstring)
		{	
			errstring = string.Empty;
			// Both outputs start at Int32.MinValue so a caller can tell an unparsed value from a
			// real index or count, including after a -1 return.
			CurrentIndex = Int32.MinValue ;
			CurrentNumber = Int32.MinValue;
			
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			
			string Function;
			string InputParRet;
			string Command;
			string ErrorStr;
			int ret;
			
			
			Function = "GatheringCurrentIndexGet";
			// The command is GatheringCurrentIndexGet(int*,int*), with both outputs given only as
			// type names.
			InputParRet = "int*,int*";
			Command = Function + "(" + InputParRet;
			Command += ")";
			
			ret = m_socket.DeviceQuery(Command, out ErrorStr);
			if (ret==0)
			{
				if (ErrorStr.Length > 0)
				{
					ErrorStr=ErrorStr.Trim();
					Int32 funcRet = 0;
					string[] strRet = ErrorStr.Split(',');
					int arrayLength = strRet.Length;
					// The reply must carry status, index and count; strRet[1] feeds CurrentIndex
					// and strRet[2] feeds CurrentNumber, in that order.
					if (arrayLength >=3)
					{
						if (Int32.TryParse(strRet[0], out funcRet ))
						{ 
							if (funcRet !=0)
								errstring = funcRet.ToString();
							else
							{
								Int32 temp;
								// Same independent parsing as GatheringCurrentNumberGet: a value
								// that parses is written even when the other one fails, and the
								// later failure's message wins when both fail.
								if ( Int32.TryParse(strRet[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out temp))
									CurrentIndex = temp;
								else
									errstring = Command + "() has failed: An Error has occurred during " + strRet[1].Trim() + " converstion to Int32 type";
								if ( Int32.TryParse(strRet[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out temp))
									CurrentNumber = temp;
								else
									errstring = Command + "() has failed: An Error has occurred during " + strRet[2].Trim() + " converstion to Int32 type";
						
							}
						}
						else
							errstring = Command + "() has failed: An Error has occurred during " + strRet[0] + " converstion to int type";
					}
					else
						errstring = ErrorStr;
				}
				else
					LogResponseError("Error_005", out errstring, Command, ErrorStr);
				
			}	
			else if (ret==-2)
				errstring = m_resManager.GetString("Error_001");
			else if (ret==-1)
			{
				string RetErrStr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (RetErrStr.Length > 0)
					errstring = errstring + RetErrStr;
			}
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			
			return 0;
		}

        /// <summary>
		/// This API is used to stop gathering and to save gathered data in an ASCII file. ASCII file can be found in ("XPS\Log\gathering_date_time.dat"). When gathering is stopped and a new file is saved, the index of gathering returns to zero. All inputs set up in the first command line are saved in the ASCII file.
		/// </summary>
		/// <param name="errstring">Error string if any</param>
		 public int GatheringStopAndSave(out string errstring)
		{	
			// A status-only command: the reply is checked for at least two fields and a status of
			// 0, and nothing else is read from it.
			errstring = string.Empty;
			
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			
			string Function;
			string InputParRet;
			string Command;
			string ErrorStr;
			int ret;
			
			
			// The command is the bare GatheringStopAndSave(), since no arguments or outputs are
			// passed.
			Function = "GatheringStopAndSave";
			InputParRet = string.Empty ;
			Command = Function + "(" + InputParRet;
			Command += ")";
			
			ret = m_socket.DeviceQuery(Command, out ErrorStr);
			if (ret==0)
			{
				if (ErrorStr.Length > 0)
				{
					ErrorStr=ErrorStr.Trim();
					Int32 funcRet = 0;
					string[] strRet = ErrorStr.Split(',');
					int arrayLength = strRet.Length;
					// A reply of one field, even "0", is not accepted as success and is returned
					// as the error text.
					if (arrayLength >=2)
					{
						if (Int32.TryParse(strRet[0], out funcRet ))
						{ 
							if (funcRet !=0)
								errstring = funcRet.ToString();
						}
						else
							errstring = Command + "() has failed: An Error has occurred during " + strRet[0] + " converstion to int type";
					}
					else
						errstring = ErrorStr;
				}
				else
					LogResponseError("Error_005", out errstring, Command, ErrorStr);
				
			}	
			else if (ret==-2)
				errstring = m_resManager.GetString("Error_001");
			else if (ret==-1)
			{
				// The connection error text from the socket is appended to the Error_007 resource
				// text so both reach the caller in one string.
				string RetErrStr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (RetErrStr.Length > 0)
					errstring = errstring + RetErrStr;
			}
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			
			return 0;
		}


        /// <summary>
		/// This API is used to start the gathering with defined configuration. Existing values are erased in gathering memory.
		/// </summary>
		/// <param name="errstring">Error string if any</param>
		 public int GatheringDataAcquire( out string errstring)
		{	
			// Sends GatheringDataAcquire() and reports only whether the device status was 0.
			errstring = string.Empty;
			
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			
			string Function;
			string InputParRet;
			string Command;
			string ErrorStr;
			int ret;
			
			
			// No arguments are sent, so InputParRet is empty and the command ends in empty
			// parentheses.
			Function = "GatheringDataAcquire";
			InputParRet = string.Empty ;
			Command = Function + "(" + InputParRet;
			Command += ")";
			
			ret = m_socket.DeviceQuery(Command, out ErrorStr);
			if (ret==0)
			{
				if (ErrorStr.Length > 0)
				{
					ErrorStr=ErrorStr.Trim();
					Int32 funcRet = 0;
					string[] strRet = ErrorStr.Split(',');
					int arrayLength = strRet.Length;
					// As with the other status-only calls, at least two fields are required before
					// the status is even parsed.
					if (arrayLength >=2)
					{
						if (Int32.TryParse(strRet[0], out funcRet ))
						{ 
							if (funcRet !=0)
								errstring = funcRet.ToString();
						}
						else
							errstring = Command + "() has failed: An Error has occurred during " + strRet[0] + " converstion to int type";
					}
					else
						errstring = ErrorStr;
				}
				else
					LogResponseError("Error_005", out errstring, Command, ErrorStr);
				
			}	
			else if (ret==-2)
				errstring = m_resManager.GetString("Error_001");
			else if (ret==-1)
			{
				string RetErrStr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (RetErrStr.Length > 0)
					errstring = errstring + RetErrStr;
			}
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			
			return 0;
		}

        /// <summary>
        /// This API is used to get data of one line in the gathering memory
        /// </summary>
        /// <param name="IndexPoint">Index of gathering data (Range: [0, gathering current number - 1</param>
        /// <param name="DataBufferLine">One line of gathered data</param>
        /// <param name="errstring">Error string if any</param>
        public int GatheringDataGet(Int32 IndexPoint, out string DataBufferLine, out string errstring)
		{	
			errstring = string.Empty;
			// DataBufferLine starts empty and is set only when the status parses as 0.
			DataBufferLine = string.Empty ;
			
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			
			string Function;
			string InputParRet;
			string Command;
			string ErrorStr;
			int ret;
			
			
			Function = "GatheringDataGet";
			// IndexPoint is sent in invariant format followed by the output's type name; index 0
			// gives GatheringDataGet(0,char*).
			InputParRet = IndexPoint.ToString( CultureInfo.InvariantCulture.NumberFormat ) + "," +  "char*";
			Command = Function + "(" + InputParRet;
			Command += ")";
			
			ret = m_socket.DeviceQuery(Command, out ErrorStr);
			if (ret==0)
			{
				if (ErrorStr.Length > 0)
				{
					ErrorStr=ErrorStr.Trim();
					Int32 funcRet = 0;
					string[] strRet = ErrorStr.Split(',');
					int arrayLength = strRet.Length;
					// Two fields are enough here: status and one data field.
					if (arrayLength >=2)
					{
						if (Int32.TryParse(strRet[0], out funcRet ))
						{ 
							// On status 0 only strRet[1] is copied, trimmed, so the output holds
							// only the text between the first and second commas of the reply.
							// Example: reply "0,L,X" gives DataBufferLine "L".
							if (funcRet !=0)
								errstring = funcRet.ToString();
							else
								DataBufferLine = strRet[1].Trim();
						}
						else
							errstring = Command + "() has failed: An Error has occurred during " + strRet[0] + " converstion to int type";
					}
					else
						errstring = ErrorStr;
				}
				else
					LogResponseError("Error_005", out errstring, Command, ErrorStr);
				
			}	
			else if (ret==-2)
				errstring = m_resManager.GetString("Error_001");
			else if (ret==-1)
			{
				// A -1 result is described by the Error_007 text followed by the socket's own last
				// error, if it has one.
				string RetErrStr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (RetErrStr.Length > 0)
					errstring = errstring + RetErrStr;
			}
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			
			return 0;
		}

        /// <summary>
        /// This API is used to get data of more than one line in the gathering memory.
        /// </summary>
        /// <param name="IndexPoint">Index of gathering data (Range: [0, gathering current number - 1</param>
        /// <param name="NumberOfLines">Number of lines to read in the gathering memory</param>
        /// <param name="DataBufferLine">One line of gathered data</param>
        /// <param name="errstring">Error string if any</param>
        public int GatheringDataMultipleLinesGet(Int32 IndexPoint, Int32 NumberOfLines, out string DataBufferLine, out string errstring)
		{	
			errstring = string.Empty;
			// Same reply handling as GatheringDataGet, with one extra numeric argument in the
			// command.
			DataBufferLine = string.Empty ;
			
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			
			string Function;
			string InputParRet;
			string Command;
			string ErrorStr;
			int ret;
			
			
			Function = "GatheringDataMultipleLinesGet";
			// Start index and line count are both formatted with the invariant number format;
			// IndexPoint 10 and NumberOfLines 5 give GatheringDataMultipleLinesGet(10,5,char*).
			InputParRet = IndexPoint.ToString( CultureInfo.InvariantCulture.NumberFormat ) + "," + 
				          NumberOfLines.ToString( CultureInfo.InvariantCulture.NumberFormat ) + "," +  "char*";
			Command = Function + "(" + InputParRet;
			Command += ")";
			
			ret = m_socket.DeviceQuery(Command, out ErrorStr);
			if (ret==0)
			{
				if (ErrorStr.Length > 0)
				{
					ErrorStr=ErrorStr.Trim();
					Int32 funcRet = 0;
					string[] strRet = ErrorStr.Split(',');
					int arrayLength = strRet.Length;
					// The check asks only for status plus one field, whatever NumberOfLines was
					// requested.
					if (arrayLength >=2)
					{
						if (Int32.TryParse(strRet[0], out funcRet ))
						{ 
							// Only the field right after the status reaches DataBufferLine;
							// anything the reply holds after the second comma is not returned to
							// the caller.
							if (funcRet !=0)
								errstring = funcRet.ToString();
							else
								DataBufferLine = strRet[1].Trim();
						}
						else
							errstring = Command + "() has failed: An Error has occurred during " + strRet[0] + " converstion to int type";
					}
					else
						errstring = ErrorStr;
				}
				else
					LogResponseError("Error_005", out errstring, Command, ErrorStr);
				
			}	
			else if (ret==-2)
				errstring = m_resManager.GetString("Error_001");
			else if (ret==-1)
			{
				// Connection failures are reported the same way as in the other methods, Error_007
				// text plus the socket's last error.
				string RetErrStr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (RetErrStr.Length > 0)
					errstring = errstring + RetErrStr;
			}
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			
			return 0;
		}

        /// <summary>
        /// This API is used to make an internal reset of gathering memory.
        /// </summary>
        /// <param name="errstring">Error string if any</param>
        public int GatheringReset(out string errstring)
		{	
			// Status-only command with no arguments; success means a reply of at least two fields
			// whose first is 0.
			errstring = string.Empty;
			
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			
			string Function;
			string InputParRet;
			string Command;
			string ErrorStr;
			int ret;
			
			
			// The command is exactly GatheringReset().
			Function = "GatheringReset";
			InputParRet = string.Empty ;
			Command = Function + "(" + InputParRet;
			Command += ")";
			
			ret = m_socket.DeviceQuery(Command, out ErrorStr);
			if (ret==0)
			{
				if (ErrorStr.Length > 0)
				{
					ErrorStr=ErrorStr.Trim();
					Int32 funcRet = 0;
					string[] strRet = ErrorStr.Split(',');
					int arrayLength = strRet.Length;
					// A short reply is passed back whole as errstring, so the caller sees exactly
					// what the device sent.
					if (arrayLength >=2)
					{
						if (Int32.TryParse(strRet[0], out funcRet ))
						{ 
							if (funcRet !=0)
								errstring = funcRet.ToString();
						}
						else
							errstring = Command + "() has failed: An Error has occurred during " + strRet[0] + " converstion to int type";
					}
					else
						errstring = ErrorStr;
				}
				else
					LogResponseError("Error_005", out errstring, Command, ErrorStr);
				
			}	
			else if (ret==-2)
				errstring = m_resManager.GetString("Error_001");
			else if (ret==-1)
			{
				string RetErrStr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (RetErrStr.Length > 0)
					errstring = errstring + RetErrStr;
			}
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			
			return 0;
		}

        /// <summary>
        /// This API takes a gathering with <Number> of points from data input defined in configuration.
        /// </summary>
        /// <param name="DataNumber">Number of samples to acquire</param>
        /// <param name="Divisor">Decimation factor for the data collection</param>
        /// <param name="errstring">Error string if any</param>
        public int GatheringRun(Int32 DataNumber, Int32 Divisor, out string errstring)
		{	
			// Sends the sample count and divisor and returns only the device status outcome.
			errstring = string.Empty;
			
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			
			string Function;
			string InputParRet;
			string Command;
			string ErrorStr;
			int ret;
			
			
			Function = "GatheringRun";
			// Both integers use the invariant number format so a negative value is always written
			// with a plain minus sign; DataNumber 1000 and Divisor 2 give GatheringRun(1000,2).
			InputParRet = DataNumber.ToString( CultureInfo.InvariantCulture.NumberFormat ) + "," + 
				          Divisor.ToString( CultureInfo.InvariantCulture.NumberFormat );
			Command = Function + "(" + InputParRet;
			Command += ")";
			
			ret = m_socket.DeviceQuery(Command, out ErrorStr);
			if (ret==0)
			{
				if (ErrorStr.Length > 0)
				{
					ErrorStr=ErrorStr.Trim();
					Int32 funcRet = 0;
					string[] strRet = ErrorStr.Split(',');
					int arrayLength = strRet.Length;
					if (arrayLength >=2)
					{
						if (Int32.TryParse(strRet[0], out funcRet ))
						{ 
							// A non-zero status is turned into its decimal text, so errstring
							// holds only the number and not a resource message.
							if (funcRet !=0)
								errstring = funcRet.ToString();
						}
						else
							errstring = Command + "() has failed: An Error has occurred during " + strRet[0] + " converstion to int type";
					}
					else
						errstring = ErrorStr;
				}
				else
					LogResponseError("Error_005", out errstring, Command, ErrorStr);
				
			}	
			else if (ret==-2)
				errstring = m_resManager.GetString("Error_001");
			else if (ret==-1)
			{
				// For return -1 the message is built from Error_007 and the socket's last error,
				// as in every method here.
				string RetErrStr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (RetErrStr.Length > 0)
					errstring = errstring + RetErrStr;
			}
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			
			return 0;
		}

        /// <summary>
        /// This API takes a gathering with <Number> of points after last taken gathering points.
        /// </summary>
        /// <param name="errstring">Error string if any</param>
        public int GatheringRunAppend(out string errstring)
		{	
			// Same status-only pattern as GatheringRun, but the command carries no arguments.
			errstring = string.Empty;
			
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			
			string Function;
			string InputParRet;
			string Command;
			string ErrorStr;
			int ret;
			
			
			// The command is exactly GatheringRunAppend(), with empty parentheses.
			Function = "GatheringRunAppend";
			InputParRet = string.Empty ;
			Command = Function + "(" + InputParRet;
			Command += ")";
			
			ret = m_socket.DeviceQuery(Command, out ErrorStr);
			if (ret==0)
			{
				if (ErrorStr.Length > 0)
				{
					ErrorStr=ErrorStr.Trim();
					Int32 funcRet = 0;
					string[] strRet = ErrorStr.Split(',');
					int arrayLength = strRet.Length;
					// At least two fields must arrive; the value of strRet[1] and any later field
					// is not read.
					if (arrayLength >=2)
					{
						if (Int32.TryParse(strRet[0], out funcRet ))
						{ 
							if (funcRet !=0)
								errstring = funcRet.ToString();
						}
						else
							errstring = Command + "() has failed: An Error has occurred during " + strRet[0] + " converstion to int type";
					}
					else
						errstring = ErrorStr;
				}
				else
					LogResponseError("Error_005", out errstring, Command, ErrorStr);
				
			}	
			else if (ret==-2)
				errstring = m_resManager.GetString("Error_001");
			else if (ret==-1)
			{
				string RetErrStr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (RetErrStr.Length > 0)
					errstring = errstring + RetErrStr;
			}
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			
			return 0;
		}

        /// <summary>
        /// This API is used to stop gathering.
        /// </summary>
        /// <param name="errstring">Error string if any</param>
        public int GatheringStop(out string errstring)
		{	
			// Status-only command with the same checks as the other argument-free calls in this
			// file.
			errstring = string.Empty;
			
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			
			string Function;
			string InputParRet;
			string Command;
			string ErrorStr;
			int ret;
			
			
			// The command is exactly GatheringStop().
			Function = "GatheringStop";
			InputParRet = string.Empty ;
			Command = Function + "(" + InputParRet;
			Command += ")";
			
			ret = m_socket.DeviceQuery(Command, out ErrorStr);
			if (ret==0)
			{
				if (ErrorStr.Length > 0)
				{
					ErrorStr=ErrorStr.Trim();
					Int32 funcRet = 0;
					string[] strRet = ErrorStr.Split(',');
					int arrayLength = strRet.Length;
					// Replies with a single field are treated as errors and returned as errstring
					// unchanged.
					if (arrayLength >=2)
					{
						if (Int32.TryParse(strRet[0], out funcRet ))
						{ 
							if (funcRet !=0)
								errstring = funcRet.ToString();
						}
						else
							errstring = Command + "() has failed: An Error has occurred during " + strRet[0] + " converstion to int type";
					}
					else
						errstring = ErrorStr;
				}
				else
					LogResponseError("Error_005", out errstring, Command, ErrorStr);
				
			}	
			else if (ret==-2)
				errstring = m_resManager.GetString("Error_001");
			else if (ret==-1)
			{
				// The Error_007 resource text starts the message, and any text from GetLastError
				// follows it directly.
				string RetErrStr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (RetErrStr.Length > 0)
					errstring = errstring + RetErrStr;
			}
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			
			return 0;
		}

// External Signal Gathering

        /// <summary>
        /// This API is used to set the configuration to gather in the next gathering acquire for external signals.
        /// </summary>
        /// <param name="Type">Describe the gathering card memory configuration type</param>
        /// <param name="errstring">Error string if any</param>
        public int GatheringExternalConfigurationSet(string[] Type, out string errstring)
		{	
			errstring = string.Empty;
			// Type must not be null, since its Length is read before the socket check; the command
			// is built exactly as in GatheringConfigurationSet.
			int arrayLength = Type.Length; 
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			
			string Function;
			string InputParRet;
			string Command;
			string ErrorStr;
			int ret;
			
			
			// Only the function name differs from GatheringConfigurationSet; the argument list
			// again comes entirely from the caller's array.
			Function = "GatheringExternalConfigurationSet";
			InputParRet = string.Empty;
			Command = Function + "(" + InputParRet;
			string tmpStr = string.Empty;
			// Elements are trimmed and joined with bare commas, the first without one. Example: {
			// "A", " B" } gives GatheringExternalConfigurationSet(A,B), and a null element raises
			// an exception from Trim.
			for (int i = 0; i < arrayLength; i++)
			{
				tmpStr = Type[i].Trim();
				if( i == 0 && string.IsNullOrEmpty(InputParRet))
					Command = Command + tmpStr;
				else
					Command = Command + "," + tmpStr;
			}
			Command += ")";
			
			ErrorStr = string.Empty;
			ret = m_socket.DeviceQuery(Command, out ErrorStr);
			if (ret==0)
			{
				if (ErrorStr.Length > 0)
				{
					ErrorStr=ErrorStr.Trim();
					Int32 funcRet = 0;
					string[] strRet = ErrorStr.Split(',');
					// arrayLength1 counts reply fields, while arrayLength still holds the number
					// of configuration entries that were sent.
					int arrayLength1 = strRet.Length;
					if (arrayLength1 >=2)
					{
						if (Int32.TryParse(strRet[0], out funcRet ))
						{ 
							if (funcRet !=0)
								errstring = funcRet.ToString();
						}
						else
							errstring = Command + "() has failed: An Error has occurred during " + strRet[0] + " converstion to int type";
					}
					else
						errstring = ErrorStr;
				}
				else
					LogResponseError("Error_005", out errstring, Command, ErrorStr);
				
			}	
			else if (ret==-2)
				errstring = m_resManager.GetString("Error_001");
			else if (ret==-1)
			{
				string RetErrStr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (RetErrStr.Length > 0)
					errstring = errstring + RetErrStr;
			}
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			
			return 0;
		}

        /// <summary>
        ///  This API is used to get the configuration type of the next gathering data record.
        /// </summary>
        /// <param name="Type">Gathering card memory configuration type</param>
        /// <param name="errstring">Error string if any</param>
        public int GatheringExternalConfigurationGet(out string Type, out string errstring)
		{	
			errstring = string.Empty;
			// Type stays empty on every failure path and when the reply has nothing between the
			// status and the last field.
			Type = string.Empty ;
			
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			
			string Function;
			string InputParRet;
			string Command;
			string ErrorStr;
			int ret;
			
			
			Function = "GatheringExternalConfigurationGet";
			// The command is GatheringExternalConfigurationGet(char*).
			InputParRet = "char*";
			Command = Function + "(" + InputParRet;
			Command += ")";
			
			ret = m_socket.DeviceQuery(Command, out ErrorStr);
			if (ret==0)
			{
				if (ErrorStr.Length > 0)
				{
					ErrorStr=ErrorStr.Trim();
					Int32 funcRet = 0;
					string[] strRet = ErrorStr.Split(',');
					int arrayLength = strRet.Length;
					if (arrayLength >=2)
					{
						if (Int32.TryParse(strRet[0], out funcRet ))
						{ 
							if (funcRet !=0)
								errstring = funcRet.ToString();
							else
							{
								// Same joining rule as GatheringConfigurationGet: fields 1 through
								// the next-to-last are joined with ", " and the last field is left
								// out. Example: reply "0,P,Q" gives arrayLength 3, one loop pass
								// with i = 1, and Type "P".
								for (int i = 1; i < arrayLength - 1; i++)
								{
									if(string.IsNullOrEmpty(Type))
										Type = strRet[i].Trim();
									else
										Type = Type + ", " + strRet[i].Trim();
								}
							}
						}
						else
							errstring = Command + "() has failed: An Error has occurred during " + strRet[0] + " converstion to int type";
					}
					else
						errstring = ErrorStr;
				}
				else
					LogResponseError("Error_005", out errstring, Command, ErrorStr);
				
			}	
			else if (ret==-2)
				errstring = m_resManager.GetString("Error_001");
			else if (ret==-1)
			{
				string RetErrStr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (RetErrStr.Length > 0)
					errstring = errstring + RetErrStr;
			}
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			
			return 0;
		}

        /// <summary>
        ///  This API is used to get the current number of data in the gathering memory. (It can be greater than the number of lines in ASCII file ).
        /// </summary>
        /// <param name="CurrentNumber">Current number of gathering with acquisition from the start</param>
        /// <param name="MaximumSamplesNumber">Maximum number of samples without decimation</param>
        /// <param name="errstring">Error string if any</param>
        public int GatheringExternalCurrentNumberGet(out Int32 CurrentNumber, out Int32 MaximumSamplesNumber, out string errstring)
		{	
			errstring = string.Empty;
			// Both counts start at Int32.MinValue, which stays in place for any count that is not
			// parsed from the reply.
			CurrentNumber = Int32.MinValue;
			MaximumSamplesNumber = Int32.MinValue;
			
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			
			string Function;
			string InputParRet;
			string Command;
			string ErrorStr;
			int ret;
			
			
			Function = "GatheringExternalCurrentNumberGet";
			// Both outputs are sent as the literal type names int*,int*.
			InputParRet = "int*,int*";
			Command = Function + "(" + InputParRet;
			Command += ")";
			
			ret = m_socket.DeviceQuery(Command, out ErrorStr);
			if (ret==0)
			{
				if (ErrorStr.Length > 0)
				{
					ErrorStr=ErrorStr.Trim();
					Int32 funcRet = 0;
					string[] strRet = ErrorStr.Split(',');
					int arrayLength = strRet.Length;
					// Status, current number and maximum count must all be present before anything
					// is parsed.
					if (arrayLength >=3)
					{
						if (Int32.TryParse(strRet[0], out funcRet ))
						{ 
							if (funcRet !=0)
								errstring = funcRet.ToString();
							else
							{
								Int32 temp;
								// The two counts are parsed separately with NumberStyles.Any and
								// the invariant culture; a good first value is kept even if the
								// second fails, and when both fail only the message about
								// strRet[2] remains in errstring.
								if ( Int32.TryParse(strRet[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out temp))
									CurrentNumber = temp;
								else
									errstring = Command + "() has failed: An Error has occurred during " + strRet[1].Trim() + " converstion to Int32 type";
								if ( Int32.TryParse(strRet[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out temp))
									MaximumSamplesNumber = temp;
								else
									errstring = Command + "() has failed: An Error has occurred during " + strRet[2].Trim() + " converstion to Int32 type";
						
							}
						}
						else
							errstring = Command + "() has failed: An Error has occurred during " + strRet[0] + " converstion to int type";
					}
					else
						errstring = ErrorStr;
				}
				else
					LogResponseError("Error_005", out errstring, Command, ErrorStr);
				
			}	
			else if (ret==-2)
				errstring = m_resManager.GetString("Error_001");
			else if (ret==-1)
			{
				string RetErrStr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (RetErrStr.Length > 0)
					errstring = errstring + RetErrStr;
			}
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			
			return 0;
		}

        /// <summary>
        /// This API is used to get data of one line in the gathering memory for external signals.
        /// </summary>
        /// <param name="IndexPoint">Index of gathering data (Range: [0, gathering current number - 1</param>
        /// <param name="DataBufferLine">One line of gathered data</param>
        /// <param name="errstring">Error string if any</param>
        public int GatheringExternalDataGet(Int32 IndexPoint, out string DataBufferLine, out string errstring)
		{	
			errstring = string.Empty;
			// DataBufferLine is filled only when the status field parses as 0.
			DataBufferLine = string.Empty ;
			
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			
			string Function;
			string InputParRet;
			string Command;
			string ErrorStr;
			int ret;
			
			
			Function = "GatheringExternalDataGet";
			// Index 3, for example, gives the command GatheringExternalDataGet(3,char*).
			InputParRet = IndexPoint.ToString( CultureInfo.InvariantCulture.NumberFormat ) + "," +  "char*";
			Command = Function + "(" + InputParRet;
			Command += ")";
			
			ret = m_socket.DeviceQuery(Command, out ErrorStr);
			if (ret==0)
			{
				if (ErrorStr.Length > 0)
				{
					ErrorStr=ErrorStr.Trim();
					Int32 funcRet = 0;
					string[] strRet = ErrorStr.Split(',');
					int arrayLength = strRet.Length;
					if (arrayLength >=2)
					{
						if (Int32.TryParse(strRet[0], out funcRet ))
						{ 
							// Only strRet[1] is returned, trimmed; text after the second comma of
							// the reply is not returned.
							if (funcRet !=0)
								errstring = funcRet.ToString();
							else
								DataBufferLine = strRet[1].Trim();
						}
						else
							errstring = Command + "() has failed: An Error has occurred during " + strRet[0] + " converstion to int type";
					}
					else
						errstring = ErrorStr;
				}
				else
					LogResponseError("Error_005", out errstring, Command, ErrorStr);
				
			}	
			else if (ret==-2)
				errstring = m_resManager.GetString("Error_001");
			else if (ret==-1)
			{
				string RetErrStr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (RetErrStr.Length > 0)
					errstring = errstring + RetErrStr;
			}
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			
			return 0;
		}

        /// <summary>
		/// This API is used to stop gathering for external signals and to save gathered data in an ASCII file. ASCII file can be found in ("XPS\Log\gathering_date_time.dat"). When gathering is stopped and a new file is saved, the index of gathering returns to zero. All inputs set up in the first command line are saved in the ASCII file.
		/// </summary>
		/// <param name="errstring">Error string if any</param>
		 public int GatheringExternalStopAndSave(out string errstring)
		{	
			// Status-only command with no arguments, checked like GatheringStopAndSave.
			errstring = string.Empty;
			
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			
			string Function;
			string InputParRet;
			string Command;
			string ErrorStr;
			int ret;
			
			
			// The command is exactly GatheringExternalStopAndSave().
			Function = "GatheringExternalStopAndSave";
			InputParRet = string.Empty ;
			Command = Function + "(" + InputParRet;
			Command += ")";
			
			ret = m_socket.DeviceQuery(Command, out ErrorStr);
			if (ret==0)
			{
				if (ErrorStr.Length > 0)
				{
					ErrorStr=ErrorStr.Trim();
					Int32 funcRet = 0;
					string[] strRet = ErrorStr.Split(',');
					int arrayLength = strRet.Length;
					if (arrayLength >=2)
					{
						if (Int32.TryParse(strRet[0], out funcRet ))
						{ 
							if (funcRet !=0)
								errstring = funcRet.ToString();
						}
						else
							errstring = Command + "() has failed: An Error has occurred during " + strRet[0] + " converstion to int type";
					}
					else
						errstring = ErrorStr;
				}
				else
					LogResponseError("Error_005", out errstring, Command, ErrorStr);
				
			}	
			else if (ret==-2)
				errstring = m_resManager.GetString("Error_001");
			else if (ret==-1)
			{
				// Connection failures are reported as the Error_007 text followed by the socket's
				// last error text.
				string RetErrStr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (RetErrStr.Length > 0)
					errstring = errstring + RetErrStr;
			}
			// As everywhere in this file, the return value is derived only from whether errstring
			// ended up non-empty.
			if (!string.IsNullOrEmpty(errstring))
				return -1;
			
			return 0;
		}
	}
}
