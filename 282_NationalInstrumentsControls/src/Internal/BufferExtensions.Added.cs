// Written new: members of BufferExtensions that its own code and the graph's waveform descriptors call and no part declares:
// the makers of its generic helpers (each closes the helper over the data type that it is asked for, through the data
// infrastructure's GenericMemberUtility) and the rewriting of a graph's decompose option for the waveform descriptors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using NationalInstruments.Controls.Data;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;

namespace NationalInstruments.Controls.Internal
{
    internal static partial class BufferExtensions
    {
        /// <summary>
        /// Rewrites a graph's decompose option (see <see cref="GetDecomposeOption"/>) into one that the waveform descriptors
        /// understand.
        /// </summary>
        public static Trait UpdateWaveformDecomposeOption(this Trait decomposeOption)
        {
            bool overrideTimingBuffer;
            return UpdateWaveformDecomposeOption(decomposeOption, out overrideTimingBuffer);
        }

        /// <summary>
        /// Rewrites a graph's decompose option into one that the waveform descriptors understand: the automatic choice
        /// (a <see cref="TestForIndexData"/> trait) becomes the coordinate system that it holds, and an option that allows
        /// relative timing asks for the waveform's time stamps to be replaced by times relative to its first sample
        /// (<paramref name="overrideTimingBuffer"/>).
        /// </summary>
        public static Trait UpdateWaveformDecomposeOption(this Trait decomposeOption, out bool overrideTimingBuffer)
        {
            overrideTimingBuffer = decomposeOption != null && TraitGroup.Contains(decomposeOption, AllowRelativeTimingTrait);
            var namedValue = decomposeOption as NamedValueTrait;
            if (namedValue != null && namedValue.Name == TestForIndexData)
            {
                return namedValue.Value as Trait;
            }

            return decomposeOption;
        }

        /// <summary>
        /// A maker that hands every request on to a maker of <see cref="GenericMemberUtility"/>.
        /// </summary>
        private abstract class ForwardingMaker<TDelegate> : IGenericMaker<TDelegate> where TDelegate : class
        {
            private readonly IGenericMaker<TDelegate> _inner;

            protected ForwardingMaker(IGenericMaker<TDelegate> inner)
            {
                _inner = inner;
            }

            public bool IsCaching => _inner.IsCaching;

            public ReadOnlyCollection<MemberInfo> Candidates => _inner.Candidates;

            public IGenericMaker<TDelegate> DisableCaching() => _inner.DisableCaching();

            public IGenericMaker<TDelegate> Cache(TDelegate specialization, params Tuple<Type, Type>[] expectedTypeArguments) =>
                _inner.Cache(specialization, expectedTypeArguments);

            public TDelegate Make(Type knownTypeArgument) => _inner.Make(knownTypeArgument);

            public TDelegate Make(Type knownTypeArgument1, Type knownTypeArgument2) => _inner.Make(knownTypeArgument1, knownTypeArgument2);

            public TDelegate Make(Type knownTypeArgument1, Type knownTypeArgument2, Type knownTypeArgument3) =>
                _inner.Make(knownTypeArgument1, knownTypeArgument2, knownTypeArgument3);

            public TDelegate Make(params Type[] knownTypeArguments) => _inner.Make(knownTypeArguments);
        }

        private sealed class GetBufferMaker : ForwardingMaker<Func<object, IBuffer>>
        {
            public GetBufferMaker()
                : base(GenericMemberUtility.CreateMethodMaker<object, IBuffer>(() => GetBuffer<object>(null)))
            {
            }
        }

        private sealed class GetEmptyBufferMaker : ForwardingMaker<Func<IBuffer>>
        {
            public GetEmptyBufferMaker()
                : base(GenericMemberUtility.CreateMethodMaker<IBuffer>(() => BufferPool.GetEmptyBuffer<object>()))
            {
            }
        }

        private sealed class GetInvalidBufferMaker : ForwardingMaker<Func<int, Unit, IBuffer>>
        {
            public GetInvalidBufferMaker()
                : base(GenericMemberUtility.CreateMethodMaker<int, Unit, IBuffer>(() => GetInvalidBuffer<object>(0, null)))
            {
            }
        }

        private sealed class SequenceEqualMaker : ForwardingMaker<Func<IEnumerable, IEnumerable, bool>>
        {
            public SequenceEqualMaker()
                : base(GenericMemberUtility.CreateMethodMaker<IEnumerable, IEnumerable, bool>(() => Enumerable.SequenceEqual<object>(null, null)))
            {
            }
        }

        private sealed class JoinBuffersMaker : ForwardingMaker<Func<IList<IBuffer>, Func<Trait, Trait>, bool, IBuffer>>
        {
            public JoinBuffersMaker()
                : base(GenericMemberUtility.CreateMethodMaker<IList<IBuffer>, Func<Trait, Trait>, bool, IBuffer>(
                    () => JoinBuffers<object>(null, null, false)))
            {
            }
        }

        private sealed class BoxBufferMaker : ForwardingMaker<Func<IBuffer, Buffer<object>>>
        {
            public BoxBufferMaker()
                : base(GenericMemberUtility.CreateMethodMaker<IBuffer, Buffer<object>>(() => BoxBuffer<object>(null)))
            {
            }
        }

        private sealed class ExpandBufferMaker : ForwardingMaker<Func<IBuffer, IList<int>, IBuffer>>
        {
            public ExpandBufferMaker()
                : base(GenericMemberUtility.CreateMethodMaker<IBuffer, IList<int>, IBuffer>(() => ExpandBuffer<object>(null, null)))
            {
            }
        }

        private sealed class GetScatterVisibleIndicesMaker : ForwardingMaker<Func<IBuffer, IDataMapper, NamedIndicesTrait>>
        {
            public GetScatterVisibleIndicesMaker()
                : base(GenericMemberUtility.CreateMethodMaker<IBuffer, IDataMapper, NamedIndicesTrait>(
                    () => CreateScatterVisibleIndicesTrait<object>(null, null)))
            {
            }
        }

        private sealed class GetMonotonicVisibleIndicesMaker : ForwardingMaker<Func<IBuffer, IDataMapper, NamedIndicesTrait>>
        {
            public GetMonotonicVisibleIndicesMaker()
                : base(GenericMemberUtility.CreateMethodMaker<IBuffer, IDataMapper, NamedIndicesTrait>(
                    () => CreateMonotonicVisibleIndicesTrait<object>(null, null)))
            {
            }
        }

        /// <summary>Numeric data types measure the change of the range; the others only adjust it.</summary>
        private sealed class AdjustRangeMaker : ForwardingMaker<Func<IDataMapper, IList<IBuffer>, double, double, ScaleChangeTrait>>
        {
            public AdjustRangeMaker()
                : base(GenericMemberUtility.CreateMethodMaker<IDataMapper, IList<IBuffer>, double, double, ScaleChangeTrait>(
                    () => AdjustRange<double, double, DoubleDescriptor>(null, null, 0, 0),
                    () => AdjustRange<object>(null, null, 0, 0)))
            {
            }
        }

        private sealed class IsValidIntervalMaker : ForwardingMaker<Func<IBuffer, TraitSet, object, Pair<bool, IndexSet>>>
        {
            public IsValidIntervalMaker()
                : base(GenericMemberUtility.CreateMethodMaker<IBuffer, TraitSet, object, Pair<bool, IndexSet>>(
                    () => IsValidInterval<double, double, DoubleDescriptor>(null, null, null)))
            {
            }
        }
    }
}
