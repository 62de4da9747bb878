/*
 * Turns on visual styles and runs Streetlamp_Control as the main window on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace JaldeVo
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Streetlamp_Control());
        }
    }
}
