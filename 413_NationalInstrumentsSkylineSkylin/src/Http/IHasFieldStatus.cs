using System.Collections.Generic;

namespace NationalInstruments.Skyline.SkylineUtilities.Http
{
    /// <summary>
    /// Enumerates the different status of a JSON field.
    /// </summary>
    public enum FieldDeserializationStatus
    {
        /// <summary>
        /// The field has a value.
        /// </summary>
        HasValue,

        /// <summary>
        /// The field was not serialized in the JSON.
        /// </summary>
        WasNotPresent,

        /// <summary>
        /// The field was explicitly set to null during deserialization.
        /// </summary>
        WasSetToNull
    }

    /// <summary>
    /// Interface for JSON serializable classes that need to determine field status.
    /// </summary>
    public interface IHasFieldStatus
    {
        /// <summary>
        /// Gets or sets a <see cref="Dictionary{TKey, TValue}"/> of field names to <see cref="FieldDeserializationStatus"/>.
        /// </summary>
        Dictionary<string, FieldDeserializationStatus> FieldStatus { get; set; }
    }
}
