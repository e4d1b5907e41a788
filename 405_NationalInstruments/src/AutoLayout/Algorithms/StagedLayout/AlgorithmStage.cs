namespace NationalInstruments.AutoLayout.Algorithms.StagedLayout
{
	/// <summary>
	/// Defined specific stages of the full multiple stage layout algorithm.
	/// </summary>
	public enum AlgorithmStage
	{
		/// <summary>
		/// Stage 1 Scaling step.
		/// </summary>
		Stage1Scaling,
		/// <summary>
		/// Stage 1 Clustering step.
		/// </summary>
		Stage1Clustering,
        /// <summary>
        /// Stage 2 Auto layout engine.
        /// </summary>
        Stage2LayoutAuto,
        /// <summary>
        /// Stage 2 Callisto layout engine.
        /// </summary>
        Stage2LayoutCallisto,
		/// <summary>
		/// Stage 2 MinimalNudge layout engine.
		/// </summary>
		Stage2LayoutMinimalNudge,
        /// <summary>
        /// Stage 3 Auto layout engine.
        /// </summary>
        Stage3LayoutAuto,
        /// <summary>
        /// Stage 3 Callisto layout engine.
        /// </summary>
        Stage3LayoutCallisto,
        /// <summary>
        /// Stage 3 MinimalNudge layout engine.
        /// </summary>
        Stage3LayoutMinimalNudge,
		/// <summary>
		/// Stage 3 Kieler Layered layout engine.
		/// </summary>
		Stage3LayoutKieler,
		/// <summary>
		/// Stage 3 SingleRow layout engine, used for a single sequence grouped by structure.
		/// </summary>
		Stage3SingleRowLayout
	}
}
