using System;

using System.Collections;

using NationalInstruments.Restricted;
using NationalInstruments.DAQmx.Internal;

namespace NationalInstruments.DAQmx
{
    /// <summary>
    /// Represents a collection of <see cref="AOChannel"/> objects in a
    /// <see cref="Task"/>.
    /// </summary>
    public partial class AOChannelCollection : MarshalByRefObject, ICollection
    {
        #region AOChannelEnumerator class

        /// <summary>
        /// Provides the ability to iterate through AO channel object
        /// collection.
        /// </summary>
        private class AOChannelEnumerator : MarshalByRefObject, IEnumerator
        {
            /// <summary>
            /// Initializes an instance of an AOChannelEnumerator object.
            /// </summary>
            internal AOChannelEnumerator(AOChannelCollection channels)
            {
                // An index of -1 means the enumerator sits before the first channel; Current
                // throws until MoveNext has succeeded.
                index = -1;
                collection = channels;
                current = null;
                isInvalid = false;
            }

            /// <summary>
            /// Gets the current channel in the collection.
            /// </summary>
            /// <value>Object.</value>
            public virtual object Current
            {
                get
                {
                    // The check is on index, not on current, because Reset puts both back to their
                    // start values.
                    if (index == -1)
                        throw ExceptionBuilder.EnumeratorBeforeFirstElementException("Channels");
        
                    return current;
                }
            }
      
            /// <summary>
            /// Advances the enumerator to the next channel of the collection.
            /// </summary>
            /// <returns>Returns true if the enumerator is successfully
            /// advanced to the next channel; false if the enumerator has
            /// passed the end of the collection.</returns>
            public virtual bool MoveNext()
            {
                // Once the enumerator is marked invalid, MoveNext and Reset throw, but Current
                // still returns the last channel read.
                HandleEnumeratorInvalid();
    
                // Count is read again on every step, so a collection that shrinks ends the loop
                // early. For example, with Count 3 and index 2, nextIndex is 3 and MoveNext
                // returns false.
                long nextIndex = index + 1;
                if (nextIndex >= collection.Count)
                    return false;
    
                index = nextIndex;
                // The channel is cached, so later reads of Current do not look it up in the
                // collection again.
                current = collection[index];
    
                return true;
            }
    
            /// <summary>
            /// Sets the enumerator to its initial position, which is before
            /// the first element in the collection.
            /// </summary>
            public virtual void Reset()
            {
                HandleEnumeratorInvalid();

                // Reset leaves the invalid flag as it is, so it cannot be used to recover an
                // invalidated enumerator.
                index = -1;
                current = null;
            }

            /// <summary>
            /// Gets a value indicating whether this collection is invalid.
            /// </summary>
            /// <value>True to set the collection as invalid; false
            /// otherwise.</value>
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

           private void HandleEnumeratorInvalid()
            {
                // Shared guard for MoveNext and Reset; the exception names the channel type.
                if (isInvalid)
                    throw ExceptionBuilder.EnumeratorInvalidException(typeof(AOChannel).Name);
            }

            private long index;
            private AOChannelCollection collection;
            private AOChannel current;
            private bool isInvalid;
        }

        #endregion

    }
}
