/*
 * Supplies one shared sensor view model for the null sensor model, reporting no units, an
 * unbounded range and no refresh triggers, while leaving content creation, initialization and
 * component change handling empty.
 */
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal
{
#pragma warning disable CA1001 // No fields to dispose
    internal sealed class NullSensorViewModel : SensorViewModel
#pragma warning restore CA1001
    {
        /// <summary>
        /// The constructor is private, so this field holds the only instance, and the provider
        /// hands it out for every request.
        /// </summary>
        public static readonly SensorViewModel Instance = new NullSensorViewModel();

        private NullSensorViewModel() : base(NullSensorModel.Instance)
        {
        }

        public override IUnits PhysicalUnits => new MetricUnits(Unit.None);

        /// <summary>
        /// Runs from negative to positive infinity, so no finite value falls outside it.
        /// </summary>
        public override Range<double> Range => new Range<double>(double.NegativeInfinity, double.PositiveInfinity);

        public override IEnumerable<string> PropertiesCausingRefresh => Enumerable.Empty<string>();

        /// <summary>
        /// Adds no commands, not even the sensor properties group the base class would build.
        /// </summary>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
        }

        public override void Initialize()
        {
        }

        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }
    }
}
