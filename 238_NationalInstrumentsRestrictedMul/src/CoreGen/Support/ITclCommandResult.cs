using NationalInstruments.Core;

// This class provides strong type safety to all execution of Tcl commands
namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Support
{
    /// <summary>
    /// Containing class for tcl function echo + result
    /// </summary>
    /// <typeparam name="TValue"></typeparam>
    public interface ITclCommandResult<out TValue>
    {
        /// <summary>
        /// The command echo
        /// </summary>
        string Echo { get; }

        /// <summary>
        /// The command result value
        /// </summary>
        TValue Value { get; }
    }
}
