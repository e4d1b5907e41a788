using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
namespace NationalInstruments.LabVIEW.Design
{
	/// <summary>
	/// Projects can optionally export this interface to handle interactive project creation
	/// </summary>
	public interface IProjectCreation
	{
		/// <summary>
		/// Invoked when the project has been created
		/// </summary>
		/// <param name="project">created project</param>
		void OnProjectCreation(Project project);
	}
}
