using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
   /// <summary>
   /// Represents a VariantToFlattenedByteArray on a block diagram.
   /// </summary>
   public class VariantToFlattenedByteArray : Node, IDfirBuilderNodeProvider
   {
      #region Local Definitions

      /// <summary>XML Element name for this node.</summary>
      private const string ElementName = "VariantToFlattenedByteArray";

      #endregion

      #region Declaration

      /// <summary>Static methods for the <see cref="VariantToFlattenedByteArray"/> class.</summary>
      public new class Declaration : Node.Declaration
      {
         /// <summary>
         /// Create an instance of the <see cref="VariantToFlattenedByteArray"/> type.
         /// </summary>
         /// <returns>The created instance</returns>
         /// <remarks>
         /// <para lang="NI">Declaration types define the interface of a type when the definition
         /// of the type resides in another project. The declaration of the type can be used to discover
         /// the version number of the type before creating an instance. We cannot create an instance of
         /// a type without already knowing the version number.</para>
         /// </remarks>
         public static VariantToFlattenedByteArray CreateInstance()
         {
            // Uses the same private constructor, so terminals and geometry match nodes loaded from
            // XML.
            return new VariantToFlattenedByteArray();
         }
      }

      #endregion

      #region Terminals

      /// <summary>
      /// Provides the Variant input terminal.
      /// </summary>
      public NodeTerminal VariantInTerminal
      {
         // The indexes refer to the constructor's list order: 0 variant in, 1 type string, 2 data
         // string.
         get { return _terminals[0]; }
      }

      /// <summary>
      /// Provides the Type String array output terminal.
      /// </summary>
      public NodeTerminal TypeArrayTerminal
      {
         get { return _terminals[1]; }
      }

      /// <summary>
      /// Provides the Byte array output terminal.
      /// </summary>
      public NodeTerminal ByteArrayOutTerminal
      {
         get { return _terminals[2]; }
      }

      #endregion

      #region Overrides

      /// <summary>
      /// Gets the elements that span the lifetime of this element (these elements set their parent to this element during construction
      /// and whose Load and Unload methods are called when this element's Load and Unload methods are called)
      /// </summary>
      public override IEnumerable<Element> Components
      {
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
      [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
      public static VariantToFlattenedByteArray Create(IElementCreateInfo elementCreateInfo)
      {
         var variantToFlattenedByteArray = new VariantToFlattenedByteArray();
         variantToFlattenedByteArray.Initialize(elementCreateInfo);
         return variantToFlattenedByteArray;
      }

      #endregion

      #region Local

      private readonly IReadOnlyList<NodeTerminal> _terminals;

      /// <summary>
      /// Creates a VariantToFlattenedByteArray element
      /// </summary>
      private VariantToFlattenedByteArray()
      {
         var variantTerminal = new NodeTerminal(Direction.Input, SolvaNia.Variant, "variant");
         // The type output is an Int16 array and the data output is a UInt8 array, so flattened
         // type descriptors and data bytes use different element widths.
         var typeStringTerminal = new NodeTerminal(Direction.Output, SolvaNia.Int16Array1D, "type string");
         var dataStringTerminal = new NodeTerminal(Direction.Output, SolvaNia.UInt8Array1D, "data string");

         // The terminal properties and icon hotspots rely on this list order.
         _terminals = ReadOnlyList.Create(variantTerminal, typeStringTerminal, dataStringTerminal);

         SetIconViewGeometry();
      }

       /// <summary>
      /// Ensures the view of the diagram with the given hints.
      /// </summary>
      /// <param name="hints">The hints to ensure the view.</param>
      public override void EnsureView(EnsureViewHints hints)
      {
         // A template change triggers a full relayout, while a bounds-only change repositions the
         // list-view outputs.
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
         // Fixed 40 by 40 icon: the input sits centred on the left edge (0, 20), and the two
         // outputs sit on the right edge at y = 5 and y = 35.
         Bounds = new SMRect(Left, Top, 40, 40);

         var terminals = _terminals.OfType<NodeTerminal>().ToArray();
         terminals[0].Hotspot = new SMPoint(0, 20);
         terminals[1].Hotspot = new SMPoint(40, 5);
         terminals[2].Hotspot = new SMPoint(40, 35);
      }

      #endregion
      /// <summary>Builds the Dfir node. This method is called when generating the DFIR graph.</summary>
      /// <param name="terminalInfo">The <see cref="PluginNodeTerminalInfo"/>.</param>
      /// <param name="helper">The <see cref="IPluginNodeDfirBuilderHelper"/> used to build the node.</param>
      /// <returns>An instance of a <see cref="NationalInstruments.Dfir.Node"/> or <see langword="null"/>.</returns>
      public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
      {
         // Creation does not depend on the terminal info or the helper.
         return VariantToFlattenedByteArrayPrimitive.Create(null);
      }

      /// <summary>Symbol for the NodeTerminals property.</summary>
      public static new readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<VariantToFlattenedByteArray>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
   }
}
