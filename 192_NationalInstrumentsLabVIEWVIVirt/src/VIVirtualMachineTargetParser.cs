namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Target
{
    using System.ComponentModel.Composition;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Xml;
    using NationalInstruments.Composition;
    using NationalInstruments.SourceModel.Modeling;

    /// <summary>
	/// Defines the model parser for VIVirtualMachine Meta Model.
	/// </summary>
    [Export(typeof(IModelParser))]
    [ExportMetadata("ParserNamespace", "http://www.ni.com/VIVMTarget.xsd")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class VIVirtualMachineTargetParser : IModelParser
	{
		/// <summary>Xml Reader from which to parse the content.</summary>
		private XmlReader _xmlReader;
		/// <summary>
		/// Kept from the last Parse call; each call replaces it.
		/// </summary>
		private ModelParserResult _result;

		/// <summary>Options provided to the parser.</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
		private ModelParserOptions _options;
        
        /// <summary>
		/// Gets or sets the host compsition host services.
		/// </summary>
		[Import]
		public ICompositionHost Host { get; set; }

		/// <summary>
		/// Initializes the parser with the specified Xml.
		/// </summary>
		/// <param name="o">The Xml to parse the contents of.</param>
        /// <param name="options">The options for the parser.</param>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public void Initialize(object o, ModelParserOptions options)
		{		
			_options = options;
            // An existing reader is used as given, with no settings applied and without advancing
            // it.
            if (o is XmlReader)
            {
                _xmlReader = (XmlReader)o;
                return;
            }

			// Input that is neither a reader nor a stream leaves the reader unset, with no error
			// raised.
			if (o is Stream)
			{
				var settings = new XmlReaderSettings();
				settings.IgnoreComments = true;
				settings.IgnoreWhitespace = true;
				// Fragment conformance lets the stream hold the model element without a full
				// document wrapper.
				settings.ConformanceLevel = ConformanceLevel.Fragment;
				_xmlReader = XmlReader.Create((Stream)o, settings);

				// Move to first Element
				_xmlReader.Read();
			}
		}

		/// <summary>
		/// Creates the root element of the model.
		/// </summary>
		/// <returns>Root element of the parsed tree.</returns>
        /// <seealso cref="IModelParser.Parse()"/>
		public ModelParserResult Parse()
		{
			_result = new ModelParserResult();
			// Content is never read: the result is always a new definition built by the host,
			// since the serialized form holds nothing.
			_result.RootElement = Host.CreateInstance<VIVirtualMachineTargetDefinition>();
			return _result;
		}

    }
}
