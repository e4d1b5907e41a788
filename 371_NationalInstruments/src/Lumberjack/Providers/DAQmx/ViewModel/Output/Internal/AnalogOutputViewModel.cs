/*
 * Provides the shared view-model behavior for voltage and current outputs on top of
 * OutputViewModel. It adds "Maximum" and "Minimum" to the property names that trigger a refresh.
 * It derives the generation units from the model's Units. It builds the command content as a
 * minimum box, a separator image and a maximum box inside one output signal range layout, and it
 * offers a numeric text box for the live output value.
 */
using NationalInstruments.CBSCommon;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.CBSCommon.Controls.Factories;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Output;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using System.Collections.Generic;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Output.Internal
{
    /// <summary>
    /// Represents the common view model code for a voltage output or current output.
    /// </summary>
    internal abstract class AnalogOutputViewModel : OutputViewModel
    {
        #region Construction, Finalization, And Cleanup

        protected AnalogOutputViewModel(AnalogOutputModel model) : base(model)
        {
        }
        #endregion // Construction, Finalization, And Cleanup

        #region Model - The object being configured

        /// <summary>
        /// The as cast returns null for any other model type; the constructor accepts only an
        /// AnalogOutputModel.
        /// </summary>
        private AnalogOutputModel Model
        {
            get { return base.Model as AnalogOutputModel; }
        }
        #endregion // Model - The object being configured

        public override IEnumerable<string> PropertiesCausingRefresh
        {
            get
            {
                // A HashSet stops a name from appearing twice if the base already lists it. Since
                // OutputViewModel returns an empty sequence, the result here is just Maximum and
                // Minimum.
                HashSet<string> updateProperties = new HashSet<string>();
                updateProperties.AddRange(base.PropertiesCausingRefresh);

                updateProperties.Add("Maximum");
                updateProperties.Add("Minimum");

                return updateProperties;
            }
        }

        public override IUnits GenerationUnits
        {
            // A new units object is created on every read, from whatever Units value the model
            // holds at that moment.
            get { return UnitsFactory.CreateMetricUnits(Model.Units); }
        }

        /// <remarks>
        /// This code must match up with `VoltageOutputModel.AddContentToContext` and `CurrentOutputModel.AddContentToContext`.
        /// </remarks>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // The nested using blocks close the range layout before the outer builder, so the
            // three controls added below all fall inside the output range layout.
            using (context.AddContentBuilder(SelectionContextDialogGroupIdentifier.Output, string.Empty))
            {
                using (context.AddOutputSignalRangeLayout())
                {
                    // SetMinimum
                    context.Add(SetOutputMinimumCommand.Instance, ControlFactories.NoLabelErrorNumericTextBoxFactory);

                    // SeperatorLine
                    // Making sure this is aligned with the max and min textbox
                    context.Add(
                        SetMinMaxSeparatorCommand.Instance,
                        new ImageFactory
                        {
                            Margin = new SMThickness(2.0f, 11.0f, 2.0f, 0.0f),
                            ShowToolTip = false
                        });

                    // SetMaximum
                    context.Add(SetOutputMaximumCommand.Instance, ControlFactories.NoLabelErrorNumericTextBoxFactory);
                }
            }
        }

        public override void CreatePopupLiveValueContent(ICommandPresentationContext context)
        {
            // The live value popup shows a single numeric box for the output value, not the
            // min/max range.
            context.Add(SetOutputValueCommand.Instance, ErrorNumericTextBoxFactory.ForConfigurationPane);
        }
    }
}
