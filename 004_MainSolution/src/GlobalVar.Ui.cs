using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;

namespace MainSolution
{
    /// <summary>
    /// Controls, colours of the coverage map, application settings and SQL helpers.
    /// </summary>
    public static partial class GlobalVar
    {
        // application settings live under HKEY_CURRENT_USER (Mono keeps them in ~/.mono/registry)
        private const string APP_REGISTRY_KEY = "Software\\RENSARA\\OCTA4TEK";

        /// <summary>
        /// Takes the loaded user controls (login, project and the other uc_ controls) off the
        /// panel before another one is docked in it; other controls such as the tab control stay.
        /// The controls are not disposed: the forms keep and show them again later.
        /// </summary>
        public static void Unload_Controls(Panel panel)
        {
            if (panel == null)
                return;
            panel.SuspendLayout();
            foreach (UserControl c in panel.Controls.OfType<UserControl>().ToArray())
                panel.Controls.Remove(c);
            panel.ResumeLayout();
        }

        /// <summary>
        /// Display and value members of a combo bound to a list of BELItemCombo.
        /// </summary>
        public static void SetMembersCombo(ComboBox combo)
        {
            combo.DisplayMember = "value";
            combo.ValueMember = "ID";
        }

        /// <summary>
        /// Colour of a level on the coverage map: at or above threshold 1 the first colour, and
        /// so on; at or below threshold 4 the fifth.
        /// </summary>
        public static Color FindColorPoint(double level)
        {
            for (int i = 0; i < IHC_sogliaMap.Length; i++)
            {
                if (i < IHC_sogliaMap.Length - 1 ? level >= IHC_sogliaMap[i].UiVal : level > IHC_sogliaMap[i].UiVal)
                    return IHC_ColorMap[i];
            }
            return IHC_ColorMap[IHC_ColorMap.Length - 1];
        }

        /// <summary>
        /// Colour of a channel-power measure (dBm) on the map, with the same thresholds.
        /// </summary>
        public static Color FindColorPointPeasure(double level)
        {
            return FindColorPoint(level);
        }

        /// <summary>
        /// Draws the measure points of the table on a copy of the map. Each row gives the centre
        /// (PointLoc_X, PointLoc_Y) and the level in the column named by label; the size is
        /// MarkerMapSize, the colour follows the level thresholds (PointColor when there is no
        /// level), the shape pointType and the text PointInfoMap (number counted down from the row
        /// count as in the grid, level, LAC), placed at LblPositionMap (0-7 clockwise from the
        /// right, as MoveLblPoint sets it).
        /// </summary>
        public static Bitmap OverlayImage(PointType pointType, Bitmap image, DataTable points, string label, int offsetX, int offsetY)
        {
            Bitmap result = new Bitmap(image);
            if (points == null)
                return result;
            using (Graphics g = Graphics.FromImage(result))
            using (Font font = new Font("Segoe UI", 9, FontStyle.Bold))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                int count = points.Rows.Count;
                int n = count;
                foreach (DataRow row in points.Rows)
                {
                    if (row.RowState == DataRowState.Deleted)
                        continue;
                    int num = n--;
                    double x, y, pos, level, dim = MarkerMapSize.UiVal;
                    if (!TryGetDouble(row, "PointLoc_X", out x) || !TryGetDouble(row, "PointLoc_Y", out y))
                        continue;
                    bool hasLevel = TryGetDouble(row, label, out level);
                    Color c;
                    if (hasLevel)
                        c = FindColorPointPeasure(level);
                    else if (row.Table.Columns.Contains("PointColor") && row["PointColor"] != DBNull.Value)
                        c = Color.FromName(row["PointColor"].ToString());
                    else
                        c = IHCDef.defaultPointColor;

                    float w = (float)dim, h = (float)dim;
                    if (pointType == PointType.Elipse)
                        h = w * 2 / 3;
                    RectangleF r = new RectangleF((float)x + offsetX - w / 2, (float)y + offsetY - h / 2, w, h);
                    using (SolidBrush b = new SolidBrush(c))
                    {
                        if (pointType == PointType.Rectangle)
                        {
                            g.FillRectangle(b, r);
                            g.DrawRectangle(Pens.Black, r.X, r.Y, r.Width, r.Height);
                        }
                        else
                        {
                            g.FillEllipse(b, r);
                            g.DrawEllipse(Pens.Black, r);
                        }
                    }

                    string lac = row.Table.Columns.Contains("LAC") ? row["LAC"].ToString() : "";
                    string lev = hasLevel ? level.ToString("0.0", CultureInfo.InvariantCulture) : "";
                    string text;
                    switch (PointInfoMap)
                    {
                        case PointInfo.Level: text = lev; break;
                        case PointInfo.Lac: text = lac; break;
                        case PointInfo.ID_Lev: text = num + " " + lev; break;
                        case PointInfo.ID_LAC: text = num + " " + lac; break;
                        case PointInfo.Lev_Lac: text = lev + " " + lac; break;
                        case PointInfo.ID_Lev_Lac: text = num + " " + lev + " " + lac; break;
                        default: text = num.ToString(); break;
                    }
                    int p = TryGetDouble(row, "LblPositionMap", out pos) && pos >= 0 && pos < 8 ? (int)pos : 0;
                    SizeF sz = g.MeasureString(text.Trim(), font);
                    float tx = p == 2 || p == 6 ? r.X + (r.Width - sz.Width) / 2 : p >= 3 && p <= 5 ? r.Left - 2 - sz.Width : r.Right + 2;
                    float ty = p == 0 || p == 4 ? r.Top : p >= 1 && p <= 3 ? r.Bottom + 2 : r.Top - 2 - sz.Height;
                    g.DrawString(text.Trim(), font, Brushes.Black, tx, ty);
                }
            }
            return result;
        }

        private static bool TryGetDouble(DataRow row, string column, out double value)
        {
            value = 0;
            if (string.IsNullOrEmpty(column) || !row.Table.Columns.Contains(column) || row[column] == DBNull.Value)
                return false;
            return double.TryParse(Convert.ToString(row[column], CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>
        /// WHERE fragment over the RecStatus bits: ACTIVE gives "(RecStatus & 1) = 1",
        /// STD_PROD_VIS "(RecStatus & 2) = 2", STD_TEST_VIS "(RecStatus & 4) = 4".
        /// </summary>
        public static string fRecStatus(eRecStatus status)
        {
            int bit = (int)status;
            return "(RecStatus & " + bit.ToString() + ") = " + bit.ToString();
        }

        /// <summary>
        /// Application setting by key, or def when it was never written. An empty integer gives
        /// "0" and an empty boolean "False", so the callers can convert the text.
        /// </summary>
        public static string GetAppValue(string key, eParamType type = eParamType.Stringa, string def = "")
        {
            string value = null;
            try
            {
                using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(APP_REGISTRY_KEY))
                {
                    if (rk != null)
                        value = rk.GetValue(key) as string;
                }
            }
            catch (Exception)
            {
                value = null;
            }
            if (string.IsNullOrEmpty(value))
                value = def ?? "";
            if (value.Length == 0)
            {
                if (type == eParamType.Intero)
                    value = "0";
                else if (type == eParamType.Booleano)
                    value = false.ToString();
            }
            return value;
        }

        public static void SetAppValue(string key, string value)
        {
            try
            {
                using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(APP_REGISTRY_KEY))
                {
                    rk.SetValue(key, value ?? "");
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// FLAGS bits of a decoded cell: 1 when it was decoded on its main carrier, 2 when on a
        /// secondary carrier of the cell; 0 when no main carrier was decoded.
        /// </summary>
        public static byte VerifyTetraSecondaryChannel(TetraInfo info)
        {
            if (info == null || info.main == null)
                return 0;
            bool onMain;
            if (info.main._dl_freq != 0)
                onMain = Math.Abs((double)info.FreqScan - info.main._dl_freq) < TETRA_STEP_MHz * 1e6 / 2;
            else if (info.main._main_carrier != 0)
                onMain = CalculateChannel(info.FreqScan / 1e6) == info.main._main_carrier;
            else
                return 0;
            return (byte)(onMain ? 1 : 2);
        }
    }
}
