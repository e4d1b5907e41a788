/*
 * Decides whether auto-update is on. A config token can force it off; otherwise the user's stored
 * preference wins; otherwise the existence of a file on disk decides. The file check runs once and
 * is then cached.
 */
using System.ComponentModel.Composition;
using System.IO;
using NationalInstruments.X3.ClientInterfaces;

namespace NationalInstruments.X3.Base
{
	[Export]
	[PartMetadata("ForRootCatalog", null)]
	public class ApplicationSettings
	{
		/// <summary>
		/// Stays null until the default is first needed, then holds the file-existence result for
		/// this instance's lifetime.
		/// </summary>
		private bool? _autoUpdateEnablingResourceExists;

		[Import]
		public ConfigTokens ConfigTokens { get; set; }

		[Import]
		public IClient Client { get; set; }

		[Import]
		public PreferencesManager PreferencesManager { get; set; }

		public bool AutoUpdateEnabled
		{
			get
			{
				if (ConfigTokens.AbsolutelyDisableAutoUpdateSystem)
				{
					return false;
				}

				bool? opinion = PreferencesManager.AutoUpdate; // USER OPINION
				if (opinion != null) return opinion.Value;

				if (_autoUpdateEnablingResourceExists == null)
				{
					string filePath = Client.AbsolutizePath(Pseudopaths.AutoUpdateFilePath);
					_autoUpdateEnablingResourceExists = File.Exists(filePath);
				}

				return _autoUpdateEnablingResourceExists.Value; // DEFAULT
			}
			set
			{
				// Comparing against the effective value means assigning what is already in force
				// stores no preference, so the token and file keep deciding.
				if (value != AutoUpdateEnabled)
				{
					PreferencesManager.AutoUpdate = value;
				}
			}
		}
	}
}
