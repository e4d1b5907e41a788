/*
 * Boolean bindable data with latch behaviour: a diagram read returns the current value and resets
 * it to the default in one atomic exchange. Values are stored as ints so Interlocked.Exchange can
 * operate on them.
 */
using System.Threading;

namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    public class LatchedBindableData : IBindableData
    {
        int _diagramValue, _propertyValue, _defaultValue;
        bool _dirty = false;
        public LatchedBindableData(bool defaultValue)
        {
            _defaultValue = defaultValue ? 1 : 0;
            _diagramValue = _defaultValue;
            _propertyValue = _defaultValue;
        }

        public string Name { get; set; }

        public bool ShouldUpdateBinding()
        {
            if (!_dirty)
            {
                _dirty = _propertyValue != _diagramValue;
            }
            if (_dirty)
            {
                _dirty = false;
                Thread.MemoryBarrier();
                _propertyValue = _diagramValue;
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool PropertyValue
        {
            get
            {
                return _propertyValue != 0;
            }
            set
            {
                _diagramValue = value ? 1 : 0;
                _propertyValue = _diagramValue;
                Thread.MemoryBarrier();
                _dirty = true;
            }
        }

        public bool DiagramRead()
        {
            // For example, with a default of false, a property set to true is read as true once.
            // The next read returns false unless the property is set again.
            return Interlocked.Exchange(ref _diagramValue, _defaultValue) != 0;
        }
    }
}
