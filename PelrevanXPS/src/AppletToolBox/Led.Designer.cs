using System;
using System.Windows.Forms;
namespace Pelrevan.XPS.AppletToolBox
{
    public partial class Led : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                blink.Stop();
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            // 
            // Led
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "Led";
            this.Load += new System.EventHandler(this.Led_Load);
            this.EnabledChanged += new System.EventHandler(this.Led_EnabledChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Led_Paint);
            this.ResumeLayout(false);

        }

        #endregion
    }

    public class Blink
    {
        private bool m_Blink;
        public int BlinkInterval = 500;

        private System.Threading.Thread m_blinkThread;

        // Declare an event
        public event Pelrevan.XPS.AppletFormHandler.VoidHandler Blinked;

        private void BlinkThread()
        {
            while (m_Blink && m_blinkThread == System.Threading.Thread.CurrentThread)
            {

                var blinked = Blinked;
                if (blinked != null)
                {
                    blinked();
                }

                System.Threading.Thread.Sleep(BlinkInterval / 2);

                blinked = Blinked;
                if (blinked != null && m_blinkThread == System.Threading.Thread.CurrentThread)
                {
                    blinked();
                }

                System.Threading.Thread.Sleep(BlinkInterval / 2);

            }
        }
        public void Start()
        {
            if (!m_Blink)
            {
                m_Blink = true;
                m_blinkThread = new System.Threading.Thread(new System.Threading.ThreadStart(BlinkThread));
                m_blinkThread.IsBackground = true;
                m_blinkThread.Start();

            }
        }

        public void Stop()
        {
            m_Blink = false;
        }
    }



}
