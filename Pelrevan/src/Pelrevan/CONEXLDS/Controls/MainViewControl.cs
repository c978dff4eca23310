using System;
using System.Windows.Forms;

using Pelrevan.XPS.AppletFormInterface;
using Pelrevan.CONEXLDS.AppletFormHandler;

using Microsoft.VisualBasic.PowerPacks;

namespace Pelrevan.CONEXLDS.Controls
{
    public partial class MainViewControl : UserControl
    {
        #region Private members
        /// <summary>
        /// Device whose events feed the sub-controls. It can be null when no device is in use.
        /// </summary>
        private IAppletBaseForm         m_formInterface;
        private DeviceInterfaceLDS      m_DeviceLDS;
        /// <summary>
        /// Starts at 100 and reaches the cluster view only through UpdateBufferDeph, never at
        /// construction.
        /// </summary>
        private int                     m_bufferDeph = 100;
        #endregion

        #region constructor
        /// <summary>
        /// Class contructor
        /// </summary>
        public MainViewControl()
        {
            InitializeComponent();
            // Default values
            m_bufferDeph = 100;
        }
        #endregion

        #region public properties
        /// <summary>
        /// Accessors for IAppletBaseForm
        /// </summary>
        public IAppletBaseForm FormInterface
        {
            // Set-only. The same interface goes to all three sub-controls so they share one applet
            // form.
            set
            {
                m_formInterface = value;
                // Pass it to sub-controls
                m_clusterViewControl.FormInterface  = value;
                m_targetControl.FormInterface       = value;
                m_positionControl.FormInterface     = value;

            }
        }

        /// <summary>
        /// Setting of LDS device
        /// Watch the ControllerStateChanged and PositionChanged events for auto-update of controls
        /// </summary>
        public DeviceInterfaceLDS Device
        {
            get
            {
                return m_DeviceLDS;
            }
            // Private: only initializeInterface changes the device, which keeps the event
            // subscriptions in step with it.
            private set
            {
                // Release previous device interface event handler if any
                if (m_DeviceLDS != null)
                {
                    // Detach from the old device first, so its events no longer reach this view. A
                    // new delegate on the same method and target compares equal, so removal works.
                    m_DeviceLDS.ControllerStateChanged  -= new ChangedStateHandler(Device_ControllerStateChanged);
                    m_DeviceLDS.PositionsChanged -= new ChangedPositionsHandler(Device_PositionsChanged);
                }

                // Assign device
                // meaning it can be null (which is the case when a reference file is loaded)
                m_DeviceLDS = value;
                
                // Watch if device correctly assigned
                if (m_DeviceLDS != null)
                {
                    // Each handler is subscribed exactly once per assignment. This holds because
                    // the previous device was detached above.
                    m_DeviceLDS.ControllerStateChanged += new ChangedStateHandler(Device_ControllerStateChanged);
                    m_DeviceLDS.PositionsChanged += new ChangedPositionsHandler(Device_PositionsChanged);
                }
            }
        }

        /// <summary>
        /// Accessor to the buffer depth
        /// </summary>
        public int BufferDepth
        {
            get
            {
                return m_bufferDeph;
            }
            // The new depth is pushed to the cluster view straight away.
            set
            {
                m_bufferDeph = value;

                // Update the sub-controls that uses it
                UpdateBufferDeph();

            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Initialize interface with a selected Device
        /// </summary>
        /// <param name="dev">Device to use</param>
        /// <param name="bCommOK">Communication succeeded</param>
        public void initializeInterface(DeviceInterfaceLDS dev,bool bCommOK)
        {
            // Assigned before the validity check, so a null or stopped device still detaches the
            // previous one's handlers.
            Device = dev;
            if (dev == null || dev.m_CommunicationIsStopped || !bCommOK)
            {
                // No valid device
                return;
            }

            // Gather device caracteristics and update sub-controls
            UpdateMax();
            // UpdateUnits must run before UpdateAxisNames. PositionControl stores a unit without
            // redrawing, and only picks it up in its labels when the axis names are set.
            UpdateUnits();
            UpdateAxisNames();
        }

        #endregion

        #region methods for the auto-update handling
        /// <summary>
        /// Update the "max" in the sub-controls based on device MaxValue
        /// </summary>
        public void UpdateMax()
        {
            // No device, or communication stopped: the sub-controls keep their current maxima.
            if (m_DeviceLDS != null && m_DeviceLDS.m_CommunicationIsStopped == false)
            {
                double[] maxValues = new double[2];
                // The returned array replaces the one allocated above. Index 0 is X and index 1 is
                // Y.
                maxValues = m_DeviceLDS.GetMaxValues();
                
                // Pass it to subcontrols
                m_clusterViewControl.MaxX = maxValues[0];
                m_clusterViewControl.MaxY = maxValues[1];
                m_targetControl.MaxX = maxValues[0];
                m_targetControl.MaxY = maxValues[1];

            }
        }

        /// <summary>
        /// Update the "max" in the sub-controls based on user defined range
        /// </summary>
        ///<param name="range"> LDS default * userRangeRadio</param>
        public void UpdateMaxWithUserRange(double range)
        {
            // Pass it to subcontrols
            m_clusterViewControl.MaxX = range;
            // The same range is used on both axes, so the user range gives a square plot.
            m_clusterViewControl.MaxY = range;
            m_targetControl.MaxX = range;
            m_targetControl.MaxY = range;

            // Force redraw
            m_targetControl.Update();

        }

        /// <summary>
        /// Update the axis names in the sub-controls based on device Axis names
        /// </summary>
        public void UpdateAxisNames()
        {
            if (m_DeviceLDS != null && m_DeviceLDS.m_CommunicationIsStopped == false)
            {
                // Pass it to subcontrols
                m_clusterViewControl.UpdateAxisNames(m_DeviceLDS.AxisNameX, m_DeviceLDS.AxisNameY);
                m_targetControl.UpdateAxisNames(m_DeviceLDS.AxisNameX, m_DeviceLDS.AxisNameY);
                m_positionControl.UpdateAxisNames(m_DeviceLDS.AxisNameX, m_DeviceLDS.AxisNameY);

            }
        }

        /// <summary>
        /// Update the units in the sub-controls based on device Unit
        /// </summary>
        public void UpdateUnits()
        {
            // Lowercased for display, so "URAD" and "urad" show the same.
            if (m_DeviceLDS != null && m_DeviceLDS.m_CommunicationIsStopped == false)
            {
                string unit = m_DeviceLDS.GetUnit();

                // Pass it to subcontrols
                m_clusterViewControl.Units = unit.ToLower();
                m_targetControl.Units = unit.ToLower();
                m_positionControl.Units = unit.ToLower();

            }
        }

        /// <summary>
        /// Update the units in the sub-controls based on user unit
        /// </summary>
        /// <param name="strUserUnit">selected user unit</param>
        public void UpdateUnitsWithUserUnit(string strUserUnit)
        {

            // Pass it to subcontrols
            m_clusterViewControl.Units = strUserUnit.ToLower();
            // Same as UpdateUnits. The position labels change only on the next UpdateAxisNames
            // call.
            m_targetControl.Units = strUserUnit.ToLower();
            m_positionControl.Units = strUserUnit.ToLower();

        }

        /// <summary>
        /// Update the buffer depth in the sub-controls
        /// </summary>
        public void UpdateBufferDeph()
        {
            // Pass it to subcontrols
            m_clusterViewControl.BufferDeph = m_bufferDeph;
        }
        #endregion

        #region private methods for the events handling

        /// <summary>
        /// Any exception raised while switching tabs is swallowed, so a failing sub-control cannot
        /// break tab selection.
        /// </summary>
        private void m_tabControl_Selected(object sender, TabControlEventArgs e)
        {
            try
            {
                // Start the sequence if Cluster view was selected
                if (e.TabPage == tabPageCloud)
                {
                    // The cluster sequence is started each time its tab is selected.
                    m_clusterViewControl.start();
                }
                else if (e.TabPage == tabPageBigFont)
                {
                    // Entering the Positions tab clears any relative zero, so absolute values are
                    // shown.
                    m_positionControl.ResetReferencePositions();
                }

            }
            catch (System.Exception)
            {
            }

        }

        /// <summary>
        /// Auto-update on position change
        /// </summary>
        /// <param name="newPosition"></param>
        private void Device_PositionsChanged(Double[] newPosition)
        {
            // Pass it to subcontrols
            m_clusterViewControl.PositionX  = newPosition[0];
            // Index 0 is X and index 1 is Y. The array must hold at least two values.
            m_clusterViewControl.PositionY  = newPosition[1];
            m_targetControl.PositionX       = newPosition[0];
            m_targetControl.PositionY       = newPosition[1];
            m_positionControl.PositionX     = newPosition[0];
            m_positionControl.PositionY     = newPosition[1];
        }

        /// <summary>
        /// Auto-update on status change
        /// </summary>
        /// <param name="newError"></param>
        /// <param name="newState"></param>
        private void Device_ControllerStateChanged(String newError, int newState)
        {
            // Pass it to subcontrols
            m_clusterViewControl.ControllerState = newState;
            // The state goes only to the cluster and target views. The position view has no state
            // display.
            m_targetControl.ControllerState = newState;
        }

        #endregion
    }

}
