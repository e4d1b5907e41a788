/*
 * Defines the source-model node for a ramp pattern generator by samples whose result is an analog
 * waveform of doubles. The file covers its XML element name and factory, its ten terminals, and
 * its conversion into a compilation node. Create builds the node and runs Init, which adds the
 * default terminals and then lays out the method call. While loading, AddParsedComponent replaces
 * each default terminal with the parsed terminal of the same identifier. BuildDfirNode passes the
 * node and its terminal info to the matching compilation-side class. The alias table links each
 * identifier to a readable name, adding dt and t0 on the bottom edge for the waveform timing.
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
public sealed class PatternGeneratorRampBySamplesWaveformNode : BaseAnalysisNode, IDfirBuilderNodeProvider
{
/// <summary>
/// XML local name for this node, repeated in the factory attribute below, so both must be kept
/// equal.
/// </summary>
internal const string ElementName = "PatternGeneratorRampBySamplesWaveform";

public PatternGeneratorRampBySamplesWaveformNode()
{
    // The constructor sets only Target; the terminal list is filled later by Init.
    base.Target = QualifiedName.Parse(NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Ramp Pattern by Samples Waveform.gvi"));
}

/// <summary>
/// Provides a readable name for the element.
/// </summary>
public override XName XmlElementName { get { return XName.Get(PatternGeneratorRampBySamplesWaveformNode.ElementName, @"http://www.ni.com/LabVIEW.VI"); } }

/// <summary>
/// This attribute's name and namespace match ElementName and XmlElementName, so this factory serves
/// that element.
/// </summary>
[XmlParserFactoryMethod("PatternGeneratorRampBySamplesWaveform", @"http://www.ni.com/LabVIEW.VI")]
public static PatternGeneratorRampBySamplesWaveformNode Create(IElementCreateInfo elementCreateInfo)
{
    PatternGeneratorRampBySamplesWaveformNode funcObject = new PatternGeneratorRampBySamplesWaveformNode();
    // Init runs before return so that the default terminals exist when parsed ones arrive.
    funcObject.Init(elementCreateInfo);
    return funcObject;
}

protected override void Init(IElementCreateInfo elementCreateInfo)
{
    // The base initialization must complete before terminals are added.
    base.Init(elementCreateInfo);
    
    // Initialize terminals
    NodeTerminal terminalL0 = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0, 5));
    // Placement follows the identifier: L at x 0 and R at x 50 with y = 5 + 10n, and B at y 50
    // with x = 15 + 10n. So B0 is at (15, 50), B1 at (25, 50) and B2 at (35, 50).
    terminalL0.Usage = TerminalUsage.Optional;
    AddComponent(terminalL0);

    NodeTerminal terminalL1 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
    terminalL1.Usage = TerminalUsage.Optional;
    AddComponent(terminalL1);

    NodeTerminal terminalL2 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "L2", new SMPoint(0, 25));
    // All ten terminals are marked Optional; none is Required.
    terminalL2.Usage = TerminalUsage.Optional;
    AddComponent(terminalL2);

    NodeTerminal terminalL4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
    terminalL4.Usage = TerminalUsage.Optional;
    AddComponent(terminalL4);

    // The type input T1 uses the RampType typedef, the same input the array form of this generator
    // takes.
    NodeTerminal terminalT1 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.RampType, "T1", new SMPoint(25, 0));
    terminalT1.Usage = TerminalUsage.Optional;
    AddComponent(terminalT1);

    // R0 outputs an analog waveform of doubles, which is why this node adds the dt, samples and t0
    // terminals on its bottom edge.
    NodeTerminal terminalR0 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50, 5));
    terminalR0.Usage = TerminalUsage.Optional;
    AddComponent(terminalR0);

    NodeTerminal terminalR4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
    terminalR4.Usage = TerminalUsage.Optional;
    AddComponent(terminalR4);

    // B0, named dt, is a double input; B1 is the integer sample count.
    NodeTerminal terminalB0 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50));
    terminalB0.Usage = TerminalUsage.Optional;
    AddComponent(terminalB0);

    NodeTerminal terminalB1 = new NodeTerminal(Direction.Input, PFTypes.Int32, "B1", new SMPoint(25, 50));
    terminalB1.Usage = TerminalUsage.Optional;
    AddComponent(terminalB1);

    // B2, named t0, takes a Timestamp.
    NodeTerminal terminalB2 = new NodeTerminal(Direction.Input, PFTypes.Timestamp, "B2", new SMPoint(35, 50));
    terminalB2.Usage = TerminalUsage.Optional;
    AddComponent(terminalB2);

    // Initialize Method Call specific state
    LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);   
}

/// <summary>
/// Ensures at most one terminal per identifier while loading. A parsed NodeTerminal first removes
/// the Init default with the same identifier, and then the base adds the parsed one. Non-terminal
/// components and unmatched terminals go to the base as they are.
/// </summary>
protected override void AddParsedComponent(Element component)
{
    NodeTerminal parsedTerminal = component as NodeTerminal;
    if (parsedTerminal != null)
    {
        // FirstOrDefault returns null if no existing terminal has this identifier, in which case
        // nothing is removed.
        Terminal terminal = Terminals.FirstOrDefault(t => (t.TerminalIdentifier == parsedTerminal.TerminalIdentifier));
        if (terminal != null)
        {
            this.RemoveComponent(terminal);
        }
    }
    base.AddParsedComponent(component);
}

/// <summary>
/// Represents Ramp Pattern by Samples Waveform.gvi
/// </summary>
internal static readonly String FunctionIdentifier = NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Ramp Pattern by Samples Waveform.gvi");

/// <summary>
/// Creates the DFIR Node given the terminal info.
/// </summary>
/// <returns>DfirNode</returns>
public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
{
    // Creates the compilation node of the same name from this source node and the terminal info,
    // passing null as the second argument.
    return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PatternGeneratorRampBySamplesWaveformNode(this, null, terminalInfo);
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
/// Gets the Dt terminal name.
/// </summary>
public const string DtTerminalName = @"dt";
/// <summary>
/// Gets the Samples terminal name.
/// </summary>
public const string SamplesTerminalName = @"samples";
/// <summary>
/// Gets the T0 terminal name.
/// </summary>
public const string T0TerminalName = @"t0";

/// <summary>
/// Holds the alias table once it is built; null before the first read.
/// </summary>
private static System.Collections.Generic.IDictionary<string, string> _terminalAliases;

public static System.Collections.Generic.IDictionary<string, string> GetTerminalAliases
{
get
{
        // Filled on the first read only; every later read gets the same dictionary.
        if (_terminalAliases == null)
        {
            _terminalAliases = new System.Collections.Generic.Dictionary<string, string>();
            // Ten entries, one for each terminal in Init. For example, B0 maps to dt and B2 to t0,
            // while T1 maps to type.
            _terminalAliases[@"L0"] = StartTerminalName;
            _terminalAliases[@"L1"] = EndTerminalName;
            _terminalAliases[@"L2"] = ExcludeEndTerminalName;
            _terminalAliases[@"L4"] = ErrorInTerminalName;
            _terminalAliases[@"T1"] = TypeTerminalName;
            _terminalAliases[@"R0"] = RampPatternTerminalName;
            _terminalAliases[@"R4"] = ErrorOutTerminalName;
            _terminalAliases[@"B0"] = DtTerminalName;
            _terminalAliases[@"B1"] = SamplesTerminalName;
            _terminalAliases[@"B2"] = T0TerminalName;
        }
        return _terminalAliases;
}
}

}
}
