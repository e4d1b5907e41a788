using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Denotes the top level objects that can begin a wiring operation.
	/// </summary>
	public interface IWiringStart
	{
		/// <summary>
		/// Gets the wiring behavior.
		/// </summary>
		/// <value>The wiring behavior that this start is for.</value>
		IWiringBehavior WiringBehavior { get; }
		
		/// <summary>
        /// Starts the wiring.
        /// </summary>
		/// <param name="scope">The wiring scope.</param>
		/// <param name="danglingEndHandling">How to process dangling ends</param>
		WiringContext StartWiring(WiringScope scope, WireDanglingEndHandling danglingEndHandling);
        
		/// <summary>
        /// Starts the wiring.
        /// </summary>
		/// <param name="scope">The wiring scope.</param>
        /// <param name="danglingEndHandling">How to process dangling ends</param>
        /// <param name="p">The point.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p", Justification = "TODO")]
		WiringContext StartWiring(WiringScope scope, WireDanglingEndHandling danglingEndHandling, DiagramPoint p);

	}
}
