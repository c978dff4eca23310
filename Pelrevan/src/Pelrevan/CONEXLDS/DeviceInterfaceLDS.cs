/*
 * Drives a two-axis measuring controller at address 1 through a ConexLDS command object.
 * InitializeApplet creates that object and calls Connect, which opens the instrument, checks the
 * VE reply and reads the factory calibration record before clearing m_CommunicationIsStopped.
 * Almost every query is skipped while that flag is set, and each result goes through
 * IsQuerySuccess, which disconnects on a nonzero code while connected; one failed command
 * therefore stops later traffic until Connect runs again. A background thread started by
 * StartPolling calls UpdateControllerStatus and UpdatePositionsAndLaserPower every PollingInterval
 * milliseconds, and these raise the state, laser, position and light-level events. Messages go to
 * the IAppletBaseForm's status list box and ConexLog, so FormInterface must be set before
 * InitializeApplet.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using Pelrevan.CONEXLDS.AppletFormHandler;
using Pelrevan.XPS.AppletFormInterface;
using System.Reflection;
using CommandInterfaceConexLDS;
using Pelrevan.CONEXLDS.StandAlone.Properties;
using System.Globalization;
using Diagnostics.Logging.Applet;

namespace Pelrevan.CONEXLDS
{
    /// <summary>
    /// Keeps a cached copy of the controller's state (state code, error text, laser state,
    /// positions, offsets, gains, factory record). Each query method refreshes its part of the
    /// cache, and the properties expose it.
    /// </summary>
    public class DeviceInterfaceLDS
    {
        /// <summary>
        /// ON and OFF serve both as laser states and as arguments to the PW and LB set commands.
        /// OFF is 0, the same value as ControllerState0A, so the OFF case in
        /// GetControllerStatusString also covers the not-programmed state.
        /// </summary>
        public const int ON = 1;
        public const int OFF = 0;
        /// <summary>
        /// Position arrays have NB_VALUES slots but readings fill only the first NB_AXES. The third
        /// slot is only zeroed, when no reading is taken.
        /// </summary>
        public const int NB_AXES = 2;
        public const int NB_VALUES = 3;
        public const int NB_LDS_CONFIG = 3;
        public const int NB_LDS_USER_CONFIG = 13;
        /// <summary>
        /// Bound used in GetCurrentPositionsAndLaserPower to validate raw axis readings.
        /// </summary>
        public const int MAX_VALUE = 100000;
        /// <summary>
        /// Default full-scale value for both axes, and the base that CalculateDisplayRange scales
        /// by the ratio of two calibration coefficients.
        /// </summary>
        public const int LDS_STANDARD_RANGE_URAD = 2000;
        public const int TIMEOUT_DEFAULT = 5000;
        public const int TIMEOUT_MA = 120000;
        public const int TIMEOUT_AFTER_RESET = 5000;
        /// <summary>
        /// Milliseconds slept after a PW command in GoToConfiguration and ExitConfiguration, before
        /// the state is re-read.
        /// </summary>
        public const int TIMEOUT_AFTER_CONFIG_COMMAND = 4000;

        /// <summary>
        /// These integers equal what Convert.ToInt32 gives for the TS status strings "28", "14" and
        /// "32". GetControllerStatus accepts only those three strings, so any other reply leaves
        /// the state at 0.
        /// </summary>
        public const int ControllerState28 = 28;//measurement
        public const int ControllerState14 = 14;//configuration
        public const int ControllerState32 = 32;//ready
        public const int ControllerState0A = 0;//not programmed

		/// <summary>
		/// Raw state codes compared against the TS reply in GetControllerStatus.
		/// </summary>
		private const string STATUS_MEASUREMENT = "28";
        private const string STATUS_CONFIGURATION = "14";
        private const string STATUS_READY = "32";
        private const string STATUS_NOT_PROGRAMMED = "0A";

        private const string STR_STATUS_CONFIGURATION = "Configuration";
        private const string STR_STATUS_MEASUREMENT = "Measurement";
        private const string STR_STATUS_READY = "Ready";
        private const string STR_STATUS_NOT_PROGRAMMED = "Not programmed";

        /// <summary>
        /// Every message, log entry and status-bar update passes through this form. Several methods
        /// dereference it without a null check, so it must be assigned before use.
        /// </summary>
        private IAppletBaseForm m_formInterface;
        public IAppletBaseForm FormInterface { set { m_formInterface = value; } }

        /// <summary>
        /// Null until InitializeApplet constructs it. Disconnect and GetGainsForAnalogImage check
        /// it for null; the other query methods rely on the communication flag instead.
        /// </summary>
        private ConexLDS m_ConexInterface = null;

        /// <summary>
        /// Prefix of every command string and first argument of every ConexLDS call.
        /// </summary>
        private int m_controllerAddress = 1;
        /// <summary>
        /// Cached state code. It is written by GetControllerStatus, by poll and by the
        /// ControllerState setter. IsInConfiguration, IsReady and IsMeasurement read this cache and
        /// never query the controller.
        /// </summary>
        private int m_controllerState = ControllerState0A;//not programmed

        private string m_AxisNameX = "X";
        public string AxisNameX { get { return (m_AxisNameX); } set { m_AxisNameX = value; } }
        private string m_AxisNameY = "Y";
        public string AxisNameY { get { return (m_AxisNameY); } set { m_AxisNameY = value; } }
        private int m_ConfigPollingInterval;
        /// <summary>
        /// The setter also overwrites PollingInterval, so setting the configured interval resets
        /// the live one. Setting PollingInterval alone changes the live interval and leaves this
        /// value as it was.
        /// </summary>
        public int ConfigPollingInterval { get { return (m_ConfigPollingInterval); } set { m_ConfigPollingInterval = value; m_PollingInterval = value; } }
        private int m_PollingInterval;
        public int PollingInterval { get { return(m_PollingInterval); } set { m_PollingInterval = value;} }

        public string ShortName { get; set; }

        public string InstrumentKey { get; set; }

        /// <summary>
        /// UpdateControllerStatus derives this value from the measurement state, while
        /// GetCurrentLaserState overwrites it with the LB reply.
        /// </summary>
        private int m_currentLaserState = OFF;
        public int CurrentLaserState { get { return (m_currentLaserState); } set { m_currentLaserState = value; } }
        private string m_currentControllerError = string.Empty;

        /// <summary>
        /// True means no controller traffic. The query methods test it before sending, and
        /// IsQuerySuccess and Disconnect set it.
        /// </summary>
        public bool m_CommunicationIsStopped;
        /// <summary>
        /// Set true by the polling thread itself when poll starts. It is cleared by StopPolling,
        /// and by poll when its loop ends or fails.
        /// </summary>
        public bool m_pollingFlag = false;
        /// <summary>
        /// True while a poll cycle is running its two update calls. StartPolling and StopPolling
        /// wait 50 ms once if they find it set.
        /// </summary>
        private bool m_pollingThreadBusy = false;

        /// <summary>
        /// Previous readings kept so that UpdateControllerStatus and UpdatePositionsAndLaserPower
        /// can raise events only on changes.
        /// </summary>
        private double[] m_lastValues;
        private double m_lastLightLevel;
        private int m_lastLaserState = OFF;
        private string m_controllerVersion = string.Empty;
        public string ControllerVersion { get { return m_controllerVersion; } set { m_controllerVersion = value; } }
        public int ControllerState { get { return (m_controllerState); } set { m_controllerState = value; } }

        private string m_strUnit = string.Empty;
        /// <summary>
        /// Index 0 is X and index 1 is Y. When set, GetCurrentPositionsAndLaserPower mirrors that
        /// axis's reading inside its display bounds.
        /// </summary>
        private bool[] m_negativeDirection = new bool[2];
        /// <summary>
        /// Per-axis display bounds. The constructor and GetMaxValues always set each minimum to the
        /// negative of its maximum.
        /// </summary>
        private double[] m_PositionMin;
        private double[] m_PositionMax;
        /// <summary>
        /// User bounds are only stored and returned through the UserPositionMin and UserPositionMax
        /// properties.
        /// </summary>
        private double[] m_UserPositionMin;
        private double[] m_UserPositionMax;
        private double[] m_currentValues;
        private double m_currentLightLevel;
        /// <summary>
        /// The same array instance is returned by every GetCalibrationCoefficients call, so callers
        /// that keep it see later overwrites.
        /// </summary>
        private double[] m_calibrationCoefficients;
        /// <summary>
        /// Four offset slots shared by GetOffsets and GetRealOffsets; whichever ran last fills
        /// them.
        /// </summary>
        private double[] m_currentOffsets;
        /// <summary>
        /// Holds the GX and GY values; exposed through the CurrentAnalogInputs property.
        /// </summary>
        private double[] m_currentGains;
        private double m_currentLowPassFilterFrequency;
        private bool m_inverseOrientation = false;
        private Thread m_threadPolling;

        /// <summary>
        /// The factory fields are reset to defaults and then filled from the CD reply by
        /// GetFactoryCalibrationInformation.
        /// </summary>
        private string m_FactoryInformation = string.Empty;
        private string m_FactorySerialNumber = string.Empty;
        public string FactorySerialNumber { get { return (m_FactorySerialNumber); } set { m_FactorySerialNumber = value; } }
        private string m_FactoryCalibrationyDate = string.Empty;
        public string FactoryCalibrationDate { get { return (m_FactoryCalibrationyDate); } set { m_FactoryCalibrationyDate = value; } }
        private string m_FactoryCalibrationNextDate = string.Empty;
        public string FactoryCalibrationNextDate { get { return (m_FactoryCalibrationNextDate); } set { m_FactoryCalibrationNextDate = value; } }
        private double m_FactoryCalibrationCoefficientX = 0;
        public double FactoryCalibrationCoefficientX { get { return (m_FactoryCalibrationCoefficientX); } set { m_FactoryCalibrationCoefficientX = value; } }
        private double m_FactoryCalibrationCoefficientY = 0;
        public double FactoryCalibrationCoefficientY { get { return (m_FactoryCalibrationCoefficientY); } set { m_FactoryCalibrationCoefficientY = value; } }
        private string m_FactoryUnit = string.Empty;
        public string FactoryUnit { get { return (m_FactoryUnit); } set { m_FactoryUnit = value; } }
        private int m_FactoryRange = LDS_STANDARD_RANGE_URAD;
        public int FactoryRange { get { return (m_FactoryRange); } set { m_FactoryRange = value; } }
        /// <summary>
        /// Both factory methods reset these ratios to 1.0.
        /// </summary>
        private double m_FactoryRatioX = 1.0;
        private double m_FactoryRatioY = 1.0;
        private double m_FactoryOffsetX = 0;
        public double FactoryOffsetX { get { return (m_FactoryOffsetX); } set { m_FactoryOffsetX = value; } }
        private double m_FactoryOffsetY = 0;
        public double FactoryOffsetY { get { return (m_FactoryOffsetY); } set { m_FactoryOffsetY = value; } }
        /// <summary>
        /// Four factory offsets, taken from tokens 5 to 8 of the CD reply.
        /// </summary>
        private double[] m_FactoryOffsets;
        public double[] FactoryOffsets { get { return (m_FactoryOffsets); } set { m_FactoryOffsets = value; } }
        private int m_indexLDSConfiguration;
        /// <summary>
        /// Thirteen user slots, each holding a "name;unit;range;ratioX;ratioY" string that
        /// DecodeLDSConfiguration reads. An empty string marks a free slot, and
        /// GetFactoryConfiguration fills slot 0.
        /// </summary>
        private string[] m_strLDSUserConfigurations;
        private string[] m_strLDSConfigurations;

        #region Events
        /// <summary>
        /// Private backing delegates behind explicit add/remove accessors. Each raise site checks
        /// for null first, so an event with no subscribers is skipped.
        /// </summary>
        private event ChangedConnectionHandler m_ConnectionChanged;
        private event ChangedStateHandler m_ControllerStateChanged;
        private event ChangedPositionsHandler m_PositionsChanged;
        private event ChangedLightLevelHandler m_LightLevelChanged;
        private event ChangedLaserStateHandler m_LaserStateChanged;

        /// <summary>
        /// ConnectionChanged handlers receive m_CommunicationIsStopped, so true means disconnected.
        /// </summary>
        public event ChangedConnectionHandler ConnectionChanged { add { m_ConnectionChanged += value; } remove { m_ConnectionChanged -= value; } }
        public event ChangedStateHandler ControllerStateChanged { add { m_ControllerStateChanged += value; } remove { m_ControllerStateChanged -= value; } }
        public event ChangedPositionsHandler PositionsChanged { add { m_PositionsChanged += value; } remove { m_PositionsChanged -= value; } }
        public event ChangedLightLevelHandler LightLevelChanged { add { m_LightLevelChanged += value; } remove { m_LightLevelChanged -= value; } }
        public event ChangedLaserStateHandler LaserStateChanged { add { m_LaserStateChanged += value; } remove { m_LaserStateChanged -= value; } }

        #endregion

        public bool IsCommunicationStopped { get { return m_CommunicationIsStopped; } set { m_CommunicationIsStopped = value; } }
        public double[] UserPositionMin { get { return m_UserPositionMin; } set { m_UserPositionMin = value; } }
        public double[] UserPositionMax { get { return m_UserPositionMax; } set { m_UserPositionMax = value; } }
        public double[] CurrentValues { get { return m_currentValues; } set { m_currentValues = value; } }
        public bool InverseOrientation { get { return m_inverseOrientation; } set { m_inverseOrientation = value; } }
        /// <summary>
        /// X maps to index 0 of m_negativeDirection and Y to index 1.
        /// </summary>
        public bool NegativeDirectionX
        {
            set { m_negativeDirection[0] = value; }
            get { bool isNegativeDirection = m_negativeDirection[0]; return isNegativeDirection; }
        }
        public bool NegativeDirectionY
        {
            set { m_negativeDirection[1] = value; }
            get { bool isNegativeDirection = m_negativeDirection[1]; return isNegativeDirection; }
        }
        public string Units { get { return m_strUnit; } set { m_strUnit = value; } }
        public double[] CurrentOffsets { get { return (m_currentOffsets); } set { m_currentOffsets = value; } }
        /// <summary>
        /// This property exposes the gains array filled by GetGainsForAnalogImage, not a separate
        /// input reading.
        /// </summary>
        public double[] CurrentAnalogInputs { get { return (m_currentGains); } set { m_currentGains = value; } }
        public string CurrentControllerError { get => m_currentControllerError; set => m_currentControllerError = value; }

        #region Constructor
        /// <summary>
        /// Starts disconnected, with empty configuration slots and ±LDS_STANDARD_RANGE_URAD bounds
        /// on both axes until GetMaxValues recomputes them.
        /// </summary>
        public DeviceInterfaceLDS(string shortName)
        {
            ShortName = shortName;
            m_CommunicationIsStopped = true;
            m_lastValues = new double[NB_VALUES];
            m_calibrationCoefficients = new double[NB_AXES];
            m_currentValues = new double[NB_VALUES];
            m_currentGains = new double[NB_AXES];
            // Four slots match the four comma-separated values of the OF command and of the XX
            // type-3 reply.
            m_currentOffsets = new double[4];
            m_FactoryOffsets = new double[4];
            //
            m_indexLDSConfiguration = 0;
            m_strLDSUserConfigurations = new string[NB_LDS_USER_CONFIG];
            for (int i = 0; i < NB_LDS_USER_CONFIG; i++)
                m_strLDSUserConfigurations[i] = string.Empty;
            m_strLDSConfigurations = new string[NB_LDS_CONFIG];
            for (int i = 0; i < NB_LDS_CONFIG; i++)
                m_strLDSConfigurations[i] = string.Empty;
            //
            m_PositionMin = new double[NB_AXES];
            m_PositionMax = new double[NB_AXES];
            // With the standard range of 2000, the bounds start at -2000 and 2000 on both axes.
            for (int i = 0; i < NB_AXES; i++)
            {
                m_PositionMin[i] = -LDS_STANDARD_RANGE_URAD;
                m_PositionMax[i] = LDS_STANDARD_RANGE_URAD;
            }
        }
        #endregion
        #region Initialization & Termination
        /// <summary>
        /// Returns true only when Connect succeeds. It always resets the communication flag and the
        /// cached version first, so a failed call leaves the object disconnected.
        /// </summary>
        public bool InitializeApplet(string deviceKey, out string error)
        {
            bool bRet = false;

            // init
            m_CommunicationIsStopped = true;
            m_controllerVersion = string.Empty;
            error = string.Empty;

            try
            {
                InstrumentKey = deviceKey;
                // The ConexLDS object is built with the form's log, so m_formInterface must
                // already be assigned here.
                m_ConexInterface = new ConexLDS(m_formInterface.ConexLog);
                if (m_ConexInterface != null)
                    bRet = Connect();
            }
            catch (Exception except)
            {
                // Any exception from construction or from Connect is logged and reported as false.
                if (m_formInterface.ConexLog != null)
                    m_formInterface.ConexLog.Error(m_formInterface.LogSource, "Exception occured in InitializeApplet. Message = " + except.Message);
                bRet = false;
            }
            return bRet;
        }
        #endregion

        #region Configuration utilities
        /// <summary>
        /// An index outside 0..12 is ignored without notice; a valid index overwrites whatever the
        /// slot held.
        /// </summary>
        public void AddUserLDSConfiguration(int index, string strLDSconfig)
        {
            if ((index >= 0) && (index < NB_LDS_USER_CONFIG))
                m_strLDSUserConfigurations[index] = strLDSconfig;
        }
        /// <summary>
        /// Emptying a slot makes it free again for GetUserLDSConfigurationIndexFree.
        /// </summary>
        public void RemoveUserLDSConfiguration(int index)
        {
            if ((index >= 0) && (index < NB_LDS_USER_CONFIG))
                m_strLDSUserConfigurations[index] = string.Empty;
        }
        /// <summary>
        /// Returns an empty string both for an out-of-range index and for a free slot, so callers
        /// cannot tell the two apart.
        /// </summary>
        public string GetUserLDSConfigurationFromIndex(int index)
        {
            string strLDSUserConfiguration = string.Empty;
            if ((index >= 0) && (index < NB_LDS_USER_CONFIG))
                strLDSUserConfiguration = m_strLDSUserConfigurations[index];
            return (strLDSUserConfiguration);
        }
        /// <summary>
        /// Case-insensitive name lookup: both sides are upper-cased before CompareTo. Returns the
        /// first matching slot index, or -1 for a null or empty name or when no slot matches.
        /// </summary>
        public int GetUserLDSConfigurationIndexFromConfigName(string strName)
        {
            if (string.IsNullOrEmpty(strName))
                return (-1);

            string strLowerCaseName = strName.ToUpper();
            string strLDSConfigName = string.Empty;
            string strLDSUnit = string.Empty;
            int iLDSRange = 0;
            double dRatioX = 1.0;
            double dRatioY = 1.0;
            int i = -1;
            int foundIndex = 0;
            // i keeps its last nonzero value across free slots, so those are stepped over. The
            // loop stops on the first comparison that returns 0. Example: with only slot 0 filled
            // as "FactoryConfig;…", the name "factoryconfig" gives i = 0 and returns 0.
            while ((i != 0) && (foundIndex < NB_LDS_USER_CONFIG))
            {
                if (!string.IsNullOrEmpty(m_strLDSUserConfigurations[foundIndex]))
                {
                    DecodeLDSConfiguration(m_strLDSUserConfigurations[foundIndex], ref strLDSConfigName, ref strLDSUnit, ref iLDSRange, ref dRatioX, ref dRatioY);
                    i = strLDSConfigName.ToUpper().CompareTo(strLowerCaseName);
                }
                if (i != 0)
                    foundIndex++;
            }
            if (i != 0)
                foundIndex = -1;
            return (foundIndex);
        }
        /// <summary>
        /// Scans the slots in order from 0, so lower free slots are reused first.
        /// </summary>
        public int GetUserLDSConfigurationIndexFree()
        {
            bool found = false;
            int index = 0;
            while (!found && (index < NB_LDS_USER_CONFIG))
            {
                // An empty string marks a free slot. This returns the first free slot, or -1 when
                // all thirteen are used.
                found = string.IsNullOrEmpty(m_strLDSUserConfigurations[index]);
                if (!found)
                    index++;
            }
            if (!found)
                index = -1;
            return (index);
        }

        /// <summary>
        /// Reads one configuration string into its five parts. The defaults are set first, so a
        /// short string yields an empty name and unit, range 2000 and ratios 1.0.
        /// </summary>
        public void DecodeLDSConfiguration(string strLDSConfig, ref string strName, ref string strUnit, ref int iRange, ref double dRatioX, ref double dRatioY)
        {
            strName = string.Empty;
            strUnit = string.Empty;
            iRange = LDS_STANDARD_RANGE_URAD;
            dRatioX = 1.0;
            dRatioY = 1.0;

            // A null string makes Split throw here; the method does not guard against it.
            string[] elements = strLDSConfig.Split(';');

            // A string with fewer than five fields keeps the defaults, and fields beyond the fifth
            // are ignored. Example: "FactoryConfig;urad;2000;1.00;1.00" gives name FactoryConfig,
            // unit urad, range 2000 and both ratios 1.0.
            if (elements.Length >= 5)
            {
                strName = elements[0];
                strUnit = elements[1];
                if (!string.IsNullOrEmpty(elements[2]))
                    iRange = int.Parse(elements[2], NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);
                if (!string.IsNullOrEmpty(elements[3]))
                    dRatioX = double.Parse(elements[3], NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);
                if (!string.IsNullOrEmpty(elements[4]))
                    dRatioY = double.Parse(elements[4], NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);
            }
        }
        #endregion

        #region Device communications

        /// <summary>
        /// Starts a background thread running poll only when no polling loop is flagged and
        /// communication is running. m_pollingFlag is set by the thread itself, not here.
        /// </summary>
        public void StartPolling()
        {
            try
            {
                if ((m_pollingFlag == false) && (m_CommunicationIsStopped == false))
                {
                    if (m_pollingThreadBusy)
                        Thread.Sleep(50);
                    m_pollingThreadBusy = false;

                    m_threadPolling = new System.Threading.Thread(new ParameterizedThreadStart(poll));
                    // A background thread does not keep the process alive on exit.
                    m_threadPolling.IsBackground = true;
                    m_threadPolling.Start();
                }
            }
            catch (Exception except)
            {
                if (m_formInterface.ConexLog != null)
                    m_formInterface.ConexLog.Error(m_formInterface.LogSource, "Exception occured in StartPolling. Message = " + except.Message);
            }
        }

        /// <summary>
        /// Clears the loop flag, gives a busy cycle 50 ms to finish, then aborts the thread and
        /// waits in 50 ms steps while it reports Running.
        /// </summary>
        public void StopPolling()
        {
            try
            {
                m_pollingFlag = false;
                if (m_pollingThreadBusy)
                    Thread.Sleep(50);
                if (m_threadPolling != null)
                {
                    m_threadPolling.Abort();
                    while (m_threadPolling.ThreadState.Equals(ThreadState.Running))
                        Thread.Sleep(50);
                    m_pollingThreadBusy = false;
                }
            }
            catch (Exception except)
            {
                if (m_formInterface.ConexLog != null)
                    m_formInterface.ConexLog.Error(m_formInterface.LogSource, "Exception occured in StopPolling. Message = " + except.Message);
            }
        }

        /// <summary>
        /// Stops polling before disconnecting, so the loop does not issue commands on a closed
        /// instrument.
        /// </summary>
        public void StopApplet()
        {
            try
            {
                //Nothing to do when closing unless a polling thread is running
                if (m_pollingFlag)
                    StopPolling();

                //Request disconnection if needed
                if (m_CommunicationIsStopped == false)
                {
                    if (m_ConexInterface != null)
                        Disconnect();
                }
            }
            catch (Exception except)
            {
                if (m_formInterface.ConexLog != null)
                    m_formInterface.ConexLog.Error(m_formInterface.LogSource, "Exception occured in StopApplet. Message = " + except.Message);
            }
        }

        /// <summary>
        /// Refreshes the state code and error text through TS. ControllerStateChanged is raised
        /// when either one changed, and LaserStateChanged when the state derived from measurement
        /// mode flipped. Does nothing while disconnected.
        /// </summary>
        public void UpdateControllerStatus()
        {
            if (m_CommunicationIsStopped == false)
            {
                int lastControllerState = m_controllerState;
                // The previous values are captured before GetControllerStatus, which first resets
                // the cached state to 0 and the error to empty before it queries.
                string lastError = m_currentControllerError;
                m_lastLaserState = m_currentLaserState;

                // Updating Controller Status (Controller state + Error)
                GetControllerStatus();

                if ((m_controllerState != lastControllerState) || (m_currentControllerError != lastError))
                {
                    if (m_ControllerStateChanged != null)
                        m_ControllerStateChanged(m_currentControllerError, m_controllerState);
                }
                // The laser state here is derived from the measurement state (28 gives ON, any
                // other state gives OFF), not read with LB.
                if (IsMeasurement())
                    m_currentLaserState = ON;
                else
                    m_currentLaserState = OFF;
                if (m_LaserStateChanged != null && (m_lastLaserState != m_currentLaserState))
                    m_LaserStateChanged(m_currentLaserState);
            }
        }

        /// <summary>
        /// Refreshes positions and light level through GP. PositionsChanged is raised on every call
        /// while connected, and LightLevelChanged only when the level differs from the previous
        /// reading.
        /// </summary>
        public void UpdatePositionsAndLaserPower()
        {
            if (m_CommunicationIsStopped == false)
            {
                // This copies the array reference, not its contents, so m_lastValues and
                // m_currentValues name the same array afterwards.
                m_lastValues = m_currentValues;
                m_lastLightLevel = m_currentLightLevel;

                // Updating Current Positions + Light level
                GetCurrentPositionsAndLaserPower();

                if (m_PositionsChanged != null)
                    m_PositionsChanged(m_currentValues);
                if (m_LightLevelChanged != null && (m_lastLightLevel != m_currentLightLevel))
                    m_LightLevelChanged(m_currentLightLevel);
            }
        }

        /// <summary>
        /// Reports the current communication flag to subscribers; true means disconnected.
        /// </summary>
        public void UpdateConnectionStatus()
        {
            if (m_ConnectionChanged != null)
                m_ConnectionChanged(m_CommunicationIsStopped);
        }

        /// <summary>
        /// Polling loop body run on the background thread. It keeps cycling until StopPolling
        /// clears the flag or a failed query sets m_CommunicationIsStopped.
        /// </summary>
        public void poll(object obj)
        {
            try
            {
                m_pollingFlag = true;
                // The cached state, laser, error and light level are reset before the first cycle.
                // A controller already in measurement therefore raises state, laser and
                // light-level events on that first cycle.
                m_currentLaserState = OFF;
                m_controllerState = ControllerState0A;
                m_currentControllerError = string.Empty;
                m_currentLightLevel = 0.0;

                while ((m_pollingFlag == true) && (m_CommunicationIsStopped == false))
                {
                    // If another cycle is flagged as running, this thread leaves at once instead
                    // of polling in parallel.
                    if (m_pollingThreadBusy) return;
                    try
                    {
                        m_pollingThreadBusy = true;
                        UpdateControllerStatus();

                        UpdatePositionsAndLaserPower();

                        m_pollingThreadBusy = false;
                        // The sleep also runs after a failed cycle, so errors are retried at the
                        // same PollingInterval pace rather than in a tight loop.
                        Thread.Sleep(PollingInterval);
                    }
                    catch (Exception exc)
                    {
                        // A failure in one cycle is logged and the loop continues; only the outer
                        // handler ends polling.
                        m_pollingThreadBusy = false;
                        Thread.Sleep(PollingInterval);

                        if (m_formInterface.ConexLog != null)
                            m_formInterface.ConexLog.Error(m_formInterface.LogSource, "Exception occured in polling. Message = " + exc.Message);
                    }
                }
                m_pollingFlag = false;
            }
            catch (Exception except)
            {
                m_pollingFlag = false;
                if (m_formInterface.ConexLog != null)
                    m_formInterface.ConexLog.Error(m_formInterface.LogSource, "Exception occured in polling. Message = " + except.Message);
            }
        }

        /// <summary>
        /// Sends a raw command string and returns the ConexLDS code, where 0 means success. It does
        /// not call IsQuerySuccess, so a failure here does not disconnect unless the caller checks
        /// it.
        /// </summary>
        public int WriteCommand(string command, ref string response)
        {
            int writeResult = m_ConexInterface.WriteToInstrument(command, ref response, 0);
            return writeResult;
        }
        #endregion

        #region Controller Status methods
        /// <summary>
        /// Sends RS. ManageResult reports a failure, or on success logs the message and queries TE
        /// for a controller error.
        /// </summary>
        public void ResetController()
        {
            string error = string.Empty;
            int result = m_ConexInterface.RS(m_controllerAddress, out error);

            ManageResult(result, error, Resources.RS, Resources.Reset_Controller_Success, Resources.Error_Reset_Controller);
        }

        /// <summary>
        /// Returns true at once if the cached state is already configuration. Otherwise it switches
        /// the laser off when measuring, refreshes the state and, once not measuring, sends PW with
        /// ON and waits 4000 ms. The result does not depend on the PW reply.
        /// </summary>
        public bool GoToConfiguration()
        {
            string error = string.Empty;
            bool success = true;

            if (!IsInConfiguration())
            {
                // Configuration can only be entered from outside measurement, so the laser is
                // switched off and the state re-read before PW is attempted.
                if (IsMeasurement())
                {
                    m_ConexInterface.LB_Set(m_controllerAddress, OFF, out error);
                    UpdateControllerStatus();
                }
                // This checks the state refreshed above. If the controller still reports
                // measurement, PW is not sent and false is returned.
                if (!IsMeasurement())
                {
                    m_ConexInterface.PW_Set(m_controllerAddress, ON, out error);
                    Thread.Sleep(TIMEOUT_AFTER_CONFIG_COMMAND);
                    success = true;
                    UpdateControllerStatus();
                }
                else
                    success = false;
            }
            return success;
        }

        /// <summary>
        /// Acts only when the cached state is configuration: sends PW with OFF, waits 4000 ms and
        /// refreshes the state.
        /// </summary>
        public void ExitConfiguration()
        {
            if (IsInConfiguration())
            {
                string error;
                m_ConexInterface.PW_Set(m_controllerAddress, OFF, out error);
                Thread.Sleep(TIMEOUT_AFTER_CONFIG_COMMAND);
                UpdateControllerStatus();
            }
        }
        #endregion

        #region Controller interaction methods
        #region Range

        /// <summary>
        /// Computes the display maximum of each axis and sets each minimum to its negative. The
        /// stored array itself is returned. While disconnected both axes get 2000.
        /// </summary>
        public double[] GetMaxValues()
        {
            if (m_CommunicationIsStopped == false)
            {
                double[] calibvalues = new double[NB_AXES];
                calibvalues = GetCalibrationCoefficients();
                // A zero factory coefficient (CD not read, or its token not numeric) is replaced
                // by the current PX or PY value. The ratio is then 1, which gives 2000.
                if (m_FactoryCalibrationCoefficientX == 0)
                    m_FactoryCalibrationCoefficientX = calibvalues[0];
                if (m_FactoryCalibrationCoefficientY == 0)
                    m_FactoryCalibrationCoefficientY = calibvalues[1];
                m_PositionMax[0] = CalculateDisplayRange(m_FactoryCalibrationCoefficientX, calibvalues[0]);
                m_PositionMax[1] = CalculateDisplayRange(m_FactoryCalibrationCoefficientY, calibvalues[1]);
            }
            else
            {
                m_PositionMax[0] = LDS_STANDARD_RANGE_URAD;
                m_PositionMax[1] = LDS_STANDARD_RANGE_URAD;
            }
            // With inverse orientation the X and Y maxima trade places, matching the axis swap in
            // GetCurrentPositionsAndLaserPower.
            if (m_inverseOrientation)
            {
                double idx = m_PositionMax[1];
                m_PositionMax[1] = m_PositionMax[0];
                m_PositionMax[0] = idx;
            }
            m_PositionMin[0] = -m_PositionMax[0];
            m_PositionMin[1] = -m_PositionMax[1];
            return (m_PositionMax);
        }
        /// <summary>
        /// Scales the standard range by userCoefficient / calibrationCoefficient, then snaps the
        /// result to the nearest of three candidates built from its leading power of ten. The
        /// candidates are the rounded value and that value plus or minus half a step.
        /// </summary>
        private double CalculateDisplayRange(double calibrationCoefficient, double userCoefficient)
        {
            int resultDiff = -1;
            double diffValue = 0;
            double minDiffValue = -1;
            double retValue = 0;
            double[] refValue = new double[3];

            double newValue = (LDS_STANDARD_RANGE_URAD * userCoefficient) / calibrationCoefficient;
            // Example: a factory coefficient of 100 and a current one of 130 give newValue 2600.
            // roundValue is 10^floor(log10 2600) = 1000, and Math.Round(2.6)*1000 = 3000, so the
            // candidates are 2500, 3000 and 3500.
            double roundValue = Math.Pow(10, Math.Floor(Math.Log10(newValue)));
            refValue[0] = (Math.Round(newValue / roundValue) * roundValue) - (roundValue / 2);
            refValue[1] = Math.Round(newValue / roundValue) * roundValue;
            refValue[2] = (Math.Round(newValue / roundValue) * roundValue) + (roundValue / 2);
            // The distances are 100, 400 and 900, so 2500 is returned. The strict < keeps the
            // earlier candidate on a tie.
            for (int i = 0; i < 3; i++)
            {
                diffValue = Math.Abs(newValue - refValue[i]);
                if ((minDiffValue == -1) || (diffValue < minDiffValue))
                {
                    minDiffValue = diffValue;
                    resultDiff = i;
                }
            }
            if (resultDiff >= 0)
                retValue = refValue[resultDiff];
            return (retValue);
        }

        #endregion

        #region Laser state

        /// <summary>
        /// If LB reports the laser on while connected, the user is asked in a Yes/No message box
        /// whether to switch it off. No turns nothing off.
        /// </summary>
        public void CheckLaserState()
        {
            if (m_CommunicationIsStopped == false)
            {
                DialogResult diagRes = DialogResult.No;
                int laserState = GetCurrentLaserState();
                if (laserState == ON)
                {
                    diagRes = System.Windows.Forms.MessageBox.Show(Resources.WarningLaserON, Resources.Warning, MessageBoxButtons.YesNo);
                    if (diagRes == DialogResult.Yes)
                        SetCurrentLaserState(OFF);
                }
            }
        }

        /// <summary>
        /// The cached laser state is overwritten with the returned value in every case, OFF when
        /// disconnected.
        /// </summary>
        public int GetCurrentLaserState()
        {
            string error = string.Empty;
            int iRet = OFF;
            if (m_CommunicationIsStopped == false)
            {
                int queryResult = m_ConexInterface.LB_Get(m_controllerAddress, out iRet, out error);
                if (IsQuerySuccess(queryResult) == false)
                {
                    UpdateErrorMessage(MethodBase.GetCurrentMethod().Name, Resources.Error_InCommandExecution, error);
                }
            }
            m_currentLaserState = iRet;
            return (m_currentLaserState);
        }

        /// <summary>
        /// Sends LB with the given state. A failure is reported, and IsQuerySuccess disconnects.
        /// </summary>
        public void SetCurrentLaserState(int newLaserState)
        {
            string error = string.Empty;
            if (m_CommunicationIsStopped == false)
            {
                int queryResult = m_ConexInterface.LB_Set(m_controllerAddress, newLaserState, out error);
                if (IsQuerySuccess(queryResult) == false)
                {
                    UpdateErrorMessage(MethodBase.GetCurrentMethod().Name, Resources.Error_InCommandExecution, error);
                }
            }
        }

        #endregion

        #region Position calibration coefficients

        /// <summary>
        /// A zero coefficient means the axis is left unchanged. The communication flag is tested
        /// once at the top, so PY is still sent after a failed PX even though that failure
        /// disconnected.
        /// </summary>
        public void SetCalibrationCoefficients(double CoefficientX, double CoefficientY)
        {
            string error = string.Empty;

            if (m_CommunicationIsStopped == false)
            {
                int queryResult;
                if (CoefficientX != 0)
                {
                    queryResult = m_ConexInterface.PX_Set(m_controllerAddress, CoefficientX, out error);
                    if (IsQuerySuccess(queryResult) == false)
                    {
                        UpdateErrorMessage(MethodBase.GetCurrentMethod().Name + " for X ", Resources.Error_InCommandExecution, error);
                    }
                }
                if (CoefficientY != 0)
                {
                    queryResult = m_ConexInterface.PY_Set(m_controllerAddress, CoefficientY, out error);
                    if (IsQuerySuccess(queryResult) == false)
                    {
                        UpdateErrorMessage(MethodBase.GetCurrentMethod().Name + " for Y ", Resources.Error_InCommandExecution, error);
                    }
                }
            }
        }
        #endregion

        #region Offset & Gain
        /// <summary>
        /// Reads the OX and OY values with raw "1OX?" and "1OY?" queries. Each reply is parsed from
        /// the text after its two-letter marker, for example "1OX12.5" gives 12.5. Either value
        /// stays 0 when disconnected, when its query fails or when the reply is empty.
        /// </summary>
        public void GetOffsetXAndY(ref double OffsetX, ref double OffsetY)
        {
            string error = string.Empty;
            string strRet = string.Empty;

            string strComOX = string.Format("{0}OX?", m_controllerAddress);
            string strComOY = string.Format("{0}OY?", m_controllerAddress);
            double retOffsetX = 0;
            double retOffsetY = 0;

            if (m_CommunicationIsStopped == false)
            {
                int queryResult = m_ConexInterface.WriteToInstrument(strComOX, ref strRet, 0);
                int idx;
                if (IsQuerySuccess(queryResult) == false)
                {
                    UpdateErrorMessage(MethodBase.GetCurrentMethod().Name, Resources.Error_InCommandExecution, error);
                }
                else
                {
                    if (strRet.Length > 0)
                    {
                        // If the marker is absent, IndexOf gives -1 and the text from the reply's
                        // second character is parsed.
                        idx = strRet.IndexOf("OX");
                        strRet = strRet.Substring(idx + 2, strRet.Length - idx - 2);
                        if (!string.IsNullOrEmpty(strRet))
                            retOffsetX = double.Parse(strRet, NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);
                    }
                }

                // strRet is passed by ref and overwritten by the OY reply. Both queries are sent
                // even if the first one failed.
                queryResult = m_ConexInterface.WriteToInstrument(strComOY, ref strRet, 0);
                if (IsQuerySuccess(queryResult) == false)
                {
                    UpdateErrorMessage(MethodBase.GetCurrentMethod().Name, Resources.Error_InCommandExecution, error);
                }
                else
                {
                    if (strRet.Length > 0)
                    {
                        idx = strRet.IndexOf("OY");
                        strRet = strRet.Substring(idx + 2, strRet.Length - idx - 2);
                        if (!string.IsNullOrEmpty(strRet))
                            retOffsetY = double.Parse(strRet, NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);
                    }
                }
            }
            OffsetX = retOffsetX;
            OffsetY = retOffsetY;
        }

        /// <summary>
        /// Writes X and Y offsets as two raw commands. Both are sent even if the first fails,
        /// because the communication flag is tested only once.
        /// </summary>
        public void SetOffsetXAndY(double OffsetX, double OffsetY)
        {
            string error = string.Empty;
            string strRet = string.Empty;

            // Invariant formatting always writes a decimal point. Example: address 1 and offset
            // 0.5 give "1OX0.5".
            string strComOX = string.Format(CultureInfo.InvariantCulture, "{0}OX{1}", m_controllerAddress, OffsetX);
            string strComOY = string.Format(CultureInfo.InvariantCulture, "{0}OY{1}", m_controllerAddress, OffsetY);
            if (m_CommunicationIsStopped == false)
            {
                int queryResult = m_ConexInterface.WriteToInstrument(strComOX, ref strRet, 0);
                if (IsQuerySuccess(queryResult) == false)
                {
                    UpdateErrorMessage(MethodBase.GetCurrentMethod().Name, Resources.Error_InCommandExecution, error);
                }
                queryResult = m_ConexInterface.WriteToInstrument(strComOY, ref strRet, 0);
                if (IsQuerySuccess(queryResult) == false)
                {
                    UpdateErrorMessage(MethodBase.GetCurrentMethod().Name, Resources.Error_InCommandExecution, error);
                }
            }
        }

        /// <summary>
        /// Sends all four offsets in one OF command. Invariant culture keeps the decimal separator
        /// from being a comma, which would collide with the comma list separator. Example: 1, 0.5,
        /// 0, 0 gives "1OF1,0.5,0,0".
        /// </summary>
        public void SetOffsets(double Offset1, double Offset2, double Offset3, double Offset4)
        {
            string error = string.Empty;
            string strRet = string.Empty;

            string strComOff = string.Format(CultureInfo.InvariantCulture, "{0}OF{1},{2},{3},{4}", m_controllerAddress, Offset1, Offset2, Offset3, Offset4);
            if (m_CommunicationIsStopped == false)
            {
                int queryResult = m_ConexInterface.WriteToInstrument(strComOff, ref strRet, 0);
                if (IsQuerySuccess(queryResult) == false)
                {
                    UpdateErrorMessage(MethodBase.GetCurrentMethod().Name, Resources.Error_InCommandExecution, error);
                }
            }
        }

        /// <summary>
        /// Reads OF and fills the shared four-slot offset array. All four slots are zeroed unless
        /// the reply splits into exactly four comma-separated values.
        /// </summary>
        public double[] GetOffsets()
        {
            string error = string.Empty;
            string strRetOff = string.Empty;

            string strComOff = string.Format("{0}OF?", m_controllerAddress);
            double Offset1 = 0;
            double Offset2 = 0;
            double Offset3 = 0;
            double Offset4 = 0;

            if (m_CommunicationIsStopped == false)
            {
                int queryResult = m_ConexInterface.WriteToInstrument(strComOff, ref strRetOff, 0);
                if (IsQuerySuccess(queryResult) == false)
                {
                    UpdateErrorMessage(MethodBase.GetCurrentMethod().Name, Resources.Error_InCommandExecution, error);
                }
                else
                {
                    if (strRetOff.Length > 0)
                    {
                        // The reply is cut after the "OF" marker, so "1OF1,2,3,4" leaves "1,2,3,4"
                        // to split.
                        int idx = strRetOff.IndexOf("OF");
                        strRetOff = strRetOff.Substring(idx + 2, strRetOff.Length - idx - 2);
                        string[] values = strRetOff.Split(',');
                        if (values.Length == 4)
                        {
                            Offset1 = double.Parse(values[0], NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);
                            Offset2 = double.Parse(values[1], NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);
                            Offset3 = double.Parse(values[2], NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);
                            // Only the last value is trimmed, which removes trailing whitespace at
                            // the end of the reply.
                            Offset4 = double.Parse(values[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);
                        }
                    }
                }
            }
            m_currentOffsets[0] = Offset1;
            m_currentOffsets[1] = Offset2;
            m_currentOffsets[2] = Offset3;
            m_currentOffsets[3] = Offset4;
            return (m_currentOffsets);
        }

        /// <summary>
        /// Same four-value parsing as GetOffsets, but from XX_Get with type 3 and with no marker to
        /// strip. It writes the same m_currentOffsets array, so the two calls overwrite each other.
        /// </summary>
        public double[] GetRealOffsets()
        {
            string error = string.Empty;
            string strRetOff = string.Empty;

            int offsetType = 3;//reformated offset
            double Offset1 = 0;
            double Offset2 = 0;
            double Offset3 = 0;
            double Offset4 = 0;

            if (m_CommunicationIsStopped == false)
            {
                int queryResult = m_ConexInterface.XX_Get(m_controllerAddress, offsetType, out strRetOff, out error);
                if (IsQuerySuccess(queryResult) == false)
                {
                    UpdateErrorMessage(MethodBase.GetCurrentMethod().Name, Resources.Error_InCommandExecution, error);
                }
                else
                {
                    if (strRetOff.Length > 0)
                    {
                        string[] values = strRetOff.Split(',');
                        if (values.Length == 4)
                        {
                            Offset1 = double.Parse(values[0], NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);
                            Offset2 = double.Parse(values[1], NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);
                            Offset3 = double.Parse(values[2], NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);
                            Offset4 = double.Parse(values[3], NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);
                        }
                    }
                }
            }
            m_currentOffsets[0] = Offset1;
            m_currentOffsets[1] = Offset2;
            m_currentOffsets[2] = Offset3;
            m_currentOffsets[3] = Offset4;
            return (m_currentOffsets);
        }

        #endregion
        #region Other Controls
        #region Range

        /// <summary>
        /// Reads RG into m_FactoryRange. While disconnected the default 2000 is stored and
        /// returned.
        /// </summary>
        public int GetRange()
        {
            string error = string.Empty;
            int retValue = LDS_STANDARD_RANGE_URAD;

            if (m_CommunicationIsStopped == false)
            {
                int queryResult = m_ConexInterface.RG_Get(m_controllerAddress, out retValue, out error);
                if (IsQuerySuccess(queryResult) == false)
                {
                    UpdateErrorMessage(MethodBase.GetCurrentMethod().Name, Resources.Error_InCommandExecution, error);
                }
            }
            m_FactoryRange = retValue;
            return (m_FactoryRange);
        }

        /// <summary>
        /// Sends RG with the given range; m_FactoryRange is not updated until GetRange is called.
        /// </summary>
        public void SetRange(int range)
        {
            string error = string.Empty;

            if (m_CommunicationIsStopped == false)
            {
                int queryResult = m_ConexInterface.RG_Set(m_controllerAddress, range, out error);
                if (IsQuerySuccess(queryResult) == false)
                {
                    UpdateErrorMessage(MethodBase.GetCurrentMethod().Name, Resources.Error_InCommandExecution, error);
                }
            }
        }
        #endregion

        #region Position calibration coefficients
        /// <summary>
        /// PY is queried only after PX succeeds. A failure leaves the missing coefficient at 0,
        /// which GetMaxValues then treats as unset for the factory value.
        /// </summary>
        public double[] GetCalibrationCoefficients()
        {
            string error = string.Empty;
            double retValue1 = 0;
            double retValue2 = 0;

            if (m_CommunicationIsStopped == false)
            {
                int queryResult = m_ConexInterface.PX_Get(m_controllerAddress, out retValue1, out error);
                if (IsQuerySuccess(queryResult) == false)
                {
                    UpdateErrorMessage(MethodBase.GetCurrentMethod().Name, Resources.Error_InCommandExecution, error);
                }
                else
                {
                    queryResult = m_ConexInterface.PY_Get(m_controllerAddress, out retValue2, out error);
                    if (IsQuerySuccess(queryResult) == false)
                    {
                        UpdateErrorMessage(MethodBase.GetCurrentMethod().Name, Resources.Error_InCommandExecution, error);
                    }
                }
            }
            m_calibrationCoefficients[0] = retValue1;
            m_calibrationCoefficients[1] = retValue2;
            return (m_calibrationCoefficients);
        }
        #endregion

        #region Unit String
        /// <summary>
        /// Reads SU into m_strUnit. It stores an empty string while disconnected.
        /// </summary>
        public string GetUnit()
        {
            string error = string.Empty;
            string unit = string.Empty;

            if (m_CommunicationIsStopped == false)
            {
                int queryResult = m_ConexInterface.SU_Get(m_controllerAddress, out unit, out error);
                if (IsQuerySuccess(queryResult) == false)
                {
                    UpdateErrorMessage(MethodBase.GetCurrentMethod().Name, Resources.Error_InCommandExecution, error);
                }
            }
            m_strUnit = unit;
            return (m_strUnit);
        }

        /// <summary>
        /// Sends SU; m_strUnit changes only on the next GetUnit.
        /// </summary>
        public void SetUnits(string newUnits)
        {
            string error = string.Empty;

            if (m_CommunicationIsStopped == false)
            {
                int queryResult = m_ConexInterface.SU_Set(m_controllerAddress, newUnits, out error);
                if (IsQuerySuccess(queryResult) == false)
                {
                    UpdateErrorMessage(MethodBase.GetCurrentMethod().Name, Resources.Error_InCommandExecution, error);
                }
            }
        }

        #endregion

        #region Currents position and Laser power
        /// <summary>
        /// Reads X, Y and light level with GP, but only while connected and while the cached state
        /// is measurement; otherwise all three position slots and the level are zeroed. After
        /// validation, the axes may be swapped for inverse orientation and mirrored for negative
        /// direction.
        /// </summary>
        public double[] GetCurrentPositionsAndLaserPower()
        {
            string error = string.Empty;
            double power = 0;
            double tempValue = 0;

            double[] temp = new double[2];
            temp[0] = 0;
            temp[1] = 0;

            // Outside measurement no GP query is sent at all, so no reading and no disconnect can
            // happen then.
            if ((m_CommunicationIsStopped == false) && IsMeasurement())
            {
                int queryResult = m_ConexInterface.GP(m_controllerAddress, out temp[0], out temp[1], out power, out error);
                if (IsQuerySuccess(queryResult) == false)
                {
                    UpdateErrorMessage(MethodBase.GetCurrentMethod().Name, Resources.Error_InCommandExecution, error);
                }
                else
                {
                    m_currentValues[0] = temp[0];
                    m_currentValues[1] = temp[1];
                    m_currentLightLevel = power;
                    // Validation of measures
                    if (temp[0] < -(MAX_VALUE))
                        m_currentValues[0] = 0;
                    else if (temp[0] > MAX_VALUE)
                        m_currentValues[0] = MAX_VALUE;
                    // A reading below -MAX_VALUE is replaced by 0, not by -MAX_VALUE, while one
                    // above MAX_VALUE is clamped to MAX_VALUE. Example: -150000 becomes 0 and
                    // 150000 becomes 100000.
                    if (temp[1] < -(MAX_VALUE))
                        m_currentValues[1] = 0;
                    else if (temp[1] > MAX_VALUE)
                        m_currentValues[1] = MAX_VALUE;
                    // The light level is kept within 0..100.
                    if (power > 100)
                        m_currentLightLevel = 100;
                    else if (power < 0)
                        m_currentLightLevel = 0;
                    //
                    if (m_inverseOrientation)
                    {
                        // The swap happens after clamping and before mirroring, so the mirror uses
                        // the bounds of the axis the value now belongs to.
                        tempValue = m_currentValues[1];
                        m_currentValues[1] = m_currentValues[0];
                        m_currentValues[0] = tempValue;
                    }

                    for (int iAx = 0; iAx < NB_AXES; iAx++)
                    {
                        // Mirrors the value within the axis bounds. Because the minimum is the
                        // negative of the maximum, this negates it: with a maximum of 2000, a
                        // reading of 500 gives -2000 + 1500 = -500.
                        if (m_negativeDirection[iAx])
                            m_currentValues[iAx] = m_PositionMin[iAx] + (m_PositionMax[iAx] - m_currentValues[iAx]);
                    }
                }
            }
            else
            {
                m_currentValues[0] = 0;
                m_currentValues[1] = 0;
                m_currentValues[2] = 0;
                m_currentLightLevel = 0;
            }
            return (m_currentValues);
        }
        #endregion

        #region Low pass filter frequency
        /// <summary>
        /// Sends LF with the given frequency while connected; failures are reported and disconnect.
        /// </summary>
        public void SetLowPassFilterFrequency(double Frequency)
        {
            string error = string.Empty;

            if (m_CommunicationIsStopped == false)
            {
                int queryResult = m_ConexInterface.LF_Set(m_controllerAddress, Frequency, out error);
                if (IsQuerySuccess(queryResult) == false)
                {
                    UpdateErrorMessage(MethodBase.GetCurrentMethod().Name, Resources.Error_InCommandExecution, error);
                }
            }
        }

        /// <summary>
        /// Reads LF into m_currentLowPassFilterFrequency. It stores 0 while disconnected or when
        /// the query fails before setting the value.
        /// </summary>
        public double GetLowPassFilterFrequency()
        {
            string error = string.Empty;
            double retValue = 0;

            if (m_CommunicationIsStopped == false)
            {
                int queryResult = m_ConexInterface.LF_Get(m_controllerAddress, out retValue, out error);
                if (IsQuerySuccess(queryResult) == false)
                {
                    UpdateErrorMessage(MethodBase.GetCurrentMethod().Name, Resources.Error_InCommandExecution, error);
                }
            }
            m_currentLowPassFilterFrequency = retValue;
            return (m_currentLowPassFilterFrequency);
        }
        #endregion

        #region Gains for Analog Image
        /// <summary>
        /// GY is sent only after GX succeeds, so a GX failure leaves the Y gain unchanged on the
        /// controller.
        /// </summary>
        public void SetGainsForAnalogImage(double GainX, double GainY)
        {
            string error = string.Empty;

            if (m_CommunicationIsStopped == false)
            {
                int queryResult = m_ConexInterface.GX_Set(m_controllerAddress, GainX, out error);
                if (IsQuerySuccess(queryResult) == false)
                {
                    UpdateErrorMessage(MethodBase.GetCurrentMethod().Name, Resources.Error_InCommandExecution, error);
                }
                else
                {
                    queryResult = m_ConexInterface.GY_Set(m_controllerAddress, GainY, out error);
                    if (IsQuerySuccess(queryResult) == false)
                    {
                        UpdateErrorMessage(MethodBase.GetCurrentMethod().Name, Resources.Error_InCommandExecution, error);
                    }
                }
            }
        }

        /// <summary>
        /// GY is read only after GX succeeds. Missing values stay 0 in the shared gains array that
        /// is returned.
        /// </summary>
        public double[] GetGainsForAnalogImage()
        {
            string error = string.Empty;
            double valueX = 0;
            double valueY = 0;

            if (m_ConexInterface != null)
            {
                if (m_CommunicationIsStopped == false)
                {
                    int queryResult = m_ConexInterface.GX_Get(m_controllerAddress, out valueX, out error);
                    if (IsQuerySuccess(queryResult) == false)
                    {
                        UpdateErrorMessage(MethodBase.GetCurrentMethod().Name, Resources.Error_InCommandExecution, error);
                    }
                    else
                    {
                        queryResult = m_ConexInterface.GY_Get(m_controllerAddress, out valueY, out error);
                        if (IsQuerySuccess(queryResult) == false)
                        {
                            UpdateErrorMessage(MethodBase.GetCurrentMethod().Name, Resources.Error_InCommandExecution, error);
                        }
                    }
                }
            }
            m_currentGains[0] = valueX;
            m_currentGains[1] = valueY;
            return (m_currentGains);
        }
        #endregion
        #endregion
        #endregion

        #region Error
        /// <summary>
        /// Queries TE and returns the error text, or an empty string when there is no error. An
        /// empty result is what CheckErrorInCommand treats as success.
        /// </summary>
        public string ExecuteGetErrorCommand()
        {
            try
            {
                string error;
                string controllerError = string.Empty;
                if (m_ConexInterface != null)
                {
                    if (m_CommunicationIsStopped == false)
                    {
                        int queryResult = m_ConexInterface.TE(m_controllerAddress, out controllerError, out error);
                        if (IsQuerySuccess(queryResult))
                        {
                            string strErr = string.Empty;
                            // A reply containing '@' is treated as no error and yields an empty
                            // string.
                            if (!controllerError.Contains("@"))
                                strErr = controllerError;
                            return strErr;
                        }
                    }
                }
            }
            catch (NullReferenceException exc)
            {
                // Only a NullReferenceException is caught and reported here; other exceptions
                // reach the caller.
                UpdateErrorMessage(MethodBase.GetCurrentMethod().Name, exc.Message, string.Empty);
            }
            return (string.Empty);
        }

        #endregion

        #region Controller status
        /// <summary>
        /// Resets the cache to state 0 with no error, then queries TS. A failed query or an
        /// unrecognised status therefore leaves the state at 0.
        /// </summary>
        public int GetControllerStatus()
        {
            string error = string.Empty;
            string strReturn = string.Empty;
            string controllerError = string.Empty;
            m_controllerState = ControllerState0A;//not programmed
            m_currentControllerError = string.Empty;
            if (m_CommunicationIsStopped == false)
            {
                int queryResult = m_ConexInterface.TS(m_controllerAddress, out controllerError, out strReturn, out error);
                if (IsQuerySuccess(queryResult) == false)
                {
                    UpdateErrorMessage(MethodBase.GetCurrentMethod().Name, Resources.Error_InCommandExecution, error);
                }
                else
                {
                    m_currentControllerError = controllerError;

                    if (!string.IsNullOrEmpty(strReturn))
                    {
                        // Only the configuration, ready and measurement codes are accepted. They
                        // are converted to the integers 14, 32 and 28, which match the
                        // ControllerState constants.
                        if (strReturn.CompareTo(STATUS_CONFIGURATION) == 0 || strReturn.CompareTo(STATUS_READY) == 0 || strReturn.CompareTo(STATUS_MEASUREMENT) == 0)
                        {
                            m_controllerState = System.Convert.ToInt32(strReturn);
							// The status bar text is updated only when a recognised state is read.
							m_formInterface.StatusBarText = GetControllerStatusString((int)m_controllerState);
                        }
                    }
                }
            }
            return (m_controllerState);
        }
        
        /// <summary>
        /// Maps a state code to its resource text. 0 and any unknown code both give the not-defined
        /// text.
        /// </summary>
        public string GetControllerStatusString(int status)
        {
            string statusMessage = string.Empty;

            switch (status)
            {
                case OFF:
                    statusMessage = Resources.ControllerStatusNotDefined;
                    break;
                case ControllerState14:
                    statusMessage = Resources.ControllerStatusConfiguration;
                    break;
                case ControllerState32:
                    statusMessage = Resources.ControllerStatusReady;
                    break;
                case ControllerState28:
                    statusMessage = Resources.ControllerStatusMeasurement;
                    break;
                default:
                    statusMessage = Resources.ControllerStatusNotDefined;
                    break;
            }
            return statusMessage;
        }
        #endregion

        #region Factory and User Configuration

        /// <summary>
        /// Resets every factory field to its default, builds a default record string and, while
        /// connected, replaces both with the trimmed CD reply. The record string is returned, and
        /// it is the default one when disconnected or when CD fails.
        /// </summary>
        public string GetFactoryCalibrationInformation()
        {
            string factoryInformation = string.Empty;
            m_FactoryInformation = string.Empty;
            m_FactoryUnit = "urad";
            m_FactoryRatioX = 1.0;
            m_FactoryRatioY = 1.0;
            m_FactorySerialNumber = "_SN00000";
            m_FactoryCalibrationyDate = "00/00/00";
            m_FactoryCalibrationNextDate = "00/00/00";
            m_FactoryCalibrationCoefficientX = 0.0;
            m_FactoryCalibrationCoefficientY = 0.0;
            m_FactoryOffsetX = 0.0;
            m_FactoryOffsetY = 0.0;
            m_FactoryRange = LDS_STANDARD_RANGE_URAD;
            for (int i = 0; i < 4; i++)
                m_FactoryOffsets[i] = 0.0;
            // example of "user information" STRING IS:
            // 1234567_SN00000_XP70044_YP7024;00/00/00;00/00/00;83300001.44;24580141.52;0.0000;0.0000;0.0000;0.0000;0.0000;0.0000;2000
            m_FactoryInformation = string.Format("{0};{1},{2};{3};{4};{5};{6},{7};{8};{9};{10};{11}", this.m_FactorySerialNumber, m_FactoryCalibrationyDate,
                this.m_FactoryCalibrationNextDate,
                this.m_FactoryCalibrationCoefficientX, this.m_FactoryCalibrationCoefficientY,
                this.m_FactoryOffsets[0], this.m_FactoryOffsets[1], this.m_FactoryOffsets[2], this.m_FactoryOffsets[3],
                this.m_FactoryOffsetX, this.m_FactoryOffsetY,
                this.m_FactoryRange);

            // Connect clears m_CommunicationIsStopped before calling this method, so that CD is
            // actually sent during connection.
            if (m_CommunicationIsStopped == false)
            {
                string error = string.Empty;
                int queryResult = m_ConexInterface.CD(m_controllerAddress, out factoryInformation, out error);
                if (IsQuerySuccess(queryResult) == false)
                {
                    UpdateErrorMessage(MethodBase.GetCurrentMethod().Name, Resources.Error_InCommandExecution, error);
                }
                else
                {
                    if (!string.IsNullOrEmpty(factoryInformation))
                    {
                        m_FactoryInformation = factoryInformation.Trim();
                        // now, split the text at ";" in several tokens
                        string[] tokens = m_FactoryInformation.Split(';');
                        // only 12 or more tokens
                        if (tokens.Length >= 12)
                        {
                            m_FactorySerialNumber = tokens[0];
                            m_FactoryCalibrationyDate = tokens[1];
                            m_FactoryCalibrationNextDate = tokens[2];
                            // Each numeric token is parsed only when it starts with a digit. A
                            // value beginning with '-' or '.' is skipped and keeps its default of
                            // 0.
                            if (!string.IsNullOrEmpty(tokens[3]) && char.IsDigit(tokens[3], 0))
                                m_FactoryCalibrationCoefficientX = double.Parse(tokens[3], NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);
                            if (!string.IsNullOrEmpty(tokens[4]) && char.IsDigit(tokens[4], 0))
                                m_FactoryCalibrationCoefficientY = double.Parse(tokens[4], NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);
                            if (!string.IsNullOrEmpty(tokens[5]) && char.IsDigit(tokens[5], 0))
                                m_FactoryOffsets[0] = double.Parse(tokens[5], NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);
                            if (!string.IsNullOrEmpty(tokens[6]) && char.IsDigit(tokens[6], 0))
                                m_FactoryOffsets[1] = double.Parse(tokens[6], NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);
                            if (!string.IsNullOrEmpty(tokens[7]) && char.IsDigit(tokens[7], 0))
                                m_FactoryOffsets[2] = double.Parse(tokens[7], NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);
                            if (!string.IsNullOrEmpty(tokens[8]) && char.IsDigit(tokens[8], 0))
                                m_FactoryOffsets[3] = double.Parse(tokens[8], NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);
                            if (!string.IsNullOrEmpty(tokens[9]) && char.IsDigit(tokens[9], 0))
                                m_FactoryOffsetX = double.Parse(tokens[9], NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);
                            if (!string.IsNullOrEmpty(tokens[10]) && char.IsDigit(tokens[10], 0))
                                m_FactoryOffsetY = double.Parse(tokens[10], NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);
                            if (!string.IsNullOrEmpty(tokens[11]) && char.IsDigit(tokens[11], 0))
                            {
                                m_FactoryRange = int.Parse(tokens[11], NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);
                                // A range of 0 in the record falls back to the standard 2000.
                                if (m_FactoryRange == 0)
                                    m_FactoryRange = LDS_STANDARD_RANGE_URAD;
                            }
                        }
                        else
                        {
                            // A reply with fewer than twelve ';'-separated tokens leaves all
                            // fields at their defaults and is reported with the invalid-response
                            // message.
                            UpdateErrorMessage(MethodBase.GetCurrentMethod().Name, Resources.Error_CD_Response_Invalid, error);
                        }
                    }
                }
            }
            return (m_FactoryInformation);
        }

        /// <summary>
        /// Builds the fixed default configuration "FactoryConfig;urad;2000;1.00;1.00" in the same
        /// five-field format that DecodeLDSConfiguration reads. It also resets the factory unit,
        /// ratios and range.
        /// </summary>
        public string GetFactoryConfiguration()
        {
            m_FactoryUnit = "urad";
            m_FactoryRatioX = 1.0;
            m_FactoryRatioY = 1.0;
            m_FactoryRange = LDS_STANDARD_RANGE_URAD;
            string strLDSConfig = string.Format("{0};{1};{2};{3};{4}", "FactoryConfig", m_FactoryUnit, m_FactoryRange.ToString("F0", CultureInfo.InvariantCulture.NumberFormat), m_FactoryRatioX.ToString("F2", CultureInfo.InvariantCulture.NumberFormat), m_FactoryRatioY.ToString("F2", CultureInfo.InvariantCulture.NumberFormat));
            // Slot 0 is overwritten, so after this call GetUserLDSConfigurationIndexFree never
            // returns 0 unless the slot is removed.
            m_strLDSUserConfigurations[0] = strLDSConfig;
            return strLDSConfig;
        }

        #endregion

        #region Other Methods

        /// <summary>
        /// Queries VE. The cached m_controllerVersion is reset and set to the trimmed first output,
        /// while the untrimmed first output is returned; that is an empty string when disconnected.
        /// </summary>
        public string GetControllerVersion()
        {
            string strVersion = string.Empty;
            string strStage = string.Empty;

            m_controllerVersion = string.Empty;
            if (m_CommunicationIsStopped == false)
            {
                // query 
                int queryResult = m_ConexInterface.VE(m_controllerAddress, out strVersion, out strStage);
                if (IsQuerySuccess(queryResult) == false)
                {
                    if (m_formInterface != null)
                    {
                        // On failure the second VE output is passed as the error text.
                        UpdateErrorMessage(MethodBase.GetCurrentMethod().Name, Resources.Error_InCommandExecution, strStage);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(strVersion))
                        m_controllerVersion = strVersion.Trim();
                }
            }
            return (strVersion);
        }

        public bool SetParam(string command, string strNewValue)
        {
            double newValue = Convert.ToDouble(strNewValue, CultureInfo.CurrentCulture.NumberFormat);
            System.Text.StringBuilder queryBuild = new System.Text.StringBuilder();
            queryBuild.AppendFormat(CultureInfo.InvariantCulture.NumberFormat, "{0}{1}{2}", m_controllerAddress.ToString(), command, newValue);
            string strRet = string.Empty;
            int queryResult = WriteCommand(queryBuild.ToString(), ref strRet);
            // TE is queried once for a controller error, and only when the write succeeded; the
            // result is true only when none is reported.
            if (IsQuerySuccess(queryResult))
                return CheckErrorInCommand("Failure", Resources.Success, string.Empty, command);
            // This point is reached only after a failed write, so ManageResult reports the failure
            // (IsQuerySuccess has already disconnected) and false is returned.
            ManageResult(queryResult, strRet, command, Resources.Success, "Failure");
            return false;
        }

        /// <summary>
        /// Queries "&lt;address&gt;&lt;command&gt;?". The reply lands in the variable named error
        /// and is parsed into strCurrentValue. The return value depends only on the write result,
        /// not on TE.
        /// </summary>
        public bool GetParam(string command, out string strCurrentValue)
        {
            string error = string.Empty;

            int queryResult = WriteCommand(m_controllerAddress.ToString() + command + "?", ref error);
            // After a successful query, the reply past the command is parsed as an invariant number
            // and shown with four decimals in the current culture, e.g. "1XX0.123456" becomes
            // "0.1235".
            strCurrentValue = string.Empty;
            if (IsQuerySuccess(queryResult) && !string.IsNullOrEmpty(error))
            {
                int position = error.IndexOf(command);
                double value = double.Parse((position >= 0) ? error.Substring(position + command.Length) : error, NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);
                strCurrentValue = value.ToString("F4", CultureInfo.CurrentCulture.NumberFormat);  // Result with 4 digits
            }
            // ManageResult also runs after success, where it logs and queries TE, so a controller
            // error is reported even though true is returned.
            ManageResult(queryResult, error, command, Resources.Success, "Failure");
            return IsQuerySuccess(queryResult);
        }

        /// <summary>
        /// Reads the cached state only; call UpdateControllerStatus or GetControllerStatus first
        /// for a current answer.
        /// </summary>
        public bool IsInConfiguration()
        {
            if (m_controllerState == ControllerState14)
                return true;
            else
                return false;
        }

        public bool IsReady()
        {
            if (m_controllerState == ControllerState32)
                return true;
            else
                return false;
        }

        public bool IsMeasurement()
        {
            // 28 for measurement mode
            if (m_controllerState == ControllerState28)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns true when TE reports no error. In that case a non-empty successMsg is logged and
        /// a non-empty statusMsg is shown on the status bar. Otherwise the error goes to the list
        /// box and the log, and false is returned.
        /// </summary>
        public bool CheckErrorInCommand(string errMsg, string successMsg, string statusMsg, string command)
        {
            bool retVal;
            string strError = ExecuteGetErrorCommand();

            // If error is empty, there isn't any error !
            if (strError != string.Empty)
            {
                m_formInterface.InsertTextInStatusListBox(Resources.Error_In_Command + command + ": Error code = " + strError);
                if (m_formInterface.ConexLog != null)
                    m_formInterface.ConexLog.Error(m_formInterface.LogSource, strError);
                retVal = false;
            }
            else
            {
                if (successMsg != string.Empty)
                {
                    if (m_formInterface.ConexLog != null)
                        m_formInterface.ConexLog.Info(m_formInterface.LogSource, successMsg);
                }
                if (statusMsg != string.Empty)
                    m_formInterface.StatusBarText = statusMsg;
                retVal = true;
            }
            return retVal;
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Joins method name, message and returned error text with single spaces, then writes the
        /// result to the list box and the log. Does nothing when no form is set.
        /// </summary>
        private void UpdateErrorMessage(string strCurrentMethodName, string strErrorMessage, string strErrorStringReturnedByCommand)
        {
            if (m_formInterface != null)
            {
                m_formInterface.InsertTextInStatusListBox(strCurrentMethodName + " " + strErrorMessage + " " + strErrorStringReturnedByCommand);
                if (m_formInterface.ConexLog != null)
                    m_formInterface.ConexLog.Error(m_formInterface.LogSource, strCurrentMethodName + " " + strErrorMessage + " " + strErrorStringReturnedByCommand);
            }
        }

        /// <summary>
        /// On failure the message goes to the list box, the log and the status bar. On success it
        /// logs successMessage and calls CheckErrorInCommand with empty success and status texts,
        /// so only a controller error is reported.
        /// </summary>
        private void ManageResult(int queryResult, string errString, string command, string successMessage, string errorMessage)
        {
            if (IsQuerySuccess(queryResult) == false)
            {
                // MethodBase.GetCurrentMethod().Name here yields "ManageResult" itself, not the
                // caller's name.
                m_formInterface.InsertTextInStatusListBox(MethodBase.GetCurrentMethod().Name + " " + Resources.Error_InCommandExecution + errString);
                if (m_formInterface.ConexLog != null)
                    m_formInterface.ConexLog.Error(m_formInterface.LogSource, MethodBase.GetCurrentMethod().Name + " " + Resources.Error_InCommandExecution + errString);
                m_formInterface.StatusBarText = MethodBase.GetCurrentMethod().Name + " " + Resources.Error_InCommandExecution + errString;
            }
            else
            {
                if (m_formInterface.ConexLog != null)
                    m_formInterface.ConexLog.Info(m_formInterface.LogSource, successMessage);
                CheckErrorInCommand(errorMessage, string.Empty, string.Empty, command);
            }
        }

        /// <summary>
        /// Returns true only for a code of 0. Any other code while connected calls Disconnect, so
        /// later queries in the same method are skipped by the communication flag, and a second
        /// failure does not disconnect again.
        /// </summary>
        private bool IsQuerySuccess(int queryResult)
        {
            if ((queryResult != 0) && (m_CommunicationIsStopped == false))
            {
                // catch if it is a serious communication problem (communication or timeout problem, 
                // controller in an incoherent state)
                Disconnect();
            }
            return (queryResult == 0);
        }

        #endregion Private

        #region connection and disconnection
        /// <summary>
        /// Opens the instrument by InstrumentKey, reads VE and accepts the device only when the
        /// first VE output contains Resources.InstrumentType. It finally raises ConnectionChanged
        /// and refreshes status and positions whatever the outcome.
        /// </summary>
        public Boolean Connect()
        {
            bool RetVal = false;

            // init
            m_CommunicationIsStopped = true;
            // Communication stays flagged as stopped during the checks, so a failed VE here does
            // not trigger IsQuerySuccess's own disconnect; the else branch calls Disconnect
            // instead.
            if (m_ConexInterface != null)
            {
                // open instrument
                int iRet = m_ConexInterface.OpenInstrument(InstrumentKey);
                if (iRet == 0)
                {
                    // check instrument version
                    string strRet = string.Empty;
                    string strStage = string.Empty;

                    int queryResult = m_ConexInterface.VE(m_controllerAddress, out strStage, out strRet);
                    if (IsQuerySuccess(queryResult))
                    {
                        RetVal = true;
                        m_controllerVersion = strStage;
                        // A device of the wrong type is closed at once and reported with its VE
                        // text, and false is returned.
                        if (strStage.Contains(Resources.InstrumentType))
                        {
                            RetVal = true;
                            m_controllerVersion = strStage;
                            m_formInterface.InsertTextInStatusListBox(m_controllerVersion);
                            m_CommunicationIsStopped = false;
                            // The flag is cleared before this call because
                            // GetFactoryCalibrationInformation sends CD only while connected.
                            GetFactoryCalibrationInformation();
                        }
                        else
                        {
                            m_ConexInterface.CloseInstrument();
                            RetVal = false;
                            m_formInterface.InsertTextInStatusListBox(string.Format("({0}: {1}) {2}", this.ShortName , strStage ,Resources.Error_Invalid_Device)); 
                        }
                    }
                    else
                    {
                        m_formInterface.InsertTextInStatusListBox(string.Format("({0}: {1}) {2}", this.ShortName, this.InstrumentKey, Resources.Communication_Initialization_Fail));
                        Disconnect();
                    }
                }
            }

            // Communication runs once the version check has passed (the factory information is
            // read then); any failure leaves it stopped.
            m_CommunicationIsStopped = (RetVal == false);

            //Update new controller status
            UpdateConnectionStatus();
            // These run after the final flag is set, so on success they query TS and GP at once,
            // and on failure they do nothing.
            UpdateControllerStatus();
            UpdatePositionsAndLaserPower();
            return (RetVal);
        }

        /// <summary>
        /// Closes the instrument and sets the stopped flag before the updates.
        /// UpdateControllerStatus and UpdatePositionsAndLaserPower then return without querying,
        /// and only the connection event is raised.
        /// </summary>
        public void Disconnect()
        {
            // Make sure each thread can use the new value
            if (m_ConexInterface != null)
            {
                m_ConexInterface.CloseInstrument();
            }

            // Update identifier
            m_CommunicationIsStopped = true;
            m_formInterface.InsertTextInStatusListBox(Resources.CommunicationIsStopped);

            //Update new controller status
            UpdateControllerStatus();
            UpdatePositionsAndLaserPower();
            // Subscribers receive true, meaning disconnected.
            UpdateConnectionStatus();
        }
        #endregion

    }
}
