using System.Collections.ObjectModel;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Represents an action to be executed against the current clone set of executable functions exposed
    /// by <see cref="IFunctionExecutionService" />.
    /// </summary>
    /// <param name="executableFunctions">
    /// The current set of executable functions exposed by <see cref="IFunctionExecutionService" />.
    /// </param>
    public delegate void ExecutableFunctionAction(
        ObservableCollection<ITopLevelExecutable> executableFunctions);
}
