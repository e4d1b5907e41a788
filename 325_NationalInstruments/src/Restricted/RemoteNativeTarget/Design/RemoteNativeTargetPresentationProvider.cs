namespace NationalInstruments.Restricted.RemoteNativeTarget.Design
{
	/// <summary>
	/// Specifies which resources to add to the Studio Window.
	/// For Built Application Launch To Debug, it adds the resource for displaying the alert
	/// to give the user a way to abort the executable debugging session on a RTOS
	/// </summary>
	[NationalInstruments.Shell.ExportProvidePresentationResourcesAttribute("StudioWindow")]
	public sealed class RemoteNativeTargetPresentationProvider : NationalInstruments.Shell.PresentationResourceProvider
	{
		/// <summary>
		/// Fixed identifier for this resource set; changing it makes the shell treat the resources
		/// as a different provider.
		/// </summary>
		private static readonly System.Guid _resourceId = new System.Guid("138FAF6B-B061-4FDE-8B96-F5E46D70CC67");

		/// <summary>
		/// Initializes an instance of the <see cref="RemoteNativeTargetPresentationProvider"/>.
		/// </summary>
		public RemoteNativeTargetPresentationProvider()
			: base(string.Empty, _resourceId, "Design/BuiltApplicationAttachDebuggingResources.xaml")
		{
		}
	}
}
