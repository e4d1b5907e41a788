/*
 * Defines the diagram node for constant-to-variable resampling over a one-dimensional array of
 * double analog waveforms, with its Target set to a named .gvi function. Create constructs the
 * node and runs Init, which adds nine terminals with fixed identifiers, types and positions, then
 * lays out the method call. When a stored node loads, AddParsedComponent removes the terminal Init
 * made under the same identifier as each parsed terminal, so the loaded terminal takes over.
 * BuildDfirNode produces the compile-side node, and GetTerminalAliases maps terminal identifiers
 * to readable names through a dictionary built once and cached.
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
  /// The overload name matches the complex-double node's, so both nodes are exported under one
  /// resample function.
  /// </summary>
  [ExportOverloadInformation("NI:Analysis:Signal Processing:Resample Constant to Variable")]
  [System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
  public sealed class ResampleConstantToVariableMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
  {
    /// <summary>
    /// It must stay equal to the string in XmlParserFactoryMethod on Create, because XmlElementName
    /// writes this name and the parser looks for that one when loading.
    /// </summary>
    internal const string ElementName = "ResampleConstantToVariableMultipleChannel";

    public ResampleConstantToVariableMultipleChannelNode()
      : base()
    {

      // The path here is the same one FunctionIdentifier holds, written with double colons.
      this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Resampling::Resample (constant to variable) (Wfms DBL).gvi"));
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
    /// Parses a ResampleConstantToVariableMultipleChannel plugin node.
    /// </summary>
    /// <param name="elementCreateInfo">the information needed to initialize the loaded node.</param>
    /// <returns>the new element</returns>
    [XmlParserFactoryMethod("ResampleConstantToVariableMultipleChannel", NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
    public static ResampleConstantToVariableMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
    {
      var newNode = new ResampleConstantToVariableMultipleChannelNode();
      // The constructor adds no terminals, so Init has to run before the node is used.
      newNode.Init(elementCreateInfo);
      return newNode;
    }

    /// <inheritdoc />
    protected override void Init(IElementCreateInfo elementCreateInfo)
    {
      base.Init(elementCreateInfo);
      var inputSignal = new NodeTerminal(
        Direction.Input,
        PFTypes.DoubleAnalogWaveformArray1D,
        "L0",
        new SMPoint(0.0f, 5.0f)) { Usage = TerminalUsage.Required};
      // Only the signal input is Required; every other terminal is Optional.
      this.AddComponent(inputSignal);

      // Identifiers beginning with L sit at x 0, R at x 50, T at y 0 and B at y 50; the positions
      // change nothing but the layout.
      var inputTimeStamps = new NodeTerminal(
        Direction.Input,
        PFTypes.DoubleArray1D,
        "L1",
        new SMPoint(0.0f, 15.0f)) { Usage = TerminalUsage.Optional};
      this.AddComponent(inputTimeStamps);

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

      // Unlike L0, the resampled output is a plain two-dimensional double array rather than a
      // waveform type.
      var outputResampledSignal = new NodeTerminal(
        Direction.Output,
        PFTypes.DoubleArray2D,
        "R0",
        new SMPoint(50f, 5.0f)) { Usage = TerminalUsage.Optional};
      this.AddComponent(outputResampledSignal);

      var outputTimeStamps = new NodeTerminal(
        Direction.Output,
        PFTypes.DoubleArray1D,
        "R1",
        new SMPoint(50.0f, 15.0f)) { Usage = TerminalUsage.Optional};
      this.AddComponent(outputTimeStamps);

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
        new SMPoint(25f, 50.0f)) { Usage = TerminalUsage.Optional};
      this.AddComponent(inputAntiAliasing);
      // This is called only after all nine terminals are added, so the layout covers the full
      // terminal set.
      this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
    }

    /// <inheritdoc />
    protected override void AddParsedComponent(Element component)
    {
      // Anything other than a NodeTerminal goes to the base unchanged.
      var parsedTerminal = component as NodeTerminal;
      if (parsedTerminal != null)
      {
        Terminal nodeTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
        if (nodeTerminal != null)
        {
          // Without this removal, a loaded terminal such as "L1" would sit beside the L1 that Init
          // already created, giving two terminals with one identifier.
          this.RemoveComponent(nodeTerminal);
        }
      }
      base.AddParsedComponent(component);
    }

    /// <inheritdoc />
    public Node BuildDfirNode(Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
    {
      // Each call builds a new compile-side node from this source node and the terminal info.
      var result = new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ResampleConstantToVariableMultipleChannelNode(this, null, terminalInfo);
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
          // The entries go into a local dictionary first, so the static field is never seen
          // holding a half-filled map.
          var aliases = new Dictionary<string, string>();

          aliases["L0"] = "signal";
          aliases["L1"] = "time";
          aliases["L4"] = "error in";
          aliases["T0"] = "reset";
          aliases["R0"] = "resampled signal";
          aliases["R1"] = "timestamps";
          aliases["R4"] = "error out";
          aliases["B0"] = "FIR filter specifications";
          aliases["B1"] = "anti-aliasing";
          // Volatile.Write publishes the filled dictionary in one step; if two threads build at
          // once, both make the same entries and the later write replaces the earlier.
          System.Threading.Volatile.Write(ref _terminalAliases, aliases);
        }
        return _terminalAliases;
      }
    }

    private static IDictionary<string, string> _terminalAliases;

    /// <summary>
    /// This holds the function path of the constructor's Target, written with single colons.
    /// </summary>
    internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Resampling:Resample (constant to variable) (Wfms DBL).gvi");
  }
}
