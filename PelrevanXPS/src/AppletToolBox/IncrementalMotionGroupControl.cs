/*
 * Places two IncrementalMotionControl instances in one group box, labelled "#1" (the child's own
 * default) and "#2", so two step sizes can be used on one device. Setting Device hands the same
 * device to both children. SetDefaultValues clears both step boxes, which disables their buttons.
 * SetEnabled switches the whole group through the group box.
 */
#region Using directives
using System.Drawing;
using System.Windows.Forms;
using Pelrevan.XPS.AppletToolBox.Controls;
using Pelrevan.XPS.AppletFormInterface;
using System.ComponentModel;
#endregion

namespace Pelrevan.XPS.AppletToolBox
{
    public class IncrementalMotionGroupControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Only the Device getter reads this field; each child keeps its own reference, which the
        /// children use for moves.
        /// </summary>
        private IMoveableDeviceInterface m_device;
	    private System.ComponentModel.IContainer components;

        #region Designer Variables
        private System.Windows.Forms.GroupBox groupBoxIMotion;
        private IncrementalMotionControl incrementalMotionControl1;
        private IncrementalMotionControl incrementalMotionControl2;
        #endregion



        #region Constructor/Destructor


        /// <summary>
        /// Main constructor of the incremental control
        /// </summary>
        public IncrementalMotionGroupControl()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

		#endregion

        private void InitializeComponent()
        {
            this.groupBoxIMotion = new System.Windows.Forms.GroupBox();
            this.incrementalMotionControl2 = new Pelrevan.XPS.AppletToolBox.Controls.IncrementalMotionControl();
            this.incrementalMotionControl1 = new Pelrevan.XPS.AppletToolBox.Controls.IncrementalMotionControl();
            this.groupBoxIMotion.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxIMotion
            // 
            this.groupBoxIMotion.Controls.Add(this.incrementalMotionControl2);
            this.groupBoxIMotion.Controls.Add(this.incrementalMotionControl1);
            this.groupBoxIMotion.Location = new System.Drawing.Point(0, 0);
            this.groupBoxIMotion.Name = "groupBoxIMotion";
            this.groupBoxIMotion.Size = new System.Drawing.Size(434, 47);
            this.groupBoxIMotion.TabIndex = 11;
            this.groupBoxIMotion.TabStop = false;
            this.groupBoxIMotion.Text = "Incremental Motion / PR-Move Relative";
            // 
            // incrementalMotionControl2
            // 
            this.incrementalMotionControl2.Device = null;
            this.incrementalMotionControl2.Location = new System.Drawing.Point(257, 17);
            this.incrementalMotionControl2.Name = "incrementalMotionControl2";
            this.incrementalMotionControl2.Number = "2";
            this.incrementalMotionControl2.Size = new System.Drawing.Size(151, 24);
            this.incrementalMotionControl2.TabIndex = 12;
            // 
            // incrementalMotionControl1
            // 
            this.incrementalMotionControl1.Device = null;
            this.incrementalMotionControl1.Location = new System.Drawing.Point(15, 17);
            this.incrementalMotionControl1.Name = "incrementalMotionControl1";
            this.incrementalMotionControl1.Size = new System.Drawing.Size(151, 24);
            this.incrementalMotionControl1.TabIndex = 11;
            // 
            // IncrementalMotionGroupControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxIMotion);
            this.Name = "IncrementalMotionGroupControl";
            this.Size = new System.Drawing.Size(437, 49);
            this.groupBoxIMotion.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region Properties

        /// <summary>
        /// Gets or sets the device to be moved by the incremental test.
        /// </summary>
        public IMoveableDeviceInterface Device
        {
            get { return m_device; }
            set
            {
                // Both children always get the same device. Assigning null makes their clicks do
                // nothing.
                incrementalMotionControl1.Device = value;
                incrementalMotionControl2.Device = value;
                m_device = value;
            }
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Sets the default values to all fields of the incremental control
        /// </summary>
        public void SetDefaultValues()
        {
            incrementalMotionControl1.SetDefaultValues();
            incrementalMotionControl2.SetDefaultValues();
        }

        /// <summary>
        /// Sets the controls of the group to either enabled or disabled.
        /// </summary>
        /// <param name="value">true to enable, false to disable.</param>
        public void SetEnabled(bool value)
        {
            // Disabling the group box disables both children through container behaviour without
            // touching their own Enabled flags. Re-enabling it therefore restores the button
            // states set by each child's text.
            groupBoxIMotion.Enabled = value;
        }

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
