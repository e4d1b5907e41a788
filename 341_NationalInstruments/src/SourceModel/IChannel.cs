using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// A conveyance device used to move content directionally within a system model.
	/// </summary>
	[StableApi]
	public interface IChannel : ISystemModelContent, IQueryService
	{
		/// <summary>
		/// Gets enumeration of ports associated with the content.
		/// </summary>
		IEnumerable<IPort> Endpoints { get; }
	}
}
