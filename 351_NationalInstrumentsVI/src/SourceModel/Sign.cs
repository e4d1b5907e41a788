/*
 * Defines the Sign node in the source model: a configurable primitive with one configurable output
 * terminal and one numeric input terminal. The XML parser builds it through Create. Create runs
 * the constructor, which builds the terminals and a 30 by 30 icon layout, and then calls
 * Initialize with the create info. While a file is parsed, an output terminal read from it with a
 * matching identifier takes the place of the default output. View hints choose between the icon
 * layout and the list layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Common;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
   /// <summary>
   /// Returns 1 if input is positive, 0 if input is zero, or -1 if input is negative. 
   /// </summary>
   [ExportOverloadInformation("NI:Sign")]
   public class Sign : ConfigurablePrimitive
   {
      internal const string ElementName = "Sign";

      /// <summary>
      /// Not readonly because AddParsedComponent swaps in the parsed output terminal. Index 0 is
      /// always the output and index 1 the input, and the properties and icon hotspots depend on
      /// that order.
      /// </summary>
      private IReadOnlyList<NodeTerminal> _terminals;

      private Sign()
      {
         var outputTerminal = new ConfigurableTerminal(Direction.Output, SolvaNia.Double, "-1, 0, 1");
         var inputTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "number");

         _terminals = ReadOnlyList.Create<NodeTerminal>(outputTerminal, inputTerminal);

         SetIconViewGeometry();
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
      public override IEnumerable<Element> Components
      {
         get { return _terminals; }
      }

      /// <inheritdoc />
      public override XName XmlElementName
      {
         get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
      }

      /// <inheritdoc />
      protected override void AddParsedComponent(Element component)
      {
         // Only a ConfigurableTerminal whose identifier matches the current output is accepted.
         // Any other parsed component is ignored here, and the input terminal is carried over
         // unchanged.
         if (component is ConfigurableTerminal outputTerminal && _terminals[0].TerminalIdentifier == outputTerminal.TerminalIdentifier)
         {
            _terminals = ReadOnlyList.Create<NodeTerminal>(outputTerminal, _terminals[1]);
            // Raises the insertion notification for the terminal that was swapped in, so it is
            // treated as a component of this node.
            OnComponentInserted(outputTerminal);
         }
      }
      /// <summary>
      /// Constructs a new SM object from the specified element create info.
      /// </summary>
      /// <param name="elementCreateInfo">The element create info.</param>
      /// <returns>A new SM object instance.</returns>
      [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
      public static Sign Create(IElementCreateInfo elementCreateInfo)
      {
         var element = new Sign();
         element.Initialize(elementCreateInfo);
         return element;
      }

      /// <inheritdoc/>
      public override void AcceptVisitor(IElementVisitor visitor)
      {
         // Visitors for VI elements get the Sign-specific callback. Any other visitor falls back
         // to the base dispatch.
         if (visitor is IVirtualInstrumentVisitor vivisitor)
         {
            vivisitor.VisitSign(this);
         }
         else
         {
            base.AcceptVisitor(visitor);
         }
      }

      /// <inheritdoc/>
      public override void EnsureView(EnsureViewHints hints)
      {
         // A template change redoes the whole layout for the new template. A bounds-only hint just
         // rearranges the list-view outputs.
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
         Bounds = new SMRect(Left, Top, 30.0f, 30.0f);
         var terminals = Terminals.OfType<NodeTerminal>().ToArray();
         // The output sits on the right edge (x = 30) and the input on the left edge (x = 0), both
         // at mid-height 15 of the 30-unit icon.
         terminals[0].Hotspot = new SMPoint(30.0f, 15.0f);
         terminals[1].Hotspot = new SMPoint(0, 15.0f);
      }

      /// <inheritdoc/>
      public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
      {
         // Reports no configuration options for the output terminal, even though the terminal is
         // configurable.
         return ConfigurableTerminalCapabilities.None;
      }
   }
}
