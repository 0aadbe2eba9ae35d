/*
 * Extends the WinForms WebBrowser so callers can switch the native control offline and be told
 * when a navigation fails. AttachInterfaces keeps the native ActiveX object, and SetOffline casts
 * it to IWebBrowser2 to set Offline. CreateSink connects a private sink to the DWebBrowserEvents2
 * connection point. The sink forwards each NavigateError to OnNavigateError, which raises the
 * public event with the status code wrapped in NavigateErrorArgs. Handlers get URL, frame and
 * cancel by ref, so setting cancel reaches the native control. DetachSink disconnects the sink
 * before the base class tears down its own.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Melretro.WebHelp.Browser
{
    // a WebBrowser that reports failed navigations and can be set offline
    public class ExtendedWebBrowser : WebBrowser
    {
        private object activeXInstance;
        private AxHost.ConnectionPointCookie cookie;

        public delegate void NavigateErrorHandler(object sender,
            object pDisp, ref object URL, ref object frame, NavigateErrorArgs e, ref bool cancel);

        public event NavigateErrorHandler NavigateError;

        /// <summary>
        /// Does nothing before AttachInterfaces has run or after DetachInterfaces has cleared the
        /// instance.
        /// </summary>
        public void SetOffline(bool offline)
        {
            if (this.activeXInstance != null)
            {
                ((IWebBrowser2)this.activeXInstance).Offline = offline;
            }
        }

        /// <summary>
        /// Convert.ToInt32 unboxes the COM status, so a boxed 404 gives StatusCode 404 and a null
        /// status gives 0.
        /// </summary>
        internal void OnNavigateError(object pDisp, ref object URL, ref object frame, ref object statusCode, ref bool cancel)
        {
            // The local copy keeps an unsubscribe on another thread from nulling the event between
            // the check and the call.
            NavigateErrorHandler handler = this.NavigateError;
            if (handler != null)
            {
                handler(this, pDisp, ref URL, ref frame, new NavigateErrorArgs(Convert.ToInt32(statusCode)), ref cancel);
            }
        }

        #region ActiveX ...........................................................

        protected override void AttachInterfaces(object nativeActiveXObject)
        {
            this.activeXInstance = nativeActiveXObject;
            base.AttachInterfaces(nativeActiveXObject);
        }

        protected override void DetachInterfaces()
        {
            this.activeXInstance = null;
            base.DetachInterfaces();
        }

        protected override void CreateSink()
        {
            base.CreateSink();
            // The cookie is kept so DetachSink can disconnect this exact sink;
            // typeof(DWebBrowserEvents2) selects the connection point.
            this.cookie = new AxHost.ConnectionPointCookie(this.ActiveXInstance,
                new WebBrowserEventSink(this), typeof(DWebBrowserEvents2));
        }

        protected override void DetachSink()
        {
            if (this.cookie != null)
            {
                // Disconnecting first stops the sink from calling into a browser whose interfaces
                // are being detached.
                this.cookie.Disconnect();
                this.cookie = null;
            }
            base.DetachSink();
        }

        [ClassInterface(ClassInterfaceType.None)]
        private class WebBrowserEventSink : StandardOleMarshalObject, DWebBrowserEvents2
        {
            private readonly ExtendedWebBrowser browser;

            public WebBrowserEventSink(ExtendedWebBrowser browser)
            {
                this.browser = browser;
            }

            public void NavigateError(object pDisp, ref object URL, ref object frame, ref object statusCode, ref bool cancel)
            {
                this.browser.OnNavigateError(pDisp, ref URL, ref frame, ref statusCode, ref cancel);
            }
        }

        #endregion
    }

    [ComImport, Guid("34A715A0-6587-11D0-924A-0020AFC7AC4D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    internal interface DWebBrowserEvents2
    {
        /// <summary>
        /// This dispatch id has to match the event's id, or the control's calls never reach this
        /// method.
        /// </summary>
        [DispId(271)]
        void NavigateError([MarshalAs(UnmanagedType.IDispatch)] object pDisp,
            ref object URL, ref object frame, ref object statusCode, ref bool cancel);
    }

    [ComImport, Guid("D30C1661-CDAF-11D0-8A3E-00C04FC9E26E"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    internal interface IWebBrowser2
    {
        /// <summary>
        /// The dispatch id is what routes the property get and set to the native Offline property.
        /// </summary>
        [DispId(550)]
        bool Offline { get; set; }
    }
}
