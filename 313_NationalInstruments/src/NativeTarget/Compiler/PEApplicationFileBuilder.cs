using System.Reflection;
using NationalInstruments.Core.IO;
using NationalInstruments.Dfir.Component;
using NationalInstruments.MocCommon.Components.Compiler;

namespace NationalInstruments.NativeTarget.Compiler
{
	/// <summary>
	/// A file builder that creates native application (.exe)s.
	/// </summary>
	internal sealed class PEApplicationFileBuilder : PEFileBuilder
	{
		/// <summary>
		/// Used only when the application gives no icon path; it is looked up next to the running
		/// assembly.
		/// </summary>
		private const string DefaultIconFileName = "BuiltExecutable.ico";
		private const string DefaultIconFileRelativeDirectory = @"Icons";

		/// <summary>
		/// Initializes a new instance of the <see cref="PEApplicationFileBuilder"/> class using the specified build information.
		/// </summary>
		public PEApplicationFileBuilder(
			NationalInstruments.Dfir.DfirRoot targetDfir,
			NationalInstruments.MocCommon.Components.Compiler.ComponentBuildResult componentBuildResult,
			IExecutableDataBuilder leifBuilder,
			LeifConfiguration leifConfiguration)
			: base(targetDfir, componentBuildResult, leifBuilder, leifConfiguration)
		{
		}

		/// <summary>
		/// These identifiers must match the ones the application shell reads at startup; each holds
		/// a single byte, 1 for enabled and 0 for disabled.
		/// </summary>
		internal static readonly System.IntPtr EnableBackgroundExecutionWarningFlagResourceIdentifier = (System.IntPtr) 1000;
		internal static readonly System.IntPtr EnableSplashScreenFlagResourceIdentifier = (System.IntPtr)1001;

		/// <summary>
		/// Get the file name of the C file
		/// </summary>
		protected override string TemplateFileName
		{
			// The application is built from this shell template; the GLL builder uses a different
			// one.
			get { return @"appshell.lib"; }
		}

		/// <summary>
		/// Adds the dfir manager data into the executable template file.
		/// </summary>
		protected override void AddTargetSpecificData()
		{
			// The icon goes in first; an invalid icon is recorded as a compile error on the target
			// rather than thrown, so the flag resources are still written after it.
			AddIconData();
			AddBackgroundExecutionWarningFlag();
			AddSplashScreenFlag();
		}

		private void AddBackgroundExecutionWarningFlag()
		{
			var appRoot = (ApplicationRoot)BuildableComponentRoot;
			
			// A one-byte payload keeps the flag format fixed: 1 means enabled, 0 means disabled.
			byte[] flagBytes = {(byte)(appRoot.EnableBackgroundExecutionWarning ? 1 : 0)};

			ResourceEditor.UpdateResource(ResourceEditor.ResourceType.RT_RCDATA, 
				EnableBackgroundExecutionWarningFlagResourceIdentifier, LanguageCodes.NeutralLanguageIdentifier, flagBytes);
		}

		private void AddSplashScreenFlag()
		{
			var appRoot = (ApplicationRoot)BuildableComponentRoot;

			byte[] flagBytes = { (byte)(appRoot.EnableSplashScreenOnLaunch ? 1 : 0) };

			ResourceEditor.UpdateResource(ResourceEditor.ResourceType.RT_RCDATA,
				EnableSplashScreenFlagResourceIdentifier, LanguageCodes.NeutralLanguageIdentifier, flagBytes);
		}

		private void AddIconData()
		{
			// If the absolute path isn't specified then the default icon will be used.
			var iconAbsolutePath =
				GetAbsoluteIconFilePath(((ApplicationRoot) BuildableComponentRoot).IconFileRelativePath);

			// Only an invalid icon file is caught here; any other exception means the build itself
			// is broken and is left to propagate.
			try
			{
				var manipulator = new WindowsIconManipulator(iconAbsolutePath);
				manipulator.AddIconResourceIntoApplicationExecutableFile(ResourceEditor);
			}
			catch (ComponentTargetIconFileInvalidException)
			{
				// If the custom icon file is busted, mark a compile error on the target.
				// Otherwise, another exception means build is totally broken, so don't catch it.
				if (string.IsNullOrEmpty(((ApplicationRoot)BuildableComponentRoot).IconFileRelativePath))
				{
					// An empty path means the bundled default icon was the one that failed, which
					// calls for a different message than a bad user file.
					ComponentTargetCompileErrorHelpers.SetComponentTargetCompileError(BuildableComponentRoot.DfirRoot, ComponentModelOfComputationUserMessage.InvalidDefaultIcon);
				}
				else
				{
					ComponentTargetCompileErrorHelpers.SetComponentTargetCompileError(BuildableComponentRoot.DfirRoot, ComponentModelOfComputationUserMessage.InvalidIconFile);
				}
			}
		}

		/// <summary>
		/// Gets the absolute path for the executable icon file.
		/// </summary>
		/// <param name="relativePath">The relative path.</param>
		private string GetAbsoluteIconFilePath(string relativePath)
		{
			if (string.IsNullOrEmpty(relativePath))
			{
				// The default icon comes from the Icons folder beside the executing assembly, for
				// example <assemblyDir>\Icons\BuiltExecutable.ico.
				return LongPath.Combine(LongPath.GetDirectoryName(Assembly.GetExecutingAssembly().Location), DefaultIconFileRelativeDirectory, DefaultIconFileName);
			}

			// A relative path given by the user is resolved against the component's source
			// directory, not the output directory.
			return LongPath.Combine(BuildableComponentRoot.ComponentSourceDirectory, relativePath);
		}
	}
}
