using System.Windows;

namespace NationalInstruments.SourceModel.SilverlightSupport
{
	/// <summary>
	/// Defines what filtering occurs in the VisualTreeHelper.HitTest methods.
	/// </summary>
	/// <remarks>
	/// <para>
	/// The hit test system here is similar to the Avalon Visual Coordinates System
	/// system with the following differences:
	/// <list type="bullet">
	///   <item>
	///    <description>
	///    This system combines the hittest enums into single enum
	///    where the Silverlight passes them as separate parameters.
	///    </description>
	///   </item>
	///   <item>
	///    <description>
	///    This system always returns a value.
	///    Common usage patterns in Avalon would return null to
	///    indicate nothing was hit even if containing container was not null.
	///    </description>
	///   </item>
	/// </list>
	/// </para>
	/// </remarks>
	/// <seealso cref="T:NationalInstruments.SourceModel.SilverlightSupport.VisualTreeHelper" />
	/// <seealso cref="T:NationalInstruments.SourceModel.SilverlightSupport.VisualTreeHelper.HitTest"/>
	public enum HitTestFilterBehavior
	{
		/// <summary>
		/// Stops the hit-testing before a given visual subtree is reached. 
		/// </summary>
		Stop,

		/// <summary>
		/// Indicates to the hit-testing process the potential hit-testing target and all child objects were not part of the collection.
		/// </summary>
		ContinueSkipSelf,

		/// <summary>
		/// Indicates to the hit-testing process that the hit-testing should continue.
		/// </summary>
		Continue,

		/// <summary>
		/// Indicates to the hit-testing process that the hit-testing should continue at the next sibling. 
		/// </summary>
		ContinueSkipSelfAndChildren
	}

	/// <summary> Defines a hit test behavior delegate type. </summary>
	/// <param name="potentialHitTestTarget">
	/// Reference to a potential hit test target.
	/// </param>
	/// <returns> Returns a HitTestFilterBehavior. </returns>
	public delegate HitTestFilterBehavior HitTestFilterCallback(DependencyObject potentialHitTestTarget);

	/// <summary>
	/// Defines when the hit-test results enumeration should stop by
	/// matching one of this behavior values.
	/// </summary>
	public enum HitTestResultBehavior
	{
		/// <summary>
		/// Stops the hit-testing enumeration. 
		/// </summary>
		Stop
	}

	/// <summary> Defines a hit test behavior delegate type. </summary>
	/// <param name="result">
	/// Reference to a hit test result.
	/// </param>
	/// <returns> Returns a HitTestResultBehavior. </returns>
	public delegate HitTestResultBehavior HitTestResultCallback(HitTestResult result);
}
