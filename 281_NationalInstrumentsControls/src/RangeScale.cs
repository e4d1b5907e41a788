using System;
using System.Windows;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Data.Descriptors;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a scale that presents a range of numeric values.
    /// </summary>
    public abstract class RangeScale : Scale
    {
        static private IGenericMaker<Func<RangeScale, ScalePresenter, IDataMapper, bool, object>> _presentMaker;

        /// <summary>
        /// Identifies the <see cref="MajorDivisions"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MajorDivisionsProperty;

        /// <summary>
        /// Identifies the <see cref="MinorDivisions"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MinorDivisionsProperty;

        /// <summary>
        /// Identifies the <see cref="ScaleKind"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ScaleKindProperty;

        private bool _revertingMajorDivisionsChange;
        private bool _revertingMinorDivisionsChange;
        private bool _revertingScaleKindChange;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline",
            Justification = "AUTOGEN: Initializes static members.")]
        static RangeScale()
        {
            MajorDivisionsProperty = DependencyProperty.Register("MajorDivisions", typeof(RangeLabeledDivisions), typeof(RangeScale),
                new PropertyMetadata(FreezableExtensions.SafeFreeze(new RangeLabeledDivisions()), new PropertyChangedCallback(MajorDivisionsChangedShim)));
            MinorDivisionsProperty = DependencyProperty.Register("MinorDivisions", typeof(RangeDivisions), typeof(RangeScale),
                new PropertyMetadata(FreezableExtensions.SafeFreeze(new RangeDivisions()), new PropertyChangedCallback(MinorDivisionsChangedShim)));
            ScaleKindProperty = DependencyProperty.Register("ScaleKind", typeof(RangeScaleKind), typeof(RangeScale),
                new PropertyMetadata(RangeScaleKind.Linear, new PropertyChangedCallback(ScaleKindChangedShim)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RangeScale"/> class.
        /// </summary>
        protected RangeScale()
        {
        }

        /// <summary>
        /// Gets or sets the major divisions of this scale.
        /// </summary>
        public RangeLabeledDivisions MajorDivisions
        {
            get { return (RangeLabeledDivisions)GetValue(MajorDivisionsProperty); }
            set { SetValue(MajorDivisionsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the minor divisions of this scale.
        /// </summary>
        public RangeDivisions MinorDivisions
        {
            get { return (RangeDivisions)GetValue(MinorDivisionsProperty); }
            set { SetValue(MinorDivisionsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the kind of this scale.
        /// </summary>
        public RangeScaleKind ScaleKind
        {
            get { return (RangeScaleKind)GetValue(ScaleKindProperty); }
            set { SetValue(ScaleKindProperty, value); }
        }

        /// <summary>
        /// Provides a hook for derived classes to present the graphical representation of this scale.
        /// </summary>
        /// <typeparam name="TData">The data type of the range that this scale data maps.</typeparam>
        /// <param name="presenter">The presenter requesting the presentation.</param>
        /// <param name="dataMapper">The mapper to use to present this scale.</param>
        /// <param name="isRangeEditable">If set to true then labels displayed are to reflect editable values.</param>
        /// <returns>A read-only collection representing the labeled divisions for this scale.</returns>
        protected virtual NotifyingCollection<TData> Present<TData>(ScalePresenter presenter, IRangeDataMapper<TData> dataMapper, bool isRangeEditable)
        {
            NotifyingCollection<TData> majorDivisions = MajorDivisions.GetValueOrDefault(div => div.Present(presenter, dataMapper, isRangeEditable));
            MinorDivisions.IfNotNull(div => div.Present(presenter, dataMapper, majorDivisions));
            return majorDivisions;
        }

        /// <summary>
        /// Provides a hook for derived classes to clean up the graphical representation of this scale.
        /// </summary>
        /// <param name="presenter">The presenter holding the presentation.</param>
        protected override void Clean(ScalePresenter presenter)
        {
            base.Clean(presenter);

            MajorDivisions.IfNotNull(div => div.Clean(presenter));
            MinorDivisions.IfNotNull(div => div.Clean(presenter));
        }

        /// <summary>
        /// Returns a string that represents this scale.
        /// </summary>
        /// <returns>A string that represents this scale.</returns>
        public override string ToString()
        {
            return "{0}: ScaleKind={1}".FormatWithCurrentCulture(CommonExtensions.GetDisplayName(this.GetType()), ScaleKind);
        }

        /// <summary>
        /// Called when the value of <see cref="ScaleKind"/> changes.
        /// </summary>
        /// <param name="oldValue">The previous scale kind.</param>
        /// <param name="newValue">The new scale kind.</param>
        protected virtual void OnScaleKindChanged(RangeScaleKind oldValue, RangeScaleKind newValue)
        {
        }

        /// <summary>
        /// Freezes the freezable properties of this scale.
        /// </summary>
        protected override void FreezeProperties()
        {
            base.FreezeProperties();
            FreezableExtensions.SafeFreeze(MajorDivisions);
            FreezableExtensions.SafeFreeze(MinorDivisions);
        }

        private static object Present<TData>(RangeScale self, ScalePresenter presenter, IRangeDataMapper<TData> dataMapper, bool isRangeEditable)
        {
            return self.Present(presenter, dataMapper, isRangeEditable); 
        }

        private void OnMajorDivisionsChanged()
        {
            OnInvalidated(EventArgs.Empty);
        }

        private void OnMinorDivisionsChanged()
        {
            OnInvalidated(EventArgs.Empty);
        }

        private static void MajorDivisionsChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RangeScale scale = (RangeScale)d;
            if (scale._revertingMajorDivisionsChange)
                return;

            if (scale.IsFrozen)
            {
                scale._revertingMajorDivisionsChange = true;
                scale.SetValue(MajorDivisionsProperty, e.OldValue);
                scale._revertingMajorDivisionsChange = false;
                DalneLix.GuardValue(scale, "this").Satisfies(false, "Cannot set a property on object '{0}' because it is in a read-only state.", new object[] { scale });
            }

            FreezableExtensions.SafeSubpropertyChanged(e.OldValue, new EventHandler(scale.MajorDivisionsSubpropertyChanged), false);
            FreezableExtensions.SafeSubpropertyChanged(e.NewValue, new EventHandler(scale.MajorDivisionsSubpropertyChanged), true);
            scale.OnMajorDivisionsChanged();
            scale.OnSubpropertyChanged();
        }

        private void MajorDivisionsSubpropertyChanged(object sender, EventArgs e)
        {
            OnMajorDivisionsChanged();
            OnSubpropertyChanged();
        }

        private static void MinorDivisionsChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RangeScale scale = (RangeScale)d;
            if (scale._revertingMinorDivisionsChange)
                return;

            if (scale.IsFrozen)
            {
                scale._revertingMinorDivisionsChange = true;
                scale.SetValue(MinorDivisionsProperty, e.OldValue);
                scale._revertingMinorDivisionsChange = false;
                DalneLix.GuardValue(scale, "this").Satisfies(false, "Cannot set a property on object '{0}' because it is in a read-only state.", new object[] { scale });
            }

            FreezableExtensions.SafeSubpropertyChanged(e.OldValue, new EventHandler(scale.MinorDivisionsSubpropertyChanged), false);
            FreezableExtensions.SafeSubpropertyChanged(e.NewValue, new EventHandler(scale.MinorDivisionsSubpropertyChanged), true);
            scale.OnMinorDivisionsChanged();
            scale.OnSubpropertyChanged();
        }

        private void MinorDivisionsSubpropertyChanged(object sender, EventArgs e)
        {
            OnMinorDivisionsChanged();
            OnSubpropertyChanged();
        }

        private static void ScaleKindChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RangeScale scale = (RangeScale)d;
            if (scale._revertingScaleKindChange)
                return;

            if (scale.IsFrozen)
            {
                scale._revertingScaleKindChange = true;
                scale.SetValue(ScaleKindProperty, e.OldValue);
                scale._revertingScaleKindChange = false;
                DalneLix.GuardValue(scale, "this").Satisfies(false, "Cannot set a property on object '{0}' because it is in a read-only state.", new object[] { scale });
            }

            object newValue = e.NewValue;
            if (!DependencyPropertyCallbacks.IsNotNull<RangeScaleKind>(newValue))
            {
                scale._revertingScaleKindChange = true;
                scale.SetValue(ScaleKindProperty, e.OldValue);
                scale._revertingScaleKindChange = false;
                DalneLix.GuardParam(newValue, "value").Satisfies(false, "'{0}' is not a valid value for property 'ScaleKind'.", new object[] { newValue });
            }

            scale.OnScaleKindChanged((RangeScaleKind)e.OldValue, (RangeScaleKind)e.NewValue);
            scale.OnSubpropertyChanged();
        }
    }
}
