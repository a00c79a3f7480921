/*
 * Two-valued terminal input setting; Line is value 0 and so the default.
 */
namespace Comet3.Helpers;

public enum TerminalInputMode {
	Line,

	Character,
}
