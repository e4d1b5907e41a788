using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    /// <summary>
    /// One group of lines that share a direction; sources are stored device-agnostic so they still
    /// match after the device is renamed.
    /// </summary>
    [DebuggerDisplay("{GetType().Name,nq}, Sources = {string.Join(\", \", Sources)}")]
    public class DirectionModel : UIModel
    {
        private const string LocalName = "DirectionModel";
        private const string XmlNamespaceName = "http://www.instrumentvendor.example/FlexLogger/DAQmx";

        public static readonly PropertySymbol SourcesSymbol = ExposePropertySymbol<DirectionModel>("Sources", Enumerable.Empty<string>());
        /// <summary>
        /// New groups default to input.
        /// </summary>
        public static readonly PropertySymbol DirectionSymbol = ExposePropertySymbol<DirectionModel>("Direction", ChannelDirection.Input);

        public const string SourceName = "Sources";
        public const string DirectionName = "Direction";

        /// <summary>
        ///  The list of sources. The direction will configured for all of the listed sources.
        /// </summary>
        public IEnumerable<string> Sources
        {
            get { return ImmediateValueOrDefault<IEnumerable<string>>(SourcesSymbol); }
            private set { SetOrReplaceImmediateValue(SourcesSymbol, value); }
        }

        /// <summary>
        /// Returns the element name to use in the namespace associated with this element.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(LocalName, XmlNamespaceName);
            }
        }

        /// <summary>
        /// The direction in which the channel is configured.
        /// </summary>
        public ChannelDirection Direction
        {
            get { return ImmediateValueOrDefault<ChannelDirection>(DirectionSymbol); }
            set { SetOrReplaceImmediateValue(DirectionSymbol, value); }
        }

        [XmlParserFactoryMethod(LocalName, XmlNamespaceName)]
        public static DirectionModel Create(IElementCreateInfo info)
        {
            DirectionModel model = new DirectionModel();
            model.Initialize(info);
            return model;
        }

        public static DirectionModel Create(IElementCreateInfo info, IEnumerable<string> sources)
        {
            DirectionModel model = Create(info);
            // Sources are stored without the device part, so matching goes through
            // IsMatchingSource.
            model.Sources = sources.Select(s => s.GetDeviceAgnosticSource());
            return model;
        }

        /// <summary>
        /// Returns true if the given source matches one of the sources in the direction model.
        /// </summary>
        public bool IsForChannel(string source)
        {
            // An empty Sources list matches nothing.
            return Sources.Any(s => s.IsMatchingSource(source));
        }
    }
}
