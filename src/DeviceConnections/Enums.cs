/*
 * Code enumerations shared by connectors. Members take implicit values counting up from 0, so
 * inserting or reordering entries changes the stored numbers and changes which LastError value a
 * default-initialized field holds.
 */
namespace DeviceConnections
{
    public enum DevicesType
    {
        ANVIZT50
    }

    public enum TimeTrackDevicesType
    {
        ANVIZT50
    }

    public enum LastError
    {
        GIGATMS_CONNECT,
        GIGATMS_DISCONNECT,
        GIGATMS_CLEARLOG,
        GIGATMS_GETGENLOG,
        GIGATMS_ERROR,
        RESTART_ERROR,
        INVALID_ENROLL_INFORMATION,
        VALID_USER_INFORMATION,
        ANVIZT50_BEEP,
        ANVIZT50_CLEARLCD,
        ANVIZT50_DEVINFO,
        ANVIZT50_DEVSTATUS,
        ANVIZT50_ERRORSTRING,
        ANVIZT50_FIRMWAREVERSION,
        ANVIZT50_GETALLUSERINFO,
        ANVIZT50_GETENROLLDATA,
        ANVIZT50_PLAYSOUND,
        ANVIZT50_PRODUCTCODE,
        ANVIZT50_SETTIME,
        ANVIZT50_SETUSERPERWD,
        ANVIZT50_USERINFO,
        ANVIZT50_WRITELCD
    }
}
