/*
 * Builds the view model for a differential transformer voltage excitation model, keeping the
 * inherited command content and then adding an editable excitation frequency field to the
 * configuration tab.
 */
using NationalInstruments.CBSCommon.Controls.Factories;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Excitation.Internal
{
    internal sealed class DifferentialTransformerVoltageExcitationViewModel : ExcitationApiViewModel
    {
        public DifferentialTransformerVoltageExcitationViewModel(DifferentialTransformerVoltageExcitationModel model) : base(model)
        {
        }

        /// <summary>
        /// Typed access to the stored model; the as cast yields null if the base holds a model of
        /// another type.
        /// </summary>
        private DifferentialTransformerVoltageExcitationModel Model => base.Model as DifferentialTransformerVoltageExcitationModel;

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            // Base content is added first, and the frequency field is then placed inside the
            // configuration group that this using block scopes.
            using (context.AddContentBuilder(SelectionContextDialogGroupIdentifier.Configuration, Lumberjack.Core.Resources.LocalizedStrings.ConfigurationTabName))
            {
                context.Add(SetExcitationFrequencyCommand.Instance, CBSCommon.Controls.Factories.ErrorNumericTextBoxFactory.ForConfigurationPane);
            }
        }
    }
}
