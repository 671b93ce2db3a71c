/*
 * Lets managed code drive a COM object that connects to numbered machines over a serial port, a
 * network address, a modem or USB, and then reads and writes their users, fingerprint and face
 * templates, logs, clock, access schedules, short messages, options and files. The file declares a
 * single imported interface: the runtime wraps the COM object, and each call here is forwarded to
 * it. Most members take a machine number first, return a bool flag, and hand results back through
 * ref or out parameters. Several readers take no index or cursor, so which record a call yields
 * depends on state kept inside the COM object between calls.
 */
namespace zkemkeeper {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with a fixed interface id means the runtime never implements this interface and
    /// sends each call to the COM object behind it. Being dual and dispatchable, early-bound calls
    /// go through vtable slots in declaration order, so moving, inserting or removing a member
    /// shifts every later slot and sends calls to the wrong native method. Late-bound callers use
    /// each member's DispId instead. No member sets PreserveSig, so a failing HRESULT is thrown as
    /// an exception, and the declared return is the method's retval: a false bool is a reported
    /// result, not an error that was thrown.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("102F4206-E43D-4FC9-BAB0-331CFFE4D25B")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.ComConversionLossAttribute()]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IZKEM {
        
        /// <summary>
        /// Takes only the machine number and returns only the flag. No argument selects which
        /// records are affected, so the scope of the clear is decided entirely by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        bool ClearAdministrators([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber);
        
        /// <summary>
        /// Identifies the target by three ints besides the machine number: an enrollment number, a
        /// second machine number and a backup number. That four-part key is shared with EnableUser,
        /// ModifyPrivilege, GetEnrollData and SetEnrollData, and GetAllUserID returns its three
        /// parts under the same names, so values read there can be passed back unchanged.
        /// SSR_DeleteEnrollData takes the enrollment number as a string instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        bool DeleteEnrollData([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int dwEMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwBackupNumber);
        
        /// <summary>
        /// Returns only a success flag; no log entry comes back through its parameters. Per-entry
        /// fields are exposed separately by GetSuperLogData, GetSuperLogData2 and
        /// GetSuperLogDataEx, none of which take an index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        bool ReadSuperLogData([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber);
        
        /// <summary>
        /// Has the same one-argument shape as ReadSuperLogData and pairs by name with
        /// GetAllSLogData, which uses the same thirteen-parameter entry layout as GetSuperLogData.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        bool ReadAllSLogData([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber);
        
        /// <summary>
        /// Returns only the flag. The fields of each general log entry are read through
        /// GetGeneralLogData, GetGeneralLogDataStr, GetGeneralExtLogData or SSR_GetGeneralLogData.
        /// These differ in how many fields they carry and in whether the enrollment number is an
        /// int or a string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        bool ReadGeneralLogData([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber);
        
        /// <summary>
        /// Pairs by name with GetAllGLogData, whose eleven parameters match GetGeneralLogData
        /// exactly in name, type and order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        bool ReadAllGLogData([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber);
        
        /// <summary>
        /// Uses the four-part user key of DeleteEnrollData followed by bFlag. A bool on a COM
        /// interface is marshaled as a VARIANT_BOOL by default, so only true or false reaches the
        /// native side. SSR_EnableUser is the string-keyed form.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        bool EnableUser([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int dwEMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwBackupNumber, [System.Runtime.InteropServices.InAttribute()] bool bFlag);
        
        /// <summary>
        /// bFlag is the only control value. DisableDeviceWithTimeOut is the related member that
        /// also takes a TimeOutSec value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        bool EnableDevice([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] bool bFlag);
        
        /// <summary>
        /// dwStatus selects which value is wanted, and dwValue receives it. Because dwValue is
        /// passed by reference in both directions, C# requires it to be assigned first, and the
        /// caller's prior value stays in place if the native side does not write to it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        bool GetDeviceStatus([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwStatus, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.InAttribute()] ref int dwValue);
        
        /// <summary>
        /// Same selector-in, ref-result shape as GetDeviceStatus. Its dwInfo selector is the same
        /// kind of int that SetDeviceInfo takes, so a value read here can be written back there
        /// with the same dwInfo. GetDeviceStrInfo is the counterpart that returns a string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        bool GetDeviceInfo([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwInfo, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.InAttribute()] ref int dwValue);
        
        /// <summary>
        /// Writes one int chosen by dwInfo. Unlike GetDeviceInfo, the value goes by value, so the
        /// flag is the only thing that comes back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        bool SetDeviceInfo([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwInfo, [System.Runtime.InteropServices.InAttribute()] int dwValue);
        
        /// <summary>
        /// Takes no time components, so the time it sets cannot come from the caller.
        /// SetDeviceTime2 is the form that takes year through second explicitly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        bool SetDeviceTime([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber);
        
        /// <summary>
        /// Has neither arguments nor a result. Because it returns void and HRESULT failures are
        /// thrown, an exception is the only failure signal a caller can see.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        void PowerOnAllDevice();
        
        /// <summary>
        /// Takes only the machine number; RestartDevice has the identical shape.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        bool PowerOffDevice([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber);
        
        /// <summary>
        /// Takes the four-part user key, then dwMachinePrivilege by value. This is the same kind of
        /// int that GetEnrollData and GetAllUserID return in their dwMachinePrivilege parameters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        bool ModifyPrivilege([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int dwEMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwBackupNumber, [System.Runtime.InteropServices.InAttribute()] int dwMachinePrivilege);
        
        /// <summary>
        /// Returns void, so the code arrives only through dwErrorCode. No machine number is passed,
        /// so the code is not selected per machine by this call. Because the int is in/out,
        /// whatever the caller stored there survives if nothing is written.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        void GetLastError([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwErrorCode);
        
        /// <summary>
        /// Four by-value key ints, then three in/out ints for privilege, enroll data and password.
        /// dwEnrollData is a single int passed by reference, so only its address crosses. If a
        /// caller passes a reference to the first element of an int array, how many ints the native
        /// side writes from there is not stated by this signature, so the array's size must come
        /// from the caller. GetEnrollDataStr returns the enroll data as a string instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        bool GetEnrollData([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int dwEMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwBackupNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwMachinePrivilege, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwEnrollData, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwPassWord);
        
        /// <summary>
        /// Mirrors GetEnrollData, but privilege and password go in by value. Only dwEnrollData
        /// stays by reference, marked In, so the native side receives the address of the caller's
        /// int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        bool SetEnrollData([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int dwEMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwBackupNumber, [System.Runtime.InteropServices.InAttribute()] int dwMachinePrivilege, [System.Runtime.InteropServices.InAttribute()] ref int dwEnrollData, [System.Runtime.InteropServices.InAttribute()] int dwPassWord);
        
        /// <summary>
        /// Returns the clock as six in/out ints, year through second. SetDeviceTime2 takes the same
        /// six components in the same order after the machine number, so a value read from one
        /// machine can be written to another field by field.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        bool GetDeviceTime([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwYear, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwMonth, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwDay, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwHour, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwMinute, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwSecond);
        
        /// <summary>
        /// Eleven in/out ints describe one entry, ending at dwMinute with no seconds field;
        /// GetGeneralExtLogData adds dwSecond, dwWorkCode and dwReserved. No index is passed, so
        /// the entry returned depends on state inside the COM object. A loop over entries can only
        /// end on a false result or an exception, since nothing else in the signature signals the
        /// end.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        bool GetGeneralLogData([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwTMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwEMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwVerifyMode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwInOutMode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwYear, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwMonth, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwDay, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwHour, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwMinute);
        
        /// <summary>
        /// Thirteen parameters: two machine numbers, an enrollment number, four Params values
        /// placed in the order 4, 1, 2, then dwManipulation, then 3, and the date down to the
        /// minute. Params3 is marked In only, unlike its neighbours. Because the Params names do
        /// not follow their positions, a caller binding by position must copy this exact order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        bool GetSuperLogData([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwTMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwSEnrollNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Params4, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Params1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Params2, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwManipulation, [System.Runtime.InteropServices.InAttribute()] ref int Params3, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwYear, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwMonth, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwDay, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwHour, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwMinute);
        
        /// <summary>
        /// Uses the same thirteen-field entry layout as GetSuperLogData and takes no index, so
        /// successive calls depend on the COM object's internal position.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        bool GetAllSLogData([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwTMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwSEnrollNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Params4, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Params1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Params2, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwManipulation, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Params3, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwYear, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwMonth, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwDay, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwHour, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwMinute);
        
        /// <summary>
        /// Its parameter list is identical to GetGeneralLogData, so the same set of local variables
        /// can be passed to either one.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        bool GetAllGLogData([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwTMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwEMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwVerifyMode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwInOutMode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwYear, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwMonth, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwDay, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwHour, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwMinute);
        
        /// <summary>
        /// Returns void and takes no machine number. It reads dwSrcPSW and dwLength by value and
        /// writes its result into dwDestPSW, which is in/out and must be assigned before the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        void ConvertPassword([System.Runtime.InteropServices.InAttribute()] int dwSrcPSW, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwDestPSW, [System.Runtime.InteropServices.InAttribute()] int dwLength);
        
        /// <summary>
        /// Returns only the flag. User keys are read back through GetAllUserID, one set of fields
        /// per call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        bool ReadAllUserID([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber);
        
        /// <summary>
        /// Five in/out ints: the three key parts that DeleteEnrollData needs, plus privilege and
        /// dwEnable. dwEnable is an int here, whereas EnableUser takes a bool, so a caller moving
        /// the value between the two must convert it. No index is passed, so which user comes back
        /// depends on the COM object's state.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        bool GetAllUserID([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwEMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwBackupNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwMachinePrivilege, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwEnable);
        
        /// <summary>
        /// dwSerialNumber is an out BSTR. The native side allocates it, and the marshaller copies
        /// it into a new managed string and frees the native copy. The caller therefore need not
        /// initialise the variable and holds no native memory afterwards.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        bool GetSerialNumber([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string dwSerialNumber);
        
        /// <summary>
        /// Takes only the machine number. Nothing in the call narrows what is cleared.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        bool ClearKeeperData([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber);
        
        /// <summary>
        /// Returns an int directly instead of a bool flag. There is no separate success indicator:
        /// apart from a thrown exception, the int is the whole result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        int GetBackupNumber([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber);
        
        /// <summary>
        /// Uses the same out-BSTR contract as GetSerialNumber: no initialisation is needed, and the
        /// marshaller creates the managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        bool GetProductCode([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string lpszProductCode);
        
        /// <summary>
        /// strVersion is a ref BSTR. The caller's current string is converted and sent in, the
        /// native side may replace it, and the marshaller converts the result back into a new
        /// managed string. C# requires the variable to be assigned before the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        bool GetFirmwareVersion([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strVersion);
        
        /// <summary>
        /// Same ref-string shape as GetFirmwareVersion, but with no machine number, so the version
        /// it reports is not tied to a selected machine.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        bool GetSDKVersion([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strVersion);
        
        /// <summary>
        /// Takes only the machine number; ClearSLog has the same shape for the other log kind.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        bool ClearGLog([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber);
        
        /// <summary>
        /// Receives only the address of one byte, so a caller passes a reference to the first
        /// element of a template array. No length goes in and the returned int is the only result,
        /// so the size must be worked out from the bytes themselves. GetFPTempLengthStr does the
        /// same for a template held in a string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        int GetFPTempLength([System.Runtime.InteropServices.InAttribute()] ref byte dwEnrollData);
        
        /// <summary>
        /// ComPort, MachineNumber and BaudRate are plain ints with no checks on the managed side,
        /// so any out-of-range value reaches the native code unchanged. Connect_Modem takes the
        /// same three and adds a telephone string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        bool Connect_Com([System.Runtime.InteropServices.InAttribute()] int ComPort, [System.Runtime.InteropServices.InAttribute()] int MachineNumber, [System.Runtime.InteropServices.InAttribute()] int BaudRate);
        
        /// <summary>
        /// Takes an address string and a port but no machine number, unlike Connect_Com,
        /// Connect_Modem and Connect_USB. The address crosses as a BSTR and is not parsed in
        /// managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        bool Connect_Net([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string IPAdd, [System.Runtime.InteropServices.InAttribute()] int Port);
        
        /// <summary>
        /// Takes nothing and returns nothing, so it acts on state held inside this COM object
        /// instance rather than on a machine number. Failures surface only as exceptions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        void Disconnect();
        
        /// <summary>
        /// The int-keyed user write. Name and Password cross as BSTRs, and Enabled is marshaled as
        /// a VARIANT_BOOL. SSR_SetUserInfo has the same list with the enrollment number as a
        /// string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        bool SetUserInfo([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Password, [System.Runtime.InteropServices.InAttribute()] int Privilege, [System.Runtime.InteropServices.InAttribute()] bool Enabled);
        
        /// <summary>
        /// Name, Password, Privilege and Enabled are all in/out. C# requires each one to be
        /// assigned before the call, and any of them keeps its prior value if the native side does
        /// not write to it. Enabled is converted back from a VARIANT_BOOL to a managed bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        bool GetUserInfo([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Name, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Password, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Privilege, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref bool Enabled);
        
        /// <summary>
        /// The address goes in as a BSTR with no managed-side parsing, so its format is judged only
        /// by the native side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        bool SetDeviceIP([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string IPAddr);
        
        /// <summary>
        /// IPAddr follows the ref-BSTR contract described for GetFirmwareVersion: the caller's
        /// string goes in, and a new managed string comes back if the native side replaces it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        bool GetDeviceIP([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string IPAddr);
        
        /// <summary>
        /// TmpData is a ref byte, so only the address of the caller's first byte crosses. The
        /// native side writes from there without knowing the array's length, so the buffer must
        /// already be large enough for anything it may return. TmpLength is in/out, so its input
        /// value also reaches the native side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        bool GetUserTmp([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int dwFingerIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref byte TmpData, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int TmpLength);
        
        /// <summary>
        /// Passes only a byte address with no length. The native side must therefore find the
        /// template's extent from the data itself, the same situation GetFPTempLength handles when
        /// it returns a length from an address alone.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        bool SetUserTmp([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int dwFingerIndex, [System.Runtime.InteropServices.InAttribute()] ref byte TmpData);
        
        /// <summary>
        /// Like GetUserInfo, but dwEnrollNumber is also in/out rather than chosen by the caller,
        /// and no index is passed. Each call fills one user's fields from state inside the COM
        /// object. SSR_GetAllUserInfo uses out parameters instead, which removes the need to
        /// initialise.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        bool GetAllUserInfo([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Name, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Password, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Privilege, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref bool Enabled);
        
        /// <summary>
        /// Removes one template, chosen by an int enrollment number and a finger index.
        /// SSR_DelUserTmp is the string-keyed form.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        bool DelUserTmp([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int dwFingerIndex);
        
        /// <summary>
        /// Takes only the machine number and returns only the flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        bool RefreshData([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber);
        
        /// <summary>
        /// TmpData1 goes in by address, while TmpData2 and Size are in/out. Both byte buffers cross
        /// as first-element addresses, so the destination array must be allocated by the caller,
        /// and be large enough, before the call. FPTempConvertNew has identical parameters, and
        /// FPTempConvertStr is the string form.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        bool FPTempConvert([System.Runtime.InteropServices.InAttribute()] ref byte TmpData1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref byte TmpData2, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Size);
        
        /// <summary>
        /// Has only the key. SetDeviceCommPwd takes the same int together with dwMachineNumber, and
        /// SetOptionCommPwd passes the key as a string; this one is not aimed at a selected
        /// machine.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        bool SetCommPassword([System.Runtime.InteropServices.InAttribute()] int CommKey);
        
        /// <summary>
        /// UserGrp is in/out for one int enrollment number. SetUserGroup takes the same pair of
        /// keys, so a value read here can be written straight back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        bool GetUserGroup([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int UserGrp);
        
        /// <summary>
        /// Writes UserGrp by value, the counterpart of GetUserGroup.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        bool SetUserGroup([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int UserGrp);
        
        /// <summary>
        /// TZIndex selects the entry, and TZ returns it as a ref BSTR that must be assigned first.
        /// SetTZInfo takes the same index and string, so entries round-trip as text.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        bool GetTZInfo([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int TZIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string TZ);
        
        /// <summary>
        /// Writes the string for TZIndex by value; the text is not parsed on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        bool SetTZInfo([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int TZIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string TZ);
        
        /// <summary>
        /// Returns the group setting as text through a ref BSTR. SSR_GetUnLockGroup is the numeric
        /// form, with a combination number and five group ints.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        bool GetUnlockGroups([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Grps);
        
        /// <summary>
        /// Writes the same text GetUnlockGroups returns. SSR_SetUnLockGroup is the numeric form.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        bool SetUnlockGroups([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Grps);
        
        /// <summary>
        /// TZs is a single in/out int for one GroupIndex. GetGroupTZStr returns the selection for
        /// the same index as a string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        bool GetGroupTZs([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int GroupIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int TZs);
        
        /// <summary>
        /// TZs is passed by reference but marked In, so the native side receives the address of the
        /// caller's int rather than a copy of its value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        bool SetGroupTZs([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int GroupIndex, [System.Runtime.InteropServices.InAttribute()] ref int TZs);
        
        /// <summary>
        /// Per-user form of GetGroupTZs, keyed by an int enrollment number, with TZs in/out.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        bool GetUserTZs([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int TZs);
        
        /// <summary>
        /// Per-user form of SetGroupTZs. TZs again crosses as an address, marked In.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        bool SetUserTZs([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] ref int TZs);
        
        /// <summary>
        /// Takes the machine number and Delay, both as plain ints. Delay is not range-checked in
        /// managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        bool ACUnlock([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int Delay);
        
        /// <summary>
        /// Has no machine number. ACFun is in/out, so the caller's prior value remains if it is not
        /// written.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        bool GetACFun([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int ACFun);
        
        /// <summary>
        /// Like GetGeneralLogData, but it drops the machine-number fields and returns the time as
        /// one ref BSTR, TimeStr, instead of separate ints. Any parsing of TimeStr is left to the
        /// caller. No index is passed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        bool GetGeneralLogDataStr([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwVerifyMode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwInOutMode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string TimeStr);
        
        /// <summary>
        /// Returns the template as a ref BSTR. The native side allocates the returned string, so,
        /// unlike GetUserTmp, the caller does not need to size a buffer; TmpLength is still
        /// returned in/out.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        bool GetUserTmpStr([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int dwFingerIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string TmpData, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int TmpLength);
        
        /// <summary>
        /// String counterpart of SetUserTmp. As there, no length is passed alongside the template.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(67)]
        bool SetUserTmpStr([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int dwFingerIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string TmpData);
        
        /// <summary>
        /// Same key and in/out layout as GetEnrollData, except that dwEnrollData is a ref BSTR, so
        /// no int buffer has to be sized.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(68)]
        bool GetEnrollDataStr([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int dwEMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwBackupNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwMachinePrivilege, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string dwEnrollData, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwPassWord);
        
        /// <summary>
        /// Mirrors SetEnrollData, with the enroll data passed by value as a string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(69)]
        bool SetEnrollDataStr([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int dwEMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwBackupNumber, [System.Runtime.InteropServices.InAttribute()] int dwMachinePrivilege, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string dwEnrollData, [System.Runtime.InteropServices.InAttribute()] int dwPassWord);
        
        /// <summary>
        /// String form of GetGroupTZs for one GroupIndex, using a ref BSTR result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(70)]
        bool GetGroupTZStr([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int GroupIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string TZs);
        
        /// <summary>
        /// String form of SetGroupTZs. The text goes in by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(71)]
        bool SetGroupTZStr([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int GroupIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string TZs);
        
        /// <summary>
        /// String form of GetUserTZs, keyed by an int enrollment number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(72)]
        bool GetUserTZStr([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string TZs);
        
        /// <summary>
        /// String form of SetUserTZs, taking the text for one int enrollment number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(73)]
        bool SetUserTZStr([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string TZs);
        
        /// <summary>
        /// The source template goes in as a string and the result returns through a ref BSTR. Size
        /// is passed by reference.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(74)]
        bool FPTempConvertStr([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string TmpData1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string TmpData2, [System.Runtime.InteropServices.InAttribute()] ref int Size);
        
        /// <summary>
        /// Returns an int length computed from a template held in a string, the counterpart of
        /// GetFPTempLength.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(75)]
        int GetFPTempLengthStr([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string dwEnrollData);
        
        /// <summary>
        /// Takes no user key. Which user's name, password, privilege and enabled state come back is
        /// not chosen by any argument of this call. All four outputs are in/out and must be
        /// assigned first.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(81)]
        bool GetUserInfoByPIN2([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Name, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Password, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Privilege, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref bool Enabled);
        
        /// <summary>
        /// Same parameters and in/out rules as GetUserInfoByPIN2, again with no argument naming the
        /// user.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(82)]
        bool GetUserInfoByCard([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Name, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Password, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Privilege, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref bool Enabled);
        
        /// <summary>
        /// Together with set_CardNumber, this is one indexed COM property exposed as two methods.
        /// Both carry DispId 83 because a property's get and put share a dispatch id, and they take
        /// two consecutive vtable slots in this order. Index selects the element, and the int is
        /// returned directly with no flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83)]
        int get_CardNumber([System.Runtime.InteropServices.InAttribute()] int Index);
        
        /// <summary>
        /// Stores pVal at Index. It returns void, so only an exception can report failure.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83)]
        void set_CardNumber([System.Runtime.InteropServices.InAttribute()] int Index, [System.Runtime.InteropServices.InAttribute()] int pVal);
        
        /// <summary>
        /// Width and Height are in/out, and Image crosses as a first-byte address. The caller's
        /// byte array must be large enough for whatever the native side writes, because the array's
        /// length does not cross. ImageFile is a path string, and FullImage is a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(86)]
        bool CaptureImage([System.Runtime.InteropServices.InAttribute()] bool FullImage, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Width, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Height, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref byte Image, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ImageFile);
        
        /// <summary>
        /// Takes only a file path and no machine number, so it is not aimed at a selected machine
        /// through its arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(87)]
        bool UpdateFirmware([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FirmwareFile);
        
        /// <summary>
        /// Both UserID and FingerID are ints. StartEnrollEx takes the user id as a string and adds
        /// a Flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(88)]
        bool StartEnroll([System.Runtime.InteropServices.InAttribute()] int UserID, [System.Runtime.InteropServices.InAttribute()] int FingerID);
        
        /// <summary>
        /// Same two int arguments as StartEnroll.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(89)]
        bool StartVerify([System.Runtime.InteropServices.InAttribute()] int UserID, [System.Runtime.InteropServices.InAttribute()] int FingerID);
        
        /// <summary>
        /// Takes no arguments and returns only the flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(90)]
        bool StartIdentify();
        
        /// <summary>
        /// Takes no arguments, so whatever it cancels is held as state in the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(91)]
        bool CancelOperation();
        
        /// <summary>
        /// State is in/out, so it must be assigned before the call and keeps its value if it is not
        /// written.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(92)]
        bool QueryState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int State);
        
        /// <summary>
        /// Takes a path string only. The path is passed through as a BSTR without managed-side
        /// checks.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(93)]
        bool BackupData([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string DataFile);
        
        /// <summary>
        /// Same single path argument as BackupData.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(94)]
        bool RestoreData([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string DataFile);
        
        /// <summary>
        /// Row and Col are plain ints with no managed-side bounds, and Text crosses as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(95)]
        bool WriteLCD([System.Runtime.InteropServices.InAttribute()] int Row, [System.Runtime.InteropServices.InAttribute()] int Col, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Text);
        
        /// <summary>
        /// Takes no arguments and returns only the flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(96)]
        bool ClearLCD();
        
        /// <summary>
        /// The single int goes through unchecked, so a negative value reaches the native side as
        /// is.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(97)]
        bool Beep([System.Runtime.InteropServices.InAttribute()] int DelayMS);
        
        /// <summary>
        /// Position and Length are both plain ints passed by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(98)]
        bool PlayVoice([System.Runtime.InteropServices.InAttribute()] int Position, [System.Runtime.InteropServices.InAttribute()] int Length);
        
        /// <summary>
        /// Selects by a single int Index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(99)]
        bool PlayVoiceByIndex([System.Runtime.InteropServices.InAttribute()] int Index);
        
        /// <summary>
        /// Enabled is an int rather than a bool, unlike EnableDevice, so every int value passes
        /// through unchanged instead of being reduced to true or false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        bool EnableClock([System.Runtime.InteropServices.InAttribute()] int Enabled);
        
        /// <summary>
        /// Maps PIN2 to UserID. UserID is in/out, and GetPIN2 has the reverse shape.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        bool GetUserIDByPIN2([System.Runtime.InteropServices.InAttribute()] int PIN2, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int UserID);
        
        /// <summary>
        /// Maps UserID to PIN2, the reverse of GetUserIDByPIN2. PIN2 is in/out.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        bool GetPIN2([System.Runtime.InteropServices.InAttribute()] int UserID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int PIN2);
        
        /// <summary>
        /// Identical parameters to FPTempConvert, with the same rule that the destination buffer
        /// must be preallocated by the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        bool FPTempConvertNew([System.Runtime.InteropServices.InAttribute()] ref byte TmpData1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref byte TmpData2, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Size);
        
        /// <summary>
        /// String form of FPTempConvertNew. Unlike FPTempConvertStr, Size here is marked both In
        /// and Out.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        bool FPTempConvertNewStr([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string TmpData1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string TmpData2, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Size);
        
        /// <summary>
        /// Takes only the machine number and returns only the flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(106)]
        bool ReadAllTemplate([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber);
        
        /// <summary>
        /// TimeOutSec is a plain int with no managed-side range check.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(107)]
        bool DisableDeviceWithTimeOut([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int TimeOutSec);
        
        /// <summary>
        /// All six components go by value with no managed-side validation, so a month of 13 or an
        /// hour of 25 would reach the native side unchanged. The order matches GetDeviceTime's
        /// outputs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(108)]
        bool SetDeviceTime2([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwYear, [System.Runtime.InteropServices.InAttribute()] int dwMonth, [System.Runtime.InteropServices.InAttribute()] int dwDay, [System.Runtime.InteropServices.InAttribute()] int dwHour, [System.Runtime.InteropServices.InAttribute()] int dwMinute, [System.Runtime.InteropServices.InAttribute()] int dwSecond);
        
        /// <summary>
        /// Takes only the machine number; it is the counterpart of ClearGLog.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(109)]
        bool ClearSLog([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber);
        
        /// <summary>
        /// Same machine-number-only shape as PowerOffDevice.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        bool RestartDevice([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber);
        
        /// <summary>
        /// sMAC follows the ref-BSTR rules: it must be assigned first and is replaced only if the
        /// native side writes to it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(111)]
        bool GetDeviceMAC([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string sMAC);
        
        /// <summary>
        /// Sends the MAC text by value as a BSTR; its format is not checked here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(112)]
        bool SetDeviceMAC([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sMAC);
        
        /// <summary>
        /// Returns the format as text through a ref BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(113)]
        bool GetWiegandFmt([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string sWiegandFmt);
        
        /// <summary>
        /// Writes format text that has the same type as GetWiegandFmt returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(114)]
        bool SetWiegandFmt([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sWiegandFmt);
        
        /// <summary>
        /// Takes only the machine number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(115)]
        bool ClearSMS([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber);
        
        /// <summary>
        /// ID selects the message. Tag, ValidMinutes, StartTime and Content are all in/out, so each
        /// must be assigned before the call. SetSMS takes the same five values by value in the same
        /// order, so a message read here can be written back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(116)]
        bool GetSMS([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int ID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Tag, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int ValidMinutes, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string StartTime, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Content);
        
        /// <summary>
        /// By-value counterpart of GetSMS. The time and content strings are not parsed in managed
        /// code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(117)]
        bool SetSMS([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int ID, [System.Runtime.InteropServices.InAttribute()] int Tag, [System.Runtime.InteropServices.InAttribute()] int ValidMinutes, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string StartTime, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Content);
        
        /// <summary>
        /// Removes by ID only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(118)]
        bool DeleteSMS([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int ID);
        
        /// <summary>
        /// Links an int enrollment number to SMSID. SSR_SetUserSMS is the string-keyed form.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(119)]
        bool SetUserSMS([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int SMSID);
        
        /// <summary>
        /// Reverses SetUserSMS with the same three arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(120)]
        bool DeleteUserSMS([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int SMSID);
        
        /// <summary>
        /// CardFun is in/out for the chosen machine.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(121)]
        bool GetCardFun([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int CardFun);
        
        /// <summary>
        /// Takes only the machine number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(122)]
        bool ClearUserSMS([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber);
        
        /// <summary>
        /// The machine-targeted counterpart of SetCommPassword, taking the key as an int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(124)]
        bool SetDeviceCommPwd([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int CommKey);
        
        /// <summary>
        /// State is in/out. Its first parameter is named MachineNumber rather than dwMachineNumber
        /// but plays the same leading role.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(128)]
        bool GetDoorState([System.Runtime.InteropServices.InAttribute()] int MachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int State);
        
        /// <summary>
        /// Has no machine number and uses a ref BSTR result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(129)]
        bool GetVendor([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strVendor);
        
        /// <summary>
        /// Returns text through a ref BSTR for the chosen machine.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(130)]
        bool GetSensorSN([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string SensorSN);
        
        /// <summary>
        /// Returns text through a ref BSTR. WriteCustData takes the same type by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(131)]
        bool ReadCustData([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string CustData);
        
        /// <summary>
        /// Sends the text by value; its content is not checked here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(132)]
        bool WriteCustData([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string CustData);
        
        /// <summary>
        /// Of the three batch members (BeginBatchUpdate, BatchUpdate and CancelBatchUpdate), only
        /// this one takes a flag; the other two take just the machine number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(133)]
        bool BeginBatchUpdate([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int UpdateFlag);
        
        /// <summary>
        /// Takes only the machine number, like CancelBatchUpdate.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(134)]
        bool BatchUpdate([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber);
        
        /// <summary>
        /// DataFlag selects what is cleared as a plain int. ClearDataEx selects by a table name
        /// string instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(135)]
        bool ClearData([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int DataFlag);
        
        /// <summary>
        /// DataFlag selects the data, and FileName is a path string. GetDataFileEx takes source and
        /// destination names instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(136)]
        bool GetDataFile([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int DataFlag, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// Takes four finger-index/template pairs, each template passed only as its first byte's
        /// address. Because ref arguments cannot be omitted in C#, a caller with fewer than four
        /// templates must still supply a reference for every slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(137)]
        bool WriteCard([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int dwFingerIndex1, [System.Runtime.InteropServices.InAttribute()] ref byte TmpData1, [System.Runtime.InteropServices.InAttribute()] int dwFingerIndex2, [System.Runtime.InteropServices.InAttribute()] ref byte TmpData2, [System.Runtime.InteropServices.InAttribute()] int dwFingerIndex3, [System.Runtime.InteropServices.InAttribute()] ref byte TmpData3, [System.Runtime.InteropServices.InAttribute()] int dwFingerIndex4, [System.Runtime.InteropServices.InAttribute()] ref byte TmpData4);
        
        /// <summary>
        /// Extends GetGeneralLogData's shape without the second machine number, adding dwSecond,
        /// dwWorkCode and dwReserved. All twelve outputs are in/out and must be assigned first. No
        /// index is passed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(138)]
        bool GetGeneralExtLogData([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwVerifyMode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwInOutMode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwYear, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwMonth, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwDay, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwHour, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwMinute, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwSecond, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwWorkCode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwReserved);
        
        /// <summary>
        /// Takes only the machine number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(139)]
        bool EmptyCard([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber);
        
        /// <summary>
        /// Value is an out BSTR, so, unlike GetDeviceInfo's ref int, it needs no initialisation,
        /// and the marshaller creates the string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(140)]
        bool GetDeviceStrInfo([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwInfo, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string Value);
        
        /// <summary>
        /// Option is sent as a name string, and Value returns as an out BSTR. SetSysOption takes
        /// the same option name with a string value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(141)]
        bool GetSysOption([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Option, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string Value);
        
        /// <summary>
        /// Reserved is a byte passed by reference and marked In, so only its address crosses.
        /// VerifyStyle goes by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(142)]
        bool SetUserInfoEx([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int VerifyStyle, [System.Runtime.InteropServices.InAttribute()] ref byte Reserved);
        
        /// <summary>
        /// Both results are out, so no initialisation is needed. Reserved is a single out byte, so
        /// passing out array[0] hands over the element's address without any length.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(143)]
        bool GetUserInfoEx([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwEnrollNumber, out int VerifyStyle, out byte Reserved);
        
        /// <summary>
        /// Keyed by an int enrollment number, like SetUserInfoEx and GetUserInfoEx.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(144)]
        bool DeleteUserInfoEx([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwEnrollNumber);
        
        /// <summary>
        /// The enrollment number returns as an out BSTR and eight time and mode ints as out values,
        /// none of which need initialising. dwWorkCode alone is ref In/Out, so it must be assigned
        /// before the call. No index is passed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(145)]
        bool SSR_GetGeneralLogData([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string dwEnrollNumber, out int dwVerifyMode, out int dwInOutMode, out int dwYear, out int dwMonth, out int dwDay, out int dwHour, out int dwMinute, out int dwSecond, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwWorkCode);
        
        /// <summary>
        /// All five results are out parameters, so none need initialising. The enrollment number
        /// comes back as a string, and which user is returned depends on the COM object's state.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(146)]
        bool SSR_GetAllUserInfo([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string dwEnrollNumber, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string Name, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string Password, out int Privilege, out bool Enabled);
        
        /// <summary>
        /// The enrollment number goes in as a string, and the four user fields come back as out
        /// parameters. It is the string-keyed counterpart of GetUserInfo.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(147)]
        bool SSR_GetUserInfo([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string dwEnrollNumber, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string Name, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string Password, out int Privilege, out bool Enabled);
        
        /// <summary>
        /// TmpData is an out byte. C# waives initialisation, but when a caller passes out
        /// buffer[0], the array must still exist and be large enough, because only the address
        /// crosses.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(148)]
        bool SSR_GetUserTmp([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int dwFingerIndex, out byte TmpData, out int TmpLength);
        
        /// <summary>
        /// Returns the template as an out BSTR, so no buffer has to be sized; TmpLength is also
        /// out.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(149)]
        bool SSR_GetUserTmpStr([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int dwFingerIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string TmpData, out int TmpLength);
        
        /// <summary>
        /// Keyed by a string enrollment number and a backup number. It drops the second machine
        /// number that DeleteEnrollData takes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(150)]
        bool SSR_DeleteEnrollData([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int dwBackupNumber);
        
        /// <summary>
        /// String-keyed counterpart of SetUserInfo, with the same name, password, privilege and
        /// enabled arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(151)]
        bool SSR_SetUserInfo([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Password, [System.Runtime.InteropServices.InAttribute()] int Privilege, [System.Runtime.InteropServices.InAttribute()] bool Enabled);
        
        /// <summary>
        /// String-keyed counterpart of SetUserTmp. The template again crosses as an address with no
        /// length.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(152)]
        bool SSR_SetUserTmp([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int dwFingerIndex, [System.Runtime.InteropServices.InAttribute()] ref byte TmpData);
        
        /// <summary>
        /// String-keyed counterpart of SetUserTmpStr.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(153)]
        bool SSR_SetUserTmpStr([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int dwFingerIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string TmpData);
        
        /// <summary>
        /// String-keyed counterpart of DelUserTmp.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(154)]
        bool SSR_DelUserTmp([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int dwFingerIndex);
        
        /// <summary>
        /// String form of the card-number property. Its get and set share DispId 155 and take two
        /// consecutive vtable slots, and the return attribute makes the BSTR result arrive as a
        /// managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(155)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_STR_CardNumber([System.Runtime.InteropServices.InAttribute()] int Index);
        
        /// <summary>
        /// Stores pVal for Index and returns void, so only an exception reports failure.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(155)]
        void set_STR_CardNumber([System.Runtime.InteropServices.InAttribute()] int Index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pVal);
        
        /// <summary>
        /// Takes no machine number. WorkCodeID and AWorkCode are plain ints.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(156)]
        bool SetWorkCode([System.Runtime.InteropServices.InAttribute()] int WorkCodeID, [System.Runtime.InteropServices.InAttribute()] int AWorkCode);
        
        /// <summary>
        /// AWorkCode is out, so it needs no initialisation.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(157)]
        bool GetWorkCode([System.Runtime.InteropServices.InAttribute()] int WorkCodeID, out int AWorkCode);
        
        /// <summary>
        /// Removes by WorkCodeID only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(158)]
        bool DeleteWorkCode([System.Runtime.InteropServices.InAttribute()] int WorkCodeID);
        
        /// <summary>
        /// Takes no arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(159)]
        bool ClearWorkCode();
        
        /// <summary>
        /// Takes only the machine number and returns only the flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(160)]
        bool ReadAttRule([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber);
        
        /// <summary>
        /// Same one-argument shape as ReadAttRule.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(161)]
        bool ReadDPTInfo([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber);
        
        /// <summary>
        /// FileFlag is a plain int passed alongside the destination path. Neither is checked in
        /// managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(162)]
        bool SaveTheDataToFile([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string TheFilePath, [System.Runtime.InteropServices.InAttribute()] int FileFlag);
        
        /// <summary>
        /// Same one-argument shape as ReadAttRule.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(163)]
        bool ReadTurnInfo([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber);
        
        /// <summary>
        /// Twenty-four inputs, all by value: machine, enrollment number, five input file paths, six
        /// begin components (B*), six end components (E*), TempPath, OutFileName, HTMLFlag, resv1
        /// and resv2. Because the begin and end groups are adjacent ints of the same type, swapping
        /// them still compiles, so a caller must follow this exact order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(164)]
        bool SSR_OutPutHTMLRep([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string AttFile, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string UserFile, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string DeptFile, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string TimeClassFile, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string AttruleFile, [System.Runtime.InteropServices.InAttribute()] int BYear, [System.Runtime.InteropServices.InAttribute()] int BMonth, [System.Runtime.InteropServices.InAttribute()] int BDay, [System.Runtime.InteropServices.InAttribute()] int BHour, [System.Runtime.InteropServices.InAttribute()] int BMinute, [System.Runtime.InteropServices.InAttribute()] int BSecond, [System.Runtime.InteropServices.InAttribute()] int EYear, [System.Runtime.InteropServices.InAttribute()] int EMonth, [System.Runtime.InteropServices.InAttribute()] int EDay, [System.Runtime.InteropServices.InAttribute()] int EHour, [System.Runtime.InteropServices.InAttribute()] int EMinute, [System.Runtime.InteropServices.InAttribute()] int ESecond, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string TempPath, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string OutFileName, [System.Runtime.InteropServices.InAttribute()] int HTMLFlag, [System.Runtime.InteropServices.InAttribute()] int resv1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string resv2);
        
        /// <summary>
        /// Has no machine number. The option name goes in, and the value returns as an out BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(165)]
        bool ReadAOptions([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string AOption, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string AValue);
        
        /// <summary>
        /// Takes only the machine number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(166)]
        bool ReadRTLog([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber);
        
        /// <summary>
        /// Same single-argument shape as ReadRTLog. No event fields return through its parameters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(167)]
        bool GetRTLog([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber);
        
        /// <summary>
        /// Has no machine number, and its only output is an out BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(168)]
        bool GetHIDEventCardNumAsStr([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string strHIDEventCardNum);
        
        /// <summary>
        /// Returns a card number as an out BSTR with no machine number or index, unlike
        /// get_STR_CardNumber.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(169)]
        bool GetStrCardNumber([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string ACardNumber);
        
        /// <summary>
        /// String setter paired with GetStrCardNumber. It takes no index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(170)]
        bool SetStrCardNumber([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ACardNumber);
        
        /// <summary>
        /// EventMask is a single int passed through unchanged, with no managed-side interpretation
        /// of its bits.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(171)]
        bool RegEvent([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int EventMask);
        
        /// <summary>
        /// Takes only the machine number, like BatchUpdate.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(172)]
        bool CancelBatchUpdate([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber);
        
        /// <summary>
        /// Writes Value for the named Option. Both strings go by value, and their format is not
        /// checked here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(173)]
        bool SetSysOption([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Option, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Value);
        
        /// <summary>
        /// Extends Connect_Com's three ints with a Telephone string sent as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(174)]
        bool Connect_Modem([System.Runtime.InteropServices.InAttribute()] int ComPort, [System.Runtime.InteropServices.InAttribute()] int MachineNumber, [System.Runtime.InteropServices.InAttribute()] int BaudRate, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Telephone);
        
        /// <summary>
        /// Takes no arguments and returns only the flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(175)]
        bool UseGroupTimeZone();
        
        /// <summary>
        /// Holiday data goes as one string. SSR_SetHoliday is the numeric form keyed by HolidayID.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(176)]
        bool SetHoliday([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Holiday);
        
        /// <summary>
        /// Returns the text through a ref BSTR, which must be assigned first.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(177)]
        bool GetHoliday([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Holiday);
        
        /// <summary>
        /// Support is an int, not a bool, and BeginTime and EndTime are strings. None of them is
        /// parsed in managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(178)]
        bool SetDaylight([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int Support, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string BeginTime, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string EndTime);
        
        /// <summary>
        /// Returns the same three values SetDaylight takes, as in/out parameters that must be
        /// assigned first.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(179)]
        bool GetDaylight([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Support, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string BeginTime, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string EndTime);
        
        /// <summary>
        /// CombNo selects the combination, and Group1 to Group5 are five plain ints in fixed
        /// positions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(180)]
        bool SSR_SetUnLockGroup([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int CombNo, [System.Runtime.InteropServices.InAttribute()] int Group1, [System.Runtime.InteropServices.InAttribute()] int Group2, [System.Runtime.InteropServices.InAttribute()] int Group3, [System.Runtime.InteropServices.InAttribute()] int Group4, [System.Runtime.InteropServices.InAttribute()] int Group5);
        
        /// <summary>
        /// Returns the five groups for CombNo as in/out ints, in the same order SSR_SetUnLockGroup
        /// takes them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(181)]
        bool SSR_GetUnLockGroup([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int CombNo, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Group1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Group2, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Group3, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Group4, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Group5);
        
        /// <summary>
        /// Takes GroupNo, then Tz1 to Tz3, VaildHoliday and VerifyStyle, all by value. Positional
        /// order matters, since all are ints.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(182)]
        bool SSR_SetGroupTZ([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int GroupNo, [System.Runtime.InteropServices.InAttribute()] int Tz1, [System.Runtime.InteropServices.InAttribute()] int Tz2, [System.Runtime.InteropServices.InAttribute()] int Tz3, [System.Runtime.InteropServices.InAttribute()] int VaildHoliday, [System.Runtime.InteropServices.InAttribute()] int VerifyStyle);
        
        /// <summary>
        /// Returns the same five values SSR_SetGroupTZ takes, as in/out ints in the same order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(183)]
        bool SSR_GetGroupTZ([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int GroupNo, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Tz1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Tz2, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Tz3, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int VaildHoliday, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int VerifyStyle);
        
        /// <summary>
        /// Declared before SSR_SetHoliday, with its dispatch id one lower, and this order is the
        /// vtable order. It returns the begin and end month and day plus TimeZoneID as in/out ints.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(184)]
        bool SSR_GetHoliday([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int HolidayID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int BeginMonth, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int BeginDay, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int EndMonth, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int EndDay, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int TimeZoneID);
        
        /// <summary>
        /// By-value counterpart of SSR_GetHoliday, with the same parameter order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(185)]
        bool SSR_SetHoliday([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int HolidayID, [System.Runtime.InteropServices.InAttribute()] int BeginMonth, [System.Runtime.InteropServices.InAttribute()] int BeginDay, [System.Runtime.InteropServices.InAttribute()] int EndMonth, [System.Runtime.InteropServices.InAttribute()] int EndDay, [System.Runtime.InteropServices.InAttribute()] int TimeZoneID);
        
        /// <summary>
        /// Returns text through a ref BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(186)]
        bool GetPlatform([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Platform);
        
        /// <summary>
        /// String-keyed counterpart of SetUserSMS.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(187)]
        bool SSR_SetUserSMS([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int SMSID);
        
        /// <summary>
        /// String-keyed counterpart of DeleteUserSMS.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(188)]
        bool SSR_DeleteUserSMS([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int SMSID);
        
        /// <summary>
        /// The bool is itself the answer, so a false return cannot be told apart from a failed
        /// query through the return value alone.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(189)]
        bool IsTFTMachine([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber);
        
        /// <summary>
        /// String-keyed counterpart of EnableUser. bFlag is marshaled as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(190)]
        bool SSR_EnableUser([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] bool bFlag);
        
        /// <summary>
        /// Param1 and Param2 are plain ints passed through unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(192)]
        bool SendCMDMsg([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int Param1, [System.Runtime.InteropServices.InAttribute()] int Param2);
        
        /// <summary>
        /// Sends a file named by path. The string is not checked in managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(193)]
        bool SendFile([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// LanguageID is an int, and Language is a string. Both go by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(194)]
        bool SetLanguageByID([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int LanguageID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Language);
        
        /// <summary>
        /// FileName and FilePath are both strings; nothing in the signature says which side of the
        /// transfer each names.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(195)]
        bool ReadFile([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FilePath);
        
        /// <summary>
        /// Has no machine number and takes a single int by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(196)]
        bool SetLastCount([System.Runtime.InteropServices.InAttribute()] int count);
        
        /// <summary>
        /// StateID and NewState are plain ints.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(197)]
        bool SetCustomizeAttState([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int StateID, [System.Runtime.InteropServices.InAttribute()] int NewState);
        
        /// <summary>
        /// Removes by StateID.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(198)]
        bool DelCustomizeAttState([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int StateID);
        
        /// <summary>
        /// Enable is an int rather than a bool, so values other than 0 and 1 pass through.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(199)]
        bool EnableCustomizeAttState([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int StateID, [System.Runtime.InteropServices.InAttribute()] int Enable);
        
        /// <summary>
        /// VoiceID and a file path go in by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(200)]
        bool SetCustomizeVoice([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int VoiceID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// Removes by VoiceID.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(201)]
        bool DelCustomizeVoice([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int VoiceID);
        
        /// <summary>
        /// Enable is an int, as in EnableCustomizeAttState.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(202)]
        bool EnableCustomizeVoice([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int VoiceID, [System.Runtime.InteropServices.InAttribute()] int Enable);
        
        /// <summary>
        /// Takes UserID as a string, unlike StartEnroll's int, and adds a Flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(203)]
        bool StartEnrollEx([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string UserID, [System.Runtime.InteropServices.InAttribute()] int FingerID, [System.Runtime.InteropServices.InAttribute()] int Flag);
        
        /// <summary>
        /// IsDeleted comes before the string enrollment number, a different order from
        /// SSR_SetUserTmp. The template again crosses as an address with no length.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(215)]
        bool SSR_SetUserTmpExt([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int IsDeleted, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int dwFingerIndex, [System.Runtime.InteropServices.InAttribute()] ref byte TmpData);
        
        /// <summary>
        /// Same parameters as SSR_DelUserTmp.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(216)]
        bool SSR_DelUserTmpExt([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int dwFingerIndex);
        
        /// <summary>
        /// Same parameters as SSR_DeleteEnrollData.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(217)]
        bool SSR_DeleteEnrollDataExt([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int dwBackupNumber);
        
        /// <summary>
        /// AWorkCode selects the entry, and Name returns as an out BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(218)]
        bool SSR_GetWorkCode([System.Runtime.InteropServices.InAttribute()] int AWorkCode, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string Name);
        
        /// <summary>
        /// By-value counterpart of SSR_GetWorkCode.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(219)]
        bool SSR_SetWorkCode([System.Runtime.InteropServices.InAttribute()] int AWorkCode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);
        
        /// <summary>
        /// The single int is named PIN, although it sits in the same position where the other
        /// work-code members take a work code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(220)]
        bool SSR_DeleteWorkCode([System.Runtime.InteropServices.InAttribute()] int PIN);
        
        /// <summary>
        /// Takes no arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(221)]
        bool SSR_ClearWorkCode();
        
        /// <summary>
        /// All outputs are out parameters: Admin, User and Time are BSTRs, and Number, Manipulation
        /// and Params1 to Params3 are ints, so nothing needs initialising. No index is passed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(222)]
        bool SSR_GetSuperLogData([System.Runtime.InteropServices.InAttribute()] int MachineNumber, out int Number, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string Admin, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string User, out int Manipulation, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string Time, out int Params1, out int Params2, out int Params3);
        
        /// <summary>
        /// Takes ShortKeyID, then function, state code and name, then the auto-change flag and time
        /// string, all by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(223)]
        bool SSR_SetShortkey([System.Runtime.InteropServices.InAttribute()] int ShortKeyID, [System.Runtime.InteropServices.InAttribute()] int ShortKeyFun, [System.Runtime.InteropServices.InAttribute()] int StateCode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string StateName, [System.Runtime.InteropServices.InAttribute()] int StateAutoChange, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string StateAutoChangeTime);
        
        /// <summary>
        /// Returns the five values SSR_SetShortkey takes, as in/out parameters in the same order.
        /// Note that they are named AutoChange and AutoChangeTime here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(224)]
        bool SSR_GetShortkey([System.Runtime.InteropServices.InAttribute()] int ShortKeyID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int ShortKeyFun, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int StateCode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string StateName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int AutoChange, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string AutoChangeTime);
        
        /// <summary>
        /// The only connect member that takes just a machine number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(225)]
        bool Connect_USB([System.Runtime.InteropServices.InAttribute()] int MachineNumber);
        
        /// <summary>
        /// GetSuperLogData's thirteen parameters plus dwSecs, with Params3 marked both In and Out.
        /// All outputs must be assigned before the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(226)]
        bool GetSuperLogData2([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwTMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwSEnrollNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Params4, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Params1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Params2, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwManipulation, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Params3, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwYear, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwMonth, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwDay, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwHour, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwMinute, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwSecs);
        
        /// <summary>
        /// TmpData crosses as a first-byte address, and TmpLength is in/out. The caller's array
        /// must already be large enough for the returned data.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(230)]
        bool GetUserFace([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int dwFaceIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref byte TmpData, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int TmpLength);
        
        /// <summary>
        /// Unlike SetUserTmp, this passes an explicit TmpLength by value alongside the byte
        /// address.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(231)]
        bool SetUserFace([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int dwFaceIndex, [System.Runtime.InteropServices.InAttribute()] ref byte TmpData, [System.Runtime.InteropServices.InAttribute()] int TmpLength);
        
        /// <summary>
        /// Keyed by a string enrollment number and dwFaceIndex.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(232)]
        bool DelUserFace([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int dwFaceIndex);
        
        /// <summary>
        /// String form of GetUserFace. The result is a ref BSTR, so no buffer has to be sized.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(233)]
        bool GetUserFaceStr([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int dwFaceIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string TmpData, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int TmpLength);
        
        /// <summary>
        /// String form of SetUserFace, again with an explicit TmpLength.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(234)]
        bool SetUserFaceStr([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int dwFaceIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string TmpData, [System.Runtime.InteropServices.InAttribute()] int TmpLength);
        
        /// <summary>
        /// Flag, TmpData and TmpLength are out. TmpData is a single out byte, so the caller's array
        /// behind it must be preallocated and large enough.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(235)]
        bool GetUserTmpEx([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int dwFingerIndex, out int Flag, out byte TmpData, out int TmpLength);
        
        /// <summary>
        /// String form of GetUserTmpEx. The out BSTR removes the need to size a buffer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(236)]
        bool GetUserTmpExStr([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int dwFingerIndex, out int Flag, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string TmpData, out int TmpLength);
        
        /// <summary>
        /// Adds an int Flag by value before the template address.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(237)]
        bool SetUserTmpEx([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int dwFingerIndex, [System.Runtime.InteropServices.InAttribute()] int Flag, [System.Runtime.InteropServices.InAttribute()] ref byte TmpData);
        
        /// <summary>
        /// String form of SetUserTmpEx.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(238)]
        bool SetUserTmpExStr([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string dwEnrollNumber, [System.Runtime.InteropServices.InAttribute()] int dwFingerIndex, [System.Runtime.InteropServices.InAttribute()] int Flag, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string TmpData);
        
        /// <summary>
        /// Templates is an IntPtr passed by value, so the pointer crosses unchanged and the In/Out
        /// attributes copy nothing through it. The caller must allocate that unmanaged block (for
        /// example with Marshal.AllocHGlobal), keep it valid through the call and free it
        /// afterwards. TemplateDest is a byte address, and FingerSize is in/out.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(239)]
        bool MergeTemplate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] IntPtr Templates, [System.Runtime.InteropServices.InAttribute()] int FingerCount, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref byte TemplateDest, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int FingerSize);
        
        /// <summary>
        /// The reverse shape of MergeTemplate. Because Templates is a by-value IntPtr, the native
        /// side can fill the caller's block but cannot hand back a new one, so the block must be
        /// allocated and sized before the call. FingerCount and FingerSize are in/out.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(240)]
        bool SplitTemplate([System.Runtime.InteropServices.InAttribute()] ref byte Template, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] IntPtr Templates, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int FingerCount, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int FingerSize);
        
        /// <summary>
        /// Takes a string enrollment number and returns only the flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(242)]
        bool ReadUserAllTemplate([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string dwEnrollNumber);
        
        /// <summary>
        /// Takes only a path and no machine number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(243)]
        bool UpdateFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// NewLog is a plain int, followed by six time components by value with no managed-side
        /// validation.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(244)]
        bool ReadLastestLogData([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int NewLog, [System.Runtime.InteropServices.InAttribute()] int dwYear, [System.Runtime.InteropServices.InAttribute()] int dwMonth, [System.Runtime.InteropServices.InAttribute()] int dwDay, [System.Runtime.InteropServices.InAttribute()] int dwHour, [System.Runtime.InteropServices.InAttribute()] int dwMinute, [System.Runtime.InteropServices.InAttribute()] int dwSecond);
        
        /// <summary>
        /// Takes the key as a string, unlike the int keys of SetCommPassword and SetDeviceCommPwd.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(245)]
        bool SetOptionCommPwd([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string CommKey);
        
        /// <summary>
        /// Fourteen inputs: machine, six start components suffixed _S, six end components suffixed
        /// _E, then dwLogIndex. All are adjacent ints, so swapping start and end still compiles.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(246)]
        bool ReadSuperLogDataEx([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int dwYear_S, [System.Runtime.InteropServices.InAttribute()] int dwMonth_S, [System.Runtime.InteropServices.InAttribute()] int dwDay_S, [System.Runtime.InteropServices.InAttribute()] int dwHour_S, [System.Runtime.InteropServices.InAttribute()] int dwMinute_S, [System.Runtime.InteropServices.InAttribute()] int dwSecond_S, [System.Runtime.InteropServices.InAttribute()] int dwYear_E, [System.Runtime.InteropServices.InAttribute()] int dwMonth_E, [System.Runtime.InteropServices.InAttribute()] int dwDay_E, [System.Runtime.InteropServices.InAttribute()] int dwHour_E, [System.Runtime.InteropServices.InAttribute()] int dwMinute_E, [System.Runtime.InteropServices.InAttribute()] int dwSecond_E, [System.Runtime.InteropServices.InAttribute()] int dwLogIndex);
        
        /// <summary>
        /// EnrollNumber is a ref BSTR. The other twelve are in/out ints, and all must be assigned
        /// before the call. No index is passed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(247)]
        bool GetSuperLogDataEx([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string EnrollNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Params4, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Params1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Params2, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwManipulation, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Params3, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwYear, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwMonth, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwDay, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwHour, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwMinute, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int dwSecond);
        
        /// <summary>
        /// PhotoData is a single out byte, so the array behind it must be preallocated and large
        /// enough. PhotoLength is also out.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(248)]
        bool GetPhotoByName([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string PhotoName, out byte PhotoData, out int PhotoLength);
        
        /// <summary>
        /// iFlag and the two time strings go in. AllPhotoName returns as a single out BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(249)]
        bool GetPhotoNamesByTime([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int iFlag, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sTime, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string eTime, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string AllPhotoName);
        
        /// <summary>
        /// Same iFlag and time-string inputs as GetPhotoNamesByTime.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(250)]
        bool ClearPhotoByTime([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] int iFlag, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sTime, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string eTime);
        
        /// <summary>
        /// The out count sits between the machine number and iFlag, so positional callers must keep
        /// that order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(251)]
        bool GetPhotoCount([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, out int count, [System.Runtime.InteropServices.InAttribute()] int iFlag);
        
        /// <summary>
        /// Selects what is cleared by a table name string rather than ClearData's int flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(252)]
        bool ClearDataEx([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string TableName);
        
        /// <summary>
        /// Both names are strings passed by value without checks.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(253)]
        bool GetDataFileEx([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string SourceFileName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string DestFileName);
        
        /// <summary>
        /// TableName, Datas and Options are all strings sent by value; their formats are not
        /// checked here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(254)]
        bool SSR_SetDeviceData([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string TableName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Datas, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Options);
        
        /// <summary>
        /// Buffer is an out BSTR allocated by the native side, so BufferSize is passed only as an
        /// input value and is not used by the marshaller to size anything. The table, field, filter
        /// and option strings follow in that order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(255)]
        bool SSR_GetDeviceData([System.Runtime.InteropServices.InAttribute()] int dwMachineNumber, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string Buffer, [System.Runtime.InteropServices.InAttribute()] int BufferSize, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string TableName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FiledNames, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Filter, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Options);
    }
}
