namespace Pelrevan.CONEXLDS.Controls
{
    partial class ProgressBarControl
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
            this.m_pictureBoxBar = new System.Windows.Forms.PictureBox();
            this.m_rectangleShapeBar = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.labelCenter = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxBar)).BeginInit();
            this.SuspendLayout();
            // 
            // m_pictureBoxBar
            // 
            this.m_pictureBoxBar.BackColor = System.Drawing.Color.Transparent;
            this.m_pictureBoxBar.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_pictureBoxBar.Location = new System.Drawing.Point(8, 5);
            this.m_pictureBoxBar.Name = "m_pictureBoxBar";
            this.m_pictureBoxBar.Size = new System.Drawing.Size(320, 24);
            this.m_pictureBoxBar.TabIndex = 7;
            this.m_pictureBoxBar.TabStop = false;
            // 
            // m_rectangleShapeBar
            // 
            this.m_rectangleShapeBar.BackColor = System.Drawing.SystemColors.Control;
            this.m_rectangleShapeBar.BackStyle = Microsoft.VisualBasic.PowerPacks.BackStyle.Opaque;
            this.m_rectangleShapeBar.BorderColor = System.Drawing.Color.Blue;
            this.m_rectangleShapeBar.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_rectangleShapeBar.FillColor = System.Drawing.Color.Blue;
            this.m_rectangleShapeBar.FillStyle = Microsoft.VisualBasic.PowerPacks.FillStyle.Solid;
            this.m_rectangleShapeBar.Location = new System.Drawing.Point(166, 7);
            this.m_rectangleShapeBar.Name = "m_rectangleShapeBar";
            this.m_rectangleShapeBar.Size = new System.Drawing.Size(159, 19);
            // 
            // shapeContainer1
            // 
            this.shapeContainer1.Location = new System.Drawing.Point(0, 0);
            this.shapeContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.shapeContainer1.Name = "shapeContainer1";
            this.shapeContainer1.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.m_rectangleShapeBar});
            this.shapeContainer1.Size = new System.Drawing.Size(338, 51);
            this.shapeContainer1.TabIndex = 8;
            this.shapeContainer1.TabStop = false;
            // 
            // labelCenter
            // 
            this.labelCenter.AutoSize = true;
            this.labelCenter.Location = new System.Drawing.Point(160, 32);
            this.labelCenter.Name = "labelCenter";
            this.labelCenter.Size = new System.Drawing.Size(13, 13);
            this.labelCenter.TabIndex = 9;
            this.labelCenter.Text = "0";
            this.labelCenter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "label1";
            // 
            // ProgressBarControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelCenter);
            this.Controls.Add(this.shapeContainer1);
            this.Controls.Add(this.m_pictureBoxBar);
            this.Name = "ProgressBarControl";
            this.Size = new System.Drawing.Size(338, 51);
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox m_pictureBoxBar;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape m_rectangleShapeBar;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
        private System.Windows.Forms.Label labelCenter;
        private System.Windows.Forms.Label label1;
    }
}
