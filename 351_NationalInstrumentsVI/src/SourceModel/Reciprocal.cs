/*
 * Models a one-input, one-output block-diagram node whose double output, identified "1/x", is a
 * configurable terminal and whose double input is "x". The terminals live in a two-element list in
 * output-then-input order, which the terminal properties, parse replacement and icon layout all
 * index directly. Parsing may replace the default output with a parsed ConfigurableTerminal of the
 * same identifier, and EnsureView chooses between a fixed 30 by 30 icon layout and list-view
 * arrangement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;
using NationalInstruments.VI.Dfir;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
   /// <summary>
   /// Represents a Reciprocal node on a VI block diagram.
   /// </summary>
   [ExportOverloadInformation("NI:Reciprocal")]
   public class Reciprocal : ConfigurablePrimitive
   {
      /// <summary>Creates a new <see cref="Reciprocal"/> instance.</summary>
      private Reciprocal()
      {
         // Only the output is configurable, so it is the only terminal AddParsedComponent can
         // replace.
         var outputTerminal = new ConfigurableTerminal(Direction.Output, SolvaNia.Double, "1/x");
         var inputTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");
         // Index 0 is the output and index 1 the input.
         _terminals = ReadOnlyList.Create<NodeTerminal>(outputTerminal, inputTerminal);
         SetIconViewGeometry();
      }

      /// <summary>
      /// Gets the output <see cref="NodeTerminal"/> of this node.
      /// </summary>
      public NodeTerminal OutputTerminal
      {
         get { return _terminals[0]; }
      }

      /// <summary>
      /// Gets the input <see cref="NodeTerminal"/> of this node.
      /// </summary>
      public NodeTerminal InputTerminal
      {
         get { return _terminals[1]; }
      }

      /// <inheritdoc />
      public override IEnumerable<Element> Components
      {
         get { return _terminals; }
      }

      /// <inheritdoc/>
      public override XName XmlElementName
      {
         get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
      }

      /// <inheritdoc />
      protected override void AddParsedComponent(Element component)
      {
         // Other parsed component types are ignored, and a parsed ConfigurableTerminal is used
         // only when its identifier matches the output's.
         if (component is ConfigurableTerminal terminal)
         {
            if (_terminals[0].TerminalIdentifier == terminal.TerminalIdentifier)
            {
               // A new list is built with the parsed output and the existing input, keeping the
               // two-slot order.
               _terminals = ReadOnlyList.Create<NodeTerminal>(terminal, _terminals[1]);
               OnComponentInserted(terminal);
            }
         }
      }

      #region Element infrastructure

      /// <summary>
      /// Uses the same ElementName and namespace as XmlElementName, so saving and parsing refer to
      /// one element name.
      /// </summary>
      [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
      public static Reciprocal Create(IElementCreateInfo elementCreateInfo)
      {
         var element = new Reciprocal();
         element.Initialize(elementCreateInfo);
         return element;
      }

      #endregion

      /// <inheritdoc />
      public override void AcceptVisitor(IElementVisitor visitor)
      {
         // Non-VI visitors are passed to the base implementation.
         var visitorToUse = visitor as IVirtualInstrumentVisitor;
         if (visitorToUse != null)
         {
            visitorToUse.VisitReciprocal(this);
         }
         else
         {
            base.AcceptVisitor(visitor);
         }
      }

      #region Autoformat recognizer

      /// <inheritdoc/>
      public override void EnsureView(EnsureViewHints hints)
      {
         // A template hint picks icon or list layout; a bounds hint alone rearranges only outputs;
         // no hint leaves the view untouched.
         if (hints.HasTemplateHint())
         {
            if (Template == ViewElementTemplate.Icon)
            {
               SetIconViewGeometry();
            }
            else
            {
               this.ArrangeListView();
            }
         }
         else if (hints.HasBoundsHint())
         {
            this.ArrangeListViewOutputs();
         }
      }

      private void SetIconViewGeometry()
      {
         // Position is preserved and only the size is reset.
         Bounds = new SMRect(Left, Top, 30, 30);
         var terminals = _terminals.OfType<NodeTerminal>().ToArray();
         // Both hotspots sit at y = 15, half of the 30-pixel height, with the output on the right
         // edge and the input on the left.
         terminals[0].Hotspot = new SMPoint(30, 15);
         terminals[1].Hotspot = new SMPoint(00, 15);
      }

      #endregion

      /// <inheritdoc/>
      public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
      {
         // Reciprocal is returned for any terminal without checking its identifier, unlike nodes
         // with several configurable outputs.
         return ConfigurableTerminalCapabilities.Reciprocal;
      }

      /// <summary>
      /// Internal rather than private, so other code in the assembly can read it.
      /// </summary>
      internal const string ElementName = "Reciprocal";
      /// <summary>
      /// Not readonly, because AddParsedComponent replaces the list when a parsed output arrives.
      /// </summary>
      IReadOnlyList<NodeTerminal> _terminals;
   }
}
