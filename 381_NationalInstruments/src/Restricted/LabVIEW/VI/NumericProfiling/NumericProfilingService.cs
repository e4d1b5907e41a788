using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Dfir;
using NationalInstruments.VI.FloatToFixed;
using NationalInstruments.Compiler;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// Filters data put into an INumericDataSet based on the options and options results passed
    /// </summary>
    /// <param name="dfirRoot">Root of the dfir diagram</param>
    /// <param name="numericProfilingOptions">user defined options to control the filter</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>Collection of items to be captured in a INumericDataSet</returns>
    public delegate SelectionForNumericProfiling SelectForNumericProfiling(DfirRoot dfirRoot, INumericProfilingOptions numericProfilingOptions, CompileCancellationToken cancellationToken);

    /// <summary>
    /// Method which provides the values for a constant in INumericDataSet, based on a constant's DFIR definition
    /// </summary>
    /// <param name="constant">Constants whose values need to be generated in a INumericDataSet</param>
    /// <returns>value of the constant (as double or complex-double array or single value)</returns>
    public delegate object ValuesForConstant(Constant constant);

    /// <summary>
    /// Event handler for changes to terminal mapping
    /// </summary>
    /// <param name="existingTerminal">Existing terminal</param>
    /// <param name="newTerminal">New terminal</param>
    public delegate void OnSourceTerminalReplacedHandler(Terminal existingTerminal, Terminal newTerminal);
}
