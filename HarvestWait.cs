/*
 * Runs one keyword harvest in a modal dialog. The constructor builds the Harvestor and subscribes
 * to its events, and the Shown event starts the run. A finished run and the Stop button both lead
 * to Finish, which the done flag lets act only once.
 */
using System;
using System.Windows.Forms;
namespace NicheTarget_Discovery
{
    /// <summary>
    /// Runs a Harvestor while shown. Its events come on the worker thread and are marshalled
    /// here; the keywords found go to the main window once, and the dialog closes with OK.
    /// </summary>
    public class HarvestWait : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblStatus;
        private Button btnStop;
        private Harvestor harvestor;
        /// <summary>
        /// Set by the first call to Finish, so Stop followed by a late Alldone, or the reverse,
        /// hands the keywords over only once.
        /// </summary>
        private bool done;

        public HarvestWait(string keyword, int levels, int count)
        {
            InitializeComponent();
            harvestor = new Harvestor(keyword, levels, count);
            harvestor.StatusUpdated += Harvestor_StatusUpdated;
            harvestor.Alldone += Harvestor_Alldone;
        }

        private void HarvestWait_Shown(object sender, EventArgs e)
        {
            // Starting the run here rather than in the constructor means the window handle exists
            // before any handler calls BeginInvoke.
            harvestor.Harvest();
        }

        private void Harvestor_StatusUpdated(int curkeywcount, int curlevel)
        {
            BeginInvoke(new Action(() => lblStatus.Text = "Keywords found: " + curkeywcount + "    Level: " + curlevel));
        }

        private void Harvestor_Alldone()
        {
            BeginInvoke(new Action(Finish));
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            // Finish runs at once with whatever keywords the harvest has gathered so far; it does
            // not wait for Alldone.
            harvestor.Continue = false;
            Finish();
        }

        private void Finish()
        {
            if (done) return;
            done = true;
            Globals.Main.ShowKeywords(harvestor.Keywords);
            // On a dialog opened with ShowDialog, setting DialogResult closes it.
            this.DialogResult = DialogResult.OK;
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
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnStop = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(12, 20);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(296, 23);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = "Harvesting keywords...";
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(233, 56);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(75, 23);
            this.btnStop.TabIndex = 1;
            this.btnStop.Text = "Stop";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // HarvestWait
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 91);
            this.ControlBox = false;
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnStop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "HarvestWait";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Harvesting";
            this.Shown += new System.EventHandler(this.HarvestWait_Shown);
            this.ResumeLayout(false);

        }
    }
}
