/*
 * Plots a live X/Y position trace on a scatter chart, with a red circle and cross as scale guides
 * and a ladder of twelve preset axis ranges. The host pushes the latest X and Y and the controller
 * state through property setters; a 50 ms timer then copies that sample into a rolling buffer
 * series and a one-point current-position series, but only while the state equals
 * MEASUREMENT_STATE, and otherwise drains them point by point. The mouse wheel, the +/- buttons
 * and the vertical track bar all move m_zoomIndex and call zoom, and are ignored while the user
 * has cursor-zoomed the chart. start and stop pause the timer around changes, except once Freeze
 * has stopped it, and Save writes the buffered points to a text file.
 */
#region Using Directives
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Pelrevan.CONEXLDS.Properties;
using Pelrevan.CONEXLDS.AppletFormInterface;
#endregion

namespace Pelrevan.CONEXLDS.Controls
{
    /// <summary>
    /// This is the graphics user control for cluster view 
    /// </summary>
    public partial class ClusterViewControl : UserControl
    {
        #region Private members
        #region Constant members
        /// <summary>
        /// Number of zoom
        /// </summary>
        const int NB_DIV = 20;
        /// <summary>
        /// Count of preset zoom levels; sizes m_ZOOM_MAX and m_zoom and sets the track bar maximum,
        /// so the bar's value is always m_zoomIndex + 1.
        /// </summary>
        const int NB_ZOOM = 12;

        /// <summary>
        /// Series indexes for the positions chart
        /// </summary>
        private const int INDEX_BUFFER_POSITIONS = 0;
        /// <summary>
        /// Chart series order is Positions (0), Zone1 circle (1), Zone2 and Zone3 cross halves (2,
        /// 3) and CurrentPosition (4); these indexes and the literals 1 and 2 passed to drawCircle
        /// and drawCross depend on it.
        /// </summary>
        private const int INDEX_CURRENT_POSITION = 4;

        /// <summary>
        /// Zooms limits
        /// </summary>
        private const int ZOOM_1 = 2000;

        /// <summary>
        /// Half-widths of the default ranges, from widest (index 0) to narrowest (index 11); each
        /// level shows -value to +value on both axes until updateZoomFromMaxValue rescales one
        /// axis.
        /// </summary>
        private const int ZOOM_2 = 1500;
        private const int ZOOM_3 = 1000;
        private const int ZOOM_4 = 500;
        private const int ZOOM_5 = 400;
        private const int ZOOM_6 = 200;
        private const int ZOOM_7 = 100;
        private const int ZOOM_8 = 50;
        private const int ZOOM_9 = 40;
        private const int ZOOM_10 = 30;
        private const int ZOOM_11 = 20;
        private const int ZOOM_12 = 10;

        /// <summary>
        /// MEASUREMENT_STATE
        /// </summary>
        private const int MEASUREMENT_STATE    = 28;
        #endregion
        #region Private fields
        /// <summary>
        /// Interface with main form.
        /// </summary>
        private IAppletBaseForm m_formInterface = null;

        /// <summary>
        /// Latest sample set by PositionX/PositionY; it is only read by the timer tick, so values
        /// set between ticks overwrite each other.
        /// </summary>
        private stPositionLDS m_Position;
        private int m_counter;
        /// <summary>
        /// The buffer series is trimmed once it reaches this count, so it holds at most
        /// m_bufferDepth - 1 points after each tick.
        /// </summary>
        private int m_bufferDepth = 100;
        private string m_AxisNameX = "X";
        private string m_AxisNameY = "Y";
        private string m_UnitX = "µrad";
        private string m_UnitY = "µrad";


        /// <summary>
        /// Per-level axis limits, each min/max array indexed by the int value of
        /// SensorCorrections.X or Y so the two axes can differ.
        /// </summary>
        private ZoomLimit[] m_zoom;
        /// <summary>
        /// Starts at 0, the widest level; the track bar shows it plus one.
        /// </summary>
        private int m_zoomIndex;
        private string m_path;

        /// <summary>
        /// Compared with MEASUREMENT_STATE on every tick to decide whether points are added or
        /// removed.
        /// </summary>
        private int m_controllerState;

        /// <summary>
        /// X half-width over Y half-width at the current level; guide shapes multiply their X
        /// coordinates by it so they stretch with the X range.
        /// </summary>
        private double m_Ratio;
        /// <summary>
        /// Working ladder of half-widths shared by both axes; updateZoomFromMaxValue rebuilds it
        /// and copies it into one axis of m_zoom.
        /// </summary>
        private double[] m_ZOOM_MAX; 
        /// <summary>
        /// Initial symmetric axis limits per axis, applied by InitializeChart and later replaced by
        /// the level limits in zoom.
        /// </summary>
        private double[] m_Min; 
        private double[] m_Max; 
        #endregion
        #endregion

        #region Structures
        /// <summary>
        /// Zoom limits for each axis
        /// </summary>
        public struct ZoomLimit
        {
            public double[] min;
            public double[] max;
        }

        /// <summary>
        /// Position
        /// </summary>
        private struct stPositionLDS
        {
            public double X;
            public double Y;
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ClusterViewControl()
        {
            // Designer setup must run first, since everything below reads the chart series, track
            // bar and timer it creates.
            InitializeComponent();
            m_Position.X = 0.0;
            m_Position.Y = 0.0;

            m_ZOOM_MAX = new double[NB_ZOOM];
            m_Min = new double[2];
            m_Max = new double[2];

            m_zoom = new ZoomLimit[NB_ZOOM];
            m_Ratio = 1.0;

            m_ZOOM_MAX[0] = ZOOM_1; //2000;
            m_ZOOM_MAX[1] = ZOOM_2; //1500;
            m_ZOOM_MAX[2] = ZOOM_3; //1000;
            m_ZOOM_MAX[3] = ZOOM_4; //500;
            m_ZOOM_MAX[4] = ZOOM_5; //400;
            m_ZOOM_MAX[5] = ZOOM_6; //200;
            m_ZOOM_MAX[6] = ZOOM_7; //100;
            m_ZOOM_MAX[7] = ZOOM_8; //50;
            m_ZOOM_MAX[8] = ZOOM_9; //40;
            m_ZOOM_MAX[9] = ZOOM_10; //30;
            m_ZOOM_MAX[10] = ZOOM_11; //20;
            m_ZOOM_MAX[11] = ZOOM_12; //10;

            // Both axes start at the widest default range, -2000 to 2000.
            for (int i = 0; i < 2; i++)
            {
                m_Min[i] = (-1.0) * m_ZOOM_MAX[0];
                m_Max[i] = m_ZOOM_MAX[0];
            }

            // Each level gets the same symmetric range on both axes, so m_Ratio is 1 until one
            // axis is rescaled.
            for (int i = 0; i < NB_ZOOM; i++)
            {
                m_zoom[i].min = new double[2];
                m_zoom[i].max = new double[2];

                for (int j = 0; j < 2; j++)
                {
                    m_zoom[i].min[j] = (-1.0) * m_ZOOM_MAX[i];
                    m_zoom[i].max[j] = m_ZOOM_MAX[i];
                }
            }
            //mousewheel event
            this.MouseWheel += new MouseEventHandler(ClusterViewControl_MouseWheel);

            //Initialize chart
            InitializeChart();
            // zoom runs after InitializeChart, overriding its axis limits with level 0 and drawing
            // the guides; the timer is not started here and first runs when start() is called.
            zoom(m_zoomIndex);
            trackBarVerticalZoom.Minimum = 1;
            trackBarVerticalZoom.Maximum = NB_ZOOM;
            // Equal to the designer value, so ValueChanged does not fire here.
            trackBarVerticalZoom.Value = m_zoomIndex + 1;
        }
        #endregion

        #region Public properties
        /// <summary>
        /// FormInterface property
        /// </summary>
        public IAppletBaseForm FormInterface
        {
            set
            {
                m_formInterface = value;
            }
        }

        /// <summary>
        /// ControllerState
        /// </summary>
        public int ControllerState
        {
            // The next tick either adds samples or drains them depending on whether this equals
            // MEASUREMENT_STATE.
            set
            {
                m_controllerState = value;
            }
        }
        /// <summary>
        /// PositionX property
        /// </summary>
        public double PositionX
        {
            set
            {
                m_Position.X = value;
            }
        }

        /// <summary>
        /// PositionY property
        /// </summary>
        public double PositionY
        {
            set
            {
                m_Position.Y = value;
            }
        }

        /// <summary>
        /// Units property
        /// </summary>
        public string Units
        {
            set
            {
                // Only stored; the axis titles pick up the units on the next UpdateAxisNames call.
                m_UnitX = value;
                m_UnitY = value;
            }
        }

        /// <summary>
        /// MaxX property
        /// </summary>
        public double MaxX
        {
            set
            {
                // Rescales every zoom level for the X axis only, using value as the widest
                // half-width.
                updateZoomFromMaxValue((int)SensorCorrections.X, value);
            }
        }

        /// <summary>
        /// MaxY property
        /// </summary>
        public double MaxY
        {
            set
            {
                updateZoomFromMaxValue((int)SensorCorrections.Y, value);
            }
        }

        public int BufferDeph
        {
            set
            {
                m_bufferDepth = value;
            }
        }

        public string AxisNameX
        {
            get
            {
                return m_AxisNameX;
            }
            set
            {
                m_AxisNameX = value;
            }
        }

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

        #region Public methods
        /// <summary>
        /// Rebuilds the ladder from value and writes it into the given axis column of m_zoom,
        /// leaving the other axis as it was, then reapplies the current level. Example with value
        /// 2000: 2000, 1500, 1000, 500, 400, 200, 100, 50, 40, 30, 20, 10, matching the defaults.
        /// With value 1000 on X only, every level's m_Ratio becomes 0.5 while Y keeps the default
        /// ladder.
        /// </summary>
        public void updateZoomFromMaxValue(int index, double value)
        {
            // The timer is paused so no tick draws while the limits are half updated.
            stop();
            m_Max[index] = value;
            m_Min[index] = (-1.0) * value;
            m_ZOOM_MAX[0] = m_Max[index];
            m_ZOOM_MAX[1] = m_ZOOM_MAX[0]*3/4;
            m_ZOOM_MAX[2] = m_ZOOM_MAX[0]*1/2;
            m_ZOOM_MAX[3] = m_ZOOM_MAX[2]*1/2;
            m_ZOOM_MAX[4] = m_ZOOM_MAX[3]*4/5;
            m_ZOOM_MAX[5] = m_ZOOM_MAX[4]*1/2;
            m_ZOOM_MAX[6] = m_ZOOM_MAX[5]*1/2;
            m_ZOOM_MAX[7] = m_ZOOM_MAX[6]*1/2;
            m_ZOOM_MAX[8] = m_ZOOM_MAX[7]*4/5;
            m_ZOOM_MAX[9] = m_ZOOM_MAX[8]*3/4;
            // Derived from level 8, not level 9, so level 10 is half of level 8 (40 to 20 in the
            // example).
            m_ZOOM_MAX[10] = m_ZOOM_MAX[8]*1/2;
            m_ZOOM_MAX[11] = m_ZOOM_MAX[10]*1/2;

            for (int i = 0; i < NB_ZOOM; i++)
            {
                m_zoom[i].min[index] = (-1.0) * m_ZOOM_MAX[i];
                m_zoom[i].max[index] = m_ZOOM_MAX[i];
            }
            // zoom also calls updateMinMax, but zoom does nothing while the chart is
            // cursor-zoomed; this call still applies the new limits in that case.
            updateMinMax(m_zoomIndex);
            zoom(m_zoomIndex);
            start();
        }

        /// <summary>
        /// Unlike InitializeChart, the titles here include the current units in parentheses.
        /// </summary>
        public void UpdateAxisNames(string NameX, string NameY)
        {
            m_AxisNameX = NameX;
            m_AxisNameY = NameY;
            m_chartPositionsXY.ChartAreas[0].AxisX.Title = m_AxisNameX + " (" + m_UnitX + ")     ";
            m_chartPositionsXY.ChartAreas[0].AxisY.Title = m_AxisNameY + " (" + m_UnitY + ")     ";
        }

        /// <summary>
        /// Restarts the timer only while the button shows the Freeze label; once frozen, every
        /// stop/start pair in this class leaves the timer stopped.
        /// </summary>
        public void start()
        {
            if (buttonFreeze.Text == Resources.LabelButtonFreeze)
            {
                timerRefreshPositionsChart.Start();
            }
        }

        public void stop()
        {
            if (buttonFreeze.Text == Resources.LabelButtonFreeze)
            {
                timerRefreshPositionsChart.Stop();
            }
        }

        /// <summary>
        /// Sets the initial axis limits and enables mouse-drag selection zoom on both axes; a
        /// selection makes ScaleView.IsZoomed true, which blocks the level-zoom handlers until the
        /// reset button or scroll-bar reset restores the view.
        /// </summary>
        public void InitializeChart()
        {
            //Scaling
            m_chartPositionsXY.ChartAreas[0].AxisX.Title                    = m_AxisNameX;
            m_chartPositionsXY.ChartAreas[0].AxisX.Minimum                  = m_Min[0];
            m_chartPositionsXY.ChartAreas[0].AxisX.Maximum                  = m_Max[0];

            //cursor parameters
            m_chartPositionsXY.ChartAreas[0].CursorX.IsUserEnabled          = true;
            m_chartPositionsXY.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            m_chartPositionsXY.ChartAreas[0].CursorX.LineColor              = Color.Yellow;

            //for zoom
            m_chartPositionsXY.ChartAreas[0].AxisX.ScaleView.Zoomable       = true;
            // Smallest span a drag selection can zoom to, in axis units.
            m_chartPositionsXY.ChartAreas[0].AxisX.ScaleView.MinSize        = 1.0;
            m_chartPositionsXY.ChartAreas[0].AxisX.ScrollBar.IsPositionedInside = true;
            m_chartPositionsXY.ChartAreas[0].AxisX.ScrollBar.ButtonStyle    = ScrollBarButtonStyles.ResetZoom;
            m_chartPositionsXY.ChartAreas[0].AxisX.ScrollBar.ButtonColor    = Color.Gray;
            m_chartPositionsXY.ChartAreas[0].AxisX.ScrollBar.BackColor      = Color.LightGray;
            m_chartPositionsXY.ChartAreas[0].AxisX.ScrollBar.LineColor      = Color.DarkGray;
            m_chartPositionsXY.ChartAreas[0].AxisX.ScrollBar.Size           = 8.0;

            //Scaling
            m_chartPositionsXY.ChartAreas[0].AxisY.Title                    = m_AxisNameY;
            m_chartPositionsXY.ChartAreas[0].AxisY.Minimum                  = m_Min[1];
            m_chartPositionsXY.ChartAreas[0].AxisY.Maximum                  = m_Max[1];

            //cursor parameters
            m_chartPositionsXY.ChartAreas[0].CursorY.IsUserEnabled          = true;
            m_chartPositionsXY.ChartAreas[0].CursorY.IsUserSelectionEnabled = true;
            m_chartPositionsXY.ChartAreas[0].CursorY.LineColor              = Color.Yellow;

            //for zoom
            m_chartPositionsXY.ChartAreas[0].AxisY.ScaleView.Zoomable       = true;
            m_chartPositionsXY.ChartAreas[0].AxisY.ScaleView.MinSize        = 1.0;
            m_chartPositionsXY.ChartAreas[0].AxisY.ScrollBar.IsPositionedInside = true;
            m_chartPositionsXY.ChartAreas[0].AxisY.ScrollBar.ButtonStyle    = ScrollBarButtonStyles.ResetZoom;
            m_chartPositionsXY.ChartAreas[0].AxisY.ScrollBar.ButtonColor    = Color.Gray;
            m_chartPositionsXY.ChartAreas[0].AxisY.ScrollBar.BackColor      = Color.LightGray;
            m_chartPositionsXY.ChartAreas[0].AxisY.ScrollBar.LineColor      = Color.DarkGray;
            m_chartPositionsXY.ChartAreas[0].AxisY.ScrollBar.Size           = 8.0;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// zoom
        /// </summary>
        /// <param name="zoomIndex"></param>
        private void zoom(int zoomIndex)
        {
            // Level changes apply only when neither axis is zoomed by cursor selection; otherwise
            // the call is ignored and the axis limits stay unchanged.
            if (!m_chartPositionsXY.ChartAreas[0].AxisX.ScaleView.IsZoomed
                && !m_chartPositionsXY.ChartAreas[0].AxisY.ScaleView.IsZoomed)
            {
                if (zoomIndex >= 0 && zoomIndex < NB_ZOOM)
                {
                    updateMinMax(zoomIndex);
                    // Guides use the Y half-width of m_zoomIndex rather than the parameter; every
                    // caller passes m_zoomIndex, so both agree.
                    drawCircle(1, m_zoom[m_zoomIndex].max[(int)SensorCorrections.Y]);
                    drawCross(2, m_zoom[m_zoomIndex].max[(int)SensorCorrections.Y]);
                }
            }
        }
        /// <summary>
        /// updateMinMax
        /// </summary>
        /// <param name="ZoomIndex"></param>
        private void updateMinMax(int ZoomIndex)
        {
            // Out-of-range indexes are ignored, leaving axes and m_Ratio unchanged.
            if (ZoomIndex >= 0 && ZoomIndex < NB_ZOOM)
            {
                // Example: X max 1000 and Y max 2000 give a ratio of 0.5, so a circle of radius
                // 2000 spans X from -1000 to 1000 and fills the narrower X range.
                m_Ratio = m_zoom[ZoomIndex].max[(int)SensorCorrections.X] / m_zoom[ZoomIndex].max[(int)SensorCorrections.Y];

                m_chartPositionsXY.ChartAreas[0].AxisX.Minimum      = m_zoom[ZoomIndex].min[(int)SensorCorrections.X];
                m_chartPositionsXY.ChartAreas[0].AxisX.Maximum      = m_zoom[ZoomIndex].max[(int)SensorCorrections.X];

                m_chartPositionsXY.ChartAreas[0].AxisY.Minimum      = m_zoom[ZoomIndex].min[(int)SensorCorrections.Y];
                m_chartPositionsXY.ChartAreas[0].AxisY.Maximum      = m_zoom[ZoomIndex].max[(int)SensorCorrections.Y];

                // Makes the chart recompute its automatic axis values from the new limits.
                m_chartPositionsXY.ResetAutoValues();
            }
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            // ClearChart empties every series including the guides, so the circle and cross are
            // redrawn for the current level.
            ClearChart();

            drawCircle(1, m_zoom[m_zoomIndex].max[(int)SensorCorrections.Y]);
            drawCross(2, m_zoom[m_zoomIndex].max[(int)SensorCorrections.Y]);
        }

        /// <summary>
        /// The order matters: stop must run while the label is still Freeze, and start must run
        /// after the label is set back, because both test the label.
        /// </summary>
        private void buttonFreeze_Click(object sender, System.EventArgs e)
        {
            if (buttonFreeze.Text == Resources.LabelButtonFreeze)
            {
                stop();
                buttonFreeze.Text = Resources.LabelButtonResume;
            }
            else
            {
                buttonFreeze.Text = Resources.LabelButtonFreeze;
                start();
            }
        }

        private void buttonSave_Click(object sender, System.EventArgs e)
        {
            DialogResult result;
            // The timer is paused during the dialog so the buffer does not change between choosing
            // a file and writing it.
            stop();
            result = saveFileDialog.ShowDialog();
            
            if (result == DialogResult.OK)
            {
                // Shows the chosen path before writing.
                MessageBox.Show(saveFileDialog.FileName);
                SaveInFile(saveFileDialog.FileName);
            }
            start();
        }

        /// <summary>
        /// Replaces any existing file with: the current time, the comment line (empty when the box
        /// holds the placeholder or nothing), an X/Y header, then one tab-separated line per point
        /// of the buffer series, oldest first.
        /// </summary>
        private void SaveInFile(String selectedPath)
        {
            String comment = String.Empty;
            m_path = selectedPath;

            if (File.Exists(m_path))
            {
                File.Delete(m_path);
            }

            using (FileStream fs = File.Create(m_path))
            {
                AddText(fs, String.Format("{0}\r\n", DateTime.Now));

                if (textBoxComment.Text != String.Empty
                    && textBoxComment.Text != Resources.CommentDefaultMessage)
                {
                    comment = textBoxComment.Text;
                }

                AddText(fs, String.Format("Comment: \t{0}\r\n", comment));
                AddText(fs, String.Format("\r\nX \tY \r\n"));

                //Get values from chart and write the file.
                int lenMaxX = m_chartPositionsXY.Series[INDEX_BUFFER_POSITIONS].Points.Count;
                for (int i = 0; i < lenMaxX; i++)
			    {
			        AddText(fs, String.Format("{0} \t{1} \r\n", m_chartPositionsXY.Series[INDEX_BUFFER_POSITIONS].Points[i].XValue, m_chartPositionsXY.Series[INDEX_BUFFER_POSITIONS].Points[i].YValues[0]));
                }

                // The using block would close the stream anyway; this only closes it earlier.
                fs.Close();
            }
        }

        /// <summary>
        /// GetBytes returns no byte-order mark even though the encoder is built with one, so the
        /// file carries none.
        /// </summary>
        private static void AddText(FileStream fs, string value)
        {
            byte[] info = new UTF8Encoding(true).GetBytes(value);
            fs.Write(info, 0, info.Length);
        }

        /// <summary>
        /// Moves one level per wheel event whatever the size of Delta, and only when no cursor zoom
        /// is active.
        /// </summary>
        private void ClusterViewControl_MouseWheel(object sender, MouseEventArgs e)
        {
            if (!m_chartPositionsXY.ChartAreas[0].AxisX.ScaleView.IsZoomed
                && !m_chartPositionsXY.ChartAreas[0].AxisY.ScaleView.IsZoomed)
            {
                stop();
                // Example: Delta 120 with 3 scroll lines gives 3, one step narrower; Delta 30
                // gives 90 / 120 = 0 by integer division, so nothing changes.
                int numberOfTextLinesToMove = e.Delta * SystemInformation.MouseWheelScrollLines / 120;
                if (numberOfTextLinesToMove > 0)
                {
                    if (m_zoomIndex < NB_ZOOM - 1)
                        m_zoomIndex = m_zoomIndex + 1;
                }
                if (numberOfTextLinesToMove < 0)
                {
                    if (m_zoomIndex > 0)
                        m_zoomIndex = m_zoomIndex - 1;
                }
                // Setting Value raises ValueChanged when it differs, which recomputes the same
                // index and calls zoom once more.
                trackBarVerticalZoom.Value = m_zoomIndex + 1;
                zoom(m_zoomIndex);
                start();
            }
        }

        private void trackBarVerticalZoom_ValueChanged(object sender, EventArgs e)
        {
            if (!m_chartPositionsXY.ChartAreas[0].AxisX.ScaleView.IsZoomed
                && !m_chartPositionsXY.ChartAreas[0].AxisY.ScaleView.IsZoomed)
            {
                stop();
                // The track bar minimum is 1, so this holds; Value - 1 maps the bar back to a
                // 0-based level.
                if (trackBarVerticalZoom.Value > 0)
                {
                    m_zoomIndex = trackBarVerticalZoom.Value - 1;
                    zoom(m_zoomIndex);
                }
                start();
            }
        }

        private void buttonReset_Click(object sender, EventArgs e)
        {
            // Argument 0 undoes every stacked selection zoom, so IsZoomed becomes false and the
            // level controls work again.
            m_chartPositionsXY.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
            m_chartPositionsXY.ChartAreas[0].AxisY.ScaleView.ZoomReset(0);
        }

        private void buttonZoomPlus_Click(object sender, EventArgs e)
        {
            if (!m_chartPositionsXY.ChartAreas[0].AxisX.ScaleView.IsZoomed
                && !m_chartPositionsXY.ChartAreas[0].AxisY.ScaleView.IsZoomed)
            {
                stop();
                if (m_zoomIndex < NB_ZOOM - 1)
                {
                    // Bounded at NB_ZOOM - 1, the narrowest range; at that level a click only
                    // pauses and resumes the timer.
                    m_zoomIndex += 1;
                    trackBarVerticalZoom.Value = m_zoomIndex + 1;
                    zoom(m_zoomIndex);
                }
                start();
            }
        }

        private void buttonZoomMoins_Click(object sender, EventArgs e)
        {
            if (!m_chartPositionsXY.ChartAreas[0].AxisX.ScaleView.IsZoomed
                && !m_chartPositionsXY.ChartAreas[0].AxisY.ScaleView.IsZoomed)
            {
                stop();
                if (m_zoomIndex > 0)
                {
                    // Bounded at 0, the widest range.
                    m_zoomIndex -= 1;
                    trackBarVerticalZoom.Value = m_zoomIndex + 1;
                    zoom(m_zoomIndex);
                }
                start();
            }
        }

        /// <summary>
        /// Runs every 50 ms while enabled; besides drawing, it disables the track bar whenever a
        /// cursor zoom is active, since level changes would be ignored then.
        /// </summary>
        private void timerRefreshPositionsChart_Tick(object sender, EventArgs e)
        {
            updatePositionsChart();
            if (m_chartPositionsXY.ChartAreas[0].AxisX.ScaleView.IsZoomed
                || m_chartPositionsXY.ChartAreas[0].AxisY.ScaleView.IsZoomed)
            {
                trackBarVerticalZoom.Enabled = false;
            }
            else
            {
                trackBarVerticalZoom.Enabled = true;
            }
        }

        /// <summary>
        /// Empties all five series and resets the sample counter; any exception from the chart is
        /// swallowed and the timer restart is then skipped.
        /// </summary>
        private void ClearChart()
        {
            try
            {
                stop();

                int lenMax = m_chartPositionsXY.Series.Count;
                // m_counter is only reset here and incremented per added point.
                m_counter = 0;

                for (int i = 0; i < lenMax; i++)
                {
                    m_chartPositionsXY.Series[i].Points.Clear();
                }

                start();
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// In measurement state each tick appends the current sample; otherwise each tick removes
        /// the oldest point, so a full buffer of 99 points empties in about 5 s at 50 ms per tick.
        /// </summary>
        private void updatePositionsChart()
        {
            try
            {
                if (m_controllerState == MEASUREMENT_STATE)
                {
                    m_counter++;

                    m_chartPositionsXY.Series[INDEX_BUFFER_POSITIONS].Points.AddXY(m_Position.X, m_Position.Y);

                    // Example with depth 100: the 100th point makes the count 100, the oldest is
                    // removed, and the series stays at 99.
                    if (m_chartPositionsXY.Series[INDEX_BUFFER_POSITIONS].Points.Count >= m_bufferDepth)
                        m_chartPositionsXY.Series[INDEX_BUFFER_POSITIONS].Points.RemoveAt(0);

                    m_chartPositionsXY.Series[INDEX_CURRENT_POSITION].Points.AddXY(m_Position.X, m_Position.Y);

                    // Keeps only the newest point so this series marks the current position.
                    if (m_chartPositionsXY.Series[INDEX_CURRENT_POSITION].Points.Count > 1)
                        m_chartPositionsXY.Series[INDEX_CURRENT_POSITION].Points.RemoveAt(0);

                    // Forces a repaint so the new point shows before the next tick.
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
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// drawCircle
        /// </summary>
        /// <param name="indexSerie"></param>
        /// <param name="R"></param>
        private void drawCircle(int indexSerie, double R)
        {
            m_chartPositionsXY.Series[indexSerie].Points.Clear();

            double dX;
            double dY;
            double arc = 0.01;

            // Steps of 0.01 rad from -π to π give about 629 points, closing the ellipse close to
            // its start.
            for (double alpha = (-1) * Math.PI; alpha <= Math.PI; alpha += arc)
            {
                // Only X is scaled by m_Ratio, so the shape is a circle of radius R in Y units
                // stretched to the X range.
                dX = R * Math.Cos(alpha) * m_Ratio;
                dY = R * Math.Sin(alpha);

                m_chartPositionsXY.Series[indexSerie].Points.AddXY(dX, dY);
            }
        }

        private void drawSqare(int indexSerie, Point[] pt)
        {
            m_chartPositionsXY.Series[indexSerie].Points.Clear();

            for (int i = 0; i < 4; i++)
            {
                m_chartPositionsXY.Series[indexSerie].Points.AddXY(pt[i].X * m_Ratio, pt[i].Y);
            }
            m_chartPositionsXY.Invalidate();
        }

        /// <summary>
        /// Draws a vertical segment of half-length R in series indexSerie and a horizontal one of
        /// half-length R * m_Ratio in the next series.
        /// </summary>
        private void drawCross(int indexSerie, double R)
        {
            m_chartPositionsXY.Series[indexSerie].Points.Clear();
            m_chartPositionsXY.Series[indexSerie].Points.AddXY(0, R);
            m_chartPositionsXY.Series[indexSerie].Points.AddXY(0, (-1) * R);

            m_chartPositionsXY.Series[indexSerie + 1].Points.AddXY(R * m_Ratio, 0);
            m_chartPositionsXY.Series[indexSerie + 1].Points.AddXY((-1) * R * m_Ratio, 0);
            m_chartPositionsXY.Invalidate();
        }

        /// <summary>
        /// Restores the placeholder when the box is left empty, so SaveInFile can tell that no
        /// comment was typed.
        /// </summary>
        private void textBoxComment_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textBoxComment.Text))
            {
                textBoxComment.Text = Resources.CommentDefaultMessage;
            }
        }

        private void textBoxComment_Enter(object sender, EventArgs e)
        {
            // Clears the placeholder on entry so typing does not append to it.
            if (textBoxComment.Text == Resources.CommentDefaultMessage)
            {
                textBoxComment.Text = String.Empty;
            }
        }
        #endregion
    }
}
