using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using NationalInstruments;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.Visa.Runtime;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.Hardware;
using NationalInstruments.Core;

namespace NationalInstruments.Visa.Runtime
{
    /// <summary>
    /// Provides VISA resources for LabVIEW's VISA Resource Name control.
    /// </summary>
    [ExportNameControlProvider("Visa")]
    public class VisaApplicationNameControlProvider :
        RuntimeNameControlProviderBase
    {
        /// <summary>
        /// Caches hardware items matching IsVisaResource; the cache is rebuilt lazily and cleared
        /// on hardware events.
        /// </summary>
        private IScheduledActivityManager _activityManager;
        private HardwareManager _hardwareManager;
        /// <summary>
        /// Guards both the lazy creation of _hardwareManager and reads and writes of _resourceBags,
        /// which hardware events touch from other threads.
        /// </summary>
        private readonly object _resourceLock = new object();
       
        private readonly ISessionManager _sessionManager;

        /// <summary>
        /// Null means the cache must be rebuilt on the next GetResourcesAsync call.
        /// </summary>
        private IList<IReadOnlyPropertyBag> _resourceBags;
        private readonly Lazy<ImageSource> _openSessionImage = new Lazy<ImageSource>(() => (ImageSource)ResourceHelpers.LoadImage(typeof(VisaRefnumInformation), "Resources/OpenSession.png"));

        [ImportingConstructor]
        internal VisaApplicationNameControlProvider(IScheduledActivityManager activityManager, ISessionManager sessionManager)
        {
            _activityManager = activityManager;
            _sessionManager = sessionManager;
        }

        /// <inheritdoc />
        public override async Task<IEnumerable<IONameControlResource>> GetResourcesAsync(InstanceDataDictionary instanceData, INameControlTarget target)
        {
            // Check specifically for the initialize call, to avoid re-entrancy to the GetAllItems call.
            await InitializeHardwareManagerIfNeeded();

            IList<IReadOnlyPropertyBag> resourceBags;
            // The reference is copied under the lock so a concurrent clear cannot null it between
            // the check and the use below.
            lock (_resourceLock)
            {
                resourceBags = _resourceBags;
                if (resourceBags == null)
                {
                    resourceBags = _hardwareManager.GetAllItems(VisaPropertyBagUtilities.IsVisaResource).ToList();
                    _resourceBags = resourceBags;
                }
            }

            // Filtering runs on every call rather than being cached because it depends on the
            // per-call instance data.
            var resourceNames = resourceBags.Where(bag => VisaPropertyBagUtilities.DoesVisaResourceMatchFilter(bag, instanceData))
                .Select(bag => VisaPropertyBagUtilities.GetVisaResourceNameForFilter(bag, instanceData));

            var appReference = (ApplicationReference)(target != null ? target.TargetApplicationReference : ApplicationReference.Current);
            var sessions = _sessionManager.GetOpenSessionNames(appReference);
            // Union removes duplicates case-insensitively, so an open session whose name matches a
            // detected resource appears once; the result is then sorted.
            var ionameControlResources = resourceNames.Union(sessions, StringComparer.CurrentCultureIgnoreCase).OrderBy(r => r).Select(r => ResourceFromName(sessions, r));
            return ionameControlResources;
        }

        /// <summary>
        /// Creates an IONameControlResource for a given resource name.
        /// The IONameControlProvier returns a list of IONameControlResource objects to the Resource Name
        /// control, which populates the control with the data in each IONameControlResource.
        /// </summary>
        /// <param name="openSessions">A list of currently open I/O sessions.</param>
        /// <param name="resourceName">The name of the resource to create an IONameControlResource
        /// for.</param>
        /// <returns>An IONameControlResource type.</returns>
        private IONameControlResource ResourceFromName(IEnumerable<string> openSessions, string resourceName)
        {
            // Contains uses the same case-insensitive comparer as the Union above, so a name that
            // differs from its session only by case still gets the open-session form.
            if (!openSessions.Contains(resourceName, StringComparer.CurrentCultureIgnoreCase))
            {
                return new IONameControlResource(resourceName);
            }
            // Open sessions are built with the open-session image and the name passed as the last
            // argument.
            return new IONameControlResource(string.Empty, true, _openSessionImage.Value, resourceName);
        }

        /// <summary>
        /// Returns the list of UDR namespaces for which the provider returns IONameControlResources.
        /// VISA supports one namespace.
        /// </summary>
        public override IEnumerable<string> SupportedUdrNamespaces
        {
            get { return EnumerableHelper.ToEnumerable(VisaRefnumInformation.Namespace); }
        }

        /// <summary>
        /// Called when the list of resources may have changed.
        /// </summary>
        public override void Refresh(InstanceDataDictionary instanceData, INameControlTarget target)
        {
            // The GPIB rescan is started without awaiting it, so Refresh returns immediately.
            if (VisaPropertyBagUtilities.DoesInstanceSupportGpibInstruments(instanceData))
            {
                // If we don't already know about any GPIB instruments, try to refresh our hardware list
                AsyncHelpers.IgnoreAwait(GpibRefreshHelper.RefreshGpibInstrumentsAsync(_activityManager), nameof(Refresh));
            }

            // A full refresh is requested only once the initial refresh has finished, so a second
            // one does not overlap it.
            if (InitializeHardwareManagerIfNeeded().IsCompleted)
            {
                _hardwareManager.StartRefreshAll(false);
            }
        }

        /// <inheritdoc />
        public override NineGridData GetIcon(InstanceDataDictionary instanceData, string selectedResource, NameControlIconSize iconSize, INameControlTarget target)
        {
            var resourceUri = ResourceHelpers.MakeResourceUri(typeof(VisaRefnumInformation),
                (iconSize == NameControlIconSize.Small)
                    ? "Resources/VisaConstantGlyph_16x16.xml"
                    : "Resources/VisaControlGlyph_24x24.xml");
            return NineGridData.FromUri(resourceUri);
        }

        /// <summary>
        /// Returns true to always force the Resource Name control to check for new list of resources.
        /// </summary>
        /// <param name="instanceData">The local input/output of the polymorphic VI.</param>
        /// <param name="target">An <see cref="INameControlTarget"/> object that represents the character
        /// and resource type of the name control.</param>
        /// <returns>True if the resource list has changed.</returns>
        public override bool HaveResourcesChanged(InstanceDataDictionary instanceData, INameControlTarget target)
        {
            // Always true, so the control never relies on its own cache; this provider's cache is
            // kept current by hardware events instead.
            return true;
        }

        private void ClearAllCachedResources()
        {
            lock (_resourceLock)
            {
                // While a refresh is still running the cache is kept, since RefreshAllComplete
                // will clear it once the refresh ends.
                if (_hardwareManager.RefreshAllTask.IsCompleted)
                {
                    _resourceBags = null;
                }
            }
        }

        /// <summary>
        /// Initializes the hardware manager if it needs to be and retrieves the Refresh task
        /// </summary>
        /// <returns>A task representing an asynchronous operation.</returns>
        private Task InitializeHardwareManagerIfNeeded()
        {
            // Event handlers are attached only the first time, so they are never subscribed twice.
            lock (_resourceLock)
            {
                if (_hardwareManager == null)
                {
                    _hardwareManager = HardwareManager.LocalInstance;
                    _hardwareManager.RefreshAllComplete += OnHardwareRefreshCompleted;
                    _hardwareManager.ItemAdded += OnHardwareAddedOrRemoved;
                    _hardwareManager.ItemRemoved += OnHardwareAddedOrRemoved;
                    _hardwareManager.ItemChanged += OnHardwareModified;
                    // The returned task lets callers await this initial refresh.
                    _hardwareManager.StartRefreshAll(true);
                }
                return _hardwareManager.RefreshAllTask;
            }
        }

        private void OnHardwareRefreshCompleted(object sender, EventArgs args)
        {
            ClearAllCachedResources();
        }

        private void OnHardwareAddedOrRemoved(object sender, HardwareItemEventArgs args)
        {
            // Only VISA items invalidate the cache; other hardware changes are ignored.
            if (VisaPropertyBagUtilities.IsVisaResource(args.Item))
            {
                ClearAllCachedResources();
            }
        }

        private void OnHardwareModified(object sender, HardwareItemChangedEventArgs args)
        {
            // Only a change to the VISA item name or user alias alters the listed names, so other
            // property changes keep the cache.
            var hardwareItemNameOrAliasChanged =
                VisaPropertyBagUtilities.GetVisaString(args.Item, AttributeTag.DriverItemName0) !=
                    VisaPropertyBagUtilities.GetVisaString(args.OldItem, AttributeTag.DriverItemName0) ||
                VisaPropertyBagUtilities.GetVisaString(args.Item, AttributeTag.DriverUserAlias0) !=
                    VisaPropertyBagUtilities.GetVisaString(args.OldItem, AttributeTag.DriverUserAlias0);
            if (hardwareItemNameOrAliasChanged)
            {
                ClearAllCachedResources();
            }
        }
    }
}
