namespace CommandInterfaceXPS
{
    public enum ErrorCodeEnum { SUCCESS = 0, FAILURE = -1 }

    public enum Errors { SUCCESS = 0, FAILURE = -1 }

    public enum ReturnCodeExceptions { COMMAND_SUCCESSFUL = 0, COMMUNICATION_ERROR = -1, XPS_NOT_SPECIFIED = -2 }

    /// <summary>Field indexes of a split controller reply.</summary>
    public enum Parameters { RETURNED_ERROR = 0 }

    public enum SysCfg { ERR_FALSE = 0, ERR_SOCKET = -1, ERR_NOT_INITLZED_W = -2 }

    public enum ErrorCodeXPS { Success = 0 }
}

namespace CommandInterfaceXPS.ErrorCodes
{
    public enum SocketReturn { SOCKET_INSTANCE_OK = 0, FAILURE_AFTER_SENDING = -1, SOCKET_IS_MISSING = -2 }
}

namespace Pelrevan.Communication
{
    /// <summary>
    /// These are the same numbers TCPIPSocket.DeviceQuery returns, although the socket class
    /// declares its own nested ErrorCode with them.
    /// </summary>
    public enum ErrorCode { ERROR_NONE = 0, ERROR = -1, ERROR_SOCKETNOTINITIALIZED = -2 }
}
