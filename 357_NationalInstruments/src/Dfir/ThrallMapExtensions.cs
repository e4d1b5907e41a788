namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Extension methods for thrall maps.
    /// </summary>
    public static class ThrallMapExtensions
    {
        private static readonly AttributeDescriptor _runtimeTokenName = new AttributeDescriptor("NationalInstruments.Dfir.ThrallMap", false);

        /// <summary>
        /// Queries runtime merge overrides on a given DFIR structure.
        /// </summary>
        /// <param name="dfirRoot">DfirStructure to query</param>
        /// <returns>Runtime merge overrides for the given DFIR structure.</returns>
        public static ThrallMap GetThrallMap(this DfirRoot dfirRoot)
        {
            // A root that has never had a token registered returns null without creating one.
            var result = dfirRoot.HasNamedBaseAttributeToken(_runtimeTokenName) ?
                dfirRoot.GetNamedSparseAttributeToken<ThrallMap>(_runtimeTokenName).GetAttribute(dfirRoot) : null;

            // An empty map is reported the same as no map, so callers see only null or a map with
            // at least one entry.
            if ((result != null) && (result.Count > 0))
            {
                return result;
            }

            return null;
        }

        internal static void SetThrallMap(this DfirRoot dfirRoot, ThrallMap thrallMap)
        {
            // The named token is created on first write, which is what makes later GetThrallMap
            // calls find it.
            var token = dfirRoot.GetOrCreateNamedSparseAttributeToken<ThrallMap>(_runtimeTokenName);
            token.SetAttribute(dfirRoot, thrallMap);
        }
    }
}
