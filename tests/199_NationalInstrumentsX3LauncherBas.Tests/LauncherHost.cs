using System;
using NationalInstruments.X3.LauncherBase;

namespace NationalInstruments.X3.LauncherBase.Tests
{
    /// <summary>
    /// Test helper: one launcher start. The tests copy this exe into a temp install root, where the launcher's exe
    /// stands, and start it; it reads the settings as 272's LauncherStarter and LauncherCrashManager do and prints
    /// one "name=value" line each ("!Type" for an exception, "null" for null).
    /// </summary>
    public static class LauncherHost
    {
        public static int Main(string[] args)
        {
            Print("IniFilePath", () => LauncherHelpers.IniFilePath);
            Print("IsEducation", () => LauncherHelpers.IsEducation.ToString());
            var tokens = ConfigTokens.Singleton;
            foreach (var property in typeof(ConfigTokens).GetProperties())
            {
                Print("tokens." + property.Name, () => property.GetValue(tokens, null)?.ToString());
            }

            ConfigUrls.Singleton.SetLanguageString(tokens.DefaultLanguageString);
            Print("urls.LaunchProblemURL", () => ConfigUrls.Singleton.LaunchProblemURL);
            Print("urls.LaunchProblemURL.again", () => ConfigUrls.Singleton.LaunchProblemURL);
            Print("urls.MappedLocale", () => ConfigUrls.Singleton.MappedLocale);
            Print("urls.LateLanguage", () => { ConfigUrls.Singleton.SetLanguageString("fr"); return "set"; });

            ConfigItems.Singleton.SetLanguageString(tokens.DefaultLanguageString);
            Print("items.LaunchProblemURL", () => ConfigItems.Singleton.LaunchProblemURL);
            Print("items.LaunchProblemURL.again", () => ConfigItems.Singleton.LaunchProblemURL);
            return 0;
        }

        private static void Print(string name, Func<string> read)
        {
            string value;
            try
            {
                value = read() ?? "null";
            }
            catch (Exception e)
            {
                value = "!" + e.GetType().Name;
            }
            Console.WriteLine(name + "=" + value);
        }
    }
}
