using System.Collections.ObjectModel;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Represents an action to be executed against the current clone set of debuggable functions exposed
    /// by <see cref="IFunctionExecutionService" />.
    /// </summary>
    /// <param name="debuggableFunctions">
    /// The current set of debuggable functions exposed by <see cref="IFunctionExecutionService" />.
    /// </param>
    public delegate void DebuggableFunctionAction(
        ObservableCollection<IDebuggableFunction> debuggableFunctions);
}
