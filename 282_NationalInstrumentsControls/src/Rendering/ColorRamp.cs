using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Rendering
{
    /// <summary>
    /// Defines an abstract base class for color ramps.
    /// </summary>
    public abstract class ColorRamp : Freezable
    {
        private int[] _colorData;
        private uint? _colorDataVersion;

        /// <summary>
        /// Defines the <see cref="Duration" /> property.
        /// </summary>
        public static readonly DependencyProperty DurationProperty;

        /// <summary>
        /// Defines the <see cref="DurationKind" /> property.
        /// </summary>
        public static readonly DependencyProperty DurationKindProperty;

        /// <summary>
        /// When overridden in a derived class, accesses an array of colors.
        /// </summary>
        /// <param name="colorData">An array of colors in Pbgra32 format to write to.</param>
        public abstract void GetColorData(int[] colorData);

        /// <inheritdoc />
        public override string ToString()
        {
            return String.Format("{0}: Duration={1}, DurationKind={2}",
                                 GetType().GetDisplayName(),
                                 Duration,
                                 DurationKind);
        }

        /// <inheritdoc/>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            var property = e.Property;
            // Duration and DurationKind do not change colors; any other property change discards
            // the cached ramp.
            if (property != DurationProperty &&
                property != DurationKindProperty)
            {
                Invalidate();
            }
        }

        internal uint Version { get; private set; }

        internal void Invalidate()
        {
            // The cache compares versions rather than checking a flag, so readers of Version can
            // also tell that a change happened.
            Version++;
            _colorDataVersion = null;
        }

        internal int[] GetColorDataCache(int length)
        {
            bool recreated;
            return GetColorDataCache(length, out recreated);
        }

        internal int[] GetColorDataCache(int length, out bool invalidated)
        {
            // A different length forces a new array and a full refill.
            if (_colorData == null || _colorData.Length != length)
            {
                _colorData = new int[length];
                invalidated = true;
            }
            else
            {
                // Same length: the colors are refilled only if the version moved since the last
                // fill.
                invalidated = _colorDataVersion != Version;
            }

            if (invalidated)
            {
                GetColorData(_colorData);
                _colorDataVersion = Version;
            }

            // The cached array is shared, so callers must not modify it.
            return _colorData;
        }

        /// <summary>
        /// Gets or sets the Duration property. This dependency property 
        /// indicates the duration.
        /// </summary>
        public int Duration
        {
            get { return (int)GetValue(DurationProperty); }
            set { SetValue(DurationProperty, value); }
        }

        /// <summary>
        /// Gets or sets the DurationKind property. This dependency property 
        /// indicates the duration kind.
        /// </summary>
        public DurationKind DurationKind
        {
            get { return (DurationKind)GetValue(DurationKindProperty); }
            set { SetValue(DurationKindProperty, value); }
        }

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static ColorRamp()
        {
            DurationProperty = DependencyProperty.Register(
                "Duration",
                typeof(int),
                typeof(ColorRamp),
                new UIPropertyMetadata(
                    10,
                    null,
                    DependencyPropertyCallbacks.CoerceNonNegative<int>));

            DurationKindProperty = DependencyProperty.Register(
                "DurationKind",
                typeof(DurationKind),
                typeof(ColorRamp),
                new PropertyMetadata(DurationKind.Frames),
                DependencyPropertyCallbacks.IsValidEnum<DurationKind>);
        }
    }
}
