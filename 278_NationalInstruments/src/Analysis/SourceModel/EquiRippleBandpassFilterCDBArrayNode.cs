/*
 * Defines the diagram node for an equi-ripple bandpass filter whose signal input and filtered
 * output are one-dimensional complex double arrays. Create builds an instance and runs Init, which
 * adds eleven required terminals at fixed positions and then lays out the call. When a stored
 * diagram is parsed, AddParsedComponent swaps each default terminal for the parsed one with the
 * same identifier. BuildDfirNode hands the node and its terminal info to the compilation-side
 * class of the same name. GetTerminalAliases supplies a lazily built, class-wide map from terminal
 * identifiers to readable names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;


#pragma warning disable 0436 // Type conflicts with imported type

namespace NationalInstruments.Analysis.SourceModel
{
   /// <summary>
   /// The overload identifier matches the one on the scalar complex and scalar double variants, so
   /// all three are exported under one function and differ only in the types of the signal
   /// terminals.
   /// </summary>
   [ExportOverloadInformation("NI:Analysis:Signal Processing:Equi-Ripple Bandpass Filter")]            
   [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
   public sealed class EquiRippleBandpassFilterCDBArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
   {
      /// <summary>
      /// XmlElementName uses this name, and the parser attribute on Create repeats the same text
      /// literally, so both must change together or saved nodes will no longer be read back into
      /// this class.
      /// </summary>
      internal const string ElementName = "EquiRippleBandpassFilterCDBArray";
      internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Equi-Ripple Bandpass Filter (CDB).gvi");
      private static IDictionary<string, string> _terminalAliases;
      
      public EquiRippleBandpassFilterCDBArrayNode()
      {
         // Target is parsed from a double-colon qualified name, while FunctionIdentifier above
         // spells the same path with single colons; they are separate literals, so an edit to one
         // does not carry over to the other.
         Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Filtering::Equi-Ripple Bandpass Filter (CDB).gvi"));
      }
   
      public override XName XmlElementName
      {
        get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
      }
      
      [XmlParserFactoryMethod("EquiRippleBandpassFilterCDBArray", NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
      public static EquiRippleBandpassFilterCDBArrayNode Create(IElementCreateInfo elementCreateInfo)
      {
         var element = new EquiRippleBandpassFilterCDBArrayNode();
         // Init runs right after construction, so the default terminals exist before any parsed
         // components are added to the element.
         element.Init(elementCreateInfo);
         return element;
      }
    
   
      protected override void Init(IElementCreateInfo elementCreateInfo)
      {
         base.Init(elementCreateInfo);
         
         // Positions follow the identifier prefix: L terminals sit on the left edge at x 0, with y
         // stepping by 10 from 5 to 45; R terminals sit on the right at x 50; T sits on the top at
         // y 0; B terminals sit on the bottom at y 50 with x 15, 25 and 35. L0 and R0 carry
         // ComplexDoubleArray1D, the only types that differ from the sibling variants.
         AddComponent(new NodeTerminal(Direction.Input, PFTypes.ComplexDoubleArray1D, "L0", new SMPoint(0, 5))
         {
            Usage = TerminalUsage.Required
         });
         AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15))
         {
            Usage = TerminalUsage.Required
         });
         AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0, 25))
         {
            Usage = TerminalUsage.Required
         });
         AddComponent(new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35))
         {
            Usage = TerminalUsage.Required
         });
         AddComponent(new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0))
         {
            Usage = TerminalUsage.Required
         });
         AddComponent(new NodeTerminal(Direction.Output, PFTypes.ComplexDoubleArray1D, "R0", new SMPoint(50, 5))
         {
            Usage = TerminalUsage.Required
         });
         AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50))
         {
            Usage = TerminalUsage.Required
         });
         AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25, 50))
         {
            Usage = TerminalUsage.Required
         });
         // The error pair L4 and R4 both sit at y 45 on opposite edges, just as L0 and R0 pair up
         // at y 5.
         AddComponent(new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45))
         {
            Usage = TerminalUsage.Required
         });
         AddComponent(new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45))
         {
            Usage = TerminalUsage.Required
         });
         AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "B2", new SMPoint(35, 50))
         {
            Usage = TerminalUsage.Required
         });
         // Layout runs once, after all eleven terminals exist, so it works from the complete
         // signature.
         LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
      }

      protected override void AddParsedComponent(Element component)
      {
         // Parsed terminals replace the defaults from Init. For example, a parsed "L3" first
         // removes the Int32 "L3" added in Init, and then the base adds the parsed one, so each
         // identifier appears only once. A parsed terminal with an identifier Init did not add, or
         // any non-terminal component, goes straight to the base.
         var parsedTerminal = component as NodeTerminal;
         if (parsedTerminal != null)
         {
            var currentTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
            if (currentTerminal != null)
            {
               RemoveComponent(currentTerminal);
            }
         }
         base.AddParsedComponent(component);
      }
   
      public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
      {
         // Constructs the compilation-side node of the same name from this source node and the
         // terminal info, passing null as the second argument.
         return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EquiRippleBandpassFilterCDBArrayNode(this, null, terminalInfo);
      }

      public static IDictionary<string, string> GetTerminalAliases
      {
         get
         {
            // The map is built on the first read and kept in a static field, so every instance of
            // this class receives the same dictionary object on later reads.
            if(_terminalAliases == null)
            {
               _terminalAliases = new Dictionary<string, string>();
                    
               // Keys are the identifiers created in Init, one entry per terminal; for example,
               // "B2" reads as "higher stopband frequency".
               _terminalAliases["L0"] = "signal";
               _terminalAliases["L1"] = "lower passband frequency";
               _terminalAliases["L2"] = "lower stopband frequency";
               _terminalAliases["L3"] = "number of taps";
               _terminalAliases["T0"] = "reset";
               _terminalAliases["R0"] = "filtered signal";
               _terminalAliases["B0"] = "sampling frequency";
               _terminalAliases["B1"] = "higher passband frequency";
               _terminalAliases["L4"] = "error in";
               _terminalAliases["R4"] = "error out";
               _terminalAliases["B2"] = "higher stopband frequency";
            }
            return _terminalAliases;
         }
      }
   }
}

#pragma warning restore 0436
