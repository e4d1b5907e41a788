/*
 * Fills a BuildableComponentRoot with what the build output needs from the active component
 * configuration: the output directory, the top-level file name, file version details copied from
 * the component definition, and the icon path and debugging flag from the subtype properties. The
 * component definition and the active configuration are each read under their own model read lock.
 */
using NationalInstruments.Core.IO;
using NationalInstruments.Dfir.Component;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <remarks>
    /// **CONSIDERED STABLE - NOT INTENDED TO BE USED BY CUSTOMER CODE**
    /// </remarks>
    public abstract class BuildableComponentIRBuilder : ComponentIRBuilder
    {
        /// <inheritdoc/>
        protected override void UpdateComponentRoot(ComponentRoot componentRoot)
        {
            // The cast throws InvalidCastException if the root passed in is not a
            // BuildableComponentRoot.
            var buildableComponentRoot = (BuildableComponentRoot)componentRoot;

            // fill component file names
            var componentConfiguration = ComponentEnvoyExtensions.GetActiveComponentConfiguration(ComponentDefinitionEnvoy);
            buildableComponentRoot.ComponentOutputDirectory = ComponentConfigurationExtensions.GetOutputDirectory(componentConfiguration);

            // This cast also throws if the active configuration's subtype does not implement
            // IBuildableComponentSubtype.
            var activeComponentConfigurationBuildableComponentSubtype = (IBuildableComponentSubtype)componentConfiguration.ComponentSubtype;
            var preferredOutputTopLevelFilePath = activeComponentConfigurationBuildableComponentSubtype.GetOutputTopLevelFilePath(componentConfiguration);
            // Only the file name part is kept, so a preferred path of "bin/Out.dll" stores
            // "Out.dll". The directory comes separately from the output directory above.
            buildableComponentRoot.ComponentFileName = LongPath.GetFileName(preferredOutputTopLevelFilePath);

            // fill original filename
            FileVersionInformation fileVersionInformation = new FileVersionInformation();
            // ComponentFileName is already a bare file name, so GetFileName returns it unchanged
            // here.
            fileVersionInformation.OriginalFileName = LongPath.GetFileName(buildableComponentRoot.ComponentFileName);

            // The lock is held across all five reads so the copied values come from one state of
            // the definition.
            using (ComponentDefinition.AcquireModelReadLock())
            {
                fileVersionInformation.CompanyName = ComponentDefinition.Company;
                fileVersionInformation.FileDescription = ComponentDefinition.Description;
                fileVersionInformation.LegalCopyright = ComponentDefinition.LegalCopyright;
                fileVersionInformation.ProductName = ComponentDefinition.Product;
                fileVersionInformation.FileVersion = ComponentDefinition.UserVersion;
            }

            buildableComponentRoot.FileVersionInformation = fileVersionInformation;

            using (ActiveComponentConfiguration.AcquireModelReadLock())
            {
                // If the subtype properties are another type, IconFileRelativePath and
                // EnableDebugging are not assigned.
                if (ActiveComponentConfiguration.ComponentSubtypeProperties is BuildableComponentSubtypeProperties properties)
                {
                    // With no icon file, the icon path is not set. Otherwise it is stored relative
                    // to the component's storage location.
                    if (properties.IconFileEnvoy is not null)
                    {
                        buildableComponentRoot.IconFileRelativePath = ComponentPathUtilities.CalculateComponentMemberRelativeStoragePath(properties.IconFileEnvoy);
                    }

                    buildableComponentRoot.EnableDebugging = properties.EnableDebugging;
                }
            }
        }
    }
}
