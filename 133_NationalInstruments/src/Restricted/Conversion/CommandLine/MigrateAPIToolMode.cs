/*
 * Runs the API migration scripting mode from the command line. Run parses and checks the arguments
 * into a MigrationSettings object, and only if that succeeds does it build a composition host and
 * hand the settings to a MigrationScriptRunner. TryParseCommandLineArguments fills the settings
 * through Mono.Options callbacks, then chooses a mapping mode from the path options given. The
 * modes are single-version mapping from a file list or a folder/LLB, single VI or CTL mapping to
 * one converted file, or a multi-year run read from an API list file, which can become VI-to-VI
 * mapping. Any failed check returns false, and Run then returns without scripting.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Mono.Options;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.Conversion.APIMigration;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.LLB;

namespace NationalInstruments.Restricted.Conversion.CommandLine
{
    /// <summary>
    /// Parses the arguments and perform the scripting for migration files.
    /// </summary>
    internal class MigrateAPIToolMode : CommandLineToolMode
    {
        ///<summary>
        /// The Run method.
        /// </summary>
        public override void Run(Collection<string> arguments, CoreEventLog conversionLog)
        {
            NIErrorReporting.Initialize("Conversion Mapping File Generator", "R4");
            MigrationSettings migrationSettings = new MigrationSettings();

            // Parse arguments for scripting, output messages if arguments are inappropriate
            if (!TryParseCommandLineArguments(migrationSettings, arguments, conversionLog))
            {
                // Help was shown or an argument check failed, so no host is created and no script
                // runs.
                return;
            }

            // The host exists only for the script run and is disposed when RunScript returns or
            // throws.
            using (ICompositionHost host = ConversionHelper.SetupCompositionHost(new CommandLineConversionToolFeatureSet(), false))
            {
                // Set to Restricted before the settings are logged and the runner is created,
                // within the host's lifetime.
                CodeReadinessSupport.ReadinessLevel = CodeReadiness.Restricted;
                ConversionUsageMessage.LogSettings("MigrationSettings", migrationSettings);
                MigrationScriptRunner scriptRunner = new MigrationScriptRunner(host, migrationSettings, conversionLog);
                scriptRunner.RunScript();
            }
        }

        /// <summary>
        /// Parse the arguments to get useful information for scripting.
        /// </summary>
        private static bool TryParseCommandLineArguments(MigrationSettings migrationSettings, Collection<string> args, CoreEventLog log)
        {
            // These locals are filled by option callbacks during Parse. The years stay strings
            // until the range checks after parsing.
            bool showHelp = false;
            string startYearString = null;
            string endYearString = null;

            // Use OptionSet function to parse arguments.
            var options = new OptionSet {
            { "o|outputDirectory=", "VALUE is the output directory for scripting results.", v => migrationSettings.OutputDirectory = v },
            { "s|start=", "VALUE is the year of earliest version of this API.", v => startYearString = v },
            { "e|end=", "VALUE is the year of latest version of this API.", v => endYearString = v },
            { "c|classicAPIList=", "VALUE is the path of the txt file that contains classic API and typedef directories from earliest version to latest version.", v => migrationSettings.ClassicApiPathList = v },
            { "classicAPIPath=", "VALUE is the path of classic API or typedef. It could be the path to an API folder, an LLb, a VI, a VI inside LLB, typedef folder, a CTL, a CTL inside LLB, or a folder or LLB containing CTL and VI both.", 
                v => migrationSettings.ClassicApiPath = LVPathHelper.CreateLVPath(v) },
            { "fl|singleVersionFileList=", "VALUE is the path to the txt file that contains the path to each VI or each typedef to parse. Use this option when you need script many VIs that do not have connector pane changes.", v => migrationSettings.ClassicVICtlFileList = v },
            { "n|newAPIPath=", "VALUE is the directory of the converted new API or typedef. Specify the path to converted VI if you are creating a VI to VI mapping, the path to converted typedef if you are creating a CTL to LVTYPE mapping, otherwise specify the path to the new API/typedef folder.", v => migrationSettings.NgApiPath = v },
            { "pw|passwordFile=", "VALUE is the file that specifies passwords. See Note 1 for more information.", v => migrationSettings.PasswordFilePath = v }, 
            { "a|alwaysGenerateMigration", "Always generate migration file even nothing changes if this option is set",  v => migrationSettings.AlwaysGenerateMigration = v != null},
            { "swapErrorTerminal", "Use this option if the VIs are converted with error terminal swapping to the second position.",  v => migrationSettings.SwapErrorTerminal = v != null},
            { "p|namePrefix=", "VALUE is the name prefix added to the converted VI.", v => {migrationSettings.NamePrefix = v; migrationSettings.MangleName = !string.IsNullOrEmpty(v);} }, 
            { "includeNewTerminalIds", "Whether to include the new terminal indices in the mapping file", v => migrationSettings.IncludeNewTerminalIds = v != null},
            { "component=", "VALUE is the component name of your API. Use DefaultComponent as a default name.", v => migrationSettings.ComponentName = v },
            { "target=", "VALUE is the target name of your API. Currently, it is either Host or FPGA.", v => migrationSettings.TargetName = v },
            { "h|help", "Command for help.",  v => showHelp = v != null},
           };
            // Each option's callback runs during Parse and writes directly into migrationSettings
            // or the locals above. Flag options receive a non-null value when present, so v !=
            // null turns them into booleans. The namePrefix callback also sets MangleName, so an
            // empty prefix turns name mangling off.
            try
            {
                // A malformed option ends parsing with false after its message is written.
                options.Parse(args);
            }
            catch (OptionException e)
            {
                // Parse errors are written to standard error, not to the conversion log.
                Console.Error.WriteLine(e.Message);
                return false;
            }

            // Check all arguments for scripting, missing arguments or contradicted options will cause the scripting to quit.
            if (!args.Any() || showHelp)
            {
                // With no arguments at all, or with -h, the option descriptions are printed and
                // parsing reports failure, so Run exits.
                ShowHelpMessage(log, options.DescribeOptions());
                return false;
            }

            // A VI/typedef file list cannot be combined with classicAPIList or classicAPIPath, and
            // it must name an existing file. It selects single-version mapping.
            if (migrationSettings.ClassicVICtlFileList != null)
            {
                if (migrationSettings.ClassicApiPathList != null || migrationSettings.ClassicApiPath != null)
                {
                    return false;
                }

                if (!LongPathFile.Exists(migrationSettings.ClassicVICtlFileList))
                {
                    return false;
                }

                migrationSettings.SingleVersionMapping = true;
            }

            // classicAPIPath is sorted by kind. A folder or an .llb file gives single-version
            // mapping. Any other existing file, or an LLBPath, gives single VI/CTL mapping, which
            // needs newAPIPath to be an existing file. Anything else is rejected.
            if (migrationSettings.ClassicApiPath != null)
            {
                if (migrationSettings.ClassicApiPathList != null || migrationSettings.ClassicVICtlFileList != null)
                {
                    return false;
                }

                if (LVPathHelper.DirectoryExists(migrationSettings.ClassicApiPath)
                    || (LVPathHelper.FileExists(migrationSettings.ClassicApiPath) && LVPathHelper.GetExtension(migrationSettings.ClassicApiPath).Equals(ClassicLLBType.LLBExtension, StringComparison.CurrentCultureIgnoreCase)))
                {
                    migrationSettings.SingleVersionMapping = true;
                }
                else if (LVPathHelper.FileExists(migrationSettings.ClassicApiPath) || migrationSettings.ClassicApiPath is LLBPath)
                {
                    if (LongPathFile.Exists(migrationSettings.NgApiPath))
                    {
                        migrationSettings.SingleVICtlMapping = true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            
            // Years are required only in the multi-year list mode, and an omitted year leaves 0 in
            // the single modes. For example, -s 2015 passes only if 2015 lies between MinVersion
            // and MaxVersion.
            int startYear = 0;
            if (string.IsNullOrEmpty(startYearString))
            {
                if (!migrationSettings.SingleVICtlMapping && !migrationSettings.SingleVersionMapping)
                {
                    return false;
                }
            }
            else if (!int.TryParse(startYearString, out startYear) 
                || startYear < MigrationScriptRunner.MinVersion 
                || startYear > MigrationScriptRunner.MaxVersion)
            {
                return false;
            }

            migrationSettings.StartYear = startYear;

            // The end year is compared with the start year just stored, so -s 2015 -e 2014 fails.
            // In a single mode with no start year, StartYear is 0, so any end year up to
            // MaxVersion passes.
            int endYear = 0;
            if (string.IsNullOrEmpty(endYearString))
            {
                if (!migrationSettings.SingleVICtlMapping && !migrationSettings.SingleVersionMapping)
                {
                    return false;
                }
            }
            else if (!int.TryParse(endYearString, out endYear)
                || endYear < migrationSettings.StartYear
                || endYear > MigrationScriptRunner.MaxVersion)
            {
                return false;
            }

            migrationSettings.EndYear = endYear;

            // Neither single mode was chosen, so the classicAPIList file must exist and supply one
            // path per year.
            if (!migrationSettings.SingleVICtlMapping && !migrationSettings.SingleVersionMapping)
            {
                if (string.IsNullOrEmpty(migrationSettings.ClassicApiPathList) || !LongPathFile.Exists(migrationSettings.ClassicApiPathList))
                {
                    return false;
                }

                // Check paths in API path list file
                using (var reader = new StreamReader(migrationSettings.ClassicApiPathList))
                {
                    // This stays true only while every listed path is a file without the .llb
                    // extension, or an LLBPath. In that case the run maps VI to VI across
                    // versions.
                    bool vi2viMapping = true;
                    // One line is read per year, in order. For example, -s 2015 -e 2017 reads the
                    // first three lines as the paths for 2015, 2016 and 2017, and any later lines
                    // are not read.
                    for (int year = migrationSettings.StartYear; year <= migrationSettings.EndYear; year++)
                    {
                        LVPath apiPath = LVPathHelper.CreateLVPath(reader.ReadLine());
                        // Each line must resolve to an existing folder, an existing file or an
                        // LLBPath, or the whole parse fails.
                        if (apiPath == null || (!LVPathHelper.DirectoryExists(apiPath) && !LVPathHelper.FileExists(apiPath) && !(apiPath is LLBPath)))
                        {
                            return false;
                        }

                        // As long as one of the APIs is a folder or an LLB, VI to VI mapping can not be used.
                        if ((!LVPathHelper.FileExists(apiPath) && !(apiPath is LLBPath))
                            || LVPathHelper.GetExtension(apiPath).Equals(ClassicLLBType.LLBExtension, StringComparison.CurrentCultureIgnoreCase))
                        {
                            vi2viMapping = false;
                        }

                        // Each path is stored under its year, so the order of lines in the list
                        // file fixes which version each path belongs to.
                        migrationSettings.ClassicApiDirectories.Add(year, apiPath);
                    }

                    // VI-to-VI mapping needs newAPIPath to be an existing file rather than a
                    // folder.
                    if (vi2viMapping)
                    {
                        if (LongPathFile.Exists(migrationSettings.NgApiPath))
                        {
                            migrationSettings.VIVersionMapping = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }

            // newAPIPath is always required. It must be an existing folder unless single VI/CTL
            // mapping or VI-to-VI mapping above already required it to be an existing file.
            if (string.IsNullOrEmpty(migrationSettings.NgApiPath) || (!migrationSettings.SingleVICtlMapping && !migrationSettings.VIVersionMapping && !LongPathDirectory.Exists(migrationSettings.NgApiPath)))
            {
                return false;
            }

            if (string.IsNullOrEmpty(migrationSettings.OutputDirectory))
            {
                return false;
            }

            // A missing output directory is created here. If creating it throws an exception that
            // ExceptionHelper.ShouldExceptionBeCaught accepts, parsing reports failure instead of
            // letting the exception escape.
            if (!LongPathDirectory.Exists(migrationSettings.OutputDirectory))
            {
                try
                {
                    LongPathDirectory.CreateDirectory(migrationSettings.OutputDirectory);
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    return false;
                }
            }

            return true;
        }
        
        /// <summary>
        /// Show help message for command line interface.
        /// </summary>
        private static void ShowHelpMessage(CoreEventLog log, string optionsMessage)
        {
            // This is the text of note 1, which the passwordFile option description refers to. It
            // describes the tab-separated, line-based password file format.
            var remarks = "Note:\r\n    1.  The password file should be an ASCII encoded text file. The file is line based.\r\n        Each line must have two fields separated by a single tab. The first field is the\r\n        filename or filename pattern. The second field is the password field. The paths in\r\n        the password file must be absolute paths. Blank lines or lines beginning with a\r\n        hash (#) are ignored  The password file supports using wildcards such as * and ? \r\n        to represent multiple characters (*) or a single character (?).";
            // The header, the option descriptions and the remarks go to the shared help routine
            // together with the conversion log.
            CommandLineUtilities.ShowCommandLineHelpMessage("{0} -- The tool for scripting files used in Conversion.\r\n\r\nMigration File Scripting: Load classic LabVIEW APIs and converted new API, generate API migration files.\r\n\r\n[options] are defined as follows:", optionsMessage, null, remarks, log);
        }
    }
}
