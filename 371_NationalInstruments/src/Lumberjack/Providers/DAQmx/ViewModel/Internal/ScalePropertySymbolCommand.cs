/*
 * Acts as a common base for scale property commands. It adds no behavior of its own and passes the
 * target symbol, watermark behavior and data model creator straight to
 * PropertySymbolCommandWithErrors.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal abstract class ScalePropertySymbolCommand : PropertySymbolCommandWithErrors
    {
        protected ScalePropertySymbolCommand(PropertySymbol targetProperty,
            IShellSelectionCommandAttachBehavior watermarkBehavior,
            PropertySymbolDataModelCreator propertySymbolDataModelCreator)
            : base(targetProperty, watermarkBehavior, propertySymbolDataModelCreator)
        {
        }
    }
}
