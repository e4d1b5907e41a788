using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.ResourceManagement;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Source;


namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary> Specialized ManhattanWireJoint specifically to handle cables. </summary>
    internal class CableWireJoint : ManhattanWireJoint
    {
        private const string ElementName = "CableWireJoint";

        // SourceModel parser needs this constructor to exist
        internal CableWireJoint()
        {
        }

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/SystemDesigner/SystemDiagram")]
        public static new CableWireJoint Create(IElementCreateInfo elementCreateInfo)
        {
            var joint = new CableWireJoint();
            joint.Init(elementCreateInfo);
            return joint;
        }

        /// <summary>
        /// Finishes building a wire between this dangling wire and another join using RouteHint.
        /// </summary>
        /// <param name="context">The context of this wiring.</param>
        /// <param name="userHint">The end wiring hint provided by the user.</param>
        /// <returns>A result of the wiring operation.</returns>
        public override WiringResult EndWiring(WiringContext context, WireRouteHint userHint)
        {
            // Dangling is read before the base call because wiring changes this joint, and the
            // original state decides which branch runs below.
            var isDangling = Dangling;

            var result = base.EndWiring(context, userHint);

            // Simplifying runs only when the base wiring produced a wire; the first single result
            // is the one examined throughout.
            if (result.SingleResults.First().Wire != null)
            {
                var jointsToPreserve = new HashSet<WireJoint>();
                // Joints already on this wire keep their identity, while the others are carried
                // over through the result mappings so that their replacements are preserved
                // instead.
                foreach (WireJoint joint in context.JointsToPreserve)
                {
                    if (joint.Wire != null && joint.Wire == Wire)
                    {
                        jointsToPreserve.Add(joint);
                    }
                    else if (result.Mappings.Any(m => m.From == joint))
                    {
                        jointsToPreserve.Add(result.Mappings.Where(m => m.From == joint).Select(m => m.To).First());
                    }
                }
                // When wiring started from a dangling end, one unpreserved dangling joint is kept
                // so the cable keeps a free end after simplifying deletes the dangling ends.
                if (isDangling && result.SingleResults.First().Wire.Joints.Any(j => j.Dangling && !jointsToPreserve.Contains(j)))
                {
                    jointsToPreserve.Add(result.SingleResults.First().Wire.Joints.First(j => j.Dangling && !jointsToPreserve.Contains(j)));
                }
                else if (result.SingleResults.First().Wire.Joints.Count(j => j.Dangling && !jointsToPreserve.Contains(j)) > 1)
                {
                    // The cast assumes the resulting wire is always a CableWire; any other wire
                    // type throws here.
                    jointsToPreserve.Add(((CableWire)result.SingleResults.First().Wire).GetClosestOrFarthestDanglingJoint(result.Joints.First(), true, jointsToPreserve));
                }
                result.SingleResults.First().Wire.GetWiringBehavior().SimplifyWire(result.SingleResults.First().Wire, jointsToPreserve, WireOverlapHandling.DefaultHandling, WireDanglingEndHandling.Delete);
            }
            return result;
        }

        /// <summary>
        /// Finishes building a wire between this dangling wire and another join using RouteHint.
        /// </summary>
        /// <param name="context">The context of this wiring.</param>
        /// <param name="userHint">The end wiring hint provided by the user.</param>
        /// <param name="p">The point to attach to something.</param>
        /// <returns>A result of the wiring operation.</returns>
        public override WiringResult EndWiring(WiringContext context, WireRouteHint userHint, DiagramPoint p)
        {
            // The point is ignored and every call takes the hint-only path, so joints never choose
            // a target by point.
            return this.EndWiring(context, userHint);
        }

        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/SystemDesigner/SystemDiagram"); }
        }

        /// <summary>
        /// Creates the wiring context for this joint containing information about wiring operation
        /// </summary>
        /// <param name="wiringBehavior">The wiring behavior</param>
        /// <param name="scope">The wiring scope containing original and new dependencies</param>
        /// <param name="danglingEndHandling">Dangling end operation</param>
        /// <returns>WiringContext</returns>
        public override WiringContext CreateWiringContext(IWiringBehavior wiringBehavior, WiringScope scope, WireDanglingEndHandling danglingEndHandling)
        {
            // The wiringBehavior argument is unused; the joint's own WiringBehavior property
            // builds the cable context.
            return new CableWiringContext(WiringBehavior, scope, danglingEndHandling);
        }
    }

    /// <summary> Specialized WireSegment specifically to handle cables. </summary>
    internal class CableWireSegment : WireSegment
    {
        public CableWireSegment(WireJoint firstJoint, WireJoint secondJoint) 
            :base(firstJoint, secondJoint)
        {
        }

        /// <summary>
        /// Finishes building a wire between this dangling joint and another join using Diagram point to make a decision on which wire gets deleted.
        /// </summary>
        /// <param name="context">The context of this wiring.</param>
        /// <param name="userHint">The end wiring hint to use if a wire is going to be created for this joint.</param>
        /// <param name="p">The point to attach to something.</param>
        /// <returns>A result of the wiring operation..</returns>
        public override WiringResult EndWiring(WiringContext context, WireRouteHint userHint, DiagramPoint p)
        {
            var result = base.EndWiring(context, userHint, p);
            // Only a wire placed on the root diagram is simplified; results on nested diagrams
            // pass through untouched.
            Wire wire = 
                result.SingleResults.Any(x => x.Wire != null && x.Wire.Diagram is RootDiagram)
                ? result.SingleResults.First(x => x.Wire != null && x.Wire.Diagram is RootDiagram).Wire
                : null;

            if (wire != null)
            {
                var jointsToPreserve = new HashSet<WireJoint>();
                foreach (WireJoint joint in context.JointsToPreserve)
                {
                    if (joint.Wire != null && joint.Wire == wire)
                    {
                        jointsToPreserve.Add(joint);
                    }
                    else if (result.Mappings.Any(m => m.From == joint))
                    {
                        jointsToPreserve.Add(result.Mappings.Where(m => m.From == joint).Select(m => m.To).First());
                    }
                }
                
                // Unlike the joint version, a dangling start is not given special treatment: one
                // extra dangling joint is kept only when several remain.
                if (wire.Joints.Count(j => j.Dangling && !jointsToPreserve.Contains(j)) > 1)
                {
                    jointsToPreserve.Add(((CableWire)wire).GetClosestOrFarthestDanglingJoint(result.Joints.First(), true, jointsToPreserve));
                }

                wire.GetWiringBehavior().SimplifyWire(wire, jointsToPreserve, WireOverlapHandling.DefaultHandling, WireDanglingEndHandling.Delete);
            }
            
            return result;
        }

        /// <summary>
        /// Finishes building a wire between this dangling wire and another join using RouteHint.
        /// </summary>
        /// <param name="context">The context of this wiring.</param>
        /// <param name="userHint">The end wiring hint provided by the user.</param>
        /// <returns>A result of the wiring operation.</returns>
        public override WiringResult EndWiring(WiringContext context, WireRouteHint userHint)
        {
            // Integer-style midpoint of the segment, e.g. joints at (10,4) and (20,9) give (15,6)
            // if SMPoint coordinates are integral, otherwise (15,6.5).
            var midpoint = new SMPoint((FirstJoint.Point.X + SecondJoint.Point.X) / 2,
                (FirstJoint.Point.Y + SecondJoint.Point.Y) / 2);

            // The midpoint stands in for the user's point so the segment always goes through the
            // point-based overload.
            var p = new DiagramPoint(Wire.Diagram, midpoint);

            return EndWiring(context, userHint, p);
        }

        /// <summary>
        /// Creates the wiring context for this joint containing information about wiring operation
        /// </summary>
        /// <param name="wiringBehavior">The wiring behavior</param>
        /// <param name="scope">The wiring scope containing original and new dependencies</param>
        /// <param name="danglingEndHandling">Dangling end operation</param>
        /// <returns>WiringContext</returns>
        public override WiringContext CreateWiringContext(IWiringBehavior wiringBehavior, WiringScope scope, WireDanglingEndHandling danglingEndHandling)
        {
            // As with the joint, the passed wiringBehavior is ignored in favour of this segment's
            // WiringBehavior.
            return new CableWiringContext(WiringBehavior, scope, danglingEndHandling);
        }
    }
}
