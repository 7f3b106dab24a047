using System;
using System.Windows.Forms;

namespace DralaDex
{
    static class Start
    {
        /// <summary>
        /// The program's start: the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new fMain());
        }
    }
}
