/*
 * Exported envoy service factory for the BuildSpecification model definition type that supplies an
 * initializer. The initializer adds no binding keywords and does no project work; its real work
 * happens when a newly created definition is finalized. There it copies the project's package
 * references under the null target into the new build specification. For each referenced package
 * interface it adds a duplicate file reference and component configuration references. Those
 * references are either copied from a linked package references envoy outside the null target or
 * created from the package contents with default configurations.
 */
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    [ExportEnvoyServiceFactory(typeof(IInitializeEnvoy))]
    [BindsToModelDefinitionType("BuildSpecification")]
    public class BuildSpecificationInitializerFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return this.Host.CreateInstance<BuildSpecificationInitializer>();
        }

        private class BuildSpecificationInitializer : EnvoyService, IInitializeEnvoy
        {
            public BindingKeyword InitializeItem(Envoy envoy, IList<BindingKeyword> addKeywords, IList<BindingKeyword> removeKeywords, bool newDefinition)
            {
                // Returning the empty keyword leaves the envoy's binding keywords unchanged.
                return BindingKeyword.Empty;
            }
            public void FinalizeInitialization(Envoy envoy, bool newDefinition)
            {
                // Only newly created definitions are populated; existing ones keep their saved
                // content.
                if (newDefinition)
                {
                    var definition = (BuildSpecificationDefinition)envoy.ReferenceDefinition;
                    var owningBuildSpecificationScope = envoy.GetOwningTargetScope();
                    // A build specification whose target scope has a mirrored scope is left
                    // unpopulated.
                    if (owningBuildSpecificationScope.MirroredScope != null)
                    {
                        return;
                    }
                    var projectPackageReferencesEnvoy = envoy.Project.GetPackageReferencesEnvoyUnderNullTarget();
                    if (projectPackageReferencesEnvoy is null)
                    {
                        return;
                    }
                    var myPackageReferencesEnvoy = envoy.AddPackageReferencesDefinitionToEnvoyIfNecessary();
                    // Only entries that reference a package interface definition are copied; other
                    // entries under the project's package references are ignored.
                    foreach (var packageInterface in projectPackageReferencesEnvoy.Envoys.Where(e => e.ReferencesPackageInterfaceDefinition()))
                    {
                        // The first linked envoy outside the null target decides the branch; null
                        // means the interface is linked only under the null target.
                        var packageReferences = packageInterface.LinkedEnvoys.FirstOrDefault(e => !e.IsUnderNullTarget());
                        if (!(packageReferences is null))
                        {
                            // This is a reference in an adapter package to another adapter package
                            myPackageReferencesEnvoy.AddDuplicateFileReference(packageReferences.GetReferencedFileService());
                            foreach (var copiedReference in packageReferences.GetAssociatedComponentConfigurationReferences())
                            {
                                // Copies each configuration reference tied to that linked package
                                // references envoy into the new definition.
                                definition.AddCopyOfComponentConfigurationReferenceIfNecessary(copiedReference);
                            }
                        }
                        else
                        {
                            // This is a reference in a project to an adapter package; we're duplicating the package
                            // interface (i.e., creating a reference to the package interface instead of to the projects
                            // referring to the actual package); we don't know about a project's target platform here,
                            // so create the references to the component definitions via the component definitions
                            // listed in the package reference definition
                            var packageReferencesDefinition = (PackageReferencesDefinition)projectPackageReferencesEnvoy.ReferenceDefinition;
                            myPackageReferencesEnvoy.AddDuplicateFileReference(packageInterface.GetReferencedFileService());
                            foreach (var component in packageReferencesDefinition.GetPackageContents(packageInterface))
                            {
                                // One reference per listed component, using its default
                                // configuration, with the package interface's last name segment as
                                // the second argument.
                                definition.AddNewComponentConfigurationReferenceForDefaultConfiguration(new QualifiedName(component), packageInterface.Name.Last);
                            }
                        }
                    }
                }

            }
            public void InitializeProject()
            {
            }
        }
    }
}
