namespace Comet3.RetrieveData.Profiles
{
    /// <summary>
    /// Aerocet 531S settings profile: the Aerocet 532 commands without count mode, sample time
    /// and location names, plus the location ID (ID) and report mode (SR).
    /// </summary>
    public class Aerocet531sSettingsProfile : AerocetSettingsProfile
    {
        // Single-value settings, read and written in this order.
        public Aerocet531sSettingsProfile() : base(new[] { "ID", "SR", "MM", "SH", "SM", "CU", "TU" }, locationNames: 0) { }
    }
}
