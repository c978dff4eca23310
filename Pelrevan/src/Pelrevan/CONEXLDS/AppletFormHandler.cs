namespace Pelrevan.CONEXLDS.AppletFormHandler
{
    /// <summary>
    /// Events raised by the CONEX-LDS device interface.
    /// </summary>
    public delegate void ChangedStateHandler(string newError, int newState);
    public delegate void ChangedLaserStateHandler(int newLaserState);
    public delegate void ChangedPositionsHandler(double[] newPositions);
    public delegate void ChangedLightLevelHandler(double newLightLevel);
    public delegate void ChangedConnectionHandler(bool isStopped);
}
