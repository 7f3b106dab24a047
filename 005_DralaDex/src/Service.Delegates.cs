/*
 * Declares delegate types nested in the Service form, each in a region named for the form control
 * it is meant to update, and each fixing only a parameter list: a pllMode value, an int, a string,
 * a string with an int, or a double with a format, index or unit string. No fields, methods or
 * state are declared here, and the two types without an access modifier are private like the rest,
 * since nested types default to private.
 */
using DataAccessLayer;
using System.CodeDom;
using System.Management;
using System.Windows.Forms;
using System.Reflection.Emit;
using System.Data.SqlClient;
using System.Security.AccessControl;
using LorneVanDllInterface;
using MainSolution;

namespace DralaDex
{
    public partial class Service : System.Windows.Forms.Form
    {
        #region LblServicePLLmode

        delegate void SetLblServicePLLmodeDelegate(pllMode m);
        #endregion LblServicePLLmode

        #region LbStatus
        private delegate void ServiceStatusListRefreshDelegate(string s);

        private delegate void SetServiceStatusListDelegate(string s, int r);

        #endregion LbStatus

        #region txtServiceAnswer
        private delegate void SetTxtServiceAnswerDelegate(string t, int r);

        #endregion txtServiceAnswer

        #region lblServiceValue
        private delegate void SetLblServiceValueDelegate(double value, string format, string unit);
        #endregion lblServiceValue

        #region lblCalibValue
        private delegate void SetLblCalibValueDelegate(double value, int idx, string unit);
        #endregion lblCalibValue

        #region lblCalibGetValue
        private delegate void SetLblCalibGetValueDelegate(double value, string unit);
        #endregion lblCalibGetValue

        #region lblServicePLPLLStatus
        private delegate void SetLblServicePLLStatusDelegate(string s);

        #endregion lblServicePLLStatus

        #region SetLblServicePLLOpMode

        delegate void SetLblServicePLLOpModeDelegate(int opm);
        #endregion SetLblServicePLLOpMode
    }      
}
