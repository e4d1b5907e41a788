/*
 * Walks a DOChannelCollection by index, fetching each channel through the collection's indexer as
 * MoveNext advances. It starts before the first element, and once IsInvalid is set, MoveNext and
 * Reset throw.
 */
namespace NationalInstruments.DAQmx
{
	using System;
	using System.Collections;
	
	using NationalInstruments.DAQmx.Internal;

	#region DOChannelCollection

	public partial class DOChannelCollection : MarshalByRefObject, ICollection
	{
		#region Enumerator
		private class DOChannelEnumerator : MarshalByRefObject, IEnumerator
		{
			private int position;
			private DOChannelCollection collection;
			private object current;
			private bool isInvalid;

			internal DOChannelEnumerator(DOChannelCollection collection)
			{
				position = -1;
				this.collection = collection;
				current = null;
				isInvalid = false;
			}

			public virtual object Current
			{
				get
				{
					// -1 is the position both after construction and after Reset. After MoveNext
					// returns false, the position stays put, so Current still returns the last
					// channel; on an empty collection, Current keeps throwing.
					if (position == -1)
					{
						throw ExceptionBuilder.EnumeratorBeforeFirstElementException("Channels");
					}
					return current;
				}
			}

			public virtual bool MoveNext()
			{
				VerifyValid();
				int next = position + 1;
				// Count is read fresh on each call, not stored when the enumerator is created.
				if (next >= collection.Count)
				{
					return false;
				}
				position = next;
				current = collection[position];
				return true;
			}

			public virtual void Reset()
			{
				VerifyValid();
				position = -1;
				current = null;
			}

			internal bool IsInvalid
			{
				get
				{
					return isInvalid;
				}
				set
				{
					isInvalid = value;
				}
			}

			private void VerifyValid()
			{
				if (isInvalid)
				{
					throw ExceptionBuilder.EnumeratorInvalidException(typeof(DOChannel).Name);
				}
			}
		}
		#endregion
	}
	#endregion
}
