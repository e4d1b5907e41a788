using System;
using System.ComponentModel;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Specifies how a range scale maps its values: linearly, or by their base-10 logarithm.
    /// </summary>
    [TypeConverter(typeof(EnumObjectConverter<RangeScaleKind>))]
    public abstract class RangeScaleKind : EnumObject
    {
        private RangeScaleKind()
        {
        }

        /// <summary>Gets the kind that maps values linearly.</summary>
        public static RangeScaleKind Linear { get; } = new LinearKind();

        /// <summary>Gets the kind that maps values by their base-10 logarithm.</summary>
        public static RangeScaleKind LogarithmBase10 { get; } = new LogarithmicKind(10);

        /// <inheritdoc />
        public sealed override Type UnderlyingType => typeof(RangeScaleKind);

        /// <summary>Creates a new data mapper of this kind for values of <typeparamref name="TData"/>.</summary>
        /// <typeparam name="TData">The type of data to map.</typeparam>
        /// <returns>A new data mapper.</returns>
        public IRangeDataMapper<TData> CreateDataMapper<TData>()
        {
            var descriptorType = Default<TData>.Descriptor.GetType();
            return (IRangeDataMapper<TData>)Activator.CreateInstance(GetMapperType(typeof(TData), descriptorType), GetMapperArguments());
        }

        private protected abstract Type GetMapperType(Type dataType, Type descriptorType);

        private protected virtual object[] GetMapperArguments() => null;

        private sealed class LinearKind : RangeScaleKind
        {
            public override string Name => "Linear";

            private protected override Type GetMapperType(Type dataType, Type descriptorType)
            {
                // The offset type is the one the descriptor adds to values: TimeSpan for DateTime, the type itself for numbers.
                var assignments = GenericMemberUtility.GetAssignedTypeArguments(typeof(IOpAddition<,>), descriptorType);
                if (assignments.Count == 0)
                {
                    throw ExceptionBuilderBase.NotSupported();
                }

                return typeof(LinearRangeDataMapper<,,>).MakeGenericType(dataType, assignments[0].Assignments[1], descriptorType);
            }
        }

        private sealed class LogarithmicKind : RangeScaleKind
        {
            private readonly double _logarithmBase;

            public LogarithmicKind(double logarithmBase)
            {
                _logarithmBase = logarithmBase;
            }

            public override string Name => "LogarithmBase10";

            private protected override Type GetMapperType(Type dataType, Type descriptorType)
            {
                if (!typeof(IOpPower<,>).MakeGenericType(dataType, typeof(double)).IsAssignableFrom(descriptorType) ||
                    !typeof(IOpScalarMultiplication<>).MakeGenericType(dataType).IsAssignableFrom(descriptorType))
                {
                    throw ExceptionBuilderBase.NotSupported();
                }

                return typeof(LogarithmicRangeDataMapper<,>).MakeGenericType(dataType, descriptorType);
            }

            private protected override object[] GetMapperArguments() => new object[] { _logarithmBase };
        }
    }
}
