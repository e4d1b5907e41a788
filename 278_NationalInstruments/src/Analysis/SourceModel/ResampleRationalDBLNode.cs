/*
 * Defines the diagram node for single-channel rational resampling of double data, with its Target
 * set to a named .gvi function. Create constructs the node and calls Init, which adds ten
 * terminals, including a resampling factor and a start index, and then lays out the method call.
 * During loading, AddParsedComponent replaces the terminal Init made with the parsed one that has
 * the same identifier. BuildDfirNode creates the compile-side node, and GetTerminalAliases maps
 * each of the ten identifiers to a readable name, building the dictionary once on first access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Node = NationalInstruments.Dfir.Node;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.Analysis.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;

namespace NationalInstruments.Analysis.SourceModel
{
  /// <summary>
  /// This node is exported under the rational resample function name, which differs from the
  /// constant-to-variable nodes.
  /// </summary>
  [ExportOverloadInformation("NI:Analysis:Signal Processing:Resample Rational")]
  [System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
  public sealed class ResampleRationalDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
  {
    /// <summary>
    /// It must stay equal to the literal in XmlParserFactoryMethod on Create, since XmlElementName
    /// writes this name and loading matches it to find this class.
    /// </summary>
    internal const string ElementName = "ResampleRationalDBL";

    public ResampleRationalDBLNode()
      : base()
    {

      // FunctionIdentifier holds the same function path, written with single colons.
      this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Resampling::Rational Resample (single channel, DBL).gvi"));
    }

    /// <inheritdoc />
    public override XName XmlElementName
    {
      get
      {
        return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
      }
    }

    /// <summary>
    /// Parses a ResampleRationalDBL plugin node.
    /// </summary>
    /// <param name="elementCreateInfo">the information needed to initialize the loaded node.</param>
    /// <returns>the new element</returns>
    [XmlParserFactoryMethod("ResampleRationalDBL", NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
    public static ResampleRationalDBLNode Create(IElementCreateInfo elementCreateInfo)
    {
      var newNode = new ResampleRationalDBLNode();
      // All terminals come from Init; the constructor creates none.
      newNode.Init(elementCreateInfo);
      return newNode;
    }

    /// <inheritdoc />
    protected override void Init(IElementCreateInfo elementCreateInfo)
    {
      base.Init(elementCreateInfo);
       
      // Takes a plain 1D double array rather than a waveform, unlike the constant-to-variable
      // nodes; only this input is Required.
      var inputSignal = new NodeTerminal(
        Direction.Input,
        PFTypes.DoubleArray1D,
        "L0",
        new SMPoint(0.0f, 5.0f)) { Usage = TerminalUsage.Required };
      this.AddComponent(inputSignal); 

      // The resampling factor uses a shared typedef rather than a built-in numeric type; it is
      // optional like every input except L0.
      var inputResamplingFactor = new NodeTerminal(
        Direction.Input,
        TypedefsForAnalysisNodes.ResamplingFactor,
        "L1",
        new SMPoint(0.0f, 15.0f)) { Usage = TerminalUsage.Optional};
      this.AddComponent(inputResamplingFactor);

      // L2 at y 25 fills the left-edge gap between L1 at y 15 and L4 at y 45, a terminal the
      // constant-to-variable nodes do not have.
      var inputStartIndex = new NodeTerminal(
        Direction.Input,
        PFTypes.Int32,
        "L2",
        new SMPoint(0.0f, 25.0f)) { Usage = TerminalUsage.Optional};
      this.AddComponent(inputStartIndex);

      var inputErrorIn = new NodeTerminal(
        Direction.Input,
        PFTypes.Error,
        "L4",
        new SMPoint(0.0f, 45.0f)) { Usage = TerminalUsage.Optional};
      this.AddComponent(inputErrorIn);

      var inputReset = new NodeTerminal(
        Direction.Input,
        PFTypes.Boolean,
        "T0",
        new SMPoint(15.0f, 0.0f)) { Usage = TerminalUsage.Optional};
      this.AddComponent(inputReset);

      // The output keeps the input's type, a one-dimensional double array.
      var outputResampledSignal = new NodeTerminal(
        Direction.Output,
        PFTypes.DoubleArray1D,
        "R0",
        new SMPoint(50.0f, 5f)) { Usage = TerminalUsage.Optional };
      this.AddComponent(outputResampledSignal); 

      // R1 is a single double, whose alias in GetTerminalAliases is "t0", where the
      // constant-to-variable nodes output an array of timestamps under this identifier.
      var outputT0 = new NodeTerminal(
        Direction.Output,
        PFTypes.Double,
        "R1",
        new SMPoint(50.0f, 15.0f)) { Usage = TerminalUsage.Optional};
      this.AddComponent(outputT0);

      var outputErrorOut = new NodeTerminal(
        Direction.Output,
        PFTypes.Error,
        "R4",
        new SMPoint(50.0f, 45.0f)) { Usage = TerminalUsage.Optional};
      this.AddComponent(outputErrorOut);

      var inputFirFilterSpecifications = new NodeTerminal(
        Direction.Input,
        TypedefsForAnalysisNodes.ResampleFilterSpecifications,
        "B0",
        new SMPoint(15.0f, 50.0f)) { Usage = TerminalUsage.Optional};
      this.AddComponent(inputFirFilterSpecifications);

      var inputAntiAliasing = new NodeTerminal(
        Direction.Input,
        PFTypes.Boolean,
        "B1",
        new SMPoint(25.0f, 50.0f)) { Usage = TerminalUsage.Optional};
      this.AddComponent(inputAntiAliasing);
      // The layout is run once all ten terminals exist.
      this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
    }

    /// <inheritdoc />
    protected override void AddParsedComponent(Element component)
    {
      // Components that are not NodeTerminals go to the base with no lookup.
      var parsedTerminal = component as NodeTerminal;
      if (parsedTerminal != null)
      {
        Terminal nodeTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
        if (nodeTerminal != null)
        {
          // Removing the default first keeps one terminal per identifier; for example, a loaded
          // "L2" replaces the Int32 start-index terminal that Init added.
          this.RemoveComponent(nodeTerminal);
        }
      }
      base.AddParsedComponent(component);
    }

    /// <inheritdoc />
    public Node BuildDfirNode(Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
    {
      // A new compile-side node is built on each call from this node and the terminal info.
      var result = new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ResampleRationalDBLNode(this, null, terminalInfo);
      return result;
    }

    /// <summary>
    /// Gets the terminal aliases.
    /// </summary>
    public static IDictionary<string, string> GetTerminalAliases
    {
      get
      {
        if (_terminalAliases == null)
        {
          // The dictionary is created on the first read and stored in the static field; later
          // reads return the same instance.
          _terminalAliases = new Dictionary<string, string>();

          _terminalAliases["L0"] = "signal";
          // The keys must match the identifiers used in Init, including L2, which the
          // constant-to-variable nodes lack.
          _terminalAliases["L1"] = "resampling factor";
          _terminalAliases["L2"] = "start index";
          _terminalAliases["L4"] = "error in";
          _terminalAliases["T0"] = "reset";
          _terminalAliases["R0"] = "resampled signal";
          _terminalAliases["R1"] = "t0";
          _terminalAliases["R4"] = "error out";
          _terminalAliases["B0"] = "FIR filter specifications";
          _terminalAliases["B1"] = "anti-aliasing";
        }
        return _terminalAliases;
      }
    }


    private static IDictionary<string, string> _terminalAliases;

    /// <summary>
    /// This is the same function path the constructor parses into Target.
    /// </summary>
    internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Resampling:Rational Resample (single channel, DBL).gvi");
  }
}
