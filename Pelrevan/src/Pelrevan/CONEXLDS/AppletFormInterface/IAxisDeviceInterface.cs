namespace Pelrevan.CONEXLDS.AppletFormInterface
{
    /// <summary>
    /// A device that describes its axes to an AxisComboBox; the caller hands it in.
    /// </summary>
    public interface IAxisDeviceInterface
    {
        /// <summary>
        /// Reads the stage and group names of a 1-based axis; returns 0 when read, otherwise the
        /// error code with its text in errorMessage.
        /// </summary>
        int GetAxisInformations(int axis, out string stageName, out string groupName, out string errorMessage);
    }
}
