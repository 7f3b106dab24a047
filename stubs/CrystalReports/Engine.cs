// Stand-in for Crystal Reports (CrystalDecisions.CrystalReports.Engine), not a renderer: no .rpt
// layout is read or drawn. A report holds the tables and subreports its class declares, keeps the
// data source set on each, and Describe() lists them as plain text for CrystalReportViewer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : Component
    {
        readonly Database database = new Database();
        readonly Subreports subreports = new Subreports();
        readonly ReportDefinition reportDefinition = new ReportDefinition();
        string name;

        public Database Database { get { return database; } }
        public Subreports Subreports { get { return subreports; } }
        public ReportDefinition ReportDefinition { get { return reportDefinition; } }

        // As for a subreport bound to one DataTable: the source goes to its first table.
        public void SetDataSource(object dataSource)
        {
            database.Tables[0].SetDataSource(dataSource);
        }

        // Report classes declare here, in index order, what their .rpt file would hold.
        protected void AddTable(string tableName)
        {
            database.Tables.list.Add(new Table(tableName));
        }

        protected void AddSubreport(string subreportName, params string[] tableNames)
        {
            ReportDocument sub = new ReportDocument();
            sub.name = subreportName;
            foreach (string t in tableNames) sub.AddTable(t);
            subreports.list.Add(sub);
        }

        internal string Describe()
        {
            StringBuilder sb = new StringBuilder();
            ReportClass rc = this as ReportClass;
            sb.AppendLine("Report " + (rc != null ? rc.ResourceName : name) + "  (Crystal Reports stand-in: data only, no layout)");
            Describe(sb, "");
            return sb.ToString();
        }

        void Describe(StringBuilder sb, string indent)
        {
            for (int i = 0; i < database.Tables.list.Count; i++)
                database.Tables.list[i].Describe(sb, indent, i);
            for (int i = 0; i < subreports.list.Count; i++)
            {
                sb.AppendLine().AppendLine(indent + "Subreport " + i + ": " + subreports.list[i].name);
                subreports.list[i].Describe(sb, indent + "    ");
            }
        }
    }

    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }
        public virtual bool NewGenerator { get; set; }
        public virtual string FullResourceName { get; set; }
    }

    public class Database
    {
        readonly Tables tables = new Tables();
        public Tables Tables { get { return tables; } }
    }

    public class Tables
    {
        internal readonly List<Table> list = new List<Table>();
        public Table this[int index] { get { return list[index]; } }
    }

    public class Table
    {
        readonly string name;
        object source;

        internal Table(string tableName) { name = tableName; }

        public void SetDataSource(object dataSource) { source = dataSource; }

        // Columns and rows of a DataTable, or the public properties of each item of a list
        // (fields are not seen, as in .NET object data binding).
        internal void Describe(StringBuilder sb, string indent, int index)
        {
            sb.AppendLine().Append(indent + "Table " + index + ": " + name);
            List<string> heads = new List<string>();
            List<string[]> rows = new List<string[]>();
            DataTable dt = source as DataTable;
            if (dt != null)
            {
                heads.AddRange(dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                foreach (DataRow r in dt.Rows)
                    if (r.RowState != DataRowState.Deleted)
                        rows.Add(r.ItemArray.Select(v => Convert.ToString(v)).ToArray());
            }
            else if (source is IEnumerable)
            {
                PropertyInfo[] props = null;
                foreach (object item in (IEnumerable)source)
                {
                    if (props == null)
                    {
                        props = item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0).ToArray();
                        heads.AddRange(props.Select(p => p.Name));
                    }
                    rows.Add(props.Select(p => Convert.ToString(p.GetValue(item, null))).ToArray());
                }
            }
            if (source == null)
            {
                sb.AppendLine(" - no data source set");
                return;
            }
            sb.AppendLine(" (" + rows.Count + " rows)");
            if (heads.Count > 0) sb.AppendLine(indent + string.Join(" | ", heads));
            foreach (string[] r in rows) sb.AppendLine(indent + string.Join(" | ", r));
        }
    }

    public class Subreports
    {
        internal readonly List<ReportDocument> list = new List<ReportDocument>();
        public ReportDocument this[int index] { get { return list[index]; } }
    }

    // No layout is loaded, so a report has no sections.
    public class ReportDefinition
    {
        readonly Sections sections = new Sections();
        public Sections Sections { get { return sections; } }
    }

    public class Sections
    {
        readonly List<Section> list = new List<Section>();
        public Section this[int index] { get { return list[index]; } }
    }

    public class Section
    {
    }
}
