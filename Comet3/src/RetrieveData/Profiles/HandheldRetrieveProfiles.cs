namespace Comet3.RetrieveData.Profiles
{
    using Comet3.Objects;

    // Handheld counters and dust monitors. The tree names no retrieve commands for them, so each
    // mirrors its nearest sibling: particle counters the Aerocet 531S ("1", "2", "3", "4 n"), dust
    // monitors the Aerocet 532 ("1", "PR 1 ..."). Their settings profiles read the settings and
    // the data log is on the unit, so both items are offered.

    public sealed class Bt6xxRetrieveProfile : MirroredRetrieveProfile<Aerocet531sRetrieveProfile>
    {
    }

    public sealed class Gt324RetrieveProfile : MirroredRetrieveProfile<Aerocet531sRetrieveProfile>
    {
    }

    public sealed class Gt521sRetrieveProfile : MirroredRetrieveProfile<Aerocet531sRetrieveProfile>
    {
    }

    /// <summary>
    /// The GT-521 answers only after the "V" wake-up (Gt521SettingsProfile), so "V" is sent
    /// first; the command after it mirrors the GT-521S.
    /// </summary>
    public sealed class Gt521RetrieveProfile : MirroredRetrieveProfile<Aerocet531sRetrieveProfile>
    {
        public override string BuildCommand(RetrieveRequest request, RetrieveItem item) => "V|" + base.BuildCommand(request, item);
    }

    public sealed class Gt526sRetrieveProfile : MirroredRetrieveProfile<Aerocet531sRetrieveProfile>
    {
    }

    /// <summary>
    /// No settings profile; mirrors the GT-526S.
    /// </summary>
    public sealed class Gt526RetrieveProfile : MirroredRetrieveProfile<Aerocet531sRetrieveProfile>
    {
    }

    /// <summary>
    /// Model 804 commands do not use CR (Model804SettingsProfile), so every part is sent raw.
    /// </summary>
    public sealed class Model804RetrieveProfile : MirroredRetrieveProfile<Aerocet531sRetrieveProfile>, IUnterminatedCommandProfile
    {
        public bool SendWithoutTerminator(RetrieveItem item, string command) => true;
    }

    /// <summary>
    /// The 831 takes commands with no CR (Model831SettingsProfile), so every part is sent raw; its
    /// ReadSetting report is the settings report.
    /// </summary>
    public sealed class Model831RetrieveProfile : MirroredRetrieveProfile<Aerocet531sRetrieveProfile>, IUnterminatedCommandProfile
    {
        public bool SendWithoutTerminator(RetrieveItem item, string command) => true;
    }

    public sealed class Dr528RetrieveProfile : MirroredRetrieveProfile<Aerocet532RetrieveProfile>
    {
    }

    /// <summary>
    /// Same layout as the DR-528 (DR528SettingsProfile).
    /// </summary>
    public sealed class Dr324RetrieveProfile : MirroredRetrieveProfile<Aerocet532RetrieveProfile>
    {
    }

    /// <summary>
    /// The ES-642 takes every command as an ESC frame with a checksum (Es642SettingsProfile), so
    /// the dust-monitor command is framed the same way.
    /// </summary>
    public sealed class Es642RetrieveProfile : MirroredRetrieveProfile<Aerocet532RetrieveProfile>
    {
        public override string BuildCommand(RetrieveRequest request, RetrieveItem item) =>
            Es642SettingsProfile.FrameCommand(base.BuildCommand(request, item));
    }
}
