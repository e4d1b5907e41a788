/*
 * Registers the factory for the disclose-user-resource envoy service. It binds to the
 * VirtualInstrument model definition type and is excluded when either listed keyword applies.
 */
namespace NationalInstruments.VI.SourceModel.ErrorChecking
{
	using System.ComponentModel.Design;
	using System.Diagnostics.CodeAnalysis;
	using System.Security.Permissions;

	using Antlr.Runtime;
	using NationalInstruments;
	using NationalInstruments.Core;
	using NationalInstruments.DataTypes;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Envoys;

	/// <summary>
	/// Service factory for <see cref="DiscloseVIResource"/>.
	/// </summary>
	[ExportEnvoyServiceFactory(typeof(IDiscloseUserResource))]
	[BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
	[ExcludedIfKeyword("DataDepotItem")]
	[ExcludedIfKeyword("UserNonVisible")]
	public class DiscloseVIResourceFactory : EnvoyServiceFactory
	{
		/// <inheritdoc />
		protected override EnvoyService CreateService()
		{
			// Asks the host to create the service instead of calling new, so the service comes
			// from the host's creation path.
			return Host.CreateInstance<DiscloseVIResource>();
		}
	}
}
