/*
 * Shows a failure message that names the application. A button click raises ShowHelp, so the
 * hosting form can offer the help file in place of the failed page.
 */
using System;
using System.Windows.Forms;

namespace Melretro.WebHelp
{
    internal partial class NavigationError : UserControl
    {
        // raised by the "Open the help file" button
        public event EventHandler ShowHelp;

        #region Constructors ..................................................

        public NavigationError()
        {
            this.InitializeComponent();
        }

        #endregion

        public void SetApplicationName(string application)
        {
            this.message.Text = string.Format("The Melretro {0} help could not be displayed.", application);
        }

        private void openHelp_Click(object sender, EventArgs e)
        {
            // The local copy keeps a concurrent unsubscribe from nulling the handler between the
            // check and the call.
            EventHandler handler = this.ShowHelp;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
