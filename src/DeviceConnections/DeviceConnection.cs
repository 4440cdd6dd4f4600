/*
 * Defines the abstract base that every device connector inherits. It stores the connection
 * settings given at construction and declares the full device command set as abstract methods that
 * subclasses implement. It owns the four public events and exposes protected helpers that raise
 * them. It also turns the last recorded error code into a readable message. The settings and error
 * state sit in protected fields that subclasses read and set. The base itself never talks to a
 * device and never sets _connected or _lastError.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;

namespace DeviceConnections
{
    /// <summary>
    /// These delegate types fix the handler signatures for the four events; connect and disconnect
    /// pass only the device id string.
    /// </summary>
    public delegate void UserVerifyEventHandler(object sender, DeviceConnVerifyEventArgs e);
    public delegate void ErrorConnectingDeviceEventHandler(object sender, DeviceConnErrorEventArgs e);
    public delegate void ConnectedDeviceEventHandler(object sender, string idDevice);
    public delegate void DisconnectedDeviceEventHandler(object sender, string idDevice);

    public abstract class DeviceConnection
    {
        /// <summary>
        /// Settings copied from the constructor; the base never reads or validates them, so their
        /// meaning is set by the subclass that uses them.
        /// </summary>
        protected string _idDevice;
        protected string _name;
        protected string _location;
        protected int _password;
        protected string _ip;
        protected string _serverIP;
        protected int _comPort;
        protected int _machineNumber;
        protected int _timerBufferInterval;
        protected int _anvizMode;
        protected bool _timeDevice;
        protected bool _accessDevice;
        protected bool _deleteMovimentsAfterImport;
        protected bool _isIntegrated;
        protected bool _needCardConversion;
        protected bool _needSentTwoCards;
        protected int _numberToAddTwoCards;

        /// <summary>
        /// Runtime state left to subclasses; until one assigns them, _connected is false and the
        /// reference fields are null.
        /// </summary>
        protected bool _connected;
        /// <summary>
        /// This field defaults to the enum's first member, value 0, so GetStringFromLastError
        /// reports a connect failure even if no error was recorded.
        /// </summary>
        protected LastError _lastError;
        /// <summary>
        /// Read only for the ERRORSTRING code, where it holds free text instead of a fixed message.
        /// </summary>
        protected string _lastErrorString;
        protected DevicesType _deviceType;
        protected TimeTrackDevicesType _timeTrackDeviceType;
        protected Hashtable _kspIdDevRelations;

        /// <summary>
        /// Field-like events can be invoked only inside the declaring class, which is why
        /// subclasses raise them through the protected helpers below.
        /// </summary>
        public event UserVerifyEventHandler OnUserVerify;
        public event ErrorConnectingDeviceEventHandler OnErrorConnectingDevice;
        public event ConnectedDeviceEventHandler OnConnectedDevice;
        public event DisconnectedDeviceEventHandler OnDisconnectedDevice;

        /// <summary>
        /// Protected, so only subclasses can build an instance; it copies each argument into its
        /// field and does nothing else.
        /// </summary>
        protected DeviceConnection(string idDevice,
                                   string name,
                                   string location,
                                   int password,
                                   string ip,
                                   string serverIP,
                                   int comPort,
                                   int machineNumber,
                                   int timerBufferInterval,
                                   int anvizMode,
                                   bool timeDevice,
                                   bool accessDevice,
                                   bool deleteMovimentsAfterImport,
                                   bool isIntegrated,
                                   bool needCardConversion,
                                   bool needSentTwoCards,
                                   int numberToAddTwoCards)
        {
            _idDevice = idDevice;
            _name = name;
            _location = location;
            _password = password;
            _ip = ip;
            _serverIP = serverIP;
            _comPort = comPort;
            _machineNumber = machineNumber;
            _timerBufferInterval = timerBufferInterval;
            _anvizMode = anvizMode;
            _timeDevice = timeDevice;
            _accessDevice = accessDevice;
            _deleteMovimentsAfterImport = deleteMovimentsAfterImport;
            _isIntegrated = isIntegrated;
            _needCardConversion = needCardConversion;
            _needSentTwoCards = needSentTwoCards;
            _numberToAddTwoCards = numberToAddTwoCards;
        }

        #region Events
        /// <summary>
        /// Copying the event to a local first means a handler removed on another thread between the
        /// null check and the call cannot cause a NullReferenceException; with no subscribers the
        /// call does nothing. The three helpers below follow the same pattern.
        /// </summary>
        protected void UserVerify(object sender, DeviceConnVerifyEventArgs e)
        {
            UserVerifyEventHandler handler = OnUserVerify;
            if (handler != null)
                handler(sender, e);
        }

        protected void ErrorConnectingDevice(object sender, DeviceConnErrorEventArgs e)
        {
            ErrorConnectingDeviceEventHandler handler = OnErrorConnectingDevice;
            if (handler != null)
                handler(sender, e);
        }

        protected void ConnectedDevice(object sender, string idDevice)
        {
            ConnectedDeviceEventHandler handler = OnConnectedDevice;
            if (handler != null)
                handler(sender, idDevice);
        }

        protected void DisconnectedDevice(object sender, string idDevice)
        {
            DisconnectedDeviceEventHandler handler = OnDisconnectedDevice;
            if (handler != null)
                handler(sender, idDevice);
        }
        #endregion

        /// <summary>
        /// Maps _lastError to a user-facing message.
        /// </summary>
        protected string GetStringFromLastError()
        {
            switch (_lastError)
            {
                case LastError.GIGATMS_CONNECT:
                    return "Could not connect to the device.";
                case LastError.GIGATMS_DISCONNECT:
                    return "Could not disconnect from the device.";
                case LastError.GIGATMS_CLEARLOG:
                    return "Could not clear the device's log.";
                case LastError.GIGATMS_GETGENLOG:
                    return "Could not download the device's log.";
                case LastError.GIGATMS_ERROR:
                // Two codes share one generic message, so a caller can't tell them apart from the
                // text alone.
                case LastError.RESTART_ERROR:
                    return "The device could not perform the operation.";
                case LastError.INVALID_ENROLL_INFORMATION:
                    return "Invalid enroll information.";
                case LastError.VALID_USER_INFORMATION:
                    return "Invalid user information.";
                case LastError.ANVIZT50_BEEP:
                    return "Could not beep the device.";
                case LastError.ANVIZT50_CLEARLCD:
                    return "Could not clear the device's display.";
                case LastError.ANVIZT50_DEVINFO:
                    return "Could not read the device's information.";
                case LastError.ANVIZT50_DEVSTATUS:
                    return "Could not read the device's status.";
                // Returns the stored text as is, which is null if a subclass set this code without
                // assigning _lastErrorString.
                case LastError.ANVIZT50_ERRORSTRING:
                    return _lastErrorString;
                case LastError.ANVIZT50_FIRMWAREVERSION:
                    return "Could not read the device's firmware version.";
                case LastError.ANVIZT50_GETALLUSERINFO:
                    return "Could not read the users from the device.";
                case LastError.ANVIZT50_GETENROLLDATA:
                    return "Could not read the enroll data from the device.";
                case LastError.ANVIZT50_PLAYSOUND:
                    return "Could not play the sound on the device.";
                case LastError.ANVIZT50_PRODUCTCODE:
                    return "Could not read the device's product code.";
                case LastError.ANVIZT50_SETTIME:
                    return "Could not set the device's time.";
                case LastError.ANVIZT50_SETUSERPERWD:
                    return "Could not set the device's access periods.";
                case LastError.ANVIZT50_USERINFO:
                    return "Could not read the user information from the device.";
                case LastError.ANVIZT50_WRITELCD:
                    return "Could not write to the device's display.";
                // Every member currently in LastError has a case, so this branch is reached only
                // by integer values cast outside the enum's range.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Formats as 24-hour hours and minutes with the invariant culture, e.g. 14:05:59 on any
        /// date gives "14:05"; seconds and the date are dropped.
        /// </summary>
        protected string ConvertTimeToString(DateTime time)
        {
            return time.ToString("HH:mm", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The abstract command set starts here; each subclass must implement every member, even
        /// ones its device can't perform. Most commands return bool for success, and DataTable
        /// results use the column layouts the readers expect.
        /// </summary>
        public abstract bool ConnectEthernet();
        public abstract bool ConnectCOM();
        public abstract bool Disconnect();
        /// <summary>
        /// When byPeriod is false, the date arguments still have to be passed; the example passes
        /// MinValue and MaxValue.
        /// </summary>
        public abstract bool ClearLog(bool byPeriod, DateTime startDate, DateTime endDate);
        public abstract bool ClearAllData();
        public abstract bool SetDeviceTime(int timeZoneGMT);
        /// <summary>
        /// Three SetEnrollData overloads: the base form, one with raw template bytes, and one below
        /// that also takes a fingerprint version.
        /// </summary>
        public abstract bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword);
        public abstract bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword, byte[] templateBytes);
        public abstract bool SetFace(int machineNumber, int dwEnrollNumber, int faceIndex, string strFaceData, int length);
        /// <summary>
        /// The second overload adds hasAccess and group; its group is a string here, while
        /// SetUserGroup takes a string id plus an int.
        /// </summary>
        public abstract bool SetUserInfo(int dwEnrollNumber, string name, string password, int privilege, bool enabled, string RFIDCardnumber, string startTime, string endTime);
        public abstract bool SetUserInfo(int dwEnrollNumber, string name, string password, int privilege, bool enabled, string RFIDCardnumber, bool hasAccess, string group, string startTime, string endTime);
        public abstract DataTable GetUserInfo(int dwEnrollNumber);
        public abstract DataTable GetAllUserInfo();
        /// <summary>
        /// The flags choose which biometric tables to fetch; the parameterless overload takes no
        /// such choice.
        /// </summary>
        public abstract DataTable GetAllUserInfo(bool getFingerPrints, bool getFaces, bool getPalm);
        public abstract int GetDeviceInfo(int dwInfo);
        public abstract DataTable GetGeneralLogData(bool byPeriod, DateTime startDate, DateTime endDate);
        public abstract bool StartRealTimeReads();
        public abstract bool StopRealTimeReads();
        /// <summary>
        /// Takes three start/stop pairs, i.e. up to three access windows.
        /// </summary>
        public abstract bool SetAccessPeriodOfTime(DateTime startTime1, DateTime stopTime1, DateTime startTime2, DateTime stopTime2, DateTime startTime3, DateTime stopTime3);
        public abstract bool SetUserTZ(int enrollNumber, ArrayList timeZoneIds);
        public abstract bool EnableUser(int enrollNumber, bool enable);
        public abstract bool SetUserGroup(int enrollNumber, string idGroup, int userGroup);
        public abstract bool SetGroupTZ(int groupId, ArrayList timeZoneIds);
        /// <summary>
        /// The Hashtable keys and values are not typed, so each implementation decides the layout
        /// of weekTimeZone.
        /// </summary>
        public abstract bool SetTZInfo(int timeZoneNumber, Hashtable weekTimeZone);
        public abstract DataTable GetNewRecords();
        public abstract string ReadFingerPrint();
        public abstract DataTable ReadFingerPrintZKUSBv10();
        public abstract bool SwitchRelay(string idDevice, int doorNumber, bool activate);
        public abstract bool InitSDK();
        public abstract bool Restart();
        public abstract bool UnlockDoor(int delay, int doorNumber);
        public abstract bool DeleteEnrollData(int dwEnrollnumber, int dwBackupNumber);
        public abstract DataTable GetEnrollDataStr(int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber);
        public abstract bool ClearAdministrators();
        public abstract bool RefreshData();
        public abstract void SetCardNumber(int index, uint cardNumber);
        public abstract bool ReleaseMovimentsOnBuffer();
        public abstract bool RemoveIDFromHashTable(string key);
        public abstract bool StartIdentifyMode();
        public abstract bool StartEnroll(int userId, int fingerID);
        public abstract bool EnableDevice(bool enable);
        public abstract bool CancelOperation();
        public abstract string FirmwareVersion();
        public abstract string ProductCode();
        public abstract bool Beep(int delayMS);
        public abstract bool PlaySound(int index);
        public abstract bool ClearLCD();
        public abstract bool WriteToLCD(int row, int col, string text);
        public abstract int GetDeviceStatus(int dwInfo);
        /// <summary>
        /// Two overloads differ only by the scheduleGroup int inserted before faceTemplates; the
        /// call site's argument count picks between them.
        /// </summary>
        public abstract bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled, int privilege, uint RFIDCardnumber, int numberOfFingers, byte[] templates, int rfidCustomID, byte[] faceTemplates);
        public abstract bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled, int privilege, uint RFIDCardnumber, int numberOfFingers, byte[] templates, int rfidCustomID, int scheduleGroup, byte[] faceTemplates);
        /// <summary>
        /// Both overloads take a device id, while Restart() and UnlockDoor(delay, door) act on the
        /// connection's own device.
        /// </summary>
        public abstract bool Restart(string idDevice);
        public abstract bool UnlockDoor(string idDevice, int delay, int doorNumber, bool manualClosing);
        public abstract bool ReadCard();
        /// <summary>
        /// After the id come 30 ints: three per weekday from Sunday to Saturday (21), then three
        /// for each of three holidays (9).
        /// </summary>
        public abstract bool SetTimeZone(string idTimeZone, int Sun1, int Sun2, int Sun3, int Mon1, int Mon2, int Mon3,
            int Tue1, int Tue2, int Tue3, int Wed1, int Wed2, int Wed3, int Thu1, int Thu2, int Thu3, int Fri1, int Fri2, int Fri3,
            int Sat1, int Sat2, int Sat3,
            int Hol1Time1, int Hol1Time2, int Hol1Time3, int Hol2Time1, int Hol2Time2, int Hol2Time3, int Hol3Time1, int Hol3Time2, int Hol3Time3);
        public abstract bool SetUserAuthorize(string idEmployee, string idTimeZone, int AuthorizeDoorId);
        /// <summary>
        /// Takes 24 settings, six per door for four doors: name, lock duration, punch time, sensor,
        /// status delay and lock flag.
        /// </summary>
        public abstract bool SetInBioConfigurations(string door1Name, string door2Name, string door3Name, string door4Name, int door1LockDuration, int door2LockDuration, int door3LockDuration, int door4LockDuration, int door1PunchTime, int door2PunchTime, int door3PunchTime, int door4PunchTime, string door1Sensor, string door2Sensor, string door3Sensor, string door4Sensor, int door1StatusDelay, int door2StatusDelay, int door3StatusDelay, int door4StatusDelay, bool door1Lock, bool door2Lock, bool door3Lock, bool door4Lock);
        public abstract string getDoorName();
        public abstract DataTable GetAllUserInfoInbioDoors(bool getFingerPrints, int doorsInBio);
        public abstract bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword, byte[] templateBytes, int versionFingerPrint);
        public abstract string getWorkCode(string workCodeId);
        public abstract string setWorkCode(string workCodeId, string workCodeName);
        public abstract string deleteWorkCode(string workCodeId);
        public abstract bool setInbioParameters(string value);
        public abstract bool setInbioEvents(string value);
        public abstract bool deleteInbioEvents(string value);
        public abstract bool CheckConnection();
        public abstract string ReadTag();
        public abstract bool WriteTag(string tagNumber);
        /// <summary>
        /// Unlike StartEnroll, this returns the captured data as bytes instead of a success flag.
        /// </summary>
        public abstract byte[] StartEnrollWithReturn(int userId, int fingerID);
        public abstract string ReadCardWithReturn();
        public abstract string ReadSystemInfo();
        public abstract string ReadConfig();
        public abstract bool SetConfigurations(bool dhcp, bool useServer, bool syncTime, string ipAddress, string gateway, string subnetMask, string serverIP, string port);
        public abstract bool setInbioMultiCard(string index, string doorId, string group1, string group2, string group3, string group4, string group5);
        public abstract bool deleteInbioMultiCard(string index, string group);
        public abstract bool SetPalm(int machineNumber, int dwEnrollNumber, int index, string template);
        /// <summary>
        /// The bool reports success, and the textual result comes back through the out parameter,
        /// which the implementation must assign on every path.
        /// </summary>
        public abstract bool InbioData(int type, string tableName, string data, string filter, string options, out string strResult);
    }
}
