using System.Collections.Generic;

namespace Comet3.Objects
{
    /// <summary>
    /// Tree node data for a site group (folder of stations in the StationTreeView).
    /// </summary>
    public class SiteNodeData : TreeNodeData
    {
        // Prefix for pseudo station paths carried in node Name/FullPath by the Ungrouped
        // site node. Never a real path; exists only for tree identity/selection.
        public const string PseudoPathPrefix = "site:";
        /// <summary>
        /// For example, "North" becomes "site:North", and "" becomes just "site:".
        /// </summary>
        public static string MakePseudoPath(string siteName) => PseudoPathPrefix + siteName;
        /// <summary>
        /// Ordinal and case-sensitive, so "Site:North" does not count as a pseudo path.
        /// </summary>
        public static bool IsPseudoPath(string path) =>
            path != null && path.StartsWith(PseudoPathPrefix, System.StringComparison.Ordinal);

        /// <summary>The site this node groups by; "" for the Ungrouped catch-all.</summary>
        public string SiteName { get; set; } = "";

        /// <summary>
        /// Real station paths recorded as belonging to this site.
        /// Empty for Ungrouped.
        /// </summary>
        public IReadOnlyList<string> StationPaths { get; set; } = System.Array.Empty<string>();

        /// <summary>True for the catch-all "Ungrouped" site node.</summary>
        public bool IsUngrouped { get; set; }
    }
}
