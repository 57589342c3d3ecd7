/*
 * Starts the editor by running its main window in an STA message loop until it closes.
 */
using System;
using System.Windows.Forms;

namespace LOS_MSGEditor
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
