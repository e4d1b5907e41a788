/*
 * Defines the source-model diagram node for a histogram over a one-dimensional double array with a
 * separate bins input. The constructor points Target at a qualified path. The XML factory Create
 * builds the node and calls Init, which adds twelve terminals at fixed coordinates and then lays
 * the node out. When the parser later hands in persisted terminals, AddParsedComponent removes the
 * default terminal with the same identifier first, so stored terminals replace the defaults rather
 * than doubling them. BuildDfirNode gives the compiler a node of the same name from the
 * Compilation namespace, and GetTerminalAliases maps each terminal identifier to its display name.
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
#region Analysis Node HistogramArbitraryBinsDBLArraySingleChannelNode
   /// <summary>
   /// Carries an empty overload information string, while both tone measurement nodes carry the
   /// same non-empty one; the export metadata is the same for all three.
   /// </summary>
   [ExportOverloadInformation("")]
[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
   public sealed class HistogramArbitraryBinsDBLArraySingleChannelNode : BaseAnalysisNode , IDfirBuilderNodeProvider
   {
      #region Member Variables

      /// <summary>
      /// Used both by XmlElementName and by the factory attribute on Create, so the tag written out
      /// and the tag the parser looks for stay the same; renaming it changes what persisted files
      /// must contain.
      /// </summary>
      internal const string ElementName = "HistogramArbitraryBinsDBLArraySingleChannel";

      #endregion Member Variables

      #region Constructors
      public HistogramArbitraryBinsDBLArraySingleChannelNode() : base()
   {
         // The path uses double-colon separators and is parsed into a QualifiedName, unlike
         // FunctionIdentifier below, which stays a plain string with single colons.
         this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Statistics::General Histogram.gvi"));
   }
   #endregion Constructors



      #region AutomaticallyGeneratedTerminalNames
      /// <summary>
   /// Terminal Name: "signal"
   /// <P>Terminal Identifier: "L0"</P>
   /// </summary> 
      public const string SignalTerminalName = "signal";
      /// <summary>
   /// Terminal Name: "bins"
   /// <P>Terminal Identifier: "L1"</P>
   /// </summary> 
      public const string BinsTerminalName = "bins";
      /// <summary>
   /// Terminal Name: "maximum"
   /// <P>Terminal Identifier: "L2"</P>
   /// </summary> 
      public const string MaximumTerminalName = "maximum";
      /// <summary>
   /// Terminal Name: "minimum"
   /// <P>Terminal Identifier: "L3"</P>
   /// </summary> 
      public const string MinimumTerminalName = "minimum";
      /// <summary>
   /// Terminal Name: "histogram graph"
   /// <P>Terminal Identifier: "R0"</P>
   /// </summary> 
      public const string HistogramGraphTerminalName = "histogram graph";
      /// <summary>
   /// Terminal Name: "histogram h(x)"
   /// <P>Terminal Identifier: "R1"</P>
   /// </summary> 
      public const string HistogramHXTerminalName = "histogram h(x)";
      /// <summary>
   /// Terminal Name: "x values"
   /// <P>Terminal Identifier: "R2"</P>
   /// </summary> 
      public const string XValuesTerminalName = "x values";
      /// <summary>
   /// Terminal Name: "samples outside"
   /// <P>Terminal Identifier: "R3"</P>
   /// </summary> 
      public const string SamplesOutsideTerminalName = "samples outside";
      /// <summary>
   /// Terminal Name: "number of bins"
   /// <P>Terminal Identifier: "B0"</P>
   /// </summary> 
      public const string NumberOfBinsTerminalName = "number of bins";
      /// <summary>
   /// Terminal Name: "inclusion"
   /// <P>Terminal Identifier: "B1"</P>
   /// </summary> 
      public const string InclusionTerminalName = "inclusion";
      /// <summary>
   /// Terminal Name: "error out"
   /// <P>Terminal Identifier: "R4"</P>
   /// </summary> 
      public const string ErrorOutTerminalName = "error out";
      /// <summary>
   /// Terminal Name: "error in"
   /// <P>Terminal Identifier: "L4"</P>
   /// </summary> 
      public const string ErrorInTerminalName = "error in";
      #endregion AutomaticallyGeneratedTerminalNames

      /// <summary>
   /// Initialization after parsing - creates any persisted but unserialized components, 
   /// sets identifiers on terminals, computes terminal coordinates and runs the layout method.
   /// </summary>
   /// <param name="elementCreateInfo"> Element creation information.</param>
   protected override void Init(IElementCreateInfo elementCreateInfo)
      {
         // The base initialization runs before any terminal is added, so the terminals are
         // attached to an already initialized element.
         base.Init(elementCreateInfo);
         // The signal input is the only terminal marked Control; every other terminal here is
         // Recommended. Inputs with L identifiers sit on the left edge at x 0, spaced 10 units
         // apart from y 5 down to y 45.
         var Term0 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, TerminalIdL0, new SMPoint(0, 5));
         Term0.Usage = TerminalUsage.Control;
         this.AddComponent(Term0);
         // The bins input takes the HistogramBins typedef instead of a primitive type, so a wire
         // must carry that typedef to connect.
         var Term1 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.HistogramBins, TerminalIdL1, new SMPoint(0, 15));
         Term1.Usage = TerminalUsage.Recommended;
         this.AddComponent(Term1);
         var Term2 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, TerminalIdL2, new SMPoint(0, 25));
         Term2.Usage = TerminalUsage.Recommended;
         this.AddComponent(Term2);
         var Term3 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, TerminalIdL3, new SMPoint(0, 35));
         Term3.Usage = TerminalUsage.Recommended;
         this.AddComponent(Term3);
         // Outputs with R identifiers sit on the right edge at x 50, and their y values of 5, 15,
         // 25 and 35 line them up with the four left inputs.
         var Term4 = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.HistogramGraph, TerminalIdR0, new SMPoint(50, 5));
         Term4.Usage = TerminalUsage.Recommended;
         this.AddComponent(Term4);
         // Bin counts come out as 32-bit integers, while the x values output on the next terminal
         // is a double array.
         var Term5 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Int32Array1D, TerminalIdR1, new SMPoint(50, 15));
         Term5.Usage = TerminalUsage.Recommended;
         this.AddComponent(Term5);
         var Term6 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, TerminalIdR2, new SMPoint(50, 25));
         Term6.Usage = TerminalUsage.Recommended;
         this.AddComponent(Term6);
         var Term7 = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.SamplesOutside, TerminalIdR3, new SMPoint(50, 35));
         Term7.Usage = TerminalUsage.Recommended;
         this.AddComponent(Term7);
         // The two B terminals sit on the bottom edge at y 50, at x 15 and x 25.
         var Term8 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, TerminalIdB0, new SMPoint(15, 50));
         Term8.Usage = TerminalUsage.Recommended;
         this.AddComponent(Term8);
         var Term9 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.Inclusion, TerminalIdB1, new SMPoint(25, 50));
         Term9.Usage = TerminalUsage.Recommended;
         this.AddComponent(Term9);
         // Error out at y 45 on the right shares its row with error in, added next at y 45 on the
         // left.
         var Term10 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, TerminalIdR4, new SMPoint(50, 45));
         Term10.Usage = TerminalUsage.Recommended;
         this.AddComponent(Term10);
         var Term11 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, TerminalIdL4, new SMPoint(0, 45));
         Term11.Usage = TerminalUsage.Recommended;
         this.AddComponent(Term11);
         // Runs only after all twelve terminals exist, so the layout covers the full set.
         LayoutMethodCall();
      }

      /// <summary>
      /// Keeps terminal identifiers unique when a stored node is read back. For example, a parsed
      /// terminal with identifier TerminalIdR1 finds the Int32-array terminal that Init added, that
      /// default is removed, and the parsed one is added instead, leaving twelve terminals rather
      /// than thirteen.
      /// </summary>
      protected override void AddParsedComponent(Element component)
      {
         var parsedTerminal = component as NodeTerminal;
         if (parsedTerminal != null)
         {
            // Finds the match by identifier alone; direction and type are not compared. It yields
            // null when no default has that identifier.
            var terminal = Terminals.FirstOrDefault(
                t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
            if (terminal != null)
            {
               RemoveComponent(terminal);
            }
         }

         // Components that are not terminals, and terminals with no match, go straight to the base
         // class unchanged.
         base.AddParsedComponent(component);
      }
      /// <summary>
      /// Hands the compiler a Compilation-namespace node of the same class name, built from this
      /// source node and the terminal info; null is passed as its second argument.
      /// </summary>
      public NationalInstruments.Dfir.Node BuildDfirNode( 
         PluginNodeTerminalInfo terminalInfo,
         IPluginNodeDfirBuilderHelper helper)
      {
         return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.HistogramArbitraryBinsDBLArraySingleChannelNode(this, null, terminalInfo);
      }

      /// <summary>
      /// Built on the first read and cached in a static field, so every instance and every later
      /// call returns the same dictionary.
      /// </summary>
      public static IDictionary<string, string> GetTerminalAliases
      {
         get
         {
                if (_terminalAliases == null)
                {
                    // The entries are filled into a local dictionary, and the field is set only
                    // after all twelve are added, so the field never holds a partly filled map.
                    // Each identifier is distinct, so no entry overwrites another.
                    var aliases = new Dictionary<string, string>();
                    aliases[TerminalIdL0] = SignalTerminalName;
                    aliases[TerminalIdL1] = BinsTerminalName;
                    aliases[TerminalIdL2] = MaximumTerminalName;
                    aliases[TerminalIdL3] = MinimumTerminalName;
                    aliases[TerminalIdR0] = HistogramGraphTerminalName;
                    aliases[TerminalIdR1] = HistogramHXTerminalName;
                    aliases[TerminalIdR2] = XValuesTerminalName;
                    aliases[TerminalIdR3] = SamplesOutsideTerminalName;
                    aliases[TerminalIdB0] = NumberOfBinsTerminalName;
                    aliases[TerminalIdB1] = InclusionTerminalName;
                    aliases[TerminalIdR4] = ErrorOutTerminalName;
                    aliases[TerminalIdL4] = ErrorInTerminalName;
                    _terminalAliases = aliases;
                }
                return _terminalAliases;
            }
      }

      /// <summary>
      /// Pairs ElementName with the VI parsable namespace; this is the same pair given to the
      /// XmlParserFactoryMethod attribute on Create.
      /// </summary>
      public override XName XmlElementName
      {
         get
         {
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
         }
      }

      /// <summary>
      /// Registered for the same element name and namespace that XmlElementName returns, so an
      /// element this node writes is read back through this method. Init runs here, not in the
      /// constructor, so the default terminals exist before any parsed components arrive.
      /// </summary>
      [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
      public static HistogramArbitraryBinsDBLArraySingleChannelNode Create(IElementCreateInfo elementCreateInfo)
      {
         var instance = new HistogramArbitraryBinsDBLArraySingleChannelNode();
         instance.Init(elementCreateInfo);
         return instance;
      }

      /// <summary>
      /// The Function is the LabVIEW's function identifier, which is used to grab correct function
      /// from the cache node when running compiler.
      /// </summary>
      internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Statistics:General Histogram.gvi");
      /// <summary>
      /// Starts as null so that GetTerminalAliases builds the map only on first access.
      /// </summary>
      private static IDictionary<string, string> _terminalAliases = null;
  }
#endregion Analysis Node HistogramArbitraryBinsDBLArraySingleChannelNode
}
