using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MetaDiagram.Design
{
	/// <summary>
	/// Defines the behavior of a service that determines which system model content should be targeted for matching
	/// commands (i.e cut, copy, and paste).
	/// </summary>
	/// <remarks>
	/// DevNote: At the time of this writing, support for locking system diagram node command targeting is only required
	/// inside of ProDevKit. As such, the default services that are applicable across all Meta Diagram tools are overridden
	/// and used as is. Some of these services will eventually need to support locking (i.e. standard cut, copy, and paste
	/// commands) so ProDevKit can then move its locking override services to its own project space.
	/// </remarks>
	public interface ICommandTargetContentService
	{
		/// <summary>
		/// Gets all viable alternate content for the command to target.
		/// </summary>
		/// <param name="content">
		/// The content that was attempted to be command targeted (i.e. an original content that is chosen to be cut/copied).
		/// </param>
		/// <returns>All of the alternate content viable for targeting.</returns>
		IEnumerable<ISystemModelContent> GetAlternateContent(ISystemModelContent content);
	}
}
