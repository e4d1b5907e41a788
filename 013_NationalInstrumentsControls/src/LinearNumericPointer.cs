namespace NationalInstruments.Controls
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using NationalInstruments.Controls.Data;
    using NationalInstruments.Controls.Internal;
    using NationalInstruments.Restricted;
    #region Type Constraint Repetition
    /// <typeparam name="TValue">
    /// Type of the value the numeric pointer is associated with.
    /// </typeparam>
    /// <typeparam name="TOffset">
    /// Type used to calculate value deltas and relative values on the control's track.
    /// </typeparam>
    #endregion
    [TemplatePart(Name = "PART_AlternateMouseAwareRegion", Type = typeof(FrameworkElement))]
    public abstract class LinearNumericPointer<TValue, TOffset>
        : NumericPointer<TValue, TOffset>
    {
        #region Dependency Properties

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty FillProperty
            = DependencyProperty.Register(
                "Fill",
                typeof(Brush),
                typeof(LinearNumericPointer<TValue, TOffset>),
                new PropertyMetadata(null));

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty ScaleLocationProperty
            = DependencyProperty.Register(
                "ScaleLocation",
                typeof(RelativeLocation),
                typeof(LinearNumericPointer<TValue, TOffset>),
                new PropertyMetadata(RelativeLocation.After));

        #endregion

        #region Attached / Static Dependency Properties

        #region Orientation

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty OrientationProperty
            = DependencyProperty.Register(
            "Orientation",
            typeof(Orientation),
            typeof(LinearNumericPointer<TValue, TOffset>),
            new PropertyMetadata(Orientation.Horizontal, OrientationChangedShim));

        private static void OrientationChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var changedPointer = (LinearNumericPointer<TValue, TOffset>)d;
            if (changedPointer._privateBackingFieldForProperty_Orientation_RevertingDependencyPropertyChange_SL)
            {
                return;
            }
            var newValue = e.NewValue;
            var isValid = DependencyPropertyCallbacks.IsValidEnum<Orientation>(newValue);
            if (!isValid)
            {
                changedPointer._privateBackingFieldForProperty_Orientation_RevertingDependencyPropertyChange_SL = true;
                changedPointer.SetValue(LinearNumericPointer<TValue, TOffset>.OrientationProperty, e.OldValue);
                changedPointer._privateBackingFieldForProperty_Orientation_RevertingDependencyPropertyChange_SL = false;
                DalneLix.GuardParam(newValue, "value").Satisfies(false, "'{0}' is not a valid value for property 'Orientation'.", newValue);
            }
        }

        #endregion

        #region IsInverted

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty IsInvertedProperty
            = DependencyProperty.Register(
            "IsInverted",
            typeof(bool),
            typeof(LinearNumericPointer<TValue, TOffset>),
            new PropertyMetadata(false, IsInvertedChangedShim));

        private static void IsInvertedChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var changedPointer = (LinearNumericPointer<TValue, TOffset>)d;
            changedPointer.OnIsInvertedChanged();
        }
        #endregion

        #endregion

        #region Clr Properties

        [Category("Appearance")]
        public Brush Fill
        {
            get
            {
                return (Brush)GetValue(LinearNumericPointer<TValue, TOffset>.FillProperty);
            }
            set
            {
                SetValue(LinearNumericPointer<TValue, TOffset>.FillProperty, value);
            }
        }

        [Category("Layout")]
        public RelativeLocation ScaleLocation
        {
            get
            {
                return (RelativeLocation)GetValue(LinearNumericPointer<TValue, TOffset>.ScaleLocationProperty);
            }
            set
            {
                SetValue(LinearNumericPointer<TValue, TOffset>.ScaleLocationProperty, value);
            }
        }
        #endregion
        #region Template Parts
        private FrameworkElement AlternateMouseAwareRegion
        {
            get
            {
                return _privateBackingFieldForProperty_AlternateMouseAwareRegion;
            }
        }

        #endregion

        #region Clr Properties

        [Category("Layout")]
        public Orientation Orientation
        {
            get
            {
                return (Orientation)GetValue(LinearNumericPointer<TValue, TOffset>.OrientationProperty);
            }
            set
            {
                SetValue(LinearNumericPointer<TValue, TOffset>.OrientationProperty, value);
            }
        }

        [Category("Layout")]
        public bool IsInverted
        {
            get
            {
                return (bool)GetValue(LinearNumericPointer<TValue, TOffset>.IsInvertedProperty);
            }
            set
            {
                SetValue(LinearNumericPointer<TValue, TOffset>.IsInvertedProperty, value);
            }
        }
        #endregion
        /// <include file='LinearNumericPointer.xdoc' path='LinearNumericPointer/OnApplyTemplate/*' />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            #region Generated Code: DO NOT EDIT (Controls)
            _privateBackingFieldForProperty_AlternateMouseAwareRegion = base.GetTemplateChild("PART_AlternateMouseAwareRegion") as FrameworkElement;
            #endregion
            InitializeTemplateParts();
        }

        private void InitializeTemplateParts()
        {
            AddMouseAwareRegion(AlternateMouseAwareRegion);
        }

        /// <inheritdoc/>
        protected override void OnMouseLivesWhenLeftButtonDown(Point clickPoint)
        {
            if (InteractionMode.HasFlag(NumericPointerInteractionModes.SnapPointer))
            {
                _dragOffset = 0;
            }
            else
            {
                var pointerScreenLocation = Track.Geometry.RelativeToScreen(new Point(this.RelativeValue, 0));
                _dragOffset = pointerScreenLocation.X - clickPoint.X;
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2233:OperationsShouldNotOverflow", MessageId = "finish.X+=_dragOffset", Justification = "Adding of doubles should not overflow")]
        /// <inheritdoc/>
        protected override TValue CalculatePointerValue(Point start, Point finish)
        {
            finish.X += _dragOffset;
            Point position = Track.Geometry.ScreenToRelative(finish);

            IDataMapper<TValue> dataMapper = Scale.GetDataMapper(this).AssertType<IDataMapper<TValue>>();

            double scaleValue = position.X;
            
            TValue value;            
            dataMapper.TryInverseMap(scaleValue, out value);
            return value;
        }

        private void OnIsInvertedChanged()
        {
            IsInvertedScale = IsInverted;
        }
        
        #region Private Members

        private FrameworkElement _privateBackingFieldForProperty_AlternateMouseAwareRegion;
        private bool _privateBackingFieldForProperty_Orientation_RevertingDependencyPropertyChange_SL;
        private double _dragOffset = 0;
        #endregion
    }
}
