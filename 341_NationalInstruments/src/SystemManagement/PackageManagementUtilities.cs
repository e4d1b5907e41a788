using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Defines methods that are useful in discovering which packages a System Document requires.
    /// </summary>
    public static class PackageManagementUtilities
    {

        /// <summary>
        /// A completed task with a null result, returned when the store could not be queried.
        /// </summary>
        internal static readonly Task<StoreQueryResults> CouldNotPerformQueryTask = Task.FromResult<StoreQueryResults>(null);

        /// <summary>
        /// Name-based query string, vendor then model; for vendor "Acme" and model "X1" it yields
        /// "Acme,X1".
        /// </summary>
        internal const string NameBasedFormatString = "{0},{1}";
        /// <summary>
        /// Numeric query string with hex fields padded to fixed widths; bus 3, vendor 0x1A2B and
        /// product 0x3C yield "BUS_03,VID_1A2B,PID_003C".
        /// </summary>
        internal const string NumericFormatString = "BUS_{0:X2},VID_{1:X4},PID_{2:X4}";

        /// <summary>
        /// Modal dialog that determines if there is any required software that must be installed in order for a deployment to work correctly.
        /// </summary>
        public static async Task InstallRequiredSoftwareAsync(this ISystemModelContent content, StoreItemInstallErrorMessageProvider errorMessageProvider)
        {
            // Results may be null when no store is available or the content yields no query
            // strings; that null is still passed to the installer.
            StoreQueryResults results = await GetStoreQueryResultsAsync(content);
            await content.Curator.Host.GetSharedExportedValue<IPackageManagerUserInterface>()
                .InstallStoreItemAsync(results, errorMessageProvider);

            // Invalidate only after installing so the package manager recomputes state against
            // what is now installed.
            await InvalidateQueryResultsAsync(content);
        }

        /// <summary>
        /// Ensures the package manager knows it should update the package management state
        /// to reflect the content being placed on the block diagram.
        /// </summary>
        private static Task InvalidateQueryResultsAsync(ISystemModelContent content)
        {
            StoreApiWrapper storeWrapper;
            // Without a store wrapper there is nothing to invalidate, so the method falls through
            // to a completed task.
            if ((storeWrapper = content.Curator.Host.GetSharedExportedValueOrDefault<StoreApiWrapper>()) != null)
            {
                IEnumerable<string> storeQueryStrings = GetStoreQueryStrings(content);
                IComparer<StoreItemInfo> comparer;
                // Uses the comparer cached on the content by a previous query, if any, so
                // invalidation orders items the same way the query did.
                if (!content.TryGetValue<IComparer<StoreItemInfo>>(SystemManagementInternalSymbols.StoreItemComparer, out comparer))
                {
                    comparer = StoreApiWrapper.DefaultComparer;
                }

                return storeWrapper.InvalidateQueryStateAsync(storeQueryStrings, comparer);
            }

            // return a completed since we could not query to begin with
            return Task.CompletedTask;
        }

        /// <summary>
        /// Gets the StoreQueryResults for every item that is found in content.
        /// </summary>
        public static Task<StoreQueryResults> GetStoreQueryResultsAsync(ISystemModelContent content)
        {
            StoreApiWrapper storeApi = content.Curator.Host.GetSharedExportedValueOrDefault<StoreApiWrapper>();
            // Distinct keeps a string that comes from several sources from being queried twice.
            IEnumerable<string> queryStrings = GetStoreQueryStrings(content).Distinct();

            // Returns the shared completed null task rather than throwing, so callers must handle
            // a null result.
            if (storeApi == null || !queryStrings.Any())
            {
                return CouldNotPerformQueryTask;
            }

            return GetStoreQueryResultsAsync(content, storeApi, queryStrings);
        }

        private static async Task<StoreQueryResults> GetStoreQueryResultsAsync(ISystemModelContent content, StoreApiWrapper storeApi, IEnumerable<string> queryStrings)
        {
            IComparer<StoreItemInfo> comparer;
            // A comparer offered as a service wins over the cached one; the default below is only
            // built when neither exists.
            var queryServices = content.QueryService<IComparer<StoreItemInfo>>();
            comparer = queryServices.FirstOrDefault();

            if (comparer == null && !content.TryGetValue<IComparer<StoreItemInfo>>(SystemManagementInternalSymbols.StoreItemComparer, out comparer))
            {
                // Default ordering puts store items whose name matches a query string (ignoring
                // case) ahead of those that do not; two matches, or two non-matches, compare
                // equal.
                comparer = Comparer<StoreItemInfo>.Create((x, y) =>
                {
                    bool result1 = queryStrings.Contains(x.Name, StringComparer.InvariantCultureIgnoreCase);
                    bool result2 = queryStrings.Contains(y.Name, StringComparer.InvariantCultureIgnoreCase);

                    if(result1 == result2)
                    {
                        return 0; // equal
                    }
                    else if(!result1)
                    {
                        return 1; // put at the back of the line.
                    }
                    else // !result2 == true
                    {
                        return -1; // put at the front of the line.
                    }
                });

                // The cache write below goes through the model facade and so must run on the UI
                // thread.
                await content.Curator.Host.ContinueOnUI("GetStoreQueryResultsAsync");
                // cache this for the content so it will be consistent for this request
                IFacade facade = content.FindSystemModelFacade();
                // Stored in a discarded top-level transaction so that caching the comparer leaves
                // no undo entry, and later calls for this content reuse the same ordering.
                facade.TransactionManager.TransactTopLevelAndDiscard("Cache the store item comparer for this content.", 
                    () => facade.SetValue(content, SystemManagementInternalSymbols.StoreItemComparer, comparer));
            }

            return await storeApi.QueryStoreItemAsync(queryStrings, comparer);
        }

        /// <summary>
        /// Get all of the store query strings form a content.
        /// Will look for an instance of required software before returning super low level store query strings.
        /// </summary>
        public static IEnumerable<string> GetStoreQueryStrings(ISystemModelContent content)
        {
            // A required software service, when present, replaces the hardware-derived strings
            // entirely.
            RequiredSoftwareService requiredSoftwareService = content.QueryService<RequiredSoftwareService>().FirstOrDefault();
            if (requiredSoftwareService != null)
            {
                return requiredSoftwareService.GetAssociatedPackages(content).Select(x => x.PackageName);
            }

            IEnumerable<string> hardwareSupportStrings = GetHardwareSupportStrings(content);
            // Both branches give the same sequence; the check enumerates the lazy iterator once
            // more before returning it.
            return hardwareSupportStrings.Any() ? hardwareSupportStrings : Enumerable.Empty<string>();
        }

        internal static IEnumerable<string> GetHardwareSupportStrings(ISystemModelContent content)
        {
            string vendorName;
            content.TryGetValue(DiscoverySymbols.VendorName, out vendorName);
            string modelName;
            content.TryGetValue(Symbols.ModelName, out modelName);

            // The name-based string needs both vendor and model; a missing or empty one skips it
            // but numeric strings may still follow.
            if (!string.IsNullOrEmpty(vendorName) && !string.IsNullOrEmpty(modelName))
            {
                yield return string.Format(CultureInfo.InvariantCulture, NameBasedFormatString, vendorName, modelName);
            }

            HardwareIdentifier identifier;
            if (content.TryGetValue(Symbols.HardwareIdentifier, out identifier))
            {
                // The content's vendor and model are passed on so the identifier does not repeat a
                // name string already produced above.
                foreach(var identifierString in GetHardwareSupportStrings(identifier, vendorName, modelName))
                {
                    yield return identifierString;
                }
            }
        }

        internal static IEnumerable<string> GetHardwareSupportStrings(this HardwareIdentifier identifier)
        {
            // Empty names mean nothing is filtered out, so the identifier's name string is
            // produced whenever it is valid.
            return GetHardwareSupportStrings(identifier, string.Empty, string.Empty);
        }

        internal static IEnumerable<string> GetHardwareSupportStrings(IEnumerable<ISystemModelContent> contents)
        {
            return contents.SelectMany(GetHardwareSupportStrings).Distinct();
        }
        
        /// <summary>
        /// Return the version rouded to the nearest build number (3).
        /// - If it does not have a build number then it will return the major then minor (2).
        /// </summary>
        public static string GetShortPackageVersionString(PackageVersion packageVersion)
        {
            var version = packageVersion.ToVersion();
            int builder = version.Build >= 0 ? 3 : 2;
            return version.ToString(builder);
        }

         private static IEnumerable<string> GetHardwareSupportStrings(this HardwareIdentifier identifier, string otherVendorName, string otherModelName)
        {
            // there are certain scenarios in system definition or deployment where we want we want to limit the string that we return
            // that is what the otherVendorName and otherModelName string are used for.

            if (identifier.HasValidNameIdentifiers() && !identifier.IsEquivalentTo(otherVendorName, otherModelName))
            {
                yield return string.Format(CultureInfo.InvariantCulture, NameBasedFormatString, identifier.VendorName, identifier.ModelName);
            }

            // The numeric string is independent of the name check, so an identifier can yield
            // both.
            if (identifier.HasValidNumericIdentifiers())
            {
                yield return string.Format(CultureInfo.InvariantCulture, NumericFormatString, identifier.BusType, identifier.VendorId, identifier.ProductId);
            }
        }
    }
}
