/*
 * Treats two doubles as equal when they differ by at most a fixed tolerance, and two read-only
 * lists of doubles as equal when they match element by element under that rule. Three shared
 * instances carry the exact default tolerance and the tolerances for static AO values and for
 * sensor power values. List equality calls SequenceEqual with this object as the element comparer,
 * so the lengths must match and each pair of elements must fall within the tolerance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{

    public class DoubleEqualityComparer : EqualityComparer<IReadOnlyList<double>>, IEqualityComparer<double>
    {
        public static readonly DoubleEqualityComparer DefaultComparer = new DoubleEqualityComparer();
        public static readonly DoubleEqualityComparer StaticAOValuesEqualityComparer = new DoubleEqualityComparer(StaticAOValuesTolerance);
        public static readonly DoubleEqualityComparer SensorPowerValuesEqualityComparer = new DoubleEqualityComparer(SensorPowerValuesTolerance);

        public const double DefaultTolerance = 0.0;
        public const double StaticAOValuesTolerance = 0.00005;
        public const double SensorPowerValuesTolerance = 0.00005;

        private double tolerance;

        public DoubleEqualityComparer(double tolerance = DefaultTolerance) => this.tolerance = tolerance;

        public override bool Equals(IReadOnlyList<double> a, IReadOnlyList<double> b)
        {
            if (a == null || b == null)
            {
                // If either list is null, the two are equal only when both are null.
                return ReferenceEquals(a, b);
            }

            return a.SequenceEqual(b, this);
        }

        /// <summary>
        /// With tolerance 0.00005, 1.00003 and 1.00007 differ by 0.00004 and are equal, while 1.0
        /// and 1.0001 differ by 0.0001 and are not. NaN never matches anything, itself included,
        /// because the difference is NaN.
        /// </summary>
        public bool Equals(double a, double b) => Math.Abs(a - b) <= this.tolerance;

        public override int GetHashCode(IReadOnlyList<double> obj)
        {
            if (obj == null)
            {
                // A null list hashes to 0.
                return 0;
            }

            return HashCodeHelper.CombineHashCodes(0, obj);
        }

        public int GetHashCode(double obj) => obj.GetHashCode();
    }
}
