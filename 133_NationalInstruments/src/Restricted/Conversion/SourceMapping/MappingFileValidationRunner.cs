/*
 * Validates mapping files from a command-line style entry point. Validate creates a WPF
 * Application, queues the work at background priority, and blocks in Run until ShutDown disposes
 * the composition host and stops the dispatcher. The work first sets up the host, the installed
 * LabVIEW versions, the log and an optional results file path. It then validates either a package,
 * which is preferred when a package id is given, or loose mapping files. Results are appended to a
 * tab-separated text file, and an exception is thrown when the validator recorded no validated
 * files. _host is set by Initialize and cleared by ShutDown, so the validation methods only work
 * between those two calls.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace NationalInstruments.Restricted.Conversion.SourceMapping
{
	internal class MappingFileValidationRunner
	{
		private readonly MappingFileValidationSettings _settings;
		private NationalInstruments.Composition.ICompositionHost _host;
		private string _resultsFilePath;

		public MappingFileValidationRunner(MappingFileValidationSettings settings)
		{
			_settings = settings;
		}

		public void Validate(CoreEventLog log)
		{
			// The Application is created before the work is queued, and its Run loop pumps that
			// work until ShutDown calls InvokeShutdown.
			var app = new Application();
			ConversionRunner.StartAtBackgroundPriority(async () =>
			{
				try
				{
					Initialize(log);
					await ValidateAsync();
				}
				finally
				{
					// Shutting down in finally ends the dispatcher loop even when validation
					// throws; without it, app.Run would never return.
					ShutDown();
				}
			});

			app.Run();
		}

		internal async Task ValidateAsync()
		{
			// There is a purposeful preference for validating the package, if the package switch was used.
			// Otherwise, we validate the loose mapping file(s).
			if (!string.IsNullOrEmpty(_settings.PackageFileId))
			{
				await ValidatePackageAsync(_settings.PackageFileId);
			}
			else if (!string.IsNullOrEmpty(_settings.MappingFilePath))
			{
				// Used only when no package id is set; if neither setting is present, nothing is
				// validated.
				await ValidateLooseMappingFilesAsync(_settings.MappingFilePath);
			}
		}

		private async Task ValidateLooseMappingFilesAsync(string mappingFilePath)
		{
			// The loader writes to the log that Initialize attached to the ConversionLogManager,
			// so Initialize must run first.
			var fileLoader = new SimpleNextGenFileLoader(_host, _host.GetSharedExportedValue<ConversionLogManager>().Log);

			await fileLoader.InitializeAsync();
			var filePaths = ComputeFileList(mappingFilePath);

			// User code is loading & validating the file but not loading into a persistent store like the package mapping manager.
			var mappingManager = _host.GetSharedExportedValue<MappingManager>();
			// After validation, the error manager holds the errors for these files, keyed by
			// LVPath.
			await mappingManager.ValidateLooseMappingFilesAsync(_host, filePaths, fileLoader);
			var errorManager = _host.GetSharedExportedValue<MappingFileErrorManager>();
			foreach (var filePath in filePaths)
			{
				// have to convert to absolute LVPath in order to match the key in the error manager table
				var lvPath = LVPathHelper.CreateLVPath(filePath);
				var errors = errorManager.GetErrors(lvPath);
				// Each file appends its own lines to the same results file.
				GenerateResultsFile(_host, filePath, errors);
			}
			await fileLoader.CloseAsync();

			// Runs after the loader is closed and the results are written, so a run that validated
			// nothing still leaves its output before the exception.
			AssertValidatorRan(_host, mappingManager);
		}

		private static void AssertValidatorRan(NationalInstruments.Composition.ICompositionHost host, MappingManager mappingManager)
		{
			// Throws InvalidStateException when the validator's MappingFilesValidated collection
			// is empty.
			if (!mappingManager.Validator.MappingFilesValidated.Any())
			{
				throw new InvalidStateException("No mapping files were validated");
			}
		}

		private async Task ValidatePackageAsync(string packageReference)
		{
			// The manager's default mapping location serves as the global mapping directory, and
			// every recorded error is written under the package id.
			await ValidatePackageAsync(_host, packageReference, _host.GetSharedExportedValue<MappingManager>().DefaultMappingLocation);
			var errors = _host.GetSharedExportedValue<MappingFileErrorManager>().AllErrors;
			GenerateResultsFile(_host, packageReference, errors);
		}

		private void Initialize(CoreEventLog log)
		{
			_host = ConversionHelper.SetupCompositionHost(new NationalInstruments.Restricted.Conversion.CommandLine.CommandLineConversionToolFeatureSet(), true);
			ConversionHelper.DisableNewProjectPackageDiscovery(_host);
			InitializeInstalledVersions(_host, _settings);
			_host.GetSharedExportedValue<ConversionLogManager>().Initialize(log);

			// Without an output directory, _resultsFilePath stays null and GenerateResultsFile
			// writes nothing.
			if (_settings.OutputDirectory != null)
			{
				// A mapping path such as Foo.gconversion gives Foo. Otherwise every
				// non-alphanumeric character is stripped from the package id, so my-pkg.1 gives
				// mypkg1.
				string filenameString = !string.IsNullOrEmpty(_settings.MappingFilePath)
					 ? LongPath.GetFileNameWithoutExtension(_settings.MappingFilePath)
					 : _nonAlphanumericRegex.Replace(_settings.PackageFileId, string.Empty);

				// Local time is formatted with the invariant culture, so the file name is the same
				// on every locale and unique to the second.
				var time = DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss", CultureInfo.InvariantCulture);
				string name = "MappingValidationResults_" + filenameString + "_" + time + ".txt";

				_resultsFilePath = LongPath.Combine(_settings.OutputDirectory.ToString(), name);
			}
		}

		internal static async Task ValidatePackageAsync(NationalInstruments.Composition.ICompositionHost host, string packageReference, string globalMappingFileDirectory)
		{
			var fileLoader = new SimpleNextGenFileLoader(host, host.GetSharedExportedValue<ConversionLogManager>().Log);

			await fileLoader.InitializeAsync();

			var mappingManager = host.GetSharedExportedValue<MappingManager>();
			// A null or empty directory skips the global mapping step.
			var validateAgainstGlobalMappings = !string.IsNullOrEmpty(globalMappingFileDirectory);

			// add the file loader to the package container
			mappingManager.CreateAndAssociateMappingFileValidator(fileLoader, packageReference);

			// The validator is associated with the loader before the package reference is added
			// and its mapping files are loaded.
			await fileLoader.AddPackageReferenceAsync(packageReference);
			await LoadAndValidatePackageMappingFilesAsync(host, packageReference);

			// if we have a directory containing 'global' mapping files (i.e. meant to be validated against all package mapping files) let that code run as it does in LabVIEW builds (which should catch duplicate mapping files across packages).
			if (validateAgainstGlobalMappings)
			{
				// Global files are loaded after the package's own mapping files, so duplicates
				// between them can be detected.
				mappingManager.LoadMappingFilesFromDirectory(globalMappingFileDirectory);
			}

			await fileLoader.CloseAsync();

			AssertValidatorRan(host, mappingManager);
		}

		private static async Task LoadAndValidatePackageMappingFilesAsync(NationalInstruments.Composition.ICompositionHost host, string packageReference)
		{
			var mappingManager = host.GetSharedExportedValue<MappingManager>();
			var mappingFiles = FindMappingFilePaths(host, packageReference);
			foreach (var mappingFile in mappingFiles)
			{
				// Files are loaded and validated one at a time, each awaited before the next.
				await mappingManager.LoadAndValidateMappingFileAsync(mappingFile);
			}
		}

		private static IEnumerable<LVPath> FindMappingFilePaths(NationalInstruments.Composition.ICompositionHost host, string packageReference)
		{
			return host.GetSharedExportedValue<PackageMappingManager>().FindMappingFilePaths(packageReference);
		}

		private void GenerateResultsFile(NationalInstruments.Composition.ICompositionHost host, string mappingFilePath, IEnumerable<MappingDefinitionError> errors)
		{
			if (_resultsFilePath == null)
			{
				return;
			}

			// Opened in append mode, so several loose files accumulate in one results file.
			using (var writer = new System.IO.StreamWriter(_resultsFilePath, append: true))
			{
				if (!errors.Any())
				{
					// Returning inside the using block still disposes the writer.
					writer.WriteLine("{0}\tNo Errors", mappingFilePath);
					return;
				}

				foreach (var errorWrapper in errors)
				{
					// Tabs are removed because they separate the columns, and newlines become
					// semicolons so each error fits on one line. For example, a line break
					// followed by tab b after a becomes a;b.
					var prettyContent = errorWrapper.Content.ToPrettyString().Replace("\t", string.Empty);
					var contentOnLine = String.Join(";", prettyContent.Split(new[] { '\n' }));
					// Columns are the mapping file, the flattened content, the error id, the
					// description and the error path.
					writer.WriteLine("{0}\t{1}\t{2}\t{3}\t{4}", mappingFilePath, contentOnLine, errorWrapper.ErrorId, errorWrapper.Description, errorWrapper.Path);
				}
			}
		}

		internal static void InitializeInstalledVersions(NationalInstruments.Composition.ICompositionHost host, MappingFileValidationSettings settings)
		{
			var installInfo = host.GetSharedExportedValue<LabVIEWInstallationInfo>();
			// With explicit paths, each non-null path is registered under its two-digit version
			// (17 for 2017, and so on); otherwise the install info discovers versions itself.
			if (settings.AreLabVIEWPathsSpecifiedExplicitly())
			{
				if (settings.LabVIEW2017Path != null)
				{
					installInfo.AddInstalledVersion(17, false, settings.LabVIEW2017Path);
				}
				if (settings.LabVIEW2018Path != null)
				{
					installInfo.AddInstalledVersion(18, false, settings.LabVIEW2018Path);
				}
				if (settings.LabVIEW2019Path != null)
				{
					installInfo.AddInstalledVersion(19, false, settings.LabVIEW2019Path);
				}
				if (settings.LabVIEW2020Path != null)
				{
					installInfo.AddInstalledVersion(20, false, settings.LabVIEW2020Path);
				}
			}
			else
			{
				installInfo.Initialize();
			}
		}

		private static IEnumerable<string> ComputeFileList(string mappingFilePath)
		{
			var fileList = new List<string>();
			// A directory expands to its .gconversion files. Any other value is passed through as
			// a single file path, without an existence check.
			if (LongPathDirectory.Exists(mappingFilePath))
			{
				fileList.AddRange(LongPathDirectory.EnumerateFiles(mappingFilePath, "*.gconversion"));
			}
			else
			{
				fileList.Add(mappingFilePath);
			}
			return fileList;
		}

		private void ShutDown()
		{
			// The host is disposed and cleared before the dispatcher is told to stop.
			_host.Dispose();
			_host = null;
			Dispatcher.CurrentDispatcher.InvokeShutdown();
		}

		/// <summary>
		/// Matches every character outside ASCII letters and digits, so the package id can be used
		/// in a file name.
		/// </summary>
		private static readonly Regex _nonAlphanumericRegex = new Regex("[^a-zA-Z0-9]", RegexOptions.Compiled);
	}
}
