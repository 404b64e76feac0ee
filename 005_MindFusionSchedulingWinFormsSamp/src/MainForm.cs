/*
 * A minimal calendar window in which the toolbar buttons switch the calendar control between view
 * modes. The schedule is kept in a binary file beside the executable. On Load it is read if it
 * exists, and on Closing it is written back. InitializeComponent builds the controls and wires the
 * button clicks and the form's Load and Closing events to the handlers.
 */
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using MindFusion.Scheduling;

namespace MindFusion.Scheduling.WinForms.Samples.CS.MinApp
{
    public class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Full path of the schedule file, set in the constructor and shared by the load and save
        /// handlers.
        /// </summary>
        private string _dataFile;
        private Calendar _calendar;
        private System.Windows.Forms.ToolStrip toolBar;
        private System.Windows.Forms.ToolStripButton btnMonthly;
        private System.Windows.Forms.ToolStripButton btnYearly;
        private System.Windows.Forms.ToolStripButton btnWeekly;
        private System.Windows.Forms.ToolStripButton btnCalendar;
        private System.Windows.Forms.ToolStripButton btnSchedule;
        private System.Windows.Forms.ToolStripSeparator separator;
        private System.Windows.Forms.ToolStripButton btnExit;
    
        public MainForm()
        {
            InitializeComponent();

            string dataPath = Path.GetDirectoryName(Application.ExecutablePath);
            // A fixed file name in the executable's folder, so each run reads what the previous
            // run saved.
            _dataFile = Path.Combine(dataPath, "Schedule.dat");
        }

        private void btnMonthly_Click(object sender, EventArgs e)
        {
            _calendar.CurrentView = CalendarView.SingleMonth;
        }

        private void btnYearly_Click(object sender, EventArgs e)
        {
            _calendar.CurrentView = CalendarView.MonthRange;
        }

        private void btnWeekly_Click(object sender, EventArgs e)
        {
            _calendar.CurrentView = CalendarView.List;
        }

        private void btnCalendar_Click(object sender, EventArgs e)
        {
            _calendar.CurrentView = CalendarView.WeekRange;
        }

        private void btnSchedule_Click(object sender, System.EventArgs e)
        {
            _calendar.CurrentView = CalendarView.Timetable;
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Close raises the Closing event, so leaving through this button also saves the
            // schedule.
            Close();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Skipping the load when no file exists lets the first run start with an empty
            // schedule.
            if (File.Exists(_dataFile))
            {
                _calendar.Schedule.LoadFrom(_dataFile, ContentType.Binary);
            }
        }

        private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs on every close, so the file is created on the first exit. The format must match
            // the one MainForm_Load reads.
            _calendar.Schedule.SaveTo(_dataFile, ContentType.Binary);
        }
        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(
                    typeof(MainForm));
            this._calendar = new MindFusion.Scheduling.WinForms.Calendar();
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.btnMonthly = new System.Windows.Forms.ToolStripButton();
            this.btnYearly = new System.Windows.Forms.ToolStripButton();
            this.btnWeekly = new System.Windows.Forms.ToolStripButton();
            this.btnCalendar = new System.Windows.Forms.ToolStripButton();
            this.btnSchedule = new System.Windows.Forms.ToolStripButton();
            this.separator = new System.Windows.Forms.ToolStripSeparator();
            this.btnExit = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this._calendar)).BeginInit();
            this.toolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // calendar
            // 
            this._calendar.CurrentTime = new System.DateTime(2008, 3, 6, 14, 59, 48, 413);
            this._calendar.CurrentView = MindFusion.Scheduling.WinForms.CalendarView.WeekRange;
            this._calendar.Date = new System.DateTime(2005, 8, 17, 0, 0, 0, 0);
            this._calendar.DateTimeFormat = ((System.Globalization.DateTimeFormatInfo)(resources.GetObject("_calendar.DateTimeFormat")));
            this._calendar.Dock = System.Windows.Forms.DockStyle.Fill;
            this._calendar.EndDate = new System.DateTime(2005, 9, 16, 0, 0, 0, 0);
            this._calendar.Location = new System.Drawing.Point(0, 25);
            this._calendar.Name = "_calendar";
            this._calendar.Size = new System.Drawing.Size(352, 299);
            this._calendar.TabIndex = 2;
            this._calendar.Theme = MindFusion.Scheduling.WinForms.ThemeType.Office2007;
            // 
            // toolBar
            // 
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnMonthly,
            this.btnYearly,
            this.btnWeekly,
            this.btnCalendar,
            this.btnSchedule,
            this.separator,
            this.btnExit});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(352, 25);
            this.toolBar.TabIndex = 4;
            // 
            // btnMonthly
            // 
            this.btnMonthly.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMonthly.Image = global::MindFusion.Scheduling.WinForms.Samples.CS.MinApp.Properties.Resources._0;
            this.btnMonthly.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMonthly.Name = "btnMonthly";
            this.btnMonthly.Size = new System.Drawing.Size(23, 22);
            this.btnMonthly.Text = "SingleMonth";
            this.btnMonthly.Click += new System.EventHandler(this.btnMonthly_Click);
            // 
            // btnYearly
            // 
            this.btnYearly.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnYearly.Image = global::MindFusion.Scheduling.WinForms.Samples.CS.MinApp.Properties.Resources._1;
            this.btnYearly.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnYearly.Name = "btnYearly";
            this.btnYearly.Size = new System.Drawing.Size(23, 22);
            this.btnYearly.Text = "MonthRange";
            this.btnYearly.Click += new System.EventHandler(this.btnYearly_Click);
            // 
            // btnWeekly
            // 
            this.btnWeekly.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnWeekly.Image = global::MindFusion.Scheduling.WinForms.Samples.CS.MinApp.Properties.Resources._2;
            this.btnWeekly.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnWeekly.Name = "btnWeekly";
            this.btnWeekly.Size = new System.Drawing.Size(23, 22);
            this.btnWeekly.Text = "List";
            this.btnWeekly.Click += new System.EventHandler(
                this.btnWeekly_Click);
            // 
            // btnCalendar
            // 
            this.btnCalendar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCalendar.Image = global::MindFusion.Scheduling.WinForms.Samples.CS.MinApp.Properties.Resources._3;
            this.btnCalendar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCalendar.Name = "btnCalendar";
            this.btnCalendar.Size = new System.Drawing.Size(23, 22);
            this.btnCalendar.Text = "WeekRange";
            this.btnCalendar.Click += new System.EventHandler(this.btnCalendar_Click);
            // 
            // btnSchedule
            // 
            this.btnSchedule.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSchedule.Image = global::MindFusion.Scheduling.WinForms.Samples.CS.MinApp.Properties.Resources._4;
            this.btnSchedule.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSchedule.Name = "btnSchedule";
            this.btnSchedule.Size = new System.Drawing.Size(23, 22);
            this.btnSchedule.Text = "Timetable";
            this.btnSchedule.Click += new System.EventHandler(this.btnSchedule_Click);
            // 
            // separator
            // 
            this.separator.Name = "separator";
            this.separator.Size = new System.Drawing.Size(6, 25);
            // 
            // btnExit
            // 
            this.btnExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnExit.Image = global::MindFusion.Scheduling.WinForms.Samples.CS.MinApp.Properties.Resources._5;
            this.btnExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(23, 22);
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // MainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(352, 324);
            this.Controls.Add(this._calendar);
            this.Controls.Add(this.toolBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MindFusion.Scheduling Sample: Minimal Application";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
            ((System.ComponentModel.ISupportInitialize)(this._calendar)).EndInit();
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
