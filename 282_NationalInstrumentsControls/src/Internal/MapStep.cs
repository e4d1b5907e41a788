/*
 * Defines the pipeline step that turns a buffer of raw data into a buffer of relative double
 * values for one scale and data mapper. CreateMapStep picks a DefaultMapStep<T> closed over the
 * mapper's data type, using a cached factory for double data, and marks steps for digital axes to
 * bypass mapping. Processing first adds the step's configured traits to the incoming buffer. It
 * then either passes the data on with the bypass filter applied, or maps them through the data
 * mapper found in the buffer's processing context. A buffer with no such context yields an empty
 * buffer marked invalid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Data.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    internal abstract class MapStep : SimpleStep<IBuffer>
    {
        /// <summary>
        /// Factory that builds a MapStep for a given data type; it is created on the first
        /// CreateMapStep call and reused afterwards.
        /// </summary>
        private static IGenericMaker<Func<IScale, IDataMapper, int, MapStep>> _defaultMapStepMaker;

        /// <summary>
        /// The scale and mapper the step was created for, exposed through Scale and DataMapper.
        /// </summary>
        private readonly Pair<IScale, IDataMapper> _creationInfo;
        /// <summary>
        /// Filter used on the bypass path: it yields null for a NamedValueTrait named like the
        /// bypass trait and returns every other trait unchanged.
        /// </summary>
        private static readonly Func<Trait, Trait> _removeBypassMappingTrait = (Trait trait) =>
        {
            var namedValueTrait = trait as NamedValueTrait;
            if (namedValueTrait != null && namedValueTrait.Name.OrdinalEqual(BufferExtensions.BypassMappingTrait.Name))
            {
                return null;
            }
            return trait;
        };

        public IList<DataDimension> DataDimensions { get; } = new List<DataDimension>();

        /// <summary>
        /// Traits copied onto each processed buffer unless an equivalent trait is already there.
        /// </summary>
        public IList<Trait> Traits { get; } = new List<Trait>();

        /// <summary>
        /// The constructor is private, so only the nested DefaultMapStep can derive from this
        /// class, and instances come from CreateMapStep.
        /// </summary>
        private MapStep(IScale scale, IDataMapper dataMapper, int sourceDimension)
            : base(1)
        {
            _creationInfo = Create.Pair(scale, dataMapper);
            SourceDimension = sourceDimension;
        }

        public IScale Scale
        {
            get { return _creationInfo.Item1; }
        }

        public IDataMapper DataMapper
        {
            get { return _creationInfo.Item2; }
        }

        public int SourceDimension { get; }

        public bool IsPreCullDisabled
        {
            // True when any configured NamedValueTrait carries the DisablePreCull name; the
            // trait's value is not examined.
            get { return Traits.OfType<NamedValueTrait>().Any(t => t.Name.OrdinalEqual(BufferExtensions.DisablePreCull)); }
        }

        public static MapStep CreateMapStep(IScale scale, IDataMapper dataMapper, int sourceDimension)
        {
            if (_defaultMapStepMaker == null)
            {
                // Registers a prebuilt factory for double data, keyed by the double type and
                // DoubleDescriptor, alongside the generic DefaultMapStep<> maker.
                var result = GenericMemberUtility
                .CreateTypeMaker<IScale, IDataMapper, int, MapStep>(new[] { typeof(DefaultMapStep<>) })
                .Cache((IScale s, IDataMapper m, int d)
                        => new DefaultMapStep<double>(s, m.AssertType<IDataMapper<double>>(), d),
                    Tuple.Create<Type, Type>(typeof (double), typeof (DoubleDescriptor)));
                _defaultMapStepMaker = result;
            }
            // Dispatches on the mapper's data type, so a double mapper gets a
            // DefaultMapStep<double> from the cached factory.
            var step = _defaultMapStepMaker.Make(dataMapper.DataType)(scale, dataMapper, sourceDimension);
            DigitalAxis axis;
            // A scale that unwraps to a DigitalAxis skips mapping: the trait added here makes
            // Process take the bypass path.
            if (scale.TryUnwrapTo<DigitalAxis>(out axis))
            {
                step.Traits.Add(BufferExtensions.BypassMappingTrait);
            }
            return step;
        }

        private sealed class DefaultMapStep<TData> : MapStep
        {
            public DefaultMapStep(IScale scale, IDataMapper<TData> dataMapper, int sourceDimension)
                : base(scale, dataMapper, sourceDimension)
            {
            }

            protected override object Process(IBuffer input)
            {
                // The input buffer is disposed when processing ends, on both the bypass path and
                // the mapping path.
                using (input)
                {
                    var data = input.AssertType<Buffer<TData>>();
                    if (Traits.Count > 0)
                    {
                        var queryParameters = new TraitQueryOptions();
                        foreach (var trait in Traits)
                        {
                            queryParameters.TraitType = trait.GetType();
                            // The trait is added only when no existing trait of the same type has
                            // the same structure. A buffer with no traits of that type always
                            // receives it, because All is true on an empty sequence.
                            if (data.Traits.GetTraits(queryParameters).All(existing => !trait.HasSameStructure(existing, false)))
                            {
                                data.Traits.Add(trait);
                            }
                        }
                    }
                    // Bypass is decided from the buffer's own traits, so it applies whether the
                    // trait came from this step or from an earlier one.
                    if (MathUtility.HasBooleanTrait(data.Traits, BufferExtensions.BypassMappingTrait.Name))
                    {
                        // Returns a readable of the input built with the bypass filter instead of
                        // mapping the data.
                        return input.GetReadable(_removeBypassMappingTrait);
                    }
                    return MapData(data);
                }
            }

            private static Buffer<double> MapData(Buffer<TData> rawData)
            {
                Buffer<double> result;
                var context = ProcessingContextTrait.Get(rawData.Traits);
                // Without a processing context there is no mapper to apply, so the result is an
                // empty relative-value buffer flagged with InvalidDataTrait.
                if (context == null)
                {
                    var volatileDataDisposed = NamedValueTrait.GetNamedTrait(rawData.Traits, TraitScope.BufferScope,
                        BufferExtensions.VolatileDataDisposed);
                    var ignoredDataUpdate = NamedValueTrait.GetNamedTrait(rawData.Traits, TraitScope.BufferScope,
                        BufferExtensions.IgnoredDataUpdate);
                    result = BufferPool.Default.GetBuffer(Default<double>.EmptyArray, RelativeValueUnit.Instance);
                    result.Traits.Add(BufferExtensions.InvalidDataTrait);

                    // Preserve the following traits
                    if (volatileDataDisposed != null)
                    {
                        result.Traits.Add(volatileDataDisposed);
                    }
                    if (ignoredDataUpdate != null)
                    {
                        result.Traits.Add(ignoredDataUpdate);
                    }
                }
                else
                {
                    // Maps with the mapper taken from the buffer's processing context, not with
                    // the DataMapper this step was created with.
                    var dataMapper = context.DataMapper.AssertType<IDataMapper<TData>>();
                    result = dataMapper.Map(rawData);
                }
                return result;
            }
        }
    }
}
