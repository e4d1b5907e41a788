/*
 * Exported as one shared instance that claims async channel refnum types and reports the
 * AsyncChannel refnum kind with no extra data.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IRefnumNativeExecutionJsonSerializerHelper))]
    internal sealed class ChannelWireTypeJsonSerializerHelper : IRefnumNativeExecutionJsonSerializerHelper
    {
        public bool HandlesRefnumType(ValriTor refnumType)
        {
            return DfirTypes.IsAsyncChannelType(refnumType);
        }

        public RefnumNativeExecutionInformation GetNativeExecutionInformation(ValriTor refnumType)
        {
            // refnumType is not inspected, so any type passed in gets the same answer.
            return RefnumNativeExecutionInformation.FormRefnumInfoForRefnum(RefnumKind.AsyncChannel);
        }
    }
}
