/*
 * Loads a conversion mapping file when its envoy loads: the envoy's first ExternalFileType
 * component supplies a storage path, which is turned into an LV path and passed to the imported
 * MappingManager to load and validate; unloading does nothing.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.ExternalFileSupport.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Conversion.SourceMapping;

namespace NationalInstruments.Restricted.Conversion.SourceMapping
{
    /// <summary>
    /// NonShared creation makes MEF build a new loader for every request instead of reusing one
    /// instance.
    /// </summary>
    [Export(typeof(ReferencedMappingFileLoader))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class ReferencedMappingFileLoader : EnvoyService,
        IPackageExternalFileTypeLoader
    {
        [Import]
        public MappingManager MappingManager { get; set; }

        public async Task HandleLoadAsync()
        {
            ExternalFileType eft = AssociatedEnvoy.Components.OfType<ExternalFileType>().FirstOrDefault();
            // An envoy without an ExternalFileType component is skipped silently, so no mapping
            // file is loaded.
            if (eft != null)
            {
                await MappingManager.LoadAndValidateMappingFileAsync(LVPathHelper.CreateLVPath(eft.StoragePath));
            }
        }

        public Task HandleUnloadAsync()
        {
            // There is nothing to release on unload, so an already completed task satisfies the
            // async contract.
            return Task.FromResult(0);
        }

        public string FileExtensionHandled
        {
            get { return ".gconversion"; }
        }
    }
}
