using System.Drawing;
using System.Drawing.Drawing2D;

namespace SpoonDoo
{
    /// <summary>
    /// Fills a rectangle with a two-colour gradient for the captions, bars, buttons and slider.
    /// </summary>
    public static class GradientFill
    {
        public enum FillDirection
        {
            TopToBottom
        }

        /// <summary>
        /// Runs from the first colour at the top edge to the second at the bottom edge. An empty
        /// rectangle draws nothing.
        /// </summary>
        public static void Fill(Graphics g, Rectangle rc, Color colStart, Color colEnd, FillDirection direction)
        {
            if (rc.Width <= 0 || rc.Height <= 0)
                return;

            using (LinearGradientBrush br = new LinearGradientBrush(rc, colStart, colEnd, LinearGradientMode.Vertical))
            {
                g.FillRectangle(br, rc);
            }
        }
    }
}
