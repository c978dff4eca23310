using System;
using System.Windows.Forms;
using System.Drawing;

using Pelrevan.CONEXLDS.CommonApplet.AppletToolBox;

namespace Pelrevan.CONEXLDS.AppletToolBox
{
	/// <summary>
	/// User control leveraging a trackbar for easy range manipulation
	/// </summary>
	public partial class SlideVertical : UserControl
	{
		#region Private members

		// track bar range, above zero for the log scale
		Range range = new Range(1,10);

        // Painting control to allow cursor window color to be set
        bool painted = false;


		private Rectangle r1;
		private Rectangle r2;
        private double val = 0.0;
        #endregion

        #region Public Properties

        /// <summary>
        /// Caption background color
        /// </summary>
        public Color CaptionBackColor { get; set; }

        /// <summary>
        /// Filled background color
        /// </summary>
        public Color FillBackColor { get; set; }

        /// <summary>
        /// Cursor Fill color
        /// </summary>
        public Color FillColor { get; set; }

        /// <summary>
        /// Pointer color
        /// </summary>
        public Color PointerColor { get; set; }

		/// <summary>
		/// Slide bar range
		/// </summary>
		public Range Range
		{
			get
			{
				return new Range(range.Minimum, range.Maximum);
			}
			set
			{
				range = new Range(value.Minimum, value.Maximum);

				// update min and max labels
				lbMin.Text = value.Minimum.ToString();
				lbMax.Text = value.Maximum.ToString();
			}
		}

        /// <summary>
        /// Trackbar enable property
        /// </summary>
        public bool CursorEnabled
        {
            get
            {
                return trackBar1.Enabled;
            }
            set
            {
                trackBar1.Enabled = value;
            }
        }

        /// <summary>
        /// Value label visibility property
        /// </summary>
        public bool ValueVisible
        {
            get
            {
                return labelValue.Visible;
            }
            set
            {
                labelValue.Visible = value;
            }
        }

        /// <summary>
        /// Get or set the tick style property of the slider
        /// </summary>
        public TickStyle TickStyle
        {
            get { return trackBar1.TickStyle; }
            set { trackBar1.TickStyle = value; }
        }

        /// <summary>
        /// Slider value
        /// </summary>
        public double Value
        {
            get { return val;  }
			set
			{
                // set the label value anyway
                val = value;
                labelValue.Text = value.ToString("F4");

                // the value might not be correct due to a value clamp
				try
				{
					// Same log mapping as ValueChanged. An out-of-span position is rejected and
					// swallowed, leaving the thumb where it was while val and the label take the
					// new value.
					trackBar1.Value = trackBar1.Minimum + (int) ((trackBar1.Maximum - trackBar1.Minimum) * (Math.Log(value) - Math.Log(range.Minimum)) / 
						(Math.Log(range.Maximum) - Math.Log(range.Minimum)));
				}
				catch (ArgumentOutOfRangeException) { }

                // keep the exact value set, not the one rounded from the thumb position
                val = value;
                labelValue.Text = value.ToString("F4");
			}
		}
        #endregion

        #region Constructor
        public SlideVertical()
		{
			InitializeComponent();

            // Places the value label before any Resize event arrives.
            Slide_Resize(null, null);
		}
        #endregion
        #region Handlers
        private void Slide_Paint(object sender, PaintEventArgs e)
        {
            // don't draw twice
            if (!painted)
            {
                // grab a snapshot of this control's immediate background
                Size s = new Size(1, 1);
                Bitmap b = new Bitmap(s.Width, s.Height);
                Graphics g = Graphics.FromImage(b);

                g.CopyFromScreen(this.PointToScreen(new Point(-2, -2)), new Point(0, 0), s);

                // Assign the trackbar control background
                // color with that of the 'parent' control
                trackBar1.BackColor = b.GetPixel(0, 0);

                painted = true;
            }
		}

		/// <summary>
		/// Converts the thumb position on a log scale: val = exp(ln min + (ln max - ln min) * pos /
		/// 10000). With range 1..100, position 5000 gives 10. Despite their names, the two logs are
		/// natural logs that Exp undoes.
		/// </summary>
		private void trackBar1_ValueChanged(object sender, EventArgs e)
		{
			long min = trackBar1.Minimum;
			long max = trackBar1.Maximum;

			// The range bounds must be above zero; Math.Log of 0 or of a negative gives -Infinity
			// or NaN.
			double log10Min = Math.Log(range.Minimum);
			double log10Max = Math.Log(range.Maximum);
			double m = (log10Max - log10Min) / (max - min);

			// Only recomputed while the cursor is enabled, so a disabled slider keeps the value
			// last set through Value.
			if (CursorEnabled)
                val = Math.Exp(log10Min + m * (trackBar1.Value - min));

			if (ValueVisible)
                labelValue.Text = val.ToString("F4");
		}

		private void Slide_Resize(object sender, EventArgs e)
		{
			// Puts the label in the max label's column and centres it vertically: height 170 and
			// label 16 give y = 77.
			labelValue.Location = new Point(lbMax.Left, (Height - labelValue.Height) / 2);
		}

		/// <summary>
		/// Same conversion as ValueChanged, re-run when the trackbar's visibility changes.
		/// </summary>
		private void trackBar1_VisibleChanged(object sender, EventArgs e)
		{
			long min = trackBar1.Minimum;
			long max = trackBar1.Maximum;

			double log10Min = Math.Log(range.Minimum);
			double log10Max = Math.Log(range.Maximum);
			double m = (log10Max - log10Min) / (max - min);

			if (CursorEnabled)
				val = Math.Exp(log10Min + m * (trackBar1.Value - min));

			if (ValueVisible)
				labelValue.Text = val.ToString("F4");
		}
		#endregion
	}
}
