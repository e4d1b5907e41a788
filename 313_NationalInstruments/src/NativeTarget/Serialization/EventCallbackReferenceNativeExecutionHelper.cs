using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget.Serialization
{
    /// <summary>
    /// Extension for the <see cref="NativeExecution.MethodManager"/> regarding the translation between <see cref="NativeDataType"/> and <see cref="ValriTor"/>.
    /// </summary>
    [Export(typeof(IRefnumNativeDataTypeToValriTorExecutionHelper))]
    public sealed class EventCallbackReferenceNativeExecutionHelper : IRefnumNativeDataTypeToValriTorExecutionHelper
    {
        /// <summary>
        /// This is the function that does the work of translation
        /// </summary>
        /// <param name="nativeDataType">Native data type.</param>
        /// <param name="refnumHelpersForNativeDataTypeToValriTor">Extensions that participate, other than ourselves.</param>
        /// <returns>The <see cref="ValriTor"/> corresponding to the input native data type.</returns>
        public ValriTor GetValriTor(NativeDataType nativeDataType, IEnumerable<IRefnumNativeDataTypeToValriTorExecutionHelper> refnumHelpersForNativeDataTypeToValriTor)
        {
            // Only event registration refnums map here. ValriTor.Unset signals that another helper
            // should handle the type.
            if (nativeDataType.RefnumFlavor == Runtime.NativeDataLibrary.RefnumFlavor.EventRegistrationRefnumKind)
            {
                return DfirTypes.EventCallbackReference;
            }

            return ValriTor.Unset;
        }
    }
}
