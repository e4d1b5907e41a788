/*
 * Wraps a typed data mapper as a clone that keeps a snapshot of its state (TState) from the last
 * update. HasPendingChanges compares that snapshot with what GetCurrentState reports now.
 * Assigning LastUpdateState pushes a new snapshot into the mapper through UpdateFromState, but
 * only when it differs from the stored one. Derived classes supply the state capture, restore and
 * cloning logic.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Data;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.Controls.Internal
{
    internal abstract class DataMapperCloneWrapperBase<TData, TState> : DataMapperProxyBase<TData>, IDataMapperClone where TState : struct
    {
        TState _lastUpdateState;

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification="Necessary for correct behavior of internal helper class.")]
        protected DataMapperCloneWrapperBase(IDataMapper<TData> dataMapper, DataMapperCloneWrapperBase<TData, TState> parent)
        {
            DataMapper = dataMapper;
            // A child clone starts from its parent's snapshot, so its pending changes are measured
            // against the same baseline. With no parent, the mapper's present state is the
            // baseline. GetCurrentState runs here, before any derived constructor body.
            _lastUpdateState = (parent != null) ? parent.LastUpdateState : GetCurrentState();
        }

        public override IDataMapper<TData> DataMapper { get; }

        public bool HasPendingChanges
        {
            get
            {
                TState lastState = GetCurrentState();
                return !EqualityComparer<TState>.Default.Equals(LastUpdateState, lastState);
            }
        }

        public TState LastUpdateState
        {
            get { return _lastUpdateState; }
            set
            {
                // Equal states skip UpdateFromState, so assigning the same snapshot again does
                // nothing.
                if (!EqualityComparer<TState>.Default.Equals(value, _lastUpdateState))
                {
                    UpdateFromState(value);
                    // The snapshot is stored only after UpdateFromState returns, so if that call
                    // throws, the old snapshot is kept.
                    _lastUpdateState = value;
                }
            }
        }

        public object Tag { get; set; }

        public abstract IDataMapperClone CreateClone();

        public abstract bool CanUpdate(IDataMapper target);

        public abstract void Update(IDataMapper target, bool reset);

        public abstract TState GetCurrentState();

        protected abstract void UpdateFromState(TState state);

        public override string ToString()
        {
            return "Cloned" + DataMapper;
        }
    }
}
