/*
 * Holds a storage type together with its metadata and the project services client. All three are
 * set once by the constructor, since their setters are private. The open dialog reads
 * `Metadata.Name` from it to build its title.
 */
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core;
using NationalInstruments.Web.StorageServices;

namespace NationalInstruments.Web.Projects
{
    public class StorageTypeData
    {
        public IStorageType StorageType
        {
            get;
            private set;
        }

        public IStorageTypeInfo Metadata
        {
            get;
            private set;
        }

        public ProjectServicesClient Client
        {
            get;
            private set;
        }

        public StorageTypeData(IStorageType type, IStorageTypeInfo info, ProjectServicesClient client)
        {
            StorageType = type;
            Metadata = info;
            Client = client;
        }
    }
}
