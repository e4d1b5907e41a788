/*
 * Drag-drop service bound to the project root item, which cannot be dragged; CanDrop and OnDrop
 * come unchanged from ProjectItemDragDropDefaultService.
 */
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

using NationalInstruments.Core;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.ProjectExplorer.DefaultServices;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.ProjectExplorer
{
    [ExportProjectService("NationalInstruments.ProjectExplorer.IProjectDragDropSupport")]
    [BindsToModelDefinitionType("NationalInstruments.ProjectExplorer.Modeling.ProjectDataManager")]
    public class ProjectRootItemDragDropService : ProjectItemDragDropDefaultService
    {
        /// <summary>
        /// Returns false for every call, so no drag starts from the root item.
        /// </summary>
        public override bool CanDrag()
        {
            return false;
        }
    }
}
