using System.ComponentModel.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Helper class for output parameters of type UDR Lib handles when calling native methods in LabVIEW
    /// </summary>
    [Export(typeof(IRefnumNativeExecutionJSONSerializerHelper))]
    public sealed class VIRefnumNativeExecutionJsonSerializerHelper :
        IRefnumNativeExecutionJSONSerializerHelper
    {
        /// <summary>
        /// Some Refnum Types are erased by downstream native cg refnum helpers.
        /// The serializer helpers (this class) and the execution helper (VIRefnumNativeExecutionHelper) always have the erased types
        /// and they have to stay in sync. This function is a good place to catch the errors.
        /// </summary>
        public bool HandlesRefnumType(ValriTor refnumType)
        {
            // This must accept exactly the types handled in GetNativeExecutionInformation. Any
            // type accepted here but missing there makes that method throw ArgumentException.
            return refnumType.EqualsWithoutModifiers(VITypes.ByteStreamFileRefnum)
                || refnumType.EqualsWithoutModifiers(VITypes.TDMSFileRefnum)
                || VITypes.IsApplicationRefnum(refnumType)
                || VITypes.IsComponentRefnum(refnumType);
        }

        /// <summary>
        /// Supports serialization, by returning the execution information for a given VI Library type.
        /// </summary>
        /// <param name="refnumType">refnum for which native execution is required.</param>
        /// <returns>
        /// RefnumNativeExecutionInformation with relevant native execution information for the Refnum that is passed in.
        /// </returns>
        public RefnumNativeExecutionInformation GetNativeExecutionInformation(ValriTor refnumType)
        {
            // Checks are ordered: the exact file refnum types are matched first, ignoring
            // modifiers, and then the application and component refnum families.
            if (refnumType.EqualsWithoutModifiers(VITypes.ByteStreamFileRefnum))
            {
                return RefnumNativeExecutionInformation.FormRefnumInfoForRefnum(RefnumKind.BinaryFile);
            }

            if (refnumType.EqualsWithoutModifiers(VITypes.TDMSFileRefnum))
            {
                return RefnumNativeExecutionInformation.FormRefnumInfoForRefnum(RefnumKind.TDMSFile);
            }

            if (VITypes.IsApplicationRefnum(refnumType))
            {
                return RefnumNativeExecutionInformation.FormRefnumInfoForExecutionReference(ExecutionReferenceNativeClassId.Application);
            }

            if (VITypes.IsComponentRefnum(refnumType))
            {
                return RefnumNativeExecutionInformation.FormRefnumInfoForExecutionReference(ExecutionReferenceNativeClassId.Component);
            }

            // if you fail here some new refnum type was added but the native helpers for the new types haven't been added
            throw new System.ArgumentException("Cannot find NativeExecutionInformation for " + refnumType, "refnumType");
        }
    }

    /// <summary>
    /// Class to represent type natives.
    /// </summary>
    [Export(typeof(IRefnumNativeDataTypeToValriTorExecutionHelper))]
    public sealed class VIRefnumNativeExecutionHelper : IRefnumNativeDataTypeToValriTorExecutionHelper
    {
        /// <summary>
        /// This function is implemented in LabVIEW Compiler directly and not in NativeTarget.Runtime because LabVIEW has some specific types, and also 
        /// because of the dependency here of LabVIEW specific KnownCoreTypes declared in LabVIEW.VI.
        /// </summary>
        /// <param name="nativeDataType">Native data type.</param>
        /// <param name="serializer">JSON serializer.</param>
        /// <returns>NI data type.</returns>
        public ValriTor GetValriTor(NativeDataType nativeDataType, IJsonTypeSerialization serializer)
        {
            // Only the binary and TDMS file flavors map back to a type. Every other flavor,
            // including application and component references, returns ValriTor.Unset, so this is not
            // the reverse of the serializer helper.
            switch (nativeDataType.RefnumFlavor)
            {
                case NativeDataLibrary.RefnumFlavor.BinaryFile:
                    return VITypes.ByteStreamFileRefnum;
                case NativeDataLibrary.RefnumFlavor.TDMSFile:
                    return VITypes.TDMSFileRefnum;
                default:
                    return ValriTor.Unset;
            }
        }
    }
}
