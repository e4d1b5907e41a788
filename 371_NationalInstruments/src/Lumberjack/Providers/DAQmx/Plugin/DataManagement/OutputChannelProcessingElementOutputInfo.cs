/*
 * Processing element output info for an output channel, read from and written to XML as an element
 * in the FlexLogger DAQmx namespace. Both Create overloads construct an instance and then call
 * Initialize with the create info, so construction and initialization always happen together. The
 * parameterless path is the one registered as the XML parser factory. The other overload takes the
 * scaled user alias and source up front.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Plugin.DataManagement
{
    internal class OutputChannelProcessingElementOutputInfo : UnscaledOutputProcessingElementOutputInfo
    {
        private OutputChannelProcessingElementOutputInfo() : base(UnscaledOutputInfoUtilities.OutputChannelInstance) { }

        private OutputChannelProcessingElementOutputInfo(string scaledUserAlias, string source) : base(scaledUserAlias, source, UnscaledOutputInfoUtilities.OutputChannelInstance) { }

        [XmlParserFactoryMethod(LocalName, "http://www.ni.com/FlexLogger/DAQmx")]
        public static OutputChannelProcessingElementOutputInfo Create(IElementCreateInfo info)
        {
            var retVal = new OutputChannelProcessingElementOutputInfo();
            retVal.Initialize(info);
            return retVal;
        }

        public static OutputChannelProcessingElementOutputInfo Create(IElementCreateInfo info, string scaledUserAlias, string source)
        {
            var retVal = new OutputChannelProcessingElementOutputInfo(scaledUserAlias, source);
            retVal.Initialize(info);
            return retVal;
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(LocalName, "http://www.ni.com/FlexLogger/DAQmx");
            }
        }

        /// <summary>
        /// Both the parser attribute and XmlElementName use this name, so the element name that is
        /// read matches the one that is written.
        /// </summary>
        private const string LocalName = "OutputChannelOutputInfo";
    }
}
