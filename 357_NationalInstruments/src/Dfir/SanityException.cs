using System;
using System.Runtime.Serialization;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// DataFlowIntermediateRepresentation sanity exception
    /// </summary>
    [Serializable]
    public class SanityException : Exception
    {
        /// <summary>
        /// Empty constructor for SanityException
        /// </summary>
        public SanityException()
        {
        }

        /// <summary>
        /// Parameterized constructor for SanityException
        /// </summary>
        /// <param name="message">message</param>
        public SanityException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Parameterized constructor for SanityException
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="inner">exception</param>
        public SanityException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Context members to SanityException
        /// </summary>
        public string? Context { get; set; }

        /// <summary>
        /// Serialization constructor
        /// </summary>
        /// <param name="info">serialization info object</param>
        /// <param name="context">streaming context object</param>
        protected SanityException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reads Context back under the same key that GetObjectData writes; the two names must
            // match.
            Context = info.GetValue("Context", typeof(string)) as string;
        }

        /// <summary>
        /// Persist this instance information.
        /// </summary>
        /// <param name="info">serialization info object</param>
        /// <param name="context">streaming context object</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // Context is stored after the base data, under the key the serialization constructor
            // reads.
            info.AddValue("Context", Context);
        }
    }
}
