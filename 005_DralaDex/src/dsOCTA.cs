// Typed DataSet dsOCTA, in the form the dataset designer generates from dsOCTA.xsd (not in the
// sources), limited to the tables and columns the program uses. dsViewIHC and viewIHCSub are
// filled from the views: their leading columns are declared here (LAC, MainCH, ... and VER as
// strings, because the grid writes "-" into them) and Fill adds the other view columns after them.
namespace DralaDex
{
    using System;
    using System.ComponentModel;
    using System.Data;

    [DesignerCategory("code")]
    [ToolboxItem(true)]
    [System.Xml.Serialization.XmlRoot("dsOCTA")]
    public partial class dsOCTA : DataSet
    {
        private dsViewIHCDataTable tabledsViewIHC;
        private viewIHCSubDataTable tableviewIHCSub;
        private dtImageViewerDataTable tabledtImageViewer;
        private dtAntenneDataTable tabledtAntenne;

        public dsOCTA()
        {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public dsViewIHCDataTable dsViewIHC
        {
            get { return this.tabledsViewIHC; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public viewIHCSubDataTable viewIHCSub
        {
            get { return this.tableviewIHCSub; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public dtImageViewerDataTable dtImageViewer
        {
            get { return this.tabledtImageViewer; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public dtAntenneDataTable dtAntenne
        {
            get { return this.tabledtAntenne; }
        }

        private void InitClass()
        {
            this.DataSetName = "dsOCTA";
            this.Namespace = "http://tempuri.org/dsOCTA.xsd";
            this.EnforceConstraints = true;
            this.tabledsViewIHC = new dsViewIHCDataTable();
            base.Tables.Add(this.tabledsViewIHC);
            this.tableviewIHCSub = new viewIHCSubDataTable();
            base.Tables.Add(this.tableviewIHCSub);
            this.tabledtImageViewer = new dtImageViewerDataTable();
            base.Tables.Add(this.tabledtImageViewer);
            this.tabledtAntenne = new dtAntenneDataTable();
            base.Tables.Add(this.tabledtAntenne);
        }

        private static void AddColumns(DataTable table, Type type, params string[] names)
        {
            foreach (string name in names)
                table.Columns.Add(new DataColumn(name, type, null, MappingType.Element));
        }

        public partial class dsViewIHCDataTable : TypedTableBase<dsViewIHCRow>
        {
            public dsViewIHCDataTable()
            {
                this.TableName = "dsViewIHC";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected override DataTable CreateInstance() { return new dsViewIHCDataTable(); }
            protected override Type GetRowType() { return typeof(dsViewIHCRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new dsViewIHCRow(builder); }

            private void InitClass()
            {
                // Same order as the first columns of viewIHC, so the grid keeps the view's order.
                AddColumns(this, typeof(long), "ID", "Frequency");
                AddColumns(this, typeof(double), "CP");
                AddColumns(this, typeof(string), "VER", "LAC", "MainCH", "DLfrequency", "ULfrequency", "MCC", "MNC", "FN", "MN");
            }
        }

        public partial class viewIHCSubDataTable : TypedTableBase<viewIHCSubRow>
        {
            public viewIHCSubDataTable()
            {
                this.TableName = "viewIHCSub";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected override DataTable CreateInstance() { return new viewIHCSubDataTable(); }
            protected override Type GetRowType() { return typeof(viewIHCSubRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new viewIHCSubRow(builder); }

            private void InitClass()
            {
                AddColumns(this, typeof(long), "ID");
                AddColumns(this, typeof(double), "MaxCP");
            }
        }

        // Column order of clsImageViewer: the callers add rows as { idProgetti, pathImage, note, degree }.
        public partial class dtImageViewerDataTable : TypedTableBase<dtImageViewerRow>
        {
            public dtImageViewerDataTable()
            {
                this.TableName = "dtImageViewer";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected override DataTable CreateInstance() { return new dtImageViewerDataTable(); }
            protected override Type GetRowType() { return typeof(dtImageViewerRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new dtImageViewerRow(builder); }

            private void InitClass()
            {
                AddColumns(this, typeof(long), "idProgetti");
                AddColumns(this, typeof(string), "pathImage", "note");
                AddColumns(this, typeof(int), "degree");
            }
        }

        // Column order of clsANTreport: the callers add rows as { idProgetti, Antenne, nAnt }.
        public partial class dtAntenneDataTable : TypedTableBase<dtAntenneRow>
        {
            public dtAntenneDataTable()
            {
                this.TableName = "dtAntenne";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected override DataTable CreateInstance() { return new dtAntenneDataTable(); }
            protected override Type GetRowType() { return typeof(dtAntenneRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new dtAntenneRow(builder); }

            private void InitClass()
            {
                AddColumns(this, typeof(long), "idProgetti");
                AddColumns(this, typeof(string), "Antenne");
                AddColumns(this, typeof(short), "nAnt");
            }
        }

        public partial class dsViewIHCRow : DataRow
        {
            internal dsViewIHCRow(DataRowBuilder rb) : base(rb) { }
        }

        public partial class viewIHCSubRow : DataRow
        {
            internal viewIHCSubRow(DataRowBuilder rb) : base(rb) { }
        }

        public partial class dtImageViewerRow : DataRow
        {
            internal dtImageViewerRow(DataRowBuilder rb) : base(rb) { }
        }

        public partial class dtAntenneRow : DataRow
        {
            internal dtAntenneRow(DataRowBuilder rb) : base(rb) { }
        }
    }
}
