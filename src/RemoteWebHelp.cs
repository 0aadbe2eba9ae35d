using System;

namespace Melretro.WebHelp
{
    public class RemoteWebHelp : MarshalByRefObject, IWebHelp
    {
        // returns the viewer's window handle, 0 when it has no window
        public long ShowWebHelp(string topic)
        {
            return Main.ShowWebHelp(topic);
        }
    }
}
