/*
 * Wraps one serial-port object behind an instrument-style interface that reports outcomes as
 * integer status codes. VCPWrap creates its SerialCom once and forwards open, query, write, read
 * and close to it, mostly under a lock on the wrapper itself. Settings are read and written by
 * string name and mapped onto the port's read timeout, baud rate and the two terminator strings.
 * GetErrorDescription turns the named codes into text, and Discover hands VCP port scanning to
 * Utils.
 */
using System;
using System.Text;

namespace Pelrevan.Communication.VCP
{
    public class VCPWrap
    {

        /// <summary>
        /// GetErrorDescription maps each of these four codes to its matching STR_ text; any other
        /// value, including the -1 returned by Close and the attribute methods, gives
        /// STR_UNKNOWN_ERROR.
        /// </summary>
        public const int NO_ERROR = 0;
        public const int ERR_PORT_NOT_OPENED = -100;
        public const int ERR_TIMEOUT = -101;
        public const int ERR_ARGUMENT_NULL = -102;
        public const string STR_NO_ERROR = "No error";
        public const string STR_ERR_PORT_NOT_OPENED = "The specified port is not open";
        public const string STR_ERR_TIMEOUT = "The operation did not complete before the time-out period ended or No bytes were read";
        public const string STR_ERR_ARGUMENT_NULL = "A null reference is passed to a method that does not accept it as a valid argument";
        public const string STR_UNKNOWN_ERROR = "Unknown error";
        /// <summary>
        /// Attribute names accepted by SetAttribute and GetAttribute; the string switch compares
        /// them exactly, so "timeout" does not match "TimeOut".
        /// </summary>
        public const string TIMEOUT = "TimeOut";
        public const string BAUDRATE = "BaudRate";
        public const string TERMINATOR_WRITE = "TerminatorWrite";
        public const string TERMINATOR_READ = "TerminatorRead";
        /// <summary>
        /// Assigned only in the constructor, so every method here works on the same SerialCom
        /// instance.
        /// </summary>
        private SerialCom m_VCPCom;
        private string m_strPortName;

        public VCPWrap()
        {
            m_VCPCom = new SerialCom();
        }

        /// <summary>
        ///  Gets a list of instruments currently connected to the PC
        /// </summary>
        public static string[] GetInstruments()
        {
            return SerialCom.GetSerialPorts();
        }


        /// <summary>
        ///  Scans the VCP ports for connected instruments
        /// </summary>
        public IInstrumentDiscovery[] Discover()
        {
            // Every locking method shares this monitor, so a scan cannot run while a query, open
            // or attribute change is in progress; IsOpen and GetErrorDescription take no lock.
            lock (this)
            {
                // The enum is passed as its integer value, 0 for VCP.
                return Utils.ScanIOPorts((int)ePortType.VCP, true);
            }
        }

        public SerialCom VCPComInstance
        {
            get { return m_VCPCom; }
        }

        public string strPortName
        {
            get { return m_strPortName; }
        }

        /// <summary>
        /// Open instrument corresponding to passed name
        /// </summary>
        /// <param name="instrumentKey"></param>
        /// <param name="baudrate"></param>
        public int Open(String instrumentKey, int baudrate)
        {
            lock (this)
            {
                // The name is stored before the open attempt, so strPortName holds the key even
                // when the open fails.
                m_strPortName = instrumentKey;
                return (m_VCPCom.Open(m_strPortName, baudrate));
            }
        }

        public bool IsOpen()
        {
            return m_VCPCom.IsOpened();
        }

        public int Query(string cmd, ref StringBuilder sbBuffer)
        {
            lock (this)
            {
                // Sending and waiting inside one lock keeps another thread's Write or Read from
                // landing between this command and its response.
                return m_VCPCom.SendAndWaitResponse(cmd, sbBuffer);
            }
        }

        public int Write(string cmd)
        {
            lock (this)
            {
                return m_VCPCom.SendCommand(cmd);
            }
        }

        public int Read(ref StringBuilder sbBuffer)
        {
            lock (this)
            {
                return m_VCPCom.ReadResponse(sbBuffer);
            }
        }

        /// <summary>
        /// Close the interface to the instrument
        /// </summary>
        public int Close()
        {           
            lock (this)
            {
                // Checks the underlying port directly; 0 means an open port was closed, -1 means
                // it was already closed.
                if (m_VCPCom.m_COMM.IsOpen)
                {
                    m_VCPCom.Close();
                    return (0);
                }

                return (-1);
            }
        }

        public string GetErrorDescription(int error)
        {
            string strError = string.Empty;
            switch (error)
            {
                case NO_ERROR:
                    strError = STR_NO_ERROR;
                    break;
                case ERR_PORT_NOT_OPENED:
                    strError = STR_ERR_PORT_NOT_OPENED;
                    break;
                case ERR_TIMEOUT:
                    strError = STR_ERR_TIMEOUT;
                    break;
                case ERR_ARGUMENT_NULL:
                    strError = STR_ERR_ARGUMENT_NULL;
                    break;
                default:
                    strError = STR_UNKNOWN_ERROR;
                    break;
            }

            return (strError);
        }

        /// <summary>
        /// instrumentKey is not used; the setting always applies to the single port this wrapper
        /// holds, and an unknown name returns -1 with nothing changed.
        /// </summary>
        public int SetAttribute(string instrumentKey, string AttributeName, string AttributeValue)
        {           
            try
            {
                lock (this)
                {
                    switch (AttributeName)
                    {
                        case (TIMEOUT):
                            {
                               // Text that is not a valid integer makes int.Parse throw, and only
                               // NullReferenceException is caught below, so such exceptions reach
                               // the caller.
                               this.m_VCPCom.m_COMM.ReadTimeout = int.Parse(AttributeValue);
                            }
                            break;
                        case (BAUDRATE):
                            {
                               this.m_VCPCom.m_COMM.BaudRate = (int.Parse(AttributeValue));
                            }
                            break;
                        case (TERMINATOR_WRITE):
                            {
                               // TERMINATOR_WRITE pairs with m_strTerminatorIN and TERMINATOR_READ
                               // with m_strTerminatorOUT; GetAttribute uses the same pairing, so a
                               // set then get by the same name returns the same value.
                               this.m_VCPCom.m_strTerminatorIN = AttributeValue;
                            }
                            break;
                        case (TERMINATOR_READ):
                            {
                               this.m_VCPCom.m_strTerminatorOUT = AttributeValue;
                            }
                            break;
                        default:
                            return -1;

                    }
                    return 0;

                }

            }
            catch (NullReferenceException)
            {

                // Same -1 as an unknown attribute name, so callers cannot tell the two cases
                // apart.
                return (-1);
            }

        }

        public int GetAttribute(string instrumentKey, string AttributeName, ref string AttributeValue)
        {
           
            try
            {
                lock(this)
                {
                    switch (AttributeName)
                    {
                        case (TIMEOUT):
                            {
                               // Concatenating with "" converts the value to text, so a timeout of
                               // 500 becomes "500"; for a null terminator this yields an empty
                               // string rather than null.
                               AttributeValue = ""+ this.m_VCPCom.m_COMM.ReadTimeout;
                            }
                            break;
                        case (BAUDRATE):
                            {
                               AttributeValue = "" + this.m_VCPCom.m_COMM.BaudRate;
                            }
                            break;
                        case (TERMINATOR_WRITE):
                            {
                               AttributeValue = "" + this.m_VCPCom.m_strTerminatorIN;
                            }
                            break;
                        case (TERMINATOR_READ):
                            {
                               AttributeValue = "" + this.m_VCPCom.m_strTerminatorOUT;
                            }
                            break;
                        default:
                            return -1;
                    }
                    return 0;
                }
                
            }
            catch (NullReferenceException)
            {

                return (-1);
            }

        }
    }
    /// <summary>
    /// Describes one instrument found by a scan; Discover returns an array of these.
    /// </summary>
    public interface IInstrumentDiscovery
    {
        string CommunicationChannel { get; set; }
        string ComPort { get; set; }
        string InstumentKey { get; set; }
        string InstumentType { get; set; }
        string PluginName { get; set; }
        string Serialnumber { get; set; }
    }
    public enum ePortType
    {
        VCP = 0,
        /// <summary>
        /// Follows VCP, so it equals 1, the number of port types listed before it.
        /// </summary>
        MaxPorts
    };
}
