namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// Information about the registration state.
    /// </summary>
    internal class RegistrationState
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RegistrationState"/> class.
        /// </summary>
        /// <param name="errorCode">The error code associated with the state.</param>
        public RegistrationState(ErrorCode errorCode)
        {
            // The exception is created now but only thrown by ThrowIfFailed, and every call throws
            // the same instance.
            _exception = new SystemsManagementException(errorCode);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RegistrationState"/> class without a failure.
        /// </summary>
        public RegistrationState()
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether the registration has suceeded.
        /// </summary>
        public bool IsSucceeded { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the registration is in progress.
        /// </summary>
        public bool IsInProgress { get; set; }

        /// <summary>
        /// Gets or sets the minion Id.
        /// </summary>
        public string MinionId { get; set; }

        /// <summary>
        /// Throws an exception if the registration failed (possibly retroactively).
        /// </summary>
        public void ThrowIfFailed()
        {
            // A state built with the parameterless constructor never throws, whether or not
            // IsSucceeded is set.
            if (_exception != null)
            {
                throw _exception;
            }
        }

        private readonly SystemsManagementException _exception;
    }
}
