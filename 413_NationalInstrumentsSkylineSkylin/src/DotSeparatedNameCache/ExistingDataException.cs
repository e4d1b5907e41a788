/*
 * Signals that a name being stored already holds data while overwriting was not allowed, which is
 * when DsnCache.StoreNameWithData throws it.
 */
using System;
using System.Runtime.Serialization;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.Skyline.SkylineUtilities.DotSeparatedNameCache
{
    /// <exclude />
    [Serializable]
    public class ExistingDataException : SkylineException
    {
        public ExistingDataException()
        {
        }

        public ExistingDataException(string message)
            : base(message)
        {
        }

        public ExistingDataException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Lets the exception be rebuilt from serialized state, as Serializable types need.
        /// </summary>
        protected ExistingDataException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
