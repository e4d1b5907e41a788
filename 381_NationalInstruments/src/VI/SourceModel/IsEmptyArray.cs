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
   /// Node that reports whether a one-dimensional double array is empty, with one Boolean output
   /// and one array input.
   /// </summary>
   public class IsEmptyArray : Primitive
   {
      /// <summary>
      /// Xml element tag.
      /// </summary>
      public const string ElementName = "IsEmptyArray";

      /// <summary>
      /// Slot 0 is the output and slot 1 the input; SetIconViewGeometry depends on this order.
      /// </summary>
      private readonly TwoItemEnumerable<Element> _terminals;

      /// <summary>
      /// Constructor.
      /// </summary>
      protected IsEmptyArray()
      {
         _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Boolean, "empty?");
         _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "array");

         // Runs after both terminals are assigned, since geometry indexes the terminal array.
         SetIconViewGeometry();
      }

      #region Element members

      /// <summary>
      /// Collection of components for the IsEmptyArray.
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
      public override PrimitiveKind Kind { get { return PrimitiveKind.IsEmptyArray; } }

      /// <summary>
      /// Factory method frequently used by SourceModel persistence population.  Identified by <see cref="XmlParserFactoryMethodAttribute"/>.
      /// </summary>
      /// <param name="elementCreateInfo">An <see cref="IElementCreateInfo"/> that provides access to the creation info.</param>
      /// <returns>A <see cref="IsEmptyArray"/>.</returns>
      [XmlParserFactoryMethod( ElementName, VINamespaces.LabVIEW_VI)]
      public static IsEmptyArray Create(IElementCreateInfo elementCreateInfo)
      {
         var primitive = new IsEmptyArray();
         primitive.Init(elementCreateInfo);
         return primitive;
      }

      /// <summary>
      /// Ensures that the view is created.
      /// </summary>
      /// <param name="hints">Hints that indicate what action to take.</param>
      public override void EnsureView(EnsureViewHints hints)
      {
         // A template change re-lays out every pin; a bounds change only moves the list view
         // outputs.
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

         // Both pins sit at mid-height, y = 15 of a 30-high icon, one on each side.
         terminals[0].Hotspot = new Core.SMPoint(30, 15);   // output empty?
         terminals[1].Hotspot = new Core.SMPoint(0, 15);    // input array
      }
   }

   #endregion
}
