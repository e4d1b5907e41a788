/*
 * Turns the XML form of a LabVIEW virtual instrument into an in-memory model, element by element,
 * using a streaming XmlReader. The constructor builds two lookup tables that map element local
 * names to small parsing delegates: one for any element that may be the root of a parse, and one
 * for elements that may sit on a diagram. OnParse caches the reader, looks up the current element
 * and stores what the delegate returns as the result's root. Each delegate reads its element's
 * attributes and then its children, and calls back into the tables for nested diagram content.
 * Elements from other registered XML namespaces go to parsers obtained from the composition host,
 * and their results are merged into this one. Many steps map older file layouts, identifiers and
 * type names onto the current model, and some of them depend on the source version found while
 * parsing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Modeling.Persistence;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.LabVIEW.VI.Modeling;
using System.Xml;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;
using System.Globalization;
using NationalInstruments.SourceModel.Modeling.Parsing;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using System.Windows.Markup;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows;
using NationalInstruments.SourceModel.Naming;
using QualifiedName = NationalInstruments.SourceModel.Naming.QualifiedName;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.CoreRuntime;
using NationalInstruments.LabVIEW.Design;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Implementation of <see cref="IModelParser"/> for LabVIEW virtual instruments.
    /// </summary>
    [Export(typeof(IModelParser))]
    [ExportMetadata("ParserNamespace", VirtualInstrumentGenerator.SchemaUri)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
    public class VirtualInstrumentParser : XmlModelParser
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public VirtualInstrumentParser()
            : base()
        {
            // Root-level table: every element name that OnParse accepts as the top of a parse. It
            // holds the whole-document and section parsers, such as the VI, data items, panels,
            // diagram and case frames, plus every diagram child added below.
            _allParsers = new Dictionary<string, SingleElementParser>();
            _allParsers.Add("VirtualInstrument", new SingleElementParser(ParseVirtualInstrument));
            _allParsers.Add("DataItem", new SingleElementParser(ParseDataItem));
            _allParsers.Add("InterruptsToListenForDataItem", new SingleElementParser(ParseInterruptsToListenForDataItem));
            _allParsers.Add("FrontPanel", new SingleElementParser(ParseFrontPanel));
            _allParsers.Add("BlockDiagram", new SingleElementParser(ParseBlockDiagram));
            _allParsers.Add("Icon", new SingleElementParser(ParseIcon));
            // Case frames can be parsed on their own as a root element, outside any structure,
            // using the same generic frame parser that ParseCaseStructureCore uses for its ".Case"
            // children.
            _allParsers.Add("NoStructure.Case", new SingleElementParser(ParseCaseStructureCase<CaseDiagram>));
            _allParsers.Add("NoStructure.ConfigurableCase", new SingleElementParser(ParseCaseStructureCase<ConfigurableCaseDiagram>));
            _allParsers.Add("FlatSequence.Frame", new SingleElementParser(ParseFlatSequenceFrame));
            // Diagram children are added to the root table as well, so that a single node, loop or
            // wire element can also be parsed as the root.
            InitializeDiagramChildParsers(_allParsers);

            // A second table holds only the diagram-child parsers. IsDiagramChild and
            // ParseDiagramChild use it so that names like VirtualInstrument or FrontPanel are
            // never treated as diagram content.
            _diagramChildParser = new Dictionary<string, SingleElementParser>();
            InitializeDiagramChildParsers(_diagramChildParser);
        }

        /// <summary>
        /// Composition host, supplied by MEF import. It creates the VI and XAML element instances,
        /// supplies exported services, answers CheckAccess and lists the other registered model
        /// parsers. Most parsing paths dereference it without a null check.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Sets up a redirector that's used when a VI isn't within a project.
        /// There is a default one, the one that accounts for this is the project's latch redirector.
        /// </summary>
        [Import(AllowDefault = true)]
        public IProjectImportDependencyRedirector ProjectImportDependencyRedirector { get; set; }

        /// <summary>
        /// The options are kept in a field before the base class is initialized.
        /// ParseVirtualInstrument and the version checks read _options.Name and
        /// _options.SourceFileVersion later in the parse.
        /// </summary>
        public override void Initialize(object o, ModelParserOptions options)
        {
            _options = options;

            base.Initialize(o, options);
        }

        private void InitializeDiagramChildParsers(Dictionary<string, SingleElementParser> handlers)
        {
            // The three case-structure variants share one generic parser and differ only in the
            // element prefix and the frame type they create.
            handlers.Add("CaseStructure", new SingleElementParser(ParseCaseStructure));
            handlers.Add("ConfigurableCaseStructure", new SingleElementParser(ParseConfigurableCaseStructure));
            handlers.Add("ConfigurableFlatCaseStructure", new SingleElementParser(ParseConfigurableFlatCaseStructure));
            handlers.Add("ForLoop", new SingleElementParser(ParseForLoop));
            handlers.Add("WhileLoop", new SingleElementParser(ParseWhileLoop));
            handlers.Add("ConfigurableWhileLoop", new SingleElementParser(ParseConfigurableWhileLoop));
            handlers.Add("FlatSequence", new SingleElementParser(ParseFlatSequence));

            // Data accessors reference a data item by name; see ParseDataAccessor for the legacy
            // fallback used when the name is missing.
            handlers.Add("DataAccessor", new SingleElementParser(ParseDataAccessor));

            handlers.Add("Literal", new SingleElementParser(ParseLiteral));

            handlers.Add("Wire", new SingleElementParser(ParseWire));

            handlers.Add("MethodCall", new SingleElementParser(ParseMethodCall));
            // ParseNode<T> handles nodes that have nothing but standard node attributes. It
            // creates T, reads those attributes and passes over the rest of the element.
            handlers.Add("WaitMs", new SingleElementParser(ParseNode<WaitMs>));
            handlers.Add("ConfigurableMethodCall", new SingleElementParser(ParseConfigurableMethodCall));
            handlers.Add("PairedConfigurableMethodCall", new SingleElementParser(ParsePairedConfigurableMethodCall));
            handlers.Add("SequenceNode", new SingleElementParser(ParseSequenceNode));

            handlers.Add("ConfigurableMegaAccessor", new SingleElementParser(ParseConfigurableMegaAccessor));
            handlers.Add("ConfigurableWaitFor", new SingleElementParser(ParseConfigurableWaitFor));

            handlers.Add("ConfigurableGlobal", new SingleElementParser(ParseConfigurableGlobal));
            handlers.Add("StartBlock", new SingleElementParser(ParseStartBlock));

            // Conversion and cast nodes carry no extra attributes, so the plain generic node
            // parser is enough.
            handlers.Add("ArrayToMatrix", new SingleElementParser(ParseNode<ArrayToMatrix>));
            handlers.Add("MatrixToArray", new SingleElementParser(ParseNode<MatrixToArray>));
            handlers.Add("ToMoreSpecificClass", new SingleElementParser(ParseNode<ToMoreSpecificClass>));

            // Array nodes fall into three groups. Rank-adaptive grow nodes read both Rank and the
            // vertical-grow attributes. Vertical-grow nodes read only the grow attributes.
            // DeleteFromArray and ArraySubset read only Rank. BuildArray gets its own parser for
            // its ConcatenateInputs flag.
            handlers.Add("ArrayIndex", new SingleElementParser(ParseRankAdaptiveVerticalGrowNode<ArrayIndex>));
            handlers.Add("ReplaceArraySubset", new SingleElementParser(ParseRankAdaptiveVerticalGrowNode<ReplaceArraySubset>));
            handlers.Add("InsertIntoArray", new SingleElementParser(ParseRankAdaptiveVerticalGrowNode<InsertIntoArray>));
            handlers.Add("InitializeArray", new SingleElementParser(ParseVerticalGrowNode<InitializeArray>));
            handlers.Add("BuildArray", new SingleElementParser(ParseBuildArray));
            handlers.Add("ReshapeArray", new SingleElementParser(ParseVerticalGrowNode<ReshapeArray>));
            handlers.Add("InterleaveArray", new SingleElementParser(ParseVerticalGrowNode<InterleaveArray>));

            handlers.Add("DecimateArray", new SingleElementParser(ParseVerticalGrowNode<DecimateArray>));

            handlers.Add("DeleteFromArray", new SingleElementParser(ParseRankAdaptiveNode<DeleteFromArray>));
            handlers.Add("ArraySubset", new SingleElementParser(ParseRankAdaptiveNode<ArraySubset>));

            handlers.Add("ArrayLiteral", new SingleElementParser(ParseArrayLiteral));

            // Bundle and Unbundle, like the string nodes below, grow vertically and so go through
            // the grow-node path that remaps terminal IDs written by old files.
            handlers.Add("Bundle", new SingleElementParser(ParseVerticalGrowNode<Bundle>));
            handlers.Add("Unbundle", new SingleElementParser(ParseVerticalGrowNode<Unbundle>));

            handlers.Add("FormatIntoString", new SingleElementParser(ParseVerticalGrowNode<FormatIntoString>));
            handlers.Add("ScanFromString", new SingleElementParser(ParseVerticalGrowNode<ScanFromString>));
            handlers.Add("ScanValue", new SingleElementParser(ParseNode<ScanValue>));
            handlers.Add("ConcatenateStrings", new SingleElementParser(ParseVerticalGrowNode<ConcatenateStrings>));

            handlers.Add("Comment", new SingleElementParser(ParseComment));

            // Comparison nodes read a ComparisonMode attribute. When it is missing and the file is
            // older than a fixed version, the mode defaults to comparing aggregates.
            handlers.Add("IsEqual", new SingleElementParser(ParseNodeWithComparisonModeProperty<IsEqual>));
            handlers.Add("IsNotEqual", new SingleElementParser(ParseNodeWithComparisonModeProperty<IsNotEqual>));
            handlers.Add("IsGreater", new SingleElementParser(ParseNodeWithComparisonModeProperty<IsGreater>));
            handlers.Add("IsLess", new SingleElementParser(ParseNodeWithComparisonModeProperty<IsLess>));
            handlers.Add("IsGreaterOrEqual", new SingleElementParser(ParseNodeWithComparisonModeProperty<IsGreaterOrEqual>));
            handlers.Add("IsLessOrEqual", new SingleElementParser(ParseNodeWithComparisonModeProperty<IsLessOrEqual>));
            handlers.Add("MaxAndMin", new SingleElementParser(ParseNodeWithComparisonModeProperty<MaxAndMin>));
            handlers.Add("InRangeAndCoerce", new SingleElementParser(ParseNodeWithComparisonModeProperty<InRangeAndCoerce>));

            // Number split and join nodes have no special attributes and use the plain node
            // parser.
            handlers.Add("JoinNumbers", new SingleElementParser(ParseNode<JoinNumbers>));
            handlers.Add("SplitNumber", new SingleElementParser(ParseNode<SplitNumber>));

            // Every public field name of PrimitiveKind that has no handler yet is mapped to
            // ParsePrimitive, which turns the element name back into the enum value. The
            // ContainsKey check keeps any explicit handler registered above if a name collides,
            // and avoids the duplicate-key exception from Dictionary.Add.
            foreach (System.Reflection.FieldInfo info in typeof(PrimitiveKind).GetFields())
            {
                if (!handlers.ContainsKey(info.Name))
                {
                    handlers.Add(info.Name, new SingleElementParser(ParsePrimitive));
                }
            }
        }

        /// <summary>
        /// Entry point called by the base parser. It returns true and sets Result.RootElement only
        /// when the reader sits on an element whose local name is in the root table. Otherwise it
        /// returns false and nothing is consumed.
        /// </summary>
        protected override bool OnParse()
        {
            // Speed version of move to content
            _cachedReader = XmlReader;
            // Only the local name is checked here, not the namespace. Any element with a known
            // name is parsed, whatever prefix it has.
            if (_cachedReader.NodeType == XmlNodeType.Element &&
                _allParsers.ContainsKey(_cachedReader.LocalName))
            {
                // Handle our known VI language
                SingleElementParser handler = _allParsers[_cachedReader.LocalName];
                // The handler reads from _cachedReader and advances it through the whole element,
                // so each delegate must leave the reader on the element's end, or on the element
                // itself when it is empty.
                Result.RootElement = handler();
                return true;
            }
            return false;
        }

        /// <summary>
        /// An element is diagram content if its local name is a known diagram child. It also counts
        /// if it belongs to a namespace other than the VI schema for which some registered parser
        /// exists, for example content from another model language placed on a block diagram.
        /// </summary>
        private bool IsDiagramChild(string name, string ns)
        {
            if (_diagramChildParser.ContainsKey(name))
            {
                return true;
            }

            // The schema check stops VI-namespace elements with unknown names from being sent to a
            // parser lookup that would find this same parser. Such elements are skipped by the
            // callers instead.
            if (ns != VirtualInstrumentGenerator.SchemaUri && IsParseable(ns))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds a VirtualInstrument from its element. It reads the attributes first, then each
        /// child section, and sets the version field that nested node parsers consult while the VI
        /// body is read.
        /// </summary>
        private VirtualInstrument ParseVirtualInstrument()
        {
            // The VI is created through the host rather than with new, so it gets its imports. Its
            // version string and description are reset to defaults before any attribute can
            // override them.
            VirtualInstrument vi = Host.CreateInstance<VirtualInstrument>();
            vi.LoadedFromVersionString = string.Empty;
            vi.Description = VirtualInstrument.DefaultDescription;
            // if the name is passed in, use it.  Otherwise, use the default.
            if (!string.IsNullOrEmpty(_options.Name))
            {
                // The name from the parser options wins over anything in the file. With no option
                // name the VI is called "Default".
                vi.Name = new QualifiedName(_options.Name);
            }
            else
            {
                vi.Name = new QualifiedName("Default");
            }

            if (_cachedReader.MoveToFirstAttribute())
            {
                do
                {
                    // Shared definition attributes are offered to the base helper first. Only
                    // those it does not consume are matched against the VI-specific names below.
                    if (!ParseDefinitionAttribute(vi))
                    {
                        if (_cachedReader.LocalName.Equals("IconName"))
                        {
                            vi.IconName = QualifiedName.Parse(_cachedReader.Value);
                        }
                        else if (_cachedReader.LocalName.Equals("GeometryName"))
                        {
                            vi.GeometryName = QualifiedName.Parse(_cachedReader.Value);
                        }
                        else if (_cachedReader.LocalName.Equals("IsTopLevel"))
                        {
                            // For IsTopLevel and IsReentrant, an unparsable value such as "yes"
                            // leaves the property unchanged, because bool.TryParse fails and the
                            // assignment is skipped.
                            bool value = false;
                            if (bool.TryParse(_cachedReader.Value, out value))
                            {
                                vi.IsTopLevel = value;
                            }
                        }
                        else if (_cachedReader.LocalName.Equals("IsReentrant"))
                        {
                            bool value = false;
                            if (bool.TryParse(_cachedReader.Value, out value))
                            {
                                vi.IsReentrant = value;
                            }
                        }
                        else if (_cachedReader.LocalName.Equals("Description"))
                        {
                            vi.Description = _cachedReader.Value;
                        }
                        else if (_cachedReader.LocalName.Equals("Version"))
                        {
                            // The version is also held in _loadedFromVersionString so that
                            // comparison nodes parsed later inside the block diagram can choose
                            // their legacy default mode.
                            vi.LoadedFromVersionString = _cachedReader.Value;
                            _loadedFromVersionString = _cachedReader.Value;
                        }
                        else
                        {
                            // Unrecognized attributes are recorded in the result's extended data
                            // against the VI rather than dropped, so they remain attached to the
                            // model.
                            Result.ExtendedData.ReportUnknownName(vi, _cachedReader.LocalName, _cachedReader.Value);
                        }
                    }
                }
                while (_cachedReader.MoveToNextAttribute());
            }
            // The reader has to move back from the last attribute to the element before
            // IsEmptyElement and Read can describe the element itself.
            _cachedReader.MoveToElement();
            if (!_cachedReader.IsEmptyElement)
            {
                // Each child parser consumes its own end tag, so the first EndElement seen in this
                // loop is the VI's own closing tag.
                while (_cachedReader.Read())
                {
                    if (_cachedReader.NodeType == XmlNodeType.EndElement)
                    {
                        // The signature is rebuilt only once every data item has been added, that
                        // is when the closing tag is reached.
                        vi.UpdateSignature();
                        break;
                    }
                    else if (_cachedReader.LocalName.Equals("DataItem"))
                        vi.DataItems.Add(ParseDataItem());
                    else if (_cachedReader.LocalName.Equals("InterruptsToListenForDataItem"))
                        vi.DataItems.Add(ParseInterruptsToListenForDataItem());
                    else if (_cachedReader.LocalName.Equals("FrontPanel"))
                        vi.TypelessFrontPanel = ParseFrontPanelTypeless();
                    else if (_cachedReader.LocalName.Equals("BlockDiagram"))
                        vi.BlockDiagram = ParseBlockDiagram();
                    else if (_cachedReader.LocalName.Equals("Icon"))
                        vi.TypelessIcon = ParseIconTypeless();
                    else
                        _cachedReader.SkipToEnd();
                }
            }
            // The version is cleared once the VI is done, so a later parse on this instance does
            // not inherit it.
            _loadedFromVersionString = null;

            return vi;
        }

        /// <summary>
        /// Creates a front panel canvas through the XAML element factory and stores the first
        /// child's raw XAML markup on it. The panel is built from that markup only when the loading
        /// level asks for more than metadata.
        /// </summary>
        private FrontPanel ParseFrontPanel()
        {
            FrontPanel frontPanel = Host.GetExportedValue<XamlElementFactory>().FromType(typeof(NationalInstruments.LabVIEW.FrontPanelRuntime.FrontPanelCanvas), false) as FrontPanel;
            if (!_cachedReader.IsEmptyElement)
            {
                _cachedReader.Read();
                if (_cachedReader.NodeType != XmlNodeType.EndElement)
                {
                    // ReadOuterXml returns the first child's full markup and leaves the reader on
                    // the node after it. The loop below then passes over any further siblings
                    // until the FrontPanel end tag.
                    frontPanel.OriginalXaml = _cachedReader.ReadOuterXml();

                    while (_cachedReader.NodeType != XmlNodeType.EndElement
                        && _cachedReader.LocalName != "FrontPanel")
                    {
                        _cachedReader.SkipToEnd();
                        _cachedReader.Read();
                    }

                    // Options must be set before LoadFromXaml so that the panel loads with the
                    // same parser options. Metadata-only loads keep just the markup string.
                    frontPanel.Options = this.Options;
                    if (Options.LoadingLevel != ModelLoadingLevel.MetadataOnly)
                    {
                        frontPanel.LoadFromXaml();
                    }
                }
            }
            return frontPanel;
        }

        /// <summary>
        /// Hands the first child of the front panel element to a TypelessXamlModelParser sharing
        /// this reader, and returns its tree. It returns null for an empty element or one with no
        /// child element.
        /// </summary>
        private TypelessXamlElement ParseFrontPanelTypeless()
        {
            TypelessXamlElement frontPanel = null;
            if (!_cachedReader.IsEmptyElement)
            {
                _cachedReader.Read();
                if (_cachedReader.NodeType != XmlNodeType.EndElement)
                {
                    // The nested parser is created per call and reads from the same reader, so
                    // after Parse returns the reader position is moved on from wherever that
                    // parser stopped, up to the FrontPanel end tag.
                    TypelessXamlModelParser parser = Host.CompositionContainer.CreateInstance<TypelessXamlModelParser>();
                    parser.Initialize(_cachedReader);
                    frontPanel = parser.Parse();

                    _cachedReader.SkipToEnd();
                    while (_cachedReader.NodeType != XmlNodeType.EndElement
                        && _cachedReader.LocalName != "FrontPanel")
                    {
                        _cachedReader.SkipToEnd();
                        _cachedReader.Read();
                    }
                }
            }
            return frontPanel;
        }

        /// <summary>
        /// Same procedure as ParseFrontPanelTypeless, but it stops at the Icon end tag. The result
        /// is the icon's typeless XAML tree, or null when the element is empty.
        /// </summary>
        private TypelessXamlElement ParseIconTypeless()
        {
            TypelessXamlElement frontPanel = null;
            if (!_cachedReader.IsEmptyElement)
            {
                _cachedReader.Read();
                if (_cachedReader.NodeType != XmlNodeType.EndElement)
                {
                    TypelessXamlModelParser parser = Host.CompositionContainer.CreateInstance<TypelessXamlModelParser>();
                    parser.Initialize(_cachedReader);
                    frontPanel = parser.Parse();

                    _cachedReader.SkipToEnd();
                    while (_cachedReader.NodeType != XmlNodeType.EndElement
                        && _cachedReader.LocalName != "Icon")
                    {
                        _cachedReader.SkipToEnd();
                        _cachedReader.Read();
                    }
                }
            }
            return frontPanel;
        }

        /// <summary>
        /// Creates an empty block diagram and adds one child model element for each diagram-child
        /// element. Everything else inside the diagram is skipped.
        /// </summary>
        private BlockDiagram ParseBlockDiagram()
        {
            BlockDiagram blockDiagram = NewContent<BlockDiagram>();
            if (!_cachedReader.IsEmptyElement)
            {
                while (_cachedReader.Read())
                {
                    if (_cachedReader.NodeType == XmlNodeType.EndElement)
                        break;
                    else if (_cachedReader.NodeType == XmlNodeType.Element &&
                        IsDiagramChild(_cachedReader.LocalName, _cachedReader.NamespaceURI))
                    {
                        // ParseDiagramChild dispatches either to a local parser or to a parser for
                        // a foreign namespace. Its return value is added as is.
                        blockDiagram.Children.Add(ParseDiagramChild());
                    }
                    else
                    {
                        _cachedReader.SkipToEnd();
                    }
                }
            }
            return blockDiagram;
        }

        /// <summary>
        /// The icon canvas is initialized before any content is read. IsDefault is cleared for any
        /// non-empty Icon element, even one whose only content is its end tag.
        /// </summary>
        private Icon ParseIcon()
        {
            Icon icon = NewContent<Icon>();
            icon.InitIconCanvas(Host);
            if (!_cachedReader.IsEmptyElement)
            {
                _cachedReader.Read();
                if (_cachedReader.NodeType != XmlNodeType.EndElement)
                {
                    // xaml icons
                    icon.DesignTimeXaml = _cachedReader.ReadOuterXml();

                    while (_cachedReader.NodeType != XmlNodeType.EndElement
                        && _cachedReader.LocalName != "Icon")
                    {
                        _cachedReader.SkipToEnd();
                        _cachedReader.Read();
                    }
                }
                icon.IsDefault = false;
            }
            return icon;
        }

        /// <summary>
        /// Ordinary data items and interrupt data items share all attribute and child parsing. Only
        /// the concrete type created differs.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        private DataItem ParseDataItem()
        {
            return ParseDataItemCore<DataItem>();
        }

        private InterruptsToListenForDataItem ParseInterruptsToListenForDataItem()
        {
            return ParseDataItemCore<InterruptsToListenForDataItem>();
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        private T ParseDataItemCore<T>() 
            where T:DataItem, new()
        {
            T dataItem = NewContent<T>();
            if (_cachedReader.MoveToFirstAttribute())
            {
                do
                {
                    if (_cachedReader.LocalName.Equals("Name"))
                    {
                        dataItem.Name = QualifiedName.Parse(_cachedReader.Value);
                    }
                    else if (_cachedReader.LocalName.Equals("DataType"))
                    {
                        // A data type written under an older controls name for LatchedState is
                        // rewritten to the source-model LatchedState name before the type is
                        // parsed.
                        string dataTypeToParse = _cachedReader.Value;

                        if (_cachedReader.Value == "NationalInstruments:Controls:LatchedState")
                        {
                            dataTypeToParse = "NationalInstruments:LabVIEW:VI:SourceModel:LatchedState";
                        }
                        // Right after the type is set, latched-state types are converted into
                        // Boolean types; see HandleDataItemLatchedState.
                        IDataType dataType = ParseDataType(dataTypeToParse);
                        dataItem.DataType = dataType;
                        HandleDataItemLatchedState(dataItem);
                    }
                    else if (_cachedReader.LocalName.Equals("CallUsage"))
                    {
                        try
                        {
                            // Enum names are matched case-insensitively, so "input" and "Input"
                            // both work. An unknown name throws ArgumentException, which is
                            // swallowed, and the call usage stays unchanged.
                            dataItem.CallUsage = (ParameterCallUsage)Enum.Parse(typeof(ParameterCallUsage), _cachedReader.Value, true);
                        }
                        catch (ArgumentException)
                        {
                            // ignored
                        }
                    }
                    else if (_cachedReader.LocalName.Equals("CallIndex"))
                    {
                        int val = -1;
                        // CallIndex keeps its previous value when the text is not an integer.
                        if (int.TryParse(_cachedReader.Value, out val))
                        {
                            dataItem.CallIndex = val;
                        }
                    }
                    else if (_cachedReader.LocalName.Equals("CallDirection"))
                    {
                        try
                        {
                            dataItem.CallDirection = (ParameterCallDirection)Enum.Parse(typeof(ParameterCallDirection), _cachedReader.Value, true);
                        }
                        catch (ArgumentException)
                        {
                            // ignored
                        }
                    }
                    else if (_cachedReader.LocalName.Equals("BufferSize"))
                    {
                        int bufferSize = 0;
                        // Only buffer sizes above 1 are applied. A value of "0", "1" or a negative
                        // number leaves the default in place.
                        if (int.TryParse(_cachedReader.Value, out bufferSize) && bufferSize > 1)
                        {
                            dataItem.BufferSize = bufferSize;
                        }
                    }
                    else if (_cachedReader.LocalName.Equals("AdaptToDiagramType"))
                    {
                        try
                        {
                            // bool.Parse accepts only "True" or "False", case-insensitively and
                            // with surrounding white space allowed. Any other text throws
                            // FormatException, which is ignored.
                            dataItem.AdaptToDiagramType = bool.Parse(_cachedReader.Value);
                        }
                        catch (FormatException)
                        {
                            // ignored
                        }
                    }
                    else if (_cachedReader.LocalName.Equals("IsLatched"))
                    {
                        try
                        {
                            dataItem.IsLatched = bool.Parse(_cachedReader.Value);
                        }
                        catch (FormatException)
                        {
                            // ignored
                        }
                    }
                    else if (_cachedReader.LocalName.Equals("IsSelfSustaining"))
                    {
                        try
                        {
                            dataItem.IsSelfSustaining = bool.Parse(_cachedReader.Value);
                        }
                        catch (FormatException)
                        {
                            // ignored
                        }
                    }
                    else if (_cachedReader.LocalName.Equals("DefaultValue"))
                    {
                        // The default value is converted using the data item's current DataType,
                        // so a DataType attribute has to come earlier in the attribute list for
                        // the conversion to match the declared type.
                        try
                        {
                            // Arrays and Error clusters use the inline text converter. Primitives
                            // use Convert.ChangeType with the invariant culture, so "2.5" becomes
                            // the double 2.5 whatever the user's locale. Other types are converted
                            // by the typeless visitor when on the host's thread. Off that thread
                            // the text is kept for later loading.
                            if (dataItem.DataType.IsArray || dataItem.DataType.CompiledType == typeof(Error))
                            {
                                object data = ConverterUtilities.ToData(_cachedReader.Value, null, InlineConverterModes.Default);
                                dataItem.DefaultValue = data;
                            }
                            else if (dataItem.DataType.IsPrimitive)
                            {
                                // Convert.ChangeType with the invariant culture turns the text
                                // into the compiled primitive type.
                                dataItem.DefaultValue = Convert.ChangeType(_cachedReader.Value, dataItem.DataType.CompiledType, CultureInfo.InvariantCulture);
                            }
                            else if (Host.CheckAccess())
                            {
                                // In Virtual TC:
                                // There is a valid case for needing the default even when it is not XAML, almost all TC are
                                // native.  specifically mgil or recoup we might need to pass and error cluster into
                                // the fp to get things to work right.  In TC fp you better hope it isn't a complex type
                                // as it will break
                                TypelessToPureModelVisitor visitor = Host.CompositionContainer.GetExportedValue<TypelessToPureModelVisitor>();
                                // A null from the visitor means the value could not be converted,
                                // and the default stays unset.
                                object defaultData = visitor.ConvertValue(_cachedReader.Value, dataItem.DataType.CompiledType);
                                if (defaultData != null)
                                {
                                    dataItem.DefaultValue = defaultData;
                                }
                            }
                            else
                            {
                                // When the host is not on its own thread the text cannot be
                                // converted here, so it is stored with the Inline format for a
                                // later deferred load.
                                DataItemDefaultValueInfo valueInfo = new DataItemDefaultValueInfo();
                                valueInfo.Format = DataItemDefaultValueFormat.Inline;
                                valueInfo.ValueString = _cachedReader.Value;
                                dataItem.DefaultValueForDeferredLoad = valueInfo;
                            }
                        }
                        catch (FormatException)
                        {
                            // ignored
                        }
                    }
                    else if (_cachedReader.LocalName.Equals("CurrentValue"))
                    {
                        // CurrentValue follows the same conversion rules as DefaultValue. There is
                        // no deferred branch, so off the host thread a non-primitive, non-array
                        // current value is simply not set.
                        try
                        {
                            if (dataItem.DataType.IsArray || dataItem.DataType.CompiledType == typeof(Error))
                            {
                                object data = ConverterUtilities.ToData(_cachedReader.Value, null, InlineConverterModes.Default);
                                dataItem.CurrentValue = data;
                            }
                            else if (dataItem.DataType.IsPrimitive)
                            {
                                dataItem.CurrentValue = Convert.ChangeType(_cachedReader.Value, dataItem.DataType.CompiledType, CultureInfo.InvariantCulture);
                            }
                            else if (Host.CheckAccess())
                            {
                                TypelessToPureModelVisitor visitor = Host.CompositionContainer.GetExportedValue<TypelessToPureModelVisitor>();
                                object defaultData = visitor.ConvertValue(_cachedReader.Value, dataItem.DataType.CompiledType);
                                if (defaultData != null)
                                {
                                    dataItem.CurrentValue = defaultData;
                                }
                            }
                        }
                        catch (FormatException)
                        {
                            // ignored
                        }
                    }
                    else if (_cachedReader.LocalName.Equals("DefaultTerminalDirection"))
                    {
                        try
                        {
                            // Terminal direction is matched case-insensitively. Unknown names are
                            // ignored.
                            dataItem.DefaultTerminalDirection = (Direction)Enum.Parse(typeof(Direction), _cachedReader.Value, true);
                        }
                        catch (ArgumentException)
                        {
                            // ignored
                        }
                    }
                    else
                    {
                        Result.ExtendedData.ReportUnknownName(dataItem, _cachedReader.LocalName, _cachedReader.Value);
                    }
                } while (_cachedReader.MoveToNextAttribute());
            }
            // The reader must go back to the element before checking for child content.
            _cachedReader.MoveToElement();
            if (!_cachedReader.IsEmptyElement)
            {
                while (_cachedReader.Read())
                {
                    if (_cachedReader.NodeType == XmlNodeType.EndElement)
                        break;
                    else if (_cachedReader.NodeType == XmlNodeType.Element &&
                        _cachedReader.LocalName.Equals("DefaultValue"))
                    {
                        _cachedReader.Read();
                        string xaml = _cachedReader.ReadOuterXml();
                        if (Host.CheckAccess())
                        {
                            // XamlReader.Parse builds WPF objects, so it runs only when the host
                            // reports access to its thread. The parsed value also becomes
                            // CurrentValue when no CurrentValue attribute supplied one.
                            object defaultValue = XamlReader.Parse(xaml);
                            if (dataItem.CurrentValue == null)
                            {
                                dataItem.DefaultValue = dataItem.CurrentValue = defaultValue;
                            }
                            else
                            {
                                dataItem.DefaultValue = defaultValue;
                            }
                        }
                        else
                        {
                            // Off the host thread the XAML markup is saved with the NestedXaml
                            // format for a deferred load, and DefaultValue is cleared so that an
                            // earlier inline default does not stay alongside it.
                            DataItemDefaultValueInfo valueInfo = new DataItemDefaultValueInfo();
                            valueInfo.Format = DataItemDefaultValueFormat.NestedXaml;
                            valueInfo.ValueString = xaml;
                            dataItem.DefaultValueForDeferredLoad = valueInfo;
                            dataItem.DefaultValue = null;
                        }
                    }
                    else
                    {
                        _cachedReader.SkipToEnd();
                    }
                }
            }
            // When no current value was read, the item starts at its default. The default may be
            // null, for example after the deferred XAML path.
            if (dataItem.CurrentValue == null)
            {
                dataItem.CurrentValue = dataItem.DefaultValue;
            }

            return dataItem;
        }

        // Temporary patch for the union of 1.0.2 and VIRM. See JIRAs X3-4072 and CTSG-7157.
        [Obsolete]
        private static void HandleDataItemLatchedState(DataItem newDataItem)
        {
            // Rewrites LatchedState data types into Boolean types. A scalar LatchedState becomes a
            // Boolean with IsLatched set. An array of LatchedState becomes a Boolean array of the
            // same rank, so a 2-D array stays 2-D, and IsLatched is not changed.
            IDataType latchedStateType = BuiltinDataType.FromType(typeof(LatchedState));
            if (newDataItem.DataType == latchedStateType)
            {
                newDataItem.DataType = BuiltinDataType.Boolean;
                newDataItem.IsLatched = true;
            }
            else if (newDataItem.DataType.IsArray && newDataItem.DataType.GetElementType() == latchedStateType)
            {
                newDataItem.DataType = BuiltinDataType.Boolean.MakeArrayDataType(newDataItem.DataType.GetArrayRank());
            }
        }

        /// <summary>
        /// Dispatches the current diagram element. Known local names go to their own delegate.
        /// Anything else is handed to the registered parser for the element's namespace, which
        /// IsDiagramChild has already checked exists.
        /// </summary>
        private Element ParseDiagramChild()
        {
            SingleElementParser parser;
            if (_diagramChildParser.TryGetValue(_cachedReader.LocalName, out parser))
            {
                return parser();
            }
            else
            {
                // The embedded parser shares this reader and these options and consumes the
                // foreign element. CreateParser uses Single, so it throws unless exactly one
                // parser is registered for the namespace.
                IModelParser embedParser = CreateParser(_cachedReader.NamespaceURI);
                embedParser.Initialize(_cachedReader, Options);
                ModelParserResult result = embedParser.Parse();
                // Merging brings the embedded parse's extended data and errors into this result,
                // and only its root element is returned to the caller.
                Result.Merge(result);

                return result.RootElement;
            }
        }

        /// <summary>
        /// The loop wrappers pass the element name that prefixes each loop's child element names,
        /// such as "ForLoop.Tunnel".
        /// </summary>
        private ForLoop ParseForLoop()
        {
            return ParseLoop<ForLoop>("ForLoop");
        }

        private WhileLoop ParseWhileLoop()
        {
            return ParseLoop<WhileLoop>("WhileLoop");
        }

        private WhileLoop ParseConfigurableWhileLoop()
        {
            return ParseLoop<ConfigurableWhileLoop>("ConfigurableWhileLoop");
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        private LoopType ParseLoop<LoopType>(string name)
            where LoopType : Loop, new()
        {
            LoopType loop = NewContent<LoopType>();

            // loopTunnels collects every border node that needs its terminal roles set up later.
            // shiftRegisterTunnels holds only right shift registers, so that left shift registers
            // can find their partners.
            List<BorderNode> loopTunnels = new List<BorderNode>();

            List<RightShiftRegister> shiftRegisterTunnels = new List<RightShiftRegister>();

            // Structure attributes are read with automatically generated terminal IDs, because the
            // loop's own terminals are not given IDs in the XML.
            ParseStructureAttributes(loop, TerminalParsingPolicy.AutoGenerateTerminalIDs);

            // The nested diagram's identifier comes from the DiagramId attribute on the loop
            // element, not from a child element.
            loop.NestedDiagram.Identifier = ParseIdentifier(_cachedReader.GetAttribute("DiagramId"));

            // If this is a subset/catch all loop, it will have an "interrupt" attribute. Set that up.
            string interruptName = _cachedReader.GetAttribute("InterruptName");
            if (interruptName != null)
            {
                ConfigurableWhileLoop configurableLoop = loop as ConfigurableWhileLoop;
                configurableLoop.InterruptName = interruptName;
            }
            if (!_cachedReader.IsEmptyElement)
            {
                while (_cachedReader.Read())
                {
                    if (_cachedReader.NodeType == XmlNodeType.EndElement)
                        break;
                    else if (_cachedReader.LocalName.Equals(name + ".Condition"))
                    {
                        // The condition is created on demand when the loop has none yet.
                        // ContinueIfTrue is applied only when it parses as a boolean.
                        if (loop.Condition == null)
                        {
                            loop.Condition = NewContent<LoopCondition>();
                        }
                        string continueIfTrue = _cachedReader.GetAttribute("ContinueIfTrue");
                        if (!string.IsNullOrEmpty(continueIfTrue))
                        {
                            bool parsedContinueIfTrue = false;
                            if (bool.TryParse(continueIfTrue, out parsedContinueIfTrue))
                            {
                                loop.Condition.ContinueIfTrue = parsedContinueIfTrue;
                            }
                        }
                        ParseNodeAttributes(loop.Condition); // Multiplicity causes the number of terminals in the XML to be different
                        _cachedReader.MoveToElement();
                        _cachedReader.SkipToEnd(); // Might have terminals
                    }
                    else if (_cachedReader.LocalName.Equals(name + ".BuiltInMethod"))
                    {
                        // The built-in method element names its call type in CallType. A
                        // StopCondition call is stored as the loop's stop condition and a
                        // LoopIndex call as its loop index. Other call types are parsed but not
                        // stored.
                        string callType = _cachedReader.GetAttribute("CallType");
                        BuiltInConfigurableMethodCallType parsedCallType = BuiltInConfigurableMethodCallType.StopCondition;
                        bool callTypeParsed = Enum.TryParse<BuiltInConfigurableMethodCallType>(callType, out parsedCallType);

                        ConfigurableWhileLoop configurableLoop = loop as ConfigurableWhileLoop;

                        // The first Read steps into the element's child, which is parsed as the
                        // built-in method call itself. The second Read moves past the built-in
                        // method element's end.
                        _cachedReader.Read();
                        BuiltInConfigurableMethodCall bimcm = ParseBuiltInConfigurableMethodCall(parsedCallType);
                        if (parsedCallType == BuiltInConfigurableMethodCallType.StopCondition)
                        {
                            configurableLoop.BuiltInMethodStopCondition = bimcm;
                        }
                        else if (parsedCallType == BuiltInConfigurableMethodCallType.LoopIndex)
                        {
                            configurableLoop.BuiltInMethodLoopIndex = bimcm;
                        }

                        _cachedReader.Read();
                    }
                    else if (_cachedReader.LocalName.Equals(name + ".Iteration"))
                    {
                        ParseNodeAttributes(loop.Iteration); // Multiplicity causes the number of terminals in the XML to be different
                        _cachedReader.MoveToElement();
                        _cachedReader.SkipToEnd(); // Might have terminals
                    }
                    else if (_cachedReader.LocalName.Equals(name + ".Count"))
                    {
                        // The Count part is handled as a ForLoop border node. Only the terminal
                        // attributes are read, and the element body is skipped.
                        ForLoop forLoop = loop as ForLoop;
                        ParseBorderNodeAttributes(forLoop.Count);
                        _cachedReader.MoveToElement();
                        _cachedReader.SkipToEnd(); // Might have terminals
                    }
                    else if (_cachedReader.LocalName.Equals(name + ".Tunnel"))
                    {
                        ParseLoopTunnel<LoopTunnel>(loopTunnels);
                    }
                    else if (_cachedReader.LocalName.Equals(name + ".ConfigurableLoopTunnel"))
                    {
                        ParseLoopTunnel<ConfigurableLoopTunnel>(loopTunnels);
                    }
                    else if (_cachedReader.LocalName.Equals(name + ".LeftShiftRegister"))
                    {
                        try
                        {
                            // A left shift register names its right partner by identifier, so the
                            // right register has to appear earlier in the XML. Single throws
                            // InvalidOperationException when there is no match or more than one,
                            // and that is reported as a format error.
                            string rightShiftRegisterID = _cachedReader.GetAttribute("RightRegister");

                            RightShiftRegister rightSide = shiftRegisterTunnels.Where(r => r.Identifier == rightShiftRegisterID).Single();

                            // Parse left shift register
                            LeftShiftRegister leftShiftRegister = NewContent<LeftShiftRegister>();
                            leftShiftRegister.Terminals.Clear(); // Loop constructor adds 2 tunnel terminals, remove.
                            loopTunnels.Add(leftShiftRegister);

                            // The two registers are linked in both directions before the left
                            // register's own attributes and terminals are parsed.
                            leftShiftRegister.RightShiftRegister = rightSide;
                            rightSide.LeftShiftRegister = leftShiftRegister;

                            ParseBorderNodeAttributes(leftShiftRegister, TerminalParsingPolicy.RequireTerminalIDs);
                        }
                        catch (InvalidOperationException)
                        {
                            loop.ReportError("FileFormat", 0, "Loop had malformed left shift register, could not find the right side");
                        }

                        _cachedReader.MoveToElement();
                        _cachedReader.SkipToEnd(); // Might have terminals
                    }
                    else if (_cachedReader.LocalName.Equals(name + ".RightShiftRegister"))
                    {
                        // Parse right shift register
                        RightShiftRegister rightShiftRegister = NewContent<RightShiftRegister>();
                        // Right shift registers are recorded twice: as tunnels for the role setup,
                        // and in the lookup list used by later left registers.
                        rightShiftRegister.Terminals.Clear(); // Loop constructor adds 2 tunnel terminals, remove.
                        loopTunnels.Add(rightShiftRegister);
                        shiftRegisterTunnels.Add(rightShiftRegister);

                        ParseBorderNodeAttributes(rightShiftRegister, TerminalParsingPolicy.RequireTerminalIDs);
                        _cachedReader.MoveToElement();
                        _cachedReader.SkipToEnd(); // Might have terminals
                    }
                    // Parse configurable while loop's sequence terminals
                    else if (loop is ConfigurableWhileLoop 
                        && XmlReader.NodeType == XmlNodeType.Element 
                        && XmlReader.LocalName.Equals("Terminal"))
                    {
                        NodeTerminal loopTerminal = ParseWireableTerminal<NodeTerminal>("Terminal");
                        if (loopTerminal.Identifier == "SequenceOut")
                        {
                            (loop as ConfigurableWhileLoop).SequenceOutTerminal = loopTerminal;
                        }
                        else if (loopTerminal.Identifier == "SequenceIn")
                        {
                            (loop as ConfigurableWhileLoop).SequenceInTerminal = loopTerminal;
                        }
                        loop.Terminals.Add(loopTerminal);
                    }
                    else if (IsDiagramChild(_cachedReader.LocalName, _cachedReader.NamespaceURI))
                    {
                        // Anything else that counts as diagram content is added to the loop's
                        // nested diagram.
                        loop.NestedDiagram.Children.Add(ParseDiagramChild());
                    }
                    else
                    {
                        // Plain Skip is used here, unlike the other parsers, which use SkipToEnd.
                        _cachedReader.Skip();
                    }
                }
            }

            loop.EnsureView(); // Should cause at least one tunnel to be created in case we don't have one from the XML (loop count)
            // Tunnel roles are assigned after EnsureView has created the default view border
            // nodes, so parsed tunnels are added only if the loop does not already hold them.
            SetupLoopTunnels(loop, loopTunnels);

            return loop;
        }

        /// <summary>
        /// Creates a loop tunnel, applies AutoIndex when it parses as a boolean, and reads the
        /// border node attributes, which require explicit terminal IDs. The tunnel is only
        /// collected here and attached later by SetupLoopTunnels.
        /// </summary>
        private void ParseLoopTunnel<T>(List<BorderNode> tunnels)
            where T : LoopTunnel, new()
        {
            T tunnel = NewContent<T>();
            // The default terminals a new tunnel starts with are removed, so that only the
            // terminals read from the XML remain.
            tunnel.Terminals.Clear(); // Loop constructor adds 2 tunnel terminals, remove.
            tunnels.Add(tunnel);
            string autoIndexString = _cachedReader.GetAttribute("AutoIndex");
            bool autoIndex;
            if (!string.IsNullOrEmpty(autoIndexString) && bool.TryParse(autoIndexString, out autoIndex))
                tunnel.AutoIndex = autoIndex;
            _cachedReader.MoveToFirstAttribute();
            ParseBorderNodeAttributes(tunnel, TerminalParsingPolicy.RequireTerminalIDs);
            _cachedReader.MoveToElement();
            _cachedReader.SkipToEnd(); // Might have terminals
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void SetupLoopTunnels(Loop loop, List<BorderNode> tunnels)
        {
            foreach (BorderNode tunnel in tunnels)
            {
                if (tunnel.Terminals.Count % 2 != 0)
                {
                    loop.ReportError("FileFormat", 0, "Loop had malformed tunnel, # of tunnels was not divisible by two, it was removed");
                }
                else
                {
                    for (int i = 0; i < tunnel.Terminals.Count; i += 2)
                    {
                        BorderNodeTerminal inner = (BorderNodeTerminal)(tunnel.Terminals[i]);
                        BorderNodeTerminal outer = (BorderNodeTerminal)(tunnel.Terminals[i + 1]);
                        inner.Role = BorderNodeTerminalRole.Outer;
                        outer.Role = BorderNodeTerminalRole.Inner;
                    }

                    // A tunnel already present in BorderNodes is not added a second time.
                    if (!loop.BorderNodes.Contains(tunnel))
                    {
                        loop.BorderNodes.Add(tunnel);
                    }
                }
            }
        }

        /// <summary>
        /// The case structure wrappers differ in element prefix and frame type. Both configurable
        /// variants use ConfigurableCaseDiagram frames.
        /// </summary>
        private CaseStructure ParseCaseStructure()
        {
            return ParseCaseStructureCore<CaseStructure, CaseDiagram>("CaseStructure");
        }

        private ConfigurableCaseStructure ParseConfigurableCaseStructure()
        {
            return ParseCaseStructureCore<ConfigurableCaseStructure, ConfigurableCaseDiagram>("ConfigurableCaseStructure");
        }

        private ConfigurableFlatCaseStructure ParseConfigurableFlatCaseStructure()
        {
            return ParseCaseStructureCore<ConfigurableFlatCaseStructure, ConfigurableCaseDiagram>("ConfigurableFlatCaseStructure");
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        private T ParseCaseStructureCore<T, U>(string name)
            where T : CaseStructure, new()
            where U: CaseDiagram, new()
        {
            T caseStructure = NewContent<T>();
            List<CaseTunnel> selectorTunnels = new List<CaseTunnel>();
            // The selector the structure already has is put first in the tunnel list, so that its
            // terminals go through the same setup as parsed tunnels.
            if (caseStructure.Selector != null)
            {
                selectorTunnels.Add(caseStructure.Selector);
            }

            // An empty string means "none". Both IDs are compared against each frame's identifier
            // as the frames are parsed.
            string selectedId = string.Empty;
            string defaultId = string.Empty;
            if (_cachedReader.MoveToFirstAttribute())
            {
                do
                {
                    if (_cachedReader.LocalName.Equals("DataType"))
                    {
                        caseStructure.SelectorType = ParseDataType(_cachedReader.Value);
                    }
                    else if (_cachedReader.LocalName.Equals("Selected"))
                    {
                        selectedId = ParseIdentifier(_cachedReader.Value);
                    }
                    else if (_cachedReader.LocalName.Equals("Default"))
                    {
                        defaultId = ParseIdentifier(_cachedReader.Value);
                    }
                    else if (_cachedReader.LocalName.Equals("UserSelectorBounds"))
                    {
                        // When the bounds text does not parse, the structure gets format error 19
                        // and the bad value is recorded. The bounds stay at their default.
                        Rect userSelectorBounds = new Rect();
                        if (XmlModelParserHelpers.TryParseRectXml(_cachedReader.Value, out userSelectorBounds))
                        {
                            caseStructure.UserSelectorRect = userSelectorBounds;
                        }
                        else
                        {
                            caseStructure.ReportError("FileFormat", 19);
                            Result.ExtendedData.ReportBadValue(caseStructure, _cachedReader.LocalName, _cachedReader.Value);
                        }
                    }
                    else if (caseStructure is ConfigurableCaseStructure
                        && _cachedReader.LocalName.Equals("PairedConfigurableMethodCall"))
                    {
                        (caseStructure as ConfigurableCaseStructure).PairedConfigurableMethodCallIdentifierForParse = ParseIdentifier(_cachedReader.Value);
                    }
                    else if (!ParseStructureAttribute(caseStructure, TerminalParsingPolicy.AutoGenerateTerminalIDs))
                    {
                        Result.ExtendedData.ReportUnknownName(caseStructure, _cachedReader.LocalName, _cachedReader.Value);
                    }
                } while (_cachedReader.MoveToNextAttribute());
            }
            _cachedReader.MoveToElement();

            if (!_cachedReader.IsEmptyElement)
            {
                while (_cachedReader.Read())
                {
                    if (_cachedReader.NodeType == XmlNodeType.EndElement)
                        break;
                    else if (_cachedReader.NodeType == XmlNodeType.Element &&
                        _cachedReader.LocalName.Equals(name + ".Tunnel"))
                    {
                        this.ParseCaseTunnel<CaseTunnel>(selectorTunnels);
                    }
                    else if (_cachedReader.NodeType == XmlNodeType.Element &&
                        _cachedReader.LocalName.Equals(name + ".ConfigurableCaseTunnel"))
                    {
                        this.ParseCaseTunnel<ConfigurableCaseTunnel>(selectorTunnels);
                    }
                    else if (_cachedReader.NodeType == XmlNodeType.Element &&
                        _cachedReader.LocalName.Equals(name + ".Selector"))
                    {
                        // The selector element fills in the selector tunnel created with the
                        // structure rather than adding a new tunnel.
                        ParseBorderNodeAttributes(caseStructure.Selector, TerminalParsingPolicy.RequireTerminalIDs);
                        _cachedReader.MoveToElement();
                        _cachedReader.SkipToEnd(); // Might have terminals
                    }
                    // Parse configurable case structure's sequence terminals
                    else if (caseStructure is ConfigurableCaseStructure 
                        && XmlReader.NodeType == XmlNodeType.Element
                        && XmlReader.LocalName.Equals("Terminal"))
                    {
                        // In configurable case structures each bare Terminal child is stored as
                        // the sequence-out terminal, so when there are several, the last one read
                        // is kept there. Every one of them is still added to the structure's
                        // terminals.
                        NodeTerminal caseStructureTerminal = ParseWireableTerminal<NodeTerminal>("Terminal");
                        (caseStructure as ConfigurableCaseStructure).SequenceOutTerminal = caseStructureTerminal;
                        caseStructure.Terminals.Add(caseStructureTerminal);
                    }
                    else if (_cachedReader.NodeType == XmlNodeType.Element &&
                        _cachedReader.LocalName.Equals(name + ".Case"))
                    {
                        // The Pattern attribute must be read before ParseCaseStructureCase moves
                        // the reader into the frame. An empty or missing pattern leaves the
                        // frame's own pattern.
                        string caseExpression = _cachedReader.GetAttribute("Pattern");
                        CaseDiagram diagram = ParseCaseStructureCase<U>();
                        caseStructure.NestedDiagrams.Add(diagram);
                        if (!string.IsNullOrEmpty(caseExpression))
                        {
                            diagram.Pattern = caseExpression;
                        }

                        // A frame becomes the default or selected case when its identifier equals
                        // the ID read from the structure's attributes.
                        if (!string.IsNullOrEmpty(defaultId) && diagram.Identifier == defaultId)
                        {
                            caseStructure.DefaultCase = diagram;
                        }
                        if (!string.IsNullOrEmpty(selectedId) && diagram.Identifier == selectedId)
                        {
                            caseStructure.SelectedCase = diagram;
                        }
                    }
                    else
                    {
                        _cachedReader.SkipToEnd();
                    }
                }
            }

            // A structure with no frames gets one plain CaseDiagram, whatever U is, and a format
            // error is reported.
            if (caseStructure.NestedDiagrams.Count == 0)
            {
                // Ensure there is at least one case, which is the behavior of CaseStructure
                caseStructure.NestedDiagrams.Add(NewContent<CaseDiagram>());
                caseStructure.ReportError("FileFormat", 0, "CaseStructure had no cases, added one");
            }

            caseStructure.EnsureView(); // Should cause at least one tunnel to be created in case we don't have one from the XML (selector)
            SetupCaseStructureTunnels(caseStructure, selectorTunnels);

            return caseStructure;
        }

        /// <summary>
        /// Creates a case tunnel of type T, adds it to the pending list and reads its terminals,
        /// which need explicit IDs. It is attached to the structure later, after EnsureView.
        /// </summary>
        private void ParseCaseTunnel<T>(List<CaseTunnel> tunnels)
            where T : CaseTunnel, new()
        {
            T selector = NewContent<T>();
            tunnels.Add(selector);
            ParseBorderNodeAttributes(selector, TerminalParsingPolicy.RequireTerminalIDs);
            _cachedReader.MoveToElement();
            _cachedReader.SkipToEnd(); // Might have terminals
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void SetupCaseStructureTunnels(CaseStructure caseStructure, List<CaseTunnel> tunnels)
        {
            // A case tunnel needs one terminal per frame plus one outside terminal, so with three
            // frames it must have four terminals. Each terminal's identifier names its owner: the
            // structure for the outer terminal, or a frame for an inner one.
            foreach (CaseTunnel tunnel in tunnels)
            {
                bool isMalformed = true;
                if (tunnel.Terminals.Count == caseStructure.NestedDiagrams.Count + 1)
                {
                    foreach (BorderNodeTerminal terminal in tunnel.BorderNodeTerminals)
                    {
                        // The terminal whose identifier matches the structure becomes the primary
                        // outer terminal and is aliased into the structure's terminals, unless it
                        // is already there.
                        if (terminal.Identifier == caseStructure.Identifier)
                        {
                            terminal.Primary = true;
                            terminal.Role = BorderNodeTerminalRole.Outer;
                            // Alias outer terminals to case structure terminals            
                            if (!caseStructure.Terminals.Contains(terminal))
                            {
                                caseStructure.Terminals.AddAlias(terminal);
                            }
                        }
                        else
                        {
                            // Any other terminal is matched to the frame with the same identifier
                            // and aliased into that frame's terminals as an inner terminal.
                            // SingleOrDefault throws if two frames share an identifier.
                            NestedDiagram caseDiagram = caseStructure.NestedDiagrams.Where(d => d.Identifier == terminal.Identifier).SingleOrDefault();
                            if (caseDiagram != null)
                            {
                                terminal.Primary = true;
                                terminal.Role = BorderNodeTerminalRole.Inner;
                                // Alias inner terminals to case terminals                    
                                if (!caseDiagram.Terminals.Contains(terminal)) 
                                {
                                    caseDiagram.Terminals.AddAlias(terminal);
                                }
                            }
                            else
                            {
                                isMalformed = false;
                                caseStructure.ReportError("FileFormat", 0, "CaseStructure has malformed tunnel, a terminal references a non-existant diagram");
                            }
                        }
                    }
                    // The selector is never added to BorderNodes here.
                    if (isMalformed && tunnel != caseStructure.Selector)
                    {
                        caseStructure.BorderNodes.Add(tunnel);
                    }
                }
                else
                {
                    caseStructure.ReportError("FileFormat", 0, "CaseStructure has malformed tunnel, tunnel did not have enough terminals");
                }
            }
        }

        /// <summary>
        /// Parses one case frame of type U. It reads the diagram attributes, including the
        /// identifier that the default and selected checks compare against, then adds each
        /// diagram-child element and skips the rest.
        /// </summary>
        private CaseDiagram ParseCaseStructureCase<U>()
            where U : CaseDiagram, new()
        {
            U childDiagram = NewContent<U>();
            ParseDiagramAttributes(childDiagram);
            _cachedReader.MoveToElement();
            if (!_cachedReader.IsEmptyElement)
            {
                while (_cachedReader.Read())
                {
                    if (_cachedReader.NodeType == XmlNodeType.EndElement)
                        break;
                    else if (IsDiagramChild(_cachedReader.LocalName, _cachedReader.NamespaceURI))
                    {
                        childDiagram.Children.Add(ParseDiagramChild());
                    }
                    else
                    {
                        _cachedReader.SkipToEnd();
                    }
                }
            }
            return childDiagram;
        }
        /// <summary>
        /// Builds a flat sequence from its structure attributes, its ".Frame" children and its
        /// ".Tunnel" children. It makes sure there is at least one frame, then attaches each tunnel
        /// according to which frames or outside side its two terminals name.
        /// </summary>
        private FlatSequence ParseFlatSequence()
        {
            FlatSequence flatSequence = NewContent<FlatSequence>();
            ParseStructureAttributes(flatSequence, TerminalParsingPolicy.AutoGenerateTerminalIDs);

            List<FlatSequenceTunnel> tunnels = new List<FlatSequenceTunnel>();

            _cachedReader.MoveToElement();
            if (!_cachedReader.IsEmptyElement)
            {
                while (_cachedReader.Read())
                {
                    if (_cachedReader.NodeType == XmlNodeType.EndElement)
                        break;
                    else if (_cachedReader.NodeType == XmlNodeType.Element &&
                        _cachedReader.LocalName.Equals("FlatSequence.Frame"))
                    {
                        flatSequence.NestedDiagrams.Add(ParseFlatSequenceFrame());
                    }
                    else if (_cachedReader.NodeType == XmlNodeType.Element &&
                        _cachedReader.LocalName.Equals("FlatSequence.Tunnel"))
                    {
                        // The multiplicity is set before the attributes are read, so that the
                        // terminal list the base class starts with is treated as multiple while
                        // the XML terminals are applied.
                        FlatSequenceTunnel sequenceTunnel = NewContent<FlatSequenceTunnel>();
                        // Start as multiple intentionally to maintain backwards compatibility
                        // when the terminal base class sets the initial number of terminals to 2
                        sequenceTunnel.Multiplicity = BorderNodeMultiplicity.Multiple;
                        // Sequence tunnels require explicit terminal IDs, and those IDs name the
                        // frames or the structure each end belongs to.
                        this.ParseBorderNodeAttributes(sequenceTunnel, TerminalParsingPolicy.RequireTerminalIDs); 
                        tunnels.Add(sequenceTunnel);
                    }
                    else
                    {
                        _cachedReader.SkipToEnd();
                    }
                }
            }

            // Ensure there is at least one frame, which is the behavior of FlatSequence
            if (flatSequence.NestedDiagrams.Count == 0)
            {
                // An empty sequence gets one frame and a format error, so later code can rely on
                // NestedDiagrams being non-empty.
                flatSequence.NestedDiagrams.Add(NewContent<FlatSequenceDiagram>());
                flatSequence.ReportError("FileFormat", 0, "FlatSequence had no frames, added one");
            }

            // Should cause at least one tunnel to be created in case we don't have one from the XML
            flatSequence.EnsureView(); 
            SetupFlatSequenceTunnels(flatSequence, tunnels);

            return flatSequence;
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void SetupFlatSequenceTunnels(FlatSequence flatSequence, List<FlatSequenceTunnel> tunnels)
        {
            foreach (FlatSequenceTunnel tunnel in tunnels)
            {
                if (tunnel.Terminals.Count == 2)
                {
                    (tunnel.Terminals[0] as BorderNodeTerminal).Primary = true;
                    (tunnel.Terminals[1] as BorderNodeTerminal).Primary = true;

                    // Handle the case where the tunnel points from outside the structure and into the first frame
                    if (tunnel.Terminals[0].Identifier == flatSequence.Identifier)
                    {
                        NestedDiagram diagram = flatSequence.NestedDiagrams.Where(d => d.Identifier == tunnel.Terminals[1].Identifier).SingleOrDefault();
                        if (diagram != null)
                        {
                            flatSequence.BorderNodes.Add(tunnel);
                            // Transfer tunnels cross the structure border. The terminal that names
                            // the structure is aliased into the structure's terminals as Outer,
                            // and the other into its frame as Inner.
                            tunnel.Relationship = BorderNodeRelationship.Transfer;
                            (tunnel.Terminals[0] as BorderNodeTerminal).Role = BorderNodeTerminalRole.Outer;
                            flatSequence.Terminals.AddAlias(tunnel.Terminals[0]);
                            (tunnel.Terminals[1] as BorderNodeTerminal).Role = BorderNodeTerminalRole.Inner;
                            diagram.Terminals.AddAlias(tunnel.Terminals[1]);
                        }
                        else
                        {
                            flatSequence.ReportError("FileFormat", 0, "FlatSequence had malformed tunnel");
                        }
                    }
                    // Handle the case where the tunnel points to outside the structure from the last frame
                    else if (tunnel.Terminals[1].Identifier == flatSequence.Identifier)
                    {
                        NestedDiagram diagram = flatSequence.NestedDiagrams.Where(d => d.Identifier == tunnel.Terminals[0].Identifier).SingleOrDefault();
                        if (diagram != null)
                        {
                            flatSequence.BorderNodes.Add(tunnel);
                            tunnel.Relationship = BorderNodeRelationship.Transfer;
                            (tunnel.Terminals[1] as BorderNodeTerminal).Role = BorderNodeTerminalRole.Outer;
                            flatSequence.Terminals.AddAlias(tunnel.Terminals[1]);
                            (tunnel.Terminals[0] as BorderNodeTerminal).Role = BorderNodeTerminalRole.Inner;
                            diagram.Terminals.AddAlias(tunnel.Terminals[0]);
                        }
                        else
                        {
                            flatSequence.ReportError("FileFormat", 0, "FlatSequence had malformed tunnel");
                        }
                    }
                    // Handle the case where the tunnel is wormed from one internal frame to another
                    else
                    {
                        NestedDiagram diagramFrom = flatSequence.NestedDiagrams.Where(d => d.Identifier == tunnel.Terminals[0].Identifier).SingleOrDefault();
                        NestedDiagram diagramTo = flatSequence.NestedDiagrams.Where(d => d.Identifier == tunnel.Terminals[1].Identifier).SingleOrDefault();
                        if (diagramFrom != null && diagramTo != null)
                        {
                            flatSequence.BorderNodes.Add(tunnel);
                            // A frame-to-frame tunnel gets the Inner relationship, and both ends
                            // take the IterateInInner role inside their own frames.
                            tunnel.Relationship = BorderNodeRelationship.Inner;
                            (tunnel.Terminals[0] as BorderNodeTerminal).Role = BorderNodeTerminalRole.IterateInInner;
                            diagramFrom.Terminals.AddAlias(tunnel.Terminals[0]);
                            (tunnel.Terminals[1] as BorderNodeTerminal).Role = BorderNodeTerminalRole.IterateInInner;
                            diagramTo.Terminals.AddAlias(tunnel.Terminals[1]);
                        }
                        else
                        {
                            flatSequence.ReportError("FileFormat", 0, "FlatSequence had malformed tunnel");
                        }
                    }
                }
                else
                {
                    flatSequence.ReportError("FileFormat", 0, "FlatSequence had malformed tunnel");
                }
            }
        }

        /// <summary>
        /// Parses one sequence frame: its diagram attributes and then its diagram-child elements.
        /// Any other child is skipped.
        /// </summary>
        private FlatSequenceDiagram ParseFlatSequenceFrame()
        {
            FlatSequenceDiagram childDiagram = NewContent<FlatSequenceDiagram>();
            ParseDiagramAttributes(childDiagram);

            if (!_cachedReader.IsEmptyElement)
            {
                while (_cachedReader.Read())
                {
                    if (_cachedReader.NodeType == XmlNodeType.EndElement)
                        break;
                    else if (_cachedReader.NodeType == XmlNodeType.Element &&
                        IsDiagramChild(_cachedReader.LocalName, _cachedReader.NamespaceURI))
                    {
                        childDiagram.Children.Add(ParseDiagramChild());
                    }
                    else
                    {
                        _cachedReader.SkipToEnd();
                    }
                }
            }
            return childDiagram;
        }

        /// <summary>
        /// Builds a data accessor. The data item name comes from the DataItem attribute, and the
        /// accessor's single terminal is filled from a child Terminal element.
        /// </summary>
        private DataAccessor ParseDataAccessor()
        {
            DataAccessor dataAccessor = NewContent<DataAccessor>();
            // The attribute is read with GetAttribute before ParseNodeAttributes walks the
            // attribute list, which leaves the reader on an attribute and is why MoveToElement
            // follows.
            dataAccessor.DataItemName = _cachedReader.GetAttribute("DataItem");
            ParseNodeAttributes(dataAccessor, TerminalParsingPolicy.AutoGenerateTerminalIDs);
            _cachedReader.MoveToElement();
            if (!_cachedReader.IsEmptyElement)
            {
                while (_cachedReader.Read())
                {
                    if (_cachedReader.NodeType == XmlNodeType.EndElement)
                        break;
                    else if (_cachedReader.NodeType == XmlNodeType.Element &&
                        _cachedReader.LocalName.Equals("Terminal"))
                    {
                        // Only the attributes of the existing terminal are updated. Repeated
                        // Terminal children would each overwrite the same terminal.
                        ParseWireableTerminalAttributes(dataAccessor.Terminal);
                        _cachedReader.SkipToEnd(); // Move through terminal element
                    }
                    else
                    {
                        _cachedReader.SkipToEnd();
                    }
                }
            }

            // When the file gives no DataItem name, the accessor falls back to its terminal's
            // identifier.
            if (string.IsNullOrEmpty(dataAccessor.DataItemName))
            {
                // This is a legacy upgrade scenario where the data accessor did not have a DataItemName
                // property, and its name came from its terminal.
                dataAccessor.DataItemName = dataAccessor.Terminal.Identifier;
            }
            return dataAccessor;
        }

        [SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", MessageId = "LabVIEW", Justification = "TODO")]
        private MethodCall ParseMethodCall()
        {
            MethodCall methodCall = NewContent<MethodCall>();
            if (_cachedReader.MoveToFirstAttribute())
            {
                do
                {
                    if (_cachedReader.LocalName.Equals("Target"))
                    {
                        // The replacement is case-sensitive, so only the exact spelling "Labview"
                        // becomes "LabVIEW" before the name is parsed.
                        methodCall.Target = QualifiedName.Parse(_cachedReader.Value.Replace("Labview", "LabVIEW"));
                    }
                    else if (!ParseNodeAttribute(methodCall, TerminalParsingPolicy.RequireTerminalIDs))
                    {
                        Result.ExtendedData.ReportUnknownName(methodCall, _cachedReader.LocalName, _cachedReader.Value);
                    }
                } while (_cachedReader.MoveToNextAttribute());
            }
            _cachedReader.MoveToElement();

            if (!_cachedReader.IsEmptyElement)
            {
                while (_cachedReader.Read())
                {
                    if (_cachedReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (_cachedReader.NodeType == XmlNodeType.Element && 
                        _cachedReader.LocalName.Equals("Terminal"))
                    {
                        NodeTerminal methodTerminal = ParseWireableTerminal<NodeTerminal>("Terminal", false);
                        methodCall.Terminals.Add(methodTerminal);
                    }
                    else
                    {
                        _cachedReader.SkipToEnd();
                    }
                }
            }
            // Layout runs after every terminal has been added, so the parsed terminals are matched
            // against the target rather than rebuilt from scratch.
            methodCall.LayoutMethodCall(MethodCallSignatureChangeReason.Relink);
            return methodCall;
        }

        /// <summary>
        /// Reads a ConfigurableMethodTerminal element. A ConfiguredValue attribute on the element
        /// is remembered, and each Terminal child is parsed as a ConfigurableMethodTerminal that
        /// receives that value. The last such child is returned, or null when there is none.
        /// </summary>
        private ConfigurableMethodTerminal ParseConfigurableMethodTerminal()
        {
            ConfigurableMethodTerminal returnedConfigurableMethodTerminal = null;
            bool configuredValueFoundInParent = false;
            string configuredValueInParent = null;

            // These are attributes from the owning Configurable Method Call. They take precedence over anything
            // in the configurable method terminal object.
            if (_cachedReader.MoveToFirstAttribute())
            {
                do
                {
                    if (_cachedReader.LocalName.Equals("ConfiguredValue"))
                    {
                        configuredValueFoundInParent = true;
                        configuredValueInParent = _cachedReader.Value;
                    }
                } while (_cachedReader.MoveToNextAttribute());
            }

            _cachedReader.MoveToElement();
            if (!_cachedReader.IsEmptyElement)
            {
                while (_cachedReader.Read())
                {
                    if (_cachedReader.NodeType == XmlNodeType.EndElement)
                        break;
                    else if (_cachedReader.NodeType == XmlNodeType.Element &&
                        _cachedReader.LocalName.Equals("Terminal"))
                    {
                        returnedConfigurableMethodTerminal = ParseWireableTerminal<ConfigurableMethodTerminal>("Terminal");

                        // Do the configured value here. This puts the confiured value from the method call to the terminal only
                        // if we find it. This also seems wrong since you could have multiple ConfigurableMethodTerminals in your ConfugurableMethodCall, but
                        // you can actually only one configured value in the ConfigurableMethodCall. I assume the first configurable method terminal to pick
                        // it up is the one it applies to. We'll have to change this when something goes wrong.
                        if (configuredValueFoundInParent)
                        {
                            returnedConfigurableMethodTerminal.ConfiguredValue = configuredValueInParent;
                        }
                    }
                    else
                    {
                        _cachedReader.SkipToEnd();
                    }
                }
            }
            return returnedConfigurableMethodTerminal;
        }

        private ConfigurableMethodCall ParseConfigurableMethodCall()
        {
            // Configurable calls are created through CreateForParse with the host instead of
            // NewContent, and then all share ParseConfigurableMethodCallCore.
            ConfigurableMethodCall configurableMethodCall = ConfigurableMethodCall.CreateForParse<ConfigurableMethodCall>(Host);
            return ParseConfigurableMethodCallCore<ConfigurableMethodCall>(configurableMethodCall);
        }

        private PairedConfigurableMethodCall ParsePairedConfigurableMethodCall()
        {
            PairedConfigurableMethodCall configurableMethodCall = ConfigurableMethodCall.CreateForParse<PairedConfigurableMethodCall>(Host);
            return ParseConfigurableMethodCallCore(configurableMethodCall);
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM007:DoNotThrowExceptionsDirectly", Justification = "TODO")]
        private SequenceNode ParseSequenceNode()
        {
            SequenceNode sequenceNode = NewContent<SequenceNode>();
            if (_cachedReader.MoveToFirstAttribute())
            {
                do
                {
                    if(!ParseNodeAttribute(sequenceNode, TerminalParsingPolicy.RequireTerminalIDs))
                    {
                        Result.ExtendedData.ReportUnknownName(sequenceNode, _cachedReader.LocalName, _cachedReader.Value);
                    }
                } while (_cachedReader.MoveToNextAttribute());
            }
            _cachedReader.MoveToElement();
            if (!_cachedReader.IsEmptyElement)
            {
                while (_cachedReader.Read())
                {
                    if (_cachedReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (_cachedReader.NodeType == XmlNodeType.Element &&
                        _cachedReader.LocalName.Equals("Terminal"))
                    {
                        NodeTerminal sequenceTerminal = ParseWireableTerminal<NodeTerminal>("Terminal", false);
                        sequenceNode.Terminals.Add(sequenceTerminal);
                    }
                    else
                    {
                        _cachedReader.SkipToEnd();
                    }
                }
            }
            if (sequenceNode.Terminals.Count != 1)
            {
                throw new InvalidParseException("Unexpected number of terminals during parse");
            }
            return sequenceNode;
        }

        private ConfigurableMegaAccessor ParseConfigurableMegaAccessor()
        {
            ConfigurableMegaAccessor configurableMethodCall = ConfigurableMethodCall.CreateForParse<ConfigurableMegaAccessor>(Host);
            return ParseConfigurableMethodCallCore<ConfigurableMegaAccessor>(configurableMethodCall);
        }

        private ConfigurableWaitFor ParseConfigurableWaitFor()
        {
            ConfigurableWaitFor configurableMethodCall = ConfigurableMethodCall.CreateForParse<ConfigurableWaitFor>(Host);
            return ParseConfigurableMethodCallCore<ConfigurableWaitFor>(configurableMethodCall);
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "version", Justification = "TODO")]
        private bool IsSourceFileVersionLessThan(Version version)
        {
            return ((_options.SourceFileVersion != null) &&
                    (version != null) &&
                    (_options.SourceFileVersion < version));
        }

        private ConfigurableMethodCall ParseConfigurableGlobal()
        {
            // In 1.0.2.1, configurable global was refactored from being
            // a unique model to starting life as a ConfigurableMethodCall.
        
            // But this refactor will be changing again, so don't involve
            // configurable globals in the addressing scheme until we've settled
            // on where configurable globals are going to live in the model now.
            bool isSourceFileVersionLessThan121 =
                IsSourceFileVersionLessThan(_x3GlobalRefactorVersion);
            if (isSourceFileVersionLessThan121)
            {
                Result.RequiresDirtying = true;
                    ConfigurableMethodCall method =
                    ConfigurableMethodCall.CreateForParse<ConfigurableMethodCall>(Host);
                // UserDefinedName is read before the core parser moves the reader through the
                // element. It becomes the in-memory configured value of the "name" terminal.
                string value = this.XmlReader.GetAttribute("UserDefinedName");

                ConfigurableMethodCall configurableGlobalMethodCall = ParseConfigurableMethodCallCore(method);

                if (configurableGlobalMethodCall != null)
                {
                    // CONSIDER: Need to implement parsing of terminals on a configurable global in
                    // 1.0.2.1.  This is because this wasn't done in order to mimick the
                    // functionality of the previous implementation of configurable global.  However
                    // in 1.1 we need to ensure that older files that had a datalog terminal still
                    // get a putative value terminal, otherwise the VI would have different behavior.
                    
                    // Create the terminal now if it wasn't parsed.  Even if it was, we're sure we
                    // are upgrading a configurable global from 1.0.2.1 so we still need to reset the
                    // InMemoryConfiguredValue anyway.
                    ConfigurableMethodTerminal terminal = configurableGlobalMethodCall.ConfigurableMethodTerminals
                        .Where((t) => t.Name.Equals("name"))
                        .FirstOrDefault();
                    if (terminal==null)
                        configurableGlobalMethodCall.ConfigurableMethodTerminals.Add(
                            new ConfigurableMethodTerminal(Direction.Input, BuiltinDataType.String,
                                                           "name",
                                                           new TerminalGeometry()));

                    terminal = configurableGlobalMethodCall.ConfigurableMethodTerminals
                        .Where((t) => t.Name.Equals("name"))
                        .FirstOrDefault();
                    if (terminal != null)
                        terminal.InMemoryConfiguredValue = value;
                    else
                        throw new InvalidOperationException("error mutating configurable global");
                }
                return configurableGlobalMethodCall;
            }
            throw new InvalidOperationException("don't expect configurable global anymore");
        }

        private StartBlock ParseStartBlock()
        {
            // Start blocks and built-in calls go through the same core parser. Built-in calls are
            // first initialized with their call type so that their signature is known before the
            // attributes are read.
            StartBlock startBlock = ConfigurableMethodCall.CreateForParse<StartBlock>(Host);
            return ParseConfigurableMethodCallCore<StartBlock>(startBlock);
        }

        private BuiltInConfigurableMethodCall ParseBuiltInConfigurableMethodCall(BuiltInConfigurableMethodCallType callType)
        {
            BuiltInConfigurableMethodCall builtInConfigurableMethodCall = ConfigurableMethodCall.CreateForParse<BuiltInConfigurableMethodCall>(Host);
            builtInConfigurableMethodCall.Initialize(callType);
            return ParseConfigurableMethodCallCore<BuiltInConfigurableMethodCall>(builtInConfigurableMethodCall);
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "No")]
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        private T ParseConfigurableMethodCallCore<T>(T configurableMethodCall)
            where T : ConfigurableMethodCall
        {
            if (XmlReader.MoveToFirstAttribute())
            {
                do
                {
                    if (XmlReader.LocalName.Equals("Target"))
                    {
                        QualifiedName fullyQualified = QualifiedName.Parse(XmlReader.Value);

                        // This is here for backwards compatibility with 1.0 files. There are a couple
                        // of terms, configurable globals, that can get "Target" attributes that start
                        // with "Project::". All other methods only have the identifier. For compatibility
                        // these guys need to just be the identifier by itself, so remove the first chunk.
                        // This was mostly a problem create prior to a bug fix in ContextWorker.cs. However,
                        // some of those methods, such as globals for MyResult, could have their platform
                        // version bumped and become broken.
                        if (IsSourceFileVersionLessThan(_x3ProjectNamespaceRemovedFromMethodCallTargetVersion) &&
                            fullyQualified.Identifiers.Count() == 2 &&
                            fullyQualified.Head.Equals("Project"))
                        {
                            fullyQualified = fullyQualified.Tail; // Just use the identifier
                        }

                        // The redirector is an optional import (AllowDefault), so a null means
                        // targets are used exactly as read.
                        IProjectImportDependencyRedirector redirector = this.ProjectImportDependencyRedirector;
                        if (redirector != null)
                        {
                            fullyQualified = redirector.GetRedirectedDependency(fullyQualified);
                        }

                        configurableMethodCall.Target = fullyQualified;
                    }
                    else if (XmlReader.LocalName.Equals("FreshlyCreatedMyBlock"))
                    {
                        try
                        {
                            configurableMethodCall.FreshlyCreatedMyBlock = bool.Parse(XmlReader.Value);
                        }
                        catch (FormatException)
                        {
                            // ignored
                        }
                    }
                    else if ((configurableMethodCall is PairedConfigurableMethodCall)&&
                        XmlReader.LocalName.Equals("PairedStructure"))
                    {
                        (configurableMethodCall as PairedConfigurableMethodCall).PairedStructureIdentifierForParse = ParseIdentifier(_cachedReader.Value);
                    }
                    else if ((configurableMethodCall is ConfigurableMegaAccessor) && 
                        XmlReader.LocalName.Equals("AccessorType"))
                    {
                        string meaStr = _cachedReader.Value;
                        ConfigurableMegaAccessorType meaType;
                        if (Enum.TryParse<ConfigurableMegaAccessorType>(meaStr, out meaType))
                        {
                            (configurableMethodCall as ConfigurableMegaAccessor).ConfigurableMegaAccessorType = meaType;
                        }
                    }
                    else if (configurableMethodCall.IsCommentBlock &&
                        XmlReader.LocalName.Equals("Comment"))
                    {
                        configurableMethodCall.CommentText = _cachedReader.Value;
                    }
                    else
                    {
                        // Delegate attribute parsing to parent. This can cause name clashes below, but better
                        // to have duplicate parsing code.
                        if (!ParseNodeAttribute(configurableMethodCall, TerminalParsingPolicy.RequireTerminalIDs))
                        {
                            Result.ExtendedData.ReportUnknownName(configurableMethodCall, XmlReader.LocalName, XmlReader.Value);
                        }
                    }
                } while (XmlReader.MoveToNextAttribute());
            }

            XmlReader.MoveToElement();
            if (!XmlReader.IsEmptyElement)
            {
                while (XmlReader.Read())
                {
                    if (XmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (XmlReader.NodeType == XmlNodeType.Element &&
                        XmlReader.LocalName.Equals("ConfigurableMethodTerminal"))
                    {
                        // After each configurable terminal is parsed, the redirector, when
                        // present, can rewrite its configured value in the same way targets are
                        // redirected.
                        ConfigurableMethodTerminal methodTerminal = ParseConfigurableMethodTerminal();
                        configurableMethodCall.Terminals.Add(methodTerminal);

                        if (ProjectImportDependencyRedirector != null)
                        {
                            ProjectImportDependencyRedirector.RedirectConfiguredValue(methodTerminal);
                        }
                    }
                    else if (XmlReader.NodeType == XmlNodeType.Element &&
                        XmlReader.LocalName.Equals("Terminal"))
                    {
                        NodeTerminal methodTerminal = ParseWireableTerminal<NodeTerminal>("Terminal");
                        configurableMethodCall.Terminals.Add(methodTerminal);
                    }
                    else if (XmlReader.NodeType == XmlNodeType.Element &&
                        XmlReader.LocalName.Equals("ConfigurableMethodCall"))
                    {
                        // A nested ConfigurableMethodCall is always parsed, so that the reader
                        // moves past it, but it is kept only when the outer call is a datalog, as
                        // one of its sensor-read sub-VIs.
                        ConfigurableMethodCall configurableMethodCall2 = ParseConfigurableMethodCall();
                        if (configurableMethodCall.IsDatalog)
                        {
                            configurableMethodCall.SensorReadSubVIs.Add(configurableMethodCall2);
                        }
                    }
                    else
                    {
                        XmlReader.SkipToEnd();
                    }
                }
            }

            // Layout is done once all terminals are present, and the call's own instance is
            // returned so that callers keep their concrete type.
            configurableMethodCall.LayoutMethodCall(MethodCallSignatureChangeReason.Relink);
            return configurableMethodCall;
        }
        
        /// <summary>
        /// Array literals are parsed exactly like scalar literals. The data type text decides that
        /// the value is an array.
        /// </summary>
        private Literal ParseArrayLiteral()
        {
            return ParseLiteralBase(NewContent<Literal>());
        }

        private Literal ParseLiteral()
        {
            return ParseLiteralBase(NewContent<Literal>());
        }

        /// <summary>
        /// Builds a literal from its Interpretation and DataType attributes and its text content.
        /// When the value, type or interpretation is missing or cannot be used, it falls back to a
        /// plain string literal with an error. In every case it then applies the Boolean-array
        /// facade fixup.
        /// </summary>
        private Literal ParseLiteralBase(Literal literal)
        {
            // Both attributes are read up front, because ParseNodeAttributes moves the reader over
            // the attribute list.
            string interpretationString = _cachedReader.GetAttribute("Interpretation");
            string dataTypeString = _cachedReader.GetAttribute("DataType");

            ParseNodeAttributes(literal);

            _cachedReader.MoveToElement();
            string value = null;
            if (!_cachedReader.IsEmptyElement)
            {
                while (_cachedReader.Read())
                {
                    if (_cachedReader.NodeType == XmlNodeType.EndElement)
                        break;
                    else if (_cachedReader.NodeType == XmlNodeType.Text)
                    {
                        // If the element has several text nodes, the last one read becomes the
                        // value.
                        value = _cachedReader.Value;
                    }
                    else
                    {
                        _cachedReader.SkipToEnd();
                    }
                }
            }

            // Clean up malformed data
            if (interpretationString == "String" || interpretationString == "Dynamic")
            {
                interpretationString = "Exact";
            }

            IDataType type = null;
            // A literal with no text but a parsable type gets that type's default value in text
            // form, so a numeric type would normally yield its zero value as text.
            if (value == null && dataTypeString != null)
            {
                type = ParseDataType(dataTypeString);
                if (type != null)
                {
                    value = type.CreateDefaultValue().ToString();
                }
            }

            // A missing value, DataType or Interpretation sends the literal to the corrupt path.
            // So does a type that does not parse or an interpretation name that Enum.TryParse
            // rejects.
            if (value == null || dataTypeString == null || interpretationString == null)
            {
                HandleCorruptLiteral(literal, value, dataTypeString);
            }
            else
            {
                if (type == null)
                {
                    type = ParseDataType(dataTypeString);
                }
                LiteralInterpretation literalInterpretation;
                bool literalInterpretationIsAssigned = Enum.TryParse<LiteralInterpretation>(interpretationString, out literalInterpretation);
                if (type == null || !literalInterpretationIsAssigned)
                {
                    HandleCorruptLiteral(literal, value, dataTypeString);
                }
                else
                {
                    // The data type is set on the literal before the value text is applied, so
                    // that the text is interpreted as that type.
                    literal.SetDataFromType(type);
                    try
                    {
                        //String do not need parser
                        if (type == BuiltinDataType.String)
                        {
                            using (MixedInlineTokenizer tokenizer = new MixedInlineTokenizer(value))
                            {
                                literal.SetDataFromText(tokenizer.ReadToken().Text, CultureInfo.InvariantCulture);
                            }
                        }
                        else
                        {
                            // Other types are deserialized from the text. An
                            // InvalidOperationException here also sends the literal to the corrupt
                            // path.
                            literal.SetDataFromSerializedText(value, type);
                        }
                    }
                    catch (InvalidOperationException)
                    {
                        HandleCorruptLiteral(literal, value, dataTypeString);
                    }
                }
            }

            FixupBooleanArrayConstantFacade(literal);

            return literal;
        }

        [Todo("Jordan Ellery", "This is backwards compatibility code for post-EAR VIs that can go away at some point")]
        private static void FixupBooleanArrayConstantFacade(Literal literal)
        {
            if (literal.Facade == "BooleanArrayConstantFacade")
            {
                literal.Facade = "ArrayConstantFacade";
                if (literal.Width < 44d)
                {
                    literal.Width = 44d;
                }
            }
        }

        /// <summary>
        /// Turns a literal that failed to parse into an exact string literal holding the raw text,
        /// with no facade, and reports a format error that quotes the text and type. For the value
        /// abc and type T the message reads "Internal error in parsing constant
        /// &lt;abc&gt;(DataType: T). Recreating this constant may fix this issue."
        /// </summary>
        private static void HandleCorruptLiteral(Literal literal, string value, string possibleDataType)
        {
            literal.Interpretation = LiteralInterpretation.Exact;
            literal.SetDataFromType(BuiltinDataType.String);
            literal.Facade = string.Empty;
            literal.SetDataFromText(value != null ? value : string.Empty, CultureInfo.InvariantCulture);

            string parsedValueString = !string.IsNullOrEmpty(value) ?
                string.Format(CultureInfo.InvariantCulture, " <{0}>", value) : 
                string.Empty;

            string possibleDataTypeString = possibleDataType != null ?
                string.Format(CultureInfo.InvariantCulture, "(DataType: {0})", possibleDataType) :
                string.Empty;

            literal.ReportError("FileFormat", 0,
                 string.Format(CultureInfo.InvariantCulture,
                                  "Internal error in parsing constant{0}{1}. Recreating this constant may fix this issue.",
                                   parsedValueString, possibleDataTypeString));
        }
        #region Grow node parsing

        /// <summary>
        /// Each attribute is offered both to the vertical-grow helper and to the ConcatenateInputs
        /// helper. Terminal IDs are then remapped for older files before the standard node
        /// attributes are read.
        /// </summary>
        private BuildArray ParseBuildArray()
        {
            BuildArray buildArrayNode = NewContent<BuildArray>();

            if (_cachedReader.MoveToFirstAttribute())
            {
                do
                {
                    ParseVerticalGrowNodeAttribute(buildArrayNode);
                    ParseConcatenateInputsAttribute(buildArrayNode);
                } while (_cachedReader.MoveToNextAttribute());
            }

            FixTerminalIdsForOldVIsWithGrowNodes(buildArrayNode);
            ParseNodeAttributes(buildArrayNode);
            return buildArrayNode;
        }

        /// <summary>
        /// Returns true whenever the attribute is ConcatenateInputs, even when its value is not a
        /// boolean. A bad value is reported as format error 25 and recorded, and the flag is left
        /// unchanged.
        /// </summary>
        private bool ParseConcatenateInputsAttribute(BuildArray buildArray)
        {
            if (_cachedReader.LocalName.Equals("ConcatenateInputs"))
            {
                bool value = false;
                if (bool.TryParse(_cachedReader.Value, out value))
                {
                    buildArray.ConcatenateInputs = value;
                }
                else
                {
                    Content element = buildArray as Content;
                    if (element != null)
                    {
                        element.ReportError("FileFormat", 25);
                        Result.ExtendedData.ReportBadValue(element, _cachedReader.LocalName, _cachedReader.Value);
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads the Rank attribute from the attribute list, then the standard node attributes. No
        /// terminal remapping is done, because these nodes do not grow vertically.
        /// </summary>
        private Node ParseRankAdaptiveNode<T>() where T : Node, IRankAdaptiveNode, new()
        {
            T rankAdaptiveGrowNode = NewContent<T>();
            
            if (_cachedReader.MoveToFirstAttribute())
            {
                do
                {
                    ParseRankAttribute(rankAdaptiveGrowNode);
                } while (_cachedReader.MoveToNextAttribute());
            }

            ParseNodeAttributes(rankAdaptiveGrowNode);
            return rankAdaptiveGrowNode;
        }

        /// <summary>
        /// Reads the grow attributes and remaps the terminal IDs of old files before the node
        /// attributes, so that the terminal connections are read with the remapped IDs.
        /// </summary>
        private Node ParseVerticalGrowNode<T>() where T : Node, IVerticalGrowNode, new()
        {
            T verticalGrowNode = NewContent<T>();
            if (_cachedReader.MoveToFirstAttribute())
            {
                do
                {
                    ParseVerticalGrowNodeAttribute(verticalGrowNode);
                } while (_cachedReader.MoveToNextAttribute());
            }

            FixTerminalIdsForOldVIsWithGrowNodes(verticalGrowNode);
            ParseNodeAttributes(verticalGrowNode);
            return verticalGrowNode;
        }

        /// <summary>
        /// Rank is tried first for each attribute. Only attributes that are not Rank go to the
        /// vertical-grow helper.
        /// </summary>
        private Node ParseRankAdaptiveVerticalGrowNode<T>()
            where T : Node, IVerticalGrowNode, IRankAdaptiveNode, new()
        {
            T rankAdaptiveGrowNode = NewContent<T>();
            if (_cachedReader.MoveToFirstAttribute())
            {
                do
                {
                    if(!ParseRankAttribute(rankAdaptiveGrowNode))
                    {
                        ParseVerticalGrowNodeAttribute(rankAdaptiveGrowNode);
                    }
                } while (_cachedReader.MoveToNextAttribute());
            }

            FixTerminalIdsForOldVIsWithGrowNodes(rankAdaptiveGrowNode);
            ParseNodeAttributes(rankAdaptiveGrowNode);
            return rankAdaptiveGrowNode;
        }

        /// <summary>
        /// Returns true whenever the attribute is Rank. A non-integer value is reported as format
        /// error 24 on nodes that are Content, and the node's rank stays as it was.
        /// </summary>
        private bool ParseRankAttribute(IRankAdaptiveNode node)
        {
            if (_cachedReader.LocalName.Equals("Rank"))
            {
                int value = 1;
                if (int.TryParse(_cachedReader.Value, out value))
                {
                    node.Rank = value;
                }
                else
                {
                    Content element = node as Content;
                    if (element != null)
                    {
                        element.ReportError("FileFormat", 24);
                        Result.ExtendedData.ReportBadValue(element, _cachedReader.LocalName, _cachedReader.Value);
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads the Terminals attribute of a grow node. For each listed terminal connection that
        /// has a wire, it finds the middle terminal derived from the saved ID and gives it the
        /// saved ID, then prepares it for that wire. Connections whose derived terminal is not
        /// found, or that have no wire, are left unchanged.
        /// </summary>
        private void FixTerminalIdsForOldVIsWithGrowNodes(Node node)
        {
            // This code does the work of changing the ids of terminals out
            // from underfoot at the last moment during parse, before the 
            // parse model logic persists the terminals. There is a bit of 
            // cache data stored during the original terminal parse itself, but
            // this occurs after the dynamid terminal would normally be added
            // during the open process.

            // The basic problem is that the current VIs grow up and down.
            // In the old VIs the middle terminal essentially didn't exist
            // because in the formula node case it can be shifted to above or
            // below. In the normal grow node case they can never be both at the 
            // same time. The old files had wires going to the middle terminal, but
            // openning that way automatically makes those terminals visible. We want to
            // make our vertex list that way when we open a VI to keep the wires unaltered.
            // When we expand the terminal becausea of some user interaction, we add the terminal back
            // in the middle. We'e therefore need to treat the top terminal in the files as the middle terminal
            // and make the the top and bottom terminals invisible
            _cachedReader.MoveToFirstAttribute();
            // MoveToAttribute jumps straight to the Terminals attribute. A node without one is not
            // changed.
            if (_cachedReader.MoveToAttribute("Terminals"))
            {
                List<TerminalConnection> terminal = ParseTerminalConnections(_cachedReader.Value);
                foreach (TerminalConnection tc in terminal)
                {
                    // get the middle terminal id from the top terminal id that was persisted on the line
                    string middleTerminalId = GrowNodeTerminalIDMutator.MutateTerminalID(tc.TerminalId, node);

                    WireableTerminal middleTerminal = null;
                    if (node.TryGetWireableTerminal(middleTerminalId, out middleTerminal))
                    {
                        if (middleTerminal != null && !string.IsNullOrEmpty(tc.WireId))
                        {
                            // change the IDs of what's on the line to be the middle terminal Ids 
                            // from top terminal IDs.
                            middleTerminal.Identifier = tc.TerminalId;
                            PrepareWireableTerminal(tc.WireId, middleTerminal);
                        }
                    }
                }
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private bool IsParsedVersionLessThan(Version version)
        {
            if (!string.IsNullOrEmpty(_loadedFromVersionString))
            {
                Version parsedVersion = new Version(_loadedFromVersionString);
                return parsedVersion < version;
            }
            return false;
        }

        /// <summary>
        /// Creates the node, reads its standard attributes and then passes over the rest of the
        /// element, child terminals included, without further parsing.
        /// </summary>
        private Node ParseNode<T>() 
            where T : Node, new()
        {
            T node = NewContent<T>();
            ParseNodeAttributes(node);

            _cachedReader.MoveToElement();
            _cachedReader.SkipToEnd();
            return node;
        }

        /// <summary>
        /// Reads ComparisonMode case-insensitively along with the standard node attributes. An
        /// unknown mode name is recorded as unknown and the node keeps its constructed default.
        /// </summary>
        private Node ParseNodeWithComparisonModeProperty<T>()
            where T : Node, IComparisonModeProperty, new()
        {
            T node = new T();
            bool comparisonModeParsedSucceeded = false;
            if (_cachedReader.MoveToFirstAttribute())
            {
                do
                {
                    if (_cachedReader.LocalName.Equals("ComparisonMode"))
                    {
                        try
                        {
                            node.ComparisonMode = (ComparisonMode)Enum.Parse(typeof(ComparisonMode), _cachedReader.Value, true);
                            comparisonModeParsedSucceeded = true;
                        }
                        catch (ArgumentException)
                        {
                            Result.ExtendedData.ReportUnknownName(node, _cachedReader.LocalName, _cachedReader.Value);
                        }
                    }
                    else if (!ParseNodeAttribute(node, default(TerminalParsingPolicy)))
                    {
                        Result.ExtendedData.ReportUnknownName(node, _cachedReader.LocalName, _cachedReader.Value);
                    }
                } while (_cachedReader.MoveToNextAttribute());
            }

            if (!comparisonModeParsedSucceeded)
            {
                if (!string.IsNullOrEmpty(_loadedFromVersionString))
                {
                    Version thresholdVersion = new Version("1.0.0.426");
                    Version parsedVersion = new Version(_loadedFromVersionString);
                    if (parsedVersion < thresholdVersion)
                    {
                        node.ComparisonMode = ComparisonMode.CompareAggregates;
                    }
                }
            }

            _cachedReader.MoveToElement();
            _cachedReader.SkipToEnd();
            return node;
        }

        /// <summary>
        /// The primitive kind comes from the element's local name, matched case-insensitively
        /// against PrimitiveKind. A name that does not match gives PrimitiveKind.None rather than
        /// failing the parse.
        /// </summary>
        private Primitive ParsePrimitive()
        {
            string nodeKindString = _cachedReader.LocalName;
            Primitive node = NewContent<Primitive>();
            try
            {
                node.Kind = (PrimitiveKind)Enum.Parse(typeof(PrimitiveKind), nodeKindString, true);
            }
            catch (ArgumentException)
            {
                node.Kind = PrimitiveKind.None;
            }
            ParseNodeAttributes(node);

            _cachedReader.SkipToEnd();
            return node;
        }

        /// <summary>
        /// Builds a diagram comment from its size, attach and unpinned-size attributes and its
        /// Content child. Bad enum values are reported as errors but do not stop the parse.
        /// </summary>
        private Comment ParseComment()
        {
            Comment comment = NewContent<Comment>();

            if (_cachedReader.MoveToFirstAttribute())
            {
                do
                {
                    if(_cachedReader.LocalName.Equals("SizeMode"))
                    {
                        try
                        {
                            comment.SizeMode = (CommentSizeMode)Enum.Parse(typeof(CommentSizeMode), _cachedReader.Value, true);
                        }
                        catch (ArgumentException)
                        {
                            comment.ReportError("FileFormat", 0, "Could not parse comment size mode.");
                        }
                    }
                    else if(_cachedReader.LocalName.Equals("UnpinnedSizeMode"))
                    {
                        try
                        {
                            comment.UnpinnedSizeMode = (CommentSizeMode)Enum.Parse(typeof(CommentSizeMode), _cachedReader.Value, true);
                        }
                        catch (ArgumentException)
                        {
                            comment.ReportError("FileFormat", 0, "Could not parse comment unpinned size mode.");
                        }
                    }
                    else if(_cachedReader.LocalName.Equals("AttachStyle"))
                    {
                        try
                        {
                            comment.AttachStyle = (CommentAttachStyle)Enum.Parse(typeof(CommentAttachStyle), _cachedReader.Value, true);
                        }
                        catch (ArgumentException)
                        {
                            comment.ReportError("FileFormat", 0, "Could not parse comment attach style.");
                        }
                    }
                    else if (_cachedReader.LocalName.Equals("UnpinnedWidth"))
                    {
                        // Dev12_Beta1 used UnpinnedWidth ands UnpinnedHeight instead of UnpinnedSize. VIs saved with those
                        // files will no longer return a valid double but a range of 0 to 1.
                        comment.UnpinnedSize = new Size(
                            double.Parse(_cachedReader.Value, CultureInfo.InvariantCulture),
                            comment.UnpinnedSize.Height);
                    }
                    else if (_cachedReader.LocalName.Equals("UnpinnedHeight"))
                    {
                        // Dev12_Beta1 used UnpinnedWidth ands UnpinnedHeight instead of UnpinnedSize. VIs saved with those
                        // files will no longer return a valid double but a range of 0 to 1.
                        comment.UnpinnedSize = new Size(comment.UnpinnedSize.Width,
                            double.Parse(_cachedReader.Value, CultureInfo.InvariantCulture));
                    }
                    else if(_cachedReader.LocalName.Equals("AttachedTo"))
                    {
                        comment.AttachedToPath = _cachedReader.Value;
                    }
                    else if(_cachedReader.LocalName.Equals("AttachedToPoint"))
                    {
                        // A point that does not parse is reported as format error 15 on the
                        // comment's logical model and recorded as a bad value.
                        Point attachmentPoint = new Point();
                        
                         if(XmlModelParserHelpers.TryParsePointXml(_cachedReader.Value, out attachmentPoint))
                         {
                             comment.AttachedToPoint = attachmentPoint;
                         }
                        else
                         {
                             comment.LogicalModel.ReportError("FileFormat", 15);
                             Result.ExtendedData.ReportBadValue(comment, _cachedReader.LocalName, _cachedReader.Value);
                         }
                    }
                    // Every attribute is also offered to the view-element helper, including those
                    // already handled above.
                    ParseViewElementAttribute(comment);

                }
                while (_cachedReader.MoveToNextAttribute());

            }
            _cachedReader.MoveToElement();
            if (!_cachedReader.IsEmptyElement)
            {
                while (_cachedReader.Read())
                {
                    if (_cachedReader.NodeType == XmlNodeType.EndElement)
                        break;
                    else if (_cachedReader.LocalName.Equals("Content"))
                    {
                        // The Content element's text becomes the comment text, and the loop stops
                        // there without reading past the comment's own end tag.
                        comment.Content = _cachedReader.ReadElementContentAs(typeof(string), null) as string;
                        break;
                    }
                }
            }
            return comment;
        }

        #endregion

        // Wires are parsed different because we need to know if the
        // parent is the BlockDiagram model.
        private Wire ParseWire()
        {
            // Wires go through the shared generic wire parser with the element name "Wire".
            return ParseWire<Wire>("Wire");
        }

        /// <summary>
        /// Asks the composition container for every model parser export on each call. It returns
        /// true when any export's metadata namespace equals ns, and false when there is no host.
        /// </summary>
        private bool IsParseable(string ns)
        {
            if (Host != null)
            {
                IEnumerable<Lazy<IModelParser, IModelParserInfo>> parseInfos =
                    Host.CompositionContainer.GetExports<IModelParser, IModelParserInfo>();
                return parseInfos.Where((e) => e.Metadata.ParserNamespace == ns).Any();
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the single parser whose metadata namespace equals ns. Single throws if there is
        /// none or more than one.
        /// </summary>
        private IModelParser CreateParser(string ns)
        {
            IEnumerable<Lazy<IModelParser, IModelParserInfo>> parseInfos =
                Host.CompositionContainer.GetExports<IModelParser, IModelParserInfo>();
            return parseInfos.Where((e) => e.Metadata.ParserNamespace == ns).Single().Value;
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private T NewContent<T>()
            where T : Content, new()
        {
            T value = new T();
            value.UseUnattachedRecruiter = false;
            return value;
        }

        /// <summary>
        /// Both tables are filled once in the constructor and only read after that.
        /// </summary>
        private Dictionary<string, SingleElementParser> _allParsers;
        private Dictionary<string, SingleElementParser> _diagramChildParser;

        // Should be refactored into a VersionBasedReleaseInfo property somehow, but keeping it general is tricky
        // when we need to be able to really promote each piece by piece.
        private string _loadedFromVersionString;

        /// <summary>
        /// Each handler reads the element under _cachedReader and returns the model element it
        /// built.
        /// </summary>
        private delegate Element SingleElementParser();
        /// <summary>
        /// A copy of the base XmlReader property taken in OnParse. Every handler advances this
        /// shared reader, so handlers must run one after another and leave it at their element's
        /// end.
        /// </summary>
        private XmlReader _cachedReader;

        /// <summary>
        /// Options handed to Initialize. They supply the VI name and the source file version used
        /// by the legacy checks.
        /// </summary>
        private ModelParserOptions _options;

        /// <summary>
        /// Version thresholds for the configurable-global path and for removing the project prefix
        /// from targets. Both are compared against the options' SourceFileVersion by
        /// IsSourceFileVersionLessThan.
        /// </summary>
        private static readonly Version _x3GlobalRefactorVersion = new Version(1, 0, 2, 1);
        private static readonly Version _x3ProjectNamespaceRemovedFromMethodCallTargetVersion = new Version(1, 0, 2, 8);
    }
}
