/*
 * Moves an event diagram's components when the diagram's bounds change during arrangement. The
 * event data node shifts only vertically, and the event filter node shifts vertically and with the
 * width change. Every other element goes to the base behavior. Nothing is moved while the context
 * carries the loop replace tag. Each moved node is then coerced back into its parent and its view
 * refreshed recursively.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.AutoLayoutFramework.Wiring;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Rule for the arranger behavior for the <see cref="EventDiagram"/>.
    /// </summary>
    public class EventDiagramArrangeBehavior : DiagramArrangeBehavior
    {
        #region DiagramArrangeBehavior methods

        /// <inheritdoc/>
        protected override void UpdateComponentPosition(IViewElement element, NestedDiagram diagram, RectDifference change, IRuleExecuteContext context)
        {
            AutoLayoutTag autoLayout = context.GetFirstTag<AutoLayoutTag>();
            
            // This check returns before dispatch, so with the replace tag even elements the base
            // behavior would handle keep their position.
            if (context.HasTag(Loop.ReplaceTag))
            {
                return;
            }
            
            EventDataNode eventDataNode = element as EventDataNode;
            EventFilterNode eventFilterNode = element as EventFilterNode;

            if (eventDataNode != null)
            {
                UpdateEventDataNodePosition(diagram, eventDataNode, change, context);
            }
            else if (eventFilterNode != null)
            {
                UpdateEventFilterNodePosition(diagram, eventFilterNode, change, context);
            }
            else
            {
                base.UpdateComponentPosition(element, diagram, change, context);
            }
        }

        private void UpdateEventDataNodePosition(NestedDiagram diagram, EventDataNode eventDataNode, RectDifference change, IRuleExecuteContext context)
        {
            float yDifference = change.Y;
            eventDataNode.Top += yDifference;
            // Coercion runs after the shift, so a large vertical change is pulled back within the
            // parent before the view update.
            eventDataNode.CoercePositionToParent();
            eventDataNode.EnsureView(EnsureViewHints.Recursive);
        }

        private void UpdateEventFilterNodePosition(NestedDiagram diagram, EventFilterNode eventFilterNode, RectDifference change, IRuleExecuteContext context)
        {
            float yDifference = change.Y;
            float xDifference = change.Width; // width difference to keep the object position relative to the right side

            eventFilterNode.Top += yDifference;
            // For example, if the diagram grows 40 wide, Left grows by 40 and the node's gap to
            // the right edge stays the same.
            eventFilterNode.Left += xDifference;
            eventFilterNode.CoercePositionToParent();
            eventFilterNode.EnsureView(EnsureViewHints.Recursive);
        }

        #endregion // DiagramArrangeBehavior methods

    }
}
