/*
 * View model for a digital sensor that, unlike the range-based sensors, reports fixed integer
 * units and a fixed display range and ignores child components. Its command content is the base
 * content plus one invert-line check box on the digital input tab.
 */
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.CBSCommon.Controls.Factories;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal
{
    internal sealed class DigitalSensorViewModel : SensorViewModel
    {
        public DigitalSensorViewModel(DigitalSensorModel model)
            : base(model) { }

        public override IUnits PhysicalUnits
        {
            // Returns a new IntegerUnits object on every read instead of taking units from the
            // model.
            get { return new IntegerUnits(); }
        }

        public override Range<double> Range
        {
            // The fixed range -0.5 to 1.5 spans the values 0 and 1 with half a unit to spare on
            // each side.
            get { return new Range<double>(-0.5, 1.5); }
        }

        private DigitalSensorModel Model
        {
            get { return base.Model as DigitalSensorModel; }
        }

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddContentBuilder(SelectionContextDialogGroupIdentifier.ConfigurationPaneOptionalSettingsDistributed,
                DAQmxDigitalInputConfigurationTabDefinition.Instance.Name))
            {
                context.Add(SetInvertLineCommand.Instance, ErrorCheckBoxFactory.ForConfigurationPane);
            }
        }

        /// <summary>
        /// Empty override, as is ComponentRemoved below: child components added or removed leave
        /// this view model unchanged.
        /// </summary>
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }
    }
}
