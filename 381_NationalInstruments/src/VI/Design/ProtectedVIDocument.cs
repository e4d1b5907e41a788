using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.LabVIEW.Compiler.Interfaces;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// Used to override IsLocked behavior, so that ProtectedVIDoucments always return true.
	/// </summary>
	[Export(typeof(ProtectedVIDocument))]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class ProtectedVIDocument : VIDocument
	{
		/// <summary>
		/// Determines when to give write access to a VI.
		/// </summary>
		/// <returns>True if the document is locked, else false.</returns>
		public override bool IsLocked
		{
			// Locked when any IProtectedDocument service reports locked. With no such service
			// registered, Any gives false.
			get { return Envoy.QueryService<IProtectedDocument>().Any(service => service.IsLocked); }
		}
	}
}
