using System;
using System.Text;
using System.Globalization;
using Pelrevan.Communication;
using Pelrevan.Communication.TCPIP;
using System.Resources;

namespace CommandInterfaceXPS
{
    /// <summary>
    /// Class of XPS controller driver target functions
    /// </summary>
    public partial class XPS
    {


#region Functions

/// <summary>
/// Read Dual Loop Phase Correction Filter
/// </summary>
/// <param name="PositionerName">Positioner name</param>
/// <param name="PhaseCorrectionFilterNumber">Phase Correction Filter Number, 1 or 2</param>
/// <param name="PhaseCorrectionFn">Phase Correction Fn Filter</param>
/// <param name="PhaseCorrectionFd">Phase Correction Fd Filter</param>
/// <param name="PhaseCorrectionGain">Phase Correction Gain</param>
/// <param name="errstring">Command error or Library error</param>
/// <returns>Command execution status: 0 - success, -1 - error occured</returns>
public int PositionerCompensationDualLoopPhaseCorrectionFilterGet(string PositionerName, int PhaseCorrectionFilterNumber, out double PhaseCorrectionFn, out double PhaseCorrectionFd, out double PhaseCorrectionGain, out string errstring)
{
	// Start with no error text; the return value at the end is decided only by whether this string
	// is still empty, so every failure path must leave text in it.
	errstring = String.Empty;

	// Outputs start at double.MinValue so a caller can tell a field that was never parsed, for
	// example after a socket or controller error, from a real reading.
	PhaseCorrectionFn		= double.MinValue;
	PhaseCorrectionFd		= double.MinValue;
	PhaseCorrectionGain		= double.MinValue;


	// Checked before anything is built so that a missing socket gives the Error_001 text and -1
	// without touching PositionerName or the resource strings for the reply.
	if (m_socket == null)
	{
		errstring = m_resManager.GetString("Error_001"/*Socket doesn't initialized*/);
		return -1;
	}

	// Build an XPS command with method and parameters
	string csMethodName = "PositionerCompensationDualLoopPhaseCorrectionFilterGet";
	// The filter number goes out as an invariant integer, and each "double*" placeholder asks the
	// controller for one returned value. Three placeholders mean a successful reply carries an
	// error code followed by three values, for example "0,10,20,1.5".
	string csParameters = PositionerName.Trim() + "," +  (PhaseCorrectionFilterNumber).ToString(CultureInfo.InvariantCulture) + ",double*,double*,double*";
	string csCommand    = csMethodName + "(" + csParameters;

	// End of command
	csCommand += ")";

	// Execute Device query and parse results
	string csSendMsg = String.Empty;
	// DeviceQuery sends the command and fills csSendMsg with the raw reply; its own result code
	// describes only the transport, while the controller's error code is the first field of the
	// reply.
	int iRes = m_socket.DeviceQuery(csCommand, out csSendMsg);
	if (iRes == (int)SysCfg.ERR_FALSE)
	{
		// Command ok
		if (csSendMsg.Length > 0)
		{
			// Trimming removes surrounding whitespace or line endings, so the last field and the
			// length check are not thrown off by a trailing terminator.
			csSendMsg = csSendMsg.Trim();
			
			//Parser               
			int iError = 0;
			// Values are separated by commas, which is why every number sent or parsed uses the
			// invariant culture; a comma decimal separator would split one value into two fields.
			string[] csSplitResult = csSendMsg.Split(',');
			// Four fields are required: the error code plus the three requested values. Extra
			// fields are ignored, and a shorter reply is handed back as the error text.
			if ((csSplitResult.Length >= 4))
			{
				//Decode error code
				if (int.TryParse(csSplitResult[0], out iError))
				{
					// Values are read only when the controller reports error code 0; any other
					// code becomes the error text and the outputs keep their MinValue sentinels.
					if (iError == 0)
					{
						double dPhaseCorrectionFn;
						// NumberStyles.Any with the invariant format accepts a sign, exponent and
						// surrounding spaces. A field that fails to parse keeps its sentinel and
						// sets the error text, but the remaining fields are still parsed, and when
						// several fail only the last message is kept.
						if (double.TryParse(csSplitResult[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dPhaseCorrectionFn))
							PhaseCorrectionFn = dPhaseCorrectionFn;
						else
							errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[1].Trim() + " converstion to double type";

						double dPhaseCorrectionFd;
						if (double.TryParse(csSplitResult[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dPhaseCorrectionFd))
							PhaseCorrectionFd = dPhaseCorrectionFd;
						else
							errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[2].Trim() + " converstion to double type";

						double dPhaseCorrectionGain;
						if (double.TryParse(csSplitResult[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dPhaseCorrectionGain))
							PhaseCorrectionGain = dPhaseCorrectionGain;
						else
							errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[3].Trim() + " converstion to double type";
					}
					else
					{
						// The controller's nonzero code is returned as bare digits, for example
						// "-17", so callers can compare or look it up instead of reading a
						// sentence.
						errstring = iError.ToString();
					}
				}
				else
				{
					// A first field that is not an integer means the reply is not in the expected
					// "code,values" form; the command text is included so the failing call can be
					// identified.
					errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[0] + " converstion to int type";
				}       
			}
			else
			{
				// A reply with too few fields is passed through unchanged as the error text, so
				// the caller sees exactly what the controller sent.
				errstring = csSendMsg;
			}     
		}
		else
		{
			// An empty reply after a successful transport is reported through the shared Error_005
			// path, which also fills errstring.
			LogResponseError("Error_005", out errstring, csCommand, csSendMsg);
		}
	}
	else
	{
		//Controller connect error
		if (iRes == (int)SysCfg.ERR_NOT_INITLZED_W)
			errstring = m_resManager.GetString("Error_001"/*Socket doesn't initialized"*/);
		else if (iRes == (int)SysCfg.ERR_SOCKET)
		{
			// The socket's last error text is appended only when it is non-empty, so the Error_007
			// prefix is never followed by a blank detail.
			string errSocket = m_socket.GetLastError();
			errstring = m_resManager.GetString("Error_007"/*Connect error: "*/);
			if (errSocket.Length > 0)
				errstring += errSocket;
		}
	}

	// Success is defined as no error text at all: 0 only when every step left errstring empty,
	// otherwise -1.
	return (!string.IsNullOrEmpty(errstring)) ? -1 : 0;
}

/// <summary>
/// Read Positioner Driver Filter
/// </summary>
/// <param name="PositionerName">Positioner name</param>
/// <param name="KI">Integrator fator without anti-windup function (velocity control loop mode)</param>
/// <param name="NotchFrequency">Biquad resonant notch filter center frequency in Hz</param>
/// <param name="NotchBandwidth">Biquad resonant notch filter bandwidth in Hz</param>
/// <param name="NotchGain">Biquad resonant notch filter gain</param>
/// <param name="LowpassFrequency">Biquad low-pass filter cutoff frequency in Hz</param>
/// <param name="errstring">Command error or Library error</param>
/// <returns>Command execution status: 0 - success, -1 - error occured</returns>
public int PositionerDriverFiltersGet(string PositionerName, out double KI, out double NotchFrequency, out double NotchBandwidth, out double NotchGain, out double LowpassFrequency, out string errstring)
{
	// Every output is preset before any early return, as out parameters require, and an empty
	// errstring here is what makes the final result 0.
	errstring = String.Empty;

	// double.MinValue marks each filter value as not read until its own field parses.
	KI					= double.MinValue;
	NotchFrequency	    = double.MinValue;
	NotchBandwidth		= double.MinValue;
	NotchGain		    = double.MinValue;
	LowpassFrequency	= double.MinValue;
	


	// Without a socket the call stops at once with -1; the outputs stay at their sentinels.
	if (m_socket == null)
	{
		errstring = m_resManager.GetString("Error_001"/*Socket doesn't initialized*/);
		return -1;
	}

	// Build an XPS command with method and parameters
	string csMethodName = "PositionerDriverFiltersGet";
	// Five "double*" placeholders request KI, notch frequency, notch bandwidth, notch gain and
	// low-pass frequency in that order, and the parsing below reads fields 1 to 5 in the same
	// order.
	string csParameters = PositionerName.Trim() + ",double*,double*,double*,double*,double*";
	string csCommand    = csMethodName + "(" + csParameters;

	// End of command
	csCommand += ")";

	// Execute Device query and parse results
	string csSendMsg = String.Empty;
	int iRes = m_socket.DeviceQuery(csCommand, out csSendMsg);
	if (iRes == (int)SysCfg.ERR_FALSE)
	{
		// Command ok
		if (csSendMsg.Length > 0)
		{
			csSendMsg = csSendMsg.Trim();
			
			//Parser               
			int iError = 0;
			string[] csSplitResult = csSendMsg.Split(',');
			// Six fields are needed: the error code and five values, for example
			// "0,0.1,50,5,0.5,1000".
			if ((csSplitResult.Length >= 6))
			{
				//Decode error code
				if (int.TryParse(csSplitResult[0], out iError))
				{
					if (iError == 0)
					{
						double dKI;
						// Each value is parsed independently, so one bad field leaves only that
						// output at MinValue while the others are still filled.
						if (double.TryParse(csSplitResult[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dKI))
							KI = dKI;
						else
							errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[1].Trim() + " converstion to double type";

						double dNotchFrequency;
						if (double.TryParse(csSplitResult[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dNotchFrequency))
							NotchFrequency = dNotchFrequency;
						else
							errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[2].Trim() + " converstion to double type";

						double dNotchBandwidth;
						if (double.TryParse(csSplitResult[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dNotchBandwidth))
							NotchBandwidth = dNotchBandwidth;
						else
							errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[3].Trim() + " converstion to double type";

						double dNotchGain;
						if (double.TryParse(csSplitResult[4].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dNotchGain))
							NotchGain = dNotchGain;
						else
							errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[4].Trim() + " converstion to double type";

						double dLowpassFrequency;
						if (double.TryParse(csSplitResult[5].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dLowpassFrequency))
							LowpassFrequency = dLowpassFrequency;
						else
							errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[5].Trim() + " converstion to double type"; 
					}
					else
					{
						// A nonzero controller code leaves all five outputs at MinValue.
						errstring = iError.ToString();
					}
				}
				else
				{
					errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[0] + " converstion to int type";
				}       
			}
			else
			{
				errstring = csSendMsg;
			}     
		}
		else
		{
			LogResponseError("Error_005", out errstring, csCommand, csSendMsg);
		}
	}
	else
	{
		//Controller connect error
		if (iRes == (int)SysCfg.ERR_NOT_INITLZED_W)
			errstring = m_resManager.GetString("Error_001"/*Socket doesn't initialized"*/);
		else if (iRes == (int)SysCfg.ERR_SOCKET)
		{
			string errSocket = m_socket.GetLastError();
			errstring = m_resManager.GetString("Error_007"/*Connect error: "*/);
			if (errSocket.Length > 0)
				errstring += errSocket;
		}
	}

	// The return code depends only on errstring, not on iRes or iError directly.
	return (!string.IsNullOrEmpty(errstring)) ? -1 : 0;
}


/// <summary>
/// Set Positioner Driver Filter
/// </summary>
/// <param name="PositionerName">Positioner name</param>
/// <param name="KI">Integrator fator without anti-windup function (velocity control loop mode)</param>
/// <param name="NotchFrequency">Biquad resonant notch filter center frequency in Hz</param>
/// <param name="NotchBandwidth">Biquad resonant notch filter bandwidth in Hz</param>
/// <param name="NotchGain">Biquad resonant notch filter gain</param>
/// <param name="LowpassFrequency">Biquad low-pass filter cutoff frequency in Hz</param>
/// <param name="errstring">Command error or Library error</param>
/// <returns>Command execution status: 0 - success, -1 - error occured</returns>
public int PositionerDriverFiltersSet(string PositionerName, double KI, double NotchFrequency, double NotchBandwidth, double NotchGain, double LowpassFrequency, out string errstring)
{
	errstring = String.Empty;

	if (m_socket == null)
	{
		errstring = m_resManager.GetString("Error_001"/*Socket doesn't initialized*/);
		return -1;
	}

	// Build an XPS command with method and parameters
	string csMethodName = "PositionerDriverFiltersSet";
	// All five values are written with m_strPrecision in the invariant culture, so decimals always
	// use a point and never add a comma that would shift the controller's argument positions.
	string csParameters = PositionerName.Trim() + "," + KI.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + NotchFrequency.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + NotchBandwidth.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + NotchGain.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + LowpassFrequency.ToString(m_strPrecision, CultureInfo.InvariantCulture);
	string csCommand    = csMethodName + "(" + csParameters;

	// End of command
	csCommand += ")";

	// Execute Device query and parse results
	string csSendMsg = String.Empty;
	int iRes = m_socket.DeviceQuery(csCommand, out csSendMsg);
	if (iRes == (int)SysCfg.ERR_FALSE)
	{
		// Command ok
		if (csSendMsg.Length > 0)
		{
			csSendMsg = csSendMsg.Trim();
			
			//Parser               
			int iError = 0;
			string[] csSplitResult = csSendMsg.Split(',');
			// A set command returns no values, but its reply must still have at least two
			// comma-separated fields to be treated as well formed. Only the first field, the error
			// code, is examined.
			if ((csSplitResult.Length >= 2))
			{
				//Decode error code
				if (int.TryParse(csSplitResult[0], out iError))
				{
					// Code 0 leaves errstring empty, which is the only way this method returns 0.
					if (iError != 0)
					{
						errstring = iError.ToString();
					}
				}
				else
				{
					errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[0] + " converstion to int type";
				}       
			}
			else
			{
				// A reply with a single field, even a bare "0", is returned as error text, so this
				// method then reports -1.
				errstring = csSendMsg;
			}     
		}
		else
		{
			LogResponseError("Error_005", out errstring, csCommand, csSendMsg);
		}
	}
	else
	{
		//Controller connect error
		if (iRes == (int)SysCfg.ERR_NOT_INITLZED_W)
			errstring = m_resManager.GetString("Error_001"/*Socket doesn't initialized"*/);
		else if (iRes == (int)SysCfg.ERR_SOCKET)
		{
			string errSocket = m_socket.GetLastError();
			errstring = m_resManager.GetString("Error_007"/*Connect error: "*/);
			if (errSocket.Length > 0)
				errstring += errSocket;
		}
	}

	return (!string.IsNullOrEmpty(errstring)) ? -1 : 0;
}




/// <summary>
/// Read Positioner offsets
/// </summary>
/// <param name="PositionerName">Positioner name</param>
/// <param name="StagePositionOffset">Stage offset (Units)</param>
/// <param name="GagePositionOffset">Gage offset (Units)</param>
/// <param name="errstring">Command error or Library error</param>
/// <returns>Command execution status: 0 - success, -1 - error occured</returns>
public int PositionerDriverPositionOffsetsGet(string PositionerName, out double StagePositionOffset, out double GagePositionOffset, out string errstring)
{
	// Both offsets start at MinValue so a failed read cannot be mistaken for a zero offset.
	errstring = String.Empty;

	StagePositionOffset		= double.MinValue;
	GagePositionOffset		= double.MinValue;
	


	if (m_socket == null)
	{
		errstring = m_resManager.GetString("Error_001"/*Socket doesn't initialized*/);
		return -1;
	}

	// Build an XPS command with method and parameters
	string csMethodName = "PositionerDriverPositionOffsetsGet";
	// Two placeholders request the stage offset and then the gage offset; fields 1 and 2 of the
	// reply are read in that order.
	string csParameters = PositionerName.Trim() + ",double*,double*";
	string csCommand    = csMethodName + "(" + csParameters;

	// End of command
	csCommand += ")";

	// Execute Device query and parse results
	string csSendMsg = String.Empty;
	int iRes = m_socket.DeviceQuery(csCommand, out csSendMsg);
	if (iRes == (int)SysCfg.ERR_FALSE)
	{
		// Command ok
		if (csSendMsg.Length > 0)
		{
			csSendMsg = csSendMsg.Trim();
			
			//Parser               
			int iError = 0;
			string[] csSplitResult = csSendMsg.Split(',');
			// Three fields are needed: the error code and the two offsets, for example
			// "0,0.25,-0.1".
			if ((csSplitResult.Length >= 3))
			{
				//Decode error code
				if (int.TryParse(csSplitResult[0], out iError))
				{
					if (iError == 0)
					{
						double dStagePositionOffset;
						if (double.TryParse(csSplitResult[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dStagePositionOffset))
							StagePositionOffset = dStagePositionOffset;
						else
							errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[1].Trim() + " converstion to double type";

						double dGagePositionOffset;
						// The gage offset is parsed even if the stage offset failed, so one of the
						// two outputs may be valid while the method still returns -1.
						if (double.TryParse(csSplitResult[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dGagePositionOffset))
							GagePositionOffset = dGagePositionOffset;
						else
							errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[2].Trim() + " converstion to double type";
					}
					else
					{
						errstring = iError.ToString();
					}
				}
				else
				{
					errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[0] + " converstion to int type";
				}       
			}
			else
			{
				errstring = csSendMsg;
			}     
		}
		else
		{
			LogResponseError("Error_005", out errstring, csCommand, csSendMsg);
		}
	}
	else
	{
		//Controller connect error
		if (iRes == (int)SysCfg.ERR_NOT_INITLZED_W)
			errstring = m_resManager.GetString("Error_001"/*Socket doesn't initialized"*/);
		else if (iRes == (int)SysCfg.ERR_SOCKET)
		{
			string errSocket = m_socket.GetLastError();
			errstring = m_resManager.GetString("Error_007"/*Connect error: "*/);
			if (errSocket.Length > 0)
				errstring += errSocket;
		}
	}

	return (!string.IsNullOrEmpty(errstring)) ? -1 : 0;
}








/// <summary>
/// Read PreCorrector excitation signal settings
/// </summary>
/// <param name="PositionerName">Positioner name</param>
/// <param name="Frequency">Frequency (Hz)</param>
/// <param name="Amplitude">Amplitude (Unit)</param>
/// <param name="Time">Time (s)</param>
/// <param name="errstring">Command error or Library error</param>
/// <returns>Command execution status: 0 - success, -1 - error occured</returns>
public int PositionerPreCorrectorExcitationSignalGet(string PositionerName, out double Frequency, out double Amplitude, out double Time, out string errstring)
{
	// Frequency, amplitude and time all start at MinValue and change only when their field parses
	// after a zero error code.
	errstring = String.Empty;

	Frequency		= double.MinValue;
	Amplitude		= double.MinValue;
	Time			= double.MinValue;
	


	if (m_socket == null)
	{
		errstring = m_resManager.GetString("Error_001"/*Socket doesn't initialized*/);
		return -1;
	}

	// Build an XPS command with method and parameters
	string csMethodName = "PositionerPreCorrectorExcitationSignalGet";
	// The placeholders request frequency, amplitude and time in that order, matching fields 1 to 3
	// of the reply.
	string csParameters = PositionerName.Trim() + ",double*,double*,double*";
	string csCommand    = csMethodName + "(" + csParameters;

	// End of command
	csCommand += ")";

	// Execute Device query and parse results
	string csSendMsg = String.Empty;
	int iRes = m_socket.DeviceQuery(csCommand, out csSendMsg);
	if (iRes == (int)SysCfg.ERR_FALSE)
	{
		// Command ok
		if (csSendMsg.Length > 0)
		{
			csSendMsg = csSendMsg.Trim();
			
			//Parser               
			int iError = 0;
			string[] csSplitResult = csSendMsg.Split(',');
			// A well-formed reply has four fields, for example "0,10,0.5,2".
			if ((csSplitResult.Length >= 4))
			{
				//Decode error code
				if (int.TryParse(csSplitResult[0], out iError))
				{
					if (iError == 0)
					{
						double dFrequency;
						if (double.TryParse(csSplitResult[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dFrequency))
							Frequency = dFrequency;
						else
							errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[1].Trim() + " converstion to double type";

						double dAmplitude;
						if (double.TryParse(csSplitResult[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dAmplitude))
							Amplitude = dAmplitude;
						else
							errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[2].Trim() + " converstion to double type";

						double dTime;
						if (double.TryParse(csSplitResult[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dTime))
							Time = dTime;
						else
							errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[3].Trim() + " converstion to double type";
					}
					else
					{
						errstring = iError.ToString();
					}
				}
				else
				{
					errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[0] + " converstion to int type";
				}       
			}
			else
			{
				errstring = csSendMsg;
			}     
		}
		else
		{
			LogResponseError("Error_005", out errstring, csCommand, csSendMsg);
		}
	}
	else
	{
		//Controller connect error
		if (iRes == (int)SysCfg.ERR_NOT_INITLZED_W)
			errstring = m_resManager.GetString("Error_001"/*Socket doesn't initialized"*/);
		else if (iRes == (int)SysCfg.ERR_SOCKET)
		{
			string errSocket = m_socket.GetLastError();
			errstring = m_resManager.GetString("Error_007"/*Connect error: "*/);
			if (errSocket.Length > 0)
				errstring += errSocket;
		}
	}

	return (!string.IsNullOrEmpty(errstring)) ? -1 : 0;
}

/// <summary>
/// Configure and activate excitation signal
/// </summary>
/// <param name="PositionerName">Positioner name</param>
/// <param name="Frequency">Frequency (Hz)</param>
/// <param name="Amplitude">Amplitude (Unit)</param>
/// <param name="Time">Time (s)</param>
/// <param name="errstring">Command error or Library error</param>
/// <returns>Command execution status: 0 - success, -1 - error occured</returns>
public int PositionerPreCorrectorExcitationSignalSet(string PositionerName, double Frequency, double Amplitude, double Time, out string errstring)
{
	errstring = String.Empty;

	if (m_socket == null)
	{
		errstring = m_resManager.GetString("Error_001"/*Socket doesn't initialized*/);
		return -1;
	}

	// Build an XPS command with method and parameters
	string csMethodName = "PositionerPreCorrectorExcitationSignalSet";
	// Frequency, amplitude and time are sent in this order with the shared precision format; their
	// position in the argument list is what identifies them to the controller.
	string csParameters = PositionerName.Trim() + "," + Frequency.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + Amplitude.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + Time.ToString(m_strPrecision, CultureInfo.InvariantCulture);
	string csCommand    = csMethodName + "(" + csParameters;

	// End of command
	csCommand += ")";

	// Execute Device query and parse results
	string csSendMsg = String.Empty;
	int iRes = m_socket.DeviceQuery(csCommand, out csSendMsg);
	if (iRes == (int)SysCfg.ERR_FALSE)
	{
		// Command ok
		if (csSendMsg.Length > 0)
		{
			csSendMsg = csSendMsg.Trim();
			
			//Parser               
			int iError = 0;
			string[] csSplitResult = csSendMsg.Split(',');
			// Only the error code in field 0 decides success; the remaining fields are not read.
			if ((csSplitResult.Length >= 2))
			{
				//Decode error code
				if (int.TryParse(csSplitResult[0], out iError))
				{
					if (iError != 0)
					{
						errstring = iError.ToString();
					}
				}
				else
				{
					errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[0] + " converstion to int type";
				}       
			}
			else
			{
				errstring = csSendMsg;
			}     
		}
		else
		{
			LogResponseError("Error_005", out errstring, csCommand, csSendMsg);
		}
	}
	else
	{
		//Controller connect error
		if (iRes == (int)SysCfg.ERR_NOT_INITLZED_W)
			errstring = m_resManager.GetString("Error_001"/*Socket doesn't initialized"*/);
		else if (iRes == (int)SysCfg.ERR_SOCKET)
		{
			string errSocket = m_socket.GetLastError();
			errstring = m_resManager.GetString("Error_007"/*Connect error: "*/);
			if (errSocket.Length > 0)
				errstring += errSocket;
		}
	}

	return (!string.IsNullOrEmpty(errstring)) ? -1 : 0;
}

/// <summary>
/// Configure Positioner backlash
/// </summary>
/// <param name="PositionerName">Positioner name</param>
/// <param name="BacklashValue">Backlash value (user unit)</param>
/// <param name="errstring">Command error or Library error</param>
/// <returns>Command execution status: 0 - success, -1 - error occured</returns>
public int PositionerBacklashSet(string PositionerName, double BacklashValue, out string errstring)
{
	errstring = String.Empty;

	if (m_socket == null)
	{
		errstring = m_resManager.GetString("Error_001"/*Socket doesn't initialized*/);
		return -1;
	}

	// Build an XPS command with method and parameters
	string csMethodName = "PositionerBacklashSet";
	// The backlash value is formatted with m_strPrecision in the invariant culture, so the decimal
	// point can never be read as an extra argument.
	string csParameters = PositionerName.Trim() + "," + BacklashValue.ToString(m_strPrecision, CultureInfo.InvariantCulture);
	string csCommand    = csMethodName + "(" + csParameters;

	// End of command
	csCommand += ")";

	// Execute Device query and parse results
	string csSendMsg = String.Empty;
	int iRes = m_socket.DeviceQuery(csCommand, out csSendMsg);
	if (iRes == (int)SysCfg.ERR_FALSE)
	{
		// Command ok
		if (csSendMsg.Length > 0)
		{
			csSendMsg = csSendMsg.Trim();
			
			//Parser               
			int iError = 0;
			string[] csSplitResult = csSendMsg.Split(',');
			// As with the other set commands, a reply needs at least two fields before its error
			// code is trusted.
			if ((csSplitResult.Length >= 2))
			{
				//Decode error code
				if (int.TryParse(csSplitResult[0], out iError))
				{
					if (iError != 0)
					{
						errstring = iError.ToString();
					}
				}
				else
				{
					errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[0] + " converstion to int type";
				}       
			}
			else
			{
				errstring = csSendMsg;
			}     
		}
		else
		{
			LogResponseError("Error_005", out errstring, csCommand, csSendMsg);
		}
	}
	else
	{
		//Controller connect error
		if (iRes == (int)SysCfg.ERR_NOT_INITLZED_W)
			errstring = m_resManager.GetString("Error_001"/*Socket doesn't initialized"*/);
		else if (iRes == (int)SysCfg.ERR_SOCKET)
		{
			string errSocket = m_socket.GetLastError();
			errstring = m_resManager.GetString("Error_007"/*Connect error: "*/);
			if (errSocket.Length > 0)
				errstring += errSocket;
		}
	}

	return (!string.IsNullOrEmpty(errstring)) ? -1 : 0;
}

/// <summary>
/// Read Positioner backlash
/// </summary>
/// <param name="PositionerName">Positioner name</param>
/// <param name="BacklashValue">Backlash value (user unit)</param>
/// <param name="BacklaskStatus">Backlash status, Enabled or Disabled</param>
/// <param name="errstring">Command error or Library error</param>
/// <returns>Command execution status: 0 - success, -1 - error occured</returns>
public int PositionerBacklashGet(string PositionerName, out double BacklashValue, out string BacklaskStatus, out string errstring)
{
	// The status output starts empty and the value at MinValue; both change only after a zero
	// error code.
	errstring = String.Empty;

	BacklashValue		= double.MinValue;
	BacklaskStatus		= String.Empty;
	

	if (m_socket == null)
	{
		errstring = m_resManager.GetString("Error_001"/*Socket doesn't initialized*/);
		return -1;
	}

	// Build an XPS command with method and parameters
	string csMethodName = "PositionerBacklashGet";
	// "char*" asks for the status as text, so field 2 is returned as a string and never parsed as
	// a number.
	string csParameters = PositionerName.Trim() + ",double*,char*";
	string csCommand    = csMethodName + "(" + csParameters;

	// End of command
	csCommand += ")";

	// Execute Device query and parse results
	string csSendMsg = String.Empty;
	int iRes = m_socket.DeviceQuery(csCommand, out csSendMsg);
	if (iRes == (int)SysCfg.ERR_FALSE)
	{
		// Command ok
		if (csSendMsg.Length > 0)
		{
			csSendMsg = csSendMsg.Trim();
			
			//Parser               
			int iError = 0;
			string[] csSplitResult = csSendMsg.Split(',');
			// Three fields are needed: the error code, the backlash value and the status text.
			if ((csSplitResult.Length >= 3))
			{
				//Decode error code
				if (int.TryParse(csSplitResult[0], out iError))
				{
					if (iError == 0)
					{
						double dBacklashValue;
						if (double.TryParse(csSplitResult[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dBacklashValue))
							BacklashValue = dBacklashValue;
						else
							errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[1].Trim() + " converstion to double type";

						// The status is copied after trimming, with no check of its content, so
						// the caller receives whatever word the controller sent.
						BacklaskStatus = csSplitResult[2].Trim();
					}
					else
					{
						errstring = iError.ToString();
					}
				}
				else
				{
					errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[0] + " converstion to int type";
				}       
			}
			else
			{
				errstring = csSendMsg;
			}     
		}
		else
		{
			LogResponseError("Error_005", out errstring, csCommand, csSendMsg);
		}
	}
	else
	{
		//Controller connect error
		if (iRes == (int)SysCfg.ERR_NOT_INITLZED_W)
			errstring = m_resManager.GetString("Error_001"/*Socket doesn't initialized"*/);
		else if (iRes == (int)SysCfg.ERR_SOCKET)
		{
			string errSocket = m_socket.GetLastError();
			errstring = m_resManager.GetString("Error_007"/*Connect error: "*/);
			if (errSocket.Length > 0)
				errstring += errSocket;
		}
	}

	return (!string.IsNullOrEmpty(errstring)) ? -1 : 0;
}

/// <summary>
/// Enable Positioner backlash
/// </summary>
/// <param name="PositionerName">Positioner name</param>
/// <param name="errstring">Command error or Library error</param>
/// <returns>Command execution status: 0 - success, -1 - error occured</returns>
public int PositionerBacklashEnable(string PositionerName, out string errstring)
{
	errstring = String.Empty;

	if (m_socket == null)
	{
		errstring = m_resManager.GetString("Error_001"/*Socket doesn't initialized*/);
		return -1;
	}

	// Build an XPS command with method and parameters
	string csMethodName = "PositionerBacklashEnable";
	// Enable takes only the positioner name, so the command has a single argument and no
	// placeholders.
	string csParameters = PositionerName.Trim();
	string csCommand    = csMethodName + "(" + csParameters;

	// End of command
	csCommand += ")";

	// Execute Device query and parse results
	string csSendMsg = String.Empty;
	int iRes = m_socket.DeviceQuery(csCommand, out csSendMsg);
	if (iRes == (int)SysCfg.ERR_FALSE)
	{
		// Command ok
		if (csSendMsg.Length > 0)
		{
			csSendMsg = csSendMsg.Trim();
			
			//Parser               
			int iError = 0;
			string[] csSplitResult = csSendMsg.Split(',');
			// The reply must still have two fields; a lone error code is treated as malformed and
			// returned as the error text.
			if ((csSplitResult.Length >= 2))
			{
				//Decode error code
				if (int.TryParse(csSplitResult[0], out iError))
				{
					if (iError != 0)
					{
						errstring = iError.ToString();
					}
				}
				else
				{
					errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[0] + " converstion to int type";
				}       
			}
			else
			{
				errstring = csSendMsg;
			}     
		}
		else
		{
			LogResponseError("Error_005", out errstring, csCommand, csSendMsg);
		}
	}
	else
	{
		//Controller connect error
		if (iRes == (int)SysCfg.ERR_NOT_INITLZED_W)
			errstring = m_resManager.GetString("Error_001"/*Socket doesn't initialized"*/);
		else if (iRes == (int)SysCfg.ERR_SOCKET)
		{
			string errSocket = m_socket.GetLastError();
			errstring = m_resManager.GetString("Error_007"/*Connect error: "*/);
			if (errSocket.Length > 0)
				errstring += errSocket;
		}
	}

	return (!string.IsNullOrEmpty(errstring)) ? -1 : 0;
}

/// <summary>
/// Disable Positioner backlash
/// </summary>
/// <param name="PositionerName">Positioner name</param>
/// <param name="errstring">Command error or Library error</param>
/// <returns>Command execution status: 0 - success, -1 - error occured</returns>
public int PositionerBacklashDisable(string PositionerName, out string errstring)
{
	errstring = String.Empty;

	if (m_socket == null)
	{
		errstring = m_resManager.GetString("Error_001"/*Socket doesn't initialized*/);
		return -1;
	}

	// Build an XPS command with method and parameters
	string csMethodName = "PositionerBacklashDisable";
	// Disable mirrors enable: one argument, and success depends only on the error code in field 0.
	string csParameters = PositionerName.Trim();
	string csCommand    = csMethodName + "(" + csParameters;

	// End of command
	csCommand += ")";

	// Execute Device query and parse results
	string csSendMsg = String.Empty;
	int iRes = m_socket.DeviceQuery(csCommand, out csSendMsg);
	if (iRes == (int)SysCfg.ERR_FALSE)
	{
		// Command ok
		if (csSendMsg.Length > 0)
		{
			csSendMsg = csSendMsg.Trim();
			
			//Parser               
			int iError = 0;
			string[] csSplitResult = csSendMsg.Split(',');
			// A reply with fewer than two fields is passed back unchanged, giving -1.
			if ((csSplitResult.Length >= 2))
			{
				//Decode error code
				if (int.TryParse(csSplitResult[0], out iError))
				{
					if (iError != 0)
					{
						errstring = iError.ToString();
					}
				}
				else
				{
					errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[0] + " converstion to int type";
				}       
			}
			else
			{
				errstring = csSendMsg;
			}     
		}
		else
		{
			LogResponseError("Error_005", out errstring, csCommand, csSendMsg);
		}
	}
	else
	{
		//Controller connect error
		if (iRes == (int)SysCfg.ERR_NOT_INITLZED_W)
			errstring = m_resManager.GetString("Error_001"/*Socket doesn't initialized"*/);
		else if (iRes == (int)SysCfg.ERR_SOCKET)
		{
			string errSocket = m_socket.GetLastError();
			errstring = m_resManager.GetString("Error_007"/*Connect error: "*/);
			if (errSocket.Length > 0)
				errstring += errSocket;
		}
	}

	return (!string.IsNullOrEmpty(errstring)) ? -1 : 0;
}

/// <summary>
/// Read position comparison checking function
/// </summary>
/// <param name="PositionerName">Positioner name</param>
/// <param name="PositionWindow">Position window</param>
/// <param name="VelocityWindow">Velocity window</param>
/// <param name="CheckingTime">Checking interval</param>
/// <param name="MeanPeriod">Mean period to compute mean value</param>
/// <param name="TimeOut">Time out</param>
/// <param name="errstring">Command error or Library error</param>
/// <returns>Command execution status: 0 - success, -1 - error occured</returns>
public int PositionerMotionDoneGet(string PositionerName, out double PositionWindow, out double VelocityWindow, out double CheckingTime, out double MeanPeriod, out double TimeOut, out string errstring)
{
	// All five motion-done settings start at MinValue so each can be checked separately after a
	// partial parse failure.
	errstring = String.Empty;

	PositionWindow		= double.MinValue;
	VelocityWindow		= double.MinValue;
	CheckingTime		= double.MinValue;
	MeanPeriod		    = double.MinValue;
	TimeOut				= double.MinValue;
	


	if (m_socket == null)
	{
		errstring = m_resManager.GetString("Error_001"/*Socket doesn't initialized*/);
		return -1;
	}

	// Build an XPS command with method and parameters
	string csMethodName = "PositionerMotionDoneGet";
	// Five placeholders request position window, velocity window, checking time, mean period and
	// timeout, in the order the fields are read below.
	string csParameters = PositionerName.Trim() + ",double*,double*,double*,double*,double*";
	string csCommand    = csMethodName + "(" + csParameters;

	// End of command
	csCommand += ")";

	// Execute Device query and parse results
	string csSendMsg = String.Empty;
	int iRes = m_socket.DeviceQuery(csCommand, out csSendMsg);
	if (iRes == (int)SysCfg.ERR_FALSE)
	{
		// Command ok
		if (csSendMsg.Length > 0)
		{
			csSendMsg = csSendMsg.Trim();
			
			//Parser               
			int iError = 0;
			string[] csSplitResult = csSendMsg.Split(',');
			// Six fields are needed, for example "0,0.001,0.01,0.1,0.01,5", where field 0 is the
			// error code.
			if ((csSplitResult.Length >= 6))
			{
				//Decode error code
				if (int.TryParse(csSplitResult[0], out iError))
				{
					if (iError == 0)
					{
						double dPositionWindow;
						if (double.TryParse(csSplitResult[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dPositionWindow))
							PositionWindow = dPositionWindow;
						else
							errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[1].Trim() + " converstion to double type";

						double dVelocityWindow;
						if (double.TryParse(csSplitResult[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dVelocityWindow))
							VelocityWindow = dVelocityWindow;
						else
							errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[2].Trim() + " converstion to double type";

						double dCheckingTime;
						if (double.TryParse(csSplitResult[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dCheckingTime))
							CheckingTime = dCheckingTime;
						else
							errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[3].Trim() + " converstion to double type";

						double dMeanPeriod;
						if (double.TryParse(csSplitResult[4].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dMeanPeriod))
							MeanPeriod = dMeanPeriod;
						else
							errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[4].Trim() + " converstion to double type";

						double dTimeOut;
						// The timeout is the last field read; a failure here replaces any earlier
						// conversion message in errstring.
						if (double.TryParse(csSplitResult[5].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out dTimeOut))
							TimeOut = dTimeOut;
						else
							errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[5].Trim() + " converstion to double type";
					}
					else
					{
						errstring = iError.ToString();
					}
				}
				else
				{
					errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[0] + " converstion to int type";
				}       
			}
			else
			{
				errstring = csSendMsg;
			}     
		}
		else
		{
			LogResponseError("Error_005", out errstring, csCommand, csSendMsg);
		}
	}
	else
	{
		//Controller connect error
		if (iRes == (int)SysCfg.ERR_NOT_INITLZED_W)
			errstring = m_resManager.GetString("Error_001"/*Socket doesn't initialized"*/);
		else if (iRes == (int)SysCfg.ERR_SOCKET)
		{
			string errSocket = m_socket.GetLastError();
			errstring = m_resManager.GetString("Error_007"/*Connect error: "*/);
			if (errSocket.Length > 0)
				errstring += errSocket;
		}
	}

	return (!string.IsNullOrEmpty(errstring)) ? -1 : 0;
}


/// <summary>
/// Configure position comparison checking function
/// </summary>
/// <param name="PositionerName">Positioner name</param>
/// <param name="PositionWindow">Position window</param>
/// <param name="VelocityWindow">Velocity window</param>
/// <param name="CheckingTime">Checking interval</param>
/// <param name="MeanPeriod">Mean period to compute mean value</param>
/// <param name="TimeOut">Time out</param>
/// <param name="errstring">Command error or Library error</param>
/// <returns>Command execution status: 0 - success, -1 - error occured</returns>
public int PositionerMotionDoneSet(string PositionerName, double PositionWindow, double VelocityWindow, double CheckingTime, double MeanPeriod, double TimeOut, out string errstring)
{
	errstring = String.Empty;

	if (m_socket == null)
	{
		errstring = m_resManager.GetString("Error_001"/*Socket doesn't initialized*/);
		return -1;
	}

	// Build an XPS command with method and parameters
	string csMethodName = "PositionerMotionDoneSet";
	// The five settings are sent in the same order as the get command returns them, so values read
	// with the get can be written back unchanged.
	string csParameters = PositionerName.Trim() + "," + PositionWindow.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + VelocityWindow.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + CheckingTime.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + MeanPeriod.ToString(m_strPrecision, CultureInfo.InvariantCulture) + "," + TimeOut.ToString(m_strPrecision, CultureInfo.InvariantCulture);
	string csCommand    = csMethodName + "(" + csParameters;

	// End of command
	csCommand += ")";

	// Execute Device query and parse results
	string csSendMsg = String.Empty;
	int iRes = m_socket.DeviceQuery(csCommand, out csSendMsg);
	if (iRes == (int)SysCfg.ERR_FALSE)
	{
		// Command ok
		if (csSendMsg.Length > 0)
		{
			csSendMsg = csSendMsg.Trim();
			
			//Parser               
			int iError = 0;
			string[] csSplitResult = csSendMsg.Split(',');
			// Success needs a reply of at least two fields with a zero first field.
			if ((csSplitResult.Length >= 2))
			{
				//Decode error code
				if (int.TryParse(csSplitResult[0], out iError))
				{
					if (iError != 0)
					{
						errstring = iError.ToString();
					}
				}
				else
				{
					errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[0] + " converstion to int type";
				}       
			}
			else
			{
				errstring = csSendMsg;
			}     
		}
		else
		{
			LogResponseError("Error_005", out errstring, csCommand, csSendMsg);
		}
	}
	else
	{
		//Controller connect error
		if (iRes == (int)SysCfg.ERR_NOT_INITLZED_W)
			errstring = m_resManager.GetString("Error_001"/*Socket doesn't initialized"*/);
		else if (iRes == (int)SysCfg.ERR_SOCKET)
		{
			string errSocket = m_socket.GetLastError();
			errstring = m_resManager.GetString("Error_007"/*Connect error: "*/);
			if (errSocket.Length > 0)
				errstring += errSocket;
		}
	}

	return (!string.IsNullOrEmpty(errstring)) ? -1 : 0;
}

/// <summary>
/// Return hardware interpolator factor
/// </summary>
/// <param name="PositionerName">Positioner name</param>
/// <param name="InterpolationFactor">Interpolation factor</param>
/// <param name="errstring">Command error or Library error</param>
/// <returns>Command execution status: 0 - success, -1 - error occured</returns>
public int PositionerHardInterpolatorFactorGet(string PositionerName, out int InterpolationFactor, out string errstring)
{
	errstring = String.Empty;

	// The factor is an integer, so int.MinValue is the unread marker here rather than
	// double.MinValue.
	InterpolationFactor		= int.MinValue;
	

	if (m_socket == null)
	{
		errstring = m_resManager.GetString("Error_001"/*Socket doesn't initialized*/);
		return -1;
	}

	// Build an XPS command with method and parameters
	string csMethodName = "PositionerHardInterpolatorFactorGet";
	// "int*" asks for one integer result; a successful reply looks like "0,200".
	string csParameters = PositionerName.Trim() + ",int*";
	string csCommand    = csMethodName + "(" + csParameters;

	// End of command
	csCommand += ")";

	// Execute Device query and parse results
	string csSendMsg = String.Empty;
	int iRes = m_socket.DeviceQuery(csCommand, out csSendMsg);
	if (iRes == (int)SysCfg.ERR_FALSE)
	{
		// Command ok
		if (csSendMsg.Length > 0)
		{
			csSendMsg = csSendMsg.Trim();
			
			//Parser               
			int iError = 0;
			string[] csSplitResult = csSendMsg.Split(',');
			// Two fields are needed: the error code and the factor.
			if ((csSplitResult.Length >= 2))
			{
				//Decode error code
				if (int.TryParse(csSplitResult[0], out iError))
				{
					if (iError == 0)
					{
						int iInterpolationFactor;
						// The factor is parsed as a 32-bit integer; a decimal such as "2.5" or a
						// value beyond Int32 range fails to parse and leaves int.MinValue.
						if (int.TryParse(csSplitResult[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out iInterpolationFactor))
							InterpolationFactor = iInterpolationFactor;
						else
							errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[1].Trim() + " converstion to Int32 type";
					}
					else
					{
						errstring = iError.ToString();
					}
				}
				else
				{
					errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[0] + " converstion to int type";
				}       
			}
			else
			{
				errstring = csSendMsg;
			}     
		}
		else
		{
			LogResponseError("Error_005", out errstring, csCommand, csSendMsg);
		}
	}
	else
	{
		//Controller connect error
		if (iRes == (int)SysCfg.ERR_NOT_INITLZED_W)
			errstring = m_resManager.GetString("Error_001"/*Socket doesn't initialized"*/);
		else if (iRes == (int)SysCfg.ERR_SOCKET)
		{
			string errSocket = m_socket.GetLastError();
			errstring = m_resManager.GetString("Error_007"/*Connect error: "*/);
			if (errSocket.Length > 0)
				errstring += errSocket;
		}
	}

	return (!string.IsNullOrEmpty(errstring)) ? -1 : 0;
}

/// <summary>
/// Configure hardware interpolator factor
/// </summary>
/// <param name="PositionerName">Positioner name</param>
/// <param name="InterpolationFactor">Interpolation factor</param>
/// <param name="errstring">Command error or Library error</param>
/// <returns>Command execution status: 0 - success, -1 - error occured</returns>
public int PositionerHardInterpolatorFactorSet(string PositionerName, int InterpolationFactor, out string errstring)
{
	errstring = String.Empty;

	if (m_socket == null)
	{
		errstring = m_resManager.GetString("Error_001"/*Socket doesn't initialized*/);
		return -1;
	}

	// Build an XPS command with method and parameters
	string csMethodName = "PositionerHardInterpolatorFactorSet";
	// The factor goes out as an invariant integer with no precision format, since it has no
	// fractional part.
	string csParameters = PositionerName.Trim() + "," + InterpolationFactor.ToString(CultureInfo.InvariantCulture);
	string csCommand    = csMethodName + "(" + csParameters;

	// End of command
	csCommand += ")";

	// Execute Device query and parse results
	string csSendMsg = String.Empty;
	int iRes = m_socket.DeviceQuery(csCommand, out csSendMsg);
	if (iRes == (int)SysCfg.ERR_FALSE)
	{
		// Command ok
		if (csSendMsg.Length > 0)
		{
			csSendMsg = csSendMsg.Trim();
			
			//Parser               
			int iError = 0;
			string[] csSplitResult = csSendMsg.Split(',');
			// As with every set call, the reply must have at least two fields and a zero first
			// field for the method to return 0.
			if ((csSplitResult.Length >= 2))
			{
				//Decode error code
				if (int.TryParse(csSplitResult[0], out iError))
				{
					if (iError != 0)
					{
						errstring = iError.ToString();
					}
				}
				else
				{
					errstring = csCommand + "() has failed: An Error has occurred during " + csSplitResult[0] + " converstion to int type";
				}       
			}
			else
			{
				errstring = csSendMsg;
			}     
		}
		else
		{
			LogResponseError("Error_005", out errstring, csCommand, csSendMsg);
		}
	}
	else
	{
		//Controller connect error
		if (iRes == (int)SysCfg.ERR_NOT_INITLZED_W)
			errstring = m_resManager.GetString("Error_001"/*Socket doesn't initialized"*/);
		else if (iRes == (int)SysCfg.ERR_SOCKET)
		{
			string errSocket = m_socket.GetLastError();
			errstring = m_resManager.GetString("Error_007"/*Connect error: "*/);
			if (errSocket.Length > 0)
				errstring += errSocket;
		}
	}

	return (!string.IsNullOrEmpty(errstring)) ? -1 : 0;
}
#endregion
}
}
