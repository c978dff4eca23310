/*
 * A small control that moves a device by a typed step, in either direction. The text box accepts
 * only digits, '-', '.' and control keys. Any non-blank text enables both buttons. Each button
 * parses the text with the invariant culture and passes the value, or its negation, to
 * Device.MoveRelative. Number is kept only in the label text, shown as "#" plus the value. Clicks
 * do nothing until Device is assigned from outside.
 */
#region Using directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
#endregion

namespace Pelrevan.XPS.AppletToolBox.Controls
{
    public class IncrementalMotionControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Gets or sets the device to be moved by this control
        /// </summary>
        public AppletFormInterface.IMoveableDeviceInterface Device
        { get; set; }

        /// <summary>
        /// Gets or sets the control number
        /// </summary>
        [DefaultValue("1")]
        public string Number
        {
            get
            {
                // Drops the first character, the "#" that the setter prepends, so setting "2"
                // reads back as "2".
                return labelIncremental1.Text.Substring(1);
            }
            set
            {
                // No field backs this property; the label text is the only storage.
                labelIncremental1.Text  = "#" + value;
            }
        }

        #region Constructors/Destructors
        public IncrementalMotionControl()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        #endregion


        private void InitializeComponent()
        {
            this.buttonDecrement1 = new System.Windows.Forms.Button();
            this.buttonIncrement1 = new System.Windows.Forms.Button();
            this.textBoxIMotion1 = new System.Windows.Forms.TextBox();
            this.labelIncremental1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonDecrement1
            // 
            this.buttonDecrement1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonDecrement1.Enabled = false;
            this.buttonDecrement1.Font = new System.Drawing.Font("Wingdings 3", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.buttonDecrement1.Location = new System.Drawing.Point(23, 0);
            this.buttonDecrement1.Name = "buttonDecrement1";
            this.buttonDecrement1.Size = new System.Drawing.Size(27, 23);
            this.buttonDecrement1.TabIndex = 12;
            this.buttonDecrement1.Text = "\uF074";
            this.buttonDecrement1.UseVisualStyleBackColor = true;
            this.buttonDecrement1.Click += new System.EventHandler(this.buttonDecrement1_Click);
            // 
            // buttonIncrement1
            // 
            this.buttonIncrement1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonIncrement1.Enabled = false;
            this.buttonIncrement1.Font = new System.Drawing.Font("Wingdings 3", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.buttonIncrement1.Location = new System.Drawing.Point(123, 1);
            this.buttonIncrement1.Name = "buttonIncrement1";
            this.buttonIncrement1.Size = new System.Drawing.Size(27, 23);
            this.buttonIncrement1.TabIndex = 11;
            this.buttonIncrement1.Text = "\uF075";
            this.buttonIncrement1.UseVisualStyleBackColor = true;
            this.buttonIncrement1.Click += new System.EventHandler(this.buttonIncrement1_Click);
            // 
            // textBoxIMotion1
            // 
            this.textBoxIMotion1.Location = new System.Drawing.Point(54, 3);
            this.textBoxIMotion1.Name = "textBoxIMotion1";
            this.textBoxIMotion1.Size = new System.Drawing.Size(65, 20);
            this.textBoxIMotion1.TabIndex = 10;
            this.textBoxIMotion1.TextChanged += new System.EventHandler(this.textBoxIMotion1_TextChanged);
            this.textBoxIMotion1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxIMotion1_KeyPress);
            // 
            // labelIncremental1
            // 
            this.labelIncremental1.AutoSize = true;
            this.labelIncremental1.Location = new System.Drawing.Point(1, 5);
            this.labelIncremental1.Name = "labelIncremental1";
            this.labelIncremental1.Size = new System.Drawing.Size(20, 13);
            this.labelIncremental1.TabIndex = 9;
            this.labelIncremental1.Text = "#1";
            // 
            // IncrementalMotionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonDecrement1);
            this.Controls.Add(this.buttonIncrement1);
            this.Controls.Add(this.textBoxIMotion1);
            this.Controls.Add(this.labelIncremental1);
            this.Name = "IncrementalMotionControl";
            this.Size = new System.Drawing.Size(151, 24);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #region Private Functions

        /// <summary>
        /// Setting e.Handled discards the keystroke. Control keys, digits and '-' always pass, and
        /// '.' passes only when allowDecimal is true.
        /// </summary>
        private void NumericTextbox(object sender, KeyPressEventArgs e, bool allowDecimal)
        {
            if (allowDecimal)
            {
                if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != '-')
                    e.Handled = true;

                // Rejects a second decimal point: with "1.5" already in the box, a typed '.' is
                // dropped.
                if (e.KeyChar == '.' && ((TextBox)sender).Text.IndexOf('.') > -1)
                {
                    e.Handled = true;
                    return;
                }
            }
            else
            {
                if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && e.KeyChar != '-')
                    e.Handled = true;
            }
        }
        #endregion
        /// <summary>
        /// Sets the default values for this control
        /// </summary>
        public void SetDefaultValues()
        {
            // Clearing the text raises TextChanged, which disables both buttons again.
            textBoxIMotion1.Text = "";
        }
        #region Event Handlers

        private void textBoxIMotion1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Decimal steps such as "0.25" are allowed here.
            NumericTextbox(sender, e, true);
        }

        private void textBoxIMotion1_TextChanged(object sender, EventArgs e)
        {
            // Whitespace-only text counts as blank, so "  " keeps the buttons disabled. Text such
            // as "-" still enables them, but the click handlers then fail to parse it and do
            // nothing.
            if (textBoxIMotion1.Text.Trim() != String.Empty)
            {
                buttonIncrement1.Enabled = true;
                buttonDecrement1.Enabled = true;
            }
            else
            {
                buttonIncrement1.Enabled = false;
                buttonDecrement1.Enabled = false;
            }
        }

        private void buttonIncrement1_Click(object sender, EventArgs e)
        {
            double step;
            // The invariant culture makes "0.5" parse as 0.5 whatever the system locale. Text that
            // fails to parse, or a missing Device, makes the click a no-op.
            if (Device != null && double.TryParse(textBoxIMotion1.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out step))
                Device.MoveRelative(step);
        }

        private void buttonDecrement1_Click(object sender, EventArgs e)
        {
            double targetPosition;
            // Same parse as the increment button, then negated, so "2.5" moves the device by -2.5.
            // The variable holds a step, not a position.
            if (Device != null && double.TryParse(textBoxIMotion1.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out targetPosition))
                Device.MoveRelative(targetPosition * -1);
        }

        #endregion  

        #region Designer Variables

        private Button buttonDecrement1;
        private Button buttonIncrement1;
        private TextBox textBoxIMotion1;
        private Label labelIncremental1;
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

    }
}
