using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// The shell's drag and drop handler of the scalable configuration table: the messages that tell why a drop is
    /// refused are shown in a tool tip at the given position while the drag goes on.
    /// </summary>
    public class ShellSctDragDropHandler : DefaultDragDropHandler
    {
        private ToolTip _toolTip;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShellSctDragDropHandler"/> class.
        /// </summary>
        /// <param name="owner">The behavior of the table.</param>
        public ShellSctDragDropHandler(SctDataViewerBehavior owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Shows a tool tip with the message at the position (on screen).
        /// </summary>
        /// <param name="message">The message to show.</param>
        /// <param name="position">The position at which to show it.</param>
        public override void ShowToolTip(string message, UIPosition position)
        {
            if (string.IsNullOrEmpty(message) || position == UIPosition.InvalidPosition)
            {
                HideToolTip();
                return;
            }
            if (_toolTip == null)
            {
                _toolTip = new ToolTip { Placement = PlacementMode.AbsolutePoint, IsHitTestVisible = false };
            }
            var screenPosition = position.GetPositionOnScreen();
            _toolTip.Content = message;
            _toolTip.HorizontalOffset = screenPosition.X;
            _toolTip.VerticalOffset = screenPosition.Y;
            _toolTip.IsOpen = true;
        }

        /// <summary>
        /// Hides the tool tip.
        /// </summary>
        public override void HideToolTip()
        {
            if (_toolTip != null)
            {
                _toolTip.IsOpen = false;
            }
        }
    }
}
