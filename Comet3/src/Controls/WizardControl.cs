/*
 * Returns 1 for TCM_ADJUSTRECT outside design mode instead of passing it on, and ignores Ctrl+Tab
 * key-downs, so pages are switched from code.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Comet3.Controls {
	[ToolboxItem(true)]
	public class WizardControl : TabControl {
		private const int TCM_ADJUSTRECT = 0x1328;
		protected override void WndProc(ref Message m) {
			if (m.Msg == TCM_ADJUSTRECT && !DesignMode) {
				m.Result = (IntPtr)1;
				return;
			}
			base.WndProc(ref m);
		}
		
		protected override void OnKeyDown(KeyEventArgs ke) {
			if (ke.Control && ke.KeyCode == Keys.Tab) {
				return;
			}
			base.OnKeyDown(ke);

		}
	}
}
