/*
 * Defines attached double properties that drive a WPF element's render transform: rotation, X and
 * Y scale, X and Y skew, X and Y translation, and the X and Y of the transform origin. Each
 * transform property's change callback calls FindOrCreateTransform, which makes sure
 * RenderTransform is a TransformGroup and returns its child of the requested type, creating and
 * appending one on first use. ScaleX and ScaleY share one ScaleTransform, and the skew and
 * translate pairs likewise share one child each, so this code adds at most four children. The
 * center properties instead edit RenderTransformOrigin, which applies to the whole group.
 * Callbacks run only when a value changes, so setting a property to its default creates nothing.
 */
using System;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Manages state property values for a control.
    /// </summary>
    public sealed class ControlStateProperties
    {
        /// <summary>
        /// The constructor is private and every member is static, so the class only serves as the
        /// owner type for the attached property registrations.
        /// </summary>
        private ControlStateProperties() { }

        /// <summary>
        /// Precondition: f must be a non-null FrameworkElement, and type must be a concrete
        /// Transform type with a parameterless constructor, because Activator creates the missing
        /// child from it.
        /// </summary>
        private static Transform FindOrCreateTransform(FrameworkElement f, Type type)
        {
            Transform transform = null;
            TransformGroup transformGroup;
            // Only an existing TransformGroup is reused; any other transform already on the
            // element, such as a lone RotateTransform set elsewhere, is replaced by the else
            // branch.
            if (f.RenderTransform != null && f.RenderTransform is TransformGroup)
            {
                transformGroup = (TransformGroup)f.RenderTransform;
                foreach (var child in transformGroup.Children)
                {
                    // Children are compared by exact type, and the first match wins if the group
                    // already holds more than one child of that type.
                    if (child.GetType() == type)
                    {
                        transform = child;
                        break;
                    }
                }
            }
            else
            {
                transformGroup = new TransformGroup();
                // Replacing RenderTransform here discards the element's previous non-group
                // transform.
                f.RenderTransform = transformGroup;
            }

            if (transform == null)
            {
                transform = Activator.CreateInstance(type) as Transform;
                // Children are appended in the order their properties first change, and a
                // TransformGroup applies them in that order. For example, RotationAngle 90 then
                // ScaleX 2 rotates first and stretches along the screen X axis, while the reverse
                // order stretches the original X axis, which the rotation then turns vertical.
                transformGroup.Children.Add(transform);
            }

            return transform;
        }

        #region RotationAngle

        /// <summary>
        /// Identifies the RotationAngle XAML attached property.
        /// </summary>
        /// <remarks>A placeholder for the rotation angle setter.</remarks>
        public static readonly DependencyProperty RotationAngleProperty =
            DependencyProperty.RegisterAttached("RotationAngle", typeof(double), typeof(ControlStateProperties), new PropertyMetadata(OnRotationAngleChanged));

        /// <summary>
        /// Gets the rotation angle.
        /// </summary>
        public static double GetRotationAngle(DependencyObject obj)
        {
            // With no explicit default in its metadata, the angle reads 0.0 until set, and the
            // cast assumes a double is stored.
            return (double)obj.GetValue(RotationAngleProperty);
        }

        /// <summary>
        /// Sets the rotation angle.
        /// </summary>
        public static void SetRotationAngle(DependencyObject obj, object value)
        {
            // Although value is typed object, the property is registered as double, so a boxed
            // double is required; the change callback unboxes NewValue as double.
            obj.SetValue(RotationAngleProperty, value);
        }

        private static void OnRotationAngleChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // The angle is in degrees, and the new RotateTransform keeps its own center at zero,
            // so the pivot comes only from the CenterX and CenterY attached properties through
            // RenderTransformOrigin.
            var transform = FindOrCreateTransform(obj as FrameworkElement, typeof(RotateTransform));
            var rotateTransform = (RotateTransform)transform;
            rotateTransform.Angle = (double)args.NewValue;
        }
        #endregion

        #region ScaleX

        /// <summary>
        /// Identifies the ScaleX XAML attached property.
        /// </summary>
        public static readonly DependencyProperty ScaleXProperty =
            DependencyProperty.RegisterAttached("ScaleX", typeof(double), typeof(ControlStateProperties), new PropertyMetadata(1.0, OnScaleXChanged));

        /// <summary>
        /// Gets the scale transform.
        /// </summary>
        public static double GetScaleX(DependencyObject obj)
        {
            // ScaleX defaults to 1.0 in its metadata, so an unset element reads as unscaled, and
            // setting 1.0 first triggers no callback and adds no transform.
            return (double)obj.GetValue(ScaleXProperty);
        }

        /// <summary>
        /// Sets the scale transform.
        /// </summary>
        public static void SetScaleX(DependencyObject obj, object value)
        {
            obj.SetValue(ScaleXProperty, value);
        }

        private static void OnScaleXChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // A ScaleTransform created here starts with both factors at 1, so changing only ScaleX
            // leaves Y unscaled; ScaleX 2 followed by ScaleY 3 yields one child holding both.
            var transform = FindOrCreateTransform(obj as FrameworkElement, typeof(ScaleTransform));
            var scaleTransform = (ScaleTransform)transform;
            scaleTransform.ScaleX = (double)args.NewValue;
        }

        #endregion

        #region ScaleY

        /// <summary>
        /// Identifies the ScaleY XAML attached property.
        /// </summary>
        public static readonly DependencyProperty ScaleYProperty =
            DependencyProperty.RegisterAttached("ScaleY", typeof(double), typeof(ControlStateProperties), new PropertyMetadata(1.0, OnScaleYChanged));

        /// <summary>
        /// Gets the scale transform.
        /// </summary>
        public static double GetScaleY(DependencyObject obj)
        {
            return (double)obj.GetValue(ScaleYProperty);
        }

        /// <summary>
        /// Sets the scale transform.
        /// </summary>
        public static void SetScaleY(DependencyObject obj, object value)
        {
            obj.SetValue(ScaleYProperty, value);
        }

        private static void OnScaleYChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // This uses the same ScaleTransform as OnScaleXChanged; whichever axis changes first
            // fixes the child's position in the group.
            var transform = FindOrCreateTransform(obj as FrameworkElement, typeof(ScaleTransform));
            var scaleTransform = (ScaleTransform)transform;
            scaleTransform.ScaleY = (double)args.NewValue;
        }
        #endregion


        #region SkewX

        /// <summary>
        /// Identifies the SkewX XAML attached property.
        /// </summary>
        public static readonly DependencyProperty SkewXProperty =
            DependencyProperty.RegisterAttached("SkewX", typeof(double), typeof(ControlStateProperties), new PropertyMetadata(OnSkewXChanged));

        /// <summary>
        /// Gets the skew transform.
        /// </summary>
        public static double GetSkewX(DependencyObject obj)
        {
            return (double)obj.GetValue(SkewXProperty);
        }

        /// <summary>
        /// Sets the skew transform.
        /// </summary>
        public static void SetSkewX(DependencyObject obj, object value)
        {
            obj.SetValue(SkewXProperty, value);
        }

        private static void OnSkewXChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // SkewX and SkewY share one SkewTransform, and the angle is in degrees; this callback
            // touches only AngleX.
            var transform = FindOrCreateTransform(obj as FrameworkElement, typeof(SkewTransform));
            var skewTransform = (SkewTransform)transform;
            skewTransform.AngleX = (double)args.NewValue;
        }
        #endregion

        #region SkewY

        /// <summary>
        /// Identifies the SkewY XAML attached property.
        /// </summary>
        public static readonly DependencyProperty SkewYProperty =
            DependencyProperty.RegisterAttached("SkewY", typeof(double), typeof(ControlStateProperties), new PropertyMetadata(OnSkewYChanged));

        /// <summary>
        /// Gets the skew transform.
        /// </summary>
        public static double GetSkewY(DependencyObject obj)
        {
            return (double)obj.GetValue(SkewYProperty);
        }

        /// <summary>
        /// Sets the skew transform.
        /// </summary>
        public static void SetSkewY(DependencyObject obj, object value)
        {
            obj.SetValue(SkewYProperty, value);
        }

        private static void OnSkewYChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Only AngleY of the shared SkewTransform is updated, so any AngleX set earlier stays
            // in place.
            var transform = FindOrCreateTransform(obj as FrameworkElement, typeof(SkewTransform));
            var skewTransform = (SkewTransform)transform;
            skewTransform.AngleY = (double)args.NewValue;
        }
        #endregion

        #region TranslateX

        /// <summary>
        /// Identifies the TranslateX XAML attached property.
        /// </summary>
        public static readonly DependencyProperty TranslateXProperty =
            DependencyProperty.RegisterAttached("TranslateX", typeof(double), typeof(ControlStateProperties), new PropertyMetadata(OnTranslateXChanged));

        /// <summary>
        /// Gets the translate transform.
        /// </summary>
        public static double GetTranslateX(DependencyObject obj)
        {
            return (double)obj.GetValue(TranslateXProperty);
        }

        /// <summary>
        /// Sets the translate transform.
        /// </summary>
        public static void SetTranslateX(DependencyObject obj, object value)
        {
            obj.SetValue(TranslateXProperty, value);
        }

        private static void OnTranslateXChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // TranslateX and TranslateY share one TranslateTransform. If it sits before a
            // RotateTransform in the group, the later rotation also turns the offset.
            var transform = FindOrCreateTransform(obj as FrameworkElement, typeof(TranslateTransform));
            var translateTransform = (TranslateTransform)transform;
            translateTransform.X = (double)args.NewValue;
        }
        #endregion

        #region TranslateY

        /// <summary>
        /// Identifies the TranslateY XAML attached property.
        /// </summary>
        public static readonly DependencyProperty TranslateYProperty =
            DependencyProperty.RegisterAttached("TranslateY", typeof(double), typeof(ControlStateProperties), new PropertyMetadata(OnTranslateYChanged));

        /// <summary>
        /// Gets the translate transform.
        /// </summary>
        public static double GetTranslateY(DependencyObject obj)
        {
            return (double)obj.GetValue(TranslateYProperty);
        }

        /// <summary>
        /// Sets the translate transform.
        /// </summary>
        public static void SetTranslateY(DependencyObject obj, object value)
        {
            obj.SetValue(TranslateYProperty, value);
        }

        private static void OnTranslateYChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // This updates the same TranslateTransform as OnTranslateXChanged, leaving its X
            // offset unchanged.
            var transform = FindOrCreateTransform(obj as FrameworkElement, typeof(TranslateTransform));
            var translateTransform = (TranslateTransform)transform;
            translateTransform.Y = (double)args.NewValue;
        }
        #endregion

        #region CenterY

        /// <summary>
        /// Identifies the CenterY XAML attached property.
        /// </summary>
        public static readonly DependencyProperty CenterYProperty =
            DependencyProperty.RegisterAttached("CenterY", typeof(double), typeof(ControlStateProperties), new PropertyMetadata(OnCenterYChanged));

        /// <summary>
        /// Gets the center Y transform point.
        /// </summary>
        public static double GetCenterY(DependencyObject obj)
        {
            return (double)obj.GetValue(CenterYProperty);
        }

        /// <summary>
        /// Sets the center Y transform point.
        /// </summary>
        public static void SetCenterY(DependencyObject obj, object value)
        {
            obj.SetValue(CenterYProperty, value);
        }

        private static void OnCenterYChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // The property is meant for FrameworkElement targets; the 'as' cast yields null for
            // any other object, and f is then used without a check.
            var f = obj as FrameworkElement;

            // RenderTransformOrigin is a Point struct, so it is copied, edited and assigned back;
            // editing the copy alone would not move the element's origin.
            var newCenter = f.RenderTransformOrigin;
            // The value is relative to the element's rendered size, so 0.5 is the vertical middle;
            // an origin of (0, 0) with CenterY 0.5 becomes (0, 0.5).
            newCenter.Y = (double)args.NewValue;
            f.RenderTransformOrigin = newCenter;
        }
        #endregion

        #region CenterX

        /// <summary>
        /// Identifies the CenterX XAML attached property.
        /// </summary>
        public static readonly DependencyProperty CenterXProperty =
            DependencyProperty.RegisterAttached("CenterX", typeof(double), typeof(ControlStateProperties), new PropertyMetadata(OnCenterXChanged));

        /// <summary>
        /// Gets the center X transform point.
        /// </summary>
        public static double GetCenterX(DependencyObject obj)
        {
            return (double)obj.GetValue(CenterXProperty);
        }

        /// <summary>
        /// Sets the center X transform point.
        /// </summary>
        public static void SetCenterX(DependencyObject obj, object value)
        {
            obj.SetValue(CenterXProperty, value);
        }

        private static void OnCenterXChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var f = obj as FrameworkElement;

            // The current Y is read first so that it survives the update.
            var newCenter = f.RenderTransformOrigin;
            // Continuing the example, an origin of (0, 0.5) with CenterX 0.5 becomes (0.5, 0.5),
            // the element's center.
            newCenter.X = (double)args.NewValue;
            // Because the origin applies to the whole TransformGroup, this one point becomes the
            // pivot for rotation, scale and skew alike.
            f.RenderTransformOrigin = newCenter;
        }
        #endregion
    }
}
