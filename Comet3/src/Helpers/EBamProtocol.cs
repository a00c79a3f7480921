using System;

namespace Comet3.Helpers
{
    /// <summary>
    /// E-BAM model tests, matching RetrieveProfileResolver and SettingsProfileResolver.
    /// </summary>
    public static class EBamProtocol
    {
        /// <summary>
        /// The first-generation E-BAM, which has no settings commands and no remote control.
        /// </summary>
        public static bool IsEBamGen1(string? model)
        {
            return model?.Contains("E-BAM GEN 1", StringComparison.OrdinalIgnoreCase) == true;
        }

        /// <summary>
        /// Any E-BAM, Gen 1 included, so callers test IsEBamGen1 first.
        /// </summary>
        public static bool IsEBamFamily(string? model)
        {
            return model?.Contains("E-BAM", StringComparison.OrdinalIgnoreCase) == true;
        }
    }
}
