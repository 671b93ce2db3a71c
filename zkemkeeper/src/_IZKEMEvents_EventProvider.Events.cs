/*
 * The other half of the event provider: the events of _IZKEMEvents_Event, each reached through the
 * add_ and remove_ methods of the first half, and the Finalize that Dispose calls.
 */
namespace zkemkeeper
{
    using System;

    internal sealed partial class _IZKEMEvents_EventProvider
    {
        event _IZKEMEvents_OnAttTransactionEventHandler _IZKEMEvents_Event.OnAttTransaction
        {
            add { add_OnAttTransaction(value); }
            remove { remove_OnAttTransaction(value); }
        }

        event _IZKEMEvents_OnKeyPressEventHandler _IZKEMEvents_Event.OnKeyPress
        {
            add { add_OnKeyPress(value); }
            remove { remove_OnKeyPress(value); }
        }

        event _IZKEMEvents_OnEnrollFingerEventHandler _IZKEMEvents_Event.OnEnrollFinger
        {
            add { add_OnEnrollFinger(value); }
            remove { remove_OnEnrollFinger(value); }
        }

        event _IZKEMEvents_OnNewUserEventHandler _IZKEMEvents_Event.OnNewUser
        {
            add { add_OnNewUser(value); }
            remove { remove_OnNewUser(value); }
        }

        event _IZKEMEvents_OnEMDataEventHandler _IZKEMEvents_Event.OnEMData
        {
            add { add_OnEMData(value); }
            remove { remove_OnEMData(value); }
        }

        event _IZKEMEvents_OnConnectedEventHandler _IZKEMEvents_Event.OnConnected
        {
            add { add_OnConnected(value); }
            remove { remove_OnConnected(value); }
        }

        event _IZKEMEvents_OnDisConnectedEventHandler _IZKEMEvents_Event.OnDisConnected
        {
            add { add_OnDisConnected(value); }
            remove { remove_OnDisConnected(value); }
        }

        event _IZKEMEvents_OnFingerEventHandler _IZKEMEvents_Event.OnFinger
        {
            add { add_OnFinger(value); }
            remove { remove_OnFinger(value); }
        }

        event _IZKEMEvents_OnVerifyEventHandler _IZKEMEvents_Event.OnVerify
        {
            add { add_OnVerify(value); }
            remove { remove_OnVerify(value); }
        }

        event _IZKEMEvents_OnFingerFeatureEventHandler _IZKEMEvents_Event.OnFingerFeature
        {
            add { add_OnFingerFeature(value); }
            remove { remove_OnFingerFeature(value); }
        }

        event _IZKEMEvents_OnHIDNumEventHandler _IZKEMEvents_Event.OnHIDNum
        {
            add { add_OnHIDNum(value); }
            remove { remove_OnHIDNum(value); }
        }

        event _IZKEMEvents_OnDoorEventHandler _IZKEMEvents_Event.OnDoor
        {
            add { add_OnDoor(value); }
            remove { remove_OnDoor(value); }
        }

        event _IZKEMEvents_OnAlarmEventHandler _IZKEMEvents_Event.OnAlarm
        {
            add { add_OnAlarm(value); }
            remove { remove_OnAlarm(value); }
        }

        event _IZKEMEvents_OnWriteCardEventHandler _IZKEMEvents_Event.OnWriteCard
        {
            add { add_OnWriteCard(value); }
            remove { remove_OnWriteCard(value); }
        }

        event _IZKEMEvents_OnEmptyCardEventHandler _IZKEMEvents_Event.OnEmptyCard
        {
            add { add_OnEmptyCard(value); }
            remove { remove_OnEmptyCard(value); }
        }

        event _IZKEMEvents_OnDeleteTemplateEventHandler _IZKEMEvents_Event.OnDeleteTemplate
        {
            add { add_OnDeleteTemplate(value); }
            remove { remove_OnDeleteTemplate(value); }
        }

        event _IZKEMEvents_OnAttTransactionExEventHandler _IZKEMEvents_Event.OnAttTransactionEx
        {
            add { add_OnAttTransactionEx(value); }
            remove { remove_OnAttTransactionEx(value); }
        }

        event _IZKEMEvents_OnEnrollFingerExEventHandler _IZKEMEvents_Event.OnEnrollFingerEx
        {
            add { add_OnEnrollFingerEx(value); }
            remove { remove_OnEnrollFingerEx(value); }
        }

        /// <summary>
        /// Unadvises every helper still in the list and releases the connection point. It runs
        /// from Dispose, so like a finalizer it lets no exception out.
        /// </summary>
        public void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint != null))
                {
                    int tmp_ListCount = m_aEventSinkHelpers.Count;
                    int i;
                    for (i = 0; (i < tmp_ListCount); i = (i + 1))
                    {
                        _IZKEMEvents_SinkHelper tmp_SinkHelper = ((_IZKEMEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
