using Melretro.WebHelp.Browser;

namespace Melretro.WebHelp
{
	partial class Main
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.browser = new ExtendedWebBrowser();
            this.workerError = new System.ComponentModel.BackgroundWorker();
            this.navError = new Melretro.WebHelp.NavigationError();
            this.SuspendLayout();
            // 
            // browser
            // 
            this.browser.AllowWebBrowserDrop = false;
            this.browser.IsWebBrowserContextMenuEnabled = true;
            this.browser.Location = new System.Drawing.Point(12, 51);
            this.browser.MinimumSize = new System.Drawing.Size(20, 20);
            this.browser.Name = "browser";
            this.browser.ScriptErrorsSuppressed = true;
            this.browser.Size = new System.Drawing.Size(378, 230);
            this.browser.TabIndex = 0;
            this.browser.WebBrowserShortcutsEnabled = true;
            this.browser.NavigateError += new ExtendedWebBrowser.NavigateErrorHandler(this.browser_NavigateError);
            // 
            // workerError
            // 
            this.workerError.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.workerError_RunWorkerCompleted);
            // 
            // navError
            // 
            this.navError.Location = new System.Drawing.Point(87, 32);
            this.navError.Name = "navError";
            this.navError.Size = new System.Drawing.Size(595, 272);
            this.navError.TabIndex = 1;
            this.navError.Visible = false;
            this.navError.ShowHelp += new System.EventHandler(this.navError_ShowHelp);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(919, 422);
            this.Controls.Add(this.navError);
            this.Controls.Add(this.browser);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(580, 240);
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Welcome to Web Help";
            this.Load += new System.EventHandler(this.Main_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Main_FormClosed);
            this.ResumeLayout(false);

		}

		#endregion

        private System.ComponentModel.BackgroundWorker workerError;
        private NavigationError navError;
	}
}
