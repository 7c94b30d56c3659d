/*
 * Reads every Pocket Outlook task and shows them in a tab control. Tab 0 is a "Categories" list
 * and tab 1 lists urgent tasks; after these comes one tab per category title, in the order the
 * tasks first name them. A refresh is deferred: FullRefresh hides the tabs and starts
 * timerRefresh, and its tick rebuilds every page in FillTasks. Each page's Tag holds its list
 * control, which key handling, deletion and opening reach through IListControl. After an edit or
 * an add, the task is taken off its old lists and filed again by AddTaskToRelevantLists, so the
 * urgent list and the category lists stay in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsMobile.PocketOutlook;

namespace SpoonDoo
{
    public partial class SpoonDo : Form
    {
        #region Definitions

        #region Constants

        /// <summary>
        /// Title of the urgent-tasks tab. AddCategoriesTab copies every page title into the
        /// category list, so this title shows there too, and choosing it opens tab 1.
        /// </summary>
        public const string STR_PRIORITY_TASKS = "All Urgent Tasks";

        #endregion

        #region members

        /// <summary>
        /// Only the five buttons' two back colors come from these two fields; the gradient painters
        /// below name their own colors.
        /// </summary>
        Color m_colBackColor1 = Color.DimGray;
        Color m_colBackColor2 = Color.Black;
        /// <summary>
        /// Category titles in the order their tabs were created in the current fill, handed to the
        /// task dialog. FillTasks clears it, and GetTaskListByCategory adds a title only when it
        /// creates that tab.
        /// </summary>
        List<string> m_lstCategories = new List<string>();

        OutlookSession outlook = new OutlookSession();
        
        /// <summary>
        /// Rebuilt on every fill. It holds tasks due within ten days, sorted by the list itself.
        /// </summary>
        wndTaskList m_wndPriorityTasks;

        /// <summary>
        /// Rebuilt on every fill. Its entries are the page titles that exist when the tab is built,
        /// and later edits and adds append new titles.
        /// </summary>
        wndCategoriesList m_wndCategorieslist;

        Icon m_icoBackground;

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// The tab control stays hidden until the first fill, so only the background icon and the
        /// loading label show at first.
        /// </summary>
        public SpoonDo()
        {
            this.InitializeComponent();

            m_wndTabs.Visible = false;
            
            m_icoBackground = Resource1.MobileSpoon;

            spBtnNextPage.Icon = Resource1.Right;
            spBtnNextPage.BackColor1 = m_colBackColor1;
            spBtnNextPage.BackColor2 = m_colBackColor2;

            spBtnPrevPage.Icon = Resource1.left;
            spBtnPrevPage.BackColor1 = m_colBackColor1;
            spBtnPrevPage.BackColor2 = m_colBackColor2;

            spBtnNewTask.Icon = Resource1.AddNew2;
            spBtnNewTask.BackColor1 = m_colBackColor1;
            spBtnNewTask.BackColor2 = m_colBackColor2;

            spBtnCategories.Icon = Resource1.Categories;
            spBtnCategories.BackColor1 = m_colBackColor1;
            spBtnCategories.BackColor2 = m_colBackColor2;

            spbMainMenu.Icon = Resource1.DownSmall;
            spbMainMenu.BackColor1 = m_colBackColor1;
            spbMainMenu.BackColor2 = m_colBackColor2;
            
            spbMainMenu.TextForeColor = Color.White;
            spbMainMenu.Text = "SpoonDo!";
            spbMainMenu.RightIcon = true;

        }

        #endregion

        #region Private Methods

        void SpoonDo_Load(object sender, EventArgs e)
        {
            // A tab page is sized to its tab control only once that has a handle, and the gray
            // strips below are measured from the page's height.
            IntPtr hTabs = m_wndTabs.Handle;
            // The tasks are not loaded here. The timer started by FullRefresh does that on a later
            // tick.
            FullRefresh();           
        }

        void FillTasks()
        {
            m_wndTabs.Visible = false;            
            Cursor.Current = Cursors.WaitCursor;
            
            // Stays 0 when there are no pages yet, so the first fill opens the Categories tab.
            int iIndex = 0;

            // The selected tab is remembered by position, not by name. If the set of categories
            // changes, the same index can land on a different tab, or on the last one when fewer
            // are left.
            bool bIndexExists = m_wndTabs.TabPages.Count > 0;
 
            if (bIndexExists)
                iIndex = m_wndTabs.SelectedIndex;


            // The old pages are disposed with their lists, rows and strips once they are off.
            List<TabPage> lstOldPages = new List<TabPage>();
            foreach (TabPage p in m_wndTabs.TabPages)
                lstOldPages.Add(p);
            m_wndTabs.TabPages.Clear();
            foreach (TabPage p in lstOldPages)
                p.Dispose();

            m_lstCategories.Clear();
            
            // Every task is filed into this fresh list while the loop below runs, but its tab is
            // only created afterwards.
            m_wndPriorityTasks = new wndTaskList();

            
            // Each task goes to the tab named by its category, which is created on first use and
            // appended. At this point the pages are category tabs only.
            foreach (Microsoft.WindowsMobile.PocketOutlook.Task t in outlook.Tasks.Items)
            {

                AddTaskToRelevantLists(t);

            }

            // Both fixed tabs are inserted at position 0, so this call must come before
            // AddCategoriesTab for the order to end up Categories, urgent, then categories.
            // AddCategoriesTab also needs the urgent page in place to list its title.
            AddPriorityTasksTab();



            AddCategoriesTab();

            // The page first added would go on showing whatever the index, and setting the index
            // it already holds raises no SelectedIndexChanged. So every page is hidden and the index
            // cleared before it is set: the page, caption and buttons then follow the tab.
            foreach (TabPage p in m_wndTabs.TabPages)
                p.Hide();
            m_wndTabs.SelectedIndex = -1;
            m_wndTabs.SelectedIndex = Math.Min(iIndex, m_wndTabs.TabPages.Count - 1);

            Cursor.Current = Cursors.Default;

            m_wndTabs.Visible = true;

        }

        /// <summary>
        /// Files one task into its category tab, which is created if missing, and also into the
        /// urgent list when it qualifies. Callers must first take an edited task off its old lists,
        /// because this method only adds.
        /// </summary>
        public void AddTaskToRelevantLists(Microsoft.WindowsMobile.PocketOutlook.Task t)
        {

            wndTaskList l = GetTaskListByCategory(t);


            l.AddTaskSorted(t);


            AddUpdateTaskToPriorityTasks(t);

        }

        public void AddUpdateTaskToPriorityTasks(Microsoft.WindowsMobile.PocketOutlook.Task t)
        {
            // Every task due earlier than ten days from now qualifies, overdue ones included. For
            // example, at noon on the 1st, a task due at 09:00 on the 11th is listed, but one due
            // at 13:00 on the 11th is not.
            if (t.DueDate < DateTime.Now.AddDays(10))
            {
                m_wndPriorityTasks.AddTaskSorted(t);
            }
        }

        /// <summary>
        /// The Categories tab lists every tab title present now. That means the urgent tab plus
        /// each category tab, but not itself, since it is inserted afterwards.
        /// </summary>
        void AddCategoriesTab()
        {
            m_wndCategorieslist = new wndCategoriesList();
            m_wndCategorieslist.Size = new Size(10, 10);
            m_wndCategorieslist.Dock = DockStyle.Fill;

            
            foreach (TabPage tp in m_wndTabs.TabPages)
            {

                m_wndCategorieslist.AddCategory(tp.Text);

            }


            m_wndCategorieslist.CategoryInvoked += new wndCategoriesList.ItemInvokeDelegate(wndcatlist_CategoryInvoked);

            TabPage tList = new TabPage();
            tList.Text = "Categories";
            m_wndTabs.TabPages.Insert(0, tList);
            tList.Controls.Add(m_wndCategorieslist);
            tList.Tag = m_wndCategorieslist;

            Panel pnlBottom = new Panel();
            pnlBottom.BackColor = Color.Gray;
            pnlBottom.Size = new Size(10, 10);
            pnlBottom.Dock = DockStyle.Bottom;
            tList.Controls.Add(pnlBottom);
            // The tab strip's height, m_wndTabs.Height - tList.Height, is taken from the form's
            // bottom bar, plus one pixel. For example, with the 30-pixel bar, a 216-pixel tab
            // control and a 190-pixel page, the gray strip is 30 - 26 + 1 = 5 pixels. The page
            // must already be added for its height to be final.
            pnlBottom.Height = this.pnlBottom.Height - (m_wndTabs.Height - tList.Height) + 1;
            

            
        }

        void AddPriorityTasksTab()
        {
            TabPage tPriority = new TabPage();
            tPriority.Text = STR_PRIORITY_TASKS;
            m_wndTabs.TabPages.Insert(0, tPriority);

            m_wndPriorityTasks.Size = new Size(10, 10);
            m_wndPriorityTasks.Dock = DockStyle.Fill;

            // These handlers read the list of the selected page, which is this one whenever its
            // rows can be clicked.
            m_wndPriorityTasks.TaskInvoked += new wndTaskList.ItemInvokeDelegate(tList_TaskInvoked);
            m_wndPriorityTasks.TaskDeleted += new wndTaskList.ItemDeleteDelegate(tList_TaskDeleted);

            tPriority.Controls.Add(m_wndPriorityTasks);
            tPriority.Tag = m_wndPriorityTasks;

            Panel pnlBottom = new Panel();
            pnlBottom.BackColor = Color.Gray;
            pnlBottom.Size = new Size(10, 10);
            pnlBottom.Dock = DockStyle.Bottom;
            tPriority.Controls.Add(pnlBottom);

            pnlBottom.Height = this.pnlBottom.Height - (m_wndTabs.Height - tPriority.Height) + 1 ;

        }

        /// <summary>
        /// Builds a "Calendar" tab at position 0 showing the subjects of appointments near the
        /// current time, with the same gray strip as the other tabs.
        /// </summary>
        void AddCalendarTab()
        {

            TabPage tCal = new TabPage();
            tCal.Text = "Calendar";
            m_wndTabs.TabPages.Insert(0, tCal);

            ListView lvCal = new ListView();
            lvCal.View = View.Details;
            lvCal.Columns.Add("Title", 100, HorizontalAlignment.Left);

            lvCal.Size = new Size(10, 10);
            lvCal.Dock = DockStyle.Fill;

            // Matches appointments that start between one day ago and one day ahead, plus every
            // recurring appointment. The recurring ones are filtered again below.
            string strFilter = "([Start] >=\"" + DateTime.Now.AddDays(-1) + "\" AND [Start] <= \"" + DateTime.Now.AddDays(1) + "\") Or [IsRecurring] = True";

            Microsoft.WindowsMobile.PocketOutlook.AppointmentCollection events = outlook.Appointments.Items.Restrict(strFilter);
            {
                foreach (Microsoft.WindowsMobile.PocketOutlook.Appointment next in events)
                {
                    if (next.IsRecurring)
                    {

                        // A recurring appointment is listed only when its pattern returns an
                        // occurrence for the moment exactly one day ago.
                        if (next.RecurrencePattern.GetOccurrence(DateTime.Now.AddDays(-1)) != null)
                        {
                            ListViewItem l = new ListViewItem(next.Subject);
                            lvCal.Items.Add(l);
                        }


                    }
                    else
                    {
                        ListViewItem l = new ListViewItem(next.Subject);
                        lvCal.Items.Add(l);
                    }
                }

                tCal.Controls.Add(lvCal);
                tCal.Tag = lvCal;

                Panel pnlBottom = new Panel();
                pnlBottom.BackColor = Color.Gray;
                pnlBottom.Size = new Size(10, 10);
                pnlBottom.Dock = DockStyle.Bottom;
                tCal.Controls.Add(pnlBottom);

                pnlBottom.Height = this.pnlBottom.Height - (m_wndTabs.Height - tCal.Height) + 1;




            }
        }


        void wndcatlist_CategoryInvoked(wndCategory objCategory)
        {
            // Goes to the tab whose title matches the chosen entry. For the urgent entry this is
            // tab 1.
            SelectTab(objCategory.CategoryName);
        }

        void tList_TaskInvoked(int iIndex)
        {
            OpenTaskForm(iIndex);
        }

        /// <summary>
        /// Selects the first page whose title equals the name exactly. If no page matches, the
        /// selection stays as it is.
        /// </summary>
        void SelectTab(string strCategoryName)
        {
            for (int i = 0; i < m_wndTabs.TabPages.Count; i++)
            {
                if (m_wndTabs.TabPages[i].Text == strCategoryName)
                {
                    m_wndTabs.SelectedIndex = i;
                    break;
                }
            }
        }

        wndTaskList GetTaskListByCategory(Microsoft.WindowsMobile.PocketOutlook.Task t)
        {
            // The tab title is the task's category name, so a task is always filed under one tab.
            return GetTaskListByCategory(GetCategoryName(t));
        }

        /// <summary>
        /// The title of the tab that lists the task.
        /// </summary>
        static string GetCategoryName(Microsoft.WindowsMobile.PocketOutlook.Task t)
        {
            // The whole Categories string becomes the title, unsplit. A null or empty value files
            // the task under "General".
            string strCategories = "";

            if (t.Categories != null && t.Categories.Length > 0)
                strCategories = t.Categories;
            else
                strCategories = "General";

            return strCategories;
        }

        /// <summary>
        /// Returns the list on the page with this exact title, or creates that page at the end
        /// together with its list, its gray strip and an entry in m_lstCategories. Because of this,
        /// a lookup for a title with no tab adds a new one.
        /// </summary>
        wndTaskList GetTaskListByCategory(string strCategories)
        {

            foreach (TabPage p in m_wndTabs.TabPages)
                if (p.Text == strCategories)
                    return p.Tag as wndTaskList;

            TabPage tList = new TabPage();
            tList.Text = strCategories;
            m_wndTabs.TabPages.Add(tList);

            m_lstCategories.Add(strCategories);

            wndTaskList l = new wndTaskList();
            l.Size = new Size(10, 10);
            l.Dock = DockStyle.Fill;

            l.TaskInvoked += new wndTaskList.ItemInvokeDelegate(tList_TaskInvoked);
            l.TaskDeleted += new wndTaskList.ItemDeleteDelegate(tList_TaskDeleted);

            tList.Controls.Add(l);
            tList.Tag = l;

            Panel pnlBottom = new Panel();
            pnlBottom.BackColor = Color.Gray;
            pnlBottom.Size = new Size(10, 10);
            pnlBottom.Dock = DockStyle.Bottom;
            tList.Controls.Add(pnlBottom);

            
            pnlBottom.Height = this.pnlBottom.Height - (m_wndTabs.Height - tList.Height) + 1;
            

          
            return l;
        }
        
        /// <summary>
        /// Deletes the task behind a row of the selected page's list. It is taken off the urgent
        /// list and its category list first, and then out of Outlook.
        /// </summary>
        void tList_TaskDeleted(int iIndex)
        {
            try
            {
                IListControl l = m_wndTabs.TabPages[m_wndTabs.SelectedIndex].Tag as IListControl;

                if (l == null)
                    return;

                // The row's Tag carries the Outlook task. If there is no row at this index, the
                // null reference is caught below and the generic message shows.
                wndTask t = l.GetControlByIndex(iIndex) as wndTask;

                Microsoft.WindowsMobile.PocketOutlook.Task tk = t.Tag as Microsoft.WindowsMobile.PocketOutlook.Task;

                if (tk == null)
                {
                    MessageBox.Show("Task cannot be deleted.", "SpoonDo!");
                    return;
                }
                
                m_wndPriorityTasks.RemoveTask(tk);
                
                wndTaskList wndCategoryTasks = GetTaskListByCategory(tk);
                wndCategoryTasks.RemoveTask(tk);
                
                // Removes the task from the Outlook store, after it has left both on-screen lists.
                tk.Delete();

                // The selection moves to the row before the deleted one. For example, deleting row
                // 3 selects 2, and deleting row 0 selects 0.
                l.SelectedIndex = Math.Max(0, iIndex - 1);
                
            }
            catch (Exception)
            {
                MessageBox.Show("Cannot delete the selected task.", "SpoonDo!");
            }


        }

        #region KeyDown
     
        /// <summary>
        /// A focused row would take Up and Down for moving the focus before KeyPreview hands them
        /// to the form, so they are passed to SpoonDo_KeyDown here.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData != Keys.Up && keyData != Keys.Down)
                return base.ProcessCmdKey(ref msg, keyData);

            SpoonDo_KeyDown(this, new KeyEventArgs(keyData));
            return true;
        }

        void SpoonDo_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Any failure here is swallowed by the empty catch. That covers a page whose Tag
                // is not an IListControl, or no selected page, so the key then does nothing.
                IListControl lCon = m_wndTabs.TabPages[m_wndTabs.SelectedIndex].Tag as IListControl;
                
                int iIndex = lCon.SelectedIndex;

                // With nothing selected, the count is used as the base. Down then selects
                // ItemsCount - 1; with 5 items, that is index 4.
                if (iIndex == -1)
                    iIndex = lCon.ItemsCount;

                // Up raises the index by one and Down lowers it. Any bounds check is left to the
                // list control's SelectedIndex.
                if (e.KeyCode == Keys.Up)
                    lCon.SelectedIndex = iIndex + 1;


                if (e.KeyCode == Keys.Down)
                    lCon.SelectedIndex = iIndex - 1;

                if (e.KeyCode == Keys.Return && lCon.SelectedIndex != -1)
                    lCon.InvokeItem(lCon.SelectedIndex);

                // F1 and F2 act like the Categories and next-page buttons.
                if (e.KeyCode == Keys.F1)
                    spBtnCategories.Click();

                if (e.KeyCode == Keys.F2)
                    spBtnNextPage.Click();

            }
            catch (Exception)
            {

            }
        }

        #endregion

        #region UI

        private void pnlBottom_Paint(object sender, PaintEventArgs e)
        {

            // The gradient is drawn into an off-screen bitmap the size of the form, and that
            // bitmap is then copied onto the panel at its top-left corner. The same pattern is
            // used in both caption painters.
            Bitmap bmp = new Bitmap(this.Width, this.Height);
            Graphics g = Graphics.FromImage(bmp);

            GradientFill.Fill(g, pnlBottom.ClientRectangle, Color.DimGray, Color.Black, GradientFill.FillDirection.TopToBottom);

            e.Graphics.DrawImage(bmp, 0, 0);

            g.Dispose();
            bmp.Dispose();
        }

        private void RefreshCaption()
        {
            pnlTopCaption.Invalidate();
        }

        private void pnlTopCaption_Paint(object sender, PaintEventArgs e)
        {

            Bitmap bmp = new Bitmap(this.Width, this.Height);
            Graphics g = Graphics.FromImage(bmp);

            GradientFill.Fill(g, pnlTopCaption.ClientRectangle, Color.DimGray, Color.Black, GradientFill.FillDirection.TopToBottom);

            e.Graphics.DrawImage(bmp, 0, 0);

            string strText = GetSelectedTabText();

            Font font = new Font("Tahoma", 8, FontStyle.Regular);
            SolidBrush sb = new SolidBrush(Color.White);
            StringFormat f = new StringFormat();
            f.FormatFlags = StringFormatFlags.NoWrap;

            SizeF textSize = e.Graphics.MeasureString(strText, font);
            
            // Centers the text vertically and then lifts it two pixels. For example, a 24-pixel
            // panel and 13-pixel text give (24 - 13) / 2 = 5.5, truncated to 5, minus 2, so the
            // text is drawn at y = 3.
            int iY = (int)((pnlTopCaption.Height - textSize.Height) / 2) - 2;

            e.Graphics.DrawString(strText, font, sb, 5, iY, f);


            sb.Dispose();
            font.Dispose();
            f.Dispose();

            g.Dispose();
            bmp.Dispose();
            

        }

        private void pnlTopRightCaption_Paint(object sender, PaintEventArgs e)
        {
            Bitmap bmp = new Bitmap(this.Width, this.Height);
            Graphics g = Graphics.FromImage(bmp);

            GradientFill.Fill(g, pnlTopRightCaption.ClientRectangle, Color.DimGray, Color.Black, GradientFill.FillDirection.TopToBottom);

            e.Graphics.DrawImage(bmp, 0, 0);
            
            g.Dispose();
            bmp.Dispose();

        }

        #endregion

        #region Tab Events

        string GetSelectedTabText()
        {
            // With no pages there is no selected title, so the caption is blank. This happens
            // while the form first paints.
            if (m_wndTabs.TabPages.Count == 0)
                return "";

            return m_wndTabs.TabPages[m_wndTabs.SelectedIndex].Text;
        }

        void DrawIcon(PictureBox pic, Icon objIcon, PaintEventArgs e)
        {

            // Centers the icon. For example, a 32-pixel icon in a 226 x 119 box is drawn at ((226
            // - 32) / 2, (119 - 32) / 2) = (97, 43).
            int iX = (pic.Width - objIcon.Width) / 2;
            int iY = (pic.Height - objIcon.Height) / 2;
            e.Graphics.DrawIcon(objIcon, iX, iY);

        }
        
        private void m_wndTabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshCaption();

            // Tab 0 is the Categories page, so the Previous and Categories buttons are hidden
            // there. Next stays visible and leads to tab 1.
            bool btnsVisible = (m_wndTabs.SelectedIndex != 0);

            spBtnPrevPage.Visible = btnsVisible;
            spBtnCategories.Visible = btnsVisible;


        }

        #endregion

        #region Task Form

        void OpenTaskForm(int iIndex)
        {
            Cursor.Current = Cursors.WaitCursor;

            // Opens the edit dialog for a row of the selected page's list. On OK the task is filed
            // again, because its due date or category may have changed.
            IListControl l = m_wndTabs.TabPages[m_wndTabs.SelectedIndex].Tag as IListControl;

            if (l == null)
                return;


            wndTask t = l.GetControlByIndex(iIndex) as wndTask;

            if (t == null)
                return;

            Microsoft.WindowsMobile.PocketOutlook.Task tk = t.Tag as Microsoft.WindowsMobile.PocketOutlook.Task;


            // Taken before the dialog can change tk.Categories. The old category list is found by
            // this name once the edit is done.
            string strCategoryBefore = GetCategoryName(tk);

            SpoonDoTask frmTask = new SpoonDoTask(tk, m_lstCategories);

            if (frmTask.ShowDialog() != DialogResult.OK)
                return;


            Cursor.Current = Cursors.WaitCursor;

            m_wndPriorityTasks.RemoveTask(tk);

            // Looks up the list by its old title. If that tab no longer exists, the lookup creates
            // an empty one.
            wndTaskList wndCategoryTasks = GetTaskListByCategory(strCategoryBefore);

            wndCategoryTasks.RemoveTask(tk);

            AddTaskToRelevantLists(tk);

            // A new category title gets its tab from AddTaskToRelevantLists, and here it is also
            // added to the Categories list, once.
            if (!m_wndCategorieslist.IsExists(GetCategoryName(tk)))
                m_wndCategorieslist.AddCategory(GetCategoryName(tk));
           

            Cursor.Current = Cursors.Default;

        }
        
        #endregion

        #region System Events

        void spBtnNextPage_ButtonClicked()
        {
            // Cycling skips tab 0: from the last tab, Next wraps to tab 1, the urgent tab.
            if (m_wndTabs.SelectedIndex == m_wndTabs.TabPages.Count - 1)
                m_wndTabs.SelectedIndex = 1;
            else
                m_wndTabs.SelectedIndex = m_wndTabs.SelectedIndex + 1;
        }

        void spBtnPrevPage_ButtonClicked()
        {
            // From tab 1, Previous wraps to the last tab. On tab 0 this button is hidden, which
            // avoids index 0 - 1.
            if (m_wndTabs.SelectedIndex == 1)
                m_wndTabs.SelectedIndex = m_wndTabs.TabPages.Count - 1;
            else
                m_wndTabs.SelectedIndex = m_wndTabs.SelectedIndex - 1;
        }

        /// <summary>
        /// Goes to the Categories tab.
        /// </summary>
        void spBtnCategories_ButtonClicked()
        {
            m_wndTabs.SelectedIndex = 0;
        }

        void spBtnNewTask_ButtonClicked()
        {
            AddNewTaskItem();
        }

        void AddNewTaskItem()
        {
            Cursor.Current = Cursors.WaitCursor;

            // A new task starts with no reminder. It is only stored in Outlook if the dialog
            // returns OK.
            Microsoft.WindowsMobile.PocketOutlook.Task tk = new Microsoft.WindowsMobile.PocketOutlook.Task();
            tk.ReminderSet = false;

            // The new task's category defaults to the selected category tab's title. On the two
            // fixed tabs it starts with none.
            if (m_wndTabs.SelectedIndex > 1)
                tk.Categories = m_wndTabs.TabPages[m_wndTabs.SelectedIndex].Text;

            SpoonDoTask frmTask = new SpoonDoTask(tk, m_lstCategories);

            if (frmTask.ShowDialog() != DialogResult.OK)
            {
                Cursor.Current = Cursors.Default;
                return;
            }

            // The task is stored in Outlook first and only then filed into the on-screen lists.
            outlook.Tasks.Items.Add(tk);

            AddTaskToRelevantLists(tk);

            if (!m_wndCategorieslist.IsExists(GetCategoryName(tk)))
                m_wndCategorieslist.AddCategory(GetCategoryName(tk));

            Cursor.Current = Cursors.Default;



        }

        void mnuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        void mnuRefresh_Click(object sender, EventArgs e)
        {
            FullRefresh();
        }

        /// <summary>
        /// Hides the tabs and lets the timer start the rebuild. Control goes back to the message
        /// loop first, so the background icon and loading label can be painted before FillTasks
        /// blocks.
        /// </summary>
        public void FullRefresh()
        {
            m_wndTabs.Visible = false;
            timerRefresh.Enabled = true;
        }

        #endregion

        #region Main Menu

        private void pnlTopRightCaption_MouseDown(object sender, MouseEventArgs e)
        {
            
        }

        private void pnlTopRightCaption_MouseUp(object sender, MouseEventArgs e)
        {
            // The main menu also opens when the caption's right part is released, not only through
            // its button.
            contextMenuMain.Show(pnlTopRightCaption, pnlTopRightCaption.Location);
        }

        #endregion

        #region Background Paint
        private void picBackground_Paint(object sender, PaintEventArgs e)
        {
            // Centers the background icon in the picture box, the same way DrawIcon does.
            int intX = (picBackground.Width - m_icoBackground.Width) / 2;
            int intY = (picBackground.Height - m_icoBackground.Height) / 2;

            e.Graphics.DrawIcon(m_icoBackground, intX, intY);
        }
        
        #endregion

        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            // Switched off before the fill, so each FullRefresh leads to exactly one FillTasks.
            timerRefresh.Enabled = false;

            FillTasks();
        }

        private void spbMainMenu_ButtonClicked()
        {
            // Opens the Refresh, About and Exit menu.
            contextMenuMain.Show(spbMainMenu, spbMainMenu.Location);
        }

        private void mnuAbout_Click(object sender, EventArgs e)
        {
            // The About dialog is modal, and the form waits until it closes.
            frmAbout objAbout = new frmAbout();
            objAbout.ShowDialog();
        }

        #endregion
    }
}
