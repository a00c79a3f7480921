/*
 * Exercises SiteService over a temporary data folder: assigning, renaming and deleting sites for
 * stations. It also tests the static name helpers that trim, collapse inner whitespace and compare
 * names without regard to case.
 */
using Comet3.Helpers;
using Xunit;

namespace Comet3.Tests.Shell;

public class SiteServiceTests
{
    [Fact]
    public void AssignRenameAndDeleteASite()
    {
        using var data = new DataFolder();
        string north = data.AddStation("BAM-1020", "Pump A", "1001");
        string south = data.AddStation("GT-521S", "Pump B", "1002");
        var sites = new SiteService(data.Root);

        sites.CreateSite("Empty Yard");
        // The name is stored trimmed, with inner spaces collapsed and its case kept, and the
        // catalogue also holds sites that no station uses.
        sites.SetStationSite(north, "  north   field ");
        sites.SetStationSite(south, "South");
        // Site names are listed alphabetically, ignoring case.
        Assert.Equal(new[] { "Empty Yard", "north field", "South" }, sites.GetSiteNames());
        Assert.Equal("north field", sites.GetStationSite(north));

        // A name the catalogue holds is written in the catalogue's spelling.
        sites.SetStationSite(north, "NORTH FIELD");
        Assert.Equal("north field", sites.GetStationSite(north));

        // The old name is matched regardless of case, and stations already in that site take the
        // new name.
        sites.RenameSite("North Field", "Hilltop");
        Assert.Equal("Hilltop", sites.GetStationSite(north));
        // A second service on the same root sees the rename, so it is written to disk.
        Assert.Equal(new[] { "Empty Yard", "Hilltop", "South" }, new SiteService(data.Root).GetSiteNames());

        // Deleting a site clears it from its stations and leaves other stations untouched.
        sites.DeleteSite("hilltop");
        Assert.Equal("", sites.GetStationSite(north));
        Assert.Equal("South", sites.GetStationSite(south));
        Assert.Equal(new[] { "Empty Yard", "South" }, sites.GetSiteNames());

        // Clearing a station's site with null keeps the now unused South in the catalogue.
        sites.SetStationSite(south, null);
        Assert.Equal("", sites.GetStationSite(south));
        Assert.Equal(new[] { "Empty Yard", "South" }, sites.GetSiteNames());
    }

    [Theory]
    [InlineData("  North   Yard ", "north yard", true)]
    [InlineData("North", "North Yard", false)]
    [InlineData(null, "  ", true)]
    public void NamesMatchAfterNormalising(string? a, string? b, bool match)
    {
        // Null and blank names match each other, and a name does not match a longer one that
        // starts with it.
        Assert.Equal(match, SiteService.NamesMatch(a, b));
    }

    [Theory]
    [InlineData("  North \t Yard ", true, "North Yard")]
    [InlineData(" \t ", false, "")]
    [InlineData(null, false, "")]
    public void TryNormalizeNameRejectsBlankNames(string? name, bool ok, string normalized)
    {
        // Tabs collapse like spaces, while a blank or null name fails and gives an empty string.
        Assert.Equal(ok, SiteService.TryNormalizeName(name, out string result));
        Assert.Equal(normalized, result);
    }
}
