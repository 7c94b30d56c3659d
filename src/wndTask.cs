/*
 * Shows one Pocket Outlook task as a row with its subject, body, a due-date label and an
 * importance icon drawn centered in the left column. The constructor stores the task in Tag and
 * calls RefreshDetails, which reads Subject and Body, calls FillDueDate to set the due label and
 * learn whether one is shown, sizes the top spacer, and puts an Icon into pictureBox1.Tag for the
 * paint handler. Clicks on the picture, task panel, labels or spacer raise TaskItemClicked,
 * repaint, then raise TaskInvoked, and the context menu's Delete raises TaskDeleted. IListControl
 * declares index-based selection, invocation, removal and lookup for a list of controls.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.WindowsMobile.PocketOutlook;
using System.Threading;
using System.ComponentModel;

namespace SpoonDoo
{
    public class wndTask : UserControl
    {
        public delegate void ItemClickedDelegate(wndTask t);

        public event ItemClickedDelegate TaskItemClicked;

        public delegate void ItemInvokeDelegate(wndTask objTask);

        public event ItemInvokeDelegate TaskInvoked;

        public delegate void ItemDeleteDelegate(wndTask objTask);

        public event ItemDeleteDelegate TaskDeleted;

        const int HEIGHT_EXPANDED = 47;
        const int HEIGHT_REGULAR = 30;

        /// <summary>
        /// m_colDefault is the unselected background that Selected restores; m_colBack records the
        /// last color passed to BackColorEx.
        /// </summary>
        Color m_colDefault = Color.FromArgb(40, 40, 40);
        Color m_colBack = Color.FromArgb(40, 40, 40) ;

        /// <summary>
        /// Height of the top spacer: 6 when the row has neither body text nor a due label, pushing
        /// the subject down, otherwise 0.
        /// </summary>
        int PLACEHOLDER_BIG = 6;
        int PLACEHOLDER_SMALL = 0;

        /// <summary>
        /// Picks the alternate icon set; for Normal importance that set also varies with body text
        /// and due state.
        /// </summary>
        bool m_bSmileFaces = true;

        private IContainer components = null;
        private Panel pnlLeft;
        private Panel pnlTask;
        private Label lblSubject;
        private Label lblBody;
        private Panel pnlLine;
        private PictureBox pictureBox1;
        private ContextMenu contextMenu1;
        private MenuItem mnuDelete;
        private Label lblDueDate;
        private Panel pnlTopPlaceholder;

        /// <summary>
        /// Tag must hold a Task before RefreshDetails runs, since every later method casts Tag back
        /// and reads members of the result.
        /// </summary>
        public wndTask(Microsoft.WindowsMobile.PocketOutlook.Task objTask)
        {
            InitializeComponent();

            this.Tag = objTask;
            // Goes through BackColorEx so the panels and spacer take the same color as the
            // control.
            BackColorEx = m_colDefault;

            pnlLine.BackColor = Color.DimGray;

            RefreshDetails();
            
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
            this.pnlLeft = new Panel();
            this.pictureBox1 = new PictureBox();
            this.contextMenu1 = new ContextMenu();
            this.mnuDelete = new MenuItem();
            this.pnlTask = new Panel();
            this.lblDueDate = new Label();
            this.lblBody = new Label();
            this.lblSubject = new Label();
            this.pnlTopPlaceholder = new Panel();
            this.pnlLine = new Panel();
            this.pnlLeft.SuspendLayout();
            this.pnlTask.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = Color.DimGray;
            this.pnlLeft.Controls.Add(this.pictureBox1);
            this.pnlLeft.Dock = DockStyle.Left;
            this.pnlLeft.Location = new Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new Size(31, 36);
            // 
            // pictureBox1
            // 
            this.pictureBox1.ContextMenu = this.contextMenu1;
            this.pictureBox1.Dock = DockStyle.Fill;
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(31, 36);
            this.pictureBox1.Paint += new PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox1.Click += new EventHandler(this.pnlTask_Click);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.Add(this.mnuDelete);
            // 
            // mnuDelete
            // 
            this.mnuDelete.Text = "Delete";
            this.mnuDelete.Click += new EventHandler(this.mnuDelete_Click);
            // 
            // pnlTask
            // 
            this.pnlTask.BackColor = Color.DimGray;
            this.pnlTask.ContextMenu = this.contextMenu1;
            this.pnlTask.Controls.Add(this.lblDueDate);
            this.pnlTask.Controls.Add(this.lblBody);
            this.pnlTask.Controls.Add(this.lblSubject);
            this.pnlTask.Controls.Add(this.pnlTopPlaceholder);
            this.pnlTask.Dock = DockStyle.Fill;
            this.pnlTask.Location = new Point(31, 0);
            this.pnlTask.Name = "pnlTask";
            this.pnlTask.Size = new Size(238, 36);
            this.pnlTask.Click += new EventHandler(this.pnlTask_Click);
            // 
            // lblDueDate
            // 
            this.lblDueDate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.lblDueDate.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.lblDueDate.ForeColor = Color.FromArgb(255, 128, 128);
            this.lblDueDate.Location = new Point(174, 21);
            this.lblDueDate.Name = "lblDueDate";
            this.lblDueDate.Size = new Size(63, 16);
            this.lblDueDate.Text = "within few hours";
            this.lblDueDate.TextAlign = ContentAlignment.TopRight;
            this.lblDueDate.Click += new EventHandler(this.pnlTask_Click);
            // 
            // lblBody
            // 
            this.lblBody.ContextMenu = this.contextMenu1;
            this.lblBody.Dock = DockStyle.Fill;
            this.lblBody.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.lblBody.ForeColor = Color.LightGray;
            this.lblBody.Location = new Point(0, 21);
            this.lblBody.Name = "lblBody";
            this.lblBody.Size = new Size(238, 15);
            this.lblBody.Text = "body asd asd asd asd asd asd asdasdasdasdasdasdasdasdasd";
            this.lblBody.Click += new EventHandler(this.pnlTask_Click);
            // 
            // lblSubject
            // 
            this.lblSubject.ContextMenu = this.contextMenu1;
            this.lblSubject.Dock = DockStyle.Top;
            this.lblSubject.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            this.lblSubject.ForeColor = Color.WhiteSmoke;
            this.lblSubject.Location = new Point(0, 0);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new Size(238, 21);
            this.lblSubject.Text = "Finish Task";
            this.lblSubject.Click += new EventHandler(this.pnlTask_Click);
            // 
            // pnlTopPlaceholder
            // 
            this.pnlTopPlaceholder.Dock = DockStyle.Top;
            this.pnlTopPlaceholder.Location = new Point(0, 0);
            this.pnlTopPlaceholder.Name = "pnlTopPlaceholder";
            this.pnlTopPlaceholder.Size = new Size(238, 0);
            this.pnlTopPlaceholder.Click += new EventHandler(this.pnlTask_Click);
            // 
            // pnlLine
            // 
            this.pnlLine.BackColor = Color.Gray;
            this.pnlLine.Dock = DockStyle.Bottom;
            this.pnlLine.Location = new Point(0, 36);
            this.pnlLine.Name = "pnlLine";
            this.pnlLine.Size = new Size(269, 1);
            // 
            // wndTask
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.DimGray;
            this.ContextMenu = this.contextMenu1;
            this.Controls.Add(this.pnlTask);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlLine);
            this.Name = "wndTask";
            this.Size = new Size(269, 37);
            this.pnlLeft.ResumeLayout(false);
            this.pnlTask.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Reads the task in Tag each call, so it reflects later edits to that task.
        /// </summary>
        public DateTime GetDueDate()
        { 
            return (this.Tag as Microsoft.WindowsMobile.PocketOutlook.Task).DueDate;
        }

        /// <summary>
        /// Can be called again after the task changes to redo text, label, spacing and icon.
        /// </summary>
        public void RefreshDetails()
        {
            Microsoft.WindowsMobile.PocketOutlook.Task objTask = this.Tag as Microsoft.WindowsMobile.PocketOutlook.Task;
            lblSubject.Text = objTask.Subject;
            lblBody.Text = objTask.Body;

            // FillDueDate sets lblDueDate.Visible, which the spacer check below reads, so it must
            // run first.
            bool bDue = FillDueDate(); 

            // Example: empty body with the due year far ahead hides the label and gives a spacer
            // of 6; any body text or visible label gives 0.
            if (lblBody.Text == String.Empty && !lblDueDate.Visible)
            { 
                pnlTopPlaceholder.Height = PLACEHOLDER_BIG;
            }
            else
            {
                pnlTopPlaceholder.Height = PLACEHOLDER_SMALL;
            }
            switch (objTask.Importance)
            {
                case Microsoft.WindowsMobile.PocketOutlook.Importance.Normal:
                    {
                        if (!m_bSmileFaces)
                        { 
                            pictureBox1.Tag = Resource1.Normal;
                        }
                        else
                        {
                            // Unlike the day-based label, this compares the full due time with
                            // now, so a task due earlier today shows NormalDue while its label
                            // reads "Today".
                            if (!bDue)
                            {
                                if (lblBody.Text == String.Empty)
                                {
                                    pictureBox1.Tag = Resource1.Normal3;
                                }
                                else
                                { 
                                    pictureBox1.Tag = Resource1.Normal2;
                                }
                            }
                            else if (objTask.DueDate <= DateTime.Now)
                            {
                                pictureBox1.Tag = Resource1.NormalDue;
                            }
                            else
                            {
                                pictureBox1.Tag = Resource1.Normal4;
                            }
                        }

                    } break;
                case Microsoft.WindowsMobile.PocketOutlook.Importance.High:
                    {
                        if (!m_bSmileFaces)
                        {
                            pictureBox1.Tag = Resource1.High;
                        }
                        else
                        {
                            pictureBox1.Tag = Resource1.High2; 
                        }
                    } break;
                case Microsoft.WindowsMobile.PocketOutlook.Importance.Low:
                    {
                        if (!m_bSmileFaces)
                        {
                            pictureBox1.Tag = Resource1.Low;
                        }
                        else
                        {
                            pictureBox1.Tag = Resource1.cool2;
                        }
                    } break;
            }
        }

        /// <summary>
        /// Recolors the control, both panels and the spacer together; pnlLine keeps its own color.
        /// </summary>
        public Color BackColorEx
        {
            get
            {
                return this.BackColor;
            }
            set
            {
                this.BackColor = value;
                pnlLeft.BackColor = value;
                pnlTask.BackColor = value;
                pnlTopPlaceholder.BackColor = value;
                m_colBack = value;
            }
        }

        bool m_bSelected = false;
        /// <summary>
        /// True paints DimGray; false restores m_colDefault.
        /// </summary>
        public bool Selected
        {
            set
            {
                m_bSelected = value;
                if (value)
                {
                    BackColorEx = Color.DimGray;
                }
                else
                {
                    BackColorEx = m_colDefault;
                }
            }
            get
            {
                return m_bSelected;
            }
        }

        

        private void pnlTask_Click(object sender, EventArgs e)
        {
            // A right click only opens the context menu.
            if (e is MouseEventArgs && ((MouseEventArgs)e).Button == MouseButtons.Right)
                return;

            // TaskItemClicked runs first; Refresh then repaints at once, and the 40 ms pause keeps
            // that updated look on screen before TaskInvoked runs.
            if (TaskItemClicked != null)
            {
                TaskItemClicked(this);
            }
            
            this.Refresh();
            System.Threading.Thread.Sleep(40);

            if (TaskInvoked != null)
            {
                TaskInvoked(this);
            }
            
        }

        /// <summary>
        /// Needs an Icon in Tag, set by RefreshDetails. Example: a box 31 wide with a 16-wide icon
        /// gives left = (31 - 16) / 2 = 7.
        /// </summary>
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            PictureBox pb = (sender as PictureBox);
            Icon ico = pb.Tag as Icon;

            int left = (pb.Width - ico.Width) / 2;
            int top = (pb.Height - ico.Height) / 2;

            e.Graphics.DrawIcon(ico, left, top);
        }

        /// <summary>
        /// Only raises TaskDeleted; removing the row or the task is left to subscribers.
        /// </summary>
        private void mnuDelete_Click(object sender, EventArgs e)
        {
            if (TaskDeleted != null)
            { 
                TaskDeleted(this);
            }
        }

        /// <summary>
        /// Returns whether a due label is shown, which RefreshDetails uses for spacing and icon
        /// choice.
        /// </summary>
        public bool FillDueDate()
        {
            Microsoft.WindowsMobile.PocketOutlook.Task objTask = this.Tag as Microsoft.WindowsMobile.PocketOutlook.Task;
            TimeSpan tsUntilDue;

            // A due year more than ten years past the current one counts as no due date: with
            // current year Y, Y + 11 hides the label while Y + 10 still shows it.
            if (objTask.DueDate.Year > DateTime.Now.Year + 10)
            {
                lblDueDate.Visible = false;
                return false;
            }

            lblDueDate.Visible = true;
            // The difference is taken in whole days, from midnight today to midnight of the due
            // day. A task due tomorrow at 09:00 is "Tomorrow", and one due yesterday at 15:00 is
            // "Overdue", whatever the time now.
            tsUntilDue = objTask.DueDate.Date - DateTime.Now.Date;
            // Thresholds on whole days: -1 or less is Overdue in red, 0 is Today, 1 is Tomorrow,
            // and anything larger reads like "5 Days" in light gray.
            if (tsUntilDue.Days <= -1)
            {
                lblDueDate.Text = "Overdue";
                lblDueDate.ForeColor = Color.Red;
            }
            else if (tsUntilDue.Days <= 0)
            {
                lblDueDate.Text = "Today";
                lblDueDate.ForeColor = Color.FromArgb(255, 128, 128);
            }
            else if (tsUntilDue.Days <= 1)
            {
                lblDueDate.Text = "Tomorrow";
                lblDueDate.ForeColor = Color.FromArgb(255, 128, 128);
            }
            else
            {
                lblDueDate.Text = tsUntilDue.Days + " Days";
                lblDueDate.ForeColor = Color.LightGray;
            }
            return true;
        }
    }

    /// <summary>
    /// Index-based access to a list's items; SelectedIndex and ItemsCount give the selection and
    /// the number of items.
    /// </summary>
    interface IListControl
    {
        int SelectedIndex { get; set;}

        int ItemsCount { get; }

        void InvokeItem(int iIndex);

        void RemoveItem(int iIndex);

        Control GetControlByIndex(int iIndex);

        void RefreshItems();
    }
}
