namespace SpoonDoo
{
    partial class wndSlider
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTrack = new System.Windows.Forms.Panel();
            this.pnlTrackFrame = new System.Windows.Forms.Panel();
            this.pnlBar = new System.Windows.Forms.Panel();
            this.pnlTrackFrame.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTrack
            // 
            this.pnlTrack.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlTrack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.pnlTrack.Location = new System.Drawing.Point(1, 1);
            this.pnlTrack.Name = "pnlTrack";
            this.pnlTrack.Size = new System.Drawing.Size(175, 21);
            this.pnlTrack.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlTrack_MouseMove);
            this.pnlTrack.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTrack_MouseDown);
            this.pnlTrack.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlTrack_MouseUp);
            // 
            // pnlTrackFrame
            // 
            this.pnlTrackFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlTrackFrame.BackColor = System.Drawing.Color.Black;
            this.pnlTrackFrame.Controls.Add(this.pnlTrack);
            this.pnlTrackFrame.Location = new System.Drawing.Point(0, 3);
            this.pnlTrackFrame.Name = "pnlTrackFrame";
            this.pnlTrackFrame.Size = new System.Drawing.Size(177, 23);
            // 
            // pnlBar
            // 
            this.pnlBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlBar.BackColor = System.Drawing.SystemColors.Control;
            this.pnlBar.Location = new System.Drawing.Point(6, 4);
            this.pnlBar.Name = "pnlBar";
            this.pnlBar.Size = new System.Drawing.Size(67, 23);
            this.pnlBar.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlBar_Paint);
            this.pnlBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlBar_MouseMove_1);
            // 
            // wndSlider
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.Controls.Add(this.pnlBar);
            this.Controls.Add(this.pnlTrackFrame);
            this.Name = "wndSlider";
            this.Size = new System.Drawing.Size(177, 36);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.wndSlider_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.wndSlider_MouseDown);
            this.Resize += new System.EventHandler(this.wndSlider_Resize);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.wndSlider_MouseUp);
            this.pnlTrackFrame.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTrack;
        private System.Windows.Forms.Panel pnlTrackFrame;
        private System.Windows.Forms.Panel pnlBar;
    }
}
