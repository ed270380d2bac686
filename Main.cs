/*
 * Holds the main window. Its menu opens the harvest settings dialog, an update check or the About
 * box. A details list shows the keywords a harvest returns, one row each with keyword, level and
 * competition.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace NicheTarget_Discovery
{
    public class Main : Form
    {
        private System.ComponentModel.IContainer components = null;
        private MenuStrip menu;
        private ToolStripMenuItem mnuHarvest;
        private ToolStripMenuItem mnuUpdate;
        private ToolStripMenuItem mnuAbout;
        private ListView lvKeywords;
        private ColumnHeader colKeyword;
        private ColumnHeader colLevel;
        private ColumnHeader colCompetition;

        public Main()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called by HarvestWait when a run ends. Each keyword's competition is looked up here.
        /// </summary>
        public void ShowKeywords(List<Globals.Keyword> keywords)
        {
            // Clearing first makes each harvest replace the previous rows instead of appending to
            // them.
            lvKeywords.Items.Clear();
            foreach (Globals.Keyword kw in keywords)
            {
                // The competition lookup runs here, on the UI thread, once per keyword and before
                // that keyword's row is built. The third column shows whatever value the lookup
                // left.
                kw.GetCompetition();
                lvKeywords.Items.Add(new ListViewItem(new string[] { kw.KWord, kw.Level.ToString(), kw.Competition.ToString() }));
            }
        }

        private void mnuHarvest_Click(object sender, EventArgs e)
        {
            // Passing this as owner keeps the settings dialog modal over the main window.
            new HarvestSettings().ShowDialog(this);
        }

        private void mnuUpdate_Click(object sender, EventArgs e)
        {
            // The updater is handed the folder the executable started from.
            new Updater(Application.StartupPath).CheckUpdate();
        }

        private void mnuAbout_Click(object sender, EventArgs e)
        {
            // Show rather than ShowDialog, so the About box is modeless and each click opens
            // another one.
            new About().Show(this);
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
            this.menu = new System.Windows.Forms.MenuStrip();
            this.mnuHarvest = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.lvKeywords = new System.Windows.Forms.ListView();
            this.colKeyword = new System.Windows.Forms.ColumnHeader();
            this.colLevel = new System.Windows.Forms.ColumnHeader();
            this.colCompetition = new System.Windows.Forms.ColumnHeader();
            this.menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // menu
            // 
            this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHarvest,
            this.mnuUpdate,
            this.mnuAbout});
            this.menu.Location = new System.Drawing.Point(0, 0);
            this.menu.Name = "menu";
            this.menu.Size = new System.Drawing.Size(782, 24);
            this.menu.TabIndex = 0;
            // 
            // mnuHarvest
            // 
            this.mnuHarvest.Name = "mnuHarvest";
            this.mnuHarvest.Text = "Harvest Keywords...";
            this.mnuHarvest.Click += new System.EventHandler(this.mnuHarvest_Click);
            // 
            // mnuUpdate
            // 
            this.mnuUpdate.Name = "mnuUpdate";
            this.mnuUpdate.Text = "Check for Updates";
            this.mnuUpdate.Click += new System.EventHandler(this.mnuUpdate_Click);
            // 
            // mnuAbout
            // 
            this.mnuAbout.Name = "mnuAbout";
            this.mnuAbout.Text = "About";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // lvKeywords
            // 
            this.lvKeywords.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colKeyword,
            this.colLevel,
            this.colCompetition});
            this.lvKeywords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvKeywords.FullRowSelect = true;
            this.lvKeywords.Location = new System.Drawing.Point(0, 24);
            this.lvKeywords.Name = "lvKeywords";
            this.lvKeywords.Size = new System.Drawing.Size(782, 475);
            this.lvKeywords.TabIndex = 1;
            this.lvKeywords.View = System.Windows.Forms.View.Details;
            // 
            // colKeyword
            // 
            this.colKeyword.Text = "Keyword";
            this.colKeyword.Width = 400;
            // 
            // colLevel
            // 
            this.colLevel.Text = "Level";
            // 
            // colCompetition
            // 
            this.colCompetition.Text = "Competition";
            this.colCompetition.Width = 120;
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(782, 499);
            this.Controls.Add(this.lvKeywords);
            this.Controls.Add(this.menu);
            this.MainMenuStrip = this.menu;
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NicheTarget Discovery";
            this.menu.ResumeLayout(false);
            this.menu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
