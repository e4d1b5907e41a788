using System.ComponentModel.Composition;
using Foundation;
using NationalInstruments.Core;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
	/// <summary>
	/// Component compiler service initialization class
	/// </summary>
	[Preserve(AllMembers = true)]
	[ExportEnvoyServiceFactory(typeof(global::NationalInstruments.Compiler.CompilerService))]
	[BindsToKeyword("ComponentMoC")]
	[PartMetadata("ExportIdentifier", "{16e398e6-739e-4112-8917-df0e37b1a54c}")]
	[BindOnTargeted]
#pragma warning disable SA1649 // Required by MEF.
	public class ComponentCompilerServiceInitialization : EnvoyServiceFactory
	{
		/// <inheritdoc/>
		protected override EnvoyService CreateService() => Host.CreateInstance<ComponentCompilerService>();

		/// <inheritdoc/>
		protected override bool VerifyBinding(Envoy envoy)
		{
			// Envoys under the null target never get a compiler service.
			if (envoy.IsUnderNullTarget())
			{
				return false;
			}

			// No compiler service is attached to a library that comes from a component.
			if (envoy.IsReferencedComponentEnvoy())
			{
				return false;
			}

			// Every other envoy bound by the keyword gets a compiler service.
			return true;
		}
	}
}
