using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Builds DFIR IR from a component definition which is buildable.
    /// </summary>
    public abstract class BuildableComponentIRBuilder : ComponentIRBuilder
    {
        /// <inheritdoc/>
        protected override void UpdateComponentRoot(ComponentRoot componentRoot)
        {
            // The cast throws if the root passed in is not a BuildableComponentRoot.
            var buildableComponentRoot = (BuildableComponentRoot)componentRoot;
            var activeConfig = ComponentDefinitionEnvoy.GetActiveComponentConfiguration();

            buildableComponentRoot.ComponentOutputDirectory = activeConfig.GetOutputDirectory();

            // The active configuration's subtype must implement IBuildableComponentSubtype, or
            // this cast throws.
            var topLevelComponentFilePath = ((IBuildableComponentSubtype)activeConfig.ComponentSubtype).GetOutputTopLevelFilePath(activeConfig);
            buildableComponentRoot.ComponentFileName = LongPath.GetFileName(topLevelComponentFilePath);

            var fileVersion = new FileVersionInformation();
            fileVersion.OriginalFileName = LongPath.GetFileName(buildableComponentRoot.ComponentFileName);

            using (this.ComponentDefinition.AcquireModelReadLock())
            {
                fileVersion.CompanyName = this.ComponentDefinition.Company;
                // Product fills both FileDescription and ProductName.
                fileVersion.FileDescription = this.ComponentDefinition.Product;
                fileVersion.LegalCopyright = this.ComponentDefinition.LegalCopyright;
                fileVersion.ProductName = this.ComponentDefinition.Product;
                fileVersion.FileVersion = this.ComponentDefinition.UserVersion;
            }

            buildableComponentRoot.FileVersionInformation = fileVersion;
        }
    }
}
