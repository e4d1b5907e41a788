/*
 * Adds client-buffer queries to connection handles: ItemCapacity reads or sets the buffer's
 * maximum item count, and ItemCount reads how many items it holds now, each through a native
 * attribute call that throws on a negative status.
 */
namespace NationalInstruments.NetworkVariable.Internal
{
	internal abstract class BufferedHandle : ConnectionHandle
	{
		protected BufferedHandle()
		{
		}
		public int ItemCapacity
		{
			get
			{
				int capacity = 0;
				ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVGetClientBufferMaxItems(this, ConnectionAttribute.ClientBufferMaximumItems, ref capacity));
				return capacity;
			}
			set
			{
				int[] id = new int[] {value};
				ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVSetClientBufferMaxItems(this, ConnectionAttribute.ClientBufferMaximumItems, id));
			}
		}

		public int ItemCount
		{
			get
			{
				int items = 0;
				ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVGetClientNumberOfItems(this, ConnectionAttribute.ClientBufferNumberOfItems, ref items));
				return items;
			}
		}
	}
}
