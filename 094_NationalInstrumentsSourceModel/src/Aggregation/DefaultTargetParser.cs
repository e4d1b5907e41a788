using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Xml;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Aggregation
{
	/// <summary>
	/// Provides parsing functionality for deserializing .defaulttarget file content
	/// </summary>
	[Export(typeof(IModelParser))]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[ExportMetadata("ParserNamespace", "http://schemas.example/DefaultTarget.xsd")]
	public class DefaultTargetParser : IModelParser
	{
		/// <summary>
		/// Comes from Initialize; it stays null if the source is neither a reader nor a stream.
		/// </summary>
		XmlReader _xmlReader;
		ModelParserResult _result;

		[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="TODO")]
		ModelParserOptions _options;

		/// <summary>
		/// DefaultTargetParser constructor
		/// </summary>
		public DefaultTargetParser() { }

		/// <summary>
        /// Gets or sets the host.
        /// </summary>
        /// <value>The host.</value>
        [Import]
        public ICompositionHost Host { get; set; }

		/// <summary>
		/// Initializes the parser instance
		/// </summary>
		/// <param name="o">The source to initialize the parser with</param>
		/// <param name="options">
		/// The options to parse the .defaulttarget file with. We ignore these because we don't have a concept of
		/// node indicating a read-only location.
		/// </param>
		[SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
		public void Initialize(object o, ModelParserOptions options)
		{
			// Options are kept but never read here.
			_options = options;
			if (o is XmlReader)
			{
				_xmlReader = (XmlReader)o;
			}
			else if (o is Stream)
			{
				var settings = new XmlReaderSettings();
				settings.IgnoreComments = true;
				settings.IgnoreWhitespace = true;
				settings.ConformanceLevel = ConformanceLevel.Fragment;
				_xmlReader = XmlReader.Create((Stream)o, settings);
				// Advances a created reader onto the first node; a reader passed in is left where
				// the caller positioned it.
				_xmlReader.Read();
			}
		}

		/// <summary>
		/// Parses the default target
		/// </summary>
		/// <returns>The parser result holding a new default target</returns>
		public ModelParserResult Parse()
		{
			_result = new ModelParserResult();
			// The input is never read; parsing always yields a fresh default target made by the
			// composition host, so Host must be imported first.
			_result.RootElement = Host.CreateInstance<DefaultTarget>();
			return _result;
		}
	}
}
