namespace Program.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using Terminal;
    using Xunit;
    using zkemkeeper;

    public class TerminalInteropTests
    {
        // What the runtime does for a COM object's events: the provider named by ComEventInterface,
        // made over the object as connection point container.
        private static _IZKEMEvents_Event CreateEvents(object container)
        {
            ComEventInterfaceAttribute eventInterface = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(_IZKEMEvents_Event), typeof(ComEventInterfaceAttribute));
            return (_IZKEMEvents_Event)Activator.CreateInstance(eventInterface.EventProvider, new object[] { container });
        }

        // Counts the lookups of the connection point that the provider makes.
        private class CountingContainer : UCOMIConnectionPointContainer
        {
            public readonly StandInTerminal m_Terminal = new StandInTerminal();
            public int m_nLookups;

            public void EnumConnectionPoints(out UCOMIEnumConnectionPoints ppEnum) { m_Terminal.EnumConnectionPoints(out ppEnum); }

            public void FindConnectionPoint(ref Guid riid, out UCOMIConnectionPoint ppCP)
            {
                m_nLookups++;
                m_Terminal.FindConnectionPoint(ref riid, out ppCP);
            }
        }

        [Fact]
        public void DeviceCallsReadTheAttendanceLogRecordByRecord()
        {
            StandInTerminal terminal = new StandInTerminal();
            IZKEM device = terminal;
            Assert.True(device.Connect_Net("127.0.0.1", 4370));
            Assert.True(device.RegEvent(1, 65535));
            Assert.True(device.SSR_SetUserInfo(1, "7", "Ann", "", 0, true));
            terminal.Punch("7", 1, 0, new DateTime(2024, 3, 4, 8, 55, 12), 3);
            terminal.Punch("9", 15, 1, new DateTime(2024, 3, 4, 17, 2, 0), 0);

            Assert.True(device.ReadGeneralLogData(1));
            List<string> records = new List<string>();
            string enrollNumber;
            int verifyMode, inOutMode, year, month, day, hour, minute, second, workCode = -1;
            while (device.SSR_GetGeneralLogData(1, out enrollNumber, out verifyMode, out inOutMode, out year, out month, out day, out hour, out minute, out second, ref workCode))
                records.Add(string.Join(" ", enrollNumber, verifyMode, inOutMode, year, month, day, hour, minute, second, workCode));
            Assert.Equal(new[] { "7 1 0 2024 3 4 8 55 12 3", "9 15 1 2024 3 4 17 2 0 0" }, records);

            string name, password;
            int privilege;
            bool enabled;
            Assert.True(device.SSR_GetUserInfo(1, "7", out name, out password, out privilege, out enabled));
            Assert.Equal("Ann", name);

            device.Disconnect();
            Assert.False(device.ReadGeneralLogData(1));
        }

        [Fact]
        public void DeviceEventsReachTheHandlersUntilRemovedOrDisposed()
        {
            StandInTerminal terminal = new StandInTerminal();
            IZKEM device = terminal;
            _IZKEMEvents_Event events = CreateEvents(terminal);
            List<string> seen = new List<string>();
            _IZKEMEvents_OnAttTransactionExEventHandler onPunch = (enrollNumber, isInValid, attState, verifyMethod, year, month, day, hour, minute, second, workCode) =>
                seen.Add(string.Join(" ", "punch", enrollNumber, attState, verifyMethod, year, month, day, hour, minute, second, workCode));
            events.OnConnected += () => seen.Add("connected");
            events.OnAttTransactionEx += onPunch;
            events.OnDisConnected += () => seen.Add("disconnected");

            device.Connect_Net("127.0.0.1", 4370);
            device.RegEvent(1, 65535);
            terminal.Punch("7", 1, 0, new DateTime(2024, 3, 4, 8, 55, 12), 3);
            events.OnAttTransactionEx -= onPunch;
            terminal.Punch("8", 1, 0, new DateTime(2024, 3, 4, 8, 56, 0), 0);
            device.Disconnect();
            ((IDisposable)events).Dispose();
            device.Connect_Net("127.0.0.1", 4370);

            Assert.Equal(new[] { "connected", "punch 7 0 1 2024 3 4 8 55 12 3", "disconnected" }, seen);
        }

        [Fact]
        public void EachAddAdvisesItsOwnHelper()
        {
            StandInTerminal terminal = new StandInTerminal();
            _IZKEMEvents_Event events = CreateEvents(terminal);
            int calls = 0;
            _IZKEMEvents_OnConnectedEventHandler handler = () => calls++;
            events.OnConnected += handler;
            events.OnConnected += handler;
            ((IZKEM)terminal).Connect_Net("127.0.0.1", 4370);
            Assert.Equal(2, calls);

            events.OnConnected -= handler;
            ((IZKEM)terminal).Connect_Net("127.0.0.1", 4370);
            Assert.Equal(3, calls);
        }

        private int m_nTicks;

        private void Tick()
        {
            m_nTicks++;
        }

        [Fact]
        public void RemoveFindsItsHelperByEqualityAmongItsOwnKindOnly()
        {
            StandInTerminal terminal = new StandInTerminal();
            IZKEM device = terminal;
            _IZKEMEvents_Event events = CreateEvents(terminal);
            events.OnConnected += Tick;
            events.OnDisConnected += () => { };

            // Same target and method, but the OnConnected helper is not of this kind.
            events.OnDisConnected -= Tick;
            device.Connect_Net("127.0.0.1", 4370);
            Assert.Equal(1, m_nTicks);

            // A new delegate of the same target and method equals the one added.
            events.OnConnected -= new _IZKEMEvents_OnConnectedEventHandler(Tick);
            device.Connect_Net("127.0.0.1", 4370);
            Assert.Equal(1, m_nTicks);
        }

        [Fact]
        public void FirstAddMakesTheHelperListAndConnectionPoint()
        {
            CountingContainer container = new CountingContainer();
            _IZKEMEvents_Event events = CreateEvents(container);
            Assert.Equal(0, container.m_nLookups);
            events.OnConnected -= () => { };
            Assert.Equal(0, container.m_nLookups);

            events.OnConnected += () => { };
            Assert.Equal(1, container.m_nLookups);
            events.OnDisConnected += () => { };
            events.OnConnected += () => { };
            Assert.Equal(1, container.m_nLookups);
        }
    }
}
