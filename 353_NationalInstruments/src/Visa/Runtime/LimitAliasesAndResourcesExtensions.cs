namespace NationalInstruments.Visa.Runtime
{
    /// <summary>
    /// The alias mode lives in the low four bits (ShowAliasMask) and the without-alias flag in bit
    /// 4, so the two can be read and set independently.
    /// </summary>
    public static class LimitAliasesAndResourcesExtensions
    {
        /// <summary>
        /// Gets whether the limit mode includes detected resources without aliases.
        /// </summary>
        /// <param name="mode">The mode to check.</param>
        /// <returns><c>true</c> if detected resouces without alises are included; otherwise, <c>false</c>.</returns>
        public static bool GetShowResourcesWithoutAlias(this LimitAliasesAndResources mode)
        {
            return (mode & LimitAliasesAndResources.IncludeDetectedResourcesWithoutAliases) != 0;
        }

        /// <summary>
        /// Sets whether to show resources without aliases.
        /// </summary>
        /// <param name="mode">The mode to set the limit on.</param>
        /// <param name="value">If <c>true</c>, detected resources without aliases will be included.
        /// If <c>false</c>, they will not be included.</param>
        /// <returns>A copy of the limit mode with the appropriate value set.</returns>
        public static LimitAliasesAndResources SetShowResourcesWithoutAlias(this LimitAliasesAndResources mode, bool value)
        {
            // Only bit 0x10 is touched; the alias mode bits stay as they were, e.g. 0x12 with
            // false gives 0x02.
            return value
                ? mode | LimitAliasesAndResources.IncludeDetectedResourcesWithoutAliases
                : mode & ~LimitAliasesAndResources.IncludeDetectedResourcesWithoutAliases;
        }

        /// <summary>
        /// Gets the alias mode from the current limit mode.
        /// </summary>
        /// <param name="mode">The mode to acquire the alias mode from.</param>
        /// <returns>A valid register infomation value which contains the alias mode from the given limit mode.</returns>
        public static LimitAliasesAndResources GetAliasMode(this LimitAliasesAndResources mode)
        {
            // Drops every bit above the low nibble, so FilterDefault (0x12) yields
            // AliasForDetectedResources (0x02).
            return mode & LimitAliasesAndResources.ShowAliasMask;
        }

        /// <summary>
        /// Sets the limit's alias mode.
        /// </summary>
        /// <param name="mode">The mode to set the alias modeon.</param>
        /// <param name="limitAliasMode">The alias mode to be set on the limit mode.</param>
        /// <returns>A copy of the limit mode with the appropriate alias mode value set.</returns>
        public static LimitAliasesAndResources SetAliasMode(this LimitAliasesAndResources mode, LimitAliasesAndResources limitAliasMode)
        {
            // The old alias bits are cleared first so the new mode replaces rather than merges; a
            // limitAliasMode with bits outside the mask would still be ORed in unchanged.
            return (mode & ~LimitAliasesAndResources.ShowAliasMask) | limitAliasMode;
        }
    }
}
