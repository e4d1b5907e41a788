using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.SystemManagement;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel.Envoys.ElementMapping;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Tag that informs the post processor what deployment operation has been applied to the diagram, 
    /// what system tree item to match for the diagram,
    /// and additional arguments needed to carry out the operation during post processing.
    /// </summary>
    internal class DiagramUpdateDeploymentDescriptorTag : ITag
    {
        /// <summary>
        /// Gets the tag name.
        /// </summary>
        public string TagName
        {
            get
            {
                return "DiagramUpdateDeploymentDescriptorTag";
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether the tag has been handled.
        /// </summary>
        public bool Handled { get; set; }

        /// <summary>
        /// Gets a value indicating whether this tag participates in undo/redo operations.
        /// </summary>
        public bool ParticipatesInUndoRedo
        {
            get
            {
                // Undo and redo never carry this tag.
                return false;
            }
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramUpdateDeploymentDescriptorTag"/> class.
        /// </summary>
        public DiagramUpdateDeploymentDescriptorTag(
            DiagramUpdateDeploymentType deploymentType, 
            string persistentSystemId, 
            ISystemModelContent diagramContentToMatch,
            IDisposable pausedHardwareMatching)
        {
            // The hardware list and descriptor builder start empty and are filled after
            // construction.
            HardwareNames = new List<string>();
            DeploymentType = deploymentType;
            PersistentSystemId = persistentSystemId;
            DiagramContentToMatch = diagramContentToMatch;
            ResourceChangeDescriptorBuilder = new ResourceChangeDescriptorHierarchyBuilder();
            // Holds the handle that paused hardware matching; disposing it is left to whoever
            // handles the tag.
            PausedHardwareMatchingDisposeAction = pausedHardwareMatching;
        }
        
        /// <summary>
        /// Gets the names of the hardware that is being deployed.
        /// </summary>
        public IList<string> HardwareNames { get; }
        
        /// <summary>
        /// Gets the system tree item persistent id that is to be matched with the diagram.
        /// </summary>
        public string PersistentSystemId { get; }
        
        /// <summary>
        /// Gets the DiagramUpdateDeploymentType depending on what diagram update is being done.
        /// </summary>
        public DiagramUpdateDeploymentType DeploymentType { get; }

        /// <summary>
        /// Gets the diagram content specified by the incoming command.
        /// Used to keep track of the content to match to the hardware.
        /// </summary>
        public ISystemModelContent DiagramContentToMatch { get; }
        
        /// <summary>
        /// Gets the builder for the resource change descriptor hierarchy.
        /// </summary>
        public ResourceChangeDescriptorHierarchyBuilder ResourceChangeDescriptorBuilder { get; }
        
        /// <summary>
        /// Gets the paused hardware matching disposable object.
        /// </summary>
        public IDisposable PausedHardwareMatchingDisposeAction { get; }
    }
}
