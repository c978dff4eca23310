namespace Pelrevan.CONEXLDS.AppletToolBox
{
	partial class Slide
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
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lbMin = new System.Windows.Forms.Label();
            this.lbMax = new System.Windows.Forms.Label();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.labelValue = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // lbMin
            // 
            this.lbMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbMin.BackColor = System.Drawing.Color.Transparent;
            this.lbMin.Location = new System.Drawing.Point(0, 36);
            this.lbMin.Name = "lbMin";
            this.lbMin.Size = new System.Drawing.Size(53, 16);
            this.lbMin.TabIndex = 0;
            this.lbMin.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbMax
            // 
            this.lbMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbMax.BackColor = System.Drawing.Color.Transparent;
            this.lbMax.Location = new System.Drawing.Point(250, 36);
            this.lbMax.Name = "lbMax";
            this.lbMax.Size = new System.Drawing.Size(53, 16);
            this.lbMax.TabIndex = 1;
            this.lbMax.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // trackBar1
            // 
            this.trackBar1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.trackBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trackBar1.Enabled = false;
            this.trackBar1.Location = new System.Drawing.Point(0, 0);
            this.trackBar1.Maximum = 10000;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(303, 52);
            this.trackBar1.TabIndex = 2;
            this.trackBar1.TickFrequency = 1000;
            // 
            // labelValue
            // 
            this.labelValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelValue.BackColor = System.Drawing.Color.Transparent;
            this.labelValue.Location = new System.Drawing.Point(125, 36);
            this.labelValue.Name = "labelValue";
            this.labelValue.Size = new System.Drawing.Size(53, 16);
            this.labelValue.TabIndex = 3;
            this.labelValue.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.labelValue.Visible = false;
            // 
            // Slide
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.labelValue);
            this.Controls.Add(this.lbMax);
            this.Controls.Add(this.lbMin);
            this.Controls.Add(this.trackBar1);
            this.DoubleBuffered = true;
            this.Name = "Slide";
            this.Size = new System.Drawing.Size(303, 52);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Slide_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lbMin;
		private System.Windows.Forms.Label lbMax;
		private System.Windows.Forms.TrackBar trackBar1;
		private System.Windows.Forms.Label labelValue;
	}
}
