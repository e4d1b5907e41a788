using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
   /// <summary>
   /// Represents a VariantToData on a block diagram.
   /// </summary>
   public class VariantToData : Node, IDfirBuilderNodeProvider
   {
      #region Local Definitions

      /// <summary>XML Element name for this node.</summary>
      private const string ElementName = "VariantToData";

      #endregion

      #region Declaration

      /// <summary>Static methods for the <see cref="VariantToData"/> class.</summary>
      public new class Declaration : Node.Declaration
      {
         /// <summary>
         /// Create an instance of the <see cref="VariantToData"/> type.
         /// </summary>
         /// <returns>The created instance</returns>
         /// <remarks>
         /// <para lang="NI">Declaration types define the interface of a type when the definition
         /// of the type resides in another project. The declaration of the type can be used to discover
         /// the version number of the type before creating an instance. We cannot create an instance of
         /// a type without already knowing the version number.</para>
         /// </remarks>
         public static VariantToData CreateInstance()
         {
            // Declaration lets callers create the node without referencing the defining type
            // directly; it uses the same private constructor, so terminals and icon geometry are
            // set up here too.
            return new VariantToData();
         }
      }

      #endregion

      #region ~Terminals

      /// <summary>
      /// Represents the terminals of the node
      /// </summary>
      private readonly IReadOnlyList<NodeTerminal> _terminals;

      /// <summary>
      /// Appended to the node's SpecificKind to give the error-in terminal its own kind, for
      /// example "&lt;SpecificKind&gt;.error in".
      /// </summary>
      private const string OverrideString = "error in";

      #endregion

      /// <summary>
      /// Creates a VariantToData element
      /// </summary>
      private VariantToData()
      {
         // The order of this list is fixed: the terminal properties and SetIconViewGeometry index
         // into it by position (0 error in, 1 error out, 2 variant, 3 type, 4 data).
         var errorInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Error, "error in (no error)");
         var errorOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out");
         var variantTerminal = new NodeTerminal(Direction.Input, SolvaNia.Variant, "variant");
         // The type input is declared as Variant, so any wired value can supply the target type
         // for the conversion.
         var typeTerminal = new NodeTerminal(Direction.Input, SolvaNia.Variant, "type");
         var dataTerminal = new NodeTerminal(Direction.Output, SolvaNia.Variant, "data");

         // Reordering this list changes every terminal property and every hotspot, and the
         // fixed-terminal serializer also depends on this set.
         _terminals = ReadOnlyList.Create(errorInTerminal, errorOutTerminal, variantTerminal, typeTerminal, dataTerminal);

         // Called in the constructor so a newly created node already has icon bounds and hotspots
         // before any view hint arrives.
         SetIconViewGeometry();
      }

      /// <summary>
      /// Gets the elements that span the lifetime of this element (these elements set their parent to this element during construction
      /// and whose Load and Unload methods are called when this element's Load and Unload methods are called)
      /// </summary>
      public override IEnumerable<Element> Components
      {
         // The terminals are the node's components, so they are parented to it and loaded and
         // unloaded along with it.
         get { return _terminals; }
      }

      /// <summary>
      /// Gets the XML element name of the Element
      /// </summary>
      public override XName XmlElementName
      {
         get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
      }

      /// <summary>
      /// Create method for serialization.
      /// </summary>
      /// <param name="elementCreateInfo">The create info.</param>
      /// <returns>The element.</returns>
      [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
      public static VariantToData Create(IElementCreateInfo elementCreateInfo)
      {
         var variantToData = new VariantToData();
         // Initialize applies the persisted state onto the freshly built default terminals and
         // geometry.
         variantToData.Initialize(elementCreateInfo);

         return variantToData;
      }

      /// <summary>
      /// Ensures the view of the diagram with the given hints.
      /// </summary>
      /// <param name="hints">The hints to ensure the view.</param>
      public override void EnsureView(EnsureViewHints hints)
      {
         // A template hint means the view mode changed, so the full layout is rebuilt; a bounds
         // hint alone only moves the list-view outputs.
         if (hints.HasTemplateHint())
         {
            if (Template == ViewElementTemplate.Icon)
            {
               // Need to set initial Hot Spot in case we are switching from Listview to Iconview
               SetIconViewGeometry();
            }
            else
            {
               ArrangeListView();
            }
         }
         else if (hints.HasBoundsHint())
         {
            ArrangeListViewOutputs();
         }
      }

      /// <summary>
      /// Sets the geometry for icon view to default values.
      /// Typically used when going to icon view or during instantiation.
      /// </summary>
      private void SetIconViewGeometry()
      {
         // The icon is a fixed 40 by 40; each hotspot below is an offset inside that box, with x =
         // 0 on the left edge and x = 40 on the right.
         Bounds = new SMRect(Left, Top, 40, 40);

         var terminals = _terminals.OfType<NodeTerminal>().ToArray();
         // Error in and error out sit at the bottom corners (y = 35), variant in and data out sit
         // at the top corners (y = 5), and type sits on the top edge at x = 15.
         terminals[0].Hotspot = new SMPoint(0, 35);
         terminals[1].Hotspot = new SMPoint(40, 35);
         terminals[2].Hotspot = new SMPoint(0, 5);
         terminals[3].Hotspot = new SMPoint(15, 0);
         terminals[4].Hotspot = new SMPoint(40, 5);
      }

      /// <summary>Builds the Dfir node. This method is called when generating the DFIR graph.</summary>
      /// <param name="terminalInfo">The <see cref="PluginNodeTerminalInfo"/>.</param>
      /// <param name="helper">The <see cref="IPluginNodeDfirBuilderHelper"/> used to build the node.</param>
      /// <returns>An instance of a <see cref="NationalInstruments.Dfir.Node"/> or <see langword="null"/>.</returns>
      public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
      {
         // Terminal info and the helper are not used; the primitive is created the same way for
         // every instance.
         return VariantToDataPrimitive.Create(null);
      }

      #region Terminals
      /// <summary>
      /// Provides the error in terminal.
      /// </summary>
      public NodeTerminal ErrorInTerminal
      {
         get { return _terminals[0]; }
      }

      /// <summary>
      /// Provides the error out terminal.
      /// </summary>
      public NodeTerminal ErrorOutTerminal
      {
         get { return _terminals[1]; }
      }

      /// <summary>
      /// Provides the variant terminal.
      /// </summary>
      public NodeTerminal VariantInTerminal
      {
         get { return _terminals[2]; }
      }

      /// <summary>
      /// Provides the type terminal.
      /// </summary>
      public NodeTerminal TypeTerminal
      {
         get { return _terminals[3]; }
      }

      /// <summary>
      /// Provides the value terminal.
      /// </summary>
      public NodeTerminal ValueOutTerminal
      {
         get { return _terminals[4]; }
      }

      #endregion

      /// <summary>
      /// Returns a specific kind for a given terminal
      /// </summary>
      /// <param name="terminal">NodeTerminal of interest</param>
      /// <returns>For Vi BreakPoints,accessor can be terminalKind or OverrideTerminalKind</returns>
      public override string TerminalSpecificKind(Terminal terminal)
      {
         // Only the error-in terminal gets the overridden kind; every other terminal falls back to
         // the base TerminalSpecificKind.
         return OverrideTerminalId.OverrideSpecificTerminalId(terminal, ErrorInTerminal, string.Concat(SpecificKind, ".", OverrideString), base.TerminalSpecificKind);
      }

      /// <summary>Symbol for the NodeTerminals property.</summary>
      public static new readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<VariantToData>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
   }
}
