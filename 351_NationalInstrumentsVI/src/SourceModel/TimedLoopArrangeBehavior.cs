using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.AutoLayoutFramework.Wiring;
using System.Linq;
using System.Runtime.CompilerServices;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Defines the arrange behavior of the TimedLoop.
    /// </summary>
    public class TimedLoopArrangeBehavior : LoopArrangeBehavior
    {
        /// <inheritdoc />
        protected override void UpdateComponentPosition(IViewElement element, NestedDiagram diagram, RectDifference change, IRuleExecuteContext context)
        {
            // Skipped entirely while a loop replace is in progress or when auto-layout has taken
            // over tunnel handling, so built-ins are not moved twice.
            AutoLayoutTag autoLayoutTag = context.GetFirstTag<AutoLayoutTag>();
            if ((context.HasTag(Loop.ReplaceTag)) || ((autoLayoutTag != null) && (autoLayoutTag.LoopRuleShouldHandleTunnels == false)))
            {
                return;
            }

            // Built-ins get their own positioning; every other border node keeps the base loop
            // behavior.
            TimedLoopBuiltIn timedLoopBuiltIn = element as TimedLoopBuiltIn;
            if (timedLoopBuiltIn != null)
            {
                UpdateTimedLoopBuiltInPosition(diagram, timedLoopBuiltIn, change, context);
            }
            else
            {
                base.UpdateComponentPosition(element, diagram, change, context);
            }
        }

        private void UpdateTimedLoopBuiltInPosition(NestedDiagram diagram, TimedLoopBuiltIn timedLoopBuiltIn, RectDifference change, IRuleExecuteContext context)
        {
            // The change is old bounds minus new bounds; X and Y shift the left and top edges, and
            // X+Width and Y+Height give the right and bottom edge shifts.
            float deltaX = change.X;
            float bottomDeltaY = change.Y;
            float topDeltaY = change.Y + change.Height;
            float rightDeltaX = change.X + change.Width;

            // Update Left of timedLoopBuiltIn Bounds
            timedLoopBuiltIn.Left += deltaX;

            // Update Top of timedLoopBuiltIn Bounds
            timedLoopBuiltIn.Top += bottomDeltaY;

            // Since the Width/Height are calculated at render phase, if the first Terminal is not connected we need do nothing.
            if (timedLoopBuiltIn.Terminals.Any() && timedLoopBuiltIn.Terminals.ElementAt(0).Connected)
            {
                // Only match sizes if the change in width or height isn't zero.  This lets 
                // us, for example, on resizing a loop expand all the shift registers fit the
                // loop without their heights changing from the loop's.
                bool coreMatchWidth = change.Width != 0.0f;
                // A zero width or height change means that dimension is left alone; for example a
                // pure horizontal resize leaves the built-in's height as it is.
                bool coreMatchHeight = change.Height != 0.0f;

                CoreBatchRule.CheckForResizeTooSmall(context, diagram.Bounds, coreMatchWidth, coreMatchHeight, timedLoopBuiltIn);
            }

            // If First Terminal is not connected
            else
            {
                // Undo Position update
                timedLoopBuiltIn.Left -= rightDeltaX;
                // The left and top were shifted by X and Y above, so subtracting X+Width and
                // Y+Height leaves a net shift of -Width and -Height; for example X=2 and Width=5
                // gives Left += 2 then -= 7, a net of -5.
                timedLoopBuiltIn.Top -= topDeltaY;

                // After that net shift the built-in may sit outside its parent, so it is pulled
                // back inside.
                IViewElementHelper.CoercePositionToParent(timedLoopBuiltIn);
            }

            // This runs on both branches so the view always reflects the new structure bounds.
            timedLoopBuiltIn.EnsureView(EnsureViewHints.StructureBounds);
        }
    }
}
