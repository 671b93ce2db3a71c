/*
 * Stand-in for the time-attendance terminal and its COM library (zkemkeeper), which only Windows
 * and the device have. It lives in the caller's process and ignores the network: Connect_Net takes
 * any address. It keeps users and attendance records in memory and answers only the IZKEM members
 * that examples/DeviceExample calls (connect, register events, set and get a user, read the
 * attendance log record by record, disconnect); the others, in StandInTerminal.NotSupported.cs,
 * give the device's "not supported" answer. Punch, its own method, is a user punching in at the
 * device. It is also the connection point container of the _IZKEMEvents event interface and that
 * connection point: Advise gives a cookie, Unadvise removes the sink, and each event goes to every
 * advised sink in the order they were advised. OnConnected and OnDisConnected always go out; the
 * attendance event only after RegEvent with a non-zero mask (the bits of the mask are not told
 * apart here).
 */
namespace Terminal
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using zkemkeeper;

    public partial class StandInTerminal : IZKEM, UCOMIConnectionPointContainer, UCOMIConnectionPoint
    {
        private class User
        {
            public string m_Name;
            public string m_Password;
            public int m_nPrivilege;
            public bool m_bEnabled;
        }

        private class Record
        {
            public string m_EnrollNumber;
            public int m_nVerifyMode;
            public int m_nInOutMode;
            public DateTime m_Time;
            public int m_nWorkCode;
        }

        private readonly Dictionary<string, User> m_Users = new Dictionary<string, User>();
        private readonly List<Record> m_Records = new List<Record>();
        private readonly SortedDictionary<int, _IZKEMEvents> m_Sinks = new SortedDictionary<int, _IZKEMEvents>();
        private int m_nLastCookie;
        private bool m_bConnected;
        private int m_nEventMask;
        private List<Record> m_ReadRecords;
        private int m_nReadIndex;

        /// <summary>
        /// A user punches in at the device: the record is kept, and OnAttTransactionEx goes to the
        /// sinks when events are registered.
        /// </summary>
        public void Punch(string enrollNumber, int verifyMode, int inOutMode, DateTime time, int workCode)
        {
            m_Records.Add(new Record { m_EnrollNumber = enrollNumber, m_nVerifyMode = verifyMode, m_nInOutMode = inOutMode, m_Time = time, m_nWorkCode = workCode });
            if (m_bConnected && m_nEventMask != 0)
            {
                foreach (_IZKEMEvents sink in new List<_IZKEMEvents>(m_Sinks.Values))
                    sink.OnAttTransactionEx(enrollNumber, 0, inOutMode, verifyMode, time.Year, time.Month, time.Day, time.Hour, time.Minute, time.Second, workCode);
            }
        }

        #region IZKEM members answered

        public bool Connect_Net(string IPAdd, int Port)
        {
            m_bConnected = true;
            foreach (_IZKEMEvents sink in new List<_IZKEMEvents>(m_Sinks.Values))
                sink.OnConnected();
            return true;
        }

        public void Disconnect()
        {
            m_bConnected = false;
            m_nEventMask = 0;
            foreach (_IZKEMEvents sink in new List<_IZKEMEvents>(m_Sinks.Values))
                sink.OnDisConnected();
        }

        public bool RegEvent(int dwMachineNumber, int EventMask)
        {
            if (!m_bConnected)
                return false;
            m_nEventMask = EventMask;
            return true;
        }

        public bool SSR_SetUserInfo(int dwMachineNumber, string dwEnrollNumber, string Name, string Password, int Privilege, bool Enabled)
        {
            if (!m_bConnected)
                return false;
            m_Users[dwEnrollNumber] = new User { m_Name = Name, m_Password = Password, m_nPrivilege = Privilege, m_bEnabled = Enabled };
            return true;
        }

        public bool SSR_GetUserInfo(int dwMachineNumber, string dwEnrollNumber, out string Name, out string Password, out int Privilege, out bool Enabled)
        {
            User user;
            if (!m_bConnected || !m_Users.TryGetValue(dwEnrollNumber, out user))
            {
                Name = null; Password = null; Privilege = 0; Enabled = false;
                return false;
            }
            Name = user.m_Name; Password = user.m_Password; Privilege = user.m_nPrivilege; Enabled = user.m_bEnabled;
            return true;
        }

        /// <summary>
        /// Takes the attendance log as it is now; SSR_GetGeneralLogData then hands it out one
        /// record per call.
        /// </summary>
        public bool ReadGeneralLogData(int dwMachineNumber)
        {
            if (!m_bConnected)
                return false;
            m_ReadRecords = new List<Record>(m_Records);
            m_nReadIndex = 0;
            return true;
        }

        public bool SSR_GetGeneralLogData(int dwMachineNumber, out string dwEnrollNumber, out int dwVerifyMode, out int dwInOutMode, out int dwYear, out int dwMonth, out int dwDay, out int dwHour, out int dwMinute, out int dwSecond, ref int dwWorkCode)
        {
            if (!m_bConnected || m_ReadRecords == null || m_nReadIndex >= m_ReadRecords.Count)
            {
                dwEnrollNumber = null; dwVerifyMode = 0; dwInOutMode = 0;
                dwYear = 0; dwMonth = 0; dwDay = 0; dwHour = 0; dwMinute = 0; dwSecond = 0;
                return false;
            }
            Record record = m_ReadRecords[m_nReadIndex++];
            dwEnrollNumber = record.m_EnrollNumber; dwVerifyMode = record.m_nVerifyMode; dwInOutMode = record.m_nInOutMode;
            dwYear = record.m_Time.Year; dwMonth = record.m_Time.Month; dwDay = record.m_Time.Day;
            dwHour = record.m_Time.Hour; dwMinute = record.m_Time.Minute; dwSecond = record.m_Time.Second;
            dwWorkCode = record.m_nWorkCode;
            return true;
        }

        #endregion

        #region Connection point container and connection point

        public void FindConnectionPoint(ref Guid riid, out UCOMIConnectionPoint ppCP)
        {
            ppCP = riid == typeof(_IZKEMEvents).GUID ? this : null;
        }

        /// <summary>Not supported here (E_NOTIMPL): gives null.</summary>
        public void EnumConnectionPoints(out UCOMIEnumConnectionPoints ppEnum)
        {
            ppEnum = null;
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            pIID = typeof(_IZKEMEvents).GUID;
        }

        public void GetConnectionPointContainer(out UCOMIConnectionPointContainer ppCPC)
        {
            ppCPC = this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++m_nLastCookie;
            m_Sinks.Add(pdwCookie, (_IZKEMEvents)pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            m_Sinks.Remove(dwCookie);
        }

        /// <summary>Not supported here (E_NOTIMPL): gives null.</summary>
        public void EnumConnections(out UCOMIEnumConnections ppEnum)
        {
            ppEnum = null;
        }

        #endregion
    }
}
