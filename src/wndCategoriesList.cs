/*
 * Shows a scrollable column of category rows, each a wndCategory control built from a name and
 * docked to the top of this list. Row select and invoke events come back here. The list makes that
 * row the only selected one and, on invoke, raises CategoryInvoked with the row itself.
 * SelectedIndex maps between child indexes and the stored selected row. Together with ItemsCount,
 * RemoveItem and GetControlByIndex, it lets the list be driven through IListControl.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SpoonDoo
{
    public partial class wndCategoriesList : UserControl, IListControl
    {
        private Color m_colDefault = Color.FromArgb(40,40,40);
        private Color m_colBack = Color.FromArgb(40,40,40);
        private wndCategory m_objSelectedCategory = null;

        public delegate void ItemInvokeDelegate(wndCategory objCategory);
        public event ItemInvokeDelegate CategoryInvoked;

        #region Constructor
        public wndCategoriesList()
        {
            InitializeComponent();

            this.BackColor = m_colDefault;
        }


        #endregion

        #region Adding Items

        /// <summary>
        /// Every category goes in at child index 0, ahead of the existing rows, and the method
        /// returns 0. Rows added here raise only select and invoke events.
        /// </summary>
        public int AddCategory(string strCategory)
        {
            wndCategory objControl = new wndCategory(strCategory);
            objControl.Dock = DockStyle.Top;
            Controls.Add(objControl);
            Controls.SetChildIndex(objControl, 0);

            objControl.CategorySelected += new wndCategory.ItemSelectedDelegate(t_CategoryItemClicked);
            objControl.CategoryInvoked += new wndCategory.ItemInvokeDelegate(t_CategoryItemInvoked);
            
            return 0;
        }

        #endregion

        /// <summary>
        /// Names are compared with string equality, so the match is exact and case-sensitive.
        /// </summary>
        public bool IsExists(string strCategoryName)
        {
            foreach (Control objControl in Controls)
            {
                wndCategory objItem = objControl as wndCategory;
                if (objItem != null)
                {
                    if (objItem.CategoryName == strCategoryName)
                        return true;
                }
            }

            return false;
        }

        #region IListControl Members

        /// <summary>
        /// Empty body: calling it changes nothing.
        /// </summary>
        public void RefreshItems()
        {
        }

        public int ItemsCount
        {
            get { return Controls.Count; }
        }


        #endregion

        
        #region Events
        void t_CategoryItemClicked(wndCategory objCategory)
        {
            SelectedCategory = objCategory;
        }

        void t_CategoryItemInvoked(wndCategory objCategory)
        {
            // Selecting first lets SelectedIndex find the row's child index before InvokeItem
            // applies it again.
            SelectedCategory = objCategory;
            InvokeItem(SelectedIndex);
        }

        /// <summary>
        /// Subscribers get the selected row, not an index. An out-of-range iIndex selects the
        /// clamped row: 7 on a two-row list gives index 1. On an empty list the selection is left
        /// as it was, and the event still fires with it.
        /// </summary>
        public void InvokeItem(int iIndex)
        {
            SelectedIndex = iIndex;

            if (CategoryInvoked != null)
                CategoryInvoked(SelectedCategory);
        }

        public wndCategory SelectedCategory
        {
            get { return m_objSelectedCategory; }
            // Setting the current row again returns early. Otherwise all rows are unselected
            // first, so only the new row ends up marked and focused.
            set 
            {
                if (m_objSelectedCategory == value)
                    return;

                ClearSelection();

                value.Selected = true;
                m_objSelectedCategory = value;

                m_objSelectedCategory.Focus();
            }
            
        }

        public int SelectedIndex
        {
            get
            {
                if (SelectedCategory == null)
                    return -1;

                // Passing false makes GetChildIndex return -1 rather than throw when the selected
                // row is no longer a child.
                return Controls.GetChildIndex(SelectedCategory, false);
            }
            // Clamped into range like the task list's setter: with two rows, 5 selects index 1 and
            // -1 selects index 0. An empty list is left unchanged.
            set
            {
                if (Controls.Count == 0)
                    return;

                if (value >= Controls.Count)
                    value = Controls.Count - 1;

                if (value < 0)
                    value = 0;

                wndCategory t = Controls[value] as wndCategory;
                if (t != null)
                {
                    SelectedCategory = t;
                }
            }
        }


        #endregion

        private void ClearSelection()
        {
            foreach (Control objControl in Controls)
            {
                wndCategory t = objControl as wndCategory;
                if (t != null)
                {
                    t.Selected = false;
                }
            }

            m_objSelectedCategory = null;
        }


        #region IListControl Members


        public void RemoveItem(int iIndex)
        {
            Controls.RemoveAt(iIndex);
        }

        public Control GetControlByIndex(int iIndex)
        {
            // An out-of-range index throws from the collection indexer instead of returning null.
            return Controls[iIndex];
        }
        #endregion
    }
}
