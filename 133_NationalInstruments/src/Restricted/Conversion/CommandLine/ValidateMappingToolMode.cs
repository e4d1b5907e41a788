/*
 * Validates a mapping file from the command line. Run fills a MappingFileValidationSettings from
 * the arguments, logs those settings, and then hands them to a MappingFileValidationRunner, which
 * reports to the conversion log. Parsing must succeed before the runner is created. A bad option,
 * an empty argument list, a help request or a missing mapping file path ends the run without any
 * validation.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Mono.Options;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.SourceMapping;
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.Conversion.CommandLine
{
  /// <summary>
  /// Command-line mode that validates a mapping file: its arguments fill the validation settings
  /// and the mapping file validation runner does the work.
  /// </summary>
  internal class ValidateMappingToolMode : CommandLineToolMode
  {
    public override void Run(Collection<string> arguments, CoreEventLog conversionLog)
    {
      var settings = new MappingFileValidationSettings();
      // A false return means an error or the help text has already been written, so Run stops
      // here.
      if (!TryParseCommandLineArguments(settings, arguments, conversionLog))
        return;

      NationalInstruments.Conversion.Classic.Reporting.ConversionUsageMessage.LogSettings("MappingFileValidationSettings", settings);
      new MappingFileValidationRunner(settings).Validate(conversionLog);
    }

    private static bool TryParseCommandLineArguments(MappingFileValidationSettings settings, Collection<string> args, CoreEventLog log)
    {
      // Set by "h|help" whenever the flag appears, because Mono.Options passes a non-null value
      // for a present switch.
      bool showHelp = false;
      // Each action writes into settings as soon as Parse meets its option, and path options
      // become LVPaths. Only -m is required, and that check comes after parsing.
      var p = new OptionSet
      {
        { "m|mappingFile=", "VALUE is the mapping file to validate.", v => settings.MappingFilePath = v },
        { "id|packageFileId=", "VALUE is the file id of the package the mapping file belongs to.", v => settings.PackageFileId = v },
        { "o|outputDirectory=", "VALUE is the output directory for the validation results.", v => settings.OutputDirectory = v.CreateLVPath() },
        { "lv2017=", "VALUE is the path of the 2017 release.", v => settings.LabVIEW2017Path = v.CreateLVPath() },
        { "lv2018=", "VALUE is the path of the 2018 release.", v => settings.LabVIEW2018Path = v.CreateLVPath() },
        { "lv2019=", "VALUE is the path of the 2019 release.", v => settings.LabVIEW2019Path = v.CreateLVPath() },
        { "lv2020=", "VALUE is the path of the 2020 release.", v => settings.LabVIEW2020Path = v.CreateLVPath() },
        { "h|help", "Command for help.", v => showHelp = v != null }
      };

      try
      {
        p.Parse(args);
      }
      catch (OptionException e)
      {
        // An unknown or malformed option, such as -m with no value, prints only the parser's
        // message to standard error, without the help text.
        System.Console.Error.WriteLine(e.Message);
        return false;
      }

      // Help is shown when no arguments were given, when -h was passed, or when no -m value set a
      // non-empty mapping file path.
      if (!args.Any() || showHelp || string.IsNullOrEmpty(settings.MappingFilePath))
      {
        CommandLineUtilities.ShowCommandLineHelpMessage("{0} -- The tool for validating mapping files used in Conversion.\r\n\r\n[options] are defined as follows:", p.DescribeOptions(), null, null, log);
        return false;
      }
      return true;
    }
  }
}
