/*
 * Base view model for inputs that have an electrical range. It adds range and terminal
 * configuration selectors to the Configuration section, and subclasses turn them on or off through
 * virtual flags. Units come from the model's electrical units, and ElectricalRange is added to the
 * properties that cause a refresh.
 */
using System.Collections.Generic;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    internal abstract class RangeInputViewModel : InputViewModel
    {
        protected RangeInputViewModel(InputModel model) : base(model)
        {
        }

        private RangeInputModel Model => base.Model as RangeInputModel;

        protected internal virtual bool AllowAutoRange => true;

        protected internal virtual bool ShowElectricalRange => true;

        /// <summary>
        /// Off by default, so subclasses must override this flag to show the terminal configuration
        /// selector.
        /// </summary>
        protected internal virtual bool ShowTerminalConfigurations => false;

        /// <summary>
        /// A model that isn't a RangeInputModel makes the cast yield null here.
        /// </summary>
        public override IUnits Units => UnitsFactory.CreateMetricOrIntegerUnits(Model.ElectricalUnits);

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            using (SelectionContextDialogSections.AddContentBuilder(
                context, SelectionContextDialogGroupIdentifier.Configuration, LocalizedStrings.ConfigurationTabName))
            {
                if (ShowElectricalRange)
                    context.AddEnumCommand(SetElectricalRangeCommand.Instance);

                if (ShowTerminalConfigurations)
                    context.AddEnumCommand(SetTerminalConfigurationCommand.Instance);
            }
        }

        public override IEnumerable<string> PropertiesCausingRefresh
        {
            get
            {
                // A HashSet is used, so if the base already lists ElectricalRange it appears once.
                var rangeIncludedProperties = new HashSet<string>(base.PropertiesCausingRefresh) { "ElectricalRange" };

                return rangeIncludedProperties;
            }
        }
    }
}
