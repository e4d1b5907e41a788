/*
 * Base for bindable data whose values are assigned through a subclass's AssignmentHelper under
 * locks, using a dirty bitmask instead of a single flag. Writes set every bit. ShouldUpdateBinding
 * consumes the BindingMask bit and copies the diagram value into the property value, while each
 * diagram reader passes its own mask to consume its own bits. Where both locks are taken, the
 * property lock always comes before the diagram lock.
 */
namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    public abstract class NonAtomicBindableData<T> : IBindableData
    {
        /// <summary>
        /// Bit 0 of _dirty belongs to the binding; the other bits are left to DiagramRead callers.
        /// </summary>
        protected const uint BindingMask = 1;
        object _diagramLock, _propertyLock;
        T _diagramValue, _propertyValue;
        uint _dirty;

        public string Name { get; set; }

        protected abstract void AssignmentHelper(ref T destination, T source);

        public bool ShouldUpdateBinding()
        {
            if ((_dirty & BindingMask) == 0)
            {
                //not dirty, nothing to do
                return false;
            }
            lock (_propertyLock)
            {
                lock (_diagramLock)
                {
                    AssignmentHelper(ref _propertyValue, _diagramValue);
                    _dirty &= ~BindingMask;
                }
            }
            return true;
        }

        protected NonAtomicBindableData()
        {
            _diagramLock = new object();
            _propertyLock = new object();
            
        }

        public T PropertyValue
        {
            get
            {
                // A null property value returns default without taking the lock or calling
                // AssignmentHelper.
                if (_propertyValue == null)
                {
                    return default(T);
                }
                lock (_propertyLock)
                {
                    T temp = default(T);
                    AssignmentHelper(ref temp, _propertyValue);
                    return temp;
                }
            }
            set
            {
                lock (_propertyLock)
                {
                    // Assign the property value and the value the diagram will read. Needs to be done for both
                    // buffered binding and continuous assigned bindings. A buffered binding needs the diagram value and
                    // the property value to be dirty in order to fire an event.
                    lock(_diagramLock)
                    {
                        AssignmentHelper(ref _diagramValue, value);
                        AssignmentHelper(ref _propertyValue, value);
                        // Setting all bits makes the binding and every diagram reader see the new
                        // value as changed.
                        _dirty = uint.MaxValue;
                    }
                }
            }
        }

        public void DiagramWrite(T value)
        {
            lock (_diagramLock) 
            {
                AssignmentHelper(ref _diagramValue, value);
                _dirty = uint.MaxValue;
            }
        }

        public void DiagramRead(ref T value, uint dirtyMask)
        {
            // A mask of zero reads unconditionally. Otherwise, value keeps whatever the caller
            // passed unless a bit in the mask is set. For example, after a write, a read with mask
            // 2 clears bit 1 and copies the value; a second read with mask 2 leaves value
            // untouched.
            if ((_dirty & dirtyMask) != 0 || dirtyMask == 0)
            {
                if (_diagramValue == null)
                {
                    value = default(T);
                    return;
                }
                lock (_diagramLock)
                {
                    _dirty &= ~dirtyMask;
                    AssignmentHelper(ref value, _diagramValue);
                }
            }
        }

        public T DiagramReadAlways()
        {
            T value = default(T);
            DiagramRead(ref value, 0); 
            return value;
        }
    }
}
