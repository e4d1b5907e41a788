/*
 * Extends the range sensor view model for resistance sensors. After the inherited command content,
 * it adds a configuration tab on the properties tab group that holds a resistance configuration
 * selector.
 */
using System.ComponentModel.Composition;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal
{
    internal class ResistanceSensorViewModel : RangeSensorViewModel
    {
        /// <summary>
        /// Initializes a new instance of the ResistanceSensorViewModel class.
        /// </summary>
        /// <param name="model">The <see cref="ResistanceSensorModel"/> instance.</param>
        public ResistanceSensorViewModel(ResistanceSensorModel model) : base(model)
        {
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // The inherited range sensor content is added first, and the configuration tab follows
            // it.
            base.CreateCommandContent(context);

            // The content builder targets the properties tab under the localized configuration tab
            // name; anything added while this scope is open goes into that tab.
            using (var scope = context.AddContentBuilder(
                SelectionContextDialogGroupIdentifier.PropertiesTab, LocalizedStrings.ConfigurationTabName))
            {
                // The resistance configuration is offered through AddEnumCommand, the same helper
                // StrainScaleViewModel uses for its gage type.
                context.AddEnumCommand(SetResistanceConfigurationCommand.Instance);
            }
        }
    }
}
