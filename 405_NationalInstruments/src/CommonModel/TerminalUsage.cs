// Written new: how a source-model terminal is used by its node (the terminal's Usage; the compiler's own
// terminal usages are NationalInstruments.Dfir.TerminalUsage).
namespace NationalInstruments.CommonModel
{
    /// <summary>
    /// How a terminal of a source-model node is used: whether it must, should or may be wired, or takes its value
    /// another way. The first three have the numbers of the compiler's usages of the same names.
    /// </summary>
    public enum TerminalUsage
    {
        /// <summary>The terminal may stay unwired (the default).</summary>
        Optional = 0,

        /// <summary>The terminal should be wired (create-constant commands offer it among the recommended).</summary>
        Recommended = 1,

        /// <summary>The terminal must be wired.</summary>
        Required = 2,

        /// <summary>The terminal takes its value from the node's own configuration, not from a wire or a docked
        /// constant (a constant docked on it is undocked).</summary>
        SourceConstant,

        /// <summary>An input that an overloaded node adds for the winning overload's extra terminals.</summary>
        PhantomController,

        /// <summary>No usage given yet. Named by the VI model's nodes (351); it may stay unwired as <see cref="Optional"/>.</summary>
        Unassigned,

        /// <summary>An ordinary terminal. Named by the VI model's nodes (351); it may stay unwired as <see cref="Optional"/>.</summary>
        Normal,

        /// <summary>A data terminal. Named by the VI model's nodes (351); it may stay unwired as <see cref="Optional"/>.</summary>
        Data,

        /// <summary>An input data terminal. Named by the VI model's nodes (351); it may stay unwired as <see cref="Optional"/>.</summary>
        InputData,

        /// <summary>An error terminal (error in or out). Named by the VI model's nodes (351); it may stay unwired as <see cref="Optional"/>.</summary>
        Error,

        /// <summary>A control terminal. Named by the VI model's nodes (351); it may stay unwired as <see cref="Optional"/>.</summary>
        Control,

        /// <summary>A connection (session) terminal. Named by the VI model's nodes (351); it may stay unwired as <see cref="Optional"/>.</summary>
        Connection,

        /// <summary>A configuration terminal. Named by the VI model's nodes (351); it may stay unwired as <see cref="Optional"/>.</summary>
        Configuration,

        /// <summary>A reference terminal. Named by the VI model's nodes (351); it may stay unwired as <see cref="Optional"/>.</summary>
        Reference,

        /// <summary>A terminal that is only read. Named by the VI model's nodes (351); it may stay unwired as <see cref="Optional"/>.</summary>
        ReadOnly,

        /// <summary>A terminal cut off from the node's data flow. Named by the VI model's nodes (351); it may stay unwired as <see cref="Optional"/>.</summary>
        CutOff,

        /// <summary>A terminal through which the node deallocates what it holds. Named by the VI model's nodes (351); it may stay unwired as <see cref="Optional"/>.</summary>
        Deallocation,

        /// <summary>A terminal of a wiring adapter's connection (351's call by reference keeps these when it removes terminals; a plain value).</summary>
        WiringAdapterConnect,

        /// <summary>A marker terminal that stays on the node even where the compiled node has none (351's type reflection
        /// keeps it; the compiler's usage of the same name); a plain value.</summary>
        FieldStationary,

        /// <summary>A terminal whose type the call works out at run time (316's ActiveX method call makes such an input a
        /// run-time dynamic terminal of its compiled node); a plain value.</summary>
        Dynamic,
        /// <summary>A terminal that takes a constant only (238's IP nodes' inputs); a plain value.</summary>
        Constant,
        /// <summary>An input of a node's own parameter, such as a DDS's phase increment (238); a plain value.</summary>
        DomainSpecificParameterInput,
    }
}
