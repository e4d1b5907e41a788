namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Where a property value comes from.
    /// </summary>
    public enum PropertyValueSource
    {
        /// <summary>The property's default value.</summary>
        Default,

        /// <summary>A value implied by other settings.</summary>
        Implicit,

        /// <summary>A value set explicitly.</summary>
        Explicit,

        /// <summary>The value comes from a binding to the element's data context (a data item).</summary>
        DataContext
    }
}
