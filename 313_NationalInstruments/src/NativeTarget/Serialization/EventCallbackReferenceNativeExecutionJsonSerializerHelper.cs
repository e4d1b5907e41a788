using System;
using System.ComponentModel.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget.Serialization
{
    /// <summary>
    /// Extension for the <see cref="IRefnumNativeExecutionJsonSerializerHelper"/> for JSON serialization of
    /// native execution event callback refnum information.
    /// </summary>
    [Export(typeof(IRefnumNativeExecutionJsonSerializerHelper))]
    public sealed class EventCallbackReferenceNativeExecutionJsonSerializerHelper : IRefnumNativeExecutionJsonSerializerHelper
    {
        /// <summary>
        /// The function that is used to check for the handled refnum type.
        /// </summary>
        /// <param name="refnumType">The refnum type in question.</param>
        /// <returns>True if this serialization helper handles the refnum type, false otherwise.</returns>
        public bool HandlesRefnumType(ValriTor refnumType)
        {
            // Must agree with the check in GetNativeExecutionInformation, which throws for any
            // type this returns false for.
            return DfirTypes.IsEventCallbackReference(refnumType);
        }

        /// <summary>
        /// Gets the native execution information for the specific refnum. The function assumes that the refnum type is handled by
        /// this class, and calling code should check that first with the above method.
        /// </summary>
        /// <param name="refnumType">The Refnum type.</param>
        /// <returns>The native execution information.</returns>
        public RefnumNativeExecutionInformation GetNativeExecutionInformation(ValriTor refnumType)
        {
            // Check again so that callers who skip HandlesRefnumType get an exception instead of
            // wrong information.
            if (DfirTypes.IsEventCallbackReference(refnumType))
            {
                return RefnumNativeExecutionInformation.FormRefnumInfoForRefnum(RefnumKind.EventRegistrationReference);
            }

            throw new ArgumentException("Cannot find NativeExecutionInformation for " + refnumType.ToString(), nameof(refnumType));
        }
    }
}
