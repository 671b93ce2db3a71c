/*
 * Routes each event callback that the terminal's COM library raises through the _IZKEMEvents
 * interface to a delegate stored in a matching public field. Every callback follows the same path:
 * it reads its field, calls the delegate with the arguments unchanged if one is set, and otherwise
 * returns doing nothing. The fields are the only shared state. They start null, so a new sink
 * drops every event until code assigns handlers, and a field can be replaced or cleared at any
 * time to change where later events go.
 */
namespace zkemkeeper
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is exposed to COM, so COM callers reach this
    /// object only through the _IZKEMEvents interface it implements.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IZKEMEvents_SinkHelper : zkemkeeper._IZKEMEvents
    {
        /// <summary>
        /// Each delegate field holds the handler for one callback. A multicast delegate built with
        /// += passes the event to every subscriber in subscription order, and a null field means
        /// the event is ignored.
        /// </summary>
        public zkemkeeper._IZKEMEvents_OnEnrollFingerExEventHandler m_OnEnrollFingerExDelegate;
        
        public zkemkeeper._IZKEMEvents_OnAttTransactionExEventHandler m_OnAttTransactionExDelegate;
        
        public zkemkeeper._IZKEMEvents_OnDeleteTemplateEventHandler m_OnDeleteTemplateDelegate;
        
        public zkemkeeper._IZKEMEvents_OnEmptyCardEventHandler m_OnEmptyCardDelegate;
        
        public zkemkeeper._IZKEMEvents_OnWriteCardEventHandler m_OnWriteCardDelegate;
        
        public zkemkeeper._IZKEMEvents_OnAlarmEventHandler m_OnAlarmDelegate;
        
        public zkemkeeper._IZKEMEvents_OnDoorEventHandler m_OnDoorDelegate;
        
        public zkemkeeper._IZKEMEvents_OnHIDNumEventHandler m_OnHIDNumDelegate;
        
        public zkemkeeper._IZKEMEvents_OnFingerFeatureEventHandler m_OnFingerFeatureDelegate;
        
        public zkemkeeper._IZKEMEvents_OnVerifyEventHandler m_OnVerifyDelegate;
        
        public zkemkeeper._IZKEMEvents_OnFingerEventHandler m_OnFingerDelegate;
        
        public zkemkeeper._IZKEMEvents_OnDisConnectedEventHandler m_OnDisConnectedDelegate;
        
        public zkemkeeper._IZKEMEvents_OnConnectedEventHandler m_OnConnectedDelegate;
        
        public zkemkeeper._IZKEMEvents_OnEMDataEventHandler m_OnEMDataDelegate;
        
        public zkemkeeper._IZKEMEvents_OnNewUserEventHandler m_OnNewUserDelegate;
        
        public zkemkeeper._IZKEMEvents_OnEnrollFingerEventHandler m_OnEnrollFingerDelegate;
        
        public zkemkeeper._IZKEMEvents_OnKeyPressEventHandler m_OnKeyPressDelegate;
        
        public zkemkeeper._IZKEMEvents_OnAttTransactionEventHandler m_OnAttTransactionDelegate;
        
        /// <summary>
        /// Holds a cookie as an int; this class sets it to zero in its constructor and never reads
        /// it.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Arguments are passed on unchanged, with nothing checked or converted here, so an
        /// exception thrown by the handler propagates out of this method to whatever raised the
        /// event.
        /// </summary>
        public void OnEnrollFingerEx(string enrollNumber, int fingerIndex, int actionResult, int templateLength)
        {
            if ((this.m_OnEnrollFingerExDelegate != null))
            {
                this.m_OnEnrollFingerExDelegate(enrollNumber, fingerIndex, actionResult, templateLength);
                return;
            }
            return;
        }

        /// <summary>
        /// Unlike OnAttTransaction, this callback carries the enroll number as a string and adds
        /// workCode. The two go to separate fields, so a handler registered for one never sees the
        /// other. The timestamp arrives as separate ints that are not validated here, so building a
        /// DateTime is left to the handler, which would throw if, say, month were 0.
        /// </summary>
        public void OnAttTransactionEx(string enrollNumber, int isInValid, int attState, int verifyMethod, int year, int month, int day, int hour, int minute, int second, int workCode)
        {
            if ((this.m_OnAttTransactionExDelegate != null))
            {
                this.m_OnAttTransactionExDelegate(enrollNumber, isInValid, attState, verifyMethod, year, month, day, hour, minute, second, workCode);
                return;
            }
            return;
        }
        
        /// <summary>
        /// The enroll number here is an int, unlike the string used by OnEnrollFingerEx and
        /// OnAttTransactionEx.
        /// </summary>
        public void OnDeleteTemplate(int enrollNumber, int fingerIndex)
        {
            if ((this.m_OnDeleteTemplateDelegate != null))
            {
                this.m_OnDeleteTemplateDelegate(enrollNumber, fingerIndex);
                return;
            }
            return;
        }
        
        public void OnEmptyCard(int actionResult)
        {
            if ((this.m_OnEmptyCardDelegate != null))
            {
                this.m_OnEmptyCardDelegate(actionResult);
                return;
            }
            return;
        }
        
        public void OnWriteCard(int enrollNumber, int actionResult, int length)
        {
            if ((this.m_OnWriteCardDelegate != null))
            {
                this.m_OnWriteCardDelegate(enrollNumber, actionResult, length);
                return;
            }
            return;
        }
        
        public void OnAlarm(int alarmType, int enrollNumber, int verified)
        {
            if ((this.m_OnAlarmDelegate != null))
            {
                this.m_OnAlarmDelegate(alarmType, enrollNumber, verified);
                return;
            }
            return;
        }
        
        public void OnDoor(int eventType)
        {
            if ((this.m_OnDoorDelegate != null))
            {
                this.m_OnDoorDelegate(eventType);
                return;
            }
            return;
        }
        
        public void OnHIDNum(int cardNumber)
        {
            if ((this.m_OnHIDNumDelegate != null))
            {
                this.m_OnHIDNumDelegate(cardNumber);
                return;
            }
            return;
        }
        
        public void OnFingerFeature(int score)
        {
            if ((this.m_OnFingerFeatureDelegate != null))
            {
                this.m_OnFingerFeatureDelegate(score);
                return;
            }
            return;
        }
        
        public void OnVerify(int userId)
        {
            if ((this.m_OnVerifyDelegate != null))
            {
                this.m_OnVerifyDelegate(userId);
                return;
            }
            return;
        }
        
        /// <summary>
        /// Carries no arguments, so the handler learns only that the event occurred.
        /// </summary>
        public void OnFinger()
        {
            if ((this.m_OnFingerDelegate != null))
            {
                this.m_OnFingerDelegate();
                return;
            }
            return;
        }
        
        /// <summary>
        /// The disconnect and connect callbacks carry no data. A handler that tracks connection
        /// state must keep that state itself, since this class records nothing.
        /// </summary>
        public void OnDisConnected()
        {
            if ((this.m_OnDisConnectedDelegate != null))
            {
                this.m_OnDisConnectedDelegate();
                return;
            }
            return;
        }
        
        public void OnConnected()
        {
            if ((this.m_OnConnectedDelegate != null))
            {
                this.m_OnConnectedDelegate();
                return;
            }
            return;
        }
        
        /// <summary>
        /// The buffer arrives as a reference to a single sbyte, not an array, and is passed on with
        /// ref. The handler therefore sees the caller's storage, and any write it makes goes back
        /// to the caller. dataLength is forwarded without being checked.
        /// </summary>
        public void OnEMData(int dataType, int dataLength, ref sbyte dataBuffer)
        {
            if ((this.m_OnEMDataDelegate != null))
            {
                this.m_OnEMDataDelegate(dataType, dataLength, ref dataBuffer);
                return;
            }
            return;
        }
        
        public void OnNewUser(int enrollNumber)
        {
            if ((this.m_OnNewUserDelegate != null))
            {
                this.m_OnNewUserDelegate(enrollNumber);
                return;
            }
            return;
        }
        
        /// <summary>
        /// The int-keyed counterpart of OnEnrollFingerEx, dispatched through its own field.
        /// </summary>
        public void OnEnrollFinger(int enrollNumber, int fingerIndex, int actionResult, int templateLength)
        {
            if ((this.m_OnEnrollFingerDelegate != null))
            {
                this.m_OnEnrollFingerDelegate(enrollNumber, fingerIndex, actionResult, templateLength);
                return;
            }
            return;
        }
        
        public void OnKeyPress(int key)
        {
            if ((this.m_OnKeyPressDelegate != null))
            {
                this.m_OnKeyPressDelegate(key);
                return;
            }
            return;
        }
        
        /// <summary>
        /// Receives an integer enroll number and no work code; the string-keyed variant is
        /// OnAttTransactionEx.
        /// </summary>
        public void OnAttTransaction(int enrollNumber, int isInValid, int attState, int verifyMethod, int year, int month, int day, int hour, int minute, int second)
        {
            if ((this.m_OnAttTransactionDelegate != null))
            {
                this.m_OnAttTransactionDelegate(enrollNumber, isInValid, attState, verifyMethod, year, month, day, hour, minute, second);
                return;
            }
            return;
        }
        
        /// <summary>
        /// Because the constructor is internal, only code in the same assembly can create a sink.
        /// Each assignment sets a field to the default it already holds (0 or null), so the body
        /// leaves the object in the same state an empty constructor would.
        /// </summary>
        internal _IZKEMEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnEnrollFingerExDelegate = null;
            m_OnAttTransactionExDelegate = null;
            m_OnDeleteTemplateDelegate = null;
            m_OnEmptyCardDelegate = null;
            m_OnWriteCardDelegate = null;
            m_OnAlarmDelegate = null;
            m_OnDoorDelegate = null;
            m_OnHIDNumDelegate = null;
            m_OnFingerFeatureDelegate = null;
            m_OnVerifyDelegate = null;
            m_OnFingerDelegate = null;
            m_OnDisConnectedDelegate = null;
            m_OnConnectedDelegate = null;
            m_OnEMDataDelegate = null;
            m_OnNewUserDelegate = null;
            m_OnEnrollFingerDelegate = null;
            m_OnKeyPressDelegate = null;
            m_OnAttTransactionDelegate = null;
        }
    }
}
