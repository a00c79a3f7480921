/*
 * Control characters as char constants: STX and ETX, carriage return, line feed, and escape (27).
 */
namespace Comet3.Objects;

public static class SpecialCharacters
{
	public const char StartOfText = (char)0x02;   // STX
	public const char EndOfText = (char)0x03;   // ETX
	public const char CarriageReturn = '\r';       // 0x0D
	public const char LineFeed = '\n';       // 0x0A
	public const char Escape = (char)27;
}
