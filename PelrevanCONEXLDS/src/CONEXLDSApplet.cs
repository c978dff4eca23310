/*
 * Connects a tabbed form to two device interfaces, m_ConexDevice and m_XPSDevice, and keeps the
 * pages, the header and the XML configuration in step with them. StartApplet reads the host's
 * name/value parameters. ConfigureApplet then builds a per-caption XML file, the grid and the
 * optional log, and SetInstruments splits the instrument keys, initializes the devices and hands
 * them to the Main, acquisition and calibration controls. Selecting a tab runs updatePage, which
 * starts or stops device polling and leaves configuration mode. The setup page manages 13
 * unit-configuration slots that live in three places kept index-aligned: the device's list, the
 * XML grid attributes and the combo box items. Closing the form stops acquisition and polling,
 * saves the grid, then stops the device.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Threading;
using Pelrevan.CONEXLDS.Properties;

namespace Pelrevan.CONEXLDS
{
    /// <summary>
    /// Partial class of CONEXLDSApplet
    /// </summary>
    public partial class CONEXLDSApplet : Pelrevan.CONEXLDS.AppletToolBox.AppletBaseForm
    {

        #region Constant Variables

        /// <summary>
        /// Number of unit-configuration slots. Slots 0 to 2 are fixed and can never be removed or
        /// overwritten from the setup page, since every remove or save path requires an index of at
        /// least 3. Slots 3 to 12 map to the XML attributes Configuration1 to Configuration10. The
        /// combo box holds one item per slot, so a combo index always equals a slot index.
        /// </summary>
        private const int LDS_CONFIGURATION_MAX = 13; // Factory Config + Arc sec Config + MDeg Config + 10 User Configs
        /// <summary>
        /// Size of the name and version arrays filled from the Bin folder. Only the first 20 DLLs
        /// are read, and the About page also stops at 20 rows, while m_nbAssemblies keeps the full
        /// file count.
        /// </summary>
        private const int MAX_NB_ASSEMBLIES = 20; // max of assemblies
        /// <summary>
        /// Named booleans that updatePage compares its two arguments against, so each page selector
        /// states whether polling runs and whether configuration mode is wanted.
        /// </summary>
        private const bool POLLING_ENABLE = true; // polling is enable
        private const bool POLLING_DISABLE = false; // polling is disable
        private const bool CONFIGURATION_YES = true; // configuration is yes
        private const bool CONFIGURATION_NO = false; // configuration is no
        /// <summary>
        /// "F4" prints four decimals, e.g. 12.5 becomes "12.5000" in a culture with a dot
        /// separator. It is used for the filter frequency display.
        /// </summary>
        private const string STR_FORMAT_DOUBLE = "F4";// string format tp display double with a form 00.0000 
        private const string STR_FORMAT_GAIN = "F0";// string format tp display gain with a form 0000 
        private const string STR_FORMAT_RANGE = "F0";// string format tp display range with a form 0000 
        /// <summary>
        /// "F8" is used for every ratio shown or stored, e.g. 1.0 becomes "1.00000000". Stored
        /// strings use the invariant culture, so they always carry a dot.
        /// </summary>
        private const string STR_FORMAT_RATIO = "F8"; // string format tp display ratio with a form 00.00000000 
        private const bool ENABLE_MULTIPLE_APPLET_CONFIGURATION = true; 
        /// <summary>
        /// Ratio used when a ratio text box is empty or a configuration does not set one.
        /// ApplyConfiguration multiplies the factory coefficients and offsets by the ratio, so 1.0
        /// leaves them at their factory values.
        /// </summary>
        private const double DEFAULT_FACTORY_RATIO = 1.0; // default ratio 

        #endregion

        #region private variables

        /// <summary>
        /// Device interface shared by every page. It is created in the constructor and most
        /// handlers use it without a null check, so the rest of the class relies on it being
        /// non-null.
        /// </summary>
        private DeviceInterfaceLDS m_ConexDevice = null;
        /// <summary>
        /// Second device interface. It is initialized only for an instrument key containing
        /// "TCPIP", and the acquisition control receives it only when that initialization returned
        /// true.
        /// </summary>
        private DeviceInterfaceXPS m_XPSDevice = null;
        private Point m_Location = new Point(); // position of the device
        /// <summary>
        /// Parent of the folder that holds the executing assembly. The Config, log, Bin and Scripts
        /// paths are all built by appending to it.
        /// </summary>
        private string m_assemblyPath;
        /// <summary>
        /// Unsuffixed configuration path. The per-caption file is copied from it whenever that file
        /// does not exist yet.
        /// </summary>
        private string m_configurationXMLDefaultPath;
        private string m_configurationXMLDefaultFullPath;
        /// <summary>
        /// Window caption, also used as the suffix of the per-caption XML and log file names. The
        /// constructor sets a default, and a "Caption" parameter replaces it in StartApplet.
        /// </summary>
        private string m_strAppletName;
        
        /// <summary>
        /// INI file name, path and full path. They are built like the XML ones but are not suffixed
        /// per caption, so every applet instance shares one INI file.
        /// </summary>
        private string m_configurationINIFileName;
        private string m_configurationINIPath;
        private string m_configurationINIFullPath;
        
        
        /// <summary>
        /// Set only through EnableLog. ConfigureApplet creates the log only if this is already true
        /// when StartApplet runs; otherwise EnableLog(true) creates it later.
        /// </summary>
        private bool m_bLogEnabled;
        /// <summary>
        /// Log name taken from resources. ConfigureApplet suffixes it with the caption before the
        /// log is created.
        /// </summary>
        private string m_LogFileName;

        /// <summary>
        /// Serial number read from the XML LDSInformation node. SetInstruments compares it with the
        /// connected device's factory serial number to detect a different unit.
        /// </summary>
        private string m_savedLDSSerialNumber;
        /// <summary>
        /// Parallel arrays: entry i of the name array and entry i of the version array describe the
        /// same Bin DLL.
        /// </summary>
        private string[] m_strAssName;//assembly name
        private string[] m_strAssVers;//assembly version
        private int m_nbAssemblies;
        /// <summary>
        /// Analog output gains read back from the device, X at index 0 and Y at index 1. The array
        /// is replaced by each GetGainsForAnalogImage call, not filled in place.
        /// </summary>
        private double[] m_paramValues;// analog output gain
        /// <summary>
        /// Values of every parameter whose name contains "InstrumentKey", kept in parameter order.
        /// That order matters in SetInstruments.
        /// </summary>
        private List<String> m_instrumentKeys; // permit to get the device key
        /// <summary>
        /// Singleton configuration model. Many members read m_configManager.Config without checking
        /// it, so ReadXMLConfigurationFile must have loaded it first.
        /// </summary>
        private ConfigurationManager m_configManager;
        private IniFile m_iniConfigFile;
       #endregion private variables

        #region Constructor

        /// <summary>
        /// Constructor of the applet
        /// </summary>
        public CONEXLDSApplet()
            : base()
        {
            // Instantiate the instrument interface
            m_ConexDevice = new DeviceInterfaceLDS("CONEX-LDS");
            // Both device interfaces exist from construction on, even when no instrument key for
            // them arrives later.
            m_XPSDevice = new DeviceInterfaceXPS("XPS");
            
            m_strAppletName = string.Empty;
            m_configurationINIFileName = string.Empty;
            m_configurationINIPath = string.Empty;
            m_configurationINIFullPath = string.Empty;
            m_LogFileName = string.Empty;
            m_savedLDSSerialNumber = string.Empty;
            // The grid stays null until ConfigureApplet builds it. FillSetupController and the
            // save helpers test for null before using it.
            m_xmlGridsetup = null;

            // Get the file path for current Assembly and its parent directory and set the USER XML path - used as a parameter for XmlGrid below
            m_strAppletName = "PelrevanCONEX-LDS";
            m_savedLDSSerialNumber = string.Empty;
            // Two entries, X gain then Y gain, until the first read from the device replaces the
            // array.
            m_paramValues = new double[2];
            // Fixed-size arrays. GetAssembliesFromBinFolder writes at most MAX_NB_ASSEMBLIES
            // entries into them.
            m_strAssName = new string[MAX_NB_ASSEMBLIES];//to be sure no restrictions
            m_strAssVers = new string[MAX_NB_ASSEMBLIES];

            // If the assembly runs from ...\App\Bin, this yields ...\App, so configuration files
            // live in ...\App\Config rather than beside the DLL.
            m_assemblyPath = Directory.GetParent(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)).FullName;
            // Relative folder with leading and trailing backslashes, so plain concatenation with
            // m_assemblyPath and a file name gives a full path without extra separators.
            m_configurationPath = "\\Config\\";
            m_errorXML = m_configurationPath + "Pelrevan.CONEXLDS.Errors.xml";
            m_configurationXMLFileName = "Pelrevan.CONEXLDS.Configuration.xml";
            m_configurationXMLPath = m_configurationPath + m_configurationXMLFileName;
            // Captured before ConfigureApplet rewrites m_configurationXMLFileName, so this keeps
            // pointing at the unsuffixed file that serves as the copy source.
            m_configurationXMLDefaultPath = m_configurationXMLPath;
            // Full path before suffixing, e.g. ...\App\Config\ followed by the file name.
            // ConfigureApplet recomputes it with the caption suffix.
            m_configurationXMLFullPath = m_assemblyPath + m_configurationXMLPath;
            m_configurationXMLDefaultFullPath = m_assemblyPath + m_configurationXMLDefaultPath;

            m_configurationINIFileName = "Pelrevan.CONEXLDS.DeviceConfiguration.ini";
            m_configurationINIPath = m_configurationPath + m_configurationINIFileName;
            // Full INI path, loaded by ReadInitializationFile and written by the INI helpers.
            m_configurationINIFullPath = m_assemblyPath + m_configurationINIPath;


            // Log name from resources. ConfigureApplet later inserts the caption suffix before
            // each dot in it.
            m_LogFileName = Resources.CONEXLDS; 
            
            // Must be called for the designer support
            InitializeComponent();
            // INI configuration file
            m_iniConfigFile = new IniFile();
           
            // must be after InitializeComponent()
            m_XPSDevice.FormInterface = this;
            m_ConexDevice.FormInterface = this;
            // These controls are created inside InitializeComponent, so they are still null before
            // it runs. Each control receives the form so it can call back into it.
            m_Main.FormInterface = this;
            m_acquisitionControl.FormInterface = this;
            m_calibrationControl.FormInterface = this;
            
            // Remove and append the About page at last
            tabControl.TabPages.Remove(tabPageAbout);
            // Removing and re-adding moves the About page after the pages added by the designer.
            // UpdateTabVisible inserts its pages by position counting from the start, so About
            // stays last.
            tabControl.TabPages.Add(tabPageAbout);

            // Device events
            m_ConexDevice.LightLevelChanged += new AppletFormHandler.ChangedLightLevelHandler(Device_LightLevelChanged);
            // The device raises these events. The handlers update the laser button and LED, the
            // light-level display and the Diagnostics buttons.
            m_ConexDevice.LaserStateChanged += new AppletFormHandler.ChangedLaserStateHandler(Device_LaserStateChanged);
            m_ConexDevice.ConnectionChanged += new AppletFormHandler.ChangedConnectionHandler(Device_ConnectionChanged);
            // Stores UpdateStatusListbox in the base-form delegate field m_setListBoxDelegate.
            m_setListBoxDelegate = new SetListboxStatusValue(UpdateStatusListbox);
        }

        /// <summary>
        /// Keeps the calibration control told where the form's client area ends on screen, at its
        /// top-right corner. For a client area at screen X=100, width 478 and top 50, the point is
        /// (578, 50). SetInstruments performs the same computation once at start.
        /// </summary>
        private void CONEXLDSApplet_LocationChanged(object sender, EventArgs e)
        {
            Rectangle AppletBounds = new Rectangle();
            AppletBounds = this.RectangleToScreen(this.ClientRectangle);
            Point pAppletLocation = new Point();
            pAppletLocation.X = AppletBounds.X + AppletBounds.Width;
            pAppletLocation.Y = AppletBounds.Top;
            this.m_calibrationControl.m_AppletLocation = pAppletLocation;
        }


        #endregion

        #region Form Events

        /// <summary>
        /// Enable/disable the log 
        /// </summary>
        /// <param name="bEnabled">flag to indicate the state of the logging</param>
        public void EnableLog(bool bEnabled)
        {
            // The flag is stored even when the log already exists. Passing false does not close a
            // log that was already created.
            m_bLogEnabled = bEnabled;
            
            // Creates the log only if enabled
            if (bEnabled && ConexLog == null)
            {
                // Runs only when no log exists yet, so repeated EnableLog(true) calls create one
                // log at most.
                InitializeLog();
                
                // Requires m_configManager to be loaded, because the log folder comes from
                // LoggingConfiguration.LogPath. The folder is m_assemblyPath plus that path plus a
                // trailing backslash.
                Diagnostics.Logging.Applet.LogManager.Instance.SetBaseProperty("logFilePath", m_assemblyPath + m_configManager.Config.LoggingConfiguration.LogPath + "\\");
                ConexLog = Diagnostics.Logging.Applet.LogManager.Instance.GetLog(m_LogFileName);
                
				// Make sure that log has been created correctly
                if (ConexLog != null)
                {
                    // The logging level is passed as the integer value of the configured enum,
                    // written as a string.
                    Diagnostics.Logging.Applet.LogManager.Instance.SetBaseProperty(
                        ConexLog, "loggingLevel",
                        ((int)m_configManager.Config.LoggingConfiguration.Level).ToString());

                    ConexLog.Info(LogSource, Resources.Load_Config);
                    ConexLog.Info(LogSource, Resources.Log_Initialze);
                }
            }
        }

        /// <summary>
        /// Called by the operator object when the Conex LDS applet should start.
        /// </summary>
        /// <param name="parameterName">List of parameter names as defined in the AHL file - matches the list of parameter values</param>
        /// <param name="parameterValue">List of parameter values as defined in the AHL file - matches the list of parameter name</param>
        public override void StartApplet(string[] parameterName, string[] parameterValue)
        {
            // The lists let IndexOf find a name's position. Names and values are expected to be
            // the same length and aligned by index.
            List<String> paraN = parameterName.ToList<String>();
            List<String> paraV = parameterValue.ToList<String>();

            // Without a "Caption" parameter, the constructor's default name is kept for both the
            // title and the file suffixes.
            if (paraN.Contains("Caption"))
            {
                m_strAppletName = paraV[paraN.IndexOf("Caption")];
            }
            
            // Must run before SetInstruments. It loads m_savedLDSSerialNumber, the direction and
            // limit settings, and the grid that SetInstruments writes the serial number into.
            ConfigureApplet(); // read xml file and set moreover log

            // Extract device InstrumentKey
            m_instrumentKeys = new List<String>();
            // Contains is used, so any name that includes "InstrumentKey" matches (e.g. numbered
            // variants), and the keys keep the parameter order.
            for (int i = 0; i < paraN.Count; i++)
            {
                if (paraN[i].Contains("InstrumentKey"))
                {
                    m_instrumentKeys.Add(paraV[i]);
                }
            }
            
            // Initializes the devices and hands each page either a working interface or null.
            SetInstruments();

            // Update diagnostics page 
            if (m_ConexDevice.m_CommunicationIsStopped)
            {
                // A device that failed or stopped leaves every page's buttons disabled and selects
                // the setup tab, where the XML grid is shown.
                DisableAllWhenNotCommunicating();
            }
            else
            {
                EnableButtons(true);
            }
            // The caption becomes the window title only at the end, after all initialization has
            // run.
            this.Text = m_strAppletName;
        }

        /// <summary>
        /// Get method for configuration xml path
        /// </summary>
        public string GetConfigurationXMLPath()
        {
            return m_configurationXMLFullPath;
        }


        /// <summary>
        /// Initialize the LDS device interface and report the result in the status bar
        /// </summary>
        /// <param name="deviceKeyLDS">instrument key of the LDS</param>
        /// <param name="devLDS">LDS device interface</param>
        /// <returns>true if the initialization succeeded</returns>
        private bool InitApplet(string deviceKeyLDS, DeviceInterfaceLDS devLDS)
        {
            // The unit reported by the device through the out parameter is not used here.
            string strUnits = string.Empty;

            // call function from the device interface
            bool bRet = devLDS.InitializeApplet(deviceKeyLDS, out strUnits);

            // InitializeApplet's return value decides the result. On failure the interface is
            // stopped before the status bar reports it.
            if (bRet == true)
            {
                labelStatusBar.Text = Resources.Initialized; // inform the user in the status bar
            }
            else
            {
                devLDS.StopApplet();
                labelStatusBar.Text = Resources.InitializeFailed; // inform the user that the device initialization  had failed
            }
            return bRet;
        }

        /// <summary>
        /// Build the configuration and log file names for this applet, read the xml configuration file
        /// and create the log if enabled
        /// </summary>
        private void ConfigureApplet()
        {
            // Every exception in this method ends as a status-list message and stops the remaining
            // steps. For example, a failed copy leaves m_xmlGridsetup null and the configuration
            // unloaded. The method must run only once per instance, because the file name is
            // rewritten in place and a second call would append a second suffix.
            try
            {
                string suffix = m_strAppletName;
                // Characters that Windows file names do not allow. Each one is replaced so the
                // caption can be used as a file-name suffix.
                char[] invalid = { '\\', '/', ':', '*', '?', '<', '>', '|' };
                foreach (char c in invalid)
                {
                    // A caption of "A/B:C" becomes "A_B_C".
                    suffix = suffix.Replace(c, '_');
                }

                // Gives each applet caption its own XML file, e.g. caption "LDS 1" turns
                // "Pelrevan.CONEXLDS.Configuration.xml" into "Pelrevan.CONEXLDS.Configuration_LDS
                // 1.xml". Only characters invalid in file names are replaced above, so spaces stay
                // in.
                m_configurationXMLFileName = m_configurationXMLFileName.Replace(".xml", string.Format("_{0}.xml", suffix));
                m_configurationXMLPath = m_configurationPath + m_configurationXMLFileName;
                m_configurationXMLFullPath = m_assemblyPath + m_configurationXMLPath;
                // Every dot in the log name gains the suffix before it. For example, a name x.log
                // with caption "LDS 1" becomes x_LDS 1.log, and a name with two dots would be
                // suffixed twice.
                m_LogFileName = m_LogFileName.Replace(".", string.Format("_{0}.", suffix));
                
                // On the first run for a caption, the per-caption file starts as a copy of the
                // default file. Later runs keep their own edits.
                if (!File.Exists(m_configurationXMLFullPath))
                {
                    File.Copy(m_configurationXMLDefaultFullPath, m_configurationXMLFullPath);
                }

                // The grid edits the per-caption file. Its in-memory document is also where the
                // serial number and configuration slots are written before a save.
                m_xmlGridsetup = new XmlViewer.XmlGrid(m_configurationXMLFullPath);

                // Read XML configuration file
                ReadXMLConfigurationFile();
                // The log is created here only if EnableLog(true) was called before StartApplet.
                // The ConexLog null test keeps a log from being created twice.
                if (m_bLogEnabled && ConexLog == null)
                {
                    InitializeLog();

                    Diagnostics.Logging.Applet.LogManager.Instance.SetBaseProperty("logFilePath", m_assemblyPath + m_configManager.Config.LoggingConfiguration.LogPath + "\\");
                    ConexLog = Diagnostics.Logging.Applet.LogManager.Instance.GetLog(m_LogFileName);

                    // Make sure that log has been created correctly
                    if (ConexLog != null)
                    {
                        Diagnostics.Logging.Applet.LogManager.Instance.SetBaseProperty(
                            ConexLog, "loggingLevel",
                            ((int)m_configManager.Config.LoggingConfiguration.Level).ToString());

                        ConexLog.Info(LogSource, Resources.Load_Config);
                        ConexLog.Info(LogSource, Resources.Log_Initialze);
                    }
                }
            }
            catch (System.IO.DirectoryNotFoundException dx)
            {
                // Only the message reaches the user. The configuration may stay unloaded, and
                // members that use m_configManager.Config then depend on it.
                InsertTextInStatusListBox(Resources.Error_Path + dx.Message); // inform the user
            }
            catch (System.IO.IOException Ix)
            {
                //Inform user::
                InsertTextInStatusListBox(Resources.Error_Path + Ix.Message); // inform the user
            }
            catch (Exception ex)
            {
                //Inform user::
                InsertTextInStatusListBox(Resources.Error_Path + ex.Message); // inform the user

            }
        }

        /// <summary>
        /// Walks the instrument keys in order. A key containing "TCPIP" is split into address and
        /// port for m_XPSDevice; any other key initializes m_ConexDevice and checks its serial
        /// number. The result then decides whether the pages get real interfaces or null.
        /// </summary>
        private void SetInstruments()
        {
            bool bInitOk = false;
            bool bInitXPSOk = false;
            bool isTcpIpKey = false;
            string strInstrumentKey = string.Empty;
            int iTcpIpPort = 0;
            string strTcpIpIpAdress = string.Empty;
            string strXpsUserName = string.Empty;
            // Holds up to five parts of a TCPIP key, split on "::". The array is reused across
            // keys and is not cleared between them.
            string[] slipTCPIPKey = new string[5];

            // Get the number of device keys extracted from ahl file
            int iCount = m_instrumentKeys.Count;

            // With no keys, bInitOk stays false and the failure branch at the end gives every page
            // a null device.
            if (iCount > 0)
            {
                for (int i = 0; i < iCount; i++)
                {
                    strInstrumentKey = m_instrumentKeys[i];
                    // Substring test, so any key containing "TCPIP" anywhere is treated as the
                    // m_XPSDevice address.
                    if (strInstrumentKey.Contains("TCPIP"))
                    {
                        isTcpIpKey = true; // we are going to deal with TcpIp then XPS association
                        // Key format: TCPIP::<address>::<port>::SOCKET
                        // or TCPIP1::<address>::<port>::<serial>::SOCKET
                        int i1 = 0;
                        // Splitting trace for "TCPIP::h::5001::SOCKET": the first "::" is found at
                        // 5, so part 0 is "TCPIP" and the scan resumes at 7. Part 1 is "h" and the
                        // scan resumes at 10. Part 2 is "5001" and the scan resumes at 16. No "::"
                        // follows, so part 3 is the remaining "SOCKET".
                        int ists = 0;
                        int i2 = 0;
                        int ipath = 0;
                        do
                        {
                            i2 = strInstrumentKey.IndexOf("::", ists);
                            if (i2 == -1) //last one
                            {
                                // The last part is whatever follows the final "::". It is stored
                                // only when non-empty, so a key ending in "::" leaves that slot
                                // unchanged.
                                ipath = strInstrumentKey.Length - ists;
                                if (ipath > 0)
                                {
                                    slipTCPIPKey[i1] = strInstrumentKey.Substring(ists, ipath);
                                }
                            }
                            else
                            {
                                ipath = i2 - ists;
                                slipTCPIPKey[i1] = strInstrumentKey.Substring(ists, ipath);
                                // Skips the two delimiter characters so the next search starts on
                                // the following part.
                                ists = i2 + 2; //skip 2 ::
                                i1++;
                            }
                        } while (i2 != -1 && i1 < 5);//5 max, 4 expected

                        if (slipTCPIPKey.Length >= 3)
                        {
                            // Part 1 is the address and part 2 the port. If part 2 is not a
                            // number, TryParse sets iTcpIpPort to 0.
                            strTcpIpIpAdress = slipTCPIPKey[1];
                            Int32.TryParse(slipTCPIPKey[2], out iTcpIpPort);
                        }
                    }
                    else
                    {
                        // Any non-TCPIP key initializes m_ConexDevice. With several such keys,
                        // each one re-initializes the same interface, and the last result wins.
                        bInitOk = InitApplet(strInstrumentKey, m_ConexDevice);
                        if (bInitOk)
                        {
                            // Comparison of saved LDS serial number with given serial...
                            if (string.IsNullOrEmpty(m_savedLDSSerialNumber))
                            {
                                // On the first connection no serial number is saved, so the
                                // device's number is recorded in the grid and in
                                // m_savedLDSSerialNumber. It reaches the file on the next grid
                                // save.
                                SaveLDSSerialNumberInXMLConfiguration(m_ConexDevice.FactorySerialNumber);
                            }
                            else if (m_savedLDSSerialNumber.CompareTo(m_ConexDevice.FactorySerialNumber) != 0)
                            {
                                // A saved serial number that differs from the connected device's
                                // number is treated as an unexpected unit, and the user decides
                                // whether to accept it.
                                DialogResult resDlg = MessageBox.Show(Resources.DeviceNotExpectedMessage, Resources.Warning, MessageBoxButtons.YesNo);
                                if (resDlg == DialogResult.Yes)
                                {
                                    // Accepting adopts the new unit's serial number for future
                                    // comparisons.
                                    SaveLDSSerialNumberInXMLConfiguration(m_ConexDevice.FactorySerialNumber);
                                }
                                else // DialogResult.No
                                {
                                    // Refusing marks initialization as failed, so the pages later
                                    // receive a null device and both interfaces are stopped.
                                    bInitOk = false;
                                    labelStatusBar.Text = Resources.DeviceNotExpected;
                                    listBoxStatus.Items.Clear();
                                    listBoxStatus.Text = Resources.DeviceNotExpected;
                                }
                            }
                            
                        }
                    }


                    // We are doing xps stuff if flag is true
                    if (bInitOk)
                    {
                        // bInitOk still holds the result of an earlier non-TCPIP key. So
                        // m_XPSDevice is initialized only if the m_ConexDevice key comes before
                        // the TCPIP key in parameter order and succeeded.
                        if (isTcpIpKey)
                        {
                            // Uses the address and port split from this same key. The user name
                            // output is not used.
                            bInitXPSOk = m_XPSDevice.InitializeApplet(strInstrumentKey, strTcpIpIpAdress, iTcpIpPort, out strXpsUserName);
                        }
                    }
                }
            }

            // call initinterface functions for all pages of conex applet
            if (bInitOk)
            {
                // Main and calibration receive the working device. The acquisition control
                // receives it below.
                m_Main.initializeInterface(m_ConexDevice, true);
                m_calibrationControl.initializeInterface(m_ConexDevice, true);
                
                // Same top-right client-corner computation as the LocationChanged handler, so the
                // calibration control has a position before the form first moves.
                Rectangle AppletBounds = new Rectangle();
                AppletBounds = this.RectangleToScreen(this.ClientRectangle);
                Point pAppletLocation = new Point();
                pAppletLocation.X = AppletBounds.X + AppletBounds.Width;
                pAppletLocation.Y = AppletBounds.Top;
                this.m_calibrationControl.m_AppletLocation = pAppletLocation;

                // The acquisition control gets m_XPSDevice only when its initialization succeeded;
                // otherwise it receives null for it.
                if (bInitXPSOk)
                {
                    m_acquisitionControl.initializeInterface(m_ConexDevice, m_XPSDevice, true);
                }
                else
                {
                    m_acquisitionControl.initializeInterface(m_ConexDevice, null, true);
                }
            }
            else
            {
                // On failure both interfaces are stopped and the pages receive null devices.
                if (m_ConexDevice != null) m_ConexDevice.StopApplet();
                if (m_XPSDevice != null) m_XPSDevice.StopApplet();
                m_Main.initializeInterface(null, false);
                m_calibrationControl.initializeInterface(null, true);
                m_acquisitionControl.initializeInterface(null, null, false);
            }
        }

        /// <summary>
        /// Occurs when the form loads. 
        /// </summary>
        private void ConexCONEXLDSApplet_Load(object sender, EventArgs e)
        {
            // Adds the grid built by ConfigureApplet to the setup panel, then fills the About
            // list. Both read state that StartApplet has prepared.
            FillSetupController();
            FillAboutDataGrid();
            // Takes the first AssemblyDescriptionAttribute. This expects the assembly to declare
            // one, since indexing an empty array throws.
            textBoxAboutHeader.Text = ((AssemblyDescriptionAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false)[0]).Description;
            // When connected, the laser state is read and the Main page is selected. When not
            // connected, the setup page is shown instead.
            if (!m_ConexDevice.m_CommunicationIsStopped)
            {
                m_ConexDevice.CheckLaserState();
                tabControl.SelectedTab = tabPageMain;
                // Called directly as well, so the page update and polling start do not depend on
                // the tab control raising Selected for this assignment.
                selectMainPage();
            }
            else
            {
                tabControl.SelectedTab = tabPageSetUp;
                selectConfigurationPage();
            }
        }

        /// <summary>
        /// Disables every page's buttons and shows the setup page, where the XML grid can still be
        /// edited without a device.
        /// </summary>
        private void DisableAllWhenNotCommunicating()
        {
            EnableButtons(false);
            tabControl.SelectedTab = tabPageSetUp;
        }

        /// <summary>
        /// Shows or hides the Main and Diagnostics pages together. With isX true and both pages
        /// missing, Main is inserted at index 1 and Diagnostics at index 2; with isX false, both
        /// are removed if present.
        /// </summary>
        public void UpdateTabVisible(bool isX)
        {
            int iPos = 1;
            if (!isX)
            {
                if (tabControl.TabPages.Contains(tabPageMain))
                {
                    tabControl.TabPages.Remove(tabPageMain);
                }
            }
            else
            {
                if (!tabControl.TabPages.Contains(tabPageMain))
                {
                    tabControl.TabPages.Insert(iPos, tabPageMain);
                }
                iPos++;
            }

            if (!isX)
            {
                if (tabControl.TabPages.Contains(tabPageDiagnostics))
                {
                    tabControl.TabPages.Remove(tabPageDiagnostics);
                }
            }
            else
            {
                if (!tabControl.TabPages.Contains(tabPageDiagnostics))
                {
                    tabControl.TabPages.Insert(iPos, tabPageDiagnostics);
                }
                iPos++;
            }
        }

        /// <summary>
        /// Stop polling and axes 
        /// </summary>
        private void Stop()
        {
            // Make sure it is stopped
            m_acquisitionControl.AbortAcquisitionXPSThread();
            
            // Stop polling and axes 
            if (m_ConexDevice != null)
            {
                // The acquisition thread is aborted before polling stops. CheckLaserState then
                // refreshes the laser state shown in the header.
                m_ConexDevice.StopPolling();
                m_ConexDevice.CheckLaserState();
            }
        }

        /// <summary>
        /// Stop polling and axes, save the current xml configuration for updating applet configuration at the next start up
        /// </summary>
        private void ConexCONEXLDSApplet_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any exception is discarded so closing goes on, in which case the configuration may
            // not be saved.
            try
            {
                // Stop runs before the save, so no polling or acquisition runs while the grid
                // writes its file.
                Stop();

                // Close calibration info
                m_calibrationControl.CloseCalibrationInfo();
                // save configuration xml file
                SaveXMLConfigurationToUpdateApplet();
                
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// stop the applet and therefore device interface
        /// </summary>
        private void ConexCONEXLDSApplet_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs after FormClosing has saved the configuration. This is the final shutdown of
            // the device interface.
            if (m_ConexDevice != null)
            {
                m_ConexDevice.StopApplet();
            }
            
        }


        /// <summary>
        /// On/Off laser button management 
        /// </summary>
        private void buttonLaser_Click(object sender, EventArgs e)
        {
            // A state of 1 means the laser is on, as in Device_LaserStateChanged. Switching off
            // needs no confirmation; switching on needs a Yes in the warning dialog.
            if (m_ConexDevice.CurrentLaserState == 1)
            {
                m_ConexDevice.SetCurrentLaserState(0);
            }
            else
            {
                DialogResult warningDlg = MessageBox.Show(Resources.WarningLaserClass2, Resources.Warning, MessageBoxButtons.YesNo);
                if (warningDlg == DialogResult.Yes)
                {
                    m_ConexDevice.SetCurrentLaserState(1);
                }
            }
            // The status is refreshed in every case, including when the user answered No, so the
            // header reflects the device's actual state.
            m_ConexDevice.UpdateControllerStatus();
        }

        /// <summary>
        /// Display the new light level value
        /// </summary>
        /// <param name="newLightLevel">current light level</param>
        private void Device_LightLevelChanged(double newLightLevel)
        {
            // Shown with one decimal in the current culture, e.g. 45.67 becomes "45.7".
            textBoxLightLevel.Text = newLightLevel.ToString("F1", CultureInfo.CurrentCulture.NumberFormat);
            // The cast truncates, e.g. 45.67 becomes 45. ProgressBar.Value throws
            // ArgumentOutOfRangeException outside Minimum..Maximum, which is 0..100 by default.
            progressBarLightLevel.Value = (int)(newLightLevel);
        }

        /// <summary>
        /// change the laser state led (on green if enabled else on gray)
        /// </summary>
        /// <param name="newLaserState">current laser state</param>
        private void Device_LaserStateChanged(int newLaserState)
        {
            // Both LED colors are set the same, so the LED shows a steady green or gray. The
            // button text names the action the next click performs.
            if (newLaserState == 1)
            {
                buttonLaser.Text = Resources.LabelButtonLaserOFF;
                stateLedLaser.OffColor = Color.Lime;
                stateLedLaser.OnColor = Color.Lime;
            }
            else
            {
                buttonLaser.Text = Resources.LabelButtonLaserON;
                stateLedLaser.OffColor = Color.Gray;
                stateLedLaser.OnColor = Color.Gray;
            }

        }
       
        /// <summary>
        /// change the communication state for the diagnostics page
        /// </summary>
        /// <param name="isStopped">current communication state</param>
        private void Device_ConnectionChanged(bool isStopped)
        {
            // A stopped link disables the Diagnostics buttons and switches the connection button
            // text to its connect form.
            EnableDiagnosticsPageButtons(!isStopped);
        }

        /// <summary>
        /// Fill the xml grid and add it to the tab control
        /// </summary>
        private void FillSetupController()
        {
            try
            {
                // The grid exists only if ConfigureApplet built it; otherwise a message box
                // reports it.
                if (m_xmlGridsetup != null)
                {
                    m_xmlGridsetup.Dock = DockStyle.Fill;
                    panelSetUp.Controls.Add(m_xmlGridsetup);
                }
                else
                {
                    MessageBox.Show("m_xmlGridsetup is null");
                }
            }
            catch (ArgumentException ex)
            {
                //Inform user::
                InsertTextInStatusListBox(Resources.Error_Config_File + ex.Message); // inform the user
                // Only ArgumentException is handled here, for example from adding the control to
                // the panel.
                if (ConexLog != null)
                {
                    ConexLog.Error(LogSource, Resources.Error_Config_File + ex.Message);
                }
            }
        }

        private void ReadInitializationFile()
        {
            // Reads the shared INI file from its full path into m_iniConfigFile.
            m_iniConfigFile.Load(m_configurationINIFullPath);
        }

        private void CreateNewSection(string sectionName)
        {
            // Writes the device's instrument key and factory serial number into the named section,
            // then saves the INI file immediately.
            m_iniConfigFile.AddSection(sectionName).AddKey("DeviceKey").Value = m_ConexDevice.InstrumentKey;
            m_iniConfigFile.AddSection(sectionName).AddKey("LDSSerialNumber").Value = m_ConexDevice.FactorySerialNumber;
            m_iniConfigFile.Save(m_configurationINIFullPath);
        }

        
        private void SaveNewConfiguration(string sectionName, string keyName, string strValue)
        {
            // Sets one key and saves the file at once.
            m_iniConfigFile.SetKeyValue(sectionName, keyName, strValue);
            m_iniConfigFile.Save(m_configurationINIFullPath);
        }

        private void DeleteSection(string sectionName)
        {
            // Changes only the in-memory INI. A later Save writes the removal to disk.
            m_iniConfigFile.RemoveSection(sectionName);
        }

        /// <summary>
        ///  on save button hit, save xml configuration in order to change applet config for the next start up
        /// </summary>
        private void buttonSetupSave_Click(object sender, EventArgs e)
        {
            // Same path that FormClosing uses, so settings edited in the grid take effect without
            // restarting.
            SaveXMLConfigurationToUpdateApplet();
        }


        #region xml configuration file functions
        /// <summary>
        /// Reads the XML configuration file
        /// </summary>
        private void ReadXMLConfigurationFile()
        {
            try
            {
                // Returns the shared ConfigurationManager instance, which then loads this
                // caption's file.
                m_configManager = Pelrevan.CONEXLDS.ConfigurationManager.GetInstance();
                if (m_configManager != null)
                {
                    // Copies the default file again in case the per-caption file was removed after
                    // ConfigureApplet ran.
                    if (!File.Exists(m_configurationXMLFullPath))
                    {
                        File.Copy(m_configurationXMLDefaultFullPath, m_configurationXMLFullPath);
                    }
                           
                    // Load the typed XSD object model for the XML configuration file
                    m_configManager.loadConfiguration(m_configurationXMLFullPath);
                    // Set configuration
                    //Conex properties
                    if (m_ConexDevice != null)
                    {
                        // The polling interval is passed to the device. It is also used further
                        // down as the acquisition delay.
                        m_ConexDevice.ConfigPollingInterval = m_configManager.Config.InstrumentInformation.PollingInterval;

                        // XML enums become booleans: the negative direction sets true, any other
                        // value false. The inverse orientation is mapped the same way.
                        m_ConexDevice.NegativeDirectionX = (m_configManager.Config.LDS.XDirection == XSD.Direction.negative) ? true : false;
                        m_ConexDevice.NegativeDirectionY = (m_configManager.Config.LDS.YDirection == XSD.Direction.negative) ? true : false;
                        m_ConexDevice.InverseOrientation = (m_configManager.Config.LDS.XYOrientation == XSD.Orientation.inverse) ? true : false;

                        // A new array is handed to the device rather than an existing one being
                        // refilled.
                        double[] minPositions = new double[2];
                        minPositions[0] = m_configManager.Config.Charts.Positions.XMin;
                        minPositions[1] = m_configManager.Config.Charts.Positions.YMin;
                        m_ConexDevice.UserPositionMin = minPositions;

                        // maxPositions is a separate array from minPositions, so the max values
                        // do not overwrite the array already passed as UserPositionMin, and the
                        // swap below affects only the max values.
                        double[] maxPositions = new double[2];
                        maxPositions[0] = m_configManager.Config.Charts.Positions.XMax;
                        maxPositions[1] = m_configManager.Config.Charts.Positions.YMax;
                        m_ConexDevice.UserPositionMax = maxPositions;

                        // With inverse orientation, X and Y max are exchanged after the
                        // assignment, in the max array.
                        if (m_ConexDevice.InverseOrientation)
                        {
                            double dTemp = maxPositions[1];
                            maxPositions[1] = maxPositions[0];
                            maxPositions[0] = dTemp;
                        }

                        // Loads all 13 slots from the XML into the device, so the setup page can
                        // decode them later.
                        GetLDSConfigFromXMLConfiguration();
                        // Kept for the serial-number comparison that SetInstruments performs after
                        // initialization.
                        m_savedLDSSerialNumber = m_configManager.Config.LDSInformation.LDSSerialNumber;
                        // The names must be on the device before UpdateAxisNames runs, because the
                        // pages read them from it.
                        m_ConexDevice.AxisNameX = m_configManager.Config.LDS.XAxisName;
                        m_ConexDevice.AxisNameY = m_configManager.Config.LDS.YAxisName;
						
						// Update the axis names
                        m_Main.UpdateAxisNames();
                        m_acquisitionControl.UpdateAxisNames();
                    }

                    // Main page properties
                    m_Main.BufferDepth = m_configManager.Config.Charts.Configuration.BufferDepth;

                    // Acquisition properties
                    m_acquisitionControl.CurrentFolder = m_assemblyPath;
                    // Enum member names cannot contain dots, so underscores are turned back into
                    // dots: a member named A_B becomes the input name "A.B".
                    m_acquisitionControl.ExternalTriggerDigitalInputName = m_configManager.Config.XPS.XPSDataLogger.ExternalTrigger.ToString().Replace('_', '.');
                    m_acquisitionControl.AnalogInputNameForX = m_configManager.Config.XPS.XPSDataLogger.XAnalogInput.ToString().Replace('_', '.');
                    m_acquisitionControl.AnalogInputNameForY = m_configManager.Config.XPS.XPSDataLogger.YAnalogInput.ToString().Replace('_', '.');
                    // The acquisition delay equals the polling interval from the instrument
                    // section.
                    m_acquisitionControl.Delay = m_configManager.Config.InstrumentInformation.PollingInterval;

                    // Calibration properties
                    m_calibrationControl.KitReferenceAngle = m_configManager.Config.LDSPerformanceVerification.PerformanceVerificationKit.ReferenceAngleValue;
                    // The verification kit's reference angle and serial number are passed to the
                    // calibration control.
                    m_calibrationControl.KitSerialNumber = m_configManager.Config.LDSPerformanceVerification.PerformanceVerificationKit.KitSerialNumber;

                }
            }

            catch (System.IO.DirectoryNotFoundException dx)
            {
                // Only directory and IO errors are caught here. Other exceptions reach
                // ConfigureApplet's handler when called from there.
                InsertTextInStatusListBox(Resources.Error_Path + dx.Message); // inform the user
                if (ConexLog != null)
                {
                    ConexLog.Error(LogSource, Resources.Error_Path + dx.Message);
                }
            }
            catch (System.IO.IOException Ix)
            {
                // Inform user::
                InsertTextInStatusListBox(Resources.Error_Path + Ix.Message); // inform the user
                if (ConexLog != null)
                {
                    ConexLog.Error(LogSource, Resources.Error_Path + Ix.Message);
                }
 
            }
        }
        /// <summary>
        /// save xml configuration and make changes to accordingly do by the user
        /// </summary>
        private void SaveXMLConfigurationToUpdateApplet()
        {
            // Needs both the loaded model and the grid. Without either one, nothing is saved or
            // reapplied.
            if (m_configManager != null && m_xmlGridsetup != null)
            {
                // The grid writes its document to the file first, then the model is reloaded from
                // that file. The values applied below therefore come from what was just saved, so
                // this order must stay.
                m_xmlGridsetup.BtnSave_Click();
                m_configManager.loadConfiguration(m_configurationXMLFullPath);
                
                // The save is reported both in the status list and in the status bar.
                InsertTextInStatusListBox(Resources.Config_Save);
                labelStatusBar.Text =  Resources.Config_Save;
                
                if (ConexLog != null)
                {
                    // Refreshes the log level from the reloaded configuration, so a level edited
                    // in the grid takes effect at once.
                    Diagnostics.Logging.Applet.LogManager.Instance.SetBaseProperty(
                        ConexLog, "loggingLevel",
                        ((int)m_configManager.Config.LoggingConfiguration.Level).ToString());

                    ConexLog.Info(LogSource, Resources.Config_Save + Resources.Load_Config);
                }

                #region Applet configuration manage
                // LDS properties polling
                // instrumentinformation.pollinginterval
                if (m_ConexDevice != null)
                {
                    // Reapplies the same mappings as ReadXMLConfigurationFile. Slot strings and
                    // the serial number are not reloaded on this path.
                    if (m_ConexDevice.ConfigPollingInterval != m_configManager.Config.InstrumentInformation.PollingInterval)
                    {
                        m_ConexDevice.ConfigPollingInterval = m_configManager.Config.InstrumentInformation.PollingInterval;
                    }
                    //lds.xdirection
                    m_ConexDevice.NegativeDirectionX = (m_configManager.Config.LDS.XDirection == XSD.Direction.negative) ? true : false;
                    //lds.ydirection
                    m_ConexDevice.NegativeDirectionY = (m_configManager.Config.LDS.YDirection == XSD.Direction.negative) ? true : false;
                    //lds.xyorietation
                    m_ConexDevice.InverseOrientation = (m_configManager.Config.LDS.XYOrientation == XSD.Orientation.inverse) ? true : false;
                    //Charts.positions userpositionmin[x min,y min]
                    double[] minPositions = new double[2];
                    // Fresh arrays are built for the new limits, as in ReadXMLConfigurationFile.
                    minPositions[0] = m_configManager.Config.Charts.Positions.XMin;
                    minPositions[1] = m_configManager.Config.Charts.Positions.YMin;
                    m_ConexDevice.UserPositionMin = minPositions;
                    //Charts.positions userpositionmax[x max,y max]
                    double[] maxPositions = new double[2];
                    maxPositions[0] = m_configManager.Config.Charts.Positions.XMax;
                    maxPositions[1] = m_configManager.Config.Charts.Positions.YMax;
                    m_ConexDevice.UserPositionMax = maxPositions;
                    
                    if (m_ConexDevice.InverseOrientation)
                    {
                        double dTemp = maxPositions[1];
                        maxPositions[1] = maxPositions[0];
                        maxPositions[0] = dTemp;
                    }

                    // Axis names are copied only when they changed.
                    if (m_ConexDevice.AxisNameX != m_configManager.Config.LDS.XAxisName)
                    {
                        m_ConexDevice.AxisNameX = m_configManager.Config.LDS.XAxisName;
                    }
                    if (m_ConexDevice.AxisNameY != m_configManager.Config.LDS.YAxisName)
                    {
                        m_ConexDevice.AxisNameY = m_configManager.Config.LDS.YAxisName;
                    }
                    
                    // Update the instrument and the chart max with user max value
					m_Main.UpdateAxisNames();
                    m_acquisitionControl.UpdateAxisNames();
                    m_Main.UpdateMax();
                    m_acquisitionControl.UpdateMax();

                    // Acquisition delay and kit data are refreshed from the reloaded model.
                    m_acquisitionControl.Delay = m_configManager.Config.InstrumentInformation.PollingInterval;
                    
                    m_calibrationControl.KitReferenceAngle = m_configManager.Config.LDSPerformanceVerification.PerformanceVerificationKit.ReferenceAngleValue;
                    
                    m_calibrationControl.KitSerialNumber = m_configManager.Config.LDSPerformanceVerification.PerformanceVerificationKit.KitSerialNumber;
                    
                }

                // BufferDepth is reassigned only when it differs from the saved value.
                if (m_Main.BufferDepth != m_configManager.Config.Charts.Configuration.BufferDepth)
                {
                    m_Main.BufferDepth = m_configManager.Config.Charts.Configuration.BufferDepth;
                }
                #endregion
            }
        }

        /// <summary>
        /// save into xmlconfiguration the conex configuration
        /// </summary>
        /// <param name="index">configuration index</param>
        /// <param name="strLDSConfig">configuration</param>
        private void SaveLDSConfigInXMLConfiguration(int index, string strLDSConfig)
        {
            // Maps a slot index to its attribute in the grid's document. User slot i becomes
            // Configuration{i-2}, e.g. slot 5 becomes Configuration3. Indices outside 0..12 are
            // ignored. Only the in-memory document changes; the file is written on the next grid
            // save.
            switch (index)
            {
                case 0: // Factory config
                    m_xmlGridsetup.XmlGridDocument.RootNode.XmlNode["LDSUnitConfiguration"].Attributes["ConfigurationFactory"].Value = strLDSConfig;
                    break;
                case 1: // Arc sec
                    m_xmlGridsetup.XmlGridDocument.RootNode.XmlNode["LDSUnitConfiguration"].Attributes["ConfigurationArcSec"].Value = strLDSConfig;
                    break;
                case 2: // MDeg
                    m_xmlGridsetup.XmlGridDocument.RootNode.XmlNode["LDSUnitConfiguration"].Attributes["ConfigurationMDeg"].Value = strLDSConfig;
                    break;
                case 3: // User configuration 1
                    m_xmlGridsetup.XmlGridDocument.RootNode.XmlNode["LDSUnitConfiguration"].Attributes["Configuration1"].Value = strLDSConfig;
                    break;
                case 4: // User configuration 2
                    m_xmlGridsetup.XmlGridDocument.RootNode.XmlNode["LDSUnitConfiguration"].Attributes["Configuration2"].Value = strLDSConfig;
                    break;
                case 5: // User configuration 3
                    m_xmlGridsetup.XmlGridDocument.RootNode.XmlNode["LDSUnitConfiguration"].Attributes["Configuration3"].Value = strLDSConfig;
                    break;
                case 6: // User configuration 4
                    m_xmlGridsetup.XmlGridDocument.RootNode.XmlNode["LDSUnitConfiguration"].Attributes["Configuration4"].Value = strLDSConfig;
                    break;
                case 7: // User configuration 5
                    m_xmlGridsetup.XmlGridDocument.RootNode.XmlNode["LDSUnitConfiguration"].Attributes["Configuration5"].Value = strLDSConfig;
                    break;
                case 8: // User configuration 6
                    m_xmlGridsetup.XmlGridDocument.RootNode.XmlNode["LDSUnitConfiguration"].Attributes["Configuration6"].Value = strLDSConfig;
                    break;
                case 9: // User configuration 7
                    m_xmlGridsetup.XmlGridDocument.RootNode.XmlNode["LDSUnitConfiguration"].Attributes["Configuration7"].Value = strLDSConfig;
                    break;
                case 10: // User configuration 8
                    m_xmlGridsetup.XmlGridDocument.RootNode.XmlNode["LDSUnitConfiguration"].Attributes["Configuration8"].Value = strLDSConfig;
                    break;
                case 11: // User configuration 9
                    m_xmlGridsetup.XmlGridDocument.RootNode.XmlNode["LDSUnitConfiguration"].Attributes["Configuration9"].Value = strLDSConfig;
                    break;
                case 12: // User configuration 10
                    m_xmlGridsetup.XmlGridDocument.RootNode.XmlNode["LDSUnitConfiguration"].Attributes["Configuration10"].Value = strLDSConfig;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// extract from xmlconfiguration the conex configuration
        /// </summary>
        private void GetLDSConfigFromXMLConfiguration()
        {
            // Reverse of the mapping in SaveLDSConfigInXMLConfiguration, loading every one of the
            // 13 attributes into the matching device slot.
            if (m_ConexDevice != null && m_configManager != null)
            {
                m_ConexDevice.AddUserLDSConfiguration(0, m_configManager.Config.LDSUnitConfiguration.ConfigurationFactory);
                m_ConexDevice.AddUserLDSConfiguration(1, m_configManager.Config.LDSUnitConfiguration.ConfigurationArcSec);
                m_ConexDevice.AddUserLDSConfiguration(2, m_configManager.Config.LDSUnitConfiguration.ConfigurationMDeg);
                m_ConexDevice.AddUserLDSConfiguration(3, m_configManager.Config.LDSUnitConfiguration.Configuration1);
                m_ConexDevice.AddUserLDSConfiguration(4, m_configManager.Config.LDSUnitConfiguration.Configuration2);
                m_ConexDevice.AddUserLDSConfiguration(5, m_configManager.Config.LDSUnitConfiguration.Configuration3);
                m_ConexDevice.AddUserLDSConfiguration(6, m_configManager.Config.LDSUnitConfiguration.Configuration4);
                m_ConexDevice.AddUserLDSConfiguration(7, m_configManager.Config.LDSUnitConfiguration.Configuration5);
                m_ConexDevice.AddUserLDSConfiguration(8, m_configManager.Config.LDSUnitConfiguration.Configuration6);
                m_ConexDevice.AddUserLDSConfiguration(9, m_configManager.Config.LDSUnitConfiguration.Configuration7);
                m_ConexDevice.AddUserLDSConfiguration(10, m_configManager.Config.LDSUnitConfiguration.Configuration8);
                m_ConexDevice.AddUserLDSConfiguration(11, m_configManager.Config.LDSUnitConfiguration.Configuration9);
                m_ConexDevice.AddUserLDSConfiguration(12, m_configManager.Config.LDSUnitConfiguration.Configuration10);
            }
        }

        /// <summary>
        /// save into xmlconfiguration all conex configuration
        /// </summary>
        private void SaveAllLDSConfigInXMLConfiguration()
        {
            // Writes back only user slots 3..12. The three fixed attributes are never written by
            // this method.
            if (m_ConexDevice != null && m_xmlGridsetup != null)
            {
                m_xmlGridsetup.XmlGridDocument.RootNode.XmlNode["LDSUnitConfiguration"].Attributes["Configuration1"].Value = m_ConexDevice.GetUserLDSConfigurationFromIndex(3);
                m_xmlGridsetup.XmlGridDocument.RootNode.XmlNode["LDSUnitConfiguration"].Attributes["Configuration2"].Value = m_ConexDevice.GetUserLDSConfigurationFromIndex(4);
                m_xmlGridsetup.XmlGridDocument.RootNode.XmlNode["LDSUnitConfiguration"].Attributes["Configuration3"].Value = m_ConexDevice.GetUserLDSConfigurationFromIndex(5);
                m_xmlGridsetup.XmlGridDocument.RootNode.XmlNode["LDSUnitConfiguration"].Attributes["Configuration4"].Value = m_ConexDevice.GetUserLDSConfigurationFromIndex(6);
                m_xmlGridsetup.XmlGridDocument.RootNode.XmlNode["LDSUnitConfiguration"].Attributes["Configuration5"].Value = m_ConexDevice.GetUserLDSConfigurationFromIndex(7);
                m_xmlGridsetup.XmlGridDocument.RootNode.XmlNode["LDSUnitConfiguration"].Attributes["Configuration6"].Value = m_ConexDevice.GetUserLDSConfigurationFromIndex(8);
                m_xmlGridsetup.XmlGridDocument.RootNode.XmlNode["LDSUnitConfiguration"].Attributes["Configuration7"].Value = m_ConexDevice.GetUserLDSConfigurationFromIndex(9);
                m_xmlGridsetup.XmlGridDocument.RootNode.XmlNode["LDSUnitConfiguration"].Attributes["Configuration8"].Value = m_ConexDevice.GetUserLDSConfigurationFromIndex(10);
                m_xmlGridsetup.XmlGridDocument.RootNode.XmlNode["LDSUnitConfiguration"].Attributes["Configuration9"].Value = m_ConexDevice.GetUserLDSConfigurationFromIndex(11);
                m_xmlGridsetup.XmlGridDocument.RootNode.XmlNode["LDSUnitConfiguration"].Attributes["Configuration10"].Value = m_ConexDevice.GetUserLDSConfigurationFromIndex(12);
            }
        }

        /// <summary>
        /// Save lds serial number into xmlconfiguration
        /// </summary>
        /// <param name="strSerialNumber">LDS serial Number</param>
        private void SaveLDSSerialNumberInXMLConfiguration(string strSerialNumber)
        {
            // The field and the grid attribute are updated together so the next comparison uses
            // the same value. Without a grid, the field stays unchanged as well.
            if (m_xmlGridsetup != null)
            {
                m_savedLDSSerialNumber = strSerialNumber;
                m_xmlGridsetup.XmlGridDocument.RootNode.XmlNode["LDSInformation"].Attributes["LDSSerialNumber"].Value = strSerialNumber;
            }
        }
        
        #endregion

        #endregion

        #region tab page update

        /// <summary>
        /// Launch the adequate action when a tab control is selected
        /// </summary>
        private void tabControl_Selected(object sender, TabControlEventArgs e)
        {
            // The event argument is not used; the dispatch is based on the current SelectedTab.
            tabPageSelect(true);
        }

        /// <summary>
        /// Main, Acquisition, Calibration and About run with polling on. Setup, Parameters and
        /// Diagnostics stop polling, and any other tab stops it too. The bSelectedTab argument is
        /// not read.
        /// </summary>
        private void tabPageSelect(bool bSelectedTab)
        {
            if (tabControl.SelectedTab == tabPageDiagnostics)
            {
                selectDiagnosticsPage();
            }
            else if (tabControl.SelectedTab == tabPageCalibration)
            {
                selectCalibrationPage();
            }
            else if (tabControl.SelectedTab == tabPageMain)
            {
                selectMainPage();
            }
            else if (tabControl.SelectedTab == tabPageAcquisition)
            {
                selectAcquisitionPage();
            }
            else if (tabControl.SelectedTab == tabPageParameters)
            {
                selectParametersPage();
            }
            else if (tabControl.SelectedTab == tabPageSetUp)
            {
                selectConfigurationPage();
            }
            else if (tabControl.SelectedTab == tabPageAbout)
            {
                selectAboutPage();
            }
            else
            {
                updatePage(POLLING_DISABLE, CONFIGURATION_NO);
            }
        }
        
        /// <summary>
        /// The XML grid is edited with polling stopped.
        /// </summary>
        private void selectConfigurationPage()
        {
            updatePage(POLLING_DISABLE, CONFIGURATION_NO);
        }

        /// <summary>
        /// Reads the device range and applies it as the chart maximum on both chart pages before
        /// polling restarts.
        /// </summary>
        private void selectMainPage()
        {
            int range = m_ConexDevice.GetRange();
            m_Main.UpdateMaxWithUserRange(range);
            m_acquisitionControl.UpdateMaxWithUserRange(range);
            updatePage(POLLING_ENABLE, CONFIGURATION_NO);
        }

        /// <summary>
        /// Calibration dates are refreshed each time the tab is shown.
        /// </summary>
        private void selectCalibrationPage()
        {
            updatePage(POLLING_ENABLE, CONFIGURATION_NO);
            m_calibrationControl.LastDate = m_ConexDevice.FactoryCalibrationDate;
            m_calibrationControl.NextDate = m_ConexDevice.FactoryCalibrationNextDate;
        }

        /// <summary>
        /// Same range refresh as selectMainPage, so both chart pages agree whichever tab is opened
        /// first.
        /// </summary>
        private void selectAcquisitionPage()
        {
            int range = m_ConexDevice.GetRange();
            m_Main.UpdateMaxWithUserRange(range);
            m_acquisitionControl.UpdateMaxWithUserRange(range);
            updatePage(POLLING_ENABLE, CONFIGURATION_NO);
        }

        /// <summary>
        /// Polling is stopped before the slots and the current filter and gain values are read from
        /// the device.
        /// </summary>
        private void selectParametersPage()
        {
            updatePage(POLLING_DISABLE, CONFIGURATION_NO);
            InitializeSetupPage();
            GetCurrentParameters();
        }

        private void selectDiagnosticsPage()
        {
            // Polling is stopped so that typed commands are the only traffic on the link.
            updatePage(POLLING_DISABLE, CONFIGURATION_NO);
        }

        private void selectAboutPage()
        {
            updatePage(POLLING_ENABLE, CONFIGURATION_NO);
        }

        /// <summary>
        /// Does nothing unless the device is connected. For the Setup tab the trace is: polling
        /// stops, the light header is hidden, the laser header is shown, configuration mode is
        /// exited, and the status is read once. For Main, configuration mode is exited and polling
        /// restarts with both headers shown.
        /// </summary>
        private void updatePage(bool bPolling, bool bConfiguration)
        {
            if (m_ConexDevice != null && m_ConexDevice.m_CommunicationIsStopped == false)
            {
                // When polling is off, status and positions are read once before any change, so
                // the header starts from current values.
                if (m_ConexDevice != null && m_ConexDevice.m_pollingFlag == false)
                {
                    m_ConexDevice.UpdateControllerStatus();
                    m_ConexDevice.UpdatePositionsAndLaserPower();
                }

                // Configuration mode hides the laser header and later turns the laser off before
                // entering configuration.
                if (bConfiguration == CONFIGURATION_YES)
                {
                    showWaitingMessage(true);
                    showLaserHeader(false);
                }

                // Stopping polling also hides the light level, since it would no longer update.
                if (bPolling == POLLING_DISABLE)
                {
                    m_ConexDevice.StopPolling();
                    showLightHeader(false);
                }

                if (bConfiguration == CONFIGURATION_YES)
                {
                    m_ConexDevice.SetCurrentLaserState(0); //laser OFF
                    m_ConexDevice.UpdateControllerStatus();
                    bool bRet = m_ConexDevice.GoToConfiguration();
                }
                else
                {
                    // Every non-configuration page calls ExitConfiguration, so a tab change always
                    // leaves configuration mode.
                    showLaserHeader(true);//permit to have normal laser led behavior when not in configuration
                    m_ConexDevice.ExitConfiguration();
                }
                showWaitingMessage(false);

                // Without polling, the status and positions are read once so the display does not
                // stay stale.
                if (bPolling == POLLING_ENABLE)
                {
                    m_ConexDevice.StartPolling();
                    showLaserHeader(true);
                    showLightHeader(true);
                }
                else
                {
                    m_ConexDevice.UpdateControllerStatus();
                    m_ConexDevice.UpdatePositionsAndLaserPower();
                }
            }
        }

        private void showWaitingMessage(bool visibled)
        {
        }

        /// <summary>
        /// Shows or hides the laser icon, button and LED together.
        /// </summary>
        private void showLaserHeader(bool visibled)
        {
            pictureBoxLaserIcon.Visible = visibled;
            buttonLaser.Visible = visibled;
            stateLedLaser.Visible = visibled;
        }

        /// <summary>
        /// Shows or hides the light-level label, value, percent sign and bar together.
        /// </summary>
        private void showLightHeader(bool visibled)
        {
            labelLightLevel.Visible = visibled;
            labelPercent.Visible = visibled;
            textBoxLightLevel.Visible = visibled;
            progressBarLightLevel.Visible = visibled;
        }

        #endregion


        #region diagnostics

        #region Events

        private void textBoxCommand_TextChanged(object sender, EventArgs e)
        {
            // Text made only of whitespace, such as "   ", keeps Send disabled.
            if (textBoxCommand.Text.Trim() == string.Empty)
            {
                buttonSend.Enabled = false;
            }
            else
            {
                buttonSend.Enabled = true;
            }
        }

        /// <summary>
        /// Clear the command history, the command and the response controls
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            // Clears the history, the command box and the response log. Nothing is sent to the
            // device.
            listBoxCommandHistory.Items.Clear();
            textBoxCommand.Text = string.Empty;
            richTextBoxResponse.Text = string.Empty;
        }

        /// <summary>
        /// Try to connect/disconnect instrument
        /// </summary>
        private void buttonConnection_Click(object sender, EventArgs e)
        {
            // When stopped, a successful Connect enables the buttons and starts polling. When
            // connected, the buttons are disabled and polling stops before the link closes, so no
            // poll runs on a closing link.
            if (m_ConexDevice.IsCommunicationStopped)
            {
                if (m_ConexDevice != null)
                {
                    // Connect to the instrument
                    if (m_ConexDevice.Connect())
                    {
                        EnableButtons(true);
                        // Start polling and axes
                        m_ConexDevice.StartPolling();  
                    }
                }
            }
            else
            {
                if (m_ConexDevice != null)
                {
                    // Disable buttons
                    EnableButtons(false);

                    // Stop polling and axes 
                    m_ConexDevice.StopPolling();

                    m_ConexDevice.Disconnect();
                }
            }
        }

        /// <summary>
        /// call the send method
        /// </summary>
        private void buttonSend_Click(object sender, EventArgs e)
        {
            // Sends through m_ConexDevice, the only device wired to the Diagnostics page.
            Send(m_ConexDevice);
        }

        /// <summary>
        /// send the command written in the edit box of the LDS applet and write the response into the historic
        /// </summary>
        /// <param name="dev">LDS device interface</param>
        private void Send(DeviceInterfaceLDS dev)
        {
            try
            {
                string strResponse = string.Empty;

                // Nothing is sent while communication is stopped, but the command box is still
                // cleared below.
                if (m_ConexDevice.IsCommunicationStopped == false)
                {
                    // A return of 0 means success, which DisplayResponse colors green; any other
                    // value is shown red.
                    int successResp = dev.WriteCommand(textBoxCommand.Text, ref strResponse);

                    DisplayResponse(dev.ShortName, textBoxCommand.Text, strResponse, successResp);

                    // History entries have the form "shortname:command". The history click handler
                    // strips everything up to the first colon to recover the command.
                    InsertTextInCommandHistoryListBox(dev.ShortName + ":" + textBoxCommand.Text.Trim());
                    // Case-sensitive substring tests, checked in order. Text containing "PW"
                    // blocks the UI thread 4000 ms, text containing "RS" blocks 5000 ms, and "LB"
                    // gets no wait; each then refreshes the status. A command containing both "PW"
                    // and "RS" gets only the 4000 ms wait.
                    if (textBoxCommand.Text.Contains("PW"))
                    {
                       Thread.Sleep(4000);
                       dev.UpdateControllerStatus();
                    }
                    else if (textBoxCommand.Text.Contains("RS"))
                    {
                        Thread.Sleep(5000);
                        dev.UpdateControllerStatus();
                    }
                    else if (textBoxCommand.Text.Contains("LB"))
                    {
                        dev.UpdateControllerStatus();
                    }

                    // Check the error status
                    dev.CheckErrorInCommand(string.Empty, string.Empty, string.Empty, textBoxCommand.Text);
                }

                // Cleared whether or not anything was sent, so the Send button disables itself
                // through TextChanged.
                textBoxCommand.Text = string.Empty;
            }
            catch (Exception ex)
            {
                // Failures are only logged, and only when a log exists. The user sees no message.
                if (ConexLog != null)
                {
                    ConexLog.Error(LogSource, "Exception occured when sending command to instrument. Message = " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Go to the default scripts folder and start Open File Dialog.
        /// </summary>
        private void buttonSendFileCmdsX_Click(object sender, EventArgs e)
        {
            buttonSendFileCmds();
        }

        private void buttonSendFileCmds()
        {
            // The Diagnostics buttons stay disabled for the whole run, including while the file
            // dialog is open.
            EnableDiagnosticsPageButtons(false);
            // Scripts live under the same parent folder as Config, e.g. ...\App\Scripts\.
            string startDirectory = Directory.GetParent(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)).FullName;
            startDirectory += "\\Scripts\\";
            openFileDialogSendFileCmd.InitialDirectory = startDirectory;
            // Only .txt files are offered in the dialog.
            openFileDialogSendFileCmd.Filter = "txt files (*.txt)|*.txt";
            DialogResult dlgres = openFileDialogSendFileCmd.ShowDialog();
            if (dlgres == DialogResult.OK)
            {
                ReadCommandFile(openFileDialogSendFileCmd.FileName, m_ConexDevice);
                textBoxCommand.Text = string.Empty; // Clear the command edit box
            }
            // Re-enabling goes through EnableDiagnosticsPageButtons, which still leaves Send
            // disabled when disconnected or the box is empty.
            EnableDiagnosticsPageButtons(true);
        }

        /// <summary>
        /// Read the given file and send each line to the LDS
        /// </summary>
        /// <param name="file">command file path</param>
        /// <param name="dev">LDS device interface</param>
        private void ReadCommandFile(string file, DeviceInterfaceLDS dev)
        {
            // Each line is sent exactly as read, including empty lines. Unlike Send, no connection
            // test is made first.
            string strCommand = "";
            StreamReader objReader = null;

            try
            {
                objReader = new StreamReader(file);

                InsertTextInStatusListBox(Resources.Reading_Command_File);

                if (ConexLog != null)
                {
                    ConexLog.Info(LogSource, Resources.Reading_Command_File);
                }

                // Every line follows the same PW/RS/LB wait rules as Send, then its response is
                // logged and shown.
                while (!objReader.EndOfStream)
                {
                    // Read the line
                    strCommand = objReader.ReadLine();
                    
                    string strResponse = "";

                    int successResp = dev.WriteCommand(strCommand, ref strResponse);
                    if (strCommand.Contains("PW"))
                    {
                        Thread.Sleep(4000);
                        dev.UpdateControllerStatus();
                    }
                    else if (strCommand.Contains("RS"))
                    {
                        Thread.Sleep(5000);
                        dev.UpdateControllerStatus();
                    }
                    else if (strCommand.Contains("LB"))
                    {
                        dev.UpdateControllerStatus();
                    }

                    if (ConexLog != null)
                    {
                        ConexLog.Info(LogSource, Resources.Executing_Command + strCommand);
                    }

                    DisplayResponse(dev.ShortName, strCommand, strResponse, successResp);

                    // The configured delay runs between lines but not after the last one. For
                    // three lines and a 500 ms delay, there are two pauses, about 1 s plus any
                    // PW/RS waits. DoEvents keeps the window repainting while the loop blocks.
                    if (objReader.EndOfStream == false)
                    {
                        Application.DoEvents();
                        // Thread.Sleep takes milliseconds, so Diagnostics.Delay is read as
                        // milliseconds. Requires m_configManager to be loaded.
                        Thread.Sleep(m_configManager.Config.Diagnostics.Delay);
                    }
                }
                // The finally block closes the reader again on both success and error paths.
                objReader.Close();
            }
            catch (System.IO.FileNotFoundException FNFx)
            {
                // Errors opening or reading the file are reported in the status list and logged.
                // Lines sent before the error stay sent.
                InsertTextInStatusListBox(Resources.Error_FileOpen); // Inform user

                if (ConexLog != null)
                {
                    ConexLog.Error(LogSource, Resources.Error_FileOpen + FNFx.Message);
                }
            }
            catch (System.IO.IOException Ix)
            {
                InsertTextInStatusListBox(Resources.Error_FileOpen); // Inform user
                if (ConexLog != null)
                {
                    ConexLog.Error(LogSource, Resources.Error_FileOpen + Ix.Message);
                }
            }
            finally
            {
                if (objReader != null)
                {
                    objReader.Close();
                }
            }
        }

        #region Buttons Utilities
        /// <summary>
        /// Toggles Connect/Disconnect text.
        /// </summary>
        /// <param name="bEnabled">flag to indicate if buttons are accessible</param>
        public void EnableDiagnosticsPageButtons(bool bEnabled)
        {
            // The button text names the next action: enabled state means connected, so it reads
            // "Disconnect".
            if (bEnabled == true)
            {
                buttonConnection.Text = Resources.Disconnect;
                // Send needs both a live link and non-blank text, matching the rule in
                // textBoxCommand_TextChanged.
                buttonSend.Enabled = !m_ConexDevice.m_CommunicationIsStopped && !string.IsNullOrEmpty(textBoxCommand.Text.Trim());
                buttonSendFileCmdsX.Enabled = !m_ConexDevice.m_CommunicationIsStopped;
            }
            else
            {
                buttonConnection.Text = Resources.Connect;
                buttonSend.Enabled = false;
                buttonSendFileCmdsX.Enabled = false;
            }
        }

        /// <summary>
        /// Toggles the setup buttons as a group. EnableButtonsSetupPage covers these plus
        /// buttonConfigSetVolatile.
        /// </summary>
        private void EnableSetupPageButtons(bool bEnabled)
        {
            buttonConfigSave.Enabled = bEnabled;
            buttonConfigRemove.Enabled = bEnabled;
            buttonConfigRemoveAll.Enabled = bEnabled;
            buttonConfigSaveAs.Enabled = bEnabled;
            buttonConfigSet.Enabled = bEnabled;
            buttonUpdateOF.Enabled = bEnabled;
            buttonSetAnalogOutputsPermanent.Enabled = bEnabled;
            buttonSetAnalogOutputsVolatile.Enabled = bEnabled;
            buttonFilterSetPermanent.Enabled = bEnabled;
            buttonFilterSetVolatile.Enabled = bEnabled;
        }

        /// <summary>
        /// Enables or disables the buttons of every page at once, including those inside the
        /// acquisition and calibration controls.
        /// </summary>
        private void EnableButtons(bool bEnabled)
        {
            EnableDiagnosticsPageButtons(bEnabled);
            EnableSetupPageButtons(bEnabled);
            m_acquisitionControl.EnableButtons(bEnabled);
            m_calibrationControl.EnableButtons(bEnabled);
        }
        #endregion
        #endregion

        #region Response displaying

        /// <summary>
        /// Display the response in the command response history
        /// </summary>
        /// <param name="devShortName">device short name</param>
        /// <param name="command">sent command</param>
        /// <param name="response">device response</param>
        /// <param name="successResp">0 if the command succeeded</param>
        private void DisplayResponse(string devShortName, string command, string response, int successResp)
        {
            // RichTextBox applies SelectionColor to text appended after it is set. Each line is
            // therefore preceded by its color: blue for the sent command, e.g. "N>>ABC".
            richTextBoxResponse.SelectionColor = Color.Blue;
            richTextBoxResponse.AppendText(string.Format("{0}>>{1}\r\n", devShortName, command));

            // On success, a non-empty response is shown in green. An empty response echoes the
            // command followed by the send-confirmation text.
            if (successResp == 0)
            {
                if (!string.IsNullOrEmpty(response))
                {
                    richTextBoxResponse.SelectionColor = Color.Green;
                    richTextBoxResponse.AppendText(string.Format("{0}<<{1} \r\n", devShortName, response));

                    if (ConexLog != null)
                    {
                        ConexLog.Info(LogSource, Resources.Command_Response + response);
                    }
                }
                else
                {
                    richTextBoxResponse.SelectionColor = Color.Green;
                    richTextBoxResponse.AppendText(string.Format("{0}<<{1} {2} \r\n", devShortName, command, Resources.Send_Command));
                    richTextBoxResponse.AppendText("\r\n");

                    if (ConexLog != null)
                    {
                        ConexLog.Info(LogSource, command + " " + Resources.Send_Command);
                    }
                }
            }
            else
            {
                // A nonzero result shows the response in red and adds a blank line.
                richTextBoxResponse.SelectionColor = Color.Red;
                richTextBoxResponse.AppendText(string.Format("{0}<<{1}\r\n", devShortName, response));
                richTextBoxResponse.AppendText("\r\n");

                if (ConexLog != null)
                {
                    ConexLog.Info(LogSource, MethodBase.GetCurrentMethod().Name + " " + Resources.Error_InCommandExecution + response);
                }

                // GetCurrentMethod().Name is "DisplayResponse", so that name prefixes the
                // status-bar error text.
                labelStatusBar.Text = MethodBase.GetCurrentMethod().Name + " " + Resources.Error_InCommandExecution;
            }
        }

        /// <summary>
        /// set cursor at the last character entered in the response history
        /// </summary>
        private void richTextBoxResponse_TextChanged(object sender, EventArgs e)
        {
            // Moving the caret to the end and scrolling keeps the newest response visible after
            // every append.
            richTextBoxResponse.SelectionStart = richTextBoxResponse.Text.Length;
            // scroll it automatically
            richTextBoxResponse.ScrollToCaret();
        }

        /// <summary>
        /// Insert in the list box at runtime but do not save to the "Save" operator file.
        /// </summary>
        /// <param name="command">command to add</param>
        private void InsertTextInCommandHistoryListBox(string command)
        {
            // Add text to the list box
            if (command != string.Empty)
            {
                // Empty strings are skipped. Setting TopIndex scrolls the list so the newest entry
                // is visible.
                listBoxCommandHistory.Items.Add(command);
                listBoxCommandHistory.TopIndex = listBoxCommandHistory.Items.Count - 1;
            }
        }

        /// <summary>
        /// On Click to the Response History listbox
        /// </summary>
        private void listBoxCommandHistory_Click(object sender, EventArgs e)
        {

            // No selected item means nothing happens.
            if (listBoxCommandHistory.SelectedItem != null)
            {
                string command = listBoxCommandHistory.SelectedItem.ToString();
                // "N:ABC" gives "ABC". With no colon, IndexOf returns -1 and the whole entry is
                // kept. A short name containing a colon would cut the command at that colon.
                textBoxCommand.Text =  command.Substring(1 + command.IndexOf(':'));
            }
        }
        #endregion
        #endregion

        #region about

        /// <summary>
        /// Fill the about grid dynamicaly
        /// </summary>
        private void FillAboutDataGrid()
        {
            try
            {
                // Rebuilt from scratch on every call.
                listViewAbout.Items.Clear();
                //Get application infos//////////
                Assembly ap = GetType().Assembly;
                // Each attribute is read at index 0, so the assembly must declare all of them or
                // the indexing throws.
                string strAssemblyVersion = ap.GetName().Version.ToString();
                string strAssemblyCopyRight = ((AssemblyCopyrightAttribute)ap.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
                string strAssemblyTitle = ((AssemblyTitleAttribute)ap.GetCustomAttributes(typeof(AssemblyTitleAttribute), false)[0]).Title;
                string strAssemblyFileVersion = ((AssemblyFileVersionAttribute)ap.GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false)[0]).Version;
                //get versions for all assembly in BIN folder
                GetAssembliesFromBinFolder();

                listViewAbout.View = View.Details;
                listViewAbout.GridLines = true;

                // The DataTable only stages rows: each row is later turned into a string array for
                // a ListViewItem. The second column's header comes from
                // Resources.CommunicationIsStopped.
                DataTable aboutGrid = new DataTable();
                aboutGrid.Columns.Add(Resources.Property);
                aboutGrid.Columns.Add(Resources.CommunicationIsStopped);  
                
                aboutGrid.Rows.Add(Resources.Assembly, strAssemblyTitle);
                aboutGrid.Rows.Add(Resources.AssemblyVersion, strAssemblyVersion);
                aboutGrid.Rows.Add(Resources.FileVersion, strAssemblyFileVersion);
                aboutGrid.Rows.Add(Resources.Copyright, strAssemblyCopyRight);
                // Reads m_configManager.Config, so the configuration must already be loaded.
                aboutGrid.Rows.Add(Resources.Supported_Models, m_configManager.Config.Models.InstrumentInfo.InstrumentType);

                string strVersion;
                
                if (m_ConexDevice != null)
                {
                    strVersion = m_ConexDevice.GetControllerVersion();
                    // The version row appears only when the controller returned text. The
                    // instrument-key row is always added.
                    if (strVersion != string.Empty)
                    {
                        aboutGrid.Rows.Add(Resources.Controller_CONEXLDS_Version, strVersion);
                    }
                    aboutGrid.Rows.Add(Resources.Instrument_Key_LDS, m_ConexDevice.InstrumentKey);
                }
                else
                {
                    aboutGrid.Rows.Add(Resources.Controller_CONEXLDS_Version, string.Empty);
                    aboutGrid.Rows.Add(Resources.Instrument_Key_LDS, string.Empty);
                    if (ConexLog != null)
                    {
                        ConexLog.Error(LogSource, Resources.Error_Init_Fail + Resources.Error_ComponentID);
                    }
                    InsertTextInStatusListBox(Resources.Error_Init_Fail);
                    labelStatusBar.Text = Resources.Error_Init_Fail;
                }
                
                if (m_XPSDevice != null)
                {
                    // The version is trimmed before display.
                    strVersion = m_XPSDevice.GetControllerVersion();
                    if (strVersion != string.Empty)
                    {
                        aboutGrid.Rows.Add(Resources.Controller_XPS_Version, strVersion.Trim());
                    }
                    aboutGrid.Rows.Add(Resources.Instrument_Key_XPS, m_XPSDevice.InstrumentKey);
                }

                if (m_ConexDevice != null)
                {
                    aboutGrid.Rows.Add(Resources.CalibrationManufacturerDate, m_ConexDevice.FactoryCalibrationDate);
                    aboutGrid.Rows.Add(Resources.CalibrationCheckingDate, m_ConexDevice.FactoryCalibrationNextDate);
                    aboutGrid.Rows.Add(Resources.CalibrationSerialNumber, m_ConexDevice.FactorySerialNumber);
                    aboutGrid.Rows.Add(Resources.CalibrationCoefficientY, m_ConexDevice.FactoryCalibrationCoefficientY);
                    aboutGrid.Rows.Add(Resources.CalibrationCoefficientX, m_ConexDevice.FactoryCalibrationCoefficientX);
                }

                // An empty row separates the Bin assemblies from the rows above.
                if (m_nbAssemblies > 0)
                {
                    aboutGrid.Rows.Add("", "");
                    // Stops at 20 even if the Bin folder holds more DLLs.
                    for (int i = 0; i < m_nbAssemblies && i < MAX_NB_ASSEMBLIES; i++)
                    {
                        aboutGrid.Rows.Add(m_strAssName[i], m_strAssVers[i]);
                    }
                }
                foreach (DataRow row in aboutGrid.Rows)
                {
                    // Each cell is converted to a string so the row can build a ListViewItem.
                    string[] arr = Array.ConvertAll(row.ItemArray, p => p.ToString());
                    listViewAbout.Items.Add(new ListViewItem(arr));
                }
            }
            catch (ArgumentNullException ex)
            {
                //Inform user::
                InsertTextInStatusListBox(ex.Message);
                if (ConexLog != null)
                {
                    ConexLog.Error(LogSource, ex.Message);
                }
            }
        }

        /// <summary>
        /// Get assemblies version for all assembly in BIN folder
        /// </summary>
        private void GetAssembliesFromBinFolder()
        {
            try
            {
                // Reset first, so a missing Bin folder leaves no assembly rows.
                m_nbAssemblies = 0;
                DirectoryInfo dir = new DirectoryInfo(m_assemblyPath + "\\Bin");

                if (dir.Exists)
                {
                    // Only DLLs directly in Bin are listed, not those in subfolders.
                    FileInfo[] info = dir.GetFiles("*.dll", SearchOption.TopDirectoryOnly);
                    // Holds the total file count, which can exceed the 20 entries actually read.
                    m_nbAssemblies = info.Length;
                    if (m_nbAssemblies > 0)
                    {
                        for (int i = 0; i < m_nbAssemblies && i < MAX_NB_ASSEMBLIES; i++)
                        {
                            // ReflectionOnlyLoadFrom reads the assembly's metadata without running
                            // its code, which is enough to get the name and version.
                            Assembly MyAssembly1 = Assembly.ReflectionOnlyLoadFrom(m_assemblyPath + "\\Bin\\" + info[i].Name);
                            AssemblyName infoAssembly = MyAssembly1.GetName();
                            Version myVersion = infoAssembly.Version;
                            m_strAssName[i] = infoAssembly.Name;
                            m_strAssVers[i] = myVersion.ToString();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure is shown in a message box. Entries read before the failure remain in
                // the arrays.
                MessageBox.Show("GetAssembliesFromBinFolder: " + e.Message);
            }
        }
        #endregion

        #region language

        /// <summary>
        /// Use resources file to get string from a given string name
        /// </summary>
        /// <param name="text">Name Of String Resource We Want To Get</param>
        /// <returns>translated string if found, null if not</returns>
        public override string GetString(string text)
        {
            // ResourceManager.GetString returns null when no resource has that name.
            return Resources.ResourceManager.GetString(text, Resources.Culture);
        }

        /// <summary>
        /// set the applet appropriate tab, action from the Operator module
        /// </summary>
        /// <param name="appletTab">tab name</param>
        public override void SetAppletActiveTab(string appletTab)
        {
            // Substring tests in order: Main first, then Setup, then Diagnostics. Any other text
            // selects About.
            if (appletTab.Contains(Pelrevan.CONEXLDS.Properties.Resources.MainX))
            {
                tabControl.SelectTab(tabPageMain);
            }
            else if (appletTab.Contains(Pelrevan.CONEXLDS.Properties.Resources.Setup))
            {
                tabControl.SelectTab(tabPageSetUp);
            }
            else if (appletTab.Contains(Pelrevan.CONEXLDS.Properties.Resources.Diagnostics))
            {
                tabControl.SelectTab(tabPageDiagnostics);
            }
            else
            {
                tabControl.SelectTab(tabPageAbout);
            }
                
        }

        #endregion

        #region Setup parameters

        /// <summary>
        /// initialize the setup page
        /// </summary>
        private void InitializeSetupPage()
        {
            // The factory ratios always display DEFAULT_FACTORY_RATIO, e.g. "1.00000000", or
            // "1,00000000" in a comma culture. They are not read from the device.
            FillLDSConfigurations();
            paramFactoryUnits.Text = m_ConexDevice.FactoryUnit;
            paramFactoryRange.Text = m_ConexDevice.FactoryRange.ToString("F0", CultureInfo.CurrentCulture.NumberFormat);
            paramFactoryRatioX.Text = DEFAULT_FACTORY_RATIO.ToString(STR_FORMAT_RATIO,CultureInfo.CurrentCulture.NumberFormat );
            paramFactoryRatioY.Text = DEFAULT_FACTORY_RATIO.ToString(STR_FORMAT_RATIO, CultureInfo.CurrentCulture.NumberFormat);
        }

        /// <summary>
        /// get LDS configurations from the LDS and fill configuration ComboBox
        /// </summary>
        private void FillLDSConfigurations()
        {
            string strConfig = string.Empty;
            string strConfigName = "None";
            string strUnit = string.Empty;
            double dRatioX = DEFAULT_FACTORY_RATIO;
            double dRatioY = DEFAULT_FACTORY_RATIO;
            int iRange = 0;

            // Get current factory configuration to set info
            m_ConexDevice.GetFactoryConfiguration();

            // Fill combo box with configuration and initialize others control
            for (int i = 0; i < LDS_CONFIGURATION_MAX; i++)
            {
                // Reset for each slot, so an empty slot appears as "None" in the combo box.
                strConfigName = "None";

                // Get current configuration
                strConfig = m_ConexDevice.GetUserLDSConfigurationFromIndex(i);

                if (!string.IsNullOrEmpty(strConfig))
                {
                    // Slot strings have the form name;unit;range;ratioX;ratioY, the same layout
                    // built below and in SaveNewLDSConfiguration.
                    m_ConexDevice.DecodeLDSConfiguration(strConfig, ref strConfigName, ref strUnit, ref iRange, ref dRatioX, ref dRatioY);
                    // A user slot with content but no name is named UserConfig{i-3}, e.g. slot 5
                    // becomes UserConfig2. The rebuilt string is stored only in the device's list,
                    // not in the XML.
                    if (string.IsNullOrEmpty(strConfigName) && i > 2)
                    {
                        strConfigName = string.Format("UserConfig{0}", (i - 3));
                        // Example: unit u, range 2000 and ratios 1.0 give
                        // "UserConfig2;u;2000;1.00000000;1.00000000". The invariant culture keeps
                        // the dots whatever the user's culture.
                        strConfig = string.Format("{0};{1};{2};{3};{4}",
                                              strConfigName,
                                              strUnit,
                                              iRange.ToString("F0",CultureInfo.InvariantCulture.NumberFormat),
                                              dRatioX.ToString(STR_FORMAT_RATIO,CultureInfo.InvariantCulture.NumberFormat),
                                              dRatioY.ToString(STR_FORMAT_RATIO,CultureInfo.InvariantCulture.NumberFormat));
                        m_ConexDevice.AddUserLDSConfiguration(i,strConfig);
                    }
                }
                if (i < LDS_CONFIGURATION_MAX)
                {
                    // The first fill grows the combo box; later fills overwrite items in place,
                    // keeping item index equal to slot index.
                    if (i >= comboBoxConfigName.Items.Count)
                    {
                        comboBoxConfigName.Items.Add(strConfigName);
                    }
                    else
                    {
                        comboBoxConfigName.Items[i] = strConfigName;
                    }
                }

            }

        }

        /// <summary>
        /// update combo box
        /// </summary>
        /// <param name="strLDSConfigName">configuration name</param>
        private void UpdateConfigurationFromConfigurationName(string strLDSConfigName)
        {
            string strConfig = string.Empty;
            bool bEnabled = true;

            // The slot is found by name in the device's list. An index of -1 means no match and
            // nothing is changed.
            int iIndex = m_ConexDevice.GetUserLDSConfigurationIndexFromConfigName(strLDSConfigName);
            if (iIndex != -1)
            {
                // Fixed slots 0 to 2 can be viewed but not removed or saved over, so Remove and
                // Save are disabled for them.
                if (iIndex >= 0 && iIndex < 3)
                {
                    bEnabled = false;
                }
                else
                {
                    bEnabled = true;
                }

                buttonConfigRemove.Enabled = bEnabled;
                buttonConfigSave.Enabled = bEnabled;

                string strName = string.Empty; 
                string strUnit = string.Empty; 
                // Defaults shown if decoding does not set a field.
                int iRange = 2000;
                double dRatioX = DEFAULT_FACTORY_RATIO; 
                double dRatioY = DEFAULT_FACTORY_RATIO; 

                strConfig = m_ConexDevice.GetUserLDSConfigurationFromIndex(iIndex);
                m_ConexDevice.DecodeLDSConfiguration(strConfig, ref strName, ref strUnit, ref iRange, ref dRatioX, ref dRatioY);
                textBoxUnit.Text = strUnit;
                // Displayed in the current culture. GetCurrentUserLDSConfiguration parses them
                // back with the same culture.
                textBoxRange.Text = iRange.ToString("F0", CultureInfo.CurrentCulture.NumberFormat);
                textBoxRatioX.Text = dRatioX.ToString(STR_FORMAT_RATIO, CultureInfo.CurrentCulture.NumberFormat);
                textBoxRatioY.Text = dRatioY.ToString(STR_FORMAT_RATIO, CultureInfo.CurrentCulture.NumberFormat);
            }
        }

        /// <summary>
        /// get the current configurtion
        /// </summary>
        /// <returns>configuration string built from the edit boxes</returns>
        private string GetCurrentUserLDSConfiguration()
        {
            // Builds unit;range;ratioX;ratioY from the edit boxes; callers prefix the name. An
            // empty range gives 0 here, whereas GetCurrentConfigurationValues gives 2000. Text
            // that cannot be parsed throws FormatException.
            int iRange = 0;
            double dRatioX = DEFAULT_FACTORY_RATIO; 
            double dRatioY = DEFAULT_FACTORY_RATIO;

            if (!string.IsNullOrEmpty(textBoxRange.Text))
            {
                // NumberStyles.Any accepts group separators and signs in the current culture, so
                // "2,000" parses in a dot-decimal culture.
                iRange = Int32.Parse(textBoxRange.Text, NumberStyles.Any, CultureInfo.CurrentCulture.NumberFormat);
            }
            if (!string.IsNullOrEmpty(textBoxRatioX.Text))
            {
                // In a comma-decimal culture, "1,5" parses as 1.5 and is stored as "1.50000000".
                dRatioX = Double.Parse(textBoxRatioX.Text, NumberStyles.Any, CultureInfo.CurrentCulture.NumberFormat);
            }
            if (!string.IsNullOrEmpty(textBoxRatioY.Text))
            {
                dRatioY = Double.Parse(textBoxRatioY.Text, NumberStyles.Any, CultureInfo.CurrentCulture.NumberFormat);
            }
            
            string strConfig = string.Format("{0};{1};{2};{3}",
                                              textBoxUnit.Text,
                                              iRange.ToString("F0",CultureInfo.InvariantCulture.NumberFormat ),
                                              dRatioX.ToString(STR_FORMAT_RATIO,CultureInfo.InvariantCulture.NumberFormat ),
                                              dRatioY.ToString(STR_FORMAT_RATIO,CultureInfo.InvariantCulture.NumberFormat ));
            return strConfig;
        }

        /// <summary>
        /// get current configuration values from the edit boxes
        /// </summary>
        /// <param name="strUnit">unit</param>
        /// <param name="iRange">range</param>
        /// <param name="dRatioX">ratioX</param>
        /// <param name="dRatioY">ratioY</param>
        private void GetCurrentConfigurationValues(out string strUnit, out int iRange, out double dRatioX, out double dRatioY)
        {

            // The unit text is used as typed, even when empty. ApplyConfiguration then leaves the
            // unit unchanged.
            strUnit = textBoxUnit.Text;

            iRange = 2000;
            if (!string.IsNullOrEmpty(textBoxRange.Text))
            {
                // Convert.ToInt32 with a format provider parses plain integers only, so text such
                // as "2,000" that the Parse path above accepts throws here.
                iRange = Convert.ToInt32(textBoxRange.Text, CultureInfo.CurrentCulture.NumberFormat);
            }

            dRatioX = DEFAULT_FACTORY_RATIO;
            if (!string.IsNullOrEmpty(textBoxRatioX.Text))
            {
                dRatioX = Convert.ToDouble(textBoxRatioX.Text, CultureInfo.CurrentCulture.NumberFormat);
            }

            dRatioY = DEFAULT_FACTORY_RATIO;
            if (!string.IsNullOrEmpty(textBoxRatioY.Text))
            {
                dRatioY = Convert.ToDouble(textBoxRatioY.Text, CultureInfo.CurrentCulture.NumberFormat);
            }
        }

        /// <summary>
        /// update combo box
        /// </summary>
        private void comboBoxConfigName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each selection change loads that slot's values into the edit boxes and enables or
            // disables Remove and Save.
            string strConfigName = comboBoxConfigName.SelectedItem.ToString();
            UpdateConfigurationFromConfigurationName(strConfigName);
        }

        /// <summary>
        /// remove all configurations
        /// </summary>
        private void buttonConfigRemoveAll_Click(object sender, EventArgs e)
        {
            DialogResult dlgRes = MessageBox.Show(Resources.MessageRemoveAll, Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dlgRes == DialogResult.Yes)
            {
                string sName = string.Empty;

                // Only user slots 3..12 are visited. Each name is looked up again by the remove
                // helper, so slots 0 to 2 stay untouched.
                for (int i = 3; i < LDS_CONFIGURATION_MAX; i++)
                {
                    if (i < comboBoxConfigName.Items.Count)
                    {
                        sName = comboBoxConfigName.Items[i].ToString();
                        RemoveSelectedLDSConfiguration(sName);
                    }
                }
            }
        }

        /// <summary>
        /// update combo box
        /// </summary>
        /// <param name="sName">configuration name</param>
        private void RemoveSelectedLDSConfiguration(string sName)
        {
            // Only user slots are cleared: the XML attribute, the device entry and the combo item
            // all change together, keeping the three stores aligned.
            int i = m_ConexDevice.GetUserLDSConfigurationIndexFromConfigName(sName);

            if (i >= 3)
            {
                SaveLDSConfigInXMLConfiguration(i, string.Empty);
                m_ConexDevice.RemoveUserLDSConfiguration(i);
                comboBoxConfigName.Items[i] = "None";
                comboBoxConfigName.Text = "None";
            }
        }

        /// <summary>
        /// update combo box
        /// </summary>
        /// <param name="sName">configuration name</param>
        private void SaveSelectedLDSConfiguration(string sName)
        {
            // Overwrites an existing user slot with the edit-box values, e.g.
            // "Name;u;2000;1.00000000;1.00000000". It then applies them to the device at once.
            // Fixed slots are skipped.
            int i = m_ConexDevice.GetUserLDSConfigurationIndexFromConfigName(sName);

            if (i >= 3)
            {
                string strConfig = sName + ";" + GetCurrentUserLDSConfiguration();

                SaveLDSConfigInXMLConfiguration(i, strConfig);
                m_ConexDevice.AddUserLDSConfiguration(i, strConfig);

                string strUnit = string.Empty;
                int iRange = 2000;
                double dRatioX = DEFAULT_FACTORY_RATIO; 
                double dRatioY = DEFAULT_FACTORY_RATIO;

                // The values are read from the edit boxes a second time, now through the stricter
                // Convert parsing, before being applied.
                GetCurrentConfigurationValues(out strUnit, out iRange, out dRatioX, out dRatioY);
                ApplyConfiguration(strUnit, iRange, dRatioX, dRatioY);
            }
        }

        /// <summary>
        /// update combo box
        /// </summary>
        /// <param name="sName">configuration name</param>
        private void SaveNewLDSConfiguration(string sName)
        {
            // An empty name only shows a warning. A name that exists overwrites its slot after a
            // Yes; otherwise the device's first free slot is used.
            if (!string.IsNullOrEmpty(sName))
            {
                int i = m_ConexDevice.GetUserLDSConfigurationIndexFromConfigName(sName);

                if (i != -1) // if the configuration name already exists
                {
                    DialogResult dlgRes = MessageBox.Show(Resources.MessageConfigAlreadyExist, Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgRes == DialogResult.No)
                    {
                        // -1 falls through the index test below, so answering No saves nothing.
                        i = -1;
                    }
                }
                else
                {
                    // If the device reports no free user slot, the index is below 3 and nothing is
                    // saved, without a message.
                    i = m_ConexDevice.GetUserLDSConfigurationIndexFree();
                }

                //if indexconfig greater than or equal 3
                //it means that the configuration is in the array 
                //of users config
                if (i >= 3)
                {
                    string strConfig = sName + ";" + GetCurrentUserLDSConfiguration();

                    SaveLDSConfigInXMLConfiguration(i, strConfig);
                    m_ConexDevice.AddUserLDSConfiguration(i, strConfig);
                    // The combo item at the slot index takes the new name, keeping combo and slot
                    // indices aligned.
                    comboBoxConfigName.Items[i] = sName;

                    string strUnit = string.Empty;
                    int iRange = 2000;
                    double dRatioX = DEFAULT_FACTORY_RATIO; 
                    double dRatioY = DEFAULT_FACTORY_RATIO; 

                    GetCurrentConfigurationValues(out strUnit, out iRange, out dRatioX, out dRatioY);
                    ApplyConfiguration(strUnit, iRange, dRatioX, dRatioY);
                }
            }
            else
            {
                MessageBox.Show(Resources.MessageConfigEmpty, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void buttonConfigRemove_Click(object sender, EventArgs e)
        {
            // Expects an item to be selected in the combo box.
            string sName = comboBoxConfigName.SelectedItem.ToString();
            RemoveSelectedLDSConfiguration(sName);
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            string sName = comboBoxConfigName.SelectedItem.ToString();
            SaveSelectedLDSConfiguration(sName);
        }

        private void buttonConfigSaveAs_Click(object sender, EventArgs e)
        {
            // The name is read from the dialog's field after it closes. SaveNewLDSConfiguration
            // rejects an empty name.
            ConfigurationNameForm dlg = new ConfigurationNameForm();
            dlg.ShowDialog();
            string sName = dlg.m_strLDSConfigName;
            SaveNewLDSConfiguration(sName);
        }

        /// <summary>
        /// get parameters from instrument
        /// </summary>
        private void GetCurrentParameters()
        {
            // Reads the unit, then the filter frequency, then the analog gains from the device
            // into the setup controls.
            GetAndUpdateUnit();
            GetAndUpdateLowPassFilterFrequency();
            GetAndUpdateAnalogOutputGains();
        }

        private void buttonUpdateOF_Click(object sender, EventArgs e)
        {
            // Four offset values, read and written as a group by the device.
            double[] doffsets = new double[4];
            double[] realoffsets = new double[4];
            try
            {
                m_progressBarUpdateOF.Value = 0;
                DialogResult dlgRes = DialogResult.No;
                MessageBoxIcon messIcon = MessageBoxIcon.Exclamation;
                MessageBoxDefaultButton readyButton = MessageBoxDefaultButton.Button2;
                // The default button is Cancel, so pressing Enter does not start the sequence.
                dlgRes = MessageBox.Show(Resources.MessageUpdateOF, Resources.TitleUpdateOF, MessageBoxButtons.OKCancel, messIcon, readyButton);

                if (dlgRes == DialogResult.OK)
                {
                    EnableButtonsSetupPage(false);

                    // The device must be in its measurement state. Otherwise the user is told and
                    // nothing is changed.
                    if (!m_ConexDevice.IsMeasurement())
                    {
                        MessageBox.Show(Resources.MessageUpdateOF_NotReady, Resources.TitleUpdateOF, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        dlgRes = MessageBox.Show(Resources.MessageUpdateOF_Ready, Resources.TitleUpdateOF, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                        if (dlgRes == DialogResult.OK)
                        {
                            #region step 1
                            // The progress bar marks each stage: 10, 20, 30, 50, 70, 90, 100, then
                            // back to 0.
                            m_progressBarUpdateOF.Value = 10;
                            m_ConexDevice.SetCurrentLaserState(0); // at first Laser off
                            m_ConexDevice.UpdateControllerStatus();
                            #endregion
                            #region step 2
                            m_progressBarUpdateOF.Value = 20;
                            // Offsets are zeroed and read back before the real values are
                            // measured.
                            m_ConexDevice.SetOffsets(0.0, 0.0, 0.0, 0.0);
                            doffsets = m_ConexDevice.GetOffsets();
                            InsertTextInStatusListBox(String.Format("Reset offsets = {0},{1},{2},{3}",doffsets[0],doffsets[1],doffsets[2],doffsets[3]));
                            // Update() repaints the form so the status lines appear despite the
                            // blocking waits.
                            Update();
                            #endregion
                            // The laser is switched on before the 4 s wait, and the real offsets
                            // are read after it.
                            m_ConexDevice.SetCurrentLaserState(1); // at second Laser On
                            #region step 3
                            InsertTextInStatusListBox(Resources.WaitingMessage);
                            Update();
                            System.Threading.Thread.Sleep(4000);// Wait a few seconds...
                            m_ConexDevice.UpdateControllerStatus();
                            InsertTextInStatusListBox(Resources.MessageUpdate);
                            Update();
                            m_progressBarUpdateOF.Value = 30;
                            realoffsets = m_ConexDevice.GetRealOffsets();
                            InsertTextInStatusListBox(String.Format("Get real offsets = {0},{1},{2},{3}", realoffsets[0], realoffsets[1], realoffsets[2], realoffsets[3]));
                            Update();
                            #endregion
                            #region step 4
                            m_progressBarUpdateOF.Value = 50;
                            // Entering configuration mode is needed to write the measured offsets.
                            // If it fails, steps 5 and 6 are skipped and the bar returns to 0.
                            bool bRet = m_ConexDevice.GoToConfiguration();
                            if (bRet)
                            {
                                #region step 5
                                m_progressBarUpdateOF.Value = 70;
                                // The measured real offsets are written back and read again for
                                // the status list.
                                m_ConexDevice.SetOffsets(realoffsets[0], realoffsets[1], realoffsets[2], realoffsets[3]);
                                doffsets = m_ConexDevice.GetOffsets();
                                InsertTextInStatusListBox(String.Format("New offsets = {0},{1},{2},{3}", doffsets[0], doffsets[1], doffsets[2], doffsets[3]));
                                Update();
                                #endregion
                                #region step 6
                                m_progressBarUpdateOF.Value = 90;
                                m_ConexDevice.ExitConfiguration();
                                m_progressBarUpdateOF.Value = 100;
                                #endregion
                            }
                            #endregion
                            // The bar resets to 0 whether or not configuration mode was entered.
                            m_progressBarUpdateOF.Value = 0;
                        }
                    }
                    // The setup buttons are re-enabled on every path that disabled them, except
                    // when an exception occurs, which the catch block handles.
                    EnableButtonsSetupPage(true);
                }
            }
            catch (Exception)
            {
                // Whatever happens exit configuration
                m_ConexDevice.ExitConfiguration();
                EnableButtonsSetupPage(true);
            }
        }

        /// <summary>
        /// set low pass filter frequency
        /// </summary>
        private void SetLowPassFilterFrequency()
        {
            // Empty text sends nothing. Text that is not a number throws here, and each caller's
            // catch block handles it.
            if (!string.IsNullOrEmpty(paramUserLowPassFilterFreq.Text))
            {
                double dFreq = Convert.ToDouble(paramUserLowPassFilterFreq.Text, CultureInfo.CurrentCulture.NumberFormat);
                m_ConexDevice.SetLowPassFilterFrequency(dFreq);
                // The acquisition page is refreshed with the new filter value.
                m_acquisitionControl.UpdateLowPassFilter();
            }
        }

        /// <summary>
        /// get low pass frequency and update graphical interface
        /// </summary>
        private void GetAndUpdateLowPassFilterFrequency()
        {
            // Reads the device value and shows it with four decimals.
            double dFreq = m_ConexDevice.GetLowPassFilterFrequency();
            paramLowPassFilterFreq.Text = dFreq.ToString(STR_FORMAT_DOUBLE, CultureInfo.CurrentCulture.NumberFormat);
        }

        /// <summary>
        /// get unit
        /// </summary>
        private void GetAndUpdateUnit()
        {
            m_ConexDevice.GetUnit();
        }

        private void SetAnalogOutputGains()
        {
            double dGainX = Convert.ToDouble(paramGainX.Text, CultureInfo.CurrentCulture.NumberFormat);
            // Each default is normally replaced by its combo value below.
            double dGainY = Convert.ToDouble(paramGainY.Text, CultureInfo.CurrentCulture.NumberFormat);

            // Each combo must have a selection, since index -1 throws, which callers catch. The
            // items are integers, e.g. "50" gives a gain of 50.
            if (!string.IsNullOrEmpty(comboBoxGainX.Items[comboBoxGainX.SelectedIndex].ToString()))
            {
                dGainX = Convert.ToInt32(comboBoxGainX.Items[comboBoxGainX.SelectedIndex].ToString());
            }

            if (!string.IsNullOrEmpty(comboBoxGainY.Items[comboBoxGainY.SelectedIndex].ToString()))
            {
                dGainY = Convert.ToInt32(comboBoxGainY.Items[comboBoxGainY.SelectedIndex].ToString());
            }
            // Both gains are sent together in one call.
            m_ConexDevice.SetGainsForAnalogImage(dGainX, dGainY);
        }

        private void GetAndUpdateAnalogOutputGains()
        {
            // After every set, the gains are read back from the device. F0 formatting turns 50.0
            // into "50" so it matches a combo item. A gain not in the list gives index -1 and
            // clears the selection.
            m_paramValues = m_ConexDevice.GetGainsForAnalogImage();
            paramGainX.Text = m_paramValues[0].ToString("F0", CultureInfo.CurrentCulture.NumberFormat);
            paramGainY.Text = m_paramValues[1].ToString("F0", CultureInfo.CurrentCulture.NumberFormat);
            comboBoxGainX.SelectedIndex = comboBoxGainX.Items.IndexOf(paramGainX.Text);
            comboBoxGainX.Update();
            comboBoxGainY.SelectedIndex = comboBoxGainY.Items.IndexOf(paramGainY.Text);
            comboBoxGainY.Update();
        }

        /// <summary>
        /// The volatile path does not enter configuration mode. It turns the laser off first when
        /// measuring, then sets and reads back the gains. Errors are discarded.
        /// </summary>
        private void buttonSetAnalogOutputsVolatile_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_ConexDevice.IsMeasurement())
                {
                    m_ConexDevice.SetCurrentLaserState(0);
                    m_ConexDevice.UpdateControllerStatus();
                }

                SetAnalogOutputGains();
                GetAndUpdateAnalogOutputGains();
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// The permanent path asks first, with No as default, then writes inside configuration
        /// mode. If GoToConfiguration fails, nothing is written. The catch block still exits
        /// configuration mode and re-enables the buttons.
        /// </summary>
        private void buttonSetAnalogOutputsPermanent_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult dlgRes = DialogResult.No;
                MessageBoxIcon messIcon = MessageBoxIcon.Exclamation;
                MessageBoxDefaultButton readyButton = MessageBoxDefaultButton.Button2;
                dlgRes = MessageBox.Show(Resources.MessageGoingToConfigurationMode, Resources.Warning, MessageBoxButtons.YesNo, messIcon, readyButton);
                if (dlgRes == DialogResult.Yes)
                {
                    EnableButtonsSetupPage(false);
                    bool bRet = m_ConexDevice.GoToConfiguration();
                    if (bRet)
                    {
                        SetAnalogOutputGains();
                        GetAndUpdateAnalogOutputGains();
                        m_ConexDevice.ExitConfiguration();
                    }
                    EnableButtonsSetupPage(true);
                }
            }
            catch (Exception)
            {
                // Whatever happens exit configuration
                m_ConexDevice.ExitConfiguration();
                EnableButtonsSetupPage(true);
            }
        }

        /// <summary>
        /// Same pattern as the volatile gains: laser off if measuring, set the frequency, read it
        /// back, errors discarded.
        /// </summary>
        private void buttonSetFilterVolatile_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_ConexDevice.IsMeasurement())
                {
                    m_ConexDevice.SetCurrentLaserState(0);
                    m_ConexDevice.UpdateControllerStatus();
                }

                SetLowPassFilterFrequency();
                GetAndUpdateLowPassFilterFrequency();
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Requires a typed frequency before asking. It then writes inside configuration mode and
        /// always leaves that mode, even on error.
        /// </summary>
        private void buttonFilterSetPermanent_Click(object sender, EventArgs e)
        {
            try
            {
                
                if (!string.IsNullOrEmpty(paramUserLowPassFilterFreq.Text))
                {
                    DialogResult dlgRes = DialogResult.No;
                    MessageBoxIcon messIcon = MessageBoxIcon.Exclamation;
                    MessageBoxDefaultButton readyButton = MessageBoxDefaultButton.Button2;
                    dlgRes = MessageBox.Show(Resources.MessageGoingToConfigurationMode, Resources.Warning, MessageBoxButtons.YesNo, messIcon, readyButton);
                    if (dlgRes == DialogResult.Yes)
                    {
                        EnableButtonsSetupPage(false);
                        bool bRet = m_ConexDevice.GoToConfiguration();
                        if (bRet)
                        {
                            SetLowPassFilterFrequency();
                            GetAndUpdateLowPassFilterFrequency();
                            m_ConexDevice.ExitConfiguration();
                        }
                        EnableButtonsSetupPage(true);
                    }
                }              
            }
            catch (Exception)
            {
                // Whatever happens exit configuration
                m_ConexDevice.ExitConfiguration();
                EnableButtonsSetupPage(true);
            }
        }

        /// <summary>
        /// save into instrument new configuration
        /// </summary>
        /// <param name="strUnit">unit</param>
        /// <param name="iRange">range</param>
        /// <param name="dRatioX">ratioX</param>
        /// <param name="dRatioY">ratioY</param>
        private void ApplyConfiguration(string strUnit, int iRange, double dRatioX, double dRatioY)
        {
            // Coefficients and offsets are always derived from the factory values, so applying the
            // same ratio twice does not compound it.
            double dCoeffX = 0.0;
            double dCoeffY = 0.0;
            double dOffsetX = 0.0;
            double dOffsetY = 0.0;

            // The unit is changed only when non-empty and different from the device's current
            // unit. The charts and axis names then follow the new unit.
            if (!string.IsNullOrEmpty(strUnit) && m_ConexDevice.Units.CompareTo(strUnit) != 0)
            {
                m_ConexDevice.SetUnits(strUnit);
                m_Main.UpdateUnitsWithUserUnit(strUnit);
                m_Main.UpdateAxisNames();
                m_acquisitionControl.UpdateUnitsWithUserUnit(strUnit);
            }

            // A range of 0 skips SetRange, so an empty range from GetCurrentUserLDSConfiguration
            // leaves the range unchanged.
            if (iRange != 0)
            {
                m_ConexDevice.SetRange(iRange);
                m_Main.UpdateMaxWithUserRange(iRange);
                m_acquisitionControl.UpdateMaxWithUserRange(iRange);

            }
            // Example: a factory X coefficient of 2.0 with ratio 0.5 gives 1.0, and a factory X
            // offset of 0.2 gives 0.1.
            dCoeffX = m_ConexDevice.FactoryCalibrationCoefficientX * dRatioX;
            dOffsetX = m_ConexDevice.FactoryOffsetX * dRatioX;
            dCoeffY = m_ConexDevice.FactoryCalibrationCoefficientY * dRatioY;
            dOffsetY = m_ConexDevice.FactoryOffsetY * dRatioY;
            // Coefficients are written first, then the offsets.
            m_ConexDevice.SetCalibrationCoefficients(dCoeffX, dCoeffY);
            m_ConexDevice.SetOffsetXAndY(dOffsetX, dOffsetY);
        }

        private void buttonConfigSetVolatile_Click(object sender, EventArgs e)
        {
            try
            {   
                    DialogResult dlgRes = DialogResult.No;
                    MessageBoxIcon messIcon = MessageBoxIcon.Exclamation;
                    MessageBoxDefaultButton readyButton = MessageBoxDefaultButton.Button2;
                    // Confirms with No as default, turns the laser off, and applies the values
                    // only if the device reports ready afterwards. Configuration mode is not
                    // entered.
                    dlgRes = MessageBox.Show(Resources.MessageApplyNewConfiguration, Resources.Warning, MessageBoxButtons.YesNo, messIcon, readyButton);
                    if (dlgRes == DialogResult.Yes)
                    {
                        EnableButtonsSetupPage(false);

                        m_ConexDevice.SetCurrentLaserState(0);
                        m_ConexDevice.UpdateControllerStatus();
                        if (m_ConexDevice.IsReady())
                        {
                            //Get current configuration
                            string strUnit = string.Empty;
                            int iRange = 2000;
                            double dRatioX = DEFAULT_FACTORY_RATIO;
                            double dRatioY = DEFAULT_FACTORY_RATIO;

                            GetCurrentConfigurationValues(out strUnit, out iRange, out dRatioX, out dRatioY);
                            ApplyConfiguration(strUnit, iRange, dRatioX, dRatioY);
                        }
                        else
                        {
                            // When the device is not ready, nothing is applied and the user is
                            // told.
                            MessageBox.Show(Resources.MessageLaserOFF);
                        }
                        EnableButtonsSetupPage(true);
                        
                    }
                
            }
            catch (Exception ex)
            { 
                EnableButtonsSetupPage(true);
                // The exception message goes to the status list after the buttons are re-enabled.
                InsertTextInStatusListBox(ex.Message);
            }
        }

        private void buttonConfigSet_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult dlgRes = DialogResult.No;
                MessageBoxIcon messIcon = MessageBoxIcon.Exclamation;
                MessageBoxDefaultButton readyButton = MessageBoxDefaultButton.Button2;
                // The permanent variant applies the same values inside configuration mode and
                // exits it on both success and error.
                dlgRes = MessageBox.Show(Resources.MessageGoingToConfigurationMode, Resources.Warning, MessageBoxButtons.YesNo, messIcon, readyButton);
                if (dlgRes == DialogResult.Yes)
                {
                    EnableButtonsSetupPage(false);
                    bool bRet = m_ConexDevice.GoToConfiguration();
                    if (bRet)
                    {
                        //Get current configuration
                        string strUnit = string.Empty;
                        int iRange = 2000;
                        // These initial values are replaced by the out parameters below.
                        double dRatioX = 1;
                        double dRatioY = 1;

                        GetCurrentConfigurationValues(out strUnit, out iRange, out dRatioX, out dRatioY);
                        ApplyConfiguration(strUnit, iRange, dRatioX, dRatioY);
                        m_ConexDevice.ExitConfiguration();
                    }
                    EnableButtonsSetupPage(true);
                }
            }
            catch (Exception ex)
            {
                // Whatever happens exit configuration
                m_ConexDevice.ExitConfiguration();
                EnableButtonsSetupPage(true);
                InsertTextInStatusListBox(ex.Message);
            }
        }

        #region Buttons Utilities
        /// <summary>
        /// enable or disable buttons on the setup pages
        /// </summary>
        /// <param name="bEnabled">flag to indicate if button is accessible</param>
        private void EnableButtonsSetupPage(bool bEnabled)
        {
            // Toggles every setup-page button, including buttonConfigSetVolatile. The long-running
            // setup handlers use it to block a second click while they work.
            buttonConfigSetVolatile.Enabled = bEnabled;
            buttonConfigRemoveAll.Enabled = bEnabled;
            buttonConfigRemove.Enabled = bEnabled;
            buttonConfigSaveAs.Enabled = bEnabled;
            buttonConfigSave.Enabled = bEnabled;
            buttonConfigSet.Enabled = bEnabled;
            buttonUpdateOF.Enabled = bEnabled;
            buttonFilterSetPermanent.Enabled = bEnabled;
            buttonFilterSetVolatile.Enabled = bEnabled;
            
            buttonSetAnalogOutputsPermanent.Enabled = bEnabled;
            buttonSetAnalogOutputsVolatile.Enabled = bEnabled;
        }
        #endregion
        #endregion

    }
}
