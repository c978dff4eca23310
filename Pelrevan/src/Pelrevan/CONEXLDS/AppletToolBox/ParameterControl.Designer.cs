namespace Pelrevan.CONEXLDS.AppletToolBox {
	partial class ParameterControl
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
            this.tbNewValue = new System.Windows.Forms.TextBox();
            this.tbCurrentValue = new System.Windows.Forms.TextBox();
            this.label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tbNewValue
            // 
            this.tbNewValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbNewValue.Location = new System.Drawing.Point(122, 0);
            this.tbNewValue.Name = "tbNewValue";
            this.tbNewValue.Size = new System.Drawing.Size(65, 20);
            this.tbNewValue.TabIndex = 17;
            // 
            // tbCurrentValue
            // 
            this.tbCurrentValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbCurrentValue.Location = new System.Drawing.Point(54, 0);
            this.tbCurrentValue.Name = "tbCurrentValue";
            this.tbCurrentValue.ReadOnly = true;
            this.tbCurrentValue.Size = new System.Drawing.Size(65, 20);
            this.tbCurrentValue.TabIndex = 18;
            this.tbCurrentValue.TabStop = false;
            // 
            // label
            // 
            this.label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label.Location = new System.Drawing.Point(1, 3);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(53, 17);
            this.label.TabIndex = 19;
            this.label.Text = "label";
            this.label.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ParameterControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.tbNewValue);
            this.Controls.Add(this.tbCurrentValue);
            this.Controls.Add(this.label);
            this.Name = "ParameterControl";
            this.Size = new System.Drawing.Size(190, 20);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.TextBox tbNewValue;
		private System.Windows.Forms.TextBox tbCurrentValue;
		private System.Windows.Forms.Label label;
	}
}
