/*
 * Wraps a set of controller functions as synchronous text queries over m_socket: data collection
 * buffer and time stamp control, a variable read, piston and brake actuators, and interferometer
 * version, signal amplitude, ADC diagnostics, position, encoder reset and offset. Each method
 * builds a call string of the form Name(arg,...,type*), writing literal inputs with the invariant
 * culture and putting a type token in each output slot. It sends the string through
 * m_socket.DeviceQuery and splits the trimmed reply on commas: the first field is an integer
 * controller error code, and the following fields fill the out parameters in order. Any failure
 * leaves text in errstring and makes the method return -1, and outputs not yet parsed keep their
 * starting sentinels. The methods share only m_socket and the m_resManager message table, and none
 * of them needs another to have run first.
 */
using Pelrevan.Communication.TCPIP;
using System;
using System.Text;
using System.Resources;

namespace CommandInterfaceXPS
{
    /// <summary>
    /// This class is in charge of composing and sending command as well as receiving and parsing response
    /// Target Device : XPS controller 
    /// </summary>        
    public partial class XPS
    {
    #region ZygoPrivateMember

        /// <summary>
        /// Get Variable of type number into double 
        /// </summary>
        /// <param name="NameParameter">System Name of Parameter</param>
        /// <param name="value">Value of a type double</param>
        /// <param name="errstring"/>Error string</param>
        /// <returns>Function return:If the function failed, -1 is returned. A call to GetLastError from socket class can give you some explanation. If the function succeed, 0 is returned.</returns>
       public int GetVarY(String NameParameter, out double value, out String errstring)
       {
           // Both out parameters are set before anything else because C# requires every out
           // parameter to be assigned on every path, including the early return for a missing
           // socket. Double.MinValue is the marker a caller can test to see that no value was
           // read.
           errstring = String.Empty;
           value = Double.MinValue;
           // With no socket no query can be made, so the method reports the Error_001 resource
           // text and returns -1 at once, without building a command.
           if (m_socket == null)
           {
               errstring = m_resManager.GetString("Error_001");
               return -1;
           }

           string FunctionName = "GetVarY";
           // NameParameter must not be null, because Trim is called on it. Surrounding blanks are
           // removed so the name goes out exactly as typed, and the double* token marks the single
           // output slot, which the reply fills in its second field. Example: a name " Speed "
           // yields the command GetVarY(Speed,double*).
           string ParameterList = NameParameter.Trim() + ",double*";
           string Command = FunctionName + "(" + ParameterList;
           Command = Command + ")";
           string ResponseString = String.Empty;
           // DeviceQuery sends the command and hands back the reply text. Its return code selects
           // the branch below: 0 means a reply arrived and is parsed, -2 maps to the same
           // Error_001 text as a missing socket, and -1 collects the socket's own last error.
           int return_code = m_socket.DeviceQuery(Command, out ResponseString);
           if (return_code == 0)
           {
               // An empty reply is not parsed. LogResponseError instead fills errstring through
               // its out parameter from the Error_005 resource, the command and the reply.
               if (ResponseString.Length > 0)
               {
                   ResponseString = ResponseString.Trim();  // Remove possible CR before LF at the end of the string 
                   int errorCode;
                   // The split runs on the trimmed text, so the last field carries no line ending.
                   // Example: "0,3.75" splits into ["0", "3.75"], giving an error code field and a
                   // value field.
                   string[] sArray = ResponseString.Split(',');
                   int sArrayLength = sArray.Length;

                   // Two fields are needed, the error code and the value. A reply with fewer
                   // fields is copied whole into errstring, so the call returns -1 with the raw
                   // reply as its message.
                   if (sArrayLength >= 2)
                   {
                       // The first field is parsed without its own Trim. The earlier Trim of the
                       // whole reply has already removed leading blanks, and int.TryParse with its
                       // default style accepts whitespace around the digits.
                       if (int.TryParse(sArray[0], out errorCode))
                       {
                           // A nonzero controller code is handed back as its decimal text.
                           // Example: the reply "-17,0" leaves value at Double.MinValue and sets
                           // errstring to "-17", which makes the final check return -1.
                           if (errorCode != 0)
                           {
                               errstring = errorCode.ToString();
                           }
                           else
                           {
                               double doubleParseValue;
                               // The invariant culture makes '.' the decimal separator whatever
                               // the machine's locale. This matters because ',' already separates
                               // the fields. NumberStyles.Any also accepts a sign and an exponent,
                               // so "1.5e-3" parses to 0.0015 and "-42" to -42.0.
                               if (Double.TryParse(sArray[1].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out doubleParseValue))
                               {
                                   value = doubleParseValue;
                               }
                               else
                               {
                                   // A field that is not a number leaves value at Double.MinValue.
                                   // The message quotes the trimmed field so the caller can see
                                   // what the controller sent.
                                   errstring = Command + "() has failed: An Error has occurred during " + sArray[1].Trim() + " converstion to double type";
                               }
                           }
                       }
                       else
                       {
                           // This branch is reached when the first field is not an integer, for
                           // instance a reply that starts with words. The field is quoted as
                           // received.
                           errstring = Command + "() has failed: An Error has occurred during " + sArray[0] + " converstion to int type";
                       }
                   }
                   else
                   {
                       errstring = ResponseString;
                   }
               }
               else
               {
                   LogResponseError("Error_005", out errstring, Command, ResponseString);
               }
           }
           else if (return_code == -2)
           {
               // Return code -2 gets the same message as a missing socket, so a caller cannot tell
               // these two cases apart by errstring alone.
               errstring = m_resManager.GetString("Error_001");
           }
           else if (return_code == -1)
           {
               // GetLastError is read right after the failed query, so it describes this call. Its
               // text, when not empty, is appended to the Error_007 resource message.
               string SocketError = m_socket.GetLastError();
               errstring = m_resManager.GetString("Error_007");
               if (SocketError.Length > 0)
               {
                   errstring = errstring + SocketError;
               }
           }
           // The return value depends only on errstring: any text in it gives -1, and an empty
           // string gives 0. A branch that has to signal failure must therefore leave text there.
           if (!String.IsNullOrEmpty(errstring))
           {
               return -1;
           }

           return 0;
       }

        /// <summary>
        /// Reset Data Collection buffer
        /// </summary>
        /// <param name="errstring"/>Error string</param>
        /// <returns>Function return:If the function failed, -1 is returned. A call to GetLastError from socket class can give you some explanation. If the function succeed, 0 is returned.</returns>
           public int DataCollectionBufferReset(out String errstring)
           {
               // errstring is the only out parameter here, so it is the only value cleared before
               // the socket check.
               errstring = String.Empty;
               if (m_socket == null)
               {
                   errstring = m_resManager.GetString("Error_001");
                   return -1;
               }

               // The function takes no arguments, so ParameterList stays empty and the text sent
               // is DataCollectionBufferReset().
               string FunctionName = "DataCollectionBufferReset";
               string ParameterList = String.Empty;
               string Command = FunctionName + "(" + ParameterList;
               Command = Command + ")";
               string ResponseString = String.Empty;
               // The reply branches that follow match GetVarY, except that no value is parsed
               // after the error code.
               int return_code = m_socket.DeviceQuery(Command, out ResponseString);
               if (return_code == 0)
               {
                   if (ResponseString.Length > 0)
                   {
                       ResponseString = ResponseString.Trim();  // Remove possible CR before LF at the end of the string 
                       int errorCode;
                       string[] sArray = ResponseString.Split(',');
                       int sArrayLength = sArray.Length;

                       // Even though no output is requested, the reply must hold at least two
                       // comma fields. Only the first, the error code, is read, and the rest is
                       // ignored. A one-field reply such as "0" lands in the else branch, is
                       // copied into errstring, and makes the call return -1.
                       if (sArrayLength >= 2)
                       {
                           if (int.TryParse(sArray[0], out errorCode))
                           {
                               // With nothing further to parse, a zero code leaves errstring
                               // empty, and the method returns 0.
                               if (errorCode != 0)
                               {
                                   errstring = errorCode.ToString();
                               }
                           }
                           else
                           {
                               // The error code field could not be read as an integer, so the
                               // quoted field explains the failure.
                               errstring = Command + "() has failed: An Error has occurred during " + sArray[0] + " converstion to int type";
                           }
                       }
                       else
                       {
                           errstring = ResponseString;
                       }
                   }
                   else
                   {
                       // An empty reply carries no error code, so the Error_005 resource message
                       // built by LogResponseError takes its place.
                       LogResponseError("Error_005", out errstring, Command, ResponseString);
                   }
               }
               else if (return_code == -2)
               {
                   errstring = m_resManager.GetString("Error_001");
               }
               else if (return_code == -1)
               {
                   // The socket's last error adds detail to the Error_007 text only when it is
                   // non-empty.
                   string SocketError = m_socket.GetLastError();
                   errstring = m_resManager.GetString("Error_007");
                   if (SocketError.Length > 0)
                   {
                       errstring = errstring + SocketError;
                   }
               }
               // As in every method here, any text in errstring means failure.
               if (!String.IsNullOrEmpty(errstring))
               {
                   return -1;
               }

               return 0;
           }

        /// <summary>
        /// Reset Data Collection buffer and time
        /// </summary>
        /// <param name="errstring"/>Error string</param>
        /// <returns>Function return:If the function failed, -1 is returned. A call to GetLastError from socket class can give you some explanation. If the function succeed, 0 is returned.</returns>
           public int DataCollectionBufferAndTimeReset(out String errstring)
           {
               // errstring starts empty so that a path which adds no message ends in a return of
               // 0.
               errstring = String.Empty;
               if (m_socket == null)
               {
                   errstring = m_resManager.GetString("Error_001");
                   return -1;
               }

               // The only difference from DataCollectionBufferReset is the function name, so the
               // command is DataCollectionBufferAndTimeReset() and the reply handling is the same.
               string FunctionName = "DataCollectionBufferAndTimeReset";
               string ParameterList = String.Empty;
               string Command = FunctionName + "(" + ParameterList;
               Command = Command + ")";
               string ResponseString = String.Empty;
               // DeviceQuery's result decides whether the reply is parsed or whether a transport
               // message is built.
               int return_code = m_socket.DeviceQuery(Command, out ResponseString);
               if (return_code == 0)
               {
                   if (ResponseString.Length > 0)
                   {
                       ResponseString = ResponseString.Trim();  // Remove possible CR before LF at the end of the string 
                       int errorCode;
                       string[] sArray = ResponseString.Split(',');
                       int sArrayLength = sArray.Length;

                       // Two fields are required. Only the error code is read, and any value in
                       // the second field is discarded.
                       if (sArrayLength >= 2)
                       {
                           if (int.TryParse(sArray[0], out errorCode))
                           {
                               // A nonzero code is the only thing a successful exchange can report
                               // here, as its decimal text, such as "-3".
                               if (errorCode != 0)
                               {
                                   errstring = errorCode.ToString();
                               }
                           }
                           else
                           {
                               // The command text is placed at the start of the message so the
                               // failing call can be identified in a log.
                               errstring = Command + "() has failed: An Error has occurred during " + sArray[0] + " converstion to int type";
                           }
                       }
                       else
                       {
                           // A short reply is passed back unchanged as the error message.
                           errstring = ResponseString;
                       }
                   }
                   else
                   {
                       // An empty reply is reported through the Error_005 resource.
                       LogResponseError("Error_005", out errstring, Command, ResponseString);
                   }
               }
               else if (return_code == -2)
               {
                   errstring = m_resManager.GetString("Error_001");
               }
               else if (return_code == -1)
               {
                   // The socket's own description is appended when there is one.
                   string SocketError = m_socket.GetLastError();
                   errstring = m_resManager.GetString("Error_007");
                   if (SocketError.Length > 0)
                   {
                       errstring = errstring + SocketError;
                   }
               }
               // A non-empty errstring gives -1, and an empty one gives 0.
               if (!String.IsNullOrEmpty(errstring))
               {
                   return -1;
               }

               return 0;
           }

        /// <summary>
        /// Get acquired data
        /// </summary>
        /// <param name="NbRequestBlocks">Number of blocks requested ([1 .. 4096])</param>
        /// <param name="NbReturnBlocks">Number of blocks returned by controller [0 .. 4096]</param>
        /// <param name="Frame">Frame of binary values base 64 converted</param>
        /// <param name="errstring"/>Error string</param>
        /// <returns>Function return:If the function failed, -1 is returned. A call to GetLastError from socket class can give you some explanation. If the function succeed, 0 is returned.</returns>
           public int DataCollectionRequest(int NbRequestBlocks, out int NbReturnBlocks, out String Frame, out String errstring)
           {
               errstring = String.Empty;
               // Int32.MinValue in NbReturnBlocks and an empty Frame mark that nothing was
               // received, and both are set before the socket check so every return path leaves
               // them assigned.
               NbReturnBlocks = Int32.MinValue;
               Frame = String.Empty;
               if (m_socket == null)
               {
                   errstring = m_resManager.GetString("Error_001");
                   return -1;
               }

               string FunctionName = "DataCollectionRequest";
               // NbRequestBlocks is written as invariant digits and is followed by two output
               // tokens: int* for the returned block count and char* for the frame. Example: 16
               // gives DataCollectionRequest(16,int*,char*). No range check is made here, so a
               // value outside [1 .. 4096] is sent as is.
               string ParameterList = NbRequestBlocks.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",int*,char*";
               string Command = FunctionName + "(" + ParameterList;
               Command = Command + ")";
               string ResponseString = String.Empty;
               // The whole frame comes back inside this single reply string, so the reply can be
               // long. It is processed in memory like every other reply.
               int return_code = m_socket.DeviceQuery(Command, out ResponseString);
               if (return_code == 0)
               {
                   if (ResponseString.Length > 0)
                   {
                       ResponseString = ResponseString.Trim();  // Remove possible CR before LF at the end of the string 
                       int errorCode;
                       string[] sArray = ResponseString.Split(',');
                       int sArrayLength = sArray.Length;

                       // Three fields are required: the error code, the block count and the frame.
                       // A reply with fewer fields becomes the error message.
                       if (sArrayLength >= 3)
                       {
                           if (int.TryParse(sArray[0], out errorCode))
                           {
                               // A nonzero code skips both outputs, leaving the sentinel count and
                               // an empty frame.
                               if (errorCode != 0)
                               {
                                   errstring = errorCode.ToString();
                               }
                               else
                               {
                                   Int32 int32ParseValue;
                                   // The count is parsed with invariant rules. Example: the reply
                                   // "0,8,abcd" sets NbReturnBlocks to 8 and Frame to "abcd".
                                   if (Int32.TryParse(sArray[1].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out int32ParseValue))
                                   {
                                       NbReturnBlocks = int32ParseValue;
                                   }
                                   else
                                   {
                                       // A count that cannot be parsed sets errstring, but
                                       // execution continues to the frame assignment below.
                                       errstring = Command + "() has failed: An Error has occurred during " + sArray[1].Trim() + " converstion to Int32 type";
                                   }

                                   // The frame is stored whether or not the count parsed, so a
                                   // call that returns -1 because of the count can still leave
                                   // text in Frame. Only the third field is kept, and it is passed
                                   // through as text without being decoded.
                                   Frame = sArray[2].Trim();
                               }
                           }
                           else
                           {
                               // The error code field itself was unreadable, so neither output is
                               // touched.
                               errstring = Command + "() has failed: An Error has occurred during " + sArray[0] + " converstion to int type";
                           }
                       }
                       else
                       {
                           errstring = ResponseString;
                       }
                   }
                   else
                   {
                       // An empty reply means no count and no frame. Error_005 describes it.
                       LogResponseError("Error_005", out errstring, Command, ResponseString);
                   }
               }
               else if (return_code == -2)
               {
                   errstring = m_resManager.GetString("Error_001");
               }
               else if (return_code == -1)
               {
                   // The socket's last error is read only on return code -1.
                   string SocketError = m_socket.GetLastError();
                   errstring = m_resManager.GetString("Error_007");
                   if (SocketError.Length > 0)
                   {
                       errstring = errstring + SocketError;
                   }
               }
               // The return value depends on errstring alone, not on whether Frame or
               // NbReturnBlocks were filled.
               if (!String.IsNullOrEmpty(errstring))
               {
                   return -1;
               }

               return 0;
           }

        /// <summary>
        /// Get relative time to request the data.
        /// </summary>
        /// <param name="TimeStamp">Time in seconds</param>
        /// <param name="errstring"/>Error string</param>
        /// <returns>Function return:If the function failed, -1 is returned. A call to GetLastError from socket class can give you some explanation. If the function succeed, 0 is returned.</returns>
           public int DataCollectionTimeStampGet(out double TimeStamp, out String errstring)
           {
               errstring = String.Empty;
               // Double.MinValue marks a time stamp that was never read.
               TimeStamp = Double.MinValue;
               if (m_socket == null)
               {
                   errstring = m_resManager.GetString("Error_001");
                   return -1;
               }

               string FunctionName = "DataCollectionTimeStampGet";
               // The only argument is the double* output token, so the command is
               // DataCollectionTimeStampGet(double*).
               string ParameterList = "double*";
               string Command = FunctionName + "(" + ParameterList;
               Command = Command + ")";
               string ResponseString = String.Empty;
               int return_code = m_socket.DeviceQuery(Command, out ResponseString);
               if (return_code == 0)
               {
                   if (ResponseString.Length > 0)
                   {
                       ResponseString = ResponseString.Trim();  // Remove possible CR before LF at the end of the string 
                       int errorCode;
                       string[] sArray = ResponseString.Split(',');
                       int sArrayLength = sArray.Length;

                       // Two fields are needed: the error code and the time value.
                       if (sArrayLength >= 2)
                       {
                           if (int.TryParse(sArray[0], out errorCode))
                           {
                               // A nonzero code leaves TimeStamp at its sentinel.
                               if (errorCode != 0)
                               {
                                   errstring = errorCode.ToString();
                               }
                               else
                               {
                                   double doubleParseValue;
                                   // Parsed with invariant rules so '.' is the decimal point.
                                   // Example: "0,12.625" gives TimeStamp 12.625, in seconds per
                                   // the parameter description.
                                   if (Double.TryParse(sArray[1].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out doubleParseValue))
                                   {
                                       TimeStamp = doubleParseValue;
                                   }
                                   else
                                   {
                                       // A time field that is not a number keeps the sentinel, and
                                       // the field text is quoted.
                                       errstring = Command + "() has failed: An Error has occurred during " + sArray[1].Trim() + " converstion to double type";
                                   }
                               }
                           }
                           else
                           {
                               // The error code could not be parsed, so the time field is never
                               // examined.
                               errstring = Command + "() has failed: An Error has occurred during " + sArray[0] + " converstion to int type";
                           }
                       }
                       else
                       {
                           // A reply with a single field is returned as the message.
                           errstring = ResponseString;
                       }
                   }
                   else
                   {
                       // An empty reply yields the Error_005 text.
                       LogResponseError("Error_005", out errstring, Command, ResponseString);
                   }
               }
               else if (return_code == -2)
               {
                   errstring = m_resManager.GetString("Error_001");
               }
               else if (return_code == -1)
               {
                   // Transport failure: Error_007 plus any socket detail.
                   string SocketError = m_socket.GetLastError();
                   errstring = m_resManager.GetString("Error_007");
                   if (SocketError.Length > 0)
                   {
                       errstring = errstring + SocketError;
                   }
               }
               // Any text in errstring means failure, and an empty errstring means success.
               if (!String.IsNullOrEmpty(errstring))
               {
                   return -1;
               }

               return 0;
           }

        /// <summary>
        /// Reset timer for Data Collection.
        /// </summary>
        /// <param name="errstring"/>Error string</param>
        /// <returns>Function return:If the function failed, -1 is returned. A call to GetLastError from socket class can give you some explanation. If the function succeed, 0 is returned.</returns>
           public int DataCollectionTimeStampReset(out String errstring)
           {
               // Only errstring needs clearing, because the method has no other outputs.
               errstring = String.Empty;
               if (m_socket == null)
               {
                   errstring = m_resManager.GetString("Error_001");
                   return -1;
               }

               // This sends DataCollectionTimeStampReset() with no arguments. Unlike
               // DataCollectionBufferAndTimeReset, it has no buffer in its name; the parsing below
               // is the same.
               string FunctionName = "DataCollectionTimeStampReset";
               string ParameterList = String.Empty;
               string Command = FunctionName + "(" + ParameterList;
               Command = Command + ")";
               string ResponseString = String.Empty;
               int return_code = m_socket.DeviceQuery(Command, out ResponseString);
               if (return_code == 0)
               {
                   if (ResponseString.Length > 0)
                   {
                       ResponseString = ResponseString.Trim();  // Remove possible CR before LF at the end of the string 
                       int errorCode;
                       string[] sArray = ResponseString.Split(',');
                       int sArrayLength = sArray.Length;

                       // The reply still has to have at least two fields even though only the
                       // error code is used.
                       if (sArrayLength >= 2)
                       {
                           if (int.TryParse(sArray[0], out errorCode))
                           {
                               // A zero code with no other output is the success case.
                               if (errorCode != 0)
                               {
                                   errstring = errorCode.ToString();
                               }
                           }
                           else
                           {
                               // The message names the command and the unreadable first field.
                               errstring = Command + "() has failed: An Error has occurred during " + sArray[0] + " converstion to int type";
                           }
                       }
                       else
                       {
                           // A single-field reply is treated as an error message.
                           errstring = ResponseString;
                       }
                   }
                   else
                   {
                       // An empty reply is reported through Error_005.
                       LogResponseError("Error_005", out errstring, Command, ResponseString);
                   }
               }
               else if (return_code == -2)
               {
                   errstring = m_resManager.GetString("Error_001");
               }
               else if (return_code == -1)
               {
                   // The socket error text is added only when it is not empty.
                   string SocketError = m_socket.GetLastError();
                   errstring = m_resManager.GetString("Error_007");
                   if (SocketError.Length > 0)
                   {
                       errstring = errstring + SocketError;
                   }
               }
               // The result follows errstring as in the other methods.
               if (!String.IsNullOrEmpty(errstring))
               {
                   return -1;
               }

               return 0;
           }

        /// <summary>
        /// Engage Zygo <-> Gripper piston device
        /// </summary>
        /// <param name="Command">Command </param>
        /// <param name="errstring"/>Error string</param>
        /// <returns>Function return:If the function failed, -1 is returned. A call to GetLastError from socket class can give you some explanation. If the function succeed, 0 is returned.</returns>
           public int SetPiston(int Command, out String errstring)
           {
               // errstring is cleared first so that a successful exchange leaves it empty.
               errstring = String.Empty;
               if (m_socket == null)
               {
                   errstring = m_resManager.GetString("Error_001");
                   return -1;
               }

               string FunctionName = "SetPiston";
               // The parameter already takes the name Command, so the built text is held in
               // Command0. The integer is written as invariant digits with no range check.
               // Example: 1 gives SetPiston(1) and -1 gives SetPiston(-1).
               string ParameterList = Command.ToString(System.Globalization.CultureInfo.InvariantCulture);
               string Command0 = FunctionName + "(" + ParameterList;
               Command0 = Command0 + ")";
               string ResponseString = String.Empty;
               // Command0 is the full call string, and it is also what appears in any error
               // message below.
               int return_code = m_socket.DeviceQuery(Command0, out ResponseString);
               if (return_code == 0)
               {
                   if (ResponseString.Length > 0)
                   {
                       ResponseString = ResponseString.Trim();  // Remove possible CR before LF at the end of the string 
                       int errorCode;
                       string[] sArray = ResponseString.Split(',');
                       int sArrayLength = sArray.Length;

                       // A set command returns no value, but the reply must still have at least
                       // two fields, and only the error code is read.
                       if (sArrayLength >= 2)
                       {
                           if (int.TryParse(sArray[0], out errorCode))
                           {
                               // A nonzero controller code is the only way the controller's
                               // refusal reaches the caller, as decimal text in errstring.
                               if (errorCode != 0)
                               {
                                   errstring = errorCode.ToString();
                               }
                           }
                           else
                           {
                               // The message quotes Command0 so the requested value is visible in
                               // it.
                               errstring = Command0 + "() has failed: An Error has occurred during " + sArray[0] + " converstion to int type";
                           }
                       }
                       else
                       {
                           // A reply with fewer than two fields becomes the message.
                           errstring = ResponseString;
                       }
                   }
                   else
                   {
                       // An empty reply is described through Error_005.
                       LogResponseError("Error_005", out errstring, Command0, ResponseString);
                   }
               }
               else if (return_code == -2)
               {
                   errstring = m_resManager.GetString("Error_001");
               }
               else if (return_code == -1)
               {
                   // Transport failure gets Error_007 plus the socket detail.
                   string SocketError = m_socket.GetLastError();
                   errstring = m_resManager.GetString("Error_007");
                   if (SocketError.Length > 0)
                   {
                       errstring = errstring + SocketError;
                   }
               }
               // A non-empty errstring means -1.
               if (!String.IsNullOrEmpty(errstring))
               {
                   return -1;
               }

               return 0;
           }

        /// <summary>
        /// Get Zygo <-> Gripper piston device state
        /// </summary>
        /// <param name="CommandState">Command state</param>
        /// <param name="isEngaged">Piston Engage sensor state</param>
        /// <param name="isReleased">Piston Release sensor state</param>
        /// <param name="LiftPinUPInterlock">Interlock sensor state depending on Lift Pin position</param>
        /// <param name="errstring"/>Error string</param>
        /// <returns>Function return:If the function failed, -1 is returned. A call to GetLastError from socket class can give you some explanation. If the function succeed, 0 is returned.</returns>
           public int GetPistonState(out int CommandState, out int isEngaged, out int isReleased, out int LiftPinUPInterlock, out String errstring)
           {
               errstring = String.Empty;
               // All four outputs start at Int32.MinValue so an unread state can be told apart
               // from a real value such as 0 or 1.
               CommandState = Int32.MinValue;
               isEngaged = Int32.MinValue;
               isReleased = Int32.MinValue;
               LiftPinUPInterlock = Int32.MinValue;
               if (m_socket == null)
               {
                   errstring = m_resManager.GetString("Error_001");
                   return -1;
               }

               string FunctionName = "GetPistonState";
               // Four int* tokens request the command state, the engage sensor, the release sensor
               // and the lift pin interlock, in that order. The command is
               // GetPistonState(int*,int*,int*,int*).
               string ParameterList = "int*,int*,int*,int*";
               string Command = FunctionName + "(" + ParameterList;
               Command = Command + ")";
               string ResponseString = String.Empty;
               int return_code = m_socket.DeviceQuery(Command, out ResponseString);
               if (return_code == 0)
               {
                   if (ResponseString.Length > 0)
                   {
                       ResponseString = ResponseString.Trim();  // Remove possible CR before LF at the end of the string 
                       int errorCode;
                       string[] sArray = ResponseString.Split(',');
                       int sArrayLength = sArray.Length;

                       // Five fields are required: the error code followed by one field for each
                       // of the four outputs.
                       if (sArrayLength >= 5)
                       {
                           if (int.TryParse(sArray[0], out errorCode))
                           {
                               // A nonzero code leaves all four outputs at Int32.MinValue.
                               if (errorCode != 0)
                               {
                                   errstring = errorCode.ToString();
                               }
                               else
                               {
                                   // Each of the four fields is parsed independently, and a
                                   // failure does not stop the later ones. Example: the reply
                                   // "0,1,1,0,x" sets CommandState 1, isEngaged 1 and isReleased
                                   // 0, leaves LiftPinUPInterlock at Int32.MinValue, and errstring
                                   // quotes "x". When several fields fail, errstring holds the
                                   // message of the last one.
                                   Int32 int32ParseValue;
                                   if (Int32.TryParse(sArray[1].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out int32ParseValue))
                                   {
                                       CommandState = int32ParseValue;
                                   }
                                   else
                                   {
                                       errstring = Command + "() has failed: An Error has occurred during " + sArray[1].Trim() + " converstion to Int32 type";
                                   }

                                   // The engage sensor state is read from the third field.
                                   if (Int32.TryParse(sArray[2].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out int32ParseValue))
                                   {
                                       isEngaged = int32ParseValue;
                                   }
                                   else
                                   {
                                       errstring = Command + "() has failed: An Error has occurred during " + sArray[2].Trim() + " converstion to Int32 type";
                                   }

                                   // The release sensor state is read from the fourth field.
                                   if (Int32.TryParse(sArray[3].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out int32ParseValue))
                                   {
                                       isReleased = int32ParseValue;
                                   }
                                   else
                                   {
                                       errstring = Command + "() has failed: An Error has occurred during " + sArray[3].Trim() + " converstion to Int32 type";
                                   }

                                   // The interlock state is read from the fifth field, and any
                                   // sixth field is ignored.
                                   if (Int32.TryParse(sArray[4].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out int32ParseValue))
                                   {
                                       LiftPinUPInterlock = int32ParseValue;
                                   }
                                   else
                                   {
                                       errstring = Command + "() has failed: An Error has occurred during " + sArray[4].Trim() + " converstion to Int32 type";
                                   }
                               }
                           }
                           else
                           {
                               // An unreadable error code skips all four fields.
                               errstring = Command + "() has failed: An Error has occurred during " + sArray[0] + " converstion to int type";
                           }
                       }
                       else
                       {
                           // A reply with fewer than five fields is returned whole as the message,
                           // and no output is set.
                           errstring = ResponseString;
                       }
                   }
                   else
                   {
                       // An empty reply is reported through Error_005.
                       LogResponseError("Error_005", out errstring, Command, ResponseString);
                   }
               }
               else if (return_code == -2)
               {
                   errstring = m_resManager.GetString("Error_001");
               }
               else if (return_code == -1)
               {
                   // Transport failure gets Error_007 plus the socket detail.
                   string SocketError = m_socket.GetLastError();
                   errstring = m_resManager.GetString("Error_007");
                   if (SocketError.Length > 0)
                   {
                       errstring = errstring + SocketError;
                   }
               }
               // Some outputs may be filled even when this returns -1, so callers should check the
               // return before trusting any of them.
               if (!String.IsNullOrEmpty(errstring))
               {
                   return -1;
               }

               return 0;
           }

        /// <summary>
        /// Engage Zygo <-> Gripper brake device
        /// </summary>
        /// <param name="Command">Command </param>
        /// <param name="errstring"/>Error string</param>
        /// <returns>Function return:If the function failed, -1 is returned. A call to GetLastError from socket class can give you some explanation. If the function succeed, 0 is returned.</returns>
           public int SetBrake(int Command, out String errstring)
           {
               // errstring is cleared before the socket check so every path assigns it.
               errstring = String.Empty;
               if (m_socket == null)
               {
                   errstring = m_resManager.GetString("Error_001");
                   return -1;
               }

               string FunctionName = "SetBrake";
               // As in SetPiston, the parameter named Command forces the built text into Command0.
               // The value is sent as invariant digits, for example SetBrake(0).
               string ParameterList = Command.ToString(System.Globalization.CultureInfo.InvariantCulture);
               string Command0 = FunctionName + "(" + ParameterList;
               Command0 = Command0 + ")";
               string ResponseString = String.Empty;
               // The same reply handling as SetPiston follows.
               int return_code = m_socket.DeviceQuery(Command0, out ResponseString);
               if (return_code == 0)
               {
                   if (ResponseString.Length > 0)
                   {
                       ResponseString = ResponseString.Trim();  // Remove possible CR before LF at the end of the string 
                       int errorCode;
                       string[] sArray = ResponseString.Split(',');
                       int sArrayLength = sArray.Length;

                       // Two or more fields are required, and only the first is read.
                       if (sArrayLength >= 2)
                       {
                           if (int.TryParse(sArray[0], out errorCode))
                           {
                               // A zero code is success, and anything else is returned as its
                               // digits.
                               if (errorCode != 0)
                               {
                                   errstring = errorCode.ToString();
                               }
                           }
                           else
                           {
                               // An unreadable error code is reported with the full call text.
                               errstring = Command0 + "() has failed: An Error has occurred during " + sArray[0] + " converstion to int type";
                           }
                       }
                       else
                       {
                           // A short reply becomes the message.
                           errstring = ResponseString;
                       }
                   }
                   else
                   {
                       // An empty reply gives Error_005.
                       LogResponseError("Error_005", out errstring, Command0, ResponseString);
                   }
               }
               else if (return_code == -2)
               {
                   errstring = m_resManager.GetString("Error_001");
               }
               else if (return_code == -1)
               {
                   // Transport failure is reported through Error_007.
                   string SocketError = m_socket.GetLastError();
                   errstring = m_resManager.GetString("Error_007");
                   if (SocketError.Length > 0)
                   {
                       errstring = errstring + SocketError;
                   }
               }
               // Any text in errstring gives -1.
               if (!String.IsNullOrEmpty(errstring))
               {
                   return -1;
               }

               return 0;
           }

        /// <summary>
        /// Get Zygo <-> Gripper brake device state
        /// </summary>
        /// <param name="CommandState">Command state</param>
        /// <param name="errstring"/>Error string</param>
        /// <returns>Function return:If the function failed, -1 is returned. A call to GetLastError from socket class can give you some explanation. If the function succeed, 0 is returned.</returns>
           public int GetBrakeState(out int CommandState, out String errstring)
           {
               errstring = String.Empty;
               // Int32.MinValue marks a brake state that was not read.
               CommandState = Int32.MinValue;
               if (m_socket == null)
               {
                   errstring = m_resManager.GetString("Error_001");
                   return -1;
               }

               string FunctionName = "GetBrakeState";
               // A single int* token, so the command is GetBrakeState(int*) and the reply needs
               // two fields.
               string ParameterList = "int*";
               string Command = FunctionName + "(" + ParameterList;
               Command = Command + ")";
               string ResponseString = String.Empty;
               int return_code = m_socket.DeviceQuery(Command, out ResponseString);
               if (return_code == 0)
               {
                   if (ResponseString.Length > 0)
                   {
                       ResponseString = ResponseString.Trim();  // Remove possible CR before LF at the end of the string 
                       int errorCode;
                       string[] sArray = ResponseString.Split(',');
                       int sArrayLength = sArray.Length;

                       // The error code plus one state field.
                       if (sArrayLength >= 2)
                       {
                           if (int.TryParse(sArray[0], out errorCode))
                           {
                               // A nonzero code leaves CommandState at its sentinel.
                               if (errorCode != 0)
                               {
                                   errstring = errorCode.ToString();
                               }
                               else
                               {
                                   Int32 int32ParseValue;
                                   // Example: the reply "0,1" sets CommandState to 1. Extra fields
                                   // after the second are ignored.
                                   if (Int32.TryParse(sArray[1].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out int32ParseValue))
                                   {
                                       CommandState = int32ParseValue;
                                   }
                                   else
                                   {
                                       // A state field that is not an integer keeps the sentinel
                                       // and is quoted in the message.
                                       errstring = Command + "() has failed: An Error has occurred during " + sArray[1].Trim() + " converstion to Int32 type";
                                   }
                               }
                           }
                           else
                           {
                               // An unreadable error code skips the state field.
                               errstring = Command + "() has failed: An Error has occurred during " + sArray[0] + " converstion to int type";
                           }
                       }
                       else
                       {
                           // A single-field reply becomes the message.
                           errstring = ResponseString;
                       }
                   }
                   else
                   {
                       // An empty reply is described by Error_005.
                       LogResponseError("Error_005", out errstring, Command, ResponseString);
                   }
               }
               else if (return_code == -2)
               {
                   errstring = m_resManager.GetString("Error_001");
               }
               else if (return_code == -1)
               {
                   // Transport failure gets Error_007 plus the socket detail.
                   string SocketError = m_socket.GetLastError();
                   errstring = m_resManager.GetString("Error_007");
                   if (SocketError.Length > 0)
                   {
                       errstring = errstring + SocketError;
                   }
               }
               // The return value follows errstring.
               if (!String.IsNullOrEmpty(errstring))
               {
                   return -1;
               }

               return 0;
           }

        /// <summary>
        /// Get the library version of the intrerferometer used.
        /// </summary>
        /// <param name="Version">Interferometer Version</param>
        /// <param name="errstring"/>Error string</param>
        /// <returns>Function return:If the function failed, -1 is returned. A call to GetLastError from socket class can give you some explanation. If the function succeed, 0 is returned.</returns>
           public int ZygoGetVerInterfero(out String Version, out String errstring)
           {
               errstring = String.Empty;
               // Version starts empty and is built up piece by piece by the loop below.
               Version = String.Empty;
               if (m_socket == null)
               {
                   errstring = m_resManager.GetString("Error_001");
                   return -1;
               }

               string FunctionName = "ZygoGetVerInterfero";
               // The char* token asks for text, so the command is ZygoGetVerInterfero(char*).
               string ParameterList = "char*";
               string Command = FunctionName + "(" + ParameterList;
               Command = Command + ")";
               string ResponseString = String.Empty;
               int return_code = m_socket.DeviceQuery(Command, out ResponseString);
               if (return_code == 0)
               {
                   if (ResponseString.Length > 0)
                   {
                       ResponseString = ResponseString.Trim();  // Remove possible CR before LF at the end of the string 
                       int errorCode;
                       string[] sArray = ResponseString.Split(',');
                       int sArrayLength = sArray.Length;

                       // At least two fields are required. With exactly two, the loop below runs
                       // zero times, so Version stays empty while the call still returns 0.
                       if (sArrayLength >= 2)
                       {
                           if (int.TryParse(sArray[0], out errorCode))
                           {
                               // A nonzero code leaves Version empty.
                               if (errorCode != 0)
                               {
                                   errstring = errorCode.ToString();
                               }
                               else
                               {
                                   // The loop joins fields 1 up to the second-to-last and drops
                                   // the last field. Example: the reply "0,A,B,C" splits into four
                                   // fields, the loop runs for v = 1 and 2, and Version becomes
                                   // "A, B". Because the reply was split on commas, any commas
                                   // inside the version text are rejoined as ", ".
                                   for (int v = 1; v < sArrayLength - 1; v++)
                                   {
                                       // The first piece is taken without a separator so the
                                       // result has no leading ", ".
                                       if (String.IsNullOrEmpty(Version))
                                       {
                                           Version = sArray[v].Trim();
                                       }
                                       else
                                       {
                                           // Each later piece is trimmed and appended after ", ",
                                           // so spacing around the original commas is normalised.
                                           Version = Version + ", " + sArray[v].Trim();
                                       }
                                   }
                               }
                           }
                           else
                           {
                               // An unreadable error code leaves Version empty.
                               errstring = Command + "() has failed: An Error has occurred during " + sArray[0] + " converstion to int type";
                           }
                       }
                       else
                       {
                           // A single-field reply becomes the message.
                           errstring = ResponseString;
                       }
                   }
                   else
                   {
                       // An empty reply gives Error_005.
                       LogResponseError("Error_005", out errstring, Command, ResponseString);
                   }
               }
               else if (return_code == -2)
               {
                   errstring = m_resManager.GetString("Error_001");
               }
               else if (return_code == -1)
               {
                   // Transport failure gets Error_007 plus the socket detail.
                   string SocketError = m_socket.GetLastError();
                   errstring = m_resManager.GetString("Error_007");
                   if (SocketError.Length > 0)
                   {
                       errstring = errstring + SocketError;
                   }
               }
               // A non-empty errstring gives -1.
               if (!String.IsNullOrEmpty(errstring))
               {
                   return -1;
               }

               return 0;
           }

        /// <summary>
        /// Get the interferometer strength signal between  0 and 5V for measurement signals and  1 and 3V for the reference signal.
        /// </summary>
        /// <param name="ZygoReferenceSignalStatus">0 : reference signal OFF; 1 : reference signal ON</param>
        /// <param name="Meas1Signal">Measurement signal status : 0 : Locked; 1 : Low amplitude; 2 : High amplitude</param>
        /// <param name="Meas2Signal">Measurement signal status : 0 : Locked; 1 : Low amplitude; 2 : High amplitude</param>
        /// <param name="errstring"/>Error string</param>
        /// <returns>Function return:If the function failed, -1 is returned. A call to GetLastError from socket class can give you some explanation. If the function succeed, 0 is returned.</returns>
           public int ZygoAmplitudeGet(out int ZygoReferenceSignalStatus, out int Meas1Signal, out int Meas2Signal, out String errstring)
           {
               errstring = String.Empty;
               // All three outputs start at Int32.MinValue so that an unread value differs from
               // the documented codes 0, 1 and 2.
               ZygoReferenceSignalStatus = Int32.MinValue;
               Meas1Signal = Int32.MinValue;
               Meas2Signal = Int32.MinValue;
               if (m_socket == null)
               {
                   errstring = m_resManager.GetString("Error_001");
                   return -1;
               }

               string FunctionName = "ZygoAmplitudeGet";
               // Three int* tokens request the reference status and the two measurement statuses,
               // in that order.
               string ParameterList = "int*,int*,int*";
               string Command = FunctionName + "(" + ParameterList;
               Command = Command + ")";
               string ResponseString = String.Empty;
               int return_code = m_socket.DeviceQuery(Command, out ResponseString);
               if (return_code == 0)
               {
                   if (ResponseString.Length > 0)
                   {
                       ResponseString = ResponseString.Trim();  // Remove possible CR before LF at the end of the string 
                       int errorCode;
                       string[] sArray = ResponseString.Split(',');
                       int sArrayLength = sArray.Length;

                       // Four fields are required: the error code and one field for each output.
                       if (sArrayLength >= 4)
                       {
                           if (int.TryParse(sArray[0], out errorCode))
                           {
                               // A nonzero code leaves every output at its sentinel.
                               if (errorCode != 0)
                               {
                                   errstring = errorCode.ToString();
                               }
                               else
                               {
                                   // The three fields are parsed independently, as in
                                   // GetPistonState. Example: "0,1,0,2" gives reference status 1,
                                   // Meas1Signal 0 and Meas2Signal 2. A bad field keeps its
                                   // sentinel while the others are still set.
                                   Int32 int32ParseValue;
                                   if (Int32.TryParse(sArray[1].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out int32ParseValue))
                                   {
                                       ZygoReferenceSignalStatus = int32ParseValue;
                                   }
                                   else
                                   {
                                       errstring = Command + "() has failed: An Error has occurred during " + sArray[1].Trim() + " converstion to Int32 type";
                                   }

                                   // The first measurement status comes from the third field.
                                   if (Int32.TryParse(sArray[2].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out int32ParseValue))
                                   {
                                       Meas1Signal = int32ParseValue;
                                   }
                                   else
                                   {
                                       errstring = Command + "() has failed: An Error has occurred during " + sArray[2].Trim() + " converstion to Int32 type";
                                   }

                                   // The second measurement status comes from the fourth field,
                                   // and any further fields are ignored.
                                   if (Int32.TryParse(sArray[3].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out int32ParseValue))
                                   {
                                       Meas2Signal = int32ParseValue;
                                   }
                                   else
                                   {
                                       errstring = Command + "() has failed: An Error has occurred during " + sArray[3].Trim() + " converstion to Int32 type";
                                   }
                               }
                           }
                           else
                           {
                               // An unreadable error code skips all three outputs.
                               errstring = Command + "() has failed: An Error has occurred during " + sArray[0] + " converstion to int type";
                           }
                       }
                       else
                       {
                           // A reply with fewer than four fields is returned as the message.
                           errstring = ResponseString;
                       }
                   }
                   else
                   {
                       // An empty reply gives Error_005.
                       LogResponseError("Error_005", out errstring, Command, ResponseString);
                   }
               }
               else if (return_code == -2)
               {
                   errstring = m_resManager.GetString("Error_001");
               }
               else if (return_code == -1)
               {
                   // Transport failure gets Error_007 plus the socket detail.
                   string SocketError = m_socket.GetLastError();
                   errstring = m_resManager.GetString("Error_007");
                   if (SocketError.Length > 0)
                   {
                       errstring = errstring + SocketError;
                   }
               }
               // Outputs may be partly set on a -1 return, so callers check the return value
               // first.
               if (!String.IsNullOrEmpty(errstring))
               {
                   return -1;
               }

               return 0;
           }

        /// <summary>
        /// Get ADC channel diagnostic.
        /// </summary>
        /// <param name="axis">Interferometers axis : 0 : axis 1 (Y);  1 : axis 2 (X)</param>
        /// <param name="ADCMuxNumber">ADC mux number.</param>
        /// <param name="ADCDiagStatus">ADC diag. status</param>
        /// <param name="errstring"/>Error string</param>
        /// <returns>Function return:If the function failed, -1 is returned. A call to GetLastError from socket class can give you some explanation. If the function succeed, 0 is returned.</returns>
           public int ZygoADCDiagnosticStatusGet(int axis, int ADCMuxNumber, out String ADCDiagStatus, out String errstring)
           {
               errstring = String.Empty;
               // An empty status string marks that nothing was read.
               ADCDiagStatus = String.Empty;
               if (m_socket == null)
               {
                   errstring = m_resManager.GetString("Error_001");
                   return -1;
               }

               string FunctionName = "ZygoADCDiagnosticStatusGet";
               // Both inputs are written as invariant digits ahead of the char* output token, with
               // no range check on either. Example: axis 0 and mux 3 give
               // ZygoADCDiagnosticStatusGet(0,3,char*).
               string ParameterList = axis.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + ADCMuxNumber.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",char*";
               string Command = FunctionName + "(" + ParameterList;
               Command = Command + ")";
               string ResponseString = String.Empty;
               int return_code = m_socket.DeviceQuery(Command, out ResponseString);
               if (return_code == 0)
               {
                   if (ResponseString.Length > 0)
                   {
                       ResponseString = ResponseString.Trim();  // Remove possible CR before LF at the end of the string 
                       int errorCode;
                       string[] sArray = ResponseString.Split(',');
                       int sArrayLength = sArray.Length;

                       // Two fields are required: the error code and the status text.
                       if (sArrayLength >= 2)
                       {
                           if (int.TryParse(sArray[0], out errorCode))
                           {
                               // A nonzero code leaves ADCDiagStatus empty.
                               if (errorCode != 0)
                               {
                                   errstring = errorCode.ToString();
                               }
                               else
                               {
                                   // Only the second field is kept, trimmed, so the status is the
                                   // text up to the next comma, and later fields are not kept.
                                   ADCDiagStatus = sArray[1].Trim();
                               }
                           }
                           else
                           {
                               // An unreadable error code leaves the status empty.
                               errstring = Command + "() has failed: An Error has occurred during " + sArray[0] + " converstion to int type";
                           }
                       }
                       else
                       {
                           // A single-field reply becomes the message.
                           errstring = ResponseString;
                       }
                   }
                   else
                   {
                       // An empty reply gives Error_005.
                       LogResponseError("Error_005", out errstring, Command, ResponseString);
                   }
               }
               else if (return_code == -2)
               {
                   errstring = m_resManager.GetString("Error_001");
               }
               else if (return_code == -1)
               {
                   // Transport failure gets Error_007 plus the socket detail.
                   string SocketError = m_socket.GetLastError();
                   errstring = m_resManager.GetString("Error_007");
                   if (SocketError.Length > 0)
                   {
                       errstring = errstring + SocketError;
                   }
               }
               // The result follows errstring.
               if (!String.IsNullOrEmpty(errstring))
               {
                   return -1;
               }

               return 0;
           }

         /// <summary>
         /// Get Stage position.
         /// </summary>
         /// <param name="PositionY">Position along axis Y</param>
         /// <param name="PositionX">Position along axis X</param>
         /// <param name="errstring"/>Error string</param>
         /// <returns>Function return:If the function failed, -1 is returned. A call to GetLastError from socket class can give you some explanation. If the function succeed, 0 is returned.</returns>
           public int ZygoPositionGet(out long PositionY, out long PositionX, out String errstring)
           {
               errstring = String.Empty;
               // Int64.MinValue in both positions marks values that were not read.
               PositionY = Int64.MinValue;
               PositionX = Int64.MinValue;
               if (m_socket == null)
               {
                   errstring = m_resManager.GetString("Error_001");
                   return -1;
               }

               string FunctionName = "ZygoPositionGet";
               // Two long long int* tokens request 64-bit positions, Y first and then X, which is
               // the order the reply fields are read.
               string ParameterList = "long long int*,long long int*";
               string Command = FunctionName + "(" + ParameterList;
               Command = Command + ")";
               string ResponseString = String.Empty;
               int return_code = m_socket.DeviceQuery(Command, out ResponseString);
               if (return_code == 0)
               {
                   if (ResponseString.Length > 0)
                   {
                       ResponseString = ResponseString.Trim();  // Remove possible CR before LF at the end of the string 
                       int errorCode;
                       string[] sArray = ResponseString.Split(',');
                       int sArrayLength = sArray.Length;

                       // Three fields are required: the error code, Y and X.
                       if (sArrayLength >= 3)
                       {
                           if (int.TryParse(sArray[0], out errorCode))
                           {
                               // A nonzero code leaves both positions at Int64.MinValue.
                               if (errorCode != 0)
                               {
                                   errstring = errorCode.ToString();
                               }
                               else
                               {
                                   long int64ParseValue;
                                   // Int64 parsing accepts values beyond the int range. Example:
                                   // "0,5000000000,-12" gives PositionY 5000000000 and PositionX
                                   // -12. A field with a fractional part fails, because the target
                                   // is an integer type.
                                   if (Int64.TryParse(sArray[1].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out int64ParseValue))
                                   {
                                       PositionY = int64ParseValue;
                                   }
                                   else
                                   {
                                       errstring = Command + "() has failed: An Error has occurred during " + sArray[1].Trim() + " converstion to Int64 type";
                                   }

                                   // X is parsed even if Y failed, so one position can be set
                                   // while the other keeps its sentinel.
                                   if (Int64.TryParse(sArray[2].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out int64ParseValue))
                                   {
                                       PositionX = int64ParseValue;
                                   }
                                   else
                                   {
                                       errstring = Command + "() has failed: An Error has occurred during " + sArray[2].Trim() + " converstion to Int64 type";
                                   }
                               }
                           }
                           else
                           {
                               // An unreadable error code skips both positions.
                               errstring = Command + "() has failed: An Error has occurred during " + sArray[0] + " converstion to int type";
                           }
                       }
                       else
                       {
                           // A reply with fewer than three fields is returned as the message.
                           errstring = ResponseString;
                       }
                   }
                   else
                   {
                       // An empty reply gives Error_005.
                       LogResponseError("Error_005", out errstring, Command, ResponseString);
                   }
               }
               else if (return_code == -2)
               {
                   errstring = m_resManager.GetString("Error_001");
               }
               else if (return_code == -1)
               {
                   // Transport failure gets Error_007 plus the socket detail.
                   string SocketError = m_socket.GetLastError();
                   errstring = m_resManager.GetString("Error_007");
                   if (SocketError.Length > 0)
                   {
                       errstring = errstring + SocketError;
                   }
               }
               // A non-empty errstring gives -1.
               if (!String.IsNullOrEmpty(errstring))
               {
                   return -1;
               }

               return 0;
           }

        /// <summary>
        /// Reset the encoder value along axis X.
        /// </summary>
        /// <param name="errstring"/>Error string</param>
        /// <returns>Function return:If the function failed, -1 is returned. A call to GetLastError from socket class can give you some explanation. If the function succeed, 0 is returned.</returns>
           public int ZygoResetX(out String errstring)
           {
               // errstring is the only output and is cleared before the socket check.
               errstring = String.Empty;
               if (m_socket == null)
               {
                   errstring = m_resManager.GetString("Error_001");
                   return -1;
               }

               // This sends ZygoResetX() with no arguments. ZygoResetY differs only in its
               // function name.
               string FunctionName = "ZygoResetX";
               string ParameterList = String.Empty;
               string Command = FunctionName + "(" + ParameterList;
               Command = Command + ")";
               string ResponseString = String.Empty;
               int return_code = m_socket.DeviceQuery(Command, out ResponseString);
               if (return_code == 0)
               {
                   if (ResponseString.Length > 0)
                   {
                       ResponseString = ResponseString.Trim();  // Remove possible CR before LF at the end of the string 
                       int errorCode;
                       string[] sArray = ResponseString.Split(',');
                       int sArrayLength = sArray.Length;

                       // Two fields are required even though only the error code is read.
                       if (sArrayLength >= 2)
                       {
                           if (int.TryParse(sArray[0], out errorCode))
                           {
                               // A zero code with no further output means success.
                               if (errorCode != 0)
                               {
                                   errstring = errorCode.ToString();
                               }
                           }
                           else
                           {
                               // An unreadable error code is reported with the call text.
                               errstring = Command + "() has failed: An Error has occurred during " + sArray[0] + " converstion to int type";
                           }
                       }
                       else
                       {
                           // A short reply becomes the message.
                           errstring = ResponseString;
                       }
                   }
                   else
                   {
                       // An empty reply gives Error_005.
                       LogResponseError("Error_005", out errstring, Command, ResponseString);
                   }
               }
               else if (return_code == -2)
               {
                   errstring = m_resManager.GetString("Error_001");
               }
               else if (return_code == -1)
               {
                   // Transport failure gets Error_007 plus the socket detail.
                   string SocketError = m_socket.GetLastError();
                   errstring = m_resManager.GetString("Error_007");
                   if (SocketError.Length > 0)
                   {
                       errstring = errstring + SocketError;
                   }
               }
               // The result follows errstring.
               if (!String.IsNullOrEmpty(errstring))
               {
                   return -1;
               }

               return 0;
           }

        /// <summary>
        /// Reset the encoder value along axis Y.
        /// </summary>
        /// <param name="errstring"/>Error string</param>
        /// <returns>Function return:If the function failed, -1 is returned. A call to GetLastError from socket class can give you some explanation. If the function succeed, 0 is returned.</returns>
           public int ZygoResetY(out String errstring)
           {
               // errstring is cleared first so a successful call leaves it empty.
               errstring = String.Empty;
               if (m_socket == null)
               {
                   errstring = m_resManager.GetString("Error_001");
                   return -1;
               }

               // This sends ZygoResetY(), the Y-axis counterpart of ZygoResetX, with identical
               // reply handling.
               string FunctionName = "ZygoResetY";
               string ParameterList = String.Empty;
               string Command = FunctionName + "(" + ParameterList;
               Command = Command + ")";
               string ResponseString = String.Empty;
               int return_code = m_socket.DeviceQuery(Command, out ResponseString);
               if (return_code == 0)
               {
                   if (ResponseString.Length > 0)
                   {
                       ResponseString = ResponseString.Trim();  // Remove possible CR before LF at the end of the string 
                       int errorCode;
                       string[] sArray = ResponseString.Split(',');
                       int sArrayLength = sArray.Length;

                       // Two or more fields are expected, and only the first is read.
                       if (sArrayLength >= 2)
                       {
                           if (int.TryParse(sArray[0], out errorCode))
                           {
                               // A nonzero controller code is returned as its digits.
                               if (errorCode != 0)
                               {
                                   errstring = errorCode.ToString();
                               }
                           }
                           else
                           {
                               // An unreadable error code is reported with the call text.
                               errstring = Command + "() has failed: An Error has occurred during " + sArray[0] + " converstion to int type";
                           }
                       }
                       else
                       {
                           // A short reply becomes the message.
                           errstring = ResponseString;
                       }
                   }
                   else
                   {
                       // An empty reply gives Error_005.
                       LogResponseError("Error_005", out errstring, Command, ResponseString);
                   }
               }
               else if (return_code == -2)
               {
                   errstring = m_resManager.GetString("Error_001");
               }
               else if (return_code == -1)
               {
                   // Transport failure gets Error_007 plus the socket detail.
                   string SocketError = m_socket.GetLastError();
                   errstring = m_resManager.GetString("Error_007");
                   if (SocketError.Length > 0)
                   {
                       errstring = errstring + SocketError;
                   }
               }
               // Any text in errstring gives -1.
               if (!String.IsNullOrEmpty(errstring))
               {
                   return -1;
               }

               return 0;
           }

        /// <summary>
        /// Set the encoder value to the Offset for the X axis.
        /// </summary>
        /// <param name="offset_x">Reset value along axis X.</param>
        /// <param name="errstring"/>Error string</param>
        /// <returns>Function return:If the function failed, -1 is returned. A call to GetLastError from socket class can give you some explanation. If the function succeed, 0 is returned.</returns>
           public int ZygoSetOffsetX(int offset_x, out String errstring)
           {
               // errstring is the only output and is cleared before anything else.
               errstring = String.Empty;
               if (m_socket == null)
               {
                   errstring = m_resManager.GetString("Error_001");
                   return -1;
               }

               string FunctionName = "ZygoSetOffsetX";
               // The offset is written with the invariant culture so a negative value always uses
               // a plain '-' sign. Example: -250 gives ZygoSetOffsetX(-250). No range check is
               // made here.
               string ParameterList = offset_x.ToString(System.Globalization.CultureInfo.InvariantCulture);
               string Command = FunctionName + "(" + ParameterList;
               Command = Command + ")";
               string ResponseString = String.Empty;
               int return_code = m_socket.DeviceQuery(Command, out ResponseString);
               if (return_code == 0)
               {
                   if (ResponseString.Length > 0)
                   {
                       ResponseString = ResponseString.Trim();  // Remove possible CR before LF at the end of the string 
                       int errorCode;
                       string[] sArray = ResponseString.Split(',');
                       int sArrayLength = sArray.Length;

                       // Two fields are required, and only the error code is read.
                       if (sArrayLength >= 2)
                       {
                           if (int.TryParse(sArray[0], out errorCode))
                           {
                               // A nonzero code means the controller did not accept the offset,
                               // and it is returned as digits.
                               if (errorCode != 0)
                               {
                                   errstring = errorCode.ToString();
                               }
                           }
                           else
                           {
                               // An unreadable error code is reported with the full call text,
                               // including the offset.
                               errstring = Command + "() has failed: An Error has occurred during " + sArray[0] + " converstion to int type";
                           }
                       }
                       else
                       {
                           // A short reply becomes the message.
                           errstring = ResponseString;
                       }
                   }
                   else
                   {
                       // An empty reply gives Error_005.
                       LogResponseError("Error_005", out errstring, Command, ResponseString);
                   }
               }
               else if (return_code == -2)
               {
                   errstring = m_resManager.GetString("Error_001");
               }
               else if (return_code == -1)
               {
                   // Transport failure gets Error_007 plus the socket detail.
                   string SocketError = m_socket.GetLastError();
                   errstring = m_resManager.GetString("Error_007");
                   if (SocketError.Length > 0)
                   {
                       errstring = errstring + SocketError;
                   }
               }
               // The result follows errstring.
               if (!String.IsNullOrEmpty(errstring))
               {
                   return -1;
               }

               return 0;
           }

        /// <summary>
        /// Set the encoder value to the Offset for the Y axis.
        /// </summary>
        /// <param name="offset_y">Reset value along axis Y.</param>
        /// <param name="errstring"/>Error string</param>
        /// <returns>Function return:If the function failed, -1 is returned. A call to GetLastError from socket class can give you some explanation. If the function succeed, 0 is returned.</returns>
           public int ZygoSetOffsetY(int offset_y, out String errstring)
           {
               // errstring starts empty so a clean exchange returns 0.
               errstring = String.Empty;
               if (m_socket == null)
               {
                   errstring = m_resManager.GetString("Error_001");
                   return -1;
               }

               string FunctionName = "ZygoSetOffsetY";
               // The same formatting as ZygoSetOffsetX is used for Y. Example: 1200 gives
               // ZygoSetOffsetY(1200).
               string ParameterList = offset_y.ToString(System.Globalization.CultureInfo.InvariantCulture);
               string Command = FunctionName + "(" + ParameterList;
               Command = Command + ")";
               string ResponseString = String.Empty;
               int return_code = m_socket.DeviceQuery(Command, out ResponseString);
               if (return_code == 0)
               {
                   if (ResponseString.Length > 0)
                   {
                       ResponseString = ResponseString.Trim();  // Remove possible CR before LF at the end of the string 
                       int errorCode;
                       string[] sArray = ResponseString.Split(',');
                       int sArrayLength = sArray.Length;

                       // Two fields are required, and only the error code is read.
                       if (sArrayLength >= 2)
                       {
                           if (int.TryParse(sArray[0], out errorCode))
                           {
                               // A nonzero code is returned as its digits.
                               if (errorCode != 0)
                               {
                                   errstring = errorCode.ToString();
                               }
                           }
                           else
                           {
                               // An unreadable error code is reported with the call text.
                               errstring = Command + "() has failed: An Error has occurred during " + sArray[0] + " converstion to int type";
                           }
                       }
                       else
                       {
                           // A short reply becomes the message.
                           errstring = ResponseString;
                       }
                   }
                   else
                   {
                       // An empty reply gives Error_005.
                       LogResponseError("Error_005", out errstring, Command, ResponseString);
                   }
               }
               else if (return_code == -2)
               {
                   errstring = m_resManager.GetString("Error_001");
               }
               else if (return_code == -1)
               {
                   // Transport failure gets Error_007 plus the socket detail.
                   string SocketError = m_socket.GetLastError();
                   errstring = m_resManager.GetString("Error_007");
                   if (SocketError.Length > 0)
                   {
                       errstring = errstring + SocketError;
                   }
               }
               // Any text in errstring gives -1, and otherwise the method returns 0.
               if (!String.IsNullOrEmpty(errstring))
               {
                   return -1;
               }

               return 0;
           }
        #endregion
    }
}
