using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;

namespace Pelrevan.Communication.FTDI
{
    using FTDI = FTD2XX_NET.FTDI;

    public class FTDIWrap
    {
        #region "Constants"

        private const int NO_ERROR = 0;
        private const int ERR_PORT_NOT_OPENED = -100;
        private const int ERR_TIMEOUT = -101;
        private const int ERR_ARGUMENT_NULL = -102;
        private const int ERR_WRITING = -103;
        private const int ERR_READING = -103;

        #endregion

        #region "Definitions"
        /// <summary>
        /// command definition values
        /// </summary>
        public const string TIMEOUT = "TimeOut";
        public const string BAUDRATE = "BaudRate";
        public const string TERMCHAR = "TermChar";
        public const string RESPONSETERMCHAR = "ResponseTermChar";
        #endregion

        #region "Variables"

        private FTDI m_FTDI;
        private Semaphore m_semFTDI = null;

        // for receive Timeout management
        [DllImport("kernel32.dll", EntryPoint = "QueryPerformanceFrequency", SetLastError = true)]
        public static extern bool QueryPerformanceFrequency(out long lpFrequency);
        [DllImport("kernel32.dll", EntryPoint = "QueryPerformanceCounter", SetLastError = true)]
        public static extern bool QueryPerformanceCounter(out long lpPerformanceCount);
        /// <summary>
        /// Counter ticks per second, read once in the constructor. Every elapsed-time calculation
        /// divides by this value.
        /// </summary>
        private long m_frequency;

        private string m_strUSBDeviceKey = string.Empty;
        private string m_strUSBSerialNumber = string.Empty;

        /// <summary>
        /// Defaults used by Open: 921600 baud, 5000 ms read timeout, and CR LF for both
        /// terminators.
        /// </summary>
        private uint m_BaudRate = 921600;
        private uint m_ReadTimeout = 5000;
        private string m_TermChar = "\r\n";
        private string m_ResponseTermChar = "\r\n";
        #endregion

        #region "Functions"
        /// <summary>
        /// Constructor
        /// </summary>
        public FTDIWrap()
        {
            // The semaphore starts with no free slot and is released once here, so it acts as a
            // single-holder gate shared by Query and Write.
            m_semFTDI = new Semaphore(0, 1);
            if (null != m_semFTDI)
            {
                m_semFTDI.Release(1);
            }
            m_FTDI = new FTDI();
            // for frequency
            QueryPerformanceFrequency(out m_frequency);
        }

        /// <summary>
        /// Search and Get devices list
        /// </summary>
        /// <returns>string array to return list of devices</returns>
        public string[] GetDevices()
        {
            FTDI.FT_STATUS ftStatus = new FTDI.FT_STATUS();
            uint numberOfDevices = 0;
            ftStatus = m_FTDI.GetNumberOfDevices(ref numberOfDevices);

            // The array is sized before the status check, so if listing fails its entries stay
            // null. A count of zero gives an empty array.
            string[] arrayDescription = new string[numberOfDevices];

            // Check to see if the get number of devices operation succeeded
            if (ftStatus == FTDI.FT_STATUS.FT_OK)
            {
                FTDI.FT_DEVICE_INFO_NODE[] ftDevicesArray = new FTDI.FT_DEVICE_INFO_NODE[numberOfDevices];

                ftStatus = m_FTDI.GetDeviceList(ftDevicesArray);
                 
                if (ftStatus == FTDI.FT_STATUS.FT_OK)
                {
                    for (uint i = 0; i < numberOfDevices; i++)
                    {
                        // An empty description gets placeholder text in place of the "description
                        // (serial)" form.
                        if (!string.IsNullOrEmpty(ftDevicesArray[i].Description))
                        {
                            string devicedescription = ftDevicesArray[i].Description + " (" + ftDevicesArray[i].SerialNumber + ")";

                            arrayDescription[i] = devicedescription;
                        }
                        else
                        {
                            // The placeholder has no "(serial)" part, so passing it to Open makes
                            // the serial extraction throw.
                            string devicedescription = "USB device already used";
                            arrayDescription[i] = devicedescription;
                        } 
                    }
                } 
            }

            // Return resultant value
            return arrayDescription;
        }

        /// <summary>
        /// open device
        /// </summary>
        /// <param name="instrumentKey">the instrument to open</param>
        /// <returns>0 if the device is opened, otherwise -1</returns>
        public int Open(string instrumentKey)
        {
            // The lock serializes Open against attribute changes. Data transfer is guarded
            // separately by the semaphore.
            lock (this)
            {
                // selected part is done to retrieve serialnumber of the selected device on description to do it possible to select a doubled devices
                m_strUSBDeviceKey = instrumentKey;

                int iDeviceIndexB = instrumentKey.IndexOf('(');
                int iDeviceIndexE = instrumentKey.IndexOf(')');

                // This takes the text between the first '(' and the first ')', so "Cable (FT12AB)"
                // yields "FT12AB", the form GetDevices builds. A key without both parentheses
                // is refused.
                if (iDeviceIndexB < 0 || iDeviceIndexE < iDeviceIndexB)
                    return -1;
                m_strUSBSerialNumber = instrumentKey.Substring(iDeviceIndexB + 1, iDeviceIndexE - iDeviceIndexB - 1);

                FTDI.FT_STATUS ftStatus = m_FTDI.OpenBySerialNumber(m_strUSBSerialNumber);

                // Check if Open successfully executed.
                if (ftStatus == FTDI.FT_STATUS.FT_OK)
                {
                    // Set Baud rate
                    ftStatus = m_FTDI.SetBaudRate(m_BaudRate);

                    // Set Data characteristics
                    ftStatus = m_FTDI.SetDataCharacteristics(FTDI.FT_DATA_BITS.FT_BITS_8, FTDI.FT_STOP_BITS.FT_STOP_BITS_1, FTDI.FT_PARITY.FT_PARITY_NONE);

                    // Set Flow control
                    ftStatus = m_FTDI.SetFlowControl(FTDI.FT_FLOW_CONTROL.FT_FLOW_NONE, 0x11, 0x13);

                    // Set Time out
                    ftStatus = m_FTDI.SetTimeouts(m_ReadTimeout, 100);
                }
                else
                {
                    return -1;
                } 
            }

            return NO_ERROR;
        }

        /// <summary>
        /// check if device is open
        /// </summary>
        /// <returns>return true if device is open</returns>
        public bool IsOpen()
        {
            return m_FTDI.IsOpen;
        }

        /// <summary>
        /// Query the device a command
        /// </summary>
        /// <param name="cmd">the command to send</param>
        /// <param name="sbBuffer"></param>
        /// <returns>if status is success return 0 otherwise return negative number corresponding to error code.</returns>
        public int Query(string cmd, ref StringBuilder sbBuffer)
        {
            bool semTaken = false;
            try
            {
                //set default to ERR_PORT_NOT_OPENED 
                int iStatus = ERR_PORT_NOT_OPENED;

                // check if device is open
                if (m_FTDI.IsOpen)
                {
                    //get semaphore
                    if (null != m_semFTDI)
                    {
                        // This blocks until any Write or Query in progress releases the gate.
                        // Every path below that returns must release it first.
                        m_semFTDI.WaitOne();
                    }
                    semTaken = true;

                    // The terminator is appended here, and cmd.Length then serves as the byte
                    // count for Write.
                    cmd += m_TermChar;

                    uint cmdBytesWrote = 0, numBytesRead = 0, numBytesRet = 0;
                    bool bResponseComplete = false;

                    string cmdResponse = string.Empty;
                    string cmdAccumulated = string.Empty;

                    FTDI.FT_STATUS ftStatus = new FTDI.FT_STATUS();

                    // read back any leftover data waiting in the port before sending the command.
                    StringBuilder sbTemp = new StringBuilder();
                    // This drains stale bytes so they are not taken as part of this reply. The
                    // drained text goes into sbTemp and is not used.
                    ftStatus = ReadBuffer(ref sbTemp);

                    ftStatus = m_FTDI.Write(cmd, cmd.Length, ref cmdBytesWrote);
                    if (ftStatus != FTDI.FT_STATUS.FT_OK)
                    {
                        if (null != m_semFTDI)
                        {
                            // The gate must be released before this early return, or every later
                            // Query and Write would block forever.
                            m_semFTDI.Release();
                        }
                        return ERR_WRITING;
                    }

                    // The limit is taken once per call, so a timeout change made during a query
                    // applies only to the next one.
                    int totalTimeOut = (int)m_ReadTimeout;

                    // Calculate a tImeout value based on the read time out and the transaction start time
                    long qwTimeStart;
                    long qwTimeEnd;
                    QueryPerformanceCounter(out qwTimeStart);

                    // The loop ends on a complete reply, a driver error, or when the elapsed time
                    // passes totalTimeOut.
                    do
                    {
                        // FTDI uses getreadbytes as a sort of polling to see if data is available
                        ftStatus = m_FTDI.GetRxBytesAvailable(ref numBytesRead);
                        if (ftStatus == FTDI.FT_STATUS.FT_OK)
                        {
                            if (numBytesRead > 0)
                            {
                                // This reads one character per pass, so the terminator test runs
                                // after every character. Bytes after the terminator stay in the
                                // driver buffer until the next Query drains them.
                                ftStatus = m_FTDI.Read(out cmdResponse, 1, ref numBytesRet);
                                if (ftStatus == FTDI.FT_STATUS.FT_OK)
                                {
                                    if (cmdResponse.Length > 0)
                                    {
                                        iStatus = 0;
                                        cmdAccumulated += cmdResponse;
                                        sbBuffer = sbBuffer.Append(cmdResponse);
                                        // for optimize reading time we can check and update bResponseComplete when any character reception
                                        bResponseComplete = cmdAccumulated.Contains(m_ResponseTermChar);

                                        // Check to see if the response has the term char in it.
                                        if (bResponseComplete)
                                        {
                                            // trim resonse from terminator characters
                                            int lastindex = cmdAccumulated.LastIndexOf(m_ResponseTermChar);
                                            if (lastindex >= 0)
                                            {
                                                // Only the local copy is trimmed from the last
                                                // terminator onward. sbBuffer keeps the terminator
                                                // as received.
                                                cmdAccumulated = cmdAccumulated.Remove(lastindex, cmdAccumulated.Length - lastindex);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        
                        // check if response is not complete and operation is success or timeout first condition ends the loop
                        // second condition is necessary if response is complete or if reception has several error
                        QueryPerformanceCounter(out qwTimeEnd);
                    } while ((!bResponseComplete) &&
                            (ftStatus == FTDI.FT_STATUS.FT_OK) && ((((qwTimeEnd - qwTimeStart) * 1000F) / m_frequency) <= totalTimeOut));

                    // release semaphore
                    if (null != m_semFTDI)
                    {
                        m_semFTDI.Release();
                    }

                    // Elapsed ms is ticks * 1000 / frequency. With a frequency of 10,000,000 and
                    // 50,000,000 ticks, that is 5000 ms, which is not over the default 5000 limit.
                    // The timeout is tested before the read status, so an error after the limit
                    // reports ERR_TIMEOUT.
                    if ((((qwTimeEnd - qwTimeStart) * 1000F) / m_frequency) > totalTimeOut)
                    {
                        return ERR_TIMEOUT;
                    }
                    else if (ftStatus != FTDI.FT_STATUS.FT_OK)
                    {
                        return ERR_READING;
                    }
                }

                // A closed port returns ERR_PORT_NOT_OPENED without touching the semaphore. A
                // completed reply returns 0.
                return iStatus;
            }
            catch (TimeoutException tex)
            {
                if (semTaken && null != m_semFTDI)
                    m_semFTDI.Release();
                return ERR_TIMEOUT;
            }
            catch (InvalidOperationException invex)
            {
                if (semTaken && null != m_semFTDI)
                    m_semFTDI.Release();
                return ERR_PORT_NOT_OPENED;
            }
            catch (ArgumentNullException anex)
            {
                if (semTaken && null != m_semFTDI)
                    m_semFTDI.Release();
                return ERR_ARGUMENT_NULL;
            }
        }

        /// <summary>
        /// Send command to device and don't expect a response.
        /// </summary>
        /// <param name="cmd">command to send</param>
        /// <returns>the query result </returns>
        public int Write(string cmd)
        {
            //get semaphore
            if (null != m_semFTDI)
            {
                // Write does not check IsOpen. A closed port shows up only as a failed Write
                // status, which returns -1.
                m_semFTDI.WaitOne();
            }

            cmd += m_TermChar;

            uint cmdBytesWrote = 0;
            string cmdResponse = string.Empty;

            // The terminator is already appended, so the device sees cmd followed by m_TermChar.
            FTDI.FT_STATUS ftStatus = m_FTDI.Write(cmd, cmd.Length, ref cmdBytesWrote);

            // release semaphore
            if (null != m_semFTDI)
            {
                m_semFTDI.Release();
            }

            if (ftStatus != FTDI.FT_STATUS.FT_OK)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// try to read response
        /// </summary>
        /// <param name="sbBuffer">receipt response in stringbuilder</param>
        /// <returns>if response is success return 0 otherwise return negative number corresponding to error code</returns>
        public int Read(ref StringBuilder sbBuffer)
        {
            // This stays ERR_PORT_NOT_OPENED until at least one character arrives.
            int iStatus = ERR_PORT_NOT_OPENED;

            uint numBytesRead = 0, numBytesRet = 0;
            bool bResponseComplete = false;

            string cmdResponse = string.Empty;
            string cmdAccumulated = string.Empty;

            FTDI.FT_STATUS ftStatus = new FTDI.FT_STATUS();

            int totalTimeOut = (int)m_ReadTimeout;
            
            // Calculate a tImeout value based on the read time out and the transaction start time
            long qwTimeStart;
            long qwTimeEnd;
            QueryPerformanceCounter(out qwTimeStart);

            do
            {
                // FTDI uses getreadbytes as a sort of polling to see if data is available
                ftStatus = m_FTDI.GetRxBytesAvailable(ref numBytesRead);
                if (ftStatus == FTDI.FT_STATUS.FT_OK)
                {
                    if (numBytesRead > 0)
                    {
                        // This reads everything available at once, so bytes after the terminator
                        // in the same chunk are also appended to sbBuffer.
                        ftStatus = m_FTDI.Read(out cmdResponse, numBytesRead, ref numBytesRet);
                        if (ftStatus == FTDI.FT_STATUS.FT_OK)
                        {
                            if (cmdResponse.Length > 0)
                            {
                                iStatus = 0;
                                cmdAccumulated += cmdResponse;
                                sbBuffer = sbBuffer.Append(cmdResponse);
                                // for optimize reading time we can check and update bResponseComplete when any character reception
                                bResponseComplete = cmdAccumulated.Contains(m_ResponseTermChar);

                                // Check to see if the response has the term char in it.
                                if (bResponseComplete)
                                {
                                    // trim response from terminator characters
                                    int lastindex = cmdAccumulated.LastIndexOf(m_ResponseTermChar);
                                    if (lastindex >= 0)
                                    {
                                        cmdAccumulated = cmdAccumulated.Remove(lastindex, cmdAccumulated.Length - lastindex);
                                    }
                                    // Returns as soon as a terminator arrives, without releasing
                                    // anything, since Read never takes the semaphore.
                                    return iStatus;
                                }
                            }
                        }
                    }
                }
                QueryPerformanceCounter(out qwTimeEnd);
            } while ((!bResponseComplete) &&
                    (ftStatus == FTDI.FT_STATUS.FT_OK) && ((((qwTimeEnd - qwTimeStart) * 1000F) / m_frequency) <= totalTimeOut));

            // Reaching here without a terminator means either the time ran out or the driver
            // reported an error.
            if ((((qwTimeEnd - qwTimeStart) * 1000F) / m_frequency) > totalTimeOut)
            {
                return ERR_TIMEOUT;
            }
            else if (ftStatus != FTDI.FT_STATUS.FT_OK)
            {
                return ERR_READING;
            }

            return NO_ERROR;
        }

        /// <summary>
        /// try to next response in current buffer
        /// </summary>
        /// <param name="sbBuffer">receipt response in stringbuilder</param>
        /// <returns>the query result </returns>
        private FTDI.FT_STATUS ReadBuffer(ref StringBuilder sbBuffer)
        {
            uint numBytesRead = 0, numBytesRet = 0;

            string cmdResponse = string.Empty;

            // This is a single poll with no waiting. If nothing is pending, the buffer is left
            // unchanged and the status is returned.
            FTDI.FT_STATUS ftStatus = m_FTDI.GetRxBytesAvailable(ref numBytesRead);
            if (ftStatus == FTDI.FT_STATUS.FT_OK)
            {
                if (numBytesRead > 0)
                {
                    ftStatus = m_FTDI.Read(out cmdResponse, numBytesRead, ref numBytesRet);
                    if (ftStatus == FTDI.FT_STATUS.FT_OK)
                    {
                        if (cmdResponse.Length > 0)
                        {
                            sbBuffer = sbBuffer.Append(cmdResponse);
                        }
                    }
                }
            }
            return ftStatus;
        }

        /// <summary>
        /// close device
        /// </summary>
        /// <returns>0 if the device is closed, otherwise 1</returns>
        public int Close()
        {
            // Close returns 1, not a negative code, when the driver reports failure.
            FTDI.FT_STATUS ftStatus = m_FTDI.Close();
            if (ftStatus == FTDI.FT_STATUS.FT_OK)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }

        public int SetAttribute(string instrumentKey, string AttributeName, string AttributeValue)
        {
            try
            {
                lock (this)
                {
                    switch (AttributeName)
                    {
                        case TIMEOUT:
                            // Non-numeric or null text throws out of this method, because only
                            // NullReferenceException is turned into -1. A negative number wraps
                            // when cast to uint.
                            m_ReadTimeout = (uint)int.Parse(AttributeValue);
                            // The new timeout goes to the driver at once and to the polling limit
                            // of the next Read or Query.
                            m_FTDI.SetTimeouts(m_ReadTimeout, 100);
                            break;
                        case BAUDRATE:
                            m_BaudRate = (uint)int.Parse(AttributeValue);
                            // The driver rate changes immediately. m_BaudRate is also what the
                            // next Open applies.
                            m_FTDI.SetBaudRate(m_BaudRate);
                            break;
                        case TERMCHAR:
                            // The command terminator is appended by the next Write or Query.
                            m_TermChar = AttributeValue;
                            break;
                        case RESPONSETERMCHAR:
                            // Read and Query search for this string to decide that a reply is
                            // complete.
                            m_ResponseTermChar = AttributeValue;
                            break;
                        default:
                            // Names must match the public constants exactly, including case.
                            // Anything else returns -1 with nothing changed.
                            return -1;
                    }

                    return 0;
                }
            }
            catch (NullReferenceException nRefEx)
            {
                return -1;
            }
        }

        public int GetAttribute(string instrumentKey, string AttributeName, ref string AttributeValue)
        {
            try
            {
                lock (this)
                {
                    // Values come from the cached fields, not from the driver.
                    switch (AttributeName)
                    {
                        case TIMEOUT:
                            AttributeValue = m_ReadTimeout.ToString();
                            break;
                        case BAUDRATE:
                            AttributeValue = m_BaudRate.ToString();
                            break;
                        case TERMCHAR:
                            AttributeValue = m_TermChar;
                            break;
                        case RESPONSETERMCHAR:
                            AttributeValue = m_ResponseTermChar;
                            break;
                        default:
                            // An unknown name returns -1 and leaves AttributeValue unchanged.
                            return -1;
                    }
                    
                    return 0;
                }
            }
            catch (NullReferenceException nRefEx)
            {
                return -1;
            }
        }
        #endregion
    }
}
