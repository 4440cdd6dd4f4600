/*
 * Defines the payloads passed to a connection's verify and error events. Both are immutable once
 * built: the constructor fills every property, and private setters stop handlers from changing
 * them. The verify payload carries a punch's who, how, when, direction, card, work code, door and
 * event number; the error payload carries the device identity, a time and the message text.
 */
using System;

namespace DeviceConnections
{
    public class DeviceConnVerifyEventArgs : EventArgs
    {
        public string IdDevice { get; private set; }
        public string Name { get; private set; }
        public string Ip { get; private set; }
        public int EnrollNumber { get; private set; }
        public int VerifyMode { get; private set; }
        public DateTime Date { get; private set; }
        public int InOutMode { get; private set; }
        public string CardNumber { get; private set; }
        public string WorkCode { get; private set; }
        public int Door { get; private set; }
        public int Event { get; private set; }

        /// <summary>
        /// Every argument is stored as given, with no checks, so null strings pass through to
        /// handlers unchanged.
        /// </summary>
        public DeviceConnVerifyEventArgs(string idDevice,
                                         string name,
                                         string ip,
                                         int enrollNumber,
                                         int verifyMode,
                                         DateTime date,
                                         int inOutMode,
                                         string cardNumber,
                                         string workCode,
                                         int door,
                                         int eventNumber)
        {
            IdDevice = idDevice;
            Name = name;
            Ip = ip;
            EnrollNumber = enrollNumber;
            VerifyMode = verifyMode;
            Date = date;
            InOutMode = inOutMode;
            CardNumber = cardNumber;
            WorkCode = workCode;
            Door = door;
            Event = eventNumber;
        }
    }

    public class DeviceConnErrorEventArgs : EventArgs
    {
        public string IdDevice { get; private set; }
        public string Name { get; private set; }
        public string Ip { get; private set; }
        public DateTime Date { get; private set; }
        /// <summary>
        /// The Error text is what handlers display, as the example does with e.Error.
        /// </summary>
        public string Error { get; private set; }

        public DeviceConnErrorEventArgs(string idDevice, string name, string ip, DateTime date, string error)
        {
            IdDevice = idDevice;
            Name = name;
            Ip = ip;
            Date = date;
            Error = error;
        }
    }
}
