/*
 * Lets the user pick one of three priorities, 0 Low, 1 Normal and 2 High, by pressing or dragging
 * along a track split into thirds. ChangePriority maps a pointer X to a third. MovePriorityBar
 * then slides pnlBar over that third and stores the number and its label. pnlBar_Paint draws the
 * bar as a gradient chosen by the priority, with the label centred on it. Resizing recomputes the
 * thirds and re-places the bar at the current priority.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SpoonDoo
{
    public partial class wndSlider : UserControl
    {
        int m_iPriority = 1;
        string m_strPriority = "Normal";

        /// <summary>
        /// Writing any value other than 0, 1 or 2 leaves Priority and the bar as they were, because
        /// MovePriorityBar ignores it.
        /// </summary>
        public int Priority
        {
            get { return m_iPriority; }
            set { MovePriorityBar(value); }
        }

        public wndSlider()
        {
            InitializeComponent();

            pnlTrack.BackColor = Color.FromArgb(80, 80, 80);
            // The bar is one third of the track wide. MovePriorityBar(1) places it over the middle
            // third to match the starting Normal state.
            pnlBar.Width = pnlTrack.Width / 3;
            MovePriorityBar(1);

        }

        private void panel3_MouseDown(object sender, MouseEventArgs e)
        {
            
        }

        private void panel3_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void panel3_MouseUp(object sender, MouseEventArgs e)
        {

        }

        private void pnlBar_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void pnlBar_Paint(object sender, PaintEventArgs e)
        {
            // The gradient is drawn off-screen into a bitmap the size of the whole control and
            // then copied onto the bar at its origin. Its start colour depends on the priority,
            // and any value other than 0 or 1 uses the third colour.
            Bitmap objBitmap = new Bitmap(Width,Height);

            Graphics objOffScreen = Graphics.FromImage(objBitmap);

            if (m_iPriority == 0)
            {
                GradientFill.Fill(objOffScreen, pnlBar.ClientRectangle, Color.FromArgb(100, 190, 70), Color.Black,
                    GradientFill.FillDirection.TopToBottom);
            }
            else if (m_iPriority == 1)
            {
                GradientFill.Fill(objOffScreen, pnlBar.ClientRectangle, Color.FromArgb(255, 207, 0), Color.Black,
                    GradientFill.FillDirection.TopToBottom);
            }
            else
            {
                GradientFill.Fill(objOffScreen, pnlBar.ClientRectangle, Color.FromArgb(200, 35, 44), Color.Black,
                    GradientFill.FillDirection.TopToBottom);
            }
            

            e.Graphics.DrawImage(objBitmap, 0, 0);

            Pen objPen = new Pen(Color.Black);

            Rectangle objRect = pnlBar.ClientRectangle;
            // DrawRectangle covers one pixel more than the rectangle's width and height, so
            // shrinking both by one keeps the right and bottom edges inside the bar.
            objRect.Width -= 1;
            objRect.Height -= 1;

            e.Graphics.DrawRectangle(objPen, objRect);

            Font objFont = new Font("Tahoma", 8, FontStyle.Regular);
            SolidBrush objBrush = new SolidBrush(Color.White);

            StringFormat objFormat = new StringFormat();
            objFormat.FormatFlags = StringFormatFlags.NoWrap;

            SizeF objSize = e.Graphics.MeasureString(m_strPriority, objFont);
            // Centres the label horizontally: a 58-pixel bar with 40-pixel text gives iX = 9. The
            // text is drawn 3 pixels from the top.
            int iX = (pnlBar.Width - (int)objSize.Width)/2;
            
            e.Graphics.DrawString(m_strPriority, objFont, objBrush, iX, 3, objFormat);

            objBrush.Dispose();
            objPen.Dispose();
            objFont.Dispose();
            objFormat.Dispose();

            // Every GDI object created for this paint is disposed before returning.
            objOffScreen.Dispose();
            objBitmap.Dispose();

        }

        private void pnlTrack_MouseDown(object sender, MouseEventArgs e)
        {
            ChangePriority(e.X);
        }

        /// <summary>
        /// Only a drag moves the bar: a pointer passing over with no button down leaves it.
        /// </summary>
        private void pnlTrack_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.None)
                ChangePriority(e.X);
        }

        private void pnlTrack_MouseUp(object sender, MouseEventArgs e)
        {
            ChangePriority(e.X);
        }


        /// <summary>
        /// X comes from the client area of whichever control raised the event. With a 175-pixel
        /// track, iPart is 58, so X up to 58 gives Low (negative X included), up to 116 gives
        /// Normal, and anything larger gives High.
        /// </summary>
        void ChangePriority(int iX)
        {
            int iPart = pnlTrack.Width / 3;

            if (iX <= iPart)
            {
                MovePriorityBar(0);
                return;
            }
            if (iX <= 2 * iPart)
            {
                MovePriorityBar(1);
                return;
            }

            MovePriorityBar(2);
        }
        
        void MovePriorityBar(int iPosition)
        {
            int iPart = pnlTrack.Width / 3;
            // Invalidating up front makes the bar repaint with the new colour and label once the
            // fields below change. With iPart 58 and the frame at 0, the bar's left edge is 2, 59
            // or 117.
            pnlBar.Invalidate();

            if (iPosition == 0)
            {
                pnlBar.Left = pnlTrackFrame.Left+2;
                m_iPriority = 0;
                m_strPriority = "Low";
                return;
            }
            if (iPosition == 1)
            {
                pnlBar.Left = pnlTrackFrame.Left + iPart + 1;
                m_iPriority = 1;
                m_strPriority = "Normal";
                return;
            }
            if (iPosition == 2)
            {
                pnlBar.Left = pnlTrackFrame.Left + 2 * iPart + 1;
                m_iPriority = 2;
                m_strPriority = "High";
                return;
            }
        }

        /// <summary>
        /// X is relative to the bar. Dragging past its right or left edge steps the priority one
        /// place up or down. At the ends, 3 or -1 is ignored by MovePriorityBar, so the bar stays
        /// put.
        /// </summary>
        private void pnlBar_MouseMove_1(object sender, MouseEventArgs e)
        {
            if (e.X > pnlBar.Width)
            {
                MovePriorityBar(m_iPriority + 1);
                return;
            }
            if (e.X < 0)
            {
                MovePriorityBar(m_iPriority - 1);
                return;
            }

            
        }

        private void wndSlider_Resize(object sender, EventArgs e)
        {
            // The thirds depend on the track width, so the bar is resized and then placed again at
            // the current priority.
            pnlBar.Width = pnlTrack.Width / 3;
            pnlBar.Height = pnlTrack.Height;
            pnlBar.Top = pnlTrackFrame.Top +1;

            MovePriorityBar(m_iPriority);
        }

        /// <summary>
        /// Presses and drags on the slider's own surface, outside the track, use the same mapping
        /// as the track's handlers.
        /// </summary>
        private void wndSlider_MouseDown(object sender, MouseEventArgs e)
        {
            ChangePriority(e.X);
        }

        private void wndSlider_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.None)
                ChangePriority(e.X);
        }

        private void wndSlider_MouseUp(object sender, MouseEventArgs e)
        {
            ChangePriority(e.X);
        }

    }
}
