using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering
{
    /// <summary>
    /// Provides a model for use with digital filter settings correlating to
    /// the HardwareDefined (factory-calibrated) filter.
    /// </summary>
    public class HardwareDefinedFilterModel : PxiDigitalLowpassFilterModel
    {
        /// <summary>
        /// Local XML name for Hardware Defined Filters. This refers to the static local name, as the
        /// overridden XmlElementName property returns the full XName type.
        /// </summary>
        public const string LocalName = "HardwareDefinedFilterModel";

        /// <summary>
        /// Supported orders for HardwareDefinedFilterModel.
        /// </summary>
        public override IEnumerable<uint> SupportedOrders
        {
            get
            {
                // HardwareDefinedFilterModel does not support DAQmx Digital Filter properties.
                return new List<uint> { 0 };
            }
        }

        internal override Filter Filter
        {
            get
            {
                // Fully qualified because the property is itself called Filter, which would
                // otherwise hide the enum type.
                return NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filter.HardwareDefined;
            }
        }

        public override XName XmlElementName
        {
            get
            {
                // Append the namespace to the local name to get an XName type.
                return XName.Get(LocalName, "http://www.ni.com/FlexLogger/DAQmx");
            }
        }

        /// <summary>
        /// Configures the digital filter settings.
        /// </summary>
        /// <param name="task">DaqMx task.</param>
        /// <param name="physicalChannelName">Physical channel name.</param>
        /// <param name="filter">Filter.</param>
        internal override void ConfigureHardwareFilter(
            IDaqTask task,
            string physicalChannelName,
            Filter filter)
        {
            // Digital filters are not used for HardwareDefined. Call base and set Analog filters.
            base.ConfigureHardwareFilter(task, physicalChannelName, filter);
            // Set after the base call so that the response is HardwareDefined whatever the base
            // configured.
            task.SetAIDigFltrResponse(physicalChannelName, FilterResponse.HardwareDefined);
        }

        [XmlParserFactoryMethod(LocalName, "http://www.ni.com/FlexLogger/DAQmx")]
        public static HardwareDefinedFilterModel Create(IElementCreateInfo info)
        {
            var model = new HardwareDefinedFilterModel();
            // The model must be initialized before it is returned, because the persistence layer
            // uses it straight away.
            model.Initialize(info);
            return model;
        }

        /// <summary>
        /// Note - DAQmx database for MetadataItemNames do not contain "HardwareDefined".
        /// Hence pick the FilterType out of Resources
        /// </summary>
        internal override string FilterTypeMetadata
        {
            get
            {
                // Read with the invariant culture so the metadata stays the same whatever the UI
                // language is.
                return MetadataItemNames_LanguageInvariant.ResourceManager.GetString(
                    Filter.ToString(),
                    System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    }

    /// <summary>
    /// Provider to create a filter model that allows the device to set the filter to hardware defined and
    /// use this filter.
    /// </summary>
    [Export(typeof(IFilterModelProvider))]
    internal sealed class HardwareDefinedFilterModelProvider
        : FilterModelProvider
    {
        protected override IEnumerable<Filter> SupportedFilterTypes
        {
            get
            {
                return new List<Filter>(new[]
                    {
                        Filter.HardwareDefined,
                    });
            }
        }

        /// <summary>
        /// Creates a filter model.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <returns>A new hardware defined filter model.</returns>
        public override FilterModel CreateModel(IElementCreateInfo info)
        {
            return HardwareDefinedFilterModel.Create(info);
        }

        /// <summary>
        /// Returns whether the given type is supported for the given datasheet.
        /// </summary>
        /// <param name="filter">Given filter to check support for.</param>
        /// <param name="datasheet">Device datasheet.</param>
        /// <param name="inputModel">The input to check filter support for.</param>
        /// <returns>True if the type is supported, false if it isn't.</returns>
        public override bool IsSupported(Filter filter, IAnalogFilterCapabilities datasheet,
            AnalogFilteredInputModel inputModel)
        {
            // The base check is not enough on its own; the device must also list at least one
            // hardware defined cutoff.
            return base.IsSupported(filter, datasheet, inputModel) &&
                !datasheet.SupportedHardwareDefinedFilterCutoffs.IsEmpty();
        }
    }
}
