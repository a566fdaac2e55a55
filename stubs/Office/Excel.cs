// Stand-in for Excel automation (Microsoft.Office.Interop.Excel), a host program that does not
// exist here. It holds the cells it is given and SaveAs writes them as plain text, a row a line
// with the cells separated by tabs. Only the members the reports' export calls are here.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();
        public bool Visible { get; set; }

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        public Workbook Add()
        {
            return new Workbook();
        }
    }

    public class Workbook
    {
        public Worksheet ActiveSheet { get; } = new Worksheet();

        public void SaveAs(string file)
        {
            Dictionary<int, Dictionary<int, object>> cells = ActiveSheet.Cells.Values;
            int columns = cells.Count == 0 ? 0 : cells.Values.Max(r => r.Keys.Max());
            File.WriteAllLines(file, Enumerable.Range(1, cells.Count == 0 ? 0 : cells.Keys.Max()).Select(r =>
                string.Join("\t", Enumerable.Range(1, columns).Select(c =>
                    cells.ContainsKey(r) && cells[r].ContainsKey(c) ? cells[r][c] : ""))));
        }

        public void Close()
        {
        }
    }

    public class Worksheet
    {
        public Cells Cells { get; } = new Cells();
    }

    /// <summary>
    /// Cells[row, column], both from 1.
    /// </summary>
    public class Cells
    {
        internal readonly Dictionary<int, Dictionary<int, object>> Values = new Dictionary<int, Dictionary<int, object>>();

        public object this[int row, int column]
        {
            get
            {
                Dictionary<int, object> r;
                object value;
                return Values.TryGetValue(row, out r) && r.TryGetValue(column, out value) ? value : null;
            }
            set
            {
                if (!Values.ContainsKey(row))
                    Values[row] = new Dictionary<int, object>();
                Values[row][column] = value;
            }
        }
    }
}
