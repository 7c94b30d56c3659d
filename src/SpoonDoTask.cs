/*
 * Edits one Pocket Outlook task in a full-screen form with a subject box, a body box and a
 * three-tab area (Details, Type, Alarm) that swaps the body box with a type panel and a reminder
 * panel inside pnlDetails. The constructor copies the task's subject and body into the text boxes,
 * builds both sub-panels from the same task object, and selects the Details tab. Apply checks the
 * subject, then writes the text boxes and the panel values back into that shared task, calls
 * Update only for an existing task, and closes with OK; Cancel closes with Cancel. F1 and F2 act
 * as Apply and Cancel, the arrow keys move focus between subject and body, and the keyboard button
 * toggles the soft input panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsMobile.PocketOutlook;

namespace SpoonDoo
{
    /// <summary>
    /// Summary description for SpoonDoTask.
    /// </summary>
    public class SpoonDoTask : System.Windows.Forms.Form
    {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlTopCaption;
        private System.Windows.Forms.TextBox txtBody;
        private SpoonButton spoonButtonApply;
        private SpoonButton spoonButtonCancel;
        private System.Windows.Forms.Panel pnlLine1;
        private SpoonButton spBtnDetails;
        private System.Windows.Forms.TextBox txtSubject;
        private System.Windows.Forms.Panel pnlLine3;
        private SpoonButton spBtnType;
        private Panel pnlDetails;
        private Panel pnlBtnDetails;
        private Panel pnlBtnType;
        private Panel pnlSubject;
        private Panel pnlLine2;
        private Panel pnlBtnAlarm;
        private SpoonButton spBtnAlarm;
        private Panel pnlTopRightCaption;
        private SpoonButton spbKeyboard;  
       
       	//--  									
        //-- BACKCOLOR - define the default back color and the button high light color
       	//--										
        private Color m_colDefault = Color.FromArgb(40, 40, 40);
        /// <summary>
        /// Colour of the selected tab button and its frame panel; m_colDefault above is both the
        /// form background and the colour of unselected tabs, and selected tabs fade from this
        /// colour to m_colDefault.
        /// </summary>
        private Color m_colHighLight = Color.DimGray;

        /// <summary>
        /// Created in the constructor from the same task object, then docked inside pnlDetails next
        /// to txtBody; only one of the three is visible at a time.
        /// </summary>
        private wndTypePanel m_pnlTypePanel;
        private wndReminderPanel m_pnlReminder;
        
        //-- Task Details mode
        private bool m_bNewMode = false;

        //-- outlook enhanced task object from Microsoft.WindowsMobile.PocketOutlook assembly
        Microsoft.WindowsMobile.PocketOutlook.Task m_objTask;
        /// <summary>
        /// Soft input panel whose Enabled flag spbKeyboard_ButtonClicked flips on each tap.
        /// </summary>
        private Microsoft.WindowsCE.Forms.InputPanel m_inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlTopCaption = new System.Windows.Forms.Panel();
            this.pnlTopRightCaption = new System.Windows.Forms.Panel();
            this.txtBody = new System.Windows.Forms.TextBox();
            this.pnlLine1 = new System.Windows.Forms.Panel();
            this.txtSubject = new System.Windows.Forms.TextBox();
            this.pnlLine3 = new System.Windows.Forms.Panel();
            this.pnlDetails = new System.Windows.Forms.Panel();
            this.pnlBtnDetails = new System.Windows.Forms.Panel();
            this.pnlBtnType = new System.Windows.Forms.Panel();
            this.pnlSubject = new System.Windows.Forms.Panel();
            this.pnlLine2 = new System.Windows.Forms.Panel();
            this.pnlBtnAlarm = new System.Windows.Forms.Panel();
            this.spBtnDetails = new SpoonButton();
            this.spBtnAlarm = new SpoonButton();
            this.spBtnType = new SpoonButton();
            this.spbKeyboard = new SpoonButton();
            this.spoonButtonCancel = new SpoonButton();
            this.spoonButtonApply = new SpoonButton();
            this.pnlBottom.SuspendLayout();
            this.pnlTopCaption.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.pnlBtnDetails.SuspendLayout();
            this.pnlBtnType.SuspendLayout();
            this.pnlSubject.SuspendLayout();
            this.pnlBtnAlarm.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.Black;
            this.pnlBottom.Controls.Add(this.spbKeyboard);
            this.pnlBottom.Controls.Add(this.spoonButtonCancel);
            this.pnlBottom.Controls.Add(this.spoonButtonApply);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 210);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(240, 30);
            this.pnlBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlBottom_Paint);
            // 
            // pnlTopCaption
            // 
            this.pnlTopCaption.BackColor = System.Drawing.Color.Black;
            this.pnlTopCaption.Controls.Add(this.pnlTopRightCaption);
            this.pnlTopCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopCaption.Location = new System.Drawing.Point(0, 0);
            this.pnlTopCaption.Name = "pnlTopCaption";
            this.pnlTopCaption.Size = new System.Drawing.Size(240, 24);
            this.pnlTopCaption.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlTopCaption_Paint);
            // 
            // pnlTopRightCaption
            // 
            this.pnlTopRightCaption.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlTopRightCaption.Location = new System.Drawing.Point(121, 0);
            this.pnlTopRightCaption.Name = "pnlTopRightCaption";
            this.pnlTopRightCaption.Size = new System.Drawing.Size(119, 24);
            this.pnlTopRightCaption.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlTopRightCaption_Paint);
            // 
            // txtBody
            // 
            this.txtBody.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBody.BackColor = System.Drawing.Color.FromArgb(80, 80, 80);
            this.txtBody.ForeColor = System.Drawing.Color.White;
            this.txtBody.Location = new System.Drawing.Point(3, 5);
            this.txtBody.Multiline = true;
            this.txtBody.Name = "txtBody";
            this.txtBody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtBody.Size = new System.Drawing.Size(234, 94);
            this.txtBody.TabIndex = 1;
            this.txtBody.Text = "asdasd\r\nasdasd\r\nasdasd\r\nsadasd\r\nsadasd\r\nasdasd\r\nrewt rewt \r\ner ry gfh \r\nasds df dhgf g\r\nasd asd asd \r\n th rh\r\nwef sdf sfdfgh gfhj gh\r\n";
            this.txtBody.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtBody_KeyUp);
            // 
            // pnlLine1
            // 
            this.pnlLine1.BackColor = System.Drawing.Color.DimGray;
            this.pnlLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLine1.Location = new System.Drawing.Point(0, 24);
            this.pnlLine1.Name = "pnlLine1";
            this.pnlLine1.Size = new System.Drawing.Size(240, 1);
            // 
            // txtSubject
            // 
            this.txtSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSubject.BackColor = System.Drawing.Color.FromArgb(80, 80, 80);
            this.txtSubject.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.txtSubject.ForeColor = System.Drawing.Color.White;
            this.txtSubject.Location = new System.Drawing.Point(3, 3);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Size = new System.Drawing.Size(234, 24);
            this.txtSubject.TabIndex = 0;
            this.txtSubject.Text = "Subject ";
            this.txtSubject.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSubject_KeyDown);
            // 
            // pnlLine3
            // 
            this.pnlLine3.BackColor = System.Drawing.Color.Black;
            this.pnlLine3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlLine3.Location = new System.Drawing.Point(0, 209);
            this.pnlLine3.Name = "pnlLine3";
            this.pnlLine3.Size = new System.Drawing.Size(240, 1);
            // 
            // pnlDetails
            // 
            this.pnlDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDetails.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.pnlDetails.Controls.Add(this.txtBody);
            this.pnlDetails.Location = new System.Drawing.Point(0, 55);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Size = new System.Drawing.Size(240, 108);
            // 
            // pnlBtnDetails
            // 
            this.pnlBtnDetails.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlBtnDetails.BackColor = System.Drawing.Color.Silver;
            this.pnlBtnDetails.Controls.Add(this.spBtnDetails);
            this.pnlBtnDetails.Location = new System.Drawing.Point(7, 164);
            this.pnlBtnDetails.Name = "pnlBtnDetails";
            this.pnlBtnDetails.Size = new System.Drawing.Size(75, 40);
            this.pnlBtnDetails.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlBtnDetails_MouseUp);
            // 
            // pnlBtnType
            // 
            this.pnlBtnType.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlBtnType.BackColor = System.Drawing.Color.Silver;
            this.pnlBtnType.Controls.Add(this.spBtnType);
            this.pnlBtnType.Location = new System.Drawing.Point(83, 164);
            this.pnlBtnType.Name = "pnlBtnType";
            this.pnlBtnType.Size = new System.Drawing.Size(75, 40);
            this.pnlBtnType.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlBtnType_MouseUp);
            // 
            // pnlSubject
            // 
            this.pnlSubject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSubject.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.pnlSubject.Controls.Add(this.txtSubject);
            this.pnlSubject.Location = new System.Drawing.Point(0, 25);
            this.pnlSubject.Name = "pnlSubject";
            this.pnlSubject.Size = new System.Drawing.Size(240, 30);
            // 
            // pnlLine2
            // 
            this.pnlLine2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlLine2.BackColor = System.Drawing.Color.DimGray;
            this.pnlLine2.Location = new System.Drawing.Point(0, 163);
            this.pnlLine2.Name = "pnlLine2";
            this.pnlLine2.Size = new System.Drawing.Size(240, 1);
            // 
            // pnlBtnAlarm
            // 
            this.pnlBtnAlarm.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlBtnAlarm.BackColor = System.Drawing.Color.Silver;
            this.pnlBtnAlarm.Controls.Add(this.spBtnAlarm);
            this.pnlBtnAlarm.Location = new System.Drawing.Point(159, 164);
            this.pnlBtnAlarm.Name = "pnlBtnAlarm";
            this.pnlBtnAlarm.Size = new System.Drawing.Size(75, 40);
            this.pnlBtnAlarm.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlBtnAlarm_MouseUp);
            // 
            // spBtnDetails
            // 
            this.spBtnDetails.BackColor = System.Drawing.Color.DimGray;
            this.spBtnDetails.BackColor1 = System.Drawing.Color.FromArgb(40, 40, 40);
            this.spBtnDetails.BackColor2 = System.Drawing.Color.FromArgb(40, 40, 40);
            this.spBtnDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spBtnDetails.Location = new System.Drawing.Point(0, 0);
            this.spBtnDetails.Name = "spBtnDetails";
            this.spBtnDetails.Size = new System.Drawing.Size(75, 40);
            this.spBtnDetails.TabIndex = 2;
            this.spBtnDetails.ButtonClicked += new SpoonButton.ButtonClickedDelegate(this.spBtnDetails_ButtonClicked);
            // 
            // spBtnAlarm
            // 
            this.spBtnAlarm.BackColor = System.Drawing.Color.DimGray;
            this.spBtnAlarm.BackColor1 = System.Drawing.Color.FromArgb(40, 40, 40);
            this.spBtnAlarm.BackColor2 = System.Drawing.Color.FromArgb(40, 40, 40);
            this.spBtnAlarm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spBtnAlarm.Location = new System.Drawing.Point(0, 0);
            this.spBtnAlarm.Name = "spBtnAlarm";
            this.spBtnAlarm.Size = new System.Drawing.Size(75, 40);
            this.spBtnAlarm.TabIndex = 2;
            this.spBtnAlarm.ButtonClicked += new SpoonButton.ButtonClickedDelegate(this.spBtnAlarm_ButtonClicked);
            // 
            // spBtnType
            // 
            this.spBtnType.BackColor = System.Drawing.Color.DimGray;
            this.spBtnType.BackColor1 = System.Drawing.Color.FromArgb(40, 40, 40);
            this.spBtnType.BackColor2 = System.Drawing.Color.FromArgb(40, 40, 40);
            this.spBtnType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spBtnType.Location = new System.Drawing.Point(0, 0);
            this.spBtnType.Name = "spBtnType";
            this.spBtnType.Size = new System.Drawing.Size(75, 40);
            this.spBtnType.TabIndex = 2;
            this.spBtnType.ButtonClicked += new SpoonButton.ButtonClickedDelegate(this.spBtnType_ButtonClicked);
            // 
            // spbKeyboard
            // 
            this.spbKeyboard.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.spbKeyboard.Location = new System.Drawing.Point(94, 0);
            this.spbKeyboard.Name = "spbKeyboard";
            this.spbKeyboard.Size = new System.Drawing.Size(53, 30);
            this.spbKeyboard.TabIndex = 4;
            this.spbKeyboard.ButtonClicked += new SpoonButton.ButtonClickedDelegate(this.spbKeyboard_ButtonClicked);
            // 
            // spoonButtonCancel
            // 
            this.spoonButtonCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.spoonButtonCancel.Location = new System.Drawing.Point(159, 0);
            this.spoonButtonCancel.Name = "spoonButtonCancel";
            this.spoonButtonCancel.Size = new System.Drawing.Size(81, 30);
            this.spoonButtonCancel.TabIndex = 3;
            this.spoonButtonCancel.ButtonClicked += new SpoonButton.ButtonClickedDelegate(this.spoonButtonCancel_ButtonClicked);
            // 
            // spoonButtonApply
            // 
            this.spoonButtonApply.Dock = System.Windows.Forms.DockStyle.Left;
            this.spoonButtonApply.Location = new System.Drawing.Point(0, 0);
            this.spoonButtonApply.Name = "spoonButtonApply";
            this.spoonButtonApply.Size = new System.Drawing.Size(81, 30);
            this.spoonButtonApply.TabIndex = 2;
            this.spoonButtonApply.ButtonClicked += new SpoonButton.ButtonClickedDelegate(this.spoonButtonApply_ButtonClicked_1);
            // 
            // SpoonDoTask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.ClientSize = new System.Drawing.Size(240, 240);
            this.Controls.Add(this.pnlBtnDetails);
            this.Controls.Add(this.pnlLine2);
            this.Controls.Add(this.pnlDetails);
            this.Controls.Add(this.pnlSubject);
            this.Controls.Add(this.pnlBtnAlarm);
            this.Controls.Add(this.pnlBtnType);
            this.Controls.Add(this.pnlLine1);
            this.Controls.Add(this.pnlLine3);
            this.Controls.Add(this.pnlTopCaption);
            this.Controls.Add(this.pnlBottom);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "SpoonDoTask";
            this.Text = "SpoonDo -Task";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.SpoonDoTask_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SpoonDoTask_KeyDown);
            this.pnlBottom.ResumeLayout(false);
            this.pnlTopCaption.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.pnlBtnDetails.ResumeLayout(false);
            this.pnlBtnType.ResumeLayout(false);
            this.pnlSubject.ResumeLayout(false);
            this.pnlBtnAlarm.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// The task passed in is kept in m_objTask and written to directly on Apply, so the caller
        /// sees the edits in its own object. An empty Subject marks it as new, which later stops
        /// Apply from calling Update.
        /// </summary>
        public SpoonDoTask(Microsoft.WindowsMobile.PocketOutlook.Task objTask, List<string> lstCategories)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //--
            //-- set the default back color
            //--
            this.BackColor = m_colDefault;

            //--
            //-- set the task object
            //--
            m_objTask = objTask;

            //--
            //-- set the text of controls
            //--
            if (objTask != null)
            {
                // Replaces the designer's placeholder subject and body text with the task's own
                // values.
                txtSubject.Text = objTask.Subject;
                txtBody.Text = objTask.Body;
            }
            //--
            //-- decide if is a new task or an existing one
            //--
            if (objTask.Subject == string.Empty)
                m_bNewMode = true;

            //--
            //-- create the type panel
            //--
            m_pnlTypePanel = new wndTypePanel(lstCategories, objTask);

            //--
            //-- create the reminder panel
            //--
            m_pnlReminder = new wndReminderPanel(objTask);


            //--
            //-- buttons hook up
            //--
            spoonButtonApply.Icon = Resource1.Apply3;
            // Apply, Cancel and keyboard buttons get a DimGray-to-Black gradient to match the
            // gradient painted on pnlBottom behind them.
            spoonButtonApply.BackColor1 = Color.DimGray;
            spoonButtonApply.BackColor2 = Color.Black;
            spoonButtonApply.ButtonClicked += new SpoonButton.ButtonClickedDelegate(spoonButtonApply_ButtonClicked);

            spoonButtonCancel.Icon = Resource1.Cancel;
            spoonButtonCancel.BackColor1 = Color.DimGray;
            spoonButtonCancel.BackColor2 = Color.Black;
            spoonButtonCancel.ButtonClicked += new SpoonButton.ButtonClickedDelegate(spoonButtonApply_ButtonClicked);

            spbKeyboard.Icon = Resource1.keyboard;
            spbKeyboard.BackColor1 = Color.DimGray;
            spbKeyboard.BackColor2 = Color.Black;
            
            spBtnDetails.Icon = Resource1.applications;
            spBtnDetails.MouseDownSleep = false;

            spBtnType.Icon = Resource1.home1;
            spBtnType.MouseDownSleep = false;

            spBtnAlarm.Icon = Resource1.clock;
            spBtnAlarm.MouseDownSleep = false;


            // Selects the Details tab at start. spBtnDetails_ButtonClicked sets Visible on
            // m_pnlTypePanel and m_pnlReminder, so both are created above before this call.
            spBtnDetails.Click();

            //--
            //-- focus on title field
            //--
            txtSubject.Focus();


            //--
            //-- type panel
            //--
            m_pnlTypePanel.Bounds = this.pnlDetails.Bounds;
            // Hidden until its tab is chosen; docking Fill makes it cover the same area of
            // pnlDetails as txtBody, which is shown instead.
            m_pnlTypePanel.Visible = false;
            m_pnlTypePanel.Dock = DockStyle.Fill;
            this.pnlDetails.Controls.Add(this.m_pnlTypePanel);

            //--
            //-- reminder panel
            //--
            m_pnlReminder.Bounds = this.pnlDetails.Bounds;
            // Same placement as the type panel: fills pnlDetails and stays hidden until the Alarm
            // tab is selected.
            m_pnlReminder.Visible = false;
            m_pnlReminder.Dock = DockStyle.Fill;
            this.pnlDetails.Controls.Add(m_pnlReminder);
        }

        private void spoonButtonApply_ButtonClicked()
        {
           
        }

        private void pnlBottom_Paint(object sender, PaintEventArgs e)
        {
            //--
            //-- draw in memory bitmap
            //--
            Bitmap bm = new Bitmap(this.Width, this.Height);
            // The gradient is drawn into an off-screen bitmap and then copied to the panel in one
            // DrawImage call. Only the panel's client rectangle at the bitmap's top-left is
            // filled, which is the part that lands on the panel.
            Graphics graph = Graphics.FromImage(bm);

            //--
            //-- build gradient rectangle
            //--
            GradientFill.Fill(graph, pnlBottom.ClientRectangle, Color.DimGray, Color.Black, GradientFill.FillDirection.TopToBottom);

            //--
            //-- critical order - FIRST draw the gradient rectangle
            //--
            e.Graphics.DrawImage(bm, 0, 0);

            //--
            //-- release objects
            //--
            graph.Dispose();
            bm.Dispose();

        }

        private void pnlTopCaption_Paint(object sender, PaintEventArgs e)
        {
            //--
            //-- draw in memory bitmap
            //--
            Bitmap bm = new Bitmap(this.Width, this.Height);
            Graphics graph = Graphics.FromImage(bm);

            //--
            //-- build gradient rectangle
            //--
            GradientFill.Fill(graph, pnlTopCaption.ClientRectangle, Color.DimGray, Color.Black, GradientFill.FillDirection.TopToBottom);

            //--
            //-- critical order - FIRST draw the gradient rectangle
            //--
            e.Graphics.DrawImage(bm, 0, 0);

            //--
            //-- draw the text
            //--
            string strText = "Task Details";
            Font font = new Font("Tahoma", 8, FontStyle.Regular);
            SolidBrush sb = new SolidBrush(Color.White);
            StringFormat sf = new StringFormat();
            sf.FormatFlags = StringFormatFlags.NoWrap;
            SizeF sizetext = e.Graphics.MeasureString(strText, font);
            int nY;
            int nx = 5;
            // Centres the title vertically, then raises it by 2 pixels; with the 24-pixel caption
            // and a text height of 13, (24 - 13) / 2 - 2 = 3.5, cast to 3.
            nY = (int)((this.pnlTopCaption.Height - sizetext.Height) / 2 - 2);
            e.Graphics.DrawString(strText, font, sb, nx, nY, sf);

            //--
            //-- release objects
            //--
            sb.Dispose();
            font.Dispose();
            sf.Dispose();
            graph.Dispose();
            bm.Dispose();
        }
        private void SpoonDoTask_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is true, so the form sees F1 and F2 before the focused text box does; F1
            // calls Click on Apply and F2 calls Click on Cancel.
            if ((e.KeyCode == Keys.F1))
                spoonButtonApply.Click();

            if ((e.KeyCode == Keys.F2))
                spoonButtonCancel.Click();
        }

        private void spBtnDetails_ButtonClicked()
        {
            //--
            //-- set the visibility of the panels
            //--
            txtBody.Visible = true;
            // Each of the three tab handlers shows exactly one of txtBody, the type panel and the
            // reminder panel, and gives only its own button and frame panel the highlight colour.
            m_pnlTypePanel.Visible = false;
            m_pnlReminder.Visible = false;

            //--
            //-- set the visual appearance of the button
            //--
            spBtnDetails.BackColor1 = m_colHighLight;
            spBtnDetails.BackColor2 = m_colDefault;
            pnlBtnDetails.BackColor = m_colHighLight;

            //--
            //-- set the appearance of the other buttons
            //--
            spBtnType.BackColor1 = m_colDefault;
            spBtnType.BackColor2 = m_colDefault;
            pnlBtnType.BackColor = m_colDefault;

            spBtnAlarm.BackColor1 = m_colDefault;
            spBtnAlarm.BackColor2 = m_colDefault;
            pnlBtnAlarm.BackColor = m_colDefault;
        }

        private void spBtnType_ButtonClicked()
        {
            //--
            //-- set the visibility of the panels
            //--
            txtBody.Visible = false;
            m_pnlTypePanel.Visible = true;
            m_pnlReminder.Visible = false;


            //--
            //-- set the visual appearance of the button
            //--
            spBtnDetails.BackColor1 = m_colDefault;
            spBtnDetails.BackColor2 = m_colDefault;
            pnlBtnDetails.BackColor = m_colDefault;

            spBtnType.BackColor1 = m_colHighLight;
            spBtnType.BackColor2 = m_colDefault;
            pnlBtnType.BackColor = m_colHighLight;

            //--
            //-- set the appearance of the other buttons
            //--
            spBtnAlarm.BackColor1 = m_colDefault;
            spBtnAlarm.BackColor2 = m_colDefault;
            pnlBtnAlarm.BackColor = m_colDefault;
        }

        private void spBtnAlarm_ButtonClicked()
        {
            //--
            //-- set the visibility of the panels
            //--
            txtBody.Visible = false;
            m_pnlTypePanel.Visible = false;
            m_pnlReminder.Visible = true;

            //--
            //-- set the visual appearance of the button
            //--
            spBtnDetails.BackColor1 = m_colDefault;
            spBtnDetails.BackColor2 = m_colDefault;
            pnlBtnDetails.BackColor = m_colDefault;

            spBtnType.BackColor1 = m_colDefault;
            spBtnType.BackColor2 = m_colDefault;
            pnlBtnType.BackColor = m_colDefault;

            spBtnAlarm.BackColor1 = m_colHighLight;
            spBtnAlarm.BackColor2 = m_colDefault;
            pnlBtnAlarm.BackColor = m_colHighLight;
        }

        private void pnlBtnDetails_MouseUp(object sender, MouseEventArgs e)
        {
            // The frame panel around each tab button forwards a tap on its border to the button,
            // so the whole 75 by 40 area acts as the tab.
            spBtnDetails.Click();
        }

        private void pnlBtnType_MouseUp(object sender, MouseEventArgs e)
        {
            spBtnType.Click();
        }

        private void txtSubject_KeyDown(object sender, KeyEventArgs e)
        {
            // Down in the single-line subject box moves focus to the body.
            if (e.KeyCode == Keys.Down)
            {
                txtBody.Focus();
            }
        }

        private void txtBody_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                // Runs on KeyUp, after the caret has already moved. Focus goes back to the subject
                // when the caret is at 0, or when no '\n' comes before it; for body "ab\r\ncd"
                // with the caret at 5, Up moves it to 1, the text before it is "a", and focus
                // jumps to the subject.
                if (txtBody.SelectionStart == 0)
                   { txtSubject.Focus(); return; }

                string s;
                s = this.txtBody.Text.Substring(0, txtBody.SelectionStart);
                if (s.IndexOf('\n') == -1)
                {
                    txtSubject.Focus();
                }
            }
        }

        private void spoonButtonApply_ButtonClicked_1()
        {
            //--
            //-- verify data input
            //--
            if (txtSubject.Text == string.Empty)
            {
                // Returns without touching the task or closing the form, so the user can type a
                // subject.
                MessageBox.Show("Please enter a subject.", "SpoonDo!");
                return;
            }

            //--
            //-- fill the object with the relevant data
            //--
            m_objTask.Subject = txtSubject.Text;
            m_objTask.Body = txtBody.Text;
            // Importance and categories come from the type panel as chosen on the Type tab, even
            // if that tab was never opened.
            m_objTask.Importance = m_pnlTypePanel.TaskImportance;
            m_objTask.Categories = m_pnlTypePanel.Category;
            // With the due date switched off, DueDate is set to the current time plus 1000 years
            // instead of being cleared.
            if (m_pnlReminder.DueDateOn)
                m_objTask.DueDate = m_pnlReminder.DueDate;
            else
                m_objTask.DueDate = DateTime.Now.AddYears(1000);
            m_objTask.ReminderSet = m_pnlReminder.ReminderOn;
            m_objTask.ReminderTime = m_pnlReminder.ReminderTime;

            // Update is called only for an existing task; a new task is filled in but not stored
            // here, and the form just closes with OK.
            if (!m_bNewMode)
                m_objTask.Update();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void spoonButtonCancel_ButtonClicked()
        {
            // Closes without writing anything to m_objTask, so the task keeps its values from
            // before the form opened.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void pnlTopRightCaption_Paint(object sender, PaintEventArgs e)
        {
            //--
            //-- draw in memory bitmap
            //--
            Bitmap bm = new Bitmap(this.Width, this.Height);
            Graphics graph = Graphics.FromImage(bm);

            //--
            //-- build gradient rectangle
            //--
            GradientFill.Fill(graph, pnlTopRightCaption.ClientRectangle, Color.DimGray, Color.Black, GradientFill.FillDirection.TopToBottom);

            //--
            //-- critical order - FIRST draw the gradient rectangle
            //--
            e.Graphics.DrawImage(bm, 0, 0);

            //--
            //-- draw the text
            //--
            string strText = "SpoonDo!";
            Font font = new Font("Tahoma", 8, FontStyle.Regular);
            SolidBrush sb = new SolidBrush(Color.White);
            StringFormat sf = new StringFormat();
            sf.FormatFlags = StringFormatFlags.NoWrap;
            SizeF sizetext = e.Graphics.MeasureString(strText, font);
            int nY, nx;
            // Aligns the text to the right with a 10-pixel margin; in the 119-pixel panel, text 50
            // pixels wide starts at x = 119 - 50 - 10 = 59.
            nx = this.pnlTopRightCaption.Width - (int)sizetext.Width - 10;
            nY = (int)((this.pnlTopRightCaption.Height - sizetext.Height) / 2 - 2);
            e.Graphics.DrawString(strText, font, sb, nx, nY, sf);

            //--
            //-- release objects
            //--
            sb.Dispose();
            font.Dispose();
            sf.Dispose();
            graph.Dispose();
            bm.Dispose();
        }

        /// <summary>
        /// Resets the cursor to the default arrow once the form has loaded.
        /// </summary>
        private void SpoonDoTask_Load(object sender, EventArgs e)
        {
            //--
            //-- set the cursor type as default arrow
            //--
            Cursor.Current = Cursors.Default; 
        }

        /// <summary>
        /// Same forwarding as pnlBtnDetails_MouseUp, for the Alarm tab.
        /// </summary>
        private void pnlBtnAlarm_MouseUp(object sender, MouseEventArgs e)
        {
            spBtnAlarm.Click();          
        }

        private void spbKeyboard_ButtonClicked()
        {

            // Shows the on-screen keyboard when it is hidden and hides it when it is shown.
            m_inputPanel.Enabled = !m_inputPanel.Enabled;
        }
    }

}
