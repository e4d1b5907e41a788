using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// The parent of the dependency objects which provide the bindings of a template to their
    /// peices of state.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PointerViewModel : DependencyObject
    {
        /// <summary>
        /// The RelativeValue property
        /// </summary>
        public static readonly DependencyProperty RelativeValueProperty = DependencyProperty.Register(
            "RelativeValue",
            typeof(double),
            typeof(PointerViewModel),
            new PropertyMetadata(0.0));

        /// <summary>
        /// The BorderBrush property
        /// </summary>
        public static readonly DependencyProperty BorderBrushProperty = DependencyProperty.Register(
            "BorderBrush",
            typeof(Brush),
            typeof(PointerViewModel),
            new PropertyMetadata(null));
        /// <summary>
        /// The Foreground property
        /// </summary>

        public static readonly DependencyProperty ForegroundProperty = DependencyProperty.Register(
            "Foreground",
            typeof(Brush),
            typeof(PointerViewModel),
            new PropertyMetadata(null));
        /// <summary>
        /// The BorderThickness property
        /// </summary>

        public static readonly DependencyProperty BorderThicknessProperty = DependencyProperty.Register(
            "BorderThickness",
            typeof(Thickness),
            typeof(PointerViewModel),
            new PropertyMetadata(new Thickness()));
        /// <summary>
        /// The Background property
        /// </summary>

        public static readonly DependencyProperty BackgroundProperty = DependencyProperty.Register(
            "Background",
            typeof(Brush),
            typeof(PointerViewModel),
            new PropertyMetadata(null));

        /// <summary>
        /// The PointerBrush property
        /// </summary>
        public static readonly DependencyProperty PointerBrushProperty = DependencyProperty.Register(
            "PointerBrush",
            typeof(Brush),
            typeof(PointerViewModel),
            new PropertyMetadata(null));
        /// <summary>
        /// Gets an enumeration of all the dependency properties on this object.
        /// </summary>
        public static IEnumerable<DependencyProperty> PointerDependencyProperties
        {
            get
            {
                // Lists every property of this class for callers that copy or bind them all; a new
                // property must be added here too.
                yield return BackgroundProperty;
                yield return BorderBrushProperty;
                yield return ForegroundProperty;
                yield return BorderThicknessProperty;
                yield return RelativeValueProperty;
                yield return PointerBrushProperty;
            }
        }

        /// <summary>
        /// Gets or sets the relative position of the pointer within its parent.
        /// </summary>
        public double RelativeValue
        {
            get { return (double)GetValue(RelativeValueProperty); }
            set { SetValue(RelativeValueProperty, value); }
        }

        /// <summary>
        /// Gets or sets the brush for the border of the pointer.
        /// </summary>
        public Brush BorderBrush
        {
            get { return (Brush)GetValue(BorderBrushProperty); }
            set { SetValue(BorderBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets the brush for the foreground of the pointer.
        /// </summary>
        public Brush Foreground
        {
            get { return (Brush)GetValue(ForegroundProperty); }
            set { SetValue(ForegroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the thickness of the border of the pointer.
        /// </summary>
        public Thickness BorderThickness
        {
            get { return (Thickness)GetValue(BorderThicknessProperty); }
            set { SetValue(BorderThicknessProperty, value); }
        }

        /// <summary>
        /// Gets or sets the brush for the background of the pointer.
        /// </summary>
        public Brush Background
        {
            get { return (Brush)GetValue(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets a brush to change the color of the actual pointer target.
        /// </summary>
        /// <remarks>
        /// By default, it shares its brush with Background, but if this is set it will override it only
        /// for this one element.
        /// </remarks>
        public Brush PointerBrush
        {
            get { return (Brush)GetValue(PointerBrushProperty); }
            set { SetValue(PointerBrushProperty, value); }
        }

        /// <summary>
        /// Applies this object to a pointer. Consumers may use this to add things like layout formatting
        /// to the pointer.
        /// </summary>
        /// <param name="pointer">The pointer to apply this view model to.</param>
        [SuppressMessage("Microsoft.Design",
            "CA1720:Identifier 'pointer' contains type name",
            Justification = "Refrences template part, not unmanaged type.")]
        internal void Apply(FrameworkElement pointer)
        {
            // Setting the DataContext lets the pointer template bind to these brushes and this
            // thickness directly.
            pointer.DataContext = this;
            // Only properties still at their default are filled in, so values set locally, by a
            // style or by a template on the pointer take precedence.
            if (IsUnset(pointer, RelativePanel.RelativeHorizontalPositionProperty))
            {
                pointer.SetBinding(
                    RelativePanel.RelativeHorizontalPositionProperty,
                    Create.Binding(this, RelativeValueProperty));
            }

            if (IsUnset(pointer, RelativePanel.RelativeHorizontalAlignmentProperty))
            {
                // An unset pointer is centered on its relative position.
                RelativePanel.SetRelativeHorizontalAlignment(pointer, RelativeAlignment.Center);
            }

            if (IsUnset(pointer, RelativePanel.RelativeHeightProperty))
            {
                // 1 makes an unset pointer span the full relative height of its panel.
                RelativePanel.SetRelativeHeight(pointer, 1);
            }
        }

        [SuppressMessage("Microsoft.Design",
            "CA1720:Identifier 'pointer' contains type name",
            Justification = "Refrences template part, not unmanaged type.")]
        private static bool IsUnset(DependencyObject pointer, DependencyProperty property)
        {
            // Default means no local, style, template or inherited value supplies the property.
            return DependencyPropertyHelper.GetValueSource(pointer, property).BaseValueSource == BaseValueSource.Default;
        }
    }
}
