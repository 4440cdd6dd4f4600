/*
 * Connects the program's device layer to a fingerprint terminal over the network by forwarding
 * calls to one AnvizT50Wrapper held in _anvizDevice. The constructor creates the wrapper and
 * subscribes to its events, so device punches surface as UserVerify and wrapper errors surface as
 * ErrorConnectingDevice. Working operations are connecting and disconnecting, reading and erasing
 * attendance records, adding and deleting users, reading and writing fingerprint templates, and
 * setting access periods. The remaining overrides either return a fixed value, throw
 * NotSupportedException, or throw into their own catch so the shared error path runs: set
 * _lastError, fill _lastErrorString, raise ErrorConnectingDevice. No method checks _connected
 * before calling the wrapper, so the wrapper's result or exception alone decides each outcome.
 */
using System;
using System.Collections;
using System.Data;
using System.Threading;
using AccessUtils;
using DeviceConnections;
using AnvizT50SDKWrapper;

namespace AnvizT50Connector
{
    /// <summary>
    /// Most state shared between methods lives in inherited fields. Only ConnectEthernet and
    /// Disconnect change _connected. Every failing call overwrites _lastError and _lastErrorString,
    /// so after several calls these two fields describe only the most recent failure.
    /// </summary>
    public class AnvizT50Connector:DeviceConnection
    {        
        /// <summary>
        /// The single wrapper instance for this connector, created once in the constructor and
        /// never replaced. Every device call and both event subscriptions go through it, so all
        /// operations on one connector share the same session.
        /// </summary>
        private AnvizT50Wrapper _anvizDevice;
        
        /// <summary>
        /// All configuration goes to the base class unchanged. Only machineNumber is used again
        /// here, to build the wrapper.
        /// </summary>
        public AnvizT50Connector(string idDevice,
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
        :base(idDevice,
              name,
              location,
              password,
              ip,
              serverIP,
              comPort,
              machineNumber,
              timerBufferInterval,
              anvizMode,
              timeDevice,
              accessDevice,
              deleteMovimentsAfterImport,
              isIntegrated,
              needCardConversion,
              needSentTwoCards,
              numberToAddTwoCards)
        {
            _deviceType = DevicesType.ANVIZT50;
            _timeTrackDeviceType = TimeTrackDevicesType.ANVIZT50; 
            // The wrapper receives the machine number as a decimal string, so machineNumber 3
            // becomes "3".
            _anvizDevice = new AnvizT50Wrapper(machineNumber.ToString());
            // Subscribing in the constructor, before any connect call, means movements or errors
            // the wrapper reports after connecting already have handlers attached.
            RegisterAnvizEvents();
            // Each connector starts with its own empty relation table. Nothing else in this class
            // reads or writes it.
            _kspIdDevRelations = new Hashtable();
        }

        #region Events
        /// <summary>
        /// Turns a movement reported by the wrapper into the base UserVerify event. Only the enroll
        /// number and the movement time are carried over. DeviceID and status are not forwarded.
        /// </summary>
        private void _anvizDevice_OnNewMoviment(object sender, string DeviceID, string enrollNumber, string status, DateTime movementDate)
        {
            // Convert.ToInt32 parses the enroll number text, so "0012" becomes 12. Non-numeric
            // text throws inside the event handler, since there is no try here. The trailing 0,
            // "-1" and -1 arguments fill the remaining event fields with fixed values, the same
            // for every movement.
            UserVerify(this,  new DeviceConnVerifyEventArgs(_idDevice,
                                                            _name,
                                                            _ip,
                                                            Convert.ToInt32(enrollNumber),
                                                            0,
                                                            movementDate,
                                                            0,
                                                           "-1",
                                                           "-1",
                                                           -1,
                                                           -1));
        }

        /// <summary>
        /// Wrapper errors take a different route from the connector's own failures. The error text
        /// comes directly from the wrapper instead of from GetStringFromLastError.
        /// </summary>
        private void _anvizDevice_OnError(object sender, string error, Exception occurredException)
        {
            _lastError = LastError.ANVIZT50_ERRORSTRING;
            // Because the string is copied from the wrapper, _lastErrorString can carry
            // device-specific detail that the ANVIZT50_ERRORSTRING code alone does not hold.
            _lastErrorString = error;
            ErrorConnectingDevice(this,new DeviceConnErrorEventArgs(_idDevice,_name,_ip,DateTime.Now,_lastErrorString));
        }


        /// <summary>
        /// Attaches both handlers. Calling this a second time would attach them twice, and each
        /// wrapper event would then be handled twice.
        /// </summary>
        private void RegisterAnvizEvents()
        {
            _anvizDevice.OnNewMoviment += new NewMovimentEventHandler(_anvizDevice_OnNewMoviment);
            _anvizDevice.OnError += new ErrorReceivedEventHandler(_anvizDevice_OnError);
        }

        /// <summary>
        /// Removal works with new delegate instances because C# delegates compare equal when they
        /// have the same target and method. This detaches the pair that RegisterAnvizEvents added.
        /// </summary>
        private void UnregisterAnvizEvents()
        {
            _anvizDevice.OnNewMoviment -= new NewMovimentEventHandler(_anvizDevice_OnNewMoviment);
            _anvizDevice.OnError -= new ErrorReceivedEventHandler(_anvizDevice_OnError);
        }
        #endregion
        
        #region Private operation
        /// <summary>
        /// Fills the "fingers" column of each row in place and returns the same table instance. A
        /// null input comes back as null without touching the device. Rows are handled one at a
        /// time, and the device is read once per user.
        /// </summary>
        private DataTable FillFingerPrintsDtUsersInfo(DataTable userInfoTable)
        {
            if (userInfoTable == null)
                return userInfoTable;

            foreach (DataRow dr in userInfoTable.Rows)
            {
                // A fresh finger table is built for every user, so no two rows share the same
                // table.
                DataTable fingerTable = AccessUtils.AccessUtils.GenerateFingerTable();
                // Each row must have a numeric dwEnrollNumber value. Otherwise Convert.ToInt32
                // throws, and the whole read fails in the caller's catch.
                int currentEnroll = Convert.ToInt32(dr["dwEnrollNumber"]);

                // Only the main finger slot is read. Backup templates written through
                // PerformSetEnrollData are not fetched back here.
                byte[] finger = _anvizDevice.GetTemplateFinger(currentEnroll, AnvizT50Wrapper.Figer.Main);

                // The finger table always holds exactly one row per user: index 0, an empty
                // string, 0, and the template bytes from the wrapper, whatever those bytes are.
                fingerTable.Rows.Add(new object[] {0, string.Empty, 0,finger});
                // The row stores a copy, so disposing the working table on the next line does not
                // affect the data kept in the row.
                dr["fingers"] = fingerTable.Copy();
                fingerTable.Dispose();

                // There is a fixed three-second pause after every user. Reading 20 users therefore
                // takes at least 60 seconds on top of the template reads, and the caller's thread
                // stays blocked the whole time.
                Thread.Sleep(3000);
            }
            return userInfoTable;
        }
        
        /// <summary>
        /// Converts the wrapper's user table into the program's user-information layout. A null
        /// source gives an empty table with the full schema. The source table is disposed at the
        /// end, so callers pass a copy.
        /// </summary>
        private DataTable BuildUserInfoTable(DataTable auxUserInfo)
        {
            DataTable userInfoTable = AccessUtils.AccessUtils.GenerateUserInformationTable();

            if (auxUserInfo == null)
                return userInfoTable;
            
            foreach (DataRow dr in auxUserInfo.Rows)
            {  
                // StaffID must convert to an int. A non-numeric value throws out of this method,
                // and GetAllUserInfo then returns null.
                int staffID = Convert.ToInt32(dr["StaffID"]);
                string name = dr["name"].ToString();
                string password =dr["password"].ToString();
                // The permission text is interpreted by AnvizT50Wrapper.GetBoolean. The resulting
                // flag fills two separate columns of the new row.
                bool accessPerm = AnvizT50Wrapper.GetBoolean(dr["accessPerm"].ToString());
               
                // The row has eleven values in schema order: staff id, name, password, 0, the
                // access flag, an empty string, an empty finger table, the access flag again, 0,
                // and two empty DataTables. FillFingerPrintsDtUsersInfo later replaces the finger
                // table.
                userInfoTable.Rows.Add(new object[] {staffID,
                                                     name,
                                                     password,
                                                     0,
                                                     accessPerm,
                                                     string.Empty,
                                                     AccessUtils.AccessUtils.GenerateFingerTable(),
                                                     accessPerm,
                                                     0,
                                                     new DataTable(),
                                                     new DataTable()});                
            }
            // The input table is consumed here. Both callers pass GetAllUserInfo().Copy(), so the
            // table the wrapper returned is never the one disposed.
            auxUserInfo.Dispose();
            return userInfoTable;
        }
        #endregion

        /// <summary>
        /// Opens the network session to _ip. Success sets _connected and raises ConnectedDevice. A
        /// false result from the wrapper and an exception from it both end in the same catch, which
        /// reports the error and returns false.
        /// </summary>
        public override bool ConnectEthernet()
        {                    
            try
            {                             
                if (_anvizDevice.ConnectNetwork(_ip))
                {
                    _connected = true;
                    ConnectedDevice(this,_idDevice);
                }
                else
                {
                    _connected = false;
                    // _connected has already been cleared at this point. Throwing sends a plain
                    // false result through the shared error path, so listeners get an
                    // ErrorConnectingDevice event for it too.
                    throw (new Exception());
                }               
                return _connected;            
            }
            catch (Exception)
            {
                _lastError = LastError.GIGATMS_CONNECT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }     
        }

        /// <summary>
        /// Reports success without opening a serial port or talking to the wrapper. _connected is
        /// left as it was.
        /// </summary>
        public override bool ConnectCOM()
        {      
            try
            {                    
                return true;           
            }
            catch (Exception)
            {
                _lastError = LastError.GIGATMS_CONNECT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }     
        }
        
        /// <summary>
        /// Closes the network session. It returns true only when the wrapper confirms the
        /// disconnect, and then raises DisconnectedDevice.
        /// </summary>
        public override bool Disconnect()
        {
            try
            {               
                if (_anvizDevice.DisconnectNetwork())
                {                    
                    _connected = false;
                    DisconnectedDevice(this,_idDevice);
                }
                else
                {
                    // A failed disconnect leaves the connector marked as connected. The throw then
                    // sends the failure through the same error path as an exception would.
                    _connected = true;
                    throw (new Exception());
                }               
                return true;            
            }
            catch (Exception)
            {
                _lastError = LastError.GIGATMS_DISCONNECT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }
        
        /// <summary>
        /// Only a full erase is possible. Passing byPeriod true goes straight to the error path,
        /// and the date range is never used.
        /// </summary>
        public override bool ClearLog(bool byPeriod, DateTime startDate, DateTime endDate)
        {           
            try
            {
                if (byPeriod)
                    throw (new Exception());
                // The wrapper's result is returned as is. A false from EraseAllRecords does not
                // raise an error event, because only exceptions reach the catch.
                return _anvizDevice.EraseAllRecords();
            }
            catch
            {
                _lastError = LastError.GIGATMS_CLEARLOG;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }       
        }
        
        /// <summary>
        /// Returns true without contacting the device.
        /// </summary>
        public override bool ClearAllData()
        {           
            try
            {
                return true;
            }
            catch
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }       
        }
        
        /// <summary>
        /// Returns true without contacting the device. timeZoneGMT is not used.
        /// </summary>
        public override bool SetDeviceTime(int timeZoneGMT)
        {           
            try
            {
                return true;
            }
            catch
            {
                _lastError = LastError.ANVIZT50_SETTIME;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }       
        }
        
        /// <summary>
        /// The overload without templates writes an empty byte array into the selected finger slot.
        /// </summary>
        public override bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword)
        {              
            return PerformSetEnrollData(dwEnrollNumber, dwBackupNumber, dwMachinePrivilege, dwEnrollData, dwPassword, new byte[0]);
        }

        public override bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword, byte[] templateBytes)
        {               
            return PerformSetEnrollData(dwEnrollNumber, dwBackupNumber, dwMachinePrivilege, dwEnrollData, dwPassword, templateBytes);
        }

        /// <summary>
        /// Writes one template to one of the two finger slots. The privilege, password and
        /// dwEnrollData arguments are not sent. Only the wrapper's result or an exception from it
        /// decides the return value.
        /// </summary>
        private bool PerformSetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword, byte[] templateBytes)
        {
            try
            {                
               AnvizT50Wrapper.Figer finger = AnvizT50Wrapper.Figer.Main;
               
                // Any nonzero backup number selects the backup slot. For example, 1, 9 and -1 all
                // map to Backup, and only 0 maps to Main.
                if (dwBackupNumber == 0)
                    finger = AnvizT50Wrapper.Figer.Main;
                else
                    finger = AnvizT50Wrapper.Figer.Backup;

               // A false from the wrapper is returned without an error event. Only exceptions set
               // INVALID_ENROLL_INFORMATION.
               return _anvizDevice.SetTemplateFinger(dwEnrollNumber, finger, templateBytes);
            }
            catch
            {
                _lastError = LastError.INVALID_ENROLL_INFORMATION;                
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));               
                return false;
            }
        }

        /// <summary>
        /// Face templates are not handled. Each call records an error, raises the event, and
        /// returns false.
        /// </summary>
        public override bool SetFace(int machineNumber, int dwEnrollNumber, int faceIndex, string strFaceData, int length)
        {
            try
            {
                throw (new Exception());                
            }
            catch
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// This overload always grants access, so a user written through it gets DefaultGroup.
        /// startTime and endTime are ignored.
        /// </summary>
        public override bool SetUserInfo(int dwEnrollNumber, string name, string password, int privilege, bool enabled, string RFIDCardnumber, string startTime, string endTime)
        {
            return PerformSetUserInfo(dwEnrollNumber, name, password, privilege, enabled, RFIDCardnumber, true);
        }
        
        /// <summary>
        /// This overload maps the caller's hasAccess flag to the device access type. The group and
        /// the time window are ignored.
        /// </summary>
        public override bool SetUserInfo(int dwEnrollNumber, string name, string password, int privilege, bool enabled, string RFIDCardnumber, bool hasAccess, string group, string startTime, string endTime)
        {              
            return PerformSetUserInfo(dwEnrollNumber, name, password, privilege, enabled, RFIDCardnumber, hasAccess);
        }
       
        /// <summary>
        /// Writes a user record to the device. The privilege, the enabled flag and the RFID card
        /// number are not sent. A false from the wrapper and an exception both end in the shared
        /// error path, which returns false.
        /// </summary>
        private bool PerformSetUserInfo(int dwEnrollNumber, string name, string password, int privilege, bool enabled, string RFIDCardnumber, bool hasAccess)
        {
            // There are only two access outcomes: hasAccess true gives DefaultGroup and false
            // gives NoAccess.
            AnvizT50Wrapper.AccessTypes access = AnvizT50Wrapper.AccessTypes.DefaultGroup;
            if (hasAccess)
                access = AnvizT50Wrapper.AccessTypes.DefaultGroup;
            else
                access = AnvizT50Wrapper.AccessTypes.NoAccess;

            // Names longer than ten characters are cut to their first ten, so "Maria Fernanda"
            // becomes "Maria Fern". This runs before the try, so a null name throws to the caller
            // and no error event is raised.
            if (name.Length > 10)
                name = name.Substring(0, 10);

            try
            {
                // The enroll number is sent as a decimal string, and the Wiegand type is always
                // Normal.
                if (_anvizDevice.AddModifyUserInfo(dwEnrollNumber.ToString(), name, password, access, AnvizT50Wrapper.WiegandTypes.Normal))
                {
                    return true;
                }
                else
                {
                    throw (new Exception());
                }                
            }
            catch (Exception)
            {
                _lastError = LastError.VALID_USER_INFORMATION;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Returns an empty table with the user-information schema for any enroll number. The
        /// device is not queried.
        /// </summary>
        public override DataTable GetUserInfo(int dwEnrollNumber)
        {
            try
            {
                DataTable dt = AccessUtils.AccessUtils.GenerateUserInformationTable();
                return dt;
            }
            catch
            {
                _lastError = LastError.ANVIZT50_USERINFO;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return null;
            }
        }

        /// <summary>
        /// Always reads fingerprints as well, so this costs at least three seconds per user. Any
        /// exception along the way gives null and one error event, not a partial table.
        /// </summary>
        public override DataTable GetAllUserInfo()
        {           
            try
            {                               
                // The copy is what BuildUserInfoTable disposes, so the wrapper's own table is left
                // untouched.
                DataTable userInfoTable = BuildUserInfoTable(_anvizDevice.GetAllUserInfo().Copy());
                userInfoTable = FillFingerPrintsDtUsersInfo(userInfoTable);
               
                return userInfoTable;
            }
            catch (Exception)
            {
                _lastError = LastError.ANVIZT50_GETALLUSERINFO;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return null;
            }
        }
        
        /// <summary>
        /// The face and palm flags are ignored. With getFingerPrints false, each row keeps the
        /// empty finger table and no per-user pause happens.
        /// </summary>
        public override DataTable GetAllUserInfo(bool getFingerPrints, bool getFaces, bool getPalm)
        {             
            try
            {
                DataTable userInfoTable = BuildUserInfoTable(_anvizDevice.GetAllUserInfo().Copy());

                if (getFingerPrints)
                    userInfoTable = FillFingerPrintsDtUsersInfo(userInfoTable);

                return userInfoTable;
            }
            catch (Exception)
            {
                _lastError = LastError.ANVIZT50_GETALLUSERINFO;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return null;
            }          
        }

        /// <summary>
        /// Returns -1 for every dwInfo value without contacting the device. The catch returns the
        /// same value.
        /// </summary>
        public override int GetDeviceInfo(int dwInfo)
        {
            try
            {
                return -1;
            }
            catch
            {
                _lastError = LastError.ANVIZT50_DEVINFO;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return -1;
            }
        }
        
        /// <summary>
        /// The byPeriod and date arguments are ignored, so all records are always read. Callers
        /// always get a table: a table with no columns, or a null, is replaced by an empty
        /// general-log table, and so is a failure.
        /// </summary>
        public override DataTable GetGeneralLogData(bool byPeriod, DateTime startDate, DateTime endDate)
        {           
            try
            {
                DataTable t = _anvizDevice.GetAllRecords();
                // A table that has columns but no rows counts as valid and is returned as is. Only
                // a schema-less result is swapped for the standard empty layout.
                if (t != null && t.Columns.Count != 0)
                    return t;
                else
                    return AccessUtils.AccessUtils.GenerateGeneralLogTable();          
            }
            catch(Exception)
            {
                _lastError = LastError.GIGATMS_GETGENLOG;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                // Failure still returns an empty log table instead of null, so callers cannot tell
                // an error from an empty log without checking _lastError or listening for the
                // event.
                return AccessUtils.AccessUtils.GenerateGeneralLogTable();
            }      
        }
    
        /// <summary>
        /// Returns true without starting anything. Movements arrive only through the wrapper's
        /// OnNewMoviment event.
        /// </summary>
        public override bool StartRealTimeReads()
        {            
            return true;
        }
        
        /// <summary>
        /// Returns true without stopping anything. The wrapper event subscription stays in place.
        /// </summary>
        public override bool StopRealTimeReads()
        {  
                return true;
        }
        
        /// <summary>
        /// Sends three access windows to the device in the order start1, stop1, start2, stop2,
        /// start3, stop3. Each DateTime is turned into text by ConvertTimeToString. The wrapper's
        /// result is returned, and only exceptions raise the error event.
        /// </summary>
        public override bool SetAccessPeriodOfTime(DateTime startTime1, DateTime stopTime1, DateTime startTime2, DateTime stopTime2, DateTime startTime3, DateTime stopTime3)
        {

            try
            {
                return _anvizDevice.SetAccessPeriodOfTime(ConvertTimeToString(startTime1), ConvertTimeToString(stopTime1), ConvertTimeToString(startTime2), ConvertTimeToString(stopTime2), ConvertTimeToString(startTime3), ConvertTimeToString(stopTime3));                
            }
            catch
            {
                _lastError = LastError.ANVIZT50_SETUSERPERWD;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Throws into its own catch, so ErrorConnectingDevice fires and _lastError is set, yet the
        /// caller still receives true. Listeners see an error for a call that reports success.
        /// </summary>
        public override bool SetUserTZ(int enrollNumber, ArrayList timeZoneIds)
        {
            try
            {
                throw (new Exception());             
            }
            catch
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true; //Access Device não tem configuração de grupo etc
            }
        }
        
        /// <summary>
        /// Follows the same pattern: the error event fires and true is returned. The enable flag is
        /// never sent.
        /// </summary>
        public override bool EnableUser(int enrollNumber, bool enable)
        {
            try
            {
                throw (new Exception());                
            }
            catch
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true; //Access Device não tem configuração de grupo etc
            }
        }

        /// <summary>
        /// Group assignment is not sent to the device. The error event fires and the method returns
        /// true.
        /// </summary>
        public override bool SetUserGroup(int enrollNumber, string idGroup, int userGroup)
        {
            try
            {
                throw (new Exception());
            }
            catch
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true; //Access Device não tem configuração de grupo etc
            }
        }

        /// <summary>
        /// Group time zones are ignored. The error event fires and the method returns true.
        /// </summary>
        public override bool SetGroupTZ(int groupId, ArrayList timeZoneIds)
        {
            try
            {
                throw (new Exception());
            }
            catch
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;//Access Device não tem configuração de grupo etc
            }
        }

        /// <summary>
        /// The weekly time-zone table is ignored. The error event fires and the method returns
        /// true.
        /// </summary>
        public override bool SetTZInfo(int timeZoneNumber, Hashtable weekTimeZone)
        {
            try
            {
                throw (new Exception());
            }
            catch
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true; //Access Device não tem configuração de grupo etc
            }
        }

        /// <summary>
        /// Reads records the wrapper treats as new. It applies the same rule as GetGeneralLogData:
        /// a missing or schema-less table, or a failure, becomes an empty general-log table.
        /// </summary>
        public override DataTable GetNewRecords()
        {
            try
            {
                DataTable t = _anvizDevice.GetNewRecords();
                if (t != null && t.Columns.Count != 0)
                    return t;
                else
                    return AccessUtils.AccessUtils.GenerateGeneralLogTable();

            }

            catch
            {
                _lastError = LastError.GIGATMS_GETGENLOG;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return AccessUtils.AccessUtils.GenerateGeneralLogTable();
            }
        }

        /// <summary>
        /// Direct fingerprint capture is not supported. Each call records an error, raises the
        /// event, and returns an empty string.
        /// </summary>
        public override string ReadFingerPrint()
        {
            try
            {
                throw (new Exception());
            }
            catch
            {
                _lastError = LastError.GIGATMS_CONNECT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return string.Empty;
            }
        }

        /// <summary>
        /// Follows the same failure path, but returns a new empty DataTable with no schema.
        /// </summary>
        public override DataTable ReadFingerPrintZKUSBv10()
        {
            try
            {
                throw (new Exception());
            }
            catch
            {
                _lastError = LastError.GIGATMS_CONNECT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return new DataTable();
            }      
        }
        
        /// <summary>
        /// Returns true without switching any relay. None of the arguments is used.
        /// </summary>
        public override bool SwitchRelay(string idDevice, int doorNumber, bool activate)
        {
            try
            {
                return true;
            }
            catch
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// There is no separate SDK initialisation. The call always ends in the error path with
        /// false.
        /// </summary>
        public override bool InitSDK()
        {
            try
            {
                throw (new Exception());                
            }
            catch
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }
        
        /// <summary>
        /// Restarting is not supported here. Each call records an error, raises the event, and
        /// returns false.
        /// </summary>
        public override bool Restart()
        {
            try
            {
                throw (new Exception());
             }
            catch 
            {
                _lastError = LastError.RESTART_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }
      
        /// <summary>
        /// Returns true without opening a door. The delay and the door number are ignored.
        /// </summary>
        public override bool UnlockDoor(int delay, int doorNumber)
        {
            try
            {
                return true;
             }
            catch  
            {
                _lastError = LastError.RESTART_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }
        
        /// <summary>
        /// dwBackupNumber is ignored. The call removes the whole user through DeleteUser, not just
        /// one finger slot. A false from the wrapper is returned without an error event.
        /// </summary>
        public override bool DeleteEnrollData(int dwEnrollnumber, int dwBackupNumber)
        {
            try
            {
                return _anvizDevice.DeleteUser(dwEnrollnumber.ToString());
            }
            catch  
            {
                _lastError = LastError.RESTART_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }
        
        /// <summary>
        /// Returns null on both paths, so callers get no enroll data from this device.
        /// </summary>
        public override DataTable GetEnrollDataStr(int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber)
        {            
            try
            {
                return null;               
            }
            catch
            {
                _lastError = LastError.ANVIZT50_GETENROLLDATA;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return null;
            }
        }
        
        /// <summary>
        /// Always fails through the error path and returns false.
        /// </summary>
        public override bool ClearAdministrators()
        {   
            try
            {
                throw (new Exception());              
            }
            catch
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Returns false without setting _lastError or raising an event, so a failure here leaves
        /// no trace for listeners.
        /// </summary>
        public override bool RefreshData()
        {
            try
            {
                throw (new Exception());
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The empty try means nothing runs. The catch is unreachable, and no card number is
        /// stored.
        /// </summary>
        public override void SetCardNumber(int index, uint cardNumber)
        {
            try
            {
                //Access Device não suporta esse recurso
            }
            catch
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
            }

        }

        /// <summary>
        /// Returns true without any device call, because movements are not buffered in this class.
        /// </summary>
        public override bool ReleaseMovimentsOnBuffer()
        {
            try
            {
                return true;
            }
            catch
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Always fails through the error path. The key is not removed from _kspIdDevRelations or
        /// from any other table.
        /// </summary>
        public override bool RemoveIDFromHashTable(string key)
        {
            try
            {
                throw (new Exception());
            }
            catch
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Identify mode is not available. Each call records an error and returns false.
        /// </summary>
        public override bool StartIdentifyMode()
        {
            try
            {
                throw (new Exception());
            }
            catch
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Device-side enrollment is not started. Each call records an error and returns false.
        /// </summary>
        public override bool StartEnroll(int userId, int fingerID)
        {
            try
            {
                throw (new Exception());
            }
            catch
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }
        
        /// <summary>
        /// The enable flag is ignored, and the device state does not change.
        /// </summary>
        public override bool EnableDevice(bool enable)
        {
            try
            {
                return true;//TMS rejeita o retorno falso; como o Access não suporta esse recurso é necessário retornar true.
            }
            catch
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }
        
        /// <summary>
        /// There is no pending operation to cancel, so the method returns true without any device
        /// call.
        /// </summary>
        public override bool CancelOperation()
        {
            try
            {
                return true;
            }
            catch
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }
        
        /// <summary>
        /// The firmware version is not read. Each call records ANVIZT50_FIRMWAREVERSION and returns
        /// an empty string.
        /// </summary>
        public override string FirmwareVersion()
        {
            try
            {
                throw (new Exception());                   
            }
            catch
            {
                _lastError = LastError.ANVIZT50_FIRMWAREVERSION;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return string.Empty;
            }
        }
       
        /// <summary>
        /// The product code is not read. Each call records ANVIZT50_PRODUCTCODE and returns an
        /// empty string.
        /// </summary>
        public override string ProductCode()
        {
            try
            {
                throw (new Exception());              
            }
            catch
            {
                _lastError = LastError.ANVIZT50_PRODUCTCODE;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return string.Empty;
            }
        }
        
        /// <summary>
        /// No beep is sent. delayMS is ignored, and each call records ANVIZT50_BEEP and returns
        /// false.
        /// </summary>
        public override bool Beep(int delayMS)
        {
            try
            {
                throw (new Exception());                
            }
            catch
            {
                _lastError = LastError.ANVIZT50_BEEP;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }            
        }
        
        /// <summary>
        /// The sound index is ignored, and nothing is played.
        /// </summary>
        public override bool PlaySound(int index)
        {
            try
            {
                return true;// TMS rejeita o retorno falso; como o Access não suporta esse recurso é necessário retornar true.
            }
            catch 
            {
                _lastError = LastError.ANVIZT50_PLAYSOUND;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }            
        }
        
        /// <summary>
        /// Nothing is sent to the display.
        /// </summary>
        public override bool ClearLCD()
        {
            try
            {
                return true;// TMS rejeita o retorno falso; como o Access não suporta esse recurso é necessário retornar true.          
            }
            catch 
            {
                _lastError = LastError.ANVIZT50_CLEARLCD;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }            
        }
        
        /// <summary>
        /// The row, column and text arguments are ignored.
        /// </summary>
        public override bool WriteToLCD(int row, int col, string text)
        {
            try
            {
                return true;// TMS rejeita o retorno falso; como o Access não suporta esse recurso é necessário retornar true.                
            }
            catch 
            {
                _lastError = LastError.ANVIZT50_WRITELCD;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }
        
        /// <summary>
        /// Status is not read. Each call records ANVIZT50_DEVSTATUS and returns -1 for any dwInfo.
        /// </summary>
        public override int GetDeviceStatus(int dwInfo)
        {                        
            try
            {
                throw (new Exception());               
            }
            catch
            {
                _lastError = LastError.ANVIZT50_DEVSTATUS;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return -1;
            }
        }
        
        /// <summary>
        /// Writes nothing: the name, the templates, the card and the face data are all dropped. The
        /// error event fires, but the caller still receives true. Callers that need the user on the
        /// device use SetUserInfo and SetEnrollData instead.
        /// </summary>
        public override bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled, int privilege, uint RFIDCardnumber, int numberOfFingers, byte[] templates, int rfidCustomID, byte[] faceTemplates)
        {
                try
                {
                    throw (new Exception());
                }
                catch
                {
                    _lastError = LastError.GIGATMS_ERROR;
                    _lastErrorString = GetStringFromLastError();
                    ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                    return true; //Access Device não tem configuração de grupo etc
                }
        }

        /// <summary>
        /// Behaves like the overload without scheduleGroup: nothing is written, the error event
        /// fires, and the method returns true.
        /// </summary>
        public override bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled, int privilege, uint RFIDCardnumber, int numberOfFingers, byte[] templates, int rfidCustomID, int scheduleGroup, byte[] faceTemplates)
        {
            try
            {
                throw (new Exception());
            }
            catch
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true; //Access Device não tem configuração de grupo etc
            }
        }

        /// <summary>
        /// This overload reports true even though nothing restarts. The parameterless Restart
        /// reports false for the same situation.
        /// </summary>
        public override bool Restart(string idDevice)
        {
            try
            {
                throw (new Exception());
            }
            catch (Exception ex)
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true; //Access Device não suporta esse recurso                    
            }
        }

        /// <summary>
        /// No door is opened. The error event fires, and the method returns true whatever the
        /// arguments are.
        /// </summary>
        public override bool UnlockDoor(string idDevice, int delay, int doorNumber, bool manualClosing)
        {
            try
            {
                throw (new Exception());
            }
            catch (Exception ex)
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;//Access Device não suporta esse recurso  
            }
        }

        /// <summary>
        /// Card reading is not supported. Each call records an error and returns false.
        /// </summary>
        public override bool ReadCard()
        {
            try
            {

                throw (new Exception());
            }
            catch
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// None of the thirty-one time values reaches the device. The error event fires, and the
        /// method returns true.
        /// </summary>
        public override bool SetTimeZone(string idTimeZone, int Sun1, int Sun2, int Sun3, int Mon1, int Mon2, int Mon3,
            int Tue1, int Tue2, int Tue3, int Wed1, int Wed2, int Wed3, int Thu1, int Thu2, int Thu3, int Fri1, int Fri2, int Fri3,
            int Sat1, int Sat2, int Sat3,
            int Hol1Time1, int Hol1Time2, int Hol1Time3, int Hol2Time1, int Hol2Time2, int Hol2Time3, int Hol3Time1, int Hol3Time2, int Hol3Time3)
        {
            try
            {

                throw (new Exception());
            }
            catch (Exception ex)
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;//Access Device não suporta esse recurso de estar alterando time zones
            }
        }

        /// <summary>
        /// The authorization is not written. The error event fires, and the method returns true.
        /// </summary>
        public override bool SetUserAuthorize(string idEmployee, string idTimeZone, int AuthorizeDoorId)
        {
            try
            {

                throw (new Exception());
            }
            catch (Exception ex)
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;//Access Device não suporta esse recurso de estar alterando time zones
            }
        }

        /// <summary>
        /// Unlike the try-and-catch stubs, this throws NotSupportedException straight to the
        /// caller. No error event fires, and _lastError is not changed.
        /// </summary>
        public override bool SetInBioConfigurations(string door1Name, string door2Name, string door3Name, string door4Name, int door1LockDuration, int door2LockDuration, int door3LockDuration, int door4LockDuration, int door1PunchTime, int door2PunchTime, int door3PunchTime, int door4PunchTime, string door1Sensor, string door2Sensor, string door3Sensor, string door4Sensor, int door1StatusDelay, int door2StatusDelay, int door3StatusDelay, int door4StatusDelay, bool door1Lock, bool door2Lock, bool door3Lock, bool door4Lock)
        {
           throw new System.NotSupportedException();
        }

        /// <summary>
        /// This method and the InBio user read below also throw NotSupportedException to the caller
        /// without raising an event.
        /// </summary>
        public override string getDoorName()
        {
            throw new System.NotSupportedException();
        }

        public override DataTable GetAllUserInfoInbioDoors(bool getFingerPrints, int doorsInBio)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// This versioned overload does not reach PerformSetEnrollData. It always records an error
        /// and returns false, while the two overloads above do write templates.
        /// </summary>
        public override bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword, byte[] templateBytes, int versionFingerPrint)
        {
            try
            {
                throw (new Exception());
            }
            catch
            {
                _lastError = LastError.GIGATMS_CONNECT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// All three work-code methods throw NotSupportedException directly. Callers must catch it,
        /// because no event reports it.
        /// </summary>
        public override string getWorkCode(string workCodeId)
        {
            throw new System.NotSupportedException();
        }

        public override string setWorkCode(string workCodeId, string workCodeName)
        {
            throw new System.NotSupportedException();
        }

        public override string deleteWorkCode(string workCodeId)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// The three InBio parameter and event methods throw NotSupportedException to the caller in
        /// the same way.
        /// </summary>
        public override bool setInbioParameters(string value)
        {
            throw new System.NotSupportedException();
        }

        public override bool setInbioEvents(string value)
        {
            throw new System.NotSupportedException();
        }

        public override bool deleteInbioEvents(string value)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Returns true without checking _connected or the device, so it reports a connection even
        /// after a failed ConnectEthernet.
        /// </summary>
        public override bool CheckConnection()
        {
            return true; //Nao tem essa implementação aqui
        }

        /// <summary>
        /// Tag reading is not supported. Each call records an error and returns an empty string.
        /// </summary>
        public override string ReadTag()
        {
            try
            {
                throw (new Exception());
            }
            catch
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return "";
            }
        }

        /// <summary>
        /// Tag writing is not supported. The tag number is ignored, and the call returns false
        /// after the error event.
        /// </summary>
        public override bool WriteTag(string tagNumber)
        {
            try
            {
                throw (new Exception());
            }
            catch
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// No enrollment runs, so no template comes back. Callers receive null after the error
        /// event.
        /// </summary>
        public override byte[] StartEnrollWithReturn(int userId, int fingerID)
        {
            try
            {
                throw (new Exception());
            }
            catch
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return null;
            }
        }

        /// <summary>
        /// No card is read. Each call records an error and returns an empty string.
        /// </summary>
        public override string ReadCardWithReturn()
        {
            try
            {
                throw (new Exception());
            }
            catch
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return "";
            }
        }

        /// <summary>
        /// System information is not read. Each call records an error and returns an empty string.
        /// </summary>
        public override string ReadSystemInfo()
        {
            try
            {
                throw (new Exception());
            }
            catch
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return "";
            }
        }

        /// <summary>
        /// The configuration is not read. Each call records an error and returns an empty string.
        /// </summary>
        public override string ReadConfig()
        {
            try
            {
                throw (new Exception());
            }
            catch
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return "";
            }
        }

        /// <summary>
        /// None of the network settings is applied. The error event fires, but true is returned.
        /// </summary>
        public override bool SetConfigurations(bool dhcp, bool useServer, bool syncTime, string ipAddress, string gateway, string subnetMask, string serverIP, string port)
        {
            try
            {
                throw (new Exception());
            }
            catch
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <summary>
        /// Multi-card groups are not written. The error event fires, and the method returns true.
        /// </summary>
        public override bool setInbioMultiCard(string index, string doorId, string group1, string group2, string group3, string group4, string group5)
        {
            try
            {
                throw (new Exception());
            }
            catch
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <summary>
        /// Nothing is deleted. The error event fires, and the method returns true.
        /// </summary>
        public override bool deleteInbioMultiCard(string index, string group)
        {
            try
            {
                throw (new Exception());
            }
            catch
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <summary>
        /// Palm templates are not written. Each call records an error and returns false.
        /// </summary>
        public override bool SetPalm(int machineNumber, int dwEnrollNumber, int index, string template)
        {
            try
            {
                throw (new Exception());
            }
            catch
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override bool InbioData(int type, string tableName, string data, string filter, string options, out string strResult)
        {
            // The out parameter is assigned before the try because C# requires it to be set on
            // every return path. Callers always get an empty string back.
            strResult = "";
            try
            {
                throw (new Exception());
            }
            catch
            {
                _lastError = LastError.GIGATMS_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

    }
}
