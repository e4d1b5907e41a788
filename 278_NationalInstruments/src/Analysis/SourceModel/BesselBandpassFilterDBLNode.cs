/*
 * Defines the block-diagram node for the scalar double Bessel bandpass filter and exports it with
 * overload information for the Bessel Bandpass Filter group. Init adds the same terminal layout as
 * the other scalar overload, with double signal input and output. Create, the XML factory, builds
 * the node through Init, and AddParsedComponent later lets a parsed terminal replace the default
 * with its identifier. BuildDfirNode creates a compilation-side node of the same class name from
 * this node and the terminal info. GetTerminalAliases supplies display names for the terminal
 * identifiers from a lazily built static dictionary.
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
   /// Represents an instance of the Bessel Bandpass Filter (Scalar DBL).gvi method in the block diagram.
   /// </summary>
   [ExportOverloadInformation("NI:Analysis:Signal Processing:Bessel Bandpass Filter")]
   [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
   public sealed class BesselBandpassFilterDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
   {
      /// <summary>
      /// Persisted element name; XmlElementName and the factory attribute both depend on it, so
      /// renaming it changes which saved elements reach Create.
      /// </summary>
      internal const string ElementName = "BesselBandpassFilterDBL";
      /// <summary>
      /// Colon-separated identifier of the Scalar DBL .gvi that Target also names, with double
      /// colons.
      /// </summary>
      internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Bessel Bandpass Filter (Scalar DBL).gvi");

      /// <summary>
      /// Initializes a new instance of the <see cref="BesselBandpassFilterDBLNode"/> class.
      /// </summary>
      public BesselBandpassFilterDBLNode()
      {
         // Target is fixed in the constructor, before Init adds any terminal.
         this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Bessel Bandpass Filter (Scalar DBL).gvi"));
      }

      /// <inheritdoc/>
      public override XName XmlElementName
      {
         // Has to match the factory attribute's name and namespace so a saved node is parsed back
         // through Create.
         get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
      }

      /// <summary>
      /// Unpersists this node.
      /// </summary>
      [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
      public static BesselBandpassFilterDBLNode Create(IElementCreateInfo elementCreateInfo)
      {
         var node = new BesselBandpassFilterDBLNode();
         // Init gives the loaded node its default terminals before any parsed terminal replaces
         // one.
         node.Init(elementCreateInfo);
         return node;
      }

      /// <inheritdoc/>
      protected override void Init(IElementCreateInfo elementCreateInfo)
      {
         // The base initialization runs before the terminals are added.
         base.Init(elementCreateInfo);

         // Add input ports
         {
            // Inputs line the left edge at x = 0, y = 5 through 45 in steps of 10; only the signal
            // is Required.
            var inTerminal0 = new NodeTerminal(Direction.Input, PFTypes.Double, LocalizationHelpers.NotLocalized("L0"))
            {
               Usage = TerminalUsage.Required,
               Hotspot = new SMPoint(0, 5),
            };
            this.AddComponent(inTerminal0);
            // Low and high cutoff frequencies, L1 and L2 in GetTerminalAliases.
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
            // Filter order as a 32-bit integer.
            var inTerminal3 = new NodeTerminal(Direction.Input, PFTypes.Int32, LocalizationHelpers.NotLocalized("L3"))
            {
               Usage = TerminalUsage.Optional,
               Hotspot = new SMPoint(0, 35),
            };
            this.AddComponent(inTerminal3);
            // Error in at y = 45, level with error out at (50, 45).
            var inTerminal4 = new NodeTerminal(Direction.Input, PFTypes.Error, LocalizationHelpers.NotLocalized("L4"))
            {
               Usage = TerminalUsage.Optional,
               Hotspot = new SMPoint(0, 45),
            };
            this.AddComponent(inTerminal4);
            // Reset sits alone on the top edge at (15, 0).
            var inTerminal5 = new NodeTerminal(Direction.Input, PFTypes.Boolean, LocalizationHelpers.NotLocalized("T0"))
            {
               Usage = TerminalUsage.Optional,
               Hotspot = new SMPoint(15, 0),
            };
            this.AddComponent(inTerminal5);

         }

         // Add output ports
         {
            // The scalar double output mirrors the signal input's y = 5 row at x = 50.
            var outTerminal0 = new NodeTerminal(Direction.Output, PFTypes.Double, LocalizationHelpers.NotLocalized("R0"))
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
            // The sampling frequency input is placed on the bottom edge at (15, 50).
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
         // Only terminals are checked for duplicates; other components pass straight to the base.
         var parsedTerminal = component as NodeTerminal;
         if (parsedTerminal != null)
         {
            // Check for duplicate.
            var existingTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
            // An existing terminal with this identifier, for example a default from Init, is
            // removed so the parsed one takes its place.
            if (existingTerminal != null)
            {
               this.RemoveComponent(existingTerminal);
            }
         }

         // The base receives the component whether or not a duplicate was removed.
         base.AddParsedComponent(component);
      }

      /// <inheritdoc/>
      public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
      {
         // The helper argument is not used; the compilation node is built from this node, null and
         // the terminal info.
         return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.BesselBandpassFilterDBLNode(this, null, terminalInfo);
      }

      /// <summary>
      /// Gets a dictionary that contains the map for terminal id to terminal name.
      /// </summary>
      public static IDictionary<string, string> GetTerminalAliases
      {
         get
         {
            // Filled on the first get only; later gets return that same shared instance.
            if (_terminalAliases == null)
            {
               _terminalAliases = new Dictionary<string, string>();
               // Keys are the terminal identifiers from Init; assigning through the indexer
               // overwrites a repeated key instead of throwing.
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
      /// Stays null until GetTerminalAliases is first read.
      /// </summary>
      private static IDictionary<string, string> _terminalAliases;
   }
}
