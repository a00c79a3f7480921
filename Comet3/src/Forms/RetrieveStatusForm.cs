using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Comet3.Properties;
using Comet3.UI;

namespace Comet3.Forms;

/// <summary>
/// Non-modal window of a running retrieve: status line, received-byte count and a Cancel button;
/// ShowResult turns it into the result view (saved files, folder, Open folder and Close).
/// </summary>
internal sealed class RetrieveStatusForm : Form {
	private readonly Label _headingLabel = new();
	private readonly Label _statusLabel = new();
	private readonly Label _detailLabel = new();
	private readonly ProgressBar _progress = new();
	private readonly ListBox _filesList = new();
	private readonly Button _cancelButton = new();
	private readonly Button _openFolderButton = new();
	private readonly Button _closeButton = new();
	private readonly System.Windows.Forms.Timer _bytesTimer = new() { Interval = 250 };
	private long _bytesReceived;
	private long _bytesShown;
	private string _folder = "";

	/// <summary>
	/// Raised when the operator presses Cancel; the window stays open until the run ends.
	/// </summary>
	public event EventHandler? CancelRequested;

	/// <summary>
	/// True once ShowResult has run, so the window outlives the retrieve that opened it.
	/// </summary>
	public bool HasResult { get; private set; }

	public RetrieveStatusForm() {
		Text = Resources.Retrieve_Status_Title;
		FormBorderStyle = FormBorderStyle.FixedDialog;
		StartPosition = FormStartPosition.CenterParent;
		MinimizeBox = false;
		MaximizeBox = false;
		ShowInTaskbar = false;
		BackColor = Color.White;
		Font = PageStyle.BodyFont;
		ClientSize = new Size(460, 300);
		int width = ClientSize.Width - 40;

		_headingLabel.Font = PageStyle.CardTitleFont;
		_headingLabel.ForeColor = Theme.Navy;
		_headingLabel.Text = Resources.Retrieve_Status_Working;
		_headingLabel.SetBounds(20, 16, width, 28);

		_statusLabel.ForeColor = Theme.Ink;
		_statusLabel.AutoEllipsis = true;
		_statusLabel.Text = Resources.Retrieve_Status_Waiting;
		_statusLabel.SetBounds(20, 50, width, 40);

		_progress.Style = ProgressBarStyle.Marquee;
		_progress.SetBounds(20, 96, width, 14);

		_detailLabel.Font = PageStyle.CaptionFont;
		_detailLabel.ForeColor = Theme.MutedGray;
		_detailLabel.SetBounds(20, 116, width, 36);

		_filesList.BorderStyle = BorderStyle.FixedSingle;
		_filesList.SetBounds(20, 156, width, 84);
		_filesList.Visible = false;

		var buttonSize = new Size(128, 32);
		int buttonTop = ClientSize.Height - 20 - buttonSize.Height;
		_cancelButton.Text = Resources.Retrieve_Status_Cancel;
		PageStyle.StyleSecondary(_cancelButton);
		_cancelButton.Size = buttonSize;
		_cancelButton.Location = new Point(ClientSize.Width - 20 - buttonSize.Width, buttonTop);
		_cancelButton.Click += (_, _) => {
			_cancelButton.Enabled = false;
			CancelRequested?.Invoke(this, EventArgs.Empty);
		};

		_closeButton.Text = Resources.Retrieve_Result_Close;
		PageStyle.StyleSecondary(_closeButton);
		_closeButton.Size = buttonSize;
		_closeButton.Location = _cancelButton.Location;
		_closeButton.Visible = false;
		_closeButton.Click += (_, _) => Close();

		_openFolderButton.Text = Resources.Retrieve_Result_OpenFolder;
		PageStyle.StylePrimary(_openFolderButton, buttonSize);
		_openFolderButton.Location = new Point(_closeButton.Left - 8 - buttonSize.Width, buttonTop);
		_openFolderButton.Visible = false;
		_openFolderButton.Click += (_, _) => OpenFolder();

		Controls.AddRange(new Control[] { _headingLabel, _statusLabel, _progress, _detailLabel, _filesList, _cancelButton, _openFolderButton, _closeButton });

		// Bytes arrive on the transport's read thread; the UI thread shows the running total.
		_bytesTimer.Tick += (_, _) => ShowBytes();
		_bytesTimer.Start();
		FormClosed += (_, _) => _bytesTimer.Dispose();
	}

	/// <summary>
	/// Shows the current step; call on the UI thread.
	/// </summary>
	public void SetStatus(string status) {
		_statusLabel.Text = status;
	}

	/// <summary>
	/// Adds bytes received from the instrument; safe to call from any thread.
	/// </summary>
	public void ReportActivityBytes(int count) {
		Interlocked.Add(ref _bytesReceived, count);
	}

	/// <summary>
	/// Ends the run view: the heading tells whether files were saved, the detail counts them (and
	/// the bytes, when any arrived) and the list names them.
	/// </summary>
	public void ShowResult(RetrieveResultKind kind, IReadOnlyList<string> files, string folder) {
		HasResult = true;
		_bytesTimer.Stop();
		_folder = folder ?? "";
		long bytes = Interlocked.Read(ref _bytesReceived);

		_headingLabel.Text = files.Count > 0 ? Resources.Retrieve_Result_Complete_Title : Resources.Retrieve_Result_NoFiles_Title;
		_headingLabel.ForeColor = kind switch {
			RetrieveResultKind.Success => Theme.StatusOk,
			RetrieveResultKind.Warning => Theme.StatusBusy,
			_ => Theme.Coral,
		};
		_statusLabel.Text = files.Count > 0 ? string.Format(Resources.Retrieve_Result_Saved, _folder) : Resources.Retrieve_Status_Complete;
		string detail = bytes > 0
			? string.Format(Resources.Retrieve_Result_Detail, files.Count, bytes)
			: string.Format(Resources.Retrieve_Result_DetailNoBytes, files.Count);
		_detailLabel.Text = kind == RetrieveResultKind.Warning ? detail + " " + Resources.Retrieve_Result_Malformed : detail;

		_filesList.Items.Clear();
		foreach (string file in files) {
			_filesList.Items.Add(Path.GetFileName(file));
		}

		_progress.Visible = false;
		_cancelButton.Visible = false;
		_filesList.Visible = files.Count > 0;
		_openFolderButton.Visible = Directory.Exists(_folder);
		_closeButton.Visible = true;
		AcceptButton = _closeButton;
	}

	private void ShowBytes() {
		long bytes = Interlocked.Read(ref _bytesReceived);
		if (bytes == _bytesShown) {
			return;
		}
		_bytesShown = bytes;
		_detailLabel.Text = string.Format(Resources.Retrieve_Status_Received, bytes);
	}

	private void OpenFolder() {
		try {
			Process.Start(new ProcessStartInfo {
				FileName = _folder,
				UseShellExecute = true
			});
		}
		catch (Exception ex) {
			MessageBox.Show(string.Format(Resources.MainForm_UnableToOpenPath, ex.Message),
				Resources.MainForm_OpenPath_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
