using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    /// The view model responsible for the visual representation of a system document.
    /// </summary>
    public class SystemDocumentViewElementViewModel : ViewElementViewModel, ISystemDocumentContentViewModel, ISupportDropShadow, IProvideSystemDocumentContent, IMoveSelected, IExtendSelectionSupport
    {
        /// <summary>
        /// Resolved on first use rather than in the constructor, because the policy is looked up
        /// through EditControl, which is only available once the view model is attached to an
        /// editor. CanMove, Moveable, Reparentable and CanCopy all read this, so none of them may
        /// be called before that point.
        /// </summary>
        private readonly Lazy<IDiagramContentPolicy> _diagramContentPolicy;

	// 0 = not locked, >0 # of times locked
        private int _lockCount;

        /// <summary>
        /// Constructs a view model for the specified view element model instance.
        /// </summary>
        /// <param name="viewElement">The instance of NationalInstruments.SourceModel.Element that will be bound to this view model.</param>
        public SystemDocumentViewElementViewModel(Element viewElement)
            : base(viewElement)
        {
            // The cast assumes the document editor is a SystemDiagramEditControl; in any other
            // editor the first policy query throws instead of returning false.
            _diagramContentPolicy = new Lazy<IDiagramContentPolicy>(() => DiagramPolicy.GetAttachedPolicy<IDiagramContentPolicy>((SystemDiagramEditControl)EditControl.DocumentEditor));
        }

        /// <summary>
        /// Called after this view model has been initialized.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();

            // Elements that are not system document content keep whatever visibility the base
            // initialization gave them.
            ISystemDocumentContent content = Element as ISystemDocumentContent;

            if (content != null)
            {
                Visible = content.IsContentVisible;
            }
        }

        /// <inheritdoc/>
        public override string EditingContext
        {
            get
            {
                if (SystemModelContent is not null)
                {
                    return SystemModelContent.Kind.Name.ToString();
                }
                return base.EditingContext;
            }
        }

        /// <summary>
        /// Called when Element has any property changes
        /// </summary>
        /// <param name="modelElement">The model element</param>
        /// <param name="propertyName">Name of the property that has changed</param>
        /// <param name="transactionItem">TransactionItem of the change.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Runs before the visibility check so that resource-driven property notifications are
            // raised through ResourcePropertyChanged first; subclasses overriding
            // ResourcePropertyChanged receive them here.
            SystemDocumentViewModelUtilities.ModelPropertyChanged(this, modelElement, propertyName, transactionItem, ResourcePropertyChanged);

            // Keeps Visible in step with the model after initialization, using the same rule as
            // OnInitialized; a non-content element ignores this property.
            if (propertyName == "IsContentVisible")
            {
                ISystemDocumentContent content = modelElement as ISystemDocumentContent;
                if (content != null)
                {
                    Visible = content.IsContentVisible;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this view element can be deleted.
        /// </summary>
        public override bool CanDelete
        {
            get
            {
                return SystemDocumentViewModelUtilities.CanDelete(this);
            }
        }

        /// <summary>
        /// Deterines if this element can be moved.
        /// </summary>
        /// <returns>True if the view model can be moved, false if not.</returns>
        public bool CanMove()
        {
            return _diagramContentPolicy.Value.CanMove(this);
        }

        /// <summary>
        /// Gets a value indicating whether this view element can be moved.
        /// </summary>
        public override bool Moveable
        {
            get
            {
                // Shares the policy's move rule with CanMove and Reparentable, so an element that
                // cannot be moved can never be reparented either.
                return _diagramContentPolicy.Value.CanMove(this);
            }
        }

        /// <summary>
        /// Performs deletion of this element
        /// </summary>
        /// <param name="context"></param>
        public override void Delete(IDeleteContext context)
        {
            SystemDocumentViewModelUtilities.Delete(this, context);
        }

        /// <summary>
        /// Called when system document model resource is changed
        /// </summary>
        /// <param name="propertyName">Name of the property which has changed</param>
        protected virtual void ResourcePropertyChanged(string propertyName)
        {
            NotifyPropertyChanged(propertyName);
        }

        /// <summary>
        /// Perform the HandleEnterPressed
        /// </summary>
        public virtual void HandleEnterPressed()
        {
            // by default do nothing
        }

        /// <summary>
        /// Gets the Content model that is model for this view model, typed as an ISystemModelContent
        /// </summary>
        public virtual ISystemModelContent SystemModelContent
        {
            get
            {
                if (SystemDocumentContent != null)
                {
                    return SystemDocumentContent.SystemModelContent;
                }
                return null;
            }
        }

        /// <summary>
        /// Find the FacadeManager associated with this networking view model
        /// </summary>
        /// <returns></returns>
        public virtual IFacade FindFacadeManager()
        {
            // Both levels are checked because either the element may not be system document
            // content or the content may have no system model content; in both cases there is no
            // facade and null is returned.
            if (SystemDocumentContent != null && SystemDocumentContent.SystemModelContent != null)
            {
                return SystemDocumentContent.SystemModelContent.FindSystemModelFacade();
            }
            return null;
        }

        /// <summary>
        /// Gets the Content model that is model for this view model, strongly typed.
        /// </summary>
        public virtual ISystemDocumentContent SystemDocumentContent
        {
            get
            {
                return Element as ISystemDocumentContent;
            }
        }

        #region Selection

        /// <inheritdoc />
        public override bool Select(DesignerSelectionMode mode, PlatformVisual source, ElementSelection elementSelection, UIPosition position)
        {
            // The base selection always runs; only the shift-range bookkeeping below depends on
            // the mode, so soft selections never change the pivot.
            bool returnValue = base.Select(mode, source, elementSelection, position);

            if (!mode.IsHardSelect)
            {
                return returnValue;
            }
            ISupportShiftSelect supportsShiftSelect = ParentViewModel as ISupportShiftSelect;

            // IsShiftSelecting is checked so that the elements selected by ShiftSelectElements,
            // which come back through Select, do not re-enter the range logic or move the pivot.
            if (supportsShiftSelect != null && !supportsShiftSelect.IsShiftSelecting)
            {
                Element element = DesignerNodeHelpers.GetModelForVisual(source);
                // A shift-click with no pivot yet falls through to set the clicked element as the
                // pivot, so the first shift-click behaves like a plain click for the range.
                if (KeyboardHelpers.IsShiftKeyDown() && supportsShiftSelect.SelectionPivot != null)
                {
                    // Selects the range from the existing pivot to the clicked element; the pivot
                    // itself is left unchanged so later shift-clicks extend from the same anchor.
                    supportsShiftSelect.ShiftSelectElements(DesignerNodeHelpers.GetModelForVisual(source));
                }
                else
                {
                    supportsShiftSelect.SelectionPivot = element;
                }
            }
            return returnValue;
        }

        /// <inheritdoc />
        public override void Deselect(bool wasHardSelected, bool deselectSoftSelectionOnly)
        {
            base.Deselect(wasHardSelected, deselectSoftSelectionOnly);
            // Only hard deselection affects the shift-range state, matching the IsHardSelect guard
            // in Select.
            if (!wasHardSelected)
            {
                return;
            }

            ISupportShiftSelect supportsShiftSelect = ParentViewModel as ISupportShiftSelect;

            if (supportsShiftSelect != null && !supportsShiftSelect.IsShiftSelecting)
            {
                // Shift while deselecting re-applies the range ending at this element instead of
                // clearing the pivot; without shift the pivot is cleared so the next plain click
                // starts a new range.
                if (KeyboardHelpers.IsShiftKeyDown() && supportsShiftSelect.SelectionPivot != null)
                {
                    supportsShiftSelect.ShiftSelectElements(DesignerNodeHelpers.GetModelForViewModel(this));
                }
                else
                {
                    supportsShiftSelect.SelectionPivot = null;
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns true if this service label has an error
        /// </summary>
        public bool HasError
        {
            get
            {
                // Counts only error-severity messages whose hint element is this element itself;
                // warnings, and errors hinted at children, do not set HasError. Every link is
                // null-checked, so a missing scope or message list gives false.
                return (Element != null &&
                 Element.MessageScope != null &&
                  Element.MessageScope.AllMessages != null &&
                   Element.MessageScope.AllMessages.Any(m => m.Message.HintElement == Element && m.Message.Severity == NationalInstruments.SourceModel.MessageSeverity.Error));
            }
        }

        /// <summary>
        /// Gets a value indicating whether this view element can be copied.
        /// </summary>
        public override bool CanCopy
        {
            get
            {
                return _diagramContentPolicy.Value.CanCopy(this);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this view element can be reparented.
        /// </summary>
        public override bool Reparentable
        {
            get
            {
                return _diagramContentPolicy.Value.CanMove(this);
            }
        }

        /// <summary>
        /// Programmatically starts label edit on this Service
        /// </summary>
        public virtual void StartEditingLabel()
        {
            var tool = EditControl.FindTool<TextToolViewModel>();
            // With no text tool in the edit control the request is silently ignored.
            if (tool != null)
            {
                // The cast expects SystemDocumentContent to be an Element; a subclass that
                // overrides it to return a non-element throws here.
                tool.EditText((Element)SystemDocumentContent);
            }
        }

        #region IMoveSelected interface implementation

        /// <summary>
        /// Move the current selection up
        /// </summary>
        /// <returns>True if move is successful</returns>
        public virtual bool MoveSelectedUp()
        {
            return false;
        }

        /// <summary>
        /// Move the current selection down
        /// </summary>
        /// <returns>True if move is successful</returns>
        public virtual bool MoveSelectedDown()
        {
            return false;
        }

        /// <summary>
        /// Move the current selection left
        /// </summary>
        /// <returns>True if move is successful</returns>
        public virtual bool MoveSelectedLeft()
        {
            return false;
        }

        /// <summary>
        /// Move the current selection right
        /// </summary>
        /// <returns>True if move is successful</returns>
        public virtual bool MoveSelectedRight()
        {
            return false;
        }

        /// <summary>
        /// Move by a specific distance
        /// </summary>
        /// <param name="deltaX">Distance (in x plane) to move selection</param>
        /// <param name="deltaY">Distance (in y plane) to move selection</param>
        /// <param name="round">True to round up the delta</param>
        /// <param name="snapToGrid">True to snap points to grid</param>
        public virtual void MoveDelta(float deltaX, float deltaY, bool round, bool snapToGrid)
        {
        }

        /// <summary>
        /// Set visually-only parent for the given child (until EndMovement() is called).
        /// </summary>
        /// <param name="elementsToMove">Elements that are being moved</param>
        public virtual void BeginMovement(IEnumerable<IElementViewModel> elementsToMove)
        {
            // by default do nothing
        }

        /// <summary>
        /// Restore original parent for all children previously given a false parent using BeginMovement().
        /// </summary>
        public virtual void EndMovement()
        {
            // by default do nothing
        }

        #endregion

        #region ISupportDropShadow interface implementation

        /// <summary>
        /// Gets a value indicating whether this element supports drop shadows
        /// </summary>
        public virtual NineGridData DropShadowData
        {
            get
            {
                return SystemDiagramViewModelUtilities.GetDropShadowData(this);
            }
        }

        /// <summary>
        /// Determines if the drop shadow should be shown by default
        /// </summary>
        public virtual bool ShowDropShadow
        {
            get
            {
                // The shadow is shown only for elements placed directly on the root diagram;
                // nested elements have none by default.
                return ParentViewModel is SystemDiagramRootDiagramViewModel;
            }
        }

        /// <summary>
        /// Create the contributions for this node when it appears in the command menu, right click context menu or command button.
        /// </summary>
        public sealed override void CreateCommandContent(ICommandPresentationContext context)
        {
            SystemDocumentViewModelUtilities.CreateRightRailContent(context, this);
        }

        /// <summary>
        /// Gets the non-uniform drop shadow margin
        /// </summary>
        /// <param name="zoomLevel">Zoom level computed in main window</param>
        public virtual Thickness GetDropShadowMargin(double zoomLevel)
        {
            // Passing an empty Thickness leaves the margin to the zoom-based rectangle calculation
            // alone.
            return SystemDiagramViewModelUtilities.CalculateDropShadowMarginForRectangle(zoomLevel, default(Thickness));
        }

        #endregion

        /// <summary>
        /// Creates a visual used to represent the specified element view.
        /// Override this virtual method to provide a representation.
        /// </summary>
        /// <param name="parent">The visual that will be used as the parent visual for the new representation.</param>
        /// <returns>A visual object representation of the view. null if a representation was not provided.</returns>
        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            PlatformVisual returnVal = PlatformVisual.NullVisual;

            // The initial NullVisual is always replaced here; the result matters only through the
            // IsEmpty check below.
            returnVal = CreateVisualForModel(Element);

            // Falls back to a plain DiagramControl so that a visual is always returned, even for
            // models with no registered representation.
            if (returnVal.IsEmpty)
            {
                returnVal = new DiagramControl();
            }

            return returnVal;
        }

        #region IDeleteSupportsConfirmationDialog

        /// <summary>
        /// Should we allow the user to rename the UI
        /// </summary>
        /// <returns>true if rename is allowed</returns>
        public virtual bool CanRename()
        {
            return SystemDocumentViewModelUtilities.CanRename(this);
        }
        #endregion IDeleteSupportsConfirmationDialog
        /// <summary>
        /// This methods returns the system model content. To return the "Parent's" SystemModelContent at the current mouse position if this viewmodel does not have SystemModelContent.
        /// </summary>
        /// <returns></returns>
        public virtual ISystemModelContent FindSystemModelContentAtCurrentMousePosition()
        {
            return SystemModelContent;
        }

        /// <summary>
        /// Determines whether this instance is locked (i.e.LockCount > 0)
        /// </summary>
        /// <value><c>true</c> if this instance is locked; otherwise, <c>false</c>.</value>
        public bool IsLocked
        {
            // A count rather than a flag so that nested lock requests need a matching number of
            // unlocks; for example, two locks and one unlock leave the element locked.
            get { return _lockCount > 0; }
        }

        /// <summary>
        /// Gets the lock count.
        /// </summary>
        /// <value>The lock count.</value>
        public int LockCount
        {
            get { return _lockCount; }
            protected set
            {
                // The value is stored without bounds checks; UpdateLockCount keeps it at zero or
                // above, but a subclass setting it directly must do the same.
                _lockCount = value;
                NotifyPropertyChanged("IsLocked");
                // RenderData is notified as well as IsLocked because the lock state changes how
                // the element is drawn.
                NotifyPropertyChanged("RenderData");
            }
        }

        /// <summary>
        /// Updates the lock count.
        /// </summary>
        /// <param name="addLock">if set to <c>true</c> [add lock].</param>
        public virtual void UpdateLockCount(bool addLock)
        {
            if (addLock)
            {
                // Each lock raises the count by one and raises both property notifications, even
                // when the element was already locked.
                ++LockCount;
            }
            else
            {
                // Extra unlocks are ignored instead of driving the count negative, so unbalanced
                // unlock calls can never leave IsLocked false while the count is below zero.
                if (LockCount > 0)
                {
                    --LockCount;
                }
            }
        }

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri => ResourceUri.Empty;

        /// <inheritdoc />
        protected override ResourceUri BackgroundUri => ResourceUri.Empty;

        /// <summary>
        /// Gets a value indicating whether control key extends selection. Setting to false means the actual element will have to be clicked directly to add to the selection
        /// </summary>
        public virtual bool ControlKeyExtendsSelection
        {
            // Control-click adds this element to the selection anywhere inside it; overriding this
            // to false requires clicking the element directly.
            get { return true; }
        }
    }
}
