/*
 * Base proxy that stands in for a typed data mapper. Every IDataMapper member is forwarded to the
 * DataMapper a subclass supplies, reached through Value. Updates go from the nongeneric Update to
 * the typed Update, which checks CanUpdate before calling UpdateCore. By default CanUpdate is
 * false and UpdateCore throws NotSupported, so a subclass that accepts updates overrides both.
 * DataMapperChanged is raised from outside through OnDataMapperChanged or RaiseDataMapperChanged.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    internal abstract class DataMapperProxyBase<TData> : IDataMapperProxy<TData>
    {
        #region Proxy Methods

        public abstract IDataMapper<TData> DataMapper { get; }
        public event EventHandler<DataMapperChangedEventArgs> DataMapperChanged;
        public virtual bool CanUpdate => false;

        public IDataMapper<TData> Value => DataMapper;
        IDataMapper IProxy<IDataMapper>.Value => DataMapper;

        public void Update(IDataMapper<TData> value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(value, nameof(value)));
            // With the default CanUpdate of false, every update stops at this check before
            // UpdateCore runs.
            DalneLix.GuardCondition(CanUpdate, "The proxy does not support updates to DataMapper.");
            UpdateCore(value);
        }

        protected virtual void UpdateCore(IDataMapper<TData> value)
        {
            throw ExceptionBuilderBase.NotSupported("The proxy does not support updates to DataMapper.");
        }

        void IProxy<IDataMapper>.Update(IDataMapper value)
        {
            // The argument is checked as an IDataMapper of TData and passed to the typed Update,
            // so the same CanUpdate check applies.
            var dataMapper = DalneLix.NotNull(DalneLix.GuardParam(value, nameof(value))).Is<IDataMapper<TData>>().Value;
            Update(dataMapper);
        }

        public override string ToString()
        {
            return "Proxy" + Value;
        }

        public void OnDataMapperChanged(DataMapperChangedEventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, nameof(e)));
            RaiseDataMapperChanged(e);
        }

        [SuppressMessage("Microsoft.Design", "CA1030:Consider making 'RaiseDataMapperChanged' an event.", Justification = "Enables external callers to raise event.")]
        internal void RaiseDataMapperChanged(DataMapperChangedEventArgs e)
        {
            // CompareExchange with null and null reads the delegate field atomically without
            // changing it. The local copy cannot turn null between the check and the call, though
            // a handler removed after this read may still run once.
            EventHandler<DataMapperChangedEventArgs> handler =
                Interlocked.CompareExchange(ref DataMapperChanged, null, null);
            if (handler != null)
            {
                handler.Invoke(this, e);
            }
        }

        #endregion

        #region IDataMapper<TData> Facade

        /// <summary>
        /// Reported from TData itself, without reading Value.
        /// </summary>
        public Type DataType => typeof(TData);

        /// <summary>
        /// Each facade member reads Value on every call, so a changed DataMapper redirects all
        /// later calls.
        /// </summary>
        public void Transform(double panFactor, double zoomFactor)
        {
            Value.Transform(panFactor, zoomFactor);
        }

        public void Restore(object restoreState)
        {
            Value.Restore(restoreState);
        }

        public IDataTypeDescriptor<TData> Descriptor => Value.Descriptor;

        public bool Contains(TData value)
        {
            return Value.Contains(value);
        }
        
        
        public bool Overlaps(BufferCollection<TData> data)
        {
            return Value.Overlaps(data);
        }
        
        
        public void AdjustRange(BufferCollection<TData> data, double minimumMargin, double maximumMargin)
        {
            Value.AdjustRange(data, minimumMargin, maximumMargin);
        }

        public Buffer<double> Map(Buffer<TData> values)
        {
            return Value.Map(values);
        }
        
        
        public double Map(TData value)
        {
            return Value.Map(value);
        }

        public Buffer<TData> InverseMap(Buffer<double> relativeValues, Unit unit)
        {
            return Value.InverseMap(relativeValues, unit);
        }
        
        
        public bool TryInverseMap(double relativeValue, out TData value)
        {
            return Value.TryInverseMap(relativeValue, out value);
        }

        #endregion
    }
}
