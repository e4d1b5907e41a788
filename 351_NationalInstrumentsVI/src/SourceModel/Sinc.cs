/*
 * Defines the Sinc node as a plain primitive with two numeric terminals: the output first and the
 * input second. Create runs the constructor, which builds the terminals and the 30 by 30 icon
 * layout, and then calls Initialize with the create info. Unlike Sign and Sine, this node has no
 * configurable terminal and no parse-time replacement, so its terminal list stays as constructed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
   public class Sinc : Primitive
   {
      #region Private Variables

      private const string ElementName = nameof(Sinc);
      /// <summary>
      /// Readonly and built once in the constructor. OutputTerminal and InputTerminal read it by
      /// position, so the order set at construction must stay output then input.
      /// </summary>
      private readonly IReadOnlyList<NodeTerminal> _terminals;
      #endregion

      #region Private Constructors
      private Sinc()
         {
            var outputTerminal = new NodeTerminal(Direction.Output, SolvaNia.Double, "sin(x)/x");
            var inputTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");

            _terminals = ReadOnlyList.Create(outputTerminal, inputTerminal);

            SetIconViewGeometry();
         }
      #endregion

      #region Public Properties
      /// <inheritdoc />
      public override IEnumerable<Element> Components
      {
         get { return _terminals; }
      }
      
      /// <summary/>
      public NodeTerminal OutputTerminal
      {
         get { return _terminals[0]; }
      }

      /// <summary/>
      public NodeTerminal InputTerminal
      {
         get { return _terminals[1]; }
      }

      /// <inheritdoc />
      public override XName XmlElementName
      {
         get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
      }
      #endregion

      /// <summary>
      /// Constructs a new SM object from the specified element create info.
      /// </summary>
      /// <param name="elementCreateInfo">The element create info.</param>
      /// <returns>A new SM object instance.</returns>
      [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
      public static Sinc Create(IElementCreateInfo elementCreateInfo)
      {
         var element = new Sinc();
         element.Initialize(elementCreateInfo);
         return element;
      }

      /// <inheritdoc/>
      public override void AcceptVisitor(IElementVisitor visitor)
      {
         // Visitors for VI elements get the Sinc-specific callback. Any other visitor goes to the
         // base implementation.
         if (visitor is IVirtualInstrumentVisitor vivisitor)
         {
            vivisitor.VisitSinc(this);
         }
         else
         {
            base.AcceptVisitor(visitor);
         }
      }

      /// <inheritdoc/>
      public override void EnsureView(EnsureViewHints hints)
      {
         // A template hint rebuilds the layout for the active template. A bounds hint only
         // rearranges the outputs in list view.
         if (hints.HasTemplateHint())
         {
            if (Template == ViewElementTemplate.Icon)
            {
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

      private void SetIconViewGeometry()
      {
         // Also called from the constructor, so the node starts with icon geometry before any
         // create info is applied.
         Bounds = new SMRect(Left, Top, 30.0f, 30.0f);
         var terminals = Terminals.OfType<NodeTerminal>().ToArray();
         // Both hotspots sit 5 units from the top of the 30-unit icon: the output on the right
         // edge and the input on the left.
         terminals[0].Hotspot = new SMPoint(30.0f, 5.0f);
         terminals[1].Hotspot = new SMPoint(0, 5.0f);
      }
   }
}
