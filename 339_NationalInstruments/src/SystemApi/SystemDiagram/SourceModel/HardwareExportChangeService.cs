/*
 * Prepares a resource's property bag when that resource is exported; the reverse direction, from
 * bag to content, does nothing. ApplyChangeToBag fills in a missing model name and label, passes
 * icon data to the back end, and registers a deferred driver runtime package query. It also tags
 * embedded content with its parent's item URI. When the back end later runs the query,
 * CalculateDriverRuntimePackagesAsync computes the dependencies and pairs each one with the
 * installed driver store package that FindStorePackage picks. The package manager can be null, and
 * then no query is registered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemApi.SystemDiagram.SourceModel
{
    internal sealed class HardwareExportChangeService : SystemApiResourceChangeService
    {
        private readonly IScheduledActivityManager _activityManager;
        /// <summary>
        /// Can be null, because the builder fetches it with GetSharedExportedValueOrDefault; when
        /// it is null, ApplyChangeToBag registers no driver runtime query.
        /// </summary>
        private readonly PackageManagerWrapper _packageManager;

        public HardwareExportChangeService(IScheduledActivityManager activityManager, PackageManagerWrapper packageManager)
        {
            _activityManager = activityManager;
            _packageManager = packageManager;
        }

        protected override bool SupportsChangeModeForDeployment(ResourceChangeMode mode)
        {
            // Only Export is accepted, so this service takes part in export changes and in no
            // other mode.
            return mode == ResourceChangeMode.Export;
        }

        protected override void UpdateContentFromBag(
            ISystemApiBackEnd backEnd,
            ISystemModelContent content,
            IReadOnlyPropertyBag bag,
            IDiscoveryModificationContext context)
        {
            // Get nothing for now.
        }

        protected override void ApplyChangeToBag(
            ISystemApiBackEnd backEnd,
            ResourceChangeDescriptor changeDescriptor,
            PropertyBag bag,
            IResourceChangeContext context)
        {
            // The model name and the icon come from the new content, but the label comes from the
            // original content recorded for this change.
            var newContent = changeDescriptor.Content;
            var resource = context.GetAssociatedResourceForDifference(changeDescriptor);
            // Set required elements.
            // 1. The ModelName.
            if (!bag.ContainsProperty(AttributeTag.ModelName))
            {
                // Values already in the bag are kept; only a missing model name or label is filled
                // in.
                bag.SetProperty(AttributeTag.ModelName, SystemDocumentContentUtilities.GetModelName(newContent));
            }
            // 2. The main label.
            if (!bag.ContainsProperty(ImportExportSystemApiTags.ItemLabel))
            {
                var originalContent = context.GetOriginalContentForChange(changeDescriptor);
                bag.SetProperty(ImportExportSystemApiTags.ItemLabel,
                    SystemDocumentContentUtilities.GetMainLabelString(originalContent));
            }
            // 3. Any icon data that is available.
            var uri = SystemDiagramIconService.GetTableViewIconUriForContent(newContent);
            // An icon is stored only when a URI exists and its nine-grid dictionary loads. The URI
            // string is then both the back end's icon name and the bag's IconIdentifier.
            if (uri != null)
            {
                var dictionary = NineGridParsing.LoadDictionary(uri);
                if (dictionary != null)
                {
                    var uriString = uri.ToString();
                    backEnd.SetIconForItemExport(resource, uriString, dictionary);
                    bag.SetProperty(AttributeTag.IconIdentifier, uriString);
                }
            }

            // 4. The driver store type runtime packages
            if (_packageManager != null)
            {
                var originalContent = context.GetOriginalContentForChange(changeDescriptor);
                // The query does not run here. The back end gets a delegate that captures the
                // original content and is called later with a cancellation token.
                backEnd.RegisterDriverRuntimeQuery(resource,
                    c => CalculateDriverRuntimePackagesAsync(originalContent, c));
            }

            // Keep a reference to the parent resource if this resource corresponds to embedded content
            // that can be exported independently. For example, embedded signal conditioning modules
            // may have a listener configuration that assigns sample clock sources on the parent device.
            // These listener configuration settings should only be written by the child resource - not
            // overwritten by exporting the parent chassis.
            MarkEmbeddedContentWithParentUriTag(backEnd, changeDescriptor, bag, context);
        }

        private async Task<IEnumerable<DriverRuntimePackageInfo>> CalculateDriverRuntimePackagesAsync(ISystemModelContent content, CancellationToken cancellationToken)
        {
            // Resumes on a background activity at normal priority before the dependency
            // calculation and the installed-package lookup.
            await _activityManager.ContinueOnBackground(AsyncTaskPriority.Normal,
                "CalculateDriverRuntimePackagesAsync");
            var calc = new ContentPackageDependencyCalculator(content.ToEnumerable());
            var result = await calc.CalculateDependenciesAsync(cancellationToken);
            var installedPackages = await _packageManager.RetrieveAllInstalledPackagesAsync(cancellationToken);
            var driverStorePackage = FindStorePackage(calc.DriverStorePackageDetails, installedPackages);
            // Every dependency is paired with the same store package, which is null when the
            // calculator reported no store details. For example, three dependencies give three
            // infos that share one store package.
            return result.Dependencies.Select(p => new DriverRuntimePackageInfo(p, driverStorePackage));
        }

        private Package FindStorePackage(IEnumerable<HardwareDriverPackageInfo> storePackageDetails, IEnumerable<Package> installedPackages)
        {
            // Only the first store detail is used; when there are none, null is returned.
            var storeItemInfo = storePackageDetails.FirstOrDefault();
            if (storeItemInfo == null) return null;
            // Expects the named package to be installed, because First throws
            // InvalidOperationException when no installed package has that name.
            return installedPackages.First(p => p.PackageName == storeItemInfo.PackageName);
        }

        private void MarkEmbeddedContentWithParentUriTag(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, PropertyBag bag, IResourceChangeContext context)
        {
            if (IsEmbeddedContentThatSupportsExport(changeDescriptor))
            {
                IReadOnlyPropertyBag parentBag = null;
                // Search for the nearest exportable parent resource corresponding to the content.
                for (var parentDescriptor = changeDescriptor.Parent;
                    parentBag == null && parentDescriptor != null;
                    parentDescriptor = parentDescriptor.Parent)
                {
                    // The loop stops at the first ancestor whose resource has a bag, even if that
                    // bag has no ItemURI. For example, if the parent has no bag but the
                    // grandparent does, the grandparent's bag is used and the search goes no
                    // higher.
                    var parentResource = context.GetAssociatedResourceForContent(parentDescriptor.Content);
                    parentBag = backEnd.GetBagForResource(parentResource);
                }

                // If that bag has no ItemURI, nothing is written and the child is exported without
                // the parent tag.
                if (parentBag != null && parentBag.ContainsProperty(AttributeTag.ItemURI))
                {
                    // Add the parent's Item URI to the bag
                    bag.SetProperty(ImportExportSystemApiTags.EmbeddedContentParentUriTag,
                        parentBag.GetProperty(AttributeTag.ItemURI));
                }
            }
        }

        private bool IsEmbeddedContentThatSupportsExport(ResourceChangeDescriptor changeDescriptor)
        {
            var currentCatalogItemClass = changeDescriptor.Content.GetCatalogItemName();
            var parentCatalogItemClass = (changeDescriptor.Parent?.Content).GetCatalogItemName();
            // Content counts as embedded only when its catalog item name equals its parent
            // content's name and it is flagged SupportsExport.
            return currentCatalogItemClass == parentCatalogItemClass &&
                changeDescriptor.Content.CheckValueIsTrue(DiscoverySymbols.SupportsExport);
        }
    }
}
