using NationalInstruments.SourceModel;
using System;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
   /// <summary>
   /// Polar-to-rectangular node with two configurable double outputs, y and x, and two double
   /// inputs, theta and r.
   /// </summary>
   public class PolarToRealAndImaginary : ConfigurablePrimitive
   {
      /// <summary>
      /// Xml element tag.
      /// </summary>
      public const string ElementName = "PolarToRealAndImaginary";

      /// <summary>
      /// Not readonly, because AddParsedComponent replaces output slots 0 and 1 after construction.
      /// </summary>
      private FourItemEnumerable<Element> _terminals;

      /// <summary>
      /// Constructor.
      /// </summary>
      protected PolarToRealAndImaginary()
      {
         _terminals.Item0 = new ConfigurableTerminal(Direction.Output, PFTypes.Double, "y");
         _terminals.Item1 = new ConfigurableTerminal(Direction.Output, PFTypes.Double, "x");
         _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.Double, "theta");
         _terminals.Item3 = new NodeTerminal(Direction.Input, PFTypes.Double, "r");

         SetIconViewGeometry();
      }

      #region Element members

      /// <summary>
      /// Collection of components for the <see cref="PolarToRealAndImaginary"/>'.
      /// </summary>
      public override IEnumerable<Element> Components { get { return _terminals; } }

      /// <summary>
      /// Xml element name.
      /// </summary>
      public override XName XmlElementName { get { return XName.Get( ElementName, VINamespaces.LabVIEW_VI); } }

      /// <summary>
      /// Adds a component which has been parsed.
      /// </summary>
      /// <param name="component">The Component to add.</param>
      protected override void AddParsedComponent(Element component)
      {
         ConfigurableTerminal terminal = component as ConfigurableTerminal;
         if (terminal != null)
         {
            // Each output slot is checked on its own, so a parsed terminal replaces whichever slot
            // has its identifier; there is no early return.
            if (((NodeTerminal)_terminals.Item0).TerminalIdentifier == terminal.TerminalIdentifier)
            {
               _terminals.Item0 = terminal;
               OnComponentInserted(_terminals.Item0);
            }
            // If slots 0 and 1 shared an identifier, one parsed terminal would fill both.
            if (((NodeTerminal)_terminals.Item1).TerminalIdentifier == terminal.TerminalIdentifier)
            {
               _terminals.Item1 = terminal;
               OnComponentInserted(_terminals.Item1);
            }
         }
      }
      #endregion

      #region IPrimitive Members

      /// <summary>
      /// Primitive kind.
      /// </summary>
      public override PrimitiveKind Kind { get { return PrimitiveKind.PolarToRealAndImaginary; } }

      /// <summary>
      /// Factory method frequently used by SourceModel persistence population.  Identified by <see cref="XmlParserFactoryMethodAttribute"/>.
      /// </summary>
      /// <param name="elementCreateInfo">An <see cref="IElementCreateInfo"/> that provides access to the creation info.</param>
      /// <returns>A <see cref="PolarToRealAndImaginary"/>.</returns>
      [XmlParserFactoryMethod( ElementName, VINamespaces.LabVIEW_VI)]
      public static PolarToRealAndImaginary Create(IElementCreateInfo elementCreateInfo)
      {
         var primitive = new PolarToRealAndImaginary();
         primitive.Init(elementCreateInfo);
         return primitive;
      }

      /// <summary>
      /// Ensures that the view is created.
      /// </summary>
      /// <param name="hints">Hints that indicate what action to take.</param>
      public override void EnsureView(EnsureViewHints hints)
      {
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

         // Outputs sit on the right edge with x above y; inputs sit on the left edge with r above
         // theta.
         terminals[0].Hotspot = new Core.SMPoint(30, 20);  // output y
         terminals[1].Hotspot = new Core.SMPoint(30, 5);  // output x
         terminals[2].Hotspot = new Core.SMPoint(0, 20);  // input theta
         terminals[3].Hotspot = new Core.SMPoint(0, 5);   // input r
      }

      /// <summary>
      /// Both outputs report the same capability, whatever terminal is passed.
      /// </summary>
      public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
      {
         return ConfigurableTerminalCapabilities.ScaledSine;
      }

      /// <summary>
      /// Returns the terminals that the specified terminal is related to by saturation function.
      /// </summary>
      /// <param name="terminal">The terminal that is being inquired about.</param>
      /// <returns>A collection of terminals.</returns>
      public override IEnumerable<Terminal> RelatedInputTerminals(IConfigurableTerminal terminal)
      {
         // Returns r then theta, in that order; a name with no matching input yields null in the
         // sequence rather than being skipped.
         return "r,theta".Split(',').Select(name => this.InputTerminals.FirstOrDefault(x => x.TerminalIdentifier.Equals(name)));
      }
   }

   #endregion
}
