/*
 * Turns a stations folder laid out as product/station/Year/Month/"Day Time" into WinForms tree
 * nodes and explorer groups, reading each station's Device.XML for its name, serial, model and
 * site. BuildTree picks between a product-grouped tree, which walks the folders directly, and a
 * site-grouped tree, which first scans every station into StationEntry records, registers their
 * sites through SiteService and then groups them. Both trees share BuildStationNode, which nests
 * year, month, day and time nodes whose Tag holds the node type, folder path and owning station
 * path. GetRetrievals and the DeviceInfo getters read back from those same station paths, and
 * folders whose name contains "skip" are ignored throughout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Comet3.Objects;

namespace Comet3.Helpers
{
    /// <summary>
    /// Holds no instance state; only the three static display-text properties are shared, so
    /// changing them affects every builder and only nodes built afterwards.
    /// </summary>
    public class CometTreeBuilder
    {
       
        /// <summary>
        /// Uses model grouping.
        /// </summary>
        public TreeNode BuildTree(string rootPath)
        {
            return BuildTree(rootPath, StationGrouping.ByModel);
        }

        /// <summary>
        /// Always returns a single root node; a missing rootPath gives a root with the "not found"
        /// text and no children instead of throwing.
        /// </summary>
        public TreeNode BuildTree(string rootPath, StationGrouping grouping)
        {
            if (!Directory.Exists(rootPath))
            {
                return CreateNode("Comet2Data not found", rootPath, null, "root", "root");
            }

            // Any value other than BySite, including an undefined enum value, falls through to the
            // model view.
            return grouping == StationGrouping.BySite
                ? BuildBySiteTree(rootPath)
                : BuildByModelTree(rootPath);
        }


        /// <summary>
        /// Display text for the "stations not assigned to any site" node.
        /// Defaults to "Ungrouped".
        /// </summary>
        public static string UngroupedNodeText { get; set; } = "Ungrouped";


        /// <summary>
        /// Display text for the model-grouped root node ("Stations").
        /// </summary>
        public static string StationsRootText { get; set; } = "Stations";

        /// <summary>
        /// Display text for the site-grouped root node ("Sites").
        /// </summary>
        public static string SitesRootText { get; set; } = "Sites";


        // -----------------------------------------------------------------------
        // Model-grouped tree
        // -----------------------------------------------------------------------

        private TreeNode BuildByModelTree(string rootPath)
        {
            // The root's Tag has NodeType "root" and a null StationPath, so GetDeviceInfoFromNode
            // returns null for it.
            TreeNode root = CreateNode(StationsRootText, rootPath, null, "root", "root");

            // Product folders are ordered by folder name ignoring case, so "alpha" comes before
            // "Beta".
            foreach (string productPath in Directory.GetDirectories(rootPath)
                                                    .Where(p => !IsSkippedFolder(p))
                                                    .OrderBy(Path.GetFileName, StringComparer.OrdinalIgnoreCase))
            {
                TreeNode productNode = BuildProductNode(productPath);
                // A product is kept once it has any non-skipped subfolder, because
                // BuildProductNode adds every station node even when that station has no
                // retrievals.
                if (productNode.Nodes.Count > 0)
                {
                    root.Nodes.Add(productNode);
                }
            }

            return root;
        }


        // -----------------------------------------------------------------------
        // Site-grouped tree
        //
        // One pre-pass scans every station's Device.XML for its <Site> and
        // <StationName> (via ReadStationEntry), and the result is rendered as
        // a site -> station tree. Each station node still carries its
        // Year/Month/Day/Time retrieval hierarchy below it.
        // -----------------------------------------------------------------------

        /// <summary>
        /// Builds the grouped station list for the selected stations folder.
        /// Model-grouped view groups stations by their product folder.
        /// Site-grouped view includes every distinct site found among
        /// Device.XML files, plus any sites registered on disk but not yet
        /// assigned to a station (so a freshly-created site shows up empty
        /// rather than being invisible), and an "Ungrouped" group last for
        /// stations with no site at all.
        /// </summary>
        internal List<StationExplorer.Group> BuildExplorerGroups(string rootPath, StationGrouping grouping)
        {
            // A missing root yields an empty list, not null.
            List<StationExplorer.Group> groups = new();

            if (!Directory.Exists(rootPath))
            {
                return groups;
            }

            // The scan is done once and both grouping branches reuse the same entries.
            List<StationEntry> stations = ScanStations(rootPath);

            // Copies only the fields the explorer shows; Site and DisplayName stay on the
            // StationEntry.
            StationExplorer.Item ToItem(StationEntry entry) => new()
            {
                StationPath = entry.StationPath,
                Name = entry.Name,
                Serial = entry.Serial,
                Model = entry.Model,
            };

            if (grouping != StationGrouping.BySite)
            {
                // Groups by the name of the station's parent product folder taken from its path,
                // not by StationEntry.Model, so the model read from Device.XML never moves a
                // station to another group.
                foreach (IGrouping<string, StationEntry> modelGroup in stations
                    .GroupBy(entry => Path.GetFileName(Path.GetDirectoryName(entry.StationPath)) ?? "", StringComparer.OrdinalIgnoreCase)
                    .OrderBy(g => g.Key, StringComparer.OrdinalIgnoreCase))
                {
                    StationExplorer.Group group = new()
                    {
                        Name = modelGroup.Key,
                        Kind = StationExplorer.GroupKind.Model,
                    };
                    // Stations inside each group are ordered by DisplayName ignoring case, e.g.
                    // "Alpha (12)" before "beta".
                    group.Items.AddRange(modelGroup
                        .OrderBy(entry => entry.DisplayName, StringComparer.OrdinalIgnoreCase)
                        .Select(ToItem));
                    groups.Add(group);
                }

                return groups;
            }

            SiteService siteService = new(rootPath);

            try
            {
                // Registration runs before CollectSiteNames reads the site list, so sites seen in
                // Device.XML can already be among the registered names it returns.
                siteService.RegisterSites(stations.Select(entry => entry.Site));
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
            {
                // registering sites is best-effort; on failure only the
                // sites already registered show up
            }

            // A group is created for every collected site even when no station matches it, so a
            // site with no stations gives an empty group.
            foreach (string siteName in CollectSiteNames(siteService, stations))
            {
                StationExplorer.Group group = new()
                {
                    Name = siteName,
                    Kind = StationExplorer.GroupKind.Site,
                };
                // Membership uses SiteService.NamesMatch rather than plain equality, so a station
                // joins every site group whose name that comparison accepts.
                group.Items.AddRange(stations
                    .Where(entry => SiteService.NamesMatch(entry.Site, siteName))
                    .OrderBy(entry => entry.DisplayName, StringComparer.OrdinalIgnoreCase)
                    .Select(ToItem));
                groups.Add(group);
            }

            // Stations whose Site is empty or whitespace are collected here; CollectSiteNames adds
            // no site name for them.
            List<StationEntry> ungrouped = stations.Where(entry => string.IsNullOrWhiteSpace(entry.Site)).ToList();
            // The Ungrouped group is added only when it has members, and always after the sorted
            // site groups.
            if (ungrouped.Count > 0)
            {
                StationExplorer.Group group = new()
                {
                    Name = UngroupedNodeText,
                    Kind = StationExplorer.GroupKind.Ungrouped,
                };
                // Ungrouped stations can mix models, so they are ordered by Model first and then
                // by DisplayName.
                group.Items.AddRange(ungrouped
                    .OrderBy(entry => entry.Model, StringComparer.OrdinalIgnoreCase)
                    .ThenBy(entry => entry.DisplayName, StringComparer.OrdinalIgnoreCase)
                    .Select(ToItem));
                groups.Add(group);
            }

            return groups;
        }

        /// <summary>
        /// Returns null when the path is blank, Device.XML is absent or it cannot be read.
        /// </summary>
        public DeviceInfo GetDeviceInfo(string stationPath)
        {
            return LoadDeviceInfo(stationPath);
        }

        /// <summary>
        /// Folder path + timestamp for one historical retrieval under a station.
        /// </summary>
        public sealed class Retrieval
        {
            public string FolderPath { get; init; } = "";
            /// <summary>
            /// Stays DateTime.MinValue when the folder name cannot be assembled into a timestamp,
            /// which puts such entries last in the newest-first order.
            /// </summary>
            public DateTime When { get; init; }
            /// <summary>
            /// Either the formatted timestamp or, when When is MinValue, the raw retrieval folder
            /// name.
            /// </summary>
            public string Display { get; init; } = "";
        }

        /// <summary>
        /// Walks a station folder's Year/Month/"Day Time" layout and returns every
        /// retrieval folder for it, newest first. Display is the retrieval's
        /// timestamp formatted like "Mar 7, 2026  14:30:00". Day/Time come from
        /// <see cref="SplitDayAndTime"/>; folders whose timestamp can't be
        /// assembled still show up, displayed by their folder name.
        /// </summary>
        public List<Retrieval> GetRetrievals(string stationPath)
        {
            List<Retrieval> results = new();

            // A blank or missing station path yields an empty list.
            if (string.IsNullOrWhiteSpace(stationPath) || !Directory.Exists(stationPath))
            {
                return results;
            }

            // These enumerations are not sorted; the final OrderByDescending alone sets the order.
            IEnumerable<string> yearFolders = Directory.GetDirectories(stationPath)
                .Where(path => !IsSkippedFolder(path))
                .Where(IsYearFolder);

            foreach (string yearPath in yearFolders)
            {
                IEnumerable<string> monthFolders = Directory.GetDirectories(yearPath)
                    .Where(path => !IsSkippedFolder(path))
                    .Where(IsMonthFolder);

                foreach (string monthPath in monthFolders)
                {
                    // Every non-skipped folder under a month counts as a retrieval, even one
                    // without a space in its name; it then appears with its folder name as
                    // Display.
                    IEnumerable<string> retrievalFolders = Directory.GetDirectories(monthPath)
                        .Where(path => !IsSkippedFolder(path));

                    foreach (string retrievalPath in retrievalFolders)
                    {
                        string retrievalName = Path.GetFileName(retrievalPath);

                        // For a folder like "07 14-30-00" this gives day "07" and time "14-30-00";
                        // with no space both come back empty.
                        SplitDayAndTime(retrievalName, out string day, out string time);

                        DateTime timestamp = DateTime.MinValue;
                        // Worked example: year folder "2026", month "03" and retrieval "07
                        // 14-30-00" parse to 2026, 3, 7 and, after dashes become colons,
                        // "14:30:00", giving 2026-03-07 14:30:00.
                        if (int.TryParse(Path.GetFileName(yearPath), out int year)
                            && int.TryParse(Path.GetFileName(monthPath), out int month)
                            && int.TryParse(day, out int dayNumber)
                            && TimeSpan.TryParse(time.Replace('-', ':'), out TimeSpan clock)
                            && dayNumber >= 1 && dayNumber <= DateTime.DaysInMonth(year, month))
                        {
                            timestamp = new DateTime(year, month, dayNumber).Add(clock);
                        }

                        results.Add(new Retrieval
                        {
                            FolderPath = retrievalPath,
                            When = timestamp,
                            Display = timestamp == DateTime.MinValue
                                ? retrievalName
                                : timestamp.ToString("MMM d, yyyy  HH:mm:ss"),
                        });
                    }
                }
            }

            // Newest first; OrderByDescending is stable, so entries with equal timestamps,
            // including all unparsed ones at the end, keep their discovery order.
            return results.OrderByDescending(r => r.When).ToList();
        }

        /// <summary>
        /// Reads the Device.XML info saved for a given station node.
        /// </summary>
        public DeviceInfo GetDeviceInfoFromNode(TreeNode node)
        {
            // A null node or a Tag that is not TreeNodeData both give null here.
            TreeNodeData nodeData = node?.Tag as TreeNodeData;
            if (nodeData == null)
            {
                return null;
            }

            // Root and product nodes are created with a null StationPath and return null; station,
            // year, month, day and time nodes all resolve to their station's Device.XML.
            if (string.IsNullOrWhiteSpace(nodeData.StationPath))
            {
                return null;
            }

            return LoadDeviceInfo(nodeData.StationPath);
        }

        // -----------------------------------------------------------------------
        // Shared pre-pass
        // -----------------------------------------------------------------------

        /// <summary>
        /// One station's identity, scanned off disk in a single XML pass.
        /// <see cref="Model"/> is read as-is from Device.XML — similar-but-different
        /// model names are treated as genuinely distinct, not normalised together.
        /// </summary>
        private sealed class StationEntry
        {
            public string StationPath { get; set; } = "";
            /// <summary>
            /// Falls back to the product folder name when Device.XML is missing, unreadable or has
            /// a blank Model.
            /// </summary>
            public string Model { get; set; } = "";
            /// <summary>
            /// Built by FormatStationText and used for sorting within groups.
            /// </summary>
            public string DisplayName { get; set; } = "";
            /// <summary>
            /// Trimmed &lt;Site&gt; text; empty means the station belongs to the Ungrouped group.
            /// </summary>
            public string Site { get; set; } = "";
            /// <summary>
            /// StationName, or the station folder name when both StationName and SerialNumber are
            /// blank; it stays empty when only a serial is present.
            /// </summary>
            public string Name { get; set; } = "";
            public string Serial { get; set; } = "";
        }

        /// <summary>
        /// Every non-skipped folder two levels below the root counts as a station, whether or not
        /// it has a Device.XML; the result is unsorted and callers order it.
        /// </summary>
        private List<StationEntry> ScanStations(string rootPath)
        {
            List<StationEntry> stations = new();

            foreach (string productPath in Directory.GetDirectories(rootPath).Where(path => !IsSkippedFolder(path)))
            {
                // The product folder name doubles as the model when the XML gives none.
                string productFallback = Path.GetFileName(productPath);

                foreach (string stationPath in Directory.GetDirectories(productPath).Where(path => !IsSkippedFolder(path)))
                {
                    stations.Add(ReadStationEntry(stationPath, productFallback));
                }
            }

            return stations;
        }

        private StationEntry ReadStationEntry(string stationPath, string fallbackProductName)
        {
            string model = fallbackProductName;
            string stationName = "";
            string serialNumber = "";
            string site = "";
            string deviceFile = Path.Combine(stationPath, "Device.XML");

            // If loading throws, model keeps the folder fallback and the other fields stay empty.
            try
            {
                if (File.Exists(deviceFile))
                {
                    XDocument document = XDocument.Load(deviceFile);
                    XElement device = document.Root?.Element("Device");
                    // A missing Model element falls back right away, while an empty one yields ""
                    // that the blank check below replaces.
                    model = device?.Element("Model")?.Value?.Trim() ?? fallbackProductName;
                    stationName = device?.Element("StationName")?.Value?.Trim() ?? "";
                    serialNumber = device?.Element("SerialNumber")?.Value?.Trim() ?? "";
                    site = device?.Element("Site")?.Value?.Trim() ?? "";
                }
            }
            catch
            {
                // Keep tree building resilient
            }

            // Covers an empty or whitespace <Model>, e.g. "  " trims to "" and becomes the product
            // folder name.
            if (string.IsNullOrWhiteSpace(model))
            {
                model = fallbackProductName;
            }

            // Example: in folder "St01" with no name and serial "123", DisplayName is "123" and
            // Name is ""; with neither, both become "St01".
            return new StationEntry
            {
                StationPath = stationPath,
                Model = model,
                DisplayName = FormatStationText(stationPath, stationName, serialNumber),
                Site = site,
                Name = string.IsNullOrWhiteSpace(stationName) && string.IsNullOrWhiteSpace(serialNumber)
                    ? Path.GetFileName(stationPath)
                    : stationName,
                Serial = serialNumber,
            };
        }

        // -----------------------------------------------------------------------
        // Model-grouped subtrees
        // -----------------------------------------------------------------------

        private TreeNode BuildProductNode(string productPath)
        {
            string productName = Path.GetFileName(productPath);
            // The product node carries a null StationPath, so it resolves to no device.
            TreeNode productNode = CreateNode(productName, productPath, null, "product", "product");

            IEnumerable<string> stationFolders = Directory.GetDirectories(productPath)
                .Where(path => !IsSkippedFolder(path))
                .OrderBy(Path.GetFileName, StringComparer.OrdinalIgnoreCase);

            // Every station is added even with no retrieval folders, which keeps its product
            // non-empty.
            foreach (string stationPath in stationFolders)
            {
                TreeNode stationNode = BuildStationNode(stationPath);
                productNode.Nodes.Add(stationNode);
            }

            return productNode;
        }

        // -----------------------------------------------------------------------
        // Site-grouped subtrees
        // -----------------------------------------------------------------------

        private TreeNode BuildBySiteTree(string rootPath)
        {
            // Follows the same scan, register and collect sequence as BuildExplorerGroups, so this
            // tree and the explorer groups list the same sites.
            TreeNode root = CreateNode(SitesRootText, rootPath, null, "root", "root");

            // Entries come back unsorted; BuildSiteNode orders each site's members.
            List<StationEntry> stations = ScanStations(rootPath);

            SiteService siteService = new(rootPath);

            try
            {
                siteService.RegisterSites(stations.Select(entry => entry.Site));
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
            {
                // registering sites is best-effort; on failure only the
                // sites already registered show up
            }

            // Each collected site gets a node even when no station matches, shown with a count of
            // zero.
            foreach (string siteName in CollectSiteNames(siteService, stations))
            {
                List<StationEntry> siteStations = stations
                    .Where(entry => SiteService.NamesMatch(entry.Site, siteName))
                    .ToList();

                root.Nodes.Add(BuildSiteNode(siteName, siteStations, isUngrouped: false));
            }

            List<StationEntry> ungroupedStations = stations
                .Where(entry => string.IsNullOrWhiteSpace(entry.Site))
                .ToList();

            if (ungroupedStations.Count > 0)
            {
                // The Ungrouped node comes after all site nodes and only when it has members.
                root.Nodes.Add(BuildSiteNode(UngroupedNodeText, ungroupedStations, isUngrouped: true));
            }

            return root;
        }

        /// <summary>
        /// Union of all sites that exist on disk (<see cref="SiteService.GetSiteNames"/>)
        /// plus any site names found in station Device.XML files but not yet
        /// registered — defensive, since <see cref="SiteService.RegisterSites"/>
        /// should have already added them, so a Device.XML carrying a
        /// not-yet-registered site (e.g. hand-edited) still shows up rather
        /// than vanishing silently.
        /// </summary>
        private static List<string> CollectSiteNames(SiteService siteService, List<StationEntry> stations)
        {
            List<string> siteNames = new();

            try
            {
                // If reading the registered sites fails, the list is built only from the sites
                // named in Device.XML files.
                siteNames.AddRange(siteService.GetSiteNames());
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
            {
            }

            foreach (StationEntry entry in stations)
            {
                if (string.IsNullOrWhiteSpace(entry.Site))
                {
                    continue;
                }

                // A Device.XML site is added only when NamesMatch accepts none of the names
                // gathered so far, so the spelling seen first is the one kept and shared sites are
                // added once.
                if (!siteNames.Any(name => SiteService.NamesMatch(name, entry.Site)))
                {
                    siteNames.Add(entry.Site);
                }
            }

            // Sorted ignoring case, which sets the order of site nodes and site groups.
            return siteNames.OrderBy(name => name, StringComparer.OrdinalIgnoreCase).ToList();
        }

        private TreeNode BuildSiteNode(string siteName, List<StationEntry> members, bool isUngrouped)
        {
            // Text shows the member count, e.g. "North (3)" or "Ungrouped (2)".
            TreeNode node = new($"{siteName} ({members.Count})")
            {
                Tag = new SiteNodeData
                {
                    NodeType = "site",
                    FullPath = SiteNodeData.MakePseudoPath(isUngrouped ? "" : siteName),
                    StationPath = null,
                    SiteName = isUngrouped ? "" : siteName,
                    IsUngrouped = isUngrouped,
                    StationPaths = members.Select(entry => entry.StationPath).ToList(),
                },
                ImageKey = isUngrouped ? "ungrouped" : "site",
                SelectedImageKey = isUngrouped ? "ungrouped" : "site",
            };

            // Mixed-model Ungrouped members sort by Model, then DisplayName; site members sort by
            // DisplayName only.
            IEnumerable<StationEntry> ordered = isUngrouped
                ? members
                    .OrderBy(entry => entry.Model, StringComparer.OrdinalIgnoreCase)
                    .ThenBy(entry => entry.DisplayName, StringComparer.OrdinalIgnoreCase)
                : members.OrderBy(entry => entry.DisplayName, StringComparer.OrdinalIgnoreCase);

            foreach (StationEntry entry in ordered)
            {
                // Passing the model makes BuildStationNode annotate the node and its tooltip with
                // it.
                node.Nodes.Add(BuildStationNode(entry.StationPath, entry.Model));
            }

            return node;
        }

        /// <summary>
        /// Precedence: name and serial give "Alpha (123)", then the name alone, then the serial
        /// alone, then the station folder name.
        /// </summary>
        private static string FormatStationText(string stationPath, string stationName, string serialNumber)
        {
            if (!string.IsNullOrWhiteSpace(stationName) && !string.IsNullOrWhiteSpace(serialNumber))
            {
                return $"{stationName} ({serialNumber})";
            }

            if (!string.IsNullOrWhiteSpace(stationName))
            {
                return stationName;
            }

            if (!string.IsNullOrWhiteSpace(serialNumber))
            {
                return serialNumber;
            }

            return Path.GetFileName(stationPath);
        }

        // -----------------------------------------------------------------------
        // Shared station subtree
        // -----------------------------------------------------------------------

        internal TreeNode BuildStationNode(string stationPath, string model = null)
        {
            // Reads Device.XML itself rather than taking a StationEntry, so it works on a bare
            // path; in the site view each file is therefore parsed once here and once in
            // ReadStationEntry.
            string deviceFile = Path.Combine(stationPath, "Device.XML");
            string stationName = "";
            string serialNumber = "";

            try
            {
                if (File.Exists(deviceFile))
                {
                    XDocument document = XDocument.Load(deviceFile);
                    XElement device = document.Root?.Element("Device");
                    stationName = device?.Element("StationName")?.Value?.Trim() ?? "";
                    serialNumber = device?.Element("SerialNumber")?.Value?.Trim() ?? "";
                }
            }
            catch
            {
                // Keep tree building resilient even if XML is partially missing or invalid
            }

            // If loading fails, name and serial stay empty and the folder name is shown.
            string displayText = FormatStationText(stationPath, stationName, serialNumber);

            // Both FullPath and StationPath are the station folder, so device lookups work from
            // the station node itself.
            TreeNode stationNode = CreateNode(displayText, stationPath, stationPath, "station", "station");

            // In site-grouped mode the station's model is otherwise not shown
            // (stations are regrouped by site), so carry it on the node and
            // surface it in the tooltip. Null in model-grouped mode since the
            // product node already provides this context there.
            if (!string.IsNullOrWhiteSpace(model))
            {
                ((TreeNodeData)stationNode.Tag).ModelAnnotation = model;
                // Example tooltip: "Alpha (123) — XR5".
                stationNode.ToolTipText = displayText + " — " + model;
            }

            // Year folders have exactly four digits, so sorting their names as text matches
            // numeric order.
            IEnumerable<string> yearFolders = Directory.GetDirectories(stationPath)
                .Where(path => !IsSkippedFolder(path))
                .Where(IsYearFolder)
                .OrderBy(Path.GetFileName, StringComparer.OrdinalIgnoreCase);

            foreach (string yearPath in yearFolders)
            {
                TreeNode yearNode = BuildYearNode(yearPath, stationPath);
                // Years with no months that have retrievals are dropped, so a station node can end
                // up with no children.
                if (yearNode.Nodes.Count > 0)
                {
                    stationNode.Nodes.Add(yearNode);
                }
            }

            return stationNode;
        }

        private TreeNode BuildYearNode(string yearPath, string stationPath)
        {
            string yearName = Path.GetFileName(yearPath);
            // Year, month and day nodes share the "folder" image but carry distinct NodeType
            // values, so code can tell the levels apart.
            TreeNode yearNode = CreateNode(yearName, yearPath, stationPath, "folder", "year");

            // Months sort by folder name as text; with two-digit names like "02" and "11" that
            // matches calendar order.
            IEnumerable<string> monthFolders = Directory.GetDirectories(yearPath)
                .Where(path => !IsSkippedFolder(path))
                .Where(IsMonthFolder)
                .OrderBy(Path.GetFileName, StringComparer.OrdinalIgnoreCase);

            foreach (string monthPath in monthFolders)
            {
                TreeNode monthNode = BuildMonthNode(monthPath, stationPath);
                // Months with no day groups are dropped.
                if (monthNode.Nodes.Count > 0)
                {
                    yearNode.Nodes.Add(monthNode);
                }
            }

            return yearNode;
        }

        private TreeNode BuildMonthNode(string monthPath, string stationPath)
        {
            string monthFolderName = Path.GetFileName(monthPath);
            // "03" becomes the current culture's full month name, e.g. "March"; anything else is
            // shown unchanged.
            string niceMonthName = FormatMonthName(monthFolderName);

            TreeNode monthNode = CreateNode(niceMonthName, monthPath, stationPath, "folder", "month");

            // Splits each retrieval folder name into day and time, drops names lacking either
            // part, groups by the day text and orders the groups by day number, putting
            // non-numeric days last.
            var retrievalFolders = Directory.GetDirectories(monthPath)
                .Where(path => !IsSkippedFolder(path))
                .Select(path => new
                {
                    FullPath = path,
                    FolderName = Path.GetFileName(path)
                })
                .Select(x =>
                {
                    SplitDayAndTime(x.FolderName, out string day, out string time);

                    return new
                    {
                        x.FullPath,
                        Day = day,
                        Time = time
                    };
                })
                .Where(x => !string.IsNullOrWhiteSpace(x.Day) && !string.IsNullOrWhiteSpace(x.Time))
                .GroupBy(x => x.Day)
                .OrderBy(g => ParseSortableInt(g.Key));

            foreach (var dayGroup in retrievalFolders)
            {
                // The day node points at the first folder of its group in directory order, not
                // necessarily its earliest time.
                string firstPathForDay = dayGroup.First().FullPath;

                // "07" shows as "7"; non-numeric or out-of-range days are shown as-is.
                string dayDisplay = FormatDayName(dayGroup.Key);

                TreeNode dayNode = CreateNode(dayDisplay, firstPathForDay, stationPath, "folder", "day");

                // Times in hh-mm-ss form sort chronologically; any other time text sorts after
                // them.
                foreach (var item in dayGroup.OrderBy(x => ParseSortableTime(x.Time)))
                {
                    // "14-30-00" shows as "14:30:00".
                    string niceTime = FormatTimeName(item.Time);

                    TreeNode timeNode = CreateNode(niceTime, item.FullPath, stationPath, "time", "time");

                    dayNode.Nodes.Add(timeNode);
                }

                if (dayNode.Nodes.Count > 0)
                {
                    monthNode.Nodes.Add(dayNode);
                }
            }

            return monthNode;
        }

        /// <summary>
        /// imageKey selects the icon and nodeType is stored in the Tag; callers pass them
        /// separately so different levels can share an icon.
        /// </summary>
        private TreeNode CreateNode(string text, string fullPath, string stationPath, string imageKey, string nodeType)
        {
            return new TreeNode(text)
            {
                Tag = new TreeNodeData
                {
                    NodeType = nodeType,
                    FullPath = fullPath,
                    StationPath = stationPath
                },
                ImageKey = imageKey,
                SelectedImageKey = imageKey
            };
        }

        /// <summary>
        /// Returns null for a blank path, a missing Device.XML or any exception while reading, so
        /// callers cannot tell these cases apart.
        /// </summary>
        private DeviceInfo LoadDeviceInfo(string stationPath)
        {
            if (string.IsNullOrWhiteSpace(stationPath))
                return null;

            string deviceFile = Path.Combine(stationPath, "Device.XML");

            if (!File.Exists(deviceFile))
                return null;

            try
            {
                XDocument document = XDocument.Load(deviceFile);
                // Here root is the <Device> element, not the document root; a missing element
                // leaves every field at its default.
                XElement root = document.Root?.Element("Device");

                XElement connect = root?.Element("Connection");
                // <LastRecUtc> holds Unix milliseconds converted to local time; absent or
                // unparsable text leaves midnight at the start of yesterday, and a value outside
                // the range FromUnixTimeMilliseconds accepts throws and makes the whole result
                // null.
                string unixMs = root?.Element("LastRecUtc")?.Value?.Trim();
                DateTime lastWrite = DateTime.Today.AddDays(-1);
                if (!string.IsNullOrWhiteSpace(unixMs) && long.TryParse(unixMs, out long ms))
                    lastWrite = DateTimeOffset.FromUnixTimeMilliseconds(ms).LocalDateTime;
                XElement retrieve = root?.Element("LastRetrieve");

                // Each flag reflects only whether the element exists, so an empty <RetrieveData/>
                // still counts as checked.
                bool retrieveSettingsChecked = retrieve?.Element("RetrieveSettings") != null;
                bool retrieveDataChecked = retrieve?.Element("RetrieveData") != null;
                bool retrieveDiagnosticChecked = retrieve?.Element("RetrieveDiagnostic") != null;
                bool retrieveAlarmsChecked = retrieve?.Element("RetrieveAlarm") != null;

                // Missing or unparsable text leaves false; "true" in any letter case parses as
                // true.
                bool.TryParse(retrieve?.Element("DayLightSaving")?.Value?.Trim(), out bool retrieveDaylightSavingChecked);

                // Since and Last come from <RetrieveData> when it exists, otherwise from
                // <RetrieveAlarm>.
                XElement rangeElement = retrieve?.Element("RetrieveData") ?? retrieve?.Element("RetrieveAlarm");

                string sinceText = rangeElement?.Element("Since")?.Value;
                string lastCountText = rangeElement?.Element("Last")?.Value; 
                DateTime? sinceDate = null;
                // Parsed with the current culture; unparsable text leaves SinceDate null, and
                // LastCount below behaves the same way.
                if (!string.IsNullOrWhiteSpace(sinceText) && DateTime.TryParse(sinceText, out DateTime parsedSince))
                    sinceDate = parsedSince;

                int? lastCount = null;
                if (!string.IsNullOrWhiteSpace(lastCountText) && int.TryParse(lastCountText, out int parsedLast))
                    lastCount = parsedLast;

                // Missing string elements become "" rather than null.
                return new DeviceInfo
                {
                    Model = root?.Element("Model")?.Value?.Trim() ?? "",
                    StationName = root?.Element("StationName")?.Value?.Trim() ?? "",
                    SerialNumber = root?.Element("SerialNumber")?.Value?.Trim() ?? "",
                    Firmware = root?.Element("Firmware")?.Value?.Trim() ?? "",
                    PartNumber = root?.Element("PartNumber")?.Value?.Trim() ?? "",
                    Protocol = root?.Element("Protocol")?.Value?.Trim() ?? "",

                    ConnectCategoryType = connect?.Element("ConnectCategoryType")?.Value?.Trim() ?? "",
                    ConnectType = connect?.Element("ConnectType")?.Value?.Trim() ?? "",
                    ComPort = connect?.Element("ComPort")?.Value?.Trim() ?? "",
                    BaudRate = connect?.Element("BaudRate")?.Value?.Trim() ?? "",
                    IpAddress = connect?.Element("IpAddress")?.Value?.Trim() ?? "",
                    IpPort = connect?.Element("IpPort")?.Value?.Trim() ?? "",
                    SwitchPort = connect?.Element("SwitchPort")?.Value?.Trim() ?? "",
                    WaitFirstByte = connect?.Element("WaitFirstByte")?.Value?.Trim() ?? "",
                    WaitNextByte = connect?.Element("WaitNextByte")?.Value?.Trim() ?? "",
                    LongWaitFirstByte = connect?.Element("LongWaitFirstByte")?.Value?.Trim() ?? "",
                    LongWaitNextByte = connect?.Element("LongWaitNextByte")?.Value?.Trim() ?? "",
                    ApiKey = connect?.Element("ApiKey")?.Value?.Trim() ?? "",

                    DeviceXmlPath = deviceFile,
                    LastUpdated = lastWrite,
                    RetrieveSettingsChecked = retrieveSettingsChecked,
                    RetrieveDataChecked = retrieveDataChecked,
                    RetrieveDiagnosticChecked = retrieveDiagnosticChecked,
                    RetrieveAlarmsChecked = retrieveAlarmsChecked,
                    RetrieveDaylightSavingChecked = retrieveDaylightSavingChecked,
                    SinceDate = sinceDate,
                    LastCount = lastCount
                };
            }
            catch
            {
                return null;
            }
        }

        private bool IsSkippedFolder(string path)
        {
            string name = Path.GetFileName(path);
            // Matches "skip" anywhere in the name ignoring case, e.g. "Skipped" or "old_SKIP".
            return name.IndexOf("skip", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private bool IsYearFolder(string path)
        {
            string folderName = Path.GetFileName(path);

            // Exactly four characters in the range 2000 to 2100 inclusive; "1999" or "02026" are
            // rejected.
            if (folderName.Length != 4)
                return false;

            if (!int.TryParse(folderName, out int year))
                return false;

            return year >= 2000 && year <= 2100;
        }

        private bool IsMonthFolder(string path)
        {
            string folderName = Path.GetFileName(path);

            // Accepts one or two characters, so "3" and "03" both pass while "003" does not.
            if (folderName.Length > 2)
                return false;

            if (!int.TryParse(folderName, out int month))
                return false;

            return month >= 1 && month <= 12;
        }

        private void SplitDayAndTime(string folderName, out string day, out string time)
        {
            day = "";
            time = "";

            if (string.IsNullOrWhiteSpace(folderName))
                return;

            // Splits at the first space only, so "07 14-30-00 b" gives time "14-30-00 b"; the Trim
            // calls strip any spaces left around the parts.
            string[] parts = folderName.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);

            if (parts.Length == 2)
            {
                day = parts[0].Trim();
                time = parts[1].Trim();
            }
        }

        private string FormatMonthName(string monthFolderName)
        {
            if (int.TryParse(monthFolderName, out int month) && month >= 1 && month <= 12)
            {
                // The year 2000 is arbitrary; only the month name is used.
                return new DateTime(2000, month, 1).ToString("MMMM");
            }

            return monthFolderName;
        }

        private string FormatDayName(string dayFolderName)
        {
            if (int.TryParse(dayFolderName, out int day) && day >= 1 && day <= 31)
            {
                return day.ToString();
            }

            return dayFolderName;
        }

        private string FormatTimeName(string timeFolderName)
        {
            // Only strict hh-mm-ss names are reformatted; others just have dashes swapped, e.g.
            // "14-30" becomes "14:30".
            if (TimeSpan.TryParseExact(timeFolderName, @"hh\-mm\-ss", null, out TimeSpan tod))
            {
                return tod.ToString(@"hh\:mm\:ss");
            }

            return timeFolderName.Replace('-', ':');
        }

        private int ParseSortableInt(string value)
        {
            // Non-numeric values map to int.MaxValue so they sort after every real day.
            return int.TryParse(value, out int result) ? result : int.MaxValue;
        }

        private TimeSpan ParseSortableTime(string value)
        {
            if (TimeSpan.TryParseExact(value, @"hh\-mm\-ss", null, out TimeSpan tod))
            {
                return tod;
            }

            // Unparsable times map to TimeSpan.MaxValue so they sort after every valid time.
            return TimeSpan.MaxValue;
        }
    }
}
