/*
 * Lets the mouse wheel scroll a control through its UI Automation scroll pattern. Attaching finds
 * or creates the control's automation peer, keeps its scroll provider and subscribes to MouseWheel
 * only when a provider exists. Detaching unsubscribes under the same condition.
 */
using System;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace NationalInstruments.ShellControls
{
    /// <summary>
    /// Infuses scrolling capability over mouse-scroll interactions.
    /// </summary>
    public class MouseScrollWheelBehavior : Behavior<Control>
    {
        private IScrollProvider ScrollProvider { get; set; }

        /// <summary>
        /// Attaches event handlers to the assigned object
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
            // An existing peer is reused, and one is created only when the element has none.
            AutomationPeer peer = FrameworkElementAutomationPeer.FromElement(AssociatedObject);
            if (peer == null)
            {
                peer = FrameworkElementAutomationPeer.CreatePeerForElement(AssociatedObject);
            }
            ScrollProvider = peer.GetPattern(PatternInterface.Scroll) as IScrollProvider;
            if (ScrollProvider != null)
            {
                AssociatedObject.MouseWheel += OnMouseWheel;
            }
        }

        /// <summary>
        /// Detaches event handlers from the assigned object
        /// </summary>
        protected override void OnDetaching()
        {
            if (ScrollProvider != null)
            {
                AssociatedObject.MouseWheel -= OnMouseWheel;
                ScrollProvider = null;
            }
            base.OnDetaching();
        }

        private void OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // A negative delta, as from rolling the wheel toward the user, maps to a small
            // increment. For example, a delta of -120 gives Sign -1 and so SmallIncrement, while
            // +120 gives SmallDecrement.
            bool direction = Math.Sign(e.Delta) < 0;
            var smallChange = direction ? ScrollAmount.SmallIncrement : ScrollAmount.SmallDecrement;

            if (ScrollProvider != null)
            {
                bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift;
                // Without Shift, a vertically scrollable control scrolls vertically. With Shift,
                // only horizontal scrolling happens. Shift on a control that can't scroll
                // horizontally, or no Shift on one that can't scroll vertically, does nothing.
                if (ScrollProvider.VerticallyScrollable && !shift)
                {
                    ScrollProvider.Scroll(ScrollAmount.NoAmount, smallChange);
                }
                else if (ScrollProvider.HorizontallyScrollable)
                {
                    if (shift)
                    {
                        ScrollProvider.Scroll(smallChange, ScrollAmount.NoAmount);
                    }
                }
            }
        }
    }
}
