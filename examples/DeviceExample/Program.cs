/*
 * Example of the terminal interop (zkemkeeper) against the stand-in terminal (stubs/Terminal):
 * holds the terminal as IZKEM, connects to the address given on the command line (default
 * 127.0.0.1), registers for real-time events, lets two users punch in, reads the attendance log
 * record by record and disconnects, printing each record and each event it receives.
 *
 *     mono DeviceExample.exe [address]
 */
namespace DeviceExample
{
    using System;
    using System.Runtime.InteropServices;
    using Terminal;
    using zkemkeeper;

    internal static class Program
    {
        private const int MachineNumber = 1;

        private static int Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "127.0.0.1";
            StandInTerminal terminal = new StandInTerminal();
            IZKEM device = terminal;

            // The runtime's part for a COM object's events: create the provider that the events
            // interface names, over the object as connection point container.
            ComEventInterfaceAttribute eventInterface = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(_IZKEMEvents_Event), typeof(ComEventInterfaceAttribute));
            _IZKEMEvents_Event events = (_IZKEMEvents_Event)Activator.CreateInstance(eventInterface.EventProvider, new object[] { terminal });
            events.OnConnected += () => Console.WriteLine("event OnConnected");
            events.OnDisConnected += () => Console.WriteLine("event OnDisConnected");
            events.OnAttTransactionEx += (enrollNumber, isInValid, attState, verifyMethod, year, month, day, hour, minute, second, workCode) =>
                Console.WriteLine("event OnAttTransactionEx user {0} state {1} verify {2} at {3:D4}-{4:D2}-{5:D2} {6:D2}:{7:D2}:{8:D2}", enrollNumber, attState, verifyMethod, year, month, day, hour, minute, second);

            if (!device.Connect_Net(address, 4370))
            {
                Console.WriteLine("could not connect to {0}", address);
                return 1;
            }
            Console.WriteLine("connected to {0}", address);
            device.RegEvent(MachineNumber, 65535);

            device.SSR_SetUserInfo(MachineNumber, "1", "Ann", "", 0, true);
            device.SSR_SetUserInfo(MachineNumber, "2", "Ben", "", 0, true);
            DateTime now = DateTime.Now;
            terminal.Punch("1", 1, 0, now, 0);
            terminal.Punch("2", 1, 0, now.AddSeconds(40), 0);

            if (device.ReadGeneralLogData(MachineNumber))
            {
                string enrollNumber, name, password;
                int verifyMode, inOutMode, year, month, day, hour, minute, second, workCode = 0, privilege;
                bool enabled;
                while (device.SSR_GetGeneralLogData(MachineNumber, out enrollNumber, out verifyMode, out inOutMode, out year, out month, out day, out hour, out minute, out second, ref workCode))
                {
                    device.SSR_GetUserInfo(MachineNumber, enrollNumber, out name, out password, out privilege, out enabled);
                    Console.WriteLine("record user {0} ({1}) state {2} verify {3} at {4:D4}-{5:D2}-{6:D2} {7:D2}:{8:D2}:{9:D2}", enrollNumber, name, inOutMode, verifyMode, year, month, day, hour, minute, second);
                }
            }

            device.Disconnect();
            ((IDisposable)events).Dispose();
            return 0;
        }
    }
}
