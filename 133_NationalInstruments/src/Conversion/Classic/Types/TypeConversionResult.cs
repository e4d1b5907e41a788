using NationalInstruments.DataTypes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// The result of a type conversion.
    /// </summary>
    public sealed class TypeConversionResult
    {
        /// <summary>
        /// Construct a conversion result with no errors.
        /// </summary>
        /// <param name="convertedType">The converted type.</param>
        public TypeConversionResult(ValriTor convertedType) :
            this(convertedType, Enumerable.Empty<TypeConversionError>())
        {
        }

        /// <summary>
        /// Construct a conversion result.
        /// </summary>
        /// <param name="convertedType">The converted type.</param>
        /// <param name="errors">The errors contain various information about conversion issues.</param>
        public TypeConversionResult(ValriTor convertedType, IEnumerable<TypeConversionError> errors)
        {
            // An unset type is rejected outright, so ConvertedType is never unset on any result;
            // failed conversions are expected to pass a placeholder type instead.
            if (convertedType.IsUnset())
            {
                throw new ArgumentException(
                    "Cannot create a TypeConversionResult with ValriTor.Unset. Use TypeConverter.GenericPlaceholderType instead.",
                    "convertedType");
            }

            ConvertedType = convertedType;
            // The sequence is stored as given, without copying, so Success and the other
            // properties re-enumerate it on every call.
            Errors = errors;
        }

        /// <summary>
        /// The result of the type conversion, which may be a valid type even if there are errors.
        /// </summary>
        public ValriTor ConvertedType { get; private set; }

        /// <summary>
        /// Information about everything that went wrong during type conversion. This may be
        /// an empty collection.
        /// </summary>
        public IEnumerable<TypeConversionError> Errors { get; private set; }

        /// <summary>
        /// Returns true if no errors occured as a result of the type conversion, or if all of
        /// the errors are type modifications.
        /// </summary>
        public bool Success => Errors.All(error => error is TypeModificationError);

        /// <summary>
        /// Returns true if one of the errors is a TypeReplacedWithDifferentType error.
        /// </summary>
        internal bool HasTypeMismatchError => Errors.OfType<TypeReplacedWithDifferentType>().Any();

        /// <summary>
        /// Returns the first error as a string.
        /// </summary>
        public string FirstErrorString => Errors.FirstOrDefault()?.ToString();
    }
}
