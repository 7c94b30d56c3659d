/*
 * Loads a task's due date and reminder into two pairs of switches and pickers when the panel is
 * built. The controls are then left to the user, and the caller reads the edited values back
 * through four read-only properties. Each picker holds a value even while its switch is off, so a
 * caller should check DueDateOn and ReminderOn before using DueDate or ReminderTime.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsMobile.PocketOutlook;

namespace SpoonDoo
{
    /// <summary>
    /// The task's due date and reminder, each with a switch. The due date is on when the task
    /// has a real one (the rule of wndTask.FillDueDate), the reminder when ReminderSet; what is
    /// off starts at today or now.
    /// </summary>
    public class wndReminderPanel : UserControl
    {
        private CheckBox chkDueDate;
        private DateTimePicker dtpDueDate;
        private CheckBox chkReminder;
        private DateTimePicker dtpReminder;

        public wndReminderPanel(Task objTask)
        {
            InitializeComponent();

            // A due year more than ten years after the current year counts as no due date, so a
            // far-off value leaves the switch off.
            chkDueDate.Checked = objTask.DueDate.Year <= DateTime.Now.Year + 10;
            dtpDueDate.Value = chkDueDate.Checked ? objTask.DueDate : DateTime.Today;

            chkReminder.Checked = objTask.ReminderSet;
            dtpReminder.Value = objTask.ReminderSet ? objTask.ReminderTime : DateTime.Now;
        }

        public bool DueDateOn
        {
            get { return chkDueDate.Checked; }
        }

        /// <summary>
        /// A date with no time of day, since the due hints count whole days.
        /// </summary>
        public DateTime DueDate
        {
            // Dropping the time means a date set to now plus three days still reads as exactly
            // three days away.
            get { return dtpDueDate.Value.Date; }
        }

        public bool ReminderOn
        {
            get { return chkReminder.Checked; }
        }

        public DateTime ReminderTime
        {
            // Unlike DueDate, this keeps the time of day that the picker's custom format shows.
            get { return dtpReminder.Value; }
        }

        private void InitializeComponent()
        {
            this.chkDueDate = new CheckBox();
            this.dtpDueDate = new DateTimePicker();
            this.chkReminder = new CheckBox();
            this.dtpReminder = new DateTimePicker();
            this.SuspendLayout();
            // 
            // chkDueDate
            // 
            this.chkDueDate.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.chkDueDate.ForeColor = Color.White;
            this.chkDueDate.Location = new Point(6, 4);
            this.chkDueDate.Name = "chkDueDate";
            this.chkDueDate.Size = new Size(228, 20);
            this.chkDueDate.Text = "Due date";
            // 
            // dtpDueDate
            // 
            this.dtpDueDate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.dtpDueDate.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.dtpDueDate.Format = DateTimePickerFormat.Short;
            this.dtpDueDate.Location = new Point(22, 26);
            this.dtpDueDate.Name = "dtpDueDate";
            this.dtpDueDate.Size = new Size(212, 22);
            // 
            // chkReminder
            // 
            this.chkReminder.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.chkReminder.ForeColor = Color.White;
            this.chkReminder.Location = new Point(6, 54);
            this.chkReminder.Name = "chkReminder";
            this.chkReminder.Size = new Size(228, 20);
            this.chkReminder.Text = "Reminder";
            // 
            // dtpReminder
            // 
            this.dtpReminder.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.dtpReminder.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dtpReminder.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.dtpReminder.Format = DateTimePickerFormat.Custom;
            this.dtpReminder.Location = new Point(22, 76);
            this.dtpReminder.Name = "dtpReminder";
            this.dtpReminder.Size = new Size(212, 22);
            // 
            // wndReminderPanel
            // 
            this.BackColor = Color.FromArgb(50, 50, 50);
            this.Controls.Add(this.chkDueDate);
            this.Controls.Add(this.dtpDueDate);
            this.Controls.Add(this.chkReminder);
            this.Controls.Add(this.dtpReminder);
            this.Name = "wndReminderPanel";
            this.Size = new Size(240, 108);
            this.ResumeLayout(false);
        }
    }
}
