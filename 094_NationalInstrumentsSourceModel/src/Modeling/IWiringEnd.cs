using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Modeling
{	
	/// <remarks>Wiring ends in this world can be one of the following: 
	/// (1) An existing WireJoint
	/// (2) A connectable!
	/// 
	/// Wire endings are asked to build up the wiring context
	/// to reflect how exactly they will terminate the wiring.  This
	/// is usually done recursively in all cases as wire ends
	/// then are subclassed to handle each special case as needed.  
	/// 
	/// The basic implementation is order base -- so a wire end
	/// is asked to assign wire id's (negative numbers).
	/// A wire end is also asked to end wiring so it can do the async
	/// work needed to attach the wire to its own datastructures.
	/// 
	/// Some wire end types may create new wire ends -- for instance
	/// endpointing to a wire segment will create a wire tee.  In this
	/// world, it will be so because we passed this wire end all
	/// the data it needed to know about the wiring operation up
	/// front.
	/// </remarks>
  public interface IWiringEnd
  {
	  /// <summary>
	  /// Previews the end wiring.
	  /// </summary>
	  /// <param name="wiringContext">The wiring context.</param>
	  /// <param name="userHint">The user hint.</param>
	  /// <param name="p">The point.</param>
	  /// <returns>The result of the preview operation</returns>
	  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p", Justification = "TODO")]
	  WireJoint PreviewEndWiring(WiringContext wiringContext, WireRouteHint userHint, DiagramPoint p);
	  
	  /// <summary>
	  /// Ends the wiring and does all layout and change creation needed.
	  /// </summary>
	  /// <param name="context">The context.</param>
	  /// <param name="userHint">The user hint.</param>
	  /// <param name="p">The point.</param>
	  /// <returns>The result of the ending operation</returns>
	  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p", Justification = "TODO")]
	  WiringResult EndWiring(WiringContext context, WireRouteHint userHint, DiagramPoint p);

		/// <summary>
		/// Operates on context when there are initial terms
		/// </summary>
		/// <param name="context">Associated context</param>
		/// <param name="userHint">The user hint.</param>
		/// <returns>The result of the ending operation</returns>
		WiringResult EndWiring(WiringContext context, WireRouteHint userHint);
  }
}
