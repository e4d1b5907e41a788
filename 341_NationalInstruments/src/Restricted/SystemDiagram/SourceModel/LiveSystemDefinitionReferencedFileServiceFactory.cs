/*
 * Supplies the referenced-file service for live-system envoys. Loading first creates the
 * live-system definition on the UI thread if the envoy has none yet, then hands off to the base
 * load. The file reports itself as never dirty, not persistent and hidden.
 */
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SystemManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
   [ExportEnvoyServiceFactory(typeof(IReferencedFileService)), BindsToModelDefinitionType(LiveSystemDefinition.ModelDefinitionTypeString)]
   [Weight(0.75)]//Higher weight means less override.
   internal class LiveSystemDefinitionReferencedFileServiceFactory : EnvoyServiceFactory
   {
      protected override EnvoyService CreateService()
      {
         return new LiveSystemDefinitionReferencedFileService();
      }

      private class LiveSystemDefinitionReferencedFileService : SourceFileReferencedFileService
      {
         public override async Task<ILockedSourceFile> LoadAsync(EnvoyLoadOptions loadOptions)
         {
            // Creating the definition needs the UI thread, so the method first awaits a
            // continuation onto it. The base load then runs with the definition already in place.
            if(AssociatedEnvoy.ReferenceDefinition == null)
            {
                  await AssociatedEnvoy.Host.GetSharedExportedValue<ScheduledActivityManager>().ContinueOnUI();

                  CreateLiveSystemDefinition();
            }
            var lockedFile = await base.LoadAsync(loadOptions);

            return lockedFile;
         }

         public override bool IsDirty
         {
            get { return false; }
            // Assignments are ignored, so the file always reports itself as clean.
            set { }
         }

         public override bool Persistent { get { return false; } }
         public override bool Hidden { get { return true; } }

         void CreateLiveSystemDefinition()
         {
            var fileType = LiveSystemSourceFileType.GetLiveSystemSourceFileType(AssociatedEnvoy.Project);
            fileType.CreateLiveSystemDefinition(AssociatedEnvoy);
            this.KeepReferencedFileInMemory();
         }
      }
   }
}
