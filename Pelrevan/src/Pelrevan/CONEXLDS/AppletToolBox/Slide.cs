using System;

using System.Windows.Forms;
using System.Drawing;

using Pelrevan.CONEXLDS.CommonApplet.AppletToolBox;

namespace Pelrevan.CONEXLDS.AppletToolBox {
	/// <summary>
	/// User control leveraging a trackbar for easy range manipulation
	/// </summary>
	public partial class Slide : UserControl
	{

		#region Private members

		// track bar range
        private Range range = new Range(-10, 10);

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
        public Color PointerColor { get; set;}

		/// <summary>
		/// Slide bar range
		/// </summary>
		public Range Range
		{
			get
			{
				// Returns a copy, so changing the returned bounds has no effect; assign the
				// property instead.
				return new Range(range.Minimum, range.Maximum);
			}
			set
			{
				// Only the labels follow. The thumb is not moved until Value is set again.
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
				val = value;

                labelValue.Text = value.ToString("F4");
				// Maps onto the trackbar's 0..10000 span and assumes its Minimum is 0. With range
				// -10..10, value 0 gives 10000*10/20 = 5000. val and the label are set first, so
				// they keep the new value even if TrackBar rejects an out-of-span position and
				// throws.
				trackBar1.Value = (int) ((trackBar1.Maximum - trackBar1.Minimum) * (value - range.Minimum) /
					(range.Maximum - range.Minimum));
			}
		}

        #endregion
        #region Constructor
        public Slide()
		{
			InitializeComponent();
		}

        #endregion

        #region Handlers

        /// <summary>
        /// Runs once, on the first paint. Copies the one screen pixel 2 px above-left of the
        /// control into the trackbar background so it blends with the parent. Later parent colour
        /// changes are not picked up.
        /// </summary>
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
        #endregion
	}
}
