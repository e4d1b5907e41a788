using NationalInstruments.SourceModel;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
   /// <summary>
   /// Conjugate node whose output is a configurable terminal, so it can be replaced when parsing
   /// and reports negation as its capability.
   /// </summary>
   [ExportOverloadInformation("NI:ComplexConjugate")]
   public class ComplexConjugate : ConfigurablePrimitive
   {
      /// <summary>
      /// Xml element tag.
      /// </summary>
      public const string ElementName = "ComplexConjugate";

      /// <summary>
      /// Not readonly, because AddParsedComponent swaps in the parsed output terminal after
      /// construction.
      /// </summary>
      private TwoItemEnumerable<Element> _terminals;

      /// <summary>
      /// Constructor.
      /// </summary>
      protected ComplexConjugate()
      {
         // Slot 0 must stay the configurable output, since AddParsedComponent only matches and
         // replaces slot 0.
         _terminals.Item0 = new ConfigurableTerminal(Direction.Output, PFTypes.ComplexDouble, "x - iy");
         _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.ComplexDouble, "x + iy");

         SetIconViewGeometry();
      }

      #region Element members

      /// <summary>
      /// Collection of components for the <see cref="ComplexConjugate"/>'.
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
         // Only configurable terminals are considered; any other parsed component, including the
         // input terminal, is ignored here.
         ConfigurableTerminal terminal = component as ConfigurableTerminal;
         if (terminal != null)
         {
            // The parsed terminal replaces the default output only when the identifiers match,
            // keeping the slot's identity.
            if (((NodeTerminal)_terminals.Item0).TerminalIdentifier == terminal.TerminalIdentifier)
            {
               _terminals.Item0 = terminal;
               // Inserted notification is raised for the replacing terminal so listeners see the
               // parsed instance.
               OnComponentInserted(_terminals.Item0);
               return;
            }
         }
      }
      #endregion

      #region IPrimitive Members

      /// <summary>
      /// Primitive kind.
      /// </summary>
      public override PrimitiveKind Kind { get { return PrimitiveKind.ComplexConjugate; } }

      /// <summary>
      /// Factory method frequently used by SourceModel persistence population.  Identified by <see cref="XmlParserFactoryMethodAttribute"/>.
      /// </summary>
      /// <param name="elementCreateInfo">An <see cref="IElementCreateInfo"/> that provides access to the creation info.</param>
      /// <returns>A <see cref="ComplexConjugate"/>.</returns>
      [XmlParserFactoryMethod( ElementName, VINamespaces.LabVIEW_VI)]
      public static ComplexConjugate Create(IElementCreateInfo elementCreateInfo)
      {
         var primitive = new ComplexConjugate();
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

         // The cast works for slot 0 because ConfigurableTerminal is used wherever NodeTerminal is
         // expected in this class.
         var terminals = _terminals.OfType<NodeTerminal>().ToArray();

         terminals[0].Hotspot = new Core.SMPoint(30, 15);  // output x - iy
         terminals[1].Hotspot = new Core.SMPoint(0, 15);  // input x + iy
      }

      /// <summary>
      /// Every configurable terminal on this node reports the same capability, whatever the
      /// argument.
      /// </summary>
      public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
      {
         return ConfigurableTerminalCapabilities.Negate;
      }
   }

   #endregion
}
