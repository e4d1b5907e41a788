using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Linking;
using NationalInstruments.Composition;

namespace NationalInstruments.VI.Compiler
{
	/// <summary>
	/// The exported part that is put into the K Envoy instance when the source model is imported.
	/// This component gets exported and then brought into the Envoy Plugin so they can talk to each other.
	/// </summary>
	[BindsToKeyword("NationalInstruments.MyMoc")]
	[BindOnTargeted]
	[ExportEnvoyServiceFactory(typeof(CompilerService))]
	public class MyMocCompilerServiceInitialization : EnvoyServiceFactory
	{
		/// <see cref="EnvoyServiceFactory.CreateService" />
		protected override EnvoyService CreateService()
		{
			// Each call creates a new service instance from the composition host, so its imports
			// are satisfied.
			return Host.CreateInstance<MyMocCompilerService>();
		}
	}
}
