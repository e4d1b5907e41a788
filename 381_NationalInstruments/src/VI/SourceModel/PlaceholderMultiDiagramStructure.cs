using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A structure with many diagrams
    /// </summary>
    public class PlaceholderMultiDiagramStructure : StackedStructure, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Post parse fixup name for terminal inserts
        /// </summary>
        public const string PlaceholderMultiDiagramStructurePostParseFixupName = "SetupPlaceholderMultiDiagramStructure";

        /// <summary>
        /// XML element name
        /// </summary>
        private const string ElementName = "PlaceholderMultiDiagramStructure";

        /// <summary>
        /// Post parse fixup method to ensure tunnel UI is synced with the model because it doesn't serialize out
        /// </summary>
        /// <param name="placeholderMultiDiagramStructure">The PlaceholderMultiDiagramStructure to fix up</param>
        private static void SetupPlaceholderMultiDiagramStructure(PlaceholderMultiDiagramStructure placeholderMultiDiagramStructure)
        {
            // All Tunnels for a structure generally show up on the same point so to automatically set up the terminals within it we just
            // match up the order of terminals with the order of diagrams within the structure
            placeholderMultiDiagramStructure.EnsureView(EnsureViewHints.Minimum | EnsureViewHints.Layout | EnsureViewHints.Connectables);
            // The list is copied first so the loop does not walk BorderNodes directly while it
            // adds terminal aliases.
            foreach (PlaceholderTunnel placeholderTunnel in placeholderMultiDiagramStructure.BorderNodes.OfType<PlaceholderTunnel>().ToList())
            {
                // For a placeholderTunnel attached to a structure, there should be 1 more terminal than diagrams attached to it
                if (placeholderTunnel.Terminals.Count() == placeholderMultiDiagramStructure.NestedDiagrams.Count() + 1)
                {
                    // Handle the inner terminal of the structure first
                    var innerTerminal = placeholderTunnel.BorderNodeTerminals.First();
                    // The first terminal is taken as the structure's own terminal and the rest as
                    // one per diagram, in diagram order.
                    innerTerminal.Primary = true;
                    innerTerminal.Role = BorderNodeTerminalRole.InnerTerminal;
                    if (!placeholderMultiDiagramStructure.Terminals.Contains(innerTerminal))
                    {
                        placeholderMultiDiagramStructure.AddTerminalAlias(innerTerminal);
                    }

                    // Now handle the Inner Terminals of the Diagrams
                    var innerTerminals = placeholderTunnel.BorderNodeTerminals.GetEnumerator();
                    // Skips the first terminal, which was already handled above.
                    innerTerminals.MoveNext();
                    var diagrams = placeholderMultiDiagramStructure.NestedDiagrams.GetEnumerator();
                    // Pairs each remaining terminal with the next diagram; with the count check
                    // above, this gives exactly one terminal per diagram.
                    while (innerTerminals.MoveNext() && diagrams.MoveNext())
                    {
                        innerTerminals.Current.Primary = true;
                        innerTerminals.Current.Role = BorderNodeTerminalRole.InnerMultiTerminal;
                        if (!diagrams.Current.Terminals.Contains(innerTerminals.Current))
                        {
                            // The alias is added only if missing, so running the fixup twice does
                            // not add duplicates.
                            diagrams.Current.AddTerminalAlias(innerTerminals.Current);
                        }
                    }
                }
                else
                {
                    // A tunnel whose terminal count is not diagrams + 1 cannot be matched up, so
                    // parsing fails with this structure's Identifier. For example, 3 diagrams need
                    // exactly 4 terminals.
                    throw new InvalidParseException($"Attempting to setup tunnels on {nameof(PlaceholderMultiDiagramStructure)} ID={placeholderMultiDiagramStructure.Identifier} "
                        + $"at post-parse fixup, {nameof(PlaceholderMultiDiagramStructure)} has malformed tunnel without enough terminals.");
                }

                // Each tunnel's view is refreshed once its terminals have their roles and aliases.
                placeholderTunnel.EnsureView(EnsureViewHints.Minimum | EnsureViewHints.Layout | EnsureViewHints.Connectables);
            }
        }

        /// <see cref="Element.XmlElementName" />
        public override XName XmlElementName => XName.Get(ElementName, XmlNamespace);

        /// <summary>
        /// Parses the xml into a new PlaceholderMultiDiagramStructure.
        /// </summary>
        /// <param name="elementCreateInfo">The information used to create the Element.</param>
        /// <returns>The new PlaceholderMultiDiagramStructure.</returns>
        [XmlParserFactoryMethod(ElementName, XmlNamespace)]
        public static PlaceholderMultiDiagramStructure Create(IElementCreateInfo elementCreateInfo)
        {
            // Factory used by the XML parser for this element name.
            PlaceholderMultiDiagramStructure placeholderMultiDiagramStructure = new PlaceholderMultiDiagramStructure();
            placeholderMultiDiagramStructure.Init(elementCreateInfo);
            return placeholderMultiDiagramStructure;
        }

        /// <see cref="Element.Init" />
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // The tunnel fixup is registered only when parsing, since tunnel terminal roles are
            // not saved to XML. A structure created new does not get it.
            if (info.ForParse)
            {
                info.FixupRegistrar.RegisterPostParseFixup(this, (element, services) => SetupPlaceholderMultiDiagramStructure(this), PlaceholderMultiDiagramStructurePostParseFixupName);
            }
        }

        /// <summary>
        /// Creates a new PlaceholderMultiDiagramStructure.
        /// </summary>
        /// <returns>The newly created structure.</returns>
        public static PlaceholderMultiDiagramStructure Create()
        {
            // Builds a new structure through the same Create path, using new-element create info.
            PlaceholderMultiDiagramStructure placeholderMultiDiagramStructure = Create(ElementCreateInfo.ForNew);
            return placeholderMultiDiagramStructure;
        }

        /// <summary>
        /// Gets and Sets the NestedDiagram count.
        /// </summary>
        public uint NestedDiagramCount { get; set; }

        /// <summary>
        /// Gets and Sets the original node name.
        /// </summary>
        public string OriginalNodeName { get; set; }

        /// <summary>
        /// Gets and Sets the additinoanl message.
        /// </summary>
        public string AdditionalMessage { get; set; }

        /// <summary>
        /// Creates a new PlaceholderDiagram for this structure.
        /// </summary>
        /// <returns>The newly created PlaceholderDiagram.</returns>
        public override NestedDiagram CreateNestedDiagram()
        {
            // New diagrams are always PlaceholderDiagram, which the cast in
            // SelectedPlaceholderDiagram relies on.
            return PlaceholderDiagram.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>
        /// Default constructor; only for the factory.
        /// </summary>
        /// <remarks>Even though this is a protected constructor for use only by the factory, there are some members
        /// (notably methods used by the persistence framework - like GetReadablePropertyNames) that expect
        /// a parameterless constructor to be available.</remarks>
        protected PlaceholderMultiDiagramStructure()
        {
        }

        /// <summary>
        /// Publicly visible property symbol for AutoGrow.
        /// </summary>
        public static readonly PropertySymbol AutoGrowPropertySymbol = ExposeAutoGrowProperty<PlaceholderMultiDiagramStructure>(true);

        /// <summary>
        /// Gets or sets the selected Diagram.
        /// </summary>
        public PlaceholderDiagram SelectedPlaceholderDiagram
        {
            get
            {
                // The cast throws if the selected diagram is some other NestedDiagram type.
                return (PlaceholderDiagram)SelectedDiagram;
            }

            set
            {
                SelectedDiagram = value;
            }
        }

        /// <summary>
        /// Get a guide for use when locating a new border node
        /// </summary>
        /// <param name="borderNode">the border node</param>
        /// <returns>Return the guide</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public override IBorderNodeGuide GetGuide(BorderNode borderNode)
        {
            SMPoint maxValues = GetMaxXYForBorderNode(this, borderNode);
            // The guide rectangle starts at 0,0 and grows by the border node's size plus the
            // bottom and right border thickness. For example, max Y 40, node height 10 and bottom
            // border 4 give a top edge of 54.
            float borderNodeRectTop = maxValues.Y + borderNode.Height + OuterBorderThickness.Bottom;
            float borderNodeRectRight = maxValues.X + borderNode.Width + OuterBorderThickness.Right;

            return new RectangleBorderNodeGuide(
                new SMRect(0.0f, 0.0f, borderNodeRectRight, borderNodeRectTop),
                RectangleSides.All,
                BorderNodeDocking.OutsideCenter,
                OuterBorderThickness,
                GetAvoidRects(borderNode)) { EdgeOverflow = 4.0f };
        }

        /// <see cref="IDfirBuilderNodeProvider.BuildDfirNode"/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Unlike the multi-frame structure, this passes the stored NestedDiagramCount and not
            // a fixed 1.
            return NationalInstruments.Dfir.PlaceholderStructure.Create(null, NestedDiagramCount, OriginalNodeName, AdditionalMessage);
        }

        /// <summary>
        /// Makes the default border node for a wire that crosses the structure.
        /// </summary>
        /// <param name="startDiagram">The diagram where the wire starts.</param>
        /// <param name="endDiagram">The diagram where the wire ends.</param>
        /// <param name="wire">The wire.</param>
        /// <param name="intersection">The structure intersection.</param>
        /// <returns>The new border node.</returns>
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly")]
        public override BorderNode MakeDefaultBorderNode(Diagram startDiagram, Diagram endDiagram, Wire wire, StructureIntersection intersection)
        {
            // The checks use RelatedDiagrams, not the start and end diagram arguments.
            if (RelatedDiagrams.Distinct().Count() != RelatedDiagrams.Count())
            {
                throw new ArgumentException("all diagrams in the enumeration must be distinct");
            }

            // A diagram that is not nested, or not a NestedDiagram at all, counts as outer.
            IEnumerable<Diagram> outerDiagrams = RelatedDiagrams.Where(d => !NestedDiagrams.Contains(d as NestedDiagram));
            IEnumerable<Diagram> innerDiagrams = RelatedDiagrams.Where(d => NestedDiagrams.Contains(d as NestedDiagram));

            // A tunnel can reach at most one outside diagram.
            if (outerDiagrams.Count() > 1)
            {
                throw new ArgumentException("there cannot be more than 1 outer diagram");
            }

            var tunnel = new PlaceholderTunnel();
            AddBorderNode(tunnel);

            // With an outer diagram, the tunnel gets one outer terminal plus one inner terminal
            // per inner diagram. Without one, every inner diagram gets a sibling terminal and the
            // counts are left unchanged.
            if (outerDiagrams.Count() == 1)
            {
                tunnel.MakePrimaryOuterTerminal(this);
                foreach (Diagram nestedDiagram in innerDiagrams)
                {
                    tunnel.MakePrimaryInnerTerminal(nestedDiagram as NestedDiagram);
                }

                tunnel.OuterTerminalsCount++;
                tunnel.InnerTerminalsPerDiagramCount++;
                // The count is set rather than incremented, so it matches the inner terminals made
                // just above.
                tunnel.NestedDiagramCount = innerDiagrams.Count();
            }
            else
            {
                foreach (Diagram nestedDiagram in innerDiagrams)
                {
                    tunnel.MakePrimarySiblingTerminal(nestedDiagram as NestedDiagram);
                }
            }

            return tunnel;
        }

        /// <summary>
        /// Ensures that the current view is consistent.  See EnsureViewHints for more details.
        /// </summary>
        /// <param name="hints">Allows optimization by controlling what needs to be ensured.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // The bounds must be current before the nested diagrams are sized from them.
            CoreEnsureView(); // Call first because we rely on the bounds being correct

            // Ensure the nested diagram bounds
            foreach (NestedDiagram nestedDiagram in NestedDiagrams)
            {
                Diagram diag = nestedDiagram;
                // Every nested diagram fills the same area inside the border. For example, width
                // 100 with left and right borders of 5 gives a diagram width of 90.
                diag.Left = OuterBorderThickness.Left;
                diag.Top = OuterBorderThickness.Top;
                diag.Width = Width - (OuterBorderThickness.Left + OuterBorderThickness.Right);
                diag.Height = Height - (OuterBorderThickness.Top + OuterBorderThickness.Bottom);
            }

            // When there is no currently selected diagram but there are diagrams, pick the first one.
            if (SelectedDiagram == null)
            {
                if (NestedDiagrams.Any())
                {
                    // Only fills in a missing selection; an existing selection is kept, and
                    // nothing is selected when there are no diagrams.
                    SelectedDiagram = NestedDiagrams.ElementAt(0);
                }
            }
        }

        /// <summary>
        /// Ensures that the current view is consistent.
        /// </summary>
        /// <remarks>This method can be called from derived classes when overriding <see cref="Connectable.EnsureView()"/>.</remarks>
        protected void CoreEnsureView()
        {
            // The hints parameter of EnsureView does not reach here; this always uses the same
            // fixed set of hints.
            base.EnsureView(EnsureViewHints.Minimum | EnsureViewHints.Connectables | EnsureViewHints.Layout); // Make sure Bounds have reasonable values
        }

        /// <summary>
        /// Check the model.
        /// </summary>
        /// <param name="context">The validation context.</param>
        /// <returns>True if there are no model problems</returns>
        public override bool CheckModel(ValidationContext context)
        {
            // A structure with no diagrams is never valid.
            context.Assert(NestedDiagrams.Any(), "Must have at least one diagram.");
            return base.CheckModel(context);
        }

        /// <summary>
        /// Adds a diagram to this structure
        /// </summary>
        /// <param name="placeholderDiagram">The diagram to add</param>
        public void AddDiagram(PlaceholderDiagram placeholderDiagram)
        {
            // Bounds are set before the diagram is added, so it never appears at the 0,0 corner.
            UpdateBoundsForNewDiagram(placeholderDiagram);
            AddComponent(placeholderDiagram);
        }

        /// <summary>
        /// Adds a diagram into the structure at a given index
        /// </summary>
        /// <param name="index">The index at which the diagram should be inserted</param>
        /// <param name="placeholderDiagram">The diagram to insert, at the given index</param>
        public void InsertDiagram(int index, PlaceholderDiagram placeholderDiagram)
        {
            UpdateBoundsForNewDiagram(placeholderDiagram);
            ComponentsForModify.InsertTyped(index, placeholderDiagram);
        }

        /// <summary>
        /// Updates the bounds of a new placeholderDiagram.  We will set their bounds to reasonable values based on a diagram we already have
        /// or base it off whatever our EnsureView would have set our bounds to.
        /// </summary>
        /// <param name="placeholderDiagram">The placeholderDiagram to update</param>
        /// <remarks>This code was pulled out of AddDiagram because it would add diagram wires in the 0,0 corner which caused a lot of odd behavior with
        /// bonding tunnels and other things like the mouse pointer being in a weird place</remarks>
        protected void UpdateBoundsForNewDiagram(PlaceholderDiagram placeholderDiagram)
        {
            // If we already have a diagram, copy its bounds just to default the new bounds to something reasonable
            NestedDiagram aDiag = NestedDiagrams.FirstOrDefault();
            if (aDiag != null)
            {
                // Copies the first existing diagram's bounds; EnsureView is then not run.
                placeholderDiagram.Bounds = aDiag.Bounds;
                return;
            }

            // Otherwise, update the EnsureView to set the bounds to something reasonable
            EnsureView(EnsureViewHints.Minimum | EnsureViewHints.Connectables | EnsureViewHints.Layout);
        }

        /// <summary>
        /// Publicly visible property symbol for the original node name
        /// </summary>
        public static readonly PropertySymbol OriginalNodePropertySymbol = Element.ExposeStaticProperty<PlaceholderMultiDiagramStructure>(
           "OriginalNodeName",
           obj => obj.OriginalNodeName,
           (obj, value) => obj.OriginalNodeName = (string)value,
           PropertySerializers.StringSerializer,
           string.Empty);

        /// <summary>
        /// Publicly visible property symbol for the Additional Message
        /// </summary>
        public static readonly PropertySymbol AdditionalMessagePropertySymbol = Element.ExposeStaticProperty<PlaceholderMultiDiagramStructure>(
          "AdditionalMessage",
          obj => obj.AdditionalMessage,
          (obj, value) => obj.AdditionalMessage = (string)value,
          PropertySerializers.StringSerializer,
          string.Empty);

        /// <summary>
        /// Publicly visible property symbol for the NestedDiagram Count
        /// </summary>
        public static readonly PropertySymbol NestedDiagramCountPropertySymbol = Element.ExposeStaticProperty<PlaceholderMultiDiagramStructure>(
         "NestedDiagramCount",
         obj => obj.NestedDiagramCount,
         (obj, value) => obj.NestedDiagramCount = (uint)value,
         PropertySerializers.UnsignedIntegerSerializer,
         0);
    }
}
