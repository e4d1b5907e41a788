using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.Restricted.SystemManagement;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Implements a IReferencedFileServiceFactory for the "SystemManagementDefinition" model definition.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(NationalInstruments.SourceModel.Envoys.IReferencedFileService))]
    [BindsToModelDefinitionType("SystemManagementDefinition")]
    [Weight(.75)]
    internal class SystemManagementDefinitionReferencedFileServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates the referenced file service.
        /// </summary>
        /// <returns>A new SystemManagementDefinitionReferencedFileService.</returns>
        protected override EnvoyService CreateService()
        {
            return new SystemManagementDefinitionReferencedFileService();
        }

        /// <summary>
        /// Handles the setup of a SystemManagementDefinitionReferencedFileService.
        /// </summary>
        private class SystemManagementDefinitionReferencedFileService : SourceFileReferencedFileService
        {
            /// <summary>
            /// Gets or Sets the IsDirty value for this referenced file.
            /// </summary>
            public override bool IsDirty
            {
                get
                {
                    // Always reports clean, so this generated definition is never offered for
                    // saving.
                    return false;
                }
                // Writes are ignored so that callers marking the file dirty cannot make IsDirty
                // return true.
                set
                {
                    // Marking the referenced file dirty is a no-op.
                }
            }

            /// <summary>
            /// Indicates whether or not this referenced file is persistent.
            /// </summary>
            public override bool Persistent
            {
                get
                {
                    // The definition exists only in memory and is rebuilt on load rather than read
                    // from disk.
                    return false;
                }
            }

            /// <summary>
            /// Indicates whether this file should be displayed to the user or not.
            /// </summary>
            public override bool Hidden
            {
                get
                {
                    // Kept out of the user's view because it is an internal, generated file.
                    return true;
                }
            }

            /// <summary>
            /// Opens and returns an ILockedSourceFile representing the backing file.
            /// </summary>
            /// <param name="loadOptions">How the load the source file.</param>
            /// <returns>The locked source file</returns>
            public override async Task<ILockedSourceFile> LoadAsync(EnvoyLoadOptions loadOptions)
            {
                // The definition is created only once; later loads find ReferenceDefinition set
                // and go straight to the base load.
                if (AssociatedEnvoy.ReferenceDefinition == null)
                {
                    // Creating the definition must happen on the UI thread, so execution switches
                    // there before the call.
                    await AssociatedEnvoy.Host.GetSharedExportedValue<ScheduledActivityManager>().ContinueOnUI(nameof(LoadAsync));
                    CreateSystemManagementDefinition();
                }

                // Runs after creation so the base load finds a definition to lock and return.
                return await base.LoadAsync(loadOptions);
            }

            /// <summary>
            /// Creates a file that defines the System Management model definition
            /// </summary>
            private void CreateSystemManagementDefinition()
            {
                // Create the SystemManagementDefinition model definition file.
                SystemManagementSourceFileType.GetSystemManagementSourceFileType(AssociatedEnvoy.Project).CreateSystemManagementDefinition(AssociatedEnvoy);
                // Because the file is not persistent, releasing it would lose the definition;
                // keeping it in memory prevents that.
                this.KeepReferencedFileInMemory();
            }
        }
    }
}
