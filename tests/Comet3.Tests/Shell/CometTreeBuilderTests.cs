/*
 * Builds a small data folder with two stations and checks CometTreeBuilder. It covers the station
 * tree grouped by model and by site, the explorer groups, and the retrieval list read from year,
 * month and day-time folder names. Texts flattens a node and its children into one bracketed
 * string, so a whole tree is compared in one assertion.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Comet3.Helpers;
using Comet3.Objects;
using Xunit;

namespace Comet3.Tests.Shell;

public class CometTreeBuilderTests
{
    private static string Texts(TreeNode node) =>
        node.Text + (node.Nodes.Count == 0 ? "" : "[" + string.Join(",", node.Nodes.Cast<TreeNode>().Select(Texts)) + "]");

    [Fact]
    public void BuildsTheStationTreeByModelAndBySite()
    {
        using var data = new DataFolder();
        // Retrieval folders go year, then month, then day and time as dd HH-mm-ss, and the skip
        // folder does not parse, so it appears nowhere below.
        string pumpA = data.AddStation("BAM-1020", "Pump A", "1001",
            Path.Combine("2026", "03", "07 14-30-00"), Path.Combine("2026", "03", "07 09-05-00"),
            Path.Combine("2025", "12", "31 23-59-59"), Path.Combine("2026", "04", "skip 01-00-00"));
        string pumpB = data.AddStation("GT-521S", "Pump B", "", Path.Combine("2026", "01", "02 03-04-05"));
        new SiteService(data.Root).SetStationSite(pumpA, "North");
        var builder = new CometTreeBuilder();

        // Month names come from the current culture, so the expected text is built the same way
        // and holds on any locale.
        string march = new DateTime(2000, 3, 1).ToString("MMMM");
        string december = new DateTime(2000, 12, 1).ToString("MMMM");
        string january = new DateTime(2000, 1, 1).ToString("MMMM");
        // The serial shows in parentheses after the name, years and times sort ascending in the
        // tree, and the day loses its leading zero.
        string pumpATree = $"Pump A (1001)[2025[{december}[31[23:59:59]]],2026[{march}[7[09:05:00,14:30:00]]]]";
        string pumpBTree = $"Pump B[2026[{january}[2[03:04:05]]]]";

        Assert.Equal($"Stations[BAM-1020[{pumpATree}],GT-521S[{pumpBTree}]]",
            Texts(builder.BuildTree(data.Root, StationGrouping.ByModel)));
        TreeNode bySite = builder.BuildTree(data.Root, StationGrouping.BySite);
        // Each site node shows its station count, and a station with no site goes under Ungrouped.
        Assert.Equal($"Sites[North (1)[{pumpATree}],Ungrouped (1)[{pumpBTree}]]", Texts(bySite));
        Assert.Equal(new[] { pumpA }, ((SiteNodeData)bySite.Nodes[0].Tag).StationPaths);

        var groups = builder.BuildExplorerGroups(data.Root, StationGrouping.BySite);
        Assert.Equal(new[] { "North:Pump A", "Ungrouped:Pump B" },
            groups.Select(g => g.Name + ":" + string.Join("|", g.Items.Select(i => i.Name))));

        // GetRetrievals lists the newest first, the reverse of the tree order, and takes the time
        // from the folder name.
        Assert.Equal(new[] { "07 14-30-00", "07 09-05-00", "31 23-59-59" },
            builder.GetRetrievals(pumpA).Select(r => Path.GetFileName(r.FolderPath)));
        Assert.Equal(new DateTime(2026, 3, 7, 14, 30, 0), builder.GetRetrievals(pumpA)[0].When);
    }
}
