/*
 * Exposes attached double properties that drive an element's render transform from markup or
 * animation: rotation, X/Y scale, X/Y skew, X/Y translation, and the X/Y transform origin. Each
 * change callback asks FindOrCreateTransform for the one transform of the needed type inside the
 * element's TransformGroup and writes the new value into it, so paired X and Y properties share a
 * single ScaleTransform, SkewTransform or TranslateTransform. Transforms are appended in the order
 * they are first needed, and a TransformGroup applies its children in that order, so the first
 * property touched decides the composition order. The two center properties write
 * RenderTransformOrigin instead of a transform.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.LabVIEW.FrontPanelRuntime
{
    public sealed class ControlStateProperties
    {
        private ControlStateProperties() { }

        /// <summary>
        /// Returns the transform of exactly the given type from the element's TransformGroup,
        /// creating the group and the transform as needed; the type must be a Transform subclass
        /// with a public parameterless constructor.
        /// </summary>
        private static Transform FindOrCreateTransform(FrameworkElement f, Type type)
        {
            Transform cTrans = null;
            TransformGroup group;
            // A RenderTransform that is not a TransformGroup, such as a lone RotateTransform set
            // in markup, is replaced by a new empty group and so stops applying.
            if (f.RenderTransform != null && f.RenderTransform is TransformGroup) {
                group = (TransformGroup)f.RenderTransform;
                foreach (var trn in group.Children) {
                    // Exact type match rather than assignability, so a derived transform type is
                    // not reused; the first match wins if the group holds two of the same type.
                    if (trn.GetType() == type) {
                        cTrans = trn;
                        break;
                    }
                }
            } else {
                group = new TransformGroup();
                f.RenderTransform = group;
            }
            if (cTrans == null) {
                cTrans = (Transform)Activator.CreateInstance(type);
                // Appended at the end: e.g. setting ScaleX then RotationAngle on a fresh element
                // yields [ScaleTransform, RotateTransform], so scaling is applied before rotation.
                group.Children.Add(cTrans);
            }
            return cTrans;
        }

        public static double GetRotationAngle(System.Windows.DependencyObject obj)
        {
            return (double)obj.GetValue(RotationAngleProperty);
        }

        /// <summary>
        /// Takes object, but SetValue checks it against the registered double type, so an int such
        /// as 90 is rejected with an ArgumentException; pass 90.0.
        /// </summary>
        public static void SetRotationAngle(System.Windows.DependencyObject obj, object value)
        {
            obj.SetValue(RotationAngleProperty, value);
        }

        /// <summary>
        /// No default is given, so the default is 0.0; the callback runs only when the value
        /// actually changes, so setting 0 on a fresh element creates no RotateTransform.
        /// </summary>
        public static readonly DependencyProperty RotationAngleProperty = DependencyProperty.RegisterAttached("RotationAngle", typeof(double), typeof(NationalInstruments.LabVIEW.FrontPanelRuntime.ControlStateProperties),
            new PropertyMetadata(new PropertyChangedCallback(NationalInstruments.LabVIEW.FrontPanelRuntime.ControlStateProperties
                    .OnRotationAngleChanged)));

        /// <summary>
        /// Requires obj to be a FrameworkElement, as f is used for RenderTransform and the lookup
        /// without a null check.
        /// </summary>
        private static void OnRotationAngleChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            FrameworkElement f = obj as FrameworkElement;
            RotateTransform rot = (RotateTransform)FindOrCreateTransform(f, typeof(RotateTransform));
            // Angle is in degrees, turning about the origin set through CenterX and CenterY.
            rot.Angle = (double)args.NewValue;
        }

        public static double GetScaleX(System.Windows.DependencyObject obj)
        {
            return (double)obj.GetValue(ScaleXProperty);
        }

        public static void SetScaleX(System.Windows.DependencyObject obj, object value)
        {
            obj.SetValue(ScaleXProperty, value);
        }

        /// <summary>
        /// A default of 1 matches ScaleTransform's identity scale, so an unset ScaleX reads as no
        /// scaling and setting 1 on a fresh element creates no transform.
        /// </summary>
        public static readonly DependencyProperty ScaleXProperty = DependencyProperty.RegisterAttached("ScaleX", typeof(double), typeof(NationalInstruments.LabVIEW.FrontPanelRuntime.ControlStateProperties), 
            new PropertyMetadata(Convert.ToDouble(1), new PropertyChangedCallback(NationalInstruments.LabVIEW.FrontPanelRuntime.ControlStateProperties.OnScaleXChanged)));

        private static void OnScaleXChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            FrameworkElement f = obj as FrameworkElement;
            // Shares one ScaleTransform with ScaleY; the first of the two to change creates it,
            // and the other factor stays at ScaleTransform's default of 1 until it is set.
            ScaleTransform scaler = (ScaleTransform)FindOrCreateTransform(f, typeof(ScaleTransform));
            scaler.ScaleX = (double)args.NewValue;
        }

        public static double GetScaleY(System.Windows.DependencyObject obj)
        {
            return (double)obj.GetValue(ScaleYProperty);
        }

        public static void SetScaleY(System.Windows.DependencyObject obj, object value)
        {
            obj.SetValue(ScaleYProperty, value);
        }

        /// <summary>
        /// Same identity default of 1 as ScaleX, for the same reason.
        /// </summary>
        public static readonly System.Windows.DependencyProperty ScaleYProperty = System.Windows.DependencyProperty.RegisterAttached("ScaleY", typeof(double), typeof(NationalInstruments.LabVIEW.FrontPanelRuntime.ControlStateProperties), 
            new System.Windows.PropertyMetadata(Convert.ToDouble(1), new System.Windows.PropertyChangedCallback(NationalInstruments.LabVIEW.FrontPanelRuntime.ControlStateProperties.OnScaleYChanged)));

        private static void OnScaleYChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            FrameworkElement f = obj as FrameworkElement;
            ScaleTransform scaler = (ScaleTransform)FindOrCreateTransform(f, typeof(ScaleTransform));
            scaler.ScaleY = (double)args.NewValue;
        }

        public static double GetSkewX(System.Windows.DependencyObject obj)
        {
            return (double)obj.GetValue(SkewXProperty);
        }

        public static void SetSkewX(System.Windows.DependencyObject obj, object value)
        {
            obj.SetValue(SkewXProperty, value);
        }

        /// <summary>
        /// Default 0.0 means no skew; the first non-zero value creates the SkewTransform shared
        /// with SkewY.
        /// </summary>
        public static readonly System.Windows.DependencyProperty SkewXProperty = System.Windows.DependencyProperty.RegisterAttached("SkewX", typeof(double), typeof(NationalInstruments.LabVIEW.FrontPanelRuntime.ControlStateProperties), 
            new System.Windows.PropertyMetadata(new System.Windows.PropertyChangedCallback(NationalInstruments.LabVIEW.FrontPanelRuntime.ControlStateProperties.OnSkewXChanged)));

        private static void OnSkewXChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            FrameworkElement f = obj as FrameworkElement;
            SkewTransform skewer = (SkewTransform)FindOrCreateTransform(f, typeof(SkewTransform));
            // Degrees; only AngleX is written, leaving any AngleY set through SkewY in place.
            skewer.AngleX = (double)args.NewValue;
        }

        public static double GetSkewY(System.Windows.DependencyObject obj)
        {
            return (double)obj.GetValue(SkewYProperty);
        }

        public static void SetSkewY(System.Windows.DependencyObject obj, object value)
        {
            obj.SetValue(SkewYProperty, value);
        }

        public static readonly System.Windows.DependencyProperty SkewYProperty = System.Windows.DependencyProperty.RegisterAttached("SkewY", typeof(double), typeof(NationalInstruments.LabVIEW.FrontPanelRuntime.ControlStateProperties),
            new System.Windows.PropertyMetadata(new System.Windows.PropertyChangedCallback(NationalInstruments.LabVIEW.FrontPanelRuntime.ControlStateProperties.OnSkewYChanged)));

        private static void OnSkewYChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            FrameworkElement f = obj as FrameworkElement;
            SkewTransform skewer = (SkewTransform)FindOrCreateTransform(f, typeof(SkewTransform));
            // Writes only AngleY of the shared SkewTransform, so SkewX and SkewY combine in one
            // transform.
            skewer.AngleY = (double)args.NewValue;
        }

        public static double GetTranslateX(System.Windows.DependencyObject obj)
        {
            return (double)obj.GetValue(TranslateXProperty);
        }

        public static void SetTranslateX(System.Windows.DependencyObject obj, object value)
        {
            obj.SetValue(TranslateXProperty, value);
        }

        /// <summary>
        /// Default 0.0, so no TranslateTransform is created until a non-zero offset is set.
        /// </summary>
        public static readonly System.Windows.DependencyProperty TranslateXProperty = System.Windows.DependencyProperty.RegisterAttached("TranslateX", typeof(double), typeof(NationalInstruments.LabVIEW.FrontPanelRuntime.ControlStateProperties), 
            new System.Windows.PropertyMetadata(new System.Windows.PropertyChangedCallback(NationalInstruments.LabVIEW.FrontPanelRuntime.ControlStateProperties.OnTranslateXChanged)));

        private static void OnTranslateXChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            FrameworkElement f = obj as FrameworkElement;
            TranslateTransform trans = (TranslateTransform)FindOrCreateTransform(f, typeof(TranslateTransform));
            // Offset in device-independent units; it shares the TranslateTransform with
            // TranslateY.
            trans.X = (double)args.NewValue;
        }

        public static double GetTranslateY(System.Windows.DependencyObject obj)
        {
            return (double)obj.GetValue(TranslateYProperty);
        }

        public static void SetTranslateY(System.Windows.DependencyObject obj, object value)
        {
            obj.SetValue(TranslateYProperty, value);
        }

        public static readonly System.Windows.DependencyProperty TranslateYProperty = System.Windows.DependencyProperty.RegisterAttached("TranslateY", typeof(double), typeof(NationalInstruments.LabVIEW.FrontPanelRuntime.ControlStateProperties), 
            new System.Windows.PropertyMetadata(new System.Windows.PropertyChangedCallback(NationalInstruments.LabVIEW.FrontPanelRuntime.ControlStateProperties.OnTranslateYChanged)));

        private static void OnTranslateYChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            FrameworkElement f = obj as FrameworkElement;
            TranslateTransform trans = (TranslateTransform)FindOrCreateTransform(f, typeof(TranslateTransform));
            trans.Y = (double)args.NewValue;
        }

        public static double GetCenterY(System.Windows.DependencyObject obj)
        {
            return (double)obj.GetValue(CenterYProperty);
        }

        public static void SetCenterY(System.Windows.DependencyObject obj, object value)
        {
            obj.SetValue(CenterYProperty, value);
        }

        /// <summary>
        /// CenterY feeds RenderTransformOrigin, which is relative to the element's size: 0.5 puts
        /// the origin halfway down, e.g. 50 units into a 100-unit-high element.
        /// </summary>
        public static readonly System.Windows.DependencyProperty CenterYProperty = System.Windows.DependencyProperty.RegisterAttached("CenterY", typeof(double), typeof(NationalInstruments.LabVIEW.FrontPanelRuntime.ControlStateProperties),
            new System.Windows.PropertyMetadata(new System.Windows.PropertyChangedCallback(NationalInstruments.LabVIEW.FrontPanelRuntime.ControlStateProperties.OnCenterYChanged)));

        private static void OnCenterYChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            FrameworkElement f = obj as FrameworkElement;
            // Point is a struct, so the origin is copied, changed and assigned back; changing
            // origin.Y alone would not reach the element.
            Point origin = f.RenderTransformOrigin;
            origin.Y = (double)args.NewValue;
            // The origin applies to the whole TransformGroup, so it moves the pivot for rotation,
            // scale and skew alike.
            f.RenderTransformOrigin = origin;
        }

        public static double GetCenterX(System.Windows.DependencyObject obj)
        {
            return (double)obj.GetValue(CenterXProperty);
        }

        public static void SetCenterX(System.Windows.DependencyObject obj, object value)
        {
            obj.SetValue(CenterXProperty, value);
        }

        /// <summary>
        /// Default 0.0 equals the X of RenderTransformOrigin's own default, so the first callback
        /// fires only for a non-zero value.
        /// </summary>
        public static readonly System.Windows.DependencyProperty CenterXProperty = System.Windows.DependencyProperty.RegisterAttached("CenterX", typeof(double), typeof(NationalInstruments.LabVIEW.FrontPanelRuntime.ControlStateProperties), 
            new System.Windows.PropertyMetadata(new System.Windows.PropertyChangedCallback(NationalInstruments.LabVIEW.FrontPanelRuntime.ControlStateProperties.OnCenterXChanged)));

        private static void OnCenterXChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            FrameworkElement f = obj as FrameworkElement;
            Point origin = f.RenderTransformOrigin;
            origin.X = (double)args.NewValue;
            f.RenderTransformOrigin = origin;
        }
    }
}
