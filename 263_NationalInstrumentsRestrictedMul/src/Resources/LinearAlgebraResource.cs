using System.Resources;
using NationalInstruments.Core;
using System.ComponentModel.Composition;
using System.Runtime.Versioning;

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.Resources
{
	/// <summary>
	/// Provides a resource for the NationalInstruments.LabVIEW.DspDiagram.Nodes.LinearAlgebra assembly
	/// </summary>
	[Export(typeof(IAssemblyResources))]
	[ExportMetadata("AssemblyName", "NationalInstruments.LabVIEW.DspDiagram.Nodes.LinearAlgebra")]
	[ExportMetadata("ProvidedResourcesPrefix", "")]
	public class LinearAlgebraResource : IAssemblyResources
	{
		/// <summary>
		/// The base name must match the embedded LocalizedStrings resource name. A mismatch does
		/// not fail here but raises MissingManifestResourceException at lookup.
		/// </summary>
		private static readonly ResourceManager _contextHelpResourceManager = new ResourceManager(@"NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.Resources.LocalizedStrings", typeof(LinearAlgebraResource).Assembly);
	
		#region IAssemblyResources Members

		/// <summary>
		/// Gets a resource manager that provides the resources provided by this assembly.
		/// </summary>
		/// <returns>Resource Manager containing resources provided by this assembly.</returns>
		public ResourceManager GetResources()
		{
			// Every caller gets the same static instance.
			return _contextHelpResourceManager;
		}

		#endregion
	}
}
