using System;
using System.Data;
using System.Reflection;

namespace MultiLayoutTool
{
    /// <summary>
    /// Typed DataSet of a template file: the templates, their sites, the parties of each site and
    /// the layout of each party (its arrangement and the source of each cell). It is read and
    /// written with the DataSet's own ReadXml / WriteXml.
    /// </summary>
    public class templatesDataSet : DataSet
    {
        public Table<templateRow> template = new Table<templateRow>("template", "TemplateID", "Template", "Description", "Generic");
        public Table<siteRow> site = new Table<siteRow>("site", "SiteID", "TemplateID", "Site", "Type");
        public Table<partylayoutRow> partylayout = new Table<partylayoutRow>("partylayout", "LayoutID", "ArrangementType");
        public Table<partyRow> party = new Table<partyRow>("party", "SiteID", "Party", "Codec", "LayoutID");

        public templatesDataSet()
        {
            DataSetName = "templatesDataSet";
            for (int i = 1; i <= 16; i++)
            {
                partylayout.Columns.Add("CellSource" + i);
            }
            template.Columns["Generic"].DataType = typeof(bool);
            // Each new template, site and layout row gets the next free ID.
            foreach (DataColumn id in new DataColumn[] { template.Columns[0], site.Columns[0], partylayout.Columns[0] })
            {
                id.AutoIncrement = true;
                id.AutoIncrementSeed = 1;
            }
            Tables.Add(template);
            Tables.Add(site);
            Tables.Add(partylayout);
            Tables.Add(party);
            Relations.Add("partylayout_party", partylayout.Columns["LayoutID"], party.Columns["LayoutID"]);
        }

        /// <summary>
        /// A table whose rows are of type R. The columns ending in "ID" are integers, the others
        /// strings.
        /// </summary>
        public class Table<R> : DataTable where R : DataRow
        {
            public Table() { }

            public Table(string name, params string[] columns) : base(name)
            {
                foreach (string column in columns)
                {
                    Columns.Add(column, column.EndsWith("ID") ? typeof(int) : typeof(string));
                }
            }

            protected override Type GetRowType()
            {
                return typeof(R);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return (DataRow)Activator.CreateInstance(typeof(R), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new object[] { builder }, null);
            }
        }

        public class templateRow : DataRow
        {
            internal templateRow(DataRowBuilder rb) : base(rb) { }
            public int TemplateID { get { return (int)this["TemplateID"]; } }
            public string Template { get { return this["Template"].ToString(); } }
            public string Description { get { return this["Description"].ToString(); } }
        }

        public class siteRow : DataRow
        {
            internal siteRow(DataRowBuilder rb) : base(rb) { }
            public int SiteID { get { return (int)this["SiteID"]; } }
            public string Site { get { return this["Site"].ToString(); } }
            public string Type { get { return this["Type"].ToString(); } }
        }

        public class partyRow : DataRow
        {
            internal partyRow(DataRowBuilder rb) : base(rb) { }
            public string Party { get { return this["Party"].ToString(); } }
            public string Codec { get { return this["Codec"].ToString(); } }
        }

        public class partylayoutRow : DataRow
        {
            internal partylayoutRow(DataRowBuilder rb) : base(rb) { }
            public string ArrangementType { get { return this["ArrangementType"].ToString(); } }
        }
    }
}
