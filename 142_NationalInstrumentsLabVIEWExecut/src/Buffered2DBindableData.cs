using System;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;

namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    /// <summary>
    /// Double-buffers a 2D history: diagram writes go to _diagramBuffer, and ShouldUpdateBinding
    /// publishes them into _propertyValue for binding.
    /// </summary>
    public class Buffered2DBindableData<T> : IBindableData
    {
        private HistoryBuffer2D<T> _diagramBuffer;
        private bool _dirty;
        private HistoryBuffer2D<T> _propertyValue;
        private bool _propertyRead;

        public Buffered2DBindableData(Int32 capacity)
        {
            _diagramBuffer = new HistoryBuffer2D<T>(capacity);
            _propertyValue = new HistoryBuffer2D<T>(capacity);
            _propertyRead = false;
        }

        /// <summary>
        /// Name of the bindable data
        /// </summary>
        public String Name
        {
            get;
            set;
        }

        /// <summary>
        /// This method will attempt to update the dependency property value from the diagram.
        /// </summary>
        /// <returns>True if the value was changed, false if the property value was not changed</returns>
        public Boolean ShouldUpdateBinding()
        {
            if(_dirty)
            {
                // Once the property buffer has been read, a binding may still hold it, so a fresh
                // buffer is made rather than overwriting the shared one.
                if(_propertyRead) //Copy cannot change history
                {                    
                    _propertyValue = HistoryBuffer2D<T>.CloneVerifiers(_propertyValue);
                }
                _dirty = false;
               // Copy into the property buffer in place; either it was just replaced or nobody has
               // read it since the last update.
               _propertyValue.UpdateFrom(_diagramBuffer);  // No component will have a reference to the previous property value, so update in-place
                _propertyRead = false;
                return true;
            }

            return false;
        }

        public I2DHistoryBuffer<T> PropertyValue
        {
            get
            {
                _propertyRead = true;
                return _propertyValue;
            }
            set
            {
                // After a read, the old buffer may be shared, so writing into it would change what
                // a reader already holds.
                if (_propertyRead)    //We don't know if the value was copied, so we have to allocate a new buffer. 
                {
                    _propertyValue = new HistoryBuffer2D<T>(_diagramBuffer.Capacity);
                }
                // Both buffers get the same data so later appends and the next publish start from
                // this value.
                _diagramBuffer.UpdateFrom(value);
                _propertyValue.UpdateFrom(value);
                _dirty = true;
                _propertyRead = false;
            }
        }
        
        public T[] Diagram1DRead()
        {
            // Destructive read, not used in LabVIEW NXG VIs
            return null;
        }

        public T[,] Diagram2DRead()
        {
            // Destructive read, not used in LabVIEW NXG VIs
            return null;
        }

        public void Diagram1DWrite(T[] value)
        {
            // Appends only mark dirty; the property side sees the data at the next
            // ShouldUpdateBinding.
            _diagramBuffer.Append1D(value);
            _dirty = true;
        }

        public void Diagram2DWrite(T[,] value)
        {
            _diagramBuffer.Append(value);
            _dirty = true;
        }

    }
}
