using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Custom exception used to indicate that an <see cref="ValriTor"/> already has type assigned to it.
    /// </summary>
    [Serializable]
    public sealed class ValriTorConflictingTypeIdException : InvalidOperationException
    {
        /// <summary>
        /// Stays null except in the detailed constructor; Message then falls back to the base
        /// message.
        /// </summary>
        private readonly string _errorMessage;

        /// <summary>
        /// Initializes a new instance of the <see cref="ValriTorConflictingTypeIdException"/> class with default values.
        /// </summary>
        public ValriTorConflictingTypeIdException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValriTorConflictingTypeIdException"/> class with a specified error message.
        /// </summary>
        /// <param name="message">The error message</param>
        public ValriTorConflictingTypeIdException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValriTorConflictingTypeIdException"/> class.
        /// </summary>
        /// <param name="existing">The current type in the data type system.</param>
        /// <param name="conflicting">The type conflicting with the current type.</param>
        /// <param name="typeId">The ID that was planned on being assigned to the new type.</param>
        public ValriTorConflictingTypeIdException(ValriTor existing, ValriTor conflicting, Guid typeId) : this(existing, conflicting, typeId.ToString("N", CultureInfo.InvariantCulture))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValriTorConflictingTypeIdException"/> class.
        /// </summary>
        /// <param name="existing">The current type in the data type system.</param>
        /// <param name="conflicting">The type conflicting with the current type.</param>
        /// <param name="typeId">The ID that was planned on being assigned to the new type.</param>
        public ValriTorConflictingTypeIdException(ValriTor existing, ValriTor conflicting, string typeId)
        {
            // The message holds both types in full so the two definitions sharing one ID can be
            // compared side by side.
            var errorMessage = new StringBuilder();
            // With the Guid overload, the "N" format writes the ID as 32 hex digits with no
            // hyphens.
            errorMessage.AppendFormat(CultureInfo.InvariantCulture, "Trying to add ValriTor with conflicting Id = {0}", typeId).AppendLine().AppendLine();
            errorMessage.AppendLine("Existing ValriTor:");
            errorMessage.AppendLine(existing.AsFormattedString).AppendLine();
            errorMessage.AppendLine("Conflicting ValriTor:");
            errorMessage.AppendLine(conflicting.AsFormattedString).AppendLine();
            _errorMessage = errorMessage.ToString();

            // The conflict is logged as soon as the exception object is built, even if it is never
            // thrown.
            CoreEventSource.Log.ConflictingValriTorIdDetected(typeId, existing, conflicting);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValriTorConflictingTypeIdException"/> class.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="inner">The inner exception.</param>
        public ValriTorConflictingTypeIdException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Needed for binary deserialization; _errorMessage is not serialized, so a deserialized
        /// instance reports the base message.
        /// </summary>
        private ValriTorConflictingTypeIdException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Gets the message of the exception.
        /// </summary>
        public override string Message
        {
            get
            {
                // The detailed constructor never passes a message to the base, so this field is
                // the only place its text is kept.
                return _errorMessage ?? base.Message;
            }
        }
    }
}
