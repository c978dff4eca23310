/*
 * Wraps controller commands for global variable arrays, positioner magnetic-track and dual-motor
 * force settings, and the Zygo interferometer link, each as one synchronous text round trip over
 * m_socket. Every method follows the same path: it fails at once with resource text Error_001 when
 * m_socket is null, builds a "Name(arg,arg,...)" string, sends it with DeviceQuery, and splits the
 * reply on commas. Numbers are written in the invariant culture, and placeholders such as
 * "double*", "int*" or "char*" mark the values the controller sends back. The first reply field is
 * an integer error code, and later fields fill the out parameters. Each method returns 0 only when
 * errstring is still empty at the end and -1 otherwise, so errstring doubles as the error flag.
 */
using System;
using System.Resources;
using System.Globalization;
using Pelrevan.Communication.TCPIP;

namespace CommandInterfaceXPS
{
	public partial class XPS
	{
		/// <summary>
		/// Defines un or several global variables
		/// </summary>
		///
		/// <param name="Number">Number of global variables
		/// in range [0:29]</param>
		/// <param name="ValueString">String contains
		/// array of global</param>
		/// 
		/// <param name="errstring">Error description string</param>
		/// 
		/// <returns>function has successfully completed</returns>
		public int GlobalArraySet(int Number,
						string     ValueString,
				out string     errstring)
		{
			// errstring is cleared first because the final return value depends only on whether it
			// is still empty after all branches have run.
			errstring = string.Empty;
	
			
			//Socket exist
			if (m_socket == null)
			{
				// With no socket, the localized Error_001 text is reported and the method returns
				// before any command is built or sent.
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string strFunction = "GlobalArraySet";
			// Number is not range-checked here, so a value outside the documented range still
			// reaches the controller, and any rejection comes back as the reply's error code.
			// ValueString is only trimmed and inserted as it stands, so any commas inside it go
			// out unescaped between the arguments.
			string strParameters = Number.ToString(CultureInfo.InvariantCulture)
						+ "," + ValueString.Trim();

			// For example, Number 4 and ValueString " 1.5 " give the command
			// "GlobalArraySet(4,1.5)".
			string cmd = strFunction + "(" + strParameters;

			cmd += ")";
		
			string strBuf = string.Empty;
			// DeviceQuery sends cmd and returns the reply text in strBuf. Its return code picks
			// the branch below: 0 parses the reply, -2 is reported with the same Error_001 text as
			// a missing socket, and -1 with Error_007.
			int iRet = m_socket.DeviceQuery(cmd, out strBuf);
			if (iRet == 0)
			{
				// An empty reply goes to LogResponseError with Error_005, which sets errstring
				// through its out parameter.
				if (strBuf.Length > 0) 
				{
					strBuf = strBuf.Trim();
					int error = 0;
					// The reply is read as "code,field,...". A Set reply must still have at least
					// two fields, even though only the code in results[0] is used.
					string[] results = strBuf.Split(',');
					if (results.Length >= 2)
					{
						//Convert errorcode to int
						if (int.TryParse(results[0], out error))
						{						
							//Command returned an error code
							if (error != 0)
							{
								// A nonzero code is passed back as its bare number text, not
								// turned into a message, and that alone makes the method return
								// -1.
								errstring = error.ToString();
							}						
						}
						else
						{
							// A first field that is not an integer yields a message that carries
							// the whole command and the text that failed to convert.
							errstring = cmd + "() has failed: An Error has occurred during " + results[0] + " converstion to int type";
						}
						
					}
					else
					{
						// With fewer than two fields, the trimmed reply itself becomes the error
						// text.
						errstring = strBuf;
					}

				}
				else 
				{
					LogResponseError("Error_005", out errstring, cmd, strBuf);
				}
			}
			else if (iRet == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (iRet == -1)//receiving
			{
				// The socket's own last error, when it has one, is appended after the Error_007
				// text so the caller sees both.
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (socketError.Length > 0)
				{
					errstring = errstring + socketError;
				}
			}

			// Each failure branch above leaves errstring non-empty, so this single test turns it
			// into the -1 return.
			if (!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}
			return 0;
		}


		/// <summary>
		/// Gets a double global variable
		/// </summary>
		///
		/// <param name="Number">Number of global variables
		/// in range [0:29]</param>
		/// <param name="DoubleValue">Double value</param>
		/// 
		/// <param name="errstring">Error description string</param>
		/// 
		/// <returns>function has successfully completed</returns>
		public int DoubleGlobalArrayGet(int          Number,
										out double    DoubleValue,
										out string   errstring)
		{
			errstring = string.Empty;
			// double.MinValue marks the value as not read. It stays in DoubleValue whenever the
			// method returns -1, whether the controller reported an error code or the field failed
			// to parse.
			DoubleValue = double.MinValue;
	
			
			//Socket exist
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string strFunction = "DoubleGlobalArrayGet";

            // The literal "double*" fills the slot of the value the controller returns, so Number
            // 2 gives "DoubleGlobalArrayGet(2,double*)".
            string strParameters = Number.ToString(CultureInfo.InvariantCulture)
						+ "," + "double*";

			string cmd = strFunction + "(" + strParameters;

			cmd += ")";
		
			string strBuf = string.Empty;
			// Same round trip as GlobalArraySet; only the handling of a zero code differs, because
			// here the second field is read.
			int iRet = m_socket.DeviceQuery(cmd, out strBuf);
			if (iRet == 0)
			{
				if (strBuf.Length > 0) 
				{
					strBuf = strBuf.Trim();
					int error = 0;
					string[] results = strBuf.Split(',');
					// Two fields are needed: the error code and the requested value.
					if (results.Length >= 2)
					{
						//Convert errorcode to int
						if (int.TryParse(results[0], out error))
						{						
							//Command returned an error code
							if (error != 0)
							{
								// A nonzero code leaves DoubleValue at double.MinValue.
								errstring = error.ToString();
							}
							else
							//Convert results[1] to DoubleValue
							{
								double dResult;
								// NumberStyles.Any with the invariant format accepts forms such as
								// "-1.25e-3". A decimal comma cannot reach this parse, because a
								// comma would already have split the field. For example, the reply
								// "0,2.5" gives code 0, DoubleValue 2.5 and a return of 0.
								if (double.TryParse(results[1].Trim(),
													NumberStyles.Any,
													CultureInfo.InvariantCulture.NumberFormat,
													out dResult))
								{
									DoubleValue = dResult;
								}
								else
								{
									// On a parse failure DoubleValue keeps double.MinValue, and
									// the message names the text that could not be converted.
									errstring = cmd + "() has failed: An Error has occurred during " + results[1].Trim() 
										+ " converstion to double type";
								}
							
							}						
						}
						else
						{
							errstring = cmd + "() has failed: An Error has occurred during " + results[0] 
								+ " converstion to int type";
						}
						
					}
					else
					{
						errstring = strBuf;
					}

				}
				else 
				{
					LogResponseError("Error_005", out errstring, cmd, strBuf);
				}
			}
			else if (iRet == -2)//-2
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (iRet == -1)//receiving
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (socketError.Length > 0)
				{
					errstring = errstring + socketError;
				}
			}

			if (!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}
			return 0;
		}


		/// <summary>
		/// Defines un or several global variables
		/// </summary>
		///
		/// <param name="Number">Number of global variables
		/// in range [0:29]</param>
		/// <param name="DoubleValue">Double value</param>
		/// 
		/// <param name="errstring">Error description string</param>
		/// 
		/// <returns>function has successfully completed</returns>
		public int DoubleGlobalArraySet(int            Number,
						double        DoubleValue,
				out string    errstring)
		{
			errstring = string.Empty;
	
			
			//Socket exist
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string strFunction = "DoubleGlobalArraySet";
			// DoubleValue is formatted with the format string held in m_strPrecision, which sets
			// how many digits are sent. The invariant culture keeps the decimal separator a
			// period, which the comma-separated argument list relies on.
			string strParameters = Number.ToString(CultureInfo.InvariantCulture)
						+ "," + DoubleValue.ToString(m_strPrecision, 
													   CultureInfo.InvariantCulture);

			string cmd = strFunction + "(" + strParameters;

			cmd += ")";
		
			string strBuf = string.Empty;
			// The reply is checked exactly as in GlobalArraySet; nothing in it is returned to the
			// caller beyond the error status.
			int iRet = m_socket.DeviceQuery(cmd, out strBuf);
			if (iRet == 0)
			{
				if (strBuf.Length > 0) 
				{
					strBuf = strBuf.Trim();
					int error = 0;
					string[] results = strBuf.Split(',');
					// Only the code in results[0] is used; the second field must be present but is
					// ignored.
					if (results.Length >= 2)
					{
						//Convert errorcode to int
						if (int.TryParse(results[0], out error))
						{						
							//Command returned an error code
							if (error != 0)
							{
								errstring = error.ToString();
							}						
						}
						else
						{
							errstring = cmd + "() has failed: An Error has occurred during " + results[0] + " converstion to int type";
						}
						
					}
					else
					{
						errstring = strBuf;
					}

				}
				else 
				{
					LogResponseError("Error_005", out errstring, cmd, strBuf);
				}
			}
			else if (iRet == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (iRet == -1)//receiving
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (socketError.Length > 0)
				{
					errstring = errstring + socketError;
				}
			}

			if (!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}
			return 0;
		}


		/// <param name="PositionerName">Positioner name</param>
		/// <param name="MagneticTrackPosition">Magnetic track position</param>
		/// 
		/// <param name="errstring">Error description string</param>
		/// 
		/// <returns>function has successfully completed</returns>
		public int PositionerMagneticTrackPositionAtHomeGet(string     PositionerName,
										out double    MagneticTrackPosition,
										out string   errstring)
		{
			errstring = string.Empty;
			// double.MinValue is the not-read marker returned with any failure, as in
			// DoubleGlobalArrayGet.
			MagneticTrackPosition = double.MinValue;
	
			
			//Socket exist
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string strFunction = "PositionerMagneticTrackPositionAtHomeGet";

            // PositionerName is only trimmed, so it must not be null: Trim on null throws before
            // anything is sent. The result looks like
            // "PositionerMagneticTrackPositionAtHomeGet(name,double*)".
            string strParameters = PositionerName.Trim()
						+ "," + "double*";

			string cmd = strFunction + "(" + strParameters;

			cmd += ")";
		
			string strBuf = string.Empty;
			int iRet = m_socket.DeviceQuery(cmd, out strBuf);
			if (iRet == 0)
			{
				if (strBuf.Length > 0) 
				{
					strBuf = strBuf.Trim();
					int error = 0;
					string[] results = strBuf.Split(',');
					// Two fields are required: the error code and the track position.
					if (results.Length >= 2)
					{
						//Convert errorcode to int
						if (int.TryParse(results[0], out error))
						{						
							//Command returned an error code
							if (error != 0)
							{
								errstring = error.ToString();
							}
							else
							//Convert results[1] to MagneticTrackPosition
							{
								double dResult;
								// The position is parsed with the same invariant, any-style rules
								// as the global double value. On failure it keeps double.MinValue,
								// and the message names the unconvertible text.
								if (double.TryParse(results[1].Trim(),
													NumberStyles.Any,
													CultureInfo.InvariantCulture.NumberFormat,
													out dResult))
								{
									MagneticTrackPosition = dResult;
								}
								else
								{
									errstring = cmd + "() has failed: An Error has occurred during " + results[1].Trim() 
										+ " converstion to double type";
								}
							
							}						
						}
						else
						{
							errstring = cmd + "() has failed: An Error has occurred during " + results[0] 
								+ " converstion to int type";
						}
						
					}
					else
					{
						errstring = strBuf;
					}

				}
				else 
				{
					LogResponseError("Error_005", out errstring, cmd, strBuf);
				}
			}
			else if (iRet == -2)//-2
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (iRet == -1)//receiving
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (socketError.Length > 0)
				{
					errstring = errstring + socketError;
				}
			}

			if (!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}
			return 0;
		}


		/// <param name="PositionerName">Positioner name</param>
		/// <param name="MagneticTrackPosition">Magnetic track position</param>
		/// 
		/// <param name="errstring">Error description string</param>
		/// 
		/// <returns>function has successfully completed</returns>
		public int PositionerMagneticTrackPositionAtHomeSet(string     PositionerName,
						double    MagneticTrackPosition,
				out string    errstring)
		{
			errstring = string.Empty;
	
			
			//Socket exist
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string strFunction = "PositionerMagneticTrackPositionAtHomeSet";
			// The position is written with the m_strPrecision format under the invariant culture,
			// after the trimmed positioner name, giving
			// "PositionerMagneticTrackPositionAtHomeSet(name,value)".
			string strParameters = PositionerName.Trim()
						+ "," + MagneticTrackPosition.ToString(m_strPrecision, 
													   CultureInfo.InvariantCulture);

			string cmd = strFunction + "(" + strParameters;

			cmd += ")";
		
			string strBuf = string.Empty;
			int iRet = m_socket.DeviceQuery(cmd, out strBuf);
			if (iRet == 0)
			{
				if (strBuf.Length > 0) 
				{
					strBuf = strBuf.Trim();
					int error = 0;
					string[] results = strBuf.Split(',');
					// As in the other Set calls, only the error code in results[0] decides the
					// outcome; the second field is required but not read.
					if (results.Length >= 2)
					{
						//Convert errorcode to int
						if (int.TryParse(results[0], out error))
						{						
							//Command returned an error code
							if (error != 0)
							{
								errstring = error.ToString();
							}						
						}
						else
						{
							errstring = cmd + "() has failed: An Error has occurred during " + results[0] + " converstion to int type";
						}
						
					}
					else
					{
						errstring = strBuf;
					}

				}
				else 
				{
					LogResponseError("Error_005", out errstring, cmd, strBuf);
				}
			}
			else if (iRet == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (iRet == -1)//receiving
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (socketError.Length > 0)
				{
					errstring = errstring + socketError;
				}
			}

			if (!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}
			return 0;
		}

		/// <param name="PositionerName">Positioner name</param>
		/// <param name="FirstMotorForceBalance">First motor force balance</param>
		/// <param name="SecondMotorForceBalance">Second motor force balance</param>
		/// 
		/// <param name="errstring">Error description string</param>
		/// 
		/// <returns>function has successfully completed</returns>
		public int PositionerMotorDualSinForceBalanceGet(string     PositionerName,
									 out double    FirstMotorForceBalance,
									 out double    SecondMotorForceBalance,
									 out string    errstring)
		{
			errstring = string.Empty;
			// Both outputs start at double.MinValue, and each keeps that marker independently if
			// its own field is not stored.
			FirstMotorForceBalance = double.MinValue;
			SecondMotorForceBalance = double.MinValue;
	
			
			//Socket exist
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string strFunction = "PositionerMotorDualSinForceBalanceGet";

            // Two "double*" slots, one per motor, so the positioner "P" gives
            // "PositionerMotorDualSinForceBalanceGet(P,double*,double*)".
            string strParameters = PositionerName.Trim()
						+ "," + "double*" + "," + "double*";

			string cmd = strFunction + "(" + strParameters;

			cmd += ")";
		
			string strBuf = string.Empty;
			int iRet = m_socket.DeviceQuery(cmd, out strBuf);
			if (iRet == 0)
			{
				if (strBuf.Length > 0) 
				{
					strBuf = strBuf.Trim();
					int error = 0;
					string[] results = strBuf.Split(',');
					// Three fields are required here: the code, the first motor value and the
					// second motor value. A two-field reply is returned verbatim as the error
					// text.
					if (results.Length >= 3)
					{
						//Convert errorcode to int
						if (int.TryParse(results[0], out error))
						{						
							//Command returned an error code
							if (error != 0)
							{
								errstring = error.ToString();
							}
							else
							//First variable conversion
							{
								double dResult;
								// The two fields are parsed independently. A failure on the first
								// does not stop the second from being read and stored, so a caller
								// getting -1 may still find one valid value. When both fail,
								// errstring holds only the second field's message.
								if (double.TryParse(results[1].Trim(),
													NumberStyles.Any,
													CultureInfo.InvariantCulture.NumberFormat,
													out dResult))
								{
									FirstMotorForceBalance = dResult;
								}
								else
								{
									errstring = cmd + "() has failed: An Error has occurred during " + results[1].Trim() 
										+ " converstion to double type";
								}

								// The second motor value comes from results[2] and uses the same
								// invariant, any-style parsing as the first.
								if (double.TryParse(results[2].Trim(),
													NumberStyles.Any,
													CultureInfo.InvariantCulture.NumberFormat,
													out dResult))
								{
									SecondMotorForceBalance = dResult;
								}
								else
								{
									errstring = cmd + "() has failed: An Error has occurred during " + results[2].Trim() 
										+ " converstion to double type";
								}
							
							}						
						}
						else
						{
							errstring = cmd + "() has failed: An Error has occurred during " + results[0] 
								+ " converstion to int type";
						}
						
					}
					else
					{
						errstring = strBuf;
					}

				}
				else 
				{
					LogResponseError("Error_005", out errstring, cmd, strBuf);
				}
			}
			else if (iRet == -2)//-2
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (iRet == -1)//receiving
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (socketError.Length > 0)
				{
					errstring = errstring + socketError;
				}
			}

			if (!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}
			return 0;
		}

		/// <param name="PositionerName">Positioner name</param>
		/// <param name="FirstMotorForceBalance">First motor force balance</param>
		/// <param name="SecondMotorForceBalance">Second motor force balance</param>
		/// 
		/// <param name="errstring">Error description string</param>
		/// 
		/// <returns>function has successfully completed</returns>
		public int PositionerMotorDualSinForceBalanceSet(string     PositionerName,
						double    FirstMotorForceBalance,
						double    SecondMotorForceBalance,
				out string    errstring)
		{
			errstring = string.Empty;
	
			
			//Socket exist
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string strFunction = "PositionerMotorDualSinForceBalanceSet";
			// Both values use the same m_strPrecision format and go out in the order first motor,
			// then second. For example, the positioner "P" gives
			// "PositionerMotorDualSinForceBalanceSet(P,a,b)", with a and b as formatted.
			string strParameters = PositionerName.Trim()
						+ "," + FirstMotorForceBalance.ToString(m_strPrecision, 
													   CultureInfo.InvariantCulture)
						+ "," + SecondMotorForceBalance.ToString(m_strPrecision, 
													   CultureInfo.InvariantCulture);

			string cmd = strFunction + "(" + strParameters;

			cmd += ")";
		
			string strBuf = string.Empty;
			int iRet = m_socket.DeviceQuery(cmd, out strBuf);
			if (iRet == 0)
			{
				if (strBuf.Length > 0) 
				{
					strBuf = strBuf.Trim();
					int error = 0;
					string[] results = strBuf.Split(',');
					// Only two fields are required for this Set reply, unlike the three required
					// by the matching Get.
					if (results.Length >= 2)
					{
						//Convert errorcode to int
						if (int.TryParse(results[0], out error))
						{						
							//Command returned an error code
							if (error != 0)
							{
								errstring = error.ToString();
							}						
						}
						else
						{
							errstring = cmd + "() has failed: An Error has occurred during " + results[0] + " converstion to int type";
						}
						
					}
					else
					{
						errstring = strBuf;
					}

				}
				else 
				{
					LogResponseError("Error_005", out errstring, cmd, strBuf);
				}
			}
			else if (iRet == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (iRet == -1)//receiving
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (socketError.Length > 0)
				{
					errstring = errstring + socketError;
				}
			}

			if (!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}
			return 0;
		}

		/// <summary>
		/// Starts synchronization between ESP and ZYGO
		/// </summary>
		///
		/// <param name="errstring">Error description string</param>
		/// 
		/// <returns>function has successfully completed</returns>
		public int ZygoConnectToServer(out string errstring)
		{
			errstring = string.Empty;
	
			
			//Socket exist
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string strFunction = "ZygoConnectToServer";

            // With no arguments the command is just "ZygoConnectToServer()".
            string strParameters = string.Empty;

			string cmd = strFunction + "(" + strParameters;

			cmd += ")";
		
			string strBuf = string.Empty;
			// The reply is checked for its error code only; no value is returned to the caller.
			int iRet = m_socket.DeviceQuery(cmd, out strBuf);
			if (iRet == 0)
			{
				if (strBuf.Length > 0) 
				{
					strBuf = strBuf.Trim();
					int error = 0;
					string[] results = strBuf.Split(',');
					if (results.Length >= 2)
					{
						//Convert errorcode to int
						if (int.TryParse(results[0], out error))
						{						
							//Command returned an error code
							if (error != 0)
							{
								errstring = error.ToString();
							}						
						}
						else
						{
							errstring = cmd + "() has failed: An Error has occurred during " + results[0] + " converstion to int type";
						}
						
					}
					else
					{
						errstring = strBuf;
					}

				}
				else 
				{
					LogResponseError("Error_005", out errstring, cmd, strBuf);
				}
			}
			else if (iRet == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (iRet == -1)//receiving
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (socketError.Length > 0)
				{
					errstring = errstring + socketError;
				}
			}

			if (!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}
			return 0;
		}

		/// <summary>
		/// Resets Zygo system to initial operation status
		/// </summary>
		///
		/// <param name="errstring">Error description string</param>
		/// 
		/// <returns>function has successfully completed</returns>
		public int ZygoReset(out string errstring)
		{
			errstring = string.Empty;
	
			
			//Socket exist
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string strFunction = "ZygoReset";

            // With an empty parameter string the command is "ZygoReset()"; the reply is handled
            // like every other Set-style call.
            string strParameters = string.Empty;

			string cmd = strFunction + "(" + strParameters;

			cmd += ")";
		
			string strBuf = string.Empty;
			int iRet = m_socket.DeviceQuery(cmd, out strBuf);
			if (iRet == 0)
			{
				if (strBuf.Length > 0) 
				{
					strBuf = strBuf.Trim();
					int error = 0;
					string[] results = strBuf.Split(',');
					// At least two fields are still required, so a bare "0" reply is returned as
					// the error text and makes the method return -1.
					if (results.Length >= 2)
					{
						//Convert errorcode to int
						if (int.TryParse(results[0], out error))
						{						
							//Command returned an error code
							if (error != 0)
							{
								errstring = error.ToString();
							}						
						}
						else
						{
							errstring = cmd + "() has failed: An Error has occurred during " + results[0] + " converstion to int type";
						}
						
					}
					else
					{
						errstring = strBuf;
					}

				}
				else 
				{
					LogResponseError("Error_005", out errstring, cmd, strBuf);
				}
			}
			else if (iRet == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (iRet == -1)//receiving
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (socketError.Length > 0)
				{
					errstring = errstring + socketError;
				}
			}

			if (!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}
			return 0;
		}

		/// <summary>
		/// Reads binary 32-bit word from register
		/// </summary>
		///
		/// <param name="AxisNum">The number axis which the metrology sensors
		/// connected to [1:2]</param>
		/// <param name="Register">Register address [Min:Max]</param>
		/// <param name="Response">Data word read from register</param>
		/// 
		/// <param name="errstring">Error description string</param>
		/// 
		/// <returns>function has successfully completed</returns>
		public int ZygoReadWord(string  AxisNum,
								string  Register,
								out string Response,
								out string errstring)
		{
			errstring = string.Empty;
			// Response starts empty and is filled only when the code is 0. An empty Response with
			// return 0 therefore means the controller sent an empty second field.
			Response = string.Empty;
			//Socket exist
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string strFunction = "ZygoReadWord";
			// AxisNum and Register are passed as trimmed text without numeric checks, and "char*"
			// marks the returned data. For example, AxisNum "1" and Register "10" give
			// "ZygoReadWord(1,10,char*)". Both arguments must be non-null, because Trim is called
			// on them.
			string strParameters = AxisNum.Trim() 
						+ "," + Register.Trim() + "," + "char*";

			string cmd = strFunction + "(" + strParameters;

			cmd += ")";
		
			string strBuf = string.Empty;
			int iRet = m_socket.DeviceQuery(cmd, out strBuf);
			if (iRet == 0)
			{
				if (strBuf.Length > 0) 
				{
					strBuf = strBuf.Trim();
					int error = 0;
					string[] results = strBuf.Split(',');
					if (results.Length >= 2)
					{
						//Convert errorcode to int
						if (int.TryParse(results[0], out error))
						{						
							//Command returned an error code
							if (error != 0)
							{
								errstring = error.ToString();
							}
							else
							{
								// Response holds only the trimmed second comma-separated field;
								// anything after a further comma in the reply is not returned.
								Response = results[1].Trim();
							}						
						}
						else
						{
							errstring = cmd + "() has failed: An Error has occurred during " + results[0] 
								+ " converstion to int type";
						}
						
					}
					else
					{
						errstring = strBuf;
					}

				}
				else 
				{
					LogResponseError("Error_005", out errstring, cmd, strBuf);
				}
			}
			else if (iRet == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (iRet == -1)//receiving
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (socketError.Length > 0)
				{
					errstring = errstring + socketError;
				}
			}

			if (!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}
			return 0;
		}

		/// <summary>
		/// Reads binary 64-bit word from register
		/// </summary>
		///
		/// <param name="AxisNum">The number axis which the metrology sensors
		/// connected to [1:2]</param>
		/// <param name="Register">Register address [Min:Max]</param>
		/// <param name="Response">Data word read from register</param>
		/// 
		/// <param name="errstring">Error description string</param>
		/// 
		/// <returns>function has successfully completed</returns>
		public int ZygoReadLong(string  AxisNum,
								string  Register,
								out string Response,
								out string errstring)
		{
			errstring = string.Empty;
			Response = string.Empty;
			//Socket exist
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string strFunction = "ZygoReadLong";
			// Same argument layout as ZygoReadWord: trimmed axis, trimmed register, then the
			// "char*" slot. Only the function name sent to the controller differs.
			string strParameters = AxisNum.Trim() 
						+ "," + Register.Trim() + "," + "char*";

			string cmd = strFunction + "(" + strParameters;

			cmd += ")";
		
			string strBuf = string.Empty;
			int iRet = m_socket.DeviceQuery(cmd, out strBuf);
			if (iRet == 0)
			{
				if (strBuf.Length > 0) 
				{
					strBuf = strBuf.Trim();
					int error = 0;
					string[] results = strBuf.Split(',');
					if (results.Length >= 2)
					{
						//Convert errorcode to int
						if (int.TryParse(results[0], out error))
						{						
							//Command returned an error code
							if (error != 0)
							{
								errstring = error.ToString();
							}
							else
							{
								// As in ZygoReadWord, only the second reply field becomes
								// Response, and only when the code is 0.
								Response = results[1].Trim();
							}						
						}
						else
						{
							errstring = cmd + "() has failed: An Error has occurred during " + results[0] 
								+ " converstion to int type";
						}
						
					}
					else
					{
						errstring = strBuf;
					}

				}
				else 
				{
					LogResponseError("Error_005", out errstring, cmd, strBuf);
				}
			}
			else if (iRet == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (iRet == -1)//receiving
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (socketError.Length > 0)
				{
					errstring = errstring + socketError;
				}
			}

			if (!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}
			return 0;
		}

		/// <summary>
		/// Writes binary 32-bit word to register
		/// </summary>
		///
		/// <param name="AxisNum">The number axis which the metrology sensors
		/// connected to [1:2]</param>
		/// <param name="Register">Register address [Min:Max]</param>
		/// <param name="Data">Data word written to register</param>
		/// <param name="Response">Data word read from register</param>
		/// 
		/// <param name="errstring">Error description string</param>
		/// 
		/// <returns>function has successfully completed</returns>
		public int ZygoWriteWord(string  AxisNum,
								string  Register,
								string  Data,
								out string Response,
								out string errstring)
		{
			errstring = string.Empty;
			Response = string.Empty;
			//Socket exist
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string strFunction = "ZygoWriteWord";
			// Data is inserted as trimmed text between Register and the "char*" slot, so AxisNum
			// "2", Register "10" and Data "FF" give "ZygoWriteWord(2,10,FF,char*)". Data must not
			// be null, and it is not checked for format here.
			string strParameters = AxisNum.Trim() 
						+ "," + Register.Trim() + "," + Data.Trim() + "," + "char*";

			string cmd = strFunction + "(" + strParameters;

			cmd += ")";
		
			string strBuf = string.Empty;
			int iRet = m_socket.DeviceQuery(cmd, out strBuf);
			if (iRet == 0)
			{
				if (strBuf.Length > 0) 
				{
					strBuf = strBuf.Trim();
					int error = 0;
					string[] results = strBuf.Split(',');
					if (results.Length >= 2)
					{
						//Convert errorcode to int
						if (int.TryParse(results[0], out error))
						{						
							//Command returned an error code
							if (error != 0)
							{
								errstring = error.ToString();
							}
							else
							{
								// The text the controller sends back after the write is returned
								// in Response, taken from the second field.
								Response = results[1].Trim();
							}						
						}
						else
						{
							errstring = cmd + "() has failed: An Error has occurred during " + results[0] 
								+ " converstion to int type";
						}
						
					}
					else
					{
						errstring = strBuf;
					}

				}
				else 
				{
					LogResponseError("Error_005", out errstring, cmd, strBuf);
				}
			}
			else if (iRet == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (iRet == -1)//receiving
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (socketError.Length > 0)
				{
					errstring = errstring + socketError;
				}
			}

			if (!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}
			return 0;
		}

		/// <summary>
		/// Writes binary 64-bit word to register
		/// </summary>
		///
		/// <param name="AxisNum">The number axis which the metrology sensors
		/// connected to [1:2]</param>
		/// <param name="Register">Register address [Min:Max]</param>
		/// <param name="Data">Data word written to register</param>
		/// <param name="Response">Data word read from register</param>
		/// 
		/// <param name="errstring">Error description string</param>
		/// 
		/// <returns>function has successfully completed</returns>
		public int ZygoWriteLong(string  AxisNum,
								string  Register,
								string  Data,
								out string Response,
								out string errstring)
		{
			errstring = string.Empty;
			Response = string.Empty;
			//Socket exist
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string strFunction = "ZygoWriteLong";
			// Same four-part layout as ZygoWriteWord, sent under the name ZygoWriteLong.
			string strParameters = AxisNum.Trim() 
						+ "," + Register.Trim() + "," + Data.Trim() + "," + "char*";

			string cmd = strFunction + "(" + strParameters;

			cmd += ")";
		
			string strBuf = string.Empty;
			int iRet = m_socket.DeviceQuery(cmd, out strBuf);
			if (iRet == 0)
			{
				if (strBuf.Length > 0) 
				{
					strBuf = strBuf.Trim();
					int error = 0;
					string[] results = strBuf.Split(',');
					if (results.Length >= 2)
					{
						//Convert errorcode to int
						if (int.TryParse(results[0], out error))
						{						
							//Command returned an error code
							if (error != 0)
							{
								errstring = error.ToString();
							}
							else
							{
								// Response is filled from results[1] only when the code is 0;
								// otherwise it stays empty.
								Response = results[1].Trim();
							}						
						}
						else
						{
							errstring = cmd + "() has failed: An Error has occurred during " + results[0] 
								+ " converstion to int type";
						}
						
					}
					else
					{
						errstring = strBuf;
					}

				}
				else 
				{
					LogResponseError("Error_005", out errstring, cmd, strBuf);
				}
			}
			else if (iRet == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (iRet == -1)//receiving
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (socketError.Length > 0)
				{
					errstring = errstring + socketError;
				}
			}

			if (!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}
			return 0;
		}

		/// <summary>
		/// Sends specified command
		/// </summary>
		///
		/// <param name="Command">Command to ZYGO</param>
		/// <param name="Response">Response from ZYGO</param>
		/// 
		/// <param name="errstring">Error description string</param>
		/// 
		/// <returns>function has successfully completed</returns>
		public int ZygoSendAndReceive(string  Command,
								out string Response,
								out string errstring)
		{
			errstring = string.Empty;
			Response = string.Empty;
			//Socket exist
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string strFunction = "ZygoSendAndReceive";
			// Command is embedded as one trimmed argument before the "char*" slot. Commas inside
			// it are not escaped, so they sit in the argument list beside the real separators.
			string strParameters = Command.Trim() 
						+ "," + "char*";

			string cmd = strFunction + "(" + strParameters;

			cmd += ")";
		
			string strBuf = string.Empty;
			int iRet = m_socket.DeviceQuery(cmd, out strBuf);
			if (iRet == 0)
			{
				if (strBuf.Length > 0) 
				{
					strBuf = strBuf.Trim();
					int error = 0;
					// The controller's answer is split on commas like every reply, so only the
					// text up to its first comma after the code can reach Response.
					string[] results = strBuf.Split(',');
					if (results.Length >= 2)
					{
						//Convert errorcode to int
						if (int.TryParse(results[0], out error))
						{						
							//Command returned an error code
							if (error != 0)
							{
								errstring = error.ToString();
							}
							else
							{
								// Response is the trimmed second field; any extra fields are
								// dropped.
								Response = results[1].Trim();
							}						
						}
						else
						{
							errstring = cmd + "() has failed: An Error has occurred during " + results[0] 
								+ " converstion to int type";
						}
						
					}
					else
					{
						errstring = strBuf;
					}

				}
				else 
				{
					LogResponseError("Error_005", out errstring, cmd, strBuf);
				}
			}
			else if (iRet == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (iRet == -1)//receiving
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (socketError.Length > 0)
				{
					errstring = errstring + socketError;
				}
			}

			if (!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}
			return 0;
		}

		/// <summary>
		/// return to normal synchronization between ESP and ZYGO 
		/// </summary>
		///
		/// <param name="errstring">Error description string</param>
		/// 
		/// <returns>function has successfully completed</returns>
		public int ZygoDisconnectFromServer(out string errstring)
		{
			errstring = string.Empty;
	
			
			//Socket exist
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string strFunction = "ZygoDisconnectFromServer";

            // An empty parameter string gives "ZygoDisconnectFromServer()".
            string strParameters = string.Empty;

			string cmd = strFunction + "(" + strParameters;

			cmd += ")";
		
			string strBuf = string.Empty;
			// As with ZygoConnectToServer, only the error code in the reply decides the result.
			int iRet = m_socket.DeviceQuery(cmd, out strBuf);
			if (iRet == 0)
			{
				if (strBuf.Length > 0) 
				{
					strBuf = strBuf.Trim();
					int error = 0;
					string[] results = strBuf.Split(',');
					if (results.Length >= 2)
					{
						//Convert errorcode to int
						if (int.TryParse(results[0], out error))
						{						
							//Command returned an error code
							if (error != 0)
							{
								errstring = error.ToString();
							}						
						}
						else
						{
							errstring = cmd + "() has failed: An Error has occurred during " + results[0] + " converstion to int type";
						}
						
					}
					else
					{
						errstring = strBuf;
					}

				}
				else 
				{
					LogResponseError("Error_005", out errstring, cmd, strBuf);
				}
			}
			else if (iRet == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (iRet == -1)//receiving
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (socketError.Length > 0)
				{
					errstring = errstring + socketError;
				}
			}

			if (!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}
			return 0;
		}

		/// <summary>
		/// Gets Zygo interferometer communication status
		/// </summary>
		///
		/// <param name="EthernetCommunicationStatus">Status [0:OK - 1:NOK]</param>
		/// 
		/// <param name="errstring">Error description string</param>
		/// 
		/// <returns>function has successfully completed</returns>
		public int ZygoEthernetCommunicationStatusGet(out int EthernetCommunicationStatus,
								out string errstring)
		{
			errstring = string.Empty;
			// int.MinValue marks the status as not read, and it is left in place on every failure
			// path.
			EthernetCommunicationStatus = int.MinValue;
	
			
			//Socket exist
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string strFunction = "ZygoEthernetCommunicationStatusGet";

            // A single "int*" slot gives "ZygoEthernetCommunicationStatusGet(int*)".
            string strParameters = "int*";

			string cmd = strFunction + "(" + strParameters;

			cmd += ")";
		
			string strBuf = string.Empty;
			int iRet = m_socket.DeviceQuery(cmd, out strBuf);
			if (iRet == 0)
			{
				if (strBuf.Length > 0) 
				{
					strBuf = strBuf.Trim();
					int error = 0;
					string[] results = strBuf.Split(',');
					if (results.Length >= 2)
					{
						//Convert errorcode to int
						if (int.TryParse(results[0], out error))
						{						
							//Command returned an error code
							if (error != 0)
							{
								errstring = error.ToString();
							}
							else
							//Convert results[1] to EthernetCommunicationStatus
							{
								int iResult;
								// NumberStyles.Any lets int.TryParse accept a value such as "1.0",
								// whose fraction is zero, while "1.5" fails and sets the Int32
								// conversion message.
								if (int.TryParse(results[1].Trim(),
													NumberStyles.Any,
													CultureInfo.InvariantCulture.NumberFormat,
													out iResult))
								{
									EthernetCommunicationStatus = iResult;
								}
								else
								{
									errstring = cmd + "() has failed: An Error has occurred during " + results[1].Trim() 
										+ " converstion to Int32 type";
								}
							
							}						
						}
						else
						{
							errstring = cmd + "() has failed: An Error has occurred during " + results[0] 
								+ " converstion to int type";
						}
						
					}
					else
					{
						errstring = strBuf;
					}

				}
				else 
				{
					LogResponseError("Error_005", out errstring, cmd, strBuf);
				}
			}
			else if (iRet == -2)//-2
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (iRet == -1)//receiving
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (socketError.Length > 0)
				{
					errstring = errstring + socketError;
				}
			}

			if (!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}
			return 0;
		}

		/// <summary>
		/// Gets Zygo status information with binary coded positions
		/// </summary>
		///
		/// <param name="EthernetCommunicationStatus">Status [0:OK - 1:NOK]</param>
		/// <param name="ZygoAxis1MeasureSignal">Axis 1 measure signal [0:OK - 1:NOK]</param>
		/// <param name="ZygoAxis2MeasureSignal">Axis 2 measure signal [0:OK - 1:NOK]</param>
		/// <param name="ZygoReferenceSignalStatus">Reference signal status [0:OK - 1:NOK]</param>
		/// <param name="ZygoP2BoardStatus">Zygo P2 board status [0:OK - 1:NOK]</param>
		/// 
		/// <param name="errstring">Error description string</param>
		/// 
		/// <returns>function has successfully completed</returns>
		public int ZygoInterferometerStatusGet(out int EthernetCommunicationStatus,
								out int ZygoAxis1MeasureSignal,
								out int ZygoAxis2MeasureSignal,
								out int ZygoReferenceSignalStatus,
								out int ZygoP2BoardStatus,
								out string errstring)
		{
			errstring = string.Empty;
			// All five outputs start at int.MinValue, so a caller can tell which ones were
			// actually stored when the method returns -1.
			EthernetCommunicationStatus = int.MinValue;
			ZygoAxis1MeasureSignal = int.MinValue;
			ZygoAxis2MeasureSignal = int.MinValue;
			ZygoReferenceSignalStatus = int.MinValue;
			ZygoP2BoardStatus = int.MinValue;
	
			
			//Socket exist
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string strFunction = "ZygoInterferometerStatusGet";

            // Five "int*" slots, one per status value, in the same order as the out parameters.
            string strParameters = "int*" + "," + "int*" + "," + "int*" + "," + "int*" + "," + "int*";

			string cmd = strFunction + "(" + strParameters;

			cmd += ")";
		
			string strBuf = string.Empty;
			int iRet = m_socket.DeviceQuery(cmd, out strBuf);
			if (iRet == 0)
			{
				if (strBuf.Length > 0) 
				{
					strBuf = strBuf.Trim();
					int error = 0;
					string[] results = strBuf.Split(',');
					// Six fields are required: the code followed by the five statuses. Any shorter
					// reply is returned verbatim as the error text.
					if (results.Length >= 6)
					{
						//Convert errorcode to int
						if (int.TryParse(results[0], out error))
						{						
							//Command returned an error code
							if (error != 0)
							{
								errstring = error.ToString();
							}
							else
							//First variable conversion
							{
								int iResult;
								// Each status field is parsed on its own, so one bad field does
								// not stop the others from being stored, and errstring ends with
								// the message of the last field that failed. For example, the
								// reply "0,0,0,1,0,0" sets every status to 0 except
								// ZygoAxis2MeasureSignal, which becomes 1.
								if (int.TryParse(results[1].Trim(),
													NumberStyles.Any,
													CultureInfo.InvariantCulture.NumberFormat,
													out iResult))
								{
									EthernetCommunicationStatus = iResult;
								}
								else
								{
									errstring = cmd + "() has failed: An Error has occurred during " + results[1].Trim() 
										+ " converstion to Int32 type";
								}

								// results[2] feeds the axis 1 signal, results[3] the axis 2
								// signal, results[4] the reference signal and results[5] the P2
								// board status.
								if (int.TryParse(results[2].Trim(),
													NumberStyles.Any,
													CultureInfo.InvariantCulture.NumberFormat,
													out iResult))
								{
									ZygoAxis1MeasureSignal = iResult;
								}
								else
								{
									errstring = cmd + "() has failed: An Error has occurred during " + results[2].Trim() 
										+ " converstion to Int32 type";
								}

								if (int.TryParse(results[3].Trim(),
													NumberStyles.Any,
													CultureInfo.InvariantCulture.NumberFormat,
													out iResult))
								{
									ZygoAxis2MeasureSignal = iResult;
								}
								else
								{
									errstring = cmd + "() has failed: An Error has occurred during " + results[3].Trim() 
										+ " converstion to Int32 type";
								}

								if (int.TryParse(results[4].Trim(),
													NumberStyles.Any,
													CultureInfo.InvariantCulture.NumberFormat,
													out iResult))
								{
									ZygoReferenceSignalStatus = iResult;
								}
								else
								{
									errstring = cmd + "() has failed: An Error has occurred during " + results[4].Trim() 
										+ " converstion to Int32 type";
								}

								if (int.TryParse(results[5].Trim(),
													NumberStyles.Any,
													CultureInfo.InvariantCulture.NumberFormat,
													out iResult))
								{
									ZygoP2BoardStatus = iResult;
								}
								else
								{
									errstring = cmd + "() has failed: An Error has occurred during " + results[5].Trim() 
										+ " converstion to Int32 type";
								}
							
							}						
						}
						else
						{
							errstring = cmd + "() has failed: An Error has occurred during " + results[0] 
								+ " converstion to int type";
						}
						
					}
					else
					{
						errstring = strBuf;
					}

				}
				else 
				{
					LogResponseError("Error_005", out errstring, cmd, strBuf);
				}
			}
			else if (iRet == -2)//-2
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (iRet == -1)//receiving
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (socketError.Length > 0)
				{
					errstring = errstring + socketError;
				}
			}

			if (!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}
			return 0;
		}

		/// <summary>
		/// Starts ZYGO measurement and communication
		/// </summary>
		///
		/// <param name="errstring">Error description string</param>
		/// 
		/// <returns>function has successfully completed</returns>
		public int ZygoStartInterferometer(out string errstring)
		{
			errstring = string.Empty;
	
			
			//Socket exist
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string strFunction = "ZygoStartInterferometer";

            // With no arguments the command is "ZygoStartInterferometer()".
            string strParameters = string.Empty;

			string cmd = strFunction + "(" + strParameters;

			cmd += ")";
		
			string strBuf = string.Empty;
			// Same round trip and error mapping as the other argument-free Zygo calls.
			int iRet = m_socket.DeviceQuery(cmd, out strBuf);
			if (iRet == 0)
			{
				if (strBuf.Length > 0) 
				{
					strBuf = strBuf.Trim();
					int error = 0;
					string[] results = strBuf.Split(',');
					if (results.Length >= 2)
					{
						//Convert errorcode to int
						if (int.TryParse(results[0], out error))
						{						
							//Command returned an error code
							if (error != 0)
							{
								errstring = error.ToString();
							}						
						}
						else
						{
							errstring = cmd + "() has failed: An Error has occurred during " + results[0] + " converstion to int type";
						}
						
					}
					else
					{
						errstring = strBuf;
					}

				}
				else 
				{
					LogResponseError("Error_005", out errstring, cmd, strBuf);
				}
			}
			else if (iRet == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (iRet == -1)//receiving
			{
				string socketError = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (socketError.Length > 0)
				{
					errstring = errstring + socketError;
				}
			}

			// errstring decides the result: empty returns 0, and any text from the branches above
			// returns -1.
			if (!string.IsNullOrEmpty(errstring))
			{
				return -1;
			}
			return 0;
		}
	}
}
