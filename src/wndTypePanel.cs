/*
 * Shows a task's priority on a slider and its category in a combo box that also accepts typed
 * text. The caller reads both back through properties once editing is done.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsMobile.PocketOutlook;

namespace SpoonDoo
{
    /// <summary>
    /// The task's priority, on the slider (0 Low, 1 Normal, 2 High), and its category, picked
    /// from the category tabs or typed as a new one.
    /// </summary>
    public class wndTypePanel : UserControl
    {
        private Label lblPriority;
        private wndSlider wndPriority;
        private Label lblCategory;
        private ComboBox cmbCategory;

        public wndTypePanel(List<string> lstCategories, Task objTask)
        {
            InitializeComponent();

            // The cast relies on the Importance values matching the slider's positions, and
            // TaskImportance casts back the same way.
            wndPriority.Priority = (int)objTask.Importance;

            cmbCategory.Items.AddRange(lstCategories.ToArray());
            // Setting Text rather than picking an item shows the task's own category even if it is
            // not in the list. Category reads Text back, so a typed name becomes a new category.
            cmbCategory.Text = objTask.Categories;
        }

        public Importance TaskImportance
        {
            get { return (Importance)wndPriority.Priority; }
        }

        public string Category
        {
            get { return cmbCategory.Text; }
        }

        private void InitializeComponent()
        {
            this.lblPriority = new Label();
            this.wndPriority = new wndSlider();
            this.lblCategory = new Label();
            this.cmbCategory = new ComboBox();
            this.SuspendLayout();
            // 
            // lblPriority
            // 
            this.lblPriority.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.lblPriority.ForeColor = Color.White;
            this.lblPriority.Location = new Point(6, 6);
            this.lblPriority.Name = "lblPriority";
            this.lblPriority.Size = new Size(228, 16);
            this.lblPriority.Text = "Priority";
            // 
            // wndPriority
            // 
            this.wndPriority.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.wndPriority.Location = new Point(6, 22);
            this.wndPriority.Name = "wndPriority";
            this.wndPriority.Size = new Size(228, 32);
            // 
            // lblCategory
            // 
            this.lblCategory.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.lblCategory.ForeColor = Color.White;
            this.lblCategory.Location = new Point(6, 58);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new Size(228, 16);
            this.lblCategory.Text = "Category";
            // 
            // cmbCategory
            // 
            this.cmbCategory.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cmbCategory.BackColor = Color.FromArgb(80, 80, 80);
            this.cmbCategory.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.cmbCategory.ForeColor = Color.White;
            this.cmbCategory.Location = new Point(6, 76);
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Size = new Size(228, 22);
            // 
            // wndTypePanel
            // 
            this.BackColor = Color.FromArgb(50, 50, 50);
            this.Controls.Add(this.lblPriority);
            this.Controls.Add(this.wndPriority);
            this.Controls.Add(this.lblCategory);
            this.Controls.Add(this.cmbCategory);
            this.Name = "wndTypePanel";
            this.Size = new Size(240, 108);
            this.ResumeLayout(false);
        }
    }
}
