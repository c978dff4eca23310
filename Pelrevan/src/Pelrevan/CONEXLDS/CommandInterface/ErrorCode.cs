namespace Pelrevan.CONEXLDS.CommandInterface
{
    /// <summary>
    /// Status returned by the device interfaces' commands: 0 is success.
    /// </summary>
    public enum ErrorCode
    {
        SUCCESS = 0
    }
}
