/*
 * Draws a round indicator lamp filled with OnColor or OffColor and outlined in black, and can make
 * it blink. The Blink helper runs a background thread that raises Blinked twice per BlinkInterval.
 * blink_Blinked moves each event to the UI thread, flips the on flag and invalidates, so Led_Paint
 * redraws with the matching color. Setting BlinkMode is what attaches or detaches that handler and
 * starts or stops the thread, and Dispose stops it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Pelrevan.XPS.AppletToolBox
{
    public partial class Led : UserControl
    {
        /// <summary>
        /// Inset in pixels on every side of the lamp: a 20x20 client area gives a 14x14 ellipse at
        /// (3,3).
        /// </summary>
        private int margin = 3;
        private bool on;
        private LedBlinkMode blinkMode;
        private Color offColor;
        private Color onColor;
        /// <summary>
        /// Created once in the constructor and reused whenever BlinkMode switches back to Blink.
        /// </summary>
        private Blink blink;

        public enum LedBlinkMode
        {
            None,
            Blink
        }
        public Led()
        {
            InitializeComponent();
            
            
            if (blink == null)
            {
                blink = new Blink();
            }

        }
        [DefaultValue(typeof(Color), "Transparent")]
        public Color OnColor
        {
            get { return onColor; }
            set
            {
                if (onColor != value)
                {
                    onColor = value;
                    this.Invalidate();
                }

            }
        }
        [DefaultValue(typeof(Color), "Transparent")]
        public Color OffColor
        {
            get { return offColor; }
            set
            {
                if (offColor != value)
                {
                    offColor = value;
                    this.Invalidate();
                }
            }

        }
        [DefaultValue(typeof(LedBlinkMode), "None")]
        public LedBlinkMode BlinkMode
        {
            get { return blinkMode; }
            set
            {
                if (blinkMode != value)
                {
                    blinkMode = value;
                    if (blinkMode == LedBlinkMode.Blink)
                    {
                        // Blinked is raised on the Blink background thread, so the handler passes
                        // the toggle and the Invalidate it calls on to the UI thread.
                        blink.Blinked += new Pelrevan.XPS.AppletFormHandler.VoidHandler(blink_Blinked);
                        blink.Start();
                    }
                    else
                    {
                        blink.Blinked -= new Pelrevan.XPS.AppletFormHandler.VoidHandler(blink_Blinked);
                        blink.Stop();
                    }

                    // Resetting on makes every mode change show OffColor until the next Blinked
                    // toggle.
                    on = false;
                    this.Invalidate();
                }
            }
        }
        [DefaultValue(typeof(TimeSpan), "00:00:00.1000000")]
        public TimeSpan BlinkInterval
        {
            // Blink stores whole milliseconds and raises Blinked every half interval: 500 ms gives
            // 250 ms on, then 250 ms off.
            get { return TimeSpan.FromMilliseconds(blink.BlinkInterval); }
            // The int cast truncates fractions (100.9 ms becomes 100); the blink thread reads the
            // new value at its next sleep.
            set { blink.BlinkInterval = (int)value.TotalMilliseconds; }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            on = !on;
            this.Invalidate();
        }
        private void Led_Paint(object sender, PaintEventArgs e)
        {             
            // on changes only through the toggles and the BlinkMode reset, so a lamp that is not
            // blinking shows OffColor.
            if (on)
            {
                e.Graphics.FillEllipse(new SolidBrush(onColor), Rectangle.Inflate(this.ClientRectangle, -margin, -margin));
            }
            else
            {
                e.Graphics.FillEllipse(new SolidBrush(offColor), Rectangle.Inflate(this.ClientRectangle, -margin, -margin));
            }
            e.Graphics.DrawEllipse(new Pen(Color.Black), Rectangle.Inflate(this.ClientRectangle, -margin, -margin));
            
            
        }

        private void Led_EnabledChanged(object sender, EventArgs e)
        {
            // Disabling sets OffColor to Transparent through the property, which invalidates;
            // enabling again does not bring the old color back.
            if (!this.Enabled)
            {
                OffColor = Color.Transparent;
            }
        }

        private void Led_Load(object sender, EventArgs e)
        {

        }

        private void blink_Blinked()
        {
            // When called on the blink thread, the method re-posts itself with BeginInvoke, so the
            // blink thread never waits on the UI thread.
            if (this.InvokeRequired)
            {
                // A tick that arrives before the handle exists or after disposal is dropped
                // instead of posted.
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    this.BeginInvoke(new MethodInvoker(blink_Blinked));
                }
                return;
            }
            on = !on;
            this.Invalidate();
        }
    }


}
