using System.Text.RegularExpressions;

namespace Comet3.Helpers;

/// <summary>
/// Masks secrets in terminal commands before they are shown or logged; the instrument still gets
/// the text as typed.
/// </summary>
internal static class TerminalRedactor
{
	// A password command at the start of the text or after an ESC: PW, then its value
	// ("ESC PW 7111" shows as "ESC PW ****"). Other commands starting with PW are left alone.
	private static readonly Regex Password = new(@"((?:^|\x1B)\s*PW)(?=[\s\d])(\s*)([^\s\x1B]+)", RegexOptions.IgnoreCase);

	public static string RedactSensitiveCommands(string text)
		=> string.IsNullOrEmpty(text) ? text : Password.Replace(text, "$1$2****");
}
