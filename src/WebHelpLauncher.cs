namespace Melretro.WebHelp
{
    public static class WebHelpLauncher
    {
        // the IPC port name: unique for each application and version
        public static string GetApplicationIdentifier(WebHelpSettings settings)
        {
            return "Melretro.WebHelp." + settings.Application + "." + settings.Version;
        }
    }
}
