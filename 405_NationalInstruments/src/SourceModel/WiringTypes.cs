using System.Collections.Generic;
using System.Linq;

// Written new (declared in no part of this generation; 094 holds an older, larger wiring engine): the values an
// interactive wiring gesture is described with (341's cables and system diagram wiring tool name them).
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Where the ends of a wire being drawn may lie.
    /// </summary>
    public enum WiringScope
    {
        /// <summary>All ends in the diagram the wiring started in.</summary>
        IntraDiagram,

        /// <summary>Ends in other diagrams too (through tunnels).</summary>
        InterDiagram,

        // The names the system diagram's terminals and tool give their scopes.
        Local = IntraDiagram,
        Scroll
    }

    /// <summary>
    /// How a click while drawing a wire fixes (tacks) the wire's route so far.
    /// </summary>
    public enum WiringTackBehavior
    {
        /// <summary>A joint is put at the click.</summary>
        AutoJoint,

        /// <summary>The whole route to the click is kept.</summary>
        EntireRoute,

        /// <summary>The last run is extended at a right angle to the click.</summary>
        ExtendPerpendicular,

        // The name the system diagram's wiring tool gives its tacking.
        SesWiring
    }

    /// <summary>
    /// The user's hint for the route of a wire's last run: any direction, or a custom value of the routing algorithm.
    /// </summary>
    public struct WireRouteHint
    {
        /// <summary>Initializes a new instance of the <see cref="WireRouteHint"/> struct with a custom value.</summary>
        /// <param name="customValue">The value.</param>
        public WireRouteHint(double customValue)
        {
            Custom = true;
            CustomValue = customValue;
        }

        /// <summary>Gets the hint that leaves the route to the routing algorithm.</summary>
        public static WireRouteHint AnyDirection => default(WireRouteHint);

        /// <summary>Gets whether the hint holds a custom value.</summary>
        public bool Custom { get; }

        /// <summary>Gets the custom value.</summary>
        public double CustomValue { get; }
    }

    /// <summary>
    /// What an end of a wiring gesture did to one wire: the wire and the joints it added to it.
    /// </summary>
    public class SingleWireResult
    {
        /// <summary>Initializes a new instance of the <see cref="SingleWireResult"/> class.</summary>
        /// <param name="wire">The wire.</param>
        /// <param name="joints">The joints added.</param>
        /// <param name="action">Whether the wire was made by it or changed.</param>
        public SingleWireResult(Wire wire, IList<WireJoint> joints, SingleWireResultAction action = SingleWireResultAction.Modify)
        {
            Wire = wire;
            Joints = joints;
            Action = action;
        }

        /// <summary>Gets whether the wire was made by the gesture or changed (341's cabling keeps the wires it made).</summary>
        public SingleWireResultAction Action { get; }

        /// <summary>Gets the wire.</summary>
        public Wire Wire { get; }

        /// <summary>Gets the joints added to the wire.</summary>
        public IList<WireJoint> Joints { get; }
    }

    /// <summary>What a wiring gesture did to a wire.</summary>
    public enum SingleWireResultAction
    {
        /// <summary>It changed a wire that was there (a branch or an end added).</summary>
        Modify,

        /// <summary>It made the wire.</summary>
        Create,
    }

    /// <summary>
    /// What the end of a wiring gesture did: the wires it made or changed, the joints it ended at, and the joints it
    /// replaced by others (a joint moved into another wire).
    /// </summary>
    public class WiringResult
    {
        /// <summary>Initializes a new instance of the <see cref="WiringResult"/> class.</summary>
        /// <param name="singleResults">What it did to each wire.</param>
        /// <param name="mappings">The joints replaced by others.</param>
        public WiringResult(IEnumerable<SingleWireResult> singleResults, IEnumerable<Mapping<WireJoint>> mappings)
        {
            SingleResults = (singleResults ?? Enumerable.Empty<SingleWireResult>()).ToList();
            Mappings = (mappings ?? Enumerable.Empty<Mapping<WireJoint>>()).ToList();
        }

        /// <summary>Gets the result of a gesture that did nothing.</summary>
        public static WiringResult Empty => new WiringResult(null, null);

        /// <summary>Gets what the gesture did to each wire.</summary>
        public IList<SingleWireResult> SingleResults { get; }

        /// <summary>Gets the joints the gesture added, wire by wire.</summary>
        public IEnumerable<WireJoint> Joints => SingleResults.SelectMany(result => result.Joints);

        /// <summary>Gets the joints replaced by others.</summary>
        public IEnumerable<Mapping<WireJoint>> Mappings { get; }

        /// <summary>Gets the joint that replaced a joint, or the joint itself.</summary>
        /// <param name="joint">The joint.</param>
        /// <returns>Its replacement.</returns>
        public WireJoint Map(WireJoint joint)
        {
            return Mappings.LastOrDefault(mapping => mapping.From == joint)?.To ?? joint;
        }
    }

    /// <summary>
    /// What a wire being drawn can end on: a terminal, a wire, a joint or a segment.
    /// </summary>
    public interface IWiringEnd
    {
        /// <summary>Gets the joint the wire would end at, at a point, without changing the model (a preview).</summary>
        /// <param name="wiringContext">The gesture.</param>
        /// <param name="userHint">The route hint.</param>
        /// <param name="p">The point.</param>
        /// <returns>The joint, or null when the wire can't end here.</returns>
        WireJoint PreviewEndWiring(WiringContext wiringContext, WireRouteHint userHint, DiagramPoint p);

        /// <summary>Ends the wire on this end, at a point.</summary>
        /// <param name="context">The gesture.</param>
        /// <param name="userHint">The route hint.</param>
        /// <param name="p">The point.</param>
        /// <returns>What the end did.</returns>
        WiringResult EndWiring(WiringContext context, WireRouteHint userHint, DiagramPoint p);

        /// <summary>Ends the wire on this end.</summary>
        /// <param name="context">The gesture.</param>
        /// <param name="userHint">The route hint.</param>
        /// <returns>What the end did.</returns>
        WiringResult EndWiring(WiringContext context, WireRouteHint userHint);
    }
}
