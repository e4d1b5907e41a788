namespace NationalInstruments.DataManagement.Design
{
    // Written new (declared in no part): the switch of the graph viewers' frequency view, which the graph panels read
    // when they build their views (its graph probe's name stands in the string table).

    /// <summary>
    /// The graph data viewers' settings.
    /// </summary>
    public static class GraphDataViewerFactory
    {
        /// <summary>
        /// Gets or sets a value indicating whether the graph viewers build their frequency view.
        /// </summary>
        public static bool EnableFrequencyGraph { get; set; } = true;
    }
}
