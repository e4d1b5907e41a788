using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.SourceModel.Modeling;
using System.Xml;
using System.IO;

namespace NationalInstruments.LabVIEW.Compiler
{
    /// <summary>
    /// Serializer that maps the CLR procedural target.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT015:TypeNamesDoNotUseMfcConventions", Justification = "TODO")]
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "CLR", Justification = "TODO")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ExportMetadata("ParserNamespace", "http://www.ni.com/InProcessCLRTarget.xsd")]
    [Export(typeof(IModelParser))]
    public class CLRTargetParser : IModelParser
    {
        private XmlReader _xmlReader = null;
        /// <summary>
        /// Replaced with a new result on every Parse call.
        /// </summary>
        private ModelParserResult _result = null;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        private ModelParserOptions _options;

        /// <summary>
        /// Constructs a new CLR target parser object.
        /// </summary>
        public CLRTargetParser()
        {
        }

        /// <summary>
        /// Gets or sets the composition host.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        #region IModelParser Members

        /// <summary>
        /// Overrides IModelParser Initialize interface.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public void Initialize(object o, ModelParserOptions options)
        {
            _options = options;

            // Inputs that are neither an XmlReader nor a Stream leave the reader unset.
            if (o is XmlReader)
            {
                // A caller's reader is used as it stands, with its own settings and position.
                _xmlReader = (XmlReader)o;
            }
            else if (o is Stream)
            {
                XmlReaderSettings settings = new XmlReaderSettings();

                settings.IgnoreComments = true;
                settings.IgnoreWhitespace = true;
                // Fragment conformance accepts input that is not a complete document, such as a
                // single element.
                settings.ConformanceLevel = ConformanceLevel.Fragment;

                _xmlReader = XmlReader.Create((Stream)o, settings);
                // Moves the new reader off its initial state onto the first node. Comments and
                // whitespace are already skipped.
                _xmlReader.Read();
            }
        }

        /// <summary>
        /// Overrides IModelParser Parse interface to perform the parsing given the initialized state.
        /// </summary>
        public ModelParserResult Parse()
        {
            // Create the result
            _result = new ModelParserResult();

            // Start by loading the model
            _result.RootElement = Host.CreateInstance<CLRTargetDefinition>();

            // The result holds only a new definition created through Host, so Host must be
            // imported before Parse.
            return _result;
        }
        #endregion
    }
}
