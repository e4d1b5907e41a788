using System.Collections.Generic;
using NationalInstruments.Skyline.Salt.Core.Sms.Model;
using NationalInstruments.SystemsManagement.MessageObjects;

namespace NationalInstruments.Skyline.Salt.Core.Sms
{
    /// <summary>
    /// This covers registration, discovery, feeds and key management, the operations that reach the
    /// remote systems themselves.
    /// </summary>
    public interface ISmsFacade
    {
        /// <summary>
        /// Register multiple minions using system credentials and generates keys
        /// </summary>
        /// <param name="minions"> List of system credentials</param>
        /// <param name="activate"> Activate all user activable minions</param>
        RegisterMinionResponseModel RegisterMinions(IEnumerable<SystemCredentialsModel> minions, bool activate);

        /// <summary>
        /// Returns a list of all discovered systems
        /// </summary>
        DiscoveredSystemsResponseModel GetDiscoveredSystems();

        /// <summary>
        /// Returns total # of systems that are in a non approved state, with errors.
        /// </summary>
        int GetPendingMinionsSummary();

        /// <summary>
        /// Creates Feed configuration files if needed. Uploads Configuration to multiple minions if needed.
        /// </summary>
        /// <param name="feeds">List of feeds that have been created or updated. Configurations will be uploaded to multiple minions if needed.</param>
        void ConfigureAndUpdateMultipleFeeds(List<NIFeed> feeds);

        /// <summary>
        /// Get list of system information based on the system credentials passed in.
        /// Output list includes minion identifier and minion id.
        /// </summary>
        /// <param name="registerMinionData">List of system credentials.</param>
        SystemInfoResponseModel GetSystemsInfo(IEnumerable<SystemCredentialsModel> registerMinionData);

        /// <summary>
        /// Command system minions to pull the requested file asynchronously. Returns immediately.
        /// </summary>
        /// <param name="returnDuplicates">Do not return dulplicates if false</param>
        /// <param name="feedInfo">List of minion packages</param>
        PackageResponseModel MinionPackageRequest(bool returnDuplicates, List<MinionPackageRequestData> feedInfo);

        /// <summary>
        /// Return this system's fingerprint
        /// </summary>
        SystemsKeysResponseModel GetSystemsKeys();

        /// <summary>
        /// Accept, reject or delete keys using minion ids and an action
        /// </summary>
        /// <param name="keyActions"> List of Salt API key actions</param>
        /// <param name="isAsync">True for optimized response time. False to ensure manage key actions succeeded before responding.</param>
        MinionKeyActionResponseModel ManageKeysRequest(IEnumerable<MinionKeyActionRequestModel> keyActions, bool isAsync);
    }
}
