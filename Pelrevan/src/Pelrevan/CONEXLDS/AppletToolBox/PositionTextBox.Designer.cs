namespace Pelrevan.CONEXLDS.AppletToolBox
{
	partial class PositionTextBox
	{
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // PositionTextBox
            // 
            this.ReadOnly = true;
            this.EnabledChanged += new System.EventHandler(this.PositionTextBox_EnabledChanged);
            this.ResumeLayout(false);

		}

		#endregion
	}
}
