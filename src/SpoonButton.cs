/*
 * Draws a button face on a picture box that fills the whole control: a top-to-bottom gradient from
 * BackColor1 to BackColor2, then an optional icon, centered text and a gray border. Most property
 * setters store their field and call Refresh, so the next paint shows the change. On mouse down
 * the pressed flag stops the gradient from being drawn, so the lighter BackColor set from
 * BackColor1 shows through; the handler can then pause 150 ms. On mouse up the flag is cleared,
 * the face is repainted and ButtonClicked is raised. Click() runs both mouse handlers in turn, so
 * a click from code looks and behaves like a real one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace SpoonDoo
{
	/// <summary>
	/// A gradient-filled button with an optional icon and text.
	/// </summary>
	public class SpoonButton : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Represents a button clicked event.
		/// </summary>
		public delegate void ButtonClickedDelegate(); 

		private System.ComponentModel.IContainer components;

		#region Event Delegate definitions
		/// <summary>
		/// Event definition for the Clicked event
		/// </summary>
		public event ButtonClickedDelegate ButtonClicked;
		#endregion

		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// Top color of the gradient. It also sets the lighter pressed-state background through the
		/// BackColor1 setter.
		/// </summary>
		private System.Drawing.Color m_backColor1 = Color.White;
		/// <summary>
		/// Bottom color of the gradient.
		/// </summary>
		private System.Drawing.Color m_backColor2 = Color.Black;
		private System.Drawing.Icon m_objIcon;
		/// <summary>
		/// When true, MouseDown blocks the calling thread for 150 ms after painting the pressed
		/// state.
		/// </summary>
		private bool m_bMouseDownSleep = true;
		private System.Drawing.Color m_colForeColor = Color.Black;
		private string m_strText = "";
		/// <summary>
		/// Set between MouseDown and MouseUp. While it is true, the paint handler skips the
		/// gradient.
		/// </summary>
		private bool m_bMouseDown = false;
		private bool m_bRightIcon = false;
		private bool m_bDrawBorder = false;
		private bool m_bTextBelowImage = false;
		private bool m_bDrawSelectionFrame = false;

		public SpoonButton()
		{
			InitializeComponent();    
		}

		public Color TextForeColor
		{
			get {return m_colForeColor;}
			set 
			{
				m_colForeColor = value;
				this.pictureBox1.Refresh();
			}
		}
		public bool TextBelowImage
		{
			get {return m_bTextBelowImage;}
			set
			{
				m_bTextBelowImage = value;
				this.pictureBox1.Refresh();
			}
		}
		public bool RightIcon
		{
			get {return m_bRightIcon;}
			set
			{
				m_bRightIcon = value;
				this.pictureBox1.Refresh();
			}
		}
		public bool DrawBorder
		{
			get {return m_bDrawBorder;}
			set
			{
				m_bDrawBorder = value;
				this.pictureBox1.Refresh();
			}
		}
		public bool DrawSelectionFrame
		{
			get {return m_bDrawSelectionFrame;}
			set
			{
				m_bDrawSelectionFrame = value;
				this.pictureBox1.Refresh();
			}
		}
		public Color BackColor1
		{
			get {return m_backColor1;}
			set
			{
				m_backColor1 = value;
				// The lightened color shows only while the button is pressed, because the gradient
				// covers it the rest of the time.
				this.BackColor = GetLightColor(value);
			}
		}
		public Color BackColor2
		{
			get {return m_backColor2;}
			set
			{
				m_backColor2 = value;
			}
		}
		public Icon Icon
		{
			get {return m_objIcon;}
			set{m_objIcon = value;}
		}
		public string Text
		{
			get {return m_strText;}
			set
			{
				m_strText = value;
				this.pictureBox1.Refresh();
			}
		}
		public bool MouseDownSleep
		{
			get {return m_bMouseDownSleep;}
			set{m_bMouseDownSleep = value;}
		}

		private Color GetLightColor(Color colOriginal)
		{
			// Each channel is raised by 30 and capped at 255, so (240, 200, 10) becomes (255, 230,
			// 40). The three-argument FromArgb makes the result fully opaque.
			int r = Math.Min(colOriginal.R + 30, 255);
			int g = Math.Min(colOriginal.G + 30, 255);
			int b = Math.Min(colOriginal.B + 30, 255);

			return Color.FromArgb(r, g, b);
		}

		/// <summary>
		/// Invoke a Click event.
		/// </summary>
		public void Click()
		{
			// Uses MouseButtons.None and runs synchronously on the caller's thread, including the
			// optional sleep, before ButtonClicked is raised from MouseUp.
			this.pictureBox1_MouseDown(this.pictureBox1, 
										new MouseEventArgs(MouseButtons.None, 
										1, 1, 1, 1));

			this.pictureBox1_MouseUp(this.pictureBox1, 
										new MouseEventArgs(MouseButtons.None, 
										1, 1, 1, 1));
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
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
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(65, 31);
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // SpoonButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pictureBox1);
            this.Name = "SpoonButton";
            this.Size = new System.Drawing.Size(65, 31);
            this.ResumeLayout(false);
        }
        #endregion

		private void pictureBox1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Create gradient Back image
			if (!this.m_bMouseDown)
			{
				// The bitmap is sized from the control while the fill uses the picture box's
				// client rectangle; the two match because the picture box is docked to fill the
				// control. The gradient is drawn off-screen and then copied in one DrawImage.
				Bitmap bm = new Bitmap(this.Width, this.Height);
				Graphics g = Graphics.FromImage(bm);
				GradientFill.Fill(g,
								pictureBox1.ClientRectangle,
								m_backColor1,
								m_backColor2,
								GradientFill.FillDirection.TopToBottom);

				e.Graphics.DrawImage(bm, 0, 0);
				g.Dispose();
				bm.Dispose();
			}

			// Draw Icon
			if (m_objIcon != null)
			{
				// Centered by default, or right-aligned with a 4 px margin. With a 65 px wide box
				// and a 16 px icon, that gives x = 24 centered or x = 45 right-aligned.
				int iX = (pictureBox1.Width - m_objIcon.Width) / 2;
				if (m_bRightIcon) 
					iX = (pictureBox1.Width - m_objIcon.Width - 4);

				int iY = (pictureBox1.Height - m_objIcon.Height) / 2;
				// The icon moves to the top only when there is text to place under it.
				if (m_bTextBelowImage && m_strText != "")
					iY = 0;

				e.Graphics.DrawIcon(m_objIcon, iX, iY);
			}

			int iTxtLeft = -1;
			// Draw Text
			if (m_strText != "")
			{
				Font font = this.Font;
				SolidBrush brText = new SolidBrush(m_colForeColor);
				StringFormat tFormat = new StringFormat();
				tFormat.FormatFlags = StringFormatFlags.NoWrap;

				SizeF strSize = e.Graphics.MeasureString(m_strText, font);

				// Centered, then nudged up 2 px. With a 31 px height and 14 px text, (31 - 14) / 2
				// = 8.5, which truncates to 8, minus 2 gives 6.
				int iTop = (int) ((this.Height - strSize.Height)/2) - 2;
				// Places the text 2 px under an icon drawn at y = 0.
				if (m_bTextBelowImage && m_objIcon != null)
					iTop = m_objIcon.Height + 2;

				// Centered across the full width whether or not an icon is drawn, so a centered
				// icon and text overlap unless TextBelowImage is set.
				iTxtLeft = (this.Width - (int)strSize.Width) / 2;

				e.Graphics.DrawString(m_strText, font, brText, iTxtLeft, iTop, tFormat);
				brText.Dispose();
				tFormat.Dispose();
			}

			// Draw Border
			if (m_bDrawBorder)
			{
				Pen p = new Pen(Color.DimGray);
				// Width - 1 and Height - 1 keep the right and bottom edges of the 1 px pen inside
				// the drawable area.
				e.Graphics.DrawRectangle(p, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
				p.Dispose();
			}
		}

		private void pictureBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			m_bMouseDown = true;
			// Refresh paints at once, so the pressed look is on screen before the sleep blocks the
			// thread.
			pictureBox1.Refresh();

			// Sleep is needed otherwise if the form is small the MouseUp will be fired immediately
			if (m_bMouseDownSleep)
				Thread.Sleep(150);
		}

		private void pictureBox1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The flag is cleared before the repaint so the gradient comes back, and ButtonClicked
			// is raised only after that.
			m_bMouseDown = false;
			pictureBox1.Refresh();

			// Inform that a button has been clicked
			if (this.ButtonClicked != null)
                ButtonClicked();
		}
	}
}
