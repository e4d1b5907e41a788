namespace NationalInstruments.SystemManagement
{
    // Written new (declared in no part): what an application's feature set tells of its target dialog, beside
    // IRemoteDiscoverySupport (329's communications product implements both); no part of the tree asks it yet.

    /// <summary>Describes what the application's target dialog supports.</summary>
    public interface ITargetDialogSupport
    {
        /// <summary>Gets whether a project may hold more than one target.</summary>
        bool SupportsMultipleTargets { get; }

        /// <summary>Gets whether targets may be imported.</summary>
        bool SupportsImport { get; }

        /// <summary>Gets whether targets may be linked.</summary>
        bool SupportsLinks { get; }
    }
}
