/*
 * Supplies the wiring-behavior envoy service for elements bound to the VirtualInstrument model
 * definition. The factory is exported as non-shared, and both cloning and service creation go
 * through the Host to create new instances.
 */
using System.ComponentModel.Composition;
using Foundation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Restricted.SourceModel.Envoys;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Exported environment service creator for VirtualInstrument's wiring behavior.
	/// </summary>
	[PreserveAttribute(AllMembers = true)]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[ExportEnvoyServiceFactory(typeof(IWiringBehavior))]
	[BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
	[ExportMetadata("Order", "1")]
	public class VirtualInstrumentWiringBehaviorFactory : EnvoyServiceFactory
	{
		/// <inheritdoc />
		public override IEnvoyServiceFactory Clone()
		{
			// Builds a fresh factory through the Host instead of copying this instance.
			return Host.CreateInstance<VirtualInstrumentWiringBehaviorFactory>();
		}

		/// <inheritdoc />
		protected override EnvoyService CreateService()
		{
			// Each call creates a new VirtualInstrumentWiringBehavior through the Host rather than
			// reusing an earlier one.
			return Host.CreateInstance<VirtualInstrumentWiringBehavior>();
		}
	}
}
