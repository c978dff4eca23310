using System;
using System.Globalization;
using System.Text;
using Pelrevan.Communication.TCPIP;
using System.Resources;

namespace CommandInterfaceXPS
{
	/// <summary>
	/// XPS command interface library
	/// </summary>
	public partial class XPS
	{
		#region Trajectories

		/// <summary>
		/// The XYLineArcVerification function verifies if the linear-arc trajectory published on the 
        /// controller is relevant.
		/// </summary>
		/// <param name="GroupName">Name of positioner group</param>
		/// <param name="TrajectoryFileName">Trajectory filename (XXX.trj)</param>
		/// <param name="errstring">error string</param>
		/// <returns>
        /// The XYLineArcVerification function has these return values:
        /// Failure: -1
        /// Success: 0
        /// </returns>
		public int XYLineArcVerification(string GroupName,
			string TrajectoryFileName,
			out string errstring)
		{
			// The outcome is decided only at the end, from errstring. Every failure branch writes
			// a non-empty message, and the method returns 0 when errstring is still empty. Only
			// the null-socket check returns early.
			errstring = string.Empty;

			// Test Global socket
			if (m_socket == null)
			{
				// A null socket returns at once, before any argument is read, so null names cannot
				// throw on this path.
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}

			// Build string command
			string function = "XYLineArcVerification";
			// Trim strips surrounding whitespace from the names. A null name throws
			// NullReferenceException here rather than returning -1, since only the socket is
			// checked first.
			string parameters = GroupName.Trim() + "," +
				TrajectoryFileName.Trim();
			// The command takes the form Name(arg1,arg2), for example
			// XYLineArcVerification(G1,A.trj).
			string commandstring = function + "(" + parameters;
			commandstring += ")";
            
			// Send command
			string buffer = string.Empty;
			// DeviceQuery's return value picks the branch below. 0 means buffer holds a reply, -2
			// is reported as no response, and -1 as a send or receive error.
			int error = m_socket.DeviceQuery(commandstring, out buffer);
			if (error == 0)
			{
				// An empty reply is reported through LogResponseError, which assigns errstring.
				if (buffer.Length > 0)
				{
					// Remove leading and trailing '\n' and '\r'
					buffer = buffer.Trim();
					
					// Set output
					int code = 0;
					// The reply is split on every comma, so fields are matched only by position.
					// Index 0 is the controller status code.
					string[] stringSplitted = buffer.Split(',');
					// A reply with no comma, even a lone status code, is copied into errstring as
					// it stands, and the call fails.
					if (stringSplitted.Length >= 2)
					{
						// Firmware error
						if (int.TryParse(stringSplitted[0], out code))
						{
							// A nonzero status becomes errstring as its decimal text. For example,
							// a reply starting "-8," gives errstring "-8", which a caller can
							// parse back into the controller code.
							if (code != 0)
                                errstring = code.ToString();
						}
						else
						{
							// The status field is not a number, so the raw text goes into the
							// message and the call fails.
							errstring = commandstring +
								"() has failed: An Error has occurred during " +
								stringSplitted[0] + " converstion to int type";
						}
					}
					else
						errstring = buffer;
				}
				else
					LogResponseError("Error_005", out errstring, commandstring, buffer);
			}
			// No response
			else if (error == -2)
				errstring = m_resManager.GetString("Error_001");
			// TCP error (send or receive)
			else if (error == -1)
			{
                // The socket's own message, when it has one, is appended to the localized
                // Error_007 text.
                string socketErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (socketErr.Length > 0)
					errstring += socketErr;
			}

			// Success / Failure
			if (string.IsNullOrEmpty(errstring))
				return 0;
			else
				return -1;
		}

        /// <summary>
        /// The XYLineArcVerificationResultGet function returns limits according to the 
        /// element 'Group’ that was verified by the XYLineArcVerification function.
        /// </summary>
        /// <param name="PositionerName">Name of objective to be read</param>
        /// <param name="FileName">File name</param>
        /// <param name="MinimumPosition">Minimum position (unit)</param>
        /// <param name="MaximumPosition">Maximum position (unit)</param>
        /// <param name="MaximumVelocity">Maximum velocity (unit/s)</param>
        /// <param name="MaximumAcceleration">Maximum acceleration (unit/s²)</param>
        /// <param name="errstring">error string</param>
        /// <returns>
        /// The XYLineArcVerificationResultGet function has these return values:
        /// Failure: -1
        /// Success: 0
        /// </returns>
		public int XYLineArcVerificationResultGet(string PositionerName,
			out string FileName,
            out double MinimumPosition,
            out double MaximumPosition,
			out double MaximumVelocity,
			out double MaximumAcceleration,
			out string errstring)
		{
			// Every out parameter is assigned before the socket check because C# needs them set on
			// each return path. double.MinValue is also what a caller sees in any field this call
			// did not fill: on a null socket, a transport error, a nonzero status or a field that
			// would not parse.
			errstring = string.Empty;
			FileName = string.Empty;
            MinimumPosition = double.MinValue;
            MaximumPosition = double.MinValue;
            MaximumVelocity = double.MinValue;
            MaximumAcceleration = double.MinValue;

			// Test Global socket
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}

			// Build string command
			string function = "XYLineArcVerificationResultGet";
			// Each placeholder after the name stands for one value returned by the controller: one
			// char* and four double*. So the reply must hold the status code plus five fields, and
			// the length check below relies on that count. Adding or removing a placeholder means
			// changing that check and the index of every field after it.
			string parameters = PositionerName.Trim() + ",char*,double*,double*,double*,double*";
			string commandstring = function + "(" + parameters;
			commandstring += ")";
            
			// Send command
			string buffer = string.Empty;
			int error = m_socket.DeviceQuery(commandstring, out buffer);
			if (error == 0)
			{
				if (buffer.Length > 0)
				{
					// Remove leading and trailing '\n' and '\r'
					buffer = buffer.Trim();
					
					// Set output
					int code = 0;
					string[] stringSplitted = buffer.Split(',');
					// Six fields: the status code at index 0, then FileName, MinimumPosition,
					// MaximumPosition, MaximumVelocity and MaximumAcceleration at indexes 1 to 5.
					// A shorter reply is returned whole as the error text and no output is
					// touched.
					if (stringSplitted.Length >= 6)
					{
						// Firmware error
						if (int.TryParse(stringSplitted[0], out code))
						{
							// With a nonzero status nothing after index 0 is read. The outputs
							// keep their initial values and errstring carries only the code as
							// text.
							if (code != 0)
                                errstring = code.ToString();
							else
							{
                                // FileName
								FileName = stringSplitted[1].Trim();
                                // MinimumPosition
                                double dMinimumPosition;
                                // The invariant culture makes '.' the decimal separator whatever
                                // the machine locale. NumberStyles.Any also accepts a sign, an
                                // exponent and surrounding spaces, so "-1.5e-3" parses to -0.0015.
                                if (double.TryParse(stringSplitted[2].Trim(), NumberStyles.Any,
                                    NumberFormatInfo.InvariantInfo, out dMinimumPosition))
                                {
                                    MinimumPosition = dMinimumPosition;
                                }
                                else
                                {
                                    // A failed field does not stop the others. Later fields are
                                    // still parsed and assigned, and each failure overwrites
                                    // errstring. So only the last bad field is named, the good
                                    // fields keep their parsed values, and the call returns -1.
                                    errstring = commandstring +
                                        "() has failed: An Error has occurred during " +
                                        stringSplitted[2].Trim() + " converstion to double type";
                                }
                                // MaximumPosition
                                double dMaximumPosition;
                                if (double.TryParse(stringSplitted[3].Trim(), NumberStyles.Any,
                                    NumberFormatInfo.InvariantInfo, out dMaximumPosition))
                                {
                                    MaximumPosition = dMaximumPosition;
                                }
                                else
                                {
                                    errstring = commandstring +
                                        "() has failed: An Error has occurred during " +
                                        stringSplitted[3].Trim() + " converstion to double type";
                                }
                                // MaximumVelocity
                                double dMaximumVelocity;
                                if (double.TryParse(stringSplitted[4].Trim(), NumberStyles.Any,
                                    NumberFormatInfo.InvariantInfo, out dMaximumVelocity))
                                {
                                    MaximumVelocity = dMaximumVelocity;
                                }
                                else
                                {
                                    errstring = commandstring +
                                        "() has failed: An Error has occurred during " +
                                        stringSplitted[4].Trim() + " converstion to double type";
                                }
                                // MaximumAcceleration
                                double dMaximumAcceleration;
                                if (double.TryParse(stringSplitted[5].Trim(), NumberStyles.Any,
                                    NumberFormatInfo.InvariantInfo, out dMaximumAcceleration))
                                {
                                    MaximumAcceleration = dMaximumAcceleration;
                                }
                                else
                                {
                                    errstring = commandstring +
                                        "() has failed: An Error has occurred during " +
                                        stringSplitted[5].Trim() + " converstion to double type";
                                }
							}
						}
						else
						{
							errstring = commandstring +
								"() has failed: An Error has occurred during " +
								stringSplitted[0] + " converstion to int type";
						}
					}
					else
						errstring = buffer;
				}
				else
					LogResponseError("Error_005", out errstring, commandstring, buffer);
			}
			// No response
			else if (error == -2)
				errstring = m_resManager.GetString("Error_001");
			// TCP error (send or receive)
			else if (error == -1)
			{
                string socketErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (socketErr.Length > 0)
					errstring += socketErr;
			}

			// Success / Failure
			if (string.IsNullOrEmpty(errstring))
				return 0;
			else
				return -1;
		}

		/// <summary>
		/// The XYLineArcExecution function runs the tragectory profile under nonrealtime.
		/// </summary>
		/// <param name="GroupName">Name of XY group</param>
		/// <param name="TrajectoryFileName">Trajectory filename (XXX.trj)</param>
		/// <param name="Velocity">Admissible velocity (unit/s)</param>
		/// <param name="Acceleration">Admissible acceleration (unit/s²)</param>
		/// <param name="ExecutionNumber">Execution number</param>
		/// <param name="errstring">error string</param>
		/// <returns>
        /// The XYLineArcExecution function has these return values:
        /// Failure: -1
        /// Success: 0
        /// </returns>
		public int XYLineArcExecution(string GroupName,
			string TrajectoryFileName,
			double Velocity, 
			double Acceleration,
			int ExecutionNumber,
			out string errstring)
		{
			// The command's outcome depends only on the controller status. Nothing is read from
			// the reply beyond index 0.
			errstring = string.Empty;

			// Test Global socket
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}

			// Build string command
			string function = "XYLineArcExecution";
			// Numbers are written with m_strPrecision under the invariant culture so the decimal
			// mark is always '.'. Under a comma-decimal locale, 2.5 would print as "2,5" and add
			// an extra argument to this comma-separated list. ExecutionNumber goes last, as a
			// plain integer.
			string parameters =
				GroupName.Trim() + "," +
				TrajectoryFileName.Trim() + "," +
				Velocity.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + 
                Acceleration.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," +
                ExecutionNumber.ToString(CultureInfo.InvariantCulture);
			string commandstring = function + "(" + parameters;
			commandstring += ")";

			// Send command
			string buffer = string.Empty;
			int error = m_socket.DeviceQuery(commandstring, out buffer);
			if (error == 0)
			{
				if (buffer.Length > 0)
				{
					// Remove leading and trailing '\n' and '\r'
					buffer = buffer.Trim();
					
					// Set output
					int code = 0;
					string[] stringSplitted = buffer.Split(',');
					if (stringSplitted.Length >= 2)
					{
						// Firmware error
						if (int.TryParse(stringSplitted[0], out code))
						{
							if (code != 0)
                                errstring = code.ToString();
						}
						else
						{
							errstring = commandstring +
								"() has failed: An Error has occurred during " +
								stringSplitted[0] + " converstion to int type";
						}
					}
					else
						errstring = buffer;
				}
				else
					LogResponseError("Error_005", out errstring, commandstring, buffer);
			}
			// No response
			else if (error == -2)
				errstring = m_resManager.GetString("Error_001");
			// TCP error (send or receive)
			else if (error == -1)
			{
                string socketErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (socketErr.Length > 0)
					errstring += socketErr;
			}
			// Success / Failure
			if (string.IsNullOrEmpty(errstring))
				return 0;
			else
				return -1;
		}

		/// <summary>
		/// This function returns the execution parameters.
		/// </summary>
		/// <param name="GroupName">Name of XY group</param>
		/// <param name="FileName">File name</param>
		/// <param name="Velocity">Admissible velocity (unit/s)</param>
		/// <param name="Acceleration">Admissible acceleration (unit/s²)</param>
		/// <param name="CurrentElementNumber">Number of the last executed element</param>
		/// <param name="errstring">error string</param>
		/// <returns>
        /// The XYLineArcParametersGet function has these return values:
        /// Failure: -1
        /// Success: 0
        /// </returns>
		public int XYLineArcParametersGet(string GroupName,
			out string FileName,
			out double Velocity, 
			out double Acceleration,
			out int CurrentElementNumber,
			out string errstring)
		{
			// Outputs start at their type's MinValue, so CurrentElementNumber reads int.MinValue
			// unless the reply fills it. That includes a nonzero status, where nothing is parsed.
			errstring = string.Empty;
			FileName = string.Empty;
            Velocity = double.MinValue;
            Acceleration = double.MinValue;
            CurrentElementNumber = int.MinValue;

			// Test Global socket
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}

			// Build string command
			string function = "XYLineArcParametersGet";
			// Four placeholders: char*, double*, double* and int*. The reply is expected to carry
			// the status code plus four values, five fields in all.
			string parameters = GroupName.Trim() + ",char*,double*,double*,int*";
			string commandstring = function + "(" + parameters;
			commandstring += ")";
            
			// Send command
			string buffer = string.Empty;
			int error = m_socket.DeviceQuery(commandstring, out buffer);
			if (error == 0)
			{
				if (buffer.Length > 0)
				{
					// Remove leading and trailing '\n' and '\r'
					buffer = buffer.Trim();
					
					// Set output
					int code = 0;
					string[] stringSplitted = buffer.Split(',');
					// Index 0 is the status, then FileName at 1, Velocity at 2, Acceleration at 3
					// and CurrentElementNumber at 4.
					if (stringSplitted.Length >= 5)
					{
						// Firmware error
						if (int.TryParse(stringSplitted[0], out code))
						{
							if (code != 0)
                                errstring = code.ToString();
							else
							{
                                // FileName
								FileName = stringSplitted[1].Trim();
                                // Velocity
                                double dVelocity;
                                // The same invariant parsing as the other double fields. A bad
                                // value leaves Velocity at double.MinValue and sets errstring, but
                                // parsing continues with the next field.
                                if (double.TryParse(stringSplitted[2].Trim(), NumberStyles.Any,
                                    NumberFormatInfo.InvariantInfo, out dVelocity))
                                {
                                    Velocity = dVelocity;
                                }
                                else
                                {
                                    errstring = commandstring +
                                        "() has failed: An Error has occurred during " +
                                        stringSplitted[2].Trim() + " converstion to double type";
                                }
                                // Acceleration
                                double dAcceleration;
                                if (double.TryParse(stringSplitted[3].Trim(), NumberStyles.Any,
                                    NumberFormatInfo.InvariantInfo, out dAcceleration))
                                {
                                    Acceleration = dAcceleration;
                                }
                                else
                                {
                                    errstring = commandstring +
                                        "() has failed: An Error has occurred during " +
                                        stringSplitted[3].Trim() + " converstion to double type";
                                }
                                // CurrentElementNumber
                                int iCurrentElementNumber;
                                // For an int, NumberStyles.Any allows a decimal point only when
                                // the digits after it are zeros. "12.0" gives 12, while "12.5"
                                // fails and sets errstring. An exponent is accepted too, so "1e2"
                                // gives 100.
                                if (int.TryParse(stringSplitted[4].Trim(), NumberStyles.Any,
                                    NumberFormatInfo.InvariantInfo, out iCurrentElementNumber))
                                {
                                    CurrentElementNumber = iCurrentElementNumber;
                                }
                                else
                                {
                                    errstring = commandstring +
                                        "() has failed: An Error has occurred during " +
                                        stringSplitted[4].Trim() + " converstion to Int32 type";
                                }
							}
						}
						else
						{
							errstring = commandstring +
								"() has failed: An Error has occurred during " +
								stringSplitted[0] + " converstion to int type";
						}
					}
					else
						errstring = buffer;
				}
				else
					LogResponseError("Error_005", out errstring, commandstring, buffer);
			}
			// No response
			else if (error == -2)
				errstring = m_resManager.GetString("Error_001");
			// TCP error (send or receive)
			else if (error == -1)
			{
                string socketErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (socketErr.Length > 0)
					errstring += socketErr;
			}

			// Success / Failure
			if (string.IsNullOrEmpty(errstring))
				return 0;
			else
				return -1;
		}

		/// <summary>
		/// The XYLineArcPulseOutputSet function configures the trigger for the PVT pulse
        /// output signal generation driven by Curve linear-arc trajectory, sets the pulse on/off.
		/// </summary>
		/// <param name="GroupName">Name of XY group</param>
		/// <param name="StartLength">Distance to start length (unit)</param>
		/// <param name="EndLength">Distance to end length (unit)</param>
		/// <param name="PathLengthInterval">Distance to increment (unit)</param>
		/// <param name="errstring">error string</param>
		/// <returns>
        /// The XYLineArcPulseOutputSet function has these return values:
        /// Failure: -1
        /// Success: 0
        /// </returns>
		public int XYLineArcPulseOutputSet(string GroupName,
			double StartLength,
			double EndLength,
			double PathLengthInterval,
			out string errstring)
		{
			// Sends the pulse-output settings and reports only the controller status. Nothing in
			// the reply beyond index 0 is used.
			errstring = string.Empty;

			// Test Global socket
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}

			// Build string command
			string function = "XYLineArcPulseOutputSet";
			// Arguments go in the order StartLength, EndLength, PathLengthInterval, with the same
			// invariant formatting as the other numeric arguments. For example, 0.5 is always sent
			// as "0.5", never "0,5".
			string parameters = GroupName.Trim() + "," +
				StartLength.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," +
                EndLength.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," +
                PathLengthInterval.ToString(m_strPrecision, CultureInfo.InvariantCulture);
			string commandstring = function + "(" + parameters;
			commandstring += ")";
            
			// Send command
			string buffer = string.Empty;
			int error = m_socket.DeviceQuery(commandstring, out buffer);
			if (error == 0)
			{
				if (buffer.Length > 0)
				{
					// Remove leading and trailing '\n' and '\r'
					buffer = buffer.Trim();
					
					// Set output
					int code = 0;
					string[] stringSplitted = buffer.Split(',');
					if (stringSplitted.Length >= 2)
					{
						// Firmware error
						if (int.TryParse(stringSplitted[0], out code))
						{
							if (code != 0)
                                errstring = code.ToString();
						}
						else
						{
							errstring = commandstring +
								"() has failed: An Error has occurred during " +
								stringSplitted[0] + " converstion to int type";
						}
					}
					else
						errstring = buffer;
				}
				else
					LogResponseError("Error_005", out errstring, commandstring, buffer);
			}
			// No response
			else if (error == -2)
				errstring = m_resManager.GetString("Error_001");
			// TCP error (send or receive)
			else if (error == -1)
			{
                string socketErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (socketErr.Length > 0)
					errstring += socketErr;
			}

			// Success / Failure
			if (string.IsNullOrEmpty(errstring))
				return 0;
			else
				return -1;
		}

		/// <summary>
		/// The XYLineArcPulseOutputGet function returns the pulse output parameters set by 
        /// XYLineArcPulseOutputSet function.
		/// </summary>
		/// <param name="GroupName">Name of XY group</param>
		/// <param name="StartLength">Distance to start length (unit)</param>
		/// <param name="EndLength">Distance to end length (unit)</param>
		/// <param name="PathLengthInterval">Distance to increment (unit)</param>
		/// <param name="errstring">error string</param>
		/// <returns>
        /// The XYLineArcPulseOutputGet function has these return values:
        /// Failure: -1
        /// Success: 0
        /// </returns>
		public int XYLineArcPulseOutputGet(string GroupName,
			out double StartLength,
			out double EndLength,
			out double PathLengthInterval,
			out string errstring)
		{
			// All three lengths start at double.MinValue, so a failed call never returns a length
			// that looks valid.
			errstring = string.Empty;
			StartLength = double.MinValue;
            EndLength = double.MinValue;
            PathLengthInterval = double.MinValue;

			// Test Global socket
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}

			// Build string command
			string function = "XYLineArcPulseOutputGet";
			// Three double* placeholders, so the reply needs the status plus three values, four
			// fields in all.
			string parameters = GroupName.Trim() + ",double*,double*,double*";
			string commandstring = function + "(" + parameters;
			commandstring += ")";
            
			// Send command
			string buffer = string.Empty;
			int error = m_socket.DeviceQuery(commandstring, out buffer);
			if (error == 0)
			{
				if (buffer.Length > 0)
				{
					// Remove leading and trailing '\n' and '\r'
					buffer = buffer.Trim();
					
					// Set output
					int code = 0;
					string[] stringSplitted = buffer.Split(',');
					// Index 0 is the status, then StartLength at 1, EndLength at 2 and
					// PathLengthInterval at 3.
					if (stringSplitted.Length >= 4)
					{
						// Firmware error
						if (int.TryParse(stringSplitted[0], out code))
						{
							if (code != 0)
                                errstring = code.ToString();
							else
							{
                                // StartLength
                                double dStartLength;
                                // Each length is parsed on its own. One bad field leaves that
                                // output at double.MinValue while the others are still assigned.
                                if (double.TryParse(stringSplitted[1].Trim(), NumberStyles.Any,
                                    NumberFormatInfo.InvariantInfo, out dStartLength))
                                {
                                    StartLength = dStartLength;
                                }
                                else
                                {
                                    errstring = commandstring +
                                        "() has failed: An Error has occurred during " +
                                        stringSplitted[1].Trim() + " converstion to double type";
                                }
                                // EndLength
                                double dEndLength;
                                if (double.TryParse(stringSplitted[2].Trim(), NumberStyles.Any,
                                    NumberFormatInfo.InvariantInfo, out dEndLength))
                                {
                                    EndLength = dEndLength;
                                }
                                else
                                {
                                    errstring = commandstring +
                                        "() has failed: An Error has occurred during " +
                                        stringSplitted[2].Trim() + " converstion to double type";
                                }
                                // PathLengthInterval
                                double dPathLengthInterval;
                                if (double.TryParse(stringSplitted[3].Trim(), NumberStyles.Any,
                                    NumberFormatInfo.InvariantInfo, out dPathLengthInterval))
                                {
                                    PathLengthInterval = dPathLengthInterval;
                                }
                                else
                                {
                                    errstring = commandstring +
                                        "() has failed: An Error has occurred during " +
                                        stringSplitted[3].Trim() + " converstion to double type";
                                }
							}
						}
						else
						{
							errstring = commandstring +
								"() has failed: An Error has occurred during " +
								stringSplitted[0] + " converstion to int type";
						}
					}
					else
						errstring = buffer;
				}
				else
					LogResponseError("Error_005", out errstring, commandstring, buffer);
			}
			// No response
			else if (error == -2)
				errstring = m_resManager.GetString("Error_001");
			// TCP error (send or receive)
			else if (error == -1)
			{
                string socketErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (socketErr.Length > 0)
					errstring += socketErr;
			}

			// Success / Failure
			if (string.IsNullOrEmpty(errstring))
				return 0;
			else
				return -1;
		}

        /// <summary>
        /// The XYZSplineVerification function verifies if the cubic splines trajectory 
        /// published on the controller is relevant.
        /// </summary>
        /// <param name="GroupName">Name of XYZ group</param>
        /// <param name="TrajectoryFileName">Trajectory filename (XXX.trc)</param>
        /// <param name="errstring">error string</param>
        /// <returns>
        /// The XYZSplineVerification function has these return values:
        /// Failure: -1
        /// Success: 0
        /// </returns>
		public int XYZSplineVerification(string GroupName,
			string TrajectoryFileName,
			out string errstring)
		{
			// Same flow as XYLineArcVerification. Only the command name and the kind of trajectory
			// file differ.
			errstring = string.Empty;

			// Test Global socket
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}

			// Build string command
			string function = "XYZSplineVerification";
			// The group and file names are sent trimmed and in this order, with no other
			// arguments.
			string parameters = GroupName.Trim() + "," +
				TrajectoryFileName.Trim();
			string commandstring = function + "(" + parameters;
			commandstring += ")";
            
			// Send command
			string buffer = string.Empty;
			int error = m_socket.DeviceQuery(commandstring, out buffer);
			if (error == 0)
			{
				if (buffer.Length > 0)
				{
					// Remove leading and trailing '\n' and '\r'
					buffer = buffer.Trim();
					
					// Set output
					int code = 0;
					string[] stringSplitted = buffer.Split(',');
					// Two or more fields are needed before the status is read. A bare reply
					// becomes the error text.
					if (stringSplitted.Length >= 2)
					{
						// Firmware error
						if (int.TryParse(stringSplitted[0], out code))
						{
							if (code != 0)
                                errstring = code.ToString();
						}
						else
						{
							errstring = commandstring +
								"() has failed: An Error has occurred during " +
								stringSplitted[0] + " converstion to int type";
						}
					}
					else
						errstring = buffer;
				}
				else
					LogResponseError("Error_005", out errstring, commandstring, buffer);
			}
			// No response
			else if (error == -2)
				errstring = m_resManager.GetString("Error_001");
			// TCP error (send or receive)
			else if (error == -1)
			{
                string socketErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (socketErr.Length > 0)
					errstring += socketErr;
			}

			// Success / Failure
			if (string.IsNullOrEmpty(errstring))
				return 0;
			else
				return -1;
		}

        /// <summary>
        /// The XYZSplineVerificationResultGet function returns limits according to the 
        /// element 'Group’ that was verified by the XYZSplineVerification function.
        /// </summary>
        /// <param name="PositionerName">Name of objective to be read</param>
        /// <param name="FileName">File name</param>
        /// <param name="MinimumPosition">Minimum position (unit)</param>
        /// <param name="MaximumPosition">Maximum position (unit)</param>
        /// <param name="MaximumVelocity">Maximum velocity (unit/s)</param>
        /// <param name="MaximumAcceleration">Maximum acceleration (unit/s²)</param>
        /// <param name="errstring">error string</param>
        /// <returns>
        /// The XYZSplineVerificationResultGet function has these return values:
        /// Failure: -1
        /// Success: 0
        /// </returns>
		public int XYZSplineVerificationResultGet(string PositionerName,
			out string FileName,
            out double MinimumPosition,
            out double MaximumPosition,
			out double MaximumVelocity,
			out double MaximumAcceleration,
			out string errstring)
		{
			// Same output defaults as XYLineArcVerificationResultGet. Every value left unfilled
			// reads double.MinValue, and FileName reads empty.
			errstring = string.Empty;
			FileName = string.Empty;
            MinimumPosition = double.MinValue;
            MaximumPosition = double.MinValue;
            MaximumVelocity = double.MinValue;
            MaximumAcceleration = double.MinValue;

			// Test Global socket
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}

			// Build string command
			string function = "XYZSplineVerificationResultGet";
			// One char* and four double* placeholders, matched by the six-field check below.
			string parameters = PositionerName.Trim() + ",char*,double*,double*,double*,double*";
			string commandstring = function + "(" + parameters;
			commandstring += ")";
            
			// Send command
			string buffer = string.Empty;
			int error = m_socket.DeviceQuery(commandstring, out buffer);
			if (error == 0)
			{
				if (buffer.Length > 0)
				{
					// Remove leading and trailing '\n' and '\r'
					buffer = buffer.Trim();
					
					// Set output
					int code = 0;
					string[] stringSplitted = buffer.Split(',');
					// Fields are read by fixed index, 1 to 5, after the status at 0.
					if (stringSplitted.Length >= 6)
					{
						// Firmware error
						if (int.TryParse(stringSplitted[0], out code))
						{
							if (code != 0)
                                errstring = code.ToString();
							else
							{
                                // FileName
								FileName = stringSplitted[1].Trim();
                                // MinimumPosition
                                double dMinimumPosition;
                                // Invariant parsing, so the result does not depend on the locale
                                // of the machine running this library.
                                if (double.TryParse(stringSplitted[2].Trim(), NumberStyles.Any,
                                    NumberFormatInfo.InvariantInfo, out dMinimumPosition))
                                {
                                    MinimumPosition = dMinimumPosition;
                                }
                                else
                                {
                                    errstring = commandstring +
                                        "() has failed: An Error has occurred during " +
                                        stringSplitted[2].Trim() + " converstion to double type";
                                }
                                // MaximumPosition
                                double dMaximumPosition;
                                if (double.TryParse(stringSplitted[3].Trim(), NumberStyles.Any,
                                    NumberFormatInfo.InvariantInfo, out dMaximumPosition))
                                {
                                    MaximumPosition = dMaximumPosition;
                                }
                                else
                                {
                                    errstring = commandstring +
                                        "() has failed: An Error has occurred during " +
                                        stringSplitted[3].Trim() + " converstion to double type";
                                }
                                // MaximumVelocity
                                double dMaximumVelocity;
                                if (double.TryParse(stringSplitted[4].Trim(), NumberStyles.Any,
                                    NumberFormatInfo.InvariantInfo, out dMaximumVelocity))
                                {
                                    MaximumVelocity = dMaximumVelocity;
                                }
                                else
                                {
                                    errstring = commandstring +
                                        "() has failed: An Error has occurred during " +
                                        stringSplitted[4].Trim() + " converstion to double type";
                                }
                                // MaximumAcceleration
                                double dMaximumAcceleration;
                                if (double.TryParse(stringSplitted[5].Trim(), NumberStyles.Any,
                                    NumberFormatInfo.InvariantInfo, out dMaximumAcceleration))
                                {
                                    MaximumAcceleration = dMaximumAcceleration;
                                }
                                else
                                {
                                    errstring = commandstring +
                                        "() has failed: An Error has occurred during " +
                                        stringSplitted[5].Trim() + " converstion to double type";
                                }
							}
						}
						else
						{
							errstring = commandstring +
								"() has failed: An Error has occurred during " +
								stringSplitted[0] + " converstion to int type";
						}
					}
					else
						errstring = buffer;
				}
				else
					LogResponseError("Error_005", out errstring, commandstring, buffer);
			}
			// No response
			else if (error == -2)
				errstring = m_resManager.GetString("Error_001");
			// TCP error (send or receive)
			else if (error == -1)
			{
                string socketErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (socketErr.Length > 0)
					errstring += socketErr;
			}

			// Success / Failure
			if (string.IsNullOrEmpty(errstring))
				return 0;
			else
				return -1;
		}

        /// <summary>
        /// The XYZSplineExecution function runs the tragectory profile under nonrealtime.
        /// </summary>
        /// <param name="GroupName">Name of XYZ group</param>
        /// <param name="TrajectoryFileName">Trajectory filename (XXX.trc)</param>
        /// <param name="Velocity">Admissible velocity (unit/s)</param>
        /// <param name="Acceleration">Admissible acceleration (unit/s²)</param>
        /// <param name="errstring">error string</param>
        /// <returns>
        /// The XYZSplineExecution function has these return values:
        /// Failure: -1
        /// Success: 0
        /// </returns>
		public int XYZSplineExecution(string GroupName,
			string TrajectoryFileName,
			double Velocity, 
			double Acceleration,
			out string errstring)
		{
			// Unlike XYLineArcExecution, no execution number is sent. The argument list ends with
			// Acceleration.
			errstring = string.Empty;

			// Test Global socket
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}

			// Build string command
			string function = "XYZSplineExecution";
			// Velocity and Acceleration use m_strPrecision with the invariant culture, keeping '.'
			// as the decimal mark inside the comma-separated list.
			string parameters =
				GroupName.Trim() + "," +
				TrajectoryFileName.Trim() + "," +
				Velocity.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," +
				Acceleration.ToString(m_strPrecision, CultureInfo.InvariantCulture);
			string commandstring = function + "(" + parameters;
			commandstring += ")";
            
			// Send command
			string buffer = string.Empty;
			int error = m_socket.DeviceQuery(commandstring, out buffer);
			if (error == 0)
			{
				if (buffer.Length > 0)
				{
					// Remove leading and trailing '\n' and '\r'
					buffer = buffer.Trim();
					
					// Set output
					int code = 0;
					string[] stringSplitted = buffer.Split(',');
					// A reply without a comma is returned verbatim as errstring and the call
					// fails.
					if (stringSplitted.Length >= 2)
					{
						// Firmware error
						if (int.TryParse(stringSplitted[0], out code))
						{
							if (code != 0)
								errstring = code.ToString();
						}
						else
						{
							errstring = commandstring +
								"() has failed: An Error has occurred during " +
								stringSplitted[0] + " converstion to int type";
						}
					}
					else
						errstring = buffer;
				}
				else
					LogResponseError("Error_005", out errstring, commandstring, buffer);
			}
			// No response
			else if (error == -2)
				errstring = m_resManager.GetString("Error_001");
			// TCP error (send or receive)
			else if (error == -1)
			{
                string socketErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (socketErr.Length > 0)
					errstring += socketErr;
			}
			// Success / Failure
			if (string.IsNullOrEmpty(errstring))
				return 0;
			else
				return -1;
		}

        /// <summary>
        /// This function returns the execution parameters.
        /// </summary>
        /// <param name="GroupName">Name of XYZ group</param>
        /// <param name="FileName">File name</param>
        /// <param name="Velocity">Admissible velocity (unit/s)</param>
        /// <param name="Acceleration">Admissible acceleration (unit/s²)</param>
        /// <param name="CurrentElementNumber">Number of the last executed element</param>
        /// <param name="errstring">error string</param>
        /// <returns>
        /// The XYZSplineParametersGet function has these return values:
        /// Failure: -1
        /// Success: 0
        /// </returns>
		public int XYZSplineParametersGet(string GroupName,
			out string FileName,
			out double Velocity, 
			out double Acceleration,
			out int CurrentElementNumber,
			out string errstring)
		{
			// CurrentElementNumber starts at int.MinValue and the doubles at double.MinValue until
			// the reply fills them.
			errstring = string.Empty;
            FileName = string.Empty;
            Velocity = double.MinValue;
            Acceleration = double.MinValue;
            CurrentElementNumber = int.MinValue;

			// Test Global socket
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}

			// Build string command
			string function = "XYZSplineParametersGet";
			// char*, double*, double*, int*: four values after the status, so five fields are
			// required below.
			string parameters = GroupName.Trim() + ",char*,double*,double*,int*";
			string commandstring = function + "(" + parameters;
			commandstring += ")";
            
			// Send command
			string buffer = string.Empty;
			int error = m_socket.DeviceQuery(commandstring, out buffer);
			if (error == 0)
			{
				if (buffer.Length > 0)
				{
					// Remove leading and trailing '\n' and '\r'
					buffer = buffer.Trim();
					
					// Set output
					int code = 0;
					string[] stringSplitted = buffer.Split(',');
					// Index layout matches XYLineArcParametersGet: FileName 1, Velocity 2,
					// Acceleration 3, CurrentElementNumber 4.
					if (stringSplitted.Length >= 5)
					{
						// Firmware error
						if (int.TryParse(stringSplitted[0], out code))
						{
							if (code != 0)
                                errstring = code.ToString();
							else
							{
                                // FileName
								FileName = stringSplitted[1].Trim();
                                // Velocity
                                double dVelocity;
                                if (double.TryParse(stringSplitted[2].Trim(), NumberStyles.Any,
                                    NumberFormatInfo.InvariantInfo, out dVelocity))
                                {
                                    Velocity = dVelocity;
                                }
                                else
                                {
                                    errstring = commandstring +
                                        "() has failed: An Error has occurred during " +
                                        stringSplitted[2].Trim() + " converstion to double type";
                                }
                                // Acceleration
                                double dAcceleration;
                                if (double.TryParse(stringSplitted[3].Trim(), NumberStyles.Any,
                                    NumberFormatInfo.InvariantInfo, out dAcceleration))
                                {
                                    Acceleration = dAcceleration;
                                }
                                else
                                {
                                    errstring = commandstring +
                                        "() has failed: An Error has occurred during " +
                                        stringSplitted[3].Trim() + " converstion to double type";
                                }
                                // CurrentElementNumber
                                int iCurrentElementNumber;
                                // The element number accepts a decimal point only with zero digits
                                // after it, so "7.0" gives 7 and "7.5" sets errstring.
                                if (int.TryParse(stringSplitted[4].Trim(), NumberStyles.Any,
                                    NumberFormatInfo.InvariantInfo, out iCurrentElementNumber))
                                {
                                    CurrentElementNumber = iCurrentElementNumber;
                                }
                                else
                                {
                                    errstring = commandstring +
                                        "() has failed: An Error has occurred during " +
                                        stringSplitted[4].Trim() + " converstion to Int32 type";
                                }
							}
						}
						else
						{
							errstring = commandstring +
								"() has failed: An Error has occurred during " +
								stringSplitted[0] + " converstion to int type";
						}
					}
					else
						errstring = buffer;
				}
				else
					LogResponseError("Error_005", out errstring, commandstring, buffer);
			}
			// No response
			else if (error == -2)
				errstring = m_resManager.GetString("Error_001");
			// TCP error (send or receive)
			else if (error == -1)
			{
                string socketErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (socketErr.Length > 0)
					errstring += socketErr;
			}
			// Success / Failure
			if (string.IsNullOrEmpty(errstring))
				return 0;
			else
				return -1;
		}

        /// <summary>
        /// The XYZSplinePulseOutputSet function configures the trigger for the PVT pulse
        /// output signal generation driven by CurveXYZSpline trajectory, sets the pulse on/off.
        /// </summary>
        /// <param name="GroupName">Name of XYZ group</param>
        /// <param name="StartLength">Distance to start length (unit)</param>
        /// <param name="EndLength">Distance to end length (unit)</param>
        /// <param name="PathLengthInterval">Distance to increment (unit)</param>
        /// <param name="errstring">error string</param>
        /// <returns>
        /// The XYZSplinePulseOutputSet function has these return values:
        /// Failure: -1
        /// Success: 0
        /// </returns>
		public int XYZSplinePulseOutputSet(string GroupName,
			double StartLength,
			double EndLength,
			double PathLengthInterval,
			out string errstring)
		{
			// Only the status is checked. A zero status with at least two fields returns 0.
			errstring = string.Empty;

			// Test Global socket
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}

			// Build string command
			string function = "XYZSplinePulseOutputSet";
			// Order is StartLength, EndLength, PathLengthInterval, each formatted with the
			// invariant culture.
			string parameters = GroupName.Trim() + "," +
				StartLength.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," +
				EndLength.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," +
				PathLengthInterval.ToString(m_strPrecision, CultureInfo.InvariantCulture);
			string commandstring = function + "(" + parameters;
			commandstring += ")";
            
			// Send command
			string buffer = string.Empty;
			int error = m_socket.DeviceQuery(commandstring, out buffer);
			if (error == 0)
			{
				if (buffer.Length > 0)
				{
					// Remove leading and trailing '\n' and '\r'
					buffer = buffer.Trim();
					
					// Set output
					int code = 0;
					string[] stringSplitted = buffer.Split(',');
					if (stringSplitted.Length >= 2)
					{
						// Firmware error
						if (int.TryParse(stringSplitted[0], out code))
						{
							if (code != 0)
                                errstring = code.ToString();
						}
						else
						{
							errstring = commandstring +
								"() has failed: An Error has occurred during " +
								stringSplitted[0] + " converstion to int type";
						}
					}
					else
						errstring = buffer;
				}
				else
					LogResponseError("Error_005", out errstring, commandstring, buffer);
			}
			// No response
			else if (error == -2)
				errstring = m_resManager.GetString("Error_001");
			// TCP error (send or receive)
			else if (error == -1)
			{
                string socketErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (socketErr.Length > 0)
					errstring += socketErr;
			}

			// Success / Failure
			if (string.IsNullOrEmpty(errstring))
				return 0;
			else
				return -1;
		}

        /// <summary>
        /// The XYZSplinePulseOutputGet function returns the pulse output parameters set by
        /// XYZSplinePulseOutputSet function.
        /// </summary>
        /// <param name="GroupName">Name of XYZ group</param>
        /// <param name="StartLength">Distance to start length (unit)</param>
        /// <param name="EndLength">Distance to end length (unit)</param>
        /// <param name="PathLengthInterval">Distance to increment (unit)</param>
        /// <param name="errstring">error string</param>
        /// <returns>
        /// The XYZSplinePulseOutputGet function has these return values:
        /// Failure: -1
        /// Success: 0
        /// </returns>
		public int XYZSplinePulseOutputGet(string GroupName,
			out double StartLength,
			out double EndLength,
			out double PathLengthInterval,
			out string errstring)
		{
			errstring = string.Empty;
			// The lengths start at double.MinValue and change only when the status is 0 and the
			// field parses.
			StartLength = double.MinValue;
            EndLength = double.MinValue;
            PathLengthInterval = double.MinValue;

			// Test Global socket
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}

			// Build string command
			string function = "XYZSplinePulseOutputGet";
			// Three double* placeholders, so the reply needs four fields.
			string parameters = GroupName.Trim() + ",double*,double*,double*";
			string commandstring = function + "(" + parameters;
			commandstring += ")";
            
			// Send command
			string buffer = string.Empty;
			int error = m_socket.DeviceQuery(commandstring, out buffer);
			if (error == 0)
			{
				if (buffer.Length > 0)
				{
                    // Remove leading and trailing '\n' and '\r'
					buffer =  buffer.Trim();
					
					// Set output
					int code = 0;
					string[] stringSplitted = buffer.Split(',');
					// Index 0 is the status, then the three lengths at 1 to 3 in the order they
					// were set.
					if (stringSplitted.Length >= 4)
					{
						// Firmware error
						if (int.TryParse(stringSplitted[0], out code))
						{
							if (code != 0)
                                errstring = code.ToString();
							else
							{
                                // StartLength
                                double dStartLength;
                                // Each field is parsed independently. errstring ends up naming the
                                // last one that failed.
                                if (double.TryParse(stringSplitted[1].Trim(), NumberStyles.Any,
                                    NumberFormatInfo.InvariantInfo, out dStartLength))
                                {
                                    StartLength = dStartLength;
                                }
                                else
                                {
                                    errstring = commandstring +
                                        "() has failed: An Error has occurred during " +
                                        stringSplitted[1].Trim() + " converstion to double type";
                                }
                                // EndLength
                                double dEndLength;
                                if (double.TryParse(stringSplitted[2].Trim(), NumberStyles.Any,
                                    NumberFormatInfo.InvariantInfo, out dEndLength))
                                {
                                    EndLength = dEndLength;
                                }
                                else
                                {
                                    errstring = commandstring +
                                        "() has failed: An Error has occurred during " +
                                        stringSplitted[2].Trim() + " converstion to double type";
                                }
                                // PathLengthInterval
                                double dPathLengthInterval;
                                if (double.TryParse(stringSplitted[3].Trim(), NumberStyles.Any,
                                    NumberFormatInfo.InvariantInfo, out dPathLengthInterval))
                                {
                                    PathLengthInterval = dPathLengthInterval;
                                }
                                else
                                {
                                    errstring = commandstring +
                                        "() has failed: An Error has occurred during " +
                                        stringSplitted[3].Trim() + " converstion to double type";
                                }
							}
						}
						else
						{
							errstring = commandstring +
								"() has failed: An Error has occurred during " +
								stringSplitted[0] + " converstion to int type";
						}
					}
					else
						errstring = buffer;
				}
				else
					LogResponseError("Error_005", out errstring, commandstring, buffer);
			}
			// No response
			else if (error == -2)
				errstring = m_resManager.GetString("Error_001");
			// TCP error (send or receive)
			else if (error == -1)
			{
                string socketErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (socketErr.Length > 0)
					errstring += socketErr;
			}

			// Success / Failure
			if (string.IsNullOrEmpty(errstring))
				return 0;
			else
				return -1;
		}

		#endregion
		
		#region SingleAxisSlaveMode

		/// <summary>
		/// The SingleAxisSlaveModeEnable function enables the motion of following axis by following master axis motion.
		/// </summary>
		/// <param name="GroupName">Name of XYZ group</param>
		/// <param name="errstring">error string</param>
		/// <returns>
        /// The SingleAxisSlaveModeEnable function has these return values:
        /// Failure: -1
        /// Success: 0
        /// </returns>
		public int SingleAxisSlaveModeEnable(string GroupName, 
			out string errstring)
		{
			// The group name is the only argument. Success depends only on the controller status
			// in the reply.
			errstring = string.Empty;

			// Test Global socket
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}

			// Build string command
			string function = "SingleAxisSlaveModeEnable";
			// A null GroupName throws here once the socket exists, rather than returning -1.
			string parameters = GroupName.Trim();
			string commandstring = function + "(" + parameters;
			commandstring += ")";

			// Send command
			string buffer = string.Empty;
			int error = m_socket.DeviceQuery(commandstring, out buffer);
			if (error == 0)
			{
				if (buffer.Length > 0)
				{
					// Remove leading and trailing '\n' and '\r'
					buffer = buffer.Trim();
					
					// Set output
					int code = 0;
					string[] stringSplitted = buffer.Split(',');
					// A reply with a single field, even "0", is treated as failure and copied into
					// errstring.
					if (stringSplitted.Length >= 2)
					{
						// Firmware error
						if (int.TryParse(stringSplitted[0], out code))
						{
							if (code != 0)
								errstring = code.ToString();
						}
						else
						{
							errstring = commandstring +
								"() has failed: An Error has occurred during " +
								stringSplitted[0] + " converstion to int type";
						}
					}
					else
						errstring = buffer;
				}
				else
					LogResponseError("Error_005", out errstring, commandstring, buffer);
			}
			// No response
			else if (error == -2)
				errstring = m_resManager.GetString("Error_001");
			// TCP error (send or receive)
			else if (error == -1)
			{
                string socketErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (socketErr.Length > 0)
					errstring += socketErr;
			}

			// Success / Failure
			if (string.IsNullOrEmpty(errstring))
				return 0;
			else
				return -1;
		}

		/// <summary>
		/// The SingleAxisSlaveModeDisable function disables the motion of following axis by following master axis motion.
		/// </summary>
		/// <param name="GroupName">Name of XYZ group</param>
		/// <param name="errstring">error string</param>
		/// <returns>
        /// The SingleAxisSlaveModeDisable function has these return values:
        /// Failure: -1
        /// Success: 0
        /// </returns>
		public int SingleAxisSlaveModeDisable(string GroupName, 
			out string errstring)
		{
			// Same flow as SingleAxisSlaveModeEnable, sending the group name alone.
			errstring = string.Empty;

			// Test Global socket
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}

			// Build string command
			string function = "SingleAxisSlaveModeDisable";
			// Trimmed group name only, so the command reads SingleAxisSlaveModeDisable(G1) for a
			// group named G1.
			string parameters = GroupName.Trim();
			string commandstring = function + "(" + parameters;
			commandstring += ")";

			// Send command
			string buffer = string.Empty;
			int error = m_socket.DeviceQuery(commandstring, out buffer);
			if (error == 0)
			{
				if (buffer.Length > 0)
				{
					// Remove leading and trailing '\n' and '\r'
					buffer = buffer.Trim();
					
					// Set output
					int code = 0;
					string[] stringSplitted = buffer.Split(',');
					if (stringSplitted.Length >= 2)
					{
						// Firmware error
						if (int.TryParse(stringSplitted[0], out code))
						{
							if (code != 0)
								errstring = code.ToString();
						}
						else
						{
							errstring = commandstring +
								"() has failed: An Error has occurred during " +
								stringSplitted[0] + " converstion to int type";
						}
					}
					else
						errstring = buffer;
				}
				else
					LogResponseError("Error_005", out errstring, commandstring, buffer);
			}
			// No response
			else if (error == -2)
				errstring = m_resManager.GetString("Error_001");
			// TCP error (send or receive)
			else if (error == -1)
			{
                string socketErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (socketErr.Length > 0)
					errstring += socketErr;
			}

			// Success / Failure
			if (string.IsNullOrEmpty(errstring))
				return 0;
			else
				return -1;
		}

        /// <summary>
        /// The SingleAxisSlaveParametersSet function sets parameters used for 
        /// SingleAxisSlaveModeEnable. 
        /// </summary>
        /// <param name="GroupName">Name of XYZG roup</param>
        /// <param name="PositionerName">Name of following positioner</param>
        /// <param name="Ratio">Ratio between master axis movement unit and following axis movement unit</param>
        /// <param name="errstring">error string</param>
        /// <returns>
        /// The SingleAxisSlaveParametersSet function has these return values:
        /// Failure: -1
        /// Success: 0
        /// </returns>
		public int SingleAxisSlaveParametersSet(string GroupName,
			string PositionerName,
			double Ratio, 
			out string errstring)
		{
			// The arguments are the group, the follower positioner and the ratio. The reply is
			// checked only for its status code.
			errstring = string.Empty;

			// Test Global socket
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}

			// Build string command
			string function = "SingleAxisSlaveParametersSet";
			// Ratio is formatted with m_strPrecision under the invariant culture, so a ratio of
			// 0.5 is sent as "0.5". A comma decimal mark would split it into two arguments.
			string parameters = GroupName.Trim() + "," +
				PositionerName.Trim() + "," +
                Ratio.ToString(m_strPrecision, CultureInfo.InvariantCulture);
			string commandstring = function + "(" + parameters;
			commandstring += ")";

			// Send command
			string buffer = string.Empty;
			int error = m_socket.DeviceQuery(commandstring, out buffer);
			if (error == 0)
			{
				if (buffer.Length > 0)
				{
					// Remove leading and trailing '\n' and '\r'
					buffer = buffer.Trim();
					
					// Set output
					int code = 0;
					string[] stringSplitted = buffer.Split(',');
					// At least two fields are needed before the status is read. Otherwise the raw
					// reply becomes errstring.
					if (stringSplitted.Length >= 2)
					{
						// Firmware error
						if (int.TryParse(stringSplitted[0], out code))
						{
							// A nonzero status is returned as its decimal text in errstring, and
							// the method returns -1.
							if (code != 0)
								errstring = code.ToString();
						}
						else
						{
							errstring = commandstring +
								"() has failed: An Error has occurred during " +
								stringSplitted[0] + " converstion to int type";
						}
					}
					else
						errstring = buffer;
				}
				else
					LogResponseError("Error_005", out errstring, commandstring, buffer);
			}
			// No response
			else if (error == -2)
				errstring = m_resManager.GetString("Error_001");
			// TCP error (send or receive)
			else if (error == -1)
			{
                // Error_007 is used alone when the socket reports no message of its own.
                string socketErr = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (socketErr.Length > 0)
					errstring += socketErr;
			}

			// Success / Failure
			if (string.IsNullOrEmpty(errstring))
				return 0;
			else
				return -1;
		}

		#endregion
	}
}
