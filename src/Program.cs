/*
 * Reads the viewer's settings from appSettings and runs the Main form. The first command-line
 * argument is passed as the topic, or null when there is none. GetPathTo resolves a path against
 * the executable's folder.
 */
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;

namespace Melretro.WebHelp
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            WebHelpSettings settings = new WebHelpSettings();
            settings.Application = ReadSetting("Application");
            settings.Version = ReadSetting("Version");
            settings.DefaultTopic = ReadSetting("DefaultTopic");
            settings.Online = ReadSetting("Online");
            settings.OffLine = ReadSetting("OffLine");
            settings.ChmFile = ReadSetting("ChmFile");

            Application.EnableVisualStyles();
            // Application.Run blocks until this form closes, which ends the process.
            Application.Run(new Main(settings, args.Length > 0 ? args[0] : null));
        }

        // a missing key reads as empty
        private static string ReadSetting(string key)
        {
            return ConfigurationManager.AppSettings[key] ?? string.Empty;
        }

        internal static string GetPathTo(string path)
        {
            // Path.Combine returns an absolute path argument unchanged; a relative one is joined
            // to the executable's directory.
            return Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), path);
        }
    }
}
