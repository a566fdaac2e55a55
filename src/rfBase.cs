/*
 * Report windows share one export and print path through this base. An export button calls
 * _export, which asks for a file and hands the path to the command center under a name built from
 * the report name plus a constant. The matching CMD_ handler then writes through _write, which
 * turns any failure into a message box. Those command names exist only between the Shown and
 * FormClosed events. A subclass must fill _table, _Row, _Column and _textBox before any export or
 * print runs. Printing keeps its position in _printLine from one page event to the next.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;

namespace LanviRio
{
    /// <summary>
    /// Base of the report windows. A report fills _table (rows by columns, null cells allowed) and
    /// writes the same figures, formatted, into _textBox. CSV, Excel and Word export _table; TXT
    /// and print use the text. Each export asks where to save, then runs as a command named after
    /// the report, so a replay can drive it.
    /// </summary>
    public class rfBase : Form
    {
        /// <summary>
        /// Indexed [row, column]. Exports read rows 0 to _Row-1 and columns 0 to _Column-1 only, so
        /// those counts must stay within the array's bounds.
        /// </summary>
        protected string[,] _table;
        protected int _Row;
        protected int _Column;
        protected int lineCount;
        /// <summary>
        /// The report's header line, repeated on each printed page; null in the matrix report.
        /// </summary>
        protected string sHeader;
        protected TextBox _textBox;
        /// <summary>
        /// When true, printed pages after the first do not repeat sHeader.
        /// </summary>
        protected bool _IsMatrix;

        readonly string _name;
        /// <summary>
        /// Index of the next text line to print. It is kept across PrintPage calls so each page
        /// continues where the last one stopped.
        /// </summary>
        int _printLine;

        public rfBase(string name)
        {
            _name = name;
            // Registering on Shown rather than here, and removing on close, keeps the command
            // names live only while this window is open.
            Shown += (s, e) => _registerCommands();
            FormClosed += (s, e) => _unregisterCommands();
        }

        string _cell(int row, int col)
        {
            // Null cells become empty strings, so CSV, Excel and Word never receive null.
            return _table[row, col] ?? "";
        }

        /// <summary>
        /// Asks where to save and runs the export command with the chosen file.
        /// </summary>
        void _export(string command, string filter, string extension)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = filter;
            dlg.FileName = _name + extension;
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The chosen path is the one string parameter that each handler reads as argus[0].
            CmdCenter.RunCmd(_name + command, dlg.FileName);
        }

        protected void _ExportTxt()
        {
            _export(CMD_EXPORT_TXT, "Text File (*.txt)|*.txt", ".txt");
        }

        protected void _ExportCsv()
        {
            _export(CMD_EXPORT_CSV, "CSV File (*.csv)|*.csv", ".csv");
        }

        protected void _ExportExcel()
        {
            _export(CMD_EXPORT_EXCEL, "Excel Workbook (*.xlsx)|*.xlsx", ".xlsx");
        }

        protected void _ExportWord()
        {
            _export(CMD_EXPORT_WORD, "Word Document (*.docx)|*.docx", ".docx");
        }

        const string CMD_EXPORT_TXT = "_ExportTxt";
        void CMD_ExportTxt(object[] argus)
        {
            // TXT saves the formatted text box exactly as shown, not _table.
            _write((string)argus[0], () => File.WriteAllText((string)argus[0], _textBox.Text));
        }

        const string CMD_EXPORT_CSV = "_ExportCsv";
        /// <summary>
        /// A row a line; a cell with a comma or a quote is quoted.
        /// </summary>
        void CMD_ExportCsv(object[] argus)
        {
            _write((string)argus[0], () => File.WriteAllLines((string)argus[0], Enumerable.Range(0, _Row).Select(r =>
                string.Join(",", Enumerable.Range(0, _Column).Select(c =>
                {
                    string cell = _cell(r, c);
                    // Only commas and quotes trigger quoting, with inner quotes doubled. For
                    // example, a,"b" is written as "a,""b""".
                    return cell.IndexOfAny(new[] { ',', '"' }) < 0 ? cell : "\"" + cell.Replace("\"", "\"\"") + "\"";
                })))));
        }

        const string CMD_EXPORT_EXCEL = "_ExportExcel";
        void CMD_ExportExcel(object[] argus)
        {
            _write((string)argus[0], () =>
            {
                Excel.Application excel = new Excel.Application();
                Excel.Workbook book = excel.Workbooks.Add();
                // Excel cells are 1-based, hence r + 1 and c + 1.
                for (int r = 0; r < _Row; r++)
                    for (int c = 0; c < _Column; c++)
                        book.ActiveSheet.Cells[r + 1, c + 1] = _cell(r, c);
                book.SaveAs((string)argus[0]);
                book.Close();
                excel.Quit();
            });
        }

        const string CMD_EXPORT_WORD = "_ExportWord";
        /// <summary>
        /// The report's title, then its table.
        /// </summary>
        void CMD_ExportWord(object[] argus)
        {
            _write((string)argus[0], () =>
            {
                Word.Application word = new Word.Application();
                Word.Document doc = word.Documents.Add();
                // The window title goes into the document before the table is added.
                doc.Content.Text = Text;
                Word.Table table = doc.Tables.Add(doc.Content, _Row, _Column);
                for (int r = 0; r < _Row; r++)
                    for (int c = 0; c < _Column; c++)
                        table.Cell(r + 1, c + 1).Range.Text = _cell(r, c);
                doc.SaveAs2((string)argus[0]);
                doc.Close();
                word.Quit();
            });
        }

        static void _write(string file, Action write)
        {
            try
            {
                // Any exception, including Office automation errors, is shown with the file name
                // and not rethrown, so a failed export leaves the report open.
                write();
            }
            catch (Exception ex)
            {
                MessageBox.Show(file + "\n\n" + ex.Message, "Export Failed");
            }
        }

        /// <summary>
        /// The report's text in a fixed-width font; pages after the first repeat the header line.
        /// </summary>
        protected void _PrintPreview()
        {
            PrintDocument doc = new PrintDocument();
            doc.DocumentName = Text;
            // Resetting on BeginPrint makes each new preview or print start at the first line
            // again.
            doc.BeginPrint += (s, e) => _printLine = 0;
            doc.PrintPage += _printPage;
            PrintPreviewDialog dlg = new PrintPreviewDialog();
            dlg.Document = doc;
            try
            {
                dlg.ShowDialog(this);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Print Preview Failed");
            }
        }

        void _printPage(object sender, PrintPageEventArgs e)
        {
            string[] lines = _textBox.Lines;
            using (Font font = new Font(FontFamily.GenericMonospace, 8))
            {
                float y = e.MarginBounds.Top;
                float height = font.GetHeight(e.Graphics);
                // The header is drawn only on pages after the first (_printLine > 0), followed by
                // a gap of one line height.
                if (_printLine > 0 && !_IsMatrix && sHeader != null)
                {
                    e.Graphics.DrawString(sHeader, font, Brushes.Black, e.MarginBounds.Left, y);
                    y += height * 2;
                }
                // A line is drawn only if its full height fits above the bottom margin. Otherwise
                // it waits for the next page.
                while (_printLine < lines.Length && y + height <= e.MarginBounds.Bottom)
                {
                    e.Graphics.DrawString(lines[_printLine++], font, Brushes.Black, e.MarginBounds.Left, y);
                    y += height;
                }
            }
            // If lines remain, the print system raises PrintPage again and printing resumes at
            // _printLine.
            e.HasMorePages = _printLine < lines.Length;
        }

        void _registerCommands()
        {
            // Each command takes exactly one string parameter, the target file path.
            CmdCenter.RegCmd(_name + CMD_EXPORT_TXT, new[] { CmdCenter.PARAM_TYPE.PARAM_STRING }, CMD_ExportTxt);
            CmdCenter.RegCmd(_name + CMD_EXPORT_CSV, new[] { CmdCenter.PARAM_TYPE.PARAM_STRING }, CMD_ExportCsv);
            CmdCenter.RegCmd(_name + CMD_EXPORT_EXCEL, new[] { CmdCenter.PARAM_TYPE.PARAM_STRING }, CMD_ExportExcel);
            CmdCenter.RegCmd(_name + CMD_EXPORT_WORD, new[] { CmdCenter.PARAM_TYPE.PARAM_STRING }, CMD_ExportWord);
        }

        void _unregisterCommands()
        {
            CmdCenter.UnregCmd(_name + CMD_EXPORT_TXT);
            CmdCenter.UnregCmd(_name + CMD_EXPORT_CSV);
            CmdCenter.UnregCmd(_name + CMD_EXPORT_EXCEL);
            CmdCenter.UnregCmd(_name + CMD_EXPORT_WORD);
        }
    }
}
