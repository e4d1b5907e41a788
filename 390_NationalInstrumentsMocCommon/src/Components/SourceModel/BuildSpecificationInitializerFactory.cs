/*
 * Gives build specification definitions an initializer service, created through the host, whose
 * only work runs in FinalizeInitialization. For a newly created build specification outside a
 * mirrored scope, it reads the project's package references envoy under the null target. For each
 * package interface there, it duplicates a file reference into the build specification's own
 * package references envoy. It also adds component configuration references, either copied from a
 * linked envoy or built from the package contents.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    [ExportEnvoyServiceFactoryAttribute(typeof(IInitializeEnvoy))]
    [BindsToModelDefinitionType("BuildSpecification")]
    public class BuildSpecificationInitializerFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<BuildSpecificationInitializer>();
        }

        private class BuildSpecificationInitializer : EnvoyService, IInitializeEnvoy
        {
            public BindingKeyword InitializeItem(Envoy envoy, IList<BindingKeyword> addKeywords, IList<BindingKeyword> removeKeywords, bool newDefinition)
            {
                // Returns BindingKeyword.Empty whatever the arguments, so no keywords change here;
                // all of this class's setup is in FinalizeInitialization.
                return BindingKeyword.Empty;
            }

            public void InitializeProject()
            {
            }

            public void FinalizeInitialization(Envoy envoy, bool newDefinition)
            {
                // Only new definitions are filled in, so an existing build specification keeps the
                // references it already has.
                if(newDefinition)
                {
                    var buildSpecificationDefinition = (BuildSpecificationDefinition)envoy.ReferenceDefinition;

                    // A build specification whose owning target scope mirrors another scope gets
                    // nothing here.
                    if(TargetScopeServiceHelpers.GetOwningTargetScope(envoy).MirroredScope != null)
                    {
                        return;
                    }

                    var packageReferences = envoy.Project.GetPackageReferencesEnvoyUnderNullTarget();
                    // The project has no package references envoy under the null target, so there
                    // are no package interfaces to copy.
                    if(packageReferences == null)
                    {
                        return;
                    }

                    // Gets or adds the build specification's own package references envoy, which
                    // receives a duplicate file reference for every package interface below.
                    var newBuildSpecEnvoy = envoy.AddPackageReferencesDefinitionToEnvoyIfNecessary();
                    // Deferred query, enumerated once by the loop; it keeps only envoys that
                    // reference a package interface definition.
                    var packageInterfaces = packageReferences.Envoys.Where(e => e.ReferencesPackageInterfaceDefinition());

                    foreach(var packageInterfaceEnvoy in packageInterfaces)
                    {
                        // When packages are added from the palette, for some reason a package can contain an envoy associated
                        // with the build specification's target.  If that's the case, don't use that envoy because
                        // then this build specification would be associated with the target's true scope instead of the
                        // null scope, causing a separate build specification to be created on the null scope later on.
                        var nonBuildSpecOrNullScopeCopy = packageInterfaceEnvoy.LinkedEnvoys.FirstOrDefault(e => !e.IsUnderNullTarget());
                        if(nonBuildSpecOrNullScopeCopy != null)
                        {
                            // The linked copy outside the null target supplies both the file
                            // reference and its existing configuration references.
                            newBuildSpecEnvoy.AddDuplicateFileReference(nonBuildSpecOrNullScopeCopy.GetReferencedFileService());

                            foreach(var configRef in nonBuildSpecOrNullScopeCopy.GetAssociatedComponentConfigurationReferences())
                            {
                                buildSpecificationDefinition.AddCopyOfComponentConfigurationReferenceIfNecessary(configRef);
                            }
                        }
                        else
                        {
                            // No such linked copy exists, so the null-target envoy is used
                            // instead.
                            var packageReferenceDefinition = (PackageReferencesDefinition)packageReferences.ReferenceDefinition;

                            newBuildSpecEnvoy.AddDuplicateFileReference(packageInterfaceEnvoy.GetReferencedFileService());

                            foreach(string actualCode in packageReferenceDefinition.GetPackageContents(packageInterfaceEnvoy))
                            {
                                // Each content string becomes a QualifiedName and gets a
                                // default-configuration reference, paired with the last segment of
                                // the package interface's name.
                                buildSpecificationDefinition.AddNewComponentConfigurationReferenceForDefaultConfiguration(new QualifiedName(actualCode), packageInterfaceEnvoy.Name.Last);
                            }
                        }
                    }
                }
            }
        }
    }
}
