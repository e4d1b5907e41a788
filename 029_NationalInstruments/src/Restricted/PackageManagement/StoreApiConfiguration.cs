using System.ComponentModel.Composition;
using NationalInstruments.PackageManagement.Store;

namespace NationalInstruments.Restricted.PackageManagement
{
    /// <summary>
    /// The settings of the package store client: the released store location, the store's default request
    /// executor and service definitions, and this assembly as the user agent.
    /// </summary>
    [Export(typeof(IStoreApiConfiguration))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class StoreApiConfiguration : IStoreApiConfiguration
    {
        public bool UsePreviewLocation => false;

        public string UserAgent
        {
            get
            {
                var name = typeof(StoreApiConfiguration).Assembly.GetName();
                return name.Name + "/" + name.Version;
            }
        }

        public IServiceDefinitionFactory ServiceDefinitionFactory => null;

        public IStoreRequestExecutor StoreRequestExecutor => null;

        public StoreApiConfiguration ForDeployment() => this;
    }
}
