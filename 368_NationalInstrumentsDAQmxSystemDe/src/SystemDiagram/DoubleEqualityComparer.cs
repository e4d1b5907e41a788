/*
 * Compares doubles, and lists of doubles, within an absolute tolerance. Shared instances cover
 * exact comparison and a 0.00005 tolerance for static analog output values and for sensor power
 * values. Two lists are equal only when they have the same length and every element pair matches
 * through the scalar comparison.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    public class DoubleEqualityComparer : EqualityComparer<IReadOnlyList<double>>, IEqualityComparer<double>
    {
        private const double DefaultTolerance = 0.0;
        private const double StaticAOValuesTolerance = 0.00005;
        private const double SensorPowerValuesTolerance = 0.00005;

        public static readonly DoubleEqualityComparer DefaultComparer = new DoubleEqualityComparer(DefaultTolerance);
        public static readonly DoubleEqualityComparer StaticAOValuesEqualityComparer = new DoubleEqualityComparer(StaticAOValuesTolerance);
        public static readonly DoubleEqualityComparer SensorPowerValuesEqualityComparer = new DoubleEqualityComparer(SensorPowerValuesTolerance);

        private double _tolerance;

        public DoubleEqualityComparer(double tolerance = DefaultTolerance)
        {
            _tolerance = tolerance;
        }

        public override bool Equals(IReadOnlyList<double> x, IReadOnlyList<double> y)
        {
            if (x == null || y == null)
            {
                // Two nulls are equal, and a null list never equals a non-null one.
                return object.Equals(x, y);
            }

            return x.SequenceEqual(y, this);
        }

        public bool Equals(double x, double y)
        {
            // With tolerance 0.00005, 1.00003 and 1.00007 differ by about 0.00004 and match, while
            // the default tolerance of zero needs exact equality.
            return Math.Abs(x - y) <= _tolerance;
        }

        public override int GetHashCode(IReadOnlyList<double> obj)
        {
            // A null list hashes to 0, which is consistent with two nulls comparing equal.
            if (obj == null)
            {
                return 0;
            }

            return HashCodeHelper.CombineHashCodes(0, obj);
        }

        public int GetHashCode(double obj)
        {
            // Values within a non-zero tolerance may compare equal, so they must share one hash code.
            return _tolerance > 0 ? 0 : obj.GetHashCode();
        }
    }
}
