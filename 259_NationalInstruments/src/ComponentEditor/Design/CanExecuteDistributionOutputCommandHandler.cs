using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// A method that determines if the <see cref="DistributionOutputCommandHandlerBase"/> should execute.
    /// </summary>
    /// <param name="parameter">The command.</param>
    /// <param name="propertySymbol">The property.</param>
    /// <returns>True if the command should execute, false otherwise.</returns>
    public delegate bool CanExecuteDistributionOutputCommandHandler(ICommandParameter parameter, PropertySymbol propertySymbol);
}
