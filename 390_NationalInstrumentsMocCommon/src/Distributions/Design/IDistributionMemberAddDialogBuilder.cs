using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// Executes a distribution output command for the given parameter and property.
    /// </summary>
    public delegate void ExecuteDistributionOutputCommandHandler(ICommandParameter parameter, PropertySymbol propertySymbol);

    /// <summary>
    /// Determines whether a distribution output command can execute for the given parameter and property.
    /// </summary>
    public delegate bool CanExecuteDistributionOutputCommandHandler(ICommandParameter parameter, PropertySymbol propertySymbol);
}
