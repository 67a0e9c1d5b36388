// Stand-in for Microsoft.Office.Interop.Excel. Excel is an outside host program and no package
// registry serves its interop assembly, so this holds only the types and members that
// Konfiguration.cs uses: an application with its sheets, the active sheet and its cells.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks();
            Sheets = new Sheets();
        }

        public Workbooks Workbooks { get; private set; }

        public Sheets Sheets { get; private set; }

        /// <summary>The cells of the active sheet, indexed [row, column] from 1.</summary>
        public Range Cells { get { return Worksheet.active.Cells; } }
    }

    public class Workbooks
    {
    }

    public class Sheets
    {
        internal List<Worksheet> items = new List<Worksheet>();

        /// <summary>Sheet number Index, counted from 1 as in Excel.</summary>
        public object get_Item(object Index)
        {
            return items[(int)Index - 1];
        }
    }

    public class Worksheet
    {
        /// <summary>The sheet last activated: Excel runs one application with one active sheet.</summary>
        internal static Worksheet active;

        public Worksheet()
        {
            Cells = new Range();
        }

        public string Name { get; set; }

        public Range Cells { get; private set; }

        public void Activate()
        {
            active = this;
        }
    }

    public class Range
    {
        private Dictionary<string, Range> cells = new Dictionary<string, Range>();

        public object Value2 { get; set; }

        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                string key = RowIndex + "," + ColumnIndex;
                if (!cells.ContainsKey(key)) cells[key] = new Range();
                return cells[key];
            }
        }
    }
}
