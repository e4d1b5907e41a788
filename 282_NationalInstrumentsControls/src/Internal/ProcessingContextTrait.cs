/*
 * Holds the per-buffer render context that pipeline steps read: render area size, source and
 * working data mappers, axis orientation, optional display margin and a normalized start value.
 * One instance is attached to a buffer as a buffer-scoped trait, and later steps look it up
 * through the static Get. A step may install a mapper clone afterwards, after which DataMapper and
 * DataMapperClone prefer that clone over the mapper given at construction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    internal sealed class ProcessingContextTrait : Trait
    {
        /// <summary>
        /// Shared query that looks up this trait type within buffer scope; Get uses it.
        /// </summary>
        private static readonly TraitQueryOptions _query = TraitQueryOptions.FindTrait<ProcessingContextTrait>(TraitScope.BufferScope);
        private readonly IDataMapper _dataMapper;
        private readonly Nullable<Pair<double, double>> _displayMargin;
        private IDataMapperClone _dataMapperClone;

        public ProcessingContextTrait(
            Size renderAreaSize,
            ICloneableDataMapper sourceMapper,
            IDataMapper dataMapper,
            Nullable<Orientation> axisOrientation,
            Nullable<Pair<double, double>> displayMargin,
            object normalizedStart,
            bool scaleRefreshRequired)
            : base(TraitScope.BufferScope)
        {
            RenderAreaSize = renderAreaSize;
            SourceMapper = sourceMapper;
            _dataMapper = dataMapper;
            AxisOrientation = axisOrientation;
            _displayMargin = displayMargin;
            NormalizedStart = normalizedStart;
            ScaleRefreshRequired = scaleRefreshRequired;
        }

        public Size RenderAreaSize { get; set; }

        public bool IsRenderAreaSizeValid
        {
            get
            {
                // Both dimensions must reach one unit, so a 0.5 by 100 area counts as invalid.
                return this.RenderAreaSize.Width >= 1 && this.RenderAreaSize.Height >= 1;
            }
        }

        public IDataMapper DataMapper
        {
            get
            {
                // Prefers an installed clone and falls back to the constructor mapper when none is
                // set.
                var local = _dataMapperClone;
                return local ?? _dataMapper;
            }
        }

        public ICloneableDataMapper SourceMapper { get; }

        public IDataMapper OriginalDataMapper
        {
            get
            {
                return _dataMapper;
            }
        }

        public IDataMapperClone DataMapperClone
        {
            get
            {
                // When no clone is set, this yields the original mapper only if it implements
                // IDataMapperClone, and null otherwise.
                return _dataMapperClone ??
                    _dataMapper as IDataMapperClone;
            }
            set
            {
                if (!ReferenceEquals(_dataMapperClone, value))
                {
                    _dataMapperClone = value;
                }
            }
        }

        public Nullable<Orientation> AxisOrientation { get; }

        public bool UseBufferForAdjusting
        {
            get
            {
                // True only when a margin was passed to the constructor.
                return _displayMargin != null;
            }
        }

        public Pair<double, double> DisplayMargin
        {
            get
            {
                // A missing margin reads as a default pair rather than null.
                return _displayMargin ?? new Pair<double, double>();
            }
        }

        public object NormalizedStart { get; }

        public bool ScaleRefreshRequired { get; set; }

        public static ProcessingContextTrait Get(TraitSet traits)
        {
            // Invalidated data or no data, going to be removed in another pipeline step.
            if (MathUtility.HasBooleanTrait(traits, BufferExtensions.InvalidData))
            {
                // Callers must handle null here, because buffers flagged as invalid have no
                // context to return.
                return null;
            }

            foreach (var trait in traits.GetTraits(_query))
            {
                // Returns the first match only; a buffer without this trait falls through to the
                // exception.
                return GuardExtensions.AssertType<ProcessingContextTrait>(trait);
            }

            throw ExceptionBuilder.InvalidOperation("Could not retrieve processing context.");
        }

        protected override Trait SliceCore(TraitScope newScope, int offset)
        {
            // Slicing within buffer scope keeps this same instance, and any other scope drops the
            // trait.
            return newScope == TraitScope.BufferScope ? this : null;
        }

        protected override bool LocalEquals(Trait other)
        {
            // Any two instances compare equal locally, so their contents never affect trait
            // equality or hashing.
            return true;
        }

        protected override int GetLocalHashCode()
        {
            return 0;
        }
    }
}
