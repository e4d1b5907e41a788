/*
 * Provides a project compare document that offers one edit control, a ProjectDiffEditControl bound
 * to the document's definition, and takes its name from the project's file name. After it is
 * attached to an envoy, it observes the project and listens for changes to NewlyCreated and
 * ProjectFileName. It raises a display name change when those change, when StoragePath changes, or
 * when the dirty state changes. The project observer is removed on close, and the toolbar hides
 * zoom and target selection.
 */
using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design.ProjectCompare
{
    /// <summary>
    /// Document for project compare.
    /// </summary>
    internal class ProjectDiffDocument : DefinitionDocument
    {
        /// <summary>
        /// Creates a new instance of <see cref="ProjectDiffDocument"/>
        /// </summary>
        public ProjectDiffDocument()
        {
        }

        /// <inheritdoc />
        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            // The info links the edit control's UniqueId to this document and its Definition, and
            // gives it the localized files label as its title.
            var info = new DocumentEditControlViewModelInfo<DocumentEditControlViewModel, ProjectDiffEditControl>(
                ProjectDiffEditControl.UniqueId,
                this,
                Definition,
                LocalizedStrings.ProjectDiffEditControl_FilesName);

            // Only this one control is yielded, so the document has a single editor view.
            yield return info;
        }

        /// <inheritdoc />
        public override EditorSwitcherVisibility EditorSwitcherVisibility => EditorSwitcherVisibility.ShowOnWholeWindow;

        /// <inheritdoc />
        public override string DocumentName => Envoy.Project.ProjectFileName;

        /// <inheritdoc />
        public override string DocumentTypeName => Host.GetSharedExportedValue<IDocumentManager>()
                                                       .GetDocumentTypeInfo((BindingKeyword)"NationalInstruments.ProjectExplorer.Modeling.ProjectDataManager").Name;

        /// <inheritdoc />
        public override void InitializeToEnvoy(NationalInstruments.SourceModel.Envoys.Envoy envoy)
        {
            // Runs before the subscriptions below, which reach the project through Envoy.
            base.InitializeToEnvoy(envoy);
            Envoy.Project.AddObserver(this);
            // These two property names are the ones HandlePropertyChanged checks so it can refresh
            // the display name.
            PropertyChangedEventManager.AddListener(Envoy.Project, this, nameof(Envoy.Project.NewlyCreated));
            PropertyChangedEventManager.AddListener(Envoy.Project, this,
                nameof(Envoy.Project.ProjectFileName));
        }

        /// <inheritdoc />
        protected override void FinalizeCloseInternal(bool removeFromProject)
        {
            // Pairs with AddObserver in InitializeToEnvoy, so the project stops calling back into
            // this document before the base close runs.
            Envoy.Project.RemoveObserver(this);
            base.FinalizeCloseInternal(removeFromProject);
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(NationalInstruments.SourceModel.Element modelElement, string propertyName, NationalInstruments.SourceModel.TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            
            // A StoragePath change on a model element can alter the name shown for the document.
            if (propertyName == nameof(Envoy.StoragePath))
            {
                OnDocumentDisplayNameChanged();
            }
        }

        /// <inheritdoc />
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.HandlePropertyChanged(sender, e);
            // && binds tighter than ||, so the sender check applies only to IsDirty. NewlyCreated
            // or ProjectFileName from any sender also refreshes the name.
            if(sender is NationalInstruments.SourceModel.Envoys.DefaultDirtyStateNotificationService && e.PropertyName == nameof(IsDirty)
                || e.PropertyName == nameof(Envoy.Project.NewlyCreated)
                || e.PropertyName == nameof(Envoy.Project.ProjectFileName))
            {
                OnDocumentDisplayNameChanged();
            }
        }

        /// <inheritdoc />
        public override DocumentToolBarViewModel CreateToolBarViewModel()
        {
            // Zoom and target selector are hidden, because this view has a fixed zoom and no
            // target.
            return new DocumentToolBarViewModel
            {
                ShowZoomControl = false,
                ShowTargetSelector = false
            };
        }

        /// <inheritdoc />
        public override bool CanDuplicateTab()
        {
            // A compare document cannot be opened in a second tab.
            return false;
        }

        /// <inheritdoc />
        public override PlatformImage LargeDocumentIcon =>
            ResourceHelpers.LoadBitmapImage(
                typeof(ProjectFolderItemViewModel), "ProjectExplorer/Images/ProjectRoot_32x32.png");
    }
}
