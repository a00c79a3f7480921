// Stand-in for the SolvavexUpdater library, the program's updater, which no package registry
// serves. It installs nothing: it says in a message box which version it would install and from
// which package.
using System.Windows.Forms;

namespace SolvavexUpdater
{
    public static class UpdateInstaller
    {
        /// <summary>Would download and install the package; shows what it would install.</summary>
        public static void Install(IWin32Window owner, Version version, string packageUrl)
        {
            MessageBox.Show(owner,
                $"Version {version} would be installed from\r\n{packageUrl}\r\n\r\nThis stand-in updater installs nothing.",
                "Update", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
