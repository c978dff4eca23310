using System;
using System.Text;
using FTD2XX_NET;
using System.Runtime.InteropServices;
using System.Threading;

namespace Pelrevan.Communication.FTDI
{
    /// <summary>
    /// Wraps one FTDI handle for line-based command/reply traffic. Query, Write and
    /// Read-after-Write are meant to be serialised through m_semFTDI, while Open and the attribute
    /// setters use lock(this) instead, so those two guards do not exclude each other.
    /// </summary>
    public class FTDIWrap
    {
        #region Constants
        private const int NO_ERROR = 0;
        private const int ERR_PORT_NOT_OPENED = -100;
        private const int ERR_TIMEOUT = -101;
        private const int ERR_ARGUMENT_NULL = -102;
        private const int ERR_WRITING = -103;
        /// <summary>
        /// ERR_READING has the same value as ERR_WRITING, so a caller of Query cannot tell a failed
        /// write from a failed read by the code alone.
        /// </summary>
        private const int ERR_READING = -103;
        public const string TIMEOUT = "TimeOut";
        public const string BAUDRATE = "BaudRate";
        public const string TERMCHAR = "TermChar";
        public const string RESPONSETERMCHAR = "ResponseTermChar";
        #endregion

        #region FTD2XX abstraction

        FTD2XX_NET.FTDI m_FTDI;

        #region QueryPerformanceFrequency, QueryPerformanceCounter
        [DllImport("kernel32.dll", SetLastError = true)]
        extern public static bool QueryPerformanceFrequency(out long lpFrequency);

        [DllImport("kernel32.dll", SetLastError = true)]
        extern public static bool QueryPerformanceCounter(out long lpPerformanceCount);
        #endregion

        #region private members
        private long m_frequency;
        private Semaphore m_semFTDI = null;
        private string m_strUSBDeviceKey = String.Empty;
        private string m_strUSBSerialNumber = String.Empty;

        // private members serving as COMM port properties and value set when an attribute changed
        private uint m_BaudRate = 921600;  //baud rate
        /// <summary>
        /// Read timeout in milliseconds. It is passed to the driver in Open and also used as the
        /// polling limit in Query and Read.
        /// </summary>
        private uint m_ReadTimeout = 5000; //response time-out
        private string m_TermChar = "\r\n"; //termination character = CRLF
        private string m_ResponseTermChar = "\r\n"; //response termination character = CRLF
        #endregion


        #region constructor
        public FTDIWrap()
        {
            // Created with no free slots and then released once, which leaves a binary semaphore
            // that starts out available.
            m_semFTDI = new Semaphore(0, 1);
            if (m_semFTDI != null)
                m_semFTDI.Release(1);

            m_FTDI = new FTD2XX_NET.FTDI();

            // initialize the high resolution timer (for our purposes it is sufficient to use millisecond resolution)
            QueryPerformanceFrequency(out m_frequency); // done here to save execution time
        }
        #endregion

        #region public methods
        #region GetDevices
        /// <summary>
        /// Returns one entry per attached device, in the form "Description (SerialNumber)", which
        /// is the format Open parses. If the device list cannot be read, the array still has the
        /// device count as its length but holds only nulls.
        /// </summary>
        public string[] GetDevices()
        {
            uint ftdiDeviceCount = 0;
            FTD2XX_NET.FTDI.FT_STATUS ftStatus = FTD2XX_NET.FTDI.FT_STATUS.FT_OK;

            // Determine the number of FTDI devices connected to the machine
            ftStatus = m_FTDI.GetNumberOfDevices(ref ftdiDeviceCount);

            // Allocate storage for list based on number of devices
            String[] ftDeviceList = new String[ftdiDeviceCount];

            // Check status
            if (ftStatus == FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
            {
                FTD2XX_NET.FTDI.FT_DEVICE_INFO_NODE[] ftdiDeviceList = new FTD2XX_NET.FTDI.FT_DEVICE_INFO_NODE[ftdiDeviceCount];

                // Populate the list of FTDI devices
                ftStatus = m_FTDI.GetDeviceList(ftdiDeviceList);
                if (ftStatus == FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                {
                    for (uint i = 0; i < ftdiDeviceCount; i++)
                    {
                        // Devices with an empty description get a placeholder text with no
                        // parentheses, which Open refuses.
                        if (!String.IsNullOrEmpty(ftdiDeviceList[i].Description))
                        {
                            //Return Product Description and Serial Number for each device
                            String description = ftdiDeviceList[i].Description + " (" + ftdiDeviceList[i].SerialNumber + ")";
                            ftDeviceList[i] = description;
                        }
                        else
                        {//Report devices without a description as already used
                            String description = "USB device already used";
                            ftDeviceList[i] = description;
                        }
                    }
                }
            }

            // Return list of discovered devices
            return ftDeviceList;
        }
        #endregion

        #region Open
        /// <summary>
        /// Expects the "Description (Serial)" text from GetDevices and opens the device whose
        /// serial number lies between the first '(' and the first ')'. Only the open status decides
        /// the return value; the results of the baud, framing, flow and timeout calls are
        /// overwritten without being checked.
        /// </summary>
        public int Open(string instrumentKey)
        {
            int startIndex, stopIndex;
            FTD2XX_NET.FTDI.FT_STATUS retStatus;

            lock (this)
            {
                m_strUSBDeviceKey = instrumentKey;
                startIndex = instrumentKey.IndexOf('(');
                stopIndex = instrumentKey.IndexOf(')');
                if (startIndex < 0 || stopIndex < startIndex)
                    return -1;
                m_strUSBSerialNumber = instrumentKey.Substring(startIndex + 1, stopIndex - startIndex - 1);
                //Open instrument by serial number
                retStatus = m_FTDI.OpenBySerialNumber(m_strUSBSerialNumber);

                if (retStatus == FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                {
                    retStatus = m_FTDI.SetBaudRate(m_BaudRate);

                    // Set data characteristics - Data bits, Stop bits, Parity
                    retStatus = m_FTDI.SetDataCharacteristics(FTD2XX_NET.FTDI.FT_DATA_BITS.FT_BITS_8,
                                                            FTD2XX_NET.FTDI.FT_STOP_BITS.FT_STOP_BITS_1,
                                                            FTD2XX_NET.FTDI.FT_PARITY.FT_PARITY_NONE);

                    // Set flow control - no flow control
                    retStatus = m_FTDI.SetFlowControl(FTD2XX_NET.FTDI.FT_FLOW_CONTROL.FT_FLOW_NONE, 0x11, 0x13);

                    // The second argument is the driver write timeout of 100 ms.
                    retStatus = m_FTDI.SetTimeouts(m_ReadTimeout, 100);

                    return NO_ERROR;
                }
                else
                    return -1;
            }
        }
        #endregion

        #region IsOpen
        public bool IsOpen()
        {
            return m_FTDI.IsOpen;
        }
        #endregion

        #region Query
        /// <summary>
        /// Sends cmd plus m_TermChar and collects the reply into sbBuffer until m_ResponseTermChar
        /// appears. The reply is appended with its terminator and with any bytes that arrived in
        /// the same read. Returns ERR_PORT_NOT_OPENED without touching the port when the port is
        /// closed.
        /// </summary>
        public int Query(String cmd, ref StringBuilder sbBuffer)
        {
            bool semTaken = false;
            try
            {
                int iRetCode = ERR_PORT_NOT_OPENED;

                // If the Port is open, write the command and wait for the response
                if (m_FTDI.IsOpen)
                {
                    if (m_semFTDI != null)
                        m_semFTDI.WaitOne();
                    semTaken = true;

                    // add termination character to command string
                    cmd = cmd + m_TermChar;

                    uint bytecount = 0;
                    uint byteread = 0;
                    uint bytewritten = 0;
                    bool toBreak = false;
                    string querybuf = string.Empty;
                    string buf = string.Empty;

                    // Write command
                    FTD2XX_NET.FTDI.FT_STATUS ftStatus = FTD2XX_NET.FTDI.FT_STATUS.FT_OK;

                    //Clear the query buffer and any half-buffered commands
                    StringBuilder trash = new StringBuilder();
                    // Drains anything left in the receive buffer so that an earlier, unread reply
                    // is not taken as the answer to this command. The drained bytes are discarded.
                    ftStatus = ReadBuffer(ref trash);

                    ftStatus = m_FTDI.Write(cmd, cmd.Length, ref bytewritten);

                    // Earlier versions of FTDI would always leave the communication port  in a state that resulted in a one time required unexpected response from the device after the write command was  issued.  
                    // This manifested itself by not raising an error during the write operation, but also not putting the response of the command into the USB wire.  
                    // As such, further attempts to query would return the previously buffered values.  
                    // The write command returning fail is caught in the code as failed communication.
                    if (ftStatus != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                    {
                        if (m_semFTDI != null)
                            m_semFTDI.Release();
                        return ERR_WRITING;
                    }

                    // The timeout is measured from after the write, so the time spent draining and
                    // writing does not count against it.
                    int timeout = (int)m_ReadTimeout;  // [ms]
                    long startTickCount, endTickCount;

                    // Wait until we get an error or response
                    QueryPerformanceCounter(out startTickCount);// Start time

                    // Poll for response or error
                    do
                    {
                        // Get number of bytes waiting in USB receive buffer
                        ftStatus = m_FTDI.GetRxBytesAvailable(ref bytecount);
                        if ((ftStatus == FTD2XX_NET.FTDI.FT_STATUS.FT_OK) && (bytecount != 0))
                        {
                            // Reads one byte at a time so that the loop stops right after the
                            // terminator, leaving later bytes in the driver buffer.
                            ftStatus = m_FTDI.Read(out querybuf, 1, ref byteread);
                            if ((ftStatus == FTD2XX_NET.FTDI.FT_STATUS.FT_OK) && (querybuf.Length > 0))
                            {
                                iRetCode = NO_ERROR;
                                buf = buf + querybuf;
                                sbBuffer = sbBuffer.Append(querybuf);
                                toBreak = buf.Contains(m_ResponseTermChar);

                                //In case of extra chars after terminator (eg buffered) truncate back to end of line.
                                if (toBreak)
                                {
                                    int indexOfTerminator = buf.LastIndexOf(m_ResponseTermChar);
                                    if (indexOfTerminator >= 0)
                                    {
                                        // Only the local buf copy is trimmed. sbBuffer keeps the
                                        // terminator and anything that came after it.
                                        buf = buf.Remove(indexOfTerminator, buf.Length - indexOfTerminator);
                                    }
                                }
                            }
                        }
                        QueryPerformanceCounter(out endTickCount);
                    }
                    while (!toBreak && (ftStatus == FTD2XX_NET.FTDI.FT_STATUS.FT_OK) && ((endTickCount - startTickCount) * 1000f / m_frequency <= timeout));

                    // Check if we timed out
                    if (m_semFTDI != null)
                        m_semFTDI.Release();

                    // The timeout is checked before the status, so a read error that happens after
                    // the time limit is reported as ERR_TIMEOUT.
                    if ((endTickCount - startTickCount) * 1000f / m_frequency > timeout)
                        return ERR_TIMEOUT;

                    if (!(ftStatus == FTD2XX_NET.FTDI.FT_STATUS.FT_OK))
                        return ERR_READING;
                }

                return iRetCode;
            }
            catch (TimeoutException)
            {
                if (semTaken && m_semFTDI != null)
                    m_semFTDI.Release();
                return ERR_TIMEOUT;
            }
            catch (InvalidOperationException)
            {
                if (semTaken && m_semFTDI != null)
                    m_semFTDI.Release();
                return ERR_PORT_NOT_OPENED;
            }
            catch (ArgumentNullException)
            {
                if (semTaken && m_semFTDI != null)
                    m_semFTDI.Release();
                return ERR_ARGUMENT_NULL;
            }
        }
        #endregion

        #region Write
        /// <summary>
        /// Sends cmd plus m_TermChar without reading any reply. Returns -1 rather than ERR_WRITING
        /// when the driver reports a failure.
        /// </summary>
        public int Write(String cmd)
        {
            if (m_semFTDI != null)
                m_semFTDI.WaitOne();

            // add termination character to command string
            cmd = cmd + m_TermChar;

            uint bytewritten = 0;
            string buf = string.Empty;

            // Write command
            FTD2XX_NET.FTDI.FT_STATUS ftStatus = m_FTDI.Write(cmd, cmd.Length, ref bytewritten);

            if (m_semFTDI != null)
                m_semFTDI.Release();

            if (!(ftStatus == FTD2XX_NET.FTDI.FT_STATUS.FT_OK))
            {
                return -1;
            }

            return NO_ERROR;
        }
        #endregion

        #region Read
        /// <summary>
        /// Reads whatever bytes are available in bulk until the response terminator appears or the
        /// timeout passes. Unlike Query it does not take m_semFTDI and does not drain the buffer
        /// first, so a reply longer than one line can be appended whole.
        /// </summary>
        public int Read(ref StringBuilder sbBuffer)
        {
            int iRetCode = ERR_PORT_NOT_OPENED;
            uint bytecount = 0;
            uint byteread = 0;
            string buf = string.Empty;
            string strbuf = string.Empty;
            bool toBreak = false;

            FTD2XX_NET.FTDI.FT_STATUS ftStatus = FTD2XX_NET.FTDI.FT_STATUS.FT_OK;

            int timeout = (int)m_ReadTimeout;
            long startTickCount, endTickCount;

            // Wait until we get an error or response
            QueryPerformanceCounter(out startTickCount);// Start time

            // Poll for response or error
            do
            {
                // Get number of bytes waiting in USB receive buffer
                ftStatus = m_FTDI.GetRxBytesAvailable(ref bytecount);

                if ((ftStatus == FTD2XX_NET.FTDI.FT_STATUS.FT_OK) && (bytecount != 0))
                {
                    ftStatus = m_FTDI.Read(out buf, bytecount, ref byteread);
                    if ((ftStatus == FTD2XX_NET.FTDI.FT_STATUS.FT_OK) && (buf.Length > 0))
                    {
                        iRetCode = NO_ERROR;
                        strbuf = strbuf + buf;
                        sbBuffer = sbBuffer.Append(buf);
                        toBreak = strbuf.Contains(m_ResponseTermChar);

                        //In case of extra chars after terminator (eg buffered) truncate back to end of line.
                        if (toBreak)
                        {
                            int indexOfTerminator = strbuf.LastIndexOf(m_ResponseTermChar);
                            if (indexOfTerminator >= 0)
                            {
                                strbuf = strbuf.Remove(indexOfTerminator, strbuf.Length - indexOfTerminator);
                            }

                            // Returns as soon as a terminator is seen. When the loop ends without
                            // one, the result is NO_ERROR only if no time limit was passed and no
                            // driver error occurred.
                            return iRetCode;
                        }
                    }
                }
                QueryPerformanceCounter(out endTickCount);
            }
            while (!toBreak && (ftStatus == FTD2XX_NET.FTDI.FT_STATUS.FT_OK) && ((endTickCount - startTickCount) * 1000f / m_frequency <= timeout));

            // Check if we timed out
            if ((endTickCount - startTickCount) * 1000f / m_frequency > timeout)
                return ERR_TIMEOUT;
            else if (!(ftStatus == FTD2XX_NET.FTDI.FT_STATUS.FT_OK))
                return ERR_READING;
            else
                return NO_ERROR;
        }
        #endregion


        #region ReadBuffer
        /// <summary>
        /// Appends every byte currently waiting to sbBuffer without waiting for more, and returns
        /// the driver status.
        /// </summary>
        private FTD2XX_NET.FTDI.FT_STATUS ReadBuffer(ref StringBuilder sbBuffer)
        {
            uint bytecount = 0;
            uint byteread = 0;
            string buf = string.Empty;

            // Get number of bytes waiting in USB receive buffer
            FTD2XX_NET.FTDI.FT_STATUS ftStatus = m_FTDI.GetRxBytesAvailable(ref bytecount);
            if ((ftStatus == FTD2XX_NET.FTDI.FT_STATUS.FT_OK) && (bytecount != 0))
            {
                ftStatus = m_FTDI.Read(out buf, bytecount, ref byteread);
                if ((ftStatus == FTD2XX_NET.FTDI.FT_STATUS.FT_OK) && (buf.Length > 0))
                    sbBuffer = sbBuffer.Append(buf);
            }

            return ftStatus;
        }
        #endregion

        #region Close
        public int Close()
        {
            FTD2XX_NET.FTDI.FT_STATUS ftStatus = m_FTDI.Close();

            if (ftStatus == FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                return NO_ERROR;
            else
                return 1;
        }
        #endregion


        #region SetAttribute
        /// <summary>
        /// instrumentKey is ignored. A new TimeOut or BaudRate value is applied to the open device
        /// straight away, while the terminator values take effect on the next Write or Query. A
        /// non-numeric value throws FormatException, which is not caught here; a null value throws
        /// ArgumentNullException from Int32.Parse and is not caught by the NullReferenceException
        /// handler either.
        /// </summary>
        public int SetAttribute(String instrumentKey, String AttributeName, String AttributeValue)
        {
            try
            {
                lock (this)
                {
                    switch (AttributeName)
                    {
                        case TIMEOUT:
                            // The value is parsed as a signed int and then cast, so "-1" becomes
                            // 4294967295. That value then turns into a negative timeout after the
                            // (int) cast in Query and Read.
                            m_ReadTimeout = (uint)Int32.Parse(AttributeValue);
                            m_FTDI.SetTimeouts(m_ReadTimeout, 100);
                            break;
                        case BAUDRATE:
                            m_BaudRate = (uint)Int32.Parse(AttributeValue);
                            m_FTDI.SetBaudRate(m_BaudRate);
                            break;
                        case TERMCHAR:
                            m_TermChar = AttributeValue;
                            break;
                        case RESPONSETERMCHAR:
                            m_ResponseTermChar = AttributeValue;
                            break;
                        default:
                            return -1;	// error: unknow attribute AttributeName
                    }
                }

                return NO_ERROR;
            }
            catch (NullReferenceException)
            {
                return -1;
            }
        }
        #endregion

        #region GetAttribute
        /// <summary>
        /// instrumentKey is ignored. Numeric values are returned as decimal text, and the
        /// terminator strings are returned exactly as stored.
        /// </summary>
        public int GetAttribute(String instrumentKey, String AttributeName, ref String AttributeValue)
        {
            try
            {
                lock (this)
                {
                    switch (AttributeName)
                    {
                        case TIMEOUT:
                            AttributeValue = "" + m_ReadTimeout;
                            break;
                        case BAUDRATE:
                            AttributeValue = "" + m_BaudRate;
                            break;
                        case TERMCHAR:
                            AttributeValue = m_TermChar;
                            break;
                        case RESPONSETERMCHAR:
                            AttributeValue = m_ResponseTermChar;
                            break;
                        default:
                            return -1;	// error: unknow attribute AttributeName
                    }
                }

                return NO_ERROR;
            }
            catch (NullReferenceException)
            {
                return -1;
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
