using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.Restricted.MetaDiagram.Design
{
    /// <summary>
    /// The contents of a non-constant structure added to an SVE document.
    /// </summary>
    public class SystemDocumentStructureViewModel : StructureViewModel, ISystemDocumentContentViewModel, ISupportDropShadow, IExtendSelectionSupport
    {
        /// <summary>
        /// All structures need to have an expose-cursor placement mode when they exceed the specified height.
        /// </summary>
        public const double PlacementCursorHeightThreshold = 256d;

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemDocumentStructureViewModel"/> class.
        /// </summary>
        /// <param name="structure">The <see cref="NationalInstruments.SourceModel.Structure"/> from which to construct this view model.</param>
        public SystemDocumentStructureViewModel(NationalInstruments.SourceModel.Structure structure)
            : base(structure)
        {
            // The cast yields null when the structure does not implement ISystemDocumentContent;
            // the observer helper skips null, so construction still succeeds, though members that
            // read SystemModelContent will throw.
            SystemDocumentContent = structure as ISystemDocumentContent;
            AddSystemModelContentObserver(SystemDocumentContent);

            // Lazy because EditControl is not available yet during construction; the policy is
            // resolved on first use and then cached for the lifetime of this view model, even if
            // the edit control later changes.
            _diagramContentPolicy = new Lazy<IDiagramContentPolicy>(() => DiagramPolicy.GetAttachedPolicy<IDiagramContentPolicy>((SystemDiagramEditControl)EditControl.DocumentEditor));
        }

        /// <summary>
        /// Gets the diagram assosiated with the structure
        /// </summary>
        public NestedDiagram Diagram
        {
            get
            {
                // First throws when the structure has no nested diagrams; callers rely on every
                // structure owning at least one.
                return Structure.NestedDiagrams.First();
            }
        }

        private IDiagramContentPolicy DiagramContentPolicy
        {
            get
            {
                return _diagramContentPolicy.Value;
            }
        }
        private readonly Lazy<IDiagramContentPolicy> _diagramContentPolicy;

        #region Base Overrides

        /// <summary>
        /// Called when the parent view model changes.
        /// </summary>
        protected override void OnParentViewModelChanged()
        {
            base.OnParentViewModelChanged();
            // Reselect after reparenting so selection adornments reflect the new parent, which
            // also changes ShowDropShadow.
            Reselect();
        }

        /// <summary>
        /// Overrides the editing context to report SystemModel contents as System editing context
        /// </summary>
        public override string EditingContext
        {
            get
            {
                // Content that carries a system model reports that model's kind name, so commands
                // scoped to that kind apply; otherwise the base context is used.
                if (SystemModelContent != null)
                {
                    return SystemModelContent.Kind.Name.ToString();
                }
                return base.EditingContext;
            }
        }
        
        /// <summary>
        /// Updates the <see cref="SystemDocumentStructureViewModel"/> when the view needs to be refreshed.
        /// </summary>
        /// <param name="modelElement">The model containing the changed property.</param>
        /// <param name="propertyName">The changed model property.</param>
        /// <param name="transactionItem">The transaction set that contains all of the transaction items
        /// that made up this logical transaction.</param>
        /// <remarks>Note that this function should cause reflection to occur. </remarks>
        public override void ModelPropertyChanged(NationalInstruments.SourceModel.Element modelElement, string propertyName,
                                                       TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // The base update runs first; the shared helper then raises resource-driven
            // notifications through ResourcePropertyChanged so tests can intercept them.
            SystemDocumentViewModelUtilities.ModelPropertyChanged(this, modelElement, propertyName, transactionItem, ResourcePropertyChanged);
        }

        /// <summary>
        /// Gets a value indicating whether or not the element can be deleted.
        /// </summary>
        public override bool CanDelete
        {
            get { return SystemDocumentViewModelUtilities.CanDelete(this); }
        }

        /// <summary>
        /// Gets a value indicating if the element can be moved.
        /// </summary>
        public bool CanMove()
        {
            // Same answer as Moveable; both defer entirely to the diagram content policy.
            return DiagramContentPolicy.CanMove(this);
        }

        /// <summary>
        /// Deletes the element from the diagram.
        /// </summary>
        /// <param name="context"></param>
        public override void Delete(IDeleteContext context)
        {
            SystemDocumentViewModelUtilities.Delete(this, context);
        }

        /// <summary>
        /// Path to the template used by this SystemDocumentStructureViewModel
        /// </summary>
        public override string ViewTemplate
        {
            get { return null; }
        }

        /// <summary>
        /// Gets a value indicating whether or not the element can be moved.
        /// </summary>
        public sealed override bool Moveable
        {
            // Sealed so derived structures cannot bypass the diagram policy on movement.
            get { return DiagramContentPolicy.CanMove(this); }
        }

        /// <summary>
        /// Rebinds the element to the new element.
        /// </summary>
        /// <param name="oldElement">The old element to rebind from.</param>
        /// <param name="newElement">The new element to the rebind to.</param>
        protected override void Rebind(NationalInstruments.SourceModel.Element oldElement, NationalInstruments.SourceModel.Element newElement)
        {
            base.Rebind(oldElement, newElement);

            // The observer must come off the old content before SystemDocumentContent is replaced,
            // otherwise the old model keeps notifying this view model.
            RemoveSystemModelContentObserver(SystemDocumentContent);
            SystemDocumentContent = newElement as ISystemDocumentContent;
            // Registered again against the new element so model notifications follow the rebind.
            AddSystemModelContentObserver(SystemDocumentContent);
        }

        #endregion

        #region DSB Hooks

        /// <summary>
        /// Helper method so that we can mock the notification for unit tests
        /// since NotifyPropertyChanged is internal to this assembly.
        /// </summary>
        /// <param name="propertyName">The name of the changed property.</param>
        internal virtual void ResourcePropertyChanged(string propertyName)
        {
            NotifyPropertyChanged(propertyName);
        }

        #endregion

        #region Model Observation

        private void AddSystemModelContentObserver(ISystemDocumentContent content)
        {
            // Only content that actually has a system model is observed.
            if (content != null && content.SystemModelContent != null)
            {
                ((NationalInstruments.SourceModel.Element)content.SystemModelContent).AddObserver(this);
            }
        }

        private void RemoveSystemModelContentObserver(ISystemDocumentContent content)
        {
            // As in the add path, only content that has a system model is unobserved.
            if (content != null && content.SystemModelContent != null)
            {
                ((NationalInstruments.SourceModel.Element)content.SystemModelContent).RemoveObserver(this);
            }
        }

        #endregion

        #region ISystemDocumentContentViewModel Members

        /// <summary>
        /// Handles the Enter key being pressed to support creating a text tool when required.
        /// </summary>
        public virtual void HandleEnterPressed()
        {
            // Do nothing.
        }

        /// <summary>
        /// Gets the <see cref="ISystemModelContent"/> for this <see cref="SystemDocumentStructureViewModel"/>.
        /// </summary>
        public virtual ISystemModelContent SystemModelContent
        {
            // Throws when SystemDocumentContent is null, that is when the structure is not
            // ISystemDocumentContent.
            get { return SystemDocumentContent.SystemModelContent; }
        }

        #endregion

        #region IFacadeContextProvider Members

        /// <summary>
        /// Gets the <see cref="IFacade"/> associated with this <see cref="NodeViewModel"/>s
        /// facade manager.
        /// </summary>
        public virtual IFacade FindFacadeManager()
        {
            // Both levels are checked so a structure without a system model yields null rather
            // than throwing.
            if (SystemDocumentContent != null && SystemDocumentContent.SystemModelContent != null)
            {
                return SystemDocumentContent.SystemModelContent.FindSystemModelFacade();
            }
            return null;
        }

        #endregion
        /// <summary>
        /// Gets the <see cref="ISystemDocumentContent"/> for this <see cref="SystemDocumentStructureViewModel"/>.
        /// </summary>
        public ISystemDocumentContent SystemDocumentContent { get; private set; }

        /// <summary>
        /// Gets a value indicating if the element can be copied to the clipboard.
        /// </summary>
        public override bool CanCopy
        {
            // Copying is never allowed for these structures.
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating if the element can be resized or not.
        /// </summary>
        public override bool Resizable
        {
            // Both the policy and the base must allow resizing; the policy is evaluated first.
            get { return DiagramContentPolicy.CanResize(this) && base.Resizable; }
        }

        /// <summary>
        /// Gets an indicator of in which directions you can resize this element.
        /// </summary>
        public override ResizeDirections ResizeDirections
        {
            get
            {
                // A policy veto removes every resize direction, matching Resizable returning
                // false.
                if (!DiagramContentPolicy.CanResize(this))
                {
                    return ResizeDirections.None;
                }
                else
                {
                    return base.ResizeDirections;
                }
            }
        }

        /// <summary>
        /// Called when the <see cref="BoundView"/> changes.
        /// </summary>
        /// <param name="oldView">The old bound view.</param>
        protected override void OnBoundViewChanged(PlatformVisual oldView)
        {
            base.OnBoundViewChanged(oldView);

            // The binding is applied only to a real visual; NullVisual has nothing to bind.
            if (View != NationalInstruments.Core.PlatformVisual.NullVisual)
            {
                var opacityBinding = NationalInstruments.Core.PlatformBinding.CreateBinding("Opacity");
                opacityBinding.Source = this;
                // Binds the view's opacity to this view model's Opacity property, so it updates
                // with the view model.
                View.SetBinding(UIElement.OpacityProperty, opacityBinding);
            }
        }

        /// <summary>
        /// Determines the location at which this element should be placed
        /// in relation to the mouse position.
        /// </summary>
        public override PlacementPosition PlacementPosition
        {
            get
            {
                // Structures taller than 256 units use Expose placement; exactly 256 or less place
                // at the top-left.
                if (Height > PlacementCursorHeightThreshold)
                {
                    return PlacementPosition.Expose;
                }
                else
                {
                    return PlacementPosition.TopLeft;
                }
            }
        }

        /// <summary>
        /// Finds the tool and activates it on this item.
        /// </summary>
        public virtual void StartEditingLabel()
        {
            TextToolViewModel textTool = EditControl.FindTool<TextToolViewModel>();

            // Without a text tool on the edit control, label editing is silently skipped.
            if (textTool != null)
            {
                textTool.EditText((NationalInstruments.SourceModel.Element)SystemDocumentContent);
                var rootView = View.AsFrameworkElement as TextEditableSystemDiagramControl;
                // Bringing into view happens only for views that expose an editable text block.
                if (rootView != null)
                {
                    // The text block's own bounds are brought into view by the scroll viewer that holds it.
                    rootView.EditableTextBlock.BringIntoView();
                }
            }
        }

        /// <summary>
        /// Creates a visual control for this node.
        /// </summary>
        /// <param name="parent">The parent <see cref="PlatformVisual"/>.</param>
        /// <returns>The visual created.</returns>
        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            PlatformVisual visual = PlatformVisual.NullVisual;

            // The initial NullVisual is replaced immediately; only the model-specific visual or
            // the fallback matters.
            visual = CreateVisualForModel(Element);

            if (visual.IsEmpty)
            {
                // Fallback when no model-specific visual exists, so the structure always gets a
                // visual.
                visual = new DiagramControl();
            }
            return visual;
        }
        /// <summary>
        /// Gets the <see cref="NineGridData"/> for the drop shadow of this element.
        /// </summary>
        public virtual NineGridData DropShadowData
        {
            get { return SystemDiagramViewModelUtilities.GetDropShadowData(this); }
        }

        /// <summary>
        /// Creates the Toolbar Context for the System Diagram Viewmodel. The CommandBarContext is defined inside the Toolbar Xml.
        /// </summary>
        /// <param name="context">The Command Presentation Context.</param>
        public sealed override void CreateCommandContent(ICommandPresentationContext context)
        {
            SystemDocumentViewModelUtilities.CreateRightRailContent(context, this);
        }

        /// <summary>
        /// Returns the drop shadow margin as measured in device-independent pixels at the current zoom.
        /// </summary>
        /// <param name="zoomLevel">a non-negative zoom factor (1 is normal scale).</param>
        public virtual System.Windows.Thickness GetDropShadowMargin(double zoomLevel)
        {
            // Give a one device-independent pixel margin at all levels of zoom by default
            // for rectangular structures.
            return SystemDiagramViewModelUtilities.CalculateDropShadowMarginForRectangle(zoomLevel, new Thickness());
        }

        /// <summary>
        /// True iff the drop shadow data should be rendered for this view model.
        /// </summary>
        public virtual bool ShowDropShadow
        {
            get
            {
                // Only render shadows for root diagram content.
                return ParentViewModel is SystemDiagramRootDiagramViewModel;
            }
        }

        #region Rename
        /// <summary>
        /// Overrides the CanRename method to determine if the current visible name of the SVE Document can be renamed.
        /// </summary>
        /// <returns>If VisibleName is renamable, return true, else return false. Eg: Unnamed SVE Document cannot be renamed unless it is saved as a document.</returns>
        public virtual bool CanRename()
        {
            return SystemDocumentViewModelUtilities.CanRename(this);
        }
        #endregion

        /// <summary>
        /// Finds the <see cref="ISystemModelContent"/> within the DocumentContent 
        /// associated with the current mouse position. This is used in cases
        /// where a child has the focus but the Mouse is actually over a Document content
        /// as is the case in the Placement Tool. This function is overriden by the 
        /// root content to handle multi-model document and return nested
        /// system models.
        /// </summary>
        /// <returns>The hovered <see cref="ISystemModelContent"/>.</returns>
        public virtual ISystemModelContent FindSystemModelContentAtCurrentMousePosition()
        {
            return SystemModelContent;
        }

        /// <summary>
        /// Never negative: UpdateLockCount refuses to decrement below zero.
        /// </summary>
        private int _lockCount = 0;

        /// <summary>
        /// Returns the number of lock instances on the Source Model for the system structure.
        /// </summary>
        public int LockCount
        {
            get { return _lockCount; }

            private set
            {
                _lockCount = value;
                // IsLocked and RenderData depend on the count, so both are raised on every set,
                // even when locked state did not flip.
                NotifyPropertyChanged(nameof(IsLocked));
                NotifyPropertyChanged(nameof(RenderData));
                // Reselect so selection visuals reflect the new lock state.
                Reselect();
            }
        }

        /// <summary>
        /// Returns a boolean value if the model is locked or not.
        /// </summary>
        public bool IsLocked
        {
            get { return LockCount > 0; }
        }

        /// <summary>
        /// The lock count can be any positive number based on the discrete number of instances
        /// using the locked definition. The IsLocked flag is set to true by default, and multiple
        /// instances with the flag turned on increment the count by one. Any instance opting for the
        /// flag to be turned to false decrements the count. If there are any instances looking for
        /// the locked flag to be true, the model will be locked.
        /// </summary>
        /// <param name="addLock"> </param>
        public virtual void UpdateLockCount(bool addLock)
        {
            // Each add raises the count by one; for example two adds and one remove leave 1, still
            // locked.
            if (addLock)
                LockCount++;
            else
            {
                // A remove at zero is ignored, so unmatched removes cannot drive the count
                // negative.
                if (LockCount > 0)
                    LockCount--;
            }
        }

        /// <summary>
        /// Gets the resource used for the foreground.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get { return ResourceUri.Empty; }
        }

        /// <summary>
        /// Gets the resource used for the background.
        /// </summary>
        protected override ResourceUri BackgroundUri
        {
            get { return ResourceUri.Empty; }
        }

        /// <summary>
        /// Indicates if the configurable border thickness to be displayed.
        /// </summary>
        public Thickness OuterBorderThickness
        {
            // Explicit cast converts the model's border thickness to a WPF Thickness.
            get { return (Thickness)Structure.OuterBorderThickness; }
        }

        /// <summary>
        /// Always set <see cref="ControlKeyExtendsSelection"/> to true for all System Structure i.e. extending on ctrl+click
        /// </summary>
        public bool ControlKeyExtendsSelection
        {
            get
            {
                return true;
            }
        }

        /// <inheritdoc />
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            // Only the structure actually right-clicked contributes its menu, so other selected
            // items do not add duplicates.
            if (args.ViewModelSource == this)
            {
                // A right click targeting associated structure will always provide a context menu of the structure
                // Hence, for single selection of individual system structure a context menu of just that structure
                // will be provided. On the other hand, for multiple selection, the context menu will always
                // contain the context menu of the structure that the user right clicked on and will show
                // all the common action items that are being displayed in the context menu of the selected
                // items
                args.AllowMultipleSelectionContextMenu = true;
                // Items come from the whole selection so a multi-selection shows the common
                // actions.
                args.AddCommands(SystemDiagramViewModelUtilities.GetContextMenuItems(args.Selection));
            }
        }
    }
}
