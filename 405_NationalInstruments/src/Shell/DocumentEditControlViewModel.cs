using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// The view model of an edit control: the layout commands of its selection (align, distribute, z-order) run through
    /// its designer layout behavior, made once by <see cref="CreateDesignerLayoutBehavior"/>; a panel or diagram editor
    /// gives its own.
    /// </summary>
    public partial class DocumentEditControlViewModel : IViewModel
    {
        private readonly Lazy<IDesignerLayoutBehavior> _designerLayoutBehavior;

        /// <summary>Initializes a new instance of the <see cref="DocumentEditControlViewModel"/> class.</summary>
        public DocumentEditControlViewModel()
        {
            _designerLayoutBehavior = new Lazy<IDesignerLayoutBehavior>(CreateDesignerLayoutBehavior);
        }

        /// <summary>Gets or sets the edit control the view model drives.</summary>
        public DocumentEditControl EditControl { get; set; }

        /// <summary>Gets or sets what the edit control was opened with (<see cref="EditDocumentInfo.CreationInfo"/>), set
        /// before the edit control is initialized.</summary>
        public virtual object CreationInfo { get; set; }

        /// <summary>Gets the document the edit control edits, or null.</summary>
        public Document Document => EditControl?.Document;

        /// <summary>
        /// Brings the edit control's view up to date with the model now, rather than when the dispatcher gets to it (309's
        /// constants are measured right after they are placed): the pending rendering work runs, then the layout.
        /// </summary>
        /// <param name="updateLayout">Whether the edit control's layout is brought up to date.</param>
        /// <param name="processPendingRendering">Whether the dispatcher's pending work up to rendering runs first.</param>
        public void FlushUIUpdates(bool updateLayout, bool processPendingRendering)
        {
            var control = EditControl;
            if (control == null)
            {
                return;
            }
            if (processPendingRendering)
            {
                control.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, new System.Action(() => { }));
            }
            if (updateLayout)
            {
                control.UpdateLayout();
            }
        }

        /// <summary>Gets the information of the editor the edit control shows (its root element, its palette), or null.</summary>
        public IDocumentEditControlInfo Info => EditControl?.EditorInfo;

        /// <summary>Gets the identifier of the palette the editor shows.</summary>
        public string PaletteIdentifier => EditControl?.EditorInfo?.PaletteIdentifier;

        /// <summary>Gets the view model of the edit control's designer, or null.</summary>
        public DesignerEditControlViewModel Designer => EditControl?.Designer?.ViewModel;

        /// <summary>Gets the edit site of the edit control.</summary>
        public DocumentEditSite EditSite => EditControl == null ? null : DocumentEditSite.GetEditSite(EditControl);

        /// <summary>Gets or sets the model the editor shows: the one an editor's view model sets as it initializes
        /// (<see cref="Initialize(IDocumentEditControlInfo)"/>), else the root element of the editor (written new, with <see cref="View"/> and
        /// <see cref="ParentViewModel"/>: the view model is the parent of its panel's view model in 318's visual
        /// definition edit control).</summary>
        public object Model
        {
            get => _model ?? EditControl?.EditorInfo?.RootElement;
            set
            {
                _model = value;
                NotifyPropertyChanged(nameof(Model));
            }
        }

        private object _model;

        /// <summary>Gets the edit control.</summary>
        public PlatformVisual View => EditControl == null ? PlatformVisual.NullVisual : new PlatformVisual(EditControl);

        /// <summary>Gets the parent view model: none, the view model of an edit control is a root.</summary>
        public IViewModel ParentViewModel => null;

        /// <summary>Gets the services of a type of the edit control (212's compare edit control's view model merges those
        /// of its two sides): the view model itself where it is one, then the service set on it, then its edit control's.</summary>
        /// <typeparam name="T">The service type.</typeparam>
        /// <returns>The services.</returns>
        public virtual QueryResult<T> QueryService<T>() where T : class
        {
            return this is T self
                ? new QueryResult<T>(self)
                : QuerySetService<T>() ?? EditControl?.QueryService<T>() ?? new QueryResult<T>(Enumerable.Empty<object>());
        }

        /// <summary>Gets the designer layout behavior of the editor.</summary>
        public IDesignerLayoutBehavior DesignerLayoutBehavior => _designerLayoutBehavior.Value;

        /// <summary>Gets the selection of the editor (that of its edit site).</summary>
        public virtual IEnumerable<IViewModel> Selection => EditSite?.ActiveSelection ?? Enumerable.Empty<IViewModel>();

        /// <summary>Gets whether the selection can be aligned so (never in a read-only editor).</summary>
        public bool CanAlign(AlignmentType alignmentType) =>
            IsEditable && (Behavior<IDesignerAlignmentBehavior>()?.CanAlign(Selection, alignmentType) ?? false);

        /// <summary>Aligns the selection.</summary>
        public void Align(AlignmentType alignmentType) => Behavior<IDesignerAlignmentBehavior>()?.Align(Selection, alignmentType);

        /// <summary>Gets whether the selection can be distributed so (never in a read-only editor).</summary>
        public bool CanDistribute(DistributeType distributeType) =>
            IsEditable && (Behavior<IDesignerDistributionBehavior>()?.CanDistribute(Selection, distributeType) ?? false);

        /// <summary>Distributes the selection.</summary>
        public void Distribute(DistributeType distributeType) => Behavior<IDesignerDistributionBehavior>()?.Distribute(Selection, distributeType);

        /// <summary>Gets whether the selection's z-order can change so (never in a read-only editor).</summary>
        public bool CanChangeZOrder(ZOrderType zOrderType) =>
            IsEditable && (Behavior<IDesignerZOrderBehavior>()?.CanChangeZOrder(Selection, zOrderType) ?? false);

        /// <summary>Changes the selection's z-order.</summary>
        public void ChangeZOrder(ZOrderType zOrderType) => Behavior<IDesignerZOrderBehavior>()?.ChangeZOrder(Selection, zOrderType);

        /// <summary>Makes the designer layout behavior of the editor.</summary>
        /// <returns>The behavior.</returns>
        protected virtual IDesignerLayoutBehavior CreateDesignerLayoutBehavior() => new DesignerLayoutBehavior();

        /// <summary>Gets or sets whether the edit control only shows its document (its own <see cref="DocumentEditControl.IsReadOnly"/>;
        /// false without one). 212's icon editor decorator sets it on an icon editor it makes read-only.</summary>
        public bool IsReadOnly
        {
            get => EditControl?.IsReadOnly == true;
            set
            {
                if (EditControl != null && EditControl.IsReadOnly != value)
                {
                    EditControl.IsReadOnly = value;
                    NotifyPropertyChanged(nameof(IsReadOnly));
                }
            }
        }

        private bool IsEditable => EditControl?.IsReadOnly != true;

        /// <summary>Gets the clipboard format of the edit control's content (its editor's), or null.</summary>
        public string ClipboardDataFormat => EditControl?.EditorInfo?.ClipboardDataFormat;

        private T Behavior<T>() where T : class => DesignerLayoutBehavior?.QueryService<T>().FirstOrDefault();
    }
}
