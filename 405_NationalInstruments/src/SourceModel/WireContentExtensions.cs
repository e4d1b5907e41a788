namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The wire a piece of a wire belongs to. Written new: 341's wiring tool asks the content a wire's hit test found
    /// (a joint, a segment or a wire end) for its wire.
    /// </summary>
    public static class WireContentExtensions
    {
        extension(Content content)
        {
            /// <summary>Gets the wire the content is part of (a wire is its own), or null for content of no wire.</summary>
            public Wire Wire => content as Wire ?? content?.GetFirstAncestorOfType<Wire>();
        }
    }
}
