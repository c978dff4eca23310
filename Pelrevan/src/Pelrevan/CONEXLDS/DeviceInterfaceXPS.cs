/*
 * Wraps one connection to an XPS motion controller, driven through CommandInterfaceXPS.XPS, for an
 * applet form that shows status text and can log errors. InitializeApplet must run first: it
 * creates the command object, opens the instrument and reads the firmware version, and the command
 * methods skip their work while that object is null. Gathering follows this order:
 * ConfigureGathering or ConfigureExternalGathering, then a Start method that returns an event id,
 * then polling of the point count, then StopAndSave, and finally DeleteEvent with that id. Each
 * failed command writes its name, a resource error text and the controller's error string to the
 * form's status list box, and to ConexLog when one is present.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using Pelrevan.XPS.AppletFormInterface;
using Pelrevan.CONEXLDS.StandAlone.Properties;


namespace Pelrevan.CONEXLDS
{
    public class DeviceInterfaceXPS
    {
        #region Private constants
        /// <summary>
        /// Base sampling period used to turn a requested period into a decimation count. For
        /// example, 1 ms / 0.1 gives 10, and 0.25 ms gives 2.5, which the int cast truncates to 2.
        /// </summary>
        const double XPS_PERIOD_MS = 0.1;

        /// <summary>
        /// Timeout value passed to OpenInstrument in InitializeApplet.
        /// </summary>
        const int    DEFAULT_TIMEOUT = 1000;
        #endregion

        #region Enums
        enum ExternalGatheringType
        {
            ExternalLatchPosition,
            GPIO2
        };

        public enum GatheringType
        {
            CorrectorOutput,
            CurrentAcceleration,
            CurrentPosition,
            CurrentVelocity,
            FollowingError,
            SetpointAcceleration,
            SetpointPosition,
            SetpointVelocity,
            // Axis internal gathering data name
            ExcitationSignalInput,
            // Stage digital IO  name
            GPIO1,
            GPIO2,
            GPIO3,
            GPIO4
        };

        enum CategoryProfile
        {
            SGamma,
            Slave,
            Spin,
            Jog,
            TrackingPosition,
            TrackingVelocity
        };

        enum CategoryTrajectory
        {
            XYLineArc,
            Spline,
            SpPVTin
        };

        /// <summary>
        /// The Start methods turn these names into controller event strings with ToString(), so a
        /// name must match the controller keyword letter for letter. The shown code uses Immediate
        /// and DIToggled.
        /// </summary>
        enum Event
        {
            Always,
            Immediate,
            Timer1,
            Timer2,
            Timer3,
            Timer4,
            Timer5,
            MotionDone,
            WarningFollowingError,
            PositionerError,
            PositionerHardwareStatus,
            ConstantVelocityStart,
            ConstantVelocityEnd,
            ConstantVelocityState,
            ConstantAccelerationStart,
            ConstantAccelerationEnd,
            ConstantAccelerationState,
            ConstantDecelerationStart,
            ConstantDecelerationEnd,
            ConstantDecelerationState,
            MotionEnd,
            MotionState,
            TrajectoryStart,
            TrajectoryEnd,
            TrajectoryState,
            TrajectoryPulse,
            TrajectoryPulseState,
            ElementNumberStart,
            ElementNumberState,
            ADCHighLimit,
            ADCLowLimit,
            DILowHigh,
            DIHighLow,
            DIToggled,
            FocusSyncTrigger,
            DoubleGlobalArrayEqual,
            DoubleGlobalArrayDifferent,
            DoubleGlobalArrayInferiorOrEqual,
            DoubleGlobalArraySuperiorOrEqual,
            DoubleGlobalArrayInferior,
            DoubleGlobalArraySuperior,
            DoubleGlobalArrayInWindow,
            DoubleGlobalArrayOutWindow
        };

        /// <summary>
        /// Action names are sent as text with ToString(), in the same way as Event. GatheringRun
        /// and ExternalGatheringRun are the ones sent here.
        /// </summary>
        enum Action
        {
            DOToggle,
            DOPulse,
            DOSet,
            DACSet_SetpointPosition,
            DACSet_SetpointVelocity,
            DACSet_SetpointAcceleration,
            DACSet_CurrentPosition,
            DACSet_CurrentVelocity,
            ExecuteTCLScript,
            KillTCLScript,
            ExternalGatheringRun,
            GatheringRun,
            GatheringOneData,
            GatheringStop,
            GatheringRunAppend,
            MoveAbort,
            MoveAbortFast,
            GlobalArrayDoubleSet,
            GlobalArrayStringSet,
            ExecuteCommand,
            EventRemove,
            SynchronizeProfiler
        };

        public enum m_progressCode
        {
            queryState = 1,
            queryPosition = 2,
            queryVelocity = 3,
            queryLimit = 4
        }
        #endregion

        #region Private members
        /// <summary>
        /// Null until InitializeApplet runs. Every gathering, status and version method tests it
        /// before sending a command.
        /// </summary>
        private CommandInterfaceXPS.XPS m_xpsInterface;
        private IAppletBaseForm m_formInterface;
        /// <summary>
        /// Cleared at the start of InitializeApplet, so a failed initialization leaves it empty. It
        /// is filled with the trimmed firmware text on success.
        /// </summary>
        private string m_controllerVersion = string.Empty;

        private int  m_nbDigits;
        /// <summary>
        /// Numeric format string kept in step with NbDigits. It starts as six decimals.
        /// </summary>
        private string m_strPrecisionFormat = "F6";

        /// <summary>
        /// Prefix of the trigger event string built in StartGatheringOnExternalTrigger, as
        /// "&lt;name&gt;.DIToggled".
        /// </summary>
        private string m_ExternalTriggerDigitalInputName;
        /// <summary>
        /// The X and Y input names go to both configuration calls as a two-element array, with X at
        /// index 0 and Y at index 1. An unset name is passed as a null element.
        /// </summary>
        private string m_AnalogInputNameX;
        private string m_AnalogInputNameY;
        /// <summary>
        /// Last controller status read successfully. GetControllerStatus returns it unchanged when
        /// a query fails, and it is 0 before any success.
        /// </summary>
        private int    m_controllerState = 0;
        #endregion

        #region Public properties
        public string ControllerVersion
        {
            get { return m_controllerVersion; }
            set { m_controllerVersion = value; }
        }
        #endregion
                
        #region Members set methods
        public int PollingInterval
        {
            get;
            set;
        }

        public int NbDigits
        {
            get
            {
                return m_nbDigits;
            }
            set
            {
                m_nbDigits = value;
                // Rebuilds the format string from the digit count, so NbDigits = 3 yields "F3".
                m_strPrecisionFormat = "F" + value;
            }

        }

        public string ShortName
        {
            get;
            set;
        }

        public string InstrumentKey
        {
            get;
            set;
        }

        public int Axis
        {
            get;
            set;
        }

        /// <summary>
        /// Write-only. It must be set before InitializeApplet and before any command can fail,
        /// because every error report and the version display dereference m_formInterface.
        /// </summary>
        public IAppletBaseForm FormInterface
        {
            set
            {
                m_formInterface = value;
            }
        }

        public string ExternalTriggerDigitalInputName
        {
            set
            {
                m_ExternalTriggerDigitalInputName = value;
            }
        }

        public string AnalogInputNameForX
        {
            set
            {
                m_AnalogInputNameX = value;
            }
        }

        public string AnalogInputNameForY
        {
            set
            {
                m_AnalogInputNameY = value;
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Only stores the short name. No connection is opened until InitializeApplet is called.
        /// </summary>
        public DeviceInterfaceXPS( string shortName )
        {
            ShortName = shortName;
        }
        public void test()
        {
           MessageBox.Show(GatheringType.SetpointAcceleration.ToString());
        }

        /// <summary>
        /// Returns true only when OpenInstrument returns 0 and FirmwareVersionGet does not return
        /// -1. Only -1 counts as failure in that check, unlike IsQuerySuccess. The error out
        /// parameter carries the text from FirmwareVersionGet and is empty when the open step
        /// fails.
        /// </summary>
        public bool InitializeApplet( string deviceKey, string AddressIP, int port, out string error)
        {
            bool initState = false;
            error = string.Empty;

            m_controllerVersion = string.Empty;

            try
            {
                                InstrumentKey = deviceKey;

                // Each call creates a new command object and overwrites the field.
                m_xpsInterface = new CommandInterfaceXPS.XPS();

                if (m_xpsInterface != null)
                {
                    // A nonzero result skips the version read entirely, so the method returns
                    // false with an empty error string.
                    int queryResult = m_xpsInterface.OpenInstrument(AddressIP, port, DEFAULT_TIMEOUT);
                    if (queryResult == 0)
                    {

                        string version = string.Empty;
                        // Get version
                        int returnGetVersion = m_xpsInterface.FirmwareVersionGet(out version, out error);
                        if(returnGetVersion == -1)
                        {
                            initState = false;
                        }
                        else
                        {
                            initState = true;
                            //Update current controller version
                            m_controllerVersion = version.Trim() ;
                            // Needs m_formInterface. If it is null, the exception is caught below
                            // and the method returns false even though the instrument is open.
                            m_formInterface.InsertTextInStatusListBox(m_controllerVersion);
                        }

                    }
                }

            }
            catch (Exception)
            {
                // Any exception, from the driver or from the form call, turns the result into
                // false.
                initState = false;
            }

            return initState;
        }

        /// <summary>
        /// Closes the instrument but keeps the reference, so later calls still pass the null check
        /// and reach the closed object.
        /// </summary>
        public void StopApplet()
        {
            try
            {
                if(m_xpsInterface != null) m_xpsInterface.CloseInstrument();
            }
            catch (NullReferenceException)
            {
            }
        }

        /// <summary>
        /// Sends the X/Y analog input names as the gathering configuration and returns the
        /// controller status, where 0 means success. It also returns 0 when no connection exists,
        /// so callers cannot tell that case from success.
        /// </summary>
        public int ConfigureGathering()
        {
            string error = string.Empty;
            string[] analogInputNames = new string[2];
            analogInputNames[0] = m_AnalogInputNameX;
            analogInputNames[1] = m_AnalogInputNameY;

            int returnStatus = 0;

            if (m_xpsInterface != null)
            {
			    returnStatus = m_xpsInterface.GatheringConfigurationSet(analogInputNames, out error);              	
                if (!IsQuerySuccess(returnStatus))
                {
                    m_formInterface.InsertTextInStatusListBox("GatheringConfigurationSet " + Resources.Error_InCommandExecution + error);
                    if (m_formInterface.ConexLog != null) m_formInterface.ConexLog.Error(m_formInterface.LogSource, "GatheringConfigurationSet " + Resources.Error_InCommandExecution + error);
                }
            }

            return returnStatus;
        }

        /// <summary>
        /// Same as ConfigureGathering, but for the external gathering configuration.
        /// </summary>
        public int ConfigureExternalGathering()
        {
            string error = string.Empty;
            string[] analogInputNames = new string[2];
            analogInputNames[0] = m_AnalogInputNameX;
            analogInputNames[1] = m_AnalogInputNameY;

            int returnStatus = 0;

            if (m_xpsInterface != null)
            {
                returnStatus = m_xpsInterface.GatheringExternalConfigurationSet(analogInputNames, out error);
                if (!IsQuerySuccess(returnStatus))
                {
                    m_formInterface.InsertTextInStatusListBox("GatheringExternalConfigurationSet " + Resources.Error_InCommandExecution + error);
                    if (m_formInterface.ConexLog != null) m_formInterface.ConexLog.Error(m_formInterface.LogSource, "GatheringExternalConfigurationSet " + Resources.Error_InCommandExecution + error);
                }
            }

            return returnStatus;
        }

        /// <summary>
        /// Sets up an extended event in three steps: action, then trigger, then start. Each step
        /// runs only if the one before it succeeded. Returns the event id from EventExtendedStart,
        /// or -1 when not connected or when any step fails. Example: nbPoints 1000 and period 1 ms
        /// send action GatheringRun with parameters "1000", "10", "0", "0" and the trigger
        /// Immediate.
        /// </summary>
        public int StartGathering(int nbPoints, double periodInMilliseconds )
        {
            string error = string.Empty;
            int idEvent        = -1;
            int returnStatus   = 0;

            if ( m_xpsInterface != null)
            {
				
                string[] Event = new string[1];
				string[] Action = new string[1];
				string[] ActionParameter1 = new string[1];
				string[] ActionParameter2 = new string[1];
				string[] ActionParameter3 = new string[1];
				

                // With 0.05 ms the result is 0, because of truncation.
                int decimation = (int)(periodInMilliseconds / XPS_PERIOD_MS); // Minimum duration between 2 data: 0.1 ms

                Event[0] = DeviceInterfaceXPS.Event.Immediate.ToString();
				Action[0] = DeviceInterfaceXPS.Action.GatheringRun.ToString();
				ActionParameter1[0] = nbPoints.ToString();
				ActionParameter2[0] = decimation.ToString();
				ActionParameter3[0] = "0";

				// ActionParameter3 holds "0" and fills both the third and fourth action parameter
				// slots.
				returnStatus = m_xpsInterface.EventExtendedConfigurationActionSet(Action, ActionParameter1, ActionParameter2, ActionParameter3 , ActionParameter3, out error);
				if (!IsQuerySuccess(returnStatus))
				{
                    m_formInterface.InsertTextInStatusListBox("EventExtendedConfigurationActionSet " + Action[0] + " " + ActionParameter1[0] + " " + ActionParameter2[0] + " " + Resources.Error_InCommandExecution + error);
                    if (m_formInterface.ConexLog != null) m_formInterface.ConexLog.Error(m_formInterface.LogSource, "EventExtendedConfigurationActionSet " + Resources.Error_InCommandExecution + error);
                }
                else
				{
					// The Immediate trigger needs no arguments, so all four trigger parameter
					// slots get "0".
					returnStatus = m_xpsInterface.EventExtendedConfigurationTriggerSet(Event, ActionParameter3, ActionParameter3, ActionParameter3, ActionParameter3, out error);
					if (!IsQuerySuccess(returnStatus))
					{
                        m_formInterface.InsertTextInStatusListBox("EventExtendedConfigurationTriggerSet " + Resources.Error_InCommandExecution + error);
                        if (m_formInterface.ConexLog != null) m_formInterface.ConexLog.Error(m_formInterface.LogSource, "EventExtendedConfigurationTriggerSet " + Resources.Error_InCommandExecution + error);
                    }
                    else
					{
						// The returned id is the handle the caller later passes to DeleteEvent.
						returnStatus = m_xpsInterface.EventExtendedStart(out idEvent, out error);
						if (!IsQuerySuccess(returnStatus))
						{
                            m_formInterface.InsertTextInStatusListBox("EventExtendedStart " + Resources.Error_InCommandExecution + error);
                            if (m_formInterface.ConexLog != null) m_formInterface.ConexLog.Error(m_formInterface.LogSource, "EventExtendedStart " + Resources.Error_InCommandExecution + error);
                        }
					}
				}

            }

            // Stays -1 unless EventExtendedStart was reached and wrote an id.
            return idEvent;
        }
		
		
        /// <summary>
        /// Same three-step event setup as StartGathering, but the trigger is a toggle on the
        /// configured digital input, with bitIndex as the first trigger parameter. Example: input
        /// name "In1" and bitIndex 3 give the trigger "In1.DIToggled" with parameter "3". Returns
        /// the event id, or -1 on any failure.
        /// </summary>
        public int StartGatheringOnExternalTrigger(int nbPoints, double periodInMilliseconds, int bitIndex )
        {
            string error = string.Empty;
            int idEvent        = -1;
            int returnStatus   = 0;

            if (m_xpsInterface != null)
            {

                string[] Event = new string[1];
                string[] ExternalTriggerBitIndex = new string[1];
                string[] Action = new string[1];
                string[] ActionParameter1 = new string[1];
                string[] ActionParameter2 = new string[1];
                string[] zeroActionParameter = new string[1];
                int decimation = (int)(periodInMilliseconds / XPS_PERIOD_MS); // Minimum duration between 2 data: 0.1 ms

                // If the input name was never set, the null concatenates as empty and the event
                // string becomes ".DIToggled".
                Event[0] = m_ExternalTriggerDigitalInputName + "." + DeviceInterfaceXPS.Event.DIToggled.ToString();
                ExternalTriggerBitIndex[0] = bitIndex.ToString();
                Action[0] = DeviceInterfaceXPS.Action.GatheringRun.ToString();
                ActionParameter1[0] = nbPoints.ToString();
                ActionParameter2[0] = decimation.ToString();
                zeroActionParameter[0] = "0";

                returnStatus = m_xpsInterface.EventExtendedConfigurationActionSet(Action, ActionParameter1, ActionParameter2, zeroActionParameter, zeroActionParameter, out error);
                if (!IsQuerySuccess(returnStatus)) { m_formInterface.InsertTextInStatusListBox("EventExtendedConfigurationActionSet " + Resources.Error_InCommandExecution + error);
                                                     if (m_formInterface.ConexLog != null) m_formInterface.ConexLog.Error(m_formInterface.LogSource, "EventExtendedConfigurationActionSet " + Resources.Error_InCommandExecution + error); }
                else
                {
                    returnStatus = m_xpsInterface.EventExtendedConfigurationTriggerSet(Event, ExternalTriggerBitIndex, zeroActionParameter, zeroActionParameter, zeroActionParameter, out error);
                    if (!IsQuerySuccess(returnStatus)) { m_formInterface.InsertTextInStatusListBox("EventExtendedConfigurationTriggerSet " + Resources.Error_InCommandExecution + error);
                                                         if (m_formInterface.ConexLog != null) m_formInterface.ConexLog.Error(m_formInterface.LogSource, "EventExtendedConfigurationTriggerSet " + Resources.Error_InCommandExecution + error); }
                    else
                    {
                        returnStatus = m_xpsInterface.EventExtendedStart(out idEvent, out error);
                        if (!IsQuerySuccess(returnStatus)) { m_formInterface.InsertTextInStatusListBox("EventExtendedStart " + Resources.Error_InCommandExecution + error);
                                                             if (m_formInterface.ConexLog != null) m_formInterface.ConexLog.Error(m_formInterface.LogSource, "EventExtendedStart " + Resources.Error_InCommandExecution + error); }
                    }
                }

            }

            return idEvent;
        }
		
		
        /// <summary>
        /// Starts the external gathering at once with an Immediate trigger. The action is
        /// ExternalGatheringRun with nbPoints and a fixed second parameter of "1", rather than a
        /// decimation derived from a period. Returns the event id, or -1 on any failure.
        /// </summary>
        public int StartExternalGathering(int nbPoints)
        {
            string error = string.Empty;
            int idEvent        = -1;
            int returnStatus   = 0;

            if ( m_xpsInterface != null)
            {
                string[] Event = new string[1];
                string[] Action = new string[1];
                string[] ActionParameter1 = new string[1];
                string[] ActionParameter2 = new string[1];
                string[] ActionParameter3 = new string[1];

                Event[0] = DeviceInterfaceXPS.Event.Immediate.ToString();
                Action[0] = DeviceInterfaceXPS.Action.ExternalGatheringRun.ToString();

                ActionParameter1[0] = nbPoints.ToString();
                ActionParameter2[0] = "1";
                ActionParameter3[0] = "0";
		
                returnStatus = m_xpsInterface.EventExtendedConfigurationActionSet(Action, ActionParameter1, ActionParameter2, ActionParameter3 , ActionParameter3, out error);
                if (!IsQuerySuccess(returnStatus))
                {
                    m_formInterface.InsertTextInStatusListBox("EventExtendedConfigurationActionSet " + Resources.Error_InCommandExecution + error);
                    if (m_formInterface.ConexLog != null) m_formInterface.ConexLog.Error(m_formInterface.LogSource, "EventExtendedConfigurationActionSet " + Resources.Error_InCommandExecution + error);
                }
                else
                {
			        returnStatus = m_xpsInterface.EventExtendedConfigurationTriggerSet(Event, ActionParameter3, ActionParameter3, ActionParameter3, ActionParameter3, out error);
			        if (!IsQuerySuccess(returnStatus))
			        {
                        m_formInterface.InsertTextInStatusListBox("EventExtendedConfigurationTriggerSet " + Resources.Error_InCommandExecution + error);
                        if (m_formInterface.ConexLog != null) m_formInterface.ConexLog.Error(m_formInterface.LogSource, "EventExtendedConfigurationTriggerSet " + Resources.Error_InCommandExecution + error);
                    }
                    else
			        {
				        returnStatus = m_xpsInterface.EventExtendedStart(out idEvent, out error);
				        if (!IsQuerySuccess(returnStatus))
				        {
                            m_formInterface.InsertTextInStatusListBox("EventExtendedStart " + Resources.Error_InCommandExecution + error);
                            if (m_formInterface.ConexLog != null) m_formInterface.ConexLog.Error(m_formInterface.LogSource, "EventExtendedStart " + Resources.Error_InCommandExecution + error);
                        }
        			}
			    }

            }

            return idEvent;
        }

        /// <summary>
        /// Removes the extended event with the given id and returns the controller status. An id of
        /// -1 from a failed start is sent as is.
        /// </summary>
        public int DeleteEvent(int idEvent)
        {
            string error = string.Empty;

            int returnStatus = 0;

            if (m_xpsInterface != null)
            {
                returnStatus = m_xpsInterface.EventExtendedRemove(idEvent, out error);
			
			    if (!IsQuerySuccess(returnStatus)) 
			    {
                    m_formInterface.InsertTextInStatusListBox("EventExtendedRemove " + Resources.Error_InCommandExecution + error);
                    if (m_formInterface.ConexLog != null) m_formInterface.ConexLog.Error(m_formInterface.LogSource, "EventExtendedRemove " + Resources.Error_InCommandExecution + error);
                }																

            }

            return returnStatus;
        }

        /// <summary>
        /// Stops the internal gathering and has the controller save it. Returns the status, which
        /// is 0 when not connected.
        /// </summary>
        public int StopAndSaveGathering()
        {
            string error = string.Empty;
            int returnStatus = 0;

            if ( m_xpsInterface != null)
            {
                returnStatus = m_xpsInterface.GatheringStopAndSave(out error);
			    if (!IsQuerySuccess(returnStatus)) 
			    {
                    m_formInterface.InsertTextInStatusListBox("GatheringStopAndSave " + Resources.Error_InCommandExecution + error);
                    if (m_formInterface.ConexLog != null) m_formInterface.ConexLog.Error(m_formInterface.LogSource, "GatheringStopAndSave " + Resources.Error_InCommandExecution + error);
                }
            }

            return returnStatus;
        }

        /// <summary>
        /// External counterpart of StopAndSaveGathering, with the same return rules.
        /// </summary>
        public int StopAndSaveExternalGathering()
        {
            string error = string.Empty;
            int returnStatus = 0;

            if (m_xpsInterface != null)
            {
                returnStatus = m_xpsInterface.GatheringExternalStopAndSave(out error);
                if (!IsQuerySuccess(returnStatus))
                {
                    m_formInterface.InsertTextInStatusListBox("GatheringExternalStopAndSave " + Resources.Error_InCommandExecution + error);
                    if (m_formInterface.ConexLog != null) m_formInterface.ConexLog.Error(m_formInterface.LogSource, "GatheringExternalStopAndSave " + Resources.Error_InCommandExecution + error);
                }
            }

            return returnStatus;
        }

        /// <summary>
        /// Clears the internal gathering buffer on the controller and returns the status.
        /// </summary>
        public int ResetGathering()
        {
            string error = string.Empty;
            int returnStatus = 0;

            if (m_xpsInterface != null)
            {
                returnStatus = m_xpsInterface.GatheringReset(out error);
                if (!IsQuerySuccess(returnStatus))
                {
                    m_formInterface.InsertTextInStatusListBox("GatheringReset " + Resources.Error_InCommandExecution + error);
                    if (m_formInterface.ConexLog != null) m_formInterface.ConexLog.Error(m_formInterface.LogSource, "GatheringReset " + Resources.Error_InCommandExecution + error);
                }
            }

            return returnStatus;
        }

        /// <summary>
        /// Returns the number of points gathered so far, and discards the maximum. If not connected
        /// it returns 0, which looks the same as an empty buffer. On failure it returns whatever
        /// value the call wrote to the out parameter.
        /// </summary>
        public int GetGatheringCurrentNumber()
        {
            string error = string.Empty;
            int currentNumber = 0;
            int maximumNumber = 0;

            if (m_xpsInterface != null)
            {
                int  returnStatus = m_xpsInterface.GatheringCurrentNumberGet(out currentNumber, out maximumNumber, out error);
                if (!IsQuerySuccess(returnStatus))
                {
                    m_formInterface.InsertTextInStatusListBox("GatheringCurrentNumberGet " + Resources.Error_InCommandExecution + error);
                    if (m_formInterface.ConexLog != null) m_formInterface.ConexLog.Error(m_formInterface.LogSource, "GatheringCurrentNumberGet " + Resources.Error_InCommandExecution + error);
                }
            }

            return currentNumber;
        }

        /// <summary>
        /// Starts at -1, so -1 marks "not connected". Once the call runs, the out parameter
        /// overwrites that value whether the call succeeds or fails.
        /// </summary>
        public int GetExternalGatheringCurrentNumber()
        {
            string error = string.Empty;
            int currentNumber = -1;
            int maximumNumber = 0;

            if (m_xpsInterface != null)
            {
                int returnStatus = m_xpsInterface.GatheringExternalCurrentNumberGet(out currentNumber, out maximumNumber, out error);
                if (!IsQuerySuccess(returnStatus))
                {
                    m_formInterface.InsertTextInStatusListBox("GatheringExternalCurrentNumberGet " + Resources.Error_InCommandExecution + error);
                    if (m_formInterface.ConexLog != null) m_formInterface.ConexLog.Error(m_formInterface.LogSource, "GatheringExternalCurrentNumberGet " + Resources.Error_InCommandExecution + error);
                }
            }

            return currentNumber;
        }

        /// <summary>
        /// Updates the cached m_controllerState only on success. A failed query reports the error
        /// and returns the previous value, or 0 if no query has succeeded yet.
        /// </summary>
        public int  GetControllerStatus()
        {
            string error = string.Empty;
            int controlerStatus = 0;
			
	
            if ( m_xpsInterface != null)
            {
                int returnStatus =  m_xpsInterface.ControllerStatusGet( out controlerStatus, out error );
                if(!IsQuerySuccess(returnStatus)) 
                {
                    // GetCurrentMethod().Name puts "GetControllerStatus" into the message.
                    m_formInterface.InsertTextInStatusListBox(MethodInfo.GetCurrentMethod().Name + " " + Resources.Error_InCommandExecution + error);
                    if (m_formInterface.ConexLog != null) m_formInterface.ConexLog.Error(m_formInterface.LogSource, MethodInfo.GetCurrentMethod().Name + " " + Resources.Error_InCommandExecution + error);
                }
                else
				{
                    m_controllerState = controlerStatus;
				}
					

            }

            return m_controllerState;
        }
		
        /// <summary>
        /// Reads the firmware string and returns it. The first out argument, held in the local
        /// named error, is the text that becomes the version: when it is non-empty its trimmed form
        /// replaces m_controllerVersion. On a failed query the numeric status code, not text, is
        /// logged.
        /// </summary>
        public string GetControllerVersion()
        {
            string error = string.Empty;

            try
            {
                if (m_xpsInterface != null)
                {
                    string version = string.Empty;
                    // Get version
                    int returnGetVersion = m_xpsInterface.FirmwareVersionGet(out error, out version);
                    if (!IsQuerySuccess(returnGetVersion))
                    {
                        m_formInterface.InsertTextInStatusListBox(MethodInfo.GetCurrentMethod().Name + " " + Resources.Error_InCommandExecution + returnGetVersion);
                        if (m_formInterface.ConexLog != null) m_formInterface.ConexLog.Error(m_formInterface.LogSource, MethodInfo.GetCurrentMethod().Name + " " + Resources.Error_InCommandExecution + returnGetVersion);
                    }
                    else
                    {
                        //Update current controller version
                        if (!string.IsNullOrEmpty(error))
                            m_controllerVersion = error.Trim();
                    }

                }
            }
            catch (Exception ex)
            {
                // Exceptions are shown in the form's status bar instead of being rethrown, and the
                // method returns whatever the variable held at that point.
                m_formInterface.StatusBarText = "XPS GetControllerVersion : " + ex.Message; ;
            }

            return error;
        }
        #endregion

        #region Private methods
        private void ManageResult(int queryResult, string errString, string command, string successMessage, string errorMessage)
        {
            if (!IsQuerySuccess(queryResult))
            {

            }
            else
            {

            }

        }

        /// <summary>
        /// 0 is the only success code. Any other value, positive or negative, counts as failure.
        /// </summary>
        private bool IsQuerySuccess(int queryResult)
        {
            if (queryResult == 0)
                return true;
            else
                return false;
        }
        #endregion
    }
}
