/*
 * Plots live X/Y positions as a point cloud on a chart, with a reference ellipse and cross drawn
 * to match the current zoom level. The host pushes data through the setters: the latest position,
 * the controller state, axis maxima, units and buffer depth. The timer (50 ms interval in the
 * designer) turns the stored position into chart points on each tick. Twelve zoom levels of
 * symmetric axis limits are chosen by the mouse wheel, the +/- buttons or the track bar. None of
 * these act while the chart's own selection zoom is active. Save writes the buffered points to a
 * text file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Windows.Forms.DataVisualization.Charting;
using Pelrevan.CONEXLDS.StandAlone.Properties;
using Pelrevan.XPS.AppletFormInterface;


namespace Pelrevan.CONEXLDS.Controls
{
	/// <summary>
	/// Positions view: period: 50 ms, buffer: 100 samples
	/// </summary>
	public partial class ClusterViewControl : UserControl
	{
		#region constants
		const int NB_DIV = 20;
		/// <summary>
		/// Sizes m_ZOOM_MAX and m_zoom and sets the track bar maximum, so levels run 0..11
		/// internally and 1..12 on the slider.
		/// </summary>
		const int NB_ZOOM = 12;
		/// <summary>
		/// Series order comes from the designer: 0 "Positions", 1-3 "Zone1".."Zone3" (circle and
		/// cross lines), 4 "CurrentPosition".
		/// </summary>
		const int INDEX_BUFFER_POSITIONS = 0;
		const int INDEX_CURRENT_POSITION = 4;
		/// <summary>
		/// Default half-widths of the axis range per level, widest first; index 0 is the zoomed-out
		/// view.
		/// </summary>
		const int ZOOM_1 = 2000;// Zoom start
		const int ZOOM_2 = 1500;
		const int ZOOM_3 = 1000;
		const int ZOOM_4 = 500;
		const int ZOOM_5 = 400;
		const int ZOOM_6 = 200;
		const int ZOOM_7 = 100;
		const int ZOOM_8 = 50;
		const int ZOOM_9 = 40;
		const int ZOOM_10 = 30;
		const int ZOOM_11 = 20;
		const int ZOOM_12 = 10;        
		/// <summary>
		/// Compared with m_controllerState on each tick; only this value adds points, any other
		/// drains the trail.
		/// </summary>
		const int MEASUREMENT_STATE = 28;
		#endregion

		/// <summary>
		/// Interface from main form to update setup properties
		/// </summary>
		IAppletBaseForm m_formInterface;

		/// <summary>
		/// Counts samples plotted since the last ClearChart, which resets it to zero.
		/// </summary>
		int m_counter = 0;
		/// <summary>
		/// Holds only the latest X/Y pushed by the host; a tick in measurement state plots it again
		/// even if it has not changed.
		/// </summary>
		stPositionLDS m_Position;
		/// <summary>
		/// Current level 0..11; the track bar always shows this plus one.
		/// </summary>
		int m_zoomIndex = 0;
		/// <summary>
		/// Per-level limits; each min/max array has two entries, index 0 for X and index 1 for Y.
		/// </summary>
		ZoomLimit[] m_zoom;
		/// <summary>
		/// Once the Positions series reaches this count, its oldest point is dropped in the same
		/// tick, so with 100 it holds at most 99 points.
		/// </summary>
		int m_bufferDepth = 100;
		string m_path;
		int m_controllerState;
		string m_AxisNameX = "X";
		string m_AxisNameY = "Y";
		string m_UnitX = "µrad";
		string m_UnitY = "µrad";
		/// <summary>
		/// X half-width divided by Y half-width at the current level; it stretches the circle and
		/// cross horizontally. With X max 2000 and Y max 1000 it is 2, giving an ellipse of ±2000
		/// by ±1000.
		/// </summary>
		double m_Ratio;
		/// <summary>
		/// One table shared by both axes; updateZoomFromMaxValue overwrites it with the levels of
		/// whichever axis was set last.
		/// </summary>
		double[] m_ZOOM_MAX;
		/// <summary>
		/// Axis limits used by InitializeChart; m_zoom, not these, drives later zooming.
		/// </summary>
		double[] m_Min;
		double[] m_Max;

		/// <summary>
		/// Interface for the main form to set the property
		/// </summary>
		public IAppletBaseForm FormInterface
		{
			set
			{
				m_formInterface = value;
			}
		}

		#region Motion
		/// <summary>
		/// Setter used in order to get the latest received controller state infomation
		/// </summary>
		public int ControllerState
		{
			// Read on each timer tick, so a new state takes effect within one interval.
			set
			{
				m_controllerState = value;
			}
		}

		/// <summary>
		/// Setter used in order to set Position X 
		/// </summary>
		public double PositionX
		{
			// Only stores the value; the next tick plots it with whatever Y is stored at that
			// moment.
			set
			{
				m_Position.X = value;
			}
		}

		/// <summary>
		/// Setter used in order to set Position Y
		/// </summary>
		public double PositionY
		{
			set
			{
				m_Position.Y = value;
			}
		}

		/// <summary>
		/// Setter used in order to set the units of the displayed positions
		/// </summary>
		public string Units
		{
			// Only stored; the chart titles show it after the next UpdateAxisNames call.
			set
			{
				m_UnitX = value;
				m_UnitY = value;
			}
		}
        
        /// <summary>
        /// Rebuilds all twelve X-axis levels from this maximum via updateZoomFromMaxValue.
        /// </summary>
        public double MaxX
        {
            set
            {
                updateZoomFromMaxValue(0, value);
            }
        }

        /// <summary>
        /// Same as MaxX but rebuilds column 1, the Y axis.
        /// </summary>
        public double MaxY
        {
            set
            {
                updateZoomFromMaxValue(1, value);
            }
        }

		/// <summary>
		/// Defined by the user
		/// </summary>
		public int BufferDeph
		{
			// Read on each tick. Lowering it below the current point count does not shrink the
			// series: each tick then adds one point and removes one, so the count stays put.
			set
			{
				m_bufferDepth = value;
			}
		}

		/// <summary>
		/// Defined by the user
		/// </summary>
		public string AxisNameX
		{
			get
			{
				return m_AxisNameX;
			}

			// Only stores the name; titles change through UpdateAxisNames or InitializeChart.
			set
			{
				m_AxisNameX = value;
			}
		}

		/// <summary>
		/// Defined by the user
		/// </summary>
		public string AxisNameY
		{
			get
			{
				return m_AxisNameY;
			}

			set
			{
				m_AxisNameY = value;
			}
		}
		#endregion

		#region constructor
		public ClusterViewControl()
		{
			// Must run first: the chart, track bar and timer used below are created here.
			InitializeComponent();

			m_Position.X = 0.0;
			m_Position.Y = 0.0;

			m_ZOOM_MAX = new double[NB_ZOOM];

			m_Min = new double[2];
			m_Max = new double[2];
            
            m_zoom = new ZoomLimit[NB_ZOOM];
            m_Ratio = 1.0;
			// Loads the default level table, later replaced by updateZoomFromMaxValue.
			m_ZOOM_MAX[0] = ZOOM_1;
			m_ZOOM_MAX[1] = ZOOM_2;
			m_ZOOM_MAX[2] = ZOOM_3;
			m_ZOOM_MAX[3] = ZOOM_4;
			m_ZOOM_MAX[4] = ZOOM_5;
			m_ZOOM_MAX[5] = ZOOM_6;
			m_ZOOM_MAX[6] = ZOOM_7;
			m_ZOOM_MAX[7] = ZOOM_8;
			m_ZOOM_MAX[8] = ZOOM_9;
			m_ZOOM_MAX[9] = ZOOM_10;
			m_ZOOM_MAX[10] = ZOOM_11;
			m_ZOOM_MAX[11] = ZOOM_12;

			// Starts both axes at ±ZOOM_1, the widest level.
			for (int i = 0; i < 2; ++i)
			{
				m_Min[i] = -m_ZOOM_MAX[0];
				m_Max[i] = m_ZOOM_MAX[0];
			}
            
            // Each level gets its own arrays with the same half-width on X and Y. ZoomLimit is a
            // struct, so the array elements are assigned in place.
            for (int i = 0; i < NB_ZOOM; ++i)
            {
                m_zoom[i].min = new double[2];
                m_zoom[i].max = new double[2];
                for (int j = 0; j < 2; ++j)
                {
                    m_zoom[i].min[j] = -m_ZOOM_MAX[i];
                    m_zoom[i].max[j] = m_ZOOM_MAX[i];
                }
            }
            // The wheel handler is attached here; the designer does not wire it.
            this.MouseWheel += new MouseEventHandler(ClusterViewControl_MouseWheel);
			InitializeChart();
			// Applies level 0 and draws the reference shapes; m_Ratio is still 1 here, so the
			// circle is round.
			zoom(m_zoomIndex);
            
            // The slider is one-based: level 0 shows as value 1.
            this.trackBarVerticalZoom.Minimum = 1;
            this.trackBarVerticalZoom.Maximum = NB_ZOOM;
            this.trackBarVerticalZoom.Value = m_zoomIndex + 1;            
		}
		#endregion

        /// <summary>
        /// Rebuilds one axis column (0 = X, 1 = Y) of every level from a new maximum, then
        /// reapplies the current level. Any other index throws on the two-entry arrays.
        /// </summary>
        public void updateZoomFromMaxValue(int index, double value)
        {
            // Pauses refresh while limits change; stop and start do nothing while frozen, so a
            // frozen view stays frozen.
            this.stop();
            this.m_Max[index] = value;
            this.m_Min[index] = -value;
            
            // calculate Zoom_max
            this.m_ZOOM_MAX[0] = this.m_Max[index];
            // Each level derives from earlier ones, repeating the default pattern at scale. With
            // value 1000: 1000, 750, 500, 250, 200, 100, 50, 25, 20, 15, 10, 5.
            this.m_ZOOM_MAX[1] = this.m_ZOOM_MAX[0] * 0.75;
            this.m_ZOOM_MAX[2] = this.m_ZOOM_MAX[0] * 0.5;
            this.m_ZOOM_MAX[3] = this.m_ZOOM_MAX[2] * 0.5;
            this.m_ZOOM_MAX[4] = this.m_ZOOM_MAX[3] * 0.8;
            this.m_ZOOM_MAX[5] = this.m_ZOOM_MAX[4] * 0.5;
            this.m_ZOOM_MAX[6] = this.m_ZOOM_MAX[5] * 0.5;
            this.m_ZOOM_MAX[7] = this.m_ZOOM_MAX[6] * 0.5;
            this.m_ZOOM_MAX[8] = this.m_ZOOM_MAX[7] * 0.8;
            this.m_ZOOM_MAX[9] = this.m_ZOOM_MAX[8] * 0.75;
            this.m_ZOOM_MAX[10] = this.m_ZOOM_MAX[8] * 0.5;
            this.m_ZOOM_MAX[11] = this.m_ZOOM_MAX[10] * 0.5;
            
            // Only the column for this axis is rewritten; the other axis keeps its levels, so X
            // and Y can have different ranges.
            for (int i = 0; i < NB_ZOOM; ++i)
            {
                this.m_zoom[i].min[index] = -this.m_ZOOM_MAX[i];
                this.m_zoom[i].max[index] = this.m_ZOOM_MAX[i];
            }
                        
            // updateMinMax sets the axis limits even under selection zoom; zoom redraws the
            // ellipse and cross only when no selection zoom is active.
            this.updateMinMax(this.m_zoomIndex);
            this.zoom(this.m_zoomIndex);

            this.start();
        }

        /// <summary>
		/// Update axis names
		/// </summary>
		public void UpdateAxisNames(string NameX, string NameY)
		{
			m_AxisNameX = NameX;
			m_AxisNameY = NameY;
			// Titles become name, unit in parentheses, then trailing spaces, e.g. "X (µrad)     ".
			m_chartPositionsXY.ChartAreas[0].AxisX.Title = m_AxisNameX + " (" + m_UnitX + ")     ";
			m_chartPositionsXY.ChartAreas[0].AxisY.Title = m_AxisNameY + " (" + m_UnitY + ")     ";
		}
		#region Chart View

		/// <summary>
		/// Start chart monitoring for positions
		/// </summary>
		public void start()
		{
			// The button text is the freeze state: while it shows the resume label, start and stop
			// have no effect and only buttonFreeze_Click drives the timer.
			if (this.buttonFreeze.Text == Resources.LabelButtonFreeze)
                timerRefreshPositionsChart.Start();
		}

		/// <summary>
		/// Stop chart monitoring for positions
		/// </summary>
		public void stop()
		{
			if (this.buttonFreeze.Text == Resources.LabelButtonFreeze)
                timerRefreshPositionsChart.Stop();
		}
        
		/// <summary>
		/// Initialize position view through chart
		/// </summary>
		public void InitializeChart()
		{
            // Sets bare names without units, and limits from m_Min/m_Max. It also enables cursor
            // selection zoom on both axes. That selection zoom is the IsZoomed state that blocks
            // level zooming, and MinSize 1 keeps a selection at least one axis unit wide.
            m_chartPositionsXY.ChartAreas[0].AxisX.Title = m_AxisNameX;
			m_chartPositionsXY.ChartAreas[0].AxisX.Minimum = m_Min[0];
			m_chartPositionsXY.ChartAreas[0].AxisX.Maximum = m_Max[0];
			m_chartPositionsXY.ChartAreas[0].CursorX.IsUserEnabled = true;
			m_chartPositionsXY.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
			m_chartPositionsXY.ChartAreas[0].CursorX.LineColor = Color.Yellow;
			m_chartPositionsXY.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
			m_chartPositionsXY.ChartAreas[0].AxisX.ScaleView.MinSize = 1;
			m_chartPositionsXY.ChartAreas[0].AxisX.ScrollBar.IsPositionedInside = true;
			m_chartPositionsXY.ChartAreas[0].AxisX.ScrollBar.ButtonStyle = ScrollBarButtonStyles.ResetZoom;
			m_chartPositionsXY.ChartAreas[0].AxisX.ScrollBar.ButtonColor = Color.Gray;
			m_chartPositionsXY.ChartAreas[0].AxisX.ScrollBar.BackColor = Color.LightGray;
			m_chartPositionsXY.ChartAreas[0].AxisX.ScrollBar.LineColor = Color.DarkGray;
			m_chartPositionsXY.ChartAreas[0].AxisX.ScrollBar.Size = 8;

			m_chartPositionsXY.ChartAreas[0].AxisY.Title = m_AxisNameY;
			m_chartPositionsXY.ChartAreas[0].AxisY.Minimum = m_Min[1];
			m_chartPositionsXY.ChartAreas[0].AxisY.Maximum = m_Max[1];
			m_chartPositionsXY.ChartAreas[0].CursorY.IsUserEnabled = true;
			m_chartPositionsXY.ChartAreas[0].CursorY.IsUserSelectionEnabled = true;
			m_chartPositionsXY.ChartAreas[0].CursorY.LineColor = Color.Yellow;
			m_chartPositionsXY.ChartAreas[0].AxisY.ScaleView.Zoomable = true;
			m_chartPositionsXY.ChartAreas[0].AxisY.ScaleView.MinSize = 1;
			m_chartPositionsXY.ChartAreas[0].AxisY.ScrollBar.IsPositionedInside = true;
			m_chartPositionsXY.ChartAreas[0].AxisY.ScrollBar.ButtonStyle = ScrollBarButtonStyles.ResetZoom;
			m_chartPositionsXY.ChartAreas[0].AxisY.ScrollBar.ButtonColor = Color.Gray;
			m_chartPositionsXY.ChartAreas[0].AxisY.ScrollBar.BackColor = Color.LightGray;
			m_chartPositionsXY.ChartAreas[0].AxisY.ScrollBar.LineColor = Color.DarkGray;
			m_chartPositionsXY.ChartAreas[0].AxisY.ScrollBar.Size = 8;
		}

		/// <summary>
		/// Function to manage the zoom
		/// </summary>
		private void zoom(int zoomIndex)
		{
            // Ignored while either axis is selection-zoomed. The range check uses the argument but
            // drawing uses the field; every caller passes m_zoomIndex.
            if (!m_chartPositionsXY.ChartAreas[0].AxisX.ScaleView.IsZoomed && !m_chartPositionsXY.ChartAreas[0].AxisY.ScaleView.IsZoomed)
            {
                if (zoomIndex >= 0 && zoomIndex < NB_ZOOM)
                {
                    updateMinMax(zoomIndex);
                    // Radius is the level's Y half-width; m_Ratio stretches it to the X
                    // half-width. The cross fills series 2 and 3.
                    drawCircle(1, m_zoom[this.m_zoomIndex].max[1]);
                    drawCross(2, m_zoom[this.m_zoomIndex].max[1]);
                }
            }
		}

		/// <summary>
		/// Update the limit axis acording to zoomer index
		/// </summary>
		private void updateMinMax(int ZoomIndex)
		{
			if (ZoomIndex >= 0 && ZoomIndex < NB_ZOOM)
			{
                // Must be set before the shapes are drawn, since drawCircle and drawCross read it.
                m_Ratio = m_zoom[ZoomIndex].max[0] / m_zoom[ZoomIndex].max[1];
				m_chartPositionsXY.ChartAreas[0].AxisX.Minimum = m_zoom[ZoomIndex].min[0];
				m_chartPositionsXY.ChartAreas[0].AxisX.Maximum = m_zoom[ZoomIndex].max[0];
				m_chartPositionsXY.ChartAreas[0].AxisY.Minimum = m_zoom[ZoomIndex].min[1];
				m_chartPositionsXY.ChartAreas[0].AxisY.Maximum = m_zoom[ZoomIndex].max[1];
				// Makes the chart recompute its automatic settings against the new limits.
				m_chartPositionsXY.ResetAutoValues();
			}
		}

		/// <summary>
		/// Clear position view
		/// </summary>
		private void buttonClear_Click(object sender, EventArgs e)
		{
			// ClearChart empties every series, including the reference shapes, so they are redrawn
			// here.
			ClearChart();
			drawCircle(1, m_zoom[this.m_zoomIndex].max[1]);
			drawCross(2, m_zoom[this.m_zoomIndex].max[1]);
		}

		private void buttonFreeze_Click(object sender, EventArgs e)
		{
            // Order matters: stop must run while the text still reads Freeze, and start only after
            // it is restored, or the guard in stop/start skips the timer.
            if (this.buttonFreeze.Text == Resources.LabelButtonFreeze)
			{
                this.stop();
                this.buttonFreeze.Text = Resources.LabelButtonResume;
			}
			else
			{
                this.buttonFreeze.Text = Resources.LabelButtonFreeze;
                this.start();
			}
		}

		private void buttonSave_Click(object sender, EventArgs e)
		{
			// The timer is paused so the Positions series does not change while the dialog is open
			// and during the write.
			stop();
			DialogResult result = this.saveFileDialog.ShowDialog();

			if (result == DialogResult.OK)
			{
				// The chosen path is shown before the file is written.
				MessageBox.Show(saveFileDialog.FileName);
				SaveInFile(saveFileDialog.FileName);
			}
			start();
		}

		/// <summary>
		/// Save the acquired chart values in the selected file
		/// </summary>
		private void SaveInFile(string selectedPath)
		{
			string comment = string.Empty;
			// Replaces any existing file. It writes a timestamp line, a comment line and a header,
			// then one tab-separated X/Y line per Positions point. The comment is empty when the
			// box is blank or holds the placeholder.
			m_path = selectedPath;
			if (File.Exists(m_path))
				File.Delete(m_path);

			using (FileStream fs = File.Create(m_path))
			{
				AddText(fs, string.Format("{0}\r\n", DateTime.Now));
				if (textBoxComment.Text != string.Empty && textBoxComment.Text != Resources.CommentDefaultMessage)
					comment = textBoxComment.Text;
				AddText(fs, string.Format("Comment: \t{0}\r\n", comment));
				AddText(fs, "\r\nX \tY \r\n");
				int count = m_chartPositionsXY.Series[0].Points.Count;
				for (int i = 0; i < count; i++)
				{
					// Values are formatted with the current culture, so the decimal separator
					// follows system settings.
					AddText(fs, string.Format("{0} \t{1} \r\n", m_chartPositionsXY.Series[0].Points[i].XValue,
					    m_chartPositionsXY.Series[0].Points[i].YValues[0]));
				}
				fs.Close();
			}
		}

		private static void AddText(FileStream fs, string value)
		{
			// GetBytes never emits the byte order mark, so each call writes only the text's bytes.
			byte[] info = new System.Text.UTF8Encoding(true).GetBytes(value);
			fs.Write(info, 0, info.Length);
		}
		#endregion

		#region buttons Control
		/// <summary>
		/// Event raise up when the mouse wheel is used
		/// </summary>
		private void ClusterViewControl_MouseWheel(object sender, MouseEventArgs e)
		{
            // Only the sign of value matters; each event moves at most one level. Delta 120 with 3
            // lines gives 3, one level in. Delta 40 with 1 line gives 0 by integer division, so
            // nothing changes.
            if (!m_chartPositionsXY.ChartAreas[0].AxisX.ScaleView.IsZoomed && !m_chartPositionsXY.ChartAreas[0].AxisY.ScaleView.IsZoomed)
            {
                stop();
                int value = e.Delta * SystemInformation.MouseWheelScrollLines / 120;

                if (value > 0)
                {
                    if (m_zoomIndex < 11)
                        m_zoomIndex++;
                }
                if (value < 0)
                {
                    if (m_zoomIndex > 0)
                        m_zoomIndex--;
                }
                // Setting the slider raises its ValueChanged handler, which applies the same level
                // again.
                this.trackBarVerticalZoom.Value = m_zoomIndex + 1;
                zoom(m_zoomIndex);
                start();
            }
		}

		/// <summary>
		/// Slider to select the zoom
		/// </summary>
		private void trackBarVerticalZoom_ValueChanged(object sender, EventArgs e)
		{
            if (!m_chartPositionsXY.ChartAreas[0].AxisX.ScaleView.IsZoomed && !m_chartPositionsXY.ChartAreas[0].AxisY.ScaleView.IsZoomed)
            {
                stop();
                if (trackBarVerticalZoom.Value > 0)
                {
                    // The slider's minimum is 1, so this index is always at least 0.
                    m_zoomIndex = trackBarVerticalZoom.Value - 1;
                    zoom(m_zoomIndex);
                }
                start();
            }
		}

		private void buttonReset_Click(object sender, EventArgs e)
		{
			// Undoes every stacked selection zoom, returning to the limits of the current level so
			// level zooming works again.
			this.m_chartPositionsXY.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
			this.m_chartPositionsXY.ChartAreas[0].AxisY.ScaleView.ZoomReset(0);
		}

		/// <summary>
		/// Zoom +
		/// </summary>
		private void buttonZoomPlus_Click(object sender, EventArgs e)
		{
            if (!m_chartPositionsXY.ChartAreas[0].AxisX.ScaleView.IsZoomed && !m_chartPositionsXY.ChartAreas[0].AxisY.ScaleView.IsZoomed)
            {
                stop();
                // 11 is the last level, NB_ZOOM - 1.
                if (m_zoomIndex < 11)
                {
                    m_zoomIndex++;
                    this.trackBarVerticalZoom.Value = m_zoomIndex + 1;
                    zoom(m_zoomIndex);
                }
                start();
            }
		}

		/// <summary>
		/// Zoom -
		/// </summary>
		private void buttonZoomMoins_Click(object sender, EventArgs e)
		{
            if (!m_chartPositionsXY.ChartAreas[0].AxisX.ScaleView.IsZoomed && !m_chartPositionsXY.ChartAreas[0].AxisY.ScaleView.IsZoomed)
            {
                stop();
                if (m_zoomIndex > 0)
                {
                    m_zoomIndex--;
                    this.trackBarVerticalZoom.Value = m_zoomIndex + 1;
                    zoom(m_zoomIndex);
                }
                start();
            }
		}
		#endregion

		#region Run/Pause/View positions
		/// <summary>
		/// Update view, called in each tick
		/// </summary>
		private void timerRefreshPositionsChart_Tick(object sender, EventArgs e)
		{
			updatePositionsChart();
            // Greys out the slider during selection zoom; the buttons and wheel check IsZoomed
            // themselves instead.
            if (m_chartPositionsXY.ChartAreas[0].AxisX.ScaleView.IsZoomed || m_chartPositionsXY.ChartAreas[0].AxisY.ScaleView.IsZoomed)
                trackBarVerticalZoom.Enabled = false;
            else
                trackBarVerticalZoom.Enabled = true;
		}

		/// <summary>
		/// Clear positions graph
		/// </summary>
		private void ClearChart()
		{
			// Clears every series, including the reference shapes. Any exception is swallowed, and
			// start is then skipped.
			try
			{
                stop();
                m_counter = 0;
                int count = m_chartPositionsXY.Series.Count;
                for (int i = 0; i < count; i++)
                    m_chartPositionsXY.Series[i].Points.Clear();
                start();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Function to add the latest position to the chart
		/// </summary>
		private void updatePositionsChart()
		{
			try
			{
				// While measuring, the current-position series keeps only the newest point.
				// Otherwise one oldest point per series is removed each tick, so at 50 ms a
				// 99-point trail empties in about 5 s.
				if (m_controllerState == MEASUREMENT_STATE)
				{
					//increment sample
					m_counter++;

                    m_chartPositionsXY.Series[INDEX_BUFFER_POSITIONS].Points.AddXY(m_Position.X, m_Position.Y);
					if (m_chartPositionsXY.Series[INDEX_BUFFER_POSITIONS].Points.Count >= m_bufferDepth)
						m_chartPositionsXY.Series[INDEX_BUFFER_POSITIONS].Points.RemoveAt(0);

                    m_chartPositionsXY.Series[INDEX_CURRENT_POSITION].Points.AddXY(m_Position.X, m_Position.Y);
					if(m_chartPositionsXY.Series[INDEX_CURRENT_POSITION].Points.Count > 1)
                        m_chartPositionsXY.Series[INDEX_CURRENT_POSITION].Points.RemoveAt(0);

					m_chartPositionsXY.Invalidate();
				}
				else
				{

					if (m_chartPositionsXY.Series[INDEX_BUFFER_POSITIONS].Points.Count > 0)
                        m_chartPositionsXY.Series[INDEX_BUFFER_POSITIONS].Points.RemoveAt(0);

					if (m_chartPositionsXY.Series[INDEX_CURRENT_POSITION].Points.Count > 0)
                        m_chartPositionsXY.Series[INDEX_CURRENT_POSITION].Points.RemoveAt(0);

					m_chartPositionsXY.Invalidate();
				}

			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Steps 0.01 rad from -π to π, about 629 points joined by the line series, forming an
		/// ellipse with X half-axis R·m_Ratio and Y half-axis R.
		/// </summary>
		private void drawCircle(int indexSerie, double R)
		{
			// Serie for zooms 
            m_chartPositionsXY.Series[indexSerie].Points.Clear();
			double px;
			double py;
			double angle = 0.0;
			double step = 0.01;

			for (angle = -Math.PI; angle <= Math.PI; angle += step)
			{
                px = R * Math.Cos(angle) * m_Ratio;
                py = R * Math.Sin(angle);

                m_chartPositionsXY.Series[indexSerie].Points.AddXY(px, py);
			}
		}

        /// <summary>
        /// Replaces the series with pt[0]..pt[3], X scaled by m_Ratio; pt needs at least four
        /// entries.
        /// </summary>
        private void drawSqare(int indexSerie, Point[] pt)
        {
            m_chartPositionsXY.Series[indexSerie].Points.Clear();
            // Serie for zooms 
            for (int i = 0; i < 4; ++i)
            {
                m_chartPositionsXY.Series[indexSerie].Points.AddXY(pt[i].X * m_Ratio, pt[i].Y);
            }

            m_chartPositionsXY.Invalidate();
        }

		/// <summary>
		/// The vertical and horizontal strokes go to two series, indexSerie and indexSerie + 1, so
		/// the line chart does not join them.
		/// </summary>
		private void drawCross(int indexSerie, double R)
		{
			// Serie for zooms 
			m_chartPositionsXY.Series[indexSerie].Points.Clear();
			m_chartPositionsXY.Series[indexSerie].Points.AddXY(0.0, R);
			m_chartPositionsXY.Series[indexSerie].Points.AddXY(0.0, -R);
			m_chartPositionsXY.Series[indexSerie + 1].Points.Clear();
			m_chartPositionsXY.Series[indexSerie + 1].Points.AddXY(R * m_Ratio, 0.0);
			m_chartPositionsXY.Series[indexSerie + 1].Points.AddXY(-R * m_Ratio, 0.0);
			m_chartPositionsXY.Invalidate();
		}

        #endregion

        /// <summary>
        /// Copying this struct copies only the array references, so copies share the same limits.
        /// </summary>
        public struct ZoomLimit
        {
            public double[] min;
            public double[] max;
        }
        private struct stPositionLDS
        {
            public double X;
            public double Y;
        }

		/// <summary>
		/// Restores the placeholder when the box is left empty; SaveInFile treats the placeholder
		/// as no comment.
		/// </summary>
		private void textBoxComment_Leave(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(textBoxComment.Text))
				textBoxComment.Text = Resources.CommentDefaultMessage;
		}

		/// <summary>
		/// Clears the placeholder on focus so typing starts from an empty box.
		/// </summary>
		private void textBoxComment_Enter(object sender, EventArgs e)
		{
			if (textBoxComment.Text == Resources.CommentDefaultMessage)
				textBoxComment.Text = string.Empty;
		}
	}
}
