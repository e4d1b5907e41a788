/*
 * Remote system filter export metadata is exposed as typed, read-only properties over the
 * dictionary passed to MetadataViewBase; nothing outside this class can set them.
 */
using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.SystemManagement
{
    internal sealed class RemoteSystemFilterMetadataImplementation : MetadataViewBase, IRemoteSystemFilterMetadata
    {
        public RemoteSystemFilterMetadataImplementation(IDictionary<string, object> metadataValues) : base(metadataValues)
        {
        }

        public string DeviceClass { get; private set; }

        public IEnumerable<string> Architectures { get; private set; }

        public bool CheckCatalogItem { get; private set; }
    }
}
