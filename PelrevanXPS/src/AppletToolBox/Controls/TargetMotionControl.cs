#region Using directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
#endregion

namespace Pelrevan.XPS.AppletToolBox.Controls
{
    /// <summary>
    /// One numbered target: the typed position, and a button that moves Device to it. The button
    /// does nothing while Device is null.
    /// </summary>
    public class TargetMotionControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Raised when the typed target changes.
        /// </summary>
        public event EventHandler TargetChanged;

        /// <summary>
        /// Raised once the move to the target has been sent.
        /// </summary>
        public event EventHandler CommandSent;

        /// <summary>
        /// Gets or sets the device to be moved by this control
        /// </summary>
        public AppletFormInterface.ICyclicMotionDeviceInterface Device
        { get; set; }

        /// <summary>
        /// Gets or sets the control number
        /// </summary>
        [DefaultValue("1")]
        public string Number
        {
            get { return labelTarget.Text.Substring(1); }
            set { labelTarget.Text = "#" + value; }
        }

        /// <summary>
        /// Gets the typed target position
        /// </summary>
        public string Target
        {
            get { return textBoxTarget.Text; }
        }

        public TargetMotionControl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelTarget = new System.Windows.Forms.Label();
            this.textBoxTarget = new System.Windows.Forms.TextBox();
            this.buttonGo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelTarget
            // 
            this.labelTarget.AutoSize = true;
            this.labelTarget.Location = new System.Drawing.Point(1, 5);
            this.labelTarget.Name = "labelTarget";
            this.labelTarget.Text = "#1";
            // 
            // textBoxTarget
            // 
            this.textBoxTarget.Location = new System.Drawing.Point(1, 26);
            this.textBoxTarget.Name = "textBoxTarget";
            this.textBoxTarget.Size = new System.Drawing.Size(65, 20);
            this.textBoxTarget.TabIndex = 0;
            this.textBoxTarget.TextChanged += new System.EventHandler(this.textBoxTarget_TextChanged);
            this.textBoxTarget.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxTarget_KeyPress);
            // 
            // buttonGo
            // 
            this.buttonGo.Enabled = false;
            this.buttonGo.Location = new System.Drawing.Point(30, 0);
            this.buttonGo.Name = "buttonGo";
            this.buttonGo.Size = new System.Drawing.Size(36, 23);
            this.buttonGo.TabIndex = 1;
            this.buttonGo.Text = "Go";
            this.buttonGo.UseVisualStyleBackColor = true;
            this.buttonGo.Click += new System.EventHandler(this.buttonGo_Click);
            // 
            // TargetMotionControl
            // 
            this.Controls.Add(this.labelTarget);
            this.Controls.Add(this.textBoxTarget);
            this.Controls.Add(this.buttonGo);
            this.Name = "TargetMotionControl";
            this.Size = new System.Drawing.Size(69, 52);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Sets the default values for this control
        /// </summary>
        public void SetDefaultValues()
        {
            textBoxTarget.Text = "";
        }

        #region Event Handlers

        private void textBoxTarget_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A position: digits, one '.', and '-'.
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != '-')
                e.Handled = true;
            if (e.KeyChar == '.' && textBoxTarget.Text.IndexOf('.') > -1)
                e.Handled = true;
        }

        private void textBoxTarget_TextChanged(object sender, EventArgs e)
        {
            buttonGo.Enabled = textBoxTarget.Text.Trim() != String.Empty;
            if (TargetChanged != null)
                TargetChanged(this, e);
        }

        private void buttonGo_Click(object sender, EventArgs e)
        {
            double target;
            if (Device != null && double.TryParse(textBoxTarget.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out target))
            {
                Device.MoveAbsolute(target);
                if (CommandSent != null)
                    CommandSent(this, e);
            }
        }

        #endregion

        #region Designer Variables

        private Label labelTarget;
        private TextBox textBoxTarget;
        private Button buttonGo;
        #endregion
    }
}
