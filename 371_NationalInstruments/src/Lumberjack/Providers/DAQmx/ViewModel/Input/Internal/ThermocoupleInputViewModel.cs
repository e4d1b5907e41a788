/*
 * Adapts the analog input view model to thermocouples. It hides the electrical range and adds the
 * cold-junction-compensation source to the properties that cause a refresh. In the Configuration
 * group it adds a selector for that source. A CJC temperature box is added only when the source is
 * Constant, so the commands shown depend on the current source value.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.CBSCommon.Controls;
using System.Collections.Generic;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    /// <summary>
    /// A thermocouple input view model node.
    /// </summary>
    internal sealed class ThermocoupleInputViewModel : AnalogInputViewModel
    {
        #region Constructors

        /// <summary>
        /// Constructs an instance of the <see cref="ThermocoupleInputViewModel"/> class.
        /// </summary>
        public ThermocoupleInputViewModel(ThermocoupleInputModel model)
            : base(model)
        {
        }

        #endregion

        private ThermocoupleInputModel Model
        {
            // The cast throws if the underlying model is not a ThermocoupleInputModel.
            get { return ((ThermocoupleInputModel)base.Model); }
        }

        /// <inheritdoc/>
        protected internal override bool ShowElectricalRange
        {
            get { return false; }
        }

        /// <inheritdoc/>
        public override IEnumerable<string> PropertiesCausingRefresh
        {
            // Copies the base list, which already holds the excitation triggers, and then adds the
            // CJC source property's name.
            get { return new List<string>(base.PropertiesCausingRefresh) { ThermocoupleInputModel.CjcSourceSymbol.Name }; }
        }

        /// <inheritdoc/>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // Base and excitation commands come first, and the thermocouple commands follow them.
            base.CreateCommandContent(context);

            // Disposing the builder at the end of the block closes the group, so only the commands
            // added inside it go under the Configuration tab.
            using (context.AddContentBuilder(SelectionContextDialogGroupIdentifier.Configuration, LocalizedStrings.ConfigurationTabName))
            {
                context.AddEnumCommand(SetCjcSourceCommand.Instance);

                // The path is qualified from Providers because a bare Model here would resolve to
                // this class's Model property, not the namespace.
                if (Model.CjcSource == Providers.DAQmx.Model.CjcSource.Constant)
                {
                    // A source of Constant needs a fixed temperature entry, and other sources add
                    // no temperature box.
                    context.Add(SetCjcTemperatureCommand.Instance, ControlFactories.ErrorNumericTextBoxFactory);
                }
            }
        }
    }
}
