using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core.Restricted;
using NationalInstruments.Data.Descriptors;
using NationalInstruments.PropertyEditing.Design;
using NationalInstruments.ShellControls;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// A generic numeric range editor based on NullableNumericTextBox.
    /// </summary>
    /// <typeparam name="TData">
    /// The type of the numeric values in a range.
    /// </typeparam>
    public class NullableRangeEditor<TData> : Control
            where TData : struct
    {
        // cache underlying objects to avoid refetch
        private NullableNumericTextBox<TData> _minimumTextBox;
        private NullableNumericTextBox<TData> _maximumTextBox;

        // true if a range change initiated by a gui action is in progress which must not be circularly applied
        private bool _rangeNowChanging;

        /// <summary>
        /// Static fields of a generic class exist per closed type, so this runs once for each
        /// TData, e.g. separately for double and Int32.
        /// </summary>
        private static readonly Nullable<Range<TData>> _defaultRange = GenerateDefaultRange();

        /// <summary>
        /// Identifies the <see cref="Range"/> DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty RangeProperty =
            DependencyProperty.Register("Range", 
            typeof(Nullable<Range<TData>>),
            typeof(NullableRangeEditor<TData>),
            new PropertyMetadata(_defaultRange, RangeChanged));

        /// <summary>
        /// Identifies the <see cref="AllowEmptyRange"/> DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty AllowEmptyRangeProperty =
            DependencyProperty.Register("AllowEmptyRange", typeof(bool), typeof(NullableRangeEditor<TData>), new PropertyMetadata(false, AllowEmptyRangeChanged));

        /// <summary>
        /// Identifies the <see cref="AllowInfiniteRange"/> DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty AllowInfiniteRangeProperty =
            DependencyProperty.Register("AllowInfiniteRange", typeof(bool), typeof(NullableRangeEditor<TData>), new PropertyMetadata(true, AllowInfiniteRangeChanged));

        /// <summary>
        /// Creates a new instance of NullableRangeEditor
        /// </summary>
        public NullableRangeEditor()
        {
            Loaded += NullableRangeEditorLoaded;
        }

        /// <summary>
        /// Walks from the type itself up its base chain, comparing open definitions. E.g. a class
        /// deriving from FiniteNumericControl&lt;double, X&gt; matches
        /// typeof(FiniteNumericControl&lt;,&gt;).
        /// </summary>
        private static bool TypeInheritsFromGenericTypeDefinition(Type type, Type genericTypeDefinition)
        {
            for (var baseType = type; baseType != null; baseType = baseType.BaseType)
            {
                if (baseType.IsGenericType)
                {
                    Type rangeType = baseType.GetGenericTypeDefinition();

                    if (rangeType == genericTypeDefinition)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// If any inspected object derives from FiniteNumericControl, infinite ranges are turned
        /// off. Setting it may null a current infinite Range through OnAllowInfiniteRangeChanged.
        /// Nothing here turns it back on.
        /// </summary>
        private void NullableRangeEditorLoaded(object sender, RoutedEventArgs e)
        {
            var propertyEditor = VisualTreeWalker.FindAncestorOfType<PropertyEditor>(this);
            // Outside a property editor, AllowInfiniteRange keeps whatever value it already has.
            if (propertyEditor == null) return;

            foreach (var reflectedType in propertyEditor.InspectedObjects)
            {
                if (TypeInheritsFromGenericTypeDefinition(reflectedType.ReflectedType, typeof(FiniteNumericControl<,>)))
                {
                    AllowInfiniteRange = false;
                    return;
                }
            }
        }

        // return the control descriptor for TData
        private static IOpBounded<TData> Descriptor
        {
            get
            {
                if (_descriptor == null)
                {
                    // Fetched once per TData and cached. The cast throws InvalidCastException if
                    // the descriptor does not implement IOpBounded.
                    _descriptor = (IOpBounded<TData>)DataTypeDescriptors.GetDescriptorInstance<TData>();
                }
                return _descriptor;
            }
        }
        private static IOpBounded<TData> _descriptor;

        /// <summary>
        /// On Apply Template Override
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The old parts are kept so their handler can be detached; otherwise a re-templated
            // editor would still react to discarded boxes.
            var oldMinimumTextBox = _minimumTextBox;
            _minimumTextBox = GetTemplateChild("PART_Minimum") as NullableNumericTextBox<TData>;
            var oldMaximumTextBox = _maximumTextBox;
            _maximumTextBox = GetTemplateChild("PART_Maximum") as NullableNumericTextBox<TData>;

            // The boxes are filled before the handlers are attached, so this initial write cannot
            // loop back through TextBoxValueChanged.
            OnRangeChanged(Range);
            InitializeTextBox(oldMinimumTextBox, _minimumTextBox);
            InitializeTextBox(oldMaximumTextBox, _maximumTextBox);
        }

        private void InitializeTextBox(NullableNumericTextBox<TData> oldEditTextBox, NullableNumericTextBox<TData> newTextBox)
        {
            if (oldEditTextBox != null)
            {
                oldEditTextBox.ValueChanged -= TextBoxValueChanged;
            }
            if (newTextBox != null)
            {
                newTextBox.ValueChanged += TextBoxValueChanged;
            }
        }

        private void TextBoxValueChanged(object sender, ValueChangedEventArgs<Nullable<TData>> e)
        {
            // Ignore TextBoxValueChanged notifications that we are initiating from here as well.
            if (_rangeNowChanging)
            {
                return;
            }

            // a cleared text box restores the current range
            if (!e.NewValue.HasValue)
            {
                // Clearing a box rewrites both boxes from the current Range, so a bound cannot be
                // left blank unless Range itself is null.
                OnRangeChanged(Range);
                return;
            }

            // an edit has occured to one of the sub-edit controls
            var newValue = e.NewValue.Value;
            // Null when the descriptor offers no infinity; the bounds then fall back to MinValue
            // or MaxValue.
            var infiniteRange = Descriptor as IOpInfinity<TData>;
            
            Range<TData> newRange;
            try
            {
                if (sender == _minimumTextBox)
                {
                    // The other bound comes from the current Range. With no Range, the maximum
                    // falls back to the type's infinity when allowed and available, else
                    // Descriptor.MaxValue. E.g. typing 5 as minimum with infinities disallowed
                    // gives 5 to MaxValue.
                    newRange = new Range<TData>(newValue, 
                        (Nullable<TData>) Range?.Maximum ?? (AllowInfiniteRange? infiniteRange?.Infinity: null) ?? Descriptor.MaxValue);
                }
                else
                {
                    // A missing minimum uses negated infinity only if the descriptor is both
                    // infinite and signed; otherwise it is Descriptor.MinValue.
                    newRange = new Range<TData>(
                        (Nullable<TData>) Range?.Minimum ?? (AllowInfiniteRange && infiniteRange != null ? (Descriptor as IOpSigned<TData>)?.Negate(infiniteRange.Infinity) : null) ?? Descriptor.MinValue,
                        newValue);
                }
            }
            // new value is invalid
            catch (Exception)
            {
                OnRangeChanged(Range);
                return;
            }

            // empty or infinite ranges are rejected unless they are allowed
            bool invalid = (!AllowEmptyRange && newRange.IsEmpty) || (!AllowInfiniteRange && newRange.IsInfinite);

            // A rejected edit leaves Range untouched and puts the previous bounds back into the
            // boxes.
            if (invalid)
            {
                OnRangeChanged(Range);
                return;
            }

            // Change the range property by setting the range sourced from the text boxes
            Range = newRange;
        }

        /// <summary>
        /// Gets or sets the range of the NullableRangeEditor.
        /// </summary>
        public Nullable<Range<TData>> Range
        {
            get
            {
                return (Nullable<Range<TData>>) GetValue(RangeProperty);
            }

            set
            {
                SetValue(RangeProperty, value);
            }
        }

        /// <summary>
        /// On Range Changed
        /// </summary>
        protected virtual void OnRangeChanged(Nullable<Range<TData>> newValue)
        {
            // check to see if infinities are allowed for the type in question
            if (newValue.HasValue)
            {
                // A disallowed infinite or empty value is replaced by null. That set re-enters
                // this method with null, which clears both boxes.
                if (!AllowInfiniteRange && newValue.Value.IsInfinite)
                {
                    Range = null;
                    return;
                }

                if (!AllowEmptyRange && newValue.Value.IsEmpty)
                {
                    Range = null;
                    return;
                }
            }

            // The flag is set while the boxes are written so their ValueChanged events are
            // ignored. Without it, each write would build a range from a half-updated pair and set
            // Range again.
            _rangeNowChanging = true;
            if (_minimumTextBox != null)
            {
                _minimumTextBox.Value = newValue.HasValue ? newValue.Value.Minimum : (Nullable<TData>)null;
            }
            if (_maximumTextBox != null)
            {
                _maximumTextBox.Value = newValue.HasValue ? newValue.Value.Maximum : (Nullable<TData>)null;
            }
            _rangeNowChanging = false;
        }
        // retrieves or generates a property default value for the given type
        private static Nullable<Range<TData>> GenerateDefaultRange()
        {
            // The default is the Range of a fresh NumericTextBox of the same TData, so the editor
            // starts with that control's range.
            var defaultRange = new NumericTextBox<TData>();
            return defaultRange.Range;
        }

        // PropertyChanged handler for Range
        private static void RangeChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            NullableRangeEditor<TData> ctrl = (NullableRangeEditor<TData>)sender;
            ctrl.OnRangeChanged((Nullable<Range<TData>>) args.NewValue);
        }

        /// <summary>
        /// Gets or sets whether to allow an empty range.
        /// </summary>
        public bool AllowEmptyRange
        {
            get { return (bool) GetValue(AllowEmptyRangeProperty); }
            set { SetValue(AllowEmptyRangeProperty, value); }
        }

        /// <summary>
        /// On Allow Empty Range Changed
        /// </summary>
        protected virtual void OnAllowEmptyRangeChanged()
        {
            // Turning the flag off clears a current range that no longer qualifies; turning it on
            // changes nothing.
            if (!AllowEmptyRange)
            {
                if (Range != null && Range.Value.IsEmpty)
                {
                    Range = null;
                }
            }
        }

        // PropertyChanged handler for AllowEmptyRange 
        private static void AllowEmptyRangeChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            NullableRangeEditor<TData> ctrl = (NullableRangeEditor<TData>)sender;
            ctrl.OnAllowEmptyRangeChanged();
        }

        /// <summary>
        /// On Allow Infinite Range Changed
        /// </summary>
        protected virtual void OnAllowInfiniteRangeChanged()
        {
            // check for disallowed ranges and set ourselves invalid if they exist in our range
            if (!AllowInfiniteRange)
            {
                // Turning the flag off clears a current infinite range; turning it on changes
                // nothing.
                if (Range != null && Range.Value.IsInfinite)
                {
                    Range = null;
                }
            }
        }

        // PropertyChanged handler for AllowInfiniteRange
        private static void AllowInfiniteRangeChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            NullableRangeEditor<TData> ctrl = (NullableRangeEditor<TData>)sender;
            ctrl.OnAllowInfiniteRangeChanged();
        }

        /// <summary>
        /// Gets or sets whether to allow an infinite range.
        /// </summary>
        public bool AllowInfiniteRange
        {
            get { return (bool) GetValue(AllowInfiniteRangeProperty); }
            set { SetValue(AllowInfiniteRangeProperty, value); }
        }
    }

    /// <summary>The RangeEditor implementation for doubles, as required for
    /// custom domain editors in the Graph's Design Time Assembly which uses
    /// doubles for axis representation.</summary>
    [TemplatePart(Name = "PART_Minimum", Type = typeof(DoubleNullableNumericTextBox))]
    [TemplatePart(Name = "PART_Maximum", Type = typeof(DoubleNullableNumericTextBox))]
    public class DoubleNullableRangeEditor : NullableRangeEditor<double>
    {
        /// <summary>Creates a new instance of DoubleNullableRangeEditor.</summary>
        public DoubleNullableRangeEditor()
            : base()
        {
            // Selects the theme style whose template supplies PART_Minimum and PART_Maximum; if
            // either is missing, that box stays null and is never updated.
            DefaultStyleKey = typeof (DoubleNullableRangeEditor);
        }
    }

    /// <summary>The RangeEditor implementation for singles, as required for
    /// custom domain editors in the Graph's Design Time Assembly which uses
    /// singles for axis representation.</summary>
    [TemplatePart(Name = "PART_Minimum", Type = typeof(SingleNullableNumericTextBox))]
    [TemplatePart(Name = "PART_Maximum", Type = typeof(SingleNullableNumericTextBox))]
    public class SingleNullableRangeEditor : NullableRangeEditor<Single>
    {
        /// <summary>Creates a new instance of SingleNullableRangeEditor.</summary>
        public SingleNullableRangeEditor()
            : base()
        {
            DefaultStyleKey = typeof(SingleNullableRangeEditor);
        }
    }

    /// <summary>The RangeEditor implementation for signed64s, as required for
    /// custom domain editors in the Graph's Design Time Assembly which uses
    /// signed64s for axis representation.</summary>
    [TemplatePart(Name = "PART_Minimum", Type = typeof(Int64NullableNumericTextBox))]
    [TemplatePart(Name = "PART_Maximum", Type = typeof(Int64NullableNumericTextBox))]
    public class Int64NullableRangeEditor : NullableRangeEditor<Int64>
    {
        /// <summary>Creates a new instance of Int64NullableRangeEditor.</summary>
        public Int64NullableRangeEditor()
            : base()
        {
            DefaultStyleKey = typeof (Int64NullableRangeEditor);
        }
    }

    /// <summary>The RangeEditor implementation for signed32s, as required for
    /// custom domain editors in the Graph's Design Time Assembly which uses
    /// signed32s for axis representation.</summary>
    [TemplatePart(Name = "PART_Minimum", Type = typeof(Int32NullableNumericTextBox))]
    [TemplatePart(Name = "PART_Maximum", Type = typeof(Int32NullableNumericTextBox))]
    public class Int32NullableRangeEditor : NullableRangeEditor<Int32>
    {
        /// <summary>Creates a new instance of Int32NullableRangeEditor.</summary>
        public Int32NullableRangeEditor()
            : base()
        {
            DefaultStyleKey = typeof (Int32NullableRangeEditor);
        }
    }

    /// <summary>The RangeEditor implementation for signed16s, as required for
    /// custom domain editors in the Graph's Design Time Assembly which uses
    /// signed16s for axis representation.</summary>
    [TemplatePart(Name = "PART_Minimum", Type = typeof(Int16NullableNumericTextBox))]
    [TemplatePart(Name = "PART_Maximum", Type = typeof(Int16NullableNumericTextBox))]
    public class Int16NullableRangeEditor : NullableRangeEditor<Int16>
    {
        /// <summary>Creates a new instance of Int16NullableRangeEditor.</summary>
        public Int16NullableRangeEditor()
            : base()
        {
            DefaultStyleKey = typeof (Int16NullableRangeEditor);
        }
    }

    /// <summary>The RangeEditor implementation for signed8s, as required for
    /// custom domain editors in the Graph's Design Time Assembly which uses
    /// signed8s for axis representation.</summary>
    [TemplatePart(Name = "PART_Minimum", Type = typeof(Int8NullableNumericTextBox))]
    [TemplatePart(Name = "PART_Maximum", Type = typeof(Int8NullableNumericTextBox))]
    public class Int8NullableRangeEditor : NullableRangeEditor<SByte>
    {
        /// <summary>Creates a new instance of Int8NullableRangeEditor.</summary>
        public Int8NullableRangeEditor()
            : base()
        {
            DefaultStyleKey = typeof(Int8NullableRangeEditor);
        }
    }

    /// <summary>The RangeEditor implementation for unsigned64s, as required for
    /// custom domain editors in the Graph's Design Time Assembly which uses
    /// unsigned64s for axis representation.</summary>
    [TemplatePart(Name = "PART_Minimum", Type = typeof(UInt64NullableNumericTextBox))]
    [TemplatePart(Name = "PART_Maximum", Type = typeof(UInt64NullableNumericTextBox))]
    public class UInt64NullableRangeEditor : NullableRangeEditor<UInt64>
    {
        /// <summary>Creates a new instance of UInt64NullableRangeEditor.</summary>
        public UInt64NullableRangeEditor()
            : base()
        {
            DefaultStyleKey = typeof (UInt64NullableRangeEditor);
        }
    }

    /// <summary>The RangeEditor implementation for unsigned32s, as required for
    /// custom domain editors in the Graph's Design Time Assembly which uses
    /// unsigned32s for axis representation.</summary>
    [TemplatePart(Name = "PART_Minimum", Type = typeof(UInt32NullableNumericTextBox))]
    [TemplatePart(Name = "PART_Maximum", Type = typeof(UInt32NullableNumericTextBox))]
    public class UInt32NullableRangeEditor : NullableRangeEditor<UInt32>
    {
        /// <summary>Creates a new instance of UInt32NullableRangeEditor.</summary>
        public UInt32NullableRangeEditor()
            : base()
        {
            DefaultStyleKey = typeof (UInt32NullableRangeEditor);
        }
    }

    /// <summary>The RangeEditor implementation for Unsigned16s, as required for
    /// custom domain editors in the Graph's Design Time Assembly which uses
    /// Unsigned16s for axis representation.</summary>
    [TemplatePart(Name = "PART_Minimum", Type = typeof(UInt16NullableNumericTextBox))]
    [TemplatePart(Name = "PART_Maximum", Type = typeof(UInt16NullableNumericTextBox))]
    public class UInt16NullableRangeEditor : NullableRangeEditor<UInt16>
    {
        /// <summary>Creates a new instance of UInt16NullableRangeEditor.</summary>
        public UInt16NullableRangeEditor()
            : base()
        {
            DefaultStyleKey = typeof (UInt16NullableRangeEditor);
        }
    }

    /// <summary>The RangeEditor implementation for Unsigned8s, as required for
    /// custom domain editors in the Graph's Design Time Assembly which uses
    /// UInt8s for axis representation.</summary>
    [TemplatePart(Name = "PART_Minimum", Type = typeof(UInt8NullableNumericTextBox))]
    [TemplatePart(Name = "PART_Maximum", Type = typeof(UInt8NullableNumericTextBox))]
    public class UInt8NullableRangeEditor : NullableRangeEditor<Byte>
    {
        /// <summary>Creates a new instance of UInt8NullableRangeEditor.</summary>
        public UInt8NullableRangeEditor()
            : base()
        {
            DefaultStyleKey = typeof (UInt8NullableRangeEditor);
        }
    }
}
