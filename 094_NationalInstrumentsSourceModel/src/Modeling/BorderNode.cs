using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// A wireable with transformable bounds contained by diagrams and optionally contains nested diagrams.
    ///  <seealso cref="Structure" />
    /// </summary>
    [DebuggerDisplay("BorderNode, Id = {Identifier}, Relationship = {Relationship}, Multiplicity = {Multiplicity}, Bounds = {Bounds}, Docking = {Docking}")]
    public abstract class BorderNode : Wireable, IViewBorderNode, IDiagramDescendant, IWireShapingElement
    {
        #region Fields
        private const string PrimaryOuterTerminalIdentifier = "Outer";
        private const string PrimaryInnerTerminalIdentifierFormat = "Inner{0}";
        private const string PrimarySiblingTerminalIdentifierFormat = "Sibling{0}";
        private static readonly string _primaryOuterTerminalName = string.Empty;
        private static readonly string _primaryInnerTerminalName = string.Empty;

        private ViewElementHelper<BorderNode> _viewElement;
        private BorderNodeRelationship _relationship;
        private BorderNodeMultiplicity _multiplicity;
        private BorderNodeDocking _docking;
        private TypeFilteredCollection<BorderNodeTerminal, Element> _borderNodeTerminals;
        private string _template;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="BorderNode"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "TODO")]
        protected BorderNode()
        {
            // The view helper must exist before Width and Height are set. Those setters go through
            // UpdateBounds, which reads _viewElement.Bounds.
            _viewElement = new ViewElementHelper<BorderNode>(this);
            Width = 14.0;
            Height = 14.0;
        }

        /// <summary>
        /// Gets a value indicating whether this border node is an aggregate.
        /// </summary>
        public override bool Aggregrate
        {
            get
            {
                // Border nodes always report themselves as aggregates.
                return true;
            }
        }

        /// <summary>
        /// Gets the <see cref="BorderNodeTerminal"/>s of this border.
        /// </summary>
        public IList<BorderNodeTerminal> BorderNodeTerminals
        {
            get
            {
                // Created on first use as a type-filtered view over Children, so terminals added
                // later appear without rebuilding.
                if (_borderNodeTerminals == null)
                {
                    _borderNodeTerminals = new TypeFilteredCollection<BorderNodeTerminal, Element>(Children);
                }

                return _borderNodeTerminals;
            }
        }

        /// <summary>
        /// Gets the <see cref="Diagram"/>s to which this border belongs.
        /// </summary>
        public IEnumerable<Diagram> RelatedDiagrams
        {
            get
            {
                // Yields nothing unless the parent is a Structure. The outer diagram is included
                // only when the structure itself sits directly in a Diagram, and each nested
                // diagram always follows.
                if (Parent != null && Parent is Structure)
                {
                    if (Structure.Parent is Diagram)
                        yield return Structure.Diagram;

                    foreach (NestedDiagram diagram in Structure.NestedDiagrams)
                    {
                        yield return diagram;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the associated <see cref="Structure"/>.
        /// </summary>
        public Structure Structure
        {
            get
            {
                return Parent as Structure;
            }
        }

        /// <summary>
        /// Gets the relationship between the border node and the border nodes containing parent.
        /// </summary>
        public BorderNodeRelationship Relationship
        {
            get 
            { 
                return _relationship; 
            }

            set
            {
                if (_relationship != value)
                {
                    var old = _relationship;
                    _relationship = value;
                    // The field is set before enlisting so the transaction records the old and new
                    // values. The undo/redo callback writes the field directly, bypassing this
                    // setter, so replaying a change never enlists a second item.
                    TransactionRecruiter.EnlistPropertyItem(this, "Relationship", old, _relationship,
                        (r, reason) => _relationship = r,
                        TransactionHints.Semantic | TransactionHints.Visual);
                }
            }
        }

        /// <summary>
        /// Gets the multiplicity of the border node describing the cardinality of the connections at the inner and outer terminals in the final diagram.
        /// </summary>
        public BorderNodeMultiplicity Multiplicity
        {
            get
            {
                return _multiplicity;
            }
            set
            {
                if (_multiplicity != value)
                {
                    var old = _multiplicity;
                    _multiplicity = value;
                    // Same pattern as Relationship: assign first, then enlist. The callback
                    // touches only the field, so undo does not re-enter the setter.
                    TransactionRecruiter.EnlistPropertyItem(this, "Multiplicity", old, _multiplicity,
                        (m, reason) => _multiplicity = m,
                        TransactionHints.Semantic | TransactionHints.Visual);
                }
            }
        }

        /// <summary>
        /// Gets the outer <see cref="BorderNodeTerminal"/>s of this border.
        /// </summary>
        public IEnumerable<BorderNodeTerminal> OuterTerminals
        {
            get
            {
                // Lazily filtered, so each enumeration reflects the current terminals.
                return BorderNodeTerminals.Where(t => t.Role == BorderNodeTerminalRole.Outer);
            }
        }

        /// <summary>
        /// Gets the primary outer <see cref="BorderNodeTerminal"/> of this border.
        /// </summary>
        public BorderNodeTerminal PrimaryOuterTerminal
        {
            get
            {
                // Returns null if no primary outer terminal has been made.
                return BorderNodeTerminals.FirstOrDefault(t => t.Role == BorderNodeTerminalRole.Outer && t.Primary);
            }
        }

        /// <summary>
        /// Gets the primary inner <see cref="BorderNodeTerminal"/> for every inner <see cref="Diagram"/>.
        /// </summary>
        public IEnumerable<BorderNodeTerminal> PrimaryInnerTerminals
        {
            get
            {
                return BorderNodeTerminals.Where(t => t.Role == BorderNodeTerminalRole.Inner && t.Primary);
            }
        }

        /// <summary>
        /// Gets all the inner terminals on this border.
        /// </summary>
        public IEnumerable<BorderNodeTerminal> InnerTerminals
        {
            get
            {
                return BorderNodeTerminals.Where(t => t.Role == BorderNodeTerminalRole.Inner);
            }
        }

        /// <summary>
        /// Gets the primary sibling <see cref="BorderNodeTerminal"/> of this border, for use in its <see cref="Diagram"/>.
        /// </summary>
        public IEnumerable<BorderNodeTerminal> PrimarySiblingTerminals
        {
            get
            {
                return BorderNodeTerminals.Where(t => t.Role == BorderNodeTerminalRole.Sibling && t.Primary);
            }
        }

        /// <summary>
        /// Gets all the sibling terminals on this border.
        /// </summary>
        public IEnumerable<BorderNodeTerminal> SiblingTerminals
        {
            get
            {
                return BorderNodeTerminals.Where(t => t.Role == BorderNodeTerminalRole.Sibling);
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not this <see cref="BorderNode"/> should be automatically removed from the
        /// model when disconnected.
        /// </summary>
        /// <remarks>
        /// If a wire is disconnected, and the associated border node returns
        /// true in this property, the border node will be removed from the model.
        /// </remarks>
        public virtual bool RemoveOnDisconnected
        {
            get 
            {
                // Automatic removal on disconnect follows CanDelete unless a subclass overrides
                // it.
                return CanDelete;
            }
        }

        /// <summary>
        /// Removes the aliases of all aliased terminals of the border node.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Unalias", Justification = "TODO")]
        public void UnaliasTerminals()
        {
            foreach (Terminal terminal in this.Terminals)
            {
                // Only aliased terminals are detached from their alias parent. The terminals
                // themselves stay on this node.
                if (terminal.IsAliased)
                    terminal.AliasParent.Terminals.RemoveAlias(terminal);
            }
        }

        /// <summary>
        /// Gets the "primary" terminal in this diagram - the one that all wires connected to the border node should be connected
        /// to.
        /// </summary>
        /// <remarks>
        /// <para><paramref name="diagram"/> can be the structure of the border node, or a nested diagram of the border node's parent.</para>
        /// <para>Returns <see langword="null"/> if no terminals exist.</para></remarks>
        public BorderNodeTerminal GetPrimaryTerminal(Diagram diagram)
        {
            // A node with no parent structure has no primary terminal in any diagram.
            if (Structure == null)
            {
                return null;
            }
            else if (Structure.Diagram == diagram)
            {
                // The structure's own diagram is tested first, so it resolves to the primary outer
                // terminal even if it were also a nested one.
                return BorderNodeTerminals.FirstOrDefault(t => t.Role == BorderNodeTerminalRole.Outer && t.Primary);
            }
            else if (IsDiagramInStructure(diagram))
            {
                // Inner and sibling terminals are both candidates. The match must be primary and
                // belong to the given diagram, and null means none was made for it.
                return BorderNodeTerminals.FirstOrDefault(t => (t.Role == BorderNodeTerminalRole.Inner || t.Role == BorderNodeTerminalRole.Sibling) && t.Primary && t.Diagram == diagram);
            }
            else
            {
                // A diagram unrelated to this node is a caller error, not a null result.
                throw new ArgumentException("The diagram has no relation to this border node", "diagram");
            }
        }

        /// <summary>
        /// Gets the "primary" terminals on the opposite side of this border node than the given terminal.
        /// </summary>
        /// <param name="terminal">"Given terminal</param>
        /// <returns> The primary terminals on the opposite side of this border node than the given terminal, which
        ///    must be a primary terminal.
        /// </returns>
        /// <remarks><para>This method returns Inner <see cref="BorderNodeTerminal"/>s when the given <see cref="BorderNodeTerminal"/> is Outer.</para>
        /// <para>It returns outer <see cref="BorderNodeTerminal"/> when the given <see cref="BorderNodeTerminal"/> is Inner.</para>
        /// <para>It returns the other primary Sibling <see cref="BorderNodeTerminal"/>s when the given <see cref="BorderNodeTerminal"/> is Sibling.</para></remarks>
        public IEnumerable<BorderNodeTerminal> GetOppositePrimaryTerminals(BorderNodeTerminal terminal)
        {
            if (terminal == null)
            {
                throw new ArgumentNullException("terminal");
            }
            else if (!terminal.Primary)
            {
                // Only primary terminals have a defined opposite side.
                throw new ArgumentException("must be a primary terminal", "terminal");
            }

            switch (terminal.Role)
            {
                case BorderNodeTerminalRole.Outer:
                    return BorderNodeTerminals.Where(t => t.Role == BorderNodeTerminalRole.Inner && t.Primary);
                case BorderNodeTerminalRole.Inner:
                    return BorderNodeTerminals.Where(t => t.Role == BorderNodeTerminalRole.Outer && t.Primary);
                case BorderNodeTerminalRole.Sibling:
                    // Siblings are opposite to each other. Only primaries on other diagrams are
                    // returned, never the one passed in.
                    return BorderNodeTerminals.Where(t => t.Role == BorderNodeTerminalRole.Sibling && t.Primary && t.Diagram != terminal.Diagram);
                default:
                    // Any other role, such as Unknown, yields null rather than an empty sequence.
                    return null;
            }
        }

        /// <summary>
        /// Makes the primary <see cref="BorderNodeTerminalRole.Outer"/> <see cref="BorderNodeTerminal"/> of the <see cref="BorderNode"/>.
        /// </summary>
        public BorderNodeTerminal MakePrimaryOuterTerminal(Structure structure = null)
        {
            BorderNodeTerminal terminal = MakeOuterTerminal("{0}", _primaryOuterTerminalName, structure);
            if (structure == null)
            {
                // Made before the node joins a structure (a simple tunnel's own terminals): the primary outer name.
                terminal.Identifier = PrimaryOuterTerminalIdentifier;
            }
            // Primary is set after the terminal is already added and aliased. Lookups filtering on
            // Primary see it only from here on.
            terminal.Primary = true;
            return terminal;
        }

        /// <summary>
        /// Makes an <see cref="BorderNodeTerminalRole.Outer"/> <see cref="BorderNodeTerminal"/> of the <see cref="BorderNode"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "The derived type makes sense")]
        public BorderNodeTerminal MakeOuterTerminal(string identifierFormat, string name, Structure structure)
        {
            // The terminal is created with an empty identifier. It gets a real one only when both
            // a structure and a non-empty format are given.
            BorderNodeTerminal terminal = CreateTerminal(string.Empty) as BorderNodeTerminal;

            if (structure != null && !string.IsNullOrEmpty(identifierFormat))
            {
                // With the primary format "{0}", the terminal's identifier equals the structure's
                // identifier. For example, "s3" gives "s3".
                terminal.Identifier = String.Format(CultureInfo.InvariantCulture, identifierFormat, structure.Identifier);
            }

            terminal.Name = name;
            terminal.Role = BorderNodeTerminalRole.Outer;

            // The terminal is added to this node's terminals before it is aliased into the
            // structure. CheckModel requires that alias for outer terminals.
            Terminals.Add(terminal);

            if (structure != null)
            {
                // Without a structure the terminal stays unaliased and would fail CheckModel once
                // the node is placed in a structure.
                structure.Terminals.AddAlias(terminal);
            }

            return terminal;
        }

        /// <summary>
        /// Makes the primary <see cref="BorderNodeTerminalRole.Inner"/> <see cref="BorderNodeTerminal"/> of the <see cref="BorderNode"/>.
        /// </summary>
        public BorderNodeTerminal MakePrimaryInnerTerminal(NestedDiagram diagram = null)
        {
            int innerCount = InnerTerminals.Count();
            BorderNodeTerminal terminal = MakeInnerTerminal("{0}", _primaryInnerTerminalName, diagram);
            if (diagram == null)
            {
                // Made before the node joins a diagram: numbered among the node's inner terminals.
                terminal.Identifier = string.Format(CultureInfo.InvariantCulture, PrimaryInnerTerminalIdentifierFormat, innerCount);
            }
            // Primary is set last. PrimaryInnerTerminals finds the terminal only after this line.
            terminal.Primary = true;

            return terminal;
        }

        /// <summary>
        /// Makes an <see cref="BorderNodeTerminalRole.Inner"/> <see cref="BorderNodeTerminal"/> of the <see cref="BorderNode"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "Its important that it be the diagram for understandability")]
        public BorderNodeTerminal MakeInnerTerminal(string identifierFormat, string name, NestedDiagram diagram)
        {
            BorderNodeTerminal terminal = CreateTerminal(string.Empty) as BorderNodeTerminal;

            if (diagram != null && !string.IsNullOrEmpty(identifierFormat))
            {
                // The nested diagram's identifier is formatted into the terminal identifier,
                // invariant culture. With "{0}", diagram "d1" gives "d1".
                terminal.Identifier = String.Format(CultureInfo.InvariantCulture, identifierFormat, diagram.Identifier);
            }

            terminal.Name = name;
            terminal.Role = BorderNodeTerminalRole.Inner;

            Terminals.Add(terminal);

            if (diagram != null)
            {
                // The alias on the nested diagram is what CheckModel counts. It must be exactly
                // one diagram.
                diagram.Terminals.AddAlias(terminal);
            }

            return terminal;
        }

        /// <summary>
        /// Makes an <see cref="BorderNodeTerminalRole.Sibling"/> <see cref="BorderNodeTerminal"/> of the <see cref="BorderNode"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "The derived type makes sense")]
        public BorderNodeTerminal MakeSiblingTerminal(string identifierFormat, string name, NestedDiagram diagram)
        {
            BorderNodeTerminal terminal = CreateTerminal(string.Empty) as BorderNodeTerminal;

            if (diagram != null && !string.IsNullOrEmpty(identifierFormat))
            {
                terminal.Identifier = string.Format(CultureInfo.InvariantCulture, identifierFormat, diagram.Identifier);
            }

            terminal.Name = name;
            terminal.Role = BorderNodeTerminalRole.Sibling;

            Terminals.Add(terminal);

            if (diagram != null)
            {
                // Same alias rule as inner terminals. Each sibling terminal must sit on exactly
                // one nested diagram.
                diagram.Terminals.AddAlias(terminal);
            }

            return terminal;
        }

        /// <summary>
        /// Makes the primary <see cref="BorderNodeTerminalRole.Sibling"/> <see cref="BorderNodeTerminal"/> of the <see cref="BorderNode"/>.
        /// </summary>
        public BorderNodeTerminal MakePrimarySiblingTerminal(NestedDiagram diagram)
        {
            // Primary sibling terminals are created with a null name.
            int siblingCount = SiblingTerminals.Count();
            BorderNodeTerminal terminal = MakeSiblingTerminal("{0}", null, diagram);
            if (diagram == null)
            {
                terminal.Identifier = string.Format(CultureInfo.InvariantCulture, PrimarySiblingTerminalIdentifierFormat, siblingCount);
            }
            terminal.Primary = true;

            return terminal;
        }
        
        /// <summary>
        /// Factory method that creates the connection points for this wireable.
        /// </summary>
        /// <remarks>
        /// Called on construction and as needed from the underlying wireable infrastructure.
        /// </remarks>
        /// <param name="identifier">The identifier of the resulting terminal.</param>
        /// <returns>The resulting terminal.</returns>
        public override Terminal CreateTerminal(string identifier)
        {
            return new BorderNodeTerminal { Identifier = identifier };
        }

        /// <summary>
        /// Accepts an <see cref="IElementVisitor"/> called in the pattern described at <see cref="Element.AcceptVisitor"/>.
        /// </summary>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // The visitor's BaseCalling decides whether base handling runs before or after
            // VisitBorderNode. With neither value it does not run at all.
            if (visitor.BaseCalling == ElementVisitorBaseCalling.Before)
            {
                base.AcceptVisitor(visitor);
            }
            visitor.VisitBorderNode(this);
            if (visitor.BaseCalling == ElementVisitorBaseCalling.After)
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Returns true if the diagram given is a <see cref="NestedDiagram"/> of the <see cref="Structure"/>.
        /// </summary>
        /// <param name="diagram"></param>
        /// <returns></returns>
        private bool IsDiagramInStructure(Diagram diagram)
        {
            foreach (NestedDiagram diag in Structure.NestedDiagrams)
            {
                // Membership is by reference, not by equality, across the structure's nested
                // diagrams.
                if (object.ReferenceEquals(diagram, diag))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Derived classes can override and return true if the offset was modified.
        /// </summary>
        /// <param name="joint">the joint modified or split the connected wire at this border node</param>
        /// <param name="otherJoint">the joint kept at the other end of the connected wire</param>
        /// <param name="orientation">the orientation of the segment that connects the two joints</param>
        /// <param name="offset">the new distance from the other joint</param>
        /// <returns>a bool indicating if this connectable handled the movement, so that additional wire movement is unnecessary</returns>
        protected internal virtual bool HandleConnectedWireMovement(WireJoint joint, WireJoint otherJoint, SpatialOrientation orientation, double offset)
        {
            // Returning false tells the caller the wire still needs its own movement handling.
            return false;
        }

        /// <summary>
        /// Update the ancestor diagram descendants when the parent changes.
        /// </summary>
        protected internal override void OnParentChanged(Element oldParent)
        {
            base.OnParentChanged(oldParent);

            Diagram oldParentDiagram = Connectable.GetAncestorDiagram(oldParent);

            // Descendant bookkeeping is touched only when the ancestor diagram actually changes.
            // Moving within the same diagram keeps the existing registrations.
            if (oldParentDiagram != this.AncestorDiagram)
            {
                if (oldParentDiagram != null)
                {
                    oldParentDiagram.RemoveDiagramDescendant(this);
                }

                Structure oldParentStructure = oldParent as Structure;

                // The old structure's nested diagrams also listed this node as a descendant, so
                // each one must drop it, not only the outer diagram.
                if (oldParentStructure != null)
                {
                    // The structure is no longer in the oldParentDiagram, thus
                    // the nested diagrams are no longer in the oldParentDiagram
                    // and we need to remove this diagram descendant.
                    foreach (NestedDiagram diagram in oldParentStructure.NestedDiagrams)
                    {
                        diagram.RemoveDiagramDescendant(this);
                    }
                }

                // Now add this to the new related diagrams
                Diagram.AddDiagramDescendantToDiagrams(this.RelatedDiagrams, this);
            }
        }

        /// <summary>
        /// Checks the model after it has loaded.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "NestedDiagram\'s", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "BorderNodeTerminals", Justification = "TODO")]
        public override bool CheckModel(ValidationContext context)
        {
            // A MergeScript is also an accepted parent. Role checks below run only when the parent
            // is a Structure.
            context.Assert(Parent == null || Parent is Structure || Parent is MergeScript, "invalid parent");
            context.Assert(Relationship != BorderNodeRelationship.Unknown, "invalid relationship");
            context.Assert(Multiplicity != BorderNodeMultiplicity.Unknown, "invalid multiplicity");
            // OneToOne requires exactly two terminals. OneToMany and ManyToMany accept any count.
            context.Assert((Multiplicity == BorderNodeMultiplicity.OneToOne && Terminals.Count == 2) || 
                Multiplicity == BorderNodeMultiplicity.OneToMany || 
                Multiplicity == BorderNodeMultiplicity.ManyToMany, "multiplicity doesn't match terminal count");

            foreach (Terminal terminal in Terminals)
            {
                // The cast on the next line throws if this assertion failed and the context keeps
                // going.
                context.Assert(terminal is BorderNodeTerminal, "border must only contain BorderNodeTerminals");
                var borderNodeTerminal = (BorderNodeTerminal)terminal;

                if (Structure != null)
                {
                    switch (borderNodeTerminal.Role)
                    {
                        case BorderNodeTerminalRole.Unknown:
                            context.Fail("cannot have terminals with no role");
                            break;
                        case BorderNodeTerminalRole.Outer:
                            // An outer terminal must be aliased into the structure's own terminal
                            // list.
                            context.Assert(Structure.Terminals.IsAlias(terminal), "outer terminal must be in structure's terminals");
                            break;
                        case BorderNodeTerminalRole.Inner:
                            // An inner terminal must be aliased on exactly one nested diagram.
                            // Zero or two or more both fail.
                            context.Assert(Structure.NestedDiagrams.Where(d => d.Terminals.IsAlias(terminal)).Count() == 1, "inner terminal must be on a NestedDiagram's terminals");
                            break;
                        case BorderNodeTerminalRole.Sibling:
                            // Sibling terminals follow the same exactly-one-nested-diagram rule as
                            // inner terminals.
                            context.Assert(Structure.NestedDiagrams.Where(d => d.Terminals.IsAlias(terminal)).Count() == 1, "sibling terminal must be on a NestedDiagram's terminals");
                            break;
                    }
                }
            }
          
            return base.CheckModel(context);
        }

        #region IElement

        /// <summary>
        /// Raises the <see cref="Element.PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        public override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            // The view helper is notified after the base raises the event, so both stay in step on
            // every property.
            _viewElement.OnPropertyChanged(propertyName);
        }

        #endregion

        #region IViewBorderNode

        /// <summary>
        /// Gets the logical model.
        /// </summary>
        public Element LogicalModel
        {
            get { return this; }
        }

        /// <summary>
        /// Gets or sets the left.
        /// </summary>
        public double Left
        {
            get { return _viewElement.Left; }
            set { UpdateBounds(left => _viewElement.Left = left, value); }
        }

        /// <summary>
        /// Gets or sets the top.
        /// </summary>
        public double Top
        {
            get { return _viewElement.Top; }
            set { UpdateBounds(top => _viewElement.Top = top, value); }
        }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        public double Width
        {
            get { return _viewElement.Width; }
            set { UpdateBounds(w => _viewElement.Width = w, value); }
        }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        public double Height
        {
            get { return _viewElement.Height; }
            set { UpdateBounds(h => _viewElement.Height = h, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="Rect"/> bounds.
        /// </summary>
        public Rect Bounds
        {
            get { return _viewElement.Bounds; }
            set { UpdateBounds(b => _viewElement.Bounds = b, value); }
        }

        /// <summary>
        /// Gets or sets the minimum size.
        /// </summary>
        public Size MinimumSize
        {
            get { return _viewElement.MinimumSize; }
            // MinimumSize, Angle and Scale bypass UpdateBounds, so changing them never raises
            // OnBoundsChanged here.
            set { _viewElement.MinimumSize = value; }
        }

        /// <summary>
        /// Gets or sets the angle in degrees.
        /// </summary>
        public double Angle
        {
            get { return _viewElement.Angle; }
            set { _viewElement.Angle = value; }
        }

        /// <summary>
        /// Gets or sets the scale.
        /// </summary>
        public double Scale
        {
            get { return _viewElement.Scale; }
            set { _viewElement.Scale = value; }
        }

        /// <summary>
        /// Gets the local to parent <see cref="Transform"/>.
        /// </summary>
        public System.Windows.Media.Transform Transform
        {
            get { return _viewElement.Transform; }
        }

        /// <summary>
        /// Gets a value indicating whether selectable.
        /// </summary>
        public virtual bool Selectable
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether this element favors child selection.
        /// </summary>
        public virtual bool FavorChildSelection
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether resizable.
        /// </summary>
        public virtual bool Resizable
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether reparentable.
        /// </summary>
        public virtual bool Reparentable
        {
            get { return false; }
        }

        /// <summary>
        /// Checks the view of a <see cref="ValidationContext"/>.
        /// </summary>
        /// <param name="context">The <see cref="ValidationContext"/> to check.</param>
        /// <returns>True only if the view is valid.</returns>
        public virtual bool CheckView(ValidationContext context)
        {
            _viewElement.CheckView(context);

            // Docking None is tolerated during the PreCommit state, and flagged in every other
            // state.
            if (context.State != ValidationState.PreCommit)
            {
                context.Assert(Docking != BorderNodeDocking.None, "invalid docking");
            }

            // Reports the context's overall validity, which includes failures recorded by the view
            // helper and by earlier checks.
            return context.IsValid;
        }

        /// <summary>
        /// Ensures the view.
        /// </summary>
        /// <param name="context">The context.</param>
        public virtual void EnsureView(ValidationContext context)
        {
            _viewElement.EnsureView(context);
            EnsureView();
        }

        /// <summary>
        /// Updates the <see cref="IViewElement.Bounds"/> and the docking as needed
        /// to comply with the guide of the parent <see cref="Structure"/>.
        /// </summary>
        public virtual void EnsureView()
        {
            if (Structure != null)
            {
                IBorderNodeGuide guide = Structure.GetGuide(this);

                if (guide != null)
                {
                    // The guide may move the bounds and pick a different side. Both results are
                    // written back, and Docking enlists only if it changed.
                    BorderNodeGeometry currentGeometry = new BorderNodeGeometry(Bounds, Docking);
                    BorderNodeGeometry newGeometry = guide.ConstrainBounds(currentGeometry);

                    Bounds = newGeometry.Bounds;
                    Docking = newGeometry.Docking;
                }
            }
            else
            {
                // With no structure to constrain against, the node is placed at the origin and
                // docked Left, so docking is never left as None.
                Left = 0;
                Top = 0;
                Docking = BorderNodeDocking.Left;
            }
        }

        /// <summary>
        /// Lays the border node's terminals out across its docked side (written new: the VI model's tunnels (050) call it
        /// from <c>EnsureView</c>): the outer terminals take the half outside the structure, with their hotspot on its
        /// outer edge, the inner ones the half inside; of two sibling terminals (a tunnel between two frames), the one on
        /// the earlier frame takes the left half.
        /// </summary>
        public void ArrangeTerminals()
        {
            bool acrossHorizontalSide = GetBorderNodeDockingAxis(Docking) == BorderNodeDockingAxis.Horizontal;
            bool outerFirst = Docking != BorderNodeDocking.Right && Docking != BorderNodeDocking.Bottom;
            foreach (BorderNodeTerminal terminal in BorderNodeTerminals)
            {
                bool first, across = acrossHorizontalSide;
                if (terminal.Role == BorderNodeTerminalRole.Outer)
                {
                    first = outerFirst;
                }
                else if (terminal.Role == BorderNodeTerminalRole.Inner)
                {
                    first = !outerFirst;
                }
                else
                {
                    var diagram = terminal.Diagram as NestedDiagram;
                    first = diagram == null || !BorderNodeTerminals.Any(t => t != terminal && t.Role == terminal.Role
                        && t.Diagram is NestedDiagram && ((NestedDiagram)t.Diagram).Index < diagram.Index);
                    across = false;
                }
                if (across)
                {
                    terminal.Bounds = new Rect(0, first ? 0 : Height / 2, Width, Height / 2);
                    terminal.RelativeHotspotX = 0.5;
                    terminal.RelativeHotspotY = first ? 0 : 1;
                }
                else
                {
                    terminal.Bounds = new Rect(first ? 0 : Width / 2, 0, Width / 2, Height);
                    terminal.RelativeHotspotX = first ? 0 : 1;
                    terminal.RelativeHotspotY = 0.5;
                }
            }
        }

        /// <summary>
        /// Gets the visible terminal endpoints.
        /// </summary>
        public virtual IEnumerable<Terminal> VisibleTerminals
        {
            get { return Terminals; }
        }

        /// <summary>
        /// Gets or sets the <see cref="BorderNodeDocking"/> where this BorderNode should be located
        /// relative to its parent <see cref="Structure"/>. 
        /// </summary>
        public BorderNodeDocking Docking
        {
            get { return _docking; }
            set
            {
                if (_docking != value)
                {
                    var old = _docking;
                    _docking = value;
                    // Docking is enlisted only as a Visual change, unlike Relationship and
                    // Multiplicity, which are also Semantic.
                    TransactionRecruiter.EnlistPropertyItem(this, "Docking", old, _docking,
                        (d, reason) => _docking = d,
                        TransactionHints.Visual);
                }
            }
        }

        /// <summary>
        /// Performs a hit test on this element.
        /// </summary>
        /// <param name="r">The hit testing rectangle.</param>
        /// <returns>The ordered array of <see cref="IViewElement"/>s.</returns>
        public virtual IEnumerable<IViewElement> HitTest(Rect r)
        {
            return _viewElement.HitTest(r);
        }

        /// <summary>
        /// Gets or sets the name of the <see cref="System.Windows.DataTemplate"/> to use in the default <see cref="IDiagramElementPresenter"/>.
        /// </summary>
        public string Template
        {
            get 
            { 
                return _template; 
            }
            set
            {
                if (_template != value)
                {
                    var old = _template;
                    _template = value;
                    // Template is enlisted as Visual only. The callback restores the field without
                    // going through the setter.
                    TransactionRecruiter.EnlistPropertyItem(this, "Template", old, _template,
                        (val, reason) => _template = val,
                        TransactionHints.Visual);
                }
            }
        }

        /// <summary>
        /// Updates the bounds of this border node.
        /// </summary>
        /// <typeparam name="T">The type of the value to set.</typeparam>
        /// <param name="updater">Delegate to set the value on the view element.</param>
        /// <param name="value">Value to set.</param>
        private void UpdateBounds<T>(Action<T> updater, T value)
        {
            // Capture the bounds before applying the change so OnBoundsChanged fires only on a
            // real difference. Setting Left to its current value, say 5 to 5, raises nothing.
            Rect oldBounds = _viewElement.Bounds;
            updater(value);

            // Compare the whole Rect, so a Width change that the helper ignores or that leaves
            // Bounds equal raises no callback.
            if (oldBounds != _viewElement.Bounds)
            {
                OnBoundsChanged(oldBounds, _viewElement.Bounds);
            }
        }

        /// <summary>
        /// Method for derived classes to use to respond to bounds changes.
        /// </summary>
        protected virtual void OnBoundsChanged(Rect oldBounds, Rect newBounds)
        {
        }

        #endregion

        /// <summary>
        /// Validates the model element.
        /// </summary>
        /// <param name="context"></param>
        /// <returns>True only if the element has been successfully validated.</returns>
        public override bool Validate(ValidationContext context)
        {
            CheckView(context);
            return base.Validate(context);
        }

        /// <summary>
        /// Returns the axis of a given BorderNodeDocking.
        /// </summary>
        /// <param name="docking">The docking to get the axis of.</param>
        /// <returns>The axis of the given BorderNodeDocking.</returns>
        public static BorderNodeDockingAxis GetBorderNodeDockingAxis(BorderNodeDocking docking)
        {
            // None has no axis. Top and Bottom lie on the horizontal axis, and every other docking
            // maps to vertical.
            if (docking == BorderNodeDocking.None)
            {
                return BorderNodeDockingAxis.Unknown;
            }   
            else if (docking == BorderNodeDocking.Bottom ||
                docking == BorderNodeDocking.Top)
            {
                return BorderNodeDockingAxis.Horizontal;
            }
            else
            {
                return BorderNodeDockingAxis.Vertical;
            }
        }

        /// <summary>
        /// Callback on deletion.
        /// </summary>
        protected override void OnDeleting()
        {
            base.OnDeleting();
            // Base deletion runs first, then the aliases on the structure and nested diagrams are
            // removed so no dangling alias remains.
            UnaliasTerminals();
        }

        /// <summary>
        /// This method is invoke when the identifier is about to be changed. Return <see langword="false"/> to not allow the identifier to be
        /// changed. The base method should be called only after all other constraints on the identifier have been
        /// satisfied.
        /// </summary>
        /// <param name="newIdentifier">The new identifier.</param>
        /// <returns>
        /// True to allow the <see cref="BorderNode"/> to assign the identifier to the given value, false to reject the request.
        /// </returns>
        protected override bool OnIdentifierChanging(string newIdentifier)
        {
            // Ensure that there is no clash in related diagram
            if (RelatedDiagrams.Any(d => d.HasDiagramDescendantIdentitifer(newIdentifier)))
            {
                return false;
            }

            return base.OnIdentifierChanging(newIdentifier);
        }

        /// <summary>
        /// Callback after the source has been parsed into memory.
        /// </summary>
        /// <param name="oldState">The old state.</param>
        protected override void OnParse(ContentState oldState)
        {
            base.OnParse(oldState);

            // The first time the border node is loaded, if its too small hit the min size.
            _viewElement.EnsureMinimumSize();

            // After parsing, snap bounds and docking to the structure's guide, or fall back to the
            // origin with Left docking when there is no structure.
            EnsureView();
        }

        #region IDiagramDescendant Members

        /// <summary>
        /// Gets the format string that is used to create the identifier for this <see cref="Diagram"/> descendant.
        /// </summary>
        public string IdentifierFormat
        {
            // Identifiers for this descendant are "b" plus a value. For example, 7 gives "b7".
            get { return "b{0}"; }
        }

        /// <summary>
        /// Gets the ancestor diagram containing this element.
        /// </summary>
        public Diagram AncestorDiagram
        {
            // The nearest Diagram ancestor. OnParentChanged compares it to detect a move between
            // diagrams.
            get { return this.GetFirstAncestorOfType<Diagram>(); }
        }
        #endregion

        #region IConnectable

        /// <summary>
        /// Swaps the connections.
        /// </summary>
        /// <param name="connectable">The connectable.</param>
        public override void SwapConnections(Connectable connectable)
        {
            BorderNode node = connectable as BorderNode;

            if (node == null)
            {
                // The type is checked before the base swap, so a wrong argument leaves the
                // connections unchanged.
                throw new ArgumentException("The connectable must be a BorderNode", "connectable");
            }

            base.SwapConnections(connectable);
            // The view swap follows the connection swap. Only Left and Top are exchanged, and
            // sizes stay with each node.
            SwapView(node);
        }

        /// <summary>
        /// Swape the view of the border node and the one it's being connected to
        /// </summary>
        /// <param name="node"></param>
        protected virtual void SwapView(BorderNode node)
        {
            // Save this node's position first, because the next two lines overwrite it.
            double left = Left;
            double top = Top;

            Left = node.Left;
            Top = node.Top;

            node.Left = left;
            node.Top = top;
        }

        #endregion

        #region IWireShapingElement Implementation

        /// <summary>
        /// Gets the wire part effected by this element.
        /// </summary>
        public WireShapingWirePart EffectedWirePart
        {
            get { return WireShapingWirePart.Terminal; }
        }

        /// <summary>
        /// Gets the effected wire joints.
        /// </summary>
        public IEnumerable<WireJoint> EffectedJoints
        {
            // Only connected terminals contribute, each giving the joint at the wire end attached
            // to it.
            get { return WireableTerminals.Where(t=>t.Connected).Select(t => t.ConnectedWireTerminal.Joint); }
        }

        /// <summary>
        /// Gets the distance vector from an effected joint to the terminal.
        /// </summary>
        /// <param name="wireJoint">The wire joint.</param>
        public Point GetJointOffset(WireJoint wireJoint)
        {
            var terminal = WireableTerminals.Where(t => t.Connected && t.ConnectedWireTerminal.Joint == wireJoint).FirstOrDefault();
            
            if (terminal != null)
            {
                // The hotspot is taken in the wire's diagram coordinates so it can be subtracted
                // from the joint directly.
                Point location = terminal.TransformActualHotspot(wireJoint.Wire.Diagram);

                // Offset is hotspot minus joint. Hotspot (10,20) and joint (4,5) give (6,15).
                return new Point(location.X - wireJoint.X, location.Y - wireJoint.Y);
            }

            // A joint not attached to this node gets a zero offset rather than an error.
            return new Point(0, 0);
        }

        #endregion

        /// <summary>
        /// Checks to see if the border node has a BorderNodeGuide available, and if so it will constrain
        /// the bounds to the border node docking of the guide. 
        /// </summary>
        public void ConstrainBounds()
        {
            // Does nothing outside a Structure or when the structure supplies no guide.
            if (Parent != null && Parent is Structure)
            {
                IBorderNodeGuide guide = Structure.GetGuide(this);

                if (guide != null)
                {
                    BorderNodeGeometry currentGeometry = new BorderNodeGeometry(Bounds, Docking);
                    BorderNodeGeometry newGeometry = guide.ConstrainBounds(currentGeometry);

                    Bounds = newGeometry.Bounds;
                    Docking = newGeometry.Docking;
                }
            }
        }

        /// <summary>
        /// Checks to see if the border node is in a Structure and if so, it attempts to enforce
        /// a constraint on the docking.  
        /// </summary>
        public void EnsureDocking()
        {
            if (Parent != null && Parent is Structure)
            {
                IBorderNodeGuide guide = Structure.GetGuide(this);

                if (guide != null)
                {
                    // EnforceDocking returns bounds only, so Docking keeps its current value here,
                    // unlike ConstrainBounds.
                    Rect newBounds = guide.EnforceDocking(new BorderNodeGeometry(Bounds, Docking));
                    Bounds = newBounds;
                }
            }
        }
    }
}
