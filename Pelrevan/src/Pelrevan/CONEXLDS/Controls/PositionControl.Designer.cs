namespace Pelrevan.CONEXLDS.Controls
{
    partial class PositionControl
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
            this.components = new System.ComponentModel.Container();
            this.m_textBoxPositionY = new System.Windows.Forms.TextBox();
            this.m_textBoxPositionX = new System.Windows.Forms.TextBox();
            this.labelAxisNameX = new System.Windows.Forms.Label();
            this.labelAxisNameY = new System.Windows.Forms.Label();
            this.buttonFreeze = new System.Windows.Forms.Button();
            this.buttonLocalZero = new System.Windows.Forms.Button();
            this.timerRefreshPositions = new System.Windows.Forms.Timer(this.components);
            this.m_splitContainer_Positions = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.m_splitContainer_Positions)).BeginInit();
            this.m_splitContainer_Positions.Panel1.SuspendLayout();
            this.m_splitContainer_Positions.Panel2.SuspendLayout();
            this.m_splitContainer_Positions.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_textBoxPositionY
            // 
            this.m_textBoxPositionY.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_textBoxPositionY.BackColor = System.Drawing.SystemColors.Control;
            this.m_textBoxPositionY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_textBoxPositionY.Font = new System.Drawing.Font("Arial Narrow", 78F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_textBoxPositionY.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.m_textBoxPositionY.Location = new System.Drawing.Point(1, 18);
            this.m_textBoxPositionY.Name = "m_textBoxPositionY";
            this.m_textBoxPositionY.ReadOnly = true;
            this.m_textBoxPositionY.Size = new System.Drawing.Size(443, 127);
            this.m_textBoxPositionY.TabIndex = 49;
            this.m_textBoxPositionY.Text = "0.0005";
            this.m_textBoxPositionY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_textBoxPositionY.SizeChanged += new System.EventHandler(this.m_textBoxPositionY_SizeChanged);
            // 
            // m_textBoxPositionX
            // 
            this.m_textBoxPositionX.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_textBoxPositionX.BackColor = System.Drawing.SystemColors.Control;
            this.m_textBoxPositionX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_textBoxPositionX.Font = new System.Drawing.Font("Arial Narrow", 78F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_textBoxPositionX.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.m_textBoxPositionX.Location = new System.Drawing.Point(1, 18);
            this.m_textBoxPositionX.Name = "m_textBoxPositionX";
            this.m_textBoxPositionX.ReadOnly = true;
            this.m_textBoxPositionX.Size = new System.Drawing.Size(443, 127);
            this.m_textBoxPositionX.TabIndex = 50;
            this.m_textBoxPositionX.Text = "0.0000";
            this.m_textBoxPositionX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_textBoxPositionX.SizeChanged += new System.EventHandler(this.m_textBoxPositionX_SizeChanged);
            // 
            // labelAxisNameX
            // 
            this.labelAxisNameX.AutoSize = true;
            this.labelAxisNameX.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAxisNameX.Location = new System.Drawing.Point(4, -3);
            this.labelAxisNameX.Name = "labelAxisNameX";
            this.labelAxisNameX.Size = new System.Drawing.Size(65, 20);
            this.labelAxisNameX.TabIndex = 47;
            this.labelAxisNameX.Text = "X (µrad)";
            // 
            // labelAxisNameY
            // 
            this.labelAxisNameY.AutoSize = true;
            this.labelAxisNameY.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAxisNameY.Location = new System.Drawing.Point(2, -2);
            this.labelAxisNameY.Name = "labelAxisNameY";
            this.labelAxisNameY.Size = new System.Drawing.Size(65, 20);
            this.labelAxisNameY.TabIndex = 48;
            this.labelAxisNameY.Text = "Y (µrad)";
            // 
            // buttonFreeze
            // 
            this.buttonFreeze.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFreeze.Location = new System.Drawing.Point(373, 2);
            this.buttonFreeze.Name = "buttonFreeze";
            this.buttonFreeze.Size = new System.Drawing.Size(75, 23);
            this.buttonFreeze.TabIndex = 51;
            this.buttonFreeze.Text = "Freeze";
            this.buttonFreeze.UseVisualStyleBackColor = true;
            this.buttonFreeze.Click += new System.EventHandler(this.buttonFreeze_Click);
            // 
            // buttonLocalZero
            // 
            this.buttonLocalZero.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLocalZero.Location = new System.Drawing.Point(278, 2);
            this.buttonLocalZero.Name = "buttonLocalZero";
            this.buttonLocalZero.Size = new System.Drawing.Size(85, 23);
            this.buttonLocalZero.TabIndex = 51;
            this.buttonLocalZero.Text = "Relative Zero";
            this.buttonLocalZero.UseVisualStyleBackColor = true;
            this.buttonLocalZero.Click += new System.EventHandler(this.buttonLocalZero_Click);
            // 
            // timerRefreshPositions
            // 
            this.timerRefreshPositions.Tick += new System.EventHandler(this.timerRefreshPositions_Tick);
            // 
            // m_splitContainer_Positions
            // 
            this.m_splitContainer_Positions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_splitContainer_Positions.Location = new System.Drawing.Point(3, 16);
            this.m_splitContainer_Positions.Name = "m_splitContainer_Positions";
            this.m_splitContainer_Positions.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // m_splitContainer_Positions.Panel1
            // 
            this.m_splitContainer_Positions.Panel1.Controls.Add(this.m_textBoxPositionX);
            this.m_splitContainer_Positions.Panel1.Controls.Add(this.labelAxisNameX);
            // 
            // m_splitContainer_Positions.Panel2
            // 
            this.m_splitContainer_Positions.Panel2.Controls.Add(this.m_textBoxPositionY);
            this.m_splitContainer_Positions.Panel2.Controls.Add(this.labelAxisNameY);
            this.m_splitContainer_Positions.Panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer1_Panel2_Paint);
            this.m_splitContainer_Positions.Size = new System.Drawing.Size(445, 295);
            this.m_splitContainer_Positions.SplitterDistance = 145;
            this.m_splitContainer_Positions.TabIndex = 52;
            // 
            // PositionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.buttonLocalZero);
            this.Controls.Add(this.buttonFreeze);
            this.Controls.Add(this.m_splitContainer_Positions);
            this.Name = "PositionControl";
            this.Size = new System.Drawing.Size(452, 313);
            this.m_splitContainer_Positions.Panel1.ResumeLayout(false);
            this.m_splitContainer_Positions.Panel1.PerformLayout();
            this.m_splitContainer_Positions.Panel2.ResumeLayout(false);
            this.m_splitContainer_Positions.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_splitContainer_Positions)).EndInit();
            this.m_splitContainer_Positions.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox m_textBoxPositionY;
        private System.Windows.Forms.TextBox m_textBoxPositionX;
        private System.Windows.Forms.Label labelAxisNameX;
        private System.Windows.Forms.Label labelAxisNameY;
        private System.Windows.Forms.Button buttonFreeze;
        private System.Windows.Forms.Button buttonLocalZero;
        private System.Windows.Forms.Timer timerRefreshPositions;
        private System.Windows.Forms.SplitContainer m_splitContainer_Positions;
    }
}
