using System;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Thrown by a walker over a type when it meets a kind of type it has no handling for, such as a function
    /// type when a value of the type is wanted.
    /// </summary>
    [Serializable]
    public class VisitedValriTorNotSupportedException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VisitedValriTorNotSupportedException"/> class.
        /// </summary>
        /// <param name="type">The type that is not supported.</param>
        public VisitedValriTorNotSupportedException(ValriTor type)
            : base("Type is not supported: " + (type.IsUnset() ? "unset" : type.AsFormattedStringSingleLine))
        {
        }
    }
}
