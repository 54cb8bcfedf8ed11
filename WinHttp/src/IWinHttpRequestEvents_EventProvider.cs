/*
 * Connects managed event handlers to the COM request object's event source by creating one sink
 * helper per added handler and advising it on the object's connection point. Each add_ method
 * locks on this and opens the connection point on first use through Init. It then calls Advise,
 * stores the cookie and a single delegate in the helper, and appends the helper to the list. Each
 * remove_ method finds the first helper holding an equal delegate for its event and unadvises it
 * by cookie. When that helper was the last one, it also releases the connection point and clears
 * both fields, so the next add starts over.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace WinHttp
{
    internal sealed partial class IWinHttpRequestEvents_EventProvider : IWinHttpRequestEvents_Event, IDisposable
    {
        // The connection point container
        private IConnectionPointContainer m_ConnectionPointContainer;

        // ArrayList to store all the event sink helpers
        private ArrayList m_aEventSinkHelpers;

        // The connection point
        private IConnectionPoint m_ConnectionPoint;

        // Initialize connections
        private void Init()
        {
            // Init runs only under the lock and only when m_ConnectionPoint is null, which is also
            // when the list is null, so replacing the list here never drops live helpers.
            IConnectionPoint tmpConnectionPoint = null;
            // The GUID names the outgoing interface whose connection point is looked up;
            // FindConnectionPoint takes it by ref.
            Guid tmpGUID = new Guid(new byte[] { 0x15, 0x4e,
                                           0x7f, 0xf9,
                                           0x87, 0xb7,
                                           0x12, 0x42,
                                           0x80, 0xd1,
                                           0xd3, 0x80,
                                           0xcb, 0xbf,
                                           0x98, 0x2e
            });

            // A failing HRESULT surfaces as an exception before either field is assigned, so
            // m_ConnectionPoint stays null and a later add tries Init again.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGUID, out tmpConnectionPoint);
            m_ConnectionPoint = tmpConnectionPoint;

            // A fresh list for each connection: its helpers belong to m_ConnectionPoint and are
            // dropped together with it.
            m_aEventSinkHelpers = new ArrayList();
        }

        // EventProvider should be passed a ConnectionPointContainer object
        public IWinHttpRequestEvents_EventProvider(Object container)
        {
            // The cast throws InvalidCastException when the object lacks
            // IConnectionPointContainer; no connection is made until the first handler is added.
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        // The invokers call the event handlers the clients set on the event source helper...
        // The client add and remove event handlers.
        public void add_OnResponseStart(IWinHttpRequestEvents_OnResponseStartEventHandler handler)
        {
            // Every add creates its own helper and cookie, so adding the same handler twice gives
            // two sinks; the handler then runs twice per event until it is removed twice.
            IWinHttpRequestEvents_SinkHelper eventSink_helper;
            int cookie;
            // lockTaken lets the finally block exit the monitor only if Enter really acquired it.
            bool lockTaken = false;

            try
            {
                // Locking on this serializes every add and remove, keeping the connection point,
                // the list and their shared null state consistent.
                System.Threading.Monitor.Enter(this, ref lockTaken);

                // First event handler for this specific event.  Must initialize events.
                if (m_ConnectionPoint == null)
                    Init();

                // Register a sink (helper) for Event
                eventSink_helper = new IWinHttpRequestEvents_SinkHelper();
                cookie = 0;
                // The COM source now holds the helper; the returned cookie is the only way to
                // Unadvise it later.
                m_ConnectionPoint.Advise(eventSink_helper, out cookie);
                eventSink_helper.m_dwCookie = cookie;
                // The helper carries only this delegate; its other three stay null, so its
                // invokers for other events do nothing.
                eventSink_helper.m_OnResponseStartDelegate = handler;
                // If Advise throws, this line is not reached, so the list holds only advised
                // helpers.
                m_aEventSinkHelpers.Add(eventSink_helper);

            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Example: with helpers [A for OnResponseStart, B for OnError], removing A sees Count 2,
        /// drops index 0 and unadvises it but keeps the connection; removing B then sees Count 1
        /// and releases the connection point too.
        /// </summary>
        public void remove_OnResponseStart(IWinHttpRequestEvents_OnResponseStartEventHandler handler)
        {
            int i, Count;
            IWinHttpRequestEvents_SinkHelper eventSink_helper;
            bool lockTaken = false;

            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);

                // A null list means no handler is registered, so the call does nothing.
                if (m_aEventSinkHelpers != null)
                {
                    // Count is read before RemoveAt, so Count == 1 below means the removed helper
                    // was the last one.
                    Count = m_aEventSinkHelpers.Count;
                    // Loop through the helpers to find the one with the matching delegate
                    for (i = 0; i < Count; ++i)
                    {
                        eventSink_helper = (IWinHttpRequestEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        // Delegate equality compares target and method, so an equivalent delegate
                        // instance still matches; a handler never added matches nothing and the
                        // call is a no-op.
                        if ((eventSink_helper.m_OnResponseStartDelegate != null) && (eventSink_helper.m_OnResponseStartDelegate.Equals(handler)))
                        {
                            // We found it so Unadvise this helper...
                            m_aEventSinkHelpers.RemoveAt(i);
                            // The cookie saved at add time tells the connection point which sink
                            // to drop.
                            m_ConnectionPoint.Unadvise(eventSink_helper.m_dwCookie);
                            if (Count == 1)
                            {
                                // With no sinks left, the connection point is released and both
                                // fields are reset, which sends the next add back through Init.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Breaking right after RemoveAt avoids reading shifted indices and
                            // removes only the first match, even when the same delegate was added
                            // more than once.
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_OnResponseStart; only the delegate field differs.
        /// </summary>
        public void add_OnResponseDataAvailable(IWinHttpRequestEvents_OnResponseDataAvailableEventHandler handler)
        {
            IWinHttpRequestEvents_SinkHelper eventSink_helper;
            int cookie;
            bool lockTaken = false;

            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);

                // First event handler for this specific event.  Must initialize events.
                if (m_ConnectionPoint == null)
                    Init();

                // Register a sink (helper) for Event
                eventSink_helper = new IWinHttpRequestEvents_SinkHelper();
                cookie = 0;
                m_ConnectionPoint.Advise(eventSink_helper, out cookie);
                eventSink_helper.m_dwCookie = cookie;
                eventSink_helper.m_OnResponseDataAvailableDelegate = handler;
                m_aEventSinkHelpers.Add(eventSink_helper);

            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search as remove_OnResponseStart, matching on the data-available delegate.
        /// </summary>
        public void remove_OnResponseDataAvailable(IWinHttpRequestEvents_OnResponseDataAvailableEventHandler handler)
        {
            int i, Count;
            IWinHttpRequestEvents_SinkHelper eventSink_helper;
            bool lockTaken = false;

            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);

                if (m_aEventSinkHelpers != null)
                {
                    Count = m_aEventSinkHelpers.Count;
                    // Loop through the helpers to find the one with the matching delegate
                    for (i = 0; i < Count; ++i)
                    {
                        eventSink_helper = (IWinHttpRequestEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        if ((eventSink_helper.m_OnResponseDataAvailableDelegate != null) && (eventSink_helper.m_OnResponseDataAvailableDelegate.Equals(handler)))
                        {
                            // We found it so Unadvise this helper...
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSink_helper.m_dwCookie);
                            // Last helper gone: release and reset exactly as in
                            // remove_OnResponseStart.
                            if (Count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_OnResponseStart; only the delegate field differs.
        /// </summary>
        public void add_OnResponseFinished(IWinHttpRequestEvents_OnResponseFinishedEventHandler handler)
        {
            IWinHttpRequestEvents_SinkHelper eventSink_helper;
            int cookie;
            bool lockTaken = false;

            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);

                // First event handler for this specific event.  Must initialize events.
                if (m_ConnectionPoint == null)
                    Init();

                // Register a sink (helper) for Event
                eventSink_helper = new IWinHttpRequestEvents_SinkHelper();
                cookie = 0;
                m_ConnectionPoint.Advise(eventSink_helper, out cookie);
                eventSink_helper.m_dwCookie = cookie;
                eventSink_helper.m_OnResponseFinishedDelegate = handler;
                m_aEventSinkHelpers.Add(eventSink_helper);

            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search as remove_OnResponseStart, matching on the finished delegate.
        /// </summary>
        public void remove_OnResponseFinished(IWinHttpRequestEvents_OnResponseFinishedEventHandler handler)
        {
            int i, Count;
            IWinHttpRequestEvents_SinkHelper eventSink_helper;
            bool lockTaken = false;

            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);

                if (m_aEventSinkHelpers != null)
                {
                    Count = m_aEventSinkHelpers.Count;
                    // Loop through the helpers to find the one with the matching delegate
                    for (i = 0; i < Count; ++i)
                    {
                        eventSink_helper = (IWinHttpRequestEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        if ((eventSink_helper.m_OnResponseFinishedDelegate != null) && (eventSink_helper.m_OnResponseFinishedDelegate.Equals(handler)))
                        {
                            // We found it so Unadvise this helper...
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSink_helper.m_dwCookie);
                            if (Count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_OnResponseStart; only the delegate field differs.
        /// </summary>
        public void add_OnError(IWinHttpRequestEvents_OnErrorEventHandler handler)
        {
            IWinHttpRequestEvents_SinkHelper eventSink_helper;
            int cookie;
            bool lockTaken = false;

            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);

                // First event handler for this specific event.  Must initialize events.
                if (m_ConnectionPoint == null)
                    Init();

                // Register a sink (helper) for Event
                eventSink_helper = new IWinHttpRequestEvents_SinkHelper();
                cookie = 0;
                m_ConnectionPoint.Advise(eventSink_helper, out cookie);
                eventSink_helper.m_dwCookie = cookie;
                eventSink_helper.m_OnErrorDelegate = handler;
                m_aEventSinkHelpers.Add(eventSink_helper);

            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search as remove_OnResponseStart, matching on the error delegate.
        /// </summary>
        public void remove_OnError(IWinHttpRequestEvents_OnErrorEventHandler handler)
        {
            int i, Count;
            IWinHttpRequestEvents_SinkHelper eventSink_helper;
            bool lockTaken = false;

            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);

                if (m_aEventSinkHelpers != null)
                {
                    Count = m_aEventSinkHelpers.Count;
                    // Loop through the helpers to find the one with the matching delegate
                    for (i = 0; i < Count; ++i)
                    {
                        eventSink_helper = (IWinHttpRequestEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        if ((eventSink_helper.m_OnErrorDelegate != null) && (eventSink_helper.m_OnErrorDelegate.Equals(handler)))
                        {
                            // We found it so Unadvise this helper...
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSink_helper.m_dwCookie);
                            if (Count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Calls Finalize directly, then GC.SuppressFinalize, so the garbage collector does not
        /// finalize this object a second time.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
