/*
 * Runs the Convert tool: it reads conversion options from the command line into a
 * ConversionUISettings instance, collects the input files and directories, and starts the
 * conversion wizard with them. Run first scans only for AutoRun; when it is absent, saved settings
 * are loaded before the full parse, so the values given on the command line are set after them.
 * TryParseCommandLineArguments then parses a visible and a hidden option set, sorts the leftover
 * arguments into files or directories, and expands any file lists. Each setting taken from the
 * command line is stored with SettingsLifetime.DoNotPersist. A help request, or a leftover
 * argument that looks like an option, prints help and stops the run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using Mono.Options;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.ConversionWizard;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.FileTypes.VI.TerminalReordering;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.Conversion.Classic.ConversionWizard;
using BasicConvertSettings = NationalInstruments.Conversion.Classic.ConvertSettings;

namespace NationalInstruments.Restricted.Conversion.CommandLine
{
    /// <summary>
    /// The command-line mode that converts files; Run is its entry point.
    /// </summary>
    internal class ConvertToolMode : CommandLineToolMode
    {
        #region Fields

        /// <summary>
        /// Source of the feature set provider passed to the wizard when conversion starts.
        /// </summary>
        private readonly CodeReadiness _codeReadiness;

        #endregion Fields

        #region Constructor

        public ConvertToolMode(
            CodeReadiness codeReadiness)
        {
            _codeReadiness = codeReadiness;
        }

        #endregion Constructor

        #region Public methods

        /// <summary>
        /// The two steps must run in this order: saved settings are loaded first, and command-line
        /// values are then set on the same settings object. A false result from either step returns
        /// before the wizard is invoked, and the file and directory lists are filled only by the
        /// second step.
        /// </summary>
        public override void Run(Collection<string> arguments, CoreEventLog conversionLog)
        {
            var directories = new List<LVPath>();
            var files = new List<LVPath>();
            var userInterfaceSettings = new ConversionUISettings();

            var outcome = LoadConversionPreferences(userInterfaceSettings, arguments, conversionLog);

            if (outcome == false)
            {
                return;
            }

            if (TryParseCommandLineArguments(arguments, directories, files, conversionLog, userInterfaceSettings))
            {
                ConversionWizardHelpers.InvokeWizard(
                        conversionLog,
                        _codeReadiness.CreateFeatureSetProvider(),
                        userInterfaceSettings,
                        directories,
                        files);
            }
        } 

        #endregion Public methods

        #region Private/internal methods

        /// <summary>
        /// Parses only the AutoRun flag. Mono.Options leaves every other argument unmatched instead
        /// of failing, so the full parse later still sees them. The method returns false only when
        /// this parse throws OptionException. With null or empty arguments, autoRun stays false and
        /// saved settings are loaded.
        /// </summary>
        private static bool LoadConversionPreferences(ConversionUISettings userInterfaceSettings, Collection<string> args, CoreEventLog log)
        {
            var autoRun = false;
            if (args != null && args.Any())
            {
                var options = new OptionSet()
                {    
                     {
                        "AutoRun",
                        "Automatically runs conversion with no user interaction.",
                        v => autoRun = v != null
                        }
                };

                try
                {
                    options.Parse(args);
                }
                catch (OptionException)
                {
                    return false;
                }
            }

            if (!autoRun)
            {
                // If we aren't in auto-run mode, load the settings into the settings class.
                userInterfaceSettings.LoadSettings();
            }

            return true;
        }

        /// <summary>
        /// Parse the given list of arguments.
        /// </summary>
        /// <param name="args">The list of all the arguments from the command line.</param>
        /// <param name="directories">The list of all the directory paths to be converted.</param>
        /// <param name="files">The list of all the file paths to be converted.</param>
        /// <param name="log">The event log to log error messages to.</param>
        /// <param name="settings">Settings for the user interface.</param>
        /// <returns>True if and only if the arguments were parsed successfully.</returns>
        public static bool TryParseCommandLineArguments(
            Collection<string> args,
            List<LVPath> directories,
            List<LVPath> files,
            CoreEventLog log,
            ConversionUISettings settings)
        {
            // A computed default output directory is filled in before the empty-arguments return,
            // so even a run with no arguments has one. An o option parsed later replaces it.
            if (string.IsNullOrEmpty(settings.OutputDirectory))
            {
                settings.SetOutputDirectory(
                    LVPathHelper.LVPathToString(
                        ConversionHelper.ComputeDefaultOutputDirectory()),
                    SettingsLifetime.DoNotPersist);
            }
            
            // With no arguments, the file and directory lists stay empty and the method reports
            // success.
            if (args == null ||!args.Any())
            {
                return true;
            }

            // Each entry is made absolute when its option is parsed, but the files are read only
            // after all options are parsed, so a lv option given anywhere on the line is known
            // before <labview> is replaced.
            var fileLists = new List<string>();

            var showHelp = false;

            var options = new OptionSet();
            // In these Mono.Options prototypes, names split by | are aliases, and a trailing =
            // means the option needs a value; a missing value throws OptionException during Parse.
            options.Add(
                "o|outputDirectory=",
                "VALUE is the directory to store output files with time stamped folder.",
                v => settings.SetOutputDirectory(v, SettingsLifetime.DoNotPersist));
            options.Add(
                "fl|fileList=",
                "VALUE is a path to a text file with a list of files or directories to convert. You can use the root <labview>, which will be replaced with the path specified with /LabVIEWDirectory",
                v => fileLists.Add(LongPath.GetFullPath(v)));
            options.Add(
                "lv|LabVIEWDirectory=",
                "VALUE is the LabVIEW directory.",
                v => settings.SetLabVIEWDirectory(CreateRootedPath(v, log), SettingsLifetime.DoNotPersist));
            // For flags without =, Mono.Options passes a non-null value when the flag appears as
            // "-DoNotRecurse" or "-DoNotRecurse+", and null for "-DoNotRecurse-". So v != null
            // turns the setting on only in the first two forms.
            options.Add(
                "DoNotRecurse",
                "Do not recurse into subdirectories.",
                v => settings.SetDoNotRecurse(v != null, SettingsLifetime.DoNotPersist));
            options.Add(
                "pw|passwordFile=",
                "VALUE is the file that specifies passwords. See Note 1 for more information.",
                v => settings.SetPasswordFilePath(v, SettingsLifetime.DoNotPersist));
            options.Add(
                "AutoRun",
                "Automatically runs conversion with no user interaction.",
                v => settings.SetAutoRun(v != null, SettingsLifetime.DoNotPersist));
            options.Add(
                "DoNotCleanUpBlockDiagram",
                "Do not perform block diagram cleanup on VIs.",
                v => settings.SetDoNotCleanUpBlockDiagram(v != null, SettingsLifetime.DoNotPersist));
            options.Add(
                "DoNotCopyDescriptions",
                "Do not copy file descriptions (such as context help) into the converted files.",
                v => settings.SetDoNotCopyDescriptions(v != null, SettingsLifetime.DoNotPersist));
            options.Add(
                "DoNotPlaceControl",
                "Leave controls in unplaced items tray.",
                v => settings.SetDoNotPlaceControl(v != null, SettingsLifetime.DoNotPersist));
            options.Add(
                "ConvertLabVIEWFiles",
                "Convert files from LabVIEW.",
                v => settings.SetConvertLabVIEWFiles(v != null, SettingsLifetime.DoNotPersist));
            // ComputeFileTarget maps the value to FPGA or Host; this option never fails on an
            // unexpected value.
            options.Add(
                "TargetOfClassFileToBeMapped=",
                "The class target Host or Fpga to consult for mapping generation",
                v => settings.SetTargetOfClassFileToBeMapped(ComputeFileTarget(v), SettingsLifetime.DoNotPersist));
            options.Add(
                "TryToConvertLicensedFiles",
                "Convert licensed files if the passwords are provided. Otherwise, licensed files are not converted and any references will be broken.",
                v => settings.SetTryToConvertLicensedFiles(v != null, SettingsLifetime.DoNotPersist));
            options.Add(
                "SkipNonNIFiles",
                "Do not copy non-NI files in selected projects and folders to the destination directory.",
                v => settings.SetCopyNonNIFiles(false, SettingsLifetime.DoNotPersist));
            options.Add(
                "GenerateReportInCsvFormat",
                "Generate a CSV conversion report per project",
                v => settings.SetGenerateReportInCsvFormat(v != null, SettingsLifetime.DoNotPersist));
            options.Add(
                "GenerateReportInXmlFormat",
                "Generate a XML conversion report per project",
                v => settings.SetGenerateReportInXmlFormat(v != null, SettingsLifetime.DoNotPersist));
            options.Add(
                "GenerateResultsFile",
                "Generate Results.txt",
                v => settings.SetGenerateResultsFile(v != null, SettingsLifetime.DoNotPersist));
            // The value goes through ParseVIConversionMode; anything but auto or both, in any
            // case, throws OptionException and fails the whole parse.
            options.Add(
                "VIConversionMode=",
                "\nDetermines the converted file type for VIs used on an FPGA target.\n\nSpecify VALUE as one of the following modes:\n\nBoth – Converts VIs that are targeted to a .lvproj's FPGA target as both .gvi and .gcdl. Ignores files not referenced by a .lvproj.\n\nAuto (default) – Converts VIs that are targeted to a .lvproj's FPGA target as .gvi and/or .gcdl depending on how the VI is called: top-level VIs convert as .gvi; VIs called from a .gcdl or from inside a SCL convert as .gcdl. Ignores files not referenced by a .lvproj.\\n\\n",
                v => settings.SetVIConversionMode(ParseVIConversionMode(v), SettingsLifetime.DoNotPersist)
                );
            options.Add(
                "updateAccessorNames",
                "Update accessor names according to LabVIEW NXG accessor name format.",
                v => settings.SetUpdateAccessorNames(v != null, SettingsLifetime.DoNotPersist)
                );
            options.Add(
                "Is64Bit",
                "Specify whether to prefer 64 bit as the bitness version of installed LabVIEW Directory.",
                v => settings.SetIs64Bit(v != null, SettingsLifetime.DoNotPersist)
                );

            options.Add(
                "InputMappingFilePath=",
                "VALUE is the path to a mapping file used to mutate files as they are converted.",
                v => settings.SetInputMappingFilePath(CreateRootedPath(v, log), SettingsLifetime.DoNotPersist)
                );
            options.Add(
                "FileCulture=",
                "VALUE is the code for the culture in which the input files were localized. These codes are supported: en-EN, fr-FR, de-DE, zh-CN, ja-JP, ko-KR.",
                v =>
                    {
                        // CultureInfo.GetCultureInfo throws CultureNotFoundException for an
                        // unknown name, and a known culture outside
                        // SupportedInputLocalizationCultures throws ArgumentException. Neither is
                        // an OptionException, so the catch after Parse does not handle them.
                        var culture = CultureInfo.GetCultureInfo(v);

                        if (culture == null || !BasicConvertSettings.SupportedInputLocalizationCultures.Contains(culture))
                        {
                            throw new ArgumentException("Invalid culture value: " + v);
                        }
                                
                        settings.SetLocalizedCulture(culture, SettingsLifetime.DoNotPersist);
                    }
                );
            // The value is split on colons into the parts of the name; for example "A:B:C" gives a
            // QualifiedName of A, B and C. An empty value gives QualifiedName.Empty.
            options.Add(
                "DefaultNamespace=",
                "VALUE is the default namespace that will be applied to converted files that were not part of an existing library (.lvlib).Parts of the namespace should be colon-separated.",
                v => settings.SetDefaultNamespace(
                    string.IsNullOrEmpty(v) ? QualifiedName.Empty : new QualifiedName(
                        v.Split(new[] { ':' })),
                    SettingsLifetime.DoNotPersist
                    )
                );
            // The sense is inverted: giving the flag turns componentization off, while
            // "-ExistingLibrariesOnly-" passes null and turns it on.
            options.Add(
                "ExistingLibrariesOnly",
                "Specify that only contents of existing libraries (.lvlibs) should be converted into libraries (.gcomps), instead of all files.",
                v => settings.SetEnableProjectComponentization(v == null, SettingsLifetime.DoNotPersist)
                );
            // Only records the request; help is shown after the leftover arguments have been
            // checked.
            options.Add(
                "h|help",
                "Command for help.",
                v => showHelp = v != null);

            //These are hidden options that are not listed in the help message
            var hiddenOptions = new OptionSet { 
            { "applyDriverRules", string.Empty, v => {
                // Turns on four settings together. A minus-suffixed form passes null and changes
                // none of them, so they keep their earlier values.
                if (v!=null)
                {
                    settings.SetUse5335(true, SettingsLifetime.DoNotPersist);
                    settings.SetUpdateErrorTerminalPosition(true, SettingsLifetime.DoNotPersist);
                    settings.SetUpdateAccessorNames(true, SettingsLifetime.DoNotPersist);
                    settings.SetConvertLabVIEWFiles(true, SettingsLifetime.DoNotPersist);
                }
            }},
            { "LicenseCheck", "To enable license check for non-distribution build",
                EnableLicenseCheck},
            { "use5335", string.Empty,
                v => settings.SetUse5335(v != null, SettingsLifetime.DoNotPersist)},
            { "icln", string.Empty, v => {
                // Only switches the external function conversion mode; without the flag, the mode
                // stays as it was before parsing.
                if (v!=null)
                {
                    settings.SetExternalFunctionConversionMode(ExternalFunctionConversionMode.ToIntermediateCallLibraryNode, SettingsLifetime.DoNotPersist);
                }}},
            { "updateErrorTerminalPosition", string.Empty,
                v => settings.SetUpdateErrorTerminalPosition(v != null, SettingsLifetime.DoNotPersist)},
            { "convertBuiltInFiles", string.Empty,
                v => settings.SetConvertBuiltInFiles(v != null, SettingsLifetime.DoNotPersist)},
            { "logSkippedBuiltInFiles", string.Empty,
                v => settings.SetLogSkippedBuiltInFiles(v != null, SettingsLifetime.DoNotPersist)},
            { "convertBinaryData", string.Empty,
                v => settings.SetConvertBinaryStringsToByteData(v != null, SettingsLifetime.DoNotPersist)},
            { "layoutAlgorithmName=",
                string.Empty, v => settings.SetLayoutAlgorithmName(v, SettingsLifetime.DoNotPersist)},
            { "AllowPrototype", string.Empty,
                v => settings.SetAllowPrototype( v != null, SettingsLifetime.DoNotPersist)},
            { "AllowIncomplete", string.Empty,
                v => settings.SetAllowIncomplete( v != null, SettingsLifetime.DoNotPersist)},
            { "IncludeNewTerminalIds", string.Empty,
                v => settings.SetIncludeNewTerminalIds(v != null, SettingsLifetime.DoNotPersist)},
            { "AddPassFailEntriesToJsonReport", "Add pass fail information to the json report",
                v => settings.SetAddPassFailEntriesToJsonReport(v != null, SettingsLifetime.DoNotPersist)},
            };

            // Replaced by the leftovers of each parse, so after both parses only arguments matched
            // by neither set remain.
            var remainingArgs = new List<string>();
            try
            {
                // The visible set parses first and the hidden set runs over its leftovers, so
                // hidden options never appear in options.DescribeOptions. The single catch covers
                // a failure in either set, including OptionException thrown from value callbacks.
                remainingArgs = options.Parse(args);
                remainingArgs = hiddenOptions.Parse(remainingArgs);
                // Registers only the visible options, and only after both parses succeed.
                RegisterParsableOptionsForTest(options);
            }
            catch (OptionException e)
            {
                Console.Error.WriteLine(e.Message);
                return false;
            }

            if (!showHelp)
            {
                foreach (var item in remainingArgs)
                {
                    // A leftover that still starts with "/", "-" or "--" matched no option, so it
                    // triggers help instead of being taken as a path. For example, "C:\a.vi
                    // -bogus" adds C:\a.vi and then stops at -bogus.
                    if (item.StartsWith("/", StringComparison.Ordinal) ||
                        item.StartsWith("--", StringComparison.Ordinal) ||
                        item.StartsWith("-", StringComparison.Ordinal))
                    {
                        showHelp = true;
                        break;
                    }
                    // Becomes a directory if one exists at that path and a file otherwise, so a
                    // path that does not exist is still queued as a file.
                    AddFileOrDirectory(LVPathHelper.CreateLVPath(item), files, directories);
                }
            }

            // The help lists the visible options only. Returning false keeps Run from starting the
            // wizard, even though some paths may already be in the lists.
            if (showHelp)
            {
                TestLogger.LogCommandLine("showHelp", true);
                ConvertToolMode.ShowConversionHelpMessage(log, options.DescribeOptions());
                return false;
            }

            // Logged once for the whole run, however many lists were given.
            if (fileLists.Count > 0)
            {
                TestLogger.LogCommandLine("fileLists", "True");
            }

            foreach (var fileList in fileLists)
            {
                // A missing list file ends the parse with false; lists read before it have already
                // added their paths.
                if (!LongPathFile.Exists(fileList))
                {
                    return false;
                }

                // Relative lines in a list resolve against the directory of the list file itself,
                // through the resolver built below, which also receives the LabVIEW directory.
                var directory = LongPath.GetDirectoryName(fileList);
                using (var reader = new StreamReader(fileList))
                {
                    var labviewDirectoryLVPath = settings.LabVIEWDirectory;

                    //This resolver is used to compute the full paths to the relative paths provided in the first argument
                    var resolver = new BasicPathResolver((LVPath)labviewDirectoryLVPath, LVPathHelper.CreateLVPath(directory));

                    while (!reader.EndOfStream)
                    {
                        var line = reader.ReadLine();
                        // Blank and whitespace-only lines are skipped.
                        if (!string.IsNullOrWhiteSpace(line))
                        {
                            // With a LabVIEW directory set, every "<labview>" in the line is
                            // replaced by it; for example, with C:\LV, "<labview>\A.vi" becomes
                            // "C:\LV\A.vi". Without one, only lines that contain the token fail
                            // the parse, and other lines are still used.
                            if ((LVPath)labviewDirectoryLVPath != null)
                            {
                                TestLogger.LogCommandLine("LabVIEWDirectory", 
                                    !LVPathHelper.IsNullOrEmpty(labviewDirectoryLVPath) );
                                line = line.Replace("<labview>", LVPathHelper.LVPathToString(labviewDirectoryLVPath));
                            }
                            else if (line.Contains("<labview>"))
                            {
                                //A <labview> root cannot be resolved without a LabVIEW directory
                                return false;
                            }
                            // The line is resolved with the resolver, so a relative entry such as
                            // "sub\B.vi" in a list stored in C:\lists becomes C:\lists\sub\B.vi.
                            var path = LVPathHelper.GetFullPath(LVPathHelper.CreateLVPath(line), resolver);
                            try
                            {
                                if (!FilePathHasInvalidChars(line))
                                {
                                    LongPath.GetDirectoryName(line);
                                }
                            }
                            catch (ArgumentException)
                            {
                            }
                            catch (PathTooLongException)
                            {
                            }

                            // The resolved path goes through the same directory-or-file test as
                            // paths given directly on the command line.
                            AddFileOrDirectory(path, files, directories);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Prints the convert tool's syntax, sample commands and password file note. When
        /// optionsMessage is null, as when it is called from the Mode parser, the option list is
        /// left out.
        /// </summary>
        internal static void ShowConversionHelpMessage(CoreEventLog log, string optionsMessage = null)
        {
            CommandLineUtilities.ShowCommandLineHelpMessage(
                "{0} -- Converts LabVIEW files to LabVIEW Communications files\r\nSyntax: {0} [files] [options]\r\n[files]   is a space separated list of files for {0} to convert.\r\n          The list can contain VIs, a directory that contains VIs, or VIs in an LLB.\r\n[options] are defined as the following:",
                optionsMessage,
                "For examples, refer to the following sample commands.\r\n        1. {0} C:\\Some\\VI.vi -o C:\\OutputDirectory\r\n           Conversion tool converts C:\\Some\\VI.vi and saves the results in C:\\OutputDirectory.\r\n        2. {0} C:\\Some\\Directory -o C:\\OutputDirectory\r\n           Conversion tool converts all related files in the folder C:\\Some\\Directory and saves results in C:\\OutputDirectory.\r\n        3. {0} -fl C:\\Some\\FilesList.txt -lv C:\\ProgramData\\LabVIEW -o C:\\outputDirectory\r\n           FileList.txt specifies the paths to the files to convert.\r\n           Conversion tool will read the paths in the text file and convert all the files read.\r\n           You can use LabVIEWDirectory to replace the directory name with <labview>. e.g:\r\n           Use <labview>\\A.vi to replace C:\\ProgramData\\LabVIEW\\A.vi\r\n        4. {0} C:\\Some\\LLB.llb\\viInLLB.vi -o C:\\outputDirectory\r\n           Conversion tool reads the VIs in the LLB file and converts them to LabVIEW Communications files.",
                CommandLineUtilities.PasswordFileMessage,
                log);
        }

        /// <summary>
        /// A null or empty path counts as having no invalid characters.
        /// </summary>
        private static bool FilePathHasInvalidChars(string path)
        {
            return !string.IsNullOrEmpty(path) && (path.IndexOfAny(LongPath.GetInvalidPathChars()) >= 0);
        }

        /// <summary>
        /// Only "Fpga", compared ignoring case, gives FPGA; every other value, including a
        /// misspelling, gives Host.
        /// </summary>
        private static ReorderingFileTarget ComputeFileTarget(string target)
        {
            if (target.Equals("Fpga", StringComparison.OrdinalIgnoreCase))
            {
                return ReorderingFileTarget.FPGA;
            }
            return ReorderingFileTarget.Host;
        }

        /// <summary>
        /// Handler of the licenseCheck command line argument, which is meant to enable
        /// license check for the non distribution build.
        /// </summary>
        private static void EnableLicenseCheck(string v)
        {

        }

        /// <summary>
        /// Resolves the path with no base path, so a relative value is expected to become absolute.
        /// The result is null when the resolved path is not an AbsolutePath.
        /// </summary>
        private static AbsolutePath CreateRootedPath(string path, CoreEventLog log)
        {
            //Create and resolve the LVPath with no base path to get the full path
            var fullPath = LVPathHelper.GetFullPath(LVPathHelper.CreateLVPath(path), null) as AbsolutePath;
            var rootedPath = fullPath as AbsolutePath;

            return rootedPath;
        }

        /// <summary>
        /// The existence of a directory alone decides the list, and no file check is made.
        /// </summary>
        private static void AddFileOrDirectory(LVPath path, List<LVPath> files, List<LVPath> directories)
        {
            if (LVPathHelper.DirectoryExists(path, null, null))
            {
                directories.Add(path);
            }
            else
            {
                files.Add(path);
            }
        }

        /// <summary>
        /// Lowering the value makes the match ignore case, so "AUTO" and "Both" are accepted. The
        /// OptionException thrown for other values fails the surrounding parse.
        /// </summary>
        private static VIConversionMode ParseVIConversionMode(string modeString)
        {
            modeString = modeString.ToLower(CultureInfo.CurrentCulture);
            switch (modeString)
            {
                case "auto":
                    return VIConversionMode.Auto;
                case "both":
                    return VIConversionMode.Both;
                default:
                    throw new OptionException("Invalid value, '" + modeString + "' for VIConversionMode.",
                                              "VIConversionMode");
            }
        }

        /// <summary>
        /// Records each visible option's text form with TestLogger, and only when
        /// TestLogger.CommandLineTest is set.
        /// </summary>
        private static void RegisterParsableOptionsForTest(OptionSet options)
        {
            if (TestLogger.CommandLineTest)
            {
                EnumerableExtensions.SafeForEach<Option>(options, option => TestLogger.AddOptions(option.ToString()));
            }
        }
        #endregion Private/internal methods
    }
}
