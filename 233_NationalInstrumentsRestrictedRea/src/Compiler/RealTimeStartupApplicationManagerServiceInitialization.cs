/*
 * Creates the startup-application manager service for envoys bound to the "RemoteExecutionTarget"
 * keyword, exported under IStartupApplicationManager. The manager keeps the startup flag as the
 * IsStartupApplication symbol on the system model content tied to an application component envoy.
 * Every read and write first resolves that content through one validation helper.
 */
using NationalInstruments.Builders.SystemModel;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;
using System;

namespace NationalInstruments.Restricted.RealTime.Compiler
{
    /// <summary>
    /// This class initializes envoy services that are required to implement
    /// the implicit startup application manager. and provides access to those services.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IStartupApplicationManager))]
    [BindsToKeyword("RemoteExecutionTarget")]
    public sealed class RealTimeStartupApplicationManagerServiceInitialization : EnvoyServiceFactory
    {
        /// <summary>
        /// Create envoy service for the package manager service.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            return new RealTimeStartupApplicationManager();
        }

        private class RealTimeStartupApplicationManager : EnvoyService, IStartupApplicationManager
        {
            public bool IsRunAsStartupAvailable()
            {
                // Run-as-startup is reported as available for every envoy, with no check of the
                // target.
                return true;
            }

            public bool IsStartupApplication(Envoy componentEnvoy)
            {
                // A non-application envoy or one without content throws here rather than returning
                // false.
                return GetSystemModelContent(componentEnvoy).GetValueOrProvidedSymbolDefault(ApplicationComponentSymbols.IsStartupApplication);
            }

            public void SetAsStartup(Envoy componentEnvoy, bool isStartup)
            {
                GetSystemModelContent(componentEnvoy).SetValue(ApplicationComponentSymbols.IsStartupApplication, isStartup);
            }

            private ISystemModelContent GetSystemModelContent(Envoy componentEnvoy)
            {
                Verifier.VerifyArgumentIsNotNull(componentEnvoy, "componentEnvoy");
                ComponentType componentType;
                // The && short-circuits, so componentType is compared only after
                // TryGetComponentTypeUnsafe succeeds; either failure becomes an ArgumentException.
                Verifier.Verify(componentEnvoy, componentEnvoy.TryGetComponentTypeUnsafe(out componentType) && componentType == ComponentType.Application, ex => { throw new ArgumentException(ex); }, "componentEnvoy");

                ISystemModelContent systemModelContent = componentEnvoy.GetAssociatedContent();
                // Without associated content there is nowhere to keep the flag, so the helper
                // throws instead of returning null to its two callers.
                if (systemModelContent == null)
                {
                    throw new ArgumentException("No matching system model content was found for envoy.", "componentEnvoy");
                }
                return systemModelContent;
            }
        }
    }
}
