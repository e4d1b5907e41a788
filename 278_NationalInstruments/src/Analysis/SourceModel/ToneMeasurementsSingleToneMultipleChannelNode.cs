/*
 * Defines the source-model diagram node for single-tone measurements over an array of analog
 * waveforms, so each output is an array with one value per channel. The constructor sets Target.
 * The XML factory Create builds the node and calls Init, which adds eleven terminals at fixed
 * coordinates on the left, right and top edges and then lays the node out. AddParsedComponent lets
 * persisted terminals replace the defaults with the same identifier. BuildDfirNode gives the
 * compiler a node of the same name from the Compilation namespace. GetTerminalAliases maps each
 * identifier to a display name written as a literal, because this class defines no name constants.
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
#region Measurement Node ToneMeasurementsSingleToneMultipleChannelNode
   /// <summary>
   /// Shares its overload information string with the single-channel tone node, and both carry the
   /// same export metadata.
   /// </summary>
   [ExportOverloadInformation("NI:Analysis:Signal Processing:Single Tone Measurements")]
[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
   public sealed class ToneMeasurementsSingleToneMultipleChannelNode : BaseAnalysisNode , IDfirBuilderNodeProvider
   {
      #region Member Variables

      /// <summary>
      /// Shared by XmlElementName and the factory attribute on Create, so the tag that is written
      /// and the tag that is parsed stay the same.
      /// </summary>
      internal const string ElementName = "ToneMeasurementsSingleToneMultipleChannel";

      #endregion Member Variables

      #region Constructors
      public ToneMeasurementsSingleToneMultipleChannelNode() : base()
   {
         // The path ends in "N Chan", while the single-channel class ends in "1 Chan"; the
         // terminal types in Init differ to match.
         this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::Single Tone Measurements N Chan.gvi"));
   }
   #endregion Constructors



      /// <summary>
   /// Initialization after parsing - creates any persisted but unserialized components, 
   /// sets identifiers on terminals, computes terminal coordinates and runs the layout method.
   /// </summary>
   /// <param name="elementCreateInfo"> Element creation information.</param>
   protected override void Init(IElementCreateInfo elementCreateInfo)
      {
         base.Init(elementCreateInfo);
         // The signal input is an array of double analog waveforms and is the only Control
         // terminal; the single-channel node takes a single waveform here.
         var Term0 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveformArray1D, TerminalIdL0, new SMPoint(0, 5));
         Term0.Usage = TerminalUsage.Control;
         this.AddComponent(Term0);
         var Term1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, TerminalIdL1, new SMPoint(0, 15));
         Term1.Usage = TerminalUsage.Recommended;
         this.AddComponent(Term1);
         var Term2 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, TerminalIdL2, new SMPoint(0, 25));
         Term2.Usage = TerminalUsage.Recommended;
         this.AddComponent(Term2);
         // T terminals sit on the top edge at y 0. The export mode input is at x 15, the exported
         // spectrum output at x 25, and the exported signal output, added later, at x 35.
         var Term3 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ExportMode, TerminalIdT0, new SMPoint(15, 0));
         Term3.Usage = TerminalUsage.Recommended;
         this.AddComponent(Term3);
         // The exported spectrum uses the ArrayOfSpectrum typedef, the per-channel form of the
         // Spectrum typedef in the single-channel node.
         var Term4 = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfSpectrum, TerminalIdT1, new SMPoint(25, 0));
         Term4.Usage = TerminalUsage.Recommended;
         this.AddComponent(Term4);
         // Amplitude, frequency and phase each come out as a double array on the right edge at y
         // 5, 15 and 25.
         var Term5 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, TerminalIdR0, new SMPoint(50, 5));
         Term5.Usage = TerminalUsage.Recommended;
         this.AddComponent(Term5);
         var Term6 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, TerminalIdR1, new SMPoint(50, 15));
         Term6.Usage = TerminalUsage.Recommended;
         this.AddComponent(Term6);
         var Term7 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, TerminalIdR2, new SMPoint(50, 25));
         Term7.Usage = TerminalUsage.Recommended;
         this.AddComponent(Term7);
         // Error in uses identifier L4 at y 45, and no L3 terminal is added, so left-side inputs
         // sit only at y 5, 15, 25 and 45.
         var Term8 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, TerminalIdL4, new SMPoint(0, 45));
         Term8.Usage = TerminalUsage.Recommended;
         this.AddComponent(Term8);
         var Term9 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveformArray1D, TerminalIdT2, new SMPoint(35, 0));
         Term9.Usage = TerminalUsage.Recommended;
         this.AddComponent(Term9);
         var Term10 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, TerminalIdR4, new SMPoint(50, 45));
         Term10.Usage = TerminalUsage.Recommended;
         this.AddComponent(Term10);
         // Runs after all eleven terminals are added, so the layout includes the top-edge
         // terminals.
         LayoutMethodCall();
      }

      /// <summary>
      /// Before a parsed terminal is added, any existing terminal with the same identifier, such as
      /// the defaults from Init, is removed. For example, a stored T1 terminal replaces the
      /// ArrayOfSpectrum default, and the count stays at eleven.
      /// </summary>
      protected override void AddParsedComponent(Element component)
      {
         var parsedTerminal = component as NodeTerminal;
         if (parsedTerminal != null)
         {
            // Matches on identifier only; FirstOrDefault gives null when nothing matches, and then
            // the parsed terminal is simply added.
            var terminal = Terminals.FirstOrDefault(
                t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
            if (terminal != null)
            {
               RemoveComponent(terminal);
            }
         }

         base.AddParsedComponent(component);
      }
      /// <summary>
      /// Builds the compile-time node of the same class name from the Compilation namespace,
      /// passing this node and the terminal info, with null as the middle argument.
      /// </summary>
      public NationalInstruments.Dfir.Node BuildDfirNode( 
         PluginNodeTerminalInfo terminalInfo,
         IPluginNodeDfirBuilderHelper helper)
      {
         return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ToneMeasurementsSingleToneMultipleChannelNode(this, null, terminalInfo);
      }

      /// <summary>
      /// Built lazily on first access and cached in a static field shared by all instances. The
      /// strings are literals that match the constants in the single-channel class, so a renamed
      /// terminal has to be changed in both places.
      /// </summary>
      public static IDictionary<string, string> GetTerminalAliases
      {
         get
         {
                if (_terminalAliases == null)
                {
                    // The field is assigned before its eleven entries are written, and each
                    // identifier is distinct, so no entry overwrites another.
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases[TerminalIdL0] = "signal";
                    _terminalAliases[TerminalIdL1] = "center frequency";
                    _terminalAliases[TerminalIdL2] = "frequency width";
                    _terminalAliases[TerminalIdT0] = "export mode";
                    _terminalAliases[TerminalIdT1] = "exported spectrum";
                    _terminalAliases[TerminalIdR0] = "amplitude";
                    _terminalAliases[TerminalIdR1] = "frequency";
                    _terminalAliases[TerminalIdR2] = "phase";
                    _terminalAliases[TerminalIdL4] = "error in";
                    _terminalAliases[TerminalIdT2] = "exported signal";
                    _terminalAliases[TerminalIdR4] = "error out";
                }
                return _terminalAliases;
            }
      }

      public override XName XmlElementName
      {
         get
         {
                // Returns the same element name and namespace pair given to the factory attribute
                // on Create.
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
         }
      }

      /// <summary>
      /// Create is the parser's entry point; calling Init here ensures the default terminals exist
      /// before AddParsedComponent receives stored ones.
      /// </summary>
      [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
      public static ToneMeasurementsSingleToneMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
      {
         var instance = new ToneMeasurementsSingleToneMultipleChannelNode();
         instance.Init(elementCreateInfo);
         return instance;
      }

      /// <summary>
      /// The Function is the LabVIEW's function identifier, which is used to grab correct function
      /// from the cache node when running compiler.
      /// </summary>
      internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:Single Tone Measurements N Chan.gvi");
      /// <summary>
      /// Null until GetTerminalAliases first runs.
      /// </summary>
      private static IDictionary<string, string> _terminalAliases = null;
  }
#endregion Measurement Node ToneMeasurementsSingleToneMultipleChannelNode
}
