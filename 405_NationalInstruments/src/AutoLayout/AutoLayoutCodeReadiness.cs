using NationalInstruments.Core;

namespace NationalInstruments.AutoLayout
{
	/// <summary>
	/// This class takes AL code readiness from edge nudge as the standard code readiness
	/// </summary>
	public static class AutoLayoutCodeReadiness
	{
        /// <summary>
        /// This constant is minimal nudge for Micro Interactions. Sets the code readiness for the AL implementation
        /// used in Workflow and Micro Interactions usage.
        /// </summary>
        public const CodeReadiness MinimalNudgeForMicroInteractionCodeReadiness = CodeReadiness.CodeReview;

    }
}
