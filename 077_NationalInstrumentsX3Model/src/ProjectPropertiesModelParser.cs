/*
 * Rebuilds a ProjectPropertiesModel from a DaisyChainMode element, created through the composition
 * host, and returns it as the parse result, reading the flag from the On attribute.
 */
using System.ComponentModel.Composition;
using System.Xml;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Persistence;
using NationalInstruments.Composition;

namespace NationalInstruments.X3.Model
{
    [Export(typeof(IModelParser))]
    [ExportMetadata("ParserNamespace", ProjectPropertiesModelGenerator.SchemaUri)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ProjectPropertiesModelParser : XmlModelParser
    {
        [Import]
        public ICompositionHost Host { get; set; }

        protected override bool OnParse()
        {
            if (XmlReader.NodeType == XmlNodeType.Element &&
                XmlReader.LocalName == "DaisyChainMode")
            {
                var ppm = Host.CreateInstance<ProjectPropertiesModel>();
                var daisyChainModeString = XmlReader.GetAttribute("On");
                bool daisyChainMode;
                // A missing or unparsable attribute leaves the flag at its default of false.
                if (bool.TryParse(daisyChainModeString, out daisyChainMode))
                {
                    // Only a true value gets past the setter's equality check. That path runs the
                    // transaction enlistment and the DaisyChainModel notification during parsing.
                    ppm.DaisyChainMode = daisyChainMode;
                }

                // For an element with content, the reader moves past the start tag. An empty
                // element needs no extra read.
                if (!XmlReader.IsEmptyElement)
                {
                    XmlReader.Read();
                }

                Result.RootElement = ppm;
                return true;
            }

            // Returning false leaves all other nodes to the framework.
            return false;
        }
    }
}
