/*
 * Wraps a range data mapper so a clone can stand in for it, passing range, inversion, adjuster and
 * coercion calls straight through to the wrapped mapper. A value-type state snapshot records what
 * was last applied, and subclasses define how state is read, applied, cloned and updated. A
 * wrapper built from a parent starts from the parent's recorded state; a root wrapper records the
 * state it reads at construction.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Internal
{
    internal abstract class CloneWrapperBase<TData, TState> : DataMapperProxyBase<TData>, IRangeDataMapper<TData>, IDataMapperClone
        where TState : struct
    {
        private readonly IRangeDataMapper<TData> _dataMapper;
        private TState _lastUpdateState;
        public abstract IDataMapperClone CreateClone();
        public abstract bool CanUpdate(IDataMapper target);
        public abstract void Update(IDataMapper target, bool reset);
        public abstract TState GetCurrentState();
        protected abstract void UpdateFromState(TState state);

        protected CloneWrapperBase(IRangeDataMapper<TData> dataMapper, CloneWrapperBase<TData, TState> parent)
        {
            _dataMapper = dataMapper;
            // For a root wrapper, GetCurrentState runs here, before the derived constructor's
            // body.
            _lastUpdateState = parent == null ? GetCurrentState() : parent.LastUpdateState;
        }

        public TState LastUpdateState
        {
            get
            {
                return _lastUpdateState;
            }
            set
            {
                // Assigning an equal state does nothing. The field changes only after
                // UpdateFromState returns, so if that call throws, the old state remains.
                if (!EqualityComparer<TState>.Default.Equals(value, _lastUpdateState))
                {
                    UpdateFromState(value);
                    _lastUpdateState = value;
                }
            }
        }

        public object Tag { get; set; }


        public bool HasPendingChanges
        {
            get
            {
                TState state = GetCurrentState();
                // True when the state read now differs from the last recorded one; setting
                // LastUpdateState to the current state clears it.
                return !System.Collections.Generic.EqualityComparer<TState>.Default.Equals(LastUpdateState, state);
            }
        }

        public override string ToString()
        {
            // A null wrapped mapper yields just "Cloned", because string concatenation treats null
            // as empty.
            string result = "Cloned" + _dataMapper;
            return result;
        }

        public override IDataMapper<TData> DataMapper
        {
            get { return _dataMapper; }
        }

        public bool IsInverted
        {
            get { return _dataMapper.IsInverted; }

            set { _dataMapper.IsInverted = value; }
        }

        public Range<TData> Range
        {
            get { return _dataMapper.Range; }

            set { _dataMapper.Range = value; }
        }

        public RangeAdjuster RangeAdjuster
        {
            get { return _dataMapper.RangeAdjuster; }

            set { _dataMapper.RangeAdjuster = value; }
        }

        public bool CanAcceptRange(Range<TData> range)
        {
            return _dataMapper.CanAcceptRange(range);
        }

        public Range<TData> CoerceRange(Range<TData> range)
        {
            return _dataMapper.CoerceRange(range);
        }

        IRange IRangeDataMapper.GetRange()
        {
            return _dataMapper.GetRange();
        }
    }
}
