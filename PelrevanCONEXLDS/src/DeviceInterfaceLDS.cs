/*
 * Drives a two-axis position controller with a laser through the m_ConexInterface command object,
 * and reports its state to a form through events and status text. InitializeApplet builds the
 * command object and calls Connect, which opens the instrument, checks the reported version and
 * loads factory calibration data. StartPolling then runs poll on a background thread, which
 * repeatedly refreshes controller state, laser state, positions and light level and raises the
 * matching events. Every query is gated on m_CommunicationIsStopped, and IsQuerySuccess
 * disconnects on any non-zero result, so one failed command stops all later queries until Connect
 * succeeds again. StopApplet ends polling before disconnecting.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.Reflection;

namespace Pelrevan.CONEXLDS
{
    public class DeviceInterfaceLDS
    {
        #region constants      

        public const int ON = 1;
        public const int OFF = 0;
        public const int NB_AXES = 2;
        /// <summary>
        /// Three value slots, although the position query fills only the first two; the third is
        /// written only when positions are reset to zero.
        /// </summary>
        public const int NB_VALUES = 3;
        public const int NB_LDS_CONFIG = 3;
        public const int NB_LDS_USER_CONFIG = 10;
        /// <summary>
        /// Position clamp limit: readings below -MAX_VALUE become 0 and readings above it become
        /// MAX_VALUE.
        /// </summary>
        public const int MAX_VALUE = 100000;
        /// <summary>
        /// Default full-scale range, used for the initial position bounds, for failed range reads
        /// and as the fallback when a configuration or factory field is empty or zero.
        /// </summary>
        public const int LDS_STANDARD_RANGE_URAD = 2000;
        public const int TIMEOUT_DEFAULT = 5000;
        public const int TIMEOUT_MA = 120000;
        public const int TIMEOUT_AFTER_RESET = 5000;
        /// <summary>
        /// Wait in milliseconds after a configuration-mode change (PW command) before the state is
        /// read back.
        /// </summary>
        public const int TIMEOUT_AFTER_CONFIG_COMMAND = 4000;

        // Controller states
        public const int ControllerState28 = 28;    // Measurement
        public const int ControllerState14 = 14;    // Configuration
        public const int ControllerState32 = 32;    // Ready
        public const int ControllerState0A = 0;     // Not programmed

        const string STATUS_MEASUREMENT		= "28"; // state 28
        const string STATUS_CONFIGURATION	= "14"; // state 14
        const string STATUS_READY			= "32"; // state 32
        const string STATUS_NOT_PROGRAMMED	= "0A"; // state 0

        const string STR_STATUS_CONFIGURATION = "Configuration";
        const string STR_STATUS_MEASUREMENT = "Measurement";
        const string STR_STATUS_READY = "Ready";
        const string STR_STATUS_NOT_PROGRAMMED = "Not programmed";


        #endregion constants

        #region private variable
        /// <summary>
        /// Form callbacks used for the status list box, status bar text and the log; it must be set
        /// through FormInterface before InitializeApplet, since most methods reach it without a
        /// null check.
        /// </summary>
        private AppletFormInterface.IAppletBaseForm m_formInterface;
        private CommandInterfaceConexLDS.ConexLDS m_ConexInterface;
        private int m_controllerState;
        private int m_ConfigPollingInterval;
        private int m_PollingInterval;
        /// <summary>
        /// Controller address, sent first on every command; for example a query built here for
        /// address 1 starts with "1".
        /// </summary>
        private int m_controllerAddress = 1;

        #endregion private variable

        /// <summary>
        /// Set all property from form
        /// </summary>
        public AppletFormInterface.IAppletBaseForm FormInterface
        { set { m_formInterface = value; } }


        #region handler event call back forms

        //connection event
        private event AppletFormHandler.ChangedConnectionHandler m_ConnectionChanged;
        /// <summary>
        /// Each public event forwards to a private backing event, which the Update methods invoke
        /// only after checking it for null.
        /// </summary>
        public event AppletFormHandler.ChangedConnectionHandler ConnectionChanged
        {
            add { m_ConnectionChanged += value; }
            remove { m_ConnectionChanged -= value; }
        }

        //controller state event
        private event AppletFormHandler.ChangedStateHandler m_ControllerStateChanged;
        public event AppletFormHandler.ChangedStateHandler ControllerStateChanged
        {
            add { m_ControllerStateChanged += value; }
            remove { m_ControllerStateChanged -= value; }
        }

        //Positions event
        private event AppletFormHandler.ChangedPositionsHandler m_PositionsChanged;
        public event AppletFormHandler.ChangedPositionsHandler PositionsChanged
        {
            add { m_PositionsChanged += value; }
            remove { m_PositionsChanged -= value; }
        }

        //light level event
        private event AppletFormHandler.ChangedLightLevelHandler m_LightLevelChanged;
        public event AppletFormHandler.ChangedLightLevelHandler LightLevelChanged
        {
            add { m_LightLevelChanged += value; }
            remove { m_LightLevelChanged -= value; }
        }

        //Laser state event
        private event AppletFormHandler.ChangedLaserStateHandler m_LaserStateChanged;
        public event AppletFormHandler.ChangedLaserStateHandler LaserStateChanged
        {
            add { m_LaserStateChanged += value; }
            remove { m_LaserStateChanged -= value; }
        }

        #endregion handler

        #region accessor

        /// <summary>
        /// Mirrors the public field m_CommunicationIsStopped; true means every controller query is
        /// skipped and its default result is returned.
        /// </summary>
        public bool IsCommunicationStopped
        {
            get { return m_CommunicationIsStopped; }
            set { m_CommunicationIsStopped = value; }
        }

        public int CurrentLaserState
        {
            get { return m_currentLaserState; }
            set { m_currentLaserState = value; }
        }

        public string ControllerVersion
        {
            get { return m_controllerVersion; }
            set { m_controllerVersion = value; }
        }

        public int ControllerState
        {
            get { return m_controllerState; }
            set { m_controllerState = value; }
        }

        public string FactoryCalibrationDate
        {
            get { return m_FactoryCalibrationyDate; }
            set { m_FactoryCalibrationyDate = value; }
        }

        public string FactoryCalibrationNextDate
        {
            get { return m_FactoryCalibrationNextDate; }
            set { m_FactoryCalibrationNextDate = value; }
        }

        public string FactorySerialNumber
        {
            get { return m_FactorySerialNumber; }
            set { m_FactorySerialNumber = value; }
        }

        public string FactoryUnit
        {
            get { return m_FactoryUnit; }
            set { m_FactoryUnit = value; }
        }

        public double FactoryCalibrationCoefficientX
        {
            get { return m_FactoryCalibrationCoefficientX; }
            set { m_FactoryCalibrationCoefficientX = value; }
        }

        public double FactoryCalibrationCoefficientY
        {
            get { return m_FactoryCalibrationCoefficientY; }
            set { m_FactoryCalibrationCoefficientY = value; }
        }

        public int FactoryRange
        {
            get { return m_FactoryRange; }
            set { m_FactoryRange = value; }
        }

        public double FactoryOffsetX
        {
            get { return m_FactoryOffsetX; }
            set { m_FactoryOffsetX = value; }
        }

        public double FactoryOffsetY
        {
            get { return m_FactoryOffsetY; }
            set { m_FactoryOffsetY = value; }
        }

        public double[] FactoryOffsets
        {
            get { return m_FactoryOffsets; }
            set { m_FactoryOffsets = value; }
        }

        public string CurrentControllerError
        {
            get { return m_currentControllerError; }
            set { m_currentControllerError = value; }
        }

        /// <summary>
        /// Returns the analog gain array filled by GetGainsForAnalogImage.
        /// </summary>
        public double[] CurrentAnalogInputs
        {
            get { return m_currentGains; }
            set { m_currentGains = value; }
        }

        /// <summary>
        /// The same array instance is overwritten by both GetOffsets and GetRealOffsets, so a
        /// caller keeping a reference sees whichever read ran last.
        /// </summary>
        public double[] CurrentOffsets
        {
            get { return m_currentOffsets; }
            set { m_currentOffsets = value; }
        }

        public double[] UserPositionMin
        {
            get { return m_UserPositionMin; }
            set { m_UserPositionMin = value; }
        }

        public double[] UserPositionMax
        {
            get { return m_UserPositionMax; }
            set { m_UserPositionMax = value; }
        }

        public double[] CurrentValues
        {
            get { return m_currentValues; }
            set { m_currentValues = value; }
        }

        public bool InverseOrientation
        {
            get { return m_inverseOrientation; }
            set { m_inverseOrientation = value; }
        }

        public bool NegativeDirectionX
        {
            // Index 0 is the X axis and index 1 the Y axis in m_negativeDirection, as used by the
            // mirroring step in GetCurrentPositionsAndLaserPower.
            get { return m_negativeDirection[0]; }
            set { m_negativeDirection[0] = value; }
        }

        public bool NegativeDirectionY
        {
            get { return m_negativeDirection[1]; }
            set { m_negativeDirection[1] = value; }
        }

        public string Units
        {
            get { return m_strUnit; }
            set { m_strUnit = value; }
        }

        /// <summary>
        /// Sleep time in milliseconds between two iterations of poll.
        /// </summary>
        public int PollingInterval
        {
            get { return m_PollingInterval; }
            set { m_PollingInterval = value; }
        }

        public int ConfigPollingInterval
        {
            get { return m_ConfigPollingInterval; }
            // Setting the configuration interval also overwrites the interval poll uses, so a
            // later PollingInterval assignment is needed to poll at a different rate.
            set
            {
                m_ConfigPollingInterval = value;
                m_PollingInterval = value;
            }
        }

        public string ShortName { get; set; }
        public string AxisNameX { get { return m_AxisNameX; } set { m_AxisNameX = value; } }
        public string AxisNameY { get { return m_AxisNameY; } set { m_AxisNameY = value; } }
        public string InstrumentKey { get; set; }

        #endregion accessor

        #region fields

        private string m_AxisNameX = "X";
        private string m_AxisNameY = "Y";
        
        /// <summary>
        /// Starts true so that no query is sent before Connect clears it.
        /// </summary>
        public bool m_CommunicationIsStopped = true;
        
        private double[] m_lastValues = new double[NB_VALUES];
        private double m_lastLightLevel = 0;
        private int m_lastLaserState = 0;
        
        private string  m_strUnit;
        /// <summary>
        /// Per-axis display bounds; GetMaxValues recomputes them and the negative-direction
        /// mirroring reads them.
        /// </summary>
        private double[]    m_PositionMin = new double[2];
        private double[]    m_PositionMax = new double[2];
        private double[]    m_UserPositionMin;
        private double[]    m_UserPositionMax;
        private double[]    m_currentValues = new double[NB_VALUES];
        private double  m_currentLightLevel = 0;
        private string  m_currentControllerError = string.Empty;
        private string  m_controllerVersion = string.Empty;
        private double[]    m_calibrationCoefficients = new double[2];
        private double[] m_currentOffsets = new double[4];
        private int m_currentLaserState = 0;
        private double[]    m_currentGains = new double[2];
        private double m_currentLowPassFilterFrequency = 0;
        /// <summary>
        /// Per-axis flags that make GetCurrentPositionsAndLaserPower mirror the reading inside the
        /// position bounds.
        /// </summary>
        private bool[]  m_negativeDirection = new bool[2];

        /// <summary>
        /// Set true by poll itself once the thread runs, and cleared by StopPolling to end the
        /// loop.
        /// </summary>
        public bool m_pollingFlag = false;
        /// <summary>
        /// Set while one poll iteration is running; StartPolling, StopPolling and poll check it to
        /// avoid overlapping iterations.
        /// </summary>
        private bool m_pollingThreadBusy = false;
        private Thread m_threadPolling;

        private bool    m_inverseOrientation;
        private string m_FactoryInformation = string.Empty;
        private string m_FactorySerialNumber = string.Empty;
        private string m_FactoryCalibrationyDate = string.Empty;
        private string m_FactoryCalibrationNextDate = string.Empty;
        private double m_FactoryCalibrationCoefficientX = 0;
        private double m_FactoryCalibrationCoefficientY = 0;
        private string m_FactoryUnit = string.Empty;
        /// <summary>
        /// Overwritten by GetRange and GetFactoryCalibrationInformation, so FactoryRange returns
        /// whichever of the two ran last.
        /// </summary>
        private int m_FactoryRange = LDS_STANDARD_RANGE_URAD;
        private double[] m_FactoryOffsets = new double[4];
        private double m_FactoryOffsetX = 0;
        private double m_FactoryOffsetY = 0;
        private double m_FactoryRatioX = 1;
        private double m_FactoryRatioY = 1;

        private int         m_indexLDSConfiguration = 0;
        /// <summary>
        /// Fixed array of NB_LDS_USER_CONFIG slots holding "name;unit;range;ratioX;ratioY" strings;
        /// an empty string marks a free slot, and slot 0 is written by GetFactoryConfiguration.
        /// </summary>
        private string[]    m_strLDSUserConfigurations;
        private string[]    m_strLDSConfigurations;

        #endregion fields
       
        
        #region public methods
        /// <summary>
        /// Fills every configuration slot with an empty string so the lookup methods can test slots
        /// without null checks, and sets the bounds of both axes to -2000 and +2000.
        /// </summary>
        public DeviceInterfaceLDS(string shortName)
        {
            ShortName = shortName;

            m_CommunicationIsStopped = true;
            m_indexLDSConfiguration = 0;

            m_strLDSUserConfigurations = new string[NB_LDS_USER_CONFIG];
            for (int i = 0; i < NB_LDS_USER_CONFIG; i++)
            {
                m_strLDSUserConfigurations[i] = string.Empty;
            }

            m_strLDSConfigurations = new string[NB_LDS_CONFIG];
            for (int i = 0; i < NB_LDS_CONFIG; i++)
            {
                m_strLDSConfigurations[i] = string.Empty;
            }

            for (int i = 0; i < NB_AXES; i++)
            {
                m_PositionMin[i] = 0 - LDS_STANDARD_RANGE_URAD;
                m_PositionMax[i] = LDS_STANDARD_RANGE_URAD;
            }
        }

        /// <summary>
        /// Creates the command object with the form's log and connects through Connect; returns
        /// Connect's result, or false if an exception is thrown. FormInterface must already be set,
        /// because the log is read from it.
        /// </summary>
        public bool InitializeApplet(string deviceKey, out string error)
        {
            bool isInitializeAppletSuccssful = false;

            m_CommunicationIsStopped = true;
            m_controllerVersion = string.Empty;
            error = string.Empty;

            // Clearing the stopped flag and version first means a failed call leaves the object in
            // the disconnected state.
            try
            {
                InstrumentKey = deviceKey;

                // Controller initialization
                m_ConexInterface = new CommandInterfaceConexLDS.ConexLDS(m_formInterface.ConexLog);
                if (m_ConexInterface != null)
                {
                    isInitializeAppletSuccssful = Connect();
                }
            }
            catch (Exception ex)
            {
                if (m_formInterface.ConexLog != null)
                    m_formInterface.ConexLog.Error(m_formInterface.LogSource, "Exception occured in InitializeApplet. Message = " + ex.Message);
                isInitializeAppletSuccssful = false;
            }

            return isInitializeAppletSuccssful;
        }

        /// <summary>
        /// Out-of-range indexes return an empty string, the same value a free slot holds.
        /// </summary>
        public string GetUserLDSConfigurationFromIndex(int index)
        {
            string strLDSConfig = string.Empty;

            if ((index >= 0) && (index < NB_LDS_USER_CONFIG))
            {
                strLDSConfig = m_strLDSUserConfigurations[index];
            }

            return strLDSConfig;
        }

        /// <summary>
        /// An index outside 0 to NB_LDS_USER_CONFIG - 1 is silently ignored, and an existing entry
        /// at a valid index is replaced without a check.
        /// </summary>
        public void AddUserLDSConfiguration(int index, string strLDSconfig)
        {
            if ((index >= 0) && (index < NB_LDS_USER_CONFIG))
            {
                m_strLDSUserConfigurations[index] = strLDSconfig;
            }
        }

        public void RemoveUserLDSConfiguration(int index)
        {
            if ((index >= 0) && (index < NB_LDS_USER_CONFIG))
            {
                m_strLDSUserConfigurations[index] = string.Empty;
            }
        }

        /// <summary>
        /// Returns the index of the first slot whose decoded name matches strName, ignoring case
        /// because both sides are upper-cased, or -1 when no slot matches or strName is null or
        /// empty.
        /// </summary>
        public int GetUserLDSConfigurationIndexFromConfigName(string strName)
        {
            if (string.IsNullOrEmpty(strName))
            {
                return -1;
            }

            string strConfigNameToFind = strName.ToUpper();
            string strFoundConfigName = string.Empty;
            string strFoundUnit = string.Empty;
            int iFoundRange = 0;
            double dFoundRatioX = 1;
            double dFoundRatioY = 1;
            int iFindResult = -1;
            int i = 0;

            // iFindResult keeps its last non-zero value across empty slots, so the loop moves on;
            // it stops at the first match with i left on that slot. Example: slots 0 and 1 empty
            // and slot 2 named "Beam" with strName "beam" gives 2.
            while ((iFindResult != 0) && (i < NB_LDS_USER_CONFIG))
            {
                if (!string.IsNullOrEmpty(m_strLDSUserConfigurations[i]))
                {
                    DecodeLDSConfiguration(m_strLDSUserConfigurations[i], ref strFoundConfigName, ref strFoundUnit, ref iFoundRange, ref dFoundRatioX, ref dFoundRatioY);
                    iFindResult = strFoundConfigName.ToUpper().CompareTo(strConfigNameToFind);
                }

                if (iFindResult != 0)
                    i++;
            }

            // When the loop ends without a match, i equals NB_LDS_USER_CONFIG and is replaced by
            // -1.
            if (iFindResult != 0)
                i = -1;
            return i;
        }

        /// <summary>
        /// Returns the lowest index whose slot is null or empty, or -1 when all NB_LDS_USER_CONFIG
        /// slots are used.
        /// </summary>
        public int GetUserLDSConfigurationIndexFree()
        {
            bool isFreeIndexFound = false;
            int i = 0;

            while ((!isFreeIndexFound) && (i < NB_LDS_USER_CONFIG))
            {
                isFreeIndexFound = string.IsNullOrEmpty(m_strLDSUserConfigurations[i]);
                if (!isFreeIndexFound)
                    i++;
            }

            if (!isFreeIndexFound)
            {
                i = -1;
            }

            return i;
        }

        /// <summary>
        /// Splits a configuration string on ';' and fills the outputs from the first five fields,
        /// parsed with the invariant culture. With fewer than five fields every output keeps its
        /// default (empty name and unit, range 2000, ratios 1), and an empty numeric field keeps
        /// only its own default. Example: "FactoryConfig;urad;2000;1.00;1.00" gives range 2000 and
        /// both ratios 1. A non-numeric field makes int.Parse or double.Parse throw.
        /// </summary>
        public void DecodeLDSConfiguration(string strLDSConfig,
                                            ref string strName,
                                            ref string strUnit,
                                            ref int iRange,
                                            ref double dRatioX,
                                            ref double dRatioY)
        {
            strName = string.Empty;
            strUnit = string.Empty;
            iRange = LDS_STANDARD_RANGE_URAD;
            dRatioX = 1;
            dRatioY = 1;
            string[] strSplitted = strLDSConfig.Split(new char[] { ';' });
            if (strSplitted.Length >= 5)
            {
                strName = strSplitted[0];
                strUnit = strSplitted[1];
                if (!string.IsNullOrEmpty(strSplitted[2]))
                    iRange = int.Parse(strSplitted[2], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                if (!string.IsNullOrEmpty(strSplitted[3]))
                    dRatioX = double.Parse(strSplitted[3], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                if (!string.IsNullOrEmpty(strSplitted[4]))
                    dRatioY = double.Parse(strSplitted[4], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
            }
        }

        /// <summary>
        /// Starts the poll thread only when no poll loop is flagged as running and the instrument
        /// is connected; m_pollingFlag is set by poll itself, not here.
        /// </summary>
        public void StartPolling()
        {
            try
            {
                if (!m_pollingFlag && !m_CommunicationIsStopped)
                {
                    // A short wait lets an iteration that is still marked busy finish before the
                    // flag is cleared and a new thread starts.
                    if (m_pollingThreadBusy)
                        Thread.Sleep(50);
                    m_pollingThreadBusy = false;

                    m_threadPolling = new Thread(this.poll);
                    // A background thread does not keep the process alive when the application
                    // exits.
                    m_threadPolling.IsBackground = true;
                    m_threadPolling.Start();
                }
            }
            catch (Exception ex)
            {
                if (m_formInterface.ConexLog != null)
                    m_formInterface.ConexLog.Error(m_formInterface.LogSource, "Exception occured in StartPolling. Message = " + ex.Message);
            }
        }

        /// <summary>
        /// Clearing m_pollingFlag makes poll leave its loop at the next check; the thread is then
        /// aborted and this method waits in 50 ms steps while it still reports Running.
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
                    while (m_threadPolling.ThreadState == ThreadState.Running)
                        Thread.Sleep(50);
                    m_pollingThreadBusy = false;
                }
            }
            catch (Exception ex)
            {
                if (m_formInterface.ConexLog != null)
                    m_formInterface.ConexLog.Error(m_formInterface.LogSource, "Exception occured in StopPolling. Message = " + ex.Message);
            }
        }

        /// <summary>
        /// Polling is stopped before disconnecting, so the poll thread does not query a closed
        /// instrument.
        /// </summary>
        public void StopApplet()
        {
            try
            {
                if (m_pollingFlag)
                    StopPolling();
                if (!m_CommunicationIsStopped)
                {
                    if (m_ConexInterface != null)
                        Disconnect();
                }
            }
            catch (Exception ex)
            {
                if (m_formInterface.ConexLog != null)
                    m_formInterface.ConexLog.Error(m_formInterface.LogSource, "Exception occured in StopApplet. Message = " + ex.Message);
            }
        }

        /// <summary>
        /// Refreshes controller state and error text, then raises ControllerStateChanged only when
        /// either one changed and LaserStateChanged only when the derived laser state changed. The
        /// laser state comes from the controller being in measurement mode, not from a laser query.
        /// It does nothing while communication is stopped, which keeps the call from Disconnect
        /// from querying again.
        /// </summary>
        public void UpdateControllerStatus()
        {
            if (!m_CommunicationIsStopped)
            {
                int previousControllerState = m_controllerState;
                string previousErrorString = m_currentControllerError;
                m_lastLaserState = m_currentLaserState;

                //Get status and error messages from instrument
                GetControllerStatus();

                if ((m_controllerState != previousControllerState) || (m_currentControllerError != previousErrorString))
                {
                    if (m_ControllerStateChanged != null)
                        m_ControllerStateChanged(m_currentControllerError, m_controllerState);
                }

                if (IsMeasurement())
                {
                    m_currentLaserState = ON;
                }
                else
                {
                    m_currentLaserState = OFF;
                }
                //laser state event send
                if ((m_LaserStateChanged != null) && (m_lastLaserState != m_currentLaserState))
                {
                    m_LaserStateChanged(m_currentLaserState);
                }
            }
        }

        /// <summary>
        /// Reads positions and light level, then raises PositionsChanged on every call but
        /// LightLevelChanged only when the level differs from the previous value.
        /// </summary>
        public void UpdatePositionsAndLaserPower()
        {
            if (!m_CommunicationIsStopped)
            {
                m_lastValues = m_currentValues;
                m_lastLightLevel = m_currentLightLevel;

                GetCurrentPositionsAndLaserPower();
                                
                //Positions event send
                if (m_PositionsChanged != null)
                {
                    m_PositionsChanged(m_currentValues);
                }
                //light level event send
                if ((m_LightLevelChanged != null) && (m_lastLightLevel != m_currentLightLevel))
                {
                    m_LightLevelChanged(m_currentLightLevel);
                }
            }
        }
       
        /// <summary>
        /// Passes the stopped flag, so subscribers receive true when disconnected and false when
        /// connected.
        /// </summary>
        public void UpdateConnectionStatus()
        {
            if (m_ConnectionChanged != null)
            {
                m_ConnectionChanged(m_CommunicationIsStopped);
            }  
        }

        /// <summary>
        /// Function led by thread
        /// This function updates status and current position 
        /// </summary>
        /// <param name="obj"></param>
        public void poll(object obj)
        {
            // State, laser state, error and light level are reset before the loop, so the first
            // refresh in the loop sees a change and raises the state events with the controller's
            // actual values.
            try
            {
                m_pollingFlag = true;
                m_currentLaserState = OFF;
                m_controllerState = OFF;
                m_currentControllerError = string.Empty;
                m_currentLightLevel = 0;

                while (m_pollingFlag && !m_CommunicationIsStopped)
                {
                    // If the busy flag is already set when an iteration starts, the method returns
                    // at once without clearing m_pollingFlag.
                    if (m_pollingThreadBusy)
                        return;

                    try
                    {
                        m_pollingThreadBusy = true;

                        UpdateControllerStatus();
                        UpdatePositionsAndLaserPower();

                        m_pollingThreadBusy = false;

                        Thread.Sleep(PollingInterval);
                    }
                    catch (Exception ex)
                    {
                        // Make sure all other treatements are done (PollingInterval)
                        m_pollingThreadBusy = false;
                        // After an exception the busy flag is cleared and the thread still sleeps
                        // one interval, so a repeating failure does not turn into a tight loop.
                        Thread.Sleep(PollingInterval);

                        if (m_formInterface.ConexLog != null)
                            m_formInterface.ConexLog.Error(m_formInterface.LogSource, "Exception occured in polling. Message = " + ex.Message);
                    }
                }
                m_pollingFlag = false;
            }
            catch (Exception ex)
            {
                m_pollingFlag = false;
                if (m_formInterface.ConexLog != null)
                    m_formInterface.ConexLog.Error(m_formInterface.LogSource, "Exception occured in polling. Message = " + ex.Message);
            }
        }

        /// <summary>
        /// Sends a raw command string through the command object and returns its status code, where
        /// 0 means success; no stopped-flag check is made here.
        /// </summary>
        public int WriteCommand(string command, ref string response)
        {
            int queryResult = m_ConexInterface.WriteToInstrument(command, ref response, 0);
            return queryResult;
        }

        /// <summary>
        /// Sends the reset command to the controller address; ManageResult logs the outcome and, on
        /// success, also queries the controller error.
        /// </summary>
        public void ResetController()
        {
            string strResponse = string.Empty;
            int queryResult = m_ConexInterface.RS(m_controllerAddress, ref strResponse);
            ManageResult(queryResult, strResponse, Properties.Resources.RS, Properties.Resources.Reset_Controller_Success, Properties.Resources.Error_Reset_Controller);
        }

        /// <summary>
        /// Puts the controller in configuration mode. In measurement mode the laser is switched off
        /// first and the state re-read; if the controller is still in measurement the method
        /// returns false without sending the mode change. Otherwise PW 1 is sent, followed by a
        /// wait of TIMEOUT_AFTER_CONFIG_COMMAND and a status refresh. It returns true when the
        /// controller was already in configuration or the mode command was sent.
        /// </summary>
        public bool GoToConfiguration()
        {
            string strConfigurationResponse = string.Empty;
            bool goToConfigSucceded = true;
            if (!IsInConfiguration())
            {
                //Must released the laser power if in measurement
                if (IsMeasurement())
                {
                    m_ConexInterface.LB_Set(m_controllerAddress, OFF, ref strConfigurationResponse);
                    this.UpdateControllerStatus();
                }

                if (!IsMeasurement())
                {
                    m_ConexInterface.PW_Set(m_controllerAddress, 1, out strConfigurationResponse);
                    Thread.Sleep(TIMEOUT_AFTER_CONFIG_COMMAND);
                    UpdateControllerStatus();
                }
                else
                {
                    goToConfigSucceded = false;
                }
            }

            return goToConfigSucceded;
        }

        /// <summary>
        /// Sends PW 0 only when the cached state is configuration, then waits
        /// TIMEOUT_AFTER_CONFIG_COMMAND and refreshes the state.
        /// </summary>
        public void ExitConfiguration()
        {
            if (IsInConfiguration())
            {
                string strResponse;
                m_ConexInterface.PW_Set(m_controllerAddress, OFF, out strResponse);
                Thread.Sleep(TIMEOUT_AFTER_CONFIG_COMMAND);
                UpdateControllerStatus();
            }
        }
        /// <summary>
        /// Recomputes the per-axis display bounds and returns the internal max array. The first
        /// time a coefficient is read, it becomes the factory reference, so that axis's ratio is 1
        /// and its range rounds to 2000. When disconnected, both maxima fall back to 2000. X and Y
        /// are swapped when orientation is inverted, and each minimum is the negated maximum.
        /// </summary>
        public double[] GetMaxValues()
        {
            if (!m_CommunicationIsStopped)
            {
                // Get calibration coefficients
                double[] d = new double[2];
                d = GetCalibrationCoefficients();

                // Save in factory 
                if (m_FactoryCalibrationCoefficientX == 0)
                    m_FactoryCalibrationCoefficientX = d[0];
                if (m_FactoryCalibrationCoefficientY == 0)
                    m_FactoryCalibrationCoefficientY = d[1];

                // Calculate Max range depending on the CF
                m_PositionMax[0] = CalculateDisplayRange(m_FactoryCalibrationCoefficientX, d[0]);
                m_PositionMax[1] = CalculateDisplayRange(m_FactoryCalibrationCoefficientY, d[1]);
            }
            else
            {
                // Default Max Range
                m_PositionMax[0] = LDS_STANDARD_RANGE_URAD;
                m_PositionMax[1] = LDS_STANDARD_RANGE_URAD;
            }
            // Inverse if necessary
            if (m_inverseOrientation)
            {
                double dTemp = m_PositionMax[1];
                m_PositionMax[1] = m_PositionMax[0];
                m_PositionMax[0] = dTemp;
            }
            // Min range is negative state of Max range
            m_PositionMin[0] = - m_PositionMax[0];
            m_PositionMin[1] = - m_PositionMax[1];

            return m_PositionMax;
        }

        /// <summary>
        /// Scales the standard range by userCoefficient / calibrationCoefficient, then snaps the
        /// result to the nearest of three candidates: the value rounded to its leading digit, and
        /// that value plus or minus half a decade step. Example: 2000 * 0.2 / 0.1745 gives about
        /// 2291.8, a base of 1000 and candidates 1500, 2000 and 2500; their distances are 791.8,
        /// 291.8 and 208.2, so the result is 2500.
        /// </summary>
        private double CalculateDisplayRange(double calibrationCoefficient, double userCoefficient)
        {
            int index = -1;
            double value;
            double minDifference = -1;
            double newRange = 0;
            double[] round = new double[3];
            double rangeU = LDS_STANDARD_RANGE_URAD * userCoefficient / calibrationCoefficient;

            // Round new Range around 1-2-5
            double roundBase = Math.Pow(10, Math.Floor(Math.Log10(rangeU)));

            round[0] = Math.Round(rangeU / roundBase) * roundBase - roundBase / 2 ;
            round[1] = Math.Round(rangeU / roundBase) * roundBase;
            round[2] = Math.Round(rangeU / roundBase) * roundBase + roundBase / 2;

            // Check Min difference
            for (int i = 0; i < 3; i++)
            {
                value = Math.Abs(rangeU - round[i]);
                // minDifference starts at -1 and means no candidate has been measured yet; on
                // equal distances the earlier, lower candidate is kept.
                if ((minDifference == -1) || (value < minDifference))
                {
                    minDifference = value;
                    index = i;
                }
            }
            if (index >= 0)
            {
                newRange = round[index];
            }
            return newRange;

        }

        /// <summary>
        /// Reads the laser state from the controller and, when it is on, asks the user in a Yes/No
        /// message box; only a Yes answer switches the laser off.
        /// </summary>
        public void CheckLaserState()
        {
            if (!m_CommunicationIsStopped)
            {
                DialogResult queryResult = DialogResult.No;
                int laserState = GetCurrentLaserState();
                if (laserState == ON)
                {
                    queryResult = MessageBox.Show(Pelrevan.CONEXLDS.Properties.Resources.WarningLaserON, Properties.Resources.Warning, MessageBoxButtons.YesNo);
                    if (queryResult == DialogResult.Yes)
                    {
                        SetCurrentLaserState(OFF);
                    }
                }
            }
        }
        
        /// <summary>
        /// Queries the laser state and caches it in m_currentLaserState. When communication is
        /// stopped, the result is 0 (OFF) without a query.
        /// </summary>
        public int GetCurrentLaserState()
        {
            string strMessage = string.Empty;
            int iCurrentLaserStatus = 0;

            if (!m_CommunicationIsStopped)
            {
                int queryResult = m_ConexInterface.LB_Get(m_controllerAddress, ref iCurrentLaserStatus, ref strMessage);
                if (!IsQuerySuccess(queryResult))
                {
                    UpdateErrorMessage(MethodInfo.GetCurrentMethod().Name, Properties.Resources.Error_InCommandExecution, strMessage);
                }
            }
            m_currentLaserState = iCurrentLaserStatus;
            return m_currentLaserState;
        }
        
        public void SetCurrentLaserState(int newLaserState)
        {
            string strMessage = string.Empty;

            if (!m_CommunicationIsStopped)
            {
                int queryResult = m_ConexInterface.LB_Set(m_controllerAddress, newLaserState, ref strMessage);
                if (!IsQuerySuccess(queryResult))
                {
                    UpdateErrorMessage(MethodInfo.GetCurrentMethod().Name, Properties.Resources.Error_InCommandExecution, strMessage);
                }
            }
        }
        
        /// <summary>
        /// A coefficient of 0 leaves that axis unchanged, so either axis can be set alone.
        /// </summary>
        public void SetCalibrationCoefficients(double CoefficientX, double CoefficientY)
        {
            string strMessage = string.Empty;

            if (!m_CommunicationIsStopped)
            {
                if (CoefficientX != 0)
                {
                    int queryResult = m_ConexInterface.PX_Set(m_controllerAddress, CoefficientX, ref strMessage);
                    if (!IsQuerySuccess(queryResult))
                    {
                        UpdateErrorMessage(MethodInfo.GetCurrentMethod().Name + " for X ", Properties.Resources.Error_InCommandExecution, strMessage);
                    }
                }
                if (CoefficientY != 0)
                {
                    int queryResult = m_ConexInterface.PY_Set(m_controllerAddress, CoefficientY, ref strMessage);
                    if (!IsQuerySuccess(queryResult))
                    {
                        UpdateErrorMessage(MethodInfo.GetCurrentMethod().Name + " for Y ", Properties.Resources.Error_InCommandExecution, strMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Queries the X and Y offsets with "&lt;address&gt;OX?" and "&lt;address&gt;OY?" and
        /// parses the number after the echoed command name, using the invariant culture. Example: a
        /// response of "1OX0.5" gives 0.5. When disconnected, or when a query fails or returns
        /// nothing, that offset is returned as 0.
        /// </summary>
        public void GetOffsetXAndY(ref double OffsetX, ref double OffsetY)
        {
            string strMessage = string.Empty;
            string strBuffer = string.Empty;
            string strCmdOX = string.Format("{0}OX?", m_controllerAddress);
            string strCmdOY = string.Format("{0}OY?", m_controllerAddress);
            double OX = 0;
            double OY = 0;

            if (!m_CommunicationIsStopped)
            {
                int queryResult = m_ConexInterface.WriteToInstrument(strCmdOX, ref strBuffer, 0);
                if (!IsQuerySuccess(queryResult))
                {
                    UpdateErrorMessage(MethodInfo.GetCurrentMethod().Name, Properties.Resources.Error_InCommandExecution, strMessage);
                }
                else if (strBuffer.Length > 0)
                {
                    int iOX_PosInResponse = strBuffer.IndexOf("OX");
                    // The text after the two-letter command name is kept; when the name is absent
                    // IndexOf returns -1, so the substring starts at index 1.
                    strBuffer = strBuffer.Substring(iOX_PosInResponse + 2, strBuffer.Length - iOX_PosInResponse - 2);
                    if (!string.IsNullOrEmpty(strBuffer))
                        OX = double.Parse(strBuffer, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                }

                queryResult = m_ConexInterface.WriteToInstrument(strCmdOY, ref strBuffer, 0);
                if (!IsQuerySuccess(queryResult))
                {
                    UpdateErrorMessage(MethodInfo.GetCurrentMethod().Name, Properties.Resources.Error_InCommandExecution, strMessage);
                }
                else if (strBuffer.Length > 0)
                {
                    int iOY_PosInResponse = strBuffer.IndexOf("OY");
                    strBuffer = strBuffer.Substring(iOY_PosInResponse + 2, strBuffer.Length - iOY_PosInResponse - 2);
                    if (!string.IsNullOrEmpty(strBuffer))
                        OY = double.Parse(strBuffer, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                }
            }
            OffsetX = OX;
            OffsetY = OY;
            return;
        }
        public void SetOffsetXAndY(double OffsetX, double OffsetY)
        {
            string strMessage = string.Empty;
            string strBuffer = string.Empty;

            // The offsets are formatted with the invariant culture, so the controller always
            // receives a '.' decimal separator.
            string strCmdOX = string.Format(CultureInfo.InvariantCulture, "{0}OX{1}", m_controllerAddress, OffsetX);
            string strCmdOY = string.Format(CultureInfo.InvariantCulture, "{0}OY{1}", m_controllerAddress, OffsetY);

            if (!m_CommunicationIsStopped)
            {

                int queryResult = m_ConexInterface.WriteToInstrument(strCmdOX, ref strBuffer, 0); 
                if (!IsQuerySuccess(queryResult))
                {
                    UpdateErrorMessage(MethodInfo.GetCurrentMethod().Name, Properties.Resources.Error_InCommandExecution, strMessage);
                }
                queryResult = m_ConexInterface.WriteToInstrument(strCmdOY, ref strBuffer, 0);
                if (!IsQuerySuccess(queryResult))
                {
                    UpdateErrorMessage(MethodInfo.GetCurrentMethod().Name, Properties.Resources.Error_InCommandExecution, strMessage);
                }
            }
        }

        /// <summary>
        /// Sends the four offsets in one command; for address 1 and values 0.1, 0.2, 0.3 and 0.4
        /// the text is "1OF0.1,0.2,0.3,0.4".
        /// </summary>
        public void SetOffsets(double Offset1, double Offset2, double Offset3, double Offset4)
        {
            string strMessage = string.Empty;
            string strBuffer = string.Empty;

            // The invariant culture is used here as well, so the decimal separator cannot collide
            // with the ',' that separates the four fields.
            string strCmdOF = string.Format(CultureInfo.InvariantCulture, "{0}OF{1},{2},{3},{4}", m_controllerAddress, Offset1, Offset2, Offset3, Offset4);


            if (!m_CommunicationIsStopped)
            {
                int queryResult = m_ConexInterface.WriteToInstrument(strCmdOF, ref strBuffer, 0);
                if (!IsQuerySuccess(queryResult))
                {
                    UpdateErrorMessage(MethodInfo.GetCurrentMethod().Name, Properties.Resources.Error_InCommandExecution, strMessage);
                }
            }
        }

        /// <summary>
        /// Queries the four offsets, strips everything up to and including "OF", and parses the
        /// rest only when it splits into exactly four comma-separated fields; otherwise all four
        /// stay 0. The last field is trimmed because it ends the response.
        /// </summary>
        public double[] GetOffsets()
        {
            string strMessage = string.Empty;
            string strBuffer = string.Empty;
            string strCmdOF = string.Format("{0}OF?", m_controllerAddress);
            double OF1 = 0;
            double OF2 = 0;
            double OF3 = 0;
            double OF4 = 0;

            if (!m_CommunicationIsStopped)
            {
                int queryResult = m_ConexInterface.WriteToInstrument(strCmdOF, ref strBuffer, 0);
                if (!IsQuerySuccess(queryResult))
                {
                    UpdateErrorMessage(MethodInfo.GetCurrentMethod().Name, Properties.Resources.Error_InCommandExecution, strMessage);
                }
                else if (strBuffer.Length > 0)
                {
                    int iOX_PosInResponse = strBuffer.IndexOf("OF");
                    strBuffer = strBuffer.Substring(iOX_PosInResponse + 2, strBuffer.Length - iOX_PosInResponse - 2);
                    string[] strSplitted = strBuffer.Split(new char[] {','});
                    if (strSplitted.Length == 4)
                    {
                        OF1 = double.Parse(strSplitted[0], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        OF2 = double.Parse(strSplitted[1], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        OF3 = double.Parse(strSplitted[2], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        OF4 = double.Parse(strSplitted[3].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                    }
                }
            }
            m_currentOffsets[0] = OF1;
            m_currentOffsets[1] = OF2;
            m_currentOffsets[2] = OF3;
            m_currentOffsets[3] = OF4;
            return m_currentOffsets;
        }
        /// <summary>
        /// Reads four comma-separated values through XX_Get with slot value 3. The response is
        /// split as is, with no command prefix removed, and is parsed only when it has exactly four
        /// fields; the results go into the same shared array that GetOffsets fills.
        /// </summary>
        public double[] GetRealOffsets()
        {
            string strMessage = string.Empty;
            string strBuffer = string.Empty;
            int xxEmplacement = 3;
            double OF1 = 0;
            double OF2 = 0;
            double OF3 = 0;
            double OF4 = 0;

            if (!m_CommunicationIsStopped)
            {
                int queryResult = m_ConexInterface.XX_Get(m_controllerAddress, xxEmplacement, ref strBuffer, ref strMessage);
                if (!IsQuerySuccess(queryResult))
                {
                    UpdateErrorMessage(MethodInfo.GetCurrentMethod().Name, Properties.Resources.Error_InCommandExecution, strMessage);
                }
                else if (strBuffer.Length > 0)
                {
                    string[] strSplitted = strBuffer.Split(new char[] { ',' });
                    if (strSplitted.Length == 4)
                    {
                        OF1 = double.Parse(strSplitted[0], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        OF2 = double.Parse(strSplitted[1], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        OF3 = double.Parse(strSplitted[2], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        OF4 = double.Parse(strSplitted[3], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                    }
                }
            }
            m_currentOffsets[0] = OF1;
            m_currentOffsets[1] = OF2;
            m_currentOffsets[2] = OF3;
            m_currentOffsets[3] = OF4;
            return m_currentOffsets;
        }

        /// <summary>
        /// Reads the range and stores it as m_FactoryRange, so it also changes what FactoryRange
        /// returns; when disconnected the stored value becomes 2000.
        /// </summary>
        public int GetRange()
        {
            string strMessage = string.Empty;
            int RG_Value = LDS_STANDARD_RANGE_URAD;

            if (!m_CommunicationIsStopped)
            {
                int queryResult = m_ConexInterface.RG_Get(m_controllerAddress, ref RG_Value, ref strMessage);
                if (!IsQuerySuccess(queryResult))
                {
                    UpdateErrorMessage(MethodInfo.GetCurrentMethod().Name, Properties.Resources.Error_InCommandExecution, strMessage);
                }
            }
            m_FactoryRange = RG_Value;
            return m_FactoryRange;
        }

        public void SetRange(int range)
        {
            
            string strMessage = string.Empty;

            if (!m_CommunicationIsStopped)
            {
                int queryResult = m_ConexInterface.RG_Set(m_controllerAddress, range, ref strMessage);
                if (!IsQuerySuccess(queryResult))
                {
                    UpdateErrorMessage(MethodInfo.GetCurrentMethod().Name, Properties.Resources.Error_InCommandExecution, strMessage);
                }
            }
        }

        /// <summary>
        /// Y is queried only after X succeeds; on any failure or when disconnected the unread
        /// coefficient is 0. The returned array is the internal one that GetMaxValues reads.
        /// </summary>
        public double[] GetCalibrationCoefficients()
        {
            string strMessage = string.Empty;
            double calibrationCoefficientX = 0;
            double calibrationCoefficientY = 0;

            if (!m_CommunicationIsStopped)
            {
                int queryResult = m_ConexInterface.PX_Get(m_controllerAddress, ref calibrationCoefficientX, ref strMessage);
                if (!IsQuerySuccess(queryResult))
                {
                    UpdateErrorMessage(MethodInfo.GetCurrentMethod().Name, Properties.Resources.Error_InCommandExecution, strMessage);
                }
                else
                {
                    queryResult = m_ConexInterface.PY_Get(m_controllerAddress, ref calibrationCoefficientY, ref strMessage);
                    if (!IsQuerySuccess(queryResult))
                    {
                        UpdateErrorMessage(MethodInfo.GetCurrentMethod().Name, Properties.Resources.Error_InCommandExecution, strMessage);
                    }
                }
            }
            m_calibrationCoefficients[0] = calibrationCoefficientX;
            m_calibrationCoefficients[1] = calibrationCoefficientY;
            return m_calibrationCoefficients;
        }

        /// <summary>
        /// Stores and returns the unit text; it becomes empty when communication is stopped.
        /// </summary>
        public string GetUnit()
        {
            string strMessage = string.Empty;
            string strUnit = string.Empty;

            if (!m_CommunicationIsStopped)
            {
                int queryResult = m_ConexInterface.SU_Get(m_controllerAddress, ref strUnit, ref strMessage);
                if (!IsQuerySuccess(queryResult))
                {
                    UpdateErrorMessage(MethodInfo.GetCurrentMethod().Name, Properties.Resources.Error_InCommandExecution, strMessage);
                }
            }
            m_strUnit = strUnit;
            return m_strUnit;
        }
        
        public void SetUnits(string newUnits)
        {
            string strMessage = string.Empty;

            if (!m_CommunicationIsStopped)
            {
                int queryResult = m_ConexInterface.SU_Set(m_controllerAddress, newUnits, ref strMessage);
                if (!IsQuerySuccess(queryResult))
                {
                    UpdateErrorMessage(MethodInfo.GetCurrentMethod().Name, Properties.Resources.Error_InCommandExecution, strMessage);
                }
            }
        }
        
        /// <summary>
        /// Positions are read only in measurement mode; otherwise all three values and the light
        /// level are zeroed. After a successful read the steps run in a fixed order: clamp
        /// positions and light level, swap X and Y for inverted orientation, then mirror the
        /// flagged axes within the bounds from GetMaxValues. Those bounds are already swapped for
        /// inverted orientation, so they match the swapped axes. A failed read keeps the previous
        /// values.
        /// </summary>
        public double[] GetCurrentPositionsAndLaserPower()
        {
            string strMessage = string.Empty;
            double dLightLevel = 0;
            double dTemp;
            double[] dPositions = new double[NB_AXES];
            dPositions[0] = 0;
            dPositions[1] = 0;

            if (!m_CommunicationIsStopped && IsMeasurement())
            {
                int queryResult = m_ConexInterface.GP(m_controllerAddress, ref dPositions[0], ref dPositions[1], ref dLightLevel, ref strMessage);
                if (!IsQuerySuccess(queryResult))
                {
                    UpdateErrorMessage(MethodInfo.GetCurrentMethod().Name, Properties.Resources.Error_InCommandExecution, strMessage);
                }
                else
                {
                    m_currentValues[0] = dPositions[0];
                    m_currentValues[1] = dPositions[1];
                    m_currentLightLevel = dLightLevel;

                    // Protect instrument values: when beam lighting is high (>80%), position value is wrong and out of range (-400000 or +400000)
                    if (dPositions[0] < -MAX_VALUE)
                    {
                        m_currentValues[0] = 0;
                    }
                    else if (dPositions[0] > MAX_VALUE)
                    {
                        m_currentValues[0] = MAX_VALUE;
                    }
                    if (dPositions[1] < -MAX_VALUE)
                    {
                        m_currentValues[1] = 0;
                    }
                    else if (dPositions[1] > MAX_VALUE)
                    {
                        m_currentValues[1] = MAX_VALUE;
                    }
                    // Light level is bounded to 0 to 100.
                    if (dLightLevel > 100)
                    {
                        m_currentLightLevel = 100;
                    }
                    else if (dLightLevel < 0)
                    {
                        m_currentLightLevel = 0;
                    }

                    // Manage orientation between X and Y
                    if (m_inverseOrientation)
                    {
                        dTemp = m_currentValues[1];
                        m_currentValues[1] = m_currentValues[0];
                        m_currentValues[0] = dTemp;
                    }

                    // Manage negative direction
                    for (int i = 0; i < NB_AXES; ++i)
                    {
                        if (m_negativeDirection[i])
                        {
                            // Mirrors the value within the axis bounds: with bounds -2000 and
                            // 2000, a reading of 500 becomes -2000 + (2000 - 500) = -500, and 1500
                            // becomes -1500.
                            m_currentValues[i] = m_PositionMin[i] + (m_PositionMax[i] - m_currentValues[i]);
                        }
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
            return m_currentValues;
        }

        public void SetLowPassFilterFrequency(double Frequency)
        {
            string strMessage = string.Empty;

            if (!m_CommunicationIsStopped)
            {
                int queryResult = m_ConexInterface.LF_Set(m_controllerAddress, Frequency, ref strMessage);
                if (!IsQuerySuccess(queryResult))
                {
                    UpdateErrorMessage(MethodInfo.GetCurrentMethod().Name, Properties.Resources.Error_InCommandExecution, strMessage);
                }
            }
        }

        /// <summary>
        /// Caches and returns the filter frequency; the result is 0 when disconnected.
        /// </summary>
        public double GetLowPassFilterFrequency()
        {
            string strMessage = string.Empty;
            double dFrequency = 0;

            if (!m_CommunicationIsStopped)
            {
                int queryResult = m_ConexInterface.LF_Get(m_controllerAddress, ref dFrequency, ref strMessage);
                if (!IsQuerySuccess(queryResult))
                {
                    UpdateErrorMessage(MethodInfo.GetCurrentMethod().Name, Properties.Resources.Error_InCommandExecution, strMessage);
                }
            }
            m_currentLowPassFilterFrequency = dFrequency;
            return m_currentLowPassFilterFrequency;
        }

        /// <summary>
        /// GainY is sent only after GainX succeeds.
        /// </summary>
        public void SetGainsForAnalogImage(double GainX, double GainY)
        {
            string strMessage = string.Empty;

            if (!m_CommunicationIsStopped)
            {
                int queryResult = m_ConexInterface.GX_Set(m_controllerAddress, GainX, ref strMessage);
                if (!IsQuerySuccess(queryResult))
                {
                    UpdateErrorMessage(MethodInfo.GetCurrentMethod().Name, Properties.Resources.Error_InCommandExecution, strMessage);
                }
                else
                {
                    queryResult = m_ConexInterface.GY_Set(m_controllerAddress, GainY, ref strMessage);
                    if (!IsQuerySuccess(queryResult))
                    {
                        UpdateErrorMessage(MethodInfo.GetCurrentMethod().Name, Properties.Resources.Error_InCommandExecution, strMessage);
                    }
                }
            }
        }

        /// <summary>
        /// GY is queried only after GX succeeds; a gain that was not read is returned as 0 in the
        /// shared gains array.
        /// </summary>
        public double[] GetGainsForAnalogImage()
        {
            string strMessage = string.Empty;
            double dGainX = 0;
            double dGainY = 0;

            if (m_ConexInterface != null && !m_CommunicationIsStopped)
            {
                int queryResult = m_ConexInterface.GX_Get(m_controllerAddress, ref dGainX, ref strMessage);
                if (!IsQuerySuccess(queryResult))
                {
                    UpdateErrorMessage(MethodInfo.GetCurrentMethod().Name, Properties.Resources.Error_InCommandExecution, strMessage);
                }
                else
                {
                    queryResult = m_ConexInterface.GY_Get(m_controllerAddress, ref dGainY, ref strMessage);
                    if (!IsQuerySuccess(queryResult))
                    {
                        UpdateErrorMessage(MethodInfo.GetCurrentMethod().Name, Properties.Resources.Error_InCommandExecution, strMessage);
                    }
                }
            }
            m_currentGains[0] = dGainX;
            m_currentGains[1] = dGainY;
            return m_currentGains;
        }

        /// <summary>
        /// Returns the controller's error text from the TE query, or an empty string when there is
        /// no error, when the query fails or when disconnected. A response containing '@' is
        /// treated as no error.
        /// </summary>
        public string ExecuteGetErrorCommand()
        {
            string strErrorString = "";
            try
            {
                string buffer = string.Empty;

                if (m_ConexInterface != null && !m_CommunicationIsStopped)
                {
                    int queryResult = m_ConexInterface.TE(m_controllerAddress, ref buffer, ref strErrorString);
                    if (IsQuerySuccess(queryResult))
                    {
                        strErrorString = string.Empty;
                        //Test if no NO_ERROR to avoid in the strErrorString 'NO_ERROR'
                        if (!buffer.Contains("@"))
                        {
                            strErrorString = buffer;
                        }
                        return strErrorString;
                    }
                }
            }
            catch (NullReferenceException nullRefEx)
            {
                // If ConexInterface is null, this exception is occurred. Ignore it.
                UpdateErrorMessage(MethodInfo.GetCurrentMethod().Name, nullRefEx.Message, String.Empty);
            }

            return string.Empty;
        }

        /// <summary>
        /// Resets the cached state to 0 and the error text to empty before querying, so a failed
        /// query or an unrecognized state code leaves state 0, which none of IsInConfiguration,
        /// IsReady or IsMeasurement accepts. A successful query stores the status text as the
        /// current error and, for the codes "14", "32" and "28", converts the code to the matching
        /// decimal constant and writes its label to the form's status bar.
        /// </summary>
        public int GetControllerStatus()
        {
            string strErrorString = string.Empty;
            string strBuffer = string.Empty;
            string strStatus = string.Empty;

            m_controllerState = OFF;
            m_currentControllerError = string.Empty;

            if (!m_CommunicationIsStopped)
            {
                int queryResult = m_ConexInterface.TS(m_controllerAddress, ref strStatus, ref strBuffer, ref strErrorString);
                if (!IsQuerySuccess(queryResult))
                {
                    UpdateErrorMessage(MethodInfo.GetCurrentMethod().Name, Properties.Resources.Error_InCommandExecution, strErrorString);
                }
                else
                {
                    m_currentControllerError = strStatus;
                    //strStatus like "xxxxxx.xx;32_state_string"
                    if (!string.IsNullOrEmpty(strBuffer))
                    {
                        if ((strBuffer.CompareTo(STATUS_CONFIGURATION) == 0)
                            || (strBuffer.CompareTo(STATUS_READY) == 0)
                            || (strBuffer.CompareTo(STATUS_MEASUREMENT) == 0))
                        {
                            // The string is parsed as decimal, so "28" becomes 28 and matches
                            // ControllerState28.
                            m_controllerState = Convert.ToInt32(strBuffer);
                            m_formInterface.StatusBarText = GetControllerStatusString(m_controllerState);
                        }
                    }
                }
            }
            return m_controllerState;
        }
        
        /// <summary>
        /// Maps 14, 32 and 28 to their resource labels; any other value, including 0, maps to the
        /// not-defined label.
        /// </summary>
        public string GetControllerStatusString(int status)
        {
            string strStatus = string.Empty;
            switch (status)
            {
                case ControllerState14:
                    strStatus = Properties.Resources.ControllerStatusConfiguration;
                    break;
                case ControllerState32:
                    strStatus = Properties.Resources.ControllerStatusReady;
                    break;
                case ControllerState28:
                    strStatus = Properties.Resources.ControllerStatusMeasurement;
                    break;
                default: strStatus = Properties.Resources.ControllerStatusNotDefined;
                    break;

            }
            return strStatus;
        }

        /// <summary>
        /// Resets every factory field to its default and builds a default 12-field string,
        /// formatted with the current culture, that is returned if the controller is not queried. A
        /// successful CD response is trimmed and split on ';' and must have at least
        /// NB_LDS_USER_CONFIG + 2 = 12 fields. Each numeric field is parsed only if it starts with
        /// a digit, so a field starting with '-' or '.' keeps its default. A parsed range of 0
        /// becomes 2000.
        /// </summary>
        public string GetFactoryCalibrationInformation()
        {
            string strResponse = string.Empty;

            // Get the factory information: must be "serial #; date CF; date of next calibration;CFx; CFy;OFx1;OFy1;OFx2;OFy2;OFx3;OFy3;OFx4;OFy4;OXS;OYS;maxRange"
            m_FactoryInformation = string.Empty;
            m_FactoryUnit = "urad";
            m_FactoryRatioX = 1;
            m_FactoryRatioY = 1;

            m_FactorySerialNumber = "_SN00000";
            m_FactoryCalibrationyDate = "00/00/00";
            m_FactoryCalibrationNextDate = "00/00/00";

            m_FactoryCalibrationCoefficientX = 0;
            m_FactoryCalibrationCoefficientY = 0;
            m_FactoryOffsetX = 0;
            m_FactoryOffsetY = 0;
            m_FactoryRange = LDS_STANDARD_RANGE_URAD;
            for (int i = 0; i < 4; i++)
                m_FactoryOffsets[i] = 0;

            m_FactoryInformation = string.Format(@"{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10};{11}", m_FactorySerialNumber,
                                                                    m_FactoryCalibrationyDate,
                                                                    m_FactoryCalibrationNextDate,
                                                                    m_FactoryCalibrationCoefficientX,
                                                                    m_FactoryCalibrationCoefficientY,
                                                                    m_FactoryOffsets[0],
                                                                    m_FactoryOffsets[1],
                                                                    m_FactoryOffsets[2],
                                                                    m_FactoryOffsets[3],
                                                                    m_FactoryOffsetX,
                                                                    m_FactoryOffsetY,
                                                                    m_FactoryRange);

            if (!m_CommunicationIsStopped)
            {
                //response like 'xxxxx-xx:	CD=SNxxxxx;02/07/09;0;0.174532926;0.174532926;0.000000000;0.000000000;0.000000000;0.000000000;0.000000000;0.000000000;0.000000000;0.000000000;0.000000000;2000'

                string strErrMsg = string.Empty;
                int queryResult = m_ConexInterface.CD(m_controllerAddress, ref strResponse, ref strErrMsg);

                if (!IsQuerySuccess(queryResult))
                {
                    UpdateErrorMessage(MethodInfo.GetCurrentMethod().Name, Properties.Resources.Error_InCommandExecution, strErrMsg);
                }
                else if (!string.IsNullOrEmpty(strResponse))
                {
                    m_FactoryInformation = strResponse.Trim();
                    string[] strSplitted = m_FactoryInformation.Split(new char[] { ';' });
                    if (strSplitted.Length >= (NB_LDS_USER_CONFIG + 2))
                    {
                        // Read response
                        m_FactorySerialNumber = strSplitted[0];
                        m_FactoryCalibrationyDate = strSplitted[1];
                        m_FactoryCalibrationNextDate = strSplitted[2];
                        if (!string.IsNullOrEmpty(strSplitted[3]) && char.IsDigit(strSplitted[3], 0))
                            m_FactoryCalibrationCoefficientX = double.Parse(strSplitted[3], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        if (!string.IsNullOrEmpty(strSplitted[4]) && char.IsDigit(strSplitted[4], 0))
                            m_FactoryCalibrationCoefficientY = double.Parse(strSplitted[4], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        if (!string.IsNullOrEmpty(strSplitted[5]) && char.IsDigit(strSplitted[5], 0))
                            m_FactoryOffsets[0] = double.Parse(strSplitted[5], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        if (!string.IsNullOrEmpty(strSplitted[6]) && char.IsDigit(strSplitted[6], 0))
                            m_FactoryOffsets[1] = double.Parse(strSplitted[6], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        if (!string.IsNullOrEmpty(strSplitted[7]) && char.IsDigit(strSplitted[7], 0))
                            m_FactoryOffsets[2] = double.Parse(strSplitted[7], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        if (!string.IsNullOrEmpty(strSplitted[8]) && char.IsDigit(strSplitted[8], 0))
                            m_FactoryOffsets[3] = double.Parse(strSplitted[8], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        if (!string.IsNullOrEmpty(strSplitted[9]) && char.IsDigit(strSplitted[9], 0))
                            m_FactoryOffsetX = double.Parse(strSplitted[9], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        // NB_LDS_USER_CONFIG is 10, so this reads the eleventh field into the Y
                        // offset.
                        if (!string.IsNullOrEmpty(strSplitted[NB_LDS_USER_CONFIG]) && char.IsDigit(strSplitted[NB_LDS_USER_CONFIG], 0))
                            m_FactoryOffsetY = double.Parse(strSplitted[NB_LDS_USER_CONFIG], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        if (!string.IsNullOrEmpty(strSplitted[11]) && char.IsDigit(strSplitted[11], 0))
                        {
                            m_FactoryRange = int.Parse(strSplitted[11], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                            // If range is not defined, affect standard value
                            if (m_FactoryRange == 0)
                            {
                                m_FactoryRange = LDS_STANDARD_RANGE_URAD;
                            }
                        }
                    }
                    else
                    {
                        UpdateErrorMessage(MethodInfo.GetCurrentMethod().Name, Properties.Resources.Error_CD_Response_Invalid, strErrMsg);
                    }
                }
            }
            return m_FactoryInformation;
        }

        /// <summary>
        /// Builds the fixed configuration "FactoryConfig;urad;2000;1.00;1.00" with invariant
        /// formatting and stores it in user slot 0, replacing whatever was there, so
        /// DecodeLDSConfiguration can read it back.
        /// </summary>
        public string GetFactoryConfiguration()
        {
            m_FactoryUnit = "urad";
            m_FactoryRatioX = 1;
            m_FactoryRatioY = 1;
            m_FactoryRange = LDS_STANDARD_RANGE_URAD;
            string strConfig = string.Format("{0};{1};{2};{3};{4}",
                                                    "FactoryConfig",
                                                    m_FactoryUnit,
                                                    m_FactoryRange.ToString("F0", System.Globalization.CultureInfo.InvariantCulture.NumberFormat),
                                                    m_FactoryRatioX.ToString("F2", System.Globalization.CultureInfo.InvariantCulture.NumberFormat),
                                                    m_FactoryRatioY.ToString("F2", System.Globalization.CultureInfo.InvariantCulture.NumberFormat));
            m_strLDSUserConfigurations[0] = strConfig;

            return strConfig;
        }

        /// <summary>
        /// Stores the trimmed version in m_controllerVersion but returns the untrimmed response;
        /// the return is empty when disconnected.
        /// </summary>
        public string GetControllerVersion()
        {
            string strVersion = string.Empty;
            string strMessage = string.Empty;
            m_controllerVersion = string.Empty;

            if (!m_CommunicationIsStopped)
            {
                int queryResult = m_ConexInterface.VE(m_controllerAddress, ref strVersion, ref strMessage);
                if (!IsQuerySuccess(queryResult))
                {
                    if (m_formInterface != null)
                        UpdateErrorMessage(MethodInfo.GetCurrentMethod().Name, Properties.Resources.Error_InCommandExecution, strMessage);
                }
                else if (!string.IsNullOrEmpty(strVersion))
                {
                    m_controllerVersion = strVersion.Trim();
                }
            }
            return strVersion;
        }

        /// <summary>
        /// Executes the command
        /// </summary>
        /// <param name="command">string: command to send to device</param>
        /// <param name="strNewValue">string: new value</param>
        /// <returns>bool: true if success, false otherwise</returns>
        public bool SetParam(string command, string strNewValue)
        {
            System.Text.StringBuilder strBuffer = new System.Text.StringBuilder();
            double parameterValue = Convert.ToDouble(strNewValue, System.Globalization.CultureInfo.CurrentCulture.NumberFormat);
            strBuffer.AppendFormat(System.Globalization.CultureInfo.InvariantCulture.NumberFormat, "{0}{1}{2}", m_controllerAddress.ToString(), command, parameterValue);

            string strResponse = string.Empty;
            int queryResult = WriteCommand(strBuffer.ToString(), ref strResponse);
            // The error query runs once, and only when the write succeeded.
            bool success = false;
            if (IsQuerySuccess(queryResult))
                success = CheckErrorInCommand("Failure", Properties.Resources.Success, string.Empty, command);
            else
                ManageResult(queryResult, strResponse, command, Properties.Resources.Success, "Failure");

            return success;
        }

        /// <summary>
        /// Executes the command
        /// </summary>
        /// <param name="command">string: command to send to device</param>
        /// <param name="strCurrentValue"> string: value send back</param>
        /// <returns>bool: true if success, false otherwise</returns>
        public bool GetParam(string command, out string strCurrentValue)
        {
            string strResponse = string.Empty;
            // Queries "<address><command>?", parses the number after the echoed command with the
            // invariant culture, and returns it with four decimals in the current culture.
            // Example: command "C" and response "1C12.5" give "12.5000". If the command is not
            // echoed, the whole response is parsed. On success ManageResult also queries the
            // controller error.
            int queryResult = WriteCommand(m_controllerAddress.ToString() + command + "?", ref strResponse);
            // The response is parsed only after a successful query, past the command prefix.
            strCurrentValue = string.Empty;
            if (IsQuerySuccess(queryResult) && !string.IsNullOrEmpty(strResponse))
            {
                int iPosInResponse = strResponse.IndexOf(command);
                string strValue = (iPosInResponse >= 0) ? strResponse.Substring(iPosInResponse + command.Length) : strResponse;
                double d = double.Parse(strValue, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                strCurrentValue = d.ToString("F4", System.Globalization.CultureInfo.CurrentCulture.NumberFormat);
            }
            ManageResult(queryResult, strResponse, command, Properties.Resources.Success, "Failure");

            return IsQuerySuccess(queryResult);
        }

        /// <summary>
        /// Determines if controller is in configuration mode or not
        /// </summary>
        /// <returns></returns>
        public bool IsInConfiguration()
        {
            // The three mode checks compare only the cached state from the last
            // GetControllerStatus call; none of them queries the controller.
            if (m_controllerState == ControllerState14)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Determines if controller is in ready state or not
        /// </summary>
        /// <returns></returns>
        public bool IsReady()
        {
            if (m_controllerState == ControllerState32)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Determines if controller is in measurement mode or not
        /// </summary>
        /// <returns></returns>
        public bool IsMeasurement()
        {
            if (m_controllerState == ControllerState28)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Queries the controller error; if there is one, it is written to the status list and the
        /// log and false is returned. Otherwise a non-empty successMsg is logged and a non-empty
        /// statusMsg is placed in the status bar, and true is returned.
        /// </summary>
        public bool CheckErrorInCommand(string errMsg, string successMsg, string statusMsg, string command)
        {
            string strError = this.ExecuteGetErrorCommand();
            if (strError != string.Empty)
            {
                m_formInterface.InsertTextInStatusListBox(Properties.Resources.Error_In_Command + command + ": error code = " + strError);

                if (m_formInterface.ConexLog != null)
                {
                    m_formInterface.ConexLog.Error(m_formInterface.LogSource, strError);
                }

                return false;
            }

            if (successMsg != string.Empty)
            {
                if (m_formInterface.ConexLog != null)
                {
                    m_formInterface.ConexLog.Info(m_formInterface.LogSource, successMsg);
                }
            }

            if (statusMsg != string.Empty)
            {
                m_formInterface.StatusBarText = statusMsg;
            }
                 
            return true;
        }


        #endregion public methods

        #region private methods
        /// <summary>
        /// Update display error message
        /// </summary>
        /// <param name="strCurrentMethodName">current method</param>
        /// <param name="strErrorMessage">your message error</param>
        /// <param name="strErrorStringReturnedByCommand">message error from conex</param>
        private void UpdateErrorMessage(string strCurrentMethodName, string strErrorMessage, string strErrorStringReturnedByCommand)
        {
            // Does nothing when no form is attached, which lets GetControllerVersion and the query
            // methods report failures before FormInterface is set.
            if (m_formInterface != null)
            {
                m_formInterface.InsertTextInStatusListBox(strCurrentMethodName + " " + strErrorMessage + " " + strErrorStringReturnedByCommand);
                if (m_formInterface.ConexLog != null)
                    m_formInterface.ConexLog.Error(m_formInterface.LogSource, strCurrentMethodName + " " + strErrorMessage + " " + strErrorStringReturnedByCommand);
            }
        }

        /// <summary>
        /// On failure, writes the error to the status list, the log and the status bar; the prefix
        /// is this method's own name, because GetCurrentMethod is evaluated here. On success, logs
        /// successMessage and queries the controller error. It is not null-guarded, so a form must
        /// be attached.
        /// </summary>
        private void ManageResult(int queryResult, string errString, string command, string successMessage, string errorMessage)
        {
            if (IsQuerySuccess(queryResult) == false)
            {
                m_formInterface.InsertTextInStatusListBox(MethodInfo.GetCurrentMethod().Name + " " + Properties.Resources.Error_InCommandExecution + errString);
                if (m_formInterface.ConexLog != null)
                    m_formInterface.ConexLog.Error(m_formInterface.LogSource, MethodInfo.GetCurrentMethod().Name + " " + Properties.Resources.Error_InCommandExecution + errString);
                m_formInterface.StatusBarText = MethodInfo.GetCurrentMethod().Name + " " + Properties.Resources.Error_InCommandExecution + errString;
            }
            else
            {
                if (m_formInterface.ConexLog != null)
                {
                    m_formInterface.ConexLog.Info(m_formInterface.LogSource, successMessage);
                }

                this.CheckErrorInCommand(errorMessage, string.Empty, string.Empty, command);
            }
        }

        /// <summary>
        /// Determines if API communication manager query is successful or not
        /// </summary>
        /// <param name="queryResult">result of the query to know if it was successful</param>
        /// <returns>bool</returns>
        private bool IsQuerySuccess(int queryResult)
        {
            // Any non-zero status disconnects the instrument, which sets the stopped flag so every
            // later query is skipped until Connect succeeds. Disconnect runs only while still
            // connected, so repeated failures do not close the instrument twice.
            if ((queryResult != 0) && !m_CommunicationIsStopped)
            {
                Disconnect();
            }
            return (queryResult == 0);
        }

        #endregion private methods

        #region connection

        /// <summary>
        /// Opens the instrument with InstrumentKey and reads the version. If the version contains
        /// the expected instrument type, communication is enabled and the factory calibration is
        /// read. Any other version closes the instrument and reports an invalid device. A failed
        /// version query disconnects. Connection, state and position updates are then published in
        /// that order, and the method returns whether communication is still open.
        /// </summary>
        public bool Connect()
        {
            bool isConnectSuccessful = false;
            m_CommunicationIsStopped = true;

            if (m_ConexInterface != null)
            {
                int openStatus = m_ConexInterface.OpenInstrument(this.InstrumentKey);
                if (openStatus == 0)
                {
                    string strVersion = string.Empty;
                    string strErrMsg = string.Empty;
                    int queryResult = m_ConexInterface.VE(m_controllerAddress, ref strVersion, ref strErrMsg);
                    if (IsQuerySuccess(queryResult))
                    {
                        isConnectSuccessful = true;
                        this.m_controllerVersion = strVersion;

                        // Check if model is correct
                        if (strVersion.Contains(Properties.Resources.InstrumentType))
                        {
                            isConnectSuccessful = true;
                            this.m_controllerVersion = strVersion;
                            m_formInterface.InsertTextInStatusListBox(m_controllerVersion);
                            m_CommunicationIsStopped = false;
                            GetFactoryCalibrationInformation();
                            // GetFactoryCalibrationInformation disconnects if its CD query fails,
                            // so success is re-derived from the stopped flag instead of being
                            // assumed.
                            isConnectSuccessful = !m_CommunicationIsStopped;
                        }
                        else
                        {
                            m_ConexInterface.CloseInstrument();
                            isConnectSuccessful = false;
                            m_formInterface.InsertTextInStatusListBox(string.Format("({0}: {1}) {2}", ShortName, strVersion, Properties.Resources.Error_Invalid_Device));
                        }
                    }
                    else
                    {
                        m_formInterface.InsertTextInStatusListBox(string.Format("({0}: {1}) {2}", ShortName, InstrumentKey, Properties.Resources.Communication_Initialization_Fail));
                        Disconnect();
                    }
                }
            }
            // The stopped flag is cleared just before GetFactoryCalibrationInformation, so the
            // factory data is queried from the controller.
            m_CommunicationIsStopped = !isConnectSuccessful;
            this.UpdateConnectionStatus();
            this.UpdateControllerStatus();
            this.UpdatePositionsAndLaserPower();
            return (isConnectSuccessful);
        }

        /// <summary>
        /// Closes the instrument and marks communication as stopped before publishing updates.
        /// Because of that order, UpdateControllerStatus and UpdatePositionsAndLaserPower return
        /// without querying, and only ConnectionChanged fires, with true.
        /// </summary>
        public void Disconnect()
        {
            if (m_ConexInterface != null)
            {
                m_ConexInterface.CloseInstrument();
            }
            m_CommunicationIsStopped = true;
            m_formInterface.InsertTextInStatusListBox(Properties.Resources.CommunicationIsStopped);

            this.UpdateControllerStatus();
            this.UpdatePositionsAndLaserPower();
            this.UpdateConnectionStatus();
        }

        #endregion connection
    }        
}
