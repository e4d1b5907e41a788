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
  /// Represents the FFTSpectrumRealImSingleShotSingleChannelCDB VI node on a VI block diagram.
  /// </summary>
  [ExportOverloadInformation("NI:Analysis:Signal Processing:FFT Spectrum Real-Im Single-Shot")]
  [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
  public sealed class FFTSpectrumRealImSingleShotSingleChannelCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
  {
    /// <summary>
    /// The name of the XML element used when serializing a FFTSpectrumRealImSingleShotSingleChannelCDBNode.
    /// </summary>
    internal const string ElementName = "FFTSpectrumRealImSingleShotSingleChannelCDB";
    /// <summary>
    /// Uses single colons as separators, while the Target set in the constructor uses double
    /// colons; the two strings name the same function in different forms and are not
    /// interchangeable.
    /// </summary>
    internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:FFT Spectrum (Real-Im) (Single Shot) (Wfm CDB).gvi");
    /// <summary>
    /// Filled lazily on first read of GetTerminalAliases and then shared by every instance; the
    /// null check has no lock, so two threads reading it for the first time can each build a
    /// dictionary.
    /// </summary>
    private static IDictionary<string, string> _terminalAliases;
    /// <summary>
    /// Gets the name of the "signal" terminal.
    /// </summary>
    /// <value>
    /// The name of the "signal" terminal.
    /// </value>
    public const string SignalTerminalName = "signal";
    /// <summary>
    /// Gets the name of the "error in" terminal.
    /// </summary>
    /// <value>
    /// The name of the "error in" terminal.
    /// </value>
    public const string ErrorInTerminalName = "error in";
    /// <summary>
    /// Gets the name of the "window type" terminal.
    /// </summary>
    /// <value>
    /// The name of the "window type" terminal.
    /// </value>
    public const string WindowTypeTerminalName = "window type";
    /// <summary>
    /// Gets the name of the "window parameter" terminal.
    /// </summary>
    /// <value>
    /// The name of the "window parameter" terminal.
    /// </value>
    public const string WindowParameterTerminalName = "window parameter";
    /// <summary>
    /// Gets the name of the "real" terminal.
    /// </summary>
    /// <value>
    /// The name of the "real" terminal.
    /// </value>
    public const string RealTerminalName = "real";
    /// <summary>
    /// Gets the name of the "imaginary" terminal.
    /// </summary>
    /// <value>
    /// The name of the "imaginary" terminal.
    /// </value>
    public const string ImaginaryTerminalName = "imaginary";
    /// <summary>
    /// Gets the name of the "error out" terminal.
    /// </summary>
    /// <value>
    /// The name of the "error out" terminal.
    /// </value>
    public const string ErrorOutTerminalName = "error out";
    /// <summary>
    /// Initializes a new instance of the <see cref="FFTSpectrumRealImSingleShotSingleChannelCDBNode"/> class.
    /// </summary>
    public FFTSpectrumRealImSingleShotSingleChannelCDBNode()
    {
      // Target is parsed from the double-colon form of the function name, which binds this node to
      // the "(Wfm CDB)" overload of the spectrum function.
      base.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::FFT Spectrum (Real-Im) (Single Shot) (Wfm CDB).gvi"));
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
        // Must match the name and namespace in the XmlParserFactoryMethod attribute on Create, or
        // a saved node would be written under one element name and looked up under another on
        // load.
        return XName.Get("FFTSpectrumRealImSingleShotSingleChannelCDB", "http://www.ni.com/LabVIEW.VI");
      }
    }

    /// <summary>
    /// Creates and initializes an instance of a FFTSpectrumRealImSingleShotSingleChannelCDBNode.
    /// </summary>
    /// <param name="elementCreateInfo">The info used to create the element.</param>
    /// <returns>An initialized FFTSpectrumRealImSingleShotSingleChannelCDBNode.</returns>
    [XmlParserFactoryMethod("FFTSpectrumRealImSingleShotSingleChannelCDB", "http://www.ni.com/LabVIEW.VI")]
    public static FFTSpectrumRealImSingleShotSingleChannelCDBNode Create(IElementCreateInfo elementCreateInfo)
    {
      // The parser builds nodes through this factory, so Init runs here rather than in the
      // constructor; a node made with the bare constructor has no terminals until Init is called.
      FFTSpectrumRealImSingleShotSingleChannelCDBNode _fftSpectrumRealImSingleShotSingleChannelCDBNode = new FFTSpectrumRealImSingleShotSingleChannelCDBNode();
      _fftSpectrumRealImSingleShotSingleChannelCDBNode.Init(elementCreateInfo);
      return _fftSpectrumRealImSingleShotSingleChannelCDBNode;
    }

    /// <summary>
    /// Initializes this FFTSpectrumRealImSingleShotSingleChannelCDBNode.
    /// </summary>
    /// <param name="elementCreateInfo">The info used to create the element.</param>
    protected override void Init(IElementCreateInfo elementCreateInfo)
    {
      // The base class is initialized before any terminal is added, so the terminals are attached
      // to an already initialized element.
      base.Init(elementCreateInfo);
      // Terminal identifiers such as "L0" are the stable keys that saved files and
      // GetTerminalAliases use; renaming one breaks the match with terminals parsed from existing
      // files. Only "signal" is Required, and every other terminal is Optional.
      NodeTerminal nodeTerminal1 = new NodeTerminal(Direction.Input, SolvaNia.ComplexDoubleAnalogWaveform, "L0", new SMPoint(0.0f, 5f));
      nodeTerminal1.Usage = TerminalUsage.Required;
      this.AddComponent(nodeTerminal1);
      NodeTerminal nodeTerminal2 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0.0f, 45f));
      nodeTerminal2.Usage = TerminalUsage.Optional;
      this.AddComponent(nodeTerminal2);
      // Top-edge inputs sit at x 25 and 35, left inputs at x 0, and right outputs at x 50; errors
      // share row y 45 on both sides.
      NodeTerminal nodeTerminal3 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.WindowType, "T1", new SMPoint(25f, 0.0f));
      nodeTerminal3.Usage = TerminalUsage.Optional;
      this.AddComponent(nodeTerminal3);
      NodeTerminal nodeTerminal4 = new NodeTerminal(Direction.Input, PFTypes.Double, "T2", new SMPoint(35f, 0.0f));
      nodeTerminal4.Usage = TerminalUsage.Optional;
      this.AddComponent(nodeTerminal4);
      NodeTerminal nodeTerminal5 = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.RealSpectrum, "R0", new SMPoint(50f, 5f));
      nodeTerminal5.Usage = TerminalUsage.Optional;
      this.AddComponent(nodeTerminal5);
      NodeTerminal nodeTerminal6 = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ImaginarySpectrum, "R1", new SMPoint(50f, 15f));
      nodeTerminal6.Usage = TerminalUsage.Optional;
      this.AddComponent(nodeTerminal6);
      NodeTerminal nodeTerminal7 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f));
      nodeTerminal7.Usage = TerminalUsage.Optional;
      this.AddComponent(nodeTerminal7);
      // Runs after all seven terminals exist, so the method-call layout sees the complete terminal
      // set.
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
      // A terminal read from a file replaces the default terminal with the same identifier that
      // Init already created, so the node never holds two terminals for one identifier.
      if (component is NodeTerminal nodeTerminal)
      {
        var terminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == nodeTerminal.TerminalIdentifier);
        if (terminal != null)
        {
          // If no default terminal has a matching identifier, nothing is removed and the parsed
          // terminal is simply added as an extra one.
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
      // The compiler node is built with a null parent; helper is not used.
      return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumRealImSingleShotSingleChannelCDBNode(this, (NationalInstruments.Dfir.Node) null, terminalInfo);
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
        // Built only once; later calls return the same mutable dictionary, so a change made by any
        // caller is seen by every later caller.
        if (FFTSpectrumRealImSingleShotSingleChannelCDBNode._terminalAliases == null)
        {
          FFTSpectrumRealImSingleShotSingleChannelCDBNode._terminalAliases = (IDictionary<string, string>) new Dictionary<string, string>();
          // This file uses the public name constants, while the sibling nodes repeat the same
          // literal text; the keys must stay in step with the identifiers created in Init.
          FFTSpectrumRealImSingleShotSingleChannelCDBNode._terminalAliases["L0"] = FFTSpectrumRealImSingleShotSingleChannelCDBNode.SignalTerminalName;
          FFTSpectrumRealImSingleShotSingleChannelCDBNode._terminalAliases["L4"] = FFTSpectrumRealImSingleShotSingleChannelCDBNode.ErrorInTerminalName;
          FFTSpectrumRealImSingleShotSingleChannelCDBNode._terminalAliases["T1"] = FFTSpectrumRealImSingleShotSingleChannelCDBNode.WindowTypeTerminalName;
          FFTSpectrumRealImSingleShotSingleChannelCDBNode._terminalAliases["T2"] = FFTSpectrumRealImSingleShotSingleChannelCDBNode.WindowParameterTerminalName;
          FFTSpectrumRealImSingleShotSingleChannelCDBNode._terminalAliases["R0"] = FFTSpectrumRealImSingleShotSingleChannelCDBNode.RealTerminalName;
          FFTSpectrumRealImSingleShotSingleChannelCDBNode._terminalAliases["R1"] = FFTSpectrumRealImSingleShotSingleChannelCDBNode.ImaginaryTerminalName;
          FFTSpectrumRealImSingleShotSingleChannelCDBNode._terminalAliases["R4"] = FFTSpectrumRealImSingleShotSingleChannelCDBNode.ErrorOutTerminalName;
        }
        return FFTSpectrumRealImSingleShotSingleChannelCDBNode._terminalAliases;
      }
    }
  }
}
