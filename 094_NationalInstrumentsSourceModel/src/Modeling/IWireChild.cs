using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Indicates that the element is a child of a wire, namely a joint or a terminal.
	/// </summary>
	public interface IWireChild
	{
		/// <summary>
		/// Gets the wire.
		/// </summary>
		/// <value>The wire.</value>
		Wire Wire { get; }
		
		/// <summary>
		/// Gets the nearest branch point.
		/// </summary>
		/// <param name="p">The supplied start point of the branch.</param>
		/// <returns>The next point, which is possibly the same as the supplied point.</returns>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p", Justification = "TODO")]
		DiagramPoint GetNearestBranchPoint(DiagramPoint p);
	}
}
