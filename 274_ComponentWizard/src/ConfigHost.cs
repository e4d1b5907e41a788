/*
 * A subclass of Config2 with nested panel and entry classes, none of which add members of their
 * own.
 */
using NationalInstruments.DotNET.Common;

/// <summary>
/// Configuration of this assembly.
/// </summary>
internal sealed class ConfigHost : Config2
{
    private ConfigHost()
    {
    }

    public class ConfigHostPanel : Config2.MStudio
    {
        public ConfigHostPanel()
        {
        }

        public class ConfigHostEntry
        {
            public ConfigHostEntry()
            {
            }
        }
    }
}
