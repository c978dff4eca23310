using System;
using System.Globalization;
using System.Resources;
using Pelrevan.Communication.TCPIP;

namespace CommandInterfaceXPS
{
/*************************************************************************//**
 * \class XPS
 * \brief This class instantiate the XPS interface
 *****************************************************************************/
	public partial class XPS
	{
        /*************************************************************************//**
         * \fn public int ExternalInterlockGroupErrorGet(string GroupName, out int GroupInterlockErrorCode, out string errstring)
         * \brief Get external interlock error.
         * 
         * \param GroupName Group name
         * \param GroupInterlockErrorCode Group interlock error ; Interlock errors must be reset with GroupKillWithRegistration function call
         * \param errstring Error string returned from controller.
         * \return 0 if function succeeds else returns an error code.
         *****************************************************************************/
		public int ExternalInterlockGroupErrorGet(string GroupName, out int GroupInterlockErrorCode, out string errstring)
		{
			// errstring starts empty because the final IsNullOrEmpty test treats any text as
			// failure. The out value starts at int.MinValue, so a failed call never leaves a code
			// that looks real.
			errstring = string.Empty;
			// Initialize arguments
			GroupInterlockErrorCode = int.MinValue;
			// This check runs before GroupName is touched, so with no socket a null name does not
			// throw. Past this point a null name throws NullReferenceException from Trim.
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string name = "ExternalInterlockGroupErrorGet";
			// Parameter string
			string paramsSent = GroupName.Trim() + "," + "int*";
			// The command reads like ExternalInterlockGroupErrorGet(G1,int*). The literal type
			// name holds the place of the value the reply returns in its second field. Names are
			// trimmed but not checked, so a comma or parenthesis inside one changes the argument
			// list.
			string cmd = name + "(" + paramsSent;
			cmd += ")";
			string buffer = string.Empty;
			// Send the command
			int error = m_socket.DeviceQuery(cmd, out buffer);
			if (error == 0)
			{
				// Check if received value is valid
				if (buffer.Length > 0)
				{
					// Trimming removes line endings or spaces around the reply. This keeps them
					// out of the last field and out of the failure text copied below.
					buffer = buffer.Trim();
					int returnCode = 0;
					string[] respArray = buffer.Split(new Char[] {','});
					// A reply must carry at least two comma-separated fields. With fewer, the
					// whole trimmed reply becomes errstring, so even a bare "0" counts as failure.
					// Fields after the second are ignored.
					if(respArray.Length >= 2)
					{
						if(int.TryParse(respArray[0], out returnCode))
						{
							// When the controller reports a non-zero code, the value field is not
							// parsed, so GroupInterlockErrorCode keeps int.MinValue.
							if (returnCode != 0)
							{
								errstring = returnCode.ToString();
							}
							else
							{
								Int32 keyInt32;
								// NumberStyles.Any with invariant info allows surrounding spaces,
								// a sign, an exponent and a fraction that is zero. So "12.00"
								// gives 12 and "1e3" gives 1000, while "12.5" fails and lands in
								// errstring.
								if(Int32.TryParse(respArray[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out keyInt32))
								{
									GroupInterlockErrorCode = keyInt32;
								}
								else
								{
									// An Error has occurred during Int32 conversion
									errstring = cmd + "() has failed: An Error has occurred during " + respArray[1].Trim() + " converstion to Int32 type";
								}
							}
						}
						else
						{
							// An Error has occurred during int conversion
							errstring = cmd + "() has failed: An Error has occurred during " + respArray[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = buffer;
					}
				}
				else
				{
					// An empty reply is turned into a failure text by LogResponseError, which must
					// assign errstring through its out parameter.
					LogResponseError("Error_005", out errstring, cmd, buffer);
				}
			}
			else if(error == -2)
			{
				// A DeviceQuery result of -2 gives the same message as having no socket at all.
				errstring = m_resManager.GetString("Error_001");
			}
			else if(error == -1)
			{
				// For a result of -1, the socket's own last error text is appended to the
				// Error_007 message, but only when there is any.
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if(socketError.Length > 0)
				{
					errstring += socketError;					
				}
			}

			// The outcome rests only on whether errstring is empty. Every failure branch above
			// must leave text in it. A non-zero controller code reaches the caller only as that
			// text, with -1 returned: a reply "-17,0" gives errstring "-17" and return -1.
			if(!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}

			return 0;
		}

        /*************************************************************************//**
         * \fn public int ExternalInterlockLiftPinErrorGet(string GroupName, out int LiftPinInterlockErrorCode, out string errstring)
         * \brief Get external lift pin interlock error.
         * 
         * \param GroupName Group name
         * \param LiftPinInterlockErrorCode Lift pin interlock error ; Interlock errors must be reset with GroupKillWithRegistration function call
         * \param errstring Error string returned from controller.
         * \return 0 if function succeeds else returns an error code.
         *****************************************************************************/
		public int ExternalInterlockLiftPinErrorGet(string GroupName, out int LiftPinInterlockErrorCode, out string errstring)
		{
			errstring = string.Empty;
			// Initialize arguments
			LiftPinInterlockErrorCode = int.MinValue;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string name = "ExternalInterlockLiftPinErrorGet";
			// Parameter string
			string paramsSent = GroupName.Trim() + "," + "int*";
			string cmd = name + "(" + paramsSent;
			cmd += ")";
			string buffer = string.Empty;
			// Send the command
			int error = m_socket.DeviceQuery(cmd, out buffer);
			if (error == 0)
			{
				// Check if received value is valid
				if (buffer.Length > 0)
				{
					buffer = buffer.Trim();
					int returnCode = 0;
					string[] respArray = buffer.Split(new Char[] {','});
					if(respArray.Length >= 2)
					{
						if(int.TryParse(respArray[0], out returnCode))
						{
							if (returnCode != 0)
							{
								errstring = returnCode.ToString();
							}
							else
							{
								Int32 keyInt32;
								if(Int32.TryParse(respArray[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out keyInt32))
								{
									LiftPinInterlockErrorCode = keyInt32;
								}
								else
								{
									// An Error has occurred during Int32 conversion
									errstring = cmd + "() has failed: An Error has occurred during " + respArray[1].Trim() + " converstion to Int32 type";
								}
							}
						}
						else
						{
							// An Error has occurred during int conversion
							errstring = cmd + "() has failed: An Error has occurred during " + respArray[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = buffer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, cmd, buffer);
				}
			}
			else if(error == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if(error == -1)
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if(socketError.Length > 0)
				{
					errstring += socketError;					
				}
			}

			if(!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}

			return 0;
		}

        /*************************************************************************//**
         * \fn public int KillAll(out string errstring)
         * \brief Emergency brake for all groups
         * 
         * \param errstring Error string returned from controller.
         * \return 0 if function succeeds else returns an error code.
         *****************************************************************************/
		public int KillAll(out string errstring)
		{
			// This follows the same reply handling as the getters but reads no value field. With
			// no arguments the command is sent as "KillAll()", and the reply still needs two
			// fields to count as success.
			errstring = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string name = "KillAll";
			// Parameter string
			string paramsSent = string.Empty;
			string cmd = name + "(" + paramsSent;
			cmd += ")";
			string buffer = string.Empty;
			// Send the command
			int error = m_socket.DeviceQuery(cmd, out buffer);
			if (error == 0)
			{
				// Check if received value is valid
				if (buffer.Length > 0)
				{
					buffer = buffer.Trim();
					int returnCode = 0;
					string[] respArray = buffer.Split(new Char[] {','});
					if(respArray.Length >= 2)
					{
						if(int.TryParse(respArray[0], out returnCode))
						{
							if (returnCode != 0)
							{
								errstring = returnCode.ToString();
							}
						}
						else
						{
							// An Error has occurred during int conversion
							errstring = cmd + "() has failed: An Error has occurred during " + respArray[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = buffer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, cmd, buffer);
				}
			}
			else if(error == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if(error == -1)
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if(socketError.Length > 0)
				{
					errstring += socketError;					
				}
			}

			if(!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}

			return 0;
		}

        /*************************************************************************//**
         * \fn public int GroupInitializeFromRegistration(string GroupName, out string errstring)
         * \brief Initialize group with saved positions.
         * 
         * \param GroupName Group name
         * \param errstring Error string returned from controller.
         * \return 0 if function succeeds else returns an error code.
         *****************************************************************************/
		public int GroupInitializeFromRegistration(string GroupName, out string errstring)
		{
			// The command carries only the trimmed group name. The reply is checked for its code
			// alone, and no value is read back.
			errstring = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string name = "GroupInitializeFromRegistration";
			// Parameter string
			string paramsSent = GroupName.Trim();
			string cmd = name + "(" + paramsSent;
			cmd += ")";
			string buffer = string.Empty;
			// Send the command
			int error = m_socket.DeviceQuery(cmd, out buffer);
			if (error == 0)
			{
				// Check if received value is valid
				if (buffer.Length > 0)
				{
					buffer = buffer.Trim();
					int returnCode = 0;
					string[] respArray = buffer.Split(new Char[] {','});
					if(respArray.Length >= 2)
					{
						if(int.TryParse(respArray[0], out returnCode))
						{
							if (returnCode != 0)
							{
								errstring = returnCode.ToString();
							}
						}
						else
						{
							// An Error has occurred during int conversion
							errstring = cmd + "() has failed: An Error has occurred during " + respArray[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = buffer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, cmd, buffer);
				}
			}
			else if(error == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if(error == -1)
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if(socketError.Length > 0)
				{
					errstring += socketError;					
				}
			}

			if(!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}

			return 0;
		}

        /*************************************************************************//**
         * \fn public int GroupReadyAtPosition(string GroupName, double[] Position, int nbItems, out string errstring)
         * \brief Return when groups arrive at specified positions
         * 
         * \param GroupName Group name
         * \param Position Target positions
         * \param nbItems Number of positions to send
         * \param errstring Error string returned from controller.
         * \return 0 if function succeeds else returns an error code.
         *****************************************************************************/
		public int GroupReadyAtPosition(string GroupName, double[] Position, int nbItems, out string errstring)
		{
			// Positions are appended one by one after the group name rather than built into
			// paramsSent. The empty-name test below therefore depends on paramsSent staying as the
			// bare name.
			errstring = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string name = "GroupReadyAtPosition";
			// Parameter string
			string paramsSent = GroupName.Trim();
			// Command string
			string cmd = name + "(" + paramsSent;
			string paramItemValue = string.Empty;
			// nbItems, not Position.Length, sets how many values are sent. An nbItems larger than
			// the array throws IndexOutOfRangeException before anything is sent. A null Position
			// with nbItems above 0 throws NullReferenceException. An nbItems of 0 or less sends
			// the group name alone.
			for(int i = 0; i < nbItems; i++)
			{ 
				// Invariant culture keeps '.' as the decimal separator. A culture writing "1,5"
				// would split one position into two arguments on the controller side.
				// m_strPrecision sets how many digits are sent.
				paramItemValue = Position[i].ToString(m_strPrecision, CultureInfo.InvariantCulture);
				// If the trimmed group name is empty, the first value follows "(" directly so no
				// empty leading argument is sent. Otherwise every value, the first included, is
				// preceded by a comma. For G1 and two positions a, b the command is
				// GroupReadyAtPosition(G1,a,b).
				if(i == 0 && string.IsNullOrEmpty(paramsSent))
				{
					cmd += paramItemValue;
				}
				else
				{
					cmd = cmd + "," + paramItemValue;
				}
			}
			cmd += ")";
			string buffer = string.Empty;
			// Send the command
			int error = m_socket.DeviceQuery(cmd, out buffer);
			if (error == 0)
			{
				// Check if received value is valid
				if (buffer.Length > 0)
				{
					buffer = buffer.Trim();
					int returnCode = 0;
					string[] respArray = buffer.Split(new Char[] {','});
					if(respArray.Length >= 2)
					{
						if(int.TryParse(respArray[0], out returnCode))
						{
							if (returnCode != 0)
							{
								errstring = returnCode.ToString();
							}
						}
						else
						{
							// An Error has occurred during int conversion
							errstring = cmd + "() has failed: An Error has occurred during " + respArray[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = buffer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, cmd, buffer);
				}
			}
			else if(error == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if(error == -1)
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if(socketError.Length > 0)
				{
					errstring += socketError;					
				}
			}

			if(!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}

			return 0;
		}

        /*************************************************************************//**
         * \fn public int GroupKillWithRegistration(string GroupName, out string errstring)
         * \brief Emergency brake for group
         * 
         * \param GroupName Group name
         * \param errstring Error string returned from controller.
         * \return 0 if function succeeds else returns an error code.
         *****************************************************************************/
		public int GroupKillWithRegistration(string GroupName, out string errstring)
		{
			// The interlock getters' own docs name this call as the way to reset their interlock
			// errors. No state is kept on this side.
			errstring = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string name = "GroupKillWithRegistration";
			// Parameter string
			string paramsSent = GroupName.Trim();
			string cmd = name + "(" + paramsSent;
			cmd += ")";
			string buffer = string.Empty;
			// Send the command
			int error = m_socket.DeviceQuery(cmd, out buffer);
			if (error == 0)
			{
				// Check if received value is valid
				if (buffer.Length > 0)
				{
					buffer = buffer.Trim();
					int returnCode = 0;
					string[] respArray = buffer.Split(new Char[] {','});
					if(respArray.Length >= 2)
					{
						if(int.TryParse(respArray[0], out returnCode))
						{
							if (returnCode != 0)
							{
								errstring = returnCode.ToString();
							}
						}
						else
						{
							// An Error has occurred during int conversion
							errstring = cmd + "() has failed: An Error has occurred during " + respArray[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = buffer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, cmd, buffer);
				}
			}
			else if(error == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if(error == -1)
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if(socketError.Length > 0)
				{
					errstring += socketError;					
				}
			}

			if(!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}

			return 0;
		}

        /*************************************************************************//**
         * \fn public int PositionerDriverStatusGet(string PositionerName, out uint DriverStatus, out string errstring)
         * \brief Return the positioner driver status (unsigned 32 bits).
         * 
         * \param PositionerName Positioner name
         * \param DriverStatus UInt32 driver status value (bit mask)
         * \param errstring Error string returned from controller.
         * \return 0 if function succeeds else returns an error code.
         *****************************************************************************/
		public int PositionerDriverStatusGet(string PositionerName, out uint DriverStatus, out string errstring)
		{
			// The default of 0 cannot be told apart from a real mask with no bits set. Only the
			// return value shows whether DriverStatus was read.
			errstring = string.Empty;
			// Initialize arguments
			DriverStatus = 0;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string name = "PositionerDriverStatusGet";
			// Parameter string
			string paramsSent = PositionerName.Trim() + "," + "unsigned long*";
			// "unsigned long*" marks the output slot, and the reply's second field is parsed as
			// UInt32 below.
			string cmd = name + "(" + paramsSent;
			cmd += ")";
			string buffer = string.Empty;
			// Send the command
			int error = m_socket.DeviceQuery(cmd, out buffer);
			if (error == 0)
			{
				// Check if received value is valid
				if (buffer.Length > 0)
				{
					buffer = buffer.Trim();
					int returnCode = 0;
					string[] respArray = buffer.Split(new Char[] {','});
					if(respArray.Length >= 2)
					{
						if(int.TryParse(respArray[0], out returnCode))
						{
							if (returnCode != 0)
							{
								errstring = returnCode.ToString();
							}
							else
							{
								UInt32 keyUInt32;
								// UInt32 accepts 0 to 4294967295. A negative reply or one above
								// that range fails and is reported in errstring, and DriverStatus
								// stays 0.
								if(UInt32.TryParse(respArray[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out keyUInt32))
								{
									DriverStatus = keyUInt32;
								}
								else
								{
									// An Error has occurred during UInt32 conversion
									errstring = cmd + "() has failed: An Error has occurred during " + respArray[1].Trim() + " converstion to UInt32 type";
								}
							}
						}
						else
						{
							// An Error has occurred during int conversion
							errstring = cmd + "() has failed: An Error has occurred during " + respArray[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = buffer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, cmd, buffer);
				}
			}
			else if(error == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if(error == -1)
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if(socketError.Length > 0)
				{
					errstring += socketError;					
				}
			}

			if(!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}

			return 0;
		}

        /*************************************************************************//**
         * \fn public int PositionerDriverStatusStringGet(uint PositionerDriverStatus, out string PositionerDriverStatusString, out string errstring)
         * \brief Return the positioner driver status string corresponding to the positioner error code
         * 
         * \param PositionerDriverStatus Positioner driver status
         * \param PositionerDriverStatusString Success : positioner driver status string - Fail : empty string
         * \param errstring Error string returned from controller.
         * \return 0 if function succeeds else returns an error code.
         *****************************************************************************/
		public int PositionerDriverStatusStringGet(uint PositionerDriverStatus, out string PositionerDriverStatusString, out string errstring)
		{
			// PositionerDriverStatusString stays empty on every failure path. Only a zero
			// controller code fills it.
			errstring = string.Empty;
			// Initialize arguments
			PositionerDriverStatusString = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string name = "PositionerDriverStatusStringGet";
			// Parameter string
			string paramsSent = PositionerDriverStatus.ToString(CultureInfo.InvariantCulture) + "," + "char*";
			// The status is written as plain invariant decimal. For example, 5 gives
			// PositionerDriverStatusStringGet(5,char*).
			string cmd = name + "(" + paramsSent;
			cmd += ")";
			string buffer = string.Empty;
			// Send the command
			int error = m_socket.DeviceQuery(cmd, out buffer);
			if (error == 0)
			{
				// Check if received value is valid
				if (buffer.Length > 0)
				{
					buffer = buffer.Trim();
					int returnCode = 0;
					string[] respArray = buffer.Split(new Char[] {','});
					if(respArray.Length >= 2)
					{
						if(int.TryParse(respArray[0], out returnCode))
						{
							if (returnCode != 0)
							{
								errstring = returnCode.ToString();
							}
							else
							{
								// Only the field between the first and second comma is kept. A
								// status text that itself contains a comma is cut at that comma.
								PositionerDriverStatusString = respArray[1].Trim();
							}
						}
						else
						{
							// An Error has occurred during int conversion
							errstring = cmd + "() has failed: An Error has occurred during " + respArray[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = buffer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, cmd, buffer);
				}
			}
			else if(error == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if(error == -1)
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if(socketError.Length > 0)
				{
					errstring += socketError;					
				}
			}

			if(!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}

			return 0;
		}

        /*************************************************************************//**
         * \fn public int PositionerErrorGet(string PositionerName, out int ErrorCode, out string errstring)
         * \brief Return and clear the positioner error code
         * 
         * \param PositionerName Positioner name
         * \param ErrorCode Positioner error code; Rises : Function PositionerErrorReset is called ; See core documentation for more informations on error codes
         * \param errstring Error string returned from controller.
         * \return 0 if function succeeds else returns an error code.
         *****************************************************************************/
		public int PositionerErrorGet(string PositionerName, out int ErrorCode, out string errstring)
		{
			// This differs from PositionerErrorRead only in the command name sent. Any clearing of
			// the code is done by the controller, not here.
			errstring = string.Empty;
			// Initialize arguments
			ErrorCode = int.MinValue;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string name = "PositionerErrorGet";
			// Parameter string
			string paramsSent = PositionerName.Trim() + "," + "int*";
			string cmd = name + "(" + paramsSent;
			cmd += ")";
			string buffer = string.Empty;
			// Send the command
			int error = m_socket.DeviceQuery(cmd, out buffer);
			if (error == 0)
			{
				// Check if received value is valid
				if (buffer.Length > 0)
				{
					buffer = buffer.Trim();
					int returnCode = 0;
					string[] respArray = buffer.Split(new Char[] {','});
					if(respArray.Length >= 2)
					{
						if(int.TryParse(respArray[0], out returnCode))
						{
							if (returnCode != 0)
							{
								errstring = returnCode.ToString();
							}
							else
							{
								Int32 keyInt32;
								if(Int32.TryParse(respArray[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out keyInt32))
								{
									ErrorCode = keyInt32;
								}
								else
								{
									// An Error has occurred during Int32 conversion
									errstring = cmd + "() has failed: An Error has occurred during " + respArray[1].Trim() + " converstion to Int32 type";
								}
							}
						}
						else
						{
							// An Error has occurred during int conversion
							errstring = cmd + "() has failed: An Error has occurred during " + respArray[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = buffer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, cmd, buffer);
				}
			}
			else if(error == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if(error == -1)
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if(socketError.Length > 0)
				{
					errstring += socketError;					
				}
			}

			if(!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}

			return 0;
		}

        /*************************************************************************//**
         * \fn public int PositionerErrorRead(string PositionerName, out int ErrorCode, out string errstring)
         * \brief Return the positioner error code without reset it
         * 
         * \param PositionerName Positioner name
         * \param ErrorCode Positioner error code; Rises : Function PositionerErrorReset is called ; See core documentation for more informations on error codes
         * \param errstring Error string returned from controller.
         * \return 0 if function succeeds else returns an error code.
         *****************************************************************************/
		public int PositionerErrorRead(string PositionerName, out int ErrorCode, out string errstring)
		{
			// This sends the same reply layout as PositionerErrorGet. ErrorCode keeps int.MinValue
			// unless the controller code is 0 and the value parses.
			errstring = string.Empty;
			// Initialize arguments
			ErrorCode = int.MinValue;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string name = "PositionerErrorRead";
			// Parameter string
			string paramsSent = PositionerName.Trim() + "," + "int*";
			string cmd = name + "(" + paramsSent;
			cmd += ")";
			string buffer = string.Empty;
			// Send the command
			int error = m_socket.DeviceQuery(cmd, out buffer);
			if (error == 0)
			{
				// Check if received value is valid
				if (buffer.Length > 0)
				{
					buffer = buffer.Trim();
					int returnCode = 0;
					string[] respArray = buffer.Split(new Char[] {','});
					if(respArray.Length >= 2)
					{
						if(int.TryParse(respArray[0], out returnCode))
						{
							if (returnCode != 0)
							{
								errstring = returnCode.ToString();
							}
							else
							{
								Int32 keyInt32;
								if(Int32.TryParse(respArray[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out keyInt32))
								{
									ErrorCode = keyInt32;
								}
								else
								{
									// An Error has occurred during Int32 conversion
									errstring = cmd + "() has failed: An Error has occurred during " + respArray[1].Trim() + " converstion to Int32 type";
								}
							}
						}
						else
						{
							// An Error has occurred during int conversion
							errstring = cmd + "() has failed: An Error has occurred during " + respArray[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = buffer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, cmd, buffer);
				}
			}
			else if(error == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if(error == -1)
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if(socketError.Length > 0)
				{
					errstring += socketError;					
				}
			}

			if(!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}

			return 0;
		}

        /*************************************************************************//**
         * \fn public int PositionerErrorStringGet(int PositionerErrorCode, out string PositionerErrorString, out string errstring)
         * \brief Return the positioner error string corresponding to the positioner error code
         * 
         * \param PositionerErrorCode Positioner error code
         * \param PositionerErrorString Success : error string - Fail : empty string
         * \param errstring Error string returned from controller.
         * \return 0 if function succeeds else returns an error code.
         *****************************************************************************/
		public int PositionerErrorStringGet(int PositionerErrorCode, out string PositionerErrorString, out string errstring)
		{
			errstring = string.Empty;
			// Initialize arguments
			PositionerErrorString = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string name = "PositionerErrorStringGet";
			// Parameter string
			string paramsSent = PositionerErrorCode.ToString(CultureInfo.InvariantCulture) + "," + "char*";
			// Negative codes are sent with a leading '-'. For example, -17 gives
			// PositionerErrorStringGet(-17,char*).
			string cmd = name + "(" + paramsSent;
			cmd += ")";
			string buffer = string.Empty;
			// Send the command
			int error = m_socket.DeviceQuery(cmd, out buffer);
			if (error == 0)
			{
				// Check if received value is valid
				if (buffer.Length > 0)
				{
					buffer = buffer.Trim();
					int returnCode = 0;
					string[] respArray = buffer.Split(new Char[] {','});
					if(respArray.Length >= 2)
					{
						if(int.TryParse(respArray[0], out returnCode))
						{
							if (returnCode != 0)
							{
								errstring = returnCode.ToString();
							}
							else
							{
								// Only the field after the first comma is returned. An error text
								// containing a comma is cut at it.
								PositionerErrorString = respArray[1].Trim();
							}
						}
						else
						{
							// An Error has occurred during int conversion
							errstring = cmd + "() has failed: An Error has occurred during " + respArray[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = buffer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, cmd, buffer);
				}
			}
			else if(error == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if(error == -1)
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if(socketError.Length > 0)
				{
					errstring += socketError;					
				}
			}

			if(!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}

			return 0;
		}

        /*************************************************************************//**
         * \fn public int PositionerHardwareStatusGet(string PositionerName, out int HardwareStatus, out string errstring)
         * \brief Return the hardware status of a positioner
         * 
         * \param PositionerName Positioner name
         * \param HardwareStatus Positioner hardware status (value between 0 and 64)
         * \param errstring Error string returned from controller.
         * \return 0 if function succeeds else returns an error code.
         *****************************************************************************/
		public int PositionerHardwareStatusGet(string PositionerName, out int HardwareStatus, out string errstring)
		{
			// int.MinValue marks an unread status on failure. The 0 to 64 range given in the docs
			// is not checked here.
			errstring = string.Empty;
			// Initialize arguments
			HardwareStatus = int.MinValue;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string name = "PositionerHardwareStatusGet";
			// Parameter string
			string paramsSent = PositionerName.Trim() + "," + "int*";
			string cmd = name + "(" + paramsSent;
			cmd += ")";
			string buffer = string.Empty;
			// Send the command
			int error = m_socket.DeviceQuery(cmd, out buffer);
			if (error == 0)
			{
				// Check if received value is valid
				if (buffer.Length > 0)
				{
					buffer = buffer.Trim();
					int returnCode = 0;
					string[] respArray = buffer.Split(new Char[] {','});
					if(respArray.Length >= 2)
					{
						if(int.TryParse(respArray[0], out returnCode))
						{
							if (returnCode != 0)
							{
								errstring = returnCode.ToString();
							}
							else
							{
								Int32 keyInt32;
								if(Int32.TryParse(respArray[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out keyInt32))
								{
									// Any Int32 the controller returns is passed through
									// unchanged.
									HardwareStatus = keyInt32;
								}
								else
								{
									// An Error has occurred during Int32 conversion
									errstring = cmd + "() has failed: An Error has occurred during " + respArray[1].Trim() + " converstion to Int32 type";
								}
							}
						}
						else
						{
							// An Error has occurred during int conversion
							errstring = cmd + "() has failed: An Error has occurred during " + respArray[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = buffer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, cmd, buffer);
				}
			}
			else if(error == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if(error == -1)
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if(socketError.Length > 0)
				{
					errstring += socketError;					
				}
			}

			if(!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}

			return 0;
		}

        /*************************************************************************//**
         * \fn public int PositionerHardwareStatusStringGet(int PositionerHardwareStatus, out string PositionerHardwareStatusString, out string errstring)
         * \brief Return the positioner hardware status string corresponding to the positioner error code
         * 
         * \param PositionerHardwareStatus Positioner hardware status
         * \param PositionerHardwareStatusString Success : positioner hardware status string - Fail : empty string
         * \param errstring Error string returned from controller.
         * \return 0 if function succeeds else returns an error code.
         *****************************************************************************/
		public int PositionerHardwareStatusStringGet(int PositionerHardwareStatus, out string PositionerHardwareStatusString, out string errstring)
		{
			errstring = string.Empty;
			// Initialize arguments
			PositionerHardwareStatusString = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string name = "PositionerHardwareStatusStringGet";
			// Parameter string
			string paramsSent = PositionerHardwareStatus.ToString(CultureInfo.InvariantCulture) + "," + "char*";
			// The status is written with invariant culture, so a negative value is sent with '-'.
			// No range check is made before sending.
			string cmd = name + "(" + paramsSent;
			cmd += ")";
			string buffer = string.Empty;
			// Send the command
			int error = m_socket.DeviceQuery(cmd, out buffer);
			if (error == 0)
			{
				// Check if received value is valid
				if (buffer.Length > 0)
				{
					buffer = buffer.Trim();
					int returnCode = 0;
					string[] respArray = buffer.Split(new Char[] {','});
					if(respArray.Length >= 2)
					{
						if(int.TryParse(respArray[0], out returnCode))
						{
							if (returnCode != 0)
							{
								errstring = returnCode.ToString();
							}
							else
							{
								// Only respArray[1] is kept, so a status text with a comma is cut
								// at its first comma.
								PositionerHardwareStatusString = respArray[1].Trim();
							}
						}
						else
						{
							// An Error has occurred during int conversion
							errstring = cmd + "() has failed: An Error has occurred during " + respArray[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = buffer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, cmd, buffer);
				}
			}
			else if(error == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if(error == -1)
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if(socketError.Length > 0)
				{
					errstring += socketError;					
				}
			}

			if(!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}

			return 0;
		}

        /*************************************************************************//**
         * \fn public int PositionersEncoderIndexDifferenceGet(string PositionerName, out double distance, out string errstring)
         * \brief Return difference between index and center marks 
         * \param PositionerName Positioner name
         * \param distance Difference distance
         * \param errstring Error string returned from controller.
         * \return 0 if function succeeds else returns an error code.
         *****************************************************************************/
		public int PositionersEncoderIndexDifferenceGet(string PositionerName, out double distance, out string errstring)
		{
			// double.MinValue marks an unread distance. Every failure path leaves it there,
			// including a non-zero controller code.
			errstring = string.Empty;
			// Initialize arguments
			distance = double.MinValue;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string name = "PositionersEncoderIndexDifferenceGet";
			// Parameter string
			string paramsSent = PositionerName.Trim() + "," + "double*";
			string cmd = name + "(" + paramsSent;
			cmd += ")";
			string buffer = string.Empty;
			// Send the command
			int error = m_socket.DeviceQuery(cmd, out buffer);
			if (error == 0)
			{
				// Check if received value is valid
				if (buffer.Length > 0)
				{
					buffer = buffer.Trim();
					int returnCode = 0;
					string[] respArray = buffer.Split(new Char[] {','});
					if(respArray.Length >= 2)
					{
						if(int.TryParse(respArray[0], out returnCode))
						{
							if (returnCode != 0)
							{
								errstring = returnCode.ToString();
							}
							else
							{
								double keyDouble;
								// Invariant parsing with NumberStyles.Any reads '.' as the decimal
								// point and accepts exponents. For example, "-1.5e-3" gives
								// -0.0015. A comma can never reach here because the reply was
								// already split on it.
								if(double.TryParse(respArray[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out keyDouble))
								{
									distance = keyDouble;
								}
								else
								{
									// An Error has occurred during double conversion
									errstring = cmd + "() has failed: An Error has occurred during " + respArray[1].Trim() + " converstion to double type";
								}
							}
						}
						else
						{
							// An Error has occurred during int conversion
							errstring = cmd + "() has failed: An Error has occurred during " + respArray[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = buffer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, cmd, buffer);
				}
			}
			else if(error == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if(error == -1)
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if(socketError.Length > 0)
				{
					errstring += socketError;					
				}
			}

			if(!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}

			return 0;
		}

        /*************************************************************************//**
         * \fn public int PositionerGantryEndReferencingPositionGet(string PositionerName, out double Position, out string errstring)
         * \brief Return gantry end reference position
         * 
         * \param PositionerName Positioner name
         * \param Position Output position
         * \param errstring Error string returned from controller.
         * \return 0 if function succeeds else returns an error code.
         *****************************************************************************/
		public int PositionerGantryEndReferencingPositionGet(string PositionerName, out double Position, out string errstring)
		{
			// double.MinValue marks an unread position. It is replaced only when the code is 0 and
			// the second field parses as a double.
			errstring = string.Empty;
			// Initialize arguments
			Position = double.MinValue;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string name = "PositionerGantryEndReferencingPositionGet";
			// Parameter string
			string paramsSent = PositionerName.Trim() + "," + "double*";
			string cmd = name + "(" + paramsSent;
			cmd += ")";
			string buffer = string.Empty;
			// Send the command
			int error = m_socket.DeviceQuery(cmd, out buffer);
			if (error == 0)
			{
				// Check if received value is valid
				if (buffer.Length > 0)
				{
					buffer = buffer.Trim();
					int returnCode = 0;
					string[] respArray = buffer.Split(new Char[] {','});
					if(respArray.Length >= 2)
					{
						if(int.TryParse(respArray[0], out returnCode))
						{
							if (returnCode != 0)
							{
								errstring = returnCode.ToString();
							}
							else
							{
								double keyDouble;
								// The same invariant rules apply as for the encoder index
								// distance: "12.5" gives 12.5, and a text that is not a number
								// fails into errstring.
								if(double.TryParse(respArray[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out keyDouble))
								{
									Position = keyDouble;
								}
								else
								{
									// An Error has occurred during double conversion
									errstring = cmd + "() has failed: An Error has occurred during " + respArray[1].Trim() + " converstion to double type";
								}
							}
						}
						else
						{
							// An Error has occurred during int conversion
							errstring = cmd + "() has failed: An Error has occurred during " + respArray[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = buffer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, cmd, buffer);
				}
			}
			else if(error == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if(error == -1)
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if(socketError.Length > 0)
				{
					errstring += socketError;					
				}
			}

			if(!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}

			return 0;
		}

        /*************************************************************************//**
         * \fn public int PositionerStageParameterGet(string PositionerName, string ParameterName, out string ParameterValue, out string errstring)
         * \brief Return stage parameters
         * This function returns the stage parameters of a positioner previously set by the PositionerStageParameterSet function.
         * The positioner must have been killed before calling this function.
         * It must be used only when the stage name is not recognized by the controller.
         *
         * \param PositionerName Group.Positioner name
         * \param ParameterName Parameter name
         * \param ParameterValue Parameter value
         * \param errstring Error string returned from controller.
         * \return 0 if function succeeds else returns an error code.
         *****************************************************************************/
		public int PositionerStageParameterGet(string PositionerName, string ParameterName, out string ParameterValue, out string errstring)
		{
			// The value comes back as raw text and is not parsed. The docs' requirement that the
			// positioner be killed first is not checked here.
			errstring = string.Empty;
			// Initialize arguments
			ParameterValue = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string name = "PositionerStageParameterGet";
			// Parameter string
			string paramsSent = PositionerName.Trim() + "," + ParameterName.Trim() + "," + "char*";
			// ParameterName is trimmed and sent between the positioner name and the char* slot. A
			// comma inside either name shifts the arguments the controller sees.
			string cmd = name + "(" + paramsSent;
			cmd += ")";
			string buffer = string.Empty;
			// Send the command
			int error = m_socket.DeviceQuery(cmd, out buffer);
			if (error == 0)
			{
				// Check if received value is valid
				if (buffer.Length > 0)
				{
					buffer = buffer.Trim();
					int returnCode = 0;
					string[] respArray = buffer.Split(new Char[] {','});
					if(respArray.Length >= 2)
					{
						if(int.TryParse(respArray[0], out returnCode))
						{
							if (returnCode != 0)
							{
								errstring = returnCode.ToString();
							}
							else
							{
								// Only the text up to a second comma is returned as
								// ParameterValue.
								ParameterValue = respArray[1].Trim();
							}
						}
						else
						{
							// An Error has occurred during int conversion
							errstring = cmd + "() has failed: An Error has occurred during " + respArray[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = buffer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, cmd, buffer);
				}
			}
			else if(error == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if(error == -1)
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if(socketError.Length > 0)
				{
					errstring += socketError;					
				}
			}

			if(!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}

			return 0;
		}

        /*************************************************************************//**
         * \fn public int PositionerStageParameterSet(string PositionerName, string ParameterName, string ParameterValue, out string errstring)
         * \brief Set the stage parameters corresponding to the connected positioner
         * Needed parameters are :
         * SlitDistance = Slit distance ; SlitWidth = Slit width
         * ScaleResolution = Encoder resolution ; ScaleInterpolation = Interpolation factor
         * EncoderPeriod = Encoder, motor or another type of period
         * UserDirection = User defined direction ; HardInterpolatorFactor = Hard interpolation factor
         * MaximumVelocity = Maximum allowed velocity ; MaximumAcceleration = Maximum allowed acceleration
         * MinimumTargetPosition = Lower software limit ; MaximumTargetPosition = Upper software limit
         * MinimumJerkTime = Minimum jerk time value ; MaximumJerkTime = Maximum jerk time value ; MaximumJogAcceleration = Maximum jog acceleration
         * The positioner must have been killed before calling this function.
         * It must be used only when the stage name is not recognized by the controller.
         *
         * \param PositionerName Group.Positioner name
         * \param ParameterName Parameter name
         * \param ParameterValue Parameter value
         * \param errstring Error string returned from controller.
         * \return 0 if function succeeds else returns an error code.
         *****************************************************************************/
		public int PositionerStageParameterSet(string PositionerName, string ParameterName, string ParameterValue, out string errstring)
		{
			// Only the reply code is checked. The controller's acceptance of the value is the sole
			// success test.
			errstring = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string name = "PositionerStageParameterSet";
			// Parameter string
			string paramsSent = PositionerName.Trim() + "," + ParameterName.Trim() + "," + ParameterValue.Trim();
			// ParameterValue is only trimmed, then inserted as it is. A null value throws
			// NullReferenceException. A value containing a comma becomes an extra argument.
			// Numbers must be formatted by the caller with '.' as the decimal separator, for
			// example "0.5" rather than "0,5".
			string cmd = name + "(" + paramsSent;
			cmd += ")";
			string buffer = string.Empty;
			// Send the command
			int error = m_socket.DeviceQuery(cmd, out buffer);
			if (error == 0)
			{
				// Check if received value is valid
				if (buffer.Length > 0)
				{
					buffer = buffer.Trim();
					int returnCode = 0;
					string[] respArray = buffer.Split(new Char[] {','});
					if(respArray.Length >= 2)
					{
						if(int.TryParse(respArray[0], out returnCode))
						{
							if (returnCode != 0)
							{
								errstring = returnCode.ToString();
							}
						}
						else
						{
							// An Error has occurred during int conversion
							errstring = cmd + "() has failed: An Error has occurred during " + respArray[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = buffer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, cmd, buffer);
				}
			}
			else if(error == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if(error == -1)
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if(socketError.Length > 0)
				{
					errstring += socketError;					
				}
			}

			if(!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}

			return 0;
		}

        /*************************************************************************//**
         * \fn public int PositionerCorrectorTypeGet(string PositionerName, out string CorrectorType, out string errstring)
         * \brief Return the positioner corrector type
         *
         * \param PositionerName PositionerName
         * \param CorrectorType Corrector type
         * \param errstring Error string returned from controller.
         * \return 0 if function succeeds else returns an error code.
         *****************************************************************************/
		public int PositionerCorrectorTypeGet(string PositionerName, out string CorrectorType, out string errstring)
		{
			// CorrectorType stays empty unless the controller code is 0.
			errstring = string.Empty;
			// Initialize arguments
			CorrectorType = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string name = "PositionerCorrectorTypeGet";
			// Parameter string
			string paramsSent = PositionerName.Trim() + "," + "char*";
			string cmd = name + "(" + paramsSent;
			cmd += ")";
			string buffer = string.Empty;
			// Send the command
			int error = m_socket.DeviceQuery(cmd, out buffer);
			if (error == 0)
			{
				// Check if received value is valid
				if (buffer.Length > 0)
				{
					buffer = buffer.Trim();
					int returnCode = 0;
					string[] respArray = buffer.Split(new Char[] {','});
					if(respArray.Length >= 2)
					{
						if(int.TryParse(respArray[0], out returnCode))
						{
							if (returnCode != 0)
							{
								errstring = returnCode.ToString();
							}
							else
							{
								// A corrector type text containing a comma is cut at that comma.
								CorrectorType = respArray[1].Trim();
							}
						}
						else
						{
							// An Error has occurred during int conversion
							errstring = cmd + "() has failed: An Error has occurred during " + respArray[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = buffer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, cmd, buffer);
				}
			}
			else if(error == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if(error == -1)
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if(socketError.Length > 0)
				{
					errstring += socketError;					
				}
			}

			if(!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}

			return 0;
		}

        /*************************************************************************//**
         * \fn public int PositionerCorrectorFilterListGet(string PositionerName, out string CorrectorFilterList, out string errstring)
         * \brief Return corrector filter list for positioner name.
         *
         * \param PositionerName PositionerName
         * \param CorrectorFilterList Corrector filter list
         * \param errstring Error string returned from controller.
         * \return 0 if function succeeds else returns an error code.
         *****************************************************************************/
		public int PositionerCorrectorFilterListGet(string PositionerName, out string CorrectorFilterList, out string errstring)
		{
			// CorrectorFilterList stays empty on every failure path.
			errstring = string.Empty;
			// Initialize arguments
			CorrectorFilterList = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string name = "PositionerCorrectorFilterListGet";
			// Parameter string
			string paramsSent = PositionerName.Trim() + "," + "char*";
			// The command reads like PositionerCorrectorFilterListGet(G1.P1,char*), where the
			// char* marks the reply field that is read back.
			string cmd = name + "(" + paramsSent;
			cmd += ")";
			string buffer = string.Empty;
			// Send the command
			int error = m_socket.DeviceQuery(cmd, out buffer);
			if (error == 0)
			{
				// Check if received value is valid
				if (buffer.Length > 0)
				{
					buffer = buffer.Trim();
					int returnCode = 0;
					string[] respArray = buffer.Split(new Char[] {','});
					if(respArray.Length >= 2)
					{
						if(int.TryParse(respArray[0], out returnCode))
						{
							if (returnCode != 0)
							{
								errstring = returnCode.ToString();
							}
							else
							{
								// As with the other string getters, only respArray[1] is returned.
								// Anything after a second comma in the reply is dropped from
								// CorrectorFilterList.
								CorrectorFilterList = respArray[1].Trim();
							}
						}
						else
						{
							// An Error has occurred during int conversion
							errstring = cmd + "() has failed: An Error has occurred during " + respArray[0] + " converstion to int type";
						}
					}
					else
					{
						errstring = buffer;
					}
				}
				else
				{
					LogResponseError("Error_005", out errstring, cmd, buffer);
				}
			}
			else if(error == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if(error == -1)
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if(socketError.Length > 0)
				{
					errstring += socketError;					
				}
			}

			if(!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}

			return 0;
		}		
	}
}
