using System.ComponentModel;

namespace NationalInstruments.SourceModel.Shell
{
	/// <summary>
	/// IUserPreferencesPageInfo exposes information about a user preferences page in addition
	/// to the page itself.
	/// </summary>
	public interface IUserPreferencesPageInfo
	{
		/// <summary>
		/// Name that identifies this page in the user interface.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Image to use to identify this page in the user interface.
		/// </summary>
		[DefaultValue("")]
		string Image { get; }

		/// <summary>
		/// Indicates whether or not a restart needs to occur for the changes
		/// on this page to take effect.
		/// </summary>
		[DefaultValue(ChangesRequireRestart.NoneRequireRestart)]
		ChangesRequireRestart RestartNeeded { get; }
	}
}
