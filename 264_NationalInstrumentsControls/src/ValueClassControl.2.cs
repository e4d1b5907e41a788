using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Describes a control that serves as a base for most value classes
    /// </summary>
    public class ValueClassControl : Control
    {
        static ValueClassControl()
        {
            // Makes WPF look up the default style keyed to this type instead of the base Control
            // style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ValueClassControl),
                new FrameworkPropertyMetadata(typeof(ValueClassControl)));
        }

        /// <summary>
        /// Identifies the <see cref="IsReadOnly"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(ValueClassControl),
                new PropertyMetadata(false));

        /// <summary>
        /// Gets or sets if this class is to be read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        /// <summary>
        /// Draws the content of a <see cref="T:System.Windows.Media.DrawingContext" /> object during the render pass of a <see cref="T:System.Windows.Controls.Control" /> object.
        /// </summary>
        /// <param name="drawingContext">The <see cref="T:System.Windows.Media.DrawingContext" /> object to draw.</param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            // Drawn after the base render; nothing extra is drawn when no background image is
            // attached.
            CommonRenderProperties.GetBackgroundImage(this)?.Render(this, drawingContext, (RenderSize));
        }
    }
}
