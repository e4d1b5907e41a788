/*
 * Keeps a WPF Transform and nine numeric dependency properties (scale, skew, rotation angle and
 * centre, translation) in sync in both directions. Setting Transform unpacks it into private cache
 * fields, then copies those fields into the numeric properties. A change to a numeric property
 * that differs from its cached field builds a new four-child TransformGroup and assigns it to
 * Transform, which runs the unpacking again. The cache holds the components of the last Transform
 * read in. Because the properties are written from that cache, writing them does not trigger
 * another rebuild. Only a TransformGroup with exactly scale, skew, rotate and translate children,
 * in that order, is recognised; any other Transform reads as identity values.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using NationalInstruments.Core;

namespace NationalInstruments.PropertyEditing.Design
{
	/// <summary>
	/// Provides a control representing <see cref="Transform"/> and allowing the modification of its associated properties
	/// </summary>
	public class TransformEditor : Control
	{
		/// <summary>
		/// Initializes a new instance of the TransformEditor class.
		/// </summary>
		public TransformEditor()
		{
			// Sets the cache to the same values as the dependency-property defaults (scale 1,
			// everything else 0). The first edit is then compared against identity values, and
			// setting a property to its default value does not rebuild Transform.
			SetPrivateValuesToDefault();
			// Makes the control look up its template in the style keyed by the TransformEditor
			// type.
			this.DefaultStyleKey = typeof(TransformEditor);
		}

        /// <summary>
        /// Identifies the Transform dependency property. 
        /// </summary>
        public static readonly DependencyProperty TransformProperty =
           DependencyProperty.Register(
               "Transform",
               typeof(Transform),
               typeof(TransformEditor),
               new PropertyMetadata(null, (sender, e) =>
               {
                   // The metadata callback is static, so the instance has to be recovered from
                   // sender before it can be updated.
                   var te = sender as TransformEditor;
                   if (te != null)
                   {
                       // Any new Transform, including null, resets and refreshes the cache and
                       // then the nine numeric properties.
                       te.OnTransformValueChanged();
                   }
               }));

        /// <summary>
        /// Gets or sets the Transform to edit.
        /// </summary>
        /// <returns>The Transform to edit.</returns>
        public Transform Transform
        {
            get { return (Transform)GetValue(TransformProperty); }
            set { SetValue(TransformProperty, value); }
        }

        /// <summary>
        /// Components of the Transform most recently unpacked. OnTransformPropertyChanged compares
        /// incoming property values against these fields to tell a user edit from the editor's own
        /// echo of Transform.
        /// </summary>
        private double _rotateFromTransform = 0;
        private double _rotateCenterXFromTransform = 0;
        private double _rotateCenterYFromTransform = 0;
        /// <summary>
        /// The scale fields start at 1 rather than 0 because 1 is the identity scale, matching the
        /// ScaleX and ScaleY defaults.
        /// </summary>
        private double _scaleXFromTransform = 1;
        private double _scaleYFromTransform = 1;
        private double _translateXFromTransform = 0;
        private double _translateYFromTransform = 0;
        private double _skewXFromTransform = 0;
        private double _skewYFromTransform = 0;

        private void SetPrivateValuesToDefault()
        {
            _rotateFromTransform = 0;
            _scaleXFromTransform = 1;
            _scaleYFromTransform = 1;
            _translateXFromTransform = 0;
            _translateYFromTransform = 0;
            _skewXFromTransform = 0;
            _skewYFromTransform = 0;
            _rotateCenterXFromTransform = 0;
            _rotateCenterYFromTransform = 0;
        }

        /// <summary>
        /// Resetting first means a Transform that does not match the expected layout leaves
        /// identity values rather than stale ones from the previous Transform. For example,
        /// assigning a lone TranslateTransform resets every field and leaves the numeric properties
        /// at their defaults.
        /// </summary>
        private void UpdatePrivateValuesFromTransform()
        {
            SetPrivateValuesToDefault();
            var group = Transform as TransformGroup;
            if (group != null)
            {
                ScaleTransform scale = null;
                SkewTransform skew = null;
                RotateTransform rotate = null;
                TranslateTransform trans = null;
                // The count check comes before any indexing, so it avoids an out-of-range access.
                // It also rejects groups with extra or missing children, whose casts are then
                // never attempted.
                if (group.Children.Count == 4)
                {
                    scale = group.Children[0] as ScaleTransform;
                    skew = group.Children[1] as SkewTransform;
                    rotate = group.Children[2] as RotateTransform;
                    trans = group.Children[3] as TranslateTransform;
                }
                // All four casts must succeed, so child order matters. A group ordered rotate,
                // skew, scale, translate fails because child 0 is not a ScaleTransform, and the
                // cache keeps its default values.
                if (scale != null && skew != null && rotate != null && trans != null)
                {
                    _scaleXFromTransform = scale.ScaleX;
                    _scaleYFromTransform = scale.ScaleY;
                    _skewXFromTransform = skew.AngleX;
                    _skewYFromTransform = skew.AngleY;
                    _rotateCenterXFromTransform = rotate.CenterX;
                    _rotateCenterYFromTransform = rotate.CenterY;
                    _rotateFromTransform = rotate.Angle;
                    _translateXFromTransform = trans.X;
                    _translateYFromTransform = trans.Y;
                }
            }
        }

        /// <summary>
        /// Each assignment that changes a value fires OnTransformPropertyChanged. The new value
        /// already equals its cached field, so changed stays false and Transform is not rebuilt
        /// while these nine assignments run one after another.
        /// </summary>
        private void UpdateDependencyPropertiesFromTransform()
        {
            SkewX = _skewXFromTransform;
            SkewY = _skewYFromTransform;
            ScaleX = _scaleXFromTransform;
            ScaleY = _scaleYFromTransform;
            RotationAngle = _rotateFromTransform;
            RotationCenterX = _rotateCenterXFromTransform;
            RotationCenterY = _rotateCenterYFromTransform;
            TranslateX = _translateXFromTransform;
            TranslateY = _translateYFromTransform;
        }

        /// <summary>
        /// The order is required. If the properties were written before the cache, each callback
        /// would compare against the old cache. With an old ScaleX of 1 and an incoming ScaleX of
        /// 2, the first assignment would call MakeTransform with partly updated values and replace
        /// the Transform that was just assigned.
        /// </summary>
        private void OnTransformValueChanged()
        {
            UpdatePrivateValuesFromTransform();
            UpdateDependencyPropertiesFromTransform();
        }

        /// <summary>
        /// Builds the group from the current property values, not from the cache. That way the
        /// value just edited, which the cache does not yet hold, is included.
        /// </summary>
        private TransformGroup MakeTransform()
        {
            var group = new TransformGroup();
            var scale = new ScaleTransform();
            scale.ScaleX = ScaleX;
            scale.ScaleY = ScaleY;
            var skew = new SkewTransform();
            skew.AngleX = SkewX;
            skew.AngleY = SkewY;
            var rotate = new RotateTransform();
            rotate.Angle = RotationAngle;
            rotate.CenterX = RotationCenterX;
            rotate.CenterY = RotationCenterY;
            var trans = new TranslateTransform();
            trans.X = TranslateX;
            trans.Y = TranslateY;
            // The children are added in the same order UpdatePrivateValuesFromTransform expects,
            // so the built group unpacks back to these exact values. WPF applies the children of a
            // TransformGroup in sequence, so this order also fixes the result: scale, then skew,
            // then rotation about its centre, then translation.
            group.Children.Add(scale);
            group.Children.Add(skew);
            group.Children.Add(rotate);
            group.Children.Add(trans);
            return group;
        }


        /// <summary>
        /// Identifies the RotationAngle dependency property
        /// </summary>
        public static readonly DependencyProperty RotationAngleProperty = DependencyProperty.Register(
            "RotationAngle", // PropertyName used in XAML
            typeof(double), // PropertyType
            typeof(TransformEditor),
            new PropertyMetadata(
                (double)0, // Default Property Value
                (sender, e) =>
                {
                    // The same cast-and-forward pattern is used by all nine numeric properties;
                    // each one routes to OnTransformPropertyChanged with its change arguments.
                    var te = sender as TransformEditor;
                    if (te != null)
                    {
                        // The event arguments carry the property identifier, so one shared handler
                        // can tell which cached field to compare against.
                        te.OnTransformPropertyChanged(e);
                    }
                }
                ));

        /// <summary>
        /// Gets or sets the RotationAngle.
        /// </summary>
        /// <returns>The RotationAngle.</returns>
        public double RotationAngle
        {
            get { return (double)GetValue(RotationAngleProperty); }
            set { SetValue(RotationAngleProperty, value); }
        }

        /// <summary>
        /// Identifies the RotationCenterX dependency property
        /// </summary>
        public static readonly DependencyProperty RotationCenterXProperty = DependencyProperty.Register(
            "RotationCenterX", // PropertyName used in XAML
            typeof(double), // PropertyType
            typeof(TransformEditor),
            new PropertyMetadata(
                (double)0, // Default Property Value
                (sender, e) =>
                {
                    var te = sender as TransformEditor;
                    if (te != null)
                    {
                        // The rotation centre is stored as its own property, so moving the centre
                        // alone still produces a rebuilt group with the current angle.
                        te.OnTransformPropertyChanged(e);
                    }
                }
                ));

        /// <summary>
        /// Gets or sets the RotationCenterX.
        /// </summary>
        /// <returns>The RotationCenterX.</returns>
        public double RotationCenterX
        {
            get { return (double)GetValue(RotationCenterXProperty); }
            set { SetValue(RotationCenterXProperty, value); }
        }

        /// <summary>
        /// Identifies the RotationCenterY dependency property
        /// </summary>
        public static readonly DependencyProperty RotationCenterYProperty = DependencyProperty.Register(
            "RotationCenterY", // PropertyName used in XAML
            typeof(double), // PropertyType
            typeof(TransformEditor),
            new PropertyMetadata(
                (double)0, // Default Property Value
                (sender, e) =>
                {
                    var te = sender as TransformEditor;
                    if (te != null)
                    {
                        te.OnTransformPropertyChanged(e);
                    }
                }
                ));

        /// <summary>
        /// Gets or sets the RotationCenterY.
        /// </summary>
        /// <returns>The RotationCenterY.</returns>
        public double RotationCenterY
        {
            get { return (double)GetValue(RotationCenterYProperty); }
            set { SetValue(RotationCenterYProperty, value); }
        }

        /// <summary>
        /// Identifies the ScaleX dependency property
        /// </summary>
        public static readonly DependencyProperty ScaleXProperty = DependencyProperty.Register(
            "ScaleX", // PropertyName used in XAML
            typeof(double), // PropertyType
            typeof(TransformEditor),
            new PropertyMetadata(
                (double)1, // Default Property Value
                (sender, e) =>
                {
                    var te = sender as TransformEditor;
                    if (te != null)
                    {
                        // ScaleX changes follow the same path; its default of 1 equals the initial
                        // cache value, so the first change that actually rebuilds is one away from
                        // 1.
                        te.OnTransformPropertyChanged(e);
                    }
                }
                ));

        /// <summary>
        /// Gets or sets the ScaleX.
        /// </summary>
        /// <returns>The ScaleX.</returns>
        public double ScaleX
        {
            get { return (double)GetValue(ScaleXProperty); }
            set { SetValue(ScaleXProperty, value); }
        }

        /// <summary>
        /// Identifies the ScaleY dependency property
        /// </summary>
        public static readonly DependencyProperty ScaleYProperty = DependencyProperty.Register(
            "ScaleY", // PropertyName used in XAML
            typeof(double), // PropertyType
            typeof(TransformEditor),
            new PropertyMetadata(
                (double)1, // Default Property Value
                (sender, e) =>
                {
                    var te = sender as TransformEditor;
                    if (te != null)
                    {
                        te.OnTransformPropertyChanged(e);
                    }
                }
                ));

        /// <summary>
        /// Gets or sets the ScaleY.
        /// </summary>
        /// <returns>The ScaleY.</returns>
        public double ScaleY
        {
            get { return (double)GetValue(ScaleYProperty); }
            set { SetValue(ScaleYProperty, value); }
        }

        /// <summary>
        /// Identifies the TranslateX dependency property
        /// </summary>
        public static readonly DependencyProperty TranslateXProperty = DependencyProperty.Register(
            "TranslateX", // PropertyName used in XAML
            typeof(double), // PropertyType
            typeof(TransformEditor),
            new PropertyMetadata(
                (double)0, // Default Property Value
                (sender, e) =>
                {
                    var te = sender as TransformEditor;
                    if (te != null)
                    {
                        te.OnTransformPropertyChanged(e);
                    }
                }
                ));

        /// <summary>
        /// Gets or sets the TranslateX.
        /// </summary>
        /// <returns>The TranslateX.</returns>
        public double TranslateX
        {
            get { return (double)GetValue(TranslateXProperty); }
            set { SetValue(TranslateXProperty, value); }
        }


        /// <summary>
        /// Identifies the TranslateY dependency property
        /// </summary>
        public static readonly DependencyProperty TranslateYProperty = DependencyProperty.Register(
            "TranslateY", // PropertyName used in XAML
            typeof(double), // PropertyType
            typeof(TransformEditor),
            new PropertyMetadata(
                (double)0, // Default Property Value
                (sender, e) =>
                {
                    var te = sender as TransformEditor;
                    if (te != null)
                    {
                        // A translation edit rebuilds the whole group; the scale, skew and
                        // rotation children are recreated from their current properties, not
                        // copied from the old Transform.
                        te.OnTransformPropertyChanged(e);
                    }
                }
                ));

        /// <summary>
        /// Gets or sets the TranslateY.
        /// </summary>
        /// <returns>The TranslateY.</returns>
        public double TranslateY
        {
            get { return (double)GetValue(TranslateYProperty); }
            set { SetValue(TranslateYProperty, value); }
        }


        /// <summary>
        /// Identifies the SkewX dependency property
        /// </summary>
        public static readonly DependencyProperty SkewXProperty = DependencyProperty.Register(
            "SkewX", // PropertyName used in XAML
            typeof(double), // PropertyType
            typeof(TransformEditor),
            new PropertyMetadata(
                (double)0, // Default Property Value
                (sender, e) =>
                {
                    var te = sender as TransformEditor;
                    if (te != null)
                    {
                        te.OnTransformPropertyChanged(e);
                    }
                }
                ));

        /// <summary>
        /// Gets or sets the SkewX.
        /// </summary>
        /// <returns>The SkewX.</returns>
        public double SkewX
        {
            get { return (double)GetValue(SkewXProperty); }
            set { SetValue(SkewXProperty, value); }
        }

        /// <summary>
        /// Identifies the SkewY dependency property
        /// </summary>
        public static readonly DependencyProperty SkewYProperty = DependencyProperty.Register(
            "SkewY", // PropertyName used in XAML
            typeof(double), // PropertyType
            typeof(TransformEditor),
            new PropertyMetadata(
                (double)0, // Default Property Value
                (sender, e) =>
                {
                    var te = sender as TransformEditor;
                    if (te != null)
                    {
                        te.OnTransformPropertyChanged(e);
                    }
                }
                ));

        /// <summary>
        /// Gets or sets the SkewY.
        /// </summary>
        /// <returns>The SkewY.</returns>
        public double SkewY
        {
            get { return (double)GetValue(SkewYProperty); }
            set { SetValue(SkewYProperty, value); }
        }

        /// <summary>
        /// Decides whether a property change is a user edit that needs a new Transform. It compares
        /// NewValue with the cache rather than with OldValue, so values written back by
        /// UpdateDependencyPropertiesFromTransform never count as edits. Any property not listed
        /// below leaves changed false.
        /// </summary>
        private void OnTransformPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            bool changed = false;
            if (e.Property == SkewXProperty)
            {
                // Worked case: the cache holds SkewX 0 and a user sets SkewX to 15. Since 15 != 0,
                // a group is built with AngleX 15, and assigning it to Transform sets the cache to
                // 15.
                changed = ((double)e.NewValue != _skewXFromTransform);
            }
            else if (e.Property == SkewYProperty)
            {
                changed = ((double)e.NewValue != _skewYFromTransform);
            }
            else if (e.Property == ScaleXProperty)
            {
                changed = ((double)e.NewValue != _scaleXFromTransform);
            }
            else if (e.Property == ScaleYProperty)
            {
                changed = ((double)e.NewValue != _scaleYFromTransform);
            }
            else if (e.Property == RotationAngleProperty)
            {
                changed = ((double)e.NewValue != _rotateFromTransform);
            }
            else if (e.Property == RotationCenterXProperty)
            {
                changed = ((double)e.NewValue != _rotateCenterXFromTransform);
            }
            else if (e.Property == RotationCenterYProperty)
            {
                changed = ((double)e.NewValue != _rotateCenterYFromTransform);
            }
            else if (e.Property == TranslateXProperty)
            {
                changed = ((double)e.NewValue != _translateXFromTransform);
            }
            else if (e.Property == TranslateYProperty)
            {
                changed = ((double)e.NewValue != _translateYFromTransform);
            }

            // When Transform is not a recognised group and the new value equals its default,
            // nothing is rebuilt. Transform then stays the object that was assigned, even though
            // the properties show defaults.
            if (changed)
            {
                // Assigning Transform re-enters OnTransformValueChanged. That refreshes the cache
                // from the new group, whose values match the current properties, so the writes it
                // makes raise no further rebuild and the cycle ends after one pass.
                Transform = MakeTransform();
            }
        }
	}
}
