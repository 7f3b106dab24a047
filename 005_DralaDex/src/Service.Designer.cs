using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DralaDex
{
    public partial class Service : System.Windows.Forms.Form
    {
        #region btn_SrvPLLstopSweep_Click()
        private void btn_SrvPLLstopSweep_Click(object sender, EventArgs e)
        {
            //Make sure user knows that the request to stop PPM sweep has been received
            lbl_SrvPLLwarningSweep.Text = "Wait....";
            lbl_SrvPLLwarningSweep.ForeColor = System.Drawing.Color.DarkOrange;
            lbl_SrvPLLwarningSweep.Refresh();

            //Stop PPM sweep
            formInterface._stopSweepPPM();
        }
        #endregion

        #region EnableTabServiceTuning()
        private void EnableTabServiceTuning(bool enable)
        {
            if (enable)
            {
                UpdateMain();

                mainMK0state = 0;
                if (!(MainSolution.GlobalVar.markers[0] == null))
                {
                    if (MainSolution.GlobalVar.markers[0].Enabled && MainSolution.GlobalVar.markers[0].Selected)
                        mainMK0state = 3;
                    else if (!MainSolution.GlobalVar.markers[0].Enabled && MainSolution.GlobalVar.markers[0].Selected)
                        mainMK0state = 2;
                    else if (MainSolution.GlobalVar.markers[0].Enabled && !MainSolution.GlobalVar.markers[0].Selected)
                        mainMK0state = 1;
                    else mainMK0state = 0;
                }

                MainSolution.GlobalVar.SetModePan(MainSolution.Mode.NORMAL);
                MainSolution.GlobalVar.SetEnFreqCorrection(false);
                MainSolution.GlobalVar.SetMKenable(true, true, 0);
            }
            else
            {
                switch (mainMK0state)
                {
                    case 1:
                        MainSolution.GlobalVar.SetMKenable(true, false, 0);
                        break;
                    case 2:
                        MainSolution.GlobalVar.SetMKenable(false, true, 0);
                        break;
                    case 3:
                        MainSolution.GlobalVar.SetMKenable(true, true, 0);
                        break;
                    case 0:
                        MainSolution.GlobalVar.SetMKenable(false, false, 0);
                        break;
                }
            }
        }
        #endregion

        #region ConvertValueUnitToRecordUnit()
        private double ConvertValueUnitToRecordUnit(double valuein, string unitin)
        {
            double valueout = 0.0;

            switch (unitin)
            {
                case "MHz":
                    valueout = MainSolution.GlobalVar.FormatFromMHz(valuein, current_row.Unit);
                    break;
                case "kHz":
                    valueout = MainSolution.GlobalVar.FormatFromkHz(valuein, current_row.Unit);
                    break;
                default:
                    valueout = MainSolution.GlobalVar.FormatFromHz(valuein, current_row.Unit);
                    break;
            }

            return valueout;
        }

        private double ConvertRecordUnitToValueUnit(double valuein, string unitout)
        {
            double valueout = 0.0;

            switch (current_row.Unit)
            {
                case "MHz":
                    valueout = MainSolution.GlobalVar.FormatFromMHz(valuein, unitout);
                    break;
                case "kHz":
                    valueout = MainSolution.GlobalVar.FormatFromkHz(valuein, unitout);
                    break;
                default:
                    valueout = MainSolution.GlobalVar.FormatFromHz(valuein, unitout);
                    break;
            }

            return valueout;
        }
        #endregion

        #region UpdateTuningComponent()
        public void UpdateTuningComponent(MainSolution.TuningTableRecord record, double centerfrq, double pllReference)
        {
            chkOL1pll.Checked = (record.IsOL1fixed == 0) ? true : false;
            chkOL1pll.Enabled = false;
            chkOL1pll.Refresh();

            for (int i = 0; (i < cmbUnit.Items.Count); i++)
            {
                if (cmbUnit.Items[i].ToString() == record.Unit)
                {
                    cmbUnit.SelectedIndex = i;
                    break;
                }
            }
            cmbUnit.Refresh();

            MainSolution.PLLModeString pllmode = null;
            MainSolution.PLLdownConverterClass dwcPLL = null;
            MainSolution.OLdownConverterClass dwcOL1 = null, dwcOL2 = null;

            if (record.IsOL1fixed == 0)
            {
                pllmode = new MainSolution.PLLModeString(MainSolution.pllMode.cf_var);
                dwcPLL = new MainSolution.PLLdownConverterClass(pllReference, centerfrq, record.CFReference, record.IF1, record.SignOL1, pllmode.Get(), record.Unit, MainSolution.GlobalVar.pll1OpMode.UiVal);
            }
            else
            {
                pllmode = new MainSolution.PLLModeString(MainSolution.pllMode.cf_fixed);
                dwcOL1 = new MainSolution.OLdownConverterClass(record.CFReference, record.IF1, record.SignOL1, record.Unit, false);
            }

            if (record.IsOL2input == 1)
            {
                dwcOL2 = new MainSolution.OLdownConverterClass(record.IF1, record.OLF2, record.SignOL2, record.Unit, true);
            }
            else
            {
                dwcOL2 = new MainSolution.OLdownConverterClass(record.IF1, record.IF2, record.SignOL2, record.Unit, false);
            }

            for (int i = 0; (i < cmbOl1Mode.Items.Count); i++)
            {
                if (cmbOl1Mode.Items[i].ToString() == pllmode.Get())
                {
                    cmbOl1Mode.SelectedIndex = i;
                    break;
                }
            }
            cmbOl1Mode.Enabled = false;
            cmbOl1Mode.Refresh();

            switch (pllmode.Mode)
            {
                case MainSolution.pllMode.cf_fixed:
                    {
                        VisibleTxtCfRef(true);
                        lblTitleCfRef.Text = "CF REF";
                        lblTitleCfRef.Refresh();
                        lblTitleDeltaStart.Text = "DELTA RANGE";
                        lblTitleDeltaStart.Refresh();
                        lblTitleNcoStart.Text = "NCO RANGE";
                        lblTitleNcoStart.Refresh();
                    }
                    break;
                default:
                    {
                        VisibleTxtCfRef(false);
                        lblTitleDeltaStart.Text = "DELTA";
                        lblTitleDeltaStart.Refresh();
                        lblTitleNcoStart.Text = "NCO";
                        lblTitleNcoStart.Refresh();
                    }
                    break;
            };

            if (record.IsOL1fixed == 0)
            {
                lblPLLref.Enabled = true;
                lblPLLref.Text = pllReference.ToString(record.Format);

                lblPLLstep.Enabled = true;
                lblPLLstep.Text = MainSolution.GlobalVar.FormatFromHz(dwcPLL.StepFreqMin, record.Unit).ToString(record.Format);
            }
            else
            {
                lblPLLref.Enabled = false;
                lblPLLstep.Enabled = false;
            }
            lblPLLref.Refresh();
            lblPLLstep.Refresh();

            chkTuningSwapIQ.Checked = (record.SwapIQ == 1) ? true : false;
            chkTuningSwapIQ.Refresh();

            txtCfStart.Text = string.Format("{0}", record.CFStart.ToString(record.Format));
            txtCfStart.Refresh();

            txtCfStop.Text = string.Format("{0}", record.CFStop.ToString(record.Format));
            txtCfStop.Refresh();

            if (txtCfRef.Visible)
            {
                switch (pllmode.Mode)
                {
                    case MainSolution.pllMode.cf_fixed:
                        {
                            txtCfRef.Text = string.Format("{0}", record.CFReference.ToString(record.Format));
                        }
                        break;
                    default:
                        {

                        }
                        break;
                };
                txtCfRef.Refresh();
            }

            txtIf1.Text = record.IF1.ToString(record.Format);
            txtIf1.Refresh();

            for (int i = 0; (i < cmbSign1.Items.Count); i++)
            {
                if (cmbSign1.Items[i].ToString() == record.SignOL1.ToString())
                {
                    cmbSign1.SelectedIndex = i;
                    break;
                }
            }
            cmbSign1.Refresh();

            if (record.IsOL1fixed == 0)
            {
                lblOlf1.Text = MainSolution.GlobalVar.FormatFromHz(dwcPLL.OLFreq, record.Unit).ToString(record.Format);
            }
            else
            {
                lblOlf1.Text = MainSolution.GlobalVar.FormatFromHz(dwcOL1.OLFreq, record.Unit).ToString(record.Format);
            }
            lblOlf1.Refresh();

            for (int i = 0; (i < cmbSign2.Items.Count); i++)
            {
                if (cmbSign2.Items[i].ToString() == record.SignOL2.ToString())
                {
                    cmbSign2.SelectedIndex = i;
                    break;
                }
            }
            cmbSign2.Refresh();

            if (record.IsOL2input == 1)
            {
                lblTitleOlf2If2.Text = "OLF2";
                lblTitleOlf2If2.Refresh();
                txtOlf2If2.Text = record.OLF2.ToString(record.Format);
                txtOlf2If2.Refresh();
                lblTitleIf2Olf2.Text = "IF2";
                lblTitleIf2Olf2.Refresh();
                lblIf2Olf2.Text = MainSolution.GlobalVar.FormatFromHz(dwcOL2.IFreq, record.Unit).ToString(record.Format);
                lblIf2Olf2.Refresh();
            }
            else
            {
                lblTitleOlf2If2.Text = "IF2";
                lblTitleOlf2If2.Refresh();
                txtOlf2If2.Text = record.IF2.ToString(record.Format);
                txtOlf2If2.Refresh();
                lblTitleIf2Olf2.Text = "OLF2";
                lblTitleIf2Olf2.Refresh();
                lblIf2Olf2.Text = MainSolution.GlobalVar.FormatFromHz(dwcOL2.OLFreq, record.Unit).ToString(record.Format);
                lblIf2Olf2.Refresh();
            }

            long deltafreq = 0;
            long startdeltafreq = 0;
            long deltaOLFreq = 0;
            long startdeltaOLFreq = 0;

            if (record.IsOL1fixed == 0)
            {
                switch (pllmode.Mode)
                {
                    case MainSolution.pllMode.cf_fixed:
                        {
                            deltafreq = (long)MainSolution.GlobalVar.FormatToHz(record.CFStart, record.Unit) - dwcPLL.CFreqReference;
                            startdeltafreq = (long)MainSolution.GlobalVar.FormatToHz(record.CFStop, record.Unit) - dwcPLL.CFreqReference;
                            if (MainSolution.GlobalVar.pll1OpMode.UiVal == 1)
                            {
                                deltafreq -= dwcPLL.DeltaOLFreq;
                                startdeltafreq -= dwcPLL.DeltaOLFreq;
                            }
                            else if (MainSolution.GlobalVar.pll1OpMode.UiVal == 2)
                            {
                                deltafreq += (long)dwcPLL.ErrorFreq;
                                startdeltafreq += (long)dwcPLL.ErrorFreq;
                            }

                            lblDeltaFreq.Refresh();
                            lblDeltaFreq.Text = MainSolution.GlobalVar.FormatFromHz(deltafreq, record.Unit).ToString(record.Format) + " ÷ " + MainSolution.GlobalVar.FormatFromHz(startdeltafreq, record.Unit).ToString(record.Format);

                            deltaOLFreq = dwcOL2.IFreq + deltafreq;
                            startdeltaOLFreq = dwcOL2.IFreq + startdeltafreq;

                            lblNcoFreq.Text = MainSolution.GlobalVar.FormatFromHz(deltaOLFreq, record.Unit).ToString(record.Format) + " ÷ " + MainSolution.GlobalVar.FormatFromHz(startdeltaOLFreq, record.Unit).ToString(record.Format);
                            lblNcoFreq.Refresh();
                        }
                        break;
                    default:
                        {
                            if (MainSolution.GlobalVar.pll1OpMode.UiVal == 1)
                            {
                                deltafreq = dwcPLL.DeltaOLFreq;
                            }
                            else if (MainSolution.GlobalVar.pll1OpMode.UiVal == 2)
                            {
                                deltafreq = -(long)dwcPLL.ErrorFreq;
                            }

                            lblDeltaFreq.Text = MainSolution.GlobalVar.FormatFromHz(deltafreq, record.Unit).ToString(record.Format);
                            lblDeltaFreq.Refresh();

                            deltaOLFreq = dwcOL2.IFreq + deltafreq;
                            lblNcoFreq.Text = MainSolution.GlobalVar.FormatFromHz(deltaOLFreq, record.Unit).ToString(record.Format);
                            lblNcoFreq.Refresh();
                        }
                        break;
                }
            }
            else
            {
                deltafreq = (long)MainSolution.GlobalVar.FormatToHz(record.CFStart, record.Unit) - dwcOL1.CFreq;
                startdeltafreq = (long)MainSolution.GlobalVar.FormatToHz(record.CFStop, record.Unit) - dwcOL1.CFreq;

                lblDeltaFreq.Refresh();
                lblDeltaFreq.Text = MainSolution.GlobalVar.FormatFromHz(deltafreq, record.Unit).ToString(record.Format) + " ÷ " + MainSolution.GlobalVar.FormatFromHz(startdeltafreq, record.Unit).ToString(record.Format);

                deltaOLFreq = dwcOL2.IFreq + deltafreq;
                startdeltaOLFreq = dwcOL2.IFreq + startdeltafreq;

                lblNcoFreq.Text = MainSolution.GlobalVar.FormatFromHz(deltaOLFreq, record.Unit).ToString(record.Format) + " ÷ " + MainSolution.GlobalVar.FormatFromHz(startdeltaOLFreq, record.Unit).ToString(record.Format);
                lblNcoFreq.Refresh();
            }
        }
        #endregion

        #region EnableBtnTuningRecordEnter - EnableBtnAddRow
        private void EnableBtnTuningRecordEnter(bool flag)
        {
            if (flag)
            {
                btnTuningRecordEnter.Enabled = true;
                btnTuningRecordEnter.Refresh();
            }
            else
            {
                btnTuningRecordEnter.Enabled = false;
                btnTuningRecordEnter.Refresh();

                EnableBtnAddRow(false);
            }
        }

        private void EnableBtnAddRow(bool flag)
        {
            if (flag)
            {
                btnAddRow.Enabled = true;
                btnAddRow.Refresh();
            }
            else
            {
                btnAddRow.Enabled = false;
                btnAddRow.Refresh();
            }
        }
        #endregion

        #region VisibleTxtCfRef
        private void VisibleTxtCfRef(bool flag)
        {
            if (flag)
            {
                txtCfRef.Visible = true;
                lblTitleCfRef.Visible = true;
            }
            else
            {
                txtCfRef.Visible = false;
                lblTitleCfRef.Visible = false;
            }

            txtCfRef.Refresh();
            lblTitleCfRef.Refresh();
        }
        #endregion

        #region txtCfStart_KeyDown
        private void txtCfStart_KeyDown(object sender, KeyEventArgs e)
        {
            EnableBtnTuningRecordEnter(false);

            if (e.KeyCode == Keys.Enter)
            {
                string stringval;

                if (MainSolution.GlobalVar.ExtractNumFromString(txtCfStart.Text, out stringval))
                {
                    double doubleval = Convert.ToDouble(stringval);
                    double.TryParse(doubleval.ToString(), out doubleval);

                    current_row.CFStart = doubleval;
                }

                EnableBtnTuningRecordEnter(true);
            }
        }
        #endregion

        #region txtCfStop_KeyDown
        private void txtCfStop_KeyDown(object sender, KeyEventArgs e)
        {
            EnableBtnTuningRecordEnter(false);

            if (e.KeyCode == Keys.Enter)
            {
                string stringval;

                if (MainSolution.GlobalVar.ExtractNumFromString(txtCfStop.Text, out stringval))
                {
                    double doubleval = Convert.ToDouble(stringval);
                    double.TryParse(doubleval.ToString(), out doubleval);

                    current_row.CFStop = doubleval;
                }

                EnableBtnTuningRecordEnter(true);
            }
        }
        #endregion

        #region txtCfRef_KeyDown.
        private void txtCfRef_KeyDown(object sender, KeyEventArgs e)
        {
            EnableBtnTuningRecordEnter(false);

            if (e.KeyCode == Keys.Enter)
            {
                string stringval;

                if (MainSolution.GlobalVar.ExtractNumFromString(txtCfRef.Text, out stringval))
                {
                    double doubleval = Convert.ToDouble(stringval);
                    double.TryParse(doubleval.ToString(), out doubleval);

                    if (current_row.IsOL1fixed == 1)
                    {
                        current_row.CFReference = doubleval;
                    }
                }

                EnableBtnTuningRecordEnter(true);
            }
        }
        #endregion

        #region SetTxtCfRefCb
        private void SetTxtCfRefCb(double value, string format, string unit)
        {
            if (txtCfRef.InvokeRequired)
            {
                SetLblServiceValueDelegate d = new SetLblServiceValueDelegate(SetTxtCfRefCb);
                try
                {
                    _ = this.Invoke(d, new object[] { value, format, unit });
                }
                catch (Exception ex)
                {
                    _ = ex;
                }
            }
            else
            {
                EnableBtnTuningRecordEnter(false);

                txtCfRef.Text = string.Format("{0}", value.ToString(format));
                txtCfRef.Refresh();

                EnableBtnTuningRecordEnter(true);

                UpdateTuningComponent(current_row, value, ConvertValueUnitToRecordUnit(MainSolution.GlobalVar.CalibrationPll1Reference.UiVal, "Hz"));
            }
        }
        #endregion

        #region txtIf1_KeyDown
        private void txtIf1_KeyDown(object sender, KeyEventArgs e)
        {
            EnableBtnTuningRecordEnter(false);

            if (e.KeyCode == Keys.Enter)
            {
                string stringval;

                if (MainSolution.GlobalVar.ExtractNumFromString(txtIf1.Text, out stringval))
                {
                    double doubleval = Convert.ToDouble(stringval);
                    double.TryParse(doubleval.ToString(), out doubleval);

                    current_row.IF1 = doubleval;
                }

                EnableBtnTuningRecordEnter(true);
            }
        }
        #endregion

        #region txtOlf2If2_KeyDown
        private void txtOlf2If2_KeyDown(object sender, KeyEventArgs e)
        {
            EnableBtnTuningRecordEnter(false);

            if (e.KeyCode == Keys.Enter)
            {
                string stringval;

                if (MainSolution.GlobalVar.ExtractNumFromString(txtOlf2If2.Text, out stringval))
                {
                    double doubleval = Convert.ToDouble(stringval);
                    double.TryParse(doubleval.ToString(), out doubleval);

                    if (current_row.IsOL2input == 1)
                    {
                        current_row.OLF2 = doubleval;
                    }
                    else
                    {
                        current_row.IF2 = doubleval;
                    }
                }

                EnableBtnTuningRecordEnter(true);
            }
        }
        #endregion

        #region cmbSign1_SelectedIndexChanged
        private void cmbSign1_SelectedIndexChanged(object sender, EventArgs e)
        {
            current_row.SignOL1 = Convert.ToInt32(cmbSign1.SelectedItem);
        }
        #endregion

        #region cmbSign2_SelectedIndexChanged
        private void cmbSign2_SelectedIndexChanged(object sender, EventArgs e)
        {
            current_row.SignOL2 = Convert.ToInt32(cmbSign2.SelectedItem);
        }
        #endregion

        #region btnTuningRecordEnter_Click
        private void btnTuningRecordEnter_Click(object sender, EventArgs e)
        {
            UpdateTuningComponent(current_row, ConvertValueUnitToRecordUnit(centerFrequency.Value, centerFrequency.Unit), ConvertValueUnitToRecordUnit(MainSolution.GlobalVar.CalibrationPll1Reference.UiVal, "Hz"));
            EnableBtnAddRow(true);
        }
        #endregion

        #region cmbUnit_SelectedIndexChanged
        private void cmbUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            current_row.Unit = cmbUnit.SelectedItem.ToString();
        }
        #endregion

        #region chkSwapIQ_CheckedChanged
        private void chkTuningSwapIQ_CheckedChanged(object sender, EventArgs e)
        {
            current_row.SwapIQ = (chkTuningSwapIQ.Checked) ? 1 : 0;
        }
        #endregion

        #region btnTuningAdd
        private void btnAddRow_Click(object sender, EventArgs e)
        {
            MainSolution.PLLModeString pllmode = new MainSolution.PLLModeString();
            pllmode.Set(current_row.OL1mode);

            MainSolution.TuningTableRecord temporaryrecord = new MainSolution.TuningTableRecord(current_row.IsOL2input, current_row.IsOL1fixed, pllmode.Mode);
            temporaryrecord.Copy(current_row);

            MainSolution.TuningTableRecord default_record = new MainSolution.TuningTableRecord();

            int findline = MainSolution.GlobalVar.tuningTable.FindRow(default_record);

            // Erase default record to ensure that it remains last line
            if (findline < 0)
            {
                System.Windows.Forms.MessageBox.Show("There is no default record. Adjust with default after inserting new line", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            else
            {
                MainSolution.GlobalVar.tuningTable.Table.RemoveAt(findline);
            }

            // New record
            MainSolution.GlobalVar.tuningTable.Table.Add(temporaryrecord);

            // Add default record to ensure that it remains last line
            MainSolution.GlobalVar.tuningTable.Table.Add(default_record);
        }
        #endregion

        #region btnTuningDelete
        private void btnDeleteRow_Click(object sender, EventArgs e)
        {
            int findline = MainSolution.GlobalVar.tuningTable.FindSelectedGridRow();

            if (findline >= 0)
            {
                try
                {
                    if (findline < MainSolution.GlobalVar.tuningTable.Table.Count - 1)
                    {
                        MainSolution.GlobalVar.tuningTable.Table.RemoveAt(findline);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("You cannot remove default line", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                }
                catch (Exception ex)
                {
                    _ = ex;
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Select a row header to delete entire line", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region btnClearTable
        private void btnClearTable_Click(object sender, EventArgs e)
        {
            MainSolution.GlobalVar.tuningTable.Table.Clear();
            MainSolution.TuningTableRecord default_record = new MainSolution.TuningTableRecord();
            MainSolution.GlobalVar.tuningTable.Table.Add(default_record);
        }
        #endregion

        #region btnSetRow_Click
        private void btnSetRow_Click(object sender, EventArgs e)
        {
            int findline = MainSolution.GlobalVar.tuningTable.FindSelectedGridRow();

            if (findline >= 0)
            {
                current_row.Copy(MainSolution.GlobalVar.tuningTable.Table[findline]);

                UpdateTuningComponent(current_row, ConvertValueUnitToRecordUnit(centerFrequency.Value, centerFrequency.Unit), ConvertValueUnitToRecordUnit(MainSolution.GlobalVar.CalibrationPll1Reference.UiVal, "Hz"));
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Select a row header to set line", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region btnSortRow_Click
        private void btnSortRow_Click(object sender, EventArgs e)
        {
            MainSolution.TuningTableRecord default_record = new MainSolution.TuningTableRecord();

            int findline = MainSolution.GlobalVar.tuningTable.FindRow(default_record);

            // Erase default record to ensure that it remains last line
            if (findline < 0)
            {
                System.Windows.Forms.MessageBox.Show("There is no default record. Adjust with default after sorting table", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            else
            {
                MainSolution.GlobalVar.tuningTable.Table.RemoveAt(findline);
            }

            if (MainSolution.GlobalVar.tuningTable.Table.Count > 1)
            {
                MainSolution.GlobalVar.tuningTable.Sort(1, "CFStart", "CFStop", true);
            }

            // Add default record to ensure that it remains last line
            MainSolution.GlobalVar.tuningTable.Table.Add(default_record);
        }
        #endregion

        #region btnSendRow_Click
        private void btnSendRow_Click(object sender, EventArgs e)
        {
            long long_cf = (long)(Math.Floor(MainSolution.GlobalVar.FormatToHz(centerFrequency.Value, centerFrequency.Unit) + 0.5));
            long long_start = (long)(Math.Floor(MainSolution.GlobalVar.FormatToHz(current_row.CFStart, current_row.Unit) + 0.5));
            long long_stop = (long)(Math.Floor(MainSolution.GlobalVar.FormatToHz(current_row.CFStop, current_row.Unit) + 0.5));

            if ((long_cf >= long_start) && (long_cf < long_stop))
            {
                MainSolution.GlobalVar.tuningRow.Copy(current_row);

                formInterface._tuningRecordChanged(1, centerFrequency.Value, centerFrequency.Unit);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Center Frequency out-of-range", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region btnAddSweepStart
        private void btnAddSweepStartRow_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region btnAddSweepStop
        private void btnAddSweepStopRow_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region btnSweepTable_Click
        private void btnSweepTable_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region chkEnSweepStop_CheckedChanged
        private void chkEnSweepStop_CheckedChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region btnSweepStop_Click
        private void btnSweepStop_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region btn_SrvTuningLoad_Click
        private void btn_SrvTuningLoad_Click(object sender, EventArgs e)
        {
            try
            {
                openFileDialog_SrvTuningLoad.Filter = "Tuning Table Files|*.xml";
                openFileDialog_SrvTuningLoad.Title = "Select a Tuning Table File";
                openFileDialog_SrvTuningLoad.InitialDirectory = MainSolution.GlobalVar.tuningXml.DirPathData;
                openFileDialog_SrvTuningLoad.FileName = "";
                openFileDialog_SrvTuningLoad.CheckFileExists = true;
                openFileDialog_SrvTuningLoad.CheckPathExists = true;

                if (openFileDialog_SrvTuningLoad.ShowDialog() == DialogResult.OK)
                {
                    MainSolution.GlobalVar.tuningXml.LoadTuningTableFromFile(openFileDialog_SrvTuningLoad.FileName);

                    txtPathTuningSettings.Text = openFileDialog_SrvTuningLoad.FileName;

                    MainSolution.GlobalVar.tuningXml.LoadDataToGlobals();
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "btn_SrvTuningLoad_Click");
            }
        }
        #endregion

        #region btn_SrvTuningSave_Click
        private void btn_SrvTuningSave_Click(object sender, EventArgs e)
        {
            try
            {
                MainSolution.GlobalVar.tuningXml.SaveDataFromGlobals();

                if (!(System.IO.Directory.Exists(MainSolution.GlobalVar.tuningXml.DirPathData)))
                {
                    MainSolution.GlobalVar.tuningXml.DirPathData = MainSolution.GlobalVar.default_ProjectsPath + "\\SERVICE";
                }

                saveFileDialog_SrvTuningSave.Filter = "Tuning Table Files|*.xml";
                saveFileDialog_SrvTuningSave.Title = "Save a Tuning Table File";
                saveFileDialog_SrvTuningSave.InitialDirectory = MainSolution.GlobalVar.tuningXml.DirPathData;
                saveFileDialog_SrvTuningSave.FileName = MainSolution.GlobalVar.serialNumber + "_TuningTable.xml";
                saveFileDialog_SrvTuningSave.CheckPathExists = true;

                if (saveFileDialog_SrvTuningSave.ShowDialog() == DialogResult.OK)
                {
                    MainSolution.GlobalVar.tuningXml.SaveTuningTableToFile(saveFileDialog_SrvTuningSave.FileName, true);
                    txtPathTuningSettings.Text = saveFileDialog_SrvTuningSave.FileName;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "btn_SrvPLLSave_Click");
            }
        }
        #endregion

        #region btn_SrvTuningLoadEE_Click
        private void btn_SrvTuningLoadEE_Click(object sender, EventArgs e)
        {
            try
            {
                List<MainSolution.TuningTableRecord> _tmptable = new List<MainSolution.TuningTableRecord>();

                int result = MainSolution.GlobalVar.tuningXml.ReadAndConvertEEpromBytesToTable(MainSolution.TuningFreqXmlfile.MAX_FIELDS, ref _tmptable);

                if (result < 0)
                {
                    switch (result)
                    {
                        case -4:
                            System.Windows.Forms.MessageBox.Show("Read Tuning table from EEprom exception. Read Tuning table from Xml file", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            break;
                        case -3:
                            System.Windows.Forms.MessageBox.Show("Read Tuning table from EEprom corrupted data. Read Tuning table from Xml file", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            break;
                        case -1:
                            System.Windows.Forms.MessageBox.Show("Read Tuning table from EEprom failed. Read Tuning table from Xml file", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            break;
                        case -2:
                            System.Windows.Forms.MessageBox.Show("Uninitialized Tuning table in EEprom. Set EEprom from Service", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    MainSolution.GlobalVar.tuningTable.Table.Clear();
                    for (int i = 0; (i < _tmptable.Count); i++)
                    {
                        MainSolution.GlobalVar.tuningTable.Table.Add(_tmptable[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "btn_SrvTuningLoadEE_Click");
            }
        }
        #endregion

        #region btn_SrvTuningSaveEE_Click
        private void btn_SrvTuningSaveEE_Click(object sender, EventArgs e)
        {
            try
            {
                List<MainSolution.TuningTableRecord> _tmptable = new List<MainSolution.TuningTableRecord>();

                for (int i = 0; (i < MainSolution.GlobalVar.tuningTable.Table.Count); i++)
                {
                    _tmptable.Add(MainSolution.GlobalVar.tuningTable.Table[i]);
                }

                int result = MainSolution.GlobalVar.tuningXml.ConvertTableToEEpromBytesAndWrite(_tmptable, MainSolution.TuningFreqXmlfile.MAX_FIELDS);

                if (result < 0)
                {
                    switch (result)
                    {
                        case -4:
                            System.Windows.Forms.MessageBox.Show("Write Tuning table to EEprom exception.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            break;
                        case -1:
                            System.Windows.Forms.MessageBox.Show("Write Tuning table to EEprom failed", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "btn_SrvTuningSaveEE_Click");
            }
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
