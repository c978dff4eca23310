/*
 * Exposes notch, phase-correction and spatial notch filter commands of the controller as public
 * methods of the partial XPS class. Each method builds a text command of the form
 * Name(arg,arg,...), sends it with m_socket.DeviceQuery, and reads the comma-separated reply,
 * whose first field is the controller's error code. Get methods put the literal token double* in
 * each output slot and parse the reply fields that follow the code into their out parameters. Set
 * methods format their doubles with m_strPrecision and check only the error code. All of them
 * share m_socket, m_resManager and m_strPrecision, which must be set up before any call. Every
 * method returns 0 or -1, and errstring carries the reason on -1.
 */
using System;
using System.Globalization;

using Pelrevan.Communication.TCPIP;

namespace CommandInterfaceXPS
{
    /// <summary>
    /// Define XPS class
    /// </summary>
    public partial class XPS
    {
        /// <summary>
        /// Gets current notch filter parameters for encoder torque loop.
        /// </summary>
        ///<param name="PositionerName">  Positioner name</param>
        ///<param name="NotchNumber">  Notch number</param>
        ///<param name="NotchFrequency">  Notch frequency (Hz)</param>
        ///<param name="NotchBandwidth">  Notch bandwidth (Hz)</param>
        ///<param name="NotchGain">  Notch gain</param>
        ///<param name="errstring">Error string</param>
        ///<returns>
        /// Returns 0 when command has succeed or -1 on error  
        /// </returns>
        public int PositionerCompensationEncoderNotchFilterGet(string PositionerName, int NotchNumber, out double NotchFrequency, out double NotchBandwidth, out double NotchGain, out string errstring)
        {
            // errstring starts empty because the final check returns -1 only when some branch has
            // written text into it, and each failure path below does.
            errstring = string.Empty;
            // The outputs start at double.MinValue. A call that fails before parsing, or a field
            // that does not parse, leaves this marker value for the caller to see.
            NotchFrequency = double.MinValue;
            NotchBandwidth = double.MinValue;
            NotchGain = double.MinValue;

            //Check if socket exist
            if (m_socket == null)
            {
            	 // Without a socket object nothing can be sent, so the method returns -1 at once.
            	 // It uses the resource text under Error_001, the same text used later when
            	 // DeviceQuery reports -2.
            	 errstring = m_resManager.GetString("Error_001");
                 return -1;
            }


            //Create command
            string commandPrefix = "PositionerCompensationEncoderNotchFilterGet";
            // PositionerName must not be null, since Trim is called on it. Trim removes spaces
            // around the name so they never reach the command text.
            string parameter = PositionerName.Trim() + ","; 
            // Invariant culture keeps the digits and minus sign of the number independent of the
            // thread culture.
            parameter = parameter + NotchNumber.ToString(CultureInfo.InvariantCulture) + ","; 
            // The literal text double* fills each output slot of the argument list. With name
            // "Pos" and number 2, the finished command reads
            // "PositionerCompensationEncoderNotchFilterGet(Pos,2,double*,double*,double*)".
            parameter = parameter + "double*,double*,double*";
            string command = commandPrefix + "(" + parameter;
            command = command + ")";

            string response = string.Empty;
            // DeviceQuery sends the command and returns a status code. The reply text comes back
            // through response and is parsed only when that code is 0.
            int errorCode = m_socket.DeviceQuery(command, out response);

            // These local codes are compared against DeviceQuery's return value: 0 means success,
            // -2 means no socket created, and -1 means the send or receive failed.
            const int SUCCESS = 0;
            const int ERROR_SOCKET_NOT_CREATED = -2;
            const int ERROR_SOCKET_SEND_RECEIVCE = -1;

            if (errorCode == SUCCESS)
            {
                // An empty reply after a successful query is not parsed. It goes to
                // LogResponseError instead.
                if (response.Length > 0)
                {
                	  // Trim leading and trailing spaces
                	  response = response.Trim();
                	  int err = 0;
                	  // The reply is split on commas into the error code followed by one field per
                	  // output. For example, "0,120.5,10,-20" gives four fields.
                	  string[] outputStrings = response.Split(new char[] {','});
                	  // With fewer than four fields the values cannot all be read. The raw reply
                	  // itself becomes errstring, so the call returns -1.
                	  if (outputStrings.Length >= 4)
                	  {
                        // The first field is the controller's error code. It is parsed with the
                        // default integer style, which allows surrounding spaces and a sign.
                        if (Int32.TryParse(outputStrings[0], out err))
						{
							// A non-zero code such as "-17,0,0,0" puts "-17" into errstring and
							// skips the value fields, so all three outputs keep double.MinValue.
							if (err != SUCCESS)
							{
								errstring = err.ToString();
							}
							else
							{
                                  // Each field is parsed on its own, and a failure does not stop
                                  // the later ones. With "0,120.5,abc,-20", frequency becomes
                                  // 120.5, bandwidth stays double.MinValue, gain becomes -20, and
                                  // the call returns -1.
                                  double outputDouble;
								  // NumberStyles.Any with the invariant number format reads '.' as
								  // the decimal point and accepts signs and exponents such as
								  // "1.2e3". A comma cannot reach a field because the reply was
								  // already split on commas.
								  if (Double.TryParse(outputStrings[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out outputDouble))
								  {
									NotchFrequency = outputDouble;
								  }
								  else
								  {
								  	// When several fields fail, each message overwrites the
								  	// previous one, so errstring names only the last failing
								  	// field.
								  	errstring = command + "() has failed: An Error has occurred during " + outputStrings[1].Trim() + " converstion to double type";
								  }
                                  if (Double.TryParse(outputStrings[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out outputDouble))
								  {
									NotchBandwidth = outputDouble;
								  }
								  else
								  {
								  	errstring = command + "() has failed: An Error has occurred during " + outputStrings[2].Trim() + " converstion to double type";
								  }
                                  if (Double.TryParse(outputStrings[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out outputDouble))
								  {
									NotchGain = outputDouble;
								  }
								  else
								  {
								  	errstring = command + "() has failed: An Error has occurred during " + outputStrings[3].Trim() + " converstion to double type";
								  }
							}
						}
						else
						{
							// A first field that is not an integer, for example a text message,
							// stops parsing. Its raw text is quoted in errstring and the outputs
							// stay at double.MinValue.
							errstring = command + "() has failed: An Error has occurred during " + outputStrings[0] + " converstion to int type";
						}
                        
                	  }
                	  else
                	  {
                		  // A short reply is passed back word for word, so any text the controller
                		  // sent reaches the caller unchanged.
                		  errstring = response;
                	  }
                }
                else
                {
                    // LogResponseError receives the resource key Error_005 with the command and
                    // the empty reply, and assigns errstring through its out parameter. Whatever
                    // it writes decides the return value below.
                    LogResponseError("Error_005", out errstring, command, response);
                }
            }
            else if (errorCode == ERROR_SOCKET_NOT_CREATED)
            {
                // DeviceQuery reporting -2 is treated like a missing socket and reuses the
                // Error_001 text.
                errstring = m_resManager.GetString("Error_001");
            }
            else if (errorCode == ERROR_SOCKET_SEND_RECEIVCE)
            {
                // For a send or receive failure, the socket's last error text is appended to the
                // Error_007 resource text, but only when that text is non-empty.
                string errMessage = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (errMessage.Length > 0)
                {
                    errstring = errstring + errMessage;
                }
            }

			// The return value depends only on errstring: any branch that wrote non-empty text
			// gives -1, and an empty errstring gives 0.
			if (!string.IsNullOrEmpty(errstring))
			{
			return -1;
			}

            return 0;
        }


        /// <summary>
        /// Sets corrector notch filter parameters for position feedback loop.
        /// </summary>
        ///<param name="PositionerName">  Positioner name</param>
        ///<param name="NotchNumber">  Notch number</param>
        ///<param name="NotchFrequency">  Notch frequency (Hz)</param>
        ///<param name="NotchBandwidth">  Notch bandwidth (Hz)</param>
        ///<param name="NotchGain">  Notch gain</param>
        ///<param name="errstring">Error string</param>
        ///<returns>
        /// Returns 0 when command has succeed or -1 on error  
        /// </returns>
        public int PositionerCompensationNotchFilterSet(string PositionerName, int NotchNumber, double NotchFrequency, double NotchBandwidth, double NotchGain, out string errstring)
        {
            // Only errstring is an output here. It stays empty unless a failure branch fills it,
            // and it alone decides between 0 and -1.
            errstring = string.Empty;

            //Check if socket exist
            if (m_socket == null)
            {
			     // With no socket, the call ends before any command is built and returns -1 with
			     // the Error_001 text.
			     errstring = m_resManager.GetString("Error_001");
                 return -1;
            }


            //Create command
            string commandPrefix = "PositionerCompensationNotchFilterSet"; 
            // As in the Get methods, PositionerName must be non-null because of the Trim call, and
            // NotchNumber is written as a plain invariant integer.
            string parameter = PositionerName.Trim() + ","; 
            parameter = parameter + NotchNumber.ToString(CultureInfo.InvariantCulture) + ","; 
            // Doubles are formatted with m_strPrecision under invariant culture, so the decimal
            // separator is '.' whatever the thread culture. A ',' separator would add extra
            // arguments to the comma-separated command.
            parameter = parameter + NotchFrequency.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";
            parameter = parameter + NotchBandwidth.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";
            // The last value gets no trailing comma because the closing parenthesis follows. With
            // five arguments, the command holds exactly four commas inside the parentheses.
            parameter = parameter + NotchGain.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            string command = commandPrefix + "(" + parameter;
            command = command + ")";

            string response = string.Empty;
            // The whole exchange is one DeviceQuery round trip. Nothing is sent again on failure;
            // the status code alone selects the branch below.
            int errorCode = m_socket.DeviceQuery(command, out response);

            const int SUCCESS = 0;
            const int ERROR_SOCKET_NOT_CREATED = -2;
            const int ERROR_SOCKET_SEND_RECEIVCE = -1;

            if (errorCode == SUCCESS)
            {
                if (response.Length > 0)
                {
                	  // Trim leading and trailing spaces
                	  response = response.Trim();
                	  int err = 0;
                	  string[] outputStrings = response.Split(new char[] {','});
                	  // A Set reply needs the error code plus at least one more field. A bare "0"
                	  // with no comma splits into one field, is copied into errstring, and makes
                	  // the call return -1.
                	  if (outputStrings.Length >= 2)
                	  {
                        // Only the first field matters for a Set command. Any fields after the
                        // code are ignored.
                        if (Int32.TryParse(outputStrings[0], out err))
						{
							if (err != SUCCESS)
							{
								// A non-zero controller code is returned to the caller as its
								// decimal text, for example "-8", so the caller can match it
								// against the controller's error codes.
								errstring = err.ToString();
							}
						}
						else
						{
							// A non-numeric first field is quoted in the message so the raw reply
							// text is not lost.
							errstring = command + "() has failed: An Error has occurred during " + outputStrings[0] + " converstion to int type";	
						}
                        
                	  }
                	  else
                	  {
                		  errstring = response;
                	  }
                }
                else
                {
                    // An empty reply is reported through LogResponseError with the key Error_005,
                    // as in the Get methods.
                    LogResponseError("Error_005", out errstring, command, response);
                }
            }
            else if (errorCode == ERROR_SOCKET_NOT_CREATED)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (errorCode == ERROR_SOCKET_SEND_RECEIVCE)
            {
                string errMessage = m_socket.GetLastError();
            	// Error_007 plus the socket's last error text, when there is one, describes a
            	// failed send or receive.
            	errstring = m_resManager.GetString("Error_007");
                if (errMessage.Length > 0)
                {
                	errstring = errstring + errMessage;
                }                
            }
			
			// A non-empty errstring from any branch maps to -1; otherwise the Set call reports 0.
			if (!string.IsNullOrEmpty(errstring))
			{
			return -1;
			}

			return 0;
        }


        /// <summary>
        /// Gets current notch filter parameters for position feedback loop.
        /// </summary>
        ///<param name="PositionerName">  Positioner name</param>
        ///<param name="NotchNumber">  Notch number</param>
        ///<param name="NotchFrequency">  Notch frequency (Hz)</param>
        ///<param name="NotchBandwidth">  Notch bandwidth (Hz)</param>
        ///<param name="NotchGain">  Notch gain</param>
        ///<param name="errstring">Error string</param>
        ///<returns>
        /// Returns 0 when command has succeed or -1 on error  
        /// </returns>
        public int PositionerCompensationNotchFilterGet(string PositionerName, int NotchNumber, out double NotchFrequency, out double NotchBandwidth, out double NotchGain, out string errstring)
        {
            // All four outputs are given values before any early return, as the language requires
            // for out parameters. The three doubles use double.MinValue so the caller can spot
            // fields that were never filled.
            errstring = string.Empty;
            NotchFrequency = double.MinValue;
            NotchBandwidth = double.MinValue;
            NotchGain = double.MinValue;

            //Check if socket exist
            if (m_socket == null)
            {
            	 // Returns -1 before building a command when no socket exists; the outputs then
            	 // keep their initial values.
            	 errstring = m_resManager.GetString("Error_001");
                 return -1;
            }


            //Create command
            string commandPrefix = "PositionerCompensationNotchFilterGet";
            // The command has the same shape as the encoder variant, with its own command name:
            // name, number, then three double* output slots.
            string parameter = PositionerName.Trim() + ","; 
            parameter = parameter + NotchNumber.ToString(CultureInfo.InvariantCulture) + ","; 
            // The three double* tokens mark frequency, bandwidth and gain, in that order. The
            // reply fields at indexes 1 to 3 are read in the same order.
            parameter = parameter + "double*,double*,double*";
            string command = commandPrefix + "(" + parameter;
            command = command + ")";

            string response = string.Empty;
            // The reply is read only when DeviceQuery returns 0; the other status codes go to the
            // socket error branches.
            int errorCode = m_socket.DeviceQuery(command, out response);

            const int SUCCESS = 0;
            const int ERROR_SOCKET_NOT_CREATED = -2;
            const int ERROR_SOCKET_SEND_RECEIVCE = -1;

            if (errorCode == SUCCESS)
            {
                // A zero-length reply goes to LogResponseError rather than to the split, which
                // would otherwise yield a single empty field.
                if (response.Length > 0)
                {
                	  // Trim leading and trailing spaces
                	  response = response.Trim();
                	  int err = 0;
                	  // For example, the reply "0,50,5,-10" splits into the code "0" and the
                	  // values 50, 5 and -10.
                	  string[] outputStrings = response.Split(new char[] {','});
                	  // At least four fields are needed: the code plus three values. Extra fields
                	  // beyond index 3 are ignored.
                	  if (outputStrings.Length >= 4)
                	  {
                        if (Int32.TryParse(outputStrings[0], out err))
						{
							// A non-zero controller code becomes errstring as digits, and no
							// output is touched.
							if (err != SUCCESS)
							{
								errstring = err.ToString();
							}
							else
							{
                                  double outputDouble;
								  // Frequency comes from field 1. A parse failure leaves it at
								  // double.MinValue and records the field's text in errstring.
								  if (Double.TryParse(outputStrings[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out outputDouble))
								  {
									NotchFrequency = outputDouble;
								  }
								  else
								  {
								  	errstring = command + "() has failed: An Error has occurred during " + outputStrings[1].Trim() + " converstion to double type";
								  }
                                  // Bandwidth is read from field 2 even if field 1 failed, so one
                                  // bad field does not hide the good ones.
                                  if (Double.TryParse(outputStrings[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out outputDouble))
								  {
									NotchBandwidth = outputDouble;
								  }
								  else
								  {
								  	errstring = command + "() has failed: An Error has occurred during " + outputStrings[2].Trim() + " converstion to double type";
								  }
                                  // Gain is read from field 3. If it fails, its message replaces
                                  // any earlier one in errstring.
                                  if (Double.TryParse(outputStrings[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out outputDouble))
								  {
									NotchGain = outputDouble;
								  }
								  else
								  {
								  	errstring = command + "() has failed: An Error has occurred during " + outputStrings[3].Trim() + " converstion to double type";
								  }
							}
						}
						else
						{
							// A first field that is not an integer makes the whole reply unusable;
							// the message quotes that field.
							errstring = command + "() has failed: An Error has occurred during " + outputStrings[0] + " converstion to int type";
						}
                        
                	  }
                	  else
                	  {
                		  // When fewer than four fields arrive, the raw reply is returned as
                		  // errstring, giving -1.
                		  errstring = response;
                	  }
                }
                else
                {
                    // The Error_005 path runs for an empty reply and leaves errstring as
                    // LogResponseError sets it.
                    LogResponseError("Error_005", out errstring, command, response);
                }
            }
            else if (errorCode == ERROR_SOCKET_NOT_CREATED)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (errorCode == ERROR_SOCKET_SEND_RECEIVCE)
            {
                // On a send or receive failure the socket's own last error message, if any,
                // follows the Error_007 resource text.
                string errMessage = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (errMessage.Length > 0)
                {
                    errstring = errstring + errMessage;
                }
            }

			// Success requires errstring to be empty; any recorded message yields -1, even if some
			// outputs were parsed.
			if (!string.IsNullOrEmpty(errstring))
			{
			return -1;
			}

            return 0;
        }


        /// <summary>
        /// Sets corrector phase filter parameters for position feedback loop.
        /// </summary>
        ///<param name="PositionerName">  Positioner name</param>
        ///<param name="PhaseCorrectionFilterNumber">  Phase correction filter number</param>
        ///<param name="PhaseCorrectionFn">  Phase correction Fn (Hz)</param>
        ///<param name="PhaseCorrectionFd">  Phase correction Fd (Hz)</param>
        ///<param name="PhaseCorrectionGain">  Phase correction gain</param>
        ///<param name="errstring">Error string</param>
        ///<returns>
        /// Returns 0 when command has succeed or -1 on error  
        /// </returns>
        public int PositionerCompensationPhaseCorrectionFilterSet(string PositionerName, int PhaseCorrectionFilterNumber, double PhaseCorrectionFn, double PhaseCorrectionFd, double PhaseCorrectionGain, out string errstring)
        {
            // errstring begins empty; only the branches below write to it.
            errstring = string.Empty;

            //Check if socket exist
            if (m_socket == null)
            {
			     // No socket means no command; -1 is returned with the Error_001 resource text.
			     errstring = m_resManager.GetString("Error_001");
                 return -1;
            }


            //Create command
            string commandPrefix = "PositionerCompensationPhaseCorrectionFilterSet"; 
            // Arguments are the name, the filter number, then three doubles, for example
            // "PositionerCompensationPhaseCorrectionFilterSet(Pos,1,...)" with Fn, Fd and gain
            // after the number.
            string parameter = PositionerName.Trim() + ","; 
            parameter = parameter + PhaseCorrectionFilterNumber.ToString(CultureInfo.InvariantCulture) + ","; 
            // Fn, Fd and gain are written in that order with m_strPrecision and invariant culture,
            // so the decimal point is '.'.
            parameter = parameter + PhaseCorrectionFn.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";
            parameter = parameter + PhaseCorrectionFd.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";
            parameter = parameter + PhaseCorrectionGain.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            string command = commandPrefix + "(" + parameter;
            command = command + ")";

            string response = string.Empty;
            // One query sends the command and collects the reply; the status code chooses the
            // branch below.
            int errorCode = m_socket.DeviceQuery(command, out response);

            const int SUCCESS = 0;
            const int ERROR_SOCKET_NOT_CREATED = -2;
            const int ERROR_SOCKET_SEND_RECEIVCE = -1;

            if (errorCode == SUCCESS)
            {
                if (response.Length > 0)
                {
                	  // Trim leading and trailing spaces
                	  response = response.Trim();
                	  int err = 0;
                	  string[] outputStrings = response.Split(new char[] {','});
                	  // The reply needs at least a code and one more field; anything shorter is
                	  // passed back as errstring.
                	  if (outputStrings.Length >= 2)
                	  {
                        // Only the leading code is read. A value of 0 leaves errstring empty and
                        // the call returns 0.
                        if (Int32.TryParse(outputStrings[0], out err))
						{
							if (err != SUCCESS)
							{
								// A non-zero code is returned as its digit text.
								errstring = err.ToString();
							}
						}
						else
						{
							// A first field that is not numeric is quoted in the message.
							errstring = command + "() has failed: An Error has occurred during " + outputStrings[0] + " converstion to int type";	
						}
                        
                	  }
                	  else
                	  {
                		  errstring = response;
                	  }
                }
                else
                {
                    // An empty reply is reported through LogResponseError under the key Error_005.
                    LogResponseError("Error_005", out errstring, command, response);
                }
            }
            else if (errorCode == ERROR_SOCKET_NOT_CREATED)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (errorCode == ERROR_SOCKET_SEND_RECEIVCE)
            {
                string errMessage = m_socket.GetLastError();
            	// The Error_007 text, optionally followed by the socket's last error, reports the
            	// failed exchange.
            	errstring = m_resManager.GetString("Error_007");
                if (errMessage.Length > 0)
                {
                	errstring = errstring + errMessage;
                }                
            }
			
			// Any message written above turns into -1; an empty errstring gives 0.
			if (!string.IsNullOrEmpty(errstring))
			{
			return -1;
			}

			return 0;
        }


        /// <summary>
        /// Gets current phase filter parameters for position feedback loop.
        /// </summary>
        ///<param name="PositionerName">  Positioner name</param>
        ///<param name="PhaseCorrectionFilterNumber">  Phase correction filter number</param>
        ///<param name="PhaseCorrectionFn">  Phase correction Fn (Hz)</param>
        ///<param name="PhaseCorrectionFd">  Phase correction Fd (Hz)</param>
        ///<param name="PhaseCorrectionGain">  Phase correction gain</param>
        ///<param name="errstring">Error string</param>
        ///<returns>
        /// Returns 0 when command has succeed or -1 on error  
        /// </returns>
        public int PositionerCompensationPhaseCorrectionFilterGet(string PositionerName, int PhaseCorrectionFilterNumber, out double PhaseCorrectionFn, out double PhaseCorrectionFd, out double PhaseCorrectionGain, out string errstring)
        {
            // Fn, Fd and gain start at double.MinValue, so a failed call or an unparsed field
            // remains recognisable.
            errstring = string.Empty;
            PhaseCorrectionFn = double.MinValue;
            PhaseCorrectionFd = double.MinValue;
            PhaseCorrectionGain = double.MinValue;

            //Check if socket exist
            if (m_socket == null)
            {
            	 // Returns -1 right away if there is no socket; the outputs keep double.MinValue.
            	 errstring = m_resManager.GetString("Error_001");
                 return -1;
            }


            //Create command
            string commandPrefix = "PositionerCompensationPhaseCorrectionFilterGet";
            // The command lists the name, the filter number and three double* slots for Fn, Fd and
            // gain.
            string parameter = PositionerName.Trim() + ","; 
            parameter = parameter + PhaseCorrectionFilterNumber.ToString(CultureInfo.InvariantCulture) + ","; 
            parameter = parameter + "double*,double*,double*";
            string command = commandPrefix + "(" + parameter;
            command = command + ")";

            string response = string.Empty;
            // The reply is parsed only after a 0 status from DeviceQuery.
            int errorCode = m_socket.DeviceQuery(command, out response);

            const int SUCCESS = 0;
            const int ERROR_SOCKET_NOT_CREATED = -2;
            const int ERROR_SOCKET_SEND_RECEIVCE = -1;

            if (errorCode == SUCCESS)
            {
                if (response.Length > 0)
                {
                	  // Trim leading and trailing spaces
                	  response = response.Trim();
                	  int err = 0;
                	  // A reply such as "0,100,200,1.5" gives Fn 100, Fd 200 and gain 1.5 from
                	  // fields 1 to 3.
                	  string[] outputStrings = response.Split(new char[] {','});
                	  // Fewer than four fields cannot fill all three outputs, so the raw reply
                	  // becomes the error text.
                	  if (outputStrings.Length >= 4)
                	  {
                        if (Int32.TryParse(outputStrings[0], out err))
						{
							if (err != SUCCESS)
							{
								// A non-zero code stops parsing, and all three outputs stay at
								// double.MinValue.
								errstring = err.ToString();
							}
							else
							{
                                  double outputDouble;
								  // Fn is field 1, parsed with the invariant culture so '.' is the
								  // decimal point.
								  if (Double.TryParse(outputStrings[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out outputDouble))
								  {
									PhaseCorrectionFn = outputDouble;
								  }
								  else
								  {
								  	errstring = command + "() has failed: An Error has occurred during " + outputStrings[1].Trim() + " converstion to double type";
								  }
                                  // Fd is field 2 and is parsed even if Fn failed.
                                  if (Double.TryParse(outputStrings[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out outputDouble))
								  {
									PhaseCorrectionFd = outputDouble;
								  }
								  else
								  {
								  	errstring = command + "() has failed: An Error has occurred during " + outputStrings[2].Trim() + " converstion to double type";
								  }
                                  // Gain is field 3; its failure message would replace an earlier
                                  // one.
                                  if (Double.TryParse(outputStrings[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out outputDouble))
								  {
									PhaseCorrectionGain = outputDouble;
								  }
								  else
								  {
								  	errstring = command + "() has failed: An Error has occurred during " + outputStrings[3].Trim() + " converstion to double type";
								  }
							}
						}
						else
						{
							// A first field that is not an integer yields a message quoting it,
							// and no output is set.
							errstring = command + "() has failed: An Error has occurred during " + outputStrings[0] + " converstion to int type";
						}
                        
                	  }
                	  else
                	  {
                		  errstring = response;
                	  }
                }
                else
                {
                    // An empty reply goes to LogResponseError with Error_005.
                    LogResponseError("Error_005", out errstring, command, response);
                }
            }
            else if (errorCode == ERROR_SOCKET_NOT_CREATED)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (errorCode == ERROR_SOCKET_SEND_RECEIVCE)
            {
                // The socket's last error text is added after the Error_007 text only when it is
                // non-empty.
                string errMessage = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (errMessage.Length > 0)
                {
                    errstring = errstring + errMessage;
                }
            }

			// The return value follows errstring alone: non-empty gives -1, empty gives 0.
			if (!string.IsNullOrEmpty(errstring))
			{
			return -1;
			}

            return 0;
        }


        /// <summary>
        /// Sets corrector notch filter parameters for position feedback loop.
        /// </summary>
        ///<param name="PositionerName">  Positioner name</param>
        ///<param name="NotchFrequency1">  Notch frequency 1 (Hz)</param>
        ///<param name="NotchBandwidth1">  Notch bandwidth 1 (Hz)</param>
        ///<param name="NotchGain1">  Notch gain 1</param>
        ///<param name="NotchFrequency2">  Notch frequency 2 (Hz)</param>
        ///<param name="NotchBandwidth2">  Notch bandwidth 2 (Hz)</param>
        ///<param name="NotchGain2">  Notch gain 2</param>
        ///<param name="errstring">Error string</param>
        ///<returns>
        /// Returns 0 when command has succeed or -1 on error  
        /// </returns>
        public int PositionerCorrectorNotchFiltersSet(string PositionerName, double NotchFrequency1, double NotchBandwidth1, double NotchGain1, double NotchFrequency2, double NotchBandwidth2, double NotchGain2, out string errstring)
        {
            // This call sets two notches at once, with no notch number, so the command carries
            // seven arguments.
            errstring = string.Empty;

            //Check if socket exist
            if (m_socket == null)
            {
			     // A missing socket ends the call with -1 and the Error_001 text.
			     errstring = m_resManager.GetString("Error_001");
                 return -1;
            }


            //Create command
            string commandPrefix = "PositionerCorrectorNotchFiltersSet"; 
            // Arguments follow the parameter order: first notch frequency, bandwidth and gain,
            // then the same three for the second notch.
            string parameter = PositionerName.Trim() + ","; 
            // Each of the six doubles uses m_strPrecision under invariant culture, keeping '.' as
            // the decimal point so the comma count stays fixed at six.
            parameter = parameter + NotchFrequency1.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";
            parameter = parameter + NotchBandwidth1.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";
            parameter = parameter + NotchGain1.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";
            parameter = parameter + NotchFrequency2.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";
            parameter = parameter + NotchBandwidth2.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";
            // The final value has no trailing comma; the closing parenthesis is appended next.
            parameter = parameter + NotchGain2.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            string command = commandPrefix + "(" + parameter;
            command = command + ")";

            string response = string.Empty;
            // A single DeviceQuery round trip; its status code picks the branch below.
            int errorCode = m_socket.DeviceQuery(command, out response);

            const int SUCCESS = 0;
            const int ERROR_SOCKET_NOT_CREATED = -2;
            const int ERROR_SOCKET_SEND_RECEIVCE = -1;

            if (errorCode == SUCCESS)
            {
                if (response.Length > 0)
                {
                	  // Trim leading and trailing spaces
                	  response = response.Trim();
                	  int err = 0;
                	  string[] outputStrings = response.Split(new char[] {','});
                	  // As with the other Set calls, the code plus one more field is enough, and
                	  // shorter replies become errstring.
                	  if (outputStrings.Length >= 2)
                	  {
                        // Only field 0 is inspected. Values echoed after it, if any, are ignored.
                        if (Int32.TryParse(outputStrings[0], out err))
						{
							if (err != SUCCESS)
							{
								// A non-zero controller code is handed back as its decimal text.
								errstring = err.ToString();
							}
						}
						else
						{
							// A non-numeric code field is quoted in the error message.
							errstring = command + "() has failed: An Error has occurred during " + outputStrings[0] + " converstion to int type";	
						}
                        
                	  }
                	  else
                	  {
                		  errstring = response;
                	  }
                }
                else
                {
                    // An empty reply is reported through LogResponseError under Error_005.
                    LogResponseError("Error_005", out errstring, command, response);
                }
            }
            else if (errorCode == ERROR_SOCKET_NOT_CREATED)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (errorCode == ERROR_SOCKET_SEND_RECEIVCE)
            {
                string errMessage = m_socket.GetLastError();
            	// Error_007 text, extended by the socket's last error when there is one.
            	errstring = m_resManager.GetString("Error_007");
                if (errMessage.Length > 0)
                {
                	errstring = errstring + errMessage;
                }                
            }
			
			// Any text in errstring means -1; an empty errstring means 0.
			if (!string.IsNullOrEmpty(errstring))
			{
			return -1;
			}

			return 0;
        }


        /// <summary>
        /// Gets current corrector notch filter parameters for position feedback loop.
        /// </summary>
        ///<param name="PositionerName">  Positioner name</param>
        ///<param name="NotchFrequency1">  Notch frequency 1 (Hz)</param>
        ///<param name="NotchBandwidth1">  Notch bandwidth 1 (Hz)</param>
        ///<param name="NotchGain1">  Notch gain 1</param>
        ///<param name="NotchFrequency2">  Notch frequency 2 (Hz)</param>
        ///<param name="NotchBandwidth2">  Notch bandwidth 2 (Hz)</param>
        ///<param name="NotchGain2">  Notch gain 2</param>
        ///<param name="errstring">Error string</param>
        ///<returns>
        /// Returns 0 when command has succeed or -1 on error  
        /// </returns>
        public int PositionerCorrectorNotchFiltersGet(string PositionerName, out double NotchFrequency1, out double NotchBandwidth1, out double NotchGain1, out double NotchFrequency2, out double NotchBandwidth2, out double NotchGain2, out string errstring)
        {
            // All six outputs start at double.MinValue, so each unread or unparsed value stays
            // recognisable.
            errstring = string.Empty;
            NotchFrequency1 = double.MinValue;
            NotchBandwidth1 = double.MinValue;
            NotchGain1 = double.MinValue;
            NotchFrequency2 = double.MinValue;
            NotchBandwidth2 = double.MinValue;
            NotchGain2 = double.MinValue;

            //Check if socket exist
            if (m_socket == null)
            {
            	 // With no socket, -1 is returned before any command is built.
            	 errstring = m_resManager.GetString("Error_001");
                 return -1;
            }


            //Create command
            string commandPrefix = "PositionerCorrectorNotchFiltersGet";
            // No notch number is sent; after the name come six double* slots for both notches.
            string parameter = PositionerName.Trim() + ","; 
            // The six tokens correspond, in order, to frequency, bandwidth and gain of notch 1,
            // then of notch 2.
            parameter = parameter + "double*,double*,double*,double*,double*,double*";
            string command = commandPrefix + "(" + parameter;
            command = command + ")";

            string response = string.Empty;
            // The reply is parsed only when DeviceQuery returns 0.
            int errorCode = m_socket.DeviceQuery(command, out response);

            const int SUCCESS = 0;
            const int ERROR_SOCKET_NOT_CREATED = -2;
            const int ERROR_SOCKET_SEND_RECEIVCE = -1;

            if (errorCode == SUCCESS)
            {
                if (response.Length > 0)
                {
                	  // Trim leading and trailing spaces
                	  response = response.Trim();
                	  int err = 0;
                	  // A reply such as "0,50,5,-10,80,8,-12" splits into seven fields: the code,
                	  // then notch 1 values at indexes 1 to 3 and notch 2 values at 4 to 6.
                	  string[] outputStrings = response.Split(new char[] {','});
                	  // Seven fields are required, the code plus six values; a shorter reply is
                	  // returned as errstring.
                	  if (outputStrings.Length >= 7)
                	  {
                        if (Int32.TryParse(outputStrings[0], out err))
						{
							if (err != SUCCESS)
							{
								// A non-zero code leaves all six outputs at double.MinValue and
								// returns the code text.
								errstring = err.ToString();
							}
							else
							{
                                  double outputDouble;
								  // Fields are read one by one. A failure marks errstring but does
								  // not stop the remaining five.
								  if (Double.TryParse(outputStrings[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out outputDouble))
								  {
									NotchFrequency1 = outputDouble;
								  }
								  else
								  {
								  	errstring = command + "() has failed: An Error has occurred during " + outputStrings[1].Trim() + " converstion to double type";
								  }
                                  if (Double.TryParse(outputStrings[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out outputDouble))
								  {
									NotchBandwidth1 = outputDouble;
								  }
								  else
								  {
								  	errstring = command + "() has failed: An Error has occurred during " + outputStrings[2].Trim() + " converstion to double type";
								  }
                                  if (Double.TryParse(outputStrings[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out outputDouble))
								  {
									NotchGain1 = outputDouble;
								  }
								  else
								  {
								  	errstring = command + "() has failed: An Error has occurred during " + outputStrings[3].Trim() + " converstion to double type";
								  }
                                  // Field 4 starts the second notch; from here the pattern repeats
                                  // for frequency, bandwidth and gain.
                                  if (Double.TryParse(outputStrings[4].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out outputDouble))
								  {
									NotchFrequency2 = outputDouble;
								  }
								  else
								  {
								  	errstring = command + "() has failed: An Error has occurred during " + outputStrings[4].Trim() + " converstion to double type";
								  }
                                  if (Double.TryParse(outputStrings[5].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out outputDouble))
								  {
									NotchBandwidth2 = outputDouble;
								  }
								  else
								  {
								  	errstring = command + "() has failed: An Error has occurred during " + outputStrings[5].Trim() + " converstion to double type";
								  }
                                  if (Double.TryParse(outputStrings[6].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out outputDouble))
								  {
									NotchGain2 = outputDouble;
								  }
								  else
								  {
								  	// When several fields fail, this last assignment wins, so
								  	// errstring names only the final failing field.
								  	errstring = command + "() has failed: An Error has occurred during " + outputStrings[6].Trim() + " converstion to double type";
								  }
							}
						}
						else
						{
							// A first field that is not an integer is quoted, and no output is
							// filled.
							errstring = command + "() has failed: An Error has occurred during " + outputStrings[0] + " converstion to int type";
						}
                        
                	  }
                	  else
                	  {
                		  errstring = response;
                	  }
                }
                else
                {
                    // An empty reply is reported through LogResponseError under Error_005.
                    LogResponseError("Error_005", out errstring, command, response);
                }
            }
            else if (errorCode == ERROR_SOCKET_NOT_CREATED)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (errorCode == ERROR_SOCKET_SEND_RECEIVCE)
            {
                // The socket's last error text, if any, is appended to the Error_007 resource
                // text.
                string errMessage = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (errMessage.Length > 0)
                {
                    errstring = errstring + errMessage;
                }
            }

			// -1 whenever any branch left text in errstring, even when most of the six values
			// parsed; otherwise 0.
			if (!string.IsNullOrEmpty(errstring))
			{
			return -1;
			}

            return 0;
        }


        /// <summary>
        /// Gets current pre-feedforward frequency notch filter parameters.
        /// </summary>
        ///<param name="PositionerName">  Positioner name</param>
        ///<param name="NotchFrequencyNumber">  Notch frequency number</param>
        ///<param name="NotchFrequency">  Notch frequency (Hz)</param>
        ///<param name="NotchBandwidth">  Notch bandwidth (Hz)</param>
        ///<param name="NotchGain">  Notch gain</param>
        ///<param name="errstring">Error string</param>
        ///<returns>
        /// Returns 0 when command has succeed or -1 on error  
        /// </returns>
        public int PositionerCompensationPreFeedForwardFrequencyNotchFilterGet(string PositionerName, int NotchFrequencyNumber, out double NotchFrequency, out double NotchBandwidth, out double NotchGain, out string errstring)
        {
            // The three outputs start at double.MinValue; only a successful parse of the matching
            // field replaces each one.
            errstring = string.Empty;
            NotchFrequency = double.MinValue;
            NotchBandwidth = double.MinValue;
            NotchGain = double.MinValue;

            //Check if socket exist
            if (m_socket == null)
            {
            	 // A missing socket returns -1 before the command is built.
            	 errstring = m_resManager.GetString("Error_001");
                 return -1;
            }


            //Create command
            string commandPrefix = "PositionerCompensationPreFeedForwardFrequencyNotchFilterGet";
            // The command takes the name, NotchFrequencyNumber, then three double* output slots.
            string parameter = PositionerName.Trim() + ","; 
            parameter = parameter + NotchFrequencyNumber.ToString(CultureInfo.InvariantCulture) + ","; 
            parameter = parameter + "double*,double*,double*";
            string command = commandPrefix + "(" + parameter;
            command = command + ")";

            string response = string.Empty;
            // The reply is parsed only after a 0 status.
            int errorCode = m_socket.DeviceQuery(command, out response);

            const int SUCCESS = 0;
            const int ERROR_SOCKET_NOT_CREATED = -2;
            const int ERROR_SOCKET_SEND_RECEIVCE = -1;

            if (errorCode == SUCCESS)
            {
                if (response.Length > 0)
                {
                	  // Trim leading and trailing spaces
                	  response = response.Trim();
                	  int err = 0;
                	  // For example, "0,300,20,-15" splits into the code and the frequency,
                	  // bandwidth and gain fields.
                	  string[] outputStrings = response.Split(new char[] {','});
                	  // The code plus three values are required; fewer fields make the raw reply
                	  // the error text.
                	  if (outputStrings.Length >= 4)
                	  {
                        if (Int32.TryParse(outputStrings[0], out err))
						{
							if (err != SUCCESS)
							{
								// A non-zero controller code is passed back as text, and the
								// outputs stay untouched.
								errstring = err.ToString();
							}
							else
							{
                                  double outputDouble;
								  // Frequency is field 1, parsed with invariant culture so '.' is
								  // the decimal separator.
								  if (Double.TryParse(outputStrings[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out outputDouble))
								  {
									NotchFrequency = outputDouble;
								  }
								  else
								  {
								  	errstring = command + "() has failed: An Error has occurred during " + outputStrings[1].Trim() + " converstion to double type";
								  }
                                  // Bandwidth is field 2 and is read regardless of the frequency
                                  // result.
                                  if (Double.TryParse(outputStrings[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out outputDouble))
								  {
									NotchBandwidth = outputDouble;
								  }
								  else
								  {
								  	errstring = command + "() has failed: An Error has occurred during " + outputStrings[2].Trim() + " converstion to double type";
								  }
                                  // Gain is field 3; a failure here overwrites any earlier field
                                  // message.
                                  if (Double.TryParse(outputStrings[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out outputDouble))
								  {
									NotchGain = outputDouble;
								  }
								  else
								  {
								  	errstring = command + "() has failed: An Error has occurred during " + outputStrings[3].Trim() + " converstion to double type";
								  }
							}
						}
						else
						{
							// A first field that is not an integer is quoted in errstring.
							errstring = command + "() has failed: An Error has occurred during " + outputStrings[0] + " converstion to int type";
						}
                        
                	  }
                	  else
                	  {
                		  errstring = response;
                	  }
                }
                else
                {
                    // An empty reply is handed to LogResponseError with Error_005.
                    LogResponseError("Error_005", out errstring, command, response);
                }
            }
            else if (errorCode == ERROR_SOCKET_NOT_CREATED)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (errorCode == ERROR_SOCKET_SEND_RECEIVCE)
            {
                // For a send or receive failure, the socket's last error follows the Error_007
                // text when present.
                string errMessage = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (errMessage.Length > 0)
                {
                    errstring = errstring + errMessage;
                }
            }

			// Non-empty errstring gives -1; empty gives 0.
			if (!string.IsNullOrEmpty(errstring))
			{
			return -1;
			}

            return 0;
        }


        /// <summary>
        /// Sets pre-feedforward frequency notch filter parameters.
        /// </summary>
        ///<param name="PositionerName">  Positioner name</param>
        ///<param name="NotchFrequencyNumber">  Notch frequency number</param>
        ///<param name="NotchFrequency">  Notch frequency (Hz)</param>
        ///<param name="NotchBandwidth">  Notch bandwidth (Hz)</param>
        ///<param name="NotchGain">  Notch gain</param>
        ///<param name="errstring">Error string</param>
        ///<returns>
        /// Returns 0 when command has succeed or -1 on error  
        /// </returns>
        public int PositionerCompensationPreFeedForwardFrequencyNotchFilterSet(string PositionerName, int NotchFrequencyNumber, double NotchFrequency, double NotchBandwidth, double NotchGain, out string errstring)
        {
            // errstring stays empty unless one of the failure branches writes to it.
            errstring = string.Empty;

            //Check if socket exist
            if (m_socket == null)
            {
			     // No socket means an immediate -1 with the Error_001 text.
			     errstring = m_resManager.GetString("Error_001");
                 return -1;
            }


            //Create command
            string commandPrefix = "PositionerCompensationPreFeedForwardFrequencyNotchFilterSet"; 
            // Arguments are the name, the notch number, then frequency, bandwidth and gain.
            string parameter = PositionerName.Trim() + ","; 
            parameter = parameter + NotchFrequencyNumber.ToString(CultureInfo.InvariantCulture) + ","; 
            // Doubles use m_strPrecision and invariant culture, so '.' is always the decimal point
            // and the command keeps exactly four commas.
            parameter = parameter + NotchFrequency.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";
            parameter = parameter + NotchBandwidth.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";
            parameter = parameter + NotchGain.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            string command = commandPrefix + "(" + parameter;
            command = command + ")";

            string response = string.Empty;
            // One query sends the command and collects the reply.
            int errorCode = m_socket.DeviceQuery(command, out response);

            const int SUCCESS = 0;
            const int ERROR_SOCKET_NOT_CREATED = -2;
            const int ERROR_SOCKET_SEND_RECEIVCE = -1;

            if (errorCode == SUCCESS)
            {
                if (response.Length > 0)
                {
                	  // Trim leading and trailing spaces
                	  response = response.Trim();
                	  int err = 0;
                	  string[] outputStrings = response.Split(new char[] {','});
                	  // A code plus at least one more field is accepted; a shorter reply is
                	  // returned as errstring.
                	  if (outputStrings.Length >= 2)
                	  {
                        // Only the leading code decides success. A value of 0 leaves errstring
                        // empty.
                        if (Int32.TryParse(outputStrings[0], out err))
						{
							if (err != SUCCESS)
							{
								// A non-zero code is returned as its digit text.
								errstring = err.ToString();
							}
						}
						else
						{
							// A non-numeric code field is quoted in the message.
							errstring = command + "() has failed: An Error has occurred during " + outputStrings[0] + " converstion to int type";	
						}
                        
                	  }
                	  else
                	  {
                		  errstring = response;
                	  }
                }
                else
                {
                    // An empty reply is reported through LogResponseError under Error_005.
                    LogResponseError("Error_005", out errstring, command, response);
                }
            }
            else if (errorCode == ERROR_SOCKET_NOT_CREATED)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (errorCode == ERROR_SOCKET_SEND_RECEIVCE)
            {
                string errMessage = m_socket.GetLastError();
            	// Error_007 text, extended by the socket's last error when available.
            	errstring = m_resManager.GetString("Error_007");
                if (errMessage.Length > 0)
                {
                	errstring = errstring + errMessage;
                }                
            }
			
			// Any recorded message yields -1; otherwise 0.
			if (!string.IsNullOrEmpty(errstring))
			{
			return -1;
			}

			return 0;
        }


        /// <summary>
        /// Gets current spatial notch filter parameters for position feedback loop.
        /// </summary>
        ///<param name="PositionerName">  Positioner name</param>
        ///<param name="SpatialNotchNumber">  Spatial notch number</param>
        ///<param name="SpatialNotchStep">  Spatial notch step (mm)</param>
        ///<param name="SpatialNotchBandwidth">  Spatial notch bandwidth (mm-1)</param>
        ///<param name="SpatialNotchGain">  Spatial notch gain</param>
        ///<param name="errstring">Error string</param>
        ///<returns>
        /// Returns 0 when command has succeed or -1 on error  
        /// </returns>
        public int PositionerCompensationPreFeedForwardSpatialNotchFilterGet(string PositionerName, int SpatialNotchNumber, out double SpatialNotchStep, out double SpatialNotchBandwidth, out double SpatialNotchGain, out string errstring)
        {
            // Step, bandwidth and gain start at double.MinValue, so fields that are never parsed
            // remain detectable.
            errstring = string.Empty;
            SpatialNotchStep = double.MinValue;
            SpatialNotchBandwidth = double.MinValue;
            SpatialNotchGain = double.MinValue;

            //Check if socket exist
            if (m_socket == null)
            {
            	 // Returns -1 before building the command when no socket exists.
            	 errstring = m_resManager.GetString("Error_001");
                 return -1;
            }


            //Create command
            string commandPrefix = "PositionerCompensationPreFeedForwardSpatialNotchFilterGet";
            // The command holds the name, SpatialNotchNumber and three double* slots for step,
            // bandwidth and gain.
            string parameter = PositionerName.Trim() + ","; 
            parameter = parameter + SpatialNotchNumber.ToString(CultureInfo.InvariantCulture) + ","; 
            parameter = parameter + "double*,double*,double*";
            string command = commandPrefix + "(" + parameter;
            command = command + ")";

            string response = string.Empty;
            // The reply is parsed only when DeviceQuery returns 0.
            int errorCode = m_socket.DeviceQuery(command, out response);

            const int SUCCESS = 0;
            const int ERROR_SOCKET_NOT_CREATED = -2;
            const int ERROR_SOCKET_SEND_RECEIVCE = -1;

            if (errorCode == SUCCESS)
            {
                if (response.Length > 0)
                {
                	  // Trim leading and trailing spaces
                	  response = response.Trim();
                	  int err = 0;
                	  // A reply such as "0,2.5,0.4,-6" gives step 2.5, bandwidth 0.4 and gain -6
                	  // from fields 1 to 3.
                	  string[] outputStrings = response.Split(new char[] {','});
                	  // Fewer than four fields means the raw reply becomes errstring and the call
                	  // returns -1.
                	  if (outputStrings.Length >= 4)
                	  {
                        if (Int32.TryParse(outputStrings[0], out err))
						{
							if (err != SUCCESS)
							{
								// A non-zero code stops parsing, and the outputs keep
								// double.MinValue.
								errstring = err.ToString();
							}
							else
							{
                                  double outputDouble;
								  // Step is field 1, read with the invariant format so '.' is the
								  // decimal point.
								  if (Double.TryParse(outputStrings[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out outputDouble))
								  {
									SpatialNotchStep = outputDouble;
								  }
								  else
								  {
								  	errstring = command + "() has failed: An Error has occurred during " + outputStrings[1].Trim() + " converstion to double type";
								  }
                                  // Bandwidth is field 2 and is parsed even if the step field
                                  // failed.
                                  if (Double.TryParse(outputStrings[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out outputDouble))
								  {
									SpatialNotchBandwidth = outputDouble;
								  }
								  else
								  {
								  	errstring = command + "() has failed: An Error has occurred during " + outputStrings[2].Trim() + " converstion to double type";
								  }
                                  // Gain is field 3; its message would replace an earlier one in
                                  // errstring.
                                  if (Double.TryParse(outputStrings[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out outputDouble))
								  {
									SpatialNotchGain = outputDouble;
								  }
								  else
								  {
								  	errstring = command + "() has failed: An Error has occurred during " + outputStrings[3].Trim() + " converstion to double type";
								  }
							}
						}
						else
						{
							// A first field that is not an integer is quoted, and nothing is
							// parsed.
							errstring = command + "() has failed: An Error has occurred during " + outputStrings[0] + " converstion to int type";
						}
                        
                	  }
                	  else
                	  {
                		  errstring = response;
                	  }
                }
                else
                {
                    // An empty reply goes to LogResponseError with Error_005.
                    LogResponseError("Error_005", out errstring, command, response);
                }
            }
            else if (errorCode == ERROR_SOCKET_NOT_CREATED)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (errorCode == ERROR_SOCKET_SEND_RECEIVCE)
            {
                // The socket's last error text follows Error_007 only when non-empty.
                string errMessage = m_socket.GetLastError();
                errstring = m_resManager.GetString("Error_007");
                if (errMessage.Length > 0)
                {
                    errstring = errstring + errMessage;
                }
            }

			// -1 when errstring holds any text, 0 when it is empty.
			if (!string.IsNullOrEmpty(errstring))
			{
			return -1;
			}

            return 0;
        }


        /// <summary>
        /// Sets spatial notch filter parameters for position feedback loop.
        /// </summary>
        ///<param name="PositionerName">  Positioner name</param>
        ///<param name="SpatialNotchNumber">  Spatial notch number</param>
        ///<param name="SpatialNotchStep">  Spatial notch step (mm)</param>
        ///<param name="SpatialNotchBandwidth">  Spatial notch bandwidth (mm-1)</param>
        ///<param name="SpatialNotchGain">  Spatial notch gain</param>
        ///<param name="errstring">Error string</param>
        ///<returns>
        /// Returns 0 when command has succeed or -1 on error  
        /// </returns>
        public int PositionerCompensationPreFeedForwardSpatialNotchFilterSet(string PositionerName, int SpatialNotchNumber, double SpatialNotchStep, double SpatialNotchBandwidth, double SpatialNotchGain, out string errstring)
        {
            // Only errstring is returned besides the status; it starts empty.
            errstring = string.Empty;

            //Check if socket exist
            if (m_socket == null)
            {
			     // Without a socket the call returns -1 with the Error_001 text.
			     errstring = m_resManager.GetString("Error_001");
                 return -1;
            }


            //Create command
            string commandPrefix = "PositionerCompensationPreFeedForwardSpatialNotchFilterSet"; 
            // Arguments are the name, the spatial notch number, then step, bandwidth and gain.
            string parameter = PositionerName.Trim() + ","; 
            parameter = parameter + SpatialNotchNumber.ToString(CultureInfo.InvariantCulture) + ","; 
            // The three doubles are formatted with m_strPrecision under invariant culture, keeping
            // '.' as the separator so the argument count stays five.
            parameter = parameter + SpatialNotchStep.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";
            parameter = parameter + SpatialNotchBandwidth.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ",";
            parameter = parameter + SpatialNotchGain.ToString(m_strPrecision, CultureInfo.InvariantCulture);
            string command = commandPrefix + "(" + parameter;
            command = command + ")";

            string response = string.Empty;
            // A single DeviceQuery round trip supplies the status and the reply.
            int errorCode = m_socket.DeviceQuery(command, out response);

            const int SUCCESS = 0;
            const int ERROR_SOCKET_NOT_CREATED = -2;
            const int ERROR_SOCKET_SEND_RECEIVCE = -1;

            if (errorCode == SUCCESS)
            {
                if (response.Length > 0)
                {
                	  // Trim leading and trailing spaces
                	  response = response.Trim();
                	  int err = 0;
                	  string[] outputStrings = response.Split(new char[] {','});
                	  // The code plus one more field is enough; a shorter reply is copied into
                	  // errstring.
                	  if (outputStrings.Length >= 2)
                	  {
                        // Only field 0 is read, and a 0 there leaves errstring empty.
                        if (Int32.TryParse(outputStrings[0], out err))
						{
							if (err != SUCCESS)
							{
								// A non-zero code is passed back as its decimal text.
								errstring = err.ToString();
							}
						}
						else
						{
							// A first field that is not numeric is quoted in the error message.
							errstring = command + "() has failed: An Error has occurred during " + outputStrings[0] + " converstion to int type";	
						}
                        
                	  }
                	  else
                	  {
                		  errstring = response;
                	  }
                }
                else
                {
                    // An empty reply is reported through LogResponseError under Error_005.
                    LogResponseError("Error_005", out errstring, command, response);
                }
            }
            else if (errorCode == ERROR_SOCKET_NOT_CREATED)
            {
                errstring = m_resManager.GetString("Error_001");
            }
            else if (errorCode == ERROR_SOCKET_SEND_RECEIVCE)
            {
                string errMessage = m_socket.GetLastError();
            	// Error_007 text, followed by the socket's last error when there is one.
            	errstring = m_resManager.GetString("Error_007");
                if (errMessage.Length > 0)
                {
                	errstring = errstring + errMessage;
                }                
            }
			
			// Any text in errstring turns the result into -1; an empty errstring gives 0.
			if (!string.IsNullOrEmpty(errstring))
			{
			return -1;
			}

			return 0;
        }

    }
}
