/*
 * Turns a wrapped range divisions mode into one that produces symmetric divisions for values of
 * type Mirror<T>. GetDivisions and GetSubdivisions read T from the requested Mirror<T> type and
 * fetch a matching GetMirroredDivisions<T> delegate from a static generic maker. That method asks
 * the wrapped mode for divisions of the plain values. It passes either half the estimate or the
 * plain values taken from the non-mirrored half of the given divisions. BuildMirroredDivisions
 * then lays out a reversed copy flagged as mirrored, followed by the originals. Update can swap
 * the wrapped mode at any time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    internal class MirrorRangeDivisionsMode : RangeDivisionsMode, Primitives.IProxy<RangeDivisionsMode>
    {
        /// <summary>
        /// Produces, for a runtime type argument, the delegate that calls GetMirroredDivisions for
        /// that type, so the generic method can be reached when T is known only as a Type.
        /// </summary>
        private static readonly NationalInstruments.Data.Descriptors.IGenericMaker<
            Func<Data.IDataMapper, System.Collections.IEnumerable, int, RangeDivisionsMode, System.Collections.IList>>
            _getMirroredDivisionsMaker =
                NationalInstruments.Data.Descriptors.GenericMemberMaker.EnumerateT
                    .Select(
                        genericType =>
                        new Func<Data.IDataMapper, System.Collections.IEnumerable, int, RangeDivisionsMode,
                            System.Collections.IList>(
                            MakeGetMirroredDivisions(genericType)))
                    .RegisterForDevelopmentTime()
                    .GetGenericMaker<
                        Func<Data.IDataMapper, System.Collections.IEnumerable, int, RangeDivisionsMode,
                            System.Collections.IList>>();

        private RangeDivisionsMode _underlyingMode;

        /// <summary>
        /// The argument only fixes TGeneric; the returned lambda forwards its four arguments
        /// unchanged.
        /// </summary>
        private static Func<Data.IDataMapper, System.Collections.IEnumerable, int, RangeDivisionsMode,
            System.Collections.IList> MakeGetMirroredDivisions<TGeneric>(TGeneric genericType)
        {
            return (dataMapperProxy, dependentRangeDivisions, divisionsEstimate, mirrorDivisionsMode) =>
                GetMirroredDivisions<TGeneric>(dataMapperProxy, dependentRangeDivisions,
                                               divisionsEstimate, mirrorDivisionsMode);
        }

        public MirrorRangeDivisionsMode(RangeDivisionsMode rangeDivisionsMode)
        {
            _underlyingMode = rangeDivisionsMode;
        }

        /// <summary>
        /// Delegates to the wrapped mode, which does the actual division work.
        /// </summary>
        public override bool RequiresDivisionsEstimate => _underlyingMode.RequiresDivisionsEstimate;

        public override IList<TMirror> GetDivisions<TMirror>(Data.IRangeDataMapper<TMirror> mapper,
                                                             int divisionsEstimate)
        {
            // TMirror is expected to be a Mirror<X>; Single requires exactly one such match, and
            // its first assignment is X.
            var mirrorDivisionType =
                NationalInstruments.Data.Descriptors.GenericMemberUtility
                    .GetAssignedTypeArguments(typeof(Mirror<>), typeof(TMirror))
                    .Single()
                    .Assignments[0];
            var getMirroredDivisions =
                _getMirroredDivisionsMaker.Make(mirrorDivisionType);
            // A null dependent list selects the top-level path in GetMirroredDivisions.
            var divisions =
                getMirroredDivisions(mapper, null, divisionsEstimate, _underlyingMode);
            return (IList<TMirror>)divisions;
        }

        public override IList<TMirror> GetSubdivisions<TMirror>(Data.IRangeDataMapper<TMirror> mapper,
                                                                IList<TMirror> dependentRangeDivisions)
        {
            var mirrorDivisionType =
                NationalInstruments.Data.Descriptors.GenericMemberUtility.
                    GetAssignedTypeArguments(typeof(Mirror<>), typeof(TMirror)).Single()
                    .Assignments[0];
            var getMirroredDivisions = _getMirroredDivisionsMaker.Make(mirrorDivisionType);
            // The estimate is not used on the subdivision path, so zero is passed.
            var divisions = getMirroredDivisions(mapper, dependentRangeDivisions, 0, _underlyingMode);
            return (IList<TMirror>)divisions;
        }

        public bool CanUpdate => true;

        public RangeDivisionsMode Value => _underlyingMode;

        /// <summary>
        /// Replaces the wrapped mode; the guard rejects a null value.
        /// </summary>
        public void Update(RangeDivisionsMode value)
        {
            value.GuardParam(nameof(value)).NotNull();
            _underlyingMode = value;
        }

        private static IList GetMirroredDivisions<TData>(Data.IDataMapper dataMapperProxy,
                                                         IEnumerable dependentRangeDivisions,
                                                         int divisionsEstimate,
                                                         RangeDivisionsMode mode)
        {
            // The mapper passed in must be a proxy whose Value is the mapper for the plain value
            // type; the wrapped mode sees only that inner mapper.
            var dataMapper =
                dataMapperProxy.AssertType<Primitives.IProxy<Data.IRangeDataMapper<TData>>>().Value;
            var dividendedDivisions = (IList<Mirror<TData>>)dependentRangeDivisions;
            IList<TData> divisions;
            if (dividendedDivisions == null)
            {
                // Halves the estimate, rounding up for odd values: 7 gives 4 and 6 gives 3,
                // because the original divisions are later laid out roughly twice.
                var divisionsEstimateByTwo = divisionsEstimate / 2;
                if (divisionsEstimate % 2 == 1)
                {
                    divisionsEstimateByTwo++;
                }
                divisions = mode.GetDivisions(dataMapper, divisionsEstimateByTwo);
            }
            else
            {
                // Recovers the plain values from the non-mirrored half of a list built by
                // BuildMirroredDivisions. For 7 mirrored divisions made from 4 originals, the
                // count is 7 / 2 + 1 = 4, and indices 3 to 6 are read, which hold the four
                // originals in order.
                var newDependentDivisionsCount = dividendedDivisions.Count / 2 + 1;
                var newDependentDivisions = new TData[newDependentDivisionsCount];
                for (var i = 0; i < newDependentDivisionsCount; i++)
                {
                    newDependentDivisions[i] =
                        dividendedDivisions[newDependentDivisionsCount - 1 + i].Value;
                }
                divisions = mode.GetSubdivisions(dataMapper, newDependentDivisions);
            }
            var isDependentGenerator = dividendedDivisions != null;
            // Subdivisions are mirrored in full, while top-level divisions share their first value
            // as the center.
            var mirroredDivisions = BuildMirroredDivisions(divisions, isDependentGenerator);
            return mirroredDivisions;
        }

        private static Mirror<TData>[] BuildMirroredDivisions<TData>(IList<TData> originalDivisions,
                                                                     bool isDependentGenerator)
        {
            // For top-level divisions the first original is not copied, so the center appears
            // once: originals a,b,c,d become d,c,b flagged as mirrored, then a,b,c,d, seven in
            // all. For subdivisions every original is copied: p,q become q,p flagged as mirrored,
            // then p,q.
            var totalDivisionsCount =
                isDependentGenerator
                ? originalDivisions.Count * 2
                : (originalDivisions.Count * 2) - 1;
            var mirroredDivisionsCount =
                isDependentGenerator
                ? originalDivisions.Count
                : originalDivisions.Count - 1;
            var originalDivisionsSource =
                isDependentGenerator ? mirroredDivisionsCount - 1 : mirroredDivisionsCount;

            var mirroredDivisions = new Mirror<TData>[totalDivisionsCount];
            var index = 0;
            for (; index < mirroredDivisionsCount; index++)
            {
                // Walks the originals backwards from originalDivisionsSource, down to index 1 for
                // top-level divisions or down to index 0 for subdivisions.
                var value = originalDivisions[originalDivisionsSource - index];
                var mirrorDivision = new Mirror<TData>(value, true);
                mirroredDivisions[index] = mirrorDivision;
            }
            var originalDivisionIndex = 0;
            for (; index < totalDivisionsCount; index++)
            {
                var value = originalDivisions[originalDivisionIndex];
                var mirrorDivision = new Mirror<TData>(value, false);
                mirroredDivisions[index] = mirrorDivision;
                originalDivisionIndex++;
            }
            return mirroredDivisions;
        }
    }

    /// <summary>
    /// Pairs a value with a flag telling whether it belongs to the reflected half, so equal values
    /// on the two sides stay distinguishable.
    /// </summary>
    [NationalInstruments.Data.Descriptors.DataTypeDescriptor(typeof(MirrorDescriptor<,>))]
    internal struct Mirror<TData>
    {
        public TData Value { get; private set; }

        public bool IsMirrored { get; private set; }

        public Mirror(TData value, bool isMirrored) : this()
        {
            Value = value;
            IsMirrored = isMirrored;
        }
    }
}
