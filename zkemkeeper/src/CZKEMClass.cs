/*
 * Wraps a COM class so .NET code can create it and call into it: `new CZKEMClass()` asks COM for
 * the object registered under the Guid below, and every method, property accessor and event here
 * is extern, so the runtime forwards each call to that object. Arguments are converted according
 * to their marshaling attributes. Strings cross as BSTRs, bool as VARIANT_BOOL, and byte buffers
 * as a reference to one byte. The class declares no fields, so any state one call leaves for a
 * later call lives inside the COM object. Most methods report only success through a bool, and
 * their data comes back through ref and out parameters.
 */
namespace zkemkeeper
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    /// <summary>
    /// Guid is the class identifier that construction hands to COM, so creating an instance throws
    /// a COMException if no server is registered under it. FCanCreate marks the coclass as
    /// creatable. With ClassInterface None no extra dispatch interface is generated, so callers
    /// reach the object only through IZKEM, CZKEM and the event interface listed after the colon.
    /// ComSourceInterfaces names _IZKEMEvents as the outgoing interface that the events at the end
    /// of the class are bound to.
    /// </summary>
    [ComImport, Guid("00853A19-BD51-419B-9269-2DABE57EB61F"), ComSourceInterfaces(typeof(_IZKEMEvents)), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class CZKEMClass : IZKEM, CZKEM, _IZKEMEvents_Event
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern bool ClearAdministrators([In] int dwMachineNumber);
        /// <summary>
        /// The four-int key of machine number, enroll number, dwEMachineNumber and backup number
        /// recurs in EnableUser, ModifyPrivilege, GetEnrollData and SetEnrollData, so the same
        /// record is named by the same four values in each of them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern bool DeleteEnrollData([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber);
        /// <summary>
        /// Takes only the machine number and no output parameter, so the bool is everything this
        /// call returns to the caller. ReadAllSLogData, ReadGeneralLogData and ReadAllGLogData
        /// below have the same shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern bool ReadSuperLogData([In] int dwMachineNumber);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ReadAllSLogData([In] int dwMachineNumber);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern bool ReadGeneralLogData([In] int dwMachineNumber);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ReadAllGLogData([In] int dwMachineNumber);
        /// <summary>
        /// bFlag is a C# bool, which COM interop marshals as a VARIANT_BOOL by default, so callers
        /// pass true or false and never a numeric flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern bool EnableUser([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber, [In] bool bFlag);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool EnableDevice([In] int dwMachineNumber, [In] bool bFlag);
        /// <summary>
        /// dwValue is [In, Out] ref, so C# requires it to be assigned before the call; its current
        /// value goes in and is replaced by whatever the object writes. dwStatus is an int selector
        /// passed by value.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetDeviceStatus([In] int dwMachineNumber, [In] int dwStatus, [In, Out] ref int dwValue);
        /// <summary>
        /// Uses the same selector-and-value shape as SetDeviceInfo below: here the value comes back
        /// through a ref int, while the setter takes it as a plain int. A caller can therefore read
        /// one entry, change it and write it back with the same dwInfo number.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetDeviceInfo([In] int dwMachineNumber, [In] int dwInfo, [In, Out] ref int dwValue);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SetDeviceInfo([In] int dwMachineNumber, [In] int dwInfo, [In] int dwValue);
        /// <summary>
        /// Takes only the machine number and no time values, unlike SetDeviceTime2 further down,
        /// which takes year, month, day, hour, minute and second as six separate ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern bool SetDeviceTime([In] int dwMachineNumber);
        /// <summary>
        /// Returns void and takes no machine number, so there is no bool to check. As with any
        /// member here, a failing HRESULT from the COM object surfaces as an exception.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PowerOnAllDevice();
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool PowerOffDevice([In] int dwMachineNumber);
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ModifyPrivilege([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber, [In] int dwMachinePrivilege);
        /// <summary>
        /// Returns nothing itself; the code arrives only through dwErrorCode. Because the parameter
        /// is ref, the caller's variable must be assigned first, and its old value is sent in
        /// before being overwritten.
        /// </summary>
        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetLastError([In, Out] ref int dwErrorCode);
        /// <summary>
        /// The privilege, enroll data and password come back through three [In, Out] ref ints, and
        /// the bool carries only the call's result. dwEnrollData here is a single int, whereas
        /// GetEnrollDataStr returns the same slot as a string.
        /// </summary>
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetEnrollData([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber, [In, Out] ref int dwMachinePrivilege, [In, Out] ref int dwEnrollData, [In, Out] ref int dwPassWord);
        /// <summary>
        /// dwEnrollData is input-only yet passed by reference, so the object receives an address
        /// rather than a value. A caller can pass the first element of an int array this way, for
        /// example `ref data[0]`.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        public virtual extern bool SetEnrollData([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber, [In] int dwMachinePrivilege, [In] ref int dwEnrollData, [In] int dwPassWord);
        /// <summary>
        /// Fills six separate ref ints for the clock fields. This is the read-side counterpart of
        /// SetDeviceTime2, which takes the same six fields by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
        public virtual extern bool GetDeviceTime([In] int dwMachineNumber, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute, [In, Out] ref int dwSecond);
        /// <summary>
        /// Fills ten ref ints and has no seconds field. GetGeneralExtLogData and
        /// SSR_GetGeneralLogData below add dwSecond along with work-code values.
        /// </summary>
        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetGeneralLogData([In] int dwMachineNumber, [In, Out] ref int dwTMachineNumber, [In, Out] ref int dwEnrollNumber, [In, Out] ref int dwEMachineNumber, [In, Out] ref int dwVerifyMode, [In, Out] ref int dwInOutMode, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute);
        /// <summary>
        /// Params4 is declared before Params1, and Params3 follows dwManipulation. C# binds
        /// arguments by position, so a caller who passes variables in numeric order gets their
        /// values in the wrong variables. Naming the arguments, as in `Params1: p1`, avoids this.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
        public virtual extern bool GetSuperLogData([In] int dwMachineNumber, [In, Out] ref int dwTMachineNumber, [In, Out] ref int dwSEnrollNumber, [In, Out] ref int Params4, [In, Out] ref int Params1, [In, Out] ref int Params2, [In, Out] ref int dwManipulation, [In] ref int Params3, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute);
        /// <summary>
        /// Same parameter order as GetSuperLogData, with Params4 ahead of Params1, so the same
        /// positional care applies.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)]
        public virtual extern bool GetAllSLogData([In] int dwMachineNumber, [In, Out] ref int dwTMachineNumber, [In, Out] ref int dwSEnrollNumber, [In, Out] ref int Params4, [In, Out] ref int Params1, [In, Out] ref int Params2, [In, Out] ref int dwManipulation, [In, Out] ref int Params3, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute);
        /// <summary>
        /// Same parameter list as GetGeneralLogData, with ten ref ints and no seconds field.
        /// </summary>
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetAllGLogData([In] int dwMachineNumber, [In, Out] ref int dwTMachineNumber, [In, Out] ref int dwEnrollNumber, [In, Out] ref int dwEMachineNumber, [In, Out] ref int dwVerifyMode, [In, Out] ref int dwInOutMode, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute);
        /// <summary>
        /// Returns void, so the converted value in dwDestPSW is the only output and there is no
        /// success flag. dwSrcPSW and dwLength are passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)]
        public virtual extern void ConvertPassword([In] int dwSrcPSW, [In, Out] ref int dwDestPSW, [In] int dwLength);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
        public virtual extern bool ReadAllUserID([In] int dwMachineNumber);
        /// <summary>
        /// dwEnable is an int here, while GetUserInfo, GetAllUserInfo and the SSR_ user calls carry
        /// an Enabled bool marshaled as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)]
        public virtual extern bool GetAllUserID([In] int dwMachineNumber, [In, Out] ref int dwEnrollNumber, [In, Out] ref int dwEMachineNumber, [In, Out] ref int dwBackupNumber, [In, Out] ref int dwMachinePrivilege, [In, Out] ref int dwEnable);
        /// <summary>
        /// A plain out string: the caller need not initialize it. The marshaler converts the
        /// returned BSTR into a managed string and frees the BSTR, so the caller owns no native
        /// memory afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)]
        public virtual extern bool GetSerialNumber([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string dwSerialNumber);
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ClearKeeperData([In] int dwMachineNumber);
        /// <summary>
        /// Returns an int directly instead of a bool plus a ref parameter, so no separate success
        /// flag comes back with it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)]
        public virtual extern int GetBackupNumber([In] int dwMachineNumber);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)]
        public virtual extern bool GetProductCode([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string lpszProductCode);
        /// <summary>
        /// Declared ref string, unlike GetSerialNumber's out string. The caller must assign the
        /// variable before the call, its current text is sent in as a BSTR, and on return it is
        /// replaced by the object's string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)]
        public virtual extern bool GetFirmwareVersion([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr), Out] ref string strVersion);
        /// <summary>
        /// Takes no machine number; GetVendor and ReadAOptions below share this trait.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)]
        public virtual extern bool GetSDKVersion([MarshalAs(UnmanagedType.BStr), Out, In] ref string strVersion);
        [DispId(0x24), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ClearGLog([In] int dwMachineNumber);
        /// <summary>
        /// Takes a reference to a single byte, so the caller passes the first element of a template
        /// array, for example `ref buf[0]`, and the object receives that element's address. The
        /// result is an int instead of a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)]
        public virtual extern int GetFPTempLength([In] ref byte dwEnrollData);
        /// <summary>
        /// One of four connect calls: Connect_Com, Connect_Net, Connect_Modem and Connect_USB. This
        /// one takes a port number, a machine number and a baud rate, all as ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26)]
        public virtual extern bool Connect_Com([In] int ComPort, [In] int MachineNumber, [In] int BaudRate);
        /// <summary>
        /// The address is passed as a BSTR and the port as an int.
        /// </summary>
        [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Connect_Net([In, MarshalAs(UnmanagedType.BStr)] string IPAdd, [In] int Port);
        /// <summary>
        /// Returns void and takes no machine number, so no success value comes back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
        public virtual extern void Disconnect();
        /// <summary>
        /// Name and Password cross as BSTRs and Enabled as a VARIANT_BOOL. SSR_SetUserInfo has the
        /// same list except that it takes the enroll number as a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)]
        public virtual extern bool SetUserInfo([In] int dwMachineNumber, [In] int dwEnrollNumber, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string Password, [In] int Privilege, [In] bool Enabled);
        /// <summary>
        /// All four outputs are [In, Out] refs, so each variable must be assigned beforehand. The
        /// strings the caller passes in are sent to the object before being replaced.
        /// </summary>
        [DispId(0x2a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetUserInfo([In] int dwMachineNumber, [In] int dwEnrollNumber, [In, MarshalAs(UnmanagedType.BStr), Out] ref string Name, [In, MarshalAs(UnmanagedType.BStr), Out] ref string Password, [In, Out] ref int Privilege, [In, Out] ref bool Enabled);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)]
        public virtual extern bool SetDeviceIP([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In] string IPAddr);
        [DispId(0x2c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetDeviceIP([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr), Out] ref string IPAddr);
        /// <summary>
        /// Only one byte's address crosses the boundary, so the caller passes the first element of
        /// an array large enough for whatever the object writes. TmpLength travels both ways: the
        /// caller's value goes in and the object's value comes back.
        /// </summary>
        [DispId(0x2d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetUserTmp([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwFingerIndex, [In, Out] ref byte TmpData, [In, Out] ref int TmpLength);
        /// <summary>
        /// Takes the template by reference to its first byte and has no length parameter, unlike
        /// SetUserFace, which passes TmpLength alongside its buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)]
        public virtual extern bool SetUserTmp([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwFingerIndex, [In] ref byte TmpData);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f)]
        public virtual extern bool GetAllUserInfo([In] int dwMachineNumber, [In, Out] ref int dwEnrollNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Name, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Password, [In, Out] ref int Privilege, [In, Out] ref bool Enabled);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x30)]
        public virtual extern bool DelUserTmp([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwFingerIndex);
        [DispId(0x31), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool RefreshData([In] int dwMachineNumber);
        /// <summary>
        /// Both templates are references to their first bytes, so TmpData1 and TmpData2 should be
        /// separate arrays sized for the data. Size is [In, Out], so the caller's value goes in and
        /// the object's value comes back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
        public virtual extern bool FPTempConvert([In] ref byte TmpData1, [In, Out] ref byte TmpData2, [In, Out] ref int Size);
        /// <summary>
        /// Takes CommKey without a machine number. SetDeviceCommPwd takes a machine number and an
        /// int key, and SetOptionCommPwd takes a machine number and a string key.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)]
        public virtual extern bool SetCommPassword([In] int CommKey);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)]
        public virtual extern bool GetUserGroup([In] int dwMachineNumber, [In] int dwEnrollNumber, [In, Out] ref int UserGrp);
        [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SetUserGroup([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int UserGrp);
        /// <summary>
        /// The *Str methods in this area, such as GetTZInfo, GetGroupTZStr and GetUserTZStr,
        /// exchange one BSTR per call where their counterparts use int references.
        /// </summary>
        [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetTZInfo([In] int dwMachineNumber, [In] int TZIndex, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string TZ);
        [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SetTZInfo([In] int dwMachineNumber, [In] int TZIndex, [MarshalAs(UnmanagedType.BStr), In] string TZ);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)]
        public virtual extern bool GetUnlockGroups([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Grps);
        [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SetUnlockGroups([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string Grps);
        [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetGroupTZs([In] int dwMachineNumber, [In] int GroupIndex, [In, Out] ref int TZs);
        /// <summary>
        /// TZs is input-only but passed by reference, so the object receives an address. A caller
        /// can supply the first element of an int array this way, and SetUserTZs uses the same
        /// form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)]
        public virtual extern bool SetGroupTZs([In] int dwMachineNumber, [In] int GroupIndex, [In] ref int TZs);
        [DispId(60), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetUserTZs([In] int dwMachineNumber, [In] int dwEnrollNumber, [In, Out] ref int TZs);
        [DispId(0x3d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SetUserTZs([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] ref int TZs);
        [DispId(0x3e), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ACUnlock([In] int dwMachineNumber, [In] int Delay);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)]
        public virtual extern bool GetACFun([In, Out] ref int ACFun);
        /// <summary>
        /// Returns the time as one TimeStr string instead of the separate year-to-minute ints of
        /// GetGeneralLogData, and has no dwTMachineNumber or dwEMachineNumber.
        /// </summary>
        [DispId(0x41), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetGeneralLogDataStr([In] int dwMachineNumber, [In, Out] ref int dwEnrollNumber, [In, Out] ref int dwVerifyMode, [In, Out] ref int dwInOutMode, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string TimeStr);
        [DispId(0x42), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetUserTmpStr([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwFingerIndex, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string TmpData, [In, Out] ref int TmpLength);
        [DispId(0x43), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SetUserTmpStr([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwFingerIndex, [MarshalAs(UnmanagedType.BStr), In] string TmpData);
        /// <summary>
        /// This and SetEnrollDataStr carry dwEnrollData as a BSTR, where GetEnrollData and
        /// SetEnrollData use an int reference.
        /// </summary>
        [DispId(0x44), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetEnrollDataStr([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber, [In, Out] ref int dwMachinePrivilege, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string dwEnrollData, [In, Out] ref int dwPassWord);
        [DispId(0x45), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SetEnrollDataStr([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber, [In] int dwMachinePrivilege, [MarshalAs(UnmanagedType.BStr), In] string dwEnrollData, [In] int dwPassWord);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(70)]
        public virtual extern bool GetGroupTZStr([In] int dwMachineNumber, [In] int GroupIndex, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string TZs);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x47)]
        public virtual extern bool SetGroupTZStr([In] int dwMachineNumber, [In] int GroupIndex, [In, MarshalAs(UnmanagedType.BStr)] string TZs);
        [DispId(0x48), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetUserTZStr([In] int dwMachineNumber, [In] int dwEnrollNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string TZs);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x49)]
        public virtual extern bool SetUserTZStr([In] int dwMachineNumber, [In] int dwEnrollNumber, [In, MarshalAs(UnmanagedType.BStr)] string TZs);
        /// <summary>
        /// Both templates cross as BSTRs, so no byte buffer needs sizing; the converted text
        /// replaces the caller's TmpData2.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4a)]
        public virtual extern bool FPTempConvertStr([In, MarshalAs(UnmanagedType.BStr)] string TmpData1, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string TmpData2, [In] ref int Size);
        /// <summary>
        /// Returns the length as an int directly, like GetFPTempLength, but takes the template as a
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4b)]
        public virtual extern int GetFPTempLengthStr([MarshalAs(UnmanagedType.BStr), In] string dwEnrollData);
        /// <summary>
        /// Takes no user key, so the caller's arguments do not select the record; any selection
        /// comes from state the COM object already holds. GetUserInfoByCard has the same shape.
        /// </summary>
        [DispId(0x51), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetUserInfoByPIN2([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Name, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Password, [In, Out] ref int Privilege, [In, Out] ref bool Enabled);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x52)]
        public virtual extern bool GetUserInfoByCard([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In, Out] ref string Name, [MarshalAs(UnmanagedType.BStr), In, Out] ref string Password, [In, Out] ref int Privilege, [In, Out] ref bool Enabled);
        /// <summary>
        /// The SpecialName flag and the shared DispId 0x53, which is 83, make this and
        /// set_CardNumber the get and put accessors of one indexed COM property. Index selects the
        /// slot, and C# callers invoke the accessor methods directly.
        /// </summary>
        [SpecialName, DispId(0x53), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_CardNumber([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x53)]
        public virtual extern void set_CardNumber([In] int Index, [In] int pVal);
        /// <summary>
        /// Width and Height are [In, Out] ints and Image is a reference to the first byte of the
        /// caller's buffer. ImageFile is a separate BSTR path.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x56)]
        public virtual extern bool CaptureImage([In] bool FullImage, [In, Out] ref int Width, [In, Out] ref int Height, [In, Out] ref byte Image, [MarshalAs(UnmanagedType.BStr), In] string ImageFile);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x57)]
        public virtual extern bool UpdateFirmware([MarshalAs(UnmanagedType.BStr), In] string FirmwareFile);
        /// <summary>
        /// StartEnroll, StartVerify, StartIdentify, CancelOperation and QueryState take no machine
        /// number; QueryState reports through a ref int.
        /// </summary>
        [DispId(0x58), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool StartEnroll([In] int UserID, [In] int FingerID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x59)]
        public virtual extern bool StartVerify([In] int UserID, [In] int FingerID);
        [DispId(90), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool StartIdentify();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5b)]
        public virtual extern bool CancelOperation();
        [DispId(0x5c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool QueryState([In, Out] ref int State);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5d)]
        public virtual extern bool BackupData([MarshalAs(UnmanagedType.BStr), In] string DataFile);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5e)]
        public virtual extern bool RestoreData([MarshalAs(UnmanagedType.BStr), In] string DataFile);
        /// <summary>
        /// Row and Col are plain ints and Text is a BSTR; this class checks none of them before the
        /// call.
        /// </summary>
        [DispId(0x5f), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool WriteLCD([In] int Row, [In] int Col, [In, MarshalAs(UnmanagedType.BStr)] string Text);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60)]
        public virtual extern bool ClearLCD();
        [DispId(0x61), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Beep([In] int DelayMS);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x62)]
        public virtual extern bool PlayVoice([In] int Position, [In] int Length);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x63)]
        public virtual extern bool PlayVoiceByIndex([In] int Index);
        /// <summary>
        /// Enabled is an int here, not a bool, so it is passed as a number rather than marshaled as
        /// a VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
        public virtual extern bool EnableClock([In] int Enabled);
        [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetUserIDByPIN2([In] int PIN2, [In, Out] ref int UserID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)]
        public virtual extern bool GetPIN2([In] int UserID, [In, Out] ref int PIN2);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)]
        public virtual extern bool FPTempConvertNew([In] ref byte TmpData1, [In, Out] ref byte TmpData2, [In, Out] ref int Size);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)]
        public virtual extern bool FPTempConvertNewStr([In, MarshalAs(UnmanagedType.BStr)] string TmpData1, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string TmpData2, [In, Out] ref int Size);
        [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ReadAllTemplate([In] int dwMachineNumber);
        /// <summary>
        /// TimeOutSec is a count of seconds as an int; a value of 60 asks for one minute.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6b)]
        public virtual extern bool DisableDeviceWithTimeOut([In] int dwMachineNumber, [In] int TimeOutSec);
        /// <summary>
        /// Takes six separate int fields by value. Nothing here validates them, so an out-of-range
        /// month or hour goes straight to the COM object.
        /// </summary>
        [DispId(0x6c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SetDeviceTime2([In] int dwMachineNumber, [In] int dwYear, [In] int dwMonth, [In] int dwDay, [In] int dwHour, [In] int dwMinute, [In] int dwSecond);
        [DispId(0x6d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ClearSLog([In] int dwMachineNumber);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(110)]
        public virtual extern bool RestartDevice([In] int dwMachineNumber);
        [DispId(0x6f), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetDeviceMAC([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string sMAC);
        [DispId(0x70), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SetDeviceMAC([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In] string sMAC);
        [DispId(0x71), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetWiegandFmt([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string sWiegandFmt);
        [DispId(0x72), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SetWiegandFmt([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string sWiegandFmt);
        [DispId(0x73), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ClearSMS([In] int dwMachineNumber);
        /// <summary>
        /// Tag and ValidMinutes come back as ints, and StartTime and Content as BSTRs through [In,
        /// Out] refs, so all four variables must be assigned before the call.
        /// </summary>
        [DispId(0x74), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetSMS([In] int dwMachineNumber, [In] int ID, [In, Out] ref int Tag, [In, Out] ref int ValidMinutes, [MarshalAs(UnmanagedType.BStr), In, Out] ref string StartTime, [MarshalAs(UnmanagedType.BStr), In, Out] ref string Content);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x75)]
        public virtual extern bool SetSMS([In] int dwMachineNumber, [In] int ID, [In] int Tag, [In] int ValidMinutes, [MarshalAs(UnmanagedType.BStr), In] string StartTime, [MarshalAs(UnmanagedType.BStr), In] string Content);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x76)]
        public virtual extern bool DeleteSMS([In] int dwMachineNumber, [In] int ID);
        /// <summary>
        /// Links a user, given by an int enroll number, to an SMSID. SSR_SetUserSMS and
        /// SSR_DeleteUserSMS take the enroll number as a string instead.
        /// </summary>
        [DispId(0x77), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SetUserSMS([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int SMSID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(120)]
        public virtual extern bool DeleteUserSMS([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int SMSID);
        [DispId(0x79), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetCardFun([In] int dwMachineNumber, [In, Out] ref int CardFun);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7a)]
        public virtual extern bool ClearUserSMS([In] int dwMachineNumber);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7c)]
        public virtual extern bool SetDeviceCommPwd([In] int dwMachineNumber, [In] int CommKey);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x80)]
        public virtual extern bool GetDoorState([In] int MachineNumber, [In, Out] ref int State);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x81)]
        public virtual extern bool GetVendor([MarshalAs(UnmanagedType.BStr), Out, In] ref string strVendor);
        [DispId(130), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetSensorSN([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), Out, In] ref string SensorSN);
        [DispId(0x83), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ReadCustData([In] int dwMachineNumber, [Out, MarshalAs(UnmanagedType.BStr), In] ref string CustData);
        [DispId(0x84), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool WriteCustData([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In] string CustData);
        /// <summary>
        /// BeginBatchUpdate, BatchUpdate and CancelBatchUpdate share only dwMachineNumber, and this
        /// class holds no fields. Anything that links the three calls therefore lives inside the
        /// COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x85)]
        public virtual extern bool BeginBatchUpdate([In] int dwMachineNumber, [In] int UpdateFlag);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x86)]
        public virtual extern bool BatchUpdate([In] int dwMachineNumber);
        /// <summary>
        /// Selects what to clear by an int DataFlag, whereas ClearDataEx further down selects by a
        /// TableName string.
        /// </summary>
        [DispId(0x87), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ClearData([In] int dwMachineNumber, [In] int DataFlag);
        [DispId(0x88), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetDataFile([In] int dwMachineNumber, [In] int DataFlag, [In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// Takes four finger-index and template pairs. Each template is a reference to its own
        /// buffer's first byte, so four separate arrays are passed, for example `ref t1[0]` through
        /// `ref t4[0]`.
        /// </summary>
        [DispId(0x89), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool WriteCard([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwFingerIndex1, [In] ref byte TmpData1, [In] int dwFingerIndex2, [In] ref byte TmpData2, [In] int dwFingerIndex3, [In] ref byte TmpData3, [In] int dwFingerIndex4, [In] ref byte TmpData4);
        /// <summary>
        /// Extends the general log record with dwSecond, dwWorkCode and dwReserved, giving eleven
        /// ref ints after the machine number.
        /// </summary>
        [DispId(0x8a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetGeneralExtLogData([In] int dwMachineNumber, [In, Out] ref int dwEnrollNumber, [In, Out] ref int dwVerifyMode, [In, Out] ref int dwInOutMode, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute, [In, Out] ref int dwSecond, [In, Out] ref int dwWorkCode, [In, Out] ref int dwReserved);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8b)]
        public virtual extern bool EmptyCard([In] int dwMachineNumber);
        /// <summary>
        /// Value is a pure out BSTR, so the caller passes an uninitialized variable and receives a
        /// managed string.
        /// </summary>
        [DispId(140), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetDeviceStrInfo([In] int dwMachineNumber, [In] int dwInfo, [Out, MarshalAs(UnmanagedType.BStr)] out string Value);
        /// <summary>
        /// Option names the setting as a string and Value comes back through out. SetSysOption
        /// below takes the same Option name with a string Value.
        /// </summary>
        [DispId(0x8d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetSysOption([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string Option, [Out, MarshalAs(UnmanagedType.BStr)] out string Value);
        /// <summary>
        /// VerifyStyle is an int and Reserved is input-only but passed by reference, so the object
        /// receives the address of the caller's byte.
        /// </summary>
        [DispId(0x8e), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SetUserInfoEx([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int VerifyStyle, [In] ref byte Reserved);
        /// <summary>
        /// Both outputs are out, so the caller's variables need no prior assignment. Reserved is
        /// still the address of one byte.
        /// </summary>
        [DispId(0x8f), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetUserInfoEx([In] int dwMachineNumber, [In] int dwEnrollNumber, out int VerifyStyle, out byte Reserved);
        [DispId(0x90), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool DeleteUserInfoEx([In] int dwMachineNumber, [In] int dwEnrollNumber);
        /// <summary>
        /// Methods prefixed SSR_ pass the enroll number as a BSTR string, where their older
        /// counterparts use an int. Here every output is out except dwWorkCode, which is ref and
        /// must be assigned before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x91)]
        public virtual extern bool SSR_GetGeneralLogData([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), Out] out string dwEnrollNumber, out int dwVerifyMode, out int dwInOutMode, out int dwYear, out int dwMonth, out int dwDay, out int dwHour, out int dwMinute, out int dwSecond, [In, Out] ref int dwWorkCode);
        /// <summary>
        /// All five outputs are out parameters, so nothing from the caller is sent in.
        /// </summary>
        [DispId(0x92), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SSR_GetAllUserInfo([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), Out] out string dwEnrollNumber, [MarshalAs(UnmanagedType.BStr), Out] out string Name, [Out, MarshalAs(UnmanagedType.BStr)] out string Password, out int Privilege, out bool Enabled);
        [DispId(0x93), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SSR_GetUserInfo([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [MarshalAs(UnmanagedType.BStr), Out] out string Name, [Out, MarshalAs(UnmanagedType.BStr)] out string Password, out int Privilege, out bool Enabled);
        /// <summary>
        /// TmpData is declared out byte, but only one byte's address crosses the boundary. A caller
        /// passes `out buf[0]` with buf sized for the template, and reads the length from
        /// TmpLength.
        /// </summary>
        [DispId(0x94), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SSR_GetUserTmp([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, out byte TmpData, out int TmpLength);
        [DispId(0x95), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SSR_GetUserTmpStr([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, [Out, MarshalAs(UnmanagedType.BStr)] out string TmpData, out int TmpLength);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(150)]
        public virtual extern bool SSR_DeleteEnrollData([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwBackupNumber);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x97)]
        public virtual extern bool SSR_SetUserInfo([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In] string dwEnrollNumber, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string Password, [In] int Privilege, [In] bool Enabled);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x98)]
        public virtual extern bool SSR_SetUserTmp([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In] string dwEnrollNumber, [In] int dwFingerIndex, [In] ref byte TmpData);
        [DispId(0x99), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SSR_SetUserTmpStr([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, [MarshalAs(UnmanagedType.BStr), In] string TmpData);
        [DispId(0x9a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SSR_DelUserTmp([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex);
        /// <summary>
        /// The shared DispId 0x9b, which is 155, with SpecialName makes this and get_STR_CardNumber
        /// the put and get accessors of one indexed string property. Its value crosses as a BSTR.
        /// </summary>
        [SpecialName, DispId(0x9b), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_STR_CardNumber([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string pVal);
        [SpecialName, DispId(0x9b), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_STR_CardNumber([In] int Index);

        /// <summary>
        /// Work codes are keyed by WorkCodeID with an int value here. SSR_GetWorkCode and
        /// SSR_SetWorkCode below key by AWorkCode and carry a Name string instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9c)]
        public virtual extern bool SetWorkCode([In] int WorkCodeID, [In] int AWorkCode);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9d)]
        public virtual extern bool GetWorkCode([In] int WorkCodeID, out int AWorkCode);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9e)]
        public virtual extern bool DeleteWorkCode([In] int WorkCodeID);
        [DispId(0x9f), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ClearWorkCode();
        [DispId(160), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ReadAttRule([In] int dwMachineNumber);
        [DispId(0xa1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ReadDPTInfo([In] int dwMachineNumber);
        /// <summary>
        /// FileFlag is an int passed by value and TheFilePath a BSTR. The bool is the only result
        /// returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa2)]
        public virtual extern bool SaveTheDataToFile([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In] string TheFilePath, [In] int FileFlag);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa3)]
        public virtual extern bool ReadTurnInfo([In] int dwMachineNumber);
        /// <summary>
        /// Takes 24 positional parameters: seven identifiers and paths, six begin-time ints from
        /// BYear to BSecond, six end-time ints from EYear to ESecond, then TempPath, OutFileName,
        /// HTMLFlag, resv1 and resv2. Swapping a B field with an E field compiles cleanly, so named
        /// arguments make calls easier to check.
        /// </summary>
        [DispId(0xa4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SSR_OutPutHTMLRep([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [MarshalAs(UnmanagedType.BStr), In] string AttFile, [MarshalAs(UnmanagedType.BStr), In] string UserFile, [MarshalAs(UnmanagedType.BStr), In] string DeptFile, [MarshalAs(UnmanagedType.BStr), In] string TimeClassFile, [MarshalAs(UnmanagedType.BStr), In] string AttruleFile, [In] int BYear, [In] int BMonth, [In] int BDay, [In] int BHour, [In] int BMinute, [In] int BSecond, [In] int EYear, [In] int EMonth, [In] int EDay, [In] int EHour, [In] int EMinute, [In] int ESecond, [In, MarshalAs(UnmanagedType.BStr)] string TempPath, [In, MarshalAs(UnmanagedType.BStr)] string OutFileName, [In] int HTMLFlag, [In] int resv1, [In, MarshalAs(UnmanagedType.BStr)] string resv2);
        /// <summary>
        /// Takes no machine number; the option name goes in as a BSTR and the value comes back
        /// through out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa5)]
        public virtual extern bool ReadAOptions([In, MarshalAs(UnmanagedType.BStr)] string AOption, [MarshalAs(UnmanagedType.BStr), Out] out string AValue);
        /// <summary>
        /// ReadRTLog and GetRTLog both take only the machine number and return bool, with no output
        /// parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa6)]
        public virtual extern bool ReadRTLog([In] int dwMachineNumber);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa7)]
        public virtual extern bool GetRTLog([In] int dwMachineNumber);
        [DispId(0xa8), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetHIDEventCardNumAsStr([MarshalAs(UnmanagedType.BStr), Out] out string strHIDEventCardNum);
        /// <summary>
        /// This pair reads and writes one card number string with no index, unlike the
        /// STR_CardNumber accessors, which take an Index.
        /// </summary>
        [DispId(0xa9), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetStrCardNumber([MarshalAs(UnmanagedType.BStr), Out] out string ACardNumber);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(170)]
        public virtual extern bool SetStrCardNumber([In, MarshalAs(UnmanagedType.BStr)] string ACardNumber);
        /// <summary>
        /// EventMask is one int passed by value, so any several selections have to be combined into
        /// that single value by the caller.
        /// </summary>
        [DispId(0xab), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool RegEvent([In] int dwMachineNumber, [In] int EventMask);
        [DispId(0xac), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CancelBatchUpdate([In] int dwMachineNumber);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xad)]
        public virtual extern bool SetSysOption([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string Option, [MarshalAs(UnmanagedType.BStr), In] string Value);
        /// <summary>
        /// Takes the same three ints as Connect_Com plus a Telephone BSTR.
        /// </summary>
        [DispId(0xae), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Connect_Modem([In] int ComPort, [In] int MachineNumber, [In] int BaudRate, [MarshalAs(UnmanagedType.BStr), In] string Telephone);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xaf)]
        public virtual extern bool UseGroupTimeZone();
        [DispId(0xb0), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SetHoliday([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In] string Holiday);
        [DispId(0xb1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetHoliday([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), Out, In] ref string Holiday);
        /// <summary>
        /// Support is an int, and BeginTime and EndTime are BSTRs. GetDaylight returns the same
        /// three values through [In, Out] refs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb2)]
        public virtual extern bool SetDaylight([In] int dwMachineNumber, [In] int Support, [In, MarshalAs(UnmanagedType.BStr)] string BeginTime, [In, MarshalAs(UnmanagedType.BStr)] string EndTime);
        [DispId(0xb3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetDaylight([In] int dwMachineNumber, [In, Out] ref int Support, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string BeginTime, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string EndTime);
        /// <summary>
        /// CombNo picks the combination and Group1 to Group5 are five ints by value.
        /// SSR_GetUnLockGroup returns them through five refs in the same order.
        /// </summary>
        [DispId(180), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SSR_SetUnLockGroup([In] int dwMachineNumber, [In] int CombNo, [In] int Group1, [In] int Group2, [In] int Group3, [In] int Group4, [In] int Group5);
        [DispId(0xb5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SSR_GetUnLockGroup([In] int dwMachineNumber, [In] int CombNo, [In, Out] ref int Group1, [In, Out] ref int Group2, [In, Out] ref int Group3, [In, Out] ref int Group4, [In, Out] ref int Group5);
        /// <summary>
        /// Takes three time-zone ints, then VaildHoliday and VerifyStyle, all by value.
        /// SSR_GetGroupTZ mirrors this with refs in the same order.
        /// </summary>
        [DispId(0xb6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SSR_SetGroupTZ([In] int dwMachineNumber, [In] int GroupNo, [In] int Tz1, [In] int Tz2, [In] int Tz3, [In] int VaildHoliday, [In] int VerifyStyle);
        [DispId(0xb7), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SSR_GetGroupTZ([In] int dwMachineNumber, [In] int GroupNo, [In, Out] ref int Tz1, [In, Out] ref int Tz2, [In, Out] ref int Tz3, [In, Out] ref int VaildHoliday, [In, Out] ref int VerifyStyle);
        /// <summary>
        /// HolidayID selects the entry. Begin and end month and day plus TimeZoneID come back
        /// through [In, Out] refs, and SSR_SetHoliday takes the same fields by value.
        /// </summary>
        [DispId(0xb8), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SSR_GetHoliday([In] int dwMachineNumber, [In] int HolidayID, [In, Out] ref int BeginMonth, [In, Out] ref int BeginDay, [In, Out] ref int EndMonth, [In, Out] ref int EndDay, [In, Out] ref int TimeZoneID);
        [DispId(0xb9), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SSR_SetHoliday([In] int dwMachineNumber, [In] int HolidayID, [In] int BeginMonth, [In] int BeginDay, [In] int EndMonth, [In] int EndDay, [In] int TimeZoneID);
        [DispId(0xba), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetPlatform([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In, Out] ref string Platform);
        [DispId(0xbb), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SSR_SetUserSMS([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In] string dwEnrollNumber, [In] int SMSID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xbc)]
        public virtual extern bool SSR_DeleteUserSMS([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In] string dwEnrollNumber, [In] int SMSID);
        [DispId(0xbd), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsTFTMachine([In] int dwMachineNumber);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(190)]
        public virtual extern bool SSR_EnableUser([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] bool bFlag);
        /// <summary>
        /// Param1 and Param2 are two opaque ints passed by value; this class gives them no meaning.
        /// </summary>
        [DispId(0xc0), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SendCMDMsg([In] int dwMachineNumber, [In] int Param1, [In] int Param2);
        [DispId(0xc1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SendFile([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc2)]
        public virtual extern bool SetLanguageByID([In] int dwMachineNumber, [In] int LanguageID, [MarshalAs(UnmanagedType.BStr), In] string Language);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc3)]
        public virtual extern bool ReadFile([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In] string FileName, [In, MarshalAs(UnmanagedType.BStr)] string FilePath);
        [DispId(0xc4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SetLastCount([In] int count);
        /// <summary>
        /// StateID is the key shared by SetCustomizeAttState, DelCustomizeAttState and
        /// EnableCustomizeAttState. The voice calls below key by VoiceID the same way, and their
        /// Enable parameter is an int rather than a bool.
        /// </summary>
        [DispId(0xc5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SetCustomizeAttState([In] int dwMachineNumber, [In] int StateID, [In] int NewState);
        [DispId(0xc6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool DelCustomizeAttState([In] int dwMachineNumber, [In] int StateID);
        [DispId(0xc7), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool EnableCustomizeAttState([In] int dwMachineNumber, [In] int StateID, [In] int Enable);
        [DispId(200), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SetCustomizeVoice([In] int dwMachineNumber, [In] int VoiceID, [In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(0xc9), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool DelCustomizeVoice([In] int dwMachineNumber, [In] int VoiceID);
        [DispId(0xca), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool EnableCustomizeVoice([In] int dwMachineNumber, [In] int VoiceID, [In] int Enable);
        /// <summary>
        /// Takes UserID as a string, unlike StartEnroll, which takes an int, and adds a Flag int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcb)]
        public virtual extern bool StartEnrollEx([In, MarshalAs(UnmanagedType.BStr)] string UserID, [In] int FingerID, [In] int Flag);
        /// <summary>
        /// Same as SSR_SetUserTmp with an IsDeleted int added before the enroll number, so existing
        /// positional calls do not carry over unchanged.
        /// </summary>
        [DispId(0xd7), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SSR_SetUserTmpExt([In] int dwMachineNumber, [In] int IsDeleted, [MarshalAs(UnmanagedType.BStr), In] string dwEnrollNumber, [In] int dwFingerIndex, [In] ref byte TmpData);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd8)]
        public virtual extern bool SSR_DelUserTmpExt([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In] string dwEnrollNumber, [In] int dwFingerIndex);
        [DispId(0xd9), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SSR_DeleteEnrollDataExt([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In] string dwEnrollNumber, [In] int dwBackupNumber);
        [DispId(0xda), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SSR_GetWorkCode([In] int AWorkCode, [Out, MarshalAs(UnmanagedType.BStr)] out string Name);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xdb)]
        public virtual extern bool SSR_SetWorkCode([In] int AWorkCode, [MarshalAs(UnmanagedType.BStr), In] string Name);
        [DispId(220), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SSR_DeleteWorkCode([In] int PIN);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xdd)]
        public virtual extern bool SSR_ClearWorkCode();
        /// <summary>
        /// Every output is out, so the caller supplies unassigned variables. Admin, User and Time
        /// come back as managed strings converted from BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xde)]
        public virtual extern bool SSR_GetSuperLogData([In] int MachineNumber, out int Number, [Out, MarshalAs(UnmanagedType.BStr)] out string Admin, [Out, MarshalAs(UnmanagedType.BStr)] out string User, out int Manipulation, [Out, MarshalAs(UnmanagedType.BStr)] out string Time, out int Params1, out int Params2, out int Params3);
        /// <summary>
        /// Takes six values by value; SSR_GetShortkey returns the same fields through [In, Out]
        /// refs.
        /// </summary>
        [DispId(0xdf), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SSR_SetShortkey([In] int ShortKeyID, [In] int ShortKeyFun, [In] int StateCode, [MarshalAs(UnmanagedType.BStr), In] string StateName, [In] int StateAutoChange, [MarshalAs(UnmanagedType.BStr), In] string StateAutoChangeTime);
        [DispId(0xe0), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SSR_GetShortkey([In] int ShortKeyID, [In, Out] ref int ShortKeyFun, [In, Out] ref int StateCode, [MarshalAs(UnmanagedType.BStr), In, Out] ref string StateName, [In, Out] ref int AutoChange, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string AutoChangeTime);
        [DispId(0xe1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Connect_USB([In] int MachineNumber);
        /// <summary>
        /// Same order as GetSuperLogData, with Params4 ahead of Params1, plus a trailing dwSecs, so
        /// positional care applies here too.
        /// </summary>
        [DispId(0xe2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetSuperLogData2([In] int dwMachineNumber, [In, Out] ref int dwTMachineNumber, [In, Out] ref int dwSEnrollNumber, [In, Out] ref int Params4, [In, Out] ref int Params1, [In, Out] ref int Params2, [In, Out] ref int dwManipulation, [In, Out] ref int Params3, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute, [In, Out] ref int dwSecs);
        /// <summary>
        /// Like GetUserTmp, the buffer is a reference to its first byte and TmpLength is [In, Out].
        /// The face slot is chosen by dwFaceIndex and the user by a string enroll number.
        /// </summary>
        [DispId(230), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetUserFace([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In] string dwEnrollNumber, [In] int dwFaceIndex, [In, Out] ref byte TmpData, [In, Out] ref int TmpLength);
        /// <summary>
        /// Unlike SetUserTmp, the length is passed explicitly as TmpLength alongside the first-byte
        /// reference.
        /// </summary>
        [DispId(0xe7), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SetUserFace([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFaceIndex, [In] ref byte TmpData, [In] int TmpLength);
        [DispId(0xe8), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool DelUserFace([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In] string dwEnrollNumber, [In] int dwFaceIndex);
        [DispId(0xe9), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetUserFaceStr([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In] string dwEnrollNumber, [In] int dwFaceIndex, [MarshalAs(UnmanagedType.BStr), In, Out] ref string TmpData, [In, Out] ref int TmpLength);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xea)]
        public virtual extern bool SetUserFaceStr([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFaceIndex, [MarshalAs(UnmanagedType.BStr), In] string TmpData, [In] int TmpLength);
        /// <summary>
        /// Flag and TmpLength are out ints and TmpData is the out address of one byte, so the
        /// caller passes `out buf[0]` of a buffer sized for the template.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xeb)]
        public virtual extern bool GetUserTmpEx([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In] string dwEnrollNumber, [In] int dwFingerIndex, out int Flag, out byte TmpData, out int TmpLength);
        [DispId(0xec), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetUserTmpExStr([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In] string dwEnrollNumber, [In] int dwFingerIndex, out int Flag, [Out, MarshalAs(UnmanagedType.BStr)] out string TmpData, out int TmpLength);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xed)]
        public virtual extern bool SetUserTmpEx([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In] string dwEnrollNumber, [In] int dwFingerIndex, [In] int Flag, [In] ref byte TmpData);
        [DispId(0xee), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SetUserTmpExStr([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In] string dwEnrollNumber, [In] int dwFingerIndex, [In] int Flag, [MarshalAs(UnmanagedType.BStr), In] string TmpData);
        /// <summary>
        /// Templates is a raw IntPtr, so the runtime passes the address unchanged and neither
        /// allocates nor frees the memory. The caller must supply memory, for example from
        /// Marshal.AllocHGlobal, that stays valid for the whole call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xef)]
        public virtual extern bool MergeTemplate([In, Out] IntPtr Templates, [In] int FingerCount, [In, Out] ref byte TemplateDest, [In, Out] ref int FingerSize);
        /// <summary>
        /// Template is a first-byte reference. Templates, as in MergeTemplate, is caller-supplied
        /// unmanaged memory passed by address, and FingerCount and FingerSize are [In, Out] ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(240)]
        public virtual extern bool SplitTemplate([In] ref byte Template, [In, Out] IntPtr Templates, [In, Out] ref int FingerCount, [In, Out] ref int FingerSize);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xf2)]
        public virtual extern bool ReadUserAllTemplate([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In] string dwEnrollNumber);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xf3)]
        public virtual extern bool UpdateFile([MarshalAs(UnmanagedType.BStr), In] string FileName);
        /// <summary>
        /// NewLog is an int flag, followed by six int time fields by value; this class checks none
        /// of them.
        /// </summary>
        [DispId(0xf4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ReadLastestLogData([In] int dwMachineNumber, [In] int NewLog, [In] int dwYear, [In] int dwMonth, [In] int dwDay, [In] int dwHour, [In] int dwMinute, [In] int dwSecond);
        [DispId(0xf5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SetOptionCommPwd([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string CommKey);
        /// <summary>
        /// Takes 14 ints: the machine number, six start fields suffixed _S, six end fields suffixed
        /// _E, then dwLogIndex. Because all are ints, swapping a start field with an end field
        /// still compiles.
        /// </summary>
        [DispId(0xf6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ReadSuperLogDataEx([In] int dwMachineNumber, [In] int dwYear_S, [In] int dwMonth_S, [In] int dwDay_S, [In] int dwHour_S, [In] int dwMinute_S, [In] int dwSecond_S, [In] int dwYear_E, [In] int dwMonth_E, [In] int dwDay_E, [In] int dwHour_E, [In] int dwMinute_E, [In] int dwSecond_E, [In] int dwLogIndex);
        /// <summary>
        /// EnrollNumber comes back as a string through a ref, so it must be assigned first. The
        /// Params fields keep the same out-of-numeric order as GetSuperLogData.
        /// </summary>
        [DispId(0xf7), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetSuperLogDataEx([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string EnrollNumber, [In, Out] ref int Params4, [In, Out] ref int Params1, [In, Out] ref int Params2, [In, Out] ref int dwManipulation, [In, Out] ref int Params3, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute, [In, Out] ref int dwSecond);
        /// <summary>
        /// PhotoData is the out address of one byte, so the caller passes the first element of a
        /// buffer sized for the photo. PhotoLength is out.
        /// </summary>
        [DispId(0xf8), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetPhotoByName([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In] string PhotoName, out byte PhotoData, out int PhotoLength);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xf9)]
        public virtual extern bool GetPhotoNamesByTime([In] int dwMachineNumber, [In] int iFlag, [MarshalAs(UnmanagedType.BStr), In] string sTime, [MarshalAs(UnmanagedType.BStr), In] string eTime, [Out, MarshalAs(UnmanagedType.BStr)] out string AllPhotoName);
        [DispId(0xfa), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ClearPhotoByTime([In] int dwMachineNumber, [In] int iFlag, [MarshalAs(UnmanagedType.BStr), In] string sTime, [In, MarshalAs(UnmanagedType.BStr)] string eTime);
        /// <summary>
        /// count is an out int placed before iFlag, so the input flag comes last despite being a
        /// plain value.
        /// </summary>
        [DispId(0xfb), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetPhotoCount([In] int dwMachineNumber, out int count, [In] int iFlag);
        [DispId(0xfc), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ClearDataEx([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string TableName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xfd)]
        public virtual extern bool GetDataFileEx([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In] string SourceFileName, [MarshalAs(UnmanagedType.BStr), In] string DestFileName);
        /// <summary>
        /// TableName, Datas and Options all cross as BSTRs; the bool is the only result.
        /// </summary>
        [DispId(0xfe), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SSR_SetDeviceData([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In] string TableName, [In, MarshalAs(UnmanagedType.BStr)] string Datas, [In, MarshalAs(UnmanagedType.BStr)] string Options);
        /// <summary>
        /// Buffer is out and BufferSize is passed separately as an int. TableName, FiledNames,
        /// Filter and Options are input BSTRs.
        /// </summary>
        [DispId(0xff), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SSR_GetDeviceData([In] int dwMachineNumber, [Out, MarshalAs(UnmanagedType.BStr)] out string Buffer, [In] int BufferSize, [MarshalAs(UnmanagedType.BStr), In] string TableName, [MarshalAs(UnmanagedType.BStr), In] string FiledNames, [MarshalAs(UnmanagedType.BStr), In] string Filter, [MarshalAs(UnmanagedType.BStr), In] string Options);

        // Events
        public virtual extern event _IZKEMEvents_OnAttTransactionEventHandler OnAttTransaction;
        /// <summary>
        /// These 18 events are extern, so attaching or removing a handler is forwarded by the
        /// runtime to the _IZKEMEvents source interface named on the class. The handler delegate
        /// types are declared elsewhere.
        /// </summary>
        public virtual extern event _IZKEMEvents_OnKeyPressEventHandler OnKeyPress;
        public virtual extern event _IZKEMEvents_OnEnrollFingerEventHandler OnEnrollFinger;
        public virtual extern event _IZKEMEvents_OnNewUserEventHandler OnNewUser;
        public virtual extern event _IZKEMEvents_OnEMDataEventHandler OnEMData;
        public virtual extern event _IZKEMEvents_OnConnectedEventHandler OnConnected;
        public virtual extern event _IZKEMEvents_OnDisConnectedEventHandler OnDisConnected;
        public virtual extern event _IZKEMEvents_OnFingerEventHandler OnFinger;
        public virtual extern event _IZKEMEvents_OnVerifyEventHandler OnVerify;
        public virtual extern event _IZKEMEvents_OnFingerFeatureEventHandler OnFingerFeature;
        public virtual extern event _IZKEMEvents_OnHIDNumEventHandler OnHIDNum;
        public virtual extern event _IZKEMEvents_OnDoorEventHandler OnDoor;
        public virtual extern event _IZKEMEvents_OnAlarmEventHandler OnAlarm;
        public virtual extern event _IZKEMEvents_OnWriteCardEventHandler OnWriteCard;
        public virtual extern event _IZKEMEvents_OnEmptyCardEventHandler OnEmptyCard;
        public virtual extern event _IZKEMEvents_OnDeleteTemplateEventHandler OnDeleteTemplate;
        public virtual extern event _IZKEMEvents_OnAttTransactionExEventHandler OnAttTransactionEx;
        public virtual extern event _IZKEMEvents_OnEnrollFingerExEventHandler OnEnrollFingerEx;
    }
}
