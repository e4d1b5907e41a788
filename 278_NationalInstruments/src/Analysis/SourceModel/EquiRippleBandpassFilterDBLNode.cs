/*
 * Defines the diagram node for an equi-ripple bandpass filter that takes and returns one
 * double-precision sample. The Create factory builds the node and calls Init, which attaches
 * eleven required terminals at fixed positions before laying out the call. When a saved diagram is
 * read, AddParsedComponent drops any default terminal whose identifier matches an incoming one.
 * BuildDfirNode passes the node and its terminal info on to the compilation-side class of the same
 * name. GetTerminalAliases lazily fills a static identifier-to-name map that all instances share.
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
   /// This shares its overload identifier with the two complex variants, so the three are exported
   /// as one function and differ only in the type of the signal terminals.
   /// </summary>
   [ExportOverloadInformation("NI:Analysis:Signal Processing:Equi-Ripple Bandpass Filter")]            
   [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
   public sealed class EquiRippleBandpassFilterDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
   {
      /// <summary>
      /// The same text appears again as a literal in the parser attribute on Create. XmlElementName
      /// and that attribute must agree for a written element to be parsed back into this class.
      /// </summary>
      internal const string ElementName = "EquiRippleBandpassFilterDBL";
      internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Equi-Ripple Bandpass Filter (Scalar DBL).gvi");
      private static IDictionary<string, string> _terminalAliases;
      
      public EquiRippleBandpassFilterDBLNode()
      {
         // QualifiedName.Parse receives a double-colon path, while FunctionIdentifier spells the
         // same path with single colons; nothing here ties the two strings together.
         Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Filtering::Equi-Ripple Bandpass Filter (Scalar DBL).gvi"));
      }
   
      public override XName XmlElementName
      {
        get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
      }
      
      [XmlParserFactoryMethod("EquiRippleBandpassFilterDBL", NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
      public static EquiRippleBandpassFilterDBLNode Create(IElementCreateInfo elementCreateInfo)
      {
         var element = new EquiRippleBandpassFilterDBLNode();
         // Init is called at once, so the default terminals are present before the parser starts
         // adding stored components.
         element.Init(elementCreateInfo);
         return element;
      }
    
   
      protected override void Init(IElementCreateInfo elementCreateInfo)
      {
         base.Init(elementCreateInfo);
         
         // In this variant every numeric input is Double except L3, which is Int32, and the output
         // R0 is Double. Placement follows the identifier prefix: left edge x 0 with y from 5 to
         // 45 in steps of 10, right edge x 50, top y 0, and bottom y 50 with x 15, 25 and 35.
         AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0, 5))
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
         AddComponent(new NodeTerminal(Direction.Output, PFTypes.Double, "R0", new SMPoint(50, 5))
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
         // The error input L4 and error output R4 sit level at y 45 on opposite sides.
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
         // Layout happens after the final terminal is added, so it covers all eleven.
         LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
      }

      protected override void AddParsedComponent(Element component)
      {
         // Only NodeTerminal components trigger replacement. For example, a stored "B0" causes the
         // default Double "B0" to be removed before the base adds the stored one, keeping
         // identifiers unique. If no default matches, nothing is removed.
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
         // Builds the compilation-side node of the same name from this element and terminalInfo,
         // with null passed as the middle argument.
         return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EquiRippleBandpassFilterDBLNode(this, null, terminalInfo);
      }

      public static IDictionary<string, string> GetTerminalAliases
      {
         get
         {
            // The first read fills the static field, and every later read from any instance
            // returns that same dictionary.
            if(_terminalAliases == null)
            {
               _terminalAliases = new Dictionary<string, string>();
                    
               // There is one entry per terminal identifier from Init; for example, "B0" maps to
               // "sampling frequency" and "R4" maps to "error out".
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
