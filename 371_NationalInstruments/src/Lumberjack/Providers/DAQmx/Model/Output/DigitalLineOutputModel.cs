/*
 * Models one digital output line. It is created new, or parsed from XML, through the same Create
 * method under the DAQmxDigitalLineOutput element name. It configures a DAQmx task with a digital
 * output channel when asked, and it answers details-provider queries with the shared digital-line
 * details provider. Any other service query goes to OutputModel.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Output.DetailsProviders;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Output
{
    /// <summary>
    /// Represents a DAQmx Digital Line Output as a <see cref="OutputModel"/> object.
    /// </summary>
    public class DigitalLineOutputModel : OutputModel
    {
        /// <summary>
        /// The element name is shared by the parser attribute and XmlElementName, so saving and
        /// loading agree on it.
        /// </summary>
        private const string LocalName = "DAQmxDigitalLineOutput";

        /// <summary>
        /// This attribute belongs to Create and makes the XML parser call it when it meets this
        /// element in the DAQmx namespace.
        /// </summary>
        [XmlParserFactoryMethod(LocalName, DAQmxModelConstants.XmlNamespace)]
        #region Public API Surface

        /// <summary>
        /// Creates a new object with the <see cref="IElementCreateInfo"/> info.
        /// </summary>
        /// <param name="info"> An ISelement create context that provides creation information to objects.</param>
        /// <returns> Returns the <see cref="DigitalLineOutputModel"/>.</returns>
        public static DigitalLineOutputModel Create(IElementCreateInfo info)
        {
            var digitalOutput = new DigitalLineOutputModel();
            // Initialize must run before the object is handed out, because it applies the creation
            // info.
            digitalOutput.Initialize(info);

            return digitalOutput;
        }

        #endregion

        internal override void ConfigureChannel(IDaqTask task,
            string physicalChannel,
            string nameToAssignToChannel)
        {
            // ChanPerLine grouping makes DAQmx create one channel for each line in
            // physicalChannel, rather than one channel for a whole port.
            task.CreateDOChan(physicalChannel,
                nameToAssignToChannel,
                NationalInstruments.DAQmx.Api.Internal.LineGrouping.ChanPerLine);
        }

        #region OutputModel Overrides

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(LocalName, DAQmxModelConstants.XmlNamespace);

        /// <inheritdoc/>
        public override QueryResult<T> QueryService<T>()
        {
            // The comparison requires an exact type match, so requests for any other service type
            // fall through to the base implementation.
            if (typeof(T) == typeof(NationalInstruments.Lumberjack.Core.ChannelSpecification.IDetailsProvider))
            {
                // Since T is IDetailsProvider at this point, the as cast hands back the shared
                // instance itself.
                return new QueryResult<T>(DigitalLineOutputDetailsProvider.Instance as T);
            }

            // Every other service is resolved by OutputModel.
            return base.QueryService<T>();
        }

        #endregion
    }
}
