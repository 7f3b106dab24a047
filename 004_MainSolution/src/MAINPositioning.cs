using System.Drawing;
using System.Windows.Forms;

namespace MainSolution
{
    public static class MAINPositioning
    {
        /// <summary>
        /// Centers the specified control within the client area of its parent horizontally and vertically.
        /// </summary>
        public static void Center(this Control control)
        {
            control.CenterHorizontally();
            control.CenterVertically();
        }

        /// <summary>
        /// Centers the specified control within the client area of its parent horizontally.
        /// </summary>
        public static void CenterHorizontally(this Control control)
        {
            Rectangle parentSize = control.Parent.ClientRectangle;
            // Assumes the control has a parent. A control wider than its parent gets a negative
            // Left value.
            control.Left = (parentSize.Width - control.Width) / 2;
        }

        /// <summary>
        /// Centers the specified control within the client area of its parent vertically.
        /// </summary>
        public static void CenterVertically(this Control control)
        {
            Rectangle parentSize = control.Parent.ClientRectangle;
            control.Top = (parentSize.Height - control.Height) / 2;
        }
    }
}
