// Stand-in for the package manager's client library (not in the tree): the client of the online package
// store. The store is a remote service that can't be reached here: initializing the client fails with
// StoreApiException, which its callers take as "no store results".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using NationalInstruments.PackageManagement.Store.Models;

namespace NationalInstruments.PackageManagement.Store
{
    public interface IStoreRequestExecutor
    {
    }

    public interface IServiceDefinitionFactory
    {
    }

    public sealed class HttpStoreRequestExecutor : IStoreRequestExecutor
    {
    }

    public class StoreApiException : Exception
    {
        public StoreApiException(string message)
            : base(message)
        {
        }
    }

    public sealed class StoreParameters
    {
        public StoreSearchParameters SearchParameters { get; set; }

        public string Query { get; set; }

        public string ItemId { get; set; }

        public sealed class StoreSearchParameters
        {
        }
    }

    public sealed class StoreApi : IDisposable
    {
        public StoreApi(IStoreRequestExecutor requestExecutor, string userAgent)
        {
            RequestExecutor = requestExecutor;
            UserAgent = userAgent;
        }

        public IStoreRequestExecutor RequestExecutor { get; }

        public string UserAgent { get; }

        public bool UsePreview { get; set; }

        public Task InitAsync(IServiceDefinitionFactory serviceDefinitionFactory, CultureInfo culture)
        {
            return Task.FromException(new StoreApiException("The package store service is not reachable."));
        }

        public Task<StoreSearchResults> GetItemsAsync(StoreParameters parameters)
        {
            return Task.FromException<StoreSearchResults>(NotInitialized());
        }

        public Task<StoreItem> GetItemAsync(StoreParameters parameters)
        {
            return Task.FromException<StoreItem>(NotInitialized());
        }

        private StoreApiException NotInitialized()
        {
            return new StoreApiException("The package store service is not reachable.");
        }

        public void Dispose()
        {
        }
    }
}

namespace NationalInstruments.PackageManagement.Store.Models
{
    public sealed class StoreSearchResults
    {
        public IEnumerable<StoreSearchResult> Results { get; set; } = new List<StoreSearchResult>();
    }

    public sealed class StoreSearchResult
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string ShortDescription { get; set; }
    }

    public sealed class StoreItem
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public IEnumerable<StoreItemDownload> DownloadItems { get; set; }
    }

    public sealed class StoreItemDownload
    {
        public string DownloadItemVersion { get; set; }

        public IEnumerable<StoreItemInstaller> Installers { get; set; } = new List<StoreItemInstaller>();
    }

    public sealed class StoreItemInstaller
    {
        public string Guid { get; set; }

        public IEnumerable<StoreItemUpdate> Updates { get; set; } = new List<StoreItemUpdate>();

        public IEnumerable<StoreItemSuiteContent> SuiteContents { get; set; }

        public IEnumerable<StoreItemFeed> Repositories { get; set; } = new List<StoreItemFeed>();
    }

    public sealed class StoreItemUpdate
    {
        public string PackageName { get; set; }

        public string PackageVersion { get; set; }

        public string ReleaseNotes { get; set; }
    }

    public sealed class StoreItemSuiteContent
    {
        public string PackageName { get; set; }

        public string PackageVersion { get; set; }

        public IEnumerable<StoreItemFeed> Feeds { get; set; } = new List<StoreItemFeed>();
    }

    public sealed class StoreItemFeed
    {
        public string PackageName { get; set; }

        public string Path { get; set; }
    }
}
