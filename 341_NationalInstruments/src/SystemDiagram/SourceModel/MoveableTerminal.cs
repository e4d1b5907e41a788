/*
 * Gives terminals that slide around a hardware node a rectangular view whose geometry is derived
 * from the hotspot and the side it sits on. Reading Bounds turns the hotspot and side into a
 * rectangle. Writing Bounds, Left, Top, Width or Height picks the side nearest the rectangle's
 * centre and puts the hotspot at the midpoint of that edge. Every hotspot change also updates
 * SideAffinity, which breaks ties between equally near edges and is recorded in the transaction.
 * EnsureView repositions the hotspot for the parts view or icon view of the owning SystemHardware,
 * and PrepareTerminalAndReplaceIfNeeded finds or creates the terminal for a prepared port.
 */
using System;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// A terminal that can be wired to tunnels and can be moved around a <see cref="SystemHardware" /> object.
    /// </summary>
    public abstract class MoveableTerminal : NodeTerminal, IViewElement
    {
        /// <summary>
        /// <see cref="MoveableCablingTerminal.AssociatedSystemHardware"/> <see cref="PropertySymbol"/>.
        /// </summary>
        public static readonly PropertySymbol AssociatedSystemHardwarePropertySymbol =
            Element.ExposeNonObservingIdReferenceProperty<MoveableTerminal>("AssociatedSystemHardware", obj => obj.AssociatedSystemHardware,
                (obj, value) => obj.AssociatedSystemHardware = (SystemHardware)value);

        /// <summary>
        /// Bounds is the property name the Hotspot setter raises, since Bounds is derived from the
        /// hotspot.
        /// </summary>
        internal const string BoundsPropertyName = "Bounds";
        internal const string HotspotPropertyName = "Hotspot";

        internal abstract ConnectionFacilitator ConnectionFacilitator { get; }

        /// <summary>
        /// Gets or sets the associated <see cref="SystemHardware"/> element.
        /// </summary>
        internal SystemHardware AssociatedSystemHardware { get; set; }

        /// <summary>
        /// Visibility of associated <see cref="SystemHardware"/>.
        /// </summary>
        internal virtual bool IsAssociatedSystemHardwareVisible
        {
            // Throws NullReferenceException when no associated hardware is set; overrides may
            // answer differently.
            get { return AssociatedSystemHardware.IsContentVisible; }
        }

        /// <summary>
        /// Deletes this moveable terminal and creates a copy of it on the specified <see cref="SystemHardware" />.
        /// </summary>
        /// <param name="newParent">New parent node.</param>
        internal virtual void DeleteAndCreateCopyOnDifferentNode(SystemHardware newParent)
        { }

        #region IViewElement members

        public Element LogicalModel => this;

        public float Left
        {
            get { return Bounds.Left; }
            // Each edge setter rebuilds Bounds with the other three values, so it goes through the
            // Bounds setter and ends up moving the hotspot.
            set { Bounds = new Core.SMRect(value, Top, Width, Height); }
        }

        public float Top
        {
            get { return Bounds.Top; }
            set { Bounds = new Core.SMRect(Left, value, Width, Height); }
        }

        public float Width
        {
            get { return Bounds.Width; }
            set { Bounds = new Core.SMRect(Left, Top, value, Height); }
        }

        public float Height
        {
            get { return Bounds.Height; }
            set { Bounds = new Core.SMRect(Left, Top, Width, value); }
        }

        public Core.SMRect Bounds
        {
            get
            {
                // A terminal not yet on a node has an empty rectangle.
                if (Node == null)
                {
                    return new Core.SMRect();
                }

                // Logic to get the latest expanded size of the terminal based on the side it is placed on.
                var side = Side;
                switch (side)
                {
                    case TerminalSide.Right:
                        // The hotspot is the rectangle's right-edge midpoint: with a 20 by 10
                        // default size and hotspot (100, 50), this gives (80, 45, 20, 10). The X
                        // coordinate is truncated to an integer before the offset.
                        return new Core.SMRect(
                            (int)Hotspot.X - this.DefaultSize.Width,
                            (int)Hotspot.Y - this.DefaultSize.Height / 2.0F,
                            this.DefaultSize.Width,
                            this.DefaultSize.Height);
                    case TerminalSide.Left:
                        return new Core.SMRect(
                            (int)Hotspot.X,
                            (int)Hotspot.Y - this.DefaultSize.Height / 2.0F,
                            this.DefaultSize.Width,
                            this.DefaultSize.Height);
                    // Top and Bottom rectangles swap width and height, so the terminal lies
                    // rotated with the hotspot at the middle of its bottom or top edge.
                    case TerminalSide.Top:
                        return new Core.SMRect(
                        (int)Hotspot.X - this.DefaultSize.Height / 2.0F,
                        (int)Hotspot.Y - this.DefaultSize.Width,
                            this.DefaultSize.Height,
                        this.DefaultSize.Width);
                    case TerminalSide.Bottom:
                        return new Core.SMRect(
                            (int)Hotspot.X - this.DefaultSize.Height / 2.0F,
                            (int)Hotspot.Y,
                            this.DefaultSize.Height,
                            this.DefaultSize.Width);
                    default:
                        throw new System.InvalidOperationException("Terminal.Side returned an unexpected value.");
                }
            }
            set
            {
                if (Node == null)
                {
                    return;
                }

                // The side comes from the rectangle's centre in node coordinates, with the current
                // affinity breaking ties. Setting (80, 45, 20, 10) on a 100 by 100 node gives
                // centre (90, 50), nearest the Right edge, and hotspot (100, 50), which reads back
                // as the same rectangle.
                switch (TerminalSideFromHotspot(value.Center, ((IViewElement)Node).GetSize(), this.SideAffinity))
                {
                    case TerminalSide.Right:
                        Hotspot = new Core.SMPoint(value.Left + value.Width, value.Top + (value.Height / 2.0F));
                        break;
                    case TerminalSide.Left:
                        Hotspot = new Core.SMPoint(value.Left, value.Top + (value.Height / 2.0F));
                        break;
                    case TerminalSide.Top:
                        Hotspot = new Core.SMPoint(value.Left + (value.Width / 2.0F), value.Top + value.Height);
                        break;
                    case TerminalSide.Bottom:
                        Hotspot = new Core.SMPoint(value.Left + (value.Width / 2.0F), value.Top);
                        break;
                    default:
                        throw new System.InvalidOperationException("Unexpected value for side calculated from the given bounds value.");
                }
            }
        }

        /// <summary>
        /// Gets the side of a node of the given size whose edge is nearest to a point in the node's coordinates (a hotspot
        /// on the left edge is on the Left side); where edges are equally near, the affinity wins if it is one of them.
        /// </summary>
        private static TerminalSide TerminalSideFromHotspot(Core.SMPoint hotspot, Core.SMSize nodeSize, TerminalSide affinity)
        {
            // Distances to each edge use absolute values, so points outside the node count too.
            var distances = new[]
            {
                new System.Collections.Generic.KeyValuePair<TerminalSide, double>(TerminalSide.Left, System.Math.Abs(hotspot.X)),
                new System.Collections.Generic.KeyValuePair<TerminalSide, double>(TerminalSide.Right, System.Math.Abs(nodeSize.Width - hotspot.X)),
                new System.Collections.Generic.KeyValuePair<TerminalSide, double>(TerminalSide.Top, System.Math.Abs(hotspot.Y)),
                new System.Collections.Generic.KeyValuePair<TerminalSide, double>(TerminalSide.Bottom, System.Math.Abs(nodeSize.Height - hotspot.Y)),
            };
            var nearest = distances.Min(pair => pair.Value);
            var nearestSides = distances.Where(pair => pair.Value == nearest).Select(pair => pair.Key).ToList();
            // Ties go to the affinity when it is among them, and otherwise to the first tied side
            // in Left, Right, Top, Bottom order. On a 100 by 40 node, point (95, 5) is 5 from both
            // Right and Top, giving Top under Top affinity and Right otherwise.
            return nearestSides.Contains(affinity) ? affinity : nearestSides[0];
        }

        private TerminalSide _sideAffinity;
        public TerminalSide SideAffinity
        {
            get
            {
                return _sideAffinity;
            }
            internal set
            {
                if (_sideAffinity != value)
                {
                    // The old and new values go into the transaction; when the transaction
                    // restores a value, the lambda writes the field directly instead of calling
                    // this setter, so no new entry is recorded.
                    var originalValue = _sideAffinity;
                    _sideAffinity = value;

                    // Enlist this value in the transaction.
                    TransactionRecruiter.EnlistPropertyItem(this,
                        "SideAffinity",
                        originalValue,
                        _sideAffinity,
                        (s, _) => _sideAffinity = s,
                        TransactionHints.Visual);
                }
            }
        }

        public virtual Core.SMSize MinimumSize
        {
            get
            {
                // Matches the rotated rectangles of Bounds: top and bottom terminals swap the
                // default width and height.
                if (Side == TerminalSide.Top || Side == TerminalSide.Bottom)
                {
                    return new Core.SMSize(this.DefaultSize.Height, this.DefaultSize.Width);
                }

                return this.DefaultSize;
            }
        }

        public virtual Core.SMSize MaximumSize
        {
            get { return StockDiagramGeometries.MaximumSize; }
        }

        public float Angle
        {
            get { return 0; }
        }

        /// <summary>The terminal's rotation by its angle with its scale on the diagonal (no offset: its position is added apart).</summary>
        private System.Windows.Media.Matrix GetMatrix()
        {
            var radians = Angle * Math.PI / 180;
            // With Angle 0 and Scale 1 this is the identity matrix, so Transform leaves points
            // unchanged.
            return new System.Windows.Media.Matrix(Math.Cos(radians) * Scale, -Math.Sin(radians), Math.Sin(radians), Math.Cos(radians) * Scale, 0, 0);
        }

        public float Scale
        {
            get { return 1; }
        }

        public Core.SMPoint Translate
        {
            get { return new Core.SMPoint(0, 0); }
        }

        public Core.PlatformTransform Transform
        {
            get { return new Core.PlatformTransform(this.GetMatrix()); }
        }

        /// <summary>
        /// Performs the necessary actions to complete view initialization.
        /// </summary>
        public virtual void EnsureView(EnsureViewHints hints)
        {
            // Node is cast to SystemHardware, so this throws InvalidCastException on any other
            // node type.
            if (((SystemHardware)Node).InPartsView)
            {
                EnsureViewForPartsView();
            }
            else
            {
                EnsureViewForIconView();
            }
        }

        public virtual ViewElementTemplate Template
        {
            get { return ViewElementTemplate.NotATemplate; }
            // Templates are unsupported: any assignment throws.
            set { throw new NotSupportedException(); }
        }

        bool IViewElement.Visible => true;

        public ViewAlignment ViewAlignment => ViewAlignment.None;

        #endregion

        private void EnsureViewForPartsView()
        {
            // The hotspot's distances to the node's left and right edges decide the side; when
            // they are equal, SideAffinity decides.
            var hotspotXFromLeft = System.Math.Abs(Hotspot.X);
            var hotspotXFromRight = System.Math.Abs(Hotspot.X - Node.Width);

            var side = (hotspotXFromLeft < hotspotXFromRight) ?
                                    TerminalSide.Right : (hotspotXFromRight < hotspotXFromLeft) ? TerminalSide.Left : SideAffinity;

            float positionX = 0;
            switch (side)
            {
                case TerminalSide.Left:
                    positionX = Node.Width;
                    break;
                default:
                    positionX = 0;
                    break;
            }
            
            // The vertical position follows the associated hardware: its top, or the value an
            // override supplies, is mapped from its own diagram into the node's diagram.
            var positionYInTargetDiagram = new DiagramPoint(AssociatedSystemHardware.OwningDiagram, new Core.SMPoint(AssociatedSystemHardware.Left, VerticalOffsetOfAssociatedSystemHardwareDiagram));
            positionYInTargetDiagram = positionYInTargetDiagram.TransformTo(Node.OwningDiagram);

            // The point is made relative to the node and pushed down 10 units: if the mapped point
            // has Y 250 and the node's top is 100, the hotspot Y is 160.
            float positionY = positionYInTargetDiagram.Point.Y - Node.Top;
            float offset = 10.0F;
            positionY += offset;
            
            Hotspot = new Core.SMPoint(positionX, positionY);
        }

        /// <summary>
        /// Overridable so subclasses can align the parts-view hotspot to something other than the
        /// associated hardware's top.
        /// </summary>
        protected virtual float VerticalOffsetOfAssociatedSystemHardwareDiagram => AssociatedSystemHardware.Top;

        private void EnsureViewForIconView()
        {
            // A terminal already on the node's edge, aligned, and clear of every other terminal
            // keeps its place.
            if (SystemDiagramWiringHelper.IsOnBoundaryAndAligned(Hotspot + Node.TopLeft, Node.Bounds) &&
                !SystemDiagramWiringHelper.IsOverlappingWithAnyOtherTerminal(this, Node.Terminals))
            {
                return;
            }

            // If a terminal was added / removed, pin it as close as possible to its old spot.
            // However, if the side is no longer available, win a new one.
            var hotspotWeb = Hotspot;
            // Moves the hotspot to an edge chosen from SideAffinity before asking for a free
            // position; any other value leaves it unchanged.
            switch (this.SideAffinity)
            {
                case TerminalSide.Right:
                    // Remove X
                    hotspotWeb.X = 0;
                    break;
                case TerminalSide.Left:
                    // Put on right side;
                    hotspotWeb.X = Node.Bounds.Width;
                    break;
                case TerminalSide.Bottom:
                    // Remove Y
                    hotspotWeb.Y = 0;
                    break;
                case TerminalSide.Top:
                    // Put on bottom
                    hotspotWeb.Y = Node.Bounds.Height;
                    break;
            }
            Core.SMPoint hotspotDiagram = hotspotWeb + Node.TopLeft;

            // New region will the the same as the original.
            TerminalSide newSide;
            // The helper works in diagram coordinates, so the point is shifted by the node's
            // top-left before the call and back after it.
            hotspotDiagram = SystemDiagramWiringHelper.GetAvailableTerminalPosition(Node.Bounds, Node.Terminals, hotspotDiagram, out newSide);

            hotspotWeb = hotspotDiagram - Node.TopLeft;
            Hotspot = hotspotWeb;
        }

        public override Core.SMPoint Hotspot
        {
            get { return base.Hotspot; }
            set
            {
                if (base.Hotspot != value)
                {
                    // The affinity is updated before the new hotspot is stored, from the new point
                    // with the old affinity breaking ties; without a node it resets to the default
                    // side.
                    SideAffinity = (Node != null) ? TerminalSideFromHotspot(value, ((IViewElement)Node).GetSize(), SideAffinity) : default(TerminalSide);
                    base.Hotspot = value;

                    // Raised only when the value actually changes, after the base property has
                    // been set.
                    TransactionRecruiter.EnlistPropertyChanged(this, BoundsPropertyName);
                }
            }
        }

        /// <summary>
        /// The parts-view terminal size; Bounds and MinimumSize are built from it.
        /// </summary>
        public virtual Core.SMSize DefaultSize
        {
            get { return SystemHardwareWiringConstants.TerminalSizeInPartsView; }
        }

        public virtual bool CanBranch
        {
            get { return true; }
        }

        internal virtual MoveableTerminal PrepareTerminalAndReplaceIfNeeded(ConnectionFacilitatorEndpoint endpointToPrepare)
        {
            IPort port = endpointToPrepare.PreparePortForConnection();
            MoveableCablingTerminal moveableCablingTerminal;
            // A port without a mapped cabling terminal gets system document content created for
            // its parent, and then the lookup is repeated; the result is null if that still finds
            // none.
            if (!port.TryGetSystemDocumentContent(out moveableCablingTerminal))
            {
                ((SystemHardware)this.Node).SystemModelContent.FindSystemDocumentContentManager().CreateAndAddSystemDocumentContent(port.Parent);
                port.TryGetSystemDocumentContent(out moveableCablingTerminal);
            }
            if (moveableCablingTerminal != null)
            {
                // Any terminal found, including this one, has its associated hardware marked with
                // ShowInDiagram.
                moveableCablingTerminal.AssociatedSystemHardware.SystemModelContent.SetValue(SystemDocumentSymbols.ShowInDiagram, true);
                // When a different terminal serves the port, an attached wire end is moved onto
                // it, so that terminal replaces this one in the connection.
                if (moveableCablingTerminal != this && ConnectedWireTerminal != null)
                {
                    ConnectedWireTerminal.ConnectedWireableTerminal = moveableCablingTerminal;
                }
            }
            return moveableCablingTerminal;
        }

        public override WiringContext CreateWiringContext(IWiringBehavior wiringBehavior, WiringScope scope, WireDanglingEndHandling danglingEndHandling)
        {
            return new CableWiringContext(WiringBehavior, scope, danglingEndHandling);
        }
    }
}
