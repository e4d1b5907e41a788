using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
	/// <summary>
	/// Moves software content to a new parent process and refactors content touched by the move.
	/// The envoys and the diagram contents are passed separately, and the target view model
	/// identifies where the reparent took place. The returned task reports whether the reparent
	/// succeeded.
	/// </summary>
	public interface IReparentAndRefactorSoftwareService
	{
		/// <summary>
		/// Reparents software contents of a selection and refactors other content that came into contact with the reparented objects.
		/// </summary>
		/// <param name="softwareEnvoys">Software contents to reparent.</param>
		/// <param name="reparentedContents">The contents to reparent.</param>
		/// <param name="targetViewModel">The target view model where the reparenting took place.</param>
		/// <param name="newParent">The new parent of the contents.</param>
		/// <returns>Whether or not reparenting was successful.</returns>
		Task<bool> ReparentAndRefactorSoftwareAsync(
			IEnumerable<Envoy> softwareEnvoys,
			IEnumerable<ISystemDiagramContent> reparentedContents,
			ISystemDocumentContentViewModel targetViewModel,
			IProcess newParent);
	}
}
