using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    // Written new (declared in no part): a glyph drawn on a node with the kind of glyph it is, which 351's fixed-point
    // conversion view models take out of their glyph data by kind. Nothing in this assembly adds one.

    /// <summary>The kinds of glyph drawn on a node.</summary>
    public enum GlyphType
    {
        /// <summary>The glyph of the node's label.</summary>
        NodeLabel,

        /// <summary>The glyph that marks a terminal whose type adapts to its input.</summary>
        DynamicTypeIndicator
    }

    /// <summary>A nine-grid glyph of a node, with its kind.</summary>
    public class NineGridGlyphData : NineGridData
    {
        /// <summary>Gets or sets the kind of glyph.</summary>
        public GlyphType GlyphType { get; set; }
    }
}
