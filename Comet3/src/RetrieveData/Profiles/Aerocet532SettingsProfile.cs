namespace Comet3.RetrieveData.Profiles
{
    /// <summary>
    /// Aerocet 532 settings profile: the DR-528 command family (ESC code, reply "CODE value"),
    /// with six K factors in place of the alarms and the thirty location names.
    /// </summary>
    public class Aerocet532SettingsProfile : AerocetSettingsProfile
    {
        // Single-value settings, read and written in this order.
        public Aerocet532SettingsProfile() : base(new[] { "MM", "CM", "ST", "SH", "SM", "CU", "TU" }, locationNames: 30) { }
    }
}
