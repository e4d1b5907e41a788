/*
 * Copy-paste service bound to the project root item: copy and cut are always reported unavailable,
 * while paste support and the On* actions come unchanged from ProjectItemCopyPasteDefaultService.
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
    [ExportProjectService("NationalInstruments.ProjectExplorer.IProjectCopyPasteSupport")]
    [BindsToModelDefinitionType("NationalInstruments.ProjectExplorer.Modeling.ProjectDataManager")]
    public class ProjectRootItemCopyPasteService : ProjectItemCopyPasteDefaultService
    {
        /// <summary>
        /// Returns false so the root item can never be copied; the same holds for cut below.
        /// </summary>
        public override bool CanCopy()
        {
            return false;
        }

        public override bool CanCut()
        {
            return false;
        }
    }
}
