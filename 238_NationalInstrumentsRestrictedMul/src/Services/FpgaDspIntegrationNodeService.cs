/*
 * Provides the method-call service for FPGA DSP integration nodes on DSP diagram models. The
 * factory is exported for IFpgaDspIntegrationNodeTarget, binds when a DspDiagramModel definition
 * is loaded, and creates the service through the host. The service supplies the FPGA integration
 * node definition cache, either newly built or taken from user settings, and reports the original
 * document method type.
 */
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.MocCommon.SourceModel;
using NationalInstruments.CommonModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.MultirateDiagram.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using System.Linq;

namespace NationalInstruments.Restricted.MultirateDiagram.Services
{
    [ExportEnvoyServiceFactory(typeof(IFpgaDspIntegrationNodeTarget))]
	[ProvidedInterface(typeof(IMethodCallTarget))]
	[ProvidedInterface(typeof(IDependencyTargetExport))]
	[BindsToModelDefinitionType("NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel")]
	[BindOnLoaded]
	public class FpgaDspIntegrationNodeServiceFactory : EnvoyServiceFactory
	{
		protected override EnvoyService CreateService()
		{
			return Host.CreateInstance<FpgaDspIntegrationNodeService>();
		}
	}

	public class FpgaDspIntegrationNodeService : BasicDspMethodCallService, IFpgaDspIntegrationNodeTarget, IMethodCallTarget, IDependencyTargetExport, IChangeDocumentMethodType
	{

		/// <summary>
		/// The static factory is used so that the new cache is initialised with the host's create
		/// info.
		/// </summary>
		protected override BasicModelCache CreateBasicModelCache()
		{
			return FpgaDspIntegrationNodeDefinitionCache.FpgaDspIntegrationNodeCacheFactory(new ElementCreateInfo(Host));
		}

		/// <summary>
		/// Returns the first such cache stored for the associated envoy, or null when none is
		/// stored.
		/// </summary>
		protected override BasicModelCache GetCacheFromUserSettings()
		{
			return DefinitionCacheUserSetting.GetDefinitionCaches<FpgaDspIntegrationNodeDefinitionCache>(AssociatedEnvoy).FirstOrDefault();
		}

		#region IChangeDocumentMethodType Members

		/// <summary>
		/// The lookup runs again on every read, and only the first matching target counts.
		/// </summary>
		public ValriTor OriginalDocumentMethodType
		{
			get
			{
				// Reports the signature of the first FPGA integration node target found for
				// Target, or ValriTor.Unset when there is none.
				var methodCallService = MethodCallTargetExtensions.GetMethodCallTargets(Target).OfType<FpgaDspIntegrationNodeService>().FirstOrDefault();
				if(methodCallService == null) return ValriTor.Unset;
				
				return methodCallService.Signature;
			}
		}
		#endregion
	}
}
