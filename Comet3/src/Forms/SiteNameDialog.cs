/*
 * Modal dialog that asks for a site name and, on a successful OK, exposes the normalized name in
 * SiteName; otherwise SiteName stays empty. The constructor lays out the controls at fixed pixel
 * positions. Both the OK button and Enter in the text box run OkButton_Click, which normalizes the
 * name through SiteService, rejects a blank name or a duplicate, and shows the error in the label.
 * Any edit to the text clears that error.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Comet3.UI;

namespace Comet3.Forms;

internal sealed class SiteNameDialog : Form {
	private readonly IReadOnlyList<string> _existingNames;
	private readonly string? _originalName;
	private readonly TextBox _nameBox = new();
	private readonly Label _errorLabel = new();

	public string SiteName { get; private set; } = "";

	public SiteNameDialog(string title, IReadOnlyList<string> existingNames, string? originalName = null) {
		// A null list is treated as empty, so no name can count as a duplicate.
		_existingNames = existingNames ?? System.Array.Empty<string>();
		_originalName = originalName;
		Text = title;
		FormBorderStyle = FormBorderStyle.FixedDialog;
		StartPosition = FormStartPosition.CenterParent;
		MinimizeBox = false;
		MaximizeBox = false;
		ShowInTaskbar = false;
		BackColor = Color.White;
		Font = PageStyle.BodyFont;
		ClientSize = new Size(380, 158);

		var nameLabel = new Label { Text = Properties.Resources.SiteDialog_NameCaption };
		PageStyle.StyleFieldCaption(nameLabel);
		nameLabel.Location = new Point(20, 20);
		nameLabel.AutoSize = true;

		PageStyle.StyleInput(_nameBox);
		_nameBox.Location = new Point(20, 44);
		_nameBox.Width = ClientSize.Width - 40;
		_nameBox.MaxLength = 64;
		_nameBox.Text = originalName ?? "";
		_nameBox.TextChanged += (_, _) => ClearError();

		_errorLabel.AutoSize = false;
		_errorLabel.Location = new Point(20, 76);
		_errorLabel.Size = new Size(ClientSize.Width - 40, 30);
		_errorLabel.Font = PageStyle.CaptionFont;
		_errorLabel.ForeColor = Theme.Coral;
		_errorLabel.Text = "";

		var okButton = new Button { Text = Properties.Resources.Common_OK };
		PageStyle.StylePrimary(okButton, new Size(96, 32));
		// OK sits in the bottom-right corner with 20px margins; Cancel sits 8px to its left.
		okButton.Location = new Point(ClientSize.Width - 20 - 96, ClientSize.Height - 20 - 32);
		okButton.Click += OkButton_Click;

		var cancelButton = new Button { Text = Properties.Resources.Common_Cancel, DialogResult = DialogResult.Cancel };
		PageStyle.StyleSecondary(cancelButton);
		cancelButton.Size = new Size(96, 32);
		cancelButton.Location = new Point(okButton.Left - 8 - 96, okButton.Top);

		Controls.Add(nameLabel);
		Controls.Add(_nameBox);
		Controls.Add(_errorLabel);
		Controls.Add(okButton);
		Controls.Add(cancelButton);
		CancelButton = cancelButton;
		_nameBox.KeyDown += (_, e) => {
			if (e.KeyCode == Keys.Enter) {
				// Suppressing the key press keeps the Enter from being handled further by the text
				// box.
				e.SuppressKeyPress = true;
				OkButton_Click(okButton, EventArgs.Empty);
			}
		};
	}

	private void ClearError() {
		if (_errorLabel.Text.Length > 0) {
			_errorLabel.Text = "";
		}
	}

	private void ShowError(string message) {
		_errorLabel.Text = message;
		_nameBox.Focus();
		_nameBox.SelectAll();
	}

	private void OkButton_Click(object? sender, EventArgs e) {
		if (!Helpers.SiteService.TryNormalizeName(_nameBox.Text, out string normalized)) {
			ShowError(Properties.Resources.Site_NameRequired);
			return;
		}

		// When renaming, a name that matches the original under NamesMatch is not a duplicate,
		// even if existingNames contains the original.
		bool unchangedOriginal = _originalName is not null && Helpers.SiteService.NamesMatch(_originalName, normalized);
		if (!unchangedOriginal && System.Linq.Enumerable.Any(_existingNames, name => Helpers.SiteService.NamesMatch(name, normalized))) {
			ShowError(string.Format(Properties.Resources.Site_DuplicateName, normalized));
			return;
		}

		SiteName = normalized;
		DialogResult = DialogResult.OK;
		Close();
	}
}
