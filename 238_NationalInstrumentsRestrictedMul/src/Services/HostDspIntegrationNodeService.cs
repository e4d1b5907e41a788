/*
 * Provides the method-call service for host DSP integration nodes on DSP diagram models, exported
 * for IHostDspIntegrationNodeTarget and bound when a DspDiagramModel definition loads. The service
 * supplies the host integration node definition cache, either new or taken from user settings, and
 * reports the original document method type. It also widens export-change detection so that port
 * edits count as export changes.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.MultirateDiagram.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.MultirateDiagram.Services
{
    [ExportEnvoyServiceFactory(typeof(IHostDspIntegrationNodeTarget))]
	[ProvidedInterface(typeof(IMethodCallTarget))]
	[ProvidedInterface(typeof(IDependencyTargetExport))]
	[BindsToModelDefinitionType("NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel")]
	[BindOnLoaded]
	public class HostDspIntegrationNodeServiceFactory : EnvoyServiceFactory
	{
		protected override EnvoyService CreateService()
		{
			return Host.CreateInstance<HostDspIntegrationNodeService>();
		}
	}

	public class HostDspIntegrationNodeService : BasicDspMethodCallService, IHostDspIntegrationNodeTarget, IMethodCallTarget, IDependencyTargetExport, IChangeDocumentMethodType
	{
		/// <summary>
		/// For example, a transaction that only touched a port, with no export change reported by
		/// the base class, returns the single name "Exports". A transaction that the base class
		/// already reports is returned unchanged.
		/// </summary>
		protected override IEnumerable<string> GetExportChangesFromTransaction(TransactionEventArgs e)
		{
			var exportChanges = base.GetExportChangesFromTransaction(e);
			if (!exportChanges.Any())
			{
				//If port changes happened, but they didn't affect the shared method calls themselves,
				//say that there was an export change so the main target's attributes get updated
				if (e.Transactions.Any(t => t.TargetElement is PortBase))
				{
					exportChanges = EnumerableExtensions.MakeEnumerable("Exports");
				}
			}
			return exportChanges;
		}
		
		/// <summary>
		/// The cache is built through the static factory so that it gets the host's create info.
		/// </summary>
		protected override BasicModelCache CreateBasicModelCache()
		{
			return HostDspIntegrationNodeDefinitionCache.HostDspIntegrationNodeCacheFactory(new ElementCreateInfo(Host));
		}
		
		/// <summary>
		/// Returns the first cache of this type in the associated envoy's user settings, or null
		/// when there is none.
		/// </summary>
		protected override BasicModelCache GetCacheFromUserSettings()
		{
			return DefinitionCacheUserSetting.GetDefinitionCaches<HostDspIntegrationNodeDefinitionCache>(AssociatedEnvoy).FirstOrDefault();
		}
		
		#region IChangeDocumentMethodType Members
		
		/// <summary>
		/// The lookup runs again on each read, and only the first matching target counts.
		/// </summary>
		public ValriTor OriginalDocumentMethodType
		{
			get
			{
				// Reports the signature of the first host integration node target found for
				// Target, or ValriTor.Unset when there is none.
				var methodCallService = MethodCallTargetExtensions.GetMethodCallTargets(Target).OfType<HostDspIntegrationNodeService>().FirstOrDefault();
				if(methodCallService == null) return ValriTor.Unset;
				
				return methodCallService.Signature;
			}
		}
		#endregion
	}
}
