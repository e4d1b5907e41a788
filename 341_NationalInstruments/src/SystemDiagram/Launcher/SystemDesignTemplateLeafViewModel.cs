using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.Shell.Launcher.Model;
using NationalInstruments.Shell.Launcher.View;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.Composition;

namespace NationalInstruments.SystemDiagram.Launcher
{
    internal sealed class SystemDesignTemplateLeafViewModel : TemplateLeafViewModel
    {
        public SystemDesignTemplateLeafViewModel(ILauncherLeafModel model, ICompositionHost host)
            : this(model, host, true)
        {
        }
        public SystemDesignTemplateLeafViewModel(ILauncherLeafModel model, ICompositionHost host, bool createUnsaved)
            : base(model, host, createUnsaved)
        {
        }

        /// <summary>
        /// Blank projects are recognised by comparing the localized title, so this must match the
        /// title the launcher shows.
        /// </summary>
        internal static readonly string BlankProjectTemplateTitle = LocalizedStrings.CreateLobbyViewModel_BlankProjectTemplateTitle;

        protected override void OnProjectCreated(Project project)
        {
            base.OnProjectCreated(project);
            var systemDesignDef = project.FindSystemDiagramDefinition();

            // This assumes every created project has a system diagram definition; a null result
            // throws here.
            if (systemDesignDef.DocumentFormatOptions.HasFlag(SystemDiagramInitializeFormatOptions.StartWithExplorerOpen))
            {
                systemDesignDef.RemoveSystemDiagramScrollAndZoomSettings();
                // The live system opens on the active project of the document manager, not
                // necessarily the project passed in.
                LiveSystemUtilities.OpenLiveSystemAndCleanup(project.Host.GetSharedExportedValue<IDocumentManager>().ActiveProject);
            }
            else if (Title != BlankProjectTemplateTitle)
            {
                // in the cases of create templates and example, remove the "last view col/row/zoom" properties since they are inapplicable.
                systemDesignDef.RemoveSystemDiagramScrollAndZoomSettings();

                // Force a pan to default padding, so that if example that has a bunch of content 
                // off to the right is opened, it will pan properly even though the last viewed A&Z property was not stored.
                systemDesignDef.DocumentFormatOptions |= SystemDiagramInitializeFormatOptions.PanToDefaultPadding;
            }
        }

        protected override string OverrideCleanProjectName
        {
            get
            {
                // To be non-intrusive to users and to fit in the common case of the user quickly making a project
                // and saving it under whatever filename suits them, don't give blank projects a non-blank filename
                // until they've been named.
                if (!IsProjectNameUserDefined && Title == BlankProjectTemplateTitle)
                {
                    return Project.UntitledProjectName;
                }
                return base.OverrideCleanProjectName;
            }
        }
    }
}
