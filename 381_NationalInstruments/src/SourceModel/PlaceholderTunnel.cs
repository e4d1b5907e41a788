using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// This class behaves slightly differently than a subclass of BorderNode, which would be the obvious implementation.
    /// First, it masquerades as the structure that precedes it in the xml file.
    /// Second, the builder creates a structure instead of a border node.
    /// Third, it does not "own" or "hold" its border node terminals, but instead puts them in the structure.
    /// Fourth, after it parses it discards the structure it has become and becomes a border node.
    /// </summary>
    public class PlaceholderTunnel : BorderNode, NationalInstruments.Compiler.IDfirBuilderBorderNodeProvider
    {
#region "Set of properties moved from LVStructure"

        // LabVIEW-specific properties attached to the elements above to represent LabVIEW specific semantics
        public static readonly PropertySymbol OriginalNodePropertySymbol =
            ExposeStaticProperty<PlaceholderTunnel>("OriginalNodeName", p => p.OriginalNodeName, (p, v) => p.OriginalNodeName = (string)v, PropertySerializers.StringSerializer, string.Empty);

        public static readonly PropertySymbol DescriptionPropertySymbol =
            ExposeStaticProperty<PlaceholderTunnel>("Description", p => p.Description, (p, v) => p.Description = (string)v, PropertySerializers.StringSerializer, string.Empty);

        public static readonly PropertySymbol NestedDiagramCountPropertySymbol =
            ExposeStaticProperty<PlaceholderTunnel>("NestedDiagramCount", p => p.NestedDiagramCount, (p, v) => p.NestedDiagramCount = (int)v, PropertySerializers.IntegerSerializer, 0);

        public static readonly PropertySymbol DirectionPropertySymbol =
            ExposeStaticProperty<PlaceholderTunnel>("Direction", p => p.Direction, (p, v) => p.Direction = (Direction)v, PropertySerializers.CreateEnumSerializer<Direction>(), Direction.Unset);

        public static readonly PropertySymbol InnerTerminalsPerDiagramCountPropertySymbol =
            ExposeStaticProperty<PlaceholderTunnel>("InnerTerminalsPerDiagramCount", p => p.InnerTerminalsPerDiagramCount, (p, v) => p.InnerTerminalsPerDiagramCount = (int)v, PropertySerializers.IntegerSerializer, 0);

        public static readonly PropertySymbol OuterTerminalsCountPropertySymbol =
            ExposeStaticProperty<PlaceholderTunnel>("OuterTerminalsCount", p => p.OuterTerminalsCount, (p, v) => p.OuterTerminalsCount = (int)v, PropertySerializers.IntegerSerializer, 0);

        #endregion

        /// <summary>
        /// Creates a Placeholder Tunnel
        /// </summary>
        public PlaceholderTunnel() : base()
        {
            OriginalNodeName = string.Empty;
            Description = string.Empty;
            NestedDiagramCount = 0;
            Direction = Direction.Unset;
            InnerTerminalsPerDiagramCount = 0;
            OuterTerminalsCount = 0;
        }

        public string OriginalNodeName { get; set; }


        /// <summary>
        /// Node Description
        /// </summary>
        public string Description { get; set; }

        //The direction -- is only meaningful on BorderNodes that have exactly
        //1 border node terminal
        public Direction Direction { get; set; }

        //The # of diagrams made to hold the content of a structure
        public int NestedDiagramCount { get; set; }

        //# of inner terminals per diagram -- only meaningful on structure
        //containing more than one diagram.  Allows diagrams to line up
        public int InnerTerminalsPerDiagramCount { get; set; }

        //# of outer terminals.  This is the count of preceding inner terminals
        //that are on the outside edge of all nested diagrams.
        public int OuterTerminalsCount { get; set; }

        /// <summary>
        /// The bounds to use when the ensureview operator is applied to this border node.
        /// </summary>
        public override NationalInstruments.Core.SMSize DefaultSize
        {
            get
            {
                // Width is fixed at 13; height gives 10 units per terminal on the busier side. For
                // example 2 outer and 3 inner terminals per diagram give 13 by 30.
                return new SMSize(13, 10 * Math.Max(OuterTerminalsCount, InnerTerminalsPerDiagramCount));
            }
        }

        /// <summary>
        /// Gets the xml name for this given port
        /// </summary>
        public override XName XmlElementName { get { return XName.Get("PlaceholderTunnel", "http://www.ni.com/LabVIEW.VI"); } }

        /// <summary>
        /// Registered as the parser factory for the PlaceholderTunnel element, so the element name
        /// and namespace must match XmlElementName exactly or saved files will no longer find this
        /// type.
        /// </summary>
        [XmlParserFactoryMethodAttribute("PlaceholderTunnel", "http://www.ni.com/LabVIEW.VI")]
        public static PlaceholderTunnel Create(IElementCreateInfo elementCreateInfo)
        {
            PlaceholderTunnel element = new PlaceholderTunnel();
            element.Init(elementCreateInfo);
            return element;
        }

        // Need to do a post-parse fixup for the terminal alias; post parse fixups are done after the complete callGraph
        // has been parsed and all children are received. Thus, the child terminal will be already be created
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            if (info.ForParse)
            {
                // Terminals are only routed to the structure and its diagrams after the whole
                // graph has been parsed, because child terminals and the owning structure's nested
                // diagrams do not exist yet while Init runs.
                info.FixupRegistrar.RegisterPostParseFixup(this,
                    delegate(Element element, IElementServices services)
                    {
                        SetPlaceholderTunnel(this);
                    });
            }
        }

        /// <summary>
        /// Returns null when there is no owner or structure, or when no diagram identifier matches.
        /// Callers must supply a fallback diagram or otherwise handle the null.
        /// </summary>
        private static NestedDiagram FindDiagram(PlaceholderTunnel placeholderTunnel, BorderNodeTerminal terminal, string terminalIdentifier)
        {
            // If the Placeholder Tunnel doesn't have a structure or isn't part of a use then there is no diagram to 
            // add the tunnel too, so just return null
            if (placeholderTunnel.Owner == null || placeholderTunnel.Structure == null)
            {
                return null;
            }

            // If the terminal identifiers match the alias parent, attach the tunnel to the diagram
            // whose identifier matches the terminal identifier
            if (placeholderTunnel.TerminalIdentifiersMatchAliasParent && !string.IsNullOrEmpty(terminalIdentifier))
            {
                NestedDiagram result = null;
                ContentId id = new ContentId(terminalIdentifier);

                // The loop does not stop on the first match, so if two diagrams share an
                // identifier the last one wins.
                foreach (var diagram in placeholderTunnel.Structure.NestedDiagrams)
                {
                    if (diagram.Identifier == id)
                    {
                        result = diagram;
                    }
                }

                return result;
            }

            // Otherwise attach it to the diagram that already holds the terminal
            return placeholderTunnel.Structure.NestedDiagrams
            .Where(d => d.Terminals.Contains(terminal)).FirstOrDefault();
        }

        /// <summary>
        /// Relies on BorderNodeTerminals being ordered as all outer terminals first, then the inner
        /// terminals grouped per diagram in nested diagram order. Reordering the terminals breaks
        /// this mapping.
        /// </summary>
        protected static void SetPlaceholderTunnel(PlaceholderTunnel placeholderTunnel)
        {
            if (placeholderTunnel.Relationship == BorderNodeRelationship.Child)
            {
                // Take and Skip both tolerate counts larger than the collection, so a bad
                // OuterTerminalsCount does not throw; it just yields fewer terminals.
                foreach (var outerTerminal in placeholderTunnel.BorderNodeTerminals.Take(placeholderTunnel.OuterTerminalsCount))
                {
                    outerTerminal.Role = BorderNodeTerminalRole.Outer;

                    if (!placeholderTunnel.Structure.Terminals.Contains(outerTerminal))
                    {
                        placeholderTunnel.Structure.AddTerminalAlias(outerTerminal);
                    }
                }

                var innerTerminals = placeholderTunnel.BorderNodeTerminals.Skip(placeholderTunnel.OuterTerminalsCount);
                int offset = 0;

                // A sequence structure gets only one diagram's worth of inner terminals. They go
                // to the first diagram whose bounds overlap the tunnel, and First throws if no
                // diagram overlaps.
                if (placeholderTunnel.Structure is NationalInstruments.VI.SourceModel.SequenceStructure)
                {
                    // Assumption: Sequence Structure Placeholders can have 1 NestedDiagramCount only.
                    Log.Assert(3848617778u, placeholderTunnel.NestedDiagramCount == 1, "incorrect NestedDiagramCount on a SequenceStructure");
                    NestedDiagram diagram = placeholderTunnel.Structure.NestedDiagrams.First(d => d.Bounds.IntersectsWith(placeholderTunnel.Bounds));

                    foreach (var placeholderTerminal in innerTerminals.Take(placeholderTunnel.InnerTerminalsPerDiagramCount))
                    {
                        placeholderTerminal.Role = BorderNodeTerminalRole.Inner;
                        if (!diagram.Terminals.Contains(placeholderTerminal))
                        {
                            diagram.AddTerminalAlias(placeholderTerminal);
                        }
                    }
                }
                else
                {

                    // Walks the diagrams in order, consuming InnerTerminalsPerDiagramCount inner
                    // terminals for each one. For example, a count of 2 gives terminals 0 and 1 to
                    // the first diagram and 2 and 3 to the second.
                    foreach (var diagram in placeholderTunnel.Structure.NestedDiagrams)
                    {
                        foreach (var innerPlaceholderTerminal in
                            innerTerminals.Skip(offset).Take(placeholderTunnel.InnerTerminalsPerDiagramCount))
                        {
                            // Because TerminalIdentifiersMatchAliasParent is always false here,
                            // FindDiagram only falls back to a diagram already holding the
                            // terminal. Otherwise the terminal goes to the diagram for this slice.
                            NestedDiagram innerDiagram = FindDiagram(placeholderTunnel, innerPlaceholderTerminal, innerPlaceholderTerminal.TerminalIdentifier) ?? diagram;

                            innerPlaceholderTerminal.Role = BorderNodeTerminalRole.Inner;
                            if (!innerDiagram.Terminals.Contains(innerPlaceholderTerminal))
                            {
                                innerDiagram.AddTerminalAlias(innerPlaceholderTerminal);
                            }
                        }

                        offset += placeholderTunnel.InnerTerminalsPerDiagramCount;
                    }
                }
            }
            else // Sibling
            {
                foreach (var siblingTerminal in placeholderTunnel.BorderNodeTerminals)
                {
                    NestedDiagram containingDiagram = FindDiagram(placeholderTunnel, siblingTerminal, siblingTerminal.TerminalIdentifier);

                    if (containingDiagram == null)
                    {
                        // Sibling terminals with no known diagram are placed by direction. Inputs
                        // go to the lowest-index diagram overlapping the tunnel, and all others go
                        // to the second one. ElementAt throws if fewer overlapping diagrams exist
                        // than needed.
                        var orderedDiagrams = placeholderTunnel
                            .Structure
                            .NestedDiagrams
                            .Where(diagram => diagram.Bounds.IntersectsWith(placeholderTunnel.Bounds))
                            .OrderBy(diagram => diagram.Index);
                        containingDiagram = (siblingTerminal.Direction == Direction.Input ? orderedDiagrams.ElementAt(0) : orderedDiagrams.ElementAt(1));
                    }

                    if (!containingDiagram.Terminals.Contains(siblingTerminal))
                    {
                        containingDiagram.AddTerminalAlias(siblingTerminal);
                    }
                    siblingTerminal.Role = BorderNodeTerminalRole.Sibling;
                }
            }
        }
        
        public NationalInstruments.Dfir.BorderNode BuildDfirBorderNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
            {
            // A Parent relationship, meaning the first terminal is a sibling, is passed on as
            // isAChildOfNode and forces an Output primary direction. Otherwise the direction comes
            // from the primary outer terminal.
            var isAChildOfNode = Relationship == BorderNodeRelationship.Parent;
            var primaryDirection = isAChildOfNode ? NationalInstruments.Core.Direction.Output : PrimaryOuterTerminal.Direction;
            // No Dfir structure is passed here; the remaining arguments are copied straight from
            // the persisted counts.
            return NationalInstruments.Dfir.PlaceholderTunnel.Create((NationalInstruments.Dfir.Structure)null,
                                            terminalInfo,
                                            OriginalNodeName,
                                            Description,
                                            NationalInstruments.VI.DfirBuilder.VIDfirBuilder.TranslateDirection(primaryDirection),
                                            NestedDiagramCount,
                                            OuterTerminalsCount,
                                            InnerTerminalsPerDiagramCount,
                                            isAChildOfNode);
        }

        public override BorderNodeRelationship Relationship
        {
            get
            {
                // The relationship is read from the first terminal's role. With no terminals it is
                // Child, and it only flips once SetPlaceholderTunnel or role assignment has marked
                // a sibling.
                var first = base.BorderNodeTerminals.FirstOrDefault();

                return (first != null && first.Role == BorderNodeTerminalRole.Sibling)
                    ? BorderNodeRelationship.Parent
                    : BorderNodeRelationship.Child;
            }
        }

        public override BorderNodeMultiplicity Multiplicity
        {
            get
            {
                if(Owner is NationalInstruments.VI.SourceModel.SequenceStructure)
                {
                    return BorderNodeMultiplicity.Single;
                }
                else
                {
                    return BorderNodeMultiplicity.Multiple;
                }
            }
        }

        public override bool TerminalIdentifiersMatchAliasParent
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Hook to do other general things when a component is inserted into our collection.
        /// Generally, you would not rely upon specific child InsertElement implementations to do things
        /// that they do not completely control - this would be a better place to do those things.
        /// </summary>
        /// <param name="component">Component inserted.</param>
        protected override void OnComponentInserted(Element component)
        {
            base.OnComponentInserted(component);

            var terminal = component as BorderNodeTerminal;
            if (terminal != null)
            {
                // Every terminal inserted into this node is marked primary, so all of them, not
                // just one, show up in PrimaryInnerTerminals during layout.
                terminal.Primary = true;
            }
        }

        #region Components

        OwnerComponentCollection _components;

        /// <summary>
        /// Gets the components contained within this Element.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _components ?? (_components = new OwnerComponentCollection(this)); }
        }

        /// <summary>
        /// Returns the elements that need to be generated for this element
        /// </summary>
        /// <param name="options"> The options to use when generating. </param>
        /// <returns>Elements to generate</returns>
        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
        {
            return Components;
        }

        #endregion

        /// <summary>
        /// Sets the BorderNodeTerminals Role
        /// </summary>
        void SetBorderNodeTerminalsRole()
        {
            // Roles are recomputed from OuterTerminalsCount on every layout pass, so they stay
            // consistent even if terminals were inserted later.
            if (Relationship == BorderNodeRelationship.Child)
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
                foreach (var siblingTerminal in BorderNodeTerminals)
                {
                    siblingTerminal.Role = BorderNodeTerminalRole.Sibling;
                }
            }
        }

        /// <summary>
        /// EnsureView method.
        /// </summary>
        /// <param name="hints">Layout hints.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            base.EnsureView(hints);
            ArrangeTerminals();
        }

        /// <summary>
        /// Directional EnsureView method.
        /// </summary>
        /// <param name="hints">Layout hints.</param>
        /// <param name="oldBoundsMinusNewBounds">Old minus new bounds.</param>
        public override void EnsureViewDirectional(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);
            ArrangeTerminals();
        }


        /// <summary>
        /// Positions the terminals on the sides of the parent BorderNode.
        /// </summary>
        protected override void ArrangeTerminals()
        {
            // Roles must be set before arranging, because PrimaryInnerTerminals, OuterTerminals
            // and SiblingTerminals filter on role.
            SetBorderNodeTerminalsRole();

            int insideTerminalIndex = 0;
            int outsideTerminalIndex = 0;

            foreach (BorderNodeTerminal terminal in PrimaryInnerTerminals)
            {
                SetInnerTerminalGeometry(Docking, terminal, insideTerminalIndex);
                insideTerminalIndex++;
            }

            foreach (BorderNodeTerminal terminal in OuterTerminals)
            {
                SetOuterTerminalGeometry(Docking, terminal, outsideTerminalIndex);
                outsideTerminalIndex++;
            }

            // Sibling terminals continue the inner and outer indices, so inputs stack below inner
            // terminals and outputs below outer terminals without overlap.
            foreach (BorderNodeTerminal terminal in this.SiblingTerminals)
            {
                if (terminal.Direction == Direction.Input)
                {
                    SetSiblingTerminalGeometry(Docking, terminal, insideTerminalIndex);
                    insideTerminalIndex++;
                }
                else
                {
                    SetSiblingTerminalGeometry(Docking, terminal, outsideTerminalIndex);
                    outsideTerminalIndex++;
                }
            }
        }

        /// <summary>
        /// Sets the outside terminals hotspot.
        /// </summary>
        /// <param name="docking">The terminal's docking.</param>
        /// <param name="terminal">The terminal.</param>
        /// <param name="outerTerminalIndex">The stacking index of the terminal on the side it resides.</param>
        void SetOuterTerminalGeometry(BorderNodeDocking docking, BorderNodeTerminal terminal, int outerTerminalIndex)
        {
            // Odd multiples of the hotspot offset place each terminal at the center of its slot.
            // Index 0 gives 1 offset, index 1 gives 3 offsets, and so on.
            int adjustedTerminalPosition = 1 + (outerTerminalIndex * 2);

            switch (docking)
            {
                case BorderNodeDocking.Top:
                    terminal.Hotspot = new SMPoint(0, TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Normal) * adjustedTerminalPosition);
                    break;

                case BorderNodeDocking.Left:
                    terminal.Hotspot = new SMPoint(TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Normal) * adjustedTerminalPosition, 0);
                    break;

                case BorderNodeDocking.Right:
                    terminal.Hotspot = new SMPoint(Width, TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Normal) * adjustedTerminalPosition);
                    break;

                case BorderNodeDocking.Bottom:
                    terminal.Hotspot = new SMPoint(TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Normal) * adjustedTerminalPosition, Height);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Sets the inside terminal's hotspot.
        /// </summary>
        /// <param name="docking">The terminal's docking.</param>
        /// <param name="terminal">The terminal.</param>
        /// <param name="innerTerminalIndex">The stacking index of the terminal on the side it resides.</param>
        void SetInnerTerminalGeometry(BorderNodeDocking docking, BorderNodeTerminal terminal, int innerTerminalIndex)
        {
            // The modulo restarts stacking for each diagram's group, so the terminals in every
            // diagram line up at the same heights. If InnerTerminalsPerDiagramCount is 0 and any
            // inner terminal exists, this throws DivideByZeroException.
            int adjustedTerminalPosition = 1 + ((innerTerminalIndex % InnerTerminalsPerDiagramCount) * 2);

            switch (docking)
            {
                case BorderNodeDocking.Top:
                    terminal.Hotspot = new SMPoint(Width, TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Normal) * adjustedTerminalPosition);
                    break;

                case BorderNodeDocking.Left:
                    terminal.Hotspot = new SMPoint(TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Normal) * adjustedTerminalPosition, Height);
                    break;

                case BorderNodeDocking.Right:
                    terminal.Hotspot = new SMPoint(0, TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Normal) * adjustedTerminalPosition);
                    break;

                case BorderNodeDocking.Bottom:
                    terminal.Hotspot = new SMPoint(TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Normal) * adjustedTerminalPosition, 0);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Sets the sibling terminal's hotspot.
        /// </summary>
        /// <param name="docking">The terminal's docking.</param>
        /// <param name="terminal">The terminal.</param>
        /// <param name="siblingTerminalIndex">The stacking index of the terminal on the side it resides.</param>
        void SetSiblingTerminalGeometry(BorderNodeDocking docking, BorderNodeTerminal terminal, int siblingTerminalIndex)
        {
            int adjustedTerminalPosition = 1 + (siblingTerminalIndex * 2);
            switch (docking)
            {
                // Only Unset docking positions sibling terminals. Any other docking leaves their
                // hotspots unchanged.
                case BorderNodeDocking.Unset:
                    switch (terminal.Direction)
                    {
                        case Direction.Input:
                            terminal.Hotspot = new SMPoint(0, TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Normal) * adjustedTerminalPosition);
                            break;
                        case Direction.Output:
                            terminal.Hotspot = new SMPoint(Width, TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Normal) * adjustedTerminalPosition);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Visitor that disambiguates circumstances where the visitor pattern can change what 
        /// methods are called.
        /// </summary>
        /// <param name="visitor">Visitor.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Letting the base call version choose how/when to call the base.
            if (visitor.BaseCalling == ElementVisitorBaseCalling.BaseFirst)
            {
                base.AcceptVisitor(visitor);
            }

            visitor.VisitBorderNode(this);

            // Letting the base call version choose how/when to call the base.
            if (visitor.BaseCalling == ElementVisitorBaseCalling.ThisFirst)
            {
                base.AcceptVisitor(visitor);
            }
        }
    }
}
