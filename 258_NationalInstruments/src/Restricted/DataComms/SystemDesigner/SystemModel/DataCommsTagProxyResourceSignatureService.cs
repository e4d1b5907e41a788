/*
 * Supplies a tag proxy's system-diagram signature as the type from CreateTagProxyDataType, whose
 * write access depends on SupportsRemoteWrite.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemModel
{
    internal class DataCommsTagProxyResourceSignatureService : ISystemDiagramResourceSignatureService
    {
        public ValriTor GetSignature(ISystemModelContent content)
        {
            return content.CreateTagProxyDataType();
        }
    }
}
