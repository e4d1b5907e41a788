using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Represents an endpoint within a process.
	/// </summary>
	[StableApi]
	public interface IPort : ISystemModelContent, IQueryService
	{
		/// <summary>
		/// Gets process that owns this port.
		/// </summary>
		IProcess Process { get; }

		/// <summary>
		/// Gets the data type this port contains.
		/// </summary>
		ValriTor Type { get; }

		/// <summary>
		/// Gets the channel that originates from or terminates at this port.
		/// </summary>
		IChannel Channel { get; }

		/// <summary>
		/// Gets the channel that is connected from inside this port.
		/// </summary>
		IChannel InnerChannel { get; }
	}
}
