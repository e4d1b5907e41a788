namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part): what the interactive auto layout does after an edit; the interactive auto layout
    // services make it from the user's preferences and the edit's tags, and their subclasses (341, 381) adjust it.

    /// <summary>What the interactive auto layout does after an edit.</summary>
    public class InteractiveAutoLayoutOptions
    {
        /// <summary>Gets or sets whether the two nodes a new wire joins are aligned.</summary>
        public bool ShouldAlignNodes { get; set; }

        /// <summary>Gets or sets whether the other nodes move out of the way of a placed node.</summary>
        public bool ShouldAvoidOverlaps { get; set; }
    }
}
