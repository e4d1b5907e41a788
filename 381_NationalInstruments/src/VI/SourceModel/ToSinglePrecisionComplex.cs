using NationalInstruments.SourceModel;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
   /// <summary>
   /// Conversion node with a complex single output and a complex single input, exposed for overload
   /// lookup under the given key.
   /// </summary>
   [ExportOverloadInformation("NI:ToSinglePrecisionComplex")]
   public class ToSinglePrecisionComplex : Primitive
   {
      /// <summary>
      /// Xml element tag.
      /// </summary>
      public const string ElementName = "ToSinglePrecisionComplex";

      /// <summary>
      /// Slot 0 is the output and slot 1 the input; the geometry indices depend on this order.
      /// </summary>
      private readonly TwoItemEnumerable<Element> _terminals;

      /// <summary>
      /// Constructor.
      /// </summary>
      protected ToSinglePrecisionComplex()
      {
         _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.ComplexSingle, "single precision complex");
         _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.ComplexSingle, "number");

         // Must follow the terminal assignments, because geometry reads both slots.
         SetIconViewGeometry();
      }

      #region Element members

      /// <summary>
      /// Collection of components for the ToSinglePrecisionComplex.
      /// </summary>
      public override IEnumerable<Element> Components { get { return _terminals; } }

      /// <summary>
      /// Xml element name.
      /// </summary>
      public override XName XmlElementName { get { return XName.Get( ElementName, VINamespaces.LabVIEW_VI); } }

      #endregion

      #region IPrimitive Members

      /// <summary>
      /// Primitive kind.
      /// </summary>
      public override PrimitiveKind Kind { get { return PrimitiveKind.ToSinglePrecisionComplex; } }

      /// <summary>
      /// Factory method frequently used by SourceModel persistence population.  Identified by <see cref="XmlParserFactoryMethodAttribute"/>.
      /// </summary>
      /// <param name="elementCreateInfo">An <see cref="IElementCreateInfo"/> that provides access to the creation info.</param>
      /// <returns>A <see cref="ToSinglePrecisionComplex"/>.</returns>
      [XmlParserFactoryMethod( ElementName, VINamespaces.LabVIEW_VI)]
      public static ToSinglePrecisionComplex Create(IElementCreateInfo elementCreateInfo)
      {
         var primitive = new ToSinglePrecisionComplex();
         primitive.Init(elementCreateInfo);
         return primitive;
      }

      /// <summary>
      /// Ensures that the view is created.
      /// </summary>
      /// <param name="hints">Hints that indicate what action to take.</param>
      public override void EnsureView(EnsureViewHints hints)
      {
         // Template hints rebuild the layout fully; a bounds hint only re-arranges outputs in list
         // view.
         if (hints.HasTemplateHint())
         {
            if (Template == ViewElementTemplate.Icon)
            {
               SetIconViewGeometry();
            }
            else
               ArrangeListView();
         }
         else if (hints.HasBoundsHint())
         {
            ArrangeListViewOutputs();
         }
      }

      private void SetIconViewGeometry()
      {
         // The icon is 30 wide by 10 high, so both pins sit at y = 5, the vertical middle.
         Bounds = new Core.SMRect( Left, Top, 30, 10);

         var terminals = _terminals.OfType<NodeTerminal>().ToArray();

         terminals[0].Hotspot = new Core.SMPoint(30, 5);  // output single precision complex
         terminals[1].Hotspot = new Core.SMPoint(0, 5);   // input number
      }
   }

   #endregion
}
