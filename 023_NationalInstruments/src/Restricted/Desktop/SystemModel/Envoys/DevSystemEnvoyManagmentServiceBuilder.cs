using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;
namespace NationalInstruments.Restricted.Desktop.SystemModel.Envoys
{
	[PartCreationPolicy(CreationPolicy.Shared)]
	[ProcessServiceBuilder(DesktopSystemModelSchema.Namespace)]
	internal class DevSystemEnvoyManagmentServiceBuilder : IProcessServiceBuilder
	{
		/// <summary>
		/// Envoy management service for <see cref="DevSystemKind"/>.
		/// </summary>
		private class DevSystemEnvoyManagementService : BaseEnvoyManagementService
		{
			/// <inheritdoc />
			public override void OnCreated(ISystemModelContent content, IEnvoyFacadeHelper envoyFacadeHelper, FileStreamInfo info)
			{
				// Use IEnvoyManager.AddNewScope and subsequently use ChangeBindingKeywords,
				// because a scope anchor cannot be manipulated after it's been created.

				var rootEnvoy = envoyFacadeHelper.RootEnvoy;
				var envoyManager = rootEnvoy.EnvoyManager;

				// The scope is created with an empty binding keyword, and the real keywords are
				// set right afterwards, because the anchor cannot be changed once created.
				ITargetScopeService devSystemScopeAnchor = envoyManager.AddNewScope(rootEnvoy, DevSystem.ModelDefinitionTypeKeyword, BindingKeyword.Empty,
					new QualifiedName("DevSystem"));
				((IQualifiedScopeService) devSystemScopeAnchor).Envoy.ChangeBindingKeywords(
					new BindingKeyword[] { "InProcessNativeDesktopTarget", "AnyTarget", "NativeTarget" },
					null);

				// IProcessMapping maps the "HostTargetKind" to local host machine whereas
				// envoyFacadeHelper maps local host machine to domains associated with content
				envoyFacadeHelper.AddEnvoyProcessMapping(((IQualifiedScopeService) devSystemScopeAnchor).Envoy, content);
			}

			/// <summary>
			/// Gets whether this service provides a name scope.
			/// </summary>
			public bool IsNameScoping { get { return true; } }
		}

		/// <summary>
		/// Registered against DevSystemKind, the service only runs in a process hosting a
		/// DevSystem, never in other system kinds.
		/// </summary>
		public void Build(IProcessServiceBuilderHelper helper)
		{
			// By mapping the service to DevSystemKind, we ensure that the code will only be executed on a process hosting a dev model system.
			helper.RegisterService<IEnvoyManagementService, DevSystemKind>(new DevSystemEnvoyManagementService());
		}
	}
}
