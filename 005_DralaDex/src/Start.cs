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
            Application.ThreadException += (s, e) => new ThreadExceptionDialog(e.Exception).ShowDialog();
            Application.Run(new fMain());
        }
    }
}
