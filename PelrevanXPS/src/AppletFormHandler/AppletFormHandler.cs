/*
 * Declares the callback signatures shared by devices and applet forms. They cover per-axis notices
 * for position (with a format string), travel limits, velocity and controller state. They also
 * cover a map of device positions and updates for tooltips, buttons and a status LED.
 */
using System;
using System.Collections.Generic;
using Pelrevan.XPS.AppletFormInterface;
using static Pelrevan.XPS.AppletToolBox.Led;
using System.Drawing;

namespace Pelrevan.XPS.AppletFormHandler
{
    public delegate void ChangedPositionHandler(int axis, double newPosition, string strFormat);
    public delegate void ChangedLimitHandler(int axis, double newLeftEndOfRun, double newRightEndOfRun);
    public delegate void ChangedVelocityHandler(int axis, double newVelocity);
    public delegate void ChangedStateHandler(int axis, string newError, int newState);
    /// <summary>
    /// Positions are keyed by device object rather than by axis number.
    /// </summary>
    public delegate void PositionHandler(Dictionary<IMoveableDeviceInterface, double> positions);
    public delegate void VoidHandler();
    public delegate void ToolTipHandler(string text);
    public delegate void ChangeButtonStateHandler(string text, bool enabled);
    public delegate void ChangeLedStateHandler(Color onColor, Color offColor, LedBlinkMode blinkMode, TimeSpan interval, bool enabled, string controllerStatus);
}
