/*
 * Runs a back-and-forth test between two absolute targets on a background thread. After a first
 * move to target 1, each cycle moves to target 2, dwells, returns to target 1 and dwells again,
 * for the typed number of cycles. The start button toggles: with no run active it starts the
 * worker thread; otherwise it clears m_startCycle, which the worker checks between moves. The
 * button is enabled only while cycle count, dwell and both targets are non-blank. Progress reaches
 * the current-cycle box through a marshalled delegate. Status and errors go through FormInterface,
 * which must be set before a run starts or a target command is sent.
 */
#region Using directives
using System;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Pelrevan.XPS.AppletFormInterface;
using System.Threading;
using Pelrevan.XPS.AppletToolBox;
using Pelrevan.XPS.AppletToolBox.Controls;
using System.ComponentModel;
using ThreadInfo = Pelrevan.CONEXLDS.AppletToolBox.ThreadInfo;
#endregion

namespace Pelrevan.XPS.CommonApplet.AppletToolBox.Controls
{
    public class CyclicMotionGroupControl : System.Windows.Forms.UserControl
    {
        // function handling the current loop value so that call to invoke is on a different thread than
        // the one where its called
        private delegate void SetTextboxCurrentLoopValue(string currentLoop);
        /// <summary>
        /// Shared by the UI thread and the worker. StartCycle sets it, and StopCycle or the end of
        /// StartCycle clears it. The worker reads it only at checkpoints, so a stop waits for the
        /// move in progress.
        /// </summary>
        private bool m_startCycle;
        private ICyclicMotionDeviceInterface m_device;
        private IAppletBaseForm m_formInterface;

        /// <summary>
        /// Points back at UpdateCurrentLoopTextbox, so Invoke re-enters that method on the UI
        /// thread, where InvokeRequired is false and the text is set directly.
        /// </summary>
        private SetTextboxCurrentLoopValue m_setTextBoxDelegate;
	    private System.ComponentModel.IContainer components;

        #region Designer Variables
        private System.Windows.Forms.GroupBox groupBoxCMotion;
        private System.Windows.Forms.GroupBox groupBoxTMotion;
        private System.Windows.Forms.Label labelCurrentLoop;

        private TextBox textBoxLoop;
        private Label labelTempoTime;
        private Label labelLoop;
        private TextBox textBoxCurrentLoop;
        private Button buttonCyclic;
        private TextBox textBoxTempoTime;
        private TargetMotionControl targetMotionControl1;
        private TargetMotionControl targetMotionControl2;
        private Label labelMsec;
        #endregion



        #region Constructor/Destructor
       

        /// <summary>
        /// Main constructor of the cyclic control
        /// </summary>
        public CyclicMotionGroupControl()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            //
            // Add any constructor code after InitializeComponent call
            //
            m_setTextBoxDelegate = UpdateCurrentLoopTextbox;

        }

		#endregion

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CyclicMotionGroupControl));
            this.groupBoxCMotion = new System.Windows.Forms.GroupBox();
            this.labelMsec = new System.Windows.Forms.Label();
            this.groupBoxTMotion = new System.Windows.Forms.GroupBox();
            this.targetMotionControl2 = new Pelrevan.XPS.AppletToolBox.Controls.TargetMotionControl();
            this.targetMotionControl1 = new Pelrevan.XPS.AppletToolBox.Controls.TargetMotionControl();
            this.textBoxLoop = new System.Windows.Forms.TextBox();
            this.labelTempoTime = new System.Windows.Forms.Label();
            this.labelLoop = new System.Windows.Forms.Label();
            this.textBoxCurrentLoop = new System.Windows.Forms.TextBox();
            this.textBoxTempoTime = new System.Windows.Forms.TextBox();
            this.labelCurrentLoop = new System.Windows.Forms.Label();
            this.buttonCyclic = new System.Windows.Forms.Button();
            this.groupBoxCMotion.SuspendLayout();
            this.groupBoxTMotion.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxCMotion
            // 
            this.groupBoxCMotion.Controls.Add(this.labelMsec);
            this.groupBoxCMotion.Controls.Add(this.groupBoxTMotion);
            this.groupBoxCMotion.Controls.Add(this.textBoxLoop);
            this.groupBoxCMotion.Controls.Add(this.labelTempoTime);
            this.groupBoxCMotion.Controls.Add(this.labelLoop);
            this.groupBoxCMotion.Controls.Add(this.textBoxCurrentLoop);
            this.groupBoxCMotion.Controls.Add(this.textBoxTempoTime);
            this.groupBoxCMotion.Controls.Add(this.labelCurrentLoop);
            this.groupBoxCMotion.Location = new System.Drawing.Point(0, 0);
            this.groupBoxCMotion.Name = "groupBoxCMotion";
            this.groupBoxCMotion.Size = new System.Drawing.Size(444, 82);
            this.groupBoxCMotion.TabIndex = 14;
            this.groupBoxCMotion.TabStop = false;
            this.groupBoxCMotion.Text = "Cyclic Motion ";
            // 
            // labelMsec
            // 
            this.labelMsec.AutoSize = true;
            this.labelMsec.Location = new System.Drawing.Point(94, 56);
            this.labelMsec.Name = "labelMsec";
            this.labelMsec.Size = new System.Drawing.Size(32, 13);
            this.labelMsec.TabIndex = 18;
            this.labelMsec.Text = "msec";
            // 
            // groupBoxTMotion
            // 
            this.groupBoxTMotion.Controls.Add(this.targetMotionControl2);
            this.groupBoxTMotion.Controls.Add(this.targetMotionControl1);
            this.groupBoxTMotion.Location = new System.Drawing.Point(251, 8);
            this.groupBoxTMotion.Name = "groupBoxTMotion";
            this.groupBoxTMotion.Size = new System.Drawing.Size(190, 68);
            this.groupBoxTMotion.TabIndex = 4;
            this.groupBoxTMotion.TabStop = false;
            this.groupBoxTMotion.Text = "Target Motion / PA-Move Absolute";
            // 
            // targetMotionControl2
            // 
            this.targetMotionControl2.Device = null;
            this.targetMotionControl2.Location = new System.Drawing.Point(96, 13);
            this.targetMotionControl2.Name = "targetMotionControl2";
            this.targetMotionControl2.Number = "2";
            this.targetMotionControl2.Size = new System.Drawing.Size(69, 52);
            this.targetMotionControl2.TabIndex = 15;
            this.targetMotionControl2.TargetChanged += new System.EventHandler(this.textBox_TextChanged);
            this.targetMotionControl2.CommandSent += new System.EventHandler(this.targetMotionControl_CommandSent);
            // 
            // targetMotionControl1
            // 
            this.targetMotionControl1.Device = null;
            this.targetMotionControl1.Location = new System.Drawing.Point(4, 13);
            this.targetMotionControl1.Name = "targetMotionControl1";
            this.targetMotionControl1.Size = new System.Drawing.Size(69, 52);
            this.targetMotionControl1.TabIndex = 14;
            this.targetMotionControl1.TargetChanged += new System.EventHandler(this.textBox_TextChanged);
            this.targetMotionControl1.CommandSent += new System.EventHandler(this.targetMotionControl_CommandSent);
            // 
            // textBoxLoop
            // 
            this.textBoxLoop.Location = new System.Drawing.Point(44, 19);
            this.textBoxLoop.Name = "textBoxLoop";
            this.textBoxLoop.Size = new System.Drawing.Size(48, 20);
            this.textBoxLoop.TabIndex = 12;
            this.textBoxLoop.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxLoop.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxLoop_KeyPress);
            // 
            // labelTempoTime
            // 
            this.labelTempoTime.AutoSize = true;
            this.labelTempoTime.Location = new System.Drawing.Point(9, 56);
            this.labelTempoTime.Name = "labelTempoTime";
            this.labelTempoTime.Size = new System.Drawing.Size(33, 13);
            this.labelTempoTime.TabIndex = 16;
            this.labelTempoTime.Text = "Dwell";
            // 
            // labelLoop
            // 
            this.labelLoop.AutoSize = true;
            this.labelLoop.Location = new System.Drawing.Point(10, 22);
            this.labelLoop.Name = "labelLoop";
            this.labelLoop.Size = new System.Drawing.Size(33, 13);
            this.labelLoop.TabIndex = 0;
            this.labelLoop.Text = "Cycle";
            // 
            // textBoxCurrentLoop
            // 
            this.textBoxCurrentLoop.Location = new System.Drawing.Point(178, 19);
            this.textBoxCurrentLoop.Name = "textBoxCurrentLoop";
            this.textBoxCurrentLoop.ReadOnly = true;
            this.textBoxCurrentLoop.Size = new System.Drawing.Size(49, 20);
            this.textBoxCurrentLoop.TabIndex = 15;
            // 
            // textBoxTempoTime
            // 
            this.textBoxTempoTime.Location = new System.Drawing.Point(44, 53);
            this.textBoxTempoTime.Name = "textBoxTempoTime";
            this.textBoxTempoTime.Size = new System.Drawing.Size(48, 20);
            this.textBoxTempoTime.TabIndex = 14;
            this.textBoxTempoTime.Text = "0";
            this.textBoxTempoTime.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxTempoTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxTempoTime_KeyPress);
            // 
            // labelCurrentLoop
            // 
            this.labelCurrentLoop.AutoSize = true;
            this.labelCurrentLoop.Location = new System.Drawing.Point(108, 22);
            this.labelCurrentLoop.Name = "labelCurrentLoop";
            this.labelCurrentLoop.Size = new System.Drawing.Size(69, 13);
            this.labelCurrentLoop.TabIndex = 17;
            this.labelCurrentLoop.Text = "Current cycle";
            // 
            // buttonCyclic
            // 
            this.buttonCyclic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonCyclic.Enabled = false;
            this.buttonCyclic.Image = ((System.Drawing.Image)(resources.GetObject("buttonCyclic.Image")));
            this.buttonCyclic.Location = new System.Drawing.Point(177, 50);
            this.buttonCyclic.Name = "buttonCyclic";
            this.buttonCyclic.Size = new System.Drawing.Size(51, 23);
            this.buttonCyclic.TabIndex = 13;
            this.buttonCyclic.Text = "\uF050";
            this.buttonCyclic.UseVisualStyleBackColor = true;
            this.buttonCyclic.Click += new System.EventHandler(this.buttonCyclic_Click);
            // 
            // CyclicMotionGroupControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonCyclic);
            this.Controls.Add(this.groupBoxCMotion);
            this.Name = "CyclicMotionGroupControl";
            this.Size = new System.Drawing.Size(444, 82);
            this.groupBoxCMotion.ResumeLayout(false);
            this.groupBoxCMotion.PerformLayout();
            this.groupBoxTMotion.ResumeLayout(false);
            this.ResumeLayout(false);

		}
        #region Properties

        /// <summary>
        /// Gets or sets the device to be moved by the cyclic test.
        /// </summary>
        public ICyclicMotionDeviceInterface Device
        {
            get { return m_device; }
            set
            {
                targetMotionControl1.Device = value;
                targetMotionControl2.Device = value;
                m_device = value;
            }
        }
        /// <summary>
        /// Write-only. Supplies localized strings, the status list, the log and the status bar to
        /// the worker and the command handler.
        /// </summary>
        public IAppletBaseForm FormInterface
        {
            set { m_formInterface = value; }
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Sets the default values to all fields of the cyclic control
        /// </summary>
        public void SetDefaultValues()
        {
            // Dwell resets to "0". Each text change raises textBox_TextChanged, and the blank
            // cycle box leaves the start button disabled.
            textBoxLoop.Text = "";
            textBoxCurrentLoop.Text = "";
            textBoxTempoTime.Text = "0";

            targetMotionControl1.SetDefaultValues();
            targetMotionControl2.SetDefaultValues();
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Cycle count and dwell call this with allowDecimal false, so they take whole numbers,
        /// with '-' still accepted.
        /// </summary>
        private void NumericTextbox(object sender, KeyPressEventArgs e, bool allowDecimal)
        {
            if (allowDecimal)
            {
                if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != '-')
                    e.Handled = true;

                if (e.KeyChar == '.' && ((TextBox)sender).Text.IndexOf('.') > -1)
                {
                    e.Handled = true;
                    return;
                }
            }
            else
            {
                if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && e.KeyChar !='-')
                    e.Handled = true;
            }
        }


        

        /// <summary>
        /// Update the current loop textbox. This function handles the call from a thread.
        /// </summary>
        /// <param name="currentLoop">the text to set</param>
        private void UpdateCurrentLoopTextbox(string currentLoop)
        {
            // Invoke blocks the worker until the UI thread has written the text.
            if (textBoxCurrentLoop.InvokeRequired)
                textBoxCurrentLoop.Invoke(m_setTextBoxDelegate, currentLoop);
            else
                textBoxCurrentLoop.Text = currentLoop;
        }

        // executes command, waiting until the motion is done
        // return true if move succeeds
        private bool cyclicCommand(string targetPosition)
        {
            bool returnCmd = false;
            bool done = false; // target reached

            // Polls at the device polling interval plus 150 ms, capped at one second. An interval
            // of 100 gives 250 ms; an interval of 900 gives 1050, which is cut to 1000.
            int dwellTimeScaled = Device.PollingInterval + 150;
            if (dwellTimeScaled > 1000)
                dwellTimeScaled = 1000; // max time

            // The target text was already checked by StartCycle's TryParse with the same invariant
            // culture.
            Device.MoveAbsolute(Convert.ToDouble(targetPosition, CultureInfo.InvariantCulture));
            
            do
            {
                // Sleeps before the first status read, giving the device time to start moving.
                Thread.Sleep(dwellTimeScaled);

                // Status 1 ends polling with success and 0 with failure. Any other value keeps the
                // loop polling.
                int status = Device.checkState();
                if (status == 1) // means motion done
                {
                    returnCmd = true;
                    done = true;
                }
                if (status == 0) 
                {
                    returnCmd = false;
                    done = true;
                }
            }
            while (!done);
            return returnCmd;
        }


        /// <summary>
        /// Starts a cyclic motion.
        /// </summary>
        /// <param name="targetMotion">the target motion</param>
        private void StartCycle(Object targetMotion)
        {
            // Set first so that a click during the run calls StopCycle and SetEnabled keeps the
            // button enabled.
            m_startCycle = true;

            // Get information regarding cycles
            string loopText = null, tempoText = null, target1 = null, target2 = null;
            // Controls may only be read on the UI thread; Invoke runs this delegate there and
            // waits until it finishes.
            MethodInvoker readBoxes = delegate
            {
                loopText = textBoxLoop.Text.Trim();
                tempoText = textBoxTempoTime.Text;
                target1 = targetMotionControl1.Target.Trim();
                target2 = targetMotionControl2.Target.Trim();
            };
            if (InvokeRequired)
                Invoke(readBoxes);
            else
                readBoxes();
            int cycle, userTempo;
            double target;
            // Only checks that all four strings parse; the parsed target is discarded. For
            // example, a cycle box holding just "-" fails here.
            if (!Int32.TryParse(loopText, out cycle) || !Int32.TryParse(tempoText, out userTempo) ||
                !Double.TryParse(target1, NumberStyles.Float, CultureInfo.InvariantCulture, out target) ||
                !Double.TryParse(target2, NumberStyles.Float, CultureInfo.InvariantCulture, out target))
            {
                // Bad input posts the stop message and clears the flag, so the next click starts a
                // fresh run.
                m_formInterface.UpdateStatusListbox(m_formInterface.GetString("Cyclic_Motion_Stop"));
                m_startCycle = false;
                return;
            }
            // Dwell is the larger of the device polling interval and the user value. With interval
            // 200, a dwell of 50 gives 200, while a dwell of 500 gives 500.
            int tempoTime = 0; 
            tempoTime = Device.PollingInterval;
            if (tempoTime < userTempo) // add user tempo time(dwell)
                tempoTime = userTempo; 

            // Clears the previous run's progress before any move.
            UpdateCurrentLoopTextbox(String.Empty);
            // The initial move to target 1 is not counted as a cycle; if it fails, no cycles run.
            if (cyclicCommand(target1))
            {
                // Counts from 1 to cycle inclusive. A count of 0 or less runs no cycles after the
                // initial move.
                for (int loopNumber = 1; loopNumber <= cycle; loopNumber++)
                {
                    // First stop checkpoint, tested before each cycle begins.
                    if (m_startCycle)
                    {
                        // Display current cycle
                        String display = loopNumber + @"/" + cycle;
                        // Shown as, for example, "3/10" for the third of ten cycles.
                        UpdateCurrentLoopTextbox(display);

                        if (cyclicCommand(target2))
                        {
                            // Wait between moves
                            Thread.Sleep(tempoTime);
                            // Second checkpoint, between the two legs; a stop here leaves the
                            // device at target 2.
                            if (m_startCycle)
                            {
                                if (cyclicCommand(target1))
                                {
                                    // Wait between moves
                                    Thread.Sleep(tempoTime);
                                    // Each completed cycle is reported with its number in front of
                                    // the localized text.
                                    m_formInterface.UpdateStatusListbox(loopNumber + m_formInterface.GetString("Cycle_Complete"));
                                }
                                else
                                {
                                    // Get last error
                                    String error = Device.ExecuteGetErrorCommand();
                                    // A failed return leg reports the device's last error, then
                                    // the cycle where the run stopped.
                                    m_formInterface.UpdateStatusListbox(m_formInterface.GetString("Error_Loop") + error);
                                    // Stop
                                    m_formInterface.UpdateStatusListbox(loopNumber + m_formInterface.GetString("Cyclic_Motion_Stop"));
                                    break;
                                }
                            }
                            else
                            {
                                // A user stop goes to the log and status bar, not to the status
                                // list.
                                m_formInterface.ConexLog.Info(m_formInterface.LogSource, m_formInterface.GetString("Motion_Stop"));
                                m_formInterface.StatusBarText = m_formInterface.GetString("Motion_Stop");
                                break;
                            }
                        }
                        else
                        {
                            // Get last error
                            String error = Device.ExecuteGetErrorCommand();
                            // A failed move to target 2 is reported the same way as a failed
                            // return leg.
                            m_formInterface.UpdateStatusListbox(m_formInterface.GetString("Error_Loop") + error);

                            // Stop
                            m_formInterface.UpdateStatusListbox(loopNumber + m_formInterface.GetString("Cyclic_Motion_Stop"));
                            break;
                        }
                    }
                    else
                    {
                        m_formInterface.ConexLog.Info(m_formInterface.LogSource, m_formInterface.GetString("Motion_Stop"));
                        m_formInterface.StatusBarText = m_formInterface.GetString("Motion_Stop");
                        break;
                    }
                }
            }
            else
            {
                m_formInterface.UpdateStatusListbox(m_formInterface.GetString("Cyclic_Motion_Stop"));
            }
            // Reached on every path after the input check, so the button can start a new run and
            // SetEnabled returns to its computed state.
            m_startCycle = false;
        }

        /// <summary>
        /// Send the command to start the cyclic motion.
        /// </summary>
        /// <param name="targetValue"></param> target 1 (position returned too following the entire cycle.)
        private void StartThread(string targetValue)
        {
            ThreadInfo info = new ThreadInfo();
            
            info.m_targetValue = targetValue;

            info.m_threadForCycle = new Thread(StartCycle);
            // A background thread keeps the UI responsive during the blocking moves and sleeps,
            // and it does not keep the process alive on exit.
            info.m_threadForCycle.IsBackground = true;
            info.m_threadForCycle.Start(info.m_targetValue);
        }

        /// <summary>
        /// Starts or Stops the cyclic motion.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCyclic_Click(object sender, EventArgs e)
        {
            // The button toggles between starting and stopping, depending on whether a run is
            // active.
            if (!m_startCycle)
                StartThread(targetMotionControl1.Target.Trim());
            else
                StopCycle();
        }

        /// <summary>
        /// Determines if the cyclic button should be enabled based on the values of the other fields.
        /// </summary>
        /// <returns>true if the button should be enabled, false if not.</returns>
        private bool CalculateCyclicEnabled()
        {
            bool enable = false;
            // Only checks that each trimmed field is non-blank; whether the values parse is
            // checked when the run starts.
            if ((textBoxLoop.Text.Trim() == String.Empty) || (targetMotionControl1.Target.Trim() == String.Empty) ||
                (targetMotionControl2.Target.Trim() == String.Empty) || (textBoxTempoTime.Text.Trim() == String.Empty))
            {
                enable = false;
            }
            else if ((textBoxLoop.Text.Trim() != String.Empty) && (targetMotionControl1.Target.Trim() != String.Empty) &&
                (targetMotionControl2.Target.Trim() != String.Empty) && (textBoxTempoTime.Text.Trim() != String.Empty))
            {
                enable = true;
            }

            return enable;
        }


        #endregion

        #region Event Handlers
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            // Shared by the cycle box, the dwell box and both targets' TargetChanged events.
            buttonCyclic.Enabled = CalculateCyclicEnabled();
        }

        private void textBoxLoop_KeyPress(object sender, KeyPressEventArgs e)
        {
            NumericTextbox(sender, e, false);
        }

        private void textBoxTempoTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            NumericTextbox(sender, e, false);
        }
        #endregion
        #region Public Functions

        /// <summary>
        /// Sets the controls of the group to either enabled or disabled.
        /// </summary>
        /// <param name="value">true to enable, false to disable.</param>
        public void SetEnabled(bool value)
        {
            // groupBoxTMotion sits inside groupBoxCMotion. The start button belongs to this
            // control directly, so it is set separately and stays enabled during a run so the user
            // can stop it.
            groupBoxTMotion.Enabled = value;
            groupBoxCMotion.Enabled = value;
            if (m_startCycle)
                buttonCyclic.Enabled = true;
            else
                buttonCyclic.Enabled = value && CalculateCyclicEnabled();
        }

        #endregion
        /// <summary>
        /// Stops the cyclic motion.
        /// </summary>
        public void StopCycle()
        {
            // Only clears the flag. The worker notices at its next checkpoint, after the current
            // move and any dwell finish.
            m_startCycle = false;
        }

        #region Event Handler

        private void targetMotionControl_CommandSent(object sender, EventArgs e)
        {
            // After a child sends its absolute move, the device checks for a command error using
            // localized messages. This is skipped while no device is set.
            if (Device != null)
                Device.CheckErrorInCommand(m_formInterface.GetString("Error_Target_Move"), m_formInterface.GetString("Target_Move_Success"),
                    m_formInterface.GetString("Target_Move_Success"), m_formInterface.GetString("PA"));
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
