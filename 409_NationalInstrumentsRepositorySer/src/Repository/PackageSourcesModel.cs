/*
 * Wraps a sequence of package source strings. The default constructor starts with an empty list,
 * while the other keeps the given sequence as is, which may be null or lazy.
 */
using System.Collections.Generic;
namespace NationalInstruments.RepositoryService.WebApi.Repository
{
    public class PackageSourcesModel
    {
        public PackageSourcesModel() {
            PackageSources = new List<string>();
        }
        public PackageSourcesModel(IEnumerable<string> packageSources)
        {
            PackageSources = packageSources;
        }

        public IEnumerable<string> PackageSources { get; set; }
    }
}
