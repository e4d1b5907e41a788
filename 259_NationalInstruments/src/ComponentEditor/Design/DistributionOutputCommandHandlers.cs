using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Determines whether a distribution output command can execute.
    /// </summary>
    /// <param name="parameter">The command parameter.</param>
    /// <param name="propertySymbol">The property symbol.</param>
    /// <returns>True if the command can execute.</returns>
    public delegate bool CanExecuteDistributionOutputCommandHandler(ICommandParameter parameter, PropertySymbol propertySymbol);

    /// <summary>
    /// Executes a distribution output command.
    /// </summary>
    /// <param name="parameter">The command parameter.</param>
    /// <param name="propertySymbol">The property symbol.</param>
    public delegate void ExecuteDistributionOutputCommandHandler(ICommandParameter parameter, PropertySymbol propertySymbol);
}
