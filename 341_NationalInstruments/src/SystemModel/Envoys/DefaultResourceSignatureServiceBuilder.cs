using System.ComponentModel.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemModel.Envoys
{
    /// <summary>
    /// This service builder registers a resource signature service for IO Kind and Port Kind with a signature being
    /// the content's 'DataType' symbol if present.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Common/SystemModel", "http://www.ni.com/SystemDesigner/SystemModelCore")]
    internal sealed class DefaultResourceSignatureServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // One stateless instance is shared by both IO kinds and port kinds.
            var signatureService = new DefaultSignatureService();
            helper.RegisterSystemDiagramResourceSignatureService<IOKind>(signatureService);
            helper.RegisterSystemDiagramResourceSignatureService<PortKind>(signatureService);
        }

        private sealed class DefaultSignatureService : ISystemDiagramResourceSignatureService
        {
            public ValriTor GetSignature(ISystemModelContent content)
            {
                ValriTor signature;
                // The TryGetValue result is ignored, so content without a DataType returns the
                // default ValriTor.
                content.TryGetValue(Symbols.DataType, out signature);
                return signature;
            }
        }
    }
}
