using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// Parser for the guided help xml that <see cref="GuidedHelpGenerator"/> writes (written new: the
    /// generator's counterpart). The format is the activity's with another root and size name, so the
    /// activity parser reads it with those names.
    /// </summary>
    [Export(typeof(IModelParser))]
    [Export(typeof(GuidedHelpParser))]
    [ExportMetadata("ParserNamespace", GuidedHelpGenerator.SchemaUri)]
    public class GuidedHelpParser : ActivityParser
    {
        /// <inheritdoc />
        protected override string RootName
        {
            get { return GuidedHelpXmlNames.GuidedHelp; }
        }

        /// <inheritdoc />
        protected override string SizeName
        {
            get { return GuidedHelpXmlNames.GuidedHelpSize; }
        }
    }
}
