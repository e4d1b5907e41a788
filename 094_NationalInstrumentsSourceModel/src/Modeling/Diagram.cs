using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
using System.Collections.Generic;
using System.ComponentModel.Design;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Naming;
using System.Globalization;
using NationalInstruments.SourceModel.Modeling.Persistence;
using NationalInstruments.SourceModel.Modeling.Parsing;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Diagram represents an abstract diagram that can contain structures, nodes, junctions, and wires.
    /// </summary>
    public abstract class Diagram : Wireable, IViewDiagram, IViewConnectable, IViewElement, IWiringEnd, IMergeTarget
    {
        /// <summary>
        /// Initializes a new instance of the NationalInstruments.SourceModel.Diagram class.
        /// </summary>
        protected Diagram()
        {
            // The helper is created before MinimumSize is set because that property forwards to
            // it.
            _viewModel = new ViewElementHelper<Diagram>(this);
            this.MinimumSize = new Size(50, 50);
        }

        /// <inheritdoc />
        public override bool Aggregrate
        {
            // A diagram never aggregates.
            get 
            { 
                return false;
            }
        }

        /// <summary>
        /// Gets the parent-child collection of nodes.
        /// </summary>
        public IParentChildCollection<Node> Nodes
        {
            get
            {
                // Filtered views over Children are built on first use and kept, so later reads
                // share the same instance.
                if (_nodes == null)
                    _nodes = new TypeFilteredCollection<Node, Element>(this.Children);
                return _nodes;
            }
        }

        /// <summary>
        /// Gets the parent-child collection of wires.
        /// </summary>
        public IParentChildCollection<Wire> Wires
        {
            get
            {
                if (_wires == null)
                    _wires = new TypeFilteredCollection<Wire, Element>(this.Children);
                return _wires;
            }
        }

        /// <summary>
        /// Gets the parent-child collection of connectables.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Connectables", Justification = "TODO")]
        public IParentChildCollection<Connectable> Connectables
        {
            get
            {
                if (_connectables == null)
                    _connectables = new TypeFilteredCollection<Connectable, Element>(this.Children);
                return _connectables;
            }
        }

        /// <summary>
        /// Gets the root <see cref="RootDiagram"/> of the model.
        /// </summary>
        public RootDiagram RootDiagram
        {
            get
            {
                // Walks up to the topmost diagram ancestor; the result is null when that top
                // diagram is not a RootDiagram.
                Diagram currDgm = this;
                while (currDgm.AncestorDiagram != null)
                {
                    currDgm = currDgm.AncestorDiagram;
                }

                return currDgm as RootDiagram;
            }
        }

        /// <summary>
        /// Gets the first ancestor parent diagram of this diagram, or null if all ancestors are not <see cref="Diagram"/>s.
        /// </summary>
        public Diagram AncestorDiagram
        {
            get
            {
                return GetFirstAncestorOfType<Diagram>();
            }
        }

        /// <summary>
        /// Determines whether this diagram is a descendant of the specified diagram.
        /// </summary>
        /// <param name="otherDiagram">The potential ancestor diagram.</param>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "We're working with diagrams here")]
        public bool IsDiagramDescendantOf(Diagram otherDiagram)
        {
            if (otherDiagram == null)
                throw new ArgumentNullException("otherDiagram");

            // Any depth counts, so a grandparent diagram also makes this true; a diagram is not
            // its own descendant because GetAncestors starts at the logical parent.
            return this.GetAncestors().Contains(otherDiagram);
        }

        /// <summary>
        /// Determines if this diagram is an ancestor of the specified diagram.
        /// </summary>
        /// <param name="otherDiagram">The potential descendant diagram.</param>
        /// <returns>True if this diagram is an ancestor of the specified diagram.</returns>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "We're working with diagrams here")]
        public bool IsDiagramAncestorOf(Diagram otherDiagram)
        {
            if (otherDiagram == null)
                throw new ArgumentNullException("otherDiagram");

            return otherDiagram.IsDiagramDescendantOf(this);
        }

        /// <summary>
        /// Determines whether this diagram is a diagram sibling of the specified diagram (has the same parent).
        /// </summary>
        /// <param name="otherDiagram">The potential sibling diagram.</param>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "We're working with diagrams here")]
        public bool IsDiagramSiblingOf(Diagram otherDiagram)
        {
            if (otherDiagram == null)
                throw new ArgumentNullException("otherDiagram");

            // Compares direct parents only, so a diagram counts as its own sibling and two
            // parentless diagrams are siblings.
            return otherDiagram.Parent == this.Parent;
        }

        #region Wireable Implementation

        /// <summary>
        /// Creates a default terminal.
        /// </summary>
        /// <param name="id">The string to use as the terminal identifier.</param>
        /// <returns>The new terminal.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public override Terminal CreateTerminal(string id)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Element Visiting Methods

        /// <summary>
        /// Accepts the specified element visitor.
        /// </summary>
        /// <param name="visitor">The visitor to accept.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // The visitor's BaseCalling decides whether base visiting runs before or after
            // VisitDiagram; any other value skips it.
            if (visitor.BaseCalling == ElementVisitorBaseCalling.Before)
                base.AcceptVisitor(visitor);

            visitor.VisitDiagram(this);

            if (visitor.BaseCalling == ElementVisitorBaseCalling.After)
                base.AcceptVisitor(visitor);
        }

        #endregion

        #region IViewElement, IViewConnectable and IViewDiagram Interface Implementation

        /// <inheritdoc/>
        public override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            // The view helper is notified after the base so it sees state the base has already
            // updated.
            _viewModel.OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Gets the logical model associated with this view element; 
        /// returns itself.
        /// </summary>
        public Element LogicalModel
        {
            get { return this; }
        }

        /// <inheritdoc />
        public double Left
        {
            get { return _viewModel.Left; }
            // Every geometry setter goes through UpdateBounds so OnBoundsChanged fires only when
            // the bounds really change.
            set { UpdateBounds(left => _viewModel.Left = left, value); }
        }

        /// <inheritdoc />
        public double Top
        {
            get { return _viewModel.Top; }
            set { UpdateBounds(top => _viewModel.Top = top, value); }
        }

        /// <inheritdoc />
        public double Width
        {
            get { return _viewModel.Width; }
            set { UpdateBounds(w => _viewModel.Width = w, value); }
        }

        /// <inheritdoc />
        public double Height
        {
            get { return _viewModel.Height; }
            set { UpdateBounds(h => _viewModel.Height = h, value); }
        }

        /// <inheritdoc />
        public Rect Bounds
        {
            get { return _viewModel.Bounds; }
            set { UpdateBounds(b => _viewModel.Bounds = b, value); }
        }

        /// <inheritdoc />
        public Size MinimumSize
        {
            get { return _viewModel.MinimumSize; }
            set { _viewModel.MinimumSize = value; }
        }

        /// <inheritdoc />
        public double Angle
        {
            get { return _viewModel.Angle; }
            set { _viewModel.Angle = value; }
        }

        /// <inheritdoc />
        public double Scale
        {
            get { return _viewModel.Scale; }
            set { _viewModel.Scale = value; }
        }

        /// <inheritdoc />
        public Transform Transform
        {
            get { return _viewModel.Transform; }
        }

        /// <inheritdoc />
        public virtual bool Selectable
        {
            get { return false; }
        }

        /// <inheritdoc />
        public virtual bool FavorChildSelection
        {
            get { return true; }
        }

        /// <inheritdoc />
        public virtual bool Resizable
        {
            get { return false; }
        }

        /// <inheritdoc />
        public virtual bool Reparentable
        {
            get { return false; }
        }

        /// <summary>
        /// Returns a boolean indicating whether the associated with this view element
        /// is valid and is constructed correctly.
        /// </summary>
        /// <param name="context">The diagram validation context.</param>
        /// <returns>True if the view is valid.</returns>
        public virtual bool CheckView(ValidationContext context)
        {
            return context.IsValid;
        }

        /// <summary>
        /// Default implementation of the IViewDiagram method that actually enforces all of the required
        /// view related properties of the logical model for the diagram.
        /// </summary>
        /// <param name="context">The validation context.</param>
        public virtual void EnsureView(ValidationContext context)
        {
            // The context is ignored here; overriding EnsureView() alone changes both entry
            // points.
            this.EnsureView();   // For now the only difference between the default and the Ensure is that the context is included in the Ensure.  
                                // This may change, that it why we included this.
        }

        /// <summary>
        /// Default implementation of the IViewDiagram method that actually enforces all of the required
        /// view related properties of the logical model for the diagram.
        /// </summary>
        public virtual void EnsureView()
        {
        }

        /// <summary>
        /// Gets the valid terminals visible to an ouside API in the context of a diagram.
        /// </summary>
        public IEnumerable<Terminal> VisibleTerminals
        {
            get { return Terminals; }
        }

        /// <summary>
        /// From a point enclosed by the diagram, this method returns the diagram on which the
        /// point is visible. This may be the diagram itself or a diagram nested on a structure within it.
        /// Returns null if the point is not enclosed by the diagram.
        /// </summary>
        /// <param name="point">A point in diagram coordinate space.</param>
        /// <returns>A view diagram that is visible at that point.</returns>
        public Diagram PointToVisibleDiagram(Point point)
        {
            // Points outside this diagram give null so the caller's loop can try the next nested
            // diagram.
            if (!this.Contains(point))
                return null;
            
            // Nested diagrams are tried in node order and the first hit wins, so overlapping
            // structures favour the earlier one.
            foreach (var structure in this.Nodes.OfType<Structure>())
            {
                foreach (NestedDiagram childDiagram in structure.VisibleNestedDiagrams)
                {
                    // The point is moved into the child's coordinates before recursing, since
                    // Contains tests against a rect at the origin.
                    Point transformedPoint = this.TransformPoint(point, childDiagram);

                    var pointInsideChild = childDiagram.PointToVisibleDiagram(transformedPoint);

                    if (pointInsideChild != null)
                        return pointInsideChild;
                }
            }
            // No nested diagram claimed the point, so it lies on this diagram itself.
            return this;
        }

        /// <inheritdoc />
        public IEnumerable<IViewElement> HitTest(Rect r)
        {
            return this._viewModel.HitTest(r);
        }

        /// <inheritdoc />
        public string Template
        {
            get
            {
                return string.Empty;
            }

            set
            {
                throw new NotImplementedException();
            }
        }

        #endregion

        internal bool Contains(Point relativePoint)
        {
            var rootDiagram = this.RootDiagram;
            // The root diagram has no edge, so every point counts as inside it.
            if (rootDiagram == this)
                return true;

            // Relative coordinates: the rect runs from (0,0) to (Width,Height), so Left and Top
            // play no part.
            var rect = new Rect(new Point(0.0, 0.0), new Point(this.Width, this.Height));
            return rect.Contains(relativePoint);
        }

        private void UpdateBounds<T>(Action<T> updater, T value)
        {
            // The old bounds are captured first because the updater changes them in place.
            Rect oldBounds = _viewModel.Bounds;
            updater(value);
            if (oldBounds != _viewModel.Bounds)
                OnBoundsChanged(oldBounds, _viewModel.Bounds);
        }

        /// <summary>
        /// Called when the bounds property is set.
        /// </summary>
        /// <param name="oldBounds">The old bounds.</param>
        /// <param name="newBounds">The new bounds.</param>
        protected virtual void OnBoundsChanged(Rect oldBounds, Rect newBounds)
        {
        }

        #region Diagram Descendant Methods

        /// <summary>
        /// Gets the specified connectable from the model based on an array of identifiers.
        /// </summary>
        /// <param name="identifiers">
        /// An array of identifiers where the first item is from the
        /// child diagram of this diagram, the second in the child of that and so on.
        /// </param>
        /// <returns>The connectable found; an exception is thrown if no connectable was found.</returns>
        public Connectable GetConnectableWithPath(string[] identifiers)
        {
            // A null or empty path is rejected before any indexing.
            if(identifiers == null || identifiers.Length == 0)
                throw new ArgumentException("cannot have a null or zero lenth identifier path", "identifiers");

            int startLength = 0;
            // A leading entry equal to this diagram's own identifier is skipped, so both "D:A:B"
            // and "A:B" resolve from here when D is this diagram.
            if(identifiers[0] == Identifier)
                startLength = 1;

            // The message always names the last identifier, even when an intermediate step is what
            // failed.
            var exceptionText = string.Format(
                                    CultureInfo.InvariantCulture, 
                                    "invalid connectable identifier path, could not find connectable with the id '{0}'", 
                                    identifiers[identifiers.Length-1]);
            
            Diagram currentDiagram = this;
            // Every entry except the last must name a connectable that is itself a diagram; the
            // last may be any connectable.
            for (int i = startLength; i < identifiers.Length - 1; i++)
            {
                Connectable currentConnectable;
                if (currentDiagram.TryGetConnectable(identifiers[i], out currentConnectable))
                {
                    var targetDiagram = currentConnectable as Diagram;
                    if (targetDiagram == null)
                        throw new ArgumentException(exceptionText, "identifiers");
                    currentDiagram = targetDiagram;
                }
                else
                    throw new ArgumentException(exceptionText, "identifiers");
            }


            Connectable result;
            if (currentDiagram.TryGetConnectable(identifiers[identifiers.Length - 1], out result))
                return result;
            
            throw new ArgumentException(exceptionText, "identifiers");
        }

        /// <summary>
        /// Gets the specified connectable from the model based on a path.
        /// </summary>
        /// <param name="path">
        /// A descendent connectable path in text form.
        /// </param>
        /// <returns>The connectable found; an exception is thrown if no connectable was found.</returns>
        public Connectable GetConnectableWithPath(string path)
        {
            return this.GetConnectableWithPath(ConvertStringToIdentifiers(path));
        }

        /// <summary>
        /// Gets the specified wireable terminal from the model based on an array of identifiers.
        /// </summary>
        /// <param name="identifiers">
        /// An array of identifiers where the first item is from the
        /// child diagram of this diagram, the second in the child of that and so on.
        /// </param>
        /// <returns>The wireable terminal.</returns>
        public WireableTerminal GetTerminalWithPath(string[] identifiers)
        {
            // We simply want to strip the last element off the
            // array in order to initial search through the hierarchy
            // for the connectable.
            string[] newIdentifiers = new string[identifiers.Length - 1];
            // All but the last identifier locate the owning wireable, and the last names its
            // terminal, e.g. "A:B:T" finds B inside A, then terminal T; a single identifier leaves
            // an empty path, which throws.
            Array.Copy(identifiers, newIdentifiers, identifiers.Length - 1);
            // The cast throws InvalidCastException, not ArgumentException, when the found
            // connectable is not a Wireable.
            Wireable connectable = (Wireable)this.GetConnectableWithPath(newIdentifiers);
            return connectable.GetWireableTerminal(identifiers[identifiers.Length - 1]);
        }

        /// <summary>
        /// Gets the specified wireable terminal from the model based on a path.
        /// </summary>
        /// <param name="path">
        /// A descendent terminal path in text form.
        /// </param>
        /// <returns>The wireable terminal.</returns>
        public WireableTerminal GetTerminalWithPath(string path)
        {
            return this.GetTerminalWithPath(ConvertStringToIdentifiers(path));
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification="TODO")]
        private string[] ConvertStringToIdentifiers(string path)
        {
            // let's take the string and convert it into an array of identifiers where ":"
            // is the separator character used
            using (MixedInlineTokenizer tokenizer = new MixedInlineTokenizer(path))
            {
                List<string> ids = new List<string>();
                // The path must alternate identifier and colon, such as "A:B:C"; a leading colon
                // or a trailing colon throws.
                while (true)
                {
                    InlineToken token = tokenizer.ReadToken();
                    if (token.TokenType != InlineTokenType.Identifier)
                        throw new ArgumentException("not a valid path", "path");

                    ids.Add(token.Text);
                    if (tokenizer.PeekTokenType() != InlineTokenType.Colon)
                        break;

                    tokenizer.EatToken();
                }

                // Anything after the last identifier other than end of stream makes the path
                // invalid.
                if (InlineTokenType.EndOfStream == tokenizer.PeekTokenType())
                    return ids.ToArray();

                throw new ArgumentException("not a valid path", "path");
            }
        }

        /// <summary>
        /// Gets the connectable that is a child of a diagram using its unique identifier.
        /// </summary>
        /// <param name="identifier">The unique identifier of the connectable to return.</param>
        /// <returns>A connectable that is a child of this diagram.</returns>
        public virtual Connectable GetConnectable(string identifier)
        {
            // Lookups scan only this diagram's direct descendants, in insertion order, so the
            // first match wins.
            for (int i = 0; i < _descendants.Count; ++i)
            {
                // The cast throws when the matching descendant is not a Connectable.
                if (_descendants[i].Identifier == identifier)
                    return (Connectable)_descendants[i];
            }

            throw new ArgumentException("the connectable cannot be found", "identifier");
        }

        /// <summary>
        /// Gets the wireable that is a child of a diagram using its unique identifier.
        /// </summary>
        /// <param name="identifier">The unique identifier of the wireable to return.</param>
        /// <returns>A connectable that is a child of this diagram.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Wireable", Justification = "TODO")]
        public virtual Wireable GetWireable(string identifier)
        {
            for (int i = 0; i < _descendants.Count; ++i)
            {
                if (_descendants[i].Identifier == identifier)
                    return (Wireable)_descendants[i];
            }

            throw new ArgumentException("the connectable cannot be found", "identifier");
        }

        /// <summary>
        /// Attempts to obtain the connectable that is a child of a diagram using its unique identifier.
        /// </summary>
        /// <param name="identifier">The unique identifier of the connectable to return.</param>
        /// <param name="connectable">outputs the connectable</param>
        /// <returns>A boolean indicating whether the connectable was available.</returns>
        public virtual bool TryGetConnectable(string identifier, out Connectable connectable)
        {
            connectable = null;
            for (int i = 0; i < _descendants.Count; ++i)
            {
                // Unlike GetConnectable, a miss gives false instead of throwing; a match of the
                // wrong type still throws on the cast.
                if (_descendants[i].Identifier == identifier)
                {
                    connectable = (Connectable)_descendants[i];
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Attempts to obtain the wireable that is a child of a diagram using its unique identifier.
        /// </summary>
        /// <param name="identifier">The unique identifier of the connectable to return.</param>
        /// <param name="wireable">outputs the connectable</param>
        /// <returns>A boolean indicating whether the wireable was available.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Wireable", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "wireable", Justification = "TODO")]
        public virtual bool TryGetWireable(string identifier, out Wireable wireable)
        {
            wireable = null;
            for (int i = 0; i < _descendants.Count; ++i)
            {
                if (_descendants[i].Identifier == identifier)
                {
                    wireable = (Wireable)_descendants[i];
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Attempts to obtain the diagram descendant that is a child of a diagram using its unique identifier.
        /// </summary>
        /// <param name="identifier">The unique identifier of the descendant to attempt to return.</param>
        /// <param name="descendant">The descendant, if it has been found.</param>
        /// <returns>A boolean indicating whether the descendant was found.</returns>
        public virtual bool TryGetDescendant(string identifier, out IDiagramDescendant descendant)
        {
            descendant = null;
            for (int i = 0; i < _descendants.Count; ++i)
            {
                if (_descendants[i].Identifier == identifier)
                {
                    descendant = _descendants[i];
                    return true;
                }
            }

            return false;	
        }

        /// <summary>
        /// Determines whether the given identifier exists for any diagram descendant.
        /// </summary>
        /// <param name="identifier">The identifier to look for.</param>
        /// <returns>True if a diagram descendant has the identifier.</returns>
        internal bool HasDiagramDescendantIdentitifer(string identifier)
        {
            for (int i = 0; i < _descendants.Count; ++i)
            {
                if (_descendants[i].Identifier == identifier)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Adds a diagram descendant to the diagram.
        /// </summary>
        /// <param name="descendant">The descendant to add.</param>
        public void AddDiagramDescendant(IDiagramDescendant descendant)
        {
            if (descendant == null)
                throw new ArgumentNullException("descendant");

            bool createdNewId = false;

            // Let's make sure the descendant has a unique identifier
            if (string.IsNullOrEmpty(descendant.Identifier))
            {
                createdNewId = true;
            }
            else
            {
                if (HasDiagramDescendantIdentitifer(descendant.Identifier))
                    createdNewId = true;
            }

            if (createdNewId)
            {
                // Counting starts at Count+1 and climbs until the formatted name is free; e.g.
                // with 3 descendants and format "N{0}", "N4" is tried first.
                int cnt = _descendants.Count + 1;
                while(true)
                {
                    string identifier = string.Format(CultureInfo.InvariantCulture, descendant.IdentifierFormat,
                        cnt.ToString(CultureInfo.InvariantCulture));

                    if (!HasDiagramDescendantIdentitifer(identifier))
                    {
                        descendant.Identifier = identifier;
                        break;
                    }

                    ++cnt;
                }
            }
            
            // The descendant is added before enlisting so the recorded index is its real position.
            _descendants.Add(descendant);

            int index = _descendants.Count - 1;
            // The add is enlisted so undo can remove it at that index.
            TransactionRecruiter.EnlistListItem(this, _descendants, ListChangeTypes.Add, null, descendant, index);
        }

        internal static void AddDiagramDescendantToDiagrams(IEnumerable<Diagram> diagrams, IDiagramDescendant descendant)
        {
            if (descendant == null)
                throw new ArgumentNullException("descendant");

            bool createdNewId = false;

            // Let's make sure the descendant has a unique identifier
            if (string.IsNullOrEmpty(descendant.Identifier))
            {
                createdNewId = true;
            }
            else
            {
                // The identifier must be unique across every diagram in the set, since the same
                // descendant joins all of them.
                if (diagrams.Any(d => d.HasDiagramDescendantIdentitifer(descendant.Identifier)))
                    createdNewId = true;
            }

            if (createdNewId)
            {
                // Counting starts at the largest descendant count among the diagrams (not plus one
                // as above) and climbs until no diagram holds the name.
                int cnt = 0;
                foreach (Diagram diagram in diagrams)
                {
                    if (diagram._descendants.Count > cnt)
                        cnt = diagram._descendants.Count;
                }
                while (true)
                {
                    string identifier = string.Format(CultureInfo.InvariantCulture, descendant.IdentifierFormat,
                        cnt.ToString(CultureInfo.InvariantCulture));

                    if (!diagrams.Any(d => d.HasDiagramDescendantIdentitifer(identifier)))
                    {
                        descendant.Identifier = identifier;
                        break;
                    }

                    ++cnt;
                }
            }

            // The diagrams are enumerated again here, so the sequence must give the same diagrams
            // each time.
            foreach(var diagram in diagrams)
            {
                diagram._descendants.Add(descendant);

                int index = diagram._descendants.Count - 1;
                diagram.TransactionRecruiter.EnlistListItem(diagram, diagram._descendants, ListChangeTypes.Add, null, descendant, index);
            }
      
        }

        /// <summary>
        /// Removes a diagram descendant from the diagram.
        /// </summary>
        /// <param name="descendant">The descendant to remove.</param>
        public void RemoveDiagramDescendant(IDiagramDescendant descendant)
        {
            // The index is captured before removal so undo can reinsert at the same place.
            int index = _descendants.IndexOf(descendant);
            // don't remove by index, because we want to be sure that the
            // thing that we're removing is the thing we're being asked to
            // remove.
            _descendants.Remove(descendant);
            TransactionRecruiter.EnlistListItem(this, _descendants, ListChangeTypes.Remove, descendant, null, index);
        }

        #endregion

        private ViewElementHelper<Diagram> _viewModel;

        /// <inheritdoc />
        public override void SwapConnections(Connectable connectable)
        {
            throw new NotImplementedException();
        }

        #region Wiring Methods for wiring within a diagram

        /// <summary>
        /// Wires the connnectable that is passed in as the the start connectable of a wire that is associated with a hint of how the
        /// wire is intended to be routed, to the end connectable of the same type, as well as the list of intended control points. This
        /// method will throw an exception if the start or end connectables is invalid or in an invalid state.
        /// </summary>
        /// <param name="start">The start connectable object of the operation to start wiring.</param>
        /// <param name="end">The end connectable object of the operation to start wiring.</param>
        /// <param name="tackPoints">The user-supplied intended tack points list that must have at least two points.</param>
        /// <returns>A result object containing the wire and the user hint that can be used by a wiring subsystem to
        /// report how the wire is routed to the end user.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        public WiringResult WireWithin(IWiringStart start, IWiringEnd end, IList<DiagramPoint> tackPoints)
        {
            if (start == null)
                throw new ArgumentNullException("start");
            if (end == null)
                throw new ArgumentNullException("end");
            // The first point starts the wire and the last ends it; the count is read before the
            // null checks matter, so a null list throws NullReferenceException.
            if (tackPoints.Count < 2)
                throw new ArgumentException("There must be at least two task points", "tackPoints");

            WireRouteHint userHint = WireRouteHint.AnyDirection;
            WiringContext ctx = start.StartWiring(WiringScope.IntraDiagram, WireDanglingEndHandling.Clip, tackPoints[0]);

            // tack all but two of the points of our object
            for (int i = 1; i < tackPoints.Count - 1; i++)
            {
                // Only the interior points become tacks, e.g. four points give two tacks.
                ctx.TackCurrentWire(userHint, tackPoints[i], WiringTackBehavior.HitVisibleDiagram);
            }

            return end.EndWiring(
                ctx, 
                userHint,
                tackPoints[tackPoints.Count - 1] // specify the final point of our wire
                );
        }

        /// <summary>
        /// Wires the connnectable that is passed in as the the start connectable of a wire that is associated with a hint of how the
        /// wire is intended to be routed, to the end connectable of the same type. This method will throw an exception if the start or end
        /// connectables is invalid or in an invalid state.
        /// </summary>
        /// <param name="start">The start connectable object of the operation to start wiring.</param>
        /// <param name="end">The end connectable object of the operation to start wiring.</param>
        /// <returns>A result object containing the wire and the user hint that can be used by a wiring subsystem to
        /// report how the wire is routed to the end user.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification="TODO")]
        public WiringResult WireWithin(IWiringStart start, IWiringEnd end)
        {
            if (start == null)
                throw new ArgumentNullException("start");
            if (end == null)
                throw new ArgumentNullException("end");

            WiringContext ctx = start.StartWiring(WiringScope.IntraDiagram, WireDanglingEndHandling.Clip);

            return end.EndWiring(
                ctx,
                WireRouteHint.AnyDirection
                );
        }

        /// <summary>
        /// Wires two connectables without regard for any automatic routing system.
        /// </summary>
        /// <param name="start">The start wiring object.</param>
        /// <param name="end">The end wiring object.</param>
        /// <returns>A basic wiring result (with no hint information).</returns>
        public WiringResult WireWithinNoAutoRouting(IWiringStart start, IWiringEnd end)
        {
            if (start == null)
                throw new ArgumentNullException("start");
            if (end == null)
                throw new ArgumentNullException("end");

            // Auto-routing is switched off only for this call and then restored, even when
            // WireWithin throws.
            bool shouldAutoRoute = start.WiringBehavior.AutoRoutingEnabled;
            start.WiringBehavior.AutoRoutingEnabled = false;
            try
            {
                WiringResult result = WireWithin(start, end);
                return result;
            }
            finally
            {
                start.WiringBehavior.AutoRoutingEnabled = shouldAutoRoute; //Set the value of autoroute back to the default value.
            }
        }

        /// <summary>
        /// Wires the connnectable that is passed in as the the start connectable of a wire that is associated with a hint of how the
        /// wire is intended to be routed, to the end connectable of the same type, as well as the list of intended control points. This
        /// method will throw an exception if the start or end connectables is invalid or in an invalid state.
        /// </summary>
        /// <param name="startIdentifierPath">The start connectable identifier path.</param>
        /// <param name="endIdentifierPath">The end connectable identifier path.</param>
        /// <returns>A result object containing the wire and the user hint that can be used by a wiring subsystem to
        /// report how the wire is routed to the end user.</returns>
        public WiringResult WireWithin(string startIdentifierPath, string endIdentifierPath)
        {
            return this.WireWithin(this.GetTerminalWithPath(startIdentifierPath), this.GetTerminalWithPath(endIdentifierPath));		
        }

        /// <summary>
        /// Wires based on the device independent wire description
        /// </summary>
        /// <param name="wireDescription">The device independent wire description</param>
        /// <returns>A result object containing the wire and the user hint that can be used by a wiring subsystem to
        /// report how the wire is routed to the end user.</returns>
        public WiringResult WireWithin(string wireDescription)
        {
            if (this.Model == null)
                throw new InvalidOperationException("Requires a model");

            if (this.Model.DefaultWiringBehavior == null)
                throw new InvalidOperationException("Requires a wiring behavior");

            var wire = this.Model.DefaultWiringBehavior.CreateWire();

            try
            {
                // The wire must be on the diagram before its description can connect it.
                Wires.Add(wire);

                WireDescription description = new WireDescription(wire, XmlModelParser.ParseJoints(wireDescription));

                DiagramWireDescriptionContext context = new DiagramWireDescriptionContext(this);
                bool success = description.TryConnectAndLayoutWire(context);
                
                // if it isn't successfull, remove the failed wire...
                if (!success)
                    throw new ArgumentException("Bad wire description", "wireDescription");

                return new WiringResult(
                    wire.WalkJoints().Select(j => j.Current),
                    Enumerable.Empty<Mapping<WireJoint>>());
            }
            catch
            {
                // Any failure, including parse errors, takes the wire off the diagram so no
                // partial wire is left behind.
                Wires.Remove(wire);
                throw;
            }
        }

        /// <summary>
        /// Used to preview an end wiring operation on a specified diagram.
        /// </summary>
        /// <param name="wiringContext">The wiring context to complete.</param>
        /// <param name="userHint">How the wire gets routed.</param>
        /// <param name="p">The point to receive the event.</param>
        /// <returns>A wire joint that represents that the point would be from a user perspective as the end of the wiring operation.</returns>
        public WireJoint PreviewEndWiring(WiringContext wiringContext, WireRouteHint userHint, DiagramPoint p)
        {
            return wiringContext.PreviewEndOnDiagram(userHint, p);
        }

        #endregion

        #region Wiring methods for diagram to diagram wiring
    
        /// <summary>
        /// Wires from this diagram to the specified diagram with control points. Wiring binds a wire end to the diagram (so if 
        /// the junction's bounds are changed, the wire end being wired moves with the junction's new bounds, and remains connected).
        /// </summary>
        /// <param name="context">The pending wiring context whos endpoint to complete.</param>
        /// <param name="userHint">The hint that describes how the end of this wiring operation is intended to be routed.</param>
        /// <param name="p">The point that is used as the end of this wiring operation.</param>
        /// <returns>A wiring result that contains the wire and the hint used by the wiring subsystem for how the path is routed.</returns>
        public WiringResult EndWiring(WiringContext context, WireRouteHint userHint, DiagramPoint p)
        {
            // The point is converted into this diagram's coordinates before ending the wire.
            return context.EndOnDiagram(userHint, p.TransformTo(this));
        }

        /// <summary>
        /// Wires from this diagram to the specified diagram. Wiring binds a wire end to the diagram (so if 
        /// the junction's bounds are changed, the wire end being wired moves with the junction's new bounds, and remains connected)
        /// and uses the top/left corner as the end point of our wiring.
        /// </summary>
        /// <param name="context">The pending wiring context whos endpoint to complete.</param>
        /// <param name="userHint">The hint that describes how the end of this wiring operation is intended to be routed.</param>
        /// <returns>A wiring result that contains the wire and the hint used by the wiring subsystem for how the path is routed.</returns>
        public WiringResult EndWiring(WiringContext context, WireRouteHint userHint)
        {
            // With no point given, the wire ends at this diagram's local origin.
            DiagramPoint p = new DiagramPoint(this, new Point(0, 0));
            return this.EndWiring(context, userHint, p);
        }

        #endregion

        /// <summary>
        /// Create a list of diagrams to get from one diagram to the other.
        /// </summary>
        /// <param name="endDiagram">The diagram at the end of the path.</param>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification="TODO")]
        public List<Diagram> GetPathToDiagram(Diagram endDiagram)
        {
            List<Diagram> dgmPath = new List<Diagram>();

            // Each list runs from the diagram itself up to its root, which is added last.
            List<Diagram> parentsOfStart = CollectParentDiagrams(this, this.RootDiagram);
            List<Diagram> parentsOfEnd = CollectParentDiagrams(endDiagram, endDiagram.RootDiagram);

            Diagram foundOwner = null;
            NestedDiagram startSibling = null;
            NestedDiagram endSibling = null;

            // The closest shared ancestor, or the nearest pair of sibling nested diagrams, is
            // searched for, starting at the start diagram's lowest level.
            foreach (Diagram prtStart in parentsOfStart)
            {
                foreach (Diagram prtEnd in parentsOfEnd)
                {
                    if (prtStart == prtEnd)
                    {
                        foundOwner = prtStart;
                        break;
                    }
                    else if (prtStart.IsDiagramSiblingOf(prtEnd))
                    {
                        // Siblings are assumed to be nested diagrams; any other diagram type
                        // throws here.
                        startSibling = (NestedDiagram)prtStart;
                        endSibling = (NestedDiagram)prtEnd;
                        break;
                    }
                }

                if (startSibling != null || foundOwner != null)
                    break;
            }

            int index = 0;
            if (startSibling != null)
            {
                index = parentsOfStart.IndexOf(startSibling);
            }
            else
            {
                index = parentsOfStart.IndexOf(foundOwner);
            }

            // The start diagrams below the meeting level are added, going upward.
            for (int i = 0; i < index; i++)
                dgmPath.Add(parentsOfStart[i]);

            if (startSibling != null)
            {
                NestedDiagram curr = startSibling;
                // Steps through nested diagrams of the same structure toward the end sibling, by
                // index direction; the end sibling itself is added by the loop below.
                while (curr != endSibling)
                {
                    dgmPath.Add(curr);

                    if (startSibling.Index < endSibling.Index)
                        curr = curr.NextNestedDiagram;
                    else
                        curr = curr.PreviousNestedDiagram;
                }
            }

            if (endSibling != null)
            {
                index = parentsOfEnd.IndexOf(endSibling);
            }
            else
            {
                index = parentsOfEnd.IndexOf(foundOwner);
            }
            // The end side is added downward from the meeting level, so the path ends at
            // endDiagram.
            for (int i = index; i >= 0; i--)
                dgmPath.Add(parentsOfEnd[i]);

            return dgmPath;
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification="TODO")]
        private List<Diagram> CollectParentDiagrams(Diagram startDiagram, Diagram endDiagram)
        {
            List<Diagram> parents = new List<Diagram>();
            // Stops at the given end or when ancestors run out; the end is still added even if it
            // was not reached.
            for (Diagram currDiagram = startDiagram; currDiagram != null && currDiagram != endDiagram; currDiagram = currDiagram.AncestorDiagram)
                parents.Add(currDiagram);

            parents.Add(endDiagram);
            return parents;
        }

        private List<IDiagramDescendant> _descendants = new List<IDiagramDescendant>();
        private TypeFilteredCollection<Node, Element> _nodes;
        private TypeFilteredCollection<Wire, Element> _wires;
        private TypeFilteredCollection<Connectable, Element> _connectables;

        /// <inheritdoc/>
        public virtual MergeResult Merge(MergeScriptResolver resolver, IEnumerable<Element> toMerge)
        {
            // Everything is added as children with no conflict handling, and all of it is reported
            // as added.
            Children.AddRange(toMerge);
            MergeResult result = new MergeResult();
            result.ElementsAdded = toMerge.ToList();
            return result;
        }

    }
}
