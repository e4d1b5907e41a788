/*
 * Defines the block-diagram node for the multichannel Bessel bandpass filter, whose signal and
 * filtered signal are 2D double arrays, and exports it with overload information for the Bessel
 * Bandpass Filter group. Init builds a fixed set of input, output and hidden terminals at fixed
 * hotspots. The XML factory Create runs that same Init, so a terminal parsed into the node
 * afterward goes through AddParsedComponent, which removes the default with the same identifier.
 * BuildDfirNode passes this node and the compiler's terminal info to a compilation-side node of
 * the same class name. GetTerminalAliases maps the short terminal identifiers to display names in
 * a static dictionary built on first use.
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
   /// Represents an instance of the Bessel Bandpass Filter NChan (DBL).gvi method in the block diagram.
   /// </summary>
   [ExportOverloadInformation("NI:Analysis:Signal Processing:Bessel Bandpass Filter")]
   [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
   public sealed class BesselBandpassFilter2DDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
   {
      /// <summary>
      /// Persisted XML element name, shared by XmlElementName and the factory attribute; changing
      /// it means saved elements with the old name no longer reach Create.
      /// </summary>
      internal const string ElementName = "BesselBandpassFilter2DDBLArray";
      /// <summary>
      /// Colon-separated identifier of the same .gvi that the constructor's Target names with
      /// double colons.
      /// </summary>
      internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Bessel Bandpass Filter NChan (DBL).gvi");

      /// <summary>
      /// Initializes a new instance of the <see cref="BesselBandpassFilter2DDBLArrayNode"/> class.
      /// </summary>
      public BesselBandpassFilter2DDBLArrayNode()
      {
         // Target is set in the constructor, so both a new node and one created through Create
         // point at the NChan (DBL) .gvi before Init runs.
         this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Bessel Bandpass Filter NChan (DBL).gvi"));
      }

      /// <inheritdoc/>
      public override XName XmlElementName
      {
         // The name and namespace must stay identical to the XmlParserFactoryMethod pair below, or
         // a saved node cannot be read back through Create.
         get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
      }

      /// <summary>
      /// Unpersists this node.
      /// </summary>
      [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
      public static BesselBandpassFilter2DDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
      {
         // Create runs Init on the new node, so loaded nodes start with the same default terminals
         // as freshly placed ones.
         var node = new BesselBandpassFilter2DDBLArrayNode();
         node.Init(elementCreateInfo);
         return node;
      }

      /// <inheritdoc/>
      protected override void Init(IElementCreateInfo elementCreateInfo)
      {
         // The base initialization runs before any terminal is added.
         base.Init(elementCreateInfo);

         // Add input ports
         {
            // Inputs sit on the left edge at x = 0, spaced 10 units apart from y = 5 to y = 45;
            // only the 2D signal input is Required.
            var inTerminal0 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, LocalizationHelpers.NotLocalized("L0"))
            {
               Usage = TerminalUsage.Required,
               Hotspot = new SMPoint(0, 5),
            };
            this.AddComponent(inTerminal0);
            // L1 and L2 are the low and high cutoff frequencies according to GetTerminalAliases.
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
            // Filter order, taken as a 32-bit integer rather than a double.
            var inTerminal3 = new NodeTerminal(Direction.Input, PFTypes.Int32, LocalizationHelpers.NotLocalized("L3"))
            {
               Usage = TerminalUsage.Optional,
               Hotspot = new SMPoint(0, 35),
            };
            this.AddComponent(inTerminal3);
            // The reset input sits on the top edge at (15, 0) rather than in the left column, and
            // in this overload it is added before the error input.
            var inTerminal4 = new NodeTerminal(Direction.Input, PFTypes.Boolean, LocalizationHelpers.NotLocalized("T0"))
            {
               Usage = TerminalUsage.Optional,
               Hotspot = new SMPoint(15, 0),
            };
            this.AddComponent(inTerminal4);
            // Error in at y = 45 lines up with the error out terminal R4 on the right edge.
            var inTerminal5 = new NodeTerminal(Direction.Input, PFTypes.Error, LocalizationHelpers.NotLocalized("L4"))
            {
               Usage = TerminalUsage.Optional,
               Hotspot = new SMPoint(0, 45),
            };
            this.AddComponent(inTerminal5);

         }

         // Add output ports
         {
            // The filtered signal has the same 2D double array type as L0 and sits at (50, 5),
            // level with it on the right edge.
            var outTerminal0 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, LocalizationHelpers.NotLocalized("R0"))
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
            // The sampling frequency input sits on the bottom edge at (15, 50), below the reset
            // input's column.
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
         // Components that are not terminals skip the duplicate check and go straight to the base.
         var parsedTerminal = component as NodeTerminal;
         if (parsedTerminal != null)
         {
            // Check for duplicate.
            var existingTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
            // A match means Init already created a default terminal with this identifier; removing
            // it keeps one terminal per identifier, with the parsed one winning.
            if (existingTerminal != null)
            {
               this.RemoveComponent(existingTerminal);
            }
         }

         // The component is handed to the base in every case, after any duplicate has been
         // removed.
         base.AddParsedComponent(component);
      }

      /// <inheritdoc/>
      public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
      {
         // The helper argument is not passed on; the compilation node receives this source node,
         // null and the terminal info.
         return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.BesselBandpassFilter2DDBLArrayNode(this, null, terminalInfo);
      }

      /// <summary>
      /// Gets a dictionary that contains the map for terminal id to terminal name.
      /// </summary>
      public static IDictionary<string, string> GetTerminalAliases
      {
         get
         {
            // The dictionary is built on the first get and the same instance is returned on later
            // gets, so it is shared by every node of this class.
            if (_terminalAliases == null)
            {
               _terminalAliases = new Dictionary<string, string>();
               // Keys match the identifiers passed to NodeTerminal in Init; indexer assignment
               // means a repeated key would overwrite rather than throw.
               _terminalAliases[LocalizationHelpers.NotLocalized("L0")] = LocalizationHelpers.NotLocalized("signal");
               _terminalAliases[LocalizationHelpers.NotLocalized("L1")] = LocalizationHelpers.NotLocalized("low cutoff frequency");
               _terminalAliases[LocalizationHelpers.NotLocalized("L2")] = LocalizationHelpers.NotLocalized("high cutoff frequency");
               _terminalAliases[LocalizationHelpers.NotLocalized("L3")] = LocalizationHelpers.NotLocalized("order");
               _terminalAliases[LocalizationHelpers.NotLocalized("T0")] = LocalizationHelpers.NotLocalized("reset");
               _terminalAliases[LocalizationHelpers.NotLocalized("R0")] = LocalizationHelpers.NotLocalized("filtered signal");
               _terminalAliases[LocalizationHelpers.NotLocalized("B0")] = LocalizationHelpers.NotLocalized("sampling frequency");
               _terminalAliases[LocalizationHelpers.NotLocalized("L4")] = LocalizationHelpers.NotLocalized("error in");
               _terminalAliases[LocalizationHelpers.NotLocalized("R4")] = LocalizationHelpers.NotLocalized("error out");
            }

            return _terminalAliases;
         }
      }

      /// <summary>
      /// Backing store for GetTerminalAliases; stays null until the first get.
      /// </summary>
      private static IDictionary<string, string> _terminalAliases;
   }
}
