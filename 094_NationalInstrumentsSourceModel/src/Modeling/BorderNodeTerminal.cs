using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;

using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// A Terminal connecting to/from nodes on a border node
    /// </summary>
    [DebuggerDisplay("BorderNodeTerminal, Id = {Identifier}, Name = {Name}, Bounds = {Bounds}, Hotspot = {RelativeHotspot}, Role = {Role}, Primary = {Primary}")]
    public class BorderNodeTerminal : WireableTerminal
    {
        private BorderNodeTerminalRole _role;
        private bool _primary;
        /// <summary>
        /// Starts at -1 rather than 0, so a terminal that was never given a group is distinct from
        /// group 0.
        /// </summary>
        private int _group = -1;

        /// <summary>
        /// Initializes a new instance of the <see cref="BorderNodeTerminal"/> class.
        /// </summary>
        public BorderNodeTerminal()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BorderNodeTerminal"/> class.
        /// </summary>
        /// <param name="direction">The direction of data through the terminal.</param>
        /// <param name="dataType">The data type of the terminal.</param>
        /// <param name="identifier">The identifier of the terminal.</param>
        /// <param name="name">The name of the terminal.</param>
        /// <param name="bounds">The bounds of the terminal.</param>
        /// <param name="hotPoint">The relative hotpoint of the terminal.</param>
        public BorderNodeTerminal(Direction direction, IDataType dataType, string identifier, string name, Rect bounds, Point hotPoint)
            : base(direction, dataType, identifier, name, bounds, hotPoint)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BorderNodeTerminal"/> class.
        /// </summary>
        /// <param name="direction">The direction of data through the terminal.</param>
        /// <param name="dataType">The data type of the terminal.</param>
        /// <param name="identifier">The identifier of the terminal.</param>
        /// <param name="name">The name of the terminal.</param>
        /// <param name="geometry">The geometry of the terminal.</param>
        public BorderNodeTerminal(Direction direction, IDataType dataType, string identifier, string name, TerminalGeometry geometry)
            : base(direction, dataType, identifier, name, geometry)
        {
        }

        /// <summary>
        /// Gets the parent <see cref="BorderNode"/> of this terminal.
        /// </summary>
        public BorderNode BorderNode
        {
            get
            {
                if (Parent != null)
                {
                    // A parent that is not a BorderNode, such as a MergeScript, which CheckModel
                    // also accepts, gives null here.
                    return Parent as BorderNode;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets or sets the type of the terminal's role in relation to its parent border node.
        /// </summary>
        public BorderNodeTerminalRole Role
        {
            get
            {
                return _role;
            }

            set
            {
                // Setting the current value again is a no-op, so no empty undo step is recorded.
                if (_role != value)
                {
                    BorderNodeTerminalRole oldRole = _role;
                    _role = value;
                    // The field is updated before enlisting, and the undo callback writes straight
                    // to the field, so replaying a change never re-enlists a new transaction item.
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "Role",
                        oldRole,
                        _role,
                        (r, _) => _role = r,
                        TransactionHints.Semantic | TransactionHints.Visual);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the terminal is primary on its <see cref="BorderNode"/>.
        /// </summary>
        public bool Primary
        {
            get
            {
                return _primary;
            }

            set
            {
                if (_primary != value)
                {
                    bool oldValue = _primary;
                    _primary = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "Primary",
                        oldValue,
                        _primary,
                        (p, _) => _primary = p,
                        TransactionHints.Semantic | TransactionHints.Visual);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating which group the terminal belongs to on its <see cref="BorderNode"/>.
        /// </summary>
        public int Group
        {
            get
            {
                return _group;
            }

            set
            {
                if (_group != value)
                {
                    int oldValue = _group;
                    // Same pattern as Role: the old value is captured first so the undo entry can
                    // restore it.
                    _group = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "Group",
                        oldValue,
                        _group,
                        (g, _) => _group = g,
                        TransactionHints.Semantic | TransactionHints.Visual);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the terminal is an alias of another terminal.
        /// </summary>
        public override bool IsAliased
        {
            get
            {
                if (BorderNode != null && BorderNode.Structure != null)
                {
                    // A terminal is aliased when it sits in the structure's own terminals or in
                    // the terminals of one of its nested diagrams; AliasParent must use the same
                    // two tests in the same order.
                    if (BorderNode.Structure.Terminals.Contains(this))
                    {
                        return true;
                    }

                    IEnumerable<NestedDiagram> ndToAlias = from d in BorderNode.Structure.NestedDiagrams
                                                           where d.Terminals.Contains(this)
                                                           select d;
                    return ndToAlias.Any();
                }

                return false;
            }
        }

        /// <summary>
        /// Gets the terminal that this terminal aliases.
        /// </summary>
        public override Connectable AliasParent
        {
            get
            {
                if (BorderNode != null && BorderNode.Structure != null)
                {
                    if (BorderNode.Structure.Terminals.Contains(this))
                    {
                        // The outer-side alias parent is the structure itself, while the
                        // inner-side one is the nested diagram that holds the terminal.
                        return BorderNode.Structure;
                    }

                    IEnumerable<NestedDiagram> ndToAlias = from d in BorderNode.Structure.NestedDiagrams
                                                           where d.Terminals.Contains(this)
                                                           select d;
                    return ndToAlias.FirstOrDefault();
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the <see cref="Diagram"/> associated with this terminal.
        /// </summary>
        public override Diagram Diagram
        {
            get
            {
                // Both the terminal and its border node must be placed before a diagram can be
                // found; otherwise the result is null, not an exception.
                if (Parent == null || BorderNode.Parent == null)
                {
                    return null;
                }

                Diagram diagram = null;
                if (IsStructureSide())
                {
                    // The structure's diagram is returned only when its direct parent is a
                    // Diagram; any other parent gives null.
                    if (BorderNode.Structure.Parent as Diagram != null)
                    {
                        diagram = BorderNode.Structure.Diagram;
                    }
                }
                else
                {
                    diagram = FindDiagramInStructure();
                }

                return diagram;
            }
        }

        /// <summary>
        /// Gets the <see cref="TerminalSide"/> of the terminal from its relative hotspot.
        /// </summary>
        public override TerminalSide Side
        {
            get
            {
                TerminalSide side;
                // Picks the border edge closest to the hotspot. Example: on a 20x40 node with
                // hotspot (18, 5), the distances are top 5, bottom 35, left 18, right 2, so the
                // side is Right.
                double worstCaseDist = ActualHotspot.Y; // top
                double dist = Math.Abs(BorderNode.Height - ActualHotspot.Y); // bottom
                if (dist < worstCaseDist)
                {
                    worstCaseDist = dist;
                }

                dist = ActualHotspot.X; // left
                if (dist < worstCaseDist)
                {
                    worstCaseDist = dist;
                }

                dist = Math.Abs(BorderNode.Width - ActualHotspot.X); // right
                if (dist < worstCaseDist)
                {
                    worstCaseDist = dist;
                }

                // find best option
                if (worstCaseDist == ActualHotspot.Y)
                {
                    // top
                    side = TerminalSide.Top;
                }
                else if (worstCaseDist == Math.Abs(BorderNode.Height - ActualHotspot.Y))
                {
                    // bottom
                    side = TerminalSide.Bottom;
                }
                else if (worstCaseDist == ActualHotspot.X)
                {
                    // left
                    side = TerminalSide.Left;
                }
                else
                {
                    // right
                    side = TerminalSide.Right;
                }

                return side;
            }
        }

        /// <summary>
        /// Transforms the ActualHotspot to a supplied diagram's parent coordinates.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <returns>Actual Hotspot mapped to space of diagram.</returns>
        public override Point TransformActualHotspot(Diagram diagram)
        {
            if (Parent == null)
            {
                throw new InvalidOperationException("cannot request hot spot for a terminal not in a diagram");
            }

            // A null diagram maps the hotspot to the root origin, not to any particular diagram's
            // space.
            if (diagram == null)
            {
                return IViewElementHelper.TransformPointToOrigin(BorderNode, ActualHotspot);
            }

            return IViewElementHelper.TransformPoint(BorderNode, ActualHotspot, diagram);
        }

        private bool IsStructureSide()
        {
            // side is structure side if this terminal is within the structure
            if (Parent == null)
            {
                return false;
            }

            if (BorderNode.Parent == null)
            {
                return false;
            }

            // Unlike IsAliased, this does not check that Structure is non-null.
            return BorderNode.Structure.Terminals.Contains(this);
        }

        private Diagram FindDiagramInStructure()
        {
            if (Parent == null)
            {
                return null;
            }

            if (BorderNode.Structure == null)
            {
                return null;
            }

            return BorderNode.Structure.NestedDiagrams.Where(d => d.Terminals.Contains(this)).FirstOrDefault();
        }

        /// <summary>
        /// Checks the model.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>true if no errors, false if errors.</returns>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "BorderNode", Justification = "TODO")]
        public override bool CheckModel(ValidationContext context)
        {
            context.Assert(Parent == null || (Parent as BorderNode) != null || (Parent as MergeScript) != null, "invalid parent");
            // A role of Unknown always fails validation. Outer and Inner roles need an
            // ancestor-to-descendant relationship, and Sibling needs sibling-to-sibling.
            context.Assert(!(Role == BorderNodeTerminalRole.Unknown), "invalid role");

            if (BorderNode != null)
            {
                context.Assert(
                    ((Role == BorderNodeTerminalRole.Outer || Role == BorderNodeTerminalRole.Inner) && BorderNode.Relationship == BorderNodeRelationship.AncestorToDescendant) ||
                    (Role == BorderNodeTerminalRole.Sibling && BorderNode.Relationship == BorderNodeRelationship.SiblingToSibling),
                    "invalid role for BorderNode");
            }

            return base.CheckModel(context);
        }

        /// <summary>
        /// Validates the terminal.  Extends the <see cref="Terminal"/> check to look for misconfigured
        /// wires.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>
        /// true if no errors, false if errors.
        /// </returns>
        public override bool Validate(ValidationContext context)
        {
            CheckView(context);
            return base.Validate(context);
        }

        /// <summary>
        /// Occurs as the terminal is being deleted.
        /// </summary>
        protected override void OnDeleting()
        {
            base.OnDeleting();

            // The base cleanup runs first; after that, the alias is dropped from the collection of
            // whichever owner IsAliased found.
            if (IsAliased)
            {
                AliasParent.Terminals.RemoveAlias(this);
            }
        }

        /// <summary>
        /// An event was fired for the underlying element
        /// </summary>
        /// <param name="propertyName">The name of the changed property.</param>
        public override void OnPropertyChanged(string propertyName)
        {
            // A data type change on a terminal whose parent is a Tunnel is passed up so that the
            // tunnel raises its own DataType change.
            if (propertyName.Equals("DataType") && (Parent != null) && (Parent as Tunnel) != null)
            {
                Parent.OnPropertyChanged("DataType");
            }

            base.OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Visits the element using the supplied visitor and optionally propagates the visitor to children.
        /// </summary>
        /// <param name="visitor">The element visitor.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // The visitor's BaseCalling setting decides whether the base visit runs before or
            // after the border-node-terminal visit.
            if (visitor.BaseCalling == ElementVisitorBaseCalling.Before)
            {
                base.AcceptVisitor(visitor);
            }

            visitor.VisitBorderNodeTerminal(this);

            if (visitor.BaseCalling == ElementVisitorBaseCalling.After)
            {
                base.AcceptVisitor(visitor);
            }
        }
    }
}
