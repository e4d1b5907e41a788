/*
 * Hands out storage ids from a counter that is advanced under a lock, so concurrent callers each
 * get a distinct id.
 */
using NationalInstruments.Core;

namespace  NationalInstruments.Restricted.DataTypes
{
    /// <summary>
    /// Generates unique AttributeStorageIds.
    /// </summary>
	internal class AttributeStorageIdFactory
	{
		public AttributeStorageId GenerateAttributeStorageId()
		{
			lock(_lock)
			{
				// Incrementing before building the id makes the first id 1 rather than Invalid's
				// 0.
				++_nextAttributeStorageId;
			    return new AttributeStorageId(_nextAttributeStorageId);
			}
		}

	    private uint _nextAttributeStorageId;

		private readonly object _lock = new object();
	}
}
