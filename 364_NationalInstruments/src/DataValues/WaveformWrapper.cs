/*
 * Wraps analog and complex waveforms, and lists of them, in a small object that keeps only the
 * sample count, the precision timing and the extended properties. GetWrapper inspects the closed
 * generic waveform type and gets a per-sample-type delegate from a generic method maker; that
 * delegate calls WrapAnalog or WrapComplex, which read the three values and build a
 * WrappedWaveform. WrappedWaveformList builds on this: its private generic subclass caches one
 * wrapper delegate per waveform type and applies it lazily whenever an element is indexed or
 * enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.DataValues
{
    // A minimal version of a typed waveform.
    internal sealed class WrappedWaveform
    {
        public int SampleCount => _sampleCount;
        public PrecisionWaveformTiming PrecisionTiming => _precisionTiming;
        public ExtendedPropertyDictionary ExtendedProperties => _extendedProperties;

        /// <summary>
        /// These are read once from the source waveform at wrap time; the sample data itself is not
        /// kept.
        /// </summary>
        private readonly int _sampleCount;
        private readonly PrecisionWaveformTiming _precisionTiming;
        private readonly ExtendedPropertyDictionary _extendedProperties;

        /// <summary>
        /// The expression only names WrapAnalog, closed over double with a null argument;
        /// GetWrapper passes the waveform's real sample type to Make to get a Func&lt;object,
        /// WrappedWaveform&gt; for that type.
        /// </summary>
        static readonly IGenericMaker<Func<object, WrappedWaveform>> _wrapAnalog =
            ReflectionHelpers.GetGenericMethodMaker<Func<WrappedWaveform>, IAnalogWaveform>(wrapper =>
                WrapAnalog((AnalogWaveform<double>)null));
        /// <summary>
        /// Same arrangement as _wrapAnalog, naming WrapComplex instead.
        /// </summary>
        static readonly IGenericMaker<Func<object, WrappedWaveform>> _wrapComplex =
            ReflectionHelpers.GetGenericMethodMaker<Func<WrappedWaveform>, IComplexWaveform>(wrapper =>
                WrapComplex((ComplexWaveform<double>)null));

        /// <summary>
        /// Calls the overload below and discards the generic definition and sample type.
        /// </summary>
        public static Func<object, WrappedWaveform> GetWrapper<TWaveform>()
        {
            Type genericTypeDefinition, sampleType;
            return GetWrapper<TWaveform>(out genericTypeDefinition, out sampleType);
        }

        /// <summary>
        /// For example, AnalogWaveform&lt;double&gt; gives genericTypeDefinition
        /// AnalogWaveform&lt;&gt;, sampleType double and the analog wrapper. A non-generic type
        /// gives null for all three; any other generic type sets both out values but still returns
        /// null.
        /// </summary>
        public static Func<object, WrappedWaveform> GetWrapper<TWaveform>(
            out Type genericTypeDefinition, out Type sampleType)
        {
            if (!typeof(TWaveform).IsGenericType)
            {
                genericTypeDefinition = sampleType = null;
                return null;
            }
            genericTypeDefinition = typeof(TWaveform).GetGenericTypeDefinition();
            // The first generic argument is taken as the sample type; any further arguments are
            // ignored.
            sampleType = typeof(TWaveform).GetGenericArguments()[0];

            if (genericTypeDefinition == typeof(AnalogWaveform<>))
            {
                return _wrapAnalog.Make(sampleType);
            }

            if (genericTypeDefinition == typeof(ComplexWaveform<>))
            {
                return _wrapComplex.Make(sampleType);
            }

            return null;
        }

        WrappedWaveform(
            int sampleCount,
            PrecisionWaveformTiming precisionTiming,
            ExtendedPropertyDictionary extendedProperties)
        {
            _sampleCount = sampleCount;
            _precisionTiming = precisionTiming;
            _extendedProperties = extendedProperties;
        }

        /// <summary>
        /// The waveform must not be null, since its properties are read directly and a null
        /// reference throws NullReferenceException.
        /// </summary>
        static WrappedWaveform WrapAnalog<TSample>(AnalogWaveform<TSample> waveform)
        {
            var precisionTiming = waveform.PrecisionTiming;

            return new WrappedWaveform(waveform.SampleCount, precisionTiming, waveform.ExtendedProperties);
        }

        static WrappedWaveform WrapComplex<TSample>(ComplexWaveform<TSample> waveform)
        {
            var precisionTiming = waveform.PrecisionTiming;

            return new WrappedWaveform(
                waveform.SampleCount,
                precisionTiming,
                waveform.ExtendedProperties);
        }
    }

    // A read-only collection of wrapped waveforms created from a list of waveform values.
    internal abstract class WrappedWaveformList : IEnumerable<WrappedWaveform>
    {
        public abstract WrappedWaveform this[int index] { get; }
        public int Count => _count;

        public abstract IEnumerator<WrappedWaveform> GetEnumerator();

        /// <summary>
        /// Returns null when TWaveform is neither AnalogWaveform&lt;&gt; nor
        /// ComplexWaveform&lt;&gt;, because the cached wrapper for that type is null. Callers must
        /// check for null before they invoke the result.
        /// </summary>
        public static Func<IReadOnlyList<TWaveform>, WrappedWaveformList> GetListWrapper<TWaveform>()
        {
            return WrappedWaveformListImpl<TWaveform>.WrapWaveform == null ?
                default(Func<IReadOnlyList<TWaveform>, WrappedWaveformList>) :
                values => new WrappedWaveformListImpl<TWaveform>(values);
        }

        private sealed class WrappedWaveformListImpl<TWaveform> : WrappedWaveformList
        {
            /// <summary>
            /// Static, so it is computed once for each closed TWaveform, when that generic class is
            /// first used.
            /// </summary>
            public static readonly Func<object, WrappedWaveform> WrapWaveform = WrappedWaveform.GetWrapper<TWaveform>();

            private readonly IReadOnlyList<TWaveform> _values;

            /// <summary>
            /// Count is taken from values here; changes to the list's length afterwards are not
            /// reflected in Count.
            /// </summary>
            public WrappedWaveformListImpl(IReadOnlyList<TWaveform> values)
                : base(values.Count)
            {
                _values = values;
            }

            public override WrappedWaveform this[int index]
            {
                // A new WrappedWaveform is built on every access; reading the same index twice
                // gives two separate objects.
                get { return WrapWaveform(_values[index]); }
            }

            public override IEnumerator<WrappedWaveform> GetEnumerator()
            {
                // Wrapping is deferred: each element is wrapped only as the enumerator moves past
                // it.
                return _values.Select(v => WrapWaveform(v)).GetEnumerator();
            }
        }

        // This exists solely to be able to pass an IReadOnlyList<T> to a function which takes an
        // IReadOnlyList<object>, since we can't use generic variance with value types.
        public static IReadOnlyList<T> ToReadOnlyList<T>(T[] array)
        {
            return array;
        }

        protected WrappedWaveformList(int count)
        {
            _count = count;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        readonly int _count;
    }
}
