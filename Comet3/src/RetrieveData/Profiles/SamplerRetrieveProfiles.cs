namespace Comet3.RetrieveData.Profiles
{
    using Comet3.Objects;

    // Filter samplers. RetrieveExecutor receives their user data and event log over XMODEM and
    // ReportDecoder decodes both, so those two items are offered. The tree names no command of
    // their own for either, so each sends the RetrieveCommandCatalog default ("2", "REL"), as
    // DefaultRetrieveProfile does.

    public sealed class ESeqFrmRetrieveProfile : MirroredRetrieveProfile<DefaultRetrieveProfile>
    {
        public ESeqFrmRetrieveProfile() : base(RetrieveItem.UserData, RetrieveItem.EventLog) { }
    }

    public sealed class SuperSass2RetrieveProfile : MirroredRetrieveProfile<DefaultRetrieveProfile>
    {
        public SuperSass2RetrieveProfile() : base(RetrieveItem.UserData, RetrieveItem.EventLog) { }
    }

    /// <summary>
    /// User data is decoded by LegacySamplerDecoder; the event log is kept as received.
    /// </summary>
    public sealed class LegacySamplerRetrieveProfile : MirroredRetrieveProfile<DefaultRetrieveProfile>
    {
        public LegacySamplerRetrieveProfile() : base(RetrieveItem.UserData, RetrieveItem.EventLog) { }
    }
}
