/*
 * A console demo that drives one device connection from start to finish. It attaches
 * console-printing handlers to the connection's four events, connects over Ethernet and stops if
 * that fails. It then writes two users and their enroll data, records two punches through the
 * static wrapper and prints the users and the attendance log from the returned tables. Finally it
 * deletes one enrollment and disconnects. Every step except the punches goes through the single
 * DeviceConnection reference.
 */
using System;
using System.Data;
using AnvizT50SDKWrapper;
using DeviceConnections;

namespace AnvizT50Example
{
    public class Program
    {
        public static void Main(string[] args)
        {
            // The 17 arguments line up with DeviceConnection's constructor: id "1", name,
            // location, password 0, device and server address, COM port 0, machine number 1, then
            // two true and four false flags and a final 0.
            DeviceConnection device = new AnvizT50Connector.AnvizT50Connector("1", "T50 Entrance", "Reception", 0, "127.0.0.1", "127.0.0.1", 0, 1, 0, 0,
                                                                              true, true, false, false, false, false, 0);
            // Handlers are attached before ConnectEthernet so that any event raised during the
            // connect call reaches them.
            device.OnConnectedDevice += new ConnectedDeviceEventHandler(Device_OnConnectedDevice);
            device.OnDisconnectedDevice += new DisconnectedDeviceEventHandler(Device_OnDisconnectedDevice);
            device.OnErrorConnectingDevice += new ErrorConnectingDeviceEventHandler(Device_OnErrorConnectingDevice);
            device.OnUserVerify += new UserVerifyEventHandler(Device_OnUserVerify);

            // A failed connect returns here, before any write, so Disconnect is needed only on the
            // success path.
            if (!device.ConnectEthernet())
                return;

            device.SetUserInfo(1, "Maria Aparecida Santos", "1234", 0, true, string.Empty, string.Empty, string.Empty);
            // This is the ten-argument overload, which adds hasAccess (false here) and group
            // (empty) to the eight used on the line above.
            device.SetUserInfo(2, "Joao Silva", string.Empty, 0, true, string.Empty, false, string.Empty, string.Empty, string.Empty);
            device.SetEnrollData(1, 0, 0, string.Empty, 0, new byte[] { 0x4D, 0x61, 0x72, 0x69, 0x61 });
            device.SetEnrollData(2, 0, 0, string.Empty, 0, new byte[] { 0x4A, 0x6F, 0x61, 0x6F });

            AnvizT50Wrapper.Punch("1", "1", "0", DateTime.Now);
            AnvizT50Wrapper.Punch("1", "2", "1", DateTime.Now);

            Console.WriteLine("Users:");
            foreach (DataRow user in device.GetAllUserInfo().Rows)
            {
                DataTable fingers = (DataTable)user["fingers"];
                byte[] template = (byte[])fingers.Rows[0]["template"];
                // BitConverter.ToString prints the bytes as hyphen-separated hex, e.g. {0x01,
                // 0xAB} becomes "01-AB".
                Console.WriteLine("  " + user["dwEnrollNumber"] + " " + user["name"] + ", access: " + user["hasAccess"] + ", template: " + BitConverter.ToString(template));
            }

            Console.WriteLine("Attendance log:");
            foreach (DataRow record in device.GetGeneralLogData(false, DateTime.MinValue, DateTime.MaxValue).Rows)
                Console.WriteLine("  " + record["dwEnrollNumber"] + " " + (Convert.ToInt32(record["dwInOutMode"]) == 0 ? "in " : "out ") + record["date"]);

            // Backup number 0 matches the one used when user 2's enroll data was written.
            device.DeleteEnrollData(2, 0);
            device.Disconnect();
        }

        private static void Device_OnConnectedDevice(object sender, string idDevice)
        {
            Console.WriteLine("Connected to device " + idDevice);
        }

        private static void Device_OnDisconnectedDevice(object sender, string idDevice)
        {
            Console.WriteLine("Disconnected from device " + idDevice);
        }

        private static void Device_OnErrorConnectingDevice(object sender, DeviceConnErrorEventArgs e)
        {
            Console.WriteLine("Error on device " + e.IdDevice + ": " + e.Error);
        }

        private static void Device_OnUserVerify(object sender, DeviceConnVerifyEventArgs e)
        {
            Console.WriteLine("Punch on device " + e.IdDevice + ": user " + e.EnrollNumber + " at " + e.Date);
        }
    }
}
