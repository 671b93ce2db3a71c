/*
 * Declares the IDispatch-based event interface that a COM source calls into, with one method per
 * event identified by DispId. It also declares a delegate type for each event with the same
 * parameters. The COM side raises an event by invoking a DispId, and the runtime routes that call
 * to the interface method carrying the same id. A managed sink can then forward each call to a
 * handler of the matching delegate type. Only the DispIds and parameter types have to agree with
 * the COM side; the method names do not.
 */
namespace zkemkeeper
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface id under which a sink registers for these events, so it must stay
    /// unchanged. InterfaceIsIDispatch means calls arrive through IDispatch::Invoke by DispId
    /// alone. Reordering methods here is harmless, but changing a DispId sends that event to a
    /// different method.
    /// </summary>
    [ComImport, Guid("CF83B580-5D32-4C65-B44E-BEDC750CDFA8"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IZKEMEvents
    {
        /// <summary>
        /// The timestamp arrives as six separate ints rather than one value, so a handler has to
        /// assemble the date and time itself.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnAttTransaction([In] int EnrollNumber, [In] int IsInValid, [In] int AttState, [In] int VerifyMethod, [In] int Year, [In] int Month, [In] int Day, [In] int Hour, [In] int Minute, [In] int Second);
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnKeyPress([In] int Key);
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnEnrollFinger([In] int EnrollNumber, [In] int FingerIndex, [In] int ActionResult, [In] int TemplateLength);
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnNewUser([In] int EnrollNumber);
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnEMData([In] int DataType, [In] int DataLen, [In] ref sbyte DataBuffer);
        [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnConnected();
        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnDisConnected();
        [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnFinger();
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void OnVerify([In] int UserID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        void OnFingerFeature([In] int Score);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        void OnHIDNum([In] int CardNumber);
        [DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnDoor([In] int EventType);
        [DispId(13), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnAlarm([In] int AlarmType, [In] int EnrollNumber, [In] int Verified);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        void OnWriteCard([In] int EnrollNumber, [In] int ActionResult, [In] int Length);
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        void OnEmptyCard([In] int ActionResult);
        /// <summary>
        /// The DispIds switch to hex notation here. 0x10 is 16, following 15, and 0x11 and 0x12 are
        /// 17 and 18, so the ids run from 1 to 18 without gaps.
        /// </summary>
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)]
        void OnDeleteTemplate([In] int EnrollNumber, [In] int FingerIndex);
        /// <summary>
        /// Unlike DispId 1, the enroll number arrives as a BSTR marshaled to a string, and a
        /// trailing WorkCode int is added. The other ten parameters keep the same order as in
        /// DispId 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x11)]
        void OnAttTransactionEx([In, MarshalAs(UnmanagedType.BStr)] string EnrollNumber, [In] int IsInValid, [In] int AttState, [In] int VerifyMethod, [In] int Year, [In] int Month, [In] int Day, [In] int Hour, [In] int Minute, [In] int Second, [In] int WorkCode);
        /// <summary>
        /// Same shape as DispId 3, except that EnrollNumber is a BSTR string instead of an int.
        /// </summary>
        [DispId(0x12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnEnrollFingerEx([In, MarshalAs(UnmanagedType.BStr)] string EnrollNumber, [In] int FingerIndex, [In] int ActionResult, [In] int TemplateLength);
    }

    /// <summary>
    /// These delegates are hidden from COM. Each one repeats the parameter list and marshaling
    /// attributes of the interface method named after the _IZKEMEvents_ prefix. A handler of that
    /// type can therefore receive that event's arguments unchanged.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnAlarmEventHandler([In] int AlarmType, [In] int EnrollNumber, [In] int Verified);


    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnAttTransactionEventHandler([In] int EnrollNumber, [In] int IsInValid, [In] int AttState, [In] int VerifyMethod, [In] int Year, [In] int Month, [In] int Day, [In] int Hour, [In] int Minute, [In] int Second);

    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnAttTransactionExEventHandler([In, MarshalAs(UnmanagedType.BStr)] string EnrollNumber, [In] int IsInValid, [In] int AttState, [In] int VerifyMethod, [In] int Year, [In] int Month, [In] int Day, [In] int Hour, [In] int Minute, [In] int Second, [In] int WorkCode);

    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnConnectedEventHandler();

    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnDeleteTemplateEventHandler([In] int EnrollNumber, [In] int FingerIndex);

    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnDisConnectedEventHandler();

    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnDoorEventHandler([In] int EventType);

    /// <summary>
    /// The by-reference sbyte parameter is kept here too, so a handler sees the same ref argument
    /// that the DispId 5 method receives.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnEMDataEventHandler([In] int DataType, [In] int DataLen, [In] ref sbyte DataBuffer);

    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnEmptyCardEventHandler([In] int ActionResult);

    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnEnrollFingerEventHandler([In] int EnrollNumber, [In] int FingerIndex, [In] int ActionResult, [In] int TemplateLength);

    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnEnrollFingerExEventHandler([In, MarshalAs(UnmanagedType.BStr)] string EnrollNumber, [In] int FingerIndex, [In] int ActionResult, [In] int TemplateLength);

    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnFingerEventHandler();

    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnFingerFeatureEventHandler([In] int Score);

    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnHIDNumEventHandler([In] int CardNumber);

    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnKeyPressEventHandler([In] int Key);

    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnNewUserEventHandler([In] int EnrollNumber);

    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnVerifyEventHandler([In] int UserID);

    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnWriteCardEventHandler([In] int EnrollNumber, [In] int ActionResult, [In] int Length);
}
