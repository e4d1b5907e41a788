using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.Desktop.SystemModel.Envoys
{
    /// <summary>
    /// ProcessServiceBuilder that creates EnvoyManagementServices.
    /// </summary>
    /// <remarks>
    /// This implements the ProccessServiceBuilder contract for defining Process services - in this case envoy management services.
    /// <para>
    /// Process services are an important extensibility mechanism in Source Model, and are the primary way in which model developers
    /// gain access to User Model behaviors.
    /// </para>
    /// </remarks>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Desktop/SystemModel")]
    internal class DevSystemEnvoyManagementServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc/>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // A new service instance is created on each Build call, because the builder itself is
            // non-shared.
            helper.RegisterService<IEnvoyManagementService, DevSystemKind>(new DevSystemEnvoyManagementService());
        }

        /// <summary>
        /// The DevSystem envoy management service.
        /// </summary>
        private class DevSystemEnvoyManagementService : BaseEnvoyManagementService
        {
            /// <inheritdoc/>
            public override void OnCreated(ISystemModelContent content, IEnvoyFacadeHelper envoyFacadeHelper, FileStreamInfo info)
            {
                // Each time content is created, a DevSystem scope is added under the root envoy
                // and named by the definition type local name.
                var rootEnvoy = envoyFacadeHelper.RootEnvoy;
                // The scope, its keywords and the default component are changes of the project: made in its
                // transaction (one is begun when none is open, as the system model's edits run in the file's).
                using (var transaction = rootEnvoy.TransactionManager.BeginTransactionIfNecessary("Add Development System", TransactionPurpose.NonUser))
                {
                    var envoy = rootEnvoy.EnvoyManager.AddNewScope(rootEnvoy, DevSystem.ModelDefinitionTypeKeyword, BindingKeyword.Empty, new QualifiedName(DevSystem.ModelDefinitionTypeLocalName)).Envoy;
                    // These keywords replace the scope's keywords. They mark it as an in-process
                    // native desktop target, as any target, and as a native target. Services bound to
                    // any of these keywords then apply to this scope.
                    envoy.ChangeBindingKeywords(new[]
                    {
                        new BindingKeyword(NationalInstruments.MocCommon.SourceModel.MocCommonConstants.InProcessNativeDesktopTarget, ""),
                        NationalInstruments.MocCommon.SourceModel.MocCommonConstants.AnyTarget,
                        NationalInstruments.MocCommon.SourceModel.MocCommonConstants.NativeTarget
                    }, null);
                    // The default component is ensured before the process mapping is added, so the
                    // project has it as soon as the envoy is mapped to content.
                    DefaultComponentHelpers.GetOrCreateDefaultComponent(envoy.Project);
                    envoyFacadeHelper.AddEnvoyProcessMapping(envoy, content);
                    transaction?.Commit();
                }
            }

            /// <inheritdoc/>
            public bool IsNameScoping
            {
                // This property has no override modifier, so it is reached only through the
                // concrete type or an interface, not through the base class.
                get { return true; }
            }
        }
    }
}
