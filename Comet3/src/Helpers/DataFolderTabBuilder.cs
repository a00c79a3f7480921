using System.Data;

namespace Comet3.Helpers
{
    /// <summary>
    /// The data-file twin of <see cref="ChartFolderTabBuilder"/>: one tab per file of a retrieval
    /// folder, a csv file as a table and a text file as read-only text.
    /// </summary>
    public class DataFolderTabBuilder
    {
        private static readonly Font TextFont = new Font(FontFamily.GenericMonospace, 9f);

        public async Task LoadFolderIntoTabControlAsync(TabControl tabControl, string folderPath)
        {
            if (tabControl == null) return;
            // As in the chart tabs, old tabs go first, so a missing folder leaves the control empty.
            tabControl.TabPages.Clear();
            if (string.IsNullOrWhiteSpace(folderPath) || !Directory.Exists(folderPath)) return;

            // Only the folder's top level, in case-insensitive file name order. The raw .dat files
            // are left out: their decoded .csv or .txt sits beside them.
            var files = Directory.GetFiles(folderPath)
                .Where(file => file.EndsWith(".csv", StringComparison.OrdinalIgnoreCase)
                            || file.EndsWith(".txt", StringComparison.OrdinalIgnoreCase))
                .OrderBy(Path.GetFileName, StringComparer.OrdinalIgnoreCase)
                .ToArray();

            foreach (var file in files)
            {
                var page = new TabPage(Path.GetFileName(file)) { BackColor = Color.White };
                if (file.EndsWith(".csv", StringComparison.OrdinalIgnoreCase))
                {
                    var table = await Task.Run(() => ReadCsvTable(file));
                    var grid = new DataGridView
                    {
                        Dock = DockStyle.Fill,
                        ReadOnly = true,
                        AllowUserToAddRows = false,
                        AllowUserToDeleteRows = false,
                        RowHeadersVisible = false
                    };
                    UI.PageStyle.StyleDataGrid(grid);
                    page.Controls.Add(grid);
                    tabControl.TabPages.Add(page);
                    grid.DataSource = table;
                    UI.PageStyle.FitColumnsToContent(grid);
                }
                else
                {
                    string text = await Task.Run(() => File.ReadAllText(file));
                    page.Controls.Add(new TextBox
                    {
                        Dock = DockStyle.Fill,
                        Multiline = true,
                        ReadOnly = true,
                        WordWrap = false,
                        ScrollBars = ScrollBars.Both,
                        BorderStyle = BorderStyle.None,
                        BackColor = Color.White,
                        Font = TextFont,
                        Text = text
                    });
                    tabControl.TabPages.Add(page);
                }
            }
        }

        public void ClearTabs(TabControl tabControl)
        {
            if (tabControl == null) return;
            tabControl.TabPages.Clear();
        }

        /// <summary>
        /// Line 0 is the comma-separated header; every cell stays text as written. Blank and repeated
        /// header names are made unique, and a row longer than the header gets extra columns.
        /// </summary>
        internal static DataTable ReadCsvTable(string filePath)
        {
            var table = new DataTable();
            var lines = File.ReadAllLines(filePath);
            if (lines.Length == 0) return table;

            void AddColumn(string name)
            {
                name = name.Trim();
                if (name.Length == 0) name = "Column " + (table.Columns.Count + 1);
                string unique = name;
                for (int n = 2; table.Columns.Contains(unique); n++) unique = $"{name} ({n})";
                table.Columns.Add(unique, typeof(string));
            }

            foreach (var header in lines[0].Split(',')) AddColumn(header);
            for (int i = 1; i < lines.Length; i++)
            {
                if (string.IsNullOrWhiteSpace(lines[i])) continue;
                var cells = lines[i].Split(',');
                while (table.Columns.Count < cells.Length) AddColumn("");
                table.Rows.Add(cells.Select(c => (object)c.Trim()).ToArray());
            }
            return table;
        }
    }
}
