using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Runtime;
using NativeDataType = NationalInstruments.NativeTarget.Runtime.NativeDataType;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Used by the native simulation loop to convert from a native type to NI TYpe
    /// </summary>
    [Export(typeof(IRefnumNativeDataTypeToValriTorExecutionHelper))]
    [Export(typeof(DotNetReferenceNativeDataTypeToValriTorExecutionHelper))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DotNetReferenceNativeDataTypeToValriTorExecutionHelper : IRefnumNativeDataTypeToValriTorExecutionHelper
    {
        /// <summary>
        /// Gets the ValriTorDescription from the native data type
        /// </summary>
        /// <param name="nativeDataType">The given native data type</param>
        /// <param name="refnumHelpersForNativeDataTypeToValriTor">Helpers which will give NI types based on native data, not containing itself</param>
        /// <returns>A conversion from a native data type to an NI Type</returns>
        public ValriTor GetValriTor(NativeDataType nativeDataType, IEnumerable<IRefnumNativeDataTypeToValriTorExecutionHelper> refnumHelpersForNativeDataTypeToValriTor)
        {
            // Any conversion failure that the shared exception policy accepts yields ValriTor.Unset
            // instead of propagating, so callers must treat Unset as "no type".
            try
            {
                return ConvertToValriTor(nativeDataType);
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                return ValriTor.Unset;
            }
        }

        /// <summary>
        /// Only the DotNet refnum flavor is handled here; every other flavor returns ValriTor.Unset
        /// so another helper can claim it.
        /// </summary>
        private static ValriTor ConvertToValriTor(NativeDataType nativeDataType)
        {
            var valriTor = ValriTor.Unset;
            if (nativeDataType.RefnumFlavor == NativeDataLibrary.RefnumFlavor.DotNetRefnumKind)
            {
                // Type.GetType returns null when the assembly-qualified name cannot be resolved,
                // and that null is passed straight on to the type helper.
                var dotnetType = Type.GetType(nativeDataType.AssemblyQualifiedName);
                valriTor = DotNetValriTorHelper.CreateValriTorForDotNetType(dotnetType);
            }

            return valriTor;
        }
    }
}
