using System;

namespace Melretro.WebHelp.Browser
{
    public class NavigateErrorArgs : EventArgs
    {
        public NavigateErrorArgs(int statusCode)
        {
            this.StatusCode = statusCode;
        }

        // the HTTP status or the error code the browser reported
        public int StatusCode { get; private set; }
    }
}
