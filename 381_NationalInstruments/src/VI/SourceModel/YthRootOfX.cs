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
   /// Node with one double output and two double inputs, x and y; terminal slots 0, 1 and 2 line up
   /// with the hotspot indices set in SetIconViewGeometry.
   /// </summary>
   public class YthRootOfX : Primitive
   {
      /// <summary>
      /// Xml element tag.
      /// </summary>
      public const string ElementName = "YthRootOfX";

      /// <summary>
      /// Declared readonly, so each Item assignment in the constructor must be able to write into
      /// this field; the slot order here fixes the persisted and displayed order.
      /// </summary>
      private readonly ThreeItemEnumerable<Element> _terminals;

      /// <summary>
      /// Constructor.
      /// </summary>
      protected YthRootOfX()
      {
         _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Double, "y-th root(x)");
         _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "x");
         _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.Double, "y");

         // Called after the terminals exist, because the geometry step indexes them and would fail
         // on an unset slot.
         SetIconViewGeometry();
      }

      #region Element members

      /// <summary>
      /// Collection of components for the YthRootOfX.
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
      public override PrimitiveKind Kind { get { return PrimitiveKind.YthRootOfX; } }

      /// <summary>
      /// Factory method frequently used by SourceModel persistence population.  Identified by <see cref="XmlParserFactoryMethodAttribute"/>.
      /// </summary>
      /// <param name="elementCreateInfo">An <see cref="IElementCreateInfo"/> that provides access to the creation info.</param>
      /// <returns>A <see cref="YthRootOfX"/>.</returns>
      [XmlParserFactoryMethod( ElementName, VINamespaces.LabVIEW_VI)]
      public static YthRootOfX Create(IElementCreateInfo elementCreateInfo)
      {
         var primitive = new YthRootOfX();
         primitive.Init(elementCreateInfo);
         return primitive;
      }

      /// <summary>
      /// Ensures that the view is created.
      /// </summary>
      /// <param name="hints">Hints that indicate what action to take.</param>
      public override void EnsureView(EnsureViewHints hints)
      {
         // A template hint rebuilds the whole layout; a bounds hint alone only re-places the
         // outputs in the list view.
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

         // OfType keeps slot order, so index 0 is the output and indices 1 and 2 are x and y.
         var terminals = _terminals.OfType<NodeTerminal>().ToArray();

         // The icon is 30 by 30: outputs sit on the right edge at x = 30, inputs on the left edge
         // at x = 0.
         terminals[0].Hotspot = new Core.SMPoint(30, 5);   // output y-th root(x)
         terminals[1].Hotspot = new Core.SMPoint(0,20);   // input x
         terminals[2].Hotspot = new Core.SMPoint(0,5);    // input y
      }
   }

   #endregion
}
