using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Pelrevan.XPS.AppletFormHandler;

namespace Pelrevan.CONEXLDS.AppletToolBox
{
	/// <summary>
	/// Led control
	/// </summary>
	public partial class Led : UserControl
	{
		#region Public Enumerations 

		/// <summary>
		/// LED blink mode
		/// </summary>
		public enum LedBlinkMode
		{
			None,
			Blink
		};
		#endregion 

		#region Private Members

		// Blink mode
		private LedBlinkMode blinkMode;

		// LED state
		private bool on = false;

		// LED colours
		private Color offColor;
		private Color onColor;

		// Blink state management
		Blink blink;

		// margin to show the Led 'light'
		private int margin = 3;
		#endregion 

		#region Constructor
		public Led()
		{
			InitializeComponent();

			if (blink == null)
				blink = new Blink();
		}
		#endregion 

		#region Public Properties

		/// <summary>
		/// Led 'on' color
		/// </summary>
		[DefaultValue(typeof (Color), "Transparent")]
		public Color OnColor
		{
			get => onColor;
			set
			{
				if (onColor != value)
				{
					// assign the color and repaint the control
					onColor = value;

					Invalidate();
				}
			}
		}

		[DefaultValue(typeof (Color), "Transparent")]
		public Color OffColor
		{
			get => offColor;
			set
			{
				if (offColor != value)
				{
					// assign the color and repaint the control
					offColor = value;
						
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Led blink mode
		/// </summary>
		[DefaultValue(typeof (LedBlinkMode), "None")]
		public LedBlinkMode BlinkMode
		{
			get => blinkMode;
			set
			{
				if (blinkMode != value)
				{
					// assign the mode to private member
					blinkMode = value;

					// Each switch to Blink adds one handler and each switch away removes it; the
					// change check above keeps these paired. Any mode change leaves the lamp in
					// its off state.
					if (blinkMode == LedBlinkMode.Blink)
					{
						blink.Blinked += new VoidHandler(blink_Blinked);
						blink.Start();
					}
					else
					{
						// Removal with a new delegate works because delegates compare by target
						// and method.
						blink.Blinked -= new VoidHandler(blink_Blinked);
						blink.Stop();
					}

					// save the state and repaint the control
					on = false;

					Invalidate();
				}
			}
		}

		/// <summary>
		/// Blink interval in milliseconds
		/// </summary>
		[DefaultValue(typeof (TimeSpan), "00:00:00.5000000")]
		public TimeSpan BlinkInterval
		{
			// Stored as whole milliseconds, so the setter truncates: 150.7 ms becomes 150 ms.
			get =>
				// return the time span
				TimeSpan.FromMilliseconds(blink.BlinkInterval);
			set
			{
				// convert and save the interval to private member
				blink.BlinkInterval = (int) value.TotalMilliseconds;
			}
		}
		#endregion 

		#region Handlers

		/// <summary>
		/// Toggle the LED state
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			on = !on;
			Invalidate();
		}

		/// <summary>
		/// Draw the Led control
		/// </summary>
		private void Led_Paint(object sender, PaintEventArgs e)
		{
			// draws a black circle inscribed in the client area
			if (on)
				e.Graphics.FillEllipse(new SolidBrush(onColor), Rectangle.Inflate(ClientRectangle, -margin, -margin));
			else
				e.Graphics.FillEllipse(new SolidBrush(offColor), Rectangle.Inflate(ClientRectangle, -margin, -margin));

			// The outline is drawn after the fill so it stays on top. Both are shrunk by the
			// margin on every side: a 20x20 client area gives a 14x14 circle at (3,3).
			e.Graphics.DrawEllipse(new Pen(Color.Black), Rectangle.Inflate(ClientRectangle, -margin, -margin));
		}

		/// <summary>
		/// Clear the 'off' color when the control is disabled
		/// </summary>
		private void Led_EnabledChanged(object sender, EventArgs e)
		{
			// Re-enabling does not bring the old off colour back.
			if (!Enabled)
				OffColor = Color.Transparent;
		}

		private void Led_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Raised on the Blink worker thread; the toggle is run on the UI thread.
		/// </summary>
		private void blink_Blinked()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(blink_Blinked));
				return;
			}

			on = !on;
			Invalidate();
		}
		#endregion
	}
}
