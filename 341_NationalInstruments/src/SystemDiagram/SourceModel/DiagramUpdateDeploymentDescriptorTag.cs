using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// <see cref="ITag"/> for storing the persistent ID and deployment type of hardware update.
    /// This is then used by other rules to create the deployment descriptor
    /// </summary>
    internal sealed class DiagramUpdateDeploymentDescriptorTag : ITag
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramUpdateDeploymentDescriptorTag"/> class.
        /// </summary>
        /// <param name="deploymentType">Specifies the type of update operation performed on the diagram.</param>
        /// <param name="persistentSystemId">The persistent system ID on which the update is performed.</param>
        /// <param name="diagramContentToMatch">The diagram content to which the target will be updated.</param>
        /// <param name="pausedHardwareMatching">The disposable that resumes the matching upon disposal</param>
        public DiagramUpdateDeploymentDescriptorTag(DiagramUpdateDeploymentType deploymentType, string persistentSystemId,
                                             ISystemModelContent? diagramContentToMatch, IDisposable? pausedHardwareMatching)
        {
            this.DeploymentType = deploymentType;
            this.PersistentSystemId = persistentSystemId;
            this.DiagramContentToMatch = diagramContentToMatch;
            // Each tag gets its own builder, so descriptors are never shared between tags.
            this.ResourceChangeDescriptorBuilder = new ResourceChangeDescriptorHierarchyBuilder();
            // The caller owns this disposable; disposing it resumes hardware matching.
            this.PausedHardwareMatchingDisposeAction = pausedHardwareMatching;
        }

        #region ITag interface implementation

        /// <inheritdoc />
        public string TagName
        {
            // The tag name is the type name, so all instances share one name.
            get { return this.GetType().Name; }
        }

        /// <inheritdoc />
        public bool ParticipatesInUndoRedo
        {
            // The tag is not recorded for undo or redo.
            get { return false; }
        }

        #endregion

        /// <summary>
        /// Gets the persistent ID of the system on which the deployment operation is performed.
        /// </summary>
        public string PersistentSystemId { get; }

        /// <summary>
        /// Gets the deployment type performed with this tag.
        /// </summary>
        public DiagramUpdateDeploymentType DeploymentType { get; }

        /// <summary>
        /// Gets the diagram content to which the target will be updated.
        /// </summary>
        public ISystemModelContent? DiagramContentToMatch { get; }

        /// <summary>
        /// Gets the builder for the resource change descriptor hierarchy.
        /// </summary>
        public ResourceChangeDescriptorHierarchyBuilder ResourceChangeDescriptorBuilder { get; }

        /// <summary>
        /// A disposable to call to resume matching
        /// </summary>
        public IDisposable? PausedHardwareMatchingDisposeAction { get; }

        /// <summary>
        /// A flag indicating whether the rule handled the tag or not
        /// </summary>
        public bool Handled { get; set; }

        /// <summary>
        /// Holds the list of hardware names to exclude from the driver uninstallation.
        /// </summary>
        public IList<string> HardwareNames { get; } = new List<string>();
    }
}
