/*
 * Runs the SpoonDo main form until it closes.
 */
using System;
using System.Windows.Forms;

namespace SpoonDoo
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new SpoonDo());
        }
    }
}
