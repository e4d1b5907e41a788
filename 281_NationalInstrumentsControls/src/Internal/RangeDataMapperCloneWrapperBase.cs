/*
 * Exposes the IRangeDataMapper members by forwarding each one to the data mapper held by the base
 * clone wrapper, with no logic of its own. Every member goes through RangeDataMapper, which
 * type-asserts that mapper, so the setters change the wrapped mapper's state directly.
 */
using NationalInstruments.Controls.Data;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    // This is an abstract class extracted for testing.
    internal abstract class RangeDataMapperCloneWrapperBase<TData, TState> : DataMapperCloneWrapperBase<TData, TState>, IRangeDataMapper<TData>

        // ReSharper disable once EmptyConstructor
        where TState : struct
    {

#pragma warning disable 1591
        /// <summary>
        /// Requires an IRangeDataMapper and a parent of this same wrapper type, and passes both
        /// unchanged to the base.
        /// </summary>
        protected RangeDataMapperCloneWrapperBase(IRangeDataMapper<TData> dataMapper, RangeDataMapperCloneWrapperBase<TData, TState> parent)
            : base(dataMapper, parent)
        {
        }
#pragma warning restore 1591

        /// <summary>
        /// Type-asserts the base's DataMapper on every access. The constructor accepts only an
        /// IRangeDataMapper, so the assertion holds for a mapper supplied there.
        /// </summary>
        private IRangeDataMapper<TData> RangeDataMapper
        {
            get { return DataMapper.AssertType<IRangeDataMapper<TData>>(); }
        }

        public bool IsInverted
        {
            get
            {
                return RangeDataMapper.IsInverted;
            }
            set
            {
                RangeDataMapper.IsInverted = value;
            }
        }

        public Range<TData> Range
        {
            get
            {
                return RangeDataMapper.Range;
            }
            set
            {
                RangeDataMapper.Range = value;
            }
        }

        public RangeAdjuster RangeAdjuster
        {
            get
            {
                return RangeDataMapper.RangeAdjuster;
            }
            set
            {
                RangeDataMapper.RangeAdjuster = value;
            }
        }

        public bool CanAcceptRange(Range<TData> range)
        {
            return RangeDataMapper.CanAcceptRange(range);
        }

        /// <summary>
        /// Both acceptance and coercion are decided entirely by the wrapped mapper.
        /// </summary>
        public Range<TData> CoerceRange(Range<TData> range)
        {
            return RangeDataMapper.CoerceRange(range);
        }

        public IRangeDataMapperCalculator<TData> GetMapperCalculator()
        {
            return RangeDataMapper.GetMapperCalculator();
        }

        /// <summary>
        /// This is the explicit non-generic interface member, and it returns the wrapped mapper's
        /// untyped range.
        /// </summary>
        Primitives.IRange IRangeDataMapper.GetRange()
        {
            return RangeDataMapper.GetRange();
        }
    }
}
