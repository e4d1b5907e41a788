/*
 * Supplies a tag owner's system-diagram signature as the type from CreateTagDataType, which always
 * includes write access.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemModel
{
    internal class DataCommsTagResourceSignatureService : ISystemDiagramResourceSignatureService
    {
        public ValriTor GetSignature(ISystemModelContent content)
        {
            return content.CreateTagDataType();
        }
    }
}
