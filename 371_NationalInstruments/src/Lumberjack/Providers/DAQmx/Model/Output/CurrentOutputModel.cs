using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Output.DetailsProviders;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Output
{
    /// <summary>
    /// Output for current values.
    /// </summary>
    /// <seealso cref="NationalInstruments.Lumberjack.Providers.DAQmx.Model.Output.AnalogOutputModel" />
    public class CurrentOutputModel : AnalogOutputModel
    {
        private const string LocalName = "DAQmxCurrentOutput";

        /// <inheritdoc />
        public override NationalInstruments.CBSCommon.MeasurementValueFormatter.Unit Units => NationalInstruments.CBSCommon.MeasurementValueFormatter.Unit.Amps;

        /// <summary>
        /// The XML element name that identifies the element type, universal to all channel outputs.
        /// </summary>
        public override XName XmlElementName => XName.Get(LocalName, DaqConstants.Namespace);

        /// <summary>
        /// Implements the logic for creating an instance of the <see cref="CurrentOutputModel"/> element from source element create information.
        /// For internal use only.
        /// </summary>
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod(LocalName, DaqConstants.Namespace)]
        public static CurrentOutputModel Create(IElementCreateInfo info)
        {
            var factoryProduct = new CurrentOutputModel();
            factoryProduct.Initialize(info);
            return factoryProduct;
        }

        /// <inheritdoc />
        internal override void ConfigureChannel(IDaqTask task, string physicalChannel, string nameToAssignToChannel)
        {
            // Minimum and Maximum are passed in amperes, matching the Amps unit given here.
            task.CreateAOCurrentChan(physicalChannel, nameToAssignToChannel, Minimum, Maximum, CurrentUnits2.Amps, string.Empty);
        }

        /// <inheritdoc />
        public override IReadOnlyCollection<ValueAndUnit<Range<double>>> Ranges
        {
            get
            {
                // Current ranges come from the datasheet and are always tagged as amperes; this
                // depends on Datasheet being an analog output datasheet.
                return RangeInputModel.UnflattenRanges(Datasheet.CurrentRanges, NationalInstruments.CBSCommon.MeasurementValueFormatter.Unit.Amps).ToReadOnlyCollection();
            }
        }

        /// <summary>
        /// Returns the first service of type specified by <typeparamref name="T"/>, or its null reference (Nothing in Visual Basic) if no services are available.
        /// </summary>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(IDetailsProvider))
            {
                // Current outputs answer detail queries with their own shared provider; other
                // services go to the base class.
                return new QueryResult<T>(CurrentOutputDetailsProvider.Instance as T);
            }

            return base.QueryService<T>();
        }
    }
}
