/*
 * Keeps a BindingList of tuning records and shows it in a DataGridView through a BindingSource. It
 * finds records by frequency range or by equality, and sorts them by one column, with an optional
 * second column applied within runs of equal first-column values. Sorting works on detached
 * unbound copies of the grid: the rows are sorted there, read back into new records, and the
 * records replace the list's contents. The grid itself is only refreshed through its binding.
 * GridTable is null after construction and must be set before any method that uses the grid.
 */
using static MainSolution.GlobalVar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MainSolution
{
    public class TuningTableClass
    {
        /// <summary>
        /// Sort clears and refills this same list object, so the binding source and the grid stay
        /// attached to it.
        /// </summary>
        public BindingList<TuningTableRecord> Table { get; set; }

        /// <summary>
        /// Methods that use the grid throw when it is null. GridBinding, ColumnRedraw and Sort
        /// catch and drop that exception; FindSelectedGridRow and ColumnIndex do not.
        /// </summary>
        public DataGridView GridTable { get; set; }

        public BindingSource BSource { get; set; }

        public TuningTableClass()
        {
            Table = new BindingList<TuningTableRecord>();
            BSource = new BindingSource();
            GridTable = null;
        }

        /// <summary>
        /// Binds GridTable to Table and sets column widths and visibility. Any exception is caught
        /// and dropped, so a failure leaves the grid as it was without notice.
        /// </summary>
        public void GridBinding()
        {
            try
            {
                // a source of its own for this grid; the one of a grid bound before lets go of the table
                BSource.DataSource = null;
                BSource = new BindingSource();
                BSource.DataSource = Table;
                // Without the empty new-row placeholder, RowCount equals the number of records,
                // which the row copies in Sort rely on.
                GridTable.AllowUserToAddRows = false;
                GridTable.DataSource = BSource;
                ColumnRedraw();
            }
            catch (Exception ex)
            {
                string errolMessage = ex.Message;
            }
        }

        /// <summary>
        /// Returns the index of the first selected row in grid order, or -1 when no row is
        /// selected.
        /// </summary>
        public int FindSelectedGridRow()
        {
            int selected = -1;

            int i = 0;
            foreach (DataGridViewRow row in GridTable.Rows)
            {
                if (row.Selected == true)
                {
                    selected = i;
                    break;
                }
                i++;
            }

            return selected;
        }

        /// <summary>
        /// Returns the first record whose range holds the frequency, or -1. Both sides are
        /// converted to Hz with FormatToHz, from GlobalVar, then rounded to the nearest whole Hz by
        /// floor(x + 0.5), so 99.5 becomes 100 and 99.4 becomes 99.
        /// </summary>
        public int FindRow(double frequencyIn, string unit)
        {
            int id = -1;

            if (Table == null)
                return id;
            if (Table.Count == 0)
                return id;

            int i = 0;
            long startFrequencyIn = 0, stopFrequencyIn = 0, inputFrequencyIn = 0;
            foreach (TuningTableRecord rec in Table)
            {
                startFrequencyIn = (long)(Math.Floor(FormatToHz(rec.CFStart, rec.Unit) + 0.5));
                inputFrequencyIn = (long)(Math.Floor(FormatToHz(frequencyIn, unit) + 0.5));
                stopFrequencyIn = (long)(Math.Floor(FormatToHz(rec.CFStop, rec.Unit) + 0.5));
                // The range is half-open: for records 100–200 and 200–300 in the same unit, an
                // input of 200 matches only the second.
                if (inputFrequencyIn >= startFrequencyIn && inputFrequencyIn < stopFrequencyIn)
                {
                    id = i;
                    break;
                }
                i++;
            }

            return id;
        }

        /// <summary>
        /// Returns the index of the first record for which IsEqual with a copy of rin holds. It
        /// returns -1 for a null rin, an empty table or no match.
        /// </summary>
        public int FindRow(TuningTableRecord rin)
        {
            int id = -1;

            if (Table == null)
                return id;
            if (Table.Count == 0)
                return id;


            if (rin != null)
            {
                TuningTableRecord ms = new TuningTableRecord();
                ms.Copy(rin);

                for (int i = 0; i < Table.Count; i++)
                {
                    if (Table[i].IsEqual(ms))
                    {
                        id = i;
                        break;
                    }
                }
            }
            return id;
        }

        /// <summary>
        /// Sets a 9-point font on every column and widens columns by header text: 70 pixels for
        /// four of them and 80 for five. Every other column is hidden rather than removed, so Sort
        /// can still read values such as CFReference and the mode flags from the copied grid.
        /// </summary>
        private void ColumnRedraw()
        {
            try
            {
                BSource.DataSource = Table;
                for (int i = 0; i < GridTable.Columns.Count; i++)
                {
                    GridTable.Columns[i].DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                    if (GridTable.Columns[i].HeaderText == "SignOL1" || GridTable.Columns[i].HeaderText == "SignOL2" || GridTable.Columns[i].HeaderText == "Unit" || GridTable.Columns[i].HeaderText == "SwapIQ")
                    {
                        GridTable.Columns[i].Width = 70;
                    }
                    else if (GridTable.Columns[i].HeaderText == "CFStart" || GridTable.Columns[i].HeaderText == "CFStop" ||
                        GridTable.Columns[i].HeaderText == "IF1" || GridTable.Columns[i].HeaderText == "IF2" || GridTable.Columns[i].HeaderText == "OLF2")
                    {
                        GridTable.Columns[i].Width = 80;
                    }
                    else
                    {
                        GridTable.Columns[i].Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                string errolMessage = ex.Message;
            }
        }

        /// <summary>
        /// Finds a column by header text, but only when the grid has rows; on an empty grid it
        /// returns -1. Sort therefore shows its no-field message and returns when the grid is
        /// empty.
        /// </summary>
        public int ColumnIndex(string name)
        {
            int index = -1;

            if (GridTable.RowCount > 0)
            {
                for (int i = 0; i < GridTable.Columns.Count; i++)
                {
                    if (GridTable.Columns[i].HeaderText == name)
                    {
                        index = i;
                        break;
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// Same search as above on a given grid, used on the detached copies inside Sort.
        /// </summary>
        public int ColumnIndex(DataGridView datagrid, string name)
        {
            int index = -1;

            if (datagrid.RowCount > 0)
            {
                for (int i = 0; i < datagrid.Columns.Count; i++)
                {
                    if (datagrid.Columns[i].HeaderText == name)
                    {
                        index = i;
                        break;
                    }
                }
            }

            return index;
        }

        /// <summary>
        /// Builds a detached grid with the same column names, headers and value types, and the same
        /// rows. Each row is cloned and then filled with values cell by cell by position. An
        /// exception is caught, and the grid built so far is returned.
        /// </summary>
        private DataGridView CopyDataGridView(DataGridView dgv_org)
        {
            DataGridView dgv_new = new DataGridView();
            try
            {
                // New unbound columns: under Mono a clone of a bound column stays marked as bound
                // and the unbound copy then throws in Sort.
                if (dgv_new.Columns.Count == 0)
                    foreach (DataGridViewColumn dc in dgv_org.Columns)
                        dgv_new.Columns.Add(new DataGridViewTextBoxColumn { Name = dc.Name, HeaderText = dc.HeaderText, ValueType = dc.ValueType });
                DataGridViewRow row = new DataGridViewRow();
                for (int i = 0; i < dgv_org.Rows.Count; i++)
                {
                    // Each source row is cloned, and the clone's cells then receive the source
                    // values in column order.
                    row = (DataGridViewRow)dgv_org.Rows[i].Clone();

                    int j = 0;
                    foreach (DataGridViewCell cell in dgv_org.Rows[i].Cells)
                    {
                        row.Cells[j].Value = cell.Value;
                        j++;
                    }
                    dgv_new.Rows.Add(row);
                }
                dgv_new.AllowUserToAddRows = false;
                dgv_new.Refresh();
            }
            catch (Exception ex)
            {
                string errolMessage = ex.Message;
            }

            return dgv_new;
        }

        /// <summary>
        /// Copies up to length rows starting at startRow into a detached grid with cloned columns.
        /// It returns null when startRow is past the last row. The length is cut at the end: with
        /// 10 rows, start 8 and length 5 copy rows 8 and 9.
        /// </summary>
        private DataGridView CopyDataGridView(DataGridView dgv_org, int startRow, int length)
        {
            DataGridView dgv_new = new DataGridView();
            try
            {
                if (dgv_new.Columns.Count == 0)
                    foreach (DataGridViewColumn dc in dgv_org.Columns)
                        dgv_new.Columns.Add(dc.Clone() as DataGridViewColumn);
                if (startRow >= dgv_org.Rows.Count)
                    return null;
                int lengthCopy = startRow + length;
                if (lengthCopy > dgv_org.Rows.Count)
                    lengthCopy = dgv_org.Rows.Count;
                DataGridViewRow row = new DataGridViewRow();
                for (int i = startRow; i < lengthCopy; i++)
                {
                    row = (DataGridViewRow)dgv_org.Rows[i].Clone();
                    int j = 0;
                    foreach (DataGridViewCell cell in dgv_org.Rows[i].Cells)
                    {
                        row.Cells[j].Value = cell.Value;
                        j++;
                    }
                    dgv_new.Rows.Add(row);
                }
                dgv_new.AllowUserToAddRows = false;
                dgv_new.Refresh();
            }
            catch (Exception ex)
            {
                string errolMessage = ex.Message;
            }

            return dgv_new;
        }

        /// <summary>
        /// Returns a copy of dgv_org in which the rows from startRow on are replaced by the rows of
        /// dgv_org1, so the row count stays the same. Example: 10 rows, 3 replacement rows and
        /// start 4 give rows 0–3, then the 3 new rows, then original rows 7–9. If the replacement
        /// would run past the end, only as many rows as fit are taken.
        /// </summary>
        private DataGridView ModifyDataGridView(DataGridView dgv_org, DataGridView dgv_org1, int startRow)
        {
            DataGridView dgv_new = new DataGridView();
            try
            {
                if (dgv_new.Columns.Count == 0)
                    foreach (DataGridViewColumn dc in dgv_org.Columns)
                        dgv_new.Columns.Add(dc.Clone() as DataGridViewColumn);
                if (startRow >= dgv_org.Rows.Count)
                    return null;
                int rowsToCollect = dgv_org1.RowCount;
                if (startRow + dgv_org1.RowCount > dgv_org.Rows.Count)
                {
                    rowsToCollect = dgv_org.Rows.Count - startRow;
                }
                DataGridViewRow row = null;
                for (int i = 0; i < startRow; i++)
                {
                    row = new DataGridViewRow();
                    row = (DataGridViewRow)dgv_org.Rows[i].Clone();
                    int j = 0;
                    foreach (DataGridViewCell cell in dgv_org.Rows[i].Cells)
                    {
                        row.Cells[j].Value = cell.Value;
                        j++;
                    }
                    dgv_new.Rows.Add(row);
                }
                for (int i = 0; i < rowsToCollect; i++)
                {
                    row = new DataGridViewRow();
                    row = (DataGridViewRow)dgv_org1.Rows[i].Clone();
                    int j = 0;
                    foreach (DataGridViewCell cell in dgv_org1.Rows[i].Cells)
                    {
                        row.Cells[j].Value = cell.Value;
                        j++;
                    }
                    dgv_new.Rows.Add(row);
                }
                for (int i = startRow + rowsToCollect; i < dgv_org.Rows.Count; i++)
                {
                    row = new DataGridViewRow();
                    row = (DataGridViewRow)dgv_org.Rows[i].Clone();
                    int j = 0;
                    foreach (DataGridViewCell cell in dgv_org.Rows[i].Cells)
                    {
                        row.Cells[j].Value = cell.Value;
                        j++;
                    }
                    dgv_new.Rows.Add(row);
                }
                dgv_new.AllowUserToAddRows = false;
                dgv_new.Refresh();
            }
            catch (Exception ex)
            {
                string errolMessage = ex.Message;
            }

            return dgv_new;
        }

        /// <summary>
        /// Sorts ascending when order is positive and descending otherwise, for both the main and
        /// the auxiliary column. If the auxiliary column is absent or filter_aux is null, only the
        /// main sort is done.
        /// </summary>
        public void Sort(int order, string filter_main, string filter_aux, bool isDiagnostics)
        {
            DataGridView dgv_new = null, dgv_copy = null;
            int counterStart = 0, counterRows = 1;
            try
            {
                int mainIndex = ColumnIndex(filter_main);
                if (mainIndex < 0)
                {
                    MessageBox.Show("No field '" + filter_main + "' in columns", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (GridTable.RowCount > 0)
                {
                    // Sorting a detached copy leaves the bound grid untouched; the result reaches
                    // the display only when Table is refilled.
                    dgv_new = CopyDataGridView(GridTable);
                    if (order > 0)
                    {
                        dgv_new.Sort(dgv_new.Columns[filter_main], ListSortDirection.Ascending);
                    }
                    else
                    {
                        dgv_new.Sort(dgv_new.Columns[filter_main], ListSortDirection.Descending);
                    }
                    if (filter_aux != null)
                    {
                        int auxIndex = ColumnIndex(dgv_new, filter_aux);
                        if (auxIndex >= 0)
                        {
                            string filterMainValue;
                            for (int i = 0; i < dgv_new.RowCount; i++)
                            {
                                // Cells are compared by their text, and a null cell counts as "",
                                // so null cells group together.
                                filterMainValue = (dgv_new.Rows[i].Cells[mainIndex].Value != null) ? dgv_new.Rows[i].Cells[mainIndex].Value.ToString() : "";
                                if (i > 0)
                                {
                                    string prevFilterMainValue = (dgv_new.Rows[i - 1].Cells[mainIndex].Value != null) ? dgv_new.Rows[i - 1].Cells[mainIndex].Value.ToString() : "";
                                    if (prevFilterMainValue == filterMainValue)
                                    {
                                        // counterRows counts the length of the current run of
                                        // equal values, and counterStart records where it began.
                                        // For main values A, B, B, B, C: at i=2 the run starts at
                                        // 1; at i=3 it reaches 3 rows; at i=4, C closes it, and
                                        // rows 1–3 are sorted by the auxiliary column.
                                        if (counterRows == 1)
                                        {
                                            counterStart = i - 1;
                                        }
                                        counterRows++;
                                    }
                                    if (prevFilterMainValue != filterMainValue || i == dgv_new.RowCount - 1)
                                    {
                                        // A run of equal main values is closed when a different
                                        // value follows it, or when it reaches the last row.
                                        if (counterRows > 1)
                                        {
                                            dgv_copy = CopyDataGridView(dgv_new, counterStart, counterRows);
                                            if (dgv_copy != null)
                                            {
                                                if (order > 0)
                                                {
                                                    dgv_copy.Sort(dgv_copy.Columns[filter_aux], ListSortDirection.Ascending);
                                                }
                                                else
                                                {
                                                    dgv_copy.Sort(dgv_copy.Columns[filter_aux], ListSortDirection.Descending);
                                                }
                                                // The spliced grid has the same row count as before,
                                                // so the loop index stays valid across the
                                                // replacement.
                                                dgv_new = ModifyDataGridView(dgv_new, dgv_copy, counterStart);
                                            }
                                        }
                                        counterStart = 0;
                                        counterRows = 1;
                                    }
                                }
                            }
                        }
                    }
                }
                // A null copy means the grid had no rows, and Table is left as it was.
                if (dgv_new == null)
                    return;
                // Each sorted row becomes a new record by reading known columns by header text. A
                // column that is missing or a cell that is null leaves that field at its default,
                // and a row with none of these values is dropped. A failed conversion throws and
                // is caught below.
                List<TuningTableRecord> listPreCarica = new List<TuningTableRecord>();
                for (int i = 0; i < dgv_new.RowCount; i++)
                {
                    TuningTableRecord newRecord = new TuningTableRecord();
                    bool availableData = false;
                    int index = ColumnIndex(dgv_new, "IsOL1fixed");
                    if (index >= 0)
                    {
                        if (dgv_new.Rows[i].Cells[index].Value != null)
                        {
                            newRecord.IsOL1fixed = Convert.ToInt32(dgv_new.Rows[i].Cells[index].Value);
                            availableData = true;
                        }
                    }
                    index = ColumnIndex(dgv_new, "IsOL2input");
                    if (index >= 0)
                    {
                        if (dgv_new.Rows[i].Cells[index].Value != null)
                        {
                            newRecord.IsOL2input = Convert.ToInt32(dgv_new.Rows[i].Cells[index].Value);
                            availableData = true;
                        }
                    }
                    index = ColumnIndex(dgv_new, "OL1mode");
                    if (index >= 0)
                    {
                        if (dgv_new.Rows[i].Cells[index].Value != null)
                        {
                            newRecord.OL1mode = dgv_new.Rows[i].Cells[index].Value.ToString();
                            availableData = true;
                        }
                    }
                    index = ColumnIndex(dgv_new, "Unit");
                    if (index >= 0)
                    {
                        if (dgv_new.Rows[i].Cells[index].Value != null)
                        {
                            newRecord.Unit = dgv_new.Rows[i].Cells[index].Value.ToString();
                            availableData = true;
                        }
                    }
                    index = ColumnIndex(dgv_new, "CFStart");
                    if (index >= 0)
                    {
                        if (dgv_new.Rows[i].Cells[index].Value != null)
                        {
                            newRecord.CFStart = Convert.ToDouble(dgv_new.Rows[i].Cells[index].Value);
                            availableData = true;
                        }
                    }
                    index = ColumnIndex(dgv_new, "CFStop");
                    if (index >= 0)
                    {
                        if (dgv_new.Rows[i].Cells[index].Value != null)
                        {
                            newRecord.CFStop = Convert.ToDouble(dgv_new.Rows[i].Cells[index].Value);
                            availableData = true;
                        }
                    }
                    index = ColumnIndex(dgv_new, "CFReference");
                    if (index >= 0)
                    {
                        if (dgv_new.Rows[i].Cells[index].Value != null)
                        {
                            newRecord.CFReference = Convert.ToDouble(dgv_new.Rows[i].Cells[index].Value);
                            availableData = true;
                        }
                    }
                    index = ColumnIndex(dgv_new, "IF1");
                    if (index >= 0)
                    {
                        if (dgv_new.Rows[i].Cells[index].Value != null)
                        {
                            newRecord.IF1 = Convert.ToDouble(dgv_new.Rows[i].Cells[index].Value);
                            availableData = true;
                        }
                    }
                    index = ColumnIndex(dgv_new, "IF2");
                    if (index >= 0)
                    {
                        if (dgv_new.Rows[i].Cells[index].Value != null)
                        {
                            newRecord.IF2 = Convert.ToDouble(dgv_new.Rows[i].Cells[index].Value);
                            availableData = true;
                        }
                    }
                    index = ColumnIndex(dgv_new, "OLF2");
                    if (index >= 0)
                    {
                        if (dgv_new.Rows[i].Cells[index].Value != null)
                        {
                            newRecord.OLF2 = Convert.ToDouble(dgv_new.Rows[i].Cells[index].Value);
                            availableData = true;
                        }
                    }
                    index = ColumnIndex(dgv_new, "SwapIQ");
                    if (index >= 0)
                    {
                        if (dgv_new.Rows[i].Cells[index].Value != null)
                        {
                            newRecord.SwapIQ = Convert.ToInt16(dgv_new.Rows[i].Cells[index].Value);
                            availableData = true;
                        }
                    }
                    index = ColumnIndex(dgv_new, "SignOL1");
                    if (index >= 0)
                    {
                        if (dgv_new.Rows[i].Cells[index].Value != null)
                        {
                            newRecord.SignOL1 = Convert.ToInt16(dgv_new.Rows[i].Cells[index].Value);
                            availableData = true;
                        }
                    }
                    index = ColumnIndex(dgv_new, "SignOL2");
                    if (index >= 0)
                    {
                        if (dgv_new.Rows[i].Cells[index].Value != null)
                        {
                            newRecord.SignOL2 = Convert.ToInt16(dgv_new.Rows[i].Cells[index].Value);
                            availableData = true;
                        }
                    }
                    if (availableData)
                        listPreCarica.Add(newRecord);
                }
                // Table is refilled only when at least one record was built. BindingList raises
                // change events, which the bound grid follows.
                if (listPreCarica.Count > 0)
                {
                    Table.Clear();
                    for (int i = 0; i < listPreCarica.Count; i++)
                        Table.Add(listPreCarica[i]);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
