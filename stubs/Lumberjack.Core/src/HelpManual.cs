// Stand-in for the data-logging program's core: opening its help manual at a topic, written from the calls of the DAQmx
// (371) and calculated-channel (372) providers. The manual is the host's and is not in the tree: its address is a plain value
// here (a page per topic under the program's help folder), opened through the shell's help link.
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;

namespace NationalInstruments.Lumberjack.Core.HelpManual
{
    public static class HelpManualHelpers
    {
        /// <summary>The folder of the host's help manual (a host value).</summary>
        public const string ManualFolder = "help/";

        /// <summary>The address of a topic's page in the manual.</summary>
        public static string GetTopicLink(string topic) => ManualFolder + topic + ".html";

        /// <summary>Opens the manual at <paramref name="topic"/>.</summary>
        public static void LaunchHelpForTopic(ICompositionHost host, string topic) =>
            HelpCommonHelpers.LaunchHelpLink(host, GetTopicLink(topic));
    }
}
