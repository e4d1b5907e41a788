/*
 * Supplies default numeric-textbox settings for a data type. GetOps first looks the type up in a
 * fixed table of ten built-in numeric types, each entry building a
 * NullableNumericTextBoxOperations paired with its descriptor. Other types are built through a
 * generic type maker, guarded against types it cannot make. Each instance takes its default
 * interval from the descriptor's One and its default range from the descriptor's bounds, widened
 * to infinity when the descriptor supports it.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Controls;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.ShellControls.Internal
{
    /// <summary>
    /// Class to create numeric textBox operations.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRT009:PublicTypesAreNotInInternalNamespaces", Justification = "TODO")]
    public static class NullableNumericTextBoxOperationsFactory
    {
        /// <summary>
        /// Keys are runtime types, and each entry builds a fresh instance every time it is called.
        /// </summary>
        private static Dictionary<Type,Func<object>> _lookup = new Dictionary<Type, Func<object>>
        {
            {typeof(double),()=> new NullableNumericTextBoxOperations<double,DoubleDescriptor>()},
            {typeof(float),()=> new NullableNumericTextBoxOperations<float,SingleDescriptor>()},
            {typeof(ulong),()=> new NullableNumericTextBoxOperations<ulong,UInt64Descriptor>()},
            {typeof(uint),()=> new NullableNumericTextBoxOperations<uint,UInt32Descriptor>()},
            {typeof(ushort),()=> new NullableNumericTextBoxOperations<ushort,UInt16Descriptor>()},
            {typeof(byte),()=> new NullableNumericTextBoxOperations<byte,ByteDescriptor>()},
            {typeof(long),()=> new NullableNumericTextBoxOperations<long,Int64Descriptor>()},
            {typeof(int),()=> new NullableNumericTextBoxOperations<int,Int32Descriptor>()},
            {typeof(short),()=> new NullableNumericTextBoxOperations<short,Int16Descriptor>()},
            {typeof(sbyte),()=> new NullableNumericTextBoxOperations<sbyte,SByteDescriptor>()},
        };

        /// <summary>
        /// returns a GetNullableNumericTextBoxOperations of the type given by the TData type paramater.
        /// </summary>
        public static INullableNumericTextBoxOperations<TData> GetOps<TData>()
        {
            Func<object> numericBaseMaker;
            if (_lookup.TryGetValue(typeof(TData), out numericBaseMaker))
            {
                // The cast holds because every entry's first type argument equals its key.
                return (INullableNumericTextBoxOperations<TData>)numericBaseMaker();
            }
            // Types outside the table, such as decimal, take the generic path.
            return GetNullableNumericTextBoxOperations<TData>();
        }

        private static INullableNumericTextBoxOperations<TData> GetNullableNumericTextBoxOperations<TData>()
        {
            // The maker is built over the open two-parameter type and asked for a factory keyed on
            // TData alone. The guard below is given the condition that a factory came back, with a
            // message naming the type.
            var maker = GenericMemberUtility.CreateTypeMaker<INullableNumericTextBoxOperations<TData>>(typeof(NullableNumericTextBoxOperations<,>));
            var opsMaker = maker.Make(typeof(TData));
            DalneLix.GuardValue(opsMaker, "TData").Satisfies(opsMaker != null,
                "Data type {0} does not support required numeric operations for GetNullableNumericTextBoxOperations<{0}>.",
                typeof(TData));
            return opsMaker();
        }

        /// <summary>
        /// Generically implements the NullableNumericTextBoxOperations
        /// </summary>
        /// <typeparam name="TData">The data type the operations are to handle</typeparam>
        /// <typeparam name="TOperations">The operation descriptor used for the specified data type</typeparam>
        internal class NullableNumericTextBoxOperations<TData, TOperations> : INullableNumericTextBoxOperations<TData>
            where TOperations : IOpNumeric<TData>, IOpBounded<TData>, IOpComparison<TData>, new()
        {
            private readonly Range<TData> _defaultRange;
            private readonly TOperations _ops;

            public NullableNumericTextBoxOperations()
            {
                _ops = new TOperations();
                // This starts from the type's finite bounds. For a descriptor offering IOpInfinity
                // the maximum becomes infinity, and the minimum becomes its negation only if the
                // descriptor also offers IOpSigned. A descriptor with infinity but no sign
                // therefore keeps MinValue as the lower end, giving a range from MinValue to
                // +infinity.
                var min = _ops.MinValue;
                var max = _ops.MaxValue;
                var infinityOps = _ops as IOpInfinity<TData>;
                if (infinityOps != null)
                {
                    max = infinityOps.Infinity;
                    var signedOps = _ops as IOpSigned<TData>;
                    if (signedOps != null)
                    {
                        min = signedOps.Negate(max);
                    }
                }
                _defaultRange = new Range<TData>(min, max, _ops);
            }

            public TData DefaultInterval
            {
                get { return _ops.One; }
            }

            public Range<TData> DefaultRange
            {
                get { return _defaultRange; }
            }
        }
    }
}
