// Stand-in for the Anviz T50 SDK and the device behind it: it keeps the terminal's memory in this process and opens no network connection.
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Net;

namespace AnvizT50SDKWrapper
{
    public delegate void NewMovimentEventHandler(object sender, string DeviceID, string enrollNumber, string status, DateTime movementDate);
    public delegate void ErrorReceivedEventHandler(object sender, string error, Exception occurredException);

    public class AnvizT50Wrapper
    {
        public enum Figer { Main, Backup }
        public enum AccessTypes { NoAccess, DefaultGroup }
        public enum WiegandTypes { Normal }

        private class Device
        {
            public DataTable Users = NewUserTable();
            public Hashtable Templates = new Hashtable();
            public DataTable Records = AccessUtils.AccessUtils.GenerateGeneralLogTable();
            public int ReadRecords;
            public TimeSpan[] AccessPeriods;
            public ArrayList Connected = new ArrayList();
        }

        private static Hashtable _devices = new Hashtable();

        private string _deviceID;
        private Device _device;

        public event NewMovimentEventHandler OnNewMoviment;
        public event ErrorReceivedEventHandler OnError;

        public AnvizT50Wrapper(string deviceID)
        {
            _deviceID = deviceID;
            _device = GetDevice(deviceID);
        }

        private static Device GetDevice(string deviceID)
        {
            lock (_devices)
            {
                Device device = (Device)_devices[deviceID];
                if (device == null)
                {
                    device = new Device();
                    _devices[deviceID] = device;
                }
                return device;
            }
        }

        private static DataTable NewUserTable()
        {
            DataTable users = new DataTable("users");
            users.Columns.Add("StaffID", typeof(string));
            users.Columns.Add("name", typeof(string));
            users.Columns.Add("password", typeof(string));
            users.Columns.Add("accessPerm", typeof(string));
            users.PrimaryKey = new DataColumn[] { users.Columns["StaffID"] };
            return users;
        }

        private static string TemplateKey(string staffID, Figer finger)
        {
            return staffID + "/" + finger;
        }

        private bool IsConnected()
        {
            lock (_device)
            {
                if (_device.Connected.Contains(this))
                    return true;
            }
            ErrorReceivedEventHandler handler = OnError;
            if (handler != null)
                handler(this, "The device " + _deviceID + " is not connected.", null);
            return false;
        }

        public static bool GetBoolean(string value)
        {
            return value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Success here depends only on the string parsing as an IP address, because no terminal is
        /// contacted. A real connection to an address with no device behind it would fail instead.
        /// </summary>
        public bool ConnectNetwork(string ip)
        {
            IPAddress address;
            if (!IPAddress.TryParse(ip, out address))
                return false;

            lock (_device)
            {
                if (!_device.Connected.Contains(this))
                    _device.Connected.Add(this);
            }
            return true;
        }

        public bool DisconnectNetwork()
        {
            lock (_device)
            {
                _device.Connected.Remove(this);
            }
            return true;
        }

        public DataTable GetAllUserInfo()
        {
            if (!IsConnected())
                return null;

            lock (_device)
            {
                return _device.Users.Copy();
            }
        }

        public bool AddModifyUserInfo(string staffID, string name, string password, AccessTypes access, WiegandTypes wiegand)
        {
            if (!IsConnected())
                return false;

            object[] values = new object[] { staffID, name, password, access == AccessTypes.DefaultGroup ? "1" : "0" };
            lock (_device)
            {
                DataRow user = _device.Users.Rows.Find(staffID);
                if (user == null)
                    _device.Users.Rows.Add(values);
                else
                    user.ItemArray = values;
            }
            return true;
        }

        public bool DeleteUser(string staffID)
        {
            if (!IsConnected())
                return false;

            lock (_device)
            {
                DataRow user = _device.Users.Rows.Find(staffID);
                if (user == null)
                    return false;

                _device.Users.Rows.Remove(user);
                _device.Templates.Remove(TemplateKey(staffID, Figer.Main));
                _device.Templates.Remove(TemplateKey(staffID, Figer.Backup));
            }
            return true;
        }

        public bool SetTemplateFinger(int staffID, Figer finger, byte[] template)
        {
            if (!IsConnected())
                return false;

            lock (_device)
            {
                if (_device.Users.Rows.Find(staffID.ToString()) == null)
                    return false;

                _device.Templates[TemplateKey(staffID.ToString(), finger)] = (byte[])template.Clone();
            }
            return true;
        }

        public byte[] GetTemplateFinger(int staffID, Figer finger)
        {
            if (!IsConnected())
                return null;

            lock (_device)
            {
                byte[] template = (byte[])_device.Templates[TemplateKey(staffID.ToString(), finger)];
                if (template == null)
                    return null;
                return (byte[])template.Clone();
            }
        }

        public DataTable GetAllRecords()
        {
            if (!IsConnected())
                return null;

            lock (_device)
            {
                return _device.Records.Copy();
            }
        }

        public DataTable GetNewRecords()
        {
            if (!IsConnected())
                return null;

            lock (_device)
            {
                DataTable records = AccessUtils.AccessUtils.GenerateGeneralLogTable();
                for (int i = _device.ReadRecords; i < _device.Records.Rows.Count; i++)
                    records.ImportRow(_device.Records.Rows[i]);
                _device.ReadRecords = _device.Records.Rows.Count;
                return records;
            }
        }

        public bool EraseAllRecords()
        {
            if (!IsConnected())
                return false;

            lock (_device)
            {
                _device.Records.Clear();
                _device.ReadRecords = 0;
            }
            return true;
        }

        public bool SetAccessPeriodOfTime(string startTime1, string stopTime1, string startTime2, string stopTime2, string startTime3, string stopTime3)
        {
            if (!IsConnected())
                return false;

            string[] times = new string[] { startTime1, stopTime1, startTime2, stopTime2, startTime3, stopTime3 };
            TimeSpan[] periods = new TimeSpan[times.Length];
            for (int i = 0; i < times.Length; i++)
                periods[i] = DateTime.ParseExact(times[i], "HH:mm", CultureInfo.InvariantCulture).TimeOfDay;

            lock (_device)
            {
                _device.AccessPeriods = periods;
            }
            return true;
        }

        public static void Punch(string deviceID, string enrollNumber, string status, DateTime movementDate)
        {
            Device device = GetDevice(deviceID);
            ArrayList connected;
            lock (device)
            {
                device.Records.Rows.Add(new object[] { Convert.ToInt32(enrollNumber), 0, Convert.ToInt32(status), movementDate });
                connected = new ArrayList(device.Connected);
            }

            foreach (AnvizT50Wrapper wrapper in connected)
            {
                NewMovimentEventHandler handler = wrapper.OnNewMoviment;
                if (handler != null)
                    handler(wrapper, deviceID, enrollNumber, status, movementDate);
            }
        }
    }
}
