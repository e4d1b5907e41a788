using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Handles buffer size property notifications for data items
    /// </summary>
    public class DataItemBufferSizeProvider : IBufferSizeProvider
    {
        private readonly DataItem _dataItem;

        /// <summary>
        /// Constructs a new instance of the <see cref="DataItemBufferSizeProvider"/> class
        /// </summary>
        /// <param name="dataItem">The data item that is the source of the notifications</param>
        public DataItemBufferSizeProvider(DataItem dataItem)
        {
            _dataItem = dataItem;
        }

        /// <summary>
        /// Gets or sets the buffer size of this data item
        /// </summary>
        public int BufferSize
        {
            // Reads and writes go straight to the data item; this provider keeps no state of its
            // own.
            get { return _dataItem.BufferSize; }
            set { _dataItem.BufferSize = value; }
        }

        /// <summary>
        /// Registers for synchronous change notifications on the buffer size property
        /// </summary>
        /// <param name="observer">The observer to forward notifications to</param>
        public void RegisterForBufferSizeChanges(IModelObserver observer)
        {
            // The observer is registered on the data item itself, so it hears about all of that
            // item's property changes, not only the buffer size.
            _dataItem.TransactionManager.NotificationManager.AddObserver(_dataItem, observer);
        }
    }
}
