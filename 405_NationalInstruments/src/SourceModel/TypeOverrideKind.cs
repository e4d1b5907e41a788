namespace NationalInstruments.SourceModel
{
    // Written new: how a configurable terminal's output type is set (read by the VI model's DFIR builder, float-to-fixed
    // conversion and numeric profiling).
    public enum TypeOverrideKind
    {
        /// <summary>The output type follows the node's own type rules.</summary>
        None,

        /// <summary>The output takes the desired type.</summary>
        ExplicitDataType,

        /// <summary>The output takes the desired type (another name of <see cref="ExplicitDataType"/>).</summary>
        Specific = ExplicitDataType,

        /// <summary>The output is converted to the desired type, within the terminal's output limits.</summary>
        Convert,

        /// <summary>The output is converted within a limited range and word length.</summary>
        LimitConvert,

        /// <summary>The output keeps the full precision of its inputs, within the terminal's guard bits.</summary>
        Total,
    }
}
