/*
 * Defines the source-model node for a Gaussian white noise waveform generator: its XML element
 * name and factory, its twelve terminals, and the step that turns it into a compilation node.
 * Loading starts in Create, which builds the node and runs Init to add the default terminals.
 * AddParsedComponent then lets each terminal read from the file replace the default terminal with
 * the same identifier. BuildDfirNode hands the node and its terminal info to the compilation-side
 * class of the same name. The terminal name constants and the lazily filled alias table map each
 * short identifier, such as L0, to a readable name.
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
public sealed class NoiseGeneratorGaussianWaveformNode : BaseAnalysisNode, IDfirBuilderNodeProvider
{
/// <summary>
/// Local name of the XML element. The same text is repeated in the factory attribute on Create, so
/// the two must change together.
/// </summary>
internal const string ElementName = "NoiseGeneratorGaussianWaveform";

public NoiseGeneratorGaussianWaveformNode()
{
    // This constructor only sets Target and adds no terminals; the terminals come from Init, so a
    // node made with new alone has none.
    base.Target = QualifiedName.Parse(NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Gaussian White Noise Waveform.gvi"));
}

/// <summary>
/// Provides a readable name for the element.
/// </summary>
public override XName XmlElementName { get { return XName.Get(NoiseGeneratorGaussianWaveformNode.ElementName, @"http://www.ni.com/LabVIEW.VI"); } }

/// <summary>
/// The element name and namespace given here match ElementName and XmlElementName, which ties this
/// factory to that XML element.
/// </summary>
[XmlParserFactoryMethod("NoiseGeneratorGaussianWaveform", @"http://www.ni.com/LabVIEW.VI")]
public static NoiseGeneratorGaussianWaveformNode Create(IElementCreateInfo elementCreateInfo)
{
    NoiseGeneratorGaussianWaveformNode funcObject = new NoiseGeneratorGaussianWaveformNode();
    // Init must run before the node is returned, because it adds the default terminals that parsed
    // terminals later replace.
    funcObject.Init(elementCreateInfo);
    return funcObject;
}

protected override void Init(IElementCreateInfo elementCreateInfo)
{
    // The base initialization runs before any terminal is added.
    base.Init(elementCreateInfo);
    
    // Initialize terminals
    NodeTerminal terminalL0 = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0, 5));
    // Each identifier's letter names an edge: L sits at x 0, R at x 50, T at y 0 and B at y 50.
    // Its digit n sets the offset along that edge, 5 + 10n for left and right and 15 + 10n for top
    // and bottom. For example, L3 sits at (0, 35) and B2 at (35, 50).
    terminalL0.Usage = TerminalUsage.Optional;
    AddComponent(terminalL0);

    NodeTerminal terminalL2 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.GaussianRandomStateType, "L2", new SMPoint(0, 25));
    // State in (L2) and state out (R2) are the only terminals marked Required; every other
    // terminal here is Optional.
    terminalL2.Usage = TerminalUsage.Required;
    AddComponent(terminalL2);

    NodeTerminal terminalL3 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35));
    terminalL3.Usage = TerminalUsage.Optional;
    AddComponent(terminalL3);

    // T0 is the Boolean reset input, which the alias table names reset. The timestamp named t0 is
    // a different terminal, B2.
    NodeTerminal terminalT0 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
    terminalT0.Usage = TerminalUsage.Optional;
    AddComponent(terminalT0);

    NodeTerminal terminalT1 = new NodeTerminal(Direction.Input, PFTypes.Double, "T1", new SMPoint(25, 0));
    terminalT1.Usage = TerminalUsage.Optional;
    AddComponent(terminalT1);

    // R0 is the only data output and carries the generated noise as an analog waveform of doubles.
    NodeTerminal terminalR0 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50, 5));
    terminalR0.Usage = TerminalUsage.Optional;
    AddComponent(terminalR0);

    NodeTerminal terminalR2 = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.GaussianRandomStateType, "R2", new SMPoint(50, 25));
    terminalR2.Usage = TerminalUsage.Required;
    AddComponent(terminalR2);

    NodeTerminal terminalB0 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50));
    terminalB0.Usage = TerminalUsage.Optional;
    AddComponent(terminalB0);

    NodeTerminal terminalB1 = new NodeTerminal(Direction.Input, PFTypes.Int32, "B1", new SMPoint(25, 50));
    terminalB1.Usage = TerminalUsage.Optional;
    AddComponent(terminalB1);

    // L4 and R4 form the error in and error out pair, placed on the left and right edges at the
    // same height.
    NodeTerminal terminalL4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
    terminalL4.Usage = TerminalUsage.Optional;
    AddComponent(terminalL4);

    NodeTerminal terminalR4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
    terminalR4.Usage = TerminalUsage.Optional;
    AddComponent(terminalR4);

    NodeTerminal terminalB2 = new NodeTerminal(Direction.Input, PFTypes.Timestamp, "B2", new SMPoint(35, 50));
    terminalB2.Usage = TerminalUsage.Optional;
    AddComponent(terminalB2);

    // Initialize Method Call specific state
    LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);   
}

/// <summary>
/// Keeps one terminal per identifier while loading. A parsed NodeTerminal first removes the default
/// terminal that Init added with the same identifier, and then the base adds the parsed one.
/// Anything that is not a NodeTerminal, or a terminal with no match, goes to the base unchanged.
/// </summary>
protected override void AddParsedComponent(Element component)
{
    NodeTerminal parsedTerminal = component as NodeTerminal;
    if (parsedTerminal != null)
    {
        // FirstOrDefault yields null when no identifier matches, so a terminal is removed only
        // when a duplicate already exists.
        Terminal terminal = Terminals.FirstOrDefault(t => (t.TerminalIdentifier == parsedTerminal.TerminalIdentifier));
        if (terminal != null)
        {
            this.RemoveComponent(terminal);
        }
    }
    base.AddParsedComponent(component);
}

/// <summary>
/// Represents Gaussian White Noise Waveform.gvi
/// </summary>
internal static readonly String FunctionIdentifier = NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Gaussian White Noise Waveform.gvi");

/// <summary>
/// Creates the DFIR Node given the terminal info.
/// </summary>
/// <returns>DfirNode</returns>
public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
{
    // Builds the compilation node of the same name from this source node and the terminal info,
    // passing null as the second argument.
    return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.NoiseGeneratorGaussianWaveformNode(this, null, terminalInfo);
}
/// <summary>
/// Gets the StandardDeviation terminal name.
/// </summary>
public const string StandardDeviationTerminalName = @"standard deviation";
/// <summary>
/// Gets the StateIn terminal name.
/// </summary>
public const string StateInTerminalName = @"state in";
/// <summary>
/// Gets the Seed terminal name.
/// </summary>
public const string SeedTerminalName = @"seed";
/// <summary>
/// Gets the Reset terminal name.
/// </summary>
public const string ResetTerminalName = @"reset";
/// <summary>
/// Gets the Offset terminal name.
/// </summary>
public const string OffsetTerminalName = @"offset";
/// <summary>
/// Gets the GaussianWhiteNoise terminal name.
/// </summary>
public const string GaussianWhiteNoiseTerminalName = @"Gaussian white noise";
/// <summary>
/// Gets the StateOut terminal name.
/// </summary>
public const string StateOutTerminalName = @"state out";
/// <summary>
/// Gets the SampleRate terminal name.
/// </summary>
public const string SampleRateTerminalName = @"sample rate";
/// <summary>
/// Gets the Samples terminal name.
/// </summary>
public const string SamplesTerminalName = @"samples";
/// <summary>
/// Gets the ErrorIn terminal name.
/// </summary>
public const string ErrorInTerminalName = @"error in";
/// <summary>
/// Gets the ErrorOut terminal name.
/// </summary>
public const string ErrorOutTerminalName = @"error out";
/// <summary>
/// Gets the T0 terminal name.
/// </summary>
public const string T0TerminalName = @"t0";

/// <summary>
/// Cache for the alias table; it stays null until GetTerminalAliases is first read.
/// </summary>
private static System.Collections.Generic.IDictionary<string, string> _terminalAliases;

public static System.Collections.Generic.IDictionary<string, string> GetTerminalAliases
{
get
{
        // The table is filled on first access, and later reads return the same instance.
        if (_terminalAliases == null)
        {
            _terminalAliases = new System.Collections.Generic.Dictionary<string, string>();
            // Keys are the identifiers used in Init and values are the readable names above. For
            // example, L0 maps to standard deviation and T0 to reset, giving twelve entries, one
            // for each terminal.
            _terminalAliases[@"L0"] = StandardDeviationTerminalName;
            _terminalAliases[@"L2"] = StateInTerminalName;
            _terminalAliases[@"L3"] = SeedTerminalName;
            _terminalAliases[@"T0"] = ResetTerminalName;
            _terminalAliases[@"T1"] = OffsetTerminalName;
            _terminalAliases[@"R0"] = GaussianWhiteNoiseTerminalName;
            _terminalAliases[@"R2"] = StateOutTerminalName;
            _terminalAliases[@"B0"] = SampleRateTerminalName;
            _terminalAliases[@"B1"] = SamplesTerminalName;
            _terminalAliases[@"L4"] = ErrorInTerminalName;
            _terminalAliases[@"R4"] = ErrorOutTerminalName;
            _terminalAliases[@"B2"] = T0TerminalName;
        }
        return _terminalAliases;
}
}

}
}
