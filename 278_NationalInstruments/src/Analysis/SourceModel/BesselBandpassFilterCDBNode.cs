/*
 * Defines the block-diagram node for the scalar complex-double Bessel bandpass filter and exports
 * it with overload information for the Bessel Bandpass Filter group. Init adds a fixed layout of
 * six inputs, two outputs and one hidden input, each at a set hotspot. The XML factory Create runs
 * the same Init, so a terminal parsed in later replaces the default with its identifier through
 * AddParsedComponent. BuildDfirNode wraps this node and the terminal info in a compilation-side
 * node of the same class name. GetTerminalAliases lazily builds one static map from terminal
 * identifiers to display names.
 */
namespace NationalInstruments.Analysis.SourceModel
{
   using System;
   using System.Collections.Generic;
   using System.ComponentModel.Composition;
   using System.Linq;
   using System.Xml.Linq;
   using Microsoft.Win32;
   using NationalInstruments;
   using NationalInstruments.Analysis;
   using NationalInstruments.Compiler;
   using NationalInstruments.Core;
   using NationalInstruments.DataTypes;
   using NationalInstruments.Dfir;
   using NationalInstruments.Dfir.Plugin;
   using NationalInstruments.Restricted;
   using NationalInstruments.Restricted.Analysis;
   using NationalInstruments.Restricted.Analysis.SourceModel;
   using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
   using NationalInstruments.SourceModel;
   using NationalInstruments.SourceModel.Envoys;
   using NationalInstruments.SourceModel.Persistence;
   using NationalInstruments.VI.SourceModel;
   using Direction = NationalInstruments.SourceModel.Direction;
   using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
   using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
   using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;

   /// <summary>
   /// Represents an instance of the Bessel Bandpass Filter (Scalar CDB).gvi method in the block diagram.
   /// </summary>
   [ExportOverloadInformation("NI:Analysis:Signal Processing:Bessel Bandpass Filter")]
   [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
   public sealed class BesselBandpassFilterCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
   {
      /// <summary>
      /// XML element name used by both XmlElementName and the factory attribute; renaming it breaks
      /// the link to elements already saved under the old name.
      /// </summary>
      internal const string ElementName = "BesselBandpassFilterCDB";
      /// <summary>
      /// Colon-separated identifier naming the same Scalar CDB .gvi that Target names with double
      /// colons.
      /// </summary>
      internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Bessel Bandpass Filter (Scalar CDB).gvi");

      /// <summary>
      /// Initializes a new instance of the <see cref="BesselBandpassFilterCDBNode"/> class.
      /// </summary>
      public BesselBandpassFilterCDBNode()
      {
         // Setting Target in the constructor means Create's nodes have it before Init adds
         // terminals.
         this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Bessel Bandpass Filter (Scalar CDB).gvi"));
      }

      /// <inheritdoc/>
      public override XName XmlElementName
      {
         // Must match the name and namespace given to XmlParserFactoryMethod on Create so the
         // element round-trips.
         get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
      }

      /// <summary>
      /// Unpersists this node.
      /// </summary>
      [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
      public static BesselBandpassFilterCDBNode Create(IElementCreateInfo elementCreateInfo)
      {
         var node = new BesselBandpassFilterCDBNode();
         // Init runs on the new instance, giving it the default terminals that parsed ones may
         // then replace.
         node.Init(elementCreateInfo);
         return node;
      }

      /// <inheritdoc/>
      protected override void Init(IElementCreateInfo elementCreateInfo)
      {
         // The base initialization runs first, before any terminal is added.
         base.Init(elementCreateInfo);

         // Add input ports
         {
            // Left-edge inputs run at x = 0 from y = 5 to y = 45 in steps of 10; only the complex
            // signal is Required.
            var inTerminal0 = new NodeTerminal(Direction.Input, PFTypes.ComplexDouble, LocalizationHelpers.NotLocalized("L0"))
            {
               Usage = TerminalUsage.Required,
               Hotspot = new SMPoint(0, 5),
            };
            this.AddComponent(inTerminal0);
            // Cutoff frequencies are plain doubles even though the signal is complex.
            var inTerminal1 = new NodeTerminal(Direction.Input, PFTypes.Double, LocalizationHelpers.NotLocalized("L1"))
            {
               Usage = TerminalUsage.Optional,
               Hotspot = new SMPoint(0, 15),
            };
            this.AddComponent(inTerminal1);
            var inTerminal2 = new NodeTerminal(Direction.Input, PFTypes.Double, LocalizationHelpers.NotLocalized("L2"))
            {
               Usage = TerminalUsage.Optional,
               Hotspot = new SMPoint(0, 25),
            };
            this.AddComponent(inTerminal2);
            // Filter order is a 32-bit integer.
            var inTerminal3 = new NodeTerminal(Direction.Input, PFTypes.Int32, LocalizationHelpers.NotLocalized("L3"))
            {
               Usage = TerminalUsage.Optional,
               Hotspot = new SMPoint(0, 35),
            };
            this.AddComponent(inTerminal3);
            // Error in at y = 45 is level with error out R4 at (50, 45).
            var inTerminal4 = new NodeTerminal(Direction.Input, PFTypes.Error, LocalizationHelpers.NotLocalized("L4"))
            {
               Usage = TerminalUsage.Optional,
               Hotspot = new SMPoint(0, 45),
            };
            this.AddComponent(inTerminal4);
            // Reset is the only input on the top edge, at (15, 0), and here it is added after the
            // error input.
            var inTerminal5 = new NodeTerminal(Direction.Input, PFTypes.Boolean, LocalizationHelpers.NotLocalized("T0"))
            {
               Usage = TerminalUsage.Optional,
               Hotspot = new SMPoint(15, 0),
            };
            this.AddComponent(inTerminal5);

         }

         // Add output ports
         {
            // The output keeps the complex-double type of L0 and mirrors its y = 5 row on the
            // right edge at x = 50.
            var outTerminal0 = new NodeTerminal(Direction.Output, PFTypes.ComplexDouble, LocalizationHelpers.NotLocalized("R0"))
            {
               Usage = TerminalUsage.Optional,
               Hotspot = new SMPoint(50, 5),
            };
            this.AddComponent(outTerminal0);
            var outTerminal1 = new NodeTerminal(Direction.Output, PFTypes.Error, LocalizationHelpers.NotLocalized("R4"))
            {
               Usage = TerminalUsage.Optional,
               Hotspot = new SMPoint(50, 45),
            };
            this.AddComponent(outTerminal1);

         }

         // Add hidden terminals.
         {
            // The sampling frequency input sits on the bottom edge at (15, 50).
            var hiddenTerminal0 = new NodeTerminal(Direction.Input, PFTypes.Double, LocalizationHelpers.NotLocalized("B0"))
            {
               Usage = TerminalUsage.Optional,
               Hotspot = new SMPoint(15, 50),
            };
            this.AddComponent(hiddenTerminal0);
         }

         // Layout.
         this.LayoutMethodCall();
      }

      /// <inheritdoc/>
      protected override void AddParsedComponent(Element component)
      {
         // Non-terminal components skip the identifier check and go directly to the base.
         var parsedTerminal = component as NodeTerminal;
         if (parsedTerminal != null)
         {
            // Check for duplicate.
            var existingTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
            // A terminal with the same identifier, such as a default from Init, is removed so the
            // node never holds two terminals with one identifier.
            if (existingTerminal != null)
            {
               this.RemoveComponent(existingTerminal);
            }
         }

         // The base always receives the component, after any duplicate is gone.
         base.AddParsedComponent(component);
      }

      /// <inheritdoc/>
      public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
      {
         // The helper is not used; the compilation node is given this node, null and the terminal
         // info.
         return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.BesselBandpassFilterCDBNode(this, null, terminalInfo);
      }

      /// <summary>
      /// Gets a dictionary that contains the map for terminal id to terminal name.
      /// </summary>
      public static IDictionary<string, string> GetTerminalAliases
      {
         get
         {
            // Built once on first access and then reused, so every node of this class sees the
            // same dictionary object.
            if (_terminalAliases == null)
            {
               _terminalAliases = new Dictionary<string, string>();
               // Keys are the identifiers used in Init, and the value is the display name for
               // each.
               _terminalAliases[LocalizationHelpers.NotLocalized("L0")] = LocalizationHelpers.NotLocalized("signal");
               _terminalAliases[LocalizationHelpers.NotLocalized("L1")] = LocalizationHelpers.NotLocalized("low cutoff frequency");
               _terminalAliases[LocalizationHelpers.NotLocalized("L2")] = LocalizationHelpers.NotLocalized("high cutoff frequency");
               _terminalAliases[LocalizationHelpers.NotLocalized("L3")] = LocalizationHelpers.NotLocalized("order");
               _terminalAliases[LocalizationHelpers.NotLocalized("L4")] = LocalizationHelpers.NotLocalized("error in");
               _terminalAliases[LocalizationHelpers.NotLocalized("T0")] = LocalizationHelpers.NotLocalized("reset");
               _terminalAliases[LocalizationHelpers.NotLocalized("R0")] = LocalizationHelpers.NotLocalized("filtered signal");
               _terminalAliases[LocalizationHelpers.NotLocalized("R4")] = LocalizationHelpers.NotLocalized("error out");
               _terminalAliases[LocalizationHelpers.NotLocalized("B0")] = LocalizationHelpers.NotLocalized("sampling frequency");
            }

            return _terminalAliases;
         }
      }

      /// <summary>
      /// Null until GetTerminalAliases is first read.
      /// </summary>
      private static IDictionary<string, string> _terminalAliases;
   }
}
