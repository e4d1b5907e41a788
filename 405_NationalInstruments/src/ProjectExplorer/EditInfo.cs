namespace NationalInstruments.ProjectExplorer
{
    /// <summary>
    /// Provides info about an edit operation being performed.
    /// </summary>
    public class EditInfo
    {
        /// <summary>
        /// Shared instances for the common reasons; the class has no setters, so sharing them is
        /// harmless.
        /// </summary>
        private static readonly EditInfo _initialCreation = new EditInfo(EditReason.InitialCreation);
        private static readonly EditInfo _userRequested = new EditInfo(EditReason.UserRequested);

        private readonly EditReason _reason;

        /// <summary>
        /// Initializes a new instance of the <see cref="EditInfo"/> class.
        /// </summary>
        /// <param name="reason">Reason for starting edit on this item.</param>
        public EditInfo(EditReason reason)
        {
            _reason = reason;
        }

        /// <summary>
        /// Gets an instance of EditInfo with Reason set to EditReason.InitialCreation.
        /// </summary>
        public static EditInfo InitialCreation
        {
            get { return _initialCreation; }
        }

        /// <summary>
        /// Gets an instance of EditInfo with Reason set to EditReason.UserRequested.
        /// </summary>
        public static EditInfo UserRequested
        {
            get { return _userRequested; }
        }
        
        /// <summary>
        /// Gets edit reason for this instance.
        /// </summary>
        public EditReason Reason
        {
            get { return _reason; }
        }
        
        /// <summary>
        /// Gets whether this instance's Reason is InitialCreation.
        /// </summary>
        public bool IsForInitialCreation
        {
            // Reasons other than these two give false for both checks.
            get { return _reason == EditReason.InitialCreation; }
        }
        
        /// <summary>
        /// Gets whether this instance's Reason is UserRequested.
        /// </summary>
        public bool IsForUserRequest
        {
            get { return _reason == EditReason.UserRequested; }
        }
    }
}
