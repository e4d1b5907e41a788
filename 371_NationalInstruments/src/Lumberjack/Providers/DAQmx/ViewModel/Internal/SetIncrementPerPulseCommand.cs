/*
 * Supplies one lazily created increment-per-pulse command and a vertical error numeric text box
 * factory limited to the range 0 to 1e9. The factory hides the base class's factory, so callers
 * must read VisualFactory through this type to get the range.
 */
using System;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
   internal sealed class SetIncrementPerPulseCommand : SetValuePerPulsePropertySymbolCommand
   {
      private static readonly IRange _range = new Range<double>(0.0, 1e9);
      
      /// <summary>
      /// Lazy&lt;T&gt; is thread-safe by default, so concurrent first reads of Instance create only
      /// one command, and the private constructor prevents any other instance.
      /// </summary>
      private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() =>
      {
         return new SetIncrementPerPulseCommand();
      });

      public new static PropertySymbolCommand Instance => _instance.Value;

      private SetIncrementPerPulseCommand() : base("NI.FlexLogger.DAQmxCommands:SetIncrementPerPulse",
         LocalizedStrings.IncrementPerPulse)
      {
      }

      internal new static ICommandVisualFactory VisualFactory
      {
         get
         {
            return ControlFactories.GetErrorNumericTextBoxFactory(_range, Orientation.Vertical, true);
         }
      }
   }
}
