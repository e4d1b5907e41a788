/*
 * Registers services for real-time targets in the processes named by the attribute. It adds
 * binding keywords and double-dispatch implementations for target information, package management
 * and distribution output, all on RealTimeTargetKind. It also adds one new
 * HardwareAliasSymbolChangedService observer on HardwareKind each time Build runs. The information
 * service registered here is the kind that RealTimeTargetRegistrationListenerService fetches with
 * First() when it attaches.
 */
using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Distributions.DistributionBuild;
using NationalInstruments.RealTime.SystemModel;
using NationalInstruments.RemoteNativeTarget.Compiler;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.RemoteNativeTarget.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.RealTime.SystemModel
{
    /// <summary>
    /// Process Service Builder defining specialized services for Real-Time Isolated Process launched by Salt.
    /// </summary>
    [ProcessServiceBuilder(TargetDeviceTypeIdentifiers.RealTime, TargetDeviceTypeIdentifiers.SystemDesigner)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class RealTimeTargetServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// The builder keeps no fields, so sharing its single instance carries no state between
        /// Build calls.
        /// </summary>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // These strings become binding keywords on real-time target envoys. For example,
            // NativeTarget matches the BindsToKeyword value on the diagram palette loader in this
            // assembly.
            helper.RegisterEnvoyBindingKeywordService<RealTimeTargetKind>(new EnvoyBindingKeywordService("RemoteExecutionTarget",
                                                                                                        "NativeVILibBindingKeyword",
                                                                                                        "NativeTarget",
                                                                                                        "RealTimeVILibBindingKeyword",
                                                                                                        "RealTime",
                                                                                                        "RemoteNative"));

            // Each of these three lines maps one interface to one concrete type for
            // RealTimeTargetKind content. The package manager type is SaltIpkPackageManager, and
            // the output strategy is the IPK package builder's strategy.
            helper.RegisterEnvoyServiceForDoubleDispatch<IRemoteNativeTargetInformationService, RealTimeTargetKind, RemoteNativeTargetInformationService>();
            helper.RegisterEnvoyServiceForDoubleDispatch<IRemoteTargetPackageManager, RealTimeTargetKind, Compiler.SaltIpkPackageManager>();
            helper.RegisterEnvoyServiceForDoubleDispatch<IDistributionOutputStrategy, RealTimeTargetKind, IpkPackageBuilder.IpkPackageOutputStrategy>();

            // we need to monitor the HardwareAlias change. This will disable Salt connect/disconnect status when target IP address changes.
            helper.RegisterService<ISystemModelPropertyObserver, HardwareKind>(new HardwareAliasSymbolChangedService());
        }
    }
}
