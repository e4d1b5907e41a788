/*
 * Turns command-line arguments into basic object scripting settings, then runs the script runner
 * with those settings. TryParseCommandLineArguments fills the settings through option callbacks
 * and returns false when parsing fails, help is requested or the input file does not exist. Run
 * stops early in that case. Otherwise it creates a composition host, logs the settings and builds
 * and runs a BasicObjectScriptRunner while the host is alive.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using Mono.Options;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.BasicObjectScripter;

namespace NationalInstruments.Restricted.Conversion.CommandLine
{
  internal class BasicObjectScripterToolMode : CommandLineToolMode
  {
    public override void Run(Collection<string> arguments, CoreEventLog conversionLog)
    { 
      var basicObjScripterSettings = new BasicObjectScripterSettings();
      // Returning here means no composition host is ever created, so bad input, a help request or
      // a missing file costs nothing beyond parsing.
      if (!TryParseCommandLineArguments(basicObjScripterSettings, arguments, conversionLog))
        return;

      // SetupCompositionHost will create our composition container
      using (var compositionHost = ConversionHelper.SetupCompositionHost(new CommandLineConversionToolFeatureSet(), false))
      {
        NationalInstruments.Conversion.Classic.Reporting.ConversionUsageMessage.LogSettings("BasicObjectScripterSettings", basicObjScripterSettings);

        // The runner gets the host itself, and RunScript is called inside the using block, so the
        // script runs before the host is disposed.
        var scriptRunner = new BasicObjectScriptRunner(compositionHost, basicObjScripterSettings);
        scriptRunner.RunScript();
      }
    }

    private static bool TryParseCommandLineArguments(BasicObjectScripterSettings objectScripterSettings, Collection<string> args, CoreEventLog log)
    {
      bool showHelp = false;
      // Each -id occurrence appends one value, so "-id 5 -id 7" yields the list [5, 7] rather than
      // keeping only the last id.
      List<int> idList = new List<int>();

      var p = new OptionSet
      {
        { "o|outputDirectory=",
          "VALUE is the output directory for scripting results.",
          v => objectScripterSettings.OutputDirectory = v },
        { "f|filePath=",
          "VALUE is the filePath of the input vi for BasicObject scripting.",
          v => objectScripterSettings.FilePath = v.CreateLVPath()},
        { "id|uniqueId=",
          "VALUE is the UniqueID of the BasicObject we are searching.",
          v => idList.Add(Convert.ToInt32(v, CultureInfo.InvariantCulture)) },
        { "r|radius=",
          "VALUE is the connect radius we are going to consider for the BasicObject.",
          v => objectScripterSettings.RadiusToSearch = Convert.ToInt32(v, CultureInfo.InvariantCulture) },
        { "h|help",
          "Command for help.",
          v => showHelp = v != null }
      };

      try
      {
        // Parse calls each option's callback as it meets the option, so the settings object is
        // filled while parsing. A bad integer for -id or -r surfaces here as a FormatException or
        // OverflowException from Convert.ToInt32.
        p.Parse(args);
      }
      catch (Exception e) when (e is OptionException || e is FormatException || e is OverflowException)
      {
        // Unknown option, missing parameter or invalid number
        Console.Error.WriteLine(e.Message);
        ShowHelpMessage(log, p.DescribeOptions());
        return false;
      }

      // This assignment runs only after a successful parse, and it runs even when no -id was
      // given, leaving an empty sequence.
      objectScripterSettings.InputUniqueIds = idList.AsEnumerable();

      // The help check comes after parsing, so options given alongside -h are applied to the
      // settings but the method still returns false.
      if (!args.Any() || showHelp)
      {
        ShowHelpMessage(log, p.DescribeOptions());
        return false;
      }

      // Reaching true requires a parse without errors, a non-empty argument list, no help flag and
      // an existing file at FilePath.
      if(!LVPathHelper.FileExists(objectScripterSettings.FilePath))
        return false;

      return true;
    }

    private static void ShowHelpMessage(CoreEventLog log, string optionsMessage)
    {
      CommandLineUtilities.ShowCommandLineHelpMessage(
        "{0} -- The tool for scripting files used in Conversion.\r\n\r\n" +
        "BasicObject Scripting: Load LabVIEW Current Gen VIs, and find the BasicObject information inside the VIs.\r\n" +
        "Syntax: {0} [file] [options]\r\n" +
        "[file] is the file path for {0} to load.\r\n\r\n" +
        "[options] are defined as follows:",
        optionsMessage,
        null,
        null,
        log);
    }
  }
}
