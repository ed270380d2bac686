/*
 * Shows a borderless window filled with a browser control that loads the local about page when the
 * form loads. The form itself is handed to the page's scripts, and the ComVisible attribute is
 * what makes it reachable from there.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
namespace NicheTarget_Discovery
{
    [ComVisible(true)]
    public class About : Form
    {
        private System.ComponentModel.IContainer components = null;
        private WebBrowser content;

        public About()
        {
            InitializeComponent();
            
        }

        private void About_Load(object sender, EventArgs e)
        {
            // Set before Navigate, so the page's script can call this form's public members
            // through window.external as soon as it runs.
            content.ObjectForScripting = this;
            content.Navigate(Globals.GetFilePath(@"about\about.htm"));
        }







        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.content = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // content
            // 
            this.content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.content.IsWebBrowserContextMenuEnabled = false;
            this.content.Location = new System.Drawing.Point(0, 0);
            this.content.MinimumSize = new System.Drawing.Size(20, 20);
            this.content.Name = "content";
            this.content.ScriptErrorsSuppressed = true;
            this.content.Size = new System.Drawing.Size(782, 499);
            this.content.TabIndex = 4;
            // 
            // About
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(782, 499);
            this.Controls.Add(this.content);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.Text = "About";
            this.Load += new System.EventHandler(this.About_Load);
            this.ResumeLayout(false);

        }
    }
}
