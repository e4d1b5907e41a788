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
  /// Represents the FFTSpectrumRealImSingleShotMultipleChannelCDB VI node on a VI block diagram.
  /// </summary>
  [ExportOverloadInformation("NI:Analysis:Signal Processing:FFT Spectrum Real-Im Single-Shot")]
  [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
  public sealed class FFTSpectrumRealImSingleShotMultipleChannelCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
  {
    /// <summary>
    /// The name of the XML element used when serializing a FFTSpectrumRealImSingleShotMultipleChannelCDBNode.
    /// </summary>
    internal const string ElementName = "FFTSpectrumRealImSingleShotMultipleChannelCDB";
    /// <summary>
    /// Differs from the single-channel identifier only in the "(Wfms CDB)" suffix, which selects
    /// the variant that takes an array of waveforms.
    /// </summary>
    internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:FFT Spectrum (Real-Im) (Single Shot) (Wfms CDB).gvi");
    /// <summary>
    /// Filled lazily by GetTerminalAliases and then shared by all instances; there is no locking
    /// around the first fill.
    /// </summary>
    private static IDictionary<string, string> _terminalAliases;
    /// <summary>
    /// Initializes a new instance of the <see cref="FFTSpectrumRealImSingleShotMultipleChannelCDBNode"/> class.
    /// </summary>
    public FFTSpectrumRealImSingleShotMultipleChannelCDBNode()
    {
      // The double-colon form selects the "(Wfms CDB)" target, which is separate from
      // FunctionIdentifier above.
      base.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::FFT Spectrum (Real-Im) (Single Shot) (Wfms CDB).gvi"));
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
        // Must stay identical to the XmlParserFactoryMethod attribute on Create so that saved
        // elements round-trip.
        return XName.Get("FFTSpectrumRealImSingleShotMultipleChannelCDB", "http://www.ni.com/LabVIEW.VI");
      }
    }

    /// <summary>
    /// Creates and initializes an instance of a <see cref="FFTSpectrumRealImSingleShotMultipleChannelCDBNode"/>.
    /// </summary>
    /// <param name="elementCreateInfo">The info used to create the element.</param>
    /// <returns>An initialized <see cref="FFTSpectrumRealImSingleShotMultipleChannelCDBNode"/>.</returns>
    [XmlParserFactoryMethod("FFTSpectrumRealImSingleShotMultipleChannelCDB", "http://www.ni.com/LabVIEW.VI")]
    public static FFTSpectrumRealImSingleShotMultipleChannelCDBNode Create(IElementCreateInfo elementCreateInfo)
    {
      // Terminals exist only after Init, so loading goes through this factory rather than the bare
      // constructor.
      FFTSpectrumRealImSingleShotMultipleChannelCDBNode _fftSpectrumRealImSingleShotMultipleChannelCDBNode = new FFTSpectrumRealImSingleShotMultipleChannelCDBNode();
      _fftSpectrumRealImSingleShotMultipleChannelCDBNode.Init(elementCreateInfo);
      return _fftSpectrumRealImSingleShotMultipleChannelCDBNode;
    }

    /// <summary>
    /// Initializes this FFTSpectrumRealImSingleShotMultipleChannelCDBNode.
    /// </summary>
    /// <param name="elementCreateInfo">The info used to create the element.</param>
    protected override void Init(IElementCreateInfo elementCreateInfo)
    {
      base.Init(elementCreateInfo);
      // This node takes a 1D array of complex waveforms; the outputs below are the matching array
      // spectrum types, and the identifiers and positions mirror the single-channel node.
      NodeTerminal nodeTerminal1 = new NodeTerminal(Direction.Input, SolvaNia.ComplexDoubleAnalogWaveformArray1D, "L0", new SMPoint(0.0f, 5f));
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
      // Array spectrum typedefs, one spectrum for each input waveform channel.
      NodeTerminal nodeTerminal5 = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfRealSpectrum, "R0", new SMPoint(50f, 5f));
      nodeTerminal5.Usage = TerminalUsage.Optional;
      this.AddComponent(nodeTerminal5);
      NodeTerminal nodeTerminal6 = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfImaginarySpectrum, "R1", new SMPoint(50f, 15f));
      nodeTerminal6.Usage = TerminalUsage.Optional;
      this.AddComponent(nodeTerminal6);
      NodeTerminal nodeTerminal7 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f));
      nodeTerminal7.Usage = TerminalUsage.Optional;
      this.AddComponent(nodeTerminal7);
      // Layout is run only after every terminal has been added.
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
      // Drops the default terminal whose identifier matches a parsed one, so the parsed terminal
      // from the file takes its place.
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
      // The compiler node receives a null parent, and helper is ignored.
      return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumRealImSingleShotMultipleChannelCDBNode(this, (NationalInstruments.Dfir.Node) null, terminalInfo);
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
        // Built on first access and shared afterward; a missing key means that identifier has no
        // display name here.
        if (FFTSpectrumRealImSingleShotMultipleChannelCDBNode._terminalAliases == null)
        {
          FFTSpectrumRealImSingleShotMultipleChannelCDBNode._terminalAliases = (IDictionary<string, string>) new Dictionary<string, string>();
          // Literal names repeat the single-channel constants; "L0" and the other keys must match
          // the identifiers used in Init.
          FFTSpectrumRealImSingleShotMultipleChannelCDBNode._terminalAliases["L0"] = "signal";
          FFTSpectrumRealImSingleShotMultipleChannelCDBNode._terminalAliases["L4"] = "error in";
          FFTSpectrumRealImSingleShotMultipleChannelCDBNode._terminalAliases["T1"] = "window type";
          FFTSpectrumRealImSingleShotMultipleChannelCDBNode._terminalAliases["T2"] = "window parameter";
          FFTSpectrumRealImSingleShotMultipleChannelCDBNode._terminalAliases["R0"] = "real";
          FFTSpectrumRealImSingleShotMultipleChannelCDBNode._terminalAliases["R1"] = "imaginary";
          FFTSpectrumRealImSingleShotMultipleChannelCDBNode._terminalAliases["R4"] = "error out";
        }
        return FFTSpectrumRealImSingleShotMultipleChannelCDBNode._terminalAliases;
      }
    }
  }
}
