// Stand-in for Word automation (Microsoft.Office.Interop.Word), a host program that does not
// exist here. It holds the text and the tables it is given and SaveAs2 writes them as plain
// text: the text, then each table a row a line with the cells separated by tabs. Only the
// members the reports' export calls are here.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Word
{
    public class Application
    {
        public Documents Documents { get; } = new Documents();
        public bool Visible { get; set; }

        public void Quit()
        {
        }
    }

    public class Documents
    {
        public Document Add()
        {
            return new Document();
        }
    }

    public class Document
    {
        public Range Content { get; } = new Range();
        public Tables Tables { get; } = new Tables();

        public void SaveAs2(string file)
        {
            List<string> lines = new List<string> { Content.Text };
            foreach (Table table in Tables.Items)
                for (int r = 1; r <= table.Rows; r++)
                    lines.Add(string.Join("\t", Enumerable.Range(1, table.Columns).Select(c => table.Cell(r, c).Range.Text)));
            File.WriteAllLines(file, lines);
        }

        public void Close()
        {
        }
    }

    public class Range
    {
        public string Text { get; set; } = "";
    }

    public class Tables
    {
        internal readonly List<Table> Items = new List<Table>();

        public Table Add(Range range, int rows, int columns)
        {
            Table table = new Table(rows, columns);
            Items.Add(table);
            return table;
        }
    }

    public class Table
    {
        readonly Cell[,] _cells;
        public int Rows { get; }
        public int Columns { get; }

        internal Table(int rows, int columns)
        {
            Rows = rows;
            Columns = columns;
            _cells = new Cell[rows, columns];
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < columns; c++)
                    _cells[r, c] = new Cell();
        }

        /// <summary>
        /// Both from 1.
        /// </summary>
        public Cell Cell(int row, int column)
        {
            return _cells[row - 1, column - 1];
        }
    }

    public class Cell
    {
        public Range Range { get; } = new Range();
    }
}
