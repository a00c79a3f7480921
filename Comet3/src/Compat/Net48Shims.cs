#if NETFRAMEWORK
using System.Globalization;

/// <summary>
/// .NET 6+ members that the code calls and that no package brings to net48.
/// In the global namespace so that every call site stays as written.
/// </summary>
internal static class Net48Shims
{
    extension(Array)
    {
        public static void Fill<T>(T[] array, T value)
        {
            if (array == null) throw new ArgumentNullException(nameof(array));
            for (int i = 0; i < array.Length; i++) array[i] = value;
        }
    }

    extension(string)
    {
        // The interpolated string binds to FormattableString here.
        public static string Create(IFormatProvider provider, FormattableString text) => text.ToString(provider);
    }

    extension(int)
    {
        public static int Parse(ReadOnlySpan<char> s, IFormatProvider provider)
            => int.Parse(s.ToString(), NumberStyles.Integer, provider);
    }

    extension(TimeZoneInfo)
    {
        public static bool TryConvertIanaIdToWindowsId(string ianaId, out string windowsId)
            => TimeZoneConverter.TZConvert.TryIanaToWindows(ianaId, out windowsId);
    }
}
#endif
