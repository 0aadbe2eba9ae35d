using System;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;

using Melretro.WebHelp.Browser;

namespace Melretro.WebHelp
{
    internal partial class Main : Form
    {
        private static bool _navigationFailed = false;
        private static Main _main = null;
        private static IntPtr _mainHwnd = IntPtr.Zero;

        private NavigationState currentNavState;
        private readonly WebHelpSettings settings;
        private string topic;

        #region Constructors ..................................................

        public Main(WebHelpSettings settings, string topic)
        {
            ArgumentHelper.AssertNotNull(settings, "settings");

            this.settings = settings;
            // A null topic becomes empty, so ShowHelp falls back to settings.DefaultTopic.
            this.topic = topic ?? string.Empty;

            _main = this;
            // Reading Handle creates the window on the constructing thread and caches it, so
            // ShowWebHelp can return it from another thread without touching the form.
            _mainHwnd = this.Handle;

            // NOTE: for some reason the controls on this form cannot be resized/repositioned
            // via the visual designer. The changes aren't reflected after the app is run - so 
            // just do it (everything, like icons etc) manually instead

            this.InitializeComponent();

            // Both controls fill the form; ShowHelp and the error handlers keep exactly one of
            // them visible.
            this.browser.Dock = DockStyle.Fill;
            this.navError.Dock = DockStyle.Fill;
            this.navError.Visible = false;
            this.navError.SetApplicationName(settings.Application);
        }

        #endregion

        private void Main_Load(object sender, EventArgs e)
        {
            // The first topic is shown before the IPC channel is registered, so remote requests
            // only arrive once the form has content.
            this.ShowHelp(this.topic, NavigationState.TryOnline);

            try
            {
                System.Collections.IDictionary dict = new System.Collections.Hashtable();
                dict["portName"] = WebHelpLauncher.GetApplicationIdentifier(settings);    // service name must be unique
                dict["name"] = WebHelpLauncher.GetApplicationIdentifier(settings);        // Main_FormClosed finds the channel by it
                // Only "portName" and "name" are used to find the channel again; if registration
                // throws, the form still works without remote requests.
                dict["exclusiveAddressUse"] = false;

                IpcChannel channel = new IpcChannel(dict, null, null);

                // register the channel on the client and the served objects
                ChannelServices.RegisterChannel(channel, false);
                // Singleton: one RemoteWebHelp instance serves every remote call.
                RemotingConfiguration.RegisterWellKnownServiceType(
                    typeof(RemoteWebHelp), "IWebHelp",
                    System.Runtime.Remoting.WellKnownObjectMode.Singleton);
            }
            catch (Exception ex)
            {
                ExceptionLogger.Log("Create remoting channel Exception: ", ex);
            }
        }

        private delegate void ShowHelpDelegate(string page, NavigationState navState);

        private void ShowHelp(string topic, NavigationState navState)
        {
            // Remote calls can arrive after the form has been closed.
            if (this.IsDisposed)
                return;

            this.currentNavState = navState;
            this.Text = string.Format("Melretro {0} Help", settings.Application);

            // NOTE: Assume this method is always called on the GUI thread

            if (string.IsNullOrEmpty(topic))
                topic = settings.DefaultTopic;
            this.topic = topic;

            // Handle cases when the {topic} is a full URL - in which case use that as-is, 
            // otherwise try to determine online or offline based on connection status, 
            // otherwise failover to offline, otherwise display the error messages.

            bool isURL = false;

            try
            {
                // A relative string throws UriFormatException here, so isURL is true only for
                // absolute topics, which are then navigated as-is.
                Uri topicUri = new Uri(topic);
                isURL = topicUri.IsAbsoluteUri;
            }
            catch (UriFormatException) {};

            // so the logic here is to determine the URL (fully formatted, relative, whatever) 
            // to display in the browser control and whether to display it - or show the 
            // error screen instead

            string url;
            bool displayBrowser;

            // TryNoMore always ends on the error screen, whatever the topic.
            if (navState == NavigationState.TryNoMore)
            {
                url = topic;
                displayBrowser = false;
            }
            else if (isURL)
            {
                displayBrowser = !String.IsNullOrEmpty(topic);
                url = topic;
            }
            else if (navState == NavigationState.TryOnline && 
                NativeMethods.InternetCheckConnection("http://www.helpvendor.example", 1, 0))
            {
                displayBrowser = !String.IsNullOrEmpty(settings.Online);
                url = settings.Online;
                this.browser.SetOffline(false);
            }
            else 
            {
                displayBrowser = !String.IsNullOrEmpty(settings.OffLine);
                url = Program.GetPathTo(settings.OffLine);
                this.Text += " (Offline)";
                this.browser.SetOffline(true);
            }

            if (displayBrowser)
            {
                url = url.Replace("{topic}", topic);
                url = url.Replace("{version}", settings.Version);
                if (url.StartsWith("http"))
                {                    
                    // ensure that URLs are valid for the web browser
                    url = url.Replace(" ", "%20");
                }
                // Applied to offline paths too, so a local path like "C:\Help\a.htm" becomes
                // "C:/Help/a.htm".
                url = url.Replace(@"\", "/");

                this.navError.Visible = false;
                this.browser.Visible = true;
                this.browser.Navigate(url);
            }
            else
            {
                this.navError.Visible = true;
                this.browser.Visible = false;
            }

            // The request may come from another process, so the window is restored and raised.
            NativeMethods.ShowWindow(this.Handle, NativeMethods.SW_RESTORE);
            NativeMethods.SetForegroundWindow(this.Handle);
        }

        internal static long ShowWebHelp(string topic)
        {
            // this is called from a separate thread (and a separate appdomain)
            // so the static instance of this form, and its underlying window,
            // cannot be used since it may throw a cross-thread exception
            Main._navigationFailed = false;

            // the static Main object can be null if this WebHelp invocation
            // was launched via the command line with the /bg flag

            if (_main != null)
            {
                if (_main.InvokeRequired)
                {
                    // Invoke blocks until ShowHelp has run on the GUI thread.
                    _main.Invoke(new ShowHelpDelegate(_main.ShowHelp),
                        new object[] { topic, NavigationState.TryOnline });

                    // The cached handle is returned because reading _main.Handle here would be a
                    // cross-thread call.
                    return _mainHwnd.ToInt64();
                }

                _main.ShowHelp(topic, NavigationState.TryOnline);
                return _mainHwnd.ToInt64();   // return HWND on the thread running the native message pump
            }

            // just report the IntPtr of the HWND...caller can then check if
            // it is null or not
            return IntPtr.Zero.ToInt64();
        }

        enum NavigationState
        {
            TryOnline,
            TryOffline,
            TryNoMore
        }

        // executed when this form is closed
        private void Main_FormClosed(object sender, FormClosedEventArgs e)
        {
            string ipcChannelName = WebHelpLauncher.GetApplicationIdentifier(this.settings);
            // GetChannel returns null when registration in Main_Load failed.
            IChannel channel = ChannelServices.GetChannel(ipcChannelName);
            if (null != channel)
            {
                ChannelServices.UnregisterChannel(channel);
            }
        }

        #region Navigation Error Detection ....................................

        private ExtendedWebBrowser browser = null;
        private void browser_NavigateError(object sender, 
            object pDisp, ref object URL, ref object frame, NavigateErrorArgs e, ref bool cancel)
        {
            // first try to load the display when/as offline when connected to the interwebs
            if (NavigationState.TryOnline == currentNavState)
            {
                // This sets currentNavState to TryOffline, so a second error takes the else branch
                // instead of looping.
                this.ShowHelp(this.topic, NavigationState.TryOffline);
            }
            else
            {
                // don't cancel the Main navigation - only cancel iframe navigation - because this
                // needs to trigger an exception to make the best help available navigation down path
                // work while still nicely cancelling any redundant nav requests
                if (null == frame)
                {
                    // Only the top-level navigation is cancelled; _navigationFailed makes the
                    // worker start once per ShowWebHelp call.
                    cancel = true;
                    if (!Main._navigationFailed)
                    {
                        Main._navigationFailed = true;
                        if (!this.workerError.IsBusy)
                        {
                            // RunWorkerCompleted is raised later on the GUI thread, so the panels
                            // swap after this handler returns.
                            this.workerError.RunWorkerAsync();
                        }
                    }
                }
            }
        }

        private void workerError_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The form may have closed before the worker completed.
            if (!this.IsDisposed)
            {
                this.browser.Visible = false;
                this.navError.Visible = true;
            }
        }

        private void navError_ShowHelp(object sender, EventArgs e)
        {
            // fall back to the CHM file displaying the current topic

            string chmFile = Program.GetPathTo(this.settings.ChmFile);
            Help.ShowHelp(this, chmFile, HelpNavigator.Topic, this.topic);
        }

        #endregion
    }
}
