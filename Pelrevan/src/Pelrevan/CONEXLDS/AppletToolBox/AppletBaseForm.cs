/*
 * Base Windows Forms window for applets: it holds a log object and log source, protected
 * configuration fields, a Configuration tab and an About tab, a status list box and a status bar
 * label. Status text reaches the list box through UpdateStatusListbox, which sends calls made off
 * the form's thread back to it through m_setListBoxDelegate. InsertTextInStatusListBox filters
 * messages before adding them. A context menu on the form hides or shows the status box and status
 * bar and resizes the window to match. InitializeLog reads the derived assembly's title and file
 * version and passes them, with LogSource, to the LogManager singleton, so LogSource must be set
 * before it is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Reflection;


namespace Pelrevan.CONEXLDS.AppletToolBox
{
    /// <summary>
    /// Summary description for AppletBaseForm.
    /// </summary>
    public class AppletBaseForm : System.Windows.Forms.Form, Pelrevan.XPS.AppletFormInterface.IAppletBaseForm, Pelrevan.XPS.AppletFormInterface.IStatusContainer
    {
        // -------- members -------------------
        private Diagnostics.Logging.Applet.Log m_conexLog;
        private string m_logSource;

        /// <summary>
        /// Applet Specific Settings
        /// </summary>
        protected string m_configurationPath;
        /// <summary>
        /// Protected so derived forms share them; this class only sets them to empty or false in
        /// the constructor.
        /// </summary>
        protected string m_configurationXMLFileName;
        protected string m_configurationXMLPath;
        protected string m_configurationXMLFullPath;
        protected string m_errorXML;
        protected bool m_isLoaded;
        protected XmlViewer.XmlGrid m_xmlGridsetup;

        /// <summary>
        /// delegate used for updating status 
        /// </summary>
        protected SetListboxStatusValue m_setListBoxDelegate;

        /// <summary>
        /// the applet controller error
        /// </summary>
        protected string m_currentControllerError;
        
        /// <summary>
        /// property to return the log object
        /// </summary>
        public Diagnostics.Logging.Applet.Log ConexLog
        {
            get { return m_conexLog; }
            protected set { m_conexLog = value; }
        }

        /// <summary>
        /// property to return the log source
        /// </summary>
        public string LogSource
        {
            get { return m_logSource; }
            protected set { m_logSource = value; }
        }

        /// <summary>
        /// property to set the status bar text
        /// </summary>
        public string StatusBarText
        {
            // Write-only and it sets the label directly with no thread check, so it must be called
            // on the form's thread.
            set { labelStatusBar.Text = value; }
        }
	  #region Windows Form Designer generated code
        /// <summary>
        /// The designer controls are protected so derived forms can reach them, for example to
        /// place their own controls in panelSetUp or add pages to tabControl.
        /// </summary>
        protected System.Windows.Forms.OpenFileDialog openFileDialogSendFileCmd;
        private System.ComponentModel.IContainer components;		//  Required designer variable.
        protected System.Windows.Forms.ListBox listBoxStatus;
        protected System.Windows.Forms.Label labelStatusBar;
        protected System.Windows.Forms.ContextMenuStrip contextMenuStripHideCntrls;
        protected System.Windows.Forms.ToolStripMenuItem MenuItemHideStatusBar;
        protected System.Windows.Forms.ToolStripMenuItem MenuItemHideStatusBox;
        protected System.Windows.Forms.Button buttonClearListBox;
        protected System.Windows.Forms.TabPage tabPageAbout;
        protected System.Windows.Forms.ListView listViewAbout;
        protected System.Windows.Forms.ColumnHeader columnHeaderProperty;
        protected System.Windows.Forms.ColumnHeader columnHeaderValue;
        protected System.Windows.Forms.TextBox textBoxAboutHeader;
        protected System.Windows.Forms.TabPage tabPageSetUp;
        protected System.Windows.Forms.Button buttonSetupSave;
        protected System.Windows.Forms.Panel panelSetUp;
        protected System.Windows.Forms.TabControl tabControl;
       
        // --------- methodes  -------------
        //constructor
        public AppletBaseForm()
        {
		// Required for Windows Form Designer support
		InitializeComponent();

            // Log related membersI
            m_conexLog = null;
            // m_conexLog stays null until a derived form assigns ConexLog; InitializeLog
            // configures LogManager but never sets this field.
            m_logSource = string.Empty;

            // applet specific members
            m_configurationPath = string.Empty;
            m_configurationXMLFileName = string.Empty;
            m_configurationXMLPath = string.Empty;
            m_configurationXMLFullPath = string.Empty;
            m_errorXML = string.Empty;
            m_isLoaded = false;

            // initiate delegate for updating controller error status
            m_setListBoxDelegate = new SetListboxStatusValue(UpdateStatusListbox);

            m_currentControllerError = String.Empty;
           
        }

        /// <summary>
        ///initializes logging.
        /// </summary>
        protected void InitializeLog()
        {
            // find the applet name and the version of this assembly
            Assembly assembly = this.GetType().Assembly;
            // GetType() returns the derived form's type, so the title comes from the derived
            // form's assembly; indexing [0] needs that assembly to carry an AssemblyTitle
            // attribute, or the empty array throws.
            string appletName = ((AssemblyTitleAttribute)assembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false)[0]).Title;
            // Uses the file version attribute rather than the assembly version, and indexing [0]
            // likewise needs that attribute to be present.
            string appletVersion = ((AssemblyFileVersionAttribute)assembly.GetCustomAttributes(
                typeof(AssemblyFileVersionAttribute), false)[0]).Version;
            // then read logging configuration from the applet class and set:

            // the logging mechanism (either single log file or multiple log files per session
            // log manager will look for a class with the name specified only within its own assembly (Diagnostics.Logging.Applet)
            Diagnostics.Logging.Applet.LogManager.Instance.SetBaseProperty(
                "loggingMechanism", typeof(Diagnostics.Logging.Applet.SingleFileLoggingMethod).FullName);
            // the name of application using the Diagnostics library - applet name
            Diagnostics.Logging.Applet.LogManager.Instance.SetBaseProperty("applicationName", appletName);
            // the name of the version of this assembly
            Diagnostics.Logging.Applet.LogManager.Instance.SetBaseProperty("applicationVersion", appletVersion);
            // the name of the instance in this application (can be the name of subsystem, 
            // type of the device, device name etc.)
            Diagnostics.Logging.Applet.LogManager.Instance.SetBaseProperty("instanceName", LogSource);
            // the file extension, if used
            Diagnostics.Logging.Applet.LogManager.Instance.SetBaseProperty("logFileExtension", "log");			
        }


        public virtual string GetString(string text)
        {
            // Returns the text unchanged; derived forms can override it to map text to other
            // strings.
            return text;
        } 
        
        /// <summary>
        /// add the status text to the status listbox
        /// </summary>
        /// <param name="status">displays the status in the status listbox</param>
        public void UpdateStatusListbox(string status)
        {
            // BeginInvoke posts asynchronously, so this call returns before the item is added; the
            // delegate points back at this method, which then runs on the form's thread and takes
            // the else branch.
            if (listBoxStatus.InvokeRequired)
            {
                // delegate this method to the thread that created the form and called the constructor
                listBoxStatus.BeginInvoke(m_setListBoxDelegate, new object[] { status });
            }
            else
            {
                listBoxStatus.Items.Add(status);
                // Scrolls so the newest line is visible; with 5 items TopIndex becomes 4.
                listBoxStatus.TopIndex = listBoxStatus.Items.Count - 1;
            }
        }
        private void buttonClearListBox_Click(object sender, System.EventArgs e)
        {
            // Empties the status history and blanks the status bar text in one click.
            listBoxStatus.Items.Clear();
            labelStatusBar.Text = "";
        }
        /// <summary>
        /// Update status listbox control
        /// </summary>
        /// <param name="msgString">message string</param>
        public void InsertTextInStatusListBox(String msgString)
        {
            //should not log empty strings.
            if (msgString != string.Empty)
            {
                // Case-sensitive test: a message with "error" is dropped, but "Error" passes;
                // messages containing "Successful" are dropped next. Unlike UpdateStatusListbox
                // there is no InvokeRequired check, so callers must be on the form's thread.
                if (msgString.IndexOf("error") == -1)
                {
                    if (!msgString.Contains("Successful"))
                    {
                        listBoxStatus.Items.Add(msgString);
                        listBoxStatus.TopIndex = listBoxStatus.Items.Count - 1;
                    }
                }
            }
           
        }   

        /// <summary>
        /// Updates the applet parameters as specified in the CDS command file from the given 
        /// controller parameters
        /// </summary>
        /// <param name="parameterName">List of parameter names</param>
        /// <param name="parameterValue">List of parameter values</param>
        public virtual void StartApplet(String[] parameterName, String[] parameterValue)
        {
        }

        /// <summary>
        /// Applet SetActive Tab
        /// </summary>
        /// <param name="appletTab">applet tab</param>
        public virtual void SetAppletActiveTab(String appletTab)
        {
  
        }

        /// <summary>
        /// return the applet Active Tab
        /// </summary>
        public string AppletActiveTab()
        {
            // Returns the string form of the selected TabPage object, not its Name property.
            return this.tabControl.SelectedTab.ToString();
        }

        /// <summary>
        /// Hide or show the status box
        /// </summary> 
        public void SetStatusBoxStatus(bool stateStatusBar)
        {

            // Hides the list box and its clear button together but, unlike the context menu
            // handler, leaves the form height, the label position and the menu check mark
            // unchanged.
            this.listBoxStatus.Visible = stateStatusBar;
            this.buttonClearListBox.Visible = stateStatusBar;
        }
        /// <summary>
        /// hide or show the status bar
        /// </summary>
        /// <param name="stateStatusBar"></param>
        public void SetStatusBarStatus(bool stateStatusBar)
        {
            this.labelStatusBar.Visible = stateStatusBar;
        }

        /// <summary>
        /// Determin whether the statusbar is hidden or not
        /// </summary>
        public bool StatusBarStatus()
        {
            // Reports the label's Visible flag, which both SetStatusBarStatus and the context menu
            // handler change.
            return this.labelStatusBar.Visible;
        }
        public bool StatusBoxStatus()
        {
            return this.listBoxStatus.Visible;
        }
        /// <summary>
        /// Context menu event handler to show to hide the status box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemHideStatusBox_Click(object sender, System.EventArgs e)
        {
            // With CheckOnClick set, Checked has already flipped when Click runs, so an unchecked
            // "Show Status Box" means hide. For a list box 80 pixels high, the form shrinks by 80
            // and the label moves up by 80, from 453 to 373, taking the list box's place.
            if (!MenuItemHideStatusBox.Checked)
            {
                this.listBoxStatus.Visible = false;
                this.buttonClearListBox.Visible = false;
                this.Height -= this.listBoxStatus.Height;
                this.labelStatusBar.Top -= this.listBoxStatus.Height;
            }
            else
            {
                // Reverses the hide branch by the same height, so the list box height must not
                // change while it is hidden or the layout drifts.
                this.listBoxStatus.Visible = true;
                this.buttonClearListBox.Visible = true ;
                this.Height += this.listBoxStatus.Height;
                this.labelStatusBar.Top += this.listBoxStatus.Height;
            }        
        }

        /// <summary>
        /// Context menu event handler to show to hide the status bar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemHideStatusBar_Click(object sender, System.EventArgs e)
        {
            // Same check-state logic as the status box handler; the label is the lowest control,
            // so only the form height changes, by 23 with the designer size.
            if (!MenuItemHideStatusBar.Checked)
            {
                this.labelStatusBar.Visible = false;
                this.Height -= this.labelStatusBar.Height;
            }
            else
            {
                this.labelStatusBar.Visible = true;
                this.Height += this.labelStatusBar.Height;
            }        
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Owned components are disposed only on an explicit Dispose, not during finalization.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            // Always called so the base Form releases its own controls and handle.
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppletBaseForm));
            this.listBoxStatus = new System.Windows.Forms.ListBox();
            this.labelStatusBar = new System.Windows.Forms.Label();
            this.openFileDialogSendFileCmd = new System.Windows.Forms.OpenFileDialog();
            this.contextMenuStripHideCntrls = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemHideStatusBox = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemHideStatusBar = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonClearListBox = new System.Windows.Forms.Button();
            this.tabPageAbout = new System.Windows.Forms.TabPage();
            this.listViewAbout = new System.Windows.Forms.ListView();
            this.columnHeaderProperty = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderValue = new System.Windows.Forms.ColumnHeader();
            this.textBoxAboutHeader = new System.Windows.Forms.TextBox();
            this.tabPageSetUp = new System.Windows.Forms.TabPage();
            this.buttonSetupSave = new System.Windows.Forms.Button();
            this.panelSetUp = new System.Windows.Forms.Panel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.contextMenuStripHideCntrls.SuspendLayout();
            this.tabPageAbout.SuspendLayout();
            this.tabPageSetUp.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBoxStatus
            // 
            this.listBoxStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listBoxStatus.FormattingEnabled = true;
            this.listBoxStatus.HorizontalScrollbar = true;
            this.listBoxStatus.Location = new System.Drawing.Point(11, 370);
            this.listBoxStatus.Name = "listBoxStatus";
            this.listBoxStatus.Size = new System.Drawing.Size(432, 80);
            this.listBoxStatus.TabIndex = 9;
            // 
            // labelStatusBar
            // 
            this.labelStatusBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelStatusBar.Location = new System.Drawing.Point(11, 453);
            this.labelStatusBar.Name = "labelStatusBar";
            this.labelStatusBar.Size = new System.Drawing.Size(456, 23);
            this.labelStatusBar.TabIndex = 10;
            this.labelStatusBar.Text = "Status";
            // 
            // contextMenuStripHideCntrls
            // 
            this.contextMenuStripHideCntrls.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemHideStatusBox,
            this.MenuItemHideStatusBar});
            this.contextMenuStripHideCntrls.Name = "contextMenuStripHideCntrls";
            this.contextMenuStripHideCntrls.Size = new System.Drawing.Size(167, 48);
            // 
            // MenuItemHideStatusBox
            // 
            this.MenuItemHideStatusBox.Checked = true;
            this.MenuItemHideStatusBox.CheckOnClick = true;
            this.MenuItemHideStatusBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MenuItemHideStatusBox.Name = "MenuItemHideStatusBox";
            this.MenuItemHideStatusBox.Size = new System.Drawing.Size(166, 22);
            this.MenuItemHideStatusBox.Text = "Show Status Box";
            this.MenuItemHideStatusBox.Click += new System.EventHandler(this.MenuItemHideStatusBox_Click);
            // 
            // MenuItemHideStatusBar
            // 
            this.MenuItemHideStatusBar.Checked = true;
            this.MenuItemHideStatusBar.CheckOnClick = true;
            this.MenuItemHideStatusBar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MenuItemHideStatusBar.Name = "MenuItemHideStatusBar";
            this.MenuItemHideStatusBar.Size = new System.Drawing.Size(166, 22);
            this.MenuItemHideStatusBar.Text = "Show Status Bar";
            this.MenuItemHideStatusBar.Click += new System.EventHandler(this.MenuItemHideStatusBar_Click);
            // 
            // buttonClearListBox
            // 
            this.buttonClearListBox.Location = new System.Drawing.Point(446, 370);
            this.buttonClearListBox.Name = "buttonClearListBox";
            this.buttonClearListBox.Size = new System.Drawing.Size(21, 80);
            this.buttonClearListBox.TabIndex = 12;
            this.buttonClearListBox.Text = "C\r\nL\r\nE\r\nA\r\nR";
            this.buttonClearListBox.UseVisualStyleBackColor = true;
            this.buttonClearListBox.Click += new System.EventHandler(this.buttonClearListBox_Click);
            // 
            // tabPageAbout
            // 
            this.tabPageAbout.BackColor = System.Drawing.Color.Transparent;
            this.tabPageAbout.Controls.Add(this.listViewAbout);
            this.tabPageAbout.Controls.Add(this.textBoxAboutHeader);
            this.tabPageAbout.Location = new System.Drawing.Point(4, 22);
            this.tabPageAbout.Name = "tabPageAbout";
            this.tabPageAbout.Size = new System.Drawing.Size(450, 334);
            this.tabPageAbout.TabIndex = 3;
            this.tabPageAbout.Text = "About";
            this.tabPageAbout.UseVisualStyleBackColor = true;
            // 
            // listViewAbout
            // 
            this.listViewAbout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewAbout.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderProperty,
            this.columnHeaderValue});
            this.listViewAbout.Location = new System.Drawing.Point(11, 72);
            this.listViewAbout.Name = "listViewAbout";
            this.listViewAbout.Size = new System.Drawing.Size(427, 260);
            this.listViewAbout.TabIndex = 5;
            this.listViewAbout.UseCompatibleStateImageBehavior = false;
            this.listViewAbout.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderProperty
            // 
            this.columnHeaderProperty.Text = "Property";
            this.columnHeaderProperty.Width = 170;
            // 
            // columnHeaderValue
            // 
            this.columnHeaderValue.Text = "Value";
            this.columnHeaderValue.Width = 231;
            // 
            // textBoxAboutHeader
            // 
            this.textBoxAboutHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAboutHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxAboutHeader.Location = new System.Drawing.Point(11, 3);
            this.textBoxAboutHeader.Multiline = true;
            this.textBoxAboutHeader.Name = "textBoxAboutHeader";
            this.textBoxAboutHeader.ReadOnly = true;
            this.textBoxAboutHeader.Size = new System.Drawing.Size(427, 63);
            this.textBoxAboutHeader.TabIndex = 0;
            // 
            // tabPageSetUp
            // 
            this.tabPageSetUp.BackColor = System.Drawing.Color.Transparent;
            this.tabPageSetUp.Controls.Add(this.buttonSetupSave);
            this.tabPageSetUp.Controls.Add(this.panelSetUp);
            this.tabPageSetUp.Location = new System.Drawing.Point(4, 22);
            this.tabPageSetUp.Name = "tabPageSetUp";
            this.tabPageSetUp.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSetUp.Size = new System.Drawing.Size(450, 334);
            this.tabPageSetUp.TabIndex = 0;
            this.tabPageSetUp.Text = "Configuration";
            this.tabPageSetUp.UseVisualStyleBackColor = true;
            // 
            // buttonSetupSave
            // 
            this.buttonSetupSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSetupSave.Location = new System.Drawing.Point(358, 306);
            this.buttonSetupSave.Name = "buttonSetupSave";
            this.buttonSetupSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSetupSave.TabIndex = 4;
            this.buttonSetupSave.Text = "Save";
            this.buttonSetupSave.UseVisualStyleBackColor = true;
            // 
            // panelSetUp
            // 
            this.panelSetUp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSetUp.BackColor = System.Drawing.SystemColors.Control;
            this.panelSetUp.Location = new System.Drawing.Point(3, 3);
            this.panelSetUp.Name = "panelSetUp";
            this.panelSetUp.Size = new System.Drawing.Size(444, 297);
            this.panelSetUp.TabIndex = 3;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageSetUp);
            this.tabControl.Controls.Add(this.tabPageAbout);
            this.tabControl.Location = new System.Drawing.Point(9, 7);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(458, 360);
            this.tabControl.TabIndex = 5;
            // 
            // AppletBaseForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(480, 486);
            this.ContextMenuStrip = this.contextMenuStripHideCntrls;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.listBoxStatus);
            this.Controls.Add(this.labelStatusBar);
            this.Controls.Add(this.buttonClearListBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "AppletBaseForm";
            this.contextMenuStripHideCntrls.ResumeLayout(false);
            this.tabPageAbout.ResumeLayout(false);
            this.tabPageAbout.PerformLayout();
            this.tabPageSetUp.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        # region delegates
        /// <summary>
        /// delegate used for SetListBoxStatusValue
        /// </summary>
        /// <param name="status"></param>
        protected delegate void SetListboxStatusValue(string status);
        #endregion
    }
}
