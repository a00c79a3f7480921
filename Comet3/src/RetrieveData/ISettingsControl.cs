using System.Collections.Generic;
using System.Windows.Forms;

namespace Comet3.RetrieveData
{
	// The abstraction: a type (typically a UserControl) that can present a device's
	// settings and report back which of them the user changed.
	public interface ISettingsControl
	{
		/// <summary>
		/// Loads the current settings into the control for display and editing.
		/// </summary>
		void BindSettings(Dictionary<string, string> settings);
		/// <summary>
		/// Returns only the entries the user changed, keyed like the bound settings.
		/// </summary>
		Dictionary<string, string> GetPendingChanges();

	}
}
