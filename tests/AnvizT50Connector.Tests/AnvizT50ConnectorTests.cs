/*
 * These tests drive AnvizT50Connector through its DeviceConnection base against the in-process
 * stub device, and record every connector event in lists so that each test can check what was
 * raised and in what order. The stub keeps one device per ID in a static table, and the connector
 * addresses that device by the machine number as a string. Each test therefore uses its own
 * machine number, so that users, templates and records left by one test are not seen by another.
 * The static AnvizT50Wrapper.Punch stands in for a finger placed on the terminal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using AnvizT50SDKWrapper;
using DeviceConnections;
using Xunit;

namespace AnvizT50Connector.Tests
{
    public class AnvizT50ConnectorTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so these lists start empty in every
        /// test.
        /// </summary>
        private List<string> _connected = new List<string>();
        private List<string> _disconnected = new List<string>();
        private List<DeviceConnErrorEventArgs> _errors = new List<DeviceConnErrorEventArgs>();
        private List<DeviceConnVerifyEventArgs> _verifies = new List<DeviceConnVerifyEventArgs>();

        /// <summary>
        /// The device ID is machineNumber.ToString(), which is why Punch("103") and new
        /// AnvizT50Wrapper("106") below reach the same stub device as the connector.
        /// </summary>
        private DeviceConnection CreateConnector(int machineNumber, string ip)
        {
            DeviceConnection connector = new AnvizT50Connector(machineNumber.ToString(), "T50", "Entrance", 0, ip, "127.0.0.1", 0, machineNumber, 0, 0,
                                                               true, true, false, false, false, false, 0);
            connector.OnConnectedDevice += delegate(object sender, string idDevice) { _connected.Add(idDevice); };
            connector.OnDisconnectedDevice += delegate(object sender, string idDevice) { _disconnected.Add(idDevice); };
            connector.OnErrorConnectingDevice += delegate(object sender, DeviceConnErrorEventArgs e) { _errors.Add(e); };
            connector.OnUserVerify += delegate(object sender, DeviceConnVerifyEventArgs e) { _verifies.Add(e); };
            return connector;
        }

        private DeviceConnection Connect(int machineNumber)
        {
            DeviceConnection connector = CreateConnector(machineNumber, "127.0.0.1");
            Assert.True(connector.ConnectEthernet());
            return connector;
        }

        [Fact]
        public void ConnectAndDisconnectRaiseTheirEvents()
        {
            DeviceConnection connector = Connect(101);
            Assert.True(connector.Disconnect());

            Assert.Equal(new string[] { "101" }, _connected);
            Assert.Equal(new string[] { "101" }, _disconnected);
            Assert.Empty(_errors);
        }

        [Fact]
        public void ConnectWithAnEmptyIpFailsWithTheConnectMessage()
        {
            DeviceConnection connector = CreateConnector(102, string.Empty);

            Assert.False(connector.ConnectEthernet());
            Assert.Empty(_connected);
            // An empty string fails IPAddress.TryParse in the stub without raising OnError, so the
            // only error is the connector's own message.
            Assert.Equal("Could not connect to the device.", Assert.Single(_errors).Error);
        }

        [Fact]
        public void PunchReachesTheHostAsUserVerify()
        {
            Connect(103);
            DateTime date = new DateTime(2026, 12, 10, 8, 30, 0);

            AnvizT50Wrapper.Punch("103", "42", "0", date);

            DeviceConnVerifyEventArgs verify = Assert.Single(_verifies);
            Assert.Equal("103", verify.IdDevice);
            Assert.Equal(42, verify.EnrollNumber);
            Assert.Equal(date, verify.Date);
        }

        [Fact]
        public void CallBeforeConnectingFailsWithTheDeviceText()
        {
            DeviceConnection connector = CreateConnector(104, "127.0.0.1");

            // The stub's "The device 104 is not connected." text is passed on for ClearLog.
            Assert.False(connector.ClearLog(false, DateTime.MinValue, DateTime.MaxValue));
            Assert.Contains("not connected", Assert.Single(_errors).Error);

            Assert.Null(connector.GetAllUserInfo(false, false, false));
            // Only the last error is checked, because the stub's not-connected text may come ahead
            // of the connector's own message.
            Assert.Equal("Could not read the users from the device.", _errors[_errors.Count - 1].Error);
        }

        [Fact]
        public void UploadedUsersComeBackWithCutNameAccessAndMainTemplate()
        {
            DeviceConnection connector = Connect(105);
            // The two users go through different SetUserInfo overloads, and the test expects the
            // first to grant access and the second, with its extra false argument, not to.
            Assert.True(connector.SetUserInfo(1, "Maria Aparecida", "1234", 0, true, string.Empty, string.Empty, string.Empty));
            Assert.True(connector.SetUserInfo(2, "Joao", string.Empty, 0, true, string.Empty, false, string.Empty, string.Empty, string.Empty));
            // Finger number 0 is stored as the stub's Main template; the test at 377 shows that 1
            // becomes Backup.
            Assert.True(connector.SetEnrollData(1, 0, 0, string.Empty, 0, new byte[] { 1, 2, 3 }));
            Assert.True(connector.SetEnrollData(2, 0, 0, string.Empty, 0, new byte[] { 4, 5 }));

            DataTable users = connector.GetAllUserInfo();
            DataRow maria = users.Select("dwEnrollNumber = 1")[0];
            DataRow joao = users.Select("dwEnrollNumber = 2")[0];
            // The name is cut to its first ten characters: "Maria Aparecida" becomes "Maria Apar".
            Assert.Equal("Maria Apar", maria["name"]);
            Assert.True((bool)maria["hasAccess"]);
            Assert.False((bool)joao["hasAccess"]);
            Assert.Equal(new byte[] { 1, 2, 3 }, (byte[])((DataTable)maria["fingers"]).Rows[0]["template"]);
            Assert.Equal(new byte[] { 4, 5 }, (byte[])((DataTable)joao["fingers"]).Rows[0]["template"]);

            // With all three flags false the users still come back, each with a fingers table that
            // has no rows.
            DataTable withoutFingers = connector.GetAllUserInfo(false, false, false);
            Assert.Equal(2, withoutFingers.Rows.Count);
            Assert.Empty(((DataTable)withoutFingers.Rows[0]["fingers"]).Rows);
        }

        [Fact]
        public void SetEnrollDataWithBackupNumberKeepsTheMainTemplate()
        {
            DeviceConnection connector = Connect(106);
            connector.SetUserInfo(1, "Ana", string.Empty, 0, true, string.Empty, string.Empty, string.Empty);
            connector.SetEnrollData(1, 0, 0, string.Empty, 0, new byte[] { 1 });

            Assert.True(connector.SetEnrollData(1, 1, 0, string.Empty, 0, new byte[] { 2 }));

            // A second wrapper on ID "106" shares the stub's memory with the connector, but it
            // must connect before reading, or GetTemplateFinger gives null.
            AnvizT50Wrapper device = new AnvizT50Wrapper("106");
            device.ConnectNetwork("127.0.0.1");
            Assert.Equal(new byte[] { 1 }, device.GetTemplateFinger(1, AnvizT50Wrapper.Figer.Main));
            Assert.Equal(new byte[] { 2 }, device.GetTemplateFinger(1, AnvizT50Wrapper.Figer.Backup));
        }

        [Fact]
        public void DeleteEnrollDataRemovesTheUser()
        {
            DeviceConnection connector = Connect(107);
            connector.SetUserInfo(1, "Ana", string.Empty, 0, true, string.Empty, string.Empty, string.Empty);

            // Deleting finger 0 removes the whole user, and with it both templates. A second
            // delete fails because the stub's DeleteUser finds no row.
            Assert.True(connector.DeleteEnrollData(1, 0));
            Assert.Empty(connector.GetAllUserInfo(false, false, false).Rows);
            Assert.False(connector.DeleteEnrollData(1, 0));
        }

        [Fact]
        public void LogIsDownloadedWholeOrNewAndCleared()
        {
            DeviceConnection connector = Connect(108);
            AnvizT50Wrapper.Punch("108", "1", "0", new DateTime(2026, 12, 10, 8, 0, 0));
            // The stub's per-device read cursor makes each GetNewRecords call return only rows
            // added since the previous call, so the second call sees only the 9:00 punch.
            Assert.Single(connector.GetNewRecords().Rows);

            AnvizT50Wrapper.Punch("108", "2", "1", new DateTime(2026, 12, 10, 9, 0, 0));
            DataRow newRecord = (DataRow)Assert.Single(connector.GetNewRecords().Rows);
            // Punch converts the enroll number "2" and the status "1" to the integers checked
            // here.
            Assert.Equal(2, newRecord["dwEnrollNumber"]);
            Assert.Equal(1, newRecord["dwInOutMode"]);

            Assert.Equal(2, connector.GetGeneralLogData(false, DateTime.MinValue, DateTime.MaxValue).Rows.Count);
            // A ranged clear is refused and leaves both rows in place. Only clearing the whole log
            // succeeds, since the stub can only erase all records.
            Assert.False(connector.ClearLog(true, new DateTime(2026, 12, 10, 8, 30, 0), DateTime.MaxValue));
            Assert.Equal(2, connector.GetGeneralLogData(false, DateTime.MinValue, DateTime.MaxValue).Rows.Count);
            Assert.True(connector.ClearLog(false, DateTime.MinValue, DateTime.MaxValue));
            Assert.Empty(connector.GetGeneralLogData(false, DateTime.MinValue, DateTime.MaxValue).Rows);
        }

        [Fact]
        public void SetAccessPeriodOfTimeIsAcceptedByTheDevice()
        {
            DeviceConnection connector = Connect(109);

            // The stub parses each time with the "HH:mm" format and would throw on any other form.
            // Passing therefore shows the connector sends hours and minutes, and 19:30 checks that
            // minutes are carried.
            Assert.True(connector.SetAccessPeriodOfTime(new DateTime(2026, 1, 1, 8, 0, 0), new DateTime(2026, 1, 1, 12, 0, 0),
                                                        new DateTime(2026, 1, 1, 13, 0, 0), new DateTime(2026, 1, 1, 18, 0, 0),
                                                        new DateTime(2026, 1, 1, 19, 30, 0), new DateTime(2026, 1, 1, 22, 0, 0)));
            Assert.Empty(_errors);
        }

        [Fact]
        public void OperationsTheT50LacksAnswerAsTheConnectorSays()
        {
            DeviceConnection connector = Connect(110);

            // Beep and FirmwareVersion fail with the connector's messages. ClearLCD and PlaySound
            // report success without adding a third error.
            Assert.False(connector.Beep(100));
            Assert.Equal("Could not beep the device.", _errors[0].Error);
            Assert.Equal(string.Empty, connector.FirmwareVersion());
            Assert.Equal("Could not read the device's firmware version.", _errors[1].Error);

            Assert.True(connector.ClearLCD());
            Assert.True(connector.PlaySound(1));
            Assert.Equal(2, _errors.Count);
        }
    }
}
