/*
 * Shows one row of a category list: a folder icon centered in a left panel, a bold white name and
 * a 1 px separator line at the bottom. A click on the label, the top strip, the name panel or the
 * icon goes to pnlCategory_Click. That handler ignores right clicks, raises CategorySelected,
 * repaints, waits 40 ms and then raises CategoryInvoked. Selected switches the row between DimGray
 * and the default dark gray through BackColorEx, which colors the control and its three colored
 * panels together.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace SpoonDoo
{
	/// <summary>
	/// Represents a category item in a category list.
	/// </summary>
	public class wndCategory : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Represents a category selected event.
		/// </summary>
		/// <param name="objCategory">The category</param>
		public delegate void ItemSelectedDelegate(wndCategory objCategory); 

		/// <summary>
		/// Represents a category invoked event.
		/// </summary>
		/// <param name="objCategory">The category</param>
		public delegate void ItemInvokeDelegate(wndCategory objCategory);

		private System.ComponentModel.IContainer components;

		#region Event Delegate definitions
		/// <summary>
		/// Event definition for the CategorySelected event
		/// </summary>
		public event ItemSelectedDelegate CategorySelected;

		/// <summary>
		/// Event definition for the CategoryInvoked event
		/// </summary>
		public event ItemInvokeDelegate CategoryInvoked;
		#endregion

		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Panel pnlCategory;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel pnlLeft;
		private System.Windows.Forms.Panel pnlLine;
		private System.Windows.Forms.Panel pnlTop;
		/// <summary>
		/// Background restored when Selected is set to false.
		/// </summary>
		private System.Drawing.Color m_colDefault = Color.FromArgb(40, 40, 40);
		/// <summary>
		/// Mirrors the last value given to BackColorEx.
		/// </summary>
		private System.Drawing.Color m_colBack = Color.FromArgb(40, 40, 40);
		private bool m_bSelected = false;

		/// <summary>
		/// Initializes a new instance of the wndCategory class.
		/// </summary>
		public wndCategory(string strName)
		{
			InitializeComponent();
			this.lblName.Text = strName;
			// The name is kept both in the label and in Tag.
			this.Tag = strName;
		
			this.BackColorEx = m_colDefault;
			this.pnlLine.BackColor = Color.DimGray;

			// The paint handler reads the icon back from this Tag, so it must be set before the
			// first paint.
			this.pictureBox1.Tag = Resource1.Folder;
		}

		public string CategoryName
		{
			get {return this.lblName.Text;}
		}
		public Color BackColorEx
		{
			// Reads the control's own BackColor, which the setter keeps equal to the panel colors.
			get {return this.BackColor;}
			set
			{
				this.BackColor = value;
				this.pnlLeft.BackColor = value;
				this.pnlCategory.BackColor = value;
				this.pnlTop.BackColor = value;
				m_colBack = value;
			}
		}
		public bool Selected
		{
			get{return m_bSelected;}
			set
			{
				m_bSelected = value;
				// Only DimGray and m_colDefault are ever applied here, so a custom BackColorEx is
				// lost the next time Selected is set.
				if (value == true) this.BackColorEx = Color.DimGray;
				else this.BackColorEx = m_colDefault;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblName = new System.Windows.Forms.Label();
            this.pnlCategory = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlLine = new System.Windows.Forms.Panel();
            this.pnlCategory.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblName.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblName.ForeColor = System.Drawing.Color.White;
            this.lblName.Location = new System.Drawing.Point(0, 8);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(193, 20);
            this.lblName.Text = "Finish Task";
            this.lblName.Click += new System.EventHandler(this.pnlCategory_Click);
            // 
            // pnlCategory
            // 
            this.pnlCategory.BackColor = System.Drawing.Color.DimGray;
            this.pnlCategory.Controls.Add(this.lblName);
            this.pnlCategory.Controls.Add(this.pnlTop);
            this.pnlCategory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCategory.Location = new System.Drawing.Point(31, 0);
            this.pnlCategory.Name = "pnlCategory";
            this.pnlCategory.Size = new System.Drawing.Size(193, 36);
            this.pnlCategory.Click += new System.EventHandler(this.pnlCategory_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.DimGray;
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(193, 8);
            this.pnlTop.Click += new System.EventHandler(this.pnlCategory_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(31, 36);
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox1.Click += new System.EventHandler(this.pnlCategory_Click);
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.Color.DimGray;
            this.pnlLeft.Controls.Add(this.pictureBox1);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(31, 36);
            // 
            // pnlLine
            // 
            this.pnlLine.BackColor = System.Drawing.Color.Silver;
            this.pnlLine.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlLine.Location = new System.Drawing.Point(0, 36);
            this.pnlLine.Name = "pnlLine";
            this.pnlLine.Size = new System.Drawing.Size(224, 1);
            // 
            // wndCategory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlCategory);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlLine);
            this.Name = "wndCategory";
            this.Size = new System.Drawing.Size(224, 37);
            this.pnlCategory.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

		/// <summary>
		/// The sender can be any of the four wired children. The right-button check applies only
		/// when the click arguments carry mouse data, and a right click raises neither event.
		/// </summary>
		private void pnlCategory_Click(object sender, System.EventArgs e)
		{
			// Only the left button opens the category.
			if (e is MouseEventArgs && ((MouseEventArgs)e).Button == MouseButtons.Right)
				return;

			// Inform Parent that the control has been selected
			if (CategorySelected != null)
				CategorySelected(this);

			// Repaints right after the selection handlers run, so a change they make, such as
			// setting Selected, is visible during the 40 ms pause before the invoke.
			this.Refresh();
			Thread.Sleep(40);

            // Inform parent that it has been invoked
            if (CategoryInvoked != null)
                CategoryInvoked(this);
		}

		private void pictureBox1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Only pictureBox1 is wired to this handler, and the constructor fills its Tag with
			// the icon.
			PictureBox p = sender as PictureBox;
			Icon i = p.Tag as Icon;

			// Center the icon picture
			int x = (p.Width - i.Width) / 2;
			// With the 31 x 36 box and a 16 px icon, this gives x = 7 and y = 10.
			int y = (p.Height - i.Height) / 2;

			e.Graphics.DrawIcon(i, x, y);
		}
	}
}
