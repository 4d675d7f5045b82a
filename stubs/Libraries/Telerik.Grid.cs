// Stand-in for the Telerik WinForms grid and its Excel export (not available), namespaces
// Telerik.WinControls.UI and Telerik.WinControls.UI.Export: RadGridView wraps a read-only
// DataGridView whose rows come from DataSource (each cell takes the item's property named like the
// column's FieldName, compared ignoring case); ExportToExcelML writes the header texts and rows
// as an Excel 2003 XML Spreadsheet (SpreadsheetML).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Telerik.WinControls.UI
{
    public enum GridViewAutoSizeColumnsMode { None, Fill }

    public class GridViewColumn
    {
        private string headerText;

        internal RadGridView Owner;

        public string Name { get; set; }

        public string HeaderText
        {
            get { return headerText ?? Name; }
            set { headerText = value; Owner?.ShowRows(); }
        }
    }

    public class GridViewDataColumn : GridViewColumn
    {
        public GridViewDataColumn() { }
        public GridViewDataColumn(string fieldName) : this(fieldName, fieldName) { }
        public GridViewDataColumn(string uniqueName, string fieldName) { Name = uniqueName; FieldName = fieldName; }

        /// <summary>Name of the data item's property shown in this column (case ignored).</summary>
        public string FieldName { get; set; }
    }

    public class GridViewColumnCollection : IEnumerable<GridViewDataColumn>
    {
        private readonly List<GridViewDataColumn> columns = new List<GridViewDataColumn>();
        private readonly RadGridView owner;

        internal GridViewColumnCollection(RadGridView owner) { this.owner = owner; }

        public int Count { get { return columns.Count; } }
        public GridViewDataColumn this[int index] { get { return columns[index]; } }

        public GridViewDataColumn this[string name]
        {
            get { return columns.FirstOrDefault(c => c.Name == name) ?? columns.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public void Add(GridViewDataColumn column)
        {
            column.Owner = owner;
            columns.Add(column);
            owner.Rebind();
        }

        public void AddRange(params GridViewDataColumn[] items)
        {
            foreach (var column in items) { column.Owner = owner; columns.Add(column); }
            owner.Rebind();
        }

        public bool Remove(GridViewDataColumn column)
        {
            bool removed = columns.Remove(column);
            if (removed) owner.Rebind();
            return removed;
        }

        public void Clear() { columns.Clear(); owner.Rebind(); }

        public IEnumerator<GridViewDataColumn> GetEnumerator() { return columns.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class GridViewCellInfo
    {
        internal GridViewCellInfo(GridViewColumn column, object value) { ColumnInfo = column; Value = value; }
        public GridViewColumn ColumnInfo { get; }
        public object Value { get; set; }
    }

    public class GridViewCellInfoCollection : IEnumerable<GridViewCellInfo>
    {
        private readonly List<GridViewCellInfo> cells;

        internal GridViewCellInfoCollection(List<GridViewCellInfo> cells) { this.cells = cells; }

        public int Count { get { return cells.Count; } }
        public GridViewCellInfo this[int index] { get { return cells[index]; } }
        public GridViewCellInfo this[string columnName] { get { return cells.FirstOrDefault(c => c.ColumnInfo.Name == columnName); } }

        public IEnumerator<GridViewCellInfo> GetEnumerator() { return cells.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>One data row: the bound item and one cell per column.</summary>
    public class GridViewDataRowInfo
    {
        internal GridViewDataRowInfo(object item, List<GridViewCellInfo> cells)
        {
            DataBoundItem = item;
            Cells = new GridViewCellInfoCollection(cells);
        }

        public object DataBoundItem { get; }
        public GridViewCellInfoCollection Cells { get; }
    }

    public class GridViewRowCollection : IEnumerable<GridViewDataRowInfo>
    {
        internal readonly List<GridViewDataRowInfo> List = new List<GridViewDataRowInfo>();

        public int Count { get { return List.Count; } }
        public GridViewDataRowInfo this[int index] { get { return List[index]; } }

        public IEnumerator<GridViewDataRowInfo> GetEnumerator() { return List.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Grid-wide settings: new-row line and column sizing.</summary>
    public class GridViewTemplate : ISupportInitialize
    {
        private readonly DataGridView grid;

        internal GridViewTemplate(DataGridView grid) { this.grid = grid; }

        public bool AllowAddNewRow
        {
            get { return grid.AllowUserToAddRows; }
            set { grid.AllowUserToAddRows = value; }
        }

        public GridViewAutoSizeColumnsMode AutoSizeColumnsMode
        {
            get { return grid.AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.Fill ? GridViewAutoSizeColumnsMode.Fill : GridViewAutoSizeColumnsMode.None; }
            set { grid.AutoSizeColumnsMode = value == GridViewAutoSizeColumnsMode.Fill ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A grid showing Columns x Rows; Rows are built from DataSource.</summary>
    public class RadGridView : Panel, ISupportInitialize
    {
        private readonly DataGridView grid;
        private object dataSource;
        private bool alternating;

        public RadGridView()
        {
            RootElement = new RootRadElement(this);
            grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                BackgroundColor = SystemColors.Window,
            };
            Controls.Add(grid);
            Columns = new GridViewColumnCollection(this);
            Rows = new GridViewRowCollection();
            MasterGridViewTemplate = new GridViewTemplate(grid);
        }

        public string ThemeName { get; set; }
        public RootRadElement RootElement { get; }
        public GridViewColumnCollection Columns { get; }
        public GridViewRowCollection Rows { get; }
        public GridViewTemplate MasterGridViewTemplate { get; }

        public bool ReadOnly
        {
            get { return grid.ReadOnly; }
            set { grid.ReadOnly = value; }
        }

        public bool EnableAlternatingRowColor
        {
            get { return alternating; }
            set
            {
                alternating = value;
                grid.AlternatingRowsDefaultCellStyle.BackColor = value ? Color.FromArgb(235, 238, 245) : Color.Empty;
            }
        }

        /// <summary>Any enumerable of items (or a DataTable / DataView); one row per item.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; Rebind(); }
        }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Rebuilds Rows from DataSource and Columns, then shows them.</summary>
        internal void Rebind()
        {
            Rows.List.Clear();
            IEnumerable items = dataSource as IEnumerable;
            if (dataSource is IListSource listSource) items = listSource.GetList();
            if (items != null && !(dataSource is string))
            {
                foreach (object item in items)
                {
                    if (item == null) continue;
                    var cells = Columns.Select(c => new GridViewCellInfo(c, ValueOf(item, c.FieldName))).ToList();
                    Rows.List.Add(new GridViewDataRowInfo(item, cells));
                }
            }
            ShowRows();
        }

        /// <summary>The value of the item's property named field (exact name first, then ignoring case).</summary>
        private static object ValueOf(object item, string field)
        {
            if (string.IsNullOrEmpty(field)) return null;
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(item);
            PropertyDescriptor property = properties.Find(field, false) ?? properties.Find(field, true);
            return property?.GetValue(item);
        }

        internal void ShowRows()
        {
            grid.SuspendLayout();
            grid.Rows.Clear();
            grid.Columns.Clear();
            foreach (GridViewDataColumn column in Columns)
            {
                grid.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = column.Name,
                    HeaderText = column.HeaderText,
                    ValueType = typeof(object),
                });
            }
            if (grid.Columns.Count > 0)
            {
                foreach (GridViewDataRowInfo row in Rows)
                    grid.Rows.Add(row.Cells.Select(c => c.Value).ToArray());
            }
            grid.ResumeLayout();
        }
    }
}

namespace Telerik.WinControls.UI.Export
{
    public enum SummariesOption { ExportAll, ExportOnlyTop, ExportOnlyBottom, DoNotExport }

    /// <summary>Largest number of rows of one worksheet (header row included).</summary>
    public enum ExcelMaxRows { _65536 = 65536, _1048576 = 1048576 }

    /// <summary>Writes a RadGridView as an Excel 2003 XML Spreadsheet.</summary>
    public class ExportToExcelML
    {
        private const string SpreadsheetNs = "urn:schemas-microsoft-com:office:spreadsheet";
        private readonly RadGridView grid;

        public ExportToExcelML(RadGridView grid) { this.grid = grid; }

        /// <summary>Kept for callers; the stand-in grid has no summary rows.</summary>
        public SummariesOption SummariesExportOption { get; set; }
        public ExcelMaxRows SheetMaxRows { get; set; } = ExcelMaxRows._65536;
        /// <summary>When true the header row is written bold.</summary>
        public bool ExportVisualSettings { get; set; }
        /// <summary>Worksheets are named SheetName + 1, 2, ...</summary>
        public string SheetName { get; set; } = "Sheet";

        /// <summary>Writes the header texts and every row's cell values to fileName.</summary>
        public void RunExport(string fileName)
        {
            var settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
            List<GridViewDataColumn> columns = grid.Columns.ToList();
            List<GridViewDataRowInfo> rows = grid.Rows.ToList();
            int rowsPerSheet = Math.Max(1, (int)SheetMaxRows - 1);

            using (XmlWriter w = XmlWriter.Create(fileName, settings))
            {
                w.WriteStartDocument();
                w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                w.WriteStartElement(string.Empty, "Workbook", SpreadsheetNs);
                w.WriteAttributeString("xmlns", "o", null, "urn:schemas-microsoft-com:office:office");
                w.WriteAttributeString("xmlns", "x", null, "urn:schemas-microsoft-com:office:excel");
                w.WriteAttributeString("xmlns", "ss", null, SpreadsheetNs);
                w.WriteAttributeString("xmlns", "html", null, "http://www.w3.org/TR/REC-html40");

                w.WriteStartElement(string.Empty, "Styles", SpreadsheetNs);
                w.WriteStartElement(string.Empty, "Style", SpreadsheetNs);
                w.WriteAttributeString("ss", "ID", SpreadsheetNs, "Header");
                w.WriteStartElement(string.Empty, "Font", SpreadsheetNs);
                w.WriteAttributeString("ss", "Bold", SpreadsheetNs, ExportVisualSettings ? "1" : "0");
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();

                int sheet = 0, next = 0;
                do
                {
                    sheet++;
                    w.WriteStartElement(string.Empty, "Worksheet", SpreadsheetNs);
                    w.WriteAttributeString("ss", "Name", SpreadsheetNs, SheetName + sheet.ToString(CultureInfo.InvariantCulture));
                    w.WriteStartElement(string.Empty, "Table", SpreadsheetNs);

                    w.WriteStartElement(string.Empty, "Row", SpreadsheetNs);
                    foreach (GridViewDataColumn column in columns)
                        WriteCell(w, column.HeaderText, "Header");
                    w.WriteEndElement();

                    int end = Math.Min(rows.Count, next + rowsPerSheet);
                    for (; next < end; next++)
                    {
                        w.WriteStartElement(string.Empty, "Row", SpreadsheetNs);
                        foreach (GridViewCellInfo cell in rows[next].Cells)
                            WriteCell(w, cell.Value, null);
                        w.WriteEndElement();
                    }

                    w.WriteEndElement(); // Table
                    w.WriteEndElement(); // Worksheet
                }
                while (next < rows.Count);

                w.WriteEndElement(); // Workbook
                w.WriteEndDocument();
            }
        }

        private static void WriteCell(XmlWriter w, object value, string style)
        {
            w.WriteStartElement(string.Empty, "Cell", SpreadsheetNs);
            if (style != null) w.WriteAttributeString("ss", "StyleID", SpreadsheetNs, style);
            if (value != null)
            {
                bool number = value is byte || value is sbyte || value is short || value is ushort || value is int
                    || value is uint || value is long || value is ulong || value is float || value is double || value is decimal;
                w.WriteStartElement(string.Empty, "Data", SpreadsheetNs);
                w.WriteAttributeString("ss", "Type", SpreadsheetNs, number ? "Number" : "String");
                string text = number ? Convert.ToString(value, CultureInfo.InvariantCulture) : value.ToString();
                w.WriteString(new string(text.Where(XmlConvert.IsXmlChar).ToArray()));
                w.WriteEndElement();
            }
            w.WriteEndElement();
        }
    }
}
