/*
 * Registers, for the desktop namespace schema, a distribution build target support service on
 * HostTargetKind whose answer is yes for every distribution content type.
 */
using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;
namespace NationalInstruments.Restricted.Desktop.SystemModel
{
	/// <summary>
	/// Shared policy gives one builder instance per composition container.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.Shared)]
	[ProcessServiceBuilder(DesktopNamespaceSchema.XmlNamespace)]
	internal class DesktopDistributionBuildTargetSupportServiceBuilder : IProcessServiceBuilder
	{
		private class DesktopDistributionBuildTargetSupportService : DistributionBuildTargetSupportEnvoyService
		{
			public override bool SupportsDistributionBuild(DistributionContentType distributionContentType)
			{
				// The content type is ignored, so every distribution content type is reported as
				// supported.
				return true;
			}
		}
		public void Build(IProcessServiceBuilderHelper helper)
		{
			// The service is registered by type rather than as an instance.
			helper.RegisterEnvoyService<IDistributionBuildTargetSupport, HostTargetKind, DesktopDistributionBuildTargetSupportService>();
		}
	}
}
