/*
 * Wraps one ISystemModelContent for the diagram's selection control and keeps its parent view
 * model alongside it. Deleting, renaming and the right-rail command content are all passed to
 * SystemDocumentViewModelUtilities with this view model as the subject. Moving is refused, lock
 * counting throws, and the drop-shadow margin is zero. SystemDocumentContent, IsLocked,
 * DropShadowData and ShowDropShadow are get-only and never assigned, so they keep their default
 * null or false values.
 */
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.ContextualHelp;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.MetaDiagram.Design;
using NationalInstruments.Restricted.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    class SelectionViewModel : ElementViewModel, ISystemDocumentContentViewModel
    {
        public SelectionViewModel(ISystemModelContent content, IViewModel parentViewModel)
            : base((Element) content)
        {
            SystemModelContent = content;
            ParentViewModel = parentViewModel;
            // EditControl is null whenever the parent is not a DesignerEditControlViewModel.
            EditControl = parentViewModel as DesignerEditControlViewModel;
        }

        public ISystemModelContent SystemModelContent { get; }
        public ISystemDocumentContent SystemDocumentContent { get; }
        public bool IsLocked { get; }
        public NineGridData DropShadowData { get; }
        public bool ShowDropShadow { get; }

        public IFacade FindFacadeManager()
        {
            return SystemModelContent.FindSystemModelFacade();
        }

        public override bool CanDelete
        {
            get { return SystemDocumentViewModelUtilities.CanDelete(this); }
        }

        public override void Delete(IDeleteContext context)
        {
            SystemDocumentViewModelUtilities.Delete(this, context);
        }

        public bool CanMove()
        {
            return false;
        }

        public bool CanRename()
        {
            return SystemDocumentViewModelUtilities.CanRename(this);
        }

        /// <summary>
        /// Sealed, so derived view models cannot replace the shared right-rail content.
        /// </summary>
        public sealed override void CreateCommandContent(ICommandPresentationContext context)
        {
            SystemDocumentViewModelUtilities.CreateRightRailContent(context, this);
        }

        /// <inheritdoc/>
        public override void CreateContextHelpServices()
        {
            base.CreateContextHelpServices();
            // Both help services are built around this view model, so the help they give follows
            // its SystemModelContent.
            SetService<IContextHelpInfoService>(new SystemDiagramContextHelpInfoService(this));
            SetService<IContextHelpDynamicContentService>(new SystemDiagramContextHelpDynamicContentService(this));
        }

        public ISystemModelContent FindSystemModelContentAtCurrentMousePosition()
        {
            // The mouse position is ignored; the wrapped content is returned wherever the pointer
            // is.
            return SystemModelContent;
        }

        public void HandleEnterPressed()
        {
            // no enter key handling needed for selection control
            return;
        }

        public void UpdateLockCount(bool addLock)
        {
            // Any attempt to add or remove a lock throws; this view model keeps no lock count.
            throw new System.NotSupportedException();
        }

        public Thickness GetDropShadowMargin(double zoomLevel)
        {
            // default(Thickness) is zero on all four sides at every zoom level.
            return default(Thickness);
        }
    }
}
