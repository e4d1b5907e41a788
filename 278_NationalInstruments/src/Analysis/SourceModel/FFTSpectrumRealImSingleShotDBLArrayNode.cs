using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;
namespace NationalInstruments.Analysis.SourceModel
{
  /// <summary>
  /// Represents the FFTSpectrumRealImSingleShotDBLArray VI node on a VI block diagram.
  /// </summary>
  [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
  [ExportOverloadInformation("NI:Analysis:Signal Processing:FFT Spectrum Real-Im Single-Shot")]
  public sealed class FFTSpectrumRealImSingleShotDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
  {
    /// <summary>
    /// The name of the XML element used when serializing a FFTSpectrumRealImSingleShotDBLArrayNode.
    /// </summary>
    internal const string ElementName = "FFTSpectrumRealImSingleShotDBLArray";
    /// <summary>
    /// Uses the "(1D DBL)" suffix; the input is a plain double array rather than a waveform.
    /// </summary>
    internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:FFT Spectrum (Real-Im) (Single Shot) (1D DBL).gvi");
    /// <summary>
    /// Lazily filled cache shared by all instances, with no synchronization around the first fill.
    /// </summary>
    private static IDictionary<string, string> _terminalAliases;
    /// <summary>
    /// Initializes a new instance of the <see cref="FFTSpectrumRealImSingleShotDBLArrayNode"/> class.
    /// </summary>
    public FFTSpectrumRealImSingleShotDBLArrayNode()
    {
      // Target is given in double-colon form and names the "(1D DBL)" overload.
      base.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::FFT Spectrum (Real-Im) (Single Shot) (1D DBL).gvi"));
    }

    /// <summary>
    /// Gets the name of the XML element used when serializing this element.
    /// </summary>
    /// <value>
    /// The name of the XML element used when serializing this element.
    /// </value>
    public override XName XmlElementName
    {
      get
      {
        // Must match the XmlParserFactoryMethod attribute on Create.
        return XName.Get("FFTSpectrumRealImSingleShotDBLArray", "http://www.ni.com/LabVIEW.VI");
      }
    }

    /// <summary>
    /// Creates and initializes an instance of a FFTSpectrumRealImSingleShotDBLArrayNode.
    /// </summary>
    /// <param name="elementCreateInfo">The info used to create the element.</param>
    /// <returns>An initialized FFTSpectrumRealImSingleShotDBLArrayNode.</returns>
    [XmlParserFactoryMethod("FFTSpectrumRealImSingleShotDBLArray", "http://www.ni.com/LabVIEW.VI")]
    public static FFTSpectrumRealImSingleShotDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
    {
      // Init must run here for the node to get its eight terminals.
      FFTSpectrumRealImSingleShotDBLArrayNode _fftSpectrumRealImSingleShotDblArrayNode = new FFTSpectrumRealImSingleShotDBLArrayNode();
      _fftSpectrumRealImSingleShotDblArrayNode.Init(elementCreateInfo);
      return _fftSpectrumRealImSingleShotDblArrayNode;
    }

    /// <summary>
    /// Initializes this FFTSpectrumRealImSingleShotDBLArrayNode.
    /// </summary>
    /// <param name="elementCreateInfo">The info used to create the element.</param>
    protected override void Init(IElementCreateInfo elementCreateInfo)
    {
      base.Init(elementCreateInfo);
      // A bare double array carries no timing, unlike a waveform; this node has an extra bottom
      // input "B0", aliased "dt", added further down.
      NodeTerminal nodeTerminal1 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0.0f, 5f));
      nodeTerminal1.Usage = TerminalUsage.Required;
      this.AddComponent(nodeTerminal1);
      NodeTerminal nodeTerminal2 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0.0f, 45f));
      nodeTerminal2.Usage = TerminalUsage.Optional;
      this.AddComponent(nodeTerminal2);
      NodeTerminal nodeTerminal3 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.WindowType, "T1", new SMPoint(25f, 0.0f));
      nodeTerminal3.Usage = TerminalUsage.Optional;
      this.AddComponent(nodeTerminal3);
      NodeTerminal nodeTerminal4 = new NodeTerminal(Direction.Input, PFTypes.Double, "T2", new SMPoint(35f, 0.0f));
      nodeTerminal4.Usage = TerminalUsage.Optional;
      this.AddComponent(nodeTerminal4);
      // Outputs use the same single-spectrum types as the single-channel waveform node.
      NodeTerminal nodeTerminal5 = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.RealSpectrum, "R0", new SMPoint(50f, 5f));
      nodeTerminal5.Usage = TerminalUsage.Optional;
      this.AddComponent(nodeTerminal5);
      NodeTerminal nodeTerminal6 = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ImaginarySpectrum, "R1", new SMPoint(50f, 15f));
      nodeTerminal6.Usage = TerminalUsage.Optional;
      this.AddComponent(nodeTerminal6);
      NodeTerminal nodeTerminal7 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f));
      nodeTerminal7.Usage = TerminalUsage.Optional;
      this.AddComponent(nodeTerminal7);
      // Bottom-edge input at y 50, the only terminal on that edge; "B0" must also stay in
      // GetTerminalAliases.
      NodeTerminal nodeTerminal8 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15f, 50f));
      nodeTerminal8.Usage = TerminalUsage.Optional;
      this.AddComponent(nodeTerminal8);
      // Runs after all eight terminals, including "B0", have been added.
      this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
    }

    /// <summary>
    /// Adds the specified element to this element in "parse mode", meaning this
    /// element will assume ownership of the specified element without raising any
    /// change events, such as <see cref="P:NationalInstruments.SourceModel.Connectable.ComponentsCollectionChanged"/>.
    /// </summary>
    /// <param name="component">The element to add to this element.</param>
    protected override void AddParsedComponent(Element component)
    {
      // A parsed terminal replaces the default one with the same identifier, including "B0".
      if (component is NodeTerminal nodeTerminal)
      {
        var terminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == nodeTerminal.TerminalIdentifier);
        if (terminal != null)
        {
          this.RemoveComponent(terminal);
        }
      }
      base.AddParsedComponent(component);
    }

    /// <summary>
    /// Builds a DFIR node for the analysis node. This method will be called
    /// when the analysis node block diagram input is calculated.
    /// </summary>
    /// <param name="terminalInfo">The plugin node terminal info object containing additional information about the
    /// node to build.</param>
    /// <param name="helper">The helper object for building a DFIR node.</param>
    /// <returns>
    /// Corresponding DFIR node.
    /// </returns>
    public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
    {
      // Parent is null and helper is unused.
      return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumRealImSingleShotDBLArrayNode(this, (NationalInstruments.Dfir.Node) null, terminalInfo);
    }

    /// <summary>
    /// Gets the writable dictionary of stable terminal identifiers to temporary display terminal
    /// names for the node.
    /// </summary>
    /// <value>
    /// The readonly dictionary of stable terminal identifiers to temporary display terminal
    /// names for the node.
    /// </value>
    public static IDictionary<string, string> GetTerminalAliases
    {
      get
      {
        // Lazy and shared; callers that modify the dictionary affect every node of this type.
        if (FFTSpectrumRealImSingleShotDBLArrayNode._terminalAliases == null)
        {
          FFTSpectrumRealImSingleShotDBLArrayNode._terminalAliases = (IDictionary<string, string>) new Dictionary<string, string>();
          FFTSpectrumRealImSingleShotDBLArrayNode._terminalAliases["L0"] = "signal";
          FFTSpectrumRealImSingleShotDBLArrayNode._terminalAliases["L4"] = "error in";
          FFTSpectrumRealImSingleShotDBLArrayNode._terminalAliases["T1"] = "window type";
          FFTSpectrumRealImSingleShotDBLArrayNode._terminalAliases["T2"] = "window parameter";
          FFTSpectrumRealImSingleShotDBLArrayNode._terminalAliases["R0"] = "real";
          FFTSpectrumRealImSingleShotDBLArrayNode._terminalAliases["R1"] = "imaginary";
          FFTSpectrumRealImSingleShotDBLArrayNode._terminalAliases["R4"] = "error out";
          // The alias for the extra bottom terminal created only by this node.
          FFTSpectrumRealImSingleShotDBLArrayNode._terminalAliases["B0"] = "dt";
        }
        return FFTSpectrumRealImSingleShotDBLArrayNode._terminalAliases;
      }
    }
  }
}
