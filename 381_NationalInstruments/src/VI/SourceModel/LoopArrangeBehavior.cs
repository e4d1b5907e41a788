using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.VI.SourceModel
{
  /// <summary>
  /// This class replaces the rules that are used for arrangement of
  /// loop condition/iteration tunnels.
  /// </summary>
  public class LoopArrangeBehavior : DiagramArrangeBehavior
  {
    /// <summary>
    /// Updates the position of a tunnel inside a structure.
    /// Sets the width and height to their original Values.
    /// </summary>
    /// <param name="element">Element being moved. (Structures handle their own resizing.)</param>
    /// <param name="diagram">The block diagram (NestedDiagram) that contains the element being moved.</param>
    /// <param name="change">The rectangle change.</param>
    /// <param name="context">Rule execution context.</param>
    protected override void UpdateComponentPosition(IViewElement element, NestedDiagram diagram, RectDifference change, IRuleExecuteContext context)
    {
      // When Loop shape is changed from a structure(the old loop block) to a primitive(tunnel for loop condition/iteration)
      // we removed original structure resizing rules, as all the inner tunnel don't need resizing
      // So we here will use default rule for resizing, as they will have none effect on tunnels(width and height is 0)
      var autoLayoutTag = context.GetFirstTag<AutoLayoutTag>();
      // During a loop replace, or when auto layout says the loop rule must leave tunnels alone,
      // the tunnels are not moved at all.
      if (context.HasTag(Loop.ReplaceTag) || (autoLayoutTag != null && autoLayoutTag.LoopRuleShouldHandleTunnels == false))
      {
        return;
      }

      var condition = element as LoopCondition;
      var iteration = element as LoopIteration;

      if (condition != null)
      {
        UpdateConditionPosition(diagram, condition, change, context);
      }
      else if (iteration != null)
      {
        UpdateIterationPosition(diagram, iteration, change, context);
      }
      else
      {
        base.UpdateComponentPosition(element, diagram, change, context);
      }
    }

    private void UpdateIterationPosition(NestedDiagram diagram, LoopIteration iteration, RectDifference change, IRuleExecuteContext context)
    {
      var changeInX = change.X;
      var changeInY = change.Y;
      // This is the offset of the bottom edge. For example, Y = 5 and Height = 10 gives 15.
      var changeInYHeight = change.Y + change.Height;

      // The iteration tunnel always follows the top edge, whether or not it is wired.
      iteration.Top += changeInY;

      // Only a wired iteration tunnel also follows the left edge and is checked against a resize
      // that is too small.
      if (iteration.Terminals.First().Connected)
      {
        iteration.Left += changeInX;
        CoreBatchRule.CheckForResizeTooSmall(context, diagram.Bounds, (change.Width != 0), (change.Height != 0), iteration);
      }
      else
      {
        // Together with the earlier add, this gives a net Top change of -change.Height. For
        // example, Y = 5 and Height = 10 gives +5 - 15 = -10. The position is then kept inside the
        // parent.
        iteration.Top -= changeInYHeight;
        iteration.CoercePositionToParent();
      }

      iteration.EnsureView(EnsureViewHints.Full);
    }

    private void UpdateConditionPosition(NestedDiagram diagram, LoopCondition condition, RectDifference change, IRuleExecuteContext context)
    {
      var changeInX = change.X;
      var changeInY = change.Y;
      var changeInYHeight = change.Y + change.Height;
      // This is the offset of the right edge. For example, X = 3 and Width = 7 gives 10.
      var changeInXWidth = change.X + change.Width;

      condition.Left += changeInX;
      condition.Top += changeInY;
      // The Any() check keeps ElementAt(0) from throwing when the condition has no terminals.
      if (condition.Terminals.Any() && condition.Terminals.ElementAt(0).Connected)
      {
        CoreBatchRule.CheckForResizeTooSmall(context, diagram.Bounds, (change.Width != 0), (change.Height != 0), condition);
      }
      else
      {
        // An unwired condition ends up with a net move of -Width on Left and -Height on Top. For
        // example, X = 3 and Width = 7 gives Left +3 - 10 = -7. It is then coerced back inside the
        // parent.
        condition.Left -= changeInXWidth;
        condition.Top -= changeInYHeight;
        condition.CoercePositionToParent();
      }

      condition.EnsureView(EnsureViewHints.Full);
    }
  }
}
