/*
 * Base for per-pulse scale commands: it binds the ValuePerPulsePropertyModel value and unit
 * symbols and the dialog data-model creator, and attaches a ZeroSlopeErrorBehavior, so subclasses
 * supply only an id and a label.
 */
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
   internal abstract class SetValuePerPulsePropertySymbolCommand : ScalePropertySymbolCommand
   {
      protected SetValuePerPulsePropertySymbolCommand(string commandId, string labelTitle)
         : base(ValuePerPulsePropertyModel.ValueSymbol,
            new CustomUnitPropertySymbolBehavior(ValuePerPulsePropertyModel.UnitSymbol),
            DialogUIModelPropertySymbolDataModel.GetCreator())
      {
         UniqueId = commandId;
         LabelTitle = labelTitle;
         // This runs after the base constructor, so every subclass gets this behavior in addition
         // to any the base registered.
         AddBehavior(new ZeroSlopeErrorBehavior());
      }

      /// <summary>
      /// This is the default factory with no range; subclasses can hide it with a new member, and
      /// the one used depends on the static type it is read through.
      /// </summary>
      internal static ICommandVisualFactory VisualFactory => ControlFactories.ErrorNumericTextBoxFactory;
   }
}
