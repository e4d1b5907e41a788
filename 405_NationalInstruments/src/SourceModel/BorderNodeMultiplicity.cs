namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// How many terminals a border node has on each side of its structure's border.
    /// Written new: declared in no part; the names are the ones the VI model's border nodes give (351, 381).
    /// </summary>
    public enum BorderNodeMultiplicity
    {
        /// <summary>One terminal outside, one inside (a loop tunnel).</summary>
        OneToOne,

        /// <summary>One terminal outside, one in each nested diagram (a case or stacked sequence tunnel).</summary>
        OneToMany,

        /// <summary>No terminals that pair (an event structure's tunnel).</summary>
        Zero,

        /// <summary>One terminal on a scalar iterated inside (a loop's maximum).</summary>
        ScalarIterate,

        /// <summary>A fixed number of terminals on each side (a timed loop's built-in).</summary>
        LimitedPerSide,

        /// <summary>As many terminals as the frames it crosses (a flat sequence's tunnel).</summary>
        Variable,

        /// <summary>Only outside terminals.</summary>
        OuterOnly,

        /// <summary>Several terminals, only the outputs wireable (an in-place element's replace poser).</summary>
        MultipleOutputOnly,

        /// <summary>A pair for each terminal (an unbundle/bundle poser).</summary>
        EachTerminal,

        /// <summary>One terminal set for the node.</summary>
        OnePerNode,

        /// <summary>Same as <see cref="OneToOne"/>.</summary>
        One = OneToOne,

        /// <summary>Same as <see cref="OneToOne"/>.</summary>
        Single = OneToOne,

        /// <summary>Same as <see cref="OneToMany"/>.</summary>
        Many = OneToMany,

        /// <summary>Same as <see cref="OneToMany"/>.</summary>
        OneForEachDiagram = OneToMany,

        /// <summary>Same as <see cref="OneToMany"/>.</summary>
        OnePerDiagram = OneToMany,
    }
}
