using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Localization;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.Base
{
	[PartMetadata("ForRootCatalog", null)]
	[Export(typeof(ConfigTokens))]
	public class ConfigTokens
	{
		/// <summary>
		/// In the browser, the edition is fixed at education and teacher without datalogging. Out
		/// of browser, launcher files and marker files decide it.
		/// </summary>
		public ConfigTokens()
		{
			SetDefaults();

			if (System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted)
			{
				EducationVersion = true;
				TeacherVersion = true;
				DataloggingVersion = false;
			}
			else
			{
				// Both launcher files are read in order, so a token set in the config file
				// overrides the same token from the ini file.
				string x3IniPath = Helpers.GetAndEnsurePathToLauncherCommincationFile("x3ini_40566762-4CB3-4726-AC48-40723862C499");
				string x3ConfigPath = Helpers.GetAndEnsurePathToLauncherCommincationFile("x3config_40566762-4CB3-4726-AC48-40723862C499");

				var x3IniPaths = new List<string>() { x3IniPath, x3ConfigPath };

				foreach (string path in x3IniPaths)
				{
					if (System.IO.File.Exists(path))
					{
						using (var fileStream = System.IO.File.OpenRead(path))
						{
							ConfigTokensUtility.GetPropertiesFromStream(this, fileStream);
						}

						// The launcher files are read once and then deleted, except while
						// profiling, so that a profiled run can be relaunched with the same
						// inputs.
						if (!Profiling.IsProfiling)
						{
							System.IO.File.Delete(path);
						}
					}
				}

				// Use absolute paths because C# doesn't know about the nesting of vbuilds inside x3Builds and we need it to be able to detect the install environment
				string educationFilePath = Pseudopaths.AbsolutizePathCore(Pseudopaths.EducationFilePath, RootDirectoryAbsolutePath);
				string developerFilePath = Pseudopaths.AbsolutizePathCore(Pseudopaths.DeveloperFilePath, RootDirectoryAbsolutePath);
				string teacherFilePath = Pseudopaths.AbsolutizePathCore(Pseudopaths.TeacherFilePath, RootDirectoryAbsolutePath);
				string dataloggingFilePath = Pseudopaths.AbsolutizePathCore(Pseudopaths.DataloggingFilePath, RootDirectoryAbsolutePath);

				EducationVersion = DetermineIfEducationVersion(System.IO.File.Exists(educationFilePath), System.IO.File.Exists(developerFilePath));
				TeacherVersion = DetermineIfTeacherVersion(System.IO.File.Exists(teacherFilePath), System.IO.File.Exists(developerFilePath));
				DataloggingVersion = DetermineIfDataloggingVersion(System.IO.File.Exists(dataloggingFilePath), System.IO.File.Exists(developerFilePath));

				// The localizer gets the datalogging flag as soon as it is known.
				X3Localizer.HasDatalogging = DataloggingVersion;
			}
		}

		/// <summary>
		/// Runs before any launcher file is read, so a token that is present in those files
		/// overrides these values.
		/// </summary>
		private void SetDefaults()
		{
			DeveloperMode = false;
			ComplexGhostBlocks = false;
			DefaultLanguageString = "en-US";
			InstallationLocationIsCaseSensitive = true;
			EducationVersion = false;
			DataloggingVersion = false;
			AbsolutelyDisableAutoUpdateSystem = false;
			BlocksXmlForTheWin = true;
			LoadAndUnloadEV3ProjectAtLaunch = false;
			CreateAndRelinquishX3ProjectInstanceAtLaunch = true;
			DisableX3ProjectInstanceReuse = false;
		}

		#region public tokens obtained via external mechanisms

		public bool EducationVersion { get; set; }

		/// <summary>
		/// This one is static, unlike the other edition flags, so the last constructed instance
		/// sets it for all instances.
		/// </summary>
		public static bool DataloggingVersion { get; set; }

		/// <summary>
		/// Marker file plus developer file: the stored preference decides. Without the developer
		/// file, the marker file alone decides. Without the marker file, the result is always
		/// false.
		/// </summary>
		public static bool DetermineIfDataloggingVersion(bool dataloggingResourceFileExists, bool developerResourceFileExists)
		{
			if (dataloggingResourceFileExists && developerResourceFileExists)
			{
				// resource file exists AND developer mode is on: user determines datalogging mode
				return PreferencesManager.DataloggingVersionStatic;
			}

			// resource file is presented: in production we're Datalogging Mode, in Developer Mode we need developer to have manually created a switch.
			return dataloggingResourceFileExists;
		}

		/// <summary>
		/// Same rule as datalogging: the preference matters only when both files exist.
		/// </summary>
		public static bool DetermineIfEducationVersion(bool educationResourceFileExists, bool developerResourceFileExists)
		{
			if (educationResourceFileExists && developerResourceFileExists)
			{
				// resource file exists AND developer mode is on: user determines education mode
				return PreferencesManager.EducationVersionStatic;
			}

			// resource file is presented: in production we're Education Mode, in Developer Mode we need developer to have manually created a switch.
			return educationResourceFileExists;
		}

		/// <summary>
		/// Same rule for the teacher edition.
		/// </summary>
		public static bool DetermineIfTeacherVersion(bool teacherResourceFileExists, bool developerResourceFileExists)
		{
			if (teacherResourceFileExists && developerResourceFileExists)
			{
				// resource file exists AND developer mode is on: user determines teacher mode
				return PreferencesManager.TeacherVersionStatic;
			}

			// resource file is presented: in production we're Teacher Mode, in Developer Mode we need developer to have manually created a switch.
			return teacherResourceFileExists;
		}

		#endregion

		#region public tokens set and inspected by the running application

		public bool DeveloperMode { get; set; }
		public bool AssertOnProjectLeaks { get; set; }
		public bool SimpleLobby { get; set; }
		public bool HideWebBrowser { get; set; }
		public bool DisableExecutionHighlighting { get; set; }
		public bool ForceActivityMinimized { get; set; }
		public bool TeacherVersion { get; set; }
		public string SocketServerPort { get; set; }
		public Guid SocketServerSharedSecret { get; set; }
		public string WebServerPort { get; set; }
		public string RootDirectoryAbsolutePath { get; set; }
		public bool InstallationLocationIsCaseSensitive { get; set; }
		public string CrashReportPath { get; set; }
		public string DefaultBrickType { get; set; }
		public bool EnableFakePBrick { get; set; }
		public bool EnableFakeNXT { get; set; }
		public bool ComplexGhostBlocks { get; set; }
		public float AnimationTimeInMS { get; set; }
		public string LEGOActivityPrivateKey { get; set; }
		public bool DisableToolTips { get; set; }
		public string DefaultLanguageString { get; set; }
		public bool BlocksXmlForTheWin { get; set; }
		public bool ThirdPartyControls { get; set; }
		public bool Wingdings { get; set; }
		public string SoftwareUpdateUrlOverride { get; set; }
		public string FirmwareLatestUpdateUrlOverride { get; set; }
		public string FirmwareCheckUpdateUrlOverride { get; set; }
		public bool AllowOver30MB { get; set; }
		public int PrintSlideTimeMS { get; set; }
		public bool LoadAndUnloadEV3ProjectAtLaunch { get; set; }
		public bool CreateAndRelinquishX3ProjectInstanceAtLaunch { get; set; }
		public bool DisableX3ProjectInstanceReuse { get; set; }
		public Version VersionToReportToUpdateServiceHack { get; set; }
		public bool AbsolutelyDisableAutoUpdateSystem { get; set; }
		public bool DisableFirmwareUpdateCheck { get; set; }
		public bool DiskImagesAndVideos { get; set; }
		public bool ShowTemplateSizes { get; set; }
		public bool EditableThirdPartyControls { get; set; }
		public string ExplicitFontFallbackOverride { get; set; }
		public string ExplicitFontPathOnDiskAndFamilyName { get; set; }
		public string ExplicitPostscriptFontNameAndFamilyName { get; set; }
		public bool DoVectorPrinting { get; set; }

		#endregion
	}
}
