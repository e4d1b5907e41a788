using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Extensions to the target envoy type
    /// </summary>
    public static class TargetEnvoyExtensions
    {
        /// <summary>
        /// Initialize a new project with the given model and name
        /// </summary>
        /// <param name="project">the project to add to</param>
        /// <param name="modelDefinitionType">The model definition type, which can be a key.</param>
        /// <returns>a new Target Envoy added to the project</returns>
        public static TargetEnvoy AddNewTarget(this Project project, string modelDefinitionType)
        {
            // The project serves as both the receiver and the parent, so the target is added
            // directly under the project.
            return project.AddNewTarget(project, modelDefinitionType, String.Empty, null);
        }

        /// <summary>
        /// Initialize a new project with the given model and name
        /// </summary>
        /// <param name="project">the project to add to</param>
        /// <param name="modelDefinitionType">The model definition type, which can be a key.</param>
        /// <param name="name">the name of the project</param>
        /// <returns>a new Target Envoy added to the project</returns>
        public static TargetEnvoy AddNewTarget(this Project project, string modelDefinitionType, QualifiedName name)
        {
            return project.AddNewTarget(project, modelDefinitionType, String.Empty, name);
        }

        /// <summary>
        /// Initialize a new target envoy with the given model and name
        /// </summary>
        /// <param name="parent">The parent of the target</param>
        /// <param name="modelDefinitionType">The model definition type, which can be a key.</param>
        /// <returns>a new Target Envoy added to the project</returns>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "TODO")]
        public static TargetEnvoy AddNewTarget(this TargetEnvoy parent, string modelDefinitionType)
        {
            // Nested targets are still created through their project's host.
            return parent.Project.AddNewTarget(parent, modelDefinitionType, String.Empty, null);
        }

        /// <summary>
        /// Initialize a new target envoy with the given model and name
        /// </summary>
        /// <param name="parent">The parent of the target</param>
        /// <param name="modelDefinitionType">The model definition type, which can be a key.</param>
        /// <param name="name">the name of the target</param>
        /// <returns>a new Target Envoy added to the project</returns>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "TODO")]
        public static TargetEnvoy AddNewTarget(this TargetEnvoy parent, string modelDefinitionType, QualifiedName name)
        {
            return parent.Project.AddNewTarget(parent, modelDefinitionType, String.Empty, name);
        }


        /// <summary>
        /// Initialize a new project with the given model and name
        /// </summary>
        /// <param name="project">the project</param>
        /// <param name="parent">the parent</param>
        /// <param name="modelDefinitionType">The model definition type, which can be a key.</param>
        /// <param name="editorID">The unique guid/id of the editor that will be used</param>
        /// <param name="name">the name of the new target</param>
        /// <returns>a new Target Envoy</returns>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        public static TargetEnvoy AddNewTarget(this Project project, Element parent, string modelDefinitionType, string editorID, QualifiedName name)
        {
            // Only a Project or a TargetEnvoy may own a target; any other parent is rejected
            // before anything is created.
            if (!(parent is Project || parent is TargetEnvoy))
            {
                throw new ArgumentException("Parent must be a TargetEnvoy or a project", "parent");
            }

            TargetEnvoy target = project.Host.CreateInstance<TargetEnvoy>();
            target.DocumentTypeIdentifier = modelDefinitionType;

            // Unlike the file add methods, a failure in InitializeNew leaves the target in the
            // parent's children.
            parent.Children.Add(target);
            target.InitializeNew(modelDefinitionType, editorID, name);

            return target;
        }
    }
}
