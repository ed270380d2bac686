/*
 * A dialog that shows a local HTML settings page in a WebBrowser control, whose script calls btnGo
 * or Cancel on this form. btnGo checks the trimmed keyword, depth and count text, then closes this
 * form and opens a HarvestWait dialog owned by Globals.Main with the parsed numbers. An OK from
 * that dialog is passed back as this form's DialogResult. Escape closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace NicheTarget_Discovery
{
    [ComVisible(true)]
    public class HarvestSettings : Form
    {
        private System.ComponentModel.IContainer components = null;
        private WebBrowser content;

        public HarvestSettings()
        {
            InitializeComponent();
           
        }

        public void Cancel()
        {
            this.Close();
        }

        /// <summary>
        /// Called from the settings page script with raw text fields. The numbers are converted
        /// only after ValidateForm accepts them.
        /// </summary>
        public void btnGo(string keyword, string txtlevels, string txtcount)
        {

            // The same trimmed text is checked here and then parsed for HarvestWait, so the
            // Convert.ToInt32 calls only run on text that int.TryParse has already accepted.
            if (ValidateForm(keyword.Trim(), txtlevels.Trim(), txtcount.Trim()))
            {



                HarvestWait harvestWaitForm = new HarvestWait(keyword.Trim(), Convert.ToInt32(txtlevels.Trim()), Convert.ToInt32(txtcount.Trim()));
                // This form is closed and hidden before the wait dialog opens, and the wait dialog
                // is owned by the main window. OK from it is passed on as this form's result.
                this.Close();
                // Window messages still waiting, such as those from the Close above, are processed
                // before the modal wait dialog takes over.
                Application.DoEvents();
                this.Hide();
                if (harvestWaitForm.ShowDialog(Globals.Main) == DialogResult.OK)
                {

                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }

            }

        }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape is caught here, before the focused control gets it, so it closes the dialog
            // even while focus is inside the browser. Returning true marks the key as handled.
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Count is checked before levels, so only one warning appears. Numbers only need to parse
        /// as int; zero and negative values pass.
        /// </summary>
        private bool ValidateForm(string keyword, string txtlevels, string txtcount)
        {
            if (string.IsNullOrEmpty(keyword))
            {

                MessageBox.Show("Please provide a seed keyword", "No seed keyword provided.", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
            // The limit is on the trimmed text, so 150 characters pass and 151 are rejected.
            if (keyword.Length > 150)
            {
                MessageBox.Show("Your keyword is too long. Please try a smaller keyword", "Your keyword is too long. Please try a smaller keyword.");
                return false;
            }
            int output;


            // The parsed value is thrown away, since only success matters. Text such as "3.5" or
            // "3000000000" fails to parse and is rejected.
            if (string.IsNullOrEmpty(txtcount) || !int.TryParse(txtcount, out output))
            {

                MessageBox.Show("Please enter a valid keyword count number.", "Keyword count invalid", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;

            }
            else if (string.IsNullOrEmpty(txtlevels) || !int.TryParse(txtlevels, out output))
            {

                MessageBox.Show("Please enter a valid depth level number.", "Keyword Depth invalid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;

            }


            return true;
        }

        private void HarvestSettings_Load(object sender, EventArgs e)
        {
            // The settings page calls btnGo and Cancel through window.external, which needs the
            // ComVisible attribute on the class.
            content.ObjectForScripting = this;
            // Navigation comes after ObjectForScripting is set, so the page can call back as soon
            // as it loads.
            content.Navigate(Globals.GetFilePath(@"harvest\harvestsettings.htm"));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The browser fills a fixed 839 by 441 client area with script errors suppressed. The Load
        /// handler that starts navigation is attached here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HarvestSettings));
            this.content = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // content
            // 
            this.content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.content.Location = new System.Drawing.Point(0, 0);
            this.content.MinimumSize = new System.Drawing.Size(20, 20);
            this.content.Name = "content";
            this.content.ScriptErrorsSuppressed = true;
            this.content.ScrollBarsEnabled = false;
            this.content.Size = new System.Drawing.Size(839, 441);
            this.content.TabIndex = 0;
            // 
            // HarvestSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(839, 441);
            this.Controls.Add(this.content);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HarvestSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Harvest Keywords";
            this.Load += new System.EventHandler(this.HarvestSettings_Load);
            this.ResumeLayout(false);

        }
    }
}
