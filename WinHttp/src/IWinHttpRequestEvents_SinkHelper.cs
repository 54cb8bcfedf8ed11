/*
 * Implements the COM event interface on behalf of managed handlers. The event provider creates one
 * instance per added handler, advises it on the request object's connection point, and fills in
 * one delegate field and the Advise cookie. When the COM object raises an event, the matching
 * method forwards its arguments to the stored delegate, or does nothing if that field is null.
 */
using System;
using System.Runtime.InteropServices;

namespace WinHttp
{
    /// <summary>
    /// ClassInterfaceType.None exposes no class interface, so COM sees this object only through
    /// IWinHttpRequestEvents.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IWinHttpRequestEvents_SinkHelper : IWinHttpRequestEvents
    {
        public IWinHttpRequestEvents_OnResponseStartEventHandler m_OnResponseStartDelegate;
        public IWinHttpRequestEvents_OnResponseDataAvailableEventHandler m_OnResponseDataAvailableDelegate;
        public IWinHttpRequestEvents_OnResponseFinishedEventHandler m_OnResponseFinishedDelegate;
        public IWinHttpRequestEvents_OnErrorEventHandler m_OnErrorDelegate;
        /// <summary>
        /// Cookie returned by Advise, kept so the provider can Unadvise this exact sink.
        /// </summary>
        public int m_dwCookie;

        // Declare the event invokers.
        public void OnResponseStart(int Status, string ContentType)
        {
            if (m_OnResponseStartDelegate != null)
            {
                m_OnResponseStartDelegate(Status, ContentType);
                return;
            }
            return;
        }

        public void OnResponseDataAvailable(ref Array Data)
        {
            if (m_OnResponseDataAvailableDelegate != null)
            {
                m_OnResponseDataAvailableDelegate(ref Data);
                return;
            }
            return;
        }

        public void OnResponseFinished()
        {
            if (m_OnResponseFinishedDelegate != null)
            {
                m_OnResponseFinishedDelegate();
                return;
            }
            return;
        }

        public void OnError(int ErrorNumber, string ErrorDescription)
        {
            if (m_OnErrorDelegate != null)
            {
                m_OnErrorDelegate(ErrorNumber, ErrorDescription);
                return;
            }
            return;
        }

        // Constructor
        internal IWinHttpRequestEvents_SinkHelper()
        {
            // These match the field defaults; a new helper forwards nothing until the provider
            // sets one delegate.
            m_dwCookie = 0;
            m_OnResponseStartDelegate = null;
            m_OnResponseDataAvailableDelegate = null;
            m_OnResponseFinishedDelegate = null;
            m_OnErrorDelegate = null;
        }
    }
}
