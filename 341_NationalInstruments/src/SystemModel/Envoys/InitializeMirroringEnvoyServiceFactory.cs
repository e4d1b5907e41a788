/*
 * Supplies, for system diagram target model definitions, a mirroring envoy service that accepts
 * every potential parent and gives each mirroring envoy binding keywords computed from its content
 * and that content's owning target process.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemModel.Envoys
{
	[ExportEnvoyServiceFactory(typeof(IInitializeMirroringEnvoys))]
	[BindsToModelDefinitionType("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramTargetModel")]
	internal sealed class InitializeMirroringEnvoyServiceFactory : EnvoyServiceFactory
	{
		protected override EnvoyService CreateService()
		{
			return new InitializeMirroringEnvoyService();
		}

		private sealed class InitializeMirroringEnvoyService : ProcessBackedEnvoyService, IInitializeMirroringEnvoys
		{
			public bool ShouldMirror(Envoy potentialParent)
			{
				// Every potential parent is accepted; no filtering is done.
				return true;
			}

			public void Initialize(Envoy mirroringEnvoy)
			{
				// Content comes from the helper set in OnAttached, so Initialize needs the service
				// to be attached first.
				var targetWithBindingKeywords = EnvoyBindingKeywordService.CalculateBindingKeywords(Content, Content.FindOwningTargetProcess());
				
				mirroringEnvoy.ChangeBindingKeywords(targetWithBindingKeywords, null);
			}
		}
	}
}
