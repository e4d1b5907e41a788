using System;
using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Interface that can be called to update the state of the control.
    /// </summary>
    public sealed class ControlStateProperties
    {
        private ControlStateProperties(){}

        /// <summary>
        /// Returns the transform of exactly the given type inside the element's TransformGroup and
        /// creates it when absent, so each setter changes only its own part and keeps the others. A
        /// RenderTransform that is not a TransformGroup is replaced by a new empty group, which
        /// discards that transform. The first child whose exact type matches wins, and subclasses
        /// do not match.
        /// </summary>
        private static Transform FindOrCreateTransform(FrameworkElement f, Type type)
        {
            Transform t = null;
            TransformGroup g;

            // The null test is redundant with the type test, because "is" already fails on null.
            if (f.RenderTransform != null && f.RenderTransform is TransformGroup)
            {
                g = (TransformGroup)f.RenderTransform;
                foreach (Transform c in g.Children)
                {
                    if (c.GetType() == type)
                    {
                        t = c;
                        break;
                    }
                }
            }
            else
            {
                g = new TransformGroup();
                f.RenderTransform = g;
            }

            if (t == null)
            {
                // The new transform is appended, so the children end up in the order the
                // properties were first set, and that order decides how the transforms compose.
                t = (Transform)Activator.CreateInstance(type);
                g.Children.Add(t);
            }

            return t;
        }

        /// <summary>
        /// Has no explicit default, so the default is 0.0 and the change callback does not run
        /// until a value differs from 0.
        /// </summary>
        public static readonly DependencyProperty RotationAngleProperty =
            DependencyProperty.RegisterAttached("RotationAngle",
                typeof(double),
                typeof(ControlStateProperties),
                new PropertyMetadata(OnRotationAngleChanged));

        /// <summary>
        /// <see cref="RotationAngleProperty"/>
        /// </summary>
        /// <remarks>Causes update marshaling.</remarks>
        /// <param name="ctrl">The control.</param>
        /// <returns>The rotation angle of the control.</returns>
        public static double GetRotationAngle(DependencyObject obj)
        {
            return (double)obj.GetValue(RotationAngleProperty);
        }

        /// <summary>
        /// Sets the rotation angle of the control.
        /// </summary>
        /// <param name="ctrl">The control.</param>
        /// <param name="value">The rotation angle value to set.</param>
        public static void SetRotationAngle(DependencyObject obj, object value)
        {
            obj.SetValue(RotationAngleProperty, value);
        }

        /// <summary>
        /// Called when the rotation angle has changed.
        /// </summary>
        /// <param name="sender">The control.</param>
        /// <param name="args">Event arguments.</param>
        /// <remarks>Causes update marshaling.</remarks>
        private static void OnRotationAngleChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // If obj is not a FrameworkElement, "as" yields null and FindOrCreateTransform throws
            // NullReferenceException.
            var r = (RotateTransform)FindOrCreateTransform(obj as FrameworkElement, typeof(RotateTransform));
            r.Angle = (double)args.NewValue;
        }

        /// <summary>
        /// Defaults to 1.0, an identity scale, so no ScaleTransform is created until a value other
        /// than 1.0 is set.
        /// </summary>
        public static readonly DependencyProperty ScaleXProperty =
            DependencyProperty.RegisterAttached("ScaleX",
                typeof(double),
                typeof(ControlStateProperties),
                new PropertyMetadata(1.0, OnScaleXChanged));

        /// <summary>
        /// <see cref="ScaleXProperty"/>
        /// </summary>
        /// <remarks>Causes update marshaling.</remarks>
        /// <param name="ctrl">The control.</param>
        /// <returns>The scale of the control in the X direction.</returns>
        public static double GetScaleX(DependencyObject obj)
        {
            return (double)obj.GetValue(ScaleXProperty);
        }

        /// <summary>
        /// Sets the scale of the control in the X direction.
        /// </summary>
        /// <param name="ctrl">The control.</param>
        /// <param name="value">The X scale of the control.</param>
        public static void SetScaleX(DependencyObject obj, object value)
        {
            obj.SetValue(ScaleXProperty, value);
        }

        /// <summary>
        /// Called when the control's X scale has changed.
        /// </summary>
        /// <param name="sender">The control.</param>
        /// <param name="args">Event arguments.</param>
        /// <remarks>Causes update marshaling.</remarks>
        private static void OnScaleXChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // ScaleX and ScaleY share one ScaleTransform, so setting either axis keeps the other.
            var s = (ScaleTransform)FindOrCreateTransform(obj as FrameworkElement, typeof(ScaleTransform));
            s.ScaleX = (double)args.NewValue;
        }

        public static readonly DependencyProperty ScaleYProperty =
            DependencyProperty.RegisterAttached("ScaleY",
                typeof(double),
                typeof(ControlStateProperties),
                new PropertyMetadata(1.0, OnScaleYChanged));

        /// <summary>
        /// <see cref="ScaleYProperty"/>
        /// </summary>
        /// <remarks>Causes update marshaling.</remarks>
        /// <param name="ctrl">The control.</param>
        /// <returns>The scale of the control in the Y direction.</returns>
        public static double GetScaleY(DependencyObject obj)
        {
            return (double)obj.GetValue(ScaleYProperty);
        }

        /// <summary>
        /// Sets the scale of the control in the Y direction.
        /// </summary>
        /// <param name="ctrl">The control.</param>
        /// <param name="value">The Y scale of the control.</param>
        public static void SetScaleY(DependencyObject obj, object value)
        {
            obj.SetValue(ScaleYProperty, value);
        }

        /// <summary>
        /// Called when the control's Y scale has changed.
        /// </summary>
        /// <param name="sender">The control.</param>
        /// <param name="args">Event arguments.</param>
        /// <remarks>Causes update marshaling.</remarks>
        private static void OnScaleYChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var s = (ScaleTransform)FindOrCreateTransform(obj as FrameworkElement, typeof(ScaleTransform));
            s.ScaleY = (double)args.NewValue;
        }

        public static readonly DependencyProperty SkewXProperty =
            DependencyProperty.RegisterAttached("SkewX",
                typeof(double),
                typeof(ControlStateProperties),
                new PropertyMetadata(OnSkewXChanged));

        /// <summary>
        /// <see cref="SkewXProperty"/>
        /// </summary>
        /// <param name="ctrl">The control.</param>
        /// <returns>The skew angle of the control in the X direction.</returns>
        /// <remarks>Causes update marshaling.</remarks>
        public static double GetSkewX(DependencyObject obj)
        {
            return (double)obj.GetValue(SkewXProperty);
        }

        /// <summary>
        /// Sets the skew angle of the control in the X direction.
        /// </summary>
        /// <param name="ctrl">The control.</param>
        /// <param name="value">The skew angle of the control in the X direction.</param>
        /// <remarks>Causes update marshaling.</remarks>
        public static void SetSkewX(DependencyObject obj, object value)
        {
            obj.SetValue(SkewXProperty, value);
        }

        /// <summary>
        /// Called when the control's X skew angle has changed.
        /// </summary>
        /// <param name="sender">The control.</param>
        /// <param name="args">Event arguments.</param>
        /// <remarks>Causes update marshaling.</remarks>
        private static void OnSkewXChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // SkewX and SkewY share one SkewTransform. The angles are in degrees, as WPF defines
            // them.
            var s = (SkewTransform)FindOrCreateTransform(obj as FrameworkElement, typeof(SkewTransform));
            s.AngleX = (double)args.NewValue;
        }

        public static readonly DependencyProperty SkewYProperty =
            DependencyProperty.RegisterAttached("SkewY",
                typeof(double),
                typeof(ControlStateProperties),
                new PropertyMetadata(OnSkewYChanged));

        /// <summary>
        /// <see cref="SkewYProperty"/>
        /// </summary>
        /// <remarks>Causes update marshaling.</remarks>
        /// <param name="ctrl">The control.</param>
        /// <returns>The skew angle of the control in the Y direction.</returns>
        public static double GetSkewY(DependencyObject obj)
        {
            return (double)obj.GetValue(SkewYProperty);
        }

        /// <summary>
        /// Sets the skew angle of the control in the Y direction.
        /// </summary>
        /// <param name="ctrl">The control.</param>
        /// <param name="value">The skew angle of the control in the Y direction.</param>
        public static void SetSkewY(DependencyObject obj, object value)
        {
            obj.SetValue(SkewYProperty, value);
        }

        /// <summary>
        /// Called when the control's Y skew angle has changed.
        /// </summary>
        /// <param name="sender">The control.</param>
        /// <param name="args">Event arguments.</param>
        /// <remarks>Causes update marshaling.</remarks>
        private static void OnSkewYChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var s = (SkewTransform)FindOrCreateTransform(obj as FrameworkElement, typeof(SkewTransform));
            s.AngleY = (double)args.NewValue;
        }

        public static readonly DependencyProperty TranslateXProperty =
            DependencyProperty.RegisterAttached("TranslateX",
                typeof(double),
                typeof(ControlStateProperties),
                new PropertyMetadata(OnTranslateXChanged));

        /// <summary>
        /// <see cref="TranslateXProperty"/>
        /// </summary>
        /// <remarks>Causes update marshaling.</remarks>
        /// <param name="ctrl">The control.</param>
        /// <returns>The translation amount of the control in the X direction.</returns>
        public static double GetTranslateX(DependencyObject obj)
        {
            return (double)obj.GetValue(TranslateXProperty);
        }

        /// <summary>
        /// Sets the translation amount of the control in the X direction.
        /// </summary>
        /// <param name="ctrl">The control.</param>
        /// <param name="value">The translation amount of the control in the X direction.</param>
        public static void SetTranslateX(DependencyObject obj, object value)
        {
            obj.SetValue(TranslateXProperty, value);
        }

        /// <summary>
        /// Called when the control's X translation amount has changed.
        /// </summary>
        /// <param name="sender">The control.</param>
        /// <param name="args">Event arguments.</param>
        /// <remarks>Causes update marshaling.</remarks>
        private static void OnTranslateXChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // TranslateX and TranslateY share one TranslateTransform, and the shift is in
            // device-independent units.
            var t = (TranslateTransform)FindOrCreateTransform(obj as FrameworkElement, typeof(TranslateTransform));
            t.X = (double)args.NewValue;
        }

        public static readonly DependencyProperty TranslateYProperty =
            DependencyProperty.RegisterAttached("TranslateY",
                typeof(double),
                typeof(ControlStateProperties),
                new PropertyMetadata(OnTranslateYChanged));

        /// <summary>
        /// <see cref="TranslateYProperty"/>
        /// </summary>
        /// <remarks>Causes update marshaling.</remarks>
        /// <param name="ctrl">The control.</param>
        /// <returns>The translation amount of the control in the Y direction.</returns>
        public static double GetTranslateY(DependencyObject obj)
        {
            return (double)obj.GetValue(TranslateYProperty);
        }

        /// <summary>
        /// Sets the translation amount of the control in the Y direction.
        /// </summary>
        /// <param name="ctrl">The control.</param>
        /// <param name="value">The translation amount of the control in the Y direction.</param>
        public static void SetTranslateY(DependencyObject obj, object value)
        {
            obj.SetValue(TranslateYProperty, value);
        }

        /// <summary>
        /// Called when the control's Y translation amount has changed.
        /// </summary>
        /// <param name="sender">The control.</param>
        /// <param name="args">Event arguments.</param>
        /// <remarks>Causes update marshaling.</remarks>
        private static void OnTranslateYChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var t = (TranslateTransform)FindOrCreateTransform(obj as FrameworkElement, typeof(TranslateTransform));
            t.Y = (double)args.NewValue;
        }

        /// <summary>
        /// Sets RenderTransformOrigin.Y, which WPF reads relative to the element's size: 0.5 means
        /// the vertical middle, whatever the height. Because the default is 0.0, setting 0 first
        /// fires no callback.
        /// </summary>
        public static readonly DependencyProperty CenterYProperty =
            DependencyProperty.RegisterAttached("CenterY",
                typeof(double),
                typeof(ControlStateProperties),
                new PropertyMetadata(OnCenterYChanged));

        /// <summary>
        /// <see cref="CenterYProperty"/>
        /// </summary>
        /// <remarks>Causes update marshaling.</remarks>
        /// <param name="ctrl">The control.</param>
        /// <returns>The center of the control in the Y direction.</returns>
        public static double GetCenterY(DependencyObject obj)
        {
            return (double)obj.GetValue(CenterYProperty);
        }

        /// <summary>
        /// Sets the center of the control in the Y direction.
        /// </summary>
        /// <param name="ctrl">The control.</param>
        /// <param name="value">The center of the control in the Y direction.</param>
        public static void SetCenterY(DependencyObject obj, object value)
        {
            obj.SetValue(CenterYProperty, value);
        }

        /// <summary>
        /// Called when the control's Y center has been changed.
        /// </summary>
        /// <param name="sender">The control.</param>
        /// <param name="args">Event arguments.</param>
        /// <remarks>Causes update marshaling.</remarks>
        private static void OnCenterYChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Point is a struct, so the changed copy has to be assigned back or the element keeps
            // its old origin.
            Point origin = ((FrameworkElement)obj).RenderTransformOrigin;
            origin.Y = (double)args.NewValue;
            ((FrameworkElement)obj).RenderTransformOrigin = origin;
        }

        public static readonly DependencyProperty CenterXProperty =
            DependencyProperty.RegisterAttached("CenterX",
                typeof(double),
                typeof(ControlStateProperties),
                new PropertyMetadata(OnCenterXChanged));

        /// <summary>
        /// <see cref="CenterXProperty"/>
        /// </summary>
        /// <remarks>Causes update marshaling.</remarks>
        /// <param name="ctrl">The control.</param>
        /// <returns>The center of the control in the X direction.</returns>
        public static double GetCenterX(DependencyObject obj)
        {
            return (double)obj.GetValue(CenterXProperty);
        }

        /// <summary>
        /// Sets the center of the control in the X direction.
        /// </summary>
        /// <param name="ctrl">The control.</param>
        /// <param name="value">The center of the control in the X direction.</param>
        public static void SetCenterX(DependencyObject obj, object value)
        {
            obj.SetValue(CenterXProperty, value);
        }

        /// <summary>
        /// Called when the control's X center has been changed.
        /// </summary>
        /// <param name="sender">The control.</param>
        /// <param name="args">Event arguments.</param>
        /// <remarks>Causes update marshaling.</remarks>
        private static void OnCenterXChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // As with CenterY, the X origin is relative: 1.0 means the right edge.
            Point origin = ((FrameworkElement)obj).RenderTransformOrigin;
            origin.X = (double)args.NewValue;
            ((FrameworkElement) obj).RenderTransformOrigin = origin;
        }
    }

}
