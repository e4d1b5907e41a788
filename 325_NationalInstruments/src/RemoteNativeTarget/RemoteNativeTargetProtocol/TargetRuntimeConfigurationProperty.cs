using NationalInstruments.Core;
using System.Collections.Generic;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Represents a property recognized by the protocol
    /// </summary>
    public class TargetRuntimeConfigurationProperty
    {
        /// <summary>
        /// Constructs a property based on the provided values
        /// </summary>
        /// <param name="identifier">The <see cref="TargetRuntimeConfigurationPropertyIdentifier"/> of the property</param>
        /// <param name="value">The value of the property</param>
        public static TargetRuntimeConfigurationProperty MakeIntegerProperty(
            TargetRuntimeConfigurationPropertyIdentifier identifier,
            int value)
        {
            // Each factory fixes ValueType to match the CLR type of the value, which keeps Value
            // commensurate with ValueType.
            return MakePropertyInternal(
                identifier,
                TargetRuntimeConfigurationPropertyValueType.Integer,
                value);
        }

        /// <summary>
        /// Constructs a property based on the provided values
        /// </summary>
        /// <param name="identifier">The <see cref="TargetRuntimeConfigurationPropertyIdentifier"/> of the property</param>
        /// <param name="value">The value of the property</param>
        public static TargetRuntimeConfigurationProperty MakeBooleanProperty(
            TargetRuntimeConfigurationPropertyIdentifier identifier,
            bool value)
        {
            return MakePropertyInternal(
                identifier,
                TargetRuntimeConfigurationPropertyValueType.Boolean,
                value);
        }

        /// <summary>
        /// Constructs a property based on the provided values
        /// </summary>
        /// <param name="identifier">The <see cref="TargetRuntimeConfigurationPropertyIdentifier"/> of the property</param>
        /// <param name="value">The value of the property</param>
        public static TargetRuntimeConfigurationProperty MakeStringProperty(
            TargetRuntimeConfigurationPropertyIdentifier identifier,
            string value)
        {
            // String and collection values are rejected when null; integer and boolean values
            // cannot be null.
            Verifier.VerifyArgumentIsNotNull(value, "value");

            return MakePropertyInternal(
                identifier,
                TargetRuntimeConfigurationPropertyValueType.String,
                value);
        }

        /// <summary>
        /// Constructs a property based on the provided values
        /// </summary>
        /// <param name="identifier">The <see cref="TargetRuntimeConfigurationPropertyIdentifier"/> of the property</param>
        /// <param name="values">The value of the property</param>
        public static TargetRuntimeConfigurationProperty MakeStringArrayProperty(
            TargetRuntimeConfigurationPropertyIdentifier identifier,
            IEnumerable<string> values)
        {
            // The enumerable is stored as given, not copied, so later changes to the source
            // collection show through Value.
            Verifier.VerifyArgumentIsNotNull(values, "values");

            return MakePropertyInternal(
                identifier,
                TargetRuntimeConfigurationPropertyValueType.StringArray,
                values);
        }

        /// <summary>
        /// Constructs a property based on the provided values
        /// </summary>
        /// <param name="identifier">The <see cref="TargetRuntimeConfigurationPropertyIdentifier"/> of the property</param>
        /// <param name="value">The value of the property</param>
        public static TargetRuntimeConfigurationProperty MakePathProperty(
            TargetRuntimeConfigurationPropertyIdentifier identifier,
            IEnumerable<string> value)
        {
            // A path is carried as a sequence of strings, one per segment, under the Path value
            // type rather than StringArray.
            Verifier.VerifyArgumentIsNotNull(value, "value");

            return MakePropertyInternal(
                identifier,
                TargetRuntimeConfigurationPropertyValueType.Path,
                value);
        }

        /// <summary>
        /// Performs no check that value matches valueType; internal callers must keep that pairing
        /// themselves.
        /// </summary>
        internal static TargetRuntimeConfigurationProperty MakePropertyInternal(
            TargetRuntimeConfigurationPropertyIdentifier identifier,
            TargetRuntimeConfigurationPropertyValueType valueType,
            object value)
        {
            return new TargetRuntimeConfigurationProperty()
                {
                    Identifier = identifier,
                    ValueType = valueType,
                    Value = value,
                };
        }

        /// <summary>
        /// Private so that instances come only from the factory methods, and the private setters
        /// keep them immutable afterwards.
        /// </summary>
        private TargetRuntimeConfigurationProperty()
        {
        }

        /// <summary>
        /// The <see cref="TargetRuntimeConfigurationPropertyIdentifier"/>
        /// </summary>
        public TargetRuntimeConfigurationPropertyIdentifier Identifier { get; private set; }

        /// <summary>
        /// The <see cref="TargetRuntimeConfigurationPropertyValueType"/>
        /// </summary>
        public TargetRuntimeConfigurationPropertyValueType ValueType { get; private set; }

        /// <summary>
        /// Value of the property. Must be commensurate with <see cref="ValueType"/>
        /// </summary>
        public object Value { get; private set; }
    }
}
