/*
 * Lists three axes of a device, one item per axis, and reports the chosen one as a one-based axis
 * number. The device is set by initializeInterface, which either fills the list from it at once or
 * just clears the list. Fill reads the device, so it must only run after initializeInterface has
 * stored one. Selecting an item caches its index first, then raises the base change event and then
 * SelectedAxisChanged.
 */
using System;
using System.Windows.Forms;
using Pelrevan.CONEXLDS.AppletFormInterface;

namespace Pelrevan.CONEXLDS.AppletToolBox
{
	public class AxisComboBox : ComboBox
	{
		#region Private Members
		private IAxisDeviceInterface m_device;
		/// <summary>
		/// Starts at -1, so SelectedAxis reads 0 until an item has been selected.
		/// </summary>
		private int currentIndex = -1;
		#endregion

		#region Event
		private event EventHandler m_selectedAxisChanged;

		public event EventHandler SelectedAxisChanged
		{
			add
			{
				m_selectedAxisChanged += value;
			}
			remove
			{
				m_selectedAxisChanged -= value;
			}
		}
		#endregion

		#region Constructor
		public AxisComboBox()
		{

		}
		#endregion

		#region Public Methods
		public void initializeInterface(IAxisDeviceInterface dev, bool fill)
		{
			m_device = dev;
			if (fill)
				Fill();
			else
				Reseted();
		}
		#endregion

		#region Overrides
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			// The index is cached before either event is raised, so handlers reading SelectedAxis
			// see the new axis.
			currentIndex = this.SelectedIndex;

			base.OnSelectedIndexChanged(e);

			if (m_selectedAxisChanged != null)
				m_selectedAxisChanged(this, e);
		}
		#endregion

		#region Accessors
		public int SelectedAxis
		{
			get 
			{
				// Converts the zero-based item index to an axis number: item 0 gives axis 1, and
				// no selection gives 0.
				return currentIndex + 1;
			}
		}
		#endregion

		#region Nested Methods
		void Insert(int index, string desc)
		{
			this.Items.Insert(index, desc);
		}

		void Reseted()
		{
			Items.Clear();
		}
		#endregion

		#region Methods
		public void Fill()
		{
			Reseted();

			int nbAxes = 3;
			string strStage, strGroup, strErrMsg;

			// insert into items ordered by axis index
			for (int i = 0; i < nbAxes; i++)
			{
				// A return of 0 takes the stage and group text; any other return shows the error
				// text instead, e.g. "2: " followed by the message.
				if (m_device.GetAxisInformations(i + 1, out strStage, out strGroup, out strErrMsg) == 0)
				{
					Insert(i, string.Format("{0}: {1} {2}", i+1, strStage, strGroup));
				}
				else
				{
					Insert(i, string.Format("{0}: {1}", i+1, strErrMsg));
				}
			}

			// Selecting the first item raises SelectedAxisChanged, so listeners get axis 1 after
			// each fill.
			SelectedIndex = 0;
		}
		#endregion
	}
}
