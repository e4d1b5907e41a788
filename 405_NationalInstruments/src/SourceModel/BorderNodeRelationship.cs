namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// How the diagrams a border node's terminals face are related.
    /// Written new: declared in no part; the names are the ones the VI model's border nodes and the DFIR builder give (351).
    /// </summary>
    public enum BorderNodeRelationship
    {
        /// <summary>From the structure's diagram into its nested diagrams (a tunnel).</summary>
        AncestorToDescendant,

        /// <summary>Between sibling diagrams of one structure (a sequence local).</summary>
        CrossSiblingDiagram,

        /// <summary>Across all the nested diagrams of a structure.</summary>
        CrossNestedDiagram,

        /// <summary>Paired with another border node of the structure (a shift register's sides).</summary>
        Paired,

        /// <summary>A terminal with nothing paired to it (a loop's maximum).</summary>
        Leaf,

        /// <summary>A border node that cannot be replaced (a flat sequence's frame-to-frame tunnel).</summary>
        Nonreplaceable,

        /// <summary>A border node that stands alone.</summary>
        Standalone,

        /// <summary>The primary terminal is outside.</summary>
        PrimaryOuter,

        /// <summary>The primary terminals face sibling diagrams.</summary>
        PrimarySibling,

        /// <summary>A coercion or free terminal (an in-place element).</summary>
        SpecificCoercionOrFree,

        /// <summary>Routes data through (an in-place element).</summary>
        DataRoute,

        /// <summary>Passes data through unchanged.</summary>
        Passthrough,

        /// <summary>A plain tunnel.</summary>
        Tunnel,

        /// <summary>Joins its parent node.</summary>
        ParentNode,

        /// <summary>An input and an output of one diagram.</summary>
        DiagramInputOutputPair,

        /// <summary>Same as <see cref="AncestorToDescendant"/>.</summary>
        AncestorDescendant = AncestorToDescendant,
    }
}
