namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Represents a change that took place during the simplification of a wire's path.
	/// </summary>
	public class SimplifyJointChange
	{
		/// <summary>
		/// Builds a new message.
		/// </summary>
		/// <param name="reason">The reason for the change.</param>
		/// <param name="originalJoint">The original joint being simplified.</param>
		/// <param name="replacementJoint">The replacement joint being proposed.</param>
		public SimplifyJointChange(SimplifyJointChangeReason reason, WireJoint originalJoint, WireJoint replacementJoint)
		{
			// The values are fixed here and the setters are private, so a change report cannot be
			// altered once handed out. Nothing is checked for null.
			Reason = reason;
			OriginalJoint = originalJoint;
			ReplacementJoint = replacementJoint;
		}

		/// <summary>
		/// Gets the reason for the change being reported.
		/// </summary>
		public SimplifyJointChangeReason Reason { get; private set; }

		/// <summary>
		/// Gets the original (prior) joint being simplified.
		/// </summary>
		public WireJoint OriginalJoint { get; private set; }

		/// <summary>
		/// Gets the replacement joint that represents a simplified version of the OriginalJoint.
		/// </summary>
		public WireJoint ReplacementJoint { get; private set; }
	}
}
