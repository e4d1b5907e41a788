/*
 * Four sealed node classes each describe one overload of a scale-by-maximum-absolute-value
 * function on a diagram: an array of waveforms, a 1D double array, a 2D double array and a scalar
 * double. The XML parser calls each class's Create factory, which runs the constructor to set
 * Target and then Init, which adds the default terminals and lays them out. While a saved node
 * loads, AddParsedComponent swaps each default terminal for the parsed terminal with the same
 * identifier. At compile time BuildDfirNode passes the node and its terminal info to a same-named
 * compilation node, and a static alias map per class gives each terminal identifier a display
 * label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.Compiler;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using NationalInstruments.Core;
using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// This Node represents the MultipleChannels overload of the Analysis Library Quick Scale function
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Quick Scale")]
    [System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class QuickScaleMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Shared by every instance of this class and null until GetTerminalAliases is first read;
        /// after that it holds the same map for the rest of the process.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        /// <summary>
        /// Local XML name for this node; it must match the name in the parser factory attribute on
        /// Create so a saved node is read back as this class.
        /// </summary>
        internal const string ElementName = "QuickScaleMultipleChannel";

        /// <summary>
        /// Names the same function as Target in the constructor, but with single-colon separators
        /// and kept as a plain string rather than a parsed qualified name.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Conditioning:Scale by Max Abs Wfms.gvi");

        /// <summary>
        /// Constructor
        /// </summary>
        public QuickScaleMultipleChannelNode()
            : base()
        {
            // Uses double-colon separators, which QualifiedName.Parse splits into name parts; this
            // string and FunctionIdentifier must stay in step so both refer to the same function.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Conditioning::Scale by Max Abs Wfms.gvi"));
        }

        /// <summary>
        ///  Implementation of the Xml element name
        /// </summary>
        public override XName XmlElementName
        {
            // Pairs ElementName with the namespace given in the attribute on Create; if either
            // part differs, written elements would not match the registered factory.
            get { return XName.Get(ElementName, "http://schemas.vendor.example/LabVIEW.VI"); }
        }

        /// <summary>
        /// Method called when creating the Node
        /// </summary>
        [XmlParserFactoryMethod("QuickScaleMultipleChannel", "http://schemas.vendor.example/LabVIEW.VI")]
        public static QuickScaleMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor has already set Target by the time this returns; no terminals exist
            // yet.
            var element = new QuickScaleMultipleChannelNode();
            // Init is virtual and needs the create info, so it runs here after construction rather
            // than inside the constructor.
            element.Init(elementCreateInfo);
            // Returns a node that is fully initialized, with its terminals and layout in place.
            return element;
        }

        /// <summary>
        /// Implementation of the Init method
        /// </summary>
        /// <param name="elementCreateInfo">Instance of the element create info</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base is initialized before any terminal is added, so components below are
            // attached to a node whose base state is set up.
            base.Init(elementCreateInfo);
            // Identifiers starting with L are inputs at x 0 and those starting with R are outputs
            // at x 50; rows are set by y, e.g. L0 and R0 share y 5 while the error pair L4 and R4
            // sit at y 45. This waveform array input is the only Required terminal.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "L0", new SMPoint(0, 5))
            {
                Usage = TerminalUsage.Required
            });
            // The scaled output has the same waveform array type as the L0 input.
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, "R0", new SMPoint(50, 5))
            {
                Usage = TerminalUsage.Recommended
            });
            // A single double output one row below R0, at y 15.
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Double, "R1", new SMPoint(50, 15))
            {
                Usage = TerminalUsage.Recommended
            });
            // The error input and output at y 45 are both Recommended, so the node can be wired
            // without them.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45))
            {
                Usage = TerminalUsage.Recommended
            });
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45))
            {
                Usage = TerminalUsage.Recommended
            });

            // Runs once, after all five terminals exist, so the layout takes in the complete set.
            LayoutMethodCall();
        }

        /// <summary>
        /// overrides the AddParsedComponent method
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            // The cast gives null for components that are not terminals, and those skip the
            // replacement step.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Replace any existing terminal that has the same identifier as the parsed terminal
                var terminalWithNoMetaData = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                // On load, Init has already added a default terminal for each identifier, e.g. a
                // saved L0 matches Init's L0; without removing it the node would hold two L0
                // terminals. A parsed identifier that Init never created finds no match and is
                // simply added.
                if (terminalWithNoMetaData != null)
                {
                    // Only the first match is removed, which is enough because Init adds each
                    // identifier once.
                    RemoveComponent(terminalWithNoMetaData);
                }
            }
            // Every parsed component, terminal or not, reaches the base method after any
            // replacement.
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Implementation of the Build method
        /// </summary>
        /// <param name="terminalInfo">Plugin node terminal info</param>
        /// <param name="helper">Plugin node DFIR builder helper</param>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the compilation node of the same class name from the compilation namespace,
            // passing this source node and the terminal info, with null as the middle argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.QuickScaleMultipleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        ///  Gets the terminal aliases
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Only the first read builds the map; later reads return that same dictionary
                // instance.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Keys are the terminal identifiers used in Init and values are display
                    // labels; e.g. R0 is labeled as the signal divided by the R1 value
                    // max(|signal|).
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["R0"] = "signal / max(|signal|)";
                    _terminalAliases["R1"] = "max(|signal|)";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                }
                // Callers get the stored dictionary itself, so any entry a caller changes is seen
                // by every later caller.
                return _terminalAliases;
            }
        }
    }
    /// <summary>
    /// This Node represents the 1DDBL overload of the Analysis Library Quick Scale function
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Quick Scale")]
    [System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class QuickScale1DDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Separate from the static field of the other classes: each class builds and keeps its own
        /// map.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        /// <summary>
        /// Must match the element name in this class's parser factory attribute.
        /// </summary>
        internal const string ElementName = "QuickScale1DDBL";

        /// <summary>
        /// Refers to the 1D variant of the function; it must name the same file as Target below.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Conditioning:Scale by Max Abs 1D.gvi");

        /// <summary>
        /// Constructor
        /// </summary>
        public QuickScale1DDBLNode()
            : base()
        {
            // Parsed with double-colon separators, unlike the single-colon FunctionIdentifier
            // string.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Conditioning::Scale by Max Abs 1D.gvi"));
        }

        /// <summary>
        ///  Implementation of the Xml element name
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://schemas.vendor.example/LabVIEW.VI"); }
        }

        /// <summary>
        /// Method called when creating the Node
        /// </summary>
        [XmlParserFactoryMethod("QuickScale1DDBL", "http://schemas.vendor.example/LabVIEW.VI")]
        public static QuickScale1DDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new QuickScale1DDBLNode();
            // As in the other overloads, Init runs only after the constructor has set Target.
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Implementation of the Init method
        /// </summary>
        /// <param name="elementCreateInfo">Instance of the element create info</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // Same terminal layout as the waveform overload, but L0 and R0 carry one-dimensional
            // double arrays; R1 is still one double.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0, 5))
            {
                Usage = TerminalUsage.Required
            });
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5))
            {
                Usage = TerminalUsage.Recommended
            });
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Double, "R1", new SMPoint(50, 15))
            {
                Usage = TerminalUsage.Recommended
            });
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45))
            {
                Usage = TerminalUsage.Recommended
            });
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45))
            {
                Usage = TerminalUsage.Recommended
            });

            // Lays out all five terminals once they have been added.
            LayoutMethodCall();
        }

        /// <summary>
        /// overrides the AddParsedComponent method
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Replace any existing terminal that has the same identifier as the parsed terminal
                var terminalWithNoMetaData = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                // Drops Init's default terminal with the parsed terminal's identifier so the
                // parsed one takes its place instead of sitting beside it.
                if (terminalWithNoMetaData != null)
                {
                    RemoveComponent(terminalWithNoMetaData);
                }
            }
            // Non-terminal components and unmatched terminals pass through unchanged.
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Implementation of the Build method
        /// </summary>
        /// <param name="terminalInfo">Plugin node terminal info</param>
        /// <param name="helper">Plugin node DFIR builder helper</param>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compilation node has the same class name as this one but comes from the
            // compilation namespace; the middle argument is null.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.QuickScale1DDBLNode(this, null, terminalInfo);
        }

        /// <summary>
        ///  Gets the terminal aliases
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built on first read only; the five keys match the identifiers added in Init.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["R0"] = "signal / max(|signal|)";
                    _terminalAliases["R1"] = "max(|signal|)";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                }
                // Returns the stored map, shared across all callers.
                return _terminalAliases;
            }
        }
    }
    /// <summary>
    /// This Node represents the 2DDBL overload of the Analysis Library Quick Scale function
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Quick Scale")]
    [System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class QuickScale2DDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Static per class, so this map is not shared with the other overloads.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        internal const string ElementName = "QuickScale2DDBL";

        /// <summary>
        /// Names the 2D variant; Target below names the same file with double-colon separators.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Conditioning:Scale by Max Abs 2D.gvi");

        /// <summary>
        /// Constructor
        /// </summary>
        public QuickScale2DDBLNode()
            : base()
        {
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Conditioning::Scale by Max Abs 2D.gvi"));
        }

        /// <summary>
        ///  Implementation of the Xml element name
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://schemas.vendor.example/LabVIEW.VI"); }
        }

        /// <summary>
        /// Method called when creating the Node
        /// </summary>
        [XmlParserFactoryMethod("QuickScale2DDBL", "http://schemas.vendor.example/LabVIEW.VI")]
        public static QuickScale2DDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new QuickScale2DDBLNode();
            // Creation order is the same as in the other overloads: construct, then Init with the
            // parser's create info.
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Implementation of the Init method
        /// </summary>
        /// <param name="elementCreateInfo">Instance of the element create info</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // Here L0 and R0 carry two-dimensional double arrays, while R1 remains a single double
            // at y 15.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L0", new SMPoint(0, 5))
            {
                Usage = TerminalUsage.Required
            });
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, "R0", new SMPoint(50, 5))
            {
                Usage = TerminalUsage.Recommended
            });
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Double, "R1", new SMPoint(50, 15))
            {
                Usage = TerminalUsage.Recommended
            });
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45))
            {
                Usage = TerminalUsage.Recommended
            });
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45))
            {
                Usage = TerminalUsage.Recommended
            });

            // Layout runs after the fifth terminal is added.
            LayoutMethodCall();
        }

        /// <summary>
        /// overrides the AddParsedComponent method
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Replace any existing terminal that has the same identifier as the parsed terminal
                var terminalWithNoMetaData = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                // Removing the default terminal first leaves one terminal per identifier once the
                // parsed terminal is added.
                if (terminalWithNoMetaData != null)
                {
                    RemoveComponent(terminalWithNoMetaData);
                }
            }
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Implementation of the Build method
        /// </summary>
        /// <param name="terminalInfo">Plugin node terminal info</param>
        /// <param name="helper">Plugin node DFIR builder helper</param>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Uses the 2D compilation node of the same class name.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.QuickScale2DDBLNode(this, null, terminalInfo);
        }

        /// <summary>
        ///  Gets the terminal aliases
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Only the first read fills the map; the labels match those of the 1D and waveform
                // overloads.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["R0"] = "signal / max(|signal|)";
                    _terminalAliases["R1"] = "max(|signal|)";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                }
                return _terminalAliases;
            }
        }
    }
    /// <summary>
    /// This Node represents the DBL overload of the Analysis Library Quick Scale function
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Quick Scale")]
    [System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class QuickScaleDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        private static IDictionary<string, string> _terminalAliases;
        internal const string ElementName = "QuickScaleDBL";

        /// <summary>
        /// Names the scalar variant, whose file name differs from the 1D one only by the scalar
        /// suffix.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Conditioning:Scale by Max Abs 1D (Scalar DBL).gvi");

        /// <summary>
        /// Constructor
        /// </summary>
        public QuickScaleDBLNode()
            : base()
        {
            // Must name the same file as FunctionIdentifier, written with double-colon separators.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Conditioning::Scale by Max Abs 1D (Scalar DBL).gvi"));
        }

        /// <summary>
        ///  Implementation of the Xml element name
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://schemas.vendor.example/LabVIEW.VI"); }
        }

        /// <summary>
        /// Method called when creating the Node
        /// </summary>
        [XmlParserFactoryMethod("QuickScaleDBL", "http://schemas.vendor.example/LabVIEW.VI")]
        public static QuickScaleDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new QuickScaleDBLNode();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Implementation of the Init method
        /// </summary>
        /// <param name="elementCreateInfo">Instance of the element create info</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base set-up comes first, as in the other overloads.
            base.Init(elementCreateInfo);
            // This overload has seven terminals: a scalar double input L0, plus the two extra
            // inputs L1 and T0 that the array overloads lack.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0, 5))
            {
                Usage = TerminalUsage.Required
            });
            // An Int32 input on the left edge one row below L0, at y 15; its alias is sample
            // length.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Int32, "L1", new SMPoint(0, 15))
            {
                Usage = TerminalUsage.Recommended
            });
            // A Boolean input at y 0, the top edge, placed at x 15 rather than on the left or
            // right edge; its alias is reset.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0))
            {
                Usage = TerminalUsage.Recommended
            });
            // The output is a one-dimensional double array even though the L0 input is a scalar.
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5))
            {
                Usage = TerminalUsage.Recommended
            });
            // R1 is a single double, as in every overload.
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Double, "R1", new SMPoint(50, 15))
            {
                Usage = TerminalUsage.Recommended
            });
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45))
            {
                Usage = TerminalUsage.Recommended
            });
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45))
            {
                Usage = TerminalUsage.Recommended
            });

            // Lays out all seven terminals after the last one is added.
            LayoutMethodCall();
        }

        /// <summary>
        /// overrides the AddParsedComponent method
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Replace any existing terminal that has the same identifier as the parsed terminal
                var terminalWithNoMetaData = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminalWithNoMetaData != null)
                {
                    RemoveComponent(terminalWithNoMetaData);
                }
            }
            // Every parsed component reaches the base method after any replacement.
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Implementation of the Build method
        /// </summary>
        /// <param name="terminalInfo">Plugin node terminal info</param>
        /// <param name="helper">Plugin node DFIR builder helper</param>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Uses the scalar compilation node of the same class name, with the same argument
            // pattern as the other overloads.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.QuickScaleDBLNode(this, null, terminalInfo);
        }

        /// <summary>
        ///  Gets the terminal aliases
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built once on first read; it holds seven entries, one for each terminal Init
                // adds.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal";
                    // Labels for the two extra inputs: L1 is sample length and T0 is reset.
                    _terminalAliases["L1"] = "sample length";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "signal / max(|signal|)";
                    _terminalAliases["R1"] = "max(|signal|)";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                }
                // Returns the stored dictionary, shared by every caller of this class's property.
                return _terminalAliases;
            }
        }
    }
}
