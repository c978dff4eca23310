/*
 * Wraps a CommandInterfaceXPS.XPS connection to one motion controller and exposes connect,
 * disconnect, data gathering and status queries to an applet form. InitializeApplet must run
 * first, after FormInterface is set: it creates the XPS object that every other method checks for
 * null, and it uses the form for logging. A gathering run is configured with ConfigureGathering or
 * ConfigureExternalGathering, started through one of the Start methods (each builds a one-shot
 * extended event from enum names turned into strings), polled with the CurrentNumber getters, and
 * ended with a StopAndSave, Reset or DeleteEvent call. Each controller call returns an integer
 * code, where zero means success, and on failure writes the command name and error text to the
 * form's status list and log.
 */
using System;
using CommandInterfaceXPS;
using PelrevanCommon;
using System.Windows.Forms;
using Pelrevan.CONEXLDS;
using Pelrevan.CONEXLDS.AppletFormInterface;
using System.Reflection;

namespace Pelrevan.CONEXLDS
{
    /// <summary>
    /// Holds the XPS connection, the form used for reporting, and the input names and cached
    /// controller state that the gathering and status methods read.
    /// </summary>
    public class DeviceInterfaceXPS
    {
        /// <summary>
        /// Controller base period used to turn a requested sample period into an integer divisor,
        /// so a 1 ms period gives a divisor of 10.
        /// </summary>
        private const double XPS_PERIOD_MS = 0.1; // 0.1 ms
        /// <summary>
        /// Timeout passed to OpenInstrument when the connection is opened.
        /// </summary>
        private const int DEFAULT_TIMEOUT = 1000;// 1 sec

        // ************ Enum Starts Here ************

        enum Action
        {
            /// <summary>
            /// Member names are sent to the controller as text through ToString(), so renaming a
            /// member changes the command string; only GatheringRun and ExternalGatheringRun are
            /// used in this class.
            /// </summary>
            DOToggle = 0,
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
            /// <summary>
            /// Explicit values start at 1, so 0 is not a member of this enum.
            /// </summary>
            queryState = 1,
            queryPosition = 2,
            queryVelocity = 3,
            queryLimit = 4
        }
        enum Event
        {
            /// <summary>
            /// Like Action, these names reach the controller as text; the Start methods use
            /// Immediate for a trigger that fires at once and DIToggled, prefixed with an input
            /// name, for the external trigger.
            /// </summary>
            Always = 0,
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
            // new events 
            DoubleGlobalArrayEqual,
            DoubleGlobalArrayDifferent,
            DoubleGlobalArrayInferiorOrEqual,
            DoubleGlobalArraySuperiorOrEqual,
            DoubleGlobalArrayInferior,
            DoubleGlobalArraySuperior,
            DoubleGlobalArrayInWindow,
            DoubleGlobalArrayOutWindow
        };
        enum CategoryProfile
        {
            SGamma = 0,
            Slave,
            Spin,
            Jog,
            TrackingPosition,
            TrackingVelocity
        };
        enum CategoryTrajectory
        {
            XYLineArc = 0,
            Spline,
            SpPVTin
        };

        public enum GatheringType
        {
            /// <summary>
            /// Members run from 0 upward in declaration order, so CorrectorOutput is 0 and GPIO4 is
            /// 12.
            /// </summary>
            CorrectorOutput = 0,
            CurrentAcceleration,
            CurrentPosition,
            CurrentVelocity,
            FollowingError,
            SetpointAcceleration,
            SetpointPosition,
            SetpointVelocity,
            ExcitationSignalInput,
            GPIO1,
            GPIO2,
            GPIO3,
            GPIO4
        };
        enum ExternalGatheringType
        {
            /// <summary>
            /// Declared but not referenced in this class; its members would also become text
            /// through ToString() if passed to the controller.
            /// </summary>
            ExternalLatchPosition = 0,
            GPIO2
        };
        //****** Enum Ends Here ***************

        public string ControllerVersion
        {
            // Filled by InitializeApplet and GetControllerVersion from the controller's reply,
            // trimmed; InitializeApplet resets it to empty before trying to connect.
            get { return m_controllerVersion; }
            set { m_controllerVersion = value; }
        }
        /// <summary>
        /// Stored only; no method in this class reads it.
        /// </summary>
        public int PollingInterval { get; set; }
        public int NbDigits
        {
            get { return m_nbDigits; }
            // The setter also rebuilds the numeric format string, so setting 3 gives "F3".
            set
            {
                m_nbDigits = value;
                m_strPrecisionFormat = "F" + value;
            }
        }

        /// <summary>
        /// Starts as "F6" and keeps that value until NbDigits is assigned, even though m_nbDigits
        /// itself starts at 0.
        /// </summary>
        private string m_strPrecisionFormat = "F6";
        private string m_controllerVersion = String.Empty;
        /// <summary>
        /// Created by InitializeApplet; stays null until then, and every controller method returns
        /// its default result without calling out while it is null.
        /// </summary>
        private CommandInterfaceXPS.XPS m_xpsInterface;
        /// <summary>
        /// Must be set through FormInterface before InitializeApplet, which reads its ConexLog;
        /// every error path in this class also writes to it.
        /// </summary>
        private IAppletBaseForm m_formInterface;
        private int m_nbDigits;
        /// <summary>
        /// Prefix of the trigger event name built by StartGatheringOnExternalTrigger.
        /// </summary>
        private string m_ExternalTriggerDigitalInputName;
        /// <summary>
        /// The X and Y names are sent as a two-element array, X first, by both gathering
        /// configuration methods.
        /// </summary>
        private string m_AnalogInputNameX;
        private string m_AnalogInputNameY;
        /// <summary>
        /// Last status value read successfully, returned again by GetControllerStatus when a later
        /// query fails; 0 until the first success.
        /// </summary>
        private int m_controllerState;
        public string ShortName { get; set; }
        public string InstrumentKey { get; set; }
        public int Axis { get; set; }
        /// <summary>
        /// Write-only properties that feed the private fields above; they must be set before the
        /// methods that read those fields.
        /// </summary>
        public IAppletBaseForm FormInterface { set { m_formInterface = value; } }
        public string ExternalTriggerDigitalInputName { set { m_ExternalTriggerDigitalInputName = value; } }
        public string AnalogInputNameForX { set { m_AnalogInputNameX = value; } }
        public string AnalogInputNameForY { set { m_AnalogInputNameY = value; } }
        /// <summary>
        /// Only stores the name; no connection is made until InitializeApplet runs.
        /// </summary>
        public DeviceInterfaceXPS(string shortName)
        {
            ShortName = shortName;
        }
        public void test()
        {
            // Shows the text of an enum member in a message box, here "SetpointAcceleration".
            MessageBox.Show(GatheringType.SetpointAcceleration.ToString());
        }

        #region Device Interface Methods
        /// <summary>
        /// Device Interface Methods
        /// </summary>
        public bool InitializeApplet(string deviceKey, string AddressIP, int port, out String error)
        {
            // Returns true only when the connection opens with code 0 and the firmware query does
            // not return -1; any exception, including a null form interface, is caught and gives
            // false.
            bool success = false;
            error = String.Empty;
            // Cleared first so that a failed attempt leaves no version from an earlier connection.
            m_controllerVersion = String.Empty;

            try
            {
                InstrumentKey = deviceKey;
                // The form's log is handed to the XPS object, so m_formInterface must already be
                // set or this line throws and the catch returns false.
                m_xpsInterface = new CommandInterfaceXPS.XPS(m_formInterface.ConexLog);
                if (m_xpsInterface != null)
                {
                    // Opens the connection with the one-second default timeout; any nonzero result
                    // skips the version query and leaves success false.
                    int result = m_xpsInterface.OpenInstrument(AddressIP, port, DEFAULT_TIMEOUT);
                    if (result == 0)
                    {
                        string controllerVersion = string.Empty;
                        // Here only -1 counts as failure, unlike IsQuerySuccess, which accepts
                        // only 0; the firmware error text goes straight into the caller's error
                        // out parameter.
                        int res = m_xpsInterface.FirmwareVersionGet(out controllerVersion, out error);
                        if (res == -1)
                        {
                            success = false;
                        }
                        else
                        {
                            success = true;
                            m_controllerVersion = controllerVersion.Trim();
                            // The trimmed version string is also shown in the form's status list
                            // as confirmation of the connection.
                            m_formInterface.InsertTextInStatusListBox(m_controllerVersion);
                        }
                    }
                }
            }
            catch (Exception)
            {
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Closes the connection if one was created and ignores a NullReferenceException; the XPS
        /// object is not set back to null.
        /// </summary>
        public void StopApplet()
        {
            try
            {
                if (m_xpsInterface != null)
                {
                    m_xpsInterface.CloseInstrument();
                }
            }
            catch (NullReferenceException)
            { }

        }

        /// <summary>
        /// Sends the X and Y analog input names as the gathering configuration and returns the
        /// controller code, or 0 when there is no connection.
        /// </summary>
        public int ConfigureGathering()
        {
            string errString = string.Empty;
            string[] gatheringAnalogInput = new string[2];
            gatheringAnalogInput[0] = m_AnalogInputNameX;
            gatheringAnalogInput[1] = m_AnalogInputNameY;

            int queryResult = 0;

            if (m_xpsInterface != null)
            {
                // Unset input names are passed as null array elements; what the controller does
                // with them depends on the XPS layer.
                queryResult = m_xpsInterface.GatheringConfigurationSet(gatheringAnalogInput, out errString);

                if (!IsQuerySuccess(queryResult))
                {
                    // Failures go both to the status list and, when a log is present, to the error
                    // log, with the same command name and error text.
                    m_formInterface.InsertTextInStatusListBox("GatheringConfigurationSet " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);

                    if (m_formInterface.ConexLog != null)
                    {
                        m_formInterface.ConexLog.Error(m_formInterface.LogSource, "GatheringConfigurationSet " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);
                    }                    
                }
            }
            return queryResult;
        }
        /// <summary>
        /// Same as ConfigureGathering, but uses the external gathering configuration command with
        /// the same two input names.
        /// </summary>
        public int ConfigureExternalGathering()
        {
            string errString = string.Empty;
            string[] gatheringAnalogInput = new string[2];
            gatheringAnalogInput[0] = m_AnalogInputNameX;
            gatheringAnalogInput[1] = m_AnalogInputNameY;

            int queryResult = 0;

            if (m_xpsInterface != null)
            {
                queryResult = m_xpsInterface.GatheringExternalConfigurationSet(gatheringAnalogInput, out errString);

                if (!IsQuerySuccess(queryResult))
                {
                    m_formInterface.InsertTextInStatusListBox("GatheringExternalConfigurationSet " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);

                    if (m_formInterface.ConexLog != null)
                    {
                        m_formInterface.ConexLog.Error(m_formInterface.LogSource, "GatheringExternalConfigurationSet " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);
                    }
                    
                }
            }
            return queryResult;
        }
        /// <summary>
        /// Configures and starts an immediate gathering event of nbPoints samples and returns the
        /// event ID, or -1 when there is no connection or the action or trigger step fails.
        /// </summary>
        public int StartGathering(int nbPoints, double periodInMilliseconds)
        {
            string errString = string.Empty;
            int eventID = -1;
            int queryResult = 0;

            if (m_xpsInterface != null)
            {
                string[] eventName = new string[1];
                string[] eventArgument = new string[1];
                string[] eventActionName = new string[1];
                string[] eventActionNumberPoints = new string[1];
                string[] eventActionDivisor = new string[1];
                // Requested period divided by the 0.1 ms base period and truncated, so 1 ms gives
                // 10 and 0.25 ms gives 2 (2.5 truncated).
                int divisorInt = (int)(periodInMilliseconds / XPS_PERIOD_MS);
                eventName[0] = Event.Immediate.ToString();
                eventActionName[0] = Action.GatheringRun.ToString();
                eventActionNumberPoints[0] = nbPoints.ToString();
                eventActionDivisor[0] = divisorInt.ToString();
                // The single "0" array is reused for every remaining action and trigger argument
                // the controller expects.
                eventArgument[0] = "0";
                // The action has to be configured before the trigger and the start; each later
                // step runs only if the one before it returned 0.
                queryResult = m_xpsInterface.EventExtendedConfigurationActionSet(eventActionName, eventActionNumberPoints, eventActionDivisor, eventArgument, eventArgument, out errString);
                if (!IsQuerySuccess(queryResult))
                {
                    // This status message also lists the action name, point count and divisor that
                    // were sent, which the log message does not.
                    m_formInterface.InsertTextInStatusListBox("EventExtendedConfigurationActionSet " + eventActionName[0] + " " +  eventActionNumberPoints[0] + " " + eventActionDivisor[0] + " " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);

                    if (m_formInterface.ConexLog != null)
                    {
                        m_formInterface.ConexLog.Error(m_formInterface.LogSource, "EventExtendedConfigurationActionSet " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);
                    }
                    
                }
                else
                {
                    // An Immediate trigger makes the gathering action run as soon as the event
                    // starts.
                    queryResult = m_xpsInterface.EventExtendedConfigurationTriggerSet(eventName, eventArgument, eventArgument, eventArgument, eventArgument, out errString);

                    if (!IsQuerySuccess(queryResult))
                    {
                        m_formInterface.InsertTextInStatusListBox("EventExtendedConfigurationTriggerSet " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);

                        if (m_formInterface.ConexLog != null)
                        {
                            m_formInterface.ConexLog.Error(m_formInterface.LogSource, "EventExtendedConfigurationTriggerSet " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);
                        }
                        
                    }
                    else
                    {
                        // On success eventID holds the controller's event handle, which callers
                        // pass to DeleteEvent to remove the event.
                        queryResult = m_xpsInterface.EventExtendedStart(out eventID, out errString);
                        if (!IsQuerySuccess(queryResult))
                        {
                            m_formInterface.InsertTextInStatusListBox("EventExtendedStart " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);

                            if (m_formInterface.ConexLog != null)
                            {
                                m_formInterface.ConexLog.Error(m_formInterface.LogSource, "EventExtendedStart " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);
                            }
                        }
                    }
                }
            }
            return eventID;
        }
        /// <summary>
        /// Like StartGathering, but the gathering action is armed on a digital input toggle: input
        /// name and bit index choose the trigger, and the same period-to-divisor conversion
        /// applies.
        /// </summary>
        public int StartGatheringOnExternalTrigger(int nbPoints, double periodInMilliseconds, int bitIndex)
        {
            string errString = string.Empty;
            int eventID = -1;
            int queryResult = 0;

            if (m_xpsInterface != null)
            {
                string[] eventName = new string[1];
                string[] eventArgument = new string[1];
                string[] eventActionName = new string[1];
                string[] eventActionNumberPoints = new string[1];
                string[] eventActionDivisor = new string[1];
                string[] eventActionArgument = new string[1];
                int divisorInt = (int)(periodInMilliseconds / XPS_PERIOD_MS);
                // Event name is the configured input name, a dot and "DIToggled", so input "X"
                // gives "X.DIToggled"; a null input name becomes empty under string concatenation,
                // giving ".DIToggled".
                eventName[0] = m_ExternalTriggerDigitalInputName + "." + Event.DIToggled.ToString();
                // Bit index is sent as the first trigger argument, so bit 3 is sent as "3".
                eventArgument[0] = bitIndex.ToString();
                eventActionName[0] = Action.GatheringRun.ToString();
                eventActionNumberPoints[0] = nbPoints.ToString();
                eventActionDivisor[0] = divisorInt.ToString();
                // Separate "0" array shared by the last two action arguments and the last three
                // trigger arguments.
                eventActionArgument[0] = "0";
                queryResult = m_xpsInterface.EventExtendedConfigurationActionSet(eventActionName, eventActionNumberPoints, eventActionDivisor, eventActionArgument, eventActionArgument, out errString);
                if (!IsQuerySuccess(queryResult))
                {
                    m_formInterface.InsertTextInStatusListBox("EventExtendedConfigurationActionSet " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);

                    if (m_formInterface.ConexLog != null)
                    {
                        m_formInterface.ConexLog.Error(m_formInterface.LogSource, "EventExtendedConfigurationActionSet " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);
                    }
                }
                else
                {
                    queryResult = m_xpsInterface.EventExtendedConfigurationTriggerSet(eventName, eventArgument, eventActionArgument, eventActionArgument, eventActionArgument, out errString);

                    if (!IsQuerySuccess(queryResult))
                    {
                        m_formInterface.InsertTextInStatusListBox("EventExtendedConfigurationTriggerSet " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);

                        if (m_formInterface.ConexLog != null)
                        {
                            m_formInterface.ConexLog.Error(m_formInterface.LogSource, "EventExtendedConfigurationTriggerSet " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);
                        }
                    }
                    else
                    {
                        queryResult = m_xpsInterface.EventExtendedStart(out eventID, out errString);
                        if (!IsQuerySuccess(queryResult))
                        {
                            m_formInterface.InsertTextInStatusListBox("EventExtendedStart " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);

                            if (m_formInterface.ConexLog != null)
                            {
                                m_formInterface.ConexLog.Error(m_formInterface.LogSource, "EventExtendedStart " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);
                            }
                        }
                    }
                }
            }
            return eventID;
        }

        /// <summary>
        /// Starts an immediate external gathering run of nbPoints samples; the divisor is fixed at
        /// "1" because no period is given, and the return value follows StartGathering.
        /// </summary>
        public int StartExternalGathering(int nbPoints)
        {
            string errString = string.Empty;
            int eventID = -1;
            int queryResult = 0;

            if (m_xpsInterface != null)
            {
                string[] eventName = new string[1];
                string[] eventArgument = new string[1];
                string[] eventActionName = new string[1];
                string[] eventActionNumberPoints = new string[1];
                string[] eventActionDivisor = new string[1];
                eventName[0] = Event.Immediate.ToString();
                eventActionName[0] = Action.ExternalGatheringRun.ToString();
                eventActionNumberPoints[0] = nbPoints.ToString();
                eventActionDivisor[0] = "1";
                eventArgument[0] = "0";
                queryResult = m_xpsInterface.EventExtendedConfigurationActionSet(eventActionName, eventActionNumberPoints, eventActionDivisor, eventArgument, eventArgument, out errString);
                if (!IsQuerySuccess(queryResult))
                {
                    m_formInterface.InsertTextInStatusListBox("EventExtendedConfigurationActionSet " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);

                    if (m_formInterface.ConexLog != null)
                    {
                        m_formInterface.ConexLog.Error(m_formInterface.LogSource, "EventExtendedConfigurationActionSet " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);
                    }
                }
                else
                {
                    queryResult = m_xpsInterface.EventExtendedConfigurationTriggerSet(eventName, eventArgument, eventArgument, eventArgument, eventArgument, out errString);

                    if (!IsQuerySuccess(queryResult))
                    {
                        m_formInterface.InsertTextInStatusListBox("EventExtendedConfigurationTriggerSet " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);

                        if (m_formInterface.ConexLog != null)
                        {
                            m_formInterface.ConexLog.Error(m_formInterface.LogSource, "EventExtendedConfigurationTriggerSet " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);
                        }
                    }
                    else
                    {
                        queryResult = m_xpsInterface.EventExtendedStart(out eventID, out errString);
                        if (!IsQuerySuccess(queryResult))
                        {
                            m_formInterface.InsertTextInStatusListBox("EventExtendedStart " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);

                            if (m_formInterface.ConexLog != null)
                            {
                                m_formInterface.ConexLog.Error(m_formInterface.LogSource, "EventExtendedStart " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);
                            }
                        }
                    }
                }
            }
            return eventID;
        }
        /// <summary>
        /// Removes the extended event with the given ID and returns the controller code, or 0 when
        /// there is no connection.
        /// </summary>
        public int DeleteEvent(int idEvent)
        {
            string errString = string.Empty;
            int queryResult = 0;
            if (m_xpsInterface != null)
            {
                queryResult = m_xpsInterface.EventExtendedRemove(idEvent, out errString);
                if (!IsQuerySuccess(queryResult))
                {
                    m_formInterface.InsertTextInStatusListBox("EventExtendedRemove " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);

                    if (m_formInterface.ConexLog != null)
                    {
                        m_formInterface.ConexLog.Error(m_formInterface.LogSource, "EventExtendedRemove " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);
                    }
                }
            }
            return queryResult;
        }
        /// <summary>
        /// Stops the running gathering and saves its data on the controller, returning the code;
        /// returns 0 without a call when there is no connection.
        /// </summary>
        public int StopAndSaveGathering()
        {
            string errString = string.Empty;
            int queryResult = 0;
            if (m_xpsInterface != null)
            {
                queryResult = m_xpsInterface.GatheringStopAndSave(out errString);
                if (!IsQuerySuccess(queryResult))
                {
                    m_formInterface.InsertTextInStatusListBox("GatheringStopAndSave " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);

                    if (m_formInterface.ConexLog != null)
                    {
                        m_formInterface.ConexLog.Error(m_formInterface.LogSource, "GatheringStopAndSave " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);
                    }
                }
            }
            return queryResult;
        }

        /// <summary>
        /// External-gathering counterpart of StopAndSaveGathering, with the same reporting and
        /// return rule.
        /// </summary>
        public int StopAndSaveExternalGathering()
        {
            string errString = string.Empty;
            int queryResult = 0;
            if (m_xpsInterface != null)
            {
                queryResult = m_xpsInterface.GatheringExternalStopAndSave(out errString);
                if (!IsQuerySuccess(queryResult))
                {
                    m_formInterface.InsertTextInStatusListBox("GatheringExternalStopAndSave " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);

                    if (m_formInterface.ConexLog != null)
                    {
                        m_formInterface.ConexLog.Error(m_formInterface.LogSource, "GatheringExternalStopAndSave " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);
                    }
                }
            }
            return queryResult;
        }
        /// <summary>
        /// Clears the controller's gathering state and returns the code, or 0 when there is no
        /// connection.
        /// </summary>
        public int ResetGathering()
        {
            string errString = string.Empty;
            int queryResult = 0;
            if (m_xpsInterface != null)
            {
                queryResult = m_xpsInterface.GatheringReset(out errString);
                if (!IsQuerySuccess(queryResult))
                {
                    m_formInterface.InsertTextInStatusListBox("GatheringReset " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);

                    if (m_formInterface.ConexLog != null)
                    {
                        m_formInterface.ConexLog.Error(m_formInterface.LogSource, "GatheringReset " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);
                    }
                }
            }
            return queryResult;
        }

        /// <summary>
        /// GetGatheringCurrentNumber
        /// </summary>
        /// <returns>
        /// Return the number of gathered data during the Gathering.Run task. 
        /// Useful to get the gathering progress
        /// </returns>
        public int GetGatheringCurrentNumber()
        {
            // The maximum point count is read but discarded; only the current count is returned.
            string errString = string.Empty;
            // Starts at 0, so with no connection the method returns 0 points.
            int currentNumberPoints = 0;
            int maximumNumberPoints = 0;
            int queryResult = 0;
            if (m_xpsInterface != null)
            {
                queryResult = m_xpsInterface.GatheringCurrentNumberGet(out currentNumberPoints,out maximumNumberPoints, out errString);
                if (!IsQuerySuccess(queryResult))
                {
                    m_formInterface.InsertTextInStatusListBox("GatheringCurrentNumberGet " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);

                    if (m_formInterface.ConexLog != null)
                    {
                        m_formInterface.ConexLog.Error(m_formInterface.LogSource, "GatheringCurrentNumberGet " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);
                    }
                }
            }
            return currentNumberPoints;
        }

        /// <summary>
        /// GetExternalGatheringCurrentNumber
        /// </summary>
        /// <returns>
        /// Return the number of gathered data during the Gathering.ExtRun task. 
        /// Useful to get the gathering progress
        /// </returns>
        public int GetExternalGatheringCurrentNumber()
        {
            string errString = string.Empty;
            // Starts at -1, so with no connection this method returns -1 rather than the 0
            // returned by GetGatheringCurrentNumber.
            int currentNumberPoints = -1;
            int maximumNumberPoints = 0;
            int queryResult = 0;
            if (m_xpsInterface != null)
            {
                queryResult = m_xpsInterface.GatheringExternalCurrentNumberGet(out currentNumberPoints, out maximumNumberPoints, out errString);
                if (!IsQuerySuccess(queryResult))
                {
                    m_formInterface.InsertTextInStatusListBox("GatheringExternalCurrentNumberGet " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);

                    if (m_formInterface.ConexLog != null)
                    {
                        m_formInterface.ConexLog.Error(m_formInterface.LogSource, "GatheringExternalCurrentNumberGet " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);
                    }
                }
            }
            return currentNumberPoints;
        }

        /// <summary>
        /// Reads the controller status and returns the cached m_controllerState, so a failed query
        /// returns the last good value, or 0 if none was read.
        /// </summary>
        public int GetControllerStatus()
        {
            string errString = String.Empty;
            int controllerStatus = 0;
            int result = 0;
            if (m_xpsInterface != null)
            {
                result = m_xpsInterface.ControllerStatusGet(out controllerStatus, out errString);
                if (!IsQuerySuccess(result))
                {
                    // MethodBase.GetCurrentMethod().Name puts "GetControllerStatus" in the message
                    // instead of the command name.
                    m_formInterface.InsertTextInStatusListBox(MethodBase.GetCurrentMethod().Name + " " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);

                    if (m_formInterface.ConexLog != null)
                    {
                        m_formInterface.ConexLog.Error(m_formInterface.LogSource, MethodBase.GetCurrentMethod().Name + " " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + errString);
                    }
                }
                else
                {
                    // Cache is updated only on success, which is what lets a failed query fall
                    // back to the previous value.
                    m_controllerState = controllerStatus;
                }
            }
            return m_controllerState;
        }
        /// <summary>
        /// Queries the firmware version, stores it trimmed when non-empty, and returns the text
        /// read into errString by the first out argument; exceptions go to the form's status bar.
        /// </summary>
        public String GetControllerVersion()
        {
            String errString = String.Empty;
            try
            {
                if (m_xpsInterface != null)
                {
                    string outString = string.Empty;
                    // Out arguments are received in the order errString then outString, and only
                    // errString is used below.
                    int result = m_xpsInterface.FirmwareVersionGet(out errString, out outString);
                    if (!IsQuerySuccess(result))
                    {
                        // The failure message appends the integer result code instead of error
                        // text.
                        m_formInterface.InsertTextInStatusListBox(MethodBase.GetCurrentMethod().Name + " " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + result);

                        if (m_formInterface.ConexLog != null)
                        {
                            m_formInterface.ConexLog.Error(m_formInterface.LogSource, MethodBase.GetCurrentMethod().Name + " " + Pelrevan.CONEXLDS.Properties.Resources.Error_InCommandExecution + result);
                        }
                    
                    }
                    else if (!String.IsNullOrEmpty(errString))
                    {
                        // Value is stored only when the reply is non-empty, so an empty reply
                        // keeps the previous version.
                        m_controllerVersion = errString.Trim();
                    }
                }
            }
            catch (Exception err)
            {
                // Exceptions here are shown on the status bar rather than in the status list or
                // the log.
                m_formInterface.StatusBarText = "XPS GetControllerVersion : " + err.Message;
            }
            return errString;
        }
        #endregion

        #region private methods

        /// <summary>
        /// Only evaluates IsQuerySuccess and discards its result; the message and command
        /// parameters are not read.
        /// </summary>
        private void ManageResult(int queryResult, String errString, String command, String successMessage, String errorMessage)
        {
            IsQuerySuccess(queryResult);
        }
        private bool IsQuerySuccess(int queryResult)
        {
            // Only 0 counts as success; every other code, positive or negative, is treated as a
            // failure by the callers.
            return (queryResult == 0);
        }

        #endregion private methods
    }
}
