namespace Melretro.WebHelp
{
    public class WebHelpSettings
    {
        public string Application { get; set; }

        public string Version { get; set; }

        public string DefaultTopic { get; set; }

        // URL templates: {topic} and {version} are replaced; OffLine is relative to the program's folder
        public string Online { get; set; }

        public string OffLine { get; set; }

        public string ChmFile { get; set; }
    }
}
