using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Composition;
using XmlModelParser = NationalInstruments.SourceModel.Persistence.XmlModelParser;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.SourceModel;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Provides the mechanism for parsing any file into its source model.
	/// </summary>
	public class SourceFileParser
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SourceFileParser" /> class.
		/// </summary>
		/// <param name="host">The composition host.</param>
		/// <param name="stream">The stream holding the source file.</param>
		/// <param name="sourceFileName">The name of the source file.</param>
		/// <param name="throwExceptionForUnknownContent">Whether unknown content causes an exception.</param>
		public SourceFileParser(ICompositionHost host, Stream stream, string sourceFileName, bool throwExceptionForUnknownContent)
		{
			// The reader is created at construction, so the stream must already be placed at the
			// start of the file.
			_host = host;
			_sourceFileName = sourceFileName;
			_reader = stream.CreateReader(host);
			_throwExceptionForUnknownContent = throwExceptionForUnknownContent;
		}
		#region Fields

		private readonly XmlReader _reader;
		private readonly string _sourceFileName;

		#endregion

		#region Methods

		/// <exception cref="SourceFileParser.InvalidSourceFileException">The root file is not a source file.</exception>
		public ModelParserResult ParseSourceFile(SourceFileBase sourceFile, out SourceModelFeatureSet featureSetFromLoad)
		{
			featureSetFromLoad = null;
			string name = _sourceFileName;
			// A missing file name becomes "Default"; otherwise only the file name part of the path
			// is used as the parse name.
			name = (!(string.IsNullOrEmpty(name))? NationalInstruments.Core.FileUtilities.GetFileName(name): "Default");
			ModelParserResult result = new ModelParserResult();

			try
			{
				// Reading fails here if the stream is empty or not XML; the catch below turns that
				// into InvalidSourceFileException.
				_reader.Read();

				// Don't care if there was a declaration or not
				if (_reader.NodeType == XmlNodeType.XmlDeclaration)
				{
					_reader.Read();
				}

				// The root must be SourceFile in the PlatformFramework namespace; any other root
				// is rejected before any model parsing.
				if (!_reader.LocalName.Equals("SourceFile") || !_reader.NamespaceURI.Equals("http://www.ni.com/PlatformFramework"))
				{
					throw new InvalidSourceFileException();
				}
			}
			catch (System.Exception exception) when (NationalInstruments.Core.ExceptionHelper.ShouldExceptionBeCaught(exception))
			{
				// Any exception that ExceptionHelper allows to be caught, including XML errors, is
				// reported as one InvalidSourceFileException.
				throw new InvalidSourceFileException();
			}

			try
			{	
				var options = new ModelParserOptions { BadWireHandling = BadWireHandlingOptions.FixAll, Name = name, ParseReason = NationalInstruments.SourceModel.Persistence.ParseReason.Load, ThrowExceptionForUnknownContent = _throwExceptionForUnknownContent };
				var parser = new NationalInstruments.SourceModel.Persistence.UniversalParser(_host, _reader, options);
				// Preparations stay gated until every component has been added, and are released
				// only on success.
				var gate = parser.GateFinishPreparations();

				if (!_reader.IsEmptyElement)
				{
					List<Element> elements = new List<Element>();

					while (_reader.Read())
					{
						// The first end element closes the root; after that only non-element nodes
						// may follow, and any further element makes the file invalid.
						if (_reader.NodeType == XmlNodeType.EndElement)
						{
							while (_reader.Read())
							{
								if (_reader.NodeType == XmlNodeType.Element)
								{
									throw new InvalidSourceFileException();							
								}
							}
							break;
						}
						
						ModelParserResult currentResult = parser.Parse(sourceFile);

						if (currentResult.RootElement != null)
						{
							if (currentResult.RootElement is SourceModelFeatureSet)
							{
								SourceModelFeatureSet featureSet = (SourceModelFeatureSet)currentResult.RootElement;
								// this validation must be done here as it is needed to throw an exception prior to trying to load the file using the non-matching featureset
								SourceModelFeatureSet.ValidateFeatureSetCompatibility(_host, featureSet, !_host.GetSharedExportedValue<IApplicationFeatureSet>().AllowParsingOfUnknownElementsAndProperties || options.ThrowExceptionForUnknownContent);
								featureSetFromLoad = featureSet;
								continue;
							}
							else if (currentResult.RootElement is IParseTable)
							{
								// Parse tables are not components; those meant to remain are added
								// from the parser's service after the loop.
								continue;
							}
							else
							{
								elements.Add(currentResult.RootElement);
							}
						}
						else
						{
							// If root element is null, there is some content in the file which is not valid model content.
							// Add a warning that we are skipping it.
							currentResult.Messages.Add(sourceFile.ReportWarning("FileFormat", null, FileFormatMessageDescriptors.SkippedContent));
						}

						result.Merge(currentResult);
					}

					foreach (IParseTable parseTable in parser.QueryService<IParseTable>().Where(table => table.RetainAfterParse))
					{
						sourceFile.AddParseTable(parseTable);
					}

					// Components are added only after every node has been parsed, so a parse
					// failure leaves the source file without components.
					foreach (var parsedComponent in elements)
					{
						((IParsable)sourceFile).AddParsedComponent((IParsable)parsedComponent);
					}

					// A file with content but no Definition is treated the same as an empty file.
					if (!(sourceFile.Components.OfType<Definition>().Any()))
					{
						throw new ModelParserException(NationalInstruments.PlatformFramework.Resources.ExceptionStrings.EmptySourceFile);
					}

					gate.UngatePreparations();
				}
				else
				{
					throw new ModelParserException(NationalInstruments.PlatformFramework.Resources.ExceptionStrings.EmptySourceFile);
				}
				
				return result;
			}
			catch (XmlException exception)
			{
				// Only XmlException is wrapped here; ModelParserException and other exceptions
				// pass through unchanged.
				throw new ModelParserException(NationalInstruments.PlatformFramework.Resources.ExceptionStrings.InvalidSourceFile, exception);
			}
		}

		/// <summary>
		/// Exception to throw if tried to parse an invalid source file.
		/// </summary>
		[Serializable]
		public class InvalidSourceFileException : Exception
		{
			/// <summary>
			/// Default Constructor
			/// </summary>
			public InvalidSourceFileException() 
				: base(NationalInstruments.PlatformFramework.Resources.ExceptionStrings.RootNotSourceFile) { }
		}

		#endregion
		private readonly ICompositionHost _host;
		private readonly bool _throwExceptionForUnknownContent;				
	}
}
