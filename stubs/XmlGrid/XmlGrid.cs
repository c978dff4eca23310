// Stand-in for the XmlViewer.XmlGrid control (outside code, not served here): it loads the XML
// file it is given, shows each element's attributes in a grid with editable values (their current
// values each time it is shown), exposes the document's root as XmlGridDocument.RootNode.XmlNode,
// and BtnSave_Click() writes the document back to its file.
using System.Windows.Forms;
using System.Xml;

namespace XmlViewer
{
    public class XmlGridNode
    {
        public XmlNode XmlNode { get; internal set; }
    }

    public class XmlGridDocument
    {
        public XmlGridNode RootNode { get; internal set; }
    }

    public class XmlGrid : UserControl
    {
        private readonly string m_path;
        private readonly XmlDocument m_document = new XmlDocument();
        private readonly DataGridView m_grid = new DataGridView();

        public XmlGrid(string path)
        {
            m_path = path;
            m_document.Load(path);
            XmlGridDocument = new XmlGridDocument { RootNode = new XmlGridNode { XmlNode = m_document.DocumentElement } };
            m_grid.Dock = DockStyle.Fill;
            m_grid.AllowUserToAddRows = false;
            m_grid.Columns.Add("Element", "Element");
            m_grid.Columns.Add("Attribute", "Attribute");
            m_grid.Columns.Add("Value", "Value");
            m_grid.Columns[0].ReadOnly = true;
            m_grid.Columns[1].ReadOnly = true;
            foreach (XmlNode node in m_document.DocumentElement.SelectNodes("descendant-or-self::*"))
                foreach (XmlAttribute attribute in node.Attributes)
                    m_grid.Rows[m_grid.Rows.Add(node.Name, attribute.Name, attribute.Value)].Tag = attribute;
            m_grid.CellValueChanged += (sender, e) =>
            {
                if (e.RowIndex >= 0 && e.ColumnIndex == 2)
                    ((XmlAttribute)m_grid.Rows[e.RowIndex].Tag).Value = (string)m_grid.Rows[e.RowIndex].Cells[2].Value ?? string.Empty;
            };
            Controls.Add(m_grid);
        }

        public XmlGridDocument XmlGridDocument { get; private set; }

        protected override void OnVisibleChanged(System.EventArgs e)
        {
            // Each time the grid is shown, it shows what the program has written into the document since.
            if (Visible)
                foreach (DataGridViewRow row in m_grid.Rows)
                    row.Cells[2].Value = ((XmlAttribute)row.Tag).Value;
            base.OnVisibleChanged(e);
        }

        public void BtnSave_Click()
        {
            m_grid.EndEdit();
            m_document.Save(m_path);
        }
    }
}
