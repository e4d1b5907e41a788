namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
	/// <summary>
	/// Denotes the pages used in the application, corresponding to the controls in the application.
	/// </summary>
	public enum SoftwareDialogPage
	{
		/// <summary>
		/// The progress page shows whenever there is a blocking operation happening and the user must wait for it to
		/// become available again.
		/// </summary>
		Progress,

		/// <summary>
		/// Denotes the page displayed to the user when they indicate they would like to format the target with our software.
		/// </summary>
		SystemImageSelection,

		/// <summary>
		/// Denotes the page displayed to the user as a final warning before the device will be formatted.
		/// </summary>
		FormatWarning,

		/// <summary>
		/// Denotes the page displayed to the user with progress about the formatting operation on the device.
		/// </summary>
		FormatProgress,

		/// <summary>
		/// Denotes the page displayed to the user when they indicate they would like to install software on the target.
		/// </summary>
		EnvironmentSelection,

		/// <summary>
		/// Denotes the page displayed to the user when they indicate they would like to install software, but no valid feeds exist.
		/// </summary>
		InvalidFeeds,

		/// <summary>
		/// Denotes the page displayed to the user when they indicate they would like to install software, but no valid feeds exist.
		/// </summary>
		OfflineTroubleshooting,

		/// <summary>
		/// Denotes the page displayed to the user when they are managing feeds and there are no feeds and no valid offline feeds.
		/// </summary>
		OfflineFeedPrompt,

		/// <summary>
		/// Denotes the page displayed to the user where they select the packages for installing to the target.
		/// </summary>
		PackageSelection,

		/// <summary>
		/// Denotes the page displayed to the user where they review information about their selected packages.
		/// </summary>
		InstallReview,

		/// <summary>
		/// Denotes the page displayed to the user at the beginning of an installation operation.
		/// </summary>
		InstallProgress,

		/// <summary>
		/// Denotes the page displayed to the user after an installation operation has completed without at least one error.
		/// </summary>
		InstallSucceeded,

		/// <summary>
		/// Denotes the page displayed to the user after an installation operation has not completed successfully.
		/// </summary>
		InstallFailed,
	}
}
