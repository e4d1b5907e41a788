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
    }
}
