// Stand-in for the device's soft input panel (the on-screen keyboard), which this machine does
// not have. It only holds whether the panel is shown; nothing is drawn.
namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel
    {
        public bool Enabled { get; set; }
    }
}
