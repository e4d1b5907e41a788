/*
 * Holds the sizes a digital axis uses for layout: group row height, signal row height and the
 * padding around each, all already multiplied by a scale factor. Create fills in NaN inputs
 * starting from groupHeight and applies the scale, and the constructor then stores the final
 * values. FirstGroupPadding and SignalPaddedHeight derive the spacing used when plots are stacked.
 * Instances are immutable values with field-by-field equality and a matching hash.
 */
namespace NationalInstruments.Controls.Data.Internal
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using NationalInstruments;
    using NationalInstruments.Controls;
    using NationalInstruments.Controls.Internal;
    using NationalInstruments.Controls.Primitives;
    using NationalInstruments.DataInfrastructure;
    using NationalInstruments.DataInfrastructure.Primitives;
    using NationalInstruments.Restricted;

    internal struct DigitalAxisScreenSizes : IEquatable<DigitalAxisScreenSizes>
    {
        /// <summary>
        /// Half the signal padding, used above the first plot in place of the full group padding; a
        /// signal padding of 5 gives 2.5.
        /// </summary>
        public double FirstGroupPadding
        {
            get
            {
                return SignalPadding / 2;
            }
        }

        /// <summary>
        /// Height one signal row takes including its padding, e.g. 20 + 5 = 25.
        /// </summary>
        public double SignalPaddedHeight
        {
            get
            {
                return SignalHeight + SignalPadding;
            }
        }

        public static DigitalAxisScreenSizes Create(double groupHeight, double signalHeight,
            double groupPadding, double signalPadding, double scaleFactor)
        {
            // The defaults run in this order so each can build on the one before. With groupHeight
            // 20 and the rest NaN, signalHeight becomes 20, groupPadding becomes 10, and
            // signalPadding becomes 5, which is half of the group padding that was just defaulted.
            if (double.IsNaN(signalHeight))
            {
                signalHeight = groupHeight;
            }

            if (double.IsNaN(groupPadding))
            {
                groupPadding = groupHeight / 2;
            }

            if (double.IsNaN(signalPadding))
            {
                signalPadding = groupPadding / 2;
            }

            // Scaling happens after defaulting, so derived values are scaled too; with scaleFactor
            // 1.5 the example becomes 30, 30, 15 and 7.5. The factor is still stored because
            // DigitalPlotScreenInfo multiplies a plot's own group padding by it.
            if (!MathUtility.IsExactly(scaleFactor, 1))
            {
                groupHeight *= scaleFactor;
                signalHeight *= scaleFactor;
                groupPadding *= scaleFactor;
                signalPadding *= scaleFactor;
            }

            return new DigitalAxisScreenSizes(groupHeight, signalHeight, groupPadding, signalPadding, scaleFactor);
        }

        public override string ToString()
        {
            // Unscaled instances print only the four sizes, while scaled ones add the factor, e.g.
            // "30, 30, 15, 7.5 (*1.5)".
            var scaleSummary = MathUtility.IsExactly(ScaleFactor, 1)
                ? null
                : $" (*{ScaleFactor:0.##})";

            return string.Join(", ", GroupHeight, SignalHeight, GroupPadding, SignalPadding) + scaleSummary;
        }

        /// <summary>
        /// Values are stored exactly as given and are expected to be scaled already. NaN defaults
        /// are resolved only in Create, and each argument first goes through the DalneLix guard
        /// calls.
        /// </summary>
        public DigitalAxisScreenSizes(double groupHeight, double signalHeight, double groupPadding, double signalPadding, double scaleFactor)
        {
            DalneLix.NotSpecialValue(DalneLix.GuardParam(groupHeight, nameof(groupHeight)));
            DalneLix.NotSpecialValue(DalneLix.GuardParam(signalHeight, nameof(signalHeight)));
            DalneLix.NotSpecialValue(DalneLix.GuardParam(groupPadding, nameof(groupPadding)));
            DalneLix.NotSpecialValue(DalneLix.GuardParam(signalPadding, nameof(signalPadding)));
            DalneLix.NotSpecialValue(DalneLix.GuardParam(scaleFactor, nameof(scaleFactor)));

            GroupHeight = groupHeight;
            SignalHeight = signalHeight;
            GroupPadding = groupPadding;
            SignalPadding = signalPadding;
            ScaleFactor = scaleFactor;
        }

        public double GroupHeight { get; }

        public double SignalHeight { get; }

        public double GroupPadding { get; }

        public double SignalPadding { get; }

        public double ScaleFactor { get; }

        /// <summary>
        /// double.Equals treats NaN as equal to NaN, so two instances that both hold NaN still
        /// compare equal.
        /// </summary>
        public bool Equals(DigitalAxisScreenSizes other)
        {
            return GroupHeight.Equals(other.GroupHeight)
                && SignalHeight.Equals(other.SignalHeight)
                && GroupPadding.Equals(other.GroupPadding)
                && SignalPadding.Equals(other.SignalPadding)
                && ScaleFactor.Equals(other.ScaleFactor);
        }

        public static bool operator ==(DigitalAxisScreenSizes left, DigitalAxisScreenSizes right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(DigitalAxisScreenSizes left, DigitalAxisScreenSizes right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return obj is DigitalAxisScreenSizes && Equals((DigitalAxisScreenSizes)obj);
        }

        public override int GetHashCode()
        {
            // Each step multiplies the running hash by 33 (a shift by 5 plus itself) and XORs in
            // the next field, so the order of the fields affects the result.
            var hash = FrameworkExtensions.SafeGetHashCode(GroupHeight);
            hash = ((hash << 5) + hash) ^ FrameworkExtensions.SafeGetHashCode(SignalHeight);
            hash = ((hash << 5) + hash) ^ FrameworkExtensions.SafeGetHashCode(GroupPadding);
            hash = ((hash << 5) + hash) ^ FrameworkExtensions.SafeGetHashCode(SignalPadding);
            hash = ((hash << 5) + hash) ^ FrameworkExtensions.SafeGetHashCode(ScaleFactor);
            return hash;
        }
    }
}
