using System.Xml.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// The unit model of a sensor whose physical measurement no unit model provider supports: no units, no names.
    /// </summary>
    internal sealed class NullUnitModel : UnitModel
    {
        private NullUnitModel()
        {
        }

        /// <inheritdoc />
        public override string UnitFullName => string.Empty;

        /// <inheritdoc />
        public override string UnitAbbreviation => string.Empty;

        /// <inheritdoc />
        public override IUnits AsIUnits => UnitsFactory.CreateMetricOrIntegerUnits(Unit.None);

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(nameof(NullUnitModel), DAQmxModelConstants.XmlNamespace);

        /// <summary>
        /// Shared instance; callers compare against it by reference to detect "no unit model".
        /// </summary>
        public static readonly UnitModel Instance = new NullUnitModel();
    }
}
