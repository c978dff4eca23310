/*
 * Exposes controller commands for motion groups as methods that each build a text command
 * "Name(arg,...)", send it through m_socket.DeviceQuery and turn the comma-separated reply into an
 * int result plus an error text. The methods share three members: m_socket (checked for null
 * before anything is sent), m_resManager (source of the Error_001, Error_005 and Error_007
 * messages) and m_strPrecision (the numeric format for double arguments). Each reply is read as a
 * controller error code followed, for the query methods, by value fields that go into out
 * parameters. No call depends on another having run first. The returned SUCCESS or FAILURE comes
 * only from whether errstring is empty when the method ends.
 */
using System;
using System.Globalization;

namespace CommandInterfaceXPS
{
    public partial class XPS
    {
		/// <summary>
        /// Geting immediately group status and abort all motions, while decelerating with acceleration multiplied by AccelerationMultiplier
        /// </summary>
        public int GroupMoveAbortFast(string GroupName, int AccelerationMultiplier, out string errstring)
        {
			// Cleared first because the final return looks only at whether errstring is empty, and
			// every failure path below writes a non-empty text into it.
			errstring = string.Empty;

			// With no socket nothing is sent: the message comes from the resource key Error_001
			// and FAILURE is returned at once, before GroupName is touched, so a null name is not
			// dereferenced on this path.
			if (m_socket == null) {
				errstring = m_resManager.GetString("Error_001");
				return (int)Errors.FAILURE;
			}

			string command = "GroupMoveAbortFast";

			// The group name is trimmed and the multiplier is written with the invariant culture,
			// so it is plain digits with no culture-specific grouping. Example: " G1 " and 2
			// produce "GroupMoveAbortFast(G1,2)".
			string parametersString = GroupName.Trim() + ',' + AccelerationMultiplier.ToString(CultureInfo.InvariantCulture);

			string send = command + '(' + parametersString;
			send += ')';

			string recv = string.Empty;
			// DeviceQuery's return value is the transport status; the controller's own answer
			// arrives separately as text in recv.
			int code = m_socket.DeviceQuery(send, out recv);
			if (code == (int)ReturnCodeExceptions.COMMAND_SUCCESSFUL) {
				if (recv.Length > 0) {
					recv = recv.Trim();
					int returnError = 0;
					// The reply is split on commas and its first field is read as the controller's
					// error code; commands without outputs still need at least two fields to be
					// accepted.
					string[] tabRecv = recv.Split(',');
					if (tabRecv.Length >= 2) {
						if (int.TryParse(tabRecv[0], out returnError)) {
							if (returnError != (int)Errors.SUCCESS) {
								// A non-success controller code is handed back as its decimal
								// text, e.g. a code of -22 leaves errstring "-22" and the method
								// returns FAILURE.
								errstring = returnError.ToString();
							}
						}
						else {
							// A first field that is not an integer yields a message quoting the
							// sent command and the unparsable text.
							errstring = send + "() has failed: An Error has occurred during " + tabRecv[0] + " converstion to int type";
						}
					}
					else {
						// With fewer than two fields the whole trimmed reply becomes errstring, so
						// a one-field reply such as "0" still ends in FAILURE with "0" as its
						// text.
						errstring = recv;
					}
				}
				else {
					// An empty reply is passed to LogResponseError with the key Error_005, which
					// fills errstring through its out parameter.
					LogResponseError("Error_005", out errstring, send, recv);
				}
			} else if (code == (int)ReturnCodeExceptions.XPS_NOT_SPECIFIED) {
				errstring = m_resManager.GetString("Error_001");
			} else if (code == (int)ReturnCodeExceptions.COMMUNICATION_ERROR) {
				// On a communication error the Error_007 text is used, with the socket's last
				// error text appended when there is one.
				string errorSend = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (errorSend.Length > 0)
					errstring = errstring + errorSend;
			}

			// The result is derived only from errstring; a DeviceQuery status other than the three
			// tested above takes no branch and leaves errstring as it was.
			if (!string.IsNullOrEmpty(errstring))
				return (int)Errors.FAILURE;
			else
				return (int)Errors.SUCCESS;
		}

		/// <summary>
        /// Put the group in the not referenced state
        /// </summary>
        public int GroupGoToNotReferenced(string GroupName, out string errstring)
        {
			// Reset so that only a failure found in this call can make the method return FAILURE.
			errstring = string.Empty;

			if (m_socket == null) {
				errstring = m_resManager.GetString("Error_001");
				return (int)Errors.FAILURE;
			}

			string command = "GroupGoToNotReferenced";

			// The only argument is the trimmed group name, giving for example
			// "GroupGoToNotReferenced(G1)"; a null name would throw at Trim.
			string parametersString = GroupName.Trim();

			string send = command + '(' + parametersString;
			send += ')';

			string recv = string.Empty;
			int code = m_socket.DeviceQuery(send, out recv);
			if (code == (int)ReturnCodeExceptions.COMMAND_SUCCESSFUL) {
				if (recv.Length > 0) {
					recv = recv.Trim();
					int returnError = 0;
					string[] tabRecv = recv.Split(',');
					// As in the other action commands, a success reply must carry at least two
					// comma-separated fields before its first field is checked.
					if (tabRecv.Length >= 2) {
						if (int.TryParse(tabRecv[0], out returnError)) {
							if (returnError != (int)Errors.SUCCESS) {
								errstring = returnError.ToString();
							}
						}
						else {
							errstring = send + "() has failed: An Error has occurred during " + tabRecv[0] + " converstion to int type";
						}
					}
					else {
						errstring = recv;
					}
				}
				else {
					LogResponseError("Error_005", out errstring, send, recv);
				}
			} else if (code == (int)ReturnCodeExceptions.XPS_NOT_SPECIFIED) {
				errstring = m_resManager.GetString("Error_001");
			} else if (code == (int)ReturnCodeExceptions.COMMUNICATION_ERROR) {
				string errorSend = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (errorSend.Length > 0)
					errstring = errstring + errorSend;
			}

			// Same rule as every method here: any text left in errstring means FAILURE.
			if (!string.IsNullOrEmpty(errstring))
				return (int)Errors.FAILURE;
			else
				return (int)Errors.SUCCESS;
		}

		/// <summary>
		/// Sends the first nbItems entries of TargetPosition after the group name; nbItems larger
		/// than the array throws IndexOutOfRangeException while building the command, before
		/// anything is sent.
		/// </summary>
		public int GroupMoveAbsolute(string GroupName, double[] TargetPosition, int nbItems, out string errstring)
        {
			errstring = string.Empty;

			if (m_socket == null) {
				errstring = m_resManager.GetString("Error_001");
				return (int)Errors.FAILURE;
			}

			string command = "GroupMoveAbsolute";

			// Arguments are appended to this string one by one; it starts as the trimmed group
			// name.
			string parameters = GroupName.Trim();
			string param = string.Empty;
			// TargetPosition
			for (int n = 0; n < nbItems; n++) {
				// Each value uses the format in m_strPrecision with the invariant culture, so the
				// decimal separator is a period and cannot be mistaken for the comma that
				// separates arguments.
				param = TargetPosition[n].ToString(m_strPrecision, CultureInfo.InvariantCulture);
				// The comma is left out only for the first value when the trimmed group name is
				// empty, so the list never begins with a comma; with nbItems 0 the command is just
				// "GroupMoveAbsolute(G1)".
				if (n == 0 && string.IsNullOrEmpty(parameters)) {
					parameters += param;
				}
				else {
					parameters += ',' + param;
				}
			}

			string send = command + '(' + parameters;
			send += ')';

			string recv = string.Empty;
			int code = m_socket.DeviceQuery(send, out recv);
			if (code == (int)ReturnCodeExceptions.COMMAND_SUCCESSFUL) {
				if (recv.Length > 0) {
					recv = recv.Trim();
					int returnError = 0;
					string[] tabRecv = recv.Split(',');
					// Only the error code is checked; any further reply fields are ignored.
					if (tabRecv.Length >= 2) {
						if (int.TryParse(tabRecv[0], out returnError)) {
							if (returnError != (int)Errors.SUCCESS) {
								errstring = returnError.ToString();
							}
						}
						else {
							errstring = send + "() has failed: An Error has occurred during " + tabRecv[0] + " converstion to int type";
						}
					}
					else {
						errstring = recv;
					}
				}
				else {
					LogResponseError("Error_005", out errstring, send, recv);
				}
			} else if (code == (int)ReturnCodeExceptions.XPS_NOT_SPECIFIED) {
				errstring = m_resManager.GetString("Error_001");
			} else if (code == (int)ReturnCodeExceptions.COMMUNICATION_ERROR) {
				string errorSend = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (errorSend.Length > 0)
					errstring = errstring + errorSend;
			}

			if (!string.IsNullOrEmpty(errstring))
				return (int)Errors.FAILURE;
			else
				return (int)Errors.SUCCESS;
		}

		/// <summary>
		/// Sends the group name, the timeout and the two positions as four arguments and waits only
		/// as long as DeviceQuery blocks; nothing here loops or retries.
		/// </summary>
		public int GroupMoveEndWait(string GroupName, double TimeOutMs, double XPosition, double YPosition, out string errstring)
        {
			errstring = string.Empty;

			if (m_socket == null) {
				errstring = m_resManager.GetString("Error_001");
				return (int)Errors.FAILURE;
			}

			string command = "GroupMoveEndWait";

			// All three doubles use the m_strPrecision format and the invariant culture, so each
			// is one comma-free field in the command.
			string parametersString = GroupName.Trim() + ',' + TimeOutMs.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ',' + XPosition.ToString(m_strPrecision, CultureInfo.InvariantCulture) + ',' + YPosition.ToString(m_strPrecision, CultureInfo.InvariantCulture);

			string send = command + '(' + parametersString;
			send += ')';

			string recv = string.Empty;
			int code = m_socket.DeviceQuery(send, out recv);
			if (code == (int)ReturnCodeExceptions.COMMAND_SUCCESSFUL) {
				if (recv.Length > 0) {
					recv = recv.Trim();
					int returnError = 0;
					string[] tabRecv = recv.Split(',');
					if (tabRecv.Length >= 2) {
						if (int.TryParse(tabRecv[0], out returnError)) {
							if (returnError != (int)Errors.SUCCESS) {
								errstring = returnError.ToString();
							}
						}
						else {
							errstring = send + "() has failed: An Error has occurred during " + tabRecv[0] + " converstion to int type";
						}
					}
					else {
						errstring = recv;
					}
				}
				else {
					LogResponseError("Error_005", out errstring, send, recv);
				}
			} else if (code == (int)ReturnCodeExceptions.XPS_NOT_SPECIFIED) {
				errstring = m_resManager.GetString("Error_001");
			} else if (code == (int)ReturnCodeExceptions.COMMUNICATION_ERROR) {
				string errorSend = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (errorSend.Length > 0)
					errstring = errstring + errorSend;
			}

			if (!string.IsNullOrEmpty(errstring))
				return (int)Errors.FAILURE;
			else
				return (int)Errors.SUCCESS;
		}

		/// <summary>
		/// Builds the same kind of argument list as GroupMoveAbsolute, from the first nbItems
		/// entries of TargetDisplacement.
		/// </summary>
		public int GroupMoveRelative(string GroupName, double[] TargetDisplacement, int nbItems, out string errstring)
        {
			errstring = string.Empty;

			if (m_socket == null) {
				errstring = m_resManager.GetString("Error_001");
				return (int)Errors.FAILURE;
			}

			string command = "GroupMoveRelative";

			// The list starts from the trimmed group name; a null GroupName throws here, after the
			// socket check has passed.
			string parameters = GroupName.Trim();
			string param = string.Empty;
			// TargetDisplacement
			for (int n = 0; n < nbItems; n++) {
				// Values are formatted with m_strPrecision and the invariant culture, one field
				// per entry.
				param = TargetDisplacement[n].ToString(m_strPrecision, CultureInfo.InvariantCulture);
				// This branch is taken only when the trimmed group name is empty, and only for n =
				// 0.
				if (n == 0 && string.IsNullOrEmpty(parameters)) {
					parameters += param;
				}
				else {
					parameters += ',' + param;
				}
			}

			string send = command + '(' + parameters;
			send += ')';

			string recv = string.Empty;
			int code = m_socket.DeviceQuery(send, out recv);
			if (code == (int)ReturnCodeExceptions.COMMAND_SUCCESSFUL) {
				if (recv.Length > 0) {
					recv = recv.Trim();
					int returnError = 0;
					string[] tabRecv = recv.Split(',');
					if (tabRecv.Length >= 2) {
						if (int.TryParse(tabRecv[0], out returnError)) {
							if (returnError != (int)Errors.SUCCESS) {
								errstring = returnError.ToString();
							}
						}
						else {
							errstring = send + "() has failed: An Error has occurred during " + tabRecv[0] + " converstion to int type";
						}
					}
					else {
						errstring = recv;
					}
				}
				else {
					LogResponseError("Error_005", out errstring, send, recv);
				}
			} else if (code == (int)ReturnCodeExceptions.XPS_NOT_SPECIFIED) {
				errstring = m_resManager.GetString("Error_001");
			} else if (code == (int)ReturnCodeExceptions.COMMUNICATION_ERROR) {
				string errorSend = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (errorSend.Length > 0)
					errstring = errstring + errorSend;
			}

			if (!string.IsNullOrEmpty(errstring))
				return (int)Errors.FAILURE;
			else
				return (int)Errors.SUCCESS;
		}

		/// <summary>
		/// Builds its arguments exactly as GroupMoveRelative does and differs only in the command
		/// name sent.
		/// </summary>
		public int GroupMoveRelativeSimulated(string GroupName, double[] TargetDisplacement, int nbItems, out string errstring)
        {
			errstring = string.Empty;

			if (m_socket == null) {
				errstring = m_resManager.GetString("Error_001");
				return (int)Errors.FAILURE;
			}

			string command = "GroupMoveRelativeSimulated";

			string parameters = GroupName.Trim();
			string param = string.Empty;
			// TargetDisplacement
			for (int n = 0; n < nbItems; n++) {
				// nbItems sets how many displacement fields follow the group name; entries past
				// nbItems are not sent.
				param = TargetDisplacement[n].ToString(m_strPrecision, CultureInfo.InvariantCulture);
				if (n == 0 && string.IsNullOrEmpty(parameters)) {
					parameters += param;
				}
				else {
					parameters += ',' + param;
				}
			}

			string send = command + '(' + parameters;
			send += ')';

			string recv = string.Empty;
			int code = m_socket.DeviceQuery(send, out recv);
			if (code == (int)ReturnCodeExceptions.COMMAND_SUCCESSFUL) {
				if (recv.Length > 0) {
					recv = recv.Trim();
					int returnError = 0;
					string[] tabRecv = recv.Split(',');
					if (tabRecv.Length >= 2) {
						if (int.TryParse(tabRecv[0], out returnError)) {
							if (returnError != (int)Errors.SUCCESS) {
								errstring = returnError.ToString();
							}
						}
						else {
							errstring = send + "() has failed: An Error has occurred during " + tabRecv[0] + " converstion to int type";
						}
					}
					else {
						// A one-field reply ends up as the error text here too, whatever that
						// field holds.
						errstring = recv;
					}
				}
				else {
					LogResponseError("Error_005", out errstring, send, recv);
				}
			} else if (code == (int)ReturnCodeExceptions.XPS_NOT_SPECIFIED) {
				errstring = m_resManager.GetString("Error_001");
			} else if (code == (int)ReturnCodeExceptions.COMMUNICATION_ERROR) {
				string errorSend = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (errorSend.Length > 0)
					errstring = errstring + errorSend;
			}

			if (!string.IsNullOrEmpty(errstring))
				return (int)Errors.FAILURE;
			else
				return (int)Errors.SUCCESS;
		}

		/// <summary>
        /// Return the current position of group
        /// </summary>
        public int GroupPositionCurrentGet(string GroupName, out double[] CurrentEncoderPosition, int nbItems, out string errstring)
        {
			// Cleared before the out array is prepared, since every early return below still has
			// to leave errstring assigned.
			errstring = string.Empty;

			// The out array is created before the socket check, so callers always receive an array
			// of nbItems entries even on failure; a negative nbItems throws OverflowException
			// here.
			CurrentEncoderPosition = new double[nbItems];

			for (int n = 0; n < nbItems; n++) {
				// Double.MinValue marks each entry as not read; an entry keeps it whenever the
				// call fails or its field cannot be parsed.
				CurrentEncoderPosition[n] = Double.MinValue;
			}

			// This early return leaves the array filled with Double.MinValue.
			if (m_socket == null) {
				errstring = m_resManager.GetString("Error_001");
				return (int)Errors.FAILURE;
			}

			string command = "GroupPositionCurrentGet";

			string parameters = GroupName.Trim();
			string param = string.Empty;
			// CurrentEncoderPosition
			for (int n = 0; n < nbItems; n++) {
				// One "double*" placeholder is appended per expected value; for nbItems 2 the
				// command is "GroupPositionCurrentGet(G1,double*,double*)".
				param = "double*";
				if (n == 0 && string.IsNullOrEmpty(parameters)) {
					parameters += param;
				}
				else {
					parameters += ',' + param;
				}
			}

			string send = command + '(' + parameters;
			send += ')';

			string recv = string.Empty;
			int code = m_socket.DeviceQuery(send, out recv);
			if (code == (int)ReturnCodeExceptions.COMMAND_SUCCESSFUL) {
				if (recv.Length > 0) {
					recv = recv.Trim();
					int returnError = 0;
					string[] tabRecv = recv.Split(',');
					// The reply needs the error code plus one field per value, so nbItems 3
					// requires at least four fields, e.g. "0,1.2,3.4,5.6".
					if (tabRecv.Length >= nbItems + 1) {
						// The error code is read from the field at index
						// Parameters.RETURNED_ERROR, while the values are read from index 1
						// onward.
						if (int.TryParse(tabRecv[(int)Parameters.RETURNED_ERROR], out returnError)) {
							if (returnError != (int)Errors.SUCCESS) {
								errstring = returnError.ToString();
							}
							else {
								// Values are parsed into this scratch array and copied into the
								// out array one at a time, so only entries that parse overwrite
								// the Double.MinValue markers.
								double[] internalCurrentEncoderPosition = new double[nbItems];
								for (int n = 0; n < nbItems; n++) {
									// Parsing uses NumberStyles.Any with the invariant number
									// format, so a period is the decimal separator and surrounding
									// spaces are removed by Trim first.
									if (double.TryParse(tabRecv[n+1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out internalCurrentEncoderPosition[n])) {
										CurrentEncoderPosition[n] = internalCurrentEncoderPosition[n];
									} else {
										// The loop keeps going after a bad field, so later values
										// are still filled in and errstring holds the text for the
										// last field that failed.
										errstring = send + "() has failed: An Error has occurred during " + tabRecv[n+1].Trim() + " converstion to double type";
									}
								}
							}
						}
						else {
							errstring = send + "() has failed: An Error has occurred during " + tabRecv[(int)Parameters.RETURNED_ERROR] + " converstion to int type";
						}
					}
					else {
						// A short reply is returned as the error text and leaves every entry at
						// Double.MinValue.
						errstring = recv;
					}
				}
				else {
					LogResponseError("Error_005", out errstring, send, recv);
				}
			} else if (code == (int)ReturnCodeExceptions.XPS_NOT_SPECIFIED) {
				errstring = m_resManager.GetString("Error_001");
			} else if (code == (int)ReturnCodeExceptions.COMMUNICATION_ERROR) {
				string errorSend = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (errorSend.Length > 0)
					errstring = errstring + errorSend;
			}

			if (!string.IsNullOrEmpty(errstring))
				return (int)Errors.FAILURE;
			else
				return (int)Errors.SUCCESS;
		}

		/// <summary>
        /// Return the current group position setpoint
        /// </summary>
        public int GroupPositionSetpointGet(string GroupName, out double[] SetPointPosition, int nbItems, out string errstring)
        {
			errstring = string.Empty;

			// Allocated and marked before any check so the caller gets nbItems entries on every
			// path.
			SetPointPosition = new double[nbItems];

			for (int n = 0; n < nbItems; n++) {
				SetPointPosition[n] = Double.MinValue;
			}

			if (m_socket == null) {
				errstring = m_resManager.GetString("Error_001");
				return (int)Errors.FAILURE;
			}

			string command = "GroupPositionSetpointGet";

			string parameters = GroupName.Trim();
			string param = string.Empty;
			// SetPointPosition
			for (int n = 0; n < nbItems; n++) {
				// The placeholder count tells the command how many setpoint values to return and
				// matches the field count checked below.
				param = "double*";
				if (n == 0 && string.IsNullOrEmpty(parameters)) {
					parameters += param;
				}
				else {
					parameters += ',' + param;
				}
			}

			string send = command + '(' + parameters;
			send += ')';

			string recv = string.Empty;
			int code = m_socket.DeviceQuery(send, out recv);
			if (code == (int)ReturnCodeExceptions.COMMAND_SUCCESSFUL) {
				if (recv.Length > 0) {
					recv = recv.Trim();
					int returnError = 0;
					string[] tabRecv = recv.Split(',');
					// For nbItems 2 the reply must have at least three fields: the code and two
					// values.
					if (tabRecv.Length >= nbItems + 1) {
						if (int.TryParse(tabRecv[(int)Parameters.RETURNED_ERROR], out returnError)) {
							if (returnError != (int)Errors.SUCCESS) {
								errstring = returnError.ToString();
							}
							else {
								double[] internalSetPointPosition = new double[nbItems];
								for (int n = 0; n < nbItems; n++) {
									if (double.TryParse(tabRecv[n+1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out internalSetPointPosition[n])) {
										SetPointPosition[n] = internalSetPointPosition[n];
									} else {
										// A field that fails to parse leaves its entry at
										// Double.MinValue and makes the method return FAILURE.
										errstring = send + "() has failed: An Error has occurred during " + tabRecv[n+1].Trim() + " converstion to double type";
									}
								}
							}
						}
						else {
							errstring = send + "() has failed: An Error has occurred during " + tabRecv[(int)Parameters.RETURNED_ERROR] + " converstion to int type";
						}
					}
					else {
						errstring = recv;
					}
				}
				else {
					LogResponseError("Error_005", out errstring, send, recv);
				}
			} else if (code == (int)ReturnCodeExceptions.XPS_NOT_SPECIFIED) {
				errstring = m_resManager.GetString("Error_001");
			} else if (code == (int)ReturnCodeExceptions.COMMUNICATION_ERROR) {
				string errorSend = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (errorSend.Length > 0)
					errstring = errstring + errorSend;
			}

			if (!string.IsNullOrEmpty(errstring))
				return (int)Errors.FAILURE;
			else
				return (int)Errors.SUCCESS;
		}

		/// <summary>
        /// Return the target position of positioner during last displacement
        /// </summary>
        public int GroupPositionTargetGet(string GroupName, out double[] TargetPosition, int nbItems, out string errstring)
        {
			errstring = string.Empty;

			// Each entry stays Double.MinValue unless a matching reply field parses.
			TargetPosition = new double[nbItems];

			for (int n = 0; n < nbItems; n++) {
				TargetPosition[n] = Double.MinValue;
			}

			if (m_socket == null) {
				errstring = m_resManager.GetString("Error_001");
				return (int)Errors.FAILURE;
			}

			string command = "GroupPositionTargetGet";

			string parameters = GroupName.Trim();
			string param = string.Empty;
			// TargetPosition
			for (int n = 0; n < nbItems; n++) {
				param = "double*";
				if (n == 0 && string.IsNullOrEmpty(parameters)) {
					parameters += param;
				}
				else {
					parameters += ',' + param;
				}
			}

			string send = command + '(' + parameters;
			send += ')';

			string recv = string.Empty;
			int code = m_socket.DeviceQuery(send, out recv);
			if (code == (int)ReturnCodeExceptions.COMMAND_SUCCESSFUL) {
				if (recv.Length > 0) {
					recv = recv.Trim();
					int returnError = 0;
					string[] tabRecv = recv.Split(',');
					// Extra fields beyond nbItems + 1 are accepted and ignored.
					if (tabRecv.Length >= nbItems + 1) {
						if (int.TryParse(tabRecv[(int)Parameters.RETURNED_ERROR], out returnError)) {
							if (returnError != (int)Errors.SUCCESS) {
								errstring = returnError.ToString();
							}
							else {
								double[] internalTargetPosition = new double[nbItems];
								for (int n = 0; n < nbItems; n++) {
									if (double.TryParse(tabRecv[n+1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out internalTargetPosition[n])) {
										TargetPosition[n] = internalTargetPosition[n];
									} else {
										// Parsing does not stop at a bad field, so errstring
										// reflects the last failure among the nbItems values.
										errstring = send + "() has failed: An Error has occurred during " + tabRecv[n+1].Trim() + " converstion to double type";
									}
								}
							}
						}
						else {
							errstring = send + "() has failed: An Error has occurred during " + tabRecv[(int)Parameters.RETURNED_ERROR] + " converstion to int type";
						}
					}
					else {
						errstring = recv;
					}
				}
				else {
					LogResponseError("Error_005", out errstring, send, recv);
				}
			} else if (code == (int)ReturnCodeExceptions.XPS_NOT_SPECIFIED) {
				errstring = m_resManager.GetString("Error_001");
			} else if (code == (int)ReturnCodeExceptions.COMMUNICATION_ERROR) {
				string errorSend = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (errorSend.Length > 0)
					errstring = errstring + errorSend;
			}

			if (!string.IsNullOrEmpty(errstring))
				return (int)Errors.FAILURE;
			else
				return (int)Errors.SUCCESS;
		}

		/// <summary>
		/// Takes a positioner name rather than a group name and sends four arguments: the three
		/// trimmed strings and the formatted parameter.
		/// </summary>
		public int GroupReferencingActionExecute(string PositionerName, string ReferencingAction, string ReferencingSensor, double ReferencingParameter, out string errstring)
        {
			errstring = string.Empty;

			if (m_socket == null) {
				errstring = m_resManager.GetString("Error_001");
				return (int)Errors.FAILURE;
			}

			string command = "GroupReferencingActionExecute";

			// Only ReferencingParameter uses m_strPrecision; the three names go in as trimmed
			// text, so a comma inside one of them would split it into extra arguments.
			string parametersString = PositionerName.Trim() + ',' + ReferencingAction.Trim() + ',' + ReferencingSensor.Trim() + ',' + ReferencingParameter.ToString(m_strPrecision, CultureInfo.InvariantCulture);

			string send = command + '(' + parametersString;
			send += ')';

			string recv = string.Empty;
			int code = m_socket.DeviceQuery(send, out recv);
			if (code == (int)ReturnCodeExceptions.COMMAND_SUCCESSFUL) {
				if (recv.Length > 0) {
					recv = recv.Trim();
					int returnError = 0;
					string[] tabRecv = recv.Split(',');
					if (tabRecv.Length >= 2) {
						if (int.TryParse(tabRecv[0], out returnError)) {
							if (returnError != (int)Errors.SUCCESS) {
								errstring = returnError.ToString();
							}
						}
						else {
							errstring = send + "() has failed: An Error has occurred during " + tabRecv[0] + " converstion to int type";
						}
					}
					else {
						errstring = recv;
					}
				}
				else {
					LogResponseError("Error_005", out errstring, send, recv);
				}
			} else if (code == (int)ReturnCodeExceptions.XPS_NOT_SPECIFIED) {
				errstring = m_resManager.GetString("Error_001");
			} else if (code == (int)ReturnCodeExceptions.COMMUNICATION_ERROR) {
				string errorSend = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (errorSend.Length > 0)
					errstring = errstring + errorSend;
			}

			if (!string.IsNullOrEmpty(errstring))
				return (int)Errors.FAILURE;
			else
				return (int)Errors.SUCCESS;
		}

		/// <summary>
		/// Sends only the trimmed group name and expects no output values in the reply.
		/// </summary>
		public int GroupReferencingStart(string GroupName, out string errstring)
        {
			errstring = string.Empty;

			if (m_socket == null) {
				errstring = m_resManager.GetString("Error_001");
				return (int)Errors.FAILURE;
			}

			string command = "GroupReferencingStart";

			// Example command: "GroupReferencingStart(G1)".
			string parametersString = GroupName.Trim();

			string send = command + '(' + parametersString;
			send += ')';

			string recv = string.Empty;
			int code = m_socket.DeviceQuery(send, out recv);
			if (code == (int)ReturnCodeExceptions.COMMAND_SUCCESSFUL) {
				if (recv.Length > 0) {
					recv = recv.Trim();
					int returnError = 0;
					string[] tabRecv = recv.Split(',');
					if (tabRecv.Length >= 2) {
						if (int.TryParse(tabRecv[0], out returnError)) {
							if (returnError != (int)Errors.SUCCESS) {
								// A nonzero controller code is reported as its number alone, with
								// no command text added.
								errstring = returnError.ToString();
							}
						}
						else {
							errstring = send + "() has failed: An Error has occurred during " + tabRecv[0] + " converstion to int type";
						}
					}
					else {
						errstring = recv;
					}
				}
				else {
					LogResponseError("Error_005", out errstring, send, recv);
				}
			} else if (code == (int)ReturnCodeExceptions.XPS_NOT_SPECIFIED) {
				errstring = m_resManager.GetString("Error_001");
			} else if (code == (int)ReturnCodeExceptions.COMMUNICATION_ERROR) {
				string errorSend = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (errorSend.Length > 0)
					errstring = errstring + errorSend;
			}

			if (!string.IsNullOrEmpty(errstring))
				return (int)Errors.FAILURE;
			else
				return (int)Errors.SUCCESS;
		}

		/// <summary>
		/// Built and checked like GroupReferencingStart, differing only in the command name.
		/// </summary>
		public int GroupReferencingStop(string GroupName, out string errstring)
        {
			errstring = string.Empty;

			if (m_socket == null) {
				errstring = m_resManager.GetString("Error_001");
				return (int)Errors.FAILURE;
			}

			string command = "GroupReferencingStop";

			// A null GroupName throws here, since only the socket is checked beforehand.
			string parametersString = GroupName.Trim();

			string send = command + '(' + parametersString;
			send += ')';

			string recv = string.Empty;
			int code = m_socket.DeviceQuery(send, out recv);
			if (code == (int)ReturnCodeExceptions.COMMAND_SUCCESSFUL) {
				if (recv.Length > 0) {
					recv = recv.Trim();
					int returnError = 0;
					string[] tabRecv = recv.Split(',');
					if (tabRecv.Length >= 2) {
						if (int.TryParse(tabRecv[0], out returnError)) {
							if (returnError != (int)Errors.SUCCESS) {
								errstring = returnError.ToString();
							}
						}
						else {
							errstring = send + "() has failed: An Error has occurred during " + tabRecv[0] + " converstion to int type";
						}
					}
					else {
						// A reply with no comma is reported verbatim as the error.
						errstring = recv;
					}
				}
				else {
					LogResponseError("Error_005", out errstring, send, recv);
				}
			} else if (code == (int)ReturnCodeExceptions.XPS_NOT_SPECIFIED) {
				errstring = m_resManager.GetString("Error_001");
			} else if (code == (int)ReturnCodeExceptions.COMMUNICATION_ERROR) {
				string errorSend = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (errorSend.Length > 0)
					errstring = errstring + errorSend;
			}

			if (!string.IsNullOrEmpty(errstring))
				return (int)Errors.FAILURE;
			else
				return (int)Errors.SUCCESS;
		}

		/// <summary>
        /// Return the current state of a group
        /// </summary>
        public int GroupStatusGet(string GroupName, out int Status, out string errstring)
        {
			errstring = string.Empty;

			// Int32.MinValue marks Status as not read; it is replaced only when the reply's status
			// field parses.
			Status = Int32.MinValue;

			if (m_socket == null) {
				errstring = m_resManager.GetString("Error_001");
				return (int)Errors.FAILURE;
			}

			string command = "GroupStatusGet";

			string parameters = GroupName.Trim();
			string param = string.Empty;
			// Status
			param = "int*";
			// Appends one "int*" placeholder, giving for example "GroupStatusGet(G1,int*)".
			parameters += ',' + param;

			string send = command + '(' + parameters;
			send += ')';

			string recv = string.Empty;
			int code = m_socket.DeviceQuery(send, out recv);
			if (code == (int)ReturnCodeExceptions.COMMAND_SUCCESSFUL) {
				if (recv.Length > 0) {
					recv = recv.Trim();
					int returnError = 0;
					string[] tabRecv = recv.Split(',');
					// Two fields are needed: the error code and the status value.
					if (tabRecv.Length >= 2) {
						if (int.TryParse(tabRecv[(int)Parameters.RETURNED_ERROR], out returnError)) {
							if (returnError != (int)Errors.SUCCESS) {
								errstring = returnError.ToString();
							}
							else {
								int internalStatus;
								// NumberStyles.Any with the invariant format reads the trimmed
								// second field; a value with a fraction would not fit int and
								// fails to parse here.
								if (int.TryParse(tabRecv[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out internalStatus)) {
									Status = internalStatus;	
								} else {
									// A status field that cannot be read keeps Status at
									// Int32.MinValue and returns FAILURE.
									errstring = send + "() has failed: An Error has occurred during " + tabRecv[1].Trim() + " converstion to Int32 type";
								}
							}
						}
						else {
							errstring = send + "() has failed: An Error has occurred during " + tabRecv[(int)Parameters.RETURNED_ERROR] + " converstion to int type";
						}
					}
					else {
						errstring = recv;
					}
				}
				else {
					LogResponseError("Error_005", out errstring, send, recv);
				}
			} else if (code == (int)ReturnCodeExceptions.XPS_NOT_SPECIFIED) {
				errstring = m_resManager.GetString("Error_001");
			} else if (code == (int)ReturnCodeExceptions.COMMUNICATION_ERROR) {
				string errorSend = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (errorSend.Length > 0)
					errstring = errstring + errorSend;
			}

			if (!string.IsNullOrEmpty(errstring))
				return (int)Errors.FAILURE;
			else
				return (int)Errors.SUCCESS;
		}

		/// <summary>
        /// Return the group status description corresponding to the group status code
        /// </summary>
        public int GroupStatusStringGet(int GroupStatusCode, out string GroupStatusString, out string errstring)
        {
			errstring = string.Empty;

			// Set to empty first so a failed call never leaves the out text unassigned.
			GroupStatusString = string.Empty;

			if (m_socket == null) {
				errstring = m_resManager.GetString("Error_001");
				return (int)Errors.FAILURE;
			}

			string command = "GroupStatusStringGet";

			// The first argument is the numeric status code in invariant form, not a group name,
			// e.g. "GroupStatusStringGet(11,char*)".
			string parameters = GroupStatusCode.ToString(CultureInfo.InvariantCulture);
			string param = string.Empty;
			// GroupStatusString
			param = "char*";
			// A single "char*" placeholder asks for the description text.
			parameters += ',' + param;

			string send = command + '(' + parameters;
			send += ')';

			string recv = string.Empty;
			int code = m_socket.DeviceQuery(send, out recv);
			if (code == (int)ReturnCodeExceptions.COMMAND_SUCCESSFUL) {
				if (recv.Length > 0) {
					recv = recv.Trim();
					int returnError = 0;
					string[] tabRecv = recv.Split(',');
					if (tabRecv.Length >= 2) {
						if (int.TryParse(tabRecv[(int)Parameters.RETURNED_ERROR], out returnError)) {
							if (returnError != (int)Errors.SUCCESS) {
								errstring = returnError.ToString();
							}
							else {
								// Only the second comma-separated field is taken, so a description
								// containing commas is cut off at the first of them.
								GroupStatusString = tabRecv[1].Trim();
							}
						}
						else {
							errstring = send + "() has failed: An Error has occurred during " + tabRecv[(int)Parameters.RETURNED_ERROR] + " converstion to int type";
						}
					}
					else {
						errstring = recv;
					}
				}
				else {
					LogResponseError("Error_005", out errstring, send, recv);
				}
			} else if (code == (int)ReturnCodeExceptions.XPS_NOT_SPECIFIED) {
				errstring = m_resManager.GetString("Error_001");
			} else if (code == (int)ReturnCodeExceptions.COMMUNICATION_ERROR) {
				string errorSend = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (errorSend.Length > 0)
					errstring = errstring + errorSend;
			}

			if (!string.IsNullOrEmpty(errstring))
				return (int)Errors.FAILURE;
			else
				return (int)Errors.SUCCESS;
		}

		/// <summary>
        /// Return the current velocity of group
        /// </summary>
        public int GroupVelocityCurrentGet(string GroupName, out double[] CurrentVelocity, int nbItems, out string errstring)
        {
			errstring = string.Empty;

			// Filled with Double.MinValue markers so failed or unparsed entries can be told apart
			// from real velocities.
			CurrentVelocity = new double[nbItems];

			for (int n = 0; n < nbItems; n++) {
				CurrentVelocity[n] = Double.MinValue;
			}

			if (m_socket == null) {
				errstring = m_resManager.GetString("Error_001");
				return (int)Errors.FAILURE;
			}

			string command = "GroupVelocityCurrentGet";

			string parameters = GroupName.Trim();
			string param = string.Empty;
			// CurrentVelocity
			for (int n = 0; n < nbItems; n++) {
				// One placeholder per velocity to return; nbItems 0 sends just the group name.
				param = "double*";
				if (n == 0 && string.IsNullOrEmpty(parameters)) {
					parameters += param;
				}
				else {
					parameters += ',' + param;
				}
			}

			string send = command + '(' + parameters;
			send += ')';

			string recv = string.Empty;
			int code = m_socket.DeviceQuery(send, out recv);
			if (code == (int)ReturnCodeExceptions.COMMAND_SUCCESSFUL) {
				if (recv.Length > 0) {
					recv = recv.Trim();
					int returnError = 0;
					string[] tabRecv = recv.Split(',');
					// For nbItems 0 two fields are still required by the general pattern, but here
					// only one field, the code, is needed to pass this check.
					if (tabRecv.Length >= nbItems + 1) {
						if (int.TryParse(tabRecv[(int)Parameters.RETURNED_ERROR], out returnError)) {
							if (returnError != (int)Errors.SUCCESS) {
								errstring = returnError.ToString();
							}
							else {
								double[] internalCurrentVelocity = new double[nbItems];
								for (int n = 0; n < nbItems; n++) {
									// Each value is trimmed and parsed with the invariant culture
									// before being copied into the out array.
									if (double.TryParse(tabRecv[n+1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out internalCurrentVelocity[n])) {
										CurrentVelocity[n] = internalCurrentVelocity[n];
									} else {
										errstring = send + "() has failed: An Error has occurred during " + tabRecv[n+1].Trim() + " converstion to double type";
									}
								}
							}
						}
						else {
							errstring = send + "() has failed: An Error has occurred during " + tabRecv[(int)Parameters.RETURNED_ERROR] + " converstion to int type";
						}
					}
					else {
						errstring = recv;
					}
				}
				else {
					LogResponseError("Error_005", out errstring, send, recv);
				}
			} else if (code == (int)ReturnCodeExceptions.XPS_NOT_SPECIFIED) {
				errstring = m_resManager.GetString("Error_001");
			} else if (code == (int)ReturnCodeExceptions.COMMUNICATION_ERROR) {
				string errorSend = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (errorSend.Length > 0)
					errstring = errstring + errorSend;
			}

			if (!string.IsNullOrEmpty(errstring))
				return (int)Errors.FAILURE;
			else
				return (int)Errors.SUCCESS;
		}

		/// <summary>
        /// Return the current group velocity setpoint
        /// </summary>
        public int GroupVelocitySetpointGet(string GroupName, out double[] SetpointVelocity, int nbItems, out string errstring)
        {
			errstring = string.Empty;

			// The out array exists on every return path, with unread entries left at
			// Double.MinValue.
			SetpointVelocity = new double[nbItems];

			for (int n = 0; n < nbItems; n++) {
				SetpointVelocity[n] = Double.MinValue;
			}

			if (m_socket == null) {
				errstring = m_resManager.GetString("Error_001");
				return (int)Errors.FAILURE;
			}

			string command = "GroupVelocitySetpointGet";

			string parameters = GroupName.Trim();
			string param = string.Empty;
			// SetpointVelocity
			for (int n = 0; n < nbItems; n++) {
				param = "double*";
				if (n == 0 && string.IsNullOrEmpty(parameters)) {
					parameters += param;
				}
				else {
					parameters += ',' + param;
				}
			}

			string send = command + '(' + parameters;
			send += ')';

			string recv = string.Empty;
			int code = m_socket.DeviceQuery(send, out recv);
			if (code == (int)ReturnCodeExceptions.COMMAND_SUCCESSFUL) {
				if (recv.Length > 0) {
					recv = recv.Trim();
					int returnError = 0;
					string[] tabRecv = recv.Split(',');
					// The error code plus nbItems values must be present or the raw reply becomes
					// the error text.
					if (tabRecv.Length >= nbItems + 1) {
						if (int.TryParse(tabRecv[(int)Parameters.RETURNED_ERROR], out returnError)) {
							if (returnError != (int)Errors.SUCCESS) {
								errstring = returnError.ToString();
							}
							else {
								double[] internalSetpointVelocity = new double[nbItems];
								for (int n = 0; n < nbItems; n++) {
									if (double.TryParse(tabRecv[n+1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out internalSetpointVelocity[n])) {
										SetpointVelocity[n] = internalSetpointVelocity[n];
									} else {
										// A bad field leaves its entry as Double.MinValue; the
										// remaining fields are still parsed.
										errstring = send + "() has failed: An Error has occurred during " + tabRecv[n+1].Trim() + " converstion to double type";
									}
								}
							}
						}
						else {
							errstring = send + "() has failed: An Error has occurred during " + tabRecv[(int)Parameters.RETURNED_ERROR] + " converstion to int type";
						}
					}
					else {
						errstring = recv;
					}
				}
				else {
					LogResponseError("Error_005", out errstring, send, recv);
				}
			} else if (code == (int)ReturnCodeExceptions.XPS_NOT_SPECIFIED) {
				errstring = m_resManager.GetString("Error_001");
			} else if (code == (int)ReturnCodeExceptions.COMMUNICATION_ERROR) {
				string errorSend = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (errorSend.Length > 0)
					errstring = errstring + errorSend;
			}

			if (!string.IsNullOrEmpty(errstring))
				return (int)Errors.FAILURE;
			else
				return (int)Errors.SUCCESS;
		}


		/// <summary>
		/// Same shape as GroupStatusStringGet: an integer code goes in and one text field comes
		/// back through InterlockErrorString.
		/// </summary>
		public int ExternalInterlockErrorStringGet(int InterlockErrorCode, out string InterlockErrorString, out string errstring)
        {
			errstring = string.Empty;

			InterlockErrorString = string.Empty;

			if (m_socket == null) {
				errstring = m_resManager.GetString("Error_001");
				return (int)Errors.FAILURE;
			}

			string command = "ExternalInterlockErrorStringGet";

			// The code is written with the invariant culture so a negative code keeps a plain
			// minus sign.
			string parameters = InterlockErrorCode.ToString(CultureInfo.InvariantCulture);
			string param = string.Empty;
			// InterlockErrorString
			param = "char*";
			parameters += ',' + param;

			string send = command + '(' + parameters;
			send += ')';

			string recv = string.Empty;
			int code = m_socket.DeviceQuery(send, out recv);
			if (code == (int)ReturnCodeExceptions.COMMAND_SUCCESSFUL) {
				if (recv.Length > 0) {
					recv = recv.Trim();
					int returnError = 0;
					string[] tabRecv = recv.Split(',');
					if (tabRecv.Length >= 2) {
						if (int.TryParse(tabRecv[(int)Parameters.RETURNED_ERROR], out returnError)) {
							if (returnError != (int)Errors.SUCCESS) {
								errstring = returnError.ToString();
							}
							else {
								// Only the text up to the next comma in the reply is returned,
								// trimmed.
								InterlockErrorString = tabRecv[1].Trim();
							}
						}
						else {
							errstring = send + "() has failed: An Error has occurred during " + tabRecv[(int)Parameters.RETURNED_ERROR] + " converstion to int type";
						}
					}
					else {
						errstring = recv;
					}
				}
				else {
					LogResponseError("Error_005", out errstring, send, recv);
				}
			} else if (code == (int)ReturnCodeExceptions.XPS_NOT_SPECIFIED) {
				errstring = m_resManager.GetString("Error_001");
			} else if (code == (int)ReturnCodeExceptions.COMMUNICATION_ERROR) {
				string errorSend = m_socket.GetLastError();
				errstring = m_resManager.GetString("Error_007");
				if (errorSend.Length > 0)
					errstring = errstring + errorSend;
			}

			// FAILURE is returned whenever any path above left text in errstring, and
			// InterlockErrorString is then still empty.
			if (!string.IsNullOrEmpty(errstring))
				return (int)Errors.FAILURE;
			else
				return (int)Errors.SUCCESS;
		}

    }
}
