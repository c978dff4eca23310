/*
 * Adds two axis tabs, a tracking tab and a diagnostics tab to the base applet form, which supplies
 * tabControl, tabPageSetUp and tabPageAbout. InitializeComponent builds these pages and their
 * controls. The constructor then moves About to the end. UpdateTabVisible later shows or hides
 * each added page according to which axes and features are active, keeping them between SetUp and
 * About.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Pelrevan.XPS.AppletToolBox
{
    public class AppletTwoAxesForm : Pelrevan.CONEXLDS.AppletToolBox.AppletBaseForm
    {
        /// <summary>
        /// Axis index constants: X is 0 and Y is 1.
        /// </summary>
        public const int X = 0;
        public const int Y = 1;

        #region component member variables

        private System.ComponentModel.IContainer components;

        #endregion Component

        #region user interface member variables

        protected System.Windows.Forms.TabPage tabPageMainX;
        protected System.Windows.Forms.TabPage tabPageMainY;
        protected System.Windows.Forms.TabPage tabPageTracking;
        protected MemorizePositionListBox memorizePositionListBox2;
        protected StateLed ledAppletStatusTrackingY;
        protected StateLed ledAppletStatusTrackingX;
        protected PositionTextBox textBoxPositionY;
        protected PositionTextBox textBoxPositionX;
        protected StateButton buttonActionY_Tracking;
        protected StateButton buttonActionX_Tracking;
        protected System.Windows.Forms.TabPage tabPageDiagnostics;
        protected System.Windows.Forms.Button buttonSendFileCmdsY;
        protected System.Windows.Forms.Button buttonSendY;
        protected System.Windows.Forms.ListBox listBoxCommandHistory;
        protected System.Windows.Forms.RichTextBox richTextBoxResponse;
        protected System.Windows.Forms.TextBox textBoxCommand;
        protected System.Windows.Forms.Label labelCmdhistotry;
        protected System.Windows.Forms.Button buttonSendFileCmdsX;
        protected System.Windows.Forms.Button buttonClear;
        protected System.Windows.Forms.Button buttonSendX;
        protected System.Windows.Forms.Label labelResponse;
        protected System.Windows.Forms.Label labelCommand;
        protected System.Windows.Forms.Label label2;
        protected System.Windows.Forms.Label label1;
        #endregion user interface member variables
        public AppletTwoAxesForm()
        {
            // Must run before the tab reordering below, since it creates the pages and adds them
            // to tabControl.
            InitializeComponent();

            // About tab is last
            tabControl.TabPages.Remove(tabPageAbout);
            // Removing About and adding it back moves it to the last position, after the pages
            // that InitializeComponent added.
            tabControl.TabPages.Add(tabPageAbout);


        }


        /// <summary>
        /// Pages are inserted from index 1, after SetUp, with validTabOrder counting each page that
        /// is shown. For example, isX false, isY true and isTracking true give Main Y at 1,
        /// Tracking at 2 and Diagnostics at 3. A page already present keeps its place, but the
        /// counter still advances past it.
        /// </summary>
        public void UpdateTabVisible(bool isX, bool isY, bool isTracking)
        {
            int validTabOrder = 1; // SetUp Tab is always visible First
            if (isX)
            {
                if (!this.tabControl.TabPages.Contains(tabPageMainX)) this.tabControl.TabPages.Insert(validTabOrder, tabPageMainX);
                validTabOrder++;
            }
            else
            {
                if (this.tabControl.TabPages.Contains(tabPageMainX)) this.tabControl.TabPages.Remove(tabPageMainX);
            }
            if (isY)
            {
                if (!this.tabControl.TabPages.Contains(tabPageMainY)) this.tabControl.TabPages.Insert(validTabOrder, tabPageMainY);
                validTabOrder++;
            }
            else
            {
                if (this.tabControl.TabPages.Contains(tabPageMainY)) this.tabControl.TabPages.Remove(tabPageMainY);
            }
            // Tracking needs at least one axis as well as the tracking flag.
            if ((isX || isY) && isTracking)
            {
                if (!this.tabControl.TabPages.Contains(tabPageTracking)) this.tabControl.TabPages.Insert(validTabOrder, tabPageTracking);
                validTabOrder++;
            }
            else
            {
                if (this.tabControl.TabPages.Contains(tabPageTracking)) this.tabControl.TabPages.Remove(tabPageTracking);
            }
            // Diagnostics appears whenever either axis is shown, whatever isTracking is.
            if (isX || isY)
            {
                if (!this.tabControl.TabPages.Contains(tabPageDiagnostics)) this.tabControl.TabPages.Insert(validTabOrder, tabPageDiagnostics);
                validTabOrder++;
            }
            else
            {
                if (this.tabControl.TabPages.Contains(tabPageDiagnostics)) this.tabControl.TabPages.Remove(tabPageDiagnostics);
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose, not from the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Each SetChildIndex call moves a page to index 0, so the last call ends up first. The
        /// resulting order is SetUp, About, Main X, Main Y, Tracking, Diagnostics.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabPageMainX = new System.Windows.Forms.TabPage();
            this.tabPageMainY = new System.Windows.Forms.TabPage();
            this.tabPageTracking = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.memorizePositionListBox2 = new Pelrevan.XPS.AppletToolBox.MemorizePositionListBox();
            this.ledAppletStatusTrackingY = new Pelrevan.XPS.AppletToolBox.StateLed();
            this.ledAppletStatusTrackingX = new Pelrevan.XPS.AppletToolBox.StateLed();
            this.textBoxPositionY = new Pelrevan.XPS.AppletToolBox.PositionTextBox();
            this.textBoxPositionX = new Pelrevan.XPS.AppletToolBox.PositionTextBox();
            this.buttonActionY_Tracking = new Pelrevan.XPS.AppletToolBox.StateButton();
            this.buttonActionX_Tracking = new Pelrevan.XPS.AppletToolBox.StateButton();
            this.tabPageDiagnostics = new System.Windows.Forms.TabPage();
            this.buttonSendFileCmdsY = new System.Windows.Forms.Button();
            this.buttonSendY = new System.Windows.Forms.Button();
            this.listBoxCommandHistory = new System.Windows.Forms.ListBox();
            this.richTextBoxResponse = new System.Windows.Forms.RichTextBox();
            this.textBoxCommand = new System.Windows.Forms.TextBox();
            this.labelCmdhistotry = new System.Windows.Forms.Label();
            this.buttonSendFileCmdsX = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonSendX = new System.Windows.Forms.Button();
            this.labelResponse = new System.Windows.Forms.Label();
            this.labelCommand = new System.Windows.Forms.Label();
            this.tabPageAbout.SuspendLayout();
            this.tabPageSetUp.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageTracking.SuspendLayout();
            this.tabPageDiagnostics.SuspendLayout();
            this.SuspendLayout();

            // 
            // tabControl
            //
            this.tabControl.Controls.Add(this.tabPageMainX);
            this.tabControl.Controls.Add(this.tabPageMainY);
            this.tabControl.Controls.Add(this.tabPageTracking);
            this.tabControl.Controls.Add(this.tabPageDiagnostics);
            this.tabControl.Controls.SetChildIndex(this.tabPageDiagnostics, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageTracking, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageMainY, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageMainX, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageAbout, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageSetUp, 0);
            // 
            // tabPageMainX
            // 
            this.tabPageMainX.Location = new System.Drawing.Point(4, 22);
            this.tabPageMainX.Name = "tabPageMainX";
            this.tabPageMainX.Size = new System.Drawing.Size(450, 334);
            this.tabPageMainX.TabIndex = 4;
            this.tabPageMainX.Text = "Main X";
            this.tabPageMainX.UseVisualStyleBackColor = true;
            // 
            // tabPageMainY
            // 
            this.tabPageMainY.Location = new System.Drawing.Point(4, 22);
            this.tabPageMainY.Name = "tabPageMainY";
            this.tabPageMainY.Size = new System.Drawing.Size(450, 334);
            this.tabPageMainY.TabIndex = 5;
            this.tabPageMainY.Text = "Main Y";
            this.tabPageMainY.UseVisualStyleBackColor = true;
            // 
            // tabPageTracking
            // 
            this.tabPageTracking.Controls.Add(this.label2);
            this.tabPageTracking.Controls.Add(this.label1);
            this.tabPageTracking.Controls.Add(this.memorizePositionListBox2);
            this.tabPageTracking.Controls.Add(this.ledAppletStatusTrackingY);
            this.tabPageTracking.Controls.Add(this.ledAppletStatusTrackingX);
            this.tabPageTracking.Controls.Add(this.textBoxPositionY);
            this.tabPageTracking.Controls.Add(this.textBoxPositionX);
            this.tabPageTracking.Controls.Add(this.buttonActionY_Tracking);
            this.tabPageTracking.Controls.Add(this.buttonActionX_Tracking);
            this.tabPageTracking.Location = new System.Drawing.Point(4, 22);
            this.tabPageTracking.Name = "tabPageTracking";
            this.tabPageTracking.Size = new System.Drawing.Size(450, 334);
            this.tabPageTracking.TabIndex = 6;
            this.tabPageTracking.Text = "Tracking";
            this.tabPageTracking.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 118);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(14, 13);
            this.label2.TabIndex = 29;
            this.label2.Text = "Y";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(14, 13);
            this.label1.TabIndex = 29;
            this.label1.Text = "X";
            // 
            // memorizePositionListBox2
            // 
            this.memorizePositionListBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.memorizePositionListBox2.Location = new System.Drawing.Point(5, 309);
            this.memorizePositionListBox2.Name = "memorizePositionListBox2";
            this.memorizePositionListBox2.SelectedIndex = -1;
            this.memorizePositionListBox2.Size = new System.Drawing.Size(439, 24);
            this.memorizePositionListBox2.TabIndex = 36;
            // 
            // ledAppletStatusTrackingY
            // 
            this.ledAppletStatusTrackingY.BackColor = System.Drawing.Color.Transparent;
            this.ledAppletStatusTrackingY.BlinkInterval = System.TimeSpan.Parse("00:00:00.5000000");
            this.ledAppletStatusTrackingY.Location = new System.Drawing.Point(83, 88);
            this.ledAppletStatusTrackingY.Name = "ledAppletStatusTrackingY";
            this.ledAppletStatusTrackingY.OffColor = System.Drawing.Color.Empty;
            this.ledAppletStatusTrackingY.OnColor = System.Drawing.Color.Empty;
            this.ledAppletStatusTrackingY.Size = new System.Drawing.Size(30, 30);
            this.ledAppletStatusTrackingY.TabIndex = 34;
            // 
            // ledAppletStatusTrackingX
            // 
            this.ledAppletStatusTrackingX.BackColor = System.Drawing.Color.Transparent;
            this.ledAppletStatusTrackingX.BlinkInterval = System.TimeSpan.Parse("00:00:00.5000000");
            this.ledAppletStatusTrackingX.Location = new System.Drawing.Point(83, 15);
            this.ledAppletStatusTrackingX.Name = "ledAppletStatusTrackingX";
            this.ledAppletStatusTrackingX.OffColor = System.Drawing.Color.Empty;
            this.ledAppletStatusTrackingX.OnColor = System.Drawing.Color.Empty;
            this.ledAppletStatusTrackingX.Size = new System.Drawing.Size(30, 30);
            this.ledAppletStatusTrackingX.TabIndex = 35;
            // 

            // textBoxPositionY
            // 
            this.textBoxPositionY.Location = new System.Drawing.Point(5, 134);
            this.textBoxPositionY.Name = "textBoxPositionY";
            this.textBoxPositionY.ReadOnly = true;
            this.textBoxPositionY.Size = new System.Drawing.Size(75, 20);
            this.textBoxPositionY.TabIndex = 33;
            // 
            // textBoxPositionX
            // 
            this.textBoxPositionX.Location = new System.Drawing.Point(5, 61);
            this.textBoxPositionX.Name = "textBoxPositionX";
            this.textBoxPositionX.ReadOnly = true;
            this.textBoxPositionX.Size = new System.Drawing.Size(75, 20);
            this.textBoxPositionX.TabIndex = 32;
            // 
            // buttonActionY_Tracking
            // 
            this.buttonActionY_Tracking.Enabled = false;
            this.buttonActionY_Tracking.Location = new System.Drawing.Point(6, 92);
            this.buttonActionY_Tracking.Name = "buttonActionY_Tracking";
            this.buttonActionY_Tracking.Size = new System.Drawing.Size(75, 23);
            this.buttonActionY_Tracking.TabIndex = 30;
            this.buttonActionY_Tracking.Text = "Init Y";
            this.buttonActionY_Tracking.UseVisualStyleBackColor = true;
            // 
            // buttonActionX_Tracking
            // 
            this.buttonActionX_Tracking.Enabled = false;
            this.buttonActionX_Tracking.Location = new System.Drawing.Point(6, 19);
            this.buttonActionX_Tracking.Name = "buttonActionX_Tracking";
            this.buttonActionX_Tracking.Size = new System.Drawing.Size(75, 23);
            this.buttonActionX_Tracking.TabIndex = 29;
            this.buttonActionX_Tracking.Text = "Init X";
            this.buttonActionX_Tracking.UseVisualStyleBackColor = true;

            // 
            // tabPageDiagnostics
            // 
            this.tabPageDiagnostics.Controls.Add(this.buttonSendFileCmdsY);
            this.tabPageDiagnostics.Controls.Add(this.buttonSendY);
            this.tabPageDiagnostics.Controls.Add(this.listBoxCommandHistory);
            this.tabPageDiagnostics.Controls.Add(this.richTextBoxResponse);
            this.tabPageDiagnostics.Controls.Add(this.textBoxCommand);
            this.tabPageDiagnostics.Controls.Add(this.labelCmdhistotry);
            this.tabPageDiagnostics.Controls.Add(this.buttonSendFileCmdsX);
            this.tabPageDiagnostics.Controls.Add(this.buttonClear);
            this.tabPageDiagnostics.Controls.Add(this.buttonSendX);
            this.tabPageDiagnostics.Controls.Add(this.labelResponse);
            this.tabPageDiagnostics.Controls.Add(this.labelCommand);
            this.tabPageDiagnostics.Location = new System.Drawing.Point(4, 22);
            this.tabPageDiagnostics.Name = "tabPageDiagnostics";
            this.tabPageDiagnostics.Size = new System.Drawing.Size(450, 334);
            this.tabPageDiagnostics.TabIndex = 7;
            this.tabPageDiagnostics.Text = "Diagnostics";
            this.tabPageDiagnostics.UseVisualStyleBackColor = true;
            // 
            // buttonSendFileCmdsY
            //
            this.buttonSendFileCmdsY.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSendFileCmdsY.Location = new System.Drawing.Point(307, 36);
            this.buttonSendFileCmdsY.Name = "buttonSendFileCmdsY";
            this.buttonSendFileCmdsY.Size = new System.Drawing.Size(122, 23);
            this.buttonSendFileCmdsY.TabIndex = 31;
            this.buttonSendFileCmdsY.Text = "Send Command file Y";
            this.buttonSendFileCmdsY.UseVisualStyleBackColor = true;
            // 
            // buttonSendY
            // 
            this.buttonSendY.Enabled = false;
            this.buttonSendY.Location = new System.Drawing.Point(125, 36);
            this.buttonSendY.Name = "buttonSendY";
            this.buttonSendY.Size = new System.Drawing.Size(50, 23);
            this.buttonSendY.TabIndex = 30;
            this.buttonSendY.Text = "Send Y";
            this.buttonSendY.UseVisualStyleBackColor = true;

            // 
            // listBoxCommandHistory
            // 
            this.listBoxCommandHistory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxCommandHistory.FormattingEnabled = true;
            this.listBoxCommandHistory.HorizontalScrollbar = true;
            this.listBoxCommandHistory.Location = new System.Drawing.Point(12, 82);
            this.listBoxCommandHistory.Name = "listBoxCommandHistory";
            this.listBoxCommandHistory.Size = new System.Drawing.Size(400, 56);
            this.listBoxCommandHistory.TabIndex = 29;
            // 
            // richTextBoxResponse
            // 
            this.richTextBoxResponse.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBoxResponse.BackColor = System.Drawing.Color.White;
            this.richTextBoxResponse.Location = new System.Drawing.Point(12, 160);
            this.richTextBoxResponse.Name = "richTextBoxResponse";
            this.richTextBoxResponse.ReadOnly = true;
            this.richTextBoxResponse.Size = new System.Drawing.Size(400, 162);
            this.richTextBoxResponse.TabIndex = 28;
            this.richTextBoxResponse.Text = "";
            // 
            // textBoxCommand
            // 
            this.textBoxCommand.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxCommand.Location = new System.Drawing.Point(74, 10);
            this.textBoxCommand.Name = "textBoxCommand";
            this.textBoxCommand.Size = new System.Drawing.Size(355, 20);
            this.textBoxCommand.TabIndex = 22;
            // 
            // labelCmdhistotry
            // 
            this.labelCmdhistotry.Location = new System.Drawing.Point(9, 66);
            this.labelCmdhistotry.Name = "labelCmdhistotry";
            this.labelCmdhistotry.Size = new System.Drawing.Size(100, 13);
            this.labelCmdhistotry.TabIndex = 27;
            this.labelCmdhistotry.Text = "Command History :";
            // 
            // buttonSendFileCmdsX
            // 
            this.buttonSendFileCmdsX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSendFileCmdsX.Location = new System.Drawing.Point(183, 36);
            this.buttonSendFileCmdsX.Name = "buttonSendFileCmdsX";
            this.buttonSendFileCmdsX.Size = new System.Drawing.Size(123, 23);
            this.buttonSendFileCmdsX.TabIndex = 26;
            this.buttonSendFileCmdsX.Text = "Send Command file X";
            this.buttonSendFileCmdsX.UseVisualStyleBackColor = true;
            // 
            // buttonClear
            // 
            this.buttonClear.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClear.Location = new System.Drawing.Point(418, 82);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(24, 240);
            this.buttonClear.TabIndex = 25;
            this.buttonClear.Text = "C\r\nL\r\nE\r\nA\r\nR";
            this.buttonClear.UseVisualStyleBackColor = true;
            // 
            // buttonSendX
            // 
            this.buttonSendX.Enabled = false;
            this.buttonSendX.Location = new System.Drawing.Point(74, 36);
            this.buttonSendX.Name = "buttonSendX";
            this.buttonSendX.Size = new System.Drawing.Size(50, 23);
            this.buttonSendX.TabIndex = 24;
            this.buttonSendX.Text = "Send X";
            this.buttonSendX.UseVisualStyleBackColor = true;
            // 
            // labelResponse
            // 
            this.labelResponse.Location = new System.Drawing.Point(9, 144);
            this.labelResponse.Name = "labelResponse";
            this.labelResponse.Size = new System.Drawing.Size(101, 13);
            this.labelResponse.TabIndex = 23;
            this.labelResponse.Text = "Response History : ";
            // 
            // labelCommand
            // 
            this.labelCommand.AutoSize = true;
            this.labelCommand.Location = new System.Drawing.Point(9, 10);
            this.labelCommand.Name = "labelCommand";
            this.labelCommand.Size = new System.Drawing.Size(63, 13);
            this.labelCommand.TabIndex = 21;
            this.labelCommand.Text = "Command : ";

            // 
            // AppletTwoAxesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(480, 486);
            this.Name = "AppletTwoAxesForm";
            this.Controls.SetChildIndex(this.buttonClearListBox, 0);
            this.Controls.SetChildIndex(this.labelStatusBar, 0);
            this.Controls.SetChildIndex(this.listBoxStatus, 0);
            this.Controls.SetChildIndex(this.tabControl, 0);
            this.tabPageAbout.ResumeLayout(false);
            this.tabPageAbout.PerformLayout();
            this.tabPageSetUp.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPageTracking.ResumeLayout(false);
            this.tabPageTracking.PerformLayout();
            this.tabPageDiagnostics.ResumeLayout(false);
            this.tabPageDiagnostics.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code
    }
}
