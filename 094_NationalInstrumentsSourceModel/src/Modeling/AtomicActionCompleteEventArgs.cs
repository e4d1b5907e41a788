namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Indicates the result of <see cref="IModelRule.ExecuteAtomic"/>, including
    /// the current pass and whether or not the rule set needs another pass to settle out.
    /// </summary>
    public class AtomicActionCompleteEventArgs : System.EventArgs
    {
		/// <summary>
		/// The Standard React Pass.
		/// </summary>
        public const int StandardPassReact = 0;

		/// <summary>
		/// The Standard Cleanup Pass.
		/// </summary>
        public const int StandardPassCleanup = 1;

		/// <summary>
		/// The Standard Finalize pass.
		/// </summary>
        public const int StandardPassFinalize = 2;

        /// <summary>
        /// Starts false and can only be latched to true. Once any handler asks for another pass, a
        /// later false cannot cancel it.
        /// </summary>
        private bool _needsAnotherPass;

        /// <summary>
        /// Creates a new <see cref="AtomicActionCompleteEventArgs"/>.
        /// </summary>
        /// <param name="pass">The rule pass that the event arguments refer to.</param>
        public AtomicActionCompleteEventArgs(int pass)
        {
            // Pass is stored as given and is not checked against the StandardPass constants.
            Pass = pass;
            _needsAnotherPass = false;
        }

        /// <summary>
        /// Gets the standard rule processing pass to which the information refers.
        /// </summary>
        public int Pass { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not another rule pass is needed.
        /// To set this value to false, use <see cref="ModelBatchRule.Finish"/> instead.
        /// </summary>
        public bool NeedsAnotherPass
        {
            get { return _needsAnotherPass; }
            set
            {
                // Assigning false does nothing.
                if (value)
                {
                    _needsAnotherPass = value;
                }
            }
        }
    }
}
