/*
 * Bindable data that keeps a diagram value and a property value without locks, ordering stores
 * around a dirty flag with memory barriers. ShouldUpdateBinding marks the data dirty when the
 * comparer finds the two values differ. It then copies the diagram value into the property value
 * and reports true.
 */
using System.Collections.Generic;
using System.Threading;

namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    public class AtomicBindableData<T> : IBindableData
    {
        T _diagramValue, _propertyValue;
        IEqualityComparer<T> _equalityComparer;
        bool _dirty = false;

        public AtomicBindableData(IEqualityComparer<T> equalityComparer)
        {
            _equalityComparer = equalityComparer;
        }

        public string Name { get; set; }

        public bool ShouldUpdateBinding()
        {
            if (!_dirty)
            {
                // A flag already set by the PropertyValue setter stays set even when the values
                // compare equal, so a property write is still published.
                _dirty = !_equalityComparer.Equals(_propertyValue, _diagramValue);
            }
            if (_dirty)
            {
                _dirty = false;
                // The flag is cleared before the copy. A setter that runs later sets it again, and
                // the next check sees that change rather than losing it.
                Thread.MemoryBarrier();
                _propertyValue = _diagramValue;
                return true;
            }
            else
            {
                return false;
            }
        }

        public T PropertyValue
        {
            get
            {
                return _propertyValue;
            }
            set
            {
                _diagramValue = value;
                _propertyValue = value;
                // The barrier places both value stores ahead of the dirty flag, so a thread that
                // sees the flag set also sees the new values.
                Thread.MemoryBarrier();
                _dirty = true;
            }
        }

        public T DiagramValue
        {
            get
            {
                return _diagramValue;
            }
            set
            {
                _diagramValue = value;
            }
        }
    }
}
