using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Provides extension methods for <see cref="EmbeddedProjectReference"/>
    /// </summary>
    public static class EmbeddedProjectReferenceExtensions
    {
        /// <summary>
        /// Creates a new embedded project reference and adds it to the project's file node.
        /// </summary>
        /// <param name="project">Project to which to add component.</param>
        /// <param name="modelDefinitionType">Model definition type of the referenced item.</param>
        /// <param name="name">The qualified name of the file to create.</param>
        /// <returns>The newly-created file reference.</returns>
        public static EmbeddedProjectReference AddNewEmbeddedProjectReference(this Project project, string modelDefinitionType, QualifiedName name)
        {
            // Adds under the project's default target rather than the project itself.
            return project.DefaultTarget.AddNewEmbeddedProjectReference(modelDefinitionType, name);
        }

        /// <summary>
        /// Creates a new embedded project reference and adds it to the specified project item node.
        /// </summary>
        /// <param name="parent">Target to which to add component.</param>
        /// <param name="modelDefinitionType">Model definition type of the referenced item.</param>
        /// <param name="name">The qualified name of the file to create.</param>
        /// <returns>The newly-created file reference.</returns>
        public static EmbeddedProjectReference AddNewEmbeddedProjectReference(this Envoy parent, string modelDefinitionType, QualifiedName name)
        {
            // An empty editor ID means no editor keywords and no overriding type are set.
            return parent.AddNewEmbeddedProjectReference(modelDefinitionType, string.Empty, name);
        }
        /// <summary>
        /// Creates a new embedded project reference and adds it to the specified project item node.
        /// </summary>
        /// <param name="parent">Target to which to add component.</param>
        /// <param name="modelDefinitionType">Model definition type of the referenced item.</param>
        /// <param name="editorID">The editor ID of the item to add.</param>
        /// <param name="name">The qualified name of the file to create.</param>
        /// <returns>The newly-created file reference.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        public static EmbeddedProjectReference AddNewEmbeddedProjectReference(this Envoy parent, string modelDefinitionType, string editorID, QualifiedName name)
        {
            return parent.Project.AddNewEmbeddedProjectReference(parent, modelDefinitionType, editorID, name);
        }
        /// <summary>
        /// Adds an embedded project reference to the specified project using the specified model definition type.
        /// </summary>
        /// <param name="project">The RS project instance.</param>
        /// <param name="modelDefinitionType">Model definition type of the item to be added.</param>
        /// <param name="name">The qualified name of the file to create.</param>
        /// <returns>The newly-created file reference.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Unscoped", Justification = "TODO")]
        public static EmbeddedProjectReference AddNewUnscopedEmbeddedProjectReference(this Project project, string modelDefinitionType, QualifiedName name)
        {
            // The project itself is the parent here, so the item is not placed under a target.
            return project.AddNewEmbeddedProjectReference(project, modelDefinitionType, string.Empty, name);
        }

        private static EmbeddedProjectReference AddNewEmbeddedProjectReference(this Project project, Element parent, string modelDefinitionType, string editorID, QualifiedName name)
        {
            // A fresh instance comes from the host so its imports, such as the available model
            // definitions, are filled in.
            var envoy = (EmbeddedProjectReference)project.Host.CreateInstance<EmbeddedProjectReference>();
            envoy.DocumentTypeIdentifier = modelDefinitionType;
            // The envoy must be in the tree before initialization, since that uses its project and
            // target.
            parent.Children.Add(envoy);
            envoy.InitializeNew(modelDefinitionType, editorID, name);
            return envoy;
        }
    }
}
