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
    }
}
