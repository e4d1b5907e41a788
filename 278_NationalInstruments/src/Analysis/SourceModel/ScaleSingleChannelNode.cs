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
#region ScaleSingleChannelNode "NI:Analysis:Signal Processing:Scale"
/// <summary>
/// Scales the waveform using the gain and offset specified.
///<Term>NI:Analysis:Conditioning:Scale Wfm.gvi</Term>
/// </summary>
[ExportOverloadInformation("NI:Analysis:Signal Processing:Scale")]
[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
public sealed class ScaleSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
{
    /// <summary>
    /// Serialized element name; saved documents refer to the waveform scale node by it.
    /// </summary>
    internal const string ElementName = "ScaleSingleChannel";
    /// <summary>
    /// Gets the function identifier which uniquely identifies this node.
    /// </summary>
    internal static readonly String FunctionIdentifier = @"NI:Analysis:Conditioning:Scale Wfm.gvi".NotLocalized();

    /// <summary>
    /// Creates a new instance of ScaleSingleChannelNode.
    /// </summary>
    public ScaleSingleChannelNode()
    {
        Target = QualifiedName.Parse(@"NI::Analysis::Conditioning::Scale Wfm.gvi".NotLocalized());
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
    public static ScaleSingleChannelNode Create( IElementCreateInfo elementCreateInfo )
    {
        var node = new ScaleSingleChannelNode();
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

        // Waveform in and out use the analog waveform type; R1 and R2 return the scale and offset
        // as doubles. Unlike the normalize forms, the input also uses OutputIndicator usage.
        var L0 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0, 5)) // No I18N
        {
            Usage = TerminalUsage.Optional,
        };
        AddComponent(L0);

        var R0 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50, 5)) // No I18N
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
        // Parsed terminals replace the defaults from Init by identifier, so loading does not
        // duplicate them.
        var parsedTerminal = component as NodeTerminal;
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

    #region constants
    /// <summary>
    /// The name of the variable/parameter "signal" which will be displayed on the node in the UI even if the name changes on the VI.
    /// </summary>
    public const string SignalTerminalName = "signal";
    /// <summary>
    /// The name of the variable/parameter "(signal - offset) / scale" which will be displayed on the node in the UI even if the name changes on the VI.
    /// </summary>
    public const string SignalOffsetScaleTerminalName = "(signal - offset) / scale";
    /// <summary>
    /// The name of the variable/parameter "scale" which will be displayed on the node in the UI even if the name changes on the VI.
    /// </summary>
    public const string ScaleTerminalName = "scale";
    /// <summary>
    /// The name of the variable/parameter "offset" which will be displayed on the node in the UI even if the name changes on the VI.
    /// </summary>
    public const string OffsetTerminalName = "offset";
    /// <summary>
    /// The name of the variable/parameter "error in" which will be displayed on the node in the UI even if the name changes on the VI.
    /// </summary>
    public const string ErrorInTerminalName = "error in";
    /// <summary>
    /// The name of the variable/parameter "error out" which will be displayed on the node in the UI even if the name changes on the VI.
    /// </summary>
    public const string ErrorOutTerminalName = "error out";
    #endregion // constants

    #region aliases
    /// <summary>
    /// Gets the aliases for this node so they can be prefixed with [ ] to denote that they are an alias for the real terminal name. 
    /// </summary>
    public static IDictionary<string, string> GetTerminalAliases
    {
        get
        {
            // Lazily built, shared across instances and not locked on first fill. Values come from
            // the public name constants, so the shown names and the constants cannot drift apart.
            if (_terminalAliases == null)
            {
                _terminalAliases = new Dictionary<string, string>();
                // The R0 name spells out the output, (signal - offset) / scale. For example,
                // signal 7, offset 1 and scale 2 give 3.
                _terminalAliases["L0"] = SignalTerminalName; // No I18N
                _terminalAliases["R0"] = SignalOffsetScaleTerminalName; // No I18N
                _terminalAliases["R1"] = ScaleTerminalName; // No I18N
                _terminalAliases["R2"] = OffsetTerminalName; // No I18N
                _terminalAliases["L4"] = ErrorInTerminalName; // No I18N
                _terminalAliases["R4"] = ErrorOutTerminalName; // No I18N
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
        return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ScaleSingleChannelNode(this, null, terminalInfo);
    }
    #endregion

}
#endregion // ScaleSingleChannelNode "NI:Analysis:Signal Processing:Scale"
}
