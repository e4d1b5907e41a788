using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    // Written new (declared in no file; the channel adapter providers create it, the resampled and written-value outputs
    // derive from it): a channel's copy before scaling, a waveform of doubles under the channel's alias with a suffix.
    /// <summary>
    /// Process Element output information for the unscaled copy of a channel; it has no hardware resources of its own.
    /// </summary>
    internal class UnscaledOutputProcessingElementOutputInfo : ProducerSubsystemChannel, IDAQProcessingElementInfo
    {
        /// <summary>The element name the file mutations write (UnscaledOutputTagMutation, ResamplerOutputMutation).</summary>
        private const string LocalName = "UnscaledChannelOutputInfo";

        private static readonly PropertySymbol IsTagSymbol = ExposePropertySymbol<UnscaledOutputProcessingElementOutputInfo>(nameof(IsTag), false);

        private readonly UnscaledOutputInfoUtilities _unscaledOutputInfoUtilities;

        private IChannelService _channelService;

        protected UnscaledOutputProcessingElementOutputInfo(UnscaledOutputInfoUtilities unscaledOutputInfoUtilities)
        {
            _unscaledOutputInfoUtilities = unscaledOutputInfoUtilities;
        }

        /// <summary>The channel's alias with the kind's suffix, its source, a waveform of doubles at the module's rate.</summary>
        protected UnscaledOutputProcessingElementOutputInfo(string scaledUserAlias, string source, UnscaledOutputInfoUtilities unscaledOutputInfoUtilities)
            : base(unscaledOutputInfoUtilities.GetUnscaledUserAlias(scaledUserAlias), source, SolvaNia.DoubleAnalogWaveform, string.Empty, SampleRate.WithSameRate(0))
        {
            _unscaledOutputInfoUtilities = unscaledOutputInfoUtilities;
        }

        private UnscaledOutputProcessingElementOutputInfo()
            : this(UnscaledOutputInfoUtilities.UnscaledOutputInstance)
        {
        }

        private UnscaledOutputProcessingElementOutputInfo(string scaledUserAlias, string source)
            : this(scaledUserAlias, source, UnscaledOutputInfoUtilities.UnscaledOutputInstance)
        {
        }

        /// <summary>Follows a rename of the channel: its alias with the kind's suffix.</summary>
        public void UpdateUserAlias(string scaledUserAlias)
        {
            UserAlias = _unscaledOutputInfoUtilities.GetUnscaledUserAlias(scaledUserAlias);
        }

        /// <summary>Whether the output is logged as a tag (saved).</summary>
        public bool IsTag
        {
            get { return ImmediateValueOrDefault<bool>(IsTagSymbol); }
            set { SetOrReplaceImmediateValue(IsTagSymbol, value); }
        }

        /// <summary>Whether the output is offered to other channels as a link.</summary>
        public virtual bool IsPublicLink => true;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(LocalName, "http://www.ni.com/FlexLogger/DAQmx");

        /// <summary>Opening factory method: alias and source come from the saved element.</summary>
        [XmlParserFactoryMethod(LocalName, "http://www.ni.com/FlexLogger/DAQmx")]
        public static UnscaledOutputProcessingElementOutputInfo Create(IElementCreateInfo info)
        {
            var output = new UnscaledOutputProcessingElementOutputInfo();
            output.Initialize(info);
            return output;
        }

        /// <summary>Creation method for a new channel's unscaled output.</summary>
        public static UnscaledOutputProcessingElementOutputInfo Create(IElementCreateInfo info, string scaledUserAlias, string source)
        {
            var output = new UnscaledOutputProcessingElementOutputInfo(scaledUserAlias, source);
            output.Initialize(info);
            return output;
        }

        /// <summary>The unscaled output is the DAQmx processing element's own output; its kinds say otherwise.</summary>
        public virtual DAQmxProcessingElementType ProcessingElementType => DAQmxProcessingElementType.DAQmx;

        /// <summary>No hardware of its own: nothing to initialize from the product.</summary>
        public void InitializeModel(ulong productIdentifier)
        {
        }

        /// <summary>Its channel service (made once) beside the base's services.</summary>
        public override QueryResult<T> QueryService<T>()
        {
            var result = base.QueryService<T>();
            if (typeof(T) == typeof(IChannelService))
            {
                if (_channelService == null)
                {
                    _channelService = new UnscaledOutputChannelService(this, _unscaledOutputInfoUtilities);
                }
                return new QueryResult<T>(_channelService as T, result);
            }
            return result;
        }
    }
}
