using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Display for Value Class.
    /// </summary>
    public class ValueClassControl : System.Windows.Controls.Control
    {
        /// <summary>
        /// Initializes static members of the <see cref="ValueClassControl"/> class.
        /// </summary>
        static ValueClassControl()
        {
            // Makes the theme style keyed on ValueClassControl apply.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ValueClassControl), new FrameworkPropertyMetadata(typeof(ValueClassControl)));
            // IsReadOnlyProperty is assigned here rather than where it is declared. Its default is
            // false.
            IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(ValueClassControl), new PropertyMetadata(false));
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control is read-only.
        /// </summary>
        /// <value><c>true</c> if the control is read-only; otherwise, <c>false</c>.</value>
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }
        
        /// <summary>
        /// Renders the control, including its background image, if any.
        /// </summary>
        /// <param name="drawingContext">Drawing context which stores all the drawing primitives..</param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            // Any background image is drawn after the base output, at the current RenderSize. With
            // no image, nothing extra is drawn.
            CommonRenderProperties.GetBackgroundImage(this)?.Render(this, drawingContext, RenderSize);
        }
        
        /// <summary>
        /// IsReadOnly dependency property.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty;
    }
}
