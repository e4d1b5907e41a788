/*
 * Reports whether a component member, or a named member function of a type, is marked to be
 * inlined into its callers, reading the envoy's cached signature or type definition. A missing
 * cache counts as not inlined.
 */
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    internal static class ComponentMemberInlineIntoCallerHelper
    {
        internal static bool IsMemberInlined(Envoy componentMemberEnvoy)
        {
            return componentMemberEnvoy.GetFunctionDefinitionSignatureCache()?.InlineIntoCaller == true;
        }

        internal static bool IsGTypeMemberFunctionInlined(Envoy gTypeEnvoy, string memberFunctionName)
        {
            return gTypeEnvoy.GetGTypeDefinitionCache()?.IsMemberFunctionSetAsInlinedIntoCaller(memberFunctionName) == true;
        }
    }
}
