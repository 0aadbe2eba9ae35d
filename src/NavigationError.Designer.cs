namespace Melretro.WebHelp
{
    partial class NavigationError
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.message = new System.Windows.Forms.Label();
            this.openHelp = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // message
            // 
            this.message.AutoSize = true;
            this.message.Location = new System.Drawing.Point(24, 24);
            this.message.Name = "message";
            this.message.TabIndex = 0;
            // 
            // openHelp
            // 
            this.openHelp.AutoSize = true;
            this.openHelp.Location = new System.Drawing.Point(24, 56);
            this.openHelp.Name = "openHelp";
            this.openHelp.TabIndex = 1;
            this.openHelp.Text = "Open the help file";
            this.openHelp.UseVisualStyleBackColor = true;
            this.openHelp.Click += new System.EventHandler(this.openHelp_Click);
            // 
            // NavigationError
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.openHelp);
            this.Controls.Add(this.message);
            this.Name = "NavigationError";
            this.Size = new System.Drawing.Size(595, 272);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label message;
        private System.Windows.Forms.Button openHelp;
    }
}
