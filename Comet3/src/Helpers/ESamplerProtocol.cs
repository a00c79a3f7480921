using System;

namespace Comet3.Helpers
{
    /// <summary>
    /// E-Sampler model tests, matching RetrieveProfileResolver and SettingsProfileResolver.
    /// </summary>
    public static class ESamplerProtocol
    {
        /// <summary>
        /// Any E-Sampler: Gen 1, a V2 in legacy mode, or a standard V2.
        /// </summary>
        public static bool IsESamplerFamily(string? model)
        {
            return model?.Contains("E-SAMPLER", StringComparison.OrdinalIgnoreCase) == true;
        }

        public static bool IsESamplerGen1(string? model)
        {
            return model?.Contains("E-SAMPLER GEN 1", StringComparison.OrdinalIgnoreCase) == true;
        }

        /// <summary>
        /// A V2 E-Sampler set to its legacy protocol, which has no settings commands.
        /// </summary>
        public static bool IsV2LegacyMode(string? model)
        {
            return model?.Contains("E-SAMPLER (LEGACY MODE)", StringComparison.OrdinalIgnoreCase) == true;
        }

        /// <summary>
        /// A V2 E-Sampler in its standard protocol: the family without Gen 1 and legacy mode.
        /// </summary>
        public static bool IsV2Standard(string? model)
        {
            return IsESamplerFamily(model) && !IsESamplerGen1(model) && !IsV2LegacyMode(model);
        }
    }
}
