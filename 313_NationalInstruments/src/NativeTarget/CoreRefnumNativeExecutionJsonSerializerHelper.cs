using System;
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.VI;
using NationalInstruments.VI.DataTypes;
using static NationalInstruments.NativeTarget.Runtime.NativeDataLibrary;

namespace NationalInstruments.NativeTarget
{
    [Export(typeof(IRefnumNativeExecutionJsonSerializerHelper))]
    /// <summary>
    /// Helper methods to call the RefnumNativeExecutionJsonSerializer for formatting core refnum types into nivm
    /// </summary>
    public sealed class CoreRefnumNativeExecutionJsonSerializerHelper : IRefnumNativeExecutionJsonSerializerHelper
    {
        /// <summary>
        /// Indicates whether the helper can handle serializing/deserializing of a given refnum type.
        /// </summary>
        /// <param name="refnumType">Refnum type to check if this helper instance handles.</param>
        /// <returns>True if the helper instance serializes/deserializes the specified refnum type.</returns>
        public bool HandlesRefnumType(ValriTor refnumType)
        {
            // Must cover exactly the kinds mapped in GetNativeExecutionInformation, or a handled
            // type would throw there.
            return refnumType.IsQueue() || refnumType.IsNotifier() || refnumType.IsOccurrence() || refnumType.IsDataValueReference() ||
                refnumType.IsExternalDataValueReference() || refnumType.IsVIReference() || refnumType.IsGenericRefnum();
        }

        /// <summary>
        /// Gets any extra information needed for execution for a given refnum type.
        /// </summary>
        /// <param name="refnumType">The refnum type.</param>
        /// <returns>NativeExecutionInformation for the given refnum type.</returns>
        public RefnumNativeExecutionInformation GetNativeExecutionInformation(ValriTor refnumType)
        {
            if (refnumType.IsQueue())
            {
                return RefnumNativeExecutionInformation.FormRefnumInfoForRefnum(RefnumKind.QueueRefnum);
            }
            else if (refnumType.IsNotifier())
            {
                return RefnumNativeExecutionInformation.FormRefnumInfoForRefnum(RefnumKind.NotifierRefnum);
            }
            else if (refnumType.IsOccurrence())
            {
                return RefnumNativeExecutionInformation.FormRefnumInfoForRefnum(RefnumKind.OccurRefnum);
            }
            else if (refnumType.IsDataValueReference())
            {
                // Both data value reference kinds share one refnum kind; the extra string tells
                // them apart, "0" for internal and "1" for external.
                return RefnumNativeExecutionInformation.FormRefnumInfoForRefnumWithAdditionalStringToSerialize(RefnumKind.DataValRefnum, "0");
            }
            else if (refnumType.IsExternalDataValueReference())
            {
                return RefnumNativeExecutionInformation.FormRefnumInfoForRefnumWithAdditionalStringToSerialize(RefnumKind.DataValRefnum, "1");
            }
            else if (refnumType.IsVIReference())
            {
                return RefnumNativeExecutionInformation.FormRefnumInfoForExecutionReference(ExecutionReferenceNativeClassId.LVObjVI);
            }
            else if (refnumType.IsGenericRefnum())
            {
                return RefnumNativeExecutionInformation.FormRefnumInfoForRefnum(RefnumKind.GenericRefnum);
            }

            // Reached only for a type HandlesRefnumType rejects.
            throw new ArgumentException("Cannot find NativeExecutionInformation for " + refnumType, nameof(refnumType));
        }
    }
}
