using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.SourceModel.Resources;
using ExceptionStrings = NationalInstruments.SourceModel.Resources.ExceptionStrings;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Provides functions for parsing strings and other streams into SourceFiles and related objects.
    /// </summary>
    [Export(typeof(SourceFileParser))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class SourceFileParser
    {
        private XmlReader _reader;
        private ModelParserOptions _options;
        private Version _version;

        /// <summary>
        /// Creates a new SourceFileParser.
        /// </summary>
        public SourceFileParser()
        {
        }

        /// <summary>
        /// Initializes the SourceFileParser with the object to load.
        /// </summary>
        /// <param name="o">The object to load from.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "o", Justification = "TODO")]
        public void Initialize(object o)
        {
            Initialize(o, default(ModelParserOptions));
        }

        /// <summary>
        /// Initializes the SourceFileParser with the object to load.
        /// </summary>
        /// <param name="o">The object to load from.</param>
        /// <param name="options"><see cref="ModelParserOptions"/> to use.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "o", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public void Initialize(object o, ModelParserOptions options)
        {
            // ModelParserOptions is copied here; the version written into _options later by
            // ParseSourceFile updates this copy, not the caller's.
            _options = options;

            if (o is Stream)
            {
                var settings = new XmlReaderSettings
                {
                    IgnoreComments = true,
                    IgnoreWhitespace = true,
                };
                // The reader created here skips comments and insignificant whitespace, so the
                // loops below see only elements, end elements and text; a caller-supplied
                // XmlReader keeps its own settings.
                _reader = XmlReader.Create(o as Stream, settings);
            }
            else if (o is XmlReader)
            {
                _reader = (o as XmlReader);
            }
            else
            {
                // Any other type, including null, lands here; both cases surface as
                // ArgumentNullException on parameter "o".
                throw new ArgumentNullException("o", "unsupported parser object");
            }
        }

        /// <summary>
        /// MEF import point for collecting available model parsers.
        /// </summary>
        [ImportMany]
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public IEnumerable<Lazy<IModelParser, IModelParserInfo>> ModelParsers { get; set; }

        /// <summary>
        /// Parses the source files.
        /// </summary>
        /// <param name="sourceFile">The source file.</param>
        /// <returns>The <see cref="ModelParserResult"/>.</returns>
        /// <exception cref="ModelParserException">
        ///  The source file is empty.
        ///  OR The root node is not a <see cref="SourceFile"/>.
        ///  OR The <see cref="SourceFile"/> contains unknown content.
        ///  OR The <see cref="SourceFile"/> contains an unknown <see cref="Namespace"/> content.
        ///  OR The XML document is corrupted.
        /// </exception>
        public ModelParserResult ParseSourceFile(SourceFile sourceFile)
        {
            try
            {
                var parserResult = new ModelParserResult();

                _reader.Read();

                // Skips the XML processing instruction, if any are present.
                if (_reader.NodeType == XmlNodeType.XmlDeclaration)
                {
                    this._reader.Read();
                }

                if (!_reader.LocalName.Equals("SourceFile"))
                {
                    throw new ModelParserException(NationalInstruments.SourceModel.Resources.ExceptionStrings.RootNotSourceFile);
                }

                if (_reader.MoveToFirstAttribute())
                {
                    do
                    {
                        if (_reader.LocalName.Equals("Version"))
                        {
                            _version = new Version(_reader.Value);
                            sourceFile.LoadedVersion = _version;
                            // Embedded parsers receive the file version through these options, so
                            // this must be set before any Namespace or embedded model is parsed.
                            _options.SourceFileVersion = _version;
                        }
                    }
                    while (_reader.MoveToNextAttribute());

                    // Back on the element, so the empty-element test below sees the SourceFile
                    // element and not its last attribute.
                    _reader.MoveToElement();
                }

                // A file with no Version attribute leaves _version null and skips this check, so
                // it is loaded as if it were current.
                if ((_version != null) && (_version > SourceFile.CurrentVersion))
                {
                    throw new ModelFromFutureException();
                }

                if (!_reader.IsEmptyElement)
                {
                    var skipped = false;
                    while ((skipped && !_reader.EOF) || _reader.Read())
                    {
                        skipped = false;
                        if (this._reader.NodeType == XmlNodeType.EndElement)
                        {
                            // Reaching the SourceFile end element with neither a Namespace nor a
                            // top-level Definition is treated as an empty file, not as success.
                            if (sourceFile.Namespaces.Count == 0 && sourceFile.Children.OfType<Definition>().Count() == 0)
                            {
                                throw new ModelParserException(NationalInstruments.SourceModel.Resources.ExceptionStrings.EmptySourceFile);
                            }

                            // We've reached the end of the SourceFile, exit the loop and the method.
                            return parserResult;
                        }
                        else if (_reader.LocalName.Equals("Namespace"))
                        {
                            var ns = ParseNamespace(parserResult);
                            sourceFile.Namespaces.Add(ns);
                        }
                        else if (IsEmbeddedModel(_reader.NamespaceURI))
                        {
                            // Each embedded parser reads from the shared _reader and must leave it
                            // on the embedded element's end so that the next Read here lands on
                            // the following sibling.
                            var embeddedResult = ParseEmbeddedModel(_reader.NamespaceURI, ModelParserBadWireHandling.FixAll);
                            sourceFile.Children.Add(embeddedResult.RootElement);
                            parserResult.Merge(embeddedResult);
                        }
                        else
                        {
                            // Just ignore unknown content, reporting a warning.
                            parserResult.Messages.Add(sourceFile.ReportWarning(
                                    "FileFormat",
                                    22));
                            // Skip moves past the whole unknown subtree, so nested elements under
                            // it are never seen by this loop.
                            _reader.Skip();
                            skipped = true;
                        }
                    }
                }
                else
                {
                    throw new ModelParserException(NationalInstruments.SourceModel.Resources.ExceptionStrings.EmptySourceFile);
                }
                return parserResult;
            }
            catch (XmlException ex)
            {
                // Malformed XML is rethrown with the original XmlException kept as the inner
                // exception.
                throw new ModelParserException(NationalInstruments.SourceModel.Resources.ExceptionStrings.InvalidSourceFile, ex);
            }
        }

        private Namespace ParseNamespace(ModelParserResult result)
        {
            var ns = new Namespace();
            // The reader is still on the Namespace start element, so MoveToNextAttribute starts
            // from its first attribute; MoveToElement below returns to the element before
            // IsEmptyElement is checked.
            while (_reader.MoveToNextAttribute())
            {
                if (_reader.LocalName.Equals("Name"))
                {
                    ns.Name = QualifiedName.Parse(_reader.Value);
                }
            }

            _reader.MoveToElement();
            if (_reader.IsEmptyElement)
            {
                // Namespace can't be empty
                throw new ModelParserException(NationalInstruments.SourceModel.Resources.ExceptionStrings.EmptyNamespace);
            }

            while (_reader.Read())
            {
                if (this._reader.NodeType == XmlNodeType.EndElement)
                {
                    // The only end element expected here is Namespace's own, because each embedded
                    // parser consumes its own end tag.
                    if (_reader.LocalName != "Namespace")
                    {
                        // This should never happen.
                        throw new ModelParserException(NationalInstruments.SourceModel.Resources.ExceptionStrings.InvalidSourceFile);
                    }

                    // This Namespace doesn't contain any Definitions, which makes it invalid.
                    if (ns.Definitions.Count == 0)
                    {
                        throw new ModelParserException(NationalInstruments.SourceModel.Resources.ExceptionStrings.EmptyNamespace);
                    }

                    // We've reached the end of Namespace, exit the loop and the method.
                    return ns;
                }
                else if (IsEmbeddedModel(_reader.NamespaceURI))
                {
                    var embeddedResult = ParseEmbeddedModel(_reader.NamespaceURI, ModelParserBadWireHandling.FixAll);

                    // A root element that is not a Definition is added as null by the "as" cast.
                    ns.Definitions.Add(embeddedResult.RootElement as Definition);
                    result.Merge(embeddedResult);
                }
                else
                {
                    // Unlike the top level, content inside a Namespace that no parser claims is an
                    // error rather than a warning.
                    throw new ModelParserException(NationalInstruments.SourceModel.Resources.ExceptionStrings.UnknownContent);
                }
            }

            return ns;
        }

        private ModelParserResult ParseEmbeddedModel(string ns, ModelParserBadWireHandling badWireHandling)
        {
            var parser = GetParserByNamespace(ns);

            // Each embedded parse gets fresh options carrying only loading level, name and file
            // version from this parser, plus the requested bad-wire handling.
            parser.Initialize(_reader, new ModelParserOptions()
            {
                LoadingLevel = _options.LoadingLevel,
                BadWireHandling = badWireHandling,
                Name = _options.Name,
                SourceFileVersion = _options.SourceFileVersion,
            });
            var result = parser.Parse();

            // Parse transaction items are discarded unless the result says rules must still run on
            // it.
            if (!result.RequiresRules)
            {
                // only want to keep transaction items that may need to be applied by a model controller. but just hang on to them if RequiresRules is true
                result.DiscardParseTransactionItems();
            }

            return result;
        }

        /// <summary>
        /// Parses a merge script.
        /// </summary>
        /// <returns>The <see cref="MergeScript"/>.</returns>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "MergeData", Justification = "TODO")]
        public MergeScript ParseMergeScript()
        {
            var script = new MergeScript();
            // Items and parameters that appear outside any MergeGroup collect in this implicit
            // group, which is closed when an explicit group starts or the script ends, so file
            // order is kept.
            MergeGroup defaultGroup = null;
            var advanced = false;

            while ((advanced && !_reader.EOF) || _reader.Read())
            {
                advanced = false;
                if ((_reader.NodeType == XmlNodeType.EndElement) && (_reader.Name == "MergeScript"))
                {
                    // Done parsing, exit the loop and the method
                    break;
                }
                if (_reader.IsStartElement() && _reader.LocalName != "MergeScript")
                {
                    if (_reader.LocalName == "MergeData")
                    {
                        // key/value pair to be used as merge script data, assumed to be empty element
                        if (!_reader.IsEmptyElement)
                        {
                            throw new InvalidOperationException("MergeData elements must be empty.");
                        }

                        var key = _reader.GetAttribute("Key");
                        var value = _reader.GetAttribute("Value");

                        // Dictionary.Add throws on a repeated Key, and on a null key when the Key
                        // attribute is missing.
                        script.MergeData.Add(key, value);
                    }
                    else if (_reader.LocalName == "MergeGroup")
                    {
                        // close off any pending default group before adding the explicit group
                        if (defaultGroup != null)
                        {
                            script.MergeGroups.Add(defaultGroup);
                            defaultGroup = null;
                        }

                        script.MergeGroups.Add(ParseMergeGroup());
                    }
                    else if (_reader.LocalName == "MergeItem")
                    {
                        if (defaultGroup == null)
                        {
                            defaultGroup = new MergeGroup();
                        }

                        defaultGroup.ItemsToAdd.Add(ParseMergeItem());
                    }
                    else if (_reader.LocalName == "MergeParameter")
                    {
                        if (defaultGroup == null)
                        {
                            defaultGroup = new MergeGroup();
                        }

                        defaultGroup.Parameters.Add(ParseMergeParameter());
                    }
                    else
                    {
                        // We support a legacy merge script format where everything inside of <MergeScript></MergeScript>
                        // is considered to be a single MergeItem. When the reader isn't on one of the new elements
                        // we assume this is the legacy syntax. Read the entire element since it will all be treated as a 
                        // MergeItem.
                        if (defaultGroup == null)
                        {
                            defaultGroup = new MergeGroup();
                        }

                        // ReadOuterXml leaves the reader on the next node, so the loop does not
                        // Read again before handling it.
                        var innerContent = _reader.ReadOuterXml();
                        advanced = true;
                        var mergeItem = new MergeItem(DPath.Parse("."), innerContent, true);

                        defaultGroup.ItemsToAdd.Add(mergeItem);
                    }
                }
            }

            if (defaultGroup != null)
            {
                // Add the "legacy" or default merge group
                script.MergeGroups.Add(defaultGroup);
            }

            return script;
        }

        private MergeGroup ParseMergeGroup()
        {
            string refPath = null;

            while (_reader.MoveToNextAttribute())
            {
                if (_reader.Name == "Path")
                {
                    refPath = _reader.Value;
                }
            }

            _reader.MoveToElement();

            // Without a Path attribute the group uses MergeGroup's default target.
            MergeGroup group = refPath != null ? new MergeGroup(DPath.Parse(refPath)) : new MergeGroup();

            if (!_reader.IsEmptyElement)
            {
                while (_reader.Read())
                {
                    if (_reader.NodeType == XmlNodeType.EndElement && _reader.Name == "MergeGroup")
                    {
                        // Done parsing, exit the loop and the method
                        break;
                    }

                    // Start elements other than MergeItem and MergeParameter inside a group are
                    // ignored rather than reported.
                    if (_reader.IsStartElement())
                    {
                        if (_reader.Name == "MergeItem")
                        {
                            group.ItemsToAdd.Add(ParseMergeItem());
                        }
                        else if (_reader.Name == "MergeParameter")
                        {
                            group.Parameters.Add(ParseMergeParameter());
                        }
                    }
                }
            }

            return group;
        }

        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "MergeParameter", Justification = "TODO")]
        private MergeParameter ParseMergeParameter()
        {
            if (!_reader.IsEmptyElement)
            {
                throw new InvalidOperationException("A MergeParameter cannot have content.");
            }

            string refPath = null;
            string data = null;

            while (_reader.MoveToNextAttribute())
            {
                if (_reader.Name == "Replace")
                {
                    refPath = _reader.Value;
                }
                else if (_reader.Name == "Data")
                {
                    data = _reader.Value;
                }
            }

            // A missing Replace or Data attribute is passed on as null.
            return new MergeParameter(refPath, data);
        }

        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "MergeItem", Justification = "TODO")]
        private MergeItem ParseMergeItem()
        {
            string refPath = null;
            bool isPrimary = true;
            var attributes = new Dictionary<string, string>();

            while (_reader.MoveToNextAttribute())
            {
                if (_reader.Name == "Path")
                {
                    refPath = _reader.Value;
                }
                else if (_reader.Name == "IsPrimary")
                {
                    // bool.Parse accepts only "True" or "False" in any case and throws on anything
                    // else, such as "1".
                    isPrimary = bool.Parse(_reader.Value);
                }
                else
                {
                    // Every attribute other than Path and IsPrimary is kept for the item; a
                    // duplicate name throws.
                    attributes.Add(_reader.Name, _reader.Value);
                }
            }

            string contents = string.Empty;

            _reader.MoveToElement();
            if (!_reader.IsEmptyElement)
            {
                // Read moves from the MergeItem start tag to its first child, which ReadOuterXml
                // then captures whole.
                _reader.Read();
                contents = _reader.ReadOuterXml();

                // XmlReader will parse \r or \n to just \n whitespace, this will cause line endings to be lost when the string is replaced with data
                // in the MergeGroup. To save this information, we write the string as escaped XML before doing the other replacements.
                contents = contents.Replace("\r", "&#xD;");
                // For example "a\r\nb" becomes "a&#xD;&#xA;b"; \r must be replaced first, or the
                // \n inside its own replacement would not exist yet but ordering keeps the two
                // escapes independent.
                contents = contents.Replace("\n", "&#xA;");

                // After ReadOuterXml the reader must sit on the MergeItem end tag; a second child
                // element leaves it elsewhere and fails here.
                if (_reader.NodeType != XmlNodeType.EndElement || _reader.LocalName != "MergeItem")
                {
                    throw new ModelParserException("A MergeItem may only contain a single element.");
                }
            }
            else
            {
                throw new InvalidOperationException("A MergeItem must have content.");
            }

            // A missing Path targets the current node ".".
            return new MergeItem(DPath.Parse(refPath ?? "."), contents, isPrimary, attributes);
        }

        /// <summary>
        /// Parser being an actual object, this method allows to check the
        /// abilities of a parser without directly creating it.
        /// </summary>
        /// <param name="ns">The namespace to match.</param>
        /// <returns>True if there's a parser matching the namespace.</returns>
        public bool IsEmbeddedModel(string ns)
        {
            if (ModelParsers != null)
            {
                foreach (var parser in ModelParsers)
                {
                    if (parser.Metadata.ParserNamespace == ns)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the <see cref="IModelParser"/> to use to parse the data in <paramref name="ns"/>.
        /// </summary>
        /// <param name="ns">The namespace to match.</param>
        /// <returns>The <see cref="IModelParser"/> that handles <paramref name="ns"/>.</returns>
        /// <exception cref="ModelParserException">No parser matches the specified namespace.</exception>
        public IModelParser GetParserByNamespace(string ns)
        {
            if (this.ModelParsers != null)
            {
                foreach (var parser in this.ModelParsers)
                {
                    if (parser.Metadata.ParserNamespace == ns)
                    {
                        return parser.Value;
                    }
                }
            }

            throw new ModelParserException(string.Format(CultureInfo.CurrentCulture, NationalInstruments.SourceModel.Resources.ExceptionStrings.NoParser, ns));
        }

        internal ModelParserResult ParseTopLevelElement(string code)
        {
            // Create the parser
            using (var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(code)))
            {
                var newReader = XmlReader.Create(stream);

                // Read the code string
                // The code string is generated from a serialized element
                // Element has no default namespace, so the top there are 2 namespaces: 
                // 1. the default namespace (empty string) - this is the source file namespace
                // 2. the lexical namespace - this is the namespace of the serialized element
                newReader.Read();
                // With no default namespace declared, this lookup yields the empty string, which
                // only matches a parser registered for the empty namespace.
                var defaultNamespace = newReader.LookupNamespace(string.Empty); // This is the Source File namespace, it will return empty string
                var lexicalNamespace = newReader.NamespaceURI;  // This is the element namespace

                IModelParser parser;
                // The element's own namespace wins; the default namespace is only a fallback.
                if (IsEmbeddedModel(lexicalNamespace))
                {
                    parser = GetParserByNamespace(lexicalNamespace);
                }
                else if (IsEmbeddedModel(defaultNamespace))
                {
                    parser = GetParserByNamespace(defaultNamespace);
                }
                else
                {
                    throw new ModelParserException(string.Format(
                        System.Globalization.CultureInfo.CurrentCulture,
                        "Cannot find parser for namespaces {0} or {1}.",
                        lexicalNamespace,
                        defaultNamespace));
                }

                // The new reader is disposed with nothing else; the stream it wraps is released by
                // the using block once Parse returns.
                parser.Initialize(newReader, new ModelParserOptions()
                    {
                        LoadingLevel = ModelLoadingLevel.PureModel,
                        BadWireHandling = ModelParserBadWireHandling.None,
                        Name = _options.Name,
                    });
                var result = parser.Parse();
                return result;
            }
        }
    }
}
