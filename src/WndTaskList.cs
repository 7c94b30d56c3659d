/*
 * Shows a scrollable column of task rows, each a wndTask control built from a Pocket Outlook Task
 * and docked to the top of this list. Rows are inserted at a chosen child index, either given
 * directly or found by comparing due dates. Each row's click, invoke and delete events come back
 * into the list. The list makes that row the single selected one and then re-raises TaskInvoked or
 * TaskDeleted with the row's child index. SelectedIndex converts between that child index and the
 * stored selected row, which is how the IListControl members address rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.WindowsMobile.PocketOutlook;

namespace SpoonDoo
{
    public partial class wndTaskList : UserControl, IListControl
    {
        private Color m_colDefault = Color.FromArgb(40,40,40);
        private Color m_colBack = Color.FromArgb(40,40,40);
        private wndTask m_objSelectedTask = null;

        public delegate void ItemInvokeDelegate(int iIndex);
        public event ItemInvokeDelegate TaskInvoked;

        public delegate void ItemDeleteDelegate(int iIndex);
        public event ItemDeleteDelegate TaskDeleted;

        #region Constructor
        public wndTaskList()
        {
            InitializeComponent();

            this.BackColor = m_colDefault;
        }

        #endregion

        #region Adding Items
        public int AddTask(Task objTask)
        {
            // Inserts at child index 0, so each new row goes ahead of every existing row in the
            // collection.
            return AddTask(objTask, 0);
        }

        public int AddTask(Task objTask,int iIndex)
        {
            wndTask objControl = new wndTask(objTask);
            objControl.Dock = DockStyle.Top;
            // Add appends the row at the end of the collection, and SetChildIndex then moves it to
            // iIndex, shifting the rows from that index onward up by one.
            Controls.Add(objControl);
            Controls.SetChildIndex(objControl, iIndex);

            // These handlers select the row before anything is re-raised, so SelectedIndex already
            // points at it when subscribers run.
            objControl.TaskItemClicked += new wndTask.ItemClickedDelegate(t_TaskItemClicked);
            objControl.TaskInvoked += new wndTask.ItemInvokeDelegate(t_TaskInvoked);
            objControl.TaskDeleted += new wndTask.ItemDeleteDelegate(t_TaskDeleted);

            // Returns 0 whatever index the row landed at.
            return 0;
        }

        /// <summary>
        /// Inserts before the first row whose due date is earlier than the new task's. Example: if
        /// rows 0 to 2 are due on day 10, day 5 and day 1, a task due on day 7 fails the test at
        /// row 0, passes at row 1 and goes in at index 1. Because the test is strict, the new task
        /// lands after rows with an equal due date.
        /// </summary>
        public int AddTaskSorted(Task objTask)
        {
            int i = 0;
            foreach (Control objControl in Controls)
            {
                wndTask objItem = objControl as wndTask;

                if (objTask.DueDate > objItem.GetDueDate())
                {
                    return AddTask(objTask, i);
                }

                i++;
            }

            // Reached on an empty list (index 0) or when no row is due earlier than the new task,
            // which places the new row last.
            return AddTask(objTask, i);
        }

        #endregion

        /// <summary>
        /// Only selects the row and reports its index. The row stays in the list unless a
        /// subscriber removes it.
        /// </summary>
        void t_TaskDeleted(wndTask objTask)
        {
            SelectedTask = objTask;
            if (TaskDeleted != null)
                TaskDeleted(SelectedIndex);
        }

        /// <summary>
        /// An index outside the collection gives null instead of an exception.
        /// </summary>
        public Control GetControlByIndex(int iIndex)
        {
            try
            {
                return Controls[iIndex];
            }
            catch(Exception)
            {
                return null;
            }
        }

        public void RemoveItem(int iIndex)
        {
            // Takes the control out of the collection without disposing it.
            Controls.RemoveAt(iIndex);
        }

        public bool RemoveTask(Task t)
        {
            foreach (Control objControl in Controls)
            {
                wndTask objTask = objControl as wndTask;

                if (objTask != null)
                {
                    // Tag is compared by reference, so only the row holding this same Task object
                    // matches. Returning right after Remove keeps the loop from going on over the
                    // changed collection.
                    if (objTask.Tag == t)
                    {
                        Controls.Remove(objTask);
                        objTask.Dispose();
                        return true;
                    }
                }
            }

            return false;
        }

        #region Events
        void t_TaskItemClicked(wndTask t)
        {
            SelectedTask = t;
        }

        public wndTask SelectedTask
        {
            get { return m_objSelectedTask; }
            // Setting the row that is already selected returns early and skips refocusing.
            // Otherwise every row is unselected, and only the new one is then marked and focused,
            // so at most one row shows as selected.
            set
            {
                if (m_objSelectedTask == value)
                    return;

                ClearSelection();

                value.Selected = true;
                m_objSelectedTask = value;

                m_objSelectedTask.Focus();
            }

        }
        #endregion

        void t_TaskInvoked(wndTask objTask)
        {
            // Selecting first lets SelectedIndex give the row's child index. InvokeItem then
            // applies that index again and raises TaskInvoked.
            SelectedTask = objTask;
            InvokeItem(SelectedIndex);
        }

        /// <summary>
        /// The event carries iIndex as passed, while the selection uses the clamped value: on a
        /// three-row list, InvokeItem(9) selects index 2 but raises TaskInvoked(9).
        /// </summary>
        public void InvokeItem(int iIndex)
        {
            SelectedIndex = iIndex;

            if (TaskInvoked != null)
                TaskInvoked(iIndex);
        }

        #region IListControl Members

        public int ItemsCount
        {
            get
            {
                return Controls.Count;
            }
        }

        public int SelectedIndex
        {
            get
            {
                // Returns -1 when nothing is selected, and also when the index lookup throws, such
                // as when the selected row is no longer a child of this list.
                try
                {
                    if (SelectedTask == null)
                        return -1;

                    return Controls.GetChildIndex(SelectedTask);
                }
                catch (Exception)
                {
                    return -1;
                }
            }
            // Out-of-range values are clamped, not rejected: with three rows, 5 selects index 2
            // and -4 selects index 0. On an empty list nothing changes.
            set 
            {
                if (Controls.Count == 0)
                    return;

                if (value >= Controls.Count)
                    value = Controls.Count - 1;

                if (value < 0)
                    value = 0;

                wndTask t = Controls[value] as wndTask;
                if(t != null)
                {
                    SelectedTask = t;
                }
            }
        }

        public void RefreshItems()
        {
            foreach (Control objControl in Controls)
            {
                wndTask t = objControl as wndTask;
                // Calls RefreshDetails on every child row.
                t.RefreshDetails();
            }
        }

        #endregion

        /// <summary>
        /// Leaves m_objSelectedTask null, so callers that want a selection must set it afterwards,
        /// as the SelectedTask setter does.
        /// </summary>
        private void ClearSelection()
        {
            foreach(Control objControl in Controls)
            {
                wndTask t = objControl as wndTask;
                if(t != null)
                {
                    t.Selected = false;
                }
            }

            m_objSelectedTask = null;
        }

    }
}
