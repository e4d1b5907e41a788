/*
 * Registers one code builder per tag process kind, the owner and the proxy, for both the host
 * target kind and the remote native target kind. Owners and proxies therefore get initialize and
 * dispose code on either target. The attribute ties this registrant to the DataComms system-model
 * namespace.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DataComms.SystemModel;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.DfirBuilder;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.Compiler
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [DfirBuilderRegistrant(NationalInstruments.Restricted.DataComms.SystemModel.DataCommsSystemModelNamespaceSchema.ParsableNamespaceName)]
    internal class DataCommsDFIRBuilderRegistrant : IDfirBuilderRegistrant
    {
        public void Register(IDfirBuilderRegistrantHelper helper)
        {
            // Each builder instance serves both target registrations. The builders hold no fields,
            // so sharing one instance per kind keeps no state between builds.
            var ownerBuilder = new TagOwnerDfirBuilder();
            var proxyBuilder = new TagProxyDfirBuilder();

            helper.RegisterProcessDfirBuilder(TagOwnerKind.Name, HostTargetKind.Name, ownerBuilder);
            helper.RegisterProcessDfirBuilder(TagProxyKind.Name, HostTargetKind.Name, proxyBuilder);
            helper.RegisterProcessDfirBuilder(TagOwnerKind.Name, NationalInstruments.RemoteNativeTarget.SystemModel.RemoteNativeTargetKind.Name, ownerBuilder);
            helper.RegisterProcessDfirBuilder(TagProxyKind.Name, NationalInstruments.RemoteNativeTarget.SystemModel.RemoteNativeTargetKind.Name, proxyBuilder);
        }
    }
}
