/*
 * A filter model that does nothing, offered as one shared instance. It reports Filter.None, leaves
 * the task alone when asked to configure a hardware filter, publishes no metadata items and has no
 * defaults to set up.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering
{
    /// <summary>
    /// Represents the NullFilterModel class.
    /// </summary>
    public sealed class NullFilterModel : FilterModel
    {
        internal override Filter Filter
        {
            get
            {
                return Filter.None;  
            }
        }

        internal override void ConfigureHardwareFilter(IDaqTask task, string physicalChannelName, Filter filter)
        {
        }

        public override IEnumerable<IMetadataItem> MetadataItems
        {
            get
            {
                return Enumerable.Empty<IMetadataItem>();
            }
        }

        /// <summary>
        /// The constructor is private, so Instance below is the only object of this type and every
        /// user shares it.
        /// </summary>
        private NullFilterModel()
        {
        }

        internal override void InitializeDefaults()
        {
        }
        public static readonly FilterModel Instance = new NullFilterModel();
    }
}
