using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Keeps the event data node and the event filter node of an event diagram in place when the diagram is rearranged.
    /// </summary>
    public class EventDiagramArrangeBehavior : DiagramArrangeBehavior
    {
        /// <summary>
        /// Updates the position of the component 
        /// </summary>
        /// <param name="element">the component to update</param>
        /// <param name="diagram">the diagram containing the node</param>
        /// <param name="change">the distance by which to adjust the component</param>
        /// <param name="context">context within which .Execute is being called</param> 
        protected override void UpdateComponentPosition(IViewElement element, NestedDiagram diagram, RectDifference change, IRuleExecuteContext context)
        {
            // The returned tag is discarded; only the lookup itself runs here.
            context.GetFirstTag<AutoLayoutTag>();

            // Components are left untouched while the Loop replace tag is present.
            if (context.HasTag(Loop.ReplaceTag))
            {
                return;
            }

            // Event data and event filter nodes get their own positioning; every other element
            // falls through to the base behavior.
            var enDataNode = element as EventDataNode;
            var enFilterNode = element as EventFilterNode;
            if (enDataNode != null)
            {
                UpdateEventDataNodePosition(diagram, enDataNode, change, context);
            }
            else if (enFilterNode != null)
            {
                UpdateEventFilterNodePosition(diagram, enFilterNode, change, context);
            }
            else
            {
                base.UpdateComponentPosition(element, diagram, change, context);
            }
        }

        /// <summary>
        /// Updates the position of the eventDataNode.
        /// </summary>
        /// <param name="diagram">the diagram containing the node</param>
        /// <param name="eventDataNode">the eventDataNode to update</param>
        /// <param name="change">the distance by which to adjust the node</param>
        /// <param name="context">context within which .Execute is being called</param> 
        private void UpdateEventDataNodePosition(NestedDiagram diagram, EventDataNode eventDataNode, RectDifference change, IRuleExecuteContext context)
        {
            // Only the top change is applied, so the event data node follows the diagram's top
            // edge and keeps its horizontal position.
            float changeInTop = change.Y;

            eventDataNode.Top = eventDataNode.Top + changeInTop;
            // Coercion runs after the shift so a large change cannot push the node outside its
            // parent.
            eventDataNode.CoercePositionToParent();
            eventDataNode.EnsureView(EnsureViewHints.ValidateViewPositionAndParent);
        }

        /// <summary>
        /// Updates the position of the eventFilterNode.
        /// </summary>
        /// <param name="diagram">the diagram containing the node</param>
        /// <param name="eventFilterNode">the eventFilterNode to update</param>
        /// <param name="change">the distance by which to adjust the node</param>
        /// <param name="context">context within which .Execute is being called</param> 
        private void UpdateEventFilterNodePosition(NestedDiagram diagram, EventFilterNode eventFilterNode, RectDifference change, IRuleExecuteContext context)
        {
            float changeInTop = change.Y;
            // The width change is added to Left, so the filter node follows the diagram's right
            // edge; widening by 10 moves it 10 to the right.
            float changeInLeft = change.Width;

            eventFilterNode.Top = eventFilterNode.Top + changeInTop;
            eventFilterNode.Left = eventFilterNode.Left + changeInLeft;
            // The move is applied before coercion so the final position is clamped to the parent,
            // then the view is checked.
            eventFilterNode.CoercePositionToParent();
            eventFilterNode.EnsureView(EnsureViewHints.ValidateViewPositionAndParent);
        }

    }
}
