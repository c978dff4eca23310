/*
 * Wraps a set of controller commands (firmware and installer versions, status codes and their
 * text, timing and load figures, restart requests and a group of PEG settings) as text queries
 * over the connection held in m_socket. Each public method builds a call of the form
 * Name(arg,...), with input values written in the invariant culture and a type token such as
 * double*, int* or char* for each output. It sends the call through DeviceQuery and parses the
 * comma-separated reply, whose first field is an integer error code. All methods share m_socket,
 * the m_resManager message table and LogResponseError, and each returns -1 when its errstring ends
 * up non-empty and 0 otherwise. Outputs start at Double.MinValue, Int32.MinValue or an empty
 * string, so a value that was never filled can be recognised.
 */
using Pelrevan.Communication.TCPIP;
using System;
using System.Globalization;
using System.Resources;
using System.Text;
namespace CommandInterfaceXPS
{
  public partial class XPS
  {
    /// <summary>
    /// Sends seven integer settings in one call and reads back nothing except the leading error
    /// code of the reply. The return value is 0 while errstring stays empty and -1 once any step
    /// has written to it.
    /// </summary>
    public int ZygoSetPEGParams(int P1, int P2, uint delta1, int K1, uint delta2, int K2, int ControlWord, out string errstring)
    {
      errstring = string.Empty;
      // Without a connection nothing is sent. The method fails at once with the localized
      // closed-connection text, so DeviceQuery is never reached through a null socket.
      if (m_socket == null)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
        return (int)(-1);
      }
      string apiName = "ZygoSetPEGParams";
      string parameters = string.Empty;
      // Each value is formatted with the invariant culture, so a negative number keeps a plain
      // minus sign and no digit grouping appears, whatever the machine's locale. delta1 and delta2
      // are uint, so they can never carry a sign.
      parameters = P1.ToString(CultureInfo.InvariantCulture) + ",";
      parameters += P2.ToString(CultureInfo.InvariantCulture) + ",";
      parameters += delta1.ToString(CultureInfo.InvariantCulture) + ",";
      parameters += K1.ToString(CultureInfo.InvariantCulture) + ",";
      parameters += delta2.ToString(CultureInfo.InvariantCulture) + ",";
      parameters += K2.ToString(CultureInfo.InvariantCulture) + ",";
      parameters += ControlWord.ToString(CultureInfo.InvariantCulture);
      // Example: P1=10, P2=-5, delta1=3, K1=2, delta2=4, K2=1, ControlWord=0 gives the text
      // ZygoSetPEGParams(10,-5,3,2,4,1,0).
      string fullCommand = apiName + "(" + parameters;
      fullCommand += ")";
      string ret = string.Empty;
      // DeviceQuery sends the text and fills ret with the reply. Its return value, not the reply,
      // picks between the parse path and the two transport error paths below.
      int retValue = m_socket.DeviceQuery(fullCommand, out ret);


      if (retValue == 0)
      {
        // A successful send with an empty reply is not parsed. It goes to LogResponseError as a
        // syntax error instead.
        if (ret.Length > 0)
        {
          // Trimming removes surrounding whitespace and line endings, so the first field can parse
          // as an integer.
          ret = ret.Trim();
          int errCode = 0;
          // The reply is split on every comma with no quoting. A field whose text holds a comma
          // therefore arrives here as several fields.
          string[] retArr = ret.Split(new Char[] { ',' });

          // At least two fields are needed: the code and one more. A reply without a comma skips
          // parsing and becomes the error text whole, so even a bare 0 gives -1.
          if (retArr.Length >= 2)
          {
            // The code field is parsed with int.TryParse in its default integer style and the
            // current culture. The value fields in other methods of this class use the invariant
            // culture instead.
            if (int.TryParse(retArr[0], out errCode))
            {
              if (errCode != 0)
              {
                // A nonzero code is passed back as its decimal text. For example, reply -17,x
                // gives errstring -17 and a return of -1. ErrorStringGet sends such a code back to
                // the device and returns the text it replies.
                errstring = errCode.ToString();
              }
            }
            else
            {
              // A first field that is not an integer means the reply is not in the coded form. The
              // message quotes both the command and the rejected text.
              errstring = fullCommand + "() has failed: An Error has occurred during " + retArr[0] + " converstion to int type";
            }

          }
          else
          {
            // With fewer fields than required, the whole trimmed reply is handed back as the error
            // text.
            errstring = ret;
          }
        }
        else
        {
          // LogResponseError receives the resource key, the command and the empty reply, and it
          // sets errstring through its out parameter.
          LogResponseError("Error_005", out errstring, fullCommand, ret);///command syntax error occured
        }
      }
      else if (retValue == -2)
      {
        // A DeviceQuery result of -2 maps to the same closed-connection message as a null socket.
        errstring = m_resManager.GetString("Error_001");///control connection closed
      }
      else if (retValue == -1)
      {
        // For a -1 result, the socket's own last error is appended after the generic request-error
        // text when it is non-empty, so the caller sees both.
        string socketLastError = m_socket.GetLastError();
        errstring = m_resManager.GetString("Error_007");//command request error occured
        if (socketLastError.Length > 0)
        {
          errstring += socketLastError;
        }
      }

      // The return value comes only from whether errstring ended up non-empty, not from errCode or
      // retValue directly.
      if (!string.IsNullOrEmpty(errstring))
      {
        return (int)(-1);
      }
      else
      {
        return 0;
      }

    }
    /// <summary>
    /// Queries one double and stores it in LastCommunicationTime. On any failure the output keeps
    /// its starting sentinel.
    /// </summary>
    public int ZygoGetPEGLastCommunicationTime(out double LastCommunicationTime, out string errstring)
    {
      errstring = string.Empty;
      // Double.MinValue marks the value as not filled. It is replaced only after a zero code and a
      // successful parse, so callers should check the return before using it.
      LastCommunicationTime = Double.MinValue;
      if (m_socket == null)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
        return (int)(-1);
      }
      string apiName = "ZygoGetPEGLastCommunicationTime";
      string parameters = string.Empty;
      // The double* token stands in the argument list where the device supplies the result. The
      // value itself comes back as the second reply field, not through this text.
      parameters = "double*";
      string fullCommand = apiName + "(" + parameters;
      fullCommand += ")";
      string ret = string.Empty;
      int retValue = m_socket.DeviceQuery(fullCommand, out ret);


      if (retValue == 0)
      {
        if (ret.Length > 0)
        {
          ret = ret.Trim();
          int errCode = 0;
          string[] retArr = ret.Split(new Char[] { ',' });

          // Only fields 0 and 1 are read; any further fields are ignored.
          if (retArr.Length >= 2)
          {
            if (int.TryParse(retArr[0], out errCode))
            {
              if (errCode != 0)
              {
                errstring = errCode.ToString();
              }
              else/// parse each Item
              {
                double outLastCommunicationTime;
                // NumberStyles.Any with the invariant format accepts a dot decimal point, an
                // exponent, signs and surrounding whitespace; for example, field 1.25e3 yields
                // 1250. A comma decimal separator cannot reach this point, because commas were
                // already used to split the reply.
                if (Double.TryParse(retArr[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out outLastCommunicationTime))
                {
                  LastCommunicationTime = outLastCommunicationTime;
                }
                else
                {
                  // The message quotes the rejected field, and LastCommunicationTime stays at
                  // Double.MinValue.
                  errstring = fullCommand + "() has failed: An Error has occurred during " + retArr[1].Trim() + " converstion to double type";
                }
              }
            }
            else
            {
              errstring = fullCommand + "() has failed: An Error has occurred during " + retArr[0] + " converstion to int type";
            }

          }
          else
          {
            errstring = ret;
          }
        }
        else
        {
          LogResponseError("Error_005", out errstring, fullCommand, ret);///command syntax error occured
        }
      }
      else if (retValue == -2)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
      }
      else if (retValue == -1)
      {
        string socketLastError = m_socket.GetLastError();
        errstring = m_resManager.GetString("Error_007");//command request error occured
        if (socketLastError.Length > 0)
        {
          errstring += socketLastError;
        }
      }

      if (!string.IsNullOrEmpty(errstring))
      {
        return (int)(-1);
      }
      else
      {
        return 0;
      }

    }
    /// <summary>
    /// Reads the firmware version as text. The fields between the code and the last field are
    /// joined back together, so a version that contains commas is rebuilt rather than cut at the
    /// first comma.
    /// </summary>
    public int FirmwareVersionGet(out string Version, out string errstring)
    {
      errstring = string.Empty;
      // Version starts empty so that the loop below can tell the first piece from the later ones.
      Version = string.Empty;
      if (m_socket == null)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
        return (int)(-1);
      }
      string apiName = "FirmwareVersionGet";
      string parameters = string.Empty;
      // char* marks a single text output in the argument list.
      parameters = "char*";
      string fullCommand = apiName + "(" + parameters;
      fullCommand += ")";
      string ret = string.Empty;
      int retValue = m_socket.DeviceQuery(fullCommand, out ret);


      if (retValue == 0)
      {
        if (ret.Length > 0)
        {
          ret = ret.Trim();
          int errCode = 0;
          string[] retArr = ret.Split(new Char[] { ',' });
          // The field count is kept because the loop bound below depends on it.
          int retArrLength = retArr.Length;
          if (retArrLength >= 2)
          {
            if (int.TryParse(retArr[0], out errCode))
            {
              if (errCode != 0)
              {
                errstring = errCode.ToString();
              }
              else/// parse each Item
              {
                // The loop runs from field 1 up to but not including the last field, so the last
                // field is always left out. For example, reply 0,a,b,c gives Version a, b, while
                // reply 0,a runs no iterations and returns 0 with an empty Version.
                for (int i = 1; i < (retArrLength - 1); i++)
                {
                  // The empty check also drops an empty leading piece: reply 0,,b,c leaves Version
                  // empty after the first pass and then sets it to b, not to , b.
                  if (string.IsNullOrEmpty(Version))
                  {
                    Version = retArr[i].Trim();
                  }
                  else
                  {
                    // Pieces are rejoined with a comma and a space, and each is trimmed, so the
                    // original spacing is not kept: 0,a , b,c and 0,a,b,c both give a, b.
                    Version = Version + ", " + retArr[i].Trim();
                  }
                }
              }
            }
            else
            {
              errstring = fullCommand + "() has failed: An Error has occurred during " + retArr[0] + " converstion to int type";
            }

          }
          else
          {
            errstring = ret;
          }
        }
        else
        {
          LogResponseError("Error_005", out errstring, fullCommand, ret);///command syntax error occured
        }
      }
      else if (retValue == -2)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
      }
      else if (retValue == -1)
      {
        string socketLastError = m_socket.GetLastError();
        errstring = m_resManager.GetString("Error_007");//command request error occured
        if (socketLastError.Length > 0)
        {
          errstring += socketLastError;
        }
      }

      if (!string.IsNullOrEmpty(errstring))
      {
        return (int)(-1);
      }
      else
      {
        return 0;
      }

    }
    /// <summary>
    /// Uses the same request shape and joining logic as FirmwareVersionGet under a different
    /// command name. The build number stays text and is never checked as a number.
    /// </summary>
    public int FirmwareBuildVersionNumberGet(out string Version, out string errstring)
    {
      errstring = string.Empty;
      Version = string.Empty;
      if (m_socket == null)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
        return (int)(-1);
      }
      string apiName = "FirmwareBuildVersionNumberGet";
      string parameters = string.Empty;
      parameters = "char*";
      string fullCommand = apiName + "(" + parameters;
      fullCommand += ")";
      string ret = string.Empty;
      int retValue = m_socket.DeviceQuery(fullCommand, out ret);


      if (retValue == 0)
      {
        if (ret.Length > 0)
        {
          ret = ret.Trim();
          int errCode = 0;
          string[] retArr = ret.Split(new Char[] { ',' });
          int retArrLength = retArr.Length;
          // Two fields pass this check but give an empty result, since the loop below excludes the
          // last field.
          if (retArrLength >= 2)
          {
            if (int.TryParse(retArr[0], out errCode))
            {
              if (errCode != 0)
              {
                errstring = errCode.ToString();
              }
              else/// parse each Item
              {
                // Fields 1 through length-2 are joined. For example, reply 0,x,y gives x, and
                // reply 0,x,y,z gives x, y.
                for (int i = 1; i < (retArrLength - 1); i++)
                {
                  if (string.IsNullOrEmpty(Version))
                  {
                    Version = retArr[i].Trim();
                  }
                  else
                  {
                    Version = Version + ", " + retArr[i].Trim();
                  }
                }
              }
            }
            else
            {
              // The device's code field was not an integer, so Version stays empty.
              errstring = fullCommand + "() has failed: An Error has occurred during " + retArr[0] + " converstion to int type";
            }

          }
          else
          {
            errstring = ret;
          }
        }
        else
        {
          LogResponseError("Error_005", out errstring, fullCommand, ret);///command syntax error occured
        }
      }
      else if (retValue == -2)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
      }
      else if (retValue == -1)
      {
        string socketLastError = m_socket.GetLastError();
        errstring = m_resManager.GetString("Error_007");//command request error occured
        if (socketLastError.Length > 0)
        {
          errstring += socketLastError;
        }
      }

      if (!string.IsNullOrEmpty(errstring))
      {
        return (int)(-1);
      }
      else
      {
        return 0;
      }

    }
    /// <summary>
    /// Reads the external module template number as text, using the same middle-field join as the
    /// version getters. No numeric check is made on the result.
    /// </summary>
    public int ExternalModuleTemplateNumberGet(out string TemplateNumber, out string errstring)
    {
      errstring = string.Empty;
      TemplateNumber = string.Empty;
      if (m_socket == null)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
        return (int)(-1);
      }
      string apiName = "ExternalModuleTemplateNumberGet";
      string parameters = string.Empty;
      parameters = "char*";
      string fullCommand = apiName + "(" + parameters;
      fullCommand += ")";
      string ret = string.Empty;
      int retValue = m_socket.DeviceQuery(fullCommand, out ret);


      if (retValue == 0)
      {
        if (ret.Length > 0)
        {
          ret = ret.Trim();
          int errCode = 0;
          string[] retArr = ret.Split(new Char[] { ',' });
          int retArrLength = retArr.Length;
          // As in the version getters, a two-field reply passes here yet yields an empty
          // TemplateNumber with a return of 0.
          if (retArrLength >= 2)
          {
            if (int.TryParse(retArr[0], out errCode))
            {
              if (errCode != 0)
              {
                errstring = errCode.ToString();
              }
              else/// parse each Item
              {
                // Example: reply 0,12,z gives TemplateNumber 12. The final field z is excluded by
                // the loop bound.
                for (int i = 1; i < (retArrLength - 1); i++)
                {
                  if (string.IsNullOrEmpty(TemplateNumber))
                  {
                    TemplateNumber = retArr[i].Trim();
                  }
                  else
                  {
                    // A number that the device split with commas comes back with a comma and a
                    // space between its parts.
                    TemplateNumber = TemplateNumber + ", " + retArr[i].Trim();
                  }
                }
              }
            }
            else
            {
              errstring = fullCommand + "() has failed: An Error has occurred during " + retArr[0] + " converstion to int type";
            }

          }
          else
          {
            errstring = ret;
          }
        }
        else
        {
          LogResponseError("Error_005", out errstring, fullCommand, ret);///command syntax error occured
        }
      }
      else if (retValue == -2)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
      }
      else if (retValue == -1)
      {
        string socketLastError = m_socket.GetLastError();
        errstring = m_resManager.GetString("Error_007");//command request error occured
        if (socketLastError.Length > 0)
        {
          errstring += socketLastError;
        }
      }

      if (!string.IsNullOrEmpty(errstring))
      {
        return (int)(-1);
      }
      else
      {
        return 0;
      }

    }
    /// <summary>
    /// Reads the installer version text through the same middle-field join as FirmwareVersionGet.
    /// </summary>
    public int InstallerVersionGet(out string Version, out string errstring)
    {
      errstring = string.Empty;
      Version = string.Empty;
      if (m_socket == null)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
        return (int)(-1);
      }
      string apiName = "InstallerVersionGet";
      string parameters = string.Empty;
      parameters = "char*";
      string fullCommand = apiName + "(" + parameters;
      fullCommand += ")";
      string ret = string.Empty;
      int retValue = m_socket.DeviceQuery(fullCommand, out ret);


      if (retValue == 0)
      {
        if (ret.Length > 0)
        {
          ret = ret.Trim();
          int errCode = 0;
          string[] retArr = ret.Split(new Char[] { ',' });
          int retArrLength = retArr.Length;
          if (retArrLength >= 2)
          {
            if (int.TryParse(retArr[0], out errCode))
            {
              if (errCode != 0)
              {
                errstring = errCode.ToString();
              }
              else/// parse each Item
              {
                // Example: reply 0,a,b,c,d gives Version a, b, c. Trailing field d is never
                // copied.
                for (int i = 1; i < (retArrLength - 1); i++)
                {
                  if (string.IsNullOrEmpty(Version))
                  {
                    Version = retArr[i].Trim();
                  }
                  else
                  {
                    Version = Version + ", " + retArr[i].Trim();
                  }
                }
              }
            }
            else
            {
              errstring = fullCommand + "() has failed: An Error has occurred during " + retArr[0] + " converstion to int type";
            }

          }
          else
          {
            // A reply with no comma lands here, and Version stays empty.
            errstring = ret;
          }
        }
        else
        {
          LogResponseError("Error_005", out errstring, fullCommand, ret);///command syntax error occured
        }
      }
      else if (retValue == -2)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
      }
      else if (retValue == -1)
      {
        string socketLastError = m_socket.GetLastError();
        errstring = m_resManager.GetString("Error_007");//command request error occured
        if (socketLastError.Length > 0)
        {
          errstring += socketLastError;
        }
      }

      if (!string.IsNullOrEmpty(errstring))
      {
        return (int)(-1);
      }
      else
      {
        return 0;
      }

    }
    /// <summary>
    /// Sends a request with no arguments and checks only the leading code of the reply. No output
    /// value is parsed.
    /// </summary>
    public int Reboot(out string errstring)
    {
      errstring = string.Empty;
      if (m_socket == null)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
        return (int)(-1);
      }
      string apiName = "Reboot";
      string parameters = string.Empty;
      // With empty parameters, the text sent is Reboot().
      string fullCommand = apiName + "(" + parameters;
      fullCommand += ")";
      string ret = string.Empty;
      int retValue = m_socket.DeviceQuery(fullCommand, out ret);


      if (retValue == 0)
      {
        if (ret.Length > 0)
        {
          ret = ret.Trim();
          int errCode = 0;
          string[] retArr = ret.Split(new Char[] { ',' });

          // Even with no outputs, a reply must have two fields to count as coded. A lone code
          // without a comma becomes the error text, and the method returns -1.
          if (retArr.Length >= 2)
          {
            if (int.TryParse(retArr[0], out errCode))
            {
              if (errCode != 0)
              {
                // A nonzero device code is the only failure that comes from the device's own
                // answer.
                errstring = errCode.ToString();
              }
            }
            else
            {
              errstring = fullCommand + "() has failed: An Error has occurred during " + retArr[0] + " converstion to int type";
            }

          }
          else
          {
            errstring = ret;
          }
        }
        else
        {
          LogResponseError("Error_005", out errstring, fullCommand, ret);///command syntax error occured
        }
      }
      else if (retValue == -2)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
      }
      else if (retValue == -1)
      {
        string socketLastError = m_socket.GetLastError();
        errstring = m_resManager.GetString("Error_007");//command request error occured
        if (socketLastError.Length > 0)
        {
          errstring += socketLastError;
        }
      }

      if (!string.IsNullOrEmpty(errstring))
      {
        return (int)(-1);
      }
      else
      {
        return 0;
      }

    }
    /// <summary>
    /// Same flow as Reboot under the RestartApplication command name: no arguments, no outputs, and
    /// only the leading reply code checked.
    /// </summary>
    public int RestartApplication(out string errstring)
    {
      errstring = string.Empty;
      if (m_socket == null)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
        return (int)(-1);
      }
      string apiName = "RestartApplication";
      string parameters = string.Empty;
      // The text sent is RestartApplication().
      string fullCommand = apiName + "(" + parameters;
      fullCommand += ")";
      string ret = string.Empty;
      int retValue = m_socket.DeviceQuery(fullCommand, out ret);


      if (retValue == 0)
      {
        if (ret.Length > 0)
        {
          ret = ret.Trim();
          int errCode = 0;
          string[] retArr = ret.Split(new Char[] { ',' });

          // The two-field rule applies as in Reboot; a reply without a comma becomes the error
          // text.
          if (retArr.Length >= 2)
          {
            if (int.TryParse(retArr[0], out errCode))
            {
              if (errCode != 0)
              {
                errstring = errCode.ToString();
              }
            }
            else
            {
              errstring = fullCommand + "() has failed: An Error has occurred during " + retArr[0] + " converstion to int type";
            }

          }
          else
          {
            errstring = ret;
          }
        }
        else
        {
          LogResponseError("Error_005", out errstring, fullCommand, ret);///command syntax error occured
        }
      }
      else if (retValue == -2)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
      }
      else if (retValue == -1)
      {
        string socketLastError = m_socket.GetLastError();
        errstring = m_resManager.GetString("Error_007");//command request error occured
        if (socketLastError.Length > 0)
        {
          errstring += socketLastError;
        }
      }

      if (!string.IsNullOrEmpty(errstring))
      {
        return (int)(-1);
      }
      else
      {
        return 0;
      }

    }
    /// <summary>
    /// Reads four load ratios in one call. Each output is parsed on its own, so a bad field leaves
    /// only that output at Double.MinValue while the others are still set.
    /// </summary>
    public int ControllerMotionKernelTimeLoadGet(out double CPUTotalLoadRatio, out double CPUCorrectorLoadRatio, out double CPUProfilerLoadRatio, out double CPUServitudesLoadRatio, out string errstring)
    {
      errstring = string.Empty;
      // All four outputs start at Double.MinValue. A caller that ignores a -1 return would see
      // that value for any field that was never parsed.
      CPUTotalLoadRatio = Double.MinValue;
      CPUCorrectorLoadRatio = Double.MinValue;
      CPUProfilerLoadRatio = Double.MinValue;
      CPUServitudesLoadRatio = Double.MinValue;
      if (m_socket == null)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
        return (int)(-1);
      }
      string apiName = "ControllerMotionKernelTimeLoadGet";
      string parameters = string.Empty;
      // Four double* tokens, one per output, in the same order as reply fields 1 to 4.
      parameters = "double*,double*,double*,double*";
      string fullCommand = apiName + "(" + parameters;
      fullCommand += ")";
      string ret = string.Empty;
      int retValue = m_socket.DeviceQuery(fullCommand, out ret);


      if (retValue == 0)
      {
        if (ret.Length > 0)
        {
          ret = ret.Trim();
          int errCode = 0;
          string[] retArr = ret.Split(new Char[] { ',' });

          // Five fields are needed: the code plus four values. With fewer, the whole reply becomes
          // the error text and no ratio is set.
          if (retArr.Length >= 5)
          {
            if (int.TryParse(retArr[0], out errCode))
            {
              if (errCode != 0)
              {
                errstring = errCode.ToString();
              }
              else/// parse each Item
              {
                // Example: reply 0,0.42,0.1,0.2,0.05 sets the ratios to 0.42, 0.1, 0.2 and 0.05
                // and returns 0.
                double outCPUTotalLoadRatio;
                if (Double.TryParse(retArr[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out outCPUTotalLoadRatio))
                {
                  CPUTotalLoadRatio = outCPUTotalLoadRatio;
                }
                else
                {
                  errstring = fullCommand + "() has failed: An Error has occurred during " + retArr[1].Trim() + " converstion to double type";
                }
                double outCPUCorrectorLoadRatio;
                if (Double.TryParse(retArr[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out outCPUCorrectorLoadRatio))
                {
                  CPUCorrectorLoadRatio = outCPUCorrectorLoadRatio;
                }
                else
                {
                  errstring = fullCommand + "() has failed: An Error has occurred during " + retArr[2].Trim() + " converstion to double type";
                }
                double outCPUProfilerLoadRatio;
                if (Double.TryParse(retArr[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out outCPUProfilerLoadRatio))
                {
                  CPUProfilerLoadRatio = outCPUProfilerLoadRatio;
                }
                else
                {
                  // Each failure overwrites errstring, so if fields 1 and 3 both fail, only the
                  // message for field 3 survives. The return is -1 either way.
                  errstring = fullCommand + "() has failed: An Error has occurred during " + retArr[3].Trim() + " converstion to double type";
                }
                double outCPUServitudesLoadRatio;
                if (Double.TryParse(retArr[4].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out outCPUServitudesLoadRatio))
                {
                  CPUServitudesLoadRatio = outCPUServitudesLoadRatio;
                }
                else
                {
                  // A failure on the last field still leaves the three earlier ratios filled while
                  // the method returns -1.
                  errstring = fullCommand + "() has failed: An Error has occurred during " + retArr[4].Trim() + " converstion to double type";
                }
              }
            }
            else
            {
              errstring = fullCommand + "() has failed: An Error has occurred during " + retArr[0] + " converstion to int type";
            }

          }
          else
          {
            errstring = ret;
          }
        }
        else
        {
          LogResponseError("Error_005", out errstring, fullCommand, ret);///command syntax error occured
        }
      }
      else if (retValue == -2)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
      }
      else if (retValue == -1)
      {
        string socketLastError = m_socket.GetLastError();
        errstring = m_resManager.GetString("Error_007");//command request error occured
        if (socketLastError.Length > 0)
        {
          errstring += socketLastError;
        }
      }

      if (!string.IsNullOrEmpty(errstring))
      {
        return (int)(-1);
      }
      else
      {
        return 0;
      }

    }
    /// <summary>
    /// Reads the current real-time period and usage as two doubles in one call.
    /// </summary>
    public int ControllerRTTimeGet(out double CurrentRTPeriod, out double CurrentRTUsage, out string errstring)
    {
      errstring = string.Empty;
      CurrentRTPeriod = Double.MinValue;
      CurrentRTUsage = Double.MinValue;
      if (m_socket == null)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
        return (int)(-1);
      }
      string apiName = "ControllerRTTimeGet";
      string parameters = string.Empty;
      // Two double* tokens match reply fields 1 and 2 in order.
      parameters = "double*,double*";
      string fullCommand = apiName + "(" + parameters;
      fullCommand += ")";
      string ret = string.Empty;
      int retValue = m_socket.DeviceQuery(fullCommand, out ret);


      if (retValue == 0)
      {
        if (ret.Length > 0)
        {
          ret = ret.Trim();
          int errCode = 0;
          string[] retArr = ret.Split(new Char[] { ',' });

          // Three fields are needed: the code and both values.
          if (retArr.Length >= 3)
          {
            if (int.TryParse(retArr[0], out errCode))
            {
              if (errCode != 0)
              {
                errstring = errCode.ToString();
              }
              else/// parse each Item
              {
                double outCurrentRTPeriod;
                // Example: reply 0,1e-4,0.3 sets CurrentRTPeriod to 0.0001 and CurrentRTUsage to
                // 0.3.
                if (Double.TryParse(retArr[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out outCurrentRTPeriod))
                {
                  CurrentRTPeriod = outCurrentRTPeriod;
                }
                else
                {
                  errstring = fullCommand + "() has failed: An Error has occurred during " + retArr[1].Trim() + " converstion to double type";
                }
                double outCurrentRTUsage;
                if (Double.TryParse(retArr[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out outCurrentRTUsage))
                {
                  CurrentRTUsage = outCurrentRTUsage;
                }
                else
                {
                  // If only this second field fails, CurrentRTPeriod is still set while the method
                  // returns -1.
                  errstring = fullCommand + "() has failed: An Error has occurred during " + retArr[2].Trim() + " converstion to double type";
                }
              }
            }
            else
            {
              errstring = fullCommand + "() has failed: An Error has occurred during " + retArr[0] + " converstion to int type";
            }

          }
          else
          {
            errstring = ret;
          }
        }
        else
        {
          LogResponseError("Error_005", out errstring, fullCommand, ret);///command syntax error occured
        }
      }
      else if (retValue == -2)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
      }
      else if (retValue == -1)
      {
        string socketLastError = m_socket.GetLastError();
        errstring = m_resManager.GetString("Error_007");//command request error occured
        if (socketLastError.Length > 0)
        {
          errstring += socketLastError;
        }
      }

      if (!string.IsNullOrEmpty(errstring))
      {
        return (int)(-1);
      }
      else
      {
        return 0;
      }

    }
    /// <summary>
    /// Reads one integer status value for the slave controller. The numeric code can be turned into
    /// text with ControllerSlaveStatusStringGet.
    /// </summary>
    public int ControllerSlaveStatusGet(out int SlaveControllerStatus, out string errstring)
    {
      errstring = string.Empty;
      // Int32.MinValue marks the status as not filled.
      SlaveControllerStatus = Int32.MinValue;
      if (m_socket == null)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
        return (int)(-1);
      }
      string apiName = "ControllerSlaveStatusGet";
      string parameters = string.Empty;
      // The int* token marks one integer output.
      parameters = "int*";
      string fullCommand = apiName + "(" + parameters;
      fullCommand += ")";
      string ret = string.Empty;
      int retValue = m_socket.DeviceQuery(fullCommand, out ret);


      if (retValue == 0)
      {
        if (ret.Length > 0)
        {
          ret = ret.Trim();
          int errCode = 0;
          string[] retArr = ret.Split(new Char[] { ',' });

          if (retArr.Length >= 2)
          {
            if (int.TryParse(retArr[0], out errCode))
            {
              if (errCode != 0)
              {
                errstring = errCode.ToString();
              }
              else/// parse each Item
              {
                int outSlaveControllerStatus;
                // The field is parsed with NumberStyles.Any in the invariant format. A value
                // outside the Int32 range, or hex text (which NumberStyles.Any excludes), makes
                // TryParse return false and leads to the message below. Example: reply 0,3 gives
                // 3.
                if (Int32.TryParse(retArr[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out outSlaveControllerStatus))
                {
                  SlaveControllerStatus = outSlaveControllerStatus;
                }
                else
                {
                  // On a failed conversion, SlaveControllerStatus stays at Int32.MinValue.
                  errstring = fullCommand + "() has failed: An Error has occurred during " + retArr[1].Trim() + " converstion to Int32 type";
                }
              }
            }
            else
            {
              errstring = fullCommand + "() has failed: An Error has occurred during " + retArr[0] + " converstion to int type";
            }

          }
          else
          {
            errstring = ret;
          }
        }
        else
        {
          LogResponseError("Error_005", out errstring, fullCommand, ret);///command syntax error occured
        }
      }
      else if (retValue == -2)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
      }
      else if (retValue == -1)
      {
        string socketLastError = m_socket.GetLastError();
        errstring = m_resManager.GetString("Error_007");//command request error occured
        if (socketLastError.Length > 0)
        {
          errstring += socketLastError;
        }
      }

      if (!string.IsNullOrEmpty(errstring))
      {
        return (int)(-1);
      }
      else
      {
        return 0;
      }

    }
    /// <summary>
    /// Sends a numeric slave status code and returns the device's text for it.
    /// </summary>
    public int ControllerSlaveStatusStringGet(int SlaveControllerStatusCode, out string SlaveControllerStatusString, out string errstring)
    {
      errstring = string.Empty;
      SlaveControllerStatusString = string.Empty;
      if (m_socket == null)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
        return (int)(-1);
      }
      string apiName = "ControllerSlaveStatusStringGet";
      string parameters = string.Empty;
      // The code goes first, followed by the char* output token: code 5 gives
      // ControllerSlaveStatusStringGet(5,char*).
      parameters = SlaveControllerStatusCode.ToString(CultureInfo.InvariantCulture) + ",";
      parameters = parameters + "char*";
      string fullCommand = apiName + "(" + parameters;
      fullCommand += ")";
      string ret = string.Empty;
      int retValue = m_socket.DeviceQuery(fullCommand, out ret);


      if (retValue == 0)
      {
        if (ret.Length > 0)
        {
          ret = ret.Trim();
          int errCode = 0;
          string[] retArr = ret.Split(new Char[] { ',' });

          if (retArr.Length >= 2)
          {
            if (int.TryParse(retArr[0], out errCode))
            {
              if (errCode != 0)
              {
                errstring = errCode.ToString();
              }
              else/// parse each Item
              {
                // Only the second field is kept, so text after a further comma is dropped: reply
                // 0,part one,part two,z gives part one.
                SlaveControllerStatusString = retArr[1].Trim();
              }
            }
            else
            {
              errstring = fullCommand + "() has failed: An Error has occurred during " + retArr[0] + " converstion to int type";
            }

          }
          else
          {
            errstring = ret;
          }
        }
        else
        {
          LogResponseError("Error_005", out errstring, fullCommand, ret);///command syntax error occured
        }
      }
      else if (retValue == -2)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
      }
      else if (retValue == -1)
      {
        string socketLastError = m_socket.GetLastError();
        errstring = m_resManager.GetString("Error_007");//command request error occured
        if (socketLastError.Length > 0)
        {
          errstring += socketLastError;
        }
      }

      if (!string.IsNullOrEmpty(errstring))
      {
        return (int)(-1);
      }
      else
      {
        return 0;
      }

    }
    /// <summary>
    /// Sends a caller-supplied mode text as the only argument and checks only the reply code.
    /// </summary>
    public int ControllerSynchronizeCorrectorISR(string ModeString, out string errstring)
    {
      errstring = string.Empty;
      if (m_socket == null)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
        return (int)(-1);
      }
      string apiName = "ControllerSynchronizeCorrectorISR";
      string parameters = string.Empty;
      // ModeString is inserted after trimming, with no quoting. A null ModeString throws
      // NullReferenceException here, but only after the socket check has passed. A comma inside
      // the text reaches the device as a second argument. Example: a ModeString of " m " gives
      // ControllerSynchronizeCorrectorISR(m).
      parameters = ModeString.Trim();
      string fullCommand = apiName + "(" + parameters;
      fullCommand += ")";
      string ret = string.Empty;
      int retValue = m_socket.DeviceQuery(fullCommand, out ret);


      if (retValue == 0)
      {
        if (ret.Length > 0)
        {
          ret = ret.Trim();
          int errCode = 0;
          string[] retArr = ret.Split(new Char[] { ',' });

          // The two-field rule and code handling are the same as in the other no-output commands.
          if (retArr.Length >= 2)
          {
            if (int.TryParse(retArr[0], out errCode))
            {
              if (errCode != 0)
              {
                errstring = errCode.ToString();
              }
            }
            else
            {
              errstring = fullCommand + "() has failed: An Error has occurred during " + retArr[0] + " converstion to int type";
            }

          }
          else
          {
            errstring = ret;
          }
        }
        else
        {
          LogResponseError("Error_005", out errstring, fullCommand, ret);///command syntax error occured
        }
      }
      else if (retValue == -2)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
      }
      else if (retValue == -1)
      {
        string socketLastError = m_socket.GetLastError();
        errstring = m_resManager.GetString("Error_007");//command request error occured
        if (socketLastError.Length > 0)
        {
          errstring += socketLastError;
        }
      }

      if (!string.IsNullOrEmpty(errstring))
      {
        return (int)(-1);
      }
      else
      {
        return 0;
      }

    }
    /// <summary>
    /// Reads the controller status as one integer through the ControllerStatusGet command.
    /// </summary>
    public int ControllerStatusGet(out int ControllerStatus, out string errstring)
    {
      errstring = string.Empty;
      ControllerStatus = Int32.MinValue;
      if (m_socket == null)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
        return (int)(-1);
      }
      string apiName = "ControllerStatusGet";
      string parameters = string.Empty;
      // A single int* token marks the one output.
      parameters = "int*";
      string fullCommand = apiName + "(" + parameters;
      fullCommand += ")";
      string ret = string.Empty;
      int retValue = m_socket.DeviceQuery(fullCommand, out ret);


      if (retValue == 0)
      {
        if (ret.Length > 0)
        {
          ret = ret.Trim();
          int errCode = 0;
          string[] retArr = ret.Split(new Char[] { ',' });

          if (retArr.Length >= 2)
          {
            if (int.TryParse(retArr[0], out errCode))
            {
              if (errCode != 0)
              {
                errstring = errCode.ToString();
              }
              else/// parse each Item
              {
                int outControllerStatus;
                // Parsing uses the invariant format with NumberStyles.Any. Example: reply 0,12
                // gives 12, and reply 0,abc leaves Int32.MinValue and returns -1.
                if (Int32.TryParse(retArr[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out outControllerStatus))
                {
                  ControllerStatus = outControllerStatus;
                }
                else
                {
                  errstring = fullCommand + "() has failed: An Error has occurred during " + retArr[1].Trim() + " converstion to Int32 type";
                }
              }
            }
            else
            {
              errstring = fullCommand + "() has failed: An Error has occurred during " + retArr[0] + " converstion to int type";
            }

          }
          else
          {
            errstring = ret;
          }
        }
        else
        {
          LogResponseError("Error_005", out errstring, fullCommand, ret);///command syntax error occured
        }
      }
      else if (retValue == -2)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
      }
      else if (retValue == -1)
      {
        string socketLastError = m_socket.GetLastError();
        errstring = m_resManager.GetString("Error_007");//command request error occured
        if (socketLastError.Length > 0)
        {
          errstring += socketLastError;
        }
      }

      if (!string.IsNullOrEmpty(errstring))
      {
        return (int)(-1);
      }
      else
      {
        return 0;
      }

    }
    /// <summary>
    /// Differs from ControllerStatusGet only in the command name it sends. Request shape, parsing,
    /// sentinel and return rules are the same.
    /// </summary>
    public int ControllerStatusRead(out int ControllerStatus, out string errstring)
    {
      errstring = string.Empty;
      ControllerStatus = Int32.MinValue;
      if (m_socket == null)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
        return (int)(-1);
      }
      string apiName = "ControllerStatusRead";
      string parameters = string.Empty;
      parameters = "int*";
      string fullCommand = apiName + "(" + parameters;
      fullCommand += ")";
      string ret = string.Empty;
      int retValue = m_socket.DeviceQuery(fullCommand, out ret);


      if (retValue == 0)
      {
        if (ret.Length > 0)
        {
          ret = ret.Trim();
          int errCode = 0;
          string[] retArr = ret.Split(new Char[] { ',' });

          // Two fields are required: the code and the status value.
          if (retArr.Length >= 2)
          {
            if (int.TryParse(retArr[0], out errCode))
            {
              if (errCode != 0)
              {
                errstring = errCode.ToString();
              }
              else/// parse each Item
              {
                int outControllerStatus;
                // Example: reply 0,7 gives ControllerStatus 7. A field that fails to parse keeps
                // Int32.MinValue.
                if (Int32.TryParse(retArr[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out outControllerStatus))
                {
                  ControllerStatus = outControllerStatus;
                }
                else
                {
                  errstring = fullCommand + "() has failed: An Error has occurred during " + retArr[1].Trim() + " converstion to Int32 type";
                }
              }
            }
            else
            {
              errstring = fullCommand + "() has failed: An Error has occurred during " + retArr[0] + " converstion to int type";
            }

          }
          else
          {
            errstring = ret;
          }
        }
        else
        {
          LogResponseError("Error_005", out errstring, fullCommand, ret);///command syntax error occured
        }
      }
      else if (retValue == -2)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
      }
      else if (retValue == -1)
      {
        string socketLastError = m_socket.GetLastError();
        errstring = m_resManager.GetString("Error_007");//command request error occured
        if (socketLastError.Length > 0)
        {
          errstring += socketLastError;
        }
      }

      if (!string.IsNullOrEmpty(errstring))
      {
        return (int)(-1);
      }
      else
      {
        return 0;
      }

    }
    /// <summary>
    /// Sends a numeric controller status code and returns the device's text for it.
    /// </summary>
    public int ControllerStatusStringGet(int ControllerStatusCode, out string ControllerStatusString, out string errstring)
    {
      errstring = string.Empty;
      ControllerStatusString = string.Empty;
      if (m_socket == null)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
        return (int)(-1);
      }
      string apiName = "ControllerStatusStringGet";
      string parameters = string.Empty;
      // Code 3 produces ControllerStatusStringGet(3,char*). The code is written in the invariant
      // culture like the other numeric inputs.
      parameters = ControllerStatusCode.ToString(CultureInfo.InvariantCulture) + ",";
      parameters = parameters + "char*";
      string fullCommand = apiName + "(" + parameters;
      fullCommand += ")";
      string ret = string.Empty;
      int retValue = m_socket.DeviceQuery(fullCommand, out ret);


      if (retValue == 0)
      {
        if (ret.Length > 0)
        {
          ret = ret.Trim();
          int errCode = 0;
          string[] retArr = ret.Split(new Char[] { ',' });

          if (retArr.Length >= 2)
          {
            if (int.TryParse(retArr[0], out errCode))
            {
              if (errCode != 0)
              {
                errstring = errCode.ToString();
              }
              else/// parse each Item
              {
                // Only field 1 is kept, so a description that the device splits with commas is
                // truncated at its first comma.
                ControllerStatusString = retArr[1].Trim();
              }
            }
            else
            {
              errstring = fullCommand + "() has failed: An Error has occurred during " + retArr[0] + " converstion to int type";
            }

          }
          else
          {
            errstring = ret;
          }
        }
        else
        {
          LogResponseError("Error_005", out errstring, fullCommand, ret);///command syntax error occured
        }
      }
      else if (retValue == -2)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
      }
      else if (retValue == -1)
      {
        string socketLastError = m_socket.GetLastError();
        errstring = m_resManager.GetString("Error_007");//command request error occured
        if (socketLastError.Length > 0)
        {
          errstring += socketLastError;
        }
      }

      if (!string.IsNullOrEmpty(errstring))
      {
        return (int)(-1);
      }
      else
      {
        return 0;
      }

    }
    /// <summary>
    /// Reads one double as ElapsedTime, parsed in the same way as the other double getters.
    /// </summary>
    public int ElapsedTimeGet(out double ElapsedTime, out string errstring)
    {
      errstring = string.Empty;
      // Double.MinValue stays in ElapsedTime on every failure path.
      ElapsedTime = Double.MinValue;
      if (m_socket == null)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
        return (int)(-1);
      }
      string apiName = "ElapsedTimeGet";
      string parameters = string.Empty;
      parameters = "double*";
      string fullCommand = apiName + "(" + parameters;
      fullCommand += ")";
      string ret = string.Empty;
      int retValue = m_socket.DeviceQuery(fullCommand, out ret);


      if (retValue == 0)
      {
        if (ret.Length > 0)
        {
          ret = ret.Trim();
          int errCode = 0;
          string[] retArr = ret.Split(new Char[] { ',' });

          if (retArr.Length >= 2)
          {
            if (int.TryParse(retArr[0], out errCode))
            {
              if (errCode != 0)
              {
                errstring = errCode.ToString();
              }
              else/// parse each Item
              {
                double outElapsedTime;
                // Example: reply 0,12.5 gives 12.5. Because the invariant format is used, a field
                // written with a comma decimal would already have been split into two fields.
                if (Double.TryParse(retArr[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out outElapsedTime))
                {
                  ElapsedTime = outElapsedTime;
                }
                else
                {
                  errstring = fullCommand + "() has failed: An Error has occurred during " + retArr[1].Trim() + " converstion to double type";
                }
              }
            }
            else
            {
              errstring = fullCommand + "() has failed: An Error has occurred during " + retArr[0] + " converstion to int type";
            }

          }
          else
          {
            errstring = ret;
          }
        }
        else
        {
          LogResponseError("Error_005", out errstring, fullCommand, ret);///command syntax error occured
        }
      }
      else if (retValue == -2)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
      }
      else if (retValue == -1)
      {
        string socketLastError = m_socket.GetLastError();
        errstring = m_resManager.GetString("Error_007");//command request error occured
        if (socketLastError.Length > 0)
        {
          errstring += socketLastError;
        }
      }

      if (!string.IsNullOrEmpty(errstring))
      {
        return (int)(-1);
      }
      else
      {
        return 0;
      }

    }
    /// <summary>
    /// Sends an error code and returns the device's text for it. This is how the numeric errstring
    /// values produced by the other methods can be turned into words.
    /// </summary>
    public int ErrorStringGet(int ErrorCode, out string ErrorString, out string errstring)
    {
      errstring = string.Empty;
      ErrorString = string.Empty;
      if (m_socket == null)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
        return (int)(-1);
      }
      string apiName = "ErrorStringGet";
      string parameters = string.Empty;
      // Code -17 gives ErrorStringGet(-17,char*).
      parameters = ErrorCode.ToString(CultureInfo.InvariantCulture) + ",";
      parameters = parameters + "char*";
      string fullCommand = apiName + "(" + parameters;
      fullCommand += ")";
      string ret = string.Empty;
      int retValue = m_socket.DeviceQuery(fullCommand, out ret);


      if (retValue == 0)
      {
        if (ret.Length > 0)
        {
          ret = ret.Trim();
          int errCode = 0;
          string[] retArr = ret.Split(new Char[] { ',' });

          if (retArr.Length >= 2)
          {
            if (int.TryParse(retArr[0], out errCode))
            {
              if (errCode != 0)
              {
                // If the lookup itself fails, its own code is returned as errstring and
                // ErrorString stays empty.
                errstring = errCode.ToString();
              }
              else/// parse each Item
              {
                // Only the second field is kept, so text after a further comma in the message is
                // dropped.
                ErrorString = retArr[1].Trim();
              }
            }
            else
            {
              errstring = fullCommand + "() has failed: An Error has occurred during " + retArr[0] + " converstion to int type";
            }

          }
          else
          {
            errstring = ret;
          }
        }
        else
        {
          LogResponseError("Error_005", out errstring, fullCommand, ret);///command syntax error occured
        }
      }
      else if (retValue == -2)
      {
        errstring = m_resManager.GetString("Error_001");///control connection closed
      }
      else if (retValue == -1)
      {
        string socketLastError = m_socket.GetLastError();
        errstring = m_resManager.GetString("Error_007");//command request error occured
        if (socketLastError.Length > 0)
        {
          errstring += socketLastError;
        }
      }

      if (!string.IsNullOrEmpty(errstring))
      {
        return (int)(-1);
      }
      else
      {
        return 0;
      }

    }
  }
}
