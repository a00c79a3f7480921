namespace Comet3.Objects
{
    /// <summary>
    /// Base tree-node payload for StationTreeView nodes.
    /// </summary>
    public class TreeNodeData
    {
        /// <summary>
        /// Settable payload with no checks; any of these may be null.
        /// </summary>
        public string NodeType { get; set; }
        public string FullPath { get; set; }
        public string StationPath { get; set; }
        public string ModelAnnotation { get; set; }
    }
}
