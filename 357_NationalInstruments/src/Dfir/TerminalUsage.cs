using System;
using NationalInstruments.Dfir;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// <para>Represents the supported usage definition of the terminal. LabVIEW uses this to report unsupported booleans that no longer need to be reported.
    /// Removing this list from library data would enable this unsupported usage error to never be thrown, no changes to the XPath are necessary.</para>
    /// <para>Since when LabVIEW sees a Boolean they are unsupported and always error, this is not an important attribute to LabVIEW and does not need to
    /// be preserved for future analysis.</para>
    /// </summary>
    public enum TerminalUsage : short
    {
        /// <summary>
        /// Represents the usage needed by the LabVIEW Dataflow FPGA Compiler to interpret a Terminal as optional.
        /// </summary>
        Optional = 0,
        /// <summary>
        /// Represents the usage needed by the LabVIEW Dataflow FPGA Compiler to recognize a Terminal as recommended.
        /// </summary>
        Recommended = 1,
        /// <summary>
        /// Represents the usage needed by the LabVIEW Dataflow FPGA Compiler to recognize a Terminal as required.
        /// </summary>
        Required = 2,
        /// <summary>
        /// Represents the usage needed by the LabVIEW Dataflow FPGA Compiler to recognize a Terminal as dynamic.
        /// </summary>
        DynamicDispatch = 3,
        /// <summary>
        /// Represents the usage needed by the LabVIEW Dataflow FPGA Compiler to recognize a Terminal as disallowed.
        /// </summary>
        Disallowed = 4,
        // The usages the compiler's nodes give their terminals (the plug-in terminal infos, the primitives' data and
        // error terminals); the members above are the FPGA compiler's.
        NotItem = 5,
        Data = 6,
        Error = 7,
        ConnectableInTerm = 8,
        ComputeExecution = 9,
        Input = 10,
        Output = 11,
        InOut = 12,
        Source = 13,
        Sink = 14,
        Constant = 15,
        Indicator = 16,
        Display = 17,
        Value = 18,
        Argument = 19,
        Function = 20,
        Select = 21,
        Direct = 22,
        Passthrough = 23,
        Standard = 24,
        StrictStandard = 25,
        Specialized = 26,
        NecessaryInput = 27,
        RequiredInput = 28,
        OptionalInput = 29,
        ConfigurationInput = 30,
        OutputAndControl = 31,
        OutputBlockDiagramTerminal = 32,
        DataNoWrite = 33,
        TypeSource = 34,
        Unbound = 35,
        Undirected = 36,
        NotAllowed = 37,
        Ignored = 38,
        XNode = 39,
        // Named by the common model's control method nodes: a terminal a wire may connect to.
        Connectable = ConnectableInTerm,
        // Named by 351's primitives, nodes and DFIR builders (the VI model's terminals, ids and tunnels).
        ConstantInput = 40,
        ConstantRequired = 41,
        Control = 42,
        DefaultValue = 43,
        Defaulted = 44,
        Dependent = 45,
        DfirUsage = 46,
        Dynamic = 47,
        ExternalInputSource = 48,
        FieldStationary = 49,
        InputAutoInsertConstant = 50,
        Logic = 51,
        Logical = 52,
        LogicalInput = 53,
        LogicalOutput = 54,
        Newly = 55,
        NonHighlightedDisplay = 56,
        None = 57,
        Normal = 58,
        NormalPreferred = 59,
        NotImplementedByDefault = 60,
        PolymorphicInput = 61,
        Preview = 62,
        Primitive = 63,
        ProgrammerAccessOnly = 64,
        Readonly = 65,
        Reference = 66,
        RequiredDataUsage = 67,
        RequiredInDiagram = 68,
        RequiredRecommended = 69,
        Reused = 70,
        RightDataAccessor = 71,
        RuntimeRequiredIO = 72,
        SourceVariable = 73,
        Static = 74,
        Unknown = 75,
        ValueInputRecommended = 76,
        ValueOutputRequired = 77,
        VariantInput = 78,
        Visible = 79,
        Writeonly = 80,
        Connection = 81,
        // Named by the native target's Python call node (its session and error terminals).
        Polymorphic = 82,
        // Named by 351's data value reference and notifier primitives (their error terminals, alone or with Value).
        ControlFlowData = 83,
        // Named by the native target's ActiveX method call: an input whose type the run time works out (in-process).
        LabviewRuntimeDynamic,
        // Named by the native target's channel wire transform: an input that takes a static type parameter, which a call must
        // have resolved before it is wired (compared only; in-process).
        StaticTypeParameter,
    }
}
