/*
 * Adds a reader to the base that owns the task. The reader is created on first use of Reader by
 * the subclass's CreateReader, and a null result throws. Callback synchronization on the reader is
 * turned off once, when it is created.
 */
using System.ComponentModel;

namespace NationalInstruments.DAQmx.ComponentModel
{
    [ToolboxItemAttribute(false)]
    public abstract class InputDaqComponent<TReader, TData> : DaqComponent
        where TReader : class, NationalInstruments.ISupportSynchronizationContext
    {
        private TReader _reader;

        protected InputDaqComponent()
        {
            _reader = default(TReader);
        }

        /// <summary>
        /// Tests the field without creating the reader.
        /// </summary>
        protected bool IsReaderCreated
        {
            get
            {
                return (_reader != null);
            }
        }

        protected TReader Reader
        {
            get
            {
                if (!IsReaderCreated)
                {
                    _reader = CreateReader();
                    if (_reader == null)
                    {
                        throw Internal.ExceptionBuilder.CreateReaderMustReturnValidReader();
                    }
                    _reader.SynchronizeCallbacks = false;
                }
                return _reader;
            }
        }

        protected abstract TReader CreateReader();
    }
}
