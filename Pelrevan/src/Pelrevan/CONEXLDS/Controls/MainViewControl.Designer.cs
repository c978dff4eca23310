namespace Pelrevan.CONEXLDS.Controls
{
    partial class MainViewControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tabControl = new System.Windows.Forms.TabControl();
            this.tabPageMire = new System.Windows.Forms.TabPage();
            this.m_targetControl = new Pelrevan.CONEXLDS.Controls.TargetControl();
            this.tabPageCloud = new System.Windows.Forms.TabPage();
            this.m_clusterViewControl = new Pelrevan.CONEXLDS.Controls.ClusterViewControl();
            this.tabPageBigFont = new System.Windows.Forms.TabPage();
            this.m_positionControl = new Pelrevan.CONEXLDS.Controls.PositionControl();
            this.m_tabControl.SuspendLayout();
            this.tabPageMire.SuspendLayout();
            this.tabPageCloud.SuspendLayout();
            this.tabPageBigFont.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tabControl
            // 
            this.m_tabControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.m_tabControl.Controls.Add(this.tabPageMire);
            this.m_tabControl.Controls.Add(this.tabPageCloud);
            this.m_tabControl.Controls.Add(this.tabPageBigFont);
            this.m_tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tabControl.Location = new System.Drawing.Point(0, 0);
            this.m_tabControl.Name = "m_tabControl";
            this.m_tabControl.SelectedIndex = 0;
            this.m_tabControl.Size = new System.Drawing.Size(447, 341);
            this.m_tabControl.TabIndex = 0;
            this.m_tabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.m_tabControl_Selected);
            // 
            // tabPageMire
            // 
            this.tabPageMire.Controls.Add(this.m_targetControl);
            this.tabPageMire.Location = new System.Drawing.Point(4, 4);
            this.tabPageMire.Name = "tabPageMire";
            this.tabPageMire.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMire.Size = new System.Drawing.Size(439, 315);
            this.tabPageMire.TabIndex = 0;
            this.tabPageMire.Text = "Target";
            this.tabPageMire.UseVisualStyleBackColor = true;
            // 
            // m_targetControl
            // 
            this.m_targetControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_targetControl.Location = new System.Drawing.Point(3, 3);
            this.m_targetControl.Name = "m_targetControl";
            this.m_targetControl.Size = new System.Drawing.Size(433, 309);
            this.m_targetControl.TabIndex = 0;
            // 
            // tabPageCloud
            // 
            this.tabPageCloud.Controls.Add(this.m_clusterViewControl);
            this.tabPageCloud.Location = new System.Drawing.Point(4, 4);
            this.tabPageCloud.Name = "tabPageCloud";
            this.tabPageCloud.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCloud.Size = new System.Drawing.Size(439, 315);
            this.tabPageCloud.TabIndex = 1;
            this.tabPageCloud.Text = "Cluster view";
            this.tabPageCloud.UseVisualStyleBackColor = true;
            // 
            // m_clusterViewControl
            // 
            this.m_clusterViewControl.AxisNameX = "X";
            this.m_clusterViewControl.AxisNameY = "Y";
            this.m_clusterViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_clusterViewControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_clusterViewControl.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.m_clusterViewControl.Location = new System.Drawing.Point(3, 3);
            this.m_clusterViewControl.Name = "m_clusterViewControl";
            this.m_clusterViewControl.Size = new System.Drawing.Size(433, 309);
            this.m_clusterViewControl.TabIndex = 0;
            // 
            // tabPageBigFont
            // 
            this.tabPageBigFont.Controls.Add(this.m_positionControl);
            this.tabPageBigFont.Location = new System.Drawing.Point(4, 4);
            this.tabPageBigFont.Name = "tabPageBigFont";
            this.tabPageBigFont.Size = new System.Drawing.Size(439, 315);
            this.tabPageBigFont.TabIndex = 2;
            this.tabPageBigFont.Text = "Positions";
            this.tabPageBigFont.UseVisualStyleBackColor = true;
            // 
            // m_positionControl
            // 
            this.m_positionControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_positionControl.Location = new System.Drawing.Point(0, 0);
            this.m_positionControl.Name = "m_positionControl";
            this.m_positionControl.Size = new System.Drawing.Size(439, 315);
            this.m_positionControl.TabIndex = 0;
            // 
            // MainViewControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.m_tabControl);
            this.Name = "MainViewControl";
            this.Size = new System.Drawing.Size(447, 341);
            this.m_tabControl.ResumeLayout(false);
            this.tabPageMire.ResumeLayout(false);
            this.tabPageCloud.ResumeLayout(false);
            this.tabPageBigFont.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl m_tabControl;
        private System.Windows.Forms.TabPage tabPageMire;
        private System.Windows.Forms.TabPage tabPageCloud;
        private System.Windows.Forms.TabPage tabPageBigFont;
        private ClusterViewControl m_clusterViewControl;
        private PositionControl m_positionControl;
        private TargetControl m_targetControl;
    }
}
