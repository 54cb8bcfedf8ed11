/*
 * Exposes the four events of the COM event interface by forwarding each add and remove to the
 * provider's matching add_ or remove_ method. Finalize tears the connection down under a lock on
 * the provider: it unadvises every sink helper by its cookie, releases the connection point and
 * clears both fields.
 */
using System.Runtime.InteropServices;
using System.Threading;

namespace WinHttp
{
    internal sealed partial class IWinHttpRequestEvents_EventProvider
    {
        event IWinHttpRequestEvents_OnResponseStartEventHandler IWinHttpRequestEvents_Event.OnResponseStart
        {
            add { add_OnResponseStart(value); }
            remove { remove_OnResponseStart(value); }
        }

        event IWinHttpRequestEvents_OnResponseDataAvailableEventHandler IWinHttpRequestEvents_Event.OnResponseDataAvailable
        {
            add { add_OnResponseDataAvailable(value); }
            remove { remove_OnResponseDataAvailable(value); }
        }

        event IWinHttpRequestEvents_OnResponseFinishedEventHandler IWinHttpRequestEvents_Event.OnResponseFinished
        {
            add { add_OnResponseFinished(value); }
            remove { remove_OnResponseFinished(value); }
        }

        event IWinHttpRequestEvents_OnErrorEventHandler IWinHttpRequestEvents_Event.OnError
        {
            add { add_OnError(value); }
            remove { remove_OnError(value); }
        }

        /// <summary>
        /// Unadvises every sink helper and releases the connection point.
        /// </summary>
        public void Finalize()
        {
            bool lockTaken = false;
            try
            {
                // The ref flag lets the finally block exit the monitor only when Enter actually
                // took it.
                Monitor.Enter(this, ref lockTaken);
                // A null connection point means teardown already ran or nothing was connected, so
                // a repeat call does nothing.
                if (m_ConnectionPoint != null)
                {
                    foreach (IWinHttpRequestEvents_SinkHelper eventSink_helper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(eventSink_helper.m_dwCookie);
                    // ReleaseComObject drops this runtime wrapper's reference to the connection
                    // point once every cookie has been unadvised.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            catch
            {
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(this);
            }
        }
    }
}
