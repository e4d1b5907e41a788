using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;


namespace NationalInstruments.Analysis.SourceModel
{
#region Normalize1DDBLNode "NI:Analysis:Signal Processing:Normalize"
/// <summary>
/// Normalizes a signal and calculates its mean and standard deviation.
///<Term>NI:Analysis:Conditioning:Standardize Vector.gvi</Term>
/// </summary>
[ExportOverloadInformation("NI:Analysis:Signal Processing:Normalize")]
[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
public sealed class Normalize1DDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
{
    /// <summary>
    /// Serialized element name; saved documents refer to this node by it, so renaming breaks
    /// loading of existing files. It is also the key used by the XML parser factory on Create.
    /// </summary>
    internal const string ElementName = "Normalize1DDBL";
    /// <summary>
    /// Gets the function identifier which uniquely identifies this node.
    /// </summary>
    internal static readonly String FunctionIdentifier = @"NI:Analysis:Conditioning:Standardize Vector.gvi".NotLocalized();

    /// <summary>
    /// Creates a new instance of Normalize1DDBLNode.
    /// </summary>
    public Normalize1DDBLNode()
    {
        // Target uses the double-colon qualified form of the same path held in FunctionIdentifier
        // with single colons; the two strings must name the same callee.
        Target = QualifiedName.Parse(@"NI::Analysis::Conditioning::Standardize Vector.gvi".NotLocalized());
    }

    /// <summary>
    /// Gets the XML element name of the source model element that is used for serialization.
    /// </summary>
    public override System.Xml.Linq.XName XmlElementName
    {
        // Element name and namespace together form the XName written on save and matched on load.
        get { return System.Xml.Linq.XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
    }

    #region components
    /// <summary>
    /// Registered as the parser factory for this element name, so loading calls Create rather than
    /// the constructor alone; Init runs before any parsed terminals are added.
    /// </summary>
    [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
    public static Normalize1DDBLNode Create( IElementCreateInfo elementCreateInfo )
    {
        var node = new Normalize1DDBLNode();
        node.Init( elementCreateInfo );
        return node;
    }

    /// <summary>
    /// Performs element specific initialization.
    /// </summary>
    /// <param name="elementCreateInfo">Information needed to initialize the element.</param>
    protected override void Init( IElementCreateInfo elementCreateInfo )
    {
        base.Init( elementCreateInfo );

        // Terminal identifiers such as L0, R0 and L4 are matched against parsed terminals and
        // alias keys, so they must stay in step with AddParsedComponent and GetTerminalAliases.
        var L0 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0, 5)) // No I18N
        {
            Usage = TerminalUsage.Optional,
        };
        AddComponent(L0);

        // Output terminals sit at x 50 and inputs at x 0; the y offset orders them down the node
        // edge, with the error pair at 45.
        var R0 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5)) // No I18N
        {
            Usage = TerminalUsage.Optional,
        };
        AddComponent(R0);

        var R1 = new NodeTerminal(Direction.Output, PFTypes.Double, "R1", new SMPoint(50, 15)) // No I18N
        {
            Usage = TerminalUsage.Optional,
        };
        AddComponent(R1);

        var R2 = new NodeTerminal(Direction.Output, PFTypes.Double, "R2", new SMPoint(50, 25)) // No I18N
        {
            Usage = TerminalUsage.Optional,
        };
        AddComponent(R2);

        // The error-in terminal is an input but carries the OutputIndicator usage like the rest;
        // only L0 uses Default.
        var L4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45)) // No I18N
        {
            Usage = TerminalUsage.Optional,
        };
        AddComponent(L4);

        var R4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45)) // No I18N
        {
            Usage = TerminalUsage.Optional,
        };
        AddComponent(R4);

        // Layout runs after every terminal is added, so it sees the full terminal set.
        LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
    }

    /// <summary>
    /// Adds a source model element created by parsing a LabVIEW VI (as opposed to adding components of this node).
    /// Remove any component created as a result of <see cref="BaseAnalysisNode.Init"/> in favor of a parsed component.
    /// </summary>
    /// <param name="component">Parsed component to add.</param>
    protected override void AddParsedComponent(Element component)
    {
        // Non-terminal components skip the replacement step and go straight to the base add.
        var parsedTerminal = component as NodeTerminal;
        if( parsedTerminal != null )
        {
            // Remove previously added terminals
            var previousTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);

            // A parsed terminal replaces the default one Init made with the same identifier, so a
            // loaded node never holds two terminals with one identifier. With no match the parsed
            // terminal is simply added.
            if( previousTerminal != null )
            {
                RemoveComponent( previousTerminal );
            }
        }
        // Called after removal so the parsed terminal takes the freed identifier.
        base.AddParsedComponent( component );
    }
    #endregion

    #region aliases
    /// <summary>
    /// Gets the aliases for this node so they can be prefixed with [ ] to denote that they are an alias for the real terminal name. 
    /// </summary>
    public static IDictionary<string, string> GetTerminalAliases
    {
        get
        {
            // Built lazily on first read and then shared by all instances; the check and fill are
            // not locked, so concurrent first reads may each build a dictionary.
            if (_terminalAliases == null)
            {
                _terminalAliases = new Dictionary<string, string>();
                // Keys must match the terminal identifiers created in Init; a missing key leaves
                // that terminal without an alias.
                _terminalAliases["L0"] = "signal"; // No I18N
                _terminalAliases["R0"] = "standardized signal"; // No I18N
                _terminalAliases["R1"] = "standard deviation"; // No I18N
                _terminalAliases["R2"] = "mean"; // No I18N
                _terminalAliases["L4"] = "error in"; // No I18N
                _terminalAliases["R4"] = "error out"; // No I18N
            }
            return _terminalAliases;
        }
    }
    private static IDictionary<string, string> _terminalAliases = null;
    #endregion

    #region IDfirBuilderNodeProvider
    /// <summary>
    /// Builds the DFIR node from this source model node.
    /// </summary>
    /// <param name="terminalInfo">Contains information about the terminals of this node.</param>
    /// <param name="helper">Provides debug info helper, etc.</param>
    /// <returns>A new DFIR node.</returns>
    public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
    {
        // The DFIR node of the same name in the compilation namespace is built from this source
        // node; the second argument is passed as null and helper is not used.
        return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.Normalize1DDBLNode(this, null, terminalInfo);
    }
    #endregion

}
#endregion // Normalize1DDBLNode "NI:Analysis:Signal Processing:Normalize"

#region Normalize2DDBLNode "NI:Analysis:Signal Processing:Normalize"
/// <summary>
/// Normalizes a signal and calculates its mean and standard deviation.
///<Term>NI:Analysis:Conditioning:Standardize Matrix.gvi</Term>
/// </summary>
[ExportOverloadInformation("NI:Analysis:Signal Processing:Normalize")]
[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
public sealed class Normalize2DDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
{
    /// <summary>
    /// Serialized element name for the matrix form; must stay distinct from the vector and scalar
    /// forms, which share one overload group.
    /// </summary>
    internal const string ElementName = "Normalize2DDBL";
    /// <summary>
    /// Gets the function identifier which uniquely identifies this node.
    /// </summary>
    internal static readonly String FunctionIdentifier = @"NI:Analysis:Conditioning:Standardize Matrix.gvi".NotLocalized();

    /// <summary>
    /// Creates a new instance of Normalize2DDBLNode.
    /// </summary>
    public Normalize2DDBLNode()
    {
        Target = QualifiedName.Parse(@"NI::Analysis::Conditioning::Standardize Matrix.gvi".NotLocalized());
    }

    /// <summary>
    /// Gets the XML element name of the source model element that is used for serialization.
    /// </summary>
    public override System.Xml.Linq.XName XmlElementName
    {
        get { return System.Xml.Linq.XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
    }

    #region components
    [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
    public static Normalize2DDBLNode Create( IElementCreateInfo elementCreateInfo )
    {
        var node = new Normalize2DDBLNode();
        node.Init( elementCreateInfo );
        return node;
    }

    /// <summary>
    /// Performs element specific initialization.
    /// </summary>
    /// <param name="elementCreateInfo">Information needed to initialize the element.</param>
    protected override void Init( IElementCreateInfo elementCreateInfo )
    {
        base.Init( elementCreateInfo );

        // Same layout as the vector form, but signal in and standardized signal out are
        // two-dimensional double arrays; mean and deviation stay scalar doubles.
        var L0 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L0", new SMPoint(0, 5)) // No I18N
        {
            Usage = TerminalUsage.Optional,
        };
        AddComponent(L0);

        // Output type follows the input shape, so L0 and R0 must change together.
        var R0 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, "R0", new SMPoint(50, 5)) // No I18N
        {
            Usage = TerminalUsage.Optional,
        };
        AddComponent(R0);

        var R1 = new NodeTerminal(Direction.Output, PFTypes.Double, "R1", new SMPoint(50, 15)) // No I18N
        {
            Usage = TerminalUsage.Optional,
        };
        AddComponent(R1);

        var R2 = new NodeTerminal(Direction.Output, PFTypes.Double, "R2", new SMPoint(50, 25)) // No I18N
        {
            Usage = TerminalUsage.Optional,
        };
        AddComponent(R2);

        var L4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45)) // No I18N
        {
            Usage = TerminalUsage.Optional,
        };
        AddComponent(L4);

        var R4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45)) // No I18N
        {
            Usage = TerminalUsage.Optional,
        };
        AddComponent(R4);

        LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
    }

    /// <summary>
    /// Adds a source model element created by parsing a LabVIEW VI (as opposed to adding components of this node).
    /// Remove any component created as a result of <see cref="BaseAnalysisNode.Init"/> in favor of a parsed component.
    /// </summary>
    /// <param name="component">Parsed component to add.</param>
    protected override void AddParsedComponent(Element component)
    {
        var parsedTerminal = component as NodeTerminal;
        // Replaces the matching default terminal from Init so loading keeps a single terminal per
        // identifier.
        if( parsedTerminal != null )
        {
            // Remove previously added terminals
            var previousTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);

            if( previousTerminal != null )
            {
                RemoveComponent( previousTerminal );
            }
        }
        base.AddParsedComponent( component );
    }
    #endregion

    #region aliases
    /// <summary>
    /// Gets the aliases for this node so they can be prefixed with [ ] to denote that they are an alias for the real terminal name. 
    /// </summary>
    public static IDictionary<string, string> GetTerminalAliases
    {
        get
        {
            // Lazily built, shared across instances and not locked on first fill.
            if (_terminalAliases == null)
            {
                _terminalAliases = new Dictionary<string, string>();
                _terminalAliases["L0"] = "signal"; // No I18N
                _terminalAliases["R0"] = "standardized signal"; // No I18N
                _terminalAliases["R1"] = "standard deviation"; // No I18N
                _terminalAliases["R2"] = "mean"; // No I18N
                _terminalAliases["L4"] = "error in"; // No I18N
                _terminalAliases["R4"] = "error out"; // No I18N
            }
            return _terminalAliases;
        }
    }
    private static IDictionary<string, string> _terminalAliases = null;
    #endregion

    #region IDfirBuilderNodeProvider
    /// <summary>
    /// Builds the DFIR node from this source model node.
    /// </summary>
    /// <param name="terminalInfo">Contains information about the terminals of this node.</param>
    /// <param name="helper">Provides debug info helper, etc.</param>
    /// <returns>A new DFIR node.</returns>
    public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
    {
        return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.Normalize2DDBLNode(this, null, terminalInfo);
    }
    #endregion

}
#endregion // Normalize2DDBLNode "NI:Analysis:Signal Processing:Normalize"

#region NormalizeDBLNode "NI:Analysis:Signal Processing:Normalize"
/// <summary>
/// Normalizes a signal and calculates its mean and standard deviation.
///<Term>NI:Analysis:Conditioning:Standardize Vector (Scalar DBL).gvi</Term>
/// </summary>
[ExportOverloadInformation("NI:Analysis:Signal Processing:Normalize")]
[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
public sealed class NormalizeDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
{
    /// <summary>
    /// Serialized element name for the scalar streaming form.
    /// </summary>
    internal const string ElementName = "NormalizeDBL";
    /// <summary>
    /// Gets the function identifier which uniquely identifies this node.
    /// </summary>
    internal static readonly String FunctionIdentifier = @"NI:Analysis:Conditioning:Standardize Vector (Scalar DBL).gvi".NotLocalized();

    /// <summary>
    /// Creates a new instance of NormalizeDBLNode.
    /// </summary>
    public NormalizeDBLNode()
    {
        Target = QualifiedName.Parse(@"NI::Analysis::Conditioning::Standardize Vector (Scalar DBL).gvi".NotLocalized());
    }

    /// <summary>
    /// Gets the XML element name of the source model element that is used for serialization.
    /// </summary>
    public override System.Xml.Linq.XName XmlElementName
    {
        get { return System.Xml.Linq.XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
    }

    #region components
    [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
    public static NormalizeDBLNode Create( IElementCreateInfo elementCreateInfo )
    {
        var node = new NormalizeDBLNode();
        node.Init( elementCreateInfo );
        return node;
    }

    /// <summary>
    /// Performs element specific initialization.
    /// </summary>
    /// <param name="elementCreateInfo">Information needed to initialize the element.</param>
    protected override void Init( IElementCreateInfo elementCreateInfo )
    {
        base.Init( elementCreateInfo );

        // Takes one double sample per call rather than an array; R0 still returns a
        // one-dimensional array.
        var L0 = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0, 5)) // No I18N
        {
            Usage = TerminalUsage.Optional,
        };
        AddComponent(L0);

        // Sample length sits at y 15, between signal and error in, and is keyed L1 in the aliases.
        var L1 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L1", new SMPoint(0, 15)) // No I18N
        {
            Usage = TerminalUsage.Optional,
        };
        AddComponent(L1);

        // The reset input is placed on the top edge at y 0 instead of the left side, hence its T
        // prefix.
        var T0 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0)) // No I18N
        {
            Usage = TerminalUsage.Optional,
        };
        AddComponent(T0);

        var R0 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5)) // No I18N
        {
            Usage = TerminalUsage.Optional,
        };
        AddComponent(R0);

        var R1 = new NodeTerminal(Direction.Output, PFTypes.Double, "R1", new SMPoint(50, 15)) // No I18N
        {
            Usage = TerminalUsage.Optional,
        };
        AddComponent(R1);

        var R2 = new NodeTerminal(Direction.Output, PFTypes.Double, "R2", new SMPoint(50, 25)) // No I18N
        {
            Usage = TerminalUsage.Optional,
        };
        AddComponent(R2);

        var L4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45)) // No I18N
        {
            Usage = TerminalUsage.Optional,
        };
        AddComponent(L4);

        var R4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45)) // No I18N
        {
            Usage = TerminalUsage.Optional,
        };
        AddComponent(R4);

        LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
    }

    /// <summary>
    /// Adds a source model element created by parsing a LabVIEW VI (as opposed to adding components of this node).
    /// Remove any component created as a result of <see cref="BaseAnalysisNode.Init"/> in favor of a parsed component.
    /// </summary>
    /// <param name="component">Parsed component to add.</param>
    protected override void AddParsedComponent(Element component)
    {
        var parsedTerminal = component as NodeTerminal;
        // Parsed terminals, including L1 and T0, replace their defaults by identifier.
        if( parsedTerminal != null )
        {
            // Remove previously added terminals
            var previousTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);

            if( previousTerminal != null )
            {
                RemoveComponent( previousTerminal );
            }
        }
        base.AddParsedComponent( component );
    }
    #endregion

    #region aliases
    /// <summary>
    /// Gets the aliases for this node so they can be prefixed with [ ] to denote that they are an alias for the real terminal name. 
    /// </summary>
    public static IDictionary<string, string> GetTerminalAliases
    {
        get
        {
            // Lazily built, shared across instances and not locked on first fill. This form has
            // eight entries, since L1 and T0 also get aliases.
            if (_terminalAliases == null)
            {
                _terminalAliases = new Dictionary<string, string>();
                _terminalAliases["L0"] = "signal"; // No I18N
                _terminalAliases["L1"] = "sample length"; // No I18N
                _terminalAliases["T0"] = "reset"; // No I18N
                _terminalAliases["R0"] = "standardized signal"; // No I18N
                _terminalAliases["R1"] = "standard deviation"; // No I18N
                _terminalAliases["R2"] = "mean"; // No I18N
                _terminalAliases["L4"] = "error in"; // No I18N
                _terminalAliases["R4"] = "error out"; // No I18N
            }
            return _terminalAliases;
        }
    }
    private static IDictionary<string, string> _terminalAliases = null;
    #endregion

    #region IDfirBuilderNodeProvider
    /// <summary>
    /// Builds the DFIR node from this source model node.
    /// </summary>
    /// <param name="terminalInfo">Contains information about the terminals of this node.</param>
    /// <param name="helper">Provides debug info helper, etc.</param>
    /// <returns>A new DFIR node.</returns>
    public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
    {
        return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.NormalizeDBLNode(this, null, terminalInfo);
    }
    #endregion

}
#endregion // NormalizeDBLNode "NI:Analysis:Signal Processing:Normalize"
}
