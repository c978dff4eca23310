namespace Pelrevan.CONEXLDS
{
    partial class CONEXLDSApplet
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CONEXLDSApplet));
            this.tabPageDiagnostics = new System.Windows.Forms.TabPage();
            this.listBoxCommandHistory = new System.Windows.Forms.ListBox();
            this.richTextBoxResponse = new System.Windows.Forms.RichTextBox();
            this.textBoxCommand = new System.Windows.Forms.TextBox();
            this.labelCmdhistotry = new System.Windows.Forms.Label();
            this.buttonSendFileCmdsX = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonConnection = new System.Windows.Forms.Button();
            this.buttonSend = new System.Windows.Forms.Button();
            this.labelResponse = new System.Windows.Forms.Label();
            this.labelCommand = new System.Windows.Forms.Label();
            this.tabPageMain = new System.Windows.Forms.TabPage();
            this.m_Main = new Pelrevan.CONEXLDS.Controls.MainViewControl();
            this.tabPageAcquisition = new System.Windows.Forms.TabPage();
            this.m_acquisitionControl = new Pelrevan.CONEXLDS.Controls.AcquisitionControl();
            this.tabPageParameters = new System.Windows.Forms.TabPage();
            this.m_splitContainer_Setup = new System.Windows.Forms.SplitContainer();
            this.groupBoxUnits = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonConfigSet = new System.Windows.Forms.Button();
            this.buttonConfigSetVolatile = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.buttonConfigRemoveAll = new System.Windows.Forms.Button();
            this.buttonConfigRemove = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonConfigSave = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxRatioY = new System.Windows.Forms.TextBox();
            this.textBoxRatioX = new System.Windows.Forms.TextBox();
            this.buttonConfigSaveAs = new System.Windows.Forms.Button();
            this.textBoxRange = new System.Windows.Forms.TextBox();
            this.paramFactoryRatioY = new System.Windows.Forms.TextBox();
            this.paramFactoryRatioX = new System.Windows.Forms.TextBox();
            this.comboBoxConfigName = new System.Windows.Forms.ComboBox();
            this.paramFactoryRange = new System.Windows.Forms.TextBox();
            this.textBoxUnit = new System.Windows.Forms.TextBox();
            this.paramFactoryUnits = new System.Windows.Forms.TextBox();
            this.groupBoxOffsets = new System.Windows.Forms.GroupBox();
            this.m_progressBarUpdateOF = new System.Windows.Forms.ProgressBar();
            this.buttonUpdateOF = new System.Windows.Forms.Button();
            this.groupBoxAnalogOuputs = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonSetAnalogOutputsPermanent = new System.Windows.Forms.Button();
            this.buttonSetAnalogOutputsVolatile = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.paramGainY = new System.Windows.Forms.TextBox();
            this.paramGainX = new System.Windows.Forms.TextBox();
            this.comboBoxGainY = new System.Windows.Forms.ComboBox();
            this.comboBoxGainX = new System.Windows.Forms.ComboBox();
            this.groupBoxLowPassFilter = new System.Windows.Forms.GroupBox();
            this.buttonFilterSetPermanent = new System.Windows.Forms.Button();
            this.buttonFilterSetVolatile = new System.Windows.Forms.Button();
            this.labelLowPassFilter = new System.Windows.Forms.Label();
            this.paramLowPassFilterFreq = new System.Windows.Forms.TextBox();
            this.paramUserLowPassFilterFreq = new System.Windows.Forms.TextBox();
            this.tabPageCalibration = new System.Windows.Forms.TabPage();
            this.m_calibrationControl = new Pelrevan.CONEXLDS.Controls.CalibrationControl();
            this.buttonLaser = new System.Windows.Forms.Button();
            this.stateLedLaser = new Pelrevan.CONEXLDS.AppletToolBox.StateLed();
            this.textBoxLightLevel = new Pelrevan.CONEXLDS.AppletToolBox.PositionTextBox();
            this.labelLightLevel = new System.Windows.Forms.Label();
            this.labelPercent = new System.Windows.Forms.Label();
            this.pictureBoxLaserIcon = new System.Windows.Forms.PictureBox();
            this.progressBarLightLevel = new System.Windows.Forms.ProgressBar();
            this.tabPageAbout.SuspendLayout();
            this.tabPageSetUp.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageDiagnostics.SuspendLayout();
            this.tabPageMain.SuspendLayout();
            this.tabPageAcquisition.SuspendLayout();
            this.tabPageParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_splitContainer_Setup)).BeginInit();
            this.m_splitContainer_Setup.Panel1.SuspendLayout();
            this.m_splitContainer_Setup.Panel2.SuspendLayout();
            this.m_splitContainer_Setup.SuspendLayout();
            this.groupBoxUnits.SuspendLayout();
            this.groupBoxOffsets.SuspendLayout();
            this.groupBoxAnalogOuputs.SuspendLayout();
            this.groupBoxLowPassFilter.SuspendLayout();
            this.tabPageCalibration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLaserIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // listBoxStatus
            // 
            this.listBoxStatus.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.listBoxStatus.Location = new System.Drawing.Point(4, 393);
            this.listBoxStatus.Size = new System.Drawing.Size(444, 80);
            // 
            // labelStatusBar
            // 
            this.labelStatusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelStatusBar.Location = new System.Drawing.Point(0, 478);
            this.labelStatusBar.Size = new System.Drawing.Size(478, 23);
            // 
            // buttonClearListBox
            // 
            this.buttonClearListBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonClearListBox.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClearListBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClearListBox.Location = new System.Drawing.Point(454, 394);
            this.buttonClearListBox.Size = new System.Drawing.Size(21, 79);
            // 
            // tabPageAbout
            // 
            this.tabPageAbout.Size = new System.Drawing.Size(462, 333);
            // 
            // listViewAbout
            // 
            this.listViewAbout.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.listViewAbout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewAbout.Location = new System.Drawing.Point(0, 57);
            this.listViewAbout.Size = new System.Drawing.Size(462, 276);
            // 
            // textBoxAboutHeader
            // 
            this.textBoxAboutHeader.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.textBoxAboutHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxAboutHeader.Location = new System.Drawing.Point(0, 0);
            this.textBoxAboutHeader.Size = new System.Drawing.Size(462, 57);
            // 
            // tabPageSetUp
            // 
            this.tabPageSetUp.Size = new System.Drawing.Size(462, 333);
            // 
            // buttonSetupSave
            // 
            this.buttonSetupSave.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonSetupSave.Location = new System.Drawing.Point(379, 303);
            this.buttonSetupSave.Click += new System.EventHandler(this.buttonSetupSave_Click);
            // 
            // panelSetUp
            // 
            this.panelSetUp.Size = new System.Drawing.Size(456, 293);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tabControl.Controls.Add(this.tabPageMain);
            this.tabControl.Controls.Add(this.tabPageAcquisition);
            this.tabControl.Controls.Add(this.tabPageParameters);
            this.tabControl.Controls.Add(this.tabPageCalibration);
            this.tabControl.Controls.Add(this.tabPageDiagnostics);
            this.tabControl.Location = new System.Drawing.Point(5, 28);
            this.tabControl.Size = new System.Drawing.Size(470, 359);
            this.tabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl_Selected);
            this.tabControl.Controls.SetChildIndex(this.tabPageDiagnostics, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageCalibration, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageParameters, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageAcquisition, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageMain, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageAbout, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageSetUp, 0);
            // 
            // tabPageDiagnostics
            // 
            this.tabPageDiagnostics.BackColor = System.Drawing.Color.Transparent;
            this.tabPageDiagnostics.Controls.Add(this.listBoxCommandHistory);
            this.tabPageDiagnostics.Controls.Add(this.richTextBoxResponse);
            this.tabPageDiagnostics.Controls.Add(this.textBoxCommand);
            this.tabPageDiagnostics.Controls.Add(this.labelCmdhistotry);
            this.tabPageDiagnostics.Controls.Add(this.buttonSendFileCmdsX);
            this.tabPageDiagnostics.Controls.Add(this.buttonClear);
            this.tabPageDiagnostics.Controls.Add(this.buttonConnection);
            this.tabPageDiagnostics.Controls.Add(this.buttonSend);
            this.tabPageDiagnostics.Controls.Add(this.labelResponse);
            this.tabPageDiagnostics.Controls.Add(this.labelCommand);
            this.tabPageDiagnostics.Location = new System.Drawing.Point(4, 22);
            this.tabPageDiagnostics.Name = "tabPageDiagnostics";
            this.tabPageDiagnostics.Size = new System.Drawing.Size(462, 333);
            this.tabPageDiagnostics.TabIndex = 2;
            this.tabPageDiagnostics.Text = "Diagnostics";
            this.tabPageDiagnostics.UseVisualStyleBackColor = true;
            // 
            // listBoxCommandHistory
            // 
            this.listBoxCommandHistory.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.listBoxCommandHistory.FormattingEnabled = true;
            this.listBoxCommandHistory.HorizontalScrollbar = true;
            this.listBoxCommandHistory.Location = new System.Drawing.Point(9, 74);
            this.listBoxCommandHistory.Name = "listBoxCommandHistory";
            this.listBoxCommandHistory.Size = new System.Drawing.Size(390, 56);
            this.listBoxCommandHistory.TabIndex = 16;
            this.listBoxCommandHistory.Click += new System.EventHandler(this.listBoxCommandHistory_Click);
            // 
            // richTextBoxResponse
            // 
            this.richTextBoxResponse.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.richTextBoxResponse.BackColor = System.Drawing.Color.White;
            this.richTextBoxResponse.Location = new System.Drawing.Point(9, 150);
            this.richTextBoxResponse.Name = "richTextBoxResponse";
            this.richTextBoxResponse.ReadOnly = true;
            this.richTextBoxResponse.Size = new System.Drawing.Size(390, 138);
            this.richTextBoxResponse.TabIndex = 15;
            this.richTextBoxResponse.Text = "";
            this.richTextBoxResponse.TextChanged += new System.EventHandler(this.richTextBoxResponse_TextChanged);
            // 
            // textBoxCommand
            // 
            this.textBoxCommand.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxCommand.Location = new System.Drawing.Point(73, 9);
            this.textBoxCommand.Name = "textBoxCommand";
            this.textBoxCommand.Size = new System.Drawing.Size(329, 20);
            this.textBoxCommand.TabIndex = 1;
            this.textBoxCommand.TextChanged += new System.EventHandler(this.textBoxCommand_TextChanged);
            // 
            // labelCmdhistotry
            // 
            this.labelCmdhistotry.Location = new System.Drawing.Point(9, 58);
            this.labelCmdhistotry.Name = "labelCmdhistotry";
            this.labelCmdhistotry.Size = new System.Drawing.Size(100, 13);
            this.labelCmdhistotry.TabIndex = 14;
            this.labelCmdhistotry.Text = "Command History :";
            // 
            // buttonSendFileCmdsX
            // 
            this.buttonSendFileCmdsX.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.buttonSendFileCmdsX.Location = new System.Drawing.Point(291, 32);
            this.buttonSendFileCmdsX.Name = "buttonSendFileCmdsX";
            this.buttonSendFileCmdsX.Size = new System.Drawing.Size(111, 23);
            this.buttonSendFileCmdsX.TabIndex = 8;
            this.buttonSendFileCmdsX.Text = "Send Command file";
            this.buttonSendFileCmdsX.UseVisualStyleBackColor = true;
            this.buttonSendFileCmdsX.Click += new System.EventHandler(this.buttonSendFileCmdsX_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonClear.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClear.Location = new System.Drawing.Point(412, 74);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(24, 214);
            this.buttonClear.TabIndex = 6;
            this.buttonClear.Text = "C\r\nL\r\nE\r\nA\r\nR";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // buttonConnection
            // 
            this.buttonConnection.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.buttonConnection.Location = new System.Drawing.Point(9, 302);
            this.buttonConnection.Name = "buttonConnection";
            this.buttonConnection.Size = new System.Drawing.Size(432, 23);
            this.buttonConnection.TabIndex = 5;
            this.buttonConnection.Text = "Disconnect";
            this.buttonConnection.UseVisualStyleBackColor = true;
            this.buttonConnection.Click += new System.EventHandler(this.buttonConnection_Click);
            // 
            // buttonSend
            // 
            this.buttonSend.Enabled = false;
            this.buttonSend.Location = new System.Drawing.Point(73, 32);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new System.Drawing.Size(135, 23);
            this.buttonSend.TabIndex = 5;
            this.buttonSend.Text = "Send";
            this.buttonSend.UseVisualStyleBackColor = true;
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // labelResponse
            // 
            this.labelResponse.Location = new System.Drawing.Point(9, 134);
            this.labelResponse.Name = "labelResponse";
            this.labelResponse.Size = new System.Drawing.Size(101, 13);
            this.labelResponse.TabIndex = 1;
            this.labelResponse.Text = "Response History : ";
            // 
            // labelCommand
            // 
            this.labelCommand.AutoSize = true;
            this.labelCommand.Location = new System.Drawing.Point(11, 11);
            this.labelCommand.Name = "labelCommand";
            this.labelCommand.Size = new System.Drawing.Size(63, 13);
            this.labelCommand.TabIndex = 0;
            this.labelCommand.Text = "Command : ";
            // 
            // tabPageMain
            // 
            this.tabPageMain.Controls.Add(this.m_Main);
            this.tabPageMain.Location = new System.Drawing.Point(4, 22);
            this.tabPageMain.Name = "tabPageMain";
            this.tabPageMain.Size = new System.Drawing.Size(462, 333);
            this.tabPageMain.TabIndex = 4;
            this.tabPageMain.Text = "Main";
            // 
            // m_Main
            // 
            this.m_Main.BufferDepth = 100;
            this.m_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_Main.Location = new System.Drawing.Point(0, 0);
            this.m_Main.Name = "m_Main";
            this.m_Main.Size = new System.Drawing.Size(462, 333);
            this.m_Main.TabIndex = 0;
            // 
            // tabPageAcquisition
            // 
            this.tabPageAcquisition.Controls.Add(this.m_acquisitionControl);
            this.tabPageAcquisition.Location = new System.Drawing.Point(4, 22);
            this.tabPageAcquisition.Name = "tabPageAcquisition";
            this.tabPageAcquisition.Size = new System.Drawing.Size(462, 333);
            this.tabPageAcquisition.TabIndex = 6;
            this.tabPageAcquisition.Text = "Acquisition";
            this.tabPageAcquisition.UseVisualStyleBackColor = true;
            // 
            // m_acquisitionControl
            // 
            this.m_acquisitionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_acquisitionControl.Location = new System.Drawing.Point(0, 0);
            this.m_acquisitionControl.Name = "m_acquisitionControl";
            this.m_acquisitionControl.Size = new System.Drawing.Size(462, 333);
            this.m_acquisitionControl.TabIndex = 0;
            // 
            // tabPageParameters
            // 
            this.tabPageParameters.Controls.Add(this.m_splitContainer_Setup);
            this.tabPageParameters.Location = new System.Drawing.Point(4, 22);
            this.tabPageParameters.Name = "tabPageParameters";
            this.tabPageParameters.Size = new System.Drawing.Size(462, 333);
            this.tabPageParameters.TabIndex = 7;
            this.tabPageParameters.Text = "Setup";
            this.tabPageParameters.UseVisualStyleBackColor = true;
            // 
            // m_splitContainer_Setup
            // 
            this.m_splitContainer_Setup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_splitContainer_Setup.Location = new System.Drawing.Point(0, 0);
            this.m_splitContainer_Setup.Name = "m_splitContainer_Setup";
            this.m_splitContainer_Setup.Panel1.Controls.Add(this.groupBoxUnits);
            this.m_splitContainer_Setup.Panel2.Controls.Add(this.groupBoxOffsets);
            this.m_splitContainer_Setup.Panel2.Controls.Add(this.groupBoxAnalogOuputs);
            this.m_splitContainer_Setup.Panel2.Controls.Add(this.groupBoxLowPassFilter);
            this.m_splitContainer_Setup.Size = new System.Drawing.Size(462, 333);
            this.m_splitContainer_Setup.SplitterDistance = 225;
            this.m_splitContainer_Setup.TabIndex = 26;
            // 
            // groupBoxUnits
            // 
            this.groupBoxUnits.Controls.Add(this.label6);
            this.groupBoxUnits.Controls.Add(this.buttonConfigSet);
            this.groupBoxUnits.Controls.Add(this.buttonConfigSetVolatile);
            this.groupBoxUnits.Controls.Add(this.label5);
            this.groupBoxUnits.Controls.Add(this.label8);
            this.groupBoxUnits.Controls.Add(this.label7);
            this.groupBoxUnits.Controls.Add(this.buttonConfigRemoveAll);
            this.groupBoxUnits.Controls.Add(this.buttonConfigRemove);
            this.groupBoxUnits.Controls.Add(this.label2);
            this.groupBoxUnits.Controls.Add(this.buttonConfigSave);
            this.groupBoxUnits.Controls.Add(this.label9);
            this.groupBoxUnits.Controls.Add(this.label1);
            this.groupBoxUnits.Controls.Add(this.textBoxRatioY);
            this.groupBoxUnits.Controls.Add(this.textBoxRatioX);
            this.groupBoxUnits.Controls.Add(this.buttonConfigSaveAs);
            this.groupBoxUnits.Controls.Add(this.textBoxRange);
            this.groupBoxUnits.Controls.Add(this.paramFactoryRatioY);
            this.groupBoxUnits.Controls.Add(this.paramFactoryRatioX);
            this.groupBoxUnits.Controls.Add(this.comboBoxConfigName);
            this.groupBoxUnits.Controls.Add(this.paramFactoryRange);
            this.groupBoxUnits.Controls.Add(this.textBoxUnit);
            this.groupBoxUnits.Controls.Add(this.paramFactoryUnits);
            this.groupBoxUnits.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.groupBoxUnits.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxUnits.Location = new System.Drawing.Point(0, 0);
            this.groupBoxUnits.Name = "groupBoxUnits";
            this.groupBoxUnits.Size = new System.Drawing.Size(225, 333);
            this.groupBoxUnits.TabIndex = 24;
            this.groupBoxUnits.TabStop = false;
            this.groupBoxUnits.Text = "Units configuration";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Location = new System.Drawing.Point(8, 248);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(42, 13);
            this.label6.TabIndex = 18;
            this.label6.Text = "Ratio Y";
            // 
            // buttonConfigSet
            // 
            this.buttonConfigSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonConfigSet.Location = new System.Drawing.Point(9, 274);
            this.buttonConfigSet.Name = "buttonConfigSet";
            this.buttonConfigSet.Size = new System.Drawing.Size(117, 23);
            this.buttonConfigSet.TabIndex = 7;
            this.buttonConfigSet.Text = "Set permanent";
            this.buttonConfigSet.UseVisualStyleBackColor = true;
            this.buttonConfigSet.Click += new System.EventHandler(this.buttonConfigSet_Click);
            // 
            // buttonConfigSetVolatile
            // 
            this.buttonConfigSetVolatile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.buttonConfigSetVolatile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonConfigSetVolatile.Location = new System.Drawing.Point(134, 274);
            this.buttonConfigSetVolatile.Name = "buttonConfigSetVolatile";
            this.buttonConfigSetVolatile.Size = new System.Drawing.Size(74, 23);
            this.buttonConfigSetVolatile.TabIndex = 7;
            this.buttonConfigSetVolatile.Text = "Set volatile";
            this.buttonConfigSetVolatile.UseVisualStyleBackColor = true;
            this.buttonConfigSetVolatile.Click += new System.EventHandler(this.buttonConfigSetVolatile_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Location = new System.Drawing.Point(8, 225);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(42, 13);
            this.label5.TabIndex = 18;
            this.label5.Text = "Ratio X";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label8.Location = new System.Drawing.Point(134, 159);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(49, 13);
            this.label8.TabIndex = 27;
            this.label8.Text = "Selected";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label7.Location = new System.Drawing.Point(52, 159);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(42, 13);
            this.label7.TabIndex = 27;
            this.label7.Text = "Factory";
            // 
            // buttonConfigRemoveAll
            // 
            this.buttonConfigRemoveAll.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.buttonConfigRemoveAll.Location = new System.Drawing.Point(125, 88);
            this.buttonConfigRemoveAll.Name = "buttonConfigRemoveAll";
            this.buttonConfigRemoveAll.Size = new System.Drawing.Size(84, 23);
            this.buttonConfigRemoveAll.TabIndex = 26;
            this.buttonConfigRemoveAll.Text = "Remove ALL";
            this.buttonConfigRemoveAll.UseVisualStyleBackColor = true;
            this.buttonConfigRemoveAll.Click += new System.EventHandler(this.buttonConfigRemoveAll_Click);
            // 
            // buttonConfigRemove
            // 
            this.buttonConfigRemove.Location = new System.Drawing.Point(52, 88);
            this.buttonConfigRemove.Name = "buttonConfigRemove";
            this.buttonConfigRemove.Size = new System.Drawing.Size(67, 23);
            this.buttonConfigRemove.TabIndex = 26;
            this.buttonConfigRemove.Text = "Remove";
            this.buttonConfigRemove.UseVisualStyleBackColor = true;
            this.buttonConfigRemove.Click += new System.EventHandler(this.buttonConfigRemove_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(8, 203);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 13);
            this.label2.TabIndex = 18;
            this.label2.Text = "Range";
            // 
            // buttonConfigSave
            // 
            this.buttonConfigSave.Location = new System.Drawing.Point(52, 58);
            this.buttonConfigSave.Name = "buttonConfigSave";
            this.buttonConfigSave.Size = new System.Drawing.Size(67, 23);
            this.buttonConfigSave.TabIndex = 25;
            this.buttonConfigSave.Text = "Save";
            this.buttonConfigSave.UseVisualStyleBackColor = true;
            this.buttonConfigSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label9.Location = new System.Drawing.Point(8, 32);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(40, 13);
            this.label9.TabIndex = 18;
            this.label9.Text = "Config.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(8, 180);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(26, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "Unit";
            // 
            // textBoxRatioY
            // 
            this.textBoxRatioY.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxRatioY.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxRatioY.ForeColor = System.Drawing.SystemColors.ControlText;
            this.textBoxRatioY.Location = new System.Drawing.Point(134, 243);
            this.textBoxRatioY.Name = "textBoxRatioY";
            this.textBoxRatioY.Size = new System.Drawing.Size(74, 20);
            this.textBoxRatioY.TabIndex = 16;
            // 
            // textBoxRatioX
            // 
            this.textBoxRatioX.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxRatioX.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxRatioX.ForeColor = System.Drawing.SystemColors.ControlText;
            this.textBoxRatioX.Location = new System.Drawing.Point(134, 221);
            this.textBoxRatioX.Name = "textBoxRatioX";
            this.textBoxRatioX.Size = new System.Drawing.Size(74, 20);
            this.textBoxRatioX.TabIndex = 16;
            // 
            // buttonConfigSaveAs
            // 
            this.buttonConfigSaveAs.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.buttonConfigSaveAs.Location = new System.Drawing.Point(125, 58);
            this.buttonConfigSaveAs.Name = "buttonConfigSaveAs";
            this.buttonConfigSaveAs.Size = new System.Drawing.Size(84, 23);
            this.buttonConfigSaveAs.TabIndex = 25;
            this.buttonConfigSaveAs.Text = "Save as";
            this.buttonConfigSaveAs.UseVisualStyleBackColor = true;
            this.buttonConfigSaveAs.Click += new System.EventHandler(this.buttonConfigSaveAs_Click);
            // 
            // textBoxRange
            // 
            this.textBoxRange.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxRange.ForeColor = System.Drawing.SystemColors.ControlText;
            this.textBoxRange.Location = new System.Drawing.Point(134, 199);
            this.textBoxRange.Name = "textBoxRange";
            this.textBoxRange.Size = new System.Drawing.Size(74, 20);
            this.textBoxRange.TabIndex = 16;
            // 
            // paramFactoryRatioY
            // 
            this.paramFactoryRatioY.Enabled = false;
            this.paramFactoryRatioY.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.paramFactoryRatioY.ForeColor = System.Drawing.SystemColors.ControlText;
            this.paramFactoryRatioY.Location = new System.Drawing.Point(52, 243);
            this.paramFactoryRatioY.Name = "paramFactoryRatioY";
            this.paramFactoryRatioY.ReadOnly = true;
            this.paramFactoryRatioY.Size = new System.Drawing.Size(71, 20);
            this.paramFactoryRatioY.TabIndex = 16;
            // 
            // paramFactoryRatioX
            // 
            this.paramFactoryRatioX.Enabled = false;
            this.paramFactoryRatioX.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.paramFactoryRatioX.ForeColor = System.Drawing.SystemColors.ControlText;
            this.paramFactoryRatioX.Location = new System.Drawing.Point(52, 221);
            this.paramFactoryRatioX.Name = "paramFactoryRatioX";
            this.paramFactoryRatioX.ReadOnly = true;
            this.paramFactoryRatioX.Size = new System.Drawing.Size(71, 20);
            this.paramFactoryRatioX.TabIndex = 16;
            // 
            // comboBoxConfigName
            // 
            this.comboBoxConfigName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.comboBoxConfigName.FormattingEnabled = true;
            this.comboBoxConfigName.Location = new System.Drawing.Point(53, 29);
            this.comboBoxConfigName.Name = "comboBoxConfigName";
            this.comboBoxConfigName.Size = new System.Drawing.Size(156, 21);
            this.comboBoxConfigName.TabIndex = 28;
            this.comboBoxConfigName.SelectedIndexChanged += new System.EventHandler(this.comboBoxConfigName_SelectedIndexChanged);
            // 
            // paramFactoryRange
            // 
            this.paramFactoryRange.Enabled = false;
            this.paramFactoryRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.paramFactoryRange.ForeColor = System.Drawing.SystemColors.ControlText;
            this.paramFactoryRange.Location = new System.Drawing.Point(52, 199);
            this.paramFactoryRange.Name = "paramFactoryRange";
            this.paramFactoryRange.ReadOnly = true;
            this.paramFactoryRange.Size = new System.Drawing.Size(71, 20);
            this.paramFactoryRange.TabIndex = 16;
            // 
            // textBoxUnit
            // 
            this.textBoxUnit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxUnit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.textBoxUnit.Location = new System.Drawing.Point(134, 177);
            this.textBoxUnit.Name = "textBoxUnit";
            this.textBoxUnit.Size = new System.Drawing.Size(74, 20);
            this.textBoxUnit.TabIndex = 16;
            // 
            // paramFactoryUnits
            // 
            this.paramFactoryUnits.Enabled = false;
            this.paramFactoryUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.paramFactoryUnits.ForeColor = System.Drawing.SystemColors.ControlText;
            this.paramFactoryUnits.Location = new System.Drawing.Point(52, 177);
            this.paramFactoryUnits.Name = "paramFactoryUnits";
            this.paramFactoryUnits.ReadOnly = true;
            this.paramFactoryUnits.Size = new System.Drawing.Size(71, 20);
            this.paramFactoryUnits.TabIndex = 16;
            // 
            // groupBoxOffsets
            // 
            this.groupBoxOffsets.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupBoxOffsets.Controls.Add(this.m_progressBarUpdateOF);
            this.groupBoxOffsets.Controls.Add(this.buttonUpdateOF);
            this.groupBoxOffsets.Location = new System.Drawing.Point(0, 0);
            this.groupBoxOffsets.Name = "groupBoxOffsets";
            this.groupBoxOffsets.Size = new System.Drawing.Size(225, 84);
            this.groupBoxOffsets.TabIndex = 25;
            this.groupBoxOffsets.TabStop = false;
            this.groupBoxOffsets.Text = "Dark current calibration";
            // 
            // m_progressBarUpdateOF
            // 
            this.m_progressBarUpdateOF.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_progressBarUpdateOF.Location = new System.Drawing.Point(12, 58);
            this.m_progressBarUpdateOF.Name = "m_progressBarUpdateOF";
            this.m_progressBarUpdateOF.Size = new System.Drawing.Size(204, 10);
            this.m_progressBarUpdateOF.TabIndex = 8;
            // 
            // buttonUpdateOF
            // 
            this.buttonUpdateOF.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.buttonUpdateOF.Location = new System.Drawing.Point(12, 25);
            this.buttonUpdateOF.Name = "buttonUpdateOF";
            this.buttonUpdateOF.Size = new System.Drawing.Size(204, 23);
            this.buttonUpdateOF.TabIndex = 7;
            this.buttonUpdateOF.Text = "Update";
            this.buttonUpdateOF.UseVisualStyleBackColor = true;
            this.buttonUpdateOF.Click += new System.EventHandler(this.buttonUpdateOF_Click);
            // 
            // groupBoxAnalogOuputs
            // 
            this.groupBoxAnalogOuputs.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupBoxAnalogOuputs.Controls.Add(this.label4);
            this.groupBoxAnalogOuputs.Controls.Add(this.buttonSetAnalogOutputsPermanent);
            this.groupBoxAnalogOuputs.Controls.Add(this.buttonSetAnalogOutputsVolatile);
            this.groupBoxAnalogOuputs.Controls.Add(this.label3);
            this.groupBoxAnalogOuputs.Controls.Add(this.paramGainY);
            this.groupBoxAnalogOuputs.Controls.Add(this.paramGainX);
            this.groupBoxAnalogOuputs.Controls.Add(this.comboBoxGainY);
            this.groupBoxAnalogOuputs.Controls.Add(this.comboBoxGainX);
            this.groupBoxAnalogOuputs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.groupBoxAnalogOuputs.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxAnalogOuputs.Location = new System.Drawing.Point(0, 192);
            this.groupBoxAnalogOuputs.Name = "groupBoxAnalogOuputs";
            this.groupBoxAnalogOuputs.Size = new System.Drawing.Size(225, 141);
            this.groupBoxAnalogOuputs.TabIndex = 21;
            this.groupBoxAnalogOuputs.TabStop = false;
            this.groupBoxAnalogOuputs.Text = "Analog Outputs (V/unit)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(11, 50);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(39, 13);
            this.label4.TabIndex = 18;
            this.label4.Text = "Y Gain";
            // 
            // buttonSetAnalogOutputsPermanent
            // 
            this.buttonSetAnalogOutputsPermanent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSetAnalogOutputsPermanent.Location = new System.Drawing.Point(12, 81);
            this.buttonSetAnalogOutputsPermanent.Name = "buttonSetAnalogOutputsPermanent";
            this.buttonSetAnalogOutputsPermanent.Size = new System.Drawing.Size(121, 23);
            this.buttonSetAnalogOutputsPermanent.TabIndex = 7;
            this.buttonSetAnalogOutputsPermanent.Text = "Set permanent";
            this.buttonSetAnalogOutputsPermanent.UseVisualStyleBackColor = true;
            this.buttonSetAnalogOutputsPermanent.Click += new System.EventHandler(this.buttonSetAnalogOutputsPermanent_Click);
            // 
            // buttonSetAnalogOutputsVolatile
            // 
            this.buttonSetAnalogOutputsVolatile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.buttonSetAnalogOutputsVolatile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSetAnalogOutputsVolatile.Location = new System.Drawing.Point(141, 81);
            this.buttonSetAnalogOutputsVolatile.Name = "buttonSetAnalogOutputsVolatile";
            this.buttonSetAnalogOutputsVolatile.Size = new System.Drawing.Size(76, 23);
            this.buttonSetAnalogOutputsVolatile.TabIndex = 7;
            this.buttonSetAnalogOutputsVolatile.Text = "Set volatile";
            this.buttonSetAnalogOutputsVolatile.UseVisualStyleBackColor = true;
            this.buttonSetAnalogOutputsVolatile.Click += new System.EventHandler(this.buttonSetAnalogOutputsVolatile_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(11, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 13);
            this.label3.TabIndex = 18;
            this.label3.Text = "X Gain";
            // 
            // paramGainY
            // 
            this.paramGainY.Enabled = false;
            this.paramGainY.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.paramGainY.ForeColor = System.Drawing.SystemColors.ControlText;
            this.paramGainY.Location = new System.Drawing.Point(62, 46);
            this.paramGainY.Name = "paramGainY";
            this.paramGainY.ReadOnly = true;
            this.paramGainY.Size = new System.Drawing.Size(71, 20);
            this.paramGainY.TabIndex = 16;
            // 
            // paramGainX
            // 
            this.paramGainX.Enabled = false;
            this.paramGainX.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.paramGainX.ForeColor = System.Drawing.SystemColors.ControlText;
            this.paramGainX.Location = new System.Drawing.Point(62, 22);
            this.paramGainX.Name = "paramGainX";
            this.paramGainX.ReadOnly = true;
            this.paramGainX.Size = new System.Drawing.Size(71, 20);
            this.paramGainX.TabIndex = 16;
            // 
            // comboBoxGainY
            // 
            this.comboBoxGainY.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.comboBoxGainY.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.comboBoxGainY.FormattingEnabled = true;
            this.comboBoxGainY.Items.AddRange(new object[] {
            "1",
            "2",
            "5",
            "10",
            "20",
            "50",
            "100",
            "200"});
            this.comboBoxGainY.Location = new System.Drawing.Point(137, 46);
            this.comboBoxGainY.Name = "comboBoxGainY";
            this.comboBoxGainY.Size = new System.Drawing.Size(76, 21);
            this.comboBoxGainY.TabIndex = 0;
            // 
            // comboBoxGainX
            // 
            this.comboBoxGainX.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.comboBoxGainX.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.comboBoxGainX.FormattingEnabled = true;
            this.comboBoxGainX.Items.AddRange(new object[] {
            "1",
            "2",
            "5",
            "10",
            "20",
            "50",
            "100",
            "200"});
            this.comboBoxGainX.Location = new System.Drawing.Point(137, 22);
            this.comboBoxGainX.Name = "comboBoxGainX";
            this.comboBoxGainX.Size = new System.Drawing.Size(76, 21);
            this.comboBoxGainX.TabIndex = 0;
            // 
            // groupBoxLowPassFilter
            // 
            this.groupBoxLowPassFilter.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupBoxLowPassFilter.Controls.Add(this.buttonFilterSetPermanent);
            this.groupBoxLowPassFilter.Controls.Add(this.buttonFilterSetVolatile);
            this.groupBoxLowPassFilter.Controls.Add(this.labelLowPassFilter);
            this.groupBoxLowPassFilter.Controls.Add(this.paramLowPassFilterFreq);
            this.groupBoxLowPassFilter.Controls.Add(this.paramUserLowPassFilterFreq);
            this.groupBoxLowPassFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.groupBoxLowPassFilter.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxLowPassFilter.Location = new System.Drawing.Point(0, 90);
            this.groupBoxLowPassFilter.Name = "groupBoxLowPassFilter";
            this.groupBoxLowPassFilter.Size = new System.Drawing.Size(225, 95);
            this.groupBoxLowPassFilter.TabIndex = 23;
            this.groupBoxLowPassFilter.TabStop = false;
            this.groupBoxLowPassFilter.Text = "Low Pass Filter";
            // 
            // buttonFilterSetPermanent
            // 
            this.buttonFilterSetPermanent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonFilterSetPermanent.Location = new System.Drawing.Point(12, 58);
            this.buttonFilterSetPermanent.Name = "buttonFilterSetPermanent";
            this.buttonFilterSetPermanent.Size = new System.Drawing.Size(120, 23);
            this.buttonFilterSetPermanent.TabIndex = 7;
            this.buttonFilterSetPermanent.Text = "Set permanent";
            this.buttonFilterSetPermanent.UseVisualStyleBackColor = true;
            this.buttonFilterSetPermanent.Click += new System.EventHandler(this.buttonFilterSetPermanent_Click);
            // 
            // buttonFilterSetVolatile
            // 
            this.buttonFilterSetVolatile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.buttonFilterSetVolatile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonFilterSetVolatile.Location = new System.Drawing.Point(142, 58);
            this.buttonFilterSetVolatile.Name = "buttonFilterSetVolatile";
            this.buttonFilterSetVolatile.Size = new System.Drawing.Size(75, 23);
            this.buttonFilterSetVolatile.TabIndex = 7;
            this.buttonFilterSetVolatile.Text = "Set volatile";
            this.buttonFilterSetVolatile.UseVisualStyleBackColor = true;
            this.buttonFilterSetVolatile.Click += new System.EventHandler(this.buttonSetFilterVolatile_Click);
            // 
            // labelLowPassFilter
            // 
            this.labelLowPassFilter.AutoSize = true;
            this.labelLowPassFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLowPassFilter.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelLowPassFilter.Location = new System.Drawing.Point(4, 27);
            this.labelLowPassFilter.Name = "labelLowPassFilter";
            this.labelLowPassFilter.Size = new System.Drawing.Size(57, 13);
            this.labelLowPassFilter.TabIndex = 18;
            this.labelLowPassFilter.Text = "Frequency";
            // 
            // paramLowPassFilterFreq
            // 
            this.paramLowPassFilterFreq.Enabled = false;
            this.paramLowPassFilterFreq.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.paramLowPassFilterFreq.ForeColor = System.Drawing.SystemColors.ControlText;
            this.paramLowPassFilterFreq.Location = new System.Drawing.Point(62, 24);
            this.paramLowPassFilterFreq.Name = "paramLowPassFilterFreq";
            this.paramLowPassFilterFreq.ReadOnly = true;
            this.paramLowPassFilterFreq.Size = new System.Drawing.Size(71, 20);
            this.paramLowPassFilterFreq.TabIndex = 16;
            // 
            // paramUserLowPassFilterFreq
            // 
            this.paramUserLowPassFilterFreq.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.paramUserLowPassFilterFreq.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.paramUserLowPassFilterFreq.ForeColor = System.Drawing.SystemColors.ControlText;
            this.paramUserLowPassFilterFreq.Location = new System.Drawing.Point(136, 24);
            this.paramUserLowPassFilterFreq.Name = "paramUserLowPassFilterFreq";
            this.paramUserLowPassFilterFreq.Size = new System.Drawing.Size(76, 20);
            this.paramUserLowPassFilterFreq.TabIndex = 16;
            // 
            // tabPageCalibration
            // 
            this.tabPageCalibration.Controls.Add(this.m_calibrationControl);
            this.tabPageCalibration.Location = new System.Drawing.Point(4, 22);
            this.tabPageCalibration.Name = "tabPageCalibration";
            this.tabPageCalibration.Size = new System.Drawing.Size(462, 333);
            this.tabPageCalibration.TabIndex = 8;
            this.tabPageCalibration.Text = "Calibration";
            this.tabPageCalibration.UseVisualStyleBackColor = true;
            // 
            // m_calibrationControl
            // 
            this.m_calibrationControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_calibrationControl.Location = new System.Drawing.Point(0, 0);
            this.m_calibrationControl.Name = "m_calibrationControl";
            this.m_calibrationControl.Size = new System.Drawing.Size(462, 333);
            this.m_calibrationControl.TabIndex = 0;
            // 
            // buttonLaser
            // 
            this.buttonLaser.Location = new System.Drawing.Point(45, 2);
            this.buttonLaser.Name = "buttonLaser";
            this.buttonLaser.Size = new System.Drawing.Size(75, 22);
            this.buttonLaser.TabIndex = 14;
            this.buttonLaser.Text = "Laser ON";
            this.buttonLaser.UseVisualStyleBackColor = true;
            this.buttonLaser.Click += new System.EventHandler(this.buttonLaser_Click);
            // 
            // stateLedLaser
            // 
            this.stateLedLaser.BlinkInterval = System.TimeSpan.Parse("00:00:00.5000000");
            this.stateLedLaser.Location = new System.Drawing.Point(123, 0);
            this.stateLedLaser.Name = "stateLedLaser";
            this.stateLedLaser.OffColor = System.Drawing.Color.Empty;
            this.stateLedLaser.OnColor = System.Drawing.Color.Empty;
            this.stateLedLaser.Size = new System.Drawing.Size(25, 25);
            this.stateLedLaser.TabIndex = 15;
            // 
            // textBoxLightLevel
            // 
            this.textBoxLightLevel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxLightLevel.Location = new System.Drawing.Point(394, 3);
            this.textBoxLightLevel.Name = "textBoxLightLevel";
            this.textBoxLightLevel.ReadOnly = true;
            this.textBoxLightLevel.Size = new System.Drawing.Size(65, 20);
            this.textBoxLightLevel.TabIndex = 16;
            this.textBoxLightLevel.Text = "0";
            this.textBoxLightLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelLightLevel
            // 
            this.labelLightLevel.AutoSize = true;
            this.labelLightLevel.Location = new System.Drawing.Point(337, 7);
            this.labelLightLevel.Name = "labelLightLevel";
            this.labelLightLevel.Size = new System.Drawing.Size(55, 13);
            this.labelLightLevel.TabIndex = 17;
            this.labelLightLevel.Text = "Light level";
            // 
            // labelPercent
            // 
            this.labelPercent.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.labelPercent.AutoSize = true;
            this.labelPercent.Location = new System.Drawing.Point(461, 7);
            this.labelPercent.Name = "labelPercent";
            this.labelPercent.Size = new System.Drawing.Size(15, 13);
            this.labelPercent.TabIndex = 17;
            this.labelPercent.Text = "%";
            // 
            // pictureBoxLaserIcon
            // 
            this.pictureBoxLaserIcon.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxLaserIcon.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxLaserIcon.BackgroundImage")));
            this.pictureBoxLaserIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBoxLaserIcon.Location = new System.Drawing.Point(6, -1);
            this.pictureBoxLaserIcon.Name = "pictureBoxLaserIcon";
            this.pictureBoxLaserIcon.Size = new System.Drawing.Size(36, 30);
            this.pictureBoxLaserIcon.TabIndex = 18;
            this.pictureBoxLaserIcon.TabStop = false;
            // 
            // progressBarLightLevel
            // 
            this.progressBarLightLevel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.progressBarLightLevel.Location = new System.Drawing.Point(394, 20);
            this.progressBarLightLevel.Margin = new System.Windows.Forms.Padding(0);
            this.progressBarLightLevel.Name = "progressBarLightLevel";
            this.progressBarLightLevel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.progressBarLightLevel.Size = new System.Drawing.Size(65, 10);
            this.progressBarLightLevel.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBarLightLevel.TabIndex = 19;
            // 
            // CONEXLDSApplet
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(478, 501);
            this.Controls.Add(this.labelPercent);
            this.Controls.Add(this.textBoxLightLevel);
            this.Controls.Add(this.pictureBoxLaserIcon);
            this.Controls.Add(this.labelLightLevel);
            this.Controls.Add(this.stateLedLaser);
            this.Controls.Add(this.buttonLaser);
            this.Controls.Add(this.progressBarLightLevel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = true;
            this.Name = "CONEXLDSApplet";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConexCONEXLDSApplet_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ConexCONEXLDSApplet_FormClosed);
            this.Load += new System.EventHandler(this.ConexCONEXLDSApplet_Load);
            this.LocationChanged += new System.EventHandler(this.CONEXLDSApplet_LocationChanged);
            this.Controls.SetChildIndex(this.progressBarLightLevel, 0);
            this.Controls.SetChildIndex(this.buttonLaser, 0);
            this.Controls.SetChildIndex(this.stateLedLaser, 0);
            this.Controls.SetChildIndex(this.labelLightLevel, 0);
            this.Controls.SetChildIndex(this.pictureBoxLaserIcon, 0);
            this.Controls.SetChildIndex(this.textBoxLightLevel, 0);
            this.Controls.SetChildIndex(this.labelPercent, 0);
            this.Controls.SetChildIndex(this.buttonClearListBox, 0);
            this.Controls.SetChildIndex(this.listBoxStatus, 0);
            this.Controls.SetChildIndex(this.labelStatusBar, 0);
            this.Controls.SetChildIndex(this.tabControl, 0);
            this.tabPageAbout.ResumeLayout(false);
            this.tabPageAbout.PerformLayout();
            this.tabPageSetUp.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPageDiagnostics.ResumeLayout(false);
            this.tabPageDiagnostics.PerformLayout();
            this.tabPageMain.ResumeLayout(false);
            this.tabPageAcquisition.ResumeLayout(false);
            this.tabPageParameters.ResumeLayout(false);
            this.m_splitContainer_Setup.Panel1.ResumeLayout(false);
            this.m_splitContainer_Setup.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_splitContainer_Setup)).EndInit();
            this.m_splitContainer_Setup.ResumeLayout(false);
            this.groupBoxUnits.ResumeLayout(false);
            this.groupBoxUnits.PerformLayout();
            this.groupBoxOffsets.ResumeLayout(false);
            this.groupBoxAnalogOuputs.ResumeLayout(false);
            this.groupBoxAnalogOuputs.PerformLayout();
            this.groupBoxLowPassFilter.ResumeLayout(false);
            this.groupBoxLowPassFilter.PerformLayout();
            this.tabPageCalibration.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLaserIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabPage tabPageDiagnostics;
        private System.Windows.Forms.ListBox listBoxCommandHistory;
        private System.Windows.Forms.RichTextBox richTextBoxResponse;
        private System.Windows.Forms.TextBox textBoxCommand;
        private System.Windows.Forms.Label labelCmdhistotry;
        private System.Windows.Forms.Button buttonSendFileCmdsX;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonSend;
        private System.Windows.Forms.Label labelResponse;
        private System.Windows.Forms.Label labelCommand;
        private System.Windows.Forms.TabPage tabPageMain;
        private System.Windows.Forms.TabPage tabPageAcquisition;
        private System.Windows.Forms.TabPage tabPageParameters;
        private System.Windows.Forms.Button buttonFilterSetVolatile;
        private Pelrevan.CONEXLDS.Controls.AcquisitionControl m_acquisitionControl;
        private Pelrevan.CONEXLDS.Controls.MainViewControl m_Main;
        private System.Windows.Forms.TabPage tabPageCalibration;
        private Pelrevan.CONEXLDS.Controls.CalibrationControl m_calibrationControl;
        private System.Windows.Forms.GroupBox groupBoxLowPassFilter;
        private System.Windows.Forms.GroupBox groupBoxAnalogOuputs;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxGainY;
        private System.Windows.Forms.ComboBox comboBoxGainX;
        private System.Windows.Forms.Button buttonLaser;
        private Pelrevan.CONEXLDS.AppletToolBox.StateLed stateLedLaser;
        private Pelrevan.CONEXLDS.AppletToolBox.PositionTextBox textBoxLightLevel;
        private System.Windows.Forms.Label labelLightLevel;
        private System.Windows.Forms.Label labelPercent;
        private System.Windows.Forms.PictureBox pictureBoxLaserIcon;
        private System.Windows.Forms.ProgressBar progressBarLightLevel;
        private System.Windows.Forms.TextBox paramGainY;
        private System.Windows.Forms.TextBox paramGainX;
        private System.Windows.Forms.GroupBox groupBoxUnits;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button buttonConfigSet;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxRatioY;
        private System.Windows.Forms.TextBox textBoxRatioX;
        private System.Windows.Forms.TextBox textBoxRange;
        private System.Windows.Forms.TextBox paramFactoryRatioY;
        private System.Windows.Forms.TextBox paramFactoryRatioX;
        private System.Windows.Forms.TextBox paramFactoryRange;
        private System.Windows.Forms.TextBox textBoxUnit;
        private System.Windows.Forms.TextBox paramFactoryUnits;
        private System.Windows.Forms.Button buttonUpdateOF;
        private System.Windows.Forms.Button buttonSetAnalogOutputsVolatile;
        private System.Windows.Forms.Button buttonConfigRemove;
        private System.Windows.Forms.Button buttonConfigSaveAs;
        private System.Windows.Forms.ComboBox comboBoxConfigName;
        private System.Windows.Forms.Button buttonConfigSave;
        private System.Windows.Forms.Button buttonFilterSetPermanent;
        private System.Windows.Forms.Button buttonSetAnalogOutputsPermanent;
        private System.Windows.Forms.Label labelLowPassFilter;
        private System.Windows.Forms.TextBox paramLowPassFilterFreq;
        private System.Windows.Forms.TextBox paramUserLowPassFilterFreq;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBoxOffsets;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button buttonConfigRemoveAll;
        private System.Windows.Forms.Button buttonConnection;
        private System.Windows.Forms.ProgressBar m_progressBarUpdateOF;
        private System.Windows.Forms.Button buttonConfigSetVolatile;
        private System.Windows.Forms.SplitContainer m_splitContainer_Setup;
    }
}
