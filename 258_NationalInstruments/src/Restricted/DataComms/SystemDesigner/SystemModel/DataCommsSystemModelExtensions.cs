/*
 * Builds the tag endpoint data type from a process's symbols for tag owners and tag proxies. Both
 * entry points go through CreateTypeHelper. The helper always adds read access, adds write access,
 * timestamps and deterministic access according to flags, and then sets the process's DataType as
 * the generic parameter.
 */
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemModel
{
    internal static class DataCommsSystemModelExtensions
    {
        internal static ValriTor CreateTagDataType(this ISystemModelContent content)
        {
            return CreateTypeHelper(content, true);
        }

        internal static ValriTor CreateTagProxyDataType(this ISystemModelContent content)
        {
            // A proxy gets write access only when SupportsRemoteWrite is set, whereas an owner
            // always gets it. This mirrors the access each DFIR builder assigns.
            return CreateTypeHelper(content, content.GetValue<bool>(DataCommsResourceSymbols.SupportsRemoteWrite));
        }

        private static ValriTor CreateTypeHelper(ISystemModelContent content, bool addWriteAccess)
        {
            DataCommsTypeBuilderBase builder = TagRefnumTypes.DefineTagEndpointGeneric().AddReadAccess();
    
            if (addWriteAccess)
            {
                builder.AddWriteAccess();
            }

            if (content.GetValue<bool>(DataCommsResourceSymbols.HasTimestamps))
            {
                builder.AddTimestamps();
            }

            if (content.GetValue<bool>(DataCommsResourceSymbols.HasDeterministicAccess))
            {
                builder.AddDeterministicAccess();
            }

            // The generic parameter is set after every access and feature flag has been added, and
            // only then is the type created.
            builder.SetGenericParameter(content.GetValue<ValriTor>(Symbols.DataType));
            return builder.CreateType();
        }
    }
}
