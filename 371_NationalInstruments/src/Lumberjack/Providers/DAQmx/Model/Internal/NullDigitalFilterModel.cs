using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// A null implemenation of <see cref="DigitalFilterModel"/>.
    /// </summary>
    public sealed class NullDigitalFilterModel : DigitalFilterModel
    {
        /// <summary>
        /// The private constructor leaves Instance as the only object of this type.
        /// </summary>
        private NullDigitalFilterModel() { }

        /// <summary>
        /// Gets the instance of a <see cref="NullDigitalFilterModel"/> object.
        /// </summary>
        public static readonly DigitalFilterModel Instance = new NullDigitalFilterModel();

        /// <inheritdoc />
        public override IEnumerable<IMetadataItem> MetadataItems => Enumerable.Empty<IMetadataItem>();

        /// <inheritdoc />
        internal override void ConfigureDigitalFilter(IDigitalFilterConfigurationSettings settings) { }

        /// <inheritdoc />
        internal override void InitializeDefaults() { }
    }
}
