/*
 * Maps a device to one retrieve profile by testing its connection type and then substrings of its
 * model name in a fixed order, returning the first match. Because the tests use Contains, order
 * decides the result wherever one model string is part of another, so more specific strings sit
 * above broader ones. A model that matches nothing gets DefaultRetrieveProfile.
 */
using Comet3.Helpers;
using Comet3.Objects;
using Comet3.RetrieveData.Profiles;

namespace Comet3.RetrieveData;

public static class RetrieveProfileResolver
{
    /// <summary>
    /// Resolves the correct <see cref="IRetrieveProfile"/> implementation for the given device
    /// based on its model string and connection type.
    /// ConnectType=DISABLED (Cloud) takes priority, then specific BAM sub-model strings,
    /// followed by the broader non-BAM model matches.
    /// </summary>
    public static IRetrieveProfile Resolve(DeviceInfo device)
    {
        // ConnectType must equal 'DISABLED' exactly, case included, while 'Cloud' in the model
        // matches in any case; either one selects the cloud profile before any model rule.
        if (device?.ConnectType == "DISABLED" ||
            device?.Model?.Contains("Cloud", StringComparison.OrdinalIgnoreCase) == true)
        {
            return new CloudRetrieveProfile();
        }

        // The model is trimmed and upper-cased with the invariant culture, so every later Contains
        // test is in effect case-insensitive; a missing model becomes an empty string, which
        // matches none of them.
        string model = (device?.Model ?? string.Empty).Trim().ToUpperInvariant();

        // The legacy Gen2 hardware test runs before any model test, so it can select the Gen2
        // profile whatever the model string says.
        if (BamProtocolMode.IsLegacyGen2Hardware(device))
        {
            return new BAM1020Gen2RetrieveProfile();
        }

        if (model.Contains("BAM-1020"))
        {
            // For a BAM-1020 model, the protocol test chooses between the Gen2 and Gen3 profiles.
            return BamProtocolMode.IsGen2Protocol(device)
                ? new BAM1020Gen2RetrieveProfile()
                : new BAM1020Gen3RetrieveProfile();
        }

        if (model.Contains("BAM 1022"))
        {
            return new BAM1022RetrieveProfile();
        }

        // 'E-BAM GEN 1' is tested before the broader 'E-BAM'; in the other order, Gen 1 units
        // would get the general E-BAM profile.
        if (model.Contains("E-BAM GEN 1"))
        {
            return new EBamGen1RetrieveProfile();
        }

        if (model.Contains("E-BAM"))
        {
            return new EBamRetrieveProfile();
        }

        // 'E-SAMPLER GEN 1' and 'E-SAMPLER (LEGACY MODE)' both map to the Gen1 profile and have to
        // precede the plain 'E-SAMPLER' test.
        if (model.Contains("E-SAMPLER GEN 1"))
        {
            return new ESamplerGen1RetrieveProfile();
        }

        if (model.Contains("E-SAMPLER (LEGACY MODE)"))
        {
            return new ESamplerGen1RetrieveProfile();
        }

        if (model.Contains("E-SAMPLER"))
        {
            return new ESamplerV2RetrieveProfile();
        }

        if (model.Contains("DR-528"))
        {
            return new Dr528RetrieveProfile();
        }

        if (model.Contains("OPX 1025"))
        {
            return new OPX1025RetrieveProfile();
        }

        if (model.Contains("BC 1054"))
        {
            return new BC1054RetrieveProfile();
        }

        if (model.Contains("BC 1060"))
        {
            return new BC1060RetrieveProfile();
        }

        if (model.Contains("C-12"))
        {
            return new C12RetrieveProfile();
        }

        if (model.Contains("ES-405"))
        {
            return new ES405RetrieveProfile();
        }

        if (model.Contains("E-SEQ-FRM")) // FRM
        {
            return new ESeqFrmRetrieveProfile();
        }

        if (model.Contains("E-FRM DC") || model.Contains("E-FRM-DC"))
        {
            return new ESeqFrmRetrieveProfile();
        }

        // These SASS 2 names and the SASS variants in the next test share the SuperSass2 profile;
        // they come before the broader 'SUPER SASS' and 'SASS' rules further down, which lead to
        // the legacy profile.
        if (model.Contains("SUPER SASS 2") || model.Contains("SASS 2"))
        {
            return new SuperSass2RetrieveProfile();
        }

        if (model.Contains("63857 SASS") || model.Contains("I-SASS") || model.Contains("T-SASS") || model.Contains("P-SASS"))
        {
            return new SuperSass2RetrieveProfile();
        }

        if (model.Contains("SWIFT 25"))
        {
            return new Swift25RetrieveProfile();
        }

        if (model.Contains("SWIFT 6"))
        {
            return new Swift6RetrieveProfile();
        }

        if (model.Contains("AEROCET 531S"))
        {
            return new Aerocet531sRetrieveProfile();
        }

        if (model.Contains("AEROCET 532"))
        {
            return new Aerocet532RetrieveProfile();
        }

        if (model.Contains("BT-610") || model.Contains("BT-620"))
        {
            return new Bt6xxRetrieveProfile();
        }

        if (model.Contains("DR-324"))
        {
            return new Dr324RetrieveProfile();
        }

        if (model.Contains("ES-642"))
        {
            return new Es642RetrieveProfile();
        }

        if (model.Contains("GT-324"))
        {
            return new Gt324RetrieveProfile();
        }

        // Each 'S' model is tested before its base name, since 'GT-521S' also contains 'GT-521';
        // GT-526S and GT-526 follow the same rule.
        if (model.Contains("GT-521S"))
        {
            return new Gt521sRetrieveProfile();
        }

        if (model.Contains("GT-521"))
        {
            return new Gt521RetrieveProfile();
        }

        if (model.Contains("GT-526S"))
        {
            return new Gt526sRetrieveProfile();
        }

        if (model.Contains("GT-526"))
        {
            return new Gt526RetrieveProfile();
        }

        if (model.Contains("MODEL 804") || model.Contains("80874"))
        {
            return new Model804RetrieveProfile();
        }

        // '831' matches those digits anywhere in the upper-cased model string, not only at its
        // start.
        if (model.Contains("831"))
        {
            return new Model831RetrieveProfile();
        }

        if (model.Contains("136 MULTI-MET") || model.Contains("AUTOMET 580"))
        {
            return new Met136RetrieveProfile();
        }

        if (model.Contains("TACMET"))
        {
            return new TacmetRetrieveProfile();
        }

        // The legacy sampler rules run near the end, so 'E-FRM' without 'DC', or 'SASS' without an
        // earlier variant, reaches LegacySamplerRetrieveProfile.
        if (model.Contains("SUPER SASS"))
        {
            return new LegacySamplerRetrieveProfile();
        }

        if (model.Contains("C-SASS") || model.Contains("CARBON SASS"))
        {
            return new LegacySamplerRetrieveProfile();
        }

        if (model.Contains("E-FRM"))
        {
            return new LegacySamplerRetrieveProfile();
        }

        if (model.Contains("SASS"))
        {
            return new LegacySamplerRetrieveProfile();
        }

        // Non-BAM and unknown models
        return new DefaultRetrieveProfile();
    }
}
