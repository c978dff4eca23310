/*
 * Defines the contracts that let applet forms drive motion hardware and report status through
 * interfaces instead of concrete controller classes. The cyclic, tracking and joystick device
 * interfaces build on the absolute and relative moves of IMoveableDeviceInterface. Tracking and
 * joystick devices add an axis setter, travel limits and events typed with the form handler
 * delegates. Forms expose a status list, status bar text, a log and string lookup.
 */
using Pelrevan.XPS.AppletFormHandler;
using Diagnostics.Logging.Applet;
using static Pelrevan.XPS.AppletToolBox.Led;

namespace Pelrevan.XPS.AppletFormInterface
{
    /// <summary>
    /// Combines movement and error checking with a read-only polling interval.
    /// </summary>
    public interface ICyclicMotionDeviceInterface : IMoveableDeviceInterface, IErrorManagerDeviceInterface
    {
        int PollingInterval { get; }
    }

    public interface IMoveableDeviceInterface
    {
        void MoveAbsolute(double targetPosition);
        void MoveRelative(double step);
    }

    public interface ITrackingDeviceInterface : IMoveableDeviceInterface
    {
        /// <summary>
        /// Axis is write-only here, so a caller can assign it but cannot read it back through this
        /// interface.
        /// </summary>
        int Axis { set; }
        void ActivateTrackingMode();
        void DesactivateTrackingMode();
        bool IsDisabled();
        string ExecuteGetErrorCommand();
        double GetLeftEndOfRun();
        double GetRightEndOfRun();
        double LeftEndOfRun { get; }
        double RightEndOfRun { get; }
        event ChangedPositionHandler PositionChanged;
        event ChangedLimitHandler LimitChanged;
        event ChangedStateHandler ControllerStateChanged;
    }

    public interface IJoystickDeviceInterface : IMoveableDeviceInterface
    {
        int Axis { set; }
        int NbDigits { get; }
        string ExecuteGetErrorCommand();
        void MoveJogging(double jogValue);
        void StopMotion();
        double GetLeftEndOfRun();
        double GetRightEndOfRun();
        double LeftEndOfRun { get; }
        double RightEndOfRun { get; }
        event ChangedPositionHandler PositionChanged;
        event ChangedLimitHandler LimitChanged;
    }

    public interface IErrorManagerDeviceInterface
    {
        bool CheckErrorInCommand(string errMsg, string successMsg, string statusMsg, string command);
        string ExecuteGetErrorCommand();
        int checkState();
    }

    /// <summary>
    /// Interface that a containner form (Tapplet,GeneralPurpose) should implement to use main functionalities of an Applet
    /// </summary>
    public interface IStatusContainer
    {
        void UpdateStatusListbox(string status);

        void InsertTextInStatusListBox(string msgString);

        string StatusBarText { set; }

    }

    /// <summary>
    /// Adds a log, its source name and a string lookup to the status container.
    /// </summary>
    public interface IAppletBaseForm : IStatusContainer
    {
        string LogSource { get; }
        Log ConexLog { get; }
        string GetString(string text);
    }
}
