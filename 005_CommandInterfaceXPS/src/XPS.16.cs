#region Using Directives

using System.Resources;

using Pelrevan.Communication.TCPIP;
#endregion

namespace CommandInterfaceXPS
{
    public partial class XPS
    {
        #region Fields

        /// <summary>
        /// Supplies the Error_001, Error_005 and Error_007 message texts used by the command
        /// methods.
        /// </summary>
        private ResourceManager           m_resManager;

		/// <summary>
		/// Null means not connected; every command checks for this first and returns -1.
		/// </summary>
		private TCPIPSocket               m_socket;

        /// <summary>
        /// The numeric format string applied to every double sent to the device.
        /// </summary>
        private string m_strPrecision;

        #endregion
    }
}
