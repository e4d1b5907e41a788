/*
 * Models a block-diagram node that takes real and imaginary double inputs (x, y) and produces two
 * configurable double outputs (r, theta), with the terminals kept in one fixed-order list. The
 * constructor builds default terminals, and XML parsing can later swap in parsed output terminals
 * through AddParsedComponent, matched by identifier. The indices 0 to 3 used by the terminal
 * properties, the parse replacement and the icon hotspot layout all depend on that one order:
 * theta, r, y, x. Capability queries map each output identifier to a configurable operation, and
 * EnsureView chooses between a fixed 30 by 30 icon layout and list-view arrangement.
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
using NationalInstruments.VI.Dfir;
using System.Xml.Linq;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
   /// <summary>Represents a RealAndImaginaryToPolar node in a LabVIEW VI block diagram.</summary>
   public class RealAndImaginaryToPolar : ConfigurablePrimitive
   {
      private RealAndImaginaryToPolar()
      {
         // Only the two outputs are ConfigurableTerminal, so they are the only terminals
         // AddParsedComponent can replace or GetConfigurableTerminalCapabilities can be asked
         // about.
         var thetaTerminal = new ConfigurableTerminal(Direction.Output, SolvaNia.Double, "theta");
         var radiusTerminal = new ConfigurableTerminal(Direction.Output, SolvaNia.Double, "r");
         var imaginaryTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "y");
         var realTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");
         // Order is fixed as theta, r, y, x; every indexed access in the class assumes it.
         _terminals = ReadOnlyList.Create<NodeTerminal>(thetaTerminal, radiusTerminal, imaginaryTerminal, realTerminal);
         // The icon layout is applied at construction so a new node has bounds and hotspots before
         // any EnsureView call.
         SetIconViewGeometry();
      }

      /// <summary>
      /// Gets the output <see cref="NodeTerminal"/> of this node.
      /// </summary>
      public NodeTerminal ThetaTerminal
      {
         get { return _terminals[0]; }
      }

      /// <summary>
      /// Gets the output <see cref="NodeTerminal"/> of this node.
      /// </summary>
      public NodeTerminal RhoTerminal
      {
         get { return _terminals[1]; }
      }

      /// <summary>
      /// Gets the input <see cref="NodeTerminal"/> of this node.
      /// </summary>
      public NodeTerminal ImaginaryTerminal
      {
         get { return _terminals[2]; }
      }

      /// <summary>
      /// Gets the input <see cref="NodeTerminal"/> of this node.
      /// </summary>
      public NodeTerminal RealTerminal
      {
         get { return _terminals[3]; }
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
         // Only parsed ConfigurableTerminal components are taken in; any other parsed component is
         // ignored here.
         if (component is ConfigurableTerminal terminal)
         {
            // The two checks are separate ifs rather than else-if; because theta and r have
            // different identifiers, a given parsed terminal matches at most one slot.
            if (_terminals[0].TerminalIdentifier == terminal.TerminalIdentifier)
            {
               // A new list is built with the parsed terminal in slot 0 and the other three kept
               // as they were, so the existing order is kept.
               _terminals = ReadOnlyList.Create<NodeTerminal>(terminal, _terminals[1], _terminals[2], _terminals[3]);
               OnComponentInserted(terminal);
            }
            if (_terminals[1].TerminalIdentifier == terminal.TerminalIdentifier)
            {
               _terminals = ReadOnlyList.Create<NodeTerminal>(_terminals[0], terminal, _terminals[2], _terminals[3]);
               OnComponentInserted(terminal);
            }
         }
      }

      #region Element infrastructure

      /// <summary>
      /// The factory is tagged with the same ElementName and namespace that XmlElementName returns,
      /// so written and parsed element names agree.
      /// </summary>
      [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
      public static RealAndImaginaryToPolar Create(IElementCreateInfo elementCreateInfo)
      {
         // The private constructor is reached only through this factory, which calls Initialize
         // before handing the element out.
         var element = new RealAndImaginaryToPolar();
         element.Initialize(elementCreateInfo);
         return element;
      }

      #endregion

      /// <inheritdoc />
      public override void AcceptVisitor(IElementVisitor visitor)
      {
         // Visitors that are not IVirtualInstrumentVisitor fall back to the base handling instead
         // of failing.
         var visitorToUse = visitor as IVirtualInstrumentVisitor;
         if (visitorToUse != null)
         {
            visitorToUse.VisitRealAndImaginaryToPolar(this);
         }
         else
         {
            base.AcceptVisitor(visitor);
         }
      }

      /// <inheritdoc/>
      public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
      {
         // The mapping is by identifier, so "r" gets Magnitude and "theta" gets InverseTangentXY;
         // any other identifier, such as the input "x", throws.
         if (terminal.TerminalIdentifier == "r")
         {
            return ConfigurableTerminalCapabilities.Magnitude;
         }
         else if (terminal.TerminalIdentifier == "theta")
         {
            return ConfigurableTerminalCapabilities.InverseTangentXY;
         }
         throw new InvalidStateException(terminal.TerminalIdentifier + " terminal not know for this node (RealAndImaginarytoPolar)");
      }

      /// <inheritdoc/>
      public override bool ConfigureTerminalsIndependently
      {
         get { return true; }
      }

      /// <inheritdoc/>
      public override bool ConfigureTerminalsInReverseOrder
      {
         get { return true; }
      }

      #region Autoformat recognizer

      /// <inheritdoc/>
      public override void EnsureView(EnsureViewHints hints)
      {
         // With a template hint the whole view is rebuilt; with only a bounds hint just the
         // outputs are rearranged; with neither, nothing changes.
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
         // Left and Top are kept, so only the size is reset to 30 by 30.
         Bounds = new SMRect(Left, Top, 30, 30);
         var terminals = _terminals.OfType<NodeTerminal>().ToArray();
         // Outputs sit on the right edge (x = 30) and inputs on the left (x = 0); theta and y
         // share the lower row (y = 20), r and x the upper row (y = 5).
         terminals[0].Hotspot = new SMPoint(30, 20);
         terminals[1].Hotspot = new SMPoint(30, 5);
         terminals[2].Hotspot = new SMPoint(0, 20);
         terminals[3].Hotspot = new SMPoint(0, 5);
      }
      #endregion

      /// <summary>
      /// Reassigned rather than mutated when a parsed terminal replaces a default one.
      /// </summary>
      private IReadOnlyList<NodeTerminal> _terminals;
      /// <summary>
      /// Shared by XmlElementName and the parser factory attribute.
      /// </summary>
      private const string ElementName = "RealAndImaginaryToPolar";

   }
}
