using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using System;

namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    /// <summary>
    /// Binds chart history: the diagram appends to its own buffer, and the property buffer is
    /// refreshed from it on each binding pass.
    /// </summary>
    public class BufferedBindableData<T> : IBindableData
    {
        private HistoryBuffer<T> _diagramBuffer;
        private bool _dirty = false;
        private HistoryBuffer<T> _propertyValue;
        private bool _propertyRead = false;

        public BufferedBindableData(int capacity)
        {
            _diagramBuffer = new HistoryBuffer<T>(capacity);
            _propertyValue = new HistoryBuffer<T>(capacity);
            _propertyRead = false;
        }

        public string Name { get; set; }

        public bool ShouldUpdateBinding()
        {
            if (_dirty)
            {
                if (_propertyRead) //if the propertyvalue was pulled off a property node
                {
                    //Clone the verifiers of the old buffer, we don't want the application to see the old
                    //verifiers, but we want to make the old data appear to exist in the newly allocated history buffer.
                    _propertyValue = HistoryBuffer<T>.CloneVerifiers(_propertyValue);
                }
                _dirty = false;
                _propertyValue.UpdateFrom(_diagramBuffer);
                _propertyRead = false;
                return true;
            }
            else
            {
                return false;
            }
        }

        public IHistoryBuffer<T> PropertyValue
        {
            get
            {
                _propertyRead = true;//so we know if we're dirty we need a clean copy
                return _propertyValue;
            }
            set
            {
                if (_propertyRead)
                {
                    //if we've read propertyvalue, we've handed out a lasthistorybuffer2d, now we need a new one, since that one is out in the wild.
                    _propertyValue = new HistoryBuffer<T>(_diagramBuffer.Capacity);
                }
                // Both buffers take the assigned history, so the diagram and the view stay in
                // step.
                _diagramBuffer.UpdateFrom(value);
                _propertyValue.UpdateFrom(value);
                _dirty = true;
                _propertyRead = false; //getting new propertyvalue will need a clean asset, since this value came direct from
                //the property node, and isn't connected to anything.
            }
        }

        public T DiagramRead()
        {
            if (_diagramBuffer.TotalCount == 0)
            {
                return default(T);
            }
            else
            {
                // The newest sample is the last logical index, Count - 1.
                return _diagramBuffer[Math.Min(_diagramBuffer.TotalCount, _diagramBuffer.Capacity) - 1];
            }
        }

        public T[] DiagramArrayRead()
        {
            return null;
        }

        public void DiagramWrite(T value)
        {
            _diagramBuffer.Append(value);
            _dirty = true;
        }

        public void DiagramArrayWrite(T[] value)
        {
            _diagramBuffer.Append(value);
            _dirty = true;
        }
    }
}
