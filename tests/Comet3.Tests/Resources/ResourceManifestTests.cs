/*
 * Guards the program's resources in two ways. Each listed type that loads its own .resx must
 * construct and get child controls. A scan of the source tree finds string.Format calls whose
 * format names a Properties.Resources string and checks that its placeholders match the arguments
 * passed. SourceRoot finds the sources from the test output folder, and SplitArguments cuts a
 * call's text into its top-level arguments.
 */
using System.Reflection;
using System.Text.RegularExpressions;
using Comet3.User_Controls.Settings;
using Xunit;
using AppResources = Comet3.Properties.Resources;

namespace Comet3.Tests.Resources;

public class ResourceManifestTests
{
    // Every type that reads its own .resx through ComponentResourceManager and is in the build.
    // Under Mono a missing manifest throws from the constructor. A form that takes a string
    // (Options: the data folder) gets it as the second value.
    [Theory]
    [InlineData(typeof(Aerocet531SSettingsUserControl))]
    [InlineData(typeof(Aerocet532SettingsUserControl))]
    [InlineData(typeof(BAM1020Gen3SettingsUserControl))]
    [InlineData(typeof(BAM1022SettingsUserControl))]
    [InlineData(typeof(BC1054SettingsUserControl))]
    [InlineData(typeof(BC1060SettingsUserControl))]
    [InlineData(typeof(BT6xxSettingsUserControl))]
    [InlineData(typeof(DR324SettingsUserControl))]
    [InlineData(typeof(DR528SettingsUserControl))]
    [InlineData(typeof(ESamplerV2SettingsUserControl))]
    [InlineData(typeof(GT324SettingsUserControl))]
    [InlineData(typeof(GT521SSettingsUserControl))]
    [InlineData(typeof(GT521SettingsUserControl))]
    [InlineData(typeof(GT526SSettingsUserControl))]
    [InlineData(typeof(Met136SettingsUserControl))]
    [InlineData(typeof(Model831SettingsUserControl))]
    [InlineData(typeof(Swift25SettingsUserControl))]
    [InlineData(typeof(Swift6SettingsUserControl))]
    [InlineData(typeof(EBamSettingsUserControl))]
    [InlineData(typeof(PSASSEventSchedulerUserControl))]
    [InlineData(typeof(SASS2EventSchedulerUserControl))]
    [InlineData(typeof(TSASSEventSchedulerUserControl))]
    [InlineData(typeof(AddStation))]
    [InlineData(typeof(Options), "")]
    [InlineData(typeof(DataRetrieval))]
    public void ResourceReadingTypeConstructs(Type type, string argument = null)
    {
        // An empty or one-element argument array makes Activator pick the parameterless
        // constructor or the one taking a string. Having child controls shows that the designer
        // code ran.
        using var control = (Control)Activator.CreateInstance(type, argument == null ? [] : [argument]);
        Assert.NotEmpty(control.Controls);
    }

    // Scans the program's sources for string.Format calls whose format is a Properties.Resources
    // string and checks that the string's placeholders are exactly {0}..{n-1} for the n arguments
    // passed at that call.
    [Fact]
    public void FormattedResourceStringsTakeTheirCallersArguments()
    {
        // The keys are the names of the Resources class's non-public static string properties.
        var keys = new HashSet<string>(typeof(AppResources)
            .GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
            .Where(p => p.PropertyType == typeof(string))
            .Select(p => p.Name));
        var checkedKeys = new HashSet<string>();
        foreach (string file in Directory.EnumerateFiles(SourceRoot(), "*.cs", SearchOption.AllDirectories))
        {
            string code = File.ReadAllText(file);
            // The index just after "string.Format(" is where argument splitting starts.
            foreach (Match call in Regex.Matches(code, @"\bstring\.Format\("))
            {
                List<string> args = SplitArguments(code, call.Index + call.Length);
                // Any word in the format argument that is a resource key gets checked; for
                // "Properties.Resources.X", only X would match.
                foreach (string key in Regex.Matches(args[0], @"\w+").Cast<Match>().Select(m => m.Value).Where(keys.Contains))
                {
                    string value = AppResources.ResourceManager.GetString(key);
                    // The format itself is not counted: string.Format(Resources.X, a, b) gives
                    // three arguments, so count is 2.
                    int count = args.Count - 1;
                    // Escaped braces are removed first so "{{0}}" is not read as a placeholder.
                    // Only the index is taken, so "{1:F2}" gives 1, and repeats count once. The
                    // sorted indices must be exactly 0..count-1: "{0} {2}" with three arguments
                    // fails because 1 is missing.
                    var used = Regex.Matches(value.Replace("{{", "").Replace("}}", ""), @"\{(\d+)[^}]*\}")
                        .Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)).Distinct().OrderBy(i => i);
                    Assert.True(used.SequenceEqual(Enumerable.Range(0, count)),
                        $"{key} ({Path.GetFileName(file)}) is given {count} argument(s): \"{value}\"");
                    // Formatting with count null arguments throws here if the string has a
                    // malformed brace.
                    string.Format(value, new object[count]);
                    checkedKeys.Add(key);
                }
            }
        }
        // Requiring more than 40 checked keys stops a scan that finds nothing, such as one in the
        // wrong folder, from passing.
        Assert.True(checkedKeys.Count > 40, $"only {checkedKeys.Count} formatted keys found");
    }

    private static string SourceRoot()
    {
        var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        // Climbs from the test binaries' folder until it reaches the folder holding Comet3.slnx.
        while (!File.Exists(Path.Combine(dir.FullName, "Comet3.slnx")))
            dir = dir.Parent;
        return Path.Combine(dir.FullName, "Comet3", "src");
    }

    /// <summary>Top-level arguments of the call whose opening parenthesis ends just before
    /// <paramref name="start"/>; string and char literals and nested brackets are skipped.</summary>
    private static List<string> SplitArguments(string code, int start)
    {
        var args = new List<string>();
        // depth counts open brackets inside the call, and from marks where the current argument
        // starts.
        int depth = 0, from = start;
        for (int i = start; i < code.Length; i++)
        {
            char c = code[i];
            if (c == '"' || c == '\'')
            {
                // A quote right after @, or after @$ or $@, opens a verbatim literal, where a
                // backslash does not escape. Otherwise a backslash skips the next character.
                bool verbatim = i > 0 && (code[i - 1] == '@' || (code[i - 1] == '$' && i > 1 && code[i - 2] == '@'));
                // Skips to the closing quote, so commas and brackets inside literals are not
                // counted.
                for (i++; i < code.Length && code[i] != c; i++)
                    if (code[i] == '\\' && !verbatim) i++;
            }
            else if (c == '(' || c == '[' || c == '{') depth++;
            else if ((c == ')' || c == ']' || c == '}') && depth-- == 0)
            {
                args.Add(code.Substring(from, i - from));
                break;
            }
            else if (c == ',' && depth == 0)
            {
                args.Add(code.Substring(from, i - from));
                from = i + 1;
            }
        }
        return args;
    }
}
