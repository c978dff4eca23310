using System;
using System.Windows.Forms;

namespace Pelrevan.XPS.AppletToolBox
{
    /// <summary>
    /// The list of a MemorizedPositionManager: it mirrors the manager's inserts, deletes, renames
    /// and resets, and a double-click moves the axes to the selected position.
    /// </summary>
    public class MemorizePositionListBox : UserControl
    {
        private readonly ListBox listBoxPositions = new ListBox();
        private MemorizedPositionManager m_manager;

        public MemorizePositionListBox()
        {
            listBoxPositions.Dock = DockStyle.Fill;
            listBoxPositions.IntegralHeight = false;
            listBoxPositions.DoubleClick += (sender, e) =>
            {
                if (m_manager != null && SelectedIndex >= 0)
                    m_manager.Goto(SelectedIndex);
            };
            Controls.Add(listBoxPositions);
        }

        /// <summary>
        /// Gets or sets the manager whose positions are listed.
        /// </summary>
        public MemorizedPositionManager Manager
        {
            get { return m_manager; }
            set
            {
                m_manager = value;
                listBoxPositions.Items.Clear();
                m_manager.Inserted += (index, position) => listBoxPositions.Items.Insert(index, position);
                m_manager.Deleted += index => listBoxPositions.Items.RemoveAt(index);
                m_manager.Renamed += (index, name) => listBoxPositions.Items[index] = listBoxPositions.Items[index];
                m_manager.Reseted += () => listBoxPositions.Items.Clear();
            }
        }

        /// <summary>
        /// Gets or sets the index of the selected position, -1 for none.
        /// </summary>
        public int SelectedIndex
        {
            get { return listBoxPositions.SelectedIndex; }
            set { listBoxPositions.SelectedIndex = value; }
        }
    }
}
