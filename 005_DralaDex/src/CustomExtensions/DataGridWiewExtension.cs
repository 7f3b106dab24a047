/*
 * Turns the protected DoubleBuffered property of a DataGridView on or off by reflection, because
 * code outside the control cannot set it directly.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

namespace CustomExtensions
{
    public static class DataGridWiewExtension
    {
        public static void DoubleBuffered(this DataGridView dgv, Boolean setting)
        {
            Type dgvType = dgv.GetType();
            PropertyInfo pi = dgvType.GetProperty("DoubleBuffered",
                BindingFlags.Instance | BindingFlags.NonPublic);
            pi.SetValue(dgv, setting, null);
        }
    }
}
