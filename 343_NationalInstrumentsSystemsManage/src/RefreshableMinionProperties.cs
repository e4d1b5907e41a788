using System;

namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// The minion data that Systems Management Server refreshes before it runs a job
    /// (the job metadata's refresh_minion_cache).
    /// </summary>
    [Flags]
    public enum RefreshableMinionProperties
    {
        None = 0,
        Grains = 1,
        Feeds = 2,
        Packages = 4,
        PropertyBags = 8,
        All = Grains | Feeds | Packages | PropertyBags,
    }
}
