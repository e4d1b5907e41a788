/*
 * A border node that stands in for an unsupported node on a structure's border, keeping persisted
 * counts that split its BorderNodeTerminals by position: the first OuterTerminalsCount are outer,
 * and the rest are inner, grouped InnerTerminalsPerDiagramCount to each nested diagram. When
 * parsed, it registers a post-parse fixup that aliases each terminal onto the structure or onto a
 * nested diagram. EnsureView and EnsureViewDirectional call ArrangeTerminals, which recomputes
 * roles and places hotspots from the docking side and each terminal's index. Relationship is read
 * from the first terminal's role, and that relationship in turn chooses how roles are assigned.
 * BuildDfirBorderNode forwards the counts, name and description to the DFIR placeholder.
 */
using System;
using System.Linq;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Placeholder for an unsupported VI scripting command.
	/// This node matches (and is described by) the PlaceholderTunnel element in VIXml.
	/// </summary>
	public class PlaceholderTunnel : NationalInstruments.SourceModel.BorderNode, NationalInstruments.Compiler.IDfirBuilderBorderNodeProvider 
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public PlaceholderTunnel() : base()
		{
			// These defaults match the default values registered with the property symbols at the
			// end of the class.
			OriginalNodeName = string.Empty;
			Description = string.Empty;
			NestedDiagramCount = 0;
			Direction = default(NationalInstruments.SourceModel.Direction);
			InnerTerminalsPerDiagramCount = 0;
			OuterTerminalsCount = 0;
		}

		/// <summary>
		/// Gets or sets the property value for the PropertySymbol "OriginalNodeName".
		/// </summary>
		public string OriginalNodeName { get;set; }

		/// <summary>
		/// Gets or sets the property value for the PropertySymbol "Description".
		/// </summary>
		public string Description { get;set; }

		/// <summary>
		/// Gets or sets the property value for the PropertySymbol "Direction".
		/// </summary>
		public NationalInstruments.SourceModel.Direction Direction { get;set; }

		/// <summary>
		/// Gets or sets the property value for the PropertySymbol "NestedDiagramCount".
		/// </summary>
		public int NestedDiagramCount { get;set; }

		/// <summary>
		/// Gets or sets the property value for the PropertySymbol "InnerTerminalsPerDiagramCount".
		/// </summary>
		public int InnerTerminalsPerDiagramCount { get;set; }

		/// <summary>
		/// Gets or sets the property value for the PropertySymbol "OuterTerminalsCount".
		/// </summary>
		public int OuterTerminalsCount { get;set; }

		/// <inheritdoc />
		public override System.Collections.Generic.IEnumerable<Element> ComponentsForGenerate(NationalInstruments.SourceModel.Persistence.ElementGenerationOptions options) => Components;

        /// <summary>
        /// Gets the default size for a placeholder tunnel.
        /// </summary>
        public override Core.SMSize DefaultSize
        {
            get
            {
                // Width is fixed at 13; height allows 10 units per terminal on the busier side,
                // e.g. 2 outer and 3 inner per diagram give 13 by 30, and both counts at 0 give a
                // height of 0.
                return new Core.SMSize(13f, 10 * Math.Max(this.OuterTerminalsCount, this.InnerTerminalsPerDiagramCount));
            }
        }

        /// <summary>
        /// Gets the element name of this SourceModel element to use during serialization.
        /// </summary>
        public override System.Xml.Linq.XName XmlElementName
        {
            get
            {
                return System.Xml.Linq.XName.Get("PlaceholderTunnel", "http://www.ni.com/LabVIEW.VI");
            }
        }

		/// <summary>
		/// Creates a new PlaceholderTunnel and initializes it from the element create info.
		/// Do not use this method to create new instances of PlaceholderTunnel. Instead, call the constructor and set individual properties.
		/// </summary>
		/// <param name="elementCreateInfo">Element create info to use to initialize the new PlaceholderTunnel.</param>
		/// <returns>A new instance of PlaceholderTunnel.</returns>
		[NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute("PlaceholderTunnel", "http://www.ni.com/LabVIEW.VI")]
		public static PlaceholderTunnel Create(IElementCreateInfo elementCreateInfo)
		{
			// Initialize must run after construction so that a parse registers the fixup below.
			var result = new PlaceholderTunnel();
			result.Initialize(elementCreateInfo);

			return result;
		}

        /// <inheritdoc />
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            // Aliasing is deferred only for parsed elements; an instance created any other way
            // gets no aliasing here.
            if (info.ForParse)
            {
                var postParseFixupRegistrar = info.FixupRegistrar;
                // The closure ignores its element and services arguments and runs
                // SetPlaceholderTunnel on this instance after the parse.
                postParseFixupRegistrar.RegisterPostParseFixup(this, (element, services) => SetPlaceholderTunnel(this));
            }
        }

        private static NestedDiagram FindDiagram(PlaceholderTunnel placeholderTunnel, BorderNodeTerminal terminal, string terminalIdentifier)
        {
            // Returns null when the tunnel has no owner or no structure, leaving the caller to
            // choose a diagram.
            if (placeholderTunnel.Owner == null || placeholderTunnel.Structure == null)
            {
                return null;
            }
            // TerminalIdentifiersMatchAliasParent is false in this class, so this branch runs only
            // for a derived type that returns true.
            if (placeholderTunnel.TerminalIdentifiersMatchAliasParent && !string.IsNullOrEmpty(terminalIdentifier))
            {
                var result = default(NestedDiagram);
                var identifier = Core.ContentId.Parse(terminalIdentifier);
                // The loop does not stop at a match, so the last diagram whose identifier equals
                // the parsed ContentId wins, and null results if none match.
                foreach (var diagram in placeholderTunnel.Structure.NestedDiagrams)
                {
                    if (diagram.Identifier == identifier)
                    {
                        result = diagram;
                    }
                }
                return result;
            }
            // Finds the first nested diagram that already lists this terminal, or null.
            return placeholderTunnel.Structure.NestedDiagrams.Where(d => d.Terminals.Contains(terminal)).FirstOrDefault();
        }

        /// <summary>
        /// Sets the relationship between a placeholder tunnel's terminals and diagrams
        /// based on its geometry.
        /// </summary>
        /// <param name="placeholderTunnel">The placeholder tunnel</param>
        protected static void SetPlaceholderTunnel(PlaceholderTunnel placeholderTunnel)
        {
            // Relationship reads the first terminal's role before any role is assigned below, so a
            // first terminal already marked Sibling sends the tunnel down the sibling branch.
            if (placeholderTunnel.Relationship == BorderNodeRelationship.DiagramInputOutputPair)
            {
                // Outer terminals are aliased on the structure itself, and a terminal already
                // listed there is not added twice.
                foreach (var terminal in placeholderTunnel.BorderNodeTerminals.Take(placeholderTunnel.OuterTerminalsCount))
                {
                    terminal.Role = BorderNodeTerminalRole.Outer;
                    if (!placeholderTunnel.Structure.Terminals.Contains(terminal))
                    {
                        placeholderTunnel.Structure.AddTerminalAlias(terminal);
                    }
                }

                // The remainder after the outer terminals is inner; Skip is lazy and is
                // re-evaluated for each diagram below.
                var innerTerminals = placeholderTunnel.BorderNodeTerminals.Skip(placeholderTunnel.OuterTerminalsCount);
                var index = 0;

                if (placeholderTunnel.Structure is NationalInstruments.VI.SourceModel.SequenceStructure)
                {
                    // The assert checks the count without stopping the code, and First throws when
                    // no nested diagram's bounds intersect the tunnel's bounds.
                    Core.Log.Assert(3848617778, placeholderTunnel.NestedDiagramCount == 1, "incorrect NestedDiagramCount on a SequenceStructure");
                    var diagram = placeholderTunnel.Structure.NestedDiagrams.First(d => d.Bounds.IntersectsWith(placeholderTunnel.Bounds));
                    // Only one group of InnerTerminalsPerDiagramCount inner terminals is aliased
                    // here; any further terminals keep their existing role and aliases.
                    foreach (var terminal in innerTerminals.Take(placeholderTunnel.InnerTerminalsPerDiagramCount))
                    {
                        terminal.Role = BorderNodeTerminalRole.Inner;
                        if (!diagram.Terminals.Contains(terminal))
                        {
                            diagram.AddTerminalAlias(terminal);
                        }
                    }
                }
                else
                {
                    // Groups go to diagrams in order, e.g. with 1 outer, 2 inner per diagram and 3
                    // diagrams, terminals 1-2 go to diagram 0, 3-4 to diagram 1 and 5-6 to diagram
                    // 2.
                    foreach (var diagram in placeholderTunnel.Structure.NestedDiagrams)
                    {
                        foreach (var terminal in innerTerminals.Skip(index).Take(placeholderTunnel.InnerTerminalsPerDiagramCount))
                        {
                            // A terminal already listed by some diagram stays with that diagram
                            // instead of the one whose turn it is.
                            var matchingDiagram = FindDiagram(placeholderTunnel, terminal, terminal.TerminalIdentifier);
                            var diag = matchingDiagram ?? diagram;
                            terminal.Role = BorderNodeTerminalRole.Inner;
                            if (!diag.Terminals.Contains(terminal))
                            {
                                diag.AddTerminalAlias(terminal);
                            }
                        }
                        // index advances by a full group even when fewer terminals remain, so
                        // later diagrams then receive none.
                        index += placeholderTunnel.InnerTerminalsPerDiagramCount;
                    }
                }
            }
            else
            {
                // In the sibling case every terminal is aliased onto a diagram, not onto the
                // structure.
                foreach (var terminal in placeholderTunnel.BorderNodeTerminals)
                {
                    var diagram = FindDiagram(placeholderTunnel, terminal, terminal.TerminalIdentifier);
                    if (diagram == null)
                    {
                        // Candidates are the nested diagrams whose bounds intersect the tunnel's
                        // bounds, ordered by diagram Index.
                        var innerdiagrams = placeholderTunnel.Structure.NestedDiagrams.Where(diagram => diagram.Bounds.IntersectsWith(placeholderTunnel.Bounds)).OrderBy(diagram => diagram.Index);
                        // Input terminals go to the first candidate and all other directions to
                        // the second; ElementAt throws if there are too few candidates.
                        diagram = terminal.Direction == NationalInstruments.SourceModel.Direction.Input ? innerdiagrams.ElementAt(0) : innerdiagrams.ElementAt(1);
                    }
                    if (!diagram.Terminals.Contains(terminal))
                    {
                        diagram.AddTerminalAlias(terminal);
                    }
                    // The role is set after aliasing, while in the pair branch outer terminals
                    // receive theirs before aliasing.
                    terminal.Role = BorderNodeTerminalRole.Sibling;
                }
            }
        }

		/// <inheritdoc />
		public NationalInstruments.Dfir.BorderNode BuildDfirBorderNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
		{
			// A sibling tunnel counts as an input and always reports Output; otherwise the
			// direction comes from the primary outer terminal.
			var isInput = Relationship == BorderNodeRelationship.ParentNode;
			var direction = isInput ? NationalInstruments.SourceModel.Direction.Output : PrimaryOuterTerminal.
				Direction;
			return NationalInstruments.Dfir.PlaceholderTunnel.Create(null, terminalInfo.TerminalInfos, OriginalNodeName,
				Description, direction, NestedDiagramCount, OuterTerminalsCount,
				InnerTerminalsPerDiagramCount, isInput);
		}
		/// <summary>
		/// Gets the border node's relationship to the structure's diagram or anything above (the structure). 
		/// </summary>
		public override NationalInstruments.SourceModel.BorderNodeRelationship Relationship
		{
            get
            {
                // With no terminals, or a first terminal in any role other than Sibling, the
                // tunnel reports DiagramInputOutputPair.
                var terminal = BorderNodeTerminals.FirstOrDefault();
                if (terminal != null && terminal.Role == BorderNodeTerminalRole.Sibling)
                {
                    return BorderNodeRelationship.ParentNode;
                }
                return BorderNodeRelationship.DiagramInputOutputPair;
            }
		}

		/// <summary>
		/// Gets the border node's multiplicity.
		/// </summary>
		public override NationalInstruments.SourceModel.BorderNodeMultiplicity Multiplicity
		{
			get
			{
				// The owner type alone decides the multiplicity: OnePerDiagram inside a
				// SequenceStructure, OnePerNode elsewhere.
				if (Owner is NationalInstruments.VI.SourceModel.SequenceStructure)
				{
					return NationalInstruments.SourceModel.BorderNodeMultiplicity.OnePerDiagram;
				}
				return NationalInstruments.SourceModel.BorderNodeMultiplicity.OnePerNode;
			}
		}

		/// <inheritdoc />
		public override bool TerminalIdentifiersMatchAliasParent
		{
			get
			{
				// Because this is false, FindDiagram matches terminals by diagram containment
				// rather than by parsing identifiers.
				return false;
			}
		}

		/// <inheritdoc />
		protected override void OnComponentInserted(Element component)
		{
            // Each border node terminal inserted as a component is marked Primary after the base
            // insertion runs.
            base.OnComponentInserted(component);
            var borderNodeTerminal = component as BorderNodeTerminal;
            if (borderNodeTerminal != null)
            {
                borderNodeTerminal.Primary = true;
            }
        }

		/// <summary>
		/// Gets the child elements that this element is containing.
		/// </summary>
		public override System.Collections.Generic.IEnumerable<Element> Components
		{
			get
			{
                // The collection is created on first access and reused afterward;
                // ComponentsForGenerate returns this same sequence.
                return _components ?? (_components = new OwnerComponentCollection(this));
			}
		}

		private OwnerComponentCollection _components;

		/// <summary>
		/// Applies the same positional split as SetPlaceholderTunnel but sets roles only, with no
		/// aliasing and no per-diagram limit on inner terminals.
		/// </summary>
		private void SetBorderNodeTerminalsRole()
		{
            // The first terminal's role drives Relationship, so once that terminal is Sibling
            // every terminal is reset to Sibling on each call.
            if (this.Relationship == BorderNodeRelationship.DiagramInputOutputPair)
            {
                foreach (var outerTerminal in BorderNodeTerminals.Take(OuterTerminalsCount))
                {
                    outerTerminal.Role = BorderNodeTerminalRole.Outer;
                }

                foreach (var innerTerminal in BorderNodeTerminals.Skip(OuterTerminalsCount))
                {
                    innerTerminal.Role = BorderNodeTerminalRole.Inner;
                }
            }
            else
            {
                foreach (var terminal in BorderNodeTerminals)
                {
                    terminal.Role = BorderNodeTerminalRole.Sibling;
                }
            }
		}

		/// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // Terminals are arranged after the base view update so the hotspots use the current
            // Width, Height and Docking.
            base.EnsureView(hints);
            ArrangeTerminals();
        }

        /// <inheritdoc />
        public override void EnsureViewDirectional(EnsureViewHints hints, Core.RectDifference oldBoundsMinusNewBounds)
        {
            // Terminal hotspots are recomputed after the base applies the bounds change.
            base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);
            ArrangeTerminals();
        }

        /// <summary>
        /// Defines a new set of hotspots for a border node's terminal inner and outer ends.
        /// </summary>
        protected override void ArrangeTerminals()
        {
            // Roles are recomputed before any terminal list is read, so the lists below follow the
            // current positional split.
            SetBorderNodeTerminalsRole();

            // Sibling terminals continue these counters: inputs after the primary inner terminals
            // and outputs after the outer terminals.
            int nextInnerTerminalIndex = 0;
            int nextOuterTerminalIndex = 0;

            foreach (var terminal in this.PrimaryInnerTerminals)
            {
                this.SetInnerTerminalGeometry(this.Docking, terminal, nextInnerTerminalIndex);
                ++nextInnerTerminalIndex;
            }

            foreach (var terminal in this.OuterTerminals)
            {
                this.SetOuterTerminalGeometry(this.Docking, terminal, nextOuterTerminalIndex);
                ++nextOuterTerminalIndex;
            }

            foreach (var terminal in this.SiblingTerminals)
            {
                if (terminal.Direction == NationalInstruments.SourceModel.Direction.Input)
                {
                    this.SetSiblingTerminalGeometry(this.Docking, terminal, nextInnerTerminalIndex);
                    ++nextInnerTerminalIndex;
                }
                else
                {
                    this.SetSiblingTerminalGeometry(this.Docking, terminal, nextOuterTerminalIndex);
                    ++nextOuterTerminalIndex;
                }
            }
        }

        private void SetOuterTerminalGeometry(BorderNodeDocking docking, BorderNodeTerminal terminal, int outerTerminalIndex)
        {
            // Hotspots sit at odd multiples of the large terminal vertical offset, so indexes 0, 1
            // and 2 give 1, 3 and 5 offsets and leave a gap between neighbours.
            int hotspotIndex = 1 + (outerTerminalIndex * 2);

            // Outer ends sit on the docking edge: x = 0 or Width for Left or Right, y = 0 or
            // Height for Top or Bottom; any other docking value leaves the hotspot unchanged.
            switch (docking)
            {
                case BorderNodeDocking.Left:
                    terminal.Hotspot = new Core.SMPoint(0, NationalInstruments.SourceModel.TerminalHotspots.HotspotVerticalOffsetForTerminalSize(NationalInstruments.SourceModel.TerminalSize.Large) * hotspotIndex);
                    break;
                case BorderNodeDocking.Top:
                    terminal.Hotspot = new Core.SMPoint(NationalInstruments.SourceModel.TerminalHotspots.HotspotVerticalOffsetForTerminalSize(NationalInstruments.SourceModel.TerminalSize.Large) * hotspotIndex, 0);
                    break;
                case BorderNodeDocking.Right:
                    terminal.Hotspot = new Core.SMPoint(this.Width, NationalInstruments.SourceModel.TerminalHotspots.HotspotVerticalOffsetForTerminalSize(NationalInstruments.SourceModel.TerminalSize.Large) * hotspotIndex);
                    break;
                case BorderNodeDocking.Bottom:
                    terminal.Hotspot = new Core.SMPoint(NationalInstruments.SourceModel.TerminalHotspots.HotspotVerticalOffsetForTerminalSize(NationalInstruments.SourceModel.TerminalSize.Large) * hotspotIndex, this.Height);
                    break;
            }
        }

        private void SetInnerTerminalGeometry(BorderNodeDocking docking, BorderNodeTerminal terminal, int innerTerminalIndex)
        {
            // The modulo restarts numbering for each diagram's group, e.g. with 2 per diagram,
            // indexes 0 to 3 give 1, 3, 1, 3; a count of 0 with any primary inner terminal throws
            // DivideByZeroException.
            int hotspotIndex = 1 + (innerTerminalIndex % this.InnerTerminalsPerDiagramCount) * 2;
            // inner terminals are on the outside of the border node affinity is the opposite of the Docking
            switch (docking)
            {
                // Each case mirrors the outer placement, using the edge opposite the docking side.
                case BorderNodeDocking.Left:
                    terminal.Hotspot = new Core.SMPoint(this.Width, NationalInstruments.SourceModel.TerminalHotspots.HotspotVerticalOffsetForTerminalSize(NationalInstruments.SourceModel.TerminalSize.Large) * hotspotIndex);
                    break;
                case BorderNodeDocking.Top:
                    terminal.Hotspot = new Core.SMPoint(NationalInstruments.SourceModel.TerminalHotspots.HotspotVerticalOffsetForTerminalSize(NationalInstruments.SourceModel.TerminalSize.Large) * hotspotIndex, this.Height);
                    break;
                case BorderNodeDocking.Right:
                    terminal.Hotspot = new Core.SMPoint(0, NationalInstruments.SourceModel.TerminalHotspots.HotspotVerticalOffsetForTerminalSize(NationalInstruments.SourceModel.TerminalSize.Large) * hotspotIndex);
                    break;
                case BorderNodeDocking.Bottom:
                    terminal.Hotspot = new Core.SMPoint(NationalInstruments.SourceModel.TerminalHotspots.HotspotVerticalOffsetForTerminalSize(NationalInstruments.SourceModel.TerminalSize.Large) * hotspotIndex, 0);
                    break;
            }
        }

        private void SetSiblingTerminalGeometry(BorderNodeDocking docking, BorderNodeTerminal terminal, int siblingTerminalIndex)
        {
            // Sibling terminals get the same odd-multiple spacing as outer terminals.
            int hotspotIndex = 1 + (siblingTerminalIndex * 2);
            // Only LeftAndRight docking places siblings, with inputs at x = 0 and outputs at x =
            // Width; other dockings and directions leave the hotspot unchanged.
            if (docking == BorderNodeDocking.LeftAndRight)
            {
                if (terminal.Direction == NationalInstruments.SourceModel.Direction.Input)
                {
                    terminal.Hotspot = new Core.SMPoint(0, NationalInstruments.SourceModel.TerminalHotspots.HotspotVerticalOffsetForTerminalSize(NationalInstruments.SourceModel.TerminalSize.Large) * hotspotIndex);
                }
                else if (terminal.Direction == NationalInstruments.SourceModel.Direction.Output)
                {
                    terminal.Hotspot = new Core.SMPoint(this.Width, NationalInstruments.SourceModel.TerminalHotspots.HotspotVerticalOffsetForTerminalSize(NationalInstruments.SourceModel.TerminalSize.Large) * hotspotIndex);
                }
            }
        }

        /// <summary>
        /// Static PropertySymbol for the OriginalNodeName property holding the original function name.
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol OriginalNodePropertySymbol =
            Element.ExposeStaticProperty<NationalInstruments.SourceModel.PlaceholderTunnel>("OriginalNodeName",
                obj => obj.OriginalNodeName,
                (obj, value) => obj.OriginalNodeName = (string)value,
                NationalInstruments.SourceModel.Persistence.PropertySerializers.StringSerializer,
                string.Empty);

        /// <summary>
        /// Static PropertySymbol for the Description property.
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol DescriptionPropertySymbol =
            Element.ExposeStaticProperty<NationalInstruments.SourceModel.PlaceholderTunnel>("Description",
                obj => obj.Description,
                (obj, value) => obj.Description = (string)value,
                NationalInstruments.SourceModel.Persistence.PropertySerializers.StringSerializer,
                string.Empty);

        /// <summary>
        /// Static PropertySymbol for the NestedDiagramCount property.
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol NestedDiagramCountPropertySymbol =
            Element.ExposeStaticProperty<NationalInstruments.SourceModel.PlaceholderTunnel>("NestedDiagramCount",
                obj => obj.NestedDiagramCount,
                (obj, value) => obj.NestedDiagramCount = (int)value,
                NationalInstruments.SourceModel.Persistence.PropertySerializers.IntegerSerializer,
                0);

        /// <summary>
        /// Static PropertySymbol for the Direction property.
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol DirectionPropertySymbol =
            Element.ExposeStaticProperty<NationalInstruments.SourceModel.PlaceholderTunnel>("Direction",
                obj => obj.Direction,
                (obj, value) => obj.Direction = (NationalInstruments.SourceModel.Direction)value,
                NationalInstruments.SourceModel.Persistence.PropertySerializers.CreateEnumSerializer<NationalInstruments.SourceModel.Direction>(),
                default(NationalInstruments.SourceModel.Direction));

        /// <summary>
        /// Static PropertySymbol for the InnerTerminalsPerDiagramCount property.
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol InnerTerminalsPerDiagramCountPropertySymbol =
            Element.ExposeStaticProperty<NationalInstruments.SourceModel.PlaceholderTunnel>("InnerTerminalsPerDiagramCount",
                obj => obj.InnerTerminalsPerDiagramCount,
                (obj, value) => obj.InnerTerminalsPerDiagramCount = (int)value,
                NationalInstruments.SourceModel.Persistence.PropertySerializers.IntegerSerializer,
                0);

        /// <summary>
        /// Static PropertySymbol for the OuterTerminalsCount property.
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol OuterTerminalsCountPropertySymbol =
            Element.ExposeStaticProperty<NationalInstruments.SourceModel.PlaceholderTunnel>("OuterTerminalsCount",
                obj => obj.OuterTerminalsCount,
                (obj, value) => obj.OuterTerminalsCount = (int)value,
                NationalInstruments.SourceModel.Persistence.PropertySerializers.IntegerSerializer,
                0);
	}
}
