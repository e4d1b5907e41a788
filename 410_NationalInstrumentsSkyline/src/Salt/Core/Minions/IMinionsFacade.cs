/*
 * Declares the minion API: counts and lookups, per-minion snapshots (boot time, image install
 * time, network settings, package map), registration and unregistration, activation and license
 * status, metadata, reports and bulk state changes, plus a MinionUpdated event. Many signatures
 * echo IMinionsDataStore. However, grain updates here take a plain dictionary where the store's
 * UpdateMinionData takes a DictionaryPropertyUpdater. UpdateMinionsMetadata here also adds a
 * resourceUri and returns nothing rather than the store's bool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Skyline.Salt.Repository;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions;

namespace NationalInstruments.Skyline.Salt.Core.Minions
{
   public interface IMinionsFacade
   {
      event EventHandler<MinionUpdatedEventArgs> MinionUpdated;

      long GetConnectedMinionsCount();
      long GetDisconnectedMinionsCount();
      long GetMinionsCountWithId(IEnumerable<string> minionIds);
      IEnumerable<MinionEntry> GetConnectedMinions();
      MinionEntry GetMinion(string minionId);
      string GetMinionBootTime(string minionId);
      string GetSystemImageInstalledTime(string minionId, string defaultValue);
      object GetMinionNetworkSettings(string minionId);
      Dictionary<string, string> GetMinionSystemLinkPackages(string minionId);
      void RegisterMinion(MinionEntry minionInformation);
      void UpdateMinionGrain(string minionId, string key, object value);
      void UpdateMinionDataAndOverrideGrains(string minionId, Dictionary<string, object> grains, Dictionary<string, Dictionary<string, object>> packages, Dictionary<string, object> feeds, List<object> sysapi, MinionState? state);
      void UpdateMinionData(string minionId, Dictionary<string, object> grains, Dictionary<string, Dictionary<string, object>> packages, Dictionary<string, object> feeds, List<object> sysapi, MinionState? state);
      void UpdateMinionsMetadata(string minionId, string resourceUri, IEnumerable<string> keywords, Dictionary<string, string> properties, string alias);
      IEnumerable<MinionEntry> GetMinions(string minionId);
      UnregisterMinionsResult UnregisterMinions(IEnumerable<string> minionIds, bool force);
      void DeleteMinionsData(IEnumerable<string> minionIds);
      IQueryable QueryMinions(Query query);
      /// <summary>
      /// Both reports come back as one string built from the filter argument.
      /// </summary>
      string GetSystemSoftwareReport(string filter);
      string GetSystemHardwareReport(string filter);
      void ActivateMinions(string serverVersion, IEnumerable<string> minionIds, bool addMinionsIfNotFound);
      string UpdateMinionsLicensesStatus(string licenseVersion);
      void AddMinionsInApprovedState(IEnumerable<string> minionIds);
      void MarkAllMinionsAsDisconnected();
      IEnumerable<string> GetAllMinionsIds();
   }

   /// <summary>
   /// Names the five updatable minion fields, one for each data parameter of UpdateMinionData and
   /// UpdateMinionDataAndOverrideGrains.
   /// </summary>
   public enum UpdatableMinionProperty
   {
      Grains,
      State,
      Packages,
      Feeds,
      Sysapi
   }
}
