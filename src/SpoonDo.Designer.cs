namespace SpoonDoo
{
    partial class SpoonDo
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_wndTabs = new System.Windows.Forms.TabControl();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.spBtnNewTask = new SpoonButton();
            this.spBtnCategories = new SpoonButton();
            this.spBtnPrevPage = new SpoonButton();
            this.spBtnNextPage = new SpoonButton();
            this.pnlTopCaption = new System.Windows.Forms.Panel();
            this.pnlTopRightCaption = new System.Windows.Forms.Panel();
            this.spbMainMenu = new SpoonButton();
            this.contextMenuMain = new System.Windows.Forms.ContextMenu();
            this.mnuRefresh = new System.Windows.Forms.MenuItem();
            this.mnuSeparator1 = new System.Windows.Forms.MenuItem();
            this.mnuAbout = new System.Windows.Forms.MenuItem();
            this.mnuSeparator2 = new System.Windows.Forms.MenuItem();
            this.mnuExit = new System.Windows.Forms.MenuItem();
            this.picBackground = new System.Windows.Forms.PictureBox();
            this.timerRefresh = new System.Windows.Forms.Timer();
            this.lblLoading = new System.Windows.Forms.Label();
            this.pnlBottom.SuspendLayout();
            this.pnlTopCaption.SuspendLayout();
            this.pnlTopRightCaption.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_wndTabs
            // 
            this.m_wndTabs.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.m_wndTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_wndTabs.Location = new System.Drawing.Point(0, 24);
            this.m_wndTabs.Name = "m_wndTabs";
            this.m_wndTabs.SelectedIndex = 0;
            this.m_wndTabs.Size = new System.Drawing.Size(240, 216);
            this.m_wndTabs.TabIndex = 1;
            this.m_wndTabs.SelectedIndexChanged += new System.EventHandler(this.m_wndTabs_SelectedIndexChanged);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.spBtnNewTask);
            this.pnlBottom.Controls.Add(this.spBtnCategories);
            this.pnlBottom.Controls.Add(this.spBtnPrevPage);
            this.pnlBottom.Controls.Add(this.spBtnNextPage);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 210);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(240, 30);
            this.pnlBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlBottom_Paint);
            // 
            // spBtnNewTask
            // 
            this.spBtnNewTask.Dock = System.Windows.Forms.DockStyle.Left;
            this.spBtnNewTask.Location = new System.Drawing.Point(59, 0);
            this.spBtnNewTask.Name = "spBtnNewTask";
            this.spBtnNewTask.Size = new System.Drawing.Size(59, 30);
            this.spBtnNewTask.TabIndex = 7;
            this.spBtnNewTask.ButtonClicked += new SpoonButton.ButtonClickedDelegate(this.spBtnNewTask_ButtonClicked);
            // 
            // spBtnCategories
            // 
            this.spBtnCategories.Dock = System.Windows.Forms.DockStyle.Left;
            this.spBtnCategories.Location = new System.Drawing.Point(0, 0);
            this.spBtnCategories.Name = "spBtnCategories";
            this.spBtnCategories.Size = new System.Drawing.Size(59, 30);
            this.spBtnCategories.TabIndex = 6;
            this.spBtnCategories.ButtonClicked += new SpoonButton.ButtonClickedDelegate(this.spBtnCategories_ButtonClicked);
            // 
            // spBtnPrevPage
            // 
            this.spBtnPrevPage.Dock = System.Windows.Forms.DockStyle.Right;
            this.spBtnPrevPage.Location = new System.Drawing.Point(122, 0);
            this.spBtnPrevPage.Name = "spBtnPrevPage";
            this.spBtnPrevPage.Size = new System.Drawing.Size(59, 30);
            this.spBtnPrevPage.TabIndex = 5;
            this.spBtnPrevPage.ButtonClicked += new SpoonButton.ButtonClickedDelegate(this.spBtnPrevPage_ButtonClicked);
            // 
            // spBtnNextPage
            // 
            this.spBtnNextPage.Dock = System.Windows.Forms.DockStyle.Right;
            this.spBtnNextPage.Location = new System.Drawing.Point(181, 0);
            this.spBtnNextPage.Name = "spBtnNextPage";
            this.spBtnNextPage.Size = new System.Drawing.Size(59, 30);
            this.spBtnNextPage.TabIndex = 4;
            this.spBtnNextPage.ButtonClicked += new SpoonButton.ButtonClickedDelegate(this.spBtnNextPage_ButtonClicked);
            // 
            // pnlTopCaption
            // 
            this.pnlTopCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.pnlTopCaption.Controls.Add(this.pnlTopRightCaption);
            this.pnlTopCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopCaption.Location = new System.Drawing.Point(0, 0);
            this.pnlTopCaption.Name = "pnlTopCaption";
            this.pnlTopCaption.Size = new System.Drawing.Size(240, 24);
            this.pnlTopCaption.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlTopCaption_Paint);
            // 
            // pnlTopRightCaption
            // 
            this.pnlTopRightCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.pnlTopRightCaption.Controls.Add(this.spbMainMenu);
            this.pnlTopRightCaption.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlTopRightCaption.Location = new System.Drawing.Point(112, 0);
            this.pnlTopRightCaption.Name = "pnlTopRightCaption";
            this.pnlTopRightCaption.Size = new System.Drawing.Size(128, 24);
            this.pnlTopRightCaption.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlTopRightCaption_Paint);
            this.pnlTopRightCaption.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTopRightCaption_MouseDown);
            this.pnlTopRightCaption.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlTopRightCaption_MouseUp);
            // 
            // spbMainMenu
            // 
            this.spbMainMenu.Dock = System.Windows.Forms.DockStyle.Right;
            this.spbMainMenu.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.spbMainMenu.Location = new System.Drawing.Point(24, 0);
            this.spbMainMenu.Name = "spbMainMenu";
            this.spbMainMenu.Size = new System.Drawing.Size(104, 24);
            this.spbMainMenu.TabIndex = 5;
            this.spbMainMenu.ButtonClicked += new SpoonButton.ButtonClickedDelegate(this.spbMainMenu_ButtonClicked);
            // 
            // contextMenuMain
            // 
            this.contextMenuMain.MenuItems.Add(this.mnuRefresh);
            this.contextMenuMain.MenuItems.Add(this.mnuSeparator1);
            this.contextMenuMain.MenuItems.Add(this.mnuAbout);
            this.contextMenuMain.MenuItems.Add(this.mnuSeparator2);
            this.contextMenuMain.MenuItems.Add(this.mnuExit);
            // 
            // mnuRefresh
            // 
            this.mnuRefresh.Text = "Refresh ";
            this.mnuRefresh.Click += new System.EventHandler(this.mnuRefresh_Click);
            // 
            // mnuSeparator1
            // 
            this.mnuSeparator1.Text = "-";
            // 
            // mnuAbout
            // 
            this.mnuAbout.Text = "About SpoonDo!";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // mnuSeparator2
            // 
            this.mnuSeparator2.Text = "-";
            // 
            // mnuExit
            // 
            this.mnuExit.Text = "Exit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // picBackground
            // 
            this.picBackground.BackColor = System.Drawing.Color.DimGray;
            this.picBackground.Location = new System.Drawing.Point(7, 40);
            this.picBackground.Name = "picBackground";
            this.picBackground.Size = new System.Drawing.Size(226, 119);
            this.picBackground.Paint += new System.Windows.Forms.PaintEventHandler(this.picBackground_Paint);
            // 
            // timerRefresh
            // 
            this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
            // 
            // lblLoading
            // 
            this.lblLoading.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblLoading.Location = new System.Drawing.Point(7, 162);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new System.Drawing.Size(226, 22);
            this.lblLoading.Text = "Loading...";
            this.lblLoading.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // SpoonDo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(240, 240);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.m_wndTabs);
            this.Controls.Add(this.pnlTopCaption);
            this.Controls.Add(this.picBackground);
            this.Controls.Add(this.lblLoading);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "SpoonDo";
            this.Text = "SpoonDo!";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.SpoonDo_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SpoonDo_KeyDown);
            this.pnlBottom.ResumeLayout(false);
            this.pnlTopCaption.ResumeLayout(false);
            this.pnlTopRightCaption.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl m_wndTabs;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlTopCaption;
        private SpoonButton spBtnNextPage;
        private SpoonButton spBtnPrevPage;
        private SpoonButton spBtnNewTask;
        private SpoonButton spBtnCategories;
        private System.Windows.Forms.Panel pnlTopRightCaption;
        private System.Windows.Forms.ContextMenu contextMenuMain;
        private System.Windows.Forms.MenuItem mnuExit;
        private System.Windows.Forms.MenuItem mnuSeparator1;
        private System.Windows.Forms.MenuItem mnuRefresh;
        private System.Windows.Forms.MenuItem mnuSeparator2;
        private System.Windows.Forms.MenuItem mnuAbout;
        private System.Windows.Forms.PictureBox picBackground;
        private System.Windows.Forms.Timer timerRefresh;
        private System.Windows.Forms.Label lblLoading;
        private SpoonButton spbMainMenu;
    }
}
