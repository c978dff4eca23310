/*
 * Sends positioner commands for the hard-interpolator position, position compare, AquadB windowing
 * and prescaling, the time flasher output, compare pulse parameters and the compensated PCO abort
 * as text queries over the shared m_socket connection. Every method builds a call string of the
 * form Name(arg,arg,...) and passes it to m_socket.DeviceQuery. It then splits the reply on commas
 * and reads the first field as an integer status. Getters then convert the remaining fields into
 * their out parameters in order, while setters write their numbers with the shared m_strPrecision
 * format and the invariant culture. Messages come either from m_resManager keys or from the reply
 * itself, and once a query has been attempted each method returns -1 when errstring is non-empty
 * and 0 otherwise.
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
		/// In position mode, returns the hard interpolator go to position
		/// type can return only double.
		/// </summary>
		/// <param name="PositionerName">The positioner name</param> 
		/// <param name="Position">HardInterpolatorPositionGet element value</param>
		/// <param name="errstring">Error message</param>
		/// <returns>-1 if an error occurs, 0 otherwise.</returns>
		public int PositionerHardInterpolatorPositionGet(string PositionerName, out double Position, out string errstring)
		{
			// errstring must start empty because the closing check treats any text in it as
			// failure; every error path below only assigns to it and never clears it.
			errstring = string.Empty;
			// double.MinValue is the sentinel left in Position when the socket is missing, the
			// query fails, the status is non-zero or the value cannot be parsed, so callers should
			// test the return code before trusting Position.
			Position = double.MinValue;
			// Without a socket there is nothing to query, so the method fails at once with the
			// Error_001 resource text and sends nothing.
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string functionName	= "PositionerHardInterpolatorPositionGet";
			// The "double*" token is sent literally as the placeholder for the value to be
			// returned; for a name "  G1.P1 " the command becomes
			// "PositionerHardInterpolatorPositionGet(G1.P1,double*)". A null PositionerName throws
			// at Trim before anything is sent.
			string param		= PositionerName.Trim() + (",") + "double*";
			string strCmd		= functionName + "("+ param;
			strCmd += ")";
			string strRes		= string.Empty;
			// The status from DeviceQuery picks the branch below: 0 means a reply arrived to be
			// parsed, while -2 and -1 are each mapped to a resource message.
			int ret				= m_socket.DeviceQuery(strCmd, out strRes);
			if (ret == 0)
			{
				// An empty reply carries no status field, so it is handed to LogResponseError with
				// the Error_005 key, the command and the reply, and that call decides what
				// errstring holds.
				if (strRes.Length>0)
				{
					strRes			= strRes.Trim();
					int err			= 0;
					// The reply is comma-separated with the status first, so "0,12.5" splits into
					// "0" and "12.5".
					string[] strArray = strRes.Split(new char[] {','});
					// A status plus one value needs at least two fields, and any extra trailing
					// fields are ignored; with fewer fields the whole trimmed reply becomes the
					// error text.
					if (strArray.Length>=2)
					{
						// ierr
						if (int.TryParse(strArray[0],out err))
						{
							// A non-zero status is reported as its decimal text, so a reply of
							// "-17,0" gives errstring "-17", Position keeps its sentinel and the
							// method returns -1.
							if (err != 0)
							{
								errstring = err.ToString();
							}
							else
							{
									double _Position;
									// NumberStyles.Any with the invariant format reads '.' as the
									// decimal point and accepts exponents and surrounding blanks,
									// so "1.5E-3" becomes 0.0015 whatever the machine's culture.
									if (double.TryParse(strArray[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out _Position))//converted ok
									{
										Position	= _Position;
									}
									else
									{
										// On a bad number the message quotes the command and the
										// offending field text, and Position stays at
										// double.MinValue.
										errstring = strCmd + (("() has failed: An Error has occurred during ") + (strArray[1].Trim()) + (" converstion to double type"));
									}
							}
						}
						else
						{
							// A status field that is not an integer, such as "OK" in "OK,3", gets
							// its own message quoting the raw field, and no value field is read.
							errstring = strCmd + (("() has failed: An Error has occurred during ") + (strArray[0]) + (" converstion to int type"));
						}
					}
					else
					{
						// The trimmed reply itself becomes the message, so a one-field reply such
						// as "-8" yields errstring "-8" and a return of -1.
						errstring = strRes;
					}
				}
				else
				{
					// To be sure there is no error
					LogResponseError("Error_005", out errstring, strCmd, strRes);
				}
			}
			else if (ret == -2)
			{
				// A DeviceQuery result of -2 is reported with the same Error_001 text as a missing
				// socket.
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				// For -1 the socket's last error text is appended to the Error_007 resource
				// message, but only when it is non-empty.
				string lasterror	= m_socket.GetLastError();			
				errstring			= m_resManager.GetString("Error_007");
				if (lasterror.Length>0)
					errstring		+= lasterror;
			}
			// The return code depends only on errstring, so any branch above that stored text
			// yields -1.
			if (!String.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}

		/// <summary>
		/// Get AquadB encoder position compare
		/// </summary>
		/// <param name="PositionerName">The positioner name</param> 
		/// <param name="MinimumPosition">Position window minimum</param>
		/// <param name="MaximumPosition">Position window maximum</param>
		/// <param name="PositionStep">Position step</param>
		/// <param name="EnableState">Enable state</param>
		/// <param name="errstring">Error message</param>
		/// <returns>-1 if an error occurs, 0 otherwise.</returns>
		public int PositionerPositionCompareGet(string PositionerName, out double MinimumPosition, out double MaximumPosition,out double PositionStep,out bool EnableState, out string errstring)
		{
			errstring		= string.Empty;
			// All four outputs are given defaults first so they are assigned on every path; the
			// numbers start at double.MinValue and EnableState starts at false.
			MinimumPosition = double.MinValue;
			MaximumPosition = double.MinValue;
			PositionStep	= double.MinValue;
			EnableState		= false;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string functionName		= "PositionerPositionCompareGet";
			// Three "double*" tokens and one "bool*" ask for minimum, maximum, step and enable
			// state in that order, giving
			// "PositionerPositionCompareGet(G1.P1,double*,double*,double*,bool*)".
			string param			= PositionerName.Trim() + (",") + "double*"+ (",") + "double*"+ (",") + "double*"+ (",") + "bool*";
			string strCmd			= functionName + "("+ param;
			strCmd += ")";
			string strRes			= string.Empty;
			int ret					= m_socket.DeviceQuery(strCmd, out strRes);
			if (ret == 0)
			{
				if (strRes.Length>0)
				{
					strRes				= strRes.Trim();
					int err				= 0;
					string[] strArray = strRes.Split(new char[] {','});
					// The status plus four values needs at least five fields; a shorter reply is
					// copied whole into errstring and no output is changed.
					if (strArray.Length>=5)
					{
						// ierr
						if (int.TryParse(strArray[0],out err))
						{
							if (err != 0)
							{
								errstring			= err.ToString();
							}
							else
							{
									// Each field is converted on its own, so one failure does not
									// stop the others. A reply of "0,-5,5,abc,1" sets the minimum
									// to -5, the maximum to 5 and EnableState to true, leaves
									// PositionStep at double.MinValue, and returns -1.
									double _MinimumPosition;
									if (double.TryParse(strArray[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out _MinimumPosition))//converted ok
									{
										MinimumPosition	= _MinimumPosition;
									}
									else
									{
										errstring	= strCmd + (("() has failed: An Error has occurred during ") + (strArray[1].Trim()) + (" converstion to double type"));
									}
									double _MaximumPosition;
									if (double.TryParse(strArray[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out _MaximumPosition))//converted ok
									{
										MaximumPosition	= _MaximumPosition;
									}
									else
									{
										// When more than one field fails, each later message
										// overwrites the earlier one, so errstring names only the
										// last bad field.
										errstring	= strCmd + (("() has failed: An Error has occurred during ") + (strArray[2].Trim()) + (" converstion to double type"));
									}
									double _PositionStep;
									if (double.TryParse(strArray[3].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out _PositionStep))//converted ok
									{
										PositionStep	= _PositionStep;
									}
									else
									{
										errstring	= strCmd + (("() has failed: An Error has occurred during ") + (strArray[3].Trim()) + (" converstion to double type"));
									}
									int _EnableState;
									// The enable state arrives as an integer, so "1" parses but
									// "true" falls to the bool conversion message.
									if (int.TryParse(strArray[4].Trim(), out _EnableState))
									{
										// Convert.ToBoolean maps zero to false and any other
										// integer to true, so "2" also reads as enabled.
										EnableState	= Convert.ToBoolean(_EnableState);
									}
									else
									{
										errstring	= strCmd + (("() has failed: An Error has occurred during ") + (strArray[4].Trim()) + (" converstion to bool type"));
									}
							}
						}
						else
						{
							errstring	= strCmd + (("() has failed: An Error has occurred during ") + (strArray[0]) + (" converstion to int type"));
						}
					}
					else
					{
						errstring		= strRes;
					}
				}
				else
				{
					// To be sure there is no error
					LogResponseError("Error_005", out errstring, strCmd, strRes);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				string lasterror	= m_socket.GetLastError();			
				errstring			= m_resManager.GetString("Error_007");
				if (lasterror.Length>0)
					errstring		+= lasterror;
			}
			// Partial success still returns -1, so a caller can tell which outputs were filled
			// only by comparing them with the sentinels.
			if (!String.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}

		/// <summary>
		/// Set position compare
		/// </summary>
		/// <param name="PositionerName">The positioner name</param> 
		/// <param name="MinimumPosition">Position window minimum</param> 
		/// <param name="MaximumPosition">Position window maximum</param> 
		/// <param name="PositionStep">Position step</param>
		/// <param name="errstring">Error message</param>
		/// <returns>-1 if an error occurs, 0 otherwise.</returns>
		public int PositionerPositionCompareSet(string PositionerName, double MinimumPosition, double MaximumPosition, double PositionStep, out string errstring)
		{
			errstring = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string functionName		= "PositionerPositionCompareSet";
			// Each double is written with the shared m_strPrecision format in the invariant
			// culture, so its decimal separator is always '.' and cannot clash with the commas
			// between arguments; the values follow the name as minimum, maximum and step.
			string param			= PositionerName.Trim() + (",") + MinimumPosition.ToString(m_strPrecision, CultureInfo.InvariantCulture) + (",") + MaximumPosition.ToString(m_strPrecision, CultureInfo.InvariantCulture) + (",") + PositionStep.ToString(m_strPrecision, CultureInfo.InvariantCulture);
			string strCmd			= functionName + "("+ param;
			strCmd += ")";
			string strRes			= string.Empty;
			int ret					= m_socket.DeviceQuery(strCmd, out strRes);
			if (ret == 0)
			{
				if (strRes.Length>0)
				{
					strRes				= strRes.Trim();
					int err				= 0;
					string[] strArray = strRes.Split(new char[] {','});
					// Only the status is read, yet the reply must still hold at least two fields;
					// a lone field is taken as the error message.
					if (strArray.Length>=2)
					{
						// ierr
						if (int.TryParse(strArray[0],out err))
						{
							// A set returns no values, so a zero status leaves errstring empty and
							// the method returns 0.
							if (err != 0)
							{
								errstring			= err.ToString();
							}
						}
						else
						{
							errstring	= strCmd + (("() has failed: An Error has occurred during ") + (strArray[0]) + (" converstion to int type"));
						}
					}
					else
					{
						errstring		= strRes;
					}
				}
				else
				{
					// To be sure there is no error
					LogResponseError("Error_005", out errstring, strCmd, strRes);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				string lasterror	= m_socket.GetLastError();
				errstring			= m_resManager.GetString("Error_007");
				if (lasterror.Length>0)
					errstring		+= lasterror;
			}
			if (!String.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}
		
		/// <summary>
		/// Enable position compare
		/// </summary>
		/// <param name="PositionerName">The positioner name</param> 
		/// <param name="errstring">Error message</param>
		/// <returns>-1 if an error occurs, 0 otherwise.</returns>
		public int PositionerPositionCompareEnable(string PositionerName, out string errstring)
		{
			errstring = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string functionName		= "PositionerPositionCompareEnable";
			// Only the trimmed name is passed, giving for example
			// "PositionerPositionCompareEnable(G1.P1)"; a name of only blanks sends
			// "PositionerPositionCompareEnable()".
			string param			= PositionerName.Trim();
			string strCmd			= functionName + "("+ param;
			strCmd += ")";
			string strRes			= string.Empty;
			int ret					= m_socket.DeviceQuery(strCmd, out strRes);
			if (ret == 0)
			{
				if (strRes.Length>0)
				{
					strRes				= strRes.Trim();
					int err				= 0;
					string[] strArray = strRes.Split(new char[] {','});
					// As with the setters, a successful reply must still have at least two fields
					// even though nothing after the status is used.
					if (strArray.Length>=2)
					{
						// ierr
						if (int.TryParse(strArray[0],out err))
						{
							// The non-zero status text is the whole message here, and no resource
							// lookup is made for it.
							if (err != 0)
							{
								errstring			= err.ToString();
							}
						}
						else
						{
							errstring	= strCmd + (("() has failed: An Error has occurred during ") + (strArray[0]) + (" converstion to int type"));
						}
					}
					else
					{
						errstring		= strRes;
					}
				}
				else
				{
					// To be sure there is no error
					LogResponseError("Error_005", out errstring, strCmd, strRes);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				// The socket's own last error is read right after the failed query, before any
				// other call on m_socket could replace it.
				string lasterror	= m_socket.GetLastError();
				errstring			= m_resManager.GetString("Error_007");
				if (lasterror.Length>0)
					errstring		+= lasterror;
			}
			if (!String.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}
		
		/// <summary>
		/// Disable position compare
		/// </summary>
		/// <param name="PositionerName">The positioner name</param> 
		/// <param name="errstring">Error message</param>
		/// <returns>-1 if an error occurs, 0 otherwise.</returns>
		public int PositionerPositionCompareDisable(string PositionerName, out string errstring)
		{
			errstring = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string functionName		= "PositionerPositionCompareDisable";
			// The command differs from PositionerPositionCompareEnable only in its function name;
			// the reply handling is the same.
			string param			= PositionerName.Trim();
			string strCmd			= functionName + "("+ param;
			strCmd += ")";
			string strRes			= string.Empty;
			int ret					= m_socket.DeviceQuery(strCmd, out strRes);
			if (ret == 0)
			{
				if (strRes.Length>0)
				{
					strRes				= strRes.Trim();
					int err				= 0;
					string[] strArray = strRes.Split(new char[] {','});
					// A one-field reply such as "0" is still treated as a message and returns -1,
					// because the check asks for two fields.
					if (strArray.Length>=2)
					{
						// ierr
						if (int.TryParse(strArray[0],out err))
						{
							if (err != 0)
							{
								// A non-zero status is reported as its number only, for example
								// "-22" for a reply "-22,".
								errstring			= err.ToString();
							}
						}
						else
						{
							errstring	= strCmd + (("() has failed: An Error has occurred during ") + (strArray[0]) + (" converstion to int type"));
						}
					}
					else
					{
						errstring		= strRes;
					}
				}
				else
				{
					// To be sure there is no error
					LogResponseError("Error_005", out errstring, strCmd, strRes);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				string lasterror	= m_socket.GetLastError();
				errstring			= m_resManager.GetString("Error_007");
				if (lasterror.Length>0)
					errstring		+= lasterror;
			}
			if (!String.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}
		
		/// <summary>
		/// Enable position compare AquadB signal whatever the position
		/// </summary>
		/// <param name="PositionerName">The positioner name</param> 
		/// <param name="errstring">Error message</param>
		/// <returns>-1 if an error occurs, 0 otherwise.</returns>
		public int PositionerPositionCompareAquadBAlwaysEnable(string PositionerName, out string errstring)
		{
			errstring = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string functionName		= "PositionerPositionCompareAquadBAlwaysEnable";
			// The trimmed name is the only argument, as in the other enable and disable calls.
			string param			= PositionerName.Trim();
			string strCmd			= functionName + "("+ param;
			strCmd += ")";
			string strRes			= string.Empty;
			int ret					= m_socket.DeviceQuery(strCmd, out strRes);
			if (ret == 0)
			{
				if (strRes.Length>0)
				{
					strRes				= strRes.Trim();
					int err				= 0;
					string[] strArray = strRes.Split(new char[] {','});
					// The reply is checked the same way as in the plain enable call: at least two
					// fields, with the status first.
					if (strArray.Length>=2)
					{
						// ierr
						if (int.TryParse(strArray[0],out err))
						{
							if (err != 0)
							{
								errstring			= err.ToString();
							}
						}
						else
						{
							errstring	= strCmd + (("() has failed: An Error has occurred during ") + (strArray[0]) + (" converstion to int type"));
						}
					}
					else
					{
						errstring		= strRes;
					}
				}
				else
				{
					// To be sure there is no error
					LogResponseError("Error_005", out errstring, strCmd, strRes);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				// For a -1 query result the resource text comes first and the socket's detail,
				// when present, is appended with no separator between them.
				string lasterror	= m_socket.GetLastError();
				errstring			= m_resManager.GetString("Error_007");
				if (lasterror.Length>0)
					errstring		+= lasterror;
			}
			if (!String.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}

		/// <summary>
		/// Get AquadB signal window
		/// </summary>
		/// <param name="PositionerName">The positioner name</param> 
		/// <param name="MinimumPosition">Position window minimum</param>
		/// <param name="MaximumPosition">Position window maximum</param>
		/// <param name="EnableState">Enable state</param>
		/// <param name="errstring">Error message</param>
		/// <returns>-1 if an error occurs, 0 otherwise.</returns>
		public int PositionerPositionCompareAquadBWindowedGet(string PositionerName, out double MinimumPosition, out double MaximumPosition,out bool EnableState, out string errstring)
		{
			errstring		= string.Empty;
			// The two position outputs start at double.MinValue and EnableState at false, so each
			// one keeps its default if its own field is not parsed.
			MinimumPosition = double.MinValue;
			MaximumPosition = double.MinValue;
			EnableState		= false;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string functionName		= "PositionerPositionCompareAquadBWindowedGet";
			// Two "double*" tokens and one "bool*" request the window minimum, the window maximum
			// and the enable state; unlike PositionerPositionCompareGet there is no step field.
			string param			= PositionerName.Trim() + (",") + "double*"+ (",") + "double*"+ (",") + "bool*";
			string strCmd			= functionName + "("+ param;
			strCmd += ")";
			string strRes			= string.Empty;
			int ret					= m_socket.DeviceQuery(strCmd, out strRes);
			if (ret == 0)
			{
				if (strRes.Length>0)
				{
					strRes				= strRes.Trim();
					int err				= 0;
					string[] strArray = strRes.Split(new char[] {','});
					// The status plus three values means at least four fields; a reply like
					// "0,1.0,2.0" has only three and is copied into errstring.
					if (strArray.Length>=4)
					{
						// ierr
						if (int.TryParse(strArray[0],out err))
						{
							if (err != 0)
							{
								errstring			= err.ToString();
							}
							else
							{
									// The fields are read in the order minimum, maximum, enable,
									// and a failure in one still lets the following fields be
									// assigned.
									double _MinimumPosition;
									if (double.TryParse(strArray[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out _MinimumPosition))//converted ok
									{
										MinimumPosition	= _MinimumPosition;
									}
									else
									{
										errstring	= strCmd + (("() has failed: An Error has occurred during ") + (strArray[1].Trim()) + (" converstion to double type"));
									}
									double _MaximumPosition;
									if (double.TryParse(strArray[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out _MaximumPosition))//converted ok
									{
										MaximumPosition	= _MaximumPosition;
									}
									else
									{
										errstring	= strCmd + (("() has failed: An Error has occurred during ") + (strArray[2].Trim()) + (" converstion to double type"));
									}
									int _EnableState;
									// The enable field must be an integer; Convert.ToBoolean then
									// gives false only for 0.
									if (int.TryParse(strArray[3].Trim(), out _EnableState))
									{
										EnableState	= Convert.ToBoolean(_EnableState);
									}
									else
									{
										errstring	= strCmd + (("() has failed: An Error has occurred during ") + (strArray[3].Trim()) + (" converstion to bool type"));
									}
							}
						}
						else
						{
							errstring	= strCmd + (("() has failed: An Error has occurred during ") + (strArray[0]) + (" converstion to int type"));
						}
					}
					else
					{
						// An over-short reply is used as its own message, so the outputs keep
						// their defaults and the method returns -1.
						errstring		= strRes;
					}
				}
				else
				{
					// To be sure there is no error
					LogResponseError("Error_005", out errstring, strCmd, strRes);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				string lasterror	= m_socket.GetLastError();			
				errstring			= m_resManager.GetString("Error_007");
				if (lasterror.Length>0)
					errstring		+= lasterror;
			}
			// Even when some outputs were filled, any stored conversion message makes the result
			// -1.
			if (!String.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}

		/// <summary>
		/// Set AquadB signal window
		/// </summary>
		/// <param name="PositionerName">The positioner name</param> 
		/// <param name="MinimumPosition">Position window minimum</param> 
		/// <param name="MaximumPosition">Position window maximum</param> 
		/// <param name="errstring">Error message</param>
		/// <returns>-1 if an error occurs, 0 otherwise.</returns>
		public int PositionerPositionCompareAquadBWindowedSet(string PositionerName, double MinimumPosition, double MaximumPosition, out string errstring)
		{
			errstring = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string functionName		= "PositionerPositionCompareAquadBWindowedSet";
			// Only the window limits follow the name, each written with m_strPrecision in the
			// invariant culture, so a comma decimal separator can never split a value.
			string param			= PositionerName.Trim() + (",") + MinimumPosition.ToString(m_strPrecision, CultureInfo.InvariantCulture) + (",") + MaximumPosition.ToString(m_strPrecision, CultureInfo.InvariantCulture);
			string strCmd			= functionName + "("+ param;
			strCmd += ")";
			string strRes			= string.Empty;
			int ret					= m_socket.DeviceQuery(strCmd, out strRes);
			if (ret == 0)
			{
				if (strRes.Length>0)
				{
					strRes				= strRes.Trim();
					int err				= 0;
					string[] strArray = strRes.Split(new char[] {','});
					// At least two reply fields are required before the status is parsed.
					if (strArray.Length>=2)
					{
						// ierr
						if (int.TryParse(strArray[0],out err))
						{
							if (err != 0)
							{
								errstring			= err.ToString();
							}
						}
						else
						{
							errstring	= strCmd + (("() has failed: An Error has occurred during ") + (strArray[0]) + (" converstion to int type"));
						}
					}
					else
					{
						errstring		= strRes;
					}
				}
				else
				{
					// To be sure there is no error
					LogResponseError("Error_005", out errstring, strCmd, strRes);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				// The last-error detail is appended to the Error_007 text only when the socket
				// reports some.
				string lasterror	= m_socket.GetLastError();
				errstring			= m_resManager.GetString("Error_007");
				if (lasterror.Length>0)
					errstring		+= lasterror;
			}
			if (!String.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}
		/// <summary>
		/// Get Time flasher output
		/// </summary>
		/// <param name="PositionerName">The positioner name</param> 
		/// <param name="MinimumPosition">Position window minimum</param>
		/// <param name="MaximumPosition">Position window maximum</param>
		/// <param name="PositionStep">Position window step</param>
		/// <param name="EnableState">Enable state</param>
		/// <param name="errstring">Error message</param>
		/// <returns>-1 if an error occurs, 0 otherwise.</returns>
		public int PositionerTimeFlasherGet(string PositionerName, out double MinimumPosition, out double MaximumPosition,out double PositionStep,out bool EnableState, out string errstring)
		{
			errstring		= string.Empty;
			// Every out value gets its default up front so none is left unassigned on the early
			// return for a missing socket.
			MinimumPosition = double.MinValue;
			MaximumPosition = double.MinValue;
			PositionStep	= double.MinValue;
			EnableState		= false;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string functionName		= "PositionerTimeFlasherGet";
			// The reply is asked for in the order minimum, maximum, step and enable state, through
			// four placeholders.
			string param			= PositionerName.Trim() + (",") + "double*"+ (",") + "double*"+ (",") + "double*"+ (",") + "bool*";
			string strCmd			= functionName + "("+ param;
			strCmd += ")";
			string strRes			= string.Empty;
			int ret					= m_socket.DeviceQuery(strCmd, out strRes);
			if (ret == 0)
			{
				if (strRes.Length>0)
				{
					strRes				= strRes.Trim();
					int err				= 0;
					string[] strArray = strRes.Split(new char[] {','});
					// The status plus four values requires at least five comma fields.
					if (strArray.Length>=5)
					{
						// ierr
						if (int.TryParse(strArray[0],out err))
						{
							if (err != 0)
							{
								errstring			= err.ToString();
							}
							else
							{
									// Each value is parsed independently, so a reply of
									// "0,1,2,x,0" fills the minimum and maximum, leaves the step
									// at double.MinValue, sets EnableState to false and returns
									// -1.
									double _MinimumPosition;
									if (double.TryParse(strArray[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out _MinimumPosition))//converted ok
									{
										MinimumPosition	= _MinimumPosition;
									}
									else
									{
										errstring	= strCmd + (("() has failed: An Error has occurred during ") + (strArray[1].Trim()) + (" converstion to double type"));
									}
									double _MaximumPosition;
									if (double.TryParse(strArray[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out _MaximumPosition))//converted ok
									{
										MaximumPosition	= _MaximumPosition;
									}
									else
									{
										errstring	= strCmd + (("() has failed: An Error has occurred during ") + (strArray[2].Trim()) + (" converstion to double type"));
									}
									double _PositionStep;
									if (double.TryParse(strArray[3].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out _PositionStep))//converted ok
									{
										PositionStep	= _PositionStep;
									}
									else
									{
										errstring	= strCmd + (("() has failed: An Error has occurred during ") + (strArray[3].Trim()) + (" converstion to double type"));
									}
									int _EnableState;
									// The enable state is parsed as an integer, so "0" and "1"
									// work but text such as "false" fails.
									if (int.TryParse(strArray[4].Trim(), out _EnableState))
									{
										// Any non-zero integer gives true, and only 0 gives false.
										EnableState	= Convert.ToBoolean(_EnableState);
									}
									else
									{
										errstring	= strCmd + (("() has failed: An Error has occurred during ") + (strArray[4].Trim()) + (" converstion to bool type"));
									}
							}
						}
						else
						{
							errstring	= strCmd + (("() has failed: An Error has occurred during ") + (strArray[0]) + (" converstion to int type"));
						}
					}
					else
					{
						errstring		= strRes;
					}
				}
				else
				{
					// To be sure there is no error
					LogResponseError("Error_005", out errstring, strCmd, strRes);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				string lasterror	= m_socket.GetLastError();			
				errstring			= m_resManager.GetString("Error_007");
				if (lasterror.Length>0)
					errstring		+= lasterror;
			}
			// The final check collapses every failure above, whether from the device status, a
			// conversion or the reply length, into -1.
			if (!String.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}

		/// <summary>
		/// Set Time flasher output
		/// </summary>
		/// <param name="PositionerName">The positioner name</param> 
		/// <param name="MinimumPosition">Position window minimum</param> 
		/// <param name="MaximumPosition">Position window maximum</param> 
		/// <param name="TimeInterval">Time interval between two pulses</param>
		/// <param name="errstring">Error message</param>
		/// <returns>-1 if an error occurs, 0 otherwise.</returns>
		public int PositionerTimeFlasherSet(string PositionerName, double MinimumPosition, double MaximumPosition, double TimeInterval, out string errstring)
		{
			errstring = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string functionName		= "PositionerTimeFlasherSet";
			// The third argument sent is TimeInterval, written like the two window limits with
			// m_strPrecision in the invariant culture.
			string param			= PositionerName.Trim() + (",") + MinimumPosition.ToString(m_strPrecision, CultureInfo.InvariantCulture) + (",") + MaximumPosition.ToString(m_strPrecision, CultureInfo.InvariantCulture) + (",") + TimeInterval.ToString(m_strPrecision, CultureInfo.InvariantCulture);
			string strCmd			= functionName + "("+ param;
			strCmd += ")";
			string strRes			= string.Empty;
			int ret					= m_socket.DeviceQuery(strCmd, out strRes);
			if (ret == 0)
			{
				if (strRes.Length>0)
				{
					strRes				= strRes.Trim();
					int err				= 0;
					string[] strArray = strRes.Split(new char[] {','});
					// Only the status is used, but the reply still needs two or more fields to be
					// accepted.
					if (strArray.Length>=2)
					{
						// ierr
						if (int.TryParse(strArray[0],out err))
						{
							if (err != 0)
							{
								errstring			= err.ToString();
							}
						}
						else
						{
							errstring	= strCmd + (("() has failed: An Error has occurred during ") + (strArray[0]) + (" converstion to int type"));
						}
					}
					else
					{
						errstring		= strRes;
					}
				}
				else
				{
					// To be sure there is no error
					LogResponseError("Error_005", out errstring, strCmd, strRes);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				string lasterror	= m_socket.GetLastError();
				errstring			= m_resManager.GetString("Error_007");
				if (lasterror.Length>0)
					errstring		+= lasterror;
			}
			if (!String.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}
		
		/// <summary>
		/// Enable time flasher output
		/// </summary>
		/// <param name="PositionerName">The positioner name</param> 
		/// <param name="errstring">Error message</param>
		/// <returns>-1 if an error occurs, 0 otherwise.</returns>
		public int PositionerTimeFlasherEnable(string PositionerName, out string errstring)
		{
			errstring = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string functionName		= "PositionerTimeFlasherEnable";
			// The trimmed name is the only argument; an empty name still produces a call with
			// empty parentheses.
			string param			= PositionerName.Trim();
			string strCmd			= functionName + "("+ param;
			strCmd += ")";
			string strRes			= string.Empty;
			int ret					= m_socket.DeviceQuery(strCmd, out strRes);
			if (ret == 0)
			{
				if (strRes.Length>0)
				{
					strRes				= strRes.Trim();
					int err				= 0;
					string[] strArray = strRes.Split(new char[] {','});
					// A reply with fewer than two fields is treated as error text rather than as a
					// status.
					if (strArray.Length>=2)
					{
						// ierr
						if (int.TryParse(strArray[0],out err))
						{
							if (err != 0)
							{
								errstring			= err.ToString();
							}
						}
						else
						{
							errstring	= strCmd + (("() has failed: An Error has occurred during ") + (strArray[0]) + (" converstion to int type"));
						}
					}
					else
					{
						errstring		= strRes;
					}
				}
				else
				{
					// To be sure there is no error
					LogResponseError("Error_005", out errstring, strCmd, strRes);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				string lasterror	= m_socket.GetLastError();
				errstring			= m_resManager.GetString("Error_007");
				if (lasterror.Length>0)
					errstring		+= lasterror;
			}
			if (!String.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}
		
		/// <summary>
		/// Disable time flasher output
		/// </summary>
		/// <param name="PositionerName">The positioner name</param> 
		/// <param name="errstring">Error message</param>
		/// <returns>-1 if an error occurs, 0 otherwise.</returns>
		public int PositionerTimeFlasherDisable(string PositionerName, out string errstring)
		{
			errstring = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string functionName		= "PositionerTimeFlasherDisable";
			// The command differs from PositionerTimeFlasherEnable only in its function name.
			string param			= PositionerName.Trim();
			string strCmd			= functionName + "("+ param;
			strCmd += ")";
			string strRes			= string.Empty;
			int ret					= m_socket.DeviceQuery(strCmd, out strRes);
			if (ret == 0)
			{
				if (strRes.Length>0)
				{
					strRes				= strRes.Trim();
					int err				= 0;
					string[] strArray = strRes.Split(new char[] {','});
					// Same two-field rule as the enable call; a non-integer first field gets the
					// int conversion message.
					if (strArray.Length>=2)
					{
						// ierr
						if (int.TryParse(strArray[0],out err))
						{
							if (err != 0)
							{
								errstring			= err.ToString();
							}
						}
						else
						{
							errstring	= strCmd + (("() has failed: An Error has occurred during ") + (strArray[0]) + (" converstion to int type"));
						}
					}
					else
					{
						errstring		= strRes;
					}
				}
				else
				{
					// To be sure there is no error
					LogResponseError("Error_005", out errstring, strCmd, strRes);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				string lasterror	= m_socket.GetLastError();
				errstring			= m_resManager.GetString("Error_007");
				if (lasterror.Length>0)
					errstring		+= lasterror;
			}
			if (!String.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}

		/// <summary>
		/// Get position compare pulse parameters
		/// </summary>
		/// <param name="PositionerName">The positioner name</param> 
		/// <param name="PCOPulseWidth">The pulse width</param>
		/// <param name="EncoderSettlingTimeISAOnly">The pulse encoder settling time</param>
		/// <param name="errstring">Error message</param>
		/// <returns>-1 if an error occurs, 0 otherwise.</returns>
		public int PositionerPositionComparePulseParametersGet(string PositionerName, out double PCOPulseWidth, out double EncoderSettlingTimeISAOnly, out string errstring)
		{
			errstring					= string.Empty;
			// Both outputs default to double.MinValue so that a failed read is recognisable.
			PCOPulseWidth				= double.MinValue;
			EncoderSettlingTimeISAOnly	= double.MinValue;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string functionName		= "PositionerPositionComparePulseParametersGet";
			// Two "double*" tokens request the pulse width and then the encoder settling time, for
			// example "PositionerPositionComparePulseParametersGet(G1.P1,double*,double*)".
			string param			= PositionerName.Trim() + (",") + "double*"+ (",") + "double*";
			string strCmd			= functionName + "("+ param;
			strCmd += ")";
			string strRes			= string.Empty;
			int ret					= m_socket.DeviceQuery(strCmd, out strRes);
			if (ret == 0)
			{
				if (strRes.Length>0)
				{
					strRes				= strRes.Trim();
					int err				= 0;
					string[] strArray = strRes.Split(new char[] {','});
					// The status plus two values means at least three fields.
					if (strArray.Length>=3)
					{
						// ierr
						if (int.TryParse(strArray[0],out err))
						{
							if (err != 0)
							{
								errstring			= err.ToString();
							}
							else
							{
									// The pulse width is read first; if it fails the settling time
									// is still parsed and may be assigned.
									double _PCOPulseWidth;
									if (double.TryParse(strArray[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out _PCOPulseWidth))//converted ok
									{
										PCOPulseWidth	= _PCOPulseWidth;
									}
									else
									{
										errstring	= strCmd + (("() has failed: An Error has occurred during ") + (strArray[1].Trim()) + (" converstion to double type"));
									}
									double _EncoderSettlingTimeISAOnly;
									if (double.TryParse(strArray[2].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out _EncoderSettlingTimeISAOnly))//converted ok
									{
										EncoderSettlingTimeISAOnly	= _EncoderSettlingTimeISAOnly;
									}
									else
									{
										// When both fields fail, this message replaces the
										// pulse-width one, so errstring names only the
										// settling-time field.
										errstring	= strCmd + (("() has failed: An Error has occurred during ") + (strArray[2].Trim()) + (" converstion to double type"));
									}
							}
						}
						else
						{
							errstring	= strCmd + (("() has failed: An Error has occurred during ") + (strArray[0]) + (" converstion to int type"));
						}
					}
					else
					{
						errstring		= strRes;
					}
				}
				else
				{
					// To be sure there is no error
					LogResponseError("Error_005", out errstring, strCmd, strRes);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				string lasterror	= m_socket.GetLastError();			
				errstring			= m_resManager.GetString("Error_007");
				if (lasterror.Length>0)
					errstring		+= lasterror;
			}
			// A zero status with both values parsed leaves errstring empty, and only then is 0
			// returned.
			if (!String.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}

		/// <summary>
		/// Set position compare pulse parameters
		/// </summary>
		/// <param name="PositionerName">The positioner name</param> 
		/// <param name="PCOPulseWidth">The pulse width</param> 
		/// <param name="EncoderSettlingTimeISAOnly">The pulse encoder settling time</param>
		/// <param name="errstring">Error message</param>
		/// <returns>-1 if an error occurs, 0 otherwise.</returns>
		public int PositionerPositionComparePulseParametersSet(string PositionerName, double PCOPulseWidth, double EncoderSettlingTimeISAOnly, out string errstring)
		{
			errstring = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string functionName		= "PositionerPositionComparePulseParametersSet";
			// The pulse width and settling time follow the name in that order, each formatted with
			// m_strPrecision in the invariant culture.
			string param			= PositionerName.Trim() + (",") + PCOPulseWidth.ToString(m_strPrecision, CultureInfo.InvariantCulture) + (",") + EncoderSettlingTimeISAOnly.ToString(m_strPrecision, CultureInfo.InvariantCulture);
			string strCmd			= functionName + "("+ param;
			strCmd += ")";
			string strRes			= string.Empty;
			int ret					= m_socket.DeviceQuery(strCmd, out strRes);
			if (ret == 0)
			{
				if (strRes.Length>0)
				{
					strRes				= strRes.Trim();
					int err				= 0;
					string[] strArray = strRes.Split(new char[] {','});
					// The device status is read only when the reply has at least two fields.
					if (strArray.Length>=2)
					{
						// ierr
						if (int.TryParse(strArray[0],out err))
						{
							if (err != 0)
							{
								errstring			= err.ToString();
							}
						}
						else
						{
							errstring	= strCmd + (("() has failed: An Error has occurred during ") + (strArray[0]) + (" converstion to int type"));
						}
					}
					else
					{
						errstring		= strRes;
					}
				}
				else
				{
					// To be sure there is no error
					LogResponseError("Error_005", out errstring, strCmd, strRes);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				string lasterror	= m_socket.GetLastError();
				errstring			= m_resManager.GetString("Error_007");
				if (lasterror.Length>0)
					errstring		+= lasterror;
			}
			if (!String.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}
		
		/// <summary>
		/// Set AquadB prescaler value
		/// </summary>
		/// <param name="PositionerName">The positioner name</param> 
		/// <param name="PCOInterpolationFactor">Position window prescaler</param> 
		/// <param name="errstring">Error message</param>
		/// <returns>-1 if an error occurs, 0 otherwise.</returns>
		public int PositionerPositionCompareAquadBPrescalerSet(string PositionerName, double PCOInterpolationFactor, out string errstring)
		{
			errstring = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string functionName		= "PositionerPositionCompareAquadBPrescalerSet";
			// The factor is sent as a double formatted with m_strPrecision in the invariant
			// culture, not as an integer.
			string param			= PositionerName.Trim() + (",") + PCOInterpolationFactor.ToString(m_strPrecision, CultureInfo.InvariantCulture);
			string strCmd			= functionName + "("+ param;
			strCmd += ")";
			string strRes			= string.Empty;
			int ret					= m_socket.DeviceQuery(strCmd, out strRes);
			if (ret == 0)
			{
				if (strRes.Length>0)
				{
					strRes				= strRes.Trim();
					int err				= 0;
					string[] strArray = strRes.Split(new char[] {','});
					// A short reply becomes the message, and a longer one must begin with an
					// integer status.
					if (strArray.Length>=2)
					{
						// ierr
						if (int.TryParse(strArray[0],out err))
						{
							if (err != 0)
							{
								errstring			= err.ToString();
							}
						}
						else
						{
							errstring	= strCmd + (("() has failed: An Error has occurred during ") + (strArray[0]) + (" converstion to int type"));
						}
					}
					else
					{
						errstring		= strRes;
					}
				}
				else
				{
					// To be sure there is no error
					LogResponseError("Error_005", out errstring, strCmd, strRes);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				string lasterror	= m_socket.GetLastError();
				errstring			= m_resManager.GetString("Error_007");
				if (lasterror.Length>0)
					errstring		+= lasterror;
			}
			if (!String.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}

		/// <summary>
		/// Get AquadB prescaler value
		/// </summary>
		/// <param name="PositionerName">The positioner name</param> 
		/// <param name="PCOInterpolationFactor">Position window prescaler</param>
		/// <param name="errstring">Error message</param>
		/// <returns>-1 if an error occurs, 0 otherwise.</returns>
		public int PositionerPositionCompareAquadBPrescalerGet(string PositionerName, out double PCOInterpolationFactor, out string errstring)
		{
			errstring					= string.Empty;
			// The factor defaults to double.MinValue and stays there on any failure.
			PCOInterpolationFactor		= double.MinValue;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string functionName		= "PositionerPositionCompareAquadBPrescalerGet";
			// A single "double*" placeholder requests the factor, so the reply needs the status
			// and one value.
			string param			= PositionerName.Trim() + (",") + "double*";
			string strCmd			= functionName + "("+ param;
			strCmd += ")";
			string strRes			= string.Empty;
			int ret					= m_socket.DeviceQuery(strCmd, out strRes);
			if (ret == 0)
			{
				if (strRes.Length>0)
				{
					strRes				= strRes.Trim();
					int err				= 0;
					string[] strArray = strRes.Split(new char[] {','});
					// Two or more fields are needed, and anything after the second field is
					// ignored.
					if (strArray.Length>=2)
					{
						// ierr
						if (int.TryParse(strArray[0],out err))
						{
							if (err != 0)
							{
								errstring			= err.ToString();
							}
							else
							{
									double _PCOInterpolationFactor;
									// The factor is parsed as a double in the invariant format, so
									// "4" and "4.0" both give 4.
									if (double.TryParse(strArray[1].Trim(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out _PCOInterpolationFactor))//converted ok
									{
										PCOInterpolationFactor	= _PCOInterpolationFactor;
									}
									else
									{
										errstring	= strCmd + (("() has failed: An Error has occurred during ") + (strArray[1].Trim()) + (" converstion to double type"));
									}
							}
						}
						else
						{
							errstring	= strCmd + (("() has failed: An Error has occurred during ") + (strArray[0]) + (" converstion to int type"));
						}
					}
					else
					{
						errstring		= strRes;
					}
				}
				else
				{
					// To be sure there is no error
					LogResponseError("Error_005", out errstring, strCmd, strRes);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				string lasterror	= m_socket.GetLastError();			
				errstring			= m_resManager.GetString("Error_007");
				if (lasterror.Length>0)
					errstring		+= lasterror;
			}
			if (!String.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}

		/// <summary>
		/// Position compare abort
		/// </summary>
		/// <param name="PositionerName">The positioner name</param> 
		/// <param name="errstring">Error message</param>
		/// <returns>-1 if an error occurs, 0 otherwise.</returns>
		public int PositionerCompensatedPCOAbort(string PositionerName, out string errstring)
		{
			errstring = string.Empty;
			if (m_socket == null)
			{
				errstring = m_resManager.GetString("Error_001");
				return -1;
			}
			string functionName		= "PositionerCompensatedPCOAbort";
			// Only the trimmed name is sent, giving for example
			// "PositionerCompensatedPCOAbort(G1.P1)".
			string param			= PositionerName.Trim();
			string strCmd			= functionName + "("+ param;
			strCmd += ")";
			string strRes			= string.Empty;
			int ret					= m_socket.DeviceQuery(strCmd, out strRes);
			if (ret == 0)
			{
				if (strRes.Length>0)
				{
					strRes				= strRes.Trim();
					int err				= 0;
					string[] strArray = strRes.Split(new char[] {','});
					// The reply must have a status field and at least one more field, even though
					// only the status is examined.
					if (strArray.Length>=2)
					{
						// ierr
						if (int.TryParse(strArray[0],out err))
						{
							if (err != 0)
							{
								errstring			= err.ToString();
							}
						}
						else
						{
							errstring	= strCmd + (("() has failed: An Error has occurred during ") + (strArray[0]) + (" converstion to int type"));
						}
					}
					else
					{
						errstring		= strRes;
					}
				}
				else
				{
					// To be sure there is no error
					LogResponseError("Error_005", out errstring, strCmd, strRes);
				}
			}
			else if (ret == -2)
			{
				errstring = m_resManager.GetString("Error_001");
			}
			else if (ret == -1)
			{
				string lasterror	= m_socket.GetLastError();
				errstring			= m_resManager.GetString("Error_007");
				if (lasterror.Length>0)
					errstring		+= lasterror;
			}
			// As in the other methods, the result is -1 exactly when one of the branches above
			// left text in errstring.
			if (!String.IsNullOrEmpty(errstring))
				return -1;
			return 0;
		}
	}
}
