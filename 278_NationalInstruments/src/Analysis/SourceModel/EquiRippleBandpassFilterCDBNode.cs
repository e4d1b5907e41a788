/*
 * Defines the diagram node for an equi-ripple bandpass filter that takes and returns a single
 * complex double sample rather than an array. Create constructs the node and calls Init, which
 * attaches eleven required terminals at fixed spots and then performs the method-call layout.
 * During parsing, AddParsedComponent lets a stored terminal take the place of the default with a
 * matching identifier. BuildDfirNode passes this node and its terminal info to the
 * compilation-side class bearing the same name. GetTerminalAliases returns a static map from
 * identifiers to readable terminal names, built on first use.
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
   /// This carries the same overload identifier as the array and double variants, so the three
   /// classes are exported under one function and differ only in their L0 and R0 types.
   /// </summary>
   [ExportOverloadInformation("NI:Analysis:Signal Processing:Equi-Ripple Bandpass Filter")]            
   [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
   public sealed class EquiRippleBandpassFilterCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
   {
      /// <summary>
      /// The XmlParserFactoryMethod attribute on Create repeats this text rather than referencing
      /// the constant, so a rename must update both, or stored elements will stop mapping to this
      /// class.
      /// </summary>
      internal const string ElementName = "EquiRippleBandpassFilterCDB";
      internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Equi-Ripple Bandpass Filter (Scalar CDB).gvi");
      private static IDictionary<string, string> _terminalAliases;
      
      public EquiRippleBandpassFilterCDBNode()
      {
         // Target uses a double-colon path parsed into a QualifiedName, whereas FunctionIdentifier
         // holds a single-colon form; the two literals are kept in step by hand.
         Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Filtering::Equi-Ripple Bandpass Filter (Scalar CDB).gvi"));
      }
   
      public override XName XmlElementName
      {
        get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
      }
      
      [XmlParserFactoryMethod("EquiRippleBandpassFilterCDB", NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
      public static EquiRippleBandpassFilterCDBNode Create(IElementCreateInfo elementCreateInfo)
      {
         var element = new EquiRippleBandpassFilterCDBNode();
         // Calling Init immediately means the default terminal set is in place before the parser
         // adds any stored components.
         element.Init(elementCreateInfo);
         return element;
      }
    
   
      protected override void Init(IElementCreateInfo elementCreateInfo)
      {
         base.Init(elementCreateInfo);
         
         // L0 and R0 are ComplexDouble here, which is what separates this class from the array and
         // double overloads. Coordinates follow the prefixes: L on the left edge at x 0 (y 5 to 45
         // in steps of 10), R on the right edge at x 50, T on the top edge at y 0, and B along the
         // bottom edge at y 50 with x 15, 25 and 35.
         AddComponent(new NodeTerminal(Direction.Input, PFTypes.ComplexDouble, "L0", new SMPoint(0, 5))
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
         AddComponent(new NodeTerminal(Direction.Output, PFTypes.ComplexDouble, "R0", new SMPoint(50, 5))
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
         // L4 and R4 form the error pair, placed level at y 45 on opposite edges.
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
         // The layout is requested only after all eleven terminals are added, so it sees the full
         // set.
         LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
      }

      protected override void AddParsedComponent(Element component)
      {
         // If a parsed terminal shares an identifier with a default one, the default is removed
         // first. For example, a stored "R0" displaces the ComplexDouble "R0" from Init, so the
         // node never holds two terminals with one identifier. Other components, and terminals
         // with new identifiers, are added by the base without removal.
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
         // Returns the compilation-side node of the same name, built from this element and
         // terminalInfo, with null as its second argument.
         return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EquiRippleBandpassFilterCDBNode(this, null, terminalInfo);
      }

      public static IDictionary<string, string> GetTerminalAliases
      {
         get
         {
            // The dictionary is created once on first access and stored statically, so all
            // instances of this class share the same object.
            if(_terminalAliases == null)
            {
               _terminalAliases = new Dictionary<string, string>();
                    
               // Each terminal identifier from Init has one entry; for example, "T0" maps to
               // "reset" and "L4" maps to "error in".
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
