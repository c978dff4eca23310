using System;
using System.Net.Sockets;
using System.Threading;
using System.Text;
using System.Resources;
using System.Globalization;
using Pelrevan.Communication;
using Pelrevan.Communication.TCPIP;


namespace CommandInterfaceXPS
{
	/// <summary>
	/// XPS controller driver, TCPIP protocol, main functions
	/// </summary>
    public partial class XPS
    {
        #region Public Method(s) - Microscope LSObjectiv XY XPS Joystick Driver
		/// <summary>
		/// Get steps in X and Y for one initial joystick pulse
		///
		/// Return: 0 = No error (success)
		/// </summary>
		///<param name="vel_y"> (&#62;= 1 / 60 , &#60;= 8) Velocity value to go in Y direction (in mm.s^-1)</param>
		///<param name="errstring">Error message</param>
		public int GetYVelParams(out double vel_y, out string errstring)
        { 
            // Every output starts at a sentinel: errstring empty, vel_y at Double.MinValue. A
            // caller that ignores the return code still sees MinValue if the call failed before
            // parsing. The method returns -1 whenever errstring ends up non-empty and 0 otherwise,
            // so the return value is derived from errstring, not tracked separately.
            errstring = String.Empty;
            vel_y = Double.MinValue;

            // Check connection
            if (m_socket == null)
            {
                // With no socket the method stops here, so no command is sent and vel_y keeps its
                // sentinel.
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Prepare command
            const string cmd_name = "GetYVelParams";
            // "double*" is not a value. It is the placeholder sent to the controller in the slot
            // of an output argument, so the full command reads "GetYVelParams(double*)". The reply
            // is expected to carry the status code followed by the value.
            string cmd_param = "double*";
            string command = cmd_name + "(" + cmd_param;
            command += ")";
            string buffer = string.Empty;

            // Get response
            int iReturnString = m_socket.DeviceQuery(command, out buffer);

            // Analyze response
            if (iReturnString == 0)
            {
                // An empty reply is treated as a failure through LogResponseError. The trim below
                // is applied only after this check, so a reply of blanks alone passes it.
                if (buffer.Length > 0)
                {
                    // Fill output parameters
                    buffer = buffer.Trim();
					int iError_int = 0;
                    // The reply is comma-separated with the controller status in field 0. For one
                    // output at least two fields are needed, for example "0,2.5" gives vel_y =
                    // 2.5. Extra trailing fields are ignored.
                    string[] splitBuffer = buffer.Split(',');
                    if (splitBuffer.Length >= 2)
                    {
                        // Error int
                        if (Int32.TryParse(splitBuffer[0], out iError_int))
                        {
                            // A non-zero controller status is passed back as its decimal text, for
                            // example "-17". The value field is then not read, so vel_y keeps
                            // Double.MinValue.
                            if (iError_int != 0)
                            {
								errstring = iError_int.ToString();
                            }
                            else
                            {
								// vel_y double
								Double vel_y_ForConvert;
								// Values are parsed with the invariant culture, so the decimal
								// separator is always '.'. This matches the comma-separated reply,
								// where a ',' decimal would already have been split into two
								// fields.
								if (Double.TryParse(splitBuffer[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out vel_y_ForConvert))
								{
									vel_y = vel_y_ForConvert;
								}
								else
								{
									// On a parse failure vel_y keeps its sentinel and errstring
									// carries the offending text, which makes the method return
									// -1.
									errstring = command + "() has failed: An Error has occurred during " + splitBuffer[1].Trim() + " converstion to double type";
								}

                            }
                        }
                        else
                        {
                            // Conversion error
                            errstring = command +  "() has failed: An Error has occurred during " + splitBuffer[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Buffer wrong length error(exception)
                        errstring = buffer;
                    }
                }
                else
                {
                    // Empty buffer error
                    LogResponseError("Error_005", out errstring, command, buffer);
                }
            }
            else
            {
                // Error string
                if (iReturnString == -2)
                {
                    // A DeviceQuery result of -2 is reported with the same resource text as a
                    // missing socket.
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (iReturnString == -1)
                {
                    // For -1 the socket's last error text is appended directly after the Error_007
                    // resource text, with no separator added here. When the socket reports
                    // nothing, only the resource text remains.
                    string strTCPLastError = m_socket.GetLastError();

                    errstring = m_resManager.GetString("Error_007");
                    if (strTCPLastError.Length > 0)
                    {
                        errstring = errstring + strTCPLastError;
                    }
                }
            }

            // Error string output
            if (!String.IsNullOrEmpty(errstring))
            {
                // Any text collected above, from a controller status, a parse failure, a short
                // reply or a transport error, turns into -1 here.
                return -1;
            }

            return 0;
        }

		/// <summary>
		/// Set steps in X and Y for one initial joystick pulse
		///
		/// Return: 0 = No error (success)
		/// </summary>
		///<param name="vel_y"> (&#62;= 1 / 60 , &#60;= 8) Velocity value to go in Y direction (in mm.s^-1)</param>
		///<param name="errstring">Error message</param>
		public int SetYVelParams(double vel_y, out string errstring)
        { 
            // A setter returns only status: errstring starts empty, and 0 means the controller
            // acknowledged with status 0.
            errstring = String.Empty;

            // Check connection
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Prepare command
            const string cmd_name = "SetYVelParams";
            // The value is formatted with the invariant culture so it always uses '.' as decimal
            // point. A culture with ',' decimals would insert an extra argument into the
            // comma-separated command. The digit count comes from m_strPrecision.
            string cmd_param = vel_y.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            string command = cmd_name + "(" + cmd_param;
            command += ")";
            string buffer = string.Empty;

            // Get response
            int iReturnString = m_socket.DeviceQuery(command, out buffer);

            // Analyze response
            if (iReturnString == 0)
            {
                if (buffer.Length > 0)
                {
                    // Fill output parameters
                    buffer = buffer.Trim();
					int iError_int = 0;
                    string[] splitBuffer = buffer.Split(',');
                    // Even a setter needs at least two reply fields. A reply with fewer fields is
                    // copied verbatim into errstring, so the method returns -1 whatever that
                    // single field holds.
                    if (splitBuffer.Length >= 2)
                    {
                        // Error int
                        if (Int32.TryParse(splitBuffer[0], out iError_int))
                        {
                            // The controller status is parsed with the current culture and without
                            // NumberStyles, unlike the value fields. Only plain integer text such
                            // as "0" or "-8" is accepted.
                            if (iError_int != 0)
                            {
								errstring = iError_int.ToString();
                            }
                        }
                        else
                        {
                            // Conversion error
                            errstring = command +  "() has failed: An Error has occurred during " + splitBuffer[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Buffer wrong length error(exception)
                        errstring = buffer;
                    }
                }
                else
                {
                    // Empty buffer error
                    LogResponseError("Error_005", out errstring, command, buffer);
                }
            }
            else
            {
                // Error string
                if (iReturnString == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (iReturnString == -1)
                {
                    string strTCPLastError = m_socket.GetLastError();

                    errstring = m_resManager.GetString("Error_007");
                    if (strTCPLastError.Length > 0)
                    {
                        errstring = errstring + strTCPLastError;
                    }
                }
            }

            // Error string output
            if (!String.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

		/// <summary>
		/// Set Velocity in X and Y for path generation by joystick
		///
		/// Return: 0 = No error (success)
		/// </summary>
		///<param name="vx"> (&#62;= 0.0 { mm/s}, &#60;= 5.0 { mm/s}) Velocity value to go in x direction (in mm.s^-1)</param>
		///<param name="vy"> (&#62;= 1 / 60 { mm/s}, &#60;= 8 { mm/s}) Velocity value to go in Y direction (in mm.s^-1)</param>
		///<param name="joystickAck_Timeout_ms"> (&#62;= 0 {ms}, &#60;= 60000 {ms}) Timeout to select Backward / Forward Movement Type instead of Standard Movement Type.</param>
		///<param name="errstring">Error message</param>
		public int SetJogVelocity(double vx, double vy, int joystickAck_Timeout_ms, out string errstring)
        { 
            // Sends vx, vy and the joystick acknowledge timeout in this order. The controller
            // reads the arguments by position, so the order must stay vx, vy, timeout.
            errstring = String.Empty;

            // Check connection
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Prepare command
            const string cmd_name = "SetJogVelocity";
            // The two velocities go through m_strPrecision with the invariant culture. The timeout
            // is an int and is sent as plain invariant digits, for example
            // "SetJogVelocity(<vx>,<vy>,500)" for a 500 ms timeout.
            string cmd_param =
                vx.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," +
                vy.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," +
                joystickAck_Timeout_ms.ToString(CultureInfo.InvariantCulture);
            string command = cmd_name + "(" + cmd_param;
            command += ")";
            string buffer = string.Empty;

            // Get response
            int iReturnString = m_socket.DeviceQuery(command, out buffer);

            // Analyze response
            if (iReturnString == 0)
            {
                if (buffer.Length > 0)
                {
                    // Fill output parameters
                    buffer = buffer.Trim();
					int iError_int = 0;
                    string[] splitBuffer = buffer.Split(',');
                    // Only the status field is used from the reply; anything after it is not read.
                    if (splitBuffer.Length >= 2)
                    {
                        // Error int
                        if (Int32.TryParse(splitBuffer[0], out iError_int))
                        {
                            if (iError_int != 0)
                            {
								errstring = iError_int.ToString();
                            }
                        }
                        else
                        {
                            // Conversion error
                            errstring = command +  "() has failed: An Error has occurred during " + splitBuffer[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Buffer wrong length error(exception)
                        errstring = buffer;
                    }
                }
                else
                {
                    // Empty buffer error
                    LogResponseError("Error_005", out errstring, command, buffer);
                }
            }
            else
            {
                // Error string
                if (iReturnString == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (iReturnString == -1)
                {
                    string strTCPLastError = m_socket.GetLastError();

                    errstring = m_resManager.GetString("Error_007");
                    if (strTCPLastError.Length > 0)
                    {
                        errstring = errstring + strTCPLastError;
                    }
                }
            }

            // Error string output
            if (!String.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

		/// <summary>
		/// Get Velocity in X and Y for path generation by joystick
		///
		/// Return: 0 = No error (success)
		/// </summary>
		///<param name="vx"> (&#62;= 0.0 { mm/s}, &#60;= 5.0 { mm/s}) Velocity value to go in x direction (in mm.s^-1)</param>
		///<param name="vy"> (&#62;= 1 / 60 { mm/s}, &#60;= 8 { mm/s}) Velocity value to go in Y direction (in mm.s^-1)</param>
		///<param name="joystickAck_Timeout_ms"> (&#62;= 0 {ms}, &#60;= 60000 {ms}) Timeout to select Backward / Forward Movement Type instead of Standard Movement Type.</param>
		///<param name="errstring">Error message</param>
		public int GetJogVelocity(out double vx, out double vy, out int joystickAck_Timeout_ms, out string errstring)
        { 
            // All three outputs start at their type's minimum value: Double.MinValue for the
            // velocities, Int32.MinValue for the timeout. An output that was never filled can be
            // recognised by that value.
            errstring = String.Empty;
            vx = Double.MinValue;
            vy = Double.MinValue;
            joystickAck_Timeout_ms = Int32.MinValue;

            // Check connection
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Prepare command
            const string cmd_name = "GetJogVelocity";
            // One placeholder per output, in the order vx, vy, timeout. The reply must follow the
            // same order after the status field.
            string cmd_param = "double*,double*,int*";
            string command = cmd_name + "(" + cmd_param;
            command += ")";
            string buffer = string.Empty;

            // Get response
            int iReturnString = m_socket.DeviceQuery(command, out buffer);

            // Analyze response
            if (iReturnString == 0)
            {
                if (buffer.Length > 0)
                {
                    // Fill output parameters
                    buffer = buffer.Trim();
					int iError_int = 0;
                    string[] splitBuffer = buffer.Split(',');
                    // Four fields are required: the status plus the three outputs, for example
                    // "0,1.2,3.4,500".
                    if (splitBuffer.Length >= 4)
                    {
                        // Error int
                        if (Int32.TryParse(splitBuffer[0], out iError_int))
                        {
                            if (iError_int != 0)
                            {
								errstring = iError_int.ToString();
                            }
                            else
                            {
								// vx double
								Double vx_ForConvert;
								// The fields are parsed one after another and a failure does not
								// stop the rest. Outputs that parsed keep their values, failed
								// ones keep the sentinel, and errstring holds only the message of
								// the last failed field.
								if (Double.TryParse(splitBuffer[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out vx_ForConvert))
								{
									vx = vx_ForConvert;
								}
								else
								{
									errstring = command + "() has failed: An Error has occurred during " + splitBuffer[1].Trim() + " converstion to double type";
								}
								// vy double
								Double vy_ForConvert;
								if (Double.TryParse(splitBuffer[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out vy_ForConvert))
								{
									vy = vy_ForConvert;
								}
								else
								{
									errstring = command + "() has failed: An Error has occurred during " + splitBuffer[2].Trim() + " converstion to double type";
								}
								// joystickAck_Timeout_ms int
								Int32 joystickAck_Timeout_ms_ForConvert;
								// The timeout is parsed as Int32 with NumberStyles.Any, which also
								// lets through signs, whitespace and other number decorations. A
								// decimal such as "500.0" is accepted only when the fraction is
								// zero.
								if (Int32.TryParse(splitBuffer[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out joystickAck_Timeout_ms_ForConvert))
								{
									joystickAck_Timeout_ms = joystickAck_Timeout_ms_ForConvert;
								}
								else
								{
									errstring = command + "() has failed: An Error has occurred during " + splitBuffer[3].Trim() + " converstion to Int32 type";
								}

                            }
                        }
                        else
                        {
                            // Conversion error
                            errstring = command +  "() has failed: An Error has occurred during " + splitBuffer[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Buffer wrong length error(exception)
                        errstring = buffer;
                    }
                }
                else
                {
                    // Empty buffer error
                    LogResponseError("Error_005", out errstring, command, buffer);
                }
            }
            else
            {
                // Error string
                if (iReturnString == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (iReturnString == -1)
                {
                    string strTCPLastError = m_socket.GetLastError();

                    errstring = m_resManager.GetString("Error_007");
                    if (strTCPLastError.Length > 0)
                    {
                        errstring = errstring + strTCPLastError;
                    }
                }
            }

            // Error string output
            if (!String.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

		/// <summary>
		/// Set acceleration acquisition times (x and y) and smooth factors (x and y)
		///
		/// x_acceleration_Time_ms is related to x motor
		/// x_smooth_factor_ms is related to x motor
		/// y_acceleration_Time_ms is related to y motor
		/// y_smooth_factor_ms is related to y motor
		///
		/// These 4 parameters are used to calculate maximum acceleration authorized by XPS. According to these parameters, next calculation are done:
		///
		/// * x_xorigin_x = x_smooth_factor_ms * SmoothCounts / 1000
		///
		/// * x_xorigin_y = x_acceleration_Time_ms * JoystickCycle / 1000
		///
		/// * in white part we could accelerate with x_a1 = ((x_xmax_y - (x_origin_x + x_origin_y))^2 / 2 + x_origin_y^2 / 2) * 1 / (x_origin_y * x_xmax_x)
		///
		/// * in the red part we could accelerate with x_a2 = ((x_xmax_y - (x_origin_x + x_origin_y))^2 / 2 + (x_origin_x^2 + x_origin_y^2 + 2 * x_origin_x * x_origin_y) / 2) * 1 / (x_origin_y * x_xmax_x)
		///
		/// * x_amax =min(x_a1, x_a2)
		///
		/// 
		///
		///
		/// y_xorigin_x = y_smooth_factor_ms * SmoothCounts / 1000
		///
		/// y_xorigin_y = y_acceleration_Time_ms * JoystickCycle / 1000
		///
		/// * in white part we could accelerate with y_a1 = ((y_xmax_y - (y_origin_x + y_origin_y))^2 / 2 + y_origin_y^2 / 2) * 1 / (y_origin_y * y_xmax_x)
		///
		/// * in the red part we could accelerate with y_a2 = ((y_xmax_y - (y_origin_x + y_origin_y))^2 / 2 + (y_origin_x^2 + y_origin_y^2 + 2 * y_origin_x * y_origin_y) / 2) * 1 / (y_origin_y * y_xmax_x)
		///
		/// * y_amax =min(y_a1, y_a2)
		///
		/// Return: 0 = No error (success)
		/// </summary>
		///<param name="x_acceleration_Time_ms"> (&#62;= 0 {ms}, &#60;= 1000 {ms}) Acceleration effect time axe X in ms.</param>
		///<param name="x_smooth_factor_ms"> (&#62;= 0 {ms}, &#60;= 1000 {ms}) Smooth effect time axe X in ms.</param>
		///<param name="y_acceleration_Time_ms"> (&#62;= 0 {ms}, &#60;= 1000 {ms}) Acceleration effect time axe Y in ms.</param>
		///<param name="y_smooth_factor_ms"> (&#62;= 0 {ms}, &#60;= 1000 {ms}) Smooth effect time axe Y in ms.</param>
		///<param name="errstring">Error message</param>
		public int SetJogAcceleration(int x_acceleration_Time_ms, int x_smooth_factor_ms, int y_acceleration_Time_ms, int y_smooth_factor_ms, out string errstring)
        { 
            // The four times are sent as integers in the order x acceleration, x smoothing, y
            // acceleration, y smoothing, for example "SetJogAcceleration(100,50,100,50)". The
            // documented range for each is 0 to 1000 ms, but nothing here checks it; range
            // checking is left to the controller.
            errstring = String.Empty;

            // Check connection
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Prepare command
            const string cmd_name = "SetJogAcceleration";
            // Integers are formatted invariantly, so no group separators or culture-specific signs
            // reach the command.
            string cmd_param =
                x_acceleration_Time_ms.ToString(CultureInfo.InvariantCulture) + "," +
                x_smooth_factor_ms.ToString(CultureInfo.InvariantCulture) + "," +
                y_acceleration_Time_ms.ToString(CultureInfo.InvariantCulture) + "," +
                y_smooth_factor_ms.ToString(CultureInfo.InvariantCulture);
            string command = cmd_name + "(" + cmd_param;
            command += ")";
            string buffer = string.Empty;

            // Get response
            int iReturnString = m_socket.DeviceQuery(command, out buffer);

            // Analyze response
            if (iReturnString == 0)
            {
                if (buffer.Length > 0)
                {
                    // Fill output parameters
                    buffer = buffer.Trim();
					int iError_int = 0;
                    string[] splitBuffer = buffer.Split(',');
                    // As for every setter, a reply needs the status plus one more field; otherwise
                    // the reply text itself becomes the error.
                    if (splitBuffer.Length >= 2)
                    {
                        // Error int
                        if (Int32.TryParse(splitBuffer[0], out iError_int))
                        {
                            if (iError_int != 0)
                            {
								errstring = iError_int.ToString();
                            }
                        }
                        else
                        {
                            // Conversion error
                            errstring = command +  "() has failed: An Error has occurred during " + splitBuffer[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Buffer wrong length error(exception)
                        errstring = buffer;
                    }
                }
                else
                {
                    // Empty buffer error
                    LogResponseError("Error_005", out errstring, command, buffer);
                }
            }
            else
            {
                // Error string
                if (iReturnString == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (iReturnString == -1)
                {
                    string strTCPLastError = m_socket.GetLastError();

                    errstring = m_resManager.GetString("Error_007");
                    if (strTCPLastError.Length > 0)
                    {
                        errstring = errstring + strTCPLastError;
                    }
                }
            }

            // Error string output
            if (!String.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

		/// <summary>
		/// Get acceleration acquisition times (x and y) and smooth factors (x and y)
		///
		/// x_acceleration_Time_ms is related to x motor
		/// x_smooth_factor_ms is related to x motor
		/// y_acceleration_Time_ms is related to y motor
		/// y_smooth_factor_ms is related to y motor
		///
		/// These 4 parameters are used to calculate maximum acceleration authorized by XPS. According to these parameters, next calculation are done:
		///
		/// * x_xorigin_x = x_smooth_factor_ms * SmoothCounts / 1000
		///
		/// * x_xorigin_y = x_acceleration_Time_ms * JoystickCycle / 1000
		///
		/// * in white part we could accelerate with x_a1 = ((x_xmax_y - (x_origin_x + x_origin_y))^2 / 2 + x_origin_y^2 / 2) * 1 / (x_origin_y * x_xmax_x)
		///
		/// * in the red part we could accelerate with x_a2 = ((x_xmax_y - (x_origin_x + x_origin_y))^2 / 2 + (x_origin_x^2 + x_origin_y^2 + 2 * x_origin_x * x_origin_y) / 2) * 1 / (x_origin_y * x_xmax_x)
		///
		/// * x_amax =min(x_a1, x_a2)
		///
		/// 
		///
		///
		/// y_xorigin_x = y_smooth_factor_ms * SmoothCounts / 1000
		///
		/// y_xorigin_y = y_acceleration_Time_ms * JoystickCycle / 1000
		///
		/// * in white part we could accelerate with y_a1 = ((y_xmax_y - (y_origin_x + y_origin_y))^2 / 2 + y_origin_y^2 / 2) * 1 / (y_origin_y * y_xmax_x)
		///
		/// * in the red part we could accelerate with y_a2 = ((y_xmax_y - (y_origin_x + y_origin_y))^2 / 2 + (y_origin_x^2 + y_origin_y^2 + 2 * y_origin_x * y_origin_y) / 2) * 1 / (y_origin_y * y_xmax_x)
		///
		/// * y_amax =min(y_a1, y_a2)
		///
		/// Return: 0 = No error (success)
		/// </summary>
		///<param name="x_acceleration_Time_ms"> (&#62;= 0 {ms}, &#60;= 1000 {ms}) Acceleration effect time axe X in ms.</param>
		///<param name="x_smooth_factor_ms"> (&#62;= 0 {ms}, &#60;= 1000 {ms}) Smooth effect time axe X in ms.</param>
		///<param name="y_acceleration_Time_ms"> (&#62;= 0 {ms}, &#60;= 1000 {ms}) Acceleration effect time axe Y in ms.</param>
		///<param name="y_smooth_factor_ms"> (&#62;= 0 {ms}, &#60;= 1000 {ms}) Smooth effect time axe Y in ms.</param>
		///<param name="errstring">Error message</param>
		public int GetJogAcceleration(out int x_acceleration_Time_ms, out int x_smooth_factor_ms, out int y_acceleration_Time_ms, out int y_smooth_factor_ms, out string errstring)
        { 
            errstring = String.Empty;
            // All four outputs start at Int32.MinValue, so a field that is missing or unparsable
            // is told apart from a real 0 ms setting.
            x_acceleration_Time_ms = Int32.MinValue;
            x_smooth_factor_ms = Int32.MinValue;
            y_acceleration_Time_ms = Int32.MinValue;
            y_smooth_factor_ms = Int32.MinValue;

            // Check connection
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Prepare command
            const string cmd_name = "GetJogAcceleration";
            // Four "int*" placeholders, one per returned time, in the same order as the setter's
            // arguments.
            string cmd_param = "int*,int*,int*,int*";
            string command = cmd_name + "(" + cmd_param;
            command += ")";
            string buffer = string.Empty;

            // Get response
            int iReturnString = m_socket.DeviceQuery(command, out buffer);

            // Analyze response
            if (iReturnString == 0)
            {
                if (buffer.Length > 0)
                {
                    // Fill output parameters
                    buffer = buffer.Trim();
					int iError_int = 0;
                    string[] splitBuffer = buffer.Split(',');
                    // Five fields are required, the status plus four times, for example
                    // "0,100,50,100,50".
                    if (splitBuffer.Length >= 5)
                    {
                        // Error int
                        if (Int32.TryParse(splitBuffer[0], out iError_int))
                        {
                            if (iError_int != 0)
                            {
								errstring = iError_int.ToString();
                            }
                            else
                            {
								// x_acceleration_Time_ms int
								Int32 x_acceleration_Time_ms_ForConvert;
								// Each time is parsed on its own. One bad field leaves its output
								// at Int32.MinValue while the others may still be filled, and
								// errstring keeps only the last failure.
								if (Int32.TryParse(splitBuffer[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out x_acceleration_Time_ms_ForConvert))
								{
									x_acceleration_Time_ms = x_acceleration_Time_ms_ForConvert;
								}
								else
								{
									errstring = command + "() has failed: An Error has occurred during " + splitBuffer[1].Trim() + " converstion to Int32 type";
								}
								// x_smooth_factor_ms int
								Int32 x_smooth_factor_ms_ForConvert;
								if (Int32.TryParse(splitBuffer[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out x_smooth_factor_ms_ForConvert))
								{
									x_smooth_factor_ms = x_smooth_factor_ms_ForConvert;
								}
								else
								{
									errstring = command + "() has failed: An Error has occurred during " + splitBuffer[2].Trim() + " converstion to Int32 type";
								}
								// y_acceleration_Time_ms int
								Int32 y_acceleration_Time_ms_ForConvert;
								if (Int32.TryParse(splitBuffer[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out y_acceleration_Time_ms_ForConvert))
								{
									y_acceleration_Time_ms = y_acceleration_Time_ms_ForConvert;
								}
								else
								{
									errstring = command + "() has failed: An Error has occurred during " + splitBuffer[3].Trim() + " converstion to Int32 type";
								}
								// y_smooth_factor_ms int
								Int32 y_smooth_factor_ms_ForConvert;
								if (Int32.TryParse(splitBuffer[4].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out y_smooth_factor_ms_ForConvert))
								{
									y_smooth_factor_ms = y_smooth_factor_ms_ForConvert;
								}
								else
								{
									errstring = command + "() has failed: An Error has occurred during " + splitBuffer[4].Trim() + " converstion to Int32 type";
								}

                            }
                        }
                        else
                        {
                            // Conversion error
                            errstring = command +  "() has failed: An Error has occurred during " + splitBuffer[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Buffer wrong length error(exception)
                        errstring = buffer;
                    }
                }
                else
                {
                    // Empty buffer error
                    LogResponseError("Error_005", out errstring, command, buffer);
                }
            }
            else
            {
                // Error string
                if (iReturnString == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (iReturnString == -1)
                {
                    string strTCPLastError = m_socket.GetLastError();

                    errstring = m_resManager.GetString("Error_007");
                    if (strTCPLastError.Length > 0)
                    {
                        errstring = errstring + strTCPLastError;
                    }
                }
            }

            // Error string output
            if (!String.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

		/// <summary>
		/// Start Jog
		///
		/// Waveforms calculation are immediate when function is called
		///
		/// Return: 0 = No error (success)
		/// </summary>
		///<param name="errstring">Error message</param>
		public int StartJog(out string errstring)
        { 
            // StartJog takes no arguments and sends the bare "StartJog()". Per its summary, the
            // waveforms are computed when this call is made, so the velocity and acceleration
            // setters are meant to come before it.
            errstring = String.Empty;

            // Check connection
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Prepare command
            const string cmd_name = "StartJog";
            // An empty parameter string still yields the parentheses, which the controller command
            // syntax requires.
            string cmd_param = string.Empty;
            string command = cmd_name + "(" + cmd_param;
            command += ")";
            string buffer = string.Empty;

            // Get response
            int iReturnString = m_socket.DeviceQuery(command, out buffer);

            // Analyze response
            if (iReturnString == 0)
            {
                if (buffer.Length > 0)
                {
                    // Fill output parameters
                    buffer = buffer.Trim();
					int iError_int = 0;
                    string[] splitBuffer = buffer.Split(',');
                    // The acknowledge must carry at least two fields, as for the other setters.
                    if (splitBuffer.Length >= 2)
                    {
                        // Error int
                        if (Int32.TryParse(splitBuffer[0], out iError_int))
                        {
                            if (iError_int != 0)
                            {
								errstring = iError_int.ToString();
                            }
                        }
                        else
                        {
                            // Conversion error
                            errstring = command +  "() has failed: An Error has occurred during " + splitBuffer[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Buffer wrong length error(exception)
                        errstring = buffer;
                    }
                }
                else
                {
                    // Empty buffer error
                    LogResponseError("Error_005", out errstring, command, buffer);
                }
            }
            else
            {
                // Error string
                if (iReturnString == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (iReturnString == -1)
                {
                    string strTCPLastError = m_socket.GetLastError();

                    errstring = m_resManager.GetString("Error_007");
                    if (strTCPLastError.Length > 0)
                    {
                        errstring = errstring + strTCPLastError;
                    }
                }
            }

            // Error string output
            if (!String.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

		/// <summary>
		/// End Jog
		///
		/// Return: 0 = No error (success)
		/// </summary>
		///<param name="errstring">Error message</param>
		public int EndJog(out string errstring)
        { 
            // EndJog sends "EndJog()" and only reports status. A failure leaves errstring set and
            // returns -1; whether the jog actually stopped is not checked here.
            errstring = String.Empty;

            // Check connection
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Prepare command
            const string cmd_name = "EndJog";
            // No arguments; the empty parameter keeps the "()" form.
            string cmd_param = string.Empty;
            string command = cmd_name + "(" + cmd_param;
            command += ")";
            string buffer = string.Empty;

            // Get response
            int iReturnString = m_socket.DeviceQuery(command, out buffer);

            // Analyze response
            if (iReturnString == 0)
            {
                if (buffer.Length > 0)
                {
                    // Fill output parameters
                    buffer = buffer.Trim();
					int iError_int = 0;
                    string[] splitBuffer = buffer.Split(',');
                    if (splitBuffer.Length >= 2)
                    {
                        // Error int
                        if (Int32.TryParse(splitBuffer[0], out iError_int))
                        {
                            if (iError_int != 0)
                            {
								errstring = iError_int.ToString();
                            }
                        }
                        else
                        {
                            // Conversion error
                            errstring = command +  "() has failed: An Error has occurred during " + splitBuffer[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Buffer wrong length error(exception)
                        errstring = buffer;
                    }
                }
                else
                {
                    // Empty buffer error
                    LogResponseError("Error_005", out errstring, command, buffer);
                }
            }
            else
            {
                // Error string
                if (iReturnString == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (iReturnString == -1)
                {
                    string strTCPLastError = m_socket.GetLastError();

                    errstring = m_resManager.GetString("Error_007");
                    if (strTCPLastError.Length > 0)
                    {
                        errstring = errstring + strTCPLastError;
                    }
                }
            }

            // Error string output
            if (!String.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

		/// <summary>
		/// Get corrected current positions of X and Y 
		///
		/// Return: 0 = No error (success)
		/// </summary>
		///<param name="y_position_um"> (&#62;= - 40 . , &#60;= 40 . )  (in &#956;m) Y positions</param>
		///<param name="x_position_um"> (&#62;= - 120 . , &#60;= 120 . )  (in &#956;m) X positions</param>
		///<param name="x1_position_cnts"> X (primary) step counts</param>
		///<param name="x2_position_cnts"> X (secondary) step counts</param>
		///<param name="y_laser_position_cnts"> Y Laser sensor counts</param>
		///<param name="x_laser_position_cnts"> X Laser sensor counts</param>
		///<param name="errstring">Error message</param>
		public int GetCurrentPosition(out double y_position_um, out double x_position_um, out int x1_position_cnts, out int x2_position_cnts, out int y_laser_position_cnts, out int x_laser_position_cnts, out string errstring)
        { 
            // Six outputs, all at their type's minimum value until parsed: two positions in µm and
            // four raw counts.
            errstring = String.Empty;
            y_position_um = Double.MinValue;
            x_position_um = Double.MinValue;
            x1_position_cnts = Int32.MinValue;
            x2_position_cnts = Int32.MinValue;
            y_laser_position_cnts = Int32.MinValue;
            x_laser_position_cnts = Int32.MinValue;

            // Check connection
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Prepare command
            const string cmd_name = "GetCurrentPosition";
            // The placeholder order is y position, x position, x1 counts, x2 counts, y laser
            // counts, x laser counts. The Y position comes before X here, unlike the X-then-Y
            // order used by the zone methods.
            string cmd_param = "double*,double*,int*,int*,int*,int*";
            string command = cmd_name + "(" + cmd_param;
            command += ")";
            string buffer = string.Empty;

            // Get response
            int iReturnString = m_socket.DeviceQuery(command, out buffer);

            // Analyze response
            if (iReturnString == 0)
            {
                if (buffer.Length > 0)
                {
                    // Fill output parameters
                    buffer = buffer.Trim();
					int iError_int = 0;
                    string[] splitBuffer = buffer.Split(',');
                    // Seven fields are required, the status plus six values. A shorter reply is
                    // returned verbatim as the error.
                    if (splitBuffer.Length >= 7)
                    {
                        // Error int
                        if (Int32.TryParse(splitBuffer[0], out iError_int))
                        {
                            if (iError_int != 0)
                            {
								errstring = iError_int.ToString();
                            }
                            else
                            {
								// y_position_um double
								Double y_position_um_ForConvert;
								// Positions are read as doubles in µm. Their documented ranges are
								// ±40 for Y and ±120 for X, but nothing is checked here.
								if (Double.TryParse(splitBuffer[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out y_position_um_ForConvert))
								{
									y_position_um = y_position_um_ForConvert;
								}
								else
								{
									errstring = command + "() has failed: An Error has occurred during " + splitBuffer[1].Trim() + " converstion to double type";
								}
								// x_position_um double
								Double x_position_um_ForConvert;
								if (Double.TryParse(splitBuffer[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out x_position_um_ForConvert))
								{
									x_position_um = x_position_um_ForConvert;
								}
								else
								{
									errstring = command + "() has failed: An Error has occurred during " + splitBuffer[2].Trim() + " converstion to double type";
								}
								// x1_position_cnts int
								Int32 x1_position_cnts_ForConvert;
								// The count fields are Int32, so a count beyond the Int32 range
								// fails TryParse and leaves Int32.MinValue with a conversion
								// message.
								if (Int32.TryParse(splitBuffer[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out x1_position_cnts_ForConvert))
								{
									x1_position_cnts = x1_position_cnts_ForConvert;
								}
								else
								{
									errstring = command + "() has failed: An Error has occurred during " + splitBuffer[3].Trim() + " converstion to Int32 type";
								}
								// x2_position_cnts int
								Int32 x2_position_cnts_ForConvert;
								if (Int32.TryParse(splitBuffer[4].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out x2_position_cnts_ForConvert))
								{
									x2_position_cnts = x2_position_cnts_ForConvert;
								}
								else
								{
									errstring = command + "() has failed: An Error has occurred during " + splitBuffer[4].Trim() + " converstion to Int32 type";
								}
								// y_laser_position_cnts int
								Int32 y_laser_position_cnts_ForConvert;
								if (Int32.TryParse(splitBuffer[5].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out y_laser_position_cnts_ForConvert))
								{
									y_laser_position_cnts = y_laser_position_cnts_ForConvert;
								}
								else
								{
									errstring = command + "() has failed: An Error has occurred during " + splitBuffer[5].Trim() + " converstion to Int32 type";
								}
								// x_laser_position_cnts int
								Int32 x_laser_position_cnts_ForConvert;
								if (Int32.TryParse(splitBuffer[6].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out x_laser_position_cnts_ForConvert))
								{
									x_laser_position_cnts = x_laser_position_cnts_ForConvert;
								}
								else
								{
									errstring = command + "() has failed: An Error has occurred during " + splitBuffer[6].Trim() + " converstion to Int32 type";
								}

                            }
                        }
                        else
                        {
                            // Conversion error
                            errstring = command +  "() has failed: An Error has occurred during " + splitBuffer[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Buffer wrong length error(exception)
                        errstring = buffer;
                    }
                }
                else
                {
                    // Empty buffer error
                    LogResponseError("Error_005", out errstring, command, buffer);
                }
            }
            else
            {
                // Error string
                if (iReturnString == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (iReturnString == -1)
                {
                    string strTCPLastError = m_socket.GetLastError();

                    errstring = m_resManager.GetString("Error_007");
                    if (strTCPLastError.Length > 0)
                    {
                        errstring = errstring + strTCPLastError;
                    }
                }
            }

            // Error string output
            if (!String.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

		/// <summary>
		/// Set zone center and radius (XY Corrector)
		///
		/// Return: 0 = No error (success)
		/// </summary>
		///<param name="x_center_um"> (&#62;= - 120 , &#60;= 120) X zone center position (in &#956;m)</param>
		///<param name="y_center_um"> (&#62;= - 40 , &#60;= 40) Y zone center position (in &#956;m)</param>
		///<param name="radius_um"> (&#62;= 0 {&#956;m}, &#60;= 20 {&#956;m}) Zone radius (in &#956;m)</param>
		///<param name="hysteresis_um"> (&#62;= 0 {&#956;m}, &#60;= 20 {&#956;m}) Hysteresis radius (in &#956;m)</param>
		///<param name="errstring">Error message</param>
		public int SetZone(double x_center_um, double y_center_um, double radius_um, double hysteresis_um, out string errstring)
        { 
            // Sends the zone centre X, centre Y, radius and hysteresis, all in µm and in this
            // order. Each value passes through m_strPrecision, so the precision it sets limits the
            // resolution the controller receives.
            errstring = String.Empty;

            // Check connection
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Prepare command
            const string cmd_name = "SetZone";
            // Invariant formatting keeps '.' as the decimal point. A ',' would shift the radius
            // and hysteresis into the wrong argument slots.
            string cmd_param =
                x_center_um.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," +
                y_center_um.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," +
                radius_um.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," +
                hysteresis_um.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            string command = cmd_name + "(" + cmd_param;
            command += ")";
            string buffer = string.Empty;

            // Get response
            int iReturnString = m_socket.DeviceQuery(command, out buffer);

            // Analyze response
            if (iReturnString == 0)
            {
                if (buffer.Length > 0)
                {
                    // Fill output parameters
                    buffer = buffer.Trim();
					int iError_int = 0;
                    string[] splitBuffer = buffer.Split(',');
                    if (splitBuffer.Length >= 2)
                    {
                        // Error int
                        if (Int32.TryParse(splitBuffer[0], out iError_int))
                        {
                            if (iError_int != 0)
                            {
								errstring = iError_int.ToString();
                            }
                        }
                        else
                        {
                            // Conversion error
                            errstring = command +  "() has failed: An Error has occurred during " + splitBuffer[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Buffer wrong length error(exception)
                        errstring = buffer;
                    }
                }
                else
                {
                    // Empty buffer error
                    LogResponseError("Error_005", out errstring, command, buffer);
                }
            }
            else
            {
                // Error string
                if (iReturnString == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (iReturnString == -1)
                {
                    string strTCPLastError = m_socket.GetLastError();

                    errstring = m_resManager.GetString("Error_007");
                    if (strTCPLastError.Length > 0)
                    {
                        errstring = errstring + strTCPLastError;
                    }
                }
            }

            // Error string output
            if (!String.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

		/// <summary>
		/// Get Zone center and radius (XY Corrector)
		///
		/// Return: 0 = No error (success)
		/// </summary>
		///<param name="x_center_um"> (&#62;= - 120 , &#60;= 120) X zone center position (in &#956;m)</param>
		///<param name="y_center_um"> (&#62;= - 40 , &#60;= 40) Y zone center position (in &#956;m)</param>
		///<param name="radius_um"> (&#62;= 0 {&#956;m}, &#60;= 20 {&#956;m}) Zone radius (in &#956;m)</param>
		///<param name="hysteresis_um"> (&#62;= 0 {&#956;m}, &#60;= 20 {&#956;m}) Hysteresis radius (in &#956;m)</param>
		///<param name="errstring">Error message</param>
		public int GetZone(out double x_center_um, out double y_center_um, out double radius_um, out double hysteresis_um, out string errstring)
        { 
            // All four zone values start at Double.MinValue. A radius or hysteresis left at that
            // value shows that the reply did not deliver it, since the documented ranges start at
            // 0.
            errstring = String.Empty;
            x_center_um = Double.MinValue;
            y_center_um = Double.MinValue;
            radius_um = Double.MinValue;
            hysteresis_um = Double.MinValue;

            // Check connection
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Prepare command
            const string cmd_name = "GetZone";
            // Placeholders in the order centre X, centre Y, radius, hysteresis, matching SetZone's
            // arguments.
            string cmd_param = "double*,double*,double*,double*";
            string command = cmd_name + "(" + cmd_param;
            command += ")";
            string buffer = string.Empty;

            // Get response
            int iReturnString = m_socket.DeviceQuery(command, out buffer);

            // Analyze response
            if (iReturnString == 0)
            {
                if (buffer.Length > 0)
                {
                    // Fill output parameters
                    buffer = buffer.Trim();
					int iError_int = 0;
                    string[] splitBuffer = buffer.Split(',');
                    // Five fields are needed, the status plus four doubles, for example
                    // "0,10.5,-3.2,5,1".
                    if (splitBuffer.Length >= 5)
                    {
                        // Error int
                        if (Int32.TryParse(splitBuffer[0], out iError_int))
                        {
                            if (iError_int != 0)
                            {
								errstring = iError_int.ToString();
                            }
                            else
                            {
								// x_center_um double
								Double x_center_um_ForConvert;
								if (Double.TryParse(splitBuffer[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out x_center_um_ForConvert))
								{
									x_center_um = x_center_um_ForConvert;
								}
								else
								{
									errstring = command + "() has failed: An Error has occurred during " + splitBuffer[1].Trim() + " converstion to double type";
								}
								// y_center_um double
								Double y_center_um_ForConvert;
								if (Double.TryParse(splitBuffer[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out y_center_um_ForConvert))
								{
									y_center_um = y_center_um_ForConvert;
								}
								else
								{
									errstring = command + "() has failed: An Error has occurred during " + splitBuffer[2].Trim() + " converstion to double type";
								}
								// radius_um double
								Double radius_um_ForConvert;
								if (Double.TryParse(splitBuffer[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out radius_um_ForConvert))
								{
									radius_um = radius_um_ForConvert;
								}
								else
								{
									errstring = command + "() has failed: An Error has occurred during " + splitBuffer[3].Trim() + " converstion to double type";
								}
								// hysteresis_um double
								Double hysteresis_um_ForConvert;
								if (Double.TryParse(splitBuffer[4].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out hysteresis_um_ForConvert))
								{
									hysteresis_um = hysteresis_um_ForConvert;
								}
								else
								{
									errstring = command + "() has failed: An Error has occurred during " + splitBuffer[4].Trim() + " converstion to double type";
								}

                            }
                        }
                        else
                        {
                            // Conversion error
                            errstring = command +  "() has failed: An Error has occurred during " + splitBuffer[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Buffer wrong length error(exception)
                        errstring = buffer;
                    }
                }
                else
                {
                    // Empty buffer error
                    LogResponseError("Error_005", out errstring, command, buffer);
                }
            }
            else
            {
                // Error string
                if (iReturnString == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (iReturnString == -1)
                {
                    string strTCPLastError = m_socket.GetLastError();

                    errstring = m_resManager.GetString("Error_007");
                    if (strTCPLastError.Length > 0)
                    {
                        errstring = errstring + strTCPLastError;
                    }
                }
            }

            // Error string output
            if (!String.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

		/// <summary>
		/// Set compensate variable value in X for primary encoder
		///
		/// Return: 0 = No error (success)
		/// </summary>
		///<param name="NameParameter">Parameter name for X (XminRadius, XmaxRadius, XminAngle, XmaxAngle</param>
		///<param name="value"> (&#62;= - 1.79769313486232E+308 , &#60;= 1.79769313486232E+308)  Parameter value</param>
		///<param name="errstring">Error message</param>
		public int SetVarX(string NameParameter, double value, out string errstring)
        { 
            // NameParameter is embedded in the command as text, and Trim on a null reference
            // throws NullReferenceException. The name must therefore be non-null and must not
            // contain ',' or ')', which would split or end the argument list.
            errstring = String.Empty;

            // Check connection
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Prepare command
            const string cmd_name = "SetVarX";
            // Only surrounding whitespace is removed from the name. Its case and content are sent
            // unchanged, and the value follows after one comma.
            string cmd_param =
                NameParameter.Trim()  + "," +
                value.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            string command = cmd_name + "(" + cmd_param;
            command += ")";
            string buffer = string.Empty;

            // Get response
            int iReturnString = m_socket.DeviceQuery(command, out buffer);

            // Analyze response
            if (iReturnString == 0)
            {
                if (buffer.Length > 0)
                {
                    // Fill output parameters
                    buffer = buffer.Trim();
					int iError_int = 0;
                    string[] splitBuffer = buffer.Split(',');
                    if (splitBuffer.Length >= 2)
                    {
                        // Error int
                        if (Int32.TryParse(splitBuffer[0], out iError_int))
                        {
                            if (iError_int != 0)
                            {
								errstring = iError_int.ToString();
                            }
                        }
                        else
                        {
                            // Conversion error
                            errstring = command +  "() has failed: An Error has occurred during " + splitBuffer[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Buffer wrong length error(exception)
                        errstring = buffer;
                    }
                }
                else
                {
                    // Empty buffer error
                    LogResponseError("Error_005", out errstring, command, buffer);
                }
            }
            else
            {
                // Error string
                if (iReturnString == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (iReturnString == -1)
                {
                    string strTCPLastError = m_socket.GetLastError();

                    errstring = m_resManager.GetString("Error_007");
                    if (strTCPLastError.Length > 0)
                    {
                        errstring = errstring + strTCPLastError;
                    }
                }
            }

            // Error string output
            if (!String.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

		/// <summary>
		/// Set compensate variable value in X for secondary encoder
		///
		/// Return: 0 = No error (success)
		/// </summary>
		///<param name="NameParameter">Parameter name for X (XminRadius, XmaxRadius, XminAngle, XmaxAngle</param>
		///<param name="value"> (&#62;= - 1.79769313486232E+308 , &#60;= 1.79769313486232E+308)  Parameter value</param>
		///<param name="errstring">Error message</param>
		public int SetVarXSecondary(string NameParameter, double value, out string errstring)
        { 
            // Same command form as SetVarX, but addressed to the secondary X encoder. Name and
            // value rules are identical: a non-null name without commas or parentheses.
            errstring = String.Empty;

            // Check connection
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Prepare command
            const string cmd_name = "SetVarXSecondary";
            // Name first, then the invariantly formatted value; the controller reads them by
            // position.
            string cmd_param =
                NameParameter.Trim()  + "," +
                value.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            string command = cmd_name + "(" + cmd_param;
            command += ")";
            string buffer = string.Empty;

            // Get response
            int iReturnString = m_socket.DeviceQuery(command, out buffer);

            // Analyze response
            if (iReturnString == 0)
            {
                if (buffer.Length > 0)
                {
                    // Fill output parameters
                    buffer = buffer.Trim();
					int iError_int = 0;
                    string[] splitBuffer = buffer.Split(',');
                    if (splitBuffer.Length >= 2)
                    {
                        // Error int
                        if (Int32.TryParse(splitBuffer[0], out iError_int))
                        {
                            if (iError_int != 0)
                            {
								errstring = iError_int.ToString();
                            }
                        }
                        else
                        {
                            // Conversion error
                            errstring = command +  "() has failed: An Error has occurred during " + splitBuffer[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Buffer wrong length error(exception)
                        errstring = buffer;
                    }
                }
                else
                {
                    // Empty buffer error
                    LogResponseError("Error_005", out errstring, command, buffer);
                }
            }
            else
            {
                // Error string
                if (iReturnString == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (iReturnString == -1)
                {
                    string strTCPLastError = m_socket.GetLastError();

                    errstring = m_resManager.GetString("Error_007");
                    if (strTCPLastError.Length > 0)
                    {
                        errstring = errstring + strTCPLastError;
                    }
                }
            }

            // Error string output
            if (!String.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

		/// <summary>
		/// Set compensate variable value in Y (SmoothCounts, JoystickCycle, FastAcceleMin)
		///
		/// Return: 0 = No error (success)
		/// </summary>
		///<param name="NameParameter">Parameter name for Y (yAccelerationSmoothCounts, yAccelerationJoystickCycle, yAccelerationFastAcceleMin)</param>
		///<param name="value"> (&#62; - 1.79769313486232E+308 )  Parameter value</param>
		///<param name="errstring">Error message</param>
		public int SetVarY(string NameParameter, double value, out string errstring)
        { 
            // Same command form as the X setters, for the Y compensation variables. The name must
            // be non-null and free of ',' and ')'.
            errstring = String.Empty;

            // Check connection
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Prepare command
            const string cmd_name = "SetVarY";
            // The value is formatted with m_strPrecision, so large magnitudes near the double
            // limits are sent in whatever form that format produces.
            string cmd_param =
                NameParameter.Trim()  + "," +
                value.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            string command = cmd_name + "(" + cmd_param;
            command += ")";
            string buffer = string.Empty;

            // Get response
            int iReturnString = m_socket.DeviceQuery(command, out buffer);

            // Analyze response
            if (iReturnString == 0)
            {
                if (buffer.Length > 0)
                {
                    // Fill output parameters
                    buffer = buffer.Trim();
					int iError_int = 0;
                    string[] splitBuffer = buffer.Split(',');
                    if (splitBuffer.Length >= 2)
                    {
                        // Error int
                        if (Int32.TryParse(splitBuffer[0], out iError_int))
                        {
                            if (iError_int != 0)
                            {
								errstring = iError_int.ToString();
                            }
                        }
                        else
                        {
                            // Conversion error
                            errstring = command +  "() has failed: An Error has occurred during " + splitBuffer[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Buffer wrong length error(exception)
                        errstring = buffer;
                    }
                }
                else
                {
                    // Empty buffer error
                    LogResponseError("Error_005", out errstring, command, buffer);
                }
            }
            else
            {
                // Error string
                if (iReturnString == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (iReturnString == -1)
                {
                    string strTCPLastError = m_socket.GetLastError();

                    errstring = m_resManager.GetString("Error_007");
                    if (strTCPLastError.Length > 0)
                    {
                        errstring = errstring + strTCPLastError;
                    }
                }
            }

            // Error string output
            if (!String.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

		/// <summary>
		/// Get compensate variable value in X for primary encoder
		///
		/// Return: 0 = No error (success)
		/// </summary>
		///<param name="NameParameter">Parameter name for X (XminRadius, XmaxRadius, XminAngle, XmaxAngle</param>
		///<param name="value"> (&#62;= - 1.79769313486232E+308 , &#60;= 1.79769313486232E+308)  Parameter value</param>
		///<param name="errstring">Error message</param>
		public int GetVarX(string NameParameter, out double value, out string errstring)
        { 
            // value starts at Double.MinValue. The documented range for X variables includes that
            // number, so only the return code reliably tells a failure from a real result.
            errstring = String.Empty;
            value = Double.MinValue;

            // Check connection
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Prepare command
            const string cmd_name = "GetVarX";
            // The name is sent first and the "double*" placeholder second, giving for example
            // "GetVarX(XminRadius,double*)". The name is trimmed, so a null name throws before
            // anything is sent.
            string cmd_param =
                NameParameter.Trim() 

                + "," + "double*";
            string command = cmd_name + "(" + cmd_param;
            command += ")";
            string buffer = string.Empty;

            // Get response
            int iReturnString = m_socket.DeviceQuery(command, out buffer);

            // Analyze response
            if (iReturnString == 0)
            {
                if (buffer.Length > 0)
                {
                    // Fill output parameters
                    buffer = buffer.Trim();
					int iError_int = 0;
                    string[] splitBuffer = buffer.Split(',');
                    // Two fields are needed, the status plus the value.
                    if (splitBuffer.Length >= 2)
                    {
                        // Error int
                        if (Int32.TryParse(splitBuffer[0], out iError_int))
                        {
                            if (iError_int != 0)
                            {
								errstring = iError_int.ToString();
                            }
                            else
                            {
								// value double
								Double value_ForConvert;
								// The value is parsed invariantly with NumberStyles.Any. A failure
								// leaves Double.MinValue and sets the conversion message.
								if (Double.TryParse(splitBuffer[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value_ForConvert))
								{
									value = value_ForConvert;
								}
								else
								{
									errstring = command + "() has failed: An Error has occurred during " + splitBuffer[1].Trim() + " converstion to double type";
								}

                            }
                        }
                        else
                        {
                            // Conversion error
                            errstring = command +  "() has failed: An Error has occurred during " + splitBuffer[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Buffer wrong length error(exception)
                        errstring = buffer;
                    }
                }
                else
                {
                    // Empty buffer error
                    LogResponseError("Error_005", out errstring, command, buffer);
                }
            }
            else
            {
                // Error string
                if (iReturnString == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (iReturnString == -1)
                {
                    string strTCPLastError = m_socket.GetLastError();

                    errstring = m_resManager.GetString("Error_007");
                    if (strTCPLastError.Length > 0)
                    {
                        errstring = errstring + strTCPLastError;
                    }
                }
            }

            // Error string output
            if (!String.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

		/// <summary>
		/// Get compensate variable value in X for secondary encoder
		///
		/// Return: 0 = No error (success)
		/// </summary>
		///<param name="NameParameter">Parameter name for X (XminRadius, XmaxRadius, XminAngle, XmaxAngle</param>
		///<param name="value"> (&#62;= - 1.79769313486232E+308 , &#60;= 1.79769313486232E+308)  Parameter value</param>
		///<param name="errstring">Error message</param>
		public int GetVarXSecondary(string NameParameter, out double value, out string errstring)
        { 
            // As with GetVarX, the Double.MinValue start value lies inside the documented range,
            // so the return code is the indicator to check.
            errstring = String.Empty;
            value = Double.MinValue;

            // Check connection
            if (m_socket == null)
            {
                errstring = m_resManager.GetString("Error_001");
                return -1;
            }

            // Prepare command
            const string cmd_name = "GetVarXSecondary";
            // Same layout as GetVarX: the trimmed name, then the "double*" placeholder for the
            // secondary encoder's value.
            string cmd_param =
                NameParameter.Trim() 

                + "," + "double*";
            string command = cmd_name + "(" + cmd_param;
            command += ")";
            string buffer = string.Empty;

            // Get response
            int iReturnString = m_socket.DeviceQuery(command, out buffer);

            // Analyze response
            if (iReturnString == 0)
            {
                if (buffer.Length > 0)
                {
                    // Fill output parameters
                    buffer = buffer.Trim();
					int iError_int = 0;
                    string[] splitBuffer = buffer.Split(',');
                    // Two reply fields are required; a shorter reply becomes the error text
                    // verbatim.
                    if (splitBuffer.Length >= 2)
                    {
                        // Error int
                        if (Int32.TryParse(splitBuffer[0], out iError_int))
                        {
                            if (iError_int != 0)
                            {
								errstring = iError_int.ToString();
                            }
                            else
                            {
								// value double
								Double value_ForConvert;
								if (Double.TryParse(splitBuffer[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value_ForConvert))
								{
									value = value_ForConvert;
								}
								else
								{
									errstring = command + "() has failed: An Error has occurred during " + splitBuffer[1].Trim() + " converstion to double type";
								}

                            }
                        }
                        else
                        {
                            // Conversion error
                            errstring = command +  "() has failed: An Error has occurred during " + splitBuffer[0] + " converstion to int type";
                        }
                    }
                    else
                    {
                        // Buffer wrong length error(exception)
                        errstring = buffer;
                    }
                }
                else
                {
                    // Empty buffer error
                    LogResponseError("Error_005", out errstring, command, buffer);
                }
            }
            else
            {
                // Error string
                if (iReturnString == -2)
                {
                    errstring = m_resManager.GetString("Error_001");
                }
                else if (iReturnString == -1)
                {
                    string strTCPLastError = m_socket.GetLastError();

                    errstring = m_resManager.GetString("Error_007");
                    if (strTCPLastError.Length > 0)
                    {
                        errstring = errstring + strTCPLastError;
                    }
                }
            }

            // Error string output
            if (!String.IsNullOrEmpty(errstring))
            {
                return -1;
            }

            return 0;
        }

        #endregion

    }
}
