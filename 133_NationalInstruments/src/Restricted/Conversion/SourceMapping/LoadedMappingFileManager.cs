using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.SourceMapping;

namespace NationalInstruments.Restricted.Conversion.SourceMapping
{
    // we don't want multiple instances of MappingFileErrorManager so make this shared to make
    // sure we get the same instance.

    [Export(typeof(LoadedMappingFileManager))]
    [PartCreationPolicy(CreationPolicy.Shared)] 
    internal class LoadedMappingFileManager
    {
        [Import]
        public ICompositionHost Host { [CalledByReflection] get; [CalledByReflection] set; }

        [Import]
        public MappingFileErrorManager MappingFileErrorManager { [CalledByReflection] get; [CalledByReflection] set; }

        // dictionary containing all of the load mapping files
        Dictionary<LVPath, MappingCollection> _mappingFiles = new Dictionary<LVPath, MappingCollection>();

        // load a MappingCollection for the mapping file or return an already loaded mapping collection for the specified mapping file to save reloading time
        public MappingCollection LoadMappingFile(LVPath path)
        {
            // check to see if we already loaded the mapping file
            MappingCollection mappingCollection; 

            // The cache is keyed by LVPath equality; a failed load is not stored, so the next call
            // retries it.
            if (!_mappingFiles.TryGetValue(path, out mappingCollection))
            {
                // Host is assigned by MEF import, so it is set only after composition has supplied
                // it.
                mappingCollection = new MappingCollection(Host, null);
                mappingCollection.AddMappingsFromMappingFile(path);
                _mappingFiles[path] = mappingCollection;
            }

            return mappingCollection;
        }
    }
}
