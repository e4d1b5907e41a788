/*
 * Fills a buildable component root with what the build needs to write its output: the active
 * configuration's output directory and top-level file name, file version details copied from the
 * component definition, and, when the subtype properties allow it, an icon path relative to the
 * component. The definition's fields are read under the definition's model read lock, and the
 * subtype properties under the active configuration's read lock, so each group is read as one
 * consistent snapshot.
 */
using NationalInstruments.Dfir.Component;
using NationalInstruments.Core.IO;
using NationalInstruments.SourceModel;
using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Abstract implementation of <see cref="IComponentIRBuilder"/> for building components.
    /// </summary>
    public abstract class BuildableComponentIRBuilder : ComponentIRBuilder
    {
        /// <summary>
        /// Updates the component root.
        /// </summary>
        /// <param name="componentRoot">The component root.</param>
        protected override void UpdateComponentRoot(ComponentRoot componentRoot)
        {
            var buildableComponentRoot = componentRoot.To<BuildableComponentRoot>();
            ComponentConfiguration activeComponentConfiguration = ComponentDefinitionEnvoy.GetActiveComponentConfiguration();
            buildableComponentRoot.ComponentOutputDirectory = activeComponentConfiguration.GetOutputDirectory();
            // The cast throws InvalidCastException if the active configuration's subtype does not
            // implement IBuildableComponentSubtype.
            string componentOutputFilePath = ((IBuildableComponentSubtype)activeComponentConfiguration.ComponentSubtype).GetOutputTopLevelFilePath(activeComponentConfiguration);
            // Only the file name of the output path is kept here, because the root already holds
            // the output directory separately.
            buildableComponentRoot.ComponentFileName = LongPath.GetFileName(componentOutputFilePath);
            Dfir.Component.FileVersionInformation fileVersionInformation = new Dfir.Component.FileVersionInformation();
            fileVersionInformation.OriginalFileName = LongPath.GetFileName(buildableComponentRoot.ComponentFileName);
            using (ComponentDefinition.AcquireModelReadLock())
            {
                fileVersionInformation.CompanyName = ComponentDefinition.Company;
                fileVersionInformation.FileDescription = ComponentDefinition.Product;
                fileVersionInformation.LegalCopyright = ComponentDefinition.LegalCopyright;
                // Product feeds both FileDescription and ProductName.
                fileVersionInformation.ProductName = ComponentDefinition.Product;
                fileVersionInformation.FileVersion = ComponentDefinition.UserVersion;
            }
            buildableComponentRoot.FileVersionInformation = fileVersionInformation;

            using (ActiveComponentConfiguration.AcquireModelReadLock())
            {
                var platformProperties = ActiveComponentConfiguration.ComponentSubtypeProperties as BuildableComponentSubtypeProperties;
                // When the subtype properties are of another kind, the method stops here. The
                // output directory, file name and version information set above still remain on
                // the root.
                if (platformProperties == null)
                {
                    return;
                }

                // Without an icon file, IconFileRelativePath is left as it was.
                if (platformProperties.IconFileEnvoy != null)
                {
                    componentRoot.To<BuildableComponentRoot>().IconFileRelativePath = platformProperties.IconFileEnvoy.CalculateComponentMemberRelativeStoragePath();
                }
            }
        }
    }
}
