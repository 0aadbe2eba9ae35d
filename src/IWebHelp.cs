namespace Melretro.WebHelp
{
    // served by the running viewer at ipc://{WebHelpLauncher.GetApplicationIdentifier}/IWebHelp
    public interface IWebHelp
    {
        long ShowWebHelp(string topic);
    }
}
