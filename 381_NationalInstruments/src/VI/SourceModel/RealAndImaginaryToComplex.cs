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
   /// Node with a complex double output built from two double inputs; note that slot 1 is y and
   /// slot 2 is x.
   /// </summary>
   public class RealAndImaginaryToComplex : Primitive
   {
      /// <summary>
      /// Xml element tag.
      /// </summary>
      public const string ElementName = "RealAndImaginaryToComplex";

      /// <summary>
      /// The slot order output, y, x is what SetIconViewGeometry indexes, so reordering here moves
      /// pins.
      /// </summary>
      private readonly ThreeItemEnumerable<Element> _terminals;

      /// <summary>
      /// Constructor.
      /// </summary>
      protected RealAndImaginaryToComplex()
      {
         _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.ComplexDouble, "x + iy");
         _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "y");
         _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.Double, "x");

         // Runs after all three slots are filled, since geometry indexes each one.
         SetIconViewGeometry();
      }

      #region Element members

      /// <summary>
      /// Collection of components for the RealAndImaginaryToComplex.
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
      public override PrimitiveKind Kind { get { return PrimitiveKind.RealAndImaginaryToComplex; } }

      /// <summary>
      /// Factory method frequently used by SourceModel persistence population.  Identified by <see cref="XmlParserFactoryMethodAttribute"/>.
      /// </summary>
      /// <param name="elementCreateInfo">An <see cref="IElementCreateInfo"/> that provides access to the creation info.</param>
      /// <returns>A <see cref="RealAndImaginaryToComplex"/>.</returns>
      [XmlParserFactoryMethod( ElementName, VINamespaces.LabVIEW_VI)]
      public static RealAndImaginaryToComplex Create(IElementCreateInfo elementCreateInfo)
      {
         var primitive = new RealAndImaginaryToComplex();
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

         // x is placed above y on the left edge (y = 5 and y = 20), even though y comes first in
         // slot order.
         terminals[0].Hotspot = new Core.SMPoint(30, 15);   // output x + iy
         terminals[1].Hotspot = new Core.SMPoint(0, 20);    // input y
         terminals[2].Hotspot = new Core.SMPoint(0, 5);     // input x
      }
   }

   #endregion
}
