using System.Windows;
using System.Windows.Documents;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// The shell's drag and drop handler of the scalable configuration table: the messages that tell why a drop is
    /// refused are shown in a <see cref="TextMessageAdorner"/> over the table, at the given position, while the drag
    /// goes on.
    /// </summary>
    public class ShellSctDragDropHandler : DefaultDragDropHandler
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShellSctDragDropHandler"/> class.
        /// </summary>
        /// <param name="owner">The behavior of the table.</param>
        public ShellSctDragDropHandler(SctDataViewerBehavior owner)
            : base(owner)
        {
        }

        /// <summary>Gets the adorner that shows the message, or null while none is shown.</summary>
        protected TextMessageAdorner TextMessageAdorner { get; private set; }

        /// <summary>
        /// Shows the message over the table at the position.
        /// </summary>
        /// <param name="message">The message to show.</param>
        /// <param name="position">The position at which to show it.</param>
        public override void ShowToolTip(string message, UIPosition position)
        {
            var table = (UIElement)Owner.ScalableConfigurationTable ?? Owner.DataViewer;
            if (string.IsNullOrEmpty(message) || position == UIPosition.InvalidPosition || table == null)
            {
                HideToolTip();
                return;
            }
            if (TextMessageAdorner == null)
            {
                var layer = AdornerLayer.GetAdornerLayer(table);
                if (layer == null)
                {
                    return;
                }
                TextMessageAdorner = new TextMessageAdorner(table);
                layer.Add(TextMessageAdorner);
            }
            TextMessageAdorner.Message = message;
            TextMessageAdorner.Position = position.GetPosition(table);
            TextMessageAdorner.InvalidateVisual();
        }

        /// <summary>
        /// Hides the message.
        /// </summary>
        public override void HideToolTip()
        {
            if (TextMessageAdorner != null)
            {
                AdornerLayer.GetAdornerLayer(TextMessageAdorner.AdornedElement)?.Remove(TextMessageAdorner);
                TextMessageAdorner = null;
            }
        }
    }
}
