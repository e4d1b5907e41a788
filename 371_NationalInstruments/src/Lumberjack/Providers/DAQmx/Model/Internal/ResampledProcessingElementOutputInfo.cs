using System.Xml.Linq;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// Process Element output information for Resampled channels
    /// </summary>
    internal class ResampledProcessingElementOutputInfo : UnscaledOutputProcessingElementOutputInfo
    {
        /// <summary>
        /// Must match the name given to the parser factory attribute on Create, or saved files will
        /// not round-trip.
        /// </summary>
        private const string LocalName = "ResampledChannelOutputInfo";

        /// <summary>
        /// With resampling turned off these outputs stay in the model but are hidden from users and
        /// not offered as public links.
        /// </summary>
        public override bool IsUserVisible => base.IsUserVisible && FlexLoggerDAQmxFeatureToggles.IsDataRateResamplingEnabled;
        public override bool IsPublicLink => base.IsPublicLink && FlexLoggerDAQmxFeatureToggles.IsDataRateResamplingEnabled;

        #region Constructor

        /// <summary>
        /// Constructor for <see cref="ResampledProcessingElementOutputInfo"/>
        /// </summary>
        private ResampledProcessingElementOutputInfo()
            : base(UnscaledOutputInfoUtilities.ResampledOutputInstance)
        { }

        /// <summary>
        /// Constructor for <see cref="ResampledProcessingElementOutputInfo"/>
        /// </summary>
        /// <param name="scaledUserAlias">The channel's scaled user alias</param>
        /// <param name="source">The channel's source</param>
        private ResampledProcessingElementOutputInfo(string scaledUserAlias, string source)
            : base(scaledUserAlias, source, UnscaledOutputInfoUtilities.ResampledOutputInstance)
        { }

        #endregion

        #region SourceModel Method Overrides 

        /// <inheritdoc />
        public override XName XmlElementName
        {
            // The namespace must match the one in the XmlParserFactoryMethod attribute so the
            // element is parsed back by the Create overload below.
            get { return XName.Get(LocalName, "http://www.ni.com/FlexLogger/DAQmx"); }
        }

        /// <summary>
        /// Opening factory method for <see cref="ResampledProcessingElementOutputInfo"/>
        /// </summary>
        /// <param name="info">Create info for the new instance</param>
        /// <returns>Instance of <see cref="ResampledProcessingElementOutputInfo"/></returns>
        [XmlParserFactoryMethod("ResampledChannelOutputInfo", "http://www.ni.com/FlexLogger/DAQmx")]
        public static ResampledProcessingElementOutputInfo Create(IElementCreateInfo info)
        {
            // Used when loading from XML; alias and source come from the persisted element during
            // Initialize.
            var info_ = new ResampledProcessingElementOutputInfo();
            info_.Initialize(info);
            return info_;
        }

        /// <summary>
        /// Creation method for <see cref="ResampledProcessingElementOutputInfo"/>
        /// </summary>
        /// <param name="info">Create info for the new instance</param>
        /// <param name="scaledUserAlias">The channel's scaled user alias</param>
        /// <param name="source">The channel's source</param>
        /// <returns>Instance of <see cref="ResampledProcessingElementOutputInfo"/></returns>
        public static ResampledProcessingElementOutputInfo Create(IElementCreateInfo info, string scaledUserAlias, string source)
        {
            // Used for new channels; the base appends the resampled suffix to the scaled alias.
            var info_ = new ResampledProcessingElementOutputInfo(scaledUserAlias, source);
            info_.Initialize(info);
            return info_;
        }
        #endregion

        #region IProcessingElementInformation implementation
        /// <inheritdoc/>
        public override DAQmxProcessingElementType ProcessingElementType => DAQmxProcessingElementType.Resampler;
        #endregion
    }
}
