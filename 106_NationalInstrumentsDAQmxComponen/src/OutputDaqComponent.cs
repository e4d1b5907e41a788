/*
 * Adds a writer to the base that owns the task. The writer is created on first use of Writer by
 * the subclass's CreateWriter, and a null result throws. Callback synchronization on the writer is
 * turned off once, when it is created.
 */
using System.ComponentModel;

namespace NationalInstruments.DAQmx.ComponentModel
{
    [ToolboxItemAttribute(false)]
    public abstract class OutputDaqComponent<TWriter, TData> : DaqComponent
        where TWriter : class, NationalInstruments.ISupportSynchronizationContext
    {
        private TWriter _writer;

        protected OutputDaqComponent()
        {
            _writer = default(TWriter);
        }

        /// <summary>
        /// Tests the field without creating the writer.
        /// </summary>
        protected bool IsWriterCreated
        {
            get
            {
                return (_writer != null);
            }
        }

        protected TWriter Writer
        {
            get
            {
                if (!IsWriterCreated)
                {
                    _writer = CreateWriter();
                    if (_writer == null)
                    {
                        throw Internal.ExceptionBuilder.CreateWriterMustReturnValidWriter();
                    }
                    _writer.SynchronizeCallbacks = false;
                }
                return _writer;
            }
        }

        protected abstract TWriter CreateWriter();
    }
}
