/*
 * Holds a waveform as a list of samples, a start time, the spacing between samples and an
 * attributes object, and gives it a total ordering. CompareTo is the single source of that
 * ordering: Equals and every comparison operator route through it, so two waveforms are equal
 * exactly when CompareTo returns zero. GetHashCode mixes the interval, the start time and each
 * sample, and leaves the attributes out.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.NetworkCommunication.LogosXT.DSC
{
    /// <summary>
    /// Represents a waveform, consisting of samples of a number type, a start timestamp, a sample interval and attributes.
    /// </summary>
    /// <typeparam name="TNumeric">Any number type</typeparam>
    public struct WaveformWrapper<TNumeric> : IComparable<WaveformWrapper<TNumeric>>,
                                              IEquatable<WaveformWrapper<TNumeric>>
    {
        /// <summary>
        /// May be null; CompareTo and GetHashCode treat a null list the same as an empty one.
        /// </summary>
        private IList<TNumeric> _samples;
        private AbsTime _initialTime;
        private double _deltaTime;
        private FlexData _attributes;

        /// <summary>
        /// Stores the arguments as given, without checks; the list reference itself is kept, so
        /// later changes made through that list show up in this waveform.
        /// </summary>
        public WaveformWrapper(IList<TNumeric> samples, AbsTime initialTime, double deltaTime,
                               FlexData attributes)
        {
            _samples = samples;
            _initialTime = initialTime;
            _deltaTime = deltaTime;
            _attributes = attributes;
        }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification = "No")]
        public IList<TNumeric> Samples
        {
            get { return _samples; }
            set { _samples = value; }
        }

        public AbsTime T0
        {
            get { return _initialTime; }
            set { _initialTime = value; }
        }

        public double DeltaT
        {
            get { return _deltaTime; }
            set { _deltaTime = value; }
        }

        public FlexData Attributes
        {
            get { return _attributes; }
            set { _attributes = value; }
        }

        /// <summary>
        /// Orders by start time, then interval, then sample count, then samples pair by pair, then
        /// attributes, and the first nonzero step decides. For example, with equal T0 and DeltaT, a
        /// waveform of 3 samples sorts before one of 5 samples without any sample being looked at.
        /// </summary>
        public int CompareTo(WaveformWrapper<TNumeric> other)
        {
            int result = T0.CompareTo(other.T0);
            if (result != 0) return result;
            result = DeltaT.CompareTo(other.DeltaT);
            if (result != 0) return result;
            int count = Samples != null ? Samples.Count : 0;
            int otherCount = other.Samples != null ? other.Samples.Count : 0;
            result = count.CompareTo(otherCount);
            // The loop runs only while the counts are equal, so index i stays in range for both
            // lists.
            for (int i = 0; i < count && result == 0; i++)
            {
                var left = Samples[i] as IComparable<TNumeric>;
                result = left.CompareTo(other.Samples[i]);
            }
            if (result == 0)
            {
                // A null Attributes sorts before any non-null one, and two nulls count as equal.
                if (null == Attributes)
                {
                    return null == other.Attributes ? 0 : -1;
                }
                else
                {
                    return null == other.Attributes
                               ? 1
                               : Attributes.CompareTo(other.Attributes);
                }
            }
            return result;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <returns>
        /// true if the specified object  is equal to the current object; 
        /// otherwise, false.
        /// </returns>
        /// <param name="obj">The object to compare with the current object. </param>
        public override bool Equals(object obj)
        {
            // A null or differently typed object is never equal; the cast unboxes the struct so
            // the typed overload and its CompareTo rules apply.
            return obj is WaveformWrapper<TNumeric> && Equals((WaveformWrapper<TNumeric>) obj);
        }

        public bool Equals(WaveformWrapper<TNumeric> other)
        {
            return 0 == CompareTo(other);
        }

        public override int GetHashCode()
        {
            // XOR does not depend on order, so the same samples in a different order give the same
            // hash.
            int result = _deltaTime.GetHashCode();
            result ^= _initialTime.GetHashCode();
            if (Samples != null)
            {
                foreach (TNumeric sample in Samples)
                {
                    result ^= sample.GetHashCode();
                }
            }
            return result;
        }

        public static bool operator ==(WaveformWrapper<TNumeric> left, WaveformWrapper<TNumeric> right)
        {
            // The operators add no rules of their own: == and != go through Equals, the others
            // through CompareTo, so all follow the same field order.
            return left.Equals(right);
        }

        public static bool operator !=(WaveformWrapper<TNumeric> left, WaveformWrapper<TNumeric> right)
        {
            return !left.Equals(right);
        }

        public static bool operator <(WaveformWrapper<TNumeric> left, WaveformWrapper<TNumeric> right)
        {
            return left.CompareTo(right) < 0;
        }

        public static bool operator <=(WaveformWrapper<TNumeric> left, WaveformWrapper<TNumeric> right)
        {
            return left.CompareTo(right) <= 0;
        }

        public static bool operator >(WaveformWrapper<TNumeric> left, WaveformWrapper<TNumeric> right)
        {
            return left.CompareTo(right) > 0;
        }

        public static bool operator >=(WaveformWrapper<TNumeric> left, WaveformWrapper<TNumeric> right)
        {
            return left.CompareTo(right) >= 0;
        }
    }
}
