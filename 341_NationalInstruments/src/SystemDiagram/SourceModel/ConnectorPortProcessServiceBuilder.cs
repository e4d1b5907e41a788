/*
 * Builds the process-wide services for the system model document type by registering selectable
 * port content services for six connector port kinds, one generic call per kind, each made once
 * per Build call on this shared builder.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Process-wide service builder providing connector ports specific services
    /// for the systemModel document type.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Common/SystemModel")]
    internal sealed class ConnectorPortProcessServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Each line applies the same generic registration to a single connector port kind, so
            // a further connector kind is covered only when its own call is added to this list.
            helper.RegisterSelectablePortContentServices<MxiConnectorPortKind>();
            helper.RegisterSelectablePortContentServices<UsbConnectorPortKind>();
            helper.RegisterSelectablePortContentServices<ThunderboltConnectorPortKind>();
            helper.RegisterSelectablePortContentServices<EthernetConnectorPortKind>();
            helper.RegisterSelectablePortContentServices<SerialConnectorPortKind>();
            helper.RegisterSelectablePortContentServices<GpibConnectorPortKind>();
        }
    }
}
