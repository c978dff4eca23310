/*
 * Reads an INI configuration that holds the last-used instrument keys and a log flag, and restores
 * the XPS address and port fields from it. Clicking Discover lists the instruments returned by
 * VCPWrap.GetInstruments and pre-checks the remembered CONEX-LDS key. Clicking Launch builds
 * parallel name/value parameter arrays from the checked item and the XPS option, writes the
 * choices back to the INI, then starts and shows a CONEXLDSApplet and hides this form. The
 * constructor must load the INI before reading any keys. Closing either window ends the whole
 * process through Environment.Exit(0).
 */
using System;
using System.Windows.Forms;
using Pelrevan.CONEXLDS;
using Pelrevan.Communication;
using Pelrevan.Communication.VCP;
using Pelrevan.CONEXLDS.StandAlone.Properties;
using System.IO;
using System.Reflection;
using System.Drawing;


namespace LaunchAppletEXE
{
  
    public class LaunchApplet : Form
    {
        /// <summary>
        /// Sizes both the launch-time key buffer and m_selectedDevices; only slot 0 of the key
        /// buffer is ever filled.
        /// </summary>
        private const int NB_DEVICES = 2;
        /// <summary>
        /// Three slots hold the device key, the optional XPS key and the caption; the caption lands
        /// at slot 1 or 2, so a fourth slot is never needed.
        /// </summary>
        private const int NB_PARAMETERS = 3;
        private const string INI_FILE_NAME = "Pelrevan.CONEXLDS.Configuration.ini";
        private const string SECTION_NAME = "Conex-LDS Applet";
        private const string KEY1 = "CONEXLDS_InstrumentKey";
        private const string KEY2 = "XPS_InstrumentKey";
        private const string KEY_LOG = "Log";


        /// <summary>
        /// Parallel to m_paramValue: entry i names value i, and both arrays go to StartApplet
        /// together; slots not written stay empty strings.
        /// </summary>
        private String[] m_paramName;
        private String[] m_paramValue;
        /// <summary>
        /// Slot 0 holds the stored CONEX-LDS key, used to pre-check the list; slot 1 holds the
        /// stored XPS TCPIP key, decoded into the text boxes.
        /// </summary>
        private String[] m_selectedDevices;
        
        private String m_log;
        private bool m_logEnabled = false;

        /// <summary>
        /// Stays -1 when the stored key does not match any discovered item.
        /// </summary>
        private int m_index_ConexLDS = -1; // used to check Conex-LDS in the list.
       
        /// <summary>
        /// Folder one level above the executable's folder, so the INI is looked up in a sibling
        /// Config folder.
        /// </summary>
        private string m_strAssemblyPath;

        // Used for INI configuration.
        IniFile m_iniConfigFile = null;

        // Path to the configuration INI file.
        String m_configurationINIPath = String.Empty;
        /// <summary>
        /// Built by plain concatenation; m_configurationINIPath supplies both separators.
        /// </summary>
        String m_configurationINIFullPath = String.Empty;

        private Label labelInsDiscovered;
        private Label labelInstrumentsNumber;
        private CheckedListBox DiscoveredInstrumentList;
        private TextBox m_textBox_XPS_IPAddress;
        private Label label1;
        private TextBox m_textBox_XPS_IPPort;
        private Label label2;
        private GroupBox m_groupBox_XPS_Options;
        private CheckBox m_checkBox_XPS;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the LaunchApplet class
        /// </summary>
        public LaunchApplet()
        {
            InitializeComponent();

            m_paramName = new String[NB_PARAMETERS];
            m_paramValue = new String[NB_PARAMETERS];

            for (int i = 0; i < NB_PARAMETERS; i++)
            {
                m_paramName[i] = string.Empty;
                m_paramValue[i] = string.Empty;
            }


            //Create a new instance
            m_iniConfigFile = new IniFile();
         
            // For an executable in ...\App\bin, GetDirectoryName gives ...\App\bin and GetParent
            // gives ...\App.
            m_strAssemblyPath = Directory.GetParent((Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location))).FullName;

            // Path to ini file
            m_configurationINIPath = "\\Config\\";
            m_configurationINIFullPath = m_strAssemblyPath + m_configurationINIPath + INI_FILE_NAME;
            // Must run before the GetKeyValue calls below, which read from the loaded data.
            ReadInitializationFile();

            m_selectedDevices = new String[NB_DEVICES];

            m_selectedDevices[0] = m_iniConfigFile.GetKeyValue(SECTION_NAME, KEY1);
            m_selectedDevices[1] = m_iniConfigFile.GetKeyValue(SECTION_NAME, KEY2);
    
            // Overwrites the designer's default address and port when a stored XPS key is present.
            decode_TCPIP_Key(m_selectedDevices[1]);

            m_log = m_iniConfigFile.GetKeyValue(SECTION_NAME, KEY_LOG);
 
            // Any non-numeric Log value makes Convert.ToInt32 throw here, inside the constructor.
            m_logEnabled = decode_Log_Key(m_log);

        }

        //Forces the Label update onto the UI thread
        private void Loadlabel(string[] instrumentList)
        {
            // When called off the UI thread, Invoke marshals to Updatelabel and blocks until it
            // has run.
            if (labelInstrumentsNumber.InvokeRequired)
            {
                LabelViewUpdate labelViewUpdate = new LabelViewUpdate(Updatelabel);
                labelInstrumentsNumber.Invoke(labelViewUpdate, new object[] { instrumentList });
                return;
            }

            // Already on the UI thread, so the controls can be updated directly.
            UpdateInstruments(instrumentList);
        }


        //Update UI
        private void UpdateInstruments(String[] instrumentList)
        {
            // Only non-empty entries are added and counted; items are appended, so the caller
            // clears the list first.
            Int32 count = 0;

            foreach (string str in instrumentList)
            {
                if (!String.IsNullOrEmpty(str))
                {
                    DiscoveredInstrumentList.Items.Add(str);
                    count++;
                }
            }

            labelInstrumentsNumber.Text = Convert.ToString(count);
        }

        //This is the delegate for Loadlabel
        private delegate void LabelViewUpdate(string[] instrumentList);


        //Updates our UI
        private void Updatelabel(string[] instrumentList)
        {
            // Same work as UpdateInstruments, reached through the Invoke path in Loadlabel.
            Int32 count = 0;

            foreach (string s in instrumentList)
            {
                if (!String.IsNullOrEmpty(s))
                {
                    DiscoveredInstrumentList.Items.Add(s);
                    count++;
                }
            }

            labelInstrumentsNumber.Text = Convert.ToString(count);
        }

        //Launch CONEX-LDS Applet
        private void buttonlaunch_Click(object sender, System.EventArgs e)
        {
            try
            {
                string[] instrumentKeyValue = new string[NB_DEVICES];
                int deviceCheckedCount = 0;
                int index = 0 ;

                // Records only the first checked item but keeps counting, so a second check can be
                // reported as an error.
                for (int i = 0; i <= DiscoveredInstrumentList.Items.Count - 1; i++)
                {
                    if (DiscoveredInstrumentList.GetItemCheckState(i) == CheckState.Checked)
                    {
                        if (deviceCheckedCount < 1)
                            instrumentKeyValue[deviceCheckedCount] = DiscoveredInstrumentList.Items[i].ToString();

                        deviceCheckedCount++;
                    }
                   
                }

                // index is 1 when XPS is checked, else 0; it shifts the caption slot past the XPS
                // entry.
                if (m_checkBox_XPS.Checked) index++;

                if (DiscoveredInstrumentList.Items.Count > 0)
                {

                    // Outcomes: empty list gives Error_NoDevices, nothing checked asks for a
                    // selection, exactly one checked launches, and more than one gives
                    // Error_MultipleInstrumentSelected.
                    if (deviceCheckedCount == 0)
                    {
                        // Message box displayed when no device is selected.
                        MessageBox.Show(Resources.Error_SelectInstrument, Resources.Title);
                    }
                    else if (deviceCheckedCount == 1 && index <= 1) // Only one device is selected and up to 1 XPS device
                    {


                        //Launch the Mapping Applet

                        CONEXLDSApplet cs = new CONEXLDSApplet();

                        if (cs != null)
                        {
                           
                            // Ties the applet's lifetime to the process: closing it exits this
                            // launcher too.
                            cs.FormClosing += new FormClosingEventHandler(cs_FormClosing);


                            // Conex-LDS device key
                            m_paramName[0] = "InstrumentKey";
                            m_paramValue[0] = instrumentKeyValue[0];

                            // Add Conex-LDS device to configuration
                            m_iniConfigFile.AddSection(SECTION_NAME).AddKey(KEY1).Value = m_paramValue[0];

                            // XPS device option
                            if (m_checkBox_XPS.Checked)
                            {
                                m_paramName[1] = "InstrumentKey";
                                // Produces "TCPIP::<address>::<port>::SOCKET:XPS", the layout
                                // decode_TCPIP_Key splits on "::" to refill the text boxes on the
                                // next start.
                                m_paramValue[1] = String.Format("TCPIP::{0}::{1}::SOCKET:XPS", 
                                    m_textBox_XPS_IPAddress.Text, m_textBox_XPS_IPPort.Text);

                                // Add XPS device to configuration
                                m_iniConfigFile.AddSection(SECTION_NAME).AddKey(KEY2).Value = m_paramValue[1];
                                
                            }

                            // Window caption name
                            m_paramName[deviceCheckedCount + index] = "Caption";
                            // With no XPS the caption takes slot 1 (1 + 0); with XPS it takes slot
                            // 2 (1 + 1). The caption text is the device key.
                            m_paramValue[deviceCheckedCount + index] = m_paramValue[0];

                            // Save configuration
                            SaveNewConfiguration(SECTION_NAME, KEY1, m_paramValue[0]);

                            if (m_checkBox_XPS.Checked)
                                SaveNewConfiguration(SECTION_NAME, KEY2, m_paramValue[1]);

                            cs.StartApplet(m_paramName, m_paramValue);

                            cs.EnableLog(m_logEnabled);

                            cs.Show();
                            // Hidden instead of closed, because closing this form runs
                            // LaunchApplet_FormClosing, which exits the process.
                            this.Hide();

                        }
                    }
                    else
                    {
                        MessageBox.Show(Resources.Error_MultipleInstrumentSelected, Resources.Title);
                    }

                }
                else
                {
                    // Message box displayed when no device were found.
                    MessageBox.Show(Resources.Error_NoDevices, Resources.Title);

                }
                

            }
            catch (ArgumentOutOfRangeException)
            {
                // An out-of-range index while reading the list items is reported as an empty
                // instrument list.
                MessageBox.Show(Resources.Error_EmptyInstrumentList, Resources.Title);
            }
            catch (SystemException se)
            {
                // Other runtime errors are shown with their message appended to the resource text.
                MessageBox.Show(Resources.Error_AppletLaunch + se.Message, Resources.Title);
            }
        }

        private void cs_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Close raises LaunchApplet_FormClosing, which itself calls Environment.Exit(0).
            Close();
            Environment.Exit(0); // To be sure Conex-LDS App and this application are closed, in case
                                 // the Conex-LDS App was launched directly via clicking on the.exe
        }

        //Discover Devices
        private void buttonDiscover_Click(object sender, EventArgs e)
        {


            try
            {
                // Cleared first because UpdateInstruments appends, so a second Discover would
                // otherwise duplicate entries.
                DiscoveredInstrumentList.Items.Clear();
              

                //Populate Instrument List
                Loadlabel(VCPWrap.GetInstruments());

                // Check the Conex-LDS in the list, if it's present.
                m_index_ConexLDS = DiscoveredInstrumentList.Items.IndexOf(m_selectedDevices[0]);
                // IndexOf needs an exact match between a discovered string and the stored key.
                if (m_index_ConexLDS != -1)
                    DiscoveredInstrumentList.SetItemChecked(m_index_ConexLDS, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show( "Discover: " + ex.Message);
            }

        }

        private void LaunchApplet_FormClosing(object sender, FormClosingEventArgs e)
        {
            Environment.Exit(0); // To be sure Conex-LDS App and this application are closed, in case
            // the Conex-LDS App was launched directly via clicking on the.exe
        }

        private void m_checkBox_XPS_CheckedChanged(object sender, EventArgs e)
        {
            // The address and port fields appear only while XPS is selected, matching their use at
            // launch.
            if (m_checkBox_XPS.Checked)
            {
                m_groupBox_XPS_Options.Visible = true;
            }
            else
            {
                m_groupBox_XPS_Options.Visible = false;
            }
        }

        /// <summary>
        /// Splits the key on "::" into at most five words; words[1] is the address and words[2] the
        /// port. A key without "TCPIP" leaves the text boxes unchanged.
        /// </summary>
        private void decode_TCPIP_Key(string TCPIPKey)
        {
            if (!string.IsNullOrEmpty(TCPIPKey))
            {

                if (TCPIPKey.Contains("TCPIP"))
                {
                    String[] words = new String[5];
                    int arrayIndex = 0;
                    int nextIndex = -1;
                    int currentIndex = 0;
                    int length;

                    do
                    {
                        // Trace for "TCPIP::A::P::SOCKET:XPS": the words are TCPIP, A, P, then the
                        // last pass finds no "::" and stores SOCKET:XPS.
                        nextIndex = TCPIPKey.IndexOf("::", currentIndex);

                        if (nextIndex == -1)
                        {
                            // Last element of the arrray
                            length = TCPIPKey.Length - currentIndex;

                            // A key ending in "::" leaves an empty tail, so that slot stays null.
                            if (length > 0)
                                words[arrayIndex] = TCPIPKey.Substring(currentIndex, length);
                        }
                        else
                        {
                            length = nextIndex - currentIndex;
                            words[arrayIndex] = TCPIPKey.Substring(currentIndex, length);

                            // To skip ::
                            currentIndex = nextIndex + 2;

                            arrayIndex++;
                        }

                    } while (nextIndex != -1 && (arrayIndex < 5));

                    if (words.Length >= 3)
                    {
                        // If the key has fewer than three fields, null is assigned here and the
                        // TextBox shows empty text.
                        this.m_textBox_XPS_IPAddress.Text = words[1];
                        this.m_textBox_XPS_IPPort.Text = words[2];
                    }

                }

            }
        }

        /// <summary>
        /// Any nonzero integer enables logging, for example "1" or "-1"; "0", null or an empty
        /// value disables it.
        /// </summary>
        private bool decode_Log_Key(string LogKey)
        {
            bool enabled = false;

            if (!string.IsNullOrEmpty(LogKey))
            {
                int value = Convert.ToInt32(LogKey);

                if (value != 0)
                    enabled = true;
            }

            return enabled;
        }

        // Read ini file
        private void ReadInitializationFile()
        {
            // Fills m_iniConfigFile from the path built in the constructor.
            m_iniConfigFile.Load(m_configurationINIFullPath);
        }

        /// <summary>
        /// Sets the value in memory, then saves the whole file to the same path it was loaded from.
        /// </summary>
        private void SaveNewConfiguration(string sectionName, string keyName, string strValue)
        {
            // Set a value
            m_iniConfigFile.SetKeyValue(sectionName, keyName, strValue);

            // Save the configuration file
            m_iniConfigFile.Save(m_configurationINIFullPath);
        }

        /// <summary>
        /// Changes only the in-memory data; the file keeps the section until the next Save.
        /// </summary>
        private void DeleteSection(string sectionName)
        {
            m_iniConfigFile.RemoveSection(sectionName);
        }

        /// <summary>
        /// Disposes the designer container only for an explicit dispose, then lets the base Form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The XPS group starts hidden until the checkbox is ticked. Both buttons are locals
        /// because only their Click handlers refer to them.
        /// </summary>
        private void InitializeComponent()
        {
            Button buttonDiscover;
            Button buttonlaunch;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LaunchApplet));
            this.labelInsDiscovered = new Label();
            this.labelInstrumentsNumber = new Label();
            this.DiscoveredInstrumentList = new CheckedListBox();
            this.m_textBox_XPS_IPAddress = new TextBox();
            this.label1 = new Label();
            this.m_textBox_XPS_IPPort = new TextBox();
            this.label2 = new Label();
            this.m_groupBox_XPS_Options = new GroupBox();
            this.m_checkBox_XPS = new CheckBox();
            buttonDiscover = new Button();
            buttonlaunch = new Button();
            this.m_groupBox_XPS_Options.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonDiscover
            // 
            buttonDiscover.Location = new Point(213, 9);
            buttonDiscover.Name = "buttonDiscover";
            buttonDiscover.Size = new Size(86, 23);
            buttonDiscover.TabIndex = 2;
            buttonDiscover.Text = "Discover";
            buttonDiscover.UseVisualStyleBackColor = true;
            buttonDiscover.Click += new EventHandler(this.buttonDiscover_Click);
            // 
            // buttonlaunch
            // 
            buttonlaunch.Location = new Point(213, 204);
            buttonlaunch.Name = "buttonlaunch";
            buttonlaunch.Size = new Size(86, 23);
            buttonlaunch.TabIndex = 41;
            buttonlaunch.Text = "Launch Applet";
            buttonlaunch.UseVisualStyleBackColor = true;
            buttonlaunch.Click += new EventHandler(this.buttonlaunch_Click);
            // 
            // labelInsDiscovered
            // 
            this.labelInsDiscovered.AutoSize = true;
            this.labelInsDiscovered.Location = new Point(12, 19);
            this.labelInsDiscovered.Name = "labelInsDiscovered";
            this.labelInsDiscovered.Size = new Size(127, 13);
            this.labelInsDiscovered.TabIndex = 0;
            this.labelInsDiscovered.Text = "Instruments Discovered : ";
            // 
            // labelInstrumentsNumber
            // 
            this.labelInstrumentsNumber.AutoSize = true;
            this.labelInstrumentsNumber.Location = new Point(137, 17);
            this.labelInstrumentsNumber.Name = "labelInstrumentsNumber";
            this.labelInstrumentsNumber.Size = new Size(0, 13);
            this.labelInstrumentsNumber.TabIndex = 1;
            // 
            // DiscoveredInstrumentList
            // 
            this.DiscoveredInstrumentList.FormattingEnabled = true;
            this.DiscoveredInstrumentList.Location = new Point(15, 40);
            this.DiscoveredInstrumentList.Name = "DiscoveredInstrumentList";
            this.DiscoveredInstrumentList.Size = new Size(286, 109);
            this.DiscoveredInstrumentList.TabIndex = 42;
            // 
            // m_textBox_XPS_IPAddress
            // 
            this.m_textBox_XPS_IPAddress.Cursor = Cursors.Default;
            this.m_textBox_XPS_IPAddress.Location = new Point(72, 18);
            this.m_textBox_XPS_IPAddress.Name = "m_textBox_XPS_IPAddress";
            this.m_textBox_XPS_IPAddress.Size = new Size(100, 20);
            this.m_textBox_XPS_IPAddress.TabIndex = 43;
            this.m_textBox_XPS_IPAddress.Text = "192.168.254.254";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(9, 23);
            this.label1.Name = "label1";
            this.label1.Size = new Size(57, 13);
            this.label1.TabIndex = 44;
            this.label1.Text = "IP address";
            // 
            // m_textBox_XPS_IPPort
            // 
            this.m_textBox_XPS_IPPort.Location = new Point(72, 44);
            this.m_textBox_XPS_IPPort.Name = "m_textBox_XPS_IPPort";
            this.m_textBox_XPS_IPPort.Size = new Size(36, 20);
            this.m_textBox_XPS_IPPort.TabIndex = 43;
            this.m_textBox_XPS_IPPort.Text = "5001";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(9, 47);
            this.label2.Name = "label2";
            this.label2.Size = new Size(39, 13);
            this.label2.TabIndex = 44;
            this.label2.Text = "IP Port";
            // 
            // m_groupBox_XPS_Options
            // 
            this.m_groupBox_XPS_Options.Controls.Add(this.label2);
            this.m_groupBox_XPS_Options.Controls.Add(this.label1);
            this.m_groupBox_XPS_Options.Controls.Add(this.m_textBox_XPS_IPPort);
            this.m_groupBox_XPS_Options.Controls.Add(this.m_textBox_XPS_IPAddress);
            this.m_groupBox_XPS_Options.Location = new Point(16, 161);
            this.m_groupBox_XPS_Options.Name = "m_groupBox_XPS_Options";
            this.m_groupBox_XPS_Options.Size = new Size(181, 70);
            this.m_groupBox_XPS_Options.TabIndex = 45;
            this.m_groupBox_XPS_Options.TabStop = false;
            this.m_groupBox_XPS_Options.Text = "XPS Option";
            this.m_groupBox_XPS_Options.Visible = false;
            // 
            // m_checkBox_XPS
            // 
            this.m_checkBox_XPS.AutoSize = true;
            this.m_checkBox_XPS.Location = new Point(216, 166);
            this.m_checkBox_XPS.Name = "m_checkBox_XPS";
            this.m_checkBox_XPS.Size = new Size(47, 17);
            this.m_checkBox_XPS.TabIndex = 46;
            this.m_checkBox_XPS.Text = "XPS";
            this.m_checkBox_XPS.UseVisualStyleBackColor = true;
            this.m_checkBox_XPS.CheckedChanged += new EventHandler(this.m_checkBox_XPS_CheckedChanged);
            // 
            // LaunchApplet
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(317, 245);
            this.Controls.Add(this.m_checkBox_XPS);
            this.Controls.Add(this.m_groupBox_XPS_Options);
            this.Controls.Add(this.DiscoveredInstrumentList);
            this.Controls.Add(buttonlaunch);
            this.Controls.Add(buttonDiscover);
            this.Controls.Add(this.labelInstrumentsNumber);
            this.Controls.Add(this.labelInsDiscovered);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LaunchApplet";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Map Applet";
            this.FormClosing += new FormClosingEventHandler(this.LaunchApplet_FormClosing);
            this.m_groupBox_XPS_Options.ResumeLayout(false);
            this.m_groupBox_XPS_Options.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
