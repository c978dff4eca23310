// Stand-in for Microsoft.VisualBasic.PowerPacks (outside code, not served here): ShapeContainer
// and RectangleShape with the members the progress bar uses, drawing the filled rectangle.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.PowerPacks
{
    public enum BackStyle { Transparent, Opaque }
    public enum FillStyle { Transparent, Solid }

    public abstract class Shape
    {
        private Rectangle m_bounds;
        internal ShapeContainer Parent;

        public string Name { get; set; }
        /// <summary>
        /// The cursor is only stored in this stub; a PowerPacks shape shows it while the mouse
        /// pointer rests on the shape.
        /// </summary>
        public Cursor Cursor { get; set; }
        public Color BackColor { get; set; }
        public BackStyle BackStyle { get; set; }
        public Color BorderColor { get { return m_borderColor; } set { m_borderColor = value; Invalidate(); } }
        public Color FillColor { get { return m_fillColor; } set { m_fillColor = value; Invalidate(); } }
        public FillStyle FillStyle { get; set; }
        public Point Location { get { return m_bounds.Location; } set { m_bounds.Location = value; Invalidate(); } }
        public Size Size { get { return m_bounds.Size; } set { m_bounds.Size = value; Invalidate(); } }
        public int Left { get { return m_bounds.X; } set { m_bounds.X = value; Invalidate(); } }
        public int Width { get { return m_bounds.Width; } set { m_bounds.Width = value; Invalidate(); } }
        public Rectangle Bounds { get { return m_bounds; } }
        private Color m_borderColor, m_fillColor;

        private void Invalidate()
        {
            if (Parent != null) Parent.Invalidate();
        }

        internal abstract void Draw(Graphics graphics);
    }

    public class RectangleShape : Shape
    {
        internal override void Draw(Graphics graphics)
        {
            if (FillStyle == FillStyle.Solid)
                using (Brush brush = new SolidBrush(FillColor)) graphics.FillRectangle(brush, Bounds);
            else if (BackStyle == BackStyle.Opaque)
                using (Brush brush = new SolidBrush(BackColor)) graphics.FillRectangle(brush, Bounds);
            using (Pen pen = new Pen(BorderColor)) graphics.DrawRectangle(pen, Bounds);
        }
    }

    public class ShapeCollection : Collection<Shape>
    {
        private readonly ShapeContainer m_owner;

        internal ShapeCollection(ShapeContainer owner)
        {
            m_owner = owner;
        }

        public void AddRange(Shape[] shapes)
        {
            foreach (Shape shape in shapes) Add(shape);
        }

        protected override void InsertItem(int index, Shape item)
        {
            item.Parent = m_owner;
            base.InsertItem(index, item);
            m_owner.Invalidate();
        }
    }

    public class ShapeContainer : UserControl
    {
        public ShapeContainer()
        {
            Shapes = new ShapeCollection(this);
            Dock = DockStyle.Fill;
        }

        public ShapeCollection Shapes { get; private set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (Shape shape in Shapes) shape.Draw(e.Graphics);
        }
    }
}
