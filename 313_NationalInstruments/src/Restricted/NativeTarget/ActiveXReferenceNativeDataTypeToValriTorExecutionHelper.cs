using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget;
using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.Restricted.NativeTarget
{
    /// <summary>
    /// Converts refnums into NI Types when given ActiveX refnums. Defers otherwise
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(IRefnumNativeDataTypeToValriTorExecutionHelper))]
    [Export(typeof(ActiveXReferenceNativeDataTypeToValriTorExecutionHelper))]
    public class ActiveXReferenceNativeDataTypeToValriTorExecutionHelper : IRefnumNativeDataTypeToValriTorExecutionHelper
    {
        /// <summary>
        /// Creates the ValriTor object
        /// </summary>
        /// <param name="nativeDataType">All the information about this type</param>
        /// <param name="refnumHelpersForNativeDataTypeToValriTor">Helpers from the next layer of levels deeper.
        /// This will contain only ActiveXRefnum helpers for this class as ActiveX refnums can only have one underlying type,
        /// a ClassWrapper that is also an ActiveXRefnum</param>
        /// <returns>The NI type that makes sense with the given level refnum and the types provided from the levels below it</returns>
        public ValriTor GetValriTor(NativeDataType nativeDataType, IEnumerable<IRefnumNativeDataTypeToValriTorExecutionHelper> refnumHelpersForNativeDataTypeToValriTor)
        {
            // Only the ActiveX refnum flavor is handled here. Any other flavor returns
            // ValriTor.Unset so the caller can try the next helper in its queue.
            if (nativeDataType.RefnumFlavor == NativeDataLibrary.RefnumFlavor.AutoRefnumKind)
            {
                // The deeper helpers are passed on unchanged, because the single underlying class
                // wrapper is itself an ActiveX refnum and is resolved by the same kind of helper.
                ActiveXReferenceTypeCreator activeXTypeCreator = new ActiveXReferenceTypeCreator(nativeDataType, refnumHelpersForNativeDataTypeToValriTor);
                return activeXTypeCreator.CreateActiveXType();
            }
            else
            {
                //Defer to the helper queue as the dataType is not an activeXRefnum
                return ValriTor.Unset;
            }
        }
    }
}
