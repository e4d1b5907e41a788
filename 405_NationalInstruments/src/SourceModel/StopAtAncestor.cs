namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Where a search of an element's owners stops.
    /// </summary>
    public enum StopAtAncestor
    {
        /// <summary>The search goes on to the root.</summary>
        NeverStop,

        /// <summary>The search ends at the definition that holds the element (the definition is still looked at).</summary>
        StopAtDefinition,

        /// <summary>The search ends below the definition that holds the element (the definition is not looked at).</summary>
        ExclusiveOwner
    }
}
