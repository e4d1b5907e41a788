using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemManagement;
using NationalInstruments.Visa.Runtime;
using NationalInstruments.Visa.SystemDesign.SystemModel;


namespace NationalInstruments.Visa.Design
{
	/// <summary>
	/// Name control provider for VISA properties (e.g. Visa Resource Name).
	/// </summary>
	[Export(typeof(VisaEditorNameControlProvider))]
	[PartCreationPolicy(CreationPolicy.Shared)]
	public class VisaEditorNameControlProvider : EditorNameControlProviderBase
	{
		private readonly IDiscoveryCatalog _discoveryCatalog;
		private readonly IDiscoveryManager _discoveryManager;
		private readonly ISessionManager _sessionManager;
		/// <summary>
		/// Counts attached envoys so this shared provider subscribes to hardware updates once, on
		/// the first attach, and unsubscribes on the last detach.
		/// </summary>
		private int _envoyCount;
		private readonly object _resourceLock = new object();
		private IDictionary<string, Task> _refreshTasks = new Dictionary<string, Task>();
		/// <summary>
		/// A null value marks a system whose list was cleared; GetResourcesAsync rebuilds it from
		/// discovery on the next call.
		/// </summary>
		private IDictionary<string, List<IReadOnlyPropertyBag>> _resourceBags = new Dictionary<string, List<IReadOnlyPropertyBag>>();
		/// <summary>
		/// Per system, the filters answered since the last clear; HaveResourcesChanged reports no
		/// change only for filters in this set.
		/// </summary>
		private IDictionary<string, HashSet<InstanceDataDictionary>> _validFilterCaches = new Dictionary<string, HashSet<InstanceDataDictionary>>();
		private readonly Lazy<ImageSource> _openSessionImage = new Lazy<ImageSource>(() => (ImageSource)ResourceHelpers.LoadImage(
			typeof(VisaRefnumInformation),
			"Resources/OpenSession.png"));

		[ImportingConstructor]
		public VisaEditorNameControlProvider(
			IDiscoveryCatalog discoveryCatalog,
			IDiscoveryManager discoveryManager,
			ISessionManager sessionManager)
		{
			_discoveryCatalog = discoveryCatalog;
			_discoveryManager = discoveryManager;
			_sessionManager = sessionManager;
		}

		protected override void OnAttached(Envoy associatedEnvoy)
		{
			base.OnAttached(associatedEnvoy);

			lock (_resourceLock)
			{
				// Only the 0 to 1 transition subscribes, so several envoys never add the same
				// handler twice.
				if (++_envoyCount == 1)
				{
					_discoveryCatalog.BatchHardwareUpdatesCompleted += OnBatchHardwareUpdate;
				}
			}
		}

		protected override void OnDetach(Envoy associatedEnvoy)
		{
			lock (_resourceLock)
			{
				// Unsubscribe only when the last envoy leaves; any earlier detach would stop
				// updates for the envoys still attached.
				if (--_envoyCount == 0)
				{
					_discoveryCatalog.BatchHardwareUpdatesCompleted -= OnBatchHardwareUpdate;
				}
			}

			base.OnDetach(associatedEnvoy);
		}

		public override async Task<IEnumerable<IONameControlResource>> GetResourcesAsync(
			InstanceDataDictionary instanceData,
			INameControlTarget target)
		{
			// A null or empty system id is treated as "localhost", so every cache key uses the
			// same form.
			string targetPersistentSystemId = NormalizePersistentSystemId(target?.PersistentSystemId);

			// If we are currently refreshing our resource cache for the target system, wait for those
			// operations before evaluating the control.
			Task resourceRefreshTask = null;
			lock (_resourceLock)
			{
				if (_refreshTasks.ContainsKey(targetPersistentSystemId))
				{
					resourceRefreshTask = _refreshTasks[targetPersistentSystemId];
				}
			}

			if (resourceRefreshTask != null)
			{
				// Awaited outside the lock so a refresh that completes on another thread can still
				// take the lock.
				await resourceRefreshTask;
			}

			IEnumerable<string> openSessions;
			List<IReadOnlyPropertyBag> resourceBags = null;
			lock (_resourceLock)
			{
				// Refresh and retrieve the list of valid resources for this name control
				_resourceBags.TryGetValue(targetPersistentSystemId, out resourceBags);
				// Covers both a system never seen and one whose entry ClearAllCachedResources set
				// to null.
				if (resourceBags == null)
				{
					resourceBags = DiscoveredHardwareCollection.GetContentsOfAssociatedSystem(_discoveryCatalog, targetPersistentSystemId)
						.Select(ResolveDiscoveredHardwareContent)
						.Where(VisaPropertyBagUtilities.IsVisaResource).ToList();
					_resourceBags[targetPersistentSystemId] = resourceBags;
				}

				// Cache that we have these valid filter results so that HaveResourcesChanged knows that
				// we are up to date for this system and can avoid running the refresh logic.
				if (!_validFilterCaches.ContainsKey(targetPersistentSystemId))
				{
					_validFilterCaches[targetPersistentSystemId] = new HashSet<InstanceDataDictionary>();
				}

				// The same filter added twice is kept once by the set.
				_validFilterCaches[targetPersistentSystemId].Add(instanceData);
			}

			List<string> visaResources = resourceBags
				.Where(bag => bag.DoesVisaResourceMatchFilter(instanceData))
				.Select(bag => bag.GetVisaResourceNameForFilter(instanceData)).ToList();

			// Open sessions are only relevant for the local system
			var applicationReference = target != null ? target.TargetApplicationReference : ApplicationReference.None;
			// Only localhost lists open session names; a null target uses
			// ApplicationReference.None.
			openSessions = targetPersistentSystemId == "localhost"
				? _sessionManager.GetOpenSessionNames(applicationReference)
				: Enumerable.Empty<string>();

			// Names differing only in case collapse into one entry, e.g. "GPIB0::1::ALRIREN" and
			// "gpib0::1::alriren" give one item.
			return visaResources.Union(openSessions, StringComparer.CurrentCultureIgnoreCase)
				.OrderBy(r => r)
				.Select(r => ResourceFromName(openSessions, r));
		}

		private IONameControlResource ResourceFromName(IEnumerable<string> openSessions, string resourceName)
		{
			return openSessions.Contains(resourceName, StringComparer.CurrentCultureIgnoreCase)
				? new IONameControlResource(string.Empty, true, _openSessionImage.Value, resourceName)
				: new IONameControlResource(resourceName);
		}

		public override IEnumerable<string> SupportedUdrNamespaces => EnumerableHelper.ToEnumerable("Visa");

		public override void Refresh(InstanceDataDictionary instanceData, INameControlTarget target)
		{
			string targetPersistentSystemId = NormalizePersistentSystemId(target?.PersistentSystemId);
			lock (_resourceLock)
			{
				// Never start multiple concurrent refreshes for the same system
				if (!_refreshTasks.ContainsKey(targetPersistentSystemId) || _refreshTasks[targetPersistentSystemId].IsCompleted)
				{
					_refreshTasks[targetPersistentSystemId] = _discoveryManager.RefreshSystemAsync(targetPersistentSystemId);
				}
			}
		}

		public override NineGridData GetIcon(InstanceDataDictionary instanceData, string selectedResource, NameControlIconSize iconSize, INameControlTarget target)
		{
			return NineGridData.FromUri(ResourceHelpers.MakeResourceUri(
				typeof(VisaRefnumInformation),
				iconSize == NameControlIconSize.Small
					? "Resources/VisaConstantGlyph_16x16.xml"
					: "Resources/VisaControlGlyph_24x24.xml"));
		}

		public override bool HaveResourcesChanged(InstanceDataDictionary instanceData, INameControlTarget target)
		{
			// Since the details about the localhost VISA resources don't actually come from discovery we
			// have to always call refresh for it to ensure we are up to date.
			string targetPersistentSystemId = NormalizePersistentSystemId(target?.PersistentSystemId);
			// Localhost is always reported as changed, so its list is rebuilt on every check.
			if (targetPersistentSystemId == "localhost")
			{
				return true;
			}

			// While a refresh is running report no change; otherwise, if we don't have a cached result
			// for our specific filter then tell the framework to refresh our control.
			lock (_resourceLock)
			{
				if (_refreshTasks.ContainsKey(targetPersistentSystemId) &&
				    !_refreshTasks[targetPersistentSystemId].IsCompleted)
				{
					// GetResourcesAsync awaits the running task, so asking for a refresh now would
					// only repeat that work.
					return false;
				}

				return !_validFilterCaches.ContainsKey(targetPersistentSystemId) ||
				       !_validFilterCaches[targetPersistentSystemId].Contains(instanceData);
			}
		}

		/// <summary>
		/// Clears cached resources for a specific filtering.
		/// </summary>
		public void ClearCachedResourcesForFilter(string persistentSystemId, InstanceDataDictionary instanceData)
		{
			lock (_resourceLock)
			{
				persistentSystemId = NormalizePersistentSystemId(persistentSystemId);
				if (_validFilterCaches.ContainsKey(persistentSystemId))
				{
					_validFilterCaches[persistentSystemId].Remove(instanceData);
				}
			}
		}

		/// <summary>
		/// Clears all of our cached resources.
		/// </summary>
		private void ClearAllCachedResources(string persistentSystemId)
		{
			lock (_resourceLock)
			{
				persistentSystemId = NormalizePersistentSystemId(persistentSystemId);
				if (_resourceBags.ContainsKey(persistentSystemId))
				{
					// Set to null rather than removed; GetResourcesAsync treats null as "rebuild".
					_resourceBags[persistentSystemId] = null;
				}

				if (_validFilterCaches.ContainsKey(persistentSystemId))
				{
					_validFilterCaches[persistentSystemId].Clear();
				}
			}
		}

		/// <summary>
		/// Returns true only when the content is a VISA resource with a system id and that system's
		/// cache was cleared.
		/// </summary>
		private bool SetChangeDetectedIfVisaResource(ISystemModelContent content)
		{
			IReadOnlyPropertyBag resourceData = _discoveryManager.ResolveContentToResourceData<IReadOnlyPropertyBag>(content);
			if (resourceData != null)
			{
				// When discovery resolves the data, the property bag decides; otherwise the raw
				// content must carry a VISA resource name.
				if (!resourceData.IsVisaResource())
				{
					return false;
				}
			}
			else if (!content.Values.Any(kvp => kvp.Key == VisaSymbols.VisaResourceName))
			{
				return false;
			}

			DiscoveryAddress discoveryAddress;
			if (content.TryGetValue(DiscoverySymbols.DiscoveryAddress, out discoveryAddress) &&
			    discoveryAddress?.PersistentSystemId != null)
			{
				// Clean what we know about this specific device if it's cached and ensure we update.
				ClearAllCachedResources(discoveryAddress.PersistentSystemId);
				return true;
			}

			return false;
		}

		private bool IsChangeOfInterest(HardwareEventArgs e)
		{
			// A modification counts only when it touches the alias or the VISA resource name.
			return e is HardwareAddedEventArgs || e is HardwareRemovedEventArgs ||
			       (e is HardwareModifiedEventArgs && ((HardwareModifiedEventArgs) e).ChangedSymbols.Any(
				       s => s.Symbol == DiscoverySymbols.HardwareAlias || s.Symbol == VisaSymbols.VisaResourceName));
		}

		private void OnBatchHardwareUpdate(object sender, BatchHardwareUpdateEventArgs e)
		{
			foreach (var c in e.AllUpdates.Where(IsChangeOfInterest))
			{
				// Every update in the batch is examined, so each affected system is cleared.
				SetChangeDetectedIfVisaResource(c.Hardware);
			}
		}

		private string NormalizePersistentSystemId(string persistentSystemId)
		{
			return string.IsNullOrEmpty(persistentSystemId) ? "localhost" : persistentSystemId;
		}

		private IReadOnlyPropertyBag ResolveDiscoveredHardwareContent(ISystemModelContent content)
		{
			return _discoveryManager.ResolveContentToResourceData<IReadOnlyPropertyBag>(content);
		}
	}
}
