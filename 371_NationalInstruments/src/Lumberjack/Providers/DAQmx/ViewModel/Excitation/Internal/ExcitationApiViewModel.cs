/*
 * Builds the configuration command section for excitation settings that have a selectable source
 * and value. CreateCommandContent reads the model's ExcitationSource to pick the value editor: a
 * fixed list of choices for an internal source, or a numeric text box for an external one.
 * Subclasses can hide the source selector through ShowExcitationSource. PropertiesCausingRefresh
 * names the settings whose change should rebuild this content.
 */
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NumericValueFormatter = NationalInstruments.CBSCommon.Controls.NumericValueFormatter;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Excitation.Internal
{
    internal abstract class ExcitationApiViewModel : ExcitationViewModel
    {
        protected ExcitationApiViewModel(ExcitationApiModel model) : base(model)
        {
        }

        /// <summary>
        /// The constructor only accepts an ExcitationApiModel, so this cast matches the model that
        /// was passed in.
        /// </summary>
        protected new ExcitationApiModel Model => base.Model as ExcitationApiModel;

        protected virtual bool ShowExcitationSource => true;

        /// <summary>
        /// ExcitationSource decides which value command appears, so a change to it must rebuild the
        /// section. The nameof here is the name of the ExcitationSource enum type, which gives the
        /// same text.
        /// </summary>
        public override IEnumerable<string> PropertiesCausingRefresh
        {
            get
            {
                yield return nameof(ExcitationSource);
                yield return "ExcitationValue";
            }
        }

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            using (context.AddContentBuilder(
                SelectionContextDialogGroupIdentifier.CommandSection,
                LocalizedStrings.ConfigurationTabName))
            {
                if (ShowExcitationSource)
                {
                    context.AddEnumCommand(SetExcitationSourceCommand.Instance);
                }

                // Any source other than Internal or External adds no value command, leaving only
                // the optional source selector.
                if (Model.ExcitationSource == ExcitationSource.Internal)
                {
                    context.AddEnumCommand(SetInternalExcitationValueCommand.Instance);
                }
                else if (Model.ExcitationSource == ExcitationSource.External)
                {
                    context.Add(SetExternalExcitationValueCommand.Instance, ControlFactories.ErrorNumericTextBoxFactory);
                }
            }
        }

        #region External Command Helper Methods

        /// <summary>
        /// Formats the value with the current culture and joins it to the model's unit abbreviation
        /// with one space. The choice keeps the raw double as its value and passes null as its
        /// second argument.
        /// </summary>
        private ChoiceCommandParameterChoice CreateExcitationValueChoice(double excitationValue, bool isEnabled = true)
        {
            var numericValueFormatter = new NumericValueFormatter();
            var presenterArgs = new ValuePresenterArgs(this, CultureInfo.CurrentCulture);
            var label = $"{numericValueFormatter.Format(excitationValue, presenterArgs)} {Model.ExcitationUnits.ToAbbreviation()}";

            return new ChoiceCommandParameterChoice(excitationValue, null, label, isEnabled);
        }

        #endregion
    }
}
