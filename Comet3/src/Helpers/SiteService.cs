using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Comet3.Helpers
{
    /// <summary>
    /// The site catalogue of one data folder. Site names are kept in Sites.xml at the data folder's
    /// root, so a site with no station yet survives a restart; a station's own site is the
    /// &lt;Site&gt; element of its Device.XML. Read and write failures surface as IOException or
    /// UnauthorizedAccessException.
    /// </summary>
    public class SiteService
    {
        private const string CatalogFileName = "Sites.xml";

        private readonly string _dataRoot;

        public SiteService(string dataRoot)
        {
            _dataRoot = dataRoot ?? "";
        }

        private string CatalogPath => Path.Combine(_dataRoot, CatalogFileName);

        /// <summary>
        /// Trims the name and folds runs of white space into one space; false when nothing is left.
        /// </summary>
        public static bool TryNormalizeName(string name, out string normalized)
        {
            normalized = Regex.Replace(name ?? "", @"\s+", " ").Trim();
            return normalized.Length > 0;
        }

        /// <summary>
        /// Two names match when they are equal after normalising, ignoring case. Null counts as blank.
        /// </summary>
        public static bool NamesMatch(string a, string b)
        {
            TryNormalizeName(a, out string left);
            TryNormalizeName(b, out string right);
            return string.Equals(left, right, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The catalogue's site names in alphabetical order.</summary>
        public IReadOnlyList<string> GetSiteNames()
        {
            return LoadCatalog().OrderBy(name => name, StringComparer.OrdinalIgnoreCase).ToList();
        }

        /// <summary>Adds every non-blank name the catalogue does not hold yet.</summary>
        public void RegisterSites(IEnumerable<string> names)
        {
            List<string> catalog = LoadCatalog();
            bool changed = false;
            foreach (string name in names ?? Enumerable.Empty<string>())
            {
                if (TryNormalizeName(name, out string normalized) && !catalog.Any(known => NamesMatch(known, normalized)))
                {
                    catalog.Add(normalized);
                    changed = true;
                }
            }

            if (changed)
            {
                SaveCatalog(catalog);
            }
        }

        public void CreateSite(string name)
        {
            if (!TryNormalizeName(name, out _))
            {
                throw new ArgumentException("Site name is required.", nameof(name));
            }

            RegisterSites(new[] { name });
        }

        /// <summary>
        /// Renames the site in the catalogue and in the Device.XML of every station filed under it.
        /// </summary>
        public void RenameSite(string oldName, string newName)
        {
            if (!TryNormalizeName(newName, out string normalized))
            {
                throw new ArgumentException("Site name is required.", nameof(newName));
            }

            List<string> catalog = LoadCatalog().Where(known => !NamesMatch(known, oldName)).ToList();
            if (!catalog.Any(known => NamesMatch(known, normalized)))
            {
                catalog.Add(normalized);
            }
            SaveCatalog(catalog);

            foreach (string stationPath in StationsOfSite(oldName))
            {
                WriteStationSite(stationPath, normalized);
            }
        }

        /// <summary>
        /// Removes the site from the catalogue; its stations keep their folders and become ungrouped.
        /// </summary>
        public void DeleteSite(string name)
        {
            SaveCatalog(LoadCatalog().Where(known => !NamesMatch(known, name)).ToList());

            foreach (string stationPath in StationsOfSite(name))
            {
                WriteStationSite(stationPath, null);
            }
        }

        /// <summary>The station's &lt;Site&gt;, or "" when it has none.</summary>
        public string GetStationSite(string stationPath)
        {
            string deviceFile = Path.Combine(stationPath, "Device.XML");
            if (!File.Exists(deviceFile))
            {
                return "";
            }

            return XDocument.Load(deviceFile).Root?.Element("Device")?.Element("Site")?.Value?.Trim() ?? "";
        }

        /// <summary>
        /// Files the station under <paramref name="site"/> (registering the site), or takes it out of
        /// its site when <paramref name="site"/> is null or blank.
        /// </summary>
        public void SetStationSite(string stationPath, string site)
        {
            if (!TryNormalizeName(site, out string normalized))
            {
                WriteStationSite(stationPath, null);
                return;
            }

            // A name the catalogue already holds is written in the catalogue's spelling.
            string known = LoadCatalog().FirstOrDefault(name => NamesMatch(name, normalized));
            if (known == null)
            {
                RegisterSites(new[] { normalized });
            }
            WriteStationSite(stationPath, known ?? normalized);
        }

        private static void WriteStationSite(string stationPath, string site)
        {
            string deviceFile = Path.Combine(stationPath, "Device.XML");
            XDocument document = XDocument.Load(deviceFile);
            XElement device = document.Root?.Element("Device")
                ?? throw new InvalidDataException("Device.XML has no Device element: " + deviceFile);

            if (site == null)
            {
                device.Element("Site")?.Remove();
            }
            else
            {
                XmlHelper.SetElementValue(device, "Site", site);
            }
            document.Save(deviceFile);
        }

        /// <summary>Station folders (data root / model / station) whose Device.XML names the site.</summary>
        private IEnumerable<string> StationsOfSite(string site)
        {
            if (!Directory.Exists(_dataRoot))
            {
                return Enumerable.Empty<string>();
            }

            return Directory.GetDirectories(_dataRoot)
                .SelectMany(Directory.GetDirectories)
                .Where(stationPath => File.Exists(Path.Combine(stationPath, "Device.XML")))
                .Where(stationPath => NamesMatch(GetStationSite(stationPath), site))
                .ToList();
        }

        private List<string> LoadCatalog()
        {
            if (!File.Exists(CatalogPath))
            {
                return new List<string>();
            }

            return XDocument.Load(CatalogPath).Root?.Elements("Site")
                .Select(element => element.Value.Trim())
                .Where(name => name.Length > 0)
                .ToList() ?? new List<string>();
        }

        private void SaveCatalog(List<string> names)
        {
            new XDocument(new XElement("Sites", names.Select(name => new XElement("Site", name)))).Save(CatalogPath);
        }
    }
}
