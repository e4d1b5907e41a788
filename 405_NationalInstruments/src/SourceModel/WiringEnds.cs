using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

// Written new (declared in no part of this generation): the ends of an interactive wiring gesture — terminals, wires,
// joints and segments start it and take its end through a WiringContext (341's cable terminals, wires, joints and
// segments override them; ManhattanWireJoint is the joint 341's cable joints derive from).
namespace NationalInstruments.SourceModel
{
    /// <summary>A wire may start and end at a terminal.</summary>
    public abstract partial class WireableTerminal : IWiringEnd
    {
        /// <summary>Gets the wiring behavior wires of this terminal follow: its diagram definition's.</summary>
        public virtual IWiringBehavior WiringBehavior => GetFirstAncestorOfType<DiagramDefinition>()?.WiringBehavior;

        /// <summary>Makes the context of a wiring gesture started here.</summary>
        /// <param name="wiringBehavior">The wiring behavior.</param>
        /// <param name="scope">Where the wire's ends may lie.</param>
        /// <param name="danglingEndHandling">What happens to loose ends.</param>
        /// <returns>The context.</returns>
        public virtual WiringContext CreateWiringContext(IWiringBehavior wiringBehavior, WiringScope scope, WireDanglingEndHandling danglingEndHandling)
        {
            return new WiringContext(wiringBehavior, scope, danglingEndHandling);
        }

        /// <summary>Starts a wiring gesture at the terminal.</summary>
        /// <param name="scope">Where the wire's ends may lie.</param>
        /// <param name="danglingEndHandling">What happens to loose ends.</param>
        /// <param name="p">Where.</param>
        /// <returns>The gesture's context.</returns>
        public virtual WiringContext StartWiring(WiringScope scope, WireDanglingEndHandling danglingEndHandling, DiagramPoint p)
        {
            EnsureHotspot(p.Point);
            var context = CreateWiringContext(WiringBehavior, scope, danglingEndHandling);
            context.StartAtTerminal(this, p);
            return context;
        }

        /// <summary>Starts a wiring gesture at the terminal, at its own hotspot.</summary>
        /// <param name="scope">Where the wire's ends may lie.</param>
        /// <param name="danglingEndHandling">What happens to loose ends.</param>
        /// <returns>The gesture's context.</returns>
        public WiringContext StartWiring(WiringScope scope, WireDanglingEndHandling danglingEndHandling)
        {
            return StartWiring(scope, danglingEndHandling, HotspotDiagramPoint);
        }

        /// <inheritdoc />
        public virtual WireJoint PreviewEndWiring(WiringContext wiringContext, WireRouteHint userHint, DiagramPoint p)
        {
            return wiringContext?.PreviewEndOnTerminal(userHint, this, new List<Mapping<WireJoint>>());
        }

        /// <inheritdoc />
        public virtual WiringResult EndWiring(WiringContext context, WireRouteHint userHint, DiagramPoint p)
        {
            EnsureHotspot(p.Point);
            return EndWiring(context, userHint);
        }

        /// <inheritdoc />
        public virtual WiringResult EndWiring(WiringContext context, WireRouteHint userHint)
        {
            return context?.EndOnTerminal(userHint, this) ?? WiringResult.Empty;
        }

        /// <summary>Makes sure the terminal has a hotspot at the point a wire starts or ends on it (before the wire is
        /// joined to it); a terminal with a fixed hotspot keeps its own (by default).</summary>
        /// <param name="point">The point, in the coordinates of the terminal's diagram.</param>
        public virtual void EnsureHotspot(SMPoint point)
        {
        }
    }

    /// <summary>A wire may start and end at one of its joints.</summary>
    public partial class WireJoint : IWiringEnd
    {
        /// <summary>Gets the wiring behavior of the definition the joint's wire is in, or null.</summary>
        public IWiringBehavior WiringBehavior => Wire?.GetFirstAncestorOfType<DiagramDefinition>()?.WiringBehavior;

        /// <summary>Starts a wiring gesture at the joint, where it stands.</summary>
        /// <param name="scope">Where the wire's ends may lie.</param>
        /// <param name="danglingEndHandling">What happens to loose ends.</param>
        /// <returns>The gesture's context.</returns>
        public WiringContext StartWiring(WiringScope scope, WireDanglingEndHandling danglingEndHandling)
        {
            return StartWiring(scope, danglingEndHandling, DiagramPoint);
        }

        /// <summary>Makes the context of a wiring gesture started here.</summary>
        /// <param name="wiringBehavior">The wiring behavior.</param>
        /// <param name="scope">Where the wire's ends may lie.</param>
        /// <param name="danglingEndHandling">What happens to loose ends.</param>
        /// <returns>The context.</returns>
        public virtual WiringContext CreateWiringContext(IWiringBehavior wiringBehavior, WiringScope scope, WireDanglingEndHandling danglingEndHandling)
        {
            return new WiringContext(wiringBehavior, scope, danglingEndHandling);
        }

        /// <summary>Starts a wiring gesture at the joint.</summary>
        /// <param name="scope">Where the wire's ends may lie.</param>
        /// <param name="danglingEndHandling">What happens to loose ends.</param>
        /// <param name="p">Where.</param>
        /// <returns>The gesture's context.</returns>
        public virtual WiringContext StartWiring(WiringScope scope, WireDanglingEndHandling danglingEndHandling, DiagramPoint p)
        {
            var context = CreateWiringContext(Wire?.GetWiringBehavior(), scope, danglingEndHandling);
            context.StartFromJoint(this);
            return context;
        }

        /// <inheritdoc />
        public virtual WireJoint PreviewEndWiring(WiringContext wiringContext, WireRouteHint userHint, DiagramPoint p)
        {
            return this;
        }

        /// <inheritdoc />
        public virtual WiringResult EndWiring(WiringContext context, WireRouteHint userHint, DiagramPoint p)
        {
            return EndWiring(context, userHint);
        }

        /// <inheritdoc />
        public virtual WiringResult EndWiring(WiringContext context, WireRouteHint userHint)
        {
            return context?.EndOnJoint(userHint, this) ?? WiringResult.Empty;
        }
    }

    /// <summary>A wire may end on a diagram: it keeps a loose end at the point.</summary>
    public abstract partial class Diagram : IWiringEnd
    {
        /// <inheritdoc />
        public virtual WireJoint PreviewEndWiring(WiringContext wiringContext, WireRouteHint userHint, DiagramPoint p)
        {
            return wiringContext?.PreviewEndOnDiagram(userHint, p);
        }

        /// <inheritdoc />
        public virtual WiringResult EndWiring(WiringContext context, WireRouteHint userHint, DiagramPoint p)
        {
            return context?.EndOnDiagram(userHint, p) ?? WiringResult.Empty;
        }

        /// <summary>Ends a wiring gesture on the diagram with no point to end at: nothing is done.</summary>
        /// <param name="context">The gesture's context.</param>
        /// <param name="userHint">The route hint.</param>
        /// <returns>The empty result.</returns>
        public virtual WiringResult EndWiring(WiringContext context, WireRouteHint userHint)
        {
            return WiringResult.Empty;
        }
    }

    /// <summary>A wire may end on a wire: at its joint nearest the point.</summary>
    public partial class Wire : IWiringEnd
    {
        /// <summary>Makes the context of a wiring gesture started on the wire.</summary>
        /// <param name="wiringBehavior">The wiring behavior.</param>
        /// <param name="scope">Where the wire's ends may lie.</param>
        /// <param name="danglingEndHandling">What happens to loose ends.</param>
        /// <returns>The context.</returns>
        public virtual WiringContext CreateWiringContext(IWiringBehavior wiringBehavior, WiringScope scope, WireDanglingEndHandling danglingEndHandling)
        {
            return new WiringContext(wiringBehavior, scope, danglingEndHandling);
        }

        /// <inheritdoc />
        public virtual WireJoint PreviewEndWiring(WiringContext wiringContext, WireRouteHint userHint, DiagramPoint p)
        {
            return NearestJoint(p.Point);
        }

        /// <inheritdoc />
        public virtual WiringResult EndWiring(WiringContext context, WireRouteHint userHint, DiagramPoint p)
        {
            return context?.EndOnJoint(userHint, NearestJoint(p.Point)) ?? WiringResult.Empty;
        }

        /// <inheritdoc />
        public virtual WiringResult EndWiring(WiringContext context, WireRouteHint userHint)
        {
            return context?.EndOnJoint(userHint, SourceTerminal?.Joint ?? Joints.FirstOrDefault()) ?? WiringResult.Empty;
        }

        private WireJoint NearestJoint(SMPoint point)
        {
            return Joints.OrderBy(joint => (joint.Location.X - point.X) * (joint.Location.X - point.X) + (joint.Location.Y - point.Y) * (joint.Location.Y - point.Y)).FirstOrDefault();
        }
    }

    /// <summary>A wire may end on a segment: a joint is put into the segment at the point.</summary>
    public partial class WireSegment : IWiringEnd
    {
        /// <summary>Gets the wiring behavior of the definition the segment's wire is in, or null.</summary>
        public IWiringBehavior WiringBehavior => Wire?.GetFirstAncestorOfType<DiagramDefinition>()?.WiringBehavior;

        /// <summary>Makes the context of a wiring gesture started on the segment.</summary>
        /// <param name="wiringBehavior">The wiring behavior.</param>
        /// <param name="scope">Where the wire's ends may lie.</param>
        /// <param name="danglingEndHandling">What happens to loose ends.</param>
        /// <returns>The context.</returns>
        public virtual WiringContext CreateWiringContext(IWiringBehavior wiringBehavior, WiringScope scope, WireDanglingEndHandling danglingEndHandling)
        {
            return new WiringContext(wiringBehavior, scope, danglingEndHandling);
        }

        /// <inheritdoc />
        public virtual WireJoint PreviewEndWiring(WiringContext wiringContext, WireRouteHint userHint, DiagramPoint p)
        {
            var joint = WireJoint.Create(ElementCreateInfo.ForNew);
            joint.Location = PointOnSegment(p.Point);
            return joint;
        }

        /// <inheritdoc />
        public virtual WiringResult EndWiring(WiringContext context, WireRouteHint userHint, DiagramPoint p)
        {
            var joint = SplitAt(PointOnSegment(p.Point));
            return joint == null ? WiringResult.Empty : context?.EndOnJoint(userHint, joint) ?? WiringResult.Empty;
        }

        /// <inheritdoc />
        public virtual WiringResult EndWiring(WiringContext context, WireRouteHint userHint)
        {
            var middle = new SMPoint((FirstJoint.Location.X + SecondJoint.Location.X) / 2, (FirstJoint.Location.Y + SecondJoint.Location.Y) / 2);
            var joint = SplitAt(middle);
            return joint == null ? WiringResult.Empty : context?.EndOnJoint(userHint, joint) ?? WiringResult.Empty;
        }

        // The point of the segment (a horizontal or vertical run) nearest the given point.
        internal SMPoint PointOnSegment(SMPoint point)
        {
            float minX = System.Math.Min(FirstJoint.Location.X, SecondJoint.Location.X), maxX = System.Math.Max(FirstJoint.Location.X, SecondJoint.Location.X);
            float minY = System.Math.Min(FirstJoint.Location.Y, SecondJoint.Location.Y), maxY = System.Math.Max(FirstJoint.Location.Y, SecondJoint.Location.Y);
            return new SMPoint(System.Math.Min(maxX, System.Math.Max(minX, point.X)), System.Math.Min(maxY, System.Math.Max(minY, point.Y)));
        }

        // Puts a joint into the segment at a point of it (or gives the end joint at that point).
        internal WireJoint SplitAt(SMPoint point)
        {
            var wire = FirstJoint.Wire;
            if (wire == null)
            {
                return null;
            }
            if (WireJoint.ArePointsEqual(point, FirstJoint.Location))
            {
                return FirstJoint;
            }
            if (WireJoint.ArePointsEqual(point, SecondJoint.Location))
            {
                return SecondJoint;
            }
            FirstJoint.Disconnect(SecondJoint);
            var joint = wire.MakeJoint(point, FirstJoint);
            joint.Connect(SecondJoint);
            return joint;
        }
    }

    /// <summary>
    /// A joint of a Manhattan wire (the base of the joints of the wires models lay out in horizontal and vertical runs).
    /// </summary>
    public class ManhattanWireJoint : WireJoint
    {
    }
}
