/*
 * xUnit tests that build Main with fixed Studio 1.0 settings, show it, pump messages, then check
 * its title, child controls and IPC channel. xUnit makes a new instance for each test, so Dispose
 * closes that test's form.
 */
using System;
using System.Runtime.Remoting.Channels;
using System.Threading.Tasks;
using System.Windows.Forms;
using Melretro.WebHelp;
using Melretro.WebHelp.Browser;
using Xunit;

public class MainTests : IDisposable
{
    private Main main;

    private Main Show(string offLine, string topic)
    {
        WebHelpSettings settings = new WebHelpSettings
        {
            Application = "Studio",
            Version = "1.0",
            DefaultTopic = "index.htm",
            Online = "http://help.melretro.example/{version}/{topic}",
            OffLine = offLine,
            ChmFile = "Help.chm",
        };
        this.main = new Main(settings, topic);
        this.main.Show();
        // Pumping queued messages lets the form finish its startup work before the assertions read
        // its state.
        Application.DoEvents();
        return this.main;
    }

    public void Dispose()
    {
        this.main.Close();
    }

    [Fact]
    public void StartsOfflineWithoutConnection()
    {
        Main main = this.Show(@"Help\{topic}", "getting started.htm");

        Assert.Equal("Melretro Studio Help (Offline)", main.Text);
        Assert.True(main.Controls["browser"].Visible);
        Assert.False(main.Controls["navError"].Visible);
    }

    [Fact]
    public void EmptyOffLineShowsErrorPanel()
    {
        Main main = this.Show("", "getting started.htm");
        Control navError = main.Controls["navError"];

        Assert.True(navError.Visible);
        Assert.False(main.Controls["browser"].Visible);
        Assert.Contains("Studio", navError.Controls["message"].Text);
    }

    [Fact]
    public void NavigateErrorRetriesOfflineThenShowsErrorPanel()
    {
        Main main = this.Show(@"Help\{topic}", "getting started.htm");
        ExtendedWebBrowser browser = (ExtendedWebBrowser)main.Controls["browser"];
        // The boxed 404 is converted to StatusCode 404 by OnNavigateError.
        object url = "page", frame = null, status = 404;
        bool cancel = false;

        // Clearing the title proves that the first error sets it to the offline title again.
        main.Text = string.Empty;
        // The first failure is expected to fall back offline: not cancelled, offline title,
        // browser still visible.
        browser.OnNavigateError(null, ref url, ref frame, ref status, ref cancel);
        Assert.False(cancel);
        Assert.Equal("Melretro Studio Help (Offline)", main.Text);
        Assert.True(browser.Visible);

        // A second failure cancels navigation. The panel may appear later, so the loop pumps up to
        // 100 times with 20 ms sleeps, about two seconds.
        browser.OnNavigateError(null, ref url, ref frame, ref status, ref cancel);
        Assert.True(cancel);
        for (int i = 0; i < 100 && !main.Controls["navError"].Visible; i++)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(20);
        }
        Assert.True(main.Controls["navError"].Visible);
        Assert.False(browser.Visible);
    }

    [Fact]
    public async Task RemoteCallShowsTopicAndCloseUnregistersChannel()
    {
        Main main = this.Show(@"Help\{topic}", "getting started.htm");
        // Matches GetApplicationIdentifier: "Melretro.WebHelp." + "Studio" + "." + "1.0".
        string identifier = "Melretro.WebHelp.Studio.1.0";

        // The proxy call runs on a pool thread while this thread keeps pumping messages, so the
        // form can handle the call.
        Task<long> call = Task.Run(() => ((IWebHelp)Activator.GetObject(typeof(IWebHelp),
            "ipc://" + identifier + "/IWebHelp")).ShowWebHelp("other.htm"));
        while (!call.IsCompleted)
        {
            Application.DoEvents();
        }
        // The remote call returns the form's window handle.
        Assert.Equal(main.Handle.ToInt64(), await call);

        // The channel is registered under the identifier while the form is open and is gone after
        // Close.
        Assert.NotNull(ChannelServices.GetChannel(identifier));
        main.Close();
        Assert.Null(ChannelServices.GetChannel(identifier));
    }
}
