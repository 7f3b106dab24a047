/*
 * Declares two private delegate types for ctlSetup, each taking one int argument.
 */
using System.Windows.Forms;

namespace DralaDex
{
    public partial class ctlSetup : UserControl
    {
        private delegate void SetIntParameterDelegate(int flag);

        private delegate void SetNumValueDelegate(int param);
    }
}
