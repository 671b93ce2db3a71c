/*
 * Lets .NET code attach delegates to the COM events of a device object through one of its
 * connection points. The constructor only stores the object as a connection point container. The
 * first add call runs Init, which looks up the connection point and creates the list of sink
 * helpers. Every add call creates a new sink helper, registers it with Advise, keeps the cookie it
 * gets back and puts only the given delegate on that helper, so each subscription is its own COM
 * connection. A remove call finds the first helper whose delegate of that kind equals the argument
 * and unadvises it; when that was the last helper of any kind, it releases the connection point
 * and clears both fields so the next add starts over. All add and remove calls lock on the
 * instance.
 */
namespace zkemkeeper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Collections;
    using System.Security.Permissions;
    
    /// <summary>
    /// 处理和管理事件
    /// </summary>
    internal sealed partial class _IZKEMEvents_EventProvider : _IZKEMEvents_Event, IDisposable
    {
        
        /// <summary>
        /// 使用内置接口作为连接点容器
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// 事件接收器辅助对象群集
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// 连接点
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// 初始化附属变量
        /// </summary>
        private void Init()
        {
            // Only an add call runs this, and only when no connection point is held, so the
            // connection point and the helper list are always created together; the remove calls
            // also clear them together.
            UCOMIConnectionPoint tmp_connectionPoint = null;
            // The sixteen bytes form the interface identifier of the outgoing event interface to
            // look up; FindConnectionPoint takes it by reference, so it is held in a local.
            Guid tmp_Guid = new Guid(new byte[] {
                        0x80,
                        0xb5,
                        0x83,
                        0xcf,
                        0x32,
                        0x5d,
                        0x65,
                        0x4c,
                        0xb4,
                        0x4e,
                        0xbe,
                        220,
                        0x75,
                        12,
                        0xdf,
                        0xa8
                     });
            // Every sink helper is advised on the connection point returned here, and the remove
            // calls release this same connection point.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp_Guid, out tmp_connectionPoint);
            // Once stored, the connection point is non-null, which is the test every add call uses
            // to skip Init on later subscriptions.
            m_ConnectionPoint = ((System.Runtime.InteropServices.UCOMIConnectionPoint)(tmp_connectionPoint));
            // A new, empty list is made each time Init runs, because the last successful remove
            // sets the old list to null.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// 事件：增强型事件处理指纹注册的执行者和管理者
        /// </summary>
        public void add_OnEnrollFingerEx(_IZKEMEvents_OnEnrollFingerExEventHandler eventSink)
        {
            // Locks on the instance so adds and removes for every event run one at a time, and the
            // connection point cannot be released while a helper is being advised; Enter is placed
            // before try so Exit only runs once the lock is held.
            System.Threading.Monitor.Enter(this);
            try
            {
                // A null connection point means no helper is registered, either on first use or
                // after a remove released the last one, so Init must run before Advise.
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                // Each subscription gets its own helper, so adding the same delegate twice gives
                // two helpers, two connections and two calls per event.
                _IZKEMEvents_SinkHelper tmp_SinkHelper = new _IZKEMEvents_SinkHelper();
                int tmp_Cookie = 0;
                // Advise gives the helper to the COM object as an event sink and returns a cookie
                // that names this one connection.
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_Cookie);
                // The cookie is stored on the helper because the matching remove call passes it to
                // Unadvise to end exactly this connection and no other.
                tmp_SinkHelper.m_dwCookie = tmp_Cookie;
                // Only the enroll-finger-ex delegate field is assigned on this helper;
                // remove_OnEnrollFingerEx finds the helper again by comparing this field.
                tmp_SinkHelper.m_OnEnrollFingerExDelegate = eventSink;
                // 添加事件接收器到群集
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                // Runs on every path, including when Init or Advise throws, so the lock is never
                // left held; a helper whose Advise failed is not added to the list.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：增强型事件处理指纹注册的执行者和管理者
        /// </summary>
        public void remove_OnEnrollFingerEx(_IZKEMEvents_OnEnrollFingerExEventHandler eventSink)
        {
            // Takes the same instance lock as the add calls, so the list and connection point
            // cannot change during the search.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Reading Count needs the list that Init creates, so a missing list counts as no
                // helpers; the count covers helpers of every event kind, not only this
                // one.
                int tmp_ListCount;
                // 得到群集中执行者总数
                tmp_ListCount = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                // The loop index is declared outside the loop, but it is not used after the loop
                // ends.
                int i;
                // 遍历群集
                for (i= 0; (i < tmp_ListCount); i = (i + 1))
                {
                    // Helpers for all events share one list, so most entries visited here belong
                    // to other kinds of handler.
                    _IZKEMEvents_SinkHelper tmp_SinkHelper;
                    // 得到群集中事件处理执行者
                    tmp_SinkHelper = ((_IZKEMEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    // Delegate Equals compares the target and the method, so a new delegate built
                    // from the same method and object still matches; the null test skips helpers
                    // whose field for this kind is empty.
                    if (((tmp_SinkHelper.m_OnEnrollFingerExDelegate != null) 
                                && tmp_SinkHelper.m_OnEnrollFingerExDelegate.Equals(eventSink)))
                    {
                        // 如果存在该执行者移除群集中的该执行者
                        m_aEventSinkHelpers.RemoveAt(i);
                        // 取消执行者绑定到管理者
                        m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                        // tmp_ListCount was read before RemoveAt, so a value above one means
                        // another helper, of any kind, is still advised and the connection point
                        // must stay. Example: with three helpers the test is 3 > 1 and the call
                        // returns, leaving two; with one helper it is 1 > 1, which is false, and
                        // teardown follows.
                        if ((tmp_ListCount > 1))
                        {
                            // Returning right after the first match removes only one helper per
                            // call, so a delegate added twice needs two remove calls, and the
                            // indices that RemoveAt shifted are never read.
                            return;
                        }
                        // 如果群集已为空，则释放连接点
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        // Nulling the field after ReleaseComObject makes the next add call run
                        // Init and look the connection point up again.
                        m_ConnectionPoint = null;
                        // The list is dropped along with the connection point, keeping the rule
                        // that both are null or both are set.
                        m_aEventSinkHelpers = null;
                        return;
                    }
                }
            }
            finally
            {
                // Also reached when no helper matches: the loop then ends with nothing changed and
                // the call returns without an error.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理考勤事务的执行者和管理者
        /// </summary>
        public void add_OnAttTransactionEx(_IZKEMEvents_OnAttTransactionExEventHandler eventSink)
        {
            // The same instance lock as every other add and remove, so subscriptions for different
            // events cannot interleave.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Any earlier subscription, of any event kind, leaves the connection point set, so
                // Init runs only for the very first helper.
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IZKEMEvents_SinkHelper tmp_SinkHelper = new _IZKEMEvents_SinkHelper();
                int tmp_Cookie = 0;
                // Each call makes a separate connection; the cookie returned here identifies only
                // this helper.
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_Cookie);
                // The cookie has to be on the helper before it goes into the list, because a
                // remove call only has the list to find it.
                tmp_SinkHelper.m_dwCookie = tmp_Cookie;
                // Only the extended attendance-transaction delegate field is set; it is separate
                // from the field used by add_OnAttTransaction, so the two subscriptions do not
                // match each other on removal.
                tmp_SinkHelper.m_OnAttTransactionExDelegate = eventSink;
                // 添加事件接收器到群集
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理考勤事务的执行者和管理者
        /// </summary>
        public void remove_OnAttTransactionEx(_IZKEMEvents_OnAttTransactionExEventHandler eventSink)
        {
            // Holding the lock keeps the count read below consistent with the list until the call
            // returns.
            System.Threading.Monitor.Enter(this);
            try
            {
                int tmp_ListCount;
                // 得到群集中执行者总数
                tmp_ListCount = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                int i;
                // 遍历群集
                for (i= 0; (i < tmp_ListCount); i = (i + 1))
                {
                    _IZKEMEvents_SinkHelper tmp_SinkHelper;
                    // 得到群集中事件处理执行者
                    tmp_SinkHelper = ((_IZKEMEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    // Only helpers made by add_OnAttTransactionEx have this field set, so a
                    // delegate added through add_OnAttTransaction is never matched here.
                    if (((tmp_SinkHelper.m_OnAttTransactionExDelegate != null) 
                                && tmp_SinkHelper.m_OnAttTransactionExDelegate.Equals(eventSink)))
                    {
                        // 如果存在该执行者移除群集中的该执行者
                        m_aEventSinkHelpers.RemoveAt(i);
                        // 取消执行者绑定到管理者
                        m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                        // Compares the size before removal with one: two or more means the shared
                        // connection point still serves other helpers.
                        if ((tmp_ListCount > 1))
                        {
                            return;
                        }
                        // 如果群集已为空，则释放连接点
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        // Releasing and clearing happen only when the removed helper was the sole
                        // entry, so helpers for other events keep working until they are removed
                        // too.
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        return;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理删除模版的执行者和管理者
        /// </summary>
        public void add_OnDeleteTemplate(_IZKEMEvents_OnDeleteTemplateEventHandler eventSink)
        {
            // Locks before touching m_ConnectionPoint, which another thread could otherwise null
            // out in a remove call.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Lazily sets up the connection point and list; after a full teardown this runs
                // Init again from the start.
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                // A fresh helper for this single delegate; nothing is shared with helpers made for
                // other delegates.
                _IZKEMEvents_SinkHelper tmp_SinkHelper = new _IZKEMEvents_SinkHelper();
                int tmp_Cookie = 0;
                // Registers the helper as a sink, and the COM object keeps a reference to it until
                // Unadvise is called with the returned cookie.
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_Cookie);
                tmp_SinkHelper.m_dwCookie = tmp_Cookie;
                // Sets only the delete-template delegate field, which is the field
                // remove_OnDeleteTemplate looks at.
                tmp_SinkHelper.m_OnDeleteTemplateDelegate = eventSink;
                // 添加事件接收器到群集
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理删除模版的执行者和管理者
        /// </summary>
        public void remove_OnDeleteTemplate(_IZKEMEvents_OnDeleteTemplateEventHandler eventSink)
        {
            // Same locking scheme as the add calls, so a helper cannot be added while this search
            // is running.
            System.Threading.Monitor.Enter(this);
            try
            {
                int tmp_ListCount;
                // 得到群集中执行者总数
                tmp_ListCount = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                int i;
                // 遍历群集
                for (i= 0; (i < tmp_ListCount); i = (i + 1))
                {
                    _IZKEMEvents_SinkHelper tmp_SinkHelper;
                    // 得到群集中事件处理执行者
                    tmp_SinkHelper = ((_IZKEMEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    // The first helper whose delete-template delegate equals the argument is the
                    // one removed; if none match, nothing happens.
                    if (((tmp_SinkHelper.m_OnDeleteTemplateDelegate != null) 
                                && tmp_SinkHelper.m_OnDeleteTemplateDelegate.Equals(eventSink)))
                    {
                        // 如果存在该执行者移除群集中的该执行者
                        m_aEventSinkHelpers.RemoveAt(i);
                        // 取消执行者绑定到管理者
                        m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                        // The count from before RemoveAt is used: one means the list is now empty,
                        // and the connection point is released.
                        if ((tmp_ListCount > 1))
                        {
                            return;
                        }
                        // 如果群集已为空，则释放连接点
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        // Leaves the provider ready for a new subscription, which will call Init
                        // again.
                        m_ConnectionPoint = null;
                        // Clearing the list as well means a remove call made now, before any new
                        // add, cannot read a Count.
                        m_aEventSinkHelpers = null;
                        return;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理读取空白卡的执行者和管理者
        /// </summary>
        public void add_OnEmptyCard(_IZKEMEvents_OnEmptyCardEventHandler eventSink)
        {
            // Lock on the instance, matching every other add and remove method.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Init has to run before Advise, because Advise is called on the connection point
                // field.
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IZKEMEvents_SinkHelper tmp_SinkHelper = new _IZKEMEvents_SinkHelper();
                int tmp_Cookie = 0;
                // Each add call gets a new cookie from the connection point; the cookies tell
                // apart helpers that hold the same delegate.
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_Cookie);
                tmp_SinkHelper.m_dwCookie = tmp_Cookie;
                // Only the empty-card delegate field is set; the remove call matches on this field
                // alone.
                tmp_SinkHelper.m_OnEmptyCardDelegate = eventSink;
                // 添加事件接收器到群集
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理读取空白卡的执行者和管理者
        /// </summary>
        public void remove_OnEmptyCard(_IZKEMEvents_OnEmptyCardEventHandler eventSink)
        {
            // The lock pairs with the Exit in finally, so an exception from Unadvise or
            // ReleaseComObject still releases it.
            System.Threading.Monitor.Enter(this);
            try
            {
                int tmp_ListCount;
                // 得到群集中执行者总数
                tmp_ListCount = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                int i;
                // 遍历群集
                for (i= 0; (i < tmp_ListCount); i = (i + 1))
                {
                    _IZKEMEvents_SinkHelper tmp_SinkHelper;
                    // 得到群集中事件处理执行者
                    tmp_SinkHelper = ((_IZKEMEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    // A null argument never matches, because the field is first checked for null
                    // and Equals is then called on the stored delegate.
                    if (((tmp_SinkHelper.m_OnEmptyCardDelegate != null) 
                                && tmp_SinkHelper.m_OnEmptyCardDelegate.Equals(eventSink)))
                    {
                        // 如果存在该执行者移除群集中的该执行者
                        m_aEventSinkHelpers.RemoveAt(i);
                        // 取消执行者绑定到管理者
                        m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                        // Two or more helpers before removal means others remain, so only this
                        // connection is ended.
                        if ((tmp_ListCount > 1))
                        {
                            return;
                        }
                        // 如果群集已为空，则释放连接点
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        // From here on m_ConnectionPoint is null, and the next add will call Init.
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        return;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理卡写入的执行者和管理者
        /// </summary>
        public void add_OnWriteCard(_IZKEMEvents_OnWriteCardEventHandler eventSink)
        {
            // Serialises with every other subscription change on this instance.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Creates the connection point and list on first use only; later calls reuse them.
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IZKEMEvents_SinkHelper tmp_SinkHelper = new _IZKEMEvents_SinkHelper();
                int tmp_Cookie = 0;
                // After Advise the COM object can call the helper, which is why the cookie is
                // stored right away.
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_Cookie);
                tmp_SinkHelper.m_dwCookie = tmp_Cookie;
                // Only the write-card delegate field is assigned, so this helper is matched only
                // by remove_OnWriteCard.
                tmp_SinkHelper.m_OnWriteCardDelegate = eventSink;
                // 添加事件接收器到群集
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理卡写入的执行者和管理者
        /// </summary>
        public void remove_OnWriteCard(_IZKEMEvents_OnWriteCardEventHandler eventSink)
        {
            // Guards the shared list, which all add and remove methods change.
            System.Threading.Monitor.Enter(this);
            try
            {
                int tmp_ListCount;
                // 得到群集中执行者总数
                tmp_ListCount = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                int i;
                // 遍历群集
                for (i= 0; (i < tmp_ListCount); i = (i + 1))
                {
                    _IZKEMEvents_SinkHelper tmp_SinkHelper;
                    // 得到群集中事件处理执行者
                    tmp_SinkHelper = ((_IZKEMEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    // Matches the first helper that holds an equal write-card delegate; later
                    // duplicates stay until further remove calls.
                    if (((tmp_SinkHelper.m_OnWriteCardDelegate != null) 
                                && tmp_SinkHelper.m_OnWriteCardDelegate.Equals(eventSink)))
                    {
                        // 如果存在该执行者移除群集中的该执行者
                        m_aEventSinkHelpers.RemoveAt(i);
                        // 取消执行者绑定到管理者
                        m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                        // Example: two helpers before removal gives 2 > 1, so the call returns and
                        // the one remaining helper keeps the connection point open.
                        if ((tmp_ListCount > 1))
                        {
                            return;
                        }
                        // 如果群集已为空，则释放连接点
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        // The connection point is set to null only after it has been released, so
                        // no later call uses a released object.
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        return;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理警告的执行者和管理者
        /// </summary>
        public void add_OnAlarm(_IZKEMEvents_OnAlarmEventHandler eventSink)
        {
            // Lock taken before the null check so two threads cannot both run Init.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Skipped whenever any helper is already advised, since all events share one
                // connection point.
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IZKEMEvents_SinkHelper tmp_SinkHelper = new _IZKEMEvents_SinkHelper();
                int tmp_Cookie = 0;
                // Registers this helper as a separate sink; the COM object keeps it until the
                // matching Unadvise.
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_Cookie);
                tmp_SinkHelper.m_dwCookie = tmp_Cookie;
                // Only the alarm delegate field is assigned on this helper.
                tmp_SinkHelper.m_OnAlarmDelegate = eventSink;
                // 添加事件接收器到群集
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理警告的执行者和管理者
        /// </summary>
        public void remove_OnAlarm(_IZKEMEvents_OnAlarmEventHandler eventSink)
        {
            // Same instance lock as the add calls, keeping the list and the connection point in
            // step.
            System.Threading.Monitor.Enter(this);
            try
            {
                int tmp_ListCount;
                // 得到群集中执行者总数
                tmp_ListCount = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                int i;
                // 遍历群集
                for (i= 0; (i < tmp_ListCount); i = (i + 1))
                {
                    _IZKEMEvents_SinkHelper tmp_SinkHelper;
                    // 得到群集中事件处理执行者
                    tmp_SinkHelper = ((_IZKEMEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    // Helpers whose alarm field is empty fail the null test and are passed over.
                    if (((tmp_SinkHelper.m_OnAlarmDelegate != null) 
                                && tmp_SinkHelper.m_OnAlarmDelegate.Equals(eventSink)))
                    {
                        // 如果存在该执行者移除群集中的该执行者
                        m_aEventSinkHelpers.RemoveAt(i);
                        // 取消执行者绑定到管理者
                        m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                        // Keeps the connection point open while any other helper is still advised
                        // on it.
                        if ((tmp_ListCount > 1))
                        {
                            return;
                        }
                        // 如果群集已为空，则释放连接点
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        // After this the provider holds no connection point until the next add
                        // calls Init.
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        return;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理门事件的执行者和管理者
        /// </summary>
        public void add_OnDoor(_IZKEMEvents_OnDoorEventHandler eventSink)
        {
            // Locks on the instance, like every add and remove method.
            System.Threading.Monitor.Enter(this);
            try
            {
                // After the last helper was removed this is null again, and Init looks the
                // connection point up anew.
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IZKEMEvents_SinkHelper tmp_SinkHelper = new _IZKEMEvents_SinkHelper();
                int tmp_Cookie = 0;
                // Advise adds one more connection for this handler; the cookie is what lets it be
                // ended later.
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_Cookie);
                tmp_SinkHelper.m_dwCookie = tmp_Cookie;
                // Only the door delegate field is set, so remove_OnDoor is the only remove call
                // that can find this helper.
                tmp_SinkHelper.m_OnDoorDelegate = eventSink;
                // 添加事件接收器到群集
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理门事件的执行者和管理者
        /// </summary>
        public void remove_OnDoor(_IZKEMEvents_OnDoorEventHandler eventSink)
        {
            // The lock keeps the search and the possible teardown together as one step.
            System.Threading.Monitor.Enter(this);
            try
            {
                int tmp_ListCount;
                // 得到群集中执行者总数
                tmp_ListCount = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                int i;
                // 遍历群集
                for (i= 0; (i < tmp_ListCount); i = (i + 1))
                {
                    _IZKEMEvents_SinkHelper tmp_SinkHelper;
                    // 得到群集中事件处理执行者
                    tmp_SinkHelper = ((_IZKEMEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    // The first equal door delegate wins; a delegate added twice stays subscribed
                    // once after one removal.
                    if (((tmp_SinkHelper.m_OnDoorDelegate != null) 
                                && tmp_SinkHelper.m_OnDoorDelegate.Equals(eventSink)))
                    {
                        // 如果存在该执行者移除群集中的该执行者
                        m_aEventSinkHelpers.RemoveAt(i);
                        // 取消执行者绑定到管理者
                        m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                        // One before removal means the list is now empty, so the code goes on to
                        // release the connection point.
                        if ((tmp_ListCount > 1))
                        {
                            return;
                        }
                        // 如果群集已为空，则释放连接点
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        // Clearing the field pairs with the release above, so the field never
                        // points to a released object.
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        return;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理HIDNum的执行者和管理者
        /// </summary>
        public void add_OnHIDNum(_IZKEMEvents_OnHIDNumEventHandler eventSink)
        {
            // Instance lock; the same object is locked by every subscription method.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Runs Init only when no connection point is held, whichever event was subscribed
                // first.
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IZKEMEvents_SinkHelper tmp_SinkHelper = new _IZKEMEvents_SinkHelper();
                int tmp_Cookie = 0;
                // The new helper becomes a separate sink on the shared connection point.
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_Cookie);
                tmp_SinkHelper.m_dwCookie = tmp_Cookie;
                // Only the HIDNum delegate field is assigned, so only remove_OnHIDNum can match
                // this helper.
                tmp_SinkHelper.m_OnHIDNumDelegate = eventSink;
                // 添加事件接收器到群集
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理HIDNum的执行者和管理者
        /// </summary>
        public void remove_OnHIDNum(_IZKEMEvents_OnHIDNumEventHandler eventSink)
        {
            // Same lock as every other method, so the list cannot change during the scan.
            System.Threading.Monitor.Enter(this);
            try
            {
                int tmp_ListCount;
                // 得到群集中执行者总数
                tmp_ListCount = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                int i;
                // 遍历群集
                for (i= 0; (i < tmp_ListCount); i = (i + 1))
                {
                    _IZKEMEvents_SinkHelper tmp_SinkHelper;
                    // 得到群集中事件处理执行者
                    tmp_SinkHelper = ((_IZKEMEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    // Only helpers holding an equal HIDNum delegate match; all others are skipped.
                    if (((tmp_SinkHelper.m_OnHIDNumDelegate != null) 
                                && tmp_SinkHelper.m_OnHIDNumDelegate.Equals(eventSink)))
                    {
                        // 如果存在该执行者移除群集中的该执行者
                        m_aEventSinkHelpers.RemoveAt(i);
                        // 取消执行者绑定到管理者
                        m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                        // More than one helper before removal means the connection point is still
                        // needed by the rest.
                        if ((tmp_ListCount > 1))
                        {
                            return;
                        }
                        // 如果群集已为空，则释放连接点
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        // With the connection point gone, the next subscription of any kind will
                        // run Init.
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        return;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理指纹特征的执行者和管理者
        /// </summary>
        public void add_OnFingerFeature(_IZKEMEvents_OnFingerFeatureEventHandler eventSink)
        {
            // Locks before checking the connection point, so Init runs at most once per setup.
            System.Threading.Monitor.Enter(this);
            try
            {
                // The connection point and list are always created together, so testing one of
                // them is enough.
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IZKEMEvents_SinkHelper tmp_SinkHelper = new _IZKEMEvents_SinkHelper();
                int tmp_Cookie = 0;
                // Registers the helper and gets the cookie that Unadvise will need later.
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_Cookie);
                tmp_SinkHelper.m_dwCookie = tmp_Cookie;
                // Only the finger-feature delegate field is assigned on this helper.
                tmp_SinkHelper.m_OnFingerFeatureDelegate = eventSink;
                // 添加事件接收器到群集
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理指纹特征的执行者和管理者
        /// </summary>
        public void remove_OnFingerFeature(_IZKEMEvents_OnFingerFeatureEventHandler eventSink)
        {
            // Takes the instance lock that the add calls also use.
            System.Threading.Monitor.Enter(this);
            try
            {
                int tmp_ListCount;
                // 得到群集中执行者总数
                tmp_ListCount = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                int i;
                // 遍历群集
                for (i= 0; (i < tmp_ListCount); i = (i + 1))
                {
                    _IZKEMEvents_SinkHelper tmp_SinkHelper;
                    // 得到群集中事件处理执行者
                    tmp_SinkHelper = ((_IZKEMEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    // The null check keeps Equals from being called on an empty field of helpers
                    // made for other events.
                    if (((tmp_SinkHelper.m_OnFingerFeatureDelegate != null) 
                                && tmp_SinkHelper.m_OnFingerFeatureDelegate.Equals(eventSink)))
                    {
                        // 如果存在该执行者移除群集中的该执行者
                        m_aEventSinkHelpers.RemoveAt(i);
                        // 取消执行者绑定到管理者
                        m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                        // Example: a single finger-feature helper and no others gives 1 > 1 as
                        // false, so the connection point is released.
                        if ((tmp_ListCount > 1))
                        {
                            return;
                        }
                        // 如果群集已为空，则释放连接点
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        // Nulled together with the list below, restoring the state the constructor
                        // leaves.
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        return;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理验证的执行者和管理者
        /// </summary>
        public void add_OnVerify(_IZKEMEvents_OnVerifyEventHandler eventSink)
        {
            // Same instance lock as every subscription method.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Lazily creates the connection point when no helper exists yet.
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IZKEMEvents_SinkHelper tmp_SinkHelper = new _IZKEMEvents_SinkHelper();
                int tmp_Cookie = 0;
                // Each verify handler gets its own sink and cookie on the shared connection point.
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_Cookie);
                tmp_SinkHelper.m_dwCookie = tmp_Cookie;
                // Only the verify delegate field is assigned; the matching remove call compares
                // this field.
                tmp_SinkHelper.m_OnVerifyDelegate = eventSink;
                // 添加事件接收器到群集
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理验证的执行者和管理者
        /// </summary>
        public void remove_OnVerify(_IZKEMEvents_OnVerifyEventHandler eventSink)
        {
            // The lock holds while the helper is unadvised and the connection point is possibly
            // released.
            System.Threading.Monitor.Enter(this);
            try
            {
                int tmp_ListCount;
                // 得到群集中执行者总数
                tmp_ListCount = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                int i;
                // 遍历群集
                for (i= 0; (i < tmp_ListCount); i = (i + 1))
                {
                    _IZKEMEvents_SinkHelper tmp_SinkHelper;
                    // 得到群集中事件处理执行者
                    tmp_SinkHelper = ((_IZKEMEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    // Removes the first helper with an equal verify delegate and leaves any later
                    // duplicates.
                    if (((tmp_SinkHelper.m_OnVerifyDelegate != null) 
                                && tmp_SinkHelper.m_OnVerifyDelegate.Equals(eventSink)))
                    {
                        // 如果存在该执行者移除群集中的该执行者
                        m_aEventSinkHelpers.RemoveAt(i);
                        // 取消执行者绑定到管理者
                        m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                        // Others still advised means the connection point stays and the call ends
                        // here.
                        if ((tmp_ListCount > 1))
                        {
                            return;
                        }
                        // 如果群集已为空，则释放连接点
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        // Once released, the connection point is cleared so no later call uses it.
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        return;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理指纹识别的执行者和管理者
        /// </summary>
        public void add_OnFinger(_IZKEMEvents_OnFingerEventHandler eventSink)
        {
            // Instance lock, the same one every add and remove uses.
            System.Threading.Monitor.Enter(this);
            try
            {
                // True on first use and after the last remove; Init then rebuilds the connection
                // point and list.
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IZKEMEvents_SinkHelper tmp_SinkHelper = new _IZKEMEvents_SinkHelper();
                int tmp_Cookie = 0;
                // Advise registers a separate connection for this one delegate.
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_Cookie);
                tmp_SinkHelper.m_dwCookie = tmp_Cookie;
                // Only the finger delegate field is set; it is separate from the finger-feature
                // and enroll-finger fields.
                tmp_SinkHelper.m_OnFingerDelegate = eventSink;
                // 添加事件接收器到群集
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理指纹识别的执行者和管理者
        /// </summary>
        public void remove_OnFinger(_IZKEMEvents_OnFingerEventHandler eventSink)
        {
            // Lock so that removal and a possible teardown are not interleaved with an add.
            System.Threading.Monitor.Enter(this);
            try
            {
                int tmp_ListCount;
                // 得到群集中执行者总数
                tmp_ListCount = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                int i;
                // 遍历群集
                for (i= 0; (i < tmp_ListCount); i = (i + 1))
                {
                    _IZKEMEvents_SinkHelper tmp_SinkHelper;
                    // 得到群集中事件处理执行者
                    tmp_SinkHelper = ((_IZKEMEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    // Only a helper holding an equal finger delegate matches; if none does, the
                    // call changes nothing.
                    if (((tmp_SinkHelper.m_OnFingerDelegate != null) 
                                && tmp_SinkHelper.m_OnFingerDelegate.Equals(eventSink)))
                    {
                        // 如果存在该执行者移除群集中的该执行者
                        m_aEventSinkHelpers.RemoveAt(i);
                        // 取消执行者绑定到管理者
                        m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                        // Keeps the shared connection point while other helpers need it.
                        if ((tmp_ListCount > 1))
                        {
                            return;
                        }
                        // 如果群集已为空，则释放连接点
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        // Cleared so that the next add will look the connection point up again
                        // through Init.
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        return;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理断开连接的执行者和管理者
        /// </summary>
        public void add_OnDisConnected(_IZKEMEvents_OnDisConnectedEventHandler eventSink)
        {
            // Locks before the null test so that setup happens once.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Connection point and list are created here for the first helper only.
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IZKEMEvents_SinkHelper tmp_SinkHelper = new _IZKEMEvents_SinkHelper();
                int tmp_Cookie = 0;
                // A new connection for this handler, ended later with the cookie stored below.
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_Cookie);
                tmp_SinkHelper.m_dwCookie = tmp_Cookie;
                // Only the disconnected delegate field is assigned on this helper.
                tmp_SinkHelper.m_OnDisConnectedDelegate = eventSink;
                // 添加事件接收器到群集
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理断开连接的执行者和管理者
        /// </summary>
        public void remove_OnDisConnected(_IZKEMEvents_OnDisConnectedEventHandler eventSink)
        {
            // Uses the shared instance lock like every other method.
            System.Threading.Monitor.Enter(this);
            try
            {
                int tmp_ListCount;
                // 得到群集中执行者总数
                tmp_ListCount = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                int i;
                // 遍历群集
                for (i= 0; (i < tmp_ListCount); i = (i + 1))
                {
                    _IZKEMEvents_SinkHelper tmp_SinkHelper;
                    // 得到群集中事件处理执行者
                    tmp_SinkHelper = ((_IZKEMEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    // Matching is by delegate equality, not by reference to the helper.
                    if (((tmp_SinkHelper.m_OnDisConnectedDelegate != null) 
                                && tmp_SinkHelper.m_OnDisConnectedDelegate.Equals(eventSink)))
                    {
                        // 如果存在该执行者移除群集中的该执行者
                        m_aEventSinkHelpers.RemoveAt(i);
                        // 取消执行者绑定到管理者
                        m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                        // A value above one means other helpers remain, so only this one
                        // connection is ended.
                        if ((tmp_ListCount > 1))
                        {
                            return;
                        }
                        // 如果群集已为空，则释放连接点
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        // Null means no helpers remain, and the next add will call Init.
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        return;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理连接的执行者和管理者
        /// </summary>
        public void add_OnConnected(_IZKEMEvents_OnConnectedEventHandler eventSink)
        {
            // Instance lock shared with every add and remove.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Skips Init whenever another subscription already holds the connection point.
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IZKEMEvents_SinkHelper tmp_SinkHelper = new _IZKEMEvents_SinkHelper();
                int tmp_Cookie = 0;
                // Each connected handler gets its own sink, advised on the one shared connection
                // point.
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_Cookie);
                tmp_SinkHelper.m_dwCookie = tmp_Cookie;
                // Only the connected delegate field is assigned on this helper.
                tmp_SinkHelper.m_OnConnectedDelegate = eventSink;
                // 添加事件接收器到群集
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理连接的执行者和管理者
        /// </summary>
        public void remove_OnConnected(_IZKEMEvents_OnConnectedEventHandler eventSink)
        {
            // Lock holds until finally, even if Unadvise throws.
            System.Threading.Monitor.Enter(this);
            try
            {
                int tmp_ListCount;
                // 得到群集中执行者总数
                tmp_ListCount = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                int i;
                // 遍历群集
                for (i= 0; (i < tmp_ListCount); i = (i + 1))
                {
                    _IZKEMEvents_SinkHelper tmp_SinkHelper;
                    // 得到群集中事件处理执行者
                    tmp_SinkHelper = ((_IZKEMEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    // First equal connected delegate is removed; duplicates need further calls.
                    if (((tmp_SinkHelper.m_OnConnectedDelegate != null) 
                                && tmp_SinkHelper.m_OnConnectedDelegate.Equals(eventSink)))
                    {
                        // 如果存在该执行者移除群集中的该执行者
                        m_aEventSinkHelpers.RemoveAt(i);
                        // 取消执行者绑定到管理者
                        m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                        // If other helpers remain, the connection point is kept.
                        if ((tmp_ListCount > 1))
                        {
                            return;
                        }
                        // 如果群集已为空，则释放连接点
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        // Cleared after release so the provider returns to its unsubscribed state.
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        return;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理EM数据的执行者和管理者
        /// </summary>
        public void add_OnEMData(_IZKEMEvents_OnEMDataEventHandler eventSink)
        {
            // Same lock as every subscription method.
            System.Threading.Monitor.Enter(this);
            try
            {
                // First subscription of any kind triggers Init.
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IZKEMEvents_SinkHelper tmp_SinkHelper = new _IZKEMEvents_SinkHelper();
                int tmp_Cookie = 0;
                // Separate Advise per handler; the cookie identifies this connection.
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_Cookie);
                tmp_SinkHelper.m_dwCookie = tmp_Cookie;
                // Only the EMData delegate field is set on this helper.
                tmp_SinkHelper.m_OnEMDataDelegate = eventSink;
                // 添加事件接收器到群集
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理EM数据的执行者和管理者
        /// </summary>
        public void remove_OnEMData(_IZKEMEvents_OnEMDataEventHandler eventSink)
        {
            // Instance lock held across the search and any teardown.
            System.Threading.Monitor.Enter(this);
            try
            {
                int tmp_ListCount;
                // 得到群集中执行者总数
                tmp_ListCount = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                int i;
                // 遍历群集
                for (i= 0; (i < tmp_ListCount); i = (i + 1))
                {
                    _IZKEMEvents_SinkHelper tmp_SinkHelper;
                    // 得到群集中事件处理执行者
                    tmp_SinkHelper = ((_IZKEMEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    // Skips helpers whose EMData field is empty and matches the first equal
                    // delegate.
                    if (((tmp_SinkHelper.m_OnEMDataDelegate != null) 
                                && tmp_SinkHelper.m_OnEMDataDelegate.Equals(eventSink)))
                    {
                        // 如果存在该执行者移除群集中的该执行者
                        m_aEventSinkHelpers.RemoveAt(i);
                        // 取消执行者绑定到管理者
                        m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                        // Other helpers left means the connection point stays open.
                        if ((tmp_ListCount > 1))
                        {
                            return;
                        }
                        // 如果群集已为空，则释放连接点
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        // Cleared so the next add runs Init.
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        return;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理新用户的执行者和管理者
        /// </summary>
        public void add_OnNewUser(_IZKEMEvents_OnNewUserEventHandler eventSink)
        {
            // Locks the instance like the other add calls.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Init runs only while no connection point is held.
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IZKEMEvents_SinkHelper tmp_SinkHelper = new _IZKEMEvents_SinkHelper();
                int tmp_Cookie = 0;
                // Registers one more sink and gets its own cookie back.
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_Cookie);
                tmp_SinkHelper.m_dwCookie = tmp_Cookie;
                // Only the new-user delegate field is assigned on this helper.
                tmp_SinkHelper.m_OnNewUserDelegate = eventSink;
                // 添加事件接收器到群集
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理新用户的执行者和管理者
        /// </summary>
        public void remove_OnNewUser(_IZKEMEvents_OnNewUserEventHandler eventSink)
        {
            // Shared lock, so the list cannot be changed by another thread mid-scan.
            System.Threading.Monitor.Enter(this);
            try
            {
                int tmp_ListCount;
                // 得到群集中执行者总数
                tmp_ListCount = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                int i;
                // 遍历群集
                for (i= 0; (i < tmp_ListCount); i = (i + 1))
                {
                    _IZKEMEvents_SinkHelper tmp_SinkHelper;
                    // 得到群集中事件处理执行者
                    tmp_SinkHelper = ((_IZKEMEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    // First helper holding an equal new-user delegate is the one removed.
                    if (((tmp_SinkHelper.m_OnNewUserDelegate != null) 
                                && tmp_SinkHelper.m_OnNewUserDelegate.Equals(eventSink)))
                    {
                        // 如果存在该执行者移除群集中的该执行者
                        m_aEventSinkHelpers.RemoveAt(i);
                        // 取消执行者绑定到管理者
                        m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                        // Returns early while other helpers still use the connection point.
                        if ((tmp_ListCount > 1))
                        {
                            return;
                        }
                        // 如果群集已为空，则释放连接点
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        // Cleared together with the list so both are null until the next Init.
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        return;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理注册指纹的执行者和管理者
        /// </summary>
        public void add_OnEnrollFinger(_IZKEMEvents_OnEnrollFingerEventHandler eventSink)
        {
            // Same instance lock as every other method.
            System.Threading.Monitor.Enter(this);
            try
            {
                // After a full teardown this is null and Init runs again.
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IZKEMEvents_SinkHelper tmp_SinkHelper = new _IZKEMEvents_SinkHelper();
                int tmp_Cookie = 0;
                // Each enroll-finger handler is a separate connection with its own cookie.
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_Cookie);
                tmp_SinkHelper.m_dwCookie = tmp_Cookie;
                // Only the enroll-finger delegate field is set, which is separate from the
                // enroll-finger-ex field.
                tmp_SinkHelper.m_OnEnrollFingerDelegate = eventSink;
                // 添加事件接收器到群集
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理注册指纹的执行者和管理者
        /// </summary>
        public void remove_OnEnrollFinger(_IZKEMEvents_OnEnrollFingerEventHandler eventSink)
        {
            // Lock held across removal, Unadvise and any release.
            System.Threading.Monitor.Enter(this);
            try
            {
                int tmp_ListCount;
                // 得到群集中执行者总数
                tmp_ListCount = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                int i;
                // 遍历群集
                for (i= 0; (i < tmp_ListCount); i = (i + 1))
                {
                    _IZKEMEvents_SinkHelper tmp_SinkHelper;
                    // 得到群集中事件处理执行者
                    tmp_SinkHelper = ((_IZKEMEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    // A delegate added with add_OnEnrollFingerEx does not match here, because only
                    // the enroll-finger field is compared.
                    if (((tmp_SinkHelper.m_OnEnrollFingerDelegate != null) 
                                && tmp_SinkHelper.m_OnEnrollFingerDelegate.Equals(eventSink)))
                    {
                        // 如果存在该执行者移除群集中的该执行者
                        m_aEventSinkHelpers.RemoveAt(i);
                        // 取消执行者绑定到管理者
                        m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                        // Keeps the connection point while other helpers remain.
                        if ((tmp_ListCount > 1))
                        {
                            return;
                        }
                        // 如果群集已为空，则释放连接点
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        // Released connection point cleared so it is never used again.
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        return;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理键盘按下的执行者和管理者
        /// </summary>
        public void add_OnKeyPress(_IZKEMEvents_OnKeyPressEventHandler eventSink)
        {
            // Instance lock shared by all subscription methods.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Init sets up the connection point on the first subscription.
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IZKEMEvents_SinkHelper tmp_SinkHelper = new _IZKEMEvents_SinkHelper();
                int tmp_Cookie = 0;
                // Separate sink and cookie for this key-press handler.
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_Cookie);
                tmp_SinkHelper.m_dwCookie = tmp_Cookie;
                // Only the key-press delegate field is assigned on this helper.
                tmp_SinkHelper.m_OnKeyPressDelegate = eventSink;
                // 添加事件接收器到群集
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理键盘按下的执行者和管理者
        /// </summary>
        public void remove_OnKeyPress(_IZKEMEvents_OnKeyPressEventHandler eventSink)
        {
            // The lock makes the scan and removal a single step.
            System.Threading.Monitor.Enter(this);
            try
            {
                int tmp_ListCount;
                // 得到群集中执行者总数
                tmp_ListCount = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                int i;
                // 遍历群集
                for (i= 0; (i < tmp_ListCount); i = (i + 1))
                {
                    _IZKEMEvents_SinkHelper tmp_SinkHelper;
                    // 得到群集中事件处理执行者
                    tmp_SinkHelper = ((_IZKEMEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    // First equal key-press delegate matches; with no match nothing changes.
                    if (((tmp_SinkHelper.m_OnKeyPressDelegate != null) 
                                && tmp_SinkHelper.m_OnKeyPressDelegate.Equals(eventSink)))
                    {
                        // 如果存在该执行者移除群集中的该执行者
                        m_aEventSinkHelpers.RemoveAt(i);
                        // 取消执行者绑定到管理者
                        m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                        // Other helpers still advised means no teardown.
                        if ((tmp_ListCount > 1))
                        {
                            return;
                        }
                        // 如果群集已为空，则释放连接点
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        // Cleared so the next add runs Init again.
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        return;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理考勤事务的执行者和管理者
        /// </summary>
        public void add_OnAttTransaction(_IZKEMEvents_OnAttTransactionEventHandler eventSink)
        {
            // Locks like every other add call.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Shared connection point is created only when none is held.
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IZKEMEvents_SinkHelper tmp_SinkHelper = new _IZKEMEvents_SinkHelper();
                int tmp_Cookie = 0;
                // One Advise per handler, each with its own cookie.
                m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_Cookie);
                tmp_SinkHelper.m_dwCookie = tmp_Cookie;
                // Only the attendance-transaction delegate field is set; the extended variant uses
                // a different field.
                tmp_SinkHelper.m_OnAttTransactionDelegate = eventSink;
                // 添加事件接收器到群集
                m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// 事件：处理考勤事务的执行者和管理者
        /// </summary>
        public void remove_OnAttTransaction(_IZKEMEvents_OnAttTransactionEventHandler eventSink)
        {
            // Instance lock, released in finally on every path.
            System.Threading.Monitor.Enter(this);
            try
            {
                int tmp_ListCount;
                // 得到群集中执行者总数
                tmp_ListCount = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                int i;
                // 遍历群集
                for (i= 0; (i < tmp_ListCount); i = (i + 1))
                {
                    _IZKEMEvents_SinkHelper tmp_SinkHelper;
                    // 得到群集中事件处理执行者
                    tmp_SinkHelper = ((_IZKEMEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    // Matches only helpers made by add_OnAttTransaction with an equal delegate.
                    if (((tmp_SinkHelper.m_OnAttTransactionDelegate != null) 
                                && tmp_SinkHelper.m_OnAttTransactionDelegate.Equals(eventSink)))
                    {
                        // 如果存在该执行者移除群集中的该执行者
                        m_aEventSinkHelpers.RemoveAt(i);
                        // 取消执行者绑定到管理者
                        m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                        // Example: with four helpers 4 > 1 holds, so only this connection ends and
                        // three helpers remain.
                        if ((tmp_ListCount > 1))
                        {
                            return;
                        }
                        // 如果群集已为空，则释放连接点
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        // Last helper gone, so the connection point is cleared after release.
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        return;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Only stores the object cast to the connection point container interface; the cast throws
        /// InvalidCastException if the object does not support it, and no connection point is
        /// looked up until the first add call.
        /// </summary>
        public _IZKEMEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(container));
        }
        /// <summary>
        /// Runs the finalization logic now and then suppresses the finalizer, so the garbage
        /// collector does not run the same cleanup a second time.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
