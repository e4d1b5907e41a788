using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling.Parsing;
using NationalInstruments.SourceModel.Naming;
using System.Windows;

namespace NationalInstruments.SourceModel.Modeling.Persistence
{
    public abstract partial class XmlModelParser : BaseModelParser
    {
        private XmlReader _xmlReader;

        /// <summary>
        /// Ensures that the XmlReader is on the element that <see cref="Initialize"/> is called with.
        /// Don't call XmlReader.Read() if you don't go all the way through the XML
        /// The model parser here can start in the middle of a file, that's okay
        /// But don't forget to handle it if the stream turns out to be partial, you don't want to read past the end of your element
        /// </summary>
        /// <returns>
        /// Whether parsing succeeded.
        /// It may still be appropriate to finish parsing, however, because OnParse implementations may 'retry'
        /// any child parse routine on common failure, which isn't considered an exception.
        /// </returns>
        protected abstract bool OnParse();

        /// <summary>
        /// The XmlReader used by the XmlModelParser.
        /// </summary>
        protected XmlReader XmlReader
        {
            get { return _xmlReader; }
        }

        /// <summary>
        /// Caches options and moves the Xml Reader to be ready to parse
        /// </summary>
        /// <param name="o">model parsers accept a stream or an XmlReader</param>
        /// <param name="options">passed on to subclasses to act according to their specifications</param>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public override void Initialize(object o, ModelParserOptions options)
        {
            base.Initialize(o, options);
            Stream s = o as Stream;
            if (s != null)
            {
                // we want to control the conformance level and nuke useless whitespace
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreComments = true;
                settings.IgnoreWhitespace = true;
                // Fragment conformance lets the stream hold several top-level elements or start
                // partway into a document without the reader throwing.
                settings.ConformanceLevel = ConformanceLevel.Fragment;  // the parser supports reading from the fragment level
                _xmlReader = XmlReader.Create(s, settings);
                // Prime a freshly created reader onto its first node so Parse finds it on the root
                // element; a caller-supplied XmlReader is used where it already stands and is not
                // advanced.
                _xmlReader.Read();
                return;
            }
            XmlReader reader = o as XmlReader;
            if (reader != null)
            {
                _xmlReader = reader;
                return;
            }
            // Only a Stream or an XmlReader is accepted; anything else, including null, ends here.
            throw new ArgumentException("unsupported format", "o");
        }

        /// <summary>
        /// Called to parse the XML
        /// </summary>
        /// <returns>Whether parsing succeeded and any cross checks should be made</returns>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "EndElement", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "XmlNodeType", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "XmlReader", Justification = "TODO")]
        public sealed override ModelParserResult Parse()
        {
            try
            {
                // Parse must start on a start element so its local name can be matched against
                // where OnParse leaves the reader.
                if (_xmlReader.NodeType != XmlNodeType.Element)
                {
                    throw new ModelParserException("Attempted to Parse with an XmlReader not on a start element");
                }
                // The name is captured before OnParse moves the reader, so the closing check
                // compares against the element parsing began on.
                string elementName = _xmlReader.LocalName;

                // 'OnParse' should leave the XmlReader on the EndElement matching the element it started with, or on an error
                // if 'OnParse' returns false, do not go through the post-parse pipeline (at this point it rarely does anything, anyway)
                if (OnParse())
                {
                    // prepare the model
                    FinishPreparations();
                }

                // if parsing succeeded without failure, the current reader has to be a matching EndElement

                if (!_xmlReader.EOF)
                {
                    if (_xmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        string endElementName = _xmlReader.LocalName;
                        if (elementName != endElementName)
                        {
                            throw new ModelParserException(
                                "Nested parser did not leave XmlReader on the same end element it started with");
                        }
                    }
                    else if (_xmlReader.NodeType == XmlNodeType.Element)
                    {
                        string endElementName = _xmlReader.LocalName;
                        if (elementName != endElementName)
                        {
                            throw new ModelParserException(
                                "Nested parser did not leave XmlReader on the same end element it started with");

                        }
                        // A non-empty start element with the matching name means OnParse never
                        // consumed its children.
                        if (_xmlReader.IsEmptyElement == false)
                        {
                            throw new ModelParserException(
                                "Nested parser did not leave XmlReader on the same end element it started with");
                        }
                    }
                    else
                    {
                        throw new ModelParserException(
                            "Nested parser did not leave XmlReader on XmlNodeType.EndElement");
                    }
                }
            }
            catch (XmlException xmlException)
            {
                throw new ModelParserException("Invalid format", xmlException);
            }

            // save the result as finishing will return it to the model parser base
            ModelParserResult result = Result;

            // extra operations to perform after the result is returned
            FinishParse();

            return result;
        }

        /// <summary>
        /// Used to parse an element's name and facade.
        /// </summary>
        /// <param name="element">The element to parse the attributes into.</param>
        protected bool ParseElementAttribute(Element element)
        {
            // Return true only when a non-empty Name was applied; an empty Name and any Facade
            // return false, so callers go on offering the attribute to other handlers.
            if (_xmlReader.LocalName.Equals("Name"))
            {
                if (!string.IsNullOrEmpty(_xmlReader.Value))
                {
                    // Elements that are not IQualifiedObject still report a non-empty Name as
                    // handled even though nothing is stored.
                    IQualifiedObject qualified = element as IQualifiedObject;
                    if (qualified != null)
                    {
                        qualified.Name = QualifiedName.Parse(_xmlReader.Value);
                    }
                    return true;
                }
            }
            else if (_xmlReader.LocalName.Equals("Facade"))
            {
                element.Facade = _xmlReader.Value;
            }
            return false;
        }

        /// <summary>
        /// Returns true only for OverridingModelDefinitionType; its value is stored as given, with
        /// no check.
        /// </summary>
        protected bool ParseDefinitionAttribute(Definition definition)
        {
            if (_xmlReader.LocalName.Equals("OverridingModelDefinitionType"))
            {
                definition.OverridingModelDefinitionType = _xmlReader.Value;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Used to parse a terminal node's attributes
        /// </summary>
        /// <param name="node">the node to parse the attributes into</param>
        /// <param name="policy">how to handle terminals specified in the attributes and without children elements</param>
        protected void ParseNodeAttributes(Node node, TerminalParsingPolicy policy)
        {
            ParseWireableViewModelAttributes(node, policy);
        }

        /// <summary>
        /// Used to parse a node's attributes; the terminals its attributes name must exist already.
        /// </summary>
        /// <param name="node">the node to parse the attributes into</param>
        protected void ParseNodeAttributes(Node node)
        {
            ParseNodeAttributes(node, TerminalParsingPolicy.FindExisting);
        }

        /// <summary>
        /// Used to parse a structure's attributes.
        /// </summary>
        /// <param name="structure">The structure to parse attributes into.</param>
        /// <param name="policy">How to handle terminals specified in the attributes and without children elements.</param>
        protected void ParseStructureAttributes(Structure structure, TerminalParsingPolicy policy)
        {
            // Every attribute is offered to the handler in turn, and the reader is moved back to
            // the element afterwards so the caller can read its children.
            if (_xmlReader.MoveToFirstAttribute())
            {
                do
                {
                    ParseStructureAttribute(structure, policy);
                } while (_xmlReader.MoveToNextAttribute());
            }
            _xmlReader.MoveToElement();
        }

        /// <summary>
        /// Used to parse a structure's attributes.
        /// </summary>
        /// <param name="structure">The structure to parse attribute into.</param>
        /// <param name="policy">How to handle terminals specified in the attributes and without children elements.</param>
        /// <returns>Whether the attribute was handled</returns>
        protected bool ParseStructureAttribute(Structure structure, TerminalParsingPolicy policy)
        {
            // A bad AutoGrow value is reported and still counted as handled, so loading goes on
            // with the structure's current AutoGrow value.
            if (_xmlReader.LocalName.Equals("AutoGrow"))
            {
                try
                {
                    structure.AutoGrow = Boolean.Parse(_xmlReader.Value);
                }
                catch (FormatException)
                {
                    ((Content)structure).ReportError("FileFormat", ParserErrorResources.FileFormat_GrowBehaviorIncorrect);
                    Result.ExtendedData.ReportBadValue(structure, _xmlReader.LocalName, _xmlReader.Value);
                }
                return true;
            }
            // Anything that is not AutoGrow falls through to the shared node and view attribute
            // handling.
            return ParseWireableViewModelAttribute(structure, policy);
        }

        /// <summary>
        /// Used to parse a border node's attributes.
        /// </summary>
        /// <param name="borderNode">The borderNode to parse the attributes into.</param>
        /// <param name="policy">How to handle terminals specified in the attributes and without children elements.</param>
        protected void ParseBorderNodeAttributes(BorderNode borderNode, TerminalParsingPolicy policy)
        {
            ParseWireableViewModelAttributes(borderNode, policy);
        }

        /// <summary>
        /// Used to parse a border node's attributes; the terminals its attributes name must exist already.
        /// </summary>
        /// <param name="borderNode">The borderNode to parse the attributes into.</param>
        protected void ParseBorderNodeAttributes(BorderNode borderNode)
        {
            ParseBorderNodeAttributes(borderNode, TerminalParsingPolicy.FindExisting);
        }

        /// <summary>
        /// Used to parse a diagram's attributes.
        /// </summary>
        /// <param name="diagram">The diagram to parse the attributes into.</param>
        protected void ParseDiagramAttributes(Diagram diagram)
        {
            // Diagrams never get terminals from attributes, so a Terminals attribute on a diagram
            // reports missing terminals rather than creating them.
            ParseWireableViewModelAttributes(diagram, TerminalParsingPolicy.NoTerminals);
        }

        /// <summary>
        /// Used to parse an attribute of a node.
        /// </summary>
        /// <param name="node">the node to parse the attribute into</param>
        /// <param name="policy">how to handle terminals specified in the attribute and without children elements</param>
        /// <returns>whether the element was handled</returns>
        protected bool ParseNodeAttribute(Node node, TerminalParsingPolicy policy)
        {
            return ParseWireableViewModelAttribute(node, policy);
        }

        /// <summary>
        /// Used to parse an attribute of a border node.
        /// </summary>
        /// <param name="borderNode">The borderNode to parse the attribute into.</param>
        /// <param name="policy">How to handle terminals specified in the attribute and without children elements.</param>
        /// <returns>Whether the element was handled.</returns>
        protected bool ParseBorderNodeAttribute(BorderNode borderNode, TerminalParsingPolicy policy)
        {
            return ParseWireableViewModelAttribute(borderNode, policy);
        }

        /// <summary>
        /// Used to parse an attribute of a diagram.
        /// </summary>
        /// <param name="diagram">The diagram to parse the attribute into.</param>
        /// <param name="policy">How to handle terminals specified in the attribute and without children elements.</param>
        /// <returns>Whether the element was handled.</returns>
        protected bool ParseBorderNodeAttribute(Diagram diagram, TerminalParsingPolicy policy)
        {
            return ParseWireableViewModelAttribute(diagram, policy);
        }

        /// <summary>
        /// Used to parse the attributes of a <c>Wireable</c>(<c>Node</c> or <c>Wire</c>).
        /// </summary>
        /// <param name="wireable">the wireable to parse attributes into</param>
        /// <param name="policy">how to handle terminals specified in the attributes and without children elements</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "wireable", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Wireable", Justification = "TODO")]
        protected void ParseWireableViewModelAttributes<T>(T wireable, TerminalParsingPolicy policy) where T : Wireable, IViewElement
        {
            // Return values are ignored here, so unrecognised attributes are skipped silently.
            if (_xmlReader.MoveToFirstAttribute())
            {
                do
                {
                    ParseWireableViewModelAttribute(wireable, policy);
                } while (_xmlReader.MoveToNextAttribute());
            }
            _xmlReader.MoveToElement();
        }

        /// <summary>
        /// Used to parse an attribute of a <c>Wireable</c>(<c>Node</c> or <c>Wire</c>).
        /// </summary>
        /// <param name="wireable">the wireable to parse attributes into; must be able to set hicks</param>
        /// <param name="policy">how to handle terminals specified in the attributes and without children elements</param>
        /// <returns>Whether the element was handled</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "wireable", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Wireable", Justification = "TODO")]
        protected bool ParseWireableViewModelAttribute<T>(T wireable, TerminalParsingPolicy policy) where T : Wireable, IViewElement
        {
            // Wireable attributes are tried before view attributes, so a name both understand goes
            // to the wireable handler.
            if (ParseWireableAttribute(wireable, policy))
                return true;
            if (ParseViewElementAttribute(wireable))
                return true;
            return false;
        }

        /// <summary>
        /// Used to parse the attributes of a <c>Connectable</c>(<c>Wireable</c> or <c>Label</c>).
        /// </summary>
        /// <param name="connectable">The connectable to parse attributes into.</param>
        protected bool ParseConnectableAttribute(Connectable connectable)
        {
            if (ParseElementAttribute(connectable))
                return true;
            // Upper-case ID is not an identifier; it is recorded as an unknown name and reported
            // as unhandled, and only the exact spelling Id sets the identifier.
            if (_xmlReader.LocalName.Equals("ID"))
            {
                Result.ExtendedData.ReportUnknownName(connectable, _xmlReader.LocalName, _xmlReader.Value);
                return false;
            }
            else if (_xmlReader.LocalName.Equals("Id"))
            {
                try
                {
                    // A bad Id leaves the identifier unchanged but still counts as handled, so it
                    // is not also recorded as an unknown name.
                    connectable.Identifier = ParseIdentifier(_xmlReader.Value);
                }
                catch (InvalidTokenException invalidTokenException)
                {
                    connectable.ReportError("FileFormat", ParserErrorResources.FileFormat_IdentifierInvalid_WithError, invalidTokenException.Message);
                    Result.ExtendedData.ReportBadValue(connectable, _xmlReader.LocalName, _xmlReader.Value);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Used to parse the attributes of a <c>Wireable</c>(<c>Node</c> or <c>Wire</c>).
        /// </summary>
        /// <param name="wireable">The wireable to parse attributes into.</param>
        /// <param name="policy">How to handle terminals specified in the attributes and without children elements.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "wireable", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Wireable", Justification = "TODO")]
        protected bool ParseWireableAttribute(Wireable wireable, TerminalParsingPolicy policy)
        {
            if (ParseConnectableAttribute(wireable))
                return true;
            if (_xmlReader.LocalName.Equals("Terminals"))
            {
                try
                {
                    // One malformed entry throws and skips the whole list, but connections applied
                    // before the failure stay in place.
                    List<TerminalConnection> terminalConnections = ParseTerminalConnections(_xmlReader.Value);

                    foreach (TerminalConnection terminalConnection in terminalConnections)
                    {
                        WireableTerminal terminal = null;

                        // Terminals already on the wireable are reused; new ones are created only
                        // under the Create policy, and otherwise each missing id adds an error
                        // message.
                        if (wireable.TryGetWireableTerminal(terminalConnection.TerminalId, out terminal) == false)
                        {
                            // is a specific hint to auto create being used?
                            if (policy == TerminalParsingPolicy.Create)
                            {
                                terminal = MakeTerminal(wireable, terminalConnection.TerminalId);
                            }
                            else
                            {
                                Message message = wireable.ReportError("FileFormat", ParserErrorResources.FileFormat_WireableTerminalMissing, terminalConnection.TerminalId);
                                Result.Messages.Add(message);
                            }
                        }

                        // WUW_TermID shouldn't wire
                        if (terminal != null && !String.IsNullOrEmpty(terminalConnection.WireId))
                        {
                            PrepareWireableTerminal(terminalConnection.WireId, terminal);
                        }
                    }
                }
                catch (InvalidTokenException invalidTokenException)
                {
                    Result.ExtendedData.ReportBadValue(wireable, _xmlReader.LocalName, _xmlReader.Value);

                    wireable.ReportError("FileFormat", ParserErrorResources.FileFormat_WireableTerminalsIncorrect, invalidTokenException.Message);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Splits the string value into a list of terminal connection pairs.
        /// </summary>
        /// <param name="terminalConnectionText">Data in the form of {terminal identifier [=wire identifier]} (, terminal identifier [=wire identifier]}*</param>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        protected List<TerminalConnection> ParseTerminalConnections(string terminalConnectionText)
        {
            // The text has the form "t1=w1, t2, t3=w3": entries separated by commas, each with an
            // optional =wire id.
            using (MixedInlineTokenizer tokenizer = new MixedInlineTokenizer(terminalConnectionText))
            {
                List<TerminalConnection> terminalConnections = new List<TerminalConnection>();

                while (true)
                {
                    // At least one entry is always read, so empty text throws on the first
                    // identifier instead of giving an empty list.
                    terminalConnections.Add(ParseTerminalConnection(tokenizer));
                    InlineToken commaOrEndToken = tokenizer.PeekToken();
                    if (commaOrEndToken.TokenType == InlineTokenType.EndOfStream)
                    {
                        return terminalConnections;
                    }

                    // Any token other than a comma or end of input after an entry, such as "t1
                    // t2", falls out of the loop to the "expected comma" error.
                    if (commaOrEndToken.TokenType != InlineTokenType.Comma)
                        break;
                    tokenizer.EatToken();
                }

                throw new InvalidTokenException("expected comma");
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        TerminalConnection ParseTerminalConnection(MixedInlineTokenizer tokenizer)
        {
            InlineToken terminalNameToken = tokenizer.ReadToken();
            // Identifier checks accept the literals true and false as well, so those words can be
            // used as terminal or wire ids.
            if (!IsValidConnectableIdentifier(terminalNameToken))
                throw new InvalidTokenException("expected identifier");

            InlineToken wireNameToken;
            if (tokenizer.PeekToken().TokenType == InlineTokenType.Equals)
            {
                tokenizer.EatToken();

                wireNameToken = tokenizer.ReadToken();
                if (!IsValidConnectableIdentifier(wireNameToken))
                    throw new InvalidTokenException("expected identifier");

                return new TerminalConnection { TerminalId = terminalNameToken.Text, WireId = wireNameToken.Text };
            }
            else
            {
                // An empty WireId, not null, marks a terminal with no wire, which is what the
                // String.IsNullOrEmpty check in ParseWireableAttribute tests for.
                return new TerminalConnection { TerminalId = terminalNameToken.Text, WireId = string.Empty };
            }
        }

        /// <summary>
        /// Used to parse the attributes of an <c>IViewModelElement</c>.
        /// </summary>
        /// <param name="viewElement">the model element to parse attributes into</param>
        protected bool ParseViewElementAttribute(IViewElement viewElement)
        {
            // X and Left are aliases, as are Y and Top; when both appear, the later attribute
            // wins.
            if (_xmlReader.LocalName.Equals("Left") || _xmlReader.LocalName.Equals("X"))
            {
                double left;
                // Invariant culture keeps "1.5" meaning one and a half whatever the machine's
                // locale, and NumberStyles.Float allows a sign, exponent and surrounding spaces
                // but no thousands separators.
                if (double.TryParse(_xmlReader.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out left))
                {
                    viewElement.Left = left;
                }
                else
                {
                    // A bad value leaves the old coordinate in place; the error goes on the
                    // logical model, which is cast to Content for bad-value tracking.
                    viewElement.LogicalModel.ReportError("FileFormat", ParserErrorResources.FileFormat_PositionIncorrect);
                    Result.ExtendedData.ReportBadValue((Content)viewElement.LogicalModel, _xmlReader.LocalName, _xmlReader.Value);
                }
                return true;
            }
            if (_xmlReader.LocalName.Equals("Top") || _xmlReader.LocalName.Equals("Y"))
            {
                double top;
                if (double.TryParse(_xmlReader.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out top))
                {
                    viewElement.Top = top;
                }
                else
                {
                    viewElement.LogicalModel.ReportError("FileFormat", ParserErrorResources.FileFormat_VerticalPositionIncorrect);
                    Result.ExtendedData.ReportBadValue((Content)viewElement.LogicalModel, _xmlReader.LocalName, _xmlReader.Value);
                }
                return true;
            }
            if (_xmlReader.LocalName.Equals("Width"))
            {
                double width;
                if (double.TryParse(_xmlReader.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out width))
                {
                    viewElement.Width = width;
                }
                else
                {
                    viewElement.LogicalModel.ReportError("FileFormat", ParserErrorResources.FileFormat_WidthIncorrect);
                    Result.ExtendedData.ReportBadValue((Content)viewElement.LogicalModel, _xmlReader.LocalName, _xmlReader.Value);
                }
                return true;
            }
            if (_xmlReader.LocalName.Equals("Height"))
            {
                double height;
                if (double.TryParse(_xmlReader.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out height))
                {
                    viewElement.Height = height;
                }
                else
                {
                    viewElement.LogicalModel.ReportError("FileFormat", ParserErrorResources.FileFormat_HeightIncorrect);
                    Result.ExtendedData.ReportBadValue((Content)viewElement.LogicalModel, _xmlReader.LocalName, _xmlReader.Value);
                }
                return true;
            }
            // TopLeft, Size and Bounds set several properties together and can overwrite Left,
            // Top, Width and Height set earlier, so attribute order decides the result.
            if (_xmlReader.LocalName.Equals("TopLeft"))
            {
                Point p = new Point();
                if (XmlModelParserHelpers.TryParsePointXml(_xmlReader.Value, out p))
                {
                    viewElement.Left = p.X;
                    viewElement.Top = p.Y;
                }
                else
                {
                    viewElement.LogicalModel.ReportError("FileFormat", ParserErrorResources.FileFormat_LocationIncorrect);
                    Result.ExtendedData.ReportBadValue((Content)viewElement.LogicalModel, _xmlReader.LocalName, _xmlReader.Value);
                }
                return true;
            }
            if (_xmlReader.LocalName.Equals("Size"))
            {
                Size s = new Size();
                if (XmlModelParserHelpers.TryParseSizeXml(_xmlReader.Value, out s))
                {
                    viewElement.Width = s.Width;
                    viewElement.Height = s.Height;
                }
                else
                {
                    viewElement.LogicalModel.ReportError("FileFormat", ParserErrorResources.FileFormat_DimensionsIncorrect);
                    Result.ExtendedData.ReportBadValue((Content)viewElement.LogicalModel, _xmlReader.LocalName, _xmlReader.Value);
                }
                return true;
            }
            if (_xmlReader.LocalName.Equals("Bounds"))
            {
                Rect r = new Rect();
                if (XmlModelParserHelpers.TryParseRectXml(_xmlReader.Value, out r))
                {
                    viewElement.Left = r.Left;
                    viewElement.Top = r.Top;
                    viewElement.Width = r.Width;
                    viewElement.Height = r.Height;
                }
                else
                {
                    viewElement.LogicalModel.ReportError("FileFormat", ParserErrorResources.FileFormat_BoundsIncorrect);
                    Result.ExtendedData.ReportBadValue((Content)viewElement.LogicalModel, _xmlReader.LocalName, _xmlReader.Value);
                }
                return true;
            }
            // Template is stored as given; any other name returns false so the caller can report
            // or try it elsewhere.
            if (_xmlReader.LocalName.Equals("Template"))
            {
                viewElement.Template = _xmlReader.Value;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Used to parse the attributes of a growable node.
        /// </summary>
        /// <param name="growNode">the node to parse attributes into; must support setting VerticalChunkCount</param>
        protected void ParseVerticalGrowNodeAttributes<T>(T growNode) where T : Node, IVerticalGrowNode
        {
            // Chunk-count attributes are applied first, then every attribute is walked again as
            // ordinary node attributes, so the chunk count is in place before position and size
            // are set.
            if (_xmlReader.MoveToFirstAttribute())
            {
                do
                {
                    ParseVerticalGrowNodeAttribute(growNode);
                } while (_xmlReader.MoveToNextAttribute());
            }
            ParseNodeAttributes(growNode, TerminalParsingPolicy.FindExisting);
            // The whole element, children included, is skipped, so a growable node cannot have
            // child elements parsed.
            _xmlReader.SkipToEnd();
        }

        /// <summary>
        /// Used to parse the attributes of a growable node.
        /// </summary>
        /// <param name="growNode">the node to parse attribute into; must support setting VerticalChunkCount</param>
        /// <returns>Whether the node was handled</returns>
        protected bool ParseVerticalGrowNodeAttribute<T>(T growNode) where T : Node, IVerticalGrowNode
        {
            // VerticalChunkCount and ChunkCount are aliases; the count is applied by growing from
            // the bottom edge.
            if (_xmlReader.LocalName.Equals("VerticalChunkCount") || _xmlReader.LocalName.Equals("ChunkCount"))
            {
                int chunkCount;
                if (int.TryParse(_xmlReader.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out chunkCount))
                {
                    // Any value int.TryParse accepts, zero and negative numbers included, goes to
                    // SetVerticalChunkCount without a range check here.
                    growNode.SetVerticalChunkCount(chunkCount, GrowNodeResizeDirection.Bottom);
                }
                else
                {
                    // An error can only be reported when the node is also Content; otherwise a bad
                    // count is ignored but still counts as handled.
                    Content content = growNode as Content;
                    if (content != null)
                    {
                        content.ReportError("FileFormat", ParserErrorResources.FileFormat_ChunkCountMissingOrIncorrect);
                        Result.ExtendedData.ReportBadValue(content, _xmlReader.LocalName, _xmlReader.Value);
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Used to parse a terminal's children elements and attributes.
        /// </summary>
        /// <typeparam name="TTerminalType">the type of terminal being parsed, must support attribute IDs</typeparam>
        /// <param name="name">the name of the element being parsed</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Wireable", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "Reuse")]
        protected TTerminalType ParseWireableTerminal<TTerminalType>(string name) where TTerminalType : WireableTerminal, new()
        {
            // Forwards with the flag set to true; the overload that takes the flag is not in this
            // file.
            return ParseWireableTerminal<TTerminalType>(name, true);
        }

        // terminals are always a little odd

        // they are expected to end by the caller system always, if there are children to consume then either
        // the terminal is moved to, or wires as descendants are parsed and the terminal is scanned for in the expected place
        // if the parser does not wire it, the caller can handle that condition as appropriate for the model, even if the model
        // was made to 'know' there should be a terminal there

        /// <summary>
        /// This method parses a terminal's attributes.
        /// </summary>
        /// <param name="terminal">The terminal to parse the attributes into.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Wireable", Justification = "TODO")]
        protected void ParseWireableTerminalAttributes(WireableTerminal terminal)
        {
            if (_xmlReader.MoveToFirstAttribute())
            {
                do
                {
                    // Unlike the wireable walk, any terminal attribute that goes unhandled is
                    // recorded as an unknown name so it is not lost.
                    if (!ParseWireableTerminalAttribute(terminal))
                    {
                        Result.ExtendedData.ReportUnknownName(terminal, _xmlReader.LocalName, _xmlReader.Value);
                    }
                } while (_xmlReader.MoveToNextAttribute());
            }
            _xmlReader.MoveToElement();
        }

        /// <summary>
        /// This method parses a terminal's attribute.
        /// </summary>
        /// <param name="terminal">The terminal to parse the attribute into.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Wireable", Justification = "TODO")]
        protected bool ParseWireableTerminalAttribute(WireableTerminal terminal)
        {
            // A Description attribute is counted as handled but only kept as an unknown name, so
            // it is not applied to the terminal.
            if (_xmlReader.LocalName.Equals("Description"))
            {
                // support undocumented legacy storing of descriptions as XML attributes
                Result.ExtendedData.ReportUnknownName(terminal, _xmlReader.LocalName, _xmlReader.Value);
                return true;
            }
            else if (_xmlReader.LocalName.Equals("Id"))
            {
                try
                {
                    terminal.Identifier = ParseIdentifier(_xmlReader.Value);
                }
                catch (InvalidTokenException invalidTokenException)
                {
                    terminal.ReportError("FileFormat", ParserErrorResources.FileFormat_IdentifierInvalid_WithError, invalidTokenException.Message);
                    Result.ExtendedData.ReportBadValue(terminal, _xmlReader.LocalName, _xmlReader.Value);
                }
                return true;
            }
            else if (_xmlReader.LocalName.Equals("Name"))
            {
                terminal.Name = _xmlReader.Value;
                return true;
            }
            else if (_xmlReader.LocalName.Equals("DataType"))
            {
                // DataType is converted with no catch, so a conversion failure is not turned into
                // a file-format error here.
                terminal.DataType = ParseDataType(_xmlReader.Value);
                return true;
            }
            else if (_xmlReader.LocalName.Equals("Direction"))
            {
                try
                {
                    // Direction names are matched without regard to case; an unknown name keeps
                    // the current direction and reports an error.
                    terminal.Direction = (Direction)Enum.Parse(typeof(Direction), _xmlReader.Value, true);
                }
                catch (ArgumentException)
                {
                    terminal.ReportError("FileFormat", ParserErrorResources.FileFormat_TerminalDirectionIncorrect);
                    Result.ExtendedData.ReportBadValue(terminal, _xmlReader.LocalName, _xmlReader.Value);
                }
                return true;
            }
            else if (_xmlReader.LocalName.Equals("Wire"))
            {
                try
                {
                    // The wire id must be a single identifier token; anything else is reported and
                    // the terminal stays unwired.
                    string newWireId = ParseIdentifier(_xmlReader.Value);

                    PrepareWireableTerminal(newWireId, terminal);
                }
                catch (InvalidTokenException invalidTokenException)
                {
                    terminal.ReportError("FileFormat", ParserErrorResources.FileFormat_IdentifierInvalid_WithError, invalidTokenException.Message);
                    Result.ExtendedData.ReportBadValue(terminal, _xmlReader.LocalName, _xmlReader.Value);
                }

                return true;
            }
            else if (_xmlReader.LocalName.Equals("Hotspot"))
            {
                Point p = new Point();
                if (XmlModelParserHelpers.TryParsePointXml(_xmlReader.Value, out p))
                {
                    terminal.RelativeHotspotX = p.X;
                    terminal.RelativeHotspotY = p.Y;
                }
                else
                {
                    terminal.ReportError("FileFormat", ParserErrorResources.FileFormat_HotSpotPositionIncorrect);
                    // This uses the qualified name of the attribute, where the other bad-value
                    // reports use the local name.
                    Result.ExtendedData.ReportBadValue(terminal, _xmlReader.Name, _xmlReader.Value);
                }
                return true;
            }
            else if (ParseViewElementAttribute(terminal))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Parses a wire
        /// </summary>
        /// <typeparam name="TWireType">the type of wire being parsed, must support parameterless constructor</typeparam>
        /// <param name="name">the name of the element being parsed</param>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "Reuse")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "name", Justification = "TODO")]
        protected TWireType ParseWire<TWireType>(string name) where TWireType : Wire, new()
        {
            // construct an empty wire of the provided type
            TWireType wire = new TWireType();

            List<WireDescriptionOperation> joints = new List<WireDescriptionOperation>();
            // MoveToNextAttribute from the element starts at the first attribute, so no separate
            // MoveToFirstAttribute is needed.
            while (_xmlReader.MoveToNextAttribute())
            {
                if (!ParseConnectableAttribute(wire))
                {
                    if (_xmlReader.LocalName.Equals("Joints"))
                    {
                        try
                        {
                            // A bad joint list leaves the joint list empty, so the wire is still
                            // prepared, with no route.
                            joints = ParseJoints(_xmlReader.Value);
                        }
                        catch (InvalidTokenException invalidTokenException)
                        {
                            wire.ReportError("FileFormat", ParserErrorResources.FileFormat_WireJointListIncorrect, invalidTokenException.Message);
                            Result.ExtendedData.ReportBadValue(wire, _xmlReader.LocalName, _xmlReader.Value);
                        }
                    }
                }
            }

            // The wire is prepared before the element is skipped, even when Id or Joints were
            // rejected.
            PrepareWire(wire, joints);

            _xmlReader.MoveToElement();
            // Child elements of a wire are never read; the reader ends on the wire's end.
            _xmlReader.SkipToEnd();

            return wire;
        }

        /// <summary>
        /// Parses a wire's joints.
        /// </summary>
        /// <param name="value">Data in the form of {action}*</param>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:Disposeobjectsbeforelosingscope", Justification = "Notsurewhyrulethinkstokenizerisnotdisposed")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        public static List<WireDescriptionOperation> ParseJoints(string value)
        {
            // Null or empty input is an error, but text made only of whitespace gives an empty
            // list, because end of input comes first.
            if (String.IsNullOrEmpty(value))
                throw new InvalidTokenException("joints cannot be empty");

            using (MixedInlineTokenizer tokenizer = new MixedInlineTokenizer(value))
            {
                List<WireDescriptionOperation> joints = new List<WireDescriptionOperation>();

                while (true)
                {
                    InlineToken opToken = tokenizer.ReadToken();
                    if (opToken.TokenType == InlineTokenType.EndOfStream)
                        return joints;
                    // Joints are a run of operations with no separator, such as
                    // "M(10,20)h(5)v(-3)N(d1:t2)B(1)".
                    if (opToken.TokenType != InlineTokenType.Identifier)
                        throw new InvalidTokenException("expected action identifier");

                    // Only the first character of the identifier picks the operation, so a name
                    // like "Hx" is read as H; the matching is case sensitive.
                    switch (opToken.Text[0])
                    {
                        // Upper-case H and V take an absolute coordinate, and lower-case h and v a
                        // relative offset; each takes one number in parentheses.
                        case 'H':
                            tokenizer.EatToken(InlineTokenType.ParenthesisBegin);
                            InlineToken v0Token = tokenizer.ReadToken();
                            if (!IsNumberToken(v0Token))
                                throw new InvalidTokenException("expected number after 'H'");
                            tokenizer.EatToken(InlineTokenType.ParenthesisEnd);
                            // The number is parsed again from the token text with invariant
                            // culture; the token type check only says it is numeric.
                            double v0 = double.Parse(v0Token.Text, CultureInfo.InvariantCulture);
                            joints.Add(new WireDescriptionOperation(WireDescriptionOpcode.AbsoluteHorizontalMove, v0));
                            break;
                        case 'V':
                            tokenizer.EatToken(InlineTokenType.ParenthesisBegin);
                            InlineToken v1Token = tokenizer.ReadToken();
                            if (!IsNumberToken(v1Token))
                                throw new InvalidTokenException("expected number after 'V'");
                            tokenizer.EatToken(InlineTokenType.ParenthesisEnd);
                            double v1 = double.Parse(v1Token.Text, CultureInfo.InvariantCulture);
                            joints.Add(new WireDescriptionOperation(WireDescriptionOpcode.AbsoluteVerticalMove, v1));
                            break;
                        case 'h':
                            tokenizer.EatToken(InlineTokenType.ParenthesisBegin);
                            InlineToken v2Token = tokenizer.ReadToken();
                            if (!IsNumberToken(v2Token))
                                throw new InvalidTokenException("expected number after 'h'");
                            tokenizer.EatToken(InlineTokenType.ParenthesisEnd);
                            double v2 = double.Parse(v2Token.Text, CultureInfo.InvariantCulture);
                            joints.Add(new WireDescriptionOperation(WireDescriptionOpcode.RelativeHorizontalMove, v2));
                            break;
                        case 'v':
                            tokenizer.EatToken(InlineTokenType.ParenthesisBegin);
                            InlineToken v3Token = tokenizer.ReadToken();
                            if (!IsNumberToken(v3Token))
                                throw new InvalidTokenException("expected number after 'v'");
                            tokenizer.EatToken(InlineTokenType.ParenthesisEnd);
                            double v3 = double.Parse(v3Token.Text, CultureInfo.InvariantCulture);
                            joints.Add(new WireDescriptionOperation(WireDescriptionOpcode.RelativeVerticalMove, v3));
                            break;
                        // Upper-case M moves to an absolute point and lower-case m by a relative
                        // offset; each takes two numbers separated by a comma, such as M(10,20).
                        case 'M':
                            tokenizer.EatToken(InlineTokenType.ParenthesisBegin);
                            InlineToken v4XToken = tokenizer.ReadToken();
                            tokenizer.EatToken(InlineTokenType.Comma);
                            InlineToken v4YToken = tokenizer.ReadToken();
                            tokenizer.EatToken(InlineTokenType.ParenthesisEnd);
                            // Both coordinates are checked only after the closing parenthesis has
                            // been read, so a structural error is reported by the tokenizer first.
                            if (!(IsNumberToken(v4XToken) && IsNumberToken(v4YToken)))
                                throw new InvalidTokenException("expected number after 'M'");
                            double v4X = double.Parse(v4XToken.Text, CultureInfo.InvariantCulture);
                            double v4Y = double.Parse(v4YToken.Text, CultureInfo.InvariantCulture);
                            joints.Add(new WireDescriptionOperation(WireDescriptionOpcode.AbsoluteMove, v4X, v4Y));
                            break;
                        case 'm':
                            tokenizer.EatToken(InlineTokenType.ParenthesisBegin);
                            InlineToken v5XToken = tokenizer.ReadToken();
                            tokenizer.EatToken(InlineTokenType.Comma);
                            InlineToken v5YToken = tokenizer.ReadToken();
                            tokenizer.EatToken(InlineTokenType.ParenthesisEnd);
                            if (!(IsNumberToken(v5XToken) && IsNumberToken(v5YToken)))
                                throw new InvalidTokenException("expected number after 'm'");
                            double v5X = double.Parse(v5XToken.Text, CultureInfo.InvariantCulture);
                            double v5Y = double.Parse(v5YToken.Text, CultureInfo.InvariantCulture);
                            joints.Add(new WireDescriptionOperation(WireDescriptionOpcode.RelativeMove, v5X, v5Y));
                            break;
                        // N names an endpoint as two identifiers separated by a colon, such as
                        // N(d1:t2).
                        case 'N':
                            tokenizer.EatToken(InlineTokenType.ParenthesisBegin);
                            InlineToken diagramToken = tokenizer.ReadToken();
                            tokenizer.EatToken(InlineTokenType.Colon);
                            InlineToken terminalToken = tokenizer.ReadToken();
                            tokenizer.EatToken(InlineTokenType.ParenthesisEnd);
                            if (!IsValidConnectableIdentifier(diagramToken) || !IsValidConnectableIdentifier(terminalToken))
                                throw new InvalidTokenException("expected identifiers");
                            joints.Add(new WireDescriptionOperation(diagramToken.Text, terminalToken.Text));
                            break;
                        // B takes one number, which is parsed as an int, so a value written as a
                        // decimal, such as "1.5", produces an invalid-token error.
                        case 'B':
                            tokenizer.EatToken(InlineTokenType.ParenthesisBegin);
                            InlineToken intToken = tokenizer.ReadToken();
                            tokenizer.EatToken(InlineTokenType.ParenthesisEnd);
                            if (!IsNumberToken(intToken))
                                throw new InvalidTokenException("expected integer");
                            int arg6;
                            if (!int.TryParse(intToken.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out arg6))
                                throw new InvalidTokenException("expected integer");
                            joints.Add(new WireDescriptionOperation(arg6));
                            break;
                        default:
                            throw new InvalidTokenException("unknown joint operation");
                    }
                }
            }
        }

        /// <summary>
        /// Literal types that count as numbers; Text is later handed to double.Parse or int.Parse.
        /// </summary>
        private static bool IsNumberToken(InlineToken token)
        {
            switch (token.TokenType)
            {
                case InlineTokenType.LiteralHexInteger:
                case InlineTokenType.LiteralInteger:
                case InlineTokenType.LiteralLong:
                case InlineTokenType.LiteralDouble:
                case InlineTokenType.LiteralFloat:
                case InlineTokenType.LiteralShort:
                    return true;
                // These cases are listed for completeness; they end in the same false result as
                // the default case.
                case InlineTokenType.Invalid:
                case InlineTokenType.AngleBracketBegin:
                case InlineTokenType.AngleBracketEnd:
                case InlineTokenType.Backquote:
                case InlineTokenType.Colon:
                case InlineTokenType.Comma:
                case InlineTokenType.CurlyBracketBegin:
                case InlineTokenType.CurlyBracketEnd:
                case InlineTokenType.EndOfStream:
                case InlineTokenType.Equals:
                case InlineTokenType.Identifier:
                case InlineTokenType.LiteralCharacter:
                case InlineTokenType.LiteralFalse:
                case InlineTokenType.SquareBracketBegin:
                case InlineTokenType.SquareBracketEnd:
                default:
                    return false;
            }
        }

        private static WireableTerminal MakeTerminal(Wireable wireable, string terminalId)
        {
            // The created terminal is cast to WireableTerminal and added to the wireable's
            // terminal list, so later lookups find it.
            WireableTerminal terminal = (WireableTerminal)wireable.CreateTerminal(terminalId);
            wireable.Terminals.Add(terminal);
            return terminal;
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        protected IDataType ParseDataType(string value)
        {
            return MixedInlineConverter.ToDataType(value);
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        protected string ParseIdentifier(string text)
        {
            // Null and empty ids are rejected outright so that every identifier has a token.
            if (string.IsNullOrEmpty(text))
                throw new InvalidTokenException("empty identifier");

            using (MixedInlineTokenizer tokenizer = new MixedInlineTokenizer(text))
            {
                InlineToken token = tokenizer.ReadToken();
                if (IsValidConnectableIdentifier(token) == false)
                    throw new InvalidTokenException("expected an identifier");
                
                // not expecting more than one token
                if (tokenizer.PeekTokenType() != InlineTokenType.EndOfStream)
                    throw new InvalidTokenException("expected a single identifier");

                return token.Text;
            }
        }

        /// <summary>
        /// The literals true and false come out of the tokenizer as literal tokens, so they are
        /// accepted here alongside ordinary identifiers.
        /// </summary>
        private static bool IsValidConnectableIdentifier(InlineToken token)
        {
            return token.TokenType == InlineTokenType.LiteralFalse ||
                   token.TokenType == InlineTokenType.LiteralTrue ||
                   token.TokenType == InlineTokenType.Identifier;
        }
    }
}
