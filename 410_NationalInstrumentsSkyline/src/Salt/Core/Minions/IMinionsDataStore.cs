using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Skyline.Salt.Repository;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions;

namespace NationalInstruments.Skyline.Salt.Core.Minions
{
   /// <summary>
   /// Internal access to the minions collection; public logic goes through IMinionsFacade.
   /// </summary>
   public interface IMinionsDataStore
   {
      event EventHandler<MinionUpdatedEventArgs> MinionUpdated;

      IEnumerable<MinionEntry> GetAllMinions();
      MinionEntry GetMinion(string minionId);
      IEnumerable<MinionEntry> GetConnectedAndRefreshedSuccessfullyMinions();
      object GetMinionNetworkSettings(string minionId);
      string GetMinionBootTime(string minionId);
      /// <summary>
      /// defaultValue is supplied by the caller for when no installed time is known.
      /// </summary>
      string GetSystemImageInstalledTime(string minionId, string defaultValue);
      Dictionary<string, string> GetMinionSystemLinkPackages(string minionId);
      void RegisterMinion(MinionEntry minionInformation);
      void UnregisterMinions(IEnumerable<string> minionIds);
      /// <summary>
      /// This updates a single grain key and leaves the other grains untouched.
      /// </summary>
      void UpdateMinionGrain(string minionId, string key, object value);
      /// <summary>
      /// The result is returned as a count.
      /// </summary>
      long UpdateMinionConnectionState(string minionId, MinionState state);

      /// <summary>
      /// Update Minion data in the DB.
      /// </summary>
      /// <param name="minionId"> The id of the minion to update.</param>
      /// <param name="grains"> The new set of grains data for the minion. </param>
      /// <param name="packages"> The new set of packages data for the minion. </param>
      /// <param name="feeds"> The new set of feeds data for the minion. </param>
      /// <param name="sysapi"> The new set of sysapi data for the minion. </param>
      /// <param name="state"> The new state of the minion. </param>
      long UpdateMinionData(string minionId, DictionaryPropertyUpdater grains, Dictionary<string, Dictionary<string, object>> packages, Dictionary<string, object> feeds, List<object> sysapi, MinionState? state);

      /// <summary>
      /// Update Minion grains in the DB.
      /// </summary>
      /// <param name="minionId"> The id of the minion to update.</param>
      /// <param name="grains"> The new set of grains data for the minion. </param>
      long OverrideMinionGrains(string minionId, Dictionary<string, object> grains);

      /// <summary>
      /// The bool result tells the caller whether the metadata update was applied.
      /// </summary>
      bool UpdateMinionsMetadata(string minionId, IEnumerable<string> keywords, Dictionary<string, string> properties, string alias);
      long GetConnectedMinionsCount();
      long GetDisconnectedMinionsCount();
      long GetMinionsCountWithId(IEnumerable<string> minionIds);
      void UpdateMinionGroup(string minionId, string groupId);
      void RemoveMinionFromGroup(string minionId, string groupId);
      void RemoveAllMinionsFromGroup(string groupId);
      IEnumerable<string> GetMinionsIdsInList(IEnumerable<string> minionIds);
      /// <summary>
      /// This filters the given ids down to those that are connected.
      /// </summary>
      IEnumerable<string> GetConnectedMinionsIdsInList(IEnumerable<string> minionIds);
      IQueryable QueryMinions(Query query);
      IEnumerable<MinionEntry> GetMinions(List<string> minionIds);
      IEnumerable<MinionEntry> GetMinions(string filter);
      /// <summary>
      /// This merges the given grains, unlike OverrideMinionGrains, which replaces the whole set.
      /// </summary>
      long UpdateMinionGrains(string minionId, Dictionary<string, object> grains);
      IEnumerable<MinionActivationPair> GetActivatedMinionsFromList(IEnumerable<string> minionIds);
      IEnumerable<string> GetAllMinionsIds();
      IEnumerable<MinionActivationPair> GetActivatedMinions();
      void UpdateMinionActivation(IEnumerable<string> minionIds, bool activated, string licenseName, string licenseVersion);
      /// <summary>
      /// This returns the ids from the input whose minion is not in the given state.
      /// </summary>
      IEnumerable<string> GetMinionIdsNotInState(IEnumerable<string> minionIds, MinionState state);
      void RegisterMinionsInApprovedState(IEnumerable<string> minionIds);
      /// <summary>
      /// This marks every minion as disconnected at once.
      /// </summary>
      void MarkAllMinionsAsDisconnected();
   }
}
