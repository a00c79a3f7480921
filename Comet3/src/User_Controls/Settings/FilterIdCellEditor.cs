/*
 * Keeps one grid column editable and checks each finished edit in it against a Rules set. Attach
 * makes every other column read-only and hooks three grid events. When an edit begins, the cell's
 * current value is saved in its Tag. While typing, the text box is upper-cased, capped in length
 * and filtered by key. When the edit ends, Validate either accepts the value, which is stored
 * normalized, or the Tag value is put back and a warning is shown.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Comet3.Properties;

namespace Comet3.User_Controls.Settings;

/// <summary>
/// Restricts one DataGridView column to filter-wheel identifiers and refuses
/// values that are empty, too long, malformed or already used (compared without
/// regard to case). Accepted values are stored upper-cased; rejected edits
/// restore the previous value.
/// </summary>
internal sealed class FilterIdCellEditor
{
    /// <summary>
    /// A null GroupColumn checks uniqueness across all rows. Otherwise only rows whose text in that
    /// column equals the edited row's text are compared.
    /// </summary>
    public sealed record Rules(int MaxLength, Regex Allowed, string InvalidMessage, int? GroupColumn, string DuplicateMessage)
    {
        /// <summary>SASS suffix: up to 12 upper-case alphanumerics, unique within one group.</summary>
        public static Rules Sass(int groupColumn) => new(12, new Regex("^[A-Z0-9]{1,12}$"), Resources.Scheduler_InvalidFilterId, groupColumn, Resources.Scheduler_DuplicateFilterId);

        /// <summary>ESEQ frame name: up to 8 upper-case alphanumerics, unique across all rows.</summary>
        public static Rules ESeqFrm() => new(8, new Regex("^[A-Z0-9]{1,8}$"), Resources.Scheduler_InvalidFilterId, null, Resources.Scheduler_FilterIdInUse);
    }

    private readonly DataGridView grid;
    private readonly int column;
    private readonly Rules rules;

    private FilterIdCellEditor(DataGridView grid, int column, Rules rules)
    {
        this.grid = grid;
        this.column = column;
        this.rules = rules;
    }

    /// <summary>Attaches the editor to one column; only that column stays writable.</summary>
    public static FilterIdCellEditor Attach(DataGridView grid, int filterIdColumn, Rules rules)
    {
        FilterIdCellEditor editor = new(grid, filterIdColumn, rules);

        // The grid-level flag is cleared so the per-column flags set below decide which cells can
        // be edited.
        grid.ReadOnly = false;
        foreach (DataGridViewColumn gridColumn in grid.Columns)
            gridColumn.ReadOnly = gridColumn.Index != filterIdColumn;

        grid.CellBeginEdit += editor.Grid_CellBeginEdit;
        grid.EditingControlShowing += editor.Grid_EditingControlShowing;
        grid.CellEndEdit += editor.Grid_CellEndEdit;

        return editor;
    }

    /// <summary>
    /// Pure validation used by the editor. Returns null when the proposed value
    /// is acceptable, otherwise the operator-facing message.
    /// </summary>
    public static string? Validate(DataGridView grid, int rowIndex, int filterIdColumn, Rules rules, string? proposed, out string normalized)
    {
        // The value is trimmed and upper-cased first, so " ab12 " is checked and stored as "AB12".
        normalized = (proposed ?? string.Empty).Trim().ToUpperInvariant();

        if (normalized.Length == 0)
            return Resources.Scheduler_EnterFilterId;
        // Length is tested before the pattern, so a 13-character entry under Sass rules gets the
        // length message rather than the generic invalid one.
        if (normalized.Length > rules.MaxLength)
            return string.Format(Resources.Scheduler_FilterIdTooLongN, rules.MaxLength);
        if (!rules.Allowed.IsMatch(normalized))
            return rules.InvalidMessage;

        // Group values are compared with exact, case-sensitive, untrimmed string equality, unlike
        // the ID comparison.
        string group = rules.GroupColumn is int groupColumn ? Text(grid.Rows[rowIndex].Cells[groupColumn]) : string.Empty;

        foreach (DataGridViewRow row in grid.Rows)
        {
            // The edited row is skipped so that committing its own unchanged value is not reported
            // as a duplicate.
            if (row.Index == rowIndex || row.IsNewRow)
                continue;

            if (rules.GroupColumn is int compared && Text(row.Cells[compared]) != group)
                continue;

            // Other rows' IDs are trimmed and compared ignoring case, so an existing "ab1" blocks
            // "AB1".
            if (string.Equals(Text(row.Cells[filterIdColumn]).Trim(), normalized, StringComparison.OrdinalIgnoreCase))
                return rules.DuplicateMessage;
        }

        return null;
    }

    private static string Text(DataGridViewCell cell) => cell.Value?.ToString() ?? string.Empty;

    private void Grid_CellBeginEdit(object? sender, DataGridViewCellCancelEventArgs e)
    {
        if (e.ColumnIndex != column)
            return;
        // The Tag keeps the pre-edit value until Grid_CellEndEdit, which restores it if validation
        // fails.
        grid.Rows[e.RowIndex].Cells[column].Tag = grid.Rows[e.RowIndex].Cells[column].Value;
    }

    private void Grid_EditingControlShowing(object? sender, DataGridViewEditingControlShowingEventArgs e)
    {
        if (grid.CurrentCell?.ColumnIndex != column || e.Control is not TextBox textBox)
            return;

        textBox.CharacterCasing = CharacterCasing.Upper;
        textBox.MaxLength = rules.MaxLength;
        // Removing the handler before adding it keeps a reused editing control from getting the
        // handler more than once.
        textBox.KeyPress -= FilterIdKeyPress;
        textBox.KeyPress += FilterIdKeyPress;
    }

    private static void FilterIdKeyPress(object? sender, KeyPressEventArgs e)
    {
        // Control characters such as backspace pass through, so editing keys still work.
        if (char.IsControl(e.KeyChar))
            return;
        // The 'z' bound limits accepted keys to ASCII letters and digits. Text that enters another
        // way is still checked by Validate when the edit ends.
        if (!char.IsLetterOrDigit(e.KeyChar) || e.KeyChar > 'z')
            e.Handled = true;
    }

    private void Grid_CellEndEdit(object? sender, DataGridViewCellEventArgs e)
    {
        if (e.ColumnIndex != column)
            return;

        DataGridViewCell cell = grid.Rows[e.RowIndex].Cells[column];
        string? message = Validate(grid, e.RowIndex, column, rules, cell.Value?.ToString(), out string normalized);

        if (message is null)
        {
            cell.Value = normalized;
            return;
        }

        // On rejection the cell gets back the value saved in Tag when the edit began.
        cell.Value = cell.Tag;
        MessageBox.Show(message + Environment.NewLine + Resources.Scheduler_PreviousValueRestored, Resources.Scheduler_InvalidEvent_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }
}
