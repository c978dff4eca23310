// Stand-in for FTDI's D2XX driver wrapper (FTD2XX_NET.dll, a device driver not served here):
// only the members FTDIWrap calls. It lists one device, the serial port named by the
// environment variable CONEXLDS_FTDI_PORT (the device stand-in's pty), and reads and writes it.
using System;
using System.IO.Ports;

namespace FTD2XX_NET
{
    public class FTDI
    {
        public enum FT_STATUS { FT_OK, FT_INVALID_HANDLE, FT_DEVICE_NOT_FOUND, FT_DEVICE_NOT_OPENED, FT_IO_ERROR }

        public class FT_DEVICE_INFO_NODE
        {
            public string Description;
            public string SerialNumber;
        }

        public class FT_DATA_BITS { public const byte FT_BITS_8 = 8; }
        public class FT_STOP_BITS { public const byte FT_STOP_BITS_1 = 0; }
        public class FT_PARITY { public const byte FT_PARITY_NONE = 0; }
        public class FT_FLOW_CONTROL { public const ushort FT_FLOW_NONE = 0; }

        private const string SERIAL_NUMBER = "LDS00001";
        private SerialPort m_port;

        private static string PortName
        {
            get { return Environment.GetEnvironmentVariable("CONEXLDS_FTDI_PORT"); }
        }

        public bool IsOpen
        {
            get { return m_port != null && m_port.IsOpen; }
        }

        public FT_STATUS GetNumberOfDevices(ref uint devcount)
        {
            devcount = string.IsNullOrEmpty(PortName) ? 0u : 1u;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetDeviceList(FT_DEVICE_INFO_NODE[] devicelist)
        {
            if (devicelist.Length > 0 && !string.IsNullOrEmpty(PortName))
                devicelist[0] = new FT_DEVICE_INFO_NODE { Description = "CONEX-LDS", SerialNumber = SERIAL_NUMBER };
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS OpenBySerialNumber(string serialnumber)
        {
            if (serialnumber != SERIAL_NUMBER || string.IsNullOrEmpty(PortName))
                return FT_STATUS.FT_DEVICE_NOT_FOUND;
            try
            {
                m_port = new SerialPort(PortName);
                m_port.Open();
                return FT_STATUS.FT_OK;
            }
            catch (Exception)
            {
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            }
        }

        public FT_STATUS SetBaudRate(uint BaudRate)
        {
            if (!IsOpen) return FT_STATUS.FT_DEVICE_NOT_OPENED;
            m_port.BaudRate = (int)BaudRate;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS SetDataCharacteristics(byte DataBits, byte StopBits, byte Parity)
        {
            if (!IsOpen) return FT_STATUS.FT_DEVICE_NOT_OPENED;
            m_port.DataBits = DataBits;
            m_port.StopBits = StopBits == FT_STOP_BITS.FT_STOP_BITS_1 ? System.IO.Ports.StopBits.One : System.IO.Ports.StopBits.Two;
            // Parity is always set to none here, whatever is asked; the D2XX wrapper applies the
            // requested parity.
            m_port.Parity = System.IO.Ports.Parity.None;
            return FT_STATUS.FT_OK;
        }

        /// <summary>
        /// Flow control and the Xon/Xoff characters are ignored here; the D2XX wrapper passes them
        /// to the driver.
        /// </summary>
        public FT_STATUS SetFlowControl(ushort FlowControl, byte Xon, byte Xoff)
        {
            return IsOpen ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_OPENED;
        }

        public FT_STATUS SetTimeouts(uint ReadTimeout, uint WriteTimeout)
        {
            if (!IsOpen) return FT_STATUS.FT_DEVICE_NOT_OPENED;
            m_port.ReadTimeout = (int)ReadTimeout;
            m_port.WriteTimeout = (int)WriteTimeout;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetRxBytesAvailable(ref uint RxQueue)
        {
            if (!IsOpen) return FT_STATUS.FT_DEVICE_NOT_OPENED;
            RxQueue = (uint)m_port.BytesToRead;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS Read(out string dataBuffer, uint numBytesToRead, ref uint numBytesRead)
        {
            dataBuffer = string.Empty;
            if (!IsOpen) return FT_STATUS.FT_DEVICE_NOT_OPENED;
            try
            {
                byte[] buffer = new byte[numBytesToRead];
                // SerialPort.Read returns once any bytes arrive and throws on timeout (FT_IO_ERROR
                // here); a D2XX read waits for all requested bytes or the timeout, then returns
                // FT_OK.
                numBytesRead = (uint)m_port.Read(buffer, 0, buffer.Length);
                dataBuffer = System.Text.Encoding.ASCII.GetString(buffer, 0, (int)numBytesRead);
                return FT_STATUS.FT_OK;
            }
            catch (Exception)
            {
                return FT_STATUS.FT_IO_ERROR;
            }
        }

        public FT_STATUS Write(string dataBuffer, int numBytesToWrite, ref uint numBytesWritten)
        {
            if (!IsOpen) return FT_STATUS.FT_DEVICE_NOT_OPENED;
            try
            {
                m_port.Write(dataBuffer.Substring(0, numBytesToWrite));
                numBytesWritten = (uint)numBytesToWrite;
                return FT_STATUS.FT_OK;
            }
            catch (Exception)
            {
                return FT_STATUS.FT_IO_ERROR;
            }
        }

        public FT_STATUS Close()
        {
            if (!IsOpen) return FT_STATUS.FT_DEVICE_NOT_OPENED;
            m_port.Close();
            return FT_STATUS.FT_OK;
        }
    }
}
