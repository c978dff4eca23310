using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Pelrevan.XPS.AppletFormInterface;

namespace Pelrevan.CONEXLDS.Controls
{
    /// <summary>
    /// Target view of the Main tab: the current X/Y position as a spot on a target whose outer
    /// ring is the range (MaxX, MaxY).
    /// </summary>
    public class TargetControl : UserControl
    {
        /// <summary>
        /// This is the same value as the controller's measurement state code. The spot is red only
        /// in that state and light gray otherwise.
        /// </summary>
        private const int MEASUREMENT_STATE = 28;
        private const int NB_RINGS = 4;

        private IAppletBaseForm m_formInterface;
        private string m_axisNameX = "X";
        private string m_axisNameY = "Y";
        private string m_units = "urad";
        private double m_maxX = 2000;
        private double m_maxY = 2000;
        private double m_positionX;
        private double m_positionY;
        private int m_controllerState;

        public TargetControl()
        {
            // Every setter invalidates, so frequent position updates repaint often. Double
            // buffering keeps that from flickering.
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public IAppletBaseForm FormInterface { set { m_formInterface = value; } }
        public double MaxX { set { m_maxX = value; Invalidate(); } }
        public double MaxY { set { m_maxY = value; Invalidate(); } }
        public string Units { set { m_units = value; Invalidate(); } }
        public double PositionX { set { m_positionX = value; Invalidate(); } }
        public double PositionY { set { m_positionY = value; Invalidate(); } }
        public int ControllerState { set { m_controllerState = value; Invalidate(); } }

        public void UpdateAxisNames(string axisNameX, string axisNameY)
        {
            m_axisNameX = axisNameX;
            m_axisNameY = axisNameY;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // The radius is half the smaller side less a 20-pixel margin for the labels, and never
            // under 10. A 300 by 200 client gives 80.
            int radius = Math.Max(10, Math.Min(ClientSize.Width, ClientSize.Height) / 2 - 20);
            Point center = new Point(ClientSize.Width / 2, ClientSize.Height / 2);
            for (int ring = 1; ring <= NB_RINGS; ring++)
            {
                // This uses integer division. With a radius of 80 the rings are 20, 40, 60 and 80
                // pixels.
                int r = radius * ring / NB_RINGS;
                g.DrawEllipse(Pens.SteelBlue, center.X - r, center.Y - r, 2 * r, 2 * r);
            }
            g.DrawLine(Pens.Gray, center.X - radius, center.Y, center.X + radius, center.Y);
            g.DrawLine(Pens.Gray, center.X, center.Y - radius, center.X, center.Y + radius);
            g.DrawString(m_axisNameX, Font, Brushes.Black, center.X + radius + 2, center.Y - Font.Height);
            g.DrawString(m_axisNameY, Font, Brushes.Black, center.X + 2, center.Y - radius - Font.Height - 2);

            // The spot stays on the outer ring when the position is out of range.
            double x = m_maxX > 0 ? Math.Max(-1, Math.Min(1, m_positionX / m_maxX)) : 0;
            double y = m_maxY > 0 ? Math.Max(-1, Math.Min(1, m_positionY / m_maxY)) : 0;
            // Screen Y grows downward, so positive Y is subtracted to plot upward. At x = 0.5 and
            // radius 80, the spot sits 40 pixels right of center.
            Point spot = new Point(center.X + (int)(x * radius), center.Y - (int)(y * radius));
            Brush brush = m_controllerState == MEASUREMENT_STATE ? Brushes.Red : Brushes.LightGray;
            g.FillEllipse(brush, spot.X - 5, spot.Y - 5, 10, 10);
            // The text shows the raw positions rather than the clamped ones, with two decimals in
            // the current culture.
            string text = string.Format(CultureInfo.CurrentCulture, "{0} = {1:F2}  {2} = {3:F2}  ({4})",
                m_axisNameX, m_positionX, m_axisNameY, m_positionY, m_units);
            g.DrawString(text, Font, Brushes.Black, 4, ClientSize.Height - Font.Height - 4);
        }
    }
}
