// Written new: the designer records the mouse event being routed here (Silverlight code read the pointer state
// from it outside the handler; DesigntimeCanvas writes its Handled flag through it). No part declares it.
namespace System.Windows.Input
{
    /// <summary>
    /// Holds the mouse event that is being routed now.
    /// </summary>
    internal static class MouseHelper
    {
        /// <summary>
        /// Gets or sets the mouse event being routed, or null.
        /// </summary>
        public static MouseEventArgs ActiveMouseEvent { get; set; }
    }
}
