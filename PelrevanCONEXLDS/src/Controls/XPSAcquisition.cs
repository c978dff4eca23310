using System.Threading;

using Pelrevan.CONEXLDS.CommandInterface;
using Pelrevan.CONEXLDS.Properties;

namespace Pelrevan.CONEXLDS.Controls
{
    /// <summary>
    /// Class for oscilloscope for XPS positioner
    /// </summary>
    class XPSAcquisition
    {
        private const int TEMPO_IN_MILLISECONDS = 100;

        #region Member variables
        /// <summary>
        /// Interface Control of the acquisition
        /// </summary>
        public AcquisitionControl myFormControl;

        /// <summary>
        /// XPS displacement device
        /// </summary>
        public DeviceInterfaceXPS m_DeviceXPS;

        /// <summary>
        /// Identifier of the device
        /// </summary>
        public int m_identifier = -1;

        /// <summary>
        /// Selected Trigger mode for data acquisition for XPS control
        /// </summary>
        public int m_selectedTriggerXPS;

        /// <summary>
        /// External trigger name
        /// </summary>
        public string m_ExternalTriggerDigitalInputName;

        /// <summary>
        /// Name of analog input to collect for X data
        /// </summary>
        public string m_AnalogInputNameX;

        /// <summary>
        /// Name of analog input to collect for Y data
        /// </summary>
        public string m_AnalogInputNameY;

        /// <summary>
        /// Number of samples
        /// </summary>
        public int m_nbPoints;

        /// <summary>
        /// Sampling period 
        /// </summary>
        public double m_periodInMilliseconds;

        /// <summary>
        /// Acquisition complete flag
        /// </summary>
        public bool bAquisitionCompleted;

        /// <summary>
        /// Stop acquisition flag
        /// </summary>
        public bool bStopAcquisition;
        #endregion

        #region Constructor
        /// <summary>
        ///  XPSAcquisition Class constructor
        /// </summary>
        /// <param name="myForm">AcquisitionControl argument</param>
        public XPSAcquisition(AcquisitionControl myForm)
        {
            myFormControl = myForm;
            bStopAcquisition = false;
            bAquisitionCompleted = false;
            m_identifier = -1;            
        }
        #endregion

        /// <summary>
        /// Data acquisition with XPS
        /// </summary>
        public void AcquisitionXPS()
        {
            int errorCode = 0;
            int externalGatheringNumberLines = 0;
            string message = string.Empty;

            // Both flags are cleared here, so a Stop left over from an earlier run cannot end this
            // one at once.
            bStopAcquisition = false;
            bAquisitionCompleted = false;

            // Select analog input(s) to gather
            m_DeviceXPS.ExternalTriggerDigitalInputName = m_ExternalTriggerDigitalInputName;

            m_DeviceXPS.AnalogInputNameForX = m_AnalogInputNameX;
            m_DeviceXPS.AnalogInputNameForY = m_AnalogInputNameY;

            // Change button from Run to Stop
            myFormControl.Invoke(myFormControl.myDelegateButtonSet, "STOP");

            // Stop all running gatherings
            errorCode = m_DeviceXPS.ResetGathering();

            // If the reset fails, no gathering runs: the failure is reported and the button is set
            // back to Run.
            if (errorCode == (int)ErrorCode.SUCCESS)
            {
                message = Resources.XPSWaitingMessage;
                myFormControl.Invoke(myFormControl.myDelegateAdd, message);

                // The trigger mode is 0 for immediate, 1 for an external trigger on the internal
                // time base, and 2 for the external signal as sampling clock. Any other value
                // skips gathering and reports the reset result.
                switch (m_selectedTriggerXPS)
                {
                    #region Immediate Gathering
                    case 0:
                        // Immediate gathering on internal time base
                        errorCode = m_DeviceXPS.ConfigureGathering();

                        if (errorCode == (int)ErrorCode.SUCCESS)
                        {
                            m_identifier = m_DeviceXPS.StartGathering(m_nbPoints, m_periodInMilliseconds);

                            // -1 marks a failed start, which is why the constructor and field use
                            // it as the "no event" value.
                            if (m_identifier != -1)
                            {
                                WaitGatheringEnd(m_nbPoints);

                                // The gathering is stopped and saved even after an early stop, so
                                // a partial result is kept.
                                errorCode = m_DeviceXPS.StopAndSaveGathering();

                                // Delete the event
                                m_DeviceXPS.DeleteEvent(m_identifier);
                            }
                            else
                            {
                                errorCode = m_identifier;
                            }
                        }
                        break;
                    #endregion

                    #region External Gathering on Internal Time Base
                    case 1:
                        // Gathering on external trigger on internal time base
                        errorCode = m_DeviceXPS.ConfigureGathering();

                        if (errorCode == (int)ErrorCode.SUCCESS)
                        {
                            // externalGatheringNumberLines is always 0 here.
                            m_identifier = m_DeviceXPS.StartGatheringOnExternalTrigger(m_nbPoints, m_periodInMilliseconds, externalGatheringNumberLines);

                            if (m_identifier != -1)
                            {
                                WaitGatheringEnd(m_nbPoints);

                                errorCode = m_DeviceXPS.StopAndSaveGathering();

                                // Delete the event
                                m_DeviceXPS.DeleteEvent(m_identifier);
                            }
                            else
                            {
                                errorCode = m_identifier;
                            }
                        }
                        break;
                    #endregion

                    #region External Gathering
                    case 2:
                        // Gathering on external trigger
                        // 1- External trigger act as sampling clock
                        errorCode = m_DeviceXPS.ConfigureExternalGathering();

                        if (errorCode == (int)ErrorCode.SUCCESS)
                        {
                            m_identifier = m_DeviceXPS.StartExternalGathering(m_nbPoints);

                            if (m_identifier != -1)
                            {
                                // Mode 2 polls its own external counter, because samples arrive on
                                // the outside clock.
                                WaitExternalGatheringEnd(m_nbPoints);

                                errorCode = m_DeviceXPS.StopAndSaveExternalGathering();

                                // Delete the event
                                m_DeviceXPS.DeleteEvent(m_identifier);
                            }
                            else
                            {
                                errorCode = m_identifier;
                            }
                        }
                        break;
                        #endregion
                }
            }

            // This flag is set on every path, including a failed reset, failed configure or start
            // calls and an unknown trigger mode. After this point StopAcquisitionXPS has no
            // effect.
            bAquisitionCompleted = true;

            // errorCode holds only the last device call that ran. A failed reset, configure or
            // stop-and-save reports failure. A start call that returns -1 also reports failure.
            if (errorCode == (int)ErrorCode.SUCCESS)
            {
                message = "\n" + Resources.AcquisitionXpsDone;
            }
            else
            {
                message = "\n" + Resources.AcquisitionXpsFailed;
            }
            myFormControl.Invoke(myFormControl.myDelegateAdd, message);

            // Button name is Run (again !)
            myFormControl.Invoke(myFormControl.myDelegateButtonSet, "Run");
        }

        /// <summary>
        /// Wait until gathering is completed
        /// </summary>
        /// <param name="nbPoints">Number of points in acquisition</param>
        private void WaitGatheringEnd(int nbPoints)
        {
            int nbSampes = 0;
            string acqCountString = string.Empty;
            do
            {
                // Get current gathering number
                nbSampes = m_DeviceXPS.GetGatheringCurrentNumber();

                // The sleep comes after the count read, so the label shows the count from before
                // the pause and the loop checks that same count. One extra poll happens after the
                // target is reached or a stop is requested. The UI therefore refreshes about every
                // 100 ms.
                Thread.Sleep(TEMPO_IN_MILLISECONDS);

                acqCountString = Resources.AcquisitionNbDatas + ": " + nbSampes.ToString();

                myFormControl.Invoke(myFormControl.myDelegateRefresh, acqCountString);
            } while (nbSampes < nbPoints && !bStopAcquisition);
        }

        /// <summary>
        /// Wait until external gathering is completed
        /// </summary>
        /// <param name="nbPoints">Number of points in acquisition</param>
        private void WaitExternalGatheringEnd(int nbPoints)
        {
            int nbSampes = 0;
            string acqCountString = string.Empty;
            do
            {
                // Get current gathering number
                nbSampes = m_DeviceXPS.GetExternalGatheringCurrentNumber();

                Thread.Sleep(TEMPO_IN_MILLISECONDS);

                acqCountString = Resources.AcquisitionNbDatas + ": " + nbSampes.ToString();

                myFormControl.Invoke(myFormControl.myDelegateRefresh, acqCountString);
            } while (nbSampes < nbPoints && !bStopAcquisition);
        }

        /// <summary>
        /// Stop current acquisition
        /// </summary>
        public void StopAcquisitionXPS()
        {
            if (!bAquisitionCompleted)
            {
                // The stop request is ignored once the run has finished. This keeps a late click
                // from leaving the flag set, although AcquisitionXPS clears the flag again at the
                // start of each run.
                bStopAcquisition = true;
            }
        }
    }
}
