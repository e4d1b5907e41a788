using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Used to create new components.
    /// </summary>
    public static class ComponentCreator
    {
        /// <summary>
        /// 	Creates a new component of the specified type in the parent.
        /// </summary>
        /// <param name="parent"> The parent envoy. </param>
        /// <param name="name"> The name of the new component, including extension. </param>
        /// <param name="componentSubtypeIdentifier"> The component subtype identifier. </param>
        public static ILockedSourceFile CreateComponent(Envoy parent, QualifiedName name, string componentSubtypeIdentifier)
        {
            // Overloads fill a ComponentCreateOptions and all funnel into the private Element
            // overload, so validation lives in one place.
            return CreateComponent(parent, new ComponentCreateOptions { Name = name, ComponentSubtypeIdentifier = componentSubtypeIdentifier });
        }

        /// <summary>
        /// 	Creates a new component of the specified type in the parent with the given root namespace.
        /// </summary>
        /// <param name="parent"> The parent envoy. </param>
        /// <param name="name"> The name of the new component, including extension. </param>
        /// <param name="componentSubtypeIdentifier"> The component subtype identifier. </param>
        /// <param name="rootNamespace"> The root namespace. </param>
        public static ILockedSourceFile CreateComponent(Envoy parent, QualifiedName name, string componentSubtypeIdentifier, QualifiedName rootNamespace)
        {
            return CreateComponent(parent, new ComponentCreateOptions
            {
                Name = name,
                ComponentSubtypeIdentifier = componentSubtypeIdentifier,
                RootNamespace = rootNamespace
            });
        }

        /// <summary>
        /// 	Creates a new component of the specified type in the parent using options defined in componentCreateOptions.
        /// </summary>
        /// <param name="parent"> The parent envoy. </param>
        /// <param name="componentCreateOptions"> The component create options. </param>
        public static ILockedSourceFile CreateComponent(Envoy parent, ComponentCreateOptions componentCreateOptions)
        {
            return CreateComponent((Element)parent, componentCreateOptions);
        }

        /// <summary>
        /// Both public and internal entry points cast to Element; the private overload needs only
        /// the host and the project lookup.
        /// </summary>
        internal static ILockedSourceFile CreateComponent(EnvoyManager parent, ComponentCreateOptions componentCreateOptions)
        {
            return CreateComponent((Element)parent, componentCreateOptions);
        }

        private static ILockedSourceFile CreateComponent(Element parent, ComponentCreateOptions componentCreateOptions)
        {
            // This will check that a valid subtype was provided
            ComponentSubtypeHelpers.GetComponentSubtype(parent.Host, componentCreateOptions.ComponentSubtypeIdentifier);

            // Verify our naming convention
            if (!componentCreateOptions.Name.Last.EndsWith(".gcomp")) //$NON-NLS-1$
            {
                // Only the last segment of the qualified name is checked and used as the file
                // name; earlier segments do not affect the path.
                throw new System.ArgumentException("Component name must end with .gcomp.");
            }
            var project = Project.GetProject(parent);
            // The file is placed under ParentFolderRelativePath inside the project's storage, for
            // example Sub/Motor.gcomp.
            var path = project.StorageManager.Combine(componentCreateOptions.ParentFolderRelativePath, componentCreateOptions.Name.Last);
            // NameUniqueness.None means the name is not made unique, so a clash with an existing
            // file is not resolved here.
            var createInfo = EnvoyCreateInfo.CreateForNew(ComponentDefinition.ModelDefinitionTypeKeyword, path, project.StorageManager,
                NameUniqueness.None, componentCreateOptions.OverridingModelDefinitionType);
            // The options are attached to the create info so whatever creates the envoy can read
            // the subtype and root namespace.
            createInfo.AttachService(componentCreateOptions);

            return parent.Host.GetSharedExportedValue<IFileTypeManager>()
                              .GetFileType(ComponentDefinition.ModelDefinitionTypeKeyword)
                              .AddNewEnvoy(parent, createInfo);
        }

        internal static ILockedSourceFile CreateReferencedComponent(EnvoyManager parent, QualifiedName name, string componentSubtypeIdentifier)
        {
            // Arguments are checked up front here because the private overload does not validate
            // null or empty input.
            Verifier.VerifyArgumentIsNotNull(parent, nameof(parent));
            if (name.IsEmpty)
            {
                throw new System.ArgumentException("Component name cannot be empty", nameof(name));
            }

            Verifier.VerifyArgumentIsNotNullOrEmpty(componentSubtypeIdentifier, nameof(componentSubtypeIdentifier));

            // This will check that a valid subtype was provided
            ComponentSubtypeHelpers.GetComponentSubtype(parent.Host, componentSubtypeIdentifier);

            //create options used to create the referenced envoy
            var componentCreateOptions = new ComponentCreateOptions
            {
                Name = name,
                ComponentSubtypeIdentifier = componentSubtypeIdentifier,
                OverridingModelDefinitionType = (BindingKeyword)"ReferencedComponentDefinition"
            };
            var rootFile = CreateComponent(parent, componentCreateOptions);
            var component = rootFile.Envoy.GetAssociatedComponentDefinition();

            // Instead of messing with a separate pane for editing the configurations for referenced component,
            // we will just have each referenced component have a single configuration.
            if (component.DefaultConfiguration == null)
            {
                // A referenced component always ends up with exactly one configuration, which is
                // added only when none exists yet.
                component.AddDefaultComponentConfiguration();
            }

            return rootFile;
        }
    }
}
