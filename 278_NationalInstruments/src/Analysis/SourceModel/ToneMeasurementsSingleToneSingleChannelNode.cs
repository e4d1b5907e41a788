/*
 * Defines the source-model diagram node for single-tone measurements on one analog waveform, so
 * amplitude, frequency and phase are scalar doubles. The constructor sets Target. The XML factory
 * Create builds the node and calls Init, which adds eleven terminals on the left, right and top
 * edges and then lays the node out. AddParsedComponent swaps a default terminal for a persisted
 * one with the same identifier. BuildDfirNode gives the compiler a node of the same name from the
 * Compilation namespace, and GetTerminalAliases maps identifiers to display names through the name
 * constants declared in this class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using System.Xml.Linq;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;


namespace NationalInstruments.Analysis.SourceModel
{
#region Measurement Node ToneMeasurementsSingleToneSingleChannelNode
   /// <summary>
   /// Carries the same overload information string as the multiple-channel tone node and the same
   /// export metadata as every node here.
   /// </summary>
   [ExportOverloadInformation("NI:Analysis:Signal Processing:Single Tone Measurements")]
[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
   public sealed class ToneMeasurementsSingleToneSingleChannelNode : BaseAnalysisNode , IDfirBuilderNodeProvider
   {
      #region Member Variables

      /// <summary>
      /// Used by XmlElementName and by the factory attribute on Create, keeping the written and
      /// parsed tags in step.
      /// </summary>
      internal const string ElementName = "ToneMeasurementsSingleToneSingleChannel";

      #endregion Member Variables

      #region Constructors
      public ToneMeasurementsSingleToneSingleChannelNode() : base()
   {
         // Target is parsed from a double-colon path ending in "1 Chan", the single-channel
         // counterpart of the multiple-channel node's path.
         this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::Single Tone Measurements 1 Chan.gvi"));
   }
   #endregion Constructors



      #region AutomaticallyGeneratedTerminalNames
      /// <summary>
   /// Terminal Name: "signal"
   /// <P>Terminal Identifier: "L0"</P>
   /// </summary> 
      public const string SignalTerminalName = "signal";
      /// <summary>
   /// Terminal Name: "center frequency"
   /// <P>Terminal Identifier: "L1"</P>
   /// </summary> 
      public const string CenterFrequencyTerminalName = "center frequency";
      /// <summary>
   /// Terminal Name: "frequency width"
   /// <P>Terminal Identifier: "L2"</P>
   /// </summary> 
      public const string FrequencyWidthTerminalName = "frequency width";
      /// <summary>
   /// Terminal Name: "export mode"
   /// <P>Terminal Identifier: "T0"</P>
   /// </summary> 
      public const string ExportModeTerminalName = "export mode";
      /// <summary>
   /// Terminal Name: "exported spectrum"
   /// <P>Terminal Identifier: "T1"</P>
   /// </summary> 
      public const string ExportedSpectrumTerminalName = "exported spectrum";
      /// <summary>
   /// Terminal Name: "amplitude"
   /// <P>Terminal Identifier: "R0"</P>
   /// </summary> 
      public const string AmplitudeTerminalName = "amplitude";
      /// <summary>
   /// Terminal Name: "frequency"
   /// <P>Terminal Identifier: "R1"</P>
   /// </summary> 
      public const string FrequencyTerminalName = "frequency";
      /// <summary>
   /// Terminal Name: "phase"
   /// <P>Terminal Identifier: "R2"</P>
   /// </summary> 
      public const string PhaseTerminalName = "phase";
      /// <summary>
   /// Terminal Name: "error in"
   /// <P>Terminal Identifier: "L4"</P>
   /// </summary> 
      public const string ErrorInTerminalName = "error in";
      /// <summary>
   /// Terminal Name: "exported signal"
   /// <P>Terminal Identifier: "T2"</P>
   /// </summary> 
      public const string ExportedSignalTerminalName = "exported signal";
      /// <summary>
   /// Terminal Name: "error out"
   /// <P>Terminal Identifier: "R4"</P>
   /// </summary> 
      public const string ErrorOutTerminalName = "error out";
      #endregion AutomaticallyGeneratedTerminalNames

      /// <summary>
   /// Initialization after parsing - creates any persisted but unserialized components, 
   /// sets identifiers on terminals, computes terminal coordinates and runs the layout method.
   /// </summary>
   /// <param name="elementCreateInfo"> Element creation information.</param>
   protected override void Init(IElementCreateInfo elementCreateInfo)
      {
         // Base initialization comes first so the element is ready before terminals are attached
         // to it.
         base.Init(elementCreateInfo);
         // A single double analog waveform is the signal input and the only terminal with Control
         // usage; the others are Recommended.
         var Term0 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, TerminalIdL0, new SMPoint(0, 5));
         Term0.Usage = TerminalUsage.Control;
         this.AddComponent(Term0);
         // Center frequency and frequency width are scalar double inputs on the left edge at y 15
         // and y 25, below the signal at y 5.
         var Term1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, TerminalIdL1, new SMPoint(0, 15));
         Term1.Usage = TerminalUsage.Recommended;
         this.AddComponent(Term1);
         var Term2 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, TerminalIdL2, new SMPoint(0, 25));
         Term2.Usage = TerminalUsage.Recommended;
         this.AddComponent(Term2);
         // The top edge at y 0 holds the export mode input at x 15 and the exported spectrum
         // output at x 25; the exported signal output, added later, sits at x 35.
         var Term3 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ExportMode, TerminalIdT0, new SMPoint(15, 0));
         Term3.Usage = TerminalUsage.Recommended;
         this.AddComponent(Term3);
         // This node exports a single Spectrum typedef, where the multiple-channel node exports
         // ArrayOfSpectrum.
         var Term4 = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.Spectrum, TerminalIdT1, new SMPoint(25, 0));
         Term4.Usage = TerminalUsage.Recommended;
         this.AddComponent(Term4);
         // Each measurement output is a scalar double on the right edge at y 5, 15 and 25, one
         // value for the one waveform.
         var Term5 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Double, TerminalIdR0, new SMPoint(50, 5));
         Term5.Usage = TerminalUsage.Recommended;
         this.AddComponent(Term5);
         var Term6 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Double, TerminalIdR1, new SMPoint(50, 15));
         Term6.Usage = TerminalUsage.Recommended;
         this.AddComponent(Term6);
         var Term7 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Double, TerminalIdR2, new SMPoint(50, 25));
         Term7.Usage = TerminalUsage.Recommended;
         this.AddComponent(Term7);
         // Error in takes identifier L4 at y 45, and no L3 is added, which leaves the y 35 slot on
         // the left edge empty.
         var Term8 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, TerminalIdL4, new SMPoint(0, 45));
         Term8.Usage = TerminalUsage.Recommended;
         this.AddComponent(Term8);
         // The exported signal has the same waveform type as the signal input.
         var Term9 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, TerminalIdT2, new SMPoint(35, 0));
         Term9.Usage = TerminalUsage.Recommended;
         this.AddComponent(Term9);
         // Error out sits at y 45 on the right, level with error in on the left.
         var Term10 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, TerminalIdR4, new SMPoint(50, 45));
         Term10.Usage = TerminalUsage.Recommended;
         this.AddComponent(Term10);
         // Called after the eleventh terminal so that the layout sees every terminal.
         LayoutMethodCall();
      }

      /// <summary>
      /// A parsed terminal replaces the default with the same identifier, so none is duplicated.
      /// For example, a stored R0 terminal causes the amplitude default from Init to be removed
      /// before the stored one is added, and the count stays at eleven.
      /// </summary>
      protected override void AddParsedComponent(Element component)
      {
         var parsedTerminal = component as NodeTerminal;
         if (parsedTerminal != null)
         {
            // The match uses only TerminalIdentifier; the stored terminal's type and direction are
            // not compared with the default's.
            var terminal = Terminals.FirstOrDefault(
                t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
            if (terminal != null)
            {
               RemoveComponent(terminal);
            }
         }

         // Non-terminal components, and terminals with no existing match, are passed to the base
         // class without any removal.
         base.AddParsedComponent(component);
      }
      /// <summary>
      /// Creates the Compilation-namespace node with the same class name, passing this source node
      /// and the terminal info, with null as the second argument.
      /// </summary>
      public NationalInstruments.Dfir.Node BuildDfirNode( 
         PluginNodeTerminalInfo terminalInfo,
         IPluginNodeDfirBuilderHelper helper)
      {
         return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ToneMeasurementsSingleToneSingleChannelNode(this, null, terminalInfo);
      }

      /// <summary>
      /// Filled on first read and cached in a static field, so all instances share one map of
      /// eleven entries. Using the name constants keeps these display names in step with the
      /// constants declared above.
      /// </summary>
      public static IDictionary<string, string> GetTerminalAliases
      {
         get
         {
                if (_terminalAliases == null)
                {
                    // The field is set before its entries are written; because every identifier is
                    // distinct, each of the eleven assignments adds a new key.
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases[TerminalIdL0] = SignalTerminalName;
                    _terminalAliases[TerminalIdL1] = CenterFrequencyTerminalName;
                    _terminalAliases[TerminalIdL2] = FrequencyWidthTerminalName;
                    _terminalAliases[TerminalIdT0] = ExportModeTerminalName;
                    _terminalAliases[TerminalIdT1] = ExportedSpectrumTerminalName;
                    _terminalAliases[TerminalIdR0] = AmplitudeTerminalName;
                    _terminalAliases[TerminalIdR1] = FrequencyTerminalName;
                    _terminalAliases[TerminalIdR2] = PhaseTerminalName;
                    _terminalAliases[TerminalIdL4] = ErrorInTerminalName;
                    _terminalAliases[TerminalIdT2] = ExportedSignalTerminalName;
                    _terminalAliases[TerminalIdR4] = ErrorOutTerminalName;
                }
                return _terminalAliases;
            }
      }

      public override XName XmlElementName
      {
         get
         {
                // The name and namespace here match the XmlParserFactoryMethod attribute on
                // Create, so an element written by this node is read back through that factory.
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
         }
      }

      /// <summary>
      /// The parser calls this method; running Init here means the default terminals are in place
      /// before AddParsedComponent receives stored ones.
      /// </summary>
      [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
      public static ToneMeasurementsSingleToneSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
      {
         var instance = new ToneMeasurementsSingleToneSingleChannelNode();
         instance.Init(elementCreateInfo);
         return instance;
      }

      /// <summary>
      /// The Function is the LabVIEW's function identifier, which is used to grab correct function
      /// from the cache node when running compiler.
      /// </summary>
      internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:Single Tone Measurements 1 Chan.gvi");
      /// <summary>
      /// Null until GetTerminalAliases first builds the map.
      /// </summary>
      private static IDictionary<string, string> _terminalAliases = null;
  }
#endregion Measurement Node ToneMeasurementsSingleToneSingleChannelNode
}
