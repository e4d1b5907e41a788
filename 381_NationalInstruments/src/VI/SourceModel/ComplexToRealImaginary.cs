using NationalInstruments.SourceModel;
using System;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;

namespace NationalInstruments.VI.SourceModel
{
   /// <summary>
   /// Node that splits a complex double input into two double outputs; here the input is in slot 0,
   /// unlike the other nodes.
   /// </summary>
   [ExportOverloadInformation("NI:ComplexToRealImaginary")]
   public class ComplexToRealImaginary : Primitive
   {
      /// <summary>
      /// Xml element tag.
      /// </summary>
      public const string ElementName = "ComplexToRealImaginary";

      /// <summary>
      /// Slot order input, x, y is what SetIconViewGeometry indexes.
      /// </summary>
      private readonly ThreeItemEnumerable<Element> _terminals;

      /// <summary>
      /// Constructor.
      /// </summary>
      protected ComplexToRealImaginary()
      {
         _terminals.Item0 = new NodeTerminal(Direction.Input, PFTypes.ComplexDouble, "x + iy");
         _terminals.Item1 = new NodeTerminal(Direction.Output, PFTypes.Double, "x");
         _terminals.Item2 = new NodeTerminal(Direction.Output, PFTypes.Double, "y");

         // Runs after all three slots are filled, since geometry indexes each one.
         SetIconViewGeometry();
      }

      #region Element members

      /// <summary>
      /// Collection of components for the ComplexToRealImaginary.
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
      public override PrimitiveKind Kind { get { return PrimitiveKind.ComplexToRealImaginary; } }

      /// <summary>
      /// Factory method frequently used by SourceModel persistence population.  Identified by <see cref="XmlParserFactoryMethodAttribute"/>.
      /// </summary>
      /// <param name="elementCreateInfo">An <see cref="IElementCreateInfo"/> that provides access to the creation info.</param>
      /// <returns>A <see cref="ComplexToRealImaginary"/>.</returns>
      [XmlParserFactoryMethod( ElementName, VINamespaces.LabVIEW_VI)]
      public static ComplexToRealImaginary Create(IElementCreateInfo elementCreateInfo)
      {
         var primitive = new ComplexToRealImaginary();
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
         Bounds = new Core.SMRect( Left, Top, 30, 30);

         var terminals = _terminals.OfType<NodeTerminal>().ToArray();

         // The input is on the left at mid-height; outputs x and y are on the right edge at y = 5
         // and y = 20.
         terminals[0].Hotspot = new Core.SMPoint(0, 15);   // input x + iy
         terminals[1].Hotspot = new Core.SMPoint(30, 5);   // output x
         terminals[2].Hotspot = new Core.SMPoint(30, 20);  // output y
      }
   }

   #endregion
}
