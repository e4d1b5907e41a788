using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Analysis.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// A specialized <see cref="ClumpNode"/> that contains a static schedule.
    /// </summary>
    public class StaticScheduleClumpNode : ClumpNode
    {
        /// <summary>
        /// The static schedule result around which the clump was formed.
        /// </summary>
        public IScheduleResult<Node> ScheduleResult { get; private set; }

        /// <summary>
        /// Reference actors of the static schedule owned by this node.
        /// </summary>
        public ICollection<Node> Actors { get; private set; }

        /// <summary>
        /// Both collections are stored by reference, not copied.
        /// </summary>
        private StaticScheduleClumpNode(Diagram owningDiagram, ICollection<Node> actors,
            IScheduleResult<Node> scheduleResult): base (owningDiagram)
        {
            Actors = actors;
            ScheduleResult = scheduleResult;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StaticScheduleClumpNode" /> class.
        /// </summary>
        /// <param name="diagram">The <see cref="Diagram" /> that this node copy will be placed inside of.</param>
        /// <param name="nodeToCopy">The <see cref="StaticScheduleClumpNode" /> that is being copied.</param>
        /// <param name="copyInfo">Additional information that the <see cref="Node" /> may need during copying.</param>
        protected StaticScheduleClumpNode(Diagram diagram, StaticScheduleClumpNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(diagram, nodeToCopy, copyInfo)
        {

        }

        /// <inheritdoc />
        protected override void CloneStructureComponents(NodeCopyInfo copyInfo, ClumpNode copiedNode)
        {
            // Base first. The actors and the schedule are then re-pointed to their copies in
            // copyInfo.
            base.CloneStructureComponents(copyInfo, copiedNode);
            var staticScheduleClumpNode = (StaticScheduleClumpNode)copiedNode;
            // A new list in the same order, so the original collection is left unchanged.
            staticScheduleClumpNode.Actors = Actors.Select(oldActor => copyInfo.GetMappingFor(oldActor)).ToList();
            staticScheduleClumpNode.ScheduleResult = ScheduleResultHelpers.CloneSchedule(copyInfo, ScheduleResult);
        }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy must exist before its members are cloned into it.
            var copiedNode = new StaticScheduleClumpNode((Diagram)newParentNode, this, copyInfo);
            CloneStructureComponents(copyInfo, copiedNode);
            return copiedNode;
        }

        /// <summary>
        /// Creates a new StaticScheduleClumpNode
        /// </summary>
        /// <param name="diagram">The diagram this node will reside in.</param>
        /// <param name="actors">The collection of reference actors from the static schedule owned by the node.</param>
        /// <param name="scheduleResult">The static schedule result around which this node was formed.</param>
        /// <returns>The new node.</returns>
        public static StaticScheduleClumpNode Create(Diagram diagram, ICollection<Node> actors,
                                                     IScheduleResult<Node> scheduleResult)
        {
            // Creates the clump around an existing schedule and its actors.
            return new StaticScheduleClumpNode(diagram, actors, scheduleResult);
        }
    }
}
