/*
 * Defines the source-model node for a ramp pattern generator by samples whose result is a
 * one-dimensional array of doubles. The file covers its XML element name and factory, its eight
 * terminals, and its conversion into a compilation node. Create constructs the node and calls
 * Init, which adds the default terminals and lays out the method call. While a file is loading,
 * AddParsedComponent swaps each default terminal for the parsed one with the same identifier.
 * BuildDfirNode passes the node and its terminal info to the compilation-side class of the same
 * name, and the alias table maps identifiers such as L1 to names such as end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

using System.Linq;
using System.Xml.Linq;

using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using L9 = global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Restricted.Analysis.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.Analysis.SourceModel
{
[ExportOverloadInformation("")]
public sealed class PatternGeneratorRampBySamplesArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
{
/// <summary>
/// XML local name of this node. It must stay equal to the name in the factory attribute on Create.
/// </summary>
internal const string ElementName = "PatternGeneratorRampBySamplesArray";

public PatternGeneratorRampBySamplesArrayNode()
{
    // Only Target is set here; no terminals exist until Init runs.
    base.Target = QualifiedName.Parse(NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Ramp Pattern by Samples.gvi"));
}

/// <summary>
/// Provides a readable name for the element.
/// </summary>
public override XName XmlElementName { get { return XName.Get(PatternGeneratorRampBySamplesArrayNode.ElementName, @"http://www.ni.com/LabVIEW.VI"); } }

/// <summary>
/// The name and namespace in this attribute match ElementName and XmlElementName, which binds this
/// factory to that element.
/// </summary>
[XmlParserFactoryMethod("PatternGeneratorRampBySamplesArray", @"http://www.ni.com/LabVIEW.VI")]
public static PatternGeneratorRampBySamplesArrayNode Create(IElementCreateInfo elementCreateInfo)
{
    PatternGeneratorRampBySamplesArrayNode funcObject = new PatternGeneratorRampBySamplesArrayNode();
    // Init runs before the node is handed back, so a created node already holds its default
    // terminals.
    funcObject.Init(elementCreateInfo);
    return funcObject;
}

protected override void Init(IElementCreateInfo elementCreateInfo)
{
    // The base initialization comes first, and the terminals are added after it.
    base.Init(elementCreateInfo);
    
    // Initialize terminals
    NodeTerminal terminalL0 = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0, 5));
    // Positions follow the identifier: left terminals sit at x 0 with y = 5 + 10n for digit n. So
    // L0 is at 5, L1 at 15, L2 at 25 and L4 at 45. Right terminals use x 50, and the top and
    // bottom terminals use x = 15 + 10n.
    terminalL0.Usage = TerminalUsage.Optional;
    AddComponent(terminalL0);

    NodeTerminal terminalL1 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
    terminalL1.Usage = TerminalUsage.Optional;
    AddComponent(terminalL1);

    NodeTerminal terminalL2 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "L2", new SMPoint(0, 25));
    // Every terminal in this node is marked Optional; none is Required.
    terminalL2.Usage = TerminalUsage.Optional;
    AddComponent(terminalL2);

    NodeTerminal terminalL4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
    terminalL4.Usage = TerminalUsage.Optional;
    AddComponent(terminalL4);

    // T1, the type input, uses the RampType typedef instead of a built-in numeric type.
    NodeTerminal terminalT1 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.RampType, "T1", new SMPoint(25, 0));
    terminalT1.Usage = TerminalUsage.Optional;
    AddComponent(terminalT1);

    // R0 is a 1D array of doubles rather than a waveform, and this node has no dt or t0 terminals.
    NodeTerminal terminalR0 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5));
    terminalR0.Usage = TerminalUsage.Optional;
    AddComponent(terminalR0);

    NodeTerminal terminalR4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
    terminalR4.Usage = TerminalUsage.Optional;
    AddComponent(terminalR4);

    // B1 takes the sample count as a 32-bit integer and sits at (25, 50) on the bottom edge.
    NodeTerminal terminalB1 = new NodeTerminal(Direction.Input, PFTypes.Int32, "B1", new SMPoint(25, 50));
    terminalB1.Usage = TerminalUsage.Optional;
    AddComponent(terminalB1);

    // Initialize Method Call specific state
    LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);   
}

/// <summary>
/// Prevents duplicate identifiers during parsing. When the component is a NodeTerminal, the Init
/// default with the same identifier is removed before the base adds the parsed terminal. All other
/// components pass straight to the base.
/// </summary>
protected override void AddParsedComponent(Element component)
{
    NodeTerminal parsedTerminal = component as NodeTerminal;
    if (parsedTerminal != null)
    {
        // When nothing matches, the result is null and nothing is removed.
        Terminal terminal = Terminals.FirstOrDefault(t => (t.TerminalIdentifier == parsedTerminal.TerminalIdentifier));
        if (terminal != null)
        {
            this.RemoveComponent(terminal);
        }
    }
    base.AddParsedComponent(component);
}

/// <summary>
/// Represents Ramp Pattern by Samples.gvi
/// </summary>
internal static readonly String FunctionIdentifier = NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Ramp Pattern by Samples.gvi");

/// <summary>
/// Creates the DFIR Node given the terminal info.
/// </summary>
/// <returns>DfirNode</returns>
public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
{
    // Returns the compilation-side node of the same name, built from this node and the terminal
    // info, with null as the middle argument.
    return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PatternGeneratorRampBySamplesArrayNode(this, null, terminalInfo);
}
/// <summary>
/// Gets the Start terminal name.
/// </summary>
public const string StartTerminalName = @"start";
/// <summary>
/// Gets the End terminal name.
/// </summary>
public const string EndTerminalName = @"end";
/// <summary>
/// Gets the ExcludeEnd terminal name.
/// </summary>
public const string ExcludeEndTerminalName = @"exclude end";
/// <summary>
/// Gets the ErrorIn terminal name.
/// </summary>
public const string ErrorInTerminalName = @"error in";
/// <summary>
/// Gets the Type terminal name.
/// </summary>
public const string TypeTerminalName = @"type";
/// <summary>
/// Gets the RampPattern terminal name.
/// </summary>
public const string RampPatternTerminalName = @"ramp pattern";
/// <summary>
/// Gets the ErrorOut terminal name.
/// </summary>
public const string ErrorOutTerminalName = @"error out";
/// <summary>
/// Gets the Samples terminal name.
/// </summary>
public const string SamplesTerminalName = @"samples";

/// <summary>
/// Backing field for the alias table, built on demand.
/// </summary>
private static System.Collections.Generic.IDictionary<string, string> _terminalAliases;

public static System.Collections.Generic.IDictionary<string, string> GetTerminalAliases
{
get
{
        // The dictionary is created once on first read and reused after that.
        if (_terminalAliases == null)
        {
            _terminalAliases = new System.Collections.Generic.Dictionary<string, string>();
            // There are eight entries, one for each terminal added in Init. For example, L2 maps
            // to exclude end and B1 to samples.
            _terminalAliases[@"L0"] = StartTerminalName;
            _terminalAliases[@"L1"] = EndTerminalName;
            _terminalAliases[@"L2"] = ExcludeEndTerminalName;
            _terminalAliases[@"L4"] = ErrorInTerminalName;
            _terminalAliases[@"T1"] = TypeTerminalName;
            _terminalAliases[@"R0"] = RampPatternTerminalName;
            _terminalAliases[@"R4"] = ErrorOutTerminalName;
            _terminalAliases[@"B1"] = SamplesTerminalName;
        }
        return _terminalAliases;
}
}

}
}
