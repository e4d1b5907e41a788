using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using System.Windows;
using NationalInstruments.ProjectExplorer.DefaultServices;
using NationalInstruments.ProjectExplorer.Modeling;
using NationalInstruments.ProjectExplorer.Presentation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ProjectExplorer.ProjectFolder
{
    /// <summary>
    /// Represents a folder element that is a child of the Project Manager.
    /// </summary>
    [ModelDefinitionType(ModelDefinitionTypeString)]
    [Export(typeof(Definition))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(ProjectFolderData))]
    public class ProjectFolderData : Definition, IModel
    {
        /// <summary>
        /// String representing the ModelDefinitionType for this Definition.
        /// </summary>
        public const string ModelDefinitionTypeString = "NationalInstruments.ProjectExplorer.ProjectFolder.ProjectFolderData";

        /// <summary>
        /// Gets or sets the composition host used to create the generator.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Called when the definition gets created to require the container to be set to the correct type.
        /// </summary>
        /// <param name="containerType">Type of container to set as the ProjectFolderContainerType.</param>
        public void Init(ProjectFolderContainerType containerType)
        {
            // FolderType can only be set through Init. Call it right after creation, or the folder
            // keeps the enum's default type.
            FolderType = containerType;
        }

        /// <summary>
        /// Gets the type of container that will be represented by the ProjectFolderItem.
        /// </summary>
        public ProjectFolderContainerType FolderType { get; private set; }

        /// <summary>
        /// Creates a generator for this model.
        /// </summary>
        /// <returns>An instance of the ProjectFolderItemGenerator class.</returns>
        public IModelGenerator CreateGenerator()
        {
            // The generator is created through the imported host, so Host must already be composed
            // before this is called.
            return Host.CreateInstance<ProjectFolderItemGenerator>();
        }

        /// <summary>
        /// Gets the set of batching rules to use during the models generation phase.
        /// </summary>
        /// <value>
        /// An empty list since this model doesn't batch.
        /// </value>
        public IList<ModelBatchRule> ModelBatchRules
        {
            // A new empty list is returned on every call, so changes to it have no effect on the
            // model.
            get { return new List<ModelBatchRule>(); }
        }

        /// <summary>
        /// Gets the name to display for this model in the UI.
        /// </summary>
        public string ModelName
        {
            get { return "Project Folder Data"; }
        }

        /// <summary>
        /// Gets the wiring behavior for this element.
        /// </summary>
        /// <value>
        /// Null since this model has no wiring behavior.
        /// </value>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        public IWiringBehavior WiringBehavior
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the default wiring behavior associated with the model.
        /// </summary>
        /// <value>
        /// Null since this model has no wiring behavior.
        /// </value>
        public IWiringBehavior DefaultWiringBehavior
        {
            get
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Custom drag drop support for the ProjectFolderItem to prevent it from being dropped into TypeFilteredFolders.
    /// </summary>
    [BindsToModelDefinitionType(ProjectFolderData.ModelDefinitionTypeString)]
    [ExportProjectService("NationalInstruments.ProjectExplorer.IProjectDragDropSupport")]
    public class ProjectFolderItemDragDropService : ProjectItemDragDropDefaultService
    {
        /// <summary>
        /// Determines if the Project Explorer Item is allowed to be dragged and dropped.  If we are a TypeFilteredFolder, only items that are already children of this folder may be dropped
        /// </summary>
        /// <param name="dropItemData">IDataObject containing the drop data.</param>
        /// <returns>True if the data can be dropped, false if not.</returns>
        public override bool CanDrop(IDataObject dropItemData)
        {
            // A folder that filters by type accepts a drop only from an item that is already its
            // child. This allows reordering within the folder and rejects items arriving from
            // outside it.
            if (AssociatedItem.GetFolderTypeFromProjectItem() == ProjectFolderContainerType.TypeFilteredFolder)
            {
                var sourceItem = ProjectExplorerItem.GetDragDropData(dropItemData);
                // A null result from GetDragDropData means the data is not a project explorer
                // item, and the drop is refused.
                if (sourceItem != null && sourceItem.IsChildOf(AssociatedProjectExplorerItem))
                {
                    return true;
                }
                return false;
            }
            // Normal folders fall back to the default drop rules.
            return base.CanDrop(dropItemData);
        }
    }

    /// <summary>
    /// Custom copy/paste support for the ProjectFolderItem to prevent it from being copied into TypeFilteredFolders.
    /// </summary>
    [BindsToModelDefinitionType(ProjectFolderData.ModelDefinitionTypeString)]
    [ExportProjectService("NationalInstruments.ProjectExplorer.IProjectCopyPasteSupport")]
    public class ProjectFolderItemCopyPasteService : ProjectItemCopyPasteDefaultService
    {
        /// <summary>
        /// Determines if the Project Explorer Item is allowed to be copied.  If we are a TypeFilteredFolder, we cannot perform any copy operation
        /// </summary>
        /// <returns> True if the item can be copied, false otherwise.</returns>
        public override bool CanCopy()
        {
            // Only normal folders can be copied. A folder that filters by type fails here before
            // the base rules are even consulted.
            return (AssociatedItem.GetFolderTypeFromProjectItem() == ProjectFolderContainerType.Folder) && base.CanCopy();
        }

        /// <inheritdoc />
        public override bool CanCut()
        {
            // Cut follows the same folder-type rule as copy.
            return (AssociatedItem.GetFolderTypeFromProjectItem() == ProjectFolderContainerType.Folder) && base.CanCut();
        }

        /// <inheritdoc />
        public override bool CanPaste()
        {
            // Pasting into a folder that filters by type is refused, so items can only get into it
            // through the drop rule above.
            return (AssociatedItem.GetFolderTypeFromProjectItem() == ProjectFolderContainerType.Folder) && base.CanPaste();
        }
    }
}
