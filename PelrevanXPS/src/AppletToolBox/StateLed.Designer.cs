using System;
using System.Windows.Forms;
namespace Pelrevan.XPS.AppletToolBox
{
    public partial class StateLed : Led
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip toolTipControllerStatus;

    

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            try
            {

                if (disposing && (components != null))
                {
                    components.Dispose();

                }
                if (disposing && (toolTipControllerStatus != null))
                {
                    toolTipControllerStatus.Dispose();

                }
                base.Dispose(disposing);
            }

           

            catch (Exception)
            {
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTipControllerStatus = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // StateLed
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "StateLed";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
