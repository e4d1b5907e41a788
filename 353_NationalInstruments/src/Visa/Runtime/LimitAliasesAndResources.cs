using System;

namespace NationalInstruments.Visa.Runtime
{
    /// <summary>
    /// Represents the modes for limiting aliases and discovered resources in the VISA 
    /// resource list.
    /// </summary>
    [Flags]
    public enum LimitAliasesAndResources : uint
    {
        /// <summary>
        /// The default filter mode.
        /// </summary>
        FilterDefault = AliasForDetectedResources | IncludeDetectedResourcesWithoutAliases, // default.
        /// <summary>
        /// The alias mode mask.  Use to extract just the alias mode from a filter.
        /// </summary>
        ShowAliasMask = 0x0000000F, // 0x0000000F
        /// <summary>
        /// Filter aliases to show nothing.
        /// </summary>
        NoAliases = 0, // 0x00000000
        /// <summary>
        /// Filter aliases to show those configured regardless of class.
        /// </summary>
        AllConfiguredAliasesForClass = 1 << 0, // 0x00000001
        /// <summary>
        /// Filter to show aliases for detected resources which does not include those with specific class.
        /// </summary>
        AliasForDetectedResources = 1 << 1, // 0x00000002
        /// <summary>
        /// Filter to include resources without aliases.  This can be combined with any of the
        /// alias modes above.
        /// </summary>
        IncludeDetectedResourcesWithoutAliases = 1 << 4, // 0x00000010
    }
}
